/*
 * Login page code-behind; the login control performs sign-in, and this code only prepares the
 * register link.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NhaHang.Account
{
    public class Login : System.Web.UI.Page
    {
        protected HyperLink RegisterHyperLink;
        protected System.Web.UI.WebControls.Login LoginUser;

        protected void Page_Load(object sender, EventArgs e)
        {
            // "uplevel" makes the page render for a fully capable browser, whatever browser is
            // detected.
            ClientTarget = "uplevel";

            // ReturnUrl is passed on URL-encoded; when it is absent, the link ends with an empty
            // "ReturnUrl=".
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}
