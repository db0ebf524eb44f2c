/*
 * Holds one employee record, passed to and returned from the web service and mapped to database
 * columns by property name.
 */
namespace CrudWebService
{
    public class Funcionario
    {
        public int FuncionarioID { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        public string Endereco { get; set; }
        public string Cargo { get; set; }
        public string ImagemUrl { get; set; }
    }
}
