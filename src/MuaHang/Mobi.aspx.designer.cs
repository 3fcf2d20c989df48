namespace NhaHang.MuaHang
{
    public partial class Mobi
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Text1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Text2;
        protected global::System.Web.UI.HtmlControls.HtmlSelect Select4;
        protected global::System.Web.UI.HtmlControls.HtmlSelect Select1;
        protected global::System.Web.UI.HtmlControls.HtmlSelect Select2;
        protected global::System.Web.UI.HtmlControls.HtmlSelect Select3;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
        protected global::System.Web.UI.HtmlControls.HtmlInputReset Reset1;
    }
}
