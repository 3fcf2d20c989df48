<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="NhaHang.Account.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Đăng nhập</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Đăng nhập</h2>
        <asp:Login ID="LoginUser" runat="server" EnableViewState="false" TitleText="" DestinationPageUrl="~/"
            UserNameLabelText="Tên đăng nhập:" PasswordLabelText="Mật khẩu:" RememberMeText="Ghi nhớ"
            LoginButtonText="Đăng nhập" FailureText="Đăng nhập không thành công." />
        <p><asp:HyperLink ID="RegisterHyperLink" runat="server" EnableViewState="false">Đăng ký tài khoản mới</asp:HyperLink></p>
    </form>
</body>
</html>
