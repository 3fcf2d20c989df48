// Stand-in for DevExpress's ASPxGridView (DevExpress.Web), written from this project's callers.
// It renders a plain HTML table and answers with postbacks where DevExpress uses callbacks:
// __doPostBack(UniqueID, arg), arg one of e:<visible index> (edit), n (new), u (update), c (cancel),
// d:<visible index> (delete), x:<visible index> (expand/collapse the detail row), p:<page index>,
// s:<column index> (sort by a header), f (apply the filter row). A hidden input named UniqueID marks the grid
// as rendered; its value "e" says the edit inputs UniqueID$e<column index> were rendered too. Filter boxes are
// UniqueID$f<column index>. Data rows carry data-vi="<visible index>". CustomJSProperties are set on
// window[ClientInstanceName or ClientID].
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Web.Data;

namespace DevExpress.Web;

[ParseChildren(true), PersistChildren(false)]
public class ASPxGridView : WebControl, INamingContainer, IPostBackEventHandler, IPostBackDataHandler
{
    static readonly IComparer<object> Order = Comparer<object>.Create(Compare);
    object _dataSource;
    List<object> _all;
    List<int> _rows;
    NameValueCollection _form;
    OrderedDictionary _editValues;
    Dictionary<GridViewColumn, string> _errors;
    string _rowError, _errorText;

    public ASPxGridView() { Columns = new GridViewColumnCollection(this); }

    public GridViewColumnCollection Columns { get; }
    public GridViewTemplates Templates { get; } = new GridViewTemplates();
    public ASPxGridViewSettings Settings { get; } = new ASPxGridViewSettings();
    public ASPxGridViewPagerSettings SettingsPager { get; } = new ASPxGridViewPagerSettings();
    public ASPxGridViewDetailSettings SettingsDetail { get; } = new ASPxGridViewDetailSettings();
    public string KeyFieldName { get; set; } = "";
    public string DataSourceID { get; set; } = "";
    public bool AutoGenerateColumns { get; set; } = true;
    public string ClientInstanceName { get; set; }
    /// <summary>
    /// This property is only stored and nothing in this stub reads it, whereas DevExpress scrolls
    /// the grid on the client to the row at this visible index.
    /// </summary>
    public int ScrollToVisibleIndexOnClient { get; set; }
    public object DataSource { get => _dataSource; set { _dataSource = value; Invalidate(); } }
    public int PageIndex { get => (int?)ViewState["pi"] ?? 0; set => ViewState["pi"] = value; }
    public int FocusedRowIndex { get => (int?)ViewState["fr"] ?? -1; set => ViewState["fr"] = value; }
    public bool IsNewRowEditing => (bool?)ViewState["en"] ?? false;
    public bool IsEditing => IsNewRowEditing || EditKey != null;
    public int VisibleRowCount => Rows.Count;

    public List<GridViewColumn> VisibleColumns
    {
        get
        {
            GenerateColumns();
            return Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ThenBy(c => c.Index).ToList();
        }
    }

    object EditKey { get => ViewState["ek"]; set => ViewState["ek"] = value; }
    ArrayList Expanded => (ArrayList)ViewState["x"] ?? new ArrayList();
    ArrayList Sorts => (ArrayList)ViewState["s"] ?? new ArrayList();
    Hashtable Filters => (Hashtable)ViewState["fc"] ?? new Hashtable();
    Hashtable FilterTexts => (Hashtable)ViewState["ft"] ?? new Hashtable();

