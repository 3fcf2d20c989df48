/*
 * Redirects every request to ~/KeToan/YeuCauTinhTien.aspx; Redirect ends the response, so nothing
 * from this page renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NhaHang.m
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect("~/KeToan/YeuCauTinhTien.aspx");
        }
    }
}
