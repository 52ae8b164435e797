using System;
using System.IO;
using System.Text;

namespace CYDETOR.Application
{
    /// <summary>
    /// Appends time-stamped entries to the error log file in the user's data folder.
    /// </summary>
    public static class ErrorLog
    {
        private static object mySyncObject = new object();

        public static string FileName
        {
            get { return Path.Combine(PathHelper.ApplicationDataPath, "ErrorLog.txt"); }
        }

        public static void WriteMessage(string message)
        {
            lock (mySyncObject)
                File.AppendAllText(FileName, string.Format("[{0:yyyy-MM-dd HH:mm:ss}] {1}{2}", DateTime.Now, message, Environment.NewLine));
        }

        public static void WriteStrings(StringBuilder sb)
        {
            WriteMessage(sb.ToString());
        }

        public static void WriteUpgradeLicenseError(string message)
        {
            WriteMessage(message);
        }
    }
}
