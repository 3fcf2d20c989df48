<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.cs" Inherits="NhaHang.CD.Default" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><meta charset="utf-8"/><title>Cài đặt</title></head>
<body><form id="form1" runat="server">
Cấu hình đặt lại bàn: <dx:ASPxTextBox ID="txtCauHinh" runat="server"/>
<dx:ASPxButton ID="btOK" runat="server" Text="Đồng ý" OnClick="btOK_Click"/>
</form></body></html>
