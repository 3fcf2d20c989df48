/*
 * LINQ to SQL mappings for bills and their item lines, which are linked only by PhieuId.
 * rpPhieuTinhTien reads one bill and its lines, and names the items through DMMonAn. It takes
 * GiamTien and ThieuKhach off a total it sums from the lines.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NhaHangSql
{
    public class PhieuTinhTienDataContext : DataContext
    {
        public PhieuTinhTienDataContext() : base(KetNoi.TaoKetNoi()) { }
        public Table<PhieuTinhTien_tt> PhieuTinhTien_tts { get { return GetTable<PhieuTinhTien_tt>(); } }
        public Table<ChiTietTinhTien_tt> ChiTietTinhTien_tts { get { return GetTable<ChiTietTinhTien_tt>(); } }
    }

    /// <summary>
    /// A table's bill: open, then printed (DaInPhieu), then paid at the cashier (DaTinhTien).
    /// </summary>
    [Table(Name = "PhieuTinhTien")]
    public class PhieuTinhTien_tt
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int PhieuId { get; set; }
        [Column] public string BanId { get; set; }
        [Column] public DateTime NgayGio { get; set; }
        [Column] public string NVGoiMon { get; set; }
        [Column] public string NVThuNgan { get; set; }
        /// <summary>
        /// The printed bill does not use this column; it sums SoLuong times DonGia over the lines.
        /// </summary>
        [Column] public int TongTien { get; set; }
        [Column] public int GiamTien { get; set; }
        [Column] public int ThieuKhach { get; set; }
        [Column] public int? KhachHangId { get; set; }
        [Column] public bool DaInPhieu { get; set; }
        [Column] public bool DaTinhTien { get; set; }
    }

    [Table(Name = "ChiTietTinhTien")]
    public class ChiTietTinhTien_tt
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ChiTietId { get; set; }
        [Column] public int PhieuId { get; set; }
        [Column] public int MonAnId { get; set; }
        /// <summary>
        /// Lines are merged on the bill by item and DonGia. Lines of one item whose quantities add
        /// to 0 print nothing.
        /// </summary>
        [Column] public int SoLuong { get; set; }
        [Column] public int DonGia { get; set; }
        [Column] public string GhiChu { get; set; }
        [Column] public string NVGoiMon { get; set; }
        [Column] public DateTime GioGoi { get; set; }
    }
}
