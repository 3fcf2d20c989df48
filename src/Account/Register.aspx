<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="NhaHang.Account.Register" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Đăng ký</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Đăng ký tài khoản</h2>
        <asp:CreateUserWizard ID="RegisterUser" runat="server" EnableViewState="false" RequireEmail="false"
            OnCreatedUser="RegisterUser_CreatedUser" CreateUserButtonText="Tạo tài khoản"
            UserNameLabelText="Tên đăng nhập:" PasswordLabelText="Mật khẩu:" ConfirmPasswordLabelText="Nhập lại mật khẩu:"
            EmailLabelText="Email:" ConfirmPasswordCompareErrorMessage="Hai mật khẩu không khớp."
            DuplicateUserNameErrorMessage="Tên đăng nhập đã có." InvalidPasswordErrorMessage="Mật khẩu phải có ít nhất {0} ký tự.">
            <WizardSteps>
                <asp:CreateUserWizardStep ID="RegisterUserWizardStep" runat="server" Title="Tạo tài khoản" />
                <asp:CompleteWizardStep runat="server" Title="Xong" />
            </WizardSteps>
        </asp:CreateUserWizard>
    </form>
</body>
</html>
