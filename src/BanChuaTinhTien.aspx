<%@ Page Language="C#" Inherits="NhaHang.BanChuaTinhTien" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Chưa tính tiền</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent ID="PanelContent1" runat="server">
<dx:ASPxGridView ID="gvTinhTienChinh" runat="server" DataSourceID="PhieuChuaTinhTien" KeyFieldName="PhieuId"><Columns>
<dx:GridViewDataTextColumn FieldName="PhieuId" Caption="Phiếu"/><dx:GridViewDataTextColumn FieldName="BanId" Caption="Bàn"/><dx:GridViewDataTextColumn FieldName="TongTien" Caption="Tổng tiền"/>
</Columns><SettingsDetail ShowDetailRow="true"/><Templates><DetailRow><dx:ASPxGridView ID="gvChitiet" runat="server" DataSourceID="MonChuaTinhTienDb" OnBeforePerformDataSelect="gvChitiet_BeforePerformDataSelect" OnCustomUnboundColumnData="gvChitiet_CustomUnboundColumnData"><Columns>
<dx:GridViewDataComboBoxColumn FieldName="MonAnId" Caption="Món"><PropertiesComboBox DataSourceID="DMMonanDb" TextField="TenMonAn" ValueField="MonAnId"/></dx:GridViewDataComboBoxColumn><dx:GridViewDataTextColumn FieldName="SoLuong" Caption="SL"/>
</Columns></dx:ASPxGridView></DetailRow></Templates></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="PhieuChuaTinhTien" runat="server" ContextTypeName="NhaHangSql.PhieuTinhTienDataContext" TableName="PhieuTinhTien_tts" Where="!DaTinhTien" OrderBy="PhieuId desc"/>
<ls:LinqDataSource ID="MonChuaTinhTienDb" runat="server" ContextTypeName="NhaHangSql.PhieuTinhTienDataContext" TableName="ChiTietTinhTien_tts" Where="PhieuId == @PhieuId"><WhereParameters><asp:SessionParameter Name="PhieuId" SessionField="PhieuId" Type="Int32"/></WhereParameters></ls:LinqDataSource>
<ls:LinqDataSource ID="DMMonanDb" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMMonAn_dms"/>
</form></body></html>
