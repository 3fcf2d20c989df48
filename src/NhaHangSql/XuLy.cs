using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;

namespace NhaHangSql
{
    /// <summary>The ordering and settings pages' look-ups: items, the tables of a user's areas, settings, the licence.</summary>
    public static class XuLy
    {
        /// <summary>The CauHinh row of the registration; GiaTri is its expiry date, yyyy-MM-dd.</summary>
        private const string TenDangKy = "DangKy";

        /// <summary>The sellable items that can be ordered now, most ordered first: MonAnId, TenMonAn, SoLuong (0).</summary>
        public static DataTable GetMonAnSql()
        {
            using (DanhMucDataContext db = new DanhMucDataContext())
            {
                DataTable dt = new DataTable("Mon");
                dt.Columns.Add("MonAnId", typeof(int));
                dt.Columns.Add("TenMonAn", typeof(string));
                dt.Columns.Add("SoLuong", typeof(int));
                foreach (DMMonAn_dm m in db.DMMonAn_dms.Where(m => m.CoHang && m.MuaBan.Contains("B"))
                    .OrderByDescending(m => m.UuTien).ThenBy(m => m.TenMonAn))
                {
                    dt.Rows.Add(m.MonAnId, m.TenMonAn, 0);
                }
                return dt;
            }
        }

        public static void setMonXML(DataTable dt, string path)
        {
            string file = DuongDan(path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            if (string.IsNullOrEmpty(dt.TableName))
                dt.TableName = "Mon";
            dt.WriteXml(file, XmlWriteMode.WriteSchema);
        }

        /// <summary>The table written by setMonXML; an empty table when there is no file.</summary>
        public static DataTable GetMonAn(string path)
        {
            string file = DuongDan(path);
            DataTable dt = new DataTable("Mon");
            if (File.Exists(file))
                dt.ReadXml(file);
            return dt;
        }

        /// <summary>An app-relative path (~/...) in the site's folder, or under the program's folder outside a site.</summary>
        private static string DuongDan(string path)
        {
            if (!path.StartsWith("~"))
                return Path.GetFullPath(path);
            // Only inside a site: on Mono, touching System.Web's runtime elsewhere swaps the program's configuration for web.config.
            if (AppDomain.CurrentDomain.GetData(".appPath") != null)
                return HostingEnvironment.MapPath(path) ?? HttpContext.Current.Server.MapPath(path);
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('~', '/').Replace('/', Path.DirectorySeparatorChar));
        }

        public static int GetMaxMonId()
        {
            using (DanhMucDataContext db = new DanhMucDataContext())
            {
                return db.DMMonAn_dms.Max(m => (int?)m.MonAnId) ?? 0;
            }
        }

        /// <summary>The bought items for a purchase slip: "Mã", "Tên", "Lượng" and "Tiền" (the last two "0").</summary>
        public static DataTable GetHangMua()
        {
            using (DanhMucDataContext db = new DanhMucDataContext())
            {
                DataTable dt = new DataTable("HangMua");
                dt.Columns.Add("Mã");
                dt.Columns.Add("Tên");
                dt.Columns.Add("Lượng");
                dt.Columns.Add("Tiền");
                foreach (DMMonAn_dm m in db.DMMonAn_dms.Where(m => m.MuaBan.StartsWith("M")).OrderBy(m => m.TenMonAn))
                {
                    dt.Rows.Add(m.MonAnId.ToString(), m.TenMonAn, "0", "0");
                }
                return dt;
            }
        }

        /// <summary>The tables of the user's areas (only those with guests when coKhach), for combo boxes (BanId, TenBan).</summary>
        public static List<BanAn> GetBanAn(string userName, bool coKhach = false)
        {
            return GetBanAnToList(userName).Where(b => b.CoKhach || !coKhach).ToList();
        }

        public static List<BanAn> GetBanAnToList(string userName)
        {
            using (DanhMucDataContext db = new DanhMucDataContext())
            {
                List<DMBan_dm> ban = BanCuaNguoiDung(db, userName);
                List<string> ids = ban.Select(b => b.BanId).ToList();
                HashSet<string> daIn = new HashSet<string>(db.GetTable<PhieuTinhTien_tt>()
                    .Where(p => !p.DaTinhTien && p.DaInPhieu && ids.Contains(p.BanId)).Select(p => p.BanId));
                return ban.Select(b => new BanAn { BanId = b.BanId, TenBan = b.TenBan, CoKhach = b.CoKhach, GoiTinhTien = b.GoiTinhTien, DaInPhieu = daIn.Contains(b.BanId) }).ToList();
            }
        }

