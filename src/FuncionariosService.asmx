<%@ WebService Language="C#" CodeBehind="FuncionariosService.asmx.cs" Class="CrudWebService.FuncionariosService" %>
