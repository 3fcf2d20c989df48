<%@ Page Language="C#" Inherits="NhaHang.KeToan.Default" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Thu ngân</title></head><body><form id="form1" runat="server">
<a href="YeuCauTinhTien.aspx">Tính tiền</a> <a href="../BanChuaTinhTien.aspx">Bàn chưa tính tiền</a> <a href="PhieuBanHangDayDu.aspx">Phiếu</a> <a href="KiemTraGoiMonTinhTien.aspx">Món đã gọi</a>
<a href="../SuaPhieu/Default.aspx">Sửa phiếu</a> <a href="TongTienTheoNgay.aspx">Tiền hôm nay</a> <a href="TongTienChonNgay.aspx">Tiền theo ngày</a> <a href="CapNhat.aspx">Cập nhật món</a>
</form></body></html>
