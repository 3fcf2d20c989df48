<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MaHoa.aspx.cs" Inherits="NhaHang.Admin.MaHoa" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8"/><title>Mã số</title></head>
<body><form id="form1" runat="server">
Mã số hôm nay: <dx:ASPxLabel ID="lbMaSo" runat="server"/>
</form></body></html>
