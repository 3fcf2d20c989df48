<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MuaHang.aspx.cs" Inherits="NhaHang.ThongKe.MuaHang" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Hàng mua</title></head><body><form id="form1" runat="server">
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:CymeRelDbConnectionString %>" ProviderName="SqlServerStub" SelectCommand=" SELECT p.NgayMua AS Ngày, c.SoPhieuChi AS Phiếu, m.TenMonAn AS Hàng, c.SoLuong AS Lượng, c.DonGiaMua AS Giá, c.TienMua AS Tiền
 FROM ChiTietMua c JOIN PhieuChiMua p ON p.SoPhieuChi = c.SoPhieuChi JOIN DMMonAn m ON m.MonAnId = c.MonAnId ORDER BY c.ChiTietMuaId DESC"/>
<dx:ASPxGridView ID="gv" runat="server" DataSourceID="SqlDataSource1"/>
</form></body></html>
