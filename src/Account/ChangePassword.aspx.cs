/*
 * Code-behind for a password-change page; the declared ChangePassword control does the work, and
 * the load handler adds nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NhaHang.Account
{
    public class ChangePassword : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.ChangePassword ChangeUserPassword;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
