/*
 * Exercises the data-layer bookkeeping directly, without pages: purchase receipts and their cash
 * effect, income and expense vouchers with the cash statement, stock and processing balances
 * driven by recipe ratios, totals filtered by a LIKE pattern and a date range, tab-separated text
 * parsing, and the wipe routines. Each test seeds its own rows through Du and the local PhieuMua,
 * then reads DataTables back and picks rows by item id with Dong. Cash checks compare Du.TienMat
 * before and after rather than absolute values. The statement and stock tests use fixed past
 * dates, so rows from other tests stay out of their ranges.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NhaHangSql;
using Xunit;

namespace NhaHang.Tests
{
    public class SoSachTests
    {
        /// <summary>
        /// Writes a receipt whose total and payment both equal the money, then one detail line for
        /// the item. The detail reads p.SoPhieuChi as p stands after Du.Them, so the header has to
        /// be added first.
        /// </summary>
        private static void PhieuMua(DateTime ngay, int mon, decimal luong, int tien)
        {
            PhieuChiMua_tc p = new PhieuChiMua_tc { NgayMua = ngay, TongTienMua = tien, ThanhToanMua = tien };
            Du.Them(p);
            Du.Them(new ChiTietMua_tc { SoPhieuChi = p.SoPhieuChi, MonAnId = mon, SoLuong = luong, TienMua = tien });
        }

        /// <summary>
        /// Builds the three-column table that themPhieuMua reads, taking the arguments as
        /// consecutive id, quantity and money triples. Every cell is a string, and a count not
        /// divisible by three throws on the last partial triple.
        /// </summary>
        private static DataTable HangMua(params string[] maLuongTien)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Mã");
            dt.Columns.Add("Lượng");
            dt.Columns.Add("Tiền");
            for (int i = 0; i < maLuongTien.Length; i += 3)
            {
                dt.Rows.Add(maLuongTien[i], maLuongTien[i + 1], maLuongTien[i + 2]);
            }
            return dt;
        }

        /// <summary>
        /// Returns null when no row has the item, which the tests use to prove that an item is
        /// excluded. It throws if the id appears twice, and the cast requires MonAnId to hold an
        /// int.
        /// </summary>
        private static DataRow Dong(DataTable dt, int monAnId)
        {
            return dt.Rows.Cast<DataRow>().SingleOrDefault(r => (int)r["MonAnId"] == monAnId);
        }

        [Fact]
        public void PhieuMua_TongTienDongVaTienMat()
        {
            int gao = Du.Mon("Gạo", 0, "MMNL"), thit = Du.Mon("Thịt", 0, "MMNL");
            int tien = Du.TienMat();
            // 145000 is 100000 + 5000 + 45000, so the thịt line with quantity 0 still adds its
            // 5000 to the total and to the cash drop.
            Assert.Equal(145000, MuaHangSql.themPhieuMua(HangMua(gao.ToString(), "3", "100000", thit.ToString(), "0", "5000", thit.ToString(), "1.5", "45000")));
            Assert.Equal(tien - 145000, Du.TienMat());
            List<ChiTietMua_tc> dong = Du.Doc<ChiTietMua_tc>(c => c.MonAnId == gao || c.MonAnId == thit);
            // Unit prices are money over quantity, truncated: 100000 / 3 gives 33333 and 45000 /
            // 1.5 gives 30000. Single also shows that the zero-quantity line left no detail row.
            Assert.Equal(new[] { 33333, 30000 }, new[] { gao, thit }.Select(m => dong.Single(c => c.MonAnId == m).DonGiaMua));
            PhieuChiMua_tc p = Du.Doc<PhieuChiMua_tc>(x => x.SoPhieuChi == dong[0].SoPhieuChi).Single();
            Assert.Equal(new[] { 145000, 145000 }, new[] { p.TongTienMua, p.ThanhToanMua });
            Assert.Equal(DateTime.Today, p.NgayMua.Date);
            Assert.True(QuyTienMat.upDatePhieuChiChinh(p.SoPhieuChi, 5000));
            Assert.Equal(tien - 150000, Du.TienMat());

            // An all-zero line returns 0, while a non-numeric quantity or a negative id returns
            // -1. None of the three moves cash.
            Assert.Equal(0, MuaHangSql.themPhieuMua(HangMua(gao.ToString(), "0", "0")));
            Assert.Equal(-1, MuaHangSql.themPhieuMua(HangMua(gao.ToString(), "ba", "1000")));
            Assert.Equal(-1, MuaHangSql.themPhieuMua(HangMua("-5", "1", "1000")));
            Assert.Equal(tien - 150000, Du.TienMat());

            // The pattern is matched against the item type, so "M%" keeps MMNL items and "B%"
            // drops them. A range starting tomorrow finds nothing.
            DataTable tong = MuaHangSql.TongHangMua(DateTime.Today, DateTime.Today, "M%");
            Assert.Equal(3m, (decimal)Dong(tong, gao)["SoLuong"]);
            Assert.Equal(100000, Dong(tong, gao)["TienMua"]);
            Assert.Equal("MMNL", Dong(tong, thit)["Loai"]);
            Assert.Null(Dong(MuaHangSql.TongHangMua(DateTime.Today, DateTime.Today, "B%"), gao));
            Assert.Null(Dong(MuaHangSql.TongHangMua(DateTime.Today.AddDays(1), DateTime.Today.AddDays(2), "M%"), gao));
        }

        [Fact]
        public void PhieuThuChi_VaSaoKeTienMat()
        {
            DateTime tu = new DateTime(1975, 6, 1), den = new DateTime(1975, 6, 30);
            ThuChiSql.KetQuaSaoKe truoc = ThuChiSql.saoKe(tu, den);
            int tien = Du.TienMat(), so = ThuChiSql.XacDinhSoPhieuThuChiMax();

            Assert.True(ThuChiSql.NhapPhieuThuChi(so + 1, "Thu khác", tu.AddHours(9), 0, 500000, "thu nợ", true));
            // The expense sits at 20:00 on the last day, which shows that the end date covers the
            // whole day.
            Assert.True(ThuChiSql.NhapPhieuThuChi(so + 2, "Điện", den.AddHours(20), 0, 200000, "tiền điện", false));
            Assert.Equal(tien + 300000, Du.TienMat());
            // A repeated voucher number is refused with false and changes neither cash nor the
            // highest number.
            Assert.False(ThuChiSql.NhapPhieuThuChi(so + 2, "Điện", den, 0, 1, "trùng số", false));
            Assert.Equal(tien + 300000, Du.TienMat());
            Assert.Equal(so + 2, ThuChiSql.XacDinhSoPhieuThuChiMax());
            // This voucher is one second before the range, so its 70000 lands in the opening
            // balance and carries into the closing one.
            Assert.True(ThuChiSql.NhapPhieuThuChi(so + 3, "Thu khác", tu.AddSeconds(-1), 0, 70000, "", true));
            string ban = Du.Ban();
            int mon = Du.Mon("Gỏi", 10000, "BBDT");
            Du.PhieuNgay(ban, tu.AddDays(2), 1000, 500, true, mon, 1, 10000);
            Du.PhieuNgay(ban, tu.AddDays(2), 0, 0, false, mon, 1, 10000);
            PhieuMua(tu.AddDays(3), mon, 1, 30000);

            ThuChiSql.KetQuaSaoKe kq = ThuChiSql.saoKe(tu, den);
            Assert.Equal(truoc.TonDauKy + 70000, kq.TonDauKy);
            // The 8500 is the 10000 bill line less the 1000 and 500 passed to the first bill. The
            // bill passed false adds nothing, and the 30000 purchase is an outflow.
            Assert.Equal(truoc.TonCuoiKy + 70000 + 500000 - 200000 + 8500 - 30000, kq.TonCuoiKy);
            List<DataRow> dong = kq.DataChiTiet.Rows.Cast<DataRow>().ToList();
            // Four new rows appear: the two vouchers in range, the 8500 bill and the 30000
            // purchase. Thu and Chi are strings, with the unused side left empty.
            Assert.Equal(truoc.DataChiTiet.Rows.Count + 4, dong.Count);
            Assert.Contains(dong, r => (string)r["GhiChu"] == "thu nợ" && (string)r["Thu"] == "500000" && (string)r["Chi"] == "");
            Assert.Contains(dong, r => (string)r["GhiChu"] == "tiền điện" && (string)r["Thu"] == "" && (string)r["Chi"] == "200000");
            Assert.Contains(dong, r => (string)r["Thu"] == "8500");
            Assert.Contains(dong, r => (string)r["Chi"] == "30000");
            Assert.Equal(dong.Select(r => (DateTime)r["Ngay"]).OrderBy(d => d), dong.Select(r => (DateTime)r["Ngay"]));
        }

        [Fact]
        public void HangTon_VaCheBien_TheoDinhLuong()
        {
            DateTime tu = new DateTime(1983, 5, 10), den = new DateTime(1983, 5, 20);
            int sua = Du.Mon("Sữa", 0, "MMNL"), khac = Du.Mon("Đá", 0, "MMNL"), cafe = Du.Mon("Cafe sữa", 20000, "BBCF");
            // With this ratio, 2 cafe sữa sold use 3 sữa, so 4 sold use 6.
            Du.Them(new DinhLuong_dm { MonBanId = cafe, MonMuaId = sua, TyLeBan = 2, TyLeMua = 3 });
            string ban = Du.Ban();
            PhieuMua(tu.AddDays(-5), sua, 10m, 100000);
            PhieuMua(den.AddHours(23), sua, 4.5m, 45000);
            PhieuMua(den.AddDays(1), sua, 100m, 1000000);
            Du.PhieuNgay(ban, tu.AddDays(-3), 0, 0, true, cafe, 2, 20000);
            Du.PhieuNgay(ban, tu, 0, 0, false, cafe, 4, 20000);

            DataRow r = Dong(HangTonSql.hangHoaTon(tu, den), sua);
            // The opening 7 is the 10 bought less the 3 used before the range. The 4.5 bought at
            // 23:00 on the last day counts, but the 100 bought the next day does not. The 6 used
            // comes from the bill passed false, so such bills count here. The closing figure is 7
            // + 4.5 − 6 = 5.5.
            Assert.Equal(new[] { 7m, 4.5m, 6m, 5.5m }, new[] { "TonDau", "Mua", "SuDung", "TonCuoi" }.Select(c => (decimal)r[c]));
            // An item with no movement still gets a row with zero closing stock, while the sold
            // item gets no row at all.
            Assert.Equal(0m, (decimal)Dong(HangTonSql.hangHoaTon(tu, den), khac)["TonCuoi"]);
            Assert.Null(Dong(HangTonSql.hangHoaTon(tu, den), cafe));

            // Movements exactly at the given moment are left out. At tu only the earlier 10 and 3
            // count. The day after den, the 100 bought at that midnight is excluded, while 3 + 6 =
            // 9 used is included. Unlike hangHoaTon, items without movements get no row.
            r = Dong(DinhLuongSql.SaoKeCheBien(tu), sua);
            Assert.Equal(new[] { 10m, 3m, 7m }, new[] { "Mua", "SuDung", "Con" }.Select(c => (decimal)r[c]));
            r = Dong(DinhLuongSql.SaoKeCheBien(den.AddDays(1)), sua);
            Assert.Equal(new[] { 14.5m, 9m, 5.5m }, new[] { "Mua", "SuDung", "Con" }.Select(c => (decimal)r[c]));
            Assert.Null(Dong(DinhLuongSql.SaoKeCheBien(den), khac));
        }

        [Fact]
        public void TongHang_TheoMauVaKhoangNgay()
        {
            DateTime tu = new DateTime(1984, 2, 1), den = new DateTime(1984, 2, 2);
            string ban = Du.Ban();
            int ban1 = Du.Mon("Bò lúc lắc", 90000, "BBDT"), mua = Du.Mon("Hành", 0, "MMNL");
            Du.PhieuNgay(ban, tu, 0, 0, true, ban1, 2, 90000, mua, 1, 5000);
            Du.PhieuNgay(ban, den.AddHours(22), 0, 0, false, ban1, 1, 85000);
            Du.PhieuNgay(ban, den.AddDays(1), 0, 0, true, ban1, 7, 90000);

            // The pattern "%B%" matches BBDT but not MMNL. The 3 and 265000 are 2 × 90000 from the
            // first bill plus 1 × 85000 from the second; the 7 sold after den fall outside.
            DataTable dt = ThongKeHangXuatNhap.TongHang(tu, den, "%B%");
            Assert.Equal(3, Dong(dt, ban1)["SoLuong"]);
            Assert.Equal(265000, Dong(dt, ban1)["ThanhTien"]);
            Assert.Equal("BBDT", Dong(dt, ban1)["MuaBan"]);
            Assert.Null(Dong(dt, mua));
        }

        [Fact]
        public void DataMapper_VanBanDanTuBangTinh()
        {
            // Mixed \r\n and \n breaks are both accepted, and blank or whitespace-only lines are
            // skipped. A short line such as B3 gets an empty string for its missing field.
            DataTable dt = DataMapper.GetDataTable("BanId\tTenBan\r\nB1\tBàn 1\r\n\r\nB2\tBàn 2\n  \nB3\n", true);
            Assert.Equal(new[] { "BanId", "TenBan" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal("Bàn 2", dt.Rows[1]["TenBan"]);
            Assert.Equal("", dt.Rows[2]["TenBan"]);

            dt = DataMapper.GetDataTable("1\tPhở\tbát\n2\tBún\tbát", false);
            // Without a header row, the columns take DataTable's default names Column1, Column2
            // and so on.
            Assert.Equal(new[] { "Column1", "Column2", "Column3" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("Bún", dt.Rows[1]["Column2"]);
            Assert.Empty(DataMapper.GetDataTable("\r\n\n", true).Rows);
        }

        [Fact]
        public void XoaSach_XoaGiaoDich_GiuDanhMuc()
        {
            string ban = Du.Ban();
            string khu = Du.Id("K");
            string user = Du.NguoiDung(khu, ban);
            int mon = Du.Mon("Lẩu", 100000, "MBDT");
            Du.Goi(ban, Du.Don(ban, mon, 1));
            Assert.True(MuaHangSql.themPhieuMua(HangMua(mon.ToString(), "1", "1000")) > 0);
            Assert.True(ThuChiSql.NhapPhieuThuChi(ThuChiSql.XacDinhSoPhieuThuChiMax() + 1, "Thu", DateTime.Now, 0, 5000, "", true));
            Assert.True(XuLy.setCauHinhBan("5"));

            // The wipe clears transactions only: cash, open bills, the guest flag, voucher
            // numbers, purchases and bill lines. The user's tables, the item list and the Ban
            // setting stay.
            LamSachDuLieu.XoaSach();

            Assert.Equal(0, Du.TienMat());
            Assert.Equal(0, TinhTien.xacDinhPhieuId(ban));
            Assert.False(Du.DocBan(ban).CoKhach);
            Assert.Equal(0, ThuChiSql.XacDinhSoPhieuThuChiMax());
            Assert.Empty(Du.Doc<PhieuChiMua_tc>(x => true));
            Assert.Empty(Du.Doc<ChiTietMua_tc>(x => true));
            Assert.Empty(Du.Doc<ChiTietTinhTien_tt>(x => true));
            Assert.Equal(new[] { ban }, XuLy.GetBanAn(user).Select(x => x.BanId));
            Assert.Contains(XuLy.GetHangMua().Rows.Cast<DataRow>(), x => (string)x["Mã"] == mon.ToString());
            Assert.Equal("5", Du.Doc<CauHinh_dm>(c => c.Ten == "Ban").Single().GiaTri);

            DanhMucDataContext dm = new DanhMucDataContext();
            // These two calls only stage deletions on the given contexts, so the item and the
            // table's area stay visible until SubmitChanges. Afterwards only the table-to-area
            // link is gone, and the user's area remains.
            LamSachDuLieu.XoaSachMon(dm);
            PhanKhuDbDataContext pk = new PhanKhuDbDataContext();
            LamSachDuLieu.XoaSachKhuVucBan(pk);
            Assert.True(XuLy.GetMaxMonId() >= mon);
            Assert.Equal(khu, XuLy.GetKhuVuc(ban));
            dm.SubmitChanges();
            pk.SubmitChanges();
            Assert.Equal(0, XuLy.GetMaxMonId());
            Assert.Equal("", XuLy.GetKhuVuc(ban));
            Assert.Equal(new[] { khu }, XuLy.GetKhuVucToList(user));
        }
    }
}
