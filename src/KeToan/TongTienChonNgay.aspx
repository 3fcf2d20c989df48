<%@ Page Language="C#" Inherits="NhaHang.KeToan.TongTienChonNgay" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Tiền theo ngày</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent runat="server">
Từ <dx:ASPxDateEdit ID="dtNgayBatDau" runat="server"/> đến <dx:ASPxDateEdit ID="dtNgayKetThuc" runat="server"/> <dx:ASPxButton ID="btXem" runat="server" Text="Xem" OnClick="btXem_Click"/><br/>
Tổng: <dx:ASPxLabel ID="lblTongTienTheoNgay" runat="server"/> Giảm: <dx:ASPxLabel ID="lblTongGiamTheoNgay" runat="server"/> Thiếu: <dx:ASPxLabel ID="lblTongThieuTheoNgay" runat="server"/> Thu: <dx:ASPxLabel ID="lblTongThuTheoNgay" runat="server"/>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
</form></body></html>
