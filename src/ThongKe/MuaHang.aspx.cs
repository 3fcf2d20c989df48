/*
 * There is no server logic: Page_Load is empty, so the page shows only what its markup declares.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NhaHang.ThongKe
{
    public partial class MuaHang : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
