/*
 * Serves a page whose only active code is a script-callable method that signs the user out of
 * forms authentication.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;

namespace NhaHang.BanHang
{
    public partial class TimeOut : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns a fixed status text, one when SignOut completes and another if it throws.
        /// </summary>
        [WebMethod]
        public static string MyLogOut()
        {
            try
            {
                FormsAuthentication.SignOut();
                return "da logout";
            }
            catch
            {
                return "chua logout";
            }
        }
    }
}
