<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SuaPhieuMua.aspx.cs" Inherits="NhaHang.MuaHang.SuaPhieuMua" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Sửa phiếu mua</title></head><body><form id="form1" runat="server">
<!-- #include file="PhieuMua.inc" -->
</form></body></html>
