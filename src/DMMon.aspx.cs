/*
 * A grid edits MonAn rows with the same validation, error rewording and name filter as the other
 * item grids. Before an insert, the name is trimmed, MonAnId is set to the current maximum plus
 * one, and UuTien is set to 0. After each insert, update or delete, a pipe-separated line
 * describing the change is passed to CapNhat.Mon.InsertAll. These hooks rely on the grid's event
 * order: RowValidating, then RowInserting, the data write, and the matching completed event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using DevExpress.Web.Data;
using NhaHangSql;

namespace NhaHang
{
    public partial class DMMon : System.Web.UI.Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void grid_RowValidating(object sender, DevExpress.Web.Data.ASPxDataValidationEventArgs e)
        {
            // Name, unit and MuaBan must be present, so later handlers can call ToString on
            // TenMonAn.
            if (e.NewValues["TenMonAn"] == null) AddError(e.Errors, grid.Columns["TenMonAn"], "Tên món ăn Không được trống.");
            if (e.NewValues["DonViTinh"] == null) AddError(e.Errors, grid.Columns["DonViTinh"], "Đơn vị tính Không được trống.");
            if (e.NewValues["MuaBan"] == null) AddError(e.Errors, grid.Columns["MuaBan"], "Loại Mua Bán Không được trống.");
            int gc;
            // Null is tested before ToString; only whole numbers pass, so "12.5" is rejected.
            if ((e.NewValues["DonGiaBan"] == null) || (!int.TryParse(e.NewValues["DonGiaBan"].ToString(), out gc))) AddError(e.Errors, grid.Columns["DonGiaBan"], "Đơn giá phải là số.");
            if ((string.IsNullOrEmpty(e.RowError)) && (e.Errors.Count > 0)) e.RowError = "Hãy sửa lại các lỗi.";
        }
        private void AddError(Dictionary<DevExpress.Web.GridViewColumn, string> errors, DevExpress.Web.GridViewColumn column, string errorText)
        {
            // The first message per column is kept.
            if (errors.ContainsKey(column)) return;
            errors[column] = errorText;
        }
        protected void grid_StartRowEditing(object sender, DevExpress.Web.Data.ASPxStartRowEditingEventArgs e)
        {
            // Existing rows are validated as soon as they open for editing, while new rows are
            // skipped.
            if (!grid.IsNewRowEditing) grid.DoRowValidation();
        }
        protected void grid_CustomErrorText(object sender, DevExpress.Web.ASPxGridViewCustomErrorTextEventArgs e)
        {
            // Matches the LINQ to SQL error raised when an edit changes an identity member, and
            // replaces it with a Vietnamese hint.
            if (e.ErrorText.Contains("adding a new object with new identity and deleting the existing one instead")) e.ErrorText = "Trong trường hợp này không sữa được mà hãy Thêm mới và Xóa cũ";
            if (e.ErrorText.Contains("Input string was not in a correct format.")) e.ErrorText = "Phải là giá trị số";
            // Checked last, so any SqlException overrides the substring replacements above.
            if (e.Exception is System.Data.SqlClient.SqlException)
                e.ErrorText = "Có lỗi về cơ sở dữ liệu"; 
        }

        protected void grid_ProcessColumnAutoFilter(object sender, DevExpress.Web.ASPxGridViewAutoFilterEventArgs e)
        {
            try
            {
                // Only TenMonAn is filtered this way: "ga*" becomes the LIKE pattern "%ga%", and
                // an empty value clears the filter.
                if (e.Column.FieldName == "TenMonAn")
                {
                    string val;
                    switch (e.Kind)
                    {
                        case DevExpress.Web.GridViewAutoFilterEventKind.CreateCriteria:
                            val = e.Value.Replace("*", "%").Replace("?", "_");
                            if (!string.IsNullOrEmpty(val))
                            {
                                val = "%" + val + "%";
                                e.Criteria = new DevExpress.Data.Filtering.BinaryOperator(e.Column.FieldName, val, DevExpress.Data.Filtering.BinaryOperatorType.Like);
                            }
                            else
                            {
                                e.Criteria = null;
                            }
                            break;
                        case DevExpress.Web.GridViewAutoFilterEventKind.ExtractDisplayText:
                            // A criterion that is not a BinaryOperator holding a string yields
                            // null here, and the catch leaves e unchanged.
                            val = ((((e.Criteria as DevExpress.Data.Filtering.BinaryOperator).RightOperand) as DevExpress.Data.Filtering.OperandValue).Value) as string;
                            val = val.Replace("%", "*").Replace("_", "?");
                            // Turns "%ga%" back into "ga" for the filter box; any wildcards at
                            // either end are removed as well.
                            val = val.Trim(new char[] { '*', '?' });
                            e.Value = val;
                            break;
                    }
                }
            }
            catch
            {
            }
        }
        protected void grid_RowDeleted(object sender, DevExpress.Web.Data.ASPxDataDeletedEventArgs e)
        {          
            // A deletion is reported as "Xoa|" plus the deleted row's MonAnId, for example
            // "Xoa|42".
            string noidung = "Xoa|" + e.Values["MonAnId"].ToString();
            CapNhat.Mon.InsertAll(noidung);
        }
        protected void grid_RowInserted(object sender, DevExpress.Web.Data.ASPxDataInsertedEventArgs e)
        {
            // Uses the MonAnId assigned in grid_RowInserting, giving for example
            // "ThemMoi|<name>|42".
            string noidung = "ThemMoi|" + e.NewValues["TenMonAn"].ToString() + "|" + e.NewValues["MonAnId"];
            CapNhat.Mon.InsertAll(noidung);
        }

        protected void grid_RowInserting(object sender, DevExpress.Web.Data.ASPxDataInsertingEventArgs e)
        {
            // RowValidating has already rejected a null TenMonAn, so ToString has a value here;
            // trimming keeps leading and trailing spaces out of stored names.
            e.NewValues["TenMonAn"] = e.NewValues["TenMonAn"].ToString().Trim();
            // The key is computed here, not by the data source: if the highest existing id is 41,
            // the new row gets 42.
            e.NewValues["MonAnId"] = NhaHangSql.XuLy.GetMaxMonId() + 1;
            // Every new row starts with UuTien 0.
            e.NewValues["UuTien"] = 0;
        }
        protected void grid_RowUpdated(object sender, DevExpress.Web.Data.ASPxDataUpdatedEventArgs e)
        {
            // An update carries no prefix, only the first key value and the new name, for example
            // "42|<name>", so the grid's key is taken from e.Keys[0].
            string noidung = e.Keys[0].ToString() + "|" + e.NewValues["TenMonAn"].ToString();
            CapNhat.Mon.InsertAll(noidung);
        }
    }
}
