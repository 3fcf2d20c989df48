using System;
using System.Collections.Generic;
using System.Linq;

namespace NhaHangSql
{
    /// <summary>Messages waiting for each user, in memory; InsertAll queues one for every user in aspnet_Users.</summary>
    public class HangDoiThongBao
    {
        private readonly Dictionary<string, List<string>> ds = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        public void InsertAll(string noidung)
        {
            Them(noidung, false);
        }

        /// <summary>Marks every user, as a flag (one entry at most).</summary>
        internal void DatCo()
        {
            Them("1", true);
        }

        private void Them(string noidung, bool co)
        {
            List<string> users;
            try
            {
                using (aspnetdbDataContext db = new aspnetdbDataContext())
                {
                    users = db.aspnet_Users.Select(u => u.UserName).ToList();
                }
            }
            catch (Exception)
            {
                return; // a notice is not worth failing the change it tells of
            }
            lock (ds)
            {
                foreach (string u in users)
                {
                    List<string> l;
                    if (!ds.TryGetValue(u, out l))
                        ds[u] = l = new List<string>();
                    if (!co || l.Count == 0)
                        l.Add(noidung);
                }
            }
        }

        public bool TimThanhVien(string user)
        {
            lock (ds)
            {
                return user != null && ds.ContainsKey(user);
            }
        }

        /// <summary>The user's messages in order, one a line; "" when none.</summary>
        public string getNoiDung(string user)
        {
            lock (ds)
            {
                List<string> l;
                return user != null && ds.TryGetValue(user, out l) ? string.Join("\n", l) : "";
            }
        }

        public void XoaThanhVien(string user)
        {
            lock (ds)
            {
                if (user != null)
                    ds.Remove(user);
            }
        }
    }

    /// <summary>Changes of the items for the ordering pages ("ThemMoi|name|id", "Xoa|id", "id|name").</summary>
    public static class CapNhat
    {
        public static readonly HangDoiThongBao Mon = new HangDoiThongBao();
    }

    /// <summary>
    /// A per-user flag raised for every user at once; each class T below keeps its own:
    /// CapNhatBanAn (the table states changed since the user last read them) and ThongBao (a notice
    /// from the cashier is waiting; its text is the site's global.ThongBao).
    /// </summary>
    public abstract class CoTheoNguoiDung<T>
    {
        private static readonly HangDoiThongBao co = new HangDoiThongBao();

        public static void InsertAll()
        {
            co.DatCo();
        }

        public static bool TimThanhVien(string user)
        {
            return co.TimThanhVien(user);
        }

        public static void XoaThanhVien(string user)
        {
            co.XoaThanhVien(user);
        }
    }

    public sealed class CapNhatBanAn : CoTheoNguoiDung<CapNhatBanAn> { }

    public sealed class ThongBao : CoTheoNguoiDung<ThongBao> { }

    /// <summary>A table as the ordering page shows it (serialized to JSON).</summary>
    public class BanAn
    {
        public string BanId { get; set; }
        public string TenBan { get; set; }
        public bool CoKhach { get; set; }
        public bool GoiTinhTien { get; set; }
        /// <summary>The table's open bill is printed.</summary>
        public bool DaInPhieu { get; set; }
    }
}
