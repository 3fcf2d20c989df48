/*
 * The cashier's table list. On first load, a bill number waiting in global.SoPhieu is moved into
 * Session and sent to the print page. A row command either opens the bill view or pays the table's
 * bill and goes to print it; on failure a message stays on the page.
 */
using System;
using System.Web.UI.WebControls;
using NhaHangSql;

namespace NhaHang.KeToan
{
    public partial class YeuCauTinhTien : System.Web.UI.Page
    {
        protected GridView gvBan;
        protected Label lbTinNhan;
        protected TextBox txtThongBao;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (global.CheBien)
                InPhieuTruoc.InCheBien();
            if (!IsPostBack && global.SoPhieu > 0)
            {
                Session["soPhieu"] = global.SoPhieu;
                // This is cleared before redirecting, so when the print page comes back here the
                // same bill is not printed again.
                global.SoPhieu = 0;
                Response.Redirect("~/KeToan/InPhieuThuNganTam.aspx");
            }
            lbTinNhan.Text = global.ThongBaoThuNgan;
            global.ThongBaoThuNgan = null;
        }

        protected void gvBan_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string banId = (string)gvBan.DataKeys[Convert.ToInt32(e.CommandArgument)].Value;
            int phieuId = TinhTien.xacDinhPhieuId(banId);
            Session["soPhieu"] = phieuId;
            Session["banId"] = banId;
            if (e.CommandName == "Xem")
                Response.Redirect("~/KeToan/PhieuTinhTienRPHD.aspx");
            if (TinhTien.thanhToan(phieuId, User.Identity.Name))
                Response.Redirect("~/KeToan/InPhieuThuNgan.aspx");
            lbTinNhan.Text = "Tính tiền bàn " + banId + " KHÔNG thành công";
            gvBan.DataBind();
        }

        protected void bnThongBao_Click(object sender, EventArgs e)
        {
            global.ThongBao = txtThongBao.Text;
            ThongBao.InsertAll();
        }
    }
}
