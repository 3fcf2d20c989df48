// Stand-in for System.Web.Security.SqlRoleProvider (SQL Server's aspnetdb), which calls aspnetdb's stored
// procedures: keeps the roles in the aspnet_Roles and aspnet_UsersInRoles tables through
// SqlServerStub.SqlConnection. Only what the site's Roles calls use is implemented.
using System;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Linq;
using System.Web.Security;

namespace SqlServerStub
{
    public class SqlRoleProvider : RoleProvider
    {
        private AspNetDb db;

        public override void Initialize(string name, NameValueCollection config)
        {
            if (config == null) throw new ArgumentNullException(nameof(config));
            base.Initialize(string.IsNullOrEmpty(name) ? "SqlRoleProvider" : name, config);
            db = new AspNetDb(config);
            ApplicationName = config["applicationName"] ?? "/";
        }

        /// <summary>
        /// No query here filters by application, unlike SqlRoleProvider, whose stored procedures
        /// keep roles and users apart per ApplicationName.
        /// </summary>
        public override string ApplicationName { get; set; }

        private string[] Names(string sql, params object[] p) => db.Rows(sql, p).Select(r => (string)r[0]).ToArray();

        private string RoleId(string roleName) =>
            db.Scalar("SELECT RoleId FROM aspnet_Roles WHERE RoleName = @RoleName", "@RoleName", roleName)?.ToString()
            ?? throw new ProviderException("The role '" + roleName + "' was not found.");

        private string UserId(string userName) =>
            db.Scalar("SELECT UserId FROM aspnet_Users WHERE UserName = @UserName", "@UserName", userName)?.ToString()
            ?? throw new ProviderException("The user '" + userName + "' was not found.");

        public override bool IsUserInRole(string username, string roleName) =>
            Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM aspnet_UsersInRoles ur JOIN aspnet_Users u ON u.UserId = ur.UserId " +
                "JOIN aspnet_Roles r ON r.RoleId = ur.RoleId WHERE u.UserName = @UserName AND r.RoleName = @RoleName",
                "@UserName", username, "@RoleName", roleName)) > 0;

        public override string[] GetRolesForUser(string username) => string.IsNullOrEmpty(username) ? new string[0] :
            Names("SELECT r.RoleName FROM aspnet_UsersInRoles ur JOIN aspnet_Users u ON u.UserId = ur.UserId " +
                "JOIN aspnet_Roles r ON r.RoleId = ur.RoleId WHERE u.UserName = @UserName ORDER BY r.RoleName", "@UserName", username);

        public override string[] GetUsersInRole(string roleName) =>
            Names("SELECT u.UserName FROM aspnet_UsersInRoles ur JOIN aspnet_Users u ON u.UserId = ur.UserId " +
                "WHERE ur.RoleId = @RoleId ORDER BY u.UserName", "@RoleId", RoleId(roleName));

        public override string[] GetAllRoles() => Names("SELECT RoleName FROM aspnet_Roles ORDER BY RoleName");

        public override bool RoleExists(string roleName) =>
            db.Scalar("SELECT RoleId FROM aspnet_Roles WHERE RoleName = @RoleName", "@RoleName", roleName) != null;

        public override void CreateRole(string roleName)
        {
            if (string.IsNullOrWhiteSpace(roleName) || roleName.Contains(",")) throw new ArgumentException("Invalid role name.", nameof(roleName));
            if (RoleExists(roleName)) throw new ProviderException("The role '" + roleName + "' already exists.");
            db.Exec("INSERT INTO aspnet_Roles (RoleId, RoleName) VALUES (@RoleId, @RoleName)", "@RoleId", Guid.NewGuid().ToString(), "@RoleName", roleName);
        }

        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole)
        {
            if (!RoleExists(roleName)) return false;
            string id = RoleId(roleName);
            if (throwOnPopulatedRole && GetUsersInRole(roleName).Length > 0)
                throw new ProviderException("The role '" + roleName + "' has members.");
            db.Exec("DELETE FROM aspnet_UsersInRoles WHERE RoleId = @RoleId", "@RoleId", id);
            return db.Exec("DELETE FROM aspnet_Roles WHERE RoleId = @RoleId", "@RoleId", id) > 0;
        }

        // A user already in a role stays there (no error).
        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            var users = usernames.Select(UserId).ToArray();
            var roles = roleNames.Select(RoleId).ToArray();
            // SqlRoleProvider throws ProviderException when a user is already in one of the roles;
            // this stub skips that pair.
            foreach (string u in users)
                foreach (string r in roles)
                    db.Exec("INSERT IGNORE INTO aspnet_UsersInRoles (UserId, RoleId) VALUES (@UserId, @RoleId)", "@UserId", u, "@RoleId", r);
        }

        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames)
        {
            var users = usernames.Select(UserId).ToArray();
            var roles = roleNames.Select(RoleId).ToArray();
            // A user not in the role is passed over without error, where SqlRoleProvider throws
            // ProviderException.
            foreach (string u in users)
                foreach (string r in roles)
                    db.Exec("DELETE FROM aspnet_UsersInRoles WHERE UserId = @UserId AND RoleId = @RoleId", "@UserId", u, "@RoleId", r);
        }

        /// <summary>
        /// SqlRoleProvider answers this with the matching user names; this stub always throws.
        /// </summary>
        public override string[] FindUsersInRole(string roleName, string usernameToMatch) => throw new NotSupportedException();
    }
}
