using System;
using NhaHangSql;

namespace NhaHang.DinhLuong
{
	public partial class TonHangCheBien : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			if(!IsPostBack)
				dNgay.Date = DateTime.Now;
			// Any load failure leaves the grid unbound instead of failing the page.
			try
			{
				// Sends the day after the chosen date, so picking the 5th passes the 6th.
				ASPxGridView1.DataSource = DinhLuongSql.SaoKeCheBien(dNgay.Date.AddDays(1));
				ASPxGridView1.DataBind();
			}
			catch { }
		}

		protected void dNgay_DateChanged(object sender, EventArgs e)
		{
		}
	}
}
