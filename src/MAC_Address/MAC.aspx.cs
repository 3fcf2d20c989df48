/*
 * Resolves a fixed host name through DNS on page load and shows its first IPv4 address, as text,
 * in a label.
 */
using System;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.InteropServices;


namespace NhaHang.MAC_Address
{
    public partial class MAC : System.Web.UI.Page
    {

        public string GetMacAddress(string sName)
        {
            IPHostEntry hostEntry = Dns.GetHostEntry(sName);
            // Array.Find picks the first InterNetwork entry, so any IPv6 addresses in the list are
            // skipped.
            return Array.Find(hostEntry.AddressList, a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).Address.ToString();
        }

        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        public static extern int SendARP(Int32 DestIP, Int32 SrcIP, [Out] byte[] pMacAddr, ref Int32 PhyAddrLen);

        protected void Page_Load(object sender, EventArgs e)
        {
            String macAddress = GetMacAddress("coffee.restaurant.example");
            ASPxLabel1.Text = macAddress;


            
        }
    }
}
