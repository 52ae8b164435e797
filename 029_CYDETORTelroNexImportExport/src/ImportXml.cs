/*
 * Imports an XML file into the accounting database from the command line. Main parses the
 * arguments, reads the database connection settings from the application config, starts the
 * subsystem with those settings, logs in, and passes the file to XMLConverter. It then prints the
 * paths of any log files the import produced. Argument and config problems are reported before
 * anything is started and return -1, an exception returns 1, and every other path returns 0. The
 * enum supplies the localizable message ids, with default texts, for the console output.
 */
using System;

namespace CYDETOR.TelroNex.ImportExport
{
    public class ImportXml
    {
        /// <summary>
        /// Built once in Main from the config values and shared by startup, authentication and the
        /// converter.
        /// </summary>
        private static CYDETOR.Data.DBSetting myDBSetting;

        private static int Main(string[] args)
        {
            string Filename = "";
            string LogFileFolder = "";
            string UserID = "";
            string Password = "";
            string ErrorLogFileName = "";
            string WarningLogFileName = "";
            int i = 0;

            while (i < args.Length)
            {
                // A trailing "-l", "-e" or "-w" with no value is skipped rather than taken as the file
                // name, user ID or password.
                if (args[i] == "-l")
                {
                    if (i + 1 < args.Length)
                    {
                        LogFileFolder = args[i + 1];
                        i += 2;
                    }
                    else
                        i++;
                }
                else if (args[i] == "-e")
                {
                    if (i + 1 < args.Length)
                    {
                        ErrorLogFileName = args[i + 1];
                        i += 2;
                    }
                    else
                        i++;
                }
                else if (args[i] == "-w")
                {
                    if (i + 1 < args.Length)
                    {
                        WarningLogFileName = args[i + 1];
                        i += 2;
                    }
                    else
                        i++;
                }
                else
                {
                    // Positional values fill file name, user ID and password in that order, and
                    // flags may sit between them. The loop stops at the password, so anything
                    // after it, flags included, is ignored. An empty argument leaves its slot
                    // empty, so the next positional value fills the same slot.
                    if (Filename.Length == 0)
                        Filename = args[i];
                    else if (UserID.Length == 0)
                        UserID = args[i];
                    else
                    {
                        Password = args[i];
                        break;
                    }
                    i++;
                }
            }

            // All three positional values are required; without them only the usage text is
            // printed.
            if (Filename.Length == 0 || UserID.Length == 0 || Password.Length == 0)
            {
                Console.WriteLine("TelroNex Accounting Import Third Party Xml Console Application 1.0 Copyright 2008-2017 (c) Contoso Software Ltd.");
                Console.WriteLine("Syntax: ImportXml [-l LogFileFolder] [-e ErrorLogFilename] [-w WarningLogFilename] xmlFilename userID password");
                Console.WriteLine("        xmlFilename: The full path of the xml file.");
                Console.WriteLine("        userID     : The user ID to login to TelroNex Accounting.");
                Console.WriteLine("        password   : The password of the user to login to TelroNex Accounting.");
                Console.WriteLine("        LogFileFolder: Optional log file folder.");
                Console.WriteLine("        ErrorLogFilename: Optional error log file name.");
                Console.WriteLine("        WarningLogFilename: Optional warning log file name.");
                return -1;
            }

            // Missing config keys are collected here rather than reported one at a time, so a
            // single run lists every gap.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string ServerName = "";
            string DBUserName = "";
            string DBPassword = "";
            string DatabaseName = "";

            // Trim is used only for the emptiness check; the stored value is the untrimmed
            // setting.
            if ((System.Configuration.ConfigurationManager.AppSettings["ServerName"] ?? "").Trim().Length == 0)
                sb.AppendLine("Missing 'ServerName' in config file.");
            else
                ServerName = System.Configuration.ConfigurationManager.AppSettings["ServerName"];

            if ((System.Configuration.ConfigurationManager.AppSettings["DBUserName"] ?? "").Trim().Length == 0)
                sb.AppendLine("Missing 'DBUserName' in config file.");
            else
                DBUserName = System.Configuration.ConfigurationManager.AppSettings["DBUserName"];

            // This compares the raw setting, so a blank password is accepted only when DBUserName
            // is exactly "sa". If DBUserName is absent, null is not "sa" and the password is
            // required.
            if (System.Configuration.ConfigurationManager.AppSettings["DBUserName"] != "sa" && (System.Configuration.ConfigurationManager.AppSettings["DBPassword"] ?? "").Trim().Length == 0)
                sb.AppendLine("Missing 'DBPassword' in config file.");
            else
            {
                DBPassword = System.Configuration.ConfigurationManager.AppSettings["DBPassword"] ?? "";
                // A blank password that was allowed through (user "sa") is replaced by a fixed
                // default value.
                if (DBPassword.Trim().Length == 0)
                    DBPassword = "<DEFAULT_DB_PASSWORD>";
            }

            if ((System.Configuration.ConfigurationManager.AppSettings["DatabaseName"] ?? "").Trim().Length == 0)
                sb.AppendLine("Missing 'DatabaseName' in config file.");
            else
                DatabaseName = System.Configuration.ConfigurationManager.AppSettings["DatabaseName"];

            string t = sb.ToString();
            if (t.Length > 0)
            {
                Console.WriteLine("TelroNex Accounting Import Third Party Xml Console Application 1.0 Copyright 2008-2017 (c) Contoso Software Ltd.");
                Console.WriteLine("Either there is no config file provided or incomplete config file.");
                Console.WriteLine("The following are missing parts.");
                Console.Write(t);
                return -1;
            }

            try
            {
                // The server type is fixed at SQL2000 whatever the config says.
                myDBSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.SQL2000, ServerName, DBUserName, DBPassword, DatabaseName);
                // Startup must run before login and import. Because it is inside the try block,
                // the finally clause calls Shutdown even if startup itself throws.
                CYDETOR.TelroNex.MainEntry.Startup.Default.SubProjectStartup(myDBSetting);

                if (CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).Login(UserID, Password))
                {
                    CYDETOR.TelroNex.ImportExport.Xml.XMLConverter xmlConverter = new CYDETOR.TelroNex.ImportExport.Xml.XMLConverter(myDBSetting);

                    Console.WriteLine(CYDETOR.Localization.Localizer.GetString(ImportXMLStringId.ImportingData));
                    // The log file name properties below are read only after the import, so they
                    // reflect what this import wrote.
                    xmlConverter.ConsoleImport3rdXML(Filename, LogFileFolder, ErrorLogFileName, WarningLogFileName);
                    
                    // Each entry starts with a newline, so the message's {0} places every path on
                    // its own line. For example, a log file plus an error log gives "...log file
                    // at:\nLog File: a\nError Log File: b.".
                    string files = "";
                    if (xmlConverter.LogFileName.Length != 0)
                        files += "\nLog File: " + xmlConverter.LogFileName;

                    if (xmlConverter.ChangeDocNoLogFileName.Length != 0)
                        files += "\nChange Doc No Log File: " + xmlConverter.ChangeDocNoLogFileName;

                    if (xmlConverter.ErrorLogFileName.Length != 0)
                        files += "\nError Log File: " + xmlConverter.ErrorLogFileName;

                    if (xmlConverter.WarningLogFileName.Length != 0)
                        files += "\nWarning Log File: " + xmlConverter.WarningLogFileName;

                    if (files.Length != 0)
                        Console.WriteLine(CYDETOR.Localization.Localizer.GetString(ImportXMLStringId.EndOfTheImportProcessWithLogFile, files));
                    else
                        Console.WriteLine(CYDETOR.Localization.Localizer.GetString(ImportXMLStringId.EndOfTheImportProcess));
                }
                else
                    Console.WriteLine(CYDETOR.Localization.Localizer.GetString(ImportXMLStringId.LoginFails));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // The finally clause still runs Shutdown before this value is returned.
                return 1;
            }
            finally
            {
                CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();
            }

            return 0;
        }
    }

    /// <summary>
    /// The ids are passed to Localizer.GetString; each DefaultString holds the text for its id.
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum ImportXMLStringId
    {
        [CYDETOR.Localization.DefaultString("Importing data...")]
        ImportingData,
        [CYDETOR.Localization.DefaultString("End of the import process.")]
        EndOfTheImportProcess,
        /// <summary>
        /// The one argument is the newline-separated list of log file paths built in Main.
        /// </summary>
        [CYDETOR.Localization.DefaultString("End of the import process, you may read the log file at:{0}.")]
        EndOfTheImportProcessWithLogFile,
        [CYDETOR.Localization.DefaultString("Login fails.")]
        LoginFails
    }
}
