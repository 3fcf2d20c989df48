namespace NhaHang.HangTon
{
    public partial class HangHoaTon
    {
        protected global::DevExpress.Web.ASPxDateEdit dTuNgay;
        protected global::DevExpress.Web.ASPxDateEdit dDenNgay;
        protected global::DevExpress.Web.ASPxButton bnXem;
        protected global::DevExpress.Web.ASPxGridView gvHangTon;
    }
}
