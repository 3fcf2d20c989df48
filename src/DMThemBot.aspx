<%@ Page Language="C#" Inherits="NhaHang.DMThemBot" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Thêm bớt</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Thêm bớt"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="grid" runat="server" DataSourceID="lqThemBot" KeyFieldName="ThemBotId" OnRowValidating="grid_RowValidating" OnStartRowEditing="grid_StartRowEditing" OnCustomErrorText="grid_CustomErrorText"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataTextColumn FieldName="TenThemBot"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqThemBot" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMThemBot_dms" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
</form>
