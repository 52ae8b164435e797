/*
 * Models a cash sale document on top of the shared sales-with-stock base class. It exposes typed
 * properties over the master DataRow and wraps the base class's detail, package and
 * partial-transfer helpers so that each returns a CashSaleDetail bound to this document.
 * InternalSave runs a fixed chain of checks: item packages, serial numbers, over-transfer prompts,
 * debtor changes, tax date and currency rates, per-row quantity rules and GL account validity. It
 * then opens the payment window, applies payment and credit rules, stamps audit columns and hands
 * the document to CashSaleCommand.SaveData. UI prompts go out through the public events, and with
 * no handler attached the payment window, the over-payment prompt and the over-transfer prompt are
 * skipped. The Run...Event overrides forward base-class notifications to a script object, which
 * they call by method name.
 */
using System;
using System.Text;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Settings;
using System.IO;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.Stock.ItemPackage;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// Passes "CS" to the base class as its document type, and uses the same code when it creates
    /// the linked SalesPayment.
    /// </summary>
    public class CashSale : SalesWithStockDocument
    {
        #region CashSale Event Handler

        /// <summary>
        /// Occurs when attempt to post cash sale with invalid abnormal acc no.
        /// </summary>
        public event InvalidAccountNoEventHandler InvalidAccountNoEvent;

        /// <summary>
        /// Occurs when user is prompt for entering total cost.
        /// </summary>
        public event EnterTotalCostEventHandler EnterTotalCostEvent;

        /// <summary>
        /// Occurs when user is prompt for payment window.
        /// </summary>
        public event OpenPaymentWindowEventHandler OpenPaymentWindowEvent;

        /// <summary>
        /// Occurs when user is prompt with over payment confirmation message.
        /// </summary>
        public event ConfirmOverPaymentEventHandler ConfirmOverPaymentEvent;

        /// <summary>
        /// Occurs when user is prompt with over transfered qty confirmation message.
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;

        #endregion

        #region Private members

        /// <summary>
        /// Command that supplies settings, default accounts, loaders and SaveData. Dispose clears
        /// it, so any member that reads it fails after disposal.
        /// </summary>
        private CashSaleCommand myCommand;
        private decimal[] myFootersOrigAmount = new decimal[3] { 0, 0, 0 };
        private DBString myDetailDiscount = new DBString(DBNull.Value);
        /// <summary>
        /// Only the constructor assigns this, so it reflects whether MemberNo had a value when the
        /// document was loaded, not after later edits.
        /// </summary>
        private bool myIsApplyBonusPoint = false;
        /// <summary>
        /// Defaults to false and is held for callers through IsCancelARPayment.
        /// </summary>
        private bool myIsCancelARPayment;

        //Normal AccSetting
        private string mySalesAccountID;
        /// <summary>
        /// Like mySalesAccountID, this is copied from the command once in the constructor and is
        /// not read again from the command.
        /// </summary>
        private string myDiscountID;

        /// <summary>
        /// Payment record linked through ReferPaymentDocKey. The constructor tries to create it,
        /// CreatePayment creates it on demand if it is still null, and callers may replace it
        /// through CashSalePayment.
        /// </summary>
        private SalesPayment mySalesPayment;

        /// <summary>
        /// Posting group resolved once for the debtor code at construction time.
        /// </summary>
        private PostingGroup myPostingGroup;

        #endregion

        #region Constructors

        /// <summary>
        /// Internal, so instances come from CashSaleCommand. The dataset must already hold the
        /// master row, because ReferDocKey and ReferPaymentDocKey are read from its first row.
        /// </summary>
        internal CashSale(CashSaleCommand command, DataSet ds, Action aAction)
            : base("CS", command, ds, aAction)
        {
            myCommand = command;
            myFunctionNameForPeriodLockException = "CashSale";
            mySalesAccountID = myCommand.SaleAccountID;
            myDiscountID = myCommand.SalesDiscountAccountID;
            // Bonus points apply only when the loaded master has a member number.
            myIsApplyBonusPoint = MemberNo.HasValue;

            // Any failure while reading the reference keys or creating the payment is caught and
            // ignored, which leaves mySalesPayment null. CreatePayment retries the creation during
            // save.
            try
            {
                long refDocKey = Convert.ToInt64(mydtMaster.Rows[0]["ReferDocKey"]);
                // A null payment reference becomes -1 before it is passed to SalesPayment.Create.
                // Any other value is converted as is, for example 57 stays 57.
                long refPaymentDocKey = mydtMaster.Rows[0]["ReferPaymentDocKey"] == DBNull.Value ? -1 : Convert.ToInt64(mydtMaster.Rows[0]["ReferPaymentDocKey"]);
                if (mySalesPayment == null)
                {
                    mySalesPayment = SalesPayment.Create(refPaymentDocKey, base.DocKey, "CS", myCommand.DBSetting);
                }
            }
            catch
            {
            }

            // This sits outside the try block, so a failure here propagates out of the
            // constructor.
            myPostingGroup = InvoicingHelper.GetPostingGroup((string)DebtorCode, myCommand.DBSetting, false);
        }

        #endregion

        #region protected override void Dispose(bool disposing)

        /// <summary>
        /// On explicit disposal it drops the command reference and then lets the base class finish
        /// cleanup, whichever way it was called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                myCommand = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Get or set the CashSale payment object.
        /// </summary>
        public SalesPayment CashSalePayment
        {
            get { return mySalesPayment; }
            set { mySalesPayment = value; }
        }

        /// <summary>
        /// Get the CashSale command object.
        /// </summary>
        public CashSaleCommand CashSaleCommand
        {
            get { return myCommand; }
        }

        /// <summary>
        /// Get the Action value which represents the current state of the CashSale.
        /// </summary>
        [Obsolete("Use Action property instead.")]
        public Action CashSaleAction
        {
            get { return base.myAction; }
        }

        /// <summary>
        /// Get the underlying dataset within CashSale.
        /// </summary>
        [Obsolete("Use DataSet property instead.")]
        public DataSet CashSaleDataSet
        {
            get { return base.myDataSet; }
        }

        /// <summary>
        /// Get whether this cash sale was transfered.
        /// </summary>
        public override bool IsTransfered
        {
            // Asks the database on every read, using the current DocKey, rather than caching the
            // answer.
            get { return DocumentTransferHelper.IsCSTransfered(myCommand.DBSetting, (long)DocKey); }
        }

        /// <summary>
        /// The debtor can change only if the base rules allow it and no payment is recorded against
        /// this invoice.
        /// </summary>
        public override bool CanChangeMasterAccountNo()
        {
            return base.CanChangeMasterAccountNo() && !HasPayment();
        }

        /// <summary>
        /// Returns how much the pending payment changes the amount counted for credit control. A
        /// newly added payment row counts in full, an edited row counts as current minus original,
        /// and anything else counts as 0. For example, an original of 100.00 edited to 150.00 gives
        /// 50.00.
        /// </summary>
        protected override decimal GetCreditControlPaymentAmount()
        {
            decimal paymentAmt = 0;
            if (mySalesPayment != null)
            {
                // Expects the payment table to contain a row and looks only at the first one.
                DataTable dtPayment = mySalesPayment.PaymentTable;
                if (dtPayment.Rows[0].RowState == DataRowState.Added)
                {
                    paymentAmt += Convert.ToDecimal(dtPayment.Rows[0]["PaymentAmt"]);
                }
                else if (dtPayment.Rows[0].RowState == DataRowState.Modified)
                {
                    // Both row versions are rounded to currency precision before subtracting, so
                    // the difference matches stored precision.
                    paymentAmt += myDecimalSetting.RoundCurrency(dtPayment.Rows[0]["PaymentAmt", DataRowVersion.Current])
                        - myDecimalSetting.RoundCurrency(dtPayment.Rows[0]["PaymentAmt", DataRowVersion.Original]);
                }
            }

            return paymentAmt;
        }

        /// <summary>
        /// Picks the GL account for a detail row in three tiers: the posting account group if
        /// present, else the item's item group, else the command's defaults. Discount rows (DtlType
        /// "D" or "V") prefer the sales-discount code and fall back to the cash-sales code, while
        /// other rows use the cash-sales code.
        /// </summary>
        protected override void UpdateDetailAccountNo(DataRow row)
        {
            string dtlType = row["DtlType"].ToString();
            if (myPostingAccountGroupEntity != null)
            {
                if (dtlType == "D" || dtlType == "V")
                {
                    if (myPostingAccountGroupEntity.SalesDiscountCode != DBNull.Value)
                    {
                        row["AccNo"] = myPostingAccountGroupEntity.SalesDiscountCode;
                    }
                    else
                    {
                        row["AccNo"] = myPostingAccountGroupEntity.CashSalesCode;
                    }
                }
                else
                {
                    row["AccNo"] = myPostingAccountGroupEntity.CashSalesCode;
                }
            }
            else
            {
                // With no posting account group, the account comes from the item's group in the
                // database. For discount rows, COALESCE gives the same discount-then-cash-sales
                // fallback in SQL.
                string sqlSalesAccNo;
                if (dtlType == "D" || dtlType == "V")
                {
                    sqlSalesAccNo = @"SELECT COALESCE(A.SalesDiscountCode, A.CashSalesCode) FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?";
                }
                else
                {
                    sqlSalesAccNo = @"SELECT A.CashSalesCode FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?";
                }

                // An item with no group, or a group with no code, yields null or DBNull. That
                // leaves AccNo empty for the default step below.
                object o = myDBSetting.ExecuteScalar(sqlSalesAccNo, row["ItemCode"].ToString());
                if (o == null || o == DBNull.Value)
                {
                    row["AccNo"] = DBNull.Value;
                }
                else
                {
                    row["AccNo"] = o.ToString();
                }
            }

            // Defaults are consulted only when neither earlier tier produced an account.
            if (row["AccNo"] == DBNull.Value)
            {
                if (dtlType == "D" || dtlType == "V")
                {
                    string salesDiscountCode = myCommand.GetDefaultSalesDiscountCode().ToString();

                    if (salesDiscountCode.Length > 0)
                    {
                        row["AccNo"] = salesDiscountCode;
                    }
                    else
                    {
                        row["AccNo"] = myCommand.GetDefaultCashSalesCode();
                    }
                }
                else
                {
                    row["AccNo"] = myCommand.GetDefaultCashSalesCode();
                }

                // An empty default is stored as DBNull rather than as a blank string, so later
                // account checks see it as no account.
                if (row["AccNo"].ToString().Length == 0)
                {
                    row["AccNo"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// With no subscriber the over-transfer is accepted. Otherwise the handler decides, and
        /// false makes InternalSave abort. askConfirmation carries the registry allowance for QT
        /// and SO and is false for DO.
        /// </summary>
        private bool ShowOverTransferedQty(DataView dv, bool askConfirmation)
        {
            if (ConfirmOverTransferedQtyEvent == null)
            {
                return true;
            }

            return ConfirmOverTransferedQtyEvent.Invoke(myDBSetting, dv, askConfirmation);
        }

        /// <summary>
        /// Looks the payment status up in the database from the master row.
        /// CanChangeMasterAccountNo and InternalSave use it to stop debtor changes.
        /// </summary>
        public bool HasPayment()
        {
            return SalesCommonFunction.IsInvoiceHasPayment(myCommand.DBSetting, base.MasterRow);
        }

        /// <summary>
        /// Both master and detail controls follow the flag captured at construction.
        /// </summary>
        public void ShowBonusPointControls()
        {
            ShowMasterBonusPointControls(myIsApplyBonusPoint);
            ShowDetailBonusPointControls(myIsApplyBonusPoint);
        }

        /// <summary>
        /// Transfer detail from ConsignmentCarrier
        /// </summary>
        /// <param name="coll"></param>
        public void AddDetailFromUCInquiry(ConsignmentCarrierCollection coll)
        {
            // A null or empty collection adds nothing.
            if (coll == null)
            {
                return;
            }

            if (coll.Count == 0)
            {
                return;
            }

            CashSaleDetail detail = null;
            // Each non-null carrier becomes a new detail row marked ForConsignment, and null
            // entries are skipped.
            foreach (ConsignmentCarrier cc in coll)
            {
                if (cc != null)
                {
                    detail = AddDetail();
                    detail.ItemCode = (DBString)cc.ItemCode;
                    detail.Description = (DBString)cc.Description;
                    detail.UOM = (DBString)cc.UOM;
                    detail.Qty = (DBDecimal)cc.Qty;
                    detail.ForConsignment = true;

                    // Empty batch, project and department values are stored as DBNull rather than
                    // empty strings, and the same applies to the two blocks below.
                    if (cc.BatchNo.ToString().Length > 0)
                    {
                        detail.BatchNo = (DBString)cc.BatchNo.ToString();
                    }
                    else
                    {
                        detail.BatchNo = (DBString)DBNull.Value;
                    }

                    if (cc.ProjNo.ToString().Length > 0)
                    {
                        detail.ProjNo = (DBString)cc.ProjNo.ToString();
                    }
                    else
                    {
                        detail.ProjNo = (DBString)DBNull.Value;
                    }

                    if (cc.DeptNo.ToString().Length > 0)
                    {
                        detail.DeptNo = (DBString)cc.DeptNo.ToString();
                    }
                    else
                    {
                        detail.DeptNo = (DBString)DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Refresh the AccountNo of all detail 
        /// </summary>
        public void RefreshAccNo()
        {
            base.InternalRefreshAccountNo();
        }

        #region Create PartialTransfer Function for Outlook

        /// <summary>
        /// For rows that came from a DO line, this prorates the source line's local cost by the
        /// share of smallest-unit quantity transferred. For example, a source SmallestQty of 10 and
        /// LocalTotalCost of 50.00, with this row's SmallestQty 4, gives 4 / 10 × 50.00 = 20.00.
        /// Rows without a source type and key are left alone.
        /// </summary>
        private void CalculateTransferedTotalCost(DataRow detailRow)
        {
            if (detailRow["FromDocType"] != DBNull.Value && detailRow["FromDocDtlKey"] != DBNull.Value)
            {
                DataTable stockTable = null;
                // Only DO sources are recalculated here, so rows from QT or SO keep the cost they
                // already have.
                if (detailRow["FromDocType"].ToString() == "DO")
                {
                    stockTable = myCommand.LoadDeliveryOrderItemQty(detailRow["FromDocDtlKey"], false);
                    if (stockTable.Rows.Count > 0)
                    {
                        DataRow stockRow = stockTable.Rows[0];
                        // fromSmallestQty holds the source line's rounded LocalTotalCost, and
                        // fromFromSmallestQty holds its SmallestQty.
                        decimal fromSmallestQty = myDecimalSetting.RoundCost(stockRow["LocalTotalCost"]);
                        decimal fromFromSmallestQty = myDecimalSetting.RoundQuantity(stockRow["SmallestQty"]);
                        decimal toSmallestQty = myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]);

                        // A zero source quantity or zero source cost skips the update, which
                        // avoids dividing by zero and keeps the row's existing cost.
                        if (fromFromSmallestQty != 0 && fromSmallestQty != 0)
                        {
                            detailRow["LocalTotalCost"] = myDecimalSetting.RoundCost(toSmallestQty / fromFromSmallestQty * fromSmallestQty);
                        }

                        decimal toFOCQty = myDecimalSetting.RoundQuantity(detailRow["FOCQty"]);
                        // FOC cost is prorated the same way, but only when this row has a free
                        // quantity. For example, a source FOCQty of 2 with LocalFOCTotalCost 6.00
                        // and this row's FOCQty 1 gives 3.00.
                        if (toFOCQty != 0)
                        {
                            decimal fromFOCTotalCost = myDecimalSetting.RoundCost(stockRow["LocalFOCTotalCost"]);
                            decimal fromFOCQty = myDecimalSetting.RoundQuantity(stockRow["FOCQty"]);

                            if (fromFOCQty != 0 && fromFOCTotalCost != 0)
                            {
                                detailRow["LocalFOCTotalCost"] = myDecimalSetting.RoundCost(toFOCQty / fromFOCQty * fromFOCTotalCost);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the per-unit local cost from the most recent cash sale line dated on or before
        /// this document. The line must have the same item and UOM and a positive quantity, and
        /// must belong to another document. For example, LocalTotalCost 30.00 over Qty 3 yields
        /// 10.00. Ordering is by date only, so several lines on the same latest date leave the
        /// chosen row to the database.
        /// </summary>
        private decimal GetLastLocalTotalCost(string itemCode, string uom)
        {
            string sql = @"Select TOP 1 (A.LocalTotalCost / A.Qty) as LocalTotalCost " +
                        @" From CSDTL A INNER JOIN CS B ON A.DocKey = B.DocKey " +
                        @" WHERE B.DocDate <= @DocDate AND A.Qty > 0 AND B.Dockey <> @DocKey " +
                        @" AND A.ItemCode = @ItemCode AND A.UOM = @UOM " +
                        @" Order by DocDate Desc";

            // DocDate is cast to DateTime for the parameter, so the document needs a date before
            // this runs.
            object o = myDBSetting.ExecuteScalar(sql, new SqlParameter("@DocDate",(DateTime)DocDate), new SqlParameter("@DocKey", DocKey),
                    new SqlParameter("@ItemCode", itemCode), new SqlParameter("@UOM", uom));
            return Convert.ToDecimal(o);
        }

        #endregion

        #region Create Payment function for Outlook

        /// <summary>
        /// Copies the document's date, debtor, currency and note into the payment and opens the
        /// payment entry window through OpenPaymentWindowEvent. With no handler, or on a cancelled
        /// document, nothing happens and the out values stay false and 0. If the handler reports
        /// that no payment was entered, PaymentNotEnteredException aborts the save.
        /// </summary>
        private void CreatePayment(int mode, out bool printReceipt, out decimal changes)
        {
            // Defaults that the caller receives whenever the window is not shown.
            changes = 0m;
            printReceipt = false;

            if (OpenPaymentWindowEvent != null)
            {
                DataRow r = myRow;
                long refDocKey = Convert.ToInt64(r["ReferDocKey"]);
                long refPaymentDocKey = r["ReferPaymentDocKey"] == DBNull.Value ? -1 : Convert.ToInt64(r["ReferPaymentDocKey"]);
                if (!base.Cancelled)
                {
                    // Covers the case where the constructor could not create the payment.
                    if (mySalesPayment == null)
                    {
                        mySalesPayment = SalesPayment.Create(refPaymentDocKey, base.DocKey, "CS", myCommand.DBSetting);
                    }

                    // The header fields are copied on every call, so the payment reflects edits
                    // made to the cash sale since it was loaded.
                    mySalesPayment.DocDate = (DateTime)base.DocDate;
                    mySalesPayment.DebtorCode = (string)DebtorCode;
                    mySalesPayment.CurrencyCode = (string)base.CurrencyCode;
                    mySalesPayment.Note = (string)base.Note;

                    // Call the payment entry window for payment code generation
                    if (OpenPaymentWindowEvent(mySalesPayment, mode, out printReceipt, out changes))
                    {
                        // Update the dataset
                        ReferPaymentDocKey = mySalesPayment.DocKey;
                    }
                    else
                    {
                        throw new PaymentNotEnteredException();
                    }
                }
            }
        }

        #endregion

        #region Public AddDetail/EditDetail methods

        /// <summary>
        /// Returns null when the base class does not add a row. Otherwise it wraps the new DataRow
        /// in a CashSaleDetail bound to this document.
        /// </summary>
        public CashSaleDetail AddDetail()
        {
            InvoicingCommonDetailRecord newRow = base.InternalAddNormalDetail();
            if (newRow == null)
            {
                return null;
            }

            return new CashSaleDetail(newRow.DataRow, this);
        }

        /// <summary>
        /// Insert a new detail row into the collection.
        /// </summary>
        public CashSaleDetail InsertDetailBefore(int index)
        {
            // Same null-or-wrap pattern as AddDetail, with the row placed before the given
            // zero-based position.
            InvoicingCommonDetailRecord newRow = base.InternalInsertNormalDetailBefore(index);
            if (newRow == null)
            {
                return null;
            }

            return new CashSaleDetail(newRow.DataRow, this);
        }

        /// <summary>
        /// Add a new subtotal detail row 
        /// </summary>
        public CashSaleDetail AddSubTotalDetail(int index)
        {
            // Despite the name, this inserts the subtotal row before the given index rather than
            // appending it.
            InvoicingCommonDetailRecord newRow = base.InternalInsertSubTotalDetailBefore(index);
            if (newRow == null)
            {
                return null;
            }

            return new CashSaleDetail(newRow.DataRow, this);
        }

        /// <summary>
        /// Add a Discount Row.
        /// </summary>
        /// <param name="description">Description of the discount row.</param>
        /// <param name="discountPercentage">The discount percentage in decimal.</param>
        /// <param name="index">Zero base index</param>
        public CashSaleDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
        {
            // The base class builds a percentage discount row at the index. A null result means it
            // declined, and the caller gets null.
            InvoicingCommonDetailRecord newRow = base.InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
            if (newRow == null)
            {
                return null;
            }

            return new CashSaleDetail(newRow.DataRow, this);
        }

        /// <summary>
        /// Add a Value Discount Row.
        /// </summary>
        /// <param name="description">Description of the discount row.</param>
        /// <param name="discountValue">The discount value in decimal.</param>
        /// <param name="index">Zero base index</param>
        public CashSaleDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
        {
            // Same pattern as the percentage discount, but the base class stores a fixed discount
            // value.
            InvoicingCommonDetailRecord newRow = base.InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
            if (newRow == null)
            {
                return null;
            }

            return new CashSaleDetail(newRow.DataRow, this);
        }

        public CashSaleDetail EditDetail(long dtlKey)
        {
            // Null when the base class returns no record for this detail key.
            InvoicingCommonDetailRecord detail = base.InternalEditDetail(dtlKey);
            if (detail == null)
            {
                return null;
            }

            return new CashSaleDetail(detail.DataRow, this);
        }

        #endregion

        #region Public AddPackage function

        /// <summary>
        /// Adds a package by its document key. The base class creates the row, and null means no
        /// row was added.
        /// </summary>
        public CashSaleDetail AddPackage(long packageDocKey)
        {
            InvoicingCommonDetailRecord newRow = base.InternalAddPackage(packageDocKey);
            if (newRow == null)
            {
                return null;
            }

            return new CashSaleDetail(newRow.DataRow, this);
        }

        /// <summary>
        /// Same as the key-based overload, but the package is looked up by its code.
        /// </summary>
        public CashSaleDetail AddPackage(string itemPackageCode)
        {
            InvoicingCommonDetailRecord newRow = base.InternalAddPackage(itemPackageCode);
            if (newRow == null)
            {
                return null;
            }

            return new CashSaleDetail(newRow.DataRow, this);
        }

        #endregion

        #region Public AddPackageDetail/InsertPackageDetail function

        /// <summary>
        /// Returns the base package record directly, without a CashSale-specific wrapper.
        /// </summary>
        public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey)
        {
            return base.InternalAddPackageDetail(dtlKey);
        }

        public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index)
        {
            return base.InternalInsertPackageDetailBefore(dtlKey, index);
        }

        #endregion

        #region Public AddPartialTransferDetail function

        /// <summary>
        /// Only "QT", "SO" and "DO" are accepted as source types. Any other value throws
        /// ArgumentException before the document is touched.
        /// </summary>
        public CashSalePartialTransferDetail AddPartialTransferDetail(string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            if (fromDocType != "QT" && fromDocType != "SO" && fromDocType != "DO")
            {
                throw new ArgumentException("fromDocType must be either QT, SO, DO.");
            }

            // A document in View mode cannot take transferred rows. InternalSave switches to View
            // after a successful save.
            if (myAction == Action.View)
            {
                throw new AppException(Localizer.GetString(CashSaleStringId.ErrorMessage_UnableAddPartialTransfer));
            }

            // The new row is placed at the last sequence among the valid detail rows.
            int lastSeq = SeqUtils.GetLastSeq(base.GetValidDetailRows());
            return InternalAddPartialTransferDetail(lastSeq, fromDocType, fromDocDtlKey, transferMaster);
        }

        /// <summary>
        /// Adds the transferred row at the given sequence and wraps it, passing transferMaster so
        /// master fields can be carried over. When the new row carries a PackageDocKey, the package
        /// transfer also runs from the source detail key to the new one.
        /// </summary>
        private CashSalePartialTransferDetail InternalAddPartialTransferDetail(int seq, string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            DataRow newRow = base.InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);
            CashSalePartialTransferDetail d = CashSalePartialTransferDetail.Create(mydtMaster, newRow, myCommand.DBSetting, transferMaster);
            if (newRow["PackageDocKey"] != DBNull.Value)
            {
                TransferFrom tfFrom = TransferHelper.DocumentTypeToTransferFrom(fromDocType);
                PerformItemPackageTransfer(tfFrom, d.FromDocDtlKey, d.DtlKey, true);
            }

            return d;
        }

        #endregion

        /// <summary>
        /// Creates the audit table the first time it is needed, inside the document's own DataSet,
        /// and returns the existing table on later calls.
        /// </summary>
        private DataTable GetChangeUnitPriceAuditTable()
        {
            if (!myDataSet.Tables.Contains("ChangeUnitPriceAudit"))
            {
                DataTable dtNew = new DataTable("ChangeUnitPriceAudit");
                dtNew.Columns.Add("Dtlkey", typeof(long));
                dtNew.Columns.Add("Description", typeof(string));

                myDataSet.Tables.Add(dtNew);
                return dtNew;
            }
            else
            {
                return myDataSet.Tables["ChangeUnitPriceAudit"];
            }
        }

        /// <summary>
        /// Appends one localized description per price change, with both prices formatted by the
        /// sales-price setting. Calling it twice for the same detail key adds two rows.
        /// </summary>
        public void AddChangeUnitPriceAudit(long dtlKey, string itemCode, decimal oldPrice, decimal newPrice, string userID)
        {
            DataTable dt = GetChangeUnitPriceAuditTable();
            DataRow dr = dt.NewRow();

            dr["Dtlkey"] = dtlKey;
            dr["Description"] = Localizer.GetString(CashSaleStringId.InfoMessage_UnitPriceChanged, itemCode,
                myDecimalSetting.FormatSalesPrice(oldPrice), myDecimalSetting.FormatSalesPrice(newPrice), userID);

            dt.Rows.Add(dr);
        }

        #region Public Properties

        public long ReferDocKey
        {
            get { return Convert.ToInt64(myRow["ReferDocKey"]); }
        }

        /// <summary>
        /// CreatePayment writes the payment's DocKey here after the payment window succeeds.
        /// </summary>
        public long ReferPaymentDocKey
        {
            get { return Convert.ToInt64(myRow["ReferPaymentDocKey"]); }
            set { myRow["ReferPaymentDocKey"] = value; }
        }

        public long CSGNDocKey
        {
            get { return Convert.ToInt64(myRow["CSGNDocKey"]); }
        }

        /// <summary>
        /// PaymentModeDescription names codes 1 to 4. InternalSave treats 3 as the mode that
        /// triggers the over-payment prompt and exempts 4 from the less-than-total payment rule.
        /// </summary>
        public DBInt16 PaymentMode
        {
            get { return Convert.ToDBInt16(myRow["PaymentMode"]); }
            set { myRow["PaymentMode"] = Convert.ToDBObject(value); }
        }

        public string PaymentModeDescription
        {
            get
            {
                // Unmapped codes, such as 0 or 5, produce an empty string.
                short paymentMode = Convert.ToInt16(myRow["PaymentMode"]);
                if (paymentMode == 1)
                {
                    return "Cash Payment";
                }
                else if (paymentMode == 2)
                {
                    return "Credit Card Payment";
                }
                else if (paymentMode == 3)
                {
                    return "Multi-Payment";
                }
                else if (paymentMode == 4)
                {
                    return "Credit Sales";
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public DBDecimal CashPayment
        {
            get { return Convert.ToDBDecimal(myRow["CashPayment"]); }
            // The value is stored rounded to currency precision.
            set { myRow["CashPayment"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBString CCApprovalCode
        {
            get { return Convert.ToDBString(myRow["CCApprovalCode"]); }
            set { myRow["CCApprovalCode"] = Convert.ToDBObject(value); }
        }

        public bool PostToStock
        {
            // Flags like this are stored as text and converted with TextToBoolean and
            // BooleanToText, and the following boolean properties work the same way.
            get { return Convert.TextToBoolean(myRow["PostToStock"]); }
            set { myRow["PostToStock"] = Convert.BooleanToText(value); }
        }

        public bool PostToGL
        {
            get { return Convert.TextToBoolean(myRow["PostToGL"]); }
            set { myRow["PostToGL"] = Convert.BooleanToText(value); }
        }

        public bool ReallocatePurchaseByProject
        {
            get { return Convert.TextToBoolean(myRow["ReallocatePurchaseByProject"]); }
            set { myRow["ReallocatePurchaseByProject"] = Convert.BooleanToText(value); }
        }

        public long ReallocatePurchaseByProjectJEDocKey
        {
            get { return Convert.ToInt64(myRow["ReallocatePurchaseByProjectJEDocKey"]); }
        }

        public DBString ReallocatePurchaseByProjectNo
        {
            get { return Convert.ToDBString(myRow["ReallocatePurchaseByProjectNo"]); }
            set { myRow["ReallocatePurchaseByProjectNo"] = Convert.ToDBObject(value); }
        }

        public bool CalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
            set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }

        public bool IsCancelARPayment
        {
            get { return myIsCancelARPayment; }
            set { myIsCancelARPayment = value; }
        }

        public DBString TaxDocNo
        {
            get { return Convert.ToDBString(myRow["TaxDocNo"]); }
            set { myRow["TaxDocNo"] = Convert.ToDBObject(value); }
        }

        #endregion

        #region Save Methods

        /// <summary>
        /// Save the cash sale document.
        /// </summary>
        protected override void InternalSave()
        {
            // Base validation runs first, and each later step assumes the earlier ones passed.
            // Every check before the payment window can abort without showing it, while the
            // payment-total, over-payment, credit-control and tax-type checks come after it.
            base.InternalSave();

            //Validate Item Package
            ItemPackageHelper.ValidateItemPackage(myDBSetting, base.DataTableDetail, base.DataTablePackageDetail, (DateTime)base.DocDate, true, true);

            // Serial number counts are checked only when the document posts to stock.
            if (PostToStock)
            {
                CheckSerialNumberQuantityNotMatch();
            }

            // 警告用户是否有超转数量的明细行
            DataTable dtOverTransferedItem = PartialTransferHelper.GetOverTransferTable(myCommand.DBSetting, base.DataTableDetail, this.MasterRow);
            // Over-transferred rows are reviewed per source type by changing the view filter. The
            // QT and SO prompts receive their registry allowance, while DO always receives false,
            // and a refusal from any prompt aborts the save.
            if (dtOverTransferedItem != null)
            {
                dtOverTransferedItem.DefaultView.RowFilter = string.Format("DocType = '{0}'", "QT");
                if (dtOverTransferedItem.DefaultView.Count > 0)
                {
                    bool allowOverTransferedQty = myCommand.DBReg.GetBoolean(new AllowOverTransferOfQtyFromQT());
                    if (!ShowOverTransferedQty(dtOverTransferedItem.DefaultView, allowOverTransferedQty))
                    {
                        throw new CYDETOR.TelroNex.ContextException.AbortException();
                    }
                }

                dtOverTransferedItem.DefaultView.RowFilter = string.Format("DocType = '{0}'", "SO");
                if (dtOverTransferedItem.DefaultView.Count > 0)
                {
                    bool allowOverTransferedQty = myCommand.DBReg.GetBoolean(new AllowOverTransferOfQtyFromSO());
                    if (!ShowOverTransferedQty(dtOverTransferedItem.DefaultView, allowOverTransferedQty))
                    {
                        throw new CYDETOR.TelroNex.ContextException.AbortException();
                    }
                }

                dtOverTransferedItem.DefaultView.RowFilter = string.Format("DocType = '{0}'", "DO");
                if (dtOverTransferedItem.DefaultView.Count > 0)
                {
                    if (!ShowOverTransferedQty(dtOverTransferedItem.DefaultView, false))
                    {
                        throw new CYDETOR.TelroNex.ContextException.AbortException();
                    }
                }
            }

            PartialTransferHelper.CheckIfQtyLessThanTransferedQty(mydtDetail);

            // The debtor check compares against the original row version, so it only applies when
            // an existing document is edited. A document that has been transferred onward must
            // keep its debtor.
            if (myRow.RowState == DataRowState.Modified && DocumentTransferHelper.IsCSTransfered(myCommand.DBSetting, (long)DocKey))
            {
                if (myRow["DebtorCode"].ToString() != myRow["DebtorCode", DataRowVersion.Original].ToString())
                {
                    throw new TransferedDocNotAllowToChangeDebtorException();
                }
            }

            // The same debtor rule applies to documents that already have a payment.
            if (myRow.RowState == DataRowState.Modified && this.HasPayment())
            {
                if (myRow["DebtorCode"].ToString() != myRow["DebtorCode", DataRowVersion.Original].ToString())
                {
                    throw new ChangeDebtorThatHasPaymentException();
                }
            }

            // TaxDate is cleared when the tax base currency is not "MYR" or when it equals
            // DocDate. A TaxDate that survives is therefore distinct from DocDate under "MYR".
            if (myCommonCommand.TaxBaseCurrencyCode != "MYR" || (base.TaxDate.HasValue && ((DateTime)DocDate).CompareTo((DateTime)TaxDate) == 0))
            {
                base.TaxDate = (DBDateTime)DBNull.Value;
            }

            // Under "MYR", a TaxDate earlier than DocDate is rejected, and a later one is allowed
            // only when the GSTPoint setting is non-empty.
            if (myCommonCommand.TaxBaseCurrencyCode == "MYR")
            {
                if (base.TaxDate.HasValue)
                {
                    if (((DateTime)DocDate).CompareTo((DateTime)TaxDate) > 0)
                    {
                        throw new AppException(Localizer.GetString(CommonStringId.ErrorMessage_TaxDateMustNotBeEarlierThanDocDate, myGeneralSetting.FormatDate((DateTime)TaxDate)));
                    }
                    else if (((DateTime)DocDate).CompareTo((DateTime)TaxDate) != 0)
                    {
                        if (GSTSettingCommand.Create(myDBSetting).GetGSTSettingInString(GSTSettingName.GSTPoint).Length == 0)
                        {
                            throw new AppException(Localizer.GetString(CommonStringId.ErrorMessage_InvalidTaxDateAsGSTVersionIsLow));
                        }
                    }
                }
            }

            // A document in local currency is forced to a rate of 1, so for example 1.05 becomes
            // 1.
            if ((string)base.CurrencyCode == myGeneralSetting.LocalCurrencyCode && (decimal)base.CurrencyRate != 1)
            {
                base.CurrencyRate = (DBDecimal)1;
            }

            // When tax is based on local currency, or no tax base is set, the tax rate is aligned
            // to the document rate unless the registry allows them to differ.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                if ((decimal)base.ToTaxCurrencyRate != (decimal)base.CurrencyRate && !myDBReg.GetBoolean(new AllowDifferentGSTCurrencyRate()))
                {
                    base.ToTaxCurrencyRate = base.CurrencyRate;
                }
            }

            // When the document currency is the tax currency, the tax conversion rate becomes 1.
            // This step runs after the previous one, so it overrides that alignment, for example
            // turning 1.05 into 1.
            if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0 && (string)base.CurrencyCode == myGeneralSetting.LocalCurrencyCode) ||
                myCommonCommand.TaxBaseCurrencyCode == (string)base.CurrencyCode)
            {
                if ((decimal)base.ToTaxCurrencyRate != (decimal)1)
                {
                    base.ToTaxCurrencyRate = (DBDecimal)1;
                }
            }

            foreach (DataRow detailRow in base.GetValidDetailRows())
            {
                // qty不能与focqty相反.
                decimal focQty = Convert.ToDecimal(detailRow["FOCQty"]);
                decimal qty = Convert.ToDecimal(detailRow["Qty"]);

                // Zero on either side passes. Qty 5 with FOCQty -1 fails, while Qty 5 with FOCQty
                // 0 passes.
                if ((qty > 0 && focQty < 0) || (qty < 0 && focQty > 0))
                {
                    throw new QtyAndFOCQtyMustHaveSameSignException();
                }

                // Rows with an item code must have a location, and rows without an item code are
                // exempt.
                if (detailRow["ItemCode"] != DBNull.Value && detailRow["Location"] == DBNull.Value)
                {
                    throw new LocationNotAllowDBNullException();
                }

                // Validates the row's discount text together with its item code.
                CommonFunction.CheckDiscountFormat(detailRow["Discount"].ToString(), detailRow["ItemCode"].ToString());                

                // 如果该行的focqty不等于0, 但focdockey为空, 那么自动为该focdockey设置一个guid.
                if (Convert.ToDecimal(detailRow["FOCQty"]) != 0 &&
                    detailRow["FOCDtlKey"] == DBNull.Value)
                {
                    detailRow["FOCDtlKey"] = myCommand.NewGlobalUniqueKey();
                }

                // Cost proration runs after the quantity and sign checks on the same row.
                this.CalculateTransferedTotalCost(detailRow);
            }

            #region Invalid Normal Account Checking

            // Validates GL accounts on normal rows that have a non-zero subtotal, excluding
            // DtlType "S" and rows that belong to a package. Package detail rows are checked only
            // when the normal rows return nothing, so one group is reported at a time.
            CYDETOR.TelroNex.GL.GL glCommand = CYDETOR.TelroNex.GL.GL.Create(myCommand.DBSetting);
            DataRow[] dtNormalDetail = base.DataTableDetail.Select("DtlType <> 'S' AND PackageDocKey IS NULL AND SubTotal is not null AND SubTotal <> 0 ", "Seq", DataViewRowState.CurrentRows);
            DataRow[] badRows = glCommand.GetAbnormalAccountRows(dtNormalDetail, "AccNo");

            if (badRows == null || badRows.Length == 0)
            {
                DataRow[] dtPackageDetail = base.DataTablePackageDetail.Select(" SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
                badRows = glCommand.GetAbnormalAccountRows(dtPackageDetail, "AccNo");
            }

            // A non-null result is passed to the optional handler for display, and then the save
            // is aborted either way.
            if (badRows != null)
            {
                //for error message
                if (InvalidAccountNoEvent != null)
                {
                    InvalidAccountNoEvent(badRows);
                }

                throw new InvalidAccNoException();
            }

            #endregion

            #region Create Payment

            bool printReceiptCopy = true;
            decimal changes = 0m;

            // Payment is taken only after all document validation above has passed, and a refusal
            // in the window throws.
            this.CreatePayment((short)this.PaymentMode, out printReceiptCopy, out changes);

            #endregion

            // Users without the accept-less-payment right cannot save a cash sale for the default
            // cash-sale debtor that is paid below FinalTotal, except in PaymentMode 4. For
            // example, FinalTotal 100.00 with a payment of 90.00 throws. When there is no payment
            // object, the check is skipped.
            Boolean isPermitLessPayment = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_ACCEPT_LESS_PAYMENT", false);
            Boolean isDefaultCashSaleInv = myCommand.DefaultDebtorCodeInCashSale == (string)DebtorCode;

            if (isPermitLessPayment == false && isDefaultCashSaleInv == true &&
                (short)this.PaymentMode != 4 && (CashSalePayment != null && (decimal)base.FinalTotal > CashSalePayment.ARPayment.PaymentAmt))
            {
                throw new PaymentLessThanNetTotalException();
            }

            #region Check Over Pay

            // Over-payment confirmation applies only to PaymentMode 3, only when the command
            // reports an over-payment, and only when a handler is attached. Declining aborts the
            // save.
            if ((short)PaymentMode == 3 && myCommand.CheckPaymentOverPay(this, myCommand.DBSetting) && ConfirmOverPaymentEvent != null)
            {
                if (!ConfirmOverPaymentEvent())
                {
                    throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }

            #endregion

            #region Check Credit Control

            // Credit control for cash sales runs only when the command's flag enables it, and it
            // uses GetCreditControlPaymentAmount for the pending payment.
            if (myCommand.myCheckCreditControlInCashSale)
            {
                CheckCreditControl();
            }

            #endregion

            if (!InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail))
            {
                throw new TaxTypeNotConsistentBug();
            }

            // Audit columns are written inside one BeginEdit/EndEdit pair on the master row.
            DataRow masterRow=base.MasterRow;
            masterRow.BeginEdit();
            // New documents are always stamped, and existing ones are stamped unless
            // myKeepLastModifiedInfo is set. The timestamp comes from the database server, not the
            // local clock.
            if (!myKeepLastModifiedInfo || myAction == Action.New)
            {
                masterRow["LastModifiedUserID"] =base.myUserAuthentication.LoginUserID;
                masterRow["LastModified"] = myDBSetting.GetServerTime();
            }

            // Creation fields are copied from the last-modified values only when they are still
            // empty, so they are filled once and then kept.
            if (Convert.ToDateTime(masterRow["CreatedTimeStamp"]) == DateTime.MinValue)
            {
                masterRow["CreatedTimeStamp"] = masterRow["LastModified"];
            }

            if (masterRow["CreatedUserID"].ToString().Length == 0)
            {
                masterRow["CreatedUserID"] = masterRow["LastModifiedUserID"];
            }

            // LastUpdate increases by one on every save, for example from 3 to 4.
            masterRow["LastUpdate"] = Convert.ToInt32(masterRow["LastUpdate"]) + 1;
            masterRow.EndEdit();

            // 保存这个cash sales
            myCommand.SaveData(this);

            // After SaveData returns, the document switches to View, which blocks
            // AddPartialTransferDetail until the action changes again.
            myAction = Action.View;
        }

        #endregion

        /// <summary>
        /// Runs the script's BeforeEdit with the document, and the script stops editing by setting
        /// Cancel.
        /// </summary>
        protected internal override bool RunBeforeEditEvent() {
            CashSaleBeforeEditEventArgs eventArgs = new CashSaleBeforeEditEventArgs(this);
            base.ScriptObject.RunMethod("BeforeEdit", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
            return !(eventArgs.Cancel);
        }
        
        /// <summary>
        /// Forwards the changed column name and detail row to the script's OnDetailColumnChanged.
        /// </summary>
        protected override void RunDetailColumnChangedEvent(System.Data.DataColumnChangeEventArgs e) {
            CashSaleDetailColumnChangedEventArgs eventArgs = new CashSaleDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            base.ScriptObject.RunMethod("OnDetailColumnChanged", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        /// <summary>
        /// Master-level changes pass only the column name and the document, with no row.
        /// </summary>
        protected override void RunMasterColumnChangedEvent(System.Data.DataColumnChangeEventArgs e) {
            CashSaleMasterColumnChangedEventArgs eventArgs = new CashSaleMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            base.ScriptObject.RunMethod("OnMasterColumnChanged", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        protected override void RunNewDetailEvent(System.Data.DataRow row) {
            CashSaleNewDetailEventArgs eventArgs = new CashSaleNewDetailEventArgs(this, row);
            base.ScriptObject.RunMethod("OnNewDetail", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        /// <summary>
        /// Called before a detail row is removed, while the row is still available to the script.
        /// </summary>
        protected override void RunDetailDeletingEvent(System.Data.DataRow row) {
            CashSaleDetailDeletingEventArgs eventArgs = new CashSaleDetailDeletingEventArgs(this, row);
            base.ScriptObject.RunMethod("OnDetailDeleting", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        protected override void RunDetailDeletedEvent() {
            CashSaleDetailDeletedEventArgs eventArgs = new CashSaleDetailDeletedEventArgs(this);
            base.ScriptObject.RunMethod("OnDetailDeleted", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        /// <summary>
        /// Passes the new package row together with its package detail rows to the script.
        /// </summary>
        protected override void RunNewItemPackageEvent(System.Data.DataRow row, System.Data.DataRow[] packageDetailRows) {
            CashSaleNewItemPackageEventArgs eventArgs = new CashSaleNewItemPackageEventArgs(this, row, packageDetailRows);
            base.ScriptObject.RunMethod("OnNewItemPackage", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        /// <summary>
        /// The package detail row is wrapped in a CashSalePackageDetailRecord before it reaches the
        /// script.
        /// </summary>
        protected override void RunAssignNewItemPackageDetailEvent(CYDETOR.Data.DBSetting dbSetting, System.Data.DataRow packageMasterRow, System.Data.DataRow packageDetailRow, CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail) {
            CashSaleAssignNewItemPackageDetailEventArgs eventArgs = new CashSaleAssignNewItemPackageDetailEventArgs(this, packageMasterRow, new CashSalePackageDetailRecord(dbSetting, packageDetailRow), ipDetail);
            base.ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        protected override void RunPackageDetailColumnChangedEvent(System.Data.DataColumnChangeEventArgs e, System.Data.DataRow parentRow) {
            CashSalePackageDetailColumnChangedEventArgs eventArgs = new CashSalePackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            base.ScriptObject.RunMethod("OnPackageDetailColumnChanged", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        /// <summary>
        /// Returning false tells the base class not to add the detail, which AddDetail then reports
        /// as null.
        /// </summary>
        protected override bool RunBeforeNewDetailEvent() {
            CashSaleBeforeNewDetailEventArgs eventArgs = new CashSaleBeforeNewDetailEventArgs(this);
            base.ScriptObject.RunMethod("BeforeNewDetail", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
            return !(eventArgs.Cancel);
        }
        
        /// <summary>
        /// Same cancel contract as BeforeNewDetail, applied to package detail rows.
        /// </summary>
        protected override bool RunBeforeNewPackageDetailEvent() {
            CashSaleBeforeNewPackageDetailEventArgs eventArgs = new CashSaleBeforeNewPackageDetailEventArgs(this);
            base.ScriptObject.RunMethod("BeforeNewPackageDetail", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
            return !(eventArgs.Cancel);
        }
        
        protected override void RunNewPackageDetailEvent(System.Data.DataRow row, System.Data.DataRow parentRow) {
            CashSaleNewPackageDetailEventArgs eventArgs = new CashSaleNewPackageDetailEventArgs(this, row, parentRow);
            base.ScriptObject.RunMethod("OnNewPackageDetail", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        protected override void RunPackageDetailDeletingEvent(System.Data.DataRow row, System.Data.DataRow parentRow) {
            CashSalePackageDetailDeletingEventArgs eventArgs = new CashSalePackageDetailDeletingEventArgs(this, row, parentRow);
            base.ScriptObject.RunMethod("OnPackageDetailDeleting", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        protected override void RunPackageDetailDeletedEvent() {
            CashSalePackageDetailDeletedEventArgs eventArgs = new CashSalePackageDetailDeletedEventArgs(this);
            base.ScriptObject.RunMethod("OnPackageDetailDeleted", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        /// <summary>
        /// Gives the script the new row and the source row, source master and source type for a
        /// partial transfer.
        /// </summary>
        protected override void RunPartialTransferEvent(System.Data.DataRow newRow, string fromDocType, System.Data.DataRow fromDetailRow, System.Data.DataRow fromMasterRow) {
            CashSalePartialTransferEventArgs eventArgs = new CashSalePartialTransferEventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            base.ScriptObject.RunMethod("OnPartialTransfer", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        protected override void RunFullTransferOption1Event(System.Data.DataRow newRow, string fromDocType, System.Data.DataRow fromDetailRow, System.Data.DataRow fromMasterRow) {
            CashSaleFullTransferOption1EventArgs eventArgs = new CashSaleFullTransferOption1EventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            base.ScriptObject.RunMethod("OnFullTransferOption1", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        /// <summary>
        /// Unlike option 1, this option passes no source detail row, and option 3 below passes only
        /// the source type.
        /// </summary>
        protected override void RunFullTransferOption2Event(System.Data.DataRow newRow, string fromDocType, System.Data.DataRow fromMasterRow) {
            CashSaleFullTransferOption2EventArgs eventArgs = new CashSaleFullTransferOption2EventArgs(this, newRow, fromDocType, fromMasterRow);
            base.ScriptObject.RunMethod("OnFullTransferOption2", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        protected override void RunFullTransferOption3Event(System.Data.DataRow newRow, string fromDocType) {
            CashSaleFullTransferOption3EventArgs eventArgs = new CashSaleFullTransferOption3EventArgs(this, newRow, fromDocType);
            base.ScriptObject.RunMethod("OnFullTransferOption3", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
        }
        
        /// <summary>
        /// Returns Handled, so the base class can tell whether the script computed the subtotal
        /// itself.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(System.Data.DataRow row) {
            CashSaleCalcSubTotalEventArgs eventArgs = new CashSaleCalcSubTotalEventArgs(this, row);
            base.ScriptObject.RunMethod("CalcSubTotal", new System.Type[] {
                        eventArgs.GetType()}, new object[] {
                        eventArgs});
            return eventArgs.Handled;
        }
        
        /// <summary>
        /// Calculate negative quantity local total cost.
        /// </summary>
        protected override void CalcNegativeQtyLocalTotalCost(System.Data.DataRow row)
        {
            // Only negative quantities get a cost here. Stock-controlled items use the last unit
            // cost from earlier cash sales times Qty, and other items use the item cost from
            // InvoicingHelper. For example, a last unit cost of 10.00 with Qty -2 gives -20.00.
            // Rows with zero or positive quantity are left unchanged.
            decimal qty = Convert.ToDecimal(row["Qty"]);
            if (qty < 0)
            {
                string itemCode = row["ItemCode"].ToString();
                if (InvoicingHelper.IsStockControlItem(myDBSetting, itemCode))
                {
                    string uom = row["UOM"].ToString();
                    decimal localTotalCost = myDecimalSetting.RoundCost(this.GetLastLocalTotalCost(itemCode, uom) * qty);

                    row["LocalTotalCost"] = localTotalCost;
                }
                else
                {
                    decimal itemCost = InvoicingHelper.GetItemCost(myDBSetting, row["ItemCode"].ToString(), row["Uom"].ToString());
                    row["LocalTotalCost"] = myDecimalSetting.RoundCost(itemCost * Convert.ToDecimal(row["Qty"]));
                }
            }
        }
    }
}
