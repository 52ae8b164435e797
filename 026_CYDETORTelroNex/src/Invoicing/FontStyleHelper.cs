/*
 * Keeps font style rows in an in-memory table keyed by style name, loaded from the database by a
 * subclass chosen for the server type. Create picks the subclass, assigns the setting and then
 * calls Load, so lookups work as soon as it returns. Every lookup and Delete goes through
 * Rows.Find, which depends on the primary key that the SQL Load sets. Edits and deletions stay in
 * the table until Save writes them back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    public class FontStyleHelper
    {
        protected DBSetting myDBSetting;
        protected DataTable myFontStyleTable;
        protected const string LoadFontStyleSQL = "SELECT * FROM FontStyle";

        internal FontStyleHelper()
        {
            myFontStyleTable = new DataTable();
        }

        public static FontStyleHelper Create(DBSetting dbSetting)
        {
            // Only the SQL server type yields a helper; any other type goes to the setting's
            // unsupported-type method.
            FontStyleHelper helper = null;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    helper = new FontStyleHelperSQL();
                    break;

                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }
            // The setting must be assigned before Load, because Load reads from it.
            helper.myDBSetting = dbSetting;
            helper.Load();
            return helper;
        }

        public DataTable FontStyleTable
        {
            get { return myFontStyleTable; }
        }

        protected virtual void Load() { }

        public void Refresh()
        {
            Load();
        }

        public virtual void Save() { }

        public void Delete(string fontStyle)
        {
            // A style with no matching key is ignored; a found row is only marked deleted until
            // Save runs.
            DataRow foundRow = myFontStyleTable.Rows.Find(fontStyle);
            if (foundRow != null)
                foundRow.Delete();
        }

        /// <summary>
        /// Unlike GetFontStyleObject, which returns null, a missing style here throws.
        /// </summary>
        public decimal GetFontSize(string fontStyle)
        {
            DataRow foundRow = myFontStyleTable.Rows.Find(fontStyle);
            if (foundRow != null)
                return CYDETOR.Data.Convert.ToDecimal(foundRow["FontSize"]);
            else
                throw new FontStyleNotFoundException();
        }

        public FontStyleObject GetFontStyleObject(string fontStyle)
        {
            DataRow foundRow = myFontStyleTable.Rows.Find(fontStyle);
            if (foundRow != null)
                return new FontStyleObject(foundRow);
            else
                return null;
        }
    }

    public class FontStyleHelperSQL : FontStyleHelper
    {
        internal FontStyleHelperSQL()
        {
        }

        protected override void Load()
        {
            // Clearing first keeps Refresh from adding a second copy of each row.
            myFontStyleTable.Clear();
            myDBSetting.LoadDataTable(myFontStyleTable, LoadFontStyleSQL, false);
            // A key is set only when the load supplied none, so Find can match on FontStyle.
            if (myFontStyleTable.PrimaryKey.Length == 0)
                myFontStyleTable.PrimaryKey = new DataColumn[] { myFontStyleTable.Columns["FontStyle"] };
        }

        public override void Save()
        {
            // Saves pending changes using the same select text that loaded the table.
            myDBSetting.SimpleSaveDataTable(myFontStyleTable, LoadFontStyleSQL);
        }
    }
}
