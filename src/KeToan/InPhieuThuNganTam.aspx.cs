/*
 * Prints the bill whose number is in Session["soPhieu"] on the cashier printer, then returns to
 * YeuCauTinhTien.aspx. GetReport keeps one report object per session; Page_Load sets its two
 * parameters, builds it and prints it. If printing throws, an alert is written and a client script
 * goes back instead.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NhaHangSql;

using DevExpress.XtraReports.UI;

using DevExpress.Web;

namespace NhaHang.KeToan
{
    public partial class InPhieuThuNganTam : System.Web.UI.Page
    {
        protected XtraReport report;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.report = GetReport();
            // A missing Session value gives null here, which the report reads as bill 0: no bill
            // is found and only the title prints.
            report.Parameters["SoPhieu"].Value = Session["soPhieu"];
            report.Parameters["TieuDe"].Value = "PHIẾU TẠM TÍNH";
            report.CreateDocument();
            using (ReportPrintTool pt = new ReportPrintTool(report))
	        {
                try
                {
                    String MayIn = System.Configuration.ConfigurationManager.AppSettings["InThuNgan"];
                    pt.Print(MayIn);
                }
                catch
                {
                    // The return skips the server redirect below, so the script's own redirect
                    // runs after the alert.
                    Response.Write("<script>alert('Lỗi Máy In'); ");
                    Response.Write("window.location='YeuCauTinhTien.aspx'</script>");
                    return;
                }
	        }
            

            Response.Redirect("~/KeToan/YeuCauTinhTien.aspx");

        }




        protected XtraReport GetReport()
        {
            // The report is chosen once per session, so a change to MayThuNgan only takes effect
            // in a new session. Any value other than "50" gives the 80 mm report.
            if (Session["report"] == null)
            {
                String MayThuNgan = System.Configuration.ConfigurationManager.AppSettings["MayThuNgan"];
                if (MayThuNgan == "50")
                {
                    Session["report"] = new rpPhieuTinhTien50();
                }
                else
                {
                    Session["report"] = new rpPhieuTinhTienThuNgan80();
                }

            }
            return (XtraReport)Session["report"];
        }
    }
}
