using System;
using DevExpress.XtraReports.UI;

namespace NhaHang
{
    /// <summary>
    /// The cash statement from tungay to denngay on the 80 mm printer; SaoKe/Default sets its rows as DataSource.
    /// </summary>
    public class rpSaoKe80 : XtraReport
    {
        protected override void BeforeCreateDocument()
        {
            TitleLines.Clear();
            TitleLines.Add("SAO KÊ TIỀN MẶT");
            TitleLines.Add("Từ ngày " + Parameters["tungay"].Value + " đến ngày " + Parameters["denngay"].Value);
        }
    }
}
