/*
 * On every load, reads CymeRelDb_Public.sql from the page's folder and runs its whole text against
 * the CymeRelDb database through SMO.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using SqlServerStub;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;


namespace NhaHang.Admin.Sql
{
    public class RunSql : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string constr = "Data Source=.\\SQLEXPRESS;Initial Catalog=CymeRelDb;Persist Security Info=True;User ID=CymeRelDb;Password=YOUR_PASSWORD";
            // MapPath resolves the file name against this page's folder; if the file is missing,
            // OpenText throws.
            FileInfo file1 = new FileInfo(HttpContext.Current.Server.MapPath("CymeRelDb_Public.sql"));
            using (StreamReader reader1 = file1.OpenText())
            using (SqlConnection conn1 = new SqlConnection(constr))
            {
                string script1 = reader1.ReadToEnd();
                Server server1 = new Server(new ServerConnection(conn1));
                // SMO's ExecuteNonQuery splits the script on GO separators, so a multi-batch
                // script runs as a whole.
                server1.ConnectionContext.ExecuteNonQuery(script1);
            }
        }
    }
}
