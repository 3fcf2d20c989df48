namespace NhaHang.KeToan
{
    public partial class InPhieuThuNgan
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
