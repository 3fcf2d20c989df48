<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="NhaHang.MuaHang.Default" %>
<!DOCTYPE html><html><head id="Head1" runat="server"><meta charset="utf-8"/><title>Mua hàng</title></head><body><form id="form1" runat="server">
<script>function c(d){var r=d.parentNode,s=g('lbSo');if(!r.dataset||r.dataset.vi==null||d.cellIndex<2||!s.innerHTML)return;d.innerHTML=s.innerHTML;s.innerHTML='';r=r.cells;hiddenField.Set('key'+r[0].innerHTML,r[2].innerHTML+';'+r[3].innerHTML)}</script>
<dx:ASPxHiddenField ID="hiddenField" runat="server"/>
<dx:ASPxButton ID="btXem" runat="server" Text="Xem" OnClick="btXem_Click"/><dx:ASPxButton ID="btXoa" runat="server" Text="Làm lại" OnClick="btXoa_Click"/><dx:ASPxButton ID="btChuyenPhieu" runat="server" Text="Chuyển phiếu" OnClick="btChuyenPhieu_Click"/>
<!-- #include file="BanPhim.inc" -->
<div onclick="c(event.target)"><dx:ASPxGridView ID="gvMonAn" runat="server" OnCustomJSProperties="gvMonAn_CustomJSProperties" OnHtmlRowCreated="gvMonAn_HtmlRowCreated" OnHtmlRowPrepared="gvMonAn_HtmlRowPrepared"><SettingsPager PageSize="1000"/><Columns>
<dx:GridViewDataTextColumn FieldName="Mã"/><dx:GridViewDataTextColumn FieldName="Tên"/><dx:GridViewDataTextColumn FieldName="Lượng"/><dx:GridViewDataTextColumn FieldName="Tiền"/></Columns></dx:ASPxGridView></div>
</form></body></html>