    public event EventHandler BeforePerformDataSelect;
    public event EventHandler<ASPxGridViewAutoFilterEventArgs> ProcessColumnAutoFilter;
    public event EventHandler<ASPxGridViewCustomErrorTextEventArgs> CustomErrorText;
    public event EventHandler<ASPxGridViewClientJSPropertiesEventArgs> CustomJSProperties;
    public event EventHandler<ASPxGridViewAfterPerformCallbackEventArgs> AfterPerformCallback;
    public event EventHandler<ASPxGridViewColumnDisplayTextEventArgs> CustomColumnDisplayText;
    public event EventHandler<ASPxGridViewColumnDataEventArgs> CustomUnboundColumnData;
    public event EventHandler<ASPxGridViewTableRowEventArgs> HtmlRowCreated;
    public event EventHandler<ASPxGridViewTableRowEventArgs> HtmlRowPrepared;
    public event EventHandler<ASPxGridViewCommandButtonEventArgs> CommandButtonInitialize;
    public event EventHandler<ASPxDataValidationEventArgs> RowValidating;
    public event EventHandler<ASPxStartRowEditingEventArgs> StartRowEditing;
    public event EventHandler<ASPxDataInitNewRowEventArgs> InitNewRow;
    public event EventHandler<ASPxDataInsertingEventArgs> RowInserting;
    public event EventHandler<ASPxDataInsertedEventArgs> RowInserted;
    public event EventHandler<ASPxDataUpdatingEventArgs> RowUpdating;
    public event EventHandler<ASPxDataUpdatedEventArgs> RowUpdated;
    public event EventHandler<ASPxDataDeletingEventArgs> RowDeleting;
    public event EventHandler<ASPxDataDeletedEventArgs> RowDeleted;

    // The rows of the data source, selected when first needed, after BeforePerformDataSelect.
    List<object> All
    {
        get
        {
            if (_all != null) return _all;
            BeforePerformDataSelect?.Invoke(this, EventArgs.Empty);
            return _all = (string.IsNullOrEmpty(DataSourceID) ? Util.Rows(DataSource) : Util.Select(this, DataSourceID)).ToList();
        }
    }

    // List indexes of the filtered and sorted rows, all pages.
    List<int> Rows
    {
        get
        {
            if (_rows != null) return _rows;
            var criteria = Filters.Values.Cast<object[]>().Select(f => new BinaryOperator((string)f[0], f[1], (BinaryOperatorType)f[2])).ToList();
            IEnumerable<int> rows = Enumerable.Range(0, All.Count).Where(i => criteria.All(c => c.Fit(f => Value(i, f))));
            IOrderedEnumerable<int> sorted = null;
            foreach (string s in Sorts)
            {
                string name = s.Substring(1);
                Func<int, object> key = i => Value(i, name);
                bool desc = s[0] == '-';
                sorted = sorted == null
                    ? (desc ? rows.OrderByDescending(key, Order) : rows.OrderBy(key, Order))
                    : (desc ? sorted.ThenByDescending(key, Order) : sorted.ThenBy(key, Order));
            }
            return _rows = (sorted ?? rows).ToList();
        }
    }

    public override void DataBind()
    {
        Invalidate();
        OnDataBinding(EventArgs.Empty);
    }

    public object GetRowValues(int visibleIndex, params string[] fieldNames)
    {
        if (visibleIndex < 0 || visibleIndex >= Rows.Count) return null;
        var values = fieldNames.Select(f => Value(Rows[visibleIndex], f)).ToArray();
        return values.Length == 1 ? values[0] : values;
    }

    public int FindVisibleIndexByKeyValue(object keyValue) => keyValue == null ? -1 : Rows.FindIndex(i => Util.Same(Key(i), keyValue));

    public object GetMasterRowKeyValue()
    {
        for (Control c = Parent; c != null; c = c.Parent)
            if (c is GridViewDetailRowTemplateContainer d) return d.KeyValue;
        return null;
    }

    // Adds a sort key after the existing ones, or changes the order of the column's key.
    public void SortBy(GridViewColumn column, ColumnSortOrder order)
    {
        string field = (column as GridViewDataColumn)?.FieldName;
        if (field == null) return;
        var sorts = Sorts;
        int at = sorts.Cast<string>().ToList().FindIndex(s => s.Substring(1) == field);
        string key = (order == ColumnSortOrder.Descending ? "-" : "+") + field;
        if (order == ColumnSortOrder.None) { if (at >= 0) sorts.RemoveAt(at); }
        else if (at >= 0) sorts[at] = key;
        else sorts.Add(key);
        ViewState["s"] = sorts;
        _rows = null;
    }

    public void StartEdit(int visibleIndex)
    {
        if (visibleIndex < 0 || visibleIndex >= Rows.Count) return;
        var e = new ASPxStartRowEditingEventArgs { EditingKeyValue = Key(Rows[visibleIndex]) };
        SetEdit(e.EditingKeyValue, false);
        StartRowEditing?.Invoke(this, e);
        if (e.Cancel) SetEdit(null, false);
    }

