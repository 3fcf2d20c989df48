<%@ Page Language="C#" Inherits="NhaHang.KeToan.PhieuBanHangDayDu" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Phiếu bán hàng</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent ID="PanelContent1" runat="server">
<dx:ASPxGridView ID="gvPhieuChinh" runat="server" DataSourceID="lqChinh" KeyFieldName="PhieuId"><Columns>
<dx:GridViewDataTextColumn FieldName="PhieuId" Caption="Phiếu"/><dx:GridViewDataTextColumn FieldName="BanId" Caption="Bàn"/>
<dx:GridViewDataComboBoxColumn FieldName="KhachHangId" Caption="Khách"><PropertiesComboBox DataSourceID="lqKhach" TextField="TenKhachHang" ValueField="KhachHangId"/></dx:GridViewDataComboBoxColumn>
<dx:GridViewDataTextColumn FieldName="TongTien" Caption="Tổng"/><dx:GridViewDataCheckColumn FieldName="DaTinhTien" Caption="Đã trả"/>
</Columns><SettingsDetail ShowDetailRow="true"/><Templates><DetailRow><dx:ASPxGridView ID="gvPhu" runat="server" DataSourceID="lqPhu" OnBeforePerformDataSelect="gvPhu_BeforePerformDataSelect"><Columns>
<dx:GridViewDataComboBoxColumn FieldName="MonAnId" Caption="Món"><PropertiesComboBox DataSourceID="lqMon" TextField="TenMonAn" ValueField="MonAnId"/></dx:GridViewDataComboBoxColumn><dx:GridViewDataTextColumn FieldName="SoLuong" Caption="SL"/>
</Columns></dx:ASPxGridView></DetailRow></Templates></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqChinh" runat="server" ContextTypeName="NhaHangSql.PhieuTinhTienDataContext" TableName="PhieuTinhTien_tts" OrderBy="PhieuId desc"/>
<ls:LinqDataSource ID="lqPhu" runat="server" ContextTypeName="NhaHangSql.PhieuTinhTienDataContext" TableName="ChiTietTinhTien_tts" Where="PhieuId == @PhieuId"><WhereParameters><asp:SessionParameter Name="PhieuId" SessionField="PhieuId" Type="Int32"/></WhereParameters></ls:LinqDataSource>
<ls:LinqDataSource ID="lqKhach" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMKhachHang_dms"/>
<ls:LinqDataSource ID="lqMon" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMMonAn_dms"/>
</form></body></html>
