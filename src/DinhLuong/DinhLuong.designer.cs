namespace NhaHang.DinhLuong
{
	public partial class DinhLuong
	{
		protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
		protected global::DevExpress.Web.ASPxGridView grid;
		protected global::System.Web.UI.WebControls.LinqDataSource lqDinhLuong;
		protected global::System.Web.UI.WebControls.LinqDataSource lqBan;
		protected global::System.Web.UI.WebControls.LinqDataSource lqMua;
	}
}
