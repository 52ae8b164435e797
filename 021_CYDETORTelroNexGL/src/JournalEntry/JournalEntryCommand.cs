/*
 * Loads, creates, edits, deletes and posts journal entry documents, each held as a DataSet with
 * Master, ShadowMaster and Detail tables. Create picks the database-specific subclass, whose
 * overrides of the virtual load, save, delete and search members run the queries, and fills the
 * shared settings that later steps read: currencies, fiscal year, decimal rounding and user. Every
 * path that hands out a JournalEntry first adds the ShadowMaster copy of the master table and
 * passes this command in as the document's owner. Posting turns detail lines into GL entries, bank
 * lines, tax lines and audit records: GetGLTrans builds working rows per line and per tax, groups
 * them by project and department, and AddGLTransFromDRCRRows pairs debits with credits while
 * carrying one rounded local running total. Script hooks run when a document is created and around
 * deletion.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;

using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.GLLogic;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Data;
using CYDETOR.Localization;
using ICSharpCode.SharpZipLib.Zip;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    /// <summary>
    /// Base command for journal entries. Create only ever returns a JournalEntryCommandSQL. The
    /// virtual data-access members here return null, -1 or 0, or do nothing, unless a subclass
    /// overrides them, so the public View, Edit and AddNew paths depend on those overrides to get
    /// any data.
    /// </summary>
    public class JournalEntryCommand
    {
        /// <summary>
        /// Table names used to index every journal entry DataSet this class touches. ShadowMaster
        /// is not loaded from the database; CreateShadowMasterTable copies it from Master.
        /// </summary>
        internal const string MasterTableName = "Master";
        internal const string ShadowMasterTableName = "ShadowMaster";
        internal const string DetailTableName = "Detail";

        /// <summary>
        /// Exposed through DataTableAllMaster. The constructor creates it empty, and nothing else
        /// in this class fills it.
        /// </summary>
        protected DataTable myDataTableAllMaster;

        protected internal DBSetting myDBSetting;

		/// <summary>
		/// Tax type helper created once in Create. GetGLTrans uses it only to read a tax type's
		/// account currency; the other tax lookups in this class build their own TaxType from the
		/// DBSetting they are given.
		/// </summary>
		protected internal TaxType myTaxTypeHelper;

        /// <summary>
        /// Fiscal year settings used by InternalEdit to check the document date, and in some cases
        /// the tax date, before a document is opened for editing.
        /// </summary>
        protected internal FiscalYear myFiscalYear;
		
		/// <summary>
		/// Internal so that callers go through Create, which fills the settings fields after
		/// construction. An instance made any other way has those fields null.
		/// </summary>
		internal JournalEntryCommand()
		{
            myDataTableAllMaster = new DataTable();
        }

		/// <summary>
		/// Factory that returns a fully configured command. Every later method relies on the fields
		/// it sets, such as the tax base currency code, which Create never leaves empty.
		/// </summary>
		public static JournalEntryCommand Create(DBSetting dbSetting)
		{
            // The login check runs before any object is built, so an unauthenticated caller gets
            // no command.
            UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

            JournalEntryCommand result = null;
			// Only the SQL server type gets a command. Any other type goes to
			// ThrowServerTypeNotSupportedException, and the settings below are assigned only after
			// this choice.
			if (dbSetting.ServerType == DBServerType.SQL)
				result = new JournalEntryCommandSQL();
            else
				dbSetting.ThrowServerTypeNotSupportedException();

			result.myDBSetting = dbSetting;
            // Decimal settings drive RoundCurrency in CalcRoundedValue and in PostToGL. User
            // authentication supplies the login user ID that is written to the trash record and to
            // the activity messages.
            result.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			
			result.myTaxTypeHelper = TaxType.Create(dbSetting);
            result.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            result.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);

            DBRegistry registry = DBRegistry.Create(dbSetting);
            // Read once here. The property setter can change it later on this instance without
            // touching the registry.
            result.AllowNotBalanceByProjectDepartment = registry.GetBoolean(new AllowNotBalanceByProjectDepartmentInJournalEntry());
            result.myLocalCurrencyCode = registry.GetString(new LocalCurrencyCode());
            
            // The registry's tax base currency is used only when the AdvancedCurrency module is
            // enabled. Otherwise it starts empty and falls back to local currency below.
            if (ModuleControl.GetOrCreate(dbSetting).ModuleController.AdvancedCurrency.Enable)
            {
                result.myTaxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
            }
            else
            {
                result.myTaxBaseCurrencyCode = "";
            }

            // Guarantees a non-empty tax base code whenever local currency is set. For example,
            // with the module off and local currency "ABC", both codes become "ABC", so
            // InitNewMasterRow sets ToTaxCurrencyRate to 1 and GetGLTrans keeps the default rates
            // for tax lines.
            if (result.myTaxBaseCurrencyCode.Length == 0)
                result.myTaxBaseCurrencyCode = result.myLocalCurrencyCode;

            return result;
		}

        /// <summary>
        /// One AsyncDataSetUpdate shared by every command in the process. It is created on first
        /// read of DataSetUpdate and is never replaced afterwards.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }
		
		/// <summary>
		/// Loads one master row by key. The detail query below joins GLMAST for AccountDesc and
		/// SpecialAccType; posting selects bank and cash lines by SpecialAccType.
		/// </summary>
		protected const string LoadMasterDataSQL = "SELECT * FROM JE WHERE DocKey=@DocKey";
		
		protected const string LoadDetailDataSQL = "SELECT A.*, B.Description AS AccountDesc, B.SpecialAccType FROM JEDTL A LEFT OUTER JOIN GLMAST B ON (A.AccNo=B.AccNo) WHERE DocKey=@DocKey ORDER BY A.Seq";

        protected const string LoadMasterDataByDocNoSQL = "SELECT * FROM JE WHERE DocNo=@DocNo";
		
		/// <summary>
		/// Same detail load as by key, but it reaches the lines through the JE row with the given
		/// DocNo, ordered by Seq as the posting code expects.
		/// </summary>
		protected const string LoadDetailDataByDocNoSQL = "SELECT A.*, C.Description AS AccountDesc, C.SpecialAccType FROM JEDTL A LEFT OUTER JOIN GLMAST C ON (A.AccNo=C.AccNo), JE B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";
		
		/// <summary>
		/// Unfiltered selects that give the master and detail table shapes for saving.
		/// </summary>
		protected const string SaveMasterDataSQL = "SELECT * FROM JE";

		protected const string SaveDetailDataSQL = "SELECT * FROM JEDTL";

		protected const string DeleteMasterDataSQL = "DELETE FROM JE WHERE DocKey=@DocKey";

		protected const string DeleteDetailDataSQL = "DELETE FROM JEDTL WHERE DocKey=@DocKey";
		
		/// <summary>
		/// {0} takes the column list. In the search form, {1} follows the join condition directly,
		/// so any text put there has to start with its own connective such as AND. DISTINCT keeps
		/// one master row when several detail lines match.
		/// </summary>
		protected const string LoadAllMasterDataSQL = "SELECT {0} FROM JE";

		protected const string LoadSearchMasterDataSQL = "SELECT DISTINCT {0} FROM JE A, JEDTL B WHERE (A.DocKey=B.DocKey) {1}";

        protected const string LoadSearchMasterDataOnlySQL = "SELECT {0} FROM JE A";

        /// <summary>
        /// Design-report queries limited to the first five documents by DocKey. The detail query
        /// picks its lines from those same five keys.
        /// </summary>
        protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vJournalEntry ORDER BY DocKey";

		protected const string LoadDesignReportDetailDataSQL = "SELECT * FROM vJournalEntryDetail WHERE DocKey IN (SELECT TOP 5 DocKey FROM vJournalEntry ORDER BY DocKey) ORDER BY DocKey, Seq";

		protected const string LoadReportMasterDataSQL = "SELECT * FROM vJournalEntry WHERE DocKey=@DocKey";

		protected const string LoadReportDetailDataSQL = "SELECT * FROM vJournalEntryDetail WHERE DocKey=@DocKey ORDER BY Seq";

		/// <summary>
		/// Base versions return no data. View and Edit pass whatever comes back straight to
		/// InternalView or InternalEdit, which read its Master table.
		/// </summary>
		protected virtual DataSet LoadData(long docKey)
		{
			return null;
		}

		protected virtual DataSet LoadData(string docNo)
		{
			return null;
		}

        /// <summary>
        /// The navigation hooks return a DocKey, or a negative value when there is no document.
        /// ViewFirst, ViewLast, ViewNext and ViewPrev return null for any negative result.
        /// </summary>
        protected virtual long LoadFirst()
        {
            return -1;
        }

        protected virtual long LoadLast()
        {
            return -1;
        }

        protected virtual long LoadNext(string docNo)
        {
            return -1;
        }

        protected virtual long LoadPrev(string docNo)
        {
            return -1;
        }

        /// <summary>
        /// The base does nothing. postGLAndTaxTrans is the flag that PostToGL, PostToTaxTrans and
        /// GetTaxTrans use to post documents whose SourceType is set and is not "GI".
        /// </summary>
        protected internal virtual void SaveData(JournalEntry journalEntry, bool postGLAndTaxTrans)
		{
		}
		
		protected internal virtual void DeleteData(long docKey)
		{
		}
		
		internal virtual DataRow LoadAccountData(string accNo)
		{
			return null;
		}

        /// <summary>
        /// Filled from the registry in Create and exposed as a read/write property. No method in
        /// this class reads it.
        /// </summary>
        private bool myAllowNotBalanceByProjectDepartment;
        public bool AllowNotBalanceByProjectDepartment
        {
            get { return myAllowNotBalanceByProjectDepartment; }
            set { myAllowNotBalanceByProjectDepartment = value; }
        }

        public DataTable DataTableAllMaster
        {
            get { return myDataTableAllMaster; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Local currency from the registry. A new document gets it as its currency, with
        /// CurrencyRate 1.
        /// </summary>
        private string myLocalCurrencyCode;
		public string LocalCurrencyCode
		{
			get { return myLocalCurrencyCode; }
		}

        /// <summary>
        /// Never empty after Create. GetGLTrans compares it with the document currency and with
        /// GeneralSetting.LocalCurrencyCode to choose tax rates and adjustments, and the code "MYR"
        /// turns on use of the separate TaxDate.
        /// </summary>
        protected internal string myTaxBaseCurrencyCode;

        protected internal GeneralSetting myGeneralSetting;
        public GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }

        /// <summary>
        /// Reads the journal type most recently stored by SaveJournalType. InitNewMasterRow uses it
        /// as the default for new documents.
        /// </summary>
        protected string LoadLastSavedJournalType()
        {
            return DBRegistry.Create(myDBSetting).GetString(new JournalEntryJournalTypeID()); 
        }

        /// <summary>
        /// Stores the given journal type as the registry's new value for JournalEntryJournalTypeID.
        /// </summary>
        protected void SaveJournalType(string journalType)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            JournalEntryJournalTypeID id = new JournalEntryJournalTypeID();
            id.NewValue = journalType;
            registry.SetValue(id);
        }
		
		/// <summary>
		/// Adds ShadowMaster as a full copy of Master, schema and rows, only if it is not there
		/// yet, so repeated calls are harmless. The copy reflects Master as it is at the moment of
		/// the call.
		/// </summary>
		private void CreateShadowMasterTable(DataSet ds)
		{
			if (ds.Tables.IndexOf(ShadowMasterTableName) < 0)
			{
				DataTable shadowMasterTable = ds.Tables[MasterTableName].Copy();
				shadowMasterTable.TableName = ShadowMasterTableName;
				ds.Tables.Add(shadowMasterTable);
			}
		}

		/// <summary>
		/// Rebuilds a document saved with SaveToTempDocument. It returns null when nothing is
		/// stored under the key. A stored DataSet may lack columns that later code reads, so each
		/// missing column is added before the JournalEntry is built.
		/// </summary>
		public JournalEntry LoadFromTempDocument(long docKey)
		{
			TempDocument tempDocument = TempDocument.Create(myDBSetting);
            DBRegistry registry = DBRegistry.Create(myDBSetting);

			DataSet ds = tempDocument.Load("JE", docKey);
			if (ds == null)
				return null;

			// These added tax-currency and total columns stay null in existing rows; nothing below
			// fills them.
			if (!ds.Tables[MasterTableName].Columns.Contains("TaxCurrencyTaxDR"))
				ds.Tables[MasterTableName].Columns.Add("TaxCurrencyTaxDR", typeof(decimal));
			if (!ds.Tables[MasterTableName].Columns.Contains("TaxCurrencyTaxCR"))
				ds.Tables[MasterTableName].Columns.Add("TaxCurrencyTaxCR", typeof(decimal));
			if (!ds.Tables[MasterTableName].Columns.Contains("TaxCurrencyTaxableDR"))
				ds.Tables[MasterTableName].Columns.Add("TaxCurrencyTaxableDR", typeof(decimal));
			if (!ds.Tables[MasterTableName].Columns.Contains("TaxCurrencyTaxableCR"))
				ds.Tables[MasterTableName].Columns.Add("TaxCurrencyTaxableCR", typeof(decimal));

			// A newly added InclusiveTax column defaults the first master row to 'F'. The detail
			// step further down copies this value to every line.
			if (!ds.Tables[MasterTableName].Columns.Contains("InclusiveTax"))
			{
				ds.Tables[MasterTableName].Columns.Add("InclusiveTax", typeof(string));
				if (ds.Tables[MasterTableName].Rows.Count > 0)
					ds.Tables[MasterTableName].Rows[0]["InclusiveTax"] = 'F';
			}

			if (!ds.Tables[MasterTableName].Columns.Contains("TotalDRExTax"))
				ds.Tables[MasterTableName].Columns.Add("TotalDRExTax", typeof(decimal));
			if (!ds.Tables[MasterTableName].Columns.Contains("TotalCRExTax"))
				ds.Tables[MasterTableName].Columns.Add("TotalCRExTax", typeof(decimal));

			if (!ds.Tables[MasterTableName].Columns.Contains("LocalTotalDRExTax"))
				ds.Tables[MasterTableName].Columns.Add("LocalTotalDRExTax", typeof(decimal));
			if (!ds.Tables[MasterTableName].Columns.Contains("LocalTotalCRExTax"))
				ds.Tables[MasterTableName].Columns.Add("LocalTotalCRExTax", typeof(decimal));

			if (!ds.Tables[MasterTableName].Columns.Contains("GLTrxID"))
				ds.Tables[MasterTableName].Columns.Add("GLTrxID", typeof(long));
			
			if (!ds.Tables[MasterTableName].Columns.Contains("TaxDate"))
				ds.Tables[MasterTableName].Columns.Add("TaxDate", typeof(DateTime));

            // A missing RoundingMethod column is filled for the first master row from the registry
            // default, passed through GetLatestRoundingMethod, just as new documents get it in
            // InitNewMasterRow.
            if (!ds.Tables[MasterTableName].Columns.Contains("RoundingMethod"))
            {
                ds.Tables[MasterTableName].Columns.Add("RoundingMethod", typeof(int));
                if (ds.Tables[MasterTableName].Rows.Count > 0)
                    ds.Tables[MasterTableName].Rows[0]["RoundingMethod"] = DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod()));
            }

			// Detail InclusiveTax is added only when the master has a row to copy from, and each
			// line takes the master's value.
			if (!ds.Tables[DetailTableName].Columns.Contains("InclusiveTax") && ds.Tables[MasterTableName].Rows.Count > 0)
			{
				ds.Tables[DetailTableName].Columns.Add("InclusiveTax", typeof(string));
				foreach (DataRow dr in ds.Tables[DetailTableName].Rows)
					dr["InclusiveTax"] = ds.Tables[MasterTableName].Rows[0]["InclusiveTax"];
			}

			if (!ds.Tables[DetailTableName].Columns.Contains("LocalTaxDR"))
				ds.Tables[DetailTableName].Columns.Add("LocalTaxDR", typeof(decimal));
			if (!ds.Tables[DetailTableName].Columns.Contains("LocalTaxCR"))
				ds.Tables[DetailTableName].Columns.Add("LocalTaxCR", typeof(decimal));

			if (!ds.Tables[DetailTableName].Columns.Contains("TaxCurrencyTaxDR"))
				ds.Tables[DetailTableName].Columns.Add("TaxCurrencyTaxDR", typeof(decimal));
			if (!ds.Tables[DetailTableName].Columns.Contains("TaxCurrencyTaxCR"))
				ds.Tables[DetailTableName].Columns.Add("TaxCurrencyTaxCR", typeof(decimal));

			if (!ds.Tables[DetailTableName].Columns.Contains("LocalTaxableDR"))
				ds.Tables[DetailTableName].Columns.Add("LocalTaxableDR", typeof(decimal));
			if (!ds.Tables[DetailTableName].Columns.Contains("LocalTaxableCR"))
				ds.Tables[DetailTableName].Columns.Add("LocalTaxableCR", typeof(decimal));

			if (!ds.Tables[DetailTableName].Columns.Contains("TaxCurrencyTaxableDR"))
				ds.Tables[DetailTableName].Columns.Add("TaxCurrencyTaxableDR", typeof(decimal));
			if (!ds.Tables[DetailTableName].Columns.Contains("TaxCurrencyTaxableCR"))
				ds.Tables[DetailTableName].Columns.Add("TaxCurrencyTaxableCR", typeof(decimal));

			if (!ds.Tables[DetailTableName].Columns.Contains("TaxRegisterNo"))
				ds.Tables[DetailTableName].Columns.Add("TaxRegisterNo", typeof(string));
			if (!ds.Tables[DetailTableName].Columns.Contains("TaxBillDate"))
                ds.Tables[DetailTableName].Columns.Add("TaxBillDate", typeof(DateTime));
			if (!ds.Tables[DetailTableName].Columns.Contains("TaxPermitNo"))
				ds.Tables[DetailTableName].Columns.Add("TaxPermitNo", typeof(string));
			if (!ds.Tables[DetailTableName].Columns.Contains("TaxExportCountry"))
				ds.Tables[DetailTableName].Columns.Add("TaxExportCountry", typeof(string));

			if (!ds.Tables[DetailTableName].Columns.Contains("TaxAdjustment"))
				ds.Tables[DetailTableName].Columns.Add("TaxAdjustment", typeof(decimal));

			if (!ds.Tables[DetailTableName].Columns.Contains("LocalTaxAdjustment"))
				ds.Tables[DetailTableName].Columns.Add("LocalTaxAdjustment", typeof(decimal));

            if (!ds.Tables[DetailTableName].Columns.Contains("TaxRefNo"))
                ds.Tables[DetailTableName].Columns.Add("TaxRefNo", typeof(string));

			if (!ds.Tables[DetailTableName].Columns.Contains("TaxBRNo"))
				ds.Tables[DetailTableName].Columns.Add("TaxBRNo", typeof(string));
			if (!ds.Tables[DetailTableName].Columns.Contains("TaxBName"))
				ds.Tables[DetailTableName].Columns.Add("TaxBName", typeof(string));

			// A missing TaxRate column is filled per line from the line's tax type. If the tax
			// type is not found, that line's rate is null rather than the whole load failing.
			if (!ds.Tables[DetailTableName].Columns.Contains("TaxRate"))
			{
				ds.Tables[DetailTableName].Columns.Add("TaxRate", typeof(decimal));
				TaxType taxType = TaxType.Create(myDBSetting);
				foreach (DataRow dr in ds.Tables[DetailTableName].Rows)
				{
					try
					{
						dr["TaxRate"] = taxType.GetTaxTypeRate(dr["TaxType"].ToString());
					}
					catch (TaxTypeNotFoundException)
					{
						dr["TaxRate"] = DBNull.Value;
					}
				}
			}

			// The shadow copy is taken only after all the columns above exist, so Master and
			// ShadowMaster end up with the same schema.
			CreateShadowMasterTable(ds);

            JournalEntryAction action;
            // A master row still in the Added state means the stored document was never saved to
            // the database, so it reopens as New; any other state reopens as Edit. Rows[0]
            // requires at least one master row.
            if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
                action = JournalEntryAction.New;
            else
                action = JournalEntryAction.Edit;

            return new JournalEntry(this, ds, action);
		}
		
		/// <summary>
		/// Stores the whole working DataSet under the document's key and number with a caller-given
		/// reason. LoadFromTempDocument reads it back.
		/// </summary>
		public void SaveToTempDocument(JournalEntry document, string saveReason)
		{
            TempDocument tempDocument = TempDocument.Create(myDBSetting);
            tempDocument.Save(document.DocKey, "JE", (string)document.DocNo, saveReason, (string)document.Description, document.myDataSet);
		}

        /// <summary>
        /// Builds a new document. LoadData(-1) is called here only to get the Master and Detail
        /// tables to add a row to. The OnNewDocument script runs after the JournalEntry exists, so
        /// a script can change the defaults set by InitNewMasterRow.
        /// </summary>
        public JournalEntry AddNew()
        {
            DataSet newDataSet = LoadData(-1);
            DataRow masterRow = newDataSet.Tables[MasterTableName].NewRow();
            InitNewMasterRow(masterRow);
            newDataSet.Tables[MasterTableName].Rows.Add(masterRow);
            // The shadow copy is made after the new master row is added, so ShadowMaster holds the
            // default values too.
            CreateShadowMasterTable(newDataSet);

            JournalEntry document = new JournalEntry(this, newDataSet, JournalEntryAction.New);
            JournalEntryEventArgs e = new JournalEntryEventArgs(document);
            document.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });
            return document;
        }
		
		/// <summary>
		/// Fills every default for a new master row. DocKey is taken at once from the
		/// GlobalUniqueKey counter, so a document that is never saved still uses up a key.
		/// </summary>
		private void InitNewMasterRow(DataRow row)
		{
            DBRegistry registry = DBRegistry.Create(myDBSetting);
			row["DocKey"] = registry.IncOne(new GlobalUniqueKey());
            row["PrintCount"] = 0;
            row["Cancelled"] = Convert.BooleanToText(false);
            row["PostDetailDesc"] = Convert.BooleanToText(registry.GetBoolean(new PostDetailDescriptionInJournalEntry()));
            // A placeholder number for a document that has not been saved yet.
            row["DocNo"] = "<<New>>";

			// When this registry flag is set, DocDate is DateTime.MaxValue, and the tax currency
			// rate below is then looked up for that date.
			if (registry.GetBoolean(new EmptyDateInGRPNewDocument()))
				row["DocDate"] = DateTime.MaxValue;
			else
				row["DocDate"] = Application.SystemDate;

            row["CurrencyCode"] = myLocalCurrencyCode;
            row["CurrencyRate"] = 1;
            // With equal local and tax base currencies the rate is 1. Otherwise it is the bank buy
            // rate from local to tax base currency on DocDate. CurrencyRate is always 1 here
            // because the document starts in local currency.
            if (myLocalCurrencyCode == myTaxBaseCurrencyCode)
                row["ToTaxCurrencyRate"] = 1;
            else
            {
                Currency currency = Currency.Create(myDBSetting);
                row["ToTaxCurrencyRate"] = currency.GetBankBuyCurrencyToCurrency(myLocalCurrencyCode, myTaxBaseCurrencyCode, Convert.ToDateTime(row["DocDate"]));
            }
            // The audit fields start empty or at DateTime.MinValue, and LastUpdate starts at -1.
            row["LastUpdate"] = -1;
            row["JournalType"] = LoadLastSavedJournalType();
            row["LastModifiedUserID"] = "";
            row["LastModified"] = DateTime.MinValue;
            row["CreatedUserID"] = "";
            row["CreatedTimeStamp"] = DateTime.MinValue;
            row["InclusiveTax"] = Convert.BooleanToText(false);
            row["RoundingMethod"] = DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod()));

			// Ends the edit on the row before AddNew adds it to the Master table.
			row.EndEdit();
		}

        /// <summary>
        /// A view is read-only, so unlike InternalEdit it skips the fiscal-year checks. It returns
        /// null when the load found no master row.
        /// </summary>
        private JournalEntry InternalView(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
                return null;
            CreateShadowMasterTable(newDataSet);
            return new JournalEntry(this, newDataSet, JournalEntryAction.View);
        }

		/// <summary>
		/// Opening for edit first passes DocDate to CheckTransactionDate. When the tax base
		/// currency is "MYR" and TaxDate has a value, TaxDate is checked as well, with the extra
		/// false argument. Both checks run before the document object exists.
		/// </summary>
		private JournalEntry InternalEdit(DataSet newDataSet)
		{
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
				return null;

			FiscalYear fy = myFiscalYear;
			DateTime date = Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
            fy.CheckTransactionDate(date, "JournalEntry", myDBSetting);

			DBDateTime taxDate = Convert.ToDBDateTime(newDataSet.Tables[MasterTableName].Rows[0]["TaxDate"]);
			if (myTaxBaseCurrencyCode == "MYR" && taxDate.HasValue)
				fy.CheckTransactionDate((DateTime)taxDate, "JournalEntry", myDBSetting, false);

			CreateShadowMasterTable(newDataSet);
			return new JournalEntry(this, newDataSet, JournalEntryAction.Edit);
		}

        /// <summary>
        /// The by-key and by-number overloads differ only in which LoadData overload they call.
        /// </summary>
        public JournalEntry View(long docKey)
        {
            DataSet newDataSet = LoadData(docKey);

            return InternalView(newDataSet);
        }
		
		public JournalEntry View(string docNo)
		{
            DataSet newDataSet = LoadData(docNo);
			
			return InternalView(newDataSet);
		}

        /// <summary>
        /// Each navigation method turns the key from its Load hook into a View, so a negative key
        /// gives null.
        /// </summary>
        public JournalEntry ViewFirst()
        {
            long newDocKey = LoadFirst();
            if (newDocKey < 0)
                return null;
            else
                return View(newDocKey);
        }

        public JournalEntry ViewLast()
        {
            long newDocKey = LoadLast();
            if (newDocKey < 0)
                return null;
            else
                return View(newDocKey);
        }

        public JournalEntry ViewNext(string docNo)
        {
            long newDocKey = LoadNext(docNo);
            if (newDocKey < 0)
                return null;
            else
                return View(newDocKey);
        }

        public JournalEntry ViewPrev(string docNo)
        {
            long newDocKey = LoadPrev(docNo);
            if (newDocKey < 0)
                return null;
            else
                return View(newDocKey);
        }
		
		/// <summary>
		/// Edit overloads: load, then InternalEdit, which returns null when no master row was
		/// found.
		/// </summary>
		public JournalEntry Edit(long docKey)
		{
			DataSet newDataSet = LoadData(docKey);
			
			return InternalEdit(newDataSet);
		}
		
		public JournalEntry Edit(string docNo)
		{
            DataSet newDataSet = LoadData(docNo);
			
			return InternalEdit(newDataSet);
		}

		/// <summary>
		/// Deletes after a fixed order of checks: the document must still exist, CheckForDelete
		/// must pass, and the BeforeDelete script must neither set an error message nor abort. Only
		/// then does DeleteData run, followed by AfterDelete.
		/// </summary>
		public void Delete(long docKey)
		{
			JournalEntry document = View(docKey);
			// A document that cannot be loaded is reported as a concurrency exception.
			if (document == null)
				throw new DBConcurrencyException();

			document.CheckForDelete();

			JournalEntryBeforeDeleteEventArgs e = new JournalEntryBeforeDeleteEventArgs(document);
			document.ScriptObject.RunMethod("BeforeDelete", 
                new Type[] { e.GetType() }, new object[] { e });
			// A non-empty script message becomes the exception text. An abort with no message
			// throws with empty text, which stops the delete just the same.
			if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
				throw new StandardApplicationException(e.ErrorMessage);
			if (e.myAbort)
				throw new StandardApplicationException("");

			// AfterDelete receives the document loaded before deletion, so its data is still
			// readable there.
			DeleteData(docKey);

			JournalEntryEventArgs e2 = new JournalEntryEventArgs(document);
			document.ScriptObject.RunMethod("AfterDelete", new Type[] { e2.GetType() }, new object[] { e2 });			
		}

		public void Delete(string docNo)
		{
            JournalEntry document = View(docNo);
			if (document == null)
				throw new DBConcurrencyException();

			document.CheckForDelete();

			JournalEntryBeforeDeleteEventArgs e = new JournalEntryBeforeDeleteEventArgs(document);
			document.ScriptObject.RunMethod("BeforeDelete", 
				new Type[] { e.GetType() }, new object[] { e });
			if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
				throw new StandardApplicationException(e.ErrorMessage);
			if (e.myAbort)
				throw new StandardApplicationException("");

			// Deletes by the key of the loaded document, because DeleteData takes only a key.
			DeleteData(document.DocKey);

			JournalEntryEventArgs e2 = new JournalEntryEventArgs(document);
            document.ScriptObject.RunMethod("AfterDelete", new Type[] { e2.GetType() }, new object[] { e2 });			
		}

		/// <summary>
		/// The base returns 0 and fills nothing; the result count and any table filling come from
		/// an override.
		/// </summary>
		public virtual int InquireAllMaster(string columnSQL, bool hasYearMonth)
		{
			return 0;
		}

	    public virtual int SearchMaster(JournalEntryCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
	    {
			return 0;
		}

        /// <summary>
        /// Loads the document read-only and lets it cancel itself for the user. Returns false only
        /// when no document is found; whatever CancelDocument does on failure reaches the caller.
        /// </summary>
        public bool CancelDocument(long docKey, string userID)
        {
            JournalEntry document = this.View(docKey);
            if (document != null)
            {
                document.CancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        public bool CancelDocument(string docNo, string userID)
        {
            JournalEntry document = this.View(docNo);
            if (document != null)
            {
                document.CancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same pattern as CancelDocument, calling UncancelDocument instead.
        /// </summary>
        public bool UncancelDocument(long docKey, string userID)
        {
            JournalEntry document = this.View(docKey);
            if (document != null)
            {
                document.UncancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        public bool UncancelDocument(string docNo, string userID)
        {
            JournalEntry document = this.View(docNo);
            if (document != null)
            {
                document.UncancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        public virtual int AdvancedSearch(AdvancedJournalEntryCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
        {
            return 0;
        }

        #region Normal Posting

        /// <summary>
        /// GL transaction without the bank and cash tracking table.
        /// </summary>
        internal GLTrans GetGLTrans(DataSet ds, DBSetting newDBSetting)
        {
            return GetGLTrans(ds, newDBSetting, null);
        }
        
        /// <summary>
        /// Builds the GL transaction for one document in three stages. First, one working row per
        /// detail line, net of tax, plus one per non-zero tax amount. Second, group the rows by
        /// project and department. Third, post every group that nets to zero on its own, then pool
        /// all the others into one final pairing. localTotal and prevLocalTotal carry across every
        /// AddGLTransFromDRCRRows call, so the rounded local amounts add up to the rounded total of
        /// the whole document.
        /// </summary>
        private GLTrans GetGLTrans(DataSet ds, DBSetting newDBSetting, DataTable bankCashTable)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

            long mtnDocKey = Convert.ToInt64(masterRow["DocKey"]);
            string txnCode = "JE";
            long trxID = Convert.ToInt64(masterRow["GLTrxID"]);
            GLTrans trans = new GLTrans(txnCode, mtnDocKey, trxID, newDBSetting);

            // A cancelled document yields a transaction with no entries.
            if (Convert.TextToBoolean(masterRow["Cancelled"]))
                return trans;

            // The caller's bank and cash table is rebuilt here with one zero LocalAmount row per
            // SBK or SCH detail line, keyed by DtlKey. AddGLTransFromDRCRRows adds the local
            // amounts actually posted for those lines, and PostToGL reads them back.
            if (bankCashTable != null)
            {
                bankCashTable.Columns.Clear();
                bankCashTable.Columns.Add("DtlKey", typeof(long));
                bankCashTable.Columns.Add("LocalAmount", typeof(decimal));
                bankCashTable.PrimaryKey = new DataColumn[] { bankCashTable.Columns["DtlKey"] };
                DataRow[] Rows = ds.Tables[DetailTableName].Select("SpecialAccType IN ('SBK', 'SCH')", "Seq");
                foreach (DataRow dr in Rows)
                {
                    DataRow bankCashRow = bankCashTable.NewRow();
                    bankCashRow["DtlKey"] = dr["DtlKey"];
                    bankCashRow["LocalAmount"] = 0;
                    bankCashTable.Rows.Add(bankCashRow);
                }
            }

            bool postDetailDesc = Convert.TextToBoolean(masterRow["PostDetailDesc"]);
            string journalType = masterRow["JournalType"].ToString();
            string currCode = masterRow["CurrencyCode"].ToString();
            decimal currRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
            string docNo = masterRow["DocNo"].ToString();
            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            DateTime taxDate;
            // TaxDate replaces DocDate only when the tax base currency is "MYR" and TaxDate is
            // set. When the two dates differ, tax rows below are sent to deferred tax accounts.
            if (myTaxBaseCurrencyCode == "MYR" && masterRow["TaxDate"] != System.DBNull.Value)
                taxDate = Convert.ToDateTime(masterRow["TaxDate"]);
            else
                taxDate = Convert.ToDateTime(masterRow["DocDate"]);

            string masterDesc = masterRow["Description"].ToString();

            // Master-level rate to the tax currency. It is the default ToAccountRate and HomeRate
            // for tax rows.
            decimal totalToTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);

            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];
            decimal masterTotalDR = Convert.ToDecimal(masterRow["TotalDR"]);
            decimal masterTotalCR = Convert.ToDecimal(masterRow["TotalCR"]);

            // Two sets of rounding accumulators. The Total/Mod pairs round per line under
            // InclusiveRounding and RoundingWithoutTax and run across lines otherwise. The
            // TotalMod/PrevMod pairs are seeded with all net amounts first, so that tax amounts
            // continue that running total.
            decimal localDR, localDRTotal, localCRTotal, localDRMod, localCRMod, localDRTotalMod, localDRPrevMod, localCRTotalMod, localCRPrevMod;
            localDR = localDRTotal = localCRTotal = localDRMod = localCRMod = localDRTotalMod = localDRPrevMod = localCRTotalMod = localCRPrevMod = 0;

            bool sameDate = (docDate.CompareTo(taxDate) == 0);

            string DeferredOutputTaxAccNo = string.Empty;
            string DeferredInputTaxAccNo = string.Empty;

            // Deferred output and input tax accounts from the GST settings. They are used only for
            // tax rows when the tax date differs from the document date.
            GSTSettingCommand command = GSTSettingCommand.Create(newDBSetting);
            DeferredOutputTaxAccNo = command.GetGSTSettingInString(GSTSettingName.DeferredOutputTaxAccNo);
            DeferredInputTaxAccNo = command.GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo);

            // Working rows for posting. Amount is signed: positive is debit, negative is credit.
            // LocalAmountWithoutTaxAdjustment is the rounded local share, and SourceDtlKey ties
            // each row to its detail line.
            DataTable glTransTable = new DataTable();
            DataColumn glTransTableAccNo = glTransTable.Columns.Add("AccNo", typeof(string));
            DataColumn glTransTableProjNo = glTransTable.Columns.Add("ProjNo", typeof(string));
            DataColumn glTransTableDeptNo = glTransTable.Columns.Add("DeptNo", typeof(string));
            glTransTable.Columns.Add("ToAccountRate", typeof(decimal));
            glTransTable.Columns.Add("Description", typeof(string));
            glTransTable.Columns.Add("RefNo2", typeof(string));
            glTransTable.Columns.Add("Amount", typeof(decimal));
            glTransTable.Columns.Add("LocalAmountWithoutTaxAdjustment", typeof(decimal));
            glTransTable.Columns.Add("LocalTaxAdjustment", typeof(decimal));
            glTransTable.Columns.Add("Seq", typeof(int));
            glTransTable.Columns.Add("DtlKey", typeof(long));
            glTransTable.Columns.Add("HomeRate", typeof(decimal));
            glTransTable.Columns.Add("DeferredTaxAccount", typeof(string));
            glTransTable.Columns.Add("TaxType", typeof(string));
            glTransTable.Columns.Add("SourceDtlKey", typeof(long));
            
            TaxType taxTypeHelper = TaxType.Create(newDBSetting);

            DataTable tempTable = ds.Tables[DetailTableName];
            // The three inclusive-type methods skip this pre-pass. For the others, every line's
            // net local amount is pushed through the TotalMod/PrevMod accumulators by side, so
            // that later tax rounding starts from the rounded total of all net amounts on that
            // side.
            if (roundingMethod == DocumentRoundingMethod.InclusiveRounding || roundingMethod == DocumentRoundingMethod.RoundingWithoutTax ||
                roundingMethod == DocumentRoundingMethod.InclusiveRoundingWithZeroMaster)
            {
            }
            else
            {
                // An empty filter with a Seq sort returns the lines in sequence order, so rounding
                // is always applied in the same order.
                DataRow[] Rows = tempTable.Select("", "Seq");
                foreach (DataRow dr in Rows)
                {
                    decimal taxableValue = Convert.ToDecimal(dr["TaxableDR"]) - Convert.ToDecimal(dr["TaxableCR"]);
                    decimal taxValue = Convert.ToDecimal(dr["TaxDR"]) - Convert.ToDecimal(dr["TaxCR"]);
                    decimal totalValue = Convert.ToDecimal(dr["TotalDR"]) - Convert.ToDecimal(dr["TotalCR"]) - taxValue;
                    if (taxableValue >= 0)
                        CalcRoundedValue(ref localDRTotalMod, ref localDRPrevMod, totalValue * currRate);
                    else
                        CalcRoundedValue(ref localCRTotalMod, ref localCRPrevMod, totalValue * currRate);
                }
            }

            int seq = 1;
            int ProjectDepartmentDeferredTaxEntryDEKey = 1;
            foreach (DataRow dr in tempTable.Select("", "Seq"))
            {
                // These two methods reset the per-line accumulators, so each line's net and tax
                // amounts are rounded together, apart from other lines.
                // InclusiveRoundingWithZeroMaster keeps them running across lines.
                if (roundingMethod == DocumentRoundingMethod.InclusiveRounding || roundingMethod == DocumentRoundingMethod.RoundingWithoutTax)
                {
                    localDRTotal = localDRMod = localCRTotal = localCRMod = 0;
                }

                bool inclusiveTax = Convert.TextToBoolean(dr["InclusiveTax"]);

                decimal taxableValue = Convert.ToDecimal(dr["TaxableDR"]) - Convert.ToDecimal(dr["TaxableCR"]);
                decimal taxValue = Convert.ToDecimal(dr["TaxDR"]) - Convert.ToDecimal(dr["TaxCR"]);
                // Net amount = total minus tax, signed. For example, TotalDR 106 with TaxDR 6
                // gives taxValue 6 and totalValue 100.
                decimal totalValue = Convert.ToDecimal(dr["TotalDR"]) - Convert.ToDecimal(dr["TotalCR"]) - taxValue;

                // The sign of the taxable amount decides debit or credit for both rounding and the
                // tax adjustment. A zero taxable amount counts as debit.
                bool debitSameSide = (taxableValue >= 0);

                decimal localTaxAdjustment = 0;

                // A local tax adjustment applies only when the tax base is the local currency and
                // the document is in some other currency. It is negated on the credit side.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != currCode)
                {
                    localTaxAdjustment = (debitSameSide ? Convert.ToDecimal(dr["LocalTaxAdjustment"]) : -Convert.ToDecimal(dr["LocalTaxAdjustment"]));
                }

                // Net local amount as the rounded running-total increment. With two decimals, nets
                // of 0.333, 0.333 and 0.334 at rate 1 give 0.33, 0.34 and 0.33, which add up to
                // 1.00.
                if (debitSameSide)
                    localDR = CalcRoundedValue(ref localDRTotal, ref localDRMod, totalValue * currRate);
                else
                    localDR = CalcRoundedValue(ref localCRTotal, ref localCRMod, totalValue * currRate);

                DataRow glTransRow = glTransTable.NewRow();
                
                glTransRow["AccNo"] = dr["AccNo"];
                glTransRow["ProjNo"] = dr["ProjNo"];
                glTransRow["DeptNo"] = dr["DeptNo"];
                glTransRow["ToAccountRate"] = dr["ToAccountRate"];
                glTransRow["Description"] = dr["Description"];
                glTransRow["RefNo2"] = dr["RefNo2"];
                glTransRow["Amount"] = totalValue;
                glTransRow["LocalAmountWithoutTaxAdjustment"] = localDR;
                // For an inclusive-tax line with tax, the adjustment is taken off the net row here
                // and added to the tax row below, so the line's local total stays unchanged.
                glTransRow["LocalTaxAdjustment"] = (inclusiveTax && taxValue != 0)? -localTaxAdjustment : 0;
                glTransRow["Seq"] = seq++;
                glTransRow["DtlKey"] = dr["DtlKey"];
                glTransRow["HomeRate"] = currRate;
                glTransRow["DeferredTaxAccount"] = string.Empty;
                glTransRow["TaxType"] = dr["TaxType"];
                glTransRow["SourceDtlKey"] = dr["DtlKey"];
                glTransRow.EndEdit();

                glTransTable.Rows.Add(glTransRow);

                // A separate tax row is added only for non-zero tax. Its account is the tax type's
                // account, or the line's own account when the tax type says to use the transaction
                // account.
                if (taxValue != 0)
                {
                    try
                    {
                        string taxAccount = taxTypeHelper.GetTaxAccount(dr["TaxType"].ToString());
                        if (taxTypeHelper.GetUseTransactionTaxAccount(dr["TaxType"].ToString()))
                            taxAccount = dr["AccNo"].ToString();

                        decimal taxAccountRate = totalToTaxCurrencyRate;
                        decimal homeRate = totalToTaxCurrencyRate;
                        // When the tax base is not local currency, HomeRate becomes the document
                        // rate. ToAccountRate becomes the document rate if the tax account is in
                        // local currency, or the bank sell rate into the tax account's currency on
                        // DocDate if it is in some third currency and that rate is positive.
                        // Otherwise the tax-currency rate is kept.
                        if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                        {
                            string taxAccountCurrencyCode = myTaxTypeHelper.GetTaxAccountCurrencyCode(dr["TaxType"].ToString());
                            if (taxAccountCurrencyCode.Length > 0)
                            {
                                if (taxAccountCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                                {
                                    taxAccountRate = currRate;
                                }
                                else if (taxAccountCurrencyCode != myTaxBaseCurrencyCode)
                                {
                                    decimal _taxAccountRate = Currency.Create(newDBSetting).GetBankSellCurrencyToCurrencyOnSpecificDate(currCode, taxAccountCurrencyCode, docDate);
                                    if (_taxAccountRate > 0)
                                        taxAccountRate = _taxAccountRate;
                                }
                            }
                            homeRate = currRate;
                        }

                        // Tax local amount = rounded increment of (tax × HomeRate + adjustment),
                        // minus the adjustment. The inclusive-type methods use the per-line
                        // accumulators; the rest continue the pre-seeded running totals.
                        if (debitSameSide)
                        {
                            if (roundingMethod == DocumentRoundingMethod.InclusiveRounding || roundingMethod == DocumentRoundingMethod.InclusiveRoundingWithZeroMaster || roundingMethod == DocumentRoundingMethod.RoundingWithoutTax)
                                localDR = CalcRoundedValue(ref localDRTotal, ref localDRMod, taxValue * homeRate + localTaxAdjustment) - localTaxAdjustment;
                            else
                                localDR = CalcRoundedValue(ref localDRTotalMod, ref localDRPrevMod, taxValue * homeRate + localTaxAdjustment) - localTaxAdjustment;
                        }
                        else
                        {
                            if (roundingMethod == DocumentRoundingMethod.InclusiveRounding || roundingMethod == DocumentRoundingMethod.InclusiveRoundingWithZeroMaster || roundingMethod == DocumentRoundingMethod.RoundingWithoutTax)
                                localDR = CalcRoundedValue(ref localCRTotal, ref localCRMod, taxValue * homeRate + localTaxAdjustment) - localTaxAdjustment;
                            else
                                localDR = CalcRoundedValue(ref localCRTotalMod, ref localCRPrevMod, taxValue * homeRate + localTaxAdjustment) - localTaxAdjustment;
                        }

                        // Both branches build the same tax row. When DocDate differs from the tax
                        // date, the row also names the deferred output account for "S" lines, or
                        // the deferred input account for any other value.
                        if (sameDate)
                        {
                            glTransRow = glTransTable.NewRow();
                            glTransRow["AccNo"] = taxAccount;
                            glTransRow["ProjNo"] = dr["ProjNo"];
                            glTransRow["DeptNo"] = dr["DeptNo"];                   
                            glTransRow["ToAccountRate"] = taxAccountRate;
                            glTransRow["Description"] = dr["Description"];
                            glTransRow["RefNo2"] = dr["RefNo2"];
                            glTransRow["Amount"] = taxValue;
                            glTransRow["LocalAmountWithoutTaxAdjustment"] = localDR;
                            glTransRow["LocalTaxAdjustment"] = localTaxAdjustment;
                            glTransRow["Seq"] = seq++;
                            // Tax rows get DtlKeys -1, -2, … in order, so they never collide with
                            // each other. Their TaxType column is left unset, so it reads back as
                            // an empty string when posted.
                            glTransRow["DtlKey"] = -ProjectDepartmentDeferredTaxEntryDEKey++;
                            glTransRow["HomeRate"] = homeRate;
                            glTransRow["DeferredTaxAccount"] = string.Empty;
                            glTransRow["SourceDtlKey"] = dr["DtlKey"];
                            glTransRow.EndEdit();

                            glTransTable.Rows.Add(glTransRow);
                        }
                        else
                        {
                            glTransRow = glTransTable.NewRow();
                            glTransRow["AccNo"] = taxAccount;
                            glTransRow["ProjNo"] = dr["ProjNo"];
                            glTransRow["DeptNo"] = dr["DeptNo"];                   
                            glTransRow["ToAccountRate"] = taxAccountRate;
                            glTransRow["Description"] = dr["Description"];
                            glTransRow["RefNo2"] = dr["RefNo2"];
                            glTransRow["Amount"] = taxValue;
                            glTransRow["LocalAmountWithoutTaxAdjustment"] = localDR;
                            glTransRow["LocalTaxAdjustment"] = localTaxAdjustment;
                            glTransRow["Seq"] = seq++;
                            glTransRow["DtlKey"] = -ProjectDepartmentDeferredTaxEntryDEKey++;
                            glTransRow["HomeRate"] = homeRate;
                            glTransRow["DeferredTaxAccount"] = (dr["SupplyPurchase"].ToString() == "S" ? DeferredOutputTaxAccNo : DeferredInputTaxAccNo);
                            glTransRow["SourceDtlKey"] = dr["DtlKey"];
                            glTransRow.EndEdit();

                            glTransTable.Rows.Add(glTransRow);
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
            }

            // Sums the signed amounts and counts debit and credit rows for each ProjNo/DeptNo
            // pair. Zero-amount rows are left out of both the sums and the counts, and so never
            // reach posting.
            DataTable balTable = new DataTable();
            DataColumn balTableProjNo = balTable.Columns.Add("ProjNo", typeof(string));
            DataColumn balTableDeptNo = balTable.Columns.Add("DeptNo", typeof(string));
            balTable.Columns.Add("Amount", typeof(decimal));
            balTable.Columns.Add("DRRowCount", typeof(int));
            balTable.Columns.Add("CRRowCount", typeof(int));
            balTable.PrimaryKey = new DataColumn[] { balTableProjNo, balTableDeptNo };
            foreach (DataRow dr in glTransTable.Rows)
            {
                decimal value = Convert.ToDecimal(dr["Amount"]);
                if (value != 0)
                {
                    DataRow balRow = balTable.Rows.Find(new object[] { dr["ProjNo"].ToString(), dr["DeptNo"].ToString()});
                    if (balRow == null)
                    {
                        balRow = balTable.NewRow();
                        balRow["ProjNo"] = dr["ProjNo"].ToString();
                        balRow["DeptNo"] = dr["DeptNo"].ToString();
                        balTable.Rows.Add(balRow);
                    }
                    balRow["Amount"] = Convert.ToDecimal(balRow["Amount"]) + value;
                    if (value > 0)
                        balRow["DRRowCount"] = Convert.ToDecimal(balRow["DRRowCount"]) + 1;
                    else
                        balRow["CRRowCount"] = Convert.ToDecimal(balRow["CRRowCount"]) + 1;
                }
            }
            decimal localTotal = 0;
            decimal prevLocalTotal = 0;
            // A project/department group that nets to zero is paired within itself, so its entries
            // stay inside that group. The arrays are sized from the counts, and the loop fills
            // them in table order.
            foreach (DataRow balRow in balTable.Rows)
            {
                if (Convert.ToDecimal(balRow["Amount"]) == 0)
                {
                    DataRow[] drRows = new DataRow[Convert.ToInt32(balRow["DRRowCount"])];
                    DataRow[] crRows = new DataRow[Convert.ToInt32(balRow["CRRowCount"])];
                    int index1 = 0, index2 = 0;
                    foreach (DataRow dr in glTransTable.Rows)
                    {
                        if (dr["ProjNo"].ToString() == balRow["ProjNo"].ToString() && dr["DeptNo"].ToString() == balRow["DeptNo"].ToString())
                        {
                            decimal value = Convert.ToDecimal(dr["Amount"]);
                            if (value > 0)
                                drRows[index1++] = dr;
                            else if (value < 0)
                                crRows[index2++] = dr;
                        }
                    }
                    AddGLTransFromDRCRRows(myDBSetting, trans, postDetailDesc, journalType, currCode, docNo, docDate, taxDate, masterDesc, ref localTotal, ref prevLocalTotal, drRows, crRows, bankCashTable, roundingMethod);
                }
            }

            // Every group that does not net to zero is pooled into one debit list and one credit
            // list and paired in a single final call, so these entries can cross project and
            // department.
            int rowCount1 = 0, rowCount2 = 0;
            foreach (DataRow balRow in balTable.Rows)
            {
                if (Convert.ToDecimal(balRow["Amount"]) != 0)
                {
                    rowCount1 += Convert.ToInt32(balRow["DRRowCount"]);
                    rowCount2 += Convert.ToInt32(balRow["CRRowCount"]);
                }
            }
            DataRow[] drRows1 = new DataRow[rowCount1];
            DataRow[] crRows1 = new DataRow[rowCount2];
            int index3 = 0, index4 = 0;
            foreach (DataRow balRow in balTable.Rows)
            {
                if (Convert.ToDecimal(balRow["Amount"]) != 0)
                {
                    foreach (DataRow dr in glTransTable.Rows)
                    {
                        if (dr["ProjNo"].ToString() == balRow["ProjNo"].ToString() && dr["DeptNo"].ToString() == balRow["DeptNo"].ToString())
                        {
                            decimal value = Convert.ToDecimal(dr["Amount"]);
                            if (value > 0)
                                drRows1[index3++] = dr;
                            else if (value < 0)
                                crRows1[index4++] = dr;
                        }
                    }
                }
            }
            AddGLTransFromDRCRRows(myDBSetting, trans, postDetailDesc, journalType, currCode, docNo, docDate, taxDate, masterDesc, ref localTotal, ref prevLocalTotal, drRows1, crRows1, bankCashTable, roundingMethod);

            return trans;
        }

        /// <summary>
        /// Pairs signed working rows into GL entries by walking the debit and credit lists in step:
        /// each step posts the smaller of the two current amounts and leaves the rest on the larger
        /// row for the next step. Debits 100 against credits 60 and 40 post 60 and then 40. Rows
        /// are changed in place as they are used, so the same arrays cannot be passed twice.
        /// </summary>
        private static void AddGLTransFromDRCRRows(DBSetting dbSetting, GLTrans trans, bool postDetailDesc,
            string journalType, string currCode, string docNo, DateTime docDate,
            DateTime taxDate, string masterDescription,
            ref decimal localTotal, ref decimal prevLocalTotal,
            DataRow[] drRows, DataRow[] crRows, DataTable bankCashTable, DocumentRoundingMethod roundingMethod)
        {
            DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            // Entry keys start at the key NewDEKey returns. taxEntryKey is pre-incremented before
            // each use, so the first entry gets docEntryKey.
            long docEntryKey = trans.NewDEKey();
            long taxEntryKey = docEntryKey - 1;
            int drIndex;
            int crIndex;
            decimal amount;

            drIndex = 0;
            crIndex = 0;
            while (drIndex < drRows.Length && crIndex < crRows.Length)
            {
                DataRow drGLTransRow = drRows[drIndex];
                DataRow crGLTransRow = crRows[crIndex];

                decimal drAmount = Convert.ToDecimal(drGLTransRow["Amount"]);
                decimal crAmount = -Convert.ToDecimal(crGLTransRow["Amount"]);
                decimal drLocalAmount = Convert.ToDecimal(drGLTransRow["LocalAmountWithoutTaxAdjustment"]);
                decimal crLocalAmount = -Convert.ToDecimal(crGLTransRow["LocalAmountWithoutTaxAdjustment"]);
                decimal drLocalTaxAdjustment = Convert.ToDecimal(drGLTransRow["LocalTaxAdjustment"]);
                decimal crLocalTaxAdjustment = -Convert.ToDecimal(crGLTransRow["LocalTaxAdjustment"]);

                string drAccNo = drGLTransRow["AccNo"].ToString();
                string crAccNo = crGLTransRow["AccNo"].ToString();

                // A row with a deferred tax account posts to that account on the document date. A
                // further AddDoubleEntry, dated taxDate with no tax type, then moves the same
                // amount between the row's own AccNo and the deferred account.
                bool drDeferredTax = drGLTransRow["DeferredTaxAccount"].ToString().Length > 0;
                bool crDeferredTax = crGLTransRow["DeferredTaxAccount"].ToString().Length > 0;

                if (drDeferredTax) drAccNo = drGLTransRow["DeferredTaxAccount"].ToString();
                if (crDeferredTax) crAccNo = crGLTransRow["DeferredTaxAccount"].ToString();

                // The debit is smaller, so the whole debit is posted against this credit row, and
                // the credit row keeps the remainder.
                if (drAmount < crAmount)
                {
                    decimal drRate = Convert.ToDecimal(drGLTransRow["HomeRate"]);
                    // The local amount is the increment of the rounded running total, shared
                    // across groups through the ref parameters. RoundingWithoutTax uses the row's
                    // precomputed local amount plus its adjustment instead.
                    localTotal += ((drAmount * drRate) + drLocalTaxAdjustment);
                    decimal drLocalTotal = decimalSetting.RoundCurrency(localTotal);
                    amount = drLocalTotal - prevLocalTotal;
                    if (roundingMethod == DocumentRoundingMethod.RoundingWithoutTax)
                    {
                        amount = drLocalAmount + drLocalTaxAdjustment;
                    }

                    taxEntryKey++;
                    // Each pair is written as two entries under one key with the accounts swapped,
                    // and the credit side carries the negated amounts.
                    trans.AddSingleEntry(taxEntryKey, drAccNo, crAccNo, journalType,
                        drGLTransRow["ProjNo"], drGLTransRow["DeptNo"],
                        currCode, Convert.ToDecimal(drGLTransRow["ToAccountRate"]), drRate, drAmount, amount,
                        docDate, postDetailDesc ? drGLTransRow["Description"].ToString() : masterDescription,
                        docNo, drGLTransRow["RefNo2"].ToString(), drGLTransRow["TaxType"].ToString(),
                        Convert.ToInt64(drGLTransRow["SourceDtlKey"]));
                    trans.AddSingleEntry(taxEntryKey, crAccNo, drAccNo, journalType,
                        crGLTransRow["ProjNo"], crGLTransRow["DeptNo"],
                        currCode, Convert.ToDecimal(crGLTransRow["ToAccountRate"]), drRate, -drAmount, -amount,
                        docDate, postDetailDesc ? crGLTransRow["Description"].ToString() : masterDescription,
                        docNo, crGLTransRow["RefNo2"].ToString(), crGLTransRow["TaxType"].ToString(),
                        Convert.ToInt64(crGLTransRow["SourceDtlKey"]));
                    
                    
                    if (drDeferredTax)
                    {
                        taxEntryKey++;
                        trans.AddDoubleEntry(taxEntryKey, drGLTransRow["AccNo"].ToString(), drAccNo, journalType,
                            drGLTransRow["ProjNo"], drGLTransRow["DeptNo"],
                            currCode, Convert.ToDecimal(drGLTransRow["ToAccountRate"]), Convert.ToDecimal(drGLTransRow["ToAccountRate"]), drRate, drAmount, amount,
                            taxDate, postDetailDesc ? drGLTransRow["Description"].ToString() : masterDescription,
                            docNo, drGLTransRow["RefNo2"].ToString(), null,
                            Convert.ToInt64(drGLTransRow["SourceDtlKey"]));
                    }
                    if (crDeferredTax)
                    {
                        taxEntryKey++;
                        trans.AddDoubleEntry(taxEntryKey, crGLTransRow["AccNo"].ToString(), crAccNo, journalType,
                            crGLTransRow["ProjNo"], crGLTransRow["DeptNo"],
                            currCode, Convert.ToDecimal(crGLTransRow["ToAccountRate"]), Convert.ToDecimal(crGLTransRow["ToAccountRate"]), drRate, -drAmount, -amount,
                            taxDate, postDetailDesc ? crGLTransRow["Description"].ToString() : masterDescription,
                            docNo, crGLTransRow["RefNo2"].ToString(), null,
                            Convert.ToInt64(crGLTransRow["SourceDtlKey"]));
                    }

                    // Bank and cash lines gain the local amount on their debit side and lose it on
                    // their credit side. Rows not found in the table, such as tax rows, are
                    // skipped.
                    if (bankCashTable != null)
                    {
                        DataRow bankCashRow = bankCashTable.Rows.Find(Convert.ToInt64(drGLTransRow["DtlKey"]));
                        if (bankCashRow != null)
                            bankCashRow["LocalAmount"] = Convert.ToDecimal(bankCashRow["LocalAmount"]) + amount;
                        bankCashRow = bankCashTable.Rows.Find(Convert.ToInt64(crGLTransRow["DtlKey"]));
                        if (bankCashRow != null)
                            bankCashRow["LocalAmount"] = Convert.ToDecimal(bankCashRow["LocalAmount"]) - amount;
                    }
                   
                    prevLocalTotal = drLocalTotal;
                    drIndex++;
                    // Remainder of the credit row, kept in credit sign: a credit of 60 after a
                    // debit of 40 leaves Amount -20. The debit's tax adjustment is folded into the
                    // credit row's remaining adjustment.
                    crGLTransRow["Amount"] = drAmount - crAmount;
                    crGLTransRow["LocalAmountWithoutTaxAdjustment"] = drLocalAmount - crLocalAmount;
                    drGLTransRow["LocalTaxAdjustment"] = 0;
                    crGLTransRow["LocalTaxAdjustment"] = drLocalTaxAdjustment - crLocalTaxAdjustment;
                }
                else
                {
                    // The credit side's HomeRate converts this step's amount, and the increment of
                    // the shared running total is computed the same way as in the debit branch.
                    decimal crRate = Convert.ToDecimal(crGLTransRow["HomeRate"]);
                    localTotal += ((crAmount * crRate) + crLocalTaxAdjustment);
                    decimal crLocalTotal = decimalSetting.RoundCurrency(localTotal);
                    amount = crLocalTotal - prevLocalTotal;
                    if (roundingMethod == DocumentRoundingMethod.RoundingWithoutTax)
                    {
                        amount = crLocalAmount + crLocalTaxAdjustment;
                    }

                    taxEntryKey++;
                    trans.AddSingleEntry(taxEntryKey, crAccNo, drAccNo, journalType,
                        crGLTransRow["ProjNo"], crGLTransRow["DeptNo"],
                        currCode, Convert.ToDecimal(crGLTransRow["ToAccountRate"]), crRate, -crAmount, -amount,
                        docDate, postDetailDesc ? crGLTransRow["Description"].ToString() : masterDescription,
                        docNo, crGLTransRow["RefNo2"].ToString(), crGLTransRow["TaxType"].ToString(),
                        Convert.ToInt64(crGLTransRow["SourceDtlKey"]));
                    trans.AddSingleEntry(taxEntryKey, drAccNo, crAccNo, journalType,
                        drGLTransRow["ProjNo"], drGLTransRow["DeptNo"],
                        currCode, Convert.ToDecimal(drGLTransRow["ToAccountRate"]), crRate, crAmount, amount,
                        docDate, postDetailDesc ? drGLTransRow["Description"].ToString() : masterDescription,
                        docNo, drGLTransRow["RefNo2"].ToString(), drGLTransRow["TaxType"].ToString(),
                        Convert.ToInt64(drGLTransRow["SourceDtlKey"]));
                    
                    // The deferred tax moves for this step, with the credit side's follow-up entry
                    // written before the debit side's.
                    if (crDeferredTax)
                    {
                        taxEntryKey++;
                        trans.AddDoubleEntry(taxEntryKey, crGLTransRow["AccNo"].ToString(), crAccNo, journalType,
                            crGLTransRow["ProjNo"], crGLTransRow["DeptNo"],
                            currCode, Convert.ToDecimal(crGLTransRow["ToAccountRate"]), Convert.ToDecimal(crGLTransRow["ToAccountRate"]), crRate, -crAmount, -amount,
                            taxDate, postDetailDesc ? crGLTransRow["Description"].ToString() : masterDescription,
                            docNo, crGLTransRow["RefNo2"].ToString(), null,
                            Convert.ToInt64(crGLTransRow["SourceDtlKey"]));
                    }
                    if (drDeferredTax)
                    {
                        taxEntryKey++;
                        trans.AddDoubleEntry(taxEntryKey, drGLTransRow["AccNo"].ToString(), drAccNo, journalType,
                            drGLTransRow["ProjNo"], drGLTransRow["DeptNo"],
                            currCode, Convert.ToDecimal(drGLTransRow["ToAccountRate"]), Convert.ToDecimal(drGLTransRow["ToAccountRate"]), crRate, crAmount, amount,
                            taxDate, postDetailDesc ? drGLTransRow["Description"].ToString() : masterDescription,
                            docNo, drGLTransRow["RefNo2"].ToString(), null,
                            Convert.ToInt64(drGLTransRow["SourceDtlKey"]));
                    }

                    // Bank and cash local amounts are updated as in the other branch: the credit
                    // line loses the amount and the debit line gains it.
                    if (bankCashTable != null)
                    {
                        DataRow bankCashRow = bankCashTable.Rows.Find(Convert.ToInt64(crGLTransRow["DtlKey"]));
                        if (bankCashRow != null)
                            bankCashRow["LocalAmount"] = Convert.ToDecimal(bankCashRow["LocalAmount"]) - amount;
                        bankCashRow = bankCashTable.Rows.Find(Convert.ToInt64(drGLTransRow["DtlKey"]));
                        if (bankCashRow != null)
                            bankCashRow["LocalAmount"] = Convert.ToDecimal(bankCashRow["LocalAmount"]) + amount;
                    }

                    prevLocalTotal = crLocalTotal;
                    crIndex++;
                    // Equal amounts use up both rows, and their adjustments are cleared so nothing
                    // is carried on.
                    if (drAmount == crAmount)
                    {
                        drIndex++;
                        drGLTransRow["LocalTaxAdjustment"] = 0;
                        crGLTransRow["LocalTaxAdjustment"] = 0;
                    }
                    else
                    {
                        // Remainder of the debit row, kept positive. The credit's adjustment is
                        // folded into the debit row's remaining adjustment.
                        drGLTransRow["Amount"] = drAmount - crAmount;
                        drGLTransRow["LocalAmountWithoutTaxAdjustment"] = drLocalAmount - crLocalAmount;
                        crGLTransRow["LocalTaxAdjustment"] = 0;
                        drGLTransRow["LocalTaxAdjustment"] = drLocalTaxAdjustment - crLocalTaxAdjustment;
                    }
                }
            }

            // Debits left without a credit partner are posted with an empty contra account, still
            // adding to the shared running total.
            while (drIndex < drRows.Length)
            {
                DataRow drGLTransRow = drRows[drIndex];

                decimal drAmount = Convert.ToDecimal(drGLTransRow["Amount"]);
                decimal drLocalAmount = Convert.ToDecimal(drGLTransRow["LocalAmountWithoutTaxAdjustment"]);
                decimal drLocalTaxAdjustment = Convert.ToDecimal(drGLTransRow["LocalTaxAdjustment"]);

                decimal drRate = Convert.ToDecimal(drGLTransRow["HomeRate"]);
                localTotal += ((drAmount * drRate) + drLocalTaxAdjustment);
                decimal drLocalTotal = decimalSetting.RoundCurrency(localTotal);
                amount = drLocalTotal - prevLocalTotal;
                if (roundingMethod == DocumentRoundingMethod.RoundingWithoutTax)
                {
                    amount = drLocalAmount + drLocalTaxAdjustment;
                }

                // The adjustment is cleared on the row once it has been included in this row's
                // local amount.
                drGLTransRow["LocalTaxAdjustment"] = 0;
                string drAccNo = drGLTransRow["AccNo"].ToString();

                bool drDeferredTax = drGLTransRow["DeferredTaxAccount"].ToString().Length > 0;
                if (drDeferredTax) drAccNo = drGLTransRow["DeferredTaxAccount"].ToString();

                taxEntryKey++;
                trans.AddSingleEntry(taxEntryKey, drAccNo, "", journalType,
                    drGLTransRow["ProjNo"], drGLTransRow["DeptNo"],
                    currCode, Convert.ToDecimal(drGLTransRow["ToAccountRate"]), drRate, drAmount, amount,
                    docDate, postDetailDesc ? drGLTransRow["Description"].ToString() : masterDescription,
                    docNo, drGLTransRow["RefNo2"].ToString(), drGLTransRow["TaxType"].ToString(),
                    Convert.ToInt64(drGLTransRow["SourceDtlKey"]));

                if (drDeferredTax)
                {
                    taxEntryKey++;
                    trans.AddDoubleEntry(taxEntryKey, drGLTransRow["AccNo"].ToString(), drAccNo, journalType,
                        drGLTransRow["ProjNo"], drGLTransRow["DeptNo"],
                        currCode, Convert.ToDecimal(drGLTransRow["ToAccountRate"]), Convert.ToDecimal(drGLTransRow["ToAccountRate"]), drRate, drAmount, amount,
                        taxDate, postDetailDesc ? drGLTransRow["Description"].ToString() : masterDescription,
                        docNo, drGLTransRow["RefNo2"].ToString(), null,
                        Convert.ToInt64(drGLTransRow["SourceDtlKey"]));
                }

                if (bankCashTable != null)
                {
                    DataRow bankCashRow = bankCashTable.Rows.Find(Convert.ToInt64(drGLTransRow["DtlKey"]));
                    if (bankCashRow != null)
                        bankCashRow["LocalAmount"] = Convert.ToDecimal(bankCashRow["LocalAmount"]) + amount;
                }

                drIndex++;
            }

            // Credits left without a debit partner are posted with an empty contra account and the
            // amounts negated.
            while (crIndex < crRows.Length)
            {
                DataRow crGLTransRow = crRows[crIndex];

                decimal crAmount = -Convert.ToDecimal(crGLTransRow["Amount"]);
                decimal crLocalAmount = -Convert.ToDecimal(crGLTransRow["LocalAmountWithoutTaxAdjustment"]);
                decimal crLocalTaxAdjustment = -Convert.ToDecimal(crGLTransRow["LocalTaxAdjustment"]);

                decimal crRate = Convert.ToDecimal(crGLTransRow["HomeRate"]);
                localTotal += ((crAmount * crRate) + crLocalTaxAdjustment);
                decimal crLocalTotal = decimalSetting.RoundCurrency(localTotal);
                amount = crLocalTotal - prevLocalTotal;
                if (roundingMethod == DocumentRoundingMethod.RoundingWithoutTax)
                {
                    amount = crLocalAmount + crLocalTaxAdjustment;
                }

                crGLTransRow["LocalTaxAdjustment"] = 0;
                string crAccNo = crGLTransRow["AccNo"].ToString();

                bool crDeferredTax = crGLTransRow["DeferredTaxAccount"].ToString().Length > 0;
                if (crDeferredTax) crAccNo = crGLTransRow["DeferredTaxAccount"].ToString();

                taxEntryKey++;
                trans.AddSingleEntry(taxEntryKey, crAccNo, "", journalType,
                    crGLTransRow["ProjNo"], crGLTransRow["DeptNo"],
                    currCode, Convert.ToDecimal(crGLTransRow["ToAccountRate"]), crRate, -crAmount, -amount,
                    docDate, postDetailDesc ? crGLTransRow["Description"].ToString() : masterDescription,
                    docNo, crGLTransRow["RefNo2"].ToString(), crGLTransRow["TaxType"].ToString(),
                    Convert.ToInt64(crGLTransRow["SourceDtlKey"]));
                if (crDeferredTax)
                {
                    taxEntryKey++;
                    trans.AddDoubleEntry(taxEntryKey, crGLTransRow["AccNo"].ToString(), crAccNo, journalType,
                        crGLTransRow["ProjNo"], crGLTransRow["DeptNo"],
                        currCode, Convert.ToDecimal(crGLTransRow["ToAccountRate"]), Convert.ToDecimal(crGLTransRow["ToAccountRate"]), crRate, -crAmount, -amount,
                        taxDate, postDetailDesc ? crGLTransRow["Description"].ToString() : masterDescription,
                        docNo, crGLTransRow["RefNo2"].ToString(), null,
                        Convert.ToInt64(crGLTransRow["SourceDtlKey"]));
                }

                if (bankCashTable != null)
                {
                    DataRow bankCashRow = bankCashTable.Rows.Find(Convert.ToInt64(crGLTransRow["DtlKey"]));
                    if (bankCashRow != null)
                        bankCashRow["LocalAmount"] = Convert.ToDecimal(bankCashRow["LocalAmount"]) - amount;
                }

                crIndex++;
            }

            // When entries used keys beyond the first one, that number is passed to NewDEKey;
            // three entries give NewDEKey(2). With one entry or none the difference is 0 or -1 and
            // nothing is passed.
            if (taxEntryKey - docEntryKey > 0)
            {
                trans.NewDEKey((uint)(taxEntryKey - docEntryKey));
            }
        }

        /// <summary>
        /// Returns the document's GL transaction ID, taking a new one from the registry only when
        /// none is stored, so later postings reuse the same ID. A deleted master row gives 0.
        /// </summary>
        protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            if (masterRow.RowState == DataRowState.Deleted)
                return 0;
            if (masterRow["GLTrxID"] == System.DBNull.Value)
            {
                masterRow["GLTrxID"] = DBRegistry.Create(dbSetting).IncOne(new GLTrxID());
            }

            return Convert.ToInt64(masterRow["GLTrxID"]);
        }

        /// <summary>
        /// Writes the GL transaction ID with the user, "JE", the DocKey and the compressed DataSet
        /// into GLTrxIDTrash, with Compressed set to "T". Any exception is written to the error log
        /// and not rethrown, so the caller goes on either way.
        /// </summary>
        protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            try
            {
                if (masterRow["GLTrxID"] != DBNull.Value)
                {
                    dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
                        new object[] { Convert.ToInt64(masterRow["GLTrxID"]), myUserAuthentication.LoginUserID, "JE", Convert.ToInt64(masterRow["DocKey"]),
                        SerializeGLTrxIDTrashSourceDataViaMemory(ds), "T" });
                }
            }
            catch (Exception ex)
            {
                ErrorLog.WriteMessage(Localizer.GetString(JournalEntryStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash,
                    DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), masterRow["GLTrxID"].ToString(), ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Uncompressed XML of the whole DataSet, including its schema, so
        /// DeserializeGLTrxIDTrashData can rebuild the tables with their column types.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashData(DataSet ds)
        {
            MemoryStream memoryStream = new MemoryStream();
            ds.WriteXml(memoryStream, XmlWriteMode.WriteSchema);
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Writes the DataSet as XML with schema, then zips it as a single entry named "data",
        /// copying it in 10240-byte chunks. DeserializeGLTrxIDTrashSourceDataViaMemory reads that
        /// first entry back.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds)
        {
            int bufferSize = 10240;

            using (MemoryStream sourceStreamTemp = new MemoryStream())
            {
                ds.WriteXml(sourceStreamTemp, XmlWriteMode.WriteSchema);
                byte[] arrayBeforeCompressed = sourceStreamTemp.ToArray();
                sourceStreamTemp.Close();

                using (MemoryStream sourceStream = new MemoryStream(arrayBeforeCompressed))
                {
                    MemoryStream resultStream = new MemoryStream();
                    using (ZipOutputStream ostream = new ZipOutputStream(resultStream))
                    {
                        ZipEntry entry = new ZipEntry("data");
                        entry.Size = sourceStream.Length;
                        ostream.PutNextEntry(entry);
                        byte[] buffer = new byte[bufferSize];
                        int readSize = sourceStream.Read(buffer, 0, buffer.Length);
                        ostream.Write(buffer, 0, readSize);
                        // Keeps copying until the count of bytes read reaches the source length.
                        while (readSize < sourceStream.Length)
                        {
                            int num = sourceStream.Read(buffer, 0, buffer.Length);
                            ostream.Write(buffer, 0, num);
                            readSize += num;
                        }
                        ostream.Close();
                    }
                    sourceStream.Close();
                    return resultStream.GetBuffer();
                }
            }
        }

        /// <summary>
        /// An empty array gives an empty DataSet. Otherwise the bytes are read as XML through
        /// CreateSafeXmlReader.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashData(byte[] data)
        {
            DataSet ds = new DataSet();
            byte[] buffer = data;
            if (buffer.Length > 0)
            {
                MemoryStream memoryStream = new MemoryStream(buffer);
                ds.ReadXml(CreateSafeXmlReader(memoryStream));
            }
            return ds;
        }

        /// <summary>
        /// Reverses the zipped form: reads the first zip entry in chunks until Read returns 0, then
        /// parses the collected bytes as XML. An empty array gives an empty DataSet.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data)
        {
            int bufferSize = 10240;

            DataSet ds = new DataSet();
            byte[] buffer = data;
            if (buffer.Length > 0)
            {
                MemoryStream memoryStream = new MemoryStream(buffer);

                byte[] beforeDecompressed = null;
                using (ZipInputStream ois = new ZipInputStream(memoryStream))
                {
                    ois.GetNextEntry();
                    using (MemoryStream ostream = new MemoryStream())
                    {
                        byte[] btemp = new byte[bufferSize];
                        // bufferSize is reused here to hold the number of bytes from each Read.
                        while ((bufferSize = ois.Read(btemp, 0, btemp.Length)) > 0)
                        {
                            ostream.Write(btemp, 0, bufferSize);
                        }
                        beforeDecompressed = ostream.ToArray();
                        ostream.Close();
                    }

                    MemoryStream sourceStreamTemp = new MemoryStream(beforeDecompressed);
                    ds.ReadXml(CreateSafeXmlReader(sourceStreamTemp));
                    sourceStreamTemp.Close();

                    ois.Close();
                }
            }
            return ds;
        }

        /// <summary>
        /// XML reader with DTD processing prohibited and no resolver, used for both deserializers.
        /// </summary>
        private static XmlReader CreateSafeXmlReader(Stream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return XmlReader.Create(stream, settings);
        }

        /// <summary>
        /// Replaces the GL and bank postings of a document. Documents whose SourceType is set and
        /// is not "GI" are skipped unless postGLAndTaxTrans is true. A cancelled document only has
        /// its postings removed.
        /// </summary>
        protected void PostToGL(DataSet ds, DBSetting newDBSetting, bool postGLAndTaxTrans)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            if (masterRow["SourceType"] != DBNull.Value && masterRow["SourceType"].ToString() != "GI" && !postGLAndTaxTrans)
                return;

            long mtnDocKey = Convert.ToInt64(masterRow["DocKey"]);

            if (Convert.TextToBoolean(masterRow["Cancelled"]))
            {
                DeleteFromGL(mtnDocKey, newDBSetting);
                return;
            }

            DataTable bankCashTable = new DataTable();
            // The bank and cash table is filled during GL building, so it has to be built before
            // the bank lines below read it.
            GLTrans trans = GetGLTrans(ds, newDBSetting, bankCashTable);

            string txnCode = "JE";
            BankTrans bankTrans = new BankTrans(newDBSetting, txnCode, mtnDocKey);

            decimal currRate = Convert.ToDecimal(masterRow["CurrencyRate"]);

            // One bank line per SBK or SCH detail, with the net amount converted by ToAccountRate
            // and rounded. When the line's rate equals the document rate and is not 1, the local
            // amount posted to GL is used instead, so the bank line matches the GL figure.
            DataRow[] Rows = ds.Tables[DetailTableName].Select("SpecialAccType IN ('SBK', 'SCH')", "Seq");
            foreach (DataRow dr in Rows)
            {
                decimal taxValue = Convert.ToDecimal(dr["TaxDR"]) - Convert.ToDecimal(dr["TaxCR"]);
                decimal totalValue = Convert.ToDecimal(dr["TotalDR"]) - Convert.ToDecimal(dr["TotalCR"]) - taxValue;
                decimal toAccRate = Convert.ToDecimal(dr["ToAccountRate"]);
                totalValue = myDecimalSetting.RoundCurrency(totalValue * toAccRate);
                if (currRate == toAccRate && toAccRate != 1)
                {
                    DataRow bankCashRow = bankCashTable.Rows.Find(dr["DtlKey"]);
                    if (bankCashRow != null)
                        totalValue = Convert.ToDecimal(bankCashRow["LocalAmount"]);
                }
                string clearingChequeNo = dr["RefNo2"].ToString();
                bankTrans.Add(Convert.ToInt64(dr["DtlKey"]), masterRow["DocNo"].ToString(),
                    Convert.ToDateTime(masterRow["DocDate"]), dr["AccNo"].ToString(), clearingChequeNo,
                    0, masterRow["Description"].ToString(), totalValue);
            }

            GLTransCommand glHelper = GLTransCommand.Create(newDBSetting);

            // A new GLTrxID is assigned only when the transaction has entries and none is set yet.
            // GenerateGLTrxID also writes the ID into the master row.
            if (trans.Count > 0 && trans.GLTrxId == 0)
            {
                trans.GLTrxId = GenerateGLTrxID(ds, newDBSetting);
            }
            
            // AddReplace is given the master's LastModifiedUserID. The bank lines are then added
            // through BankTransCommand.
            glHelper.AddReplace(trans, masterRow["LastModifiedUserID"].ToString());

            BankTransCommand bankTransHelper = BankTransCommand.Create(newDBSetting);
            bankTransHelper.Add(bankTrans);
        }
        
        /// <summary>
        /// Removes both GL and bank postings for the key under "JE". PostToGL calls it for
        /// cancelled documents.
        /// </summary>
        protected void DeleteFromGL(long docKey, DBSetting newDBSetting)
        {
            string txnCode = "JE";
            GLTransCommand glHelper = GLTransCommand.Create(newDBSetting);
            glHelper.Remove(txnCode, docKey);
            BankTransCommand bankTransHelper = BankTransCommand.Create(newDBSetting);
            bankTransHelper.Remove(txnCode, docKey);
        }

        #endregion
        
        #region Tax Posting

        /// <summary>
        /// Same skip and cancel rules as PostToGL: a cancelled document has its tax lines removed;
        /// otherwise the built TaxTrans goes to AddReplace.
        /// </summary>
        public void PostToTaxTrans(DataSet ds, DBSetting newDBSetting, bool postGLAndTaxTrans)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            if (masterRow["SourceType"] != DBNull.Value && masterRow["SourceType"].ToString() != "GI" && !postGLAndTaxTrans)
                return;

            long mtnDocKey = Convert.ToInt64(masterRow["DocKey"]);
            if (Convert.TextToBoolean(masterRow["Cancelled"]))
            {
                DeleteFromTaxTrans(mtnDocKey, newDBSetting);
                return;
            }

            TaxTrans trans = GetTaxTrans(ds, newDBSetting, postGLAndTaxTrans);
            
            TaxTransCommand taxHelper = TaxTransCommand.Create(newDBSetting);
            taxHelper.AddReplace(trans);
        }

        /// <summary>
        /// Builds one tax line per detail with a tax type. Skipped and cancelled documents return
        /// an empty TaxTrans for the key instead of null.
        /// </summary>
        public TaxTrans GetTaxTrans(DataSet ds, DBSetting newDBSetting, bool postGLAndTaxTrans)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

            string txnCode = "JE";
            long mtnDocKey = Convert.ToInt64(masterRow["DocKey"]);
            TaxTrans trans = new TaxTrans(newDBSetting, txnCode, mtnDocKey);

            if (masterRow["SourceType"] != DBNull.Value && masterRow["SourceType"].ToString() != "GI" && !postGLAndTaxTrans)
                return trans;

            if (Convert.TextToBoolean(masterRow["Cancelled"]))
                return trans;

            string docNo = masterRow["DocNo"].ToString();
            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            DateTime taxDate;
            if (myTaxBaseCurrencyCode == "MYR" && masterRow["TaxDate"] != System.DBNull.Value)
                taxDate = Convert.ToDateTime(masterRow["TaxDate"]);
            else
                taxDate = Convert.ToDateTime(masterRow["DocDate"]);
            string currCode = masterRow["CurrencyCode"].ToString();
            decimal toTaxCurrRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
            string docDescription = masterRow["Description"].ToString();

            // CurrentRows leaves out detail rows marked deleted.
            DataRow[] detailRows = ds.Tables[DetailTableName].Select("", "Seq", DataViewRowState.CurrentRows);

            TaxType taxTypeHelper = TaxType.Create(newDBSetting);

            foreach (DataRow dr in detailRows)
            {
                bool inclusiveTax = Convert.TextToBoolean(dr["InclusiveTax"]);
                // This value is read from the TaxBName column. When it is empty, the master
                // description is passed in its place.
                string taxBRegNo = dr["TaxBName"].ToString();
                string taxTypeCode = dr["TaxType"].ToString();

                decimal taxableValue = Convert.ToDecimal(dr["TaxableDR"]) - Convert.ToDecimal(dr["TaxableCR"]);
                decimal taxValue = Convert.ToDecimal(dr["TaxDR"]) - Convert.ToDecimal(dr["TaxCR"]);

                decimal taxCurrTaxableValue = Convert.ToDecimal(dr["TaxCurrencyTaxableDR"]) - Convert.ToDecimal(dr["TaxCurrencyTaxableCR"]);
                decimal taxCurrTaxValue = Convert.ToDecimal(dr["TaxCurrencyTaxDR"]) - Convert.ToDecimal(dr["TaxCurrencyTaxCR"]);
                decimal taxCurrRate = Convert.ToDecimal(dr["TaxRate"]);

                if (taxTypeCode.Length > 0)
                {
                    string taxAccNo = taxTypeHelper.GetTaxAccount(taxTypeCode);
                    if (taxTypeHelper.GetUseTransactionTaxAccount(taxTypeCode))
                        taxAccNo = dr["AccNo"].ToString();

                    TaxSupplyPurchase supplyPurchase;
                    if (dr["SupplyPurchase"].ToString() == "S")
                        supplyPurchase = TaxSupplyPurchase.Supply;
                    else
                        supplyPurchase = TaxSupplyPurchase.Purchase;

                    // Inclusive lines have their tax taken out of the taxable amount: taxable 106
                    // with tax 6 becomes 100, in both the document and tax currencies.
                    if (inclusiveTax)
                    {
                        taxableValue = taxableValue - taxValue;
                        taxCurrTaxableValue = taxCurrTaxableValue - taxCurrTaxValue;
                    }

                    // Supply lines are stored with all four amounts negated, so a supply with
                    // taxable 100 and tax 6 is recorded as -100 and -6.
                    if (supplyPurchase == TaxSupplyPurchase.Supply)
                    {
                        taxValue = -taxValue;
                        taxCurrTaxValue = -taxCurrTaxValue;

                        taxableValue = -taxableValue;
                        taxCurrTaxableValue = -taxCurrTaxableValue;
                    }

                    // TaxBillDate is used when set, otherwise DocDate. The tax date follows the
                    // same "MYR" TaxDate rule as GL posting, and the last two arguments are passed
                    // empty.
                    trans.Add(taxTypeCode, supplyPurchase,
                        docNo, (dr["TaxBillDate"] == DBNull.Value) ? docDate : Convert.ToDateTime(dr["TaxBillDate"]), taxDate,
                        dr["ProjNo"], dr["DeptNo"], dr["AccNo"].ToString(), (taxBRegNo.Length > 0 ? taxBRegNo : docDescription),
                        currCode, toTaxCurrRate,
                        taxableValue, taxCurrTaxableValue,
                        taxValue, taxCurrTaxValue,
                        Convert.ToInt64(dr["DtlKey"]), Convert.ToInt32(dr["Seq"]),
                        taxCurrRate, taxAccNo, dr["TaxBRNo"].ToString(), dr["TaxRegisterNo"].ToString(), dr["TaxRefNo"].ToString(),
                        dr["TaxPermitNo"].ToString(), dr["TaxExportCountry"].ToString(), dr["Description"].ToString(),
                        default(long?), string.Empty);
                }
            }

            return trans;
        }

        /// <summary>
        /// Adds value to the running total, rounds the total, and returns the change from the
        /// previous rounded total, which it then stores. The returned pieces always add up to the
        /// rounded running total, so rounding differences never build up across lines.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue += value;
            decimal accRoundedValue = myDecimalSetting.RoundCurrency(accValue);
            decimal retValue = accRoundedValue - prevValue;
            prevValue = accRoundedValue;
            return retValue;
        }

        protected void DeleteFromTaxTrans(long docKey, DBSetting newDBSetting)
        {
            string txnCode = "JE";
            TaxTransCommand taxHelper = TaxTransCommand.Create(newDBSetting);
            taxHelper.Remove(txnCode, docKey);
        }

        /// <summary>
        /// Returns a TaxTrans for the key with no lines added.
        /// </summary>
        public TaxTrans GetDeletedTaxTrans(long docKey, DBSetting newDBSetting)
        {
            string txnCode = "JE";
            return new TaxTrans(newDBSetting, txnCode, docKey);
        }

        #endregion

        /// <summary>
        /// Writes the audit trail and activity log for one save or delete event. Documents with any
        /// SourceType are skipped. The column maps list the master and detail fields to compare,
        /// with their display names and formats, and AccNo is marked with true in the detail map.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            DataRow dr = ds.Tables[MasterTableName].Rows[0];
            if (dr["SourceType"].ToString().Length > 0)
                return;

            AuditColumnMap masterAuditColMap = new AuditColumnMap(Localizer.GetString(JournalEntryColumnStringId.JournalVoucher), ds.Tables[MasterTableName]);
            masterAuditColMap.AddColumn("GLTrxID", Localizer.GetString(JournalEntryColumnStringId.GLTransactionID), DocumentAuditTrail.ColumnType.Numbering);
            masterAuditColMap.AddColumn("DocNo", Localizer.GetString(JournalEntryColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.Numbering);
            masterAuditColMap.AddColumn("DocDate", Localizer.GetString(JournalEntryColumnStringId.Date), DocumentAuditTrail.ColumnType.Date);
            masterAuditColMap.AddColumn("TaxDate", Localizer.GetString(JournalEntryColumnStringId.TaxDate), DocumentAuditTrail.ColumnType.Date);
            masterAuditColMap.AddColumn("Description", Localizer.GetString(JournalEntryColumnStringId.Description), DocumentAuditTrail.ColumnType.Numbering);
            masterAuditColMap.AddColumn("JournalType", Localizer.GetString(JournalEntryColumnStringId.JournalType), DocumentAuditTrail.ColumnType.Numbering);
            masterAuditColMap.AddColumn("CurrencyCode", Localizer.GetString(JournalEntryColumnStringId.CurrencyCode), DocumentAuditTrail.ColumnType.Numbering);
            masterAuditColMap.AddColumn("CurrencyRate", Localizer.GetString(JournalEntryColumnStringId.CurrencyRate), DocumentAuditTrail.ColumnType.Quantity);
            masterAuditColMap.AddColumn("PostDetailDesc", Localizer.GetString(JournalEntryColumnStringId.PostDetailDescription), DocumentAuditTrail.ColumnType.TrueFalse);
            masterAuditColMap.AddColumn("RoundingMethod", Localizer.GetString(JournalEntryColumnStringId.RoundingMethod), DocumentAuditTrail.ColumnType.Rounding); 

            AuditColumnMap detailAuditColMap = new AuditColumnMap(Localizer.GetString(JournalEntryDetailStringId.Detail), ds.Tables[DetailTableName]);
            detailAuditColMap.AddColumn("AccNo", Localizer.GetString(JournalEntryDetailStringId.AccountNo), DocumentAuditTrail.ColumnType.Numbering, true);
            detailAuditColMap.AddColumn("ToAccountRate", Localizer.GetString(JournalEntryDetailStringId.ToAccountRate), DocumentAuditTrail.ColumnType.Quantity);
            detailAuditColMap.AddColumn("ProjNo", Localizer.GetString(JournalEntryDetailStringId.ProjectNo), DocumentAuditTrail.ColumnType.Numbering);
            detailAuditColMap.AddColumn("DeptNo", Localizer.GetString(JournalEntryDetailStringId.DepartmentNo), DocumentAuditTrail.ColumnType.Numbering);
            detailAuditColMap.AddColumn("TaxType", Localizer.GetString(JournalEntryDetailStringId.TaxType), DocumentAuditTrail.ColumnType.Numbering);
            detailAuditColMap.AddColumn("TaxRate", Localizer.GetString(JournalEntryDetailStringId.TaxRate), DocumentAuditTrail.ColumnType.Percentage);
            detailAuditColMap.AddColumn("Description", Localizer.GetString(JournalEntryDetailStringId.Description), DocumentAuditTrail.ColumnType.Numbering);
            detailAuditColMap.AddColumn("DR", Localizer.GetString(JournalEntryDetailStringId.Debit), DocumentAuditTrail.ColumnType.Currency);
            detailAuditColMap.AddColumn("CR", Localizer.GetString(JournalEntryDetailStringId.Credit), DocumentAuditTrail.ColumnType.Currency);
            detailAuditColMap.AddColumn("SupplyPurchase", Localizer.GetString(JournalEntryDetailStringId.SupplyPurchase), DocumentAuditTrail.ColumnType.Numbering);
            detailAuditColMap.AddColumn("TaxDR", Localizer.GetString(JournalEntryDetailStringId.TaxDebit), DocumentAuditTrail.ColumnType.Currency);
            detailAuditColMap.AddColumn("TaxCR", Localizer.GetString(JournalEntryDetailStringId.TaxCredit), DocumentAuditTrail.ColumnType.Currency);
            detailAuditColMap.AddColumn("TaxableDR", Localizer.GetString(JournalEntryDetailStringId.TaxableDebit), DocumentAuditTrail.ColumnType.Currency);
            detailAuditColMap.AddColumn("TaxableCR", Localizer.GetString(JournalEntryDetailStringId.TaxableCredit), DocumentAuditTrail.ColumnType.Currency);
            detailAuditColMap.AddColumn("TaxAdjustment", Localizer.GetString(JournalEntryDetailStringId.TaxAdjustment), DocumentAuditTrail.ColumnType.Currency);
            detailAuditColMap.AddColumn("LocalTaxAdjustment", Localizer.GetString(JournalEntryDetailStringId.LocalTaxAdjustment), DocumentAuditTrail.ColumnType.Currency);
            detailAuditColMap.AddColumn("SalesAgent", Localizer.GetString(JournalEntryDetailStringId.SalesAgent), DocumentAuditTrail.ColumnType.Numbering);

            DocumentAuditTrail auditTrail = new DocumentAuditTrail(dbSetting, "JE");

            // The audit trail is posted first, and the same maps are then used to build the log
            // text attached to the activity record.
            auditTrail.PostAuditLog(masterAuditColMap, detailAuditColMap, dbSetting, eventType);

            string log = "";
            auditTrail.BuildAuditLog(masterAuditColMap, detailAuditColMap, eventType, ref log);

            long docKey;
            // A deleted row only allows its Original values to be read, so the key comes from
            // there.
            if (dr.RowState == DataRowState.Deleted)
                docKey = Convert.ToInt64(dr["DocKey", DataRowVersion.Original]);
            else
                docKey = Convert.ToInt64(dr["DocKey"]);

            string activityMessage = "";
            if (eventType == AuditTrail.EventType.CreateNew)
            {
                // New documents are named by their current DocNo. Updates and deletes use the
                // Original DocNo, which is the number before this edit.
                activityMessage = Localizer.GetString(JournalEntryString.CreatedNewJournalEntry, myUserAuthentication.LoginUserID, dr["DocNo"].ToString());
                Activity.Log(myDBSetting, "JE", docKey, 0, activityMessage, log);
            }
            else if (eventType == AuditTrail.EventType.Update)
            {
                activityMessage = Localizer.GetString(JournalEntryString.UpdatedJournalEntry, myUserAuthentication.LoginUserID, dr["DocNo", DataRowVersion.Original].ToString());
                Activity.Log(myDBSetting, "JE", docKey, 0, activityMessage, log);
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                activityMessage = Localizer.GetString(JournalEntryString.DeletedJournalEntry, myUserAuthentication.LoginUserID, dr["DocNo", DataRowVersion.Original].ToString());
                Activity.Log(myDBSetting, "JE", docKey, 0, activityMessage, log);
            }
        }

		/// <summary>
		/// Lets the UI confirm tax transaction changes. Without a handler,
		/// DoConfirmChangeTaxTransFormEvent throws UnableToUpdateTaxTransException unless
		/// AllowByPassTaxTransSeverity is true, in which case it returns true.
		/// </summary>
		public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;
		internal bool DoConfirmChangeTaxTransFormEvent(DataTable table, TaxTransSeverity taxTransSeverity)
		{
			if (ConfirmChangeTaxTransFormEvent != null)
				return ConfirmChangeTaxTransFormEvent(myDBSetting, table, taxTransSeverity);
            else
            {
                if (!myAllowByPassTaxTransSeverity)
                    throw new UnableToUpdateTaxTransException();
                else
                    return true;
            }
		}

        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// When true and no handler is attached, tax transaction changes are accepted without
        /// confirmation.
        /// </summary>
        protected bool myAllowByPassTaxTransSeverity;
        
        public bool AllowByPassTaxTransSeverity
        {
            get { return myAllowByPassTaxTransSeverity; }
            set { myAllowByPassTaxTransSeverity = value; }
        }

        /// <summary>
        /// Lets callers check for a confirmation handler before attempting a change that may need
        /// one.
        /// </summary>
        public bool IsConfirmChangeTaxTransFormEventExist()
        {
            return ConfirmChangeTaxTransFormEvent != null;
        }

	}
}
