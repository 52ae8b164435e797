/*
 * Builds and runs the stock assembly order's data path. Create checks the login, picks the SQL
 * Server subclass and hands it the shared registry, stock helper, fiscal year, setting and user
 * objects, which every later call reads. The base storage methods are empty virtual defaults that
 * the subclass overrides. The base turns their data sets into StockAssemblyOrder objects in New,
 * Edit or View state, steps through orders by document number, and wraps loaded tables into report
 * data sets. Report options are read from a per-user settings file when the command is constructed
 * and written back only by SaveReportOption.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// Loads, creates, saves and deletes stock assembly orders (tables ASMORDER, ASMORDERDTL and
    /// ASMBOMOptional), and gives the order's report data. Built through Create, which needs a
    /// login and a SQL Server book; the storage itself is StockAssemblyOrderCommandSQL's.
    /// </summary>
    public class StockAssemblyOrderCommand
    {
        /// <summary>
        /// PrepareReportDataSet receives one of these as the data set name: the document report and
        /// its designer pass the first, the listing report and its designer the second.
        /// </summary>
        public const string DocumentStyleReportType = "Stock Assembly Order Document";
        public const string ListingStyleReportType = "Stock Assembly Order Listing";
        protected const string ReportOptionSettingFileName = "StockAssemblyOrderReportOption.setting";

        /// <summary>
        /// AddNew, LoadFromTempDocument, View and Edit find the master table by this name, so the
        /// storage data sets must use it. PrepareReportDataSet renames its copied tables to Master
        /// and Detail itself.
        /// </summary>
        internal const string MasterTableName = "Master";
        internal const string DetailTableName = "Detail";
        internal const string ASMBOMOptionalTableName = "ASMBOMOptional";

        /// <summary>Set by the main program: opens assembly order processing for a saved order.</summary>
        public static StartBusinessFlowDelegate StartBusinessFlow;

        /// <summary>
        /// The constructor leaves these null; only Create fills them, and the load, default-filling
        /// and fiscal checks below read them.
        /// </summary>
        protected internal CYDETOR.TelroNex.Stock.StockHelper myHelper;
        protected internal DBSetting myDBSetting;
        protected internal DBRegistry myDBReg;
        internal CYDETOR.TelroNex.Common.FiscalYear myFiscalYear;
        internal CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        internal CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        internal CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private BasicReportOption myReportOption;

        /// <summary>Saved report options that fail to load give the defaults.</summary>
        internal StockAssemblyOrderCommand()
        {
            // A failure while reading or casting the saved options is swallowed so the command
            // still builds; the null check below then supplies default options.
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
            }
            catch
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public static StockAssemblyOrderCommand Create(DBSetting dbSetting)
        {
            // The login check runs before anything is built, so a session that is not logged in
            // gets no command.
            CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

            StockAssemblyOrderCommand command = null;
            // Only the SQL Server type gets a command; for any other type the setting's
            // ThrowServerTypeNotSupportedException is called instead.
            if (dbSetting.ServerType == DBServerType.SQL)
                command = new StockAssemblyOrderCommandSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            command.myDBSetting = dbSetting;
            command.myDBReg = DBRegistry.Create(dbSetting);
            command.myHelper = CYDETOR.TelroNex.Stock.StockHelper.Create(dbSetting);
            command.myFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
            command.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            command.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            command.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            return command;
        }

        public BasicReportOption ReportOption { get { return myReportOption; } }
        public DBSetting DBSetting { get { return myDBSetting; } }
        public DBRegistry DBReg { get { return myDBReg; } }
        public CYDETOR.TelroNex.Settings.GeneralSetting GeneralSetting { get { return myGeneralSetting; } }
        public CYDETOR.TelroNex.Settings.DecimalSetting DecimalSetting { get { return myDecimalSetting; } }
        public CYDETOR.TelroNex.Authentication.UserAuthentication UserAuthentication { get { return myUserAuthentication; } }

        #region Storage (StockAssemblyOrderCommandSQL)
        /// <summary>
        /// Base defaults are a null data set, -1 for no key, and saves and deletes that do nothing;
        /// the real queries are in StockAssemblyOrderCommandSQL, the subclass Create builds.
        /// </summary>
        protected virtual DataSet LoadData(long docKey) { return null; }
        protected virtual long LoadFirst() { return -1; }
        protected virtual long LoadLast() { return -1; }
        protected virtual long LoadNext(string docNo) { return -1; }
        protected virtual long LoadPrev(string docNo) { return -1; }
        protected internal virtual void SaveData(StockAssemblyOrder order) { }
        protected virtual void DeleteData(long docKey) { }
        internal virtual DataTable LoadItemBOMData(string itemCode) { return null; }
        /// <summary>The item codes that have a BOM, keyed by ItemCode.</summary>
        public virtual DataTable LoadAllBOMItems() { return null; }
        public virtual int SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL, DataTable resultTable, string multiSelectColumnName) { return 0; }
        protected virtual DataSet LoadReportData(long docKey) { return null; }
        protected virtual DataSet LoadDesignReportData() { return null; }
        protected virtual DataSet LoadDocumentListingReportDesignerData() { return null; }
        #endregion

        /// <summary>
        /// Writes the shared options object under the file name the constructor reads, so changes
        /// made through ReportOption last beyond this command only after this call.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, ReportOptionSettingFileName);
        }

        public void SaveToTempDocument(StockAssemblyOrder document, string saveReason)
        {
            CYDETOR.TelroNex.Common.TempDocument.Create(myDBSetting).Save(document.DocKey, CYDETOR.TelroNex.Document.DocumentType.StockAssemblyOrder, (string)document.DocNo, saveReason, (string)document.Description, document.myDataSet);
        }

        /// <summary>
        /// A new order over the empty tables (LoadData(-1)): a fresh key, "&lt;&lt;New&gt;&gt;" as its
        /// number until saved, today's date, the user's main location and the last saved description.
        /// </summary>
        public StockAssemblyOrder AddNew()
        {
            // The new master row is created from and added to the table named Master in the set
            // LoadData(-1) returns.
            DataSet newDataSet = LoadData(-1);
            DataRow row = newDataSet.Tables[MasterTableName].NewRow();
            InitNewMasterRow(row);
            newDataSet.Tables[MasterTableName].Rows.Add(row);

            StockAssemblyOrder document = new StockAssemblyOrder(this, newDataSet, StockAssemblyOrderAction.New);
            StockAssemblyOrderEventArgs eventArgs = new StockAssemblyOrderEventArgs(document);
            // The script runs after the defaults are filled and the document is built, so an
            // OnNewDocument handler sees them and can change them before the caller gets the
            // order.
            document.ScriptObject.RunMethod("OnNewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            return document;
        }

        /// <summary>Fills a new master row's defaults; the row's columns are those of ASMORDER.</summary>
        protected internal virtual void InitNewMasterRow(DataRow row)
        {
            if (row.Table.Columns.Contains("Guid"))
                row["Guid"] = Guid.NewGuid();
            row[DALStockAssemblyOrder.DocKey] = myDBReg.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row[DALStockAssemblyOrder.DocNo] = "<<New>>";
            row[DALStockAssemblyOrder.DocDate] = DateTime.Today;
            row[DALStockAssemblyOrder.PrintCount] = 0;
            row[DALStockAssemblyOrder.Cancelled] = CYDETOR.Data.Convert.BooleanToText(false);
            row[DALStockAssemblyOrder.CanSync] = CYDETOR.Data.Convert.BooleanToText(true);
            row[CommonField.LastUpdate] = -1;
            row[DALStockAssemblyOrder.LastModifiedUserID] = "";
            row[DALStockAssemblyOrder.LastModified] = DateTime.MinValue;
            row[DALStockAssemblyOrder.CreatedUserID] = "";
            row[DALStockAssemblyOrder.CreatedTimeStamp] = DateTime.MinValue;
            row[DALStockAssemblyOrder.ItemCode] = "";
            row[DALStockAssemblyOrder.Qty] = 0m;
            row[CommonField.TransferedQty] = 0m;
            row[DALStockAssemblyOrder.Location] = myUserAuthentication.MainLocation;
            // The description starts as the last one saved for stock assembly orders, as kept in
            // the registry.
            row[DALStockAssemblyOrder.Description] = myDBReg.GetString(new RegistryID.LastSavedDescriptionID.StockAssemblyOrderDescriptionID());
            row[DALStockAssemblyOrder.IsMultilevel] = CYDETOR.Data.Convert.BooleanToText(false);
            row.EndEdit();
        }

        /// <summary>
        /// The order kept as a temporary document (the main window's draft list): null when there
        /// is none; a draft whose master row was never saved reopens as New, any other as Edit.
        /// Written beside StockAssemblyCommand.LoadFromTempDocument.
        /// </summary>
        public StockAssemblyOrder LoadFromTempDocument(long docKey)
        {
            DataSet ds = CYDETOR.TelroNex.Common.TempDocument.Create(myDBSetting).Load(CYDETOR.TelroNex.Document.DocumentType.StockAssemblyOrder, docKey);
            if (ds == null)
                return null;
            // The first master row is read without a count check, so a stored draft must hold one.
            // If that row is still in the Added state it was never saved and the draft reopens as
            // New; Modified or Unchanged reopens as Edit.
            StockAssemblyOrderAction action = ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added ? StockAssemblyOrderAction.New : StockAssemblyOrderAction.Edit;
            return new StockAssemblyOrder(this, ds, action);
        }

        public StockAssemblyOrder View(long docKey)
        {
            DataSet ds = LoadData(docKey);
            // A null set and an empty master table both mean there is no order for the key, and
            // the caller gets null instead of an exception.
            if (ds == null || ds.Tables[MasterTableName].Rows.Count == 0)
                return null;
            return new StockAssemblyOrder(this, ds, StockAssemblyOrderAction.View);
        }

        /// <summary>Null when the order is gone; refused when its date is outside the open fiscal period.</summary>
        public StockAssemblyOrder Edit(long docKey)
        {
            DataSet ds = LoadData(docKey);
            if (ds == null || ds.Tables[MasterTableName].Rows.Count == 0)
                return null;
            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(ds.Tables[MasterTableName].Rows[0][DALStockAssemblyOrder.DocDate]);
            // CheckTransactionDate judges the stored date, and the document is built only after it
            // returns.
            myFiscalYear.CheckTransactionDate(docDate, "StockAssemblyOrder", myDBSetting);
            return new StockAssemblyOrder(this, ds, StockAssemblyOrderAction.Edit);
        }

        public StockAssemblyOrder ViewFirst() { return ViewKey(LoadFirst()); }
        public StockAssemblyOrder ViewLast() { return ViewKey(LoadLast()); }
        public StockAssemblyOrder ViewNext(string docNo) { return ViewKey(LoadNext(docNo)); }
        public StockAssemblyOrder ViewPrev(string docNo) { return ViewKey(LoadPrev(docNo)); }

        /// <summary>A negative key from the navigation queries means there is no such order.</summary>
        private StockAssemblyOrder ViewKey(long docKey)
        {
            // For example, the base LoadFirst returns -1, so ViewFirst gives null without calling
            // View.
            return docKey < 0 ? null : View(docKey);
        }

        public void Delete(long docKey)
        {
            DeleteData(docKey);
        }

        #region Report data
        /// <summary>The order's master and detail rows related by DocKey, with the report's default tables.</summary>
        protected virtual DocumentReportDataSet PrepareReportDataSet(DataSet data, string dataName)
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, dataName, "Stock Assembly Order Master", "Stock Assembly Order Detail");
            // Only the first two loaded tables are copied, so storage must return the master first
            // and the detail second. The copies are renamed, leaving the loaded set as it was.
            ds.Tables.Add(data.Tables[0].Copy());
            ds.Tables.Add(data.Tables[1].Copy());
            ds.Tables[0].TableName = MasterTableName;
            ds.Tables[1].TableName = DetailTableName;
            // Both tables need a DocKey column. Because createConstraints is false, no unique or
            // foreign key constraint is added, and a detail row whose DocKey matches no master
            // does not throw.
            ds.Relations.Add(new DataRelation("MasterDetailRelation", ds.Tables[0].Columns["DocKey"], ds.Tables[1].Columns["DocKey"], false));
            ds.AddDefaultTables();
            return ds;
        }

        public object GetReportDesignerDataSource()
        {
            return PrepareReportDataSet(LoadDesignReportData(), DocumentStyleReportType);
        }

        public object GetReportDataSource(long docKey)
        {
            return PrepareReportDataSet(LoadReportData(docKey), DocumentStyleReportType);
        }

        public object GetDocumentListingReportDesignerDataSource(StockAssemblyOrderReportingCriteria criteria)
        {
            return PrepareReportDataSet(LoadDocumentListingReportDesignerData(), ListingStyleReportType);
        }

        /// <summary>The listing report over the given orders (DocKeys, comma separated): their master and detail rows.</summary>
        public object GetDocumentListingReportDataSource(string docKeys, StockAssemblyOrderReportingCriteria criteria)
        {
            return PrepareReportDataSet(LoadDocumentListingReportData(docKeys), ListingStyleReportType);
        }

        protected virtual DataSet LoadDocumentListingReportData(string docKeys) { return null; }

        /// <summary>The listing's inquiry: columnSQL of the orders the criteria's date, number and cancelled choices select.</summary>
        public virtual void DocumentListingBasicSearch(StockAssemblyOrderReportingCriteria criteria, string columnSQL, DataTable resultTable, string checkEditColumnName) { }

        /// <summary>The subject and attachment name of an order sent by mail or fax; empty for an unknown key.</summary>
        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            // For an unknown key the caller gets a newly constructed info with neither field set
            // here, not null.
            DataRow row = dbSetting.GetFirstDataRow("SELECT DocNo, DocDate FROM ASMORDER WHERE DocKey = ?", docKey);
            if (row == null)
                return new EmailAndFaxInfo();
            string docType = CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString(CYDETOR.TelroNex.Document.DocumentType.StockAssemblyOrder);
            EmailAndFaxInfo info = new EmailAndFaxInfo();
            // With document number AO-0001, the subject is the localized type name, a space and
            // AO-0001, then ", dated " and the date in the book's date format.
            info.Subject = string.Format("{0} {1}, dated {2}", docType, row["DocNo"],
                CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"])));
            // The attachment name is the same type and number without the date, passed through
            // ConvertToValidFilename so that characters in the document number can still yield a
            // usable file name.
            info.AttachmentPdfFilename = CYDETOR.Misc.StringHelper.ConvertToValidFilename(string.Format("{0} {1}", docType, row["DocNo"]));
            return info;
        }
        #endregion
    }
}
