namespace NhaHang.KeToan
{
    public partial class InPhieuThuNganTam
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
