namespace CYDETOR.TelroNex.Tools.BackupServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompressionMethod", Namespace="http://schemas.datacontract.org/2004/07/CYDETOR.TelroNex.Tools.BackupRestore")]
    public enum CompressionMethod : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Zip = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rar = 1,
    }
}

namespace CYDETOR.TelroNex.Tools.BackupServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="BackupServiceReference.IBackupService")]
    public interface IBackupService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/InitialSetting", ReplyAction="http://tempuri.org/IBackupService/InitialSettingResponse")]
        bool InitialSetting();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/CheckDatabaseError", ReplyAction="http://tempuri.org/IBackupService/CheckDatabaseErrorResponse")]
        void CheckDatabaseError(string serverName, string database, string saPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/SetBackupTempFolder", ReplyAction="http://tempuri.org/IBackupService/SetBackupTempFolderResponse")]
        string SetBackupTempFolder();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/Backup", ReplyAction="http://tempuri.org/IBackupService/BackupResponse")]
        string Backup(string backupTempFolder, string machineName, string username, string telronexUsername, string serverName, string database, string filePassword, bool fileUsePassword, string finalBackupToFileNameOnly, string saPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/ScheduledBackup", ReplyAction="http://tempuri.org/IBackupService/ScheduledBackupResponse")]
        string ScheduledBackup(string tempFolder, string machineName, string username, string telronexUsername, string serverName, string database, string filePassword, bool fileUsePassword, string finalBackupToFileNameOnly, string saPassword);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/GetFileStream", ReplyAction="http://tempuri.org/IBackupService/GetFileStreamResponse")]
        System.IO.Stream GetFileStream(string tempA06FullFilePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/GetFileName", ReplyAction="http://tempuri.org/IBackupService/GetFileNameResponse")]
        string GetFileName(string tempA06FullFilePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/GetFileSize", ReplyAction="http://tempuri.org/IBackupService/GetFileSizeResponse")]
        ulong GetFileSize(string tempA06FullFilePath);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/DeleteTempFiles", ReplyAction="http://tempuri.org/IBackupService/DeleteTempFilesResponse")]
        void DeleteTempFiles(string tempFolder);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/IsDatabaseInScheduledBackup", ReplyAction="http://tempuri.org/IBackupService/IsDatabaseInScheduledBackupResponse")]
        bool IsDatabaseInScheduledBackup(string serverName, string database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/AutoAddServerDatabase", ReplyAction="http://tempuri.org/IBackupService/AutoAddServerDatabaseResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CYDETOR.TelroNex.Tools.BackupServiceReference.DatabaseBackupInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CYDETOR.TelroNex.Tools.BackupServiceReference.CompressionMethod))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(byte[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] AutoAddServerDatabase(string serverName, string saPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/AddScheduledBackup", ReplyAction="http://tempuri.org/IBackupService/AddScheduledBackupResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CYDETOR.TelroNex.Tools.BackupServiceReference.DatabaseBackupInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CYDETOR.TelroNex.Tools.BackupServiceReference.CompressionMethod))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(byte[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(byte[]))]
        void AddScheduledBackup(string serverName, string database, string taskName, bool useServerPassword, string saPassword, string serverPort, string backupDir, string backupFileName, bool useBackupPassword, string backupPassword, string backupConfirmPassword, object backupDate, object backupTime, bool isRepeating, int repeatType, bool notifyOnFailed, bool notifyOnSuccess, string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/DeleteScheduledBackup", ReplyAction="http://tempuri.org/IBackupService/DeleteScheduledBackupResponse")]
        void DeleteScheduledBackup(string serverName, string database);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/ReceiveRestoreFile", ReplyAction="http://tempuri.org/IBackupService/ReceiveRestoreFileResponse")]
        string ReceiveRestoreFile(System.IO.Stream restoreStream);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackupService/Restore", ReplyAction="http://tempuri.org/IBackupService/RestoreResponse")]
        CYDETOR.TelroNex.Tools.BackupServiceReference.DatabaseBackupInfo Restore(string restoreTempFolder, string machineName, string username, string telronexUsername, string serverName, string saPassword, string database, string filePassword, bool fileUsePassword, string dbFolder);
    }
}
