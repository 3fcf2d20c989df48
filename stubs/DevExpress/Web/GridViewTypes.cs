// Stand-in for DevExpress's ASPxGridView columns, settings and event arguments (DevExpress.Web), written from
// this project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Data.Filtering;

namespace DevExpress.Web;

[ParseChildren(true)]
public class GridViewColumn
{
    int? _visibleIndex;

    public ASPxGridView Grid { get; internal set; }
    public string Name { get; set; }
    public virtual string Caption { get; set; } = "";
    public bool Visible { get; set; } = true;
    public int VisibleIndex { get => _visibleIndex ?? Index; set => _visibleIndex = value; }
    public int Index => Grid == null ? -1 : Grid.Columns.IndexOf(this);
}

public class GridViewDataColumn : GridViewColumn
{
    string _caption;

    public string FieldName { get; set; } = "";
    public override string Caption { get => _caption ?? FieldName; set => _caption = value; }
    public bool ReadOnly { get; set; }
    public UnboundColumnType UnboundType { get; set; }

    internal virtual string Display(object value) => Util.Str(value);

    /// <summary>
    /// DevExpress renders its own scripted editors for cells in edit mode; this stub writes a plain
    /// HTML input, and the date, check and combo box columns below override it with their own plain
    /// inputs.
    /// </summary>
    internal virtual string Input(string name, object value) =>
        "<input type=\"text\" name=\"" + name + "\" value=\"" + Util.Enc(Util.Str(value)) + "\"/>";

    internal virtual object Read(string posted) => string.IsNullOrEmpty(posted) ? null : posted;
}

public class GridViewDataTextColumn : GridViewDataColumn { }

// Edits with an input of type date (yyyy-MM-dd).
public class GridViewDataDateColumn : GridViewDataColumn
{
    internal override string Display(object value) => value is DateTime d ? d.ToString("d") : Util.Str(value);

    internal override string Input(string name, object value) =>
        "<input type=\"date\" name=\"" + name + "\" value=\"" + (value is DateTime d ? d.ToString("yyyy-MM-dd") : Util.Enc(Util.Str(value))) + "\"/>";

    internal override object Read(string posted) =>
        DateTime.TryParseExact(posted, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : base.Read(posted);
}

public class GridViewDataCheckColumn : GridViewDataColumn
{
    internal override string Display(object value) => value is bool b && b ? "\u2714" : "";

    internal override string Input(string name, object value) =>
        "<input type=\"checkbox\" name=\"" + name + "\"" + (value is bool b && b ? " checked=\"checked\"" : "") + "/>";

    internal override object Read(string posted) => posted != null;
}

// Shows the text of the row of its own data source whose ValueField equals the cell value; edits with a select.
public class GridViewDataComboBoxColumn : GridViewDataColumn
{
    List<KeyValuePair<string, string>> _items;
    public ComboBoxProperties PropertiesComboBox { get; } = new ComboBoxProperties();

    List<KeyValuePair<string, string>> Items()
    {
        if (_items != null) return _items;
        var p = PropertiesComboBox;
        var rows = string.IsNullOrEmpty(p.DataSourceID) ? Util.Rows(p.DataSource) : Util.Select(Grid, p.DataSourceID);
        string valueField = string.IsNullOrEmpty(p.ValueField) ? p.TextField : p.ValueField;
        string textField = string.IsNullOrEmpty(p.TextField) ? valueField : p.TextField;
        return _items = rows.Select(r => new KeyValuePair<string, string>(Util.Inv(Util.Field(r, valueField)), Util.Str(Util.Field(r, textField)))).ToList();
    }

    internal override string Display(object value)
    {
        string key = Util.Inv(value);
        return Items().Where(i => i.Key == key).Select(i => i.Value).FirstOrDefault() ?? Util.Str(value);
    }

