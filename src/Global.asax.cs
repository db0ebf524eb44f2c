/*
 * ASP.NET application class; its startup handler runs no setup.
 */
using System;

namespace CrudWebService
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {

        }
    }
}
