/*
 * Implements the credit-note sales document on top of a stock-aware sales base. The constructor
 * reads the default return and discount account IDs and resolves a posting group. InternalSave
 * then checks and normalizes the master and detail rows in a fixed order: serial numbers,
 * packages, over-transfer, tax date, currency rates, per-line quantities, cost total and GL
 * account numbers. It then stamps the audit fields, hands the document to the command's SaveData
 * and switches it to view mode. Overrides recompute price, cost and account number when a detail's
 * UOM, serial list or type needs it. The public add, insert and edit methods wrap base detail rows
 * in CreditNoteDetail. Each Run*Event override forwards a base hook to a named script method, and
 * the Before* hooks veto when the script sets Cancel.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.Stock.Location;
using CYDETOR.TelroNex.RegistryID.DefaultAccount;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.CommonAccounting;
using Convert = CYDETOR.Data.Convert;
using DefaultAccount = CYDETOR.TelroNex.RegistryID.DefaultAccount;



namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
	/// <summary>
	/// Passes "CN" to the base as this document's type code, and the same code is given to
	/// SerialNumberHelper when serial costs are recomputed.
	/// </summary>
	public class CreditNote : SalesWithStockDocument
	{
        #region Members
        /// <summary>
        /// Typed reference to the same command handed to the base; SaveData and LoadInvoiceItemQty
        /// are called through it, and Dispose clears it.
        /// </summary>
        private CreditNoteCommand myCommand;

        /// <summary>
        /// Fixed at construction from whether MemberNo has a value, and never recomputed later, so
        /// ShowBonusPointControls reflects the member state at load time.
        /// </summary>
        private bool myIsApplyBonusPoint;
        /// <summary>
        /// Filled from the registry's default sales-return account when the document is
        /// constructed.
        /// </summary>
        private String mySalesAccountID;
        /// <summary>
        /// Filled from the registry's default discount account when the document is constructed.
        /// </summary>
        private String myDiscountID;

        private decimal[] myFootersOrigAmount = new decimal[3];

        #region Detail Properties
        private DBString myDetailDiscount = new DBString(DBNull.Value);
        #endregion

        /// <summary>
        /// Resolved once from DebtorCode in the constructor; changing the debtor afterwards does
        /// not refresh it in this class.
        /// </summary>
        private PostingGroup myPostingGroup;
        #endregion

        /// <summary>
        /// Raised through ShowOverTransferedQty during save; with no subscriber the save goes on,
        /// and a handler returning false aborts it.
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;
        /// <summary>
        /// Receives the detail rows whose AccNo the GL object flags, just before
        /// InvalidAccNoException is thrown.
        /// </summary>
        public event InvalidAccountNoEventHandler InvalidAccountNoEvent;

        #region constructor
        internal CreditNote(CreditNoteCommand command, DataSet ds, Action aAction)
            : base("CN" , command, ds, aAction)
		{
            myCommand = command;
            // Name reported when a period-lock exception is raised for this document.
            myFunctionNameForPeriodLockException = "CreditNote";
            mySalesAccountID = myDBReg.GetString(new DefaultAccount.SalesReturnAccountID());
            myDiscountID = myDBReg.GetString(new DefaultAccount.DiscountAccountID());
            myIsApplyBonusPoint = MemberNo.HasValue;
            // Resolved from the current debtor code, so DebtorCode must already be readable from
            // the data set at this point.
            myPostingGroup = InvoicingHelper.GetPostingGroup((string)DebtorCode, ((InvoicingCommonCommand)myCommand).DBSetting, false);
		}

		/// <summary>
		/// Only the managed command reference is dropped here; the rest of the cleanup is left to
		/// the base Dispose.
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

        public CreditNoteCommand CreditNoteCommand
        {
            get { return myCommand; }
        }

        /// <summary>
        /// Returns the myAction field directly.
        /// </summary>
        [Obsolete("Use Action property instead.")]
        public Action CreditNoteAction
        {
            get { return myAction; }
        }

        /// <summary>
        /// Returns the myDataSet field directly.
        /// </summary>
        [Obsolete("Use DataSet property instead.")]
        public DataSet CreditNoteDataSet
        {
            get { return myDataSet; }
        }

        #region Save & Validate Data
        /// <summary>
        /// Runs in a fixed order: the base save work first, then the credit-note checks. Rates and
        /// totals are normalized before GL validation, and audit stamping and persisting come last.
        /// Any exception before SaveData leaves the document in its current action.
        /// </summary>
        protected override void InternalSave()
        {
            base.InternalSave();
                       
            // Serial-number quantities are only checked when the document posts to stock.
            if (PostToStock)
                CheckSerialNumberQuantityNotMatch();

            // Package rows are validated against the document date before any totals are derived
            // from them.
            ItemPackageHelper.ValidateItemPackage(
                ((InvoicingCommonCommand)myCommand).DBSetting,
                this.DataTableDetail,
                this.DataTablePackageDetail,
                (DateTime)this.DocDate,
                false,
                true);

            // A non-null table lists lines transferred beyond what is available. The handler is
            // asked without confirmation, and a false answer aborts the save with AbortException.
            DataTable dtOverTransfer = PartialTransferHelper.GetOverTransferTable(((InvoicingCommonCommand)myCommand).DBSetting, this.DataTableDetail, MasterRow);           
            if(dtOverTransfer != null)
                if(!ShowOverTransferedQty(dtOverTransfer.DefaultView, false))
                    throw new CYDETOR.TelroNex.ContextException.AbortException();

            // && binds tighter than ||, so TaxDate is cleared when the tax base currency is not
            // "MYR", or when TaxDate equals DocDate. For example, DocDate 5 Mar with TaxDate 5 Mar
            // clears it, while TaxDate 1 Mar is kept.
            if (myCommonCommand.TaxBaseCurrencyCode != "MYR" || TaxDate.HasValue && ((DateTime)DocDate).CompareTo((DateTime)TaxDate) == 0)
                TaxDate = DBNull.Value;

            if (myCommonCommand.TaxBaseCurrencyCode == "MYR")
            {
                // Only a TaxDate that differs from DocDate can still be set here, because equal
                // dates were cleared just above.
                if (TaxDate.HasValue)
                {
                    // Throws when DocDate compares later than TaxDate, and formats TaxDate into
                    // the message.
                    if (((DateTime)DocDate).CompareTo((DateTime)TaxDate) > 0)
                        throw new AppException(Localizer.GetString(CommonStringId.ExceptionMessage_TaxDateGreaterThanDocDate, myGeneralSetting.FormatDate((DateTime)TaxDate)));

                    // A remaining differing TaxDate also requires the GST IndicatorA setting to be
                    // non-empty.
                    if (((DateTime)DocDate).CompareTo((DateTime)TaxDate) != 0 && (CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(myDBSetting).GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.IndicatorA)).Length == 0)
                        throw new AppException(Localizer.GetString(CommonStringId.ExceptionMessage_GSTSelectedIndicatorA));
                }
            }

            // A document in the local currency is always forced to rate 1.
            if ((string)CurrencyCode == myGeneralSetting.LocalCurrencyCode && (decimal)CurrencyRate != 1M)
                CurrencyRate = 1;
            // When tax is based on the local currency (or none is set), the tax rate follows
            // CurrencyRate unless the registry allows a different GST rate. For example,
            // CurrencyRate 4.2 with ToTaxCurrencyRate 4.0 becomes 4.2.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                if ((decimal)ToTaxCurrencyRate != (decimal)CurrencyRate && !myDBReg.GetBoolean(new AllowDifferentGSTCurrencyRate()))
                    ToTaxCurrencyRate = CurrencyRate;
            }
            // Runs after the rule above and can override it. When the tax currency equals the
            // document currency, converting to tax currency is identity, so the rate becomes 1.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 && (string)CurrencyCode == myGeneralSetting.LocalCurrencyCode || myCommonCommand.TaxBaseCurrencyCode == (string)CurrencyCode)
            {
                if ((decimal)ToTaxCurrencyRate != 1M)
                    ToTaxCurrencyRate = 1;
            }

            System.Data.DataRow drMaster = MasterRow;
            decimal decLocalTotalCost = 0;

            // Each valid detail row is checked and, for normal lines, costed in one pass.
            foreach (DataRow dr in GetValidDetailRows())
            {
                decimal decFOCQty = Convert.ToDecimal(dr["FOCQty"]);
                decimal decQty = Convert.ToDecimal(dr["Qty"]);

                // A negative Qty is rejected outright.
                if (decQty < 0)
                    throw new CYDETOR.TelroNex.ContextException.NotAllowNegativeQuantityException();

                // Because negative Qty was already rejected, this in effect throws when Qty is
                // positive and FOCQty is negative.
                if (decQty > 0 && decFOCQty < 0 || decQty < 0 && decFOCQty > 0)
                    throw new QtyAndFOCQtyMustHaveSameSignException();

                // Rows that carry an item must name a stock location.
                if (dr["ItemCode"] != DBNull.Value && dr["Location"] == DBNull.Value)
                    throw new LocationNotAllowDBNullException();

                CommonFunction.CheckDiscountFormat(dr["Discount"].ToString(), dr["ItemCode"].ToString());

                // Each row with free quantity gets a global key once; an existing FOCDtlKey is
                // kept.
                if (decFOCQty != 0 && dr["FOCDtlKey"] == DBNull.Value)
                    dr["FOCDtlKey"] = ((InvoicingCommonCommand)myCommand).NewGlobalUniqueKey();

                // Only "N" rows with a non-negative subtotal add to cost, and each product is
                // rounded before summing. For example, UnitCost 2.50 × Qty 4 gives 10.00,
                // FOCUnitCost 2.50 × FOCQty 1 gives 2.50, so 12.50 is added.
                if (dr["DtlType"].ToString() == "N" && Convert.ToDecimal(dr["SubTotal"]) >= 0)
                {
                    decimal decQtyCost = myDecimalSetting.RoundCost(Convert.ToDecimal(dr["UnitCost"]) * Convert.ToDecimal(dr["Qty"]));
                    decimal decFOCQtyCost = myDecimalSetting.RoundCost(Convert.ToDecimal(dr["FOCUnitCost"]) * Convert.ToDecimal(dr["FOCQty"]));

                    decLocalTotalCost += decQtyCost + decFOCQtyCost;
                }
            }

            // Written even when no row qualifies, in which case it is 0.
            drMaster["LocalTotalCost"] = decLocalTotalCost;

            #region Posting Validation

            CYDETOR.TelroNex.GL.GL objGL = CYDETOR.TelroNex.GL.GL.Create(((InvoicingCommonCommand)myCommand).DBSetting);
            // Rows of type 'S', package child rows (non-null PackageDocKey) and rows with a null
            // or zero subtotal are skipped; the rest are taken in Seq order.
            DataRow[] drs1 = this.DataTableDetail.Select("DtlType <> 'S' AND PackageDocKey IS NULL AND SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
            DataRow[] drErrors = objGL.GetAbnormalAccountRows(drs1 , "AccNo");

            // Package detail rows are only checked when the normal rows produced no flagged rows.
            if (drErrors == null || drErrors.Length == 0)
            {
                DataRow[] drs2 = this.DataTablePackageDetail.Select("SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
                drErrors = objGL.GetAbnormalAccountRows(drs2, "AccNo");
            }
                
            if (drErrors != null)
            {
                // The handler sees the flagged rows before the exception stops the save.
                if (InvalidAccountNoEvent != null)
                    InvalidAccountNoEvent(drErrors);

                throw new InvalidAccNoException();
            }

            // Value-discount lines must carry a tax type consistent with the rest of the document.
            if(!InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail))
                throw new TaxTypeNotConsistentBug();

            #endregion

            // last modified
            drMaster.BeginEdit();

            // New documents are always stamped with the login user and server time; existing ones
            // are stamped unless myKeepLastModifiedInfo is set.
            if (!myKeepLastModifiedInfo || this.myAction == Action.New)
            {
                drMaster["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                drMaster["LastModified"] = myDBSetting.GetServerTime();
            }

            // The created fields are back-filled from the last-modified fields only when they are
            // unset. For the time, unset means it reads as DateTime.MinValue; for the user, it
            // means an empty string.
            if (Convert.ToDateTime(drMaster["CreatedTimeStamp"]) == DateTime.MinValue)
                drMaster["CreatedTimeStamp"] = drMaster["LastModified"];

            if (drMaster["CreatedUserID"].ToString().Length == 0)
                drMaster["CreatedUserID"] = drMaster["LastModifiedUserID"];

            // The counter rises by one on every save; the master edits are grouped between
            // BeginEdit and EndEdit.
            drMaster["LastUpdate"] = Convert.ToInt32(drMaster["LastUpdate"]) + 1;
            drMaster.EndEdit();

                // Persisting happens only after all checks pass, and the switch to View follows a
                // successful SaveData.
                myCommand.SaveData(this);

                myAction = Action.View;
            }
        #endregion Save & Validate Data

        #region event handle

        /// <summary>
        /// Transferred rows keep their source price and rescale it to the new UOM. Other rows
        /// reload price from the UOM, apply auto pricing and refresh the unit cost.
        /// </summary>
        protected override void UOMChanged_Detail(DataRow row)
        {
            DataRow drItemUOM = InvoicingHelper.GetItemUOMRow(myDBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());

            row.BeginEdit();

            // price by data from parent record
            if ((row.Table.Columns.Contains("FromDocType") && row["FromDocType"].ToString().Length > 0 ||
                row.Table.Columns.Contains("FromDocDtlKey") && row["FromDocDtlKey"].ToString().Length > 0))
            {
                if (drItemUOM != null)
                {
                    // The new UOM's rate decides the branch; a zero rate falls back to the UOM's
                    // own price with rate 1.
                    decimal decPrice = Convert.ToDecimal(drItemUOM["Rate"]);
                    if (decPrice == 0)
                    {
                        row["UnitPrice"] = drItemUOM["Price"];
                        row["Rate"] = 1;
                    }
                    else
                    {
                        decimal decUnitPrice = Convert.ToDecimal(row["UnitPrice"]);
                        decimal decRate = Convert.ToDecimal(row["Rate"]);
                        // Converts via the per-base-unit price. For example, UnitPrice 12 at Rate
                        // 12 moved to a UOM with Rate 1 gives 12 / 12 × 1 = 1.00 after sales-price
                        // rounding.
                        row["UnitPrice"] = myDecimalSetting.RoundSalesPrice((decUnitPrice / decRate) * decPrice);
                        row["Rate"] = drItemUOM["Rate"];
                    }
                }
                else
                {
                    // Without a UOM row the price is left as is and the rate resets to 1.
                    row["Rate"] = 1;
                }
            }
            else
            {
                if (drItemUOM != null)
                {
                    row["UnitPrice"] = myDecimalSetting.RoundSalesPrice(drItemUOM["Price"]);
                    row["Rate"] = drItemUOM["Rate"];
                }
                else
                {
                    row["Rate"] = 1;
                }

                // Runs after the UOM price is set, so auto pricing can replace it.
                ApplyAutoPrice(row, true);

                // Cost is looked up per item, UOM, location and batch as of the document date.
                UTDCostHelper utdCost = UTDCostHelper.Create(
                    myDBSetting,
                    row["itemCode"].ToString(),
                    row["UOM"].ToString(),
                    row["Location"].ToString(),
                    row["BatchNo"],
                    (DateTime)DocDate);

                row["UnitCost"] = utdCost.GetMostRecentlyCost().Cost;
            }

            // Keeps UserUOM in step with UOM on both paths.
            row["UserUOM"] = row["UOM"];
            row.EndEdit();
        }

        /// <summary>
        /// Picks AccNo in order: the posting-group entity, then the item's item group via SQL, then
        /// the command defaults; an empty result ends as DBNull.
        /// </summary>
        protected override void UpdateDetailAccountNo(DataRow row)
        {
            string strDtlType = row["DtlType"].ToString();

            // try to get a relevant 'SALESDISCOUNT' code
            if (myPostingAccountGroupEntity != null)
            {
                // Discount rows ("D" by percent, "V" by value) prefer the sales discount code and
                // fall back to the sales return code.
                if (strDtlType == "D" || strDtlType == "V")
                {
                    if (myPostingAccountGroupEntity.SalesDiscountCode != DBNull.Value)
                    {
                        row["AccNo"] = myPostingAccountGroupEntity.SalesDiscountCode;
                    }
                    else
                    {
                        row["AccNo"] = myPostingAccountGroupEntity.SalesReturnCode;
                    }

                }
                else { row["AccNo"] = myPostingAccountGroupEntity.SalesReturnCode; }
            }
            else
            {
                string strSQLCommand;

                // COALESCE applies the same discount-then-return fallback inside the query, with
                // ItemCode bound to the ? parameter.
                if (strDtlType == "D" || strDtlType == "V") { strSQLCommand = "SELECT COALESCE(A.SalesDiscountCode, A.SalesReturnCode) FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?"; }
                else { strSQLCommand = "SELECT A.SalesReturnCode FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?"; }
                object retVal = myDBSetting.ExecuteScalar(strSQLCommand, row["ItemCode"].ToString());

                // No matching item or a null code leaves AccNo as DBNull, so the default lookup
                // below runs.
                if (retVal == null || retVal == System.DBNull.Value)
                    row["AccNo"] = System.DBNull.Value;
                else
                    row["AccNo"] = retVal.ToString();
            }

            if (row["AccNo"] == System.DBNull.Value)
            {
                // Default fallback repeats the same rule: the discount code for "D"/"V" rows if it
                // is non-empty, otherwise the sales return code.
                if (strDtlType == "D" || strDtlType == "V")
                {
                    string strSalesDiscountCode = ((SalesCommonCommand)myCommand).GetDefaultSalesDiscountCode().ToString();

                    if (strSalesDiscountCode.Length > 0)
                    {
                        row["AccNo"] = strSalesDiscountCode;
                    }
                    else
                    {
                        row["AccNo"] = ((SalesCommonCommand)myCommand).GetDefaultSalesReturnCode();
                    }
                }
                else { row["AccNo"] = ((SalesCommonCommand)myCommand).GetDefaultSalesReturnCode(); }

                // An empty default code is stored as DBNull, not an empty string.
                if (row["AccNo"].ToString().Length == 0)
                    row["AccNo"] = System.DBNull.Value;
            }
        }

        protected override void SerialNoListChanged_Detail(DataRow row)
        {
            // Acts only when the serial-number module is enabled and the registry says stock-out
            // should use serial-number cost.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.SerialNo.Enable && myDBReg.GetBoolean(new UseSerialNumberCostForStockOut()))
            {
                UTDCostHelper utdCost = UTDCostHelper.Create(
                   myDBSetting,
                   row["itemCode"].ToString(),
                   row["UOM"].ToString(),
                   row["Location"].ToString(),
                   row["BatchNo"],
                   (DateTime)DocDate);

                // The most recent cost is set first; GetTotalCostBySN then works from the
                // serial-number table for this row.
                row["UnitCost"] = utdCost.GetMostRecentlyCost().Cost;

                new SerialNumberHelper(myDBSetting, "CN").GetTotalCostBySN(mydtSerialNo, row);
            }
        }

        #endregion

        #region Public Functions

        #region Normal Detail
        /// <summary>
        /// Each wrapper returns null whenever the base returns null; otherwise it wraps the same
        /// DataRow in a CreditNoteDetail bound to this document.
        /// </summary>
        public CreditNoteDetail AddDetail()
        {
            InvoicingCommonDetailRecord details = base.InternalAddNormalDetail();
            if (details == null)
                return null;
            return new CreditNoteDetail(details.DataRow, this);
        }

        public CreditNoteDetail InsertDetailBefore(int index)
        {
            InvoicingCommonDetailRecord details = base.InternalInsertNormalDetailBefore(index);
            if (details == null)
                return null;
            return new CreditNoteDetail(details.DataRow, this);
        }

        #endregion

        #region Sub Total Detail
        /// <summary>
        /// Inserts a subtotal row before the given index rather than appending.
        /// </summary>
        public CreditNoteDetail AddSubTotalDetail(int index)
        {
            InvoicingCommonDetailRecord details = base.InternalInsertSubTotalDetailBefore(index);
            if (details == null)
                return null;
            return new CreditNoteDetail(details.DataRow, this);
        }
        #endregion

        #region Discount Detail
        /// <summary>
        /// Inserts a percentage discount line before index with its own tax type.
        /// </summary>
        public CreditNoteDetail AddDiscountDetail(String description, decimal discountPercentage, String taxType, int index)
        {
            InvoicingCommonDetailRecord details = base.InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
            if (details == null)
                return null;
            return new CreditNoteDetail(details.DataRow, this);
        }

        /// <summary>
        /// Inserts a fixed-value discount line before index with its own tax type.
        /// </summary>
        public CreditNoteDetail AddValueDiscountDetail(String description, decimal discountValue, String taxType, int index)
        {
            InvoicingCommonDetailRecord details = base.InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
            if (details == null)
                return null;
            return new CreditNoteDetail(details.DataRow, this);
        }

        #endregion

        #region Edit Detail
        /// <summary>
        /// Looks the row up by its detail key.
        /// </summary>
        public CreditNoteDetail EditDetail(long dtlKey)
        {
            InvoicingCommonDetailRecord details = base.InternalEditDetail(dtlKey);
            if (details == null)
                return null;
            return new CreditNoteDetail(details.DataRow, this);
        }
        #endregion

        #region Package
        /// <summary>
        /// Adds a package by its package document key.
        /// </summary>
        public CreditNoteDetail AddPackage(long packageDocKey)
        {
            InvoicingCommonDetailRecord details = base.InternalAddPackage(packageDocKey);
            if (details == null)
                return null;
            return new CreditNoteDetail(details.DataRow, this);
        }

        /// <summary>
        /// Adds a package by its item package code.
        /// </summary>
        public CreditNoteDetail AddPackage(string itemPackageCode)
        {
            InvoicingCommonDetailRecord details = base.InternalAddPackage(itemPackageCode);
            if (details == null)
                return null;
            return new CreditNoteDetail(details.DataRow, this);
        }

        /// <summary>
        /// Package detail rows are returned as the base record, not wrapped.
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

        #region Partial Transfer
        /// <summary>
        /// Only invoice ("IV") sources are accepted, and not while the document is in View; the new
        /// row is placed using the last sequence of the valid rows.
        /// </summary>
        public CreditNotePartialTransferDetail AddPartialTransferDetail
            (string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            if (fromDocType != "IV")
                throw new ArgumentException("fromDocType must be IV.");

            if (this.myAction == Action.View)
                throw new AppException(Localizer.GetString(CreditNoteStringId.ErrorMessage_UnableAddPartialTransfer));

            int lastSeq = SeqUtils.GetLastSeq(GetValidDetailRows());

            return this.InternalAddPartialTransferDetail(lastSeq, fromDocType, fromDocDtlKey, transferMaster);
        }
        #endregion

        #region InternalAddPartialTransferDetail
        private CreditNotePartialTransferDetail InternalAddPartialTransferDetail(int seq, string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            // The base creates the row from the source detail; the record wrapper is then built
            // with the master table and the transferMaster flag.
            DataRow row = base.InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);

            CreditNotePartialTransferDetail record = CreditNotePartialTransferDetail.Create(
                    this.mydtMaster,
                    row,
                    ((InvoicingCommonCommand)myCommand).DBSetting,
                    transferMaster);

            // When the source line belongs to a package, its package details are copied across
            // from the source detail key to the new key.
            if (row["PackageDocKey"] != DBNull.Value)
            {
                TransferFrom transFrom = TransferHelper.DocumentTypeToTransferFrom(fromDocType);
                PerformItemPackageTransfer(transFrom, record.FromDocDtlKey, record.DtlKey, true);
            }

            return record;
        }
        #endregion

        #region ShowOverTransferedQty
        /// <summary>
        /// With no subscriber this returns true, so the save continues without confirmation.
        /// </summary>
        private bool ShowOverTransferedQty(DataView dv, bool askConfirmation)
        {
            if (ConfirmOverTransferedQtyEvent == null)
                return true;
            else
                return ConfirmOverTransferedQtyEvent(myDBSetting, dv, askConfirmation);
        }
        #endregion

        #region Show Membership Point Controls
        /// <summary>
        /// Applies the bonus-point flag fixed in the constructor to both master and detail
        /// controls.
        /// </summary>
        public void ShowBonusPointControls()
        {
            ShowMasterBonusPointControls(myIsApplyBonusPoint);
            ShowDetailBonusPointControls(myIsApplyBonusPoint);
        }
        #endregion

        /// <summary>
        /// Recomputes account numbers through the base, which can reach the UpdateDetailAccountNo
        /// override.
        /// </summary>
        public void RefreshAccNo()
        {
            this.InternalRefreshAccountNo();
        }

        #endregion

        #region Protected function

        /// <summary>
        /// option 1 sets UnitCost, 2 sets FOCUnitCost, 3 sets both. Local cost is divided by
        /// quantity × CurrencyRate to get a document-currency unit cost; for example,
        /// LocalTotalCost 100, Qty 10 and rate 2 give 5.00. A quantity of 0 or less leaves the cost
        /// unchanged.
        /// </summary>
        private void CalculateTransferedUnitCost(DataRow transferedRow, DataRow detailRow, int option)
        {
            if (option == 1 || option == 3)
            {
                decimal transferedQty = Convert.ToDecimal(transferedRow["Qty"]);
                transferedQty = myDecimalSetting.RoundQuantity(transferedQty);
                if (transferedQty > 0)
                {
                    decimal localCost = Convert.ToDecimal(transferedRow["LocalTotalCost"]);
                    detailRow["UnitCost"] = myDecimalSetting.RoundCost(localCost / (transferedQty * (decimal)CurrencyRate));
                }
            }

            if (option == 2 || option == 3)
            {
                decimal transferedFOCQty = Convert.ToDecimal(transferedRow["FOCQty"]);
                if (transferedFOCQty > 0)
                {
                    transferedFOCQty = myDecimalSetting.RoundQuantity(transferedFOCQty);
                    decimal localFOCTotalCost = Convert.ToDecimal(transferedRow["LocalFOCTotalCost"]);
                    detailRow["FOCUnitCost"] = myDecimalSetting.RoundCost(localFOCTotalCost / (transferedFOCQty * (decimal)CurrencyRate));
                }
            }
        }

        /// <summary>
        /// Acts only for rows transferred from an invoice and uses only the first row loaded for
        /// the source key. Unlike the overload above, it divides by quantity alone; for example,
        /// LocalTotalCost 90 over Qty 3 gives 30.00.
        /// </summary>
        private void CalculateTransferedUnitCost(DataRow detailRow)
        {
            if (detailRow["FromDocType"] != System.DBNull.Value &&
                detailRow["FromDocDtlKey"] != System.DBNull.Value)
            {
                DataTable dtTransferedItemQty = null;
                if (detailRow["FromDocType"].ToString() == "IV")
                {
                    dtTransferedItemQty = myCommand.LoadInvoiceItemQty(detailRow["FromDocDtlKey"], false);
                    if (dtTransferedItemQty.Rows.Count > 0)
                    {
                        DataRow dr = dtTransferedItemQty.Rows[0];

                        decimal transferedQty = Convert.ToDecimal(dr["Qty"]);
                        transferedQty = myDecimalSetting.RoundQuantity(transferedQty);

                        decimal localCost = Convert.ToDecimal(dr["LocalTotalCost"]);

                        detailRow["UnitCost"] = myDecimalSetting.RoundCost(localCost / transferedQty);

                        decimal transferedFOCQty = Convert.ToDecimal(dr["FOCQty"]);
                        // FOC cost is only set when the source had a positive free quantity.
                        if (transferedFOCQty > 0)
                        {
                            transferedFOCQty = myDecimalSetting.RoundQuantity(transferedFOCQty);
                            decimal localFOCTotalCost = Convert.ToDecimal(dr["LocalFOCTotalCost"]);
                            detailRow["FOCUnitCost"] = myDecimalSetting.RoundCost(localFOCTotalCost / transferedFOCQty);
                        }
                    }
                }
            }
        }

        #endregion

        #region RunEvent

        /// <summary>
        /// Each Run* override builds typed args and calls the script method of the matching name.
        /// This one returns false when the script sets Cancel, which blocks the edit.
        /// </summary>
        protected internal override bool RunBeforeEditEvent()
        {
            CreditNoteBeforeEditEventArgs eventArg = new CreditNoteBeforeEditEventArgs(this);
            ScriptObject.RunMethod("BeforeEdit", new Type[] { eventArg.GetType() }, new object[] { eventArg });

            return !eventArg.Cancel;
        }

        protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            CreditNoteDetailColumnChangedEventArgs eventArg = new CreditNoteDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            CreditNoteMasterColumnChangedEventArgs eventArg = new CreditNoteMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunNewDetailEvent(DataRow row)
        {
            CreditNoteNewDetailEventArgs eventArg = new CreditNoteNewDetailEventArgs(this, row);
            ScriptObject.RunMethod("OnNewDetail", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunDetailDeletingEvent(DataRow row)
        {
            CreditNoteDetailDeletingEventArgs eventArg = new CreditNoteDetailDeletingEventArgs(this, row);
            ScriptObject.RunMethod("OnDetailDeleting", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunDetailDeletedEvent()
        {
            CreditNoteDetailDeletedEventArgs eventArg = new CreditNoteDetailDeletedEventArgs(this);
            ScriptObject.RunMethod("OnDetailDeleted", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            CreditNoteNewItemPackageEventArgs eventArg = new CreditNoteNewItemPackageEventArgs(this, row, packageDetailRows);
            ScriptObject.RunMethod("OnNewItemPackage", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, ItemPackageMaintainanceDetail ipDetail)
        {
            CreditNoteAssignNewItemPackageDetailEventArgs eventArg = new CreditNoteAssignNewItemPackageDetailEventArgs(
                this, 
                packageMasterRow, 
                new CreditNotePackageDetailRecord(dbSetting, packageDetailRow),
                ipDetail);
            ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            CreditNotePackageDetailColumnChangedEventArgs eventArg = new CreditNotePackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        /// <summary>
        /// A script that sets Cancel blocks the new detail row.
        /// </summary>
        protected override bool RunBeforeNewDetailEvent()
        {
            CreditNoteBeforeNewDetailEventArgs beforeNewDetailArg = new CreditNoteBeforeNewDetailEventArgs(this);
            ScriptObject.RunMethod("BeforeNewDetail", new Type[] { beforeNewDetailArg.GetType() }, new object[] { beforeNewDetailArg });

            return !beforeNewDetailArg.Cancel;
        }

        /// <summary>
        /// A script that sets Cancel blocks the new package detail row.
        /// </summary>
        protected override bool RunBeforeNewPackageDetailEvent()
        {
            CreditNoteBeforeNewPackageDetailEventArgs eventArg = new CreditNoteBeforeNewPackageDetailEventArgs(this);
            ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { eventArg.GetType() }, new object[] { eventArg });

            return !eventArg.Cancel;
        }

        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            CreditNoteNewPackageDetailEventArgs eventArg = new CreditNoteNewPackageDetailEventArgs(this, row, parentRow);
            ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            CreditNotePackageDetailDeletingEventArgs eventArg = new CreditNotePackageDetailDeletingEventArgs(this, row, parentRow);
            ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunPackageDetailDeletedEvent()
        {
            CreditNotePackageDetailDeletedEventArgs eventArg = new CreditNotePackageDetailDeletedEventArgs(this);
            ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunPartialTransferEvent(DataRow newRow,
            string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            CreditNotePartialTransferEventArgs eventArg = new CreditNotePartialTransferEventArgs(
                this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            ScriptObject.RunMethod("OnPartialTransfer", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }
        
        protected override void RunFullTransferOption1Event(DataRow newRow,
            string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            CreditNoteFullTransferOption1EventArgs eventArg = new CreditNoteFullTransferOption1EventArgs(
                this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunFullTransferOption2Event(DataRow newRow,
            string fromDocType, DataRow fromMasterRow)
        {
            CreditNoteFullTransferOption2EventArgs eventArg = new CreditNoteFullTransferOption2EventArgs(
                this, newRow, fromDocType, fromMasterRow);
            ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        protected override void RunFullTransferOption3Event(DataRow newRow, string fromDocType)
        {
            CreditNoteFullTransferOption3EventArgs eventArg = new CreditNoteFullTransferOption3EventArgs(
                this, newRow, fromDocType);
            ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { eventArg.GetType() }, new object[] { eventArg });
        }

        /// <summary>
        /// Returns the script's Handled flag, telling the caller whether the script computed the
        /// subtotal.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            CreditNoteCalcSubTotalEventArgs eventArg = new CreditNoteCalcSubTotalEventArgs(this, row);
            ScriptObject.RunMethod("CalcSubTotal", new Type[] { eventArg.GetType() }, new object[] { eventArg });
            return eventArg.Handled;
        }

        #endregion

    	#region CreditNote Header Properties
        /// <summary>
        /// Header properties read and write master-row columns directly; DBString values go through
        /// Convert.ToDBObject.
        /// </summary>
        public DBString OurInvoiceNo
        {
            get { return Convert.ToDBString(myRow["OurInvoiceNo"]); }
            set { myRow["OurInvoiceNo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Boolean flags are stored as text via BooleanToText and read back with TextToBoolean.
        /// </summary>
        public bool PostToStock
        {
            get { return Convert.TextToBoolean(myRow["PostToStock"]); }
            set { myRow["PostToStock"] = Convert.BooleanToText(value); }
        }

        public bool PostToGL
        {
            get { return Convert.TextToBoolean(myRow["PostToGL"]); }
            set { myRow["PostToGL"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Read-only; there is no setter for this key.
        /// </summary>
        public Int64 ReferDocKey
        {
            get { return Convert.ToInt64(myRow["ReferDocKey"]); }
        }

        public bool CalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
            set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }

        public DBString TaxDocNo
        {
            get { return Convert.ToDBString(myRow["TaxDocNo"]); }
            set { myRow["TaxDocNo"] = Convert.ToDBObject(value); }
        }

        public DBString Reason
        {
            get { return Convert.ToDBString(myRow["Reason"]); }
            set { myRow["Reason"] = Convert.ToDBObject(value); }
        }

        public DBString CNType
        {
            get { return Convert.ToDBString(myRow["CNType"]); }
            set { myRow["CNType"] = Convert.ToDBObject(value); }
        }

        #endregion


    }

    /// <summary>
    /// Thin wrapper that also exposes the underlying detail DataRow to callers.
    /// </summary>
    public class CreditNoteDetail : CreditNoteDetailRecord
    {
        internal CreditNoteDetail(DataRow row, CreditNote doc)
            : base(row, doc)
        {
        }

        public DataRow DetailRow
        {
            get { return myRow; }
        }
    }
}