    internal override string Input(string name, object value)
    {
        string key = Util.Inv(value);
        var sb = new StringBuilder("<select name=\"" + name + "\"><option value=\"\"></option>");
        foreach (var i in Items())
            sb.Append("<option value=\"" + Util.Enc(i.Key) + "\"" + (i.Key == key ? " selected=\"selected\"" : "") + ">" + Util.Enc(i.Value) + "</option>");
        return sb.Append("</select>").ToString();
    }
}

public class ComboBoxProperties
{
    public string DataSourceID { get; set; }
    public object DataSource { get; set; }
    public string TextField { get; set; }
    public string ValueField { get; set; }
}

// Edit and Delete show in each row, New in the header, Update and Cancel in the row being edited.
public class GridViewCommandColumn : GridViewColumn
{
    public bool ShowEditButton { get; set; }
    public bool ShowNewButton { get; set; }
    public bool ShowDeleteButton { get; set; }
    public GridViewCommandColumnButton EditButton { get; } = new GridViewCommandColumnButton();
    public GridViewCommandColumnButton NewButton { get; } = new GridViewCommandColumnButton();
    public GridViewCommandColumnButton DeleteButton { get; } = new GridViewCommandColumnButton();
}

public class GridViewCommandColumnButton
{
    public bool Visible { get; set; }
    public string Text { get; set; }
}

// Columns parsed from markup; the string indexer finds a data column by FieldName, else a column by Name or Caption.
public class GridViewColumnCollection : Collection<GridViewColumn>
{
    readonly ASPxGridView _grid;

    internal GridViewColumnCollection(ASPxGridView grid) { _grid = grid; }

    public GridViewColumn this[string name] =>
        this.OfType<GridViewDataColumn>().FirstOrDefault(c => c.FieldName == name) ?? this.FirstOrDefault(c => c.Name == name || c.Caption == name);

    protected override void InsertItem(int index, GridViewColumn item)
    {
        item.Grid = _grid;
        base.InsertItem(index, item);
    }
}

public class ASPxGridViewSettings
{
    public bool ShowFilterRow { get; set; }
}

public class ASPxGridViewPagerSettings
{
    public int PageSize { get; set; } = 10;
}

public class ASPxGridViewDetailSettings
{
    public bool ShowDetailRow { get; set; }
}

[ParseChildren(true)]
public class GridViewTemplates
{
    [TemplateContainer(typeof(GridViewDetailRowTemplateContainer))]
    public ITemplate DetailRow { get; set; }
}

public class GridViewDetailRowTemplateContainer : Control, INamingContainer
{
    public ASPxGridView Grid { get; internal set; }
    public object KeyValue { get; internal set; }
}

public enum GridViewAutoFilterEventKind { CreateCriteria, ExtractDisplayText }

public enum GridViewRowType { Data, InlineEdit, Detail, Header, Filter, EmptyDataRow, Pager }

public enum ColumnCommandButtonType { Edit, New, Delete, Update, Cancel }

public class ASPxGridViewAutoFilterEventArgs : EventArgs
{
    public GridViewDataColumn Column { get; internal set; }
    public GridViewAutoFilterEventKind Kind { get; internal set; }
    public string Value { get; set; }
    public CriteriaOperator Criteria { get; set; }
}

public class ASPxGridViewCustomErrorTextEventArgs : EventArgs
{
    public Exception Exception { get; internal set; }
    public string ErrorText { get; set; }
}

public class ASPxGridViewClientJSPropertiesEventArgs : EventArgs
{
    public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
}

public class ASPxGridViewAfterPerformCallbackEventArgs : EventArgs
{
    public string CallbackName { get; internal set; }
    public string[] Args { get; internal set; }
}

public class ASPxGridViewColumnDisplayTextEventArgs : EventArgs
{
    public GridViewDataColumn Column { get; internal set; }
    public object Value { get; internal set; }
    public string DisplayText { get; set; }
    public int VisibleIndex { get; internal set; }
}

public class ASPxGridViewColumnDataEventArgs : EventArgs
{
    internal object Row;

    public GridViewDataColumn Column { get; internal set; }
    public int ListSourceRowIndex { get; internal set; }
    public object Value { get; set; }
    /// <summary>
    /// These values are fixed at get and never set; in DevExpress this event also fires with
    /// IsSetData true when an edited value of an unbound column is saved.
    /// </summary>
    public bool IsGetData => true;
    public bool IsSetData => false;
    public object GetListSourceFieldValue(string fieldName) => Util.Field(Row, fieldName);
}

public class ASPxGridViewTableRowEventArgs : EventArgs
{
    internal Func<string, object> Values;

    public GridViewRowType RowType { get; internal set; }
    public TableRow Row { get; internal set; }
    public int VisibleIndex { get; internal set; }
    public object KeyValue { get; internal set; }
    public object GetValue(string fieldName) => Values(fieldName);
}

public class ASPxGridViewCommandButtonEventArgs : EventArgs
{
    public ColumnCommandButtonType ButtonType { get; internal set; }
    public int VisibleIndex { get; internal set; }
    public bool Visible { get; set; } = true;
}
