/*
 * SQL Server implementation of the profile store: loads rows from ConsolidateProfile by account
 * book key and writes them back inside a transaction. When a profile is deleted, or an edited
 * profile uses the live database, each per-book table listed in DeleteAllTable is cleared for that
 * key in the same transaction, so the cleared rows and the profile change commit together or not
 * at all.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ConsolidateFR
{
	public class ConsolidateProfileSQL : ConsolidateProfile
	{
		#region Load

        public override DataTable LoadConsolidateProfile(long accountBookKey)
        {
            // NewProfile calls this with key -1 and adds its own row to the returned table.
            return this.myDBSetting.GetDataTable("SELECT * FROM ConsolidateProfile WHERE AccountBookKey=?", true, accountBookKey);
        }

        public override DataTable GetAllConsolidateProfile()
        {
            return this.myDBSetting.GetDataTable("SELECT * FROM ConsolidateProfile", true);
        }

		#endregion

		#region Save

        public override void SaveData(ConsolidateProfileEntity entity)
        {
            if (entity.Action == Action.New)
            {
                // The next key is the current maximum plus one, or 1 when the table is empty; for
                // example, existing keys 3 and 7 give 8, replacing the 99999999 placeholder set by
                // NewProfile.
                object maxKey = this.myDBSetting.ExecuteScalar("SELECT ISNULL(MAX(AccountBookKey),0)+1 FROM ConsolidateProfile");
                if (maxKey != null)
                {
                    entity.DataTableConsolidateProfile.Rows[0]["AccountBookKey"] = maxKey;
                }
            }
            try
            {
                using (DBSetting ts = this.myDBSetting.StartTransaction())
                {
                    ts.SimpleSaveDataTable(entity.DataTableConsolidateProfile, "SELECT * FROM ConsolidateProfile");
                    // Only an Edit with UseLiveDB true clears the per-book tables, after the
                    // profile row is saved and before Commit, so both steps share the transaction.
                    if (entity.Action == Action.Edit && CYDETOR.Data.Convert.TextToBoolean(entity.DataTableConsolidateProfile.Rows[0]["UseLiveDB"]))
                    {
                        this.DeleteAllTable(ts, CYDETOR.Data.Convert.ToInt64(entity.DataTableConsolidateProfile.Rows[0]["AccountBookKey"]));
                    }
                    ts.Commit();
                }
            }
            catch (DBConcurrencyException ex)
            {
                // A concurrency conflict from the table save is rethrown as a DataAccessException
                // with a localized message; other exceptions pass through unchanged.
                throw new DataAccessException(Localizer.GetString(BaseStringId.Fail_to_save_Fiscal_year), ex);
            }
        }
		#endregion

		#region Delete

		public override void DeleteData(long accountBookKey)
		{
			using (DBSetting dbSetting = this.myDBSetting.StartTransaction())
			{
                 // Dependent tables are cleared before the profile row itself, all inside one
                 // transaction committed at the end.
                 this.DeleteAllTable(dbSetting, accountBookKey);
                 dbSetting.ExecuteNonQuery("Delete FROM ConsolidateProfile WHERE AccountBookKey=?", accountBookKey);
				dbSetting.Commit();
			}
		}

        /// <summary>
        /// Deletes one account book's rows from each of these fourteen tables in the order listed;
        /// a table added here is cleared both by DeleteData and by live-database edits.
        /// </summary>
        private void DeleteAllTable(DBSetting newDBSetting, long accountBookKey)
        {
            this.DeleteTable(newDBSetting, "AccType", accountBookKey);
            this.DeleteTable(newDBSetting, "AccGroup", accountBookKey);
            this.DeleteTable(newDBSetting, "FiscalYear", accountBookKey);
            this.DeleteTable(newDBSetting, "GLMast", accountBookKey);
            this.DeleteTable(newDBSetting, "AssetLink", accountBookKey);
            this.DeleteTable(newDBSetting, "Dept", accountBookKey);
            this.DeleteTable(newDBSetting, "Project", accountBookKey);
            this.DeleteTable(newDBSetting, "Budget", accountBookKey);
            this.DeleteTable(newDBSetting, "BudgetPBalance", accountBookKey);
            this.DeleteTable(newDBSetting, "OBalance", accountBookKey);
            this.DeleteTable(newDBSetting, "PBalance", accountBookKey);
            this.DeleteTable(newDBSetting, "GLDTL", accountBookKey);
            this.DeleteTable(newDBSetting, "StockSet", accountBookKey);
            this.DeleteTable(newDBSetting, "StockPBalance", accountBookKey);
        }

        private void DeleteTable(DBSetting dbSetting, String tableName, long accountBookKey)
        {
            // The table name is placed into the SQL text itself, so it must be a fixed table name;
            // only the key is passed as a parameter.
            dbSetting.ExecuteNonQuery(String.Format("Delete FROM {0} WHERE AccountBookKey=?", tableName), accountBookKey);
        }

		#endregion
	}
}
