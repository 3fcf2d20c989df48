using System.Configuration;
using System.Data.Common;

namespace NhaHangSql
{
    /// <summary>
    /// The connection every data context and query of the data layer opens: CymeRelDbConnectionString.
    /// </summary>
    public static class KetNoi
    {
        public static DbConnection TaoKetNoi()
        {
            return new SqlServerStub.SqlConnection(ConfigurationManager.ConnectionStrings["CymeRelDbConnectionString"].ConnectionString);
        }
    }
}
