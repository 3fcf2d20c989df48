<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Nhà hàng</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Nhà hàng</h2>
        <h3>Bán hàng</h3>
        <ul>
            <li><a href="BanHang/banhang.aspx">Bán hàng (gọi món)</a></li>
            <li><a href="BanHang/mtb.aspx">Gọi món trên máy tính bảng</a></li>
            <li><a href="KeToan/Default.aspx">Thu ngân</a></li>
            <li><a href="KeToan/YeuCauTinhTien.aspx">Yêu cầu tính tiền</a></li>
        </ul>
        <h3>Mua hàng, thu chi</h3>
        <ul>
            <li><a href="MuaHang/Default.aspx">Mua hàng</a></li>
            <li><a href="ThuChi/PhieuThu.aspx">Phiếu thu</a></li>
            <li><a href="ThuChi/PhieuChi.aspx">Phiếu chi</a></li>
            <li><a href="SaoKe/Default.aspx">Sao kê</a></li>
        </ul>
        <h3>Danh mục</h3>
        <ul>
            <li><a href="DMBan.aspx">Bàn</a></li>
            <li><a href="DMDonVi.aspx">Đơn vị tính</a></li>
            <li><a href="DMLoaiHang.aspx">Loại hàng</a></li>
            <li><a href="DMMon.aspx">Món ăn</a></li>
            <li><a href="DMThucPham.aspx">Thực phẩm</a></li>
            <li><a href="DMHangHoa.aspx">Hàng hoá</a></li>
            <li><a href="DMKhachHang.aspx">Khách hàng</a></li>
            <li><a href="DMThemBot.aspx">Thêm bớt</a></li>
            <li><a href="PhanKhu/DMKhuVuc.aspx">Khu vực</a></li>
            <li><a href="PhanBep/DMBep.aspx">Bếp</a></li>
            <li><a href="DinhLuong/DinhLuong.aspx">Định lượng</a></li>
        </ul>
        <h3>Kho, thống kê</h3>
        <ul>
            <li><a href="KiemKe/Default.aspx">Kiểm kê</a></li>
            <li><a href="HangTon/HangHoaTon.aspx">Hàng tồn</a></li>
            <li><a href="ThongKe/ThongKeHang.aspx">Thống kê hàng bán</a></li>
        </ul>
        <h3>Tài khoản, quản trị</h3>
        <ul>
            <li><a href="Account/Default.aspx">Người dùng và vai trò</a></li>
            <li><a href="Account/ChangePassword.aspx">Đổi mật khẩu</a></li>
            <li><a href="Admin/Default.aspx">Quản trị</a></li>
            <li><asp:LoginStatus ID="DangXuat" runat="server" LogoutText="Đăng xuất" LoginText="Đăng nhập" LogoutAction="RedirectToLoginPage" /></li>
        </ul>
    </form>
</body>
</html>
