/*
 * Runs purchase entry: the goods list is loaded once per session into Session["DataMH"] and bound
 * to gvMonAn. Quantities and amounts typed on the client arrive through hiddenField, and
 * btChuyenPhieu saves them as a purchase slip. Viewing and saving first copy the hidden-field
 * values into the session table so they work on the latest entries.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using NhaHangSql;
using System.Data.OleDb;
using DevExpress.Data;
using DevExpress.Web;
using System.Web.UI.HtmlControls;

namespace NhaHang.MuaHang
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            gvMonAn.DataSource = Data;
            gvMonAn.DataBind();

        }
        /// <summary>
        /// Creates the session table on first use; it stays the same object until btChuyenPhieu or
        /// btXoa replaces it with a freshly loaded copy.
        /// </summary>
        private DataTable Data
        {
            get
            {
                DataTable dt = (DataTable)Session["DataMH"];
                if (dt == null)
                {
                    dt = XuLy.GetHangMua();
                    Session["DataMH"] = dt;
                }
                return dt;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }


        protected void btChuyenPhieu_Click(object sender, EventArgs e)
        {
            CapNhatGiaTriData();            

            // The result is treated as -1 for a data error, 0 for nothing to charge, and a
            // positive total otherwise.
            int tongTien = MuaHangSql.themPhieuMua(Data);
            if (tongTien != -1)
            {
                if (tongTien > 0)
                {
                    // After a successful save the table is reloaded, so the next slip starts from
                    // the clean list.
                    Session["DataMH"] = XuLy.GetHangMua();
                    gvMonAn.DataSource = Session["DataMH"];
                    gvMonAn.DataBind();
                    // The total appears in an alert after a 1250 ms delay.
                    Response.Write("<script type='text/javascript'>" + "setTimeout(function() {"
                          + "alert( '" + tongTien + "');},1250);" + "</script>");
                }
                else
                {
                    Response.Write("<script type='text/javascript'>" + "alert( 'Chưa có tiền') ;" + "</script>");
                }
            }
            else
            {
                Response.Write("<script type='text/javascript'>" + "alert( 'Có lỗi về dữ liệu' ) ;" + "</script>");
            }
            
        }


        /// <summary>
        /// Hidden-field entries are keyed "key" plus the row's Mã and hold "quantity;amount". For
        /// example, key12 = "3;45000" sets Lượng to 3 and Tiền to 45000 on the row whose Mã is 12.
        /// Rows without an entry keep their values.
        /// </summary>
        void CapNhatGiaTriData()
        {
            for (int i = 0; i < Data.Rows.Count; i++)
            {
                string monAn = "key" + Data.Rows[i]["Mã"].ToString();
                if (hiddenField.Contains(monAn))
                {
                    string[] gias = System.Convert.ToString(hiddenField[monAn]).Split(';');
                    Data.Rows[i]["Lượng"] = gias[0];
                    Data.Rows[i]["Tiền"] = gias[1];
                }
            }
            gvMonAn.DataBind();
            // Clearing stops the same client values from being applied again on a later postback.
            hiddenField.Clear();
        }

        protected void btXem_Click(object sender, EventArgs e)
        {
            CapNhatGiaTriData();
            // Sorts on quantity descending and name ascending, then returns the grid to its first
            // page scrolled to the top.
            gvMonAn.SortBy(gvMonAn.Columns["Lượng"], ColumnSortOrder.Descending);
            gvMonAn.SortBy(gvMonAn.Columns["Tên"], ColumnSortOrder.Ascending);
            gvMonAn.PageIndex = 0;
            gvMonAn.ScrollToVisibleIndexOnClient = 0;
           	

        }

     
        protected void btXoa_Click(object sender, EventArgs e)
        {
            Session["DataMH"] = XuLy.GetHangMua();
            gvMonAn.DataSource = Session["DataMH"];
            gvMonAn.DataBind();
            // Redirecting to the same URL ends this response and reloads the page without the
            // posted form state.
            Response.Redirect(Request.RawUrl, true);
        }

        protected void gvMonAn_CustomJSProperties(object sender, ASPxGridViewClientJSPropertiesEventArgs e)
        {
            // Exposes the grid's edit state to client script as cpIsEditing.
            e.Properties["cpIsEditing"] = gvMonAn.IsEditing;
        }

        protected void gvMonAn_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
        {
            if (e.RowType == GridViewRowType.Data)
            {
                e.Row.Height = System.Web.UI.WebControls.Unit.Pixel(150);
            }
        }

        protected void gvMonAn_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            if (e.RowType != GridViewRowType.Data) return;
            // The quantity is compared as text, so any value not exactly "0" is highlighted.
            if (e.GetValue("Lượng").ToString() != "0")
            {
                e.Row.BackColor = System.Drawing.Color.Blue;
                e.Row.ForeColor = System.Drawing.Color.Yellow;
            }
        }

    }
}
