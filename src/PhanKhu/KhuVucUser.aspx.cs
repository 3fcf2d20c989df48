/*
 * Runs a grid page that assigns users to areas; its only logic rewrites grid error texts into
 * local-language messages.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;
using System.Data.SqlClient;

namespace NhaHang.PhanKhu
{
    public partial class KhuVucUser : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void gvKhuVucNhanVien_CustomErrorText(object sender, ASPxGridViewCustomErrorTextEventArgs e)
        {
            // The checks run in sequence without stopping, so a SqlException always ends with the
            // generic database message, replacing any earlier match.
            if (e.ErrorText.Contains("adding a new object with new identity and deleting the existing one instead"))
            {
                e.ErrorText = "Trong trường hợp này không sữa được mà hãy Xóa cũ và Thêm mới";
            }
            if (e.ErrorText.Contains("Input string was not in a correct format."))
            {
                e.ErrorText = "Phải là giá trị số";
            }
            if (e.Exception is SqlException)
            {
                e.ErrorText = "Có lỗi về cơ sở dữ liệu";
            }
        }


    }
}
