<%@ Page Language="C#" Inherits="NhaHang.DMKhachHang" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Khách hàng</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Khách hàng"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="gvDMKhachHang" runat="server" DataSourceID="DMKHDB" KeyFieldName="KhachHangId"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataTextColumn FieldName="TenKhachHang"/><dx:GridViewDataTextColumn FieldName="DienThoai"/><dx:GridViewDataTextColumn FieldName="DiaChi"/>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="DMKHDB" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMKhachHang_dms" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
</form>
