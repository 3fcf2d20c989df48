namespace NhaHang.BanHang
{
	public partial class mtb
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.ScriptManager ScriptManager1;
		protected global::DevExpress.Web.ASPxLabel lbHetHan;
		protected global::DevExpress.Web.ASPxPopupControl ppPhieu;
		protected global::DevExpress.Web.PopupControlContentControl PopupControlContentControl1;
		protected global::DevExpress.Web.ASPxPopupControl ppChuyenBan;
		protected global::System.Web.UI.WebControls.DropDownList drBanChuyen;
		protected global::System.Web.UI.WebControls.DropDownList drBanNhan;
		protected global::DevExpress.Web.ASPxPopupControl ppThemBot;
		protected global::DevExpress.Web.PopupControlContentControl PopupControlContentControl2;
		protected global::System.Web.UI.WebControls.DropDownList drSoThemBot;
		protected global::System.Web.UI.WebControls.DropDownList drItNhieu;
		protected global::System.Web.UI.WebControls.DropDownList drLoaiThemBot;
		protected global::System.Web.UI.WebControls.SqlDataSource sqlThemBot;
		protected global::System.Web.UI.WebControls.TextBox txtSMS;
		protected global::System.Web.UI.WebControls.GridView gvThemBot;
		protected global::DevExpress.Web.ASPxPopupControl ppSMS;
		protected global::System.Web.UI.WebControls.TextBox txtSmsThuNgan;
		protected global::System.Web.UI.WebControls.DropDownList cbBanAn;
		protected global::DevExpress.Web.ASPxButton btnShowAll;
		protected global::DevExpress.Web.ASPxButton ASPxButton23;
		protected global::DevExpress.Web.ASPxButton btXoa;
		protected global::DevExpress.Web.ASPxLabel btPhepTinh;
		protected global::DevExpress.Web.ASPxButton bt1;
		protected global::DevExpress.Web.ASPxButton bt2;
		protected global::DevExpress.Web.ASPxButton bt3;
		protected global::DevExpress.Web.ASPxButton bt4;
		protected global::DevExpress.Web.ASPxButton bt5;
		protected global::DevExpress.Web.ASPxButton bt6;
		protected global::DevExpress.Web.ASPxButton bt7;
		protected global::DevExpress.Web.ASPxButton bt8;
		protected global::DevExpress.Web.ASPxButton bt9;
		protected global::DevExpress.Web.ASPxButton ASPxButton25;
		protected global::DevExpress.Web.ASPxButton bt0;
		protected global::DevExpress.Web.ASPxButton ASPxButton27;
		protected global::DevExpress.Web.ASPxLabel lbSo;
		protected global::DevExpress.Web.ASPxButton ASPxButton1;
		protected global::DevExpress.Web.ASPxButton ASPxButton2;
		protected global::DevExpress.Web.ASPxButton ASPxButton3;
		protected global::DevExpress.Web.ASPxButton ASPxButton4;
		protected global::DevExpress.Web.ASPxButton ASPxButton5;
		protected global::DevExpress.Web.ASPxButton ASPxButton6;
		protected global::DevExpress.Web.ASPxButton ASPxButton7;
		protected global::DevExpress.Web.ASPxButton ASPxButton8;
		protected global::DevExpress.Web.ASPxButton ASPxButton9;
		protected global::DevExpress.Web.ASPxButton ASPxButton10;
		protected global::DevExpress.Web.ASPxButton ASPxButton11;
		protected global::DevExpress.Web.ASPxButton ASPxButton12;
		protected global::DevExpress.Web.ASPxButton ASPxButton13;
		protected global::DevExpress.Web.ASPxButton ASPxButton14;
		protected global::DevExpress.Web.ASPxButton ASPxButton15;
		protected global::DevExpress.Web.ASPxButton ASPxButton16;
		protected global::DevExpress.Web.ASPxButton ASPxButton17;
		protected global::DevExpress.Web.ASPxButton ASPxButton18;
		protected global::DevExpress.Web.ASPxButton ASPxButton19;
		protected global::DevExpress.Web.ASPxButton ASPxButton20;
		protected global::DevExpress.Web.ASPxButton ASPxButton21;
		protected global::DevExpress.Web.ASPxButton ASPxButton22;
		protected global::System.Web.UI.WebControls.GridView GridView1;
	}
}
