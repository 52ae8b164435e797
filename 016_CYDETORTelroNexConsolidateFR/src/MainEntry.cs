/*
 * Starts the application by preparing the consolidation database on the SQL Server instance named
 * in App.config, then asks the user to log in and opens the main menu. When the database is
 * missing, it is created and given its base schema from the embedded Consolidate.SQL, and it is
 * dropped again if that script fails. The three numbered scripts then run on every start, whether
 * the database is new or old. Scripts are read from resources embedded in this assembly by
 * ReadEmbeddedDatabaseSchema and run by RunEmbeddedDatabaseSchema, which reports a failing script
 * and returns false.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.MainEntry;
using CYDETOR.XtraUtils;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.TelroNex.GL.FinancialReport;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    static class MainEntry
    {
        /// <summary>
        /// Used to test for, create and drop the database and as the database of every later
        /// connection; it is also concatenated into the DROP statement.
        /// </summary>
        public const string ConsolidateDatabaseName = "TELRONEX_CONSOLIDATE";

        /// <summary>SQL Server instance and sa password of the consolidation database (App.config).</summary>
        private static readonly string ServerName = System.Configuration.ConfigurationManager.AppSettings["ConsolidateServer"];
        /// <summary>
        /// Both settings are read once, when the class is first used; a key absent from App.config
        /// gives null.
        /// </summary>
        private static readonly string ServerPassword = System.Configuration.ConfigurationManager.AppSettings["ConsolidatePassword"];

        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // The OEM and the application's setup come first: the messages below need them.
            Startup.Default.Initialize();

            DBSetting dbSetting ;
            // This first connection names no database, since the consolidation database may not
            // exist yet.
            dbSetting = new DBSetting(DBServerType.MSSQL2005, ServerName, "sa", ServerPassword, "", false);
            DBUtils dbUtils = DBUtils.Create(dbSetting);
            try
            {
                //create server resources
                if (!dbUtils.IsDatabaseExists(ConsolidateDatabaseName))
                {
                    dbUtils.CreateDatabase(MainEntry.ConsolidateDatabaseName, "");

                    dbSetting = new DBSetting(DBServerType.MSSQL2005, ServerName, "sa", ServerPassword, MainEntry.ConsolidateDatabaseName);
                    if (!RunEmbeddedDatabaseSchema(dbSetting, "Consolidate.SQL"))
                    {
                        // Remove the incomplete database so the base schema runs again on the next start.
                        dbUtils.ExecuteDDLText("ALTER DATABASE " + MainEntry.ConsolidateDatabaseName + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE " + MainEntry.ConsolidateDatabaseName);
                        return;
                    }
                }

                // Rebuilt so that both the new-database path and the existing-database path go on
                // with a connection to the consolidation database; this same setting is later
                // handed to FormMainMenu.
                dbSetting = new DBSetting(DBServerType.MSSQL2005, ServerName, "sa", ServerPassword, MainEntry.ConsolidateDatabaseName);
                // Results are not checked: a failing script shows its error and startup goes on to
                // the next script.
                RunEmbeddedDatabaseSchema(dbSetting, "Consolidate-1.SQL");
                RunEmbeddedDatabaseSchema(dbSetting, "Consolidate-2.SQL");
                RunEmbeddedDatabaseSchema(dbSetting, "Consolidate-3.SQL");

            }
            catch (DataAccessException)
            {
                // A server that cannot be reached ends the program before the login.
                AppMessage.ShowErrorMessage(Localizer.GetString(CYDETORStringId.Message_UnableToAccessDBServer));
                return;
            }

            // A null login result ends the program without showing the main menu.
            DBSetting loginDB = Startup.Default.SubProjectStartupWithLogin("", Localizer.GetString(FinancialReportStringId.Title));
            if (loginDB != null)
            {
                System.Windows.Forms.Application.Run(new FormMainMenu(dbSetting, loginDB));
            }


        }


        public static string ReadEmbeddedDatabaseSchema(string fileName)
        {
            string databaseSchemaText = "";

            // Get current Assembly refernce
            Assembly currentAssembly = Assembly.GetExecutingAssembly();

            // Retrieve resource stream from embedded file
            string resourceName = "CYDETOR.TelroNex.ConsolidateFR." + fileName;
            // The resource name is the namespace prefix plus the file name, so Consolidate-1.SQL
            // is looked up as CYDETOR.TelroNex.ConsolidateFR.Consolidate-1.SQL; an unknown name
            // makes GetManifestResourceStream return null, which becomes an AppException here.
            using (System.IO.Stream DatabaseSeStream = currentAssembly.GetManifestResourceStream(resourceName))
            {
                if (DatabaseSeStream == null)
                    throw new AppException(string.Format("Unable to get manifest resource {0}.", resourceName));

                // Turn embedded file into a string for processing it
                using (System.IO.StreamReader databaseSeStreamReader = new System.IO.StreamReader(DatabaseSeStream))
                    databaseSchemaText = databaseSeStreamReader.ReadToEnd();
            }

            return databaseSchemaText;
        }

        public static bool RunEmbeddedDatabaseSchema(CYDETOR.Data.DBSetting dbSetting, string fileName)
        {
            // The read is outside the try, so an AppException for a missing resource reaches the
            // caller instead of becoming a false result.
            string databaseSchemaText = ReadEmbeddedDatabaseSchema(fileName);
            try
            {
                DBUtils.Create(dbSetting).ExecuteDDLText(databaseSchemaText);
                return true;
            }
            catch (AppException e)
            {
                // Shows the error and returns false instead of rethrowing, leaving the caller to
                // decide whether to stop.
                AppMessage.ShowErrorMessage(null, e.Message);
                return false;
		    }
        }

    }
}
