/*
 * Exposes employee create, update, list and delete operations as ASMX SOAP web methods backed by
 * SQL Server through Dapper. Each method opens its own connection from the "ConexaoSqlServer"
 * connection string and disposes it when the call ends. Insert and update call stored procedures,
 * with Funcionario properties mapped to same-named parameters; list and delete use inline SQL. No
 * state is shared between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Services;
using Dapper;

namespace CrudWebService
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class FuncionariosService : System.Web.Services.WebService
    {
        [WebMethod]
        public int Inserir(Funcionario ofunci)
        {
            using (IDbConnection cn = new SqlConnection(
                ConfigurationManager.ConnectionStrings["ConexaoSqlServer"].ConnectionString))
            {
                // A freshly constructed SqlConnection starts Closed, so this check always leads to
                // Open here.
                if (cn.State == ConnectionState.Closed)
                {
                    cn.Open();
                }

                var DParams = new DynamicParameters();

                // The stored procedure must assign this output parameter; its value is only
                // readable after Execute returns.
                DParams.Add("@FuncionarioID", null, dbType: DbType.Int32, direction: ParameterDirection.Output);

                // Anonymous property names become parameter names (@Nome, @Email, ...);
                // FuncionarioID is left out because it is the output.
                DParams.AddDynamicParams(
                new
                {
                    ofunci.Nome,
                    ofunci.Email,
                    ofunci.Endereco,
                    ofunci.Telefone,
                    ofunci.Cargo,
                    ofunci.ImagemUrl

                });

                int i = cn.Execute("sp_Funcionarios_Inserir", DParams, null, null, CommandType.StoredProcedure);

                // Execute returns the affected row count, so one inserted row yields the new ID,
                // while a count of 0 makes the method return 0.
                if (i != 0)
                {
                    return DParams.Get<int>("@FuncionarioID");
                }
                else
                {
                    return 0;
                }
            }
        }

        [WebMethod]
        public bool Update(Funcionario ofunci)
        {
            using (IDbConnection cn = new SqlConnection(
            ConfigurationManager.ConnectionStrings["ConexaoSqlServer"].ConnectionString))
            {
                if (cn.State == ConnectionState.Closed)
                {
                    cn.Open();
                }
                // FuncionarioID selects the row to change; the result is true when at least one
                // row was affected.
                return cn.Execute("sp_Funcionarios_Atualizar", new
                {
                    ofunci.FuncionarioID,
                    ofunci.Nome,
                    ofunci.Email,
                    ofunci.Endereco,
                    ofunci.Telefone,
                    ofunci.Cargo,
                    ofunci.ImagemUrl

                }, null, null, CommandType.StoredProcedure) != 0;
            }
        }

        [WebMethod]
        public List<Funcionario> GetAll()
        {
            using (IDbConnection cn = new SqlConnection(
            ConfigurationManager.ConnectionStrings["ConexaoSqlServer"].ConnectionString))
            {
                if (cn.State == ConnectionState.Closed)
                {
                    cn.Open();
                }
                // Dapper maps columns to properties by name; properties with no matching column
                // keep their defaults.
                return cn.Query<Funcionario>("Select * from Funcionarios").ToList();

            }
        }
        [WebMethod]
        public bool Delete(int funciID)
        {
            using (IDbConnection cn = new SqlConnection(
                  ConfigurationManager.ConnectionStrings["ConexaoSqlServer"].ConnectionString))
            {
                if (cn.State == ConnectionState.Closed)
                {
                    cn.Open();
                }

                // Returns false when no row has the given ID, since zero rows are deleted.
                return cn.Execute("delete from Funcionarios where FuncionarioID= @FuncionarioID", new { FuncionarioID = funciID }) != 0;
            }
        }
    }
}
