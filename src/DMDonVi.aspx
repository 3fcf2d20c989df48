<%@ Page Language="C#" Inherits="NhaHang.DMDonVi" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Đơn vị tính</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Đơn vị tính"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="grid" runat="server" DataSourceID="DMDonViDb" KeyFieldName="DONVI" OnRowValidating="grid_RowValidating" OnStartRowEditing="grid_StartRowEditing" OnCustomErrorText="grid_CustomErrorText"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataTextColumn FieldName="DONVI"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="DMDonViDb" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMDonVi_dms" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
</form>