    public void AddNewRow()
    {
        SetEdit(null, true);
        var e = new ASPxDataInitNewRowEventArgs();
        InitNewRow?.Invoke(this, e);
        _editValues = e.NewValues;
    }

    public void CancelEdit() => SetEdit(null, false);

    // Fires RowValidating with the current values of the row being edited and keeps the errors to show.
    public void DoRowValidation()
    {
        if (IsEditing) Validate(EditValues(), RowValues(EditRow()), KeyValues(EditKey));
    }

    public void UpdateEdit()
    {
        if (!IsEditing) return;
        OrderedDictionary values = EditValues(), oldValues = RowValues(EditRow()), keys = KeyValues(EditKey);
        if (!Validate(values, oldValues, keys)) return;
        ASPxDataBaseUpdatedEventArgs after = null;
        if (IsNewRowEditing)
        {
            var e = new ASPxDataInsertingEventArgs { NewValues = values };
            RowInserting?.Invoke(this, e);
            if (!e.Cancel) after = Run((v, cb) => v.Insert(values, cb), new ASPxDataInsertedEventArgs { NewValues = values }, RowInserted);
        }
        else
        {
            var e = new ASPxDataUpdatingEventArgs { NewValues = values, OldValues = oldValues, Keys = keys };
            RowUpdating?.Invoke(this, e);
            if (!e.Cancel)
                after = Run((v, cb) => v.Update(keys, values, oldValues, cb), new ASPxDataUpdatedEventArgs { NewValues = values, OldValues = oldValues, Keys = keys }, RowUpdated);
        }
        // A cancelled RowInserting or RowUpdating leaves after null, so this stub ends editing in
        // that case too. In DevExpress, a handler that sets Cancel keeps the row in edit mode
        // unless it also calls CancelEdit.
        if (after?.Exception == null || after.ExceptionHandled) CancelEdit();
        else _editValues = values;
    }

    public void DeleteRow(int visibleIndex)
    {
        if (visibleIndex < 0 || visibleIndex >= Rows.Count) return;
        int i = Rows[visibleIndex];
        OrderedDictionary keys = KeyValues(Key(i)), values = RowValues(i);
        var e = new ASPxDataDeletingEventArgs { Keys = keys, Values = values };
        RowDeleting?.Invoke(this, e);
        if (!e.Cancel) Run((v, cb) => v.Delete(keys, values, cb), new ASPxDataDeletedEventArgs { Keys = keys, Values = values }, RowDeleted);
    }

    public void RaisePostBackEvent(string eventArgument)
    {
        string[] a = eventArgument.Split(':');
        int n = a.Length > 1 ? int.Parse(a[1], CultureInfo.InvariantCulture) : 0;
        string name;
        switch (a[0])
        {
            case "e": StartEdit(n); name = "STARTEDIT"; break;
            case "n": AddNewRow(); name = "ADDNEWROW"; break;
            case "u": UpdateEdit(); name = "UPDATEEDIT"; break;
            case "c": CancelEdit(); name = "CANCELEDIT"; break;
            case "d": DeleteRow(n); name = "DELETEROW"; break;
            case "x": ToggleDetail(n); name = "SHOWDETAILROW"; break;
            case "p": PageIndex = n; name = "PAGERONCLICK"; break;
            case "s": SortByHeader(n); name = "SORT"; break;
            default: return;
        }
        AfterPerformCallback?.Invoke(this, new ASPxGridViewAfterPerformCallbackEventArgs { CallbackName = name, Args = a.Skip(1).ToArray() });
    }

