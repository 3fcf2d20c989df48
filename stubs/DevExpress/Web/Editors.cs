// Stand-in for DevExpress's ASP.NET editors and containers (DevExpress.Web), written from this project's callers.
// Built on the standard Web Forms controls. Client conventions: each control with a client object puts it at
// window[ClientInstanceName or ClientID]:
//   ASPxHiddenField   Get(key), Set(key, value), Contains(key), Clear(); the values travel as JSON in a hidden
//                     input named UniqueID.
//   ASPxPopupControl  Show(), Hide(), IsVisible(); rendered hidden (display:none).
//   ASPxDropDownEdit  GetText(), SetText(v), GetKeyValue(), SetKeyValue(v), ShowDropDown(), HideDropDown(); posts
//                     the text as UniqueID, the key as UniqueID$K and whether the drop-down is open as UniqueID$S.
//   ASPxDateEdit      posts an input of type date named UniqueID (yyyy-MM-dd; other text is parsed too).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web;

// The stand-in answers with postbacks where DevExpress uses callbacks, so RedirectOnCallback redirects.
public static class ASPxWebControl
{
    public static void RegisterBaseScript(Page page) { }

    public static void RedirectOnCallback(string url)
    {
        var context = HttpContext.Current;
        context.Response.Redirect(url, false);
        context.ApplicationInstance.CompleteRequest();
    }
}

public class ASPxButton : Button { }

public class ASPxLabel : Label { }

public class ASPxTextBox : TextBox { }

// A drop-down list with an empty first item after data binding; Value is the selected value, or null when nothing (or the empty item) is selected.
public class ASPxComboBox : DropDownList
{
    public string TextField { get => DataTextField; set => DataTextField = value; }
    public string ValueField { get => DataValueField; set => DataValueField = value; }

    public object Value
    {
        get
        {
            var item = Items.Cast<ListItem>().FirstOrDefault(i => i.Selected);
            return item == null || item.Value.Length == 0 ? null : item.Value;
        }
        set
        {
            ClearSelection();
            var item = Items.FindByValue(Util.Inv(value));
            if (item != null) item.Selected = true;
        }
    }

    // The chosen value survives a rebinding, as DevExpress's combo box keeps its Value.
    protected override void PerformDataBinding(System.Collections.IEnumerable dataSource)
    {
        object value = Value;
        base.PerformDataBinding(dataSource);
        if (value != null) Value = value;
    }

    protected override void OnDataBound(EventArgs e)
    {
        if (Items.Count == 0 || Items[0].Value.Length > 0) Items.Insert(0, new ListItem("", ""));
        base.OnDataBound(e);
    }
}

public class ASPxDateEdit : WebControl, IPostBackDataHandler
{
    public event EventHandler DateChanged;

    // Null until a date is set or posted; the editor holds a day, without its time.
    public object Value
    {
        get => ViewState["v"];
        set => ViewState["v"] = value == null ? null : (object)Convert.ToDateTime(value, CultureInfo.CurrentCulture).Date;
    }

    public DateTime Date { get => (DateTime?)Value ?? DateTime.MinValue; set => Value = value; }

    public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
    {
        string s = postCollection[postDataKey];
        object old = Value;
        if (string.IsNullOrEmpty(s)) Value = null;
        else if (DateTime.TryParseExact(s, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) || DateTime.TryParse(s, out d)) Value = d;
        return !Equals(old, Value);
    }

    public void RaisePostDataChangedEvent() => DateChanged?.Invoke(this, EventArgs.Empty);

    protected override void Render(HtmlTextWriter w) =>
        w.Write("<input type=\"date\" id=\"" + ClientID + "\" name=\"" + UniqueID + "\" value=\"" + (Value == null ? "" : Date.ToString("yyyy-MM-dd")) + "\"/>");
}

// A HiddenField holding the values as JSON.
public class ASPxHiddenField : HiddenField
{
    Dictionary<string, object> _values;

