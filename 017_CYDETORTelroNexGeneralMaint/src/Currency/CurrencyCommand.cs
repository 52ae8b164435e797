/*
 * Maintains currency master records: a factory picks a database-specific command, which loads a
 * currency row into a DataSet, wraps it in an entity and runs script hooks around creating, saving
 * and deleting it. Saving and deleting first run a Before hook that can stop the operation with an
 * error message or an abort flag. They then write to the database, log audit-trail and activity
 * entries, hand a data set to one shared AsyncDataSetUpdate, and finally run an After hook. The
 * entity owns the loaded DataSet and forwards every column change on its table to the script's
 * OnColumnChanged. Its Save goes back through the command that created it.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Utils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Settings;
using EXT = CYDETOR.TelroNex.GeneralMaint.GeneralMaintStringId;
namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
	public class CurrencyCommand
	{
        protected DBSetting myDBSetting;
        private string myDisplayName;
        /// <summary>
        /// Static, so one updater instance is shared by every command regardless of its DBSetting.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;


        /// <summary>
        /// The display name set here is the label used in the SQL subclass's duplicate-key and
        /// missing-master-data messages.
        /// </summary>
        internal CurrencyCommand()
        {
            myDisplayName = Localizer.GetString(BaseStringId.Code_CurrencyCode);
        }
		/// <summary>
		/// Only SQL servers get a command; for any other server type the DBSetting's throw method
		/// is called before the settings are assigned.
		/// </summary>
		public static CurrencyCommand Create(DBSetting dbSetting)
		{
            CurrencyCommand command = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                command = new CurrencyCommandSQL();
            }
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            command.myDBSetting = dbSetting;
            command.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            command.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return command;
		}

        /// <summary>
        /// Created on the first read and reused afterwards; save and delete pass their data sets to
        /// it after writing to the database.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string DisplayName { get { return myDisplayName; } }

        /// <summary>
        /// LoadData with an empty code loads only the schema in the SQL subclass, so the new row is
        /// the table's only row and its state is Added, which SaveCurrency later treats as a new
        /// record. The OnNewCurrency hook runs after the defaults are set and may overwrite them.
        /// </summary>
        public CurrencyEntity NewCurrency()
        {
            DataSet ds = LoadData("");
            DataRow row = ds.Tables[0].NewRow();
            row["CurrencyCode"] = "";
            row["BankBuyRate"] = 0.0;
            row["BankSellRate"] = 0.0;
            row["LastUpdate"] = 0;
            ds.Tables[0].Rows.Add(row);

            CurrencyEntity entity = new CurrencyEntity(this, ds);

            CurrencyEventArgs args = new CurrencyEventArgs(entity);
            entity.ScriptObject.RunMethod("OnNewCurrency", new Type[] { args.GetType() }, new object[] { args });

            return entity;
        }

        /// <summary>
        /// Returns null when no row matches, because the entity constructor reads row 0 and would
        /// fail on an empty table.
        /// </summary>
        public CurrencyEntity GetCurrency(string currencyCode)
        {
            DataSet ds = LoadData(currencyCode);
            if (ds.Tables[0].Rows.Count == 0)
                return null;

            CurrencyEntity entity = new CurrencyEntity(this, ds);
            // Writes the stored LastUpdate plus one, for example 5 becomes 6. This assignment also
            // fires OnColumnChanged. If the loaded row was unchanged, the write marks it Modified,
            // so a later save is logged as an edit.
            entity.SetLastUpdate();
            return entity;
        }

        /// <summary>
        /// Steps run in this order: a missing row throws, the BeforeDelete hook may veto, the row
        /// is deleted, the updater and logs are fed, and AfterDelete runs last.
        /// </summary>
        public void DeleteCurrency(string currencyCode)
        {
            DataSet ds = LoadData(currencyCode);
            if (ds.Tables[0].Rows.Count == 0)
                throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
                
            CurrencyEntity entity = new CurrencyEntity(this, ds);
            CurrencyBeforeDeleteEventArgs args = new CurrencyBeforeDeleteEventArgs(entity);
            entity.ScriptObject.RunMethod("BeforeDelete", new Type[] { args.GetType() }, new object[] { args });
            // A non-empty error message is checked before the abort flag, so the hook's message
            // wins when both are set; an abort alone throws with an empty message.
            if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(args.ErrorMessage);

            if (args.myAbort)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

            DeleteData(currencyCode);
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);

            // The audit detail comes from the loaded row, so for an unmodified row it lists every
            // column's value.
            AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete, Localizer.GetString(EXT.DeleteCurrencyMaintAuditTrail, currencyCode), 
                GenerateAuditTrailEventMessage(entity.Row));
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(EXT.DeletedCurrency, myUserAuthentication.LoginUserID, currencyCode), "");

            CurrencyEventArgs args2 = new CurrencyEventArgs(entity);
            entity.ScriptObject.RunMethod("AfterDelete", new Type[] { args2.GetType() }, new object[] { args2 });
        }

        /// <summary>
        /// The parameter is the entity being saved. A DBNull code converts to an empty string and
        /// is rejected here too.
        /// </summary>
        public void SaveCurrency(CurrencyEntity currencyCode)
        {
            if (currencyCode.CurrencyCode.ToString().Length == 0)
                throw new EmptyCurrencyException();             

            string currencyCodeText = currencyCode.CurrencyCode.ToString();
            // Any row state other than Modified, such as Added from NewCurrency, is logged as a
            // new currency.
            bool isEdit = currencyCode.Row.RowState == DataRowState.Modified;
            string auditMessage = "";
            if (isEdit)
            {
                // The original version is used so that renaming a currency logs the code it had
                // before the edit.
                currencyCodeText = currencyCode.Row["CurrencyCode", DataRowVersion.Original].ToString();
                // Built before the hook and SaveData run, so it reflects the changes as they stand
                // when the save is requested.
                auditMessage = GenerateAuditTrailEventMessage(currencyCode.Row);
            }

            // The audit and activity entries are written only after the data is saved, so none
            // are written when the hook rejects or aborts the save.
            CurrencyBeforeSaveEventArgs beforeSaveArgs = new CurrencyBeforeSaveEventArgs(currencyCode);
            currencyCode.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveArgs.GetType() }, new object[] { beforeSaveArgs });
            if (beforeSaveArgs.ErrorMessage != null && beforeSaveArgs.ErrorMessage.Length > 0)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(beforeSaveArgs.ErrorMessage);

            if (beforeSaveArgs.myAbort)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
                
            // The updater receives a copy taken before SaveData runs, carrying the row states and
            // values as they were at that point.
            DataSet originalDs = currencyCode.myDataSet.Copy();
            SaveData(currencyCode.myDataSet);

            if (isEdit)
            {
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit, Localizer.GetString(EXT.EditCurrencyMaintAuditTrail, currencyCodeText), 
                    auditMessage);
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(EXT.UpdatedCurrency, myUserAuthentication.LoginUserID, currencyCodeText), "");
            }
            else
            {
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.New, Localizer.GetString(EXT.NewCurrencyMaintAuditTrail, currencyCodeText), "");
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(EXT.CreatedCurrency, myUserAuthentication.LoginUserID, currencyCodeText), "");
            }

            DataSetUpdate.Update(myDBSetting, originalDs, AsyncDataSetUpdateAction.Update);

            CurrencyEventArgs args = new CurrencyEventArgs(currencyCode);
            currencyCode.ScriptObject.RunMethod("AfterSave", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Builds one line per column except LastUpdate. Known columns get localized labels
        /// (CurrencyWord2 reuses the CurrencyWord label plus " 2"), and unknown columns keep their
        /// raw names. For a Modified row, only columns whose values differ are listed as "label:
        /// old To new"; otherwise every column is listed as "label: value".
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder sbMessage = new StringBuilder();
            foreach (DataColumn col in row.Table.Columns)
            {
                if (col.ColumnName != "LastUpdate")
                {
                    string displayName;

                    if (col.ColumnName == "CurrencyCode")
                        displayName = Localizer.GetString(EXT.CurrencyCode);
                    else if (col.ColumnName == "CurrencyWord")
                        displayName = Localizer.GetString(EXT.CurrencyWord);
                    else if (col.ColumnName == "CurrencyWord2")
                        displayName = Localizer.GetString(EXT.CurrencyWord) + " 2";
                    else if (col.ColumnName == "CurrencySymbol")
                        displayName = Localizer.GetString(EXT.CurrencySymbol);
                    else if (col.ColumnName == "FCGainAccount")
                        displayName = Localizer.GetString(EXT.ExchangeGainAccount);
                    else if (col.ColumnName == "FCLossAccount")
                        displayName = Localizer.GetString(EXT.ExchangeLossAccount);
                    else if (col.ColumnName == "GainLossJournalType")
                        displayName = Localizer.GetString(EXT.ExchangeGainLossJournal);
                    else if (col.ColumnName == "BankBuyRate")
                        displayName = Localizer.GetString(EXT.BankBuyRate);
                    else if (col.ColumnName == "BankSellRate")
                        displayName = Localizer.GetString(EXT.BankSellRate);
                    else
                        displayName = col.ColumnName;

                    object originalValue = row[col, DataRowVersion.Original];
                    object newValue = row[col];
                    // Rates are formatted before comparing, so two rates that format to the same
                    // text count as unchanged and produce no audit line.
                    if (col.ColumnName == "BankBuyRate" || col.ColumnName == "BankSellRate")
                    {
                        if (originalValue != DBNull.Value)
                            originalValue = myDecimalSetting.FormatCurrencyRate(CYDETOR.Data.Convert.ToDecimal(originalValue));
                        if (newValue != DBNull.Value)
                            newValue = myDecimalSetting.FormatCurrencyRate(CYDETOR.Data.Convert.ToDecimal(newValue));
                    }

                    if (row.RowState == DataRowState.Modified)
                    {
                        if (!originalValue.Equals(newValue))
                            sbMessage.AppendLine(displayName + ": " + originalValue + " " + Localizer.GetString(EXT.To) + " " + newValue);
                    }
                    else
                        sbMessage.AppendLine(displayName + ": " + newValue);
                }
            }
            return sbMessage.ToString();
        }

        /// <summary>
        /// The base class loads and saves nothing; the SQL subclass supplies the real queries.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        protected virtual DataSet LoadData(string currencyCode)
        {
            return null;
        }

        protected virtual void SaveData(DataSet ds)
        {

        }

        protected virtual void DeleteData(string currencyCode)
        {

        }

        /// <summary>
        /// Nested so it can set the base's private display-name field and is created only through
        /// Create.
        /// </summary>
        public class CurrencyCommandSQL : CurrencyCommand
        {
            public override DataTable LoadBrowseTable()
            {
                return myDBSetting.GetDataTable("SELECT * FROM Currency", true);
            }

            protected override DataSet LoadData(string currencyCode)
            {
                DataSet ds = new DataSet();
                // An empty code loads the table schema with no rows, giving NewCurrency an empty
                // table to add to; any other code runs a parameterized lookup by CurrencyCode.
                if (currencyCode.Length == 0)
                    myDBSetting.LoadSchema(ds, "Currency", "SELECT * FROM Currency");
                else
                    myDBSetting.LoadDataSet(ds, "Currency", "SELECT * FROM Currency WHERE CurrencyCode=?", true, currencyCode);
                return ds;
            }

            /// <summary>
            /// Translates database errors into localized messages. A duplicate key names the code
            /// from the table's first row, and a concurrency conflict reports that the row was
            /// updated or deleted elsewhere.
            /// </summary>
            protected override void SaveData(DataSet ds)
            {
                DataTable dt = ds.Tables["Currency"];
                try
                {
                    myDBSetting.SimpleSaveDataTable(dt, "SELECT * FROM Currency");
                }
                catch (PrimaryKeyException ex)
                {
                    string currencyCode = dt.Rows[0]["CurrencyCode"].ToString();
                    throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, currencyCode), "", ex);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
                }
            }

            /// <summary>
            /// A MissingMasterDataException is reported with the display name of the dependent
            /// table from the exception, so the user sees which table still uses this currency.
            /// </summary>
            protected override void DeleteData(string currencyCode)
            {
                try
                {
                    myDBSetting.ExecuteNonQuery("DELETE FROM Currency WHERE CurrencyCode=?", currencyCode);
                }
                catch (DBConcurrencyException)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
                }
                catch (MissingMasterDataException ex)
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, myDisplayName, currencyCode, DataHelper.GetDisplayName(ex.DepentByTableName)));
                }
            }
         }
    }

    /// <summary>
    /// Exposes each currency column of the wrapped row as an untyped value. Reads and writes go
    /// straight to the row, so DBNull comes back as is, and every write raises the table's
    /// ColumnChanged event.
    /// </summary>
    public class CurrencyRecord : BaseRecord
    {
        internal CurrencyRecord(DataRow row)
            : base(row)
        { }

        public Object CurrencyCode
		{
			get { return myRow["CurrencyCode"]; }
			set { myRow["CurrencyCode"] = value; }
		}

		public Object CurrencyWord
		{
			get { return myRow["CurrencyWord"]; }
			set { myRow["CurrencyWord"] = value; }
		}

		public Object CurrencyWord2
		{
			get { return myRow["CurrencyWord2"]; }
			set { myRow["CurrencyWord2"] = value; }
		}

		public Object CurrencySymbol
		{
			get { return myRow["CurrencySymbol"]; }
			set { myRow["CurrencySymbol"] = value; }
		}

		public Object BankBuyRate
		{
			get { return myRow["BankBuyRate"]; }
			set { myRow["BankBuyRate"] = value; }
		}

		public Object BankSellRate
		{
			get { return myRow["BankSellRate"]; }
			set { myRow["BankSellRate"] = value; }
		}

		public Object FCGainAccount
		{
			get { return myRow["FCGainAccount"]; }
			set { myRow["FCGainAccount"] = value; }
		}

		public Object FCLossAccount
		{
			get { return myRow["FCLossAccount"]; }
			set { myRow["FCLossAccount"] = value; }
		}

		public Object GainLossJournalType
		{
			get { return myRow["GainLossJournalType"]; }
			set { myRow["GainLossJournalType"] = value; }
		}

    }

    /// <summary>
    /// Ties the row to its command, its DataSet and a "Currency" script object, so that hooks and
    /// saves go through the command that loaded it.
    /// </summary>
    public class CurrencyEntity : CurrencyRecord
    {
        CurrencyCommand myCommand;
        internal DataSet myDataSet;
        int myLastUpdate;
        internal ScriptObject myScriptObject;

        /// <summary>
        /// Wraps row 0 of the first table, so the data set must hold at least one row.
        /// </summary>
        public CurrencyEntity(CurrencyCommand cmd, DataSet ds)
            :base(ds.Tables[0].Rows[0])
        {
            myCommand = cmd;
            myDataSet = ds;
            myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "Currency");
            // LastUpdate is captured once here; SetLastUpdate always writes this captured value
            // plus one.
            myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);
            // Because of this subscription, every assignment to a column, including writes from
            // hooks and SetLastUpdate, runs the script's OnColumnChanged.
            CurrencyTable.ColumnChanged += new DataColumnChangeEventHandler(CurrencyTable_ColumnChanged);
        }

        /// <summary>
        /// Calling this twice writes the same value, for example 6 both times when 5 was loaded,
        /// because it does not reread the row.
        /// </summary>
        internal void SetLastUpdate()
        {
            myRow["LastUpdate"] = myLastUpdate + 1;
        }

        void CurrencyTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            CurrencyColumnChangedEventArgs args = new CurrencyColumnChangedEventArgs(e.Column.ColumnName, this);
            ScriptObject.RunMethod("OnColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        public void Save()
        {
            myCommand.SaveCurrency(this);
        }

        public DataTable CurrencyTable
        {
            get { return myDataSet.Tables[0]; }
        }

        public CurrencyCommand Command
        {
            get { return myCommand; }
        }

        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        /// <summary>
        /// True when the data set has any added, modified or deleted row, including a row just
        /// created by NewCurrency.
        /// </summary>
        public bool IsModified
        {
            get { return myDataSet.GetChanges() != null; }
        }

        public DataRow Row
        {
            get { return myRow; }
        }
    }

    /// <summary>
    /// Gives the script hooks the entity through its record view, together with the command's
    /// database settings.
    /// </summary>
    public class CurrencyEventArgs
    {
        protected CurrencyEntity myEntity;

        internal CurrencyEventArgs(CurrencyEntity entity)
        {
            myEntity = entity;
        }

        public CurrencyRecord MasterRecord
        {
            get { return myEntity; }
        }

        public DBSetting DBSetting
        {
            get { return myEntity.Command.DBSetting; }
        }
    }

    public class CurrencyColumnChangedEventArgs : CurrencyEventArgs
    {
        string myColumnName;

        internal CurrencyColumnChangedEventArgs(string columnName, CurrencyEntity entity)
            : base(entity)
        {
            myColumnName = columnName;
        }

        public string ChangedColumnName { get { return myColumnName; } }
    }

    /// <summary>
    /// SaveCurrency reads ErrorMessage and then the abort flag after the BeforeSave hook returns;
    /// leaving both at their defaults lets the save continue.
    /// </summary>
    public class CurrencyBeforeSaveEventArgs : CurrencyEventArgs
    {
        internal bool myAbort = false;
        string myErrorMessage = "";

        internal CurrencyBeforeSaveEventArgs(CurrencyEntity entity)
            : base(entity)
        {

        }
        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortSave()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// DeleteCurrency checks these in the same way as saving: a non-empty message throws with it,
    /// and AbortDelete alone throws with an empty message.
    /// </summary>
    public class CurrencyBeforeDeleteEventArgs : CurrencyEventArgs
    {
        internal bool myAbort = false;
        string myErrorMessage = "";

        internal CurrencyBeforeDeleteEventArgs(CurrencyEntity entity)
            : base(entity)
        {

        }
        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortDelete()
        {
            myAbort = true;
        }
    }

}
