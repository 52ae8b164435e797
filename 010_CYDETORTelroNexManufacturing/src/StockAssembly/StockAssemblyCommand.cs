/*
 * Implements the command object for stock assembly documents. A static Create checks the login,
 * builds the SQL-server subclass and fills in the registry, stock helper, fiscal year, settings
 * and user objects that later calls rely on. Loading, saving and navigation go through protected
 * virtual methods whose bodies here return null, -1 or nothing. The public AddNew, View, Edit,
 * navigation and cancel methods wrap the loaded DataSet in a StockAssembly object in the matching
 * mode. Protected helpers take a document's Master, Detail and SerialNoTrans tables and post
 * serial-number ranges, stock costing transactions and audit or activity logs. The report methods
 * copy loaded data into a report DataSet joined on DocKey, with the listing variant adding summary
 * tables.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.RegistryID;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.ActivityStream;

#endregion

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    /// <summary>
    /// Base command for stock assembly documents. Instances are obtained through Create, which is
    /// the only shown path that fills the DB setting, registry, helper and settings fields; the
    /// internal constructor leaves all of them null.
    /// </summary>
    public class StockAssemblyCommand
    {
        /// <summary>
        /// Report type names. ListingStyleReportType is passed as the data name whenever a listing
        /// report DataSet is prepared.
        /// </summary>
        public const string DocumentStyleReportType = "Stock Assembly Document";
        public const string ListingStyleReportType = "Stock Assembly Listing";

        /// <summary>
        /// The constructor reads the report option from this per-user setting file, and
        /// SaveReportOption writes it back to the same file.
        /// </summary>
        protected const string ReportOptionSettingFileName = "StockAssemblyReportOption.setting";

        /// <summary>
        /// Table names inside a document DataSet. The serial-number, costing, audit and report code
        /// below looks tables up by these names, so any DataSet handed to it must use them.
        /// </summary>
        internal const string MasterTableName = "Master";
        internal const string DetailTableName = "Detail";
        internal const string ASMBOMOptionalTableName = "ASMBOMOptional";
        internal const string SerialNoTableName = "SerialNoTrans";
        /// <summary>
        /// Created empty by the constructor and exposed read-only through DataTableAllMaster;
        /// nothing in this class adds rows to it.
        /// </summary>
        protected DataTable myDataTableAllMaster;

        /// <summary>
        /// PostToStockCosting uses this stock helper to find the base UOM of every component and of
        /// the assembled item.
        /// </summary>
        protected internal CYDETOR.TelroNex.Stock.StockHelper myHelper;
        /// <summary>
        /// These are set by Create from the dbSetting it receives and are shared by every method of
        /// the instance.
        /// </summary>
        protected internal DBSetting myDBSetting;
        protected internal DBRegistry myDBReg;
        /// <summary>
        /// Fiscal year object. InternalEdit uses it to check a document's date, and
        /// PostToStockCosting compares DocDate with its ActualDataStartDate to decide whether a
        /// document is posted or removed from costing.
        /// </summary>
        internal CYDETOR.TelroNex.Common.FiscalYear myFiscalYear;
        internal CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        internal CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Supplies the default Location for a new master row and the login user ID placed in
        /// activity log lines.
        /// </summary>
        internal CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// The constructor guarantees this is never null by falling back to a default
        /// BasicReportOption.
        /// </summary>
        private BasicReportOption myReportOption;

        #region SQL Constants

        /// <summary>
        /// Selects the master row for one DocKey; a key that matches nothing returns zero rows.
        /// </summary>
        protected const string LoadMasterDataSQL = "SELECT * " +
            "FROM ASM " +
            "WHERE DocKey=@DocKey";

        /// <summary>
        /// Detail rows for one DocKey, ordered by Seq so that lines come back in their stored
        /// sequence.
        /// </summary>
        protected const string LoadDetailDataSQL = "SELECT * " +
            "FROM ASMDTL " +
            "WHERE DocKey=@DocKey " +
            "ORDER BY Seq";

        /// <summary>
        /// Lookup by document number instead of key.
        /// </summary>
        protected const string LoadMasterDataByDocNoSQL = "SELECT * " +
            "FROM ASM " +
            "WHERE DocNo=@DocNo";

        /// <summary>
        /// The detail table is filtered through a join back to ASM on DocKey, because the DocNo
        /// filter applies to the master.
        /// </summary>
        protected const string LoadDetailDataByDocNoSQL = "SELECT A.* " +
            "FROM ASMDTL A, ASM B " +
            "WHERE A.DocKey=B.DocKey " +
            "AND B.DocNo=@DocNo " +
            "ORDER BY A.Seq";

        protected const string SaveMasterDataSQL = "SELECT * " +
            "FROM ASM";

        protected const string SaveDetailDataSQL = "SELECT * " +
            "FROM ASMDTL";

        protected const string SaveASMBOMOptionalSQL = "SELECT * " +
            "FROM ASMBOMOptional";

        /// <summary>
        /// Master and detail rows are removed by two separate statements, each keyed on DocKey.
        /// </summary>
        protected const string DeleteMasterDataSQL = "DELETE FROM ASM WHERE DocKey=@DocKey";

        protected const string DeleteDetailDataSQL = "DELETE FROM ASMDTL WHERE DocKey=@DocKey";

        /// <summary>
        /// Returns the ITEMUOM rate, UOM and cost only for the UOM that ITEM lists as the item's
        /// BaseUOM.
        /// </summary>
        protected const string LoadItemUOMDataSQL = "SELECT " +
            "a.Rate, a.UOM," +
            " a.Cost " +
            "FROM " +
            "ITEMUOM a, ITEM b " +
            "WHERE " +
            "a.ItemCode=b.ItemCode AND " +
            "a.UOM=b.BaseUOM AND " +
            "a.ItemCode=@ItemCode";

        /// <summary>
        /// BOM component rows for one item, ordered by Seq.
        /// </summary>
        protected const string LoadItemBOMDataSQL = "SELECT * " +
            "FROM ItemBOM " +
            "WHERE ItemCode=@ItemCode " +
            "ORDER BY ItemCode, Seq";

        /// <summary>
        /// {0} takes the column list. TransferFrom gives the DocNo of the linked ASMOrder and is
        /// blank for a cancelled document; because of the outer join it is null when
        /// FromASMOrderDocKey matches no order row.
        /// </summary>
        protected const string LoadAllMasterDataSQL = "SELECT {0}" +
            ", CASE WHEN ASM.Cancelled <> 'T' THEN ASMOrder.DocNo ELSE '' END AS TransferFrom " +
            "FROM ASM " +
            "LEFT OUTER JOIN ASMOrder ON ASM.FromASMOrderDocKey = ASMOrder.DocKey ";

        /// <summary>
        /// DISTINCT collapses the repeated master columns that the join to ASMDTL produces when one
        /// document has several detail lines.
        /// </summary>
        protected const string LoadSearchMasterDataSQL = "SELECT DISTINCT {0} " +
            "FROM ASM A, ASMDTL B " +
            "WHERE (A.DocKey=B.DocKey)";

        /// <summary>
        /// Search variant that reads the master table alone, with no detail join.
        /// </summary>
        protected const string LoadSearchMasterDataOnlySQL = "SELECT {0} " +
            "FROM ASM A";

        /// <summary>
        /// Designer preview data is limited to the first five documents by DocKey. The detail query
        /// below uses the same subquery, so both tables cover the same five documents.
        /// </summary>
        protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * " +
            "FROM vStockAssembly " +
            "ORDER BY DocKey";

        protected const string LoadDesignReportDetailDataSQL = "SELECT * " +
            "FROM vStockAssemblyDetail " +
            "WHERE DocKey IN (SELECT TOP 5 DocKey FROM vStockAssembly ORDER BY DocKey) AND PrintOut='T' " +
            "ORDER BY DocKey, Seq";

        /// <summary>
        /// Print data for one document comes from the reporting views rather than the base tables.
        /// </summary>
        protected const string LoadReportMasterDataSQL = "SELECT * " +
            "FROM vStockAssembly " +
            "WHERE DocKey=@DocKey";

        /// <summary>
        /// Only detail lines in the item's base UOM that are flagged PrintOut='T' are printed.
        /// </summary>
        protected const string LoadReportDetailDataSQL = "SELECT * " +
            "FROM vStockAssemblyDetail " +
            "WHERE DocKey=@DocKey AND UOM = ItemBaseUOM AND PrintOut='T' " +
            "ORDER BY Seq";

        /// <summary>
        /// {0} is the column list and {1} a condition over the joined ASM and ASMDTL. The subquery
        /// reduces the matches to distinct keys, so the outer select returns each matching master
        /// row only once.
        /// </summary>
        protected const string BasicSearchSQL = " SELECT {0} " +
			"FROM ASM " +
			"WHERE DocKey In (SELECT DISTINCT ASM.DocKey FROM ASM INNER JOIN ASMDTL ON ASM.DocKey = ASMDTL.DocKey WHERE {1})";

        /// <summary>
        /// {0} is a comma-separated list of DocKeys inserted as SQL text.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL =
            "SELECT * " +
            "FROM vStockAssembly " +
            "WHERE DocKey IN ({0}) ";

        protected const string LoadDocumentListingReportDetailDataSQL =
            "SELECT * " +
            "FROM vStockAssemblyDetail " +
            "WHERE DocKey IN ({0}) AND UOM = ItemBaseUOM ORDER BY Seq";                                   
                                                              
        /// <summary>
        /// Listing designer preview covers the first 100 documents by DocKey. The detail query
        /// repeats the same TOP 100 subquery so that master and detail stay aligned.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * " +
            "FROM vStockAssembly " +
            "ORDER BY DocKey";

        protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT * " +
            "FROM vStockAssemblyDetail " +
            "WHERE DocKey IN (SELECT TOP 100 DocKey FROM vStockAssembly ORDER BY DocKey) " +
            "ORDER BY DocKey, Seq";

        /// <summary>
        /// The left outer join keeps masters that have no detail lines, and DISTINCT removes the
        /// duplicates the join creates for documents with several lines.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = " SELECT DISTINCT {0}" +
            " FROM ASM LEFT OUTER JOIN ASMDTL ON (ASM.DocKey=ASMDTL.DocKey)" +
            " WHERE {1}";

        #endregion

        /// <summary>
        /// Any failure while loading the saved report option is swallowed, and a default option is
        /// used instead. This keeps ReportOption non-null even when the setting file is missing or
        /// unreadable.
        /// </summary>
        internal StockAssemblyCommand()
        {
            myDataTableAllMaster = new DataTable();
            try
            {
                this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
            }
            catch
            {
            }
            if (this.myReportOption == null)
            {
                this.myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// The login check runs before any object is built. Only DBServerType.SQL has a concrete
        /// command; every other server type goes to ThrowServerTypeNotSupportedException.
        /// </summary>
        public static StockAssemblyCommand Create(DBSetting dbSetting)
        {
            CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

            StockAssemblyCommand helper;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    helper = new StockAssemblyCommandSQL();
                    break;
                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    helper = null;
                    break;
            }
            // Each shared object is obtained for the same dbSetting, so the registry, helper,
            // fiscal year and settings all point at one database.
            helper.myDBSetting = dbSetting;
            helper.myDBReg = DBRegistry.Create(dbSetting);
            helper.myHelper = CYDETOR.TelroNex.Stock.StockHelper.Create(dbSetting);
            helper.myFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
            helper.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            helper.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            helper.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            return helper;
        }

        /// <summary>
        /// Static, so one AsyncDataSetUpdate is shared by every command instance in the process.
        /// </summary>
        private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;
        public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                // Created on first access to the property and reused after that.
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }

        public BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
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

        public CYDETOR.TelroNex.Settings.GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }

        public CYDETOR.TelroNex.Settings.DecimalSetting DecimalSetting
        {
            get { return myDecimalSetting; }
        }

        public CYDETOR.TelroNex.Authentication.UserAuthentication UserAuthentication
        {
            get { return myUserAuthentication; }
        }

        /// <summary>
        /// Loader hooks. Here they return null, and AddNew, View and Edit dereference the result
        /// directly, so these need a working override on the object Create returns.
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
        /// Navigation hooks return a DocKey. The base value -1 means no document, and the
        /// ViewFirst, ViewLast, ViewNext and ViewPrev wrappers turn any negative key into a null
        /// result.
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
        /// Save and delete hooks have empty bodies in this class.
        /// </summary>
        protected internal virtual void SaveData(StockAssembly stockAssembly)
        {
        }

        protected virtual void DeleteData(long docKey)
        {
        }

        internal virtual DataTable LoadItemBOMData(string itemCode)
        {
            return null;
        }

        internal virtual DataRow LoadItemUOMDataRow(string itemCode)
        {
            return null;
        }

        /// <summary>
        /// Search hooks that fill the caller's resultDataTable; in this class they do nothing.
        /// </summary>
        public virtual void DocumentListingBasicSearch(StockAssemblyReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        { 
        }

        public virtual void AdvanceSearch(AdvancedStockAssemblyCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        { 
        }

        public virtual void BasicSearch(StockAssemblyCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual DataTable LoadAllBOMItems()
        {
            return null;
        }

        internal virtual DataSet LoadPartialTransferItemFromAO()
        {
            return null;
        }

        /// <summary>
        /// Restores a document kept as a temporary copy. It returns null when nothing is stored for
        /// the key. A master row still in the Added state comes back as a new document, and any
        /// other state comes back in Edit mode.
        /// </summary>
        public StockAssembly LoadFromTempDocument(long docKey)
        {
            DataSet loadedDataSet = CYDETOR.TelroNex.Common.TempDocument.Create(this.myDBSetting).Load(CYDETOR.TelroNex.Document.DocumentType.StockAssembly, docKey);
            if (loadedDataSet == null) return null;

            StockAssemblyAction action;
            // Rows[0] is read without a count check, so a stored DataSet is expected to hold its
            // master row.
            if (loadedDataSet.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
                action = StockAssemblyAction.New;
            else
                action = StockAssemblyAction.Edit;

            return new StockAssembly(this, loadedDataSet, action);
        }

        /// <summary>
        /// Stores the whole in-memory DataSet together with the key, number, reason and
        /// description, so LoadFromTempDocument can later rebuild the document with its row states.
        /// </summary>
        public void SaveToTempDocument(StockAssembly document, string saveReason)
        {
            CYDETOR.TelroNex.Common.TempDocument.Create(this.myDBSetting).Save(document.DocKey, CYDETOR.TelroNex.Document.DocumentType.StockAssembly, (string)document.DocNo, saveReason, (string)document.Description, document.myDataSet);
        }

        /// <summary>
        /// Builds an unsaved document. The loader is asked for key -1, and its result supplies the
        /// table structure. The master row is created from that table so it has every column
        /// InitNewMasterRow fills, and it is added only after it is initialised.
        /// </summary>
        public StockAssembly AddNew()
        {
            DataSet newDataSet = this.LoadData(-1);
            DataRow newRow = newDataSet.Tables[MasterTableName].NewRow();
            this.InitNewMasterRow(newRow);
            newDataSet.Tables[MasterTableName].Rows.Add(newRow);

            StockAssembly document = new StockAssembly(this, newDataSet, StockAssemblyAction.New);
            StockAssemblyEventArgs eventArgs = new StockAssemblyEventArgs(document);
            // The OnNewDocument script hook runs only after the StockAssembly object exists, so it
            // receives the fully built document in its event arguments.
            document.ScriptObject.RunMethod("OnNewDocument", new Type[] { eventArgs.GetType() }, new object[] {
                eventArgs });
            return document;
        }

        /// <summary>
        /// Fills the defaults for a new master row. It writes a fresh DocKey, the placeholder
        /// DocNo, today's date, flags stored as text booleans, the user's main location and the
        /// description last saved in the registry.
        /// </summary>
        private void InitNewMasterRow(DataRow row)
        {
            DBRegistry registry = DBRegistry.Create(this.myDBSetting);

            // Guid is written only when the table actually has that column.
            if (row.Table.Columns.Contains("Guid"))
                row["Guid"] = System.Guid.NewGuid();
            // The DocKey comes from incrementing the registry's global unique key, so every call
            // takes a new key even if the document is never saved.
            row["DocKey"] = registry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["PrintCount"] = 0;
            row["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
            row["CanSync"] = CYDETOR.Data.Convert.BooleanToText(true);
            row["Dismantled"] = CYDETOR.Data.Convert.BooleanToText(false);
            row["DocNo"] = "<<New>>";
            row["DocDate"] = DateTime.Today;
            row["LastUpdate"] = -1;
            row["LastModifiedUserID"] = "";
            row["LastModified"] = DateTime.MinValue;
            row["CreatedUserID"] = "";
            row["CreatedTimeStamp"] = DateTime.MinValue;
            row["ItemCode"] = "";
            row["Location"] = this.myUserAuthentication.MainLocation;
            // The new description is read from the registry entry that holds the last saved stock
            // assembly description.
            row["Description"] = registry.GetString(new RegistryID.LastSavedDescriptionID.StockAssemblyDescriptionID());
            // A multi-level assembly can be on only when the licensed module is enabled and the
            // registry option is set. With the module disabled the row is forced to "F" whatever
            // the registry says.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiLevelAssembly.Enable)
            {
                row["IsMultilevel"] = registry.GetBoolean(new RegistryID.Misc.EnableMultiLevelStockAssembly()) ? "T" : "F";
            }
            else
            {
                row["IsMultilevel"] = "F";
            }
            // EndEdit commits the pending edits before AddNew adds the row to its table.
            row.EndEdit();
        }

        /// <summary>
        /// Opens a document read-only. When the loader finds no master row, InternalView returns
        /// null.
        /// </summary>
        public StockAssembly View(long docKey)
        {
            DataSet newDataSet = this.LoadData(docKey);
            return this.InternalView(newDataSet);
        }

        public StockAssembly View(string docNo)
        {
            DataSet newDataSet = this.LoadData(docNo);
            return this.InternalView(newDataSet);
        }

        /// <summary>
        /// Returns null when LoadFirst reports no document (a negative key); otherwise it opens the
        /// key in View mode. The Last, Next and Prev variants follow the same rule.
        /// </summary>
        public StockAssembly ViewFirst()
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

        public StockAssembly ViewLast()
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

        public StockAssembly ViewNext(string docNo)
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

        public StockAssembly ViewPrev(string docNo)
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
        /// An empty Master table means the key or number was not found. This returns null and
        /// builds no document.
        /// </summary>
        private StockAssembly InternalView(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return new StockAssembly(this, newDataSet, StockAssemblyAction.View);
            }
        }

        public StockAssembly Edit(long docKey)
        {
            DataSet newDataSet = this.LoadData(docKey);
            return this.InternalEdit(newDataSet);
        }

        public StockAssembly Edit(string docNo)
        {
            DataSet newDataSet = this.LoadData(docNo);
            return this.InternalEdit(newDataSet);
        }

        /// <summary>
        /// Opens a document for editing, or returns null when the Master table is empty.
        /// </summary>
        private StockAssembly InternalEdit(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
            {
                return null;
            }
            else
            {
                DateTime docDate = CYDETOR.Data.Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
                // The transaction date is checked against the fiscal year before the Edit-mode
                // document is built, so anything this check raises stops the edit before an
                // editable object exists.
                this.myFiscalYear.CheckTransactionDate(docDate, "StockAssembly", this.myDBSetting);
                
                return new StockAssembly(this, newDataSet, StockAssemblyAction.Edit);
            }
        }

        /// <summary>
        /// Deletion goes straight to DeleteData by key. Unlike cancel, it does not load the
        /// document first.
        /// </summary>
        public void Delete(long docKey)
        {
            this.DeleteData(docKey);
        }

        /// <summary>
        /// Loads the document in View mode and asks it to cancel itself. It returns false only when
        /// no document exists for the key; otherwise it returns true once the call comes back.
        /// </summary>
        public bool CancelDocument(long docKey, string userID)
        {
            StockAssembly doc = this.View(docKey);
            if (doc != null)
            {
                doc.CancelDocument(userID);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as the key overload, but the document is looked up by DocNo.
        /// </summary>
        public bool CancelDocument(string docNo, string userID)
        {
            StockAssembly doc = this.View(docNo);
            if (doc != null)
            {
                doc.CancelDocument(userID);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirrors CancelDocument and calls UncancelDocument on the loaded document.
        /// </summary>
        public bool UncancelDocument(long docKey, string userID)
        {
            StockAssembly doc = this.View(docKey);
            if (doc != null)
            {
                doc.UncancelDocument(userID);
                return true;
            }
            return false;
        }

        public bool UncancelDocument(string docNo, string userID)
        {
            StockAssembly doc = this.View(docNo);
            if (doc != null)
            {
                doc.UncancelDocument(userID);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Posts serial numbers for a save. Ranges on detail lines go to
        /// SerialNumberHelper.SaveSerialNo first. The ranges with no DtlKey, which belong to the
        /// assembled item on the master row, are then added, updated or removed according to the
        /// row states of the master and of each serial row.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable dtlTable = ds.Tables[DetailTableName];
            DataTable snTable = ds.Tables[SerialNoTableName];

            // Nothing is posted when there are no detail lines, no serial rows, or the master row
            // is cancelled.
            if (dtlTable.Rows.Count == 0) return;
            if (snTable.Rows.Count == 0) return;
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            if (CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]) == true) return;

            // The same helper prefix is used here and in the cancel and delete paths below.
            SerialNumberHelper helper = new SerialNumberHelper(newDBSetting, "AS");
            foreach (DataRow dtlRow in dtlTable.Rows)
            {
                helper.SaveSerialNo(masterRow, dtlRow, snTable);
            }

            //Generate new serial no
            CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(newDBSetting);
            string snFrom = "";
            string snTo = "";

            // Unit cost is NetTotal divided by Qty. For example, a NetTotal of 500 and a Qty of 4
            // give 125. The value is taken from the current or original row version according to
            // the master row's state, and a zero Qty makes the decimal division raise
            // DivideByZeroException.
            DBDecimal unitCost = System.DBNull.Value;
            DBDecimal oldUnitCost = System.DBNull.Value;

            // DataRow column lookup ignores case, so "itemCOde" reads the ItemCode column. itemRow
            // is checked for null before use below.
            DataRow itemRow = InvoicingHelper.GetItemRow(newDBSetting, masterRow["itemCOde"].ToString());

            // A modified master row has both versions, so the new cost comes from current values
            // and the old cost from the original ones.
            if (masterRow.RowState == DataRowState.Modified)
            {
                unitCost = CYDETOR.Data.Convert.ToDecimal(masterRow["NetTotal"]) / CYDETOR.Data.Convert.ToDecimal(masterRow["Qty"]);
                oldUnitCost = CYDETOR.Data.Convert.ToDecimal(masterRow["NetTotal", DataRowVersion.Original]) / CYDETOR.Data.Convert.ToDecimal(masterRow["Qty", DataRowVersion.Original]);
            }
            else if (masterRow.RowState == DataRowState.Deleted)
            {
                // A deleted DataRow only allows access to its Original version, so just the old
                // cost can be computed here.
                oldUnitCost = CYDETOR.Data.Convert.ToDecimal(masterRow["NetTotal", DataRowVersion.Original]) / CYDETOR.Data.Convert.ToDecimal(masterRow["Qty", DataRowVersion.Original]);
            }
            else if (masterRow.RowState == DataRowState.Unchanged || masterRow.RowState == DataRowState.Added)
            {
                unitCost = CYDETOR.Data.Convert.ToDecimal(masterRow["NetTotal"]) / CYDETOR.Data.Convert.ToDecimal(masterRow["Qty"]);
                oldUnitCost = unitCost;
            }

            // New document: every master-level range is treated as new.
            if (masterRow.RowState == DataRowState.Added)
            {
                #region Added New

                // Select with only a filter returns current rows, so deleted serial rows are not
                // included. "DtlKey is null" picks the ranges that belong to the master item
                // rather than to a detail line.
                foreach (DataRow snRow in snTable.Select("DtlKey is null"))
                {
                    // A range is generated only when its FromSerialNo holds the auto-generation
                    // marker, the item row exists, and the document numbering call succeeds for
                    // the item's SNFormatName, DocDate and Count. The && chain stops at the first
                    // false test, so no number is used up when an earlier check fails.
                    if ((snRow["FromSerialNo"].ToString() == SerialNumberHelper.AUTO_SN_GENERATION) &&
                        (itemRow != null) &&
                        (doc.IncreaseNextNumberByCount(itemRow["SNFormatName"].ToString(), CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]), CYDETOR.Data.Convert.ToInt32(snRow["Count"]), ref snFrom, ref snTo) == true))
                    {
                        // Change the table also so that the user can know
                        snRow["FromSerialNo"] = snFrom;
                        snRow["ToSerialNo"] = snTo;
                    }

                    // The info object carries the master's item, batch and location together with
                    // the serial row's dates, Guid and note, the computed unitCost, the DocDate,
                    // and a final true flag.
                    SerialNumberInfo info = new SerialNumberInfo(masterRow["ItemCode"].ToString(),
                        masterRow["BatchNo"].ToString(),
                        masterRow["Location"].ToString(),
                        snRow["Remarks"].ToString(),
                        CYDETOR.Data.Convert.ToDBDateTime(snRow["ManufacturedDate"]),
                        CYDETOR.Data.Convert.ToDBDateTime(snRow["ExpiryDate"]),
                        CYDETOR.Data.Convert.ToDBDateTime(snRow["LastSalesDate"]),
                        CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]),
                        -1,
                        System.DBNull.Value,
                        CYDETOR.Data.Convert.ToGuid(snRow["Guid"]),
                        snRow["Note"].ToString(),
                        unitCost,
                        CYDETOR.Data.Convert.ToDBDateTime(masterRow["DocDate"]),
                        true);
                    // Registers the range with the first flag set to true; the delete path below
                    // passes false in that position.
                    helper.ManageSNRange(snRow["FromSerialNo"].ToString(), snRow["ToSerialNo"].ToString(), info, true,
                        CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]),
                        false,
                        true, true);
                }
                #endregion
            }
            else if (masterRow.RowState == DataRowState.Modified)
            {
                #region Deleted SN
                // Edited document: every current master-level serial row is handled according to
                // its own row state.
                foreach (DataRow snRow in snTable.Select("DtlKey is null"))
                {
                    // Rows added during this edit are registered as new ranges with the current
                    // unit cost.
                    if (snRow.RowState == DataRowState.Added)
                    {
                        unitCost = CYDETOR.Data.Convert.ToDecimal(masterRow["NetTotal"]) / CYDETOR.Data.Convert.ToDecimal(masterRow["Qty"]);

                        SerialNumberInfo info = new SerialNumberInfo(masterRow["ItemCode"].ToString(),
                            masterRow["BatchNo"].ToString(),
                            masterRow["Location"].ToString(),
                            snRow["Remarks"].ToString(),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["ManufacturedDate"]),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["ExpiryDate"]),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["LastSalesDate"]),
                            CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]),
                            -1,
                            System.DBNull.Value,
                            CYDETOR.Data.Convert.ToGuid(snRow["Guid"]),
                            snRow["Note"].ToString(),
                            unitCost,
                            CYDETOR.Data.Convert.ToDBDateTime(masterRow["DocDate"]),
                            true);
                        
                        helper.ManageSNRange(snRow["FromSerialNo"].ToString(), snRow["ToSerialNo"].ToString(), info, true,
                            CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]),
                            false,
                            true, true);

                    }
                    else if (snRow.RowState == DataRowState.Modified ||
                        snRow.RowState == DataRowState.Unchanged)
                    {
                        SerialNumberInfo newinfo = new SerialNumberInfo(masterRow["ItemCode"].ToString(),
                            masterRow["BatchNo"].ToString(),
                            masterRow["Location"].ToString(),
                            snRow["Remarks"].ToString(),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["ManufacturedDate"]),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["ExpiryDate"]),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["LastSalesDate"]),
                            CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]),
                            -1,
                            System.DBNull.Value,
                            CYDETOR.Data.Convert.ToGuid(snRow["Guid"]),
                            snRow["Note"].ToString(),
                            unitCost,
                            CYDETOR.Data.Convert.ToDBDateTime(masterRow["DocDate"]),
                            true);

                        // For an Unchanged serial row the Original and Current versions are equal,
                        // so only the master fields and the cost can differ between the old and
                        // new info.
                        SerialNumberInfo oldinfo = new SerialNumberInfo(masterRow["ItemCode", DataRowVersion.Original].ToString(),
                            masterRow["BatchNo", DataRowVersion.Original].ToString(),
                            masterRow["Location", DataRowVersion.Original].ToString(),
                            snRow["Remarks", DataRowVersion.Original].ToString(),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["ManufacturedDate", DataRowVersion.Original]),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["ExpiryDate", DataRowVersion.Original]),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["LastSalesDate", DataRowVersion.Original]),
                            CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]),
                            -1,
                            System.DBNull.Value,
                            CYDETOR.Data.Convert.ToGuid(snRow["Guid", DataRowVersion.Original]),
                            snRow["Note", DataRowVersion.Original].ToString(),
                            oldUnitCost,
                            CYDETOR.Data.Convert.ToDBDateTime(masterRow["DocDate", DataRowVersion.Original]),
                            true);

                        // The row's TransKey identifies the stored transaction to update, and both
                        // the original and current From and To numbers are passed.
                        helper.UpdateSNRange(CYDETOR.Data.Convert.ToInt64(snRow["TransKey"]),
                            snRow["FromSerialNo", DataRowVersion.Original].ToString(),
                            snRow["FromSerialNo", DataRowVersion.Current].ToString(),
                            snRow["ToSerialNo", DataRowVersion.Original].ToString(),
                            snRow["ToSerialNo", DataRowVersion.Current].ToString(),
                            CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]),
                            false, true, true,
                            newinfo, oldinfo);
                    }
                }

                // DataViewRowState.Deleted returns the serial rows removed in this edit. Only
                // their Original version can be read, which is why every field of snRow is read
                // with DataRowVersion.Original.
                foreach (DataRow snRow in snTable.Select("DtlKey is null", "", DataViewRowState.Deleted))
                {
                    // The master's DocKey is read from its current version here, while its item,
                    // batch and location are read from the Original version.
                    SerialNumberInfo info = new SerialNumberInfo(masterRow["ItemCode", DataRowVersion.Original].ToString(),
                            masterRow["BatchNo", DataRowVersion.Original].ToString(),
                            masterRow["Location", DataRowVersion.Original].ToString(),
                            snRow["Remarks", DataRowVersion.Original].ToString(),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["ManufacturedDate", DataRowVersion.Original]),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["ExpiryDate", DataRowVersion.Original]),
                            CYDETOR.Data.Convert.ToDBDateTime(snRow["LastSalesDate", DataRowVersion.Original]),
                            CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]),
                            -1,
                            System.DBNull.Value,
                            CYDETOR.Data.Convert.ToGuid(snRow["Guid", DataRowVersion.Original]),
                            snRow["Note", DataRowVersion.Original].ToString(),
                            oldUnitCost,
                            System.DBNull.Value, false);
                    // The range is released with false as the first flag before its transaction
                    // row is deleted.
                    helper.ManageSNRange(snRow["FromSerialNo", DataRowVersion.Original].ToString(), snRow["ToSerialNo", DataRowVersion.Original].ToString(),
                        info,
                        false,
                        CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]),
                        false,
                        false, true);

                    // The TransKey of a deleted row is only readable through its Original version.
                    helper.DeleteSNTrans(CYDETOR.Data.Convert.ToInt64(snRow["TransKey", DataRowVersion.Original]));
                }

                #endregion
            }
        }
        
        /// <summary>
        /// Cancels or restores serial numbers. Ranges on detail lines go to CancellationSN, and
        /// each master-level range is released or re-registered, then its stored transaction is
        /// marked with isCancelled.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
        {
            DataTable dtlTable = ds.Tables[DetailTableName];
            DataTable snTable = ds.Tables[SerialNoTableName];

            // Nothing is done when there are no detail lines or no serial rows. Unlike
            // SaveSerialNo, the master's Cancelled flag is not checked here, because isCancelled
            // gives the direction.
            if (dtlTable.Rows.Count == 0) return;
            if (snTable.Rows.Count == 0) return;

            SerialNumberHelper helper = new SerialNumberHelper(newDBSetting, "AS");
            foreach (DataRow dtlRow in dtlTable.Rows)
            {
                helper.CancellationSN(dtlRow, snTable, isCancelled);
            }

            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            string itemCode = masterRow["ItemCode"].ToString();
            string batchNo = masterRow["BatchNo"].ToString();
            string location = masterRow["Location"].ToString();

            foreach (DataRow snRow in snTable.Select("DtlKey is null"))
            {
                string fromSN = snRow["FromSerialNo"].ToString();
                string toSN = snRow["ToSerialNo"].ToString();

                // Cost and document date are passed as DBNull and the last flag as false, so only
                // the range and the item, batch and location it belongs to are identified.
                SerialNumberInfo info = new SerialNumberInfo(itemCode, batchNo, location, 
                    snRow["Remarks"].ToString(),
                    CYDETOR.Data.Convert.ToDBDateTime(snRow["ManufacturedDate"]),
                    CYDETOR.Data.Convert.ToDBDateTime(snRow["ExpiryDate"]),
                    CYDETOR.Data.Convert.ToDBDateTime(snRow["LastSalesDate"]),
                    CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]),
                    -1,
                    DBNull.Value,
                    CYDETOR.Data.Convert.ToGuid(snRow["Guid"]),
                    snRow["Note"].ToString(),
                    DBNull.Value,
                    DBNull.Value, 
                    false);

                // The fourth argument is the opposite of isCancelled. Cancelling passes false, the
                // same value the delete paths use, and uncancelling passes true, the same value a
                // new save uses.
                if (isCancelled == true)
                    helper.ManageSNRange(fromSN, toSN,
                        info,
                        false, isCancelled,
                        false, false, true);
                else
                    helper.ManageSNRange(fromSN, toSN,
                        info,
                        true, isCancelled,
                        false, false, true);
                
                // After the range is handled, the stored transaction row for this TransKey is
                // marked cancelled or restored.
                helper.CancelTransaction(CYDETOR.Data.Convert.ToInt64(snRow["TransKey"]), isCancelled);
            }

        }

        /// <summary>
        /// Removes serial-number postings for a document being deleted. Detail-line ranges go
        /// through DeleteSN with the master's DocKey and Cancelled flag, then each master-level
        /// range is released and its transaction row deleted.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable dtlTable = ds.Tables[DetailTableName];
            DataTable snTable = ds.Tables[SerialNoTableName];

            if (dtlTable.Rows.Count == 0) return;
            if (snTable.Rows.Count == 0) return;

            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            bool isCancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
            long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            SerialNumberHelper helper = new SerialNumberHelper(newDBSetting, "AS");
            foreach (DataRow dtlRow in dtlTable.Rows)
            {
                // The detail helper receives isCancelled, so it can treat ranges of a cancelled
                // document differently.
                helper.DeleteSN(docKey, dtlRow, snTable, isCancelled, true);
            }

            string itemCode = masterRow["ItemCode"].ToString();
            string batchNo = masterRow["BatchNo"].ToString();
            string location = masterRow["Location"].ToString();

            foreach (DataRow snRow in snTable.Select("DtlKey is null"))
            {
                string fromSN = snRow["FromSerialNo"].ToString();
                string toSN = snRow["ToSerialNo"].ToString();

                SerialNumberInfo info = new SerialNumberInfo(itemCode, batchNo, location,
                    snRow["Remarks"].ToString(),
                    CYDETOR.Data.Convert.ToDBDateTime(snRow["ManufacturedDate"]),
                    CYDETOR.Data.Convert.ToDBDateTime(snRow["ExpiryDate"]),
                    CYDETOR.Data.Convert.ToDBDateTime(snRow["LastSalesDate"]),
                    CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]),
                    -1,
                    DBNull.Value,
                    CYDETOR.Data.Convert.ToGuid(snRow["Guid"]),
                    snRow["Note"].ToString(),
                    DBNull.Value,
                    DBNull.Value, 
                    false);
                
                // A cancelled document's ranges were already released by CancelUncancelSerialNo
                // with the same false call, so the release is skipped for it. The transaction row
                // is still deleted in both cases.
                if (isCancelled == false)
                    helper.ManageSNRange(fromSN,
                        toSN,
                        info,
                        false, isCancelled, false,
                        false, true);
                
                // TransKey is read from the Original version, which for an unchanged row holds the
                // same value as the current one.
                helper.DeleteSNTrans(CYDETOR.Data.Convert.ToInt64(snRow["TransKey", DataRowVersion.Original]));
            }
        }

        /// <summary>
        /// Query hooks that report a row count; in this class they return 0.
        /// </summary>
        public virtual int InquireAllMaster(string columnSQL)
        {
            return 0;
        }

        public virtual int SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
        {
            return 0;
        }
        /// <summary>
        /// Posts the document to stock costing as one StockTrans. Components go out and the
        /// assembled item comes in, but only for a non-cancelled document dated on or after the
        /// fiscal year's ActualDataStartDate; otherwise the document's costing entries are removed.
        /// </summary>
        protected void PostToStockCosting(DataSet ds, DBSetting newDBSetting)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            DataTable detailTable = ds.Tables[DetailTableName];

            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
            long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            if (docDate >= this.myFiscalYear.ActualDataStartDate && !CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]))
            {
                StockTrans stockTrans = new StockTrans(newDBSetting, DocumentType.StockAssembly, docKey);
                string baseUOM;

                // Find out the quantity of assembly required by the components, have taken into DismantledQty and Rate
                decimal assemblyRequiredByComponent = 0;
                // Only non-BOM component lines that have an item code are posted, in Seq order and
                // from current rows only.
                foreach (DataRow dtlRow in detailTable.Select(
                    "ItemCode IS NOT NULL AND IsBOMItem='F'", "Seq",
                    DataViewRowState.CurrentRows))
                {
                    baseUOM = myHelper.GetBaseUOM(dtlRow["ItemCode"].ToString());
                    decimal qty = CYDETOR.Data.Convert.ToDecimal(dtlRow["Qty"]);
                    decimal dismantledQty = CYDETOR.Data.Convert.ToDecimal(dtlRow["DismantledQty"]);
                    decimal rate = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate"]);

                    // Lines with a zero or negative Rate skip the assembly calculation but are
                    // still posted as stock movements.
                    if (rate > 0)
                    {                        
                        // This works out how many assemblies the dismantled quantity stands for.
                        // If RoundQuantity turns 10/3 into 3.33, then 3.33*3 = 9.99 is below 10,
                        // so the value becomes 4.33. The largest value over all lines is kept.
                        decimal asmRequired = myDecimalSetting.RoundQuantity(dismantledQty / rate);
                        // Check if rounding hit the required dismantled qty or not
                        if ((asmRequired * rate) < dismantledQty)
                            asmRequired++;

                        // if asmRequired = 10.001, mean there still have small portion of qty not hit yet, rounded it to 11
                        // so as the last.
                        if (asmRequired > assemblyRequiredByComponent)
                            assemblyRequiredByComponent = asmRequired;
                    }

                    // A component moves by the negative of Qty plus DismantledQty, with zero cost
                    // fields. For example, Qty 10 with DismantledQty 3 posts -7.
                    stockTrans.Add(CYDETOR.Data.Convert.ToInt64(dtlRow["DtlKey"]), dtlRow["ItemCode"].ToString(), baseUOM,
                        dtlRow["Location"].ToString(), dtlRow["BatchNo"],
                        dtlRow["ProjNo"], dtlRow["DeptNo"], 
                        docDate, -qty + dismantledQty, 0, 0);
                }

                // Assembly Qty IN only the different between assemblyQty and assemblyRequiredByComponent
                decimal assemblyQty = CYDETOR.Data.Convert.ToDecimal(masterRow["Qty"]);
                // Only the part of the master Qty not covered by dismantled components is posted
                // in. For example, a Qty of 5 against a required 4.33 posts 0.67, and nothing is
                // posted when the result is zero or less.
                decimal finalAssemblyQty = assemblyQty - assemblyRequiredByComponent;
                if (finalAssemblyQty > 0)
                {
                    baseUOM = this.myHelper.GetBaseUOM(masterRow["ItemCode"].ToString());
                    // The incoming cost is NetTotal / assemblyQty. finalAssemblyQty > 0 together
                    // with assemblyRequiredByComponent never dropping below 0 means assemblyQty is
                    // positive whenever this line runs.
                    stockTrans.Add(CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]), masterRow["ItemCode"].ToString(), baseUOM,
                        masterRow["Location"].ToString(), masterRow["BatchNo"],
                        masterRow["ProjNo"], masterRow["DeptNo"], 
                        docDate, finalAssemblyQty, 
                        CYDETOR.Data.Convert.ToDecimal(masterRow["NetTotal"]) / assemblyQty, 
                        0);
                }
                // All lines built above are handed to stock costing in a single Add call.
                StockCosting.Create(newDBSetting).Add(stockTrans);
            }
            else
            {
                // A cancelled document, or one dated before the actual data start date, gets its
                // costing entries for this DocKey removed instead.
                this.DeleteFromStockCosting(docKey, newDBSetting);
            }

        }

        protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
        {
            StockCosting.Create(newDBSetting).Remove(DocumentType.StockAssembly, docKey);
        }

        /// <summary>
        /// Records an audit trail and an activity log entry. It maps the master and detail columns
        /// to localized labels, posts the trail, builds a text log line, and logs a short message
        /// for New, Update and Delete events.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, 
            CYDETOR.TelroNex.Common.AuditTrail.EventType eventType)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

            CYDETOR.TelroNex.Common.AuditColumnMap masterMap = new CYDETOR.TelroNex.Common.AuditColumnMap(
                Localizer.GetString(StockAssemblyString.Stock_Assembly), ds.Tables[MasterTableName]);
            masterMap.AddColumn("DocNo", Localizer.GetString(StockAssemblyString.DocumentNo),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("DocDate", Localizer.GetString(StockAssemblyString.Date),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
            masterMap.AddColumn("Description", Localizer.GetString(StockAssemblyString.Description),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("RefDocNo", Localizer.GetString(StockAssemblyString.RefDocNo),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("ItemCode", Localizer.GetString(StockAssemblyString.ItemCode),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("Location", Localizer.GetString(StockAssemblyString.Location),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("BatchNo", Localizer.GetString(StockAssemblyString.BatchNo),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("ProjNo", Localizer.GetString(StockAssemblyString.ProjectNo_),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("DeptNo", Localizer.GetString(StockAssemblyString.DepartmentNo_),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("Qty", Localizer.GetString(StockAssemblyString.Quantity),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Number);
            masterMap.AddColumn("AssemblyCost", Localizer.GetString(StockAssemblyString.AssemblyCost),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency);
            masterMap.AddColumn("SerialNoList", Localizer.GetString(StockAssemblyString.SerialNoList),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            // Remark labels use the names configured for stock assembly when a RemarkNameEntity
            // exists, and the default localized Remark1 to Remark4 strings when it does not.
            CYDETOR.TelroNex.Common.RemarkNameEntity remarkName = CYDETOR.TelroNex.Common.
                RemarkName.Create(dbSetting).GetRemarkName(DocumentType.StockAssembly);
            if (remarkName == null)
            {
                masterMap.AddColumn("Remark1", Localizer.GetString(StockAssemblyString.Remark1),
                    CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark2", Localizer.GetString(StockAssemblyString.Remark2),
                    CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark3", Localizer.GetString(StockAssemblyString.Remark3),
                    CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark4", Localizer.GetString(StockAssemblyString.Remark4),
                    CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            }
            else
            {
                masterMap.AddColumn("Remark1", remarkName.GetRemarkName(1),
                    CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark2", remarkName.GetRemarkName(2),
                    CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark3", remarkName.GetRemarkName(3),
                    CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark4", remarkName.GetRemarkName(4),
                    CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            }

            // The detail map covers the Detail table with its own localized labels, and ItemCode
            // is added with an extra true argument.
            CYDETOR.TelroNex.Common.AuditColumnMap detailMap = new CYDETOR.TelroNex.Common.AuditColumnMap(
                Localizer.GetString(StockAssemblyString.Detail), ds.Tables[DetailTableName]);
            detailMap.AddColumn("ItemCode", Localizer.GetString(StockAssemblyString.ItemCode),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text, true);
            detailMap.AddColumn("Description", Localizer.GetString(StockAssemblyString.Description),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("Location", Localizer.GetString(StockAssemblyString.Location),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("BatchNo", Localizer.GetString(StockAssemblyString.BatchNo),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("ProjNo", Localizer.GetString(StockAssemblyString.ProjectNo_),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("DeptNo", Localizer.GetString(StockAssemblyString.DepartmentNo_),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("Qty", Localizer.GetString(StockAssemblyString.Quantity),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Number);
            detailMap.AddColumn("ItemCost", Localizer.GetString(StockAssemblyString.ItemCost),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency);
            detailMap.AddColumn("OverheadCost", Localizer.GetString(StockAssemblyString.OverheadCost),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency);
            detailMap.AddColumn("Remark", Localizer.GetString(StockAssemblyString.Remark),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("PrintOut", Localizer.GetString(StockAssemblyString.Print),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            detailMap.AddColumn("SerialNoList", Localizer.GetString(StockAssemblyString.SerialNoList),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("Numbering", Localizer.GetString(StockAssemblyString.Numbering),
                CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);

            // The full audit trail is posted through dbSetting before the text line is built from
            // the same maps.
            CYDETOR.TelroNex.Common.DocumentAuditTrail trail = new CYDETOR.TelroNex.Common.DocumentAuditTrail(
                dbSetting, DocumentType.StockAssembly);
            trail.PostAuditLog(masterMap, detailMap, dbSetting, eventType);

            // BuildAuditLog fills logLine through the ref parameter, and the activity entries
            // below use it as their detail text.
            string logLine = "";
            trail.BuildAuditLog(masterMap, detailMap, eventType, ref logLine);
            long docKey;
            // A deleted master row exposes only its Original version, so the key is read from
            // there in that case.
            if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Deleted)
                docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            else
                docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            string simpleLogLine = "";
            // Each activity line names the login user and the document number. New uses the
            // current DocNo, while Update and Delete use the Original DocNo. Other event types
            // post the trail but write no activity entry.
            if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.New)
            {
                simpleLogLine = Localizer.GetString(StockAssemblyString.CreatedNewStockAssembly, myUserAuthentication.LoginUserID
                    , masterRow["DocNo"].ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, CYDETOR.TelroNex.Document.DocumentType.StockAssembly,
                    docKey, 0,
                    simpleLogLine, logLine);
            }
            else if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Update)
            {
                simpleLogLine = Localizer.GetString(StockAssemblyString.UpdatedStockAssembly, myUserAuthentication.LoginUserID
                    , masterRow["DocNo", DataRowVersion.Original].ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, CYDETOR.TelroNex.Document.DocumentType.StockAssembly,
                    docKey, 0,
                    simpleLogLine, logLine);
            }
            else if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete)
            {
                simpleLogLine = Localizer.GetString(StockAssemblyString.DeletedStockAssembly, myUserAuthentication.LoginUserID
                    , masterRow["DocNo", DataRowVersion.Original].ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, CYDETOR.TelroNex.Document.DocumentType.StockAssembly,
                    docKey, 0,
                    simpleLogLine, logLine);
            }
        }

        /// <summary>
        /// Keeps UOMConv rows linked to this document in step with its number. FromDocNo is
        /// rewritten only when a row exists for the DocKey and its stored number differs from the
        /// document's current DocNo; a null scalar result means there is nothing to update.
        /// </summary>
        protected void UpdateStockUOMConv(StockAssembly doc)
        {
            // Test whether the docNo is change, if so, change it
            object o = myDBSetting.ExecuteScalar("SELECT FromDocNo FROM UOMConv WHERE FromDocKey = ?", doc.DocKey);
            if (o != null && o.ToString() != (string)doc.DocNo)
            {
                // repost the name
                string sqlCmd = "UPDATE UOMConv SET FromDocNo = ? WHERE FromDocKey = ?";

                myDBSetting.ExecuteNonQuery(sqlCmd, (string)doc.DocNo, doc.DocKey);
            }
        }

        /// <summary>
        /// Writes the current report option to the same user setting file the constructor reads.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, ReportOptionSettingFileName);
        }

        #region Datasource Related

        /// <summary>
        /// Report data hooks; in this class they return null.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Copies the first two tables of the loaded data into a DocumentReportDataSet and links
        /// them on DocKey. The copies are looked up by MasterTableName and DetailTableName, so the
        /// loaders must name their tables "Master" and "Detail".
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet newReportDataSet = new CYDETOR.TelroNex.Report.DocumentReportDataSet(
                myDBSetting, "Stock Assembly", "Stock Assembly Master", "Stock Assembly Detail");

            // DataTable.Copy keeps the table name and rows, so the source DataSet is left
            // untouched.
            newReportDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            newReportDataSet.Tables.Add(dsReportData.Tables[1].Copy());

            // The last argument is false, so no constraints are created, and detail rows without a
            // matching master row do not raise an error.
            DataRelation rel = new DataRelation("MasterDetailRelation",
                newReportDataSet.Tables[MasterTableName].Columns["DocKey"],
                newReportDataSet.Tables[DetailTableName].Columns["DocKey"], false);
            newReportDataSet.Relations.Add(rel);

            newReportDataSet.AddDefaultTables();

            return newReportDataSet;
        }

        /// <summary>
        /// Designer data source built from the small preview set.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = this.LoadDesignReportData();
            return PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = this.LoadReportData(docKey);
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Takes a list of keys but reuses the single-document preparation, so no cost
        /// recalculation, option tables or summary tables are added.
        /// </summary>
        public object GetReportDataSource(string dockeys)
        {
            DataSet dsReportData = this.LoadDocumentListingReportData(dockeys);
            return PreparingReportDataSet(dsReportData);
        }

		public void PrintReport(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria)
        {
        }

        /// <summary>
        /// Builds a listing report. It copies and links master and detail by position, recalculates
        /// detail costs, adds the option and grouping data from the criteria, and appends item,
        /// date, month and year summary tables computed from ASM and ASMDTL for the given keys.
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData,
            string docKeys, StockAssemblyReportingCriteria criteria, string dataName)
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet newReportDataSet = new CYDETOR.TelroNex.Report.DocumentReportDataSet(
                myDBSetting, dataName, "Stock Assembly Master", "Stock Assembly Detail");

            newReportDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            newReportDataSet.Tables.Add(dsReportData.Tables[1].Copy());
            newReportDataSet.Relations.Add("MasterDetailRelation", newReportDataSet.Tables[0].Columns["DocKey"], newReportDataSet.Tables[1].Columns["DocKey"], false);

            // For AS, used the upto date cost for calculation
            StockHelper.CalculateUpToDateCost(myDBSetting, newReportDataSet.Tables[1]);

            // Both helpers read the criteria. The option table is added first, and then the group
            // and sort ID columns are added to the report data.
            CYDETOR.TelroNex.Stock.StockReportHelper.CreateReportOptionTable(criteria, newReportDataSet);
            CYDETOR.TelroNex.Stock.StockReportHelper.CreateGroupIDAndSortIDColumn(criteria, newReportDataSet);
            string masterTableName = "ASM";
            // The detail table name is built as "ASMDTL" from the master name so that the summary
            // queries read the stock assembly tables.
            newReportDataSet.Tables.Add(ManufacturingReportHelper.GetItemAnalysisSummaryTable(myDBSetting, docKeys, masterTableName + "DTL"));

            newReportDataSet.Tables.Add(ManufacturingReportHelper.GetDateAnalysisSummaryTable(myDBSetting, docKeys, masterTableName, masterTableName + "DTL"));
            newReportDataSet.Tables.Add(ManufacturingReportHelper.GetMonthAnalysisSummaryTable(myDBSetting, docKeys, masterTableName, masterTableName + "DTL"));
            newReportDataSet.Tables.Add(ManufacturingReportHelper.GetYearAnalysisSummaryTable(myDBSetting, docKeys, masterTableName, masterTableName + "DTL"));
            newReportDataSet.AddDefaultTables();

            return newReportDataSet;
        }

        /// <summary>
        /// Listing data for the given keys, labelled with ListingStyleReportType.
        /// </summary>
        public object GetDocumentListingReportDataSource(string docKeys, StockAssemblyReportingCriteria criteria)
        {
            DataSet dsReportData = this.LoadDocumentListingReportData(docKeys);
            return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType);
        }

        /// <summary>
        /// The designer has no selected keys, so it builds the list from the preview master rows by
        /// appending each DocKey followed by a comma and a space.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(StockAssemblyReportingCriteria criteria)
        {
            DataSet dsReportData = this.LoadDocumentListingReportDesignerData();

            string docKeys = "";
            foreach(DataRow row in dsReportData.Tables[MasterTableName].Rows)
            {
                docKeys += row["Dockey"]+", ";
            }
            
            return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType);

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
        /// Builds the email or fax subject and PDF file name from the document's DocNo and DocDate.
        /// It is static, so it takes its own dbSetting.
        /// </summary>
        public static CYDETOR.TelroNex.Report.EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            string sqlCmd = "Select A.DocNo, A.DocDate From ASM A WHERE A.DocKey = ?";
            DataRow row = dbSetting.GetFirstDataRow(sqlCmd, docKey);

            // An unknown DocKey returns an empty EmailAndFaxInfo rather than null.
            if (row == null)
                return new CYDETOR.TelroNex.Report.EmailAndFaxInfo();

            // The subject reads as the localized document type, then the number, then "dated" and
            // the date in the general setting's format; for DocNo A100 it is "<type> A100, dated
            // <formatted date>".
            CYDETOR.TelroNex.Report.EmailAndFaxInfo info = new CYDETOR.TelroNex.Report.EmailAndFaxInfo() 
                { Subject = string.Format("{0} {1}, dated {2}",
                CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString(CYDETOR.TelroNex.Document.DocumentType.StockAssembly),
                row["DocNo"].ToString(),
                CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"]))) };

            string filename = string.Format("{0} {1}", 
                CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString(CYDETOR.TelroNex.Document.DocumentType.StockAssembly),
                row["DocNo"].ToString());
            // The file name uses the type and number only and is passed through
            // ConvertToValidFilename before it is stored.
            info.AttachmentPdfFilename = CYDETOR.Misc.StringHelper.ConvertToValidFilename(filename);
            return info;
        }
        #endregion

    }
}
