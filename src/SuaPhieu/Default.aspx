<%@ Page Language="C#" Inherits="NhaHang.SuaPhieu.Default" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Sửa phiếu</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent ID="PanelContent1" runat="server">
Bàn <dx:ASPxComboBox ID="cbBan" runat="server" DataSourceID="lqDMBan" TextField="TenBan" ValueField="BanId"/> <dx:ASPxButton ID="bnSua" runat="server" Text="Sửa" OnClick="bnSua_Click"/> Phiếu <dx:ASPxLabel ID="lbPhieuId" runat="server"/>
<dx:ASPxGridView ID="gvPhieu" runat="server" DataSourceID="lqPhieuChiTiet" KeyFieldName="ChiTietId"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true"/><dx:GridViewDataComboBoxColumn FieldName="MonAnId" Caption="Món"><PropertiesComboBox DataSourceID="lqMon" TextField="TenMonAn" ValueField="MonAnId"/></dx:GridViewDataComboBoxColumn>
<dx:GridViewDataTextColumn FieldName="SoLuong" Caption="SL"/><dx:GridViewDataTextColumn FieldName="GhiChu" Caption="Ghi chú"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqPhieuChiTiet" runat="server" ContextTypeName="NhaHangSql.PhieuTinhTienDataContext" TableName="ChiTietTinhTien_tts" EnableUpdate="true" Where="PhieuId == @PhieuId"><WhereParameters><asp:ControlParameter Name="PhieuId" ControlID="lbPhieuId" PropertyName="Text" Type="Int32"/></WhereParameters></ls:LinqDataSource>
<ls:LinqDataSource ID="lqMon" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMMonAn_dms"/>
<ls:LinqDataSource ID="lqDMBan" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMBan_dms"/>
</form></body></html>
