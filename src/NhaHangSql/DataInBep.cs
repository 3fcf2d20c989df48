/*
 * Builds one kitchen's ticket rows from an order table. Every public method calls LayPhieuBep with
 * a kitchen id and whether to copy notes. LayPhieuBep reads item names and types, table names and
 * this kitchen's area rules in three queries. It then keeps, in input order, the rows whose item
 * type the table's area sends to this kitchen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NhaHangSql
{
    /// <summary>
    /// Kitchen tickets: an order's lines ("Mã", "Lượng", "Ban"[, "GhiChu"]) that go to a kitchen, as PhanLoaiBep says
    /// for (the table's area, the item's type = the last two letters of MuaBan). Columns: Ban, TenBan, Mã, TenMonAn,
    /// Lượng, GhiChu ("" in the …KgGhCh tickets).
    /// </summary>
    public static class DataInBep
    {
        public static DataTable getDataThucUongKgGhCh(DataTable dt)
        {
            return LayPhieuBep(dt, "ThucUong", false);
        }

        public static DataTable getDataDiemTamKgGhCh(DataTable dt)
        {
            return LayPhieuBep(dt, "DiemTam", false);
        }

        public static DataTable getDataCafeKgGhCh(DataTable dt)
        {
            return LayPhieuBep(dt, "Cafe", false);
        }

        public static DataTable getDataThucUongCoGhCh(DataTable dt)
        {
            return LayPhieuBep(dt, "ThucUong", true);
        }

        public static DataTable getDataDiemTamCoGhCh(DataTable dt)
        {
            return LayPhieuBep(dt, "DiemTam", true);
        }

        public static DataTable getDataCafeCoGhCh(DataTable dt)
        {
            return LayPhieuBep(dt, "Cafe", true);
        }

        private static DataTable LayPhieuBep(DataTable dt, string bepId, bool ghiChu)
        {
            DataTable kq = new DataTable(bepId);
            foreach (string c in new[] { "Ban", "TenBan", "Mã", "TenMonAn", "Lượng", "GhiChu" })
            {
                kq.Columns.Add(c);
            }
            // Each "Mã" must parse as an integer; otherwise int.Parse throws out of the method.
            // Ids and tables are made distinct so the queries below look each up once.
            List<int> ma = dt.Rows.Cast<DataRow>().Select(r => int.Parse(r["Mã"].ToString().Trim())).Distinct().ToList();
            List<string> banIds = dt.Rows.Cast<DataRow>().Select(r => r["Ban"].ToString()).Distinct().ToList();
            using (PhanKhuDbDataContext db = new PhanKhuDbDataContext())
            {
                var mon = db.GetTable<DMMonAn_dm>().Where(m => ma.Contains(m.MonAnId)).Select(m => new { m.MonAnId, m.TenMonAn, m.MuaBan }).ToDictionary(m => m.MonAnId);
                Dictionary<string, string> tenBan = db.GetTable<DMBan_dm>().Where(b => banIds.Contains(b.BanId)).ToDictionary(b => b.BanId, b => b.TenBan);
                // Only this kitchen's rules for the order's tables are loaded, and later matched
                // in memory. A table in several areas matches if any of them routes the type here.
                var loai = (from k in db.KhuVucBan_pks
                            join p in db.PhanLoaiBep_pks on k.KhuVucId equals p.KhuVucId
                            where banIds.Contains(k.BanId) && p.BepId == bepId
                            select new { k.BanId, p.LoaiHang }).ToList();
                foreach (DataRow r in dt.Rows)
                {
                    int id = int.Parse(r["Mã"].ToString().Trim());
                    string ban = r["Ban"].ToString(), muaBan = mon.ContainsKey(id) ? mon[id].MuaBan.Trim() : "";
                    // A row is skipped when its item is unknown or has no type, when its quantity
                    // text is exactly "0", or when no rule fits. For a type "ABCD" the rule's
                    // LoaiHang must be "cd" in any case; a one-letter type is compared whole.
                    if (muaBan == "" || r["Lượng"].ToString().Trim() == "0" || !loai.Any(l => l.BanId == ban
                        && string.Equals(l.LoaiHang, muaBan.Substring(Math.Max(0, muaBan.Length - 2)), StringComparison.OrdinalIgnoreCase)))
                        continue;
                    // Rows are copied one by one, not merged, and all columns are strings. Notes
                    // are copied only for the CoGhCh variants, and only when the input has a
                    // GhiChu column.
                    kq.Rows.Add(ban, tenBan.ContainsKey(ban) ? tenBan[ban] : ban, id.ToString(), mon[id].TenMonAn, r["Lượng"].ToString().Trim(),
                        ghiChu && dt.Columns.Contains("GhiChu") ? r["GhiChu"].ToString() : "");
                }
            }
            return kq;
        }
    }
}
