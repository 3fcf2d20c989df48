/*
 * Before a detail grid selects its data, its master row key is stored in Session["PhieuId"].
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NhaHang.KeToan
{
public partial class PhieuBanHangDayDu : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void  gvPhu_BeforePerformDataSelect(object sender, EventArgs e)
    {
        Session["PhieuId"] = (sender as DevExpress.Web.ASPxGridView).GetMasterRowKeyValue();
    }
}
}
