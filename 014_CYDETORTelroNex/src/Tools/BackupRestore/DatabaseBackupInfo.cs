/*
 * Carries the details of one database backup as plain public fields, with no logic or validation
 * of its own.
 */
namespace CYDETOR.TelroNex.Tools.BackupRestore
{
    public class DatabaseBackupInfo
    {
        public string ServerName;
        public string FileName;
        public string ServerBackupFolder;
        public string ClientBackupFolder;
        public string ProductName;
        public string DatabaseName;
        public string DatabaseVersion;
        public string CompanyName;
        public string FullCompanyName;
        public string Remark;
        public string RemarkColor;
        /// <summary>
        /// Kept as a string, so no date parsing happens here.
        /// </summary>
        public string BackupTime;
        public bool IsRegistered;
        public CompressionMethod CompressionMethod;
    }
}
