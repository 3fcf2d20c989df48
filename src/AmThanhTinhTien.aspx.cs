/*
 * Exposes a page method that client script can call to test the shared flag global.TinhTien: a set
 * flag is cleared and answered with "S", and anything else is answered with "N".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NhaHang
{
    public partial class AmThanhTinhTien : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        [System.Web.Services.WebMethod]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static string amBao()
         {
             try
             {
                 if (global.TinhTien)
                 {
                     global.TinhTien = false;
                     return "S";
                 }
                 else
                 {
                     return "N"; 
                 }
             }
             catch(Exception ex)
             {            
             }
             // Reached only after the catch has swallowed an exception, so any failure also reads
             // as "N".
             return "N";
        }
    }
}
