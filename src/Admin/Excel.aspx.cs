/*
 * Exports every row of one database table as an Excel workbook download when the button is
 * clicked. The table name typed in txtTenBang is bracket-quoted part by part, and its rows are
 * read through a data adapter into a DataTable. ClosedXML turns that table into a single
 * worksheet, and the saved workbook goes through a memory stream straight into the response, which
 * is then ended.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using System.Configuration;
using SqlServerStub;
using System.Security.Cryptography;
using ClosedXML.Excel;

namespace NhaHang.Admin
{
    public partial class Excel : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void sql2excel_Click(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["CymeRelDbConnectionString"].ConnectionString))
            {
                // Each dot-separated part is trimmed, loses leading [ and trailing ] characters,
                // has any inner ] doubled and is wrapped again, so "dbo.Mon An" becomes
                // "[dbo].[Mon An]". A null text is treated as empty and yields "[]".
                string tenBang = string.Join(".", (txtTenBang.Text ?? "").Split('.')
                    .Select(p => "[" + p.Trim().TrimStart('[').TrimEnd(']').Replace("]", "]]") + "]"));
                using (SqlCommand cmd = new SqlCommand("SELECT * FROM " + tenBang))
                {
                    using (SqlDataAdapter sda = new SqlDataAdapter())
                    {
                        cmd.Connection = conn;
                        sda.SelectCommand = cmd;
                        using (DataTable dt = new DataTable())
                        {
                            sda.Fill(dt);
                            using (XLWorkbook wb = new XLWorkbook())
                            {                                
                                // A sheet name holds at most 31 characters and none of []:*?/\
                                wb.Worksheets.Add(dt, new string(txtTenBang.Text.Where(c => "[]:*?/\\".IndexOf(c) < 0).Take(31).ToArray()));
                                Response.Clear();
                                Response.Buffer = true;
                                Response.Charset = "";
                                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                                Response.AddHeader("content-disposition", "attachment;filename=" + txtTenBang.Text + ".xlsx");
                                using (MemoryStream MyMemoryStream = new MemoryStream())
                                {
                                    wb.SaveAs(MyMemoryStream);
                                    MyMemoryStream.WriteTo(Response.OutputStream);
                                    Response.Flush();
                                    // Response.End aborts the rest of the request, so no page
                                    // markup follows the workbook bytes; the enclosing using
                                    // blocks still dispose as it unwinds.
                                    Response.End();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
