/*
 * Backs the ordering screen. Page events bind the menu grid and an empty extra-items grid and
 * record whether the user has the truongnhom role. Static WebMethods serve the page script: orders
 * arrive as pipe-separated strings that StringToData turns into rows, and the send methods check
 * print state, kiemTraBanQuyen, quantities and the InPhieuTruoc lookups before writing through
 * TinhTien. Polling methods return data only when a per-user or per-area entry is found, and then
 * remove that entry so each change is handed out once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using DevExpress.XtraPrinting;
using NhaHangSql;
using System.Web.Security;
using System.Web.Services;
using System.Xml.XPath;
using System.Runtime.CompilerServices;

namespace NhaHang.BanHang
{
    public partial class banhang : System.Web.UI.Page
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy, so the value yeuCauTT stores means
        /// something only within that call.
        /// </summary>
        [ThreadStatic]
        public static string PhieuInfo;
        /// <summary>
        /// Binds both grids on every request, postbacks included, before view state and events are
        /// processed.
        /// </summary>
        protected void Page_Init(Object sender, EventArgs e)
        {
            grv.DataSource = XuLy.GetMonAnSql();
            grv.DataBind();
            DataTable dt1 = new DataTable();
            dt1.Columns.Add("Ma"); dt1.Columns.Add("Ten");
            // NewRow creates a row that is never added, so gvThemBot binds four text columns and
            // no rows.
            dt1.Columns.Add("SoLuong"); dt1.Columns.Add("GhiChu");dt1.NewRow();
            gvThemBot.DataSource = dt1;
            gvThemBot.DataBind();
        }
        public bool ktTruongNhom;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Reset on every request, then set if any of the user's roles, trimmed and
            // lower-cased, equals truongnhom.
            ktTruongNhom = false;
            foreach (string role in Roles.GetRolesForUser())
            {
                if (role.Trim().ToLower() == "truongnhom")
                {
                    ktTruongNhom = true;
                }
            }
            ClientTarget = "uplevel";       
            // Only the first GET sets the label visible; on postbacks its state comes back from
            // view state.
            if (!IsPostBack && XuLy.hetHan() < 0)
            {
                    lbHetHanASP.Visible = true;           
            }
        }
        protected void grv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                switch (e.Row.RowType)
                {
                    case DataControlRowType.DataRow:
                        // Assumes the label is the second control in cell 2. A wrong index or type
                        // throws, and the empty catch then skips the click handler and styling for
                        // that row.
                        Label lb = (Label)e.Row.Cells[2].Controls[1];
                        if (lb != null)
                        {
                            lb.Attributes.Add("onclick", "setSL_All('" + e.Row.Cells[2].ClientID + "')");
                        }
                        string style1 = "border-left:1px solid red;width:1px;color:#FFFFFF;font-size:1px;padding:0px";
                        string style2 = "border-left:1px solid blue;border-right:1px solid red;width:50px;padding:0px";
                        e.Row.Cells[0].Attributes.Add("style", style1);
                        e.Row.Cells[2].Attributes.Add("style", style2);
                        break;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds rows of Mã, Lượng and Ban from code|quantity pairs, or from code|quantity|note
        /// triples when ghiChu is true. For example "A1|2|B3|1|" splits into five parts, mon is 4,
        /// and i takes 0 and 2, giving rows (A1,2) and (B3,1).
        /// </summary>
        public static DataTable StringToData(string maMon,string banId,bool ghiChu)
        {
            string[] mons = maMon.Split('|');
            // Using the count minus one skips a trailing empty part. An empty string gives no
            // rows, and a group cut short at the end reads an empty part or throws
            // IndexOutOfRangeException.
            int mon = mons.Length - 1;
            DataTable tbl = new DataTable();
            tbl.Columns.Add("Mã"); tbl.Columns.Add("Lượng"); tbl.Columns.Add("Ban");
            if (!ghiChu)
            {
                for (int i = 0; i < mon; i += 2)
                {
                    DataRow dr1 = tbl.NewRow();
                    dr1["Mã"] = mons[i]; dr1["Lượng"] = mons[i + 1];
                    dr1["Ban"] = banId;
                    tbl.Rows.Add(dr1);
                }
            }
            else
            {
                tbl.Columns.Add("GhiChu");
                for (int i = 0; i < mon; i += 3)
                {
                    DataRow dr1 = tbl.NewRow();
                    dr1["Mã"] = mons[i]; dr1["Lượng"] = mons[i + 1];
                    dr1["Ban"] = banId; dr1["GhiChu"] = mons[i + 2];
                    tbl.Rows.Add(dr1);
                }
            }
            return tbl;
        }
        #region Web Services
        [WebMethod]
        public static string logoutUS()
        {
            FormsAuthentication.SignOut();
            return "";
        }
        /// <summary>
        /// Returns an empty string on success or a message at the first failed check. It stops on a
        /// printed ticket, on text from kiemTraBanQuyen, on a quantity check result below zero or
        /// equal to 2, or when any InPhieuTruoc lookup is true for the user. Otherwise it writes,
        /// submits, sets global.CheBien and, when InBep is "1", hands dt to ThemKgGhCh.
        /// </summary>
        [WebMethod]
        public static string chuyenPhieuKgGhiChu(string monGoi, string banId)
        {
            string userName = HttpContext.Current.User.Identity.Name;
            if (XuLy.getBanDaInPhieu(banId))
                return "Đã in phiếu"; //Không nên in khi đã in phiếu
            string checker = XuLy.kiemTraBanQuyen();
            if (checker != "")
                return checker;
            DataTable dt = StringToData(monGoi,banId, false);
            // Each check calls KiemTraSoLuong again on the same table, and the else branch calls
            // it a third time without using the result.
            if (TinhTien.KiemTraSoLuong(dt, banId) < 0)
                return "Số lượng âm";
            if (TinhTien.KiemTraSoLuong(dt, banId) == 2)
                return "Có lỗi CSDL";
            else
                TinhTien.KiemTraSoLuong(dt, banId);
            #region Kiem tra may in
            if (
                InPhieuTruoc.TimUong(userName) ||
                InPhieuTruoc.TimAn(userName)
                || InPhieuTruoc.TimCafe(userName)
                )
                return "Có lỗi Máy In";
            #endregion
            try
            {
                PhieuTinhTienDataContext db = new PhieuTinhTienDataContext();
                // The sixth argument is false here and true in chuyenPhieuCoGhiChu, matching
                // whether StringToData added a GhiChu column.
                TinhTien.themTinhTienDayDu(db, dt, banId, "NVThuNgan", userName, false, false);
                TinhTien.updateUuTien(db, dt);
                db.SubmitChanges();
                // Set only after SubmitChanges returns, so the flag is never raised for a failed
                // save.
                global.CheBien = true;
                if (ConfigurationManager.AppSettings["InBep"] == "1")
                    InPhieuTruoc.ThemKgGhCh(userName, dt);
                return "";
            }
            catch (Exception ex)
            {
                return "Error CSDL \n" + ex.Message;
            }
        }
        /// <summary>
        /// Same steps as chuyenPhieuKgGhiChu for triples with notes. Here KiemTraSoLuong runs once
        /// and its result is reused, and a save failure returns fixed text without the exception
        /// message.
        /// </summary>
        [WebMethod]
        public static string chuyenPhieuCoGhiChu(string monGoi, string banId)
        {
            string userName = HttpContext.Current.User.Identity.Name;
            if (XuLy.getBanDaInPhieu(banId))
                return "Đã in phiếu"; //Không nên in khi đã in phiếu
            string checker = XuLy.kiemTraBanQuyen();
            if (checker != "")
                return checker;
            DataTable dt = StringToData(monGoi,banId, true);
            int value = TinhTien.KiemTraSoLuong(dt, banId);
            if (value < 0)
                return "Số lượng âm";
            if (value == 2)
                return "Có lỗi CSDL";
            #region Kiem tra may in
            if (
                InPhieuTruoc.TimUong(userName) ||
                InPhieuTruoc.TimAn(userName)
                || InPhieuTruoc.TimCafe(userName)
                )
                return "Có lỗi Máy In";
            #endregion
            try
            {
                PhieuTinhTienDataContext db = new PhieuTinhTienDataContext();
                TinhTien.themTinhTienDayDu(db, dt, banId, "NVThuNgan", userName, true, false);
                TinhTien.updateUuTien(db, dt);
                db.SubmitChanges();
                global.CheBien = true;
                if (ConfigurationManager.AppSettings["InBep"] == "1")
                    InPhieuTruoc.ThemCoGhCh(userName, dt);
                return "";
            }
            catch
            {
                return "Có lỗi CSDL";
            }
        }
        /// <summary>
        /// Any exception yields an empty string, the same result as no data.
        /// </summary>
        [WebMethod]
        public static string yeuCauTT(string msBan)
        {
            try
            {
                PhieuInfo = TinhTien.getPhieuTT(TinhTien.xacDinhPhieuId(msBan));
                return PhieuInfo;
            }
            catch (Exception)
            {                
            }
            return "";
        }
        [WebMethod]
        public static string goiTinhTien(string maban)
        {
            string userName=HttpContext.Current.User.Identity.Name;
            if (TinhTien.goiTinhTien(maban, true, userName) == false)
                return "Gọi tính tiền bàn " + maban + " KHÔNG thành công";
            global.TinhTien = true;
            InPhieuTruoc.ThemKhuIn(XuLy.GetKhuVuc(maban));
            return "";
        }
        /// <summary>
        /// Synchronized on a static method locks the banhang type, so inPhieu and sendSMS never run
        /// at once. A SoPhieu above zero refuses the call, and this method never resets it.
        /// </summary>
        [WebMethod]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string inPhieu(string ban)
        {
            if (global.SoPhieu > 0)
            {
                return "Phiếu trước chưa in xong";
            }
            try
            {
                int phieuId = TinhTien.xacDinhPhieuId(ban);
                if (TinhTien.updatePhieuChinh2(phieuId, 0, 0,0) == false)
                    return "KHÔNG Cập nhật được dữ liệu! ";
                // Set only after updatePhieuChinh2 succeeds, so a failed update leaves SoPhieu
                // unchanged.
                global.SoPhieu = phieuId;
                global.TinhTien = true;
                return "Thành công";

            }
            catch (Exception)
            {
                return "In KHÔNG thành công";
            }
        }
        [WebMethod]
        public static List<BanAn> getBanAn()
        {
            string userName = HttpContext.Current.User.Identity.Name;
            try
            {
                // The list is built before the entry is removed. If building throws, the entry
                // stays and the next poll tries again; null means no entry or an error.
                if (CapNhatBanAn.TimThanhVien(userName))
                {
                    List<BanAn> listBanAn = new List<BanAn>(XuLy.GetBanAnToList(userName));
                    CapNhatBanAn.XoaThanhVien(userName);
                    return listBanAn;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }

        }
        [WebMethod]
        public static List<BanAn> getBanYCTT()
        {
            string userName = HttpContext.Current.User.Identity.Name;
            try
            {
                bool flag = false;
                string value = "";
                // Stops at the first of the user's areas that TimKhu finds. Only that area is
                // removed afterwards, so others are picked up on later polls.
                foreach (string maKhu in XuLy.GetKhuVucToList(userName))
                {
                    if (InPhieuTruoc.TimKhu(maKhu))
                    {
                        flag = true;
                        value = maKhu;
                        break;
                    }
                }
                if (flag)
                {
                    List<BanAn> listBanAn = new List<BanAn>(XuLy.GetBanYCTTToList(userName));
                    InPhieuTruoc.XoaKhuIn(value);
                    return listBanAn;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }

        }
        [WebMethod]
        public static List<BanAn> getBanYCTT_Pageload()
        {
            string userName = HttpContext.Current.User.Identity.Name;
            try
            {
                return new List<BanAn>(XuLy.GetBanYCTTToList(userName));
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// This method and getBanAnChuyen return the user's tables without checking or clearing
        /// CapNhatBanAn, or null on error.
        /// </summary>
        [WebMethod]
        public static List<BanAn> getBanAnLanDau()
        {
            try
            {
                return new List<BanAn>(XuLy.GetBanAnToList(HttpContext.Current.User.Identity.Name));
            }
            catch (Exception)
            {
            }
            return null;
        }
        [WebMethod]
        public static List<BanAn> getBanAnChuyen()
        {
            try
            {
                return new List<BanAn>(XuLy.GetBanAnToList(HttpContext.Current.User.Identity.Name));
            }
            catch (Exception)
            {
            }
            return null;
        }
        [WebMethod]
        public static string getThongBao()
        {
            string userName = HttpContext.Current.User.Identity.Name;
            try
            {
                // The shared global.ThongBao text goes to each user once, tagged with their name,
                // because their entry is removed here.
                if (ThongBao.TimThanhVien(userName))
                {
                    ThongBao.XoaThanhVien(userName);
                    return global.ThongBao + " (" + userName + ")";
                }
                return "";
            }
            catch (Exception)
            {
            }
            return "";
        }
        [WebMethod]
        public static string chuyenBan(string banChuyen, string banNhan)
        {
            // Both tables are checked first, so a printed ticket on either side blocks the move.
            if (XuLy.getBanDaInPhieu(banChuyen))
                return "Đã in phiếu"; //Không nên chuyển bàn khi đã in phiếu
            if (XuLy.getBanDaInPhieu(banNhan))
                return "Đã in phiếu"; //Không nên chuyển bàn khi đã in phiếu
            try
            {
                if (TinhTien.chuyenTinhTienDayDu(TinhTien.xacDinhPhieuId(banChuyen),banChuyen, banNhan) == true)
                    return "";
                return "Có lỗi";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// The rows all carry BanDich in Ban. Negated copies are written for BanNguon and the
        /// originals for BanDich on one context, and one SubmitChanges at the end saves both. For
        /// example "M1|2|" records -2 of M1 at the source and 2 at the target.
        /// </summary>
        [WebMethod]
        public static string chuyenMon(string maMon, string BanNguon, string BanDich)
        {
            string userName = HttpContext.Current.User.Identity.Name;
            DataTable table1 = StringToData(maMon, BanDich, false);
            PhieuTinhTienDataContext db=new PhieuTinhTienDataContext();
            DataTable tbl = table1.Copy();
            foreach (DataRow r in table1.AsEnumerable())
            {
                // Negation prefixes "-" to the text. tbl was copied before this loop, so it keeps
                // the positive values.
                r["Lượng"] = "-" + r["Lượng"];
            }
            if (TinhTien.KiemTraSoLuong(table1, BanNguon) < 0)
                return "Số lượng âm";
            if (TinhTien.KiemTraSoLuong(table1, BanNguon) == 2)
                return "Có lỗi CSDL";
            else
                TinhTien.KiemTraSoLuong(table1, BanNguon);
            try
            {
                TinhTien.themTinhTienDayDu(db,table1, BanNguon,"NVThuNgan",userName, false,true);
            }
            catch
            {
                return "Có lỗi CSDL";
            }
            // The target check looks only for a result below zero, not for 2.
            if (TinhTien.KiemTraSoLuong(tbl, BanDich) < 0)
                return "Số lượng âm";
            try
            {
                TinhTien.themTinhTienDayDu(db,tbl, BanDich,"NVThuNgan",userName,false, true);
                db.SubmitChanges();
                return "";
            }
            catch
            {
                return "Có lỗi CSDL";
            }

        }
        [WebMethod]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string sendSMS(string noidung)
        {
            string userName = HttpContext.Current.User.Identity.Name;
            try
            {
                // Appends with " | " and then adds the sender. Sending "a" and then "b" as user u
                // leaves "a (u) | b (u)".
                if (string.IsNullOrEmpty(global.ThongBaoThuNgan))
                {
                    global.ThongBaoThuNgan = noidung;
                }
                else
                    global.ThongBaoThuNgan = global.ThongBaoThuNgan + " | " + noidung;
                global.ThongBaoThuNgan = global.ThongBaoThuNgan + " (" + userName + ")";
            }
            catch
            {
                return "Có lỗi";
            }
            return "Đã gửi";
        }
        [WebMethod]
        public static string updateMon()
        {
            string userName = HttpContext.Current.User.Identity.Name;
            // Hands the user's pending CapNhat.Mon text out once and removes the entry; returns an
            // empty string when the user has none.
            if (CapNhat.Mon.TimThanhVien(userName))
            {
                string xmlTh = CapNhat.Mon.getNoiDung(userName);
                CapNhat.Mon.XoaThanhVien(userName);
                return xmlTh;
            }
            return "";
        }
        #endregion
    }
}
