<%@ Page Language="C#" Inherits="NhaHang.DMBan" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Bàn</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Bàn"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="grid" runat="server" DataSourceID="DMBanDb" KeyFieldName="BanId" OnRowValidating="grid_RowValidating" OnStartRowEditing="grid_StartRowEditing" OnCustomErrorText="grid_CustomErrorText"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataTextColumn FieldName="BanId"/><dx:GridViewDataTextColumn FieldName="TenBan"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="DMBanDb" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMBan_dms" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
</form>
