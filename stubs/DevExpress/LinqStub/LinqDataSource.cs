// Stands in for the missing parts of Mono's LinqDataSource (it cannot update or delete and ignores Where,
// WhereParameters and OrderBy): this subclass's view does them through the DataContext with LINQ to SQL.
// Where: ==, !=, <, >, <=, >= between fields, @parameters and literals ("text", numbers, true, false, null),
// field.StartsWith("x") / Contains / EndsWith, !, parentheses, && and ||; a null parameter selects nothing.
// OrderBy: "Field", "Field desc", comma-separated. Update and delete find the entity by its primary key.
// Base properties are read by reflection: the reference assemblies declare some on classes Mono lacks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using DevExpress;

namespace LinqStub;

public class LinqDataSource : System.Web.UI.WebControls.LinqDataSource
{
    LinqView _view;

    protected override DataSourceView GetView(string viewName) => _view ?? (_view = new LinqView(this));

    protected override ICollection GetViewNames() => new[] { "DefaultView" };
}

class LinqView : DataSourceView
{
    internal const BindingFlags Member = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
    readonly LinqDataSource _owner;

    public LinqView(LinqDataSource owner) : base(owner, "DefaultView") { _owner = owner; }

    public override bool CanInsert => Get<bool>("EnableInsert");
    public override bool CanUpdate => Get<bool>("EnableUpdate");
    public override bool CanDelete => Get<bool>("EnableDelete");
    public override bool CanSort => true;

    T Get<T>(string property) => (T)typeof(System.Web.UI.WebControls.LinqDataSource).GetProperty(property).GetValue(_owner);

    /// <summary>
    /// Paging arguments are never read and CanPage stays false, and the Select and GroupBy
    /// properties are not applied, so every row comes back whole. ASP.NET's LinqDataSource can page
    /// with AutoPage and project with Select.
    /// </summary>
    protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
    {
        var q = (IQueryable)Table(Context());
        string where = Get<string>("Where");
        if (!string.IsNullOrWhiteSpace(where))
        {
            var values = Get<System.Web.UI.WebControls.ParameterCollection>("WhereParameters").GetValues(HttpContext.Current, _owner);
            if (values.Values.Cast<object>().Any(v => v == null)) return new object[0];
            var it = Expression.Parameter(q.ElementType, "it");
            q = Call(q, "Where", q.ElementType, Expression.Lambda(new WhereParser(where, it, values).Parse(), it));
        }
        q = Sort(q, string.IsNullOrEmpty(arguments.SortExpression) ? Get<string>("OrderBy") : arguments.SortExpression);
        var list = new ArrayList();
        foreach (object o in q) list.Add(o);
        return list;
    }

    protected override int ExecuteInsert(IDictionary values) => Submit(CanInsert, "EnableInsert", (c, t) =>
    {
        object entity = Activator.CreateInstance(t.ElementType);
        Copy(values, entity);
        t.InsertOnSubmit(entity);
    });

    protected override int ExecuteUpdate(IDictionary keys, IDictionary values, IDictionary oldValues) =>
        Submit(CanUpdate, "EnableUpdate", (c, t) => Copy(values, Find(c, t, keys, oldValues)));

    protected override int ExecuteDelete(IDictionary keys, IDictionary oldValues) =>
        Submit(CanDelete, "EnableDelete", (c, t) => t.DeleteOnSubmit(Find(c, t, keys, oldValues)));

    /// <summary>
    /// No Selecting, Inserting, Updating, Deleting or ContextCreating events are raised here.
    /// ASP.NET's LinqDataSource raises them so a page can change or cancel the operation.
    /// </summary>
    int Submit(bool enabled, string property, Action<DataContext, ITable> change)
    {
        if (!enabled) throw new NotSupportedException("LinqDataSource '" + _owner.ID + "' needs " + property + " set to true.");
        using (var c = Context())
        {
            change(c, Table(c));
            c.SubmitChanges();
            return 1;
        }
    }

