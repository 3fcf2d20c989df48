namespace NhaHang.InPhieu
{
    public partial class InSaoKe80
    {
        protected global::DevExpress.XtraReports.Web.ReportToolbar ReportToolbar1;
        protected global::DevExpress.Web.ASPxButton bnIn;
        protected global::DevExpress.XtraReports.Web.ReportViewer ReportViewer1;
    }
}
