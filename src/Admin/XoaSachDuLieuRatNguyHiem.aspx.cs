/*
 * Page whose button calls LamSachDuLieu.XoaSach; Page_Load and OnConfirm are empty, so nothing
 * runs on load or on confirmation.
 */
using DevExpress.Web;
using NhaHangSql;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NhaHang.Admin
{
    public class XoaSachDuLieuRatNguyHiem : System.Web.UI.Page
    {
        protected ASPxButton ASPxButton1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void OnConfirm(object sender, EventArgs e)
        {

        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            LamSachDuLieu.XoaSach();
        }
    }
}
