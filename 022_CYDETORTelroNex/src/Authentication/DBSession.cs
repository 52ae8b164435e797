using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using PasswordStrength = CYDETOR.Misc.PasswordHelper.PasswordStrength;

namespace CYDETOR.TelroNex.Authentication
{
    /// <summary>
    /// The signed-in user of one account book. Users are rows of the Users table (UserID,
    /// UserName, Passwd, IsActive, ...); Passwd holds PasswordHelper.ComputePasswordHash of the
    /// password, as the user maintenance's Set Password writes it. Login checks the given password
    /// against it; with UseEncryptedPassword off the given value is the stored hash itself, as
    /// UserAuthentication.LoginWithEncryptedPassword passes it.
    /// An inactive user (IsActive 'F') cannot sign in. "__ROOT" signs in only while
    /// AllowRootLogin is set, and then like any other user, through its own Users row.
    /// </summary>
    public class DBSession
    {
        public const string RootUserID = "__ROOT";

        private DBSetting myDBSetting;
        private bool myUseEncryptedPassword = true;
        private bool myAllowRootLogin;
        private string myLoginUserID = "";
        private DataTable myCurrentUserTable;

        public event AfterLoginDBSessionEventHandler AfterLogin;

        private DBSession()
        {
        }

        public static DBSession Create(DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            DBSession session = new DBSession();
            session.myDBSetting = dbSetting;
            return session;
        }

        /// <summary>
        /// A new session signed in as userID, or null when the user or password is wrong.
        /// passwdStrength tells how strong the given password is, so the login form can ask for a
        /// stronger one when the book requires it.
        /// </summary>
        public static DBSession Authenticate(DBSetting dbSetting, string userID, string password, out PasswordStrength passwdStrength)
        {
            passwdStrength = PasswordHelper.GetPasswordStrength(password ?? "");
            DBSession session = Create(dbSetting);
            return session.Login(userID, ProcessPasswordStrength(dbSetting, password)) ? session : null;
        }

        /// <summary>
        /// The password as it is checked. The book stores the hash of exactly what the user
        /// typed, so it passes unchanged; null counts as empty.
        /// </summary>
        public static string ProcessPasswordStrength(DBSetting dbSetting, string password)
        {
            return password ?? "";
        }

        /// <summary>
        /// True when the Users row of userID is active and matches the password; the session then
        /// holds that user and AfterLogin is raised. A failed login leaves the session signed out.
        /// </summary>
        public bool Login(string userID, string password)
        {
            Logout();
            if (userID == null || userID.Length == 0)
                return false;
            if (string.Compare(userID, RootUserID, true) == 0 && !myAllowRootLogin)
                return false;

            DataTable table = myDBSetting.GetDataTable("SELECT * FROM Users WHERE UserID=?", true, userID);
            if (table.Rows.Count == 0)
                return false;
            DataRow row = table.Rows[0];

            if (table.Columns.Contains("IsActive") && row["IsActive"].ToString() == "F")
                return false;

            string stored = row["Passwd"] == DBNull.Value ? "" : row["Passwd"].ToString();
            password = password ?? "";
            bool matches;
            if (myUseEncryptedPassword)
                matches = PasswordHelper.VerifyPassword(stored, password);
            else
                matches = stored.Length > 0 && stored == password;
            if (!matches)
                return false;

            myLoginUserID = row["UserID"].ToString();
            myCurrentUserTable = table;
            if (AfterLogin != null)
                AfterLogin();
            return true;
        }

        public bool Logout()
        {
            myLoginUserID = "";
            myCurrentUserTable = null;
            return true;
        }

        public bool IsLogin
        {
            get { return myLoginUserID.Length > 0; }
        }

        /// <summary>
        /// Empty when signed out.
        /// </summary>
        public string LoginUserID
        {
            get { return myLoginUserID; }
        }

        /// <summary>
        /// The signed-in user's Users row; null when signed out.
        /// </summary>
        public DataTable CurrentUserTable
        {
            get { return myCurrentUserTable; }
        }

        /// <summary>
        /// True (the default): Login takes the typed password. False: Login takes the stored hash.
        /// </summary>
        public bool UseEncryptedPassword
        {
            get { return myUseEncryptedPassword; }
            set { myUseEncryptedPassword = value; }
        }

        public bool AllowRootLogin
        {
            get { return myAllowRootLogin; }
            set { myAllowRootLogin = value; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }
}
