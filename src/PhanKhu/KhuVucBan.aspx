<%@ Page Language="C#" Inherits="NhaHang.PhanKhu.KhuVucBan" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Bàn khu vực</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Bàn khu vực"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="gvKhuVucBan" runat="server" DataSourceID="lqKhuVucBan"><Columns>
<dx:GridViewCommandColumn ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataComboBoxColumn FieldName="KhuVucId"><PropertiesComboBox DataSourceID="lqDMKhuVuc" ValueField="KhuVucId" TextField="TenKhuVuc"/></dx:GridViewDataComboBoxColumn>
<dx:GridViewDataComboBoxColumn FieldName="BanId"><PropertiesComboBox DataSourceID="lqDMBan" ValueField="BanId" TextField="TenBan"/></dx:GridViewDataComboBoxColumn>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqKhuVucBan" runat="server" ContextTypeName="NhaHangSql.PhanKhuDbDataContext" TableName="KhuVucBan_pks" EnableInsert="true" EnableDelete="true"/>
<ls:LinqDataSource ID="lqDMBan" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMBan_dms"/><ls:LinqDataSource ID="lqDMKhuVuc" runat="server" ContextTypeName="NhaHangSql.PhanKhuDbDataContext" TableName="DMKhuVuc_pks"/>
</form>
