<%@ Page Language="C#" Inherits="NhaHang.PhanBep.DMBep" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Bếp</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Bếp"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="lqDMBep" KeyFieldName="BepId"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataTextColumn FieldName="BepId"/><dx:GridViewDataTextColumn FieldName="TenBep"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqDMBep" runat="server" ContextTypeName="NhaHangSql.PhanKhuDbDataContext" TableName="DMBep_pks" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
</form>
