/*
 * Holds one purchase invoice as a DataSet of master, detail and package detail tables, adding
 * purchase-specific rules on top of the shared stock document base. The constructor makes sure a
 * DutyRate detail column exists, reads the purchase and discount account settings, and loads a
 * linked AP payment and AP invoice reference fields when the master row points to them.
 * InternalSave runs a long chain of checks and normalisations on master and detail rows, stamps
 * audit fields, then passes the document and any pending payment to the command's SaveData. A UI
 * joins in through events for confirmations and for opening a payment window. Scripting hooks
 * forward each data change to a script object by method name.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.DefaultAccount;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    /// <summary>
    /// Master columns are reached through myRow and mydtMaster.Rows[0]. Detail columns are reached
    /// through mydtDetail, DataTableDetail and DataTablePackageDetail.
    /// </summary>
    public class PurchaseInvoice : PurchaseWithStockDocument, IImportExport
    {
        /// <summary>
        /// Raised by InternalSave with the rows whose account numbers are rejected, just before
        /// InvalidAccNoException is thrown. The save fails whether or not a handler is attached.
        /// </summary>
        public event InvalidAccountNoEventHandler InvalidAccountNoEvent;
        /// <summary>
        /// Used by ConfirmChange, which passes myIsShowChangeWarning by reference so the handler
        /// can turn off later warnings. With no handler, every change is accepted.
        /// </summary>
        public event ConfirmChangeEventHandler ConfirmChangeEvent;
        /// <summary>
        /// Consulted once per source type during InternalSave. A handler returning false aborts the
        /// save, and with no handler the over-transfer is accepted.
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;
        /// <summary>
        /// Asked only when CheckPaymentOverPay reports an over payment. A false answer aborts the
        /// save, and with no handler the save goes on.
        /// </summary>
        public event ConfirmOverPaymentEventHandler ConfirmOverPaymentEvent;
        /// <summary>
        /// InternalDoPayment does nothing unless this is subscribed. A true return links the
        /// payment's DocKey into ReferPaymentDocKey.
        /// </summary>
        public event OpenPurchasePaymentWindowDelegate OpenPurchaseInvoicePaymentEvent;

        private PurchaseInvoiceCommand myCommand;
        /// <summary>
        /// Read once from the registry in the constructor. It is not refreshed if the setting
        /// changes later.
        /// </summary>
        private string myPurchaseAccountID;
        private string myDiscountID;
        /// <summary>
        /// Created again on every InternalDoPayment call.
        /// </summary>
        private APPaymentDataAccess myAPPaymentAccess;
        /// <summary>
        /// Either loaded in the constructor or built by InternalDoPayment. It is passed by
        /// reference to SaveData, so the command may replace it while saving.
        /// </summary>
        private APPaymentEntity myAPPayment;
        /// <summary>
        /// Starts true. A ConfirmChange handler can clear it through the ref argument to stop
        /// repeated warnings.
        /// </summary>
        private bool myIsShowChangeWarning = true;

        private decimal[] myFootersOrigAmount = new decimal[3];

        private DBString myDetailDiscount = new DBString(DBNull.Value);

        /// <summary>
        /// Passes "PI" as the document type to the base. The master table is expected to hold its
        /// row at index 0, since the constructor reads Rows[0] and CreditorCode.
        /// </summary>
        internal PurchaseInvoice(PurchaseInvoiceCommand command, DataSet ds, Action aAction)
            : base("PI", command, ds, aAction)
        {
            this.myCommand = command;
            // This name identifies the function when a period lock exception is raised.
            this.myFunctionNameForPeriodLockException = "PurchaseInvoice";

            // The column is added only when missing, because adding a second column named DutyRate
            // makes DataColumnCollection.Add throw DuplicateNameException.
            if (!this.mydtDetail.Columns.Contains("DutyRate"))
            {
                DataColumn column = new DataColumn("DutyRate", System.Type.GetType("System.Decimal"));
                this.mydtDetail.Columns.Add(column);
            }

            this.myPurchaseAccountID = this.myDBReg.GetString(new PurchaseAccountID());
            this.myDiscountID = this.myDBReg.GetString(new PurchaseDiscountAccountID());

            // The empty catch swallows any failure here, which leaves myAPPayment null without
            // stopping construction. InternalDoPayment tries the same lookup again later.
            try
            {
                if (this.DataTableMaster.Rows[0]["ReferPaymentDocKey"] != DBNull.Value)
                {
                    APPaymentDataAccess dataAccess = APPaymentDataAccess.Create(myCommand.DBSetting);
                    this.myAPPayment = dataAccess.GetAPPayment(this.ReferPaymentDocKey);
                }
            }
            catch { }


            try
            {
                // Runs only when ReferDocKey is set and positive. It copies the AP invoice's
                // journal reference numbers, non-taxable flags and number formats. Any exception
                // in this block, including a missing AP invoice, leaves those fields at their
                // defaults: empty strings and "T".
                if (this.DataTableMaster.Rows[0]["ReferDocKey"] != DBNull.Value && this.ReferDocKey > 0)
                {
                    ARAP.APInvoice.APInvoiceDataAccess dataaccess = ARAP.APInvoice.APInvoiceDataAccess.Create(myCommand.DBSetting);
                    ARAP.APInvoice.APInvoiceEntity apinvoice = null;
                    try
                    {
                        apinvoice = dataaccess.GetAPInvoice(this.ReferDocKey);
                    }
                    catch (ARAP.APInvoice.Exceptions.APInvoiceRecordNotFoundException)
                    {
                        apinvoice = null;
                    }
                    this.myReferATMSJEDocNo = apinvoice.ReferATMSJEDocNo;
                    this.myReferATMSJEIsNonTaxableSupply = apinvoice.ReferATMSJEIsNonTaxableSupply;
                    this.myATMSJEDocNoFormat = apinvoice.ATMSJEDocNoFormat;

                    this.myReferISJEDocNo = apinvoice.ReferISJEDocNo;
                    this.myReferISJEIsNonTaxableSupply = apinvoice.ReferISJEIsNonTaxableSupply;
                    this.myISJEDocNoFormat = apinvoice.ISJEDocNoFormat;

                    this.myReferCAJEDocNo = apinvoice.ReferCAJEDocNo;
                }
            }
            catch { }

            // The posting group is looked up from the creditor code at construction time only. A
            // creditor changed afterwards does not refresh it here.
            this.myPostingGroup = InvoicingHelper.GetPostingGroup(this.CreditorCode, this.myCommand.DBSetting, true);
        }

        /// <summary>
        /// Drops the command reference only on an explicit dispose, then lets the base release its
        /// own resources. After that, PurchaseInvoiceCommand returns null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.myCommand = null;
            }

            base.Dispose(disposing);
        }

        private PostingGroup myPostingGroup;

        public PurchaseInvoiceCommand PurchaseInvoiceCommand
        {
            get
            {
                return this.myCommand;
            }
        }

        public APPaymentEntity APPayment
        {
            get { return this.myAPPayment; }
        }

        /// <summary>
        /// Queries the database on every read rather than caching the answer, so it reflects
        /// transfers made since the document was loaded.
        /// </summary>
        public override bool IsTransfered
        {
            get
            {
                return DocumentTransferHelper.IsPITransfered(this.myCommand.DBSetting, this.DocKey);
            }
        }

        /// <summary>
        /// The ATMSJE, ISJE and CAJE reference fields below start empty, or "T" for the non-taxable
        /// flags. The constructor fills them from the referred AP invoice, and callers may
        /// overwrite them.
        /// </summary>
        private string myReferATMSJEDocNo = string.Empty;
        public string ReferATMSJEDocNo
        {
            get { return this.myReferATMSJEDocNo; }
            set { this.myReferATMSJEDocNo = value; }
        }

        private string myReferATMSJEIsNonTaxableSupply = "T";
        public string ReferATMSJEIsNonTaxableSupply
        {
            get { return this.myReferATMSJEIsNonTaxableSupply; }
            set { this.myReferATMSJEIsNonTaxableSupply = value; }
        }

        private string myATMSJEDocNoFormat = string.Empty;
        public string ATMSJEDocNoFormat
        {
            get { return this.myATMSJEDocNoFormat; }
            set { this.myATMSJEDocNoFormat = value; }
        }

        private string myReferISJEDocNo = string.Empty;
        public string ReferISJEDocNo
        {
            get { return this.myReferISJEDocNo; }
            set { this.myReferISJEDocNo = value; }
        }

        private string myReferISJEIsNonTaxableSupply = "T";
        public string ReferISJEIsNonTaxableSupply
        {
            get { return this.myReferISJEIsNonTaxableSupply; }
            set { this.myReferISJEIsNonTaxableSupply = value; }
        }

        private string myISJEDocNoFormat = string.Empty;
        public string ISJEDocNoFormat
        {
            get { return this.myISJEDocNoFormat; }
            set { this.myISJEDocNoFormat = value; }
        }

        private string myReferCAJEDocNo = string.Empty;
        public string ReferCAJEDocNo
        {
            get { return this.myReferCAJEDocNo; }
            set { this.myReferCAJEDocNo = value; }
        }

        /// <summary>
        /// Runs the base save first, then validates in a fixed order. Any exception aborts before
        /// audit stamping and SaveData, so nothing reaches the command and myAction stays
        /// unchanged. Dates, currency rates and FOCDtlKey values are normalised in place along the
        /// way, so they change even when a later check rejects the save.
        /// </summary>
        protected override void InternalSave()
        {
            base.InternalSave();

            // Runs only when duplicates are forbidden. Each query looks for another PI of the same
            // creditor (DocKey<>? excludes this one) with the same supplier number and reports the
            // DocNo it finds. Empty supplier numbers are never checked.
            if (!this.myAllowDuplicateSupplierDocumentNumber)
            {
                if (this.SupplierDONo.ToString().Length > 0)
                {
                    object result = this.myCommand.DBSetting.ExecuteScalar("SELECT DocNo FROM PI WHERE DocKey<>? AND SupplierDONo=? AND CreditorCode=?",
                        this.DocKey,
                        this.SupplierDONo.ToString(),
                        this.CreditorCode.ToString());

                    if (result != null)
                        throw new AppException(Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_SupplierDONo, SupplierDONo.ToString(),
                            result.ToString()));
                }

                if (this.SupplierInvoiceNo.ToString().Length > 0)
                {
                    object result = this.myCommand.DBSetting.ExecuteScalar("SELECT DocNo FROM PI WHERE DocKey<>? AND SupplierInvoiceNo=? AND CreditorCode=?",
                        this.DocKey,
                        this.SupplierInvoiceNo.ToString(),
                        this.CreditorCode.ToString());

                    if (result != null)
                        throw new AppException(Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_SupplierInvoiceNo, this.SupplierInvoiceNo.ToString(),
                            result.ToString()));
                }
            }
            CommonFunction.CheckIsQtyLessThanTransfered(this.mydtDetail);

            // Serial number quantities are checked only for documents that post to stock.
            if (this.PostToStock) this.CheckSerialNumberQuantityNotMatch();
            // Item packages are validated against DocDate, which is cast directly and so must hold
            // a date.
            CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.ValidateItemPackage(myCommand.DBSetting, this.DataTableDetail, this.DataTablePackageDetail, (DateTime)this.DocDate, false, true);
            // An existing invoice that already has a payment may not move to another creditor.
            // This is detected by comparing the string forms of the current and original
            // CreditorCode.
            if ((this.myCommand.CheckPurchaseInvoiceHasPayment(myDataSet, myCommand.DBSetting)) &&
                myRow.RowState == DataRowState.Modified &&
                myRow["CreditorCode", DataRowVersion.Current].ToString() != myRow["CreditorCode", DataRowVersion.Original].ToString()) {

                throw new ChangeCreditorThatHasPaymentException();
            }

            // Over-transferred rows are checked per source type in the order RQ, PO, GR, reusing
            // one DefaultView with a new RowFilter each time. For RQ and PO, a registry setting
            // decides the askConfirmation flag. GR always passes false. A false answer throws
            // AbortException.
            DataTable dt = PartialTransferHelper.GetOverTransferTable(myCommand.DBSetting, this.DataTableDetail, this.MasterRow);

            if (dt != null) {
                dt.DefaultView.RowFilter = string.Format("DocType = '{0}'", "RQ");

                if (dt.DefaultView.Count > 0) {

                    bool allowOverTransfer = myCommand.DBReg.GetBoolean(new AllowOverTransferOfQtyFromRQ());

                    if (!ShowOverTransferedQty(dt.DefaultView, allowOverTransfer)) {
                        throw new CYDETOR.TelroNex.ContextException.AbortException();
                    }
                }

                dt.DefaultView.RowFilter = string.Format("DocType = '{0}'", "PO");

                if (dt.DefaultView.Count > 0) {

                    bool allowOverTransfer = myCommand.DBReg.GetBoolean(new AllowOverTransferOfQtyFromPO());

                    if (!ShowOverTransferedQty(dt.DefaultView, allowOverTransfer)) {
                        throw new CYDETOR.TelroNex.ContextException.AbortException();
                    }
                }

                dt.DefaultView.RowFilter = string.Format("DocType = '{0}'", "GR");

                if (dt.DefaultView.Count > 0) {
                    //GR cannot edit AllowOverTransferOfQty
                    if (!ShowOverTransferedQty(dt.DefaultView, false)) {
                        throw new CYDETOR.TelroNex.ContextException.AbortException();
                    }
                }
            }

            bool isActualDataPeriod;

            // True when DocDate falls on or after the fiscal year's actual data start date. Only
            // the Date part of that start is compared.
            isActualDataPeriod = ((DateTime)this.DocDate).CompareTo(myCommonCommand.FiscalYear.ActualDataStartPeriod.Date) >= 0;

            // DocDate2 is dropped before the actual data period or when it equals DocDate, so any
            // DocDate2 that survives differs from DocDate.
            if (this.DocDate2.HasValue)
            {
                if (!isActualDataPeriod || ((DateTime)this.DocDate).CompareTo((DateTime)this.DocDate2) == 0)
                    this.DocDate2 = DBNull.Value;
            }

            // A surviving DocDate2 must not be later than DocDate. With DocDate on the 10th, a
            // DocDate2 on the 12th throws, while one on the 8th is kept.
            if (this.DocDate2.HasValue)
            {
                if (((DateTime)this.DocDate).CompareTo((DateTime)this.DocDate2) < 0)
                {
                    throw new AppException(Localizer.GetString(CommonStringId.ErrorMessage_DocDate2MustSameOrBeforeThatDocDate, myGeneralSetting.FormatDate((DateTime)this.DocDate2)));
                }
            }

            // TaxDate is kept only when the tax base currency is "MYR". It is also cleared when it
            // equals DocDate, so a stored TaxDate always differs from DocDate.
            if (this.myCommonCommand.TaxBaseCurrencyCode != "MYR") {
                this.TaxDate = DBNull.Value;
            }

            if (this.TaxDate.HasValue && ((DateTime)this.DocDate).CompareTo((DateTime)this.TaxDate) == 0) {
                this.TaxDate = DBNull.Value;
            }

            if (this.myCommonCommand.TaxBaseCurrencyCode == "MYR") {

                if (this.TaxDate.HasValue)
                {

                    // TaxDate may not be earlier than DocDate. With DocDate on the 10th, a TaxDate
                    // on the 9th throws and one on the 11th passes to the next check.
                    if (((DateTime)this.DocDate).CompareTo((DateTime)this.TaxDate) > 0)
                    {
                        throw new AppException(Localizer.GetString(CommonStringId.ErrorMessage_TaxDateMustSameOrAfterThatDocDate, myGeneralSetting.FormatDate((DateTime)this.TaxDate)));
                    }

                    // A TaxDate that differs from DocDate also needs the TaxDateToGSTRegistry GST
                    // setting to be filled in.
                    if (((DateTime)this.DocDate).CompareTo((DateTime)this.TaxDate) != 0 && GL.GSTSetting.GSTSettingCommand.Create(this.myDBSetting).GetGSTSettingInString(GL.GSTSetting.GSTSettingName.TaxDateToGSTRegistry).Length == 0)
                    {
                        throw new AppException(Localizer.GetString(CommonStringId.ErrorMessage_TaxDateNotAllowedBecauseNoTaxRegistrationDateSet));
                    }
                }
            }
            // A document in the local currency always carries rate 1, whatever was entered.
            if (this.CurrencyCode == this.myGeneralSetting.LocalCurrencyCode && this.CurrencyRate != 1)
            {
                this.CurrencyRate = 1;
            }

            // When there is no tax base currency, or it is the local currency, ToTaxCurrencyRate
            // follows CurrencyRate unless AllowDifferentGSTCurrencyRate permits a different value.
            if ((this.myCommonCommand.TaxBaseCurrencyCode.Length == 0) || (this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode))
            {
                if ((this.ToTaxCurrencyRate != this.CurrencyRate) && (!this.myDBReg.GetBoolean(new AllowDifferentGSTCurrencyRate())))
                {
                    this.ToTaxCurrencyRate = this.CurrencyRate;
                }
            }

            // Runs after the previous block and overrides it. When the document currency is the
            // tax base currency (or there is no tax base and the document is in local currency),
            // ToTaxCurrencyRate becomes 1. For example, with tax base and local currency both MYR,
            // a USD document at 4.2 gets ToTaxCurrencyRate 4.2, and a MYR document gets 1.
            if (((this.myCommonCommand.TaxBaseCurrencyCode.Length == 0) && (this.CurrencyCode == this.myGeneralSetting.LocalCurrencyCode)) || (this.myCommonCommand.TaxBaseCurrencyCode == this.CurrencyCode))
            {
                if (this.ToTaxCurrencyRate != 1)
                {
                    this.ToTaxCurrencyRate = 1;
                }
            }

            // For each valid detail row, Qty and FOCQty must not have opposite signs, though zero
            // on either side passes. Qty 5 with FOCQty 0 is fine, and Qty 5 with FOCQty -1 throws.
            // An item row must name a location.
            foreach (DataRow row in this.GetValidDetailRows())
            {
                decimal d = Convert.ToDecimal(row["Qty"]);
                decimal d2 = Convert.ToDecimal(row["FOCQty"]);

                if (((d > 0M) && (d2 < 0M)) || ((d < 0M) && (d2 > 0M)))
                {
                    throw new QtyAndFOCQtyMustHaveSameSignException();
                }

                if (row["ItemCode"] != DBNull.Value && row["Location"] == DBNull.Value)
                    throw new LocationNotAllowDBNullException();

                // A row with a free quantity gets a new FOCDtlKey only if it has none yet, so the
                // key stays stable across saves.
                if (d2 != 0)
                {
                    if (row["FOCDtlKey"] == DBNull.Value)
                        row["FOCDtlKey"] = this.myCommand.NewGlobalUniqueKey();
                }
            }

            //---- start chk invalid acctno
            GL.GL g1 = GL.GL.Create(myCommand.DBSetting);
            // Account numbers are checked on non-'S' detail rows outside packages that have a
            // non-zero SubTotal. Package detail rows are checked only when the detail rows report
            // nothing.
            DataRow[] drs = this.DataTableDetail.Select("DtlType <> 'S' AND PackageDocKey IS NULL AND SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
            DataRow[] invalidDrs = g1.GetAbnormalAccountRows(drs, "AccNo");
            if (invalidDrs == null || invalidDrs.Length == 0)
            {
                var DRPs = this.DataTablePackageDetail.Select(" SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
                invalidDrs = g1.GetAbnormalAccountRows(DRPs, "AccNo");
            }
            // Rows reported as invalid are handed to InvalidAccountNoEvent so a UI can show them,
            // and then the save is rejected.
            if (invalidDrs != null)
            {
                if (this.InvalidAccountNoEvent != null)
                {
                    this.InvalidAccountNoEvent.Invoke(invalidDrs);
                }

                throw new InvalidAccNoException();
            }
            //---- end chk invalid acctno

            if (myRow.RowState == DataRowState.Modified)
            {
                // A document that has been transferred on may not change creditor. This check
                // queries the database.
                if (DocumentTransferHelper.IsPITransfered(myCommand.DBSetting, this.DocKey))
                {
                    if (myRow["CreditorCode"].ToString() != myRow["CreditorCode", DataRowVersion.Original].ToString())
                    {
                        throw new TransferedDocNotAllowToChangeCreditorException();
                    }
                }
            }

            // Discount lines in the detail and package tables must use consistent tax types, or
            // the save stops with TaxTypeNotConsistentBug.
            if (!InvoicingHelper.CheckIsValueDiscountTaxType(this.mydtDetail, this.mydtPackageDetail))
                throw new TaxTypeNotConsistentBug();

            this.CheckCreditControl();

            if (this.myCommand.CheckPaymentOverPay(myDataSet, myAPPayment, myCommand.DBSetting))
            {
                // Confirmation on over payment
                if (this.ConfirmOverPaymentEvent != null)
                {
                    if (!this.ConfirmOverPaymentEvent.Invoke())
                    {
                        throw new CYDETOR.TelroNex.ContextException.AbortException();
                    }
                }
            }

            // Audit fields are stamped only after every check has passed. BeginEdit and EndEdit
            // group these edits into one row change.
            DataRow masterRow = this.mydtMaster.Rows[0];

            masterRow.BeginEdit();
            // On add, or when last-modified info is not being kept, the login user and the server
            // time are recorded.
            if (!this.myKeepLastModifiedInfo || this.myAction == Action.Add)
            {
                masterRow["LastModifiedUserID"] = this.myUserAuthentication.LoginUserID;
                masterRow["LastModified"] = this.myDBSetting.GetServerTime();
            }

            // A missing creation stamp or creator falls back to the last-modified values just set,
            // so a new document's creation and modification info match.
            if (Convert.ToDateTime(masterRow["CreatedTimeStamp"]) == DateTime.MinValue)
            {
                masterRow["CreatedTimeStamp"] = masterRow["LastModified"];
            }

            if (masterRow["CreatedUserID"].ToString().Length == 0)
            {
                masterRow["CreatedUserID"] = masterRow["LastModifiedUserID"];
            }

            // Counts saves, for example 3 becomes 4.
            masterRow["LastUpdate"] = Convert.ToInt32(masterRow["LastUpdate"]) + 1;
            masterRow.EndEdit();

            // Saves the document and the pending payment together. The payment is passed by
            // reference, so it may come back replaced.
            this.myCommand.SaveData(this, ref myAPPayment);

            this.myAction = Action.View;
        }

        /// <summary>
        /// Only the part of the payment not yet saved counts. A new payment counts in full. A
        /// modified one counts the rounded current amount minus the rounded original, so 100.00
        /// changed to 150.00 gives 50.00. No payment, or an unchanged row, gives 0.
        /// </summary>
        protected override decimal GetCreditControlPaymentAmount()
        {
            decimal paymentAmount = 0;

            if (this.myAPPayment != null)
            {
                DataTable apPaymentTable = this.myAPPayment.APPaymentTable;

                if (apPaymentTable.Rows[0].RowState == DataRowState.Added)
                {
                    paymentAmount += Convert.ToDecimal(apPaymentTable.Rows[0]["PaymentAmt"]);
                }
                else if (apPaymentTable.Rows[0].RowState == DataRowState.Modified)
                {
                    if (!(decimal.Equals(this.myDecimalSetting.RoundCurrency(apPaymentTable.Rows[0]["PaymentAmt", DataRowVersion.Current]),
                        this.myDecimalSetting.RoundCurrency(apPaymentTable.Rows[0]["PaymentAmt", DataRowVersion.Original]))))
                    {
                        paymentAmount += this.myDecimalSetting.RoundCurrency(apPaymentTable.Rows[0]["PaymentAmt", DataRowVersion.Current]) -
                            this.myDecimalSetting.RoundCurrency(apPaymentTable.Rows[0]["PaymentAmt", DataRowVersion.Original]);
                    }
                }
            }

            return paymentAmount;
        }

        /// <summary>
        /// The master account may change only when the base allows it and no payment is recorded
        /// against the invoice.
        /// </summary>
        public override bool CanChangeMasterAccountNo()
        {
            if (base.CanChangeMasterAccountNo())
            {
                if(this.HasPayment())
                {
                    return false;
                }

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// With no handler attached, this returns true, so an over-transfer is accepted silently.
        /// </summary>
        private bool ShowOverTransferedQty(DataView dv, bool askConfirmation)
        {
            if (this.ConfirmOverTransferedQtyEvent != null)
            {
                return this.ConfirmOverTransferedQtyEvent.Invoke(myDBSetting, dv, askConfirmation);
            }

            return true;
        }

        /// <summary>
        /// Asks the database each time using the current master row.
        /// </summary>
        public bool HasPayment()
        {
            return PurchaseCommonFunction.IsPurchaseInvoiceHasPayment(this.myCommand.DBSetting, this.MasterRow);
        }
        /// <summary>
        /// With no handler, this returns true. Otherwise the handler decides and may clear
        /// myIsShowChangeWarning.
        /// </summary>
        private bool ConfirmChange(DataRow detailRow, string fieldName)
        {
            if (this.ConfirmChangeEvent == null)
                return true;
            else
                return this.ConfirmChangeEvent.Invoke(detailRow, ref this.myIsShowChangeWarning, fieldName);
        }

        /// <summary>
        /// Like the other detail helpers below, this wraps the base's new row in a
        /// PurchaseInvoiceDetail and returns null whenever the base returns no record.
        /// </summary>
        public PurchaseInvoiceDetail AddDetail()
        {
            InvoicingCommonDetailRecord record = base.InternalAddNormalDetail();

            if (record == null) return null;

            return new PurchaseInvoiceDetail(record.DataRow, this);
        }

        public PurchaseInvoiceDetail AddSubTotalDetail(int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertSubTotalDetailBefore(index);

            if (record == null) return null;

            return new PurchaseInvoiceDetail(record.DataRow, this);
        }

        public PurchaseInvoiceDetail InsertDetailBefore(int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertNormalDetailBefore(index);

            if (record == null) return null;

            return new PurchaseInvoiceDetail(record.DataRow, this);
        }

        public PurchaseInvoiceDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);

            if (record == null) return null;

            return new PurchaseInvoiceDetail(record.DataRow, this);
        }

        public PurchaseInvoiceDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);

            if (record == null) return null;

            return new PurchaseInvoiceDetail(record.DataRow, this);
        }

        public PurchaseInvoiceDetail EditDetail(long dtlKey)
        {
            InvoicingCommonDetailRecord record = base.InternalEditDetail(dtlKey);

            if (record == null) return null;

            return new PurchaseInvoiceDetail(record.DataRow, this);
        }

        public PurchaseInvoiceDetail AddPackage(long packageDocKey)
        {
            InvoicingCommonDetailRecord record = base.InternalAddPackage(packageDocKey);

            if (record == null) return null;

            return new PurchaseInvoiceDetail(record.DataRow, this);
        }

        public PurchaseInvoiceDetail AddPackage(string itemPackageCode)
        {
            InvoicingCommonDetailRecord record = base.InternalAddPackage(itemPackageCode);

            if (record == null) return null;

            return new PurchaseInvoiceDetail(record.DataRow, this);
        }

        public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey)
        {
            return base.InternalAddPackageDetail(dtlKey);
        }

        public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index)
        {
            return base.InternalInsertPackageDetailBefore(dtlKey, index);
        }

        /// <summary>
        /// Accepts only source types RQ, PO and GR. Nothing can be added in View mode. The new row
        /// is placed after the last Seq of the valid detail rows.
        /// </summary>
        public PurchaseInvoicePartialTransferDetail AddPartialTransferDetail(string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            if (fromDocType != "RQ" && fromDocType != "PO" && fromDocType != "GR")
                throw new ArgumentException("fromDocType must be either RQ, PO, GR.");

            if (this.myAction == Action.View)
                throw new AppException(Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_UnableAddPartialTransfer));
            
            int seq = SeqUtils.GetLastSeq(GetValidDetailRows());

            return InternalAddPartialTransferDetail(seq, fromDocType, fromDocDtlKey, transferMaster);
        }

        private PurchaseInvoicePartialTransferDetail InternalAddPartialTransferDetail(int seq, 
                                string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            // The base creates the row first. The partial transfer wrapper is built on top of it,
            // using transferMaster to decide how the source master is handled.
            DataRow row = base.InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);
            PurchaseInvoicePartialTransferDetail detail = PurchaseInvoicePartialTransferDetail.Create(this.mydtMaster, row, myCommand.DBSetting, transferMaster);

            // When the transferred row is a package, its package detail rows are transferred too,
            // keyed by the source and new detail keys.
            if (row["PackageDocKey"] != DBNull.Value)
            {
                TransferFrom from = TransferHelper.DocumentTypeToTransferFrom(fromDocType);

                base.PerformItemPackageTransfer(from, detail.FromDocDtlKey, detail.DtlKey, true, true);
            }

            return detail;
        }

        /// <summary>
        /// Records whether the invoice is in View mode before opening the payment flow.
        /// </summary>
        public void DoPayment()
        {
            bool isView = false;

            if (this.myAction == Action.View) isView = true;

            this.InternalDoPayment(isView);
        }

        /// <summary>
        /// Runs only with a payment window subscribed. If no payment is held, it retries the stored
        /// ReferPaymentDocKey lookup and otherwise creates a new payment dated as the invoice. A
        /// loaded or new payment then takes the invoice's creditor, currency, note, DocKey and
        /// source type "PI". A payment already held is passed on unchanged.
        /// </summary>
        private void InternalDoPayment(bool isView)
        {
            DBSetting dbSetting = this.myCommand.DBSetting;

            this.myAPPaymentAccess = APPaymentDataAccess.Create(dbSetting);

            if (OpenPurchaseInvoicePaymentEvent != null)
            {
                if (this.myAPPayment == null)
                {
               
                    try
                    {
                        if (this.DataTableMaster.Rows[0]["ReferPaymentDocKey"] != DBNull.Value)
                        {
                            this.myAPPayment = this.myAPPaymentAccess.GetAPPayment(this.ReferPaymentDocKey);
                        }
                    }
                    catch { }

                    if (this.myAPPayment == null)
                    {
                        this.myAPPayment = myAPPaymentAccess.NewAPPayment();
                        this.myAPPayment.DocDate = this.DocDate;
                    }

                    this.myAPPayment.CreditorCode = this.CreditorCode;
                    this.myAPPayment.CurrencyCode = this.CurrencyCode;
                    this.myAPPayment.Note = this.Note;
                    this.myAPPayment.SourceKey = this.DocKey;
                    this.myAPPayment.SourceType = "PI";

                }
                if (OpenPurchaseInvoicePaymentEvent.Invoke(this.myAPPayment))
                {
                    this.ReferPaymentDocKey = this.myAPPayment.DocKey;
                }


            }

        }

        /// <summary>
        /// Adds one consignment detail per carrier. A null or empty collection does nothing, and
        /// null entries are skipped.
        /// </summary>
        public void AddDetailFromUCInquiry(ConsignmentCarrierCollection coll)
        {
            if (coll == null)
                return;

            if (coll.Count == 0)
                return;

            PurchaseInvoiceDetail pid = null;

            foreach (ConsignmentCarrier cc in coll)
            {
                if (cc != null)
                {
                    pid = this.AddDetail();
                    pid.ItemCode = cc.ItemCode;
                    pid.Description = cc.Description;
                    pid.UOM = cc.UOM;
                    // Quantities are stored as positive, so a carrier Qty of -3 becomes 3.
                    pid.Qty = Math.Abs(cc.Qty);
                    pid.ForConsignment = true;

                    // Empty batch, project and department values are stored as DBNull rather than
                    // empty strings.
                    if (cc.BatchNo.ToString().Length > 0)
                    {
                        pid.BatchNo = cc.BatchNo.ToString();
                    }
                    else
                    {
                        pid.BatchNo = DBNull.Value;
                    }

                    if (cc.ProjNo.ToString().Length > 0)
                    {
                        pid.ProjNo = cc.ProjNo.ToString();
                    }
                    else
                    {
                        pid.ProjNo = DBNull.Value;
                    }

                    if (cc.DeptNo.ToString().Length > 0)
                    {
                        pid.DeptNo = cc.DeptNo.ToString();
                    }
                    else
                    {
                        pid.DeptNo = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Re-derives detail account numbers through the base, for use after settings or creditor
        /// change.
        /// </summary>
        public void RefreshAccNo()
        {
            base.InternalRefreshAccountNo();
        }

        #region Scripting

        /// <summary>
        /// Each hook below wraps this document and the affected rows in an event args object and
        /// calls the script method of the given name. The Before hooks return the negation of
        /// args.Cancel, so a script can veto the action.
        /// </summary>
        protected internal override bool RunBeforeEditEvent()
        {
            PurchaseInvoiceBeforeEditEventArgs args = new PurchaseInvoiceBeforeEditEventArgs(this);

            this.ScriptObject.RunMethod("BeforeEdit", new System.Type[] { args.GetType() }, new object[] { args });

            return !args.Cancel;
        }

        protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            PurchaseInvoiceDetailColumnChangedEventArgs args = new PurchaseInvoiceDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);

            this.ScriptObject.RunMethod("OnDetailColumnChanged", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            PurchaseInvoiceMasterColumnChangedEventArgs args = new PurchaseInvoiceMasterColumnChangedEventArgs(e.Column.ColumnName, this);

            this.ScriptObject.RunMethod("OnMasterColumnChanged", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunNewDetailEvent(DataRow row)
        {
            PurchaseInvoiceNewDetailEventArgs args = new PurchaseInvoiceNewDetailEventArgs(this, row);

            this.ScriptObject.RunMethod("OnNewDetail", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunDetailDeletingEvent(DataRow row)
        {
            PurchaseInvoiceDetailDeletingEventArgs args = new PurchaseInvoiceDetailDeletingEventArgs(this, row);

            this.ScriptObject.RunMethod("OnDetailDeleting", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunDetailDeletedEvent()
        {
            PurchaseInvoiceDetailDeletedEventArgs args = new PurchaseInvoiceDetailDeletedEventArgs(this);

            this.ScriptObject.RunMethod("OnDetailDeleted", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            PurchaseInvoiceNewItemPackageEventArgs args = new PurchaseInvoiceNewItemPackageEventArgs(this, row, packageDetailRows);

            this.ScriptObject.RunMethod("OnNewItemPackage", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, ItemPackageMaintainanceDetail ipDetail)
        {
            PurchaseInvoiceAssignNewItemPackageDetailEventArgs args = new PurchaseInvoiceAssignNewItemPackageDetailEventArgs(
                this, packageMasterRow, new PurchaseInvoicePackageDetailRecord(dbSetting, packageDetailRow), ipDetail);

            this.ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            PurchaseInvoicePackageDetailColumnChangedEventArgs args = new PurchaseInvoicePackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);

            this.ScriptObject.RunMethod("OnPackageDetailColumnChanged", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override bool RunBeforeNewDetailEvent()
        {
            PurchaseInvoiceBeforeNewDetailEventArgs args = new PurchaseInvoiceBeforeNewDetailEventArgs(this);

            this.ScriptObject.RunMethod("BeforeNewDetail", new System.Type[] { args.GetType() }, new object[] { args });

            return !args.Cancel;
        }

        protected override bool RunBeforeNewPackageDetailEvent()
        {
            PurchaseInvoiceBeforeNewPackageDetailEventArgs args = new PurchaseInvoiceBeforeNewPackageDetailEventArgs(this);

            this.ScriptObject.RunMethod("BeforeNewPackageDetail", new System.Type[] { args.GetType() }, new object[] { args });

            return !args.Cancel;
        }

        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            PurchaseInvoiceNewPackageDetailEventArgs args = new PurchaseInvoiceNewPackageDetailEventArgs(this, row, parentRow);

            this.ScriptObject.RunMethod("OnNewPackageDetail", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            PurchaseInvoicePackageDetailDeletingEventArgs args = new PurchaseInvoicePackageDetailDeletingEventArgs(this, row, parentRow);

            this.ScriptObject.RunMethod("OnPackageDetailDeleting", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunPackageDetailDeletedEvent()
        {
            PurchaseInvoicePackageDetailDeletedEventArgs args = new PurchaseInvoicePackageDetailDeletedEventArgs(this);

            this.ScriptObject.RunMethod("OnPackageDetailDeleted", new System.Type[] { args.GetType() }, new object[] { args });
        }
        
        protected override void RunPartialTransferEvent(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            PurchaseInvoicePartialTransferEventArgs args = new PurchaseInvoicePartialTransferEventArgs(
                this, newRow, fromDocType, fromDetailRow, fromMasterRow);

            this.ScriptObject.RunMethod("OnPartialTransfer", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunFullTransferOption1Event(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            PurchaseInvoiceFullTransferOption1EventArgs args = new PurchaseInvoiceFullTransferOption1EventArgs(
                this, newRow, fromDocType, fromDetailRow, fromMasterRow);

            this.ScriptObject.RunMethod("OnFullTransferOption1", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunFullTransferOption2Event(DataRow newRow, string fromDocType, DataRow fromMasterRow)
        {
            PurchaseInvoiceFullTransferOption2EventArgs args = new PurchaseInvoiceFullTransferOption2EventArgs(
                this, newRow, fromDocType, fromMasterRow);

            this.ScriptObject.RunMethod("OnFullTransferOption2", new System.Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunFullTransferOption3Event(DataRow newRow, string fromDocType)
        {
            PurchaseInvoiceFullTransferOption3EventArgs args = new PurchaseInvoiceFullTransferOption3EventArgs(
                this, newRow, fromDocType);

            this.ScriptObject.RunMethod("OnFullTransferOption3", new System.Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Returns args.Handled, which tells the caller whether the script computed the subtotal
        /// itself.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            PurchaseInvoiceCalcSubTotalEventArgs args = new PurchaseInvoiceCalcSubTotalEventArgs(this, row);

            this.ScriptObject.RunMethod("CalcSubTotal", new System.Type[] { args.GetType() }, new object[] { args });

            return args.Handled;
        }

        #endregion

        #region Master

        public DBString ToDocType
        {
            get { return Convert.ToDBString(this.myRow["ToDocType"]); }
        }

        /// <summary>
        /// Flag columns are stored as text and converted with TextToBoolean and BooleanToText.
        /// </summary>
        public bool PostToStock
        {
            get { return Convert.TextToBoolean(this.myRow["PostToStock"]); }
            set { this.myRow["PostToStock"] = Convert.BooleanToText(value); }
        }

        public bool Transferable
        {
            get { return Convert.TextToBoolean(this.myRow["Transferable"]); }
            set { this.myRow["Transferable"] = Convert.BooleanToText(value); }
        }

        public bool PostToGL
        {
            get { return Convert.TextToBoolean(this.myRow["PostToGL"]); }
            set { this.myRow["PostToGL"] = Convert.BooleanToText(value); }
        }

        public DBString SupplierInvoiceNo
        {
            get { return Convert.ToDBString(this.myRow["SupplierInvoiceNo"]); }
            set { this.myRow["SupplierInvoiceNo"] = Convert.ToDBObject(value); }
        }

        public DBString SupplierDONo
        {
            get { return Convert.ToDBString(this.myRow["SupplierDONo"]); }
            set { this.myRow["SupplierDONo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Read-only here. In the constructor, a positive value triggers loading the AP invoice
        /// reference fields.
        /// </summary>
        public long ReferDocKey
        {
            get { return Convert.ToInt64(this.myRow["ReferDocKey"]); }
        }

        public long CSGNDocKey
        {
            get { return Convert.ToInt64(this.myRow["CSGNDocKey"]); }
        }

        /// <summary>
        /// Written by InternalDoPayment when the payment window returns true. The constructor uses
        /// it to load the linked payment.
        /// </summary>
        public long ReferPaymentDocKey
        {
            get { return Convert.ToInt64(this.myRow["ReferPaymentDocKey"]); }
            set { this.myRow["ReferPaymentDocKey"] = value; }
        }

        public bool CalcDiscountOnUnitPrice
        {
            get
            {
                return Convert.TextToBoolean(this.myRow["CalcDiscountOnUnitPrice"]);
            }
            set
            {
                this.myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value);
            }
        }
        #endregion
    }
}
