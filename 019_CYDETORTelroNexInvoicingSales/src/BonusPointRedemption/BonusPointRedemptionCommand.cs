/*
 * Defines search criteria for bonus point redemption documents and a base command that creates,
 * loads, edits, navigates, cancels and posts them. Create builds a BonusPointRedemptionCommandSQL
 * for SQL2000 servers and fills in the database, decimal, user and fiscal-year settings. The base
 * versions of the data-access methods return null or -1, or do nothing, so loading, saving and
 * deleting depend on the overrides in that subclass. The public entry points call those loaders
 * and wrap the resulting DataSet, with its "Master" and "Detail" tables, in a BonusPointRedemption
 * tagged with an Action. Protected helpers then post a saved document to stock costing, bonus
 * point transactions, the audit trail and the activity stream under document type "BR", or remove
 * it from them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
	#region BonusPointRedemptionCriteria
	/// <summary>
	/// Basic search filter. Each SimpleSearch names a column under the "BP" alias, the same alias
	/// BasicSearchSQL gives the BonusPointRedemption table. The public setters only write
	/// SearchData into searches the constructor has already registered. UDF is kept as a plain
	/// string and is never passed to AddSearch.
	/// </summary>
	public class BonusPointRedemptionCriteria : TelroNex.SearchFilter.SearchCriteria
	{
		private TelroNex.SearchFilter.SimpleSearch myDocNo;
		private TelroNex.SearchFilter.SimpleSearch myDebtorCode;
		private TelroNex.SearchFilter.SimpleSearch myDocDate;
		private TelroNex.SearchFilter.SimpleSearch myDescription;
		private string myUDF;
		public string DocNo { set { myDocNo.SearchData = value;	} }
		public string DebtorCode { set { myDebtorCode.SearchData = value; } }
		public string Description { set { myDescription.SearchData = value; } }
		public string UDF { get { return myUDF; }	set { myUDF = value; } }
		public string DocDate { set { myDocDate.SearchData = value; } }
		public BonusPointRedemptionCriteria()
		{
			// Each search is created, stored in its field and registered in one expression, so the
			// setters above always write to an object the criteria already holds. DocDate is the
			// only one built with true as the last argument.
			AddSearch(myDocNo = new TelroNex.SearchFilter.SimpleSearch("BP", "DocNo", false));
			AddSearch(myDebtorCode = new TelroNex.SearchFilter.SimpleSearch("BP", "DebtorCode", false));
			AddSearch(myDescription = new TelroNex.SearchFilter.SimpleSearch("BP", "Description", false));
            AddSearch(myDocDate = new TelroNex.SearchFilter.SimpleSearch("BP", "DocDate", true));
		}
    }
	#endregion

    #region BonusPointRedemptionAdvanceCriteria
    /// <summary>
    /// Advanced search field list, grouped by two decorators. The first group holds fields tagged
    /// "A", the second holds fields tagged "B". Every label is fetched from the localizer when the
    /// object is constructed, so labels follow the language in effect at that moment.
    /// </summary>
    [System.Serializable]
    public class BonusPointRedemptionAdvanceCriteria : TelroNex.SearchFilter.SearchCriteria
    {
        public BonusPointRedemptionAdvanceCriteria()
            : base()
        {
            this.Add(new TelroNex.SearchFilter.SearchDecorator("", "", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_MasterSearchFields)));
            this.Add(new TelroNex.SearchFilter.Filter("A", "DocNo", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_BonusPointRedemptionNo), TelroNex.SearchFilter.FilterControlType.BonusPointRedemption));
            this.Add(new TelroNex.SearchFilter.Filter("A", "DocDate", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_BonusPointRedemptionDate), TelroNex.SearchFilter.FilterControlType.Date));
            this.Add(new TelroNex.SearchFilter.Filter("A", "DebtorCode", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_DebtorCode), TelroNex.SearchFilter.FilterControlType.Debtor));

            this.Add(new TelroNex.SearchFilter.NumberSearch("A", "Total", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_TotalPointRedemption)));

            this.Add(new TelroNex.SearchFilter.Filter("A", "CreatedUserID", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_CreatedUser), TelroNex.SearchFilter.FilterControlType.User));
            this.Add(new TelroNex.SearchFilter.Filter("A", "LastModifiedUserID", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_LastModifiedUser), TelroNex.SearchFilter.FilterControlType.User));

            this.Add(new TelroNex.SearchFilter.Filter("A", "CreatedTimeStamp", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_CreatedTimestamp), TelroNex.SearchFilter.FilterControlType.DateTime));
            this.Add(new TelroNex.SearchFilter.Filter("A", "LastModified", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_LastModifiedTime), TelroNex.SearchFilter.FilterControlType.DateTime));

            this.Add(new TelroNex.SearchFilter.BooleanSearch("A", "Cancelled", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_CancelledDocument)));
            this.Add(new TelroNex.SearchFilter.BooleanSearch("A", "PostToStock", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_PostToStock)));

            this.Add(new TelroNex.SearchFilter.SearchDecorator("", "", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_DetailSearchFields)));
            this.Add(new TelroNex.SearchFilter.Filter("B", "ItemCode", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_ItemCode), TelroNex.SearchFilter.FilterControlType.Item));
            this.Add(new TelroNex.SearchFilter.TextSearch("B", "Description", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_ItemDescription)));
            this.Add(new TelroNex.SearchFilter.MemoSearch("B", "FurtherDescription", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_ItemFurtherDescription)));
            this.Add(new TelroNex.SearchFilter.Filter("B", "Location", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_Location), TelroNex.SearchFilter.FilterControlType.Location));
            this.Add(new TelroNex.SearchFilter.Filter("B", "ProjNo", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_Project), TelroNex.SearchFilter.FilterControlType.Project));
            this.Add(new TelroNex.SearchFilter.Filter("B", "DeptNo", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_Department), TelroNex.SearchFilter.FilterControlType.Department));
            this.Add(new TelroNex.SearchFilter.TextSearch("B", "UOM", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_UOM)));
            this.Add(new TelroNex.SearchFilter.NumberSearch("B", "Qty", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_Quantity)));            
            this.Add(new TelroNex.SearchFilter.NumberSearch("B", "UnitPoint", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_UnitPoint)));
            this.Add(new TelroNex.SearchFilter.NumberSearch("B", "SubTotal", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_SubTotal)));
            this.Add(new TelroNex.SearchFilter.TextSearch("B", "BatchNo", CYDETOR.Localization.Localizer.GetString(BonusPointRedemptionStringId.Code_BatchNo)));
        }
    }
    #endregion

	public class BonusPointRedemptionCommand
	{
		/// <summary>
		/// Table names used to index every DataSet this command handles. AddNewMasterRow,
		/// InternalView, InternalEdit, PostToStockCosting, PostAuditLog and PostToBonusPointTrans
		/// all look tables up by these names, so a DataSet returned by LoadData must use them.
		/// </summary>
		public const string MasterTableName = "Master";
		public const string DetailTableName = "Detail";
        #region SQLStatement
        #region SelectSingleDocument
        public const string myMasterCommandSQL = " Select * From BonusPointRedemption Where DocKey = @DocKey ";
        public const string myDetailCommandSQL = " Select * From BonusPointRedemptionDTL Where DocKey = @DocKey";
        #endregion
        #region Single Document Load Data

        public const string LoadMasterDataSQL = " SELECT * FROM BonusPointRedemption WHERE DocNo= @DocNo";

        /// <summary>
        /// Resolves a document number to its detail lines by joining detail to master on DocKey and
        /// filtering on the master's DocNo. Lines come back in Seq order.
        /// </summary>
        public const string LoadDetailDataSQL = " SELECT A.* FROM BonusPointRedemptionDTL A, BonusPointRedemption B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";
        #endregion
        #region Single Document Save Data

        protected const string SaveMasterDataSQL = " SELECT * FROM BonusPointRedemption";
        protected const string SaveDetailDataSQL = " SELECT * FROM BonusPointRedemptionDTL";

        #endregion
        #region Single Document Delete Data

        protected const string DeleteMasterDataSQL = " DELETE FROM BonusPointRedemption WHERE DocKey=@DocKey";
        protected const string DeleteDetailDataSQL = " DELETE FROM BonusPointRedemptionDTL WHERE DocKey=@DocKey";
        #endregion
        #region Basic Search

        /// <summary>
        /// {0} takes the column list and {1} the WHERE clause. The LEFT OUTER JOIN keeps
        /// redemptions whose MemberNo has no matching Member row.
        /// </summary>
        protected const string BasicSearchSQL = " SELECT {0} FROM BonusPointRedemption BP LEFT OUTER JOIN Member C ON (BP.MemberNo = C.MemberNo) WHERE {1}";
        #endregion
        #region Single Document Transaction

        /// <summary>
        /// Looks up the price, rate, FOC settings and RedeemBonusPoint for one item and UOM pair.
        /// </summary>
        protected const string LoadItemUOMDataSQL = " SELECT A.Price, A.Rate, A.FOCLevel, A.FOCQty, A.RedeemBonusPoint  FROM ITEMUOM A WHERE A.ItemCode=@ItemCode AND A.UOM=@UOM";
        #endregion

        #region Adapter
        protected CYDETOR.Data.DBSetting myDBSetting;
		protected SqlDataAdapter sqlDataAdapter1;
		protected SqlDataAdapter sqlDataAdapter2;
        #endregion
        #endregion
        #region Options and Command Form Setting
        private BasicReportOption myReportOption;		
        #endregion
        #region Connection Setting
        /// <summary>
        /// Static, so one instance is shared by every command in the process. The DataSetUpdate
        /// getter creates it on first use.
        /// </summary>
        private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;
        #endregion
        #region CmdFormSetting
        CmdFormStartupSetting myCmdFormStartupSetting;
        #endregion

        #region Protected Global Var
        protected internal FiscalYear myFiscalYear;
        protected DecimalSetting myDecimalSetting;   // For Keep The Decimal Setting
        protected TelroNex.Authentication.UserAuthentication myUserAuthentication;
        #endregion
        #region Constructor
        /// <summary>
        /// Restores the report option saved by SaveReportOption. Any exception from loading is
        /// swallowed, and a null result also falls back to a new BasicReportOption, so a missing or
        /// unreadable settings file never stops construction.
        /// </summary>
        internal BonusPointRedemptionCommand()
        {
            #region Load Session Setting From Disk
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("BonusPointRedemptionReportOption.setting");
            }
            catch
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();						
            #endregion
        }
        #endregion

        #region Factory Method
        /// <summary>
        /// The database, decimal, user and fiscal-year fields are assigned only after the
        /// constructor has run, so the constructor cannot use them. Any server type other than
        /// SQL2000 throws ArgumentException before a command is built.
        /// </summary>
        public static BonusPointRedemptionCommand Create(DBSetting dbSetting)
		{
			BonusPointRedemptionCommand command;
            if (dbSetting.ServerType == DBServerType.SQL2000)
				command = new BonusPointRedemptionCommandSQL();
			else
				throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
			command.myDBSetting = dbSetting;
			command.myDecimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			command.myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			command.myFiscalYear = TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
			return command;
		}
		#endregion

        #region Save Option Setting
        public void SaveReportOption()
        {
            // Writes to the same file name the constructor reads, so the option persists between
            // sessions.
            PersistenceUtil.SaveUserSetting(myReportOption, "BonusPointRedemptionReportOption.setting");
        }
        #endregion

        #region Global Connection And Active Application Company Method
        public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                // Lazily creates the shared instance on first access. Later calls return that same
                // object.
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }
        #endregion

        #region Properties
        public BasicReportOption ReportOption { get { return myReportOption; } }
		public DBSetting DBSetting { get { return myDBSetting; } }
        public CmdFormStartupSetting CmdFormStartupSetting { get { return myCmdFormStartupSetting; } set { myCmdFormStartupSetting = value; } }
		#endregion

        #region Reuse Code Store In This Command
		#region Single Document Manipulation

		/// <summary>
		/// The base version returns null. AddNewMasterRow calls LoadData(-1) and immediately
		/// indexes the result's tables, so an override must return a DataSet with a "Master" table
		/// even when no document exists for the key.
		/// </summary>
		public virtual DataSet LoadData(long docKey)
		{
			return null;
		}

		public virtual DataSet LoadData(string docNo)
		{
            return null;
		}

		/// <summary>
		/// Navigation helpers return a DocKey, with -1 meaning none. The View* methods treat any
		/// negative value as "no document" and return null.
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
		/// Delete forwards its key array here unchanged.
		/// </summary>
		protected virtual void DeleteData(long[] dockeys)
		{
		}

		#endregion        

		internal virtual DataRow LoadItemUOMData(string itemCode, string UOM)
		{
			return null;
		}		

		#region Load/Search Methods
		public virtual void LoadAllMasterData(string ColumnName, DataTable resultDataTable, bool isLoadSchema)
		{
			
		}				

		public virtual void BasicSearch(BonusPointRedemptionCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

        public virtual void AdvanceSearch(BonusPointRedemptionAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

		#endregion 
		#region Save
        internal virtual void SaveData(BonusPointRedemption redemption, string docNoFormatName)
		{
		}
		#endregion
		#region Load data from IP HIST table
		internal virtual DataTable LoadIpHist(long docKey, string docType)
		{
			return null;
        #endregion
        }
		// Other
		public BonusPointRedemption AddNewMasterRow()
		{
			// Loads with key -1 to get the table layout without any document. A single initialised
			// master row is then added and the set is wrapped with Action.Add. The detail table
			// starts with whatever rows LoadData(-1) returned.
			DataSet newDataSet = LoadData(-1);
			DataRow masterRow = newDataSet.Tables[MasterTableName].NewRow();
			InitNewMasterRow(masterRow);
			newDataSet.Tables[MasterTableName].Rows.Add(masterRow);
            return new BonusPointRedemption(this, newDataSet, Action.Add);
		}
        /// <summary>
        /// Fills default values on a new master row between BeginEdit and EndEdit. DocKey comes
        /// from the registry via IncOne under GlobalUniqueKey's ID. DocNo holds the
        /// "&lt;&lt;New&gt;&gt;" placeholder. Boolean flags are stored as text through
        /// BooleanToText, and PostToStock defaults to true, so a new document posts to stock unless
        /// the user clears it.
        /// </summary>
        private void InitNewMasterRow(DataRow row)
        {
            DBRegistry r = DBRegistry.Create(myDBSetting);
            GlobalUniqueKey registryID = new GlobalUniqueKey();
            row.BeginEdit();
            row["LastModifiedUserID"] = string.Empty;
            row["LastModified"] = DateTime.MinValue;
            // MemberNo starts as an empty string. PostToBonusPointTrans posts only when MemberNo
            // has length above 0, so a new document moves no points until a member is set.
            row["MemberNo"] = string.Empty;
            row["DebtorCode"] = System.DBNull.Value;
            row["DocKey"] = r.IncOne(registryID.ID, (long)0);
            row["DocNo"] = "<<New>>";
            row["DocDate"] = Application.SystemDate;
            row["PrintCount"] = 0;
            row["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
            row["CreatedTimeStamp"] = DateTime.MinValue;
            row["CreatedUserID"] = myUserAuthentication.LoginUserID;
            row["CanSync"] = CYDETOR.Data.Convert.BooleanToText(false);
            // LastUpdate of -1 and MinValue timestamps mark a row that has never been saved.
            row["LastUpdate"] = -1;
            row["TotalPointRedeem"] = decimal.Zero;
            row["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(true);
            row["Guid"] = Guid.NewGuid();

            row.EndEdit();
        }
		#region Edit and View
		public BonusPointRedemption View(long docKey)
		{
			DataSet newDataSet = LoadData(docKey);
			return InternalView(newDataSet);
        }
		
		public BonusPointRedemption View(string docNo)
		{
			DataSet newDataSet = LoadData(docNo);
			return InternalView(newDataSet);
		}

        /// <summary>
        /// Returns null when the loaded set has no master row. Otherwise it returns a View wrapper,
        /// with no fiscal-year check.
        /// </summary>
        private BonusPointRedemption InternalView(DataSet newDataSet)
		{
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
				return null;
            long docKey = CYDETOR.Data.Convert.ToInt64(newDataSet.Tables[MasterTableName].Rows[0]["DocKey"]);
            return new BonusPointRedemption(this, newDataSet, Action.View);
		}

		public BonusPointRedemption Edit(long dockey)
		{
			DataSet newDataSet = LoadData(dockey);
			return InternalEdit(newDataSet);
		}

		public BonusPointRedemption Edit(string docno)
		{
			DataSet newDataSet = LoadData(docno);
			return InternalEdit(newDataSet);
        }

        /// <summary>
        /// Unlike InternalView, this passes the document date to the fiscal year's
        /// CheckTransactionDate before building an Edit wrapper. Editing therefore goes through
        /// that date rule and viewing does not.
        /// </summary>
        private BonusPointRedemption InternalEdit(DataSet newDataSet)
		{
			if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
				return null;
            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
			myFiscalYear.CheckTransactionDate(docDate, "BonusPointRedemption", myDBSetting);
			long docKey = CYDETOR.Data.Convert.ToInt64(newDataSet.Tables[MasterTableName].Rows[0]["DocKey"]);
            return new BonusPointRedemption(this, newDataSet, Action.Edit);
		}

        public BonusPointRedemption ViewFirst()
		{
			// Two round trips: the key lookup and then the full load through View(long).
			long docKey = LoadFirst();
			if (docKey < 0)
				return null;
			return View(docKey);
		}

        public BonusPointRedemption ViewLast()
		{
			long docKey = LoadLast();
			if (docKey < 0)
				return null;
			return View(docKey);
		}

        public BonusPointRedemption ViewNext(string docNo)
		{
			long docKey = LoadNext(docNo);
			if (docKey < 0)
				return null;
			return View(docKey);
		}

        public BonusPointRedemption ViewPrev(string docNo)
		{
			long docKey = LoadPrev(docNo);
			if (docKey < 0)
				return null;
			return View(docKey);
		}

        /// <summary>
        /// Reopens a temporary copy saved under type "BR", returning null when none exists. A
        /// master row still in Added state means the copy was of an unsaved document, so it reopens
        /// with Action.Add. Any other state reopens with Action.Edit. The method assumes a loaded
        /// set has at least one master row.
        /// </summary>
        public BonusPointRedemption LoadFromTempDocument(long docKey)
		{
			DataSet ds = TelroNex.Common.TempDocument.Create(myDBSetting).Load("BR", docKey);
			if (ds == null) return null;

            BonusPointRedemption redemption = null;
			if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
                redemption = new BonusPointRedemption(this, ds, Action.Add);
			else 
                redemption = new BonusPointRedemption(this, ds, Action.Edit);
            return redemption;
		}
        
        public void SaveToTempDocument(BonusPointRedemption document, string saveReason)
		{
			// Stores the whole DataSet under the document's key, with DocNo, DebtorCode and the
			// reason saved alongside. LoadFromTempDocument reads it back by that key.
			TelroNex.Common.TempDocument.Create(myDBSetting).Save(document.DocKey, "BR",	(string)document.DocNo, saveReason, (string)document.DebtorCode,	document.BonusPointRedemptionDataSet);
		}
		#endregion
		
		#region Delete
		public void Delete(long[] docKey)
		{
			// Passes the keys straight to DeleteData. The base version does nothing, so the effect
			// comes from the override.
			DeleteData(docKey);
		}
		#endregion 

		#endregion 
		#region Update and Merge method
        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);
        /// <summary>
        /// Copies the first row of dataTableSource into the row of datatable with the same DocKey,
        /// matching columns by name. Target columns missing from the source keep their values. If
        /// datatable has no key, DocKey is set as its primary key so Rows.Find can work, and that
        /// key stays on the table. A new row is appended only when no match was found, because only
        /// then is it still Detached. Exceptions inside the try are swallowed, so an empty source
        /// table leaves datatable unchanged.
        /// </summary>
        protected void UpdateRowOtherDataTables(DataTable datatable, DataTable dataTableSource)
        {
            if (datatable.PrimaryKey.Length == 0)
            {
                datatable.PrimaryKey = new DataColumn[] { datatable.Columns["DocKey"] };
            }
            try
            {
                DataRow row = datatable.Rows.Find(dataTableSource.Rows[0]["DocKey"]);
                if (row == null) row = datatable.NewRow();
                foreach (DataColumn column in row.Table.Columns)
                {
                    int index = dataTableSource.Columns.IndexOf(column.ColumnName);
                    if (index >= 0)
                        row[column] = dataTableSource.Rows[0][index];
                }
                row.EndEdit();
                if (row.RowState == DataRowState.Detached)
                    datatable.Rows.Add(row);
            }
            catch (Exception)
            { }
        }

		#endregion
		#region Cancel/Uncancel
		public bool CancelDocument(long docKey, string userID)
		{
            // Loads the document in View mode and lets it perform the cancel. Returns false only
            // when no document matches the key.
            BonusPointRedemption document = View(docKey);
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
            BonusPointRedemption document = View(docNo);
			if (document != null)
			{
				document.CancelDocument(userID);
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Same lookup as CancelDocument, but calls UncancelDocument on the loaded document.
		/// </summary>
		public bool UncancelDocument(long docKey, string userID)
		{
            BonusPointRedemption document = View(docKey);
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
            BonusPointRedemption document = View(docNo);
			if (document != null)
			{
				document.UncancelDocument(userID);
				return true;
			}
			else
				return false;
		}

		#endregion
        #region Update Stock Costing
        /// <summary>
        /// Rebuilds the document's stock costing entries. Posting needs all three: a DocDate on or
        /// after the fiscal year's ActualDataStartDate, not cancelled, and PostToStock set.
        /// Otherwise the document's existing "BR" entries are removed, so cancelling or unticking
        /// PostToStock takes it out of costing.
        /// </summary>
        protected void PostToStockCosting(DataSet ds, DBSetting newDBSetting, BonusPointRedemption redemption)
        {
            DataTable dt = ds.Tables[DetailTableName];
            DataTable mdt = ds.Tables[MasterTableName];
            DataRow mrow = mdt.Rows[0];

            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(mdt.Rows[0]["DocDate"]);
            long docKey = CYDETOR.Data.Convert.ToInt64(mdt.Rows[0]["DocKey"]);

            bool isFromActualStartDate = docDate >= myFiscalYear.ActualDataStartDate;
            bool isCancel = CYDETOR.Data.Convert.TextToBoolean(mrow["Cancelled"]);
            bool isPostToStock = CYDETOR.Data.Convert.TextToBoolean(mrow["PostToStock"]);
            if (isFromActualStartDate && !isCancel && isPostToStock)
            {
                StockTrans stocktrans = new StockTrans(newDBSetting, "BR", docKey); ; ;
                StockHelper helper = StockHelper.Create(newDBSetting);

                // Skips lines with no item or a zero quantity. Rows are taken in Seq order, and
                // DataViewRowState.CurrentRows leaves out rows marked deleted.
                DataRow[] rows = dt.Select("ItemCode IS NOT NULL AND Qty <> 0", "Seq", DataViewRowState.CurrentRows);
                foreach (DataRow row in rows)
                {
                    DateTime postStockDate;
                    // A line-level PostToStockDate overrides the document date. A DBNull falls
                    // back to DocDate.
                    if (row["PostToStockDate"] != DBNull.Value)
                        postStockDate = CYDETOR.Data.Convert.ToDateTime(row["PostToStockDate"]);
                    else
                        postStockDate = docDate;
                    // The quantity is rounded to the decimal setting and posted with its sign
                    // reversed. For example, a line of Qty 2 goes to the stock transaction as -2,
                    // with the last two arguments as zero.
                    decimal modifiedQty = myDecimalSetting.RoundQuantity(row["Qty"]);

                    stocktrans.Add(
                        CYDETOR.Data.Convert.ToInt64(row["DtlKey"]),
                        row["ItemCode"].ToString(),
                        row["UOM"].ToString(),
                        row["Location"].ToString(),
                        row["BatchNo"],
                        row["ProjNo"],
                        row["DeptNo"],
                        postStockDate,
                        -modifiedQty,
                        0,
                        0);
                }

                // Lines are first collected into one StockTrans for "BR" and this DocKey, then
                // handed to StockCosting in a single Add.
                StockCosting.Create(newDBSetting).Add(stocktrans);
            }
            else
            {
                DeleteFromStockCosting(docKey, newDBSetting);
            }
        }

        protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
        {
            StockCosting.Create(newDBSetting).Remove("BR", docKey);
        }

        #endregion
        #region Post Audit Log
        /// <summary>
        /// Describes which master and detail columns go into the audit trail, posts the audit log,
        /// then builds the change text into activity by ref for the activity stream. Insert always
        /// writes an activity entry. Update writes one only when activity is non-empty, so a save
        /// with no change in an audited column leaves no entry. Delete always writes one.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, TelroNex.Common.AuditTrail.EventType eventType)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

            //master table audit
            AuditColumnMap masterAuditColumnMap = new AuditColumnMap(Localizer.GetString(BonusPointRedemptionColumnStringId.BPRedeem), ds.Tables[MasterTableName]);
            masterAuditColumnMap.AddColumn("DocNo", Localizer.GetString(BonusPointRedemptionColumnStringId.DocumentNo), TelroNex.Common.DocumentAuditTrail.ColumnType.Text, true);
            masterAuditColumnMap.AddColumn("DocDate", Localizer.GetString(BonusPointRedemptionColumnStringId.Date), TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
            masterAuditColumnMap.AddColumn("DebtorCode", Localizer.GetString(BonusPointRedemptionColumnStringId.DebtorCode), TelroNex.Common.DocumentAuditTrail.ColumnType.Text);            
            masterAuditColumnMap.AddColumn("PostToStock", Localizer.GetString(BonusPointRedemptionColumnStringId.PostToStock), TelroNex.Common.DocumentAuditTrail.ColumnType.Bool);
            masterAuditColumnMap.AddColumn("MemberNo", Localizer.GetString(BonusPointRedemptionColumnStringId.MemberNo), TelroNex.Common.DocumentAuditTrail.ColumnType.Text);                        
            masterAuditColumnMap.AddColumn("TotalPointRedeem", Localizer.GetString(BonusPointRedemptionColumnStringId.TotalBonusPoint), TelroNex.Common.DocumentAuditTrail.ColumnType.Decimal);            

            //detail table audit
            AuditColumnMap detailAuditColumnMap = new AuditColumnMap(Localizer.GetString(BonusPointRedemptionDetailColumnStringId.Detail), ds.Tables[DetailTableName]);
            detailAuditColumnMap.AddColumn("ItemCode", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.ItemCode), TelroNex.Common.DocumentAuditTrail.ColumnType.Text, true);
            detailAuditColumnMap.AddColumn("UOM", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.UOM), TelroNex.Common.DocumentAuditTrail.ColumnType.Text, true);
            detailAuditColumnMap.AddColumn("Description", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.Description), TelroNex.Common.DocumentAuditTrail.ColumnType.Text);                        
            detailAuditColumnMap.AddColumn("Location", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.Location), TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailAuditColumnMap.AddColumn("BatchNo", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.BatchNo), TelroNex.Common.DocumentAuditTrail.ColumnType.Text);            
            detailAuditColumnMap.AddColumn("ProjNo", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.ProjectNo), TelroNex.Common.DocumentAuditTrail.ColumnType.Text);            
            detailAuditColumnMap.AddColumn("DeptNo", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.DepartmentNo), TelroNex.Common.DocumentAuditTrail.ColumnType.Text);                        
            detailAuditColumnMap.AddColumn("PostToStockDate", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.PostToStockDate), TelroNex.Common.DocumentAuditTrail.ColumnType.Date);            
            detailAuditColumnMap.AddColumn("Qty", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.Quantity), TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);            
            detailAuditColumnMap.AddColumn("UnitPoint", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.UnitPoint), TelroNex.Common.DocumentAuditTrail.ColumnType.Decimal);            
            detailAuditColumnMap.AddColumn("SubTotal", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.SubTotal), TelroNex.Common.DocumentAuditTrail.ColumnType.Amount);

            detailAuditColumnMap.AddColumn("PrintOut", Localizer.GetString(BonusPointRedemptionDetailColumnStringId.Print), TelroNex.Common.DocumentAuditTrail.ColumnType.Bool);

            TelroNex.Common.DocumentAuditTrail documentAuditTrail = new TelroNex.Common.DocumentAuditTrail(dbSetting, "BR");
            documentAuditTrail.PostAuditLog(masterAuditColumnMap, detailAuditColumnMap, dbSetting, eventType);

            string activity = "";
            documentAuditTrail.BuildAuditLog(masterAuditColumnMap, detailAuditColumnMap, eventType, ref activity);

            long docKey;
            // A deleted DataRow's current values cannot be read, so DocKey is taken from the
            // Original version in that case.
            if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Deleted)
            {
                docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            }
            else
            {
                docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
            }

            string message = "";
            if (eventType == TelroNex.Common.AuditTrail.EventType.Insert)
            {
                //activity stream for add
                message = Localizer.GetString(BonusPointRedemptionString.CreateNewBonusPointRedemption, myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
                Activity.Log(myDBSetting, "BR", docKey, 0, message, activity);
            }
            else if (eventType == TelroNex.Common.AuditTrail.EventType.Update)
            {
                //activity stream for update
                if (activity.Length > 0)
                {
                    // Uses the Original DocNo, so the message shows the number the document had
                    // before this save.
                    message = Localizer.GetString(BonusPointRedemptionString.UpdatedBonusPointRedemption, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                    Activity.Log(myDBSetting, "BR", docKey, 0, message, activity);
                }
            }
            else if (eventType == TelroNex.Common.AuditTrail.EventType.Delete)
            {
                //activity stream for delete
                message = Localizer.GetString(BonusPointRedemptionString.DeletedBonusPointRedemption, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                Activity.Log(myDBSetting, "BR", docKey, 0, message, activity);
            }
        }
        #endregion
        #region bonu point trans
        /// <summary>
        /// Posts the master row as a "BR" point transaction only when there is a MemberNo, the date
        /// is on or after ActualDataStartDate, the document is not cancelled and TotalPointRedeem
        /// is non-zero. Otherwise the row's existing transaction is removed. For example, a member
        /// "M1" with a total of 0 gets its point transaction removed rather than posted.
        /// </summary>
        protected void PostToBonusPointTrans(DataSet ds, DBSetting newDBSetting)
        {
            DataRow mrow = ds.Tables[MasterTableName].Rows[0];

            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(mrow["DocDate"]);
            bool isCancel = CYDETOR.Data.Convert.TextToBoolean(mrow["Cancelled"]);
            string memberNo = mrow["MemberNo"].ToString();
            decimal totalPoint = CYDETOR.Data.Convert.ToDecimal(mrow["TotalPointRedeem"]);
            long docKey = CYDETOR.Data.Convert.ToInt64(mrow["DocKey"]);

            if (memberNo.Length > 0 && docDate >= myFiscalYear.ActualDataStartDate && !isCancel && totalPoint != decimal.Zero)
            {
                BonusPointTransCommand.Create(newDBSetting).AddPointTrans("BR", mrow);
            }
            else
            {
                DeleteFromBonusPointTrans(mrow, newDBSetting);
            }
        }

        protected void DeleteFromBonusPointTrans(DataRow row, DBSetting newDBSetting)
        {
            // Passes the whole master row to RemovePointTrans along with type "BR".
            BonusPointTransCommand.Create(newDBSetting).RemovePointTrans("BR", row);
        }
        #endregion

        protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
        {
            // Removes this document's "BR" entries from the price history command.
            PriceHistoryCommand.Create(newDBSetting).Remove("BR", dockey);
        }        
    }
}
