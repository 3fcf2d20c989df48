<%@ Page Language="C#" Inherits="NhaHang.PhanKhu.DMKhuVuc" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Khu vực</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Khu vực"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="gvKhuVuc" runat="server" DataSourceID="lqKhuVuc" KeyFieldName="KhuVucId"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataTextColumn FieldName="KhuVucId"/><dx:GridViewDataTextColumn FieldName="TenKhuVuc"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqKhuVuc" runat="server" ContextTypeName="NhaHangSql.PhanKhuDbDataContext" TableName="DMKhuVuc_pks" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
</form>
