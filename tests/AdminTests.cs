/*
 * Drives the admin and settings pages through one shared TrinhDuyet. Each step loads a page with
 * Get, posts back a button with alternating field names and values, then checks one of three
 * things: the returned HTML, the downloaded bytes, or rows read through Du. Mo is the
 * load-then-press step. Nhap builds on Mo to paste tab-separated text and press an import button,
 * returning the status label. Excel reads the last response as a workbook. Rows a test relies on
 * are made with Du under unique ids, so checks look for those ids rather than for exact page
 * contents.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using NhaHangSql;
using Xunit;

namespace NhaHang.Tests
{
    /// <summary>The admin and settings pages over HTTP.</summary>
    public class AdminTests
    {
        /// <summary>
        /// Created once by TrinhDuyet.DangKy with a fresh id and reused by every test in the class,
        /// so every helper starts by loading the page it posts to.
        /// </summary>
        static readonly TrinhDuyet B = TrinhDuyet.DangKy(Du.Id("ad"), "matkhau1");

        /// <summary>
        /// Loads trang, then presses nut with the name/value pairs in o and returns the page that
        /// comes back.
        /// </summary>
        static string Mo(string trang, string nut, params string[] o)
        {
            B.Get(trang);
            return B.Post(null, nut, o);
        }

        /// <summary>
        /// Opens the last response's bytes as a workbook and joins the text of every used cell on
        /// the first sheet with spaces, so a Contains check finds a value wherever the export
        /// placed it.
        /// </summary>
        static string Excel() => string.Join(" ", new XLWorkbook(new MemoryStream(B.Bytes)).Worksheet(1).CellsUsed().Select(c => c.GetString()));

        /// <summary>
        /// Sends dan into ClipboardContent through the ReloadCtl postback, then presses nut.
        /// Returns the lblMsg text up to the next '&lt;', or an empty string when the label is
        /// absent. dan uses tabs between cells and newlines between rows, header first.
        /// </summary>
        static string Nhap(string trang, string nut, string dan)
        {
            Mo("/Admin/" + trang + ".aspx", "ReloadCtl", "ClipboardContent", dan);
            return Regex.Match(B.Post(null, nut), "lblMsg\">([^<]*)").Groups[1].Value;
        }

        [Fact]
        public void XuatBangVaMonRaExcel()
        {
            string ban = Du.Ban();
            Mo("/Admin/Excel.aspx", "sql2excel", "txtTenBang", "DMBan");
            Assert.Contains(ban, Excel());
            // A bracketed table name must export the same rows as the bare name.
            Mo("/Admin/Excel.aspx", "sql2excel", "txtTenBang", "[DMBan]");
            Assert.Contains(ban, Excel());
            int mon = Du.Mon("Phở", 1, "BBDT");
            Func<string, string> x = p => Mo("/Admin/MonToExcel.aspx", "sql2excel", "txtTenCSDL", "CymeRelDb", "txtUser", "CymeRelDb", "txtPass", p);
            // Wrong credentials must answer with Access denied. With the configured ones, the
            // item, whose name Du.Mon suffixes with its id, must reach the workbook.
            Assert.StartsWith("Access denied", x("sai"));
            x("YOUR_PASSWORD");
            Assert.Contains("Phở" + mon, Excel());
        }

        [Fact]
        public void NhapBan()
        {
            string id = Du.Id("B"), dan = "BanId\tTenBan\n" + id + "\tBàn " + id;
            Assert.Equal("Thanh cong", Nhap("ExcelToBan", "btnSend", dan));
            Assert.Equal("Bàn " + id, Du.DocBan(id).TenBan);
            // Importing an existing BanId again must report the failure text.
            Assert.Equal("Khong Thanh cong", Nhap("ExcelToBan", "btnSend", dan));
        }

        [Fact]
        public void NhapKhuVucBanVaMon()
        {
            string k = Du.Id("K");
            Assert.Equal("Thanh cong", Nhap("ExcelToKhuVucBan", "btnSend", "KhuVucId\tBanId\n" + k + "\tB1"));
            Assert.Single(Du.Doc<KhuVucBan_pk>(x => x.KhuVucId == k));
            int id = new Random().Next(1000000, 900000000);
            // A trailing row of dots follows the real item; the import must still succeed and
            // store 30000 as the sale price.
            Assert.Equal("Thanh cong", Nhap("ExcelToMonAn", "ASPxButton1", "MonId\tTen\tDv\tBan\tMua\tCoHang\tMuaBan\tUuTien\n" + id + "\tCơm\tđĩa\t30000\t0\tTrue\tBBDT\t0\n......\t......\t......\t......"));
            Assert.Equal(30000, Du.Doc<DMMonAn_dm>(m => m.MonAnId == id).Single().DonGiaBan);
        }

        [Fact]
        public void ChayCauLenhSql()
        {
            string id = Du.Id("T");
            Mo("/Admin/sql.aspx", "btnSQL", "txtSQL", "INSERT INTO DMBan (BanId, TenBan) VALUES ('" + id + "', 'x')");
            Assert.Contains("alert( 'Thanh cong'", B.Html);
            Assert.Equal("x", Du.DocBan(id).TenBan);
            // A statement on a missing table must raise an alert naming that table.
            Assert.Matches("alert\\( '[^']*KhongCo", B.Post(null, "btnSQL", "txtSQL", "DELETE FROM KhongCo"));
        }

        [Fact]
        public void XoaSachGiaoDich()
        {
            string ban = Du.Ban();
            Du.Goi(ban, Du.Don(ban, Du.Mon("m", 1000, "BBDT"), 1));
            // The confirm() prompt lives on the page; posting the button directly skips it, after
            // which no bill of any table may remain and the table that held one must show CoKhach
            // cleared.
            Assert.Contains("return confirm(", B.Get("/Admin/XoaSachDuLieuRatNguyHiem.aspx"));
            B.Post(null, "ASPxButton1");
            Assert.Empty(Du.Doc<PhieuTinhTien_tt>(p => true));
            Assert.False(Du.DocBan(ban).CoKhach);
        }

        [Fact]
        public void LuuCaiDat()
        {
            foreach (string d in new[] { "/CB/Default.aspx", "/CD/Default.aspx" })
            {
                string v = Du.Id("c");
                Mo(d, "btOK", "txtCauHinh", v);
                // A blank second save must leave exactly one settings row still holding v.
                Mo(d, "btOK", "txtCauHinh", "");
                Assert.Single(Du.Doc<CauHinh_dm>(c => c.GiaTri == v));
            }
        }

        [Fact]
        public void TepVaChaySql()
        {
            string ban = Du.Ban();
            Assert.Contains("CymeRelDb_Public.sql<", B.Get("/Admin/Sql/File.aspx"));
            // Posting the file manager's event target with a dl: argument returns the script's
            // text; opening RunSql afterwards must keep rows made before it.
            Assert.Contains("CREATE TABLE IF NOT EXISTS DMBan", B.Post(null, null, "__EVENTTARGET", "ASPxFileManager1", "__EVENTARGUMENT", "dl:CymeRelDb_Public.sql"));
            B.Get("/Admin/Sql/RunSql.aspx");
            Assert.NotNull(Du.DocBan(ban));
        }

        [Fact]
        public void TrangHienThi()
        {
            // Rebuilds the expected code: today's date as dd/MM/yyyy, TripleDES in ECB mode under
            // the 16-byte MD5 hash of the key text, then Base64. It must appear as an element's
            // whole text.
            var t = new TripleDESCryptoServiceProvider { Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("YOUR_SECURITY_KEY")), Mode = CipherMode.ECB };
            byte[] d = Encoding.UTF8.GetBytes(DateTime.Today.ToString("dd/MM/yyyy"));
            Assert.Contains(">" + Convert.ToBase64String(t.CreateEncryptor().TransformFinalBlock(d, 0, d.Length)) + "<", B.Get("/Admin/MaHoa.aspx"));
            Assert.Contains(">16777343<", B.Get("/MAC_Address/MAC.aspx"));
            Assert.Contains("lbCauHinh", B.Get("/CH/Default.aspx"));
            Assert.Contains("ExcelToBan.aspx", B.Get("/Admin/Default.aspx"));
        }
    }
}
