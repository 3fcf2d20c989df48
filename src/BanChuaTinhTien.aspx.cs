/*
 * Its only logic stores the master row key of a detail grid in session state just before that grid
 * selects its data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NhaHang
{
    public partial class BanChuaTinhTien : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void gvChitiet_BeforePerformDataSelect(object sender, EventArgs e)
        {
            // Assumes sender is an ASPxGridView; any other sender makes the cast null, and this
            // line throws.
            Session["PhieuId"] = (sender as DevExpress.Web.ASPxGridView).GetMasterRowKeyValue();
        }
        protected void gvChitiet_CustomUnboundColumnData(object sender, DevExpress.Web.ASPxGridViewColumnDataEventArgs e)
        {
        }
    }
}
