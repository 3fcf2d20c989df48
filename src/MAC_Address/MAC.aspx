<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MAC.aspx.cs" Inherits="NhaHang.MAC_Address.MAC" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8"/><title>Địa chỉ máy chủ</title></head>
<body><form id="form1" runat="server">
Địa chỉ: <dx:ASPxLabel ID="ASPxLabel1" runat="server"/>
</form></body></html>
