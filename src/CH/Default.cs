/*
 * Shows the physical address of the first network interface the machine reports in lbCauHinh, as
 * hex digits.
 */
using System;
using System.Net.NetworkInformation;
using NhaHangSql;

namespace NhaHang.CH
{
	public partial class Default : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			NetworkInterface[] netInterface = NetworkInterface.GetAllNetworkInterfaces();
			System.Data.DataTable dt = XuLy.getNgayDangKy();
			
			// Index 0 throws if no interface is reported.
			lbCauHinh.Text = netInterface[0].GetPhysicalAddress().ToString();
		}
	}
}
