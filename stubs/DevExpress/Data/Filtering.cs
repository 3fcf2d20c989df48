// Stand-in for DevExpress's criteria operators (DevExpress.Data.Filtering), written from this project's callers:
// a grid keeps one BinaryOperator per filtered column and applies it to its rows in memory.
using System;
using System.Text.RegularExpressions;

namespace DevExpress.Data.Filtering;

public abstract class CriteriaOperator
{
    internal virtual bool Fit(Func<string, object> field) => true;
}

public enum BinaryOperatorType { Equal, Like }

public class OperandProperty : CriteriaOperator
{
    public OperandProperty(string propertyName) { PropertyName = propertyName; }
    public string PropertyName { get; set; }
    public override string ToString() => "[" + PropertyName + "]";
}

public class OperandValue : CriteriaOperator
{
    public OperandValue(object value) { Value = value; }
    public object Value { get; set; }
    public override string ToString() => "'" + Value + "'";
}

// Equal compares as invariant text, case-insensitively; Like matches the whole displayed text with % (any run) and _ (one character), case-insensitively.
public class BinaryOperator : CriteriaOperator
{
    public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
        : this(new OperandProperty(propertyName), new OperandValue(value), type) { }

    public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type)
    {
        LeftOperand = left;
        RightOperand = right;
        OperatorType = type;
    }

    public CriteriaOperator LeftOperand { get; set; }
    public CriteriaOperator RightOperand { get; set; }
    public BinaryOperatorType OperatorType { get; set; }

    internal override bool Fit(Func<string, object> field)
    {
        object a = field(((OperandProperty)LeftOperand).PropertyName), b = ((OperandValue)RightOperand).Value;
        if (OperatorType == BinaryOperatorType.Equal)
            return string.Equals(Util.Inv(a), Util.Inv(b), StringComparison.OrdinalIgnoreCase);
        string pattern = "^" + Regex.Escape(Util.Str(b)).Replace("%", ".*").Replace("_", ".") + "$";
        return Regex.IsMatch(Util.Str(a), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
    }

    public override string ToString() => LeftOperand + " " + OperatorType + " " + RightOperand;
}
