namespace NhaHang
{
    public partial class DMDonVi
    {
        protected DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected DevExpress.Web.ASPxGridView grid;
        protected System.Web.UI.WebControls.LinqDataSource DMDonViDb;
    }
}
