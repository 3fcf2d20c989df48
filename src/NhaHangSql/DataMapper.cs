using System;
using System.Data;
using System.Linq;

namespace NhaHangSql
{
    /// <summary>Text pasted from a spreadsheet as a table.</summary>
    public static class DataMapper
    {
        /// <summary>
        /// Rows on line breaks (blank lines skipped), cells on tabs; the first row names the columns when
        /// firstRowIsHeader, else Column1..N. Short rows are padded with "".
        /// </summary>
        public static DataTable GetDataTable(string text, bool firstRowIsHeader)
        {
            DataTable dt = new DataTable();
            string[][] rows = (text ?? "").Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None)
                .Where(l => l.Trim() != "").Select(l => l.Split('\t')).ToArray();
            if (rows.Length == 0)
                return dt;
            int n = rows.Max(r => r.Length);
            for (int i = 0; i < n; i++)
            {
                string ten = firstRowIsHeader && i < rows[0].Length ? rows[0][i].Trim() : "";
                if (ten == "" || dt.Columns.Contains(ten))
                    ten = "Column" + (i + 1);
                dt.Columns.Add(ten);
            }
            foreach (string[] r in rows.Skip(firstRowIsHeader ? 1 : 0))
            {
                dt.Rows.Add(r.Concat(Enumerable.Repeat("", n - r.Length)).ToArray());
            }
            return dt;
        }
    }

    /// <summary>A row of ExcelToBan's sample grid.</summary>
    public class DanhMucBan
    {
        public string SoBan { get; set; }
        public string TenBan { get; set; }
    }

    /// <summary>A row of ExcelToKhuVucBan's sample grid.</summary>
    public class KhuVucBan
    {
        public string KhuVucId { get; set; }
        public string BanId { get; set; }
    }

    /// <summary>A row of ExcelToMonAn's sample grid.</summary>
    public class TestData
    {
        public int MonId { get; set; }
        public string TenMonAn { get; set; }
        public string DonViTinh { get; set; }
        public int DonGiaBan { get; set; }
        public int DonGiaMua { get; set; }
        public bool CoHang { get; set; }
        public string MuaBan { get; set; }
        public int UuTien { get; set; }
    }
}