    DataContext Context()
    {
        string name = Get<string>("ContextTypeName");
        var type = Type.GetType(name) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        if (type == null) throw new InvalidOperationException("Could not find the type specified in the ContextTypeName property of LinqDataSource '" + _owner.ID + "'.");
        return (DataContext)Activator.CreateInstance(type);
    }

    ITable Table(DataContext c)
    {
        var type = c.GetType();
        string name = Get<string>("TableName");
        object table = type.GetProperty(name, Member)?.GetValue(c) ?? type.GetField(name, Member)?.GetValue(c);
        return table as ITable ?? throw new InvalidOperationException("Could not find a property or field called '" + name + "' on the data context type '" + type + "' of LinqDataSource '" + _owner.ID + "'.");
    }

    object Find(DataContext c, ITable table, IDictionary keys, IDictionary oldValues)
    {
        var it = Expression.Parameter(table.ElementType, "it");
        Expression body = null;
        foreach (MetaDataMember m in c.Mapping.GetMetaType(table.ElementType).IdentityMembers)
        {
            object key = Get(keys, m.Name) ?? Get(oldValues, m.Name);
            var equal = Expression.Equal(Expression.MakeMemberAccess(it, m.Member), Expression.Constant(Util.Conv(key, m.Type), m.Type));
            body = body == null ? equal : Expression.AndAlso(body, equal);
        }
        if (body == null) throw new InvalidOperationException("The table of LinqDataSource '" + _owner.ID + "' has no primary key.");
        foreach (object o in Call((IQueryable)table, "Where", table.ElementType, Expression.Lambda(body, it))) return o;
        throw new ChangeConflictException("Row not found or changed.");
    }

    static object Get(IDictionary d, string name) =>
        d?.Keys.Cast<object>().Where(k => string.Equals(k.ToString(), name, StringComparison.OrdinalIgnoreCase)).Select(k => d[k]).FirstOrDefault();

    static void Copy(IDictionary values, object entity)
    {
        foreach (DictionaryEntry v in values)
        {
            var p = entity.GetType().GetProperty(v.Key.ToString(), Member);
            var f = p == null ? entity.GetType().GetField(v.Key.ToString(), Member) : null;
            if (p != null && p.CanWrite) p.SetValue(entity, Util.Conv(v.Value, p.PropertyType));
            else f?.SetValue(entity, Util.Conv(v.Value, f.FieldType));
        }
    }

    static IQueryable Sort(IQueryable q, string orderBy)
    {
        bool first = true;
        foreach (string part in (orderBy ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] words = part.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            bool desc = words.Length > 1 && words[1].Equals("desc", StringComparison.OrdinalIgnoreCase);
            var it = Expression.Parameter(q.ElementType, "it");
            var key = Expression.PropertyOrField(it, words[0]);
            string method = (first ? "OrderBy" : "ThenBy") + (desc ? "Descending" : "");
            q = q.Provider.CreateQuery(Expression.Call(typeof(Queryable), method, new[] { q.ElementType, key.Type }, q.Expression, Expression.Quote(Expression.Lambda(key, it))));
            first = false;
        }
        return q;
    }

    static IQueryable Call(IQueryable q, string method, Type element, LambdaExpression lambda) =>
        q.Provider.CreateQuery(Expression.Call(typeof(Queryable), method, new[] { element }, q.Expression, Expression.Quote(lambda)));
}

/// <summary>
/// Only the operators in Ops, plus &amp;&amp; || and !, are parsed. The words and, or and not, the
/// = and &lt;&gt; operators, and arithmetic, which ASP.NET's LinqDataSource accepts, end in an
/// error here.
/// </summary>
class WhereParser
{
    static readonly Dictionary<string, ExpressionType> Ops = new Dictionary<string, ExpressionType>
    {
        ["=="] = ExpressionType.Equal, ["!="] = ExpressionType.NotEqual, ["<"] = ExpressionType.LessThan,
        [">"] = ExpressionType.GreaterThan, ["<="] = ExpressionType.LessThanOrEqual, [">="] = ExpressionType.GreaterThanOrEqual,
    };
    readonly List<string> _tokens;
    readonly ParameterExpression _it;
    readonly IOrderedDictionary _values;
    int _at;

