namespace NhaHang.PhanBep
{
    public partial class DMBep
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::System.Web.UI.WebControls.LinqDataSource lqDMBep;
    }
}
