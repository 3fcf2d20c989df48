/*
 * Shows the same ThuChiSql.saoKe result as SaoKe/Default but without the report or the filters.
 * Every request binds DataChiTiet to the grid and fills both total labels, or clears them when the
 * end date falls before the start.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using NhaHangSql;

namespace NhaHang.SaoKe
{
    public partial class SaoKeTien : System.Web.UI.Page
    {
        public ThuChiSql.KetQuaSaoKe kq;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (dDenNgay.Value == null)
            {
                dDenNgay.Date = DateTime.Now;
                // An empty end date gives a default range from seven days ago to now; posted dates
                // are reused, so bnXem_Click needs no code.
                dTuNgay.Date = DateTime.Now.AddDays(-7);
            }
            if (this.dDenNgay.Date < this.dTuNgay.Date)
            {
                this.gvSaoKeTien.DataSource = null;
                this.gvSaoKeTien.DataBind();
                this.lbTonDau.Text = "";
                this.lbTonCuoi.Text = "";
            }
            else
            {
                kq = ThuChiSql.saoKe(this.dTuNgay.Date, this.dDenNgay.Date);
                this.gvSaoKeTien.DataSource = kq.DataChiTiet;
                this.gvSaoKeTien.DataBind();
                this.lbTonDau.Text = kq.TonDauKy.ToString("### ### ###");
                this.lbTonCuoi.Text = kq.TonCuoiKy.ToString("### ### ###");
            }

        }

        protected void bnXem_Click(object sender, EventArgs e)
        {

        }
    }
}
