<%@ Page Language="C#" Inherits="NhaHang.BanHang.ChuyenBan" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Chuyển bàn</title></head><body><form id="form1" runat="server">
Từ bàn <dx:ASPxComboBox ID="cbBanChuyen" runat="server" TextField="TenBan" ValueField="BanId"/> sang bàn <dx:ASPxComboBox ID="cbBanNhan" runat="server" TextField="TenBan" ValueField="BanId"/>
<dx:ASPxButton ID="btnChuyenBan" runat="server" Text="Chuyển bàn" OnClick="btnChuyenBan_Click"/> <dx:ASPxButton ID="btnQuayLai" runat="server" Text="Quay lại"/>
</form></body></html>
