/*
 * Builds stock and sales reports as DataTables over date windows. TongHang totals bill lines per
 * item directly. hangHoaTon and SaoKeCheBien build on the Kho helpers: Mua sums purchase-slip
 * quantities per item, and SuDung turns sold quantities into usage of bought items through the
 * recipe ratios. Both take a half-open window [tu, den), and the two report methods read the
 * resulting dictionaries through Lay, which gives 0 for absent items. Callers turn from and to
 * into from.Date and the day after to.Date, so the whole of the last day is included.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;

namespace NhaHangSql
{
    /// <summary>Sales per item.</summary>
    public static class ThongKeHangXuatNhap
    {
        /// <summary>
        /// For each item whose MuaBan matches the LIKE pattern and that is on the bills dated from
        /// from.Date to to.Date: MonAnId, TenMonAn, MuaBan, SoLuong, ThanhTien.
        /// </summary>
        public static DataTable TongHang(DateTime from, DateTime to, string pattern)
        {
            // Because the filter is NgayGio < den, from and to on the same day at 14:00 cover that
            // whole day, midnight to midnight.
            DateTime tu = from.Date, den = to.Date.AddDays(1);
            using (PhieuTinhTienDataContext db = new PhieuTinhTienDataContext())
            {
                // ThanhTien sums SoLuong × DonGia line by line, so lines of one item at different
                // prices still add up correctly. For example, 2 × 30,000 + 1 × 35,000 gives
                // 95,000.
                var q = from c in db.ChiTietTinhTien_tts
                        join p in db.PhieuTinhTien_tts on c.PhieuId equals p.PhieuId
                        join m in db.GetTable<DMMonAn_dm>() on c.MonAnId equals m.MonAnId
                        where p.NgayGio >= tu && p.NgayGio < den && SqlMethods.Like(m.MuaBan, pattern)
                        group new { c.SoLuong, c.DonGia } by new { m.MonAnId, m.TenMonAn, m.MuaBan } into g
                        orderby g.Key.TenMonAn
                        select new { g.Key, SoLuong = g.Sum(x => x.SoLuong), ThanhTien = g.Sum(x => x.SoLuong * x.DonGia) };
                DataTable dt = new DataTable("TongHang");
                dt.Columns.Add("MonAnId", typeof(int));
                dt.Columns.Add("TenMonAn", typeof(string));
                dt.Columns.Add("MuaBan", typeof(string));
                dt.Columns.Add("SoLuong", typeof(int));
                dt.Columns.Add("ThanhTien", typeof(int));
                foreach (var g in q)
                {
                    dt.Rows.Add(g.Key.MonAnId, g.Key.TenMonAn, g.Key.MuaBan, g.SoLuong, g.ThanhTien);
                }
                return dt;
            }
        }
    }

    /// <summary>Stock of the bought items.</summary>
    public static class HangTonSql
    {
        /// <summary>
        /// For each bought item (MuaBan 'M…'): MonAnId, TenMonAn, DonViTinh, TonDau (bought − used before
        /// from.Date), Mua and SuDung (from.Date to to.Date; used = sold × TyLeMua / TyLeBan of the
        /// recipes), TonCuoi.
        /// </summary>
        public static DataTable hangHoaTon(DateTime from, DateTime to)
        {
            DateTime tu = from.Date, den = to.Date.AddDays(1);
            using (DanhMucDataContext db = new DanhMucDataContext())
            {
                // Four dictionaries are built: totals from Goc up to tu give the opening balance,
                // and totals in [tu, den) give the period's movements.
                Dictionary<int, decimal> muaTruoc = Kho.Mua(db, Kho.Goc, tu), mua = Kho.Mua(db, tu, den);
                Dictionary<int, decimal> dungTruoc = Kho.SuDung(db, Kho.Goc, tu), dung = Kho.SuDung(db, tu, den);
                DataTable dt = Kho.Bang("HangTon", "TonDau", "Mua", "SuDung", "TonCuoi");
                foreach (DMMonAn_dm m in db.DMMonAn_dms.Where(m => m.MuaBan.StartsWith("M")).OrderBy(m => m.TenMonAn))
                {
                    // With 10 bought and 4 used before tu, plus 5 bought and 3 used in the period,
                    // tonDau is 6 and TonCuoi is 6 + 5 − 3 = 8. The value goes negative when use
                    // exceeds purchases.
                    decimal tonDau = Kho.Lay(muaTruoc, m.MonAnId) - Kho.Lay(dungTruoc, m.MonAnId);
                    decimal vao = Kho.Lay(mua, m.MonAnId), ra = Kho.Lay(dung, m.MonAnId);
                    dt.Rows.Add(m.MonAnId, m.TenMonAn, m.DonViTinh, tonDau, vao, ra, tonDau + vao - ra);
                }
                return dt;
            }
        }
    }

    /// <summary>Stock of the bought items that go into recipes.</summary>
    public static class DinhLuongSql
    {
        /// <summary>For each bought item in a recipe, before date: MonAnId, TenMonAn, DonViTinh, Mua, SuDung, Con.</summary>
        public static DataTable SaoKeCheBien(DateTime date)
        {
            using (DanhMucDataContext db = new DanhMucDataContext())
            {
                Dictionary<int, decimal> mua = Kho.Mua(db, Kho.Goc, date), dung = Kho.SuDung(db, Kho.Goc, date);
                // ma holds every item named as the bought side (MonMuaId) of at least one recipe,
                // each item once.
                List<int> ma = db.DinhLuong_dms.Select(d => d.MonMuaId).Distinct().ToList();
                DataTable dt = Kho.Bang("CheBien", "Mua", "SuDung", "Con");
                foreach (DMMonAn_dm m in db.DMMonAn_dms.Where(m => ma.Contains(m.MonAnId)).OrderBy(m => m.TenMonAn))
                {
                    decimal vao = Kho.Lay(mua, m.MonAnId), ra = Kho.Lay(dung, m.MonAnId);
                    dt.Rows.Add(m.MonAnId, m.TenMonAn, m.DonViTinh, vao, ra, vao - ra);
                }
                return dt;
            }
        }
    }

    internal static class Kho
    {
        /// <summary>
        /// Lower bound for the cumulative totals counted from the start.
        /// </summary>
        internal static readonly DateTime Goc = new DateTime(1900, 1, 1);

        /// <summary>
        /// The three fixed columns come first, then one decimal column per name in the given order.
        /// Callers pass their row values to Rows.Add in exactly this order.
        /// </summary>
        internal static DataTable Bang(string ten, params string[] soLuong)
        {
            DataTable dt = new DataTable(ten);
            dt.Columns.Add("MonAnId", typeof(int));
            dt.Columns.Add("TenMonAn", typeof(string));
            dt.Columns.Add("DonViTinh", typeof(string));
            foreach (string c in soLuong)
            {
                dt.Columns.Add(c, typeof(decimal));
            }
            return dt;
        }

        /// <summary>
        /// Gives 0 for items with no purchases or use in the window.
        /// </summary>
        internal static decimal Lay(Dictionary<int, decimal> d, int ma)
        {
            decimal v;
            return d.TryGetValue(ma, out v) ? v : 0;
        }

        /// <summary>The quantities bought per item on the slips dated in [tu, den).</summary>
        internal static Dictionary<int, decimal> Mua(DataContext db, DateTime tu, DateTime den)
        {
            // Items with no purchase line in the window get no key.
            return (from c in db.GetTable<ChiTietMua_tc>()
                    join p in db.GetTable<PhieuChiMua_tc>() on c.SoPhieuChi equals p.SoPhieuChi
                    where p.NgayMua >= tu && p.NgayMua < den
                    group c.SoLuong by c.MonAnId into g
                    select new { g.Key, SoLuong = g.Sum() }).ToDictionary(g => g.Key, g => g.SoLuong);
        }

        /// <summary>The quantities of the bought items used per item by the items sold on the bills dated in [tu, den).</summary>
        internal static Dictionary<int, decimal> SuDung(DataContext db, DateTime tu, DateTime den)
        {
            // ban holds the total quantity sold per sold item in the window.
            Dictionary<int, int> ban = (from c in db.GetTable<ChiTietTinhTien_tt>()
                                        join p in db.GetTable<PhieuTinhTien_tt>() on c.PhieuId equals p.PhieuId
                                        where p.NgayGio >= tu && p.NgayGio < den
                                        group c.SoLuong by c.MonAnId into g
                                        select new { g.Key, SoLuong = g.Sum() }).ToDictionary(g => g.Key, g => g.SoLuong);
            Dictionary<int, decimal> kq = new Dictionary<int, decimal>();
            // The recipes are loaded into memory before filtering. Rows with TyLeBan 0 are
            // skipped, which keeps the division below from dividing by zero. Only sold items
            // contribute.
            foreach (DinhLuong_dm d in db.GetTable<DinhLuong_dm>().ToList().Where(d => d.TyLeBan != 0 && ban.ContainsKey(d.MonBanId)))
            {
                // For 6 sold with TyLeMua 1 and TyLeBan 4, 6 × 1 / 4 = 1.5 is added. Several
                // recipes using the same bought item accumulate into one entry.
                kq[d.MonMuaId] = Lay(kq, d.MonMuaId) + (decimal)ban[d.MonBanId] * d.TyLeMua / d.TyLeBan;
            }
            return kq;
        }
    }
}
