<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="NhaHang.Admin.Default" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8"/><title>Quản trị</title></head>
<body><form id="form1" runat="server">
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Admin/ExcelToBan.aspx">Nhập bàn từ Excel</asp:HyperLink><br/>
<asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="~/Admin/ExcelToKhuVucBan.aspx">Nhập khu vực – bàn từ Excel</asp:HyperLink><br/>
<asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="~/Admin/ExcelToMonAn.aspx">Nhập món ăn từ Excel</asp:HyperLink><br/>
<asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="~/Admin/Excel.aspx">Xuất bảng ra Excel</asp:HyperLink>
</form></body></html>
