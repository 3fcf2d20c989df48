// Stand-in for System.Web.Security.SqlMembershipProvider (SQL Server's aspnetdb), which calls aspnetdb's
// stored procedures: keeps the users in the aspnet_Users and aspnet_Membership tables through
// SqlServerStub.SqlConnection. Passwords are stored hashed (salted SHA-256, base64). Only what the
// Login, CreateUserWizard and ChangePassword controls and the Membership calls of the site use is implemented.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Provider;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Security;

namespace SqlServerStub
{
    // Opens a connection per call; parameters are given as name, value pairs.
    internal sealed class AspNetDb
    {
        private readonly string connectionString;

        public AspNetDb(NameValueCollection config)
        {
            string name = config["connectionStringName"];
            var setting = string.IsNullOrEmpty(name) ? null : ConfigurationManager.ConnectionStrings[name];
            if (setting == null) throw new ProviderException("The connection string '" + name + "' was not found.");
            connectionString = setting.ConnectionString;
        }

        public List<object[]> Rows(string sql, params object[] p) => Run(sql, p, c =>
        {
            var rows = new List<object[]>();
            using (var r = c.ExecuteReader())
                while (r.Read())
                {
                    var row = new object[r.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                    rows.Add(row);
                }
            return rows;
        });

        public object Scalar(string sql, params object[] p) => Run(sql, p, c => { var v = c.ExecuteScalar(); return v is DBNull ? null : v; });

        public int Exec(string sql, params object[] p) => Run(sql, p, c => c.ExecuteNonQuery());

        private T Run<T>(string sql, object[] p, Func<SqlCommand, T> f)
        {
            using (var con = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand(sql, con))
            {
                for (int i = 0; i < p.Length; i += 2)
                    cmd.Parameters.Add(new SqlParameter((string)p[i], p[i + 1] ?? DBNull.Value));
                con.Open();
                return f(cmd);
            }
        }

        public static bool Flag(NameValueCollection config, string name, bool byDefault) =>
            string.IsNullOrEmpty(config[name]) ? byDefault : bool.Parse(config[name]);

        public static int Number(NameValueCollection config, string name, int byDefault) =>
            string.IsNullOrEmpty(config[name]) ? byDefault : int.Parse(config[name]);
    }

    public class SqlMembershipProvider : MembershipProvider
    {
        private const string UserColumns = "SELECT u.UserId, u.UserName, m.Email, m.IsApproved, m.IsLockedOut, m.CreateDate, " +
            "m.LastLoginDate, u.LastActivityDate, m.LastPasswordChangedDate, m.LastLockoutDate " +
            "FROM aspnet_Users u JOIN aspnet_Membership m ON m.UserId = u.UserId ";
        private AspNetDb db;
        private bool enablePasswordReset, requiresQuestionAndAnswer, requiresUniqueEmail;
        private int maxInvalidPasswordAttempts, passwordAttemptWindow, minRequiredPasswordLength, minRequiredNonalphanumericCharacters;
        private string passwordStrengthRegularExpression;

        /// <summary>
        /// Attributes the provider does not know are ignored here, where the real
        /// SqlMembershipProvider throws a ProviderException for any unrecognized one.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            if (config == null) throw new ArgumentNullException(nameof(config));
            base.Initialize(string.IsNullOrEmpty(name) ? "SqlMembershipProvider" : name, config);
            db = new AspNetDb(config);
            ApplicationName = config["applicationName"] ?? "/";
            enablePasswordReset = AspNetDb.Flag(config, "enablePasswordReset", true);
            requiresQuestionAndAnswer = AspNetDb.Flag(config, "requiresQuestionAndAnswer", true);
            requiresUniqueEmail = AspNetDb.Flag(config, "requiresUniqueEmail", true);
            maxInvalidPasswordAttempts = AspNetDb.Number(config, "maxInvalidPasswordAttempts", 5);
            passwordAttemptWindow = AspNetDb.Number(config, "passwordAttemptWindow", 10);
            minRequiredPasswordLength = AspNetDb.Number(config, "minRequiredPasswordLength", 7);
            minRequiredNonalphanumericCharacters = AspNetDb.Number(config, "minRequiredNonalphanumericCharacters", 1);
            passwordStrengthRegularExpression = config["passwordStrengthRegularExpression"] ?? "";
            if (AspNetDb.Flag(config, "enablePasswordRetrieval", false))
                throw new ProviderException("Hashed passwords cannot be retrieved: enablePasswordRetrieval must be false.");
        }

        /// <summary>
        /// No query uses the application name, so every application sharing the database sees one
        /// set of users; the real provider scopes users by application.
        /// </summary>
        public override string ApplicationName { get; set; }
        public override bool EnablePasswordReset => enablePasswordReset;
        public override bool EnablePasswordRetrieval => false;
        public override int MaxInvalidPasswordAttempts => maxInvalidPasswordAttempts;
        public override int MinRequiredNonAlphanumericCharacters => minRequiredNonalphanumericCharacters;
        public override int MinRequiredPasswordLength => minRequiredPasswordLength;
        public override int PasswordAttemptWindow => passwordAttemptWindow;
        /// <summary>
        /// The passwordFormat attribute is never read and passwords are always hashed, where the
        /// real provider also allows Clear and Encrypted.
        /// </summary>
        public override MembershipPasswordFormat PasswordFormat => MembershipPasswordFormat.Hashed;
        public override string PasswordStrengthRegularExpression => passwordStrengthRegularExpression;
        public override bool RequiresQuestionAndAnswer => requiresQuestionAndAnswer;
        public override bool RequiresUniqueEmail => requiresUniqueEmail;

