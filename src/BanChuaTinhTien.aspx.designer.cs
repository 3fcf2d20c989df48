namespace NhaHang
{
    public partial class BanChuaTinhTien
    {
        protected DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected DevExpress.Web.PanelContent PanelContent1;
        protected DevExpress.Web.ASPxGridView gvTinhTienChinh;
        protected System.Web.UI.WebControls.LinqDataSource MonChuaTinhTienDb;
        protected System.Web.UI.WebControls.LinqDataSource DMMonanDb;
    }
}
