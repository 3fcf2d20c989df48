/*
 * Runs the text typed into txtSQL as one non-query command against the CymeRelDbConnectionString
 * database and reports success or the error in a script alert.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SqlServerStub;


namespace NhaHang.Admin
{
    public class sql : System.Web.UI.Page
    {
        protected Button btnSQL;
        protected TextBox txtSQL;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnSQL_Click(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["CymeRelDbConnectionString"].ConnectionString))
                {
                    SqlCommand sqlComm = new SqlCommand();
                    sqlComm.CommandText = txtSQL.Text;
                    sqlComm.Connection = con;
                    con.Open();
                    // ExecuteNonQuery returns no rows, so the statement's effect is the only
                    // result.
                    sqlComm.ExecuteNonQuery();
                    con.Close();
                }
                Response.Write("<script type='text/javascript'>alert( 'Thanh cong' ) ;</script>");
            }
            catch (Exception ex)
            {
                // Single quotes become backticks before JavaScript encoding, so "can't" appears as
                // "can`t" in the alert.
                string alert = HttpUtility.JavaScriptStringEncode(ex.Message.Replace("'", "`"));
                Response.Write("<script type='text/javascript'>alert( '" + alert + "' ) ;</script>");
            }
            // Transferring to this page's own path renders it again after the alert script has
            // already been written, on both the success and the error path.
            Server.Transfer(Request.FilePath);
        }
    }
}
