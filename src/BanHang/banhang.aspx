<%@ Page Language="C#" Inherits="NhaHang.BanHang.banhang" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Bán hàng</title><script src="banhang.js"></script></head><body><form id="form1" runat="server" onsubmit="return false">
<asp:Label ID="lbHetHanASP" runat="server" Visible="false" Text="Hết hạn đăng ký"/>
<p>Bàn <asp:DropDownList ID="cbBanAn" runat="server"/> <b id="tb"></b></p>
<p><button onclick="guiMon()">Gửi món</button> <button onclick="xemPhieu()">Xem phiếu</button> <button onclick="goiTT()">Gọi tính tiền</button> <button onclick="inPhieu()">In phiếu</button> <label><input type="checkbox" id="bot"/>Bớt</label></p>
<p>Sang bàn <select id="drBanNhan"></select> <button onclick="chuyenBan()">Chuyển bàn</button> <button onclick="chuyenMon()">Chuyển món</button></p>
<p>Ghi chú <input id="txtSMS"/> <button onclick="themGhiChu()">Thêm ghi chú</button> <button onclick="guiGhiChu()">Gửi ghi chú</button></p>
<asp:GridView ID="gvThemBot" runat="server" ShowHeaderWhenEmpty="true"/>
<p>Nhắn thu ngân <input id="txtSmsThuNgan"/> <button onclick="guiSMS()">Gửi</button> <button onclick="thoat()">Đăng xuất</button></p>
<p id="yctt"></p><pre id="phieu"></pre>
<asp:GridView ID="grv" runat="server" AutoGenerateColumns="false" OnRowDataBound="grv_RowDataBound"><Columns>
<asp:BoundField DataField="MonAnId"/><asp:BoundField DataField="TenMonAn" HeaderText="Món"/>
<asp:TemplateField HeaderText="SL"><ItemTemplate>
<asp:Label runat="server" Text='<%# Eval("SoLuong") %>'/></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
</form></body></html>
