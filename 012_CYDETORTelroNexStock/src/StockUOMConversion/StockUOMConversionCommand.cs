/*
 * Builds, loads and reports on stock UOM conversion documents, which are held as a DataSet with a
 * Master header row, Detail lines and a ShadowMaster copy of the header. Create builds a
 * StockUOMConversionCommandSQL for SQL servers and fills the shared settings, so loading, saving
 * and searching go through that instance; in this class those virtual methods return null, -1 or
 * 0, or do nothing. AddNew, View, Edit and the temp-document loader each add the ShadowMaster
 * table before wrapping the DataSet in a StockUOMConversion. Saving support posts each line as a
 * pair of stock costing entries and writes audit and activity logs. Report methods copy the loaded
 * master and detail tables into a DocumentReportDataSet related on DocKey; listing reports also
 * add option, group/sort and analysis summary tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Misc;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
	/// <summary>
	/// Every setting field is filled by Create after construction, and the constructor is internal,
	/// so outside callers get a working command only through Create.
	/// </summary>
	public class StockUOMConversionCommand
	{
		#region Public Constants
		public const string DocumentStyleReportType = "Stock UOM Conversion Document";		
		/// <summary>
		/// Passed as the data name of the listing report dataset by both listing data-source
		/// methods.
		/// </summary>
		public const string ListingStyleReportType = "Stock UOM Conversion Listing";
		#endregion		

		#region Report Option Setting
		/// <summary>
		/// User-setting file that the constructor reads myReportOption from and SaveReportOption
		/// writes back to.
		/// </summary>
		protected const string ReportOptionSettingFileName = "StockIssueReportOption.setting";	
		#endregion

		#region Table Name Definition
		/// <summary>
		/// Master holds the document header; the code reads row 0 as the document throughout.
		/// </summary>
		internal const string MasterTableName = "Master";
		/// <summary>
		/// Copy of the Master table, added once per loaded DataSet by CreateShadowMasterTable.
		/// </summary>
		internal const string ShadowMasterTableName = "ShadowMaster";
		internal const string DetailTableName = "Detail";
		#endregion 

		#region SQL Constants
		// SQL for loading existing document & new document
		protected const string LoadMasterDataSQL =
			"SELECT * "
			+ "FROM UOMCONV "
			+ "WHERE DocKey=@DocKey"
			;

		/// <summary>
		/// The left join keeps lines whose ItemCode has no Item row, giving them a null Description
		/// rather than dropping them.
		/// </summary>
		protected const string LoadDetailDataSQL =
			"SELECT A.*, B.Description "
			+ "FROM UOMCONVDTL A LEFT OUTER JOIN Item B ON (A.ItemCode=B.ItemCode) "
			+ "WHERE A.DocKey=@DocKey "
			+ "ORDER BY Seq"
			;
		
		// SQL for viewing/editing existing document
		protected const string LoadMasterDataByDocNoSQL =
			"SELECT * "
			+ "FROM UOMCONV "
			+ "WHERE DocNo=@DocNo"
			;

		/// <summary>
		/// Same line query as above, reached through the header's DocNo because the detail table
		/// stores only DocKey.
		/// </summary>
		protected const string LoadDetailDataByDocNoSQL =
			"SELECT A.*, C.Description "
			+ "FROM UOMCONVDTL A LEFT OUTER JOIN Item C ON (A.ItemCode=C.ItemCode), UOMCONV B "
			+ "WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo "
			+ "ORDER BY A.Seq"
			;
		
		// SQL for saving document
		protected const string SaveMasterDataSQL =
			"SELECT * "
			+ "FROM UOMCONV"
			;

		protected const string SaveDetailDataSQL =
			"SELECT * "
			+ "FROM UOMCONVDTL"
			;

		// SQL for deleting document
		protected const string DeleteMasterDataSQL =
			"DELETE FROM UOMCONV WHERE DocKey=@DocKey"
			;

		/// <summary>
		/// Detail rows are matched on the same DocKey as the header delete.
		/// </summary>
		protected const string DeleteDetailDataSQL =
			"DELETE FROM UOMCONVDTL WHERE DocKey=@DocKey"
			;

		// SQL for searching records for BGridView
		protected const string LoadAllMasterDataSQL =
			"SELECT {0} "
			+ "FROM UOMCONV {1}"
			;

		/// <summary>
		/// The join yields one row per detail line, so DISTINCT collapses them back to one row per
		/// header; {0} is the column list.
		/// </summary>
		protected const string LoadSearchMasterDataSQL =
			"SELECT DISTINCT {0} "
			+ "FROM UOMCONV A, UOMCONVDTL B "
			+ "WHERE (A.DocKey=B.DocKey)"
			;

		/// <summary>
		/// Header-only form for searches that need no detail columns, so no DISTINCT is required.
		/// </summary>
		protected const string LoadSearchMasterDataOnlySQL =
			"SELECT {0} "
			+ "FROM UOMCONV A"



			;

		//SQL for Get Stock UOM Conversion Rate
		protected const string LoadItemUOMSQL = 
			"Select Rate from ITEMUOM Where ItemCode=@ItemCode AND UOM=@UOM";
		/* Design Report (For Document Designer) */ 
		protected const string LoadDesignReportMasterDataSQL =
			"SELECT TOP 5 * "
			+ "FROM vStockUOMConversion "
			+ "ORDER BY DocKey"
			;

		/// <summary>
		/// Limits detail rows to the same five DocKeys the master designer query returns, so every
		/// detail row has its header.
		/// </summary>
		protected const string LoadDesignReportDetailDataSQL =
			"SELECT * "
			+ "FROM vStockUOMConversionDetail "
			+ "WHERE DocKey IN (SELECT TOP 5 DocKey FROM vStockUOMConversion ORDER BY DocKey) "
			+ "ORDER BY DocKey, Seq";
		/* End Of Design Report */

		/* Document Report */
		protected const string LoadReportMasterDataSQL =
			"SELECT * "
			+ "FROM vStockUOMConversion "
			+ "WHERE DocKey=@DocKey"
			;

		protected const string LoadReportDetailDataSQL =
			"SELECT * "
			+ "FROM vStockUOMConversionDetail "
			+ "WHERE DocKey=@DocKey "
			+ "ORDER BY Seq";		
		/* End Of Document Report */

		// SQL for Basic Search

		protected const string BasicSearchSQL =
			" SELECT {0} "
			+ "FROM UOMCONV "
			+ "WHERE DocKey In "
			+ "(SELECT DISTINCT UOMCONV.DocKey "
			+ "FROM UOMCONV INNER JOIN UOMCONVDTL ON UOMCONV.DocKey = UOMCONVDTL.DocKey "
			+ "WHERE {1})";

		//SQL for Document Listing Report
		protected const string LoadDocumentListingReportMasterDataSQL =
			"SELECT * "
			+ "FROM vStockUOMConversion "
			+ "WHERE DocKey IN ({0}) "
			;

		/// <summary>
		/// {0} takes a comma-separated DocKey list placed into the text with string.Format.
		/// </summary>
		protected const string LoadDocumentListingReportDetailDataSQL =
			"SELECT * "
			+ "FROM vStockUOMConversionDetail "
			+ "WHERE DocKey IN ({0}) "
			+ "ORDER BY Seq";

		/// <summary>
		/// Designer preview for the listing uses the first 100 documents by DocKey.
		/// </summary>
		protected const string LoadDesignDocumentListingReportMasterDataSQL =
			"SELECT TOP 100 * "
			+ "FROM vStockUOMConversion "
			+ "ORDER BY DocKey"
			;

		/// <summary>
		/// Detail rows are restricted to the same 100 DocKeys as the master designer query.
		/// </summary>
		protected const string LoadDesignDocumentListingReportDetailDataSQL =
			"SELECT * "
			+ "FROM vStockUOMConversionDetail "
			+ "WHERE DocKey IN (SELECT TOP 100 DocKey FROM vStockUOMConversion ORDER BY DocKey) "
			+ "ORDER BY DocKey, Seq";
		//End SQL for Document Listing

		//SQL for Document Style Report
		protected const string DocumentStyleReportingBasicSearchSQL =
			" SELECT DISTINCT {0} "
			+ "FROM UOMCONV "
			+ "LEFT OUTER JOIN UOMCONVDTL ON (UOMCONV.DocKey=UOMCONVDTL.DocKey) "
			+ "WHERE {1}";
		#endregion SQL Constants

		#region Members
		/// <summary>
		/// These settings objects are all bound to myDBSetting by Create.
		/// </summary>
		protected internal StockHelper myHelper;		
		protected internal DBSetting myDBSetting;
		protected internal DBRegistry myDBReg;

		/// <summary>
		/// Cache of header rows; UpdateAllMaster and DeleteAllMaster change it only when it has a
		/// primary key.
		/// </summary>
		protected DataTable myDataTableAllMaster;
		protected DataTable myDataTableUOMRate;
		internal TelroNex.Common.FiscalYear myFiscalYear;
		internal TelroNex.Settings.GeneralSetting myGeneralSetting;
		protected TelroNex.Authentication.UserAuthentication myUserAuthentication;

		/// <summary>
		/// Never null once the constructor finishes, because a failed load falls back to a new
		/// default option.
		/// </summary>
		BasicReportOption myReportOption;
		#endregion

		#region Factory Method		
		
		/// <summary>
		/// A missing or unreadable setting file is swallowed here, and so is a file holding another
		/// type, whose cast throws inside the try.
		/// </summary>
		internal StockUOMConversionCommand()
		{
			myDataTableAllMaster = new DataTable();
			try{
				myReportOption = (BasicReportOption) TelroNex.PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
			}
			catch
			{}
			if (myReportOption == null)
				myReportOption = new BasicReportOption();
		}

		/// <summary>
		/// The login check runs before any command is built. Fields are set after construction
		/// because the constructor takes no DBSetting.
		/// </summary>
		public static StockUOMConversionCommand Create(DBSetting dbSetting)
		{
			TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
			StockUOMConversionCommand cmd = null;

			switch(dbSetting.ServerType)
			{
				// Only the SQL server type gets a command; any other type goes to the
				// not-supported call.
				case DBServerType.SQL: cmd = new StockUOMConversionCommandSQL();   break;
				// IMPORTANT: if there is new DBMS, insert the case here
				default: dbSetting.ThrowServerTypeNotSupportedException(); break;
			}

			cmd.myDBSetting = dbSetting;
			cmd.myDBReg = DBRegistry.Create(dbSetting);
			cmd.myHelper = StockHelper.Create(dbSetting);
			cmd.myFiscalYear = TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
			cmd.myGeneralSetting = TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
			cmd.myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			return cmd;
		}

		/// <summary>
		/// One instance shared by every command of this type, created on the first read of
		/// DataSetUpdate.
		/// </summary>
		static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate = null;

		public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
		{
			get 
			{ 
				if (myDataSetUpdate == null)
					myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
				return myDataSetUpdate; 
			}
		}
		#endregion

		#region Properties
		public BasicReportOption ReportOption
		{
			get { return myReportOption; }
		}
		
		// read me only! don't write me
		public DataTable DataTableAllMaster
		{
			get { return myDataTableAllMaster; }
		}
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
		public DBRegistry DBReg
		{
			get{return myDBReg;}
		}
		public TelroNex.Settings.GeneralSetting GeneralSetting
		{
			get { return myGeneralSetting; }
		}
        
		#endregion

		#region SQL Methods
        // SQL-wrapper	
		protected virtual DataSet LoadData(long docKey)
		{
			// AddNew, View and Edit index the returned DataSet's Master table directly, so they
			// need a DataSet with that table; AddNew passes -1 to get the tables with no header
			// row.
			return null;
		}

		protected virtual DataSet LoadData(string docNo)
		{
			return null;
		}

		/// <summary>
		/// A negative result means no document; the ViewFirst/Last/Next/Prev wrappers return null
		/// in that case.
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

		protected internal virtual void SaveData(StockUOMConversion stockUOMConversion)
		{

		}

		protected virtual void DeleteData(long docKey)
		{
		}

		public virtual void DocumentListingBasicSearch(StockUOMConversionReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		public virtual void AdvanceSearch(AdvancedStockUOMConversionCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		public virtual void BasicSearch(StockUOMConversionCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{

		}

		// Update by passing different datatable
		protected void UpdateAllMaster(DataTable sourceTable)
		{
			// do nothing if no PK!
			if (myDataTableAllMaster.PrimaryKey.Length == 0)
				return;

			// Looks the cached row up by primary key using the source row's DocKey. For example,
			// DocKey 7 not yet cached gives null, so a new detached row is filled and then added.
			DataRow row = myDataTableAllMaster.Rows.Find(sourceTable.Rows[0]["DocKey"]);
			if (row == null)
				row = myDataTableAllMaster.NewRow();

			// Copies only columns present in both tables; cache columns missing from the source
			// keep their old values.
			foreach(DataColumn column in row.Table.Columns)
			{
				int idx = sourceTable.Columns.IndexOf(column.ColumnName);
				if (idx >= 0)
					row[column] = sourceTable.Rows[0][idx];
			}
			row.EndEdit();
			// A row from NewRow stays Detached until added, which tells a new row apart from an
			// updated one.
			if (row.RowState == DataRowState.Detached)
				myDataTableAllMaster.Rows.Add(row);
		}

		// Update from operation
		protected void DeleteAllMaster(Int64 [] docKeys)
		{
			// do nothing if no PK!
			if (myDataTableAllMaster.PrimaryKey.Length == 0)
				return;

			foreach(Int64 docKey in docKeys)
			{
				DataRow row = myDataTableAllMaster.Rows.Find(docKey);
				if (row != null)
					row.Delete();
			}
		}

		/// <summary>
		/// Base rate lookup returns 0 for any item and UOM.
		/// </summary>
		public virtual decimal GetUOMRate (string myItemCode,string myUOM)
		{
			return 0;
		}

		#region DocumentInfo Table
		public virtual void SaveDocumentInfoTable(DataTable table)
		{
		}

		public virtual DataTable GetDocumentInfoTable(Int64[] docKeys)
		{
			return null;
		}
		#endregion
		#endregion SQL methods

		#region Shared Load/Save Document
		/// <summary>
		/// Copy brings both schema and rows, so the shadow holds the header as loaded; the name
		/// check keeps a second call from adding a duplicate.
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
		#endregion Shared Load/Save

		#region Temporary Document

		/// <summary>
		/// Returns null when no temp document of type "UC" exists for the key. A header still in
		/// Added state has never been saved, so it reopens as New; any other state reopens as Edit.
		/// </summary>
		public StockUOMConversion LoadFromTempDocument(long docKey)
		{
			DataSet ds = TelroNex.Common.TempDocument.Create(myDBSetting).Load("UC", docKey);
			if (ds == null)
				return null;			
			CreateShadowMasterTable(ds);			
			StockUOMConversionAction action;
			if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
				action = StockUOMConversionAction.New;
			else 
				action = StockUOMConversionAction.Edit;

			return new StockUOMConversion (this, ds, action);
		}

		/// <summary>
		/// Stores the whole document DataSet under its DocKey with the "UC" type, DocNo,
		/// description and the given reason.
		/// </summary>
		public void SaveToTempDocument(StockUOMConversion document, string saveReason)
		{
			TelroNex.Common.TempDocument.Create(myDBSetting).Save(document.DocKey, "UC", document.DocNo, saveReason, 
				document.Description, document.myDataSet);
		}
		#endregion Temporary Document

		#region Perform Shared Operations		
		/// <summary>
		/// Loads the empty tables, fills and adds one header row, then creates the shadow so that
		/// it already contains the new header, and finally runs the script's OnNewDocument hook
		/// with the new document.
		/// </summary>
		public StockUOMConversion AddNew()
		{			
			DataSet ds = LoadData(-1);
			DataRow row = ds.Tables[MasterTableName].NewRow();
			InitNewMasterRow(row);
			ds.Tables[MasterTableName].Rows.Add(row);
			CreateShadowMasterTable(ds);
			StockUOMConversion document = new StockUOMConversion(this, ds, StockUOMConversionAction.New);
			StockUOMConversionEventArgs argument = new StockUOMConversionEventArgs(document);
			// The parameter type array picks the OnNewDocument overload that takes
			// StockUOMConversionEventArgs.
			document.ScriptObject.RunMethod("OnNewDocument", new Type[] {argument.GetType()}, new object[] {argument});
			return document;
		}

		/// <summary>
		/// DocKey comes from incrementing the registry's global unique key, so each new document
		/// gets a fresh key even before it is saved. DocNo holds the "&lt;&lt;New&gt;&gt;"
		/// placeholder, and user and timestamp fields start empty or at DateTime.MinValue.
		/// </summary>
		private void InitNewMasterRow(DataRow row)
		{
			DBRegistry reg = DBRegistry.Create(myDBSetting);
			row["DocKey"] = reg.IncOne(new GlobalUniqueKey());
			row["PrintCount"] = 0;
			row["Cancelled"] = Convert.BooleanToText(false);
			row["CanSync"] = Convert.BooleanToText(true);
			row["DocNo"] = "<<New>>";
			row["DocDate"] = Application.SystemDate;
			row["LastUpdate"] = -1;			
			row["LastModifiedUserID"] = "";
			row["LastModified"] = DateTime.MinValue;
			row["CreatedUserID"] = "";			
			row["CreatedTimeStamp"] = System.DateTime.MinValue;
			row.EndEdit();
		}
		
		/// <summary>
		/// Opens the document read-only; returns null when no header row was loaded.
		/// </summary>
		public StockUOMConversion View(long docKey)
		{
			DataSet newDataSet = LoadData(docKey);
			return InternalView(newDataSet);
		}
		public StockUOMConversion View(string docNo)
		{
			DataSet newDataSet = LoadData(docNo);
			return InternalView(newDataSet);
		}

		/// <summary>
		/// Fetches the key first and then loads it in full; the Last/Next/Prev variants below work
		/// the same way with their own lookups.
		/// </summary>
		public StockUOMConversion ViewFirst()
		{
			long docKey = LoadFirst();
			if (docKey < 0)
				return null;
			return View(docKey);
		}

		public StockUOMConversion ViewLast()
		{
			long docKey = LoadLast();
			if (docKey < 0)
				return null;
			return View(docKey);
		}

		public StockUOMConversion ViewNext(string docNo)
		{
			long docKey = LoadNext(docNo);
			if (docKey < 0)
				return null;
			return View(docKey);
		}

		public StockUOMConversion ViewPrev(string docNo)
		{
			long docKey = LoadPrev(docNo);
			if (docKey < 0)
				return null;
			return View(docKey);
		}	

		/// <summary>
		/// An empty Master table means the key or number did not match, so null is returned and no
		/// shadow is made.
		/// </summary>
		private StockUOMConversion InternalView(DataSet newDataSet)
		{
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
				return null;
			CreateShadowMasterTable(newDataSet);
			return new StockUOMConversion(this, newDataSet, StockUOMConversionAction.View);
		}

		public StockUOMConversion Edit(long docKey)
		{
			DataSet newDataSet = LoadData(docKey);
			return InternalEdit(newDataSet);
		}

		public StockUOMConversion Edit(string docNo)
		{
			DataSet newDataSet = LoadData(docNo);
			return InternalEdit(newDataSet);
		}

		/// <summary>
		/// The fiscal-year date check on DocDate runs before the shadow table and edit document are
		/// created.
		/// </summary>
		private StockUOMConversion InternalEdit(DataSet newDataSet)
		{
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
				return null;
			DateTime myDocDate = Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
			myFiscalYear.CheckTransactionDate(myDocDate, "StockUOMConversion", myDBSetting);
			CreateShadowMasterTable(newDataSet);
			return new StockUOMConversion(this, newDataSet, StockUOMConversionAction.Edit);
		}
		
		/// <summary>
		/// Returns -1 when no header has this DocNo.
		/// </summary>
		private long GetDocKeyByDocNo(string docNo)
		{
			object docKey = myDBSetting.ExecuteScalar("SELECT DocKey FROM UOMConv WHERE DocNo=?", docNo);
			if (docKey == null)
				return -1;
			return Convert.ToInt64(docKey);
		}

		public void Delete(long docKey)
		{
			DeleteData(docKey);
		}

		public void Delete(string docNo)
		{
			// When the number is not found, -1 is passed on to DeleteData.
			long docKey = GetDocKeyByDocNo(docNo);			
			DeleteData(docKey);
		}

		/// <summary>
		/// Loads the document in View mode and lets the document perform the cancel; false means
		/// only that no document was found.
		/// </summary>
		public bool CancelDocument(long docKey, string userID)
		{
			var document =this.View(docKey);
			if (document != null)
			{
				document.CancelDocument(userID);
				return true;
			}
			return false;
		}

		public bool CancelDocument(string docNo, string userID)
		{
			var document =this.View(docNo);
			if (document != null)
			{
				document.CancelDocument(userID);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Mirrors CancelDocument, calling the document's uncancel instead.
		/// </summary>
		public bool UncancelDocument(long docKey, string userID)
		{
			var document =this.View(docKey);
			if (document != null)
			{
				document.UncancelDocument(userID);
				return true;
			}
			return false;
		}

		public bool UncancelDocument(string docNo, string userID)
		{
			var document =this.View(docNo);
			if (document != null)
			{
				document.UncancelDocument(userID);
				return true;
			}
			return false;
		}

		public virtual int InquireAllMaster(string columnSQL, bool hasYearMonth)
		{
			return 0;
		}

		public virtual int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
		{
			return 0;
		}

		/// <summary>
		/// Posts each detail line as two costing entries only when DocDate is on or after the
		/// fiscal year's actual data start date and the document is not cancelled; otherwise any
		/// existing "UC" costing entries for the document are removed.
		/// </summary>
		protected void PostToStockCosting(DataSet ds, DBSetting newDBSetting)
		{
			DataRow document = ds.Tables[MasterTableName].Rows[0];
			DataTable table = ds.Tables[DetailTableName];
			DateTime docDate = Convert.ToDateTime(document["DocDate"]);
			long docKey = Convert.ToInt64(document["DocKey"]);
			if (docDate >= myFiscalYear.ActualDataStartDate && Convert.TextToBoolean(document["Cancelled"]) == false)
			{
				StockTrans trans = new StockTrans(newDBSetting, "UC", docKey);
				foreach(DataRow row in table.Rows)
				{
					trans.Add(Convert.ToInt64(row["DtlKey"]), row["ItemCode"].ToString(), 
						row["FromUOM"].ToString(), 
						row["Location"].ToString(), 
						row["BatchNo"],
						row["ProjNo"], row["DeptNo"],
						docDate, 
						-Convert.ToDecimal(row["FromQty"]), //qty
						0.0m,  //unitcost
						0);
					// Incoming entry keyed by InDtlKey, with ToQty positive in ToUOM and the
					// negated DtlKey as its last argument; both entries pass 0 as unit cost.
					trans.Add(Convert.ToInt64(row["InDtlKey"]), row["ItemCode"].ToString(), 
						row["ToUOM"].ToString(),	
						row["Location"].ToString(),	
						row["BatchNo"],
						row["ProjNo"], row["DeptNo"],
						docDate, 
						Convert.ToDecimal(row["ToQty"]),
						0.0m,  //unitcost
						-Convert.ToInt64(row["DtlKey"]));
				}				
				// The trans object gathers every line's pairs and is added to stock costing in a
				// single call.
				StockCosting.Create(newDBSetting).Add(trans);				
			}
			else
			{
				DeleteFromStockCosting(docKey, newDBSetting);
			}
		}

		protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
		{
			StockCosting.Create(newDBSetting).Remove("UC", docKey);
		}

		/// <summary>
		/// Describes which header and line columns the audit trail tracks, posts the audit log,
		/// then builds the same changes as text for the activity log.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
		{
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
			AuditColumnMap masterColumnMap = new AuditColumnMap(Localizer.GetString(StockUOMConversionColumnStringId.StockUOMConversion), ds.Tables[MasterTableName]);
			masterColumnMap.AddColumn("DocNo", Localizer.GetString(StockUOMConversionColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.Varchar);
			masterColumnMap.AddColumn("DocDate", Localizer.GetString(StockUOMConversionColumnStringId.Date), DocumentAuditTrail.ColumnType.Date);
			masterColumnMap.AddColumn("Description", Localizer.GetString(StockUOMConversionColumnStringId.Description), DocumentAuditTrail.ColumnType.Varchar);


			AuditColumnMap newDetailColumnMap = new AuditColumnMap(Localizer.GetString(StockUOMConversionDetailColumnStringId.Detail), ds.Tables[DetailTableName]);
			newDetailColumnMap.AddColumn("ItemCode", Localizer.GetString(StockUOMConversionDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.Varchar, true);
			newDetailColumnMap.AddColumn("FromUOM", Localizer.GetString(StockUOMConversionDetailColumnStringId.FromUOM), DocumentAuditTrail.ColumnType.Varchar);
			newDetailColumnMap.AddColumn("FromQty", Localizer.GetString(StockUOMConversionDetailColumnStringId.FromQuantity), DocumentAuditTrail.ColumnType.Quantity);
			newDetailColumnMap.AddColumn("ToUOM", Localizer.GetString(StockUOMConversionDetailColumnStringId.ToUOM), DocumentAuditTrail.ColumnType.Varchar);
			newDetailColumnMap.AddColumn("ToQty", Localizer.GetString(StockUOMConversionDetailColumnStringId.ToQuantity), DocumentAuditTrail.ColumnType.Quantity);			
			newDetailColumnMap.AddColumn("Location", Localizer.GetString(StockUOMConversionDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.Varchar);
			newDetailColumnMap.AddColumn("BatchNo", Localizer.GetString(StockUOMConversionDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.Varchar);
			newDetailColumnMap.AddColumn("ProjNo", Localizer.GetString(StockUOMConversionDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.Varchar);
			newDetailColumnMap.AddColumn("DeptNo", Localizer.GetString(StockUOMConversionDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.Varchar);
					
			DocumentAuditTrail da = new DocumentAuditTrail(dbSetting, "UC");
			da.PostAuditLog(masterColumnMap, newDetailColumnMap, dbSetting, eventType);
			string auditLog = "";
			da.BuildAuditLog(masterColumnMap, newDetailColumnMap, eventType, ref auditLog);

			long docKey;
			// A deleted row exposes no current values, so DocKey is read from the Original
			// version.
			if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Deleted)
				docKey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
			else
				docKey = Convert.ToInt64(masterRow["DocKey"]);

			string activityLog = "";
			if (eventType == AuditTrail.EventType.Insert)
			{
				activityLog = Localizer.GetString(StockUOMConversionString.CreateNewStockUOMConversion, myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
				Activity.Log(myDBSetting, "UC", docKey, 0, activityLog, auditLog);
			}
			else if (eventType == AuditTrail.EventType.Update)
			{
				// Update writes an activity entry only when the audit text is non-empty, so a save
				// with no tracked changes logs nothing.
				if (auditLog.Length > 0)
				{
					// Original DocNo is used so the entry names the number the document had before
					// this save.
					activityLog = Localizer.GetString(StockUOMConversionString.UpdatedStockUOMConversion, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
					Activity.Log(myDBSetting, "UC", docKey, 0, activityLog, auditLog);
				}
			}
			else if (eventType == AuditTrail.EventType.Delete)
			{
				activityLog = Localizer.GetString(StockUOMConversionString.DeletedStockUOMConversion, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
				Activity.Log(myDBSetting, "UC", docKey, 0, activityLog, auditLog);
			}
		}			
		#endregion
				
		#region Report option
		/// <summary>
		/// Persists the current report options to the same file the constructor loads.
		/// </summary>
		public void SaveReportOption()
		{			
			TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, ReportOptionSettingFileName);
		}
		#endregion

		#region Document Designer
		protected virtual DataSet LoadDesignReportData()
		{
			return null;
		}

		#endregion

		#region Document Report

		protected virtual DataSet LoadReportData(long docKey)
		{
			return null;
		}

		/// <summary>
		/// Copies loaded tables 0 and 1 by position, but the relation finds them by the Master and
		/// Detail names, so the loaded tables must carry those names. The relation is built without
		/// constraints, so detail rows without a header do not throw.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{
			DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, "Stock UOM Conversion", "Stock UOM Conversion Master", "Stock UOM Conversion Detail");
			ds.Tables.Add(dsReportData.Tables[0].Copy());
			ds.Tables.Add(dsReportData.Tables[1].Copy());
			DataRelation relation = new DataRelation("MasterDetailRelation", ds.Tables[MasterTableName].Columns["DocKey"], ds.Tables[DetailTableName].Columns["DocKey"], false);
			ds.Relations.Add(relation);
			ds.AddDefaultTables();
			return ds;
		}

		/// <summary>
		/// Builds the designer data through the same preparation as a printed document.
		/// </summary>
		public object GetReportDesignerDataSource()
		{
			DataSet reportdata = LoadDesignReportData();
			return PreparingReportDataSet(reportdata);
		}

		public object GetReportDataSource(long docKey)
		{			
			DataSet reportdata = LoadReportData(docKey);
			return PreparingReportDataSet(reportdata);			
		}
        #endregion

		#region Document Style Reporting
		/// <summary>
		/// Loads the listing data for a DocKey list but prepares it in document layout, without the
		/// listing extras.
		/// </summary>
		public object GetReportDataSource(string dockeys)
		{
			DataSet reportdata = LoadDocumentListingReportData(dockeys);
			return PreparingReportDataSet(reportdata);			
		}

		public void PrintReport(SearchCriteria criteria)
		{
		}
		#endregion

		#region Document Listing		
		/// <summary>
		/// Adds tables in order: master and detail copies, the relation, the option table,
		/// group/sort columns on the master, then the four summaries over UOMConv and UOMConvDTL
		/// for the given keys.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, string docKeys, StockUOMConversionReportingCriteria criteria, string dataName)
		{
			DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Stock UOM Conversion Master", "Stock UOM Conversion Detail");					
			reportDataSet.Tables.Add(dsReportData.Tables[0].Copy());
			reportDataSet.Tables.Add(dsReportData.Tables[1].Copy());
			reportDataSet.Relations.Add("MasterDetailRelation", reportDataSet.Tables[0].Columns["DocKey"], reportDataSet.Tables[1].Columns["DocKey"], false);

			CreateReportOptionTable(criteria, reportDataSet);
			CreateGroupIDAndSortIDColumn(criteria, reportDataSet);

			string doctype = "UOMConv";
			reportDataSet.Tables.Add(GetItemAnalysisSummaryTable(myDBSetting, docKeys, doctype + "DTL"));
			reportDataSet.Tables.Add(GetDateAnalysisSummaryTable(myDBSetting, docKeys, doctype, doctype + "DTL"));
			reportDataSet.Tables.Add(GetMonthAnalysisSummaryTable(myDBSetting, docKeys, doctype, doctype + "DTL"));
			reportDataSet.Tables.Add(GetYearAnalysisSummaryTable(myDBSetting, docKeys, doctype, doctype + "DTL"));			
			
			reportDataSet.AddDefaultTables();
			return reportDataSet;
		}
		
		/// <summary>
		/// Always adds a table with exactly one row; null criteria give default values grouping and
		/// sorting by date. Each readable criteria line is followed by a newline, including the
		/// last.
		/// </summary>
		public static void CreateReportOptionTable(StockUOMConversionReportingCriteria criteria, DataSet dsReport)
		{
			DataTable table = new DataTable("Report Option");
			table.Columns.Add("Criteria", typeof(string));
			table.Columns.Add("ShowCriteria", typeof(string));
			table.Columns.Add("GroupBy", typeof(string));
			table.Columns.Add("SortBy", typeof(string));

			if (criteria != null)
			{
				DataRow row = table.NewRow();
				string strCriteria = "";
				foreach(string strText in criteria.ReadableTextArray)
				{
					strCriteria += strText + "\n";
				}

				row["Criteria"] = strCriteria;
				row["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
				row["GroupBy"] = criteria.GroupBy;
				row["SortBy"] = criteria.SortBy;
				table.Rows.Add(row);
			}
			else
			{
				DataRow row = table.NewRow();
				row["Criteria"] = "Default criteria";
				row["ShowCriteria"] = "Yes";
				row["GroupBy"] = "Date";
				row["SortBy"] = "Date";
				table.Rows.Add(row);
			}
			dsReport.Tables.Add(table);
		}

		/// <summary>
		/// Adds five columns to table 0 and fills them per row; with null criteria they all stay
		/// null. A GroupBy other than Date, Month or Year leaves the group columns null while
		/// SortID is still set.
		/// </summary>
		public static void CreateGroupIDAndSortIDColumn(StockUOMConversionReportingCriteria criteria, DataSet dsReport)
		{
			dsReport.Tables[0].Columns.Add("GroupID", typeof(string));
			dsReport.Tables[0].Columns.Add("GroupIDDisplay", typeof(string));
			dsReport.Tables[0].Columns.Add("GroupIDName", typeof(string));
			dsReport.Tables[0].Columns.Add("GroupIDDescription", typeof(string));
			dsReport.Tables[0].Columns.Add("SortID", typeof(string));

			foreach(DataRow row in dsReport.Tables[0].Rows)
			{
				if (criteria != null)
				{
					if (criteria.SortBy == ListingSortByOption.Date)
					{
						DateTime date = Convert.ToDateTime(row["DocDate"]);
						// Zero-padded year, month and day digits, so comparing SortID strings
						// orders rows by date.
						string docDate = date.ToString("yyyyMMdd");
						row["SortID"] = docDate;
					}
					else
					{
						row["SortID"] = row["DocNo"].ToString();
					}

					if (criteria.GroupBy == ListingGroupByOption.Date)
					{
						DateTime date = Convert.ToDateTime(row["DocDate"]);
						// GroupID uses year-first text so it sorts by date, while GroupIDDisplay
						// is the day-first form shown to users.
						row["GroupID"] =  Convert.ToDateTime(row["DocDate"]).ToString("yyyy/MM/dd");
						row["GroupIDDisplay"] =  Convert.ToDateTime(row["DocDate"]).ToString("dd/MM/yyyy");
						row["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Date) + " :";
						row["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + date.ToString("dd/MM/yyyy");
						row.EndEdit();
					}
					else if (criteria.GroupBy == ListingGroupByOption.Month)
					{
						DateTime date = Convert.ToDateTime(row["DocDate"]);
						// Year then month digits, so GroupID sorts in calendar order while the
						// display uses the month name.
						string docDate = date.ToString("yyyyMM");
						row["GroupID"] = docDate;
						row["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(date.Month) + " " + date.Year.ToString();
						row["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Month) + " :";
						row["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + CYDETOR.Misc.Utils.NumberToMonth(date.Month) + " " + date.Year.ToString();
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
		/// The inner joins to Item and to ItemUOM for both UOMs drop any line whose item or either
		/// UOM has no row there. Quantities are summed per item, from-UOM and to-UOM, alongside
		/// both rates; docKeys goes in as one string parameter.
		/// </summary>
		public static DataTable GetItemAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string tableName)
		{			
			string sql = 
					string.Format("SELECT A.ItemCode, A.FromUOM, A.ToUOM, B.Description AS ItemDescription, C.Rate AS FromUOMRate, D.Rate AS ToUOMRate, " +
					"SUM(A.FromQty) AS FromQty, SUM(A.ToQty) AS ToQty "
					+ "FROM {0} A, Item B, ItemUOM C, ItemUOM D "
					+ "WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) "
					+ "AND A.ItemCode=B.ItemCode "
					+ "AND A.ItemCode=C.ItemCode AND A.FromUOM=C.UOM "
					+ "AND A.ItemCode=D.ItemCode AND A.ToUOM=D.UOM "
					+ "Group By A.ItemCode, A.FromUOM, A.ToUOM, B.Description, C.Rate, D.Rate "
					+ "ORDER BY A.ItemCode, A.FromUOM", tableName);					
			DataTable dataTable = dbSetting.GetDataTable(sql, false, new SqlParameter("@DocKeyList", docKeys));
			dataTable.TableName = "Item Code Analysis";
			return dataTable;
			
		}

		/// <summary>
		/// Totals each document's item lines first, then left-joins them onto the headers, so a
		/// document without item lines still yields its date with null sums. Style 112 formats the
		/// date as digits only.
		/// </summary>
		public static DataTable GetDateAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{			
			string sql = string.Format("SELECT convert(nvarchar(10),A.DocDate,112) AS Date, "
				+ "SUM(D.FromQty) AS FromQty, SUM(D.ToQty) AS ToQty "
				+ "FROM {0} A LEFT OUTER JOIN "
				+ "(SELECT B.DocKey, SUM(B.FromQty) AS FromQty, SUM(B.ToQty) AS ToQty "
				+ "FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D "
				+ "ON A.DocKey = D.DocKey "
				+ "WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) "
				+ "Group By A.DocDate "					
				, masterTableName
				, detailTableName
				);

			DataTable dataTable = dbSetting.GetDataTable(sql, false, new SqlParameter("@DocKeyList", docKeys));
			dataTable.TableName = "Analysis by Date";
			return dataTable;			
		}

		/// <summary>
		/// Groups by month name plus year text, so documents in the same month of different years
		/// stay apart; the query sets no order.
		/// </summary>
		public static DataTable GetMonthAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			string sql = string.Format("SELECT DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS Month, "
				+ "SUM(D.FromQty) AS FromQty, SUM(D.ToQty) AS ToQty "
				+ "FROM {0} A LEFT OUTER JOIN "
				+ "(SELECT B.DocKey, SUM(B.FromQty) AS FromQty, SUM(B.ToQty) AS ToQty "
				+ "FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D "
				+ "ON A.DocKey = D.DocKey "
				+ "WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) "
				+ "Group By DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4))"
				, masterTableName
				, detailTableName
				);

			DataTable dataTable = dbSetting.GetDataTable(sql, false, new SqlParameter("@DocKeyList", docKeys));
			dataTable.TableName = "Analysis by Month";
			return dataTable;			
		}

		/// <summary>
		/// Same per-document totals as the date summary, grouped by calendar year.
		/// </summary>
		public static DataTable GetYearAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			string sql = string.Format("SELECT Year(A.DocDate) AS Year, "
				+ "SUM(D.FromQty) AS FromQty, SUM(D.ToQty) AS ToQty "
				+ "FROM {0} A LEFT OUTER JOIN "
				+ "(SELECT B.DocKey, SUM(B.FromQty) AS FromQty, SUM(B.ToQty) AS ToQty "
				+ "FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D "
				+ "ON A.DocKey = D.DocKey "
				+ "WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) "					
				+ "Group By Year(A.DocDate)"
				, masterTableName
				, detailTableName
				);

			DataTable dataTable = dbSetting.GetDataTable(sql, false, new SqlParameter("@DocKeyList", docKeys));			
			dataTable.TableName = "Analysis by Year";
			return dataTable;
		}

		/// <summary>
		/// docKeys feeds both the listing query and the four summary queries.
		/// </summary>
		public object GetDocumentListingReportDataSource(string docKeys, StockUOMConversionReportingCriteria criteria)
		{
			DataSet reportdata = LoadDocumentListingReportData(docKeys);
			return PreparingDocumentListingReportDataSet(reportdata, docKeys, criteria, ListingStyleReportType);
		}

		/// <summary>
		/// Builds the key list from the designer's master rows, each followed by a comma and space;
		/// keys 3 and 5 give "3, 5, ".
		/// </summary>
		public object GetDocumentListingReportDesignerDataSource(StockUOMConversionReportingCriteria criteria)
		{
			DataSet reportdata = LoadDocumentListingReportDesignerData();
		    String docKeys = "";
            foreach (DataRow row in reportdata.Tables[MasterTableName].Rows)
            {
                docKeys += row["Dockey"] + ", ";
            }

            return PreparingDocumentListingReportDataSet(reportdata, docKeys, criteria, ListingStyleReportType);
		}	

		protected virtual DataSet LoadDocumentListingReportData(string docKeys)
		{
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportDesignerData()
		{
			return null;
		}

        /// <summary>
        /// An unknown key returns an empty info object. Otherwise the subject is the localized "UC"
        /// type, DocNo and formatted DocDate, and the attachment name is type plus DocNo made into
        /// a valid file name.
        /// </summary>
        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            string sql = "Select A.DocNo, A.DocDate From UOMConv A WHERE A.DocKey = ?";

            DataRow row = dbSetting.GetFirstDataRow(sql, docKey);
            if (row == null)
                return new EmailAndFaxInfo();

            EmailAndFaxInfo info = new EmailAndFaxInfo()
            {
                Subject = string.Format("{0} {1}, dated {2}",
                    DocumentType.ToLocalizedString("UC"),
                    row["DocNo"].ToString(),
                    TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(Convert.ToDateTime(row["DocDate"]))),
                                     
            };
            string referenceFile = string.Format("{0} {1}", DocumentType.ToLocalizedString("UC"), row["DocNo"].ToString());
            info.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(referenceFile);
            return info;
        }

		#endregion
	}
}
