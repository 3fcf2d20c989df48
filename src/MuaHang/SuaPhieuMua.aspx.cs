/*
 * Edits purchase slips in a master-detail grid and keeps the cash fund in step. The detail grid's
 * data select stores the master key in Session["sophieuchi"], which detail row updates need to
 * adjust the master slip.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NhaHangSql;
using DevExpress.Web;

namespace NhaHang.MuaHang
{
    public partial class SuaPhieuMua : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void ASPxGridView2_BeforePerformDataSelect(object sender, EventArgs e)
        {
            Session["sophieuchi"] = (sender as ASPxGridView).GetMasterRowKeyValue();
        }

        protected void ASPxGridView1_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
        {
            // Payment is recomputed as total minus discount minus shortfall. The cash fund changes
            // by old minus new payment, so 100000 old and 110000 new passes -10000.
            e.NewValues["ThanhToanMua"] = (int)e.NewValues["TongTienMua"] - (int)e.NewValues["GiamTienMua"] - (int)e.NewValues["ThieuKhach"] ;
            QuyTienMat.upDateTienMat((int)e.OldValues["ThanhToanMua"] - (int)e.NewValues["ThanhToanMua"]);
        }

        protected void ASPxGridView2_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
        {
            try
            {
                // Decimal.Round rounds halves to even, so 5 over 2 gives 2. Any failure, such as a
                // zero quantity, cancels the update.
                e.NewValues["DonGiaMua"] = (int)Decimal.Round((int)e.NewValues["TienMua"] / (Decimal)e.NewValues["SoLuong"], 0);
                QuyTienMat.upDatePhieuChiChinh(int.Parse(Session["sophieuchi"].ToString()), (int)e.NewValues["TienMua"] - (int)e.OldValues["TienMua"]);
            }
            catch { e.Cancel = true; }
        }

        protected void ASPxGridView2_RowUpdated(object sender, DevExpress.Web.Data.ASPxDataUpdatedEventArgs e)
        {
            // Reloads the page so the master grid shows the changed totals.
            ASPxWebControl.RedirectOnCallback("SuaPhieuMua.aspx");
        }
    }
}
