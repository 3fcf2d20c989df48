<%@ Page Language="C#" Inherits="NhaHang.BanHang.TimeOut" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Hết giờ</title></head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true"/>Hết giờ
<script>PageMethods.MyLogOut(()=>location='../Account/Login.aspx');</script>
</form></body></html>
