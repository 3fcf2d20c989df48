<%@ Page Language="C#" Inherits="NhaHang.KeToan.YeuCauTinhTien" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><meta http-equiv="refresh" content="20"/><title>Tính tiền</title></head><body><form id="form1" runat="server">
<asp:GridView ID="gvBan" runat="server" DataSourceID="lqBan" AutoGenerateColumns="false" DataKeyNames="BanId" OnRowCommand="gvBan_RowCommand"><Columns>
<asp:BoundField DataField="TenBan" HeaderText="Bàn"/><asp:CheckBoxField DataField="GoiTinhTien" HeaderText="Gọi tính tiền"/><asp:ButtonField CommandName="Xem" Text="Xem"/><asp:ButtonField Text="Tính tiền"/></Columns></asp:GridView>
<ls:LinqDataSource ID="lqBan" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMBan_dms" Where="CoKhach || GoiTinhTien" OrderBy="GoiTinhTien desc"/>
<p><asp:Label ID="lbTinNhan" runat="server"/></p>
<asp:TextBox ID="txtThongBao" runat="server"/> <asp:Button ID="bnThongBao" runat="server" Text="Thông báo" OnClick="bnThongBao_Click"/>
<iframe src="../AmThanhTinhTien.aspx" width="0" height="0"></iframe>
</form></body></html>
