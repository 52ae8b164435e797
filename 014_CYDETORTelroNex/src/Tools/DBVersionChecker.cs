using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.RegistryID;

namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// Checks an account book's database version against the one this program is built for
    /// (ApplicationVersion.DBVersion) when the book is opened, and runs the SQL scripts embedded
    /// in the program ("SQL.Name.SQL") that Startup and Management Studio apply one by one.
    /// Written from its callers (023 Startup, FormMain; 031 FormStudio) and its sibling in 016
    /// (MainEntry.RunEmbeddedDatabaseSchema).
    /// </summary>
    public static class DBVersionChecker
    {
        /// <summary>
        /// Set when opening the book changed its document numbering formats, so FormMain opens
        /// the numbering maintenance afterwards. No check here changes them.
        /// </summary>
        public static bool OpenDocNoFormatMaint;

        /// <summary>
        /// True when the book's database version is the program's. An older book (it needs the
        /// data upgrade) or a newer one (it needs a newer program) returns false, with a message
        /// when showMessage is set.
        /// </summary>
        public static bool CheckDBVersion(DBSetting dbSetting, bool showMessage)
        {
            string dbVersion = DBRegistry.Create(dbSetting).GetString(new DatabaseVersion());
            int compare = StringHelper.CompareVersionString(dbVersion, ApplicationVersion.DBVersion);
            if (compare == 0)
                return true;
            if (showMessage)
            {
                if (compare < 0)
                    AppMessage.ShowErrorMessage(string.Format("This account book's database version ({0}) is older than the version this program needs ({1}). Upgrade the account book first.", dbVersion, ApplicationVersion.DBVersion));
                else
                    AppMessage.ShowErrorMessage(string.Format("This account book's database version ({0}) is newer than this program's ({1}). Upgrade the program first.", dbVersion, ApplicationVersion.DBVersion));
            }
            return false;
        }

        /// <summary>
        /// The text of the script embedded as CYDETOR.TelroNex.{fileName}; AppException when the
        /// program holds no such script.
        /// </summary>
        public static string ReadEmbeddedDatabaseSchema(string fileName)
        {
            string resourceName = "CYDETOR.TelroNex." + fileName;
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                    throw new AppException(string.Format("Unable to get manifest resource {0}.", resourceName));
                using (StreamReader reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Runs one embedded script, batch by batch (batches end at a line holding only GO).
        /// A failure is shown and returns false, so the caller stops its upgrade steps.
        /// </summary>
        public static bool RunEmbeddedDatabaseSchema(DBSetting dbSetting, string fileName)
        {
            try
            {
                foreach (string batch in SplitBatches(ReadEmbeddedDatabaseSchema(fileName)))
                    dbSetting.ExecuteNonQuery(batch);
                return true;
            }
            catch (Exception e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);
                return false;
            }
        }

        /// <summary>
        /// Splits a script at its GO lines (any case, alone on the line); empty batches are dropped.
        /// </summary>
        public static string[] SplitBatches(string script)
        {
            string[] parts = Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            System.Collections.Generic.List<string> batches = new System.Collections.Generic.List<string>();
            foreach (string part in parts)
                if (part.Trim().Length > 0) batches.Add(part.Trim());
            return batches.ToArray();
        }
    }
}
