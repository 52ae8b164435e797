/*
 * Plain holder for one database's path, company, profile and sync identifiers, and its program
 * folder.
 */
namespace CYDETOR.TelroNex.PASync
{
    public class DatabaseInfo
    {
        public string DBPath;
        public string CompanyName;
        public string ProfileKey;
        public string Remark;
        public string SyncID;
        public string DeviceID;
        public string ProgramFolder;
        /// <summary>
        /// Every field starts as an empty string rather than null, so callers can read or
        /// concatenate them before they are assigned.
        /// </summary>
        public DatabaseInfo()
        {
            this.DBPath = "";
            this.CompanyName = "";
            this.ProfileKey = "";
            this.Remark = "";
            this.SyncID = "";
            this.DeviceID = "";
            this.ProgramFolder = "";
        }
    }
}
