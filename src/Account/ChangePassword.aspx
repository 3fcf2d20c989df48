<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePassword.aspx.cs" Inherits="NhaHang.Account.ChangePassword" %>
<script runat="server">
    // Mono's ChangePassword shows its own success view and never goes to SuccessPageUrl (ASP.NET does).
    protected void ChangeUserPassword_ChangedPassword(object sender, EventArgs e)
    {
        Response.Redirect(ChangeUserPassword.SuccessPageUrl);
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Đổi mật khẩu</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Đổi mật khẩu</h2>
        <asp:ChangePassword ID="ChangeUserPassword" runat="server" EnableViewState="false"
            SuccessPageUrl="ChangePasswordSuccess.aspx" OnChangedPassword="ChangeUserPassword_ChangedPassword"
            ChangePasswordTitleText=""
            PasswordLabelText="Mật khẩu cũ:" NewPasswordLabelText="Mật khẩu mới:" ConfirmNewPasswordLabelText="Nhập lại mật khẩu mới:"
            ChangePasswordButtonText="Đổi mật khẩu" CancelButtonText="Huỷ" CancelDestinationPageUrl="~/"
            ChangePasswordFailureText="Mật khẩu cũ sai hoặc mật khẩu mới không hợp lệ (ít nhất {0} ký tự)."
            ConfirmPasswordCompareErrorMessage="Hai mật khẩu mới không khớp." />
    </form>
</body>
</html>
