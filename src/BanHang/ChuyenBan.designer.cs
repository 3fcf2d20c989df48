namespace NhaHang.BanHang
{
	public partial class ChuyenBan
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::DevExpress.Web.ASPxComboBox cbBanChuyen;
		protected global::DevExpress.Web.ASPxComboBox cbBanNhan;
		protected global::DevExpress.Web.ASPxButton btnQuayLai;
		protected global::DevExpress.Web.ASPxButton btnChuyenBan;
	}
}
