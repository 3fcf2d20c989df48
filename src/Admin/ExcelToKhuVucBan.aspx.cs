/*
 * Imports pasted spreadsheet rows as KhuVucBan_pk pairs of KhuVucId and BanId. As in the other
 * import pages, the first load shows a sample grid, and a reload binds the text posted in
 * ClipboardContent after DataMapper parses it. Sending differs in one way:
 * LamSachDuLieu.XoaSachKhuVucBan first runs on the same PhieuKhuDbDataContext. Then each row with
 * both cells filled is queued, everything is submitted, and the grid is blanked.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NhaHangSql;

namespace NhaHang.Admin
{
    public partial class ExcelToKhuVucBan : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PopulateGrid();
            }
        }

        /// <summary>
        /// The sample rows show the column order, area id then table id; they are bound, not
        /// stored.
        /// </summary>
        private void PopulateGrid()
        {            
                System.Collections.Generic.List<KhuVucBan> data = new System.Collections.Generic.List<KhuVucBan>();
                data.Add(new KhuVucBan { KhuVucId = "KhuVucId", BanId = "BanId"});
                data.Add(new KhuVucBan { KhuVucId = "......", BanId = "......"});
                
                GridView1.DataSource = data;
                GridView1.DataBind();
        }
        protected void ReloadCtl_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ClipboardContent.Value))
            {
                GridView1.DataSource = DataMapper.GetDataTable(ClipboardContent.Value, true);
                GridView1.DataBind();
                lblMsg.Text = "";
            }
        }
        protected void btnSend_Click(object sender, EventArgs e)
        {
            lblMsg.Text = "";
            PhanKhuDbDataContext db = new PhanKhuDbDataContext();
            try
            {
                // This runs on the same data context before any insert is queued, so its work
                // comes first in every send, even when no grid row turns out to be valid.
                LamSachDuLieu.XoaSachKhuVucBan(db);
                foreach (GridViewRow gvr in GridView1.Rows)
                {
                    // Cells are HTML-decoded because bound text is rendered encoded. Only rows
                    // with both ids non-empty are queued.
                    string khuId = Server.HtmlDecode(gvr.Cells[0].Text.Trim());
                    string banId = Server.HtmlDecode(gvr.Cells[1].Text.Trim());
                    if (!string.IsNullOrEmpty(khuId) && !string.IsNullOrEmpty(banId))
                    {
                        KhuVucBan_pk m = new KhuVucBan_pk();
                        m.KhuVucId = khuId;m.BanId = banId;
                        db.KhuVucBan_pks.InsertOnSubmit(m);
                    }
                }
                // A single SubmitChanges sends all queued inserts. XoaGrid runs only when it
                // returns, so after a failure the pasted rows stay on screen for another attempt.
                db.SubmitChanges();
                XoaGrid();
                lblMsg.Text = "Thanh cong";
            }
            catch (Exception ex)
            {
                // The exception message is appended so the cause shows in the label.
                lblMsg.Text = "Khong Thanh cong: " + ex.Message;
            }
        }
        /// <summary>
        /// Blanks every cell in place instead of rebinding; the row count is unchanged.
        /// </summary>
        private void XoaGrid()
        {
            foreach (GridViewRow gvr in GridView1.Rows)
            {
                int i = gvr.Cells.Count;
                for (int j = 0; j < i; j++)
                {
                    gvr.Cells[j].Text = "";
                }
            }
        }
        protected void btnXoaNoiDung_Click(object sender, EventArgs e)
        {
            lblMsg.Text = "";
            XoaGrid();
        }
    }
}
