// Stand-in for DevExpress's XtraReport and ReportPrintTool (DevExpress.XtraReports.UI), written from this project's
// callers. A report's document is plain text: its title lines, then its data rows as a text table.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI;

public class XtraReport
{
    public ParameterCollection Parameters { get; } = new ParameterCollection();
    public object DataSource { get; set; }
    public List<string> TitleLines { get; } = new List<string>();

    // The text of the last created document; null before CreateDocument.
    public string DocumentText { get; private set; }

    // Runs at each CreateDocument before the document is made: a derived report fills its TitleLines and DataSource here from its Parameters.
    protected virtual void BeforeCreateDocument() { }

    public void CreateDocument()
    {
        BeforeCreateDocument();
        var sb = new StringBuilder();
        foreach (string line in TitleLines) sb.AppendLine(line);
        var rows = Util.Rows(DataSource).ToList();
        if (rows.Count > 0)
        {
            var cols = TypeDescriptor.GetProperties(rows[0]).Cast<PropertyDescriptor>().Where(p => Util.IsSimple(p.PropertyType)).ToList();
            var cells = rows.Select(r => cols.Select(c => Util.Str(c.GetValue(r))).ToArray()).ToList();
            cells.Insert(0, cols.Select(c => c.Name).ToArray());
            var widths = cols.Select((c, i) => cells.Max(r => r[i].Length)).ToArray();
            cells.Insert(1, widths.Select(n => new string('-', n)).ToArray());
            foreach (var r in cells) sb.AppendLine(string.Join(" | ", r.Select((s, i) => s.PadRight(widths[i]))).TrimEnd());
        }
        DocumentText = sb.ToString();
    }
}

public class ReportPrintTool : IDisposable
{
    readonly XtraReport _report;

    public ReportPrintTool(XtraReport report) { _report = report; }

    public void Print() => Print(null);

    public void Print(string printerName)
    {
        if (_report.DocumentText == null) _report.CreateDocument();
        PrinterDevice.Print(printerName, _report.DocumentText);
    }

    public void Dispose() { }
}
