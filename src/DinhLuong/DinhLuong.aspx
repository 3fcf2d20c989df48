<%@ Page Language="C#" Inherits="NhaHang.DinhLuong.DinhLuong" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Định lượng</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Định lượng"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="grid" runat="server" DataSourceID="lqDinhLuong" KeyFieldName="DinhLuongId" OnRowValidating="grid_RowValidating" OnStartRowEditing="grid_StartRowEditing" OnCustomErrorText="grid_CustomErrorText"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataComboBoxColumn FieldName="MonBanId"><PropertiesComboBox DataSourceID="lqBan" ValueField="MonAnId" TextField="TenMonAn"/></dx:GridViewDataComboBoxColumn>
<dx:GridViewDataComboBoxColumn FieldName="MonMuaId"><PropertiesComboBox DataSourceID="lqMua" ValueField="MonAnId" TextField="TenMonAn"/></dx:GridViewDataComboBoxColumn>
<dx:GridViewDataTextColumn FieldName="TyLeBan"/><dx:GridViewDataTextColumn FieldName="TyLeMua"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqDinhLuong" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DinhLuong_dms" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
<ls:LinqDataSource ID="lqBan" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMMonAn_dms" Where='MuaBan.Contains("B")'/>
<ls:LinqDataSource ID="lqMua" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMMonAn_dms" Where='MuaBan.StartsWith("M")'/>
</form>
