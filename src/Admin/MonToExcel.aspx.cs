/*
 * Exports the DMMonAn table as an Excel download. The database name, login and password typed on
 * the page build a connection to the local SQLEXPRESS instance. Every row is read into a
 * DataTable, and ClosedXML writes it as a worksheet named "ThucDon". The workbook is saved to
 * memory and copied to the response as an attachment named after the database. On any failure,
 * only the exception message is written to the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SqlServerStub;
using System.Data;

using ClosedXML.Excel;
using System.IO;

namespace NhaHang.Admin
{
    public class MonToExcel : System.Web.UI.Page
    {
        protected Label lbTenCSDL;
        protected TextBox txtTenCSDL;
        protected Label lbUser;
        protected TextBox txtUser;
        protected Label lbPass;
        protected TextBox txtPass;
        protected Button sql2excel;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void sql2excel_Click(object sender, EventArgs e)
        {
            string csdl = txtTenCSDL.Text; //csdl ten
            string user = txtUser.Text;
            string pass = txtPass.Text;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // The server is fixed to the SQLEXPRESS instance on this machine; only the catalog and
            // credentials come from the form.
            builder.DataSource = ".\\SQLEXPRESS";
            builder.InitialCatalog = csdl;
            builder.UserID = user;
            builder.Password = pass;
            using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
            {
                try
                {
                    using (SqlCommand cmd = new SqlCommand("SELECT * FROM DMMonAn"))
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
                                    // Adding the DataTable writes its column names as the header
                                    // row, followed by one sheet row per table row.
                                    wb.Worksheets.Add(dt, "ThucDon");

                                    //Export the Excel file.
                                    Response.Clear();
                                    Response.Buffer = true;
                                    Response.Charset = "";
                                    Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                                    // The file name is built from the entered database name; for
                                    // example, "Shop" gives Shop_Mon.xlsx.
                                    Response.AddHeader("content-disposition", "attachment;filename=" + csdl + "_Mon.xlsx");
                                    using (MemoryStream MyMemoryStream = new MemoryStream())
                                    {
                                        // The workbook is saved to a MemoryStream first and then
                                        // copied to the output stream in one write.
                                        wb.SaveAs(MyMemoryStream);
                                        MyMemoryStream.WriteTo(Response.OutputStream);
                                        Response.Flush();
                                        // Response.End stops further page processing, so no page
                                        // markup follows the file bytes.
                                        Response.End();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                }
            }
        }
    }
}
