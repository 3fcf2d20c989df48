using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace NhaHangSql
{
    /// <summary>Bills. Every change of a table's state sets CapNhatBanAn for all users.</summary>
    public static class TinhTien
    {
        /// <summary>The table's open (unpaid) bill, 0 when it has none.</summary>
        public static int xacDinhPhieuId(string banId)
        {
            using (PhieuTinhTienDataContext db = new PhieuTinhTienDataContext())
            {
                return PhieuMo(db, banId);
            }
        }

        private static int PhieuMo(DataContext db, string banId)
        {
            return db.GetTable<PhieuTinhTien_tt>().Where(p => p.BanId == banId && !p.DaTinhTien)
                .OrderByDescending(p => p.PhieuId).Select(p => p.PhieuId).FirstOrDefault();
        }

        /// <summary>Negative when an item on the table's open bill would fall below 0 with the order's quantity; 2 on a bad number or a database error; else 0.</summary>
        public static int KiemTraSoLuong(DataTable dt, string banId)
        {
            try
            {
                using (PhieuTinhTienDataContext db = new PhieuTinhTienDataContext())
                {
                    int phieuId = PhieuMo(db, banId);
                    var daGoi = db.ChiTietTinhTien_tts.Where(c => c.PhieuId == phieuId).Select(c => new { c.MonAnId, c.SoLuong }).ToList();
                    return DemTheoMon(dt).Any(m => m.Value + daGoi.Where(c => c.MonAnId == m.Key).Sum(c => c.SoLuong) < 0) ? -1 : 0;
                }
            }
            catch (Exception)
            {
                return 2;
            }
        }

        /// <summary>The order's quantities ("Lượng") summed per item ("Mã").</summary>
        private static Dictionary<int, int> DemTheoMon(DataTable dt)
        {
            Dictionary<int, int> kq = new Dictionary<int, int>();
            foreach (DataRow r in dt.Rows)
            {
                int ma = int.Parse(r["Mã"].ToString().Trim()), c;
                kq.TryGetValue(ma, out c);
                kq[ma] = c + int.Parse(r["Lượng"].ToString().Trim());
            }
            return kq;
        }

        /// <summary>
        /// Adds the order's lines to the table's open bill at the items' DonGiaBan, with their notes when
        /// ghiChu ("Chuyển món" when chuyenMon moves items without one). A table without a bill gets one, and
        /// guests, at once in a unit of work of its own so that the lines can name it; the lines and the
        /// bill's new TongTien wait for the caller's db.SubmitChanges().
        /// </summary>
        public static void themTinhTienDayDu(PhieuTinhTienDataContext db, DataTable dt, string banId, string nvThuNgan,
            string userName, bool ghiChu, bool chuyenMon)
        {
            DateTime now = DateTime.Now;
            List<ChiTietTinhTien_tt> dong = new List<ChiTietTinhTien_tt>();
            foreach (DataRow r in dt.Rows)
            {
                string note = ghiChu && dt.Columns.Contains("GhiChu") ? r["GhiChu"].ToString().Trim() : "";
                dong.Add(new ChiTietTinhTien_tt
                {
                    MonAnId = int.Parse(r["Mã"].ToString().Trim()), SoLuong = int.Parse(r["Lượng"].ToString().Trim()),
                    NVGoiMon = userName, GioGoi = now, GhiChu = note != "" ? note : chuyenMon ? "Chuyển món" : null
                });
            }
            dong.RemoveAll(c => c.SoLuong == 0);
            if (dong.Count == 0)
                return;
            List<int> ma = dong.Select(c => c.MonAnId).Distinct().ToList();
            Dictionary<int, int> gia = db.GetTable<DMMonAn_dm>().Where(m => ma.Contains(m.MonAnId))
                .Select(m => new { m.MonAnId, m.DonGiaBan }).ToDictionary(m => m.MonAnId, m => m.DonGiaBan);
            if (gia.Count != ma.Count)
                throw new ArgumentException("Có món không có trong danh mục");
            int phieuId = PhieuMo(db, banId);
            if (phieuId == 0)
                phieuId = MoPhieu(banId, nvThuNgan, userName, now);
            foreach (ChiTietTinhTien_tt c in dong)
            {
                c.PhieuId = phieuId;
                c.DonGia = gia[c.MonAnId];
            }
            db.ChiTietTinhTien_tts.InsertAllOnSubmit(dong);
            db.PhieuTinhTien_tts.Single(p => p.PhieuId == phieuId).TongTien = TongDong(db, phieuId)
                + db.GetChangeSet().Inserts.OfType<ChiTietTinhTien_tt>().Where(c => c.PhieuId == phieuId).Sum(c => c.SoLuong * c.DonGia);
        }

        private static int MoPhieu(string banId, string nvThuNgan, string userName, DateTime now)
        {
            using (PhieuTinhTienDataContext db = new PhieuTinhTienDataContext())
            {
                PhieuTinhTien_tt p = new PhieuTinhTien_tt { BanId = banId, NgayGio = now, NVGoiMon = userName, NVThuNgan = nvThuNgan };
                db.PhieuTinhTien_tts.InsertOnSubmit(p);
                db.GetTable<DMBan_dm>().Single(b => b.BanId == banId).CoKhach = true;
                db.SubmitChanges();
                CapNhatBanAn.InsertAll();
                return p.PhieuId;
            }
        }

        /// <summary>The sum of SoLuong × DonGia of the bill's stored lines.</summary>
        private static int TongDong(DataContext db, int phieuId)
        {
            return db.GetTable<ChiTietTinhTien_tt>().Where(c => c.PhieuId == phieuId).Select(c => new { c.SoLuong, c.DonGia })
                .ToList().Sum(c => c.SoLuong * c.DonGia);
        }

        /// <summary>Adds each line's quantity to its item's UuTien, at once (an atomic update per item).</summary>
        public static void updateUuTien(PhieuTinhTienDataContext db, DataTable dt)
        {
            foreach (KeyValuePair<int, int> m in DemTheoMon(dt))
            {
                db.ExecuteCommand("UPDATE DMMonAn SET UuTien = UuTien + {0} WHERE MonAnId = {1}", m.Value, m.Key);
            }
        }

        /// <summary>The bill as text: the table, a line per item (name: quantity = amount), the total; "" when there is no such bill.</summary>
        public static string getPhieuTT(int phieuId)
        {
            using (PhieuTinhTienDataContext db = new PhieuTinhTienDataContext())
            {
                PhieuTinhTien_tt p = db.PhieuTinhTien_tts.SingleOrDefault(x => x.PhieuId == phieuId);
                if (p == null)
                    return "";
                var dong = (from c in db.ChiTietTinhTien_tts
                            join m in db.GetTable<DMMonAn_dm>() on c.MonAnId equals m.MonAnId
                            where c.PhieuId == phieuId
                            select new { m.TenMonAn, c.SoLuong, Tien = c.SoLuong * c.DonGia }).ToList();
                string tenBan = db.GetTable<DMBan_dm>().Where(b => b.BanId == p.BanId).Select(b => b.TenBan).FirstOrDefault();
                List<string> text = new List<string> { "Bàn " + (tenBan ?? p.BanId) };
                text.AddRange(dong.GroupBy(c => c.TenMonAn).Where(g => g.Sum(c => c.SoLuong) != 0)
                    .Select(g => g.Key + ": " + g.Sum(c => c.SoLuong) + " = " + Tien(g.Sum(c => c.Tien))));
                text.Add("Tổng: " + Tien(dong.Sum(c => c.Tien)));
                return string.Join("\n", text);
            }
        }

        private static string Tien(int soTien)
        {
            return soTien.ToString("#,0", CultureInfo.InvariantCulture);
        }

        /// <summary>Sets the table's GoiTinhTien; false when it has no open bill or on error.</summary>
        public static bool goiTinhTien(string banId, bool goi, string userName)
        {
            return Luu(db =>
            {
                DMBan_dm ban = db.GetTable<DMBan_dm>().SingleOrDefault(b => b.BanId == banId);
                if (ban == null || PhieuMo(db, banId) == 0)
                    return false;
                ban.GoiTinhTien = goi;
                return true;
            });
        }

        /// <summary>Recomputes the unpaid bill's total, stores the discount, shortfall and customer (0 = none) and marks it printed; false when there is no such bill or on error.</summary>
        public static bool updatePhieuChinh2(int phieuId, int giamTien, int thieuKhach, int khachHangId)
        {
            return Luu(db =>
            {
                PhieuTinhTien_tt p = db.PhieuTinhTien_tts.SingleOrDefault(x => x.PhieuId == phieuId && !x.DaTinhTien);
                if (p == null)
                    return false;
                p.TongTien = TongDong(db, phieuId);
                p.GiamTien = giamTien;
                p.ThieuKhach = thieuKhach;
                p.KhachHangId = khachHangId == 0 ? (int?)null : khachHangId;
                p.DaInPhieu = true;
                return true;
            });
        }

        /// <summary>
        /// Moves banChuyen's open bill phieuId to banNhan, merged into banNhan's open bill when it has one;
        /// banChuyen is then free. False when phieuId is 0 or not banChuyen's open bill, or on error.
        /// </summary>
        public static bool chuyenTinhTienDayDu(int phieuId, string banChuyen, string banNhan)
        {
            return Luu(db =>
            {
                DMBan_dm chuyen = db.GetTable<DMBan_dm>().SingleOrDefault(b => b.BanId == banChuyen);
                DMBan_dm nhan = db.GetTable<DMBan_dm>().SingleOrDefault(b => b.BanId == banNhan);
                if (phieuId == 0 || chuyen == null || nhan == null || chuyen == nhan || PhieuMo(db, banChuyen) != phieuId)
                    return false;
                PhieuTinhTien_tt phieu = db.PhieuTinhTien_tts.Single(p => p.PhieuId == phieuId);
                int phieuNhan = PhieuMo(db, banNhan);
                if (phieuNhan == 0)
                {
                    phieu.BanId = banNhan;
                }
                else
                {
                    foreach (ChiTietTinhTien_tt c in db.ChiTietTinhTien_tts.Where(c => c.PhieuId == phieuId))
                    {
                        c.PhieuId = phieuNhan;
                    }
                    db.PhieuTinhTien_tts.Single(p => p.PhieuId == phieuNhan).TongTien = TongDong(db, phieuNhan) + TongDong(db, phieuId);
                    db.PhieuTinhTien_tts.DeleteOnSubmit(phieu);
                }
                nhan.CoKhach = true;
                nhan.GoiTinhTien |= chuyen.GoiTinhTien;
                chuyen.CoKhach = chuyen.GoiTinhTien = false;
                return true;
            });
        }

        /// <summary>
        /// The cashier's payment: marks the unpaid bill paid (total recomputed), records the cashier, frees its
        /// table and adds TongTien − GiamTien − ThieuKhach to cash on hand; false when there is no such bill.
        /// </summary>
        public static bool thanhToan(int phieuId, string nvThuNgan)
        {
            return Luu(db =>
            {
                PhieuTinhTien_tt p = db.PhieuTinhTien_tts.SingleOrDefault(x => x.PhieuId == phieuId && !x.DaTinhTien);
                if (p == null)
                    return false;
                p.TongTien = TongDong(db, phieuId);
                p.DaTinhTien = true;
                p.NVThuNgan = nvThuNgan;
                foreach (DMBan_dm ban in db.GetTable<DMBan_dm>().Where(b => b.BanId == p.BanId))
                {
                    ban.CoKhach = ban.GoiTinhTien = false;
                }
                CSDL.CongTienMat(db, p.TongTien - p.GiamTien - p.ThieuKhach);
                return true;
            });
        }

        /// <summary>Runs the change in one transaction and, when it is made, tells every user the tables changed; false on error.</summary>
        private static bool Luu(Func<PhieuTinhTienDataContext, bool> thayDoi)
        {
            try
            {
                using (PhieuTinhTienDataContext db = new PhieuTinhTienDataContext())
                {
                    if (!CSDL.GiaoDich(db, () => thayDoi(db) && CSDL.Luu(db)))
                        return false;
                }
                CapNhatBanAn.InsertAll();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static int tongTienTheoNgay(DateTime from, DateTime to)
        {
            return TongTheoNgay(from, to, p => p.TongTien);
        }

        public static int tongGiamTheoNgay(DateTime from, DateTime to)
        {
            return TongTheoNgay(from, to, p => p.GiamTien);
        }

        public static int tongThieuTheoNgay(DateTime from, DateTime to)
        {
            return TongTheoNgay(from, to, p => p.ThieuKhach);
        }

        /// <summary>The sum of a column of the bills dated from from.Date to to.Date inclusive.</summary>
        private static int TongTheoNgay(DateTime from, DateTime to, Expression<Func<PhieuTinhTien_tt, int?>> cot)
        {
            DateTime tu = from.Date, den = to.Date.AddDays(1);
            using (PhieuTinhTienDataContext db = new PhieuTinhTienDataContext())
            {
                return db.PhieuTinhTien_tts.Where(p => p.NgayGio >= tu && p.NgayGio < den).Sum(cot) ?? 0;
            }
        }
    }
}
