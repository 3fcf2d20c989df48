<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RunSql.aspx.cs" Inherits="NhaHang.Admin.Sql.RunSql" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8"/><title>Chạy SQL</title></head>
<body><form id="form1" runat="server">Đã chạy CymeRelDb_Public.sql.</form></body></html>
