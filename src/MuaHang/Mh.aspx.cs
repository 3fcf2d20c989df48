/*
 * Runs purchase entry with a plain GridView that is bound to a fresh goods list on every request.
 * Its cells get client click handlers, and the static page method chuyenPhieu receives the entered
 * lines from script and saves them as a purchase slip.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NhaHangSql;
using System.Data;
using System.Web.Services;

namespace NhaHang.MuaHang
{
    public partial class Mh : System.Web.UI.Page
    {
        /// <summary>
        /// Static, so a single value is shared by every request and user of the application.
        /// </summary>
        public static string thongtinPhieu;
        public static String CurrentUser;

        protected void Page_Init(object sender, EventArgs e)
        {
            GridView1.DataSource =  XuLy.GetHangMua();
            GridView1.DataBind();
 
        }
        protected void Page_Load(object sender, EventArgs e)
        {
           

        }

       
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try 
            {
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                    break;
                case DataControlRowType.DataRow:
                    // Controls[1] of cells 2 and 3 is cast to Label. If a cell lacks such a
                    // control, the exception is swallowed below and the row skips its handlers and
                    // sizing.
                    Label l1 = (Label)e.Row.Cells[2].Controls[1];
                    if (l1 != null)
                    {
                        l1.Attributes.Add("onclick", "setSL_Chon('" + e.Row.Cells[2].ClientID  + "')");
                    }

                    Label l2 = (Label)e.Row.Cells[3].Controls[1];
                    if (l2 != null)
                    {
                        l2.Attributes.Add("onclick", "setSL_000('" + e.Row.Cells[3].ClientID + "')");
                    }
                    e.Row.Style.Add("height", "50px");
                    e.Row.Cells[0].Style.Add("width", "1px");
                    e.Row.Cells[0].Style.Add("font-Size", "1px");
                    e.Row.Cells[1].Style.Add("width", "50%");
                    e.Row.Cells[2].Style.Add("width", "19%");
                    e.Row.Cells[3].Style.Add("width", "30%");
                    break;
                case DataControlRowType.Pager:
                    break;
                default:
                    break;
            }
             }
            catch { }
        }

        [WebMethod]
        public static String chuyenPhieu(String monGoi)
        {
            try
            {
                String[] dichuyen = monGoi.Split('|');
                int index = dichuyen.Length-1;
                DataTable dt = new DataTable();
                dt.Columns.Add("Mã");
                dt.Columns.Add("Lượng");
                dt.Columns.Add("Tiền");

                for (int i = 0; i < index; i+=3)
                {
                    DataRow r  = dt.NewRow();
                    r["Mã"] = dichuyen[i];
                    r["Lượng"] = dichuyen[i + 1];
                    r["Tiền"] = dichuyen[i + 2];
                    dt.Rows.Add(r);
                }
                int tongTien = MuaHangSql.themPhieuMua(dt);
                // The custom format groups digits with spaces, so 1234567 becomes "1 234 567".
                return "TỔNG TIỀN: " + tongTien.ToString("### ### ###");
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

    }
}
