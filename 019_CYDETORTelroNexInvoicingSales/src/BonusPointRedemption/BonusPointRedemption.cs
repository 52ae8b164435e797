/*
 * Holds one bonus point redemption document, a single master row plus its detail lines in a shared
 * DataSet, and keeps the point totals in step as lines are edited. Edits to detail columns such as
 * ItemCode, UOM, Qty, UnitPoint or Rate fire ColumnChanged handlers, which fill item data,
 * recompute SmallestQty and SubTotal, and then total every SubTotal into the master
 * TotalPointRedeem. A counter suppresses these handlers while the class writes its own values, so
 * the chain does not re-enter itself. The document moves between View, Edit and New actions: Edit,
 * Save, Cancel, CancelDocument and Delete each check the current action before acting. Save hands
 * the data to the owning command, and XML import or export goes through the same DataSet.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.IO;
using System.Xml;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Stock.Location;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.Item;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    public class BonusPointRedemption : CYDETOR.TelroNex.Document.IImportExport
    {
        /// <summary>
        /// Import only accepts a DataSet whose first table has this name, which matches the name
        /// ExportAsXml writes.
        /// </summary>
        private const string MasterTableName = "Master";
        private const string DetailTableName = "Detail";

        #region Private Members

        /// <summary>
        /// The one master row, taken from row 0 of the master table; every master property reads or
        /// writes through it.
        /// </summary>
        private DataRow myRow;

        private DataSet myDataSet;
        private Action myAction;

        private BonusPointRedemptionCommand myCommand;
        private DataTable mydtMaster;
        private DataTable mydtDetail;
        /// <summary>
        /// The detail table's DefaultView sorted by Seq. Its default row-state filter hides deleted
        /// rows, so the point total only counts live lines.
        /// </summary>
        private DataView mydvDetail;
        private bool myEnableAutoLoadItemDetail = false;

        //Handle control begin and end update
        private BeginGridUpdateEventHandler myGridBeginUpdateEvent = null;
        private EndGridUpdateEventHandler myGridEndUpdateEvent = null;

        private ReloadInquiryUserControlEventHandler myReloadInquiryUserControlEvent = null;

        /// <summary>
        /// Nesting depth of DisableColumnChanged calls; the column-changed handlers return early
        /// while it is above zero. Each Disable needs a matching Enable, or all automatic
        /// recalculation stays off.
        /// </summary>
        private int myDisableColumnChangedCount = 0;

        private DBRegistry myReg;

        /// <summary>
        /// When false, detail edits still recompute their own line but skip the document-wide
        /// total; bulk detail loading turns it off and recomputes once at the end.
        /// </summary>
        private bool myIsAutoRegenerateAll = true;
        /// <summary>
        /// When true, an edited existing document keeps its previous LastModified and
        /// LastModifiedUserID on save; new documents are stamped regardless.
        /// </summary>
        private bool myKeepLastModifiedInfo = false;
        private object myUserData;
        private string myDocNoFormatName;
        public CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        protected DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        #endregion

        #region Constructor
        /// <summary>
        /// Requires the master table to already hold at least one row, and DocDate, MemberNo and
        /// Guid to be readable in it, since the available balance is looked up here.
        /// </summary>
        internal BonusPointRedemption(BonusPointRedemptionCommand command, DataSet ds, Action aAction)
        {
            myCommand = command;
            myDataSet = ds;
            myAction = aAction;

            // Script hooks for this document type are run through this object by the row and
            // column event handlers below.
            myScriptObject = ScriptManager.CreateObject(command.DBSetting, "BonusPointRedemption");

            mydtMaster = myDataSet.Tables[MasterTableName];
            mydtDetail = myDataSet.Tables[DetailTableName];
            myRow = mydtMaster.Rows[0];

            mydvDetail = mydtDetail.DefaultView;
            mydvDetail.Sort = "Seq";

            myDecimalSetting = DecimalSetting.GetOrCreate(command.DBSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(command.DBSetting);

            #region Setup calculated columns
            // The calculated columns are only added when missing, so a DataSet that already has
            // them is reused as is and its balance is not looked up again.
            if (!mydtMaster.Columns.Contains("TotalAvailable"))
            {
                mydtMaster.Columns.Add("TotalAvailable", typeof(decimal));

                // The balance is looked up for the member as of the document date, with the
                // document's own Guid passed in.
                decimal balance = SalesCommonFunction.GetUpToDateBonusPointsBalance(mydtMaster.Rows[0]["MemberNo"].ToString(), (DateTime)DocDate, ((System.Guid)mydtMaster.Rows[0]["Guid"]), myCommand.DBSetting);

                mydtMaster.Rows[0]["TotalAvailable"] = balance;
            }

            if (!mydtMaster.Columns.Contains("TotalAfterRedeem"))
            {
                // Expression column: TotalAvailable minus TotalPointRedeem, recomputed by the
                // DataTable whenever either changes. With 500 available and 120 redeemed it shows
                // 380. It depends on TotalAvailable, so that column has to be added first.
                mydtMaster.Columns.Add("TotalAfterRedeem", typeof(long), mydtMaster.Columns["TotalAvailable"].ColumnName + " - " + mydtMaster.Columns["TotalPointRedeem"].ColumnName);
            }

            if (!mydtMaster.Columns.Contains("OutStanding"))
            {
                // Filled by DebtorChanged when DebtorCode changes; until then it holds no value.
                mydtMaster.Columns.Add("OutStanding", typeof(decimal));
            }
            #endregion

            //Events handler
            mydtMaster.ColumnChanged += new DataColumnChangeEventHandler(mydtMaster_ColumnChanged);
            mydtDetail.ColumnChanged += new DataColumnChangeEventHandler(mydtDetail_ColumnChanged);
            mydtDetail.RowChanged += new DataRowChangeEventHandler(mydtDetail_RowChanged);
            mydtDetail.RowDeleting += new DataRowChangeEventHandler(mydtDetail_RowDeleting);
            mydtDetail.RowDeleted += new DataRowChangeEventHandler(mydtDetail_RowDeleted);
            myReg = DBRegistry.Create(myCommand.DBSetting);
        }

        /// <summary>
        /// Clears the references and detaches most of the handlers, so the DataSet can be released
        /// apart from this object. The document cannot be used after this call.
        /// </summary>
        public void PrepareForDispose()
        {
            myCommand = null;
            //Remove Events Handler for Direct Obeject Clearing
            mydtDetail.ColumnChanged -= new DataColumnChangeEventHandler(mydtDetail_ColumnChanged);
            mydtMaster.ColumnChanged -= new DataColumnChangeEventHandler(mydtMaster_ColumnChanged);
            mydtDetail.RowChanged -= new DataRowChangeEventHandler(mydtDetail_RowChanged);
            mydtDetail.RowDeleting -= new DataRowChangeEventHandler(mydtDetail_RowDeleting);

            mydtMaster = null;
            mydtDetail = null;
            myRow = null;
            myDataSet = null;
        }

        /// <summary>
        /// Names of master columns that import must not overwrite: keys, totals, audit stamps, the
        /// date and the point balances. Matching ignores case, so "docno" also returns false.
        /// </summary>
        public static bool CanCopyMasterField(string columnName)
        {
            string[] fieldNames ={ "DocKey"
                , "DocNo"
                , "Total"
                , "PrintCount"
                , "Cancelled"
                , "LastModified"
                , "LastModifiedUserID"
                , "CreatedTimeStamp"
                , "CreatedUserID"
                , "LastUpdate"
                , "CanSync"
                , "DocDate" 
                , "TotalAvailable"
                , "TotalPointRedeem"
                , "TotalAfterRedeem"};
            foreach (string fieldName in fieldNames)
            {
                if (string.Compare(fieldName, columnName, true) == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Detail keys and ordering are skipped because AddDetail has already assigned fresh values
        /// for them during import.
        /// </summary>
        public static bool CanCopyDetailField(string columnName)
        {
            string[] fieldNames ={ "DtlKey"
                , "DocKey" 
                , "Seq"};
            foreach (string fieldName in fieldNames)
            {
                if (string.Compare(fieldName, columnName, true) == 0)
                    return false;
            }
            return true;
        }

        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;

        public BeginGridUpdateEventHandler GridBeginUpdateEvent
        {
            get { return myGridBeginUpdateEvent; }
            set { myGridBeginUpdateEvent = value; }
        }

        public EndGridUpdateEventHandler GridEndUpdateEvent
        {
            get { return myGridEndUpdateEvent; }
            set { myGridEndUpdateEvent = value; }
        }

        /// <summary>
        /// Passes true to the grid handler. Each call is paired with EndGridUpdate in a finally
        /// block inside the column handlers.
        /// </summary>
        protected void BeginGridUpdate()
        {
            if (myGridBeginUpdateEvent != null)
                myGridBeginUpdateEvent(true);
        }

        protected void EndGridUpdate()
        {
            if (myGridEndUpdateEvent != null)
                myGridEndUpdateEvent();
        }

        public bool EnableAutoLoadItemDetail
        {
            get { return this.myEnableAutoLoadItemDetail; }
            set { myEnableAutoLoadItemDetail = value; }
        }

        public ReloadInquiryUserControlEventHandler ReloadInquiryUserControlEvent
        {
            get { return myReloadInquiryUserControlEvent; }
            set { myReloadInquiryUserControlEvent = value; }
        }

        public object UserData
        {
            get { return myUserData; }
            set { myUserData = value; }
        }

        public CYDETOR.TelroNex.Scripting.ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        /// <summary>
        /// The event is raised with the new name before the field is stored, so a handler reading
        /// DocNoFormatName still sees the old one.
        /// </summary>
        public string DocNoFormatName
        {
            get
            {
                return myDocNoFormatName;
            }
            set
            {
                if (SetDocNoFormatEvent != null)
                {
                    SetDocNoFormatEvent(value);
                }
                myDocNoFormatName = value;
            }
        }
        #endregion

        #region Public Methods
        public BonusPointRedemptionCommand BonusPointRedemptionCommand
        {
            get { return myCommand; }
        }

        public DataTable DataTableMaster
        {
            get { return mydtMaster; }
        }

        public DataTable DataTableDetail
        {
            get { return mydtDetail; }
        }

        public DataView DataViewDetail
        {
            get { return mydvDetail; }
        }

        public DataSet BonusPointRedemptionDataSet
        {
            get { return myDataSet; }
        }

        public Action BonusPointRedemptionAction
        {
            get { return myAction; }
            set { myAction = value; }
        }

        /// <summary>
        /// Counts only current detail rows; rows marked deleted but not yet accepted are excluded.
        /// </summary>
        public int DetailCount
        {
            get
            {
                DataRow[] rows = GetValidDetailRows();
                return rows.Length;
            }
        }

        public long DocKey
        {
            get { return (Convert.ToInt64(myRow["DocKey"])); }
        }

        public DBString DocNo
        {
            get { return Convert.ToDBString(myRow["DocNo"]); }
            set { myRow["DocNo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// The setter drops any time of day, so a value with a time is stored as midnight of the
        /// same day; an empty value stores DBNull.
        /// </summary>
        public DBDateTime DocDate
        {
            get { return Convert.ToDBDateTime(myRow["DocDate"]); }
            set
            {
                if (value.HasValue)
                {
                    myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                }
                else
                {
                    myRow["DocDate"] = DBNull.Value;
                }
            }
        }

        public long ReferDocKey
        {
            get { return Convert.ToInt64(myRow["ReferDocKey"]); }
        }

        public DataRow DataRow
        {
            get { return myRow; }
        }

        public DBString DebtorCode
        {
            get { return Convert.ToDBString(myRow["DebtorCode"]); }
            set { myRow["DebtorCode"] = Convert.ToDBObject(value); }
        }

        public bool PostToStock
        {
            get { return Convert.TextToBoolean(myRow["PostToStock"]); }
            set { myRow["PostToStock"] = Convert.BooleanToText(value); }
        }

        public DBDecimal TotalPointRedeem
        {
            get { return Convert.ToDBDecimal(myRow["TotalPointRedeem"]); }
        }

        public DBDecimal TotalPointAvailable
        {
            get { return Convert.ToDBDecimal(myRow["TotalAvailable"]); }
        }

        public DBDecimal TotalPointAfterRedeem
        {
            get { return Convert.ToDBDecimal(myRow["TotalAfterRedeem"]); }
        }

        public DBDecimal DebtorOutStanding
        {
            get { return Convert.ToDBDecimal(myRow["OutStanding"]); }
        }

        public short PrintCount
        {
            get { return Convert.ToInt16(myRow["PrintCount"]); }
        }

        public bool Cancelled
        {
            get
            {
                return Convert.TextToBoolean(myRow["Cancelled"]);
            }
        }

        public DBDateTime LastModified
        {
            get { return Convert.ToDBDateTime(myRow["LastModified"]); }
        }

        public DBString LastModifiedUserID
        {
            get { return Convert.ToDBString(myRow["LastModifiedUserID"]); }
        }

        public DBDateTime CreatedTimeStamp
        {
            get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
        }

        public DBString CreatedUserID
        {
            get { return Convert.ToDBString(myRow["CreatedUserID"]); }
        }

        public bool CanSync
        {
            get { return Convert.TextToBoolean(myRow["CanSync"]); }
            set { myRow["CanSync"] = Convert.BooleanToText(value); }
        }

        public int LastUpdate
        {
            get { return Convert.ToInt32(myRow["LastUpdate"]); }
        }

        public DBString MemberNo
        {
            get { return Convert.ToDBString(myRow["MemberNo"]); }
            set { myRow["MemberNo"] = Convert.ToDBObject(value); }
        }

        public bool KeepLastModifiedInfo
        {
            get { return myKeepLastModifiedInfo; }
            set { myKeepLastModifiedInfo = value; }
        }

        /// <summary>
        /// Returns null instead of throwing in View mode. The new Seq comes from the existing live
        /// rows, and column-changed handling is off while the row is built, so the per-column
        /// calculations do not run for its default values.
        /// </summary>
        public BonusPointRedemptionDetail AddDetail()
        {
            if (myAction == Action.View)
                return null;

            int seq = SeqUtils.GetLastSeq(GetValidDetailRows());

            try
            {
                DisableColumnChanged();

                return InternalAddDetail(seq);
            }
            finally
            {
                EnableColumnChanged();
            }
        }

        /// <summary>
        /// Builds and appends a detail row with a new key taken from the registry counter, the
        /// master DocKey, the given Seq and user defaults for project and department. Rate starts
        /// at 1, so SmallestQty equals Qty until an item or UOM sets a real rate. The append raises
        /// RowChanged, which runs the OnNewDetail script.
        /// </summary>
        private BonusPointRedemptionDetail InternalAddDetail(int seq)
        {
            DataRow detailRow = mydtDetail.NewRow();
            DBRegistry reg = DBRegistry.Create(myCommand.DBSetting);
            detailRow["DtlKey"] = reg.IncOne(new GlobalUniqueKey());
            detailRow["DocKey"] = mydtMaster.Rows[0]["DocKey"];
            detailRow["Seq"] = seq;
            detailRow["PrintOut"] = Convert.BooleanToText(true);
            detailRow["ProjNo"] = myUserAuthentication.DefaultProject;
            detailRow["DeptNo"] = myUserAuthentication.DefaultDepartment;
            detailRow["Rate"] = 1;

            mydtDetail.Rows.Add(detailRow);
            return new BonusPointRedemptionDetail(myCommand.DBSetting, detailRow);
        }

        /// <summary>
        /// The Seq is computed to fall before the row at this index in Seq order. Unlike AddDetail,
        /// column-changed handling is not switched off around the insert.
        /// </summary>
        public object InsertDetailBefore(int index)
        {
            if (myAction == Action.View)
                throw new Exception(Localizer.GetString(BonusPointRedemptionStringId.ErrorMessage_CannotEdit));

            int seq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());
            return InternalAddDetail(seq);
        }

        /// <summary>
        /// The index counts positions in the Seq-ordered live rows, not positions in the underlying
        /// table. Out-of-range indexes, including negative ones, return false. Delete marks the row
        /// deleted; it stays in the table until changes are accepted.
        /// </summary>
        public bool DeleteDetail(int index)
        {
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

            DataRow[] rows = GetValidDetailRows();
            if (index >= 0 && index < rows.Length)
            {
                rows[index].Delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks the row up by primary key value. Returns false when no row has that key or when
        /// the row is already marked deleted.
        /// </summary>
        public bool DeleteDetail(long dtlKey)
        {
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

            DataRow row = mydtDetail.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
                return false;
            row.Delete();
            return true;
        }

        /// <summary>
        /// Only a viewed document can be opened for editing, and only if the fiscal-year check
        /// accepts the document date. When that check throws, the action is left at View before the
        /// error is rethrown.
        /// </summary>
        public void Edit()
        {
            if (myAction == Action.View)
            {
                try
                {
                    myCommand.myFiscalYear.CheckTransactionDate((DateTime)DocDate, "BonusPointRedemption", myCommand.DBSetting);
                    myAction = Action.Edit;
                }
                catch (Exception ex)
                {
                    this.myAction = Action.View;
                    throw ex;
                }
            }
            else
                throw new InvalidOperationException(Localizer.GetString(BonusPointRedemptionString.CannotEditDocument));
        }

        /// <summary>
        /// Reverts every pending change in the whole DataSet, master and details together, and
        /// returns to View.
        /// </summary>
        public void Cancel()
        {
            if (myAction == Action.View)
                throw new Exception(Localizer.GetString(BonusPointRedemptionStringId.ErrorMessage_CannotCancel));

            myDataSet.RejectChanges(); //All new document rows will be lost.
            myAction = Action.View;
        }

        //Delete a document
        public void Delete()
        {
            if (myAction == Action.View)
            {
                long docKey = Convert.ToInt64(mydtMaster.Rows[0]["DocKey"]);
                myCommand.Delete(new long[] { docKey });
                return;
            }
            throw new InvalidOperationException(Localizer.GetString(BonusPointRedemptionString.CannotDeleteDocument));
        }

        public void Save(string userID)
        {
            Save(userID, "");
        }

        /// <summary>
        /// Runs the licence transaction-count and fiscal-date checks, then validates detail lines
        /// before any master stamp is written, so a failed validation leaves the master row
        /// untouched.
        /// </summary>
        public void Save(string userID, string docNoFormatName)
        {
            if (myAction == Action.View)
                throw new Exception(Localizer.GetString(BonusPointRedemptionStringId.ErrorMessage_CannotSave));

            CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(myCommand.DBSetting);
            myCommand.myFiscalYear.CheckTransactionDate((DateTime)DocDate, "BonusPointRedemption", myCommand.DBSetting);

            DBRegistry reg = DBRegistry.Create(myCommand.DBSetting);

            DataRow[] rows = GetValidDetailRows();
            DataTable dtValid = new DataTable();

            foreach (DataRow r in rows)
            {
                // A line with an item must name a stock location; a line with no item may leave it
                // empty.
                if (r["ItemCode"] != DBNull.Value && r["Location"] == DBNull.Value)
                    throw new LocationNotAllowDBNullException();

                if (Convert.ToInt32(r["Qty"]) < 0)
                    throw new InvalidQtyException();
            }

            DataRow row = mydtMaster.Rows[0];
            row.BeginEdit();

            // The audit stamp uses the server time rather than the local clock.
            if (!myKeepLastModifiedInfo || myAction == Action.New)
            {
                row["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                row["LastModified"] = myCommand.DBSetting.GetServerTime();
            }

            // On the first save CreatedTimeStamp still holds its minimum value and CreatedUserID
            // is empty, so both are copied from the stamp just written. Later saves leave them
            // alone.
            if (Convert.ToDateTime(row["CreatedTimeStamp"]) == DateTime.MinValue)
            {
                row["CreatedTimeStamp"] = row["LastModified"];
            }
            if (row["CreatedUserID"].ToString().Length == 0)
            {
                row["CreatedUserID"] = row["LastModifiedUserID"];
            }

            // LastUpdate counts saves; a document saved for the third time goes from 2 to 3.
            row["LastUpdate"] = Convert.ToInt32(row["LastUpdate"]) + 1;
            row.EndEdit();

            // The command persists the data using the given number format name; the document only
            // returns to View after that call returns without an error.
            myCommand.SaveData(this, docNoFormatName);
            myAction = Action.View;
        }

        public void SaveToTempDocument(string saveReason)
        {
            myCommand.SaveToTempDocument(this, saveReason);
        }

        /// <summary>
        /// Voiding reuses Edit and Save, so it is subject to the same fiscal-date and licence
        /// checks and stamps the document like a normal save.
        /// </summary>
        public void CancelDocument(string userID)
        {
            if (myAction == Action.View)
            {
                long docKey = Convert.ToInt64(mydtMaster.Rows[0]["DocKey"]);
                this.Edit();
                myRow["Cancelled"] = Convert.BooleanToText(true);
                this.Save(userID, "");
                return;
            }
            throw new InvalidOperationException(Localizer.GetString(BonusPointRedemptionString.CannotVoidDocument));
        }

        /// <summary>
        /// If the save fails, the action is set back to View and Cancelled is set back to true
        /// before the error is rethrown.
        /// </summary>
        public void UncancelDocument(string userID)
        {
            if (myAction == Action.View)
            {
                this.Edit();
                myRow["Cancelled"] = Convert.BooleanToText(false);

                try
                {
                    Save(userID);
                }
                catch(Exception ex)
                {
                    myAction = Action.View;
                    myRow["Cancelled"] = Convert.BooleanToText(true);
                    throw ex;
                }
                return;
            }
            throw new InvalidOperationException(Localizer.GetString(BonusPointRedemptionString.CannotUnvoidDocument));
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Fills the line from the item record found for the proposed item code. If no item is
        /// found, the line is left as it was. The object parameter exists because the ColumnChanged
        /// handler passes the proposed value rather than reading the row.
        /// </summary>
        public void ItemCodeChanged_Detail(object pItemCode, DataRow pRow)
        {
            DataRow itemRow = InvoicingHelper.GetItemRow(myCommand.DBSetting, pItemCode.ToString(), true);

            if (itemRow != null)
            {
                DBRegistry reg = DBRegistry.Create(myCommand.DBSetting);

                pRow.BeginEdit();
                pRow["Description"] = itemRow["Description"];
                pRow["UOM"] = itemRow["SalesUOM"];
                pRow["Rate"] = itemRow["Rate"];
                // UnitPoint takes the item's redeem bonus point value, which is what SubTotal
                // later multiplies by Qty.
                pRow["UnitPoint"] = itemRow["RedeemBonusPoint"];
                if (itemRow["FurtherDescription"] != DBNull.Value)
                {
                    pRow["FurtherDescription"] = Rtf.ToArialRichText(itemRow["FurtherDescription"].ToString());
                }
                else
                {
                    pRow["FurtherDescription"] = DBNull.Value;
                }
                pRow.EndEdit();

                // A default quantity from the registry is applied only when it is set and greater
                // than zero; otherwise Qty keeps whatever it held.
                decimal qty = 0;
                try
                {
                    string text = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.DefaultSalesItemQty());
                    if (text.Trim().Length > 0) qty = System.Convert.ToDecimal(text);
                }
                catch (InvalidCastException) { }
                if (qty > 0) { pRow["Qty"] = qty; }

                CalculateSmallestQty(pRow);
            }
        }

        /// <summary>
        /// Same item refresh as the other overload but reads ItemCode from the row, leaves Qty
        /// untouched, and lets the caller keep an existing description by passing false.
        /// </summary>
        public void ItemCodeChanged_Detail(DataRow pRow, bool isAssignDescription)
        {
            DataRow itemRow = InvoicingHelper.GetItemRow(myCommand.DBSetting, pRow["ItemCode"].ToString(), true);

            if (itemRow != null)
            {
                pRow.BeginEdit();
                if (isAssignDescription)
                {
                    pRow["Description"] = itemRow["Description"];
                }
                if (itemRow["FurtherDescription"] != DBNull.Value)
                {
                    pRow["FurtherDescription"] = Rtf.ToArialRichText(itemRow["FurtherDescription"].ToString());
                }
                else
                {
                    pRow["FurtherDescription"] = DBNull.Value;
                }
                pRow["UOM"] = itemRow["SalesUOM"];
                pRow["Rate"] = itemRow["Rate"];
                pRow["UnitPoint"] = itemRow["RedeemBonusPoint"];
                pRow.EndEdit();

                CalculateSmallestQty(pRow);
            }
        }

        /// <summary>
        /// Looks up the item's settings for the chosen UOM. When no match exists, Rate falls back
        /// to 1 and UnitPoint keeps its previous value.
        /// </summary>
        private void UOMChanged_Detail(DataRow row)
        {
            DataRow itemUOMRow = myCommand.LoadItemUOMData(row["ItemCode"].ToString(), row["UOM"].ToString());
            row.BeginEdit();
            if (itemUOMRow != null)
            {
                row["UnitPoint"] = itemUOMRow["RedeemBonusPoint"];
                row["Rate"] = itemUOMRow["Rate"];
            }
            else
            {
                row["Rate"] = 1;
            }
            row.EndEdit();
        }

        /// <summary>
        /// Sums SubTotal over the live detail rows and writes the sum to TotalPointRedeem, which in
        /// turn updates the TotalAfterRedeem expression. Lines of 300 and 150 give 450. With no
        /// detail rows it writes 0.
        /// </summary>
        public decimal CalculateDetail_TotalSubtotal_n_SubTotalRow()
        {
            decimal totalSubtotal = 0;
            for (int i = 0; i < mydvDetail.Count; ++i)
            {
                decimal subTot = Convert.ToDecimal(mydvDetail[i]["SubTotal"]);
                totalSubtotal += subTot;
            }

            mydtMaster.Rows[0]["TotalPointRedeem"] = totalSubtotal;

            return totalSubtotal;
        }

        /// <summary>
        /// SubTotal is Qty times UnitPoint, with no rounding applied here: 2 units at 150 points
        /// give 300.
        /// </summary>
        public void CalculateSubTotal_Detail(DataRow pRow)
        {
            decimal qty = Convert.ToDecimal(pRow["Qty"]);

            decimal cost = Convert.ToDecimal(pRow["UnitPoint"]);
            decimal subTotal;
            subTotal = qty * cost;

            pRow["SubTotal"] = subTotal;
        }

        /// <summary>
        /// Looks up the debtor's home-currency aging balance and stores it as the outstanding
        /// amount; a debtor with no aging rows gets 0.
        /// </summary>
        private void DebtorChanged(string debtorCode)
        {
            DataRow masterRow = mydtMaster.Rows[0];
            if (masterRow != null)
            {
                CalculateAging cal = new CalculateAging(myCommand.DBSetting);
                ArrayList debtorCodes = new ArrayList();
                debtorCodes.Add(debtorCode);
                cal.GetDebtorAging(debtorCodes, ARAP.Report.MultiCurrencyMethod.HomeValue);

                if (cal.AgingDataTable.Rows.Count > 0)
                {
                    masterRow["Outstanding"] = cal.AgingDataTable.Rows[0]["Balance"];
                }
                else
                {
                    masterRow["Outstanding"] = 0;
                }
            }
        }

        /// <summary>
        /// Current rows only, ordered by Seq; both the sequence helpers and the index-based
        /// DeleteDetail rely on this ordering.
        /// </summary>
        public DataRow[] GetValidDetailRows()
        {
            return mydtDetail.Select("", "Seq", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Quantity and rate are rounded first, then their product is rounded again: Qty 3 at Rate
        /// 12 gives 36. The trailing EndEdit commits any edit that ItemCodeChanged_Detail left open
        /// on the row.
        /// </summary>
        private void CalculateSmallestQty(DataRow row)
        {
            decimal qty = myDecimalSetting.RoundQuantity(row["Qty"]);
            decimal rate = myDecimalSetting.RoundQuantity(row["Rate"]);
            row["SmallestQty"] = myDecimalSetting.RoundQuantity(qty * rate);
            row.EndEdit();
        }

        public void TurnOffRegenerateAll()
        {
            if (myIsAutoRegenerateAll)
                myIsAutoRegenerateAll = false;
        }

        /// <summary>
        /// Always recalculates the total, even when auto regeneration was already on, so calling it
        /// brings the total in step after a bulk change.
        /// </summary>
        public void TurnOnRegenerateAll()
        {
            if (!myIsAutoRegenerateAll)
                myIsAutoRegenerateAll = true;
            RegenerateAll();
        }

        public void RegenerateAll()
        {
            CalculateDetail_TotalSubtotal_n_SubTotalRow();
        }
        #endregion

        #region Detail Events
        /// <summary>
        /// Clear removes the rows outright rather than marking them deleted, so Cancel's
        /// RejectChanges cannot restore them. The total is then recomputed to 0 with column
        /// handling suspended.
        /// </summary>
        public bool ClearDetails()
        {
            mydtDetail.Clear();

            DisableColumnChanged();
            RegenerateAll();
            EnableColumnChanged();
            return true;
        }

        public void DisableColumnChanged()
        {
            ++myDisableColumnChangedCount;
        }

        /// <summary>
        /// Never drops below zero, so an extra Enable call cannot leave the handlers disabled once
        /// the next Disable is called.
        /// </summary>
        public void EnableColumnChanged()
        {
            if (myDisableColumnChangedCount > 0)
                --myDisableColumnChangedCount;
        }

        public bool IsColumnChangedDisable()
        {
            return (myDisableColumnChangedCount > 0);
        }

        /// <summary>
        /// Each branch raises the counter before writing derived columns, so those writes reach
        /// this handler again but return at the check above. For example, setting Qty takes the
        /// counter from 0 to 1, writes SmallestQty and SubTotal without any further handling, then
        /// returns the counter to 0.
        /// </summary>
        private void mydtDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
                return;

            if (string.Compare(e.Column.ColumnName, "Qty", true) == 0 || string.Compare(e.Column.ColumnName, "UnitPoint", true) == 0)
            {
                BeginGridUpdate();
                DisableColumnChanged();

                try
                {
                    DBRegistry.Create(myCommand.DBSetting);

                    CalculateSmallestQty(e.Row);
                    CalculateSubTotal_Detail(e.Row);
                    // Qty and UnitPoint both feed SubTotal and the total; Rate only feeds
                    // SmallestQty, so its branch below does less work.
                    if (myIsAutoRegenerateAll) { RegenerateAll(); }
                }
                finally
                {
                    EnableColumnChanged();
                    EndGridUpdate();
                }
            }
            else if (string.Compare(e.Column.ColumnName, "Rate", true) == 0)
            {
                BeginGridUpdate();
                DisableColumnChanged();
                try
                {
                    // Change SmallestQty
                    CalculateSmallestQty(e.Row);
                }
                finally
                {
                    EnableColumnChanged();
                    EndGridUpdate();
                }

            }
            else if (string.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                BeginGridUpdate();
                DisableColumnChanged();
                try
                {
                    // The UOM lookup runs first because it can change UnitPoint and Rate, and both
                    // recalculations that follow depend on those values.
                    UOMChanged_Detail(e.Row);
                    CalculateSmallestQty(e.Row);
                    CalculateSubTotal_Detail(e.Row);
                    if (myIsAutoRegenerateAll) { RegenerateAll(); }
                    if (myReloadInquiryUserControlEvent != null) { myReloadInquiryUserControlEvent(); }
                }
                finally
                {
                    EnableColumnChanged();
                    EndGridUpdate();
                }
            }
            else if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                BeginGridUpdate();
                DisableColumnChanged();
                try
                {
                    // The item refresh sees the proposed value; the location is then set from the
                    // committed ItemCode, cleared when the item was removed or given the user's
                    // main location otherwise, which meets the rule Save checks.
                    ItemCodeChanged_Detail(e.ProposedValue, e.Row);
                    if (myReloadInquiryUserControlEvent != null) { myReloadInquiryUserControlEvent(); }

                    if (e.Row["ItemCode"] == DBNull.Value)
                        e.Row["Location"] = DBNull.Value;
                    else
                        e.Row["Location"] = myUserAuthentication.MainLocation;
                    CalculateSubTotal_Detail(e.Row);
                    if (myIsAutoRegenerateAll) { RegenerateAll(); }
                }
                finally
                {
                    EnableColumnChanged();
                    EndGridUpdate();
                }
            }
            else if (string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                BeginGridUpdate();
                DisableColumnChanged();
                try
                {
                    // SubTotal edited directly, for instance typed into a grid cell, still
                    // refreshes the document total.
                    if (myIsAutoRegenerateAll) { RegenerateAll(); }
                }
                finally
                {
                    EnableColumnChanged();
                    EndGridUpdate();
                }
            }

            // The script hook runs after the built-in recalculation, so scripts see updated
            // totals. It is skipped while handling is disabled, because of the early return at the
            // top.
            BonusPointRedemptionDetailColumnChangedEventArgs args = new BonusPointRedemptionDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            myScriptObject.RunMethod("OnDetailColumnChanged", new System.Type[] { args.GetType() }, new object[] { args });
        }
        #endregion
        #region Master Events
        /// <summary>
        /// Master changes made by this class, such as TotalPointRedeem during a total refresh,
        /// arrive while the counter is raised and return early, so the script hook below only sees
        /// other changes.
        /// </summary>
        private void mydtMaster_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
                return;

            if (string.Compare(e.Column.ColumnName, "DebtorCode", true) == 0)
            {
                string debtorCode = e.Row["DebtorCode"].ToString();
                DebtorChanged(debtorCode);
            }
            else if (string.Compare(e.Column.ColumnName, "MemberNo", true) == 0)
            {
                // Changing the member reloads the available balance as of the current document
                // date, which TotalAfterRedeem then uses.
                decimal balance = SalesCommonFunction.GetUpToDateBonusPointsBalance(e.Row["MemberNo"].ToString(), (DateTime)DocDate, ((System.Guid)e.Row["Guid"]), myCommand.DBSetting);
                e.Row["TotalAvailable"] = balance;
            }

            BonusPointRedemptionMasterColumnChangedEventArgs args = new BonusPointRedemptionMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            myScriptObject.RunMethod("OnMasterColumnChanged", new System.Type[] { args.GetType() }, new object[] { args });
        }
        #endregion

        #region Detail Events

        /// <summary>
        /// Only newly added rows trigger the OnNewDetail script; changes to existing rows do not.
        /// </summary>
        private void mydtDetail_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                BonusPointRedemptionNewDetailEventArgs args = new BonusPointRedemptionNewDetailEventArgs(this, e.Row);
                myScriptObject.RunMethod("OnNewDetail", new System.Type[] { args.GetType() }, new object[] { args });
            }
        }

        private void mydtDetail_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            BonusPointRedemptionDetailDeletingEventArgs args = new BonusPointRedemptionDetailDeletingEventArgs(this, e.Row);
            myScriptObject.RunMethod("OnDetailDeleting", new System.Type[] {args.GetType() }, new object[] { args });
        }

        private void mydtDetail_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            BonusPointRedemptionDetailDeletedEventArgs args = new BonusPointRedemptionDetailDeletedEventArgs(this);
            myScriptObject.RunMethod("OnDetailDeleted", new System.Type[] { args.GetType() }, new object[] { args });
        }

        #endregion

        #region Import / Export
        /// <summary>
        /// The schema is written with the data so that ImportFromXml can rebuild the table names
        /// and column types.
        /// </summary>
        public string ExportAsXml()
        {
            StringWriter xmlWriter = new StringWriter();
            myDataSet.WriteXml(xmlWriter, XmlWriteMode.WriteSchema);
            return xmlWriter.ToString();
        }

        /// <summary>
        /// The reader rejects documents that contain a DTD and resolves no external resources
        /// before the DataSet is loaded.
        /// </summary>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            DataSet newDataSet = new DataSet();
            StringReader xmlReader = new StringReader(xmlString);
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (XmlReader safeReader = XmlReader.Create(xmlReader, readerSettings))
            {
                newDataSet.ReadXml(safeReader, XmlReadMode.Auto);
            }
            ImportFromDataSet(newDataSet, wholeDocument);
        }

        /// <summary>
        /// Input in any other shape, with no tables or a first table not named Master, is ignored
        /// without an error. Master fields are copied only when wholeDocument is true; detail rows
        /// are always appended to the existing lines, never merged with them.
        /// </summary>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            if (myAction == Action.View)
                throw new Exception(Localizer.GetString(BonusPointRedemptionStringId.ErrorMessage_CannotImport));


            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == MasterTableName)
            {
                if (wholeDocument)
                {
                    mydtMaster.BeginLoadData();
                    try
                    {
                        DataTable dtSrc = newDataSet.Tables[0];
                        if (dtSrc.Rows.Count > 0)
                        {
                            DataRow rowSrc = dtSrc.Rows[0];
                            foreach (DataColumn columnSrc in dtSrc.Columns)
                            {
                                if (BonusPointRedemption.CanCopyMasterField(columnSrc.ColumnName))
                                {
                                    int columnIndex = mydtMaster.Columns.IndexOf(columnSrc.ColumnName);
                                    if (columnIndex >= 0)
                                    {
                                        // Columns are matched by name, and source columns with no
                                        // matching target column are skipped.
                                        myRow[columnIndex] = rowSrc[columnSrc];
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while copying master fields is shown as a message rather than
                        // rethrown, and detail import still goes ahead.
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        mydtMaster.EndLoadData();
                    }
                }

                if (newDataSet.Tables.Count > 1)
                {
                    DataTable dtSrcDetail = newDataSet.Tables[1];
                    DataView dvSrcDetail = new DataView(dtSrcDetail);

                    // The source is read in its own Seq order when it has that column; otherwise
                    // it is read in table order. The new lines receive fresh Seq values in the
                    // order read.
                    if (dtSrcDetail.Columns.IndexOf("Seq") >= 0)
                        dvSrcDetail.Sort = "Seq";

                    BeginLoadDetailData();
                    try
                    {
                        for (int i = 0; i < dvSrcDetail.Count; ++i)
                        {
                            DataRowView rowView = dvSrcDetail[i];
                            DataRow newRow = null;

                            //AddDetail
                            if (newRow == null)
                            {
                                // AddDetail appends, so the last row in the table is the one just
                                // created, carrying its new DtlKey, DocKey and Seq, which
                                // CanCopyDetailField keeps from being overwritten.
                                AddDetail();
                                newRow = mydtDetail.Rows[mydtDetail.Rows.Count - 1];
                            }

                            foreach (DataColumn columnSrc in dtSrcDetail.Columns)
                            {
                                if (BonusPointRedemption.CanCopyDetailField(columnSrc.ColumnName))
                                {
                                    int columnIndex = mydtDetail.Columns.IndexOf(columnSrc.ColumnName);
                                    if (columnIndex >= 0)
                                    {

                                        //AddDetail
                                        if (newRow == null)
                                        {
                                            AddDetail();
                                            newRow = mydtDetail.Rows[mydtDetail.Rows.Count - 1];
                                        }
                                        // Copied values, SubTotal included, are taken as they are,
                                        // because column handling is suspended for the whole load.
                                        newRow[columnIndex] = rowView[columnSrc.ColumnName];
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);

                    }
                    finally
                    {
                        EndLoadDetailData();
                    }
                }
            }
        }

        /// <summary>
        /// Suspends per-column handling and the automatic total together, so copied values do not
        /// trigger recalculation row by row.
        /// </summary>
        private void BeginLoadDetailData()
        {
            DisableColumnChanged();
            TurnOffRegenerateAll();
            mydtDetail.BeginLoadData();
        }

        /// <summary>
        /// The total is recomputed before the counter is released. The TotalPointRedeem write
        /// therefore still reaches a disabled master handler, which returns early and skips its
        /// script hook for that change.
        /// </summary>
        private void EndLoadDetailData()
        {
            mydtDetail.EndLoadData();
            TurnOnRegenerateAll();
            EnableColumnChanged();
        }
        #endregion
    }
}
