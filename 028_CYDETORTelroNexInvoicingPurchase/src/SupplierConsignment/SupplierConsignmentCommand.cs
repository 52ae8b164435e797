/*
 * Creates, opens, edits, deletes and steps through supplier consignment documents, and updates the
 * records that depend on them. Each document is held as a DataSet with a one-row Master table, a
 * Detail table, a SerialNoTrans table and a ShadowMaster copy of Master. The ShadowMaster copy is
 * made when the document object is built. The static Create factory checks that a user is logged
 * in and returns the SQL Server subclass. AddNew, View and Edit all call LoadData, add the shadow
 * table and wrap the DataSet in a SupplierConsignment. The protected helpers work from the row
 * states of that DataSet, and each one is given the DBSetting to use: PostToOutstandingCSGN and
 * DeleteFromOutstandingCSGN adjust outstanding consignment balances, the three serial-number
 * helpers update serial numbers, and PostAuditLog writes the audit trail and activity stream
 * entries.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    /// <summary>
    /// Command object for supplier consignment documents. It passes the document type code "SG" to
    /// PurchaseCommonCommand, and other assemblies get an instance only through Create, because the
    /// constructor is internal.
    /// </summary>
    public class SupplierConsignmentCommand : PurchaseCommonCommand
    {
        /// <summary>
        /// Table names inside a document DataSet. Every method here reads the master as Rows[0], so
        /// Master is expected to hold exactly one row per document.
        /// </summary>
        internal const string MasterTableName = "Master";
        /// <summary>
        /// Name of the copy of Master that CreateShadowMasterTable adds when a document is opened
        /// or created.
        /// </summary>
        internal const string ShadowMasterTableName = "ShadowMaster";
        internal const string DetailTableName = "Detail";
        internal const string SerialNoTableName = "SerialNoTrans";

        /// <summary>
        /// Starts as an empty table in the constructor and is handed out unchanged by
        /// DataTableAllMaster.
        /// </summary>
        protected DataTable myDataTableAllMaster;

        protected const string LoadMasterDataSQL = @"SELECT * FROM SupplierCSGN WHERE DocKey=@DocKey";
        /// <summary>
        /// Ordering by Seq returns the detail lines in their stored sequence instead of arbitrary
        /// database order.
        /// </summary>
        protected const string LoadDetailDataSQL = @"SELECT * FROM SupplierCSGNDTL WHERE DocKey=@DocKey ORDER BY Seq";
        protected const string LoadMasterDataByDocNoSQL = @"SELECT * FROM SupplierCSGN WHERE DocNo=@DocNo";
        /// <summary>
        /// The detail table is filtered through a join on DocKey, because this query finds the
        /// lines by the master's DocNo.
        /// </summary>
        protected const string LoadDetailDataByDocNoSQL = @"SELECT A.* FROM SupplierCSGNDTL A, SupplierCSGN B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";
        /// <summary>
        /// These two statements have no WHERE clause and select every column of the master and
        /// detail tables.
        /// </summary>
        protected const string SaveMasterDataSQL = @"SELECT * FROM SupplierCSGN";
        protected const string SaveDetailDataSQL = @"SELECT * FROM SupplierCSGNDTL";
        /// <summary>
        /// Both deletes are keyed by DocKey, so one key removes the master row and all of its
        /// detail lines.
        /// </summary>
        protected const string DeleteMasterDataSQL = @"DELETE FROM SupplierCSGN WHERE DocKey=@DocKey";
        protected const string DeleteDetailDataSQL = @"DELETE FROM SupplierCSGNDTL WHERE DocKey=@DocKey";

        /// <summary>
        /// Passes "SG" as the document type, which DocTypeCode later returns for serial numbers,
        /// temp documents and audit logs.
        /// </summary>
        internal SupplierConsignmentCommand(DBSetting dbSetting)
            : base(dbSetting, "SG")
        {
            this.myDataTableAllMaster = new DataTable();
        }

        /// <summary>The document type code the command was made with ("SG").</summary>
        public string DocTypeCode
        {
            get { return myDocType; }
        }

        /// <summary>
        /// Checks the login first, so a caller who is not logged in gets no command. Only
        /// DBServerType.SQLServer produces an instance. Every other server type goes to
        /// ThrowServerTypeNotSupportedException, and result stays null on that path.
        /// </summary>
        public static SupplierConsignmentCommand Create(DBSetting dbSetting)
        {
            UserAuthentication ua = UserAuthentication.GetOrCreate(dbSetting);
            ua.CheckHasLogined();

            SupplierConsignmentCommand result = null;
            if (dbSetting.ServerType == DBServerType.SQLServer)
            {
                result = new SupplierConsignmentCommandSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return result;
        }
        /// <summary>
        /// Writes ReportOption under the same file name that GetReportOptionFilename returns. Keep
        /// the two strings identical, or saved options will not be found again.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.ReportOption, "SupplierConsignmentReportOption.setting");
        }
        protected override string GetReportOptionFilename()
        {
            return "SupplierConsignmentReportOption.setting";
        }

        #region SupplierConsignment
        /// <summary>
        /// Splits the signed Qty of each detail line into two positive columns. For example, Qty 5
        /// gives InQty 5; Qty -3 gives OutQty 3; Qty 0 leaves both columns DBNull. Call it at most
        /// once per DataSet, since adding a column name that already exists throws.
        /// </summary>
        protected internal void AddInOutColumns(DataSet ds)
        {
            DataTable detailData = ds.Tables[DetailTableName];
            detailData.Columns.Add("InQty", System.Type.GetType("System.Decimal"));
            detailData.Columns.Add("OutQty", System.Type.GetType("System.Decimal"));
            foreach (DataRow row in detailData.Rows)
            {
                decimal qty = Convert.ToDecimal(row["Qty"]);
                if (qty > 0)
                    row["InQty"] = qty;
                else if (qty < 0)
                    row["OutQty"] = -qty;
                // Closes any edit that is open on the row before the table-wide accept.
                row.EndEdit();
            }
            // Accepting changes stops the filled-in columns from counting as user edits. It also
            // commits every other pending change in the Detail table, so row states are lost after
            // this call.
            detailData.AcceptChanges();
        }

        /// <summary>
        /// Static and shared by every command instance and subclass. It is created on first access
        /// through DataSetUpdate.
        /// </summary>
        protected static AsyncDataSetUpdate myDataSetUpdate;

        /// <summary>
        /// Creates the AsyncDataSetUpdate the first time it is read, and hands the same object to
        /// every later caller.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }

                return myDataSetUpdate;
            }
        }

        public DataTable DataTableAllMaster
        {
            get { return this.myDataTableAllMaster; }
        }

        protected internal virtual void SaveData(SupplierConsignment consignment)
        {
            
        }

        /// <summary>
        /// The left outer join still returns the item description when the item has no ITEMUOM row
        /// for its base UOM; UOM and Cost then come back as null.
        /// </summary>
        protected const string LoadItemDataSQL = "SELECT A.Description, A.FurtherDescription, B.UOM, B.Cost FROM ITEM A LEFT OUTER JOIN ITEMUOM B ON (A.ItemCode=B.ItemCode) AND (A.BaseUOM=B.UOM) WHERE A.ItemCode=@ItemCode";

        internal virtual DataRow LoadItemData(string itemCode)
        {
            return null;
        }

        /// <summary>
        /// Looks up the cost of one specific UOM of an item, unlike LoadItemDataSQL, which uses the
        /// base UOM.
        /// </summary>
        protected const string LoadItemUOMDataSQL =
@"SELECT A.Cost FROM ITEMUOM A WHERE A.ItemCode=@ItemCode AND A.UOM=@UOM";

        /// <summary>
        /// Fetches the creditor fields that fill a new document's address, contact and agent
        /// details for one account number.
        /// </summary>
        protected const string LoadCreditorDetailDataSQL =
@"SELECT CompanyName, Address1, Address2, Address3, Address4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention, Phone1, Fax1, PurchaseAgent, Note FROM CREDITOR WHERE AccNo=@AccNo";

        internal virtual DataRow LoadCreditorDetailData(string accNo)
        {
            return null;
        }

        internal virtual DataRow LoadItemUOMData(string itemCode, string UOM)
        {
            return null;
        }

        public virtual int InquireAllMaster(string columnSQL, bool hasYearMonth)
        {
            return 0;
        }

        /// <summary>
        /// Format template: {0} receives the column list and {1} the WHERE condition. DISTINCT
        /// removes duplicate result rows.
        /// </summary>
        protected const string BasicSearchSQL = @" SELECT DISTINCT {0} FROM SupplierCSGN WHERE {1}";

        public virtual int SearchMaster(SearchFilter.SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName, bool hasYearMonth)
        {
            return 0;
        }

        public virtual void AdvanceSearch(AdvancedSupplierConsignmentCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {

        }

        /// <summary>
        /// Builds a new document. It loads the DataSet for key -1, adds one defaulted master row,
        /// so the row is in the Added state, then snapshots the shadow table. The shadow copy is
        /// taken before the OnNewDocument script runs, so it keeps the defaults, not any values the
        /// script sets.
        /// </summary>
        public SupplierConsignment AddNew()
        {
            DataSet newDataSet = LoadData(-1);
            DataRow newMasterRow = newDataSet.Tables[MasterTableName].NewRow();
            InitNewMasterRow(newMasterRow);
            newDataSet.Tables[MasterTableName].Rows.Add(newMasterRow);

            CreateShadowMasterTable(newDataSet);

            SupplierConsignment result = new SupplierConsignment(this, newDataSet, SupplierConsignmentAction.New);
            SupplierConsignmentEventArgs e = new SupplierConsignmentEventArgs(result);
            result.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });
            return result;
        }
        /// <summary>
        /// Fills the defaults of a new master row. DocKey comes from the registry's GlobalUniqueKey
        /// counter, which IncOne advances on each call. DocNo holds the placeholder
        /// "&lt;&lt;New&gt;&gt;", and Cancelled and CanSync are stored as text through
        /// BooleanToText.
        /// </summary>
        private void InitNewMasterRow(DataRow row)
        {
            DBRegistry registry = DBRegistry.Create(this.myDBSetting);

            // The Guid column is optional in the schema and is set only when the table has one.
            if (row.Table.Columns.Contains("Guid"))
            {
                row["Guid"] = System.Guid.NewGuid();
            }
            row["DocKey"] = registry.IncOne(new GlobalUniqueKey());
            row["DocNo"] = "<<New>>";
            row["DocDate"] = Application.SystemDate;
            row["CreditorCode"] = string.Empty;
            row["PrintCount"] = 0;
            row["Cancelled"] = Convert.BooleanToText(false);
            row["CanSync"] = Convert.BooleanToText(true);
            row["LastUpdate"] = -1;
            row["PurchaseLocation"] = this.myUserAuthentication.MainLocation;
            row["LastModifiedUserID"] = string.Empty;
            row["LastModified"] = DateTime.MinValue;
            row["CreatedUserID"] = "";
            row["CreatedTimeStamp"] = DateTime.MinValue;
            // Reuses the last saved description from the registry, cut to the column's MaxLength.
            // For example, a 14-character text with MaxLength 10 keeps its first 10 characters.
            // MaxLength -1 means no limit, so no cut is made.
            string desc = registry.GetString(new RegistryID.LastSavedDescriptionID.SupplierConsignmentDescriptionID());
            int maxLength = row.Table.Columns["Description"].MaxLength;
            if (maxLength >= 0 && desc.Length > maxLength)
            {
                desc = desc.Substring(0, maxLength);
            }
            row["Description"] = desc;
            row["NetTotal"] = decimal.Zero;
            row.EndEdit();
        }
        /// <summary>
        /// Opens a document read-only by DocKey. View(string) does the same by DocNo, and both
        /// share InternalView.
        /// </summary>
        public SupplierConsignment View(long docKey)
        {
            DataSet newDataSet = LoadData(docKey);

            return InternalView(newDataSet);
        }
        public SupplierConsignment View(string docNo)
        {
            DataSet newDataSet = LoadData(docNo);

            return InternalView(newDataSet);
        }
        /// <summary>
        /// Returns null when no master row was loaded. Unlike InternalEdit, it runs no fiscal-year
        /// check and no script event.
        /// </summary>
        private SupplierConsignment InternalView(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
            {
                return null;
            }

            CreateShadowMasterTable(newDataSet);

            SupplierConsignment result = new SupplierConsignment(this, newDataSet, SupplierConsignmentAction.View);

            return result;
        }
        public SupplierConsignment Edit(long docKey)
        {
            DataSet newDataSet = LoadData(docKey);

            return InternalEdit(newDataSet);
        }
        public SupplierConsignment Edit(string docNo)
        {
            DataSet newDataSet = LoadData(docNo);

            return InternalEdit(newDataSet);
        }
        /// <summary>
        /// Returns null when the document does not exist. Otherwise it checks DocDate against the
        /// fiscal year before any document object exists, then adds the shadow table and gives the
        /// BeforeEdit script a chance to refuse.
        /// </summary>
        private SupplierConsignment InternalEdit(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
            {
                return null;
            }

            DateTime docDate = Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
            this.FiscalYear.CheckTransactionDate(docDate, "SupplierConsignment", this.myDBSetting);

            CreateShadowMasterTable(newDataSet);

            SupplierConsignment result = new SupplierConsignment(this, newDataSet, SupplierConsignmentAction.Edit);
            SupplierConsignmentBeforeEditEventArgs e = new SupplierConsignmentBeforeEditEventArgs(result);
            result.ScriptObject.RunMethod("BeforeEdit", new Type[] { e.GetType() }, new object[] { e });
            // A script that sets the cancel flag makes Edit throw an exception with an empty
            // message, rather than return null. Callers can therefore tell a refused edit apart
            // from a missing document.
            if (e.myCancel)
            {
                throw new ContextException.StandardApplicationException("");
            }

            return result;
        }
        /// <summary>
        /// Passes the key straight to DeleteData, without opening the document first.
        /// </summary>
        public void Delete(long docKey)
        {
            DeleteData(docKey);
        }
        /// <summary>
        /// The LoadFirst, LoadLast, LoadNext and LoadPrev results are treated as "none" when
        /// negative, and each navigation method then returns null instead of a document.
        /// </summary>
        public SupplierConsignment ViewFirst()
        {
            long docKey = LoadFirst();
            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }
        public SupplierConsignment ViewLast()
        {
            long docKey = LoadLast();
            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }
        /// <summary>
        /// Finds the document after the given DocNo, then opens it in View mode through its DocKey.
        /// </summary>
        public SupplierConsignment ViewNext(string docNo)
        {
            long docKey = LoadNext(docNo);
            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }
        public SupplierConsignment ViewPrev(string docNo)
        {
            long docKey = LoadPrev(docNo);
            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }

        /// <summary>
        /// Posts serial numbers for every detail line. Nothing is done when either the detail or
        /// the serial table is empty. Each line receives the whole serial table, the master
        /// DocDate, and a flag that is true when the master SourceKey holds a value.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailData = ds.Tables[DetailTableName];
            DataTable serialData = ds.Tables[SerialNoTableName];
            if (detailData.Rows.Count == 0)
            {
                return;
            }

            if (serialData.Rows.Count == 0)
            {
                return;
            }

            // Built with the DBSetting passed in, not the command's own, so the serial work uses
            // whatever connection the caller supplies.
            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper snHelper = new SerialNumber2.SerialNumberHelper(newDBSetting, this.DocTypeCode);
            foreach (DataRow detailRow in detailData.Rows)
            {
                snHelper.SaveSerialNoForConsignment(detailRow, serialData,
                    Convert.ToDBDateTime(ds.Tables[MasterTableName].Rows[0]["DocDate"]),
                    (ds.Tables[MasterTableName].Rows[0]["SourceKey"] != DBNull.Value));

            }
        }

        /// <summary>
        /// Same guards and per-line loop as SaveSerialNo. It passes isCancelled so the helper can
        /// apply the cancel or uncancel to each line's serial numbers.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
        {
            DataTable detailData = ds.Tables[DetailTableName];
            DataTable serialData = ds.Tables[SerialNoTableName];
            if (detailData.Rows.Count == 0)
            {
                return;
            }

            if (serialData.Rows.Count == 0)
            {
                return;
            }

            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper snHelper = new SerialNumber2.SerialNumberHelper(newDBSetting, this.DocTypeCode);
            foreach (DataRow detailRow in detailData.Rows)
            {
                snHelper.CancellationSNForConsignment(detailRow, serialData, isCancelled, (ds.Tables[MasterTableName].Rows[0]["SourceKey"] != DBNull.Value));
            }
        }

        /// <summary>
        /// Same guards as SaveSerialNo. The cancelled state is read from the master's current
        /// value, so the master row must not already be marked deleted, because reading a deleted
        /// row's current value throws.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailData = ds.Tables[DetailTableName];
            DataTable serialData = ds.Tables[SerialNoTableName];
            if (detailData.Rows.Count == 0)
            {
                return;
            }

            if (serialData.Rows.Count == 0)
            {
                return;
            }

            bool isCancelled = Convert.TextToBoolean(ds.Tables[MasterTableName].Rows[0]["Cancelled"]);
            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper snHelper = new SerialNumber2.SerialNumberHelper(newDBSetting, this.DocTypeCode);
            foreach (DataRow detailRow in detailData.Rows)
            {
                snHelper.DeleteSerialNoForConsignment(detailRow, serialData, isCancelled, (ds.Tables[MasterTableName].Rows[0]["SourceKey"] != DBNull.Value));

            }
        }

        /// <summary>
        /// Restores a document from temp storage and returns null when none is stored for this key.
        /// The shadow table is added only if the stored DataSet lacks one. A master row still in
        /// the Added state marks a document that was never saved, so it opens as New; any other
        /// state opens as Edit.
        /// </summary>
        public SupplierConsignment LoadFromTempDocument(long docKey)
        {
            TempDocument td = TempDocument.Create(this.myDBSetting);
            DataSet ds = td.Load(DocTypeCode, docKey);
            if (ds == null)
            {
                return null;
            }

            CreateShadowMasterTable(ds);

            SupplierConsignmentAction action;
            if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
            {
                action = SupplierConsignmentAction.New;
            }
            else
            {
                action = SupplierConsignmentAction.Edit;
            }
            SupplierConsignment result = new SupplierConsignment(this, ds, action);

            return result;
        }

        /// <summary>
        /// Stores the whole DataSet, with row states and original values as they stand, together
        /// with the key, number, reason and creditor name, so LoadFromTempDocument can choose New
        /// or Edit later.
        /// </summary>
        public void SaveToTempDocument(SupplierConsignment document, string saveReason)
        {
            TempDocument td = TempDocument.Create(this.myDBSetting);
            td.Save(document.DocKey, DocTypeCode, document.DocNo, saveReason, document.CreditorName, document.myDataSet);
        }

        /// <summary>
        /// Adds the copy only when ShadowMaster is absent. Repeated calls therefore keep the first
        /// snapshot instead of overwriting it with later edits.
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

        /// <summary>
        /// Opens the document in View mode and cancels it through that object. It returns false
        /// only when the DocKey matches no document.
        /// </summary>
        public bool CancelDocument(long docKey, string userID)
        {
            SupplierConsignment pr = View(docKey);
            if (pr != null)
            {
                pr.CancelDocument(userID);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps outstanding consignment balances in step with a save. Each balance is keyed by
        /// creditor, item, UOM, location, branch, batch, project and department, and each change is
        /// added as a signed quantity. For a new master row, every detail quantity is added. For an
        /// existing one, original values are reversed and current values applied, with cancel flags
        /// deciding which side counts. For example, a line changed from 10 for creditor A to 7 for
        /// creditor B posts -10 to A and +7 to B. A master row in any other state posts nothing.
        /// </summary>
        protected void PostToOutstandingCSGN(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailData = ds.Tables[DetailTableName];
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            string creditorCode = masterRow["CreditorCode"].ToString();
            string branchCode = masterRow["BranchCode"].ToString();

            Invoicing.ConsignmentOutstanding so = Invoicing.ConsignmentOutstanding.Create(newDBSetting);
            if (masterRow.RowState == DataRowState.Added)
            {
                // Select() with no filter returns the current rows, so lines already marked
                // deleted are skipped for a new document.
                DataRow[] rows = detailData.Select();
                
                foreach (DataRow row in rows)
                {
                    so.AddConsignmentItemBalQty(creditorCode, row["ItemCode"].ToString(), row["UOM"].ToString(), row["Location"].ToString(), branchCode,
                        row["BatchNo"].ToString(), row["ProjNo"].ToString(), row["DeptNo"].ToString(), Convert.ToDecimal(row["Qty"]));
                }
            }
            else if (masterRow.RowState == DataRowState.Modified || masterRow.RowState == DataRowState.Unchanged)
            {
                // Original values are read here, which a Modified or Unchanged row has. Reversals
                // use the old creditor and branch, so a document moved to another creditor takes
                // its quantity off the old balance.
                string originalCreditor = masterRow["CreditorCode", DataRowVersion.Original].ToString();
                string originalBranchCode = masterRow["BranchCode", DataRowVersion.Original].ToString();
                bool isCancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
                bool isOriginallyCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);

                foreach (DataRow detailRow in detailData.Rows)
                {
                    if (detailRow.RowState == DataRowState.Added)
                    {
                        if (!isCancelled)
                        {
                            so.AddConsignmentItemBalQty(creditorCode, detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), branchCode,
                                detailRow["BatchNo"].ToString(), detailRow["ProjNo"].ToString(), detailRow["DeptNo"].ToString(), Convert.ToDecimal(detailRow["Qty"]));
                        }
                    }
                    else if (detailRow.RowState == DataRowState.Deleted)
                    {
                        // A deleted line is reversed from its original values, and only when the
                        // document was not already cancelled; a cancelled document's lines are not
                        // expected on the balance.
                        if (!isOriginallyCancelled)
                        {
                            so.AddConsignmentItemBalQty(originalCreditor, detailRow["ItemCode", DataRowVersion.Original].ToString(), detailRow["UOM", DataRowVersion.Original].ToString(), detailRow["Location", DataRowVersion.Original].ToString(), originalBranchCode,
                            detailRow["BatchNo", DataRowVersion.Original].ToString(), detailRow["ProjNo", DataRowVersion.Original].ToString(), detailRow["DeptNo", DataRowVersion.Original].ToString(), -Convert.ToDecimal(detailRow["Qty", DataRowVersion.Original]));
                        }

                    }
                    else if (detailRow.RowState == DataRowState.Modified)
                    {
                        // The two halves are gated separately. If the document has just been
                        // cancelled, the old quantity is removed and nothing is added. If it has
                        // just been uncancelled, only the new quantity is added.
                        if (!isOriginallyCancelled)
                        {
                            so.AddConsignmentItemBalQty(originalCreditor, detailRow["ItemCode", DataRowVersion.Original].ToString(), detailRow["UOM", DataRowVersion.Original].ToString(), detailRow["Location", DataRowVersion.Original].ToString(), originalBranchCode,
                            detailRow["BatchNo", DataRowVersion.Original].ToString(), detailRow["ProjNo", DataRowVersion.Original].ToString(), detailRow["DeptNo", DataRowVersion.Original].ToString(), -Convert.ToDecimal(detailRow["Qty", DataRowVersion.Original]));
                        }

                        if (!isCancelled)
                        {
                            so.AddConsignmentItemBalQty(creditorCode, detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), branchCode,
                                       detailRow["BatchNo"].ToString(), detailRow["ProjNo"].ToString(), detailRow["DeptNo"].ToString(), Convert.ToDecimal(detailRow["Qty"]));
                        }
                    }
                    else if (detailRow.RowState == DataRowState.Unchanged)
                    {
                        //only need to update if the detail rows (itemcode, qty, location, uom etc) same but master row changes, ie, creditorcode, branchcode etc
                        if (isCancelled && !isOriginallyCancelled)
                        {
                            // For a newly cancelled document, the old creditor and branch are
                            // used. The line is unchanged, so its current Qty equals what was
                            // posted before.
                            so.AddConsignmentItemBalQty(originalCreditor, detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), originalBranchCode,
                                       detailRow["BatchNo"].ToString(), detailRow["ProjNo"].ToString(), detailRow["DeptNo"].ToString(), -Convert.ToDecimal(detailRow["Qty"]));
                        }
                        else if (!isCancelled && isOriginallyCancelled)
                        {
                            so.AddConsignmentItemBalQty(creditorCode, detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), branchCode,
                                        detailRow["BatchNo"].ToString(), detailRow["ProjNo"].ToString(), detailRow["DeptNo"].ToString(), Convert.ToDecimal(detailRow["Qty"]));
                        }
                        else if (!isCancelled && !isOriginallyCancelled)
                        {
                            //only need to update if the vendor/branch is different
                            if (creditorCode != originalCreditor || branchCode != originalBranchCode)
                            {
                                so.AddConsignmentItemBalQty(originalCreditor, detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), originalBranchCode,
                                            detailRow["BatchNo"].ToString(), detailRow["ProjNo"].ToString(), detailRow["DeptNo"].ToString(), -Convert.ToDecimal(detailRow["Qty"]));
                                so.AddConsignmentItemBalQty(creditorCode, detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), branchCode,
                                            detailRow["BatchNo"].ToString(), detailRow["ProjNo"].ToString(), detailRow["DeptNo"].ToString(), Convert.ToDecimal(detailRow["Qty"]));
                            }
                        }

                    }
                }
            }
            // All adjustments are collected in the ConsignmentOutstanding object and written by
            // one Update call after the loop.
            so.Update();
        }

        /// <summary>
        /// Takes every current detail quantity off the balances of the current creditor and branch,
        /// ignoring the cancelled flag. It must run while the master row can still be read in its
        /// current version, before it is marked deleted.
        /// </summary>
        protected void DeleteFromOutstandingCSGN(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailData = ds.Tables[DetailTableName];
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            string creditorCode = masterRow["CreditorCode"].ToString();
            string branchCode = masterRow["BranchCode"].ToString();

            Invoicing.ConsignmentOutstanding so = Invoicing.ConsignmentOutstanding.Create(newDBSetting);

            DataRow[] rows = detailData.Select();
            foreach (DataRow row in rows)
            {
                so.AddConsignmentItemBalQty(creditorCode, row["ItemCode"].ToString(), row["UOM"].ToString(), row["Location"].ToString(), branchCode, row["BatchNo"].ToString(), row["ProjNo"].ToString(), row["DeptNo"].ToString(), -Convert.ToDecimal(row["Qty"]));
            }

            so.Update();
        }

        /// <summary>
        /// Writes the audit trail and activity stream entry for a save. It maps master and detail
        /// columns to localized captions, posts the audit log, then builds the same log as text for
        /// the activity stream.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

            Common.AuditColumnMap masterMap = new Common.AuditColumnMap(Localizer.GetString(SupplierConsignmentColumnStringId.SupplierConsignment), ds.Tables[MasterTableName]);
            masterMap.AddColumn("DocNo", Localizer.GetString(SupplierConsignmentColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DocDate", Localizer.GetString(SupplierConsignmentColumnStringId.Date), DocumentAuditTrail.ColumnType.DateTime);
            masterMap.AddColumn("CreditorCode", Localizer.GetString(SupplierConsignmentColumnStringId.CreditorCode), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CreditorName", Localizer.GetString(SupplierConsignmentColumnStringId.CreditorName), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("BranchCode", Localizer.GetString(SupplierConsignmentColumnStringId.BranchCode), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("SupplierDONo", Localizer.GetString(SupplierConsignmentColumnStringId.SupplierDONo), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Description", Localizer.GetString(SupplierConsignmentColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Ref", Localizer.GetString(SupplierConsignmentColumnStringId.Ref), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("PurchaseAgent", Localizer.GetString(SupplierConsignmentColumnStringId.PurchaseAgent), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr1", Localizer.GetString(SupplierConsignmentColumnStringId.InvoiceAddress1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr2", Localizer.GetString(SupplierConsignmentColumnStringId.InvoiceAddress2), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr3", Localizer.GetString(SupplierConsignmentColumnStringId.InvoiceAddress3), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr4", Localizer.GetString(SupplierConsignmentColumnStringId.InvoiceAddress4), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Phone1", Localizer.GetString(SupplierConsignmentColumnStringId.Phone1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Fax1", Localizer.GetString(SupplierConsignmentColumnStringId.Fax1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Attention", Localizer.GetString(SupplierConsignmentColumnStringId.Attention), DocumentAuditTrail.ColumnType.String);
            // Remark captions come from the remark names configured for this document type. The
            // fixed localized captions are used only when none are set.
            Common.RemarkNameEntity remarkName = Common.RemarkName.Create(dbSetting).GetRemarkName(this.DocTypeCode);
            if (remarkName == null)
            {
                masterMap.AddColumn("Remark1", Localizer.GetString(SupplierConsignmentColumnStringId.Remark1), DocumentAuditTrail.ColumnType.String);
                masterMap.AddColumn("Remark2", Localizer.GetString(SupplierConsignmentColumnStringId.Remark2), DocumentAuditTrail.ColumnType.String);
                masterMap.AddColumn("Remark3", Localizer.GetString(SupplierConsignmentColumnStringId.Remark3), DocumentAuditTrail.ColumnType.String);
                masterMap.AddColumn("Remark4", Localizer.GetString(SupplierConsignmentColumnStringId.Remark4), DocumentAuditTrail.ColumnType.String);
            }
            else
            {
                masterMap.AddColumn("Remark1", remarkName.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);
                masterMap.AddColumn("Remark2", remarkName.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);
                masterMap.AddColumn("Remark3", remarkName.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);
                masterMap.AddColumn("Remark4", remarkName.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);
            }
            masterMap.AddColumn("RefDocNo", Localizer.GetString(SupplierConsignmentColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("ShipVia", Localizer.GetString(SupplierConsignmentColumnStringId.ShipVia), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("ShipInfo", Localizer.GetString(SupplierConsignmentColumnStringId.ShipInfo), DocumentAuditTrail.ColumnType.String);

            Common.AuditColumnMap detailMap = new Common.AuditColumnMap(Localizer.GetString(SupplierConsignmentDetailColumnStringId.Detail), ds.Tables[DetailTableName]);
            detailMap.AddColumn("ItemCode", Localizer.GetString(SupplierConsignmentDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("UOM", Localizer.GetString(SupplierConsignmentDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("Description", Localizer.GetString(SupplierConsignmentDetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("Remark", Localizer.GetString(SupplierConsignmentDetailColumnStringId.Remark), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("Location", Localizer.GetString(SupplierConsignmentDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("BatchNo", Localizer.GetString(SupplierConsignmentDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("ProjNo", Localizer.GetString(SupplierConsignmentDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("DeptNo", Localizer.GetString(SupplierConsignmentDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("Qty", Localizer.GetString(SupplierConsignmentDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Decimal);
            detailMap.AddColumn("SerialNoList", Localizer.GetString(SupplierConsignmentDetailColumnStringId.SerialNoList), DocumentAuditTrail.ColumnType.String);

            Common.DocumentAuditTrail docAT = new Common.DocumentAuditTrail(dbSetting, this.DocTypeCode);
            docAT.PostAuditLog(masterMap, detailMap, dbSetting, eventType);

            string postedDocLog = "";
            // Fills postedDocLog with the text of the audit log, which becomes the detail attached
            // to the activity stream entry.
            docAT.BuildAuditLog(masterMap, detailMap, eventType, ref postedDocLog);
            long docKey;
            // A deleted master row only has its original version readable, so DocKey is taken from
            // there.
            if (masterRow.RowState == DataRowState.Deleted)
                docKey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            else
                docKey = Convert.ToInt64(masterRow["DocKey"]);
            string activityStreamDescription = "";
            // New and Delete events are always logged. Update is logged only when the built log
            // text is not empty, and other event types write no activity entry.
            if (eventType == AuditTrail.EventType.New)
            {
                activityStreamDescription = Localizer.GetString(SupplierConsignmentString.CreateNewSupplierConsignment, new object[] { this.myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString() });
                CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, this.DocTypeCode, docKey, 0, activityStreamDescription, postedDocLog);
            }
            else if (eventType == AuditTrail.EventType.Update)
            {
                if(postedDocLog.Length > 0)
                {
                    // Update and Delete name the document by its original DocNo, the number it had
                    // before this change, so the master row must carry an original version for
                    // these events.
                    activityStreamDescription = Localizer.GetString(SupplierConsignmentString.UpdatedSupplierConsignment, new object[] { this.myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString() });
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, this.DocTypeCode, docKey, 0, activityStreamDescription, postedDocLog);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                activityStreamDescription = Localizer.GetString(SupplierConsignmentString.DeletedSupplierConsignment, new object[] { this.myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString() });
                CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, this.DocTypeCode, docKey, 0, activityStreamDescription, postedDocLog);
            }
        }
        #endregion
    }
}
