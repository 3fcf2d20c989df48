/*
 * Requires TenThemBot on every saved row, validates existing rows as soon as editing starts, and
 * replaces raw grid errors with fixed Vietnamese messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NhaHang
{
    public partial class DMThemBot : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void grid_RowValidating(object sender, DevExpress.Web.Data.ASPxDataValidationEventArgs e)
        {
            // A null TenThemBot is the only check, and the row-level message follows only when
            // errors exist.
            if (e.NewValues["TenThemBot"] == null) AddError(e.Errors, grid.Columns["TenThemBot"], "Không được trống.");
            if ((string.IsNullOrEmpty(e.RowError)) && (e.Errors.Count > 0))
                e.RowError = "Hãy sửa lại các lỗi.";
        }

        private void AddError(Dictionary<DevExpress.Web.GridViewColumn, string> errors, DevExpress.Web.GridViewColumn column, string errorText)
        {
            // The first message per column wins, and later ones for the same column are ignored.
            if (errors.ContainsKey(column)) return;
            errors[column] = errorText;
        }
        protected void grid_StartRowEditing(object sender, DevExpress.Web.Data.ASPxStartRowEditingEventArgs e)
        {
            // Only existing rows are validated on entering edit, so their stored gaps show before
            // the user saves.
            if (!grid.IsNewRowEditing) grid.DoRowValidation();
        }
        protected void grid_CustomErrorText(object sender, DevExpress.Web.ASPxGridViewCustomErrorTextEventArgs e)
        {
            if (e.ErrorText.Contains("Value cannot be null")) e.ErrorText = "Giá trị không được để trống";
            if (e.ErrorText.Contains("Input string was not in a correct format.")) e.ErrorText = "Phải là giá trị số";
            // This check runs last, so a SqlException always gets the database message, even when
            // an earlier substring matched.
            if (e.Exception is System.Data.SqlClient.SqlException)
                e.ErrorText = "Có lỗi về cơ sở dữ liệu"; 
        }


    }
}
