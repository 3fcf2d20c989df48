namespace NhaHang.KeToan
{
    public partial class KiemTraGoiMonTinhTien
    {
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::DevExpress.Web.ASPxRoundPanel ASPxRoundPanel1;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
    }
}
