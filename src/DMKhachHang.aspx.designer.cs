namespace NhaHang
{
    public partial class DMKhachHang
    {
        protected DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected DevExpress.Web.ASPxGridView gvDMKhachHang;
        protected System.Web.UI.WebControls.LinqDataSource DMKHDB;
    }
}
