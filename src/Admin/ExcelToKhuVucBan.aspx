<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExcelToKhuVucBan.aspx.cs" Inherits="NhaHang.Admin.ExcelToKhuVucBan" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8"/><title>Nhập từ Excel</title></head>
<body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server"/>
<p>Chép các dòng trong Excel rồi dán (Ctrl+V) vào trang.</p>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Button ID="ReloadCtl" runat="server" OnClick="ReloadCtl_Click" style="display:none"/>
<asp:HiddenField ID="ClipboardContent" runat="server"/>
<asp:GridView ID="GridView1" runat="server"/>
<asp:Label ID="lblMsg" runat="server"/><br/>
<asp:Button ID="btnSend" runat="server" Text="Lưu" OnClick="btnSend_Click"/>
<asp:Button ID="btnXoaNoiDung" runat="server" Text="Xoá nội dung" OnClick="btnXoaNoiDung_Click"/>
</ContentTemplate></asp:UpdatePanel>
<script>document.onpaste=function(e){document.getElementById('ClipboardContent').value=e.clipboardData.getData('text');document.getElementById('ReloadCtl').click();};</script>
</form></body></html>
