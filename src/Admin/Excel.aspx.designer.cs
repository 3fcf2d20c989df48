namespace NhaHang.Admin
{
    public partial class Excel
    {
        protected global::DevExpress.Web.ASPxTextBox txtTenBang;
        protected global::System.Web.UI.WebControls.Button sql2excel;
    }
}
