namespace NhaHang.KeToan
{
    public partial class TongTienChonNgay
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::DevExpress.Web.ASPxDateEdit dtNgayBatDau;
        protected global::DevExpress.Web.ASPxDateEdit dtNgayKetThuc;
        protected global::DevExpress.Web.ASPxButton btXem;
        protected global::DevExpress.Web.ASPxLabel lblTongTienTheoNgay;
        protected global::DevExpress.Web.ASPxLabel lblTongGiamTheoNgay;
        protected global::DevExpress.Web.ASPxLabel lblTongThieuTheoNgay;
        protected global::DevExpress.Web.ASPxLabel lblTongThuTheoNgay;
    }
}
