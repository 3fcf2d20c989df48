/*
 * Static helpers read an ASPxGridView's visible rows through GetRowValues. One sums an integer
 * column, one copies the visible data columns into a DataTable, and one wraps a copy of a table in
 * a DataSet. The DataTable from GetDataView can therefore be passed straight to FillDataset.
 */
using System;
using System.Web;
using System.Web.UI;
using DevExpress.Web;

namespace NhaHang
{
    public class myGrid
    {

        //Tính tổng một cột
        public static int SumColumn(ASPxGridView grid, string columnName)
        {
            int tong = 0;
            // Null or empty cells are skipped and every other cell must parse as an int: "10",
            // null, "", "5" sum to 15, while "12.5" throws FormatException.
            for (int i = 0; i < grid.VisibleRowCount; i++)
            {
                if ((grid.GetRowValues(i, columnName) != null) && (!String.IsNullOrEmpty(grid.GetRowValues(i, columnName).ToString())))
                {
                    int iValue = int.Parse(grid.GetRowValues(i, columnName).ToString());
                    tong += iValue;
                }
            }        
            return tong;
        }
        public static System.Data.DataTable GetDataView(ASPxGridView grid)
        {
            System.Data.DataTable dtReport = new System.Data.DataTable();
            foreach (DevExpress.Web.GridViewColumn column in grid.VisibleColumns)
            {
                DevExpress.Web.GridViewDataColumn dataColumn = column as DevExpress.Web.GridViewDataColumn;
                // Columns are named by FieldName, so two visible columns with the same FieldName
                // make Columns.Add throw DuplicateNameException.
                if (dataColumn != null)
                    dtReport.Columns.Add(dataColumn.FieldName);
            }

            for (int i = 0; i < grid.VisibleRowCount; i++)
            {
                System.Data.DataRow row = dtReport.Rows.Add();
                foreach (System.Data.DataColumn column in dtReport.Columns)
                    row[column.ColumnName] = grid.GetRowValues(i, column.ColumnName) ?? DBNull.Value;
            }
            return dtReport;

        }

        //Đổ datatable to dataset
        public static System.Data.DataSet FillDataset(System.Data.DataTable dt)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.DataSetName = "DataSetName";             
            // A DataTable can belong to only one DataSet, so a copy is added and the caller's
            // table stays unattached.
            System.Data.DataTable dtcopy1 = dt.Copy();
            ds.Tables.Add(dtcopy1);      
            return ds;
        }

    }

}
