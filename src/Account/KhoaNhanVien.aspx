<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="KhoaNhanVien.aspx.cs" Inherits="NhaHang.Account.KhoaNhanVien" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Khoá nhân viên</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Khoá / mở khoá nhân viên</h2>
        <p>Bỏ chọn "Được duyệt" hoặc chọn "Bị khoá" thì nhân viên không đăng nhập được.</p>
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlNhanVien" KeyFieldName="UserId">
            <SettingsPager PageSize="100" />
            <Columns>
                <dx:GridViewCommandColumn ShowEditButton="true" />
                <dx:GridViewDataTextColumn FieldName="UserName" Caption="Tên đăng nhập" ReadOnly="true" />
                <dx:GridViewDataCheckColumn FieldName="IsApproved" Caption="Được duyệt" />
                <dx:GridViewDataCheckColumn FieldName="IsLockedOut" Caption="Bị khoá" />
            </Columns>
        </dx:ASPxGridView>
        <asp:SqlDataSource ID="SqlNhanVien" runat="server"
            ConnectionString="<%$ ConnectionStrings:CymeRelDbConnectionString %>" ProviderName="SqlServerStub"
            SelectCommand="SELECT u.UserId, u.UserName, m.IsApproved, m.IsLockedOut FROM aspnet_Users u JOIN aspnet_Membership m ON m.UserId = u.UserId ORDER BY u.UserName"
            UpdateCommand="UPDATE aspnet_Membership SET IsApproved = @IsApproved, IsLockedOut = @IsLockedOut, FailedPasswordAttemptCount = CASE WHEN @IsLockedOut THEN FailedPasswordAttemptCount ELSE 0 END WHERE UserId = @UserId">
            <UpdateParameters>
                <asp:Parameter Name="IsApproved" Type="Boolean" />
                <asp:Parameter Name="IsLockedOut" Type="Boolean" />
                <asp:Parameter Name="UserId" />
            </UpdateParameters>
        </asp:SqlDataSource>
        <p><a href="Default.aspx">Người dùng và vai trò</a> | <a href="../">Về trang chủ</a></p>
    </form>
</body>
</html>
