/*
 * Validates and rewords errors for an editable grid. RowValidating flags empty data columns, then
 * non-integer TyLeBan and TyLeMua values, and AddError keeps the first message for each column.
 * StartRowEditing runs that validation when an existing row opens. CustomErrorText swaps known
 * English messages and any SQL exception for Vietnamese text.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using DevExpress.Web;
using System.Web.UI.WebControls;
using DevExpress.Data;

namespace NhaHang.DinhLuong
{
	public partial class DinhLuong : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}

		protected void grid_CustomErrorText(object sender, ASPxGridViewCustomErrorTextEventArgs e)
		{
			if (e.ErrorText.Contains("adding a new object with new identity and deleting the existing one instead"))
			{
				e.ErrorText = "Trong trường hợp này không sữa được mà hãy Thêm mới và Xóa cũ";
			}
			if (e.ErrorText.Contains("Input string was not in a correct format."))
			{
				e.ErrorText = "Phải là giá trị số";
			}
			// Checked last, so for a SqlException this text replaces any set above.
			if (e.Exception is System.Data.SqlClient.SqlException)
			{
				e.ErrorText = "Có lỗi về cơ sở dữ liệu";
			}
		}

		protected void grid_RowValidating(object sender, DevExpress.Web.Data.ASPxDataValidationEventArgs e)
		{
			foreach (GridViewColumn column in grid.Columns)
			{
				GridViewDataColumn dataColumn = column as GridViewDataColumn;
				if (dataColumn == null) continue;
				if (e.NewValues[dataColumn.FieldName] == null)
				{
					 e.Errors[dataColumn] = "Không được trống.";
				}
			}
			// Set before the number checks, so a missing value makes this the row message rather
			// than the one at the end.
			if (e.Errors.Count > 0) e.RowError = "Hãy điền đầy đủ các cột.";

			int tyLeBan;
			int tyLeMua;
			// An empty TyLeBan already carries "Không được trống." and keeps it, while a value
			// such as "12.5" fails TryParse and gets "Phải là số.".
			if (e.NewValues["TyLeBan"] == null || !Int32.TryParse(e.NewValues["TyLeBan"].ToString(), out tyLeBan))
			{
				AddError(e.Errors, grid.Columns["TyLeBan"], "Phải là số.");
			}
			if (e.NewValues["TyLeMua"] == null || !Int32.TryParse(e.NewValues["TyLeMua"].ToString(), out tyLeMua))
			{
				AddError(e.Errors, grid.Columns["TyLeMua"], "Phải là số.");
			}
			if (String.IsNullOrEmpty(e.RowError) && e.Errors.Count > 0) e.RowError = "Hãy sửa lại các lỗi.";
		}
		protected void grid_StartRowEditing(object sender, DevExpress.Web.Data.ASPxStartRowEditingEventArgs e)
		{
			// Only rows that already exist are checked when editing starts, so their stored values
			// show errors at once.
			if (!grid.IsNewRowEditing) grid.DoRowValidation();
		}

		void AddError(Dictionary<GridViewColumn, string> errors, GridViewColumn column, string errorText)
		{
			// The first message for a column wins, and later ones are dropped.
			if (errors.ContainsKey(column)) return;
			errors[column] = errorText;
		}


	}
}
