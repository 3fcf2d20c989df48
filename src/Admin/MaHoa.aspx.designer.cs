namespace NhaHang.Admin
{
    public partial class MaHoa
    {
        protected global::DevExpress.Web.ASPxLabel lbMaSo;
    }
}
