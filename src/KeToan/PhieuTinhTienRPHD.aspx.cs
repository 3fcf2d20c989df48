/*
 * Shows and prints a bill report for the number in Session["soPhieu"]. The report is cached in
 * session under "report", with its class picked by the MayThuNgan setting. Printing uses the
 * InThuNgan printer and then returns to YeuCauTinhTien.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using NhaHangSql;
using System.Configuration;
using System.Data.SqlClient;
namespace NhaHang.KeToan
{
public partial class PhieuTinhTienRPHD : System.Web.UI.Page
{
    protected int soPhieu;
    protected XtraReport report;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // A missing or non-int value makes the cast throw, so the report falls back to number
            // 0.
            soPhieu = (int)Session["soPhieu"];
        }
        catch
        {
            soPhieu = 0;
        }
        report = GetReport();
        report.Parameters["SoPhieu"].Value = soPhieu;
        report.Parameters["TieuDe"].Value = "PHIẾU TÍNH TIỀN";
        report.CreateDocument();
        rpvHD.Report = report;
    }
    protected XtraReport GetReport()
    {

        // The layout is chosen only when the cache is empty, so a changed MayThuNgan value has no
        // effect on an existing session.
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
    protected void ReportViewer1_Unload(object sender, EventArgs e)
    {
        ((DevExpress.XtraReports.Web.ReportViewer)sender).Report = null;
    }
    protected void btHoanTat_Click(object sender, EventArgs e)
    {
        // Clears the bill and table keys so the next bill starts without them.
        Session["soPhieu"] = null;
        Session["banId"] = null;
        Response.Redirect("~/KeToan/YeuCauTinhTien.aspx");
    }
    protected void btIn_Click(object sender, EventArgs e)
    {
        try
        {
            using (ReportPrintTool pst = new ReportPrintTool(report))
            {


                string printerName = ConfigurationManager.AppSettings["InThuNgan"];
                pst.Print(printerName);
            }
        }
        catch (Exception ex)
        {
            // The exception message is JavaScript-encoded into the alert, and the return skips the
            // redirect so the user stays on the bill.
            Response.Write("<script type='text/javascript'>alert( '" + HttpUtility.JavaScriptStringEncode(ex.Message) + "' ) ;</script>");
            return;
        }
        Response.Redirect("~/KeToan/YeuCauTinhTien.aspx");
    }
}
}
