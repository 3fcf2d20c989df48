/*
 * Gives the GhiChu and LoaiPhieu columns a contains-style auto-filter; Page_Load is empty, so no
 * data is bound in code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data.Filtering;
using DevExpress.Web;

namespace NhaHang.ThuChi
{
    public partial class ThuChi : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void gv_ProcessColumnAutoFilter(object sender, DevExpress.Web.ASPxGridViewAutoFilterEventArgs e)
        {
            try
            {
                // The handler decides by the column's field name alone and never reads sender, so
                // it can serve any grid that has these fields.
                if (e.Column.FieldName == "GhiChu" || e.Column.FieldName == "LoaiPhieu")
                {

                    string filterExpression;
                    switch (e.Kind)
                    {
                        case GridViewAutoFilterEventKind.CreateCriteria:
                            // "x?" becomes "x_" and then "%x_%", matching any value with x
                            // followed by one more character; an empty box clears the criterion.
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
                            // After mapping back, this strips the added leading and trailing
                            // wildcard, so "%x_%" shows as "x?"; exceptions in either branch are
                            // swallowed.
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
