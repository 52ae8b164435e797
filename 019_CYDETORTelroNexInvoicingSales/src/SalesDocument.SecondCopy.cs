using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.TelroNex.RegistryID.Misc;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.RegistryID.AutoPriceID;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Misc;
using CYDETOR.TelroNex.RegistryID.SalesCreditControl;
using CYDETOR.TelroNex.RegistryID.DocumentTransferControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.BonusPoint;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    #region SalesDocument
    /// <summary>
    /// Abstract sales document that subclasses specialise per document type. Much of the behaviour
    /// branches on the literal two-letter myDocType codes compared throughout the class, so a new
    /// document type only gets the bonus point, transfer and account number behaviour where its
    /// code is added to those comparisons.
    /// </summary>
    public abstract class SalesDocument : InvoicingDocument
    {
        #region private variable

        // --------------------------
        // initialization
        // --------------------------
        private bool myIsDeliveryAddressEditedManually = false;

        // --------------------------
        // other
        // --------------------------
        private bool myIsAllowSuspendedAcc = false;
        /// <summary>
        /// Read once from the registry in the constructor.
        /// </summary>
        private bool myIncludeOutstandingSO;
        /// <summary>
        /// Lets UpdateAllDetailFromMultiDimensionalPriceBook run. MasterAccountNoChanged clears it
        /// while it copies many debtor fields into the master row, so that each SalesAgent,
        /// DisplayTerm or DocDate change does not re-price every line; it then sets the flag back
        /// and runs one pass at the end.
        /// </summary>
        private bool myEnableUpdateAllDetailFromMultiDimensionalPriceBook = true;
        /// <summary>
        /// Master switch for bonus point work. When false, ReCalculateBonusPoint returns at once
        /// and the per-column handlers skip every bonus point calculation, so existing BonusPoint
        /// values stay as they are.
        /// </summary>
        private bool myRecalculateMemberPoint = true;

        // --------------------------
        // protected
        // --------------------------
        protected SalesCommonCommand mySalesCommonCommand;
        /// <summary>
        /// Price book rule engine built from the same database setting.
        /// ApplyMultiDimensionalPriceBook queries it once per detail row.
        /// </summary>
        protected PriceBookRule myPriceBookRule;
        /// <summary>
        /// Credit control calculator used by CheckCreditControl. The SalesCreditControl property
        /// can replace it, and its results are passed to the violation event handlers.
        /// </summary>
        protected CreditControl myCreditControl;

        #region ctor SalesDocument
        /// <summary>
        /// The order of the steps matters. The master account discount, tax type and posting
        /// account group must be known before any detail row is priced or given an account number.
        /// All three are read from the DebtorCode already in the loaded master row, and
        /// MasterAccountNoChanged refreshes them when the debtor changes.
        /// </summary>
        public SalesDocument(string docType, SalesCommonCommand command, DataSet ds, Action action)
            : base(docType, command, ds, action)
        {
            myPriceBookRule = PriceBookRule.Create(myDBSetting);
            myCreditControl = CreditControl.Create(myDBSetting);
            mySalesCommonCommand = command;
            // Gets the debtor's default sales discount, which ApplyAutoPrice later puts on lines
            // priced from the item master.
            DiscountInfo info = myCommonCommand.StockPrice.GetSalesDiscountInfo(myRow["DebtorCode"].ToString());

            if (info != null)
            {
                // The discount is stored and then parsed once against a zero amount. If it does
                // not parse, the catch resets it to DBNull, so an unreadable discount text is
                // never copied into detail rows later.
                try
                {
                    myMasterAccountDiscount = info.Discount;
                    // test format
                    MarkupDiscountParser.CalcDiscount(decimal.Zero, myMasterAccountDiscount);
                }
                catch
                {
                    myMasterAccountDiscount = DBNull.Value;
                }
            }
            else
            {
                // A debtor without discount info gets DBNull, which ApplyAutoPrice treats as "no
                // master discount" through HasValue.
                myMasterAccountDiscount = DBNull.Value;
            }

            // Cached tax type of the debtor, used by the tax logic in the base document to give
            // new lines a default tax type.
            myMasterAccountTaxType = GetDebtorTaxType(myRow["DebtorCode"].ToString());
            LoadDebtorPostingAccountGroupEntity(myRow["DebtorCode"].ToString());
            // Registry value stored here for the lifetime of the document.
            myIncludeOutstandingSO = myDBReg.GetBoolean(new IncludeOutstandingSO());

            // Bonus points are only applied for these five document codes, the same list checked
            // in mydtPackageDetail_RowDeleted, ReCalculateBonusPoint and InternalFullTransfer1. A
            // document of one of these types starts with bonus points on only when the master row
            // already has a MemberNo.
            if (docType == "IV" ||
                docType == "CS" ||
                docType == "CN" ||
                docType == "DN" ||
                docType == "BR")
            {
                mySalesCommonCommand.IsApplyBonusPoint = MemberNo.HasValue;
            }

            // Deleting a package child row changes the points of its parent line, so the handler
            // triggers a full bonus point recalculation. Dispose removes the same handler.
            mydtPackageDetail.RowDeleted += new DataRowChangeEventHandler(mydtPackageDetail_RowDeleted);

            TaxType.Create(myDBSetting);
        }
        #endregion


        #region Dispose
        /// <summary>
        /// Detaches the package-detail RowDeleted handler before the base class disposes. Removing
        /// with a new delegate instance works because delegates compare equal when they share
        /// target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mydtPackageDetail.RowDeleted -= new DataRowChangeEventHandler(mydtPackageDetail_RowDeleted);
            }
            base.Dispose(disposing);
        }
        #endregion

        #region GetDebtorTaxType
        /// <summary>
        /// Returns the Tax Type column of the Debtor row whose AccNo matches. A null scalar result
        /// becomes DBNull, so callers see "no tax type" both for a missing debtor and for an empty
        /// column.
        /// </summary>
        private DBString GetDebtorTaxType(string debtorCode)
        {
            object taxType = myDBSetting.ExecuteScalar("SELECT TaxType FROM Debtor WHERE AccNo=?", debtorCode);
            if (taxType != null)
            {
                return CYDETOR.Data.Convert.ToDBString(taxType);
            }
            else
            {
                return DBNull.Value;
            }
        }
        #endregion

        #region LoadDebtorPostingAccountGroupEntity
        /// <summary>
        /// Resolves the debtor's AccountGroup into a posting account group entity. The entity stays
        /// null when the scalar query yields null, and UpdateDetailAccountNo then falls back to
        /// item group accounts and the sales defaults.
        /// </summary>
        private void LoadDebtorPostingAccountGroupEntity(string debtorCode)
        {
            PostingAccountGroupCommand cmd = PostingAccountGroupCommand.Create(myDBSetting);
            object postingAccountGroupNo = myDBSetting.ExecuteScalar("SELECT AccountGroup FROM Debtor WHERE AccNo=?", debtorCode);

            if (postingAccountGroupNo == null)
            {
                myPostingAccountGroupEntity = null;
            }
            else
            {
                myPostingAccountGroupEntity = cmd.GetPostingAccountGroup(postingAccountGroupNo.ToString());
            }
        }
        #endregion
        #endregion

        #region public variable
        /// <summary>
        /// Flag read by CheckDocumentAddress; the getter and setter only pass the backing field
        /// through.
        /// </summary>
        public bool IsDeliveryAddressEditedManually
        {
            get { return myIsDeliveryAddressEditedManually; }
            set { myIsDeliveryAddressEditedManually = value; }
        }

        /// <summary>
        /// Lets the caller allow saving for suspended accounts before CheckCreditControl runs.
        /// </summary>
        public bool IsAllowSuspendedAcc
        {
            get { return myIsAllowSuspendedAcc; }
            set { myIsAllowSuspendedAcc = value; }
        }

        /// <summary>
        /// Read-only access to the price book rule engine built in the constructor.
        /// </summary>
        public PriceBookRule PriceBookRule
        {
            get { return myPriceBookRule; }
        }

        /// <summary>
        /// Settable so a caller can swap the credit control calculator; CheckCreditControl uses
        /// whatever instance is set at the time it runs.
        /// </summary>
        public CreditControl SalesCreditControl
        {
            get { return myCreditControl; }
            set { myCreditControl = value; }
        }

        /// <summary>
        /// Public switch for bonus point recalculation. With it false, MasterColumnChanged,
        /// DetailColumnChanged, PackageDetailColumnChanged and ReCalculateBonusPoint leave all
        /// point values untouched.
        /// </summary>
        public bool RecalculateMemberPoint
        {
            get { return myRecalculateMemberPoint; }
            set { myRecalculateMemberPoint = value; }
        }
        #endregion

        #region protected method

        #region Event
        /// <summary>
        /// Raised when the delivery address differs from the debtor's; a handler returning true
        /// lets CheckDocumentAddress overwrite the address.
        /// </summary>
        public event ConfirmNotSameAddressEventHandler ConfirmNotSameDeliveryAddressEvent;
        /// <summary>
        /// Without a subscriber this returns false, so the delivery address is kept.
        /// ConfirmPriceBookRule below has the opposite default.
        /// </summary>
        protected bool ConfirmNotSameDeliveryAddress()
        {
            if (ConfirmNotSameDeliveryAddressEvent != null)
            {
                return ConfirmNotSameDeliveryAddressEvent();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Handlers receive the calculated CreditControl and this document and return true to allow
        /// the save. Without a handler, any non-Accept credit limit status blocks the save by
        /// throwing.
        /// </summary>
        public event ViolateCreditLimitEventHandler ViolateCreditLimitEvent;
        /// <summary>
        /// Same contract as ViolateCreditLimitEvent, but for the overdue limit status.
        /// </summary>
        public event ViolateOverdueLimitEventHandler ViolateOverdueLimitEvent;

        public event ConfimUpdatePriceBookRulesEventHandler ConfimUpdatePriceBookRulesEvent;
        /// <summary>
        /// Asked before all lines are re-priced when the UpdateItemPriceConfirmationOption registry
        /// value is 0. Without a subscriber it returns true, so re-pricing goes ahead without
        /// asking.
        /// </summary>
        private bool ConfirmPriceBookRule()
        {
            if (ConfimUpdatePriceBookRulesEvent != null)
            {
                return ConfimUpdatePriceBookRulesEvent();
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Raised with true or false to show or hide the master-level bonus point controls; nothing
        /// happens when no UI has subscribed.
        /// </summary>
        public event ToggleVisibilityEventHandler ShowMasterBonusPointControlsEvent;
        public event ToggleVisibilityEventHandler ShowDetailBonusPointControlsEvent;
        #endregion

        #region CheckDuplicateYourPONo
        /// <summary>
        /// Throws DuplicateYourPONoException when a YourPONo typed on a line of this document
        /// already appears on another document of the same type for the same debtor. Transferred
        /// rows (FromDocType or FullTransferOption set), blank numbers and deleted rows are
        /// skipped. Each distinct number is queried once: with two lines both carrying "A1", only
        /// the first triggers a query. The exception message lists every other DocNo found, joined
        /// with ", ".
        /// </summary>
        protected void CheckDuplicateYourPONo()
        {
            // Document types whose detail table has no YourPONo column never run the check.
            if (!mydtDetail.Columns.Contains("YourPONo"))
                return;

            bool hasFromDocType = mydtDetail.Columns.Contains("FromDocType");
            bool hasTransferOption = mydtDetail.Columns.Contains("FullTransferOption");
            List<string> yourPONoList = new List<string>();

            foreach (DataRow row in mydtDetail.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;

                if (hasFromDocType && !row.IsNull("FromDocType"))
                    continue;

                if (hasTransferOption && !row.IsNull("FullTransferOption"))
                    continue;

                string yourPONo = row["YourPONo"].ToString();
                if (yourPONo.Length == 0)
                    continue;

                if (yourPONoList.Contains(yourPONo))
                    continue;

                // The master and detail table names come from the document type, as {type} and
                // {type}DTL, so the search stays inside documents of the same type. B.DocKey<>?
                // keeps this document's own saved lines out of the match.
                string sql = string.Format("SELECT DISTINCT A.DocNo FROM {0} A, {0}DTL B WHERE A.DocKey=B.DocKey AND B.YourPONo=? AND B.DocKey<>? AND A.DebtorCode=?", myDocType);
                DataTable dt = myDBSetting.GetDataTable(sql, false, new object[] { yourPONo, base.DocKey, DebtorCode.ToString() });
                if (dt.Rows.Count > 0)
                {
                    // Builds a comma-separated list of the clashing DocNo values for the exception
                    // message, e.g. "X1, X2".
                    string docNoStr = "";
                    foreach (DataRow row2 in dt.Rows)
                    {
                        if (docNoStr.Length > 0)
                            docNoStr += ", ";

                        docNoStr += row2["DocNo"].ToString();
                    }
                    throw new DuplicateYourPONoException(yourPONo, docNoStr);
                }

                // Remembers a number only after it passed, so later lines with the same number
                // skip the database query.
                yourPONoList.Add(yourPONo);
            }
        }
        #endregion

        #region CheckDocumentAddress
        /// <summary>
        /// Offers to replace the invoice and delivery addresses with the debtor's current ones. An
        /// address is replaced only when it was not edited by hand, differs from the debtor's, and
        /// the confirmation call returns true. When both addresses were edited by hand, the
        /// access-right check is skipped too.
        /// </summary>
        protected override void CheckDocumentAddress()
        {
            if (IsInvoiceAddressEditedManually && IsDeliveryAddressEditedManually)
                return;

            // The SYS_BHV_CHECK_DOC_ADDRESS right turns the whole check on. The false argument is
            // passed through as the second parameter of IsAccessible.
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_CHECK_DOC_ADDRESS", false))
            {
                if (!IsInvoiceAddressEditedManually && !CommonFunction.IsSameMainAddress(mydtMaster, myDBSetting, true) && ConfirmNotSameMainAddress())
                {
                    ApplyInvoiceAddressFromDebtor();
                }

                if (!IsDeliveryAddressEditedManually && !CommonFunction.IsSameDeliveryAddress(mydtMaster, myDBSetting, true) && ConfirmNotSameDeliveryAddress())
                {
                    ApplyDeliveryAddressFromDebtor();
                }
            }
        }

        /// <summary>
        /// Copies Address1 to Address4 of the debtor into InvAddr1 to InvAddr4. Nothing changes
        /// when no debtor row is found.
        /// </summary>
        private void ApplyInvoiceAddressFromDebtor()
        {
            string debtorCode = MasterRow["DebtorCode"].ToString();
            DataRow debtorRow = myDBSetting.GetFirstDataRow("SELECT Address1, Address2, Address3, Address4 FROM Debtor WHERE AccNo=?", debtorCode);
            if (debtorRow != null)
            {
                MasterRow["InvAddr1"] = debtorRow["Address1"];
                MasterRow["InvAddr2"] = debtorRow["Address2"];
                MasterRow["InvAddr3"] = debtorRow["Address3"];
                MasterRow["InvAddr4"] = debtorRow["Address4"];
            }
        }

        /// <summary>
        /// With a BranchCode, the branch's Address1 to Address4 become the delivery address.
        /// Without one, the debtor's own DeliverAddr1 to DeliverAddr4 are used. A branch code with
        /// no matching branch row leaves the address as it was, with no fallback to the debtor.
        /// </summary>
        private void ApplyDeliveryAddressFromDebtor()
        {
            string debtorCode = MasterRow["DebtorCode"].ToString();
            string branchCode = MasterRow["BranchCode"].ToString();
            if (branchCode.Length > 0)
            {
                DataRow br = myDBSetting.GetFirstDataRow("SELECT Address1, Address2, Address3, Address4 FROM Branch WHERE AccNo=? AND BranchCode=?", debtorCode, branchCode);
                if (br != null)
                {
                    MasterRow["DeliverAddr1"] = br["Address1"];
                    MasterRow["DeliverAddr2"] = br["Address2"];
                    MasterRow["DeliverAddr3"] = br["Address3"];
                    MasterRow["DeliverAddr4"] = br["Address4"];
                }
            }
            else
            {
                DataRow deb = myDBSetting.GetFirstDataRow("SELECT DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4 FROM Debtor WHERE AccNo=?", debtorCode);
                if (deb != null)
                {
                    MasterRow["DeliverAddr1"] = deb["DeliverAddr1"];
                    MasterRow["DeliverAddr2"] = deb["DeliverAddr2"];
                    MasterRow["DeliverAddr3"] = deb["DeliverAddr3"];
                    MasterRow["DeliverAddr4"] = deb["DeliverAddr4"];
                }
            }
        }
        #endregion

        #region MasterColumnChanged
        /// <summary>
        /// The base handler runs first, so any master recalculation it does is complete before the
        /// sales rules read the row. Column names are compared case-insensitively, and at most one
        /// of the three branches runs per change.
        /// </summary>
        protected override void MasterColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            base.MasterColumnChanged(sender, e);

            if (string.Compare(e.Column.ColumnName, "SalesAgent", true) == 0 || string.Compare(e.Column.ColumnName, "DisplayTerm", true) == 0 || string.Compare(e.Column.ColumnName, "DocDate", true) == 0)
            {
                // SalesAgent, DisplayTerm and DocDate are inputs to the price book rule arguments,
                // so changing any of them may re-price every line. The update has its own guards
                // for the module, the registry options and the suspension flag.
                UpdateAllDetailFromMultiDimensionalPriceBook();
            }
            else if (string.Compare(e.Column.ColumnName, "MemberNo", true) == 0)
            {
                // Setting a MemberNo turns bonus points on and recalculates everything. Clearing
                // it only hides the controls; stored point values are left until the next
                // recalculation.
                if (e.Row["MemberNo"] != DBNull.Value)
                {
                    this.mySalesCommonCommand.IsApplyBonusPoint = true;
                    ReCalculateBonusPoint();
                }
                else
                {
                    ShowMasterBonusPointControls(false);
                    ShowDetailBonusPointControls(false);
                }
            }
            else if (string.Compare(e.Column.ColumnName, "NetTotal", true) == 0 && mySalesCommonCommand.IsApplyBonusPoint
                    && mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.NetTotalAmount && myRecalculateMemberPoint)
            {
                e.Row["TotalBonusPoint"] = CalculateBonusPointBasedOnNetTotal();
            }
        }
        #endregion

        #region DetailColumnChanged
        /// <summary>
        /// The first two checks are independent ifs, so one Qty change triggers price book
        /// re-pricing, FOC quantity recalculation and then the Qty branch of the else-if chain
        /// below. The base handler runs before all of them.
        /// </summary>
        protected override void DetailColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            base.DetailColumnChanged(sender, e);

            if (string.Compare(e.Column.ColumnName, "UOM", true) == 0
                || string.Compare(e.Column.ColumnName, "Location", true) == 0
                || string.Compare(e.Column.ColumnName, "ProjNo", true) == 0
                || string.Compare(e.Column.ColumnName, "DeptNo", true) == 0
                || string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                // UOM, Location, ProjNo, DeptNo and Qty are the row inputs to the price book rule
                // arguments built in ApplyMultiDimensionalPriceBook.
                ApplyMultiDimensionalPriceBook(e.Row);
            }

            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0 || String.Compare(e.Column.ColumnName, "UOM", true) == 0 || String.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                // FOC quantity depends on the debtor, the item, the UOM and the quantity, so it is
                // recalculated whenever one of the row's three inputs changes.
                myCommonCommand.CalculateFOCQty(GetMasterAccountNo(), e.Row);
            }

            // Any change that can affect stock sufficiency (item, smallest quantity, location,
            // batch) rechecks stock and may offer a replacement item. The inquiry control is
            // reloaded only when the row's item was actually replaced.
            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0 || String.Compare(e.Column.ColumnName, "SmallestQty", true) == 0 || String.Compare(e.Column.ColumnName, "Location", true) == 0 || String.Compare(e.Column.ColumnName, "BatchNo", true) == 0)
            {
                if (UseReplacementItemCode(e.Row))
                {
                    ReloadInquiryUserControl();
                }
            }
            else if (String.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                DataRow row = e.Row;
                // Lines for items without stock control get their cost straight from the item
                // master: LocalTotalCost = Qty × Cost, rounded by RoundCost. For example, Qty 3 at
                // Cost 4.50 gives 13.50. Stock-controlled items are left alone here.
                if (row.Table.Columns.Contains("LocalTotalCost"))
                {
                    DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, row["ItemCode"].ToString(), true);
                    if (itemRow != null)
                    {
                        if (!CYDETOR.Data.Convert.TextToBoolean(itemRow["StockControl"]))
                        {
                            row["LocalTotalCost"] = myDecimalSetting.RoundCost(CYDETOR.Data.Convert.ToDecimal(row["Qty"]) * CYDETOR.Data.Convert.ToDecimal(itemRow["Cost"]));
                        }
                    }
                }
                // Under the EachItemQuantity method a quantity change directly changes this line's
                // points.
                if (e.Row.Table.Columns.Contains("BonusPoint") && mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.EachItemQuantity && myRecalculateMemberPoint)
                {
                    CalculateBonusPointBasedOnItemQty(e.Row);
                }
            }
            else if (String.Compare(e.Column.ColumnName, "IsCalcBonusPoint", true) == 0)
            {
                // The flag has not been stored yet when this runs, so its new value is read from
                // ProposedValue. "F" clears the line's points and refreshes the master total; any
                // other value recalculates with the active method.
                try
                {
                    if (e.ProposedValue.ToString() == "F")
                    {
                        e.Row["BonusPoint"] = System.DBNull.Value;
                        SetTotalBonusPointToMasterRow();
                    }
                    else
                    {
                        if (mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.EachItemQuantity && myRecalculateMemberPoint)
                        {
                            CalculateBonusPointBasedOnItemQty(e.Row);
                        }
                        else if (mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.EachItemSubTotal && myRecalculateMemberPoint)
                        {
                            CalculateBonusPointBasedOnItemSubTotal(e.Row);
                        }
                    }
                }
                finally
                {
                    // Runs whether or not the point calculation throws.
                    EnableColumnChanged();
                }
            }
            else if (String.Compare(e.Column.ColumnName, "SubTotalExTax", true) == 0 || String.Compare(e.Column.ColumnName, "ExtraDiscountAmt", true) == 0)
            {
                // Under EachItemSubTotal the basis is SubTotalExTax minus ExtraDiscountAmt, so a
                // change to either recalculates the line.
                if (e.Row.Table.Columns.Contains("BonusPoint") && mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.EachItemSubTotal && myRecalculateMemberPoint)
                {
                    CalculateBonusPointBasedOnItemSubTotal(e.Row);
                }
            }
            else if (String.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                // A UOM change alters which ItemPrice or item row supplies BonusPointQty and
                // BonusPoint, so points are recalculated under EachItemQuantity.
                if (e.Row.Table.Columns.Contains("BonusPoint") && mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.EachItemQuantity && myRecalculateMemberPoint)
                {
                    CalculateBonusPointBasedOnItemQty(e.Row);
                }
            }
        }
        #endregion

        #region PackageDetailColumnChanged
        /// <summary>
        /// Keeps package child rows' bonus points current. SubQty or Qty changes matter under
        /// EachItemQuantity; SubTotalExTax or ExtraDiscountAmt changes matter under
        /// EachItemSubTotal. Each calculation also refreshes the parent totals through
        /// SetTotalBonusPointToMasterRow.
        /// </summary>
        protected override void PackageDetailColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            base.PackageDetailColumnChanged(sender, e);

            if (string.Compare(e.Column.ColumnName, "SubQty", true) == 0 || string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                if (e.Row.Table.Columns.Contains("BonusPoint") && mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.EachItemQuantity && myRecalculateMemberPoint)
                {
                    CalculateBonusPointBasedOnItemQty(e.Row);
                }
            }
            else if (string.Compare(e.Column.ColumnName, "SubTotalExTax", true) == 0 || string.Compare(e.Column.ColumnName, "ExtraDiscountAmt", true) == 0)
            {
                if (e.Row.Table.Columns.Contains("BonusPoint") && mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.EachItemSubTotal && myRecalculateMemberPoint)
                {
                    CalculateBonusPointBasedOnItemSubTotal(e.Row);
                }
            }
        }
        /// <summary>
        /// A deleted package child can no longer be summed, so all points are recalculated, but
        /// only for the five document codes that carry bonus points.
        /// </summary>
        private void mydtPackageDetail_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            if (myDocType == "IV" ||
                myDocType == "CS" ||
                myDocType == "CN" ||
                myDocType == "DN" ||
                myDocType == "BR")
            {
                ReCalculateBonusPoint();
            }
        }
        #endregion

        #region ItemCodeChanged
        /// <summary>
        /// Fills a detail row from the item master after its ItemCode changes. Price book
        /// re-pricing is switched off while fields are copied, so that the UOM, Location and Qty
        /// change events it raises do not each re-price the row; one ApplyMultiDimensionalPriceBook
        /// call after the finally does it once. Fields are only assigned when they differ, which
        /// avoids raising needless change events. An unknown item clears the item-derived fields
        /// instead.
        /// </summary>
        public override void ItemCodeChanged_Detail(string itemCode, DataRow row)
        {
            // The true argument is passed to the helper's third parameter. A null result is
            // handled as "item not found" in the else branch below.
            DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, itemCode, true);
            if (itemRow != null)
            {
                myEnableMultiDimensionalPriceBook = false;
                try
                {
                    row.BeginEdit();
                    if (!row["ItemCode"].ToString().Equals(itemRow["ItemCode"].ToString()))
                    {
                        // The typed code is replaced by the item master's own spelling while
                        // column-change handling is off, so the replacement does not come back
                        // into this method.
                        DisableColumnChanged();
                        try
                        {
                            row["ItemCode"] = itemRow["ItemCode"];
                        }
                        finally
                        {
                            EnableColumnChanged();
                        }
                    }
                    if (!row["Description"].Equals(itemRow["Description"]))
                        row["Description"] = itemRow["Description"];
                    if (!row["FurtherDescription"].Equals(itemRow["FurtherDescription"]))
                    {
                        if (itemRow["FurtherDescription"] != DBNull.Value)
                        {
                            // Item descriptions are converted to rich text before being stored on
                            // the line; a null description is stored as DBNull.
                            row["FurtherDescription"] = Misc.Rtf.ToArialRichText(itemRow["FurtherDescription"].ToString());
                        }
                        else
                        {
                            row["FurtherDescription"] = DBNull.Value;
                        }
                    }
                    // UOM and UserUOM both start from the item's SalesUOM, and Rate takes the
                    // item's rate rounded with the quantity rounding rule.
                    if (!row["UOM"].Equals(itemRow["SalesUOM"]))
                        row["UOM"] = itemRow["SalesUOM"];
                    if (!row["UserUOM"].Equals(itemRow["SalesUOM"]))
                        row["UserUOM"] = itemRow["SalesUOM"];
                    if (!row["Rate"].Equals(itemRow["Rate"]))
                        row["Rate"] = myDecimalSetting.RoundQuantity(itemRow["Rate"]);
                    // New lines take the master SalesLocation. The comparison is against its
                    // string form, so a null location compares as an empty string.
                    if (!row["Location"].Equals(SalesLocation.ToString()))
                        row["Location"] = CYDETOR.Data.Convert.ToDBObject(SalesLocation);
                    if (row.Table.Columns.Contains("IsCalcBonusPoint") && !row["IsCalcBonusPoint"].Equals(itemRow["IsCalcBonusPoint"]))
                        row["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(itemRow["IsCalcBonusPoint"]));

                    // Tax type is updated from the item while the row is still in edit mode.
                    UpdateChangeItemDetailTaxType(itemCode, row);

                    // Same rule as the Qty branch of DetailColumnChanged: only lines for items
                    // without stock control get LocalTotalCost = Qty × item Cost.
                    if (row.Table.Columns.Contains("LocalTotalCost"))
                    {
                        if (!CYDETOR.Data.Convert.TextToBoolean(itemRow["StockControl"]))
                        {
                            row["LocalTotalCost"] = myDecimalSetting.RoundCost(CYDETOR.Data.Convert.ToDecimal(row["Qty"]) * CYDETOR.Data.Convert.ToDecimal(itemRow["Cost"]));
                        }
                    }

                    // For stock-controlled items, UnitCost is the most recent cost for this item,
                    // UOM, location and batch as of DocDate; other items use the item master Cost.
                    if (row.Table.Columns.Contains("UnitCost"))
                    {
                        if (CYDETOR.Data.Convert.TextToBoolean(itemRow["StockControl"]))
                        {
                            CYDETOR.TelroNex.Stock.UTDCostHelper utdHelper = CYDETOR.TelroNex.Stock.UTDCostHelper.Create(myDBSetting, itemCode, row["UOM"].ToString(), row["Location"].ToString(), row["BatchNo"], DocDate);
                            row["UnitCost"] = utdHelper.GetMostRecentlyCost().Cost;
                        }
                        else
                        {
                            row["UnitCost"] = itemRow["Cost"];
                        }
                    }
                    // Edits are committed before the serial number check, which reads DtlKey and
                    // SmallestQty from the row.
                    row.EndEdit();

                    // When the item uses serial numbers and the number already entered for this
                    // line differs from SmallestQty, the line's DtlKey is queued once, so a serial
                    // number entry form can be shown for it.
                    if (IsSerialNumberSupported())
                    {
                        if (InvoicingHelper.HasSerialNo(myDBSetting, itemCode))
                        {
                            if (GetSerialNumberCount(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])) != CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]))
                            {
                                long dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                                if (!myDtlKeyListForShowSerialNumberEntryForm.Contains(dtlKey))
                                {
                                    myDtlKeyListForShowSerialNumberEntryForm.Add(dtlKey);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Re-enabled in finally so that an exception while copying fields does not
                    // leave price book updates off for the rest of the session.
                    myEnableMultiDimensionalPriceBook = true;
                }
                // Runs only when the item was found, after the flag is back on, so the price book
                // gets one chance to set price and discount for the fully filled row.
                ApplyMultiDimensionalPriceBook(row);
            }
            else
            {
                // Unknown item: each item-derived field is cleared only if it holds a value, and
                // Rate is reset to 1, which keeps later quantity conversions neutral.
                if (!row.IsNull("Description"))
                    row["Description"] = DBNull.Value;
                if (!row.IsNull("FurtherDescription"))
                    row["FurtherDescription"] = DBNull.Value;
                if (!row.IsNull("UOM"))
                    row["UOM"] = DBNull.Value;
                if (!row.IsNull("UserUOM"))
                    row["UserUOM"] = DBNull.Value;
                if (!row.IsNull("Location"))
                    row["Location"] = DBNull.Value;
                if (!row["Rate"].Equals(1m))
                    row["Rate"] = 1m;
                UpdateChangeItemDetailTaxType(itemCode, row);
                if (row.Table.Columns.Contains("IsCalcBonusPoint") && !row.IsNull("IsCalcBonusPoint"))
                    row["IsCalcBonusPoint"] = DBNull.Value;
                if (row.Table.Columns.Contains("LocalTotalCost") && !row.IsNull("LocalTotalCost"))
                    row["LocalTotalCost"] = DBNull.Value;
                if (row.Table.Columns.Contains("UnitCost") && !row.IsNull("UnitCost"))
                    row["UnitCost"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Same field copying as ItemCodeChanged_Detail, for a package child row. It also sets
        /// UnitPrice from the item master, converted to the document currency when auto conversion
        /// is on. Price book re-pricing is not involved here, and serial number rows are queued in
        /// the package-specific list.
        /// </summary>
        public override void ItemCodeChanged_SubDetail(string itemCode, DataRow row)
        {
            DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, itemCode, true);
            if (itemRow != null)
            {
                //update unit price and convert to foreign currency price
                object price = itemRow["Price"];
                // Converts the local item price to the document currency by dividing by
                // CurrencyRate. For example, Price 100 at rate 4 gives 25. A null price stays
                // DBNull.
                if (myAutoConvertPriceBasedOnCurrencyRate)
                {
                    if (price != DBNull.Value)
                    {
                        // The converted price is kept apart from the cached item row.
                        price = CYDETOR.Data.Convert.ToDecimal(price) / (decimal)CurrencyRate;
                    }
                }

                row.BeginEdit();

                if (!row["Description"].Equals(itemRow["Description"]))
                    row["Description"] = itemRow["Description"];
                if (!row["FurtherDescription"].Equals(itemRow["FurtherDescription"]))
                {
                    if (itemRow["FurtherDescription"] != DBNull.Value)
                    {
                        row["FurtherDescription"] = Misc.Rtf.ToArialRichText(itemRow["FurtherDescription"].ToString());
                    }
                    else
                    {
                        row["FurtherDescription"] = DBNull.Value;
                    }
                }
                if (!row["UOM"].Equals(itemRow["SalesUOM"]))
                    row["UOM"] = itemRow["SalesUOM"];
                // The converted price is compared and stored without further rounding.
                if (!row["UnitPrice"].Equals(price))
                    row["UnitPrice"] = price;
                if (!row["UserUOM"].Equals(itemRow["SalesUOM"]))
                    row["UserUOM"] = itemRow["SalesUOM"];
                if (!row["Rate"].Equals(itemRow["Rate"]))
                    row["Rate"] = myDecimalSetting.RoundQuantity(itemRow["Rate"]);
                if (row.Table.Columns.Contains("IsCalcBonusPoint") && !row["IsCalcBonusPoint"].Equals(itemRow["IsCalcBonusPoint"]))
                    row["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(itemRow["IsCalcBonusPoint"]));

                UpdateChangeItemDetailTaxType(itemCode, row);

                row.EndEdit();

                // Package children use their own serial number queue, so detail and package
                // DtlKeys are kept apart.
                if (IsSerialNumberSupported())
                {
                    if (InvoicingHelper.HasSerialNo(myDBSetting, itemCode))
                    {
                        if (GetSerialNumberCount(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])) != CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]))
                        {
                            long dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                            if (!myPackageDtlKeyListForShowSerialNumberEntryForm.Contains(dtlKey))
                            {
                                myPackageDtlKeyListForShowSerialNumberEntryForm.Add(dtlKey);
                            }
                        }
                    }
                }
            }
            else
            {
                // Unknown item on a package child: the same clearing as for a detail row, with
                // Rate reset to 1.
                if (!row.IsNull("Description"))
                    row["Description"] = DBNull.Value;
                if (!row.IsNull("FurtherDescription"))
                    row["FurtherDescription"] = DBNull.Value;
                if (!row.IsNull("UOM"))
                    row["UOM"] = DBNull.Value;
                if (!row.IsNull("UserUOM"))
                    row["UserUOM"] = DBNull.Value;
                if (!row.IsNull("Location"))
                    row["Location"] = DBNull.Value;
                if (!row["Rate"].Equals(1m))
                    row["Rate"] = 1M;
                UpdateChangeItemDetailTaxType(itemCode, row);
                if (row.Table.Columns.Contains("IsCalcBonusPoint") && !row.IsNull("IsCalcBonusPoint"))
                    row["IsCalcBonusPoint"] = DBNull.Value;
                if (row.Table.Columns.Contains("LocalTotalCost") && !row.IsNull("LocalTotalCost"))
                    row["LocalTotalCost"] = DBNull.Value;
                if (row.Table.Columns.Contains("UnitCost") && !row.IsNull("UnitCost"))
                    row["UnitCost"] = DBNull.Value;
            }
        }
        #endregion

        #region UOMChanged
        /// <summary>
        /// Re-prices a detail row after its UOM changes. Transferred rows (FromDocType or
        /// FromDocDtlKey set) keep the price agreed on the source document and only scale it by the
        /// ratio of the new rate to the old rate. Other rows take the price and rate of the new UOM
        /// from the item's UOM row, and then go through ApplyAutoPrice with mustTrigger set.
        /// </summary>
        protected override void UOMChanged_Detail(DataRow row)
        {
            DataRow itemUOMRow = InvoicingHelper.GetItemUOMRow(myDBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());

            row.BeginEdit();

            if ((row.Table.Columns.Contains("FromDocType") && row["FromDocType"].ToString().Length > 0) ||
                (row.Table.Columns.Contains("FromDocDtlKey") && row["FromDocDtlKey"].ToString().Length > 0))
            {


                if (itemUOMRow != null)
                {
                    decimal rate = CYDETOR.Data.Convert.ToDecimal(itemUOMRow["Rate"]);

                    // A zero rate cannot be used to scale a price, so a transferred row then falls
                    // back to the UOM row's own price and Rate 1.
                    if
                    (
                        rate == 0
                    )
                    {
                        if (!row["UnitPrice"].Equals(itemUOMRow["Price"]))
                        {
                            decimal temp1 = myDecimalSetting.RoundSalesPrice(itemUOMRow["Price"]);
                            if (!row["UnitPrice"].Equals(temp1))
                                row["UnitPrice"] = temp1;
                        }

                        if (!row["Rate"].Equals(1m))
                            row["Rate"] = 1m;
                    }
                    else
                    {
                        decimal unitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
                        decimal previousRate = CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
                        // A stored Rate of 0 is treated as 1, so the division below cannot divide
                        // by zero.
                        if (previousRate == 0m)
                        {
                            previousRate = 1m;
                        }
                        // Converts the price to one smallest unit and then to the new UOM. For
                        // example, UnitPrice 10 at Rate 1 changed to a UOM with Rate 12 gives 10 /
                        // 1 × 12 = 120, rounded by the sales price rule.
                        decimal temp1 = myDecimalSetting.RoundSalesPrice((unitPrice / previousRate) * rate);

                        if (!row["UnitPrice"].Equals(temp1))
                        {
                            row["UnitPrice"] = temp1;
                        }

                        decimal temp2 = myDecimalSetting.RoundQuantity(itemUOMRow["Rate"]);
                        if (!row["Rate"].Equals(temp2))
                        {
                            row["Rate"] = temp2;
                        }
                    }
                }
                else if (!row["Rate"].Equals(1))
                {
                    row["Rate"] = 1;
                }
            }
            else
            {
                if (itemUOMRow != null)
                {
                    // The sales-price rounded value is compared again before assigning, so a price
                    // that is already equal after rounding raises no change event.
                    if (!row["UnitPrice"].Equals(itemUOMRow["Price"]))
                    {
                        decimal temp1 = myDecimalSetting.RoundSalesPrice(itemUOMRow["Price"]);
                        if (!row["UnitPrice"].Equals(temp1))
                            row["UnitPrice"] = temp1;
                    }

                    decimal temp2 = myDecimalSetting.RoundQuantity(itemUOMRow["Rate"]);
                    if (!row["Rate"].Equals(temp2))
                    {
                        row["Rate"] = temp2;
                    }
                }
                else if (!row["Rate"].Equals(1))
                {
                    row["Rate"] = 1;
                }

                // Non-transferred rows then get the debtor- and quantity-specific price.
                // mustTrigger true lets any auto price result overwrite the UOM master price just
                // set.
                ApplyAutoPrice(row, true);
            }

            // UserUOM follows UOM on both paths.
            if (!row["UserUOM"].Equals(row["UOM"]))
                row["UserUOM"] = row["UOM"];

            row.EndEdit();
        }

        /// <summary>
        /// Package child version of the UOM change: price and rate come from the UOM row, the price
        /// converted by CurrencyRate when auto conversion is on. It has no transfer branch and no
        /// auto price step.
        /// </summary>
        protected override void UOMChanged_SubDetail(DataRow row)
        {
            DataRow itemUOMRow = InvoicingHelper.GetItemUOMRow(myDBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());
            row.BeginEdit();
            if (itemUOMRow != null)
            {
                //update unit price and convert to foreign currency price
                if (myAutoConvertPriceBasedOnCurrencyRate)
                {
                    // When auto conversion is on, the UOM row's Price is divided by CurrencyRate
                    // in place, and the comparison and rounding below use that value.
                    if (itemUOMRow["Price"] != DBNull.Value)
                    {
                        itemUOMRow["Price"] = CYDETOR.Data.Convert.ToDecimal(itemUOMRow["Price"]) / (decimal)CurrencyRate;
                    }
                }

                if (!row["UnitPrice"].Equals(itemUOMRow["Price"]))
                {
                    decimal temp1 = myDecimalSetting.RoundSalesPrice(itemUOMRow["Price"]);
                    if (!row["UnitPrice"].Equals(temp1))
                        row["UnitPrice"] = temp1;
                }

                decimal temp2 = myDecimalSetting.RoundQuantity(itemUOMRow["Rate"]);
                if (!row["Rate"].Equals(temp2))
                {
                    row["Rate"] = temp2;
                }
            }
            else if (!row["Rate"].Equals(1m))
            {
                row["Rate"] = 1m;
            }

            if (!row["UserUOM"].Equals(row["UOM"]))
                row["UserUOM"] = row["UOM"];

            row.EndEdit();
        }
        #endregion

        #region ApplyAutoPrice
        /// <summary>
        /// Sets a line's price and discount from the auto price rules. Only live rows of DtlType N
        /// that did not come from a full or partial transfer are touched, so transferred lines keep
        /// their source prices. mustTrigger forces the result to be applied whatever its PriceType.
        /// Without it, only a Pricing-type result is applied, and an ItemMasterDetail-type result
        /// only refreshes the discount from the master account.
        /// </summary>
        protected override void ApplyAutoPrice(DataRow row, bool mustTrigger)
        {
            if (row.RowState == DataRowState.Deleted)
                return;

            if (EnableAutoPrice && row["DtlType"].ToString() == "N")
            {
                if (!row.Table.Columns.Contains("FullTransferOption") || row["FullTransferOption"] == DBNull.Value)
                {
                    if ((!row.Table.Columns.Contains("FromDocDtlKey") || row["FromDocDtlKey"] == DBNull.Value))
                    {
                        bool usePrice2 = false;
                        // For DocType CS the UsePrice2InCashSale registry setting switches the
                        // lookup to the item's second price.
                        if (myDocType == "CS")
                        {
                            if (myDBReg.GetBoolean(new UsePrice2InCashSale()))
                            {
                                usePrice2 = true;
                            }
                        }
                        // The lookup gets debtor, item, UOM, quantity, currency code and currency
                        // rate, so the price it returns is already in the document currency.
                        UnitPriceInfo info = myCommonCommand.StockPrice.GetSalesUnitPriceInfo((string)DebtorCode, row["ItemCode"].ToString(), row["UOM"].ToString(), CYDETOR.Data.Convert.ToDecimal(row["Qty"]), (string)CurrencyCode, (decimal)CurrencyRate, usePrice2);
                        if (mustTrigger || info.PriceType == UnitPriceInfo.UnitPriceType.Pricing)
                        {
                            // Item-master based prices carry no debtor discount of their own, so
                            // the debtor's default discount is put in its place.
                            if (info.PriceType == UnitPriceInfo.UnitPriceType.ItemMasterDetail)
                            {
                                info.Discount = myMasterAccountDiscount;
                            }
                            // Price and discount are each written only when they differ, so
                            // unchanged values raise no column events.
                            if (info.UnitPrice != CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]))
                            {
                                row["UnitPrice"] = CYDETOR.Data.Convert.ToDBObject(info.UnitPrice);
                            }
                            if (info.Discount != row["Discount"].ToString())
                            {
                                row["Discount"] = CYDETOR.Data.Convert.ToDBObject(info.Discount);
                            }
                        }
                        else if (info.PriceType == UnitPriceInfo.UnitPriceType.ItemMasterDetail)
                        {
                            // Without mustTrigger, an item-master price leaves UnitPrice alone and
                            // only applies the master discount, and only when one exists and
                            // differs from the row's.
                            if (myMasterAccountDiscount.HasValue && myMasterAccountDiscount != row["Discount"].ToString())
                            {
                                row["Discount"] = CYDETOR.Data.Convert.ToDBObject(myMasterAccountDiscount);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region UseReplacementItemCode
        /// <summary>
        /// Returns true only when this row's item was swapped for a replacement. Transferred rows
        /// and rows with enough stock at their location and batch return false, and so do items
        /// with no replacements. Otherwise the user is asked to confirm and then picks a
        /// replacement in a dialog. The chosen item's code and UOM go onto the row, its batch is
        /// cleared, and the previous unit price is kept unless the dialog's ChangeUnitPrice option
        /// is set.
        /// </summary>
        public bool UseReplacementItemCode(DataRow row)
        {
            if ((row.Table.Columns.Contains("FromDocType") && row["FromDocType"].ToString().Length > 0) || (row.Table.Columns.Contains("FromDocDtlKey") && row["FromDocDtlkey"].ToString().Length > 0))
            {
                return false;
            }

            string itemCode = row["ItemCode"].ToString();
            string batchNo;
            if (row.Table.Columns.Contains("BatchNo"))
            {
                batchNo = row["BatchNo"].ToString();
            }
            else
            {
                batchNo = "";
            }
            string location = row["Location"].ToString();
            // Stock sufficiency is checked in the smallest unit, so it does not depend on the
            // row's UOM.
            decimal qty = CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]);

            if (ItemReplacementHelper.CheckIsEnoughStock(itemCode, location, batchNo, qty, myDBSetting))
            {
                return false;
            }

            DataTable dt = ItemReplacementHelper.GetItemReplacement(itemCode, myDBSetting);
            if (dt.Rows.Count == 0)
            {
                return false;
            }

            if (GetUserConfirmation(Localizer.GetString(SalesCommonStringId.ConfirmMessage_NotEnoughStock, itemCode), false))
            {
                using (FormReplacementItem frm = new FormReplacementItem(myDBSetting, itemCode, dt))
                {
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, frm.SelectedItemCode);
                        if (itemRow != null)
                        {
                            // Captured before ItemCode and UOM are replaced, so the old price can
                            // be put back afterwards.
                            object unitPrice = row["UnitPrice"];

                            row["ItemCode"] = itemRow["ItemCode"];
                            row["UOM"] = itemRow["UOM"];
                            if (row.Table.Columns.Contains("BatchNo"))
                            {
                                row["BatchNo"] = DBNull.Value;
                            }

                            if (!frm.ChangeUnitPrice)
                                row["UnitPrice"] = unitPrice;
                        }
                        // Any OK result from the dialog reports true, which tells
                        // DetailColumnChanged to reload the inquiry control.
                        return true;
                    }
                }
            }

            return false;
        } 
        #endregion

        #region CheckCreditControl
        /// <summary>
        /// Amount already paid with the document, subtracted from its credit exposure before the
        /// limits are checked. The base returns 0; subclasses override it.
        /// </summary>
        protected virtual decimal GetCreditControlPaymentAmount()
        {
            return 0m;
        }

        /// <summary>
        /// Run while saving. It returns early for cancelled documents, when credit control is
        /// disabled, and when there is no debtor. Otherwise it works out how much this save changes
        /// the debtor's exposure, lets CreditControl evaluate it, and throws when a suspended
        /// account is not allowed or a limit is violated without approval from the matching event.
        /// Suspension is checked instead of the limits, not as well as them.
        /// </summary>
        protected void CheckCreditControl()
        {
            if (Cancelled || IsCreditControlDisabled())
                return;

            if (!DebtorCode.HasValue)
                return;

            decimal diffInNetTotal;
            decimal transferredSOAmt;
            decimal transferredDOAmt;
            CalcDiffForCreditControl(out diffInNetTotal, out transferredSOAmt, out transferredDOAmt);

            // Example: a new document with lines totalling 500 and a payment of 200 from the
            // override adds 300 to the debtor's exposure.
            diffInNetTotal -= GetCreditControlPaymentAmount();

            string docNo;
            // While DocNo still holds the literal "<<New>>", the number the document would get
            // from its format and DocDate is computed, so CreditControl receives a real document
            // number.
            if ((string)DocNo == "<<New>>")
            {
                docNo = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).GetDocumentNo(myDocType, DocNoFormatName, DocDate);
            }
            else
            {
                docNo = (string)DocNo;
            }

            // Both the difference and the full NetTotal are passed, together with the SO and DO
            // amounts taken over by transfer and the current Action.
            myCreditControl.Calculate(docNo, DocDate, DebtorCode, myDocType, diffInNetTotal, NetTotal, transferredSOAmt, transferredDOAmt, Action);

            if (myCreditControl.IsAccountSuspended)
            {
                if (!myIsAllowSuspendedAcc)
                    throw new SuspendAccNotAllowToSaveException(myCreditControl.SuspendedReason);
            }
            else
            {
                // Both limits are checked one after the other, so a handler may be asked twice and
                // either refusal aborts the save.
                if (myCreditControl.GetCreditLimitStatus() != CreditControl.CreditLimitStatus.Accept)
                {
                    if (ViolateCreditLimitEvent != null)
                    {
                        if (!ViolateCreditLimitEvent(myCreditControl, this))
                            throw new ViolateCreditLimitNotAllowToSaveException();
                    }
                    else
                    {
                        throw new ViolateCreditLimitNotAllowToSaveException();
                    }
                }

                if (myCreditControl.GetOverdueLimitStatus() != CreditControl.OverdueLimitStatus.Accept)
                {
                    if (ViolateOverdueLimitEvent != null)
                    {
                        if (!ViolateOverdueLimitEvent(myCreditControl, this))
                            throw new ViolateOverdueLimitNotAllowToSaveException();
                    }
                    else
                    {
                        throw new ViolateOverdueLimitNotAllowToSaveException();
                    }
                }
            }
        }

        /// <summary>
        /// Works out how much this save changes the debtor's exposure, compared with what is
        /// already stored. New lines, and every line when the Cancelled flag or DebtorCode changed,
        /// count in full. Modified lines count only the change in SubTotal, and footers and ExTax
        /// follow the same current-minus-original rule. It also totals, by SO and DO source, the
        /// amount this document takes over from transferred documents, including each source's
        /// footers and ExTax once.
        /// </summary>
        private void CalcDiffForCreditControl(out decimal diffInNetTotal, out decimal transferredSOAmt, out decimal transferredDOAmt)
        {
            DataRow row = MasterRow;
            bool isModified = row.RowState == DataRowState.Modified;
            // When the Cancelled flag or the debtor changed, the original amounts belong to
            // another state or account, so nothing original is subtracted anywhere below.
            bool isDebtorCancelledChanged = isModified && !row["Cancelled"].Equals(row["Cancelled", DataRowVersion.Original]);
            bool isDebtorCodeChanged = isModified && !row["DebtorCode"].Equals(row["DebtorCode", DataRowVersion.Original]);
            diffInNetTotal = 0;
            transferredSOAmt = 0;
            transferredDOAmt = 0;

            // Temporary table keyed on (FromDocType, FromDocKey), so each source document's footer
            // and ExTax total is added only once, however many lines came from it.
            DataTable dt = new DataTable();
            dt.Columns.Add("FromDocType", typeof(string));
            dt.Columns.Add("FromDocKey", typeof(long));
            dt.PrimaryKey = new DataColumn[] { dt.Columns["FromDocType"], dt.Columns["FromDocKey"] };

            // Lines of DtlType S are left out, and this Select overload returns only current rows,
            // so deleted lines do not enter the difference.
            foreach (DataRow detailRow in DataTableDetail.Select("DtlType <> 'S'", "Seq"))
            {
                if (isDebtorCancelledChanged || isDebtorCodeChanged || (detailRow.RowState == DataRowState.Added))
                {
                    diffInNetTotal += CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotal"]);
                }
                else if (detailRow.RowState == DataRowState.Modified)
                {
                    // Example: a saved line whose SubTotal went from 80 to 100 adds 20; an
                    // unchanged line adds nothing.
                    diffInNetTotal += CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotal", DataRowVersion.Current]) - CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotal", DataRowVersion.Original]);
                }

                if (detailRow.RowState == DataRowState.Added)
                {
                    if (DataTableDetail.Columns.Contains("FromDocType"))
                    {
                        string fromDocType = detailRow["FromDocType"].ToString();
                        string transferOption = detailRow["FullTransferOption"].ToString();
                        // Transfer option "3" is handled after the source list is parsed. For "1"
                        // and "2" the line's SubTotal counts as taken over; any other value,
                        // including an empty one, counts SubTotalExTax plus Tax.
                        if (transferOption != "3")
                        {
                            if ((transferOption == "1") || (transferOption == "2"))
                            {
                                if (fromDocType == "SO")
                                {
                                    transferredSOAmt += CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotal"]);
                                }
                                else if (fromDocType == "DO")
                                {
                                    transferredDOAmt += CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotal"]);
                                }
                            }
                            else
                            {
                                if (fromDocType == "SO")
                                {
                                    transferredSOAmt += CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotalExTax"]) + CYDETOR.Data.Convert.ToDecimal(detailRow["Tax"]);
                                }
                                else if (fromDocType == "DO")
                                {
                                    transferredDOAmt += CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotalExTax"]) + CYDETOR.Data.Convert.ToDecimal(detailRow["Tax"]);
                                }
                            }
                        }

                        // Detail-option lines record their source document through the source
                        // DtlKey, so its footer and ExTax total can be added later.
                        if (transferOption == "1" && detailRow["FromDocDtlKey"] != DBNull.Value)
                        {
                            if (fromDocType == "SO" || fromDocType == "DO")
                            {
                                object fromDocKey = myDBSetting.ExecuteScalar(string.Format("SELECT DocKey FROM {0}DTL WHERE DtlKey=?", fromDocType), CYDETOR.Data.Convert.ToInt64(detailRow["FromDocDtlKey"]));
                                if (fromDocKey != null)
                                {
                                    long docKey = CYDETOR.Data.Convert.ToInt64(fromDocKey);
                                    if (dt.Rows.Find(new object[] { fromDocType, docKey }) == null)
                                    {
                                        dt.Rows.Add(new object[] { fromDocType, docKey });
                                    }
                                }
                            }
                        }
                        else if (transferOption == "2" || transferOption == "3")
                        {
                            // FullTransferFromDocList holds comma-separated entries made of the
                            // two-letter type followed by the DocKey. For example, "SO12,DO40"
                            // adds (SO,12) and (DO,40). Entries of two characters or fewer, or
                            // with a key that does not parse, are ignored.
                            string[] arr = detailRow["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                            string fType = "";
                            foreach (string obj in arr)
                            {
                                if (obj.Length > 2)
                                {
                                    fType = obj.Substring(0, 2);
                                    long key;
                                    if (long.TryParse(obj.Substring(2), out key))
                                    {
                                        if (fType == "SO" || fType == "DO")
                                        {
                                            if (dt.Rows.Find(new object[] { fType, key }) == null)
                                            {
                                                dt.Rows.Add(new object[] { fType, key });
                                            }
                                        }
                                    }
                                }
                            }

                            // A summary line for several documents is credited as a whole to the
                            // type of the last entry parsed from its list.
                            if (transferOption == "3")
                            {
                                if (fType == "SO")
                                {
                                    transferredSOAmt += CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotal"]);
                                }
                                else if (fType == "DO")
                                {
                                    transferredDOAmt += CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotal"]);
                                }
                            }
                        }
                    }
                }
            }

            // For each distinct source document, its three footer amounts plus ExTax are added to
            // the amount taken over for its type; a null result adds nothing.
            foreach (DataRow transferRow in dt.Rows)
            {
                object footerTotal =
                    myDBSetting.ExecuteScalar(
                    string.Format("SELECT SUM(Footer1Amt+Footer2Amt+Footer3Amt+ExTax) FROM {0} WHERE DocKey =?", transferRow["FromDocType"].ToString()),
                    transferRow["FromDocKey"].ToString());
                if (footerTotal != null)
                {
                    if(transferRow["FromDocType"].ToString()=="SO")
                    {
                        transferredSOAmt += CYDETOR.Data.Convert.ToDecimal(footerTotal);
                    }else if(transferRow["FromDocType"].ToString()=="DO")
                    {
                        transferredDOAmt += CYDETOR.Data.Convert.ToDecimal(footerTotal);
                    }
                }
            }

            // A footer counts only when it is enabled and added to the net total. For example,
            // Footer1Amt changed from 10 to 15 adds 5, while on a new document the full 15 counts.
            if (row.RowState != DataRowState.Unchanged)
            {
                if (myCommonCommand.Footer.SalesFooter1.Enable && myCommonCommand.Footer.SalesFooter1.AddToNetTotal)
                {
                    diffInNetTotal += CYDETOR.Data.Convert.ToDecimal(row["Footer1Amt"]);

                    if (row.RowState == DataRowState.Modified && !isDebtorCancelledChanged && !isDebtorCodeChanged)
                    {
                        diffInNetTotal -= CYDETOR.Data.Convert.ToDecimal(row["Footer1Amt", DataRowVersion.Original]);
                    }
                }
                if (myCommonCommand.Footer.SalesFooter2.Enable && myCommonCommand.Footer.SalesFooter2.AddToNetTotal)
                {
                    diffInNetTotal += CYDETOR.Data.Convert.ToDecimal(row["Footer2Amt"]);

                    if (row.RowState == DataRowState.Modified && !isDebtorCancelledChanged && !isDebtorCodeChanged)
                    {
                        diffInNetTotal -= CYDETOR.Data.Convert.ToDecimal(row["Footer2Amt", DataRowVersion.Original]);
                    }
                }
                if (myCommonCommand.Footer.SalesFooter3.Enable && myCommonCommand.Footer.SalesFooter3.AddToNetTotal)
                {
                    diffInNetTotal += CYDETOR.Data.Convert.ToDecimal(row["Footer3Amt"]);

                    if (row.RowState == DataRowState.Modified && !isDebtorCancelledChanged && !isDebtorCodeChanged)
                    {
                        diffInNetTotal -= CYDETOR.Data.Convert.ToDecimal(row["Footer3Amt", DataRowVersion.Original]);
                    }
                }
            }
            // ExTax counts current minus original. An unchanged master row therefore adds 0, and a
            // new one adds its full ExTax.
            diffInNetTotal += CYDETOR.Data.Convert.ToDecimal(row["ExTax"]);
            if (row.RowState == DataRowState.Modified || row.RowState == DataRowState.Unchanged)
            {
                if (!isDebtorCancelledChanged && !isDebtorCodeChanged)
                {
                    diffInNetTotal -= CYDETOR.Data.Convert.ToDecimal(row["ExTax", DataRowVersion.Original]);
                }
            }
        }
        #endregion

        #region ApplyMultiDimensionalPriceBook
        /// <summary>
        /// Default entry used by master column changes; it stays subject to the module licence
        /// check.
        /// </summary>
        private void UpdateAllDetailFromMultiDimensionalPriceBook()
        {
            UpdateAllDetailFromMultiDimensionalPriceBook(false);
        }


        /// <summary>
        /// Re-prices every normal, non-package line after a master field changed. With
        /// updateAutoPrice true the licence check is skipped, because auto price can apply even
        /// without the price book module. UpdateItemPriceOption 0 turns it off. 1 uses auto price
        /// only, 2 the price book only, and any other value tries the price book and falls back to
        /// auto price. UpdateItemPriceConfirmationOption 0 asks first through ConfirmPriceBookRule,
        /// 1 proceeds silently, and any other value does nothing.
        /// </summary>
        private void UpdateAllDetailFromMultiDimensionalPriceBook(bool updateAutoPrice)
        {
            if ((!updateAutoPrice && !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiDimensionalPriceBook.Enable) || !myEnableUpdateAllDetailFromMultiDimensionalPriceBook) return;

            // Nothing to re-price and nothing to confirm on a document without lines.
            if (DetailCount == 0)
                return;

            int promptForConfirmation = myDBReg.GetInt32(new UpdateItemPriceConfirmationOption());
            int updateItemPriceOption = myDBReg.GetInt32(new UpdateItemPriceOption());
            if (updateItemPriceOption == 0)
            {
                return;
            }

            if ((promptForConfirmation == 0 && ConfirmPriceBookRule())
                || (promptForConfirmation == 1))
            {
                // Grid refresh, undo recording and net total calculation are held for the whole
                // loop and resumed in finally. Totals are then calculated once, not once per line.
                SuspendGridUpdateAndUndo(true);
                DisableCalcNetTotal();

                try
                {
                    foreach (DataRow row in GetValidDetailRows())
                    {
                        // Only DtlType N lines are re-priced; other line types keep their values.
                        if (row["DtlType"].ToString() != "N")
                            continue;

                        if (row["PackageDocKey"].ToString().Trim().Length == 0)
                        {
                            if (updateItemPriceOption == 1)
                            {
                                ApplyAutoPrice(row, true);
                            }
                            else if (updateItemPriceOption == 2)
                            {
                                ApplyMultiDimensionalPriceBook(row);
                            }
                            else
                            {
                                if (!ApplyMultiDimensionalPriceBook(row))
                                {
                                    ApplyAutoPrice(row, true);
                                }
                            }
                        }
                        else
                        {
                            // Package lines are not re-priced as a whole. When auto conversion is
                            // on, each child's price is reloaded from the package definition and
                            // divided by CurrencyRate. For example, 50 at rate 2 gives 25.
                            if (myAutoConvertPriceBasedOnCurrencyRate)
                            {
                                long parentDtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                                DisableCalcItemPackageMasterUnitPrice();
                                try
                                {
                                    foreach (DataRow packageDetailrow in GetValidPackageDetailRows(parentDtlKey))
                                    {
                                        object unitPrice =
                                            myDBSetting.ExecuteScalar(
                                            "SELECT UnitPrice FROM PackageDTL WHERE DocKey = ? AND ItemCode = ?",
                                            row["PackageDocKey"].ToString(),
                                            packageDetailrow["ItemCode"].ToString());
                                        // Children whose price is null are left as they are.
                                        if (packageDetailrow["UnitPrice"] != DBNull.Value)
                                        {
                                            packageDetailrow["UnitPrice"] = CYDETOR.Data.Convert.ToDecimal(unitPrice) / (decimal)CurrencyRate;
                                        }
                                    }
                                }
                                finally
                                {
                                    // Paired with the Disable call above, so it runs even when
                                    // reloading a child price throws.
                                    EnableCalcItemPackageMasterUnitPrice(parentDtlKey);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    EnableCalcNetTotal();
                    ResumeGridUpdateAndUndo(true);
                }
            }
        }


        /// <summary>
        /// Temporarily cleared by ItemCodeChanged_Detail while it copies item fields. When false,
        /// ApplyMultiDimensionalPriceBook returns false without looking anything up.
        /// </summary>
        private bool myEnableMultiDimensionalPriceBook = true;
        public bool EnableMultiDimensionalPriceBook
        {
            get
            {
                return myEnableMultiDimensionalPriceBook;
            }
            set
            {
                myEnableMultiDimensionalPriceBook = value;
            }
        }
        /// <summary>
        /// Returns true when a price book rule matched this row, after writing the rule's price and
        /// discount. It returns false, leaving the row untouched, when auto price or this feature
        /// is off, the module is not licensed, the line is not of DtlType N or P, or the row came
        /// from a transfer. UpdateAllDetailFromMultiDimensionalPriceBook uses the false result to
        /// fall back to auto price.
        /// </summary>
        protected bool ApplyMultiDimensionalPriceBook(DataRow row)
        {
            if (!EnableAutoPrice || !EnableMultiDimensionalPriceBook || !ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiDimensionalPriceBook.Enable)
                return false;

            string dtlType = row["DtlType"].ToString();
            if (dtlType != "N" && dtlType != "P")
            {
                return false;
            }

            if ((row.Table.Columns.Contains("FromDocType") && row["FromDocType"].ToString().Length > 0) || (row.Table.Columns.Contains("FromDocDtlKey") && row["FromDocDtlKey"].ToString().Length > 0))
            {
                return false;
            }

            PriceBookRuleArgs args = null;

            // The rule key combines the master's date, debtor, term and agent with the row's item,
            // UOM, location, project, department and quantity.
            if (row != null)
                args = PriceBookRuleHelper.GeneratePriceBookRuleArgs(
                    DocDate,
                    DebtorCode,
                    DisplayTerm,
                    Agent,
                    row["ItemCode"].ToString(),
                    row["UOM"].ToString(),
                    row["Location"].ToString(),
                    row["ProjNo"].ToString(),
                    row["DeptNo"].ToString(),
                    CYDETOR.Data.Convert.ToDecimal(row["Qty"]),
                    myDBSetting);
            else
                args = PriceBookRuleHelper.GeneratePriceBookRuleArgs(
                    DocDate,
                    DebtorCode,
                    DisplayTerm,
                    Agent,
                    "",
                    "",
                    "",
                    "",
                    "",
                    0,
                    myDBSetting);

            if (myPriceBookRule.GetPriceBookRule(args))
            {
                bool hasUnitPrice = args.UnitPrice != null && args.UnitPrice != DBNull.Value;
                bool hasDiscount = args.Discount != null && args.Discount != DBNull.Value;

                // When a rule supplies only one of price and discount, auto price fills both first
                // and the rule's value then overwrites its part. For example, a rule with only
                // discount "5%" keeps the auto price but replaces the discount with 5%.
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
        #endregion

        #region RoundPrice
        /// <summary>
        /// Sales documents round prices with the sales price rule, which base document code uses
        /// through this override.
        /// </summary>
        protected override decimal RoundPrice(decimal price)
        {
            return myDecimalSetting.RoundSalesPrice(price);
        } 
        #endregion

        #region CreateInvoicingPackageDetailRecord
        /// <summary>
        /// Package child rows on sales documents are wrapped as SalesItemPackageDetailRecord
        /// objects.
        /// </summary>
        protected override InvoicingPackageDetailRecord CreateInvoicingPackageDetailRecord(System.Data.DataRow row)
        {
            return new SalesItemPackageDetailRecord(myDBSetting, row);
        }
        #endregion

        #region SetCurrencyRate
        /// <summary>
        /// Sets CurrencyRate and ToTaxCurrencyRate on the master row for CurrencyCode as of
        /// DocDate. Dates before the cutoff compared in the code return without setting anything.
        /// When the tax base currency code is "MYR", bank sell rates are used, otherwise bank buy
        /// rates. When there is no tax base currency, or it is the local currency, the tax rate
        /// equals the document rate; otherwise a cross rate from the document currency to the tax
        /// base currency is looked up.
        /// </summary>
        protected override void SetCurrencyRate()
        {
            DateTime docDate = DocDate;
            if (docDate.CompareTo(new DateTime(1753, 1, 1)) < 0)
                return;

            CYDETOR.TelroNex.Common.Currency cur = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting);
            decimal rate = (myCommonCommand.TaxBaseCurrencyCode == "MYR" ? cur.GetBankSellRate(CurrencyCode, docDate) : cur.GetBankBuyRate(CurrencyCode, docDate));

            MasterRow["CurrencyRate"] = rate;
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                MasterRow["ToTaxCurrencyRate"] = rate;
            }
            else
            {
                MasterRow["ToTaxCurrencyRate"] = (myCommonCommand.TaxBaseCurrencyCode == "MYR" ? cur.GetBankSellCurrencyToCurrency(CurrencyCode, myCommonCommand.TaxBaseCurrencyCode, docDate) : cur.GetBankBuyCurrencyToCurrency(CurrencyCode, myCommonCommand.TaxBaseCurrencyCode, docDate));
            }
            // Commits the master row edit started by the rate assignments.
            MasterRow.EndEdit();
        }
        #endregion

        #region UpdateDetailAccountNo
        /// <summary>
        /// Fills a detail row's AccNo, for DocTypes IV, DN and DO only. Rows of DtlType D and V
        /// prefer a sales discount account over the sales account. The order of sources is the
        /// debtor's posting account group, otherwise the item's item group, and if that still
        /// leaves AccNo null, the default codes from SalesCommonCommand. An empty default ends up
        /// as DBNull.
        /// </summary>
        protected override void UpdateDetailAccountNo(System.Data.DataRow row)
        {
            if (myDocType == "IV" || myDocType == "DN" || myDocType == "DO")
            {
                string dtlType = row["DtlType"].ToString();
                if (myPostingAccountGroupEntity != null)
                {
                    // With an account group, D and V rows take SalesDiscountCode when it is set
                    // and SalesCode otherwise; other rows take SalesCode.
                    if (dtlType == "D" || dtlType == "V")
                    {
                        if (myPostingAccountGroupEntity.SalesDiscountCode != DBNull.Value)
                        {
                            row["AccNo"] = myPostingAccountGroupEntity.SalesDiscountCode;
                        }
                        else
                        {
                            row["AccNo"] = myPostingAccountGroupEntity.SalesCode;
                        }
                    }
                    else
                    {
                        row["AccNo"] = myPostingAccountGroupEntity.SalesCode;
                    }
                }
                else
                {
                    string sql;

                    if (dtlType == "D" || dtlType == "V")
                    {
                        // COALESCE makes the query fall back from the item group's discount
                        // account to its sales account, matching the account group rule above.
                        sql = "SELECT COALESCE(A.SalesDiscountCode, A.SalesCode) FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?";
                    }
                    else
                    {
                        sql = "SELECT A.SalesCode FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?";
                    }

                    object accNo = myDBSetting.ExecuteScalar(sql, row["ItemCode"].ToString());
                    // A missing item or item group, or a null account, all end up as DBNull, which
                    // sends the row on to the defaults below.
                    if (accNo == null || accNo == DBNull.Value)
                    {
                        row["AccNo"] = DBNull.Value;
                    }
                    else
                    {
                        row["AccNo"] = accNo.ToString();
                    }
                }

                // Checked again after both sources, so even an account group whose SalesCode is
                // null falls back to the defaults.
                if (row["AccNo"] == DBNull.Value)
                {
                    if (dtlType == "D" || dtlType == "V")
                    {
                        string accNo = mySalesCommonCommand.GetDefaultSalesDiscountCode().ToString();
                        if (accNo.Length > 0)
                        {
                            row["AccNo"] = accNo;
                        }
                        else
                        {
                            row["AccNo"] = mySalesCommonCommand.GetDefaultSalesCode();
                        }
                    }
                    else
                    {
                        row["AccNo"] = mySalesCommonCommand.GetDefaultSalesCode();
                    }
                    // Empty text from a default is stored as DBNull, so no blank account number is
                    // saved.
                    if (row["AccNo"].ToString().Length == 0)
                    {
                        row["AccNo"] = DBNull.Value;
                    }
                }
                // Commits any edit started by the AccNo assignments.
                row.EndEdit();
            }
        }
        #endregion

        #region ApplyBranch
        /// <summary>
        /// Copies the selected branch's delivery address, name, phone, fax, contact and agent onto
        /// the master row. Phone falls back from Phone1 to Phone2, and fax from Fax1 to Fax2; when
        /// both are blank the master keeps its existing value. The agent is only replaced when the
        /// branch has one. When no branch matches, only BranchName is cleared and the delivery
        /// fields keep whatever they held.
        /// </summary>
        protected override void ApplyBranch(System.Data.DataRow masterRow)
        {
            string debtorCode = masterRow["DebtorCode"].ToString();
            string branchCode = masterRow["BranchCode"].ToString();

            DataRow branchRow = myDBSetting.GetFirstDataRow(
                "SELECT BranchName, Address1, Address2, Address3, Address4, Contact, Phone1, Phone2, Fax1, Fax2, SalesAgent " +
                "FROM Branch WHERE AccNo = ? AND BranchCode = ?",
                debtorCode, branchCode);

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

                if (branchRow["SalesAgent"] != DBNull.Value)
                {
                    masterRow["SalesAgent"] = branchRow["SalesAgent"];
                }
            }
            else
            {
                if (masterRow.Table.Columns.Contains("BranchName"))
                {
                    masterRow["BranchName"] = DBNull.Value;
                }
            }

            masterRow.EndEdit();
        }
        #endregion

        #region MasterAccountNoChanged
        /// <summary>
        /// Reloads everything that depends on the debtor after it changes: names, addresses, term,
        /// agent, tax settings, rounding, currency, note, member number, discounts, footer
        /// parameters, posting accounts, tax types and bonus points. Line-wide re-pricing is
        /// suspended during all of this and run once in finally with updateAutoPrice true. An
        /// unknown debtor leaves the master row untouched.
        /// </summary>
        protected override void MasterAccountNoChanged(string masterAccountNo)
        {
            DataRow masterRow = MasterRow;
            DataRow debtorRow = InvoicingHelper.GetDebtorRow(myDBSetting, masterAccountNo);

            if (debtorRow != null)
            {
                myEnableUpdateAllDetailFromMultiDimensionalPriceBook = false;
                try
                {
                    masterRow.BeginEdit();
                    // Source and target column lists are paired by position, so CompanyName goes
                    // to DebtorName, Address1 to InvAddr1, and so on through ExpiryDate to
                    // SalesExemptionExpiryDate.
                    CYDETOR.Misc.DataRowHelper.CopyDataRow(debtorRow, masterRow,
                        "CompanyName;Address1;Address2;Address3;Address4;Attention;ExemptNo;ExpiryDate",
                        "DebtorName;InvAddr1;InvAddr2;InvAddr3;InvAddr4;DeliverContact;SalesExemptionNo;SalesExemptionExpiryDate");

                    // SalesAgent is copied from the debtor only when that agent exists and is
                    // active; otherwise the document keeps its current agent. The other listed
                    // fields are copied either way.
                    if ((int)myDBSetting.ExecuteScalar("Select Count(*) From SalesAgent Where SalesAgent = ? AND IsActive = 'T'", debtorRow["SalesAgent"]) > 0)
                    {
                        CYDETOR.Misc.DataRowHelper.CopyDataRow(debtorRow, masterRow, "DeliverAddr1;DeliverAddr2;DeliverAddr3;DeliverAddr4;Attention;Phone1;Fax1;SalesAgent;DisplayTerm;CalcDiscountOnUnitPrice");
                    }
                    else
                    {
                        CYDETOR.Misc.DataRowHelper.CopyDataRow(debtorRow, masterRow, "DeliverAddr1;DeliverAddr2;DeliverAddr3;DeliverAddr4;Attention;Phone1;Fax1;DisplayTerm;CalcDiscountOnUnitPrice");
                    }

                    // InclusiveTax follows the debtor only when tax types are in use, running them
                    // is allowed, and the InclusiveSalesGST registry setting is off.
                    if (myCommonCommand.UseTaxType)
                    {
                        if (IsAllowRunTaxType)
                        {
                            if (!myDBReg.GetBoolean(new InclusiveSalesGST()))
                            {
                                masterRow["InclusiveTax"] = debtorRow["InclusiveTax"];
                            }
                        }
                    }

                    masterRow["RoundingMethod"] = GetDebtorRoundingMethod(masterAccountNo);

                    masterRow["CurrencyCode"] = debtorRow["CurrencyCode"];
                    // A branch belongs to the previous debtor, so it is cleared.
                    if (!masterRow.IsNull("BranchCode"))
                        masterRow["BranchCode"] = DBNull.Value;

                    // The debtor's note is copied as rich text only when that option is set; a
                    // null debtor note clears the document's note.
                    if (mySalesCommonCommand.IsCopyDebtorNoteToDocumentNote)
                    {
                        if (!masterRow["Note"].Equals(debtorRow["Note"]))
                        {
                            if (debtorRow["Note"] != DBNull.Value)
                            {
                                masterRow["Note"] = Misc.Rtf.ToArialRichText(debtorRow["Note"].ToString());
                            }
                            else
                            {
                                masterRow["Note"] = DBNull.Value;
                            }
                        }
                    }

                    // The cached master tax type is refreshed only when tax must be calculated,
                    // before UpdateAllDetailTaxType uses it.
                    if (CheckMustCalculateTax())
                    {
                        myMasterAccountTaxType = CYDETOR.Data.Convert.ToDBString(debtorRow["TaxType"]);
                    }

                    if ((masterRow.Table.Columns.Contains("MemberNo")))
                    {
                        // A debtor with bonus points gets its default member number and turns
                        // bonus points on. A debtor without one clears MemberNo; only a debtor
                        // whose HasBonusPoint is false also turns them off.
                        if (CYDETOR.Data.Convert.TextToBoolean(debtorRow["HasBonusPoint"]))
                        {
                            DataRow bonusPointRow = InvoicingHelper.GetDefaultBonusPointAccNo(myDBSetting, masterAccountNo);
                            if (bonusPointRow != null)
                            {
                                if (!masterRow["MemberNo"].Equals(bonusPointRow["MemberNo"]))
                                    masterRow["MemberNo"] = bonusPointRow["MemberNo"];

                                mySalesCommonCommand.IsApplyBonusPoint = true;
                            }
                            else
                            {
                                if (!masterRow.IsNull("MemberNo"))
                                {
                                    masterRow["MemberNo"] = System.DBNull.Value;
                                }
                            }
                        }
                        else
                        {
                            if (!masterRow.IsNull("MemberNo"))
                            {
                                masterRow["MemberNo"] = System.DBNull.Value;
                            }
                            mySalesCommonCommand.IsApplyBonusPoint = false;
                        }
                    }

                    // Same discount parsing test as in the constructor. The debtor's footer
                    // discount is taken from the same info and stays DBNull without it.
                    DiscountInfo info = myCommonCommand.StockPrice.GetSalesDiscountInfo(masterAccountNo);

                    object footerDiscount = DBNull.Value;

                    if (info != null)
                    {
                        try
                        {
                            myMasterAccountDiscount = info.Discount;
                            // test format
                            MarkupDiscountParser.CalcDiscount(decimal.Zero, myMasterAccountDiscount);
                        }
                        catch
                        {
                            myMasterAccountDiscount = DBNull.Value;
                        }
                        footerDiscount = CYDETOR.Data.Convert.ToDBObject(info.FooterDiscount);
                    }
                    else
                    {
                        myMasterAccountDiscount = DBNull.Value;
                    }

                    // Each enabled footer whose parameter is a percent gets the debtor's footer
                    // discount. When there is none, its amount is zeroed too, so no old amount
                    // remains.
                    if (myCommonCommand.GetFooterRecord(1).Enable && myCommonCommand.GetFooterRecord(1).ParamFromPercent)
                    {
                        masterRow["Footer1Param"] = footerDiscount;
                        if (footerDiscount == DBNull.Value)
                        {
                            masterRow["Footer1Amt"] = 0;
                        }
                    }
                    if (myCommonCommand.GetFooterRecord(2).Enable && myCommonCommand.GetFooterRecord(2).ParamFromPercent)
                    {
                        masterRow["Footer2Param"] = footerDiscount;
                        if (footerDiscount == DBNull.Value)
                        {
                            masterRow["Footer2Amt"] = 0;
                        }
                    }
                    if (myCommonCommand.GetFooterRecord(3).Enable && myCommonCommand.GetFooterRecord(3).ParamFromPercent)
                    {
                        masterRow["Footer3Param"] = footerDiscount;
                        if (footerDiscount == DBNull.Value)
                        {
                            masterRow["Footer3Amt"] = 0;
                        }
                    }

                    // Only documents whose detail rows carry AccNo reload the posting account
                    // group and reassign line accounts.
                    if ((DataTableDetail.Columns.Contains("AccNo")))
                    {
                        PostingAccountGroupCommand cmd = PostingAccountGroupCommand.Create(myDBSetting);
                        myPostingAccountGroupEntity = cmd.GetPostingAccountGroup(debtorRow["AccountGroup"].ToString());
                        InternalRefreshAccountNo();
                    }

                    // Tax types and bonus points are recalculated while the master row is still in
                    // edit mode.
                    UpdateAllDetailTaxType();
                    ReCalculateBonusPoint();

                    masterRow.EndEdit();
                }
                finally
                {
                    // Runs even when copying fails, so the suspension flag is never left off. It
                    // then re-prices every line for the new debtor, subject to the registry
                    // options.
                    myEnableUpdateAllDetailFromMultiDimensionalPriceBook = true;
                    UpdateAllDetailFromMultiDimensionalPriceBook(true);
                }
            }
        }

        /// <summary>
        /// Rounding method for the debtor. A stored value other than null or -1 is used; otherwise
        /// the DefaultDocumentRoundingMethod registry value. Both pass through
        /// GetLatestRoundingMethod. The initial 4 is overwritten on either path.
        /// </summary>
        private int GetDebtorRoundingMethod(string debtorCode)
        {
            int defaultRounding = 4;

            object val = myDBSetting.ExecuteScalar("SELECT RoundingMethod FROM Debtor WHERE AccNo=?", debtorCode);
            if (val != null && val != DBNull.Value && (int)val != -1)
            {
                defaultRounding = Data.DocumentHelper.GetLatestRoundingMethod((int)val);
            }
            else
            {
                DBRegistry reg = DBRegistry.Create(myDBSetting);
                BaseRegistryID id = new DefaultDocumentRoundingMethod();
                defaultRounding = Data.DocumentHelper.GetLatestRoundingMethod(reg.GetInt32(id));
            }
            return defaultRounding;
        }
        #endregion

        #region SetTotalBonusPointToMasterRow
        /// <summary>
        /// Sums line points into TotalBonusPoint for the per-item methods. Under NetTotalAmount,
        /// with recalculation on, it returns, because that total comes from NetTotal instead. For a
        /// package line, the children's points are summed and stored on the parent line first.
        /// Under EachItemSubTotal the footer points are added once.
        /// </summary>
        protected override void SetTotalBonusPointToMasterRow()
        {
            if (mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.NetTotalAmount && myRecalculateMemberPoint)
            {
                return;
            }

            if (!(mydtMaster.Columns.Contains("TotalBonusPoint")))
            {
                return;
            }

            decimal totalBonusPoint = 0;
            foreach (DataRow row in mydtDetail.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.Table.Columns.Contains("BonusPoint"))
                {
                    decimal itemsAmount = 0;
                    // A package parent's own BonusPoint is replaced by the sum of its children.
                    // For example, children with 3 and 4 points give the parent 7.
                    if (row["PackageDocKey"] != DBNull.Value)
                    {
                        //recalculate BonusPoint for Package Detail
                        foreach (DataRow selectedRow in mydtPackageDetail.Select(string.Format("ParentDtlKey={0}", row["DtlKey"])))
                        {
                            itemsAmount += CYDETOR.Data.Convert.ToDecimal(selectedRow["BonusPoint"]);
                        }
                        row["BonusPoint"] = itemsAmount;
                        totalBonusPoint += itemsAmount;
                    }
                    else
                    {
                        totalBonusPoint += CYDETOR.Data.Convert.ToDecimal(row["BonusPoint"]);
                    }
                }
            }

            if ((mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.EachItemSubTotal && myRecalculateMemberPoint))
            {
                totalBonusPoint += CalculateBonusPointForFooterAmount();
            }


            if (mydtMaster.Columns.Contains("TotalBonusPoint"))
            {
                mydtMaster.Rows[0]["TotalBonusPoint"] = totalBonusPoint;
            }
        }
        #endregion

        #region InternalSave
        /// <summary>
        /// Runs the base save logic first and then the duplicate customer PO check, unless
        /// duplicates are allowed. A duplicate throws DuplicateYourPONoException out of the save.
        /// </summary>
        protected override void InternalSave()
        {
            base.InternalSave();
            if (!myCommonCommand.AllowDuplicateYourPONo)
            {
                CheckDuplicateYourPONo();
            }
        }
        #endregion

        #region BonusPoint

        /// <summary>
        /// Raises the master bonus point visibility event when a UI has subscribed.
        /// </summary>
        protected void ShowMasterBonusPointControls(bool visible)
        {
            if (ShowMasterBonusPointControlsEvent != null)
            {
                ShowMasterBonusPointControlsEvent(visible);
            }
        }
        protected void ShowDetailBonusPointControls(bool visible)
        {
            if (ShowDetailBonusPointControlsEvent != null)
            {
                ShowDetailBonusPointControlsEvent(visible);
            }
        }

        /// <summary>
        /// Recomputes every line's points and the master TotalBonusPoint from scratch. It applies
        /// only to the five bonus-point document codes and only when bonus points are on for the
        /// document and licensed. NotApplicable returns without changing anything. NetTotalAmount
        /// clears line points and uses the document total. EachItemSubTotal and EachItemQuantity go
        /// line by line, summing package children into their parents. When bonus points are off,
        /// the controls are hidden and all points cleared.
        /// </summary>
        public void ReCalculateBonusPoint()
        {
            if (!myRecalculateMemberPoint) return;

            if (myDocType == "IV" ||
                myDocType == "CS" ||
                myDocType == "CN" ||
                myDocType == "DN" ||
                myDocType == "BR")
            {
                bool useBonusPoint = mySalesCommonCommand.IsApplyBonusPoint && ModuleControl.GetOrCreate(myDBSetting).ModuleController.BonusPoint.Enable;

                if (useBonusPoint)
                {
                    if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.NotApplicable)
                    {
                        return;
                    }
                    // Controls are shown only when a member number exists; the calculation below
                    // runs either way.
                    if (mydtMaster.Rows[0]["MemberNo"] != DBNull.Value)
                    {
                        ShowMasterBonusPointControls(true);
                        ShowDetailBonusPointControls(true);
                    }

                    decimal totalBonusPoint = 0;
                    if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.NetTotalAmount)
                    {
                        totalBonusPoint = CalculateBonusPointBasedOnNetTotal();
                        // Under NetTotalAmount no line carries points, so any left from another
                        // method are cleared.
                        foreach (DataRow row in mydtDetail.Rows)
                        {
                            if (row.RowState != DataRowState.Deleted && row["BonusPoint"] != DBNull.Value)
                            {
                                row.BeginEdit();
                                row["BonusPoint"] = System.DBNull.Value;
                                row.EndEdit();
                            }
                        }
                    }
                    else if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.EachItemSubTotal)
                    {
                        foreach (DataRow row in mydtDetail.Rows)
                        {
                            if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(row["IsCalcBonusPoint"]))
                            {
                                decimal itemsAmount = 0;
                                if (row["PackageDocKey"] != DBNull.Value)
                                {
                                    //recalculate BonusPoint for Package Detail
                                    foreach (DataRow selectedRow in mydtPackageDetail.Select(string.Format("ParentDtlKey={0}", row["DtlKey"])))
                                    {
                                        // The line calculators also refresh the master total as
                                        // they go. The assignment after this loop leaves the total
                                        // built here in place.
                                        itemsAmount += CalculateBonusPointBasedOnItemSubTotal(selectedRow);
                                    }
                                    row["BonusPoint"] = itemsAmount;
                                    totalBonusPoint += itemsAmount;
                                }
                                else
                                {
                                    decimal result = CalculateBonusPointBasedOnItemSubTotal(row);
                                    row["BonusPoint"] = result;
                                    totalBonusPoint += result;
                                }
                            }
                        }
                        // Footer points are added once per document.
                        totalBonusPoint += CalculateBonusPointForFooterAmount();
                    }
                    else if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.EachItemQuantity)
                    {
                        foreach (DataRow row in mydtDetail.Rows)
                        {
                            if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(row["IsCalcBonusPoint"]))
                            {
                                decimal itemsAmount = 0;
                                if (row["PackageDocKey"] != DBNull.Value)
                                {
                                    //recalculate BonusPoint for Package Detail
                                    foreach (DataRow selectedRow in mydtPackageDetail.Select(string.Format("ParentDtlKey={0}", row["DtlKey"])))
                                    {
                                        itemsAmount += CalculateBonusPointBasedOnItemQty(selectedRow);
                                    }
                                    row["BonusPoint"] = itemsAmount;
                                    totalBonusPoint += itemsAmount;
                                }
                                else
                                {
                                    decimal result = CalculateBonusPointBasedOnItemQty(row);
                                    row["BonusPoint"] = result;
                                    totalBonusPoint += result;
                                }
                            }
                        }
                    }

                    // The final total is written inside its own edit, after every line has been
                    // updated.
                    mydtMaster.Rows[0].BeginEdit();
                    mydtMaster.Rows[0]["TotalBonusPoint"] = totalBonusPoint;
                    mydtMaster.Rows[0].EndEdit();
                }
                else
                {
                    ShowMasterBonusPointControls(false);
                    ShowDetailBonusPointControls(false);

                    // Clearing uses GetValidDetailRows; only rows that still hold points are
                    // edited, so no needless events are raised.
                    foreach (DataRow row in GetValidDetailRows())
                    {
                        if (row["BonusPoint"] != DBNull.Value)
                        {
                            row.BeginEdit();
                            row["BonusPoint"] = System.DBNull.Value;
                            row.EndEdit();
                        }
                    }

                    mydtMaster.Rows[0].BeginEdit();
                    mydtMaster.Rows[0]["TotalBonusPoint"] = System.DBNull.Value;
                    mydtMaster.Rows[0].EndEdit();
                }
            }
        }


        /// <summary>
        /// Points for one line under EachItemSubTotal. The basis is SubTotalExTax minus
        /// ExtraDiscountAmt, rounded to the precision of EntitledDollars with the registry rounding
        /// mode. Points are floor(basis / EntitledDollars) × EntitledBonusPoint, rounded by
        /// RoundMemberPoint. Example: EntitledDollars 2.5, EntitledBonusPoint 3, basis 12.34
        /// rounded up to 12.4; 12.4 / 2.5 = 4.96, floor 4, giving 12 points. Ineligible lines get 0
        /// written to BonusPoint.
        /// </summary>
        private decimal CalculateBonusPointBasedOnItemSubTotal(DataRow row)
        {
            if (!mySalesCommonCommand.IsApplyBonusPoint || !ModuleControl.GetOrCreate(myDBSetting).ModuleController.BonusPoint.Enable)
                return 0;

            decimal bnsPoint = 0;

            decimal eDollars = BonusPointSetting.GetOrCreate(myDBSetting).EntitledDollars;
            // A zero in either setting gives 0 points and also avoids dividing by zero.
            if (eDollars != 0 && BonusPointSetting.GetOrCreate(myDBSetting).EntitledBonusPoint != 0)
            {
                if (row["DtlType"].ToString() == "N" || row["DtlType"].ToString() == "P")
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(row["IsCalcBonusPoint"]))
                    {
                        decimal subTotalExTax = CYDETOR.Data.Convert.ToDecimal(row["SubTotalExTax"]) - CYDETOR.Data.Convert.ToDecimal(row["ExtraDiscountAmt"]);

                        #region Recalculate SubTotalExTax

                        BaseRegistryID regPoint = new BonusPointRoundingMethod();
                        int roundType = myDBReg.GetInt16(regPoint);

                        // Integer EntitledDollars leave decPlace at 0, so rounding goes to whole
                        // units.
                        bool flag = ((eDollars % 1) == 0);
                        int decPlace = 0;
                        decimal roundTo = 0;
                        decimal roundRemainder = 0;
                        if (!flag)
                        {
                            // The number of decimals of EntitledDollars is taken from its G29
                            // text, which drops trailing zeros. For example, 2.50 becomes "2.5",
                            // so decPlace is 1 and roundTo 0.1; the remainder of 12.34 is then
                            // 0.04.
                            decPlace = eDollars.ToString("G29", System.Globalization.NumberFormatInfo.InvariantInfo).Substring(eDollars.ToString("G29", System.Globalization.NumberFormatInfo.InvariantInfo).IndexOf(".") + 1).Length;
                            roundTo = 1 / ((decimal)Math.Pow(10, decPlace));
                            roundRemainder = (subTotalExTax % roundTo);
                        }

                        if (roundType == 1)//roundup
                        {
                            if (decPlace > 0)
                            {
                                if (roundRemainder > 0)//do roundup
                                {
                                    // Example: 12.34 - 0.04 + 0.1 = 12.4.
                                    subTotalExTax = (subTotalExTax - roundRemainder) + roundTo;
                                }
                            }
                            else
                            {
                                subTotalExTax = decimal.Ceiling(subTotalExTax);
                            }
                        }
                        else if (roundType == 2)//rounddown
                        {
                            if (decPlace > 0)
                            {
                                if (roundRemainder > 0)
                                {
                                    subTotalExTax = (subTotalExTax - roundRemainder);
                                }
                            }
                            else
                            {
                                subTotalExTax = decimal.Floor(subTotalExTax);
                            }
                        }
                        else if (roundType == 3)//roundoff
                        {
                            // Half-way values are rounded away from zero at decPlace decimals, for
                            // example 12.35 at one decimal to 12.4.
                            subTotalExTax = Math.Round(subTotalExTax, decPlace, MidpointRounding.AwayFromZero);
                        }

                        #endregion

                        decimal value = CYDETOR.Data.Convert.ToDecimal(subTotalExTax / eDollars);
                        // A zero or negative quotient gives 0 points, so returns and credits never
                        // produce negative points here.
                        if (value > 0)
                        {
                            bnsPoint = myDecimalSetting.RoundMemberPoint(Math.Floor(CYDETOR.Data.Convert.ToDecimal(value)) * BonusPointSetting.GetOrCreate(myDBSetting).EntitledBonusPoint);
                        }
                    }
                }
            }
            else
            {
                bnsPoint = 0;
            }

            // The result is written to the row and the master total refreshed immediately, which
            // the per-column handlers rely on.
            row["BonusPoint"] = bnsPoint;
            SetTotalBonusPointToMasterRow();
            return bnsPoint;
        }

        /// <summary>
        /// Points earned by the footer amounts under EachItemSubTotal, using the same rounding and
        /// formula as the line version, but without writing any row. Only footers that are enabled
        /// and flagged IsCalcBonusPoint count. For example, footers of 20 and 5 both flagged, with
        /// EntitledDollars 10 and 1 point, give floor(2.5) = 2 points.
        /// </summary>
        private decimal CalculateBonusPointForFooterAmount()
        {
            if (!mySalesCommonCommand.IsApplyBonusPoint || !ModuleControl.GetOrCreate(myDBSetting).ModuleController.BonusPoint.Enable)
                return 0;

            decimal bnsPoint = 0;

            decimal eDollars = BonusPointSetting.GetOrCreate(myDBSetting).EntitledDollars;
            if (eDollars != 0 && BonusPointSetting.GetOrCreate(myDBSetting).EntitledBonusPoint != 0)
            {
                decimal ftAmt = 0;
                decimal footer1Amt = CYDETOR.Data.Convert.ToDecimal(mydtMaster.Rows[0]["Footer1Amt"]);
                decimal footer2Amt = CYDETOR.Data.Convert.ToDecimal(mydtMaster.Rows[0]["Footer2Amt"]);
                decimal footer3Amt = CYDETOR.Data.Convert.ToDecimal(mydtMaster.Rows[0]["Footer3Amt"]);
                // One footer object is reloaded for each of the three sales footers in turn.
                Footer salesFooter = Footer.CreateFooter(myCommonCommand.DBSetting);
                salesFooter.LoadSalesFooter(1);
                if (salesFooter.Enable && salesFooter.IsCalcBonusPoint)
                    ftAmt += footer1Amt;
                salesFooter.LoadSalesFooter(2);
                if (salesFooter.Enable && salesFooter.IsCalcBonusPoint)
                    ftAmt += footer2Amt;
                salesFooter.LoadSalesFooter(3);
                if (salesFooter.Enable && salesFooter.IsCalcBonusPoint)
                    ftAmt += footer3Amt;

                #region Recalculate SubTotalExTax

                BaseRegistryID regPoint = new BonusPointRoundingMethod();
                int roundType = myDBReg.GetInt16(regPoint);

                bool flag = ((eDollars % 1) == 0);
                int decPlace = 0;
                decimal roundTo = 0;
                decimal roundRemainder = 0;
                if (!flag)
                {
                    decPlace = eDollars.ToString("G29", System.Globalization.NumberFormatInfo.InvariantInfo).Substring(eDollars.ToString("G29", System.Globalization.NumberFormatInfo.InvariantInfo).IndexOf(".") + 1).Length;
                    roundTo = 1 / ((decimal)Math.Pow(10, decPlace));
                    roundRemainder = (ftAmt % roundTo);
                }

                if (roundType == 1)//roundup
                {
                    if (decPlace > 0)
                    {
                        // Same round-up step as the line version, applied to the footer sum.
                        if (roundRemainder > 0)//do roundup
                            ftAmt = (ftAmt - roundRemainder) + roundTo;
                    }
                    else
                    {
                        ftAmt = decimal.Ceiling(ftAmt);
                    }
                }
                else if (roundType == 2)//rounddown
                {
                    if (decPlace > 0)
                    {
                        if (roundRemainder > 0)
                            ftAmt -= roundRemainder;
                    }
                    else
                    {
                        ftAmt = decimal.Floor(ftAmt);
                    }
                }
                else if (roundType == 3)
                {
                    ftAmt = Math.Round(ftAmt, decPlace, MidpointRounding.AwayFromZero);
                }

                #endregion

                decimal value = CYDETOR.Data.Convert.ToDecimal(ftAmt / eDollars);
                if (value > 0)
                {
                    bnsPoint = myDecimalSetting.RoundMemberPoint(Math.Floor(CYDETOR.Data.Convert.ToDecimal(value)) * BonusPointSetting.GetOrCreate(myDBSetting).EntitledBonusPoint);
                }
            }
            else
            {
                bnsPoint = 0;
            }
            return bnsPoint;
        }

        /// <summary>
        /// Points for one line under EachItemQuantity: floor(Qty / BonusPointQty) × BonusPoint,
        /// rounded by RoundMemberPoint. Example: Qty 7, BonusPointQty 3, BonusPoint 5 gives
        /// floor(2.33) = 2, so 10 points. When the price-book auto price for sales is enabled, the
        /// values come from ItemPrice, first for this debtor, then for its price category, or any
        /// row when there is no debtor, falling back to the item; otherwise straight from the item.
        /// </summary>
        private decimal CalculateBonusPointBasedOnItemQty(DataRow row)
        {
            if (!mySalesCommonCommand.IsApplyBonusPoint || !ModuleControl.GetOrCreate(myDBSetting).ModuleController.BonusPoint.Enable)
                return 0;

            decimal result = 0;
            if (row["DtlType"].ToString() == "N" || row["DtlType"].ToString() == "P")
            {
                if (CYDETOR.Data.Convert.TextToBoolean(row["IsCalcBonusPoint"]))
                {
                    decimal itemBonusPoint = 0;
                    decimal bonusPointQty = 0;
                    decimal itemUnitQty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                    if (myDBSetting.ExecuteScalar("Select ForSale From AutoPrice Where AutoPriceType='PriceBook' And Enable ='T' And ForSale='T'") != null)
                    {
                        DataRow pricingRow;
                        if (DebtorCode.HasValue)
                        {
                            pricingRow = myDBSetting.GetFirstDataRow("Select BonusPointQty, BonusPoint From ItemPrice Where ItemCode = ? And UOM = ? And AccNo=? ", row["ItemCode"].ToString(), row["UOM"].ToString(), DebtorCode.ToString());
                            // No debtor-specific price row: the debtor's price category is tried,
                            // and only when the debtor has one.
                            if (pricingRow == null)
                            {
                                object priceCategory = myDBSetting.ExecuteScalar("Select PriceCategory From Debtor Where AccNo = ?", DebtorCode.ToString());
                                if (priceCategory != null)
                                {
                                    pricingRow = myDBSetting.GetFirstDataRow("Select BonusPointQty, BonusPoint From ItemPrice Where ItemCode = ? And UOM = ? And PriceCategory = ?", row["ItemCode"].ToString(), row["UOM"].ToString(), priceCategory.ToString());
                                }
                            }
                        }
                        else
                        {
                            pricingRow = myDBSetting.GetFirstDataRow("Select BonusPointQty, BonusPoint From ItemPrice Where ItemCode = ? And UOM = ? ", row["ItemCode"].ToString(), row["UOM"].ToString());
                        }

                        if (pricingRow != null)
                        {
                            itemBonusPoint = CYDETOR.Data.Convert.ToInt32(pricingRow["BonusPoint"]);
                            bonusPointQty = CYDETOR.Data.Convert.ToDecimal(pricingRow["BonusPointQty"]);
                        }
                        else
                        {
                            pricingRow = InvoicingHelper.GetBonusPointQtyFromItem(myCommonCommand.DBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());
                            if (pricingRow != null)
                            {
                                itemBonusPoint = CYDETOR.Data.Convert.ToInt32(pricingRow["BonusPoint"]);
                                bonusPointQty = CYDETOR.Data.Convert.ToDecimal(pricingRow["BonusPointQty"]);
                            }
                        }
                    }
                    else
                    {
                        DataRow itemRow = InvoicingHelper.GetBonusPointQtyFromItem(myCommonCommand.DBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());
                        if (itemRow != null)
                        {
                            itemBonusPoint = CYDETOR.Data.Convert.ToInt32(itemRow["BonusPoint"]);
                            bonusPointQty = CYDETOR.Data.Convert.ToDecimal(itemRow["BonusPointQty"]);
                        }
                    }

                    // A zero BonusPointQty means the item earns no points, and avoids dividing by
                    // zero.
                    if (bonusPointQty != 0)
                    {
                        decimal value = CYDETOR.Data.Convert.ToDecimal(itemUnitQty / bonusPointQty);
                        if (value > 0)
                        {
                            result = (myDecimalSetting.RoundMemberPoint(Math.Floor(CYDETOR.Data.Convert.ToDecimal(value)) * itemBonusPoint));
                        }
                    }
                }
            }

            // Zero is written for ineligible lines too, so stale points are replaced.
            row["BonusPoint"] = result;
            SetTotalBonusPointToMasterRow();
            return result;
        }

        /// <summary>
        /// Points under NetTotalAmount: NetTotal minus the currency-rounded Tax, rounded by the
        /// registry mode, divided by EntitledDollars, floored and multiplied by EntitledBonusPoint.
        /// Example: NetTotal 106, Tax 6, EntitledDollars 10, EntitledBonusPoint 1 gives 100 / 10 =
        /// 10 points. Only round-up (1) and round-down (2) change the basis here; any other mode
        /// leaves it unrounded. Zero EntitledDollars gives 0.
        /// </summary>
        private decimal CalculateBonusPointBasedOnNetTotal()
        {
            if (!mySalesCommonCommand.IsApplyBonusPoint || !ModuleControl.GetOrCreate(myDBSetting).ModuleController.BonusPoint.Enable)
                return 0;

            decimal result = 0;
            decimal netTotal = CYDETOR.Data.Convert.ToDecimal(mydtMaster.Rows[0]["NetTotal"]);
            decimal tax = myDecimalSetting.RoundCurrency(mydtMaster.Rows[0]["Tax"]);
            decimal valueBeforeRounding = netTotal - tax;

            if (BonusPointSetting.GetOrCreate(myDBSetting).EntitledDollars == 0)
            {
                result = 0;
            }
            else
            {

                #region Rounding Rule

                BaseRegistryID regPoint = new BonusPointRoundingMethod();
                int roundType = myDBReg.GetInt16(regPoint);
                if (roundType == 1) //roundup
                {
                    valueBeforeRounding = Math.Ceiling(valueBeforeRounding);
                }
                else if (roundType == 2)//rounddown
                {
                    valueBeforeRounding = Math.Floor(valueBeforeRounding);
                }

                #endregion

                decimal value = CYDETOR.Data.Convert.ToDecimal(valueBeforeRounding / BonusPointSetting.GetOrCreate(myDBSetting).EntitledDollars);
                if (value > 0)
                {
                    result = (myDecimalSetting.RoundMemberPoint(Math.Floor(CYDETOR.Data.Convert.ToDecimal(value)) * BonusPointSetting.GetOrCreate(myDBSetting).EntitledBonusPoint));
                }
            }
            return myDecimalSetting.RoundMemberPoint(result);
        }

        #endregion

        #endregion

        #region Master account / agent / location
        /// <summary>
        /// Maps the generic master-account, agent and location accessors of the base document onto
        /// the sales columns DebtorCode, SalesAgent and SalesLocation, so shared invoicing code
        /// reads the right fields.
        /// </summary>
        public override string GetMasterAccountColumnName()
        {
            return "DebtorCode";
        }

        public override DBString GetMasterAccountNo()
        {
            return DebtorCode;
        }

        public override DBString GetMasterAccountCompanyName()
        {
            return DebtorName;
        }

        public override string GetMasterAgentColumnName()
        {
            return "SalesAgent";
        }

        public override DBString GetMasterAgent()
        {
            return Agent;
        }

        public override string GetMasterLocationColumnName()
        {
            return "SalesLocation";
        }

        public override DBString GetMasterLocation()
        {
            return SalesLocation;
        }
        #endregion

        #region Master properties
        /// <summary>
        /// Typed wrappers over master row columns. Getters convert DBNull to an empty DB value and
        /// setters convert back, so code using these properties never handles DBNull directly.
        /// </summary>
        public DBString DebtorCode
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DebtorCode"]); }
            set { myRow["DebtorCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DebtorName
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DebtorName"]); }
            set { myRow["DebtorName"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString Agent
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SalesAgent"]); }
            set { myRow["SalesAgent"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverAddr1
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr1"]); }
            set { myRow["DeliverAddr1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverAddr2
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr2"]); }
            set { myRow["DeliverAddr2"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverAddr3
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr3"]); }
            set { myRow["DeliverAddr3"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverAddr4
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr4"]); }
            set { myRow["DeliverAddr4"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverPhone1
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverPhone1"]); }
            set { myRow["DeliverPhone1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverFax1
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverFax1"]); }
            set { myRow["DeliverFax1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString DeliverContact
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverContact"]); }
            set { myRow["DeliverContact"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString SalesExemptionNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SalesExemptionNo"]); }
            set { myRow["SalesExemptionNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// The setter keeps only the date part of the value; an empty value stores DBNull.
        /// </summary>
        public DBDateTime SalesExemptionExpiryDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["SalesExemptionExpiryDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["SalesExemptionExpiryDate"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["SalesExemptionExpiryDate"] = DBNull.Value;
            }
        }

        public DBString SalesLocation
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SalesLocation"]); }
            set { myRow["SalesLocation"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Footer parameters are rounded by their footer's own rule as they are stored.
        /// </summary>
        public DBDecimal Footer1Param
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Footer1Param"]); }
            set { myRow["Footer1Param"] = myDecimalSetting.RoundToSalesFooter1ParamDBObject(value); }
        }

        public DBDecimal Footer2Param
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Footer2Param"]); }
            set { myRow["Footer2Param"] = myDecimalSetting.RoundToSalesFooter2ParamDBObject(value); }
        }

        public DBDecimal Footer3Param
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Footer3Param"]); }
            set { myRow["Footer3Param"] = myDecimalSetting.RoundToSalesFooter3ParamDBObject(value); }
        }

        public DBString MemberNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["MemberNo"]); }
            set { myRow["MemberNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        #endregion

        #region FullTransferOption1TransferSerialNo
        /// <summary>
        /// Hook called by InternalFullTransfer1 after each line is added, so a subclass can copy
        /// serial numbers; the base does nothing.
        /// </summary>
        protected virtual void FullTransferOption1TransferSerialNo(DataRow fromRow, DataRow newRow)
        {
        }
        #endregion

        #region TransferItemPackageDetail
        /// <summary>
        /// Hook called once per package child copied by PerformItemPackageTransfer; the base does
        /// nothing.
        /// </summary>
        protected virtual void TransferItemPackageDetail(TransferFrom transferFrom, long fromDtlKey, long currentDtlKey, bool isfullQtyTransfered, DataRow fromPackageDetailRow, InvoicingPackageDetailRecord detail)
        {
        }
        #endregion

        #region PerformItemPackageTransfer
        /// <summary>
        /// Copies the package children of one source line into package detail rows under
        /// parentDtlKey. The source DocNo and DocDate are read through the source DtlKey. Children
        /// are read from {type}DTL by ParentDtlKey in Seq order. Each one copies item, UOM,
        /// descriptions, SubQty as Qty, price, tax, project, department, batch, adjustments and
        /// provenance, and is then passed to the TransferItemPackageDetail hook.
        /// isFullQtyTransferred is only forwarded to that hook.
        /// </summary>
        protected void PerformItemPackageTransfer(TransferFrom transferFrom, long fromDtlKey, long parentDtlKey, bool isFullQtyTransferred)
        {
            string docType = TransferHelper.TransferFromToDocumentType(transferFrom);

            object docNo = myDBSetting.ExecuteScalar(
                string.Format("Select DocNo From {0} Where DocKey IN (Select DocKey From {0}DTL Where DtlKey=?)", docType),
                fromDtlKey);

            object docDate = myDBSetting.ExecuteScalar(
                string.Format("Select DocDate From {0} Where DocKey IN (Select DocKey From {0}DTL Where DtlKey=?)", docType),
                fromDtlKey);

            string sql = string.Format("Select * From {0}DTL where ParentDtlKey = ? Order By Seq", docType);

            DataTable dt = myDBSetting.GetDataTable(sql, false, fromDtlKey);
            // Without children, nothing is added and the package master price calculation is never
            // suspended.
            if (dt == null || dt.Rows.Count == 0)
                return;

            // Parent price recalculation is held while children are added, and resumed in finally
            // for this parent.
            DisableCalcItemPackageMasterUnitPrice();
            try
            {
                foreach (DataRow fromItemPackageDetailRow in dt.Rows)
                {
                    InvoicingPackageDetailRecord curItemPackageDeatilRec = InternalAddPackageDetail(parentDtlKey);
                    curItemPackageDeatilRec.ItemCode = CYDETOR.Data.Convert.ToDBString(fromItemPackageDetailRow["ItemCode"]);
                    curItemPackageDeatilRec.UOM = CYDETOR.Data.Convert.ToDBString(fromItemPackageDetailRow["UOM"]);

                    // Source AccNo is kept only for DO-to-IV and DO-to-CS transfers, and only when
                    // it is set and both tables have the column.
                    if (
                        (transferFrom == TransferFrom.DeliveryOrder && myDocType == "IV") ||
                        (transferFrom == TransferFrom.DeliveryOrder && myDocType == "CS")
                       )
                    {
                        if ((fromItemPackageDetailRow["AccNo"] != DBNull.Value) && (curItemPackageDeatilRec.DataRow.Table.Columns.Contains("AccNo")) && (fromItemPackageDetailRow.Table.Columns.Contains("AccNo")))
                        {
                            curItemPackageDeatilRec.DataRow["AccNo"] = fromItemPackageDetailRow["AccNo"];
                        }
                    }

                    curItemPackageDeatilRec.Description = CYDETOR.Data.Convert.ToDBString(fromItemPackageDetailRow["Description"]);
                    curItemPackageDeatilRec.FurtherDescription = CYDETOR.Data.Convert.ToDBString(fromItemPackageDetailRow["FurtherDescription"]);
                    curItemPackageDeatilRec.Qty = CYDETOR.Data.Convert.ToDBDecimal(fromItemPackageDetailRow["SubQty"]);
                    curItemPackageDeatilRec.UnitPrice = CYDETOR.Data.Convert.ToDBDecimal(fromItemPackageDetailRow["UnitPrice"]);

                    if ((curItemPackageDeatilRec.DataRow.Table.Columns.Contains("SupplyPurchase")))
                    {
                        if (dt.Columns.Contains("SupplyPurchase"))
                        {
                            curItemPackageDeatilRec.DataRow["SupplyPurchase"] = fromItemPackageDetailRow["SupplyPurchase"];
                        }
                        else
                        {
                            curItemPackageDeatilRec.DataRow["SupplyPurchase"] = "S";
                        }
                    }

                    if (CheckMustCalculateTax())
                    {
                        // A child whose source date is known, and whose document pair is not one
                        // of the excluded DO and IV combinations, gets a new default tax type when
                        // the GST helper reports a zero-rate crossing between the source date and
                        // DocDate. TaxRate is not copied in that case. In every other case, type
                        // and rate are copied as they are.
                        if (fromItemPackageDetailRow["TaxType"] != DBNull.Value
                            && !((transferFrom == TransferFrom.DeliveryOrder && myDocType == "DR")
                                || (transferFrom == TransferFrom.DeliveryOrder && myDocType == "CS")
                                || (transferFrom == TransferFrom.DeliveryOrder && myDocType == "IV")
                                || (transferFrom == TransferFrom.Invoice && myDocType == "CN"))
                            && docDate != null
                            && CYDETOR.TelroNex.GSTHelper.IsGSTZeroRateCrossFromDocDate(myDBSetting, CYDETOR.Data.Convert.ToDateTime(docDate), DocDate))
                        {
                            string oldTaxType = fromItemPackageDetailRow["TaxType"].ToString();
                            string taxType = CYDETOR.TelroNex.GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, oldTaxType);
                            if (oldTaxType != taxType)
                            {
                                curItemPackageDeatilRec.TaxType = taxType;
                            }
                            else
                            {
                                curItemPackageDeatilRec.TaxType = CYDETOR.Data.Convert.ToDBString(fromItemPackageDetailRow["TaxType"]);
                                curItemPackageDeatilRec.TaxRate = CYDETOR.Data.Convert.ToDBDecimal(fromItemPackageDetailRow["TaxRate"]);
                            }
                        }
                        else
                        {
                            curItemPackageDeatilRec.TaxType = CYDETOR.Data.Convert.ToDBString(fromItemPackageDetailRow["TaxType"]);
                            curItemPackageDeatilRec.TaxRate = CYDETOR.Data.Convert.ToDBDecimal(fromItemPackageDetailRow["TaxRate"]);
                        }
                    }

                    curItemPackageDeatilRec.ProjNo = CYDETOR.Data.Convert.ToDBString(fromItemPackageDetailRow["ProjNo"]);
                    curItemPackageDeatilRec.DeptNo = CYDETOR.Data.Convert.ToDBString(fromItemPackageDetailRow["DeptNo"]);

                    if ((curItemPackageDeatilRec.DataRow.Table.Columns.Contains("BatchNo")) && (fromItemPackageDetailRow.Table.Columns.Contains("BatchNo")))
                    {
                        curItemPackageDeatilRec.DataRow["BatchNo"] = fromItemPackageDetailRow["BatchNo"];
                    }

                    // Provenance columns tie the child to its source line and document, and other
                    // code checks these columns to tell transferred rows apart.
                    curItemPackageDeatilRec.DataRow["FromDocDtlKey"] = fromItemPackageDetailRow["DtlKey"];
                    curItemPackageDeatilRec.DataRow["FromDocType"] = docType;
                    if (docNo != null)
                    {
                        curItemPackageDeatilRec.DataRow["FromDocNo"] = docNo.ToString();
                    }

                    // Only DO children carry a cost worth copying; other sources leave
                    // LocalTotalCost as it is.
                    if (transferFrom == TransferFrom.DeliveryOrder)
                    {
                        curItemPackageDeatilRec.DataRow["LocalTotalCost"] = CYDETOR.Data.Convert.ToDecimal(fromItemPackageDetailRow["LocalTotalCost"]);
                    }

                    curItemPackageDeatilRec.TaxAdjustment = CYDETOR.Data.Convert.ToDBDecimal(fromItemPackageDetailRow["TaxAdjustment"]);
                    curItemPackageDeatilRec.LocalTaxAdjustment = CYDETOR.Data.Convert.ToDBDecimal(fromItemPackageDetailRow["LocalTaxAdjustment"]);
                    curItemPackageDeatilRec.DataRow["PrintOut"] = fromItemPackageDetailRow["PrintOut"];

                    // TaxExportCountry is only copied from IV children.
                    if (docType == "IV" && curItemPackageDeatilRec.DataRow.Table.Columns.Contains("TaxExportCountry"))
                    {
                        curItemPackageDeatilRec.DataRow["TaxExportCountry"] = fromItemPackageDetailRow["TaxExportCountry"];
                    }

                    TransferItemPackageDetail(transferFrom, fromDtlKey, parentDtlKey, isFullQtyTransferred, fromItemPackageDetailRow, curItemPackageDeatilRec);
                }
            }
            finally
            {
                EnableCalcItemPackageMasterUnitPrice(parentDtlKey);
            }
        }
        #endregion

        #region PartialTransfer
        /// <summary>
        /// Overload without a source DtlKey; the 0 passed on means any source line matching item
        /// and document.
        /// </summary>
        public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string itemCode, string uom, decimal qty, decimal focQty)
        {
            return PartialTransfer(transferFrom, transferFromDocNo, itemCode, uom, qty, focQty, 0);
        }
        /// <summary>
        /// Transfers qty (and focQty) of one item from the named source document into new lines. It
        /// builds the table of remaining quantities, marks the requested amounts on the matching
        /// rows, and copies rows with a positive NewQty or NewFOCQty. Returns false when no row
        /// ends up with a quantity; invalid requests throw from SetPartialTransfer.
        /// </summary>
        public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string itemCode, string uom, decimal qty, decimal focQty, long fromDocDtlKey)
        {
            DataTable dt = InitPartialTable(transferFrom);
            SetPartialTransfer(transferFrom, dt, transferFromDocNo, true, itemCode, uom, qty, focQty, fromDocDtlKey);
            DataRow[] drs;
            if (dt.Columns.Contains("NewFOCQty"))
            {
                // The FOC condition is only used when the working table has NewFOCQty;
                // InitPartialTable always adds it.
                drs = dt.Select("NewQty > 0 or NewFOCQty > 0", "DocNo, Seq");
            }
            else
            {
                drs = dt.Select("NewQty > 0", "DocNo, Seq");
            }
            if (drs.Length == 0)
                return false;

            InternalPartialTransfer(drs, true, transferFrom);
            return true;
        }

        /// <summary>
        /// Package overload without a source DtlKey; 0 means any line of that package in the source
        /// document.
        /// </summary>
        public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string packageCode, decimal qty)
        {
            return PartialTransfer(transferFrom, transferFromDocNo, packageCode, qty, 0);
        }
        /// <summary>
        /// Same as the item overload, but selects source lines by package and passes an empty UOM
        /// and no FOC quantity.
        /// </summary>
        public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string packageCode, decimal qty, long fromDocDtlKey)
        {
            DataTable dt = InitPartialTable(transferFrom);
            SetPartialTransfer(transferFrom, dt, transferFromDocNo, false, packageCode, "", qty, 0, fromDocDtlKey);
            DataRow[] drs;
            if (dt.Columns.Contains("NewFOCQty"))
            {
                drs = dt.Select("NewQty > 0 or NewFOCQty > 0", "DocNo, Seq");
            }
            else
            {
                drs = dt.Select("NewQty > 0", "DocNo, Seq");
            }
            if (drs.Length == 0)
                return false;

            InternalPartialTransfer(drs, true, transferFrom);
            return true;
        }
        #endregion

        #region InitPartialTable
        /// <summary>
        /// Builds the table of source lines still open for transfer to this debtor, with working
        /// columns. Remaining quantities start from SmallestQty minus TransferedQty and are then
        /// corrected for unsaved edits in this document. Deleted lines give their quantity back,
        /// added lines use theirs, and modified lines use the difference. Example: source 10,
        /// already transferred 4, and a saved line here changed from 4 to 6 gives 10 - 4 - 2 = 4.
        /// FOC is tracked the same way except for quotations.
        /// </summary>
        private DataTable InitPartialTable(TransferFrom transferFrom)
        {
            string transferFromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
            DataTable newPartialDataTable;
            if (transferFrom == TransferFrom.Quotation)
            {
                newPartialDataTable = DocumentTransferHelper.GetPartialTransferItemFromQTTable(this.myDBSetting, DebtorCode, null, new long[] { });
            }
            else if (transferFrom == TransferFrom.SalesOrder)
            {
                newPartialDataTable = DocumentTransferHelper.GetPartialTransferItemFromSOTable(this.myDBSetting, DebtorCode, null, new long[] { });
            }
            else if (transferFrom == TransferFrom.DeliveryOrder)
            {
                newPartialDataTable = DocumentTransferHelper.GetPartialTransferItemFromDOTable(this.myDBSetting, DebtorCode, null, new long[] { });
            }
            else
            {
                // Every source other than the three named ones reads the IV table.
                newPartialDataTable = DocumentTransferHelper.GetPartialTransferItemFromIVTable(this.myDBSetting, DebtorCode, null, new long[] { });
            }

            newPartialDataTable.Columns.Add("RemainingQty", typeof(decimal));
            newPartialDataTable.Columns.Add("RemainingUOM", typeof(string));
            newPartialDataTable.Columns.Add("NewQty", typeof(decimal));
            newPartialDataTable.Columns.Add("NewUOM", typeof(string));
            newPartialDataTable.Columns.Add("Transfer", typeof(bool));
            newPartialDataTable.Columns.Add("RemainingSmallestQty", typeof(decimal));
            newPartialDataTable.Columns.Add("ModifiedUnitPrice", typeof(decimal));
            newPartialDataTable.Columns.Add("NewFOCQty", typeof(decimal));
            newPartialDataTable.Columns.Add("RemainingFOCQty", typeof(decimal));

            foreach (DataRow newPartialRow in newPartialDataTable.Rows)
            {
                decimal smallestQty = CYDETOR.Data.Convert.ToDecimal(newPartialRow["SmallestQty"]);
                decimal tranferedQty = CYDETOR.Data.Convert.ToDecimal(newPartialRow["TransferedQty"]);
                newPartialRow["RemainingSmallestQty"] = smallestQty - tranferedQty;
                if (transferFrom != TransferFrom.Quotation)
                {
                    decimal fOCSmallestQty = CYDETOR.Data.Convert.ToDecimal(newPartialRow["FOCQty"]);
                    decimal tranferedFOCQty = CYDETOR.Data.Convert.ToDecimal(newPartialRow["FOCTransferedQty"]);
                    newPartialRow["RemainingFOCQty"] = fOCSmallestQty - tranferedFOCQty;
                }

                foreach (DataRow row in mydtDetail.Rows)
                {
                    // Deleted rows only keep Original values, so those are read to match and give
                    // back the quantity.
                    if (row.RowState == DataRowState.Deleted)
                    {
                        if (row["FromDocType", DataRowVersion.Original].ToString() == transferFromDocType
                            && CYDETOR.Data.Convert.ToInt64(row["FromDocDtlKey", DataRowVersion.Original]) == CYDETOR.Data.Convert.ToInt64(newPartialRow["DtlKey"]))
                        {
                            newPartialRow["RemainingSmallestQty"] = CYDETOR.Data.Convert.ToDecimal(newPartialRow["RemainingSmallestQty"]) + CYDETOR.Data.Convert.ToDecimal(row["SmallestQty", DataRowVersion.Original]);
                            if (transferFrom != TransferFrom.Quotation)
                            {
                                newPartialRow["RemainingFOCQty"] = CYDETOR.Data.Convert.ToDecimal(newPartialRow["RemainingFOCQty"]) + CYDETOR.Data.Convert.ToDecimal(row["FOCQty", DataRowVersion.Original]);
                            }
                        }
                    }
                    else
                    {
                        // Only partially transferred lines (empty FullTransferOption) from the
                        // same source type and line are counted; fully transferred lines are
                        // accounted for through myFullTransferredTable.
                        if (row["FullTransferOption"].ToString() == string.Empty && row["FromDocType"].ToString() == transferFromDocType
                            && CYDETOR.Data.Convert.ToInt64(row["FromDocDtlKey"]) == CYDETOR.Data.Convert.ToInt64(newPartialRow["DtlKey"]))
                        {
                            if (row.RowState == DataRowState.Added)
                            {
                                newPartialRow["RemainingSmallestQty"] = CYDETOR.Data.Convert.ToDecimal(newPartialRow["RemainingSmallestQty"]) - CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]);
                                if (transferFrom != TransferFrom.Quotation)
                                {
                                    newPartialRow["RemainingFOCQty"] = CYDETOR.Data.Convert.ToDecimal(newPartialRow["RemainingFOCQty"]) - CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]);
                                }
                            }
                            else if (row.RowState == DataRowState.Modified)
                            {
                                decimal currentSmallestQty = CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]);
                                decimal originalSmallestQty = CYDETOR.Data.Convert.ToDecimal(row["SmallestQty", DataRowVersion.Original]);
                                decimal currentMinusOriginalSmallestQty = currentSmallestQty - originalSmallestQty;

                                newPartialRow["RemainingSmallestQty"] = CYDETOR.Data.Convert.ToDecimal(newPartialRow["RemainingSmallestQty"]) - currentMinusOriginalSmallestQty;
                                if (transferFrom != TransferFrom.Quotation)
                                {
                                    decimal currentFOCQty = CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]);
                                    decimal originalFOCQty = CYDETOR.Data.Convert.ToDecimal(row["FOCQty", DataRowVersion.Original]);
                                    decimal currentMinusOriginalFOCQty = currentFOCQty - originalFOCQty;

                                    newPartialRow["RemainingFOCQty"] = CYDETOR.Data.Convert.ToDecimal(newPartialRow["RemainingFOCQty"]) - currentMinusOriginalFOCQty;
                                }
                            }
                        }
                    }
                }
            }

            // Documents already fully transferred into this one are filtered out by DocNo. Rows
            // with nothing left (no smallest quantity, and no FOC when FOC is open anywhere) are
            // dropped too. The result is a copy made with ToTable, so later edits do not touch the
            // source table.
            DataRow[] fRow = myFullTransferredTable.Select("Transfer = true");
            string filter = string.Empty;
            if (fRow.Length > 0)
            {
                foreach (DataRow row in fRow)
                {
                    // Each fully transferred DocNo adds one exclusion condition in front of those
                    // already built, with quotes escaped.
                    filter = string.Format("And DocNo <> '{0}'{1}", StringHelper.ToSingleQuoteString(row["DocNo"].ToString()), filter);
                }
                if (newPartialDataTable.Select("RemainingFOCQty > 0").Length > 0)
                {
                    filter = " (RemainingSmallestQty > 0 or RemainingFOCQty > 0) " + filter;
                }
                else
                {
                    filter = " RemainingSmallestQty > 0 " + filter;
                }
            }
            else if (newPartialDataTable.Select("RemainingFOCQty > 0").Length == 0)
            {
                filter = " RemainingSmallestQty > 0";
            }
            else
            {
                filter = " RemainingSmallestQty > 0 or RemainingFOCQty > 0 ";
            }

            filter = string.Format("({0})", filter);

            DataView dv = newPartialDataTable.DefaultView;
            dv.RowFilter = filter;
            return dv.ToTable();
        }
        #endregion

        #region SetPartialTransfer
        /// <summary>
        /// Checks that the source type may feed this document type, then marks NewQty, NewFOCQty,
        /// NewUOM and ModifiedUnitPrice on the matching source rows. A single match must fit the
        /// request alone. Several matches are filled in order until the quantity is used up.
        /// Over-transfer, allowed only from QT and SO by registry, lets the request exceed what
        /// remains. Errors are thrown as AppException with localized messages.
        /// </summary>
        private void SetPartialTransfer(TransferFrom transferFrom, DataTable myDataTablePartial, string transferFromDocNo, bool isNormalItem, string itemCode, string uom, decimal qty, decimal focQty, long fromDocDtlKey)
        {
            #region check valid
            //check valid
            if (myDocType == "SO")//SO
            {
                if (transferFrom != TransferFrom.Quotation)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }
            else if (myDocType == "DO")//DO
            {
                if (transferFrom != TransferFrom.Quotation && transferFrom != TransferFrom.SalesOrder)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }
            else if (myDocType == "IV" || myDocType == "CS")//IV,CS
            {
                if (transferFrom != TransferFrom.Quotation && transferFrom != TransferFrom.SalesOrder && transferFrom != TransferFrom.DeliveryOrder)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }
            else if (myDocType == "CN")//CN
            {
                if (transferFrom != TransferFrom.Invoice)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }
            else if (myDocType == "XS")//XS
            {
                if (transferFrom != TransferFrom.SalesOrder)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }
            else if (myDocType == "DR")//DR
            {
                if (transferFrom != TransferFrom.DeliveryOrder)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }
            #endregion

            DataRow[] dr;
            if (isNormalItem)
            {
                // A DtlKey of 0 matches every line of the item in that document; otherwise only
                // that one line. Item codes and document numbers are quote-escaped for the filter.
                if (fromDocDtlKey == 0)
                {
                    dr = myDataTablePartial.Select(string.Format("ISNULL(ItemCode, '') = '{0}' AND DocNo='{1}'", StringHelper.ToSingleQuoteString(itemCode), StringHelper.ToSingleQuoteString(transferFromDocNo)));
                }
                else
                {
                    dr = myDataTablePartial.Select(string.Format("ISNULL(ItemCode, '') = '{0}' AND DocNo='{1}' AND DtlKey = {2}", StringHelper.ToSingleQuoteString(itemCode), StringHelper.ToSingleQuoteString(transferFromDocNo), fromDocDtlKey));
                }
            }
            else
            {
                // Packages are resolved to their DocKey first; an unknown package code throws
                // before any row is searched.
                object packageDocKey = myDBSetting.ExecuteScalar("Select DocKey From Package where PackageCode=?", itemCode);
                if (packageDocKey == null)
                {
                    throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_ItemPackageNotFound));
                }
                long docKey = CYDETOR.Data.Convert.ToInt64(packageDocKey);
                if (fromDocDtlKey == 0)
                {
                    dr = myDataTablePartial.Select(string.Format("PackageDocKey = {0} AND DocNo='{1}'", docKey, StringHelper.ToSingleQuoteString(transferFromDocNo)));
                }
                else
                {
                    dr = myDataTablePartial.Select(string.Format("PackageDocKey = {0} AND DocNo='{1}' AND DtlKey = {2}", docKey, StringHelper.ToSingleQuoteString(transferFromDocNo), fromDocDtlKey));
                }
            }

            if (dr.Length == 0)
            {
                throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_ItemNotFoundOrFullTransferred, transferFromDocNo));
            }

            bool isAllowOverTransferOfQty = false;
            if (transferFrom == TransferFrom.Quotation && myDBReg.GetBoolean(new AllowOverTransferOfQtyFromQT()))
            {
                isAllowOverTransferOfQty = true;
            }
            else if (transferFrom == TransferFrom.SalesOrder && myDBReg.GetBoolean(new AllowOverTransferOfQtyFromSO()))
            {
                isAllowOverTransferOfQty = true;
            }

            // All item UOM rates are read once and searched in memory for each matched row.
            DataTable uomDataTable = myDBSetting.GetDataTable("Select ItemCode, UOM, Rate From ItemUOM",false);

            decimal rate = 0m;
            if (dr.Length == 1)
            {
                foreach (DataRow row in dr)
                {
                    // The rate of the requested UOM for the row's item is used; without one, the
                    // row's own rate is kept.
                    DataRow[] findItemUOMRate = uomDataTable.Select(string.Format("UOM = '{0}' AND ItemCode = '{1}'", StringHelper.ToSingleQuoteString(uom), StringHelper.ToSingleQuoteString(row["ItemCode"].ToString())));

                    if (findItemUOMRate.Length != 0)
                    {
                        rate = CYDETOR.Data.Convert.ToDecimal(findItemUOMRate[0]["Rate"]);
                    }
                    else
                    {
                        rate = CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
                    }
                    decimal previousPrice = myDecimalSetting.RoundPurchasePrice(row["UnitPrice"]);
                    decimal previousRate = CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
                    // The price is scaled to the new UOM. For example, 5 per piece at Rate 1 moved
                    // to a box of Rate 12 gives 60.
                    decimal modifiedPrice = ((previousPrice * rate) / (previousRate));
                    row["ModifiedUnitPrice"] = myDecimalSetting.RoundPurchasePrice(modifiedPrice);
                    row["NewUOM"] = uom;

                    if (isAllowOverTransferOfQty)
                    {
                        row["NewQty"] = qty;
                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            row["NewFOCQty"] = focQty;
                        }
                    }
                    else
                    {
                        // Remaining is held in smallest units, so it is divided by the new rate.
                        // For example, 24 remaining at Rate 12 allows at most 2.
                        if (qty <= CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) / rate)
                        {
                            row["NewQty"] = qty;
                        }
                        else
                        {
                            throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_NewQuantityMoreThanRemainQuantity, itemCode, transferFromDocNo));
                        }

                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            // FOC is compared with RemainingFOCQty directly, without dividing by
                            // the rate.
                            if (focQty <= CYDETOR.Data.Convert.ToDecimal(row["RemainingFOCQty"]))
                            {
                                row["NewFOCQty"] = focQty;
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
                decimal mylocalQty = qty;
                decimal localFOCQty = focQty;
                int index = 0;
                foreach (DataRow row in dr)
                {
                    DataRow[] findItemUOMRate = uomDataTable.Select(string.Format("UOM = '{0}' AND ItemCode = '{1}'", StringHelper.ToSingleQuoteString(uom), StringHelper.ToSingleQuoteString(row["ItemCode"].ToString())));

                    if (findItemUOMRate.Length != 0)
                    {
                        rate = CYDETOR.Data.Convert.ToDecimal(findItemUOMRate[0]["Rate"]);
                    }
                    else
                    {
                        rate = CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
                    }
                    decimal previousPrice = myDecimalSetting.RoundPurchasePrice(row["UnitPrice"]);
                    decimal previousRate = CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
                    decimal modifiedPrice = ((previousPrice * rate) / (previousRate));
                    row["ModifiedUnitPrice"] = myDecimalSetting.RoundPurchasePrice(modifiedPrice);
                    row["NewUOM"] = uom;
                    if (isAllowOverTransferOfQty)
                    {
                        // Over-transfer split: each row takes what it has left and the last row
                        // takes everything still open. Example with 20 requested over rows having
                        // 10 and 8 left at Rate 1: the first gets 10, the second gets the
                        // remaining 10 even though it has only 8 left.
                        if (mylocalQty > CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) / rate)
                        {
                            if (index == dr.Length - 1)
                            {
                                row["NewQty"] = mylocalQty;
                            }
                            else
                            {
                                row["NewQty"] = CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) / rate;
                            }
                            mylocalQty -= CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) / rate;
                        }
                        else if (mylocalQty <= (CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) / rate))
                        {
                            row["NewQty"] = mylocalQty;
                            mylocalQty = 0;
                        }

                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            if (localFOCQty > CYDETOR.Data.Convert.ToDecimal(row["RemainingFOCQty"]))
                            {
                                if (index == dr.Length - 1)
                                {
                                    row["NewFOCQty"] = localFOCQty;
                                }
                                else
                                {
                                    row["NewFOCQty"] = row["RemainingFOCQty"];
                                }
                                localFOCQty -= CYDETOR.Data.Convert.ToDecimal(row["RemainingFOCQty"]);
                            }
                            else if (localFOCQty <= CYDETOR.Data.Convert.ToDecimal(row["RemainingFOCQty"]))
                            {
                                row["NewFOCQty"] = localFOCQty;
                                localFOCQty = 0;
                            }
                        }
                    }
                    else
                    {
                        // Strict split: rows are filled greedily in match order. Example: 15 over
                        // rows with 10 and 8 left gives 10 and 5; 20 would give 10 and 8, leaving
                        // 2 and throwing at the last row.
                        if (mylocalQty > CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) / rate)
                        {
                            row["NewQty"] = CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) / rate;
                            mylocalQty -= CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) / rate;
                        }
                        else if (mylocalQty <= (CYDETOR.Data.Convert.ToDecimal(row["RemainingSmallestQty"]) / rate))
                        {
                            row["NewQty"] = mylocalQty;
                            mylocalQty = 0;
                        }
                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            if (localFOCQty > CYDETOR.Data.Convert.ToDecimal(row["RemainingFOCQty"]))
                            {
                                row["NewFOCQty"] = row["RemainingFOCQty"];
                                localFOCQty -= CYDETOR.Data.Convert.ToDecimal(row["RemainingFOCQty"]);
                            }
                            else if (localFOCQty <= CYDETOR.Data.Convert.ToDecimal(row["RemainingFOCQty"]))
                            {
                                row["NewFOCQty"] = localFOCQty;
                                localFOCQty = 0;
                            }
                        }

                        // Checked only after the last row, so every row is already marked when the
                        // error is raised.
                        if (index == dr.Length - 1)
                        {
                            if (mylocalQty > 0m)
                            {
                                throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_NewQuantityMoreThanRemainQuantity, itemCode, transferFromDocNo));
                            }

                            if (myDataTablePartial.Columns.Contains("FOCQty") && localFOCQty > 0)
                            {
                                throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidFOCQuantity, itemCode, transferFromDocNo));
                            }
                        }
                    }
                    index++;
                }
            }
        }
        #endregion

        #region InternalPartialTransfer
        /// <summary>
        /// Adds one new detail line for each marked source row. During the loop, auto price, grid
        /// refresh, undo and net total calculation are suspended, and the partial transfer counter
        /// is raised; all are restored in finally. The source master is transferred first when
        /// requested or when the document has no debtor yet. Afterwards, an oldest source date
        /// before the GST start may prompt for default tax codes, and UDF transfer messages are
        /// raised in one event.
        /// </summary>
        public void InternalPartialTransfer(DataRow[] fromRows, bool isTransferMaster, TransferFrom transferFrom)
        {
            if (fromRows.Length == 0)
                return;

            string msg = "";
            // New lines are numbered from the current last Seq, with a step of 16 per line.
            int seq = SeqUtils.GetLastSeq(GetValidDetailRows());
            bool enableAutoPrice = EnableAutoPrice;
            DBDateTime minDocDate = DBNull.Value;

            EnableAutoPrice = false;
            SuspendGridUpdateAndUndo(true);
            DisableCalcNetTotal();

            myPartialTransferCounter++;
            try
            {
                DataRow fromMasterRow = DocumentTransferHelper.GetMasterDataRow(myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), CYDETOR.Data.Convert.ToInt64(fromRows[0]["DocKey"]));

                if ((isTransferMaster || DebtorCode.ToString().Length == 0))
                {
                    if (fromMasterRow != null)
                    {
                        // The master copy here does not bring footers and is not marked as a full
                        // transfer.
                        FullTransferMasterData(fromMasterRow, transferFrom, false, false);
                    }
                }

                string fromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
                for (int i = 0; i < fromRows.Length; i++)
                {
                    DataRow newRow;
                    DataRow fromRow = fromRows[i];
                    newRow = mydtDetail.NewRow();
                    newRow.BeginEdit();

                    newRow["ItemCode"] = fromRow["ItemCode"];
                    newRow["UOM"] = fromRow["NewUOM"];
                    newRow["UserUOM"] = fromRow["UserUOM"];

                    if (
                        (transferFrom == TransferFrom.DeliveryOrder && myDocType == "IV") ||
                        (transferFrom == TransferFrom.DeliveryOrder && myDocType == "CS")
                       )
                    {
                        if ((fromRow["AccNo"] != DBNull.Value) && (mydtDetail.Columns.Contains("AccNo")) && (fromRow.Table.Columns.Contains("AccNo")))
                        {
                            newRow["AccNo"] = fromRow["AccNo"];
                        }
                    }

                    // New lines are flagged as GoodsReturn when the detail table has that column.
                    if (mydtDetail.Columns.Contains("GoodsReturn"))
                    {
                        newRow["GoodsReturn"] = CYDETOR.Data.Convert.BooleanToText(true);
                    }

                    // Quantity, converted price and discount come from the values
                    // SetPartialTransfer prepared.
                    newRow["Qty"] = fromRow["NewQty"];
                    newRow["UnitPrice"] = fromRow["ModifiedUnitPrice"];
                    newRow["Discount"] = fromRow["Discount"];

                    if (mydtDetail.Columns.Contains("SupplyPurchase"))
                    {
                        if (fromRow.Table.Columns.Contains("SupplyPurchase"))
                        {
                            newRow["SupplyPurchase"] = fromRow["SupplyPurchase"];
                        }
                        else
                        {
                            // Without a source value, SupplyPurchase defaults to "S" for
                            // non-package N lines and for V, D and P lines.
                            if ((newRow["DtlType"].ToString() == "N" && fromRow["PackageDocKey"] == DBNull.Value) || (newRow["DtlType"].ToString() == "V" || newRow["DtlType"].ToString() == "D" || newRow["DtlType"].ToString() == "P"))
                            {
                                newRow["SupplyPurchase"] = "S";
                            }
                        }
                    }

                    if (CheckMustCalculateTax())
                    {
                        if (fromRow["TaxType"] != DBNull.Value)
                        {
                            // Outside the excluded DO and IV pairs, a zero-rate crossing between
                            // the source master's date and DocDate swaps in the new default tax
                            // type without copying the rate. Otherwise tax type and rate are
                            // copied.
                            if (!((transferFrom == TransferFrom.DeliveryOrder && myDocType == "DR")
                                || (transferFrom == TransferFrom.DeliveryOrder && myDocType == "CS")
                                || (transferFrom == TransferFrom.DeliveryOrder && myDocType == "IV")
                                || (transferFrom == TransferFrom.Invoice && myDocType == "CN")
                                ))
                            {

                                if (CYDETOR.TelroNex.GSTHelper.IsGSTZeroRateCrossFromDocDate(myDBSetting, CYDETOR.Data.Convert.ToDateTime(fromMasterRow["DocDate"]), DocDate))
                                {
                                    string oldTaxType = fromRow["TaxType"].ToString();
                                    string taxType = CYDETOR.TelroNex.GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, oldTaxType);
                                    if (oldTaxType != taxType)
                                    {
                                        newRow["TaxType"] = taxType;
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

                    if (mydtDetail.Columns.Contains("FOCQty") && fromRow.Table.Columns.Contains("NewFOCQty"))
                        newRow["FOCQty"] = fromRow["NewFOCQty"];
                    newRow["FontStyle"] = fromRow["FontStyle"];
                    newRow["Numbering"] = fromRow["Numbering"];
                    newRow["Location"] = fromRow["Location"];
                    newRow["Description"] = fromRow["Description"];
                    if (fromRow["FurtherDescription"] != DBNull.Value)
                    {
                        newRow["FurtherDescription"] = Misc.Rtf.ToArialRichText(fromRow["FurtherDescription"].ToString());
                    }
                    else
                    {
                        newRow["FurtherDescription"] = DBNull.Value;
                    }
                    newRow["ProjNo"] = fromRow["ProjNo"];
                    newRow["DeptNo"] = fromRow["DeptNo"];
                    if (mydtDetail.Columns.Contains("DeliveryDate") && fromRow.Table.Columns.Contains("DeliveryDate"))
                    {
                        newRow["DeliveryDate"] = fromRow["DeliveryDate"];
                    }
                    if (mydtDetail.Columns.Contains("EstimatedDeliveryDate") && fromRow.Table.Columns.Contains("EstimatedDeliveryDate"))
                    {
                        newRow["EstimatedDeliveryDate"] = fromRow["EstimatedDeliveryDate"];
                    }
                    if (mydtDetail.Columns.Contains("YourPONo") && fromRow.Table.Columns.Contains("YourPONo"))
                    {
                        newRow["YourPONo"] = fromRow["YourPONo"];
                    }
                    if (mydtDetail.Columns.Contains("YourPODate") && fromRow.Table.Columns.Contains("YourPODate"))
                    {
                        newRow["YourPODate"] = fromRow["YourPODate"];
                    }

                    if ((mydtDetail.Columns.Contains("BatchNo") && fromRow.Table.Columns.Contains("BatchNo")))
                    {
                        newRow["BatchNo"] = fromRow["BatchNo"];
                    }

                    newRow["FromDocType"] = fromDocType;

                    // Lines from a DO record its number and date in the OurDO columns when the
                    // table has them.
                    if (transferFrom == TransferFrom.DeliveryOrder)
                    {
                        if (mydtDetail.Columns.Contains("OurDONo"))
                        {
                            newRow["OurDONo"] = fromRow["DocNo"];
                        }
                        if (mydtDetail.Columns.Contains("OurDODate"))
                        {
                            newRow["OurDODate"] = fromRow["DocDate"];
                        }
                    }
                    newRow["FromDocNo"] = fromRow["DocNo"];
                    newRow["FromDocDtlKey"] = fromRow["DtlKey"];
                    newRow["AddToSubTotal"] = fromRow["AddToSubTotal"];
                    newRow["Seq"] = seq;
                    seq += 16;
                    newRow["PrintOut"] = fromRow["PrintOut"];
                    newRow["MainItem"] = fromRow["MainItem"];
                    if (myDocType != "CN" && myDocType != "XS" && myDocType != "DR")
                    {
                        newRow["Transferable"] = fromRow["Transferable"];
                    }

                    // Only an exact full transfer (same quantity and UOM) copies the source
                    // SubTotal and TaxableAmt, so they match the source to the cent. Example: 5 of
                    // 5 in the same UOM copies them; 3 of 5 leaves them to be recalculated.
                    if (CYDETOR.Data.Convert.ToDecimal(fromRow["Qty"]) == CYDETOR.Data.Convert.ToDecimal(fromRow["NewQty"]) && fromRow["NewUOM"].ToString() == fromRow["UOM"].ToString())
                    {
                        newRow["SubTotal"] = fromRow["Subtotal"];
                        newRow["TaxableAmt"] = fromRow["TaxableAmt"];
                    }

                    newRow["TaxAdjustment"] = fromRow["TaxAdjustment"];
                    newRow["LocalTaxAdjustment"] = fromRow["LocalTaxAdjustment"];

                    if (fromDocType == "IV" && mydtDetail.Columns.Contains("TaxExportCountry"))
                    {
                        newRow["TaxExportCountry"] = fromRow["TaxExportCountry"];
                    }

                    // The row is added before the UDF and package transfers, which work with the
                    // added row.
                    mydtDetail.Rows.Add(newRow);

                    string fromTable = string.Format("{0}DTL", fromDocType);
                    string toTable = string.Format("{0}DTL", myDocType);
                    msg += CommonFunction.PerformUDFTransfer(fromTable, toTable, fromRow, newRow, myDBSetting, true);

                    // PackageDocKey is set after adding; package children are then created under
                    // the new line's DtlKey. Full quantity is passed when NewQty equals the source
                    // Qty.
                    newRow["PackageDocKey"] = fromRow["PackageDocKey"];
                    if (fromRow["PackageDocKey"].ToString().Trim().Length > 0)
                    {
                        PerformItemPackageTransfer(transferFrom, CYDETOR.Data.Convert.ToInt64(fromRow["DtlKey"]), CYDETOR.Data.Convert.ToInt64(newRow["DtlKey"]), CYDETOR.Data.Convert.ToDecimal(fromRow["Qty"]) == CYDETOR.Data.Convert.ToDecimal(fromRow["NewQty"]));
                    }
                    PartialTransferDetail(transferFrom, fromRow, newRow);

                    // Tracks the oldest source date, used for the GST start date check after the
                    // loop.
                    if (minDocDate == DBNull.Value)
                    {
                        minDocDate = CYDETOR.Data.Convert.ToDateTime(fromRow["DocDate"]);
                    }
                    else if (CYDETOR.Data.Convert.ToDateTime(fromRow["DocDate"]).CompareTo(minDocDate) < 0)
                    {
                        minDocDate = CYDETOR.Data.Convert.ToDateTime(fromRow["DocDate"]);
                    }
                    RunPartialTransferEvent(newRow, fromDocType, fromRow, fromMasterRow);
                    newRow.EndEdit();
                }

                // Only IV, CS, DO, SO and CN offer to reapply default tax codes when a source
                // predates the GST start date and the user confirms.
                if (myDocType == "IV" || myDocType == "CS" || myDocType == "DO" || myDocType == "SO" || myDocType == "CN")
                {
                    if (minDocDate != DBNull.Value && IsDocDateBeforeGSTStartDate(minDocDate))
                    {
                        if (ConfirmApplyDefaultTaxCode())
                        {
                            UpdateAllDetailTaxType();
                        }
                    }
                }

                if (msg.Length > 0)
                {
                    OnErrorOccurDuringTransferEvent(msg);
                }
            }
            finally
            {
                // The counter is lowered only while positive, and the saved auto price setting is
                // put back even when the transfer fails.
                if (myPartialTransferCounter > 0)
                    myPartialTransferCounter--;

                EnableCalcNetTotal();
                ResumeGridUpdateAndUndo(true);
                EnableAutoPrice = enableAutoPrice;
            }
        }

        /// <summary>
        /// loop for extra modifications per document transfer(select item, choose from list)
        /// </summary>
        /// <param name="fromRow"></param>
        /// <param name="newRow"></param>
        protected virtual void PartialTransferDetail(TransferFrom transferFrom, DataRow fromRow, DataRow newRow)
        {
        }
        #endregion

        #region InternalFullTransfer
        /// <summary>
        /// Transfers whole source documents and reverses deselected ones. Documents already marked
        /// as transferred in myFullTransferredTable are skipped. The option picks one line per
        /// source line (Detail), one line per document (FooterOnly), or one summary line for all
        /// selected documents (SummaryFooter). Each transfer is recorded with the target type, key
        /// and, where there is one, the target DtlKey. Deselecting clears the record and deletes
        /// the matching fully transferred lines.
        /// </summary>
        public void InternalFullTransfer(TransferFrom transferFrom, long[] selectedDocKeys, long[] deselectedDocKeys, FullTransferOption option, bool transferDocumentInfo)
        {
            if (selectedDocKeys.Length == 0 && deselectedDocKeys.Length == 0)
                return;

            bool enableAutoPrice = EnableAutoPrice;
            EnableAutoPrice = false;
            DBDateTime minDocDate = DBNull.Value;

            SuspendGridUpdateAndUndo(true);
            DisableCalcNetTotal();
            myFullTransferCounter++;

            try
            {
                // Master data comes from the first selected document, with footers, as a full
                // transfer.
                if (transferDocumentInfo || DebtorCode.ToString().Length == 0)
                {
                    if (selectedDocKeys.Length != 0)
                    {
                        DataRow fromRow = DocumentTransferHelper.GetMasterDataRow(myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), selectedDocKeys[0]);
                        if (fromRow != null)
                        {
                            FullTransferMasterData(fromRow, transferFrom, true, true);
                        }
                    }
                }

                string transferFromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);

                decimal unitPrice = 0, localTotalCost = 0, localFOCTotalCost = 0;
                StringBuilder sbDocNo = new StringBuilder(), sbDocKeyList = new StringBuilder();
                DataRow selectedOption2Row = null;
                if (option == FullTransferOption.SummaryFooter)
                {
                    // The summary line is created before the loop so every source document can
                    // record its DtlKey as ToDtlKey.
                    selectedOption2Row = mydtDetail.NewRow();
                }
                foreach (long selectedDocKey in selectedDocKeys)
                {
                    DataRow fromMasterRow = DocumentTransferHelper.GetMasterDataRow(myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), selectedDocKey);
                    if (fromMasterRow != null)
                    {
                        DataRow row = myFullTransferredTable.Rows.Find(new object[] { transferFromDocType, selectedDocKey });
                        // A recorded document whose Transfer flag is still true is not transferred
                        // again.
                        if (row == null || (!CYDETOR.Data.Convert.ToBoolean(row["Transfer"])))
                        {
                            long detailKey = 0;
                            if (option == FullTransferOption.Detail)
                            {
                                InternalFullTransfer1(fromMasterRow, transferFrom);
                            }
                            else if (option == FullTransferOption.FooterOnly)
                            {
                                detailKey = InternalFullTransfer2(fromMasterRow, transferFrom);
                            }
                            else
                            {
                                InternalFullTransfer3(fromMasterRow, transferFrom, ref unitPrice, ref localTotalCost, ref localFOCTotalCost, sbDocNo, sbDocKeyList);

                                // Under SummaryFooter every source document records the shared
                                // summary line's key.
                                if (detailKey == 0)
                                {
                                    detailKey = CYDETOR.Data.Convert.ToInt64(selectedOption2Row["DtlKey"]);
                                }
                            }

                            if (row == null)
                            {
                                row = myFullTransferredTable.NewRow();
                                row["DocType"] = transferFromDocType;
                                row["DocKey"] = selectedDocKey;
                                row["DocNo"] = fromMasterRow["DocNo"];
                                myFullTransferredTable.Rows.Add(row);
                            }
                            row["ToDocType"] = myDocType;
                            row["ToDocKey"] = DocKey;
                            row["Transfer"] = true;

                            // Detail transfers create many lines, so no single ToDtlKey is
                            // recorded.
                            if (detailKey == 0)
                                row["ToDtlKey"] = DBNull.Value;
                            else
                                row["ToDtlKey"] = detailKey;

                            if (minDocDate == DBNull.Value)
                            {
                                minDocDate = CYDETOR.Data.Convert.ToDateTime(fromMasterRow["DocDate"]);
                            }
                            else if (CYDETOR.Data.Convert.ToDateTime(fromMasterRow["DocDate"]).CompareTo(minDocDate) < 0)
                            {
                                minDocDate = CYDETOR.Data.Convert.ToDateTime(fromMasterRow["DocDate"]);
                            }
                        }
                    }
                }

                if (option == FullTransferOption.SummaryFooter)
                {
                    // The summary line gets Qty 1, Rate 1 and UnitPrice equal to the summed
                    // NetTotals. For example, documents of 100 and 250 give one line at 350. Its
                    // further description lists the DocNos, and FullTransferFromDocList holds the
                    // type-and-key list read by CalcDiffForCreditControl.
                    selectedOption2Row["UnitPrice"] = unitPrice;
                    selectedOption2Row["Qty"] = 1;
                    selectedOption2Row["Rate"] = 1;
                    selectedOption2Row["FurtherDescription"] = Misc.Rtf.ToArialRichText(sbDocNo.ToString());
                    selectedOption2Row["FullTransferOption"] = "3";
                    selectedOption2Row["Seq"] = SeqUtils.GetLastSeq(GetValidDetailRows());
                    if (transferFrom == TransferFrom.DeliveryOrder)
                    {
                        if (mydtDetail.Columns.Contains("LocalTotalCost"))
                        {
                            selectedOption2Row["LocalTotalCost"] = myDecimalSetting.RoundCost(localTotalCost);
                        }
                        if (mydtDetail.Columns.Contains("LocalFOCTotalCost"))
                        {
                            selectedOption2Row["LocalFOCTotalCost"] = myDecimalSetting.RoundCost(localFOCTotalCost);
                        }
                    }
                    selectedOption2Row["FullTransferFromDocList"] = sbDocKeyList.ToString();
                    selectedOption2Row.EndEdit();

                    mydtDetail.Rows.Add(selectedOption2Row);
                    RunFullTransferOption3Event(selectedOption2Row, transferFromDocType);
                }

                foreach (long deselectedDocKey in deselectedDocKeys)
                {
                    DataRow fromMasterRow = DocumentTransferHelper.GetMasterDataRow(myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), deselectedDocKey);

                    if (fromMasterRow != null)
                    {
                        // The record stays but is marked as not transferred, with the target
                        // fields cleared.
                        DataRow row = myFullTransferredTable.Rows.Find(new object[] { transferFromDocType, deselectedDocKey });
                        if (row != null && CYDETOR.Data.Convert.ToBoolean(row["Transfer"]))
                        {
                            row["Transfer"] = false;
                            row["ToDocType"] = DBNull.Value;
                            row["ToDocKey"] = DBNull.Value;
                            row["ToDtlKey"] = DBNull.Value;
                        }

                        DataTable fromTableDTL = myDBSetting.GetDataTable(string.Format("SELECT DtlKey FROM {0}DTL WHERE DocKey=?", transferFromDocType), true, deselectedDocKey);

                        // Only lines from full transfers with a source DtlKey are removed, and
                        // only when that key belongs to the deselected document's detail lines.
                        foreach (DataRow row1 in mydtDetail.Select("FullTransferOption IS NOT NULL AND FromDocDtlKey IS NOT NULL"))
                        {
                            if (fromTableDTL.Rows.Find(CYDETOR.Data.Convert.ToInt64(row1["FromDocDtlKey"])) != null)
                            {
                                row1.Delete();
                            }
                        }
                    }
                }

                if (myDocType == "IV" || myDocType == "CS" || myDocType == "DO" || myDocType == "SO" || myDocType == "CN")
                {
                    if (minDocDate != DBNull.Value && IsDocDateBeforeGSTStartDate(minDocDate))
                    {
                        if (ConfirmApplyDefaultTaxCode())
                        {
                            UpdateAllDetailTaxType();
                        }
                    }
                }
            }
            finally
            {
                // Restores the counter, net total calculation, grid and auto price even when the
                // transfer fails.
                if (myFullTransferCounter > 0)
                    myFullTransferCounter--;

                EnableCalcNetTotal();
                ResumeGridUpdateAndUndo(false);
                EnableAutoPrice = enableAutoPrice;
            }
        }

        /// <summary>
        /// Copies each detail line of one source document into a new line (FullTransferOption "1").
        /// Each line gets the next Seq, the source fields, tax, provenance and package children,
        /// plus bonus point settings for the five bonus-point document types. D lines become N
        /// lines with CalcByPercent cleared and the source SubTotal kept. UDFs, serial numbers and
        /// the option 1 event run per line.
        /// </summary>
        private void InternalFullTransfer1(DataRow fromMasterRow, TransferFrom transferFrom)
        {
            string fromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
            long fromDocKey = CYDETOR.Data.Convert.ToInt64(fromMasterRow["DocKey"]);
            DataTable fromTableDTL = TransferHelper.Create(myDBSetting, transferFrom).GetFullTransferDetailTable(fromDocKey);
            for (int i = 0; i < fromTableDTL.Rows.Count; i++)
            {
                // Seq is read again on every pass because each added row raises the last Seq.
                int seq = SeqUtils.GetLastSeq(GetValidDetailRows());
                DataRow fromRow = fromTableDTL.Rows[i];
                DataRow newRow = mydtDetail.NewRow();
                newRow.BeginEdit();
                newRow["Seq"] = seq;
                // ItemCode and UOM are copied before the other fields, and GoodsReturn is set
                // between the two copies.
                DataRowHelper.CopyDataRow(fromRow, newRow, "ItemCode;UOM");

                if (mydtDetail.Columns.Contains("GoodsReturn"))
                {
                    newRow["GoodsReturn"] = CYDETOR.Data.Convert.BooleanToText(true);
                }

                DataRowHelper.CopyDataRow(fromRow, newRow, "UserUOM;UnitPrice;Discount;Qty;FontStyle;Numbering;Location;Description;ProjNo;DeptNo;CalcByPercent;DtlType;SubTotal;TaxableAmt");

                if (
                    (transferFrom == TransferFrom.DeliveryOrder && myDocType == "IV") ||
                    (transferFrom == TransferFrom.DeliveryOrder && myDocType == "CS")
                   )
                {
                    if ((fromRow["AccNo"] != DBNull.Value) && (mydtDetail.Columns.Contains("AccNo")) && (fromRow.Table.Columns.Contains("AccNo")))
                    {
                        newRow["AccNo"] = fromRow["AccNo"];
                    }
                }

                if (fromRow["FurtherDescription"] != DBNull.Value)
                {
                    newRow["FurtherDescription"] = Misc.Rtf.ToArialRichText(fromRow["FurtherDescription"].ToString());
                }
                else
                {
                    newRow["FurtherDescription"] = DBNull.Value;
                }

                if (mydtDetail.Columns.Contains("FOCQty") && fromTableDTL.Columns.Contains("FOCQty"))
                    newRow["FOCQty"] = fromRow["FOCQty"];
                if (mydtDetail.Columns.Contains("DeliveryDate") && fromTableDTL.Columns.Contains("DeliveryDate"))
                {
                    newRow["DeliveryDate"] = fromRow["DeliveryDate"];
                }
                if (mydtDetail.Columns.Contains("EstimatedDeliveryDate") && fromTableDTL.Columns.Contains("EstimatedDeliveryDate"))
                {
                    newRow["EstimatedDeliveryDate"] = fromRow["EstimatedDeliveryDate"];
                }
                if (mydtDetail.Columns.Contains("YourPONo") && fromTableDTL.Columns.Contains("YourPONo"))
                {
                    newRow["YourPONo"] = fromRow["YourPONo"];
                }
                if (mydtDetail.Columns.Contains("YourPODate") && fromTableDTL.Columns.Contains("YourPODate"))
                {
                    newRow["YourPODate"] = fromRow["YourPODate"];
                }

                if ((mydtDetail.Columns.Contains("BatchNo") && fromTableDTL.Columns.Contains("BatchNo")))
                {
                    newRow["BatchNo"] = fromRow["BatchNo"];
                }
                if (mydtDetail.Columns.Contains("LocalTotalCost") && fromTableDTL.Columns.Contains("LocalTotalCost"))
                {
                    newRow["LocalTotalCost"] = fromRow["LocalTotalCost"];
                }
                if (mydtDetail.Columns.Contains("LocalFOCTotalCost") && fromTableDTL.Columns.Contains("LocalFOCTotalCost"))
                {
                    newRow["LocalFOCTotalCost"] = fromRow["LocalFOCTotalCost"];
                }
                if (mydtDetail.Columns.Contains("SupplyPurchase"))
                {
                    if (fromTableDTL.Columns.Contains("SupplyPurchase"))
                    {
                        newRow["SupplyPurchase"] = fromRow["SupplyPurchase"];
                    }
                    else
                    {
                        if ((newRow["DtlType"].ToString() == "N" && fromRow["PackageDocKey"] == DBNull.Value) || (newRow["DtlType"].ToString() == "V" || newRow["DtlType"].ToString() == "D" || newRow["DtlType"].ToString() == "P"))
                        {
                            newRow["SupplyPurchase"] = "S";
                        }
                    }
                }

                if (CheckMustCalculateTax())
                {
                    if (fromRow["TaxType"] != DBNull.Value)
                    {
                        if (!((transferFrom == TransferFrom.DeliveryOrder && myDocType == "DR")
                            || (transferFrom == TransferFrom.DeliveryOrder && myDocType == "CS")
                            || (transferFrom == TransferFrom.DeliveryOrder && myDocType == "IV")
                            || (transferFrom == TransferFrom.Invoice && myDocType == "CN")
                            ))
                        {
                            if (CYDETOR.TelroNex.GSTHelper.IsGSTZeroRateCrossFromDocDate(myDBSetting, CYDETOR.Data.Convert.ToDateTime(fromMasterRow["DocDate"]), DocDate))
                            {
                                string oldTaxType = fromRow["TaxType"].ToString();
                                string taxType = CYDETOR.TelroNex.GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, oldTaxType);
                                if (oldTaxType != taxType)
                                {
                                    newRow["TaxType"] = taxType;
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
                    if ((newRow.Table.Columns.Contains("OurDONo")))
                    {
                        newRow["OurDONo"] = fromMasterRow["DocNo"];
                    }
                    if ((newRow.Table.Columns.Contains("OurDODate")))
                    {
                        newRow["OurDODate"] = fromMasterRow["DocDate"];
                    }
                }

                newRow["FromDocType"] = fromDocType;
                newRow["FullTransferFromDocList"] = string.Format("{0}{1}", fromDocType, fromMasterRow["DocKey"].ToString());
                newRow["FromDocNo"] = fromMasterRow["DocNo"];

                if (fromRow["SubTotal"] != DBNull.Value)
                {
                    if (fromRow["DtlType"].ToString() == "D" || fromRow["DtlType"].ToString() == "V")
                    {
                        // AccNo is read before DtlType and SubTotal are rewritten and put back
                        // after them, so those writes leave it as it was.
                        object previousAccNo = newRow.Table.Columns.Contains("AccNo") ? newRow["AccNo"] : DBNull.Value;
                        if (fromRow["DtlType"].ToString() == "D")
                        {
                            newRow["DtlType"] = "N";
                            if (newRow.Table.Columns.Contains("CalcByPercent"))
                                newRow["CalcByPercent"] = DBNull.Value;
                            newRow["SubTotal"] = fromRow["SubTotal"];
                        }
                        else
                        {
                            newRow["DtlType"] = fromRow["DtlType"];
                            newRow["SubTotal"] = fromRow["SubTotal"];
                        }
                        if (newRow.Table.Columns.Contains("AccNo"))
                            newRow["AccNo"] = previousAccNo;
                    }
                }

                DataRowHelper.CopyDataRow(fromRow, newRow, "AddToSubTotal;PrintOut;MainItem;TaxAdjustment;LocalTaxAdjustment");

                if (fromRow.Table.Columns.Contains("Transferable") && newRow.Table.Columns.Contains("Transferable"))
                {
                    newRow["Transferable"] = fromRow["Transferable"];
                }

                newRow["FromDocDtlKey"] = fromRow["DtlKey"];
                newRow["FullTransferOption"] = "1";

                if (fromDocType == "IV" && mydtDetail.Columns.Contains("TaxExportCountry"))
                {
                    newRow["TaxExportCountry"] = fromRow["TaxExportCountry"];
                }

                // For the five bonus-point document types, the line takes the item's bonus point
                // flag and, under EachItemQuantity, its points.
                if (myDocType == "IV" || myDocType == "CS" || myDocType == "CN" || myDocType == "DN" || myDocType == "BR")
                {
                    DataRow itemRow = InvoicingHelper.GetItemRow(myCommonCommand.DBSetting, newRow["ItemCode"].ToString(), true);
                    if (itemRow != null)
                    {
                        newRow["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText((CYDETOR.Data.Convert.TextToBoolean(itemRow["IsCalcBonusPoint"])));
                    }

                    if (this.mySalesCommonCommand.BonusPointMethod == BonusPointCalculationMethod.EachItemQuantity && myRecalculateMemberPoint)
                    {
                        CalculateBonusPointBasedOnItemQty(newRow);
                    }
                }

                mydtDetail.Rows.Add(newRow);

                string fromTable = string.Format("{0}DTL", fromDocType);
                string toTable = string.Format("{0}DTL", myDocType);
                // User-defined fields are copied between the source and target detail tables once
                // the row is added.
                CommonFunction.TransferUDF(myDBSetting, fromTable, toTable, fromRow, newRow);

                FullTransferOption1TransferSerialNo(fromRow, newRow);

                newRow["PackageDocKey"] = fromRow["PackageDocKey"];
                if (fromRow["PackageDocKey"].ToString().Trim().Length > 0)
                {
                    PerformItemPackageTransfer(transferFrom, CYDETOR.Data.Convert.ToInt64(fromRow["DtlKey"]), CYDETOR.Data.Convert.ToInt64(newRow["DtlKey"]), true);
                }

                RunFullTransferOption1Event(newRow, fromDocType, fromRow, fromMasterRow);

                newRow.EndEdit();
            }
        }

        /// <summary>
        /// Adds one line that stands for a whole source document (FullTransferOption "2"). The line
        /// takes the DocNo as description, Qty 1, Rate 1, the document's NetTotal as price and its
        /// note as further description. A DO also brings its summed costs and its number and date.
        /// Returns the new line's DtlKey for the transfer record.
        /// </summary>
        private long InternalFullTransfer2(DataRow fromMasterRow, TransferFrom transferFrom)
        {
            string fromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
            long fromDocKey = CYDETOR.Data.Convert.ToInt64(fromMasterRow["DocKey"]);
            TransferHelper.Create(myDBSetting, transferFrom);

            DataRow fromRow = mydtDetail.NewRow();
            fromRow["Description"] = fromMasterRow["DocNo"];
            fromRow["Qty"] = 1;
            fromRow["Rate"] = 1;
            fromRow["UnitPrice"] = fromMasterRow["NetTotal"];
            if (fromMasterRow["Note"] != DBNull.Value)
            {
                fromRow["FurtherDescription"] = Misc.Rtf.ToArialRichText(fromMasterRow["Note"].ToString());
            }

            fromRow["FullTransferOption"] = "2";
            fromRow["Seq"] = SeqUtils.GetLastSeq(GetValidDetailRows());
            if (transferFrom == TransferFrom.DeliveryOrder)
            {
                if (mydtDetail.Columns.Contains("LocalTotalCost"))
                {
                    // The column aliases make the sums readable by name; a null sum is passed
                    // through RoundCost.
                    DataRow firstDataRow = myDBSetting.GetFirstDataRow("SELECT SUM(LocalTotalCost) AS localTotalCost, SUM(LocalFOCTotalCost) AS LocalFOCTotalCost FROM DODTL WHERE DocKey = ?",
                        CYDETOR.Data.Convert.ToInt64(fromMasterRow["DocKey"]));
                    if (firstDataRow != null)
                    {
                        fromRow["LocalTotalCost"] = myDecimalSetting.RoundCost(firstDataRow["LocalTotalCost"]);
                        fromRow["LocalFOCTotalCost"] = myDecimalSetting.RoundCost(firstDataRow["LocalFOCTotalCost"]);
                    }
                }
                if ((fromRow.Table.Columns.Contains("OurDONo")))
                {
                    fromRow["OurDONo"] = fromMasterRow["DocNo"];
                }
                if ((fromRow.Table.Columns.Contains("OurDODate")))
                {
                    fromRow["OurDODate"] = fromMasterRow["DocDate"];
                }
            }
            fromRow["FullTransferFromDocList"] = string.Format("{0}{1}", fromDocType, fromDocKey.ToString());
            fromRow["FromDocType"] = fromDocType;
            fromRow["FromDocNo"] = fromMasterRow["DocNo"];
            fromRow.EndEdit();
            mydtDetail.Rows.Add(fromRow);
            RunFullTransferOption2Event(fromRow, fromDocType, fromMasterRow);
            return CYDETOR.Data.Convert.ToInt64(fromRow["DtlKey"]);
        }

        /// <summary>
        /// Adds one source document to the running summary-line totals: its NetTotal, its DocNo
        /// appended with " ," between entries, DO cost sums, and its type and key. Example: SO keys
        /// 12 then 15 build "SO12,SO15".
        /// </summary>
        private void InternalFullTransfer3(DataRow fromMasterRow, TransferFrom transferFrom, ref decimal subTotal, ref decimal localTotalCost, ref decimal localFOCTotalCost, StringBuilder sbDocNo, StringBuilder sbDocKeyList)
        {
            subTotal += CYDETOR.Data.Convert.ToDecimal(fromMasterRow["NetTotal"]);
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
                DataRow fromRow = myDBSetting.GetFirstDataRow("SELECT SUM(LocalTotalCost) AS localTotalCost, SUM(LocalFOCTotalCost) AS LocalFOCTotalCost FROM DODTL WHERE DocKey = ?",
                    CYDETOR.Data.Convert.ToInt64(fromMasterRow["DocKey"]));

                if (fromRow != null)
                {
                    localTotalCost += CYDETOR.Data.Convert.ToDecimal(fromRow["LocalTotalCost"]);
                    localFOCTotalCost += CYDETOR.Data.Convert.ToDecimal(fromRow["LocalFOCTotalCost"]);
                }
            }

            if (sbDocKeyList.Length > 0)
            {
                sbDocKeyList.Append(",");
            }
            sbDocKeyList.Append(TransferHelper.TransferFromToDocumentType(transferFrom));
            sbDocKeyList.Append(fromMasterRow["DocKey"].ToString());
        }

        /// <summary>
        /// Copies the header of a source document onto this document's master row. The debtor also
        /// reloads the posting account group. Addresses, term, agent, currency, exemption, remarks
        /// and reference are copied, and footers only when transferFooter is set. The DocDate and
        /// DocNo take-over follows the registry settings. UDFs are transferred last inside the same
        /// edit.
        /// </summary>
        protected void FullTransferMasterData(DataRow firstMasterRow, TransferFrom transferFrom, bool transferFooter, bool isFullTransfer)
        {
            DataRow masterRow = MasterRow;
            masterRow.BeginEdit();

            if (firstMasterRow["DebtorCode"] != DBNull.Value)
            {
                if (!masterRow["DebtorCode"].Equals(firstMasterRow["DebtorCode"]))
                    masterRow["DebtorCode"] = firstMasterRow["DebtorCode"];

                object accountGroup = myDBSetting.ExecuteScalar("SELECT AccountGroup FROM DEBTOR WHERE AccNo=?", masterRow["DebtorCode"].ToString());
                if (accountGroup != null)
                {
                    PostingAccountGroupCommand cmd = PostingAccountGroupCommand.Create(myDBSetting);
                    myPostingAccountGroupEntity = cmd.GetPostingAccountGroup(accountGroup.ToString());
                }
            }

            DataRowHelper.CopyDataRow(firstMasterRow, masterRow, "DebtorName;Phone1;Fax1;Attention;Ref;DisplayTerm;BranchCode;SalesAgent;InvAddr1;InvAddr2;InvAddr3;InvAddr4;DeliverAddr1;DeliverAddr2;DeliverAddr3;DeliverAddr4;DeliverPhone1;DeliverFax1;DeliverContact;SalesExemptionNo;SalesExemptionExpiryDate;Remark1;Remark2;Remark3;Remark4;ExternalLink;CurrencyCode;CurrencyRate;ToTaxCurrencyRate;RefDocNo");
            if (masterRow.Table.Columns.Contains("ShipVia") && firstMasterRow.Table.Columns.Contains("ShipVia") && !masterRow["ShipVia"].Equals(firstMasterRow["ShipVia"]))
                masterRow["ShipVia"] = firstMasterRow["ShipVia"];
            if (masterRow.Table.Columns.Contains("ShipInfo") && firstMasterRow.Table.Columns.Contains("ShipInfo") && !masterRow["ShipInfo"].Equals(firstMasterRow["ShipInfo"]))
                masterRow["ShipInfo"] = firstMasterRow["ShipInfo"];

            if (masterRow.Table.Columns.Contains("SalesLocation") && firstMasterRow.Table.Columns.Contains("SalesLocation") && !masterRow["SalesLocation"].Equals(firstMasterRow["SalesLocation"]))
                masterRow["SalesLocation"] = firstMasterRow["SalesLocation"];
            // OurInvoiceNo takes the source DocNo when the source number differs from this
            // document's.
            if (masterRow.Table.Columns.Contains("OurInvoiceNo") && firstMasterRow.Table.Columns.Contains("DocNo") && !masterRow["DocNo"].Equals(firstMasterRow["DocNo"]))
                masterRow["OurInvoiceNo"] = firstMasterRow["DocNo"];
            if (masterRow.Table.Columns.Contains("InclusiveTax") && firstMasterRow.Table.Columns.Contains("InclusiveTax") && !masterRow["InclusiveTax"].Equals(firstMasterRow["InclusiveTax"]))
                masterRow["InclusiveTax"] = firstMasterRow["InclusiveTax"];

            if (!masterRow["Note"].Equals(firstMasterRow["Note"]))
            {
                if (firstMasterRow["Note"] != DBNull.Value)
                {
                    masterRow["Note"] = Misc.Rtf.ToArialRichText(firstMasterRow["Note"].ToString());
                }
                else
                {
                    masterRow["Note"] = DBNull.Value;
                }
            }

            #region footer
            if (myCommonCommand.GetFooterRecord(1).Enable && transferFooter)
            {
                DataRowHelper.CopyDataRow(firstMasterRow, masterRow, "Footer1Param;Footer1Amt;Footer1LocalAmt;Footer1TaxType;Footer1TaxRate;Footer1Tax;Footer1LocalTax");
            }

            if (myCommonCommand.GetFooterRecord(2).Enable && transferFooter)
            {
                DataRowHelper.CopyDataRow(firstMasterRow, masterRow, "Footer2Param;Footer2Amt;Footer2LocalAmt;Footer2TaxType;Footer2TaxRate;Footer2Tax;Footer2LocalTax");
            }

            if (myCommonCommand.GetFooterRecord(3).Enable && transferFooter)
            {
                DataRowHelper.CopyDataRow(firstMasterRow, masterRow, "Footer3Param;Footer3Amt;Footer3LocalAmt;Footer3TaxType;Footer3TaxRate;Footer3Tax;Footer3LocalTax");
            }

            #endregion

            // For DO to IV, both the date rule and the number rule come from dedicated registry
            // settings. All other pairs use the common date setting and never take the source
            // number.
            bool useTransferedDocDate = false;
            bool transferDONoToInvoiceNo = false;
            if (transferFrom == TransferFrom.DeliveryOrder && myDocType == "IV")
            {
                useTransferedDocDate = myDBReg.GetBoolean(new UseTransferedDODate());
                transferDONoToInvoiceNo = myDBReg.GetBoolean(new TransferDONoToInvoiceNo());
            }
            else
            {
                useTransferedDocDate = myCommonCommand.UseTransferedDocumentDate;
            }

            if (useTransferedDocDate && !masterRow["DocDate"].Equals(firstMasterRow["DocDate"]))
            {
                masterRow["DocDate"] = firstMasterRow["DocDate"];
            }

            if (transferDONoToInvoiceNo && !masterRow["DocNo"].Equals(firstMasterRow["DocNo"]))
            {
                masterRow["DocNo"] = firstMasterRow["DocNo"];
            }

            if (transferFrom == TransferFrom.SalesOrder && myDocType == "DO")
            {
                if (CYDETOR.Data.Convert.TextToBoolean(firstMasterRow["CanTransferByValue"]))
                {
                    // A DO made from an SO that allows value transfer becomes non-transferable
                    // once an IV line already refers to that SO.
                    if (myDBSetting.ExecuteScalar("Select ValueXferSODocKey From IVDTL Where ValueXferSODocKey=?", firstMasterRow["DocKey"]) != null)
                    {
                        masterRow["Transferable"] = CYDETOR.Data.Convert.BooleanToText(false);
                    }
                }
            }

            if (isFullTransfer && transferFrom == TransferFrom.Invoice && myDocType == "CN")
            {
                // A full IV to CN transfer flags rounding adjustment when the invoice had a
                // non-zero RoundAdj.
                masterRow["IsRoundAdj"] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToDecimal(firstMasterRow["RoundAdj"]) != 0);
            }

            string fromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
            CommonFunction.TransferUDF(myDBSetting, fromDocType, myDocType, firstMasterRow, masterRow);
            masterRow.EndEdit();
        }
        #endregion

        #region FullTransfer / PartialTransfer

        /// <summary>
        /// Resolves DocNos to DocKeys of the source type in a single query and runs a full transfer
        /// of them. Throws when no debtor is set, and returns false when none of the numbers
        /// exists. Unknown numbers among found ones are simply left out.
        /// </summary>
        public bool FullTransfer(string[] fromDocNos, TransferFrom transferFrom, FullTransferOption transferOption, bool transferDocumentInfo)
        {
            if ((string)DebtorCode == "")
            {
                throw new AppException(Localizer.GetString(SalesCommonStringId.ErrorMessage_DebtorCodeIsEmpty));
            }

            string docNos = StringHelper.ToList2String(fromDocNos);
            string fromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);

            DataTable dt = myDBSetting.GetDataTable(
                string.Format(
                "SELECT DocKey FROM {0} WHERE DocNo IN (SELECT * FROM LIST2(?))", fromDocType), false, docNos);

            if (dt.Rows.Count == 0)
            {
                return false;
            }

            long[] fromDocKeys = new long[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                fromDocKeys[i] = CYDETOR.Data.Convert.ToInt64(dt.Rows[i]["DocKey"]);
            }

            InternalFullTransfer(transferFrom, fromDocKeys, new long[] { }, transferOption, transferDocumentInfo);
            return true;
        }

        /// <summary>
        /// Overload that also transfers the document header information.
        /// </summary>
        public bool FullTransfer(string[] fromDocNos, TransferFrom transferFrom, FullTransferOption transferOption)
        {
            return FullTransfer(fromDocNos, transferFrom, transferOption, true);
        }
        #endregion
    }
    #endregion
}
