namespace NhaHang
{
    public partial class DMLoaiHang
    {
        protected DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected DevExpress.Web.ASPxGridView grid;
        protected System.Web.UI.WebControls.LinqDataSource LoaiHangDb;
    }
}
