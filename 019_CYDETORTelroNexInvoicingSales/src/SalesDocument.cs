/*
 * Keeps the sales-side behaviour shared by the sales documents built on InvoicingDocument. Master,
 * detail and package-detail column changes reprice lines through auto price and the
 * multi-dimensional price book, recompute member bonus points, and refill item, address, tax and
 * account fields from the database. It offers a debtor credit check and, on save, a check for
 * duplicate customer PO numbers on lines. Transfers copy quotation, sales order, delivery order or
 * invoice lines into this document, either partially by item and quantity or in full under three
 * layouts, and record transferred source documents in the full-transfer table. During bulk work
 * the flags myEnableMultiDimensionalPriceBook,
 * myEnableUpdateAllDetailFromMultiDimensionalPriceBook and EnableAutoPrice are switched off and
 * restored in finally blocks, so the column-change handlers do not reprice on every field write;
 * any new bulk code must keep that pairing.
 */
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.SalesCreditControl;
using CYDETOR.TelroNex.RegistryID.AutoPriceID;
using CYDETOR.TelroNex.RegistryID.BonusPoint;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.Utils;
using Convert = CYDETOR.Data.Convert;
using DateTime = System.DateTime;
using DBNull = System.DBNull;
using Math = System.Math;
using MidpointRounding = System.MidpointRounding;
using StringBuilder = System.Text.StringBuilder;
using BonusPointRoundingMethod = CYDETOR.TelroNex.RegistryID.BonusPoint.BonusPointRoundingMethod;
using CYDETOR.Parser;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    // Registry IDs read here; the Invoicing enums of the same names are not meant.
    using UpdateItemPriceOption = CYDETOR.TelroNex.RegistryID.AutoPriceID.UpdateItemPriceOption;
    using UpdateItemPriceConfirmationOption = CYDETOR.TelroNex.RegistryID.AutoPriceID.UpdateItemPriceConfirmationOption;
    using DefaultDocumentRoundingMethod = CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod;

    #region SalesDocument

    /// <summary>
    /// Abstract base for the sales document types. It reads DebtorCode, SalesAgent, SalesLocation
    /// and the other master columns straight from myRow. It keeps the debtor's discount, tax type
    /// and posting account group in fields it sets on the base class, and reloads them whenever the
    /// debtor changes or a transfer brings in a new debtor.
    /// </summary>
    public abstract class SalesDocument : InvoicingDocument
    {
        /// <summary>
        /// Set by the UI. When true, CheckDocumentAddress neither compares the delivery address
        /// with the debtor or branch address nor offers to replace it.
        /// </summary>
        bool myIsDeliveryAddressEditedManually;
        /// <summary>
        /// When false, CheckCreditControl throws SuspendAccNotAllowToSaveException for a suspended
        /// debtor. When true, a suspended account can still be saved, and its credit and overdue
        /// limits are not checked at all.
        /// </summary>
        bool myIsAllowSuspendedAcc;
        bool myIncludeOutstandingSO;
        /// <summary>
        /// The same object as the command given to the base constructor, kept with its sales type.
        /// Bonus point method, IsApplyBonusPoint and the default sales and sales discount accounts
        /// are read through it.
        /// </summary>
        protected SalesCommonCommand mySalesCommonCommand;
        /// <summary>
        /// Resolves multi-dimensional price book rules in ApplyMultiDimensionalPriceBook. It is
        /// created once per document in the constructor.
        /// </summary>
        protected PriceBookRule myPriceBookRule;
        /// <summary>
        /// Works out credit and overdue limit status in CheckCreditControl. It can be replaced
        /// through SalesCreditControl.
        /// </summary>
        protected CreditControl myCreditControl;
        /// <summary>
        /// Turned off by MasterAccountNoChanged while it copies debtor fields, so the SalesAgent
        /// and DisplayTerm writes it makes do not each start a whole-document reprice from
        /// MasterColumnChanged. It is turned back on in finally, and one reprice then runs for the
        /// new debtor.
        /// </summary>
        bool myEnableUpdateAllDetailFromMultiDimensionalPriceBook = true;
        /// <summary>
        /// Gate for automatic bonus point recalculation. When false, ReCalculateBonusPoint returns
        /// at once, the column-change handlers skip their per-row point calculations, and
        /// SetTotalBonusPointToMasterRow sums line points even under the net-total method.
        /// </summary>
        bool myRecalculateMemberPoint = true;
        /// <summary>
        /// Checked by ApplyMultiDimensionalPriceBook. ItemCodeChanged_Detail clears it while
        /// filling item fields, so the UOM and Location writes do not each run a price book lookup,
        /// and then applies the book once.
        /// </summary>
        bool myEnableMultiDimensionalPriceBook = true;

        /// <summary>
        /// Builds the price book and credit control helpers, then loads the debtor's discount, tax
        /// type and posting account group from the debtor code already in the master row. It
        /// subscribes to package-detail row deletion, which Dispose undoes.
        /// </summary>
        public SalesDocument(string docType, SalesCommonCommand command, System.Data.DataSet ds, Action action)
            : base(docType, command, ds, action)
        {
            this.myPriceBookRule = PriceBookRule.Create(this.myDBSetting);
            this.myCreditControl = CreditControl.Create(this.myDBSetting);
            this.mySalesCommonCommand = command;

            // A null DiscountInfo means the debtor has no sales discount, and the account discount
            // is left null.
            DiscountInfo discountInfo = this.myCommonCommand.StockPrice.GetSalesDiscountInfo(this.myRow["DebtorCode"].ToString());
            if (discountInfo != null)
            {
                // Evaluating the discount against a zero amount only tests that
                // MarkupDiscountParser can read it; the result is thrown away. Any exception
                // clears the discount instead of failing construction, so auto pricing never
                // copies a discount text the parser rejects.
                try
                {
                    this.myMasterAccountDiscount = discountInfo.Discount;
                    MarkupDiscountParser.CalcDiscount(0, (string)this.myMasterAccountDiscount);
                }
                catch
                {
                    this.myMasterAccountDiscount = (DBString)DBNull.Value;
                }
            }
            else
            {
                this.myMasterAccountDiscount = (DBString)DBNull.Value;
            }

            // Tax type and posting account group come straight from the Debtor row. A debtor code
            // that matches no debtor gives a null tax type and a null posting group.
            this.myMasterAccountTaxType = GetDebtorTaxType(this.myRow["DebtorCode"].ToString());
            this.LoadDebtorPostingAccountGroupEntity(this.myRow["DebtorCode"].ToString());
            this.myIncludeOutstandingSO = this.myDBReg.GetBoolean(new IncludeOutstandingSO());

            // For these five bonus-point types, bonus points apply only when the master row
            // already carries a member number. Other types leave IsApplyBonusPoint as the command
            // had it.
            if (docType == "IV"
                || docType == "CS"
                || docType == "CN"
                || docType == "DN"
                || docType == "BR")
            {
                this.mySalesCommonCommand.IsApplyBonusPoint = this.MemberNo.HasValue;
            }

            // Deleting a package item changes the points of its parent line, so the handler
            // recomputes bonus points. The subscription is removed again in Dispose.
            this.mydtPackageDetail.RowDeleted += mydtPackageDetail_RowDeleted;

            TaxType.Create(this.myDBSetting);
        }

        /// <summary>
        /// Unhooks the package-detail handler only on explicit disposal, then lets the base release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.mydtPackageDetail.RowDeleted -= mydtPackageDetail_RowDeleted;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// ExecuteScalar returns null when no debtor has this account number. That maps to a null
        /// DBString, not an empty one.
        /// </summary>
        DBString GetDebtorTaxType(string debtorCode)
        {
            object taxType = myDBSetting.ExecuteScalar("SELECT TaxType FROM Debtor WHERE AccNo=?", debtorCode);

            if (taxType != null)
            {
                return Convert.ToDBString(taxType);
            }
            else
            {
                return (DBString)DBNull.Value;
            }
        }

        /// <summary>
        /// Replaces myPostingAccountGroupEntity with the debtor's group. When the debtor row is
        /// missing the entity becomes null, and UpdateDetailAccountNo then falls back to item group
        /// accounts.
        /// </summary>
        void LoadDebtorPostingAccountGroupEntity(string debtorCode)
        {
            PostingAccountGroupCommand command = PostingAccountGroupCommand.Create(this.myDBSetting);
            object accGroup = this.myDBSetting.ExecuteScalar("SELECT AccountGroup FROM Debtor WHERE AccNo=?", debtorCode);

            if (accGroup == null)
            {
                this.myPostingAccountGroupEntity = null;
                return;
            }

            this.myPostingAccountGroupEntity = command.GetPostingAccountGroup(accGroup.ToString());
        }

        #region Properties

        public bool IsDeliveryAddressEditedManually
        {
            get { return myIsDeliveryAddressEditedManually; }
            set { myIsDeliveryAddressEditedManually = value; }
        }

        public bool IsAllowSuspendedAcc
        {
            get { return myIsAllowSuspendedAcc; }
            set { myIsAllowSuspendedAcc = value; }
        }

        /// <summary>
        /// Read-only: the rule object is built once in the constructor and kept for the life of the
        /// document.
        /// </summary>
        public PriceBookRule PriceBookRule
        {
            get { return myPriceBookRule; }
        }

        /// <summary>
        /// Settable so a caller can supply another CreditControl; CheckCreditControl uses whichever
        /// object is set when it runs.
        /// </summary>
        public CreditControl SalesCreditControl
        {
            get { return myCreditControl; }
            set { myCreditControl = value; }
        }

        public bool RecalculateMemberPoint
        {
            get { return myRecalculateMemberPoint; }
            set { myRecalculateMemberPoint = value; }
        }

        /// <summary>
        /// Exposes the flag that ApplyMultiDimensionalPriceBook checks. ItemCodeChanged_Detail sets
        /// it back to true in its finally block, whatever a caller had set before.
        /// </summary>
        public bool EnableMultiDimensionalPriceBook
        {
            get { return myEnableMultiDimensionalPriceBook; }
            set { myEnableMultiDimensionalPriceBook = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by ConfirmNotSameDeliveryAddress. Returning true replaces the delivery address
        /// with the branch's or the debtor's.
        /// </summary>
        public event ConfirmNotSameAddressEventHandler ConfirmNotSameDeliveryAddressEvent;
        /// <summary>
        /// Asked when the credit limit status is anything other than NoBlock. Returning false, or
        /// having no handler at all, blocks the save with
        /// ViolateCreditLimitNotAllowToSaveException.
        /// </summary>
        public event ViolateCreditLimitEventHandler ViolateCreditLimitEvent;
        /// <summary>
        /// Asked when the overdue limit status is anything other than NoBlock. Returning false, or
        /// having no handler, blocks the save with ViolateOverdueLimitNotAllowToSaveException.
        /// </summary>
        public event ViolateOverdueLimitEventHandler ViolateOverdueLimitEvent;
        /// <summary>
        /// Asked before all lines are repriced when the confirmation option is 0.
        /// </summary>
        public event ConfimUpdatePriceBookRulesEventHandler ConfimUpdatePriceBookRulesEvent;
        /// <summary>
        /// Told to show or hide the master-level bonus point controls as membership and the bonus
        /// settings change.
        /// </summary>
        public event ToggleVisibilityEventHandler ShowMasterBonusPointControlsEvent;
        public event ToggleVisibilityEventHandler ShowDetailBonusPointControlsEvent;

        /// <summary>
        /// Without a handler the answer is false, so the delivery address is kept as it is.
        /// </summary>
        protected bool ConfirmNotSameDeliveryAddress()
        {
            if (ConfirmNotSameDeliveryAddressEvent != null)
            {
                return ConfirmNotSameDeliveryAddressEvent();
            }

            return false;
        }

        /// <summary>
        /// Without a handler the answer is true, so repricing goes ahead without asking.
        /// </summary>
        bool ConfirmPriceBookRule()
        {
            if (ConfimUpdatePriceBookRulesEvent != null)
            {
                return ConfimUpdatePriceBookRulesEvent();
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Rejects a save when a line's customer PO number already appears on another document of
        /// the same type for the same debtor. Lines copied from another document (FromDocType or
        /// FullTransferOption set) are skipped. Each distinct PO number is queried once, so two
        /// lines of this document sharing a number are not a duplicate of each other.
        /// </summary>
        protected void CheckDuplicateYourPONo()
        {
            // Document types whose detail table has no YourPONo column have nothing to check.
            if (!this.mydtDetail.Columns.Contains("YourPONo"))
            {
                return;
            }

            bool containsFromDocType = this.mydtDetail.Columns.Contains("FromDocType");
            bool containsFullTransferOption = this.mydtDetail.Columns.Contains("FullTransferOption");
            List<string> yourPONoList = new List<string>();

            foreach (DataRow row in this.mydtDetail.Rows)
            {
                // Deleted rows cannot be read in their current version and no longer count.
                if (row.RowState != DataRowState.Deleted)
                {
                    if (containsFromDocType && !row.IsNull("FromDocType"))
                    {
                        continue;
                    }

                    if (containsFullTransferOption && !row.IsNull("FullTransferOption"))
                    {
                        continue;
                    }

                    string yourPONo = row["YourPONo"].ToString();

                    if (yourPONo.Length > 0 && !yourPONoList.Contains(yourPONo))
                    {
                        // The current document is excluded by DocKey, so saving an existing
                        // document again does not match itself. The master table is named after
                        // the document type, and its lines table is that name with DTL appended.
                        string sql = string.Format("SELECT DISTINCT A.DocNo FROM {0} A, {0}DTL B WHERE A.DocKey=B.DocKey AND B.YourPONo=? AND B.DocKey<>? AND A.DebtorCode=?", this.myDocType);
                        DataTable dupYourPONoTable = this.myDBSetting.GetDataTable(sql, false, yourPONo, this.DocKey, this.DebtorCode.ToString());

                        if (dupYourPONoTable.Rows.Count > 0)
                        {
                            // Builds a comma-separated list of the clashing document numbers, for
                            // example two matches give "IV-1, IV-2", which the exception carries
                            // with the PO number.
                            string st = "";

                            foreach (DataRow dupRow in dupYourPONoTable.Rows)
                            {
                                if (st.Length > 0)
                                {
                                    st += ", ";
                                }

                                st += dupRow["DocNo"].ToString();
                            }

                            throw new DuplicateYourPONoException(yourPONo, st);
                        }

                        // Recorded only after the query finds no clash, since a clash has already
                        // thrown.
                        yourPONoList.Add(yourPONo);
                    }
                }
            }

        }

        /// <summary>
        /// Offers to put the debtor's addresses back when the document's invoice or delivery
        /// address differs from the debtor's. Addresses the user edited by hand are left out, both
        /// being manual ends the check at once, and nothing is compared unless the user holds the
        /// SYS_BHV_CHECK_DOC_ADDRESS right.
        /// </summary>
        protected override void CheckDocumentAddress()
        {
            if (this.IsInvoiceAddressEditedManually && this.IsDeliveryAddressEditedManually)
            {
                return;
            }

            if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_CHECK_DOC_ADDRESS", false))
            {
                if (!this.IsInvoiceAddressEditedManually)
                {
                    if (!CommonFunction.IsSameMainAddress(this.mydtMaster, this.myDBSetting, true))
                    {
                        // ConfirmNotSameMainAddress comes from the base class. A yes copies the
                        // debtor's four address lines into InvAddr1 to InvAddr4.
                        if (this.ConfirmNotSameMainAddress())
                        {
                            this.ApplyInvoiceAddressFromDebtor();
                        }
                    }
                }

                if (!this.IsDeliveryAddressEditedManually)
                {
                    if (!CommonFunction.IsSameDeliveryAddress(this.mydtMaster, this.myDBSetting, true))
                    {
                        if (this.ConfirmNotSameDeliveryAddress())
                        {
                            this.ApplyDeliveryAddressFromDebtor();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Copies the debtor's Address1 to Address4 into the invoice address. A debtor code with no
        /// debtor row leaves the address unchanged.
        /// </summary>
        void ApplyInvoiceAddressFromDebtor()
        {
            string debtorCode = this.MasterRow["DebtorCode"].ToString();
            DataRow debtorRow = this.myDBSetting.GetFirstDataRow("SELECT Address1, Address2, Address3, Address4 FROM Debtor WHERE AccNo=?", debtorCode);

            if (debtorRow != null)
            {
                this.MasterRow["InvAddr1"] = debtorRow["Address1"];
                this.MasterRow["InvAddr2"] = debtorRow["Address2"];
                this.MasterRow["InvAddr3"] = debtorRow["Address3"];
                this.MasterRow["InvAddr4"] = debtorRow["Address4"];
            }
        }

        /// <summary>
        /// With a branch code the delivery address comes from that branch of the debtor; without
        /// one it comes from the debtor's own delivery address. A branch or debtor not found leaves
        /// the fields unchanged, and a branch code that matches nothing does not fall back to the
        /// debtor.
        /// </summary>
        void ApplyDeliveryAddressFromDebtor()
        {
            string debtorCode = this.MasterRow["DebtorCode"].ToString();
            string branchCode = this.MasterRow["BranchCode"].ToString();

            if (branchCode.Length > 0)
            {
                DataRow branchRow = this.myDBSetting.GetFirstDataRow("SELECT Address1, Address2, Address3, Address4 FROM Branch WHERE AccNo=? AND BranchCode=?", debtorCode, branchCode);

                if (branchRow != null)
                {
                    this.MasterRow["DeliverAddr1"] = branchRow["Address1"];
                    this.MasterRow["DeliverAddr2"] = branchRow["Address2"];
                    this.MasterRow["DeliverAddr3"] = branchRow["Address3"];
                    this.MasterRow["DeliverAddr4"] = branchRow["Address4"];
                }
            }
            else
            {
                DataRow debtorRow = this.myDBSetting.GetFirstDataRow("SELECT DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4 FROM Debtor WHERE AccNo=?", debtorCode);
                if (debtorRow != null)
                {
                    this.MasterRow["DeliverAddr1"] = debtorRow["DeliverAddr1"];
                    this.MasterRow["DeliverAddr2"] = debtorRow["DeliverAddr2"];
                    this.MasterRow["DeliverAddr3"] = debtorRow["DeliverAddr3"];
                    this.MasterRow["DeliverAddr4"] = debtorRow["DeliverAddr4"];
                }
            }

        }

        /// <summary>
        /// Extends the base handler. A change of agent, terms or document date can select different
        /// price book rules, so all lines may be repriced. Member number and net total changes
        /// drive bonus points.
        /// </summary>
        protected override void MasterColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            base.MasterColumnChanged(sender, e);

            if (string.Compare(e.Column.ColumnName, "SalesAgent", true) == 0
                || string.Compare(e.Column.ColumnName, "DisplayTerm", true) == 0
                || string.Compare(e.Column.ColumnName, "DocDate", true) == 0)
            {
                UpdateAllDetailFromMultiDimensionalPriceBook();
            }
            else if (string.Compare(e.Column.ColumnName, "MemberNo", true) == 0)
            {
                // Setting a member switches bonus points on and recomputes them. Clearing it only
                // hides the bonus controls; line and master points keep the values they had.
                if (e.Row["MemberNo"] != DBNull.Value)
                {
                    this.mySalesCommonCommand.IsApplyBonusPoint = true;
                    this.ReCalculateBonusPoint();
                }
                else
                {
                    this.ShowMasterBonusPointControls(false);
                    this.ShowDetailBonusPointControls(false);
                }
            }
            else if (string.Compare(e.Column.ColumnName, "NetTotal", true) == 0)
            {
                // Under the net-total method the master total is derived from NetTotal itself, so
                // each net total change rewrites TotalBonusPoint.
                if (this.mySalesCommonCommand.IsApplyBonusPoint && this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnNetTotal
                    && this.myRecalculateMemberPoint)
                {
                    e.Row["TotalBonusPoint"] = this.CalculateBonusPointBasedOnNetTotal();
                }
            }
        }

        /// <summary>
        /// Extends the base handler for a detail row. Columns that feed price book rules reprice
        /// the row, and item, UOM and quantity changes recompute the FOC quantity. The later chain
        /// picks one branch by column for stock replacement, cost and bonus points, so a UOM or Qty
        /// change can run code in more than one block.
        /// </summary>
        protected override void DetailColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            base.DetailColumnChanged(sender, e);

            if (string.Compare(e.Column.ColumnName, "UOM", true) == 0
                || string.Compare(e.Column.ColumnName, "Location", true) == 0
                || string.Compare(e.Column.ColumnName, "ProjNo", true) == 0
                || string.Compare(e.Column.ColumnName, "DeptNo", true) == 0
                || string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                this.ApplyMultiDimensionalPriceBook(e.Row);
            }

            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0
                || string.Compare(e.Column.ColumnName, "UOM", true) == 0
                || string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                // CalculateFOCQty is given the debtor code and the changed row.
                this.myCommonCommand.CalculateFOCQty((string)this.GetMasterAccountNo(), e.Row);
            }

            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0
                || string.Compare(e.Column.ColumnName, "SmallestQty", true) == 0
                || string.Compare(e.Column.ColumnName, "Location", true) == 0
                || string.Compare(e.Column.ColumnName, "BatchNo", true) == 0)
            {
                // When stock is short and the user picks a replacement, the row now holds another
                // item, so the inquiry panel is reloaded.
                if (this.UseReplacementItemCode(e.Row))
                {
                    this.ReloadInquiryUserControl();
                }
            }
            else if (string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                DataRow row = e.Row;

                // Items without stock control take their cost from the item master, for example
                // Qty 3 at Cost 12.50 gives LocalTotalCost 37.50 before RoundCost. An item code
                // with no item row leaves the cost as it was.
                if (row.Table.Columns.Contains("LocalTotalCost"))
                {
                    DataRow itemRow = InvoicingHelper.GetItemRow(this.myDBSetting, row["ItemCode"].ToString(), true);

                    if (itemRow != null)
                    {
                        if (!Convert.TextToBoolean(itemRow["StockControl"]))
                        {
                            row["LocalTotalCost"] = this.myDecimalSetting.RoundCost(Convert.ToDecimal(row["Qty"]) * Convert.ToDecimal(itemRow["Cost"]));
                        }
                    }
                }

                if (e.Row.Table.Columns.Contains("BonusPoint"))
                {
                    if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnItemQty
                        && this.myRecalculateMemberPoint)
                    {
                        this.CalculateBonusPointBasedOnItemQty(e.Row);
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "IsCalcBonusPoint", true) == 0)
            {
                // ProposedValue is the value being written. "F" clears the row's points and
                // recounts the master total; anything else recomputes the row's points under the
                // item-quantity or item-subtotal method. Under the net-total method this branch
                // only clears or leaves the line.
                try
                {
                    if (e.ProposedValue.ToString() == "F")
                    {
                        e.Row["BonusPoint"] = DBNull.Value;
                        this.SetTotalBonusPointToMasterRow();
                    }
                    else
                    {
                        if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnItemQty
                            && this.myRecalculateMemberPoint)
                        {
                            this.CalculateBonusPointBasedOnItemQty(e.Row);
                        }
                        else if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnItemSubTotal
                            && this.myRecalculateMemberPoint)
                        {
                            this.CalculateBonusPointBasedOnItemSubTotal(e.Row);
                        }
                    }

                }
                finally
                {
                    // EnableColumnChanged sits in finally, so it runs whether or not the point
                    // calculation throws.
                    base.EnableColumnChanged();
                }
            }
            else if (string.Compare(e.Column.ColumnName, "SubTotalExTax", true) == 0
                || string.Compare(e.Column.ColumnName, "ExtraDiscountAmt", true) == 0)
            {
                // Extra discount lowers the amount that points are earned on, so a change to
                // either column recomputes points under the item-subtotal method.
                if (e.Row.Table.Columns.Contains("BonusPoint"))
                {
                    if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnItemSubTotal
                        && this.myRecalculateMemberPoint)
                    {
                        this.CalculateBonusPointBasedOnItemSubTotal(e.Row);
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                // Reached only for UOM, since the earlier branches catch every other column
                // listed. The quantity rule is looked up by item and UOM, so points under the
                // item-quantity method are recomputed.
                if (e.Row.Table.Columns.Contains("BonusPoint"))
                {
                    if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnItemQty
                        && this.myRecalculateMemberPoint)
                    {
                        this.CalculateBonusPointBasedOnItemQty(e.Row);
                    }
                }
            }
        }

        /// <summary>
        /// Package items follow the same point rules: SubQty or Qty feed the quantity method, and
        /// SubTotalExTax or ExtraDiscountAmt feed the subtotal method. Each calculation also
        /// rewrites the master total through SetTotalBonusPointToMasterRow.
        /// </summary>
        protected override void PackageDetailColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            base.PackageDetailColumnChanged(sender, e);

            if (string.Compare(e.Column.ColumnName, "SubQty", true) == 0
                || string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                if (e.Row.Table.Columns.Contains("BonusPoint"))
                {
                    if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnItemQty
                        && myRecalculateMemberPoint)
                    {
                        this.CalculateBonusPointBasedOnItemQty(e.Row);
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "SubTotalExTax", true) == 0
                || string.Compare(e.Column.ColumnName, "ExtraDiscountAmt", true) == 0)
            {
                if (e.Row.Table.Columns.Contains("BonusPoint"))
                {
                    if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnItemSubTotal
                        && myRecalculateMemberPoint)
                    {
                        this.CalculateBonusPointBasedOnItemSubTotal(e.Row);
                    }
                }
            }
        }

        /// <summary>
        /// Deleting a package item changes its parent line's points, so the five bonus-point
        /// document types recompute the whole document.
        /// </summary>
        void mydtPackageDetail_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            if (myDocType == "IV"
                || myDocType == "CS"
                || myDocType == "CN"
                || myDocType == "DN"
                || myDocType == "BR")
            {
                ReCalculateBonusPoint();
            }
        }


        /// <summary>
        /// Fills a detail row from the item master when its item code changes, or clears the item
        /// fields when the code matches no item. Each write is skipped when the value already
        /// matches, so column-change handlers fire only for real changes.
        /// </summary>
        public override void ItemCodeChanged_Detail(string itemCode, DataRow row)
        {
            System.Data.DataRow itemRow = InvoicingHelper.GetItemRow(this.myDBSetting, itemCode, true);

            if (itemRow != null)
            {
                // Price book lookups are paused while UOM and Location are written, since each of
                // those writes would run ApplyMultiDimensionalPriceBook through
                // DetailColumnChanged. The book is applied once after the finally block restores
                // the flag.
                this.myEnableMultiDimensionalPriceBook = false;

                try
                {
                    row.BeginEdit();

                    // When the item row's code differs from the row's, the row takes the item
                    // row's code. That write sits between DisableColumnChanged and
                    // EnableColumnChanged, with the enable in finally.
                    if (!row["ItemCode"].ToString().Equals(itemRow["ItemCode"].ToString()))
                    {
                        this.DisableColumnChanged();

                        try
                        {
                            row["ItemCode"] = itemRow["ItemCode"];
                        }
                        finally
                        {
                            this.EnableColumnChanged();
                        }
                    }

                    if (!row["Description"].Equals(itemRow["Description"]))
                    {
                        row["Description"] = itemRow["Description"];
                    }

                    if (!row["FurtherDescription"].Equals(itemRow["FurtherDescription"]))
                    {
                        if (itemRow["FurtherDescription"] != DBNull.Value)
                        {
                            // The item's further description is stored as Arial rich text; a null
                            // further description clears the row's.
                            row["FurtherDescription"] = Rtf.ToArialRichText(itemRow["FurtherDescription"].ToString());
                        }
                        else
                        {
                            row["FurtherDescription"] = DBNull.Value;
                        }
                    }

                    // New lines use the item's sales UOM for both UOM and UserUOM.
                    if (!row["UOM"].Equals(itemRow["SalesUOM"]))
                    {
                        row["UOM"] = itemRow["SalesUOM"];
                    }

                    if (!row["UserUOM"].Equals(itemRow["SalesUOM"]))
                    {
                        row["UserUOM"] = itemRow["SalesUOM"];
                    }

                    if (!row["Rate"].Equals(itemRow["Rate"]))
                    {
                        // Rate is rounded with the quantity precision before it is stored.
                        row["Rate"] = myDecimalSetting.RoundQuantity(itemRow["Rate"]);
                    }

                    // Location follows the document's SalesLocation, not anything on the item.
                    if (!row["Location"].Equals(this.SalesLocation.ToString()))
                    {
                        row["Location"] = Convert.ToDBObject(this.SalesLocation);
                    }

                    // The flag is stored in the boolean text form produced from the item's
                    // IsCalcBonusPoint.
                    if (row.Table.Columns.Contains("IsCalcBonusPoint") && !row["IsCalcBonusPoint"].Equals(itemRow["IsCalcBonusPoint"]))
                    {
                        row["IsCalcBonusPoint"] = Convert.BooleanToText(Convert.TextToBoolean(itemRow["IsCalcBonusPoint"]));
                    }

                    // The base class refreshes the line tax type for the new item.
                    base.UpdateChangeItemDetailTaxType(itemCode, row);

                    // Items without stock control are costed from the item's Cost times the
                    // quantity, for example 2 × 15.00 = 30.00 before rounding.
                    if (row.Table.Columns.Contains("LocalTotalCost"))
                    {
                        if (!Convert.TextToBoolean(itemRow["StockControl"]))
                        {
                            row["LocalTotalCost"] = myDecimalSetting.RoundCost(Convert.ToDecimal(row["Qty"]) * Convert.ToDecimal(itemRow["Cost"]));
                        }
                    }

                    // Stock-controlled items take the most recent cost for this item, UOM,
                    // location, batch and document date from UTDCostHelper. Other items take the
                    // item master cost.
                    if (row.Table.Columns.Contains("UnitCost"))
                    {
                        if (Convert.TextToBoolean(itemRow["StockControl"]))
                        {
                            UTDCostHelper costHelper = UTDCostHelper.Create(this.myDBSetting, itemCode, row["UOM"].ToString(), row["Location"].ToString(), row["BatchNo"], (DateTime)this.DocDate);
                            row["UnitCost"] = costHelper.GetMostRecentlyCost().Cost;
                        }
                        else
                        {
                            row["UnitCost"] = itemRow["Cost"];
                        }
                    }

                    if (row.Table.Columns.Contains("TariffCode"))
                    {
                        if (!row["TariffCode"].Equals(itemRow["TariffCode"]))
                        {
                            row["TariffCode"] = itemRow["TariffCode"];
                        }
                    }

                    // The row edit is closed before the serial number check, which reads DtlKey
                    // and SmallestQty.
                    row.EndEdit();

                    // When the number of serial numbers recorded for this line differs from its
                    // smallest quantity, the line key is queued for the serial number entry form.
                    // The list holds each key once.
                    if (this.IsSerialNumberSupported())
                    {
                        if (InvoicingHelper.HasSerialNo(this.myDBSetting, itemCode))
                        {
                            if (this.GetSerialNumberCount(Convert.ToInt64(row["DtlKey"])) != Convert.ToDecimal(row["SmallestQty"]))
                            {
                                long dtlKey = Convert.ToInt64(row["DtlKey"]);

                                if (!this.myDtlKeyListForShowSerialNumberEntryForm.Contains(dtlKey))
                                {
                                    this.myDtlKeyListForShowSerialNumberEntryForm.Add(dtlKey);
                                }

                            }
                        }
                    }
                }
                finally
                {
                    this.myEnableMultiDimensionalPriceBook = true;
                }

                // Applied here, after the flag is back on, so the new item gets a single price
                // book pass with all its fields filled.
                this.ApplyMultiDimensionalPriceBook(row);
            }
            else
            {
                // Unknown item: the item-derived fields are cleared and Rate goes back to 1, while
                // price and quantity stay as typed.
                if (!row.IsNull("Description"))
                {
                    row["Description"] = DBNull.Value;
                }

                if (!row.IsNull("FurtherDescription"))
                {
                    row["FurtherDescription"] = DBNull.Value;
                }

                if (!row.IsNull("UOM"))
                {
                    row["UOM"] = DBNull.Value;
                }

                if (!row.IsNull("UserUOM"))
                {
                    row["UserUOM"] = DBNull.Value;
                }

                if (!row.IsNull("Location"))
                {
                    row["Location"] = DBNull.Value;
                }

                if (!row["Rate"].Equals(decimal.One))
                {
                    row["Rate"] = decimal.One;
                }

                base.UpdateChangeItemDetailTaxType(itemCode, row);

                if (row.Table.Columns.Contains("IsCalcBonusPoint") && !row.IsNull("IsCalcBonusPoint"))
                {
                    row["IsCalcBonusPoint"] = DBNull.Value;
                }

                if (row.Table.Columns.Contains("LocalTotalCost") && !row.IsNull("LocalTotalCost"))
                {
                    row["LocalTotalCost"] = DBNull.Value;
                }

                if (row.Table.Columns.Contains("UnitCost") && !row.IsNull("UnitCost"))
                {
                    row["UnitCost"] = DBNull.Value;
                }

                if (row.Table.Columns.Contains("TariffCode") && !row.IsNull("TariffCode"))
                {
                    row["TariffCode"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Package-item counterpart of ItemCodeChanged_Detail. For a found item it also copies the
        /// item price to UnitPrice, leaves Location and costs untouched, and queues serial numbers
        /// in the package key list instead.
        /// </summary>
        public override void ItemCodeChanged_SubDetail(string itemCode, DataRow row)
        {
            System.Data.DataRow itemRow = InvoicingHelper.GetItemRow(this.myDBSetting, itemCode, true);

            if (itemRow != null)
            {
                // With automatic currency conversion the item price is turned into document
                // currency by dividing by the document rate, for example 100.00 at rate 4 gives
                // 25.00. A null price stays null.
                if (this.myAutoConvertPriceBasedOnCurrencyRate)
                {
                    if (itemRow["Price"] != DBNull.Value)
                    {
                        itemRow["Price"] = Convert.ToDecimal(itemRow["Price"]) / (decimal)this.CurrencyRate;
                    }
                }

                row.BeginEdit();

                if (!row["Description"].Equals(itemRow["Description"]))
                {
                    row["Description"] = itemRow["Description"];
                }

                if (!row["FurtherDescription"].Equals(itemRow["FurtherDescription"]))
                {
                    if (itemRow["FurtherDescription"] != DBNull.Value)
                    {
                        row["FurtherDescription"] = Rtf.ToArialRichText(itemRow["FurtherDescription"].ToString());
                    }
                    else
                    {
                        row["FurtherDescription"] = DBNull.Value;
                    }
                }

                if (!row["UOM"].Equals(itemRow["SalesUOM"]))
                {
                    row["UOM"] = itemRow["SalesUOM"];
                }

                if (!row["UnitPrice"].Equals(itemRow["Price"]))
                {
                    row["UnitPrice"] = itemRow["Price"];
                }

                if (!row["UserUOM"].Equals(itemRow["SalesUOM"]))
                {
                    row["UserUOM"] = itemRow["SalesUOM"];
                }

                if (!row["Rate"].Equals(itemRow["Rate"]))
                {
                    row["Rate"] = myDecimalSetting.RoundQuantity(itemRow["Rate"]);
                }

                if (row.Table.Columns.Contains("IsCalcBonusPoint") && !row["IsCalcBonusPoint"].Equals(itemRow["IsCalcBonusPoint"]))
                {
                    row["IsCalcBonusPoint"] = Convert.BooleanToText(Convert.TextToBoolean(itemRow["IsCalcBonusPoint"]));
                }

                base.UpdateChangeItemDetailTaxType(itemCode, row);

                if (row.Table.Columns.Contains("TariffCode"))
                {
                    if (!row["TariffCode"].Equals(itemRow["TariffCode"]))
                    {
                        row["TariffCode"] = itemRow["TariffCode"];
                    }
                }

                row.EndEdit();

                if (this.IsSerialNumberSupported())
                {
                    if (InvoicingHelper.HasSerialNo(this.myDBSetting, itemCode))
                    {
                        if (this.GetSerialNumberCount(Convert.ToInt64(row["DtlKey"])) != Convert.ToDecimal(row["SmallestQty"]))
                        {
                            long dtlKey = Convert.ToInt64(row["DtlKey"]);

                            if (!this.myPackageDtlKeyListForShowSerialNumberEntryForm.Contains(dtlKey))
                            {
                                this.myPackageDtlKeyListForShowSerialNumberEntryForm.Add(dtlKey);
                            }
                        }
                    }
                }
            }
            else
            {
                if (!row.IsNull("Description"))
                {
                    row["Description"] = DBNull.Value;
                }

                if (!row.IsNull("FurtherDescription"))
                {
                    row["FurtherDescription"] = DBNull.Value;
                }

                if (!row.IsNull("UOM"))
                {
                    row["UOM"] = DBNull.Value;
                }

                if (!row.IsNull("UserUOM"))
                {
                    row["UserUOM"] = DBNull.Value;
                }

                if (!row.IsNull("Location"))
                {
                    row["Location"] = DBNull.Value;
                }

                if (!row["Rate"].Equals(decimal.One))
                {
                    row["Rate"] = decimal.One;
                }

                base.UpdateChangeItemDetailTaxType(itemCode, row);

                if (row.Table.Columns.Contains("IsCalcBonusPoint") && !row.IsNull("IsCalcBonusPoint"))
                {
                    row["IsCalcBonusPoint"] = DBNull.Value;
                }

                if (row.Table.Columns.Contains("LocalTotalCost") && !row.IsNull("LocalTotalCost"))
                {
                    row["LocalTotalCost"] = DBNull.Value;
                }

                if (row.Table.Columns.Contains("UnitCost") && !row.IsNull("UnitCost"))
                {
                    row["UnitCost"] = DBNull.Value;
                }

                if (row.Table.Columns.Contains("TariffCode"))
                {
                    if (!row.IsNull("TariffCode"))
                    {
                        row["TariffCode"] = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Reprices a detail line after its UOM changes. Lines transferred from another document
        /// keep their agreed price and scale it by the ratio of UOM rates. Other lines take the
        /// item's UOM price and rate and then go through auto pricing.
        /// </summary>
        protected override void UOMChanged_Detail(DataRow row)
        {
            DataRow itemUOMRow = InvoicingHelper.GetItemUOMRow(this.myDBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());

            row.BeginEdit();

            if (row.Table.Columns.Contains("FromDocType") && row["FromDocType"].ToString().Length > 0
                || (row.Table.Columns.Contains("FromDocDtlKey") && row["FromDocDtlKey"].ToString().Length > 0)
                )
            {
                if (itemUOMRow != null)
                {
                    // Transferred line: the price is converted through the smallest unit. For
                    // example UnitPrice 120 at Rate 12 moved to a UOM of rate 1 gives 120 / 12 × 1
                    // = 10. A stored Rate of 0 is treated as 1 so the division cannot fail.
                    decimal utdToNewRate = Convert.ToDecimal(itemUOMRow["Rate"]);

                    // A zero rate on the new UOM gives no usable ratio, so the UOM's own rounded
                    // price is used and Rate is set to 1.
                    if (utdToNewRate == 0)
                    {
                        if (!row["UnitPrice"].Equals(itemUOMRow["Price"]))
                        {
                            decimal newPrice = myDecimalSetting.RoundSalesPrice(itemUOMRow["Price"]);

                            if (!row["UnitPrice"].Equals(newPrice))
                            {
                                row["UnitPrice"] = newPrice;
                            }
                        }

                        if (!row["Rate"].Equals(decimal.One))
                        {
                            row["Rate"] = decimal.One;
                        }
                    }
                    else
                    {
                        decimal price = Convert.ToDecimal(row["UnitPrice"]);
                        decimal rate = Convert.ToDecimal(row["Rate"]);

                        if (rate == 0)
                        {
                            rate = 1;
                        }

                        decimal newPrice = myDecimalSetting.RoundSalesPrice((price / rate) * utdToNewRate);

                        if (!row["UnitPrice"].Equals(newPrice))
                        {
                            row["UnitPrice"] = newPrice;
                        }

                        decimal newRate = myDecimalSetting.RoundQuantity(itemUOMRow["Rate"]);

                        if (!row["Rate"].Equals(newRate))
                        {
                            row["Rate"] = newRate;
                        }
                    }
                }
                else
                {
                    // No ItemUOM row for this item and UOM: only Rate is reset to 1, and the price
                    // stays as it is.
                    if (!row["Rate"].Equals(1))
                    {
                        row["Rate"] = 1;
                    }
                }
            }
            else
            {
                if (itemUOMRow != null)
                {
                    if (!row["UnitPrice"].Equals(itemUOMRow["Price"]))
                    {
                        decimal newPrice = myDecimalSetting.RoundSalesPrice(itemUOMRow["Price"]);

                        if (!row["UnitPrice"].Equals(newPrice))
                        {
                            row["UnitPrice"] = newPrice;
                        }
                    }

                    decimal newRate = myDecimalSetting.RoundQuantity(itemUOMRow["Rate"]);

                    if (!row["Rate"].Equals(newRate))
                    {
                        row["Rate"] = newRate;
                    }
                }
                else
                {
                    if (!row["Rate"].Equals(1))
                    {
                        row["Rate"] = 1;
                    }
                }


                // mustTrigger is true, so auto pricing overwrites the price just set whenever auto
                // price applies to this line.
                this.ApplyAutoPrice(row, true);
            }

            // UserUOM follows UOM after a UOM change, for transferred and other lines alike.
            if (!row["UserUOM"].Equals(row["UOM"]))
            {
                row["UserUOM"] = row["UOM"];
            }

            row.EndEdit();
        }

        /// <summary>
        /// Package-item UOM change: takes the UOM price, converted to document currency when auto
        /// conversion is on, and the UOM rate, or Rate 1 when the UOM is unknown. There is no auto
        /// price and no transferred-line handling here.
        /// </summary>
        protected override void UOMChanged_SubDetail(DataRow row)
        {
            DataRow itemUOMRow = InvoicingHelper.GetItemUOMRow(this.myDBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());

            row.BeginEdit();

            if (itemUOMRow != null)
            {
                if (this.myAutoConvertPriceBasedOnCurrencyRate)
                {
                    if (itemUOMRow["Price"] != DBNull.Value)
                    {
                        itemUOMRow["Price"] = Convert.ToDecimal(itemUOMRow["Price"]) / (decimal)this.CurrencyRate;
                    }
                }

                if (!row["UnitPrice"].Equals(itemUOMRow["Price"]))
                {
                    decimal newPrice = myDecimalSetting.RoundSalesPrice(itemUOMRow["Price"]);

                    if (!row["UnitPrice"].Equals(newPrice))
                    {
                        row["UnitPrice"] = newPrice;
                    }
                }

                decimal newRate = myDecimalSetting.RoundQuantity(itemUOMRow["Rate"]);

                if (!row["Rate"].Equals(newRate))
                {
                    row["Rate"] = newRate;
                }
            }
            else
            {
                if (!row["Rate"].Equals(decimal.One))
                {
                    row["Rate"] = decimal.One;
                }
            }

            if (!row["UserUOM"].Equals(row["UOM"]))
            {
                row["UserUOM"] = row["UOM"];
            }

            row.EndEdit();
        }

        /// <summary>
        /// Sets a normal line's UnitPrice and Discount from the stock price lookup for this debtor,
        /// item, UOM, quantity and currency. Deleted rows, disabled auto price, lines other than
        /// "N" and lines copied from another document are left alone.
        /// </summary>
        protected override void ApplyAutoPrice(DataRow row, bool mustTrigger)
        {
            if (row.RowState == DataRowState.Deleted)
            {
                return;
            }

            if (this.EnableAutoPrice && row["DtlType"].ToString() == "N")
            {
                if (row.Table.Columns.Contains("FullTransferOption"))
                {
                    if (row["FullTransferOption"] != DBNull.Value)
                    {
                        return;
                    }
                }

                if (row.Table.Columns.Contains("FromDocDtlKey"))
                {
                    if (row["FromDocDtlKey"] != DBNull.Value)
                    {
                        return;
                    }
                }

                bool isPrice2InCashSale = false;
                // Cash sales can price from the item's second price when the UsePrice2InCashSale
                // setting is on; every other document type passes false.
                bool isUsePrice2InCashSale = this.myDocType == "CS" && this.myDBReg.GetBoolean(new UsePrice2InCashSale());

                if (isUsePrice2InCashSale)
                {
                    isPrice2InCashSale = true;
                }

                UnitPriceInfo unitPriceInfo = this.myCommonCommand.StockPrice.GetSalesUnitPriceInfo((string)this.DebtorCode, row["ItemCode"].ToString(), row["UOM"].ToString(), Convert.ToDecimal(row["Qty"]), (string)this.CurrencyCode, (decimal)this.CurrencyRate, isPrice2InCashSale);

                // A forced call, or a price taken from the item itself, writes both price and
                // discount. When the price came from the item UOM table, the debtor's account
                // discount becomes the discount, even when that discount is null.
                if (mustTrigger || unitPriceInfo.PriceType == UnitPriceInfo.UnitPriceType.ItemPrice)
                {
                    if (unitPriceInfo.PriceType == UnitPriceInfo.UnitPriceType.ItemUOMPrice)
                    {
                        unitPriceInfo.Discount = this.myMasterAccountDiscount;
                    }

                    if ((decimal)unitPriceInfo.UnitPrice != Convert.ToDecimal(row["UnitPrice"]))
                    {
                        row["UnitPrice"] = Convert.ToDBObject(unitPriceInfo.UnitPrice);
                    }

                    if ((string)unitPriceInfo.Discount != row["Discount"].ToString())
                    {
                        row["Discount"] = Convert.ToDBObject(unitPriceInfo.Discount);
                        return;
                    }
                }
                else if (unitPriceInfo.PriceType == UnitPriceInfo.UnitPriceType.ItemUOMPrice)
                {
                    // Not forced and priced by item UOM: the price stays, and only a debtor
                    // account discount, when one exists, replaces the line discount.
                    if (this.myMasterAccountDiscount.HasValue)
                    {
                        if ((string)this.myMasterAccountDiscount != row["Discount"].ToString())
                        {
                            row["Discount"] = Convert.ToDBObject(this.myMasterAccountDiscount);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Offers a replacement item when the line's location lacks stock for its smallest quantity
        /// and the item has replacements. Returns true when the dialog closes with OK; a found
        /// replacement then rewrites ItemCode and UOM, clears BatchNo and keeps the old price
        /// unless the form asks to change it. Transferred lines never qualify.
        /// </summary>
        public bool UseReplacementItemCode(DataRow row)
        {
            if (row.Table.Columns.Contains("FromDocType") && row["FromDocType"].ToString().Length > 0
                || row.Table.Columns.Contains("FromDocDtlKey") && row["FromDocDtlkey"].ToString().Length > 0)
            {
                return false;
            }

            string itemCode = row["ItemCode"].ToString();
            string batchNo = "";

            if (row.Table.Columns.Contains("BatchNo"))
            {
                batchNo = row["BatchNo"].ToString();
            }

            string locationCode = row["Location"].ToString();
            decimal smallestQty = Convert.ToDecimal(row["SmallestQty"]);
            // Enough stock for the smallest quantity at this location and batch means no
            // replacement is offered.
            if (ItemReplacementHelper.CheckIsEnoughStock(itemCode, locationCode, batchNo, smallestQty, myDBSetting))
            {
                return false;
            }

            // An item with no replacements defined is left as it is.
            DataTable dt = ItemReplacementHelper.GetItemReplacement(itemCode, myDBSetting);
            if (dt.Rows.Count == 0)
            {
                return false;
            }

            // The user is asked first whether to pick a replacement; declining returns false.
            if (GetUserConfirmation(Localizer.GetString(SalesCommonStringId.ConfirmMessage_NotEnoughStock, itemCode), false))
            {
                using (FormReplacementItem form = new FormReplacementItem(myDBSetting, itemCode, dt))
                {
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        DataRow itemRow = InvoicingHelper.GetItemRow(this.myDBSetting, form.SelectedItemCode);
                        if (itemRow != null)
                        {
                            // The price is saved before ItemCode and UOM are written, since the
                            // UOM write runs ApplyMultiDimensionalPriceBook through
                            // DetailColumnChanged, which may set a new price.
                            object unitPrice = row["UnitPrice"];

                            row["ItemCode"] = itemRow["ItemCode"];
                            row["UOM"] = itemRow["UOM"];
                            if (row.Table.Columns.Contains("BatchNo"))
                            {
                                row["BatchNo"] = DBNull.Value;
                            }
                            if (!form.ChangeUnitPrice)
                            {
                                row["UnitPrice"] = unitPrice;
                            }
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Amount subtracted from the credit exposure before the check. It is zero here, so the
        /// whole increase counts unless a subclass overrides this.
        /// </summary>
        protected virtual decimal GetCreditControlPaymentAmount()
        {
            return 0;
        }

        /// <summary>
        /// Runs the debtor credit check for the change this save makes to the debtor's balance.
        /// Cancelled documents, documents with credit control disabled and documents without a
        /// debtor pass. A suspended account fails unless IsAllowSuspendedAcc; otherwise a blocked
        /// credit or overdue limit fails unless the matching event handler returns true.
        /// </summary>
        protected void CheckCreditControl()
        {
            if (this.Cancelled || this.IsCreditControlDisabled() || !this.DebtorCode.HasValue)
            {
                return;
            }

            decimal diffInNetTotal, transferredSOAmt, transferredDOAmt;
            this.CalcDiffForCreditControl(out diffInNetTotal, out transferredSOAmt, out transferredDOAmt);
            diffInNetTotal -= GetCreditControlPaymentAmount();

            string docNo;
            // A new document has no number yet, so the number it would receive from its numbering
            // format and date is worked out and passed to the credit check.
            if ((string)this.DocNo == "<<New>>")
            {
                docNo = Document.Document.CreateDocument(this.myDBSetting).GetDocumentNo(this.myDocType, this.DocNoFormatName, (DateTime)this.DocDate);
            }
            else
            {
                docNo = (string)this.DocNo;
            }

            this.myCreditControl.Calculate(docNo, (DateTime)this.DocDate, (string)this.DebtorCode, this.myDocType, diffInNetTotal, (decimal)this.NetTotal, transferredSOAmt, transferredDOAmt, this.Action);

            if (this.myCreditControl.IsAccountSuspended)
            {
                if (this.myIsAllowSuspendedAcc == false)
                {
                    throw new SuspendAccNotAllowToSaveException(this.myCreditControl.SuspendedReason);
                }
            }
            else
            {
                if (this.myCreditControl.GetCreditLimitStatus() != DebtorCreditControlStatus.NoBlock)
                {
                    if (ViolateCreditLimitEvent != null)
                    {
                        if (ViolateCreditLimitEvent(this.myCreditControl, this) == false)
                        {
                            throw new ViolateCreditLimitNotAllowToSaveException();
                        }
                    }
                    else
                    {
                        throw new ViolateCreditLimitNotAllowToSaveException();
                    }
                }

                if (this.myCreditControl.GetOverdueLimitStatus() != DebtorCreditControlStatus.NoBlock)
                {
                    if (ViolateOverdueLimitEvent != null)
                    {
                        if (ViolateOverdueLimitEvent(this.myCreditControl, this) == false)
                        {
                            throw new ViolateOverdueLimitNotAllowToSaveException();
                        }
                    }
                    else
                    {
                        throw new ViolateOverdueLimitNotAllowToSaveException();
                    }
                }
            }
        }

        /// <summary>
        /// Works out how much this save raises the debtor's outstanding amount, and how much of the
        /// sales order and delivery order amounts being transferred in was already counted. With
        /// the same debtor and cancel status only differences from the original row versions count;
        /// a change of either counts the lines in full.
        /// </summary>
        void CalcDiffForCreditControl(out decimal diffInNetTotal, out decimal transferredSOAmt, out decimal transferredDOAmt)
        {
            DataRow master = this.MasterRow;
            bool modified = (master.RowState == DataRowState.Modified);
            // Comparing current and Original versions needs a Modified row; for a new row both
            // flags stay false.
            bool cancelledChanged = (modified && !master["Cancelled"].Equals(master["Cancelled", DataRowVersion.Original]));
            bool debtorChanged = (modified && !master["DebtorCode"].Equals(master["DebtorCode", DataRowVersion.Original]));

            diffInNetTotal = 0;
            transferredSOAmt = 0;
            transferredDOAmt = 0;

            // Holds each source document once, keyed by type and DocKey, so a document transferred
            // through several lines adds its total only once.
            DataTable fromDocKeyTable = new DataTable();
            fromDocKeyTable.Columns.Add("FromDocType", typeof(string));
            fromDocKeyTable.Columns.Add("FromDocKey", typeof(long));
            fromDocKeyTable.PrimaryKey = new DataColumn[] { fromDocKeyTable.Columns["FromDocType"], fromDocKeyTable.Columns["FromDocKey"] };

            // Select returns current rows only, so deleted lines are not in this loop; lines of
            // type "S" are left out by the filter.
            foreach (DataRow dtl in this.DataTableDetail.Select("DtlType <> 'S'", "Seq"))
            {
                // For example a modified line whose SubTotal went from 80 to 100 adds 20, and a
                // new line of 50 adds 50.
                if (cancelledChanged || debtorChanged || dtl.RowState == DataRowState.Added)
                {
                    diffInNetTotal += Convert.ToDecimal(dtl["SubTotal"]);
                }
                else if (dtl.RowState == DataRowState.Modified)
                {
                    diffInNetTotal += (Convert.ToDecimal(dtl["SubTotal", DataRowVersion.Current]) - Convert.ToDecimal(dtl["SubTotal", DataRowVersion.Original]));
                }

                // Only lines added in this edit carry newly transferred amounts.
                // FullTransferOption "1" and "2" count the line SubTotal, an empty option (a
                // partial transfer) counts SubTotalExTax plus Tax, and "3" is counted after its
                // source list is read.
                if (dtl.RowState == DataRowState.Added && this.DataTableDetail.Columns.Contains("FromDocType"))
                {
                    string fromDocType = dtl["FromDocType"].ToString();
                    string transferOption = dtl["FullTransferOption"].ToString();

                    if (transferOption != "3")
                    {
                        if (transferOption == "1" || transferOption == "2")
                        {
                            if (fromDocType == "SO")
                            {
                                transferredSOAmt += Convert.ToDecimal(dtl["SubTotal"]);
                            }
                            else if (fromDocType == "DO")
                            {
                                transferredDOAmt += Convert.ToDecimal(dtl["SubTotal"]);
                            }
                        }
                        else
                        {
                            if (fromDocType == "SO")
                            {
                                transferredSOAmt += Convert.ToDecimal(dtl["SubTotalExTax"]) + Convert.ToDecimal(dtl["Tax"]);
                            }
                            else if (fromDocType == "DO")
                            {
                                transferredDOAmt += Convert.ToDecimal(dtl["SubTotalExTax"]) + Convert.ToDecimal(dtl["Tax"]);
                            }
                        }
                    }

                    // An option "1" line points to one source line; its DocKey is looked up so the
                    // source document total can be added below.
                    if (transferOption == "1"
                        && dtl["FromDocDtlKey"] != DBNull.Value)
                    {
                        if (fromDocType == "SO"
                            | fromDocType == "DO")
                        {
                            object fromDocKey = this.myDBSetting.ExecuteScalar(string.Format("SELECT DocKey FROM {0}DTL WHERE DtlKey=?", fromDocType), Convert.ToInt64(dtl["FromDocDtlKey"]));

                            if (fromDocKey != null)
                            {
                                long fromDocKeyValue = Convert.ToInt64(fromDocKey);

                                DataRow r = fromDocKeyTable.Rows.Find(new object[] { fromDocType, fromDocKeyValue });

                                if (r == null)
                                {
                                    fromDocKeyTable.Rows.Add(new object[] { fromDocType, fromDocKeyValue });
                                }
                            }
                        }
                    }
                    else if (transferOption == "2" || transferOption == "3")
                    {
                        // Options "2" and "3" store their sources as a comma list of a two-letter
                        // type followed by a DocKey, for example "SO101,SO102" gives (SO,101) and
                        // (SO,102). Entries of two characters or fewer, and keys that do not
                        // parse, are skipped.
                        string[] docTypeDocKeyList = dtl["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                        string lastFromDocType = "";

                        foreach (string docTypeDocKey in docTypeDocKeyList)
                        {
                            if (docTypeDocKey.Length > 2)
                            {
                                lastFromDocType = docTypeDocKey.Substring(0, 2);
                                long fromDocKeyValue;

                                if (long.TryParse(docTypeDocKey.Substring(2), out fromDocKeyValue))
                                {
                                    if (lastFromDocType == "SO"
                                        | lastFromDocType == "DO")
                                    {
                                        if (fromDocKeyTable.Rows.Find(new object[] { lastFromDocType, fromDocKeyValue }) == null)
                                        {
                                            fromDocKeyTable.Rows.Add(new object[] { lastFromDocType, fromDocKeyValue });
                                        }
                                    }
                                }
                            }
                        }

                        // An option "3" line can combine several documents; its SubTotal is
                        // counted under the type of the last entry in its list.
                        if (transferOption == "3")
                        {
                            if (lastFromDocType == "SO")
                            {
                                transferredSOAmt += Convert.ToDecimal(dtl["SubTotal"]);
                            }
                            else if (lastFromDocType == "DO")
                            {
                                transferredDOAmt += Convert.ToDecimal(dtl["SubTotal"]);
                            }
                        }
                    }
                }
            }

            // For each distinct source sales or delivery order, its three footer amounts plus
            // ExTax are added; a null result leaves the totals unchanged.
            foreach (DataRow r in fromDocKeyTable.Rows)
            {
                object transferred = this.myDBSetting.ExecuteScalar(string.Format("SELECT SUM(Footer1Amt+Footer2Amt+Footer3Amt+ExTax) FROM {0} WHERE DocKey =?", r["FromDocType"].ToString()), r["FromDocKey"].ToString());

                if (transferred != null)
                {
                    if (r["FromDocType"].ToString() == "SO")
                    {
                        transferredSOAmt += Convert.ToDecimal(transferred);
                    }
                    else if (r["FromDocType"].ToString() == "DO")
                    {
                        transferredDOAmt += Convert.ToDecimal(transferred);
                    }
                }
            }

            // Footers that add to net total count in full for a new master row. For a modified one
            // the original footer is subtracted unless the cancel status or debtor changed. An
            // unchanged master adds nothing here.
            if (master.RowState != DataRowState.Unchanged)
            {
                if (this.myCommonCommand.Footer.SalesFooter1.Enable && this.myCommonCommand.Footer.SalesFooter1.AddToNetTotal)
                {
                    diffInNetTotal += Convert.ToDecimal(master["Footer1Amt"]);

                    if (master.RowState == DataRowState.Modified)
                    {
                        if (!cancelledChanged && !debtorChanged)
                        {
                            diffInNetTotal -= Convert.ToDecimal(master["Footer1Amt", DataRowVersion.Original]);
                        }
                    }
                }

                if (this.myCommonCommand.Footer.SalesFooter2.Enable && this.myCommonCommand.Footer.SalesFooter2.AddToNetTotal)
                {
                    diffInNetTotal += Convert.ToDecimal(master["Footer2Amt"]);

                    if (master.RowState == DataRowState.Modified)
                    {
                        if (!cancelledChanged && !debtorChanged)
                        {
                            diffInNetTotal -= Convert.ToDecimal(master["Footer2Amt", DataRowVersion.Original]);
                        }
                    }
                }

                if (this.myCommonCommand.Footer.SalesFooter3.Enable && this.myCommonCommand.Footer.SalesFooter3.AddToNetTotal)
                {
                    diffInNetTotal += Convert.ToDecimal(master["Footer3Amt"]);

                    if (master.RowState == DataRowState.Modified)
                    {
                        if (!cancelledChanged && !debtorChanged)
                        {
                            diffInNetTotal -= Convert.ToDecimal(master["Footer3Amt", DataRowVersion.Original]);
                        }
                    }
                }
            }

            // ExTax and RoundAdj are always added, and their original values subtracted for a
            // modified or unchanged master with the same debtor and cancel status. For example
            // ExTax raised from 5 to 8 adds 3, and an untouched master nets to 0.
            diffInNetTotal += Convert.ToDecimal(master["ExTax"]);

            if (master.Table.Columns.Contains("RoundAdj"))
            {
                diffInNetTotal += Convert.ToDecimal(master["RoundAdj"]);
            }

            if (master.RowState == DataRowState.Modified || master.RowState == DataRowState.Unchanged)
            {
                if (!cancelledChanged && !debtorChanged)
                {
                    diffInNetTotal -= Convert.ToDecimal(master["ExTax", DataRowVersion.Original]);

                    if (master.Table.Columns.Contains("RoundAdj"))
                    {
                        diffInNetTotal -= Convert.ToDecimal(master["RoundAdj", DataRowVersion.Original]);
                    }
                }
            }
        }

        /// <summary>
        /// Column-change entry point: runs the reprice only when the multi-dimensional price book
        /// module is on.
        /// </summary>
        void UpdateAllDetailFromMultiDimensionalPriceBook()
        {
            this.UpdateAllDetailFromMultiDimensionalPriceBook(false);
        }

        /// <summary>
        /// Reprices every normal line according to the UpdateItemPriceOption setting: 0 does
        /// nothing, 1 uses auto price, 2 uses the price book, and any other value tries the price
        /// book and falls back to auto price. updateAutoPrice true skips the price book module
        /// check, as after a debtor change.
        /// </summary>
        void UpdateAllDetailFromMultiDimensionalPriceBook(bool updateAutoPrice)
        {
            if (!updateAutoPrice)
            {
                if (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiDimensionalPriceBook.Enable)
                {
                    return;
                }
            }

            if (!this.myEnableUpdateAllDetailFromMultiDimensionalPriceBook)
            {
                return;
            }

            if (this.DetailCount == 0)
            {
                return;
            }

            // Confirmation option 0 asks through ConfimUpdatePriceBookRulesEvent, 1 reprices
            // without asking, and any other value leaves prices untouched.
            int updateItemPriceConfirmation = this.myDBReg.GetInt32(new UpdateItemPriceConfirmationOption());
            int updateItemPriceOption = this.myDBReg.GetInt32(new UpdateItemPriceOption());

            if (updateItemPriceOption == 0)
            {
                return;
            }

            if (updateItemPriceConfirmation == 0 && this.ConfirmPriceBookRule()
                || updateItemPriceConfirmation == 1)
            {
                // Grid updates, undo and net total calculation are held off for the whole loop and
                // restored in finally, even if repricing a line throws.
                this.SuspendGridUpdateAndUndo(true);
                this.DisableCalcNetTotal();

                try
                {
                    foreach (DataRow row in this.GetValidDetailRows())
                    {
                        if (row["DtlType"].ToString() != "N")
                        {
                            continue;
                        }

                        // Lines without a package are repriced directly. Package lines are
                        // repriced only with auto currency conversion, where each package item's
                        // PackageDTL price is divided by the currency rate.
                        if (row["PackageDocKey"].ToString().Trim().Length == 0)
                        {
                            if (updateItemPriceOption == 1)
                            {
                                this.ApplyAutoPrice(row, true);
                            }
                            else if (updateItemPriceOption == 2)
                            {
                                this.ApplyMultiDimensionalPriceBook(row);
                            }
                            else
                            {
                                if (this.ApplyMultiDimensionalPriceBook(row) == false)
                                {
                                    this.ApplyAutoPrice(row, true);
                                }
                            }
                        }
                        else if (this.myAutoConvertPriceBasedOnCurrencyRate)
                        {
                            long dtlKey = Convert.ToInt64(row["DtlKey"]);

                            // Master unit price calculation for the package is paused while its
                            // items change and resumed in finally for this parent key.
                            this.DisableCalcItemPackageMasterUnitPrice();

                            try
                            {
                                foreach (DataRow packageDtlRow in this.GetValidPackageDetailRows(dtlKey))
                                {
                                    object price = this.myDBSetting.ExecuteScalar("SELECT UnitPrice FROM PackageDTL WHERE DocKey = ? AND ItemCode = ?", row["PackageDocKey"].ToString(), packageDtlRow["ItemCode"].ToString());

                                    // Package items whose price is null stay null; the others get
                                    // the converted package price.
                                    if (packageDtlRow["UnitPrice"] != DBNull.Value)
                                    {
                                        packageDtlRow["UnitPrice"] = Convert.ToDecimal(price) / (decimal)this.CurrencyRate;
                                    }
                                }
                            }
                            finally
                            {
                                base.EnableCalcItemPackageMasterUnitPrice(dtlKey);
                            }
                        }
                    }
                }
                finally
                {
                    this.EnableCalcNetTotal();
                    this.ResumeGridUpdateAndUndo(true);
                }
            }
        }

        /// <summary>
        /// Looks up the price book rule for document date, debtor, terms, agent and the line's
        /// item, UOM, location, project, department and quantity, then writes the rule's price and
        /// discount. Returns true when a rule matched. Returns false when auto price or the book is
        /// off, for lines other than "N" or "P", for transferred lines, or when no rule matches.
        /// </summary>
        protected bool ApplyMultiDimensionalPriceBook(System.Data.DataRow row)
        {
            if (!this.EnableAutoPrice || !this.EnableMultiDimensionalPriceBook)
            {
                return false;
            }

            if (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiDimensionalPriceBook.Enable)
            {
                return false;
            }

            string dtlType = row["DtlType"].ToString();
            if (dtlType != "N"
                && dtlType != "P")
            {
                return false;
            }

            if (row.Table.Columns.Contains("FromDocType") && row["FromDocType"].ToString().Length > 0
                || row.Table.Columns.Contains("FromDocDtlKey") && row["FromDocDtlKey"].ToString().Length > 0)
            {
                return false;
            }

            PriceBookRuleArgs args = null;

            if (row != null)
            {
                args = PriceBookRuleHelper.GeneratePriceBookRuleArgs((DateTime)this.DocDate, (string)this.DebtorCode, (string)this.DisplayTerm, (string)this.Agent, row["ItemCode"].ToString(), row["UOM"].ToString(), row["Location"].ToString(), row["ProjNo"].ToString(), row["DeptNo"].ToString(), Convert.ToDecimal(row["Qty"]), this.myDBSetting);
            }
            else
            {
                args = PriceBookRuleHelper.GeneratePriceBookRuleArgs((DateTime)this.DocDate, (string)this.DebtorCode, (string)this.DisplayTerm, (string)this.Agent, "", "", "", "", "", 0, this.myDBSetting);
            }

            if (this.myPriceBookRule.GetPriceBookRule(args))
            {
                bool hasUnitPrice = !(args.UnitPrice == null || args.UnitPrice == DBNull.Value);
                bool hasDiscount = !(args.Discount == null || args.Discount == DBNull.Value);

                // A rule that sets only one of price and discount first lets auto pricing fill
                // both, then overwrites the one the rule gives, so the other comes from auto price
                // rather than from an old value.
                if (hasUnitPrice ^ hasDiscount)
                {
                    ApplyAutoPrice(row, true);
                }

                if (hasUnitPrice)
                {
                    row["UnitPrice"] = args.UnitPrice;
                }

                if (hasDiscount)
                {
                    row["Discount"] = args.Discount;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Sales documents round prices with the sales price precision.
        /// </summary>
        protected override decimal RoundPrice(decimal price)
        {
            return this.myDecimalSetting.RoundSalesPrice(price);
        }

        /// <summary>
        /// Package items on sales documents are wrapped as SalesItemPackageDetailRecord.
        /// </summary>
        protected override InvoicingPackageDetailRecord CreateInvoicingPackageDetailRecord(DataRow row)
        {
            return new SalesItemPackageDetailRecord(this.myDBSetting, row);
        }

        /// <summary>
        /// Refreshes CurrencyRate and ToTaxCurrencyRate from the bank rates for the document
        /// currency on the document date, then closes the master row edit.
        /// </summary>
        protected override void SetCurrencyRate()
        {
            DateTime date = (DateTime)this.DocDate;

            // Dates before 1 January 1753 leave both rates as they are.
            if (date.CompareTo(new DateTime(1753, 1, 1)) < 0)
            {
                return;
            }

            Currency currency = Currency.Create(this.myDBSetting);
            // When the tax base currency code is "MYR" the bank sell rate is used, otherwise the
            // buy rate; the same choice applies to the cross rate below.
            decimal currentRate = this.myCommonCommand.TaxBaseCurrencyCode == "MYR" ? currency.GetBankSellRate((string)this.CurrencyCode, date) : currency.GetBankBuyRate((string)this.CurrencyCode, date);

            this.MasterRow["CurrencyRate"] = currentRate;

            // With no separate tax base currency, or one equal to the local currency, the tax rate
            // equals the currency rate. Otherwise it is the rate from the document currency to the
            // tax base currency.
            if (this.myCommonCommand.TaxBaseCurrencyCode.Length == 0 || this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
            {
                this.MasterRow["ToTaxCurrencyRate"] = currentRate;
            }
            else
            {
                this.MasterRow["ToTaxCurrencyRate"] = this.myCommonCommand.TaxBaseCurrencyCode == "MYR" ? currency.GetBankSellCurrencyToCurrency((string)this.CurrencyCode, this.myCommonCommand.TaxBaseCurrencyCode, date) : currency.GetBankBuyCurrencyToCurrency((string)this.CurrencyCode, this.myCommonCommand.TaxBaseCurrencyCode, date);
            }

            this.MasterRow.EndEdit();
        }

        /// <summary>
        /// Sets a line's sales account for invoices, debit notes and delivery orders; other
        /// document types are left alone. Discount lines ("D" and "V") prefer a sales discount
        /// account and fall back to the sales account.
        /// </summary>
        protected override void UpdateDetailAccountNo(DataRow row)
        {
            if (this.myDocType == "IV"
                || this.myDocType == "DN"
                || this.myDocType == "DO"
                )
            {
                string dtlType = row["DtlType"].ToString();

                // The debtor's posting account group, when one is loaded, takes precedence over
                // the item group.
                if (null != this.myPostingAccountGroupEntity)
                {
                    if (dtlType == "D" || dtlType == "V")
                    {
                        if (this.myPostingAccountGroupEntity.SalesDiscountCode != DBNull.Value)
                        {
                            row["AccNo"] = this.myPostingAccountGroupEntity.SalesDiscountCode;
                        }
                        else
                        {
                            row["AccNo"] = this.myPostingAccountGroupEntity.SalesCode;
                        }
                    }
                    else
                    {
                        row["AccNo"] = this.myPostingAccountGroupEntity.SalesCode;
                    }
                }
                else
                {
                    string sql;

                    if (dtlType == "D" || dtlType == "V")
                    {
                        // COALESCE gives the item group's discount account, or its sales account
                        // when that is null.
                        sql = "SELECT COALESCE(A.SalesDiscountCode, A.SalesCode) FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?";
                    }
                    else
                    {
                        sql = "SELECT A.SalesCode FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?";
                    }

                    object accNo = this.myDBSetting.ExecuteScalar(sql, row["ItemCode"].ToString());

                    if (accNo == null || accNo == DBNull.Value)
                    {
                        row["AccNo"] = DBNull.Value;
                    }
                    else
                    {
                        row["AccNo"] = accNo.ToString();
                    }
                }

                // Still no account: the defaults from the sales command apply, the discount
                // default first for discount lines. An empty default is stored as null, not as an
                // empty string.
                if (row["AccNo"] == DBNull.Value)
                {
                    if (dtlType == "D" || dtlType == "V")
                    {
                        string accNo = this.mySalesCommonCommand.GetDefaultSalesDiscountCode().ToString();

                        if (accNo.Length > 0)
                        {
                            row["AccNo"] = accNo;
                        }
                        else
                        {
                            row["AccNo"] = this.mySalesCommonCommand.GetDefaultSalesCode();
                        }
                    }
                    else
                    {
                        row["AccNo"] = this.mySalesCommonCommand.GetDefaultSalesCode();
                    }

                    if (row["AccNo"].ToString().Length == 0)
                    {
                        row["AccNo"] = DBNull.Value;
                    }
                }

                row.EndEdit();
            }
        }

        /// <summary>
        /// Copies the item's tariff code onto normal and package lines of invoices, cash sales,
        /// debit notes and credit notes. replace false keeps a code already on the line; an item
        /// without a code clears it.
        /// </summary>
        protected override void UpdateDetailTariffCode(DataRow row, bool replace)
        {
            if (this.myDocType == "IV"
                || this.myDocType == "CS"
                || this.myDocType == "DN"
                || this.myDocType == "CN"
                )
            {
                string dtlType = row["DtlType"].ToString();

                if (dtlType != "N" && dtlType != "P")
                {
                    return;
                }

                if (row["ItemCode"] == DBNull.Value)
                {
                    return;
                }

                if (!row.Table.Columns.Contains("TariffCode"))
                {
                    return;
                }

                if (!replace && row["TariffCode"] != DBNull.Value)
                {
                    return;
                }

                string itemCode = row["ItemCode"].ToString();
                string sql = "SELECT TariffCode FROM Item WHERE ItemCode=?";
                object tariff = this.myDBSetting.ExecuteScalar(sql, itemCode);

                if (tariff == null || tariff == DBNull.Value)
                {
                    row["TariffCode"] = DBNull.Value;
                }
                else
                {
                    row["TariffCode"] = tariff.ToString();
                }

                row.EndEdit();
            }
        }

        /// <summary>
        /// Fills the delivery details from the chosen branch of the debtor. A branch that is not
        /// found only clears BranchName, leaving the delivery address as it was.
        /// </summary>
        protected override void ApplyBranch(DataRow masterRow)
        {
            string debtorCode = masterRow["DebtorCode"].ToString();
            string branchCode = masterRow["BranchCode"].ToString();

            DataRow branchRow = this.myDBSetting.GetFirstDataRow(
                "SELECT BranchName, Address1, Address2, Address3, Address4, Contact, Phone1, Phone2, Fax1, Fax2, SalesAgent FROM Branch WHERE AccNo = ? AND BranchCode = ?",
                debtorCode,
                branchCode);

            if (branchRow != null)
            {
                masterRow["DeliverAddr1"] = branchRow["Address1"];
                masterRow["DeliverAddr2"] = branchRow["Address2"];
                masterRow["DeliverAddr3"] = branchRow["Address3"];
                masterRow["DeliverAddr4"] = branchRow["Address4"];

                if (masterRow.Table.Columns.Contains("BranchName"))
                {
                    masterRow["BranchName"] = branchRow["BranchName"];
                }

                // Phone1 is preferred and Phone2 is used when it is blank; when both are blank
                // DeliverPhone1 keeps its value. The fax numbers follow the same rule.
                if (branchRow["Phone1"].ToString().Trim().Length > 0)
                {
                    masterRow["DeliverPhone1"] = branchRow["Phone1"];
                }
                else if (branchRow["Phone2"].ToString().Trim().Length > 0)
                {
                    masterRow["DeliverPhone1"] = branchRow["Phone2"];
                }

                if (branchRow["Fax1"].ToString().Trim().Length > 0)
                {
                    masterRow["DeliverFax1"] = branchRow["Fax1"];
                }
                else if (branchRow["Fax2"].ToString().Trim().Length > 0)
                {
                    masterRow["DeliverFax1"] = branchRow["Fax2"];
                }

                masterRow["DeliverContact"] = branchRow["Contact"];

                // A branch without an agent leaves the document's agent unchanged.
                if (branchRow["SalesAgent"] != DBNull.Value)
                {
                    masterRow["SalesAgent"] = branchRow["SalesAgent"];
                }

            }
            else if (masterRow.Table.Columns.Contains("BranchName"))
            {
                masterRow["BranchName"] = DBNull.Value;
            }

            masterRow.EndEdit();
        }

        /// <summary>
        /// Reloads everything that depends on the debtor when the debtor code changes: names,
        /// addresses, agent, terms, tax, rounding, currency, note, member number, discounts,
        /// footers, accounts and tax types, then bonus points and prices. Nothing changes when the
        /// code matches no debtor.
        /// </summary>
        protected override void MasterAccountNoChanged(string masterAccountNo)
        {
            DataRow row = this.MasterRow;

            System.Data.DataRow debtorRow = InvoicingHelper.GetDebtorRow(this.myDBSetting, masterAccountNo);

            if (debtorRow != null)
            {
                // Per-column price book updates are held off while debtor fields are written. One
                // update then runs in finally with updateAutoPrice true, so lines can be repriced
                // even when the price book module is off.
                this.myEnableUpdateAllDetailFromMultiDimensionalPriceBook = false;

                try
                {
                    row.BeginEdit();

                    // Debtor columns map onto differently named document columns: CompanyName to
                    // DebtorName, Address1 to Address4 to InvAddr1 to InvAddr4, Attention to
                    // DeliverContact, and ExemptNo and ExpiryDate to the sales exemption fields.
                    DataRowHelper.CopyDataRow(debtorRow, row, "CompanyName;Address1;Address2;Address3;Address4;Attention;ExemptNo;ExpiryDate", "DebtorName;InvAddr1;InvAddr2;InvAddr3;InvAddr4;DeliverContact;SalesExemptionNo;SalesExemptionExpiryDate");

                    // The debtor's agent is copied only when it is an active sales agent;
                    // otherwise the document agent is cleared.
                    if ((int)this.myDBSetting.ExecuteScalar("Select Count(*) From SalesAgent Where SalesAgent = ? AND IsActive = 'T'", debtorRow["SalesAgent"]) > 0)
                    {
                        DataRowHelper.CopyDataRow(debtorRow, row, "DeliverAddr1;DeliverAddr2;DeliverAddr3;DeliverAddr4;Attention;Phone1;Fax1;SalesAgent;DisplayTerm;CalcDiscountOnUnitPrice");
                    }
                    else
                    {
                        DataRowHelper.CopyDataRow(debtorRow, row, "DeliverAddr1;DeliverAddr2;DeliverAddr3;DeliverAddr4;Attention;Phone1;Fax1;DisplayTerm;CalcDiscountOnUnitPrice");
                        row["SalesAgent"] = DBNull.Value;
                    }

                    // InclusiveTax follows the debtor only when tax types are in use, allowed
                    // here, and the InclusiveSalesGST setting is off.
                    if (this.myCommonCommand.UseTaxType
                        && this.IsAllowRunTaxType
                        && !this.myDBReg.GetBoolean(new InclusiveSalesGST()))
                    {
                        row["InclusiveTax"] = debtorRow["InclusiveTax"];
                    }

                    // See GetDebtorRoundingMethod for how the method is chosen.
                    row["RoundingMethod"] = this.GetDebtorRoundingMethod(masterAccountNo);

                    row["CurrencyCode"] = debtorRow["CurrencyCode"];

                    // A branch belongs to the previous debtor, so it is cleared.
                    if (!row.IsNull("BranchCode"))
                    {
                        row["BranchCode"] = DBNull.Value;
                    }

                    // The debtor's note is copied, as Arial rich text, only when
                    // IsCopyDebtorNoteToDocumentNote is set.
                    if (this.mySalesCommonCommand.IsCopyDebtorNoteToDocumentNote)
                    {
                        if (!row["Note"].Equals(debtorRow["Note"]))
                        {
                            if (debtorRow["Note"] != DBNull.Value)
                            {
                                row["Note"] = Rtf.ToArialRichText(debtorRow["Note"].ToString());
                            }
                            else
                            {
                                row["Note"] = DBNull.Value;
                            }
                        }
                    }

                    if (this.CheckMustCalculateTax())
                    {
                        this.myMasterAccountTaxType = Convert.ToDBString(debtorRow["TaxType"]);
                    }

                    // A debtor flagged for bonus points gets its default member number and bonus
                    // points switched on; with no default member the number is cleared and
                    // IsApplyBonusPoint is left as it was. Other debtors lose the member number
                    // and bonus points.
                    if (this.mydtMaster.Columns.Contains("MemberNo"))
                    {
                        if (Convert.TextToBoolean(debtorRow["HasBonusPoint"]))
                        {
                            DataRow bonusPointRow = InvoicingHelper.GetDefaultBonusPointAccNo(myDBSetting, masterAccountNo);

                            if (bonusPointRow != null)
                            {
                                if (!row["MemberNo"].Equals(bonusPointRow["MemberNo"]))
                                {
                                    row["MemberNo"] = bonusPointRow["MemberNo"];
                                }

                                this.mySalesCommonCommand.IsApplyBonusPoint = true;
                            }
                            else
                            {
                                if (!row.IsNull("MemberNo"))
                                {
                                    row["MemberNo"] = DBNull.Value;
                                }
                            }
                        }
                        else
                        {
                            if (!row.IsNull("MemberNo"))
                            {
                                row["MemberNo"] = DBNull.Value;
                            }

                            this.mySalesCommonCommand.IsApplyBonusPoint = false;
                        }
                    }

                    // Same validity check as in the constructor. The footer discount is taken from
                    // DiscountInfo even when the line discount fails to parse.
                    DiscountInfo discountInfo = this.myCommonCommand.StockPrice.GetSalesDiscountInfo(masterAccountNo);
                    object footerDiscount = DBNull.Value;

                    if (discountInfo != null)
                    {
                        try
                        {
                            this.myMasterAccountDiscount = discountInfo.Discount;
                            MarkupDiscountParser.CalcDiscount(0, (string)this.myMasterAccountDiscount);
                        }
                        catch
                        {
                            this.myMasterAccountDiscount = (DBString)DBNull.Value;
                        }

                        footerDiscount = Convert.ToDBObject(discountInfo.FooterDiscount);
                    }
                    else
                    {
                        this.myMasterAccountDiscount = (DBString)DBNull.Value;
                    }

                    // Footers whose parameter is a percentage take the debtor's footer discount;
                    // when there is none the footer amount is set to zero.
                    if (this.myCommonCommand.GetFooterRecord(1).Enable && this.myCommonCommand.GetFooterRecord(1).ParamFromPercent)
                    {
                        row["Footer1Param"] = footerDiscount;

                        if (footerDiscount == DBNull.Value)
                        {
                            row["Footer1Amt"] = 0;
                        }
                    }

                    if (this.myCommonCommand.GetFooterRecord(2).Enable && this.myCommonCommand.GetFooterRecord(2).ParamFromPercent)
                    {
                        row["Footer2Param"] = footerDiscount;

                        if (footerDiscount == DBNull.Value)
                        {
                            row["Footer2Amt"] = 0;
                        }
                    }

                    if (this.myCommonCommand.GetFooterRecord(3).Enable && this.myCommonCommand.GetFooterRecord(3).ParamFromPercent)
                    {
                        row["Footer3Param"] = footerDiscount;

                        if (footerDiscount == DBNull.Value)
                        {
                            row["Footer3Amt"] = 0;
                        }
                    }

                    // The debtor's posting account group is reloaded and line accounts refreshed
                    // only when lines have an AccNo column.
                    if (this.mydtDetail.Columns.Contains("AccNo"))
                    {
                        PostingAccountGroupCommand postingAccGroupCommand = PostingAccountGroupCommand.Create(this.myDBSetting);
                        this.myPostingAccountGroupEntity = postingAccGroupCommand.GetPostingAccountGroup(debtorRow["AccountGroup"].ToString());
                        this.InternalRefreshAccountNo();
                    }

                    this.UpdateAllDetailTaxType();
                    this.ReCalculateBonusPoint();
                    row.EndEdit();
                }
                finally
                {
                    this.myEnableUpdateAllDetailFromMultiDimensionalPriceBook = true;
                    this.UpdateAllDetailFromMultiDimensionalPriceBook(true);
                }
            }
        }

        /// <summary>
        /// Uses the debtor's rounding method unless it is null or -1, in which case the registry
        /// default is used. Either value goes through GetLatestRoundingMethod before it is
        /// returned.
        /// </summary>
        int GetDebtorRoundingMethod(string debtorCode)
        {
            int result = 4;

            object roundingMethod = this.myDBSetting.ExecuteScalar("SELECT RoundingMethod FROM Debtor WHERE AccNo=?", debtorCode);

            if ((roundingMethod != null) && (roundingMethod != DBNull.Value) && ((int)roundingMethod != -1))
            {
                result = DocumentHelper.GetLatestRoundingMethod((int)roundingMethod);
            }
            else
            {
                DBRegistry reg = DBRegistry.Create(this.myDBSetting);
                BaseRegistryID id = new DefaultDocumentRoundingMethod();
                result = DocumentHelper.GetLatestRoundingMethod(reg.GetInt32(id));
            }

            return result;
        }

        /// <summary>
        /// Sums line bonus points into the master TotalBonusPoint, with package lines first taking
        /// the sum of their package items. Under the net-total method with recalculation on, the
        /// master total is written from the net total elsewhere, so this returns without changes.
        /// </summary>
        protected override void SetTotalBonusPointToMasterRow()
        {
            if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnNetTotal
                && this.myRecalculateMemberPoint)
            {
                return;
            }

            if (!this.mydtMaster.Columns.Contains("TotalBonusPoint"))
            {
                return;
            }

            decimal totalBonusPoint = 0;

            foreach (DataRow dtl in this.mydtDetail.Rows)
            {
                if (dtl.RowState != DataRowState.Deleted)
                {
                    if (dtl.Table.Columns.Contains("BonusPoint"))
                    {
                        decimal bonusPointFromPackageItems;
                        bonusPointFromPackageItems = 0;

                        // For example a package line whose items carry 2 and 3 points is set to 5
                        // and adds 5 to the total.
                        if (dtl["PackageDocKey"] != DBNull.Value)
                        {
                            foreach (DataRow packageItemRow in this.mydtPackageDetail.Select(string.Format("ParentDtlKey={0}", dtl["DtlKey"])))
                            {
                                bonusPointFromPackageItems += Convert.ToDecimal(packageItemRow["BonusPoint"]);
                            }
                            dtl["BonusPoint"] = bonusPointFromPackageItems;
                            totalBonusPoint += bonusPointFromPackageItems;
                        }
                        else
                        {
                            totalBonusPoint += Convert.ToDecimal(dtl["BonusPoint"]);
                        }
                    }
                }
            }

            // Under the item-subtotal method, points earned on footer amounts marked for bonus
            // points are added on top of the line points.
            if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnItemSubTotal
                && this.myRecalculateMemberPoint)
            {
                totalBonusPoint += CalculateBonusPointForFooterAmount();
            }

            if (this.mydtMaster.Columns.Contains("TotalBonusPoint"))
            {
                this.mydtMaster.Rows[0]["TotalBonusPoint"] = totalBonusPoint;
            }
        }

        /// <summary>
        /// Runs the base save first, then checks PO numbers unless AllowDuplicateYourPONo is set; a
        /// duplicate surfaces as DuplicateYourPONoException.
        /// </summary>
        protected override void InternalSave()
        {
            base.InternalSave();

            if (!this.myCommonCommand.AllowDuplicateYourPONo)
            {
                this.CheckDuplicateYourPONo();
            }
        }

        /// <summary>
        /// No handler means there is nothing to show or hide.
        /// </summary>
        protected void ShowMasterBonusPointControls(bool visible)
        {
            if (this.ShowMasterBonusPointControlsEvent != null)
            {
                this.ShowMasterBonusPointControlsEvent(visible);
            }
        }

        protected void ShowDetailBonusPointControls(bool visible)
        {
            if (this.ShowDetailBonusPointControlsEvent != null)
            {
                this.ShowDetailBonusPointControlsEvent(visible);
            }
        }

        /// <summary>
        /// Recomputes line and master points for the five bonus-point document types. With bonus
        /// points off or the module disabled it hides the controls and clears line and master
        /// points; with the DisableBonus method it returns without changes.
        /// </summary>
        public void ReCalculateBonusPoint()
        {
            if (!this.myRecalculateMemberPoint)
            {
                return;
            }

            if (this.myDocType == "IV"
                || this.myDocType == "CS"
                || this.myDocType == "CN"
                || this.myDocType == "DN"
                || this.myDocType == "BR")
            {
                if (this.mySalesCommonCommand.IsApplyBonusPoint
                    && ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BonusPoint.Enable)
                {
                    if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.DisableBonus)
                    {
                        return;
                    }

                    // Controls are shown only when a member number is present, but points are
                    // computed either way.
                    if (this.mydtMaster.Rows[0]["MemberNo"] != DBNull.Value)
                    {
                        this.ShowMasterBonusPointControls(true);
                        this.ShowDetailBonusPointControls(true);
                    }

                    decimal totalBonusPoint;
                    totalBonusPoint = 0;

                    // Net-total method: points come from the document total, and each line's
                    // BonusPoint is set to null.
                    if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnNetTotal)
                    {
                        totalBonusPoint = CalculateBonusPointBasedOnNetTotal();

                        foreach (DataRow row in this.mydtDetail.Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {
                                if (row["BonusPoint"] != DBNull.Value)
                                {
                                    row.BeginEdit();
                                    row["BonusPoint"] = DBNull.Value;
                                    row.EndEdit();
                                }
                            }
                        }
                    }
                    else if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnItemSubTotal)
                    {
                        foreach (DataRow row in this.mydtDetail.Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {
                                // Lines whose item is not flagged keep the BonusPoint they already
                                // had.
                                if (Convert.TextToBoolean(row["IsCalcBonusPoint"]))
                                {
                                    decimal bonusPoint;
                                    bonusPoint = 0;

                                    // Package lines add the points of their package items.
                                    // CalculateBonusPointBasedOnItemSubTotal also writes each
                                    // item's own BonusPoint and refreshes the master total as it
                                    // goes.
                                    if (row["PackageDocKey"] != DBNull.Value)
                                    {
                                        foreach (DataRow packageItemRow in this.mydtPackageDetail.Select(string.Format("ParentDtlKey={0}", row["DtlKey"])))
                                        {
                                            bonusPoint += CalculateBonusPointBasedOnItemSubTotal(packageItemRow);
                                        }
                                        row["BonusPoint"] = bonusPoint;
                                        totalBonusPoint += bonusPoint;
                                    }
                                    else
                                    {
                                        decimal itemBonusPoint = CalculateBonusPointBasedOnItemSubTotal(row);
                                        row["BonusPoint"] = itemBonusPoint;
                                        totalBonusPoint += itemBonusPoint;
                                    }

                                }
                            }
                        }
                        totalBonusPoint += CalculateBonusPointForFooterAmount();
                    }
                    else if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnItemQty)
                    {
                        foreach (DataRow row in this.mydtDetail.Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {
                                if (Convert.TextToBoolean(row["IsCalcBonusPoint"]))
                                {
                                    decimal bonusPoint;
                                    bonusPoint = 0;

                                    if (row["PackageDocKey"] != DBNull.Value)
                                    {
                                        foreach (DataRow packageItemRow in this.mydtPackageDetail.Select(string.Format("ParentDtlKey={0}", row["DtlKey"])))
                                        {
                                            bonusPoint += CalculateBonusPointBasedOnItemQty(packageItemRow);
                                        }
                                        row["BonusPoint"] = bonusPoint;
                                        totalBonusPoint += bonusPoint;
                                    }
                                    else
                                    {
                                        decimal itemBonusPoint = CalculateBonusPointBasedOnItemQty(row);
                                        row["BonusPoint"] = itemBonusPoint;
                                        totalBonusPoint += itemBonusPoint;
                                    }

                                }
                            }
                        }
                    }

                    // The master total is written last, replacing whatever the per-row calls set
                    // on the way.
                    this.mydtMaster.Rows[0].BeginEdit();
                    this.mydtMaster.Rows[0]["TotalBonusPoint"] = totalBonusPoint;
                    this.mydtMaster.Rows[0].EndEdit();
                }
                else
                {
                    // Bonus off: the controls are hidden and line and master points are cleared to
                    // null, not zero.
                    this.ShowMasterBonusPointControls(false);
                    this.ShowDetailBonusPointControls(false);

                    foreach (DataRow row in this.GetValidDetailRows())
                    {
                        if (row["BonusPoint"] != DBNull.Value)
                        {
                            row.BeginEdit();
                            row["BonusPoint"] = DBNull.Value;
                            row.EndEdit();
                        }
                    }

                    this.mydtMaster.Rows[0].BeginEdit();
                    this.mydtMaster.Rows[0]["TotalBonusPoint"] = DBNull.Value;
                    this.mydtMaster.Rows[0].EndEdit();
                }
            }
        }

        /// <summary>
        /// Points for one line under the item-subtotal method. The subtotal after extra discount is
        /// rounded by BonusPointRoundingMethod, divided by EntitledDollars, floored and multiplied
        /// by EntitledBonusPoint. The result is written to the row's BonusPoint, the master total
        /// is refreshed, and the value is returned.
        /// </summary>
        decimal CalculateBonusPointBasedOnItemSubTotal(DataRow row)
        {
            // Returns zero without touching the row when IsApplyBonusPoint is false while the
            // bonus point module is enabled.
            if (!this.mySalesCommonCommand.IsApplyBonusPoint && ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BonusPoint.Enable)
            {
                return 0;
            }

            decimal bonusPoint;
            bonusPoint = 0;

            decimal entitledDollars = Settings.BonusPointSetting.GetOrCreate(this.myDBSetting).EntitledDollars;
            // Zero EntitledDollars or zero EntitledBonusPoint gives no points and avoids a
            // division by zero; the row is still written with 0.
            if (entitledDollars != 0 && Settings.BonusPointSetting.GetOrCreate(this.myDBSetting).EntitledBonusPoint != 0)
            {
                if (row["DtlType"].ToString() == "N" || row["DtlType"].ToString() == "P")
                {
                    if (Convert.TextToBoolean(row["IsCalcBonusPoint"]))
                    {
                        decimal subTotalExTax = Convert.ToDecimal(row["SubTotalExTax"]) - Convert.ToDecimal(row["ExtraDiscountAmt"]);
                        BaseRegistryID reg = new BonusPointRoundingMethod();
                        int RndMtd = this.myDBReg.GetInt16(reg);

                        // When EntitledDollars has decimals, n is its number of decimal places and
                        // fraction the smallest step at that precision: 2.5 gives n = 1 and
                        // fraction 0.1. extra is the part of the subtotal below that step, for
                        // example 12.34 gives 0.04.
                        bool hasFraction = entitledDollars % 1 != 0;
                        int n = 0;
                        decimal fraction;
                        fraction = 0;
                        decimal extra;
                        extra = 0;
                        if (hasFraction)
                        {
                            n = entitledDollars.ToString("G29", System.Globalization.CultureInfo.InvariantCulture).Substring(
                                entitledDollars.ToString("G29", System.Globalization.CultureInfo.InvariantCulture).IndexOf(".") + 1).Length;
                            fraction = 1 / (decimal)Math.Pow(10, n);
                            extra = subTotalExTax % fraction;

                        }
                        // Method 1 rounds up to the step (12.34 becomes 12.40, or 13 when
                        // EntitledDollars is whole), method 2 rounds down (12.30, or 12), and
                        // method 3 rounds half away from zero to n places. Other values leave the
                        // amount as it is. A negative amount gives a zero or negative extra and is
                        // not stepped.
                        if (RndMtd == 1)
                        {
                            if (n > 0)
                            {
                                if (extra > 0)
                                {
                                    subTotalExTax = subTotalExTax - extra + fraction;
                                }
                            }
                            else
                            {
                                subTotalExTax = Math.Ceiling(subTotalExTax);
                            }
                        }
                        else if (RndMtd == 2)
                        {
                            if (n > 0)
                            {
                                if (extra > 0)
                                {
                                    subTotalExTax -= extra;
                                }
                            }
                            else
                            {
                                subTotalExTax = Math.Floor(subTotalExTax);
                            }
                        }
                        else if (RndMtd == 3)
                        {
                            subTotalExTax = Math.Round(subTotalExTax, n, MidpointRounding.AwayFromZero);
                        }

                        // For example 12.40 / 2.5 = 4.96, floored to 4, times EntitledBonusPoint 3
                        // gives 12 points. A zero or negative quotient gives 0.
                        decimal point = subTotalExTax / entitledDollars;
                        if (point > 0)
                        {
                            bonusPoint = this.myDecimalSetting.RoundMemberPoint(Math.Floor(point) * Settings.BonusPointSetting.GetOrCreate(this.myDBSetting).EntitledBonusPoint);
                        }
                    }
                }
            }
            row["BonusPoint"] = bonusPoint;

            this.SetTotalBonusPointToMasterRow();

            return bonusPoint;
        }

        /// <summary>
        /// Points earned on the master footer amounts. Enabled sales footers marked
        /// IsCalcBonusPoint are summed and put through the same rounding and division as a line
        /// subtotal. It only returns the value and writes nothing.
        /// </summary>
        decimal CalculateBonusPointForFooterAmount()
        {
            if (!this.mySalesCommonCommand.IsApplyBonusPoint && ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BonusPoint.Enable)
            {
                return 0;
            }

            decimal bonusPoint;
            bonusPoint = 0;

            decimal entitledDollars = Settings.BonusPointSetting.GetOrCreate(this.myDBSetting).EntitledDollars;
            if (entitledDollars != 0 && Settings.BonusPointSetting.GetOrCreate(this.myDBSetting).EntitledBonusPoint != 0)
            {
                decimal totalSubTotalExTax;
                totalSubTotalExTax = 0;

                decimal footer1Amt = Convert.ToDecimal(this.mydtMaster.Rows[0]["Footer1Amt"]);
                decimal footer2Amt = Convert.ToDecimal(this.mydtMaster.Rows[0]["Footer2Amt"]);
                decimal footer3Amt = Convert.ToDecimal(this.mydtMaster.Rows[0]["Footer3Amt"]);

                // One Footer object is reloaded for footers 1, 2 and 3 in turn, so each check
                // reads the settings of the footer just loaded.
                Footer footer = Footer.CreateFooter(this.mySalesCommonCommand.DBSetting);

                footer.LoadSalesFooter(1);
                if (footer.Enable && footer.IsCalcBonusPoint)
                {
                    totalSubTotalExTax += footer1Amt;
                }

                footer.LoadSalesFooter(2);
                if (footer.Enable && footer.IsCalcBonusPoint)
                {
                    totalSubTotalExTax += footer2Amt;
                }

                footer.LoadSalesFooter(3);
                if (footer.Enable && footer.IsCalcBonusPoint)
                {
                    totalSubTotalExTax += footer3Amt;
                }

                BaseRegistryID reg = new BonusPointRoundingMethod();
                int RndMtd = this.myDBReg.GetInt16(reg);

                bool hasFraction = entitledDollars % 1 != 0;
                int n = 0;
                decimal fraction;
                fraction = 0;
                decimal extra;
                extra = 0;

                if (hasFraction)
                {
                    n = entitledDollars.ToString("G29", System.Globalization.CultureInfo.InvariantCulture).Substring(
                        entitledDollars.ToString("G29", System.Globalization.CultureInfo.InvariantCulture).IndexOf(".") + 1).Length;
                    fraction = 1 / (decimal)Math.Pow(10, n);
                    extra = totalSubTotalExTax % fraction;
                }

                if (RndMtd == 1)
                {
                    if (n > 0)
                    {
                        if (extra > 0)
                        {
                            totalSubTotalExTax = totalSubTotalExTax - extra + fraction;
                        }
                    }
                    else
                    {
                        totalSubTotalExTax = Math.Ceiling(totalSubTotalExTax);
                    }
                }
                else if (RndMtd == 2)
                {
                    if (n > 0)
                    {
                        if (extra > 0)
                        {
                            totalSubTotalExTax -= extra;
                        }
                    }
                    else
                    {
                        totalSubTotalExTax = Math.Floor(totalSubTotalExTax);
                    }
                }
                else if (RndMtd == 3)
                {
                    totalSubTotalExTax = Math.Round(totalSubTotalExTax, n, MidpointRounding.AwayFromZero);
                }


                decimal point = totalSubTotalExTax / entitledDollars;

                if (point > 0)
                {
                    bonusPoint = this.myDecimalSetting.RoundMemberPoint(Math.Floor(point) * Settings.BonusPointSetting.GetOrCreate(this.myDBSetting).EntitledBonusPoint);
                }
            }

            return bonusPoint;
        }

        /// <summary>
        /// Points for one line under the item-quantity method: every full BonusPointQty of the
        /// line's quantity earns BonusPoint. For example Qty 25 with 10 required and 3 points gives
        /// floor(2.5) × 3 = 6. It writes the row, refreshes the master total and returns the value.
        /// </summary>
        decimal CalculateBonusPointBasedOnItemQty(DataRow row)
        {
            if (!this.mySalesCommonCommand.IsApplyBonusPoint && ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BonusPoint.Enable)
            {
                return 0;
            }

            decimal bonusPoint;
            bonusPoint = 0;

            if (row["DtlType"].ToString() == "N" || row["DtlType"].ToString() == "P")
            {
                if (Convert.TextToBoolean(row["IsCalcBonusPoint"]))
                {
                    decimal pointProvided;
                    pointProvided = 0;

                    decimal qtyRequired;
                    qtyRequired = 0;

                    decimal quantity = Convert.ToDecimal(row["Qty"]);

                    // When a price book auto price is enabled for sales, ItemPrice is searched by
                    // item, UOM and debtor, then by the debtor's price category. If that misses,
                    // or there is no debtor and the item-and-UOM search misses, the item's own
                    // quantity rule is used. Without such a price book only the item's rule
                    // applies.
                    if (this.myDBSetting.ExecuteScalar("Select ForSale From AutoPrice Where AutoPriceType='PriceBook' And Enable ='T' And ForSale='T'") != null)
                    {
                        DataRow bonusPointQtyRow;

                        if (this.DebtorCode.HasValue)
                        {
                            bonusPointQtyRow = this.myDBSetting.GetFirstDataRow("Select BonusPointQty, BonusPoint From ItemPrice Where ItemCode = ? And UOM = ? And AccNo=? ", row["ItemCode"].ToString(), row["UOM"].ToString(), this.DebtorCode.ToString());

                            if (bonusPointQtyRow == null)
                            {
                                object priceCategory = this.myDBSetting.ExecuteScalar("Select PriceCategory From Debtor Where AccNo = ?", this.DebtorCode.ToString());

                                if (priceCategory != null)
                                {
                                    bonusPointQtyRow = this.myDBSetting.GetFirstDataRow("Select BonusPointQty, BonusPoint From ItemPrice Where ItemCode = ? And UOM = ? And PriceCategory = ?", row["ItemCode"].ToString(), row["UOM"].ToString(), priceCategory.ToString());
                                }
                            }
                        }
                        else
                        {
                            bonusPointQtyRow = this.myDBSetting.GetFirstDataRow("Select BonusPointQty, BonusPoint From ItemPrice Where ItemCode = ? And UOM = ? ", row["ItemCode"].ToString(), row["UOM"].ToString());
                        }

                        if (bonusPointQtyRow != null)
                        {
                            pointProvided = Convert.ToInt32(bonusPointQtyRow["BonusPoint"]);
                            qtyRequired = Convert.ToDecimal(bonusPointQtyRow["BonusPointQty"]);
                        }
                        else
                        {
                            bonusPointQtyRow = InvoicingHelper.GetBonusPointQtyFromItem(this.mySalesCommonCommand.DBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());

                            if (bonusPointQtyRow != null)
                            {
                                pointProvided = Convert.ToInt32(bonusPointQtyRow["BonusPoint"]);
                                qtyRequired = Convert.ToDecimal(bonusPointQtyRow["BonusPointQty"]);
                            }
                        }
                    }
                    else
                    {
                        DataRow bonusPointQtyRow = InvoicingHelper.GetBonusPointQtyFromItem(this.mySalesCommonCommand.DBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());

                        if (bonusPointQtyRow != null)
                        {
                            pointProvided = Convert.ToInt32(bonusPointQtyRow["BonusPoint"]);
                            qtyRequired = Convert.ToDecimal(bonusPointQtyRow["BonusPointQty"]);
                        }
                    }

                    // With no rule found qtyRequired stays 0 and the line earns nothing.
                    if (qtyRequired != 0)
                    {
                        decimal point = quantity / qtyRequired;

                        if (point > 0)
                        {
                            bonusPoint = this.myDecimalSetting.RoundMemberPoint(Math.Floor(point) * pointProvided);
                        }
                    }
                }
            }
            row["BonusPoint"] = bonusPoint;

            this.SetTotalBonusPointToMasterRow();

            return bonusPoint;
        }

        /// <summary>
        /// Points for the whole document under the net-total method: NetTotal minus rounded Tax,
        /// rounded up by method 1 or down by method 2, divided by EntitledDollars and floored. For
        /// example 105.60 - 5.60 = 100 at 30 per point floors 3.33 to 3, times EntitledBonusPoint.
        /// It returns the value and writes nothing.
        /// </summary>
        decimal CalculateBonusPointBasedOnNetTotal()
        {
            if (!this.mySalesCommonCommand.IsApplyBonusPoint && ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BonusPoint.Enable)
            {
                return 0;
            }

            decimal bonusPoint;
            bonusPoint = 0;

            decimal netTotal = Convert.ToDecimal(this.mydtMaster.Rows[0]["NetTotal"]);
            decimal tax = this.myDecimalSetting.RoundCurrency(this.mydtMaster.Rows[0]["Tax"]);

            decimal netTotalExTax = netTotal - tax;

            // Zero EntitledDollars gives no points and avoids a division by zero.
            if (Settings.BonusPointSetting.GetOrCreate(this.myDBSetting).EntitledDollars == 0)
            {
                bonusPoint = 0;
            }
            else
            {
                BaseRegistryID reg = new BonusPointRoundingMethod();
                int RndMtd = this.myDBReg.GetInt16(reg);
                if (RndMtd == 1)
                {
                    netTotalExTax = Math.Ceiling(netTotalExTax);
                }
                else if (RndMtd == 2)
                {
                    netTotalExTax = Math.Floor(netTotalExTax);
                }

                decimal point = netTotalExTax / Settings.BonusPointSetting.GetOrCreate(this.myDBSetting).EntitledDollars;

                if (point > 0)
                {
                    bonusPoint = this.myDecimalSetting.RoundMemberPoint(Math.Floor(point) * Settings.BonusPointSetting.GetOrCreate(this.myDBSetting).EntitledBonusPoint);
                }
            }

            return this.myDecimalSetting.RoundMemberPoint(bonusPoint);
        }

        #region Implement IVendorCustomer Interface

        /// <summary>
        /// These IVendorCustomer members name the sales-side master columns and values: the debtor,
        /// the sales agent and the sales location.
        /// </summary>
        public override string GetMasterAccountColumnName()
        {
            return "DebtorCode";
        }

        public override CYDETOR.Data.DBString GetMasterAccountNo()
        {
            return this.DebtorCode;
        }

        public override DBString GetMasterAccountCompanyName()
        {
            return this.DebtorName;
        }

        public override string GetMasterAgentColumnName()
        {
            return "SalesAgent";
        }

        public override CYDETOR.Data.DBString GetMasterAgent()
        {
            return this.Agent;
        }

        public override string GetMasterLocationColumnName()
        {
            return "SalesLocation";
        }

        public override DBString GetMasterLocation()
        {
            return this.SalesLocation;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// These properties read and write master row columns through the CYDETOR converters; Agent
        /// maps to the SalesAgent column, and DebtorCode feeds the pricing, credit and transfer
        /// code above.
        /// </summary>
        public CYDETOR.Data.DBString DebtorCode
        {
            get { return Convert.ToDBString(this.myRow["DebtorCode"]); }
            set { this.myRow["DebtorCode"] = Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString DebtorName
        {
            get { return Convert.ToDBString(this.myRow["DebtorName"]); }
            set { this.myRow["DebtorName"] = Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString Agent
        {
            get { return Convert.ToDBString(this.myRow["SalesAgent"]); }
            set { this.myRow["SalesAgent"] = Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString DeliverAddr1
        {
            get { return Convert.ToDBString(this.myRow["DeliverAddr1"]); }
            set { this.myRow["DeliverAddr1"] = Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString DeliverAddr2
        {
            get { return Convert.ToDBString(this.myRow["DeliverAddr2"]); }
            set { this.myRow["DeliverAddr2"] = Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString DeliverAddr3
        {
            get { return Convert.ToDBString(this.myRow["DeliverAddr3"]); }
            set { this.myRow["DeliverAddr3"] = Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString DeliverAddr4
        {
            get { return Convert.ToDBString(this.myRow["DeliverAddr4"]); }
            set { this.myRow["DeliverAddr4"] = Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString DeliverPhone1
        {
            get { return Convert.ToDBString(this.myRow["DeliverPhone1"]); }
            set { this.myRow["DeliverPhone1"] = Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString DeliverFax1
        {
            get { return Convert.ToDBString(this.myRow["DeliverFax1"]); }
            set { this.myRow["DeliverFax1"] = Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString DeliverContact
        {
            get { return Convert.ToDBString(this.myRow["DeliverContact"]); }
            set { this.myRow["DeliverContact"] = Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString SalesExemptionNo
        {
            get { return Convert.ToDBString(this.myRow["SalesExemptionNo"]); }
            set { this.myRow["SalesExemptionNo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// The setter keeps only the date part, so a value at 15:30 is stored at midnight of that
        /// day.
        /// </summary>
        public CYDETOR.Data.DBDateTime SalesExemptionExpiryDate
        {
            get { return Convert.ToDBDateTime(this.myRow["SalesExemptionExpiryDate"]); }
            set
            {
                if (value.HasValue)
                {
                    this.myRow["SalesExemptionExpiryDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                }
                else
                {
                    this.myRow["SalesExemptionExpiryDate"] = DBNull.Value;
                }
            }
        }

        public CYDETOR.Data.DBString SalesLocation
        {
            get { return Convert.ToDBString(this.myRow["SalesLocation"]); }
            set { this.myRow["SalesLocation"] = Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBDecimal Footer1Param
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Footer1Param"]);
            }
            set
            {
                // Stored after rounding to the precision configured for sales footer 1; footers 2
                // and 3 do the same with their own precision.
                this.myRow["Footer1Param"] = this.myDecimalSetting.RoundToSalesFooter1ParamDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal Footer2Param
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Footer2Param"]);
            }
            set
            {
                this.myRow["Footer2Param"] = this.myDecimalSetting.RoundToSalesFooter2ParamDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal Footer3Param
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Footer3Param"]);
            }
            set
            {
                this.myRow["Footer3Param"] = this.myDecimalSetting.RoundToSalesFooter3ParamDBObject(value);
            }
        }

        public CYDETOR.Data.DBString MemberNo
        {
            get { return Convert.ToDBString(this.myRow["MemberNo"]); }
            set { this.myRow["MemberNo"] = Convert.ToDBObject(value); }
        }

        #endregion

        #region Transfer

        /// <summary>
        /// Transfers whole source documents by number: looks up their DocKeys in the source table
        /// and runs InternalFullTransfer with nothing deselected. Throws when the document has no
        /// debtor; returns false when none of the numbers exist.
        /// </summary>
        public bool FullTransfer(string[] fromDocNos, TransferFrom transferFrom, FullTransferOption transferOption, bool transferDocumentInfo)
        {
            if ((string)this.DebtorCode == "")
            {
                throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_DebtorCodeIsEmpty));
            }

            // The numbers are passed as one list parameter and matched through the database
            // function LIST2.
            string docNoList = StringHelper.ToList2String(fromDocNos);
            string tableName = TransferHelper.TransferFromToDocumentType(transferFrom);
            DataTable dt = this.myDBSetting.GetDataTable(string.Format("SELECT DocKey FROM {0} WHERE DocNo IN (SELECT * FROM LIST2(?))", tableName), false, docNoList);

            if (dt.Rows.Count == 0)
            {
                return false;
            }

            long[] docKeys = new long[dt.Rows.Count];

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                docKeys[i] = Convert.ToInt64(dt.Rows[i]["DocKey"]);
            }

            this.InternalFullTransfer(transferFrom, docKeys, new long[0], transferOption, transferDocumentInfo);

            return true;
        }

        /// <summary>
        /// Same as the overload above, with document info transferred.
        /// </summary>
        public bool FullTransfer(string[] fromDocNos, TransferFrom transferFrom, FullTransferOption transferOption)
        {
            return this.FullTransfer(fromDocNos, transferFrom, transferOption, true);
        }

        /// <summary>
        /// Copies header data from the first source document into this master row: debtor and
        /// posting group, addresses, terms, agent, currency, remarks, optional shipping and
        /// location fields and the note. When transferFooter is set it also copies enabled footers
        /// with their tax, and it applies the document date and number options and user-defined
        /// fields.
        /// </summary>
        protected void FullTransferMasterData(DataRow firstMasterRow, TransferFrom transferFrom, bool transferFooter, bool isFullTransfer)
        {
            DataRow newMasterRow = this.MasterRow;

            newMasterRow.BeginEdit();

            #region Debtor Code

            if (firstMasterRow["DebtorCode"] != DBNull.Value)
            {
                if (!newMasterRow["DebtorCode"].Equals(firstMasterRow["DebtorCode"]))
                {
                    newMasterRow["DebtorCode"] = firstMasterRow["DebtorCode"];
                }

                // The posting group is reloaded for the copied debtor; a debtor not found keeps
                // the previous group.
                object debtorAccGroup = this.myDBSetting.ExecuteScalar("SELECT AccountGroup FROM DEBTOR WHERE AccNo=?", newMasterRow["DebtorCode"].ToString());

                if (debtorAccGroup != null)
                {
                    PostingAccountGroupCommand command = PostingAccountGroupCommand.Create(this.myDBSetting);
                    this.myPostingAccountGroupEntity = command.GetPostingAccountGroup(debtorAccGroup.ToString());
                }
            }

            #endregion

            DataRowHelper.CopyDataRow(firstMasterRow, newMasterRow,
                "DebtorName;Phone1;Fax1;Attention;Ref;DisplayTerm;BranchCode;SalesAgent;InvAddr1;InvAddr2;InvAddr3;InvAddr4;DeliverAddr1;DeliverAddr2;DeliverAddr3;DeliverAddr4;DeliverPhone1;DeliverFax1;DeliverContact;SalesExemptionNo;SalesExemptionExpiryDate;Remark1;Remark2;Remark3;Remark4;ExternalLink;CurrencyCode;CurrencyRate;ToTaxCurrencyRate;RefDocNo");

            if (newMasterRow.Table.Columns.Contains("ShipVia") && firstMasterRow.Table.Columns.Contains("ShipVia") && !newMasterRow["ShipVia"].Equals(firstMasterRow["ShipVia"]))
            {
                newMasterRow["ShipVia"] = firstMasterRow["ShipVia"];
            }

            if (newMasterRow.Table.Columns.Contains("ShipInfo") && firstMasterRow.Table.Columns.Contains("ShipInfo") && !newMasterRow["ShipInfo"].Equals(firstMasterRow["ShipInfo"]))
            {
                newMasterRow["ShipInfo"] = firstMasterRow["ShipInfo"];
            }

            if (newMasterRow.Table.Columns.Contains("SalesLocation") && firstMasterRow.Table.Columns.Contains("SalesLocation") && !newMasterRow["SalesLocation"].Equals(firstMasterRow["SalesLocation"]))
            {
                newMasterRow["SalesLocation"] = firstMasterRow["SalesLocation"];
            }

            // OurInvoiceNo gets the source document number when the two numbers differ.
            if (newMasterRow.Table.Columns.Contains("OurInvoiceNo") && firstMasterRow.Table.Columns.Contains("DocNo") && !newMasterRow["DocNo"].Equals(firstMasterRow["DocNo"]))
            {
                newMasterRow["OurInvoiceNo"] = firstMasterRow["DocNo"];
            }

            if (newMasterRow.Table.Columns.Contains("InclusiveTax") && firstMasterRow.Table.Columns.Contains("InclusiveTax") && !newMasterRow["InclusiveTax"].Equals(firstMasterRow["InclusiveTax"]))
            {
                newMasterRow["InclusiveTax"] = firstMasterRow["InclusiveTax"];
            }

            if (!newMasterRow["Note"].Equals(firstMasterRow["Note"]))
            {
                if (firstMasterRow["Note"] != DBNull.Value)
                {
                    newMasterRow["Note"] = Rtf.ToArialRichText(firstMasterRow["Note"].ToString());
                }
                else
                {
                    newMasterRow["Note"] = DBNull.Value;
                }
            }

            #region Footer

            // Footer amounts are copied as they are. The tax type is re-derived only when
            // GSTHelper.IsTaxCrossFromDocDate reports the two dates cross and the pair is not DO
            // into DR, CS or IV, or IV into CN; then a changed default replaces it without copying
            // a rate, and an empty default clears it. Otherwise type and rate are copied.
            if (this.myCommonCommand.GetFooterRecord(1).Enable & transferFooter)
            {
                DataRowHelper.CopyDataRow(firstMasterRow, newMasterRow, "Footer1Param;Footer1Amt;Footer1LocalAmt");

                if (firstMasterRow["Footer1TaxType"] != DBNull.Value
                    && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "DR")
                    && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "CS")
                    && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "IV")
                    && !(transferFrom == TransferFrom.Invoice && this.myDocType == "CN")
                    && GSTHelper.IsTaxCrossFromDocDate(this.myDBSetting, Convert.ToDateTime(firstMasterRow["DocDate"]), (DateTime)this.DocDate))
                {
                    string masterTaxType = firstMasterRow["Footer1TaxType"].ToString();
                    string newMasterTaxType = this.GetDefaultTaxTypeFromTransferFooter(1, masterTaxType, TaxSupplyPurchase.Supply);

                    if (masterTaxType != newMasterTaxType)
                    {
                        if (newMasterTaxType.Length > 0)
                        {
                            newMasterRow["Footer1TaxType"] = newMasterTaxType;
                        }
                        else
                        {
                            newMasterRow["Footer1TaxType"] = DBNull.Value;
                        }
                    }
                    else
                    {
                        newMasterRow["Footer1TaxType"] = firstMasterRow["Footer1TaxType"];
                        newMasterRow["Footer1TaxRate"] = firstMasterRow["Footer1TaxRate"];
                    }
                }
                else
                {
                    newMasterRow["Footer1TaxType"] = firstMasterRow["Footer1TaxType"];
                    newMasterRow["Footer1TaxRate"] = firstMasterRow["Footer1TaxRate"];
                }

                DataRowHelper.CopyDataRow(firstMasterRow, newMasterRow, "Footer1Tax;Footer1LocalTax");


            }

            // Footer 2 follows the footer 1 rules.
            if (this.myCommonCommand.GetFooterRecord(2).Enable & transferFooter)
            {
                DataRowHelper.CopyDataRow(firstMasterRow, newMasterRow, "Footer2Param;Footer2Amt;Footer2LocalAmt");

                if (firstMasterRow["Footer2TaxType"] != DBNull.Value
                    && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "DR")
                    && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "CS")
                    && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "IV")
                    && !(transferFrom == TransferFrom.Invoice && this.myDocType == "CN")
                    && GSTHelper.IsTaxCrossFromDocDate(this.myDBSetting, Convert.ToDateTime(firstMasterRow["DocDate"]), (DateTime)this.DocDate))
                {
                    string masterTaxType = firstMasterRow["Footer2TaxType"].ToString();
                    string newMasterTaxType = this.GetDefaultTaxTypeFromTransferFooter(2, masterTaxType, TaxSupplyPurchase.Supply);

                    if (masterTaxType != newMasterTaxType)
                    {
                        if (newMasterTaxType.Length > 0)
                        {
                            newMasterRow["Footer2TaxType"] = newMasterTaxType;
                        }
                        else
                        {
                            newMasterRow["Footer2TaxType"] = DBNull.Value;
                        }
                    }
                    else
                    {
                        newMasterRow["Footer2TaxType"] = firstMasterRow["Footer2TaxType"];
                        newMasterRow["Footer2TaxRate"] = firstMasterRow["Footer2TaxRate"];
                    }
                }
                else
                {
                    newMasterRow["Footer2TaxType"] = firstMasterRow["Footer2TaxType"];
                    newMasterRow["Footer2TaxRate"] = firstMasterRow["Footer2TaxRate"];
                }

                DataRowHelper.CopyDataRow(firstMasterRow, newMasterRow, "Footer2Tax;Footer2LocalTax");
            }

            // Footer 3 follows the footer 1 rules.
            if (this.myCommonCommand.GetFooterRecord(3).Enable & transferFooter)
            {
                DataRowHelper.CopyDataRow(firstMasterRow, newMasterRow, "Footer3Param;Footer3Amt;Footer3LocalAmt");

                if (firstMasterRow["Footer3TaxType"] != DBNull.Value
                    && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "DR")
                    && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "CS")
                    && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "IV")
                    && !(transferFrom == TransferFrom.Invoice && this.myDocType == "CN")
                    && GSTHelper.IsTaxCrossFromDocDate(this.myDBSetting, Convert.ToDateTime(firstMasterRow["DocDate"]), (DateTime)this.DocDate))
                {
                    string masterTaxType = firstMasterRow["Footer3TaxType"].ToString();
                    string newMasterTaxType = this.GetDefaultTaxTypeFromTransferFooter(3, masterTaxType, TaxSupplyPurchase.Supply);

                    if (masterTaxType != newMasterTaxType)
                    {
                        if (newMasterTaxType.Length > 0)
                        {
                            newMasterRow["Footer3TaxType"] = newMasterTaxType;
                        }
                        else
                        {
                            newMasterRow["Footer3TaxType"] = DBNull.Value;
                        }
                    }
                    else
                    {
                        newMasterRow["Footer3TaxType"] = firstMasterRow["Footer3TaxType"];
                        newMasterRow["Footer3TaxRate"] = firstMasterRow["Footer3TaxRate"];
                    }
                }
                else
                {
                    newMasterRow["Footer3TaxType"] = firstMasterRow["Footer3TaxType"];
                    newMasterRow["Footer3TaxRate"] = firstMasterRow["Footer3TaxRate"];
                }

                DataRowHelper.CopyDataRow(firstMasterRow, newMasterRow, "Footer3Tax;Footer3LocalTax");
            }

            #endregion

            bool useTransferedDODate = false;
            bool transferDONoToInvoiceNo = false;

            // For a delivery order into an invoice, registry options decide whether the invoice
            // takes the order's date and its number. Other pairs use UseTransferedDocumentDate and
            // never copy the number.
            if (transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "IV")
            {
                useTransferedDODate = this.myDBReg.GetBoolean(new RegistryID.DocumentTransferControl.UseTransferedDODate());
                transferDONoToInvoiceNo = this.myDBReg.GetBoolean(new RegistryID.DocumentTransferControl.TransferDONoToInvoiceNo());
            }
            else
            {
                useTransferedDODate = this.myCommonCommand.UseTransferedDocumentDate;
            }

            if (useTransferedDODate)
            {
                if (!newMasterRow["DocDate"].Equals(firstMasterRow["DocDate"]))
                {
                    newMasterRow["DocDate"] = firstMasterRow["DocDate"];
                }
            }

            if (transferDONoToInvoiceNo)
            {
                if (!newMasterRow["DocNo"].Equals(firstMasterRow["DocNo"]))
                {
                    newMasterRow["DocNo"] = firstMasterRow["DocNo"];
                }
            }

            // A sales order already transferred by value to an invoice line makes the new delivery
            // order non-transferable.
            if (transferFrom == TransferFrom.SalesOrder && this.myDocType == "DO")
            {
                bool value_xfer_done = Convert.TextToBoolean(firstMasterRow["CanTransferByValue"]);

                if (value_xfer_done)
                {
                    object so_docKey = this.myDBSetting.ExecuteScalar("Select ValueXferSODocKey From IVDTL Where ValueXferSODocKey=?", firstMasterRow["DocKey"]);

                    if (so_docKey != null)
                    {
                        newMasterRow["Transferable"] = Convert.BooleanToText(false);
                    }
                }
            }

            #region  Credit Note Round Adj

            // Only a full transfer of an invoice into a credit note sets IsRoundAdj, true when the
            // invoice had a nonzero rounding adjustment.
            if (isFullTransfer)
            {
                if (transferFrom == TransferFrom.Invoice && this.myDocType == "CN")
                {
                    newMasterRow["IsRoundAdj"] = Convert.BooleanToText(Convert.ToDecimal(firstMasterRow["RoundAdj"]) != 0);
                }
            }

            #endregion

            string fromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
            // User-defined fields are copied between the matching source and target master tables.
            CommonFunction.TransferUDF(this.myDBSetting, fromDocType, this.myDocType, firstMasterRow, newMasterRow);

            newMasterRow.EndEdit();
        }

        /// <summary>
        /// Empty hook called for each copied package item after its fields are set; subclasses can
        /// override it to copy more.
        /// </summary>
        protected virtual void TransferItemPackageDetail(TransferFrom transferFrom, long fromDtlKey, long currentDtlKey, bool isfullQtyTransfered, DataRow fromPackageDetailRow, InvoicingPackageDetailRecord detail)
        {

        }

        /// <summary>
        /// Copies a source line's package items under the new parent line. Each source row with
        /// ParentDtlKey equal to fromDtlKey, in Seq order, becomes a new package detail with item,
        /// price, quantity from SubQty, tax, project, department and links back to its source row.
        /// Nothing happens when the source line has no package items.
        /// </summary>
        protected void PerformItemPackageTransfer(TransferFrom transferFrom, long fromDtlKey, long parentDtlKey, bool isFullQtyTransferred)
        {
            string docType = TransferHelper.TransferFromToDocumentType(transferFrom);

            object docNo = this.myDBSetting.ExecuteScalar(string.Format("Select DocNo From {0} Where DocKey IN (Select DocKey From {0}DTL Where DtlKey=?)", docType), fromDtlKey);
            object docDate = this.myDBSetting.ExecuteScalar(string.Format("Select DocDate From {0} Where DocKey IN (Select DocKey From {0}DTL Where DtlKey=?)", docType), fromDtlKey);

            string sql = string.Format("Select * From {0}DTL where ParentDtlKey = ? Order By Seq", docType);

            // Accounts are copied from delivery orders into invoices always, and into cash sales
            // only when this setting is on.
            bool copyAccount = this.myDBReg.GetBoolean(new CopyAccountFromDeliveryOrderWhenTransferToCashSale());
            System.Data.DataTable itemPackageItemsInDODTL = this.myDBSetting.GetDataTable(sql, false, fromDtlKey);

            if (itemPackageItemsInDODTL == null || itemPackageItemsInDODTL.Rows.Count == 0)
            {
                return;
            }

            // Master unit price calculation is paused while package items are added and resumed in
            // finally for the parent key.
            this.DisableCalcItemPackageMasterUnitPrice();

            try
            {
                foreach (DataRow packageDODTLrow in itemPackageItemsInDODTL.Rows)
                {
                    InvoicingPackageDetailRecord itemPackageRecord = this.InternalAddPackageDetail(parentDtlKey);
                    itemPackageRecord.ItemCode = Convert.ToDBString(packageDODTLrow["ItemCode"]);
                    itemPackageRecord.UOM = Convert.ToDBString(packageDODTLrow["UOM"]);

                    if (transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "IV"
                        || transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "CS" && copyAccount)
                    {
                        if (packageDODTLrow["AccNo"] != DBNull.Value && itemPackageRecord.DataRow.Table.Columns.Contains("AccNo") && packageDODTLrow.Table.Columns.Contains("AccNo"))
                        {
                            itemPackageRecord.DataRow["AccNo"] = packageDODTLrow["AccNo"];
                        }
                    }

                    itemPackageRecord.Description = Convert.ToDBString(packageDODTLrow["Description"]);
                    itemPackageRecord.FurtherDescription = Convert.ToDBString(packageDODTLrow["FurtherDescription"]);
                    itemPackageRecord.Qty = Convert.ToDBDecimal(packageDODTLrow["SubQty"]);
                    itemPackageRecord.UnitPrice = Convert.ToDBDecimal(packageDODTLrow["UnitPrice"]);

                    if (itemPackageRecord.DataRow.Table.Columns.Contains("SupplyPurchase"))
                    {
                        if (packageDODTLrow.Table.Columns.Contains("SupplyPurchase"))
                        {
                            itemPackageRecord.DataRow["SupplyPurchase"] = packageDODTLrow["SupplyPurchase"];
                        }
                        else
                        {
                            itemPackageRecord.DataRow["SupplyPurchase"] = "S";
                        }
                    }

                    // Tax re-derivation follows the same date-crossing rule as the footers; a null
                    // source date skips it, and the tax type and rate are copied.
                    if (this.CheckMustCalculateTax())
                    {
                        if (packageDODTLrow["TaxType"] != DBNull.Value
                            && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "DR")
                            && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "CS")
                            && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "IV")
                            && !(transferFrom == TransferFrom.Invoice && this.myDocType == "CN")
                            && docDate != null && GSTHelper.IsTaxCrossFromDocDate(this.myDBSetting, Convert.ToDateTime(docDate), (DateTime)this.DocDate))
                        {
                            string doTaxType = packageDODTLrow["TaxType"].ToString();
                            string newTaxType = this.GetDefaultTaxTypeFromTransferDetail((string)itemPackageRecord.ItemCode, doTaxType, TaxSupplyPurchase.Supply);

                            if (doTaxType != newTaxType)
                            {
                                if (newTaxType.Length > 0)
                                {
                                    itemPackageRecord.TaxType = (DBString)newTaxType;
                                }
                                else
                                {
                                    itemPackageRecord.TaxType = (DBString)DBNull.Value;
                                }
                            }
                            else
                            {
                                itemPackageRecord.TaxType = Convert.ToDBString(packageDODTLrow["TaxType"]);
                                itemPackageRecord.TaxRate = Convert.ToDBDecimal(packageDODTLrow["TaxRate"]);
                            }
                        }
                        else
                        {
                            itemPackageRecord.TaxType = Convert.ToDBString(packageDODTLrow["TaxType"]);
                            itemPackageRecord.TaxRate = Convert.ToDBDecimal(packageDODTLrow["TaxRate"]);
                        }
                    }

                    itemPackageRecord.ProjNo = Convert.ToDBString(packageDODTLrow["ProjNo"]);
                    itemPackageRecord.DeptNo = Convert.ToDBString(packageDODTLrow["DeptNo"]);

                    if (itemPackageRecord.DataRow.Table.Columns.Contains("BatchNo") && packageDODTLrow.Table.Columns.Contains("BatchNo"))
                    {
                        itemPackageRecord.DataRow["BatchNo"] = packageDODTLrow["BatchNo"];
                    }

                    itemPackageRecord.DataRow["FromDocDtlKey"] = packageDODTLrow["DtlKey"];

                    itemPackageRecord.DataRow["FromDocType"] = docType;

                    if (docNo != null)
                    {
                        itemPackageRecord.DataRow["FromDocNo"] = docNo.ToString();
                    }

                    // Only delivery order items carry a LocalTotalCost to copy.
                    if (transferFrom == TransferFrom.DeliveryOrder)
                    {
                        itemPackageRecord.DataRow["LocalTotalCost"] = Convert.ToDecimal(packageDODTLrow["LocalTotalCost"]);
                    }

                    itemPackageRecord.SalesExemptionNo = Convert.ToDBString(packageDODTLrow["SalesExemptionNo"]);
                    itemPackageRecord.TaxAdjustment = Convert.ToDBDecimal(packageDODTLrow["TaxAdjustment"]);
                    itemPackageRecord.LocalTaxAdjustment = Convert.ToDBDecimal(packageDODTLrow["LocalTaxAdjustment"]);

                    itemPackageRecord.DataRow["PrintOut"] = packageDODTLrow["PrintOut"];

                    // Export country and tariff code come only from invoice sources.
                    if (docType == "IV")
                    {
                        if (itemPackageRecord.DataRow.Table.Columns.Contains("TaxExportCountry"))
                        {
                            itemPackageRecord.DataRow["TaxExportCountry"] = packageDODTLrow["TaxExportCountry"];
                        }

                        if (itemPackageRecord.DataRow.Table.Columns.Contains("TariffCode"))
                        {
                            itemPackageRecord.DataRow["TariffCode"] = packageDODTLrow["TariffCode"];
                        }
                    }

                    TransferItemPackageDetail(transferFrom, fromDtlKey, parentDtlKey, isFullQtyTransferred, packageDODTLrow, itemPackageRecord);
                }
            }
            finally
            {
                base.EnableCalcItemPackageMasterUnitPrice(parentDtlKey);
            }
        }

        /// <summary>
        /// fromDocDtlKey 0 matches every line of the document with this item; a nonzero key picks
        /// one line.
        /// </summary>
        public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string itemCode, string uom, decimal qty, decimal focQty)
        {
            return this.PartialTransfer(transferFrom, transferFromDocNo, itemCode, uom, qty, focQty, 0);
        }

        /// <summary>
        /// Transfers qty and focQty of one item from one source document: builds the open-lines
        /// table, spreads the quantity over the matching lines, and copies every line that got a
        /// quantity. Returns false when none did; SetPartialTransfer throws for a source type or
        /// quantity it rejects.
        /// </summary>
        public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string itemCode, string uom, decimal qty, decimal focQty, long fromDocDtlKey)
        {
            DataTable dt = this.InitPartialTable(transferFrom);
            this.SetPartialTransfer(transferFrom, dt, transferFromDocNo, true, itemCode, uom, qty, focQty, fromDocDtlKey);

            DataRow[] rows;

            if (dt.Columns.Contains("NewFOCQty"))
            {
                rows = dt.Select("NewQty > 0 or NewFOCQty > 0", "DocNo, Seq");
            }
            else
            {
                rows = dt.Select("NewQty > 0", "DocNo, Seq");
            }

            if (rows.Length == 0)
            {
                return false;
            }

            this.InternalPartialTransfer(rows, true, transferFrom);

            return true;
        }

        /// <summary>
        /// Package variant: lines are matched by package code instead of item code.
        /// </summary>
        public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string packageCode, decimal qty)
        {
            return this.PartialTransfer(transferFrom, transferFromDocNo, packageCode, qty, 0);
        }

        public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string packageCode, decimal qty, long fromDocDtlKey)
        {
            DataTable dt = this.InitPartialTable(transferFrom);
            this.SetPartialTransfer(transferFrom, dt, transferFromDocNo, false, packageCode, "", qty, 0, fromDocDtlKey);

            DataRow[] rows;

            if (dt.Columns.Contains("NewFOCQty"))
            {
                rows = dt.Select("NewQty > 0 or NewFOCQty > 0", "DocNo, Seq");
            }
            else
            {
                rows = dt.Select("NewQty > 0", "DocNo, Seq");
            }

            if (rows.Length == 0)
            {
                return false;
            }

            this.InternalPartialTransfer(rows, true, transferFrom);

            return true;
        }

        /// <summary>
        /// Loads the source lines still open for this debtor and works out what remains on each,
        /// counting this document's unsaved edits. For example SmallestQty 100 with 40 transferred
        /// leaves 60; a line deleted here that had taken 10 gives it back, making 70; a line added
        /// here with 15 takes it, making 55.
        /// </summary>
        DataTable InitPartialTable(TransferFrom transferFrom)
        {
            string docType = TransferHelper.TransferFromToDocumentType(transferFrom);

            DataTable dt;

            if (transferFrom == TransferFrom.Quotation)
            {
                dt = DocumentTransferHelper.GetPartialTransferItemFromQTTable(this.myDBSetting, (string)this.DebtorCode, null, new long[0]);
            }
            else if (transferFrom == TransferFrom.SalesOrder)
            {
                dt = DocumentTransferHelper.GetPartialTransferItemFromSOTable(this.myDBSetting, (string)this.DebtorCode, null, new long[0]);
            }
            else if (transferFrom == TransferFrom.DeliveryOrder)
            {
                dt = DocumentTransferHelper.GetPartialTransferItemFromDOTable(this.myDBSetting, (string)this.DebtorCode, null, new long[0]);
            }
            else
            {
                dt = DocumentTransferHelper.GetPartialTransferItemFromIVTable(this.myDBSetting, (string)this.DebtorCode, null, new long[0]);
            }
            // Work columns filled here and by SetPartialTransfer: remaining quantities, the
            // requested UOM, quantity and FOC, and the price converted to the new UOM.
            dt.Columns.Add("RemainingQty", typeof(decimal));
            dt.Columns.Add("RemainingUOM", typeof(string));
            dt.Columns.Add("NewQty", typeof(decimal));
            dt.Columns.Add("NewUOM", typeof(string));
            dt.Columns.Add("Transfer", typeof(bool));
            dt.Columns.Add("RemainingSmallestQty", typeof(decimal));
            dt.Columns.Add("ModifiedUnitPrice", typeof(decimal));
            dt.Columns.Add("NewFOCQty", typeof(decimal));
            dt.Columns.Add("RemainingFOCQty", typeof(decimal));

            foreach (DataRow dr in dt.Rows)
            {
                decimal smallestQty = Convert.ToDecimal(dr["SmallestQty"]);
                decimal transferedQty = Convert.ToDecimal(dr["TransferedQty"]);
                dr["RemainingSmallestQty"] = smallestQty - transferedQty;

                // Quotation sources have no FOC columns, so RemainingFOCQty stays null for them.
                if (transferFrom != TransferFrom.Quotation)
                {
                    decimal focQty = Convert.ToDecimal(dr["FOCQty"]);
                    decimal transferedFOCQty = Convert.ToDecimal(dr["FOCTransferedQty"]);
                    dr["RemainingFOCQty"] = focQty - transferedFOCQty;
                }

                foreach (DataRow tempDr in this.mydtDetail.Rows)
                {
                    if (tempDr.RowState == DataRowState.Deleted)
                    {
                        // A line deleted here can only be read through its Original version; its
                        // smallest and FOC quantities go back to the source line's remainder.
                        if (tempDr["FromDocType", DataRowVersion.Original].ToString() == docType && Convert.ToInt64(tempDr["FromDocDtlKey", DataRowVersion.Original]) == Convert.ToInt64(dr["DtlKey"]))
                        {
                            dr["RemainingSmallestQty"] = Convert.ToDecimal(dr["RemainingSmallestQty"]) + Convert.ToDecimal(tempDr["SmallestQty", DataRowVersion.Original]);

                            if (transferFrom != TransferFrom.Quotation)
                            {
                                dr["RemainingFOCQty"] = Convert.ToDecimal(dr["RemainingFOCQty"]) + Convert.ToDecimal(tempDr["FOCQty", DataRowVersion.Original]);
                            }
                        }
                    }
                    else if (tempDr["FullTransferOption"].ToString() == string.Empty && (tempDr["FromDocType"].ToString() == docType && Convert.ToInt64(tempDr["FromDocDtlKey"]) == Convert.ToInt64(dr["DtlKey"])))
                    {
                        // Only lines without FullTransferOption that point at this source line
                        // count. An added line subtracts its quantity; a modified line subtracts
                        // only its change, for example 10 raised to 14 takes 4 more.
                        if (tempDr.RowState == DataRowState.Added)
                        {
                            dr["RemainingSmallestQty"] = Convert.ToDecimal(dr["RemainingSmallestQty"]) - Convert.ToDecimal(tempDr["SmallestQty"]);

                            if (transferFrom != TransferFrom.Quotation)
                            {
                                dr["RemainingFOCQty"] = Convert.ToDecimal(dr["RemainingFOCQty"]) - Convert.ToDecimal(tempDr["FOCQty"]);
                            }
                        }
                        else if (tempDr.RowState == DataRowState.Modified)
                        {
                            decimal newSmallestQty = Convert.ToDecimal(tempDr["SmallestQty"]);
                            decimal orgSmallestQty = Convert.ToDecimal(tempDr["SmallestQty", DataRowVersion.Original]);
                            decimal remainQty = newSmallestQty - orgSmallestQty;
                            dr["RemainingSmallestQty"] = Convert.ToDecimal(dr["RemainingSmallestQty"]) - remainQty;

                            if (transferFrom != TransferFrom.Quotation)
                            {
                                decimal newFOCQty = Convert.ToDecimal(tempDr["FOCQty"]);
                                decimal orgFOCQty = Convert.ToDecimal(tempDr["FOCQty", DataRowVersion.Original]);
                                decimal remainFOCQty = newFOCQty - orgFOCQty;

                                dr["RemainingFOCQty"] = Convert.ToDecimal(dr["RemainingFOCQty"]) - remainFOCQty;
                            }
                        }
                    }
                }
            }

            // Source documents marked transferred in myFullTransferredTable are excluded by
            // number, one "And DocNo <> '...'" clause each.
            DataRow[] modifiedRows = this.myFullTransferredTable.Select("Transfer = true");
            string whereString = string.Empty;

            if (modifiedRows.Length != 0)
            {
                foreach (DataRow dr in modifiedRows)
                {
                    whereString = string.Format("And DocNo <> '{0}'{1}", StringHelper.ToSingleQuoteString(dr["DocNo"].ToString()), whereString);
                }

                // When any FOC quantity is still open, rows with quantity or FOC quantity left
                // pass. Otherwise only rows with remaining smallest quantity pass.
                if (dt.Select("RemainingFOCQty > 0").Length != 0)
                {
                    whereString = " (RemainingSmallestQty > 0 or RemainingFOCQty > 0) " + whereString;
                }
                else
                {
                    whereString = " RemainingSmallestQty > 0 " + whereString;
                }
            }
            else
            {
                if (dt.Select("RemainingFOCQty > 0").Length == 0)
                {
                    whereString = " RemainingSmallestQty > 0";
                }
                else
                {
                    whereString = " RemainingSmallestQty > 0 or RemainingFOCQty > 0 ";
                }
            }

            whereString = string.Format("({0})", whereString);

            DataView dv = dt.DefaultView;
            dv.RowFilter = whereString;

            // ToTable returns a new table holding only the rows that pass the filter.
            return dv.ToTable();
        }

        /// <summary>
        /// Checks the source type for this document type, finds the matching open lines and writes
        /// NewUOM, ModifiedUnitPrice, NewQty and NewFOCQty on them. Quantities are in the requested
        /// UOM and are compared with remaining smallest quantities divided by that UOM's rate.
        /// </summary>
        void SetPartialTransfer(TransferFrom transferFrom, DataTable myDataTablePartial, string transferFromDocNo, bool isNormalItem, string itemCode, string uom, decimal qty, decimal focQty, long fromDocDtlKey)
        {
            // Allowed sources: SO from QT; DO from QT or SO; IV and CS from QT, SO or DO; CN from
            // IV; XS from SO; DR from DO. Other document types are not restricted here.
            if (this.myDocType == "SO")
            {
                if (transferFrom != TransferFrom.Quotation)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }
            else if (this.myDocType == "DO")
            {
                if (transferFrom != TransferFrom.Quotation && transferFrom != TransferFrom.SalesOrder)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }
            else if (this.myDocType == "IV" || this.myDocType == "CS")
            {
                if (transferFrom != TransferFrom.Quotation && transferFrom != TransferFrom.SalesOrder && transferFrom != TransferFrom.DeliveryOrder)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }
            else if (this.myDocType == "CN")
            {
                if (transferFrom != TransferFrom.Invoice)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }
            else if (this.myDocType == "XS")
            {
                if (transferFrom != TransferFrom.SalesOrder)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }
            else if (this.myDocType == "DR")
            {
                if (transferFrom != TransferFrom.DeliveryOrder)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }

            DataRow[] rows;

            if (isNormalItem)
            {
                if (fromDocDtlKey == 0)
                {
                    rows = myDataTablePartial.Select(string.Format("ISNULL(ItemCode, '') = '{0}' AND DocNo='{1}'", StringHelper.ToSingleQuoteString(itemCode), StringHelper.ToSingleQuoteString(transferFromDocNo)));
                }
                else
                {
                    rows = myDataTablePartial.Select(string.Format("ISNULL(ItemCode, '') = '{0}' AND DocNo='{1}' AND DtlKey = {2}", StringHelper.ToSingleQuoteString(itemCode), StringHelper.ToSingleQuoteString(transferFromDocNo), fromDocDtlKey));
                }
            }
            else
            {
                // A package code that matches no package throws; otherwise lines are matched by
                // the package's DocKey.
                object docKey = this.myDBSetting.ExecuteScalar("Select DocKey From Package where PackageCode=?", itemCode);

                if (docKey == null)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_ItemPackageNotFound));
                }

                long packageDocKey = Convert.ToInt64(docKey);

                if (fromDocDtlKey == 0)
                {
                    rows = myDataTablePartial.Select(string.Format("PackageDocKey = {0} AND DocNo='{1}'", packageDocKey, StringHelper.ToSingleQuoteString(transferFromDocNo)));
                }
                else
                {
                    rows = myDataTablePartial.Select(string.Format("PackageDocKey = {0} AND DocNo='{1}' AND DtlKey = {2}", packageDocKey, StringHelper.ToSingleQuoteString(transferFromDocNo), fromDocDtlKey));
                }
            }

            if (rows.Length == 0)
            {
                throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_ItemNotFoundOrFullTransferred, transferFromDocNo));
            }

            // Over-transfer is a registry choice for quotation and sales order sources only; other
            // sources must stay within what remains.
            bool canOverQty = false;

            if (transferFrom == TransferFrom.Quotation)
            {
                canOverQty = this.myCommonCommand.DBReg.GetBoolean(new AllowOverTransferOfQtyFromQT());
            }
            else if (transferFrom == TransferFrom.SalesOrder)
            {
                canOverQty = this.myCommonCommand.DBReg.GetBoolean(new AllowOverTransferOfQtyFromSO());
            }

            // All ItemUOM rates are loaded once and filtered in memory for each line.
            DataTable utdTable = this.myDBSetting.GetDataTable("Select ItemCode, UOM, Rate From ItemUOM", false);

            if (rows.Length == 1)
            {
                decimal utdToNewRate;

                foreach (DataRow dr in rows)
                {
                    // The new UOM's rate comes from ItemUOM; if the item has no such UOM, the
                    // line's own rate is used.
                    DataRow[] utdRows = utdTable.Select(string.Format("UOM = '{0}' AND ItemCode = '{1}'", StringHelper.ToSingleQuoteString(uom), StringHelper.ToSingleQuoteString(dr["ItemCode"].ToString())));

                    if (utdRows.Length != 0)
                    {
                        utdToNewRate = Convert.ToDecimal(utdRows[0]["Rate"]);
                    }
                    else
                    {
                        utdToNewRate = Convert.ToDecimal(dr["Rate"]);
                    }

                    decimal orgUnitPrice = this.myDecimalSetting.RoundPurchasePrice(dr["UnitPrice"]);
                    decimal orgRate = Convert.ToDecimal(dr["Rate"]);

                    // The source price is rescaled to the new UOM, so 10.00 per unit of rate 1
                    // becomes 120.00 for a UOM of rate 12.
                    decimal newUnitPrice = (orgUnitPrice * utdToNewRate) / orgRate;

                    dr["ModifiedUnitPrice"] = this.myDecimalSetting.RoundPurchasePrice(newUnitPrice);

                    dr["NewUOM"] = uom;

                    if (canOverQty)
                    {
                        dr["NewQty"] = qty;

                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            dr["NewFOCQty"] = focQty;
                        }
                    }
                    else
                    {
                        // For example 30 smallest units left at rate 12 allow up to 2.5 of the new
                        // UOM; asking for 3 throws.
                        if (qty <= (Convert.ToDecimal(dr["RemainingSmallestQty"]) / utdToNewRate))
                        {
                            dr["NewQty"] = qty;
                        }
                        else
                        {
                            throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_NewQuantityMoreThanRemainQuantity, itemCode, transferFromDocNo));
                        }

                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            if (focQty <= Convert.ToDecimal(dr["RemainingFOCQty"]))
                            {
                                dr["NewFOCQty"] = focQty;
                            }
                            else
                            {
                                throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidFOCQuantity, itemCode, transferFromDocNo));
                            }
                        }

                    }
                }
            }
            else
            {
                // Several matching lines: the quantity fills each line's remainder in turn. For
                // example 5 boxes over lines with 24 and 60 units left at rate 12 gives 2 and then
                // 3.
                decimal remainQty = qty;
                decimal remainFOCQty = focQty;
                decimal utdToNewRate;

                int i = 0;
                foreach (DataRow dr in rows)
                {
                    DataRow[] utdRows = utdTable.Select(string.Format("UOM = '{0}' AND ItemCode = '{1}'", StringHelper.ToSingleQuoteString(uom), StringHelper.ToSingleQuoteString(dr["ItemCode"].ToString())));

                    if (utdRows.Length != 0)
                    {
                        utdToNewRate = Convert.ToDecimal(utdRows[0]["Rate"]);
                    }
                    else
                    {
                        utdToNewRate = Convert.ToDecimal(dr["Rate"]);
                    }

                    decimal orgUnitPrice = this.myDecimalSetting.RoundPurchasePrice(dr["UnitPrice"]);
                    decimal orgRate = Convert.ToDecimal(dr["Rate"]);

                    decimal newUnitPrice = (orgUnitPrice * utdToNewRate) / orgRate;

                    dr["ModifiedUnitPrice"] = this.myDecimalSetting.RoundPurchasePrice(newUnitPrice);

                    dr["NewUOM"] = uom;

                    // With over-transfer, the last line takes whatever is still left, even beyond
                    // its own remainder.
                    if (canOverQty)
                    {
                        if (remainQty > (Convert.ToDecimal(dr["RemainingSmallestQty"]) / utdToNewRate))
                        {
                            if (i == rows.Length - 1)
                            {
                                dr["NewQty"] = remainQty;
                            }
                            else
                            {
                                dr["NewQty"] = Convert.ToDecimal(dr["RemainingSmallestQty"]) / utdToNewRate;
                            }
                            remainQty -= Convert.ToDecimal(dr["RemainingSmallestQty"]) / utdToNewRate;
                        }
                        else if (remainQty <= (Convert.ToDecimal(dr["RemainingSmallestQty"]) / utdToNewRate))
                        {
                            dr["NewQty"] = remainQty;
                            remainQty = 0;
                        }

                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            if (remainFOCQty > Convert.ToDecimal(dr["RemainingFOCQty"]))
                            {
                                if (i == rows.Length - 1)
                                {
                                    dr["NewFOCQty"] = remainFOCQty;
                                }
                                else
                                {
                                    dr["NewFOCQty"] = dr["RemainingFOCQty"];
                                }
                                remainFOCQty -= Convert.ToDecimal(dr["RemainingFOCQty"]);
                            }
                            else if (remainFOCQty <= Convert.ToDecimal(dr["RemainingFOCQty"]))
                            {
                                dr["NewFOCQty"] = remainFOCQty;
                                remainFOCQty = 0;
                            }
                        }
                    }
                    else
                    {
                        if (remainQty > (Convert.ToDecimal(dr["RemainingSmallestQty"]) / utdToNewRate))
                        {
                            dr["NewQty"] = Convert.ToDecimal(dr["RemainingSmallestQty"]) / utdToNewRate;
                            remainQty -= Convert.ToDecimal(dr["RemainingSmallestQty"]) / utdToNewRate;
                        }
                        else if (remainQty <= (Convert.ToDecimal(dr["RemainingSmallestQty"]) / utdToNewRate))
                        {
                            dr["NewQty"] = remainQty;
                            remainQty = 0;
                        }

                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            if (remainFOCQty > Convert.ToDecimal(dr["RemainingFOCQty"]))
                            {
                                dr["NewFOCQty"] = dr["RemainingFOCQty"];
                                remainFOCQty -= Convert.ToDecimal(dr["RemainingFOCQty"]);
                            }
                            else if (remainFOCQty <= Convert.ToDecimal(dr["RemainingFOCQty"]))
                            {
                                dr["NewFOCQty"] = remainFOCQty;
                                remainFOCQty = 0;
                            }
                        }

                        // Without over-transfer, any quantity or FOC quantity still left after the
                        // last line throws.
                        if (i == rows.Length - 1)
                        {
                            if (remainQty > 0)
                            {
                                throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_NewQuantityMoreThanRemainQuantity, itemCode, transferFromDocNo));
                            }

                            if (myDataTablePartial.Columns.Contains("FOCQty") && remainFOCQty > 0)
                            {
                                throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidFOCQuantity, itemCode, transferFromDocNo));
                            }
                        }
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Adds one detail line per prepared source row, copying item, new UOM and quantity,
        /// adjusted price, discount, tax, FOC, descriptions, dates, PO data, batch and links to the
        /// source line, then package items, subclass hooks and events. Auto price, grid updates,
        /// undo and net total calculation are turned off for the run and restored in finally.
        /// </summary>
        public void InternalPartialTransfer(DataRow[] fromRows, bool isTransferMaster, TransferFrom transferFrom)
        {
            if (fromRows.Length == 0)
            {
                return;
            }

            string errorMessage = "";

            // New lines follow the last sequence number, 16 apart.
            int seq = SeqUtils.GetLastSeq(this.GetValidDetailRows());

            bool enableAutoPrice = this.EnableAutoPrice;
            bool copyAccount = this.myDBReg.GetBoolean(new CopyAccountFromDeliveryOrderWhenTransferToCashSale());
            DBDateTime earliestDocDate = (DBDateTime)DBNull.Value;

            this.EnableAutoPrice = false;
            this.SuspendGridUpdateAndUndo(true);
            this.DisableCalcNetTotal();
            this.myPartialTransferCounter++;

            try
            {
                // The first row's DocKey picks the source master. Its header is copied, without
                // footers, when asked or when this document has no debtor yet.
                DataRow masterRow = DocumentTransferHelper.GetMasterDataRow(this.myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), Convert.ToInt64(fromRows[0]["DocKey"]));

                if (isTransferMaster || this.DebtorCode.ToString().Length == 0)
                {
                    if (masterRow != null)
                    {
                        this.FullTransferMasterData(masterRow, transferFrom, false, false);
                    }
                }

                string fromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);

                for (int i = 0; i < fromRows.Length; i++)
                {
                    DataRow r = fromRows[i];
                    DataRow newRow;

                    {
                        newRow = this.mydtDetail.NewRow();

                        newRow.BeginEdit();

                        newRow["ItemCode"] = r["ItemCode"];
                        newRow["UOM"] = r["NewUOM"];
                        newRow["UserUOM"] = r["UserUOM"];

                        if (transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "IV"
                            || transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "CS" && copyAccount)
                        {
                            if (r["AccNo"] != DBNull.Value && this.mydtDetail.Columns.Contains("AccNo") && r.Table.Columns.Contains("AccNo"))
                            {
                                newRow["AccNo"] = r["AccNo"];
                            }
                        }

                        // GoodsReturn is set to true wherever the column exists.
                        if (this.mydtDetail.Columns.Contains("GoodsReturn"))
                        {
                            newRow["GoodsReturn"] = Convert.BooleanToText(true);
                        }


                        newRow["Qty"] = r["NewQty"];

                        newRow["UnitPrice"] = r["ModifiedUnitPrice"];

                        newRow["Discount"] = r["Discount"];

                        if (this.mydtDetail.Columns.Contains("SupplyPurchase"))
                        {
                            if (r.Table.Columns.Contains("SupplyPurchase"))
                            {
                                newRow["SupplyPurchase"] = r["SupplyPurchase"];
                            }
                            else if ((newRow["DtlType"].ToString() == "N" && r["PackageDocKey"] == DBNull.Value) || newRow["DtlType"].ToString() == "V" || newRow["DtlType"].ToString() == "D" || newRow["DtlType"].ToString() == "P")
                            {
                                newRow["SupplyPurchase"] = "S";
                            }
                        }

                        // Tax type re-derivation compares the source master's date with this
                        // document's date, with the same excluded type pairs as the footers.
                        if (this.CheckMustCalculateTax())
                        {
                            if (r["TaxType"] != DBNull.Value
                                && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "DR")
                                && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "CS")
                                && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "IV")
                                && !(transferFrom == TransferFrom.Invoice && this.myDocType == "CN")
                                && GSTHelper.IsTaxCrossFromDocDate(this.myDBSetting, Convert.ToDateTime(masterRow["DocDate"]), (DateTime)this.DocDate))
                            {
                                string doTaxType = r["TaxType"].ToString();
                                string newTaxType = this.GetDefaultTaxTypeFromTransferDetail(newRow["ItemCode"].ToString(), doTaxType, TaxSupplyPurchase.Supply);

                                if (doTaxType != newTaxType)
                                {
                                    if (newTaxType.Length > 0)
                                    {
                                        newRow["TaxType"] = newTaxType;
                                    }
                                    else
                                    {
                                        newRow["TaxType"] = DBNull.Value;
                                    }
                                }
                                else
                                {
                                    newRow["TaxType"] = r["TaxType"];
                                    newRow["TaxRate"] = r["TaxRate"];
                                }
                            }
                            else
                            {
                                newRow["TaxType"] = r["TaxType"];
                                newRow["TaxRate"] = r["TaxRate"];
                            }
                        }

                        if (this.mydtDetail.Columns.Contains("FOCQty"))
                        {
                            if (r.Table.Columns.Contains("NewFOCQty"))
                            {
                                newRow["FOCQty"] = r["NewFOCQty"];
                            }
                        }

                        newRow["FontStyle"] = r["FontStyle"];
                        newRow["Numbering"] = r["Numbering"];
                        newRow["Location"] = r["Location"];
                        newRow["Description"] = r["Description"];

                        if (r["FurtherDescription"] != DBNull.Value)
                        {
                            newRow["FurtherDescription"] = Rtf.ToArialRichText(r["FurtherDescription"].ToString());
                        }
                        else
                        {
                            newRow["FurtherDescription"] = DBNull.Value;
                        }

                        newRow["ProjNo"] = r["ProjNo"];
                        newRow["DeptNo"] = r["DeptNo"];

                        if (this.mydtDetail.Columns.Contains("DeliveryDate"))
                        {
                            if (r.Table.Columns.Contains("DeliveryDate"))
                            {
                                newRow["DeliveryDate"] = r["DeliveryDate"];
                            }
                        }

                        if (this.mydtDetail.Columns.Contains("EstimatedDeliveryDate"))
                        {
                            if (r.Table.Columns.Contains("EstimatedDeliveryDate"))
                            {
                                newRow["EstimatedDeliveryDate"] = r["EstimatedDeliveryDate"];
                            }
                        }

                        if (this.mydtDetail.Columns.Contains("YourPONo"))
                        {
                            if (r.Table.Columns.Contains("YourPONo"))
                            {
                                newRow["YourPONo"] = r["YourPONo"];
                            }
                        }

                        if (this.mydtDetail.Columns.Contains("YourPODate"))
                        {
                            if (r.Table.Columns.Contains("YourPODate"))
                            {
                                newRow["YourPODate"] = r["YourPODate"];
                            }
                        }

                        if (this.mydtDetail.Columns.Contains("BatchNo"))
                        {
                            if (r.Table.Columns.Contains("BatchNo"))
                            {
                                newRow["BatchNo"] = r["BatchNo"];
                            }
                        }

                        newRow["FromDocType"] = fromDocType;

                        if (transferFrom == TransferFrom.DeliveryOrder)
                        {
                            if (this.mydtDetail.Columns.Contains("OurDONo"))
                            {
                                newRow["OurDONo"] = r["DocNo"];
                            }

                            if (this.mydtDetail.Columns.Contains("OurDODate"))
                            {
                                newRow["OurDODate"] = r["DocDate"];
                            }
                        }

                        newRow["FromDocNo"] = r["DocNo"];
                        newRow["FromDocDtlKey"] = r["DtlKey"];
                        newRow["AddToSubTotal"] = r["AddToSubTotal"];

                        newRow["Seq"] = seq;
                        seq += 16;

                        newRow["PrintOut"] = r["PrintOut"];
                        newRow["MainItem"] = r["MainItem"];

                        if (this.myDocType != "CN" && this.myDocType != "XS" && this.myDocType != "DR")
                        {
                            newRow["Transferable"] = r["Transferable"];
                        }

                        // SubTotal and TaxableAmt are copied only for the full quantity in the
                        // same UOM.
                        if (Convert.ToDecimal(r["Qty"]) == Convert.ToDecimal(r["NewQty"]) && r["NewUOM"].ToString() == r["UOM"].ToString())
                        {
                            newRow["SubTotal"] = r["Subtotal"];
                            newRow["TaxableAmt"] = r["TaxableAmt"];
                        }

                        newRow["SalesExemptionNo"] = r["SalesExemptionNo"];

                        newRow["TaxAdjustment"] = r["TaxAdjustment"];
                        newRow["LocalTaxAdjustment"] = r["LocalTaxAdjustment"];

                        if (fromDocType == "IV")
                        {
                            if (this.mydtDetail.Columns.Contains("TaxExportCountry"))
                            {
                                newRow["TaxExportCountry"] = r["TaxExportCountry"];
                            }

                            if (this.mydtDetail.Columns.Contains("TariffCode"))
                            {
                                newRow["TariffCode"] = r["TariffCode"];
                            }
                        }

                        // DtlKey is read from the new row after it is added, for the package
                        // transfer below.
                        this.mydtDetail.Rows.Add(newRow);

                        string fromUDFDetailTableName = string.Format("{0}DTL", fromDocType);
                        string newUDFDetailTableName = string.Format("{0}DTL", this.myDocType);
                        // Messages from each UDF copy are collected and reported once through
                        // OnErrorOccurDuringTransferEvent.
                        errorMessage += CommonFunction.PerformUDFTransfer(fromUDFDetailTableName, newUDFDetailTableName, r, newRow, this.myDBSetting, true);

                        newRow["PackageDocKey"] = r["PackageDocKey"];

                        if (r["PackageDocKey"].ToString().Trim().Length > 0)
                        {
                            this.PerformItemPackageTransfer(transferFrom, Convert.ToInt64(r["DtlKey"]), Convert.ToInt64(newRow["DtlKey"]), Convert.ToDecimal(r["Qty"]) == Convert.ToDecimal(r["NewQty"]));
                        }

                        this.PartialTransferDetail(transferFrom, r, newRow);

                        // Tracks the earliest source date among the copied rows.
                        if (earliestDocDate == DBNull.Value)
                        {
                            earliestDocDate = (DBDateTime)Convert.ToDateTime(r["DocDate"]);
                        }
                        else if (Convert.ToDateTime(r["DocDate"]).CompareTo((DateTime)earliestDocDate) < 0)
                        {
                            earliestDocDate = (DBDateTime)Convert.ToDateTime(r["DocDate"]);
                        }

                        this.RunPartialTransferEvent(newRow, fromDocType, r, masterRow);

                        newRow.EndEdit();
                    }
                }

                // If any source predates the GST start date, the user may choose to apply default
                // tax codes to all lines.
                if (this.myDocType == "IV"
                    || this.myDocType == "CS"
                    || this.myDocType == "DO"
                    || this.myDocType == "SO"
                    || this.myDocType == "CN"
                    )
                {
                    if (earliestDocDate != DBNull.Value)
                    {
                        if (this.IsDocDateBeforeGSTStartDate((DateTime)earliestDocDate))
                        {
                            if (this.ConfirmApplyDefaultTaxCode())
                            {
                                this.UpdateAllDetailTaxType();
                            }
                        }
                    }
                }

                if (errorMessage.Length > 0)
                {
                    this.OnErrorOccurDuringTransferEvent(errorMessage);
                }
            }
            finally
            {
                // Decremented only while it is positive.
                if (this.myPartialTransferCounter > 0)
                {
                    this.myPartialTransferCounter--;
                }

                this.EnableCalcNetTotal();
                this.ResumeGridUpdateAndUndo(true);
                this.EnableAutoPrice = enableAutoPrice;
            }

        }

        /// <summary>
        /// Empty hook called for each new line after its fields are copied; subclasses can override
        /// it.
        /// </summary>
        protected virtual void PartialTransferDetail(TransferFrom transferFrom, DataRow fromRow, DataRow newRow)
        {

        }

        /// <summary>
        /// Empty hook for the serial numbers of option 1 lines; subclasses can override it.
        /// </summary>
        protected virtual void FullTransferOption1TransferSerialNo(DataRow fromRow, DataRow newRow)
        {

        }

        /// <summary>
        /// Transfers or un-transfers whole source documents. Selected documents not yet marked
        /// transferred are copied under the chosen option: One copies every line, TwoOrMore adds
        /// one summary line per document, and TwoOrMoreKeepSingle adds one line for all of them.
        /// myFullTransferredTable records each document's state and target.
        /// </summary>
        public void InternalFullTransfer(TransferFrom transferFrom, long[] selectedDocKeys, long[] deselectedDocKeys, FullTransferOption option, bool transferDocumentInfo)
        {
            if (selectedDocKeys.Length == 0 && deselectedDocKeys.Length == 0)
            {
                return;
            }

            bool enableAutoPrice = this.EnableAutoPrice;
            DBDateTime earliestDocDate = (DBDateTime)DBNull.Value;

            this.EnableAutoPrice = false;
            this.SuspendGridUpdateAndUndo(true);
            this.DisableCalcNetTotal();
            this.myFullTransferCounter++;

            try
            {
                if (transferDocumentInfo || this.DebtorCode.ToString().Length == 0)
                {
                    if (selectedDocKeys.Length != 0)
                    {
                        DataRow firstMasterRow = DocumentTransferHelper.GetMasterDataRow(this.myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), selectedDocKeys[0]);

                        if (firstMasterRow != null)
                        {
                            this.FullTransferMasterData(firstMasterRow, transferFrom, true, true);
                        }
                    }
                }

                string fromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
                decimal subTotal;
                subTotal = 0;
                decimal totalLocalTotalCost;
                totalLocalTotalCost = 0;

                decimal totalLocalFOCTotalCost;
                totalLocalFOCTotalCost = 0;

                StringBuilder sbDocNo = new StringBuilder();
                StringBuilder sbDocKeyList = new StringBuilder();
                DataRow row = null;

                // The combined line is created before the loop and added after it, once all totals
                // are known.
                if (option == FullTransferOption.TwoOrMoreKeepSingle)
                {
                    row = this.mydtDetail.NewRow();
                }

                foreach (long selectedDocKey in selectedDocKeys)
                {
                    DataRow selectedMasterRow = DocumentTransferHelper.GetMasterDataRow(this.myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), selectedDocKey);

                    if (selectedMasterRow != null)
                    {
                        DataRow tRow = this.myFullTransferredTable.Rows.Find(new object[] { fromDocType, selectedDocKey });

                        // A document already marked transferred is skipped, so selecting it again
                        // adds nothing.
                        if (tRow == null || !Convert.ToBoolean(tRow["Transfer"]))
                        {
                            long toDtlKey = 0;

                            if (option == FullTransferOption.One)
                            {
                                this.InternalFullTransfer1(selectedMasterRow, transferFrom);
                            }
                            else if (option == FullTransferOption.TwoOrMore)
                            {
                                toDtlKey = this.InternalFullTransfer2(selectedMasterRow, transferFrom);
                            }
                            else
                            {
                                this.InternalFullTransfer3(selectedMasterRow, transferFrom, ref subTotal, ref totalLocalTotalCost, ref totalLocalFOCTotalCost, sbDocNo, sbDocKeyList);

                                // toDtlKey is taken from the combined row, which all documents in
                                // this option share.
                                if (toDtlKey == 0)
                                {
                                    toDtlKey = Convert.ToInt64(row["DtlKey"]);
                                }
                            }



                            if (tRow == null)
                            {
                                tRow = this.myFullTransferredTable.NewRow();
                                tRow["DocType"] = fromDocType;
                                tRow["DocKey"] = selectedDocKey;
                                tRow["DocNo"] = selectedMasterRow["DocNo"];
                                this.myFullTransferredTable.Rows.Add(tRow);
                            }

                            tRow["ToDocType"] = this.myDocType;
                            tRow["ToDocKey"] = this.DocKey;
                            tRow["Transfer"] = true;

                            if (toDtlKey == 0)
                            {
                                tRow["ToDtlKey"] = DBNull.Value;
                            }
                            else
                            {
                                tRow["ToDtlKey"] = toDtlKey;
                            }



                            if (earliestDocDate == DBNull.Value)
                            {
                                earliestDocDate = (DBDateTime)Convert.ToDateTime(selectedMasterRow["DocDate"]);
                            }
                            else if (Convert.ToDateTime(selectedMasterRow["DocDate"]).CompareTo((DateTime)earliestDocDate) < 0)
                            {
                                earliestDocDate = (DBDateTime)Convert.ToDateTime(selectedMasterRow["DocDate"]);
                            }
                        }
                    }
                }

                // Combined line: Qty 1 at the summed net totals, so 150.00 and 250.00 give
                // UnitPrice 400.00. Its further description lists the document numbers, and its
                // source list is read back by CalcDiffForCreditControl.
                if (option == FullTransferOption.TwoOrMoreKeepSingle)
                {
                    row["UnitPrice"] = subTotal;
                    row["Qty"] = decimal.One;
                    row["Rate"] = decimal.One;

                    row["FurtherDescription"] = Rtf.ToArialRichText(sbDocNo.ToString());
                    row["FullTransferOption"] = "3";
                    row["Seq"] = SeqUtils.GetLastSeq(this.GetValidDetailRows());

                    if (transferFrom == TransferFrom.DeliveryOrder)
                    {
                        if (this.mydtDetail.Columns.Contains("LocalTotalCost"))
                        {
                            row["LocalTotalCost"] = this.myDecimalSetting.RoundCost(totalLocalTotalCost);
                        }

                        if (this.mydtDetail.Columns.Contains("LocalFOCTotalCost"))
                        {
                            row["LocalFOCTotalCost"] = this.myDecimalSetting.RoundCost(totalLocalFOCTotalCost);
                        }
                    }

                    row["FullTransferFromDocList"] = sbDocKeyList.ToString();
                    row.EndEdit();
                    this.mydtDetail.Rows.Add(row);
                    this.RunFullTransferOption3Event(row, fromDocType);
                }

                // Deselected documents are marked not transferred, and lines here with a
                // FullTransferOption whose FromDocDtlKey belongs to that document are deleted.
                foreach (long deselectedDocKey in deselectedDocKeys)
                {
                    DataRow fromMasterRow = DocumentTransferHelper.GetMasterDataRow(this.myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), deselectedDocKey);

                    if (fromMasterRow != null)
                    {
                        DataRow tRow = this.myFullTransferredTable.Rows.Find(new object[] { fromDocType, deselectedDocKey });

                        if (tRow != null && Convert.ToBoolean(tRow["Transfer"]))
                        {
                            tRow["Transfer"] = false;
                            tRow["ToDocType"] = DBNull.Value;
                            tRow["ToDocKey"] = DBNull.Value;
                            tRow["ToDtlKey"] = DBNull.Value;
                        }

                        DataTable dt = this.myDBSetting.GetDataTable(string.Format("SELECT DtlKey FROM {0}DTL WHERE DocKey=?", fromDocType), true, deselectedDocKey);

                        foreach (DataRow tempDr in this.mydtDetail.Select("FullTransferOption IS NOT NULL AND FromDocDtlKey IS NOT NULL"))
                        {
                            if (dt.Rows.Find(Convert.ToInt64(tempDr["FromDocDtlKey"])) != null)
                            {
                                tempDr.Delete();
                            }
                        }
                    }
                }

                if (this.myDocType == "IV"
                    || this.myDocType == "CS"
                    || this.myDocType == "DO"
                    || this.myDocType == "SO"
                    || this.myDocType == "CN"
                    )
                {
                    if (earliestDocDate != DBNull.Value)
                    {
                        if (this.IsDocDateBeforeGSTStartDate((DateTime)earliestDocDate))
                        {
                            if (this.ConfirmApplyDefaultTaxCode())
                            {
                                this.UpdateAllDetailTaxType();
                            }
                        }
                    }
                }
            }
            finally
            {
                if (this.myFullTransferCounter > 0)
                {
                    this.myFullTransferCounter--;
                }

                this.EnableCalcNetTotal();
                this.ResumeGridUpdateAndUndo(false);

                this.EnableAutoPrice = enableAutoPrice;
            }
        }

        /// <summary>
        /// Option "1": copies every line of one source document, keeping detail type, quantities,
        /// prices, costs, tax and links, and marks each copy with FullTransferOption "1".
        /// </summary>
        void InternalFullTransfer1(DataRow fromMasterRow, TransferFrom transferFrom)
        {
            string fromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
            long fromDocKey = Convert.ToInt64(fromMasterRow["DocKey"]);
            TransferHelper transferHelper = TransferHelper.Create(this.myDBSetting, transferFrom);
            bool copyAccount = this.myDBReg.GetBoolean(new CopyAccountFromDeliveryOrderWhenTransferToCashSale());

            DataTable fromDtlTable = transferHelper.GetFullTransferDetailTable(fromDocKey);

            for (int i = 0; i < fromDtlTable.Rows.Count; i++)
            {
                // The sequence is recomputed for each row from the lines present at that point.
                int seq = SeqUtils.GetLastSeq(this.GetValidDetailRows());
                DataRow fromRow = fromDtlTable.Rows[i];

                DataRow newRow = this.mydtDetail.NewRow();

                newRow.BeginEdit();

                newRow["Seq"] = seq;
                DataRowHelper.CopyDataRow(fromRow, newRow, "ItemCode;UOM");

                if (this.mydtDetail.Columns.Contains("GoodsReturn"))
                {
                    newRow["GoodsReturn"] = Convert.BooleanToText(true);
                }

                DataRowHelper.CopyDataRow(fromRow, newRow, "UserUOM;UnitPrice;Discount;Qty;FontStyle;Numbering;Location;Description;ProjNo;DeptNo;CalcByPercent;DtlType;SubTotal;TaxableAmt");

                if (transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "IV"
                    || transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "CS" && copyAccount)
                {
                    if (fromRow["AccNo"] != DBNull.Value && this.mydtDetail.Columns.Contains("AccNo") && fromRow.Table.Columns.Contains("AccNo"))
                    {
                        newRow["AccNo"] = fromRow["AccNo"];
                    }
                }

                if (fromRow["FurtherDescription"] != DBNull.Value)
                {
                    newRow["FurtherDescription"] = Rtf.ToArialRichText(fromRow["FurtherDescription"].ToString());
                }
                else
                {
                    newRow["FurtherDescription"] = DBNull.Value;
                }

                if (this.mydtDetail.Columns.Contains("FOCQty"))
                {
                    if (fromDtlTable.Columns.Contains("FOCQty"))
                    {
                        newRow["FOCQty"] = fromRow["FOCQty"];
                    }
                }

                if (this.mydtDetail.Columns.Contains("DeliveryDate"))
                {
                    if (fromDtlTable.Columns.Contains("DeliveryDate"))
                    {
                        newRow["DeliveryDate"] = fromRow["DeliveryDate"];
                    }
                }

                if (this.mydtDetail.Columns.Contains("EstimatedDeliveryDate"))
                {
                    if (fromDtlTable.Columns.Contains("EstimatedDeliveryDate"))
                    {
                        newRow["EstimatedDeliveryDate"] = fromRow["EstimatedDeliveryDate"];
                    }
                }

                if (this.mydtDetail.Columns.Contains("YourPONo"))
                {
                    if (fromDtlTable.Columns.Contains("YourPONo"))
                    {
                        newRow["YourPONo"] = fromRow["YourPONo"];
                    }
                }

                if (this.mydtDetail.Columns.Contains("YourPODate"))
                {
                    if (fromDtlTable.Columns.Contains("YourPODate"))
                    {
                        newRow["YourPODate"] = fromRow["YourPODate"];
                    }
                }

                if (this.mydtDetail.Columns.Contains("BatchNo"))
                {
                    if (fromDtlTable.Columns.Contains("BatchNo"))
                    {
                        newRow["BatchNo"] = fromRow["BatchNo"];
                    }
                }

                if (this.mydtDetail.Columns.Contains("LocalTotalCost"))
                {
                    if (fromDtlTable.Columns.Contains("LocalTotalCost"))
                    {
                        newRow["LocalTotalCost"] = fromRow["LocalTotalCost"];
                    }
                }

                if (this.mydtDetail.Columns.Contains("LocalFOCTotalCost"))
                {
                    if (fromDtlTable.Columns.Contains("LocalFOCTotalCost"))
                    {
                        newRow["LocalFOCTotalCost"] = fromRow["LocalFOCTotalCost"];
                    }
                }



                if (this.mydtDetail.Columns.Contains("SupplyPurchase"))
                {
                    if (fromDtlTable.Columns.Contains("SupplyPurchase"))
                    {
                        newRow["SupplyPurchase"] = fromRow["SupplyPurchase"];
                    }
                    else if ((newRow["DtlType"].ToString() == "N" && fromRow["PackageDocKey"] == DBNull.Value) || newRow["DtlType"].ToString() == "V" || newRow["DtlType"].ToString() == "D" || newRow["DtlType"].ToString() == "P")
                    {
                        newRow["SupplyPurchase"] = "S";
                    }
                }

                if (this.CheckMustCalculateTax())
                {
                    if (fromRow["TaxType"] != DBNull.Value
                        && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "DR")
                        && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "CS")
                        && !(transferFrom == TransferFrom.DeliveryOrder && this.myDocType == "IV")
                        && !(transferFrom == TransferFrom.Invoice && this.myDocType == "CN")
                        && GSTHelper.IsTaxCrossFromDocDate(this.myDBSetting, Convert.ToDateTime(fromMasterRow["DocDate"]), (DateTime)this.DocDate))
                    {
                        string doTaxType = fromRow["TaxType"].ToString();
                        string newTaxType = this.GetDefaultTaxTypeFromTransferDetail(newRow["ItemCode"].ToString(), doTaxType, TaxSupplyPurchase.Supply);

                        if (doTaxType != newTaxType)
                        {
                            if (newTaxType.Length > 0)
                            {
                                newRow["TaxType"] = newTaxType;
                            }
                            else
                            {
                                newRow["TaxType"] = DBNull.Value;
                            }
                        }
                        else
                        {
                            newRow["TaxType"] = fromRow["TaxType"];
                            newRow["TaxRate"] = fromRow["TaxRate"];
                        }
                    }
                    else
                    {
                        newRow["TaxType"] = fromRow["TaxType"];
                        newRow["TaxRate"] = fromRow["TaxRate"];
                    }
                }

                if (transferFrom == TransferFrom.DeliveryOrder)
                {
                    if (newRow.Table.Columns.Contains("OurDONo"))
                    {
                        newRow["OurDONo"] = fromMasterRow["DocNo"];
                    }

                    if (newRow.Table.Columns.Contains("OurDODate"))
                    {
                        newRow["OurDODate"] = fromMasterRow["DocDate"];
                    }
                }

                newRow["FromDocType"] = fromDocType;
                newRow["FullTransferFromDocList"] = string.Format("{0}{1}", fromDocType, fromMasterRow["DocKey"].ToString());
                newRow["FromDocNo"] = fromMasterRow["DocNo"];

                // Source discount lines ("D") become normal lines with their SubTotal kept and
                // percent calculation cleared; "V" lines keep their type. AccNo is read before
                // these writes and written back after them.
                if (fromRow["SubTotal"] != DBNull.Value)
                {
                    if (fromRow["DtlType"].ToString() == "D" || fromRow["DtlType"].ToString() == "V")
                    {
                        object temp = newRow.Table.Columns.Contains("AccNo") ? newRow["AccNo"] : DBNull.Value;

                        if (fromRow["DtlType"].ToString() == "D")
                        {
                            newRow["DtlType"] = "N";

                            if (newRow.Table.Columns.Contains("CalcByPercent"))
                            {
                                newRow["CalcByPercent"] = DBNull.Value;
                            }

                            newRow["SubTotal"] = fromRow["SubTotal"];
                        }
                        else
                        {
                            newRow["DtlType"] = fromRow["DtlType"];
                            newRow["SubTotal"] = fromRow["SubTotal"];
                        }

                        if (newRow.Table.Columns.Contains("AccNo"))
                        {
                            newRow["AccNo"] = temp;
                        }
                    }
                }

                newRow["SalesExemptionNo"] = Convert.ToDBString(fromRow["SalesExemptionNo"]);

                DataRowHelper.CopyDataRow(fromRow, newRow, "AddToSubTotal;PrintOut;MainItem;TaxAdjustment;LocalTaxAdjustment");

                if (fromRow.Table.Columns.Contains("Transferable") && newRow.Table.Columns.Contains("Transferable"))
                {
                    newRow["Transferable"] = fromRow["Transferable"];
                }

                newRow["FromDocDtlKey"] = fromRow["DtlKey"];
                newRow["FullTransferOption"] = "1";

                if (fromDocType == "IV")
                {
                    if (this.mydtDetail.Columns.Contains("TaxExportCountry"))
                    {
                        newRow["TaxExportCountry"] = fromRow["TaxExportCountry"];
                    }

                    if (this.mydtDetail.Columns.Contains("TariffCode"))
                    {
                        newRow["TariffCode"] = fromRow["TariffCode"];
                    }
                }

                // Bonus-point document types set the point flag from the item and, under the
                // item-quantity method, compute the line's points.
                if (this.myDocType == "IV"
                    || this.myDocType == "CS"
                    || this.myDocType == "CN"
                    || this.myDocType == "DN"
                    || this.myDocType == "BR")
                {
                    DataRow itemRow = InvoicingHelper.GetItemRow(this.myCommonCommand.DBSetting, newRow["ItemCode"].ToString(), true);

                    if (itemRow != null)
                    {
                        newRow["IsCalcBonusPoint"] = Convert.BooleanToText(Convert.TextToBoolean(itemRow["IsCalcBonusPoint"]));
                    }

                    if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.BasedOnItemQty && myRecalculateMemberPoint)
                    {
                        this.CalculateBonusPointBasedOnItemQty(newRow);
                    }
                }

                this.mydtDetail.Rows.Add(newRow);

                string fromUDFDetailTableName = string.Format("{0}DTL", fromDocType);
                string newUDFDetailTableName = string.Format("{0}DTL", this.myDocType);
                CommonFunction.TransferUDF(this.myDBSetting, fromUDFDetailTableName, newUDFDetailTableName, fromRow, newRow);

                this.FullTransferOption1TransferSerialNo(fromRow, newRow);

                // PackageDocKey is set after the row is added, and a package line then gets its
                // items copied under the new DtlKey.
                newRow["PackageDocKey"] = fromRow["PackageDocKey"];

                if (fromRow["PackageDocKey"].ToString().Trim().Length > 0)
                {
                    this.PerformItemPackageTransfer(transferFrom, Convert.ToInt64(fromRow["DtlKey"]), Convert.ToInt64(newRow["DtlKey"]), true);
                }

                this.RunFullTransferOption1Event(newRow, fromDocType, fromRow, fromMasterRow);

                newRow.EndEdit();
            }
        }

        /// <summary>
        /// Option "2": one line per source document, described by its number, priced at its
        /// NetTotal with Qty and Rate 1, carrying its note and, from delivery orders, the summed
        /// costs. Returns the new line's DtlKey for the transfer record.
        /// </summary>
        long InternalFullTransfer2(DataRow fromMasterRow, TransferFrom transferFrom)
        {
            string fromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
            long fromDocKey = Convert.ToInt64(fromMasterRow["DocKey"]);
            TransferHelper transferHelper = TransferHelper.Create(this.myDBSetting, transferFrom);

            DataRow newRow = this.mydtDetail.NewRow();

            newRow["Description"] = fromMasterRow["DocNo"];
            newRow["Qty"] = decimal.One;
            newRow["Rate"] = decimal.One;
            newRow["UnitPrice"] = fromMasterRow["NetTotal"];

            if (fromMasterRow["Note"] != DBNull.Value)
            {
                newRow["FurtherDescription"] = Rtf.ToArialRichText(fromMasterRow["Note"].ToString());
            }

            newRow["FullTransferOption"] = "2";

            newRow["Seq"] = SeqUtils.GetLastSeq(this.GetValidDetailRows());

            if (transferFrom == TransferFrom.DeliveryOrder)
            {
                if (this.mydtDetail.Columns.Contains("LocalTotalCost"))
                {
                    DataRow totalRow = this.myDBSetting.GetFirstDataRow("SELECT SUM(LocalTotalCost) AS localTotalCost, SUM(LocalFOCTotalCost) AS LocalFOCTotalCost FROM DODTL WHERE DocKey = ?", fromDocKey);

                    if (totalRow != null)
                    {
                        newRow["LocalTotalCost"] = this.myDecimalSetting.RoundCost(totalRow["LocalTotalCost"]);
                        newRow["LocalFOCTotalCost"] = this.myDecimalSetting.RoundCost(totalRow["LocalFOCTotalCost"]);
                    }
                }
                if (newRow.Table.Columns.Contains("OurDONo"))
                {
                    newRow["OurDONo"] = fromMasterRow["DocNo"];
                }

                if (newRow.Table.Columns.Contains("OurDODate"))
                {
                    newRow["OurDODate"] = fromMasterRow["DocDate"];
                }
            }

            newRow["FullTransferFromDocList"] = string.Format("{0}{1}", fromDocType, fromDocKey.ToString());
            newRow["FromDocType"] = fromDocType;
            newRow["FromDocNo"] = fromMasterRow["DocNo"];

            newRow.EndEdit();

            this.mydtDetail.Rows.Add(newRow);

            this.RunFullTransferOption2Event(newRow, fromDocType, fromMasterRow);

            return Convert.ToInt64(newRow["DtlKey"]);
        }

        /// <summary>
        /// Option "3" accumulator: adds the source NetTotal to subTotal, its number to the "
        /// ,"-separated list, delivery order costs to the cost totals, and the type plus DocKey to
        /// the key list, for example "DO12,DO15". InternalFullTransfer builds the single line from
        /// these.
        /// </summary>
        void InternalFullTransfer3(DataRow fromMasterRow, TransferFrom transferFrom, ref decimal subTotal, ref decimal localTotalCost, ref decimal localFOCTotalCost, StringBuilder sbDocNo, StringBuilder sbDocKeyList)
        {
            subTotal += Convert.ToDecimal(fromMasterRow["NetTotal"]);

            if (fromMasterRow["DocNo"].ToString().Length > 0)
            {
                if (sbDocNo.Length > 0)
                {
                    sbDocNo.Append(" ,");
                }

                sbDocNo.Append(fromMasterRow["DocNo"].ToString());
            }

            if (transferFrom == TransferFrom.DeliveryOrder)
            {
                DataRow r = this.myDBSetting.GetFirstDataRow("SELECT SUM(LocalTotalCost) AS localTotalCost, SUM(LocalFOCTotalCost) AS LocalFOCTotalCost FROM DODTL WHERE DocKey = ?", Convert.ToInt64(fromMasterRow["DocKey"]));

                if (r != null)
                {
                    localTotalCost += Convert.ToDecimal(r["LocalTotalCost"]);
                    localFOCTotalCost += Convert.ToDecimal(r["LocalFOCTotalCost"]);
                }
            }

            if (sbDocKeyList.Length > 0)
            {
                sbDocKeyList.Append(",");
            }

            sbDocKeyList.Append(TransferHelper.TransferFromToDocumentType(transferFrom));
            sbDocKeyList.Append(fromMasterRow["DocKey"].ToString());
        }

        #endregion
    }

    #endregion
}
