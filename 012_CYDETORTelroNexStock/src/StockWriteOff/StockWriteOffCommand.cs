/*
 * Creates, loads, navigates, cancels and reports on stock write-off documents. Each document is
 * one master row in WOFF and its detail rows in WOFFDTL, returned wrapped in a StockWriteOff
 * object. Create picks a server-specific subclass and gives it the shared settings objects. The
 * virtual load, save, delete and search methods here are empty and return null, -1 or 0, so a
 * working command depends on that subclass overriding them. Public entry points load a DataSet,
 * add a ShadowMaster copy of the master table and pass it with an action mode to StockWriteOff.
 * Protected helpers post serial numbers, stock costing and audit entries from that same DataSet,
 * and the report region builds related master-detail data sets with option, grouping and summary
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.LicenseControl;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    /// <summary>
    /// Base command for stock write-off documents. The constructor is internal, so callers get
    /// instances from Create, which fills the protected settings fields after construction; the
    /// constructor itself cannot use them.
    /// </summary>
    public class StockWriteOffCommand
    {
        /// <summary>
        /// Every DataSet handled here is indexed by these table names, so LoadData overrides and
        /// temp-document data must use exactly these names for the master, shadow, detail and
        /// serial-number tables.
        /// </summary>
        internal const string MasterTableName = "Master";
        internal const string ShadowMasterTableName = "ShadowMaster";
        internal const string DetailTableName = "Detail";
        internal const string SerialNoTableName = "SerialNoTrans"; 
        
        /// <summary>
        /// Listing cache exposed through DataTableAllMaster. UpdateAllMaster and DeleteAllMaster
        /// change it only when a primary key has been set on it; until then they do nothing.
        /// </summary>
        protected DataTable myDataTableAllMaster;       
        protected internal StockHelper myHelper;
        protected internal DBSetting myDBSetting;
        protected internal DBRegistry myDBReg; 
        internal FiscalYear myFiscalYear;
        internal GeneralSetting myGeneralSetting;  
        
        /// <summary>
        /// Loaded from the per-user setting file in the constructor and written back to the same
        /// file by SaveReportOption.
        /// </summary>
        private BasicReportOption myReportOption;
        public const string DocumentStyleReportType = "Stock Write Off Document";
        public const string ListingStyleReportType = "Stock Write Off Listing";
        protected const string ReportOptionSettingFileName = "StockWriteOffReportOption.setting";

        /// <summary>
        /// The login check runs before any instance is built. Only SQLSERVER produces an object;
        /// every other server type goes to ThrowServerTypeNotSupportedException before any field is
        /// set.
        /// </summary>
        public static StockWriteOffCommand Create(DBSetting dbSetting)
        {
            UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
            StockWriteOffCommand stockWriteOff = null;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQLSERVER:
                    stockWriteOff = new StockWriteOffCommandSQL();
                    break;
                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }
            // Fields are set here rather than in the constructor because the constructor takes no
            // DBSetting; anything the constructor does cannot rely on these values.
            stockWriteOff.myDBSetting = dbSetting;
            stockWriteOff.myDBReg = DBRegistry.Create(dbSetting);
            // UserAuthentication is looked up again for the same setting, so the object stored
            // here is the one whose login was just checked.
            stockWriteOff.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            stockWriteOff.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            stockWriteOff.myHelper = StockHelper.Create(dbSetting);
            stockWriteOff.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            stockWriteOff.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            return stockWriteOff;
        }

        internal StockWriteOffCommand()
        {
            this.myDataTableAllMaster = new DataTable();
            // Any exception while reading the saved report option is swallowed, and the null check
            // below then supplies a fresh BasicReportOption. ReportOption is therefore never null
            // after construction.
            try
            {
                this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(StockWriteOffCommand.ReportOptionSettingFileName);
            }
            catch { }
            if (null == this.myReportOption)
            {
                this.myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Static, so one AsyncDataSetUpdate is shared by every command instance in the process.
        /// </summary>
        static AsyncDataSetUpdate myDataSetUpdate;
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                // Created on the first read of DataSetUpdate; later reads return the same object.
                if (null == StockWriteOffCommand.myDataSetUpdate)
                {
                    StockWriteOffCommand.myDataSetUpdate = new AsyncDataSetUpdate();                    
                }
                return StockWriteOffCommand.myDataSetUpdate;
            }
        }

		/// <summary>
		/// Set only by Create. It supplies RoundQuantity when stock costing converts quantities to
		/// the base UOM.
		/// </summary>
		protected DecimalSetting myDecimalSetting;
		/// <summary>
		/// Set only by Create. PostAuditLog uses its LoginUserID in the activity stream messages.
		/// </summary>
		protected UserAuthentication myUserAuthentication;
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
                return this.myDataTableAllMaster;
            }
        }        

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        public DBRegistry DBReg
        {
            get
            {
                return myDBReg;
            }
        }

        public GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }
        
        protected const string LoadMasterDataSQL = "SELECT * FROM WOFF WHERE DocKey=@DocKey";
        protected const string LoadDetailDataSQL = "SELECT * FROM WOFFDTL WHERE DocKey=@DocKey ORDER BY Seq";

        protected const string LoadMasterDataByDocNoSQL = "SELECT * FROM WOFF WHERE DocNo=@DocNo";
        /// <summary>
        /// Selecting detail rows by DocNo needs the master table joined in, because WOFFDTL carries
        /// only DocKey.
        /// </summary>
        protected const string LoadDetailDataByDocNoSQL = "SELECT A.* FROM WOFFDTL A, WOFF B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";

        protected const string SaveMasterDataSQL = "SELECT * FROM WOFF";
        protected const string SaveDetailDataSQL = "SELECT * FROM WOFFDTL";

        protected const string DeleteMasterDataSQL = "DELETE FROM WOFF WHERE DocKey=@DocKey";
        protected const string DeleteDetailDataSQL = "DELETE FROM WOFFDTL WHERE DocKey=@DocKey";

        /// <summary>
        /// Both queries are templates: {0} takes a column list and {1} an optional clause, filled
        /// by string.Format.
        /// </summary>
        protected const string LoadAllMasterDataSQL = "SELECT {0} FROM WOFF {1}";
        protected const string LoadSearchMasterDataSQL = "SELECT DISTINCT {0} FROM WOFF A, WOFFDTL B WHERE (A.DocKey=B.DocKey)";
        protected const string LoadSearchMasterDataOnlySQL = "SELECT {0} FROM WOFF A";

        /// <summary>
        /// Report designer preview data covers the first five documents by DocKey. The detail query
        /// repeats the same TOP 5 subquery so its lines belong to those same masters, and keeps
        /// only lines marked PrintOut='T'.
        /// </summary>
        protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vStockWriteOff ORDER BY DocKey";
        protected const string LoadDesignReportDetailDataSQL = "SELECT * FROM vStockWriteOffDetail WHERE DocKey IN (SELECT TOP 5 DocKey FROM vStockWriteOff ORDER BY DocKey) AND PrintOut='T' ORDER BY DocKey, Seq";

        /// <summary>
        /// The inner query finds the distinct DocKeys whose master or detail rows match condition
        /// {1}. The outer query then returns one WOFF row per document, even when several detail
        /// lines match.
        /// </summary>
        protected const string BasicSearchSQL = " SELECT {0} FROM WOFF WHERE DocKey In (SELECT DISTINCT WOFF.DocKey FROM WOFF INNER JOIN WOFFDTL ON WOFF.DocKey = WOFFDTL.DocKey WHERE {1})";

        protected const string LoadReportMasterDataSQL = "SELECT * FROM vStockWriteOff WHERE DocKey=@DocKey";
        protected const string LoadReportDetailDataSQL = "SELECT * FROM vStockWriteOffDetail WHERE DocKey=@DocKey AND PrintOut='T' ORDER BY Seq";

        /// <summary>
        /// {0} takes a comma-separated list of DocKey values written straight into the IN clause.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * FROM vStockWriteOff WHERE DocKey IN ({0}) ";
        protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vStockWriteOffDetail WHERE DocKey IN ({0}) ORDER BY Seq";
        /// <summary>
        /// Listing designer preview uses the first 100 documents by DocKey. Unlike the
        /// single-document design query, it does not filter detail lines on PrintOut.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * FROM vStockWriteOff ORDER BY DocKey";
        protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT * FROM vStockWriteOffDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vStockWriteOff ORDER BY DocKey) ORDER BY DocKey, Seq";

        /// <summary>
        /// The LEFT OUTER JOIN keeps documents that have no detail rows, and DISTINCT removes the
        /// duplicate master rows the join produces for multi-line documents.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = " SELECT DISTINCT {0} FROM WOFF LEFT OUTER JOIN WOFFDTL ON (WOFF.DocKey=WOFFDTL.DocKey) WHERE {1}";

        /// <summary>
        /// LoadData(DocKey)
        /// returns a dataset containing 1 master table, 1 detail table, containing the document information 
        /// based on the dockey.
        /// </summary>
        protected virtual DataSet LoadData(long docKey)
        {
            // Returns null here. View, Edit and AddNew index Tables["Master"] of the result
            // directly, so an override must return a DataSet holding at least that table. AddNew
            // passes -1 and expects an empty Master table with the full schema to add a row to.
            return null;
        }
        /// <summary>
        /// LoadData(DocNo)
        /// returns a dataset containing 1 master table, 1 detail table, containing the document information 
        /// based on the document number.
        /// </summary>
        protected virtual DataSet LoadData(string docNo)
        {
            // Same contract as the DocKey overload. InternalView and InternalEdit treat an empty
            // Master table as document not found.
            return null;
        }

        /// <summary>
        /// Retrieve the document key of the first row of Master Table
        /// </summary>
        protected virtual long LoadFirst()
        {
            // -1 means no document. ViewFirst treats any negative key as none and returns null
            // instead of calling View.
            return -1;
        }

        /// <summary>
        /// Retrieve the document key of the last row of Master Table
        /// </summary>
        protected virtual long LoadLast()
        {
            // -1 means no document, which makes ViewLast return null.
            return -1;
        }

        /// <summary>
        /// Retrieve the document key of the next row of Master Table
        /// </summary>
        protected virtual long LoadNext(string docNo)
        {
            // docNo identifies the document being moved from. A negative result makes ViewNext
            // return null, for example when already at the last document.
            return -1;
        }

        /// <summary>
        /// Retrieve the document key of the previous row of Master Table
        /// </summary>
        protected virtual long LoadPrev(string docNo)
        {
            // A negative result makes ViewPrev return null, for example when already at the first
            // document.
            return -1;
        }
        /// <summary>
        /// Save changes of the stock write off object to the database
        /// </summary>
        protected internal virtual void SaveData(StockWriteOff stockWriteOff)
        {
        }

        /// <summary>
        /// DeleteData(DocKey)
        /// Deletes the document with the specified document key from the database.
        /// </summary>
        protected virtual void DeleteData(long docKey)
        {
        }

        /// <summary>
        /// Empty here, as are AdvanceSearch and BasicSearch. resultDataTable is left unchanged
        /// unless a subclass overrides these.
        /// </summary>
        public virtual void DocumentListingBasicSearch(StockWriteOffReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void AdvanceSearch(AdvancedStockWriteOffCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {            
        }

        public virtual void BasicSearch(StockWriteOffCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Updates the specified DataRow of DataTableAllMaster
        /// </summary>
        protected void UpdateAllMaster(DataTable sourceTable)
        {
            // DataRowCollection.Find throws when the table has no primary key. When no key has
            // been set, for example before the listing is loaded, the cache is left alone instead.
            if (this.myDataTableAllMaster.PrimaryKey.Length == 0)
            {
                return;
            }

            // Only the first row of sourceTable is used, and it is matched on its DocKey value.
            DataRow row = this.myDataTableAllMaster.Rows.Find(sourceTable.Rows[0]["DocKey"]);
            if (row == null)
            {
                // A document not yet in the listing gets a new detached row. It is added only
                // after its values are filled, so the table never holds a half-filled row.
                row = this.myDataTableAllMaster.NewRow();
            }

            //Get Only Master Table Columns
            foreach (DataColumn col in row.Table.Columns)
            {
                int pos = sourceTable.Columns.IndexOf(col.ColumnName);
                if (pos >= 0)
                {
                    row[col] = sourceTable.Rows[0][pos];
                }
            }            

            // Commits the column assignments before the row state is examined.
            row.EndEdit();

            // Detached here means the row came from NewRow above. An existing row was already
            // changed in place. For example, a source row with DocKey 10 that is absent from the
            // listing is added, while one that is present only has its matching columns
            // overwritten.
            if(row.RowState == DataRowState.Detached)
            {
                this.myDataTableAllMaster.Rows.Add(row);
            }
        }

        /// <summary>
        /// Delete the specified DataRow of DataTableAllMaster
        /// </summary>
        protected void DeleteAllMaster(long docKey)
        {
            // Same guard as UpdateAllMaster, because Find needs a primary key.
            if (this.myDataTableAllMaster.PrimaryKey.Length == 0)
            {
                return;
            }

            DataRow row = this.myDataTableAllMaster.Rows.Find(docKey);
            if (row != null)
            {
                // DataRow.Delete marks an existing row as Deleted, and removes a row that was only
                // Added outright. An unknown docKey is ignored.
                row.Delete();
            }       
        }

        public virtual void SaveDocumentInfoTable(DataTable table)
        {            
        }

        /// <summary>
        /// Returns null here. SaveDocumentInfoTable above is likewise empty.
        /// </summary>
        public virtual DataTable GetDocumentInfoTable(long[] docKeys)
        {
            return null;
        }

        private void CreateShadowMasterTable(DataSet ds)
        {
            // The name check means calling this twice on one DataSet adds the copy only once.
            if (ds.Tables.IndexOf(ShadowMasterTableName) < 0)
            {
                // DataTable.Copy takes structure, data and row states, so the shadow holds the
                // master rows as they stand at this moment. Later edits to Master do not change
                // it.
                DataTable shadowTable = ds.Tables[MasterTableName].Copy();
                shadowTable.TableName = ShadowMasterTableName;
                ds.Tables.Add(shadowTable);
            }
        }

        /// <summary>
        /// LoadFromTempDocument(docKey)
        /// return a StockWriteOff object consist of the data for the temp document;
        /// </summary>
        public StockWriteOff LoadFromTempDocument(long docKey)
        {
            // A null result means no temp document exists for this type code and key, and null is
            // passed back to the caller.
            DataSet ds = TempDocument.Create(myDBSetting).Load("WO", docKey);
            if (ds == null)
            {
                return null;
            }

            CreateShadowMasterTable(ds);
            StockWriteOffAction action;
            // A master row still in the Added state has never been stored in WOFF, so it reopens
            // as New. Any other state reopens as Edit. Unlike Edit, no fiscal year date check runs
            // on this path.
            if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
            {
                action = StockWriteOffAction.New;
            }
            else
            {
                action = StockWriteOffAction.Edit;
            }

            return new StockWriteOff(this, ds, action);
        }

        /// <summary>
        /// SaveToTempDocument(StockWriteOff)
        /// Saves the specified stock write off to 
        /// temp document table.
        /// </summary>
        public void SaveToTempDocument(StockWriteOff document, string saveReason)
        {
            // The document's whole DataSet is saved under its DocKey and the type code, together
            // with DocNo, the reason and Description for the temp record.
            TempDocument.Create(myDBSetting).Save(document.DocKey, "WO", (string)document.DocNo, saveReason, (string)document.Description, document.myDataSet);
        }

        /// <summary>
        /// AddNew
        /// Adds a new stock write off and returns it as the StockWriteOff object.
        /// The new document adds on with default document key and default document number.
        /// In order to use the new document, the document must be saved first.
        /// </summary>
        public StockWriteOff AddNew()
        {
            // The steps run in this order so the new master row exists before the shadow copy is
            // taken. The copy then contains it, and the OnNewDocument script sees a row that
            // already holds its defaults.
            DataSet ds = LoadData(-1);
            DataRow masterRow = ds.Tables[MasterTableName].NewRow();
            InitNewMasterRow(masterRow);
            ds.Tables[MasterTableName].Rows.Add(masterRow);
            CreateShadowMasterTable(ds);
            StockWriteOff stockWriteOff = new StockWriteOff(this, ds, StockWriteOffAction.New);
            StockWriteOffEventArgs evt = new StockWriteOffEventArgs(stockWriteOff);
            // The script method is looked up by name and parameter type, and receives event args
            // wrapping the new document.
            stockWriteOff.ScriptObject.RunMethod("OnNewDocument", new Type[] { evt.GetType() }, new object[] { evt });
            return stockWriteOff;
        }

        private void InitNewMasterRow(DataRow row)
        {
            // BeginEdit and EndEdit group all the default assignments into one edit of the row.
            row.BeginEdit();

            // Guid is filled only when the schema has that column, so LoadData schemas without it
            // still work.
            if (row.Table.Columns.Contains("Guid"))
            {
                row["Guid"] = Guid.NewGuid();
            }

            DBRegistry reg = DBRegistry.Create(this.myDBSetting);
            // A fresh key is taken from the registry counter on every AddNew, whether or not the
            // new document is later saved.
            row["DocKey"] = reg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["PrintCount"] = 0;
            row["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
            row["CanSync"] = CYDETOR.Data.Convert.BooleanToText(true);
            // Every new document shows the DocNo "<<New>>" until a number is assigned elsewhere.
            row["DocNo"] = "<<New>>";
            row["DocDate"] = CYDETOR.TelroNex.Application.SystemDate;
            // -1, empty user IDs and DateTime.MinValue fill the modification and creation fields
            // of a row that has never been saved.
            row["LastUpdate"] = -1;
            row["LastModifiedUserID"] = "";
            row["LastModified"] = DateTime.MinValue;
            row["CreatedUserID"] = "";
            row["CreatedTimeStamp"] = DateTime.MinValue;
            row.EndEdit();
        }

        /// <summary>
        /// View(DocKey)
        /// return the stockWriteOff object based on the dockey and 
        /// assume it as in View mode;
        /// </summary>
        public StockWriteOff View(long docKey)
        {
            // A key with no matching document gives an empty Master table, and InternalView turns
            // that into null.
            DataSet ds = LoadData(docKey);
            return InternalView(ds);
        }

        /// <summary>
        /// View(DocNo)
        /// return the stockWriteOff object based on the doc no and 
        /// assume it as in View mode;
        /// </summary>
        public StockWriteOff View(string docNo)
        {
            DataSet ds = LoadData(docNo);
            return InternalView(ds);
        }

        /// <summary>
        /// ViewFirst returns the first stock write off document
        /// </summary>
        public StockWriteOff ViewFirst()
        {
            long docKey = LoadFirst();
            if (docKey < 0)
            {
                return null;
            }
            else
            {
                return View(docKey);
            }
        }

        /// <summary>
        /// ViewLast returns the last stock write off document
        /// </summary>
        public StockWriteOff ViewLast()
        {
            long docKey = LoadLast();
            if (docKey < 0)
            {
                return null;
            }
            else
            {
                return View(docKey);
            }
        }

        /// <summary>
        /// ViewNext(docNo) returns the next stock write off document
        /// corresponding to the given document number.
        /// </summary>
        public StockWriteOff ViewNext(string docNo)
        {
            long docKey = LoadNext(docNo);
            if (docKey < 0)
            {
                return null;
            }
            else
            {
                return View(docKey);
            }
        }

        /// <summary>
        /// ViewPrev(docNo) returns the previous stock write off document 
        /// corresponding to the given document number .
        /// </summary>
        public StockWriteOff ViewPrev(string docNo)
        {
            long docKey = LoadPrev(docNo);
            if (docKey < 0)
            {
                return null;
            }
            else
            {
                return View(docKey);
            }
        }

        private StockWriteOff InternalView(DataSet newDataSet)
        {
            // An empty Master table means the key or number matched nothing. null is returned
            // instead of an exception from indexing Rows[0].
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
            {
                return null;
            }

            CreateShadowMasterTable(newDataSet);
            // The same data can be opened in View or Edit mode; only the action passed here
            // differs.
            return new StockWriteOff(this, newDataSet, StockWriteOffAction.View);
        }

        /// <summary>
        /// Edit(DocKey)
        /// return the StockWriteOff object based on the dockey 
        /// and assume it as in Edit mode.
        /// </summary>
        public StockWriteOff Edit(long docKey)
        {
            DataSet ds = LoadData(docKey);
            return InternalEdit(ds);
        }

        /// <summary>
        /// Edit(DocNo)
        /// return the StockWriteOff object based on the docno 
        /// and assume it as in Edit mode.
        /// </summary>
        public StockWriteOff Edit(string docNo)
        {
            DataSet ds = LoadData(docNo);
            return InternalEdit(ds);
        }

        private StockWriteOff InternalEdit(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
            {
                return null;
            }

            // The document's date goes through the fiscal year check before an editable object is
            // built, so the check runs when editing starts rather than only at save.
            DateTime docDate = Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
            myFiscalYear.CheckTransactionDate(docDate, "StockWriteOff", myDBSetting);
            CreateShadowMasterTable(newDataSet);
            return new StockWriteOff(this, newDataSet, StockWriteOffAction.Edit);
        }

        /// <summary>
        /// GetDocKeyByDocNo(DocNo)
        /// returns the dockey retrieve from database based on the specified document number.
        /// </summary>
        private long GetDocKeyByDocNo(string docNo)
        {
            // docNo fills the "?" placeholder of the query. A missing row gives -1, the same "not
            // found" value used by the navigation loaders.
            object obj = myDBSetting.ExecuteScalar("SELECT DocKey FROM WOFF WHERE DocNo=?", docNo);
            if (obj == null)
            {
                return -1;
            }
            else
            {
                return Convert.ToInt64(obj);
            }
        }

        /// <summary>
        /// Delete(DocKey)
        /// deletes the document corresponding to the given dockey.
        /// </summary>
        public void Delete(long docKey)
        {
            this.DeleteData(docKey);
        }

        /// <summary>
        /// Delete(DocNo)
        /// deletes the document corresponding to the given document number.
        /// </summary>
        public void Delete(string docNo)
        {
            // An unknown docNo reaches DeleteData as -1. What that does depends on the subclass.
            long docKey = GetDocKeyByDocNo(docNo);
            this.DeleteData(docKey);
        }

        public bool CancelDocument(long docKey, string userID)
        {
            // The document is loaded in View mode and the work is done by
            // StockWriteOff.CancelDocument. true only reports that a document was found; false
            // means no document has this key.
            StockWriteOff stockWriteOff = this.View(docKey);
            if (stockWriteOff != null)
            {
                stockWriteOff.CancelDocument(userID);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool CancelDocument(string docNo, string userID)
        {
            // Same as the DocKey overload, but finds the document by number.
            StockWriteOff stockWriteOff = this.View(docNo);
            if (stockWriteOff != null)
            {
                stockWriteOff.CancelDocument(userID);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UncancelDocument(long docKey, string userID)
        {
            // Mirrors CancelDocument: loads in View mode, delegates to
            // StockWriteOff.UncancelDocument, and returns false only when no document has this
            // key.
            StockWriteOff stockWriteOff = this.View(docKey);
            if (stockWriteOff != null)
            {
                stockWriteOff.UncancelDocument(userID);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UncancelDocument(string docNo, string userID)
        {
            // Same as the DocKey overload, but finds the document by number.
            StockWriteOff stockWriteOff = this.View(docNo);
            if (stockWriteOff != null)
            {
                stockWriteOff.UncancelDocument(userID);
                return true;
            }
            else
            {
                return false;
            }
        }

        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables[DetailTableName];
            DataTable serialNoTrans = ds.Tables[SerialNoTableName];
            // Nothing is posted when there are no detail lines or no serial-number rows.
            if (detailTable.Rows.Count == 0)
            {
                return;
            }
            if (serialNoTrans.Rows.Count == 0)
            {
                return;
            }

            // A cancelled document posts no serial numbers at all.
            if (Convert.TextToBoolean(ds.Tables[MasterTableName].Rows[0]["Cancelled"]))
            {
                return;
            }

            SerialNumberHelper serialNoHepler = new SerialNumberHelper(newDBSetting, "WO");
            // Every row in Rows is passed, whatever its state, together with the master row and
            // the whole serial table. The helper, created for type code "WO", decides per line
            // what to write.
            foreach (DataRow detail in detailTable.Rows)
            {
                serialNoHepler.SaveSerialNo(ds.Tables[MasterTableName].Rows[0], detail, serialNoTrans);
            }
        }

        /// <summary>
        /// Unlike SaveSerialNo, there is no cancelled check here; the caller passes the target
        /// state in isCancelled for each line.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
        {
            DataTable detailTable = ds.Tables[DetailTableName];
            DataTable serialNoTrans = ds.Tables[SerialNoTableName];
            if (detailTable.Rows.Count == 0)
            {
                return;
            }
            if (serialNoTrans.Rows.Count == 0)
            {
                return;
            }

            SerialNumberHelper serialNoHepler = new SerialNumberHelper(newDBSetting, "WO");
            foreach (DataRow detail in detailTable.Rows)
            {
                serialNoHepler.CancellationSN(detail, serialNoTrans, isCancelled);
            }
        }

        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables[DetailTableName];
            DataTable serialNoTrans = ds.Tables[SerialNoTableName];
            if (detailTable.Rows.Count == 0)
            {
                return;
            }
            if (serialNoTrans.Rows.Count == 0)
            {
                return;
            }

            // The master row supplies the DocKey and the current cancelled flag that the helper
            // receives with every detail line.
            DataRow master = ds.Tables[MasterTableName].Rows[0];
            bool isCancelled = Convert.TextToBoolean(master["Cancelled"]);

            SerialNumberHelper serialNoHepler = new SerialNumberHelper(newDBSetting, "WO");
            long dockey = Convert.ToInt64(master["DocKey"]);
            foreach (DataRow detail in detailTable.Rows)
            {
                serialNoHepler.DeleteSN(dockey, detail, serialNoTrans, isCancelled, true);
            }
        }
        
        /// <summary>
        /// Returns 0 here and loads nothing. SearchMaster below also returns 0 unless overridden.
        /// </summary>
        public virtual int InquireAllMaster(string columnSQL, bool hasYearMonth)
        {
            return 0;
        }

        public virtual int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
        {
            return 0;
        }

        protected void PostToStockCosting(DataSet ds, DBSetting newDBSetting)
        {
            DataRow master = ds.Tables[MasterTableName].Rows[0];
            DataTable detailTable = ds.Tables[DetailTableName];
            DateTime docDate = Convert.ToDateTime(master["DocDate"]);
            long docKey = Convert.ToInt64(master["DocKey"]);

            // Only documents dated on or after the fiscal year's actual data start date and not
            // cancelled are posted. Any other document has its existing costing entries removed
            // instead, so cancelling or back-dating a document withdraws its stock movement.
            if (docDate >= myFiscalYear.ActualDataStartDate && !Convert.TextToBoolean(master["Cancelled"]))
            {
                // Read once per posting rather than per line. It decides whether lines are
                // converted to the base UOM below.
                bool enableMultiUOM = ModuleControl.GetOrCreate(newDBSetting).ModuleController.AdvancedMultiUOM.Enable;
                StockTrans trans = new StockTrans(newDBSetting, "WO", docKey);
                // Lines without an ItemCode are skipped, lines are taken in Seq order, and
                // CurrentRows leaves out deleted lines.
                foreach (DataRow detail in detailTable.Select("ItemCode IS NOT NULL", "Seq",DataViewRowState.CurrentRows))
                {
                    decimal qty = Convert.ToDecimal(detail["Qty"]);
                    string itemCode = detail["ItemCode"].ToString();
                    string uom = detail["UOM"].ToString();

                    // Without advanced multi-UOM, each line is posted in the item's base UOM. For
                    // example, qty 2 in a UOM with rate 12 becomes 24, rounded by the quantity
                    // decimal setting. A rate of 0 leaves the line's own UOM and quantity
                    // unchanged.
                    if (enableMultiUOM == false)
                    {
                        StockHelper helper = StockHelper.Create(newDBSetting);
                        decimal rate = helper.GetItemUOMRate(itemCode, uom);
                        if (rate != 0)
                        {
                            uom = helper.GetBaseUOM(detail["ItemCode"].ToString());
                            qty = ((BaseDecimalSetting)this.myDecimalSetting).RoundQuantity(qty * rate);
                        }
                    }

                    // The quantity is negated, so each line is posted as stock leaving the
                    // location. Batch, project and department values are passed as they are,
                    // including DBNull.
                    trans.Add(Convert.ToInt64(detail["DtlKey"]), itemCode, uom, detail["Location"].ToString(), detail["BatchNo"], detail["ProjNo"], detail["DeptNo"], docDate, -qty, 0m, 0L);
                }
                // All lines go to stock costing as a single transaction for this DocKey.
                StockCosting.Create(newDBSetting).Add(trans);
            }
            else
            {
                DeleteFromStockCosting(docKey, newDBSetting);
            }
        }

        protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
        {
            StockCosting.Create(newDBSetting).Remove("WO", docKey);
        }

        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType eventType)
        {
            DataRow master = ds.Tables[MasterTableName].Rows[0];
            // Each audited master column gets a localized caption and a value type used for
            // formatting in the trail.
            AuditColumnMap masterColumnMap = new AuditColumnMap(Localizer.GetString(StockWriteOffColumnStringId.StockWriteOff), ds.Tables[MasterTableName]);
            masterColumnMap.AddColumn("DocNo", Localizer.GetString(StockWriteOffColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String);
            masterColumnMap.AddColumn("DocDate", Localizer.GetString(StockWriteOffColumnStringId.Date), DocumentAuditTrail.ColumnType.Date);
            masterColumnMap.AddColumn("Description", Localizer.GetString(StockWriteOffColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            masterColumnMap.AddColumn("RefDocNo", Localizer.GetString(StockWriteOffColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);
            // When remark names are configured for this document type they become the captions.
            // Otherwise the default localized Remark1 to Remark4 captions are used.
            RemarkNameEntity remarkObj = RemarkName.Create(dbSetting).GetRemarkName("WO");
            if (null == remarkObj)
            {
                masterColumnMap.AddColumn("Remark1", Localizer.GetString(StockWriteOffColumnStringId.Remark1), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark2", Localizer.GetString(StockWriteOffColumnStringId.Remark2), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark3", Localizer.GetString(StockWriteOffColumnStringId.Remark3), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark4", Localizer.GetString(StockWriteOffColumnStringId.Remark4), DocumentAuditTrail.ColumnType.String);
            }
            else
            {
                masterColumnMap.AddColumn("Remark1", remarkObj.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark2", remarkObj.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark3", remarkObj.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);
                masterColumnMap.AddColumn("Remark4", remarkObj.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);
            }

            AuditColumnMap detailColumnMap = new AuditColumnMap(Localizer.GetString(StockWriteOffDetailColumnStringId.Detail), ds.Tables[DetailTableName]);
            // ItemCode and UOM are the only detail columns added with the extra true argument.
            detailColumnMap.AddColumn("ItemCode", Localizer.GetString(StockWriteOffDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
            detailColumnMap.AddColumn("UOM", Localizer.GetString(StockWriteOffDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            detailColumnMap.AddColumn("Description", Localizer.GetString(StockWriteOffDetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            detailColumnMap.AddColumn("Location", Localizer.GetString(StockWriteOffDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
            detailColumnMap.AddColumn("BatchNo", Localizer.GetString(StockWriteOffDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
            detailColumnMap.AddColumn("ProjNo", Localizer.GetString(StockWriteOffDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            detailColumnMap.AddColumn("DeptNo", Localizer.GetString(StockWriteOffDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            detailColumnMap.AddColumn("Qty", Localizer.GetString(StockWriteOffDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            detailColumnMap.AddColumn("UnitCost", Localizer.GetString(StockWriteOffDetailColumnStringId.UnitCost), DocumentAuditTrail.ColumnType.Currency);
            detailColumnMap.AddColumn("SerialNoList", Localizer.GetString(StockWriteOffDetailColumnStringId.SerialNoList), DocumentAuditTrail.ColumnType.String);
            detailColumnMap.AddColumn("Numbering", Localizer.GetString(StockWriteOffDetailColumnStringId.Numbering), DocumentAuditTrail.ColumnType.String);

            DocumentAuditTrail docAuditTrail = new DocumentAuditTrail(dbSetting, "WO");
            // The audit trail is written first. BuildAuditLog then fills activityStreamString from
            // the same column maps for the activity entry below.
            docAuditTrail.PostAuditLog(masterColumnMap, detailColumnMap, dbSetting, eventType);
            string activityStreamString = "";
            docAuditTrail.BuildAuditLog(masterColumnMap, detailColumnMap, eventType, ref activityStreamString);

            // Values of a Deleted row can only be read through the Original version, so the key is
            // taken from there in that case.
            long docKey = master.RowState == DataRowState.Deleted ? Convert.ToInt64(master["DocKey", DataRowVersion.Original]) : Convert.ToInt64(master["DocKey"]);
            string eventName = "";
            if (eventType == AuditTrail.EventType.New)
            {
                // A new document is always logged, using its current DocNo.
                eventName = Localizer.GetString(StockWriteOffString.CreateNewStockWriteOff, myUserAuthentication.LoginUserID, master["DocNo"].ToString());
                Activity.Log(myDBSetting, "WO", docKey, 0, eventName, activityStreamString);
            }
            else if (eventType == AuditTrail.EventType.Update)
            {
                // An update is logged only when BuildAuditLog produced text for it. The Original
                // DocNo is used so the entry names the number as it was before the change.
                if (activityStreamString.Length > 0)
                {
                    eventName = Localizer.GetString(StockWriteOffString.UpdatedStockWriteOff, myUserAuthentication.LoginUserID, master["DocNo", DataRowVersion.Original].ToString());
                    Activity.Log(myDBSetting, "WO", docKey, 0, eventName, activityStreamString);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                // The DocNo of a deleted row is readable only through the Original version.
                eventName = Localizer.GetString(StockWriteOffString.DeletedStockWriteOff, myUserAuthentication.LoginUserID, master["DocNo", DataRowVersion.Original].ToString());
                Activity.Log(myDBSetting, "WO", docKey, 0, eventName, activityStreamString);
            }
        }

        public void SaveReportOption()
        {
            // Written to the same setting file the constructor reads, so the next command instance
            // starts with these options.
            PersistenceUtil.SaveUserSetting(this.myReportOption, StockWriteOffCommand.ReportOptionSettingFileName);
        }
        #region Report
        protected virtual DataSet LoadDesignReportData()
        {
            // Returns null here. LoadReportData below does the same unless overridden.
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet dataSource = new DocumentReportDataSet(myDBSetting, "Stock Write Off", "Stock Write Off Master", "Stock Write Off Detail");
            // Tables are taken by position, master first and detail second. The relation below
            // finds them by name, so the loaded tables must be named Master and Detail (Copy keeps
            // the name).
            dataSource.Tables.Add(dsReportData.Tables[0].Copy());
            dataSource.Tables.Add(dsReportData.Tables[1].Copy());
            // The relation is created without constraints, so a detail row with no matching master
            // does not stop the data set from being built.
            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                dataSource.Tables[MasterTableName].Columns["DocKey"],
                dataSource.Tables[DetailTableName].Columns["DocKey"], false);
            dataSource.Relations.Add(masterDetailRelation);
            // Default tables are added after the document tables and their relation are in place.
            dataSource.AddDefaultTables();
            return dataSource;
        }

        public object GetReportDesignerDataSource()
        {
            DataSet ds = LoadDesignReportData();
            // Report designer data uses the same preparation as printing, so a layout designed
            // against it binds to the same tables.
            return PreparingReportDataSet(ds);
        }

        public object GetReportDataSource(long docKey)
        {
            DataSet ds = LoadReportData(docKey);
            return PreparingReportDataSet(ds);
        }

        public object GetReportDataSource(string dockeys)
        {
            // Takes a list of keys but builds the plain document data set, without the listing
            // option and summary tables.
            DataSet ds = LoadDocumentListingReportData(dockeys);
            return PreparingReportDataSet(ds);
        }

        public void PrintReport(SearchCriteria criteria)
        {
        }

        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, string docKeys, StockWriteOffReportingCriteria criteria, string dataName)
        {
            // Unlike PreparingReportDataSet, the data set name comes from the caller and the
            // relation is set up by table position rather than by name.
            DocumentReportDataSet dataSource = new DocumentReportDataSet(myDBSetting, dataName, "Stock Write Off Master", "Stock Write Off Detail");
            dataSource.Tables.Add(dsReportData.Tables[0].Copy());
            dataSource.Tables.Add(dsReportData.Tables[1].Copy());
            dataSource.Relations.Add("MasterDetailRelation", dataSource.Tables[0].Columns["DocKey"], dataSource.Tables[1].Columns["DocKey"], false);
            // "WOFF" is the base table name for the summaries; AddSummaryTable appends "DTL" to
            // reach the detail table.
            AddFinalizeTables(myDBSetting, criteria, dataSource, docKeys, "WOFF");

            dataSource.AddDefaultTables();
            return dataSource;
        }

        public object GetDocumentListingReportDataSource(string docKeys, StockWriteOffReportingCriteria criteria)
        {
            DataSet ds = LoadDocumentListingReportData(docKeys);
            return PreparingDocumentListingReportDataSet(ds, docKeys, criteria, StockWriteOffCommand.ListingStyleReportType);
        }

        public object GetDocumentListingReportDesignerDataSource(StockWriteOffReportingCriteria criteria)
        {
            DataSet ds = LoadDocumentListingReportDesignerData();
            string docKeys = "";
            // Keys are joined with ", " after each one, so keys 5 and 7 give "5, 7, ". That string
            // is handed to the summary queries.
            foreach (DataRow row in ds.Tables[StockWriteOffCommand.MasterTableName].Rows)
            {
                docKeys += row["Dockey"] + ", ";
            }
            
            return PreparingDocumentListingReportDataSet(ds, docKeys, criteria, StockWriteOffCommand.ListingStyleReportType);
        }

        protected virtual DataSet LoadDocumentListingReportData(string docKeys)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        public static TelroNex.Report.EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            string query = "Select A.DocNo, A.DocDate From WOFF A WHERE A.DocKey = ?";
            // docKey fills the "?" placeholder. When no document matches, an EmailAndFaxInfo with
            // nothing set is returned.
            DataRow row = dbSetting.GetFirstDataRow(query, docKey);
            if (null == row)
            {
                return new TelroNex.Report.EmailAndFaxInfo();
            }

            TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo = new TelroNex.Report.EmailAndFaxInfo();
            // The subject is the localized document type name, the document number and the date
            // formatted by the general setting, joined as "{type} {number}, dated {date}".
            emailAndFaxInfo.Subject = string.Format("{0} {1}, dated {2}",
                                                CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString("WO"),
                                                row["DocNo"].ToString(),
                                                CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(Convert.ToDateTime(row["DocDate"])));
            string fileName = string.Format("{0} {1}", CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString("WO"), row["DocNo"].ToString());
            // The attachment name leaves out the date and goes through ConvertToValidFilename
            // before use as a file name.
            emailAndFaxInfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(fileName);
            return emailAndFaxInfo;
        }

        public static void AddFinalizeTables(DBSetting dbSetting, StockWriteOffReportingCriteria criteria, DataSet dsReport, string docKeys, string masterTableName)
        {
            // The order matters: the option table is added first, then group and sort columns on
            // Tables[0], which must already be the master table, then the summaries.
            CreateReportOptionTable(criteria, dsReport);
            CreateGroupIDAndSortIDColumn(criteria, dsReport);
            AddSummaryTable(dbSetting, dsReport, docKeys, masterTableName);
        }

        public static void AddSummaryTable(DBSetting dbSetting, DataSet ds, string docKeys, string masterTableName)
        {
            // Each summary runs its own query with the same docKeys string. For a base name of
            // "WOFF" the detail table becomes "WOFFDTL".
            ds.Tables.Add(GetItemAnalysisSummaryTable(dbSetting, docKeys, masterTableName + "DTL"));
            ds.Tables.Add(GetDateAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
            ds.Tables.Add(GetMonthAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
            ds.Tables.Add(GetYearAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
        }

        public static void CreateReportOptionTable(StockWriteOffReportingCriteria criteria, DataSet dsReport)
        {
            DataTable t = new DataTable("Report Option");
            t.Columns.Add("Criteria", typeof(string));
            t.Columns.Add("ShowCriteria", typeof(string));
            t.Columns.Add("GroupBy", typeof(string));
            t.Columns.Add("SortBy", typeof(string));
            t.Columns.Add("FromDate", typeof(DateTime));
            t.Columns.Add("ToDate", typeof(DateTime));
            t.Columns.Add("DocumentFilterTypeString", typeof(string));
            t.Columns.Add("CancelledStatus", typeof(string));

            // A null criteria is replaced by default criteria, so the option table always has its
            // one row.
            if (null == criteria)
            {
                criteria = new StockWriteOffReportingCriteria();
            }

            DataRow row = t.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;
            // Only a range filter gives real bounds. A missing or empty end becomes
            // DateTime.MinValue or DateTime.MaxValue, and a filter of any other type spans the
            // whole date range.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if (null == criteria.DateFilter.From || criteria.DateFilter.From.ToString().Length == 0)
                {
                    row["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    row["FromDate"] = (DateTime)criteria.DateFilter.From;
                }

                if (null == criteria.DateFilter.To || criteria.DateFilter.To.ToString().Length == 0)
                {
                    row["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    row["ToDate"] = (DateTime)criteria.DateFilter.To;
                }
            }
            else
            {
                row["FromDate"] = DateTime.MinValue;
                row["ToDate"] = DateTime.MaxValue;
            }

            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            // Any option other than show all or cancelled only is shown as "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.ShowAllDocument)
            {
                row["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.CancelledDocumentOnly)
            {
                row["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                row["CancelledStatus"] = "Show Uncancelled";
            }

            t.Rows.Add(row);
            dsReport.Tables.Add(t);
        }

        public static void CreateGroupIDAndSortIDColumn(StockWriteOffReportingCriteria criteria, DataSet dsReport)
        {
            // These five string columns are added to the master table. With null criteria they
            // stay DBNull on every row.
            dsReport.Tables[0].Columns.Add("GroupID", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDDisplay", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDName", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDDescription", typeof(string));
            dsReport.Tables[0].Columns.Add("SortID", typeof(string));
            foreach (DataRow r in dsReport.Tables[0].Rows)
            {
                if (null != criteria)
                {
                    if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        // Date sort IDs use year, month and day digits, so ordering them as
                        // strings gives date order.
                        DateTime docDate = Convert.ToDateTime(r["DocDate"]);
                        string sortID = docDate.ToString("yyyyMMdd");
                        r["SortID"] = sortID;
                    }
                    else
                    {
                        //SortID by DocNo
                        r["SortID"] = r["DocNo"].ToString();
                    }

                    if (criteria.GroupBy == ListingGroupByOption.Date)
                    {
                        // GroupID uses year/month/day order so groups sort by date, while
                        // GroupIDDisplay shows the day first.
                        DateTime docDate = Convert.ToDateTime(r["DocDate"]);
                        r["GroupID"] = Convert.ToDateTime(r["DocDate"]).ToString("yyyy/MM/dd"); ;
                        r["GroupIDDisplay"] = Convert.ToDateTime(r["DocDate"]).ToString("dd/MM/yyyy");
                        r["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Date) + ":";
                        r["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + docDate.ToString("dd/MM/yyyy");
                        r.EndEdit();
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                    {
                        DateTime docDate = Convert.ToDateTime(r["DocDate"]);
                        // The yyyyMM ID sorts months in order. The display and description show
                        // the month name and year instead.
                        string monthId = docDate.ToString("yyyyMM");
                        r["GroupID"] = monthId;
                        r["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();
                        r["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Month) + ":";
                        r["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + CYDETOR.Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();
                        r.EndEdit();
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                    {
                        DateTime docDate = Convert.ToDateTime(r["DocDate"]);
                        // Year grouping uses the four-digit year for both the ID and the display.
                        // A GroupBy option other than date, month or year leaves all group columns
                        // null.
                        r["GroupID"] = docDate.Year.ToString();
                        r["GroupIDDisplay"] = r["GroupID"];
                        r["GroupIDName"] = Localizer.GetString(ListingGroupByOption.Year) + ":";
                        r["GroupIDDescription"] = Localizer.GetString(StockStringId.GroupBy) + " " + docDate.Year.ToString();
                        r.EndEdit();
                    }
                }
            }
        }

        public static DataTable GetItemAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string tableName)
        {
            // The whole key list goes in as one parameter and is expanded by LIST in SQL. The
            // inner joins to Item and ItemUOM drop lines whose item or UOM has no row there,
            // including lines with no ItemCode. Quantity and subtotal are summed per item and UOM.
            string query = string.Format("SELECT A.ItemCode, A.UOM, B.Description AS ItemDescription, C.Rate, SUM(A.Qty) AS Qty, SUM(A.Subtotal) AS Amount FROM {0} A, Item B, ItemUOM C WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.ItemCode=B.ItemCode AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM Group By A.ItemCode, A.UOM, B.Description, C.Rate ORDER BY A.ItemCode, A.UOM", tableName);
            DataTable t = dbSetting.GetDataTable(query, false, new SqlParameter("@DocKeyList", docKeys));
            t.TableName = "Item Code Analysis";
            return t;
        }

        public static DataTable GetDateAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
        {
            // Detail quantities are summed per document in D before the join, so each document's
            // Total is counted once however many lines it has. The LEFT OUTER JOIN keeps documents
            // without item lines, whose Qty is then NULL. Date is the DocDate in style 112 text.
            string query = string.Format("SELECT convert(nvarchar(10),A.DocDate,112) AS Date, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount " +
                   "FROM {0} A LEFT OUTER JOIN " +
                   "(SELECT B.DocKey, SUM(B.Qty) AS Qty " +
                        "FROM {1} B " +
                        "WHERE B.ItemCode IS NOT NULL " +
                        "Group By B.DocKey) AS D " +
                        "ON A.DocKey = D.DocKey " +
                   "WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) " +
                   "Group By A.DocDate ", masterTableName, detailTableName);

            DataTable t = dbSetting.GetDataTable(query, false, new SqlParameter("@DocKeyList", docKeys));
            t.TableName = "Analysis by Date";
            return t;
        }

        public static DataTable GetMonthAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
        {
            // Rows are grouped by the month-name-and-year text. The query has no ORDER BY, so the
            // row order is not guaranteed to follow the calendar.
            string query = string.Format("SELECT DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS Month, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount " +
                   "FROM {0} A LEFT OUTER JOIN " +
                   "(SELECT B.DocKey, SUM(B.Qty) AS Qty " +
                        "FROM {1} B " +
                        "WHERE B.ItemCode IS NOT NULL " +
                        "Group By B.DocKey) AS D " +
                        "ON A.DocKey = D.DocKey " +
                   "WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) " +
                   "Group By DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4))", masterTableName, detailTableName);

            DataTable t = dbSetting.GetDataTable(query, false, new SqlParameter("@DocKeyList", docKeys));
            t.TableName = "Analysis by Month";
            return t;
        }

        public static DataTable GetYearAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
        {
            // Same per-document quantity subquery as the date and month summaries, grouped by the
            // year of DocDate.
            string query = string.Format("SELECT Year(A.DocDate) AS Year, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount " +
                                "FROM {0} A LEFT OUTER JOIN " +
                                "(SELECT B.DocKey, SUM(B.Qty) AS Qty " +
                                     "FROM {1} B " +
                                     "WHERE B.ItemCode IS NOT NULL " +
                                     "Group By B.DocKey) AS D " +
                                     "ON A.DocKey = D.DocKey " +
                                "WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) " +
                                "Group By Year(A.DocDate) ", masterTableName, detailTableName);

            DataTable t = dbSetting.GetDataTable(query, false, new SqlParameter("@DocKeyList", docKeys));
            t.TableName = "Analysis by Year";
            return t;
        }
        #endregion
    }
}
