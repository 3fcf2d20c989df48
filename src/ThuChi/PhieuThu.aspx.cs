/*
 * Records an income voucher through ThuChiSql.NhapPhieuThuChi with the income flag, in the same
 * way as PhieuChi. Page_Load shows the next voucher number. The customer and voucher-type grids
 * inside their drop-down edits send their rows to the client as custom JS properties. Each grid's
 * callback re-focuses the row whose key its drop-down holds.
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
    public partial class PhieuThu : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ASPxWebControl.RegisterBaseScript(Page);
            // This is computed from the current max before any save in this request, so after
            // btOk_Click stores a voucher the label still shows that voucher's number until the
            // next load.
            lbSoPhieuThu.Text = (NhaHangSql.ThuChiSql.XacDinhSoPhieuThuChiMax() + 1).ToString();
        }

        protected void GridView_CustomJSProperties(object sender, DevExpress.Web.ASPxGridViewClientJSPropertiesEventArgs e)
        {
            // The customer grid is nested in DropDownEdit, so it is looked up there by its ID.
            DevExpress.Web.ASPxGridView gridView = (DevExpress.Web.ASPxGridView)DropDownEdit.FindControl("GridView");
            object[] TenKhachHang = new object[gridView.VisibleRowCount];
            object[] keyValues = new object[gridView.VisibleRowCount];
            for (int i = 0; i < gridView.VisibleRowCount; i++)
            {
                // Builds one "id;name;phone;address" string per visible row, such as
                // "12;name;phone;address", with the matching id at the same index of keyValues.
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
            // Focus follows DropDownEdit.KeyValue, so after a callback the grid highlights the
            // customer already chosen.
            gridView.FocusedRowIndex = gridView.FindVisibleIndexByKeyValue(keyValue);
        }

        /// <summary>
        /// Starting a new row scrolls the client view back to visible index 0.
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
            object[] TenPhieuThu = new object[gridView.VisibleRowCount];
            object[] keyValues = new object[gridView.VisibleRowCount];
            for (int i = 0; i < gridView.VisibleRowCount; i++)
            {
                // Voucher-type entries are "id;name", with their ids in keyValues at the same
                // positions.
                TenPhieuThu[i] = gridView.GetRowValues(i, "LoaiPhieuThuId") + ";" + gridView.GetRowValues(i, "TenPhieuThu");
                keyValues[i] = gridView.GetRowValues(i, "LoaiPhieuThuId");
            }
            e.Properties["cpTenPhieuThu"] = TenPhieuThu;
            e.Properties["cpKeyValues"] = keyValues;
        }

        protected void gvLoaiPhieu_RowInserting(object sender, DevExpress.Web.Data.ASPxDataInsertingEventArgs e)
        {


        }


        protected void SynchronizeFocusedRowLp()
        {
            DevExpress.Web.ASPxGridView gridView = (DevExpress.Web.ASPxGridView)drLoaiPhieu.FindControl("gvLoaiPhieu");
            object keyValue = drLoaiPhieu.KeyValue;
            // Does the same focus sync for the voucher-type grid, keyed by drLoaiPhieu.KeyValue.
            gridView.FocusedRowIndex = gridView.FindVisibleIndexByKeyValue(keyValue);
        }
        protected void btOk_Click(object sender, EventArgs e)
        {
            // The true flag marks the voucher as income; PhieuChi passes false for the same call.
            // Empty or non-numeric customer or amount text is not saved and shows the data error.
            bool kq = int.TryParse(DropDownEdit.Text, out int khach) && int.TryParse(txtSoTien.Text, out int tien) && NhaHangSql.ThuChiSql.NhapPhieuThuChi(
                   NhaHangSql.ThuChiSql.XacDinhSoPhieuThuChiMax() + 1,
                   drLoaiPhieu.Text,
                   dNgayChi.Date,
                   khach,
                   tien,
                   txtGhiChu.Text, true);
            // Only a successful save clears the inputs. dNgayChi keeps its date for the next
            // voucher, and the voucher number is taken as max plus 1 again at save time, not read
            // from the label.
            if (!kq)
                Response.Write("<script type='text/javascript'>alert( 'Có lỗi về dữ liệu' ) ;</script>");
            else
            {
                drLoaiPhieu.Text = "";
                DropDownEdit.Text = "";
                txtSoTien.Text = "";
                txtGhiChu.Text = "";
            }
        }

    }
}
