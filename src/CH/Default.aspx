<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.cs" Inherits="NhaHang.CH.Default" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><meta charset="utf-8"/><title>Địa chỉ máy</title></head>
<body><form id="form1" runat="server">
Địa chỉ vật lý: <dx:ASPxLabel ID="lbCauHinh" runat="server"/>
</form></body></html>
