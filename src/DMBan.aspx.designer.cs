namespace NhaHang
{
    public partial class DMBan
    {
        protected DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected DevExpress.Web.ASPxGridView grid;
        protected System.Web.UI.WebControls.LinqDataSource DMBanDb;
    }
}
