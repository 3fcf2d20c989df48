<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sql.aspx.cs" Inherits="NhaHang.Admin.sql" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8"/><title>SQL</title></head>
<body><form id="form1" runat="server">
<asp:TextBox ID="txtSQL" runat="server" TextMode="MultiLine" Rows="8" Columns="80"/><br/>
<asp:Button ID="btnSQL" runat="server" Text="Chạy" OnClick="btnSQL_Click"/>
</form></body></html>
