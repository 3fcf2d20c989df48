/*
 * Drives the grid with custom contains-style filtering for two text columns and validates existing
 * rows as soon as editing starts. It also replaces raw error texts with local-language messages.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data.Filtering;
using DevExpress.Web;
using DevExpress.Web.Data;

namespace NhaHang.KiemKe
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// For TenMonAn and MuaBan, the filter row's * and ? become SQL LIKE wildcards and the
        /// value is wrapped in % so it matches anywhere. The reverse branch turns the stored
        /// pattern back into text for the filter box: typing ga* gives %ga%%, which is shown again
        /// as ga. Any exception is swallowed, leaving the event arguments as they were.
        /// </summary>
        protected void gvHangTon_ProcessColumnAutoFilter(object sender, ASPxGridViewAutoFilterEventArgs e)
        {
            try
            {
                if (e.Column.FieldName == "TenMonAn" || e.Column.FieldName == "MuaBan")
                {
                    string giaTri;
                    switch (e.Kind)
                    {
                        case GridViewAutoFilterEventKind.CreateCriteria:
                            giaTri = e.Value.Replace("*", "%").Replace("?", "_");
                            if (!string.IsNullOrEmpty(giaTri))
                            {
                                giaTri = "%" + giaTri + "%";
                                e.Criteria = new BinaryOperator(e.Column.FieldName, giaTri, BinaryOperatorType.Like);
                            }
                            else
                            {
                                e.Criteria = null;
                            }
                            break;
                        case GridViewAutoFilterEventKind.ExtractDisplayText:
                            giaTri = (string)((e.Criteria as BinaryOperator).RightOperand as OperandValue).Value;
                            giaTri = giaTri.Replace("%", "*").Replace("_", "?");
                            // Trimming removes the added outer % markers, and also any wildcard
                            // the user typed at either end.
                            giaTri = giaTri.Trim(new char[] { '*', '?' });
                            e.Value = giaTri;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Keeps only the first error recorded for a column; later texts for the same column are
        /// ignored.
        /// </summary>
        private void AddError(Dictionary<GridViewColumn, string> errors, GridViewColumn column, string errorText)
        {
            if (errors.ContainsKey(column)) return;
            errors[column] = errorText;
        }

        protected void grid_StartRowEditing(object sender, ASPxStartRowEditingEventArgs e)
        {
            // Only existing rows are validated at the start of editing; new rows are not.
            if (!gvHangTon.IsNewRowEditing)
            {
                gvHangTon.DoRowValidation();
            }
        }

        /// <summary>
        /// The checks run in order and none stops the others, so a database exception replaces any
        /// earlier match.
        /// </summary>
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
            if (e.Exception is SqlException)
            {
                e.ErrorText = "Có lỗi về cơ sở dữ liệu";
            }
        }
    }
}
