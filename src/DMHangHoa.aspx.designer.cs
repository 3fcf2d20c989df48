namespace NhaHang
{
    public partial class DMHangHoa
    {
        protected DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected DevExpress.Web.ASPxGridView grid;
        protected System.Web.UI.WebControls.LinqDataSource DMMonAnDb;
        protected System.Web.UI.WebControls.LinqDataSource lqLoaiHang;
        protected System.Web.UI.WebControls.LinqDataSource DonViDb;
    }
}
