/*
 * Manages stock adjustment documents held as DataSets. Create builds a command for a database
 * setting, and callers then use it to add, view, step through, edit, delete, cancel and temp-save
 * documents, each wrapped in a StockAdjustment object over tables named by the constants here. In
 * this class the virtual loaders and savers return only defaults, so the data access comes from
 * the type that Create instantiates. Protected helpers post serial numbers, stock costing and
 * audit and activity logs from a document's DataSet. The reporting members copy loaded master and
 * detail tables into a DocumentReportDataSet, relate them on DocKey, and add option, grouping and
 * summary tables. The settings fields are filled only by Create, after construction, so an
 * instance made any other way has them unset.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;


namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
	/// <summary>
	/// Base command for stock adjustment documents. Obtain one through Create, which picks the
	/// server-specific type and fills the shared settings fields that nearly every method below
	/// reads.
	/// </summary>
	[Serializable]
	public class StockAdjustmentCommand
	{
		#region --- Common Constants Area ---
		/// <summary>
		/// Report type label for single-document printing.
		/// </summary>
		public const string DocumentStyleReportType = "Stock Adjustment Document";
		/// <summary>
		/// Report type label passed as the data name when the listing report data set is built.
		/// </summary>
		public const string ListingStyleReportType = "Stock Adjustment Listing";
		#endregion

		#region --- Constants Area ---
		// Reporting
		//

		protected const string ReportOptionSettingFileName = "StockAdjustmentReportOption.setting";

		/// <summary>
		/// DataSet table names that loaded documents are indexed by. Master is read through Rows[0]
		/// throughout, so a loaded document is expected to carry its master row there. ShadowMaster
		/// is the copy that CreateShadowMasterTable makes.
		/// </summary>
		internal const string MasterTableName = "Master";
		internal const string ShadowMasterTableName = "ShadowMaster";
		internal const string DetailTableName = "Detail";
		/// <summary>
		/// Serial number rows that the SaveSerialNo, CancelUncancelSerialNo and DeleteSerialNo
		/// helpers pair with the detail rows.
		/// </summary>
		internal const string SerialNoTableName = "SerialNoTrans";
		#endregion

		#region --- Member Variables Area ---
		/// <summary>
		/// Created empty in the constructor and exposed through DataTableAllMaster.
		/// InquireAllMaster in this class returns 0 and leaves it empty.
		/// </summary>
		protected DataTable myDataTableAllMaster;
		
		/// <summary>
		/// Assigned by Create after construction, together with the other settings fields.
		/// </summary>
		protected internal StockHelper myHelper;
		protected internal DBSetting myDBSetting;
		/// <summary>
		/// Used for the transaction date check in InternalEdit and for the actual data start date
		/// in PostToStockCosting.
		/// </summary>
		internal FiscalYear myFiscalYear;
		internal GeneralSetting myGeneralSetting;

		/// <summary>
		/// Loaded from the per-user setting file in the constructor and written back by
		/// SaveReportOption.
		/// </summary>
		private BasicReportOption myReportOption;
		#endregion

		#region --- Algorithm Area ---
		// Master
		protected const string LoadMasterDataSQL = "SELECT * FROM ADJ WHERE DocKey=@DocKey";
		/// <summary>
		/// Ordering by Seq keeps detail lines in their entry order.
		/// </summary>
		protected const string LoadDetailDataSQL = "SELECT * FROM ADJDTL WHERE DocKey=@DocKey ORDER BY Seq";
		protected const string LoadMasterDataByDocNoSQL = "SELECT * FROM ADJ WHERE DocNo=@DocNo";
		/// <summary>
		/// Finds the detail lines through their master's DocNo, because ADJDTL is linked to ADJ
		/// only by DocKey.
		/// </summary>
		protected const string LoadDetailDataByDocNoSQL = "SELECT A.* FROM ADJDTL A, ADJ B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";
		protected const string SaveMasterDataSQL = "SELECT * FROM ADJ";
		protected const string SaveDetailDataSQL = "SELECT * FROM ADJDTL";
		protected const string DeleteMasterDataSQL = "DELETE FROM ADJ WHERE DocKey=@DocKey";
		protected const string DeleteDetailDataSQL = "DELETE FROM ADJDTL WHERE DocKey=@DocKey";
		/// <summary>
		/// {0} takes the column list and {1} an optional clause that follows the table.
		/// </summary>
		protected const string LoadAllMasterDataSQL = "SELECT {0} FROM ADJ {1}";
		/// <summary>
		/// DISTINCT is needed because a master joined to several detail lines would otherwise
		/// appear once per line.
		/// </summary>
		protected const string LoadSearchMasterDataSQL = "SELECT DISTINCT {0} FROM ADJ A, ADJDTL B WHERE (A.DocKey=B.DocKey)";
		protected const string LoadSearchMasterDataOnlySQL = "SELECT {0} FROM ADJ A";

		// Designing Report
		protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vStockAdjustment ORDER BY DocKey";
		/// <summary>
		/// The designer preview uses only the first five documents by DocKey and only the detail
		/// lines marked PrintOut='T'.
		/// </summary>
		protected const string LoadDesignReportDetailDataSQL = "SELECT * FROM vStockAdjustmentDetail WHERE DocKey IN (SELECT " +
			"TOP 5 DocKey FROM vStockAdjustment ORDER BY DocKey) AND PrintOut='T' ORDER BY DocKey, Seq";

		// Searching
		protected const string BasicSearchSQL = @" SELECT {0} FROM ADJ WHERE DocKey In (SELECT DISTINCT ADJ.DocKey FROM ADJ INNER JOIN ADJDTL " +
			"ON ADJ.DocKey = ADJDTL.DocKey WHERE {1})";

		// Reporting
		protected const string LoadReportMasterDataSQL = "SELECT * FROM vStockAdjustment WHERE DocKey=@DocKey";
		/// <summary>
		/// Only detail lines marked PrintOut='T' reach the printed document.
		/// </summary>
		protected const string LoadReportDetailDataSQL = "SELECT * FROM vStockAdjustmentDetail WHERE DocKey=@DocKey AND PrintOut='T' ORDER BY Seq";

		// Document Listing Reporting
		protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * FROM vStockAdjustment WHERE DocKey IN ({0}) ";
		/// <summary>
		/// {0} takes a comma-separated DocKey list. Unlike the single-document query, this one has
		/// no PrintOut filter.
		/// </summary>
		protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vStockAdjustmentDetail WHERE DocKey IN ({0}) ORDER BY Seq";
		/// <summary>
		/// The listing designer previews the first 100 documents by DocKey.
		/// </summary>
		protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * FROM vStockAdjustment ORDER BY DocKey";
		protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT * FROM vStockAdjustmentDetail WHERE DocKey IN " +
			"(SELECT TOP 100 DocKey FROM vStockAdjustment ORDER BY DocKey) ORDER BY DocKey, Seq";

		// for DocumentStyleReporting by CYDETOR.TelroNex.Stock
		protected const string DocumentStyleReportingBasicSearchSQL = @" SELECT DISTINCT {0} FROM ADJ LEFT OUTER JOIN ADJDTL ON (ADJ.DocKey=ADJDTL.DocKey) " +
			"WHERE {1}";
		#endregion

		#region --- Internal Properties Area ---

		/// <summary>
		/// Created on first access and held in a static field, so every command instance shares the
		/// same AsyncDataSetUpdate.
		/// </summary>
		public static AsyncDataSetUpdate DataSetUpdate
		{
			get 
			{
				if(myDataSetUpdate == null)
					myDataSetUpdate = new AsyncDataSetUpdate();
				return myDataSetUpdate;
			}
		}
		#endregion

		#region Readonly Properties
		public BasicReportOption ReportOption
		{
			get
			{
				return myReportOption;
			}
		}

		public DataTable DataTableAllMaster
		{
			get
			{
				return myDataTableAllMaster;
			}
		}

		public DBSetting DBSetting 
		{
			get 
			{
				return myDBSetting;
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// If the saved report option cannot be loaded, any exception is swallowed and a default
		/// BasicReportOption is used instead. This means a missing or unreadable setting file never
		/// stops a command from being built.
		/// </summary>
		internal StockAdjustmentCommand()
		{
			this.myDataTableAllMaster = new DataTable();

			try
			{
				// The 'as' cast gives null when the stored object is not a BasicReportOption,
				// which the check below then replaces with a default.
				myReportOption = PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName) as BasicReportOption;
			}
			catch
			{
			}

			if (myReportOption == null)
				myReportOption = new BasicReportOption();
		}
		#endregion

		#region Public Static Method
		/// <summary>
		/// Builds a command in a fixed order. It runs the login check, chooses the command type
		/// from the server type, and then assigns every settings field. The fields are set after
		/// the constructor has run, so nothing in the constructor can depend on them.
		/// </summary>
		public static StockAdjustmentCommand Create(DBSetting dbSetting)
		{
			// The login check runs before any command object exists.
			UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

			StockAdjustmentCommand command = null;

			// Only the SQL server type leads to a command instance. Any other type goes to the
			// not-supported handler on the DBSetting.
			if (dbSetting.ServerType == DBServerType.SQL)
				command = new StockAdjustmentCommandSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			command.myDBSetting = dbSetting;
            command.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			command.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			command.myHelper = StockHelper.Create(dbSetting);
			command.myDBReg = DBRegistry.Create(dbSetting);
			command.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            command.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			
			return command;
		}
		#endregion

		#region --- Methods ---
		private static AsyncDataSetUpdate myDataSetUpdate;

		/// <summary>
		/// Returns null in this class. AddNew calls it with -1 to obtain the table structure and
		/// then adds its own master row, while View and Edit read Tables[Master] from whatever it
		/// returns.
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
		/// LoadFirst, LoadLast, LoadNext and LoadPrev return a DocKey. Any negative value means
		/// there is no document, and the ViewFirst, ViewLast, ViewNext and ViewPrev methods then
		/// return null.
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

		protected internal virtual void SaveData(StockAdjustment stockAdjustment)
		{
		}

		protected virtual void DeleteData(long docKey)
		{
		}

		#region For Document Style Reporting
		/// <summary>
		/// These search methods fill resultDataTable, and checkEditColumnName names the column that
		/// holds the selection tick box. They do nothing in this class.
		/// </summary>
		public virtual void DocumentListingBasicSearch(StockAdjustmentReportingCriteria criteria,
			string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			// implement in Sub Class
		}

		public virtual void AdvanceSearch(AdvancedStockAdjustmentCriteria criteria, string columnName,
			DataTable resultDataTable, string checkEditColumnName)
		{
			// implement in Sub Class
		}

		public virtual void BasicSearch(StockAdjustmentCriteria criteria, string columnName,
			DataTable resultDataTable, string checkEditColumnName)
		{
			// implement in Sub Class
		}
		#endregion

		public virtual void SaveDocumentInfoTable(DataTable table)
		{
			//implement in database specific subclass
		}

		public virtual DataTable GetDocumentInfoTable(long[] docKeys)
		{
			//implement in database specific subclass
			return null;
		}

		/// <summary>
		/// Snapshots the master table, both data and schema, at the moment it is called. If a
		/// ShadowMaster table is already present, it is kept unchanged. For example, a DataSet
		/// reloaded from a temp document keeps the shadow it was saved with rather than copying the
		/// edited master.
		/// </summary>
		private void CreateShadowMasterTable(DataSet ds)
		{
			if (ds.Tables.IndexOf(ShadowMasterTableName) < 0)
			{
				DataTable shadowMaster = ds.Tables[MasterTableName].Copy();
				shadowMaster.TableName = ShadowMasterTableName;
				ds.Tables.Add(shadowMaster);
			}
		}
		#endregion

		#region Public Methods
		#region Temp Document
		/// <summary>
		/// Reloads a document that was saved as a temp document under type "SA", and returns null
		/// if nothing was stored for that key. The row state of the master row decides the mode. A
		/// row still marked Added was never saved to the database, so the document reopens as New.
		/// Any other state reopens it as Edit.
		/// </summary>
		public StockAdjustment LoadFromTempDocument(long docKey)
		{
			DataSet ds = TempDocument.Create(myDBSetting).Load("SA", docKey);

			if (ds == null)
				return null;

			CreateShadowMasterTable(ds);

			StockAdjustmentAction action = StockAdjustmentAction.Edit;

			// Reads Rows[0] directly, so the stored DataSet is expected to hold a master row.
			if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
			{
				action = StockAdjustmentAction.New;
			}

			StockAdjustment doc = new StockAdjustment(this, ds, action);
			return doc;
		}

		public void SaveToTempDocument(StockAdjustment document, string saveReason)
		{
			// Stores the whole DataSet along with the key, number and description, so
			// LoadFromTempDocument can later restore the rows with their row states.
			TempDocument.Create(myDBSetting).Save(document.DocKey, "SA", (string)document.DocNo, saveReason, (string)document.Description, document.myDataSet);
		}
		#endregion Temp Document

		#region Add New
		/// <summary>
		/// Builds a new document. It loads an empty structure, fills and adds a default master row,
		/// snapshots it into ShadowMaster, wraps it as New, and finally runs the OnNewDocument
		/// script so the script sees a complete document object.
		/// </summary>
		public StockAdjustment AddNew()
		{
			DataSet dataSet = this.LoadData(-1);

			DataRow row = dataSet.Tables[StockAdjustmentCommand.MasterTableName].NewRow();	
			// Defaults are written before Rows.Add, so the row enters the table already filled.
			this.InitNewMasterRow(row);
			dataSet.Tables[StockAdjustmentCommand.MasterTableName].Rows.Add(row);

			// The shadow is taken after the new row is added, so it holds the default values.
			this.CreateShadowMasterTable(dataSet);

			StockAdjustment newStockAdjustment = new StockAdjustment(this, dataSet, StockAdjustmentAction.New);

			// Run NewDocument Default Script
			StockAdjustmentEventArgs args = new StockAdjustmentEventArgs(newStockAdjustment);
			// The method is looked up by name with a single StockAdjustmentEventArgs parameter
			// type.
			newStockAdjustment.ScriptObject.RunMethod("OnNewDocument", new System.Type[]{args.GetType()}, new object[]{args});
				
			return newStockAdjustment;
		}

		/// <summary>
		/// Fills a new master row with defaults inside BeginEdit and EndEdit. DocKey comes from the
		/// registry counter at this point, not at save time. DocNo starts as the
		/// "&lt;&lt;New&gt;&gt;" placeholder, and the audit fields start at empty or minimum
		/// values. Description is preset to the last saved description, cut to the column's
		/// MaxLength. For example, with a MaxLength of 80 and a stored text of 100 characters, the
		/// first 80 characters are kept.
		/// </summary>
		private void InitNewMasterRow(DataRow row)
		{
			row.BeginEdit();

            // The Guid column is filled only when the schema has one, so tables without it still
            // work.
            if (row.Table.Columns.Contains("Guid"))
                row["Guid"] = Guid.NewGuid();

			// Every call advances the registry counter, including for documents that are later
			// abandoned.
			row["DocKey"] = myDBReg.IncOne(new GlobalUniqueKey());
			row["PrintCount"] = 0;
			// Flags are stored as text through BooleanToText rather than as bool values.
			row["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
            row["CanSync"] = CYDETOR.Data.Convert.BooleanToText(true);
			row["DocNo"] = "<<New>>";
			row["DocDate"] = CYDETOR.TelroNex.Application.SystemDate;
			row["LastUpdate"] = -1;
			row["LastModifiedUserID"] = string.Empty;
			row["LastModified"] = DateTime.MinValue;
			row["CreatedUserID"] = string.Empty;
			row["CreatedTimeStamp"] = DateTime.MinValue;
			// For Last Saved Description Usage
			string lastSavedDescription = myDBReg.GetString(new StockAdjustmentDescriptionID());
			int descriptionLength = row.Table.Columns["Description"].MaxLength;

			if (lastSavedDescription.Length > descriptionLength)
			{
				lastSavedDescription = lastSavedDescription.Substring(0,descriptionLength);
			}

			row["Description"] = lastSavedDescription;

			row.EndEdit();
		}
		#endregion Add New

		#region View
		public StockAdjustment View(long docKey)
		{
			DataSet dataSet = LoadData(docKey);
			
			return this.InternalView(dataSet);
		}

		public StockAdjustment View(string docNo)
		{
			DataSet dataSet = this.LoadData(docNo);

			return this.InternalView(dataSet);
		}

		/// <summary>
		/// Resolves a DocKey through LoadFirst and views that document. A negative key yields null.
		/// </summary>
		public StockAdjustment ViewFirst()
		{
			long docKey = this.LoadFirst();

			if(docKey < 0)
			{
				return null;
			}
			else
			{
				return this.View(docKey);
			}
		}

		public StockAdjustment ViewLast()
		{
			long docKey = this.LoadLast();

			if (docKey < 0)
			{
				return null;
			}
			else
			{
				return this.View(docKey);
			}

		}

		/// <summary>
		/// The step is taken relative to docNo, and the neighbour that LoadNext or LoadPrev picks
		/// is then loaded by DocKey.
		/// </summary>
		public StockAdjustment ViewNext(string docNo)
		{
			long docKey = this.LoadNext(docNo);

			if (docKey < 0)
			{
				return null;
			}
			else
			{
				return this.View(docKey);
			}
		}

		public StockAdjustment ViewPrev(string docNo)
		{
			long docKey = this.LoadPrev(docNo);

			if (docKey < 0)
			{
				return null;
			}
			else
			{
				return this.View(docKey);
			}
		}

		/// <summary>
		/// Returns null when the master table is empty, for example for a key or number that
		/// matches nothing. Unlike InternalEdit, it makes no fiscal year check before opening the
		/// document for viewing.
		/// </summary>
		private StockAdjustment InternalView(DataSet newDataSet)
		{
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
				return null;

			CreateShadowMasterTable(newDataSet);
			return new StockAdjustment(this, newDataSet, StockAdjustmentAction.View);
		}
		#endregion View

		#region Edit
		public StockAdjustment Edit(long docKey)
		{
			DataSet dataSet = this.LoadData(docKey);

			return this.InternalEdit(dataSet);
		}

		public StockAdjustment Edit(string docNo)
		{
			DataSet dataSet = this.LoadData(docNo);

			return this.InternalEdit(dataSet);
		}
        
		/// <summary>
		/// Before any document object is built, this runs the fiscal year transaction date check on
		/// the stored DocDate. Opening a document for editing is therefore tied to its date being
		/// accepted for "StockAdjustment".
		/// </summary>
		private StockAdjustment InternalEdit(DataSet newDataSet)
		{
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
				return null;

			// Check Whether can Edit StockAdjustment
			DateTime docDate = CYDETOR.Data.Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
			myFiscalYear.CheckTransactionDate(docDate, "StockAdjustment", this.myDBSetting);

			CreateShadowMasterTable(newDataSet);
			return new StockAdjustment(this, newDataSet, StockAdjustmentAction.Edit);
		}
		#endregion Edit

		#region Helper
		private long GetDocKeyByDocNo(string docNo)
		{
			// This statement uses a positional '?' parameter, unlike the named @DocKey and @DocNo
			// parameters in the constants above.
			object obj = myDBSetting.ExecuteScalar("SELECT DocKey FROM ADJ WHERE DocNo=?", docNo);
			// When no row matches, the method returns -1.
			if (obj == null)
                return -1;
			else
				return CYDETOR.Data.Convert.ToInt64(obj);
		}
		#endregion

		#region Delete
		public void Delete(long docKey)
		{
			DeleteData(docKey);
		}

		/// <summary>
		/// The number is first turned into a key. When no document has that number, -1 is what
		/// reaches DeleteData.
		/// </summary>
		public void Delete(string docNo)
		{
			long docKey = this.GetDocKeyByDocNo(docNo);
			DeleteData(docKey);
		}
		#endregion Delete

		#region Cancel document
		/// <summary>
		/// Loads the document in View mode and lets the StockAdjustment object carry out the
		/// cancellation. The method returns false only when no document is found. Any failure
		/// inside CancelDocument is not caught here.
		/// </summary>
		public bool CancelDocument(long docKey, string userID)
		{
			StockAdjustment stockAdjustment = this.View(docKey);
			if (stockAdjustment != null)
			{
				stockAdjustment.CancelDocument(userID);
				return true;
			}
			return false;
		}

		public bool CancelDocument(string docNo, string userID)
		{
			StockAdjustment stockAdjustment = this.View(docNo);
			if (stockAdjustment != null)
			{
				stockAdjustment.CancelDocument(userID);
				return true;
			}
			return false;
		}
		#endregion

		#region Uncancel document
		/// <summary>
		/// Mirrors CancelDocument, using the View lookup and calling UncancelDocument on the loaded
		/// object.
		/// </summary>
		public bool UncancelDocument(long docKey, string userID)
		{
			StockAdjustment stockAdjustment = this.View(docKey);
			if (stockAdjustment != null)
			{
				stockAdjustment.UncancelDocument(userID);
				return true;
			}
			return false;
		}

		public bool UncancelDocument(string docNo, string userID)
		{
			StockAdjustment stockAdjustment = this.View(docNo);
			if (stockAdjustment != null)
			{
				stockAdjustment.UncancelDocument(userID);
				return true;
			}
			return false;
		}
		#endregion

		#region --- Serial No Operation ---
		/// <summary>
		/// Writes serial number records for each detail line. It exits early when there are no
		/// detail lines, no serial rows, or the master is cancelled. It uses the DBSetting passed
		/// in rather than myDBSetting.
		/// </summary>
		protected void SaveSerialNo(DataSet ds,DBSetting newDBSetting)
		{
			DataTable dtbldetail = ds.Tables[DetailTableName];
			DataTable dtblSerialNoTrans = ds.Tables[SerialNoTableName];

			if(dtbldetail.Rows.Count == 0)
				return;

			if(dtblSerialNoTrans.Rows.Count == 0)
				return;

			if(CYDETOR.Data.Convert.TextToBoolean(ds.Tables[MasterTableName].Rows[0]["Cancelled"]))
				return;

			SerialNumberHelper helper = new SerialNumberHelper(newDBSetting,"SA");

			foreach(DataRow drdetail in dtbldetail.Rows)
			{
				helper.SaveSerialNo(ds.Tables[MasterTableName].Rows[0],drdetail,dtblSerialNoTrans);
			}
		}		

		/// <summary>
		/// Unlike SaveSerialNo, there is no cancelled check here, because isCancelled tells the
		/// helper which direction to apply to each detail line.
		/// </summary>
		protected void CancelUncancelSerialNo(DataSet ds,DBSetting newDBSetting,bool isCancelled)
		{
			DataTable dtbldetail = ds.Tables[DetailTableName];
			DataTable dtblSerialNoTrans = ds.Tables[SerialNoTableName];

			if(dtbldetail.Rows.Count == 0)
				return;

			if(dtblSerialNoTrans.Rows.Count == 0)
				return;

			
			SerialNumberHelper helper = new SerialNumberHelper(newDBSetting,"SA");
			foreach(DataRow drdetail in dtbldetail.Rows)
			{
				helper.CancellationSN(drdetail,dtblSerialNoTrans,isCancelled);
			}
		}

		/// <summary>
		/// Reads DocKey and the Cancelled flag from the master row once, then asks the helper to
		/// remove the serial numbers of each detail line with those values.
		/// </summary>
		protected void DeleteSerialNo(DataSet ds,DBSetting newDBSetting)
		{
			DataTable dtbldetail = ds.Tables[DetailTableName];
			DataTable dtblSerialNoTrans = ds.Tables[SerialNoTableName];

			if(dtbldetail.Rows.Count == 0)
				return;

			if(dtblSerialNoTrans.Rows.Count == 0)
				return;

			SerialNumberHelper helper = new SerialNumberHelper(newDBSetting,"SA");	
			DataRow drMaster = ds.Tables[MasterTableName].Rows[0];

			bool bCancelled = CYDETOR.Data.Convert.TextToBoolean(drMaster["Cancelled"]);
			long docKey = CYDETOR.Data.Convert.ToInt64(drMaster["DocKey"]);

			foreach(DataRow drdetail in dtbldetail.Rows)
			{
				helper.DeleteSN(docKey,drdetail,dtblSerialNoTrans,bCancelled,true);
			}
		}
		#endregion

		#region --- List ---
		/// <summary> 
		/// Loads rows of all StockAdjustment master and filter others columns using inquireColumns.
		/// </summary>
		public virtual int InquireAllMaster(string columnSQL, bool hasYearMonth)
		{
			return 0;
		}

		public virtual int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
		{
			return 0;
		}

		#endregion

		#region --- Posting ---
		/// <summary>
		/// Sends the document's lines to stock costing only when the document date is on or after
		/// the fiscal year's actual data start date and the document is not cancelled. In any other
		/// case, the existing costing entries for this DocKey are removed instead. This means
		/// cancelling a document, or dating it before the start date, takes it out of costing.
		/// </summary>
		protected void PostToStockCosting(DataSet ds,DBSetting newDBSetting)
		{
			DataRow drMaster = ds.Tables[MasterTableName].Rows[0];
			DataTable dtblDetail = ds.Tables[DetailTableName];

			DateTime docDate = CYDETOR.Data.Convert.ToDateTime(drMaster["DocDate"]);
			long docKey = CYDETOR.Data.Convert.ToInt64(drMaster["DocKey"]);

			if (docDate >= myFiscalYear.ActualDataStartDate && !CYDETOR.Data.Convert.TextToBoolean(drMaster["Cancelled"]))
			{
				// Read once per posting. When advanced multi-UOM is off, each line is converted to
				// its item's base UOM before posting.
				bool bAdvancedMultiUOMEnable = ModuleControl.GetOrCreate(newDBSetting).ModuleController.AdvancedMultiUOM.Enable;
				StockTrans stockTrans = new StockTrans(newDBSetting, "SA",docKey);
				// Only current rows that have an ItemCode are posted, taken in Seq order, so
				// description-only lines are skipped.
				foreach (DataRow dr in dtblDetail.Select("ItemCode IS NOT NULL", "Seq", DataViewRowState.CurrentRows))
				{
					decimal qty;
					decimal unitCost;
					qty = 0m;
					unitCost = 0m;

					qty = CYDETOR.Data.Convert.ToDecimal(dr["Qty"]);
					string itemCode = dr["ItemCode"].ToString();
					string uom = dr["UOM"].ToString();

					// A negative quantity, which is a stock-out, keeps a unit cost of 0. Only zero
					// or positive quantities carry the line's UnitCost.
					if (qty >= 0m)
						unitCost = CYDETOR.Data.Convert.ToDecimal(dr["UnitCost"]);

					if (!bAdvancedMultiUOMEnable)
					{
						StockHelper stockHelper = StockHelper.Create(newDBSetting);
						decimal uomRate = stockHelper.GetItemUOMRate(itemCode, uom);
						// A rate of 0 leaves quantity, cost and UOM as entered, which also avoids
						// dividing by zero. For example, 2 BOX at rate 12 and cost 24 becomes
						// quantity 24 in the base UOM at cost 2, each rounded by the decimal
						// settings.
						if (uomRate != 0)
						{
							uom = stockHelper.GetBaseUOM(dr["ItemCode"].ToString());
							qty = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity((decimal)(qty * uomRate));
							unitCost = ((BaseDecimalSetting)myDecimalSetting).RoundCost((decimal)(unitCost / uomRate));
						}
					}

					stockTrans.Add(CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]), itemCode, uom, dr["Location"].ToString(),
						dr["BatchNo"], dr["ProjNo"], dr["DeptNo"], docDate, qty, unitCost, 0);
				}
				

				// All lines are added to one StockTrans keyed by "SA" and the DocKey, and then
				// handed to stock costing in a single call.
				StockCosting.Create(newDBSetting).Add(stockTrans);
			}
			else
			{
				this.DeleteFromStockCosting(docKey,newDBSetting);
			}
		}

		protected void DeleteFromStockCosting(long docKey,DBSetting newDBSetting)
		{
            // Removes every costing entry recorded under type "SA" for this DocKey.
            StockCosting.Create(newDBSetting).Remove("SA", docKey);
		}
		#endregion

		#region --- Logging and Audit trail ---
		/// <summary>
		/// Maps master and detail columns to localized captions for the audit trail. It posts the
		/// audit log, builds the change text, and writes an activity entry. Add and Delete always
		/// log an activity, while Edit logs one only when the built text is not empty, so an edit
		/// with no listed changes leaves no activity entry.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
		{
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

			AuditColumnMap masterColumnMap = new AuditColumnMap(Localizer.GetString(StockAdjustmentColumnStringId.StockAdjustment), ds.Tables[MasterTableName]);
			masterColumnMap.AddColumn("DocNo", Localizer.GetString(StockAdjustmentColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String);
			masterColumnMap.AddColumn("DocDate", Localizer.GetString(StockAdjustmentColumnStringId.Date), DocumentAuditTrail.ColumnType.DateTime);
			masterColumnMap.AddColumn("Description", Localizer.GetString(StockAdjustmentColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
			masterColumnMap.AddColumn("RefDocNo", Localizer.GetString(StockAdjustmentColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);

			// When remark names are set up for "SA", those names are used as the captions.
			// Otherwise the default localized Remark1 to Remark4 captions are used.
			RemarkNameEntity remarkNameEntity = RemarkName.Create(dbSetting).GetRemarkName("SA");
			if (remarkNameEntity == null)
			{
				masterColumnMap.AddColumn("Remark1", Localizer.GetString(StockAdjustmentColumnStringId.Remark1), DocumentAuditTrail.ColumnType.String);  
				masterColumnMap.AddColumn("Remark2", Localizer.GetString(StockAdjustmentColumnStringId.Remark2), DocumentAuditTrail.ColumnType.String);  
				masterColumnMap.AddColumn("Remark3", Localizer.GetString(StockAdjustmentColumnStringId.Remark3), DocumentAuditTrail.ColumnType.String);  
				masterColumnMap.AddColumn("Remark4", Localizer.GetString(StockAdjustmentColumnStringId.Remark4), DocumentAuditTrail.ColumnType.String);  
			}
			else
			{
				masterColumnMap.AddColumn("Remark1", remarkNameEntity.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);  
				masterColumnMap.AddColumn("Remark2", remarkNameEntity.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);  
				masterColumnMap.AddColumn("Remark3", remarkNameEntity.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);  
				masterColumnMap.AddColumn("Remark4", remarkNameEntity.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);  
			}

			AuditColumnMap detailColumnMap = new AuditColumnMap(Localizer.GetString(StockAdjustmentDetailColumnStringId.Detail), ds.Tables[DetailTableName]);
			detailColumnMap.AddColumn("ItemCode", Localizer.GetString(StockAdjustmentDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
			detailColumnMap.AddColumn("UOM", Localizer.GetString(StockAdjustmentDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
			detailColumnMap.AddColumn("Description", Localizer.GetString(StockAdjustmentDetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
			detailColumnMap.AddColumn("Location", Localizer.GetString(StockAdjustmentDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);  
			detailColumnMap.AddColumn("BatchNo", Localizer.GetString(StockAdjustmentDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
			detailColumnMap.AddColumn("ProjNo", Localizer.GetString(StockAdjustmentDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);  
			detailColumnMap.AddColumn("DeptNo", Localizer.GetString(StockAdjustmentDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);  
			detailColumnMap.AddColumn("Qty", Localizer.GetString(StockAdjustmentDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
			detailColumnMap.AddColumn("UnitCost", Localizer.GetString(StockAdjustmentDetailColumnStringId.UnitCost), DocumentAuditTrail.ColumnType.Cost);
			detailColumnMap.AddColumn("SerialNoList", Localizer.GetString(StockAdjustmentDetailColumnStringId.SerialNoList), DocumentAuditTrail.ColumnType.String);
			detailColumnMap.AddColumn("Numbering", Localizer.GetString(StockAdjustmentDetailColumnStringId.Numbering), DocumentAuditTrail.ColumnType.String);  

			DocumentAuditTrail auditTrail = new DocumentAuditTrail(dbSetting, "SA");
			auditTrail.PostAuditLog(masterColumnMap, detailColumnMap, dbSetting, eventType);

			string activityText = string.Empty;
			auditTrail.BuildAuditLog(masterColumnMap, detailColumnMap, eventType, ref activityText);

			long docKey;
			// A deleted row's current values cannot be read in ADO.NET, so for a delete the key
			// comes from the Original version.
			if (masterRow.RowState == DataRowState.Deleted)
				docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
			else
				docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

			string caption = "";

			if(eventType == AuditTrail.EventType.Add)
			{
				caption = Localizer.GetString(StockAdjustmentString.CreateNewStockAdjustment, this.myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
				Activity.Log(this.myDBSetting, "SA", docKey, 0L, caption, activityText);
			}
			else
			if(eventType == AuditTrail.EventType.Edit)
			{
                if (activityText.Length > 0)
                {
                    // Edit and Delete captions use the Original DocNo, so the log shows the number
                    // as it was before the change.
                    caption = Localizer.GetString(StockAdjustmentString.UpdatedStockAdjustment, this.myUserAuthentication.LoginUserID,
                        masterRow["DocNo", DataRowVersion.Original].ToString());
                    Activity.Log(this.myDBSetting, "SA", docKey, 0L, caption, activityText);
                }
			}
			else
			if(eventType == AuditTrail.EventType.Delete)
			{
				caption = Localizer.GetString(StockAdjustmentString.DeletedStockAdjustment, this.myUserAuthentication.LoginUserID,
					masterRow["DocNo", DataRowVersion.Original].ToString());
				Activity.Log(this.myDBSetting, "SA", docKey, 0L, caption, activityText);
			}
		}
		#endregion

		#region --- Reporting ---
		#region Public Methods
		public void SaveReportOption()
		{
			// Writes the current report option to the same per-user file that the constructor
			// reads.
			PersistenceUtil.SaveUserSetting(myReportOption, ReportOptionSettingFileName);
		}
		#endregion

		#region For Document Style Reporting
		#region DataSet
		protected virtual DataSet LoadDesignReportData()
		{
			return null;
		}

		protected virtual DataSet LoadReportData(long docKey)
		{
			return null;
		}

		// Preparing StockAdjustmentDataSet
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{
			DocumentReportDataSet dsReport = new DocumentReportDataSet(this.myDBSetting, "Stock Adjustment", "Stock Adjustment Master",
				"Stock Adjustment Detail");

			dsReport.Tables.Add(dsReportData.Tables[0].Copy());
			dsReport.Tables.Add(dsReportData.Tables[1].Copy());

			DataRelation relation = new DataRelation("MasterDetailRelation", 
				dsReport.Tables[MasterTableName].Columns["DocKey"], 
				dsReport.Tables[DetailTableName].Columns["DocKey"], 
				false);
			dsReport.Relations.Add(relation);

			dsReport.AddDefaultTables();

			return dsReport;
		}

		public object GetReportDesignerDataSource()
		{
			DataSet rawReportData = this.LoadDesignReportData();

			return this.PreparingReportDataSet(rawReportData);
		}

		public object GetReportDataSource(long docKey)
		{
			DataSet rawReportData = this.LoadReportData(docKey);

			return this.PreparingReportDataSet(rawReportData);
		}

		/// <summary>
		/// Takes a DocKey list string and uses the listing loader, but shapes the result with the
		/// single-document preparation, so no option, grouping or summary tables are added.
		/// </summary>
		public object GetReportDataSource(string dockeys)
		{
			DataSet rawReportData = this.LoadDocumentListingReportData(dockeys);

			return this.PreparingReportDataSet(rawReportData);
		}

		public void PrintReport(SearchCriteria criteria)
		{
			//not implement for this document
			return;
		}
		#endregion

		#region Document Listing Reporting
		#region DataSet
		/// <summary>
		/// Unlike PreparingReportDataSet, this relates the tables by position and adds the report
		/// option, grouping columns and summary tables through AddFinalizeTables, with "ADJ" as the
		/// master table name.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, string docKeys,
			StockAdjustmentReportingCriteria criteria, string dataName)
		{
			DocumentReportDataSet dsReport = new DocumentReportDataSet(this.myDBSetting, dataName, "Stock Adjustment Master",
				"Stock Adjustment Detail");

			dsReport.Tables.Add(dsReportData.Tables[0].Copy());
			dsReport.Tables.Add(dsReportData.Tables[1].Copy());

			dsReport.Relations.Add("MasterDetailRelation",
				dsReport.Tables[0].Columns["DocKey"],
				dsReport.Tables[1].Columns["DocKey"],
				false);

			StockAdjustmentCommand.AddFinalizeTables(this.myDBSetting, criteria, dsReport, docKeys, "ADJ");

			dsReport.AddDefaultTables();

			return dsReport;
		}

		public object GetDocumentListingReportDataSource(string docKeys, StockAdjustmentReportingCriteria criteria)
		{
			DataSet rawReportData = this.LoadDocumentListingReportData(docKeys);

			return this.PreparingDocumentListingReportDataSet(rawReportData, docKeys, criteria, ListingStyleReportType);
		}

		/// <summary>
		/// Builds the key list from the designer master rows. For example, keys 5 and 7 give "5, 7,
		/// ", which is also passed on to the summary queries.
		/// </summary>
		public object GetDocumentListingReportDesignerDataSource(StockAdjustmentReportingCriteria criteria)
		{
			DataSet rawReportData = this.LoadDocumentListingReportDesignerData();

			string docKeys ="";
			foreach (DataRow dr in rawReportData.Tables[MasterTableName].Rows)
			{
				docKeys = docKeys + dr["Dockey"] + ", ";
			}

			return this.PreparingDocumentListingReportDataSet(rawReportData, docKeys, criteria, ListingStyleReportType);
		}

		protected virtual DataSet LoadDocumentListingReportData(string docKeys)
		{
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportDesignerData()
		{
			return null;
		}
		#endregion

		#region --- Email and Fax Options ---
		/// <summary>
		/// Returns an empty EmailAndFaxInfo when no document has that key. Otherwise the subject
		/// combines the localized type name, the DocNo and the date formatted by the general
		/// settings, and the PDF file name is built from the type name and DocNo made valid for a
		/// file name.
		/// </summary>
		public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
		{
			string cmdText = "Select A.DocNo, A.DocDate From ADJ A WHERE A.DocKey = ?";

			DataRow dr = dbSetting.GetFirstDataRow(cmdText, docKey);
			if (dr == null)
				return new EmailAndFaxInfo();

			EmailAndFaxInfo info = new EmailAndFaxInfo();
			info.Subject =String.Format("{0} {1}, dated {2}",
                DocumentType.ToLocalizedString("SA"),
				dr["DocNo"].ToString(),
				GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(dr["DocDate"])));

			string s = String.Format("{0} {1}", DocumentType.ToLocalizedString("SA"), dr["DocNo"].ToString());
			info.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(s);

			return info;
		}
		#endregion

		#region For Report
		/// <summary>
		/// The order matters. The option table is added first, then the grouping and sorting
		/// columns are added to table 0, the master, and finally the four summary tables are
		/// appended.
		/// </summary>
		public static void AddFinalizeTables(DBSetting dbSetting, StockAdjustmentReportingCriteria criteria,
			DataSet dsReport, string docKeys, string masterTableName)
		{
			CreateReportOptionTable(criteria, dsReport);

			CreateGroupIDAndSortIDColumn(criteria, dsReport);

            AddSummaryTable(dbSetting, dsReport, docKeys, masterTableName);
		}

		/// <summary>
		/// The detail table is found by appending "DTL", so "ADJ" gives "ADJDTL".
		/// </summary>
		public static void AddSummaryTable(DBSetting dbSetting, DataSet ds,string docKeys, string masterTableName)
		{
			ds.Tables.Add(GetItemAnalysisSummaryTable(dbSetting, docKeys, masterTableName + "DTL"));
			ds.Tables.Add(GetDateAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
			ds.Tables.Add(GetMonthAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
			ds.Tables.Add(GetYearAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
		}

		/// <summary>
		/// Adds a one-row "Report Option" table describing the criteria. A null criteria is
		/// replaced by a default one. FromDate and ToDate fall back to DateTime.MinValue and
		/// DateTime.MaxValue when the filter is not a date filter or when a bound is empty, so the
		/// printed range is always filled.
		/// </summary>
		public static void CreateReportOptionTable(StockAdjustmentReportingCriteria criteria, DataSet dsReport)
		{
			// Build and add in report option table
			DataTable tbReportOption = new DataTable("Report Option");
			tbReportOption.Columns.Add("Criteria", typeof(string));
			tbReportOption.Columns.Add("ShowCriteria", typeof(string));
			tbReportOption.Columns.Add("GroupBy", typeof(string));
			tbReportOption.Columns.Add("SortBy", typeof(string));
			tbReportOption.Columns.Add("FromDate", typeof(DateTime));
			tbReportOption.Columns.Add("ToDate", typeof(DateTime));
            tbReportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            tbReportOption.Columns.Add("CancelledStatus", typeof(string));

			if (criteria == null)
			{
				criteria = new StockAdjustmentReportingCriteria();
			}

			DataRow drReportOption = tbReportOption.NewRow();

			drReportOption["Criteria"] = criteria.ReadableText;
			drReportOption["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
			drReportOption["GroupBy"] = criteria.GroupBy;
			drReportOption["SortBy"] = criteria.SortBy;

			if (criteria.DateFilter.Type == FilterType.Date)
			{
				// A bound counts as empty both when it is null and when its text form is empty.
				if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
				{
					drReportOption["FromDate"] = DateTime.MinValue;
				}
				else
				{
					drReportOption["FromDate"] = (DateTime)criteria.DateFilter.From;
				}

				if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
				{
					drReportOption["ToDate"] = DateTime.MaxValue;
				}
				else
				{
					drReportOption["ToDate"] = (DateTime)criteria.DateFilter.To;
				}
			}
			else
			{
				drReportOption["FromDate"] = DateTime.MinValue;
				drReportOption["ToDate"] = DateTime.MaxValue;
			}

            drReportOption["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();

            // Any option other than the two tested here is printed as "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.ShowAllDocument)
            {
                drReportOption["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.ShowCancelledDocumentOnly)
            {
                drReportOption["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                drReportOption["CancelledStatus"] = "Show Uncancelled";
            }

			tbReportOption.Rows.Add(drReportOption);

			dsReport.Tables.Add(tbReportOption);
		}

		/// <summary>
		/// Adds the grouping and sorting columns to the master table and fills them row by row.
		/// SortID uses yyyyMMdd for date sorting so that text order matches date order, and uses
		/// DocNo otherwise. GroupID is set only for date, month or year grouping. With any other
		/// grouping, or a null criteria, the columns stay null.
		/// </summary>
		public static void CreateGroupIDAndSortIDColumn(StockAdjustmentReportingCriteria criteria, DataSet dsReport)
		{
			// GroupID and SortID column to determine and sort the group id
			dsReport.Tables[0].Columns.Add("GroupID", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDDisplay", typeof(string));
			dsReport.Tables[0].Columns.Add("GroupIDName", typeof(string));
			dsReport.Tables[0].Columns.Add("GroupIDDescription", typeof(string));
			dsReport.Tables[0].Columns.Add("SortID", typeof(string));

			foreach (DataRow dr in dsReport.Tables[0].Rows)
			{
				if (criteria != null)
				{
					if (criteria.SortBy == ListingSortByOption.Date)
					{
						DateTime docDate = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]);
						string fDate = docDate.ToString("yyyyMMdd");
						
						dr["SortID"] = fDate;
					}
					else
					{
						dr["SortID"] = dr["DocNo"].ToString();
					}

					if (criteria.GroupBy == ListingGroupByOption.Date)
					{
						DateTime docDate = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]);
						// GroupID uses year/month/day so that groups sort in date order, while
						// GroupIDDisplay shows day/month/year.
						dr["GroupID"] = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]).ToString("yyyy/MM/dd");
                        dr["GroupIDDisplay"] = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]).ToString("dd/MM/yyyy");
						dr["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Date) + ":";
						dr["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + docDate.ToString("dd/MM/yyyy");

						dr.EndEdit();
					}
					else if (criteria.GroupBy == ListingGroupByOption.Month)
					{
						DateTime docDate = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]);
						string month = docDate.ToString("yyyyMM");

						dr["GroupID"] = month;
						dr["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();
						dr["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Month) + ":";
						dr["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + CYDETOR.Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();

						dr.EndEdit();
					}
					else if (criteria.GroupBy == ListingGroupByOption.Year)
					{
						DateTime docDate = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]);

						dr["GroupID"] = docDate.Year.ToString();
						dr["GroupIDDisplay"] = dr["GroupID"];
						dr["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Year) + ":";
						dr["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + docDate.Year.ToString();

						dr.EndEdit();
					}
				}
			}

		}

		/// <summary>
		/// Sums Qty and Subtotal per item and UOM across the listed documents, including the UOM
		/// rate. The whole key list is sent as one parameter to LIST. Inner joins to Item and
		/// ItemUOM drop lines whose item or UOM has no matching row, including lines without an
		/// ItemCode.
		/// </summary>
		public static DataTable GetItemAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string tableName)
		{
			string cmdTextItemAnalysis = string.Format("SELECT A.ItemCode, A.UOM, B.Description AS ItemDescription, C.Rate, "+
				"SUM(A.Qty) AS Qty, SUM(A.Subtotal) AS Amount "+
				"FROM {0} A, Item B, ItemUOM C WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND " +
				"A.ItemCode=B.ItemCode AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM "+
				"Group By A.ItemCode, A.UOM, B.Description, C.Rate "+
				"ORDER BY A.ItemCode, A.UOM",tableName);

			DataTable tbItemAnalysis = dbSetting.GetDataTable(cmdTextItemAnalysis,false,new SqlParameter("@DocKeyList",docKeys));

			tbItemAnalysis.TableName = "Item Code Analysis";

			return tbItemAnalysis;
		}

		public static DataTable GetDateAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			// Detail quantities are first totalled per document in the subquery, so joining them
			// to the master does not repeat a master Total once for each line. The left join keeps
			// documents with no item lines, whose Qty is then null. Style 112 formats the date as
			// yyyymmdd text.
			string cmdTextDateAnalysis = string.Format("SELECT convert(nvarchar(10),A.DocDate,112) AS Date, "+
				"SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount "+
				"FROM {0} A "+
				"LEFT OUTER JOIN "+
				"(SELECT B.DocKey, SUM(B.Qty) AS Qty "+
				"FROM {1} B "+
				"WHERE B.ItemCode IS NOT NULL "+
				"Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) "+
				"Group By A.DocDate ", masterTableName, detailTableName);

			DataTable tbDateAnalysis = dbSetting.GetDataTable(cmdTextDateAnalysis, false, new SqlParameter("@DocKeyList", docKeys));

			tbDateAnalysis.TableName = "Analysis by Date";

			return tbDateAnalysis;
		}

		public static DataTable GetMonthAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			// The month label comes from DATENAME plus the year, so its wording follows the SQL
			// Server session language. Grouping uses the same expression as the label.
			string cmdTextMonthAnalysis = string.Format("SELECT DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS Month, "+
				"SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount "+
				"FROM {0} A "+
				"LEFT OUTER JOIN "+
				"(SELECT B.DocKey, SUM(B.Qty) AS Qty "+
				"FROM {1} B WHERE B.ItemCode IS NOT NULL "+
				"Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) "+
				"Group By DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4))", masterTableName, detailTableName);

			DataTable tbMonthAnalysis = dbSetting.GetDataTable(cmdTextMonthAnalysis, false, new SqlParameter("@DocKeyList", docKeys));

			tbMonthAnalysis.TableName = "Analysis by Month";

			return tbMonthAnalysis;
		}

		public static DataTable GetYearAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			// Uses the same per-document quantity subquery as the date and month summaries,
			// grouped by calendar year.
			string cmdTextYearAnalysis = string.Format("SELECT Year(A.DocDate) AS Year, "+
				"SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount "+
				"FROM {0} A "+
				"LEFT OUTER JOIN "+
				"(SELECT B.DocKey, SUM(B.Qty) AS Qty "+
				"FROM {1} B WHERE B.ItemCode IS NOT NULL "+
				"Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) "+
				"Group By Year(A.DocDate) ", masterTableName, detailTableName);

			DataTable tbYearAnalysis = dbSetting.GetDataTable(cmdTextYearAnalysis, false, new SqlParameter("@DocKeyList", docKeys));

			tbYearAnalysis.TableName = "Analysis by Year";

			return tbYearAnalysis;
		}
		#endregion
		#endregion
		#endregion
		#endregion
		#endregion

        /// <summary>
        /// Cast to BaseDecimalSetting in PostToStockCosting to round converted quantities and
        /// costs.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        /// <summary>
        /// Supplies the LoginUserID that is written into activity captions in PostAuditLog.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Registry used by InitNewMasterRow for new DocKeys and for the last saved description.
        /// </summary>
        private CYDETOR.Data.DBRegistry myDBReg;
        public CYDETOR.Data.DBRegistry DBReg
        {
            get { return myDBReg; }
        }

        public GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }

	}
}
