<%@ Page Language="C#" Inherits="NhaHang.KeToan.KiemTraGoiMonTinhTien" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Món đã gọi</title></head><body><form id="form1" runat="server">
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:CymeRelDbConnectionString %>" ProviderName="SqlServerStub" SelectCommand="SELECT p.BanId, m.TenMonAn, c.SoLuong, c.NVGoiMon, c.GioGoi FROM ChiTietTinhTien c JOIN PhieuTinhTien p ON p.PhieuId = c.PhieuId JOIN DMMonAn m ON m.MonAnId = c.MonAnId WHERE p.DaTinhTien = 0 ORDER BY c.GioGoi DESC"/>
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource1"><Columns>
<dx:GridViewDataTextColumn FieldName="BanId" Caption="Bàn"/><dx:GridViewDataTextColumn FieldName="TenMonAn" Caption="Món"/><dx:GridViewDataTextColumn FieldName="SoLuong" Caption="SL"/>
<dx:GridViewDataTextColumn FieldName="NVGoiMon" Caption="Người gọi"/><dx:GridViewDataTextColumn FieldName="GioGoi" Caption="Giờ gọi"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
</form></body></html>
