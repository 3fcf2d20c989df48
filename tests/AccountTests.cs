/*
 * Drives the site's account pages through TrinhDuyet objects, whose Url and Html show the last
 * page reached and whose Fields list is changed between posts. Outcomes are mostly checked by
 * whether a fresh TrinhDuyet can then sign in with DangNhap. Every test makes its own user and
 * role names with Moi, so tests need no cleanup and do not depend on each other's data or order.
 * QuanLy gives a browser already on /Account/Default.aspx, where the management buttons are
 * posted. SuaThanhVien changes aspnet_Membership directly through the SqlServerStub client to
 * reach account states without the pages.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text.RegularExpressions;
using SqlServerStub;
using Xunit;

namespace NhaHang.Tests
{
    /// <summary>The account pages over HTTP (the site must be running: scripts/test.sh starts it).</summary>
    public class AccountTests
    {
        const string MatKhau = "matkhau1";
        /// <summary>
        /// Guid "N" format is 32 hex digits with no dashes, so Moi("nv") gives "nv" plus 8 hex
        /// digits, e.g. nv3f2a9c01; the random part keeps names apart across tests and runs against
        /// the same database.
        /// </summary>
        static string Moi(string dau) => dau + Guid.NewGuid().ToString("N").Substring(0, 8);

        // The option values of the select named so on the page.
        static bool CoLuaChon(TrinhDuyet b, string select, string value) =>
            Regex.Match(b.Html, "<select[^>]*name=\"" + select + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline)
                .Groups[1].Value.Contains("value=\"" + value + "\"");

        /// <summary>
        /// True when the table with id UsersInRoleGrid has a cell holding just the user name, give
        /// or take whitespace; the lazy .*? stops at the first &lt;/table&gt;, and a page without
        /// that table gives an empty match and so false. The name goes into the pattern as it is,
        /// which holds because Moi's names are letters and hex digits only.
        /// </summary>
        static bool TrongLuoi(TrinhDuyet b, string user) =>
            Regex.IsMatch(Regex.Match(b.Html, "<table[^>]*id=\"UsersInRoleGrid\".*?</table>", RegexOptions.Singleline).Value, @"<td>\s*" + user + @"\s*</td>");

        static void SuaThanhVien(string user, string set)
        {
            using (var c = new SqlConnection(ConfigurationManager.ConnectionStrings["CymeRelDbConnectionString"].ConnectionString))
            using (var cmd = new SqlCommand("UPDATE aspnet_Membership SET " + set + " WHERE UserId = (SELECT UserId FROM aspnet_Users WHERE UserName = @u)", c))
            {
                cmd.Parameters.Add(new SqlParameter("@u", user));
                c.Open();
                Assert.Equal(1, cmd.ExecuteNonQuery());
            }
        }

        /// <summary>
        /// Makes a fresh ql-prefixed account with DangKy and loads /Account/Default.aspx in that
        /// same browser, so later posts go to that page.
        /// </summary>
        static TrinhDuyet QuanLy()
        {
            var b = TrinhDuyet.DangKy(Moi("ql"), MatKhau);
            b.Get("/Account/Default.aspx");
            return b;
        }

        [Fact]
        public void NguoiMoiDangKyVaDangNhap()
        {
            string u = Moi("nv");
            var b = TrinhDuyet.DangKy(u, MatKhau);
            Assert.Equal("/", b.Url.AbsolutePath);
            Assert.Contains("Đăng xuất", b.Html);
            // A separate TrinhDuyet, sharing nothing with b, must be able to sign in with the same
            // password.
            Assert.True(new TrinhDuyet().DangNhap(u, MatKhau));
            // DangKy's third argument here is an off-site URL; the assertion requires the browser
            // to end on Goc's host, not on example.invalid.
            Assert.Equal(TrinhDuyet.Goc.Authority, TrinhDuyet.DangKy(Moi("nv"), MatKhau, "http://example.invalid/").Url.Authority);
        }

        [Fact]
        public void DoiMatKhauRoiDangNhapLai()
        {
            string u = Moi("nv");
            var b = TrinhDuyet.DangKy(u, MatKhau);
            b.Get("/Account/ChangePassword.aspx");
            // Each field of the change-password form is named through b.Ten from this prefix and a
            // suffix.
            const string p = "ChangeUserPassword$";
            b.Post(null, b.Ten(p, "$ChangePasswordPushButton"), b.Ten(p, "$CurrentPassword"), MatKhau,
                b.Ten(p, "$NewPassword"), "matkhau2", b.Ten(p, "$ConfirmNewPassword"), "matkhau2");
            Assert.EndsWith("/Account/ChangePasswordSuccess.aspx", b.Url.AbsolutePath);
            b.DangXuat();
            Assert.EndsWith("/Account/Login.aspx", b.Url.AbsolutePath);
            // On the same browser after DangXuat, the old password must now fail and the new one
            // succeed.
            Assert.False(b.DangNhap(u, MatKhau));
            Assert.True(b.DangNhap(u, "matkhau2"));
        }

        [Fact]
        public void SaiMatKhauBiTuChoi()
        {
            string u = Moi("nv");
            TrinhDuyet.DangKy(u, MatKhau);
            var b = new TrinhDuyet();
            Assert.False(b.DangNhap(u, "saimatkhau"));
            Assert.Contains("Đăng nhập không thành công", b.Html);
        }

        [Fact]
        public void NguoiBiKhoaHoacChuaDuyetBiTuChoi()
        {
            string u = Moi("nv");
            TrinhDuyet.DangKy(u, MatKhau);
            // A new TrinhDuyet for each attempt keeps state from one sign-in out of the next.
            // IsApproved is cleared only after IsLockedOut goes back to 0, so each refusal comes
            // from one flag alone, and the final IsApproved = 1 shows the account still works.
            SuaThanhVien(u, "IsLockedOut = 1");
            Assert.False(new TrinhDuyet().DangNhap(u, MatKhau));
            SuaThanhVien(u, "IsLockedOut = 0, IsApproved = 0");
            Assert.False(new TrinhDuyet().DangNhap(u, MatKhau));
            SuaThanhVien(u, "IsApproved = 1");
            Assert.True(new TrinhDuyet().DangNhap(u, MatKhau));
        }

        // Account/KhoaNhanVien: edit the user's row of the grid (column 3: IsLockedOut), then sign in.
        [Fact]
        public void KhoaVaMoKhoaQuaLuoiNhanVien()
        {
            string u = Moi("nv");
            TrinhDuyet.DangKy(u, MatKhau);
            var b = QuanLy();
            // Locking runs first (sign-in must fail), then unlocking (sign-in must succeed); in
            // the other order the first pass would show no change.
            foreach (bool khoa in new[] { true, false })
            {
                b.Get("/Account/KhoaNhanVien.aspx");
                // Takes the data-vi number of the row whose cell text is the user name; the
                // tempered (?:(?!</tr>).)*? keeps the match inside one row, so the number cannot
                // come from a row above.
                string vi = Regex.Match(b.Html, "data-vi=\"(\\d+)\"(?:(?!</tr>).)*?>" + u + "<", RegexOptions.Singleline).Groups[1].Value;
                Assert.NotEqual("", vi);
                // Posts e: plus the row index to ASPxGridView1, then, after b.Fields is adjusted,
                // posts u, so the checkbox value travels with the second post.
                b.Post(null, null, "__EVENTTARGET", "ASPxGridView1", "__EVENTARGUMENT", "e:" + vi);
                // A browser posts nothing for an unchecked checkbox, so any ASPxGridView1$e3 entry
                // is removed and put back as "on" only when locking; an "on" left from the first
                // pass would keep the user locked.
                b.Fields.RemoveAll(f => f.Key == "ASPxGridView1$e3");
                if (khoa) b.Fields.Add(new KeyValuePair<string, string>("ASPxGridView1$e3", "on"));
                b.Post(null, null, "__EVENTTARGET", "ASPxGridView1", "__EVENTARGUMENT", "u");
                Assert.Equal(!khoa, new TrinhDuyet().DangNhap(u, MatKhau));
            }
        }

        [Fact]
        public void QuanLyTaoNguoiDung()
        {
            string u = Moi("nv");
            var b = QuanLy();
            // The created user must then be listed in UsersListBox and be able to sign in.
            b.Post(null, "btn", "txtUserName", u, "txtPass", MatKhau);
            Assert.True(CoLuaChon(b, "UsersListBox", u));
            Assert.True(new TrinhDuyet().DangNhap(u, MatKhau));
        }

        [Fact]
        public void QuanLyXoaNguoiDung()
        {
            string u = Moi("nv");
            TrinhDuyet.DangKy(u, MatKhau);
            var b = QuanLy();
            Assert.True(CoLuaChon(b, "UsersListBox", u));
            // With the user chosen in UsersListBox, btnDeleteUser must take it off the list and
            // stop its sign-in.
            b.Post(null, "btnDeleteUser", "UsersListBox", u);
            Assert.False(CoLuaChon(b, "UsersListBox", u));
            Assert.False(new TrinhDuyet().DangNhap(u, MatKhau));
        }

        [Fact]
        public void QuanLyTaoVaXoaVaiTro()
        {
            string role = Moi("VaiTro");
            var b = QuanLy();
            b.Post(null, "btnCreateRole");
            // Owner is tried as a new role name; the asserts below require it never to show in
            // RolesListBox, while the create form must still open again afterwards.
            b.Post(null, "btnAddRole", "txtNewRole", "Owner");
            b.Post(null, "btnCreateRole");
            Assert.Contains("name=\"txtNewRole\"", b.Html);
            b.Post(null, "btnAddRole", "txtNewRole", role);
            Assert.True(CoLuaChon(b, "RolesListBox", role));
            Assert.False(CoLuaChon(b, "RolesListBox", "Owner"));
            // Button1 with the role selected must remove it, and Owner must still be absent.
            b.Post(null, "Button1", "RolesListBox", role);
            Assert.False(CoLuaChon(b, "RolesListBox", role) || CoLuaChon(b, "RolesListBox", "Owner"));
        }

        [Fact]
        public void QuanLyThemVaBotNguoiDungKhoiVaiTro()
        {
            string role = Moi("VaiTro"), u1 = Moi("owner"), u2 = Moi("nv");
            TrinhDuyet.DangKy(u1, MatKhau);
            TrinhDuyet.DangKy(u2, MatKhau);
            var b = QuanLy();
            b.Post(null, "btnCreateRole");
            b.Post(null, "btnAddRole", "txtNewRole", role);
            // UsersListBox is posted twice, as a multi-select sends one pair per chosen option, so
            // both users join the role in one post.
            b.Post(null, "btnAddUsersToRole", "RolesListBox", role, "UsersListBox", u1, "UsersListBox", u2);
            Assert.True(TrongLuoi(b, u1) && TrongLuoi(b, u2));
            // Captures, from u1's grid row, the __doPostBack target and its RemoveFromRole$n
            // argument; the quotes may come as ' or as the entity &#39;.
            var dong = Regex.Match(b.Html, @"<td>\s*" + u1 + @"\s*</td>\s*<td>\s*<a[^>]*__doPostBack\((?:'|&#39;)(\w+)(?:'|&#39;),(?:'|&#39;)(RemoveFromRole\$\d+)");
            Assert.True(dong.Success, "no RemoveFromRole link for " + u1);
            // Replays that postback, which must remove u1 only: u2 stays in the grid.
            b.Post(null, null, "__EVENTTARGET", dong.Groups[1].Value, "__EVENTARGUMENT", dong.Groups[2].Value);
            Assert.False(TrongLuoi(b, u1));
            Assert.True(TrongLuoi(b, u2));
        }
    }
}
