namespace NhaHang.Admin
{
    public partial class ExcelToMonAn
    {
        protected global::System.Web.UI.WebControls.Button ReloadCtl;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.HiddenField ClipboardContent;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::DevExpress.Web.ASPxButton ASPxButton1;
        protected global::System.Web.UI.WebControls.Button btnXoaNoiDung;
    }
}
