<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePasswordSuccess.aspx.cs" Inherits="NhaHang.Account.ChangePasswordSuccess" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Đổi mật khẩu</title>
</head>
<body>
    <h2>Đổi mật khẩu</h2>
    <p>Mật khẩu đã được đổi.</p>
    <p><a href="../">Về trang chủ</a></p>
</body>
</html>
