<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mh.aspx.cs" Inherits="NhaHang.MuaHang.Mh" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Mua hàng</title></head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true"/>
<script>function setSL_Chon(i){var s=g('lbSo');if(s.innerHTML){g(i).children[0].innerHTML=s.innerHTML;s.innerHTML=''}}var setSL_000=setSL_Chon,x,d,v,c;
d=()=>[...g('GridView1').rows].slice(1).map(r=>[r,r.cells[0].innerHTML,r.cells[2].textContent,r.cells[3].textContent])
v=()=>{x=!x;d().forEach(a=>a[0].style.display=x&&a[2]==0?'none':'')}
c=()=>{var s='';d().forEach(a=>{if(a[2]!=0)s+=a[1]+'|'+a[2]+'|'+a[3]+'|'});PageMethods.chuyenPhieu(s,r=>{alert(r);location.reload()})}</script>
<dx:ASPxButton ID="btnShowAll" runat="server" Text="Đã nhập/Tất cả" OnClientClick="v();return false"/><dx:ASPxButton ID="ASPxButton23" runat="server" Text="Chuyển phiếu" OnClientClick="c();return false"/><dx:ASPxButton ID="btXoa" runat="server" Text="Làm lại"/>
<!-- #include file="BanPhim.inc" -->
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound"><Columns><asp:BoundField DataField="Mã"/><asp:BoundField DataField="Tên" HeaderText="Tên"/>
<asp:TemplateField HeaderText="Lượng"><ItemTemplate> <asp:Label ID="l" runat="server" Text='<%# Eval("Lượng") %>'/></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Tiền"><ItemTemplate> <asp:Label ID="t" runat="server" Text='<%# Eval("Tiền") %>'/></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
</form></body></html>
