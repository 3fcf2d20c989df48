/*
 * Turns the grid's auto-filter row into contains-style LIKE matches for the TenMonAn and MuaBan
 * columns; Page_Load does no binding of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data.Filtering;
using DevExpress.Web;

namespace NhaHang.ThongKe
{
    public partial class HangTon : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void gvTonKho_ProcessColumnAutoFilter(object sender, DevExpress.Web.ASPxGridViewAutoFilterEventArgs e)
        {
            // A null Value, or a criterion of another shape, throws here, and the empty catch
            // leaves the event as it was at that point.
            try
            {
                // Only these two columns get custom handling; for every other column the handler
                // leaves the event untouched.
                if (e.Column.FieldName == "TenMonAn" || e.Column.FieldName == "MuaBan")
                {

                    string filterExpression;
                    switch (e.Kind)
                    {
                        case GridViewAutoFilterEventKind.CreateCriteria:
                            // The user's * and ? become % and _, and the text is then wrapped in
                            // %, so "ab*c" ends as "%ab%c%"; an empty box clears the criterion.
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
                            // Maps back to '*' and '?' and drops only the wrapping wildcards; a
                            // wildcard the user typed at either end stays.
                            filterExpression = (string)(((e.Criteria as BinaryOperator).RightOperand as OperandValue).Value);
                            filterExpression = filterExpression.Replace("%", "*").Replace("_", "?");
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
