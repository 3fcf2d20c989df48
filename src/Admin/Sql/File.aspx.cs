/*
 * Code-behind for a page hosting an ASPxFileManager; the load handler is empty, so file handling
 * rests with that control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;

namespace NhaHang.Admin.Sql
{
    public class File : System.Web.UI.Page
    {
        protected ASPxFileManager ASPxFileManager1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
