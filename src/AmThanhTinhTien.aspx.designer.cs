namespace NhaHang
{
    public partial class AmThanhTinhTien
    {
        protected System.Web.UI.ScriptManager ScriptManager1;
    }
}
