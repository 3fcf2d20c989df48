using System;
using System.Web.UI;

namespace NhaHang.SuaPhieu
{
    public partial class Default : Page
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
        protected void bnSua_Click(object sender, EventArgs e)
        {
            // No table selected in the combo box reads as "".
            this.lbPhieuId.Text = NhaHangSql.TinhTien.xacDinhPhieuId(Convert.ToString(this.cbBan.Value)).ToString();


        }
        
    }
}
