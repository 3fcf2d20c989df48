namespace NhaHang.MuaHang
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::DevExpress.Web.ASPxButton btXem;
        protected global::DevExpress.Web.ASPxButton btXoa;
        protected global::DevExpress.Web.ASPxLabel lbSo;
        protected global::DevExpress.Web.ASPxButton bt1;
        protected global::DevExpress.Web.ASPxButton bt2;
        protected global::DevExpress.Web.ASPxButton bt3;
        protected global::DevExpress.Web.ASPxButton bt4;
        protected global::DevExpress.Web.ASPxButton bt5;
        protected global::DevExpress.Web.ASPxButton bt6;
        protected global::DevExpress.Web.ASPxButton bt7;
        protected global::DevExpress.Web.ASPxButton bt8;
        protected global::DevExpress.Web.ASPxButton bt9;
        protected global::DevExpress.Web.ASPxButton btCham;
        protected global::DevExpress.Web.ASPxButton btKhong;
        protected global::DevExpress.Web.ASPxButton btTru;
        protected global::DevExpress.Web.ASPxButton btXoaLeft;
        protected global::DevExpress.Web.ASPxButton btXoaHet;
        protected global::DevExpress.Web.ASPxButton btChuyenPhieu;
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
        protected global::DevExpress.Web.ASPxGridView gvMonAn;
        protected global::DevExpress.Web.ASPxHiddenField hiddenField;
    }
}