        /// <summary>The tables of the user's areas that asked for their bill.</summary>
        public static List<BanAn> GetBanYCTTToList(string userName)
        {
            return GetBanAnToList(userName).Where(b => b.GoiTinhTien).ToList();
        }

        private static List<DMBan_dm> BanCuaNguoiDung(DataContext db, string userName)
        {
            var q = from nv in db.GetTable<KhuVucNhanVien_pk>()
                    join kb in db.GetTable<KhuVucBan_pk>() on nv.KhuVucId equals kb.KhuVucId
                    join b in db.GetTable<DMBan_dm>() on kb.BanId equals b.BanId
                    where nv.UserName == userName
                    select b;
            return q.ToList().Distinct().OrderBy(b => b.BanId).ToList();
        }

        public static List<string> GetKhuVucToList(string userName)
        {
            using (PhanKhuDbDataContext db = new PhanKhuDbDataContext())
            {
                return db.KhuVucNhanVien_pks.Where(k => k.UserName == userName).Select(k => k.KhuVucId).ToList();
            }
        }

        /// <summary>The table's area id, "" when it is in none.</summary>
        public static string GetKhuVuc(string banId)
        {
            using (PhanKhuDbDataContext db = new PhanKhuDbDataContext())
            {
                return db.KhuVucBan_pks.Where(k => k.BanId == banId).Select(k => k.KhuVucId).OrderBy(k => k).FirstOrDefault() ?? "";
            }
        }

        /// <summary>The table's open bill is printed.</summary>
        public static bool getBanDaInPhieu(string banId)
        {
            using (PhieuTinhTienDataContext db = new PhieuTinhTienDataContext())
            {
                return db.PhieuTinhTien_tts.Any(p => p.BanId == banId && !p.DaTinhTien && p.DaInPhieu);
            }
        }

        /// <summary>Days left until the registration expires; negative when it has passed or there is none (or it cannot be read).</summary>
        public static int hetHan()
        {
            try
            {
                DataTable dt = getNgayDangKy();
                DateTime ngay;
                if (dt.Rows.Count == 0 || !DateTime.TryParseExact(dt.Rows[0]["GiaTri"].ToString().Trim(), "yyyy-MM-dd",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out ngay))
                    return -1;
                return (ngay.Date - DateTime.Today).Days;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>"" while licensed, else the message that stops an order.</summary>
        public static string kiemTraBanQuyen()
        {
            return hetHan() >= 0 ? "" : "Phần mềm chưa đăng ký hoặc đã hết hạn";
        }

        /// <summary>The registration row (Ten, GiaTri); empty when there is none.</summary>
        public static DataTable getNgayDangKy()
        {
            using (DanhMucDataContext db = new DanhMucDataContext())
            {
                DataTable dt = new DataTable("DangKy");
                dt.Columns.Add("Ten");
                dt.Columns.Add("GiaTri");
                foreach (CauHinh_dm c in db.CauHinh_dms.Where(c => c.Ten == TenDangKy))
                {
                    dt.Rows.Add(c.Ten, c.GiaTri);
                }
                return dt;
            }
        }

        public static bool setCauHinhBan(string value)
        {
            return LuuCauHinh("Ban", value);
        }

        public static bool setCauHinhResetBan(string value)
        {
            return LuuCauHinh("ResetBan", value);
        }

        private static bool LuuCauHinh(string ten, string giaTri)
        {
            try
            {
                using (DanhMucDataContext db = new DanhMucDataContext())
                {
                    CauHinh_dm ch = db.CauHinh_dms.SingleOrDefault(c => c.Ten == ten);
                    if (ch == null)
                    {
                        ch = new CauHinh_dm { Ten = ten };
                        db.CauHinh_dms.InsertOnSubmit(ch);
                    }
                    ch.GiaTri = giaTri;
                    db.SubmitChanges();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
