/*
 * Maintains payment method master records in the PaymentMethod table. A command object loads,
 * creates, saves and deletes rows through DataSets, and an entity wraps the single loaded row with
 * column accessors. Create returns the SQL Server subclass, which supplies the virtual load, save
 * and delete steps, while the base class drives the workflow around them. Saves and deletes run
 * script hooks that can veto the operation, write audit trail and activity entries, and queue the
 * change on a static AsyncDataSetUpdate shared by all commands. Entities pass each column change
 * on to an OnColumnChanged script method through the event argument classes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GeneralMaint.PaymentMethod
{
    #region Command
    /// <summary>
    /// Carries the save and delete workflow for payment methods. Instances come from Create, which
    /// assigns the database, decimal and authentication settings after construction. The SQL
    /// subclass overrides the data access methods.
    /// </summary>
    public class PaymentMethodCommand
    {
        protected DBSetting myDBSetting;
        private string myDisplayName;
        /// <summary>
        /// Static, so one AsyncDataSetUpdate is shared by every command instance whatever its
        /// DBSetting; the DataSetUpdate property creates it on first access.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// The localized display name is reused in the duplicate-key and missing-master-data
        /// messages built by the SQL subclass.
        /// </summary>
        internal PaymentMethodCommand()
        {
            myDisplayName = Localizer.GetString(BaseStringId.Code_PaymentMethod);
        }

        /// <summary>
        /// Only DBServerType.SQL produces an instance; any other server type goes to
        /// ThrowServerTypeNotSupportedException before any field is assigned. The fields are set
        /// here rather than in a constructor because the constructors take no arguments.
        /// </summary>
        public static PaymentMethodCommand Create(DBSetting dbSetting)
        {
            PaymentMethodCommand result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new PaymentMethodCommandSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            result.myDBSetting = dbSetting;
            result.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return result;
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

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string DisplayName
        {
            get { return myDisplayName; }
        }

        #region Methods for controller use only
        /// <summary>
        /// LoadData with an empty key loads only the table schema, so the table starts empty and
        /// this row becomes Rows[0]. Flags are stored as the text "T" or "F", and LastUpdate starts
        /// at 0. The row stays in Added state, so SavePaymentMethod later logs it as a new record.
        /// The OnNewPaymentMethod script can change these defaults before the caller receives the
        /// entity.
        /// </summary>
        public PaymentMethodEntity NewPaymentMethod()
        {
            DataSet ds = LoadData("");
            DataRow newRow = ds.Tables[0].NewRow();
            newRow["PaymentMethod"] = "";
            newRow["BankAccount"] = "";
            newRow["BankChargePercent"] = 0.00M;
            newRow["MergeBankChargeTrans"] = "F";
            newRow["SpecialAccType"] = "";
            newRow["JournalType"] = "";
            newRow["AcceptChequeNo"] = "F";
            newRow["ODLimit"] = 0.00M;
            newRow["PaymentFormatName"] = "";
            newRow["ReceiptFormatName"] = "";
            newRow["IsActive"] = "T";
            newRow["LastUpdate"] = 0;
            // The row must be added before the entity is built, because the entity binds to
            // Rows[0] and reads LastUpdate from it in its constructor.
            ds.Tables[0].Rows.Add(newRow);
            PaymentMethodEntity entity = new PaymentMethodEntity(this, ds);
            PaymentMethodEventArgs args = new PaymentMethodEventArgs(entity);
            entity.ScriptObject.RunMethod("OnNewPaymentMethod", new Type[] { args.GetType() }, new object[] { args });
            return entity;
        }

        /// <summary>
        /// Returns null when no row matches, which includes an empty key, since LoadData then loads
        /// only the schema.
        /// </summary>
        public PaymentMethodEntity GetPaymentMethod(string paymentMethod)
        {
            DataSet ds = LoadData(paymentMethod);
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            PaymentMethodEntity result = new PaymentMethodEntity(this, ds);
            // Raises LastUpdate to one more than the loaded value. For a loaded 7, the current
            // value becomes 8 while the original version stays 7, so the row is already modified
            // when it is returned. The entity's ColumnChanged handler is attached at this point,
            // so this also runs OnColumnChanged for "LastUpdate".
            result.SetLastUpdate();
            return result;
        }

        public void SavePaymentMethod(PaymentMethodEntity paymentMethod)
        {
            // DBNull.Value.ToString() returns an empty string, so both an empty key and a null key
            // are rejected here before any script runs.
            if (paymentMethod.PaymentMethod.ToString().Length == 0)
                throw new EmptyPaymentMethodException();
            PaymentMethodBeforeSaveEventArgs args = new PaymentMethodBeforeSaveEventArgs(paymentMethod);
            paymentMethod.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
            // A non-empty ErrorMessage takes precedence over AbortSave. An abort without a message
            // throws with an empty message, and nothing is written in either case.
            if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(args.ErrorMessage);
            }
            if (args.myAbort)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
            
            // The copy keeps the pre-save row state and original values. The audit branch below
            // and the asynchronous update read from this copy, not from the DataSet passed to
            // SaveData.
            DataSet syncDataSet = paymentMethod.myDataSet.Copy();

            SaveData(paymentMethod.myDataSet);
            // The entity always holds a single row, so Rows[0] is the saved record.
            DataRow savedRow = syncDataSet.Tables[0].Rows[0];
            // Audit and activity entries are written here, after the BeforeSave hook and SaveData
            // have let the save through.
            string displayName;
            // Modified means an edit of a loaded record; anything else, such as the Added row from
            // NewPaymentMethod, is logged as a creation. The edit is logged under the original
            // key, so a renamed payment method appears under its old name.
            if (savedRow.RowState == DataRowState.Modified)
            {
                displayName = savedRow["PaymentMethod", DataRowVersion.Original].ToString();
                
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit,
                    Localizer.GetString(GeneralMaintStringId.EditPaymentMethodAuditTrail, displayName), GenerateAuditTrailEventMessage(savedRow));
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedPaymentMethod, myUserAuthentication.LoginUserID, displayName), "");
            }
            else
            {
                displayName = paymentMethod.PaymentMethod.ToString();
                
                CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.New,
                    Localizer.GetString(GeneralMaintStringId.NewPaymentMethodMaintAuditTrail, displayName), "");
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedPaymentMethod, myUserAuthentication.LoginUserID, displayName), "");
            }
            
            // The change is queued only after SaveData succeeded. If SaveData or the hook throws,
            // nothing is logged or queued.
            DataSetUpdate.Update(myDBSetting, syncDataSet, AsyncDataSetUpdateAction.Update);

            PaymentMethodEventArgs e = new PaymentMethodEventArgs(paymentMethod);
            // AfterSave runs last and only when every earlier step completed without an exception.
            paymentMethod.ScriptObject.RunMethod("AfterSave", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Loads the record fresh from the database instead of taking an entity, so the hooks and
        /// the audit message see stored values. A missing key, including an empty one, throws
        /// DataAccessException. The order is: hook veto, DeleteData, queued delete, audit,
        /// activity, then AfterDelete.
        /// </summary>
        public void DeletePaymentMethod(string paymentMethod)
        {
            DataSet ds = LoadData(paymentMethod);
            if (ds.Tables[0].Rows.Count == 0)
                throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
            PaymentMethodEntity entity = new PaymentMethodEntity(this, ds);
            PaymentMethodBeforeDeleteEventArgs args = new PaymentMethodBeforeDeleteEventArgs(entity);
            entity.ScriptObject.RunMethod("BeforeDelete", new Type[] { args.GetType() }, new object[] { args });
            // A non-empty ErrorMessage takes precedence over AbortDelete, and both throw before
            // any row is deleted.
            if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(args.ErrorMessage);
            }
            if (args.myAbort)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

            DeleteData(paymentMethod);
            // The deleted row is queued with the Delete action only after DeleteData succeeded, so
            // a failed delete never reaches the asynchronous update.
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
            AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete,
                Localizer.GetString(GeneralMaintStringId.DeletePaymentMethodMaintAuditTrail, paymentMethod), GenerateAuditTrailEventMessage(entity.Row));
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedPaymentMethod, myUserAuthentication.LoginUserID, paymentMethod), "");
            PaymentMethodEventArgs args1 = new PaymentMethodEventArgs(entity);
            entity.ScriptObject.RunMethod("AfterDelete", new Type[] { args1.GetType() }, new object[] { args1 });
        }

        /// <summary>
        /// Builds a multi-line audit text, one line per column except LastUpdate. Known columns get
        /// localized labels, and any other column uses its raw name. For a Modified row, only
        /// columns whose formatted old and new values differ are written, as "Label: old To new".
        /// For any other row state, every column is written as "Label: value".
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder result = new StringBuilder();
            foreach (DataColumn col in row.Table.Columns)
            {
                if (col.ColumnName == "LastUpdate")
                {
                    continue;
                }
                String colDisplayName;
                if (col.ColumnName == "PaymentMethod")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.PaymentMethod);
                else if (col.ColumnName == "BankAccount")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.BankAccount);
                else if (col.ColumnName == "BankChargeAccount")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.BankChargeAccount);
                else if (col.ColumnName == "BankChargeTaxType")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.BankChargeTaxType);
                else if (col.ColumnName == "BankChargeTaxBRNo")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.BankChargeTaxBRNo);
                else if (col.ColumnName == "BankChargeTaxRegisterNo")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.BankChargeTaxRegisterNo);
                else if (col.ColumnName == "BankChargeTaxBName")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.BankChargeTaxBName);
                else if (col.ColumnName == "SpecialAccType")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.SpecialAccountType);
                else if (col.ColumnName == "JournalType")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.JournalType);
                else if (col.ColumnName == "PaymentBy")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.PaymentBy);
                else if (col.ColumnName == "PaymentFormatName")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.PaymentFormatName);
                else if (col.ColumnName == "ReceiptFormatName")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.ReceiptFormatName);
                else if (col.ColumnName == "NextChequeNo")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.NextChequeNo);
                else if (col.ColumnName == "PaymentType")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.PaymentType);
                else if (col.ColumnName == "BankChargePercent")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.BankChargePercent);
                else if (col.ColumnName == "ODLimit")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.OverDraftLimit);
                else if (col.ColumnName == "MinBankCharge")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.MinimumBankCharge);
                else if (col.ColumnName == "MergeBankChargeTrans")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.MergeBankChargeTrans);
                else if (col.ColumnName == "AcceptChequeNo")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.AcceptChequeNo);
                else if (col.ColumnName == "IsActive")
                    colDisplayName = Localizer.GetString(GeneralMaintStringId.IsActive);
                else
                    colDisplayName = col.ColumnName;

                // Reading the Original version throws for a row that has none, such as an Added
                // row. For that reason the new-record audit entry in SavePaymentMethod passes an
                // empty message instead of calling this method.
                object oldv = row[col, DataRowVersion.Original];
                object newv = row[col];
                // Values are formatted before they are compared. The comparison therefore checks
                // the displayed text, using the same percent and currency formatting that appears
                // in the log. DBNull is left as it is.
                if (col.ColumnName == "BankChargePercent")
                {
                    if (oldv != DBNull.Value)
                    {
                        oldv = myDecimalSetting.FormatPercent(Convert.ToDecimal(oldv));
                    }
                    if (newv != DBNull.Value)
                    {
                        newv = myDecimalSetting.FormatPercent(Convert.ToDecimal(newv));
                    }
                }
                else if (col.ColumnName == "ODLimit" || col.ColumnName == "MinBankCharge")
                {
                    if (oldv != DBNull.Value)
                    {
                        oldv = myDecimalSetting.FormatCurrency(Convert.ToDecimal(oldv));
                    }
                    if (newv != DBNull.Value)
                    {
                        newv = myDecimalSetting.FormatCurrency(Convert.ToDecimal(newv));
                    }
                }
                else if (col.ColumnName == "AcceptChequeNo" || col.ColumnName == "IsActive" || col.ColumnName == "MergeBankChargeTrans")
                {
                    if (oldv != DBNull.Value)
                    {
                        oldv = Convert.TextToBoolean(oldv);
                    }
                    if (newv != DBNull.Value)
                    {
                        newv = Convert.TextToBoolean(newv);
                    }
                }
                // Inequality is tested with Equals on the formatted values. If the value 0 is
                // stored again unchanged, both sides format to the same text and no line is
                // written.
                if (row.RowState == DataRowState.Modified)
                {
                    if (!oldv.Equals(newv))
                        result.AppendLine(colDisplayName + ": " + oldv + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + newv + "");
                }
                else
                {
                    result.AppendLine(colDisplayName + ": " + newv);
                } 
            }
            return result.ToString();
        }

        /// <summary>
        /// Returns null here; the SQL subclass overrides it with a query that selects every
        /// PaymentMethod row.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        /// <summary>
        /// The base version returns null, and NewPaymentMethod, GetPaymentMethod and
        /// DeletePaymentMethod all index into the result. They depend on the subclass override.
        /// </summary>
        protected virtual DataSet LoadData(string paymentMethod)
        {
            return null;
        }

        protected virtual void SaveData(DataSet ds)
        {

        }

        protected virtual void DeleteData(string paymentMethod)
        {

        }
        #endregion

        #region Command of SQL Server
        /// <summary>
        /// SQL Server implementation. Keys are passed as "?" parameters to the DBSetting helpers
        /// rather than concatenated into the SQL text.
        /// </summary>
        public class PaymentMethodCommandSQL : PaymentMethodCommand
        {
            public override DataTable LoadBrowseTable()
            {
                return myDBSetting.GetDataTable("SELECT * FROM PaymentMethod", true);
            }

            /// <summary>
            /// An empty key loads only the schema, giving the empty table that NewPaymentMethod
            /// fills. Any other key loads at most the matching row.
            /// </summary>
            protected override DataSet LoadData(string paymentMethod)
            {
                DataSet result = new DataSet();
                if (paymentMethod.Length == 0)
                    myDBSetting.LoadSchema(result, "PaymentMethod", "SELECT * FROM PaymentMethod");
                else
                    myDBSetting.LoadDataSet(result, "PaymentMethod", "SELECT * FROM PaymentMethod WHERE PaymentMethod=?", true,
                        paymentMethod);
                return result;
            }

            /// <summary>
            /// Rewraps storage errors as localized exceptions. A duplicate key reports the display
            /// name and the attempted key taken from Rows[0]. A concurrency failure reports that
            /// the row was updated or deleted by someone else.
            /// </summary>
            protected override void SaveData(DataSet ds)
            {
                DataTable cashAcct = ds.Tables["PaymentMethod"];
                try
                {
                    myDBSetting.SimpleSaveDataTable(cashAcct, "SELECT * FROM PaymentMethod");
                }
                catch (PrimaryKeyException ex)
                {
                    string value = cashAcct.Rows[0]["PaymentMethod"].ToString();
                    throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, value), "", ex);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
                }
            }

            /// <summary>
            /// Rewraps delete failures. A concurrency failure becomes DataAccessException, and a
            /// MissingMasterDataException becomes a message naming this payment method and the
            /// table in DepentByTableName, resolved through DataHelper.GetDisplayName.
            /// </summary>
            protected override void DeleteData(string paymentMethod)
            {
                try
                {
                    myDBSetting.ExecuteNonQuery("DELETE FROM PaymentMethod WHERE PaymentMethod=?", paymentMethod);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted), ex);
                }
                catch (CYDETOR.TelroNex.ContextException.MissingMasterDataException ex)
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, myDisplayName, paymentMethod, DataHelper.GetDisplayName(ex.DepentByTableName))); ;
                }
            }
        }
        #endregion
    }
    #endregion

    #region Record, Entity
    /// <summary>
    /// Column accessors over the wrapped DataRow. Values are raw objects, so an empty column reads
    /// as DBNull. Each setter writes straight into the row and so raises the table's ColumnChanged
    /// event.
    /// </summary>
    public class PaymentMethodRecord : BaseRecord
    {
        internal PaymentMethodRecord(DataRow row)
            : base(row)
        {

        }

        #region Data Column Accessors
        public object PaymentMethod
        {
            get { return myRow["PaymentMethod"]; }
            set { myRow["PaymentMethod"] = value; }
        }

        public object BankAccount
        {
            get { return myRow["BankAccount"]; }
            set { myRow["BankAccount"] = value; }
        }

        public object BankChargeAccount
        {
            get { return myRow["BankChargeAccount"]; }
            set { myRow["BankChargeAccount"] = value; }
        }

        public object BankChargeTaxType
        {
            get { return myRow["BankChargeTaxType"]; }
            set { myRow["BankChargeTaxType"] = value; }
        }

        public object BankChargeTaxBRNo
        {
            get { return myRow["BankChargeTaxBRNo"]; }
            set { myRow["BankChargeTaxBRNo"] = value; }
        }

        public object BankChargeTaxRegisterNo
        {
            get { return myRow["BankChargeTaxRegisterNo"]; }
            set { myRow["BankChargeTaxRegisterNo"] = value; }
        }

        public object BankChargeBRName
        {
            get { return myRow["BankChargeBRName"]; }
            set { myRow["BankChargeBRName"] = value; }
        }

        public object BankChargePercent
        {
            get { return myRow["BankChargePercent"]; }
            set { myRow["BankChargePercent"] = value; }
        }

        public object MergeBankChargeTrans
        {
            get { return myRow["MergeBankChargeTrans"]; }
            set { myRow["MergeBankChargeTrans"] = value; }
        }

        public object SpecialAccType
        {
            get { return myRow["SpecialAccType"]; }
            set { myRow["SpecialAccType"] = value; }
        }

        public object JournalType
        {
            get { return myRow["JournalType"]; }
            set { myRow["JournalType"] = value; }
        }


        public object AcceptChequeNo
        {
            get { return myRow["AcceptChequeNo"]; }
            set { myRow["AcceptChequeNo"] = value; }
        }

        public object PaymentBy
        {
            get { return myRow["PaymentBy"]; }
            set { myRow["PaymentBy"] = value; }
        }

        public object ODLimit
        {
            get { return myRow["ODLimit"]; }
            set { myRow["ODLimit"] = value; }
        }

        public object PaymentFormatName
        {
            get { return myRow["PaymentFormatName"]; }
            set { myRow["PaymentFormatName"] = value; }
        }

        public object ReceiptFormatName
        {
            get { return myRow["ReceiptFormatName"]; }
            set { myRow["ReceiptFormatName"] = value; }
        }

        public object NextChequeNo
        {
            get { return myRow["NextChequeNo"]; }
            set { myRow["NextChequeNo"] = value; }
        }

        public object IsActive
        {
            get { return myRow["IsActive"]; }
            set { myRow["IsActive"] = value; }
        }

        public object PaymentType
        {
            get { return myRow["PaymentType"]; }
            set { myRow["PaymentType"] = value; }
        }

        public object MinBankCharge
        {
            get { return myRow["MinBankCharge"]; }
            set { myRow["MinBankCharge"] = value; }
        }

        #endregion
    }

    /// <summary>
    /// Binds one payment method row, its owning DataSet and a script object, and forwards column
    /// changes to that script. SavePaymentMethod reads myDataSet directly.
    /// </summary>
    public class PaymentMethodEntity : PaymentMethodRecord
    {
        private PaymentMethodCommand myCommand;
        internal DataSet myDataSet;
        /// <summary>
        /// The LastUpdate value read at construction; SetLastUpdate writes this value plus one back
        /// into the row.
        /// </summary>
        private int myLastUpdate;
        internal ScriptObject myScriptObject;
        public PaymentMethodEntity(PaymentMethodCommand cmd, DataSet ds)
            : base(ds.Tables[0].Rows[0])
        {
            myCommand = cmd;
            myDataSet = ds;
            myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "PaymentMethod");
            // Values written before construction, such as the defaults in NewPaymentMethod, raise
            // no script call, because the handler is attached only on the next line.
            myLastUpdate = (int)Convert.ToDBInt32(myRow["LastUpdate"]);
            // Every later column assignment on this table, including the one made by
            // SetLastUpdate, runs the OnColumnChanged script with the changed column's name.
            PaymentMethodTable.ColumnChanged += new DataColumnChangeEventHandler(PaymentMethodTable_ColumnChanged);
        }

        public PaymentMethodCommand Command
        {
            get { return myCommand; }
        }

        public DataTable PaymentMethodTable
        {
            get { return myDataSet.Tables[0]; }
        }

        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        /// <summary>
        /// True when GetChanges finds any added, modified or deleted row. A fresh row from
        /// NewPaymentMethod counts as a change because it is in Added state.
        /// </summary>
        public bool IsModified
        {
            get { return myDataSet.GetChanges() != null; }
        }

        public DataRow Row
        {
            get { return myRow; }
        }

        internal void SetLastUpdate()
        {
            myRow["LastUpdate"] = myLastUpdate + 1;
        }

        void PaymentMethodTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            PaymentMethodColumnChangedEventArgs args = new PaymentMethodColumnChangedEventArgs(e.Column.ColumnName, this);
            ScriptObject.RunMethod("OnColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Delegates to the owning command, so the validation, hooks, audit entries and async
        /// queueing all apply.
        /// </summary>
        public void Save()
        {
            myCommand.SavePaymentMethod(this);
        }
    }
    #endregion

    #region Event Args
    /// <summary>
    /// Passes the entity to scripts as a PaymentMethodRecord through MasterRecord, which exposes
    /// the column accessors but not Save or the DataSet.
    /// </summary>
    public class PaymentMethodEventArgs
    {
        protected PaymentMethodEntity myEntity;
        internal PaymentMethodEventArgs(PaymentMethodEntity entity)
        {
            myEntity = entity;
        }

        public PaymentMethodRecord MasterRecord
        {
            get { return myEntity; }
        }

        public DBSetting DBSetting
        {
            get { return myEntity.Command.DBSetting; }
        }
    }
    /// <summary>
    /// Raised for each column assignment on the entity's table; ChangedColumnName holds the
    /// DataColumn's name.
    /// </summary>
    public class PaymentMethodColumnChangedEventArgs : PaymentMethodEventArgs
    {
        private string myColumnName;
        internal PaymentMethodColumnChangedEventArgs(string columnName, PaymentMethodEntity entity)
            : base(entity)
        {
            myColumnName = columnName;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }
    }
    /// <summary>
    /// Scripts veto a save by setting ErrorMessage or calling AbortSave. SavePaymentMethod reads
    /// both after BeforeSave returns.
    /// </summary>
    public class PaymentMethodBeforeSaveEventArgs : PaymentMethodEventArgs
    {
        internal bool myAbort;
        private string myErrorMessage = "";
        internal PaymentMethodBeforeSaveEventArgs(PaymentMethodEntity entity)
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
    /// Scripts veto a delete by setting ErrorMessage or calling AbortDelete. DeletePaymentMethod
    /// checks both before calling DeleteData.
    /// </summary>
    public class PaymentMethodBeforeDeleteEventArgs : PaymentMethodEventArgs
    {
        internal bool myAbort;
        private string myErrorMessage = "";
        internal PaymentMethodBeforeDeleteEventArgs(PaymentMethodEntity entity)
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
    #endregion
}
