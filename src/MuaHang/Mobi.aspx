<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mobi.aspx.cs" Inherits="NhaHang.MuaHang.Mobi" %>
<!DOCTYPE html><html><head id="Head1" runat="server"><meta charset="utf-8"/><title>Mua hàng</title></head><body><form id="form1" runat="server">
<input id="Text1" runat="server" type="text"/><input id="Text2" runat="server" type="text"/><select id="Select1" runat="server"/><select id="Select2" runat="server"/><select id="Select3" runat="server"/><select id="Select4" runat="server"/>
<input id="Submit1" runat="server" type="submit" value="Gửi"/><input id="Reset1" runat="server" type="reset" value="Xoá"/>
</form></body></html>
