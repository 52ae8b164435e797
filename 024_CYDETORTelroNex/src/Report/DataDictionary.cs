/*
 * Builds and caches, once per connection string, a table that maps report field names to English
 * captions. The rows are the localized ReportColumnStringId entries, followed by user-defined
 * fields read from the UDF table. Callers get a copy of this table, so changes made by one report
 * data set do not reach the cached table or any other data set.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Report
{
    public class DataDictionary
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        private DataTable myDataDictionaryTable;

        internal DataDictionary(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Load();
        }

        #region Hashtable
        /// <summary>
        /// The cache is keyed by connection string, and the lookup and insert both run under
        /// SyncRoot, so concurrent callers for the same database get a single instance.
        /// </summary>
        private static System.Collections.Hashtable myHashTable = new System.Collections.Hashtable();
        public static DataDictionary GetOrCreate(DBSetting dbSetting)
        {
            lock (myHashTable.SyncRoot)
            {
                if (myHashTable.ContainsKey(dbSetting.ConnectionString))
                    return (DataDictionary)myHashTable[dbSetting.ConnectionString];

                DataDictionary dd = new DataDictionary(dbSetting);
                myHashTable.Add(dbSetting.ConnectionString, dd);
                return dd;
            }
        }
        #endregion

        public void Load()
        {
            SetupDefaultDataDictionary();
        }

        /// <summary>
        /// Returns a copy, which keeps the FieldName primary key, so callers can use Rows.Find and
        /// add their own rows without touching the cached table.
        /// </summary>
        public DataTable GetCopyOfDataDictionaryTable()
        {
            return myDataDictionaryTable.Copy();
        }

        //Default
        private static DataTable myDefaultDataDictionaryTable = null;

        /// <summary>
        /// The enum-based default table is static and built only on the first call; each instance
        /// then takes its own copy before UDF rows are appended, so one database's UDF captions
        /// never appear in another database's table.
        /// </summary>
        private void SetupDefaultDataDictionary()
        {
            if (myDefaultDataDictionaryTable == null)
            {
                myDefaultDataDictionaryTable = new DataTable();
                myDefaultDataDictionaryTable.Columns.Add("FieldName", typeof(string));
                myDefaultDataDictionaryTable.Columns.Add("English", typeof(string));

                foreach (ReportColumnStringId it in Enum.GetValues(typeof(ReportColumnStringId)))
                {
                    string display = CYDETOR.Localization.Localizer.GetString(it);
                    // Enum members whose localized text is empty are left out of the dictionary.
                    if (display.Length > 0)
                        myDefaultDataDictionaryTable.Rows.Add(new object[] { it.ToString(), display });
                }
                // FieldName becomes the primary key, which Rows.Find relies on; it also means
                // adding a row whose key already exists throws.
                myDefaultDataDictionaryTable.PrimaryKey = new DataColumn[] { myDefaultDataDictionaryTable.Columns["FieldName"] };
            }

            myDataDictionaryTable = myDefaultDataDictionaryTable.Copy();
            SetupUDFDataDictionary();
        }

        //UDF
        private void SetupUDFDataDictionary()
        {
            DataTable table = myDBSetting.GetDataTable("SELECT TableName, FieldName, Caption FROM UDF ORDER BY TableName, Seq", false);
            foreach (DataRow row in table.Rows)
            {
                string fieldSeriesTable = row["TableName"].ToString();
                string fieldName = "UDF_" + row["FieldName"].ToString();
                string caption = row["Caption"].ToString();

                // The key is the table name followed by "UDF_" and the field name: table "IV" with
                // field "Remark" and caption "Note" gives key "IVUDF_Remark" and text "_UDF: Note
                // (IV)".
                myDataDictionaryTable.Rows.Add(new object[] {
                    fieldSeriesTable + fieldName,
                    "_UDF: " + caption + " (" + fieldSeriesTable + ")"});
            }
        }
    }
}
