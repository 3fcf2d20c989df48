namespace NhaHang.CH
{
	public partial class Default
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::DevExpress.Web.ASPxLabel lbCauHinh;
	}
}