    public WhereParser(string where, ParameterExpression it, IOrderedDictionary values)
    {
        _tokens = Regex.Matches(where, @"""(?:[^""\\]|\\.)*""|'[^']*'|\d+(?:\.\d+)?|@?\w+|&&|\|\||[=!<>]=?|[().,]").Cast<Match>().Select(m => m.Value).ToList();
        _it = it;
        _values = values;
    }

    string Peek => _at < _tokens.Count ? _tokens[_at] : "";

    string Next() => _at < _tokens.Count ? _tokens[_at++] : throw Error("Unexpected end");

    Exception Error(string what) => new InvalidOperationException(what + " in the Where clause at token " + _at + ".");

    void Expect(string token)
    {
        if (Next() != token) throw Error("Expected '" + token + "'");
    }

    public Expression Parse()
    {
        var e = Or();
        if (_at < _tokens.Count) throw Error("Unexpected '" + Peek + "'");
        return e;
    }

    Expression Or()
    {
        var e = And();
        while (Peek == "||") { Next(); e = Expression.OrElse(e, And()); }
        return e;
    }

    Expression And()
    {
        var e = Term();
        while (Peek == "&&") { Next(); e = Expression.AndAlso(e, Term()); }
        return e;
    }

    Expression Term()
    {
        if (Peek == "!") { Next(); return Expression.Not(Term()); }
        if (Peek == "(") { Next(); var e = Or(); Expect(")"); return e; }
        var left = Operand();
        if (!Ops.TryGetValue(Peek, out var op)) return left;
        Next();
        var right = Operand();
        if (left is ConstantExpression) Fit(ref right, ref left);
        else Fit(ref left, ref right);
        return Expression.MakeBinary(op, left, right);
    }

    // Gives the constant side the type of the field side (nullable when the constant is null).
    static void Fit(ref Expression field, ref Expression other)
    {
        if (!(other is ConstantExpression c) || field is ConstantExpression) return;
        object value = Util.Conv(c.Value, field.Type);
        if (value == null && field.Type.IsValueType && Nullable.GetUnderlyingType(field.Type) == null)
            field = Expression.Convert(field, typeof(Nullable<>).MakeGenericType(field.Type));
        other = Expression.Constant(value, field.Type);
    }

    Expression Operand()
    {
        string t = Next();
        if (t[0] == '"') return Expression.Constant(Regex.Unescape(t.Substring(1, t.Length - 2)));
        if (t[0] == '\'') return Expression.Constant(t.Substring(1, t.Length - 2));
        if (t[0] == '@') return Expression.Constant(_values[t.Substring(1)], typeof(object));
        if (char.IsDigit(t[0])) return Expression.Constant(t.Contains(".") ? (object)decimal.Parse(t, CultureInfo.InvariantCulture) : long.Parse(t, CultureInfo.InvariantCulture));
        if (t == "true" || t == "false") return Expression.Constant(t == "true");
        if (t == "null") return Expression.Constant(null);
        var m = _it.Type.GetMember(t, MemberTypes.Property | MemberTypes.Field, LinqView.Member).FirstOrDefault()
            ?? throw Error("No property or field '" + t + "' exists in type '" + _it.Type.Name + "'");
        Expression e = Expression.MakeMemberAccess(_it, m);
        while (Peek == ".")
        {
            Next();
            var method = typeof(string).GetMethod(Next(), new[] { typeof(string) }) ?? throw Error("Unknown method");
            Expect("(");
            var arg = (ConstantExpression)Operand();
            Expect(")");
            e = Expression.Call(e, method, Expression.Constant(Util.Str(arg.Value)));
        }
        return e;
    }
}
