/*
 * When btXem is clicked, shows TinhTien's three totals for the chosen date range and the first
 * total minus the other two, each formatted with space-grouped digits.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NhaHangSql;

namespace NhaHang.KeToan
{
public partial class TongTienChonNgay : System.Web.UI.Page
{
  
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btXem_Click(object sender, EventArgs e)
    {
        // The pattern has no 0 placeholder, so a zero total shows no digits.
        lblTongTienTheoNgay.Text = TinhTien.tongTienTheoNgay(dtNgayBatDau.Date, dtNgayKetThuc.Date).ToString("### ### ### ###");
        lblTongGiamTheoNgay.Text = TinhTien.tongGiamTheoNgay(dtNgayBatDau.Date, dtNgayKetThuc.Date).ToString("### ### ### ###");
        lblTongThieuTheoNgay.Text = TinhTien.tongThieuTheoNgay(dtNgayBatDau.Date, dtNgayKetThuc.Date).ToString("### ### ### ###");
        // Each total is queried again here, so the net takes three more database calls.
        lblTongThuTheoNgay.Text = (TinhTien.tongTienTheoNgay(dtNgayBatDau.Date, dtNgayKetThuc.Date) - TinhTien.tongGiamTheoNgay(dtNgayBatDau.Date, dtNgayKetThuc.Date) - TinhTien.tongThieuTheoNgay(dtNgayBatDau.Date, dtNgayKetThuc.Date)).ToString("### ### ### ###");
    }
}
}