        private static string Hash(string password, string salt)
        {
            using (var sha = SHA256.Create())
            {
                byte[] s = Convert.FromBase64String(salt), p = Encoding.Unicode.GetBytes(password);
                return Convert.ToBase64String(sha.ComputeHash(s.Concat(p).ToArray()));
            }
        }

        private static string NewSalt()
        {
            var salt = new byte[16];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
            return Convert.ToBase64String(salt);
        }

        private bool PasswordAllowed(string userName, string password, bool isNewUser)
        {
            if (string.IsNullOrEmpty(password) || password.Length < minRequiredPasswordLength
                || password.Count(c => !char.IsLetterOrDigit(c)) < minRequiredNonalphanumericCharacters
                || (passwordStrengthRegularExpression.Length > 0 && !Regex.IsMatch(password, passwordStrengthRegularExpression)))
                return false;
            var e = new ValidatePasswordEventArgs(userName, password, isNewUser);
            OnValidatingPassword(e);
            return !e.Cancel;
        }

        // Checks the password of an approved, unlocked user; counts failures and locks after too many.
        private bool CheckPassword(string userName, string password)
        {
            var row = db.Rows("SELECT m.UserId, m.Password, m.PasswordSalt, m.IsApproved, m.IsLockedOut, m.FailedPasswordAttemptCount " +
                "FROM aspnet_Users u JOIN aspnet_Membership m ON m.UserId = u.UserId WHERE u.UserName = @UserName", "@UserName", userName).FirstOrDefault();
            if (row == null || !Convert.ToBoolean(row[3]) || Convert.ToBoolean(row[4]) || password == null) return false;
            string id = row[0].ToString();
            if (Hash(password, (string)row[2]) == (string)row[1])
            {
                db.Exec("UPDATE aspnet_Membership SET FailedPasswordAttemptCount = 0, LastLoginDate = @Now WHERE UserId = @UserId", "@Now", DateTime.Now, "@UserId", id);
                db.Exec("UPDATE aspnet_Users SET LastActivityDate = @Now WHERE UserId = @UserId", "@Now", DateTime.Now, "@UserId", id);
                return true;
            }
            // Failures count with no time limit because passwordAttemptWindow is unused; the real
            // provider restarts the count once that many minutes pass. With the default 5, a user
            // whose count is 4 gets 4 + 1 >= 5, so the fifth wrong password in a row locks them.
            bool lockOut = Convert.ToInt32(row[5]) + 1 >= maxInvalidPasswordAttempts;
            db.Exec("UPDATE aspnet_Membership SET FailedPasswordAttemptCount = FailedPasswordAttemptCount + 1, " +
                "IsLockedOut = @Lock, LastLockoutDate = CASE WHEN @Lock THEN @Now ELSE LastLockoutDate END WHERE UserId = @UserId",
                "@Lock", lockOut, "@Now", DateTime.Now, "@UserId", id);
            return false;
        }

        public override bool ValidateUser(string username, string password) => !string.IsNullOrEmpty(username) && CheckPassword(username, password);

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion,
            string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            username = username?.Trim();
            Guid id = Guid.NewGuid();
            // The question and answer are never checked or stored, even when
            // requiresQuestionAndAnswer is true, where the real provider then returns
            // InvalidQuestion or InvalidAnswer.
            if (string.IsNullOrEmpty(username) || username.Contains(",") || username.Length > 256) status = MembershipCreateStatus.InvalidUserName;
            else if (!PasswordAllowed(username, password, true)) status = MembershipCreateStatus.InvalidPassword;
            else if (providerUserKey != null && !(providerUserKey is Guid)) status = MembershipCreateStatus.InvalidProviderUserKey;
            else if (requiresUniqueEmail && string.IsNullOrEmpty(email)) status = MembershipCreateStatus.InvalidEmail;
            else if (GetUser(username, false) != null) status = MembershipCreateStatus.DuplicateUserName;
            else if (providerUserKey != null && GetUser(id = (Guid)providerUserKey, false) != null) status = MembershipCreateStatus.DuplicateProviderUserKey;
            else if (requiresUniqueEmail && GetUserNameByEmail(email) != null) status = MembershipCreateStatus.DuplicateEmail;
            else
            {
                DateTime now = DateTime.Now;
                string salt = NewSalt();
                try
                {
                    db.Exec("INSERT INTO aspnet_Users (UserId, UserName, LastActivityDate) VALUES (@UserId, @UserName, @Now)",
                        "@UserId", id.ToString(), "@UserName", username, "@Now", now);
                }
                catch (System.Data.SqlClient.SqlException)
                {
                    status = MembershipCreateStatus.DuplicateUserName;
                    return null;
                }
                db.Exec("INSERT INTO aspnet_Membership (UserId, Password, PasswordSalt, Email, IsApproved, IsLockedOut, CreateDate, LastLoginDate, " +
                    "LastPasswordChangedDate, LastLockoutDate, FailedPasswordAttemptCount) VALUES (@UserId, @Password, @Salt, @Email, @IsApproved, 0, @Now, @Now, @Now, @Never, 0)",
                    "@UserId", id.ToString(), "@Password", Hash(password, salt), "@Salt", salt, "@Email", string.IsNullOrEmpty(email) ? null : email,
                    "@IsApproved", isApproved, "@Now", now, "@Never", new DateTime(1754, 1, 1));
                status = MembershipCreateStatus.Success;
                return GetUser(username, false);
            }
            return null;
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            // A new password that breaks the rules or is cancelled in ValidatingPassword makes
            // this return false, where the real provider throws ArgumentException.
            if (!CheckPassword(username, oldPassword) || !PasswordAllowed(username, newPassword, false)) return false;
            string salt = NewSalt();
            return db.Exec("UPDATE aspnet_Membership m JOIN aspnet_Users u ON u.UserId = m.UserId SET m.Password = @Password, m.PasswordSalt = @Salt, " +
                "m.LastPasswordChangedDate = @Now WHERE u.UserName = @UserName", "@Password", Hash(newPassword, salt), "@Salt", salt,
                "@Now", DateTime.Now, "@UserName", username) > 0;
        }

