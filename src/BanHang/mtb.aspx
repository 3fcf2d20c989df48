<%@ Page Language="C#" Inherits="NhaHang.BanHang.mtb" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Gọi món</title><script src="banhang.js"></script></head><body><form id="form1" runat="server" onsubmit="return false">
<asp:ScriptManager ID="ScriptManager1" runat="server"/>
<p>Bàn <asp:DropDownList ID="cbBanAn" runat="server"/> <b id="tb"></b></p>
<p onclick="so(event)">Số lượng <dx:ASPxLabel ID="lbSo" runat="server"/> <dx:ASPxButton ID="btXoa" runat="server" Text="Xóa"/><br/>
<dx:ASPxButton ID="bt1" runat="server" Text="1"/><dx:ASPxButton ID="bt2" runat="server" Text="2"/><dx:ASPxButton ID="bt3" runat="server" Text="3"/><br/><dx:ASPxButton ID="bt4" runat="server" Text="4"/><dx:ASPxButton ID="bt5" runat="server" Text="5"/><dx:ASPxButton ID="bt6" runat="server" Text="6"/><br/><dx:ASPxButton ID="bt7" runat="server" Text="7"/><dx:ASPxButton ID="bt8" runat="server" Text="8"/><dx:ASPxButton ID="bt9" runat="server" Text="9"/><br/><dx:ASPxButton ID="ASPxButton25" runat="server" Text="-"/><dx:ASPxButton ID="bt0" runat="server" Text="0"/><dx:ASPxButton ID="ASPxButton27" runat="server" Text="+"/></p>
<p><button onclick="guiMon()">Gửi món</button> <button onclick="xemPhieu()">Xem phiếu</button> <button onclick="goiTT()">Gọi tính tiền</button> <button onclick="inPhieu()">In phiếu</button> <button onclick="hien(ppChuyenBan)">Chuyển bàn</button> <button onclick="hien(ppThemBot)">Ghi chú</button> <button onclick="hien(ppSMS)">Nhắn thu ngân</button> <button onclick="thoat()">Đăng xuất</button></p>
<p id="yctt"></p>
<dx:ASPxPopupControl ID="ppPhieu" runat="server"><ContentCollection><dx:PopupControlContentControl ID="PopupControlContentControl1" runat="server"><pre id="phieu" onclick="ppPhieu.Hide()"></pre></dx:PopupControlContentControl></ContentCollection></dx:ASPxPopupControl>
<dx:ASPxPopupControl ID="ppChuyenBan" runat="server"><ContentCollection><dx:PopupControlContentControl runat="server">Từ <asp:DropDownList ID="drBanChuyen" runat="server"/> sang <asp:DropDownList ID="drBanNhan" runat="server"/> <button onclick="chuyenBan()">Chuyển bàn</button> <button onclick="chuyenMon()">Chuyển món</button></dx:PopupControlContentControl></ContentCollection></dx:ASPxPopupControl>
<dx:ASPxPopupControl ID="ppThemBot" runat="server"><ContentCollection><dx:PopupControlContentControl ID="PopupControlContentControl2" runat="server">
<asp:DropDownList ID="drLoaiThemBot" runat="server" DataSourceID="odsMon" DataTextField="TenMonAn" DataValueField="MonAnId"/>
<asp:DropDownList ID="drSoThemBot" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="drItNhieu" runat="server"><asp:ListItem/><asp:ListItem>Ít</asp:ListItem><asp:ListItem>Nhiều</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtSMS" runat="server"/> <button onclick="guiGhiChu()">Gửi</button>
<asp:SqlDataSource ID="sqlThemBot" runat="server" ConnectionString="<%$ ConnectionStrings:CymeRelDbConnectionString %>" ProviderName="SqlServerStub" SelectCommand="SELECT TenThemBot FROM DMThemBot"/>
<asp:GridView ID="gvThemBot" runat="server" DataSourceID="sqlThemBot" ShowHeader="false" onclick="themBot(event)"/></dx:PopupControlContentControl></ContentCollection></dx:ASPxPopupControl>
<dx:ASPxPopupControl ID="ppSMS" runat="server"><ContentCollection><dx:PopupControlContentControl runat="server"><asp:TextBox ID="txtSmsThuNgan" runat="server"/> <button onclick="guiSMS()">Gửi</button></dx:PopupControlContentControl></ContentCollection></dx:ASPxPopupControl>
<asp:ObjectDataSource ID="odsMon" runat="server" TypeName="NhaHangSql.XuLy" SelectMethod="GetMonAnSql"/>
<asp:GridView ID="GridView1" runat="server" DataSourceID="odsMon" ShowHeader="false" onclick="bam(event)"/>
</form></body></html>
