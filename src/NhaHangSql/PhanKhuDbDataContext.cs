/*
 * LINQ to SQL mappings for areas, the tables and staff in each area, kitchens, and the rules that
 * send an item type from an area to a kitchen. DataInBep joins KhuVucBan to PhanLoaiBep on
 * KhuVucId to find which tables' items go to which kitchen.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NhaHangSql
{
    public class PhanKhuDbDataContext : DataContext
    {
        public PhanKhuDbDataContext() : base(KetNoi.TaoKetNoi()) { }
        public Table<DMKhuVuc_pk> DMKhuVuc_pks { get { return GetTable<DMKhuVuc_pk>(); } }
        public Table<KhuVucBan_pk> KhuVucBan_pks { get { return GetTable<KhuVucBan_pk>(); } }
        public Table<KhuVucNhanVien_pk> KhuVucNhanVien_pks { get { return GetTable<KhuVucNhanVien_pk>(); } }
        public Table<DMBep_pk> DMBep_pks { get { return GetTable<DMBep_pk>(); } }
        public Table<PhanLoaiBep_pk> PhanLoaiBep_pks { get { return GetTable<PhanLoaiBep_pk>(); } }
    }

    [Table(Name = "DMKhuVuc")]
    public class DMKhuVuc_pk
    {
        [Column(IsPrimaryKey = true)] public string KhuVucId { get; set; }
        [Column] public string TenKhuVuc { get; set; }
    }

    [Table(Name = "KhuVucBan")]
    public class KhuVucBan_pk
    {
        /// <summary>
        /// The key is the pair of area and table, so one table can belong to several areas.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string KhuVucId { get; set; }
        [Column(IsPrimaryKey = true)] public string BanId { get; set; }
    }

    [Table(Name = "KhuVucNhanVien")]
    public class KhuVucNhanVien_pk
    {
        [Column(IsPrimaryKey = true)] public string KhuVucId { get; set; }
        [Column(IsPrimaryKey = true)] public string UserName { get; set; }
    }

    /// <summary>
    /// A kitchen; the kitchen tickets go to ThucUong (drinks), DiemTam (food) and Cafe.
    /// </summary>
    [Table(Name = "DMBep")]
    public class DMBep_pk
    {
        [Column(IsPrimaryKey = true)] public string BepId { get; set; }
        [Column] public string TenBep { get; set; }
    }

    /// <summary>
    /// The kitchen that makes the items of type LoaiHang (the last two letters of MuaBan) for area KhuVucId.
    /// </summary>
    [Table(Name = "PhanLoaiBep")]
    public class PhanLoaiBep_pk
    {
        [Column(IsPrimaryKey = true)] public string KhuVucId { get; set; }
        /// <summary>
        /// The key is the pair of area and type, so each area sends a type to at most one kitchen.
        /// DataInBep compares LoaiHang without regard to case.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string LoaiHang { get; set; }
        [Column] public string BepId { get; set; }
    }
}
