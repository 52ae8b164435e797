/*
 * Manages Stock Receive documents stored in the RCV master and RCVDTL detail tables. It creates,
 * loads, navigates, edits, cancels and deletes them, posts their effects to stock costing, serial
 * numbers and the audit trail, and builds report data sets. Create builds an instance: it checks
 * the login, makes the SQL Server variant and fills the settings, registry, fiscal-year and helper
 * fields that later methods read. Loading, saving and searching go through virtual hooks whose
 * bodies here return null, -1 or 0, while this class wraps each loaded DataSet in a StockReceive
 * after adding a ShadowMaster copy of the master table. Reports copy the loaded master and detail
 * tables into a DocumentReportDataSet and relate them on DocKey; listings also get option,
 * grouping and summary tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.Stock.StockReceive {
	/// <summary>
	/// StockReceive Command
	/// </summary>
	public class StockReceiveCommand
	{
        /// <summary>
        /// Report type names; ListingStyleReportType is used as the data name of listing report
        /// data sets.
        /// </summary>
        public const string DocumentStyleReportType = "Stock Receive Document";
        public const string ListingStyleReportType = "Stock Receive Listing";
        /// <summary>
        /// The constructor reads ReportOption from this file name and SaveReportOption writes to
        /// it, so both use the same name.
        /// </summary>
        protected const string ReportOptionSettingFileName = "StockReceiveReportOption.setting";

		#region Table Names
		/// <summary>
		/// Names of the tables inside a document DataSet. Methods index ds.Tables by these names,
		/// so a loaded DataSet must use exactly Master, Detail and SerialNoTrans.
		/// </summary>
		internal const string MasterTableName = "Master";
		/// <summary>
		/// Holds a copy of the master table taken when a document is wrapped; see
		/// CreateShadowMasterTable.
		/// </summary>
		internal const string ShadowMasterTableName = "ShadowMaster";
		internal const string DetailTableName = "Detail";
		internal const string SerialNoTableName = "SerialNoTrans";
		#endregion

		#region SQL
		protected const string LoadMasterDataSQL = "SELECT * FROM RCV WHERE DocKey=@DocKey";
		protected const string LoadDetailDataSQL = "SELECT * FROM RCVDTL WHERE DocKey=@DocKey ORDER BY Seq";
		protected const string LoadMasterDataByDocNoSQL = "SELECT * FROM RCV WHERE DocNo=@DocNo";
		/// <summary>
		/// Finds detail rows by document number through a join to RCV on DocKey, since RCVDTL has
		/// no DocNo of its own in these queries.
		/// </summary>
		protected const string LoadDetailDataByDocNoSQL = "SELECT A.* FROM RCVDTL A, RCV B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";
		protected const string SaveMasterDataSQL = "SELECT * FROM RCV";
		protected const string SaveDetailDataSQL = "SELECT * FROM RCVDTL";
		protected const string DeleteMasterDataSQL = "DELETE FROM RCV WHERE DocKey=@DocKey";
		protected const string DeleteDetailDataSQL = "DELETE FROM RCVDTL WHERE DocKey=@DocKey";
		/// <summary>
		/// In the format strings, {0} takes a column list and {1} the rest of the statement: a
		/// trailing clause here, and a filter condition in BasicSearchSQL and
		/// DocumentStyleReportingBasicSearchSQL.
		/// </summary>
		protected const string LoadAllMasterDataSQL = "SELECT {0} FROM RCV {1}";
		protected const string LoadSearchMasterDataSQL = "SELECT DISTINCT {0} FROM RCV A, RCVDTL B WHERE (A.DocKey=B.DocKey)";
		protected const string LoadSearchMasterDataOnlySQL = "SELECT {0} FROM RCV A";
		/// <summary>
		/// Designer queries take a sample of the first 5 documents by DocKey for the document
		/// report, and the first 100 for the listing.
		/// </summary>
		protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vStockReceive ORDER BY DocKey";
		protected const string LoadDesignReportDetailDataSQL = "SELECT * FROM vStockReceiveDetail WHERE DocKey IN (SELECT TOP 5 DocKey FROM vStockReceive ORDER BY DocKey) AND PrintOut='T' ORDER BY DocKey, Seq";
		protected const string LoadReportMasterDataSQL = "SELECT * FROM vStockReceive WHERE DocKey=@DocKey";
		/// <summary>
		/// The document report detail keeps only lines whose PrintOut is 'T'. The listing detail
		/// query below does not filter on PrintOut.
		/// </summary>
		protected const string LoadReportDetailDataSQL = "SELECT * FROM vStockReceiveDetail WHERE DocKey=@DocKey AND PrintOut='T' ORDER BY Seq";
		protected const string BasicSearchSQL = " SELECT {0} FROM RCV WHERE DocKey In (SELECT DISTINCT RCV.DocKey FROM RCV INNER JOIN RCVDTL ON RCV.DocKey = RCVDTL.DocKey WHERE {1})";
		/// <summary>
		/// {0} receives a comma-separated DocKey list that is inserted straight into the IN clause.
		/// </summary>
		protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * FROM vStockReceive WHERE DocKey IN ({0}) ";
		protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vStockReceiveDetail WHERE DocKey IN ({0}) ORDER BY Seq";
		protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * FROM vStockReceive ORDER BY DocKey";
		protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT * FROM vStockReceiveDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vStockReceive ORDER BY DocKey) ORDER BY DocKey, Seq";
		protected const string DocumentStyleReportingBasicSearchSQL = " SELECT DISTINCT {0} FROM RCV LEFT OUTER JOIN RCVDTL ON (RCV.DocKey=RCVDTL.DocKey) WHERE {1}";
		#endregion

		#region Instance Fields
		/// <summary>
		/// Starts as an empty table in the constructor and is exposed through DataTableAllMaster.
		/// </summary>
		protected DataTable myDataTableAllMaster;
		/// <summary>
		/// Apart from myDataTableAllMaster and myReportOption, these fields are filled by Create
		/// after construction.
		/// </summary>
		protected internal StockHelper myHelper;
		protected internal DBSetting myDBSetting;
		protected internal DBRegistry myDBReg;
		internal FiscalYear myFiscalYear;
		internal GeneralSetting myGeneralSetting;
		/// <summary>
		/// Per-user report options; never null once the constructor has run.
		/// </summary>
		private BasicReportOption myReportOption;
		protected DecimalSetting myDecimalSetting;
		protected UserAuthentication myUserAuthentication;

		#endregion

		#region Constructor
		/// <summary>
		/// Any failure while loading the saved options is swallowed. A null result also falls back
		/// to a default BasicReportOption, so a missing or unreadable settings file still gives
		/// usable options.
		/// </summary>
		internal StockReceiveCommand() {
			myDataTableAllMaster = new DataTable();
			try{
                this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
			}catch{
			}
			if (this.myReportOption == null) {
				this.myReportOption = new BasicReportOption();
			}
		}
		#endregion Constructor
		#region Create Command

		/// <summary>
		/// First checks that a user is logged in on this database. It then builds a
		/// StockReceiveCommandSQL for SQL Server; for any other server type it calls
		/// ThrowServerTypeNotSupportedException instead. The remaining lines copy the per-database
		/// objects into the instance for later methods to use.
		/// </summary>
		public static StockReceiveCommand Create(DBSetting dbSetting) {
			UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
			StockReceiveCommand command = null;
			if (dbSetting.ServerType == DBServerType.MSSQL) {
				command = new StockReceiveCommandSQL();
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			command.myDBSetting = dbSetting;
			command.myDBReg = DBRegistry.Create(dbSetting);
			command.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			command.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			command.myHelper = StockHelper.Create(dbSetting);
			command.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
			command.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			return command;
		}
		#endregion

		#region DataSet Updater
		/// <summary>
		/// Static, so one AsyncDataSetUpdate is shared by every command instance.
		/// </summary>
		private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;
		public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate {
			get {
				// Created on first access only.
				if (myDataSetUpdate == null) {
					myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
				}
				return myDataSetUpdate;
			}
		}

		#endregion

		#region Properties
		public BasicReportOption ReportOption {
			get { return myReportOption; }
		}

		public DataTable DataTableAllMaster {
			get { return myDataTableAllMaster; }
		}

		public DBSetting DBSetting {
			get { return myDBSetting; }
		}
		public DBRegistry DBReg {
			get { return myDBReg; }
		}

		public GeneralSetting GeneralSetting {
			get {
				return myGeneralSetting;
			}
		}
		#endregion

		#region Protected abstract methods
		/// <summary>
		/// LoadData returns null here, and the navigation hooks return -1, which ViewFirst,
		/// ViewLast, ViewNext and ViewPrev treat as no document. Create only ever builds a
		/// StockReceiveCommandSQL instance.
		/// </summary>
		protected virtual DataSet LoadData(long docKey) {
			return null;
		}
		protected virtual DataSet LoadData(string docNo) {
			return null;
		}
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

		/// <summary>
		/// The save, delete, search and document-info hooks have empty bodies in this class, so on
		/// this class they change nothing.
		/// </summary>
		protected internal virtual void SaveData(StockReceive stockReceive) {
		}
		protected virtual void DeleteData(long docKey) {
		}

		public virtual void DocumentListingBasicSearch(StockReceiveReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		public virtual void AdvanceSearch(AdvancedStockReceiveCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {
		}

		public virtual void BasicSearch(StockReceiveCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {
		}
		public virtual void SaveDocumentInfoTable(DataTable table)
		{
		}

		public virtual DataTable GetDocumentInfoTable(long[] docKeys) {
			return null;
		}
		#endregion Protected abstract methods

		#region Temporary Document

		/// <summary>
		/// Adds a ShadowMaster table that copies the master table's schema and rows as they are at
		/// this moment. If the DataSet already has a ShadowMaster table, it is kept unchanged.
		/// </summary>
		private void CreateShadowMasterTable(DataSet ds) {
			if (ds.Tables.IndexOf(ShadowMasterTableName) < 0) {
				DataTable shadowMasterTable = ds.Tables[MasterTableName].Copy();
				shadowMasterTable.TableName = ShadowMasterTableName;
				ds.Tables.Add(shadowMasterTable);
			}
		}

		/// <summary>
		/// Restores a document stored under type code "SR" and returns null when nothing is stored
		/// for docKey. The mode comes from the first master row: a row still in the Added state
		/// reopens as New, and any other state reopens as Edit. At least one master row is assumed.
		/// </summary>
		public StockReceive LoadFromTempDocument(long docKey) {
            DataSet ds = CYDETOR.TelroNex.Common.TempDocument.Create(myDBSetting).Load("SR", docKey);
			if (ds == null) {
				return null;
			}
			CreateShadowMasterTable(ds);
			StockReceiveAction action;
			// A master row still in the Added state reopens the document as New; any other state
			// reopens it as Edit.
			if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added) {
				action = StockReceiveAction.New;
			} else {
				action = StockReceiveAction.Edit;
			}
			return new StockReceive(this, ds, action);
		}

		/// <summary>
		/// Passes the document's DataSet with its DocKey, DocNo, Description and the given reason
		/// under type code "SR", the same code LoadFromTempDocument reads.
		/// </summary>
		public void SaveToTempDocument(StockReceive document, string saveReason) {
            CYDETOR.TelroNex.Common.TempDocument.Create(myDBSetting).Save(document.DocKey, "SR", document.DocNo, saveReason, document.Description, document.myDataSet);
		}
		#endregion Temporary Document

		#region Create New
		/// <summary>
		/// The master row is initialised before it is added, and the shadow copy is made
		/// afterwards, so ShadowMaster already contains the new row. The OnNewDocument script hook
		/// runs last, on the finished StockReceive, so script changes apply on top of the defaults
		/// set here.
		/// </summary>
		public StockReceive AddNew() {
			DataSet ds = LoadData(-1);  //Get schema only
			DataRow row = ds.Tables[MasterTableName].NewRow();
			InitNewMasterRow(row);
			ds.Tables[MasterTableName].Rows.Add(row);
			CreateShadowMasterTable(ds);
			StockReceive stockReceive = new StockReceive(this, ds, StockReceiveAction.New);
            StockReceiveEventArgs args = new StockReceiveEventArgs(stockReceive);
			stockReceive.ScriptObject.RunMethod("OnNewDocument", new Type[] { args.GetType() }, new object[] { args });
			return stockReceive;
		}

		/// <summary>
		/// Fills a new master row with defaults between BeginEdit and EndEdit. Guid is set only
		/// when that column exists. DocKey is taken by incrementing the global unique key in the
		/// registry.
		/// </summary>
		private void InitNewMasterRow(DataRow row) {
			row.BeginEdit();
			if (row.Table.Columns.Contains("Guid")) {
				row["Guid"] = Guid.NewGuid();
			}
			DBRegistry reg = DBRegistry.Create(myDBSetting);
			row["DocKey"] = reg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
			row["PrintCount"] = 0;
			row["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["CanSync"] = CYDETOR.Data.Convert.BooleanToText(true);
			// DocNo gets the placeholder "<<New>>". LastUpdate, the user IDs and the timestamps
			// get the placeholder values -1, empty text and DateTime.MinValue.
			row["DocNo"] = "<<New>>";
			row["DocDate"] = CYDETOR.TelroNex.Application.SystemDate;
			row["LastUpdate"] = -1;
			row["LastModifiedUserID"] = "";
			row["LastModified"] = DateTime.MinValue;
			row["CreatedUserID"] = "";
			row["CreatedTimeStamp"] = DateTime.MinValue;
			// The default description comes from the registry entry for the last saved description
			// and is cut to the column's MaxLength. For example, with MaxLength 80, a 95-character
			// value keeps its first 80 characters.
			string descr = reg.GetString(new StockReceiveDescriptionID());
			int maxLength = row.Table.Columns["Description"].MaxLength;
			if (descr.Length > maxLength) {
				descr = descr.Substring(0, maxLength);
			}
			row["Description"] = descr;
			row.EndEdit();
		}
		#endregion Create New

		#region View
		/// <summary>
		/// Both overloads load through LoadData and hand the DataSet to InternalView, which returns
		/// null when no master row was found.
		/// </summary>
		public StockReceive View(long docKey) {
			DataSet ds = LoadData(docKey);
			return InternalView(ds);
		}
		public StockReceive View(string docNo) {
			DataSet ds = LoadData(docNo);
			return InternalView(ds);
		}

		/// <summary>
		/// A negative key from the navigation hook means there is no such document, so null is
		/// returned instead of calling View.
		/// </summary>
		public StockReceive ViewFirst() {
			long firstDocKey = LoadFirst();
			if (firstDocKey < 0) {	//No records
				return null;
			}
			return View(firstDocKey);
		}

		public StockReceive ViewLast() {
			long lastDocKey = LoadLast();
			if (lastDocKey < 0) {
				return null;
			}
			return View(lastDocKey);
		}

		/// <summary>
		/// Navigation is relative to the given document number; the neighbouring DocKey comes from
		/// LoadNext or LoadPrev.
		/// </summary>
		public StockReceive ViewNext(string docNo) {
			long nextDockKey = LoadNext(docNo);
			if (nextDockKey < 0) {
				return null;
			}
			return View(nextDockKey);
		}
		public StockReceive ViewPrev(string docNo) {
			long prevDockKey = LoadPrev(docNo);
			if (prevDockKey < 0) {
				return null;
			}
			return View(prevDockKey);
		}

		/// <summary>
		/// Returns null for an empty master table. Otherwise it adds the shadow copy and wraps the
		/// DataSet in view mode.
		/// </summary>
		private StockReceive InternalView(DataSet newDataSet) {
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0) {
				return null;
			}
			CreateShadowMasterTable(newDataSet);
			return new StockReceive(this, newDataSet, StockReceiveAction.View);
		}
		#endregion View

		#region Edit
		public StockReceive Edit(long docKey) {
			DataSet ds = LoadData(docKey);
			return InternalEdit(ds);
		}
		public StockReceive Edit(string docNo) {
			DataSet ds = LoadData(docNo);
			return InternalEdit(ds);
		}
		/// <summary>
		/// Extra validation on FiscalYear end and FiscalYear start
		/// </summary>
		private StockReceive InternalEdit(DataSet newDataSet) {
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0) {
				return null;
			}
			// The first master row's date is checked against the fiscal year before the shadow
			// copy and the StockReceive are made, so an exception from that check leaves no edit
			// object behind.
			DateTime docDate = CYDETOR.Data.Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
			myFiscalYear.CheckTransactionDate(docDate,"StockReceive", myDBSetting);
			CreateShadowMasterTable(newDataSet);
			return new StockReceive(this, newDataSet, StockReceiveAction.Edit);
		}
		/// <summary>
		/// Parameters are positional (?) and filled from the object array. Returns -1 when the
		/// query yields null, meaning no RCV row has this DocNo.
		/// </summary>
		private long GetDocKeyByDocNo(string docNo) {
			object result = myDBSetting.ExecuteScalar("SELECT DocKey FROM RCV WHERE DocNo=?", new object[] { docNo });
			if (result == null) {
				return -1;
			} else {
				return CYDETOR.Data.Convert.ToInt64(result);
			}
		}
		#endregion Edit

		#region Delete
		public void Delete(long docKey) {
			DeleteData(docKey);
		}
		/// <summary>
		/// When the number is not found, -1 is passed on to DeleteData.
		/// </summary>
		public void Delete(string docNo) {
			long docKey = GetDocKeyByDocNo(docNo);
			DeleteData(docKey);
		}
		#endregion Delete

		#region CancelDocument and UncancelDocument

		/// <summary>
		/// Loads the document in view mode and lets StockReceive perform the cancellation. Returns
		/// false only when no document is found. The three overloads below follow the same pattern.
		/// </summary>
		public bool CancelDocument(long docKey, string userID) {
			StockReceive document = View(docKey);
			if (document != null) {
				document.CancelDocument(userID);
				return true;
			}
			return false;
		}

		public bool CancelDocument(string docNo, string userID) {
			StockReceive document = View(docNo);
			if (document != null) {
				document.CancelDocument(userID);
				return true;
			}
			return false;
		}

		public bool UncancelDocument(long docKey, string userID) {
			StockReceive document = View(docKey);
			if (document != null) {
				document.UncancelDocument(userID);
				return true;
			}
			return false;
		}

		public bool UncancelDocument(string docNo, string userID) {
			StockReceive document = View(docNo);
			if (document != null) {
				document.UncancelDocument(userID);
				return true;
			}
			return false;
		}
		#endregion

		#region Serial No
		/// <summary>
		/// Writes serial numbers for each detail row. Nothing is done when there are no detail
		/// lines, no serial rows, or the master row is marked Cancelled.
		/// </summary>
		protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting) {
			DataTable dtlTable = ds.Tables[DetailTableName];
			DataTable snTable = ds.Tables[SerialNoTableName];
			if (dtlTable.Rows.Count == 0) {
				return;
			}
			if (snTable.Rows.Count == 0) {
				return;
			}
			// Cancelled is stored as text and converted to a boolean; a cancelled document writes
			// no serial numbers.
			if (CYDETOR.Data.Convert.TextToBoolean(ds.Tables[MasterTableName].Rows[0]["Cancelled"])) {
				return;
			}
			SerialNumberHelper snHelper = new SerialNumberHelper(newDBSetting, "SR");
			foreach (DataRow dtlRow in dtlTable.Rows) {
				// Each detail row is passed together with the first master row and the whole
				// SerialNoTrans table.
				snHelper.SaveSerialNo(ds.Tables[MasterTableName].Rows[0], dtlRow, snTable);
			}
		}
		
		/// <summary>
		/// Unlike SaveSerialNo, this does not read the Cancelled column; the isCancelled argument
		/// sets the direction for every detail row.
		/// </summary>
		protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled) {
			DataTable dtlTable = ds.Tables[DetailTableName];
			DataTable snTable = ds.Tables[SerialNoTableName];
			if (dtlTable.Rows.Count == 0) {
				return;
			}
			if (snTable.Rows.Count == 0) {
				return;
			}
			SerialNumberHelper snHelper = new SerialNumberHelper(newDBSetting, "SR");
			foreach (DataRow dtlRow in dtlTable.Rows) {
				snHelper.CancellationSN(dtlRow, snTable, isCancelled);
			}
		}
		
		/// <summary>
		/// Reads the Cancelled flag and DocKey from the first master row and passes them, with each
		/// detail row and the serial table, to DeleteSN. Returns early when the detail or serial
		/// table is empty.
		/// </summary>
		protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting) {
			DataTable dtlTable = ds.Tables[DetailTableName];
			DataTable snTable = ds.Tables[SerialNoTableName];
			if (dtlTable.Rows.Count == 0) {
				return;
			}
			if (snTable.Rows.Count == 0) {
				return;
			}
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
			bool isCancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
			SerialNumberHelper snHelper = new SerialNumberHelper(newDBSetting, "SR");
			long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
			foreach (DataRow dtlRow in dtlTable.Rows) {
				snHelper.DeleteSN(docKey,dtlRow,snTable, isCancelled, true);
			}
		}
		#endregion

		#region Inquiry All Master
		/// <summary>
		/// The base bodies of this and SearchMaster return 0.
		/// </summary>
		public virtual int InquireAllMaster(string columnSQL, bool hasYearMonth) {
			return 0;
		}
		#endregion Inquiry All Master

		#region Search Master
		public virtual int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName) {
			return 0;
		}
		#endregion Search Master

		#region Post To Stock Costing
		/// <summary>
		/// Posts stock transactions only when the document date is on or after the fiscal year's
		/// ActualDataStartDate and the document is not cancelled. In every other case the costing
		/// entries for this DocKey under "SR" are removed, so cancelling or back-dating a document
		/// clears its costing.
		/// </summary>
		protected void PostToStockCosting(DataSet ds, DBSetting newDBSetting) {
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
			DataTable dtlTable = ds.Tables[DetailTableName];
			DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
			long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
			if ((docDate>=myFiscalYear.ActualDataStartDate ) &&  !CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"])) {
                bool advanceMultiUOM = ModuleControl.GetOrCreate(newDBSetting).ModuleController.AdvancedMultiUOM.Enable;
                StockTrans stockTrans = new StockTrans(newDBSetting, "SR", docKey);
				
				// Only current rows, not deleted ones, that have an item code are posted, in Seq
				// order.
				foreach(DataRow dtlRow in dtlTable.Select("ItemCode IS NOT NULL", "Seq", DataViewRowState.CurrentRows)) {
					decimal unitCost = CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitCost"]);
					decimal qty = CYDETOR.Data.Convert.ToDecimal(dtlRow["Qty"]);
					string itemCode = dtlRow["ItemCode"].ToString();
					string uom = dtlRow["UOM"].ToString();
                    // Without advanced multi-UOM, each line is converted to the item's base UOM:
                    // qty is multiplied by the rate and cost divided by it, each rounded by the
                    // decimal settings. For example, 3 units at rate 12 costing 24 become 36 base
                    // units costing 2. A rate of 0 leaves the line in its own UOM and avoids
                    // dividing by zero.
                    if (!advanceMultiUOM)
                    {
                        StockHelper helper = StockHelper.Create(newDBSetting);
                        decimal uomRate = helper.GetItemUOMRate(itemCode, uom);
                        if (uomRate != 0)
                        {
                            uom = helper.GetBaseUOM(dtlRow["ItemCode"].ToString());
                            qty = myDecimalSetting.RoundQuantity(qty * uomRate);
                            unitCost = myDecimalSetting.RoundCost(unitCost / uomRate);
                        }
                    }
					// Each line is keyed by its DtlKey. BatchNo, ProjNo and DeptNo are passed as
					// raw column values, so DBNull reaches StockTrans as it is.
					stockTrans.Add(CYDETOR.Data.Convert.ToInt64(dtlRow["DtlKey"]), itemCode, uom, 
						dtlRow["Location"].ToString(), dtlRow["BatchNo"], dtlRow["ProjNo"], dtlRow["DeptNo"] ,
						docDate, qty, unitCost, 0);

				}

				// All lines are handed to stock costing in a single Add after the loop.
				StockCosting.Create(newDBSetting).Add(stockTrans);
				
			} else {
				DeleteFromStockCosting(docKey, newDBSetting);
			}
		}
		protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting) {
            StockCosting.Create(newDBSetting).Remove("SR", docKey);
		}
		#endregion
		#region Post Audit Log
		/// <summary>
		/// Describes which master and detail columns the audit trail compares, posts the trail,
		/// then writes an activity entry whose text depends on the event type.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting, TelroNex.Common.AuditTrail.EventType eventType) {
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            AuditColumnMap masterColumnMap = new AuditColumnMap(Localizer.GetString(StockReceiveColumnStringId.StockReceive),
                ds.Tables[MasterTableName]);
            masterColumnMap.AddColumn("DocNo", Localizer.GetString(StockReceiveColumnStringId.DocumentNo), Common.DocumentAuditTrail.ColumnType.Text);
            masterColumnMap.AddColumn("DocDate", Localizer.GetString(StockReceiveColumnStringId.Date), Common.DocumentAuditTrail.ColumnType.Date);
            masterColumnMap.AddColumn("Description", Localizer.GetString(StockReceiveColumnStringId.Description), Common.DocumentAuditTrail.ColumnType.Text);
            masterColumnMap.AddColumn("RefDocNo", Localizer.GetString(StockReceiveColumnStringId.RefDocNo), Common.DocumentAuditTrail.ColumnType.Text);

            // Remark labels use the names configured for "SR" when they exist, and the localized
            // defaults otherwise.
            RemarkNameEntity remarkName = RemarkName.Create(dbSetting).GetRemarkName("SR");
            if (remarkName == null)
            {
                masterColumnMap.AddColumn("Remark1", Localizer.GetString(StockReceiveColumnStringId.Remark1), Common.DocumentAuditTrail.ColumnType.Text);
                masterColumnMap.AddColumn("Remark2", Localizer.GetString(StockReceiveColumnStringId.Remark2), Common.DocumentAuditTrail.ColumnType.Text);
                masterColumnMap.AddColumn("Remark3", Localizer.GetString(StockReceiveColumnStringId.Remark3), Common.DocumentAuditTrail.ColumnType.Text);
                masterColumnMap.AddColumn("Remark4", Localizer.GetString(StockReceiveColumnStringId.Remark4), Common.DocumentAuditTrail.ColumnType.Text);
            }
            else
            {
                masterColumnMap.AddColumn("Remark1", remarkName.GetRemarkName(1), Common.DocumentAuditTrail.ColumnType.Text);
                masterColumnMap.AddColumn("Remark2", remarkName.GetRemarkName(2), Common.DocumentAuditTrail.ColumnType.Text);
                masterColumnMap.AddColumn("Remark3", remarkName.GetRemarkName(3), Common.DocumentAuditTrail.ColumnType.Text);
                masterColumnMap.AddColumn("Remark4", remarkName.GetRemarkName(4), Common.DocumentAuditTrail.ColumnType.Text);
            }
            
			AuditColumnMap dtlColumnMap = new AuditColumnMap(Localizer.GetString(StockReceiveDetailColumnStringId.Detail),
				ds.Tables[DetailTableName]);
            // ItemCode and UOM are the only detail columns added with the extra true argument.
            dtlColumnMap.AddColumn("ItemCode", Localizer.GetString(StockReceiveDetailColumnStringId.ItemCode), Common.DocumentAuditTrail.ColumnType.Text, true);
            dtlColumnMap.AddColumn("UOM", Localizer.GetString(StockReceiveDetailColumnStringId.UOM), Common.DocumentAuditTrail.ColumnType.Text, true);
            dtlColumnMap.AddColumn("Description", Localizer.GetString(StockReceiveDetailColumnStringId.Description), Common.DocumentAuditTrail.ColumnType.Text);
            dtlColumnMap.AddColumn("Location", Localizer.GetString(StockReceiveDetailColumnStringId.Location), Common.DocumentAuditTrail.ColumnType.Text);
            dtlColumnMap.AddColumn("BatchNo", Localizer.GetString(StockReceiveDetailColumnStringId.BatchNo), Common.DocumentAuditTrail.ColumnType.Text);
            dtlColumnMap.AddColumn("ProjNo", Localizer.GetString(StockReceiveDetailColumnStringId.ProjectNo), Common.DocumentAuditTrail.ColumnType.Text);
            dtlColumnMap.AddColumn("DeptNo", Localizer.GetString(StockReceiveDetailColumnStringId.DepartmentNo), Common.DocumentAuditTrail.ColumnType.Text);
            dtlColumnMap.AddColumn("Qty", Localizer.GetString(StockReceiveDetailColumnStringId.Quantity), Common.DocumentAuditTrail.ColumnType.Quantity);
            dtlColumnMap.AddColumn("UnitCost", Localizer.GetString(StockReceiveDetailColumnStringId.UnitCost), Common.DocumentAuditTrail.ColumnType.Money);
            dtlColumnMap.AddColumn("SerialNoList", Localizer.GetString(StockReceiveDetailColumnStringId.SerialNoList), Common.DocumentAuditTrail.ColumnType.Text);
            dtlColumnMap.AddColumn("Numbering", Localizer.GetString(StockReceiveDetailColumnStringId.Numbering), Common.DocumentAuditTrail.ColumnType.Text);

			Common.DocumentAuditTrail trail = new TelroNex.Common.DocumentAuditTrail(dbSetting, "SR");
			trail.PostAuditLog(masterColumnMap, dtlColumnMap, dbSetting, eventType);

			// BuildAuditLog fills auditMsg through ref. An empty result on Update suppresses the
			// activity entry below.
			string auditMsg = "";
			trail.BuildAuditLog(masterColumnMap, dtlColumnMap, eventType, ref auditMsg);
			long docKey;
			// A deleted row's current values cannot be read, so in that case DocKey comes from the
			// Original version.
			if (masterRow.RowState == DataRowState.Deleted) {
				docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
			} else {
				docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
			}
			string activityMsg = "";
			// New uses the current DocNo, while Update and Delete use the Original DocNo, which
			// for Update is the number before this change. Other event types write no activity.
			// The activity is logged to myDBSetting, not to the dbSetting argument.
			if (eventType ==  TelroNex.Common.AuditTrail.EventType.New) {
				activityMsg = Localizer.GetString(StockReceiveString.CreateNewStockReceive, myUserAuthentication.LoginUserID,
					masterRow["DocNo"].ToString());
                Activity.Log(myDBSetting, "SR", docKey, 0, activityMsg, auditMsg);
			} else if (eventType == TelroNex.Common.AuditTrail.EventType.Update) {
				if (auditMsg.Length > 0) {
					activityMsg = Localizer.GetString(StockReceiveString.UpdatedStockReceive, myUserAuthentication.LoginUserID,
						masterRow["DocNo", DataRowVersion.Original].ToString());
                    Activity.Log(myDBSetting, "SR", docKey, 0, activityMsg, auditMsg);
				}
			} else if (eventType == TelroNex.Common.AuditTrail.EventType.Delete) {
				activityMsg = Localizer.GetString(StockReceiveString.DeletedStockReceive, myUserAuthentication.LoginUserID,
					masterRow["DocNo", DataRowVersion.Original].ToString());
                Activity.Log(myDBSetting, "SR", docKey, 0, activityMsg, auditMsg);
			}
		}

		#endregion
		#region Reporting
		/// <summary>
		/// Writes to the same file the constructor reads.
		/// </summary>
		public void SaveReportOption() {
            PersistenceUtil.SaveUserSetting(myReportOption, ReportOptionSettingFileName);
		}

		protected virtual DataSet LoadDesignReportData() {
			return null;
		}
		protected virtual DataSet LoadReportData(long docKey) {
			return null;
		}
		/// <summary>
		/// Copies the first two tables of the loaded data and relates them on DocKey. The relation
		/// looks up the copies by the Master and Detail names, so the loaded tables must carry
		/// those names. Passing false means no constraints are created, so detail rows without a
		/// master row are allowed.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData) {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, "Stock Receive", "Stock Receive Master", "Stock Receive Detail");
			dataSet.Tables.Add(dsReportData.Tables[0].Copy());
			dataSet.Tables.Add(dsReportData.Tables[1].Copy());
			DataRelation relation = new DataRelation("MasterDetailRelation", dataSet.Tables[MasterTableName].Columns["DocKey"], dataSet.Tables[DetailTableName].Columns["DocKey"], false);
			dataSet.Relations.Add(relation);
			dataSet.AddDefaultTables();
			return dataSet;
		}
		public object GetReportDesignerDataSource() {
			DataSet dsData = LoadDesignReportData();
			return PreparingReportDataSet(dsData);
		}
		public object GetReportDataSource(long docKey) {
			DataSet dsData = LoadReportData(docKey);
			return PreparingReportDataSet(dsData);
		}

		/// <summary>
		/// Loads through the listing loader with a DocKey list, but builds the plain document data
		/// set without option, grouping or summary tables.
		/// </summary>
		public object GetReportDataSource(string dockeys)
		{
			DataSet dsData = LoadDocumentListingReportData(dockeys);
			return PreparingReportDataSet(dsData);
		}
		public void PrintReport(SearchCriteria criteria) {
			
		}
		
		/// <summary>
		/// Copies tables the same way as PreparingReportDataSet, but relates them by position,
		/// names the data after dataName, and adds the listing tables through AddFinalizeTables
		/// with RCV as the master table, before the default tables.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, string docKeys, StockReceiveReportingCriteria criteria, string dataName) {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, dataName, "Stock Receive Master", "Stock Receive Detail");
			dataSet.Tables.Add(dsReportData.Tables[0].Copy());
			dataSet.Tables.Add(dsReportData.Tables[1].Copy());
			dataSet.Relations.Add("MasterDetailRelation", dataSet.Tables[0].Columns["DocKey"], dataSet.Tables[1].Columns["DocKey"], false);

			AddFinalizeTables(myDBSetting, criteria, dataSet, docKeys, "RCV");
			dataSet.AddDefaultTables();
			return dataSet;
		}

		public object GetDocumentListingReportDataSource(string docKeys, StockReceiveReportingCriteria criteria) {
			DataSet ds = LoadDocumentListingReportData(docKeys);
			return PreparingDocumentListingReportDataSet(ds, docKeys, criteria, ListingStyleReportType);
		}

		/// <summary>
		/// Builds the DocKey list from the sample rows. With keys 101 and 102 it becomes "101, 102,
		/// ", keeping the trailing separator.
		/// </summary>
		public object GetDocumentListingReportDesignerDataSource(StockReceiveReportingCriteria criteria) {
			DataSet dsData = LoadDocumentListingReportDesignerData();
			string docKeys = "";
			foreach (DataRow dr in dsData.Tables[MasterTableName].Rows) {
				docKeys += dr["Dockey"] + ", ";
			}
			return PreparingDocumentListingReportDataSet(dsData, docKeys, criteria, ListingStyleReportType);
		}
		protected virtual DataSet LoadDocumentListingReportData(string docKeys) {
			return null;
		}
		protected virtual DataSet LoadDocumentListingReportDesignerData() {
			return null;
		}

        /// <summary>
        /// Returns an empty EmailAndFaxInfo when the document is not found. Otherwise the subject
        /// is the localized type, the DocNo and ", dated" followed by the date in the general date
        /// format. The attachment name is the type and DocNo turned into a valid file name.
        /// </summary>
        public static CYDETOR.TelroNex.Report.EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            string sqlCmd = "Select A.DocNo, A.DocDate From RCV A WHERE A.DocKey = ?";
            DataRow row = dbSetting.GetFirstDataRow(sqlCmd, docKey);
            if (row == null)
            {
                return new EmailAndFaxInfo();
            }
            EmailAndFaxInfo info = new EmailAndFaxInfo
            {
                Subject = string.Format("{0} {1}, dated {2}",
                    Document.DocumentType.ToLocalizedString("SR"), row["DocNo"].ToString(),
                    GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"])))
            };
            
            string fileName = string.Format("{0} {1}", 
                Document.DocumentType.ToLocalizedString("SR"),
                row["DocNo"].ToString());
                info.AttachmentPdfFilename = Misc.StringHelper.ConvertToValidFilename(fileName);

            return info;
        }
		#endregion Reporting

        /// <summary>
        /// Order matters: the option table and the group/sort columns are added while Tables[0] is
        /// still the master table, and the four summary tables are appended after them.
        /// </summary>
        public static void AddFinalizeTables(DBSetting dbSetting, StockReceiveReportingCriteria criteria, DataSet dsReport, string docKeys, string masterTableName)
        {
            CreateReportOptionTable(criteria, dsReport);
            CreateGroupIDAndSortIDColumn(criteria, dsReport);
            AddSummaryTable(dbSetting, dsReport, docKeys, masterTableName);
        }


		/// <summary>
		/// The detail table name is the master name plus "DTL", so "RCV" queries RCVDTL.
		/// </summary>
		public static void AddSummaryTable(DBSetting dbSetting, DataSet ds, string docKeys, string masterTableName) {
			ds.Tables.Add(GetItemAnalysisSummaryTable(dbSetting, docKeys, masterTableName + "DTL"));
			ds.Tables.Add(GetDateAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
			ds.Tables.Add(GetMonthAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
			ds.Tables.Add(GetYearAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
		}

		/// <summary>
		/// Builds a one-row table describing the listing options. A null criteria is replaced by a
		/// default one, so the row is still written.
		/// </summary>
		public static void CreateReportOptionTable(StockReceiveReportingCriteria criteria, DataSet dsReport) {
			DataTable reportOption = new DataTable("Report Option");

			reportOption.Columns.Add("Criteria", typeof(string));
			reportOption.Columns.Add("ShowCriteria", typeof(string));
			reportOption.Columns.Add("GroupBy", typeof(string));
			reportOption.Columns.Add("SortBy", typeof(string));
			reportOption.Columns.Add("FromDate", typeof(DateTime));
			reportOption.Columns.Add("ToDate", typeof(DateTime));
			reportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
			reportOption.Columns.Add("CancelledStatus", typeof(string));


			if (criteria == null) {
				criteria = new StockReceiveReportingCriteria();
			}


			DataRow row = reportOption.NewRow();
			row["Criteria"] = criteria.ReadableText;
			row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
			row["GroupBy"] = criteria.GroupBy;
			row["SortBy"] = criteria.SortBy;
			// Only a date-range filter can narrow the dates. A missing or empty bound becomes
			// DateTime.MinValue or DateTime.MaxValue, and any other filter type gets the full
			// range.
			if (criteria.DateFilter.Type == SearchFilter.FilterType.DateRange) {
				if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0) {
					row["FromDate"] = DateTime.MinValue;
					
				}
				else {
					row["FromDate"] = (DateTime)criteria.DateFilter.From;
				}
				if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0) {
					row["ToDate"] = DateTime.MaxValue;

					
				}
				else {
					row["ToDate"] = (DateTime)criteria.DateFilter.To;
				}
			}
			else {
				row["FromDate"] = DateTime.MinValue;
				row["ToDate"] = DateTime.MaxValue;
			}

			row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
			// ShowBoth and ShowCancelled map to their own text; every other option is reported as
			// Show Uncancelled.
			if (criteria.IsPrintCancelled == CancelledDocumentOption.ShowBoth) {
				row["CancelledStatus"] = "Show All";
			}
			else if (criteria.IsPrintCancelled == CancelledDocumentOption.ShowCancelled) {
				row["CancelledStatus"] = "Show Cancelled";
			}
			else {
				row["CancelledStatus"] = "Show Uncancelled";
			}

			reportOption.Rows.Add(row);
			dsReport.Tables.Add(reportOption);
		}

		/// <summary>
		/// Adds GroupID, GroupIDDisplay, GroupIDName, GroupIDDescription and SortID to the first
		/// table and fills them for each row. With null criteria all five stay DBNull. When GroupBy
		/// is not Date, Month or Year, the group columns stay DBNull.
		/// </summary>
		public static void CreateGroupIDAndSortIDColumn(StockReceiveReportingCriteria criteria, DataSet dsReport) {
			dsReport.Tables[0].Columns.Add("GroupID", typeof(string));
			dsReport.Tables[0].Columns.Add("GroupIDDisplay", typeof(string));
			dsReport.Tables[0].Columns.Add("GroupIDName", typeof(string));
			dsReport.Tables[0].Columns.Add("GroupIDDescription", typeof(string));
			dsReport.Tables[0].Columns.Add("SortID", typeof(string));

			foreach (DataRow row in dsReport.Tables[0].Rows) {
				if (criteria != null) {
					// For date sorting, SortID is the date formatted year, month, day, so text
					// order matches date order; any other sort option sorts by DocNo.
					if (criteria.SortBy == ListingSortByOption.Date) {
						DateTime docDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
						string sortID = docDate.ToString("yyyyMMdd");

						row["SortID"] = sortID;
					}
					else {
						row["SortID"] = row["DocNo"].ToString();
					}
					// GroupID keeps a year-first form that sorts in date order, while
					// GroupIDDisplay shows the day-first form.
					if (criteria.GroupBy == ListingGroupByOption.Date) {
						DateTime docDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
						row["GroupID"] = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]).ToString("yyyy/MM/dd");
						row["GroupIDDisplay"] = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]).ToString("dd/MM/yyyy");
						row["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Date) + ":";
						row["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + docDate.ToString("dd/MM/yyyy");
						row.EndEdit();
					}
					else if (criteria.GroupBy == ListingGroupByOption.Month) {
						DateTime docDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
						// Month groups use year then month as the key, and the month name with the
						// year for display.
						string groupID = docDate.ToString("yyyyMM");
						row["GroupID"] = groupID;
						row["GroupIDDisplay"] = Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();
						row["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Month) + ":";
						row["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();
						row.EndEdit();
					}
					else if (criteria.GroupBy == ListingGroupByOption.Year) {
						// Year groups use the four-digit year for both the key and the display.
						DateTime docDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
						row["GroupID"] = docDate.Year.ToString();
						row["GroupIDDisplay"] = row["GroupID"];
						row["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Year) + ":";
						row["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + docDate.Year.ToString();
						row.EndEdit();
					}
				}
			}
		}

		public static DataTable GetItemAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string tableName) {
			// Groups the detail lines of the given DocKeys by item and UOM, together with their
			// rate. The joins to Item and ItemUOM are inner joins, so a line whose item or
			// item-UOM pair has no row there is left out of the summary.
			string sqlCmd = string.Format(@"SELECT A.ItemCode, A.UOM, B.Description AS ItemDescription, C.Rate, SUM(A.Qty) AS Qty, SUM(A.Subtotal) AS Amount FROM {0} A, Item B, ItemUOM C WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.ItemCode=B.ItemCode AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM Group By A.ItemCode, A.UOM, B.Description, C.Rate ORDER BY A.ItemCode, A.UOM", tableName);
			DataTable itemAnalysisTable;

			itemAnalysisTable = dbSetting.GetDataTable(sqlCmd, false, new SqlParameter("@DocKeyList", docKeys));

			itemAnalysisTable.TableName = "Item Code Analysis";
			return itemAnalysisTable;
		}

		public static DataTable GetDateAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName) {
			// Quantities are first summed per document over lines with an item code, then
			// left-joined. A document with no such lines still adds its Total to Amount, with a
			// null quantity. Style 112 formats the date as yyyymmdd text.
			string sqlCmd = string.Format("SELECT convert(nvarchar(10),A.DocDate,112) AS Date, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount FROM {0} A LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By A.DocDate ", masterTableName, detailTableName);
			DataTable dateAnalysisTable;

			dateAnalysisTable = dbSetting.GetDataTable(sqlCmd, false, new SqlParameter("@DocKeyList", docKeys));
			dateAnalysisTable.TableName = "Analysis by Date";
			return dateAnalysisTable;
		}

		public static DataTable GetMonthAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName) {
            // Groups by the month name plus year as text. The query has no ORDER BY, so row order
            // is left to SQL Server.
            string sqlCmd = string.Format("SELECT DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS Month, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount FROM {0} A LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4))", masterTableName, detailTableName);
			DataTable monthAnalysisTable;

			monthAnalysisTable = dbSetting.GetDataTable(sqlCmd, false, new SqlParameter("@DocKeyList", docKeys));
			monthAnalysisTable.TableName = "Analysis by Month";
			return monthAnalysisTable;
		}

		public static DataTable GetYearAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName) {
			// Same per-document quantity subquery as the date and month summaries, grouped by
			// calendar year.
			string sqlCmd = string.Format("SELECT Year(A.DocDate) AS Year, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount FROM {0} A LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By Year(A.DocDate) ", masterTableName, detailTableName);
			DataTable yearAnalysisTable;

			yearAnalysisTable = dbSetting.GetDataTable(sqlCmd, false, new SqlParameter("@DocKeyList", docKeys));
			yearAnalysisTable.TableName = "Analysis by Year";
			return yearAnalysisTable;
		}
	}
}
