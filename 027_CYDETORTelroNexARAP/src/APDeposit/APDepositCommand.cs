/*
 * Manages A/P deposit documents held as a DataSet with Master, Detail and Refund tables plus a
 * ShadowMaster copy of the master, and turns them into cash book, general ledger, tax, bank and
 * audit postings. Create checks the login, picks the SQL Server subclass and then injects the
 * shared settings objects; the virtual load, save and delete hooks here are empty defaults.
 * AddNew, View, Edit and LoadFromTempDocument each build or load the DataSet, add the shadow table
 * and wrap it in an APDeposit, while Delete runs the BeforeDelete and AfterDelete script hooks
 * around DeleteData. The posting helpers read Rows[0] of the master table and its row state to
 * choose between adding, replacing, cancelling and removing entries under doc types PS, PU and PT.
 * The report helpers copy loaded tables into a DocumentReportDataSet and add relations, an option
 * table and grouping columns.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Localization;
using System.Runtime.Serialization.Formatters.Binary;
using CYDETOR.TelroNex.ContextException;
using System.IO;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Misc;
using ICSharpCode.SharpZipLib.Zip;
using Convert = CYDETOR.Data.Convert;
#endregion Using Directives

namespace CYDETOR.TelroNex.ARAP.APDeposit {
	/// <summary>
	/// Base command for A/P deposits; the constructor is internal, so callers get instances through
	/// Create, which also fills the settings fields.
	/// </summary>
	public class APDepositCommand {
		//---------------------------------------------------------------
		protected delegate void OnUpdateAllMasterDelegate(System.Data.DataTable sourceTable);
		//---------------------------------------------------------------
		protected delegate void OnDeleteAllMasterDelegate(long docKey);
		//---------------------------------------------------------------

		#region Static Constants
		public const string DocumentStyleReportType = "A/P Deposit Document";
		/// <summary>
		/// Public report type names for the document style and listing style reports.
		/// </summary>
		public const string ListingStyleReportType = "A/P Deposit Listing";
		/// <summary>
		/// Per-user settings file that the constructor reads the report option from and
		/// SaveReportOption writes it back to.
		/// </summary>
		protected const string ReportOptionSettingFileName = "APDepositReportOption.setting";
		//-----------
		internal const string MasterTableName = "Master";
		/// <summary>
		/// The posting, report and load code looks these tables up by name, so any loader has to
		/// produce tables named exactly Master, Detail and Refund; ShadowMaster is added afterwards
		/// by CreateShadowMasterTable.
		/// </summary>
		internal const string ShadowMasterTableName = "ShadowMaster";
		internal const string DetailTableName = "Detail";
		internal const string RefundTableName = "Refund";
		/// <summary>
		/// Extra tables a listing report DataSet must contain;
		/// PreparingDocumentListingReportDataSet relates each one to Master through its sourceKey
		/// column, and each relation takes the table's name.
		/// </summary>
		protected const string GLDetailTableName = "GLDetail";
		protected const string RefundGLDetailTableName = "RefundGLDetail";
		protected const string ForfeitedGLDetailTableName = "ForfeitedGLDetail";
		protected const string GLSummaryTableName = "GLSummary";
		//---------------------------
		protected const string LoadMasterDataSQL = "SELECT * FROM APDeposit WHERE DocKey=@DocKey";
		/// <summary>
		/// Detail and refund rows come back ordered by Seq, the same order the tax and bank posting
		/// code selects them in.
		/// </summary>
		protected const string LoadDetailDataSQL = "SELECT * FROM APDepositDTL WHERE DocKey=@DocKey ORDER BY Seq";
		protected const string LoadRefundDataSQL = "SELECT * FROM APRefundDepositDTL WHERE DocKey=@DocKey ORDER BY Seq";
		//---------------------------
		protected const string LoadMasterDataByDocNoSQL = "SELECT * FROM APDeposit WHERE DocNo=@DocNo";
		/// <summary>
		/// The DocNo variants reach detail and refund rows through a join on APDeposit, because
		/// those tables are filtered by DocKey and have no DocNo of their own in these queries.
		/// </summary>
		protected const string LoadDetailDataByDocNoSQL = "SELECT A.* FROM APDepositDTL A, APDeposit B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";
		protected const string LoadRefundDataByDocNoSQL = "SELECT A.* FROM APRefundDepositDTL A, APDeposit B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";
		//---------------------------
		protected const string SaveMasterDataSQL = "SELECT * FROM APDeposit";
		protected const string SaveDetailDataSQL = "SELECT * FROM APDepositDTL";
		protected const string SaveRefundDataSQL = "SELECT * FROM APRefundDepositDTL";
		//---------------------------
		protected const string DeleteMasterDataSQL = "DELETE FROM APDeposit WHERE DocKey=@DocKey";
		protected const string DeleteDetailDataSQL = "DELETE FROM APDepositDTL WHERE DocKey=@DocKey";
		protected const string DeleteRefundDataSQL = "DELETE FROM APRefundDepositDTL WHERE DocKey=@DocKey";
		//---------------------------
		protected const string LoadCreditorDetailDataSQL = "SELECT CompanyName, Phone1, Fax1, Address1, Address2, Address3, Address4, Attention, CurrencyCode FROM CREDITOR WHERE AccNo=@AccNo";

		/// <summary>
		/// {0} is a placeholder for the column list supplied when the statement is formatted.
		/// </summary>
		protected const string LoadAllMasterDataSQL = "SELECT {0} FROM APDeposit";

		/// <summary>
		/// DISTINCT keeps one row per master when several detail rows of the same document match
		/// the join.
		/// </summary>
		protected const string LoadSearchMasterDataSQL =
@"SELECT DISTINCT {0} FROM APDeposit A, APDepositDTL B WHERE (A.DocKey=B.DocKey)";

		/// <summary>
		/// This variant reads APDeposit alone, without joining the detail table, for searches that
		/// need only master columns.
		/// </summary>
		protected const string LoadSearchMasterDataOnlySQL =
@"SELECT {0} FROM APDeposit A";

		/// <summary>
		/// Design-time sample data: the first five documents by DocKey, and the detail query picks
		/// the details of those same five keys.
		/// </summary>
		protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vAPDeposit ORDER BY DocKey";
		protected const string LoadDesignReportDetailDataSQL = "SELECT * FROM vAPDepositDetail WHERE DocKey IN (SELECT TOP 5 DocKey FROM vAPDeposit ORDER BY DocKey) ORDER BY DocKey, Seq";

		protected const string LoadReportMasterDataSQL = "SELECT * FROM vAPDeposit WHERE DocKey=@DocKey";
		protected const string LoadReportDetailDataSQL = "SELECT * FROM vAPDepositDetail WHERE DocKey=@DocKey ORDER BY Seq";

		/// <summary>
		/// {0} takes a list of DocKey values for the IN clause; GetReportDataSource(string) and
		/// GetDocumentListingReportDataSource both pass such a docKeys string to
		/// LoadDocumentListingReportData.
		/// </summary>
		protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * FROM vAPDeposit WHERE DocKey IN ({0}) ";
		protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vAPDepositDetail WHERE DocKey IN ({0}) ORDER BY Seq";

		/// <summary>
		/// The listing designer samples the first 100 documents by DocKey, and the detail query
		/// restricts itself to those same keys.
		/// </summary>
		protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * FROM vAPDeposit ORDER BY DocKey";
		protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT * FROM vAPDepositDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vAPDeposit ORDER BY DocKey) ORDER BY DocKey, Seq";

		/// <summary>
		/// {0} is the column list and {1} the whole WHERE condition; the left outer joins keep
		/// deposits whose creditor or area row is missing.
		/// </summary>
		protected const string DocumentStyleReportingBasicSearchSQL = " SELECT {0} FROM APDeposit LEFT OUTER JOIN Creditor ON (APDeposit.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) WHERE {1}";
		#endregion Static Constants

		#region Events
		/// <summary>
		/// When a handler is attached, DoConfirmChangeTaxTransFormEvent lets it decide whether a
		/// tax transaction change goes ahead, and AllowByPassTaxTransSeverity is then ignored.
		/// </summary>
		public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;
		#endregion Event

		#region Fields
		/// <summary>
		/// Cached list of master rows; UpdateAllMaster and DeleteAllMaster keep it in step with
		/// saved or deleted documents, but only after a primary key has been set on it.
		/// </summary>
		protected System.Data.DataTable myDataTableAllMaster;
		protected internal CYDETOR.Data.DBSetting myDBSetting;
		protected System.Windows.Forms.Form myFormOwner;
		private BasicReportOption myReportOption;
		internal CYDETOR.TelroNex.GL.GLHelper myGLHelper;
		/// <summary>
		/// Replaced by the listing report data source methods with whatever criteria they are
		/// given.
		/// </summary>
		protected APDepositReportingCriteria myCriteria = new APDepositReportingCriteria();
		protected internal CYDETOR.TelroNex.Common.FiscalYear myFiscalYear;
		protected internal CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		protected internal CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
		protected internal CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		protected bool myAllowByPassTaxTransSeverity;
		#endregion Fields

		#region Constructors & Destructor
		/// <summary>
		/// A stored report option that fails to load, or loads as something other than a
		/// BasicReportOption, makes the cast inside the try throw; the exception is swallowed and
		/// the defaults below are used.
		/// </summary>
		internal APDepositCommand() {
			myDataTableAllMaster = new DataTable();
			myFormOwner = null;

			try {
				myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
			} catch {
			}		
			// Null here covers both a missing settings file and a failed load.
			if (myReportOption == null) {
				myReportOption = new BasicReportOption();
			}
		}
		//-------------------------------------------------------------
		public static APDepositCommand Create(DBSetting dbSetting) {		
			//--------------------------------
			UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
			//--------------------------------

			APDepositCommand p;
			// SQL Server is the only accepted server type; any other throws before any field of
			// the new command is set.
			if (dbSetting.ServerType == DBServerType.SQLServer) {
				p = new APDepositCommandSQL();
			} else {
				throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
			}

			//--------------------------------
			p.myDBSetting = dbSetting;
			// The settings objects are assigned after construction, so the constructor itself
			// cannot use them; each comes from its own factory for the same dbSetting.
			p.myGLHelper = GLHelper.Create(dbSetting);
			p.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
			p.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			p.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			p.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			//--------------------------------

			return p;
		}
		#endregion Constructors & Destructor
		
		#region Public Properties
		/// <summary>
		/// Loaded from the user settings file in the constructor and persisted again only when
		/// SaveReportOption is called.
		/// </summary>
		public BasicReportOption ReportOption {
			get {
				return myReportOption;
			}
		}
		public System.Data.DataTable DataTableAllMaster {
			get {
				return myDataTableAllMaster;
			}
		}
		public DBSetting DBSetting {
			get { return myDBSetting; }
		}
		public System.Windows.Forms.Form FormOwner {
			get { return myFormOwner; }
			set { myFormOwner = value; }
		}
		public GeneralSetting GeneralSetting {
			get { return myGeneralSetting; }
		}
		public DecimalSetting DecimalSetting {
			get { return myDecimalSetting; }
		}
		public UserAuthentication UserAuthentication {
			get { return myUserAuthentication; }
		}
		/// <summary>
		/// Controls whether taxtrans severity should be checked
		/// 
		/// Note: When there's change tax trans event defined.
		/// This settings will be ignored
		/// </summary>
		public bool AllowByPassTaxTransSeverity {
			get { return myAllowByPassTaxTransSeverity; }
			set { myAllowByPassTaxTransSeverity = value; }
		}
		/// <summary>
		/// Returns the handler's answer when one is attached. Without a handler it throws
		/// AppException unless bypassing is allowed, in which case it returns true and the tax
		/// change proceeds.
		/// </summary>
		internal bool DoConfirmChangeTaxTransFormEvent(DataTable table, TaxTransSeverity taxTransSeverity) {			
			if (ConfirmChangeTaxTransFormEvent != null) {
				return ConfirmChangeTaxTransFormEvent(myDBSetting, table, taxTransSeverity);
			} else {
				if (!myAllowByPassTaxTransSeverity) {
					throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans));
				} else {
					return true;
				}
			}
		}
		/// <summary>
		/// Lets callers find out whether tax changes will be decided by a handler instead of by
		/// AllowByPassTaxTransSeverity.
		/// </summary>
		public bool IsConfirmChangeTaxTransFormEventExist() {
			return ConfirmChangeTaxTransFormEvent != null;
		}
		#endregion Public Properties

		#region Protected Methods
		/// <summary>
		/// Empty defaults: the loaders return null and navigation returns -1, which the View
		/// methods read as no document.
		/// </summary>
		protected virtual System.Data.DataSet LoadData(long docKey) {
			return null;
		}
		protected virtual System.Data.DataSet LoadData(string docNo) {
			return null;
		}
		/// <summary>
		/// -1 means no document; ViewFirst, ViewLast, ViewNext and ViewPrev return null for any
		/// negative key without loading anything.
		/// </summary>
		protected virtual long LoadFirst() {
			return -1;
		}
		protected virtual long LoadLast() {
			return -1;
		}
		protected virtual long LoadNext(string docNo) {
			return -1;
		}		
		protected virtual long LoadPrev(string docNo) {
			return -1;
		}
		//-----------
		protected internal virtual void SaveData(APDeposit deposit, string userID) {
		}
		protected virtual void DeleteData(long docKey) {
		}
		//-----------
		internal virtual System.Data.DataRow LoadCreditorDetailData(string accNo) {
			return null;
		}
		//---------------------------
		protected void UpdateAllMaster(System.Data.DataTable sourceTable) {
			// Rows.Find needs a primary key, so a cache without one is left alone instead of being
			// searched.
			if (myDataTableAllMaster.PrimaryKey.Length == 0) return;

			// Only the first row of sourceTable is used and its DocKey picks the cached row, so
			// sourceTable must hold at least one row.
			DataRow row = myDataTableAllMaster.Rows.Find(sourceTable.Rows[0]["DocKey"]);

			// Create a new row if the row to update doesn't exist
			if (row == null) row = myDataTableAllMaster.NewRow();

			// Update the row based on the source table
			foreach (DataColumn col in row.Table.Columns) {
				// Columns are matched by name: cache columns missing from sourceTable keep their
				// value, or their default on a new row, and extra source columns are ignored.
				int i = sourceTable.Columns.IndexOf(col.ColumnName);
				if (i >= 0) row[col] = sourceTable.Rows[0][i];
			}
			row.EndEdit();

			// Add back to the table if the row is not attached to a table
			if (row.RowState == DataRowState.Detached) myDataTableAllMaster.Rows.Add(row);
		}
		protected void DeleteAllMaster(long docKey) {
			if (myDataTableAllMaster.PrimaryKey.Length == 0) return;

			// A DocKey not in the cache is ignored; a found row is marked through DataRow.Delete.
			DataRow row = myDataTableAllMaster.Rows.Find(docKey);
			if (row != null) 
				row.Delete();
		}
		#endregion Protected Methods
	
		#region Public Methods
		/// <summary>
		/// Empty by default: calling these on this class leaves resultDataTable untouched.
		/// </summary>
		public virtual void AdvanceSearch(AdvancedAPDepositCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {
		}
		public virtual void DocumentListingBasicSearch(
			APDepositReportingCriteria criteria,
			string columnName,
			DataTable resultDataTable,
			string checkEditColumnName) {
		}
		//---------------------------
		private void CreateShadowMasterTable(DataSet ds) {
			// The copy is added only when missing, so a second call on the same DataSet does
			// nothing. Copy takes the rows as well as the schema, so the shadow starts out equal
			// to the master as it stood at this moment.
			if (ds.Tables.IndexOf(ShadowMasterTableName) < 0 ) {
				DataTable t = ds.Tables[MasterTableName].Copy();
				t.TableName = ShadowMasterTableName;
				ds.Tables.Add(t);
			}
		}
		//---------------------------
		/// <exclude/>
		public APDeposit LoadFromTempDocument(long docKey) {
			// Temp documents are stored under doc type PS; a null result means none exists for
			// this docKey.
			DataSet ds = TempDocument.Create(myDBSetting).Load("PS", docKey);
			if (ds == null) return null;
			
			// add in structure
			CheckAndFixDocumentStructure(ds);
			CreateShadowMasterTable(ds);

			APDepositAction action;
			// A master row still in Added state reopens as a new document; any other state reopens
			// it for editing.
			if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
				action = APDepositAction.New;
			else
				action = APDepositAction.Edit;
			
			return new APDeposit(this, ds, action);
		}	
		//---------------------------
		protected void CheckAndFixDocumentStructure(DataSet ds) {
			// Compatibility check
			if (!ds.Tables[MasterTableName].Columns.Contains("GLTrxID"))
				ds.Tables[MasterTableName].Columns.Add("GLTrxID", typeof(long));

			// BankChargeTax
			if (!ds.Tables[DetailTableName].Columns.Contains("BankChargeTaxType"))
				ds.Tables[DetailTableName].Columns.Add("BankChargeTaxType", typeof(string));
			// Each column is added only when absent, so this changes nothing on a current DataSet;
			// a newly added column starts as DBNull in every existing row.
			if (!ds.Tables[DetailTableName].Columns.Contains("BankChargeTaxRate"))
				ds.Tables[DetailTableName].Columns.Add("BankChargeTaxRate", typeof(decimal));
			if (!ds.Tables[DetailTableName].Columns.Contains("BankChargeTax"))
				ds.Tables[DetailTableName].Columns.Add("BankChargeTax", typeof(decimal));
			if (!ds.Tables[DetailTableName].Columns.Contains("BankChargeTaxRefNo"))
				ds.Tables[DetailTableName].Columns.Add("BankChargeTaxRefNo", typeof(string));
			//-----------
			if (!ds.Tables[RefundTableName].Columns.Contains("BankChargeTaxType"))
				ds.Tables[RefundTableName].Columns.Add("BankChargeTaxType", typeof(string));
			// The refund table receives the same four bank charge tax columns as the detail table,
			// because the cash book and tax posting code reads them from both.
			if (!ds.Tables[RefundTableName].Columns.Contains("BankChargeTaxRate"))
				ds.Tables[RefundTableName].Columns.Add("BankChargeTaxRate", typeof(decimal));
			if (!ds.Tables[RefundTableName].Columns.Contains("BankChargeTax"))
				ds.Tables[RefundTableName].Columns.Add("BankChargeTax", typeof(decimal));
			if (!ds.Tables[RefundTableName].Columns.Contains("BankChargeTaxRefNo"))
				ds.Tables[RefundTableName].Columns.Add("BankChargeTaxRefNo", typeof(string));
		}
		//-----------
		/// <exclude/>
		public void SaveToTempDocument(APDeposit document, string saveReason) {
			// Saves the document's whole DataSet, shadow table included, under doc type PS with
			// the current DocKey, DocNo and description.
			TempDocument.Create(myDBSetting).Save(document.DocKey, "PS", document.DocNo, saveReason, document.Description, document.myDataSet);
		}
		//---------------------------
		public APDeposit AddNew() {
			// LoadData(-1) supplies the table structure; the new master row is built against that
			// master table.
			DataSet ds = LoadData(-1);
			DataRow rowMaster = ds.Tables[MasterTableName].NewRow();

			// Defaults are filled before Rows.Add, so the row enters the table already complete.
			InitNewMasterRow(rowMaster);
			ds.Tables[MasterTableName].Rows.Add(rowMaster);		

			// Runs after the master row is added, so the shadow copy holds the new row as well.
			CreateShadowMasterTable(ds);

			APDeposit deposit = new APDeposit(this, ds, APDepositAction.New);
			APDepositEventArgs e = new APDepositEventArgs(deposit);
			// The script's OnNewDocument runs after all defaults are set, so a script can change
			// them before the document is returned to the caller.
			deposit.ScriptObject.RunMethod("OnNewDocument", new Type[] {e.GetType()}, new object[] {e});

			return deposit;
		}
		//-----------
		private void InitNewMasterRow(DataRow row) {
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			// DocKey is drawn from the registry's global unique key counter rather than from the
			// database table.
			row["DocKey"] = registry.IncOne(new GlobalUniqueKey());
			string description = registry.GetString(new RegistryID.LastSavedDescriptionID.APDepositDescriptionID());
			// The last saved description is cut to the column's MaxLength so it cannot break the
			// length limit on Rows.Add. A MaxLength of -1 means no limit, so nothing is cut.
			int maxLength = row.Table.Columns["Description"].MaxLength;
			if (maxLength >= 0 && description.Length > maxLength) {
				description = description.Substring(0, maxLength);
			}
			row["Description"] = description;
			row["PrintCount"] = 0;
			row["Cancelled"] = Convert.BooleanToText(false); 
			row["DocNo"] = "<<New>>";
			// When the EmptyDateInGRPNewDocument registry flag is on, DocDate is set to
			// DateTime.MaxValue instead of the application's system date.
			if (registry.GetBoolean(new EmptyDateInGRPNewDocument()))
				row["DocDate"] = DateTime.MaxValue;
			else
				row["DocDate"] = Application.SystemDate;

			row["DepositPaymentMethod"]	= "";
			// A new deposit starts in local currency with both rates at 1, so deposit and home
			// amounts convert one to one until changed.
			row["CurrencyCode"] = myGeneralSetting.LocalCurrencyCode;
			row["ToDepositRate"] = 1;
			row["ToHomeRate"] = 1;
			row["RefundDocNo"] = "";

			// LastModified takes the server clock, and CreatedTimeStamp copies it, so both hold
			// the same instant on a new row.
			row["LastModified"] = myDBSetting.GetServerTime();
			row["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
			row["CreatedTimeStamp"] = row["LastModified"];

			row["HasRefund"] = Convert.BooleanToText(false);
			row["HasForfeit"] = Convert.BooleanToText(false);
			row["RefundAmt"] = 0;
			row["ForfeitedAmt"] = 0;
			row["TransferedAmt"] = 0;
			row["Outstanding"] = 0;

			// CreatedUserID falls back to the login user only while it is still DBNull, keeping
			// any value a column default already supplied.
			if (row["CreatedUserID"] == DBNull.Value) {
				row["CreatedUserID"] = row["LastModifiedUserID"];
			} 
			
			row.EndEdit();
		}
		//---------------------------
		//---------------------------
		public APDeposit View(long docKey) {
			// A loader may return a DataSet whose master table is empty; InternalView turns that
			// into null.
			DataSet ds = LoadData(docKey);
			return InternalView(ds);
		}
		public APDeposit View(string docNo) {
			DataSet ds = LoadData(docNo);
			return InternalView(ds);
		}
		public APDeposit ViewFirst() {
			long docKey = LoadFirst();
			// A negative key from the navigation hook means there is no such document, so null is
			// returned without calling View.
			if (docKey < 0) return null;

			return View(docKey);
		}
		public APDeposit ViewLast() {
			long docKey = LoadLast();
			if (docKey < 0) return null;

			return View(docKey);
		}
		public APDeposit ViewNext(string docNo) {
			long docKey = LoadNext(docNo);
			if (docKey < 0) return null;

			return View(docKey);
		}
		public APDeposit ViewPrev(string docNo) {
			long docKey = LoadPrev(docNo);
			if (docKey < 0) return null;

			return View(docKey);
		}
		//---------------------------
		private APDeposit InternalView(DataSet newDataSet) {
			// No master row means the key or number matched nothing, so null is returned instead
			// of a document.
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0) return null;

			CreateShadowMasterTable(newDataSet);

			// Opened in View mode; unlike InternalEdit, no fiscal year check runs.
			return new APDeposit(this, newDataSet, APDepositAction.View);
		}
		//---------------------------
		//---------------------------
		public APDeposit Edit(long docKey) {
			DataSet ds = LoadData(docKey);
			return InternalEdit(ds);
		}
		public APDeposit Edit(string docNo) {
			DataSet ds = LoadData(docNo);
			return InternalEdit(ds);
		}
		//-------------------------
		private APDeposit InternalEdit(DataSet newDataSet) {
			// An empty master table gives null before the date check, so the check only runs for a
			// document that exists.
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0) return null;

			DateTime docDate = Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
			// The document date goes through FiscalYear.CheckTransactionDate for the APDeposit
			// type before an editable document is built.
			myFiscalYear.CheckTransactionDate(docDate, "APDeposit", myDBSetting);
			
			CreateShadowMasterTable(newDataSet);

			return new APDeposit(this, newDataSet, APDepositAction.Edit);
		}
		//---------------------------
		//---------------------------
		public void Delete (long docKey) {
			// Loading through View confirms the document still exists; a missing one raises
			// DBConcurrencyException before anything else runs.
			APDeposit deposit = View(docKey);
			if (deposit == null) 
				throw new System.Data.DBConcurrencyException();

			// Any amount already transferred blocks deletion with
			// DeleteTransferedDepositException.
			if (deposit.TransferedAmount > decimal.Zero)
				throw new DeleteTransferedDepositException(deposit.DocNo);

			//--------------------------------------
			APDepositBeforeDeleteEventArgs e = new APDepositBeforeDeleteEventArgs(deposit);
			// The script's BeforeDelete can veto: a non-empty ErrorMessage throws with that
			// message, and setting myAbort throws with an empty message. In both cases DeleteData
			// is not reached.
			deposit.ScriptObject.RunMethod("BeforeDelete", new Type[] {e.GetType()}, new object[] {e});
			if (e.ErrorMessage != null && e.ErrorMessage.Length > 0) {
				throw new StandardApplicationException(e.ErrorMessage);
			}
			if (e.myAbort) throw new StandardApplicationException("");
			//--------------------------------------
			DeleteData(docKey);
			//--------------------------------------
			APDepositEventArgs afterDeleteArgs = new APDepositEventArgs(deposit);
			// AfterDelete receives the APDeposit loaded before deletion, so the script still sees
			// the deleted document's data.
			deposit.ScriptObject.RunMethod("AfterDelete", new Type[] {afterDeleteArgs.GetType()}, new object[] {afterDeleteArgs});
		}
		//---------------------------
		public bool CancelDocument(long docKey, string userID, AuditTrail.EventType eventType) {
			// Returns false without error when the document is not found; otherwise the APDeposit
			// performs the cancel itself.
			APDeposit deposit = View(docKey);
			if (deposit != null) {
				deposit.CancelDocument(userID);
				return true;
			}

			return false;
		}
		public bool CancelDocument(string docNo, string userID) {
			APDeposit deposit = View(docNo);
			if (deposit != null) {
				deposit.CancelDocument(userID);
				return true;
			}

			return false;
		}
		//---------------------------
		public bool UncancelDocument(long docKey, string userID) {
			// Same pattern as cancelling: a missing document gives false, a found one is
			// uncancelled through the APDeposit.
			APDeposit deposit = View(docKey);
			if (deposit != null) {
				deposit.UncancelDocument(userID);
				return true;
			}

			return false;
		}
		public bool UncancelDocument(string docNo, string userID) {
			APDeposit deposit = View(docNo);
			if (deposit != null) {
				deposit.UncancelDocument(userID);
				return true;
			}

			return false;
		}
		//---------------------------
		public virtual int InquireAllMaster(string columnSQL) {
			return 0;
		}
		public virtual int SearchMaster(SearchCriteria criteria, string columnSQL,System.Data.DataTable resultTable,string MultiSelectColumnName) {
			return 0;
		}
		public virtual string GetProjDesc(string projNo) {
			return string.Empty;
		}
		public virtual string GetDeptDesc(string projNo) {
			return string.Empty;
		}

		//---------------------------
		protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting) {
			DataRow row = ds.Tables[MasterTableName].Rows[0];
			// A deleted master row returns 0 and is left untouched.
			if (row.RowState == DataRowState.Deleted) return 0;
			
			// The GLTrxID is created on demand and stored in the master row, so repeated calls for
			// the same DataSet return the same id.
			if (row["GLTrxID"] == DBNull.Value) {
				row["GLTrxID"] = DBRegistry.Create(dbSetting).IncOne(new GLTrxID());				
			} 
			
			return Convert.ToInt64(row["GLTrxID"]);			
		}
		//-----------
		protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting) {
			DataRow row = ds.Tables[MasterTableName].Rows[0];
			try {
				if (row["GLTrxID"] != DBNull.Value) {
					// Records the current GLTrxID together with a zipped XML snapshot of the whole
					// DataSet, flagged Compressed = T, under doc type PS and the current login
					// user.
					dbSetting.ExecuteNonQuery(
						"INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
						Convert.ToInt64(row["GLTrxID"]),
						myUserAuthentication.LoginUserID,
						"PS",
						Convert.ToInt64(row["DocKey"]),
						SerializeGLTrxIDTrashSourceDataViaMemory(ds),
						"T");					
				}
			}catch(Exception ex) {
				// Any failure is logged with a local timestamp, the GLTrxID, the message and stack
				// trace, and is not rethrown, so the caller carries on.
				ErrorLog.WriteMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), row["GLTrxID"].ToString(), ex.Message, ex.StackTrace));
			}			
		}
		//-----------
		protected byte[] SerializeGLTrxIDTrashData(DataSet ds) {
			// The reading counterpart is DeserializeGLTrxIDTrashData, which limits the types it
			// creates through GLTrxIDTrashBinder.
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream stream = new MemoryStream();
			formatter.Serialize(stream, ds);

			return stream.GetBuffer();
		}
		//-----------
		protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds) {
			int buffersize = 10 * 1024; // 10kb buffer
			byte[] origin;
			using (MemoryStream originstream = new MemoryStream()) {
				// The XML is written with its schema so the reader can rebuild the table structure
				// as well as the rows.
				ds.WriteXml(originstream, XmlWriteMode.WriteSchema);
				origin = originstream.ToArray();
				originstream.Close();
			}
			//---------------			
			MemoryStream dest = new MemoryStream();			
			using (MemoryStream orgstream = new MemoryStream(origin)) {
				// A single zip entry named data holds the XML; the reader takes only the first
				// entry.
				using (ZipOutputStream zipoutput = new ZipOutputStream(dest)) {
					ZipEntry ent = new ZipEntry("data");
					// The entry size is set up front from the full XML length.
					ent.Size = orgstream.Length;

					zipoutput.PutNextEntry(ent);
					byte[] buf = new byte[buffersize];

		    				// Copies in 10 KB chunks: one read, then a loop until the running
		    				// total reaches the XML length. Example: 25 KB of XML is written as
		    				// 10, 10 and 5 KB.
		    				int len = orgstream.Read(buf, 0, buf.Length);
					zipoutput.Write(buf, 0, len);

					// write the remaining data in chunks for large data sets
					while (len < orgstream.Length) {
						int partialbyteread = orgstream.Read(buf, 0, buf.Length);
						zipoutput.Write(buf, 0, partialbyteread);
						len += partialbyteread;								
					}					

					// Closing the zip stream finishes the archive before the bytes are read back
					// from dest.
					zipoutput.Close();
				}
				orgstream.Close();
			}
			return dest.GetBuffer();
		}
		//---------------------
		protected DataSet DeserializeGLTrxIDTrashData(byte[] data) {
			DataSet dataset = new DataSet();
			byte[] o = data;
			// An empty array yields an empty DataSet instead of an error.
			if (o.Length > 0) {
				MemoryStream stream = new MemoryStream(o);
				BinaryFormatter formatter = new BinaryFormatter();
				// The binder limits which types the formatter will create; see GLTrxIDTrashBinder.
				formatter.Binder = new GLTrxIDTrashBinder();
				dataset = (DataSet) formatter.Deserialize(stream);
			}
			return dataset;
		}
		protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data) {
			DataSet dataset = new DataSet();
			byte[] o = data;

			if (o.Length > 0) {				
				MemoryStream streamsource = new MemoryStream(o);
				using (ZipInputStream zipinput = new ZipInputStream(streamsource)) {
					// Only the first entry is read, matching the single data entry the writer
					// produces.
					zipinput.GetNextEntry();
					int buffersize = 10 * 1024; // 10kb buffer
					byte[] dataout;
					
					using (MemoryStream origin = new MemoryStream()) {							
						byte[] buffer = new byte[buffersize];
						// Reads until Read returns 0, reusing buffersize as the count of bytes
						// read on each pass.
						while ((buffersize = zipinput.Read(buffer, 0, buffer.Length)) > 0) {
							origin.Write(buffer, 0, buffersize);
						}
						dataout = origin.ToArray();
						origin.Close();
					}

					using (MemoryStream stream = new MemoryStream(dataout)) {
						// ReadXml restores the schema written by WriteSchema together with the
						// rows.
						dataset.ReadXml(stream);
						stream.Close();
					}					
					zipinput.Close();
				}
			}
			return dataset;
		}
		//---------------------
		protected GLTrans GetForfeitedTransaction(DataSet ds, DBSetting newDBSetting) {
			// Builds the forfeited GL entries without posting: userID is null and post is false,
			// so nothing is written or removed.
			return PostForfeitedTransaction(ds, newDBSetting, null, false);
		}
		//-----------
		protected GLTrans PostForfeitedTransaction(DataSet ds, DBSetting newDBSetting, string userID, bool post) {
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

			bool cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
			// Keyed by doc type PT with the deposit's DocKey and GLTrxID, and returned even when
			// no entry is added.
			GLTrans glTrans = new GLTrans("PT", Convert.ToInt64(masterRow["DocKey"]), Convert.ToInt64(masterRow["GLTrxID"]), newDBSetting);

			// Only a deposit that is not cancelled and is marked HasForfeit gets an entry; the
			// others fall through to removal when posting.
			if (!cancelled && Convert.TextToBoolean(masterRow["HasForfeit"])) {			
				DataRow paymentMethodRow = myGLHelper.GetPaymentMethodRow(masterRow["DepositPaymentMethod"].ToString());
				string bankAccount = "";
				string journalType = "";
				// If the deposit payment method is unknown, the bank account and journal type stay
				// empty strings.
				if (paymentMethodRow != null) {
					bankAccount = paymentMethodRow["BankAccount"].ToString();
					journalType = paymentMethodRow["JournalType"].ToString();
				}
				//------------
				string forfeitedAccNo = masterRow["ForfeitedAccNo"].ToString();
				decimal toDepositRate = Convert.ToDecimal(masterRow["ToDepositRate"]);
				decimal toHomeRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
				decimal forfeitedAmt = Convert.ToDecimal(masterRow["ForfeitedAmt"]);
				DateTime forfeitedDate = Convert.ToDateTime(masterRow["ForfeitedDate"]);

				long deKey = glTrans.NewDEKey();
				// One double entry pairs the payment method's bank account with ForfeitedAccNo for
				// the forfeited amount, passed negated and dated ForfeitedDate, with the home rate
				// given twice. Example: ForfeitedAmt 500 is passed as -500.
				glTrans.AddDoubleEntry(deKey, 
					bankAccount, forfeitedAccNo, 
					journalType, 
					masterRow["ProjNo"], masterRow["DeptNo"], 
					masterRow["CurrencyCode"].ToString(), toDepositRate, toHomeRate, toHomeRate, -forfeitedAmt, 
					forfeitedDate, 
					masterRow["Description"].ToString(), masterRow["DocNo"].ToString(), 
					"",
					null,
					Convert.ToInt64(masterRow["DocKey"]));

				if (post) {
					GLTransCommand cmd = GLTransCommand.Create(newDBSetting);
					// A GLTrxID is generated only when the transaction has entries and no id yet;
					// GenerateGLTrxID also writes the new id into the master row.
					if (glTrans.Count > 0 && glTrans.GLTrxId == 0) {
						glTrans.GLTrxId = GenerateGLTrxID(ds, newDBSetting);
					}
					cmd.AddReplace(glTrans, userID);
				}
			} else if (post) {
				// When posting a cancelled or unforfeited deposit, any earlier PT entries for this
				// DocKey are removed.
				RemoveForfeitedTransaction(newDBSetting, Convert.ToInt64(masterRow["DocKey"]));
			}

			return glTrans;
		}
		//-----------
		protected void RemoveForfeitedTransaction(DBSetting newDBSetting, long docKey) {
			GLTransCommand.Create(newDBSetting).Remove("PT", docKey);
		}
		//-----------
		public GLTrans GetGLTrans(DataSet ds, DBSetting newDBSetting) {
			#region Cancelled
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
			// A cancelled deposit yields an empty PS transaction, so nothing is built from its
			// details.
			if (Convert.TextToBoolean(masterRow["Cancelled"])) {
				return new GLTrans("PS", System.Convert.ToInt64(masterRow["DocKey"]), System.Convert.ToInt64(masterRow["GLTrxID"]), newDBSetting);
			}
			#endregion Cancelled

			#region Post to CashBook
			CashBookCommand cbcmd = CashBookCommand.Create(newDBSetting);
			// Reuses the deposit's cash book when CBKey finds one, else creates a Payment cash
			// book and writes its key into the master row. Nothing in this method saves the cash
			// book; it is used only to derive the GL entries.
			CashBook cb = cbcmd.Edit(Convert.ToInt64(masterRow["CBKey"]));
			CashBookDetail cbDetail;
			if (cb == null) {
				cb = (CashBook) cbcmd.AddNew(CashBookType.Payment);
				masterRow["CBKey"] = cb.DocKey;
				cbDetail = cb.AddDetail();
			} else {
				// An existing cash book keeps its first detail line but loses its payment details,
				// which are rebuilt from the Detail table below.
				cbDetail = cb.EditDetail(0);
				cb.ClearPaymentDetails();
			}
			cb.EnableAutoUpdateFirstPaymentAmount = false;
			
			cb.GLTrxID = Convert.ToDBInt64(masterRow["GLTrxID"]);
			cb.DocNo = System.Convert.ToString(masterRow["DocNo"]);
			cb.DocDate = System.Convert.ToDateTime(masterRow["DocDate"]);
			cb.CurrencyCode = System.Convert.ToString(masterRow["CurrencyCode"]);
			cb.CurrencyRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
			cb.Note = System.Convert.ToString(masterRow["Note"]);

			#region Payment Details
			decimal totalPayment = 0;
			decimal totalRCHQAmt = 0;
			// Each current Detail row becomes one payment line; deleted rows are skipped.
			// totalPayment sums every payment and totalRCHQAmt only returned cheques. Example:
			// payments of 100 and 50 with the 50 returned give 150 and 50.
			foreach (DataRow row in ds.Tables[DetailTableName].Rows) {
				if (row.RowState == DataRowState.Deleted) continue;

				CashBookPaymentDetail paymentDetail = cb.AddPaymentDetail();

				paymentDetail.PaymentMethod = row["PaymentMethod"].ToString();
				paymentDetail.PaymentBy = row["PaymentBy"].ToString();
				paymentDetail.ToBankRate = Convert.ToDecimal(row["ToBankRate"]);
				paymentDetail.ChequeNo = row["ChequeNo"].ToString();
				paymentDetail.FloatDay = Convert.ToInt16(row["FloatDay"]);
				paymentDetail.PaymentAmount = Convert.ToDecimal(row["PaymentAmt"]);
				paymentDetail.BankCharge = Convert.ToDecimal(row["BankCharge"]);
				paymentDetail.BankChargeProjNo = Convert.ToDBString(row["BankChargeProjNo"]);
				paymentDetail.BankChargeDeptNo = Convert.ToDBString(row["BankChargeDeptNo"]);
				paymentDetail.BankChargeTaxType = Convert.ToDBString(row["BankChargeTaxType"]);
				paymentDetail.BankChargeTaxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
				paymentDetail.BankChargeTax = Convert.ToDecimal(row["BankChargeTax"]);
				paymentDetail.BankChargeTaxRefNo = Convert.ToDBString(row["BankChargeTaxRefNo"]);
				paymentDetail.IsReturnedCheque = Convert.TextToBoolean(row["IsRCHQ"]);
				paymentDetail.ReturnedChequeDate = Convert.ToDBDateTime(row["RCHQDate"]);
				
				totalPayment += paymentDetail.PaymentAmount;
				if (paymentDetail.IsReturnedCheque) totalRCHQAmt += paymentDetail.PaymentAmount;
			}
			#endregion

			#region Deposit Detail
			// The deposit line's account is the bank account of the deposit payment method; an
			// unknown method leaves AccNo unchanged.
			DataRow paymentMethodRow = myGLHelper.GetPaymentMethodRow(masterRow["DepositPaymentMethod"].ToString());
			if (paymentMethodRow != null) {			
				cbDetail.AccNo = paymentMethodRow["BankAccount"].ToString();				
			}
			cbDetail.Amount = totalPayment;
			cbDetail.RCHQAmount = totalRCHQAmt;
			cbDetail.DeptNo = Convert.ToDBString(masterRow["DeptNo"]);
			cbDetail.Description = Convert.ToDBString(masterRow["CreditorName"]);
			cbDetail.ProjNo = Convert.ToDBString(masterRow["ProjNo"]);
			cbDetail.ToAccountRate = Convert.ToDBDecimal(masterRow["ToDepositRate"]);
			// The deposit line is given no tax type.
			cbDetail.TaxType = System.DBNull.Value;

			cb.DealWith = System.Convert.ToString(masterRow["CreditorName"]);
			cb.SourceType = "PS";
			cb.SourceKey = System.Convert.ToInt64(masterRow["DocKey"]);
			#endregion
			#endregion Post to CashBook

			#region Refund
			// The deposit cash book's GL entries come first; refund and forfeited entries are
			// appended to this same transaction.
			GLTrans glTrans = cbcmd.GetGLTrans(cb.CashBookDataSet, newDBSetting);
			if (Convert.TextToBoolean(masterRow["HasRefund"])) {
				// A refund uses a separate Receipt cash book, found by RefundCBKey or created with
				// its key written back to the master row; it takes RefundDocNo and RefundDate but
				// shares the deposit's GLTrxID.
				CashBook refundCB = cbcmd.Edit(Convert.ToInt64(masterRow["RefundCBKey"]));
				CashBookDetail refundCBDetail;
				if (refundCB == null) {
					refundCB = (CashBook) cbcmd.AddNew(CashBookType.Receipt);
					masterRow["RefundCBKey"] = refundCB.DocKey;
					refundCBDetail = refundCB.AddDetail();
				} else {
					refundCBDetail = refundCB.EditDetail(0);
					refundCB.ClearPaymentDetails();
				}
				refundCB.EnableAutoUpdateFirstPaymentAmount = false;
				
				refundCB.GLTrxID = Convert.ToDBInt64(masterRow["GLTrxID"]);
				refundCB.DocNo = System.Convert.ToString(masterRow["RefundDocNo"]);
				refundCB.DocDate = System.Convert.ToDateTime(masterRow["RefundDate"]);
				refundCB.CurrencyCode = System.Convert.ToString(masterRow["CurrencyCode"]);
				refundCB.CurrencyRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
				refundCB.Note = System.Convert.ToString(masterRow["Note"]);

				#region Payment Details
				decimal totalRefundPayment = 0;
				decimal totalRefundRCHQAmt = 0;
				foreach (DataRow row in ds.Tables[RefundTableName].Rows) {
					if (row.RowState == DataRowState.Deleted) continue;

					CashBookPaymentDetail paymentDetail = refundCB.AddPaymentDetail();

					paymentDetail.PaymentMethod = row["PaymentMethod"].ToString();
					paymentDetail.PaymentBy = row["PaymentBy"].ToString();
					paymentDetail.ToBankRate = Convert.ToDecimal(row["ToBankRate"]);
					paymentDetail.ChequeNo = row["ChequeNo"].ToString();
					paymentDetail.FloatDay = Convert.ToInt16(row["FloatDay"]);
					paymentDetail.PaymentAmount = Convert.ToDecimal(row["PaymentAmt"]);
					paymentDetail.BankCharge = Convert.ToDecimal(row["BankCharge"]);
					paymentDetail.BankChargeProjNo = Convert.ToDBString(row["BankChargeProjNo"]);
					paymentDetail.BankChargeDeptNo = Convert.ToDBString(row["BankChargeDeptNo"]);
					paymentDetail.BankChargeTaxType = Convert.ToDBString(row["BankChargeTaxType"]);
					paymentDetail.BankChargeTaxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
					paymentDetail.BankChargeTax = Convert.ToDecimal(row["BankChargeTax"]);
					paymentDetail.BankChargeTaxRefNo = Convert.ToDBString(row["BankChargeTaxRefNo"]);
					paymentDetail.IsReturnedCheque = Convert.TextToBoolean(row["IsRCHQ"]);
					paymentDetail.ReturnedChequeDate = Convert.ToDBDateTime(row["RCHQDate"]);
				
					totalRefundPayment += paymentDetail.PaymentAmount;
					if (paymentDetail.IsReturnedCheque) totalRefundRCHQAmt += paymentDetail.PaymentAmount;
				}
				#endregion Payment Details

				#region Refund Detail
				// The refund line's bank account also comes from the deposit payment method, not
				// from the refund rows' own methods.
				DataRow refundPaymentMethodRow = myGLHelper.GetPaymentMethodRow(masterRow["DepositPaymentMethod"].ToString());
				if (refundPaymentMethodRow != null) {			
					refundCBDetail.AccNo = refundPaymentMethodRow["BankAccount"].ToString();				
				}
				refundCBDetail.Amount = totalRefundPayment;
				refundCBDetail.RCHQAmount = totalRefundRCHQAmt;
				refundCBDetail.DeptNo = Convert.ToDBString(masterRow["DeptNo"]);
				refundCBDetail.Description = Convert.ToDBString(masterRow["CreditorName"]);
				refundCBDetail.ProjNo = Convert.ToDBString(masterRow["ProjNo"]);
				refundCBDetail.ToAccountRate = Convert.ToDBDecimal(masterRow["ToDepositRate"]);
				refundCBDetail.TaxType = System.DBNull.Value;

				refundCB.DealWith = Convert.ToDBString(masterRow["CreditorName"]);
				// Refund cash books carry source type PU, deposit cash books PS, both with the
				// deposit's DocKey as source key.
				refundCB.SourceType = "PU";
				refundCB.SourceKey = System.Convert.ToInt64(masterRow["DocKey"]);
				#endregion Refund Detail

				GLTrans refundGLTrans = cbcmd.GetGLTrans(refundCB.CashBookDataSet, newDBSetting);
				glTrans.Append(refundGLTrans);
			}
			#endregion

			#region Forfeited Transaction
			// Forfeited entries are always appended; for a deposit without HasForfeit the returned
			// transaction has no entries.
			GLTrans glTrans3 = GetForfeitedTransaction(ds, newDBSetting);
			glTrans.Append(glTrans3);

			#endregion Forfeited Transaction
			return glTrans;
		}
		//-----------
		protected void PostToCashBook(DataSet ds, DBSetting newDBSetting, string userID) {
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
			
			CashBookCommand cbcmd = CashBookCommand.Create(newDBSetting);
			#region Cancelled
			// A save in which Cancelled changed cancels or uncancels the linked cash books and
			// returns without rebuilding them; the refund cash book is touched only when
			// RefundCBKey is set.
			if (masterRow.RowState == DataRowState.Modified) {
				bool cancelled;
				bool cancelledOrg;
				cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
				cancelledOrg = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
				if (cancelled != cancelledOrg) {
					if (cancelled == true) {
						cbcmd.CancelDocument(Convert.ToInt64(masterRow["CBKey"]), userID);
						if (masterRow["RefundCBKey"] != DBNull.Value) {
							cbcmd.CancelDocument(Convert.ToInt64(masterRow["RefundCBKey"]), userID);
						}
					} else {
						cbcmd.UncancelDocument(Convert.ToInt64(masterRow["CBKey"]), userID);
						if (masterRow["RefundCBKey"] != DBNull.Value) {
							cbcmd.UncancelDocument(Convert.ToInt64(masterRow["RefundCBKey"]), userID);
						}
					}
					return;
				}
			}
			#endregion

			#region Post to CashBook
			// As in GetGLTrans, an existing cash book is reused with its payment details rebuilt,
			// but here the result is saved.
			CashBook cb = cbcmd.Edit(Convert.ToInt64(masterRow["CBKey"]));
			CashBookDetail cbDetail;
			if (cb == null) {
				cb = (CashBook) cbcmd.AddNew(CashBookType.Payment);
				masterRow["CBKey"] = cb.DocKey;
				cbDetail = cb.AddDetail();
			} else {
				cbDetail = cb.EditDetail(0);
				cb.ClearPaymentDetails();
			}
			cb.EnableAutoUpdateFirstPaymentAmount = false;
			
			cb.GLTrxID = Convert.ToDBInt64(masterRow["GLTrxID"]);
			cb.DocNo = Convert.ToDBString(masterRow["DocNo"]);
			cb.DocDate = Convert.ToDBDateTime(masterRow["DocDate"]);
			cb.CurrencyCode = Convert.ToDBString(masterRow["CurrencyCode"]);
			cb.CurrencyRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
			cb.Note = Convert.ToDBString(masterRow["Note"]);

			#region Payment Details
			decimal totalPayment = 0;
			decimal totalRCHQAmt = 0;
			foreach (DataRow row in ds.Tables[DetailTableName].Rows) {
				if (row.RowState == DataRowState.Deleted) continue;

				CashBookPaymentDetail paymentDetail = cb.AddPaymentDetail();

				paymentDetail.PaymentMethod = row["PaymentMethod"].ToString();
				paymentDetail.PaymentBy = row["PaymentBy"].ToString();
				paymentDetail.ToBankRate = Convert.ToDecimal(row["ToBankRate"]);
				paymentDetail.ChequeNo = row["ChequeNo"].ToString();
				paymentDetail.FloatDay = Convert.ToInt16(row["FloatDay"]);
				paymentDetail.PaymentAmount = Convert.ToDBDecimal(row["PaymentAmt"]);
				paymentDetail.BankCharge = Convert.ToDBDecimal(row["BankCharge"]);
				paymentDetail.IsReturnedCheque = Convert.TextToBoolean(row["IsRCHQ"]);
				paymentDetail.ReturnedChequeDate = Convert.ToDBDateTime(row["RCHQDate"]);
				paymentDetail.BankChargeProjNo = Convert.ToDBString(row["BankChargeProjNo"]);
				paymentDetail.BankChargeDeptNo = Convert.ToDBString(row["BankChargeDeptNo"]);
				paymentDetail.BankChargeTaxType = Convert.ToDBString(row["BankChargeTaxType"]);
				paymentDetail.BankChargeTaxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
				paymentDetail.BankChargeTax = Convert.ToDecimal(row["BankChargeTax"]);
				paymentDetail.BankChargeTaxRefNo = Convert.ToDBString(row["BankChargeTaxRefNo"]);
				
				totalPayment += paymentDetail.PaymentAmount;
				if (paymentDetail.IsReturnedCheque) totalRCHQAmt += paymentDetail.PaymentAmount;
			}
			#endregion

			#region Deposit Detail
			DataRow paymentMethodRow = myGLHelper.GetPaymentMethodRow(masterRow["DepositPaymentMethod"].ToString());
			if (paymentMethodRow != null) {			
				cbDetail.AccNo = paymentMethodRow["BankAccount"].ToString();				
			}
			cbDetail.Amount = totalPayment;
			cbDetail.RCHQAmount = totalRCHQAmt;
			cbDetail.DeptNo = Convert.ToDBString(masterRow["DeptNo"]);
			// Here the deposit line and the cash book take their description from the deposit's
			// Description.
			cbDetail.Description = Convert.ToDBString(masterRow["Description"]);
			cbDetail.ProjNo = Convert.ToDBString(masterRow["ProjNo"]);
			cbDetail.ToAccountRate = Convert.ToDBDecimal(masterRow["ToDepositRate"]);
			cbDetail.TaxType = System.DBNull.Value;

			cb.DealWith = Convert.ToDBString(masterRow["CreditorName"]);
			cb.SourceType = "PS";
			cb.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
			cb.Description = Convert.ToDBString(masterRow["Description"]);
			#endregion
			cb.Save();
			// After saving, the cash book's GLTrxID is copied back when the deposit has none,
			// keeping both documents on one GL id.
			if (Convert.ToDBInt64(masterRow["GLTrxID"]) == 0 && cb.MasterRow["GLTrxID"] != DBNull.Value)
				masterRow["GLTrxID"] = cb.MasterRow["GLTrxID"];
			#endregion

			#region Refund
			// Refund posting mirrors the deposit: a Receipt cash book described by RefundName,
			// saved under userID, with its GLTrxID copied back while the deposit still has none.
			if (Convert.TextToBoolean(masterRow["HasRefund"])) {
				CashBook refundCB = cbcmd.Edit(Convert.ToInt64(masterRow["RefundCBKey"]));
				CashBookDetail refundCBDetail;
				if (refundCB == null) {
					refundCB = (CashBook) cbcmd.AddNew(CashBookType.Receipt);
					masterRow["RefundCBKey"] = refundCB.DocKey;
					refundCBDetail = refundCB.AddDetail();
				} else {
					refundCBDetail = refundCB.EditDetail(0);
					refundCB.ClearPaymentDetails();
				}
				refundCB.EnableAutoUpdateFirstPaymentAmount = false;
				
				refundCB.GLTrxID = Convert.ToDBInt64(masterRow["GLTrxID"]);
				refundCB.DocNo = Convert.ToDBString(masterRow["RefundDocNo"]);
				refundCB.DocDate = Convert.ToDBDateTime(masterRow["RefundDate"]);
				refundCB.CurrencyCode = Convert.ToDBString(masterRow["CurrencyCode"]);
				refundCB.CurrencyRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
				refundCB.Note = Convert.ToDBString(masterRow["Note"]);
				refundCB.Description = Convert.ToDBString(masterRow["RefundName"]);

				#region Payment Details
				decimal totalRefundPayment = 0;
				decimal totalRefundRCHQAmt = 0;
				foreach (DataRow row in ds.Tables[RefundTableName].Rows) {
					if (row.RowState == DataRowState.Deleted) continue;

					CashBookPaymentDetail paymentDetail = refundCB.AddPaymentDetail();

					paymentDetail.PaymentMethod = row["PaymentMethod"].ToString();
					paymentDetail.PaymentBy = row["PaymentBy"].ToString();
					paymentDetail.ToBankRate = Convert.ToDecimal(row["ToBankRate"]);
					paymentDetail.ChequeNo = Convert.ToDBString(row["ChequeNo"]);
					paymentDetail.FloatDay = Convert.ToInt16(row["FloatDay"]);
					paymentDetail.PaymentAmount = Convert.ToDBDecimal(row["PaymentAmt"]);
					paymentDetail.BankCharge = Convert.ToDBDecimal(row["BankCharge"]);
					paymentDetail.IsReturnedCheque = Convert.TextToBoolean(row["IsRCHQ"]);
					paymentDetail.ReturnedChequeDate = Convert.ToDBDateTime(row["RCHQDate"]);
					paymentDetail.BankChargeProjNo = Convert.ToDBString(row["BankChargeProjNo"]);
					paymentDetail.BankChargeDeptNo = Convert.ToDBString(row["BankChargeDeptNo"]);
					paymentDetail.BankChargeTaxType = Convert.ToDBString(row["BankChargeTaxType"]);
					paymentDetail.BankChargeTaxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
					paymentDetail.BankChargeTax = Convert.ToDecimal(row["BankChargeTax"]);
					paymentDetail.BankChargeTaxRefNo = Convert.ToDBString(row["BankChargeTaxRefNo"]);
					
					totalRefundPayment += paymentDetail.PaymentAmount;
					if (paymentDetail.IsReturnedCheque) totalRefundRCHQAmt += paymentDetail.PaymentAmount;
				}
				#endregion Payment Details

				#region Refund Detail
				DataRow refundPaymentMethodRow = myGLHelper.GetPaymentMethodRow(masterRow["DepositPaymentMethod"].ToString());
				if (refundPaymentMethodRow != null) {			
					refundCBDetail.AccNo = refundPaymentMethodRow["BankAccount"].ToString();				
				}
				refundCBDetail.Amount = totalRefundPayment;
				refundCBDetail.RCHQAmount = totalRefundRCHQAmt;
				refundCBDetail.DeptNo = Convert.ToDBString(masterRow["DeptNo"]);
				refundCBDetail.Description = Convert.ToDBString(masterRow["RefundName"]);
				refundCBDetail.ProjNo = Convert.ToDBString(masterRow["ProjNo"]);
				refundCBDetail.ToAccountRate = Convert.ToDBDecimal(masterRow["ToDepositRate"]);
				refundCBDetail.TaxType = System.DBNull.Value;

				refundCB.DealWith = Convert.ToDBString(masterRow["CreditorName"]);
				refundCB.SourceType = "PU";
				refundCB.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
				refundCB.Save(userID);
				if (Convert.ToDBInt64(masterRow["GLTrxID"]) == 0 && refundCB.MasterRow["GLTrxID"] != DBNull.Value) {
					masterRow["GLTrxID"] = refundCB.MasterRow["GLTrxID"];
					return;
				}
				#endregion Refund Detail

			} else if (masterRow["RefundCBKey"] != DBNull.Value) {
				try {
					cbcmd.Delete(Convert.ToInt64(masterRow["RefundCBKey"]));
				} catch (System.Data.DBConcurrencyException) {
					masterRow["RefundCBKey"] = DBNull.Value;
					masterRow["RefundDocNo"] = "";
				}
			}
			#endregion
		}
		//-----------
		protected void RemoveFromCashBook(DBSetting newDBSetting, long cbKey, long refundCBKey) {
			CashBookCommand cbcmd = CashBookCommand.Create(newDBSetting);
			// Keys of 0 or below are skipped, and each cash book is deleted only when View still
			// finds it.
			if (cbKey > 0 && cbcmd.View(cbKey) != null) cbcmd.Delete(cbKey);
			if (refundCBKey > 0 && cbcmd.View(refundCBKey) != null) cbcmd.Delete(refundCBKey);
		}
		//---------------------------
		public void PostTaxTrans(DataSet ds, DBSetting dbSetting) {
			// PS holds the deposit's tax entries and PU the refund's; both are keyed by the
			// deposit's DocKey.
			string DOCTYPE = "PS";
			string DOCTYPE_REFUND = "PU";

			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

			TaxTransCommand cmd = TaxTransCommand.Create(dbSetting);

			#region Deleted
			// A deleted row exposes only Original values; if it was not cancelled, both the PS and
			// PU entries are removed.
			if (masterRow.RowState == DataRowState.Deleted) {
				if (!Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original])) {
					cmd.Remove(DOCTYPE, Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]));
					cmd.Remove(DOCTYPE_REFUND, Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]));
				}
				return;
			}
			#endregion

			#region Cancel/Uncancel
			// Switching to cancelled removes both entry sets; a document that is cancelled, newly
			// or already, posts nothing.
			if (masterRow.RowState == DataRowState.Modified) {
				bool cancelled;
				bool cancelledOrg;
				cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
				cancelledOrg = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
				if (cancelled != cancelledOrg) {
					if (cancelled == true) {
						cmd.Remove(DOCTYPE, Convert.ToInt64(masterRow["DocKey"]));
						cmd.Remove(DOCTYPE_REFUND, Convert.ToInt64(masterRow["DocKey"]));
						return;
					}
				}
			}
			if (Convert.TextToBoolean(masterRow["Cancelled"])) return;
			#endregion

			#region Deposit
			DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
			// Deposits dated before the date part of ActualDataStartPeriod have their PS entries
			// removed instead of posted.
			bool allowPostThisPeriod = docDate.CompareTo(myFiscalYear.ActualDataStartPeriod.Date) >= 0;
			bool hasRefund = Convert.TextToBoolean(masterRow["HasRefund"]);			
			TaxType.Create(dbSetting);

			if (!allowPostThisPeriod) {
				cmd.Remove(DOCTYPE, Convert.ToInt64(masterRow["DocKey"]));
			} else {
				// The PS entries are built from the Detail rows by GetDepositTaxTrans.
				TaxTrans taxTrans = GetDepositTaxTrans(ds, dbSetting);
				cmd.AddReplace(taxTrans);
			}			
			#endregion Deposit

			#region Refund
			// Refund entries follow RefundDate and are removed when there is no refund or the
			// refund falls before the period start.
			if (hasRefund) {
				if (Convert.ToDateTime(masterRow["RefundDate"]).CompareTo(myFiscalYear.ActualDataStartPeriod.Date) < 0) {
					cmd.Remove(DOCTYPE_REFUND, Convert.ToInt64(masterRow["DocKey"]));
				} else {
					TaxTrans taxTrans = GetDepositRefundTaxTrans(ds, dbSetting);
					cmd.AddReplace(taxTrans);
				}
			} else {
				cmd.Remove(DOCTYPE_REFUND, Convert.ToInt64(masterRow["DocKey"]));
			}
			#endregion Refund	
		}
		//-----------
		public TaxTrans GetDepositTaxTrans(DataSet ds, DBSetting dbSetting) {
			string DOCTYPE = "PS";

			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
			// A deleted row can only be read through its Original version, so DocKey comes from
			// there in that case.
			TaxTrans taxTrans = new TaxTrans(dbSetting, DOCTYPE, Convert.ToInt64(masterRow["DocKey", masterRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));

			#region Delete
			// Deleted, newly cancelled, cancelled and pre-period deposits all get this TaxTrans
			// back with no lines.
			if (masterRow.RowState == DataRowState.Deleted) return taxTrans;
			
			#endregion

			#region Cancel/Uncancel
			if (masterRow.RowState == DataRowState.Modified) {
				bool cancelled;
				bool cancelledOrg;
				cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
				cancelledOrg = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
				if (cancelled != cancelledOrg) {
					if (cancelled == true) {
						return taxTrans;
					}
				}
			}
			if (Convert.TextToBoolean(masterRow["Cancelled"])) return taxTrans;
			#endregion

			#region Deposit
			DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
			bool allowPostThisPeriod = docDate.CompareTo(myFiscalYear.ActualDataStartPeriod.Date) >= 0;
			string docNo = masterRow["DocNo"].ToString();
			decimal toHomeRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
			TaxType taxType = TaxType.Create(dbSetting);

			#region Detail
			if(!allowPostThisPeriod) return taxTrans;
			// Only current rows are used, ordered by Seq.
			foreach (DataRow row in ds.Tables[DetailTableName].Select("", "Seq", DataViewRowState.CurrentRows)) {				
				string taxCode = row["BankChargeTaxType"].ToString();
				decimal totalTax = Convert.ToDecimal(row["BankChargeTax"]);
				decimal toBankRate = Convert.ToDecimal(row["ToBankRate"]);
				// currRate converts bank amounts to home currency as ToHomeRate divided by
				// ToBankRate, rounded as a currency rate. Example: ToHomeRate 4.2 and ToBankRate
				// 1.4 give 3.
				decimal currRate = myDecimalSetting.RoundCurrencyRate(toHomeRate / toBankRate);			
				// A row posts when it has a tax code and a tax of zero or more, so a coded line
				// with zero tax still gets an entry.
				if (taxCode.Length > 0 && totalTax >= decimal.Zero) {
					string bankAccount = "";
					string currencyCode = "";
					string bankName = "";
					string bankBRN = "";
					string bankRegisterNo = "";

					#region Payment method info
					PaymentMethodEntity paymentMethodRow;
					// Bank account and currency come from the payment method entity; the tax bank
					// name and registration fields need a separate PaymentMethod query and stay
					// empty when it finds no row.
					paymentMethodRow = myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());				
					
					bankAccount = paymentMethodRow.BankChargeAccount;
					currencyCode = paymentMethodRow.CurrencyCode;

					DataRow bankChargeTaxRow = myDBSetting.GetFirstDataRow(
						"Select BankChargeTaxBName, BankChargeTaxBRNo, BankChargeTaxRegisterNo From PaymentMethod Where PaymentMethod = ?", 
						row["PaymentMethod"].ToString());				
					if (bankChargeTaxRow != null) {
						bankName = bankChargeTaxRow["BankChargeTaxBName"].ToString();
						bankBRN = bankChargeTaxRow["BankChargeTaxBRNo"].ToString();
						bankRegisterNo = bankChargeTaxRow["BankChargeTaxRegisterNo"].ToString();  //BankChargeTaxRegisterNo
					}
					#endregion

					decimal taxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
					// The tax type's own account is used unless that tax type says to use the
					// transaction account, in which case the bank charge account replaces it.
					string taxAccount = taxType.GetTaxAccount(taxCode);
					if (taxType.GetUseTransactionTaxAccount(taxCode)) taxAccount = bankAccount;

					long detailKey = Convert.ToInt64(row["DtlKey"]);
					int seq = Convert.ToInt32(row["Seq"]);
					// The bank charge is the taxable amount. Example: BankCharge 10, tax 0.6 and
					// currRate 3 give home amounts of 30 and 1.8.
					decimal amount = Convert.ToDecimal(row["BankCharge"]);
					decimal amountHome = amount * currRate;
					decimal taxAmount = totalTax * currRate;
					object projNo = row["BankChargeProjNo"];
					object deptNo = row["BankChargeDeptNo"];
					string referenceNo = row["BankChargeTaxRefNo"].ToString();

					// Posted as a taxable purchase with the document date in both date arguments
					// and the fixed description BANK CHARGES.
					taxTrans.Add(taxCode, 
						TaxSupplyPurchase.TaxablePurchase,
						docNo,
						docDate,
						docDate,
						projNo,
						deptNo,
						bankAccount,
						bankName,
						currencyCode,
						currRate,
						amount,
						amountHome,
						totalTax,
						taxAmount,
						detailKey,
						seq,
						taxRate,
						taxAccount,
						bankBRN,
						bankRegisterNo,
						referenceNo,
						String.Empty,
						string.Empty, string.Empty,
						"BANK CHARGES",
						null,
						String.Empty);
				}
			}
			#endregion Detail
			#endregion

			return taxTrans;
		}
		//----------
		public TaxTrans GetDepositRefundTaxTrans(DataSet ds, DBSetting dbSetting) {
			string DOCTYPE = "PU";

			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
			// Mirrors GetDepositTaxTrans over the Refund table under doc type PU, using
			// RefundDocNo and RefundDate in place of the deposit's number and date.
			TaxTrans taxTrans = new TaxTrans(dbSetting, DOCTYPE, Convert.ToInt64(masterRow["DocKey"]));

			#region Delete
			if (masterRow.RowState == DataRowState.Deleted) return taxTrans;
			#endregion

			#region Cancel/Uncancel
			if (masterRow.RowState == DataRowState.Modified) {
				bool cancelled;
				bool cancelledOrg;
				cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
				cancelledOrg = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
				if (cancelled != cancelledOrg) {
					if (cancelled == true) {
						return taxTrans;
					}
				}
			}
			if (Convert.TextToBoolean(masterRow["Cancelled"])) return taxTrans;
			#endregion

			#region Refund
			bool hasRefund = Convert.TextToBoolean(masterRow["HasRefund"]);
			decimal toHomeRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
			TaxType taxType = TaxType.Create(dbSetting);
			if (hasRefund) {
				DateTime refundDate = Convert.ToDateTime(masterRow["RefundDate"]);
				// A refund dated before the period start returns the TaxTrans with no lines.
				if (refundDate.CompareTo(myFiscalYear.ActualDataStartPeriod.Date) < 0) return taxTrans;
				string docNo2 = masterRow["RefundDocNo"].ToString();
				
				#region Detail
				foreach (DataRow row in ds.Tables[RefundTableName].Select("", "Seq", DataViewRowState.CurrentRows)) {
					string taxCode = row["BankChargeTaxType"].ToString();
					decimal totalTax = Convert.ToDecimal(row["BankChargeTax"]);
					decimal toBankRate = Convert.ToDecimal(row["ToBankRate"]);
					decimal currRate = myDecimalSetting.RoundCurrencyRate(toHomeRate / toBankRate);			
					if (taxCode.Length > 0 && totalTax >= decimal.Zero) {
						string bankAccount = "";
						string currencyCode = "";
						string bankName = "";
						string bankBRN = "";
						string bankRegisterNo = "";

						#region Payment method info
						PaymentMethodEntity paymentMethodRow;
						paymentMethodRow = myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());				
					
						bankAccount = paymentMethodRow.BankChargeAccount;
						currencyCode = paymentMethodRow.CurrencyCode;

						DataRow bankChargeTaxRow = myDBSetting.GetFirstDataRow(
							"Select BankChargeTaxBName, BankChargeTaxBRNo, BankChargeTaxRegisterNo From PaymentMethod Where PaymentMethod = ?", 
							row["PaymentMethod"].ToString());				
						if (bankChargeTaxRow != null) {
							bankName = bankChargeTaxRow["BankChargeTaxBName"].ToString();
							bankBRN = bankChargeTaxRow["BankChargeTaxBRNo"].ToString();
							bankRegisterNo = bankChargeTaxRow["BankChargeTaxRegisterNo"].ToString();  //BankChargeTaxRegisterNo
						}
						#endregion

						decimal taxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
						string taxAccount = taxType.GetTaxAccount(taxCode);
						if (taxType.GetUseTransactionTaxAccount(taxCode)) taxAccount = bankAccount;

						long detailKey = Convert.ToInt64(row["DtlKey"]);
						int seq = Convert.ToInt32(row["Seq"]);
						decimal amount = Convert.ToDecimal(row["BankCharge"]);
						decimal amountHome = amount * currRate;
						decimal taxAmount = totalTax * currRate;
						object projNo = row["BankChargeProjNo"];
						object deptNo = row["BankChargeDeptNo"];
						string referenceNo = row["BankChargeTaxRefNo"].ToString();

						taxTrans.Add(taxCode, 
							TaxSupplyPurchase.TaxablePurchase,
							docNo2,
							refundDate,
							refundDate,
							projNo,
							deptNo,
							bankAccount,
							bankName,
							currencyCode,
							currRate,
							amount,
							amountHome,
							totalTax,
							taxAmount,
							detailKey,
							seq,
							taxRate,
							taxAccount,
							bankBRN,
							bankRegisterNo,
							referenceNo,
							String.Empty,
							string.Empty, string.Empty,
							"BANK CHARGES",
							null,
							String.Empty);
					}
				}
				#endregion Detail
			} else {
				// Without HasRefund the TaxTrans is returned with no lines.
				return taxTrans;
			}
			#endregion Refund

			return taxTrans;
		}
		//-----------
		protected void RemoveFromTaxTrans(long docKey, DBSetting dbSetting) {
			// Removes both entry sets for docKey whatever state the document is in.
			string DOCTYPE = "PS";
			string DOCTYPE_REFUND = "PU";
			TaxTransCommand cmd = TaxTransCommand.Create(dbSetting);
			cmd.Remove(DOCTYPE, docKey);
			cmd.Remove(DOCTYPE_REFUND, docKey);
		}
		//-----------
		protected TaxTrans GetRemovedDepositTaxTrans(long docKey, DBSetting dbSetting) {
			// Returns a PS TaxTrans for docKey with no lines added.
			string DOCTYPE = "PS";
			TaxTrans taxTrans = new TaxTrans(dbSetting, DOCTYPE, docKey);
			return taxTrans;
		}
		//--------------
		protected TaxTrans GetRemovedDepositRefundTaxTrans(long docKey, DBSetting dbSetting) {
			string DOCTYPE = "PU";
			TaxTrans taxTrans = new TaxTrans(dbSetting, DOCTYPE, docKey);
			return taxTrans;
		}
		//---------------------------
		protected void PostToBankTrans(DataSet ds, DBSetting newDBSetting) {
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

			string DOCTYPE = "PS";
			long docKey = Convert.ToInt64(masterRow["DocKey"]);

			// One BankTrans gathers both deposit and refund lines under doc type PS and is handed
			// to BankTransCommand.Add at the end; a cancelled deposit hands over one with no
			// lines.
			BankTrans bankTrans = new BankTrans(newDBSetting, DOCTYPE, docKey);
			if (!Convert.TextToBoolean(masterRow["Cancelled"])) {				
				DataRow[] rows = ds.Tables[DetailTableName].Select("", "Seq", DataViewRowState.CurrentRows);				
				DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);				
				string docNo = masterRow["DocNo"].ToString();
				string creditorName = masterRow["CreditorName"].ToString();
				decimal accvalue = 0;
				decimal prevvalue = 0;								
				foreach (DataRow row in rows) {
					PaymentMethodEntity paymentMethodRow = myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());
					decimal rate = Convert.ToDecimal(row["ToBankRate"]);
					// Deposit payments are converted to bank currency and negated, while refund
					// payments further down stay positive. Example: PaymentAmt 100 at ToBankRate 1
					// gives -100.
					decimal paymentAmount = -(Convert.ToDecimal(row["PaymentAmt"]) * rate);					

					// Rounds through the running total, so the posted lines add up to the rounded
					// total of all rows; see CalcRoundedValue.
					paymentAmount = CalcRoundedValue(ref accvalue, ref prevvalue, paymentAmount);

					decimal taxAmount = paymentAmount;
					// The bank charge is rounded, and its tax is added only with a tax code and a
					// tax above zero. Example: charge 2 and tax 0.12 give 2.12.
					decimal bankAmount = myDecimalSetting.RoundCurrency(row["BankCharge"]);

					string taxCode = row["BankChargeTaxType"].ToString();
					decimal tax = Convert.ToDecimal(row["BankChargeTax"]);

					if (taxCode.Length > 0 && tax > decimal.Zero) {
						bankAmount += tax;
					}					

					#region Payment (to preserve backward compat - bank charges & paymentAmount are merged into one bankTransaction record)
					// When the method merges bank charges, the charge is folded into the payment
					// line, so -100 and 2.12 make -102.12; otherwise the payment stays -100 and a
					// separate BANK CHARGES line of -2.12 is added under BankChargeDtlKey.
					if (paymentMethodRow.MergeBankChargeTrans && bankAmount > decimal.Zero) {
						paymentAmount -= bankAmount;
					}

					// Lines dated before ActualDataStartDate are not added; the returned cheque
					// line below is judged by its own date.
					if (docDate >= myFiscalYear.ActualDataStartDate) {
						bankTrans.Add(Convert.ToInt64(row["DtlKey"]), docNo,
							docDate, paymentMethodRow.BankAccount, 
							row["ChequeNo"].ToString(), Convert.ToInt16(row["FloatDay"]),
							creditorName, paymentAmount);		
						if (!paymentMethodRow.MergeBankChargeTrans && bankAmount > decimal.Zero) {
							bankTrans.Add(Convert.ToInt64(row["BankChargeDtlKey"]), docNo,
								docDate, paymentMethodRow.BankAccount, 
								row["ChequeNo"].ToString(), Convert.ToInt16(row["FloatDay"]),
								"BANK CHARGES", -bankAmount);		
						}
					}
					#endregion

					#region Returned Cheque (post payment again)
					// A returned cheque adds a reversing line keyed by the negated DtlKey, dated
					// RCHQDate with no float days, for the payment before any charge was merged:
					// -100 is reversed by +100.
					if (Convert.TextToBoolean(row["IsRCHQ"])) {
						DateTime rchqDate = Convert.ToDateTime(row["RCHQDate"]);
						if (rchqDate >= myFiscalYear.ActualDataStartDate) {
							bankTrans.Add(-Convert.ToInt64(row["DtlKey"]), docNo,
								rchqDate, paymentMethodRow.BankAccount, 
								row["ChequeNo"].ToString(), 0,
								creditorName, -taxAmount);		
						}
					}
					#endregion
				}

				#region Refund
				if (Convert.TextToBoolean(masterRow["HasRefund"])) {
					DataRow[] rows2 = ds.Tables[RefundTableName].Select("", "Seq", DataViewRowState.CurrentRows);
					DateTime refundDate = Convert.ToDateTime(masterRow["RefundDate"]);					
					// The running rounding restarts for refund rows so they do not share totals
					// with the deposit rows.
					accvalue = 0;
					prevvalue = 0;
					foreach (DataRow row in rows2) {
						PaymentMethodEntity paymentMethodRow = myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());
						decimal rate = Convert.ToDecimal(row["ToBankRate"]);
						// Refund payments are positive and dated RefundDate, yet carry the
						// deposit's DocNo and creditor name.
						decimal paymentAmount = Convert.ToDecimal(row["PaymentAmt"]) * rate;
						paymentAmount = CalcRoundedValue(ref accvalue, ref prevvalue, paymentAmount);
						decimal taxAmount = paymentAmount;
						decimal bankAmount = myDecimalSetting.RoundCurrency(row["BankCharge"]);

						string taxCode = row["BankChargeTaxType"].ToString();
						decimal tax = Convert.ToDecimal(row["BankChargeTax"]);

						if (taxCode.Length > 0 && tax > decimal.Zero) {
							bankAmount += tax;
						}						

						#region Payment (to preserve backward compat - bank charges & paymentAmount are merged into one bankTransaction record)
						if (paymentMethodRow.MergeBankChargeTrans && bankAmount > decimal.Zero) {
							paymentAmount -= bankAmount;
						}

						if (refundDate >= myFiscalYear.ActualDataStartDate) {
							bankTrans.Add(Convert.ToInt64(row["DtlKey"]), docNo,
								refundDate, paymentMethodRow.BankAccount, 
								row["ChequeNo"].ToString(), Convert.ToInt16(row["FloatDay"]),
								creditorName, paymentAmount);		
							if (!paymentMethodRow.MergeBankChargeTrans && bankAmount > decimal.Zero) {
								bankTrans.Add(Convert.ToInt64(row["BankChargeDtlKey"]), docNo,
									refundDate, paymentMethodRow.BankAccount, 
									row["ChequeNo"].ToString(), Convert.ToInt16(row["FloatDay"]),
									"BANK CHARGES", -bankAmount);		
							}
						}
						#endregion

						#region Returned Cheque (post payment again)
						if (Convert.TextToBoolean(row["IsRCHQ"])) {
							DateTime rchqDate = Convert.ToDateTime(row["RCHQDate"]);
							if (rchqDate >= myFiscalYear.ActualDataStartDate) {
								bankTrans.Add(-Convert.ToInt64(row["DtlKey"]), docNo,
									rchqDate, paymentMethodRow.BankAccount, 
									row["ChequeNo"].ToString(), 0,
									creditorName, -taxAmount);		
							}
						}
						#endregion
					}
				}
				#endregion Refund
			}
            
			BankTransCommand.Create(newDBSetting).Add(bankTrans);
		}
		//-----------
		protected void RemoveFromBankTrans(long docKey,DBSetting newDBSetting) {
			// Removes by docKey alone; no doc type is passed.
			BankTransCommand.Create(newDBSetting).Remove(docKey);
		}
		//-----------
		private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value) {
			accValue += value;
			decimal roundedValue = myDecimalSetting.RoundCurrency(accValue);
			decimal returnvalue = roundedValue - prevValue;
			prevValue = roundedValue;
			return returnvalue;
		}
		//---------------------------
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType) {
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
			// Documents with a non-empty SourceType are not audited here.
			if (masterRow["SourceType"].ToString().Length > 0) return;
			
			// Maps each audited master column to a localized caption and a display type for the
			// audit trail.
			AuditColumnMap columnMapMaster = new AuditColumnMap(Localizer.GetString(APDepositString.AP_Deposit), ds.Tables[MasterTableName]);			
			columnMapMaster.AddColumn("GLTrxID", Localizer.GetString(ARAPStringId.GLTransactionID), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("DocNo", Localizer.GetString(ARAPStringId.DocumentNo), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("DocDate", Localizer.GetString(ARAPStringId.Date), DocumentAuditTrail.ColumnType.Date);
			columnMapMaster.AddColumn("CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("CreditorName", Localizer.GetString(ARAPStringId.CreditorName), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("InvAddr1", Localizer.GetString(ARAPStringId.InvoiceAddress1), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("InvAddr2", Localizer.GetString(ARAPStringId.InvoiceAddress2), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("InvAddr3", Localizer.GetString(ARAPStringId.InvoiceAddress3), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("InvAddr4", Localizer.GetString(ARAPStringId.InvoiceAddress4), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("Phone1", Localizer.GetString(ARAPStringId.Phone1), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("Fax1", Localizer.GetString(ARAPStringId.Fax1), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("Attention", Localizer.GetString(ARAPStringId.Attention), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("Description", Localizer.GetString(ARAPStringId.Description), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("DepositPaymentMethod", Localizer.GetString(ARAPStringId.DepositPaymentMethod), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("ToDepositRate", Localizer.GetString(ARAPStringId.ToDepositRate), DocumentAuditTrail.ColumnType.Rate);
			columnMapMaster.AddColumn("ToHomeRate", Localizer.GetString(ARAPStringId.ToHomeRate), DocumentAuditTrail.ColumnType.Rate);
			columnMapMaster.AddColumn("PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount), DocumentAuditTrail.ColumnType.Amount);
			columnMapMaster.AddColumn("TransferedAmt", Localizer.GetString(ARAPStringId.TransferredAmount), DocumentAuditTrail.ColumnType.Amount);
			columnMapMaster.AddColumn("HasForfeit", Localizer.GetString(ARAPStringId.Forfeited), DocumentAuditTrail.ColumnType.Boolean);
			columnMapMaster.AddColumn("ForfeitedAmt", Localizer.GetString(ARAPStringId.ForfeitedAmount), DocumentAuditTrail.ColumnType.Amount);
			columnMapMaster.AddColumn("ForfeitedAccNo", Localizer.GetString(ARAPStringId.ForfeitedAccountNo), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("HasRefund", Localizer.GetString(ARAPStringId.Refund), DocumentAuditTrail.ColumnType.Boolean);
			columnMapMaster.AddColumn("RefundDate", Localizer.GetString(ARAPStringId.RefundDate), DocumentAuditTrail.ColumnType.Date);
			columnMapMaster.AddColumn("RefundDocNo", Localizer.GetString(ARAPStringId.RefundDocNo), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("RefundName", Localizer.GetString(ARAPStringId.RefundName), DocumentAuditTrail.ColumnType.String);
			columnMapMaster.AddColumn("RefundAmt", Localizer.GetString(ARAPStringId.RefundAmount), DocumentAuditTrail.ColumnType.Amount);
			columnMapMaster.AddColumn("Outstanding", Localizer.GetString(ARAPStringId.Outstanding), DocumentAuditTrail.ColumnType.Amount);

			// The detail map lists the payment columns; only PaymentMethod is added with the extra
			// true argument.
			AuditColumnMap columnMapDetail = new AuditColumnMap("Payment Detail", ds.Tables[DetailTableName]);			
			columnMapDetail.AddColumn("PaymentMethod", Localizer.GetString(ARAPStringId.PaymentMethod), DocumentAuditTrail.ColumnType.String, true);
			columnMapDetail.AddColumn("PaymentBy", Localizer.GetString(ARAPStringId.PaymentBy), DocumentAuditTrail.ColumnType.String);
			columnMapDetail.AddColumn("ToBankRate", Localizer.GetString(ARAPStringId.ToBankRate), DocumentAuditTrail.ColumnType.Rate);
			columnMapDetail.AddColumn("ChequeNo", Localizer.GetString(ARAPStringId.ChequeNo), DocumentAuditTrail.ColumnType.String);
			columnMapDetail.AddColumn("FloatDay", Localizer.GetString(ARAPStringId.FloatDay), DocumentAuditTrail.ColumnType.Integer);
			columnMapDetail.AddColumn("BankCharge", Localizer.GetString(ARAPStringId.BankCharge), DocumentAuditTrail.ColumnType.Amount);
			columnMapDetail.AddColumn("BankChargeTaxType", Localizer.GetString(ARAPStringId.BankChargeTaxCode), DocumentAuditTrail.ColumnType.String);
			columnMapDetail.AddColumn("BankChargeTaxRate", Localizer.GetString(ARAPStringId.BankChargeTaxRate), DocumentAuditTrail.ColumnType.Percentage);
			columnMapDetail.AddColumn("BankChargeTax", Localizer.GetString(ARAPStringId.BankChargeTax), DocumentAuditTrail.ColumnType.Amount);
			columnMapDetail.AddColumn("BankChargeTaxRefNo", Localizer.GetString(ARAPStringId.BankChargeTaxRefNo), DocumentAuditTrail.ColumnType.String);
			columnMapDetail.AddColumn("PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount), DocumentAuditTrail.ColumnType.Amount);
			columnMapDetail.AddColumn("IsRCHQ", Localizer.GetString(ARAPStringId.IsReturnedCheque), DocumentAuditTrail.ColumnType.Boolean);
			columnMapDetail.AddColumn("RCHQDate", Localizer.GetString(ARAPStringId.ReturnChequeDate), DocumentAuditTrail.ColumnType.Date);
			columnMapDetail.AddColumn("BankChargeProjNo", Localizer.GetString(ARAPStringId.BankChargeProjNo), DocumentAuditTrail.ColumnType.String);
			columnMapDetail.AddColumn("BankChargeDeptNo", Localizer.GetString(ARAPStringId.BankChargeDeptNo), DocumentAuditTrail.ColumnType.String);

			// The audit trail is logged under doc type PS for both column maps.
			DocumentAuditTrail auditTrail = new  DocumentAuditTrail(dbSetting, "PS");
			auditTrail.PostAuditLog(columnMapMaster, columnMapDetail, dbSetting, eventType);

			#region Activities
			// An activity entry is logged only when both SourceType and SourceKey are DBNull;
			// BuildAuditLog fills itemList for it.
			if (masterRow["SourceType"] == DBNull.Value && masterRow["SourceKey"] == DBNull.Value) {
				string itemList = "";
				auditTrail.BuildAuditLog(columnMapMaster, columnMapDetail, eventType, ref itemList);

				long docKey;
				// A deleted row's DocKey has to come from its Original version.
				if (masterRow.RowState == DataRowState.Deleted)
					docKey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
				else
					docKey = Convert.ToInt64(masterRow["DocKey"]);

				string entry;
				if (eventType == AuditTrail.EventType.New) {
					entry = Localizer.GetString(APDepositString.CreateNewAPDeposit, myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
					Activity.Log(myDBSetting, "PS", docKey, 0, entry, itemList);
				} else if (eventType == AuditTrail.EventType.Modify) {
					// Modify is logged only when itemList is not empty; modify and delete entries
					// name the DocNo as originally loaded.
					if (itemList.Length > 0) {
						entry = Localizer.GetString(APDepositString.UpdatedAPDeposit, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
						Activity.Log(myDBSetting, "PS", docKey, 0, entry, itemList);
					}
				} else if (eventType == AuditTrail.EventType.Delete) {
					entry = Localizer.GetString(APDepositString.DeleteAPDeposit, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
					Activity.Log(myDBSetting, "PS", docKey, 0, entry, itemList);
				}
			}
			#endregion
		}
		//---------------------------
		public void SaveReportOption() {
			CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, ReportOptionSettingFileName);
		}
		
		//---------------------------
		protected virtual System.Data.DataSet LoadDesignReportData() {
			return null;
		}
		protected virtual System.Data.DataSet LoadReportData(long docKey) {
			return null;
		}
		//-----------
		private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingReportDataSet(System.Data.DataSet dsReportData) {
			CYDETOR.TelroNex.Report.DocumentReportDataSet newDataSet = new CYDETOR.TelroNex.Report.DocumentReportDataSet(
				myDBSetting, "A/P Deposit", "Deposit Master", "Deposit Detail");

			// The loader's first two tables must be named Master and Detail, since the relation
			// below finds them by name.
			newDataSet.Tables.Add(dsReportData.Tables[0].Copy());
			newDataSet.Tables.Add(dsReportData.Tables[1].Copy());

			// AdditionalMaster Fields
			CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).AddColumnsToFillNumberWording(newDataSet.Tables[0], "PaymentAmt");

			// Added with createConstraints false, so no foreign key or unique constraint is placed
			// on DocKey.
			System.Data.DataRelation dr1 = new System.Data.DataRelation("MasterDetailRelation", 
				newDataSet.Tables[MasterTableName].Columns["DocKey"], 
				newDataSet.Tables[DetailTableName].Columns["DocKey"], false);
			newDataSet.Relations.Add(dr1);

			newDataSet.AddDefaultTables();

			return newDataSet;
		}
		//-----------
		public object GetReportDesignerDataSource() {
			// The design-time data passes through the same preparation as a real document's data.
			System.Data.DataSet dsReportData = LoadDesignReportData();			
			return PreparingReportDataSet(dsReportData);
		}
		public object GetReportDataSource(long docKey) {
			System.Data.DataSet dsReportData = LoadReportData(docKey);			
			return PreparingReportDataSet(dsReportData);
		}
		public object GetReportDataSource(string dockeys) {
			System.Data.DataSet dsReportData = LoadDocumentListingReportData(dockeys);
			return PreparingReportDataSet(dsReportData);
		}
		//---------------------------
		private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDocumentListingReportDataSet(System.Data.DataSet dsReportData, APDepositReportingCriteria criteria, string dataName) {
			CYDETOR.TelroNex.Report.DocumentReportDataSet newDataSet = new CYDETOR.TelroNex.Report.DocumentReportDataSet(
				myDBSetting, dataName, "AP Deposit Master", "AP Deposit Detail");
			// The listing loader must return at least six tables, among them Master, Detail and
			// the three GL detail tables, since they are copied by index and then found by name.
			newDataSet.Tables.Add(dsReportData.Tables[0].Copy());
			newDataSet.Tables.Add(dsReportData.Tables[1].Copy());
			newDataSet.Tables.Add(dsReportData.Tables[2].Copy());
			newDataSet.Tables.Add(dsReportData.Tables[3].Copy());
			newDataSet.Tables.Add(dsReportData.Tables[4].Copy());
			newDataSet.Tables.Add(dsReportData.Tables[5].Copy());

			// The one-row Report Option table carries the criteria to the report; without criteria
			// it holds defaults and FromDate and ToDate stay DBNull.
			System.Data.DataTable optionTable = new System.Data.DataTable("Report Option");
			optionTable.Columns.Add("Criteria", typeof(string));
			optionTable.Columns.Add("ShowCriteria", typeof(string));
			optionTable.Columns.Add("GroupBy", typeof(string));
			optionTable.Columns.Add("SortBy", typeof(string));
			optionTable.Columns.Add("ShowTransactionDescription", typeof(string));
			optionTable.Columns.Add("ShowProject", typeof(string));
			optionTable.Columns.Add("ShowDepartment", typeof(string));
			optionTable.Columns.Add("FromDate", typeof(DateTime));
			optionTable.Columns.Add("ToDate", typeof(DateTime));
			if (criteria != null) {			
				System.Data.DataRow newRow = optionTable.NewRow();
				string criteriaString = "";
				// Each readable criteria line ends with a newline.
				foreach (string criteriaStr in criteria.ReadableTextArray) {
					criteriaString += criteriaStr + "\n";
				}
				newRow["Criteria"] = criteriaString;
				newRow["ShowCriteria"] = criteria.IsShowCriteria? "Yes" : "No";
				newRow["GroupBy"] = criteria.GroupBy;
				newRow["SortBy"] = criteria.SortBy;
				newRow["ShowTransactionDescription"] = criteria.IsShowTransactionDescription? "Yes" : "No";
				newRow["ShowProject"] = criteria.IsShowProject? "Yes" : "No";
				newRow["ShowDepartment"] = criteria.IsShowDepartment? "Yes" : "No";
				newRow["FromDate"] = criteria.FromDate;
				newRow["ToDate"] = criteria.ToDate;
				optionTable.Rows.Add(newRow);
				
			} else {
				System.Data.DataRow newRow = optionTable.NewRow();
				newRow["Criteria"] = "Default criteria";
				newRow["ShowCriteria"] = "Yes";
				newRow["GroupBy"] = "Creditor Code";
				newRow["SortBy"] = "Date";
				newRow["ShowTransactionDescription"] = "No";
				newRow["ShowProject"] = "No";
				newRow["ShowDepartment"] = "No";
				optionTable.Rows.Add(newRow);
			}

			newDataSet.Tables.Add(optionTable);
			// Grouping and sorting keys are precomputed as string columns on the master table.
			newDataSet.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
			newDataSet.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
			newDataSet.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
			newDataSet.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
			newDataSet.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));			
			foreach (DataRow row in newDataSet.Tables[0].Rows) {
				if (criteria != null) {

					#region SortBy
					// Date sorting uses yyyyMMdd, which sorts as text in date order; any other
					// SortBy uses DocNo.
					if (criteria.SortBy == ListingSortByOption.Date) {						
						DateTime date = Convert.ToDateTime(row["DocDate"]);
						string sortid = date.ToString("yyyyMMdd");
						row["SortID"] = sortid;
					} else {
						row["SortID"] = row["DocNo"].ToString();
					}
					#endregion SortBy

					#region GroupBy
					// GroupID uses a year-first form so groups sort in date order, while
					// GroupIDDisplay shows the date day-first.
					if (criteria.GroupBy == ListingGroupByOption.Date) {						
						DateTime date = Convert.ToDateTime(row["DocDate"]);
						row["GroupID"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy/MM/dd");
						row["GroupIDDisplay"] = Convert.ToDateTime(row["DocDate"]).ToString("dd/MM/yyyy");
						row["GroupIDName"] = "Date :";
						row["GroupIDDescription"] = "Group By " + date.ToString("dd/MM/yyyy");
						row.EndEdit();							
					} else if (criteria.GroupBy == ListingGroupByOption.Month) {
						// Month groups key on yyyyMM and show the month name followed by the year.
						DateTime date = Convert.ToDateTime(row["DocDate"]);
						string yearMonth = date.ToString("yyyyMM");
						row["GroupID"] = yearMonth;
						row["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(date.Month) + " " + date.Year.ToString();
						row["GroupIDName"] = "Month :";
						row["GroupIDDescription"] = "Group By " + CYDETOR.Misc.Utils.NumberToMonth(date.Month) + " " + date.Year.ToString();
						row.EndEdit();							
					} else if (criteria.GroupBy == ListingGroupByOption.Year) {
						DateTime date = Convert.ToDateTime(row["DocDate"]);						
						row["GroupID"] = date.Year.ToString();
						row["GroupIDDisplay"] = row["GroupID"];
						row["GroupIDName"] = "Year :";
						row["GroupIDDescription"] = "Group By " + date.Year.ToString();
						row.EndEdit();							
					} else if (criteria.GroupBy == ListingGroupByOption.CreditorCode) {
						// Code-based groups fill GroupID and the description from related columns
						// and leave GroupIDDisplay unset; a GroupBy value matching no branch
						// leaves all group columns unset.
						row["GroupID"] = row["CreditorCode"];
						row["GroupIDName"] = "Creditor Code :";
						row["GroupIDDescription"] = row["CreditorCompanyName"].ToString();
						row.EndEdit();							
					} else if (criteria.GroupBy == ListingGroupByOption.Currency) {
						row["GroupID"] = row["CurrencyCode"];
						row["GroupIDName"] = "Currency :";
						row["GroupIDDescription"] = row["CurrencyWord"].ToString();
						row.EndEdit();							
					} else if (criteria.GroupBy == ListingGroupByOption.Agent) {
						row["GroupID"] = row["CreditorPurchaseAgent"];
						row["GroupIDName"] = "Purchase Agent :";
						row["GroupIDDescription"] = row["CreditorPurchaseAgentDescription"].ToString();
						row.EndEdit();							
					} else if (criteria.GroupBy == ListingGroupByOption.CreditorType) {
						row["GroupID"] = row["CreditorType"];
						row["GroupIDName"] = "Creditor Type :";
						row["GroupIDDescription"] = row["CreditorTypeDescription"].ToString();
						row.EndEdit();							
					} else if (criteria.GroupBy == ListingGroupByOption.Area) {
						row["GroupID"] = row["CreditorAreaCode"];
						row["GroupIDName"] = "Area Code :";
						row["GroupIDDescription"] = row["CreditorAreaDescription"].ToString();
						row.EndEdit();							
					}
					#endregion GroupBy

				} else {
					// Without criteria, rows are grouped by creditor code and sorted by date,
					// matching the default option row.
					row["GroupID"] = row["CreditorCode"];
					row["GroupIDName"] = "Creditor Code :";
					row["GroupIDDescription"] = row["CreditorCompanyName"].ToString();

					DateTime date = Convert.ToDateTime(row["DocDate"]);
					string sortid = date.ToString("yyyyMMdd");
					row["SortID"] = sortid;									
					row.EndEdit();
				}
			}

			System.Data.DataRelation dr1 = new System.Data.DataRelation("MasterDetailRelation", 
				newDataSet.Tables[MasterTableName].Columns["DocKey"], 
				newDataSet.Tables[DetailTableName].Columns["DocKey"], false);
			newDataSet.Relations.Add(dr1);

			// The GL detail tables hang off Master through sourceKey, each relation named after
			// its table and added without constraints.
			System.Data.DataRelation dr2 = new System.Data.DataRelation(GLDetailTableName, 
				newDataSet.Tables[MasterTableName].Columns["DocKey"], 
				newDataSet.Tables[GLDetailTableName].Columns["sourceKey"], false);
			newDataSet.Relations.Add(dr2);
			
			System.Data.DataRelation dr3 = new System.Data.DataRelation(RefundGLDetailTableName, 
				newDataSet.Tables[MasterTableName].Columns["DocKey"], 
				newDataSet.Tables[RefundGLDetailTableName].Columns["sourceKey"], false);
			newDataSet.Relations.Add(dr3);
			
			System.Data.DataRelation dr4 = new System.Data.DataRelation(ForfeitedGLDetailTableName, 
				newDataSet.Tables[MasterTableName].Columns["DocKey"], 
				newDataSet.Tables[ForfeitedGLDetailTableName].Columns["sourceKey"], false);
			newDataSet.Relations.Add(dr4);

			newDataSet.AddDefaultTables();
			return newDataSet;
		}
		//-----------
		public object GetDocumentListingReportDataSource(string docKeys, APDepositReportingCriteria criteria) {
			// The given criteria replace myCriteria before the data is loaded.
			this.myCriteria = criteria;
			System.Data.DataSet dsReportData = LoadDocumentListingReportData(docKeys);
			return PreparingDocumentListingReportDataSet(dsReportData, criteria, "AP Deposit Listing");
		}
		//-----------
		public object GetDocumentListingReportDesignerDataSource(APDepositReportingCriteria criteria) {
			this.myCriteria = criteria;
			System.Data.DataSet dsReportData = LoadDocumentListingReportDesignerData();
			return PreparingDocumentListingReportDataSet(dsReportData, criteria, "AP Deposit Listing");
		}
		//---------------------------
		protected virtual System.Data.DataSet LoadDocumentListingReportData(string docKeys) {
			return null;
		}
		protected virtual System.Data.DataSet LoadDocumentListingReportDesignerData() {
			return null;
		}
		//---------------------------
		public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting) {
			// The left join keeps the document when its creditor row is missing; email and fax
			// then come back as empty strings.
			string SQL = @"Select A.CreditorName As Name, A.Description, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From APDeposit A Left Outer JOIN Creditor B on A.CreditorCode = B.AccNo WHERE A.DocKey = ?";
			DataRow row = dbSetting.GetFirstDataRow(SQL, docKey);
			// An unknown docKey returns an empty EmailAndFaxInfo instead of null.
			if (row == null) {
				return new EmailAndFaxInfo();
			}
			GeneralSetting gs = GeneralSetting.GetOrCreate(dbSetting);
			EmailAndFaxInfo emailandfaxinfo = new EmailAndFaxInfo();
			emailandfaxinfo.Email = row["EmailAddress"].ToString();
			emailandfaxinfo.FaxNumber = row["Fax1"].ToString();
			emailandfaxinfo.FaxRecipient = row["Name"].ToString();
			// Subject and attachment name depend on whether a name and a description are present,
			// four cases in all; the subject includes the formatted DocDate, while the file name
			// leaves it out and passes through ConvertToValidFilename.
			if (row["Name"].ToString().Length > 0) {
				if (row["Description"].ToString().Length > 0) {
					emailandfaxinfo.Subject = string.Format("{0} {1}, dated {2}, to {3} for {4}",				
						DocumentType.ToLocalizedString("PS"),
						row["DocNo"].ToString(),
						gs.FormatDate(Convert.ToDateTime(row["DocDate"])),
						row["Name"].ToString(),
						row["Description"].ToString());

					string temp = String.Format("{0} {1} to {2} for {3}",
						DocumentType.ToLocalizedString("PS"),
						row["DocNo"].ToString(),
						row["Name"].ToString(),
						row["Description"].ToString());
					emailandfaxinfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(temp);
				} else {
					emailandfaxinfo.Subject = string.Format("{0} {1}, dated {2}, to {3}",				
						DocumentType.ToLocalizedString("PS"),
						row["DocNo"].ToString(),
						gs.FormatDate(Convert.ToDateTime(row["DocDate"])),
						row["Name"].ToString());

					string temp = String.Format("{0} {1} to {2}",
						CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString("PS"),
						row["DocNo"].ToString(),
						row["Name"].ToString());
					emailandfaxinfo.AttachmentPdfFilename = CYDETOR.Misc.StringHelper.ConvertToValidFilename(temp);
				}
			} else {
				if (row["Description"].ToString().Length > 0) {
					emailandfaxinfo.Subject = string.Format("{0} {1}, dated {2}, for {3}",				
						DocumentType.ToLocalizedString("PS"),
						row["DocNo"].ToString(),
						gs.FormatDate(Convert.ToDateTime(row["DocDate"])),
						row["Description"].ToString());

					string temp = String.Format("{0} {1} for {2}",
						DocumentType.ToLocalizedString("PS"),
						row["DocNo"].ToString(),
						row["Description"].ToString());
					emailandfaxinfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(temp);
				} else {
					emailandfaxinfo.Subject = string.Format("{0} {1}, dated {2}",				
						DocumentType.ToLocalizedString("PS"),
						row["DocNo"].ToString(),
						gs.FormatDate(Convert.ToDateTime(row["DocDate"])));

					string temp = String.Format("{0} {1}",
						DocumentType.ToLocalizedString("PS"),
						row["DocNo"].ToString());
					emailandfaxinfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(temp);
				}
			}
			return emailandfaxinfo;
		}
		#endregion Public Methods

		//---------------------------
		private sealed class GLTrxIDTrashBinder : System.Runtime.Serialization.SerializationBinder {
			/// <summary>
			/// Resolves the type from its name and assembly without throwing, then refuses anything
			/// unresolved or outside the allowed list by throwing SerializationException with the
			/// type name.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName) {
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type == null || !IsAllowed(type))
					throw new System.Runtime.Serialization.SerializationException(typeName);
				return type;
			}
			/// <summary>
			/// Arrays are judged by their element type. Any type from the System.Data assembly
			/// passes; otherwise only primitives, enums and the listed framework types do.
			/// </summary>
			private static bool IsAllowed(Type type) {
				while (type.IsArray) type = type.GetElementType();
				if (type.Assembly == typeof(DataSet).Assembly) return true;
				return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
					|| type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(Version)
					|| type == typeof(System.Collections.Hashtable) || type == typeof(System.Collections.ArrayList)
					|| type == typeof(System.Collections.BitArray);
			}
		}
	}
}
