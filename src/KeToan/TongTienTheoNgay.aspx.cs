/*
 * On every load, shows TinhTien's three totals for today and the first minus the other two. Both
 * range bounds get the same DateTime.Now value, so which records count as today depends on how
 * TinhTien treats those times.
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
public partial class TongTienTheoNgay : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        DateTime homnay = DateTime.Now;
        // The trailing 0 in the pattern makes a zero total show as 0 rather than blank.
        lblTongTienTheoNgay.Text = NhaHangSql.TinhTien.tongTienTheoNgay(homnay, homnay).ToString("### ### ### ##0");
        lblTongGiamTheoNgay.Text = NhaHangSql.TinhTien.tongGiamTheoNgay(homnay, homnay).ToString("### ### ### ##0");
        lblTongThieuTheoNgay.Text = NhaHangSql.TinhTien.tongThieuTheoNgay(homnay, homnay).ToString("### ### ### ##0");
        // The net calls each total again instead of reusing the values above.
        lblTongThuTheoNgay.Text = (NhaHangSql.TinhTien.tongTienTheoNgay(homnay, homnay) -
                                   NhaHangSql.TinhTien.tongGiamTheoNgay(homnay, homnay)
                                   - NhaHangSql.TinhTien.tongThieuTheoNgay(homnay, homnay)).ToString("### ### ### ##0");
    }
}
}
