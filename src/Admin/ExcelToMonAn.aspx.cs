/*
 * Imports pasted spreadsheet rows as DMMonAn_dm records with eight columns: id, name, unit, two
 * prices, a stock flag, a MuaBan code and an UuTien number. The first load binds two TestData
 * sample rows that show that order. ReloadCtl binds the parsed paste from ClipboardContent.
 * btnSend runs LamSachDuLieu.XoaSachMon on the context, then validates and queues each row,
 * submits once and blanks the grid.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NhaHangSql;

namespace NhaHang.Admin
{
    public partial class ExcelToMonAn : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {            
            if (!IsPostBack)
            {
                PopulateGrid();
            }
        }

        /// <summary>
        /// Sample values show the expected formats: whole-number prices such as 15000, True for the
        /// flag, and codes like MBGK in the seventh column.
        /// </summary>
        private void PopulateGrid()
        {            
                System.Collections.Generic.List<TestData> data = new System.Collections.Generic.List<TestData>();
                data.Add(new TestData { MonId = 123, TenMonAn = "Ten hang", DonViTinh = "kg", DonGiaBan =15000,DonGiaMua=12000,CoHang =true,MuaBan="MBGK",UuTien=0 });
                data.Add(new TestData { MonId = 1, TenMonAn = "......", DonViTinh = "......",DonGiaBan=0,DonGiaMua=0,CoHang=true,MuaBan="BBDT",UuTien=0 });
                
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
                // XoaSachMon runs on the same context before any row is read, so it takes effect
                // on every send whatever the grid holds.
                LamSachDuLieu.XoaSachMon(db);
                foreach (GridViewRow gvr in GridView1.Rows)
                {
                    // A row whose numbers do not parse, or with no name or unit, is skipped.
                    bool so = int.TryParse(Server.HtmlDecode(gvr.Cells[0].Text.Trim()), out int id);
                    string ten = Server.HtmlDecode(gvr.Cells[1].Text.Trim());
                    string dv = Server.HtmlDecode(gvr.Cells[2].Text.Trim());
                    so &= int.TryParse(Server.HtmlDecode(gvr.Cells[3].Text.Trim()), out int banle);
                    so &= int.TryParse(Server.HtmlDecode(gvr.Cells[4].Text.Trim()), out int banbuon);
                    so &= bool.TryParse(Server.HtmlDecode(gvr.Cells[5].Text.Trim()), out bool hang);
                    string loai = Server.HtmlDecode(gvr.Cells[6].Text.Trim());
                    so &= int.TryParse(Server.HtmlDecode(gvr.Cells[7].Text.Trim()), out int ut);
                    // so stays true only if every TryParse succeeded. "15000" parses, but "15,000"
                    // or "15.0" do not. The flag must read True or False in any case, so "1" drops
                    // the row. The MuaBan cell is never checked and may be empty.
                    if (so && !string.IsNullOrWhiteSpace(ten) && !string.IsNullOrWhiteSpace(dv))
                    {
                        DMMonAn_dm m = new DMMonAn_dm();
                        // banle, from the fourth column, goes to DonGiaBan, and banbuon, from the
                        // fifth, goes to DonGiaMua, matching the sample grid.
                        m.MonAnId = id; m.TenMonAn = ten; m.DonViTinh = dv; m.DonGiaBan = banle;
                        m.DonGiaMua = banbuon;
                        m.CoHang = hang; m.MuaBan = loai; m.UuTien = ut;
                        db.DMMonAn_dms.InsertOnSubmit(m);
                    }
                }
                db.SubmitChanges();
                XoaGrid();
                lblMsg.Text = "Thanh cong";
            }
            catch (Exception ex)
            {
                lblMsg.Text = "Khong Thanh cong: " + ex.Message;
            }
        }
        /// <summary>
        /// Clears each cell's text in place; the rows stay but show nothing.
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
