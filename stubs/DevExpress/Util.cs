// Stand-in helpers shared by the DevExpress stand-in controls, written from this project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace DevExpress;

internal static class Util
{
    public static IEnumerable<object> Rows(object source)
    {
        if (source is DataSet set) source = set.Tables.Count > 0 ? set.Tables[0] : null;
        if (source is DataTable table) source = table.DefaultView;
        if (source is IListSource list) source = list.GetList();
        return source is IEnumerable e && !(source is string) ? e.Cast<object>() : Enumerable.Empty<object>();
    }

    public static IEnumerable<object> Select(Control from, string dataSourceId)
    {
        var ds = Find(from, dataSourceId) as IDataSource;
        if (ds == null)
            throw new HttpException("The DataSourceID of '" + from.ID + "' must be the ID of a control of type IDataSource. A control with ID '" + dataSourceId + "' could not be found.");
        IEnumerable result = null;
        ds.GetView("").Select(DataSourceSelectArguments.Empty, r => result = r);
        return Rows(result).ToList();
    }

    public static Control Find(Control from, string id)
    {
        for (Control c = from.NamingContainer; c != null; c = c.NamingContainer)
        {
            var found = c.FindControl(id);
            if (found != null) return found;
        }
        return from.Page?.FindControl(id);
    }

    public static PropertyDescriptor Prop(object row, string name) =>
        row == null || string.IsNullOrEmpty(name) ? null : TypeDescriptor.GetProperties(row).Find(name, true);

    public static object Field(object row, string name) => Prop(row, name)?.GetValue(row);

    public static bool IsSimple(Type t)
    {
        t = Nullable.GetUnderlyingType(t) ?? t;
        return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Guid) || t == typeof(byte[]);
    }

    public static object Conv(object v, Type t)
    {
        if (v == null || v is DBNull) return null;
        Type u = Nullable.GetUnderlyingType(t) ?? t;
        if (u.IsInstanceOfType(v)) return v;
        if (v is string s)
        {
            if (s.Trim().Length == 0) return null;
            if (u == typeof(bool) && s == "on") return true;
            if (u == typeof(DateTime)) return DateTime.Parse(s, CultureInfo.CurrentCulture);
            if (u.IsEnum) return Enum.Parse(u, s, true);
            if (!typeof(IConvertible).IsAssignableFrom(u)) return TypeDescriptor.GetConverter(u).ConvertFromInvariantString(s);
        }
        return Convert.ChangeType(v, u, CultureInfo.InvariantCulture);
    }

    public static string Str(object v) => v == null || v is DBNull ? "" : Convert.ToString(v, CultureInfo.CurrentCulture);

    public static string Inv(object v) => v == null || v is DBNull ? "" : Convert.ToString(v, CultureInfo.InvariantCulture);

    public static bool Same(object a, object b) => Equals(a, b) || a != null && b != null && Inv(a) == Inv(b);

    public static string Enc(string s) => HttpUtility.HtmlEncode(s);

    public static string Js(object o) => new JavaScriptSerializer().Serialize(o);

    public static string Name(string clientInstanceName, Control c) => string.IsNullOrEmpty(clientInstanceName) ? c.ClientID : clientInstanceName;

    public static void Script(HtmlTextWriter w, string js) => w.Write("<script type=\"text/javascript\">" + js + "</script>");
}
