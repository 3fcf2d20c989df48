<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Excel.aspx.cs" Inherits="NhaHang.Admin.Excel" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8"/><title>Xuất Excel</title></head>
<body><form id="form1" runat="server">
Tên bảng: <dx:ASPxTextBox ID="txtTenBang" runat="server"/>
<asp:Button ID="sql2excel" runat="server" Text="Xuất Excel" OnClick="sql2excel_Click"/>
</form></body></html>
