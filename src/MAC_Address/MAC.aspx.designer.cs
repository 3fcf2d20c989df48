namespace NhaHang.MAC_Address
{
    public partial class MAC
    {
        protected global::DevExpress.Web.ASPxLabel ASPxLabel1;
    }
}
