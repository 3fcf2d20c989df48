namespace NhaHang.Admin
{
    public partial class ExcelToBan
    {
        protected global::System.Web.UI.WebControls.Button ReloadCtl;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.HiddenField ClipboardContent;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Button btnSend;
        protected global::System.Web.UI.WebControls.Button btnXoaNoiDung;
    }
}
