/*
 * Builds and manages stock issue documents: a database-specific subclass loads the DataSets, and
 * this class wraps them in StockIssue objects in New, Edit or View mode. Create checks the login,
 * picks the SQL subclass by server type and injects the shared settings. The virtual Load, Save,
 * Delete and search methods here return null, -1 or 0, or do nothing, until the subclass provides
 * them. Each method that builds a StockIssue first adds a "ShadowMaster" copy of the master table.
 * Protected helpers post stock costing, serial numbers, audit logs and a project reallocation
 * journal entry, and static helpers build the extra tables used by listing reports.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
	#region StockIssueCommand

	/// <summary>
	/// Base command for stock issue documents; instances come from Create, which returns the SQL
	/// subclass with its settings already filled in.
	/// </summary>
	public class StockIssueCommand
	{
		#region Constructor

		/// <summary>
		/// Only the factory and subclasses can construct this, so the settings fields assigned in
		/// Create are still null while the constructor runs. Only the report option and the empty
		/// all-master table are set here.
		/// </summary>
		internal StockIssueCommand()
        {
            myDataTableAllMaster = new DataTable();

            try
            {
                // A failed load or a stored setting of another type throws here; the empty catch
                // treats that like a missing setting, and the null check below falls back to a
                // default option.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
            }
            catch
            {
            }

            if (myReportOption == null)
                myReportOption = new BasicReportOption();

        }

        #endregion

		/// <summary>
		/// Checks the login, instantiates the subclass for the server type, then wires in the
		/// per-database services that the rest of the class reads through its my* fields.
		/// </summary>
		public static StockIssueCommand Create(DBSetting dbSetting)
		{
			// Runs the login check before any object is built, so an unauthenticated caller gets
			// nothing back.
			Authentication.UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
			
			StockIssueCommand stockIssueCMD = null;
			// SQL2000 is the only server type that yields a command here; every other type goes to
			// ThrowServerTypeNotSupportedException.
			if(dbSetting.ServerType == DBServerType.SQL2000)
				stockIssueCMD = new StockIssueCommandSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException(); 
            
            // These assignments happen after construction, so methods such as AddNew (myDBReg) and
            // InternalEdit (myFiscalYear) work only on instances that came from Create.
            stockIssueCMD.myDBSetting = dbSetting;
			stockIssueCMD.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			stockIssueCMD.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			stockIssueCMD.myHelper = StockHelper.Create(dbSetting);
			stockIssueCMD.myDBReg = DBRegistry.Create(dbSetting);
			stockIssueCMD.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
			stockIssueCMD.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);

            return stockIssueCMD;
		}

		#region DataSetUpdate

        /// <summary>
        /// Created lazily on first access and then shared by every command instance through the
        /// static field, not one per database.
        /// </summary>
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
            get { return myDBReg; }
        }

		public GeneralSetting GeneralSetting
		{
			get{ return myGeneralSetting; }
		}    
		
        #endregion		
		
        #region Load, Delete, Save

		/// <summary>
		/// The base returns null, but AddNew, View and Edit read tables from the result, so the
		/// subclass has to supply it. AddNew calls it with -1 and uses only the master table's
		/// schema, adding its own row.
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
		/// A negative key means "no document"; ViewFirst, ViewLast, ViewNext and ViewPrev return
		/// null for any value below zero, so -1 here produces no navigation.
		/// </summary>
		protected virtual long LoadFirst()
		{
			return -1;
		}

		protected virtual long LoadLast()
		{
			return -1;
		}

		/// <summary>
		/// Receives the DocNo of the current document; the key of the neighbouring document comes
		/// back, or -1 when there is none.
		/// </summary>
		protected virtual long LoadNext(string docNo)
		{
			return -1;
		}

		protected virtual long LoadPrev(string docNo)
		{
			return -1;
		}

		/// <summary>
		/// The base does nothing; saving happens only in an overriding subclass.
		/// </summary>
		protected internal virtual void SaveData(StockIssue stockIssue)
		{
		}

		protected virtual void DeleteData(long docKey)
		{

		}
		
        #endregion        

		/// <summary>
		/// The base implementation leaves resultDataTable untouched.
		/// </summary>
		public virtual void DocumentListingBasicSearch(StockIssueReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{ }

		public virtual void AdvanceSearch(AdvancedStockIssueCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{ }

		public virtual void BasicSearch(StockIssueCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{ }


		public virtual void SaveDocumentInfoTable(DataTable table)
		{ }


        /// <summary>
        /// The base returns null for any key list.
        /// </summary>
        public virtual DataTable GetDocumentInfoTable(long[] docKeys)
        {
            return null;
        }
		/// <summary>
		/// Copies the master table, schema and rows, under the name ShadowMaster. The copy is added
		/// only when no table of that name exists, so calling this again on the same DataSet
		/// changes nothing; adding a second table with the same name would throw.
		/// </summary>
		private void CreateShadowMasterTable(DataSet ds)
		{
			if (ds.Tables.IndexOf(ShadowMasterTableName) < 0)
			{
				DataTable oMasterTable = ds.Tables[MasterTableName].Copy();
				oMasterTable.TableName = ShadowMasterTableName;
				ds.Tables.Add(oMasterTable);
			}
		}
        
        #region LoadFromTempDocument

		/// <summary>
		/// Rebuilds a document from its temp copy under the "SI" type, or returns null when no temp
		/// data exists. Unlike View and Edit, it runs no fiscal year check and no script.
		/// </summary>
		public StockIssue LoadFromTempDocument(long docKey)
		{
			TempDocument tempDocument = TempDocument.Create(myDBSetting);
			DataSet ds = tempDocument.Load("SI", docKey);
			if (ds == null)
				return null;

			CreateShadowMasterTable(ds);

			StockIssueAction oPurchaseAction;
			// A master row still in Added state was never written to ISS, so the document reopens
			// as New; any other state reopens it for editing.
			if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
				oPurchaseAction = StockIssueAction.New;
			else
				oPurchaseAction = StockIssueAction.Edit;

			return new StockIssue(this, ds, oPurchaseAction);
		}
		
        #endregion		
		
        #region SaveToTempDocument

		/// <summary>
		/// Stores the whole DataSet under the document's key with the "SI" type, so
		/// LoadFromTempDocument can restore the row states along with the values.
		/// </summary>
		public void SaveToTempDocument(StockIssue document, string saveReason)
		{
			TempDocument tempDocument = TempDocument.Create(myDBSetting);
			tempDocument.Save(document.DocKey, "SI", (string)document.DocNo, saveReason, (string)document.Description, document.myDataSet);
		}

        #endregion

        #region AddNew	

		/// <summary>
		/// Gets an empty DataSet from the loader, fills in a default master row, and only then
		/// makes the shadow copy, so the shadow table also holds the new row. The OnNewDocument
		/// script runs last and can change the document before it is returned.
		/// </summary>
		public StockIssue AddNew()
		{
			DataSet ds = LoadData(-1);
			DataRow row = ds.Tables[MasterTableName].NewRow();

			InitNewMasterRow(row);
			ds.Tables[MasterTableName].Rows.Add(row);
			CreateShadowMasterTable(ds);

            StockIssue doc = new StockIssue(this, ds, StockIssueAction.New);
            StockIssueEventArgs args = new StockIssueEventArgs(doc);
            // Calls the script method with StockIssueEventArgs as its one parameter, so that
            // script can adjust defaults before the caller sees the document.
            doc.ScriptObject.RunMethod("OnNewDocument", new Type[] { args.GetType() }, new object[] { args });

            return doc;
		}

        /// <summary>
        /// Sets the defaults of an unsaved master row inside BeginEdit/EndEdit so the changes apply
        /// as one edit. DocKey comes from the registry counter. DocNo holds the
        /// "&lt;&lt;New&gt;&gt;" placeholder, and the audit fields hold -1, empty strings or
        /// DateTime.MinValue.
        /// </summary>
        private void InitNewMasterRow(DataRow row)
        {
            row.BeginEdit();
            // Guid is filled only when the table has that column, so a schema without it still
            // works.
            if (row.Table.Columns.Contains("Guid"))
                row["Guid"] = Guid.NewGuid();
            row["DocKey"] = myDBReg.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["PrintCount"] = 0;
            row["Cancelled"] = Convert.BooleanToText(false);
            row["CanSync"] = Convert.BooleanToText(true);
            row["DocNo"] = "<<New>>";
            row["DocDate"] = Application.SystemDate;
            row["LastUpdate"] = -1;
            row["LastModifiedUserID"] = "";
            row["LastModified"] = DateTime.MinValue;
            row["CreatedUserID"] = "";
            row["CreatedTimeStamp"] = DateTime.MinValue;

            // Starts from the last saved description in the registry and trims it to the column's
            // MaxLength. For example, a limit of 40 and a 55-character text keep the first 40
            // characters. A MaxLength of -1 means no limit and skips the trim.
            string description = myDBReg.GetString(new TelroNex.RegistryID.LastSavedDescriptionID.StockIssueDescriptionID());
            int maxLength = row.Table.Columns["Description"].MaxLength;
            if (maxLength >= 0 && description.Length > maxLength)
                description = description.Substring(0, maxLength);
            row["Description"] = description;
            // The reallocation flag defaults to the registry setting;
            // PostReallocatePurchaseByProject later reads it to decide whether to post a journal
            // entry.
            row["ReallocatePurchaseByProject"] = Convert.BooleanToText(myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.ReallocatePurchaseByProject()));
            row.EndEdit();
        }

        #endregion

        #region View

		/// <summary>
		/// Loads by key and opens read-only; null when no master row exists.
		/// </summary>
		public StockIssue View(long docKey)
		{
			DataSet ds = LoadData(docKey);
			return InternalView(ds);
		}

		public StockIssue View(string docNo)
		{
			DataSet ds = LoadData(docNo);
			return InternalView(ds);
		}

		/// <summary>
		/// Two steps: the loader first returns a key, then View loads the whole document.
		/// </summary>
		public StockIssue ViewFirst()
		{
			long docKey = LoadFirst();
			if (docKey < 0) return null;
			return View(docKey);
		}

		public StockIssue ViewLast()
		{
			long docKey = LoadLast();
			if (docKey < 0) return null;
			return View(docKey);
		}

		public StockIssue ViewNext(string docNo)
		{
			long docKey = LoadNext(docNo);
			if (docKey < 0) return null;
			return View(docKey);
		}

		public StockIssue ViewPrev(string docNo)
		{
			long docKey = LoadPrev(docNo);
			if (docKey < 0) return null;
			return View(docKey);
		}

		/// <summary>
		/// An empty master table means the key or number matched nothing, so null is returned and
		/// no shadow table is added.
		/// </summary>
		private StockIssue InternalView(DataSet newDataSet)
		{
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
				return null;

			CreateShadowMasterTable(newDataSet);
			return new StockIssue(this, newDataSet, StockIssueAction.View);
		}
		
        #endregion

        #region Edit
	
		public StockIssue Edit(long docKey)
		{
			DataSet ds = LoadData(docKey);
			return InternalEdit(ds);
		}

		public StockIssue Edit(string docNo)
		{
			DataSet ds = LoadData(docNo);
			return InternalEdit(ds);
		}

		/// <summary>
		/// Like InternalView, but first passes the stored DocDate to the fiscal year check.
		/// Whatever that check does for the date happens before a shadow table or document exists.
		/// </summary>
		private StockIssue InternalEdit(DataSet newDataSet)
		{
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
				return null;

			DateTime docDate = Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
			myFiscalYear.CheckTransactionDate(docDate, "StockIssue", myDBSetting);

			CreateShadowMasterTable(newDataSet);
			return new StockIssue(this, newDataSet, StockIssueAction.Edit);
		}

        #endregion

        /// <summary>
        /// ExecuteScalar gives null when no row matches, which becomes -1, the same "not found"
        /// value the navigation loaders use.
        /// </summary>
        private long GetDocKeyByDocNo(string docNo)
        {
            string SQL = "SELECT DocKey FROM ISS WHERE DocNo=?";
            object value = myDBSetting.ExecuteScalar(SQL, new object[] { docNo });
            if (value == null)
                return -1;
            else
                return Convert.ToInt64(value);
        }

        #region Delete

		public void Delete(long docKey)
		{
			DeleteData(docKey);
		}

		/// <summary>
		/// Resolves the number to a key first; an unknown number reaches DeleteData as -1.
		/// </summary>
		public void Delete(string docNo)
		{
			long docKey = GetDocKeyByDocNo(docNo);
			DeleteData(docKey);
		}

		#endregion
 
        #region CancelDocument

		/// <summary>
		/// Loads the document in View mode and lets the document do the cancelling. The result is
		/// false only when no document matches; exceptions from the cancel itself propagate.
		/// </summary>
		public bool CancelDocument(long docKey, string userID)
		{
			StockIssue oEditStockIssue = View(docKey);
			if (oEditStockIssue != null)
			{
                oEditStockIssue.CancelDocument(userID);
				return true;
			}
			else
				return false;
		}

        public bool CancelDocument(string docNo, string userID)
        {
            StockIssue oEditStockIssue = View(docNo);
            if (oEditStockIssue != null)
            {
                oEditStockIssue.CancelDocument(userID);
                return true;
            }
            else
                return false;
        }
		
        #endregion
        
        #region UncancelDocument

		/// <summary>
		/// Same flow as CancelDocument, but reverses the cancellation.
		/// </summary>
		public bool UncancelDocument(long docKey, string userID)
		{
			StockIssue oEditStockIssue = View(docKey);
			if (oEditStockIssue != null)
			{
                oEditStockIssue.UncancelDocument(userID);
				return true;
			}
			else
				return false;
		}

        public bool UncancelDocument(string docNo, string userID)
        {
            StockIssue oEditStockIssue = View(docNo);
            if (oEditStockIssue != null)
            {
                oEditStockIssue.UncancelDocument(userID);
                return true;
            }
            else
                return false;
        }
		
        #endregion

        #region SaveSerialNo

		/// <summary>
		/// Writes serial numbers for every detail row, one helper call per row with the whole
		/// serial table. It does nothing when either table has no rows or when the master is
		/// cancelled. DataTable.Rows counts rows marked Deleted as well.
		/// </summary>
		protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
		{
			DataTable details = ds.Tables[DetailTableName];
			DataTable serialNo = ds.Tables[SerialNoTableName];

			if (details.Rows.Count == 0) return;
			if (serialNo.Rows.Count == 0) return;

			if (Convert.TextToBoolean(ds.Tables[MasterTableName].Rows[0]["Cancelled"]))
				return;

			TelroNex.SerialNumber2.SerialNumberHelper helper = new TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "SI");
			foreach(DataRow detailRow in details.Rows)
				helper.SaveSerialNo(ds.Tables[MasterTableName].Rows[0], detailRow, serialNo);
		}
		
        #endregion		

        #region CancelUncancelSerialNo

		/// <summary>
		/// Unlike SaveSerialNo it skips no cancelled documents; the caller passes the cancelled
		/// state, and the helper applies it to each detail row's serials.
		/// </summary>
		protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
		{
			DataTable details = ds.Tables[DetailTableName];
			DataTable serialNo = ds.Tables[SerialNoTableName];

			if (details.Rows.Count == 0) return;
			if (serialNo.Rows.Count == 0) return;

			TelroNex.SerialNumber2.SerialNumberHelper helper = new TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "SI");
			foreach (DataRow detailRow in details.Rows)
				helper.CancellationSN(detailRow, serialNo, isCancelled);
		}
		
        #endregion		

        #region DeleteSerialNo

		/// <summary>
		/// Passes the document key and the master's current Cancelled flag to the helper for each
		/// detail row. It stops early on an empty detail or serial table.
		/// </summary>
		protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
		{
			DataTable details = ds.Tables[DetailTableName];
			DataTable serialNo = ds.Tables[SerialNoTableName];

			if (details.Rows.Count == 0) return;
			if (serialNo.Rows.Count == 0) return;

			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
			bool cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);

			TelroNex.SerialNumber2.SerialNumberHelper helper = new TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "SI");
			long docKey = Convert.ToInt64(masterRow["DocKey"]);
			foreach (DataRow detailRow in details.Rows)
				helper.DeleteSN(docKey, detailRow, serialNo, cancelled, true);
		}
		
        #endregion

        #region InquireAllMaster
		/// <summary>
		/// The base returns 0 and does not touch DataTableAllMaster.
		/// </summary>
		public virtual int InquireAllMaster(string columnSQL, bool hasYearMonth)
		{
			return 0;
		}

		public virtual int SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
		{
			return 0;
		}
		#endregion

		#region PostToStockCosting

		/// <summary>
		/// Posts the detail lines as one costing transaction when DocDate is on or after the fiscal
		/// year's ActualDataStartDate and the document is not cancelled. Otherwise it removes this
		/// document's costing entries, so a cancelled or back-dated document leaves none behind.
		/// </summary>
		protected void PostToStockCosting(DataSet ds, DBSetting newDBSetting)
		{
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
			DataTable detailTable = ds.Tables[DetailTableName];

			DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
			long docKey = Convert.ToInt64(masterRow["DocKey"]);

			if ((docDate >= myFiscalYear.ActualDataStartDate) && (!Convert.TextToBoolean(masterRow["Cancelled"])))
			{
				bool EnableMultiUOM = LicenseControl.ModuleControl.GetOrCreate(newDBSetting).ModuleController.AdvancedMultiUOM.Enable;
				StockTrans stockTrans = new StockTrans(newDBSetting, "SI", docKey);
				// Takes only current, non-deleted rows that have an item code, in Seq order.
				DataRow[] rows = detailTable.Select("ItemCode IS NOT NULL", "Seq", DataViewRowState.CurrentRows);
				foreach (DataRow dtlRow in rows)
				{
					decimal qty = Convert.ToDecimal(dtlRow["Qty"]);
					string itemCode = dtlRow["ItemCode"].ToString();
					string UOM = dtlRow["UOM"].ToString();

					// Without the multi-UOM module, quantities are posted in the base UOM. For
					// example, Qty 3 in a UOM with rate 12 becomes 36 in the base UOM after
					// rounding. A rate of 0 leaves the original UOM and quantity unchanged.
					if (!EnableMultiUOM)
					{
						CYDETOR.TelroNex.Stock.StockHelper oHelper = CYDETOR.TelroNex.Stock.StockHelper.Create(newDBSetting);
						decimal oRate = oHelper.GetItemUOMRate(itemCode, UOM);
						if (oRate != 0)
						{
							UOM = oHelper.GetBaseUOM(dtlRow["ItemCode"].ToString());
							qty = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(qty * oRate);
						}
					}

					// The quantity is added as a negative value, and the two trailing arguments
					// are passed as zero.
					stockTrans.Add(Convert.ToInt64(dtlRow["DtlKey"]), 
								   itemCode,
								   UOM,
								   dtlRow["Location"].ToString(),
								   dtlRow["BatchNo"],
								   dtlRow["ProjNo"],
								   dtlRow["DeptNo"],
								   docDate,
								   -qty,
								   0, 0);
				}
				// All lines go to stock costing in one Add call after the loop.
				StockCosting.Create(newDBSetting).Add(stockTrans);
			}
			else
				DeleteFromStockCosting(docKey, newDBSetting);
		}
		
        #endregion

        #region DeleteFromStockCosting

		/// <summary>
		/// Removes every costing entry recorded for this "SI" document key.
		/// </summary>
		protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
		{
			StockCosting.Create(newDBSetting).Remove("SI", docKey);
		}
		
        #endregion

        #region PostAuditLog
		
        /// <summary>
        /// Builds captioned column maps for the master and detail tables, writes the audit trail,
        /// and then logs one activity message for New, Edit or Delete. BuildAuditLog fills fields
        /// with the changed-field text that goes into the activity entry.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            AuditColumnMap masterColumnMap = new AuditColumnMap(Localizer.GetString(StockIssueColumnStringId.StockIssue), ds.Tables[MasterTableName]);
            masterColumnMap.AddColumn("DocNo", Localizer.GetString(StockIssueColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String);
            masterColumnMap.AddColumn("DocDate", Localizer.GetString(StockIssueColumnStringId.Date), DocumentAuditTrail.ColumnType.Date);
            masterColumnMap.AddColumn("Description", Localizer.GetString(StockIssueColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            masterColumnMap.AddColumn("RefDocNo", Localizer.GetString(StockIssueColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);

            // Remark captions come from the document's remark name settings when they exist;
            // otherwise the default localized Remark1 to Remark4 captions are used.
            RemarkNameEntity entity = RemarkName.Create(dbSetting).GetRemarkName("SI");
            if (entity == null)
            {
                masterColumnMap.AddColumn("Remark1", Localizer.GetString(StockIssueColumnStringId.Remark1), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark2", Localizer.GetString(StockIssueColumnStringId.Remark2), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark3", Localizer.GetString(StockIssueColumnStringId.Remark3), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark4", Localizer.GetString(StockIssueColumnStringId.Remark4), DocumentAuditTrail.ColumnType.String);
            }
            else
            {
                masterColumnMap.AddColumn("Remark1", entity.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark2", entity.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark3", entity.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark4", entity.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);
            }

            AuditColumnMap oDetailColumnMap = new AuditColumnMap(Localizer.GetString(StockIssueDetailColumnStringId.Detail), ds.Tables[DetailTableName]);
            oDetailColumnMap.AddColumn("ItemCode", Localizer.GetString(StockIssueDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
            oDetailColumnMap.AddColumn("UOM", Localizer.GetString(StockIssueDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            oDetailColumnMap.AddColumn("Description", Localizer.GetString(StockIssueDetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            oDetailColumnMap.AddColumn("Location", Localizer.GetString(StockIssueDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
            oDetailColumnMap.AddColumn("BatchNo", Localizer.GetString(StockIssueDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
            oDetailColumnMap.AddColumn("ProjNo", Localizer.GetString(StockIssueDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            oDetailColumnMap.AddColumn("DeptNo", Localizer.GetString(StockIssueDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            oDetailColumnMap.AddColumn("Qty", Localizer.GetString(StockIssueDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            oDetailColumnMap.AddColumn("UnitCost", Localizer.GetString(StockIssueDetailColumnStringId.UnitCost), DocumentAuditTrail.ColumnType.Cost);
            oDetailColumnMap.AddColumn("SerialNoList", Localizer.GetString(StockIssueDetailColumnStringId.SerialNoList), DocumentAuditTrail.ColumnType.String);
            oDetailColumnMap.AddColumn("Numbering", Localizer.GetString(StockIssueDetailColumnStringId.Numbering), DocumentAuditTrail.ColumnType.String);

            DocumentAuditTrail audit = new DocumentAuditTrail(dbSetting, "SI");
            audit.PostAuditLog(masterColumnMap, oDetailColumnMap, dbSetting, eventType);

            string fields = "";
            audit.BuildAuditLog(masterColumnMap, oDetailColumnMap, eventType, ref fields);

            long dockey;
            // The current values of a deleted row cannot be read (ADO.NET throws), so a deleted
            // master takes DocKey from the Original version.
            if (masterRow.RowState == DataRowState.Deleted) dockey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            else dockey = Convert.ToInt64(masterRow["DocKey"]);

            string msg = "";
            if (eventType == AuditTrail.EventType.New)
            {
                msg = Localizer.GetString(StockIssueString.CreateNewStockIssue,
                                            myUserAuthentication.LoginUserID,
                                            masterRow["DocNo"].ToString());
                Activity.Log(myDBSetting, "SI", dockey, 0, msg, fields);
            }
            else if (eventType == AuditTrail.EventType.Edit)
            {
                // An edit is logged only when BuildAuditLog reported changed fields, so saving
                // without changes adds no activity entry.
                if (fields.Length > 0)
                {
                    // Uses the Original DocNo so the message shows the number the document had
                    // before this edit.
                    msg = Localizer.GetString(StockIssueString.UpdatedStockIssue,
                                                myUserAuthentication.LoginUserID,
                                                masterRow["DocNo", DataRowVersion.Original].ToString());
                    Activity.Log(myDBSetting, "SI", dockey, 0, msg, fields);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                msg = Localizer.GetString(StockIssueString.DeletedStockIssue,
                                             myUserAuthentication.LoginUserID,
                                             masterRow["DocNo", DataRowVersion.Original].ToString());
                Activity.Log(myDBSetting, "SI", dockey, 0, msg, fields);
            }
        }
		
        #endregion		
		
        #region UpdateStockUOMConv

		/// <summary>
		/// When a UOMConv row linked by FromDocKey still carries a different DocNo, it is updated
		/// to the document's current number. With no linked row, or with matching numbers, nothing
		/// is written.
		/// </summary>
		protected void UpdateStockUOMConv(StockIssue doc)
		{
			object oResult = myDBSetting.ExecuteScalar("SELECT FromDocNo FROM UOMConv WHERE FromDocKey = ?",new object[]{doc.DocKey});
			if(oResult != null && oResult.ToString() != (string)doc.DocNo)
			{
				string SQL = "UPDATE UOMConv SET FromDocNo = ? WHERE FromDocKey = ?";
				myDBSetting.ExecuteNonQuery(SQL, new object[] { (string)doc.DocNo, doc.DocKey });
			}
		}
		#endregion

		#region .PostReallocatePurchaseByProject
		/// <summary>
		/// Keeps the reallocation journal entry in step with the document. A change in the
		/// Cancelled state only cancels or uncancels the existing entry. With the flag on and
		/// qualifying lines present, the entry is created or rebuilt. In every other case an
		/// existing entry is deleted and its key cleared.
		/// </summary>
		protected void PostReallocatePurchaseByProject(DataSet ds, DBSetting newDBSetting)
		{
			DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
			string username = masterRow["LastModifiedUserID"].ToString();
			long JEDocKey = Convert.ToInt64(masterRow["ReallocatePurchaseByProjectJEDocKey"]);
			// Only a Modified row has an Original version to compare; for a new row this check is
			// skipped.
			if (masterRow.RowState == DataRowState.Modified)
			{
				bool cancelledOld = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
				bool cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);

				// A pure cancel or uncancel returns here without rebuilding the entry's lines,
				// even if other fields also changed.
				if (cancelledOld != cancelled)
				{
					JournalEntryCommand jeCmd = JournalEntryCommand.Create(newDBSetting);
					jeCmd.AllowNotBalanceByProjectDepartment = true;

					if (cancelled)
						jeCmd.CancelDocument(JEDocKey, username);
					else
						jeCmd.UncancelDocument(JEDocKey, username);

					return;
				}
			}

			if (Convert.TextToBoolean(masterRow["ReallocatePurchaseByProject"]))
			{
				// Qualifying lines have an item, a non-zero SubTotal, and a project or a
				// department to move the amount from.
				DataRow[] rows = ds.Tables[DetailTableName].Select("(ItemCode IS NOT NULL) AND (SubTotal <> 0) AND (ProjNo IS NOT NULL OR DeptNo IS NOT NULL)");
				if (rows.Length > 0)
				{
					//Add or change JE
					JournalEntryCommand jeCmd = JournalEntryCommand.Create(newDBSetting);
					// Each pair of lines balances in total, but one side sits on the line's
					// project or department and the other on the master's project, so the entry
					// does not balance per project or department.
					jeCmd.AllowNotBalanceByProjectDepartment = true;

					// A null result from Edit is treated as "no existing entry", and a new one is
					// created. Its key is written back to the master row, so the master must still
					// be saved afterwards to keep the link.
					CYDETOR.TelroNex.GL.JournalEntry.JournalEntry je = jeCmd.Edit(JEDocKey);
					if (je == null)
					{
						je = jeCmd.AddNew();
						if (je == null)
							throw new AppException(Localizer.GetString(StockIssueStringId.ErrorMessage_UnableCreateJE));

						masterRow["ReallocatePurchaseByProjectJEDocKey"] = je.DocKey;
					}

					je.Description = Localizer.GetString(StockIssueString.PostFromStockIssue, masterRow["DocNo"].ToString());
					je.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
					// Clears the existing lines so the entry is rebuilt from the current details
					// and does not accumulate lines across saves.
					je.ClearDetails();
					foreach (DataRow dr in rows)
					{
						// The account starts as the default purchase account and is replaced by
						// the item group's PurchaseCode only when the item has a group and that
						// code is non-empty.
						string accNo = DefaultAccountSetting.GetOrCreate(myDBSetting).PurchaseAccNo;
						ItemRecord itemRecord = CommonRecordUtils.GetItem(myDBSetting, dr["ItemCode"].ToString(), dr["UOM"].ToString());
						if (itemRecord.ItemGroup.Length > 0)
						{
							ItemGroupRecord itemGroupRecord = CommonRecordUtils.GetItemGroup(myDBSetting, itemRecord.ItemGroup);
							if (itemGroupRecord.PurchaseCode.Length > 0)
								accNo = itemGroupRecord.PurchaseCode;
						}
						JournalEntryDetail jed;

						jed = je.AddDetail();
						jed.AccNo = accNo;
						jed.ProjNo = Convert.ToDBString(dr["ProjNo"]);
						jed.DeptNo = Convert.ToDBString(dr["DeptNo"]);

						// A positive SubTotal debits the line's project and credits the master's
						// project; a negative one swaps sides. For example, 150 gives DR 150 then
						// CR 150, and -20 gives CR 20 then DR 20.
						decimal subtotal = Convert.ToDecimal(dr["SubTotal"]);
						if (subtotal > 0)
							jed.DR = subtotal;
						else
							jed.CR = -subtotal;

						jed.Description = Convert.ToDBString(dr["Description"]);
						jed.RefNo2 = Convert.ToDBString(masterRow["DocNo"]);
						jed.TaxType = DBNull.Value;

						jed = je.AddDetail();
						jed.AccNo = accNo;
						jed.ProjNo = Convert.ToDBString(masterRow["ReallocatePurchaseByProjectNo"]);

						if (subtotal > 0)
							jed.CR = subtotal;
						else
							jed.DR = -subtotal;

						jed.Description = Convert.ToDBString(dr["Description"]);
						jed.RefNo2 = Convert.ToDBString(masterRow["DocNo"]);
						jed.TaxType = DBNull.Value;
					}
					je.Save(username);

					// The entry is saved first, and then cancelled if the document is already
					// cancelled, so the entry follows the document's state.
					if (Convert.TextToBoolean(masterRow["Cancelled"]))
						je.CancelDocument(username);

					return;
				}
			}

			// Reached when the flag is off or no line qualifies: an existing entry is removed and
			// the master's link cleared.
			if (JEDocKey > 0)
			{
				DeleteReallocatePurchaseByProject(JEDocKey, newDBSetting);
				masterRow["ReallocatePurchaseByProjectJEDocKey"] = DBNull.Value;
			}
		}

		/// <summary>
		/// Deletes the entry only for a positive key. A DBConcurrencyException from the delete is
		/// ignored so the caller continues; other exceptions propagate.
		/// </summary>
		protected void DeleteReallocatePurchaseByProject(long jeDocKey, DBSetting newDBSetting)
		{
			if (jeDocKey > 0)
			{
				try
				{
					//Delete JE
					JournalEntryCommand.Create(newDBSetting).Delete(jeDocKey);
				}
				catch (DBConcurrencyException)
				{
				}
			}
		}
		#endregion

        #region ReportOption

        /// <summary>
        /// Persists the same option object that the constructor loaded, under the same file name.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, ReportOptionSettingFileName);
        }
        #endregion

        #region DocumentReport
        protected virtual DataSet LoadDesignReportData() { return null; }
        protected virtual DataSet LoadReportData(long docKey) { return null; }

        /// <summary>
        /// Copies the loader's first two tables by index but relates them by name, so the loader
        /// must return the master table named Master first and the detail table named Detail
        /// second. The relation passes false for constraints, so detail rows need no matching
        /// master row.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet rptDataSet = new DocumentReportDataSet(myDBSetting, "Stock Issue",
                                       "Stock Issue Master", "Stock Issue Detail");
            rptDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            rptDataSet.Tables.Add(dsReportData.Tables[1].Copy());
            DataRelation rel = new DataRelation("MasterDetailRelation",
                rptDataSet.Tables[MasterTableName].Columns["DocKey"],
                rptDataSet.Tables[DetailTableName].Columns["DocKey"], false);
            rptDataSet.Relations.Add(rel);

            rptDataSet.AddDefaultTables();
            return rptDataSet;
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
		/// Despite the overload, this uses the listing loader with a key list and the
		/// single-document report layout.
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

        #region DocumentListingReport

        /// <summary>
        /// Like PreparingReportDataSet, but it relates the tables by index and adds the report
        /// option table, the grouping columns and the summary tables. AddFinalizeTables runs before
        /// AddDefaultTables and adds the grouping columns to table 0, the copied master.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, string docKeys, StockIssueReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet rptDataSet = new DocumentReportDataSet(myDBSetting, dataName,
                                                                "Stock Issue Master",
                                                                "Stock Issue Detail");

            rptDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            rptDataSet.Tables.Add(dsReportData.Tables[1].Copy());

            rptDataSet.Relations.Add("MasterDetailRelation",
                                     rptDataSet.Tables[0].Columns["DocKey"],
                                     rptDataSet.Tables[1].Columns["DocKey"],
                                     false);

			// Passes "ISS" as the master table name; AddSummaryTable derives the detail table name
			// from it by appending "DTL".
			AddFinalizeTables(myDBSetting, criteria, rptDataSet, docKeys, "ISS");
            rptDataSet.AddDefaultTables();

            return rptDataSet;
        }

        public object GetDocumentListingReportDataSource(string docKeys, StockIssueReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(docKeys);
			return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType);
        }

		public object GetDocumentListingReportDesignerDataSource(StockIssueReportingCriteria criteria)
		{
			DataSet dsReportData = LoadDocumentListingReportDesignerData();
            string dockeys = "";
			// Builds a key list such as "1, 2, 3, " with a trailing separator. "Dockey" still
			// finds the DocKey column because DataColumnCollection lookup falls back to a
			// case-insensitive match.
			foreach (DataRow dr in dsReportData.Tables[MasterTableName].Rows)
            {
				dockeys = dockeys + dr["Dockey"] + ", ";
            }
			return PreparingDocumentListingReportDataSet(dsReportData, dockeys, criteria, ListingStyleReportType);
		}

        protected virtual DataSet LoadDocumentListingReportData(string docKeys) { return null; }
        protected virtual DataSet LoadDocumentListingReportDesignerData() {return null;}

        #endregion


        #region Email and Fax
        /// <summary>
        /// Reads DocNo and DocDate by key. An unknown key returns an empty info object instead of
        /// null.
        /// </summary>
        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            string SQL = "Select A.DocNo, A.DocDate From ISS A WHERE A.DocKey = ?";

            DataRow dr = dbSetting.GetFirstDataRow(SQL, docKey);

            if (dr == null)
                return new EmailAndFaxInfo();

            EmailAndFaxInfo info = new EmailAndFaxInfo();

            // The subject is the localized document type, the DocNo and the date formatted by the
            // general settings, in the form "<type> <DocNo>, dated <date>".
            info.Subject = string.Format("{0} {1}, dated {2}",
                            DocumentType.ToLocalizedString("SI"),
                            dr["DocNo"].ToString(),
                            GeneralSetting.GetOrCreate(dbSetting).FormatDate(Convert.ToDateTime(dr["DocDate"])));

            string attachmentFilename = string.Format("{0} {1}", DocumentType.ToLocalizedString("SI"), dr["DocNo"].ToString());
            // The attachment name is the type and DocNo, passed through ConvertToValidFilename.
            info.AttachmentPdfFilename = CYDETOR.Misc.StringHelper.ConvertToValidFilename(attachmentFilename);

            return info;
        }
        #endregion

		#region AddFinalizeTables
		/// <summary>
		/// Adds the report option table, then the group and sort columns on table 0, then four
		/// summary tables built from the key list.
		/// </summary>
		public static void AddFinalizeTables(DBSetting dbSetting, StockIssueReportingCriteria criteria, DataSet dsReport, string docKeys, string masterTableName)
		{
			CreateReportOptionTable(criteria, dsReport);
			CreateGroupIDAndSortIDColumn(criteria, dsReport);
			AddSummaryTable(dbSetting, dsReport, docKeys, masterTableName);
		}


		/// <summary>
		/// The detail table name is always the master name plus "DTL", for example ISS and ISSDTL.
		/// </summary>
		public static void AddSummaryTable(DBSetting dbSetting, DataSet ds, string docKeys, string masterTableName)
		{
			ds.Tables.Add(GetItemAnalysisSummaryTable(dbSetting, docKeys, masterTableName + "DTL"));
			ds.Tables.Add(GetDateAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
			ds.Tables.Add(GetMonthAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
			ds.Tables.Add(GetYearAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
		}

		/// <summary>
		/// Builds a one-row "Report Option" table. A null criteria is replaced by a default
		/// instance so the row can always be filled.
		/// </summary>
		public static void CreateReportOptionTable(StockIssueReportingCriteria criteria, DataSet dsReport)
		{
			DataTable dtConstraint = new DataTable("Report Option");
			dtConstraint.Columns.Add("Criteria", typeof(System.String));
			dtConstraint.Columns.Add("ShowCriteria", typeof(System.String));
			dtConstraint.Columns.Add("GroupBy", typeof(System.String));
			dtConstraint.Columns.Add("SortBy", typeof(System.String));
			dtConstraint.Columns.Add("FromDate", typeof(System.DateTime));
			dtConstraint.Columns.Add("ToDate", typeof(System.DateTime));
			dtConstraint.Columns.Add("DocumentFilterTypeString", typeof(System.String));
			dtConstraint.Columns.Add("CancelledStatus", typeof(System.String));

			if( criteria == null)
                criteria = new StockIssueReportingCriteria();

			DataRow drow = dtConstraint.NewRow();
			drow["Criteria"] = criteria.ReadableText;
			drow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
			drow["GroupBy"] = criteria.GroupBy;
			drow["SortBy"] = criteria.SortBy;

			// A range filter with an empty end becomes open on that side, From as
			// DateTime.MinValue and To as DateTime.MaxValue. Any other filter type spans the full
			// range. The ToString length check also treats values such as DBNull, whose string is
			// empty, as no bound.
			if (criteria.DateFilter.Type == FilterType.ByRange)
			{
                if (criteria.DateFilter.From == null || ((object)criteria.DateFilter.From).ToString().Length == 0)
					drow["FromDate"] = System.DateTime.MinValue;
				else
					drow["FromDate"] = (DateTime)criteria.DateFilter.From;

				if (criteria.DateFilter.To == null || ((object)criteria.DateFilter.To).ToString().Length == 0)
                    drow["ToDate"] = System.DateTime.MaxValue;
				else
                    drow["ToDate"] = (DateTime)criteria.DateFilter.To;
			}
			else
			{
                drow["FromDate"] = System.DateTime.MinValue;
                drow["ToDate"] = System.DateTime.MaxValue;
			}

			drow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();

			// Any option other than All or Cancelled is reported as "Show Uncancelled".
			if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                drow["CancelledStatus"] = "Show All";
			else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                drow["CancelledStatus"] = "Show Cancelled";
			else
                drow["CancelledStatus"] = "Show Uncancelled";

			dtConstraint.Rows.Add(drow);

			dsReport.Tables.Add(dtConstraint);
		}

		/// <summary>
		/// Adds five string columns to table 0, which must have DocDate and DocNo. With a null
		/// criteria, or a GroupBy other than Date, Month or Year, the group columns stay null.
		/// </summary>
		public static void CreateGroupIDAndSortIDColumn(StockIssueReportingCriteria criteria, DataSet dsReport)
		{
			dsReport.Tables[0].Columns.Add("GroupID", typeof(System.String));
            dsReport.Tables[0].Columns.Add("GroupIDDisplay", typeof(System.String));
			dsReport.Tables[0].Columns.Add("GroupIDName", typeof(System.String));
			dsReport.Tables[0].Columns.Add("GroupIDDescription", typeof(System.String));
			dsReport.Tables[0].Columns.Add("SortID", typeof(System.String));

			foreach (DataRow dr in dsReport.Tables[0].Rows)
			{
				if (criteria != null)
				{
					#region Sort By
					// The date sort key is zero-padded yyyyMMdd, so sorting the strings follows
					// date order. Any other sort option uses DocNo.
					if (criteria.SortBy == ListingSortByOption.Date)
					{
						DateTime dtDate = Convert.ToDateTime(dr["DocDate"]);
						string sDate = dtDate.ToString("yyyyMMdd");

						dr["SortID"] = sDate;
					}
					else
					{
						dr["SortID"] = dr["DocNo"].ToString();
					}
					#endregion

					#region Group By
					// Date grouping keys on yyyy/MM/dd so groups sort by date, but displays
					// dd/MM/yyyy. Month grouping keys on yyyyMM and displays the month name and
					// year.
					if (criteria.GroupBy == ListingGroupByOption.Date)
					{
						DateTime dtDate = Convert.ToDateTime(dr["DocDate"]);
                        dr["GroupID"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy/MM/dd");
                        dr["GroupIDDisplay"] = Convert.ToDateTime(dr["DocDate"]).ToString("dd/MM/yyyy");
                        dr["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Date) + ":";
                        dr["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + dtDate.ToString("dd/MM/yyyy");
						dr.EndEdit();
					}
					else if (criteria.GroupBy == ListingGroupByOption.Month)
					{
						DateTime dtDate = Convert.ToDateTime(dr["DocDate"]);
						string sDate = dtDate.ToString("yyyyMM");
						dr["GroupID"] = sDate;
                        dr["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(dtDate.Month) + " " + dtDate.Year.ToString();
                        dr["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Month) + ":";
                        dr["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + CYDETOR.Misc.Utils.NumberToMonth(dtDate.Month) + " " + dtDate.Year.ToString();
						dr.EndEdit();
					}
					else if (criteria.GroupBy == ListingGroupByOption.Year)
					{
						DateTime dtDate = Convert.ToDateTime(dr["DocDate"]);
						dr["GroupID"] = dtDate.Year.ToString();
                        dr["GroupIDDisplay"] = dr["GroupID"];
						dr["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Year) + ":";
                        dr["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + dtDate.Year.ToString();
						dr.EndEdit();
					}
					#endregion
				}
			}
		}


		/// <summary>
		/// Sums Qty and Subtotal per item and UOM over the listed documents. The key string is
		/// passed as one parameter to the database's LIST function. The inner joins to Item and
		/// ItemUOM drop detail lines with no matching item or UOM row.
		/// </summary>
		public static DataTable GetItemAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string tableName)
		{
			string SQL = string.Format(@"SELECT A.ItemCode, A.UOM, B.Description AS ItemDescription, C.Rate, SUM(A.Qty) AS Qty, SUM(A.Subtotal) AS Amount FROM {0} A, Item B, ItemUOM C WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.ItemCode=B.ItemCode AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM Group By A.ItemCode, A.UOM, B.Description, C.Rate ORDER BY A.ItemCode, A.UOM",
                                                                    tableName);
            
			DataTable dt = dbSetting.GetDataTable(SQL, false, new System.Data.SqlClient.SqlParameter("@DocKeyList", docKeys));
			dt.TableName = "Item Code Analysis";
			return dt;
		}

		public static DataTable GetDateAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			// Detail quantities are first summed per document in subquery D, so each master Total
			// is counted once per document rather than once per line. The LEFT join keeps
			// documents without item lines. Style 112 renders the date as yyyymmdd text.
			string SQL = string.Format(@"SELECT convert(nvarchar(10),A.DocDate,112) AS Date, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount FROM {0} A LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By A.DocDate ", masterTableName, detailTableName);
			DataTable dt = dbSetting.GetDataTable(SQL, false,
													new System.Data.SqlClient.SqlParameter("@DocKeyList", docKeys));
			dt.TableName = "Analysis by Date";
			return dt;
		}

		public static DataTable GetMonthAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			// Groups by month name plus year text. With no ORDER BY, the row order is whatever the
			// database returns.
			string SQL = string.Format(@"SELECT DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS Month, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount FROM {0} A LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4))", masterTableName, detailTableName);
			DataTable dt = dbSetting.GetDataTable(SQL, false,
													new System.Data.SqlClient.SqlParameter("@DocKeyList", docKeys));
			dt.TableName = "Analysis by Month";
			return dt;
		}


		public static DataTable GetYearAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			string SQL = string.Format(@"SELECT Year(A.DocDate) AS Year, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount FROM {0} A LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By Year(A.DocDate) ", masterTableName, detailTableName);
			DataTable dt = dbSetting.GetDataTable(SQL, false,
													new System.Data.SqlClient.SqlParameter("@DocKeyList", docKeys));
			dt.TableName = "Analysis by Year";
			return dt;
		}
		#endregion

		#region Data Members

		/// <summary>
		/// Data names for the two report layouts; the listing name is passed as the dataName of
		/// listing report datasets.
		/// </summary>
		public const string DocumentStyleReportType = "Stock Issue Document";
		public const string ListingStyleReportType = "Stock Issue Listing";

		#region MasterTable
        /// <summary>
        /// Names that loaders must give their tables, because the code here looks tables up by
        /// these names.
        /// </summary>
        internal const string MasterTableName = "Master";
        internal const string ShadowMasterTableName = "ShadowMaster";

        #endregion
		#region DetailTable
        internal const string DetailTableName = "Detail";
        #endregion
		#region SerialNoTable
        internal const string SerialNoTableName = "SerialNoTrans";
        #endregion

		protected DataTable myDataTableAllMaster;
		protected internal StockHelper myHelper;
		protected internal DBSetting myDBSetting;
		internal FiscalYear myFiscalYear;
        protected const string ReportOptionSettingFileName = "StockIssueReportOption.setting";
		internal GeneralSetting myGeneralSetting;
        private BasicReportOption myReportOption;
        #endregion

        #region SQL Command for StockIssue

		protected const string LoadMasterDataSQL = "SELECT * FROM ISS WHERE DocKey=@DocKey";

		protected const string LoadDetailDataSQL = "SELECT * FROM ISSDTL WHERE DocKey=@DocKey ORDER BY Seq";
		
        protected const string LoadMasterDataByDocNoSQL = "SELECT * FROM ISS WHERE DocNo=@DocNo";

		protected const string LoadDetailDataByDocNoSQL = "SELECT A.* FROM ISSDTL A, ISS B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";

		protected const string SaveMasterDataSQL = "SELECT * FROM ISS";

		protected const string SaveDetailDataSQL = "SELECT * FROM ISSDTL";

		protected const string DeleteMasterDataSQL = "DELETE FROM ISS WHERE DocKey=@DocKey";

		protected const string DeleteDetailDataSQL = "DELETE FROM ISSDTL WHERE DocKey=@DocKey";

		/// <summary>
		/// {0} and {1} are filled by string formatting, not by parameters.
		/// </summary>
		protected const string LoadAllMasterDataSQL = @"SELECT {0} FROM ISS {1}";

		protected const string LoadSearchMasterDataSQL = "SELECT DISTINCT {0} FROM ISS A, ISSDTL B WHERE (A.DocKey=B.DocKey)";
		protected const string LoadSearchMasterDataOnlySQL = @"SELECT {0} FROM ISS A";


		/// <summary>
		/// The designer previews the first five documents by DocKey, and its detail query shows
		/// only lines with PrintOut = 'T'.
		/// </summary>
		protected const string LoadDesignReportMasterDataSQL = @"SELECT TOP 5 * FROM vStockIssue ORDER BY DocKey";
		
		protected const string LoadDesignReportDetailDataSQL = "SELECT * FROM vStockIssueDetail WHERE DocKey IN (SELECT TOP 5 DocKey FROM vStockIssue ORDER BY DocKey) AND PrintOut='T' ORDER BY DocKey, Seq";

		protected const string LoadReportMasterDataSQL = @"SELECT * FROM vStockIssue WHERE DocKey=@DocKey";
		
		protected const string LoadReportDetailDataSQL = @"SELECT * FROM vStockIssueDetail WHERE DocKey=@DocKey AND PrintOut='T' ORDER BY Seq";

		protected const string BasicSearchSQL = " SELECT {0} FROM ISS WHERE DocKey In (SELECT DISTINCT ISS.DocKey FROM ISS INNER JOIN ISSDTL ON ISS.DocKey = ISSDTL.DocKey WHERE {1})";


		#region add for DocumentListingReport

		/// <summary>
		/// The key list is inserted into IN ({0}) by string formatting, so it must be
		/// comma-separated numeric keys.
		/// </summary>
		protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * FROM vStockIssue WHERE DocKey IN ({0}) ";

		protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vStockIssueDetail WHERE DocKey IN ({0}) ORDER BY Seq";

		/// <summary>
		/// The listing designer previews up to 100 documents; unlike the document preview, its
		/// detail query has no PrintOut filter.
		/// </summary>
		protected const string LoadDesignDocumentListingReportMasterDataSQL = @"SELECT TOP 100 * FROM vStockIssue ORDER BY DocKey";

		protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT * FROM vStockIssueDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vStockIssue ORDER BY DocKey) ORDER BY DocKey, Seq";

		protected const string DocumentStyleReportingBasicSearchSQL = " SELECT DISTINCT {0} FROM ISS LEFT OUTER JOIN ISSDTL ON (ISS.DocKey=ISSDTL.DocKey) WHERE {1}";
		#endregion

        #endregion


		/// <summary>
		/// Backing field for DataSetUpdate, shared by every instance because it is static.
		/// </summary>
		private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;
		private DBRegistry myDBReg;
		protected DecimalSetting myDecimalSetting;
		protected UserAuthentication myUserAuthentication;
	}
	#endregion
}
