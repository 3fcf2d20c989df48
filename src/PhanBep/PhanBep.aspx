<%@ Page Language="C#" Inherits="NhaHang.PhanBep.PhanBep" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Phân bếp</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel2" runat="server" HeaderText="Phân bếp"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="gvPhanBep" runat="server" DataSourceID="lqPhanLoaiBep"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataComboBoxColumn FieldName="KhuVucId"><PropertiesComboBox DataSourceID="lqKhuVuc" ValueField="KhuVucId" TextField="TenKhuVuc"/></dx:GridViewDataComboBoxColumn>
<dx:GridViewDataComboBoxColumn FieldName="LoaiHang"><PropertiesComboBox DataSourceID="lqLoaiCheBien" ValueField="TenLoaiHang"/></dx:GridViewDataComboBoxColumn>
<dx:GridViewDataComboBoxColumn FieldName="BepId"><PropertiesComboBox DataSourceID="lqTenBep" ValueField="BepId" TextField="TenBep"/></dx:GridViewDataComboBoxColumn>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqPhanLoaiBep" runat="server" ContextTypeName="NhaHangSql.PhanKhuDbDataContext" TableName="PhanLoaiBep_pks" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
<ls:LinqDataSource ID="lqKhuVuc" runat="server" ContextTypeName="NhaHangSql.PhanKhuDbDataContext" TableName="DMKhuVuc_pks"/><ls:LinqDataSource ID="lqLoaiCheBien" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMLoaiHang_dms"/><ls:LinqDataSource ID="lqTenBep" runat="server" ContextTypeName="NhaHangSql.PhanKhuDbDataContext" TableName="DMBep_pks"/>
</form>
