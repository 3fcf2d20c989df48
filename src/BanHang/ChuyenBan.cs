/*
 * Lets the signed-in user pick a source and a target from two combo boxes, both filled by
 * XuLy.GetBanAn, then passes them with the source's id from TinhTien.xacDinhPhieuId to
 * TinhTien.chuyenTinhTienDayDu. Success redirects to banhang.aspx; a false result or an exception
 * only writes an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using DevExpress.Web;
using NhaHangSql;

namespace NhaHang.BanHang
{
	public partial class ChuyenBan : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			// Unlike the target list, the source list is requested with true.
			cbBanChuyen.DataSource = XuLy.GetBanAn(HttpContext.Current.User.Identity.Name, true);
			cbBanChuyen.DataBind();

			cbBanNhan.DataSource = XuLy.GetBanAn(HttpContext.Current.User.Identity.Name);
			cbBanNhan.DataBind();

			btnQuayLai.Attributes.Add("onClick", "history.go(-1); return false;");
		}

		protected void btnChuyenBan_Click(object sender, EventArgs e)
		{
			// A combo with no selection reads as "".
			string banChuyen = Convert.ToString(cbBanChuyen.Value);
			string banNhan = Convert.ToString(cbBanNhan.Value);
			// Two empty selections also match, so submitting with neither chosen ends here.
			if (banChuyen == banNhan)
			{
				Response.Write("<script type='text/javascript'>alert('Hai bàn giống nhau không chuyển được') ;</script>");
				return;
			}

			try
			{
				if (TinhTien.chuyenTinhTienDayDu(TinhTien.xacDinhPhieuId(banChuyen), banChuyen, banNhan))
					Response.Redirect("banhang.aspx");
				else
					Response.Write("<script type='text/javascript'>alert('Chuyển bàn KHÔNG THÀNH CÔNG') ;</script>");
			}
			catch
			{
				Response.Write("<script type='text/javascript'>alert('KHÔNG CHUYỂN ĐƯỢC') ;</script>");
			}
		}
	}
}
