<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="XoaSachDuLieuRatNguyHiem.aspx.cs" Inherits="NhaHang.Admin.XoaSachDuLieuRatNguyHiem" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8"/><title>Xoá sạch dữ liệu</title></head>
<body><form id="form1" runat="server">
<dx:ASPxButton ID="ASPxButton1" runat="server" Text="Xoá sạch mọi giao dịch" OnClick="ASPxButton1_Click" OnClientClick="return confirm('Xoá sạch mọi phiếu, giao dịch? Không thể khôi phục.');"/>
</form></body></html>
