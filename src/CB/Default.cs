/*
 * Saves the text typed into txtCauHinh through XuLy.setCauHinhBan. On success it alerts and sends
 * the browser to the site root; on failure it alerts and stays.
 */
using System;
using System.Web.UI;
using DevExpress.Web;
using NhaHangSql;

namespace NhaHang.CB
{
	public partial class Default : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}

		protected void btOK_Click(object sender, EventArgs e)
		{
			// Empty input returns with no call and no message.
			if (String.IsNullOrEmpty(txtCauHinh.Text)) return;
			if (XuLy.setCauHinhBan(txtCauHinh.Text))
			{
				Response.Write("<script type='text/javascript'>alert( 'Đã cài đặt' ) ; window.location = '" + ResolveUrl("~/") + "';</script>");
			}
			else
			{
				Response.Write("<script type='text/javascript'>alert( 'Đã cài đặt không thành công' ) ;</script>");
			}
		}
	}
}
