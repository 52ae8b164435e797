/*
 * Builds a cash purchase document on top of the shared purchase-with-stock base. The constructor
 * loads the linked payment and the referenced invoice's journal references. The Add, Insert and
 * Edit methods wrap base detail rows in CashPurchaseDetail views, and each Run...Event override
 * forwards a base-class hook to a script method of the same name. InternalSave runs a chain of
 * checks that throw on failure, then builds the payment through CreatePayment, stamps the audit
 * columns and hands the document and payment to the command's SaveData. The constructor,
 * CreatePayment, GetCreditControlPaymentAmount, the APPayment property and SaveData all share the
 * myAPPayment field. UI decisions come back through the public events; a missing confirmation
 * handler counts as acceptance.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.Data;
using CYDETOR.Localization;
using System;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    /// <summary>
    /// Passes "CP" to the base as its document type, the same name the duplicate supplier-number
    /// queries in InternalSave read from.
    /// </summary>
    public class CashPurchase : PurchaseWithStockDocument
    {
        /// <summary>
        /// Supplies DBSetting, the registry, new keys and the final SaveData call. Dispose sets it
        /// to null, so members that read it need an undisposed document.
        /// </summary>
        private CashPurchaseCommand myCommand;
        private bool myIsCancelAPPayment;
        /// <summary>
        /// Starts true and is passed by ref to ConfirmChangeEvent, so a handler can turn off later
        /// change warnings for the rest of this document's life.
        /// </summary>
        private bool myIsShowChangeWarning = true;
        /// <summary>
        /// Both default account IDs are read once from the registry in the constructor.
        /// </summary>
        private string myPurchaseAccountID;
        private string myDiscountID;
        /// <summary>
        /// Recreated on each CreatePayment call that has a payment handler attached.
        /// </summary>
        private APPaymentDataAccess myAPPaymentAccess;
        /// <summary>
        /// The payment linked through ReferPaymentDocKey. It stays null until the constructor loads
        /// it or CreatePayment loads or creates it. SaveData receives it by ref, so the command may
        /// replace it.
        /// </summary>
        private APPaymentEntity myAPPayment;
        private decimal[] myFootersOrigAmount = new decimal[3];
        private PostingGroup myPostingGroup;
        private DBString myDetailDiscount = new DBString(DBNull.Value);
        /// <summary>
        /// These seven values copy the referenced AP invoice's journal references. The constructor
        /// fills them when ReferDocKey is positive; otherwise they keep these defaults: empty
        /// strings, and "T" for the two IsNonTaxableSupply flags.
        /// </summary>
        private string myReferATMSJEDocNo = string.Empty;
        private string myReferATMSJEIsNonTaxableSupply = "T";
        private string myATMSJEDocNoFormat = string.Empty;
        private string myReferISJEDocNo = string.Empty;
        private string myReferISJEIsNonTaxableSupply = "T";
        private string myISJEDocNoFormat = string.Empty;
        private string myReferCAJEDocNo = string.Empty;

        /// <summary>
        /// Raised with the rows whose AccNo the GL reports as abnormal, just before InternalSave
        /// throws InvalidAccNoException, so a UI can point at them.
        /// </summary>
        public event InvalidAccountNoEventHandler InvalidAccountNoEvent;

        /// <summary>
        /// Consulted through ConfirmChange with the row, the field name and the shared warning flag
        /// by ref. A false result rejects the change.
        /// </summary>
        public event ConfirmChangeEventHandler ConfirmChangeEvent;

        /// <summary>
        /// Asked once per source type (RQ, PO, then GR) with a view filtered to that type's
        /// over-transferred rows. A false result aborts the save.
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;

        /// <summary>
        /// Consulted only when the command reports an overpayment. Returning false aborts the save.
        /// </summary>
        public event ConfirmOverPaymentEventHandler ConfirmOverPaymentEvent;

        /// <summary>
        /// Without a handler CreatePayment does nothing, so the save goes on without building or
        /// updating a payment.
        /// </summary>
        public event OpenCashPurchasePaymentWindowDelegate OpenCashPurchasePaymentEvent;

        /// <summary>
        /// Runs after the base has loaded the data set. It adds a missing detail column, reads the
        /// default accounts, then loads the linked payment and the invoice journal references. Both
        /// loads swallow every exception, so a document with a broken link still opens.
        /// </summary>
        internal CashPurchase(CashPurchaseCommand command, DataSet ds, Action aAction) : base("CP", command, ds, aAction)
        {
            this.myCommand = command;
            this.myFunctionNameForPeriodLockException = "CashPurchase";
            // Adds DutyRate when the loaded detail table lacks it, so code and scripts can read
            // the column whatever the source data holds.
            if (!this.mydtDetail.Columns.Contains("DutyRate"))
            {
                DataColumn column = new DataColumn("DutyRate", Type.GetType("System.Decimal"));
                this.mydtDetail.Columns.Add(column);
            }
            this.myPurchaseAccountID = this.myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.PurchaseAccountID());
            this.myDiscountID = this.myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.PurchaseDiscountAccountID());
            try
            {
                // A failed payment lookup leaves myAPPayment null, and CreatePayment tries the
                // same lookup again later.
                if (base.DataTableMaster.Rows[0]["ReferPaymentDocKey"] != DBNull.Value)
                {
                    APPaymentDataAccess access = APPaymentDataAccess.Create(this.myCommand.DBSetting);
                    this.myAPPayment = access.GetAPPayment(this.ReferPaymentDocKey);
                }
            }
            catch
            {
            }
            try
            {
                // Only a positive ReferDocKey is looked up. When the invoice record is missing,
                // apInvoice stays null, the first copy below throws, and the outer catch leaves
                // the field defaults in place.
                if ((base.DataTableMaster.Rows[0]["ReferDocKey"] != DBNull.Value) && (this.ReferDocKey > 0L))
                {
                    APInvoiceDataAccess access2 = APInvoiceDataAccess.Create(this.myCommand.DBSetting);
                    APInvoiceEntity apInvoice = null;
                    try
                    {
                        apInvoice = access2.GetAPInvoice(this.ReferDocKey);
                    }
                    catch (CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.APInvoiceRecordNotFoundException)
                    {
                        apInvoice = null;
                    }
                    this.myReferATMSJEDocNo = apInvoice.ReferATMSJEDocNo;
                    this.myReferATMSJEIsNonTaxableSupply = apInvoice.ReferATMSJEIsNonTaxableSupply;
                    this.myATMSJEDocNoFormat = apInvoice.ATMSJEDocNoFormat;
                    this.myReferISJEDocNo = apInvoice.ReferISJEDocNo;
                    this.myReferISJEIsNonTaxableSupply = apInvoice.ReferISJEIsNonTaxableSupply;
                    this.myISJEDocNoFormat = apInvoice.ISJEDocNoFormat;
                    this.myReferCAJEDocNo = apInvoice.ReferCAJEDocNo;
                }
            }
            catch
            {
            }
            // The posting group comes from the creditor code at construction only; this class does
            // not re-read it when CreditorCode changes.
            this.myPostingGroup = InvoicingHelper.GetPostingGroup((string)this.CreditorCode, this.myCommand.DBSetting, true);
        }

        /// <summary>
        /// Drops only the command reference; the base handles the rest of the teardown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.myCommand = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Appends a normal detail row through the base and wraps it. Returns null when the base
        /// produces no record, so callers must check before using the result.
        /// </summary>
        public CashPurchaseDetail AddDetail()
        {
            InvoicingCommonDetailRecord record = base.InternalAddNormalDetail();
            if (record == null)
            {
                return null;
            }
            return new CashPurchaseDetail(record.DataRow, this);
        }

        /// <summary>
        /// Inserts a percentage discount row before position index, with the given tax type.
        /// Returns null when the base creates nothing.
        /// </summary>
        public CashPurchaseDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
            if (record == null)
            {
                return null;
            }
            return new CashPurchaseDetail(record.DataRow, this);
        }

        /// <summary>
        /// Accepts only RQ, PO or GR as the source type, and refuses in View mode with a localized
        /// AppException. This is why a saved document, which InternalSave switches to View, can no
        /// longer take partial transfers.
        /// </summary>
        public CashPurchasePartialTransferDetail AddPartialTransferDetail(string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            if ((fromDocType != "RQ") && ((fromDocType != "PO") && (fromDocType != "GR")))
            {
                throw new ArgumentException("fromDocType must be either RQ, PO, GR.");
            }
            if (this.myAction == Action.View)
            {
                throw new AppException(Localizer.GetString(CashPurchaseStringId.ErrorMessage_UnableAddPartialTransfer, new object[0]));
            }
            // Passes the last sequence number among the valid detail rows as the position of the
            // new transferred row.
            int lastSeq = SeqUtils.GetLastSeq(base.GetValidDetailRows());
            return this.InternalAddPartialTransferDetail(lastSeq, fromDocType, fromDocDtlKey, false);
        }

        /// <summary>
        /// Adds an item package by its document key. Returns null when the base adds nothing.
        /// </summary>
        public CashPurchaseDetail AddPackage(long packageDocKey)
        {
            InvoicingCommonDetailRecord record = base.InternalAddPackage(packageDocKey);
            if (record == null)
            {
                return null;
            }
            return new CashPurchaseDetail(record.DataRow, this);
        }

        /// <summary>
        /// Same as the key overload, but looks the package up by its code.
        /// </summary>
        public CashPurchaseDetail AddPackage(string itemPackageCode)
        {
            InvoicingCommonDetailRecord record = base.InternalAddPackage(itemPackageCode);
            if (record == null)
            {
                return null;
            }
            return new CashPurchaseDetail(record.DataRow, this);
        }

        /// <summary>
        /// Adds a package detail row under the detail row identified by dtlKey.
        /// </summary>
        public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey)
        {
            return base.InternalAddPackageDetail(dtlKey);
        }

        /// <summary>
        /// Appends one audit row to the lazily created ChangeUnitPriceAudit table. The localized
        /// message carries the item code, both prices formatted as sales prices, and the user ID.
        /// </summary>
        public void AddChangeUnitPriceAudit(long dtlKey, string itemCode, decimal oldPrice, decimal newPrice, string userID)
        {
            DataTable changeUnitPriceAuditTable = this.GetChangeUnitPriceAuditTable();
            DataRow row = changeUnitPriceAuditTable.NewRow();
            row["Dtlkey"] = dtlKey;
            row["Description"] = Localizer.GetString(CashPurchaseStringId.InfoMessage_UnitPriceChanged, new object[] { itemCode, base.myDecimalSetting.FormatSalesPrice(oldPrice), base.myDecimalSetting.FormatSalesPrice(newPrice), userID });
            changeUnitPriceAuditTable.Rows.Add(row);
        }

        /// <summary>
        /// Turns each non-null carrier into a new normal detail marked ForConsignment. A null or
        /// empty collection adds nothing.
        /// </summary>
        public void AddDetailFromUCInquiry(ConsignmentCarrierCollection coll)
        {
            if (coll == null)
            {
                return;
            }
            if (coll.Count == 0)
            {
                return;
            }
            CashPurchaseDetail detail = null;
            foreach (ConsignmentCarrier carrier in coll)
            {
                if (carrier != null)
                {
                    detail = this.AddDetail();
                    detail.ItemCode = carrier.ItemCode;
                    detail.Description = carrier.Description;
                    detail.UOM = carrier.UOM;
                    // The quantity is stored as a positive number, so a carrier quantity of -5
                    // becomes 5.
                    detail.Qty = Math.Abs(carrier.Qty);
                    detail.ForConsignment = true;
                    // Blank batch, project and department text is stored as DBNull rather than as
                    // an empty string.
                    if (carrier.BatchNo.ToString().Length > 0)
                    {
                        detail.BatchNo = carrier.BatchNo.ToString();
                    }
                    else
                    {
                        detail.BatchNo = DBNull.Value;
                    }
                    if (carrier.ProjNo.ToString().Length > 0)
                    {
                        detail.ProjNo = carrier.ProjNo.ToString();
                    }
                    else
                    {
                        detail.ProjNo = DBNull.Value;
                    }
                    if (carrier.DeptNo.ToString().Length > 0)
                    {
                        detail.DeptNo = carrier.DeptNo.ToString();
                    }
                    else
                    {
                        detail.DeptNo = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a subtotal row before position index. Returns null when the base creates
        /// nothing.
        /// </summary>
        public CashPurchaseDetail AddSubTotalDetail(int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertSubTotalDetailBefore(index);
            if (record == null)
            {
                return null;
            }
            return new CashPurchaseDetail(record.DataRow, this);
        }

        /// <summary>
        /// Like AddDiscountDetail, but discounts by a fixed value instead of a percentage.
        /// </summary>
        public CashPurchaseDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
            if (record == null)
            {
                return null;
            }
            return new CashPurchaseDetail(record.DataRow, this);
        }

        /// <summary>
        /// Wraps the existing detail row for dtlKey for editing. Returns null when the base finds
        /// or allows no record.
        /// </summary>
        public CashPurchaseDetail EditDetail(long dtlKey)
        {
            InvoicingCommonDetailRecord record = base.InternalEditDetail(dtlKey);
            if (record == null)
            {
                return null;
            }
            return new CashPurchaseDetail(record.DataRow, this);
        }

        /// <summary>
        /// Returns how much the pending payment change adds to credit exposure. A newly added
        /// payment row counts its full PaymentAmt. A modified row counts the rounded current amount
        /// minus the rounded original, so 300 raised to 500 gives 200. With no payment, or a row in
        /// any other state, it returns zero.
        /// </summary>
        protected override decimal GetCreditControlPaymentAmount()
        {
            decimal zero = decimal.Zero;
            if (this.myAPPayment != null)
            {
                DataTable apPaymentTable = this.myAPPayment.APPaymentTable;
                if (apPaymentTable.Rows[0].RowState == DataRowState.Added)
                {
                    return (zero + CYDETOR.Data.Convert.ToDecimal(apPaymentTable.Rows[0]["PaymentAmt"]));
                }
                if (apPaymentTable.Rows[0].RowState == DataRowState.Modified)
                {
                    return ((zero + this.myDecimalSetting.RoundCurrency(apPaymentTable.Rows[0]["PaymentAmt", DataRowVersion.Current])) - this.myDecimalSetting.RoundCurrency(apPaymentTable.Rows[0]["PaymentAmt", DataRowVersion.Original]));
                }
            }
            return zero;
        }

        /// <summary>
        /// Gives scripts a BeforeEdit hook. Returns true unless a script set Cancel.
        /// </summary>
        protected internal override bool RunBeforeEditEvent()
        {
            CashPurchaseBeforeEditEventArgs e = new CashPurchaseBeforeEditEventArgs(this);
            base.ScriptObject.RunMethod("BeforeEdit", new Type[] { e.GetType() }, new object[] { e });
            return !e.Cancel;
        }

        /// <summary>
        /// This and the following Run...Event overrides share one pattern: build the typed args,
        /// then call the script method named in the string, passing the args type so RunMethod can
        /// match its signature.
        /// </summary>
        protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            CashPurchaseDetailColumnChangedEventArgs args = new CashPurchaseDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            base.ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            CashPurchaseMasterColumnChangedEventArgs args = new CashPurchaseMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            base.ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunNewDetailEvent(DataRow row)
        {
            CashPurchaseNewDetailEventArgs e = new CashPurchaseNewDetailEventArgs(this, row);
            base.ScriptObject.RunMethod("OnNewDetail", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunDetailDeletingEvent(DataRow row)
        {
            CashPurchaseDetailDeletingEventArgs args = new CashPurchaseDetailDeletingEventArgs(this, row);
            base.ScriptObject.RunMethod("OnDetailDeleting", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunDetailDeletedEvent()
        {
            CashPurchaseDetailDeletedEventArgs e = new CashPurchaseDetailDeletedEventArgs(this);
            base.ScriptObject.RunMethod("OnDetailDeleted", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            CashPurchaseNewItemPackageEventArgs e = new CashPurchaseNewItemPackageEventArgs(this, row, packageDetailRows);
            base.ScriptObject.RunMethod("OnNewItemPackage", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, ItemPackageMaintainanceDetail ipDetail)
        {
            CashPurchaseAssignNewItemPackageDetailEventArgs e = new CashPurchaseAssignNewItemPackageDetailEventArgs(this, packageMasterRow, new CashPurchasePackageDetailRecord(dbSetting, packageDetailRow), ipDetail);
            base.ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            CashPurchasePackageDetailColumnChangedEventArgs args = new CashPurchasePackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            base.ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Returns false when the BeforeNewDetail script sets Cancel, so the base can refuse to add
        /// the row.
        /// </summary>
        protected override bool RunBeforeNewDetailEvent()
        {
            CashPurchaseBeforeNewDetailEventArgs e = new CashPurchaseBeforeNewDetailEventArgs(this);
            base.ScriptObject.RunMethod("BeforeNewDetail", new Type[] { e.GetType() }, new object[] { e });
            return !e.Cancel;
        }

        /// <summary>
        /// Same cancel pattern as RunBeforeNewDetailEvent, for package detail rows.
        /// </summary>
        protected override bool RunBeforeNewPackageDetailEvent()
        {
            CashPurchaseBeforeNewPackageDetailEventArgs e = new CashPurchaseBeforeNewPackageDetailEventArgs(this);
            base.ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { e.GetType() }, new object[] { e });
            return !e.Cancel;
        }

        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            CashPurchaseNewPackageDetailEventArgs e = new CashPurchaseNewPackageDetailEventArgs(this, row, parentRow);
            base.ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            CashPurchasePackageDetailDeletingEventArgs args = new CashPurchasePackageDetailDeletingEventArgs(this, row, parentRow);
            base.ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunPackageDetailDeletedEvent()
        {
            CashPurchasePackageDetailDeletedEventArgs e = new CashPurchasePackageDetailDeletedEventArgs(this);
            base.ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// The transfer hooks differ only in how much source context they pass. Partial transfer
        /// and option 1 pass the source detail and master rows, option 2 passes only the master
        /// row, and option 3 passes just the source type.
        /// </summary>
        protected override void RunPartialTransferEvent(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            CashPurchasePartialTransferEventArgs e = new CashPurchasePartialTransferEventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            base.ScriptObject.RunMethod("OnPartialTransfer", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunFullTransferOption1Event(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            CashPurchaseFullTransferOption1EventArgs e = new CashPurchaseFullTransferOption1EventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            base.ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunFullTransferOption2Event(DataRow newRow, string fromDocType, DataRow fromMasterRow)
        {
            CashPurchaseFullTransferOption2EventArgs e = new CashPurchaseFullTransferOption2EventArgs(this, newRow, fromDocType, fromMasterRow);
            base.ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunFullTransferOption3Event(DataRow newRow, string fromDocType)
        {
            CashPurchaseFullTransferOption3EventArgs e = new CashPurchaseFullTransferOption3EventArgs(this, newRow, fromDocType);
            base.ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Returns the script's Handled flag, which tells the base whether the script dealt with
        /// the subtotal.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            CashPurchaseCalcSubTotalEventArgs e = new CashPurchaseCalcSubTotalEventArgs(this, row);
            base.ScriptObject.RunMethod("CalcSubTotal", new Type[] { e.GetType() }, new object[] { e });
            return e.Handled;
        }

        /// <summary>
        /// Runs the base save first, then the checks in order. Every failing check throws, so
        /// nothing reaches SaveData and the action stays unchanged. The payment is built only after
        /// the document-level checks pass.
        /// </summary>
        protected override void InternalSave()
        {
            base.InternalSave();
            // When duplicates are not allowed, a non-empty supplier DO number and invoice number
            // must each be unique per creditor among CP documents. The query excludes this DocKey
            // so that resaving a document never collides with itself. The message names the first
            // DocNo found.
            if (!myAllowDuplicateSupplierDocumentNumber)
            {
                if (SupplierDONo.ToString().Length > 0)
                {
                    object duplicateDONo = myCommand.DBSetting.ExecuteScalar("SELECT DocNo FROM CP WHERE DocKey<>? AND SupplierDONo=? AND CreditorCode=?", new object[] { DocKey, SupplierDONo.ToString(), CreditorCode.ToString() });
                    if (duplicateDONo != null)
                    {
                        throw new AppException(Localizer.GetString(CashPurchaseStringId.ErrorMessage_UnableSaveRecordDONo, new object[] { SupplierDONo.ToString(), duplicateDONo.ToString() }));
                    }
                }
                if (SupplierInvoiceNo.ToString().Length > 0)
                {
                    object duplicateInvoiceNo = myCommand.DBSetting.ExecuteScalar("SELECT DocNo FROM CP WHERE DocKey<>? AND SupplierInvoiceNo=? AND CreditorCode=?", new object[] { DocKey, SupplierInvoiceNo.ToString(), CreditorCode.ToString() });
                    if (duplicateInvoiceNo != null)
                    {
                        throw new AppException(Localizer.GetString(CashPurchaseStringId.ErrorMessage_UnableSaveRecordInvoiceNo, new object[] { SupplierInvoiceNo.ToString(), duplicateInvoiceNo.ToString() }));
                    }
                }
            }
            // Serial-number counts are checked only when the document posts to stock.
            if (PostToStock)
            {
                this.CheckSerialNumberQuantityNotMatch();
            }
            ItemPackageHelper.ValidateItemPackage(myCommand.DBSetting, base.DataTableDetail, base.DataTablePackageDetail, (DateTime)DocDate, false, false);
            // The creditor cannot change on a modified document that already has a payment. The
            // check compares the Original and Current row versions, so a new document is never
            // blocked here.
            if (myCommand.CheckCashPurchaseHasPayment(myDataSet, myCommand.DBSetting) && ((myRow.RowState == DataRowState.Modified) && (myRow["CreditorCode", DataRowVersion.Current].ToString() != myRow["CreditorCode", DataRowVersion.Original].ToString())))
            {
                throw new ChangeCreditorThatHasPaymentException();
            }
            // The over-transfer rows are split by source type by re-filtering one view. RQ and PO
            // each pass their registry permission as askConfirmation; GR always passes false. Any
            // refusal throws AbortException.
            DataTable overTransferTable = PartialTransferHelper.GetOverTransferTable(myCommand.DBSetting, base.DataTableDetail, base.MasterRow);
            if (overTransferTable != null)
            {
                DataView dv = overTransferTable.DefaultView;
                dv.RowFilter = string.Format("DocType = '{0}'", "RQ");
                if (dv.Count > 0)
                {
                    bool askConfirmation = myCommand.DBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromRQ());
                    if (!this.ShowOverTransferedQty(dv, askConfirmation))
                    {
                        throw new AbortException();
                    }
                }
                dv.RowFilter = string.Format("DocType = '{0}'", "PO");
                if (dv.Count > 0)
                {
                    bool askConfirmation = myCommand.DBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromPO());
                    if (!this.ShowOverTransferedQty(dv, askConfirmation))
                    {
                        throw new AbortException();
                    }
                }
                dv.RowFilter = string.Format("DocType = '{0}'", "GR");
                if ((dv.Count > 0) && !this.ShowOverTransferedQty(dv, false))
                {
                    throw new AbortException();
                }
            }
            // isInDataPeriod is true when DocDate falls on or after the fiscal year's actual data start
            // period; earlier documents cannot carry a second tax date.
            bool isInDataPeriod = ((DateTime)base.DocDate).CompareTo(myCommonCommand.FiscalYear.ActualDataStartPeriod.Date) >= 0;
            // Clears DocDate2 when DocDate falls before the data period or equals DocDate2. A
            // DocDate2 that is kept must not be later than DocDate; one two days after DocDate
            // throws.
            if (base.DocDate2.HasValue && (!isInDataPeriod || ((DateTime)base.DocDate).CompareTo((DateTime)base.DocDate2) == 0))
            {
                base.DocDate2 = DBNull.Value;
            }
            if (base.DocDate2.HasValue)
            {
                if (((DateTime)base.DocDate).CompareTo((DateTime)base.DocDate2) < 0)
                {
                    throw new AppException(Localizer.GetString(CommonStringId.ValidationMessage_InvalidMultiTaxDocDate, new object[] { myGeneralSetting.FormatDate((DateTime)base.DocDate2) }));
                }
            }
            // Because && binds tighter than ||, TaxDate is always cleared when the tax base
            // currency is not MYR, and otherwise only when it equals DocDate.
            if ((myCommonCommand.TaxBaseCurrencyCode != "MYR") || base.TaxDate.HasValue && ((DateTime)base.DocDate).CompareTo((DateTime)base.TaxDate) == 0)
            {
                base.TaxDate = DBNull.Value;
            }
            // Under MYR, a kept TaxDate earlier than DocDate throws. A TaxDate different from
            // DocDate also needs a non-empty GST TaxDate setting.
            if (myCommonCommand.TaxBaseCurrencyCode == "MYR")
            {
                if (base.TaxDate.HasValue)
                {
                    if (((DateTime)base.DocDate).CompareTo((DateTime)base.TaxDate) > 0)
                    {
                        throw new AppException(Localizer.GetString(CommonStringId.ValidationMessage_InvalidTaxDate, new object[] { myGeneralSetting.FormatDate((DateTime)base.TaxDate) }));
                    }
                    if ((((DateTime)base.DocDate).CompareTo((DateTime)base.TaxDate) != 0) && GSTSettingCommand.Create(myDBSetting).GetGSTSettingInString(GSTSettingName.TaxDate).Length == 0)
                    {
                        throw new AppException(Localizer.GetString(CommonStringId.ValidationMessage_InvalidTaxDateTaxPeriod, new object[0]));
                    }
                }
            }
            // A document in the local currency is forced to rate 1.
            if ((string) CurrencyCode == myGeneralSetting.LocalCurrencyCode && (decimal) CurrencyRate != 1M)
            {
                CurrencyRate = (DBDecimal) 1M;
            }
            // When the tax base currency is empty or local, the tax rate follows CurrencyRate
            // unless the registry allows a different GST rate.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                if (((decimal) ToTaxCurrencyRate) != (decimal) CurrencyRate && !myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
                {
                    ToTaxCurrencyRate = CurrencyRate;
                }
            }
            // Runs after the step above and overrides it. When the document currency already is
            // the tax currency, ToTaxCurrencyRate must be 1.
            if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0 && (string) CurrencyCode == myGeneralSetting.LocalCurrencyCode) || myCommonCommand.TaxBaseCurrencyCode == (string) CurrencyCode)
            {
                if (((decimal) ToTaxCurrencyRate) != 1M)
                {
                    ToTaxCurrencyRate = (DBDecimal) 1M;
                }
            }
            // Per valid row, Qty and FOCQty may not have opposite signs; zero passes on either
            // side, so 5 with -1 throws but 0 with -1 passes. Item rows need a Location. A row
            // with any FOC quantity gets a FOCDtlKey the first time only.
            foreach (DataRow detailRow in base.GetValidDetailRows())
            {
                decimal qty = CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]);
                decimal focQty = CYDETOR.Data.Convert.ToDecimal(detailRow["FOCQty"]);
                if ((qty > 0M && focQty < 0M) || (qty < 0M && focQty > 0M))
                {
                    throw new QtyAndFOCQtyMustHaveSameSignException();
                }
                if (detailRow["ItemCode"] != DBNull.Value && detailRow["Location"] == DBNull.Value)
                {
                    throw new LocationNotAllowDBNullException();
                }
                if ((focQty != 0M) && (detailRow["FOCDtlKey"] == DBNull.Value))
                {
                    detailRow["FOCDtlKey"] = myCommand.NewGlobalUniqueKey();
                }
            }
            // Checks normal rows that are not 'S', not part of a package and have a non-zero
            // SubTotal. Package detail rows are checked only when that first pass returns nothing.
            CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myCommand.DBSetting);
            DataRow[] rows = base.DataTableDetail.Select("DtlType <> 'S' AND PackageDocKey IS NULL AND SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
            DataRow[] abnormalAccountRows = gl.GetAbnormalAccountRows(rows, "AccNo");
            if ((abnormalAccountRows == null) || (abnormalAccountRows.Length == 0))
            {
                DataRow[] rowArray3 = base.DataTablePackageDetail.Select(" SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
                abnormalAccountRows = gl.GetAbnormalAccountRows(rowArray3, "AccNo");
            }
            // The handler sees the offending rows before the exception stops the save.
            if (abnormalAccountRows != null)
            {
                if (this.InvalidAccountNoEvent != null)
                {
                    this.InvalidAccountNoEvent(abnormalAccountRows);
                }
                throw new InvalidAccNoException();
            }
            // PaymentMode is cast to short for CreatePayment. If the payment window declines,
            // CreatePayment throws PaymentNotEnteredException.
            bool printReceipt = true;
            decimal changes = 0M;
            this.CreatePayment((short) this.PaymentMode, out printReceipt, out changes);
            // An overpayment blocks the save only when a handler exists and returns false; with no
            // handler it passes.
            if (myCommand.CheckPaymentOverPay(myDataSet, myAPPayment, myCommand.DBSetting) && ((this.ConfirmOverPaymentEvent != null) && !this.ConfirmOverPaymentEvent()))
            {
                throw new AbortException();
            }
            // A document that has already been transferred onward may not change creditor,
            // whatever its payment state.
            if (myRow.RowState == DataRowState.Modified && DocumentTransferHelper.IsCPTransfered(myCommand.DBSetting, DocKey) && myRow["CreditorCode"].ToString() != myRow["CreditorCode", DataRowVersion.Original].ToString())
            {
                throw new TransferedDocNotAllowToChangeCreditorException();
            }
            if (!InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail))
            {
                throw new TaxTypeNotConsistentBug();
            }
            // Credit control runs only when the command's flag enables it for cash purchases.
            if (myCommand.myCheckCreditControlInCashPurchase)
            {
                CheckCreditControl();
            }
            // BeginEdit and EndEdit group the audit writes into one edit of the master row.
            DataRow row = mydtMaster.Rows[0];
            row.BeginEdit();
            // LastModified and LastModifiedUserID are rewritten unless the keep flag is set, and
            // always for a new document. Created values are copied from them only when still
            // unset.
            if (!myKeepLastModifiedInfo || (myAction == Action.New))
            {
                row["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                row["LastModified"] = myDBSetting.GetServerTime();
            }
            if (CYDETOR.Data.Convert.ToDateTime(row["CreatedTimeStamp"]) == DateTime.MinValue)
            {
                row["CreatedTimeStamp"] = row["LastModified"];
            }
            if (row["CreatedUserID"].ToString().Length == 0)
            {
                row["CreatedUserID"] = row["LastModifiedUserID"];
            }
            // LastUpdate increases by one on every save, so 4 becomes 5.
            row["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(row["LastUpdate"]) + 1;
            row.EndEdit();
            // SaveData may replace myAPPayment through the ref. Switching to View only after it
            // returns means a failed save stays editable.
            myCommand.SaveData(this, ref myAPPayment);
            myAction = Action.View;
        }

        /// <summary>
        /// Needs a payment handler and a document that is not cancelled; otherwise both outputs
        /// stay false and 0. It reuses the loaded payment, else loads it by ReferPaymentDocKey,
        /// else creates a new one.
        /// </summary>
        public void CreatePayment(int mode, out bool printReceipt, out decimal changes)
        {
            printReceipt = false;
            changes = 0;
            if ((this.OpenCashPurchasePaymentEvent != null) && !base.Cancelled)
            {
                this.myAPPaymentAccess = APPaymentDataAccess.Create(this.myDBSetting);
                if (this.myAPPayment == null)
                {
                    try
                    {
                        if (base.DataTableMaster.Rows[0]["ReferPaymentDocKey"] != DBNull.Value)
                        {
                            this.myAPPayment = this.myAPPaymentAccess.GetAPPayment(this.ReferPaymentDocKey);
                        }
                    }
                    catch
                    {
                    }
                    if (this.myAPPayment == null)
                    {
                        this.myAPPayment = this.myAPPaymentAccess.NewAPPayment();
                    }
                }
                // The header fields are copied on every call, so the payment follows the
                // document's current date, creditor, currency and note, tagged with SourceType
                // "PI".
                this.myAPPayment.DocDate = (DateTime)DocDate;
                this.myAPPayment.CreditorCode = (string)CreditorCode;
                this.myAPPayment.CurrencyCode = (string)CurrencyCode;
                this.myAPPayment.Note = (string)Note;
                this.myAPPayment.SourceKey = DocKey;
                this.myAPPayment.SourceType = "PI";
                // Only an accepted payment window links the payment back through
                // ReferPaymentDocKey; a declined one throws and stops InternalSave.
                if (this.OpenCashPurchasePaymentEvent(this.myAPPayment, mode, out printReceipt, out changes))
                {
                    this.ReferPaymentDocKey = this.myAPPayment.DocKey;
                }
                else
                {
                    throw new PaymentNotEnteredException();
                }
            }
        }

        /// <summary>
        /// Returns true when no handler is attached, so with no UI the over-transfer is accepted.
        /// </summary>
        private bool ShowOverTransferedQty(DataView dv, bool askConfirmation)
        {
            return ((this.ConfirmOverTransferedQtyEvent == null) || this.ConfirmOverTransferedQtyEvent(myDBSetting, dv, askConfirmation));
        }

        /// <summary>
        /// Returns true when no handler is attached. The handler may clear myIsShowChangeWarning
        /// through the ref.
        /// </summary>
        private bool ConfirmChange(DataRow detailRow, string fieldName)
        {
            return ((this.ConfirmChangeEvent == null) || this.ConfirmChangeEvent(detailRow, ref this.myIsShowChangeWarning, fieldName));
        }

        /// <summary>
        /// Creates the audit table in myDataSet on first use, so repeated calls append to the same
        /// table.
        /// </summary>
        private DataTable GetChangeUnitPriceAuditTable()
        {
            if (!myDataSet.Tables.Contains("ChangeUnitPriceAudit"))
            {
                DataTable table = new DataTable("ChangeUnitPriceAudit");
                table.Columns.Add("Dtlkey", typeof(long));
                table.Columns.Add("Description", typeof(string));
                myDataSet.Tables.Add(table);
                return table;
            }
            return myDataSet.Tables["ChangeUnitPriceAudit"];
        }

        /// <summary>
        /// Refreshes the account numbers on the detail rows through the base.
        /// </summary>
        public void RefreshAccNo()
        {
            base.InternalRefreshAccountNo();
        }

        /// <summary>
        /// When the transferred row belongs to an item package, its package details are transferred
        /// too, from the source detail key to the new detail key.
        /// </summary>
        private CashPurchasePartialTransferDetail InternalAddPartialTransferDetail(int seq, string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            DataRow row = base.InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);
            CashPurchasePartialTransferDetail r = CashPurchasePartialTransferDetail.Create(mydtMaster, row, this.myCommand.DBSetting, transferMaster);
            if (row["PackageDocKey"] != DBNull.Value)
            {
                TransferFrom from = TransferHelper.DocumentTypeToTransferFrom(fromDocType);
                base.PerformItemPackageTransfer(from, r.FromDocDtlKey, r.DtlKey, true, true);
            }
            return r;
        }

        /// <summary>
        /// Inserts a package detail row under dtlKey before position index.
        /// </summary>
        public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index)
        {
            return base.InternalInsertPackageDetailBefore(dtlKey, index);
        }

        /// <summary>
        /// Inserts a normal detail row before position index. Returns null when the base creates
        /// nothing.
        /// </summary>
        public CashPurchaseDetail InsertDetailBefore(int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertNormalDetailBefore(index);
            if (record == null)
            {
                return null;
            }
            return new CashPurchaseDetail(record.DataRow, this);
        }

        /// <summary>
        /// Setting this replaces the payment that CreatePayment fills and that SaveData stores.
        /// </summary>
        public APPaymentEntity APPayment
        {
            get
            {
                return this.myAPPayment;
            }
            set
            {
                this.myAPPayment = value;
            }
        }

        public DBInt16 PaymentMode
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBInt16(this.myRow["PaymentMode"]);
            }
            set
            {
                this.myRow["PaymentMode"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Maps modes 1 to 4 to fixed English labels; any other value gives an empty string.
        /// </summary>
        public string PaymentModeDescription
        {
            get
            {
                short paymentMode = CYDETOR.Data.Convert.ToInt16(this.myRow["PaymentMode"]);
                if (paymentMode == 1)
                {
                    return "Cash Payment";
                }
                if (paymentMode == 2)
                {
                    return "Credit Card Payment";
                }
                if (paymentMode == 3)
                {
                    return "Multi-Payment";
                }
                if (paymentMode == 4)
                {
                    return "Credit Sales";
                }
                return "";
            }
        }

        /// <summary>
        /// Values are rounded to currency precision on write, so reads return the rounded amount.
        /// </summary>
        public DBDecimal CashPayment
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["CashPayment"]);
            }
            set
            {
                this.myRow["CashPayment"] = this.myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        public DBString CCApprovalCode
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["CCApprovalCode"]);
            }
            set
            {
                this.myRow["CCApprovalCode"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Stored as a text flag. InternalSave checks serial numbers only when this is true.
        /// </summary>
        public bool PostToStock
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["PostToStock"]);
            }
            set
            {
                myRow["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }

        public bool PostToGL
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["PostToGL"]);
            }
            set
            {
                myRow["PostToGL"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }

        /// <summary>
        /// Read-only here. The constructor loads the AP invoice journal references only when it is
        /// positive.
        /// </summary>
        public long ReferDocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRow["ReferDocKey"]);
            }
        }

        public long CSGNDocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRow["CSGNDocKey"]);
            }
        }

        public DBString SupplierInvoiceNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["SupplierInvoiceNo"]);
            }
            set
            {
                myRow["SupplierInvoiceNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public DBString SupplierDONo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["SupplierDONo"]);
            }
            set
            {
                myRow["SupplierDONo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Asks the purchase helper whether the current master row has a payment recorded.
        /// </summary>
        public bool HasPayment()
        {
            return PurchaseCommonFunction.IsPurchaseInvoiceHasPayment(this.myCommand.DBSetting, base.MasterRow);
        }

        /// <summary>
        /// CreatePayment sets this after the payment window accepts.
        /// </summary>
        public long ReferPaymentDocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(this.myRow["ReferPaymentDocKey"]);
            }
            set
            {
                this.myRow["ReferPaymentDocKey"] = value;
            }
        }

        /// <summary>
        /// Stored as a text flag through BooleanToText, like PostToStock and PostToGL.
        /// </summary>
        public bool CalcDiscountOnUnitPrice
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]);
            }
            set
            {
                myRow["CalcDiscountOnUnitPrice"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }

        public bool IsCancelAPPayment
        {
            get
            {
                return this.myIsCancelAPPayment;
            }
            set
            {
                this.myIsCancelAPPayment = value;
            }
        }

        /// <summary>
        /// Queries the database on every read; nothing is cached.
        /// </summary>
        public override bool IsTransfered
        {
            get
            {
                return DocumentTransferHelper.IsCPTransfered(this.myCommand.DBSetting, base.DocKey);
            }
        }

        /// <summary>
        /// These journal reference properties only read and write the fields the constructor
        /// filled, so a caller can override the values taken from the invoice.
        /// </summary>
        public string ReferATMSJEDocNo
        {
            get
            {
                return this.myReferATMSJEDocNo;
            }
            set
            {
                this.myReferATMSJEDocNo = value;
            }
        }

        public string ReferATMSJEIsNonTaxableSupply
        {
            get
            {
                return this.myReferATMSJEIsNonTaxableSupply;
            }
            set
            {
                this.myReferATMSJEIsNonTaxableSupply = value;
            }
        }

        public string ATMSJEDocNoFormat
        {
            get
            {
                return this.myATMSJEDocNoFormat;
            }
            set
            {
                this.myATMSJEDocNoFormat = value;
            }
        }

        public string ReferISJEDocNo
        {
            get
            {
                return this.myReferISJEDocNo;
            }
            set
            {
                this.myReferISJEDocNo = value;
            }
        }

        public string ReferISJEIsNonTaxableSupply
        {
            get
            {
                return this.myReferISJEIsNonTaxableSupply;
            }
            set
            {
                this.myReferISJEIsNonTaxableSupply = value;
            }
        }

        public string ISJEDocNoFormat
        {
            get
            {
                return this.myISJEDocNoFormat;
            }
            set
            {
                this.myISJEDocNoFormat = value;
            }
        }

        public string ReferCAJEDocNo
        {
            get
            {
                return this.myReferCAJEDocNo;
            }
            set
            {
                this.myReferCAJEDocNo = value;
            }
        }

        /// <summary>
        /// Exposes the creating command; it is null after Dispose.
        /// </summary>
        public CashPurchaseCommand CashPurchaseCommand
        {
            get
            {
                return this.myCommand;
            }
        }
    }
}
