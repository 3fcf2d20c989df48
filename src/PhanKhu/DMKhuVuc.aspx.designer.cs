namespace NhaHang.PhanKhu
{
    public partial class DMKhuVuc
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::DevExpress.Web.ASPxGridView gvKhuVuc;
        protected global::System.Web.UI.WebControls.LinqDataSource lqKhuVuc;
    }
}
