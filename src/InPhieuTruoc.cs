/*
 * Queues one kitchen-ticket table per user in three locked dictionaries, one each for drinks,
 * breakfast and coffee, and also keeps a locked list of print-area names. The add methods copy the
 * incoming table and stamp the copy with a shared running number, so the take-first methods can
 * hand tables back in the order they arrived. ThemKgGhCh and ThemCoGhCh split one order into three
 * category tables through NhaHangSql.DataInBep and queue each table separately. InCheBien empties
 * the three queues one after another and prints each non-empty table as an XtraReport, sending it
 * to the printer named by the table's TableName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Data;
using DevExpress.XtraReports.UI;

namespace NhaHang
{
    public static class InPhieuTruoc
    {
        /// <summary>
        /// The capacity comes from the MaxUsers app setting and is parsed when the type
        /// initializes, so a missing or non-numeric value makes the first use of the class throw a
        /// TypeInitializationException.
        /// </summary>
        private static Dictionary<string, DataTable> ThucUong = new Dictionary<string, DataTable>(int.Parse(ConfigurationManager.AppSettings["MaxUsers"]));
        private static Dictionary<string,DataTable> DiemTam = new Dictionary<string,DataTable>(int.Parse(ConfigurationManager.AppSettings["MaxUsers"]));
        private static Dictionary<string, DataTable> Cafe = new Dictionary<string, DataTable>(int.Parse(ConfigurationManager.AppSettings["MaxUsers"]));
        /// <summary>
        /// list cac khu in phieu
        /// </summary>
        private static List<string> lKhuInPhieu = new List<string>();//khu 1 ,khu 2, khu 3
        /// <summary>Numbers the queued tables in the order they came, for the take-first methods.</summary>
        private static long thuTu;
        public static void ThemKhuIn(string KhuIn)
        {
            // TimKhu takes this same lock again, which works because Monitor locks are reentrant,
            // and holding the lock keeps the check and the add atomic so each name is stored at
            // most once.
            lock (lKhuInPhieu)
            {
                if (!TimKhu(KhuIn))//chi them khi chua co
                {
                    lKhuInPhieu.Add(KhuIn);
                }
            }
        }
        public static void XoaKhuIn(string KhuIn)
        {
            lock (lKhuInPhieu)
            {
                // Removing a name that is not in the list does nothing.
                lKhuInPhieu.Remove(KhuIn);
            }
        }
        public static bool TimKhu(string KhuIn)
        {
            lock (lKhuInPhieu)
            {
                if (lKhuInPhieu.Contains(KhuIn))
                    return true;
                else return false;
            }
        }
        /// <summary>
        /// A user with nothing queued is left alone, so calling this twice does no harm.
        /// </summary>
        public static void XoaUong(string user)
        {
            lock (ThucUong)
            {
                if (!ThucUong.ContainsKey(user))
                    return;
                ThucUong.Remove(user);
            }
        }
        public static void XoaAn(string user)
        {
            lock (DiemTam)
            {
                if (!DiemTam.ContainsKey(user))
                    return;
                DiemTam.Remove(user);
            }
        }
        public static void XoaCafe(string user)
        {
            lock (Cafe)
            {
                if (!Cafe.ContainsKey(user))
                    return;
                Cafe.Remove(user);
            }
        }
        public static void ThemUong(string user, DataTable data)
        {
            lock (ThucUong)
            {
                // The first table queued for a user wins, and later adds for that user are ignored
                // until the table is taken or removed.
                if (ThucUong.ContainsKey(user))
                    return;
                // The stamp is written on the copy, so the caller's table is never changed and
                // later edits to it do not reach the queue.
                DataTable dat = data.Copy();
                // The three queues share this counter but each uses its own lock, so the increment
                // must be atomic; for example, a drink add gets 1, a breakfast add gets 2 and the
                // next drink add gets 3, and each queue still sees its numbers rise.
                dat.ExtendedProperties["ThuTu"] = System.Threading.Interlocked.Increment(ref thuTu);
                ThucUong.Add(user, dat);
            }
        }
        public static void ThemAn(string user, DataTable data)
        {
            lock (DiemTam)
            {
                if (DiemTam.ContainsKey(user))
                    return;
                DataTable dat = data.Copy();
                dat.ExtendedProperties["ThuTu"] = System.Threading.Interlocked.Increment(ref thuTu);
                DiemTam.Add(user, dat);
            }
        }
        public static void ThemCafe(string user, DataTable data)
        {
            lock (Cafe)
            {
                if (Cafe.ContainsKey(user))
                    return;
                DataTable dat = data.Copy();
                dat.ExtendedProperties["ThuTu"] = System.Threading.Interlocked.Increment(ref thuTu);
                Cafe.Add(user, dat);
            }
        }
        //Lấy các món không ghi chú
        public static void ThemKgGhCh(string user, DataTable data)
        {
            try
            {
                // Each category sits in its own try block, so a failure in one still lets the
                // others be queued, and the failed category just queues nothing for this user.
                DataTable dTamThucUongKgGhCh = NhaHangSql.DataInBep.getDataThucUongKgGhCh(data);
                ThemUong(user, dTamThucUongKgGhCh);
            }
            catch { }
            try
            {
                DataTable dTamDiemTamKgGhCh = NhaHangSql.DataInBep.getDataDiemTamKgGhCh(data);
                ThemAn(user, dTamDiemTamKgGhCh);
            }
            catch { }
            try
            {
                DataTable dTamCafeKgGhCh = NhaHangSql.DataInBep.getDataCafeKgGhCh(data);
                ThemCafe(user, dTamCafeKgGhCh);
            }
            catch { }
        }
        //lay mon co ghi chu
        public static void ThemCoGhCh(string user, DataTable data)
        {
            try
            {
                // Because the add methods skip users who are already queued, a category that
                // ThemKgGhCh has already queued for this user is not replaced here until that
                // entry has been taken.
                DataTable dTamThucUongCoGhCh = NhaHangSql.DataInBep.getDataThucUongCoGhCh(data);
                ThemUong(user, dTamThucUongCoGhCh);
            }
            catch { }
            try
            {
                DataTable dTamDiemTamCoGhCh = NhaHangSql.DataInBep.getDataDiemTamCoGhCh(data);
                ThemAn(user, dTamDiemTamCoGhCh);
            }
            catch { }
            try
            {
                DataTable dTamCafeCoGhCh = NhaHangSql.DataInBep.getDataCafeCoGhCh(data);
                ThemCafe(user, dTamCafeCoGhCh);
            }
            catch { }

        }
        //Tim user
        public static bool TimUong(string user)
        {
            // Each queue is locked on itself by every method that reads or changes it.
            lock (ThucUong)
            {
                if (ThucUong.ContainsKey(user))
                    return true;
            }
            return false;
        }
        public static bool TimAn(string user)
        {
            lock (DiemTam)
            {
                if (DiemTam.ContainsKey(user))
                    return true;
            }
            return false;
        }
        public static bool TimCafe(string user)
        {
            lock (Cafe)
            {
                if (Cafe.ContainsKey(user))
                    return true;
            }
            return false;
        }
        //Tim số lượng
        public static int SoLuongUong()
        {
            // The count is read under the queue's lock so that it matches a finished add or take.
            lock (ThucUong)
                return ThucUong.Count;
        }
        public static int SoLuongAn()
        {
            lock (DiemTam)
                return DiemTam.Count;
        }
        public static int SoLuongCafe()
        {
            lock (Cafe)
                return Cafe.Count;
        }

        //Get First
        public static DataTable getUongFirst()
        {
            lock (ThucUong)
            {
                if (ThucUong.Count == 0)
                    return null;
                // "First" is the table queued earliest, by the number its add gave it.
                var first = ThucUong.OrderBy(x => (long)x.Value.ExtendedProperties["ThuTu"]).First();
                // The key is kept so the entry can be removed under the same lock, which means two
                // callers can never get the same table; with stamps 7 and 4, the table stamped 4
                // is returned.
                string key = first.Key;
                DataTable kq = first.Value;
                ThucUong.Remove(key);
                return kq;
            }
        }
        public static DataTable getAnFirst()
        {
            lock (DiemTam)
            {
                if (DiemTam.Count == 0)
                    return null;
                var first = DiemTam.OrderBy(x => (long)x.Value.ExtendedProperties["ThuTu"]).First();
                string key = first.Key;
                DataTable kq = first.Value;
                DiemTam.Remove(key);
                return kq;
            }
        }
        public static DataTable getCafeFirst()
        {
            lock (Cafe)
            {
                if (Cafe.Count == 0)
                    return null;
                var first = Cafe.OrderBy(x => (long)x.Value.ExtendedProperties["ThuTu"]).First();
                string key = first.Key;
                DataTable kq = first.Value;
                Cafe.Remove(key);
                return kq;
            }
        }

        //In phiếu chế biến: phiếu có món in ở máy in mang tên bếp, phiếu rỗng chỉ lấy ra
        public static void InCheBien()
        {
            // The flag is cleared before the queues are emptied.
            global.CheBien = false;
            // All queued drink tables are printed first, then breakfast, then coffee.
            foreach (Func<DataTable> layPhieu in new Func<DataTable>[] { getUongFirst, getAnFirst, getCafeFirst })
            {
                // Taking continues until the queue returns null, so tables added while this loop
                // runs are printed in the same pass.
                for (DataTable phieu = layPhieu(); phieu != null; phieu = layPhieu())
                {
                    // An empty table has already been taken off its queue, so skipping it here
                    // throws it away without printing.
                    if (phieu.Rows.Count == 0)
                        continue;
                    XtraReport report = new XtraReport();
                    report.DataSource = phieu;
                    report.TitleLines.Add("PHIẾU CHẾ BIẾN");
                    using (ReportPrintTool pt = new ReportPrintTool(report))
                    {
                        // The table's name is used as the printer name, and the using block
                        // disposes the print tool after each ticket.
                        pt.Print(phieu.TableName);
                    }
                }
            }
        }
    }
}
