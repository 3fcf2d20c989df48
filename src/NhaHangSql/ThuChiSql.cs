using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Linq;

namespace NhaHangSql
{
    internal static class CSDL
    {
        /// <summary>Runs viec in one transaction of db (its SubmitChanges and ExecuteCommand), committed when viec returns.</summary>
        internal static T GiaoDich<T>(DataContext db, Func<T> viec)
        {
            db.Connection.Open();
            try
            {
                using (DbTransaction tr = db.Connection.BeginTransaction())
                {
                    db.Transaction = tr;
                    T kq = viec();
                    tr.Commit();
                    return kq;
                }
            }
            finally
            {
                db.Transaction = null;
                db.Connection.Close();
            }
        }

        internal static bool Luu(DataContext db)
        {
            db.SubmitChanges();
            return true;
        }

        /// <summary>Adds delta to cash on hand (TonTienMat row 1).</summary>
        internal static void CongTienMat(DataContext db, int delta)
        {
            db.ExecuteCommand("UPDATE TonTienMat SET SoTien = SoTien + {0} WHERE Id = 1", delta);
        }
    }

    /// <summary>Cash on hand.</summary>
    public static class QuyTienMat
    {
        public static void upDateTienMat(int delta)
        {
            using (ThuChiDataContext db = new ThuChiDataContext())
            {
                CSDL.CongTienMat(db, delta);
            }
        }

        /// <summary>Adds delta to the slip's TongTienMua and ThanhToanMua and takes it out of cash; false when there is no such slip.</summary>
        public static bool upDatePhieuChiChinh(int soPhieuChi, int delta)
        {
            using (ThuChiDataContext db = new ThuChiDataContext())
            {
                return CSDL.GiaoDich(db, () =>
                {
                    PhieuChiMua_tc p = db.PhieuChiMua_tcs.SingleOrDefault(x => x.SoPhieuChi == soPhieuChi);
                    if (p == null)
                        return false;
                    p.TongTienMua += delta;
                    p.ThanhToanMua += delta;
                    CSDL.CongTienMat(db, -delta);
                    return CSDL.Luu(db);
                });
            }
        }
    }

    /// <summary>Income and expense vouchers, and the cash statement.</summary>
    public static class ThuChiSql
    {
        public class KetQuaSaoKe
        {
            /// <summary>Ngay, SoPhieu, Loai, GhiChu, Thu, Chi (Thu and Chi as text, "" where none).</summary>
            public DataTable DataChiTiet { get; set; }
            public int TonDauKy { get; set; }
            public int TonCuoiKy { get; set; }
        }

        public static int XacDinhSoPhieuThuChiMax()
        {
            using (ThuChiDataContext db = new ThuChiDataContext())
            {
                return db.PhieuThuChi_tcs.Max(p => (int?)p.SoPhieu) ?? 0;
            }
        }

        /// <summary>Writes an income (thu) or expense voucher (khachHangId 0 = none) and moves cash by ±soTien; false when the number is taken or on error.</summary>
        public static bool NhapPhieuThuChi(int soPhieu, string loaiPhieu, DateTime ngay, int khachHangId, int soTien, string ghiChu, bool thu)
        {
            try
            {
                using (ThuChiDataContext db = new ThuChiDataContext())
                {
                    return CSDL.GiaoDich(db, () =>
                    {
                        db.PhieuThuChi_tcs.InsertOnSubmit(new PhieuThuChi_tc
                        {
                            SoPhieu = soPhieu, LoaiPhieu = loaiPhieu ?? "", NgayThuChi = ngay, SoTien = soTien, GhiChu = ghiChu, Thu = thu,
                            KhachHangId = khachHangId == 0 ? (int?)null : khachHangId
                        });
                        CSDL.Luu(db);
                        CSDL.CongTienMat(db, thu ? soTien : -soTien);
                        return true;
                    });
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The cash statement from from.Date to to.Date: paid bills (TongTien − GiamTien − ThieuKhach) and income
        /// vouchers in, purchase slips (ThanhToanMua) and expense vouchers out; TonDauKy sums the same before from.Date.
        /// </summary>
        public static KetQuaSaoKe saoKe(DateTime from, DateTime to)
        {
            DateTime tu = from.Date, den = to.Date.AddDays(1);
            DataTable dt = new DataTable("SaoKe");
            dt.Columns.Add("Ngay", typeof(DateTime));
            foreach (string c in new[] { "SoPhieu", "Loai", "GhiChu", "Thu", "Chi" })
            {
                dt.Columns.Add(c, typeof(string));
            }
            int thu = 0, tonDau;
            using (ThuChiDataContext db = new ThuChiDataContext())
            {
                var phieu = db.GetTable<PhieuTinhTien_tt>().Where(p => p.DaTinhTien && p.NgayGio >= tu && p.NgayGio < den).ToList()
                    .Select(p => new { Ngay = p.NgayGio, SoPhieu = "HĐ" + p.PhieuId, Loai = "Bán hàng", GhiChu = "Bàn " + p.BanId, LaThu = true, Tien = p.TongTien - p.GiamTien - p.ThieuKhach })
                    .Concat(db.PhieuChiMua_tcs.Where(p => p.NgayMua >= tu && p.NgayMua < den).ToList()
                    .Select(p => new { Ngay = p.NgayMua, SoPhieu = "PM" + p.SoPhieuChi, Loai = "Mua hàng", GhiChu = "", LaThu = false, Tien = p.ThanhToanMua }))
                    .Concat(db.PhieuThuChi_tcs.Where(p => p.NgayThuChi >= tu && p.NgayThuChi < den).ToList()
                    .Select(p => new { Ngay = p.NgayThuChi, SoPhieu = (p.Thu ? "PT" : "PC") + p.SoPhieu, Loai = p.LoaiPhieu, GhiChu = p.GhiChu ?? "", LaThu = p.Thu, Tien = p.SoTien }));
                foreach (var p in phieu.OrderBy(p => p.Ngay))
                {
                    dt.Rows.Add(p.Ngay, p.SoPhieu, p.Loai, p.GhiChu, p.LaThu ? p.Tien.ToString() : "", p.LaThu ? "" : p.Tien.ToString());
                    thu += p.LaThu ? p.Tien : -p.Tien;
                }
                tonDau = (db.GetTable<PhieuTinhTien_tt>().Where(p => p.DaTinhTien && p.NgayGio < tu).Sum(p => (int?)(p.TongTien - p.GiamTien - p.ThieuKhach)) ?? 0)
                    - (db.PhieuChiMua_tcs.Where(p => p.NgayMua < tu).Sum(p => (int?)p.ThanhToanMua) ?? 0)
                    + (db.PhieuThuChi_tcs.Where(p => p.NgayThuChi < tu).Sum(p => (int?)(p.Thu ? p.SoTien : -p.SoTien)) ?? 0);
            }
            return new KetQuaSaoKe { DataChiTiet = dt, TonDauKy = tonDau, TonCuoiKy = tonDau + thu };
        }
    }
}
