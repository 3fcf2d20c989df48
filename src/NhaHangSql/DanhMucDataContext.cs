/*
 * LINQ to SQL mappings for the catalogue tables: tables, items, units, item types, customers,
 * extras, recipes, voucher types, stock counts, the HangTon view and settings. Each context opens
 * its own connection from KetNoi.TaoKetNoi. Other contexts also read DMMonAn_dm and DMBan_dm
 * through GetTable, because the attribute mapping lets any DataContext query them.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NhaHangSql
{
    public class DanhMucDataContext : DataContext
    {
        public DanhMucDataContext() : base(KetNoi.TaoKetNoi()) { }
        public Table<DMBan_dm> DMBan_dms { get { return GetTable<DMBan_dm>(); } }
        public Table<DMMonAn_dm> DMMonAn_dms { get { return GetTable<DMMonAn_dm>(); } }
        public Table<DMDonVi_dm> DMDonVi_dms { get { return GetTable<DMDonVi_dm>(); } }
        public Table<DMLoaiHang_dm> DMLoaiHang_dms { get { return GetTable<DMLoaiHang_dm>(); } }
        public Table<DMKhachHang_dm> DMKhachHang_dms { get { return GetTable<DMKhachHang_dm>(); } }
        public Table<DMThemBot_dm> DMThemBot_dms { get { return GetTable<DMThemBot_dm>(); } }
        public Table<DinhLuong_dm> DinhLuong_dms { get { return GetTable<DinhLuong_dm>(); } }
        public Table<LoaiPhieuThu_dm> LoaiPhieuThu_dms { get { return GetTable<LoaiPhieuThu_dm>(); } }
        public Table<LoaiPhieuChi_dm> LoaiPhieuChi_dms { get { return GetTable<LoaiPhieuChi_dm>(); } }
        public Table<KiemKe_dm> KiemKe_dms { get { return GetTable<KiemKe_dm>(); } }
        public Table<HangTon_dm> HangTon_dms { get { return GetTable<HangTon_dm>(); } }
        public Table<CauHinh_dm> CauHinh_dms { get { return GetTable<CauHinh_dm>(); } }
    }

    [Table(Name = "DMBan")]
    public class DMBan_dm
    {
        /// <summary>
        /// The key is a string the caller supplies. DataInBep looks up TenBan by it and falls back
        /// to the id when no row matches.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string BanId { get; set; }
        [Column] public string TenBan { get; set; }
        [Column] public bool CoKhach { get; set; }
        [Column] public bool GoiTinhTien { get; set; }
    }

    [Table(Name = "DMMonAn")]
    public class DMMonAn_dm
    {
        [Column(IsPrimaryKey = true)] public int MonAnId { get; set; }
        [Column] public string TenMonAn { get; set; }
        [Column] public string DonViTinh { get; set; }
        [Column] public int DonGiaBan { get; set; }
        [Column] public int DonGiaMua { get; set; }
        [Column] public bool CoHang { get; set; }
        /// <summary>
        /// DataInBep trims this value and routes the item by its last two letters; an empty value
        /// keeps the item off every kitchen ticket. MuaHangSql.TongHangMua matches it with SQL
        /// LIKE.
        /// </summary>
        [Column] public string MuaBan { get; set; }
        [Column] public int UuTien { get; set; }
    }

    [Table(Name = "DMDonVi")]
    public class DMDonVi_dm
    {
        [Column(IsPrimaryKey = true)] public string DONVI { get; set; }
    }

    [Table(Name = "DMLoaiHang")]
    public class DMLoaiHang_dm
    {
        /// <summary>
        /// IsDbGenerated keys are assigned by the database on insert. LINQ to SQL reads them back
        /// into the object at SubmitChanges, so the value is only known after that call.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int LoaiHangId { get; set; }
        [Column] public string TenLoaiHang { get; set; }
    }

    [Table(Name = "DMKhachHang")]
    public class DMKhachHang_dm
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int KhachHangId { get; set; }
        [Column] public string TenKhachHang { get; set; }
        [Column] public string DienThoai { get; set; }
        [Column] public string DiaChi { get; set; }
    }

    [Table(Name = "DMThemBot")]
    public class DMThemBot_dm
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ThemBotId { get; set; }
        [Column] public string TenThemBot { get; set; }
    }

    /// <summary>
    /// A recipe: selling TyLeBan of the sold item MonBanId uses TyLeMua of the bought item MonMuaId.
    /// </summary>
    [Table(Name = "DinhLuong")]
    public class DinhLuong_dm
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int DinhLuongId { get; set; }
        [Column] public int MonBanId { get; set; }
        [Column] public int MonMuaId { get; set; }
        [Column] public int TyLeBan { get; set; }
        [Column] public int TyLeMua { get; set; }
    }

    [Table(Name = "LoaiPhieuThu")]
    public class LoaiPhieuThu_dm
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int LoaiPhieuThuId { get; set; }
        [Column] public string TenPhieuThu { get; set; }
    }

    [Table(Name = "LoaiPhieuChi")]
    public class LoaiPhieuChi_dm
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int LoaiPhieuChiId { get; set; }
        [Column] public string TenPhieuChi { get; set; }
    }

    /// <summary>
    /// A stock count of a bought item; TenMonAn and MuaBan come from the item.
    /// </summary>
    [Table(Name = "KiemKe")]
    public class KiemKe_dm
    {
        private EntityRef<DMMonAn_dm> _MonAn;
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int KiemKeId { get; set; }
        [Column] public DateTime NgayKiemKe { get; set; }
        [Column] public int MonAnId { get; set; }
        [Column] public decimal SoLuong { get; set; }
        /// <summary>
        /// The item is loaded from the row's context on first read of MonAn, TenMonAn or MuaBan.
        /// With no matching MonAnId, both names give null. There is no setter: a count is tied to
        /// an item through MonAnId.
        /// </summary>
        [Association(Storage = "_MonAn", ThisKey = "MonAnId", OtherKey = "MonAnId")]
        public DMMonAn_dm MonAn { get { return _MonAn.Entity; } }
        public string TenMonAn { get { return MonAn == null ? null : MonAn.TenMonAn; } }
        public string MuaBan { get { return MonAn == null ? null : MonAn.MuaBan; } }
    }

    /// <summary>
    /// The view HangTon: each bought item's stock over all slips and bills (as HangTonSql counts it).
    /// </summary>
    [Table(Name = "HangTon")]
    public class HangTon_dm
    {
        /// <summary>
        /// Mapped as the key so LINQ to SQL treats each item's stock as one row. Ton is read as the
        /// view gives it, not computed here.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int MonAnId { get; set; }
        [Column] public string TenMonAn { get; set; }
        [Column] public string MuaBan { get; set; }
        [Column] public string DonViTinh { get; set; }
        [Column] public decimal Mua { get; set; }
        [Column] public decimal SuDung { get; set; }
        [Column] public decimal Ton { get; set; }
    }

    /// <summary>
    /// Settings, one row per name.
    /// </summary>
    [Table(Name = "CauHinh")]
    public class CauHinh_dm
    {
        /// <summary>
        /// The name is the key, so each setting has at most one value, kept as a string.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string Ten { get; set; }
        [Column] public string GiaTri { get; set; }
    }
}
