/*
 * Maps the user table and the XoaMotUser stored procedure, opened like the other contexts through
 * KetNoi.TaoKetNoi.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;

namespace NhaHangSql
{
    public class aspnetdbDataContext : DataContext
    {
        public aspnetdbDataContext() : base(KetNoi.TaoKetNoi()) { }
        public Table<aspnet_User> aspnet_Users { get { return GetTable<aspnet_User>(); } }

        /// <summary>
        /// Deletes the user with its membership row, role links and area links.
        /// </summary>
        [Function(Name = "XoaMotUser")]
        public int XoaMotUser([Parameter(Name = "pUserName")] string userName)
        {
            // ExecuteMethodCall sends userName as pUserName. The procedure's return value comes
            // back as the int result.
            IExecuteResult result = ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), userName);
            return (int)result.ReturnValue;
        }
    }

    [Table(Name = "aspnet_Users")]
    public class aspnet_User
    {
        [Column(IsPrimaryKey = true)] public Guid UserId { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public DateTime LastActivityDate { get; set; }
    }
}
