/*
 * Checks the LINQ to SQL contexts straight against the database. It covers inserting, finding,
 * updating and deleting a row, identity values coming back after an insert, a duplicate key
 * surfacing as SqlException, and the schema script running again through SMO. Moi suffixes ids
 * with part of a new GUID so each run uses new keys.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using NhaHangSql;
using Xunit;

namespace NhaHang.Tests
{
    public class DataContextTests
    {
        /// <summary>
        /// Prefix plus the first 8 hex digits of a new GUID, for example "T" plus eight characters.
        /// </summary>
        static string Moi(string dau) { return dau + Guid.NewGuid().ToString("N").Substring(0, 8); }

        [Fact]
        public void RowIsInsertedFoundUpdatedAndDeleted()
        {
            string banId = Moi("T");
            using (var db = new DanhMucDataContext())
            {
                db.DMBan_dms.InsertOnSubmit(new DMBan_dm { BanId = banId, TenBan = "Bàn thử", CoKhach = false, GoiTinhTien = false });
                db.SubmitChanges();
            }
            // Each step opens a new context so reads go to the database instead of returning
            // entities the previous context already tracked.
            using (var db = new DanhMucDataContext())
            {
                Assert.Equal(1, db.DMBan_dms.Count(b => b.BanId == banId));
                var ban = db.DMBan_dms.First(b => b.BanId == banId);
                Assert.Equal("Bàn thử", ban.TenBan);
                ban.CoKhach = true;
                db.SubmitChanges();
            }
            using (var db = new DanhMucDataContext())
            {
                // Contains on the id without its prefix must be translated into the query and
                // still find exactly this row.
                var ban = db.DMBan_dms.Where(b => b.BanId.Contains(banId.Substring(1))).Single();
                Assert.True(ban.CoKhach);
                db.DMBan_dms.DeleteOnSubmit(ban);
                db.SubmitChanges();
                Assert.Null(db.DMBan_dms.FirstOrDefault(b => b.BanId == banId));
            }
        }

        [Fact]
        public void IdentityAndMaxComeBack()
        {
            using (var db = new DanhMucDataContext())
            {
                var khach = new DMKhachHang_dm { TenKhachHang = Moi("K") };
                db.DMKhachHang_dms.InsertOnSubmit(khach);
                db.SubmitChanges();
                // SubmitChanges writes the generated identity back into khach. The Max check holds
                // only because tests in this assembly run one at a time.
                Assert.True(khach.KhachHangId > 0);
                Assert.Equal(khach.KhachHangId, db.DMKhachHang_dms.Max(k => k.KhachHangId));
                db.DMKhachHang_dms.DeleteOnSubmit(khach);
                db.SubmitChanges();
            }
        }

        [Fact]
        public void DuplicateKeyArrivesAsSqlException()
        {
            string banId = Moi("D");
            using (var db = new DanhMucDataContext())
            {
                db.DMBan_dms.InsertOnSubmit(new DMBan_dm { BanId = banId, TenBan = "A" });
                db.SubmitChanges();
            }
            // This second context never saw the committed row, so the insert reaches the database
            // and the key clash comes back from the server.
            using (var db = new DanhMucDataContext())
            {
                db.DMBan_dms.InsertOnSubmit(new DMBan_dm { BanId = banId, TenBan = "B" });
                var loi = Assert.Throws<System.Data.SqlClient.SqlException>(() => db.SubmitChanges());
                Assert.Contains("Duplicate", loi.Message);
            }
        }

        [Fact]
        public void SchemaScriptRunsAgainThroughSmo()
        {
            string script = File.ReadAllText(Path.Combine(ThuMucGoc(), "src", "Admin", "Sql", "CymeRelDb_Public.sql"));
            string chuoi = ConfigurationManager.ConnectionStrings["CymeRelDbConnectionString"].ConnectionString;
            // SMO runs the whole script text in one ExecuteNonQuery over a connection made from
            // the configured connection string; afterwards exactly one cash row with Id 1 must
            // exist.
            var server = new Server(new ServerConnection(new SqlServerStub.SqlConnection(chuoi)));
            server.ConnectionContext.ExecuteNonQuery(script);
            using (var db = new ThuChiDataContext())
            {
                Assert.Equal(1, db.TonTienMat_tcs.Count(t => t.Id == 1));
            }
        }

        static string ThuMucGoc()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the build output folder until a folder holding README.md is found.
            while (!File.Exists(Path.Combine(dir.FullName, "README.md")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }
}
