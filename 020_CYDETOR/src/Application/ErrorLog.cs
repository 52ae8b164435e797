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

        /// <summary>
        /// Mails the error log, attached, to the product's error-report address. The mail server
        /// and the address are settings of this machine (appSettings "ErrorReportSmtpServer" and
        /// "ErrorReportMailTo"); without them nothing is sent. A failure to send is only written
        /// to the log, so reporting an error never raises another.
        /// </summary>
        public static void EmailErrorLogToTelroNexError(string subject, string body)
        {
            string server = System.Configuration.ConfigurationManager.AppSettings["ErrorReportSmtpServer"];
            string mailTo = System.Configuration.ConfigurationManager.AppSettings["ErrorReportMailTo"];
            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(mailTo) || !File.Exists(FileName))
                return;
            try
            {
                using (System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage(mailTo, mailTo, subject, body))
                {
                    mail.Attachments.Add(new System.Net.Mail.Attachment(FileName));
                    using (System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(server))
                        client.Send(mail);
                }
            }
            catch (Exception ex)
            {
                WriteMessage("The error log could not be mailed: " + ex.Message);
            }
        }
    }
}
