// Stand-in for DevExpress's report parameters (DevExpress.XtraReports.Parameters), written from this project's callers.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraReports.Parameters;

public class Parameter
{
    public string Name { get; set; }
    public object Value { get; set; }
}

// The name indexer adds a parameter of that name when there is none.
public class ParameterCollection : Collection<Parameter>
{
    public Parameter this[string name]
    {
        get
        {
            var p = this.FirstOrDefault(x => x.Name == name);
            if (p == null) Add(p = new Parameter { Name = name });
            return p;
        }
    }
}
