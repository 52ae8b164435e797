/*
 * Maintains currency exchange-rate rows (table CurrRate) keyed by currency code, from-date and
 * to-date. Create picks the SQL subclass and attaches the shared settings, and the public methods
 * build a CurrRateEntity over a DataSet and run script hooks on it (OnNewCurrRate,
 * BeforeSave/AfterSave, BeforeDelete/AfterDelete). The protected virtual data methods are
 * overridden by the nested SQL subclass to do the actual queries. Save and delete both go through
 * the script hook, then the database write, then the static DataSetUpdate notifier, then
 * audit-trail and activity logging, then the after-hook.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
    /// <summary>
    /// The base class does no data access itself; all storage goes through the overridable methods
    /// near the end, so an instance is meant to come from Create.
    /// </summary>
    public class CurrRateCommand 
    {
        protected DBSetting myDBSetting;
        private string myDisplayName;

        /// <summary>
        /// Static, so one notifier is shared by every command instance and database setting in the
        /// process; it is created on first use by DataSetUpdate.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;

        internal CurrRateCommand()
        {
            myDisplayName = Localizer.GetString(BaseStringId.Code_CurrencyRate);
        }

        /// <summary>
        /// Only DBServerType.SQL gets a command; for any other server type the setting's own
        /// not-supported method is called. The three settings are fetched per DBSetting here and
        /// are needed later by save-error messages, audit formatting and activity logs.
        /// </summary>
        public static CurrRateCommand Create(DBSetting dbSetting)
        {
            CurrRateCommand cmd = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                cmd = new CurrRateCommandSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            // The fields are set after construction because the subclass constructor takes no
            // arguments.
            cmd.myDBSetting = dbSetting;

            cmd.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            cmd.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            cmd.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);


            return cmd;
        }

        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }

        public DBSetting DBSetting { get { return myDBSetting; } }

        public string DisplayName { get { return myDisplayName; } }
        private GeneralSetting myGeneralSetting;
        public GeneralSetting GeneralSetting { get { return myGeneralSetting; } }
        protected DecimalSetting myDecimalSetting;


        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Loads only the table schema, with no rows, and adds a single row with blank code,
        /// today's date for both dates and zero rates, so the entity (which wraps row 0) has
        /// something to bind to. The OnNewCurrRate script can then change those defaults before the
        /// entity is returned.
        /// </summary>
        public CurrRateEntity NewCurrRate()
        {
            DataSet ds = LoadSchemaDataSet();
            DataRow row = ds.Tables[0].NewRow();
            row["CurrencyCode"] = "";
            row["FromDate"] = DateTime.Today.Date;
            row["ToDate"] = DateTime.Today.Date;
            row["BankBuyRate"] = 0.0;
            row["BankSellRate"] = 0.0;
            ds.Tables[0].Rows.Add(row);
            CurrRateEntity newCurrRate = new CurrRateEntity(this, ds);

            CurrRateEventArgs e = new CurrRateEventArgs(newCurrRate);
            newCurrRate.ScriptObject.RunMethod("OnNewCurrRate", new Type[] { e.GetType() }, new object[] { e });
            return newCurrRate;
        }

        /// <summary>
        /// Returns null when no row matches the exact code and date pair; both dates are part of
        /// the lookup key, not a range filter.
        /// </summary>
        public CurrRateEntity GetCurrRate(string currRateCode, DateTime fromDate, DateTime toDate)
        {
            DataSet ds = LoadData(currRateCode, fromDate, toDate);
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            return new CurrRateEntity(this, ds);
        }

        /// <summary>
        /// The row is loaded first so the BeforeDelete script, the audit message and AfterDelete
        /// all see its values even after the database row is gone. A missing row raises the "row
        /// was deleted" error instead of silently doing nothing.
        /// </summary>
        public void DeleteCurrRate(string currRateCode, DateTime fromDate, DateTime toDate)
        {
            DataSet ds = LoadData(currRateCode, fromDate, toDate);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));

            CurrRateEntity currRateEntity = new CurrRateEntity(this, ds);

            CurrRateBeforeDeleteEventArgs e = new CurrRateBeforeDeleteEventArgs(currRateEntity);
            currRateEntity.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });

            // A non-empty ErrorMessage from the script stops the delete with that text;
            // AbortDelete stops it with an empty message. Either way nothing has been written yet.
            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                throw new StandardApplicationException (e.ErrorMessage);
            if (e.myAbort)
                throw new StandardApplicationException ("");

            DeleteData(currRateCode, fromDate, toDate);
            // The in-memory DataSet, still holding the deleted row's values, is passed to the
            // shared notifier with the Delete action after the database delete succeeds.
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);

            // The row here is unchanged from the load, so the audit message lists every column's
            // current value rather than a diff.
            AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteCurrencyRateMaintAuditTrail, currRateCode), GenerateAuditTrailEventMessage(currRateEntity.Row));
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedCurrencyRate, myUserAuthentication.LoginUserID, currRateCode), "");
            CurrRateEventArgs e2 = new CurrRateEventArgs(currRateEntity);
            currRateEntity.ScriptObject.RunMethod("AfterDelete", new Type[] { e2.GetType() }, new object[] { e2 });
        }

        /// <summary>
        /// Despite its name the parameter is the whole entity. Checks run before any script: a
        /// blank currency code, or a from-date later than the to-date (e.g. 10 March to 5 March),
        /// throws before BeforeSave runs; equal dates are allowed.
        /// </summary>
        public void SaveCurrRate(CurrRateEntity currRateCode)
        {
            if (currRateCode.CurrencyCode.ToString().Length == 0)
                throw new EmptyCurrRateException();

            string currCode = currRateCode.CurrencyCode.ToString();
            DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(currRateCode.FromDate);
            DateTime toDate = CYDETOR.Data.Convert.ToDateTime(currRateCode.ToDate);
            if (fromDate > toDate)
                throw new GreaterFromDateException();

            // BeforeSave event
            CurrRateBeforeSaveEventArgs e = new CurrRateBeforeSaveEventArgs(currRateCode);
            currRateCode.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                throw new StandardApplicationException(e.ErrorMessage);
            if (e.myAbort)
                throw new StandardApplicationException("");

            // The copy is taken before SaveData so it keeps the row state and original values as
            // they were before saving; the branch below and the notifier read those, not the live
            // DataSet.
            DataSet dsCurrRateCode = currRateCode.myDataSet.Copy();
            SaveData(currRateCode.myDataSet);

            DataRow savedRow = dsCurrRateCode.Tables[0].Rows[0];
            // A Modified row is reported as an edit, using the original key values in the
            // messages, so if the code was changed from USD to EUR the log names USD. Any other
            // state (normally Added from NewCurrRate) is logged as a new record with the current
            // code and no field list.
            if (savedRow.RowState == DataRowState.Modified)
            {
                currCode = savedRow["CurrencyCode", DataRowVersion.Original].ToString();
                fromDate = CYDETOR.Data.Convert.ToDateTime(savedRow["FromDate", DataRowVersion.Original]);
                toDate = CYDETOR.Data.Convert.ToDateTime(savedRow["ToDate", DataRowVersion.Original]);
                
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditCurrencyRateMaintAuditTrail, currCode), GenerateAuditTrailEventMessage(savedRow));
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedCurrencyRate, myUserAuthentication.LoginUserID, currCode), "");

            }
            else
            {
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewCurrencyRateMaintAuditTrail, currCode), "");
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedCurrencyRate, myUserAuthentication.LoginUserID, currCode), "");
            }
            DataSetUpdate.Update(myDBSetting, dsCurrRateCode, AsyncDataSetUpdateAction.Update);

            // AfterSave event
            CurrRateEventArgs e2 = new CurrRateEventArgs(currRateCode);
            currRateCode.ScriptObject.RunMethod("AfterSave", new Type[] { e2.GetType() }, new object[] { e2 });
        }

        /// <summary>
        /// Builds one line per column. For a modified row only columns whose value changed appear,
        /// as "title: old To new" (the word To localized). For any other row every column appears
        /// as "title: value". Known columns get localized titles and others use the raw column
        /// name.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            System.Text.StringBuilder message = new System.Text.StringBuilder();
            foreach (DataColumn column in row.Table.Columns)
            {
                string fieldTitle;
                if (column.ColumnName == "CurrencyCode")
                    fieldTitle = Localizer.GetString(GeneralMaintStringId.CurrencyCode);
                else if (column.ColumnName == "FromDate")
                    fieldTitle = Localizer.GetString(GeneralMaintStringId.FromDate);
                else if (column.ColumnName == "ToDate")
                    fieldTitle = Localizer.GetString(GeneralMaintStringId.ToDate);
                else if (column.ColumnName == "BankBuyRate")
                    fieldTitle = Localizer.GetString(GeneralMaintStringId.BankBuyRate);
                else if (column.ColumnName == "BankSellRate")
                    fieldTitle = Localizer.GetString(GeneralMaintStringId.BankSellRate);
                
                else
                    fieldTitle = column.ColumnName;


                // Reads the Original version, so the row must have one; rows loaded from the
                // database or edited after loading do.
                object originalValue = row[column, DataRowVersion.Original];
                object currentValue = row[column];
                // Dates and rates are formatted through the general and decimal settings before
                // comparing, so a change is reported only if the formatted text differs, e.g.
                // 1.23450 and 1.2345 formatting the same counts as unchanged. DBNull values are
                // left as they are.
                if (column.ColumnName == "FromDate" || column.ColumnName == "ToDate")
                {
                    if (originalValue != DBNull.Value)
                        originalValue = myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(originalValue));
                    if (currentValue != DBNull.Value)
                        currentValue = myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(currentValue));
                }

                // BankBuyRate, BankSellRate
                else if (column.ColumnName == "BankBuyRate" || column.ColumnName == "BankSellRate")
                {
                    if (originalValue != DBNull.Value)
                        originalValue = myDecimalSetting.FormatCurrencyRate(CYDETOR.Data.Convert.ToDecimal(originalValue));
                    if (currentValue != DBNull.Value)
                        currentValue = myDecimalSetting.FormatCurrencyRate(CYDETOR.Data.Convert.ToDecimal(currentValue));
                }

                if (row.RowState == DataRowState.Modified)
                {
                    if (!originalValue.Equals(currentValue))
                        message.AppendLine(fieldTitle + ": " + originalValue + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + currentValue);
                }
                else
                    message.AppendLine(fieldTitle + ": " + currentValue);
            }
            return message.ToString();
        }

        // Virtual methods

        public virtual DataTable LoadBrowseTable(string currRateCode)
        {
            return null;
        }

        protected virtual DataSet LoadSchemaDataSet()
        {
            return null;
        }

        protected virtual DataSet LoadData(string currRateCode, DateTime fromDate, DateTime toDate)
        {
            return null;
        }

        protected virtual void SaveData(DataSet ds)
        {
        }

        protected virtual void DeleteData(string currRateCode, DateTime fromDate, DateTime toDate)
        {
        }
        /// <summary>
        /// SQL implementation; every query uses positional ? parameters passed after the SQL text.
        /// </summary>
        public class CurrRateCommandSQL : CurrRateCommand
        {
            public override DataTable LoadBrowseTable(string currRateCode)
            {
                // An empty code returns the whole CurrRate table; otherwise all date ranges for
                // that one currency.
                if (currRateCode.Length == 0)
                    return myDBSetting.GetDataTable("SELECT * FROM CurrRate", true);
                else
                    return myDBSetting.GetDataTable("SELECT * FROM CurrRate WHERE CurrencyCode=?", true, currRateCode);
            }

            protected override DataSet LoadSchemaDataSet()
            {
                DataSet ds = new DataSet();
                myDBSetting.LoadSchema(ds, "CurrRate", "SELECT * FROM CurrRate");
                return ds;
            }

            protected override DataSet LoadData(string currRateCode, DateTime fromDate, DateTime toDate)
            {
                DataSet ds = new DataSet();                
                // Selects by the full three-part key, so at most the rows for that exact code and
                // date pair are loaded into table "CurrRate".
                myDBSetting.LoadDataSet(ds, "CurrRate", "SELECT * FROM CurrRate WHERE CurrencyCode=? AND FromDate=? AND ToDate=?", true, currRateCode, fromDate, toDate);
                return ds;
            }

            /// <summary>
            /// The key values are read before saving so they can be put into the error messages.
            /// Driver exceptions are turned into localized ones: a duplicate key names the code and
            /// formatted dates, a missing master names the dependent table's display name, and a
            /// concurrency conflict reports that the row was changed or deleted by someone else.
            /// </summary>
            protected override void SaveData(DataSet ds)
            {
                DataTable dtCurrRateCode = ds.Tables["CurrRate"];
                string currCode = dtCurrRateCode.Rows[0]["CurrencyCode"].ToString();
                DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(dtCurrRateCode.Rows[0]["FromDate"]);
                DateTime toDate = CYDETOR.Data.Convert.ToDateTime(dtCurrRateCode.Rows[0]["ToDate"]);
                try
                {
                    myDBSetting.SimpleSaveDataTable(dtCurrRateCode, "SELECT * FROM CurrRate");
                }
                catch (PrimaryKeyException err)
                {
                    throw new PrimaryKeyException(Localizer.GetString(CurrRateString.ErrorDuplicateMasterDataCurrRate, myDisplayName, currCode, myGeneralSetting.FormatDate(fromDate), myGeneralSetting.FormatDate(toDate)), "", err);
                }
                catch (MissingMasterDataException err)
                {
                    throw new StandardApplicationException(Localizer.GetString(CurrRateString.ErrorMissingMasterData, myDisplayName, currCode, DataHelper.GetDisplayName(err.DepentByTableName)));
                }
                catch (DBConcurrencyException err)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), err);
                }
            }

            protected override void DeleteData(string currRateCode, DateTime fromDate, DateTime toDate)
            {
                try
                {
                    myDBSetting.ExecuteNonQuery("DELETE FROM CurrRate WHERE CurrencyCode=? AND FromDate=? AND ToDate=?", currRateCode, fromDate, toDate);
                }
                catch (DBConcurrencyException err)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted), err);
                }
            }
        }
    }
}
