namespace NhaHangSql
{
    /// <summary>Wiping data (the admin pages).</summary>
    public static class LamSachDuLieu
    {
        /// <summary>
        /// Deletes all transactions (bills and lines, purchase slips and lines, vouchers, stock counts),
        /// puts cash on hand back to 0 and every table back to free; catalogs, users and settings stay.
        /// </summary>
        public static void XoaSach()
        {
            using (ThuChiDataContext db = new ThuChiDataContext())
            {
                CSDL.GiaoDich(db, () =>
                {
                    foreach (string bang in new[] { "ChiTietTinhTien", "PhieuTinhTien", "ChiTietMua", "PhieuChiMua", "PhieuThuChi", "KiemKe" })
                    {
                        db.ExecuteCommand("DELETE FROM " + bang);
                    }
                    db.ExecuteCommand("UPDATE TonTienMat SET SoTien = 0");
                    db.ExecuteCommand("UPDATE DMBan SET CoKhach = 0, GoiTinhTien = 0");
                    return true;
                });
            }
        }

        /// <summary>Deletes all items in db, pending until its SubmitChanges.</summary>
        public static void XoaSachMon(DanhMucDataContext db)
        {
            db.DMMonAn_dms.DeleteAllOnSubmit(db.DMMonAn_dms);
        }

        /// <summary>Deletes all area–table links in db, pending until its SubmitChanges.</summary>
        public static void XoaSachKhuVucBan(PhanKhuDbDataContext db)
        {
            db.KhuVucBan_pks.DeleteAllOnSubmit(db.KhuVucBan_pks);
        }
    }
}
