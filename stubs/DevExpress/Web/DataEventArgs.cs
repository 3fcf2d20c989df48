// Stand-in for DevExpress's data editing event arguments of ASPxGridView (DevExpress.Web.Data), written from this
// project's callers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace DevExpress.Web.Data;

public class ASPxDataValidationEventArgs : EventArgs
{
    public bool IsNewRow { get; internal set; }
    public OrderedDictionary NewValues { get; internal set; }
    public OrderedDictionary OldValues { get; internal set; }
    public OrderedDictionary Keys { get; internal set; }
    public Dictionary<GridViewColumn, string> Errors { get; } = new Dictionary<GridViewColumn, string>();
    public string RowError { get; set; } = "";
    public bool HasErrors => Errors.Count > 0 || !string.IsNullOrEmpty(RowError);
}

public class ASPxStartRowEditingEventArgs : CancelEventArgs
{
    public object EditingKeyValue { get; internal set; }
}

public class ASPxDataInitNewRowEventArgs : EventArgs
{
    public OrderedDictionary NewValues { get; } = new OrderedDictionary();
}

public class ASPxDataInsertingEventArgs : CancelEventArgs
{
    public OrderedDictionary NewValues { get; internal set; }
}

public class ASPxDataUpdatingEventArgs : CancelEventArgs
{
    public OrderedDictionary NewValues { get; internal set; }
    public OrderedDictionary OldValues { get; internal set; }
    public OrderedDictionary Keys { get; internal set; }
}

public class ASPxDataDeletingEventArgs : CancelEventArgs
{
    public OrderedDictionary Keys { get; internal set; }
    public OrderedDictionary Values { get; internal set; }
}

public class ASPxDataBaseUpdatedEventArgs : EventArgs
{
    public int AffectedRecords { get; internal set; }
    public Exception Exception { get; internal set; }
    public bool ExceptionHandled { get; set; }
}

public class ASPxDataInsertedEventArgs : ASPxDataBaseUpdatedEventArgs
{
    public OrderedDictionary NewValues { get; internal set; }
}

public class ASPxDataUpdatedEventArgs : ASPxDataBaseUpdatedEventArgs
{
    public OrderedDictionary NewValues { get; internal set; }
    public OrderedDictionary OldValues { get; internal set; }
    public OrderedDictionary Keys { get; internal set; }
}

public class ASPxDataDeletedEventArgs : ASPxDataBaseUpdatedEventArgs
{
    public OrderedDictionary Keys { get; internal set; }
    public OrderedDictionary Values { get; internal set; }
}
