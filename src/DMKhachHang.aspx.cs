/*
 * Holds no server logic: Page_Load is empty, so the grid and its data source run without
 * code-behind handlers.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NhaHangSql;

namespace NhaHang
{
    public partial class DMKhachHang : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
