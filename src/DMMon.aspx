<%@ Page Language="C#" Inherits="NhaHang.DMMon" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Món bán</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Món bán"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="grid" runat="server" DataSourceID="DMMonAnDb" KeyFieldName="MonAnId" OnRowValidating="grid_RowValidating" OnStartRowEditing="grid_StartRowEditing" OnCustomErrorText="grid_CustomErrorText" OnProcessColumnAutoFilter="grid_ProcessColumnAutoFilter" OnRowInserting="grid_RowInserting" OnRowInserted="grid_RowInserted" OnRowUpdated="grid_RowUpdated" OnRowDeleted="grid_RowDeleted" Settings-ShowFilterRow="true"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataTextColumn FieldName="TenMonAn"/>
<dx:GridViewDataComboBoxColumn FieldName="DonViTinh"><PropertiesComboBox DataSourceID="DonViDb" ValueField="DONVI"/></dx:GridViewDataComboBoxColumn><dx:GridViewDataTextColumn FieldName="DonGiaBan"/><dx:GridViewDataTextColumn FieldName="MuaBan"/><dx:GridViewDataCheckColumn FieldName="CoHang"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="DMMonAnDb" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMMonAn_dms" Where='MuaBan.Contains("B")' EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
<ls:LinqDataSource ID="DonViDb" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMDonVi_dms"/>
</form>
