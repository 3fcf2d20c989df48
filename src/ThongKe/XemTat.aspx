<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="XemTat.aspx.cs" Inherits="NhaHang.ThongKe.XemTat" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Xem tắt</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent runat="server">
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:CymeRelDbConnectionString %>" ProviderName="SqlServerStub" SelectCommand=" SELECT Ngày, SUM(Bán) AS Bán, SUM(Mua) AS Mua FROM (SELECT CAST(NgayGio AS DATE) AS Ngày, TongTien - GiamTien - ThieuKhach AS Bán, 0 AS Mua FROM PhieuTinhTien WHERE DaTinhTien = 1
 UNION ALL SELECT CAST(NgayMua AS DATE), 0, ThanhToanMua FROM PhieuChiMua) t GROUP BY Ngày ORDER BY Ngày DESC"/>
<dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource1"/>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
</form></body></html>
