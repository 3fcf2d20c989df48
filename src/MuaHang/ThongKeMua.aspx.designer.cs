namespace NhaHang.MuaHang
{
    public partial class ThongKeMua
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::System.Web.UI.WebControls.LinqDataSource lqPhieuChinh;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::System.Web.UI.WebControls.LinqDataSource lqPhieuChiTietMua;
        protected global::System.Web.UI.WebControls.LinqDataSource lqKhachBan;
        protected global::System.Web.UI.WebControls.LinqDataSource lqHangMua;
    }
}
