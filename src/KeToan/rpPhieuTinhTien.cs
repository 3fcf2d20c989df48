/*
 * Rebuilds the bill from the database each time the document is created. The title, table, date
 * and totals become title lines, and the merged item rows become the data source. The subclasses
 * only fix how many letters of an item name fit: 12 or 24.
 */
using System;
using System.Linq;
using DevExpress.XtraReports.UI;
using NhaHangSql;

namespace NhaHang.KeToan
{
    /// <summary>
    /// The bill SoPhieu with the title TieuDe: its table and date, a row per item, and its totals;
    /// item names are cut to the paper's width.
    /// </summary>
    public class rpPhieuTinhTien : XtraReport
    {
        private readonly int doRongTen;

        protected rpPhieuTinhTien(int doRongTen)
        {
            this.doRongTen = doRongTen;
            Parameters["SoPhieu"].Value = 0;
            Parameters["TieuDe"].Value = "PHIẾU TÍNH TIỀN";
        }

        protected override void BeforeCreateDocument()
        {
            // InPhieuThuNganTam keeps this object in Session and rebuilds it for every print, so
            // the last bill's lines and rows are cleared first. An unknown number then leaves just
            // the title.
            TitleLines.Clear();
            DataSource = null;
            TitleLines.Add(Convert.ToString(Parameters["TieuDe"].Value));
            int soPhieu = Convert.ToInt32(Parameters["SoPhieu"].Value ?? 0);
            using (PhieuTinhTienDataContext db = new PhieuTinhTienDataContext())
            {
                PhieuTinhTien_tt phieu = db.PhieuTinhTien_tts.SingleOrDefault(p => p.PhieuId == soPhieu);
                if (phieu == null)
                    return;
                var dong = (from c in db.ChiTietTinhTien_tts
                            join m in db.GetTable<DMMonAn_dm>() on c.MonAnId equals m.MonAnId
                            where c.PhieuId == soPhieu
                            select new { m.TenMonAn, c.SoLuong, c.DonGia }).ToList();
                // Lines are merged by item name and price, and a group whose quantities net to 0
                // is dropped: 3 ordered and −3 returned leave no row. On the 50 mm report a
                // 15-letter name keeps its first 12 letters.
                DataSource = dong.GroupBy(c => new { c.TenMonAn, c.DonGia }).Where(g => g.Sum(c => c.SoLuong) != 0)
                    .Select(g => new
                    {
                        Mon = g.Key.TenMonAn.Length > doRongTen ? g.Key.TenMonAn.Substring(0, doRongTen) : g.Key.TenMonAn,
                        SL = g.Sum(c => c.SoLuong),
                        Tien = g.Sum(c => c.SoLuong) * g.Key.DonGia
                    }).ToList();
                // The total is summed from the lines, not read from TongTien. With 120000, Giảm
                // 10000 and Thiếu 5000, Thanh toán prints 105000.
                int tong = dong.Sum(c => c.SoLuong * c.DonGia);
                TitleLines.Add("Số phiếu: " + phieu.PhieuId + "  Bàn: " + phieu.BanId);
                TitleLines.Add("Ngày: " + phieu.NgayGio.ToString("dd/MM/yyyy HH:mm"));
                TitleLines.Add("Tổng tiền: " + tong);
                TitleLines.Add("Giảm: " + phieu.GiamTien + "  Thiếu: " + phieu.ThieuKhach);
                TitleLines.Add("Thanh toán: " + (tong - phieu.GiamTien - phieu.ThieuKhach));
            }
        }
    }

    /// <summary>The bill on the 50 mm printer.</summary>
    public class rpPhieuTinhTien50 : rpPhieuTinhTien
    {
        public rpPhieuTinhTien50() : base(12) { }
    }

    /// <summary>The bill on the cashier's 80 mm printer.</summary>
    public class rpPhieuTinhTienThuNgan80 : rpPhieuTinhTien
    {
        public rpPhieuTinhTienThuNgan80() : base(24) { }
    }
}
