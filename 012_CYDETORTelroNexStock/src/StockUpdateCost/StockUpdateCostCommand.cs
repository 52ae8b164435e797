/*
 * Builds, loads, deletes, cancels, logs and reports stock update-cost documents. Create picks the
 * SQL Server subclass and gives it this database's settings, registry, login, helper, fiscal-year
 * and general-setting objects. AddNew, View and Edit wrap a DataSet of Master and Detail tables,
 * plus a copied ShadowMaster table, in a StockUpdateCost object. The data itself comes from
 * virtual loaders that return nothing here. Shared steps stay in this class: defaults for new
 * rows, the fiscal-year check before editing, audit and activity logging, and temp-document
 * storage. Report methods copy loaded tables into a DocumentReportDataSet with a master-detail
 * relation, and listing reports add option, grouping and summary tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.Misc;
using DevExpress.XtraReports.UI;
using Convert = CYDETOR.Data.Convert;
using EventType = CYDETOR.TelroNex.Common.AuditTrail.EventType;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
	/// <summary>
	/// The virtual load, save, delete, search and report-data members return null, -1, 0 or do
	/// nothing here. Working behaviour therefore comes from the subclass instance that Create
	/// returns.
	/// </summary>
	public class StockUpdateCostCommand
	{
		#region Report Type

		public const string DocumentStyleReportType = "Stock Update Cost Document";
		/// <summary>
		/// Passed as the data name of both document-listing data sources near the end of this
		/// class.
		/// </summary>
		public const string ListingStyleReportType = "Stock Update Cost Listing";

		#endregion

		#region Private Fields
		
		/// <summary>
		/// The constructor reads report options from this per-user settings file, and
		/// SaveReportOption writes them back to it.
		/// </summary>
		protected const string ReportOptionSettingFileName = "StockUpdateCostReportOption.setting";

		internal const string MasterTableName = "Master";
		/// <summary>
		/// Name of the copy of the Master table that CreateShadowMasterTable adds before any
		/// StockUpdateCost is built.
		/// </summary>
		internal const string ShadowMasterTableName = "ShadowMaster";
		internal const string DetailTableName = "Detail";

		#region Load Data SQL

		/// <summary>
		/// These SQL constants are protected so subclasses can reach them. The statements in this
		/// region are keyed by DocKey, and the ByDocNo pair below finds the same rows through the
		/// document number.
		/// </summary>
		protected const string LoadMasterDataSQL = "SELECT * FROM UPDATECOST WHERE DocKey=@DocKey";
		/// <summary>
		/// The LEFT OUTER JOIN keeps detail lines whose ItemCode has no Item row; their Description
		/// comes back null.
		/// </summary>
		protected const string LoadDetailDataSQL = "SELECT A.*, B.Description FROM UPDATECOSTDTL A LEFT OUTER JOIN Item B ON (A.ItemCode=B.ItemCode) WHERE A.DocKey=@DocKey ORDER BY Seq";
		protected const string LoadHistoryDataSQL = "SELECT * FROM ITEMCOSTHISTORY WHERE DocKey=@DocKey";

		protected const string LoadMasterDataByDocNoSQL = "SELECT * FROM UPDATECOST WHERE DocNo=@DocNo";
		protected const string LoadDetailDataByDocNoSQL = "SELECT A.*, C.Description FROM UPDATECOSTDTL A LEFT OUTER JOIN Item C ON (A.ItemCode=C.ItemCode), UPDATECOST B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";

		#endregion

		#region Save Data SQL

		/// <summary>
		/// These statements select whole tables with no filter, so they carry table shape rather
		/// than a row selection.
		/// </summary>
		protected const string SaveMasterDataSQL = "SELECT * FROM UPDATECOST";
		protected const string SaveDetailDataSQL = "SELECT * FROM UPDATECOSTDTL";

		protected const string SaveHistoryDataSQL = "SELECT * FROM ITEMCOSTHISTORY";
		
		#endregion

		#region Delete Data SQL

		protected const string DeleteMasterDataSQL = "DELETE FROM UPDATECOST WHERE DocKey=@DocKey";
		protected const string DeleteDetailDataSQL = "DELETE FROM UPDATECOSTDTL WHERE DocKey=@DocKey";

		#endregion

		#region Update Data SQL

		/// <summary>
		/// The two statements differ only in the column they set on the ITEMUOM row for an ItemCode
		/// and UOM pair: RealCost here, Cost below.
		/// </summary>
		protected const string UpdateRealCostSQL = "UPDATE ITEMUOM SET RealCost=@myCost WHERE ItemCode=@ItemCode AND UOM=@UOM";
		protected const string UpdateCostSQL = "UPDATE ITEMUOM SET Cost=@myCost WHERE ItemCode=@ItemCode AND UOM=@UOM";

		#endregion

		#region History Data SQL

		/// <summary>
		/// Cost-history rows are keyed by DocKey together with DocType, so one DocKey can hold
		/// history under several document types.
		/// </summary>
		protected const string LoadItemCostHistorySQL = "SELECT * FROM ITEMCOSTHISTORY WHERE DocKey=@DocKey AND DocType=@DocType";
		protected const string SaveItemCostHistorySQL = "SELECT * FROM ITEMCOSTHISTORY";
		protected const string DeleteItemCostHistorySQL = "DELETE FROM ITEMCOSTHISTORY WHERE DocKey=@DocKey AND DocType=@DocType";
	
		#endregion

		#region Inquiry Search SQL

		/// <summary>
		/// {0} takes the column list and {1} takes whatever clause follows the table name.
		/// </summary>
		protected const string LoadAllMasterDataSQL = "SELECT {0} FROM UPDATECOST {1}";
		/// <summary>
		/// DISTINCT is needed because the join with UPDATECOSTDTL yields one row per detail line of
		/// each master.
		/// </summary>
		protected const string LoadSearchMasterDataSQL = "SELECT DISTINCT {0} FROM UPDATECOST A, UPDATECOSTDTL B WHERE (A.DocKey=B.DocKey)";
		protected const string LoadSearchMasterDataOnlySQL = "SELECT {0} FROM UPDATECOST A";

		#endregion

		#region Report SQL

		/// <summary>
		/// The designer gets only the first five documents by DocKey, and the detail query below
		/// limits itself to those same five keys.
		/// </summary>
		protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vStockUpdateCost ORDER BY DocKey";
		protected const string LoadDesignReportDetailDataSQL = "SELECT * FROM vStockUpdateCostDetail WHERE DocKey IN (SELECT TOP 5 DocKey FROM vStockUpdateCost ORDER BY DocKey) ORDER BY DocKey, Seq";

		protected const string LoadReportMasterDataSQL = "SELECT * FROM vStockUpdateCost WHERE DocKey=@DocKey";
		protected const string LoadReportDetailDataSQL = "SELECT * FROM vStockUpdateCostDetail WHERE DocKey=@DocKey ORDER BY Seq";
		
		/// <summary>
		/// {1} filters the master-detail join. Only DocKeys are selected inside IN, so a document
		/// with many matching lines still comes back once.
		/// </summary>
		protected const string BasicSearchSQL =
				" SELECT {0} FROM UPDATECOST " +
				"WHERE DocKey In (" +
					"SELECT DISTINCT UPDATECOST.DocKey " +
					"FROM UPDATECOST INNER JOIN UPDATECOSTDTL " +
					"ON UPDATECOST.DocKey = UPDATECOSTDTL.DocKey " +
					"WHERE {1})";
		
		#endregion

		#region DocumentListing Report SQL
		
		/// <summary>
		/// {0} takes a comma-separated list of DocKeys.
		/// </summary>
		protected const string LoadDocumentListingReportMasterDataSQL =
			"SELECT * FROM vStockUpdateCost WHERE DocKey IN ({0}) ";
				
		protected const string LoadDocumentListingReportDetailDataSQL =
			"SELECT * FROM vStockUpdateCostDetail WHERE DocKey IN ({0}) ORDER BY Seq";
		
		/// <summary>
		/// The listing designer samples the first 100 documents, twenty times the single-document
		/// designer sample above.
		/// </summary>
		protected const string LoadDesignDocumentListingReportMasterDataSQL =
			"SELECT TOP 100 * FROM vStockUpdateCost ORDER BY DocKey";
				
		protected const string LoadDesignDocumentListingReportDetailDataSQL =
			"SELECT * FROM vStockUpdateCostDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vStockUpdateCost ORDER BY DocKey) ORDER BY DocKey, Seq";
		
		/// <summary>
		/// The LEFT OUTER JOIN lets documents with no detail lines still match conditions on master
		/// columns, and DISTINCT folds the per-line rows back to one.
		/// </summary>
		protected const string DocumentStyleReportingBasicSearchSQL =
				" SELECT DISTINCT {0} FROM UPDATECOST LEFT OUTER JOIN UPDATECOSTDTL ON (UPDATECOST.DocKey=UPDATECOSTDTL.DocKey) WHERE {1}";
		
		#endregion

		/// <summary>
		/// Starts empty and is exposed through DataTableAllMaster; no method of this class fills
		/// it.
		/// </summary>
		protected DataTable myDataTableAllMaster = new DataTable();

		/// <summary>
		/// Static, so one instance is shared by every command and every database once DataSetUpdate
		/// first creates it.
		/// </summary>
		private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate = null;

		#endregion

		#region Constructor

		/// <summary>
		/// Internal, so outside code goes through Create. Create sets the database fields only
		/// after this runs, which is why the constructor touches nothing but report options.
		/// </summary>
		internal StockUpdateCostCommand() 
		{
			try
			{
				// Any exception here is swallowed, including a missing file or a stored object
				// that is not a BasicReportOption. The null check below then supplies defaults.
				myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
			}
			catch
			{}
			if (myReportOption == null)
				myReportOption = new BasicReportOption();
		}
		
		#endregion

		#region Public Static Method

		/// <summary>
		/// The login check runs before a command is built. Only DBServerType.SQL yields a command;
		/// every other server type goes to ThrowServerTypeNotSupportedException.
		/// </summary>
		public static StockUpdateCostCommand Create(DBSetting dbSetting)
		{
			UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

			StockUpdateCostCommand command = null;
			if (dbSetting.ServerType == DBServerType.SQL)
				command = new CYDETOR.TelroNex.Stock.StockUpdateCost.StockUpdateCostCommandSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			// These fields must be set here, because the constructor cannot take a DBSetting and
			// every later method reads them.
			command.myDBSetting = dbSetting;
			command.myDBReg = CYDETOR.Data.DBRegistry.Create(dbSetting);
			command.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			command.myHelper = StockHelper.Create(dbSetting);
			command.myFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
			command.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);

			return command;
		}
		
		#endregion

		#region Public Properties

		/// <summary>
		/// Created lazily on the first read, then the same instance is returned to every later
		/// caller.
		/// </summary>
		public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
		{
			get 
			{
				if(myDataSetUpdate == null)
				{
					myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
				}
				
				return myDataSetUpdate;
			}
		}

		private BasicReportOption myReportOption;
		public BasicReportOption ReportOption
		{
			get { return myReportOption; }
		}

		public DataTable DataTableAllMaster 
		{
			get	{return myDataTableAllMaster;}
		}
		
		/// <summary>
		/// Assigned only by Create, together with the other per-database fields below.
		/// </summary>
		protected internal StockHelper myHelper;
		protected internal DBSetting myDBSetting;
		protected internal CYDETOR.Data.DBRegistry myDBReg;
		internal CYDETOR.TelroNex.Common.FiscalYear myFiscalYear;
		internal GeneralSetting myGeneralSetting;

		public DBSetting DBSetting
		{
			get {return myDBSetting;}
		}

		public CYDETOR.Data.DBRegistry DBReg
		{
			get {return myDBReg;}
		}
		
		
		public GeneralSetting GeneralSetting
		{
			get {return myGeneralSetting;}
		}

		protected UserAuthentication myUserAuthentication;

		#endregion

		#region Method that must be implemented in subclass

		/// <summary>
		/// AddNew calls LoadData(-1) and needs back a DataSet whose Master table has the full
		/// column schema. InternalView and InternalEdit need a Master table that may be empty.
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
		/// The navigation hooks return a DocKey, or a negative value when there is none. ViewFirst,
		/// ViewLast, ViewNext and ViewPrev turn a negative value into null.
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
		/// protected internal, so other types in this assembly can call it as well as subclasses.
		/// </summary>
		protected internal virtual void SaveData(StockUpdateCost stockUpdateCost)
		{
		}

		/// <summary>
		/// Like DeleteItemCostHistory below, this takes DocKey as a string paired with DocType,
		/// matching the two-column key of the history SQL above.
		/// </summary>
		protected internal virtual bool CheckDocKeyExist(string DocKey, string DocType)
		{
			return false;
		}

		protected internal virtual void DeleteItemCostHistory(string DocKey, string DocType)
		{
		}

		/// <summary>
		/// Delete(string) can hand this -1 when no document has the given number.
		/// </summary>
		protected virtual void DeleteData(long docKey)
		{}

		public virtual void DocumentListingBasicSearch(StockUpdateCostReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{}

		public virtual void AdvanceSearch(AdvancedStockUpdateCostCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{}
		public virtual void BasicSearch(StockUpdateCostCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{}

		public virtual void SaveDocumentInfoTable(DataTable table)
		{}

		/// <summary>
		/// Overrides are expected to return one row of document information per requested key; this
		/// base version returns null.
		/// </summary>
		public virtual DataTable GetDocumentInfoTable(long[] docKeys)
		{
			return null;
		}

		#endregion

		#region Private Method

		/// <summary>
		/// DataTable.Copy takes both the rows and their row states, so the shadow holds the master
		/// as it was when the document was built. An existing ShadowMaster table is left unchanged,
		/// so a second call adds nothing.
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

		#endregion

		#region public Method

		/// <summary>
		/// Returns null when nothing is stored under document type "UT" and this key.
		/// </summary>
		public StockUpdateCost LoadFromTempDocument(long docKey)
		{
			TempDocument tempDocument = TempDocument.Create(myDBSetting);
			DataSet ds = tempDocument.Load("UT", docKey);
			if (ds == null)
				return null;

			this.CreateShadowMasterTable(ds);

			StockUpdateCostAction action;
			// A master row still in the Added state was never saved to the database, so the
			// document resumes as New; any other state resumes as Edit. Unlike Edit, no
			// fiscal-year check runs on this path.
			if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
				action = StockUpdateCostAction.New;
			else
				action = StockUpdateCostAction.Edit;
			return new StockUpdateCost(this, ds, action);
		}

		public void SaveToTempDocument(StockUpdateCost document, string saveReason)
		{
			TempDocument tempDocument = TempDocument.Create(myDBSetting);
			// The document's own DataSet is handed over together with its key, number, description
			// and the caller's reason.
			tempDocument.Save(document.DocKey, "UT", document.DocNo, saveReason, document.Description, document.myDataSet);
		}

		public StockUpdateCost AddNew()
		{
			// -1 asks the loader for an empty DataSet that carries the schema.
			DataSet newDataSet = this.LoadData(-1);
			DataRow masterRow = newDataSet.Tables[MasterTableName].NewRow();
			this.InitNewMasterRow(masterRow);
			newDataSet.Tables[MasterTableName].Rows.Add(masterRow);
			// The shadow copy is taken after the new row is added, so it contains that row too.
			this.CreateShadowMasterTable(newDataSet);

			StockUpdateCost sUC = new StockUpdateCost(this, newDataSet, StockUpdateCostAction.New);
			StockUpdateCostEventArgs e = new StockUpdateCostEventArgs(sUC);
			// The script hook "OnNewDocument" receives event args that wrap the new document, so a
			// script can adjust it before AddNew returns it.
			sUC.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });

			return sUC;

		}

		/// <summary>
		/// Sets every master default that a new document needs. DocKey comes from incrementing the
		/// GlobalUniqueKey registry counter, so it is fixed before any save. DocNo holds the
		/// placeholder "&lt;&lt;New&gt;&gt;", LastUpdate is -1, and both timestamps are
		/// default(DateTime).
		/// </summary>
		private void InitNewMasterRow(DataRow row)
		{
			CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);

			row["DocKey"] = reg.IncOne(new GlobalUniqueKey());
			row["PrintCount"] = 0;
			row["UpdateToRealCost"] = "F";
			row["Cancelled"] = Convert.BooleanToText(false);
			row["DocNo"] = "<<New>>";
			row["DocDate"] = Application.SystemDate;
			row["LastUpdate"] = -1;
			row["LastModifiedUserID"] =  "";
			row["LastModified"] = new DateTime();
			row["CreatedUserID"] = "";
			row["CreatedTimeStamp"] = new DateTime();

			// The last saved description is taken from the registry and cut to the column's
			// MaxLength. For example, a 50-character text with MaxLength 40 keeps its first 40
			// characters. A MaxLength of -1 means no limit, so nothing is cut.
			string str = reg.GetString(new StockUpdateCostDescriptionID());

			int maxValue = row.Table.Columns["Description"].MaxLength;
			if (maxValue >= 0 && str.Length > maxValue) str = str.Substring(0, maxValue);
			row["Description"] = str;

			
			row.EndEdit();
		}
		
		/// <summary>
		/// Returns null when the loader finds no master row for the key, or for the number in the
		/// overload below.
		/// </summary>
		public StockUpdateCost View(long docKey)
		{
			DataSet newDataSet = this.LoadData(docKey);
			return this.InternalView(newDataSet);
		}
		public StockUpdateCost View(string docNo)
		{
			DataSet newDataSet = this.LoadData(docNo);
			return this.InternalView(newDataSet);
		}

		public StockUpdateCost ViewFirst()
		{
			long docKey = this.LoadFirst();
			if (docKey < 0)
			{
				return null;
			}
			else
			{
				return this.View(docKey);
			}
		}
		public StockUpdateCost ViewLast()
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
		public StockUpdateCost ViewNext(string docNo)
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
		public StockUpdateCost ViewPrev(string docNo)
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
		/// An empty Master table means the document was not found, so null is returned and no
		/// shadow table is made.
		/// </summary>
		private StockUpdateCost InternalView(DataSet newDataSet)
		{
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
				return null;

			this.CreateShadowMasterTable(newDataSet);
			return new StockUpdateCost(this, newDataSet, StockUpdateCostAction.View);
		}

		public StockUpdateCost Edit(long docKey)
		{
			DataSet newDataSet = this.LoadData(docKey);
			return this.InternalEdit(newDataSet);
		}
		public StockUpdateCost Edit(string docNo)
		{
			DataSet newDataSet = this.LoadData(docNo);
			return this.InternalEdit(newDataSet);
		}

		/// <summary>
		/// Unlike InternalView, this passes the stored DocDate to CheckTransactionDate before the
		/// shadow table and the Edit-mode document are created.
		/// </summary>
		private StockUpdateCost InternalEdit(DataSet newDataSet)
		{
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
				return null;

			DateTime docDate = Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
			myFiscalYear.CheckTransactionDate(docDate, "StockUpdateCost", myDBSetting);

			this.CreateShadowMasterTable(newDataSet);
			return new StockUpdateCost(this, newDataSet, StockUpdateCostAction.Edit);
		}

		private long GetDocKeyByDocNo(string docNo)
		{
			// Uses a positional ? parameter rather than the named @ parameters of the SQL
			// constants above.
			object result = this.myDBSetting.ExecuteScalar(
				"SELECT DocKey FROM UpdateCost WHERE DocNo=?", new object[] { docNo });
			// A number with no match yields -1, the same value the base navigation hooks use for
			// "none".
			if (result == null)
				return -1;
			return Convert.ToInt64(result);
		}

		public void Delete(long docKey)
		{
			this.DeleteData(docKey);
		}
		public void Delete(string docNo)
		{
			long docKey = this.GetDocKeyByDocNo(docNo);
			this.DeleteData(docKey);
		}

        /// <summary>
        /// The document is opened read-only through View and then cancelled by the StockUpdateCost
        /// object. false means only that no document was found under that key or number; the same
        /// holds for the overloads below.
        /// </summary>
        public bool CancelDocument(long docKey, string userID)
        {
            StockUpdateCost stockUC = View(docKey);
            if (stockUC != null)
            {
                stockUC.CancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        public bool CancelDocument(string docNo, string userID)
        {
            StockUpdateCost stockUC = View(docNo);
            if (stockUC != null)
            {
                stockUC.CancelDocument(userID);
                return true;
            }
            else
                return false;
		}

        /// <summary>
        /// Mirrors CancelDocument, but calls UncancelDocument on the loaded document.
        /// </summary>
        public bool UncancelDocument(long docKey, string userID)
        {
            StockUpdateCost stockUC = View(docKey);
            if (stockUC != null)
            {
                stockUC.UncancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        public bool UncancelDocument(string docNo, string userID)
        {
            StockUpdateCost stockUC = View(docNo);
            if (stockUC != null)
            {
                stockUC.UncancelDocument(userID);
                return true;
            }
            else
                return false;
		}

		#endregion

		#region Inquiry Method
		
		/// <summary>
		/// Inquiry hooks; the base versions report 0 rows.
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

		#region Audit Log Method

		/// <summary>
		/// Expects row 0 of Master to be the document being logged. Audit maps list the master and
		/// detail columns to compare, with localized captions. The audit trail is posted first, and
		/// then the same maps build a text log for the activity stream.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting, EventType eventType)
		{
			#region Define Audit Map

			DataRow row = ds.Tables[MasterTableName].Rows[0];

			AuditColumnMap masterMap =
				new AuditColumnMap(
					Localizer.GetString(StockUpdateCostColumnStringId.StockUpdateCost, new object[] { }),
					ds.Tables[MasterTableName]);
			masterMap.AddColumn("DocNo", Localizer.GetString(StockUpdateCostColumnStringId.DocumentNo, new object[] { }),
				DocumentAuditTrail.ColumnType.String);
			masterMap.AddColumn("DocDate", Localizer.GetString(StockUpdateCostColumnStringId.Date, new object[] { }),
				DocumentAuditTrail.ColumnType.DateTime);
			masterMap.AddColumn("Description",
				Localizer.GetString(StockUpdateCostColumnStringId.Description, new object[] { }),
				DocumentAuditTrail.ColumnType.String);
			masterMap.AddColumn("UpdateToRealCost", Localizer.GetString(StockUpdateCostColumnStringId.UpdateToRealCost, new object[] { }),
				DocumentAuditTrail.ColumnType.Boolean);

			AuditColumnMap detailMap = new AuditColumnMap(
				Localizer.GetString(StockUpdateCostDetailColumnStringId.Detail, new object[] { }),
				ds.Tables[DetailTableName]);

			// ItemCode and UOM are the only detail columns added with the extra true argument.
			detailMap.AddColumn("ItemCode", Localizer.GetString(StockUpdateCostDetailColumnStringId.ItemCode, new object[] { }),
				DocumentAuditTrail.ColumnType.String, true);
			detailMap.AddColumn("UOM", Localizer.GetString(StockUpdateCostDetailColumnStringId.UOM, new object[] { }),
				DocumentAuditTrail.ColumnType.String, true);
			detailMap.AddColumn("Description", Localizer.GetString(StockUpdateCostDetailColumnStringId.Description, new object[] { }),
				DocumentAuditTrail.ColumnType.String);
			detailMap.AddColumn("OldCost", Localizer.GetString(StockUpdateCostDetailColumnStringId.OldCost, new object[] { }),
				DocumentAuditTrail.ColumnType.Cost);
			detailMap.AddColumn("NewCost", Localizer.GetString(StockUpdateCostDetailColumnStringId.NewCost, new object[] { }),
				DocumentAuditTrail.ColumnType.Cost);

			#endregion

			DocumentAuditTrail auditTrail = new DocumentAuditTrail(dbSetting, "UT");
			auditTrail.PostAuditLog(masterMap, detailMap, dbSetting, eventType);

			string logText = "";
			auditTrail.BuildAuditLog(masterMap, detailMap, eventType, ref logText);

			long docKey;

			// A deleted DataRow throws on reading its current values, so its DocKey comes from the
			// Original version.
			if(ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Deleted)
			{
				docKey = Convert.ToInt64(row["DocKey",DataRowVersion.Original]);
			}
			else
			{
				docKey = Convert.ToInt64(row["DocKey"]);
			}
			string displayText = "";
			if (eventType == EventType.AddNew)
			{
				displayText = Localizer.GetString(StockUpdateCostString.CreateNewStockUpdateCost, new object[] { myUserAuthentication.LoginUserID, row["DocNo"].ToString() });
				Activity.Log(myDBSetting, "UT", docKey, 0, displayText, logText);
			}
			else if (eventType == EventType.Update)
				{
					// An update that changed no audited column yields an empty log, and then no
					// activity entry is written.
					if (logText.Length > 0)
					{
						// Update and Delete show the Original DocNo, so an update that renumbers a
						// document is logged under its previous number. AddNew shows the current
						// number.
						displayText = Localizer.GetString(StockUpdateCostString.UpdatedStockUpdateCost, new object[] { myUserAuthentication.LoginUserID, row["DocNo", DataRowVersion.Original].ToString() });
						Activity.Log(myDBSetting, "UT", docKey, 0, displayText, logText);
					}
				}
			else if (eventType == EventType.Delete)
				{
					displayText = Localizer.GetString(StockUpdateCostString.DeletedStockUpdateCost, new object[] { myUserAuthentication.LoginUserID, row["DocNo", DataRowVersion.Original].ToString() });
					Activity.Log(myDBSetting, "UT", docKey, 0, displayText, logText);
				}
		}

		#endregion

		#region Report

		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, ReportOptionSettingFileName);
		}			

		protected virtual DataSet LoadDesignReportData()
		{
			return null;
		}

		protected virtual DataSet LoadReportData(long docKey)
		{
			return null;
		}

		/// <summary>
		/// Copies the first two loaded tables, keeping their names. The relation then looks them up
		/// by the names Master and Detail, so the loader must return tables with those names.
		/// createConstraints is false, so detail rows without a matching master do not raise
		/// errors.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{
			CYDETOR.TelroNex.Report.DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, "Stock Update Cost", "Stock Update Cost Master", "Stock Update Cost Detail");

			dataSet.Tables.Add(dsReportData.Tables[0].Copy());
			dataSet.Tables.Add(dsReportData.Tables[1].Copy());

			System.Data.DataRelation masterDetailRelation = new System.Data.DataRelation(
				"MasterDetailRelation",
				dataSet.Tables[StockUpdateCostCommand.MasterTableName].Columns["DocKey"],
				dataSet.Tables[StockUpdateCostCommand.DetailTableName].Columns["DocKey"], false);
			dataSet.Relations.Add(masterDetailRelation);

			dataSet.AddDefaultTables();
			return dataSet;
		}

		public object GetReportDesignerDataSource()
		{
			DataSet dsReportData = LoadDesignReportData();
			return PreparingReportDataSet(dsReportData);
		}

		public object GetReportDataSource(long docKey)
		{
			DataSet dsReportData = LoadReportData(docKey);
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Despite its plural key list, this overload builds the same single-document style data
		/// set, without option, group or summary tables.
		/// </summary>
		public object GetReportDataSource(string dockeys)
		{
			DataSet dsReportData = LoadDocumentListingReportData(dockeys);

			return PreparingReportDataSet(dsReportData);
		}
		
		public void PrintReport(SearchCriteria criteria)
		{
		}

		#endregion

		#region Report Document Listing

		/// <summary>
		/// Unlike PreparingReportDataSet, this finds tables by position, adds the report-option
		/// table and the group and sort columns, and appends four summary tables built from the
		/// same key list.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, string docKeys, StockUpdateCostReportingCriteria criteria, string dataName)
		{
			CYDETOR.TelroNex.Report.DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, dataName, "Stock Update Cost Master", "Stock Update Cost Detail");

			dataSet.Tables.Add(dsReportData.Tables[0].Copy());
			dataSet.Tables.Add(dsReportData.Tables[1].Copy());

			dataSet.Relations.Add("MasterDetailRelation", dataSet.Tables[0].Columns["DocKey"], dataSet.Tables[1].Columns["DocKey"], false);
			
			StockUpdateCostCommand.CreateReportOptionTable(criteria, dataSet);
			StockUpdateCostCommand.CreateGroupIDAndSortIDColumn(criteria, dataSet);
			
			// This local is the database table name used to build the summary SQL; inside this
			// method it hides the class constant of the same name.
			string MasterTableName = "UpdateCost";
			dataSet.Tables.Add(GetItemAnalysisSummaryTable(myDBSetting, docKeys, MasterTableName + "DTL"));
			dataSet.Tables.Add(GetDateAnalysisSummaryTable(myDBSetting, docKeys, MasterTableName, MasterTableName + "DTL"));
			dataSet.Tables.Add(GetMonthAnalysisSummaryTable(myDBSetting, docKeys, MasterTableName, MasterTableName + "DTL"));
			dataSet.Tables.Add(GetYearAnalysisSummaryTable(myDBSetting, docKeys, MasterTableName, MasterTableName + "DTL"));
			
			dataSet.AddDefaultTables();
			return dataSet;
		}

		/// <summary>
		/// Always adds exactly one row. A null criteria is replaced with a default
		/// StockUpdateCostReportingCriteria, so the row is still filled.
		/// </summary>
		public static void CreateReportOptionTable(StockUpdateCostReportingCriteria criteria, DataSet dsReport)
		{
			DataTable table = new DataTable("Report Option");
			table.Columns.Add("Criteria", typeof(string));
			table.Columns.Add("ShowCriteria", typeof(string));
			table.Columns.Add("GroupBy", typeof(string));
			table.Columns.Add("SortBy", typeof(string));
			table.Columns.Add("FromDate", typeof(DateTime));
			table.Columns.Add("ToDate", typeof(DateTime));
			table.Columns.Add("DocumentFilterTypeString", typeof(string));
			table.Columns.Add("CancelledStatus", typeof(string));

			if (criteria == null)
				criteria = new StockUpdateCostReportingCriteria();

			DataRow row = table.NewRow();
			row["Criteria"] = criteria.ReadableText;
			row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
			row["GroupBy"] = criteria.GroupBy;
			row["SortBy"] = criteria.SortBy;
			if (criteria.DateFilter.Type == FilterType.Range)
			{
				// An open range end, whether null or empty text, becomes DateTime.MinValue for
				// From or DateTime.MaxValue for To. A filter that is not a range gets that same
				// full span below.
				if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
					row["FromDate"] = DateTime.MinValue;
				else
					row["FromDate"] = (DateTime)criteria.DateFilter.From;

				if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
					row["ToDate"] = DateTime.MaxValue;
				else
					row["ToDate"] = (DateTime)criteria.DateFilter.To;
			}
			else
			{
				row["FromDate"] = DateTime.MinValue;
				row["ToDate"] = DateTime.MaxValue;
			}
			row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
			// Only All and Cancelled have their own text; any other value is shown as "Show
			// Uncancelled".
			if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
				row["CancelledStatus"] = "Show All";
			else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
				row["CancelledStatus"] = "Show Cancelled";
			else
				row["CancelledStatus"] = "Show Uncancelled";

			
			table.Rows.Add(row);

			dsReport.Tables.Add(table);
		}

		/// <summary>
		/// Adds five text columns to table 0. With a null criteria every row leaves them null, and
		/// a GroupBy other than Date, Month or Year leaves the group columns null.
		/// </summary>
		public static void CreateGroupIDAndSortIDColumn(StockUpdateCostReportingCriteria criteria, DataSet dsReport)
		{
			dsReport.Tables[0].Columns.Add("GroupID", typeof(string));
			dsReport.Tables[0].Columns.Add("GroupIDDisplay", typeof(string));
			dsReport.Tables[0].Columns.Add("GroupIDName", typeof(string));
			dsReport.Tables[0].Columns.Add("GroupIDDescription", typeof(string));
			dsReport.Tables[0].Columns.Add("SortID", typeof(string));

			foreach (DataRow row in dsReport.Tables[0].Rows)
			{
				if (criteria != null)
				{
					if (criteria.SortBy == ListingSortByOption.Date)
					{
						DateTime date = Convert.ToDateTime(row["DocDate"]);
						// yyyyMMdd makes text order match date order. Any sort choice other than
						// Date sorts by DocNo.
						string dateString = date.ToString("yyyyMMdd");
						row["SortID"] = dateString;
					}
					else
						row["SortID"] = row["DocNo"].ToString();

					if (criteria.GroupBy == ListingGroupByOption.Date)
					{
						DateTime basedDate = Convert.ToDateTime(row["DocDate"]);
						// GroupID uses year-first text so groups sort in date order, while
						// GroupIDDisplay shows day-first text.
						row["GroupID"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy/MM/dd");
						row["GroupIDDisplay"] = Convert.ToDateTime(row["DocDate"]).ToString("dd/MM/yyyy");
						row["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Date) + " :";
						row["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + basedDate.ToString("dd/MM/yyyy");
						row.EndEdit();
					}
					else if (criteria.GroupBy == ListingGroupByOption.Month)
					{
						DateTime date = Convert.ToDateTime(row["DocDate"]);
						// yyyyMM keeps month groups in calendar order; the display uses the month
						// name from NumberToMonth followed by the year.
						string monthString = date.ToString("yyyyMM");
						row["GroupID"] = monthString;
						row["GroupIDDisplay"] = Misc.Utils.NumberToMonth(date.Month) + " " + date.Year.ToString();
						row["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Month) + " :";
						row["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + Misc.Utils.NumberToMonth(date.Month) + " " + date.Year.ToString();
						row.EndEdit();
					}
					else if (criteria.GroupBy == ListingGroupByOption.Year)
					{
						DateTime date = Convert.ToDateTime(row["DocDate"]);
						row["GroupID"] = date.Year.ToString();
						row["GroupIDDisplay"] = row["GroupID"];
						row["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Year) + " :";
						row["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + date.Year.ToString();
						row.EndEdit();
					}
				}
			}
		}

		/// <summary>
		/// The keys travel as one string parameter that the database function LIST expands into
		/// rows. Inner joins to Item and ItemUOM drop detail lines with no matching item or
		/// ItemCode and UOM pair. OldCost and NewCost are summed per item, UOM, description and
		/// rate.
		/// </summary>
		private static DataTable GetItemAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string tableName)
		{
			string Sql = string.Format(
					"SELECT A.ItemCode, A.UOM, B.Description AS ItemDescription, C.Rate, SUM(A.OldCost) AS OldCost, SUM(A.NewCost) AS NewCost " +
					"FROM {0} A, Item B, ItemUOM C " +
					"WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.ItemCode=B.ItemCode AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM " +
					"Group By A.ItemCode, A.UOM, B.Description, C.Rate " +
					"ORDER BY A.ItemCode, A.UOM", tableName);

			DataTable DataTable = dbSetting.GetDataTable(Sql, false, new SqlParameter("@DocKeyList", docKeys));
			DataTable.TableName = "Item Code Analysis";
			return DataTable;
		}

		/// <summary>
		/// Each document's lines with a non-null ItemCode are summed first. The left join keeps
		/// documents without such lines, with null sums, and style 112 of convert renders the date
		/// as yyyymmdd text.
		/// </summary>
		private static DataTable GetDateAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			string Sql = string.Format(
					"SELECT convert(nvarchar(10),A.DocDate,112) AS Date, SUM(D.OldCost) AS OldCost, SUM(D.NewCost) AS NewCost " +
					"FROM {0} A LEFT OUTER JOIN " +
					"(SELECT B.DocKey, SUM(B.OldCost) AS OldCost, SUM(B.NewCost) AS NewCost " +
                    "FROM {1} B " +
                    "WHERE B.ItemCode IS NOT NULL " +
					"Group By B.DocKey) AS D " +
					"ON A.DocKey = D.DocKey " +
					"WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) " +
					"Group By A.DocDate ",
					masterTableName, detailTableName);

			DataTable DataTable = dbSetting.GetDataTable(Sql, false, new SqlParameter("@DocKeyList", docKeys));
			DataTable.TableName = "Analysis by Date";
			return DataTable;
		}

		/// <summary>
		/// The inner query sums per DocDate, and the outer query merges dates that share the
		/// month-name-and-year label.
		/// </summary>
		private static DataTable GetMonthAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			string Sql = string.Format(
					"SELECT E.Month, SUM(E.OldCost) AS OldCost, SUM(E.NewCost) AS NewCost " +
					"FROM ( " +
					"SELECT DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS Month, SUM(D.OldCost) AS OldCost, SUM(D.NewCost) AS NewCost " +
					"FROM {0} A LEFT OUTER JOIN " +
					"(SELECT B.DocKey, SUM(B.OldCost) AS OldCost, SUM(B.NewCost) AS NewCost " +
                    "FROM {1} B " +
                    "WHERE B.ItemCode IS NOT NULL " +
					"Group By B.DocKey) AS D " +
					"ON A.DocKey = D.DocKey " +
					"WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) " +
					"Group By A.DocDate " +
					") AS E Group By E.Month",
					masterTableName, detailTableName);

			DataTable DataTable = dbSetting.GetDataTable(Sql, false, new SqlParameter("@DocKeyList", docKeys));
			DataTable.TableName = "Analysis by Month";
			return DataTable;
		}

		/// <summary>
		/// Same two-step grouping as the month table, with the year number as the outer key.
		/// </summary>
		private static DataTable GetYearAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			string Sql = string.Format(
					"SELECT E.Year, SUM(E.OldCost) AS OldCost, SUM(E.NewCost) AS NewCost " +
					"FROM ( " +
					"SELECT Year(A.DocDate) AS Year, SUM(D.OldCost) AS OldCost, SUM(D.NewCost) AS NewCost " +
					"FROM {0} A LEFT OUTER JOIN " +
					"(SELECT B.DocKey, SUM(B.OldCost) AS OldCost, SUM(B.NewCost) AS NewCost " +
					"FROM {1} B " +
					"WHERE B.ItemCode IS NOT NULL " +
					"Group By B.DocKey) AS D " +
					"ON A.DocKey = D.DocKey " +
					"WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) " +
					"Group By A.DocDate " +
					" ) AS E Group By E.Year",
					masterTableName, detailTableName);

			DataTable DataTable = dbSetting.GetDataTable(Sql, false, new SqlParameter("@DocKeyList", docKeys));
			DataTable.TableName = "Analysis by Year";
			return DataTable;
		}

		/// <summary>
		/// Loads the listed documents and builds the full listing data set, with options, groups
		/// and summaries, under the listing report name.
		/// </summary>
		public object GetDocumentListingReportDataSource(string docKeys, StockUpdateCostReportingCriteria criteria)
		{
			DataSet dsReportData = LoadDocumentListingReportData(docKeys);

			return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, StockUpdateCostCommand.ListingStyleReportType);
		}	
		
		public object GetDocumentListingReportDesignerDataSource(StockUpdateCostReportingCriteria criteria)
		{
			DataSet ds = LoadDocumentListingReportDesignerData();

			// Each key is followed by ", ", so keys 7 and 9 become "7, 9, ", and this text goes to
			// the summary queries as @DocKeyList.
			string docKeys = "";
			foreach (System.Data.DataRow row in ds.Tables[MasterTableName].Rows)
			{
				docKeys += row["Dockey"] + ", ";
			}
			return PreparingDocumentListingReportDataSet(ds, docKeys, criteria, StockUpdateCostCommand.ListingStyleReportType);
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

		#region Email and Fax Report

		/// <summary>
		/// An unknown key returns an empty EmailAndFaxInfo. Otherwise the subject joins the
		/// localized "UT" type name, the DocNo and the DocDate formatted by this database's general
		/// setting. The attachment name is the type name and DocNo, made filename-safe.
		/// </summary>
		public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
		{
			string Sql = "Select A.Description, A.DocNo, A.DocDate From UpdateCost A WHERE A.DocKey = ?";
			DataRow row = dbSetting.GetFirstDataRow(Sql, new object[] { docKey });

			if (row == null) return new EmailAndFaxInfo();
			
			EmailAndFaxInfo emailInfo  = new EmailAndFaxInfo()
			{
				Subject = string.Format("{0} {1}, dated {2}",
						TelroNex.Document.DocumentType.ToLocalizedString("UT"),
						row["DocNo"].ToString(),
						CYDETOR.TelroNex.Settings.GeneralSetting.
							GetOrCreate(dbSetting).FormatDate(Convert.ToDateTime(row["DocDate"])))
			};

			string filename = string.Format("{0} {1}",
				TelroNex.Document.DocumentType.ToLocalizedString("UT"),
				row["DocNo"].ToString());
			emailInfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(filename);
			return emailInfo;
		}

		#endregion
	}
}
