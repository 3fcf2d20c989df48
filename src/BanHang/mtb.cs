/*
 * Page with an empty load handler, so no control is set up here.
 */
using System;
using System.Web;
using System.Web.UI;
using DevExpress.Web;
using NhaHangSql;

namespace NhaHang.BanHang
{
	public partial class mtb : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}
	}
}
