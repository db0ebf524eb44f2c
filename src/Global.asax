<%@ Application Codebehind="Global.asax.cs" Inherits="CrudWebService.Global" Language="C#" %>
