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
            // Value.ToString() throws when no table is selected in the combo box.
            this.lbPhieuId.Text = NhaHangSql.TinhTien.xacDinhPhieuId(this.cbBan.Value.ToString()).ToString();


        }
        
    }
}