    // Keeps the posted edit inputs and turns changed filter boxes into criteria (CreateCriteria).
    public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
    {
        if (postCollection[UniqueID] == "e" && IsEditing) _form = postCollection;
        if (ViewState["gc"] != null) GenerateColumns();
        Hashtable filters = Filters, texts = FilterTexts;
        bool changed = false;
        foreach (var c in Columns.OfType<GridViewDataColumn>())
        {
            string text = postCollection[UniqueID + "$f" + c.Index];
            if (text == null || text == ((string)texts[c.Index] ?? "")) continue;
            changed = true;
            texts[c.Index] = text;
            filters.Remove(c.Index);
            if (text.Length == 0) continue;
            // Each filter box starts from a contains-style Like criterion, whatever the column
            // type, whereas DevExpress by default builds a begins-with criterion for text columns
            // and an equality criterion for other columns.
            var e = new ASPxGridViewAutoFilterEventArgs { Column = c, Kind = GridViewAutoFilterEventKind.CreateCriteria, Value = text,
                Criteria = new BinaryOperator(c.FieldName, "%" + text + "%", BinaryOperatorType.Like) };
            ProcessColumnAutoFilter?.Invoke(this, e);
            if (e.Criteria is BinaryOperator b)
                filters[c.Index] = new[] { ((OperandProperty)b.LeftOperand).PropertyName, ((OperandValue)b.RightOperand).Value, (int)b.OperatorType };
        }
        if (!changed) return false;
        ViewState["fc"] = filters;
        ViewState["ft"] = texts;
        PageIndex = 0;
        _rows = null;
        return true;
    }

    public void RaisePostDataChangedEvent() =>
        AfterPerformCallback?.Invoke(this, new ASPxGridViewAfterPerformCallbackEventArgs { CallbackName = "APPLYFILTER", Args = new string[0] });

    protected override void LoadViewState(object savedState)
    {
        base.LoadViewState(savedState);
        ChildControlsCreated = false;
        EnsureChildControls();
    }

    protected override void CreateChildControls()
    {
        Controls.Clear();
        foreach (object key in Expanded) AddDetail(key);
    }

