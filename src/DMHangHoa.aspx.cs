/*
 * A grid validates item rows and filters them by name. Name, unit and MuaBan are required, and
 * DonGiaBan must be a whole number. Known data-layer errors are reworded. The TenMonAn filter row
 * performs a contains search with * and ? as wildcards. The filter handler converts in both
 * directions: it builds a LIKE criterion from the typed text and turns that criterion back into
 * display text, so its two branches must stay inverse to each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;

namespace NhaHang
{
    public partial class DMHangHoa : System.Web.UI.Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void grid_RowValidating(object sender, DevExpress.Web.Data.ASPxDataValidationEventArgs e)
        {
            // Each missing field adds its own column error, so several columns can be flagged in
            // one pass.
            if (e.NewValues["TenMonAn"] == null) AddError(e.Errors, grid.Columns["TenMonAn"], "Tên món ăn Không được trống.");
            if (e.NewValues["DonViTinh"] == null) AddError(e.Errors, grid.Columns["DonViTinh"], "Đơn vị tính Không được trống.");
            if (e.NewValues["MuaBan"] == null) AddError(e.Errors, grid.Columns["MuaBan"], "Loại Mua Bán Không được trống.");
            int gc;
            // The null test runs first so ToString is never called on null; TryParse accepts only
            // whole numbers, so "12000" passes while "12.5" or "12,000" fail.
            if ((e.NewValues["DonGiaBan"] == null) || (!int.TryParse(e.NewValues["DonGiaBan"].ToString(), out gc))) AddError(e.Errors, grid.Columns["DonGiaBan"], "Đơn giá phải là số.");
            // The row-level message is filled only when none has been set yet and at least one
            // column failed.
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
            // Existing rows are validated on entering edit so that stored invalid values show at
            // once, while new rows start clean.
            if (!grid.IsNewRowEditing) grid.DoRowValidation();
        }
        protected void grid_CustomErrorText(object sender, DevExpress.Web.ASPxGridViewCustomErrorTextEventArgs e)
        {
            // Matches the LINQ to SQL error raised when an edit changes a member that defines the
            // object's identity, so the user gets a Vietnamese hint instead.
            if (e.ErrorText.Contains("adding a new object with new identity and deleting the existing one instead")) e.ErrorText = "Trong trường hợp này không sữa được mà hãy Thêm mới và Xóa cũ";
            if (e.ErrorText.Contains("Input string was not in a correct format.")) e.ErrorText = "Phải là giá trị số";
            // Checked last, so a SqlException gets the database message regardless of the earlier
            // matches.
            if (e.Exception is System.Data.SqlClient.SqlException)
                e.ErrorText = "Có lỗi về cơ sở dữ liệu";
        }

        protected void grid_ProcessColumnAutoFilter(object sender, DevExpress.Web.ASPxGridViewAutoFilterEventArgs e)
        {
            try
            {
                // Only TenMonAn gets custom filtering, and other columns keep the grid's default
                // auto-filter.
                if (e.Column.FieldName == "TenMonAn")
                {
                    string val;
                    switch (e.Kind)
                    {
                        case DevExpress.Web.GridViewAutoFilterEventKind.CreateCriteria:
                            // User wildcards map to LIKE ones, "*" to "%" and "?" to "_": for
                            // example, "ga*" becomes "ga%" and is then wrapped as "%ga%", so the
                            // text may occur anywhere in the name.
                            val = e.Value.Replace("*", "%").Replace("?", "_");
                            if (!string.IsNullOrEmpty(val))
                            {
                                val = "%" + val + "%";
                                e.Criteria = new DevExpress.Data.Filtering.BinaryOperator(e.Column.FieldName, val, DevExpress.Data.Filtering.BinaryOperatorType.Like);
                            }
                            else
                            {
                                // Empty text clears this column's filter.
                                e.Criteria = null;
                            }
                            break;
                        case DevExpress.Web.GridViewAutoFilterEventKind.ExtractDisplayText:
                            // Reads back the pattern built in the branch above; a criterion of any
                            // other shape yields null here, and the catch then leaves e unchanged.
                            val = ((((e.Criteria as DevExpress.Data.Filtering.BinaryOperator).RightOperand) as DevExpress.Data.Filtering.OperandValue).Value) as string;
                            val = val.Replace("%", "*").Replace("_", "?");
                            // The trim removes the added outer wildcards, so "%ga%" becomes "*ga*"
                            // and then "ga"; wildcards the user typed at either end are dropped as
                            // well.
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
    }
}
