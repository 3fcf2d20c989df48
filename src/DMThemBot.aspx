<%@ Page Language="C#" Inherits="NhaHang.DMThemBot" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Thêm bớt</title><form runat="server">
<dx:ASPxGridView ID="grid" runat="server" DataSourceID="lqThemBot" KeyFieldName="ThemBotId" OnRowValidating="grid_RowValidating" OnStartRowEditing="grid_StartRowEditing" OnCustomErrorText="grid_CustomErrorText"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataTextColumn FieldName="TenThemBot"/>
</Columns></dx:ASPxGridView>
<ls:LinqDataSource ID="lqThemBot" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMThemBot_dms" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
</form>
