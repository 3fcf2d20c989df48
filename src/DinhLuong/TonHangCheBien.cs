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
			// A load failure leaves the grid unbound and shows its message instead of failing the page.
			try
			{
				// Sends the day after the chosen date, so picking the 5th passes the 6th.
				ASPxGridView1.DataSource = DinhLuongSql.SaoKeCheBien(dNgay.Date.AddDays(1));
				ASPxGridView1.DataBind();
			}
			catch (Exception ex)
			{
				Response.Write("<script type='text/javascript'>alert( '" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message) + "' ) ;</script>");
			}
		}

		protected void dNgay_DateChanged(object sender, EventArgs e)
		{
		}
	}
}
