/*
 * Drives the purchase, voucher, statement, stock and report pages through TrinhDuyet, whose Html
 * holds the last response. Each test signs up a fresh user with B, seeds rows through Du, then
 * checks either the returned markup or the database and cash figures that the posts changed. Grid
 * edits go through Luoi after a Get of the page they act on. Dong finds a receipt's row index in
 * the current Html, which the grid commands then take as their argument.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NhaHangSql;
using Xunit;

namespace NhaHang.Tests
{
    public class MuaHangTests
    {
        /// <summary>
        /// Each call signs up a new user under a fresh id, so tests share no session.
        /// </summary>
        static TrinhDuyet B() => TrinhDuyet.DangKy(Du.Id("mh"), "matkhau1");
        static readonly DateTime H = DateTime.Today;
        static string Ngay(DateTime d) => d.ToString("yyyy-MM-dd");
        /// <summary>
        /// Sends the two event fields for grid g with argument a, followed by any extra field name
        /// and value pairs.
        /// </summary>
        static void Luoi(TrinhDuyet b, string g, string a, params string[] v) =>
            b.Post(null, null, new[] { "__EVENTTARGET", g, "__EVENTARGUMENT", a }.Concat(v).ToArray());
        /// <summary>
        /// Finds the data-vi index of the row with a cell equal to the receipt number, matched on
        /// the same text line as the row start. It yields an empty string when there is no such
        /// row.
        /// </summary>
        static string Dong(TrinhDuyet b, int so) => Regex.Match(b.Html, "data-vi=\"(\\d+)\">\\s*[^\\n]*<td>" + so + "</td>").Groups[1].Value;
        /// <summary>
        /// Buys through the phone page method with monGoi "id|quantity|money|" and returns the
        /// receipt of the item's only detail line. The item must therefore not have been bought
        /// before.
        /// </summary>
        static int Mua(TrinhDuyet b, int m, string dong)
        {
            b.Method("MuaHang/Mh.aspx", "chuyenPhieu", new { monGoi = m + "|" + dong + "|" });
            return Du.Doc<ChiTietMua_tc>(c => c.MonAnId == m).Single().SoPhieuChi;
        }

        [Fact]
        public void MuaHang_ChuaCoTienRoiChuyenPhieu()
        {
            var b = B();
            int m = Du.Mon("Bò", 0, "M"), tien = Du.TienMat();
            b.Get("/MuaHang/Default.aspx");
            Assert.Contains("alert( 'Chưa có tiền')", b.Post(null, "btChuyenPhieu"));
            // A JSON entry keyed "key" plus the item id, with "2;50000", buys the item and alerts
            // the 50000 that leaves cash.
            Assert.Contains("alert( '50000')", b.Post(null, "btChuyenPhieu", "hiddenField", "{\"key" + m + "\":\"2;50000\"}"));
            Assert.Equal(tien - 50000, Du.TienMat());
        }

        [Fact]
        public void MuaHangTrenDienThoai()
        {
            var b = B();
            int m = Du.Mon("Rau", 0, "M");
            Assert.Contains("setSL_000", b.Get("/MuaHang/Mh.aspx"));
            // The reply groups thousands with a space, so 1.5 units for 30000 gives "30 000".
            Assert.Equal("TỔNG TIỀN:  30 000", b.Method("MuaHang/Mh.aspx", "chuyenPhieu", new { monGoi = m + "|1.5|30000|" }));
            Assert.Contains("Submit1", b.Get("/MuaHang/Mobi.aspx"));
        }

        [Fact]
        public void SuaPhieuMua_DoiTienMat()
        {
            var b = B();
            int m = Du.Mon("Cá", 0, "M"), so = Mua(b, m, "2|40000"), tien = Du.TienMat();
            Assert.Contains("<td>" + so + "</td>", b.Get("/MuaHang/ThongKeMua.aspx"));
            b.Get("/MuaHang/SuaPhieuMua.aspx");
            // Opens the receipt's row for editing and saves field e5 as 10000, which is expected
            // to raise cash by 10000.
            Luoi(b, "ASPxGridView1", "e:" + Dong(b, so));
            Luoi(b, "ASPxGridView1", "u", "ASPxGridView1$e5", "10000");
            Assert.Equal(tien + 10000, Du.TienMat());
            // Expands the receipt so that its nested grid, named after the receipt number, can be
            // edited. Setting e4 to 50000 makes the total 50000 while the payment stays 40000, and
            // cash is back at tien.
            Luoi(b, "ASPxGridView1", "x:" + Dong(b, so));
            string g = "ASPxGridView1$dr" + so + "$ASPxGridView2";
            Luoi(b, g, "e:0");
            Luoi(b, g, "u", g + "$e4", "50000");
            var p = Du.Doc<PhieuChiMua_tc>(x => x.SoPhieuChi == so).Single();
            Assert.Equal(new[] { 50000, 40000, tien }, new[] { p.TongTienMua, p.ThanhToanMua, Du.TienMat() });
            // On both pages, an update with e2 as 0 and e4 as 60000 must leave the line's money at
            // 50000.
            foreach (string trang in new[] { "SuaPhieuMua", "ThongKeMua" })
            {
                b.Get("/MuaHang/" + trang + ".aspx");
                Luoi(b, "ASPxGridView1", "x:" + Dong(b, so));
                Luoi(b, g, "e:0");
                Luoi(b, g, "u", g + "$e2", "0", g + "$e4", "60000");
                Assert.Equal(50000, Du.Doc<ChiTietMua_tc>(c => c.SoPhieuChi == so).Single().TienMua);
            }
        }

        [Fact]
        public void PhieuThu_ThemLoaiRoiLuu_ThuChiLoc()
        {
            var b = B();
            string loai = Du.Id("Loai"), ghi = Du.Id("ghi");
            var k = new DMKhachHang_dm { TenKhachHang = Du.Id("Khach"), DienThoai = "09", DiaChi = "HN" };
            Du.Them(k);
            int tien = Du.TienMat();
            b.Get("/ThuChi/PhieuThu.aspx");
            string l = "drLoaiPhieu$gvLoaiPhieu";
            // Adds a voucher type through the type grid. The new type and the customer, shown as
            // id;name;phone;address, must be in the markup before 7000 is saved as income.
            Luoi(b, l, "n");
            Luoi(b, l, "u", l + "$e1", loai);
            Assert.Contains(";" + loai + "\"", b.Html);
            Assert.Contains(k.KhachHangId + ";" + k.TenKhachHang + ";09;HN", b.Html);
            b.Post(null, "btOk", "drLoaiPhieu", loai, "DropDownEdit", k.KhachHangId.ToString(), "dNgayChi", Ngay(H), "txtSoTien", "7000", "txtGhiChu", ghi);
            Assert.Equal(tien + 7000, Du.TienMat());
            b.Get("/ThuChi/ThuChi.aspx");
            // Filters the income grid by the note and expects type, customer, amount and note in
            // that order.
            Assert.Contains("<td>" + loai + "</td><td>" + k.TenKhachHang + "</td><td>7000</td><td>" + ghi, b.Post(null, null, "gvThu$f5", ghi));
        }

        [Fact]
        public void PhieuChi_DuLieuSai_BaoLoi()
        {
            var b = B();
            int tien = Du.TienMat();
            b.Get("/ThuChi/PhieuChi.aspx");
            // A 600-character note brings the data alert and no cash change. An empty amount is
            // rejected on both voucher pages.
            b.Post(null, "btOk", "drLoaiPhieu", "Điện", "DropDownEdit", "0", "txtSoTien", "1", "txtGhiChu", new string('a', 600));
            Assert.Contains("alert( 'Có lỗi về dữ liệu' )", b.Html);
            Assert.Equal(tien, Du.TienMat());
            foreach (string trang in new[] { "PhieuChi", "PhieuThu" })
            {
                b.Get("/ThuChi/" + trang + ".aspx");
                Assert.Contains("alert( 'Có lỗi về dữ liệu' )", b.Post(null, "btOk", "drLoaiPhieu", "Điện", "DropDownEdit", "0", "txtSoTien", ""));
            }
        }

        [Fact]
        public void SaoKe_XemIn_NguocNgayThiTrong()
        {
            var b = B();
            string ghi = Du.Id("sk");
            // A random day 9000 to 19000 days back keeps this voucher apart from rows made by
            // other runs. A start after the end gives no data-vi rows.
            var d = H.AddDays(-new Random().Next(9000, 19000));
            ThuChiSql.NhapPhieuThuChi(ThuChiSql.XacDinhSoPhieuThuChiMax() + 1, "Thu", d, 0, 9000, ghi, true);
            b.Get("/SaoKe/Default.aspx");
            Assert.DoesNotContain("data-vi", b.Post(null, "bnXem", "dTuNgay", Ngay(d.AddDays(1)), "dDenNgay", Ngay(d)));
            Assert.Contains(ghi, b.Post(null, "bnXem", "dTuNgay", Ngay(d), "dDenNgay", Ngay(d)));
            Assert.Contains(ghi, b.Post(null, "bnIn"));
            b.Post(null, "bnIn");
            // The cashier printer file lives under NHAHANG_PRINTERS, or under nhahang-printers in
            // the temp folder.
            Assert.Contains(ghi, File.ReadAllText((Environment.GetEnvironmentVariable("NHAHANG_PRINTERS") ?? Path.GetTempPath() + "nhahang-printers") + "/ThuNgan.txt"));
            b.Get("/SaoKe/SaoKeTien.aspx");
            Assert.Contains(ghi, b.Post(null, "bnXem", "dTuNgay", Ngay(d), "dDenNgay", Ngay(d)));
        }

        [Fact]
        public void HangTonVaThongKe()
        {
            var b = B();
            int m = Du.Mon("0kho", 0, "M"), s = Du.Mon("Lẩu", 0, "B"), m2 = Du.Mon("0kho", 0, "M");
            string ten = "0kho" + m, hom = Ngay(H), o = "<td>" + ten + "</td><td>ly</td><td>";
            // A 1:1 ratio with 5 bought and 2 sold gives an opening 0, 5.000 bought, 2 used and
            // 3.000 closing. The name shown is the given name followed by the id.
            Du.Them(new DinhLuong_dm { MonBanId = s, MonMuaId = m, TyLeBan = 1, TyLeMua = 1 });
            Mua(b, m, "5|50000");
            Du.PhieuNgay(Du.Ban(), DateTime.Now, 0, 0, true, s, 2, 10000);
            Assert.Contains(o + "0</td><td>5.000</td><td>2</td><td>3.000</td>", b.Get("/HangTon/HangHoaTon.aspx"));
            Assert.DoesNotContain("data-vi", b.Post(null, "bnXem", "dTuNgay", hom, "dDenNgay", Ngay(H.AddDays(-1))));
            Assert.Contains(o + "5.000</td><td>2</td><td>3.000</td>", b.Get("/DinhLuong/TonHangCheBien.aspx"));
            b.Get("/ThongKe/HangTon.aspx");
            // Filtering by the first item hides the second and keeps the filter text in the input;
            // clearing the filter shows the second item again.
            Assert.Contains(ten + "</td><td>M</td><td>ly</td><td>5.000</td><td>2.0000</td><td>3.0000", b.Post(null, null, "gvTonKho$f1", ten));
            Assert.DoesNotContain("0kho" + m2, b.Html);
            Assert.Contains("value=\"" + ten + "\"", b.Html);
            Assert.Contains("0kho" + m2, b.Post(null, null, "gvTonKho$f1", ""));
            b.Get("/ThongKe/ThongKeHang.aspx");
            // With both dates set to today, the sales report shows 2 sold for 20000 and the
            // purchase report shows 5.000 for 50000.
            Assert.Contains("<td>B</td><td>2</td><td>20000</td>", b.Post(null, "btXem", "dNgayBatDau", hom, "dNgayKetThuc", hom, "gvTongHop$f1", "Lẩu" + s));
            b.Get("/ThongKe/ThongKeHangMua.aspx");
            Assert.Contains("<td>M</td><td>5.000</td><td>50000</td>", b.Post(null, "btXem", "dNgayBatDau", hom, "dNgayKetThuc", hom, "gvHangMua$f1", ten));
            Assert.Contains("<td>" + ten + "</td><td>5.000</td>", b.Get("/ThongKe/MuaHang.aspx"));
            Assert.Contains("<td>Lẩu" + s + "</td><td>2</td>", b.Get("/ThongKe/XuatHang.aspx"));
            Assert.Contains("<td>" + H.ToString("d"), b.Get("/ThongKe/XemTat.aspx"));
        }
    }
}
