namespace NhaHang.KeToan
{
    public partial class TongTienTheoNgay
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::DevExpress.Web.ASPxLabel lblTongTienTheoNgay;
        protected global::DevExpress.Web.ASPxLabel lblTongGiamTheoNgay;
        protected global::DevExpress.Web.ASPxLabel lblTongThieuTheoNgay;
        protected global::DevExpress.Web.ASPxLabel lblTongThuTheoNgay;
    }
}
