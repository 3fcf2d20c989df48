<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TonHangCheBien.cs" Inherits="NhaHang.DinhLuong.TonHangCheBien" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Tồn hàng chế biến</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent runat="server">
Đến ngày <span onchange="form1.submit()"><dx:ASPxDateEdit ID="dNgay" runat="server" OnDateChanged="dNgay_DateChanged"/></span>
<dx:ASPxGridView ID="ASPxGridView1" runat="server"/>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
</form></body></html>
