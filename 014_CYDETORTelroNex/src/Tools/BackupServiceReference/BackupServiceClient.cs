// Client of the backup service (IBackupService), the service reference's generated proxy that was not
// part of the project: each call goes to the channel. Written from ServiceReference.cs and its callers.
namespace CYDETOR.TelroNex.Tools.BackupServiceReference {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BackupServiceClient : System.ServiceModel.ClientBase<CYDETOR.TelroNex.Tools.BackupServiceReference.IBackupService>, CYDETOR.TelroNex.Tools.BackupServiceReference.IBackupService {
        
        public BackupServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool InitialSetting() {
            return base.Channel.InitialSetting();
        }
        
        public void CheckDatabaseError(string serverName, string database, string saPassword) {
            base.Channel.CheckDatabaseError(serverName, database, saPassword);
        }
        
        public string SetBackupTempFolder() {
            return base.Channel.SetBackupTempFolder();
        }
        
        public string Backup(string backupTempFolder, string machineName, string username, string telronexUsername, string serverName, string database, string filePassword, bool fileUsePassword, string finalBackupToFileNameOnly, string saPassword) {
            return base.Channel.Backup(backupTempFolder, machineName, username, telronexUsername, serverName, database, filePassword, fileUsePassword, finalBackupToFileNameOnly, saPassword);
        }
        
        public string ScheduledBackup(string tempFolder, string machineName, string username, string telronexUsername, string serverName, string database, string filePassword, bool fileUsePassword, string finalBackupToFileNameOnly, string saPassword) {
            return base.Channel.ScheduledBackup(tempFolder, machineName, username, telronexUsername, serverName, database, filePassword, fileUsePassword, finalBackupToFileNameOnly, saPassword);
        }
        
        public System.IO.Stream GetFileStream(string tempA06FullFilePath) {
            return base.Channel.GetFileStream(tempA06FullFilePath);
        }
        
        public string GetFileName(string tempA06FullFilePath) {
            return base.Channel.GetFileName(tempA06FullFilePath);
        }
        
        public ulong GetFileSize(string tempA06FullFilePath) {
            return base.Channel.GetFileSize(tempA06FullFilePath);
        }
        
        public void DeleteTempFiles(string tempFolder) {
            base.Channel.DeleteTempFiles(tempFolder);
        }
        
        public bool IsDatabaseInScheduledBackup(string serverName, string database) {
            return base.Channel.IsDatabaseInScheduledBackup(serverName, database);
        }
        
        public object[] AutoAddServerDatabase(string serverName, string saPassword) {
            return base.Channel.AutoAddServerDatabase(serverName, saPassword);
        }
        
        public void AddScheduledBackup(string serverName, string database, string taskName, bool useServerPassword, string saPassword, string serverPort, string backupDir, string backupFileName, bool useBackupPassword, string backupPassword, string backupConfirmPassword, object backupDate, object backupTime, bool isRepeating, int repeatType, bool notifyOnFailed, bool notifyOnSuccess, string email) {
            base.Channel.AddScheduledBackup(serverName, database, taskName, useServerPassword, saPassword, serverPort, backupDir, backupFileName, useBackupPassword, backupPassword, backupConfirmPassword, backupDate, backupTime, isRepeating, repeatType, notifyOnFailed, notifyOnSuccess, email);
        }
        
        public void DeleteScheduledBackup(string serverName, string database) {
            base.Channel.DeleteScheduledBackup(serverName, database);
        }
        
        public string ReceiveRestoreFile(System.IO.Stream restoreStream) {
            return base.Channel.ReceiveRestoreFile(restoreStream);
        }
        
        public CYDETOR.TelroNex.Tools.BackupServiceReference.DatabaseBackupInfo Restore(string restoreTempFolder, string machineName, string username, string telronexUsername, string serverName, string saPassword, string database, string filePassword, bool fileUsePassword, string dbFolder) {
            return base.Channel.Restore(restoreTempFolder, machineName, username, telronexUsername, serverName, saPassword, database, filePassword, fileUsePassword, dbFolder);
        }
    }
}
