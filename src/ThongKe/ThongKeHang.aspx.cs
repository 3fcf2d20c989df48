/*
 * Binds ThongKeHangXuatNhap.TongHang for the dNgayBatDau to dNgayKetThuc range to gvTongHop on
 * every request. It also gives the MuaBan and TenMonAn columns a contains-style auto-filter.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data.Filtering;
using DevExpress.Web;

namespace NhaHang.ThongKe
{
    public partial class ThongKeHang : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // This runs on postbacks too, so btXem_Click needs no code; the dates are read without
            // a default and the "%B%" pattern is passed as is.
            gvTongHop.DataSource = NhaHangSql.ThongKeHangXuatNhap.TongHang(dNgayBatDau.Date, dNgayKetThuc.Date, "%B%");
            gvTongHop.DataBind();
        }

        protected void btXem_Click(object sender, EventArgs e)
        {

        }

        protected void gvTongHop_ProcessColumnAutoFilter(object sender, DevExpress.Web.ASPxGridViewAutoFilterEventArgs e)
        {
            try
            {
                if (e.Column.FieldName == "MuaBan" || e.Column.FieldName == "TenMonAn")
                {

                    string filterExpression;
                    switch (e.Kind)
                    {
                        case GridViewAutoFilterEventKind.CreateCriteria:
                            // Typed "a?c" becomes "a_c" and then "%a_c%", matching any value with
                            // a, then one character, then c; an empty box removes the criterion.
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
                            // This reverses the mapping and drops the wrapping % signs, so the
                            // filter row shows "a?c" again; failures in either branch are
                            // swallowed by the catch.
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
