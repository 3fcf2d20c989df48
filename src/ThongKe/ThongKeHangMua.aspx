<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ThongKeHangMua.aspx.cs" Inherits="NhaHang.ThongKe.ThongKeHangMua" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Thống kê hàng mua</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent runat="server">
Từ <dx:ASPxDateEdit ID="dNgayBatDau" runat="server"/> đến <dx:ASPxDateEdit ID="dNgayKetThuc" runat="server"/> <dx:ASPxButton ID="btXem" runat="server" Text="Xem" OnClick="btXem_Click"/>
<dx:ASPxGridView ID="gvHangMua" runat="server" OnProcessColumnAutoFilter="gvHangMua_ProcessColumnAutoFilter"><Settings ShowFilterRow="true"/></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
</form></body></html>
