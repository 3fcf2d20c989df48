<%@ Page Language="C#" Inherits="NhaHang.DMLoaiHang" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Loại hàng</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Loại hàng"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="grid" runat="server" DataSourceID="LoaiHangDb" KeyFieldName="LoaiHangId" OnRowValidating="grid_RowValidating" OnStartRowEditing="grid_StartRowEditing" OnCustomErrorText="grid_CustomErrorText"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataTextColumn FieldName="TenLoaiHang"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="LoaiHangDb" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMLoaiHang_dms" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
</form>
