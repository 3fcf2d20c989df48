<%@ Page Language="C#" Inherits="NhaHang.PhanKhu.DMKhuVuc" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Khu vực</title><form runat="server">
<dx:ASPxGridView ID="gvKhuVuc" runat="server" DataSourceID="lqKhuVuc" KeyFieldName="KhuVucId"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataTextColumn FieldName="KhuVucId"/><dx:GridViewDataTextColumn FieldName="TenKhuVuc"/>
</Columns></dx:ASPxGridView>
<ls:LinqDataSource ID="lqKhuVuc" runat="server" ContextTypeName="NhaHangSql.PhanKhuDbDataContext" TableName="DMKhuVuc_pks" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
</form>
