/*
 * Validates grid rows and rewords grid errors. A row is rejected when any data column is null,
 * existing rows are checked as soon as editing starts, and raw data-layer messages are replaced
 * with fixed Vietnamese text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NhaHang
{
    public partial class DMBan : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void grid_RowValidating(object sender, DevExpress.Web.Data.ASPxDataValidationEventArgs e)
        {        
            // Every data column is required, while command and other non-data columns are skipped,
            // so a data column added to the grid becomes mandatory too.
            foreach (DevExpress.Web.GridViewColumn column in grid.Columns)
            {
                DevExpress.Web.GridViewDataColumn dataColumn = column as DevExpress.Web.GridViewDataColumn;
                if (dataColumn == null) continue;
                if (e.NewValues[dataColumn.FieldName] == null)
                    e.Errors[dataColumn] = "Không được trống.";
            }
            // One row-level message appears whenever at least one column failed.
            if (e.Errors.Count > 0) e.RowError = "Hãy điền đầy đủ các cột.";
            if ((string.IsNullOrEmpty(e.RowError)) && (e.Errors.Count > 0))
                e.RowError = "Hãy sửa lại các lỗi.";
        }

        private void AddError(Dictionary<DevExpress.Web.GridViewColumn, string> errors, DevExpress.Web.GridViewColumn column, string errorText)
        {
            // The first message for a column wins, and later calls for the same column are
            // ignored.
            if (errors.ContainsKey(column)) return;
            errors[column] = errorText;
        }
        protected void grid_StartRowEditing(object sender, DevExpress.Web.Data.ASPxStartRowEditingEventArgs e)
        {
            // Existing rows show their gaps as soon as they open, while new rows are skipped so a
            // blank form does not open full of errors.
            if (!grid.IsNewRowEditing) grid.DoRowValidation();
        }
        protected void grid_CustomErrorText(object sender, DevExpress.Web.ASPxGridViewCustomErrorTextEventArgs e)
        {
            if (e.ErrorText.Contains("Value cannot be null")) e.ErrorText = "Giá trị không được để trống";
            if (e.ErrorText.Contains("Input string was not in a correct format.")) e.ErrorText = "Phải là giá trị số";
            // This check runs last, so a SqlException gets the database message even if its text
            // matched a substring above.
            if (e.Exception is System.Data.SqlClient.SqlException)
                e.ErrorText = "Có lỗi về cơ sở dữ liệu";
        }

    }
}
