namespace NhaHang.PhanKhu
{
    public partial class KhuVucBan
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::DevExpress.Web.ASPxGridView gvKhuVucBan;
        protected global::System.Web.UI.WebControls.LinqDataSource lqKhuVucBan;
        protected global::System.Web.UI.WebControls.LinqDataSource lqDMBan;
        protected global::System.Web.UI.WebControls.LinqDataSource lqDMKhuVuc;
    }
}
