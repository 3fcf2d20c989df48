/*
 * Application class whose start, end, error and session handlers are all empty, so none of these
 * events changes state or handles errors here.
 */
using System;
using System.Web;
using System.Web.SessionState;


namespace NhaHang
{
    public class Global : System.Web.HttpApplication
    {

        void Application_Start(object sender, EventArgs e)
        {

        }
        void Application_End(object sender, EventArgs e)
        {
        }
        void Application_Error(object sender, EventArgs e)
        {

        }

        void Session_Start(object sender, EventArgs e)
        {
        }

        void Session_End(object sender, EventArgs e)
        {

        }
    }
}