        private MembershipUser ToUser(object[] r) => new MembershipUser(Name, (string)r[1], Guid.Parse(r[0].ToString()), (string)r[2], null, null,
            Convert.ToBoolean(r[3]), Convert.ToBoolean(r[4]), (DateTime)r[5], (DateTime)r[6], (DateTime)r[7], (DateTime)r[8], (DateTime)r[9]);

        private MembershipUser FindUser(string where, string name, object value, bool userIsOnline)
        {
            var row = db.Rows(UserColumns + where, name, value).FirstOrDefault();
            if (row == null) return null;
            if (userIsOnline)
                db.Exec("UPDATE aspnet_Users SET LastActivityDate = @Now WHERE UserId = @UserId", "@Now", row[7] = DateTime.Now, "@UserId", row[0].ToString());
            return ToUser(row);
        }

        public override MembershipUser GetUser(string username, bool userIsOnline) =>
            string.IsNullOrEmpty(username) ? null : FindUser("WHERE u.UserName = @UserName", "@UserName", username, userIsOnline);

        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline)
        {
            if (!(providerUserKey is Guid)) throw new ArgumentException("The provider user key must be a Guid.", nameof(providerUserKey));
            return FindUser("WHERE u.UserId = @UserId", "@UserId", providerUserKey.ToString(), userIsOnline);
        }

        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
        {
            // The real provider rejects a pageIndex below 0 or a pageSize below 1, which this
            // method does not check.
            var rows = db.Rows(UserColumns + "ORDER BY u.UserName");
            totalRecords = rows.Count;
            var users = new MembershipUserCollection();
            foreach (var r in rows.Skip(pageIndex * pageSize).Take(pageSize)) users.Add(ToUser(r));
            return users;
        }

        public override string GetUserNameByEmail(string email) =>
            (string)db.Scalar("SELECT u.UserName FROM aspnet_Users u JOIN aspnet_Membership m ON m.UserId = u.UserId WHERE m.Email = @Email " +
                "ORDER BY u.UserName LIMIT 1", "@Email", email);

        /// <summary>
        /// deleteAllRelatedData is ignored: role links go either way and profile data is never
        /// touched, where the real provider removes related data only when it is true.
        /// </summary>
        public override bool DeleteUser(string username, bool deleteAllRelatedData)
        {
            var id = db.Scalar("SELECT UserId FROM aspnet_Users WHERE UserName = @UserName", "@UserName", username)?.ToString();
            if (id == null) return false;
            db.Exec("DELETE FROM aspnet_UsersInRoles WHERE UserId = @UserId", "@UserId", id);
            db.Exec("DELETE FROM aspnet_Membership WHERE UserId = @UserId", "@UserId", id);
            return db.Exec("DELETE FROM aspnet_Users WHERE UserId = @UserId", "@UserId", id) > 0;
        }

        public override bool UnlockUser(string userName) =>
            db.Exec("UPDATE aspnet_Membership m JOIN aspnet_Users u ON u.UserId = m.UserId SET m.IsLockedOut = 0, m.FailedPasswordAttemptCount = 0 " +
                "WHERE u.UserName = @UserName", "@UserName", userName) > 0;

        /// <summary>
        /// The real provider implements these methods, but here they all throw
        /// NotSupportedException.
        /// </summary>
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) => throw new NotSupportedException();
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override int GetNumberOfUsersOnline() => throw new NotSupportedException();
        public override string GetPassword(string username, string answer) => throw new NotSupportedException();
        public override string ResetPassword(string username, string answer) => throw new NotSupportedException();
        public override void UpdateUser(MembershipUser user) => throw new NotSupportedException();
    }
}
