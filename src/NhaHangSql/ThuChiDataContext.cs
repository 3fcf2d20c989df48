/*
 * LINQ to SQL mappings for purchase slips and their lines, income and expense vouchers, and cash
 * on hand. MuaHangSql writes a slip, then its lines, then the cash change, all through one
 * context.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NhaHangSql
{
    /// <summary>
    /// Purchase slips, income and expense vouchers, and cash on hand.
    /// </summary>
    public class ThuChiDataContext : DataContext
    {
        public ThuChiDataContext() : base(KetNoi.TaoKetNoi()) { }
        public Table<PhieuChiMua_tc> PhieuChiMua_tcs { get { return GetTable<PhieuChiMua_tc>(); } }
        public Table<ChiTietMua_tc> ChiTietMua_tcs { get { return GetTable<ChiTietMua_tc>(); } }
        public Table<PhieuThuChi_tc> PhieuThuChi_tcs { get { return GetTable<PhieuThuChi_tc>(); } }
        public Table<TonTienMat_tc> TonTienMat_tcs { get { return GetTable<TonTienMat_tc>(); } }
    }

    [Table(Name = "PhieuChiMua")]
    public class PhieuChiMua_tc
    {
        /// <summary>
        /// Assigned by the database, then copied by themPhieuMua into each ChiTietMua row's
        /// SoPhieuChi.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int SoPhieuChi { get; set; }
        [Column] public DateTime NgayMua { get; set; }
        [Column] public int? KhachHangId { get; set; }
        [Column] public int TongTienMua { get; set; }
        [Column] public int GiamTienMua { get; set; }
        [Column] public int ThieuKhach { get; set; }
        /// <summary>
        /// themPhieuMua sets this equal to TongTienMua and leaves GiamTienMua and ThieuKhach at 0.
        /// </summary>
        [Column] public int ThanhToanMua { get; set; }
    }

    [Table(Name = "ChiTietMua")]
    public class ChiTietMua_tc
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ChiTietMuaId { get; set; }
        [Column] public int SoPhieuChi { get; set; }
        [Column] public int MonAnId { get; set; }
        [Column] public decimal SoLuong { get; set; }
        [Column] public int DonGiaMua { get; set; }
        [Column] public int TienMua { get; set; }
    }

    /// <summary>
    /// An income (Thu) or expense voucher.
    /// </summary>
    [Table(Name = "PhieuThuChi")]
    public class PhieuThuChi_tc
    {
        /// <summary>
        /// Not generated by the database, so the caller must give a number no other voucher has; a
        /// repeat makes SubmitChanges fail.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int SoPhieu { get; set; }
        [Column] public string LoaiPhieu { get; set; }
        [Column] public DateTime NgayThuChi { get; set; }
        [Column] public int? KhachHangId { get; set; }
        [Column] public int SoTien { get; set; }
        [Column] public string GhiChu { get; set; }
        [Column] public bool Thu { get; set; }
    }

    [Table(Name = "TonTienMat")]
    public class TonTienMat_tc
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        /// <summary>
        /// themPhieuMua passes minus the slip total to CSDL.CongTienMat with this context.
        /// </summary>
        [Column] public int SoTien { get; set; }
    }
}
