using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.Application;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    /// <summary>
    /// The basic class for related <see cref="StockTransfer"/> command.
    /// </summary>
    public class StockTransferCommand
    {
        #region Public Constant
        /// <summary>
        /// Constant variable for report design.
        /// </summary>
        public const string DocumentStyleReportType = "Stock Transfer Document";
        /// <summary>
        /// Constant variable for report listing.
        /// </summary>
        public const string ListingStyleReportType = "Stock Transfer Listing";
        #endregion

        #region Constants

        /// <summary>
        /// Report Option Setting File
        /// </summary>
        protected const string ReportOptionSettingFileName = "StockTransferReportOption.setting";
        /// <summary>
        /// Constant variable for report table.
        /// </summary>
        internal const string MasterTableName = "Master";
        /// <summary>
        /// Constant variable for report shadow table.
        /// </summary>
        internal const string ShadowMasterTableName = "ShadowMaster";
        /// <summary>
        /// Constant variable for report table.
        /// </summary>
        internal const string DetailTableName = "Detail";
        /// <summary>
        /// Constant variable for report table.
        /// </summary>
        internal const string SerialNoTableName = "SerialNoTrans";
        #endregion

        protected DataTable myDataTableAllMaster;
        protected internal StockHelper myHelper;
        protected internal CYDETOR.Data.DBSetting myDBSetting;
        internal CYDETOR.TelroNex.Common.FiscalYear myFiscalYear;
        internal CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        private BasicReportOption myReportOption;

        #region Private Constants
        /// <summary>
        /// The load master data SQL.
        /// </summary>
        protected const string LoadMasterDataSQL = "SELECT * FROM XFER WHERE DocKey=@DocKey";
        /// <summary>
        /// The load detail data SQL.
        /// </summary>
        protected const string LoadDetailDataSQL = "SELECT * FROM XFERDTL WHERE DocKey=@DocKey ORDER BY Seq";
        /// <summary>
        /// The load master data by Doc No
        /// </summary>
        protected const string LoadMasterDataByDocNoSQL = "SELECT * FROM XFER WHERE DocNo=@DocNo";
        /// <summary>
        /// The load detail data by Doc No
        /// </summary>
        protected const string LoadDetailDataByDocNoSQL = "SELECT A.* FROM XFERDTL A, XFER B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";
        /// <summary>
        /// The save master data SQL.
        /// </summary>
        protected const string SaveMasterDataSQL = "SELECT * FROM XFER";
        /// <summary>
        /// The save detail data SQL.
        /// </summary>
        protected const string SaveDetailDataSQL = "SELECT * FROM XFERDTL";
        /// <summary>
        /// The delete master data SQL.
        /// </summary>
        protected const string DeleteMasterDataSQL = "DELETE FROM XFER WHERE DocKey=@DocKey";
        /// <summary>
        /// The delete detail data SQL.
        /// </summary>
        protected const string DeleteDetailDataSQL = "DELETE FROM XFERDTL WHERE DocKey=@DocKey";
        /// <summary>
        /// The load all master data SQL.
        /// </summary>
        protected const string LoadAllMasterDataSQL = "SELECT {0} FROM XFER {1}";
        /// <summary>
        /// The load search master data SQL.
        /// </summary>
        protected const string LoadSearchMasterDataSQL = "SELECT DISTINCT {0} FROM XFER A, XFERDTL B WHERE (A.DocKey=B.DocKey)";
        /// <summary>
        /// The load search master data SQL. (for totalDB)
        /// </summary>
        protected const string LoadSearchMasterDataOnlySQL = "SELECT {0} FROM XFER A";
        /// <summary>
        /// The load design report master data SQL.
        /// </summary>
        protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vStockTransfer ORDER BY DocKey";
        /// <summary>
        /// The load design report detail data SQL.
        /// </summary>
        protected const string LoadDesignReportDetailDataSQL = "SELECT * FROM vStockTransferDetail WHERE DocKey IN (SELECT TOP 5 DocKey FROM vStockTransfer ORDER BY DocKey) AND PrintOut='T' ORDER BY DocKey, Seq";
        /// <summary>
        /// The load report master data SQL.
        /// </summary>
        protected const string LoadReportMasterDataSQL = "SELECT * FROM vStockTransfer WHERE DocKey=@DocKey";
        /// <summary>
        /// The load report detail data SQL.
        /// </summary>
        protected const string LoadReportDetailDataSQL = "SELECT * FROM vStockTransferDetail WHERE DocKey=@DocKey AND PrintOut='T' ORDER BY Seq";
        /// <summary>
        /// The basic search SQL
        /// </summary>
        protected const string BasicSearchSQL =
            " SELECT {0}" +
            " FROM XFER" +
            " WHERE DocKey In (SELECT DISTINCT XFER.DocKey FROM XFER INNER JOIN XFERDTL ON XFER.DocKey = XFERDTL.DocKey WHERE {1})";
        /// <summary>
        /// Uses a left outer join so that transfers with no detail lines still match the filter.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL =
          "SELECT {0} FROM XFER WHERE DocKey IN (SELECT DISTINCT XFER.DocKey FROM XFER LEFT OUTER JOIN XFERDTL ON (XFER.DocKey=XFERDTL.DocKey) WHERE {1})";
        #endregion

        private static AsyncDataSetUpdate myDataSetUpdate;
        private CYDETOR.Data.DBRegistry myDBReg;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Gets the Data Set Update.
        /// </summary>
        /// <value>The Data Set Update.</value>
        public static AsyncDataSetUpdate DataSetUpdate
        {
            // The instance is created lazily and shared by all commands. There is no locking
            // around the creation.
            get
            {
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }

        /// <summary>
        /// Get the report option.
        /// </summary>
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        /// <summary>
        /// The DataTable for all master record.
        /// </summary>
        public DataTable DataTableAllMaster
        {
            get { return myDataTableAllMaster; }
        }

        /// <summary>
        /// Get the database setting may be multiuser or single user.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Get the database registry may be multiuser or single user.
        /// </summary>
        public DBRegistry DBReg
        {
            get { return myDBReg; }
        }
        /// <summary>
        /// Get the general setting class. (may be multiuser or single user)
        /// </summary>
        public GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }

        /// <summary>
        /// The saved report option is loaded on a best-effort basis: any load failure is swallowed
        /// and the default options are used instead.
        /// </summary>
        internal StockTransferCommand()
        {
            myDataTableAllMaster = new DataTable();
            try
            {
                myReportOption = PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName) as BasicReportOption;
            }
            catch
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Create a new command object from database setting.
        /// </summary>
        /// <param name="dbSetting">Database setting.</param>
        /// <returns>Returns the command object.</returns>
        public static StockTransferCommand Create(DBSetting dbSetting)
        {
            CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
            StockTransferCommand command = null;
            if (dbSetting.ServerType == DBServerType.SQL2000)
                command = new StockTransferCommandSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            command.myDBSetting = dbSetting;
            command.myDecimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            command.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            command.myHelper = StockHelper.Create(dbSetting);
            command.myDBReg = CYDETOR.Data.DBRegistry.Create(dbSetting);
            command.myFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
            command.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            return command;
        }

        /// <summary>
        /// Load data from database.
        /// </summary>
        /// <returns>Returns DataSet for loaded data.</returns>
        protected virtual DataSet LoadData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Load data from database with specific document no.
        /// </summary>
        /// <param name="docNo">Document No of entry for loading.</param>
        /// <returns>Returns DataSet for loaded data.</returns>
        protected virtual DataSet LoadData(string docNo)
        {
            return null;
        }

        /// <summary>
        /// Get the first object for given specific sorted order.
        /// </summary>
        /// <returns>
        /// The dockey of first entry.
        /// </returns>
        protected virtual long LoadFirst()
        {
            return -1;
        }

        /// <summary>
        /// Get the last object for given specific sorted order.
        /// </summary>
        /// <returns>
        /// The dockey of last entry.
        /// </returns>
        protected virtual long LoadLast()
        {
            return -1;
        }

        /// <summary>
        /// Get the next object's DocKey for given specific sorted order.
        /// </summary>
        /// <returns>
        /// The next dockey object; return -1 if there is no more next object.
        /// </returns>
        protected virtual long LoadNext(string docNo)
        {
            return -1;
        }

        /// <summary>
        /// Get the previous object for given specific sorted order.
        /// </summary>
        /// <returns>
        /// The previous dockey object; return -1 if there is no more previous object.
        /// </returns>
        protected virtual long LoadPrev(string docNo)
        {
            return -1;
        }

        /// <summary>
        /// Save data into database.
        /// </summary>
        protected internal virtual void SaveData(StockTransfer stockTransfer)
        {
            return;
        }

        /// <summary>
        /// Delete data from database with specific dockey.
        /// </summary>
        /// <param name="docKey">DocKey of entry for deleting.</param>
        protected virtual void DeleteData(long docKey)
        {
            return;
        }

        /// <summary>
        /// Document listing basic search
        /// </summary>
        public virtual void DocumentListingBasicSearch(StockTransferReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        { }

        /// <summary>
        /// Masters the advanced search.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="resultDataTable">The result data table.</param>
        /// <param name="checkEditColumnName">Name of the check edit column.</param>
        public virtual void AdvanceSearch(AdvancedStockTransferCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        { }

        /// <summary>
        /// Masters the basic search.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="resultDataTable">The result data table.</param>
        /// <param name="checkEditColumnName">Name of the check edit column.</param>
        public virtual void BasicSearch(StockTransferCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        { }

        /// <summary>
        /// Save the edited or added document information.
        /// </summary>
        public virtual void SaveDocumentInfoTable(DataTable table)
        {
            return;
        }

        /// <summary>
        /// Get the document information
        /// </summary>
        /// <param name="docKeys"></param>
        /// <returns></returns>
        public virtual DataTable GetDocumentInfoTable(long[] docKeys)
        {
            return null;
        }

        /// <summary>
        /// Adds a copy of the Master table named ShadowMaster, holding the master values as they
        /// were when loaded. The copy is added only once, so calling this again on a data set that
        /// already has the table does nothing.
        /// </summary>
        private void CreateShadowMasterTable(DataSet ds)
        {
            if (ds.Tables.IndexOf(ShadowMasterTableName) < 0)
            {
                DataTable t = ds.Tables[MasterTableName].Copy();
                t.TableName = ShadowMasterTableName;
                ds.Tables.Add(t);
            }
        }

        /// <summary>
        /// Load the temporary document.
        /// </summary>
        public StockTransfer LoadFromTempDocument(long docKey)
        {
            // Restores a document from temporary storage under type "ST". Null is returned when
            // nothing is stored for the key.
            TempDocument td = TempDocument.Create(myDBSetting);
            DataSet ds = td.Load("ST", docKey);
            if (ds == null)
                return null;
            CreateShadowMasterTable(ds);
            StockTransferAction action;
            // A master row still in the Added state was never saved, so it reopens as a new
            // document; any other state reopens for editing.
            if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
                action = StockTransferAction.New;
            else
                action = StockTransferAction.Edit;
            return new StockTransfer(this, ds, action);
        }

        /// <summary>
        /// Save to the temporary document.
        /// </summary>
        public void SaveToTempDocument(StockTransfer document, string saveReason)
        {
            TempDocument td = TempDocument.Create(myDBSetting);
            td.Save(document.DocKey, "ST", document.DocNo, saveReason, document.Description, document.myDataSet);
        }

        /// <summary>
        /// Add a new record.
        /// </summary>
        /// <returns>Returns the new record object.</returns>
        public StockTransfer AddNew()
        {
            // Loading key -1 gives the empty table schema; the new master row is then added to it.
            DataSet newDataSet = this.LoadData(-1);
            DataRow newMasterRow = newDataSet.Tables[MasterTableName].NewRow();
            this.InitNewMasterRow(newMasterRow);
            newDataSet.Tables[MasterTableName].Rows.Add(newMasterRow);
            this.CreateShadowMasterTable(newDataSet);
            StockTransfer newDocument = new StockTransfer(this, newDataSet, StockTransferAction.New);
            StockTransferEventArgs e = new StockTransferEventArgs(newDocument);
            // The scripted OnNewDocument handler runs after the defaults and the shadow table are
            // set up, so the script can override the defaults.
            newDocument.ScriptObject.RunMethod("OnNewDocument", new Type[] { typeof(StockTransferEventArgs) }, new object[] { e });
            return newDocument;
        }

        /// <summary>
        /// Fills the defaults for a new master row. DocKey is taken from the global unique key
        /// counter in the registry, so every call uses up one key even if the document is never
        /// saved.
        /// </summary>
        private void InitNewMasterRow(DataRow row)
        {
            row.BeginEdit();

            if (row.Table.Columns.Contains("Guid"))
                row["Guid"] = Guid.NewGuid();

            DBRegistry reg = DBRegistry.Create(myDBSetting);
            row["DocKey"] = reg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());

            row["PrintCount"] = 0;
            row["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
            row["CanSync"] = CYDETOR.Data.Convert.BooleanToText(true);
            // "<<New>>" marks a document number that has not been assigned yet.
            row["DocNo"] = "<<New>>";
            row["DocDate"] = CYDETOR.TelroNex.Application.SystemDate;
            row["FromLocation"] = "";
            row["ToLocation"] = "";
            // A LastUpdate of -1 together with DateTime.MinValue timestamps marks a row that has
            // never been saved.
            row["LastUpdate"] = -1;
            row["LastModifiedUserID"] = "";
            row["LastModified"] = DateTime.MinValue;
            row["CreatedUserID"] = "";
            row["CreatedTimeStamp"] = DateTime.MinValue;
            // The last saved description is reused as the default. When the column has a
            // MaxLength, it is cut to it so the assignment cannot exceed the column length. For example, a
            // 120-character text with a MaxLength of 80 keeps its first 80 characters.
            string savedDesc = reg.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.StockTransferDescriptionID());
            int maxLen = row.Table.Columns["Description"].MaxLength;
            if (maxLen >= 0 && savedDesc.Length > maxLen)
                savedDesc = savedDesc.Substring(0, maxLen);
            row["Description"] = savedDesc;
            row.EndEdit();
        }

        /// <summary>
        /// View a record by given dockey.
        /// </summary>
        /// <param name="docKey">Dockey of record for viewing.</param>
        /// <returns>
        /// Returns the record object. If the record is not found, null will be returned.
        /// </returns>
        public StockTransfer View(long docKey)
        {
            DataSet newDataSet = this.LoadData(docKey);
            return this.InternalView(newDataSet);
        }

        /// <summary>
        /// View a record by given ID (Document No.).
        /// </summary>
        /// <param name="docNo">The Document No of record for viewing.</param>
        /// <returns>
        /// Returns the record object. If the record is not found, null will be returned.
        /// </returns>
        public StockTransfer View(string docNo)
        {
            DataSet newDataSet = this.LoadData(docNo);
            return this.InternalView(newDataSet);
        }

        /// <summary>
        /// Get the first record for given specific sorted order.
        /// </summary>
        /// <returns>
        /// Returns the record object. If the record is not found, null will be returned.
        /// </returns>
        public StockTransfer ViewFirst()
        {
            long id = LoadFirst();
            if (id < 0)
                return null;
            else
                return this.View(id);
        }

        /// <summary>
        /// Get the last record for given specific sorted order.
        /// </summary>
        /// <returns>
        /// Returns the record object. If the record is not found, null will be returned.
        /// </returns>
        public StockTransfer ViewLast()
        {
            long id = LoadLast();
            if (id < 0)
                return null;
            else
                return this.View(id);
        }

        /// <summary>
        /// Get the next record for given specific sorted order.
        /// </summary>
        /// <param name="docNo">The current Document No used for searched.</param>
        /// <returns>
        /// Returns the record object. If the record is not found, null will be returned.
        /// </returns>
        public StockTransfer ViewNext(string docNo)
        {
            long id = LoadNext(docNo);
            if (id < 0)
                return null;
            else
                return this.View(id);
        }

        /// <summary>
        /// Get the previous record for given specific sorted order.
        /// </summary>
        /// <param name="docNo">The current Document No used for searched.</param>
        /// <returns>
        /// Returns the record object. If the record is not found, null will be returned.
        /// </returns>
        public StockTransfer ViewPrev(string docNo)
        {
            long id = LoadPrev(docNo);
            if (id < 0)
                return null;
            else
                return this.View(id);
        }

        private StockTransfer InternalView(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
                return null;
            CreateShadowMasterTable(newDataSet);
            return new StockTransfer(this, newDataSet, StockTransferAction.View);
        }

        /// <summary>
        /// Load a record by given dockey for editing.
        /// </summary>
        /// <param name="docKey">DocKey of record for editing.</param>
        /// <returns>Returns the record object. If the record is not found, null will be returned.</returns>
        public StockTransfer Edit(long docKey)
        {
            DataSet newDataSet = this.LoadData(docKey);
            return InternalEdit(newDataSet);
        }

        /// <summary>
        /// Load a record by given ID (Document No.) for editing.
        /// </summary>
        /// <param name="docNo">The Document No of record for editing.</param>
        /// <returns>Returns the record object. If the record is not found, null will be returned.</returns>
        public StockTransfer Edit(string docNo)
        {
            DataSet newDataSet = this.LoadData(docNo);
            return InternalEdit(newDataSet);
        }

        /// <summary>
        /// Returns null when the master is not found. The document date is checked against the
        /// fiscal year before the document is opened for editing, so an invalid date stops the edit
        /// there.
        /// </summary>
        private StockTransfer InternalEdit(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
                return null;

            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
            myFiscalYear.CheckTransactionDate(docDate, "StockTransfer", myDBSetting);

            CreateShadowMasterTable(newDataSet);
            return new StockTransfer(this, newDataSet, StockTransferAction.Edit);
        }

        /// <summary>
        /// Returns -1 when no transfer has the given document number.
        /// </summary>
        private long GetDocKeyByDocNo(string docNo)
        {
            object o = myDBSetting.ExecuteScalar("SELECT DocKey FROM XFER WHERE DocNo=?", docNo);
            if (o == null)
                return -1;
            return CYDETOR.Data.Convert.ToInt64(o);
        }

        /// <summary>
        /// Delete a record by given dockey.
        /// </summary>
        /// <param name="docKey">The dockey of record for deleting.</param>
        public void Delete(long docKey)
        {
            DeleteData(docKey);
        }

        /// <summary>
        /// Delete a record by given ID (Document No.).
        /// </summary>
        /// <param name="docNo">The Document No of record for deleting.</param>
        public void Delete(string docNo)
        {
            // An unknown document number gives key -1, which is then passed on to DeleteData
            // unchanged.
            long docKey = GetDocKeyByDocNo(docNo);
            DeleteData(docKey);
        }

        /// <summary>
        /// Cancel a document object.
        /// </summary>
        /// <param name="docKey">The dockey id of document object.</param>
        /// <returns>
        /// Returns true if the cancelling task is successful;
        /// otherwise, return false.
        /// It will return false if the document object cannot be found.
        /// </returns>
        public bool CancelDocument(long docKey, string userID)
        {
            StockTransfer document = this.View(docKey);
            if (document != null)
            {
                document.CancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Cancel a document object.
        /// </summary>
        /// <param name="docNo">The document no of document object.</param>
        /// <returns>
        /// Returns true if the cancelling task is successful;
        /// otherwise, return false.
        /// It will return false if the document object cannot be found.
        /// </returns>
        public bool CancelDocument(string docNo, string userID)
        {
            StockTransfer document = this.View(docNo);
            if (document != null)
            {
                document.CancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Recover a document object from cancelled flag.
        /// </summary>
        /// <param name="docKey">The dockey id of document object.</param>
        /// <returns>
        /// Returns true if the recovering task is successful;
        /// otherwise, return false.
        /// It will return false if the document object cannot be found.
        /// </returns>
        public bool UncancelDocument(long docKey, string userID)
        {
            StockTransfer document = this.View(docKey);
            if (document != null)
            {
                document.UncancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Recover a document object from cancelled flag.
        /// </summary>
        /// <param name="docNo">The document no of document object.</param>
        /// <returns>
        /// Returns true if the recovering task is successful;
        /// otherwise, return false.
        /// It will return false if the document object cannot be found.
        /// </returns>
        public bool UncancelDocument(string docNo, string userID)
        {
            StockTransfer document = this.View(docNo);
            if (document != null)
            {
                document.UncancelDocument(userID);
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Writes serial numbers for each detail line. Nothing is written when there are no detail
        /// rows, when there are no serial rows, or when the master is flagged Cancelled.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, CYDETOR.Data.DBSetting newDBSetting)
        {
            DataTable dt = ds.Tables[DetailTableName];
            DataTable dtSerialNo = ds.Tables[SerialNoTableName];
            if (dt.Rows.Count == 0) return;
            if (dtSerialNo.Rows.Count == 0) return;
            if (CYDETOR.Data.Convert.TextToBoolean(ds.Tables[MasterTableName].Rows[0]["Cancelled"])) return;

            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper serialNoHelper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "ST");

            foreach (DataRow dr in dt.Rows)
                serialNoHelper.SaveSerialNo(ds.Tables[MasterTableName].Rows[0], dr, dtSerialNo);
        }
        /// <summary>
        /// Reverses or restores the serial number movements for every serial row of every detail
        /// line. The FromLocation entry and the ToLocation entry are handled in opposite order
        /// depending on the direction. Unlike SaveSerialNo, this does not check the Cancelled flag,
        /// so the caller decides the direction through isCancelled.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, CYDETOR.Data.DBSetting newDBSetting, bool isCancelled)
        {
            DataTable dt = ds.Tables[DetailTableName];
            DataTable dtSerialNo = ds.Tables[SerialNoTableName];
            if (dt.Rows.Count == 0) return;
            if (dtSerialNo.Rows.Count == 0) return;

            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper serialNoHelper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "ST");
            string itemCode = "", batchNo = "";
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            string fromLocation = masterRow["FromLocation"].ToString();
            string toLocation = masterRow["ToLocation"].ToString();


            foreach (DataRow dr in dt.Rows)
            {
                itemCode = dr["ItemCode"].ToString();
                batchNo = dr["BatchNo"].ToString();
                long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
                // The serial rows belonging to a detail line are matched on DtlKey. The key is a
                // long, so the filter expression is built with a plain numeric literal.
                foreach (DataRow row in dtSerialNo.Select("DtlKey = " + dtlKey.ToString()))
                {

                    string fromSerialNo = row["FromSerialNo"].ToString();
                    string toSerialNo = row["ToSerialNo"].ToString();
                    CYDETOR.TelroNex.SerialNumber2.SerialNumberInfo snTransInfo = new CYDETOR.TelroNex.SerialNumber2.SerialNumberInfo(itemCode, batchNo, toLocation, row["Remarks"].ToString(),
                                                      CYDETOR.Data.Convert.ToDBDateTime(row["ManufacturedDate"]),
                                                      CYDETOR.Data.Convert.ToDBDateTime(row["ExpiryDate"]),
                                                      CYDETOR.Data.Convert.ToDBDateTime(row["LastSalesDate"]),
                                                      CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]),
                                                      CYDETOR.Data.Convert.ToInt64(dtlKey),
                                                      null,
                                                      CYDETOR.Data.Convert.ToGuid(row["Guid"]), row["Note"].ToString(), DBNull.Value, DBNull.Value, false);
                    CYDETOR.TelroNex.SerialNumber2.SerialNumberInfo snInfo = new CYDETOR.TelroNex.SerialNumber2.SerialNumberInfo(itemCode, batchNo, fromLocation, row["Remarks"].ToString(),
                                                  CYDETOR.Data.Convert.ToDBDateTime(row["ManufacturedDate"]),
                                                  CYDETOR.Data.Convert.ToDBDateTime(row["ExpiryDate"]),
                                                  CYDETOR.Data.Convert.ToDBDateTime(row["LastSalesDate"]),
                                                  CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]),
                                                  CYDETOR.Data.Convert.ToInt64(dtlKey),
                                                  null,
                                                  CYDETOR.Data.Convert.ToGuid(row["Guid"]), row["Note"].ToString(), DBNull.Value, DBNull.Value, false);
                    // On cancel, the ToLocation record is handled first and then the FromLocation
                    // record. On uncancel, FromLocation comes first and then ToLocation. Keep each
                    // branch's order paired with its boolean arguments.
                    if (isCancelled)
                    {
                        serialNoHelper.ManageSNRange(fromSerialNo, toSerialNo, snTransInfo, false, isCancelled, false, false, true);
                        serialNoHelper.ManageSNRange(fromSerialNo, toSerialNo, snInfo, true, isCancelled, false, false, true);
                    }
                    else
                    {
                        serialNoHelper.ManageSNRange(fromSerialNo, toSerialNo, snInfo, false, isCancelled, false, false, true);
                        serialNoHelper.ManageSNRange(fromSerialNo, toSerialNo, snTransInfo, true, isCancelled, false, false, true);
                    }

                    // The serial transaction itself is flagged after both range updates for this
                    // serial row.
                    serialNoHelper.CancelTransaction(CYDETOR.Data.Convert.ToInt64(row["TransKey"]), isCancelled);
                }
            }
        }
        /// <summary>
        /// Removes the serial number transactions for the document. Range updates are reversed only
        /// when the document is not already cancelled, because cancelling has already reversed them
        /// through CancelUncancelSerialNo.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, CYDETOR.Data.DBSetting newDBSetting)
        {
            DataTable dt = ds.Tables[DetailTableName];
            DataTable dtSerialNo = ds.Tables[SerialNoTableName];
            if (dt.Rows.Count == 0) return;
            if (dtSerialNo.Rows.Count == 0) return;

            bool isCancelled = CYDETOR.Data.Convert.TextToBoolean(ds.Tables[MasterTableName].Rows[0]["Cancelled"]);
            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper serialNoHelper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "ST");
            string itemCode = "", batchNo = "";
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            string fromLocation = masterRow["FromLocation"].ToString();
            string toLocation = masterRow["ToLocation"].ToString();

            foreach (DataRow dr in dt.Rows)
            {
                itemCode = dr["ItemCode"].ToString();
                batchNo = dr["BatchNo"].ToString();
                long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
                foreach (DataRow row in dtSerialNo.Select("DtlKey = " + dtlKey.ToString()))
                {
                    string fromSerialNo = row["FromSerialNo"].ToString();
                    string toSerialNo = row["ToSerialNo"].ToString();
                    CYDETOR.TelroNex.SerialNumber2.SerialNumberInfo snTransInfo = new CYDETOR.TelroNex.SerialNumber2.SerialNumberInfo(itemCode, batchNo, toLocation, row["Remarks"].ToString(),
                                                      CYDETOR.Data.Convert.ToDBDateTime(row["ManufacturedDate"]),
                                                      CYDETOR.Data.Convert.ToDBDateTime(row["ExpiryDate"]),
                                                      CYDETOR.Data.Convert.ToDBDateTime(row["LastSalesDate"]),
                                                      CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]),
                                                      CYDETOR.Data.Convert.ToInt64(dtlKey),
                                                      null,
                                                      CYDETOR.Data.Convert.ToGuid(row["Guid"]), row["Note"].ToString(), DBNull.Value, DBNull.Value, false);
                    CYDETOR.TelroNex.SerialNumber2.SerialNumberInfo snInfo = new CYDETOR.TelroNex.SerialNumber2.SerialNumberInfo(itemCode, batchNo, fromLocation, row["Remarks"].ToString(),
                                                      CYDETOR.Data.Convert.ToDBDateTime(row["ManufacturedDate"]),
                                                      CYDETOR.Data.Convert.ToDBDateTime(row["ExpiryDate"]),
                                                      CYDETOR.Data.Convert.ToDBDateTime(row["LastSalesDate"]),
                                                      CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]),
                                                      CYDETOR.Data.Convert.ToInt64(dtlKey),
                                                      null,
                                                      CYDETOR.Data.Convert.ToGuid(row["Guid"]), row["Note"].ToString(), DBNull.Value, DBNull.Value, false);
                    if (!isCancelled)
                    {
                        serialNoHelper.ManageSNRange(fromSerialNo, toSerialNo, snTransInfo, false, isCancelled, false, false, true);
                        serialNoHelper.ManageSNRange(fromSerialNo, toSerialNo, snInfo, true, isCancelled, false, false, true);
                    }
                    // The serial transaction is deleted whether or not the document was cancelled.
                    serialNoHelper.DeleteSNTrans(CYDETOR.Data.Convert.ToInt64(row["TransKey"]));
                }
            }
        }

        public virtual int InquireAllMaster(string columnSQL, bool hasYearMonth)
        {
            return 0;
        }

        public virtual int SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL, System.Data.DataTable resultTable, string MultiSelectColumnName, bool hasYearMonth)
        {
            return 0;
        }

        /// <summary>
        /// Posts the transfer to stock costing as two movements per detail line: a negative
        /// quantity out of FromLocation at zero cost and a positive quantity into ToLocation at the
        /// line's unit cost. The posting is made only when DocDate is on or after the fiscal year's
        /// ActualDataStartDate and the document is not cancelled; otherwise any existing costing
        /// entries for this document key are removed instead.
        /// </summary>
        protected void PostToStockCosting(DataSet ds, CYDETOR.Data.DBSetting newDBSetting)
        {
            DataRow master = ds.Tables[MasterTableName].Rows[0];
            DataTable detail = ds.Tables[DetailTableName];
            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(master["DocDate"]);
            long docKey = CYDETOR.Data.Convert.ToInt64(master["DocKey"]);
            if (docDate >= myFiscalYear.ActualDataStartDate && (!CYDETOR.Data.Convert.TextToBoolean(master["Cancelled"])))
            {
                BaseDecimalSetting decSetting = myDecimalSetting as BaseDecimalSetting;
                bool multiUOM = TelroNex.LicenseControl.ModuleControl.GetOrCreate(newDBSetting).ModuleController.AdvancedMultiUOM.Enable;
                StockTrans trans = new StockTrans(newDBSetting, "ST", docKey);
                // Only current rows with an item code are posted, in Seq order, so deleted rows
                // and lines with no item code (such as description-only lines) never reach
                // costing.
                foreach (DataRow row in detail.Select("ItemCode IS NOT NULL", "Seq", DataViewRowState.CurrentRows))
                {
                    decimal unitCost = CYDETOR.Data.Convert.ToDecimal(row["UnitCost"]);
                    decimal qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                    string itemCode = row["ItemCode"].ToString();
                    string uom = row["UOM"].ToString();

                    // When advanced multi-UOM is off, quantity and cost are converted to the
                    // item's base UOM before posting. For example, 3 boxes at rate 12 and unit
                    // cost 24 become 36 base units at 2 each. A zero rate leaves the line in its
                    // entered UOM.
                    if (!multiUOM)
                    {
                        StockHelper helper = StockHelper.Create(newDBSetting);
                        decimal rate = helper.GetItemUOMRate(itemCode, uom);
                        if (rate != decimal.Zero)
                        {
                            uom = helper.GetBaseUOM(row["ItemCode"].ToString());
                            qty = decSetting.RoundQuantity(qty * rate);
                            unitCost = decSetting.RoundCost(unitCost / rate);
                        }
                    }

                    trans.Add(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]), itemCode, uom, master["FromLocation"].ToString(),
                        row["BatchNo"], row["ProjNo"], row["DeptNo"], docDate, -qty, decimal.Zero, 0);

                    // The incoming movement is keyed by InDtlKey and carries the negated DtlKey as
                    // its last argument, which ties it to the outgoing movement posted just above
                    // for the same line.
                    trans.Add(CYDETOR.Data.Convert.ToInt64(row["InDtlKey"]), itemCode, uom, master["ToLocation"].ToString(),
                        row["BatchNo"], row["ProjNo"], row["DeptNo"], docDate, qty, unitCost, -CYDETOR.Data.Convert.ToInt64(row["DtlKey"]));
                }
                // All lines are collected into one StockTrans and handed over in a single Add, so
                // costing receives the whole document at once.
                StockCosting.Create(newDBSetting).Add(trans);
            }
            else
                DeleteFromStockCosting(docKey, newDBSetting);
        }

        protected void DeleteFromStockCosting(long docKey, CYDETOR.Data.DBSetting newDBSetting)
        {
            StockCosting.Create(newDBSetting).Remove("ST", docKey);
        }

        /// <summary>
        /// Writes the audit trail for the master and detail columns listed below, then logs an
        /// activity entry. For Update, the activity entry is written only when the built
        /// description shows at least one change.
        /// </summary>
        protected void PostAuditLog(DataSet ds, CYDETOR.Data.DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            DataRow row = ds.Tables[MasterTableName].Rows[0];
            AuditColumnMap masterMap = new AuditColumnMap(Localizer.GetString(StockTransferColumnStringId.StockTransfer), ds.Tables[MasterTableName]);
            masterMap.AddColumn("DocNo", Localizer.GetString(StockTransferColumnStringId.DocumentNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("DocDate", Localizer.GetString(StockTransferColumnStringId.Date), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
            masterMap.AddColumn("Description", Localizer.GetString(StockTransferColumnStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("FromLocation", Localizer.GetString(StockTransferColumnStringId.FromLocation), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("ToLocation", Localizer.GetString(StockTransferColumnStringId.ToLocation), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("Reason", Localizer.GetString(StockTransferColumnStringId.Reason), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("AuthorisedBy", Localizer.GetString(StockTransferColumnStringId.AuthorisedBy), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("Ref", Localizer.GetString(StockTransferColumnStringId.Ref), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            masterMap.AddColumn("RefDocNo", Localizer.GetString(StockTransferColumnStringId.RefDocNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);

            // Remark captions come from the user-defined remark names for "ST" when they exist;
            // otherwise the localized default captions are used.
            RemarkNameEntity remarkName = RemarkName.Create(dbSetting).GetRemarkName("ST");
            if (remarkName == null)
            {
                masterMap.AddColumn("Remark1", Localizer.GetString(StockTransferColumnStringId.Remark1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark2", Localizer.GetString(StockTransferColumnStringId.Remark2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark3", Localizer.GetString(StockTransferColumnStringId.Remark3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark4", Localizer.GetString(StockTransferColumnStringId.Remark4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            }
            else
            {
                masterMap.AddColumn("Remark1", remarkName.GetRemarkName(1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark2", remarkName.GetRemarkName(2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark3", remarkName.GetRemarkName(3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
                masterMap.AddColumn("Remark4", remarkName.GetRemarkName(4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            }

            AuditColumnMap detailMap = new AuditColumnMap(Localizer.GetString(StockTransferDetailColumnStringId.Detail), ds.Tables[DetailTableName]);
            // ItemCode and UOM are passed an extra true flag, which sets them apart from the other
            // detail columns in the audit log.
            detailMap.AddColumn("ItemCode", Localizer.GetString(StockTransferDetailColumnStringId.ItemCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text, true);
            detailMap.AddColumn("UOM", Localizer.GetString(StockTransferDetailColumnStringId.UOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text, true);
            detailMap.AddColumn("Description", Localizer.GetString(StockTransferDetailColumnStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("BatchNo", Localizer.GetString(StockTransferDetailColumnStringId.BatchNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("ProjNo", Localizer.GetString(StockTransferDetailColumnStringId.ProjectNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("DeptNo", Localizer.GetString(StockTransferDetailColumnStringId.DepartmentNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("Qty", Localizer.GetString(StockTransferDetailColumnStringId.Quantity), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailMap.AddColumn("UnitCost", Localizer.GetString(StockTransferDetailColumnStringId.UnitCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.UnitPrice);
            detailMap.AddColumn("SerialNoList", Localizer.GetString(StockTransferDetailColumnStringId.SerialNoList), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
            detailMap.AddColumn("Numbering", Localizer.GetString(StockTransferDetailColumnStringId.Numbering), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Text);

            DocumentAuditTrail auditTrail = new DocumentAuditTrail(dbSetting, "ST");
            auditTrail.PostAuditLog(masterMap, detailMap, dbSetting, eventType);

            string description = "";
            auditTrail.BuildAuditLog(masterMap, detailMap, eventType, ref description);

            // A deleted row only exposes its Original version, so the document key must be read
            // from the Original version to avoid an exception on deleted rows.
            long docKey;
            if (row.RowState == DataRowState.Deleted)
                docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey", DataRowVersion.Original]);
            else
                docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
            if (eventType == AuditTrail.EventType.New)
            {
                string activity = Localizer.GetString(StockTransferString.CreateNewStockTransfer, myUserAuthentication.LoginUserID, row["DocNo"].ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "ST", docKey, 0, activity, description);
            }
            else if (eventType == AuditTrail.EventType.Update)
            {
                if (description.Length > 0)
                {
                    // Update and Delete log the original DocNo, so a renumbered or deleted
                    // document is reported under the number it had before this change.
                    string activity = Localizer.GetString(StockTransferString.UpdatedStockTransfer, myUserAuthentication.LoginUserID, row["DocNo", DataRowVersion.Original].ToString());
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "ST", docKey, 0, activity, description);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                string activity = Localizer.GetString(StockTransferString.DeletedStockTransfer, myUserAuthentication.LoginUserID, row["DocNo", DataRowVersion.Original].ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "ST", docKey, 0, activity, description);
            }
        }

        /// <summary>
        /// Keeps the document number recorded on a linked UOM conversion in line with this
        /// document. The update runs only when such a row exists and its number differs.
        /// </summary>
        protected void UpdateStockUOMConv(StockTransfer doc)
        {
            object obj = myDBSetting.ExecuteScalar("SELECT FromDocNo FROM UOMConv WHERE FromDocKey = ?", doc.DocKey);
            if (obj != null && obj.ToString() != doc.DocNo)
            {
                string sql = "UPDATE UOMConv SET FromDocNo = ? WHERE FromDocKey = ?";
                myDBSetting.ExecuteNonQuery(sql, (string)doc.DocNo, doc.DocKey);
            }
        }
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
        /// Copies the first two tables as Master and Detail and links them on DocKey without
        /// creating a constraint, so detail rows with no matching master do not raise an error.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, "Stock Transfer", "Stock Transfer Master", "Stock Transfer Detail");
            dataSet.Tables.Add(dsReportData.Tables[0].Copy());
            dataSet.Tables.Add(dsReportData.Tables[1].Copy());
            DataRelation relation = new DataRelation("MasterDetailRelation", dataSet.Tables[MasterTableName].Columns["DocKey"], dataSet.Tables[DetailTableName].Columns["DocKey"], false);
            dataSet.Relations.Add(relation);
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

        public object GetReportDataSource(string dockeys, StockTransferReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(dockeys, criteria);
            return PreparingReportDataSet(dsReportData);
        }

        public void PrintReport(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria)
        {
        }

        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, string docKeys, StockTransferReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, dataName, "Stock Transfer Master", "Stock Transfer Detail");
            dataSet.Tables.Add(dsReportData.Tables[0].Copy());
            dataSet.Tables.Add(dsReportData.Tables[1].Copy());
            dataSet.Relations.Add("MasterDetailRelation", dataSet.Tables[0].Columns["DocKey"], dataSet.Tables[1].Columns["DocKey"], false);

            CreateReportOptionTable(criteria, dataSet);

            //Summary Table
            StockReportHelper.AddSummaryTable(myDBSetting, dataSet, docKeys, "XFER");

            dataSet.AddDefaultTables();
            return dataSet;
        }

        /// <summary>
        /// Builds a one-row "Report Option" table describing the criteria. A null criteria falls
        /// back to defaults, and an open or missing date bound becomes DateTime.MinValue or
        /// DateTime.MaxValue.
        /// </summary>
        public static void CreateReportOptionTable(StockTransferReportingCriteria criteria, DataSet dsReport)
        {
            DataTable tbl = new DataTable("Report Option");
            tbl.Columns.Add("Criteria", typeof(string));
            tbl.Columns.Add("ShowCriteria", typeof(string));
            tbl.Columns.Add("GroupBy", typeof(string));
            tbl.Columns.Add("SortBy", typeof(string));
            tbl.Columns.Add("FromDate", typeof(DateTime));
            tbl.Columns.Add("ToDate", typeof(DateTime));
            tbl.Columns.Add("DocumentFilterTypeString", typeof(string));
            tbl.Columns.Add("CancelledStatus", typeof(string));

            if (criteria == null)
                criteria = new StockTransferReportingCriteria();

            DataRow newRow = tbl.NewRow();
            newRow["Criteria"] = criteria.ReadableText;
            newRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            newRow["GroupBy"] = criteria.GroupBy;
            newRow["SortBy"] = criteria.SortBy;
            if (criteria.DateFilter.Type == SearchFilter.FilterType.DateRange)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    newRow["FromDate"] = DateTime.MinValue;
                else
                    newRow["FromDate"] = (DateTime)criteria.DateFilter.From;

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    newRow["ToDate"] = DateTime.MaxValue;
                else
                    newRow["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                newRow["FromDate"] = DateTime.MinValue;
                newRow["ToDate"] = DateTime.MaxValue;
            }
            newRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();

            // Any option other than ShowAll or OnlyShowCancelledDocument is reported as "Show
            // Uncancelled".
            if (criteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.ShowAll)
            {
                newRow["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.OnlyShowCancelledDocument)
            {
                newRow["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                newRow["CancelledStatus"] = "Show Uncancelled";
            }
            tbl.Rows.Add(newRow);
            dsReport.Tables.Add(tbl);
        }

        public object GetDocumentListingReportDataSource(string docKeys, StockTransferReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType);
        }

        /// <summary>
        /// Builds a comma-separated key list from the sample masters for the summary table. The
        /// list keeps a trailing ", ", for example "5, 7, ".
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(StockTransferReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            string dockey = "";

            foreach (DataRow row in dsReportData.Tables[MasterTableName].Rows)
                dockey += row["Dockey"] + ", ";

            return PreparingDocumentListingReportDataSet(dsReportData, dockey, criteria, ListingStyleReportType);
        }

        protected virtual DataSet LoadDocumentListingReportData(string docKeys, StockTransferReportingCriteria criteria)
        { return null; }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        { return null; }

        /// <summary>
        /// Retrieve EmailAndFaxInfo for storing the detail about the email and fax
        /// </summary>
        /// <param name="docKey"></param>
        /// <param name="dbSetting"></param>
        /// <returns></returns>
        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            // Returns an empty info object when the key is not found. Otherwise the subject reads
            // as the document type, the number and the formatted date, and the file name is made
            // filename-safe.
            string sql = @"Select A.DocNo, A.DocDate From XFER A WHERE A.DocKey = ?";
            DataRow row = dbSetting.GetFirstDataRow(sql, docKey);

            if (row == null)
                return new EmailAndFaxInfo();

            EmailAndFaxInfo info = new EmailAndFaxInfo()
                {
                    Subject = string.Format("{0} {1}, dated {2}",
                    CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString("ST"),
                    row["DocNo"].ToString(),
                    CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"])))
                };

            string filename = string.Format("{0} {1}", CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString("ST"),
                                row["DocNo"].ToString());

            info.AttachmentPdfFilename = CYDETOR.Misc.StringHelper.ConvertToValidFilename(filename);

            return info;
        }
    }
}
