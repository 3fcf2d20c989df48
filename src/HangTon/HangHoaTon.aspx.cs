/*
 * Shows a stock grid for a date range. On every load it defaults the range to the last seven days
 * when no end date is set, then binds the grid to HangTonSql.hangHoaTon.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NhaHangSql;
namespace NhaHang.HangTon
{
    public partial class HangHoaTon : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (dDenNgay.Value == null)
            {
                dDenNgay.Date = DateTime.Now;
                dTuNgay.Date = DateTime.Now.AddDays(-7);
            }
            // An end date before the start leaves the grid unbound for this request.
            if (dDenNgay.Date < dTuNgay.Date)
                return;

            gvHangTon.DataSource = HangTonSql.hangHoaTon(dTuNgay.Date, dDenNgay.Date);
            gvHangTon.DataBind();
        }
        protected void bnXem_Click(object sender, EventArgs e)
        {

        }
    }
}
