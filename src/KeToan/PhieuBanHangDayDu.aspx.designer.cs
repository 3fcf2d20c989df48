namespace NhaHang.KeToan
{
    public partial class PhieuBanHangDayDu
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::DevExpress.Web.PanelContent PanelContent1;
        protected global::DevExpress.Web.ASPxGridView gvPhieuChinh;
        protected global::System.Web.UI.WebControls.LinqDataSource lqChinh;
        protected global::System.Web.UI.WebControls.LinqDataSource lqKhach;
        protected global::System.Web.UI.WebControls.LinqDataSource lqMon;
    }
}
