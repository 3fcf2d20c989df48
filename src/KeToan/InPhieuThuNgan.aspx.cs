/*
 * Prints the bill whose number is held in session on a configured printer, then returns to the
 * billing request page. GetReport builds the report object once per session and reuses it, so each
 * load only sets the parameters and rebuilds the document before printing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Configuration;
namespace NhaHang.KeToan
{
public partial class InPhieuThuNgan : System.Web.UI.Page
{
    protected XtraReport report;
    protected void Page_Load(object sender, EventArgs e)
    {
        report = GetReport();
        // The bill number comes straight from Session["soPhieu"], so it is null when no bill is
        // selected.
        report.Parameters["SoPhieu"].Value = Session["soPhieu"];
        report.Parameters["TieuDe"].Value = "PHIẾU TÍNH TIỀN";
        // Regenerates the document so its pages reflect the parameters just set on the reused
        // report.
        report.CreateDocument();
        // The print tool is disposed when printing ends, whether it succeeded or failed.
        using (ReportPrintTool pst = new ReportPrintTool(report))
        {
            try
            {
                // The InThuNgan app setting names the target printer.
                string printerName = ConfigurationManager.AppSettings["InThuNgan"];
                pst.Print(printerName);
            }
            catch
            {
                // On any print error the script shows an alert and sends the browser back to the
                // request page, and the return skips the server redirect below.
                Response.Write("<script>alert('Lỗi Máy In'); ");
                Response.Write("window.location='YeuCauTinhTien.aspx'</script>");
                return;
            }

        }
        // Reached only when Print returned without throwing.
        Response.Redirect("~/KeToan/YeuCauTinhTien.aspx");


    }
    /// <summary>
    /// Returns the bill report cached in Session["report"], creating it only once per session. A
    /// MayThuNgan value of "50" selects rpPhieuTinhTien50 and any other value the 80 layout, so a
    /// change to the setting applies only to new sessions.
    /// </summary>
    protected XtraReport GetReport()
    {

        if (Session["report"] == null)
            if (ConfigurationManager.AppSettings["MayThuNgan"] == "50")
            {
                Session["report"] = new NhaHang.KeToan.rpPhieuTinhTien50();

            }
            else
            {
                Session["report"] = new NhaHang.KeToan.rpPhieuTinhTienThuNgan80();
            }
        return (XtraReport)Session["report"];
    }
}
}
