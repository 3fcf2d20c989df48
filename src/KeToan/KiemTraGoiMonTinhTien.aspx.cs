/*
 * Page class with an empty Page_Load; its designer declares a SqlDataSource, a round panel and a
 * grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace NhaHang.KeToan
{
public partial class KiemTraGoiMonTinhTien : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
}
