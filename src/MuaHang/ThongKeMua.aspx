<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ThongKeMua.aspx.cs" Inherits="NhaHang.MuaHang.ThongKeMua" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Thống kê mua hàng</title></head><body><form id="form1" runat="server">
<!-- #include file="PhieuMua.inc" -->
</form></body></html>
