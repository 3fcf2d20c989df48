namespace NhaHang.PhanKhu
{
    public partial class KhuVucUser
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::DevExpress.Web.ASPxGridView gvKhuVucNhanVien;
        protected global::System.Web.UI.WebControls.LinqDataSource lqKhuVucNhanVien;
        protected global::System.Web.UI.WebControls.LinqDataSource lqDMKhuVuc;
        protected global::System.Web.UI.WebControls.LinqDataSource lqUser;
    }
}
