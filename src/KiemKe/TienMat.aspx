<%@ Page Language="C#" Inherits="NhaHang.KiemKe.TienMat" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Tiền mặt</title><form runat="server">
<dx:ASPxTextBox ID="txtPass" runat="server"/><input type="submit" value="Xem"/>
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Tiền mặt"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="gvSoTien" runat="server" DataSourceID="lqTonTienMat" KeyFieldName="Id" OnCommandButtonInitialize="gvSoTien_CommandButtonInitialize"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true"/>
<dx:GridViewDataTextColumn FieldName="SoTien"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqTonTienMat" runat="server" ContextTypeName="NhaHangSql.ThuChiDataContext" TableName="TonTienMat_tcs" EnableUpdate="true"/>
</form>
