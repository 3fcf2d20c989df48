<%@ Page Language="C#" Inherits="NhaHang.KeToan.CapNhat" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Cập nhật món</title></head><body><form id="form1" runat="server">
<dx:ASPxButton ID="bnCapNhat" runat="server" Text="Cập nhật" OnClick="bnCapNhat_Click"/> <dx:ASPxButton ID="bnXem" runat="server" Text="Xem" OnClick="bnXem_Click"/>
<dx:ASPxGridView ID="gvMonXml" runat="server"><SettingsPager PageSize="1000"/></dx:ASPxGridView>
</form></body></html>
