/*
 * Holds connection and login values for startup, defaulting to empty strings except the SQL user
 * and password.
 */
namespace CYDETOR.TelroNex.MainEntry
{
    public class StartupInfo
    {
        public string ServerName = "";
        public string SqlUser = "sa";
        public string SqlPassword = "<SQL_PASSWORD>";
        public string DatabaseName = "";
        public string UserId = "";
        public string Password = "";
    }
}
