/*
 * Each request loads ThuChiSql.saoKe for the dTuNgay to dDenNgay range, binds DataChiTiet to
 * gvSaoKeTien and fills the two total labels. It then copies the bound rows into an rpSaoKe80
 * report that is kept in Session under "saoke80". Because Page_Load does all of this, bnXem_Click
 * is empty and bnIn_Click only redirects. The grid handlers add a contains filter on GhiChu and
 * digit grouping on Thu and Chi.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NhaHangSql;

namespace NhaHang.SaoKe
{
    public partial class Default : Page
    {
        /// <summary>This request's statement.</summary>
        public ThuChiSql.KetQuaSaoKe kq;
        
     
        protected void Page_Load(object sender, EventArgs e)
        {
            // When the end date is empty, as on a first visit, both editors are set to now, which
            // gives a one-day range; posted dates are kept otherwise.
            if (dDenNgay.Value == null)
            {
                dDenNgay.Date = DateTime.Now;
                dTuNgay.Date = DateTime.Now;
            }
            // An end date before the start clears the grid and labels and skips the query; the
            // Session report from an earlier request stays as it was.
            if (this.dDenNgay.Date < this.dTuNgay.Date)
            {
                this.gvSaoKeTien.DataSource = null;
                this.gvSaoKeTien.DataBind();
                this.lbTonDau.Text = "";
                this.lbTonCuoi.Text = "";
            }
            else
            {
                kq = ThuChiSql.saoKe(this.dTuNgay.Date, this.dDenNgay.Date);
                this.gvSaoKeTien.DataSource = kq.DataChiTiet;
                this.gvSaoKeTien.DataBind();
                // The spaces in the format are literal group separators, so 1234567 shows as "1
                // 234 567"; any digits beyond nine go into the first group.
                this.lbTonDau.Text = kq.TonDauKy.ToString("### ### ###");
                this.lbTonCuoi.Text = kq.TonCuoiKy.ToString("### ### ###");

               

                // This reads from the grid, so it must come after the DataBind above.
                DataTable dt = myGrid.GetDataView(this.gvSaoKeTien);
                rpSaoKe80 r = new rpSaoKe80();
                r.DataSource = myGrid.FillDataset(dt).Tables[0];
                string tungay = dTuNgay.Date.ToString("dd/MM/yyyy");
                string denngay = dDenNgay.Date.ToString("dd/MM/yyyy");
              
                r.Parameters["tungay"].Value = tungay;
                r.Parameters["denngay"].Value = denngay;
                Session["saoke80"] = r;
            }

        }
     
        protected void bnXem_Click(object sender, EventArgs e)
        {

        }
        protected void gvSaoKeTien_ProcessColumnAutoFilter(object sender, DevExpress.Web.ASPxGridViewAutoFilterEventArgs e)
        {
            try
            {
                if (e.Column.FieldName == "GhiChu" )
                {

                    string filterExpression;
                    switch (e.Kind)
                    {
                        case DevExpress.Web.GridViewAutoFilterEventKind.CreateCriteria:
                            // The user's * and ? are mapped to LIKE's % and _, then wrapped in %:
                            // "ab*c" becomes "%ab%c%" and matches any note containing ab followed
                            // later by c. An empty box sets no criterion, which clears the filter.
                            filterExpression = e.Value.Replace("*", "%").Replace("?", "_");
                            if (!String.IsNullOrEmpty(filterExpression))
                            {
                                filterExpression = "%" + filterExpression + "%";
                                e.Criteria = new DevExpress.Data.Filtering.BinaryOperator(e.Column.FieldName, filterExpression, DevExpress.Data.Filtering.BinaryOperatorType.Like);
                            }
                            else
                                e.Criteria = null;
                            break;
                        case DevExpress.Web.GridViewAutoFilterEventKind.ExtractDisplayText:
                            // This reverses the mapping and strips the outer % signs, so "%ab%c%"
                            // shows as "ab*c"; any exception in either branch is swallowed by the
                            // catch below.
                            filterExpression = (string)(((e.Criteria as DevExpress.Data.Filtering.BinaryOperator).RightOperand as DevExpress.Data.Filtering.OperandValue).Value);
                            filterExpression = filterExpression.Replace("%", "*").Replace("_", "?");
                            filterExpression = filterExpression.Substring(1, filterExpression.Length - 2);
                            e.Value = filterExpression;
                            break;
                    }

                }
            }
            catch { }
        }
        protected void gvSaoKeTien_CustomColumnDisplayText(object sender, DevExpress.Web.ASPxGridViewColumnDisplayTextEventArgs e)
        {
            // Value is cast to string, so an empty string keeps the default text; otherwise
            // "1500000" is parsed and shows as "1 500 000".
            if (e.Column.FieldName == "Thu" || e.Column.FieldName == "Chi")
                if ((string)e.Value != "")
                {
                    e.DisplayText = String.Format("{0:### ### ###}", Int32.Parse(e.Value.ToString()));
                }
        }
        protected void bnIn_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/InPhieu/InSaoKe80.aspx");
        }



    }
}
