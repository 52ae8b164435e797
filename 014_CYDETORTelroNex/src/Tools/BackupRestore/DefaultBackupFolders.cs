/*
 * Holds backup settings as public fields with no logic: archive and password flags, compression,
 * timeout, buffer size, three backup folders, server and client paths, the WinRAR directory and a
 * temporary folder.
 */
using System;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;
namespace CYDETOR.TelroNex.Tools.BackupRestore
{
    /// <summary>
    /// Marked serializable so the settings object can be persisted as a unit; fields not set stay
    /// null for strings and zero for numbers.
    /// </summary>
    [Serializable()]
    public class DefaultBackupFolders
    {
        public bool IsRAR = false;
        public bool IsUsePassword = false;
        public int CompressionLevel;
        public int TimeOut;
        public int BufferSize;
        public string BackupFolder1;
        public string BackupFolder2;
        public string BackupFolder3;
        public string ServerBackupDirectory;
        public string ClienBackupNetworkPath;
        public string WinRarDirectory;
        public string TemporaryFolder;
    }
}
