/*
 * Imports rows pasted from a spreadsheet as DMBan_dm records. On first load the grid shows a
 * two-row sample of the column order. ReloadCtl binds the text posted in the ClipboardContent
 * hidden field, after DataMapper.GetDataTable has parsed it. btnSend reads the first two cells of
 * each rendered row, queues one insert per complete pair on a DanhMucDataContext, submits them and
 * blanks the grid; btnXoaNoiDung only blanks it.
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
    public partial class ExcelToBan : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PopulateGrid();
            }
        }

        /// <summary>
        /// These rows only show the expected order, id first and name second, and they are bound on
        /// first load, not saved.
        /// </summary>
        private void PopulateGrid()
        {            
                System.Collections.Generic.List<DanhMucBan> data = new System.Collections.Generic.List<DanhMucBan>();
                data.Add(new DanhMucBan { SoBan = "BanId", TenBan = "Ten ban" });
                data.Add(new DanhMucBan { SoBan= "......", TenBan = "......" });
                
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
            DanhMucDataContext db = new DanhMucDataContext();
            try
            {
                foreach (GridViewRow gvr in GridView1.Rows)
                {
                    // Cell text is HTML-decoded because bound fields render their values encoded.
                    // A row is kept only when both decoded values are non-empty.
                    string banId = Server.HtmlDecode(gvr.Cells[0].Text.Trim());
                    string sBan = Server.HtmlDecode(gvr.Cells[1].Text.Trim());
                    if (!string.IsNullOrEmpty(banId) && !string.IsNullOrEmpty(sBan))
                    {
                        DMBan_dm m = new DMBan_dm();
                        m.BanId = banId; m.TenBan = sBan;m.CoKhach=false;m.GoiTinhTien=false;
                        db.DMBan_dms.InsertOnSubmit(m);
                    }
                }
                // Every queued insert is sent by this one call. If anything throws, XoaGrid is
                // skipped, so the grid keeps its rows and the label shows only the failure text.
                db.SubmitChanges();
                XoaGrid();
                lblMsg.Text = "Thanh cong";
            }
            catch
            {
                lblMsg.Text = "Khong Thanh cong";
            }
        }
        /// <summary>
        /// Empties each cell's text in place rather than rebinding, so the rows remain but show
        /// nothing.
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
