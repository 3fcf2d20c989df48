/*
 * Binds MuaHangSql.TongHangMua for the chosen date range to gvHangMua and gives TenMonAn and Loai
 * a contains-style auto-filter. Errors from the query appear as a browser alert in place of an
 * error page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data.Filtering;
using DevExpress.Web;

namespace NhaHang.ThongKe
{
    public partial class ThongKeHangMua : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Rebinds on every request with the "M%" pattern; an exception leaves the grid
                // unbound and shows its message.
                gvHangMua.DataSource = NhaHangSql.MuaHangSql.TongHangMua(dNgayBatDau.Date, dNgayKetThuc.Date, "M%");

                gvHangMua.DataBind();

            }
            catch (Exception ex)
            {
                // JavaScriptStringEncode escapes quotes and line breaks so the message fits inside
                // the single-quoted alert string; the script is written ahead of the page output.
                Response.Write("<script type='text/javascript'>alert( '" + HttpUtility.JavaScriptStringEncode(ex.Message) + "' ) ;</script>");
            }

        }

        protected void btXem_Click(object sender, EventArgs e)
        {

        }

        protected void gvHangMua_ProcessColumnAutoFilter(object sender, DevExpress.Web.ASPxGridViewAutoFilterEventArgs e)
        {
            try
            {
                // Columns other than these two pass through unchanged.
                if (e.Column.FieldName == "TenMonAn" || e.Column.FieldName == "Loai")
                {

                    string filterExpression;
                    switch (e.Kind)
                    {
                        case GridViewAutoFilterEventKind.CreateCriteria:
                            // For example, "ab*" becomes "ab%" and then "%ab%%", matching any
                            // value containing ab; an empty box yields no criterion.
                            filterExpression = e.Value.Replace("*", "%").Replace("?", "_");
                            if (!String.IsNullOrEmpty(filterExpression))
                            {
                                filterExpression = "%" + filterExpression + "%";
                                e.Criteria = new BinaryOperator(e.Column.FieldName, filterExpression, BinaryOperatorType.Like);
                            }
                            else
                                e.Criteria = null;
                            break;
                        case GridViewAutoFilterEventKind.ExtractDisplayText:
                            filterExpression = (string)(((e.Criteria as BinaryOperator).RightOperand as OperandValue).Value);
                            filterExpression = filterExpression.Replace("%", "*").Replace("_", "?");
                            // This drops the first and last character, the wrapping % signs:
                            // "%ab%%" maps to "*ab**" and shows as "ab*".
                            filterExpression = filterExpression.Substring(1, filterExpression.Length - 2);
                            e.Value = filterExpression;
                            break;
                    }

                }
            }
            catch { }
        }
        
    }
}
