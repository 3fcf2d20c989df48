namespace NhaHang.KiemKe
{
    public partial class Default
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::DevExpress.Web.ASPxGridView gvHangTon;
        protected global::System.Web.UI.WebControls.LinqDataSource lqHangMua;
        protected global::System.Web.UI.WebControls.LinqDataSource lqKiemKe;
    }
}
