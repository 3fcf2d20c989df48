/*
 * Records an expense voucher. Page_Load shows the next voucher number. Two drop-down edits each
 * hold a grid, one for customers and one for voucher types, whose rows are sent to the client as
 * custom JS properties. After each grid callback, that grid's focused row is moved to match its
 * drop-down's current key. btOk_Click saves the entry through ThuChiSql.NhapPhieuThuChi; PhieuThu
 * follows the same structure for income.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Web;
using DevExpress.Web.Data;

namespace NhaHang.ThuChi
{
    public partial class PhieuChi : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ASPxWebControl.RegisterBaseScript(Page);
            // The shown number is the current max plus 1. btOk_Click reads the max again when
            // saving, so a voucher saved elsewhere in between makes the stored number differ from
            // the label.
            lbSoPhieuChi.Text = (NhaHangSql.ThuChiSql.XacDinhSoPhieuThuChiMax() + 1).ToString();
        }

        protected void GridView_CustomJSProperties(object sender, DevExpress.Web.ASPxGridViewClientJSPropertiesEventArgs e)
        {
            // The customer grid sits inside DropDownEdit, so it is found there by ID and not
            // through sender.
            DevExpress.Web.ASPxGridView gridView = (DevExpress.Web.ASPxGridView)DropDownEdit.FindControl("GridView");
            object[] TenKhachHang = new object[gridView.VisibleRowCount];
            object[] keyValues = new object[gridView.VisibleRowCount];
            for (int i = 0; i < gridView.VisibleRowCount; i++)
            {
                // Each entry is "id;name;phone;address" for one visible row, such as
                // "12;name;phone;address", and a null field adds nothing between its semicolons.
                // keyValues holds the same ids at the same index.
                TenKhachHang[i] = gridView.GetRowValues(i, "KhachHangId") + ";" + gridView.GetRowValues(i, "TenKhachHang")
                  + ";" + gridView.GetRowValues(i, "DienThoai") + ";" + gridView.GetRowValues(i, "DiaChi");
                keyValues[i] = gridView.GetRowValues(i, "KhachHangId");
            }
            e.Properties["cpTenKhachHang"] = TenKhachHang;
            e.Properties["cpKeyValues"] = keyValues;
        }

        protected void GridView_RowInserting(object sender, DevExpress.Web.Data.ASPxDataInsertingEventArgs e)
        {


        }
        protected void GridView_AfterPerformCallback(object sender, DevExpress.Web.ASPxGridViewAfterPerformCallbackEventArgs e)
        {
            SynchronizeFocusedRow();
        }

        protected void SynchronizeFocusedRow()
        {
            DevExpress.Web.ASPxGridView gridView = (DevExpress.Web.ASPxGridView)DropDownEdit.FindControl("GridView");
            object keyValue = DropDownEdit.KeyValue;
            // Keeps the highlighted grid row on the customer whose key the drop-down currently
            // holds.
            gridView.FocusedRowIndex = gridView.FindVisibleIndexByKeyValue(keyValue);
        }

        /// <summary>
        /// Scrolls the client view to the first visible row when a new row begins.
        /// </summary>
        protected void GridView_InitNewRow(object sender, ASPxDataInitNewRowEventArgs e)
        {
            (sender as DevExpress.Web.ASPxGridView).ScrollToVisibleIndexOnClient = 0;
        }


        protected void gvLoaiPhieu_AfterPerformCallback(object sender, DevExpress.Web.ASPxGridViewAfterPerformCallbackEventArgs e)
        {
            SynchronizeFocusedRowLp();
        }

        protected void gvLoaiPhieu_CustomJSProperties(object sender, DevExpress.Web.ASPxGridViewClientJSPropertiesEventArgs e)
        {
            DevExpress.Web.ASPxGridView gridView = (DevExpress.Web.ASPxGridView)drLoaiPhieu.FindControl("gvLoaiPhieu");
            object[] TenPhieuChi = new object[gridView.VisibleRowCount];
            object[] keyValues = new object[gridView.VisibleRowCount];
            for (int i = 0; i < gridView.VisibleRowCount; i++)
            {
                // Entries read "id;name" for each visible voucher-type row and line up by index
                // with keyValues. keyValues uses the same property name as in the customer grid,
                // but it belongs to a different grid.
                TenPhieuChi[i] = gridView.GetRowValues(i, "LoaiPhieuChiId") + ";" + gridView.GetRowValues(i, "TenPhieuChi");
                keyValues[i] = gridView.GetRowValues(i, "LoaiPhieuChiId");
            }
            e.Properties["cpTenPhieuChi"] = TenPhieuChi;
            e.Properties["cpKeyValues"] = keyValues;
        }

        protected void gvLoaiPhieu_RowInserting(object sender, DevExpress.Web.Data.ASPxDataInsertingEventArgs e)
        {


        }


        protected void SynchronizeFocusedRowLp()
        {
            DevExpress.Web.ASPxGridView gridView = (DevExpress.Web.ASPxGridView)drLoaiPhieu.FindControl("gvLoaiPhieu");
            object keyValue = drLoaiPhieu.KeyValue;
            gridView.FocusedRowIndex = gridView.FindVisibleIndexByKeyValue(keyValue);
        }
        protected void btOk_Click(object sender, EventArgs e)
        {
            // The false flag marks the voucher as an expense. Blank or non-numeric customer or
            // amount text is not saved and shows the data error.
            bool kq = int.TryParse(DropDownEdit.Text, out int khach) && int.TryParse(txtSoTien.Text, out int tien) && NhaHangSql.ThuChiSql.NhapPhieuThuChi(
                   NhaHangSql.ThuChiSql.XacDinhSoPhieuThuChiMax() + 1,
                   drLoaiPhieu.Text,
                   dNgayChi.Date,
                   khach,
                   tien,
                   txtGhiChu.Text, false);
            // Page_Load ran before this handler, so after a save the label still shows the number
            // just used until the next request; the date editor is not cleared.
            if (!kq)
                Response.Write("<script type='text/javascript'>alert( 'Có lỗi về dữ liệu' ) ;</script>");
            else{
                drLoaiPhieu.Text = "";
                DropDownEdit.Text = "";
                txtSoTien.Text = "";
                txtGhiChu.Text = "";
            }
        }
       

    }
}
