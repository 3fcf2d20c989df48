<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SaoKeTien.aspx.cs" Inherits="NhaHang.SaoKe.SaoKeTien" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Sao kê</title></head><body><form id="form1" runat="server">
Từ <dx:ASPxDateEdit ID="dTuNgay" runat="server"/> đến <dx:ASPxDateEdit ID="dDenNgay" runat="server"/> <dx:ASPxButton ID="bnXem" runat="server" Text="Xem" OnClick="bnXem_Click"/>
<br/>Tồn đầu: <dx:ASPxLabel ID="lbTonDau" runat="server"/> Tồn cuối: <dx:ASPxLabel ID="lbTonCuoi" runat="server"/>
<dx:ASPxGridView ID="gvSaoKeTien" runat="server"/>
</form></body></html>