    // Works out the text each filter box shows from its kept criteria (ExtractDisplayText).
    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
        Page.ClientScript.GetPostBackEventReference(this, "");
        GenerateColumns();
        var texts = FilterTexts;
        foreach (DictionaryEntry f in Filters)
        {
            var v = (object[])f.Value;
            var a = new ASPxGridViewAutoFilterEventArgs { Column = Columns[(int)f.Key] as GridViewDataColumn, Kind = GridViewAutoFilterEventKind.ExtractDisplayText,
                Value = Util.Str(v[1]).Trim('%'), Criteria = new BinaryOperator((string)v[0], v[1], (BinaryOperatorType)v[2]) };
            ProcessColumnAutoFilter?.Invoke(this, a);
            texts[f.Key] = a.Value ?? "";
        }
        ViewState["ft"] = texts;
    }

    protected override void Render(HtmlTextWriter w)
    {
        EnsureChildControls();
        var cols = VisibleColumns;
        bool detail = SettingsDetail.ShowDetailRow;
        int span = cols.Count + (detail ? 1 : 0), size = Math.Max(1, SettingsPager.PageSize);
        int pages = Math.Max(1, (Rows.Count + size - 1) / size), page = Math.Min(PageIndex, pages - 1);
        w.Write("<div id=\"" + ClientID + "\"><input type=\"hidden\" name=\"" + UniqueID + "\" value=\"" + (IsEditing ? "e" : "1") + "\"/>");
        w.Write("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\"><tr>" + (detail ? "<th></th>" : ""));
        foreach (var c in cols) w.Write("<th>" + Header(c) + "</th>");
        w.Write("</tr>");
        if (Settings.ShowFilterRow)
        {
            string apply = Util.Enc(Page.ClientScript.GetPostBackEventReference(this, "f"));
            w.Write("<tr>" + (detail ? "<td></td>" : ""));
            foreach (var c in cols)
                w.Write(c is GridViewDataColumn ? "<td><input type=\"text\" name=\"" + UniqueID + "$f" + c.Index + "\" value=\"" + Util.Enc((string)FilterTexts[c.Index])
                    + "\" onkeydown=\"if(event.keyCode==13){" + apply + ";return false;}\"/></td>" : "<td></td>");
            w.Write("</tr>");
        }
        if (_errorText != null) w.Write("<tr><td colspan=\"" + span + "\" style=\"color:red\">" + Util.Enc(_errorText) + "</td></tr>");
        if (IsNewRowEditing) RenderRow(w, cols, -1, -1, detail, span);
        for (int v = page * size; v < Math.Min(Rows.Count, (page + 1) * size); v++)
        {
            RenderRow(w, cols, v, Rows[v], detail, span);
            var container = detail ? Detail(Key(Rows[v])) : null;
            if (container == null) continue;
            w.Write("<tr><td></td><td colspan=\"" + (span - 1) + "\">");
            container.RenderControl(w);
            w.Write("</td></tr>");
        }
        if (Rows.Count == 0 && !IsNewRowEditing) w.Write("<tr><td colspan=\"" + span + "\">No data to display</td></tr>");
        if (pages > 1)
            w.Write("<tr><td colspan=\"" + span + "\">" + string.Concat(Enumerable.Range(0, pages).Select(p => (p == page ? "<b>" + (p + 1) + "</b>" : Link((p + 1).ToString(), "p:" + p)) + " ")) + "</td></tr>");
        w.Write("</table>");
        var js = new ASPxGridViewClientJSPropertiesEventArgs();
        CustomJSProperties?.Invoke(this, js);
        string name = Util.Js(Util.Name(ClientInstanceName, this));
        if (js.Properties.Count > 0)
            Util.Script(w, "(function(o){" + string.Concat(js.Properties.Select(p => "o." + p.Key + "=" + Util.Js(p.Value) + ";")) + "})(window[" + name + "]=window[" + name + "]||{});");
        w.Write("</div>");
    }

    string Header(GridViewColumn c)
    {
        var cc = c as GridViewCommandColumn;
        if (cc != null) return cc.ShowNewButton || cc.NewButton.Visible ? Button(ColumnCommandButtonType.New, -1, cc.NewButton.Text ?? "New", "n") : Util.Enc(c.Caption);
        string sort = Sorts.Cast<string>().FirstOrDefault(s => s.Substring(1) == (c as GridViewDataColumn)?.FieldName);
        return Link(c.Caption, "s:" + c.Index) + (sort == null ? "" : sort[0] == '-' ? " \u25bc" : " \u25b2");
    }

    // Renders a data row, or the edit row (inputs, errors) when it is the row being edited or v is -1.
    void RenderRow(HtmlTextWriter w, List<GridViewColumn> cols, int v, int i, bool detail, int span)
    {
        bool editing = i < 0 || EditKey != null && Util.Same(Key(i), EditKey);
        var values = editing ? EditValues() : null;
        var tr = new TableRow();
        if (!editing) tr.Attributes["data-vi"] = v.ToString();
        if (detail) tr.Cells.Add(new TableCell { Text = editing ? "" : Link(Detail(Key(i)) == null ? "+" : "\u2212", "x:" + v) });
        foreach (var c in cols)
        {
            string html;
            var cc = c as GridViewCommandColumn;
            var d = c as GridViewDataColumn;
            if (cc != null)
                html = editing ? Button(ColumnCommandButtonType.Update, v, "Update", "u") + Button(ColumnCommandButtonType.Cancel, v, "Cancel", "c")
                    : (cc.ShowEditButton || cc.EditButton.Visible ? Button(ColumnCommandButtonType.Edit, v, cc.EditButton.Text ?? "Edit", "e:" + v) : "")
                    + (cc.ShowDeleteButton || cc.DeleteButton.Visible ? Button(ColumnCommandButtonType.Delete, v, cc.DeleteButton.Text ?? "Delete", "d:" + v) : "");
            else if (d == null) html = "";
            else if (editing && Editable(d))
                html = d.Input(UniqueID + "$e" + c.Index, values[d.FieldName])
                    + (_errors != null && _errors.TryGetValue(c, out string error) ? " <span style=\"color:red\">" + Util.Enc(error) + "</span>" : "");
            else if (i < 0) html = "";
            else
            {
                object value = Value(i, d.FieldName);
                var e = new ASPxGridViewColumnDisplayTextEventArgs { Column = d, Value = value, DisplayText = d.Display(value), VisibleIndex = v };
                if (!editing) CustomColumnDisplayText?.Invoke(this, e);
                html = Util.Enc(e.DisplayText);
            }
            tr.Cells.Add(new TableCell { Text = html });
        }
        var row = new ASPxGridViewTableRowEventArgs { RowType = editing ? GridViewRowType.InlineEdit : GridViewRowType.Data, Row = tr, VisibleIndex = v,
            KeyValue = i < 0 ? null : Key(i), Values = f => i < 0 ? null : Value(i, f) };
        HtmlRowCreated?.Invoke(this, row);
        HtmlRowPrepared?.Invoke(this, row);
        tr.RenderControl(w);
        if (editing && !string.IsNullOrEmpty(_rowError)) w.Write("<tr><td colspan=\"" + span + "\" style=\"color:red\">" + Util.Enc(_rowError) + "</td></tr>");
    }

    string Button(ColumnCommandButtonType type, int v, string text, string arg)
    {
        var e = new ASPxGridViewCommandButtonEventArgs { ButtonType = type, VisibleIndex = v };
        CommandButtonInitialize?.Invoke(this, e);
        return e.Visible ? Link(text, arg) + " " : "";
    }

    string Link(string text, string arg) =>
        "<a href=\"" + Util.Enc(Page.ClientScript.GetPostBackClientHyperlink(this, arg)) + "\">" + Util.Enc(text) + "</a>";

    void SortByHeader(int columnIndex)
    {
        var d = Columns[columnIndex] as GridViewDataColumn;
        if (d == null) return;
        bool ascending = Sorts.Count == 1 && (string)Sorts[0] == "+" + d.FieldName;
        ViewState["s"] = new ArrayList();
        SortBy(d, ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending);
    }

    void ToggleDetail(int visibleIndex)
    {
        if (visibleIndex < 0 || visibleIndex >= Rows.Count) return;
        EnsureChildControls();
        object key = Key(Rows[visibleIndex]);
        var expanded = Expanded;
        var container = Detail(key);
        if (container != null)
        {
            expanded.RemoveAt(expanded.Cast<object>().ToList().FindIndex(k => Util.Same(k, key)));
            Controls.Remove(container);
        }
        else
        {
            expanded.Add(key);
            AddDetail(key);
        }
        ViewState["x"] = expanded;
    }

    void AddDetail(object key)
    {
        var container = new GridViewDetailRowTemplateContainer { Grid = this, KeyValue = key, ID = "dr" + Regex.Replace(Util.Inv(key), @"\W", "_") };
        Templates.DetailRow?.InstantiateIn(container);
        Controls.Add(container);
    }

    GridViewDetailRowTemplateContainer Detail(object key) =>
        Controls.OfType<GridViewDetailRowTemplateContainer>().FirstOrDefault(c => Util.Same(c.KeyValue, key));

    void SetEdit(object key, bool isNew)
    {
        EditKey = key;
        ViewState["en"] = isNew;
        _form = null;
        _editValues = null;
        _errors = null;
        _rowError = null;
    }

    bool Validate(OrderedDictionary values, OrderedDictionary oldValues, OrderedDictionary keys)
    {
        var e = new ASPxDataValidationEventArgs { IsNewRow = IsNewRowEditing, NewValues = values, OldValues = oldValues, Keys = keys };
        RowValidating?.Invoke(this, e);
        _editValues = values;
        _errors = e.Errors;
        _rowError = e.RowError;
        return !e.HasErrors;
    }

    // Runs a data operation on the data source's view, fires the after event with its outcome and shows an unhandled error through CustomErrorText.
    T Run<T>(Action<DataSourceView, DataSourceViewOperationCallback> operation, T e, EventHandler<T> after) where T : ASPxDataBaseUpdatedEventArgs
    {
        Exception error = null;
        try
        {
            var ds = string.IsNullOrEmpty(DataSourceID) ? null : Util.Find(this, DataSourceID) as IDataSource;
            if (ds == null) throw new NotSupportedException("Specified method is not supported.");
            operation(ds.GetView(""), (n, ex) => { e.AffectedRecords = n; error = ex; return true; });
        }
        catch (Exception ex)
        {
            error = ex;
        }
        while (error is TargetInvocationException && error.InnerException != null) error = error.InnerException;
        e.Exception = error;
        after?.Invoke(this, e);
        Invalidate();
        if (error != null && !e.ExceptionHandled)
        {
            var ce = new ASPxGridViewCustomErrorTextEventArgs { Exception = error, ErrorText = error.Message };
            CustomErrorText?.Invoke(this, ce);
            _errorText = ce.ErrorText;
        }
        return e;
    }

    // The values of the row being edited: kept ones, else the posted inputs converted to the field types of the data rows, else the row's data.
    OrderedDictionary EditValues()
    {
        if (_editValues != null) return _editValues;
        var values = new OrderedDictionary();
        int i = EditRow();
        foreach (var c in VisibleColumns.OfType<GridViewDataColumn>().Where(Editable))
        {
            object v = _form != null ? Typed(c, c.Read(_form[UniqueID + "$e" + c.Index])) : i >= 0 ? Value(i, c.FieldName) : null;
            values[c.FieldName] = v is DBNull ? null : v;
        }
        return values;
    }

    object Typed(GridViewDataColumn c, object value)
    {
        var p = value is string && All.Count > 0 ? Util.Prop(All[0], c.FieldName) : null;
        if (p == null) return value;
        try { return Util.Conv(value, p.PropertyType); }
        catch (Exception) { return value; }
    }

    static bool Editable(GridViewDataColumn c) => !c.ReadOnly && c.UnboundType == UnboundColumnType.Bound;

    int EditRow() => IsNewRowEditing || EditKey == null ? -1 : Enumerable.Range(0, All.Count).Where(i => Util.Same(Key(i), EditKey)).DefaultIfEmpty(-1).First();

    OrderedDictionary RowValues(int i)
    {
        var values = new OrderedDictionary();
        if (i >= 0)
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(All[i]))
                if (Util.IsSimple(p.PropertyType)) values[p.Name] = p.GetValue(All[i]) is DBNull ? null : p.GetValue(All[i]);
        return values;
    }

    OrderedDictionary KeyValues(object key)
    {
        var keys = new OrderedDictionary();
        if (key != null && !string.IsNullOrEmpty(KeyFieldName)) keys[KeyFieldName] = key;
        return keys;
    }

    object Key(int i) => string.IsNullOrEmpty(KeyFieldName) ? i : Util.Field(All[i], KeyFieldName);

    object Value(int i, string field)
    {
        var c = Columns.OfType<GridViewDataColumn>().FirstOrDefault(d => d.FieldName == field);
        if (c == null || c.UnboundType == UnboundColumnType.Bound) return Util.Field(All[i], field);
        var e = new ASPxGridViewColumnDataEventArgs { Column = c, ListSourceRowIndex = i, Row = All[i] };
        CustomUnboundColumnData?.Invoke(this, e);
        return e.Value;
    }

    // Without columns in markup, makes one per simple field of the data rows. Their kinds and fields are kept in the view
    // state ("b", "d" or "t" and the field), so that a postback makes the same columns before the data is selected.
    void GenerateColumns()
    {
        if (Columns.Count > 0 || !AutoGenerateColumns) return;
        var fields = (ArrayList)ViewState["gc"];
        if (fields == null)
        {
            if (All.Count == 0) return;
            fields = new ArrayList();
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(All[0]))
            {
                var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (Util.IsSimple(t)) fields.Add((t == typeof(bool) ? "b" : t == typeof(DateTime) ? "d" : "t") + p.Name);
            }
            ViewState["gc"] = fields;
        }
        foreach (string f in fields)
        {
            var c = f[0] == 'b' ? new GridViewDataCheckColumn() : f[0] == 'd' ? new GridViewDataDateColumn() : (GridViewDataColumn)new GridViewDataTextColumn();
            c.FieldName = f.Substring(1);
            Columns.Add(c);
        }
    }

    void Invalidate()
    {
        _all = null;
        _rows = null;
    }

    static int Compare(object a, object b)
    {
        a = a is DBNull ? null : a;
        b = b is DBNull ? null : b;
        if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
        if (a.GetType() == b.GetType() && a is IComparable c) return c.CompareTo(b);
        return string.Compare(Util.Str(a), Util.Str(b), StringComparison.CurrentCultureIgnoreCase);
    }
}
