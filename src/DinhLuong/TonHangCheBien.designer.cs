namespace NhaHang.DinhLuong
{
	public partial class TonHangCheBien
	{
		protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
		protected global::DevExpress.Web.ASPxDateEdit dNgay;
		protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
	}
}
