namespace NhaHang.BanHang
{
    public partial class banhang
    {
        protected global::System.Web.UI.WebControls.GridView grv;
        protected global::System.Web.UI.WebControls.GridView gvThemBot;
        protected global::System.Web.UI.WebControls.Label lbHetHanASP;
        protected global::System.Web.UI.WebControls.DropDownList cbBanAn;
    }
}
