namespace NhaHang.KiemKe
{
    public partial class TienMat
    {
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::DevExpress.Web.ASPxTextBox txtPass;
        protected global::DevExpress.Web.ASPxGridView gvSoTien;
        protected global::System.Web.UI.WebControls.LinqDataSource lqTonTienMat;
    }
}
