/*
 * Code-behind for a page that declares an SqlDataSource and an ASPxGridView; the load handler adds
 * no behaviour, so the page's work lies in those controls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using NhaHangSql;

namespace NhaHang.Account
{
    public class KhoaNhanVien : System.Web.UI.Page
    {
        protected SqlDataSource SqlNhanVien;
        protected ASPxGridView ASPxGridView1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
