/*
 * Writes purchase slips and totals purchases. themPhieuMua checks every row and item before
 * touching the database, then inserts the slip and its lines and takes the total out of cash
 * through CSDL. TongHangMua sums the purchased quantity and money per item over a date range, for
 * items whose MuaBan matches a LIKE pattern.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq.SqlClient;
using System.Globalization;
using System.Linq;

namespace NhaHangSql
{
    /// <summary>Purchase slips.</summary>
    public static class MuaHangSql
    {
        /// <summary>
        /// Writes a purchase slip dated now, a line for each row ("Mã", "Lượng", "Tiền") whose quantity is not 0, and takes
        /// its total out of cash. Returns the total; 0 when no row has a quantity; −1 on a bad number or item, or a database error.
        /// </summary>
        public static int themPhieuMua(DataTable dt)
        {
            try
            {
                List<ChiTietMua_tc> dong = new List<ChiTietMua_tc>();
                foreach (DataRow r in dt.Rows)
                {
                    // A comma is read as the decimal point, so "1,5" is 1.5. Negative quantities
                    // pass; only exactly 0 is skipped.
                    decimal luong = decimal.Parse(r["Lượng"].ToString().Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                    if (luong == 0)
                        continue;
                    int tien = int.Parse(r["Tiền"].ToString().Replace(" ", ""), NumberStyles.Integer, CultureInfo.InvariantCulture);
                    // Spaces are stripped from the money, so "150 000" is 150000. The unit price
                    // is rounded half away from zero: 100000 for 3 gives 33333, and 5 for 2 gives
                    // 3.
                    dong.Add(new ChiTietMua_tc
                    {
                        MonAnId = int.Parse(r["Mã"].ToString().Trim()), SoLuong = luong, TienMua = tien,
                        DonGiaMua = (int)Math.Round(tien / luong, MidpointRounding.AwayFromZero)
                    });
                }
                if (dong.Count == 0)
                    return 0;
                using (ThuChiDataContext db = new ThuChiDataContext())
                {
                    List<int> ma = dong.Select(d => d.MonAnId).Distinct().ToList();
                    // Every distinct id must exist in DMMonAn; one unknown item returns −1 before
                    // anything is written.
                    if (db.GetTable<DMMonAn_dm>().Count(m => ma.Contains(m.MonAnId)) != ma.Count)
                        return -1;
                    int tong = dong.Sum(d => d.TienMua);
                    return CSDL.GiaoDich(db, () =>
                    {
                        PhieuChiMua_tc phieu = new PhieuChiMua_tc { NgayMua = DateTime.Now, TongTienMua = tong, ThanhToanMua = tong };
                        db.PhieuChiMua_tcs.InsertOnSubmit(phieu);
                        // The first submit gets the database-generated SoPhieuChi. The lines need
                        // it before they can be inserted, as no association links them.
                        db.SubmitChanges();
                        foreach (ChiTietMua_tc d in dong)
                        {
                            d.SoPhieuChi = phieu.SoPhieuChi;
                        }
                        db.ChiTietMua_tcs.InsertAllOnSubmit(dong);
                        db.SubmitChanges();
                        // The cash change is the negative of the slip total and is made after both
                        // inserts.
                        CSDL.CongTienMat(db, -tong);
                        return tong;
                    });
                }
            }
            catch (Exception)
            {
                // Any exception gives −1: a bad number, or a failure inside GiaoDich. These cases
                // are not told apart from an unknown item.
                return -1;
            }
        }

        /// <summary>For each item matching the MuaBan LIKE pattern bought from from.Date to to.Date: MonAnId, TenMonAn, Loai (MuaBan), SoLuong, TienMua.</summary>
        public static DataTable TongHangMua(DateTime from, DateTime to, string pattern)
        {
            // The upper bound is the next midnight, so the whole last day counts; from and to on
            // the same day cover that one day.
            DateTime tu = from.Date, den = to.Date.AddDays(1);
            using (ThuChiDataContext db = new ThuChiDataContext())
            {
                // SqlMethods.Like only works when LINQ to SQL translates it, so this query must
                // stay on the database. Items with no purchase in range give no row.
                var q = from c in db.ChiTietMua_tcs
                        join p in db.PhieuChiMua_tcs on c.SoPhieuChi equals p.SoPhieuChi
                        join m in db.GetTable<DMMonAn_dm>() on c.MonAnId equals m.MonAnId
                        where p.NgayMua >= tu && p.NgayMua < den && SqlMethods.Like(m.MuaBan, pattern)
                        group new { c.SoLuong, c.TienMua } by new { m.MonAnId, m.TenMonAn, m.MuaBan } into g
                        orderby g.Key.TenMonAn
                        select new { g.Key, SoLuong = g.Sum(x => x.SoLuong), TienMua = g.Sum(x => x.TienMua) };
                DataTable dt = new DataTable("HangMua");
                dt.Columns.Add("MonAnId", typeof(int));
                dt.Columns.Add("TenMonAn", typeof(string));
                dt.Columns.Add("Loai", typeof(string));
                dt.Columns.Add("SoLuong", typeof(decimal));
                dt.Columns.Add("TienMua", typeof(int));
                foreach (var g in q)
                {
                    dt.Rows.Add(g.Key.MonAnId, g.Key.TenMonAn, g.Key.MuaBan, g.SoLuong, g.TienMua);
                }
                return dt;
            }
        }
    }
}