    public string ClientInstanceName { get; set; }

    Dictionary<string, object> Values =>
        _values ?? (_values = (string.IsNullOrEmpty(Value) ? null : new JavaScriptSerializer().DeserializeObject(Value) as IDictionary<string, object>)?
            .ToDictionary(p => p.Key, p => p.Value) ?? new Dictionary<string, object>());

    public object this[string key] { get => Values.TryGetValue(key, out var v) ? v : null; set => Values[key] = value; }

    public bool Contains(string key) => Values.ContainsKey(key);

    public void Clear() => Values.Clear();

    protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
    {
        _values = null;
        return base.LoadPostData(postDataKey, postCollection);
    }

    protected override void Render(HtmlTextWriter w)
    {
        Value = Util.Js(Values);
        base.Render(w);
        Util.Script(w, "(function(n,e){window[n]={d:JSON.parse(e.value||'{}'),Get:function(k){return this.d[k];},"
            + "Set:function(k,v){this.d[k]=v;e.value=JSON.stringify(this.d);},Contains:function(k){return this.d.hasOwnProperty(k);},"
            + "Clear:function(){this.d={};e.value='{}';}};})(" + Util.Js(Util.Name(ClientInstanceName, this)) + ",document.getElementById(" + Util.Js(ClientID) + "));");
    }
}

// A text box, a hidden key and a button that shows or hides the DropDownWindowTemplate's content below them.
[ParseChildren(true), PersistChildren(false)]
public class ASPxDropDownEdit : WebControl, INamingContainer, IPostBackDataHandler
{
    bool _open;

    public string Text { get; set; } = "";
    public object KeyValue { get; set; }
    public string ClientInstanceName { get; set; }

    [TemplateContainer(typeof(ASPxDropDownEdit))]
    public ITemplate DropDownWindowTemplate { get; set; }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        EnsureChildControls();
    }

    protected override void CreateChildControls()
    {
        Controls.Clear();
        DropDownWindowTemplate?.InstantiateIn(this);
    }

    public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
    {
        Text = postCollection[postDataKey] ?? "";
        string key = postCollection[postDataKey + "$K"];
        KeyValue = string.IsNullOrEmpty(key) ? null : key;
        _open = postCollection[postDataKey + "$S"] == "1";
        return false;
    }

    public void RaisePostDataChangedEvent() { }

    protected override void Render(HtmlTextWriter w)
    {
        string id = ClientID, name = Util.Js(Util.Name(ClientInstanceName, this));
        w.Write("<span id=\"" + id + "\"><input type=\"text\" id=\"" + id + "_I\" name=\"" + UniqueID + "\" value=\"" + Util.Enc(Text) + "\"/>"
            + "<input type=\"hidden\" id=\"" + id + "_K\" name=\"" + UniqueID + "$K\" value=\"" + Util.Enc(Util.Inv(KeyValue)) + "\"/>"
            + "<input type=\"hidden\" id=\"" + id + "_S\" name=\"" + UniqueID + "$S\" value=\"" + (_open ? "1" : "") + "\"/>"
            + "<button type=\"button\" onclick=\"" + Util.Enc("var o=window[" + name + "];if(o.IsDropDownShown())o.HideDropDown();else o.ShowDropDown();") + "\">&#9660;</button></span>"
            + "<div id=\"" + id + "_DD\"" + (_open ? "" : " style=\"display:none\"") + ">");
        RenderChildren(w);
        w.Write("</div>");
        Util.Script(w, "(function(n,p){function g(x){return document.getElementById(p+x);}window[n]={GetText:function(){return g('_I').value;},"
            + "SetText:function(v){g('_I').value=v;},GetKeyValue:function(){return g('_K').value;},SetKeyValue:function(v){g('_K').value=v==null?'':v;},"
            + "IsDropDownShown:function(){return g('_S').value=='1';},ShowDropDown:function(){g('_DD').style.display='';g('_S').value='1';},"
            + "HideDropDown:function(){g('_DD').style.display='none';g('_S').value='';}};})(" + name + "," + Util.Js(id) + ");");
    }
}

