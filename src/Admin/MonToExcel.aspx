<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MonToExcel.aspx.cs" Inherits="NhaHang.Admin.MonToExcel" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8"/><title>Xuất món ra Excel</title></head>
<body><form id="form1" runat="server">
<asp:Label ID="lbTenCSDL" runat="server" Text="Cơ sở dữ liệu:"/> <asp:TextBox ID="txtTenCSDL" runat="server"/><br/>
<asp:Label ID="lbUser" runat="server" Text="Người dùng:"/> <asp:TextBox ID="txtUser" runat="server"/><br/>
<asp:Label ID="lbPass" runat="server" Text="Mật khẩu:"/> <asp:TextBox ID="txtPass" runat="server" TextMode="Password"/><br/>
<asp:Button ID="sql2excel" runat="server" Text="Xuất Excel" OnClick="sql2excel_Click"/>
</form></body></html>
