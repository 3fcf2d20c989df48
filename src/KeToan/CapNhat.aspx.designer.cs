namespace NhaHang.KeToan
{
    public partial class CapNhat
    {
        protected global::DevExpress.Web.ASPxButton bnCapNhat;
        protected global::DevExpress.Web.ASPxButton bnXem;
        protected global::DevExpress.Web.ASPxGridView gvMonXml;
    }
}
