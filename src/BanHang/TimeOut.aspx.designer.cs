namespace NhaHang.BanHang
{
    public partial class TimeOut
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
    }
}
