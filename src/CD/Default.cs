/*
 * Saves the text in txtCauHinh through XuLy.setCauHinhResetBan. On success it alerts and goes to
 * the site root; otherwise it shows a failure alert.
 */
using System;
using System.Web.UI;
using NhaHangSql;

namespace NhaHang.CD
{
	public partial class Default : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}

		protected void btOK_Click(object sender, EventArgs e)
		{
			// Blank input is ignored silently, with no alert.
			if (String.IsNullOrEmpty(txtCauHinh.Text)) return;
			if (XuLy.setCauHinhResetBan(txtCauHinh.Text))
			{
				Response.Write("<script type='text/javascript'>alert( 'Đã cài đặt' ) ; window.location = '" + ResolveUrl("~/") + "';</script>");
			}
			else
			{
				Response.Write("<script type='text/javascript'>alert( 'Không thành công' ) ;</script>");
			}
		}
	}
}
