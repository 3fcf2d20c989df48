namespace NhaHang.CB
{
	public partial class Default
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::DevExpress.Web.ASPxTextBox txtCauHinh;
		protected global::DevExpress.Web.ASPxButton btOK;
	}
}
