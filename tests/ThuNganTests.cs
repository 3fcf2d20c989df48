/*
 * Tests the ordering page, the cashier's request page and the kitchen print queue, both over HTTP
 * and through InPhieuTruoc directly. xUnit builds a new instance for every test, so every test
 * gets its own user, tables and bill. Page methods on the ordering page go through M, and open
 * bills are looked up with Phieu. Printed output is read back from per-printer text files with
 * May. Lenh finds the cashier grid's row commands in the markup and posts them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NhaHangSql;
using Xunit;

namespace NhaHang.Tests
{
    /// <summary>The ordering and cashier's pages over HTTP; bills are made through the data layer (behind the licence check).</summary>
    public class ThuNganTests
    {
        /// <summary>
        /// These are the ordering and bill-request pages that the tests return to or expect to be
        /// redirected to.
        /// </summary>
        const string BH = "/BanHang/banhang.aspx", YC = "/KeToan/YeuCauTinhTien.aspx";
        TrinhDuyet b;
        /// <summary>
        /// Field initializers run before the constructor body, so the id, both tables and the item
        /// already exist when it signs in and links them.
        /// </summary>
        string u = Du.Id("pv"), ban = Du.Ban(), ban2 = Du.Ban();
        int mon = Du.Mon("Trà", 5000, "BBDT");

        // A waiter signed in, serving an area with two tables, and an open bill of 2 Trà on the first.
        public ThuNganTests()
        {
            b = TrinhDuyet.DangKy(u, "matkhau1");
            string k = Du.Id("K");
            // The area sends kind DT to the ThucUong printer and kind DA to DiemTam, and
            // HangDoiInBep relies on this routing.
            Du.Them(new DMKhuVuc_pk { KhuVucId = k, TenKhuVuc = k }, new KhuVucNhanVien_pk { KhuVucId = k, UserName = u },
                new KhuVucBan_pk { KhuVucId = k, BanId = ban }, new KhuVucBan_pk { KhuVucId = k, BanId = ban2 },
                new PhanLoaiBep_pk { KhuVucId = k, LoaiHang = "DT", BepId = "ThucUong" },
                new PhanLoaiBep_pk { KhuVucId = k, LoaiHang = "DA", BepId = "DiemTam" });
            Du.Goi(ban, Du.Don(ban, mon, 2), u);
        }

        string M(string name, object args = null) => b.Method(BH, name, args);
        /// <summary>
        /// Returns 0 when the table has no open bill, as the table-move test expects.
        /// </summary>
        int Phieu(string banId) => TinhTien.xacDinhPhieuId(banId);
        static string May(string mayIn = "ThuNgan")
        {
            string tep = Path.Combine(Environment.GetEnvironmentVariable("NHAHANG_PRINTERS") ?? Path.Combine(Path.GetTempPath(), "nhahang-printers"), mayIn + ".txt");
            // Returns an empty string when nothing has been printed to that printer yet.
            return File.Exists(tep) ? File.ReadAllText(tep) : "";
        }
        /// <summary>
        /// Finds, after the first table's cell, the command name followed by a $-number suffix, and
        /// posts command plus suffix as gvBan's argument. With an empty command, the pattern picks
        /// the ";$n&amp;" form.
        /// </summary>
        void Lenh(string cmd) => b.Post(null, null, "__EVENTTARGET", "gvBan", "__EVENTARGUMENT",
            cmd + Regex.Match(b.Html, ban + @"</td>.*?;" + cmd + @"(\$\d+)&", RegexOptions.Singleline).Groups[1].Value);

        [Fact]
        public void GoiMon_ChuyenMon_ChuyenBan()
        {
            Assert.Contains("Tr&#224;" + mon, b.Get(BH));
            Assert.Contains("Tr&#224;" + mon, b.Get("/BanHang/mtb.aspx"));
            Assert.Contains(ban2, M("getBanAnLanDau"));
            // The expected reply is whatever kiemTraBanQuyen returns, not a fixed string.
            Assert.Equal(XuLy.kiemTraBanQuyen(), M("chuyenPhieuKgGhiChu", new { monGoi = mon + "|1|", banId = ban }));
            Assert.Equal(XuLy.kiemTraBanQuyen(), M("chuyenPhieuCoGhiChu", new { monGoi = mon + "|1|ít đá|", banId = ban }));
            // Moving 3 is refused as a negative quantity. Moving 1 succeeds with an empty reply,
            // leaving ban2 at 1 × 5,000; moving all of ban2 back gives ban 2 = 10,000.
            Assert.Equal("Số lượng âm", M("chuyenMon", new { maMon = mon + "|3|", BanNguon = ban, BanDich = ban2 }));
            Assert.Equal("", M("chuyenMon", new { maMon = mon + "|1|", BanNguon = ban, BanDich = ban2 }));
            Assert.Contains(": 1 = 5,000", M("yeuCauTT", new { msBan = ban2 }));
            Assert.Equal("", M("chuyenBan", new { banChuyen = ban2, banNhan = ban }));
            Assert.Contains(": 2 = 10,000", M("yeuCauTT", new { msBan = ban }));
            b.Get("/BanHang/ChuyenBan.aspx");
            // The move page rejects an empty source and identical tables. A valid move redirects
            // to the ordering page and leaves the source table with no open bill.
            b.Post(null, "btnChuyenBan", "cbBanChuyen", "", "cbBanNhan", ban);
            Assert.Contains("KHÔNG", b.Html);
            b.Post(null, "btnChuyenBan", "cbBanChuyen", ban, "cbBanNhan", ban);
            Assert.Contains("Hai bàn giống nhau", b.Html);
            b.Post(null, "btnChuyenBan", "cbBanChuyen", ban, "cbBanNhan", ban2);
            Assert.EndsWith(BH, b.Url.AbsolutePath);
            Assert.Equal(0, Phieu(ban));
        }

        // The issue's walk: the bill asked for, viewed at the cashier, printed for the waiter, paid at the cashier's first
        // click on the page opened before that print (which prints at the next load), its table free again.
        [Fact]
        public void TinhTien_TuGoiDenTraTien()
        {
            int id = Phieu(ban);
            b.Get(YC);
            Assert.Equal("", M("goiTinhTien", new { maban = ban }));
            Assert.Contains(ban, M("getBanYCTT_Pageload"));
            // The sound check answers "S" once a bill has been requested.
            Assert.Equal("S", b.Method("/AmThanhTinhTien.aspx", "amBao", null));
            Lenh("Xem");
            Assert.Contains("Số phiếu: " + id + " ", b.Html);
            string truoc = May();
            b.Post(null, "btIn");
            // Only the text appended since truoc is searched, so btIn must print exactly one copy.
            Assert.Single(Regex.Matches(May().Substring(truoc.Length), "Số phiếu: " + id + " "));
            Assert.EndsWith(YC, b.Url.AbsolutePath);
            Assert.Equal("Thành công", M("inPhieu", new { ban }));
            // A second print before the first finishes is refused. Once printed, the bill rejects
            // new orders and table moves.
            Assert.Equal("Phiếu trước chưa in xong", M("inPhieu", new { ban }));
            Assert.Equal("Đã in phiếu", M("chuyenPhieuKgGhiChu", new { monGoi = mon + "|1|", banId = ban }));
            Assert.Equal("Đã in phiếu", M("chuyenBan", new { banChuyen = ban, banNhan = ban2 }));
            // The plain row command pays the bill. The cashier file then holds both the final and
            // the provisional bill, the table is free and gone from the grid, and the report no
            // longer lists a provisional bill.
            Lenh("");
            Assert.True(Du.Phieu(id).DaTinhTien);
            Assert.Contains("PHIẾU TÍNH TIỀN\nSố phiếu: " + id + " ", May());
            Assert.Contains("PHIẾU TẠM TÍNH\nSố phiếu: " + id + " ", May());
            Assert.False(Du.DocBan(ban).CoKhach);
            Assert.DoesNotContain(ban + "</td>", b.Html);
            Assert.DoesNotContain("PHIẾU TẠM", b.Get("/KeToan/PhieuTinhTienRPHD.aspx"));
        }

        [Fact]
        public void TinNhan_ThongBao_DangXuat()
        {
            Assert.Equal("Đã gửi", M("sendSMS", new { noidung = "khăn " + u }));
            // The sendSMS text shows on the cashier page with the sender in parentheses. A
            // bnThongBao notice is returned once by getThongBao and comes back empty afterwards.
            Assert.Contains("khăn " + u + " (" + u + ")", b.Get(YC));
            b.Post(null, "bnThongBao", "txtThongBao", "hết đá");
            Assert.Equal("hết đá (" + u + ")", M("getThongBao"));
            Assert.Equal("", M("getThongBao"));
            Assert.Equal("da logout", b.Method("/BanHang/TimeOut.aspx", "MyLogOut", null));
            b.Get(BH);
            Assert.EndsWith("/Account/Login.aspx", b.Url.AbsolutePath);
        }

        [Fact]
        public void DanhSachPhieu_SuaPhieu()
        {
            int id = Phieu(ban);
            foreach (string trang in new[] { "/BanChuaTinhTien.aspx", "/KeToan/PhieuBanHangDayDu.aspx" })
            {
                b.Get(trang);
                // The grid name comes from the first __doPostBack in the page, and the row index
                // comes from the data-vi row whose second cell is the bill id.
                string g = Regex.Match(b.Html, @"__doPostBack\(&#39;(\w+)").Groups[1].Value;
                b.Post(null, null, "__EVENTTARGET", g, "__EVENTARGUMENT", "x:" + Regex.Match(b.Html, @"data-vi=""(\d+)"">\s*<td><a[^>]*>.</a></td><td>" + id + "<").Groups[1].Value);
                Assert.Contains("Tr&#224;" + mon, b.Html);
            }
            Assert.Contains("Tr&#224;" + mon + "</td><td>2</td><td>" + u, b.Get("/KeToan/KiemTraGoiMonTinhTien.aspx"));
            b.Get("/SuaPhieu/Default.aspx");
            // An empty table choice shows bill 0. Editing row 0 and saving e2 as 3 sets the line's
            // quantity to 3.
            Assert.Contains(">0</span>", b.Post(null, "bnSua", "cbBan", ""));
            b.Post(null, "bnSua", "cbBan", ban);
            Assert.Contains(">" + id + "</span>", b.Html);
            b.Post(null, null, "__EVENTTARGET", "gvPhieu", "__EVENTARGUMENT", "e:0");
            b.Post(null, null, "__EVENTTARGET", "gvPhieu", "__EVENTARGUMENT", "u", "gvPhieu$e2", "3");
            Assert.Equal(3, Du.Dong(id).Single().SoLuong);
        }

        [Fact]
        public void TongTien_CapNhatMon()
        {
            // The total starts with a nonzero digit because the constructor's bill falls on today.
            Assert.Matches("lblTongTienTheoNgay\">\\s*[1-9]", b.Get("/KeToan/TongTienTheoNgay.aspx"));
            b.Get("/KeToan/TongTienChonNgay.aspx");
            b.Post(null, "btXem", "dtNgayBatDau", DateTime.Today.ToString("yyyy-MM-dd"), "dtNgayKetThuc", DateTime.Today.ToString("yyyy-MM-dd"));
            Assert.Matches("lblTongThuTheoNgay\">\\s*[1-9]", b.Html);
            // Twelve Trà items in all, the constructor's and eleven more, must all be listed after
            // bnCapNhat and bnXem.
            var mons = Enumerable.Range(0, 11).Select(i => Du.Mon("Trà", 5000, "BBDT")).Concat(new[] { mon }).ToList();
            b.Get("/KeToan/CapNhat.aspx");
            b.Post(null, "bnCapNhat");
            b.Post(null, "bnXem");
            Assert.All(mons, m => Assert.Contains("Tr&#224;" + m, b.Html));
            Assert.Contains("CapNhat.aspx", b.Get("/KeToan/Default.aspx"));
            b.Get("/m/default.aspx");
            // The mobile start page sends this user on to the bill-request page.
            Assert.EndsWith(YC, b.Url.AbsolutePath);
        }

        // InPhieuTruoc (InBep "1"): an order's tickets are queued for the waiter, who waits (banhang answers
        // "Có lỗi Máy In") until they are printed on their kitchens' printers; an empty ticket is only taken off.
        [Fact]
        public void HangDoiInBep()
        {
            string u2 = Du.Id("pv");
            int pho = Du.Mon("Phở", 30000, "BBDA");
            // u orders 2 Trà and 1 Phở on ban, while u2 orders 3 Trà on ban2. The queue lookups
            // are keyed by user.
            InPhieuTruoc.ThemKgGhCh(u, Du.Don(ban, mon, 2, pho, 1));
            InPhieuTruoc.ThemKgGhCh(u2, Du.Don(ban2, mon, 3));
            Assert.True(InPhieuTruoc.TimUong(u) && InPhieuTruoc.TimAn(u2));
            // One InCheBien prints the Trà lines on ThucUong and the Phở line on DiemTam. ban2 has
            // no food line, so DiemTam gets nothing for it, and every queue is empty afterwards.
            InPhieuTruoc.InCheBien();
            Assert.Matches(ban + " .*Trà" + mon + " +\\| 2 ", May("ThucUong"));
            Assert.Matches(ban2 + " .*Trà" + mon + " +\\| 3 ", May("ThucUong"));
            Assert.Matches(ban + " .*Phở" + pho + " +\\| 1 ", May("DiemTam"));
            Assert.DoesNotContain(ban2, May("DiemTam"));
            Assert.False(new[] { u, u2 }.Any(x => InPhieuTruoc.TimUong(x) || InPhieuTruoc.TimAn(x) || InPhieuTruoc.TimCafe(x)));
            InPhieuTruoc.ThemUong(u, Du.Don(ban, mon, 1));
            InPhieuTruoc.ThemUong(u2, Du.Don(ban2, mon, 1));
            // getUongFirst returns the oldest drinks ticket and takes it off the queue, so two
            // calls give ban and then ban2.
            Assert.Equal(new[] { ban, ban2 }, new[] { InPhieuTruoc.getUongFirst(), InPhieuTruoc.getUongFirst() }.Select(t => (string)t.Rows[0]["Ban"]));
        }
    }
}