// A container: PanelCollection holds the PanelContent controls.
[ParseChildren(true), PersistChildren(false)]
public class ASPxRoundPanel : Panel
{
    public string HeaderText { get; set; }

    public ControlCollection PanelCollection => Controls;

    protected override void RenderContents(HtmlTextWriter w)
    {
        if (!string.IsNullOrEmpty(HeaderText)) w.Write("<div><b>" + Util.Enc(HeaderText) + "</b></div>");
        base.RenderContents(w);
    }
}

public class PanelContent : Control { }

// Rendered hidden; page script shows it with window[ClientInstanceName or ClientID].Show().
[ParseChildren(true), PersistChildren(false)]
public class ASPxPopupControl : WebControl
{
    public string HeaderText { get; set; }
    public string ClientInstanceName { get; set; }

    public ControlCollection ContentCollection => Controls;

    protected override void Render(HtmlTextWriter w)
    {
        w.Write("<div id=\"" + ClientID + "\" style=\"display:none\">");
        if (!string.IsNullOrEmpty(HeaderText)) w.Write("<div><b>" + Util.Enc(HeaderText) + "</b></div>");
        RenderChildren(w);
        w.Write("</div>");
        Util.Script(w, "(function(n,e){window[n]={Show:function(){e.style.display='block';},Hide:function(){e.style.display='none';},"
            + "IsVisible:function(){return e.style.display!='none';}};})(" + Util.Js(Util.Name(ClientInstanceName, this)) + ",document.getElementById(" + Util.Js(ClientID) + "));");
    }
}

public class PopupControlContentControl : Control { }

public class FileManagerSettings
{
    public string RootFolder { get; set; } = "~/";
}

// Lists the files directly under Settings.RootFolder with a download link each (postback dl:name) and takes an upload into it (file input UniqueID$U, postback "up").
public class ASPxFileManager : WebControl, IPostBackEventHandler
{
    public FileManagerSettings Settings { get; } = new FileManagerSettings();

    string Root
    {
        get
        {
            string path = Page.MapPath(Settings.RootFolder);
            Directory.CreateDirectory(path);
            return path;
        }
    }

    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
        if (Page.Form != null) Page.Form.Enctype = "multipart/form-data";
        Page.ClientScript.GetPostBackEventReference(this, "");
    }

    public void RaisePostBackEvent(string eventArgument)
    {
        if (eventArgument == "up")
        {
            var file = Page.Request.Files[UniqueID + "$U"];
            if (file != null && file.ContentLength > 0) file.SaveAs(Path.Combine(Root, Path.GetFileName(file.FileName)));
        }
        else if (eventArgument.StartsWith("dl:", StringComparison.Ordinal))
        {
            string path = Path.Combine(Root, Path.GetFileName(eventArgument.Substring(3)));
            if (!File.Exists(path)) return;
            var r = Page.Response;
            r.Clear();
            r.ContentType = "application/octet-stream";
            r.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(path) + "\"");
            r.WriteFile(path);
            r.End();
        }
    }

    protected override void Render(HtmlTextWriter w)
    {
        w.Write("<div id=\"" + ClientID + "\"><ul>");
        foreach (var f in new DirectoryInfo(Root).GetFiles().OrderBy(f => f.Name))
            w.Write("<li><a href=\"" + Util.Enc(Page.ClientScript.GetPostBackClientHyperlink(this, "dl:" + f.Name)) + "\">" + Util.Enc(f.Name) + "</a> (" + f.Length + " bytes)</li>");
        w.Write("</ul><input type=\"file\" name=\"" + UniqueID + "$U\"/> <input type=\"button\" value=\"Upload\" onclick=\""
            + Util.Enc(Page.ClientScript.GetPostBackEventReference(this, "up")) + "\"/></div>");
    }
}
