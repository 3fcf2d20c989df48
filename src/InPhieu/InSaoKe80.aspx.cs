/*
 * Displays an rpSaoKe80 report in a web viewer and prints it on request. The report object is
 * cached in session under "saoke80", so the instance Page_Load renders is the one the print button
 * sends to the printer.
 */
using System;
using System.Configuration;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
namespace NhaHang.InPhieu
{
    public partial class InSaoKe80 : System.Web.UI.Page
    {
        protected XtraReport report;
        protected void Page_Load(object sender, EventArgs e)
        {

            report = GetReport();
            report.CreateDocument();
            ReportViewer1.Report = report;
        }
        protected XtraReport GetReport()
        {

            if (Session["saoke80"] == null)

            {
                // Created only when the session has none, then reused on later requests.
                Session["saoke80"] = new rpSaoKe80();
            }
            return (XtraReport)Session["saoke80"];

        }
        protected void ReportViewer1_Unload(object sender, EventArgs e)
        {
            ((DevExpress.XtraReports.Web.ReportViewer)sender).Report = null;
        }
        protected void bnIn_Click(object sender, EventArgs e)
        {
            try
            {
                using (ReportPrintTool pst = new ReportPrintTool(report))
                {


                    string printerName = ConfigurationManager.AppSettings["InThuNgan"];
                    pst.Print(printerName);


                }
            }
            catch
            {
                // Any print failure becomes a fixed browser alert instead of an error page.
                Response.Write("<script type='text/javascript'>alert( 'Lỗi Máy In' ) ;</script>");
            }
        }
    }
}
