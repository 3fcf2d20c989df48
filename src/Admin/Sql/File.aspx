<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="File.aspx.cs" Inherits="NhaHang.Admin.Sql.File" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8"/><title>Tệp SQL</title></head>
<body><form id="form1" runat="server">
<dx:ASPxFileManager ID="ASPxFileManager1" runat="server" Settings-RootFolder="~/Admin/Sql"/>
</form></body></html>
