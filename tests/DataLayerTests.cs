/*
 * Du makes the rows each test needs through DanhMucDataContext with random ids and reads them back
 * with predicate queries. Don and Goi build and place orders the way the ordering page does, and
 * PhieuNgay writes dated bills straight into the tables. BanHangTests then calls TinhTien, XuLy,
 * DataInBep and the notice queues against the same shared database, and compares totals, flags and
 * lists with values worked out from the rows it made. Because other rows already exist, sums,
 * maxima and cash are checked as differences from a value read first, or as bounds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using NhaHangSql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NhaHang.Tests
{
    /// <summary>Rows each test makes for itself in the shared database CymeRelDb, with unique ids.</summary>
    internal static class Du
    {
        private static readonly Random rnd = new Random();

        public static string Id(string dau)
        {
            // Prefix plus a nine-digit number from 100000000 to 999999998.
            return dau + rnd.Next(100000000, 999999999);
        }

        /// <summary>Inserts the rows in one unit of work.</summary>
        public static void Them(params object[] dong)
        {
            using (DanhMucDataContext db = new DanhMucDataContext())
            {
                foreach (object o in dong)
                {
                    // The table is picked by each object's runtime type, so different entity kinds
                    // can be saved in the one SubmitChanges.
                    db.GetTable(o.GetType()).InsertOnSubmit(o);
                }
                db.SubmitChanges();
            }
        }

        public static List<T> Doc<T>(Expression<Func<T, bool>> dieuKien) where T : class
        {
            using (DanhMucDataContext db = new DanhMucDataContext())
            {
                // The predicate stays an expression so it becomes part of the SQL. ToList runs the
                // query before the context is disposed.
                return db.GetTable<T>().Where(dieuKien).ToList();
            }
        }

        public static int Mon(string ten, int giaBan, string muaBan, bool coHang = true, int uuTien = 0)
        {
            // The id is appended to the name, so tests can look an item up by name plus id.
            int id = rnd.Next(1000000, 900000000);
            Them(new DMMonAn_dm { MonAnId = id, TenMonAn = ten + id, DonViTinh = "ly", DonGiaBan = giaBan, CoHang = coHang, MuaBan = muaBan, UuTien = uuTien });
            return id;
        }

        public static string Ban()
        {
            string id = Id("B");
            Them(new DMBan_dm { BanId = id, TenBan = "Bàn " + id });
            return id;
        }

        public static DMBan_dm DocBan(string banId)
        {
            // Single throws unless exactly one row has this id.
            return Doc<DMBan_dm>(b => b.BanId == banId).Single();
        }

        public static PhieuTinhTien_tt Phieu(int phieuId)
        {
            // Null when the bill no longer exists, as after it is merged into another.
            return Doc<PhieuTinhTien_tt>(p => p.PhieuId == phieuId).SingleOrDefault();
        }

        public static List<ChiTietTinhTien_tt> Dong(int phieuId)
        {
            return Doc<ChiTietTinhTien_tt>(c => c.PhieuId == phieuId);
        }

        public static int TienMat()
        {
            return Doc<TonTienMat_tc>(t => t.Id == 1).Single().SoTien;
        }

        /// <summary>An order as banhang.StringToData makes it: "Mã", "Lượng", "Ban".</summary>
        public static DataTable Don(string banId, params object[] maLuong)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Mã");
            dt.Columns.Add("Lượng");
            dt.Columns.Add("Ban");
            // Values are read in pairs (id, quantity) and stored as text. For example, Don(ban, 7,
            // 2, 9, 1) gives rows (7, 2, ban) and (9, 1, ban); an odd count fails on the missing
            // quantity.
            for (int i = 0; i < maLuong.Length; i += 2)
            {
                dt.Rows.Add(maLuong[i].ToString(), maLuong[i + 1].ToString(), banId);
            }
            return dt;
        }

        /// <summary>Orders as banhang.chuyenPhieuKgGhiChu/CoGhiChu do after their checks.</summary>
        public static void Goi(string banId, DataTable dt, string user = "nv")
        {
            PhieuTinhTienDataContext db = new PhieuTinhTienDataContext();
            // Notes are handled only when the table has a GhiChu column. Both calls stage their
            // changes in db, and the one SubmitChanges saves them together.
            TinhTien.themTinhTienDayDu(db, dt, banId, "NVThuNgan", user, dt.Columns.Contains("GhiChu"), false);
            TinhTien.updateUuTien(db, dt);
            db.SubmitChanges();
        }

        /// <summary>A user (in aspnet_Users) serving a new area that holds the given tables.</summary>
        public static string NguoiDung(string khu, params string[] ban)
        {
            string user = Id("u");
            // Area, area-user link, membership user and area-table links are inserted in one unit
            // of work. With no tables, the user belongs to an empty area.
            Them(new object[] { new DMKhuVuc_pk { KhuVucId = khu, TenKhuVuc = khu }, new KhuVucNhanVien_pk { KhuVucId = khu, UserName = user },
                new aspnet_User { UserId = Guid.NewGuid(), UserName = user, LastActivityDate = DateTime.Now } }
                .Concat(ban.Select(b => new KhuVucBan_pk { KhuVucId = khu, BanId = b })).ToArray());
            return user;
        }

        /// <summary>A bill dated ngay with lines (item, quantity, price) and their total.</summary>
        public static int PhieuNgay(string banId, DateTime ngay, int giam, int thieu, bool daTinhTien, params int[] monLuongGia)
        {
            PhieuTinhTien_tt p = new PhieuTinhTien_tt { BanId = banId, NgayGio = ngay, GiamTien = giam, ThieuKhach = thieu, DaInPhieu = daTinhTien, DaTinhTien = daTinhTien };
            for (int i = 0; i < monLuongGia.Length; i += 3)
            {
                // TongTien is the sum of quantity times price over the triples. For example, (mon,
                // 5, 1000) gives 5000.
                p.TongTien += monLuongGia[i + 1] * monLuongGia[i + 2];
            }
            // The bill is saved first so its PhieuId holds the generated key before the lines
            // reference it.
            Them(p);
            for (int i = 0; i < monLuongGia.Length; i += 3)
            {
                Them(new ChiTietTinhTien_tt { PhieuId = p.PhieuId, MonAnId = monLuongGia[i], SoLuong = monLuongGia[i + 1], DonGia = monLuongGia[i + 2], GioGoi = ngay });
            }
            return p.PhieuId;
        }
    }

    public class BanHangTests
    {
        [Fact]
        public void KiemTraSoLuong_KhongChoSoLuongAm_VaBaoLoi()
        {
            string ban = Du.Ban();
            int mon = Du.Mon("Trà", 10000, "BBTU");
            // With no bill yet, any negative quantity must give a negative result.
            Assert.True(TinhTien.KiemTraSoLuong(Du.Don(ban, mon, -1), ban) < 0);
            Du.Goi(ban, Du.Don(ban, mon, 2));
            // After 2 are ordered, -2 nets to zero and is accepted, while -3 and the pair -1 and
            // -2, summed to -3, are refused. Text that is not a number must give 2.
            Assert.Equal(0, TinhTien.KiemTraSoLuong(Du.Don(ban, mon, -2), ban));
            Assert.True(TinhTien.KiemTraSoLuong(Du.Don(ban, mon, -3), ban) < 0);
            Assert.True(TinhTien.KiemTraSoLuong(Du.Don(ban, mon, -1, mon, -2), ban) < 0);
            Assert.Equal(2, TinhTien.KiemTraSoLuong(Du.Don(ban, mon, "hai"), ban));
        }

        [Fact]
        public void GoiMon_MoPhieuLanDau_RoiDungLaiPhieu()
        {
            string ban = Du.Ban();
            int tra = Du.Mon("Trà", 10000, "BBTU"), pho = Du.Mon("Phở", 45000, "BBDT");
            Assert.Equal(0, TinhTien.xacDinhPhieuId(ban));
            Assert.Equal("", TinhTien.getPhieuTT(0));

            // The first order opens the bill and sets CoKhach; the second order, with a note, must
            // reuse the same bill.
            Du.Goi(ban, Du.Don(ban, tra, 2, pho, 1), "an");
            int phieuId = TinhTien.xacDinhPhieuId(ban);
            Assert.NotEqual(0, phieuId);
            Assert.True(Du.DocBan(ban).CoKhach);
            DataTable ghiChu = Du.Don(ban, tra, 1);
            ghiChu.Columns.Add("GhiChu");
            ghiChu.Rows[0]["GhiChu"] = "ít đường";
            Du.Goi(ban, ghiChu, "binh");

            Assert.Equal(phieuId, TinhTien.xacDinhPhieuId(ban));
            PhieuTinhTien_tt p = Du.Phieu(phieuId);
            List<ChiTietTinhTien_tt> dong = Du.Dong(phieuId);
            // Three lines: 2 teas, 1 noodle dish and 1 noted tea. 3 × 10000 + 45000 = 75000. The
            // bill keeps its first orderer while the noted line records its own. The tea's UuTien
            // must rise from 0 to 3, the total quantity ordered.
            Assert.Equal(3, dong.Count);
            Assert.Equal(3 * 10000 + 45000, p.TongTien);
            Assert.Equal(dong.Sum(c => c.SoLuong * c.DonGia), p.TongTien);
            Assert.Equal("an", p.NVGoiMon);
            Assert.Contains(dong, c => c.NVGoiMon == "binh" && c.GhiChu == "ít đường" && c.DonGia == 10000);
            Assert.False(p.DaInPhieu || p.DaTinhTien);
            Assert.Equal(3, Du.Doc<DMMonAn_dm>(m => m.MonAnId == tra).Single().UuTien);
            string text = TinhTien.getPhieuTT(phieuId);
            Assert.Contains("Trà" + tra + ": 3 = 30,000", text);
            Assert.Contains("Phở" + pho + ": 1 = 45,000", text);
            Assert.EndsWith("Tổng: 75,000", text);
        }

        [Fact]
        public void ChuyenBan_SangBanTrong_RoiGopVaoBanCoPhieu()
        {
            string a = Du.Ban(), b = Du.Ban(), c = Du.Ban();
            int bia = Du.Mon("Bia", 15000, "MBBI"), muc = Du.Mon("Mực", 80000, "BBDT");
            // Table a holds 4 × 15000 = 60000, and table c holds 15000 + 80000 = 95000. Table a
            // has asked for the bill.
            Du.Goi(a, Du.Don(a, bia, 4));
            Du.Goi(c, Du.Don(c, bia, 1, muc, 1));
            Assert.True(TinhTien.goiTinhTien(a, true, "nv"));
            int phieuA = TinhTien.xacDinhPhieuId(a), phieuC = TinhTien.xacDinhPhieuId(c);
            // A zero id and a bill from another table must both be refused.
            Assert.False(TinhTien.chuyenTinhTienDayDu(0, a, b));
            Assert.False(TinhTien.chuyenTinhTienDayDu(phieuC, a, b));

            // Moving to the empty b relabels the bill and moves both flags from a to b.
            Assert.True(TinhTien.chuyenTinhTienDayDu(phieuA, a, b));
            Assert.Equal(0, TinhTien.xacDinhPhieuId(a));
            Assert.Equal(b, Du.Phieu(phieuA).BanId);
            Assert.False(Du.DocBan(a).CoKhach || Du.DocBan(a).GoiTinhTien);
            Assert.True(Du.DocBan(b).CoKhach && Du.DocBan(b).GoiTinhTien);

            // Moving onto c, which has its own bill, merges into phieuC and deletes phieuA. The
            // result is 5 × 15000 + 80000 = 155000 over 3 lines.
            Assert.True(TinhTien.chuyenTinhTienDayDu(phieuA, b, c));
            Assert.Null(Du.Phieu(phieuA));
            Assert.Equal(phieuC, TinhTien.xacDinhPhieuId(c));
            Assert.Equal(5 * 15000 + 80000, Du.Phieu(phieuC).TongTien);
            Assert.Equal(3, Du.Dong(phieuC).Count);
            Assert.False(Du.DocBan(b).CoKhach);
        }

        [Fact]
        public void ChuyenMon_AmBenNguonDuongBenDich_MotLanLuu()
        {
            string nguon = Du.Ban(), dich = Du.Ban();
            int mon = Du.Mon("Nước cam", 25000, "BBTU");
            Du.Goi(nguon, Du.Don(nguon, mon, 3));

            // banhang.chuyenMon: the lines carry the target table; the source's copy is negated.
            DataTable table1 = Du.Don(dich, mon, 2);
            DataTable tbl = table1.Copy();
            foreach (DataRow r in table1.Rows)
            {
                r["Lượng"] = "-" + r["Lượng"];
            }
            Assert.Equal(0, TinhTien.KiemTraSoLuong(table1, nguon));
            Assert.True(TinhTien.KiemTraSoLuong(table1, dich) < 0);
            PhieuTinhTienDataContext db = new PhieuTinhTienDataContext();
            TinhTien.themTinhTienDayDu(db, table1, nguon, "NVThuNgan", "nv", false, true);
            TinhTien.themTinhTienDayDu(db, tbl, dich, "NVThuNgan", "nv", false, true);
            // One save covers both tables. Source: (3 − 2) × 25000 = 25000. Target: 2 × 25000 =
            // 50000.
            db.SubmitChanges();

            PhieuTinhTien_tt pNguon = Du.Phieu(TinhTien.xacDinhPhieuId(nguon)), pDich = Du.Phieu(TinhTien.xacDinhPhieuId(dich));
            Assert.Equal(25000, pNguon.TongTien);
            Assert.Equal(50000, pDich.TongTien);
            Assert.Equal(2, Du.Dong(pDich.PhieuId).Single().SoLuong);
            Assert.True(Du.DocBan(dich).CoKhach);
            // Only 1 remains on the source, so a further -2 must be refused.
            Assert.True(TinhTien.KiemTraSoLuong(Du.Don(nguon, mon, -2), nguon) < 0);
        }

        [Fact]
        public void GoiTinhTien_InPhieu_ThanhToan()
        {
            string ban = Du.Ban(), trong = Du.Ban();
            string user = Du.NguoiDung(Du.Id("K"), ban, trong);
            int mon = Du.Mon("Lẩu", 200000, "BBDT");
            // A table without a bill cannot ask for payment.
            Assert.False(TinhTien.goiTinhTien(trong, true, user));
            Du.Goi(ban, Du.Don(ban, mon, 2));
            int phieuId = TinhTien.xacDinhPhieuId(ban);

            Assert.True(TinhTien.goiTinhTien(ban, true, user));
            Assert.Equal(new[] { ban }, XuLy.GetBanYCTTToList(user).Select(b => b.BanId));
            Assert.False(XuLy.getBanDaInPhieu(ban));
            Assert.False(TinhTien.updatePhieuChinh2(0, 0, 0, 0));
            // A zero bill id must fail. The real bill gets 30000 and 10000 set, and is then
            // flagged as printed.
            Assert.True(TinhTien.updatePhieuChinh2(phieuId, 30000, 10000, 0));
            Assert.True(XuLy.getBanDaInPhieu(ban));
            Assert.True(XuLy.GetBanAnToList(user).Single(b => b.BanId == ban).DaInPhieu);
            PhieuTinhTien_tt p = Du.Phieu(phieuId);
            Assert.Equal(400000, p.TongTien);
            Assert.Null(p.KhachHangId);

            int tien = Du.TienMat();
            // Paying adds 400000 − 30000 − 10000 = 360000 to cash, clears the table and closes the
            // bill. A second payment must fail and leave cash unchanged.
            Assert.True(TinhTien.thanhToan(phieuId, "thungan"));
            Assert.Equal(tien + 400000 - 30000 - 10000, Du.TienMat());
            p = Du.Phieu(phieuId);
            Assert.True(p.DaTinhTien);
            Assert.Equal("thungan", p.NVThuNgan);
            Assert.False(Du.DocBan(ban).CoKhach || Du.DocBan(ban).GoiTinhTien);
            Assert.Equal(0, TinhTien.xacDinhPhieuId(ban));
            Assert.False(TinhTien.thanhToan(phieuId, "thungan"));
            Assert.Equal(tien + 360000, Du.TienMat());
        }

        [Fact]
        public void TongTheoNgay_TuNgayDenNgayKeCaHaiDau()
        {
            DateTime ngay = new DateTime(1981, 3, 10);
            string ban = Du.Ban();
            int mon = Du.Mon("Gà", 1000, "BBDT");
            // Baselines are read before inserting, because other bills may already fall on these
            // days.
            int tien = TinhTien.tongTienTheoNgay(ngay, ngay.AddDays(1)), giam = TinhTien.tongGiamTheoNgay(ngay, ngay.AddDays(1)),
                thieu = TinhTien.tongThieuTheoNgay(ngay, ngay.AddDays(1));
            // Bills are placed at 8:00 on the day, 23:00 on the next day, midnight two days on,
            // and one second before the day.
            Du.PhieuNgay(ban, ngay.AddHours(8), 100, 10, true, mon, 5, 1000);
            Du.PhieuNgay(ban, ngay.AddDays(1).AddHours(23), 200, 20, true, mon, 7, 1000);
            Du.PhieuNgay(ban, ngay.AddDays(2), 400, 40, true, mon, 11, 1000);
            Du.PhieuNgay(ban, ngay.AddSeconds(-1), 800, 80, true, mon, 13, 1000);

            // The first two count, 5000 + 7000 = 12000, even though the range starts at 15:00:
            // only the dates of the bounds matter and both ends are inclusive. Discounts 100 + 200
            // and shortfalls 10 + 20 follow the same rule.
            Assert.Equal(tien + 12000, TinhTien.tongTienTheoNgay(ngay.AddHours(15), ngay.AddDays(1)));
            Assert.Equal(giam + 300, TinhTien.tongGiamTheoNgay(ngay, ngay.AddDays(1)));
            Assert.Equal(thieu + 30, TinhTien.tongThieuTheoNgay(ngay, ngay.AddDays(1)));
        }

        [Fact]
        public void BanCuaNguoiDung_TheoKhuVuc()
        {
            string a = Du.Ban(), b = Du.Ban(), ngoai = Du.Ban();
            string khu = Du.Id("K");
            string user = Du.NguoiDung(khu, a, b);
            int mon = Du.Mon("Trà đá", 3000, "BBTU");
            Du.Goi(b, Du.Don(b, mon, 1));

            // All the area's tables come back sorted by id; with true, only b, which has a bill.
            Assert.Equal(new[] { a, b }.OrderBy(x => x), XuLy.GetBanAn(user).Select(x => x.BanId));
            Assert.Equal(new[] { b }, XuLy.GetBanAn(user, true).Select(x => x.BanId));
            Assert.Empty(XuLy.GetBanYCTTToList(user));
            Assert.Equal(new[] { khu }, XuLy.GetKhuVucToList(user));
            Assert.Equal(khu, XuLy.GetKhuVuc(a));
            // A table outside every area gives an empty string, and an unknown user gets no
            // tables.
            Assert.Equal("", XuLy.GetKhuVuc(ngoai));
            Assert.Empty(XuLy.GetBanAn(Du.Id("khongai")));
        }

        [Fact]
        public void BanQuyen_ChuaDangKyThiTuChoi_CaiDatKhongThayDoi()
        {
            // No registration is recorded, so the expiry value is negative and the licence check
            // returns a message.
            Assert.Empty(XuLy.getNgayDangKy().Rows);
            Assert.True(XuLy.hetHan() < 0);
            Assert.NotEqual("", XuLy.kiemTraBanQuyen());
            Assert.True(XuLy.setCauHinhBan("12"));
            Assert.True(XuLy.setCauHinhBan("20"));
            Assert.True(XuLy.setCauHinhResetBan("1"));
            // Two saves leave one Ban row holding the last value, and the reset setting does not
            // touch it.
            Assert.Equal("20", Du.Doc<CauHinh_dm>(c => c.Ten == "Ban").Single().GiaTri);
            Assert.NotEqual("", XuLy.kiemTraBanQuyen());
        }

        [Fact]
        public void ThongBao_HangDoiTheoNguoiDung()
        {
            string u1 = Du.NguoiDung(Du.Id("K")), u2 = Du.NguoiDung(Du.Id("K"));
            // A new user starts with nothing queued.
            Assert.False(CapNhat.Mon.TimThanhVien(u1));
            CapNhat.Mon.InsertAll("ThemMoi|Phở|7");
            CapNhat.Mon.InsertAll("Xoa|7");
            // Notices are delivered in order and joined with newlines. Clearing u1 empties only
            // u1's queue, so u2 still has its own.
            Assert.Equal("ThemMoi|Phở|7\nXoa|7", CapNhat.Mon.getNoiDung(u1));
            CapNhat.Mon.XoaThanhVien(u1);
            Assert.False(CapNhat.Mon.TimThanhVien(u1));
            Assert.Equal("", CapNhat.Mon.getNoiDung(u1));
            Assert.True(CapNhat.Mon.TimThanhVien(u2));

            ThongBao.InsertAll();
            Assert.True(ThongBao.TimThanhVien(u1));
            ThongBao.XoaThanhVien(u1);
            Assert.False(ThongBao.TimThanhVien(u1));

            // A change of a table's state (here a bill opened) flags every user.
            string ban = Du.Ban();
            Assert.False(CapNhatBanAn.TimThanhVien(u1));
            Du.Goi(ban, Du.Don(ban, Du.Mon("Kem", 1000, "BBTU"), 1));
            Assert.True(CapNhatBanAn.TimThanhVien(u1));
            CapNhatBanAn.XoaThanhVien(u1);
            Assert.False(CapNhatBanAn.TimThanhVien(u1));
        }

        [Fact]
        public void DataInBep_TheoKhuVucVaLoaiHang()
        {
            string ban = Du.Ban();
            string khu = Du.Id("K");
            Du.NguoiDung(khu, ban);
            // This area routes type TU to ThucUong and type CF to Cafe.
            Du.Them(new PhanLoaiBep_pk { KhuVucId = khu, LoaiHang = "TU", BepId = "ThucUong" }, new PhanLoaiBep_pk { KhuVucId = khu, LoaiHang = "CF", BepId = "Cafe" });
            int nuoc = Du.Mon("Nước", 10000, "BBTU"), cafe = Du.Mon("Cafe", 20000, "BBCF"), com = Du.Mon("Cơm", 30000, "BBDT");
            DataTable don = Du.Don(ban, nuoc, 2, cafe, 1, com, 1);
            don.Columns.Add("GhiChu");
            don.Rows[0]["GhiChu"] = "không đá";

            // Only the noted water line goes to the noted drinks table, carrying the table, id,
            // name, quantity and note.
            DataTable uong = DataInBep.getDataThucUongCoGhCh(don);
            Assert.Equal(new object[] { ban, nuoc.ToString(), "Nước" + nuoc, "2", "không đá" },
                new[] { "Ban", "Mã", "TenMonAn", "Lượng", "GhiChu" }.Select(c => uong.Rows.Cast<DataRow>().Single()[c]));
            Assert.Equal("", DataInBep.getDataThucUongKgGhCh(don).Rows[0]["GhiChu"]);
            Assert.Equal(cafe.ToString(), DataInBep.getDataCafeKgGhCh(don).Rows.Cast<DataRow>().Single()["Mã"]);
            // No line of this order reaches these two tables.
            Assert.Empty(DataInBep.getDataDiemTamKgGhCh(don).Rows);
            Assert.Empty(DataInBep.getDataDiemTamCoGhCh(don).Rows);
        }

        [Fact]
        public void DanhSachMon_UuTienVaFileXml()
        {
            int it = Du.Mon("Ít gọi", 1000, "BBTU", true, 1), nhieu = Du.Mon("Hay gọi", 1000, "BBTU", true, 1000000000);
            int het = Du.Mon("Hết hàng", 1000, "BBTU", false, 1000000000), mua = Du.Mon("Đường", 1000, "MMNL", true, 1000000000);
            DataTable dt = XuLy.GetMonAnSql();
            List<int> ids = dt.Rows.Cast<DataRow>().Select(r => (int)r[0]).ToList();
            // Higher UuTien sorts first. Items with CoHang false and items with the MMNL code are
            // left out, and SoLuong starts at 0.
            Assert.True(ids.IndexOf(nhieu) >= 0 && ids.IndexOf(nhieu) < ids.IndexOf(it));
            Assert.DoesNotContain(het, ids);
            Assert.DoesNotContain(mua, ids);
            Assert.Equal(0, dt.Rows[ids.IndexOf(it)]["SoLuong"]);
            Assert.True(XuLy.GetMaxMonId() >= nhieu);

            string path = "~/XML" + Du.Id("") + "/Mon.xml";
            // The file goes to a new folder, is read back row for row and in the same order, and
            // the folder is then removed by resolving the path under the base directory without
            // its leading "~/".
            XuLy.setMonXML(dt, path);
            DataTable doc = XuLy.GetMonAn(path);
            Assert.Equal(dt.Rows.Count, doc.Rows.Count);
            Assert.Equal("Hay gọi" + nhieu, doc.Rows[ids.IndexOf(nhieu)]["TenMonAn"]);
            Directory.Delete(Path.GetDirectoryName(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Substring(2))), true);

            // The purchase list includes the MMNL item that the sales list left out, with quantity
            // and amount as the text "0".
            DataRow hang = XuLy.GetHangMua().Rows.Cast<DataRow>().Single(r => (string)r["Mã"] == mua.ToString());
            Assert.Equal(new object[] { "Đường" + mua, "0", "0" }, new[] { hang["Tên"], hang["Lượng"], hang["Tiền"] });
        }
    }
}
