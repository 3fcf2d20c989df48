// Stand-in for DevExpress's report viewer and toolbar (DevExpress.XtraReports.Web), written from this project's callers.
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Web;

// Shows the report's created document in a pre element.
public class ReportViewer : WebControl
{
    public XtraReport Report { get; set; }

    protected override void Render(HtmlTextWriter w)
    {
        if (Report == null) return;
        if (Report.DocumentText == null) Report.CreateDocument();
        w.Write("<pre id=\"" + ClientID + "\">" + Util.Enc(Report.DocumentText) + "</pre>");
    }
}

public class ReportToolbar : WebControl
{
    public string ReportViewerID { get; set; }

    protected override void Render(HtmlTextWriter w) { }
}
