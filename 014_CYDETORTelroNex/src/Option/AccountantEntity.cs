/*
 * Wraps one accountant row as a record with typed properties, plus a separate scheduler-rule table
 * that is stored as serialized bytes in the row's SchedulerData column. The record deserializes
 * that table when it is built, and falls back to an empty table with the standard columns. It
 * writes the table back only when StoreSchedulerTableInData is called, which the command's save
 * does. The entity adds the owning command, the whole DataSet and an optional script object. The
 * event-args classes pass the entity to user scripts, and the before-save and before-delete
 * variants let a script set an error or abort.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Option
{
	#region Record
	public class AccountantRecord: BaseRecord
	{
        protected DataTable mySchedulerTable = null;

        internal AccountantRecord(DataRow row)
            : base(row)
        {
            // A database null arrives as DBNull rather than null, so the byte-array cast throws
            // and the catch leaves the table null. Unreadable bytes end the same way, and the
            // fallback below then builds an empty table.
            object buf = row["SchedulerData"];
            if (buf != null)
            {
                try
                {
                    using (System.IO.MemoryStream serializationData = new System.IO.MemoryStream((byte[])buf))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        // The binder lets only DataTable and SerializationFormat be resolved; any
                        // other type name throws, which also leads to the empty-table fallback.
                        serializer.Binder = new SchedulerTableBinder();
                        mySchedulerTable = (DataTable)serializer.Deserialize(serializationData);
                    }
                }
                catch (Exception)
                {
                }
            }
            if (mySchedulerTable == null)
            {
                CreateSchedulerDataTable();
            }
        }
        /// <summary>
        /// RuleNo is an auto-increment Int64 primary key that starts at 0 with the default step of
        /// 1, so the first added rule gets 0 and the next gets 1. The Contains checks always pass
        /// on a freshly created table.
        /// </summary>
        private void CreateSchedulerDataTable()
        {
            mySchedulerTable = new DataTable();
            if (!mySchedulerTable.Columns.Contains("RuleNo"))
            {
                DataColumn col = new DataColumn("RuleNo", typeof(Int64));
                col.AutoIncrement = true;
                col.AutoIncrementSeed = 0;
                mySchedulerTable.Columns.Add(col);
            }
            if (!mySchedulerTable.Columns.Contains("SchedulerType"))
            {
                mySchedulerTable.Columns.Add("SchedulerType", typeof(int));
            }
            if (!mySchedulerTable.Columns.Contains("FromDate"))
            {
                mySchedulerTable.Columns.Add("FromDate", typeof(DateTime));
            }
            if (!mySchedulerTable.Columns.Contains("ToDate"))
            {
                mySchedulerTable.Columns.Add("ToDate", typeof(DateTime));
            }
            if (!mySchedulerTable.Columns.Contains("FromTime"))
            {
                mySchedulerTable.Columns.Add("FromTime", typeof(DateTime));
            }
            if (!mySchedulerTable.Columns.Contains("ToTime"))
            {
                mySchedulerTable.Columns.Add("ToTime", typeof(DateTime));
            }
            mySchedulerTable.PrimaryKey = new DataColumn[] { mySchedulerTable.Columns["RuleNo"] };
        }
        /// <summary>
        /// Pending rule changes are accepted first, so rows marked deleted disappear and IsModified
        /// stops seeing scheduler edits. The table is then serialized into the row. If
        /// serialization throws, the exception is swallowed and the column keeps its previous
        /// bytes.
        /// </summary>
        public void StoreSchedulerTableInData()
        {
            mySchedulerTable.AcceptChanges();
            try
            {
                using (System.IO.MemoryStream serializationData = new System.IO.MemoryStream())
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    serializer.Serialize(serializationData, mySchedulerTable);
                    myRow["SchedulerData"] = serializationData.GetBuffer();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Adds a rule that covers the first of the current month through today, from midnight to
        /// 23:59:59. RuleNo is filled in by the auto-increment column.
        /// </summary>
        public void AddSchedulerDetail()
        {
            DataRow newRow = mySchedulerTable.NewRow();
            newRow["SchedulerType"] = 7;//All daily
            newRow["FromDate"] = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            newRow["ToDate"] = DateTime.Today;
            newRow["FromTime"] = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0);
            newRow["ToTime"] = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 23, 59, 59);
            mySchedulerTable.Rows.Add(newRow);
        }
        /// <summary>
        /// Find searches on the RuleNo key; unknown numbers and rows already marked deleted are
        /// ignored. Deleting an Added row removes it at once, while a loaded row stays marked
        /// deleted until AcceptChanges.
        /// </summary>
        public void DeleteSchedulerDetail(long ruleNo)
        {
            DataRow foundRow = mySchedulerTable.Rows.Find(ruleNo);
            if (foundRow != null && foundRow.RowState != DataRowState.Deleted)
            {
                foundRow.Delete();
            }
        }

		public string AccountantID
		{
			get{return myRow["AccountantID"].ToString();}
            set { myRow["AccountantID"] = value; }
		}
        
        public string UserID
        {
            get { return myRow["UserID"].ToString(); }
            set { myRow["UserID"] = value; }
        }

        /// <summary>
        /// The flag is stored as text through the Convert helpers, and the getter parses it back.
        /// </summary>
        public bool IsActive
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsActive"].ToString()); }
            set { myRow["IsActive"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }
        /// <summary>
        /// A table assigned here replaces the deserialized one and is what the next
        /// StoreSchedulerTableInData writes.
        /// </summary>
        public DataTable SchedulerTable
        {
            get { return mySchedulerTable; }
            set { mySchedulerTable = value; }
        }

        private sealed class SchedulerTableBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(DataTable).FullName)
                    return typeof(DataTable);
                if (typeName == typeof(SerializationFormat).FullName)
                    return typeof(SerializationFormat);
                throw new System.Runtime.Serialization.SerializationException(typeName);
            }
        }
	}
	#endregion

	#region Entity
	/// <summary>
	/// Both constructors wrap row 0 of table 0, so the DataSet passed in must hold at least one
	/// row.
	/// </summary>
	public class AccountantEntity: AccountantRecord
	{
		private AccountantCommand myCommand;
        internal DataSet myDataSet;
        internal ScriptObject myScriptObject = null;

		public AccountantEntity(AccountantCommand cmd, DataSet ds ) : base(ds.Tables[0].Rows [0])
		{
			this.myCommand = cmd;
			this.myDataSet= ds;
			this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(cmd.DBSetting, "Accountant");
		}

        /// <summary>
        /// With isLogin false no script object is created, so ScriptObject returns null.
        /// </summary>
        public AccountantEntity(AccountantCommand cmd, DataSet ds, bool isLogin)
            : base(ds.Tables[0].Rows[0])
        {
            this.myCommand = cmd;
            this.myDataSet = ds;
            if (isLogin)
            {
                this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(cmd.DBSetting, "Accountant");
            }
        }

		public void Save()
		{
			myCommand.SaveAccountant(this);
		}

        /// <summary>
        /// Passes the changed column's name to the script's OnColumnChanged method.
        /// </summary>
        private void AccountantMaintenanceTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            AccountantColumnChangedEventArgs args = new AccountantColumnChangedEventArgs(e.Column.ColumnName, this);
            this.ScriptObject.RunMethod("OnColumnChanged", new System.Type[] { args.GetType() }, new object[] { args });
        }
        
        public System.Data.DataTable AccountantMaintenanceTable
        {
            get { return myDataSet.Tables[0]; }
        }
        public AccountantCommand Command
        {
            get {return myCommand;}
        }
        /// <summary>
        /// True when the row set or the rule table has pending changes. After
        /// StoreSchedulerTableInData has accepted the rule changes, only row changes count.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return (this.myDataSet.GetChanges() != null) || (this.mySchedulerTable.GetChanges() != null);
            }
        }
        /// <summary>
        /// The command reads this row for its row state, for original values and for the audit
        /// diff.
        /// </summary>
        internal DataRow Row
        {
            get { return myRow; }
        }
        public ScriptObject ScriptObject
        {
            get { return this.myScriptObject; }
        }
	}
	#endregion

	#region EventArgs
    /// <summary>
    /// MasterRecord returns the entity typed as AccountantRecord, so scripts reach the record
    /// members through it.
    /// </summary>
    public class AccountantEventArgs
    {
        protected AccountantEntity myRecord;
        internal AccountantEventArgs(AccountantEntity record)
        {
            myRecord = record;
        }
        public AccountantRecord MasterRecord
        {
            get { return myRecord; }
        }
    }

    public class AccountantColumnChangedEventArgs : AccountantEventArgs
    {
        private string myColumnName;
        internal AccountantColumnChangedEventArgs(string columnName, AccountantEntity record)
            : base(record)
        {
            myColumnName = columnName;
        }
        public string ChangedColumnName
        {
            get { return myColumnName; }
        }
    }

    /// <summary>
    /// SaveAccountant reads this after BeforeSave: a non-empty ErrorMessage or a call to AbortSave
    /// stops the save with an exception.
    /// </summary>
    public class AccountantBeforeSaveEventArgs : AccountantEventArgs
    {
        internal bool myAbort = false;
        private string myErrorMessage = "";
        internal AccountantBeforeSaveEventArgs(AccountantEntity record): base(record)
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
    /// DeleteAccountant reads this after BeforeDelete with the same rules, and it does so before
    /// the row is deleted.
    /// </summary>
    public class AccountantBeforeDeleteEventArgs : AccountantEventArgs
    {
        internal bool myAbort = false;
        private string myErrorMessage = "";
        internal AccountantBeforeDeleteEventArgs(AccountantEntity record)
            : base(record)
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
	#endregion
}
