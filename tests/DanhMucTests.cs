/*
 * Exercises the catalog grids by replaying their postbacks. Lenh sends a grid's event target with
 * a command argument: n for new, u for update, e:i for edit, d:i for delete, p:i for paging, f for
 * filter. Them adds a row; Dong pages through the grid for the visible index of the row holding
 * some text; Sua and Xoa edit or delete that row. Every test gets a fresh TrinhDuyet logged in as
 * one user registered once for the class. Results are read from validation messages in the decoded
 * HTML or from the item-change notices that banhang.aspx returns.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using NhaHangSql;
using Xunit;

namespace NhaHang.Tests
{
    /// <summary>The catalog pages over HTTP: each grid command is posted back as the browser's __doPostBack does.</summary>
    public class DanhMucTests
    {
        /// <summary>
        /// Registered once in the static constructor, before any instance logs in with it.
        /// </summary>
        static readonly string u = Du.Id("dm");
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with its own freshly
        /// logged-in TrinhDuyet.
        /// </summary>
        readonly TrinhDuyet b = new TrinhDuyet();

        static DanhMucTests() { TrinhDuyet.DangKy(u, "matkhau1"); }

        public DanhMucTests() { Assert.True(b.DangNhap(u, "matkhau1")); }

        /// <summary>
        /// Entity-decoded so the Vietnamese messages and cell text can be matched as plain strings.
        /// </summary>
        string H => WebUtility.HtmlDecode(b.Html);

        /// <summary>
        /// Appends the __EVENTTARGET and __EVENTARGUMENT pairs after the field pairs in nv, as the
        /// page's own postback script would.
        /// </summary>
        void Lenh(string g, string arg, params string[] nv) => b.Post(null, null, nv.Concat(new[] { "__EVENTTARGET", g, "__EVENTARGUMENT", arg }).ToArray());

        // Opens the page, clicks New, fills the inputs e1, e2, … (null: a read-only column) and clicks Update.
        void Them(string trang, string g, params string[] v)
        {
            b.Get(trang);
            Lenh(g, "n");
            // The values fill g$e1, g$e2, … by position, and a null skips its number without
            // shifting the rest. For example, with gvHangTon, the values "d", id, null, null, "x"
            // post gvHangTon$e1, $e2 and $e5.
            Lenh(g, "u", v.SelectMany((x, i) => x == null ? new string[0] : new[] { g + "$e" + (i + 1), x }).ToArray());
        }

        // The visible index of the first row holding text, page by page; null when none.
        string Dong(string g, string text)
        {
            for (int p = 0; ; p++)
            {
                Lenh(g, "p:" + p);
                // The tempered (?!</tr>) step keeps the match inside one row, so text holding
                // </td><td> can pin adjacent cells of the same row. The grid is left on the page
                // where the row was found, which the e: and d: commands that follow depend on.
                var m = Regex.Match(H, "data-vi=\"(\\d+)\">(?:(?!</tr>).)*" + Regex.Escape(text), RegexOptions.Singleline);
                if (m.Success) return m.Groups[1].Value;
                // The search ends on the first page without a link to the next page number.
                if (!b.Html.Contains("p:" + (p + 1))) return null;
            }
        }

        void Sua(string g, string text, params string[] nv)
        {
            Lenh(g, "e:" + Dong(g, text));
            Lenh(g, "u", nv);
        }

        void Xoa(string g, string text)
        {
            Lenh(g, "d:" + Dong(g, text));
            // Dong restarts from page 0, so the whole grid is searched again for the deleted row.
            Assert.Null(Dong(g, text));
        }

        [Fact]
        public void Ban_BatBuocThemSuaXoa()
        {
            string ban = Du.Id("B");
            Them("/DMBan.aspx", "grid", ban);
            // Only e1 was filled, so the update must be refused with the required-columns message.
            Assert.Contains("Hãy điền đầy đủ các cột.", H);
            Lenh("grid", "u", "grid$e1", ban, "grid$e2", "Bàn " + ban);
            Sua("grid", ban, "grid$e2", "Sửa " + ban);
            Assert.NotNull(Dong("grid", "Sửa " + ban));
            Xoa("grid", ban);
        }

        [Fact]
        public void DanhMucKhac_ThemVaLoi()
        {
            string t = Du.Id("x");
            foreach (var d in new[] { "DMDonVi grid", "DMThemBot grid", "DMKhachHang gvDMKhachHang", "PhanKhu/DMKhuVuc gvKhuVuc", "PhanBep/DMBep ASPxGridView1" })
            {
                var a = d.Split(' ');
                // Each entry is "page grid"; the first two inputs both get t.
                Them("/" + a[0] + ".aspx", a[1], t, t);
                Assert.NotNull(Dong(a[1], t));
            }
            Them("/DMDonVi.aspx", "grid", "");
            Assert.Contains("Đơn vị tính, Không được trống.", H);
            Them("/DMThemBot.aspx", "grid", "");
            Assert.Contains("Không được trống.", H);
            Them("/DMLoaiHang.aspx", "grid", "ABC");
            // Three characters exceed the item-type limit, which is why PhanBep_ThemSuaXoa keeps
            // its type to two digits.
            Assert.Contains("Có lỗi về cơ sở dữ liệu, tên loại hàng không quá 2 ký tự", H);
        }

        string CapNhatMon() => b.Method("/BanHang/banhang.aspx", "updateMon", null);

        [Fact]
        public void MonBan_GiaLocSuaXoaBaoTrangGoiMon()
        {
            string ten = Du.Id("Mon"), id = (XuLy.GetMaxMonId() + 1).ToString(), loc = ten.Substring(0, 4) + "*" + ten.Substring(6);
            // Called once first so the equality checks below see only the notices this test
            // causes.
            CapNhatMon();
            Them("/DMDonVi.aspx", "grid", "kg");
            Them("/DMMon.aspx", "grid", ten, "kg", "1,5", "BBDT", "on");
            // "1,5" is rejected as a price; the following update fills only e3, keeping the other
            // inputs.
            Assert.Contains("Đơn giá phải là số.", H);
            Lenh("grid", "u", "grid$e3", "15000");
            Assert.Equal("ThemMoi|" + ten + "|" + id, CapNhatMon());
            // loc replaces the characters at index 4 and 5 of ten with *. For example,
            // Mon123456789 gives Mon1*56789, which must still match only this item on row 0.
            Lenh("grid", "f", "grid$f1", loc);
            Assert.Equal(loc, b["grid$f1"]);
            Assert.Equal("0", Dong("grid", ten));
            Assert.DoesNotContain("data-vi=\"1\"", b.Html);
            Sua("grid", ten, "grid$e3", "20000");
            Assert.Equal(id + "|" + ten, CapNhatMon());
            Xoa("grid", ten);
            Assert.Equal("Xoa|" + id, CapNhatMon());
        }

        [Fact]
        public void HangMuaVaHangHoa()
        {
            string mua = Du.Id("Mua"), hh = Du.Id("HH");
            Them("/DMDonVi.aspx", "grid", "kg");
            Them("/DMThucPham.aspx", "grid", mua, "kg", "MMRA");
            Assert.StartsWith("ThemMoi|" + mua, CapNhatMon());
            Assert.NotNull(Dong("grid", mua));
            b.Get("/DMMon.aspx");
            // A bought item shows in its own grid but must be absent from the DMMon grid.
            Assert.Null(Dong("grid", mua));
            Hang(hh, "BBDT");
            Sua("grid", hh, "grid$e1", "1");
            Assert.Contains("Trong trường hợp này không sữa được mà hãy Thêm mới và Xóa cũ", H);
            // Sent after a refused edit, before the row is deleted.
            Lenh("grid", "c");
            Xoa("grid", hh);
            Xoa("grid", mua);
        }

        [Fact]
        public void KhuVuc_BanVaNhanVien()
        {
            string k = Du.Id("K"), ban = Du.Id("B");
            Them("/PhanKhu/DMKhuVuc.aspx", "gvKhuVuc", k, "Khu " + k);
            Them("/DMBan.aspx", "grid", ban, "Bàn " + ban);
            Them("/PhanKhu/KhuVucBan.aspx", "gvKhuVucBan", k, ban);
            Xoa("gvKhuVucBan", "Khu " + k + "</td><td>Bàn " + ban);
            Them("/PhanKhu/KhuVucUser.aspx", "gvKhuVucNhanVien", k, u);
            Sua("gvKhuVucNhanVien", "Khu " + k + "</td><td>" + u, "gvKhuVucNhanVien$e2", "");
            Assert.Contains("không sữa được mà hãy Xóa cũ và Thêm mới", H);
            Lenh("gvKhuVucNhanVien", "c");
            Xoa("gvKhuVucNhanVien", "Khu " + k);
        }

        [Fact]
        public void PhanBep_ThemSuaXoa()
        {
            // Two digits from a random id, within the two-character limit on item types.
            string k = Du.Id("K"), bep = Du.Id("Bep"), loai = Du.Id("").Substring(0, 2);
            Them("/PhanKhu/DMKhuVuc.aspx", "gvKhuVuc", k, "Khu " + k);
            Them("/PhanBep/DMBep.aspx", "ASPxGridView1", bep, "Bếp " + bep);
            Them("/DMLoaiHang.aspx", "grid", loai);
            Them("/PhanBep/PhanBep.aspx", "gvPhanBep", k, loai, "Cafe");
            Sua("gvPhanBep", "Khu " + k, "gvPhanBep$e3", bep);
            Xoa("gvPhanBep", "Khu " + k + "</td><td>" + loai + "</td><td>Bếp " + bep);
        }

        // A new item added on the all-items page; returns its id.
        string Hang(string ten, string muaBan)
        {
            string id = (XuLy.GetMaxMonId() + 1).ToString();
            Them("/DMHangHoa.aspx", "grid", id, ten, "kg", "0", muaBan);
            return id;
        }

        [Fact]
        public void DinhLuong_SoNguyenThemXoa()
        {
            string ban = Du.Id("Ban"), mua = Du.Id("Mua");
            Them("/DinhLuong/DinhLuong.aspx", "grid", Hang(ban, "BBDT"), Hang(mua, "MMRA"), "1.5", "2");
            Assert.Contains("Phải là số.", H);
            Lenh("grid", "u", "grid$e3", "1");
            Xoa("grid", ban + "</td><td>" + mua + "</td><td>1</td><td>2");
        }

        [Fact]
        public void KiemKe_SoLuongLocXoa()
        {
            string mua = Du.Id("Mua"), id = Hang(mua, "MMRA");
            // The date and item id fill e1 and e2, e3 and e4 are skipped, and e5 gets a
            // non-numeric quantity that must be refused.
            Them("/KiemKe/Default.aspx", "gvHangTon", "2024-05-06", id, null, null, "x");
            Assert.Contains("Phải là giá trị số", H);
            Lenh("gvHangTon", "u", "gvHangTon$e5", "2.5");
            // The ? stands in for the character at index 4 of the item name.
            Lenh("gvHangTon", "f", "gvHangTon$f3", mua.Substring(0, 4) + "?" + mua.Substring(5));
            Assert.Equal("0", Dong("gvHangTon", mua + "</td><td>MMRA"));
            Xoa("gvHangTon", mua);
        }

        [Fact]
        public void TienMat_NutSuaTheoMaSo()
        {
            b.Get("/Admin/MaHoa.aspx");
            // The code is read from the lbMaSo label and decoded before use.
            string ma = WebUtility.HtmlDecode(Regex.Match(b.Html, "id=\"lbMaSo\"[^>]*>([^<]*)").Groups[1].Value);
            b.Get("/KiemKe/TienMat.aspx");
            b.Post(null, null, "txtPass", "sai" + ma);
            Assert.DoesNotContain("e:0", b.Html);
            b.Post(null, null, "txtPass", ma);
            // Empty text matches the first row, so this edits row 0 and updates it without fields.
            Sua("gvSoTien", "");
            Assert.Contains("e:0", b.Html);
        }
    }
}
