<%@ Page Language="C#" Inherits="NhaHang.KiemKe.Default" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Kiểm kê</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Kiểm kê"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="gvHangTon" runat="server" DataSourceID="lqKiemKe" KeyFieldName="KiemKeId" OnProcessColumnAutoFilter="gvHangTon_ProcessColumnAutoFilter" OnStartRowEditing="grid_StartRowEditing" OnCustomErrorText="grid_CustomErrorText" Settings-ShowFilterRow="true"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataDateColumn FieldName="NgayKiemKe"/><dx:GridViewDataComboBoxColumn FieldName="MonAnId"><PropertiesComboBox DataSourceID="lqHangMua" ValueField="MonAnId" TextField="TenMonAn"/></dx:GridViewDataComboBoxColumn>
<dx:GridViewDataTextColumn FieldName="TenMonAn" ReadOnly="true"/><dx:GridViewDataTextColumn FieldName="MuaBan" ReadOnly="true"/><dx:GridViewDataTextColumn FieldName="SoLuong"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqKiemKe" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="KiemKe_dms" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
<ls:LinqDataSource ID="lqHangMua" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMMonAn_dms" Where='MuaBan.StartsWith("M")'/>
</form>
