namespace NhaHang.PhanBep
{
    public partial class PhanBep
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel2;
        protected global::DevExpress.Web.ASPxGridView gvPhanBep;
        protected global::System.Web.UI.WebControls.LinqDataSource lqPhanLoaiBep;
        protected global::System.Web.UI.WebControls.LinqDataSource lqKhuVuc;
        protected global::System.Web.UI.WebControls.LinqDataSource lqLoaiCheBien;
        protected global::System.Web.UI.WebControls.LinqDataSource lqTenBep;
    }
}
