/*
 * Keeps tax type master records: it builds a new record with default values, loads, saves and
 * deletes one code, and seeds built-in GST tax codes together with their GL tax accounts. Create
 * picks the server-specific subclass and fills the settings fields. The public entity methods then
 * call the virtual LoadData, SaveData and DeleteData, which only TaxTypeCommandSQL implements.
 * Save and delete run script hooks before and after the database change, and throw when a Before
 * hook sets an error or abort. After the change they write an audit trail entry and an activity
 * entry, and pass the data to the static DataSetUpdate that every instance shares.
 * AddConfigMalaysiaGST looks a code up in the built-in supply and purchase tables, finds its tax
 * account in the proposed account table, and saves both the GL account and the tax type in one
 * transaction.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using DataConvert = CYDETOR.Data.Convert;
using Localizer = CYDETOR.Localization.Localizer;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using ActivityLibrary = CYDETOR.TelroNex.ActivityStream.Activity;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.RegistryID;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType
{
    /// <summary>
    /// The base type holds the entity logic, and storage comes from virtual methods that a subclass
    /// overrides. Instances come from Create, which assigns the settings fields that the
    /// constructor leaves unset.
    /// </summary>
    public class TaxTypeCommand
	{
		/// <summary>
		/// Assigned by Create. Every load, save, registry read and log call goes through it, so it
		/// must be set before any entity method runs.
		/// </summary>
		protected DBSetting myDBSetting;
        protected string myDisplayName;
		/// <summary>
		/// This field is static, so one AsyncDataSetUpdate is shared by all instances and all
		/// database settings. The DataSetUpdate property creates it on first use.
		/// </summary>
		static AsyncDataSetUpdate myDataSetUpdate;
        /// <summary>
        /// Rounds tax rates when built-in codes are seeded and formats rates in audit messages.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        /// <summary>
        /// Supplies LoginUserID for the activity log entries written on save and delete.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        #region Constructor

        /// <summary>
        /// Sets only the localized display name. The DBSetting, DecimalSetting and
        /// UserAuthentication fields stay null until Create fills them.
        /// </summary>
        internal TaxTypeCommand()
		{
            myDisplayName = Localizer.GetString(BaseStringId.Code_TaxType);
        }

		/// <summary>
		/// Only the MSSQL server type produces an instance; any other type goes to
		/// ThrowServerTypeNotSupportedException. The settings are assigned after construction
		/// because the constructor takes no arguments. DecimalSetting and UserAuthentication are
		/// fetched with GetOrCreate for the same DBSetting.
		/// </summary>
		public static TaxTypeCommand Create(DBSetting dbSetting)
		{
			// Stays null unless the server type check matches.
			TaxTypeCommand instance = null;
			if (dbSetting.ServerType == DBServerType.MSSQL)
			{
				instance = new TaxTypeCommandSQL();
			}
			else
				dbSetting.ThrowServerTypeNotSupportedException();

            instance.myDBSetting = dbSetting;
            instance.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            instance.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return instance;
		}

        #endregion

        #region Properties

        /// <summary>
        /// Lazy getter for the shared static updater. The first call from any instance creates it,
        /// and every later call returns that same object.
        /// </summary>
        public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }

        public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

        public String DisplayName
        {
            get { return myDisplayName; }
        }

        #endregion

        #region TaxType Entity public method
        /// <summary>
        /// In the SQL subclass, LoadData with an empty code returns the table structure with no
        /// rows, so the new row carries the real columns. Flags are "T"/"F" text, SupplyPurchase
        /// starts as "S", TaxAccNo starts as DBNull and LastUpdate starts at 0.
        /// </summary>
        public TaxTypeEntity NewTaxType()
        {
            DataTable aDataTable = LoadData("");

            DataRow aRow = aDataTable.NewRow();
            aRow["TaxType"] = "";
            aRow["Description"] = "";
            aRow["TaxRate"] = 0.0;
            aRow["Inclusive"] = "F";
            aRow["IsActive"] = "T";
            aRow["IsDefault"] = "F";
            aRow["TaxTypeCategory"] = "";
            aRow["TaxAccNo"] = DBNull.Value;
            aRow["SupplyPurchase"] = "S";
            aRow["LastUpdate"] = 0;
            aRow["IsZeroRate"] = "F";
            aRow["UseTrxTaxAccNo"] = "F";


            // Adding the row puts it in the Added state. SaveTaxType then takes its new-record
            // branch and logs a New audit event.
            aDataTable.Rows.Add(aRow);

            TaxTypeEntity aTaxTypeEntity = new TaxTypeEntity(this, aDataTable);
            TaxTypeEventArgs aEventArgs = new TaxTypeEventArgs(aTaxTypeEntity);
            // Scripts receive the entity through OnNewTaxType and can change the defaults before
            // the caller gets it.
            aTaxTypeEntity.ScriptObject.RunMethod("OnNewTaxType", new Type[] { aEventArgs.GetType() }, new object[] { aEventArgs });

            return aTaxTypeEntity;
        }

        /// <summary>
        /// Returns null instead of throwing when no row matches the code.
        /// </summary>
        public TaxTypeEntity GetTaxType(String taxType)
        {
            DataTable aDataTable = LoadData(taxType);

            // An empty result table means the code does not exist, and the caller gets null rather
            // than an empty entity.
            if (aDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                TaxTypeEntity aTaxTypeEntity = new TaxTypeEntity(this, aDataTable);
                return aTaxTypeEntity;
            }
        }

        /// <summary>
        /// A blank code throws EmptyTaxTypeException before anything else runs, including the
        /// script hook.
        /// </summary>
        public void SaveTaxType(TaxTypeEntity taxType)
        {
            if (taxType.TaxType.ToString().Length == 0)
                throw new EmptyTaxTypeException();

            // SetLastUpdate is called before the BeforeSave hook and before SaveData, so both work
            // on the updated entity.
            taxType.SetLastUpdate();

            // UseTrxTaxAccNo is forced off for IM-GDS, for IM-SVC, and for any record whose
            // IRASTaxCode is non-empty and is neither BL nor TX-NC. Example: IRASTaxCode "SR" with
            // UseTrxTaxAccNo "T" is saved as "F", "BL" keeps "T", and an empty IRASTaxCode keeps
            // whatever was set. AddConfigMalaysiaGST applies the same BL/TX-NC rule.
            if ((taxType.TaxType.ToString() == "IM-GDS") || (taxType.TaxType.ToString() == "IM-SVC") ||
                (taxType.IRASTaxCode.ToString().Length > 0 && taxType.IRASTaxCode.ToString() != "BL" && taxType.IRASTaxCode.ToString() != "TX-NC"))
            {
                if (DataConvert.TextToBoolean(taxType.UseTrxTaxAccNo))
                    taxType.UseTrxTaxAccNo = DataConvert.BooleanToText(false);
            }

            // Holds the current code for new records. For a modified row it is replaced below by
            // the original code.
            string strCurrentTaxType = taxType.TaxType.ToString();

            TaxTypeBeforeSaveEventArgs aArgs = new TaxTypeBeforeSaveEventArgs(taxType);
            // BeforeSave can veto the save. A non-empty ErrorMessage throws with that text, and
            // myAbort throws with an empty message. In both cases nothing has been written to the
            // database yet.
            taxType.ScriptObject.RunMethod("BeforeSave", new System.Type[] { aArgs.GetType() }, new object[] { aArgs });

            if (aArgs.ErrorMessage != null && aArgs.ErrorMessage.Length > 0)
                throw new StandardApplicationException(aArgs.ErrorMessage);

            if (aArgs.myAbort)
                throw new StandardApplicationException("");

            // Copy gives a table that no DataSet owns, so it can be added to the DataSet built
            // further down.
            DataTable dt = taxType.myDataTable.Copy();
            // If SaveData throws, for example on a duplicate code or a concurrency conflict,
            // nothing below runs: no audit entry, no activity entry and no async update.
            SaveData(taxType.myDataTable);

            // Logged only after SaveData succeeds, from the copy, which still holds the row state and
            // original values. For a modified row the original key is used, so a renamed code is
            // logged under the name it had before the edit.
            if (dt.Rows[0].RowState == DataRowState.Modified)
            {
                strCurrentTaxType = dt.Rows[0]["TaxType", DataRowVersion.Original].ToString();

                // Only a modified row reaches GenerateAuditTrailEventMessage here. That method
                // reads the Original version, which an Added row does not have.
                CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0,
                AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditTaxTypeMaintAuditTrail, strCurrentTaxType),
                GenerateAuditTrailEventMessage(dt.Rows[0]));

                // The activity text carries the login user ID and the code the record had before
                // the edit.
                ActivityLibrary.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(GeneralMaintStringId.UpdatedTaxType, myUserAuthentication.LoginUserID, strCurrentTaxType), "");
            }
            else
            {
                // New records get an empty audit detail, so field values are not listed when a
                // code is created.
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.New,
                    Localizer.GetString(GeneralMaintStringId.NewTaxTypeMaintAuditTrail, strCurrentTaxType),
                    "");

                ActivityLibrary.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(GeneralMaintStringId.CreatedTaxType, myUserAuthentication.LoginUserID, strCurrentTaxType), "");
            }

            // The updater receives the pre-save copy with the Update action for both new and
            // edited records.
            DataSet aDataSet = new DataSet();
            aDataSet.Tables.Add(dt);
            DataSetUpdate.Update(myDBSetting, aDataSet, AsyncDataSetUpdateAction.Update);

            TaxTypeEventArgs aEventArgs = new TaxTypeEventArgs(taxType);
            // AfterSave runs last, after the database write and the logging. An exception from the
            // script still leaves the record saved and logged.
            taxType.ScriptObject.RunMethod("AfterSave", new System.Type[] { aEventArgs.GetType() }, new object[] { aEventArgs });
        }

        /// <summary>
        /// The row is loaded first so that the script hooks, the async update and the audit message
        /// all see the record as it was before deletion.
        /// </summary>
        public void DeleteTaxType(String taxType)
        {
            DataTable aDataTable = LoadData(taxType);
            // The DataSet is built before the empty check and is used only for the Delete update
            // further down.
            DataSet aDataSet = new DataSet();
            aDataSet.Tables.Add(aDataTable);

            // A missing code throws DataAccessException with the row-was-deleted message, so
            // deleting the same code twice fails on the second call.
            if (aDataTable.Rows.Count == 0)
                throw new DataAccessException(
                    Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));

            TaxTypeEntity aTaxTypeEntity = new TaxTypeEntity(this, aDataTable);

            TaxTypeBeforeDeleteEventArgs aEventArgs = new TaxTypeBeforeDeleteEventArgs(aTaxTypeEntity);
            // BeforeDelete follows the same veto rules as BeforeSave: an error message or myAbort
            // throws before DeleteData runs.
            aTaxTypeEntity.ScriptObject.RunMethod("BeforeDelete", new System.Type[] { aEventArgs.GetType() }, new object[] { aEventArgs });

            if (aEventArgs.ErrorMessage != null && aEventArgs.ErrorMessage.Length > 0)
                throw new StandardApplicationException(aEventArgs.ErrorMessage);

            if (aEventArgs.myAbort)
                throw new StandardApplicationException("");

            // The database delete comes before the async update and the logs. If DeleteData
            // throws, none of them run.
            DeleteData(taxType);
            // The updater gets the rows as they were loaded, tagged with the Delete action.
            DataSetUpdate.Update(myDBSetting, aDataSet, AsyncDataSetUpdateAction.Delete);

            // The audit detail is built from the entity's row. Unless that row is in the Modified
            // state, GenerateAuditTrailEventMessage lists every field with its value.
            CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0,
                AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteTaxTypeMaintAuditTrail, taxType),
                GenerateAuditTrailEventMessage(aTaxTypeEntity.Row));

            ActivityLibrary.Log(myDBSetting, "", 0, 0,
                Localizer.GetString(GeneralMaintStringId.DeletedTaxType, myUserAuthentication.LoginUserID, taxType), "");

            TaxTypeEventArgs aEventArgs2 = new TaxTypeEventArgs(aTaxTypeEntity);
            // AfterDelete runs after the record has been removed and logged.
            aTaxTypeEntity.ScriptObject.RunMethod("AfterDelete", new System.Type[] { aEventArgs2.GetType() }, new object[] { aEventArgs2 });
        }

        /// <summary>
        /// Returns a three-column list: every built-in supply code followed by every built-in
        /// purchase code, with rates taken from the stored GST rate.
        /// </summary>
        public DataTable GetConfigMalaysiaGSTTable()
        {
            string gstRateDisplay = "";
            decimal gstRate = 0;

            // Any failure while reading the registry is swallowed, leaving gstRate at 0 and
            // gstRateDisplay empty. Descriptions then read "Output Tax % - ..." and rate-bearing
            // rows carry 0. Example: a stored 6.00 formats as "6" under "0.##", and 6.50 formats
            // as "6.5".
            try
            {
                gstRate = DBRegistry.Create(myDBSetting).GetDecimal(new CYDETOR.TelroNex.RegistryID.Misc.GSTRate());
                gstRateDisplay = gstRate.ToString("0.##");
            }
            catch { }

            // No primary key is set on this combined table, so Rows.Find cannot be used on it.
            DataTable aDataTable = new DataTable();
            aDataTable.Columns.Add("TaxType", typeof(string));
            aDataTable.Columns.Add("TaxRate", typeof(decimal));
            aDataTable.Columns.Add("Description", typeof(string));

            DataTable supplyTable = CreateGSTSupplyTaxCodeTable(gstRate, gstRateDisplay);
            DataTable purchaseTable = CreateGSTPurchaseTaxCodeTable(gstRate, gstRateDisplay);

            foreach (DataRow row in supplyTable.Rows)
            {
                // Only TaxType, TaxRate and Description are copied. Tick, TaxAccNo, IRASTaxCode
                // and the flag columns are dropped.
                aDataTable.Rows.Add(new object[] { row["TaxType"], row["TaxRate"], row["Description"]});
            }

            foreach (DataRow row in purchaseTable.Rows)
            {
                aDataTable.Rows.Add(new object[] { row["TaxType"], row["TaxRate"], row["Description"] });
            }

            // AcceptChanges marks every row Unchanged, so callers see no pending inserts.
            aDataTable.AcceptChanges();

            return aDataTable;
        }

        /// <summary>
        /// Returns false only when the code is in neither built-in table; failures inside the
        /// transaction throw instead. An existing GL account or tax type with the same key is left
        /// untouched, and the call still returns true.
        /// </summary>
        public bool AddConfigMalaysiaGST(string taxCode)
        {
            bool isSuccess = false;

            string accNoFormat = "";
            string gstRateDisplay = "";
            decimal gstRate = 0;

            // As in GetConfigMalaysiaGSTTable, registry failures are ignored. An empty account
            // format keeps the proposed account codes as written, and a zero rate gives 0 on the
            // rate-bearing codes.
            try
            {
                DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
                accNoFormat = dbRegistry.GetString(new AccountCodeFormat());
                gstRate = dbRegistry.GetDecimal(new CYDETOR.TelroNex.RegistryID.Misc.GSTRate());
                gstRateDisplay = gstRate.ToString("0.##");
            }
            catch { }

            // The supply table is searched first, and the type changes to "P" only when the code
            // is not found there. Example: "SR-S" gives "S", "TX-S" gives "P", and an unknown code
            // returns false before GLMast or TaxType is read.
            string gstType = "S";

            DataTable proposedAccountTable = CreateProposedAccountTable(accNoFormat);
            DataTable supplyTaxCodeTable = CreateGSTSupplyTaxCodeTable(gstRate, gstRateDisplay);
            DataTable purchaseTaxCodeTable = CreateGSTPurchaseTaxCodeTable(gstRate, gstRateDisplay);

            DataRow proposedAccountRow = null;
            DataRow taxTypeRow = supplyTaxCodeTable.Rows.Find(taxCode);
 
            if (taxTypeRow == null)
            {
                gstType = "P";
                taxTypeRow = purchaseTaxCodeTable.Rows.Find(taxCode);
            }

            if (taxTypeRow == null)
                return isSuccess;
            
            // Both tables are read on the main connection before the transaction starts, then
            // saved through the transaction connection.
            DataTable glMastTable = myDBSetting.GetDataTable("Select * From GLMast", true);
            DataTable taxTypeTable = LoadBrowseTable();

            // StartTransaction returns the DBSetting used for the rest of the work. EndTransaction
            // in finally runs whether or not Commit was reached, and any exception still
            // propagates to the caller.
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                //if tax rate more than zero
                //then look for tax Account
                if (!DataConvert.ToBoolean(taxTypeRow["IsZeroRate"]))
                {
                    // Only accounts flagged IsTaxAccNo with a non-empty AccNo are searched.
                    // ApplyValue is split on commas, each piece is trimmed and then compared
                    // ignoring case. break leaves only the inner loop. In the built-in table every
                    // non-zero-rate code appears under exactly one account. Example: "TX-NC"
                    // matches GST-9040 and no other account.
                    foreach (DataRow row in proposedAccountTable.Rows)
                    {
                        if (DataConvert.ToBoolean(row["IsTaxAccNo"]) && row["AccNo"].ToString().Length > 0)
                        {
                            string[] applyTaxCodes = row["ApplyValue"].ToString().Split(',');
                            foreach (string s in applyTaxCodes)
                            {
                                string readyToCompare = s.Trim();
                                if (String.Compare(taxCode, readyToCompare, true) == 0)
                                {
                                    // The account is written into the in-memory built-in row,
                                    // which later supplies TaxAccNo for the new tax type.
                                    taxTypeRow["TaxAccNo"] = row["AccNo"];
                                    proposedAccountRow = row;
                                    break;
                                }
                            }
                        }
                    }
                }

                // A GL account is created only when a tax account was matched and its AccNo is not
                // already in GLMast. Zero-rate codes leave proposedAccountRow null and never get
                // here.
                if (proposedAccountRow != null && glMastTable.Rows.Find(proposedAccountRow["AccNo"]) == null)
                {    
                    DataRow newAccountRow = glMastTable.NewRow();

                    newAccountRow.BeginEdit();
                    newAccountRow["AccNo"] = proposedAccountRow["AccNo"];
                    newAccountRow["Description"] = proposedAccountRow["AccDesc"];
                    newAccountRow["AccType"] = proposedAccountRow["AccType"];
                    //use system currency code as default
                    newAccountRow["CurrencyCode"] = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).LocalCurrencyCode;
                    newAccountRow["CashFlowCategory"] = "O";
                    newAccountRow.EndEdit();
                    // The new account goes into the loaded GLMast table and reaches the database
                    // only through the save below.
                    glMastTable.Rows.Add(newAccountRow);

                }

                // A tax type that already exists with this code is not changed; in that case only
                // a new GL account, if any, is added.
                if (taxTypeTable.Rows.Find(taxTypeRow["TaxType"].ToString()) == null)
                {
                    DataRow newTaxTypeRow = taxTypeTable.NewRow();

                    newTaxTypeRow.BeginEdit();
                    newTaxTypeRow["TaxType"] = taxTypeRow["TaxType"];
                    newTaxTypeRow["Description"] = taxTypeRow["Description"];
                    // The built-in rate goes through RoundPercent, so the stored TaxRate follows
                    // the percent precision of DecimalSetting rather than the registry value as
                    // read.
                    newTaxTypeRow["TaxRate"] = myDecimalSetting.RoundPercent(taxTypeRow["TaxRate"]);
                    newTaxTypeRow["Inclusive"] = "F";
                    newTaxTypeRow["IsActive"] = "T";
                    newTaxTypeRow["IsDefault"] = "F";
                    newTaxTypeRow["TaxTypeCategory"] = "";
                    newTaxTypeRow["TaxAccNo"] = taxTypeRow["TaxAccNo"];
                    newTaxTypeRow["SupplyPurchase"] = gstType;
                    newTaxTypeRow["IRASTaxCode"] = taxTypeRow["IRASTaxCode"];
                    newTaxTypeRow["LastUpdate"] = 0;
                    // Boolean columns of the built-in table become "T"/"F" text for the TaxType
                    // table.
                    newTaxTypeRow["IsZeroRate"] = DataConvert.BooleanToText((bool)taxTypeRow["IsZeroRate"]);
                    // Every built-in row has UseTrxTaxAccNo false, so this always yields "F". Rows
                    // with a DBNull IRASTaxCode, such as IM-GDS, IM-SVC and IS-ATMS, give an empty
                    // string and take the else branch.
                    if (taxTypeRow["IRASTaxCode"].ToString() == "BL" || taxTypeRow["IRASTaxCode"].ToString() == "TX-NC")
                        newTaxTypeRow["UseTrxTaxAccNo"] = DataConvert.BooleanToText((bool)taxTypeRow["UseTrxTaxAccNo"]);
                    else
                        newTaxTypeRow["UseTrxTaxAccNo"] = "F";
                    newTaxTypeRow.EndEdit();
                    taxTypeTable.Rows.Add(newTaxTypeRow);
                }

                // Both tables are saved even when nothing was added, and both saves are committed
                // with a single Commit.
                dbSetting.SimpleSaveDataTable(glMastTable, "SELECT * FROM GLMast");
                dbSetting.SimpleSaveDataTable(taxTypeTable, "SELECT * FROM TaxType");
                dbSetting.Commit();

                // Set only after Commit returns. An exception before that skips it and leaves the
                // method through finally.
                isSuccess = true;
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return isSuccess;
        }

        /// <summary>
        /// Each row holds Tick, TaxType, TaxRate, Description, TaxAccNo, IRASTaxCode, IsZeroRate,
        /// IsSystemType and UseTrxTaxAccNo, in that order. Rows with a rate use gstRate and put
        /// gstRateDisplay in the description; rows at 0 have IsZeroRate true. TaxAccNo starts as
        /// DBNull and AddConfigMalaysiaGST fills it. Every row has Tick false, IsSystemType true
        /// and UseTrxTaxAccNo false.
        /// </summary>
        internal DataTable CreateGSTSupplyTaxCodeTable(decimal gstRate, string gstRateDisplay)
        {
            DataTable taxCodeTable = new DataTable();
            taxCodeTable.Columns.Add("Tick", typeof(bool));
            taxCodeTable.Columns.Add("TaxType", typeof(string));
            taxCodeTable.Columns.Add("TaxRate", typeof(decimal));
            taxCodeTable.Columns.Add("Description", typeof(string));
            taxCodeTable.Columns.Add("TaxAccNo", typeof(string));
            taxCodeTable.Columns.Add("IRASTaxCode", typeof(string));
            taxCodeTable.Columns.Add("IsZeroRate", typeof(bool));
            taxCodeTable.Columns.Add("IsSystemType", typeof(bool));
            taxCodeTable.Columns.Add("UseTrxTaxAccNo", typeof(bool));

            // Several codes share one IRASTaxCode. For example, SR-S and SR-CG both map to "SR",
            // and ZDA and ZDA-CG both map to "ZDA".
            taxCodeTable.Rows.Add(new object[] { false, "SR-S", gstRate, String.Format("Output Tax {0}% - Standard Rated Supplies", gstRateDisplay), DBNull.Value, "SR", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "SR-CG", gstRate, String.Format("Output Tax {0}% - Disposal of business assets", gstRateDisplay), DBNull.Value, "SR", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "SR-MS", gstRate, String.Format("Output Tax {0}% - Standard Rated Supplies under Margin Scheme", gstRateDisplay), DBNull.Value, "SR-MS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "SR-JWS", gstRate, String.Format("Output Tax {0}% - Standard Rated Supplies under Jeweller Scheme", gstRateDisplay), DBNull.Value, "SR-JWS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ZRL", 0, "Output Tax 0% - Zero Rated Supplies", DBNull.Value, "ZRL", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ZDA", 0, "Output Tax 0% - Zero Rated Supplies to Designated Area", DBNull.Value, "ZDA", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ZDA-CG", 0, "Output Tax 0% - Zero Rated Supplies of Capital goods to Designated Area", DBNull.Value, "ZDA", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ZRE", 0, "Output Tax 0% - Zero Rated Supplies (Exports)", DBNull.Value, "ZRE", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ZRE-CG", 0, "Output Tax 0% - Zero Rated Supplies Of Capital Goods (Exports)", DBNull.Value, "ZRE", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "DS", gstRate, String.Format("Output Tax {0}% - Deemed Supplies", gstRateDisplay), DBNull.Value, "DS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "DS-I", gstRate, String.Format("Output Tax {0}% - Imported Services", gstRateDisplay), DBNull.Value, "DS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "DS-ATMS", gstRate, String.Format("Output Tax 0% - Disregarded Supplies under ATMS", gstRateDisplay), DBNull.Value, "DS", false, true, false });            
            taxCodeTable.Rows.Add(new object[] { false, "OS", 0, "Output Tax 0% - Out Of Scope Supplies", DBNull.Value, "OS", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "OS-TXM", 0, "Output Tax 0% - Out of Scope Supplies Of Oversea which are taxable in Malaysia", DBNull.Value, "OS-TXM", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "OS-TXM-CG", 0, "Output Tax 0% - Out Of Scope Supplies Of Capital Goods", DBNull.Value, "OS-TXM", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ES", 0, "Output Tax 0% - Exempt Supplies", DBNull.Value, "ES", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ES-CG", 0, "Output Tax 0% - Exempt Supplies Of Capital Goods", DBNull.Value, "ES", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ES-GU", 0, "Output Tax 0% - Exempt Supplies Of Land For General Use", DBNull.Value, "ES", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "IES", 0, "Output Tax 0% - Incidental Exempt Supplies", DBNull.Value, "IES", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "RS", 0, "Output Tax 0% - Relief Supplies", DBNull.Value, "RS", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "RS-CG", 0, "Output Tax 0% - Relief Supplies Of Capital Goods", DBNull.Value, "RS", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "GS", 0, "Output Tax 0% - Disregarded Supplies", DBNull.Value, "GS", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "GS-CG", 0, "Output Tax 0% - Disregarded Supplies Of Capital Goods", DBNull.Value, "GS", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "NTX", 0, "Output Tax 0% - Supplies with no tax chargeable", DBNull.Value, "NTX", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "NTX-CG", 0, "Output Tax 0% - Supplies with no tax chargeable Of Capital Goods", DBNull.Value, "NTX", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "NS", 0, "Output Tax 0% - Non-supply", DBNull.Value, "NS", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "AJS-APBD", gstRate, String.Format("Output Tax {0}% - Adjustment: AP Bad Debt Relief", gstRateDisplay), DBNull.Value, "AJS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "AJS-ARBD", gstRate, String.Format("Output Tax {0}% - Adjustment: AR Bad Debt Recovery", gstRateDisplay), DBNull.Value, "AJS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "AJS-CG", gstRate, String.Format("Output Tax {0}% - Adjustment: Capital Goods", gstRateDisplay), DBNull.Value, "AJS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "AJS-A", gstRate, String.Format("Output Tax {0}% - Adjustment: Annual", gstRateDisplay), DBNull.Value, "AJS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "AJS-O", gstRate, String.Format("Output Tax {0}% - Adjustment: Others", gstRateDisplay), DBNull.Value, "AJS", false, true, false });


            // The key is set after the rows are added. It makes TaxType the lookup column for
            // Rows.Find in AddConfigMalaysiaGST, and setting it would throw if two rows shared a
            // code.
            taxCodeTable.PrimaryKey = new DataColumn[] { taxCodeTable.Columns["TaxType"] };

            return taxCodeTable;
        }

        /// <summary>
        /// Uses the same columns and conventions as the supply table. Rows at 0 have IsZeroRate
        /// true, and rows with a rate have it false.
        /// </summary>
        internal DataTable CreateGSTPurchaseTaxCodeTable(decimal gstRate, string gstRateDisplay)
        {
            DataTable taxCodeTable = new DataTable();
            taxCodeTable.Columns.Add("Tick", typeof(bool));
            taxCodeTable.Columns.Add("TaxType", typeof(string));
            taxCodeTable.Columns.Add("TaxRate", typeof(decimal));
            taxCodeTable.Columns.Add("Description", typeof(string));
            taxCodeTable.Columns.Add("TaxAccNo", typeof(string));
            taxCodeTable.Columns.Add("IRASTaxCode", typeof(string));
            taxCodeTable.Columns.Add("IsZeroRate", typeof(bool));
            taxCodeTable.Columns.Add("IsSystemType", typeof(bool));
            taxCodeTable.Columns.Add("UseTrxTaxAccNo", typeof(bool));

            taxCodeTable.Rows.Add(new object[] { false, "TX-S", gstRate, String.Format("Input Tax {0}% – To Make Taxable Supplies (standard rated)", gstRateDisplay), DBNull.Value, "TX", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-Z", gstRate, String.Format("Input Tax {0}% – To Make Taxable Supplies (zero rated)", gstRateDisplay), DBNull.Value, "TX", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-I", gstRate, String.Format("Input Tax {0}% – Imported Services.", gstRateDisplay), DBNull.Value, "TX", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-CG", gstRate, String.Format("Input Tax {0}% – Capital Goods Acquired To Make Taxable Supplies", gstRateDisplay), DBNull.Value, "TX-CG", false, true, false });
            // TX-FRS is fixed at 2.00 whatever gstRate is, and its description has no placeholder.
            taxCodeTable.Rows.Add(new object[] { false, "TX-FRS", 2.00M, String.Format("Input Tax 2% – Purchase under Flat Rate Scheme"), DBNull.Value, "TX-FRS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-ES", gstRate, String.Format("Input Tax {0}% - To make Non-Incidental Exempt Supplies", gstRateDisplay), DBNull.Value, "TX-ES", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-ES-CG", gstRate, String.Format("Input Tax {0}% - Capital Goods Acquired To make Non-Incidental Exempt Supplies", gstRateDisplay), DBNull.Value, "TX-ES", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-IES", gstRate, String.Format("Input Tax {0}% - To make Incidental Exempt Supplies", gstRateDisplay), DBNull.Value, "TX-IES", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-IES-CG", gstRate, String.Format("Input Tax {0}% - Capital Goods Acquired To make Incidental Exempt Supplies", gstRateDisplay), DBNull.Value, "TX-IES", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-RE", gstRate, String.Format("Input Tax {0}% - Residual Input Tax", gstRateDisplay), DBNull.Value, "TX-RE", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-RE-CG", gstRate, String.Format("Input Tax {0}% - Residual Input Tax of Capital Goods", gstRateDisplay), DBNull.Value, "TX-RE", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "IM", gstRate, String.Format("Input Tax {0}% – Import of Goods", gstRateDisplay), DBNull.Value, "IM", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "IM-CG", gstRate, String.Format("Input Tax {0}% – Import of Capital Goods", gstRateDisplay), DBNull.Value, "IM-CG", false, true, false });
            // IM-GDS, IM-SVC and IS-ATMS carry a DBNull IRASTaxCode. SaveTaxType also clears
            // UseTrxTaxAccNo for IM-GDS and IM-SVC by their code.
            taxCodeTable.Rows.Add(new object[] { false, "IM-GDS", 0, "Purchase Imported Goods from supplier (Use in conjunction with IM or IS-ATS)", DBNull.Value, DBNull.Value, true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "IM-SVC", 0, "Purchase Imported Services from supplier.", DBNull.Value, DBNull.Value, true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "IS-ATS", 0, "Input Tax 0% - Imports Under Special Scheme (ATS)", DBNull.Value, "IS", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "IS-ATMS", 0, "Input Tax 0% - Imports Under Special Scheme (ATMS)", DBNull.Value, DBNull.Value, true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "BL", gstRate, String.Format("Input Tax {0}% - Not Claimable", gstRateDisplay), DBNull.Value, "BL", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-NC", gstRate, String.Format("Input Tax {0}% - GST Incurred and choose not to claim the Input Tax", gstRateDisplay), DBNull.Value, "TX-NC", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "NR", 0, "Input Tax 0% - Non-GST supplier", DBNull.Value, "NR", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ZP", 0, "Input Tax 0% - Purchase subject to GST other than standard rate", DBNull.Value, "ZP", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "OP", 0, "Input Tax 0% - Out of Scope", DBNull.Value, "OP", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "AJP-ARBD", gstRate, String.Format("Input Tax {0}% - Adjustment: AR Bad Debt Relief", gstRateDisplay), DBNull.Value, "AJP", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "AJP-APBD", gstRate, String.Format("Input Tax {0}% - Adjustment: AP Bad Debt Recovery", gstRateDisplay), DBNull.Value, "AJP", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "AJP-CG", gstRate, String.Format("Input Tax {0}% - Adjustment: Capital Goods", gstRateDisplay), DBNull.Value, "AJP", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "AJP-A", gstRate, String.Format("Input Tax {0}% - Adjustment: Annual", gstRateDisplay), DBNull.Value, "AJP", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "AJP-O", gstRate, String.Format("Input Tax {0}% - Adjustment: Others", gstRateDisplay), DBNull.Value, "AJP", false, true, false });

            taxCodeTable.PrimaryKey = new DataColumn[] { taxCodeTable.Columns["TaxType"] };

            return taxCodeTable;
        }

        /// <summary>
        /// Same column layout as the GST tables, but each row carries a literal rate of 7 or 0. No
        /// primary key is set, so Rows.Find cannot be used on the result.
        /// </summary>
        internal DataTable CreateIRASSupplyTaxCodeTable(decimal gstRate, string gstRateDisplay)
        {
            DataTable taxCodeTable = new DataTable();
            taxCodeTable.Columns.Add("Tick", typeof(bool));
            taxCodeTable.Columns.Add("TaxType", typeof(string));
            taxCodeTable.Columns.Add("TaxRate", typeof(decimal));
            taxCodeTable.Columns.Add("Description", typeof(string));
            taxCodeTable.Columns.Add("TaxAccNo", typeof(string));
            taxCodeTable.Columns.Add("IRASTaxCode", typeof(string));
            taxCodeTable.Columns.Add("IsZeroRate", typeof(bool));
            taxCodeTable.Columns.Add("IsSystemType", typeof(bool));
            taxCodeTable.Columns.Add("UseTrxTaxAccNo", typeof(bool));

            taxCodeTable.Rows.Add(new object[] { false, "SR", 7, "Standard-rated supplies with GST charged", DBNull.Value, "SR", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "SRCA-S", 0, "Customer Accounting supply made by supplier", DBNull.Value, "SRCA-S", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "SRCA-C", 7, "Customer Accounting supply made by the customer on supplier’s behalf", DBNull.Value, "SRCA-C", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ZR", 0, "Zero-rated supplies", DBNull.Value, "ZR", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ES33", 0, "Regulation 33 Exempt supplies", DBNull.Value, "ES33", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ESN33", 0, "Non Regulation 33 Exempt supplies", DBNull.Value, "ESN33", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "DS", 7, "Deemed supplies", DBNull.Value, "DS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "OS", 0, "Out-of-scope supplies", DBNull.Value, "OS", true, true, false });

            return taxCodeTable;
        }

        /// <summary>
        /// Purchase counterpart of the table above, with the same literal rates and no primary key.
        /// SRCA has a DBNull IRASTaxCode.
        /// </summary>
        internal DataTable CreateIRASPurchaseTaxCodeTable(decimal gstRate, string gstRateDisplay)
        {
            DataTable taxCodeTable = new DataTable();
            taxCodeTable.Columns.Add("Tick", typeof(bool));
            taxCodeTable.Columns.Add("TaxType", typeof(string));
            taxCodeTable.Columns.Add("TaxRate", typeof(decimal));
            taxCodeTable.Columns.Add("Description", typeof(string));
            taxCodeTable.Columns.Add("TaxAccNo", typeof(string));
            taxCodeTable.Columns.Add("IRASTaxCode", typeof(string));
            taxCodeTable.Columns.Add("IsZeroRate", typeof(bool));
            taxCodeTable.Columns.Add("IsSystemType", typeof(bool));
            taxCodeTable.Columns.Add("UseTrxTaxAccNo", typeof(bool));

            taxCodeTable.Rows.Add(new object[] { false, "TX", 7, "Purchases from GST-registered suppliers that are subject to GST at 7%", DBNull.Value, "TX", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TXCA", 7, "Local purchases of prescribed goods subject to customer accounting", DBNull.Value, "TXCA", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "SRCA", 0, "Customer Accounting for prescribed goods. (Special Tax Code)", DBNull.Value, DBNull.Value, true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ZP", 0, "Purchases from GST-registered suppliers that are subject to GST at 0%", DBNull.Value, "ZP", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "IM", 7, "7% GST paid to Singapore Customs on the import of goods into Singapore", DBNull.Value, "IM", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "ME", 0, "Imports where the GST payable is suspended", DBNull.Value, "ME", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "IGDS", 7, "Imports where the GST is suspended until the filing of the GST return", DBNull.Value, "IGDS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "BL", 7, "Purchases where 7% GST is incurred but is specifically not claimable", DBNull.Value, "BL", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "NR", 0, "Purchases from non-GST registered suppliers", DBNull.Value, "NR", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "EP", 0, "Purchases specifically exempted from GST", DBNull.Value, "EP", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "OP", 0, "Supplies outside the scope of the GST Act", DBNull.Value, "OP", true, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-ESS", 7, "GST incurred directly attributable to Regulation 33 exempt supplies", DBNull.Value, "TX-ESS", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-N33", 7, "GST incurred directly attributable to Non-Regulation 33 exempt supplies", DBNull.Value, "TX-N33", false, true, false });
            taxCodeTable.Rows.Add(new object[] { false, "TX-RE", 7, "GST incurred that is not directly attributable to taxable or exempt supplies", DBNull.Value, "TX-RE", false, true, false });

            return taxCodeTable;
        }
        
        /// <summary>
        /// Each row proposes one GL account: AccNo is the built-in code converted to the registry's
        /// account format, alongside AccDesc, AccType and a readable UseInDesc. Tick, Status and
        /// IsExist start as false, "New" and false on every row.
        /// </summary>
        internal DataTable CreateProposedAccountTable(string accountCodeFormat)
        {
            DataTable aDataTable = new DataTable();
            aDataTable.Columns.Add("AccNo", typeof(string));
            aDataTable.Columns.Add("AccDesc", typeof(string));
            aDataTable.Columns.Add("AccType", typeof(string));
            aDataTable.Columns.Add("UseInDesc", typeof(string));
            aDataTable.Columns.Add("Tick", typeof(bool));
            aDataTable.Columns.Add("Status", typeof(string));
            aDataTable.Columns.Add("IsExist", typeof(bool));
            aDataTable.Columns.Add("IsTaxAccNo", typeof(bool));
            aDataTable.Columns.Add("ApplyType", typeof(ProposedAccountApplyType));
            aDataTable.Columns.Add("ApplyValue", typeof(string));

            // The key is set before any row is added. If the format maps two codes to the same
            // text, the second Rows.Add throws a ConstraintException. Example: with format
            // "LL-000", both "GST-3010" and "GST-3020" become "GS-T30".
            aDataTable.PrimaryKey = new DataColumn[] { aDataTable.Columns["AccNo"] };
            
            // The first five rows have IsTaxAccNo true, and their ApplyValue lists the tax codes
            // whose TaxAccNo this account becomes.
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-3010", accountCodeFormat), "INPUT TAX ACCOUNT", "CA", "TX-S, TX-Z, TX-I, TX-CG, TX-FRS, TX-IES, TX-IES-CG, IM, IM-CG, AJP-ARBD, AJP-APBD, AJP-CG, AJP-A, AJP-O", false, "New", false, true, ProposedAccountApplyType.InputTax, "TX-S, TX-Z, TX-I, TX-CG, TX-FRS, TX-IES, TX-IES-CG, IM, IM-CG, AJP-ARBD, AJP-APBD, AJP-CG, AJP-A, AJP-O" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-9010", accountCodeFormat), "INPUT TAX NOT CLAIMABLE", "EP", "BL, TX-ES, TX-ES-CG", false, "New", false, true, ProposedAccountApplyType.InputTaxNotClaim, "BL, TX-ES, TX-ES-CG" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-9040", accountCodeFormat), "INPUT TAX NOT CLAIM (ND)", "EP", "TX-NC", false, "New", false, true, ProposedAccountApplyType.InputTaxNotClaim, "TX-NC" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-3020", accountCodeFormat), "RESIDUAL INPUT TAX", "CA", "TX-RE, TX-RE-CG", false, "New", false, true, ProposedAccountApplyType.ResidualInputTax, "TX-RE, TX-RE-CG" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-4010", accountCodeFormat), "OUTPUT TAX ACCOUNT", "CL", "SR-S, SR-CG, SR-MS, SR-JWS, DS, DS-I, DS-ATMS, AJS-APBD, AJS-ARBD, AJS-CG, AJS-A, AJS-O", false, "New", false, true, ProposedAccountApplyType.OutputTax, "SR-S, SR-CG, SR-MS, SR-JWS, DS, DS-I, DS-ATMS, AJS-APBD, AJS-ARBD, AJS-CG, AJS-A, AJS-O" });
            // From here on, IsTaxAccNo is false and ApplyValue names setting fields rather than
            // tax codes, so the tax account search in AddConfigMalaysiaGST skips these rows.
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-4020", accountCodeFormat), "GST CONTROL ACCOUNT", "CL", "Submit GST Return", false, "New", false, false, ProposedAccountApplyType.GSTControl, "GSTControlAccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-3040", accountCodeFormat), "GST ON DO", "CA", "GST on DO", false, "New", false, false, ProposedAccountApplyType.GSTDO, "GSTDOAccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-3050", accountCodeFormat), "GST ON PAYMENT", "CA", "GST on Payment", false, "New", false, false, ProposedAccountApplyType.GSTPayment, "GSTPaymentAccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-9030", accountCodeFormat), "GST ON GIFT", "EP", "GST on Gift", false, "New", false, false, ProposedAccountApplyType.GiftRuleGSTAccNo, "GiftRuleGSTAccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-4030", accountCodeFormat), "AR BAD DEBT RELIEF/RECOVERY", "CL", "AR Bad Debt Relief, AR Bad Debt Recovery", false, "New", false, false, ProposedAccountApplyType.ARBadDebtReliefRecovery, "ARBadDebtReliefAccNo, ARBadDebtRecoveryAccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-9020", accountCodeFormat), "AR BAD AND DOUBTFUL DEBT", "EP", "AR Bad Debt", false, "New", false, false, ProposedAccountApplyType.ARBadDebt, "ARBadDebtAccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-3030", accountCodeFormat), "AP (CREDITOR) BAD DEBT RELIEF/RECOVERY", "CA", "AP Bad Debt Relief, AP Bad Debt Recovery", false, "New", false, false, ProposedAccountApplyType.APBadDebtReliefRecovery, "APBadDebtReliefAccNo, APBadDebtRecoveryAccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-5010", accountCodeFormat), "AP (CREDITOR) BAD & DOUBTFUL DEBT", "OI", "AP Bad Debt", false, "New", false, false, ProposedAccountApplyType.APBadDebt, "APBadDebtAccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-3060", accountCodeFormat), "DEFERRED INPUT TAX ACCOUNT", "CA", "Different GST Date with Doc Date (Purchase document)", false, "New", false, false, ProposedAccountApplyType.DeferredInputTaxAccNo, "DeferredInputTaxAccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-4040", accountCodeFormat), "DEFERRED OUTPUT TAX ACCOUNT", "CL", "Different GST Date with Doc Date (Sales document)", false, "New", false, false, ProposedAccountApplyType.DeferredOutputTaxAccNo, "DeferredOutputTaxAccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-4050", accountCodeFormat), "GST ON REALIZED GAIN LOSS", "CL", "GST on Realized Gain Loss", false, "New", false, false, ProposedAccountApplyType.GSTRealizedGainLoss, "GSTRealizedGainLossAccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-3070", accountCodeFormat), "PARTIAL EXEMPTION ANNUAL ADJUSTMENT", "CA", "Partial Exemption Annual Adjustment", false, "New", false, false, ProposedAccountApplyType.PartialExemption, "PartialExemptionAnnualAdjAccNo, PartialExemptionAnnualAdj2AccNo" });
            aDataTable.Rows.Add(new object[] { ConvertToNewAccountCodeFormat("GST-5020", accountCodeFormat), "CAPITAL GOODS ADJUSTMENT GST INCOME", "OI", "Capital Goods Adjustment GST Income", false, "New", false, false, ProposedAccountApplyType.CapitalGoodsAdj, "CapitalGoodsAdjGSTIncomeAccNo" });

            return aDataTable;
        }
        
        /// <summary>
        /// Fits a built-in account code to the format string. Letters and digits are kept and other
        /// characters are dropped, then the format is walked one character at a time. 'L' takes the
        /// next character if it is a letter and otherwise writes "A" without consuming it. 'A' and
        /// '0' take the next character of any kind. Any other format character is copied as it is.
        /// An empty format returns the code unchanged.
        /// </summary>
        private string ConvertToNewAccountCodeFormat(string accNo, string newAccountCodeFormat)
        {
            if (newAccountCodeFormat.Length == 0) 
                return accNo;

            string trimmedAccNo = "";

            foreach (char c in accNo)
            {
                if (Char.IsLetterOrDigit(c)) trimmedAccNo += c.ToString();
            }

            string returnString = "";
            int formatPos = 0;
            int accNoPos = 0;

            // The first pass stops when either the format or the code runs out, and any code
            // characters left over are dropped. Example: format "LLLL-00000" with "GST3010" gives
            // G, S, T, then "A" because '3' is not a letter, then "-", then 3, 0, 1, 0. That makes
            // "GSTA-3010" with one format slot left.
            while (formatPos < newAccountCodeFormat.Length && accNoPos < trimmedAccNo.Length)
            {
                switch (newAccountCodeFormat[formatPos])
                {
                    case 'L':
                        if (Char.IsLetter(trimmedAccNo[accNoPos]))
                            returnString += trimmedAccNo[accNoPos++].ToString();
                        else
                            returnString += "A";
                        break;
                    case 'A':
                    case '0':
                        // Here any character is consumed, so a letter can fill a digit slot. This
                        // is how "T" ends up in "GS-T30" in the "LL-000" example.
                        returnString += trimmedAccNo[accNoPos++].ToString();
                        break;
                    default:
                        returnString += newAccountCodeFormat[formatPos].ToString();
                        break;
                }
                formatPos++;
            }

            // The second pass pads the remaining format slots: "A" for 'L', "0" for 'A' or '0',
            // and literal characters as they are. In the example, the last '0' adds "0", giving
            // "GSTA-30100". Each format character adds exactly one character, so the result always
            // has the format's length.
            while (formatPos < newAccountCodeFormat.Length)
            {
                switch (newAccountCodeFormat[formatPos])
                {
                    case 'L':
                        returnString += "A";
                        break;
                    case 'A':
                    case '0':
                        returnString += "0";
                        break;
                    default:
                        returnString += newAccountCodeFormat[formatPos].ToString();
                        break;
                }
                formatPos++;

            }

            return returnString;
        }

        /// <summary>
        /// Builds the audit detail text, one line per column. The row must have an Original
        /// version, as Modified and Unchanged rows do; reading Original on an Added row throws.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn col in row.Table.Columns)
            {
                // LastUpdate and IRASTaxCode never appear in the message.
                if (col.ColumnName != "LastUpdate"
                    && col.ColumnName != "IRASTaxCode")//ignore LastUpdate & IRASTaxCode
                {
                    String fieldDisplayName;

                    // The "Inclusive" column is labelled with fixed English text instead of a
                    // localized string. Columns with no label of their own fall back to the column
                    // name.
                    if (col.ColumnName == "TaxType")
                        fieldDisplayName = Localizer.GetString(GeneralMaintStringId.TaxType);
                    else if (col.ColumnName == "TaxTypeCategory")
                        fieldDisplayName = Localizer.GetString(GeneralMaintStringId.TaxTypeCategory);
                    else if (col.ColumnName == "Description")
                        fieldDisplayName = Localizer.GetString(GeneralMaintStringId.Description);
                    else if (col.ColumnName == "TaxAccNo")
                        fieldDisplayName = Localizer.GetString(GeneralMaintStringId.TaxAccountNo);
                    else if (col.ColumnName == "SupplyPurchase")
                        fieldDisplayName = Localizer.GetString(GeneralMaintStringId.SupplyPurchase);
                    else if (col.ColumnName == "Inclusive")
                        fieldDisplayName = "Tax Calculation Method";
                    else if (col.ColumnName == "TaxRate")
                        fieldDisplayName = Localizer.GetString(GeneralMaintStringId.TaxPercentage);
                    else if (col.ColumnName == "IsActive")
                        fieldDisplayName = Localizer.GetString(GeneralMaintStringId.IsActive);
                    else if (col.ColumnName == "IsDefault")
                        fieldDisplayName = Localizer.GetString(GeneralMaintStringId.IsDefault);
                    else if (col.ColumnName == "IsZeroRate")
                        fieldDisplayName = Localizer.GetString(GeneralMaintStringId.IsZeroRate);
                    else if (col.ColumnName == "UseTrxTaxAccNo")
                        fieldDisplayName = Localizer.GetString(GeneralMaintStringId.UseTrxTaxAccNo);
                    else
                        fieldDisplayName = col.ColumnName;

                    // Both versions are converted to display form before they are compared.
                    Object oldValue = row[col, DataRowVersion.Original];
                    Object newValue = row[col];

                    //Format Old & New Value
                    if (col.ColumnName == "SupplyPurchase")
                    {
                        // "S" shows as Supply and any other non-null value as Purchase. DBNull is
                        // left as it is.
                        if (oldValue != DBNull.Value)
                            oldValue = (oldValue.ToString() == "S") ? Localizer.GetString(GeneralMaintStringId.Supply) : Localizer.GetString(GeneralMaintStringId.Purchase);

                        if (newValue != DBNull.Value)
                            newValue = (newValue.ToString() == "S") ? Localizer.GetString(GeneralMaintStringId.Supply) : Localizer.GetString(GeneralMaintStringId.Purchase);
                    }
                    else if (col.ColumnName == "Inclusive")
                    {
                        // "T" shows as Inclusive and any other non-null value as Exclusive.
                        if (oldValue != DBNull.Value)
                            oldValue = (oldValue.ToString() == "T") ? Localizer.GetString(GeneralMaintStringId.Inclusive) : Localizer.GetString(GeneralMaintStringId.Exclusive);

                        if (newValue != DBNull.Value)
                            newValue = (newValue.ToString() == "T") ? Localizer.GetString(GeneralMaintStringId.Inclusive) : Localizer.GetString(GeneralMaintStringId.Exclusive);
                    }
                    else if (col.ColumnName == "TaxRate")
                    {
                        // Rates are compared as formatted text, so two values that FormatPercent
                        // renders the same produce no change line.
                        if (oldValue != DBNull.Value)
                            oldValue = myDecimalSetting.FormatPercent(DataConvert.ToDecimal(oldValue));

                        if (newValue != DBNull.Value)
                            newValue = myDecimalSetting.FormatPercent(DataConvert.ToDecimal(newValue));
                    }
                    else if (col.ColumnName == "IsActive")
                    {
                        // The four flag columns are turned from their "T"/"F" text into booleans,
                        // so the message shows True or False.
                        if (oldValue != DBNull.Value)
                            oldValue = DataConvert.TextToBoolean(oldValue);

                        if (newValue != DBNull.Value)
                            newValue = DataConvert.TextToBoolean(newValue);
                    }
                    else if (col.ColumnName == "IsDefault")
                    {
                        if (oldValue != DBNull.Value)
                            oldValue = DataConvert.TextToBoolean(oldValue);

                        if (newValue != DBNull.Value)
                            newValue = DataConvert.TextToBoolean(newValue);
                    }
                    else if (col.ColumnName == "IsZeroRate")
                    {
                        if (oldValue != DBNull.Value)
                            oldValue = DataConvert.TextToBoolean(oldValue);

                        if (newValue != DBNull.Value)
                            newValue = DataConvert.TextToBoolean(newValue);
                    }
                    else if (col.ColumnName == "UseTrxTaxAccNo")
                    {
                        if (oldValue != DBNull.Value)
                            oldValue = DataConvert.TextToBoolean(oldValue);

                        if (newValue != DBNull.Value)
                            newValue = DataConvert.TextToBoolean(newValue);
                    }

                    // For a Modified row, only changed columns are written, as "Label: old To new"
                    // with the word To localized. Example: a rate changed from 6 to 10 gives one
                    // TaxPercentage line and nothing for the unchanged columns.
                    if (row.RowState == DataRowState.Modified)
                    {
                        // DBNull on both sides counts as equal, because DBNull.Equals matches
                        // another DBNull.
                        if (!oldValue.Equals(newValue))
                            sb.AppendLine(fieldDisplayName + ": " + oldValue + " " +
                                Localizer.GetString(GeneralMaintStringId.To) + " " + newValue);
                    }
                    else
                    {
                        // For any other row state, every column is written with its current value,
                        // regardless of any change.
                        sb.AppendLine(fieldDisplayName + ": " + newValue);

                    }
                }
            }
            return sb.ToString();
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// The base storage methods do nothing: LoadBrowseTable and LoadData return null, and
        /// SaveData and DeleteData are no-ops. The entity methods therefore work only through a
        /// subclass that overrides them, such as TaxTypeCommandSQL.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        protected virtual DataTable LoadData(String taxType)
        {
            return null;
        }

        protected virtual void SaveData(DataTable dt)
        {
            return;
        }

        protected virtual void DeleteData(String taxType)
        {
            return;
        }

        /// <summary>
        /// The base version reports zero for both sizes.
        /// </summary>
        public virtual void GetCodeSize(out int accNoCodeSize, out int accDescriptionSize) 
        {
            accNoCodeSize = 0;
            accDescriptionSize = 0;
        }

        #endregion

        #region SQL Command

        /// <summary>
        /// SQL implementation of the storage methods. Create returns this type for MSSQL settings.
        /// </summary>
        public class TaxTypeCommandSQL : TaxTypeCommand
		{
            #region TaxType Entity protected method
            public override DataTable LoadBrowseTable()
            {
                // Reads every tax type ordered by code. AddConfigMalaysiaGST looks codes up in
                // this table with Rows.Find.
                return myDBSetting.GetDataTable("SELECT * FROM TaxType ORDER BY TaxType", true);
            }

            protected override DataTable LoadData(String taxType)
            {
                DataTable dt = new DataTable("TaxType");

                // An empty code returns only the schema. It is renamed to TaxType because
                // GetSchema replaces the table created above. A non-empty code loads only the rows
                // matching it, through a ? parameter.
                if (taxType.Length == 0)
                {
                    dt = myDBSetting.GetSchema("SELECT * FROM TaxType"); dt.TableName = "TaxType";
                }
                else
                {
                    myDBSetting.LoadDataTable(dt, "SELECT * FROM TaxType " +
                        "WHERE TaxType=?", true, taxType);
                }
                return dt;
            }

            /// <summary>
            /// Runs in its own transaction, separate from any transaction the caller might hold.
            /// </summary>
            protected override void SaveData(DataTable dt)
            {
                DBSetting dbSetting = myDBSetting.StartTransaction();

                try
                {
                    dbSetting.SimpleSaveDataTable(dt, "SELECT * FROM TaxType");

                    // Only the first row is checked. When it is the default, every other tax type
                    // on the same SupplyPurchase side loses its default flag. Example: saving
                    // supply code "SR-S" as default clears IsDefault on the other "S" rows and
                    // leaves the "P" rows alone.
                    if (dt.Rows.Count > 0 && DataConvert.TextToBoolean(dt.Rows[0]["IsDefault"]))
                    {
                        dbSetting.ExecuteNonQuery("Update TaxType Set IsDefault='F' Where TaxType!=? AND SupplyPurchase=?",
                            dt.Rows[0]["TaxType"].ToString(), dt.Rows[0]["SupplyPurchase"].ToString());
                    }

                    dbSetting.Commit();
                }
                catch (PrimaryKeyException e)
                {
                    string key = dt.Rows[0]["TaxType"].ToString();
                    throw new PrimaryKeyException(
                        Localizer.GetString(BaseStringId.ErrorDuplicateMasterData,
                        myDisplayName, key), "", e);
                }
                catch (DBConcurrencyException cee)
                {
                    // A concurrency conflict becomes a DataAccessException with the
                    // updated-or-deleted message.
                    throw new DataAccessException(
                        Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), cee);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
            }

            /// <summary>
            /// Deletes by code on the main connection, outside any transaction. A
            /// MissingMasterDataException is rethrown as a message naming the tax type and the
            /// display name of the table given in e.DepentByTableName.
            /// </summary>
            protected override void DeleteData(String taxType)
            {
                try
                {
                    myDBSetting.ExecuteNonQuery("DELETE FROM TaxType " +
                    "WHERE TaxType=?", taxType);
                }

                catch (DBConcurrencyException)
                {
                    throw new DataAccessException(
                        Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
                }
                catch (MissingMasterDataException e)
                {
                    throw new StandardApplicationException(
                        Localizer.GetString(BaseStringId.ErrorMissingMasterData,
                        myDisplayName, taxType, DataHelper.GetDisplayName(e.DepentByTableName)));
                }
            }

            /// <summary>
            /// The sizes come from the MaxLength of the AccNo and Description columns in the GLMAST
            /// schema. DataColumn.MaxLength is -1 when no limit is known.
            /// </summary>
            public override void GetCodeSize(out int accNoCodeSize, out int accDescriptionSize)
            {
                DataTable dt;
                dt = myDBSetting.GetSchema("SELECT * FROM GLMAST");

                accNoCodeSize = dt.Columns["AccNo"].MaxLength;
                accDescriptionSize = dt.Columns["Description"].MaxLength;
            }
            #endregion 
        }
        #endregion
    }
}
