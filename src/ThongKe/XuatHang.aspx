<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="XuatHang.aspx.cs" Inherits="NhaHang.ThongKe.XuatHang" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Hàng bán</title></head><body><form id="form1" runat="server">
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:CymeRelDbConnectionString %>" ProviderName="SqlServerStub" SelectCommand=" SELECT c.GioGoi AS Ngày, c.PhieuId AS Phiếu, p.BanId AS Bàn, m.TenMonAn AS Món, c.SoLuong AS Lượng, c.DonGia AS Giá
 FROM ChiTietTinhTien c JOIN PhieuTinhTien p ON p.PhieuId = c.PhieuId JOIN DMMonAn m ON m.MonAnId = c.MonAnId ORDER BY c.ChiTietId DESC"/>
<dx:ASPxGridView ID="gv" runat="server" DataSourceID="SqlDataSource1"/>
</form></body></html>
