<%@ Page Language="C#" Inherits="NhaHang.PhanKhu.KhuVucUser" %>
<!DOCTYPE html><meta charset="utf-8"/><title>Nhân viên khu vực</title><form runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server" HeaderText="Nhân viên khu vực"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="gvKhuVucNhanVien" runat="server" DataSourceID="lqKhuVucNhanVien" OnCustomErrorText="gvKhuVucNhanVien_CustomErrorText"><Columns>
<dx:GridViewCommandColumn ShowEditButton="true" ShowNewButton="true" ShowDeleteButton="true"/>
<dx:GridViewDataComboBoxColumn FieldName="KhuVucId"><PropertiesComboBox DataSourceID="lqDMKhuVuc" ValueField="KhuVucId" TextField="TenKhuVuc"/></dx:GridViewDataComboBoxColumn>
<dx:GridViewDataComboBoxColumn FieldName="UserName"><PropertiesComboBox DataSourceID="lqUser" ValueField="UserName"/></dx:GridViewDataComboBoxColumn>
</Columns></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqKhuVucNhanVien" runat="server" ContextTypeName="NhaHangSql.PhanKhuDbDataContext" TableName="KhuVucNhanVien_pks" EnableInsert="true" EnableUpdate="true" EnableDelete="true"/>
<ls:LinqDataSource ID="lqDMKhuVuc" runat="server" ContextTypeName="NhaHangSql.PhanKhuDbDataContext" TableName="DMKhuVuc_pks"/><ls:LinqDataSource ID="lqUser" runat="server" ContextTypeName="NhaHangSql.aspnetdbDataContext" TableName="aspnet_Users"/>
</form>
