// Stand-in for DevExpress's data enumerations (DevExpress.Data), written from this project's callers.

namespace DevExpress.Data;

public enum ColumnSortOrder { None, Ascending, Descending }

public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
