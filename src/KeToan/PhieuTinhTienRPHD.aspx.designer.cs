namespace NhaHang.KeToan
{
    public partial class PhieuTinhTienRPHD
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::DevExpress.Web.ASPxButton btIn;
        protected global::DevExpress.XtraReports.Web.ReportToolbar ReportToolbar1;
        protected global::DevExpress.XtraReports.Web.ReportViewer rpvHD;
    }
}
