namespace NhaHang
{
    public partial class DMMon
    {
        protected DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected DevExpress.Web.ASPxGridView grid;
        protected System.Web.UI.WebControls.LinqDataSource DMMonAnDb;
        protected System.Web.UI.WebControls.LinqDataSource DonViDb;
        protected System.Web.UI.WebControls.LinqDataSource lqLoaiHang;
    }
}
