<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="NhaHang.Account.Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Người dùng và vai trò</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Người dùng và vai trò</h2>
        <p><asp:Label ID="Msg" runat="server" ForeColor="Red" /></p>
        <table>
            <tr>
                <th>Vai trò</th>
                <th>Người dùng</th>
                <th>Người dùng trong vai trò</th>
            </tr>
            <tr>
                <td>
                    <asp:ListBox ID="RolesListBox" runat="server" Rows="10" AutoPostBack="true" />
                </td>
                <td>
                    <asp:ListBox ID="UsersListBox" runat="server" Rows="10" SelectionMode="Multiple" />
                </td>
                <td>
                    <asp:GridView ID="UsersInRoleGrid" runat="server" AutoGenerateColumns="false"
                        OnRowCommand="UsersInRoleGrid_RemoveFromRole" EmptyDataText="Chưa có người dùng nào.">
                        <Columns>
                            <asp:TemplateField HeaderText="Tên đăng nhập">
                                <ItemTemplate><%# Container.DataItem %></ItemTemplate>
                            </asp:TemplateField>
                            <asp:ButtonField CommandName="RemoveFromRole" Text="Xoá khỏi vai trò" />
                        </Columns>
                    </asp:GridView>
                </td>
            </tr>
            <tr>
                <td>
                    <asp:Button ID="btnCreateRole" runat="server" Text="Tạo vai trò" OnClick="CreateRole_OnClick" />
                    <asp:Button ID="Button1" runat="server" Text="Xoá vai trò" OnClick="Button1_Click" />
                </td>
                <td>
                    <asp:Button ID="btnAddUsersToRole" runat="server" Text="Thêm vào vai trò" OnClick="AddUsers_OnClick" />
                    <asp:Button ID="btnDeleteUser" runat="server" Text="Xoá người dùng" OnClick="btnDeleteUser_Click" />
                </td>
                <td></td>
            </tr>
        </table>
        <asp:Panel ID="pnlCreateRole" runat="server" Visible="false">
            <asp:Label ID="Label2" runat="server" AssociatedControlID="txtNewRole" Text="Tên vai trò mới:" />
            <asp:TextBox ID="txtNewRole" runat="server" />
            <asp:Button ID="btnAddRole" runat="server" Text="Thêm" OnClick="btnAddRole_Click" />
        </asp:Panel>
        <h3>Tạo người dùng</h3>
        <p>
            Tên đăng nhập: <asp:TextBox ID="txtUserName" runat="server" />
            Mật khẩu: <asp:TextBox ID="txtPass" runat="server" TextMode="Password" />
            <asp:Button ID="btn" runat="server" Text="Tạo" OnClick="btn_Click" />
        </p>
        <asp:CreateUserWizard ID="CreateUserWizard1" runat="server" RequireEmail="false" LoginCreatedUser="false"
            ContinueDestinationPageUrl="~/Account/Default.aspx" CreateUserButtonText="Tạo người dùng"
            UserNameLabelText="Tên đăng nhập:" PasswordLabelText="Mật khẩu:" ConfirmPasswordLabelText="Nhập lại mật khẩu:"
            ContinueButtonText="Tiếp tục" ConfirmPasswordCompareErrorMessage="Hai mật khẩu không khớp."
            DuplicateUserNameErrorMessage="Tên đăng nhập đã có." InvalidPasswordErrorMessage="Mật khẩu phải có ít nhất {0} ký tự.">
            <WizardSteps>
                <asp:CreateUserWizardStep ID="CreateUserWizardStep1" runat="server" Title="Tạo người dùng" />
                <asp:CompleteWizardStep ID="CompleteWizardStep1" runat="server" Title="Xong" />
            </WizardSteps>
        </asp:CreateUserWizard>
        <p><a href="KhoaNhanVien.aspx">Khoá / mở khoá nhân viên</a> | <a href="../">Về trang chủ</a></p>
    </form>
</body>
</html>
