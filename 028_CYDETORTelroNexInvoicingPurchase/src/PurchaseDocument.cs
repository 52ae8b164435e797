/*
 * Runs the purchase side of the shared invoicing document. It fills and reprices detail rows from
 * the item, UOM and creditor tables, spreads landed charges and duty over detail and package rows,
 * checks credit and overdue limits before a save, and copies lines in from earlier documents by
 * partial or full transfer. The constructor loads the creditor's discount, tax type and posting
 * account group into fields that later pricing, tax and account steps read. Column-change handlers
 * turn column events off while they write, so their own changes don't call them again. Transfers
 * turn off auto pricing, grid updates and net total recalculation, and turn them back on in
 * finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.PurchaseCreditControl;
using CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.RegistryID.AutoPriceID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Parser;




namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using UpdateItemPriceConfirmationOption = CYDETOR.TelroNex.RegistryID.AutoPriceID.UpdateItemPriceConfirmationOption;
    using UpdateItemPriceOption = CYDETOR.TelroNex.RegistryID.AutoPriceID.UpdateItemPriceOption;
    using DefaultDocumentRoundingMethod = CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod;
	/// <summary>
	/// Asked through ConfirmPriceBookRule before UpdateAllDetailFromAutoPrice reprices the lines. A
	/// true result allows the repricing. When no handler is attached, ConfirmPriceBookRule treats
	/// the answer as true.
	/// </summary>
	public delegate bool ConfimUpdatePriceBookRulesEventHandler();


	#region compulsory functions

	/// <summary>
	/// Abstract base for the purchase documents. Behaviour branches on DocType or myDocType codes
	/// such as PI, CP, GR, PO, PR, XP and GT, so a new purchase type has to be added to each branch
	/// that should cover it.
	/// </summary>
	public abstract class PurchaseDocument : InvoicingDocument
	{
        /// <summary>
        /// Raised by CheckCreditControl when the credit limit status is anything other than
        /// NoBlock. The handler gets the CreditControl and this document. If it returns false, or
        /// no handler is attached, the save is stopped with
        /// ViolateCreditLimitNotAllowToSaveException.
        /// </summary>
        public event ViolateCreditLimitEventHandler ViolateCreditLimitEvent;
        /// <summary>
        /// Works like ViolateCreditLimitEvent, but for the overdue limit. A false answer or a
        /// missing handler throws ViolateOverdueLimitNotAllowToSaveException.
        /// </summary>
        public event ViolateOverdueLimitEventHandler ViolateOverdueLimitEvent;
        public event ConfimUpdatePriceBookRulesEventHandler ConfimUpdatePriceBookRulesEvent;
        /// <summary>
        /// When false, which is the default, CheckCreditControl throws
        /// SuspendAccNotAllowToSaveException for a suspended creditor account. When true, a
        /// suspended account skips both limit checks and no exception is raised.
        /// </summary>
        bool myIsAllowSuspendedAcc;
        /// <summary>
        /// Read once from the IncludeOutstandingPO registry setting in the constructor.
        /// </summary>
        bool myIncludeOutstandingPO;
        /// <summary>
        /// The same command passed to the base constructor, kept here with its purchase type. It
        /// supplies the default purchase and purchase-discount account codes and the
        /// copy-creditor-note option.
        /// </summary>
        protected PurchaseCommonCommand myPurchaseCommonCommand;
        /// <summary>
        /// Guard flag for UpdateAllDetailFromAutoPrice. MasterAccountNoChanged sets it to false
        /// while it copies creditor data, so that helper returns at once. The finally block then
        /// sets it back to true and reprices all lines a single time.
        /// </summary>
        bool myEnableUpdateAllDetailFromAutoPrice = true;

        public PurchaseDocument(string docType, PurchaseCommonCommand command, DataSet ds, Action action)
            : base(docType, command, ds, action)
        {
            myPurchaseCommonCommand = command;
            // The creditor's purchase discount is taken from the stock price service. It becomes
            // the master account discount that ApplyAutoPrice uses for lines priced by the general
            // setting.
            DiscountInfo discountInfo = myCommonCommand.StockPrice.GetPurchaseDiscountInfo(myRow["CreditorCode"].ToString());
            if (discountInfo != null)
            {
                try
                {
                    myMasterAccountDiscount = discountInfo.Discount;
                    // The discount is test-parsed against a zero amount. A discount string the
                    // parser rejects then falls to the catch block and becomes DBNull here, so the
                    // error does not show up later during line pricing.
                    MarkupDiscountParser.CalcDiscount(0m, myMasterAccountDiscount);
                }
                catch
                {
                    myMasterAccountDiscount = DBNull.Value;
                }
            }
            else
            {
                myMasterAccountDiscount = DBNull.Value;
            }
            // Both lookups below read the Creditor table by AccNo. A creditor code that isn't
            // found gives a DBNull tax type and a null posting account group, which later steps
            // treat as "use the fallbacks".
            myMasterAccountTaxType = GetCreditorTaxType(myRow["CreditorCode"].ToString());
            LoadCreditorPostingAccountGroupEntity(myRow["CreditorCode"].ToString());
            myIncludeOutstandingPO = myDBReg.GetBoolean(new IncludeOutstandingPO());

			// Runs the tax type factory for this database setting at construction. The result is
			// not kept in a field of this class.
			CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
        }

        private DBString GetCreditorTaxType(string creditorCode)
        {
            // ExecuteScalar returns null when no Creditor row matches. That case becomes DBNull,
            // so an unknown creditor gives no tax type rather than an error.
            object val = myDBSetting.ExecuteScalar("SELECT TaxType FROM Creditor WHERE AccNo=?", creditorCode);
            if (val != null)
            {
                return Convert.ToDBString(val);
            }
            else
            {
                return DBNull.Value;
            }
        }

        private void LoadCreditorPostingAccountGroupEntity(string creditorCode)
        {
            // When the creditor is missing, myPostingAccountGroupEntity is set to null.
            // UpdateDetailAccountNo treats a null entity as a signal to look the account up
            // through the item's ItemGroup instead.
            PostingAccountGroupCommand command = PostingAccountGroupCommand.Create(myDBSetting);

            object val = myDBSetting.ExecuteScalar("SELECT AccountGroup FROM Creditor WHERE AccNo=?", creditorCode);
            if (val == null)
            {
                myPostingAccountGroupEntity = null;
            }
            else
            {
                myPostingAccountGroupEntity = command.GetPostingAccountGroup(val.ToString());
            }
        }

		public bool IsAllowSuspendedAcc
		{
			get { return myIsAllowSuspendedAcc; }
			set { myIsAllowSuspendedAcc = value; }
		}

		/// <summary>
		/// Returns the subscriber's answer when ConfimUpdatePriceBookRulesEvent has a handler, and
		/// true when it has none. A missing handler therefore counts as consent to reprice.
		/// </summary>
		bool ConfirmPriceBookRule()
		{

			if (ConfimUpdatePriceBookRulesEvent != null)
				return ConfimUpdatePriceBookRulesEvent();
			else
				return true;
		}

		protected override void CheckDocumentAddress()
		{
			// An invoice address the user edited by hand is never overwritten. The method returns
			// at once in that case.
			if (IsInvoiceAddressEditedManually)
				return;

            // The address is compared with the creditor's main address only when the user holds
            // this access right. It is replaced only when the two differ and the user confirms the
            // replacement.
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_CHECK_DOC_ADDRESS", false))
            {
                if (!IsInvoiceAddressEditedManually
                    && !CommonFunction.IsSameMainAddress(mydtMaster, myDBSetting, false)
                    && ConfirmNotSameMainAddress())
                {
                    ApplyInvoiceAddressFromCreditor();
                }
            }
		}

        /// <summary>
        /// Copies the creditor's Address1 to Address4 into InvAddr1 to InvAddr4. If no Creditor row
        /// matches, the invoice address stays as it is. The local named debtorCode holds the
        /// creditor code.
        /// </summary>
        private void ApplyInvoiceAddressFromCreditor()
        {
            string debtorCode = MasterRow["CreditorCode"].ToString();
            DataRow row = myDBSetting.GetFirstDataRow("SELECT Address1, Address2, Address3, Address4 FROM Creditor WHERE AccNo=?", debtorCode);
            if (row != null)
            {
                MasterRow["InvAddr1"] = row["Address1"];
                MasterRow["InvAddr2"] = row["Address2"];
                MasterRow["InvAddr3"] = row["Address3"];
                MasterRow["InvAddr4"] = row["Address4"];
            }
        }

        protected override void DetailColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
			base.DetailColumnChanged(sender, e);
            // Landed cost and duty exist only for the PI, CP and GR types. Other purchase types
            // get just the base class handling of the column change.
            if (DocType == "PI" || DocType == "CP" || DocType == "GR")
            {
                if (string.Compare(e.Column.ColumnName, "UOM", true) == 0 || string.Compare(e.Column.ColumnName, "Qty", true) == 0)
                {
                    // Only the volume and weight methods depend on UOM and Qty, so only they
                    // reallocate here. The subtotal method reallocates when SubTotal itself
                    // changes, which is handled further down.
                    if (LandedCostMethod == LandedCostOption.ItemVolume || LandedCostMethod == LandedCostOption.ItemWeight)
                    {
                        CalculateLandedCost(LocalCharges, ForeignCharges, LandedCostMethod);
                    }
                }
                else if (string.Compare(e.Column.ColumnName, "LocalCharges", true) == 0 || string.Compare(e.Column.ColumnName, "ForeignCharges", true) == 0 || string.Compare(e.Column.ColumnName, "Duty", true) == 0)
                {
                    // Column events are off while the charges are pushed into the package rows and
                    // the net total is recalculated. Those writes would otherwise raise
                    // DetailColumnChanged and PackageDetailColumnChanged again. Events are always
                    // turned back on in finally.
                    DisableColumnChanged();
                    try
                    {
                        // A user edit of a line's LocalCharges, ForeignCharges or Duty is split
                        // again over that line's package rows. The line's current landed cost
                        // method is used for the split.
                        ApplyLandedCostToPackageDetail(Convert.ToInt64(e.Row["DtlKey"]), Convert.ToDecimal(e.Row["LocalCharges"]), Convert.ToDecimal(e.Row["ForeignCharges"]), LandedCostMethod);
                        CalcNetTotal();
                        e.Row.EndEdit();
                    }
                    finally
                    {
                        EnableColumnChanged();
                    }
                }
                else if (string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
                {
                    // This repeats the outer DocType test and is always true at this point. Duty
                    // follows the line's SubTotal, and a subtotal-based allocation has to be
                    // redone whenever any SubTotal moves.
                    if (DocType == "PI" || DocType == "CP" || DocType == "GR")
                    {
                        CalculateDuty(e.Row);
                    }

                    if (LandedCostMethod == LandedCostOption.SubTotal)
                    {
                        CalculateLandedCost(LocalCharges, ForeignCharges, LandedCostMethod);
                    }

                }
            }
        }

        protected override void PackageDetailColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            base.PackageDetailColumnChanged(sender, e);
            // A change to a package row's charges or duty is summed back into its parent detail
            // row by CalculatePackageMasterLandedCost. Column events are off while it writes, so
            // the parent's own handler does not split the sums back down.
            if (string.Compare(e.Column.ColumnName, "LocalCharges", true) == 0 || string.Compare(e.Column.ColumnName, "ForeignCharges", true) == 0 || string.Compare(e.Column.ColumnName, "Duty", true) == 0)
            {
                DisableColumnChanged();
                try
                {
                    CalculatePackageMasterLandedCost(e.Row);
                    CalcNetTotal();
                }
                finally
                {
                    EnableColumnChanged();
                }
            }
        }

		public override void ItemCodeChanged_Detail(string itemCode, DataRow row)
		{
			// Fills a detail line from the Item table. The code passes false for the last argument
			// of the item lookup. Each column is written only when its value differs, because
			// every write to the row raises a column-changed event.
			DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, itemCode,false);

			if (itemRow != null)
			{
                row.BeginEdit();
                if (!row["ItemCode"].ToString().Equals(itemRow["ItemCode"].ToString()))
                {
                    // The stored code is replaced by the Item table's spelling of it. Column
                    // events are off for this write so the change does not start a second
                    // ItemCodeChanged run.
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
                        // The item's further description is turned into Arial rich text before it
                        // is stored. A null description clears the field.
                        row["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(itemRow["FurtherDescription"].ToString());
                    }
                    else
                    {
                        row["FurtherDescription"] = DBNull.Value;
                    }
                }

                // Both UOM and UserUOM take the item's PurchaseUOM, so a new line starts out in
                // the purchase unit.
                if (! row["UOM"].Equals(itemRow["PurchaseUOM"]))
					row["UOM"] = itemRow["PurchaseUOM"];

                if (!row["UserUOM"].Equals(itemRow["PurchaseUOM"]))
                    row["UserUOM"] = itemRow["PurchaseUOM"];

				if (! row["Rate"].Equals(itemRow["Rate"]))
                    row["Rate"] = myDecimalSetting.RoundQuantity(itemRow["Rate"]);

				// Every line takes the document's PurchaseLocation, which is converted to a
				// database object so an empty location becomes DBNull.
				if (!row["Location"].Equals(PurchaseLocation.ToString()))
					row["Location"] = Convert.ToDBObject(PurchaseLocation);

                // DutyRate is optional in the detail schema, so the column's presence is checked
                // before it is written.
                if (row.Table.Columns.Contains("DutyRate") && !row["DutyRate"].Equals(itemRow["DutyRate"]))
                    row["DutyRate"] = itemRow["DutyRate"];

                base.UpdateChangeItemDetailTaxType(itemCode, row);

                if (DocType == "PI" || DocType == "CP" || DocType == "GR")
                {
                    CalculateDuty(row);
                }


                // EndEdit comes before the serial number check, so SmallestQty reflects the new
                // item and UOM when it is compared.
                row.EndEdit();
                // If the item tracks serial numbers and the serial count differs from SmallestQty,
                // the line's DtlKey is queued for the serial number entry form. Contains keeps
                // each key in the queue once.
                if (IsSerialNumberSupported() && InvoicingHelper.HasSerialNo(myDBSetting, itemCode))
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
			else
			{
                // An item code that isn't found clears every descriptive field. Rate is reset to 1
                // so later quantity conversions stay one-to-one, and the tax type is refreshed for
                // the now unknown item.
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

				if (! row["Rate"].Equals(1m))
					row["Rate"] = 1m;
                base.UpdateChangeItemDetailTaxType(itemCode, row);

                if (row.Table.Columns.Contains("DutyRate") && !row.IsNull("DutyRate"))
                    row["DutyRate"] = DBNull.Value;
			}
		}

		/// <summary>
		/// Same flow as ItemCodeChanged_Detail, but for package sub-rows. Here UnitPrice is also
		/// taken from the item, Location and DutyRate are not set when the item is found, and
		/// serial numbers are queued in the package list.
		/// </summary>
		public override void ItemCodeChanged_SubDetail(string itemCode, DataRow row)
		{
			DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, itemCode,false);

			if (itemRow != null)
			{
				// With auto currency conversion on, the local price is divided by the document's
				// CurrencyRate. For example, a price of 100 at a rate of 4 becomes 25. The item
				// row from the lookup is changed in place before it is used.
				if (myAutoConvertPriceBasedOnCurrencyRate && itemRow["Price"] != DBNull.Value)
					itemRow["Price"] = Convert.ToDecimal(itemRow["Price"]) / CurrencyRate;

                row.BeginEdit();
                if (! row["Description"].Equals(itemRow["Description"]))
                    row["Description"] = itemRow["Description"];


                if (!row["FurtherDescription"].Equals(itemRow["FurtherDescription"]))
                {
                    if (itemRow["FurtherDescription"] != DBNull.Value)
                    {
                        row["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(itemRow["FurtherDescription"].ToString());
                    }
                    else
                    {
                        row["FurtherDescription"] = DBNull.Value;
                    }
                }

                if (! row["UOM"].Equals(itemRow["PurchaseUOM"]))
					row["UOM"] = itemRow["PurchaseUOM"];
            
                if (!row["UserUOM"].Equals(itemRow["PurchaseUOM"]))
                    row["UserUOM"] = itemRow["PurchaseUOM"];
            
                if (! row["UnitPrice"].Equals(itemRow["Price"]))
					row["UnitPrice"] = itemRow["Price"];
            
                if (! row["Rate"].Equals(itemRow["Rate"]))
					row["Rate"] = myDecimalSetting.RoundQuantity(itemRow["Rate"]);

                base.UpdateChangeItemDetailTaxType(itemCode, row);

                row.EndEdit();
                if (IsSerialNumberSupported() && InvoicingHelper.HasSerialNo(myDBSetting, itemCode))
                {
                    if (GetSerialNumberCount(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])) != CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]))
                    {
                        long dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                        // Package rows queue their keys in a list separate from the one used for
                        // main detail rows.
                        if (!myPackageDtlKeyListForShowSerialNumberEntryForm.Contains(dtlKey))
                        {
                            myPackageDtlKeyListForShowSerialNumberEntryForm.Add(dtlKey);
                        }
                    }
                }
			}
			else
			{
                if (!row.IsNull("Description"))
                    row["Description"] = DBNull.Value;

                if (!row.IsNull("FurtherDescription"))
                    row["FurtherDescription"] = DBNull.Value;

                if (!row.IsNull("UOM"))
                    row["UOM"] = DBNull.Value;

                if (!row.IsNull("UserUOM"))
                    row["UserUOM"] = DBNull.Value;

                if (!row.IsNull("UnitPrice"))
                    row["UnitPrice"] = DBNull.Value;

                if (!row.IsNull("Location"))
                    row["Location"] = DBNull.Value;
                
				if (!row["Rate"].Equals(1m))
					row["Rate"] = 1m;

                base.UpdateChangeItemDetailTaxType(itemCode, row);

                if (row.Table.Columns.Contains("DutyRate") && !row.IsNull("DutyRate"))
                    row["DutyRate"] = DBNull.Value;
			}
		}

		protected override void UOMChanged_Detail(DataRow row)
		{
			// The new UOM's rate and cost are read from ItemUOM. A line copied from another
			// document keeps its agreed price and only rescales it. A line entered directly takes
			// the UOM's cost and then goes through auto pricing.
			DataRow itemUOMRow = InvoicingHelper.GetItemUOMRow(myDBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());
            row.BeginEdit();
            // A line counts as transferred when FromDocType or FromDocDtlKey is non-empty, in
            // whichever of those columns the table has. Because && binds tighter than ||, each
            // column check guards only its own test.
            if (row.Table.Columns.Contains("FromDocType") && row["FromDocType"].ToString().Length > 0 ||
                row.Table.Columns.Contains("FromDocDtlKey") && row["FromDocDtlKey"].ToString().Length > 0)
            {
                if (itemUOMRow != null)
                {
                    decimal newUOMRate = Convert.ToDecimal(itemUOMRow["Rate"]);
                    // A zero rate in ItemUOM gives no way to rescale the old price. The line falls
                    // back to the UOM's cost and a rate of 1.
                    if (newUOMRate == 0)
                    {
                        if (!row["UnitPrice"].Equals(itemUOMRow["Cost"]))
                        {
                            decimal uprice = myDecimalSetting.RoundPurchasePrice(itemUOMRow["Cost"]);
                            if (!row["UnitPrice"].Equals(uprice))
                                row["UnitPrice"] = uprice;
                        }

                        if (! row["Rate"].Equals(1m))
                            row["Rate"] = 1m;
                    }
                    else
                    {
                        // The price is rescaled through the smallest unit. For example, UnitPrice
                        // 12 at old rate 1 becomes 144 at new rate 12. An old rate of 0 is treated
                        // as 1 so the division cannot fail.
                        decimal oUnitPrice = Convert.ToDecimal(row["UnitPrice"]);
                        decimal oldUOMRate = Convert.ToDecimal(row["Rate"]);
                        if (oldUOMRate == 0)
                            oldUOMRate = 1;
                        decimal newUnitPrice = myDecimalSetting.RoundPurchasePrice((oUnitPrice / oldUOMRate) * newUOMRate);
                        if (!row["UnitPrice"].Equals(newUnitPrice))
                            row["UnitPrice"] = newUnitPrice;

                        decimal newRate = myDecimalSetting.RoundQuantity(itemUOMRow["Rate"]);
                        if (!row["Rate"].Equals(newRate))
                            row["Rate"] = newRate;
                    }
                }
                else
                {
                    if (!row["Rate"].Equals(1m))
                        row["Rate"] = 1m;
                }
            }
            else
            {
                if (itemUOMRow != null)
                {
                    // A directly entered line takes the UOM's Cost, rounded to purchase price
                    // decimals. When the UOM isn't in ItemUOM, the rate falls back to 1 and the
                    // price is left as it is.
                    if (!row["UnitPrice"].Equals(itemUOMRow["Cost"]))
                    {
                        decimal uprice = myDecimalSetting.RoundPurchasePrice(itemUOMRow["Cost"]);
                        if (!row["UnitPrice"].Equals(uprice))
                            row["UnitPrice"] = uprice;
                    }
                    decimal newRate = myDecimalSetting.RoundQuantity(itemUOMRow["Rate"]);
                    if (!row["Rate"].Equals(newRate))
                        row["Rate"] = newRate;
                }
                else
                {
                    if (!row["Rate"].Equals(1m))
                        row["Rate"] = 1m;
                }

                // mustTrigger is true, so the auto price result replaces both UnitPrice and
                // Discount even when it comes from the general setting. Transferred lines never
                // reach this call.
                ApplyAutoPrice(row, true);
            }

            // UserUOM is kept equal to UOM after every UOM change on a detail line.
            if (!row["UserUOM"].Equals(row["UOM"])) row["UserUOM"] = row["UOM"];
            row.EndEdit();
		}

		protected override void UOMChanged_SubDetail(DataRow row)
		{
			// Package sub-row version. It has no transferred-line branch and no auto pricing: the
			// UOM's Cost and rate are applied directly, and the rate falls back to 1 when the UOM
			// is unknown.
			DataRow itemUOMRow = InvoicingHelper.GetItemUOMRow(myDBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());
            row.BeginEdit();
            if (itemUOMRow != null)
            {
                // With auto currency conversion on, the ItemUOM row's Price is divided by
                // CurrencyRate in place. The unit price written below is taken from Cost.
                if (myAutoConvertPriceBasedOnCurrencyRate && itemUOMRow["Price"] != DBNull.Value)
                    itemUOMRow["Price"] = Convert.ToDecimal(itemUOMRow["Price"]) / CurrencyRate;

                if (!row["UnitPrice"].Equals(itemUOMRow["Cost"]))
                {
                    decimal uprice = myDecimalSetting.RoundPurchasePrice(itemUOMRow["Cost"]);
                    if (!row["UnitPrice"].Equals(uprice))
                        row["UnitPrice"] = uprice;
                }

                decimal newRate = myDecimalSetting.RoundQuantity(itemUOMRow["Rate"]);
                if (!row["Rate"].Equals(newRate))
                    row["Rate"] = newRate;
            }
            else
            {
                if (!row["Rate"].Equals(1m))
                    row["Rate"] = 1m;
            }

            if (! row["UserUOM"].Equals(row["UOM"])) row["UserUOM"] = row["UOM"];
            row.EndEdit();
		}

        /// <summary>
        /// Reprices every normal line after the creditor changes. It returns early if the guard
        /// flag is off, if there are no detail rows, or if the registry update option rules
        /// repricing out.
        /// </summary>
        private void UpdateAllDetailFromAutoPrice()
        {
            if (! myEnableUpdateAllDetailFromAutoPrice)
                return;
            if (DetailCount == 0) return;
            // The registry holds two settings: one for whether the update happens at all, and one
            // for whether the user is asked first.
            int confirmationOption = myDBReg.GetInt32(new UpdateItemPriceConfirmationOption());
            int updateOption = myDBReg.GetInt32(new UpdateItemPriceOption());
            // An update option of 0 or 2 means no repricing.
            if (updateOption == 0 || updateOption == 2) return;
            // A confirmation option of 0 asks through ConfirmPriceBookRule, and 1 updates without
            // asking. Any other value skips the update.
            if ((confirmationOption == 0 && ConfirmPriceBookRule()) || confirmationOption == 1)
            {
                // Grid refresh and undo are paused and net total recalculation is turned off for
                // the whole loop. Both are restored in finally, so a failing row does not leave
                // the grid frozen.
                SuspendGridUpdateAndUndo(true);
                DisableCalcNetTotal();
                try
                {
                    foreach (DataRow row in GetValidDetailRows())
                    {
                        // Only lines whose DtlType is N are repriced. Lines without a
                        // PackageDocKey go through ApplyAutoPrice; package lines are handled
                        // separately.
                        if (row["DtlType"].ToString() != "N") continue;
                        if (row["PackageDocKey"].ToString().Trim().Length == 0)
                        {
                            ApplyAutoPrice(row, true);
                        }
                        else
                        {
                            // Package lines are changed only when auto currency conversion is on.
                            // Each package row's UnitPrice is re-read from PackageDTL for that
                            // package and item, then divided by CurrencyRate.
                            if (myAutoConvertPriceBasedOnCurrencyRate)
                            {
                                long detailKey = Convert.ToInt64(row["DtlKey"]);
                                // The parent's package unit price recalculation is off while its
                                // rows change. It is turned back on for this detail key in
                                // finally, after every row has been written.
                                DisableCalcItemPackageMasterUnitPrice();
                                try
                                {
                                    foreach (DataRow pkgRow in GetValidPackageDetailRows(detailKey))
                                    {
                                        object val = myDBSetting.ExecuteScalar("SELECT UnitPrice FROM PackageDTL WHERE DocKey = ? AND ItemCode = ?", row["PackageDocKey"].ToString(), pkgRow["ItemCode"].ToString());
                                        if (pkgRow["UnitPrice"] != DBNull.Value)
                                        {
                                            pkgRow["UnitPrice"] = Convert.ToDecimal(val) / CurrencyRate;
                                        }
                                    }
                                }
                                finally
                                {
                                    EnableCalcItemPackageMasterUnitPrice(detailKey);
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

		protected override void ApplyAutoPrice(DataRow row, bool mustTrigger)
		{
            // Deleted rows cannot be read, so they are skipped.
            if (row.RowState == DataRowState.Deleted) return;
            if (EnableAutoPrice && row["DtlType"].ToString() == "N")
            {
                // Lines that came from a transfer are never repriced. That covers any line with a
                // FullTransferOption, and any line with a FromDocDtlKey, in whichever of those
                // columns the table has. Their prices come from the source document.
                if (!row.Table.Columns.Contains("FullTransferOption") || row["FullTransferOption"] == DBNull.Value)
                {
                    if (!row.Table.Columns.Contains("FromDocDtlKey") || row["FromDocDtlKey"] == DBNull.Value)
                    {
                        // The unit price for this creditor, item, UOM and quantity is looked up,
                        // with the currency rate passed in. The result reports whether it came
                        // from the item price book or from the general setting.
                        UnitPriceInfo unitPriceInfo = myCommonCommand.StockPrice.GetPurchaseUnitPriceInfo(CreditorCode, row["ItemCode"].ToString(),
                                                                                    row["UOM"].ToString(),
                                                                                    Convert.ToDecimal(row["Qty"]), CurrencyRate);

                        // A price-book hit always replaces UnitPrice and Discount. A
                        // general-setting result replaces them only when mustTrigger is true.
                        // Otherwise only the discount is set, from the creditor's discount.
                        if (mustTrigger || unitPriceInfo.PriceType == UnitPriceInfo.UnitPriceType.ItemPriceBook)
                        {
                            // For a general-setting result, the creditor's own discount, checked
                            // when it was loaded, replaces the discount that came with the result.
                            if (unitPriceInfo.PriceType == UnitPriceInfo.UnitPriceType.GeneralSetting)
                            {
                                unitPriceInfo.Discount = myMasterAccountDiscount;
                            }

                            if (unitPriceInfo.UnitPrice != Convert.ToDecimal(row["UnitPrice"]))
                                row["UnitPrice"] = Convert.ToDBObject(unitPriceInfo.UnitPrice);

                            if ((string)unitPriceInfo.Discount != row["Discount"].ToString())
                                row["Discount"] = Convert.ToDBObject(unitPriceInfo.Discount);
                        }
                        else if (unitPriceInfo.PriceType == UnitPriceInfo.UnitPriceType.GeneralSetting)
                        {
                            // Without mustTrigger, a general-setting result leaves UnitPrice
                            // alone. The creditor discount is applied only when it has a value and
                            // differs from the line's discount.
                            if (myMasterAccountDiscount.HasValue && (string)myMasterAccountDiscount != row["Discount"].ToString())
                                row["Discount"] = Convert.ToDBObject(myMasterAccountDiscount);
                        }


                    }
                }
			}
		}

        /// <summary>
        /// Returns zero here. CheckCreditControl subtracts the returned amount from the net total
        /// change, so a subclass that reports a payment lowers the exposure checked against the
        /// creditor's limits.
        /// </summary>
        protected virtual decimal GetCreditControlPaymentAmount()
        {
            return 0m;
        }

        protected void CheckCreditControl()
        {
            // Credit control does not run for a cancelled document, when credit control is turned
            // off, or when there is no creditor.
            if (Cancelled || IsCreditControlDisabled() || !CreditorCode.HasValue)
                return;

            decimal diffInNetTotal;
            decimal transferedPOAmt;
            decimal transferedGRAmt;
            // CalcDiffForCreditControl returns only what this save changes. It is the net total
            // change plus the PO and GR amounts being transferred in, so figures already saved are
            // not counted twice.
            CalcDiffForCreditControl(out diffInNetTotal, out transferedPOAmt, out transferedGRAmt);

            diffInNetTotal -= GetCreditControlPaymentAmount();

            string uniqueKey;
            // A new document still carries the placeholder number. The number it would be given,
            // from its type, number format and date, is used as the key CreditControl identifies
            // it by.
            if ((string)DocNo == "<<New>>")
            {
                uniqueKey = Document.Document.CreateDocument(myDBSetting).GetDocumentNo(myDocType, DocNoFormatName, (DateTime)DocDate);
            }
            else
            {
                uniqueKey = (string)DocNo;
            }

            CreditControl oCreditControl = CreditControl.Create(myDBSetting, uniqueKey, (DateTime)DocDate, CreditorCode, myDocType, diffInNetTotal, transferedPOAmt, transferedGRAmt, Action);

            // A suspended account is checked first and is an error unless suspended accounts are
            // allowed. When they are allowed, the credit and overdue limit checks are skipped
            // entirely.
            if (oCreditControl.IsAccountSuspended)
            {
                if (!myIsAllowSuspendedAcc)
                    throw new SuspendAccNotAllowToSaveException(oCreditControl.SuspendedReason);
            }
            else
            {

                // Each limit is checked on its own, credit first. Either one can stop the save
                // even after the other has passed.
                if (oCreditControl.GetCreditLimitStatus() != CreditorCreditControlStatus.NoBlock)
                {
                    if (ViolateCreditLimitEvent != null)
                    {
                        if (!ViolateCreditLimitEvent(oCreditControl, this))
                        {
                            throw new ViolateCreditLimitNotAllowToSaveException();
                        }
                    }
                    else
                    {
                        throw new ViolateCreditLimitNotAllowToSaveException();
                    }
                }

                if (oCreditControl.GetOverdueLimitStatus() != CreditorCreditControlStatus.NoBlock)
                {
                    if (ViolateOverdueLimitEvent != null)
                    {
                        if (!ViolateOverdueLimitEvent(oCreditControl, this))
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
        /// Works out how much this save changes the creditor's outstanding amount, and how much of
        /// the source PO and GR documents it consumes. The caller compares these figures with the
        /// limits. The master row's row state and original versions decide which lines count in
        /// full and which count as a difference.
        /// </summary>
        private void CalcDiffForCreditControl(out decimal diffInNetTotal, out decimal transferedPOAmt, out decimal transferedGRAmt)
        {
            DataRow oldDataRow = MasterRow;
            bool isModified = oldDataRow.RowState == DataRowState.Modified;
            // When Cancelled or CreditorCode changed, the old totals no longer apply to this
            // creditor or status. Every line and footer then counts in full instead of as a
            // difference.
            bool IsCancelledModified = isModified && (!(oldDataRow["Cancelled"].Equals(oldDataRow["Cancelled", DataRowVersion.Original]) ));
            bool isCreditorModified = isModified && (! (oldDataRow["CreditorCode"].Equals(oldDataRow["CreditorCode", DataRowVersion.Original])) );

            diffInNetTotal = 0m;
            transferedPOAmt = 0m;
            transferedGRAmt = 0m;
            // A small keyed table of source documents. Its primary key on type and key lets a PO
            // or GR that feeds several lines be counted only once below.
            DataTable doc = new DataTable();
            doc.Columns.Add("FromDocType", typeof(string));
            doc.Columns.Add("FromDocKey", typeof(long));
            doc.PrimaryKey = new DataColumn[] { doc.Columns["FromDocType"], doc.Columns["FromDocKey"] };

            // Every line except DtlType S is counted, in Seq order.
            DataRow[] normalDtlRows = DataTableDetail.Select("DtlType <> 'S'", "Seq");

            foreach (DataRow detailRow in normalDtlRows)
            {
                // Added lines count in full. Modified lines count the change in their value; for
                // example, SubTotal going from 100 to 120 adds 20. Unchanged lines add nothing
                // unless the cancel or creditor flags are set.
                if (IsCancelledModified || isCreditorModified || detailRow.RowState == DataRowState.Added)
                {
                    diffInNetTotal += Convert.ToDecimal(detailRow["SubTotal"]);
                }
                else if (detailRow.RowState == DataRowState.Modified)
                {
                    diffInNetTotal += Convert.ToDecimal(detailRow["SubTotal", DataRowVersion.Current]) - Convert.ToDecimal(detailRow["SubTotal", DataRowVersion.Original]);
                }

                // Transferred amounts are counted only for newly added lines that carry a source
                // type. Lines that were already saved were counted on an earlier save.
                if (detailRow.RowState == DataRowState.Added && DataTableDetail.Columns.Contains("FromDocType"))
                {
                    string fromDocType = detailRow["FromDocType"].ToString();
                    string fullTransferOption = detailRow["FullTransferOption"].ToString();
                    // Options 1 and 2 add the line SubTotal. A line with no full-transfer option,
                    // which is a partial transfer, adds SubTotalExTax plus Tax. Option 3 skips
                    // both and is added further down, once its document type is known from the
                    // list.
                    if (fullTransferOption != "3")
                    {
                        if (fullTransferOption == "1" || fullTransferOption == "2")
                        {
                            if (fromDocType == "PO")
                            {
                                transferedPOAmt += Convert.ToDecimal(detailRow["SubTotal"]);
                            }
                            else if (fromDocType == "GR")
                            {
                                transferedGRAmt += Convert.ToDecimal(detailRow["SubTotal"]);
                            }
                        }
                        else
                        {
                            if (fromDocType == "PO")
                            {
                                transferedPOAmt += (Convert.ToDecimal(detailRow["SubTotalExTax"]) + Convert.ToDecimal(detailRow["Tax"]));
                            }
                            else if (fromDocType == "GR")
                            {
                                transferedGRAmt += (Convert.ToDecimal(detailRow["SubTotalExTax"]) + Convert.ToDecimal(detailRow["Tax"]));
                            }
                        }
                    }
                    // For option 1, the source document is found through the source line's DtlKey
                    // in the PO or GR detail table. continue skips the rest of this row when the
                    // source line is missing or its document is already in the table.
                    if (fullTransferOption == "1" && detailRow["FromDocDtlKey"] != DBNull.Value)
                    {
                        if (fromDocType == "PO" || fromDocType == "GR")
                        {
                            // The detail table name is the source document type followed by DTL,
                            // so PO becomes PODTL.
                            object val = myDBSetting.ExecuteScalar(String.Format("SELECT DocKey FROM {0}DTL WHERE DtlKey=?", fromDocType), Convert.ToInt64(detailRow["FromDocDtlKey"]));
                            if (val == null)
                            {
                                continue;
                            }
                            long docKey = Convert.ToInt64(val);
                            if (doc.Rows.Find(new object[] { fromDocType, docKey }) != null)
                            {
                                continue;
                            }
                            doc.Rows.Add(new object[] { fromDocType, docKey });
                        }
                    }
                    else if (fullTransferOption == "2" || fullTransferOption == "3")
                    {
                        // FullTransferFromDocList holds entries such as PO12,GR7. Each entry is
                        // two letters of type followed by the numeric key. Entries of two
                        // characters or fewer, or with a key that isn't a number, are ignored.
                        string[] fromDocKeys = detailRow["FullTransferFromDocList"].ToString().Split(',');
                        string listDocType = "";
                        foreach (string fromDocKey in fromDocKeys)
                        {
                            if (fromDocKey.Length > 2)
                            {
                                listDocType = fromDocKey.Substring(0, 2);
                                long docKey;
                                if (long.TryParse(fromDocKey.Substring(2), out docKey))
                                {
                                    if (listDocType == "PO" || listDocType == "GR")
                                    {
                                        if (doc.Rows.Find(new object[] { listDocType, docKey }) == null)
                                        {
                                            doc.Rows.Add(new object[] { listDocType, docKey });
                                        }
                                    }
                                }
                            }
                        }

                        // For option 3, the summary line's SubTotal goes to the type of the last
                        // entry that was parsed. An empty or unparsed list adds nothing.
                        if (fullTransferOption == "3")
                        {
                            if (listDocType == "PO")
                            {
                                transferedPOAmt += Convert.ToDecimal(detailRow["SubTotal"]);
                            }
                            else if (listDocType == "GR")
                            {
                                transferedGRAmt += Convert.ToDecimal(detailRow["SubTotal"]);
                            }
                        }
                    }
                }
            }

            // For each distinct source document, the sum of its three footer amounts plus ExTax is
            // read from its master table and added to the transferred PO or GR amount. A null
            // result adds nothing.
            foreach (DataRow docRow in doc.Rows)
            {
                object val = myDBSetting.ExecuteScalar(String.Format("SELECT SUM(Footer1Amt+Footer2Amt+Footer3Amt+ExTax) FROM {0} WHERE DocKey =?", docRow["FromDocType"].ToString()), docRow["FromDocKey"].ToString());
                if (val != null)
                {
                    if (docRow["FromDocType"].ToString() == "PO")
                    {
                        transferedPOAmt += Convert.ToDecimal(val);
                    }
                    else if (docRow["FromDocType"].ToString() == "GR")
                    {
                        transferedGRAmt += Convert.ToDecimal(val);
                    }
                }
            }

            // Footer amounts count only when footers are enabled and added to the net total. A
            // modified row counts the change; for example, Footer1Amt going from 10 to 15 adds 5.
            // An added row, or a cancel or creditor change, counts the whole amount.
            if (oldDataRow.RowState != DataRowState.Unchanged)
            {
                if (myCommonCommand.Footer.SalesFooter1.Enable && myCommonCommand.Footer.SalesFooter1.AddToNetTotal)
                {
                    diffInNetTotal += Convert.ToDecimal(oldDataRow["Footer1Amt"]);
                    if (oldDataRow.RowState == DataRowState.Modified && !IsCancelledModified && !isCreditorModified)
                    {
                        diffInNetTotal -= Convert.ToDecimal(oldDataRow["Footer1Amt", DataRowVersion.Original]);
                    }
                }
                if (myCommonCommand.Footer.SalesFooter2.Enable && myCommonCommand.Footer.SalesFooter2.AddToNetTotal)
                {
                    diffInNetTotal += Convert.ToDecimal(oldDataRow["Footer2Amt"]);
                    if (oldDataRow.RowState == DataRowState.Modified && !IsCancelledModified && !isCreditorModified)
                    {
                        diffInNetTotal -= Convert.ToDecimal(oldDataRow["Footer2Amt", DataRowVersion.Original]);
                    }
                }
                if (myCommonCommand.Footer.SalesFooter3.Enable && myCommonCommand.Footer.SalesFooter3.AddToNetTotal)
                {
                    diffInNetTotal += Convert.ToDecimal(oldDataRow["Footer3Amt"]);
                    if (oldDataRow.RowState == DataRowState.Modified && !IsCancelledModified && !isCreditorModified)
                    {
                        diffInNetTotal -= Convert.ToDecimal(oldDataRow["Footer3Amt", DataRowVersion.Original]);
                    }
                }
            }

            // ExTax is handled like a footer. The original value is subtracted only for a Modified
            // or Unchanged master row whose cancel state and creditor stayed the same.
            diffInNetTotal += Convert.ToDecimal(oldDataRow["ExTax"]);
            if (oldDataRow.RowState == DataRowState.Modified || oldDataRow.RowState == DataRowState.Unchanged)
            {
                if (!IsCancelledModified && !isCreditorModified)
                {
                    diffInNetTotal -= Convert.ToDecimal(oldDataRow["ExTax", DataRowVersion.Original]);
                }
            }
        }

        /// <summary>
        /// Purchase documents round prices to purchase-price decimals rather than the base
        /// rounding.
        /// </summary>
        protected override decimal RoundPrice(decimal price)
        {
            return myDecimalSetting.RoundPurchasePrice(price);
        }

		/// <summary>
		/// Package detail rows get the purchase-specific record wrapper.
		/// </summary>
		protected override InvoicingPackageDetailRecord CreateInvoicingPackageDetailRecord(DataRow row)
		{
			return new PurchaseItemPackageDetailRecord(myDBSetting,row);
		}

        protected override void SetCurrencyRate()
        {
            DateTime dtDocDate = (DateTime)DocDate;
            // A document date before the minimum date checked here sets no rate and returns, so
            // the existing rate is kept.
            if(dtDocDate.CompareTo(new DateTime(1753,1,1))<0)
                return;
            
            Currency currency = Currency.Create(myDBSetting);

            // The document uses the bank sell rate for its currency on the document date.
            decimal rate = currency.GetBankSellRate(CurrencyCode, dtDocDate);
            MasterRow["CurrencyRate"] = rate;
            // When no tax base currency is set, or it is the local currency, the tax rate equals
            // the document rate. Otherwise a direct conversion rate from the document currency to
            // the tax base currency is looked up.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                MasterRow["ToTaxCurrencyRate"] = rate;
            else
                MasterRow["ToTaxCurrencyRate"] = currency.GetBankSellCurrencyToCurrency(CurrencyCode, myCommonCommand.TaxBaseCurrencyCode, dtDocDate);

            MasterRow.EndEdit();
        }

		protected override void UpdateDetailAccountNo(DataRow row)
		{
			// Only the PI and CP types post to purchase accounts here. Other types leave AccNo
			// unchanged.
			if (myDocType == "PI" || myDocType == "CP")
			{
				string result;
				string detailType = row["DtlType"].ToString();

				// The account comes from the first source that gives a value. The order is the
				// creditor's posting account group, then the item's ItemGroup, then the command
				// defaults. Lines of type D or V prefer a discount account and fall back to the
				// purchase account at each step.
				if (myPostingAccountGroupEntity != null)
				{
					if (detailType == "D" || detailType == "V")
					{
						if (myPostingAccountGroupEntity.PurchaseDiscountCode != System.DBNull.Value)
						{
							row["AccNo"] = myPostingAccountGroupEntity.PurchaseDiscountCode;
						}
						else
						{
							row["AccNo"] = myPostingAccountGroupEntity.PurchaseCode;
						}
					}
					else
					{
						row["AccNo"] = myPostingAccountGroupEntity.PurchaseCode;
					}
				}
				else{

					if (detailType == "D" || detailType == "V")
					{
						// COALESCE takes the group's discount account and falls back to its
						// purchase account. A missing item or group gives null, which then falls
						// through to the defaults.
						result = "SELECT COALESCE(A.PurchaseDiscountCode, A.PurchaseCode) FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?";
					}
					else
					{
						result = "SELECT A.PurchaseCode FROM ItemGroup A, Item B WHERE A.ItemGroup=B.ItemGroup AND B.ItemCode=?";
					}


					object val = myDBSetting.ExecuteScalar(result, row["ItemCode"].ToString());
					if (val == null || val == System.DBNull.Value)
						row["AccNo"] = System.DBNull.Value;
					else
						row["AccNo"] = val.ToString();
				}

				if (row["AccNo"] == System.DBNull.Value)
				{
					if (detailType == "D" || detailType == "V")
					{
						string defaultPurchaseDiscountCode = myPurchaseCommonCommand.GetDefaultPurchaseDiscountCode().ToString();

						if (defaultPurchaseDiscountCode.Length > 0)
							row["AccNo"] = defaultPurchaseDiscountCode;
						else
							row["AccNo"] = myPurchaseCommonCommand.GetDefaultPurchaseCode();

					}
					else
					{
						row["AccNo"] = myPurchaseCommonCommand.GetDefaultPurchaseCode();
					}

					// An empty default account is stored as DBNull rather than as an empty string.
					if (row["AccNo"].ToString().Length == 0)
						row["AccNo"] = System.DBNull.Value;
				}

				row.EndEdit();
			}
		}

		protected override void ApplyBranch(DataRow masterRow)
		{
			// When both a creditor and a branch are set, the branch's PurchaseAgent replaces the
			// document's agent. A branch with no agent leaves the agent as it is.
			string creditorCode = masterRow["CreditorCode"].ToString();
			string branchCode = masterRow["BranchCode"].ToString();

			if (creditorCode.Length == 0 || branchCode.Length == 0)
				return;
			object val = myDBSetting.ExecuteScalar("SELECT PurchaseAgent FROM Branch WHERE AccNo = ? AND BranchCode = ?", creditorCode, branchCode);
			if (val != null && val != System.DBNull.Value)
			{
				masterRow["PurchaseAgent"] = val;
				masterRow.EndEdit();
			}
		}

		protected override void MasterAccountNoChanged(string masterAccountNo)
		{
			DataRow masterRow = MasterRow;
			// Copies the new creditor's details into the master row and then refreshes accounts,
			// tax types and prices. Nothing changes if the creditor isn't found.
			DataRow creditorRow = InvoicingHelper.GetCreditorRow(myDBSetting, masterAccountNo );

			if (creditorRow != null)
			{
                // Blocks UpdateAllDetailFromAutoPrice while the fields below change, so lines are
                // not repriced once for each field. A single repricing runs in finally.
                myEnableUpdateAllDetailFromAutoPrice = false;
                try
                {
                    masterRow.BeginEdit();
                    // CompanyName and Address1 to Address4 from the creditor map onto CreditorName
                    // and InvAddr1 to InvAddr4.
                    DataRowHelper.CopyDataRow(creditorRow, masterRow, "CompanyName;Address1;Address2;Address3;Address4", "CreditorName;InvAddr1;InvAddr2;InvAddr3;InvAddr4");


                    // The creditor's PurchaseAgent is copied only when the count finds it as an
                    // active agent. Otherwise the other contact fields are copied and the current
                    // agent stays.
                    if ((int)myDBSetting.ExecuteScalar("Select Count(*) From PurchaseAgent Where PurchaseAgent = ? AND IsActive = 'T'",
                        creditorRow["PurchaseAgent"]) > 0)
                    {
                        DataRowHelper.CopyDataRow(creditorRow, masterRow, "Attention;Phone1;Fax1;PurchaseAgent;DisplayTerm;CalcDiscountOnUnitPrice");
                    }
                    else
                    {
                        DataRowHelper.CopyDataRow(creditorRow, masterRow, "Attention;Phone1;Fax1;DisplayTerm;CalcDiscountOnUnitPrice");
                    }

                    // InclusiveTax, and SelfBilledApprovalNo where the column exists, are copied
                    // only when tax types are in use and allowed to run.
                    if (myCommonCommand.UseTaxType && IsAllowRunTaxType)
                    {
                        masterRow["InclusiveTax"] = creditorRow["InclusiveTax"];
                        if (masterRow.Table.Columns.Contains("SelfBilledApprovalNo"))
                        {
                            masterRow["SelfBilledApprovalNo"] = creditorRow["SelfBilledApprovalNo"];
                        }

                    }
                    // The rounding method comes from GetCreditorRoundingMethod, which falls back
                    // to the registry default.
                    masterRow["RoundingMethod"] = GetCreditorRoundingMethod(masterAccountNo);
                    masterRow["CurrencyCode"] = creditorRow["CurrencyCode"];

                    // Branches are keyed by creditor, as the ApplyBranch query shows, so the old
                    // creditor's branch is cleared.
                    if (!masterRow.IsNull("BranchCode"))
                        masterRow["BranchCode"] = DBNull.Value;

                    // The creditor's note is copied only when the command option is on and the
                    // note differs. It is stored as Arial rich text, and a null note clears the
                    // document note.
                    if (myPurchaseCommonCommand.IsCopyCreditorNoteToDocumentNote && (!masterRow["Note"].Equals(creditorRow["Note"])))
                    {
                        if (creditorRow["Note"] != DBNull.Value)
                        {
                            masterRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText(creditorRow["Note"].ToString());
                        }
                        else
                        {
                            masterRow["Note"] = DBNull.Value;
                        }
                    }

                    if (CheckMustCalculateTax())
                    {
                        myMasterAccountTaxType = Convert.ToDBString(creditorRow["TaxType"]);
                    }
                    // The creditor discount is reloaded and test-parsed as in the constructor. The
                    // creditor's footer discount is kept for the footer parameters.
                    DiscountInfo discountInfo = myCommonCommand.StockPrice.GetPurchaseDiscountInfo(masterAccountNo);
                    object footerDiscount = DBNull.Value;
                    if (discountInfo != null)
                    {
                        try
                        {
                            myMasterAccountDiscount = discountInfo.Discount;
                            MarkupDiscountParser.CalcDiscount(0m, myMasterAccountDiscount);
                        }
                        catch
                        {
                            myMasterAccountDiscount = DBNull.Value;
                        }
                        footerDiscount = Convert.ToDBObject(discountInfo.FooterDiscount);
                    }
                    else
                    {
                        myMasterAccountDiscount = DBNull.Value;
                    }
                    // Each enabled footer whose parameter is a percent takes the creditor's footer
                    // discount. When the creditor has none, that footer's amount is also set to 0.
                    if (myCommonCommand.GetFooterRecord(1).Enable && myCommonCommand.GetFooterRecord(1).ParamFromPercent)
                    {
                        masterRow["Footer1Param"] = footerDiscount;
                        if (footerDiscount == DBNull.Value)
                            masterRow["Footer1Amt"] = 0;
                    }
                    if (myCommonCommand.GetFooterRecord(2).Enable && myCommonCommand.GetFooterRecord(2).ParamFromPercent)
                    {
                        masterRow["Footer2Param"] = footerDiscount;
                        if (footerDiscount == DBNull.Value)
                            masterRow["Footer2Amt"] = 0;
                    }
                    if (myCommonCommand.GetFooterRecord(3).Enable && myCommonCommand.GetFooterRecord(3).ParamFromPercent)
                    {
                        masterRow["Footer3Param"] = footerDiscount;
                        if (footerDiscount == DBNull.Value)
                            masterRow["Footer3Amt"] = 0;
                    }

                    // When the detail table has AccNo, the posting account group is reloaded for
                    // the new creditor and all line accounts are refreshed from it.
                    if (mydtDetail.Columns.Contains("AccNo"))
                    {
                        PostingAccountGroupCommand command = PostingAccountGroupCommand.Create(myDBSetting);
                        myPostingAccountGroupEntity = command.GetPostingAccountGroup(creditorRow["AccountGroup"].ToString());

                        InternalRefreshAccountNo();

                    }

                    UpdateAllDetailTaxType();
                    masterRow.EndEdit();
                }
                finally
                {
                    // Turned back on before the repricing call, because
                    // UpdateAllDetailFromAutoPrice returns at once while the flag is false.
                    myEnableUpdateAllDetailFromAutoPrice = true;

                    UpdateAllDetailFromAutoPrice();
                }
			}
		}

        private int GetCreditorRoundingMethod(string creditorCode)
        {
            int roundingMetod = 4;
            // A null or DBNull value, or a stored -1, means the creditor has no rounding method of
            // its own, so the registry default is used. Both sources go through
            // GetLatestRoundingMethod.
            object methodObject = myDBSetting.ExecuteScalar("SELECT RoundingMethod FROM Creditor WHERE AccNo=?", creditorCode);
            if (methodObject != null && methodObject != DBNull.Value && (int)methodObject != -1)
            {
                roundingMetod = DocumentHelper.GetLatestRoundingMethod((int)methodObject);
            }
            else
            {
                DBRegistry reg = DBRegistry.Create(myDBSetting);
                BaseRegistryID id = new DefaultDocumentRoundingMethod();
                roundingMetod = DocumentHelper.GetLatestRoundingMethod(reg.GetInt32(id));
            }
            return roundingMetod;
        }

		/// <summary>
		/// Spreads the document's local and foreign charges over the normal item and package lines
		/// by SubTotal, volume or weight. Any rounding remainder goes to the last line that
		/// received a share. The result is then pushed down into the package rows.
		/// </summary>
		public void CalculateLandedCost(decimal localCharges, decimal foreignCharges, LandedCostOption landedCostOption)
		{
            // With no detail lines, the charges and method are not stored on the master row and
            // nothing is allocated.
            if (DetailCount == 0)
                return;
			// The rounded charges and the chosen method are saved on the master row first. Later
			// handlers call this method again with LocalCharges, ForeignCharges and
			// LandedCostMethod read back from that row.
			mydtMaster.Rows[0].BeginEdit();
			ForeignCharges = myDecimalSetting.RoundCurrency(foreignCharges);
			LocalCharges = myDecimalSetting.RoundCurrency(localCharges);
			LandedCostMethod = landedCostOption;
			mydtMaster.Rows[0].EndEdit();

			// Only current lines of type N that have an item or a package and a positive Qty take
			// a share.
			DataRow[] detailRows = mydtDetail.Select("DtlType = 'N' AND (ItemCode Is Not Null OR PackageDocKey is not null) AND Qty > 0", "Seq", DataViewRowState.CurrentRows);

			decimal localChargesAllocated = 0;
			decimal foreignChargesAllocated = 0;
			// Each line gets its share by SubTotal. For example, with subtotals 300 and 100 and
			// local charges 40, the lines get 30 and 10. Non-zero charges are allocated whether
			// positive or negative; a zero charge sets the line's charge to 0.
			if (landedCostOption == LandedCostOption.SubTotal)
			{
				decimal totalSubTotal = 0;
				foreach (DataRow row in detailRows)
				{
					totalSubTotal += Convert.ToDecimal(row["SubTotal"]);
				}

				// A zero total would divide by zero. The method returns here, leaving the line
				// charges and package rows unchanged.
				if (totalSubTotal == 0)
					return;

				if (detailRows.Length > 0)
				{

					for (int i = 0; i < detailRows.Length; i++)
					{
						DataRow detailRow = detailRows[i];
						if (localCharges != 0)
						{
							decimal localCost = (Convert.ToDecimal(detailRow["SubTotal"]) / totalSubTotal) * localCharges;
							localCost = myDecimalSetting.RoundCost(localCost);
							localChargesAllocated += localCost;
							detailRow["LocalCharges"] = localCost;
						}
						else
						{
							detailRow["LocalCharges"] = 0;
						}

						if (foreignCharges != 0)
						{
							decimal foreignCost = (Convert.ToDecimal(detailRow["SubTotal"]) / totalSubTotal) * foreignCharges;
							foreignCost = myDecimalSetting.RoundCost(foreignCost);
							foreignChargesAllocated += foreignCost;
							detailRow["ForeignCharges"] = foreignCost;
						}
						else
						{
							detailRow["ForeignCharges"] = 0;
						}
						detailRow.EndEdit();
					}
				}
			}
			else if (landedCostOption == LandedCostOption.ItemVolume)
			{
				// The volume and weight methods read ItemUOM data for the items on the lines. A
				// primary key on ItemCode and UOM lets each line find its own unit.
				DataTable itemUOM = LoadItemUOMData(mydtDetail);
                itemUOM.PrimaryKey = new DataColumn[] { itemUOM.Columns["ItemCode"], itemUOM.Columns["UOM"] };

				decimal totalVolume = 0;
                object[] keys = new object[2];
				foreach (DataRow row in detailRows)
				{
                    keys[0] = row["ItemCode"];
                    keys[1] = row["UOM"];

                    DataRow itemUOMRow = itemUOM.Rows.Find(keys);
					if (itemUOMRow != null)
					{
						decimal volume = Convert.ToDecimal(itemUOMRow["Volume"]);
						// The total is each line's volume per unit times Qty. Lines whose UOM is
						// missing from ItemUOM add nothing.
						totalVolume += volume * Convert.ToDecimal(row["Qty"]);
					}
				}
				// If no line has a volume, nothing is allocated. Unlike the SubTotal branch, only
				// positive charges are spread here; zero or negative charges set the line to 0.
				if (totalVolume > 0)
				{
					// volume starts at 0 for each line, so a line with no ItemUOM match gets no
					// share, as it is not counted in the total volume.
					for (int i = 0; i < detailRows.Length; i++)
					{
						DataRow detailRow = detailRows[i];
						decimal volume = 0;
                        keys[0] = detailRow["ItemCode"];
                        keys[1] = detailRow["UOM"];

                        DataRow itemUOMRow = itemUOM.Rows.Find(keys);
						if (itemUOMRow != null)
						{
							volume = Convert.ToDecimal(itemUOMRow["Volume"]);
						}
						if (localCharges > 0)
						{
							decimal localCost = (Convert.ToDecimal(detailRow["Qty"]) * volume) / totalVolume  * localCharges;
							localCost = myDecimalSetting.RoundCost(localCost);
							localChargesAllocated += localCost;
							detailRow["LocalCharges"] = localCost;
						}
						else
						{
							detailRow["LocalCharges"] = 0;
						}

						if (foreignCharges > 0)
						{
							decimal foreignCost = (Convert.ToDecimal(detailRow["Qty"]) * volume) / totalVolume * foreignCharges;
							foreignCost = myDecimalSetting.RoundCost(foreignCost);
							foreignChargesAllocated += foreignCost;
							detailRow["ForeignCharges"] = foreignCost;
						}
						else
						{
							detailRow["ForeignCharges"] = 0;
						}
						detailRow.EndEdit();
					}

				}
			}
			else if (landedCostOption == LandedCostOption.ItemWeight)
			{
				DataTable itemUOM = LoadItemUOMData(mydtDetail);
                itemUOM.PrimaryKey = new DataColumn[] { itemUOM.Columns["ItemCode"], itemUOM.Columns["UOM"] };

				decimal totalWeight = 0;
                object[] keys = new object[2];
				foreach (DataRow row in detailRows)
				{
                    keys[0] = row["ItemCode"];
                    keys[1] = row["UOM"];

                    DataRow itemUOMRow = itemUOM.Rows.Find(keys);
					if (itemUOMRow != null)
					{
						decimal weight = Convert.ToDecimal(itemUOMRow["Weight"]);
						totalWeight += weight * Convert.ToDecimal(row["Qty"]);
					}
				}
				if (totalWeight > 0)
				{
					// weight starts at 0 for each line, so a line with no ItemUOM match gets no
					// share, as in the volume branch.
					for (int i = 0; i < detailRows.Length; i++)
					{
						DataRow detailRow = detailRows[i];
						decimal weight = 0;
                        keys[0] = detailRow["ItemCode"];
                        keys[1] = detailRow["UOM"];

                        DataRow itemUOMRow = itemUOM.Rows.Find(keys);
						if (itemUOMRow != null)
						{
							weight = Convert.ToDecimal(itemUOMRow["Weight"]);
						}
						if (localCharges > 0)
						{
							decimal localCost = (Convert.ToDecimal(detailRow["Qty"]) * weight ) / totalWeight * localCharges;
							localCost = myDecimalSetting.RoundCost(localCost);
							localChargesAllocated += localCost;
							detailRow["LocalCharges"] = localCost;
						}
						else
						{
							detailRow["LocalCharges"] = 0;
						}
						if (foreignCharges > 0)
						{
							decimal foreignCost = (Convert.ToDecimal(detailRow["Qty"]) * weight) / totalWeight * foreignCharges;
							foreignCost = myDecimalSetting.RoundCost(foreignCost);
							foreignChargesAllocated += foreignCost;
							detailRow["ForeignCharges"] = foreignCost;
						}
						else
						{
							detailRow["ForeignCharges"] = 0;
						}
						detailRow.EndEdit();
					}

				}
			}

			// Rounding each share can miss the total. For example, 100 over three equal lines at
			// two decimals gives 33.33 each, so 99.99 is allocated. The 0.01 difference is added
			// to the highest Seq line with a non-zero charge.
			if (localChargesAllocated != localCharges && localChargesAllocated > 0 && localCharges > 0)
			{
				decimal localChargesWriteOff = localCharges - localChargesAllocated;
				DataRow[] rows = mydtDetail.Select("LocalCharges is not null AND LocalCharges <> 0","SEQ DESC");
                if (rows.Length > 0)
                {
                    rows[0]["LocalCharges"] = Convert.ToDecimal(rows[0]["LocalCharges"]) + localChargesWriteOff;
                }
			}

			if (foreignChargesAllocated != foreignCharges && foreignChargesAllocated > 0 && foreignCharges > 0)
			{
				decimal foreignChargesWriteOff = foreignCharges - foreignChargesAllocated;
				DataRow[] rows = mydtDetail.Select("ForeignCharges is not null AND ForeignCharges <> 0", "SEQ DESC");
                if (rows.Length > 0)
                {
                    rows[0]["ForeignCharges"] = Convert.ToDecimal(rows[0]["ForeignCharges"]) + foreignChargesWriteOff;
                }
			}

            // After the detail lines are set, each package line's charges are split again over its
            // package rows.
            ApplyLandedCostToAllPackageDetail();
		}

        private void ApplyLandedCostToAllPackageDetail()
        {
            // Every detail row with a package key is re-split using its current LocalCharges and
            // ForeignCharges and the document's method.
            DataRow[] detailRows = mydtDetail.Select("PackageDocKey is not null");

            if (detailRows.Length == 0)
                return;

            foreach (DataRow row in detailRows)
            {
                ApplyLandedCostToPackageDetail(Convert.ToInt64(row["Dtlkey"]), Convert.ToDecimal(row["LocalCharges"]), Convert.ToDecimal(row["ForeignCharges"]), LandedCostMethod);
            }
        }

        /// <summary>
        /// Same allocation as CalculateLandedCost, but over the package rows of one parent line. In
        /// the SubTotal method, each row's weight is UnitPrice times SubQty, because package rows
        /// store no SubTotal.
        /// </summary>
        private void ApplyLandedCostToPackageDetail(long dtlKey, decimal localCharges, decimal foreignCharges, LandedCostOption landedCostOption)
        {
            if (DetailCount == 0) return;

            myDecimalSetting.RoundCurrency(foreignCharges);
            myDecimalSetting.RoundCurrency(localCharges);

            decimal localChargesAllocated = 0;
            decimal foreignChargesAllocated = 0;

            // Only current package rows of this parent that have an item and a positive SubQty
            // take a share.
            DataRow[] detailRows = mydtPackageDetail.Select("ParentDtlKey = " + dtlKey + " AND  ItemCode Is Not Null and SubQty > 0", "Seq",
                DataViewRowState.CurrentRows);

            // A parent with no such package rows is left as it is.
            if (detailRows == null || detailRows.Length == 0)
                return;

            if (landedCostOption == LandedCostOption.SubTotal)
            {
                decimal totalSubTotal = 0;
                foreach (DataRow row in detailRows)
                {
                    totalSubTotal += Convert.ToDecimal(row["UnitPrice"]) * Convert.ToDecimal(row["SubQty"]);
                }

                if (totalSubTotal == 0)
                    return;


                if (detailRows.Length > 0)
                {
                    for (int i = 0; i < detailRows.Length; i++)
                    {
                        DataRow detailRow = detailRows[i];
                        decimal rowSubTotal = Convert.ToDecimal(detailRow["UnitPrice"]) * Convert.ToDecimal(detailRow["SubQty"]);

                        if (localCharges != 0)
                        {
                            // For example, package rows worth 60 and 40 with parent charges of 10
                            // get 6 and 4.
                            decimal localCost = (rowSubTotal / totalSubTotal) * localCharges;
                            localCost = myDecimalSetting.RoundCost(localCost);
                            localChargesAllocated += localCost;
                            detailRow["LocalCharges"] = localCost;
                        }
                        else
                        {
                            detailRow["LocalCharges"] = 0;
                        }

                        if (foreignCharges != 0)
                        {
                            decimal foreignCost = (rowSubTotal / totalSubTotal) * foreignCharges;
                            foreignCost = myDecimalSetting.RoundCost(foreignCost);
                            foreignChargesAllocated += foreignCost;
                            detailRow["ForeignCharges"] = foreignCost;
                        }
                        else
                        {
                            detailRow["ForeignCharges"] = 0;
                        }
                        detailRow.EndEdit();
                    }
                }
            }
            else if (landedCostOption == LandedCostOption.ItemVolume)
            {
                // The ItemUOM data is loaded for the item codes in the main detail table, and
                // package rows are matched against it by ItemCode and UOM.
                DataTable itemUOM = LoadItemUOMData(mydtDetail);
                itemUOM.PrimaryKey = new DataColumn[] { itemUOM.Columns["ItemCode"], itemUOM.Columns["UOM"] };

                decimal totalVolume = 0;
                object[] keys = new object[2];
                foreach (DataRow row in detailRows)
                {
                    keys[0] = row["ItemCode"];
                    keys[1] = row["UOM"];

                    DataRow itemUOMRow = itemUOM.Rows.Find(keys);
                    if (itemUOMRow != null)
                    {
                        decimal volume = Convert.ToDecimal(itemUOMRow["Volume"]);
                        totalVolume += volume * Convert.ToDecimal(row["Qty"]);
                    }
                }
                if (totalVolume > 0)
                {
                    for (int i = 0; i < detailRows.Length; i++)
                    {
                        DataRow detailRow = detailRows[i];
                        decimal volume = 0;
                        keys[0] = detailRow["ItemCode"];
                        keys[1] = detailRow["UOM"];

                        DataRow itemUOMRow = itemUOM.Rows.Find(keys);
                        if (itemUOMRow != null)
                        {
                            volume = Convert.ToDecimal(itemUOMRow["Volume"]);
                        }
                        if (localCharges > 0)
                        {
                            decimal localCost = (Convert.ToDecimal(detailRow["Qty"]) * volume) / totalVolume * localCharges;
                            localCost = myDecimalSetting.RoundCost(localCost);
                            localChargesAllocated += localCost;
                            detailRow["LocalCharges"] = localCost;
                        }
                        else
                        {
                            detailRow["LocalCharges"] = 0;
                        }

                        if (foreignCharges > 0)
                        {
                            decimal foreignCost = (Convert.ToDecimal(detailRow["Qty"]) * volume) / totalVolume * foreignCharges;
                            foreignCost = myDecimalSetting.RoundCost(foreignCost);
                            foreignChargesAllocated += foreignCost;
                            detailRow["ForeignCharges"] = foreignCost;
                        }
                        else
                        {
                            detailRow["ForeignCharges"] = 0;
                        }
                        detailRow.EndEdit();
                    }

                }
            }
            else if (landedCostOption == LandedCostOption.ItemWeight)
            {
                DataTable itemUOM = LoadItemUOMData(mydtDetail);
                itemUOM.PrimaryKey = new DataColumn[] { itemUOM.Columns["ItemCode"], itemUOM.Columns["UOM"] };

                decimal totalWeight = 0;
                object[] keys = new object[2];
                foreach (DataRow row in detailRows)
                {
                    keys[0] = row["ItemCode"];
                    keys[1] = row["UOM"];

                    DataRow itemUOMRow = itemUOM.Rows.Find(keys);
                    if (itemUOMRow != null)
                    {
                        decimal weight = Convert.ToDecimal(itemUOMRow["Weight"]);
                        totalWeight += weight * Convert.ToDecimal(row["Qty"]);
                    }
                }
                if (totalWeight > 0)
                {
                    for (int i = 0; i < detailRows.Length; i++)
                    {
                        DataRow detailRow = detailRows[i];
                        decimal weight = 0;
                        keys[0] = detailRow["ItemCode"];
                        keys[1] = detailRow["UOM"];

                        DataRow itemUOMRow = itemUOM.Rows.Find(keys);
                        if (itemUOMRow != null)
                        {
                            weight = Convert.ToDecimal(itemUOMRow["Weight"]);
                        }
                        if (localCharges > 0)
                        {
                            decimal localCost = (Convert.ToDecimal(detailRow["Qty"]) * weight) / totalWeight * localCharges;
                            localCost = myDecimalSetting.RoundCost(localCost);
                            localChargesAllocated += localCost;
                            detailRow["LocalCharges"] = localCost;
                        }
                        else
                        {
                            detailRow["LocalCharges"] = 0;
                        }
                        if (foreignCharges > 0)
                        {
                            decimal foreignCost = (Convert.ToDecimal(detailRow["Qty"]) * weight) / totalWeight * foreignCharges;
                            foreignCost = myDecimalSetting.RoundCost(foreignCost);
                            foreignChargesAllocated += foreignCost;
                            detailRow["ForeignCharges"] = foreignCost;
                        }
                        else
                        {
                            detailRow["ForeignCharges"] = 0;
                        }
                        detailRow.EndEdit();
                    }

                }
            }

            // The rounding remainder goes to the highest Seq package row of this parent with a
            // non-zero charge, so the package rows add up to the parent's charge.
            if (localChargesAllocated != localCharges && localChargesAllocated > 0 && localCharges > 0)
            {
                decimal localChargesWriteOff = localCharges - localChargesAllocated;
                DataRow[] rows = mydtPackageDetail.Select("ParentDtlKey = " + dtlKey + " AND LocalCharges is not null AND LocalCharges <> 0", "SEQ DESC");
                if (rows.Length > 0)
                {
                    rows[0]["LocalCharges"] = Convert.ToDecimal(rows[0]["LocalCharges"]) + localChargesWriteOff;
                }
            }

            if (foreignChargesAllocated != foreignCharges && foreignChargesAllocated > 0 && foreignCharges > 0)
            {
                decimal foreignChargesWriteOff = foreignCharges - foreignChargesAllocated;
                DataRow[] rows = mydtPackageDetail.Select("ParentDtlKey = " + dtlKey + " AND ForeignCharges is not null AND ForeignCharges <> 0", "SEQ DESC");
                if (rows.Length > 0)
                {
                    rows[0]["ForeignCharges"] = Convert.ToDecimal(rows[0]["ForeignCharges"]) + foreignChargesWriteOff;
                }
            }

        }

        /// <summary>
        /// Sums LocalCharges, ForeignCharges and Duty over every current package row of the same
        /// parent and writes the totals onto the parent detail row. That way the parent always
        /// equals its parts.
        /// </summary>
        private void CalculatePackageMasterLandedCost(DataRow row)
        {
            if (row == null)
                return;

            // Deleted rows can't be read, and a package row whose parent line isn't found leaves
            // nothing to update.
            if (row.RowState == DataRowState.Deleted) return;

            DataRow masterRow = mydtDetail.Rows.Find(row["ParentDtlKey"]);
            if (masterRow == null)
            {
                return;
            }

            DataRow[] packageDetail = mydtPackageDetail.Select("ParentDtlKey = " + row["ParentDtlKey"].ToString());
            decimal localCharges = 0m;
            decimal foreignCharges = 0m;
            decimal duty = 0m;
            foreach (DataRow dtlRow in packageDetail)
            {
                localCharges += Convert.ToDecimal(dtlRow["LocalCharges"]);
                foreignCharges += Convert.ToDecimal(dtlRow["ForeignCharges"]);
                duty += Convert.ToDecimal(dtlRow["Duty"]);
            }

            masterRow["LocalCharges"] = localCharges;
            masterRow["ForeignCharges"] = foreignCharges;
            masterRow["Duty"] = duty;
            // When the changed row is a calculated one, the parent's duty is worked out again for
            // PI, CP and GR. Under the subtotal method the whole document's landed cost is
            // reallocated too.
            if (IsCalculatedDetailRow(row))
            {
                if (DocType == "PI" || DocType == "CP" || DocType == "GR")
                {
                    CalculateDuty(masterRow);

                    if (LandedCostMethod == LandedCostOption.SubTotal)
                    {
                        CalculateLandedCost(LocalCharges, ForeignCharges, LandedCostMethod);
                    }

                }
            }
            masterRow.EndEdit();
        }

        private void CalculateDuty(DataRow row)
        {
            // Duty is worked out only for item lines of type N. It is stated in local currency:
            // for example, a duty rate of 5 on SubTotal 200 at CurrencyRate 4 gives 5 × 200 × 4 /
            // 100 = 40, rounded to cost decimals.
            if (row["DtlType"].ToString() == "N" && row["ItemCode"] != DBNull.Value)
            {
                decimal dutyRate = InvoicingHelper.GetDutyRate(myDBSetting, row["ItemCode"].ToString());
                decimal duty = (dutyRate * Convert.ToDecimal(row["SubTotal"]) * CurrencyRate) / 100;
                row["Duty"] = myDecimalSetting.RoundCost(duty);
            }
        }

        /// <summary>
        /// Loads Volume and Weight from ItemUOM for every distinct item code among the table's
        /// non-deleted rows, using a parameterised IN list.
        /// </summary>
        private DataTable LoadItemUOMData(DataTable detailTable)
		{
			string sql = "Select ItemCode, UOM, Volume, Weight From ItemUOM Where ItemCode in ";

			// The clone collects one row per item code, and each new code adds a numbered
			// parameter such as @0 or @1.
			DataTable newTable = detailTable.Clone();
            string paramString = string.Empty;
            int paraNo = 0;
			foreach (DataRow row in detailTable.Rows)
			{
                if (row.RowState == DataRowState.Deleted)
                    continue;
                // Single quotes are escaped because the item code is placed inside a DataTable
                // filter expression.
                string itemCode = CYDETOR.Misc.StringHelper.ToSingleQuoteString(row["ItemCode"].ToString());
                DataRow[] filterRows = newTable.Select("ItemCode = '" + itemCode + "'", "", DataViewRowState.CurrentRows);

				if (filterRows.Length == 0)
				{
					newTable.ImportRow(row);
                    paramString += ",@" + paraNo.ToString();
                    paraNo++;
				}
			}
            // Removes the leading comma, so ",@0,@1" becomes "@0,@1".
            paramString = paramString.Remove(0, 1);
            sql = sql + "(" + paramString + ")";
            // The counter restarts so the parameter values are added in the same order and under
            // the same names as in the SQL text.
            paraNo = 0;
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            try
            {

                conn.Open();
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, conn);
                foreach (DataRow row in newTable.Rows)
                {
                    cmd.Parameters.AddWithValue("@" + paraNo.ToString(), row["ItemCode"].ToString());
                    paraNo++;
                }
                DataTable uomTable = new DataTable();
                (new System.Data.SqlClient.SqlDataAdapter(cmd)).Fill(uomTable);
                return uomTable;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                return null;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }



		}

		#endregion

        /// <summary>
        /// The overrides below tell the shared invoicing code which master columns and values hold
        /// the account, agent and location on a purchase document.
        /// </summary>
        public override string GetMasterAccountColumnName()
        {
            return "CreditorCode";
        }

        public override DBString GetMasterAccountNo()
        {
            return CreditorCode;
        }

        public override DBString GetMasterAccountCompanyName()
        {
            return CreditorName;
        }

        public override string GetMasterAgentColumnName()
        {
            return "PurchaseAgent";
        }

        public override DBString GetMasterAgent()
        {
            return Agent;
        }

        public override string GetMasterLocationColumnName()
        {
            return "PurchaseLocation";
        }

        public override DBString GetMasterLocation()
        {
            return PurchaseLocation;
        }


        #region common functions


		public DBString CreditorCode
		{
			get { return Convert.ToDBString(myRow["CreditorCode"]); }
			set { myRow["CreditorCode"] = Convert.ToDBObject(value); }
		}

		public DBString CreditorName
		{
			get { return Convert.ToDBString(myRow["CreditorName"]); }
			set { myRow["CreditorName"] = Convert.ToDBObject(value); }
		}

		public DBString Agent
		{
			get { return Convert.ToDBString(myRow["PurchaseAgent"]); }
			set { myRow["PurchaseAgent"] = Convert.ToDBObject(value); }
		}

		public DBString PurchaseLocation
		{
			get { return Convert.ToDBString(myRow["PurchaseLocation"]); }
			set { myRow["PurchaseLocation"] = Convert.ToDBObject(value); }
		}

		/// <summary>
		/// The footer parameter setters round to the purchase footer decimals before storing. The
		/// getters return the raw stored value.
		/// </summary>
		public DBDecimal Footer1Param
		{
			get { return Convert.ToDBDecimal(myRow["Footer1Param"]); }
			set { myRow["Footer1Param"] = myDecimalSetting.RoundToPurchaseFooter1ParamDBObject(value); }
		}

		public DBDecimal Footer2Param
		{
			get { return Convert.ToDBDecimal(myRow["Footer2Param"]); }
			set { myRow["Footer2Param"] = myDecimalSetting.RoundToPurchaseFooter2ParamDBObject(value); }
		}

		public DBDecimal Footer3Param
		{
			get { return Convert.ToDBDecimal(myRow["Footer3Param"]); }
			set { myRow["Footer3Param"] = myDecimalSetting.RoundToPurchaseFooter3ParamDBObject(value); }
		}


        public LandedCostOption LandedCostMethod
        {
            // The stored code maps "0" to SubTotal and "1" to ItemWeight. Any other non-null code
            // reads as ItemVolume, and null reads as Default.
            get
            {
                if (myRow["LandedCostMethod"] != DBNull.Value)
                {
                    if (myRow["LandedCostMethod"].ToString() == "0")
                    {
                        return LandedCostOption.SubTotal;
                    }
                    else if (myRow["LandedCostMethod"].ToString() == "1")
                    {
                        return LandedCostOption.ItemWeight;
                    }
                    else
                    {
                        return LandedCostOption.ItemVolume;
                    }
                }
                else
                {
                    return LandedCostOption.Default;
                }
            }
            // The inverse mapping stores "0", "1" or "2". Default, or any other value, clears the
            // column to DBNull.
            set
            {
                if (value == LandedCostOption.SubTotal)
                {
                    myRow["LandedCostMethod"] = "0";
                }
                else if (value == LandedCostOption.ItemWeight)
                {
                    myRow["LandedCostMethod"] = "1";
                }
                else if (value == LandedCostOption.ItemVolume)
                {
                    myRow["LandedCostMethod"] = "2";
                }
                else
                {
                    myRow["LandedCostMethod"] = DBNull.Value;
                }
            }
        }

        public DBDecimal ForeignCharges
        {
            get { return Convert.ToDBDecimal(myRow["ForeignCharges"]); }
            // Both charge setters round to currency decimals, so CalculateLandedCost always starts
            // from rounded totals.
            set { myRow["ForeignCharges"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal LocalCharges
        {
            get { return Convert.ToDBDecimal(myRow["LocalCharges"]); }
            set { myRow["LocalCharges"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        #endregion

		#region Transfer Functionality

		public bool FullTransfer(string[] fromDocNos, TransferFrom transferFrom, FullTransferOption transferOption,bool transferDocumentInfo)
		{
            // A transfer needs a creditor, so an empty creditor code throws before anything is
            // read.
            if (CreditorCode == "")
            {
                throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_CreditorCodeEmpty));
            }
			// The document numbers are passed as a single list parameter and expanded in SQL, so
			// any number of documents costs one query.
			string fromDocNosExpression = StringHelper.ToList2String(fromDocNos);
			string transferFromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
			DataTable dtSelected = myDBSetting.GetDataTable(string.Format("SELECT DocKey FROM {0} WHERE DocNo IN (SELECT * FROM LIST2(?))", transferFromDocType), false, fromDocNosExpression);
			// Returns false when none of the numbers match a document of the source type. Returns
			// true once the transfer has run.
			if (dtSelected.Rows.Count == 0)
				return false;

			long[] selectedDocKeys = new long[dtSelected.Rows.Count];
			for (int i = 0; i < dtSelected.Rows.Count; i++)
			{
				selectedDocKeys[i] = Convert.ToInt64(dtSelected.Rows[i]["DocKey"]);
			}

			InternalFullTransfer(transferFrom, selectedDocKeys, new long[] { }, transferOption, transferDocumentInfo);
			return true;
		}
        /// <summary>
        /// Overload that always transfers document info, meaning the master data of the first
        /// document.
        /// </summary>
        public bool FullTransfer(string[] fromDocNos, TransferFrom transferFrom, FullTransferOption transferOption)
        {
            return FullTransfer(fromDocNos, transferFrom, transferOption, true);
        }

		/// <summary>
		/// Copies header data from a source document's master row into this document. Callers pass
		/// true for transferFooter on a full transfer and false on a partial one.
		/// </summary>
		protected void FullTransferMasterData(DataRow firstMasterRow, TransferFrom transferFrom, bool transferFooter, bool isFullTransfer)
		{
			DataRow masterRow = MasterRow;
			masterRow.BeginEdit();
			if (firstMasterRow["CreditorCode"] != System.DBNull.Value)
			{
				if (!masterRow["CreditorCode"].Equals(firstMasterRow["CreditorCode"]))
					masterRow["CreditorCode"] = firstMasterRow["CreditorCode"];

				// The posting account group is reloaded for the copied creditor, so detail
				// accounts follow the new creditor.
				object val = myDBSetting.ExecuteScalar("SELECT AccountGroup FROM CREDITOR WHERE AccNo=?",masterRow["CreditorCode"].ToString());
				if(val!=null)
				{
					PostingAccountGroupCommand command = PostingAccountGroupCommand.Create(myDBSetting);
					myPostingAccountGroupEntity = command.GetPostingAccountGroup(val.ToString());
				}
			}

			DataRowHelper.CopyDataRow(firstMasterRow, masterRow, "CreditorName;Phone1;Fax1;Attention;Ref;DisplayTerm;BranchCode;PurchaseAgent;InvAddr1;InvAddr2;InvAddr3;InvAddr4;Remark1;Remark2;Remark3;Remark4;ExternalLink;CurrencyCode;CurrencyRate;ToTaxCurrencyRate;RefDocNo");

			// The delivery, supplier, shipping, location and tax fields are optional. Each is
			// copied only when both tables have the column and the values differ.
			if (masterRow.Table.Columns.Contains("DeliverAddr1") && firstMasterRow.Table.Columns.Contains("DeliverAddr1") && !masterRow["DeliverAddr1"].Equals(firstMasterRow["DeliverAddr1"]))
				masterRow["DeliverAddr1"] = firstMasterRow["DeliverAddr1"];

			if (masterRow.Table.Columns.Contains("DeliverAddr2") && firstMasterRow.Table.Columns.Contains("DeliverAddr2") && !masterRow["DeliverAddr2"].Equals(firstMasterRow["DeliverAddr2"]))
				masterRow["DeliverAddr2"] = firstMasterRow["DeliverAddr2"];

			if (masterRow.Table.Columns.Contains("DeliverAddr3") && firstMasterRow.Table.Columns.Contains("DeliverAddr3") && !masterRow["DeliverAddr3"].Equals(firstMasterRow["DeliverAddr3"]))
				masterRow["DeliverAddr3"] = firstMasterRow["DeliverAddr3"];

			if (masterRow.Table.Columns.Contains("DeliverAddr4") && firstMasterRow.Table.Columns.Contains("DeliverAddr4") && !masterRow["DeliverAddr4"].Equals(firstMasterRow["DeliverAddr4"]))
				masterRow["DeliverAddr4"] = firstMasterRow["DeliverAddr4"];

			if (masterRow.Table.Columns.Contains("DeliverPhone1") && firstMasterRow.Table.Columns.Contains("DeliverPhone1") && !masterRow["DeliverPhone1"].Equals(firstMasterRow["DeliverPhone1"]))
				masterRow["DeliverPhone1"] = firstMasterRow["DeliverPhone1"];

			if (masterRow.Table.Columns.Contains("DeliverFax1") && firstMasterRow.Table.Columns.Contains("DeliverFax1") && !masterRow["DeliverFax1"].Equals(firstMasterRow["DeliverFax1"]))
				masterRow["DeliverFax1"] = firstMasterRow["DeliverFax1"];

			if (masterRow.Table.Columns.Contains("DeliverContact") && firstMasterRow.Table.Columns.Contains("DeliverContact") && !masterRow["DeliverContact"].Equals(firstMasterRow["DeliverContact"]))
				masterRow["DeliverContact"] = firstMasterRow["DeliverContact"];

			if (masterRow.Table.Columns.Contains("SupplierDONo") && firstMasterRow.Table.Columns.Contains("SupplierDONo") && !masterRow["SupplierDONo"].Equals(firstMasterRow["SupplierDONo"]))
				masterRow["SupplierDONo"] = firstMasterRow["SupplierDONo"];

			if (masterRow.Table.Columns.Contains("SupplierInvoiceNo") && firstMasterRow.Table.Columns.Contains("SupplierInvoiceNo") && !masterRow["SupplierInvoiceNo"].Equals(firstMasterRow["SupplierInvoiceNo"]))
				masterRow["SupplierInvoiceNo"] = firstMasterRow["SupplierInvoiceNo"];

			if (masterRow.Table.Columns.Contains("ShipVia") && firstMasterRow.Table.Columns.Contains("ShipVia") && !masterRow["ShipVia"].Equals(firstMasterRow["ShipVia"]))
				masterRow["ShipVia"] = firstMasterRow["ShipVia"];

			if (masterRow.Table.Columns.Contains("ShipInfo") && firstMasterRow.Table.Columns.Contains("ShipInfo") && !masterRow["ShipInfo"].Equals(firstMasterRow["ShipInfo"]))
				masterRow["ShipInfo"] = firstMasterRow["ShipInfo"];

			if (masterRow.Table.Columns.Contains("PurchaseLocation") && firstMasterRow.Table.Columns.Contains("PurchaseLocation") && !masterRow["PurchaseLocation"].Equals(firstMasterRow["PurchaseLocation"]))
				masterRow["PurchaseLocation"] = firstMasterRow["PurchaseLocation"];

			if (masterRow.Table.Columns.Contains("InclusiveTax") && firstMasterRow.Table.Columns.Contains("InclusiveTax") && !masterRow["InclusiveTax"].Equals(firstMasterRow["InclusiveTax"]))
				masterRow["InclusiveTax"] = firstMasterRow["InclusiveTax"];

            if (!masterRow["Note"].Equals(firstMasterRow["Note"]))
            {
                if (firstMasterRow["Note"] != DBNull.Value)
                {
                    masterRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText(firstMasterRow["Note"].ToString());
                }
                else
                {
                    masterRow["Note"] = DBNull.Value;
                }
            }

			// Footer values are copied as a block for each enabled footer, and only when
			// transferFooter is true.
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

			// The source document's date replaces this one's only when the setting to use the
			// transferred document date is on.
			if (myCommonCommand.UseTransferedDocumentDate)
			{
				if (!masterRow["DocDate"].Equals(firstMasterRow["DocDate"]))
					masterRow["DocDate"] = firstMasterRow["DocDate"];
			}

            // IsRoundAdj is copied only for a full transfer from a purchase invoice into a PR.
            if (isFullTransfer && transferFrom == TransferFrom.PurchaseInvoice && myDocType == "PR")
            {
                masterRow["IsRoundAdj"] = firstMasterRow["IsRoundAdj"];
            }

			string transferFromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
			// User-defined fields on the master row are copied from the source type to this type.
			CommonFunction.TransferUDF(myDBSetting, transferFromDocType, myDocType, firstMasterRow, masterRow);

			masterRow.EndEdit();
		}


        /// <summary>
        /// Called for each package row during PerformItemPackageTransfer. It does nothing here, so
        /// subclasses can copy extra fields.
        /// </summary>
        protected virtual void TransferItemPackageDetail(TransferFrom transferFrom, long fromDtlKey, long currentDtlKey, bool isfullQtyTransfered,
            DataRow fromPackageDetailRow, InvoicingPackageDetailRecord detail)
        {
        }


        /// <summary>
        /// Copies the package sub-rows of one source line under a new parent line, linking each row
        /// back to its source row.
        /// </summary>
        protected void PerformItemPackageTransfer(TransferFrom transferFrom, long fromDtlKey, long parentDtlKey, bool isFullQtyTransferred, bool transferUnitPrice)
        {

            string fromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);

            // The source document's number and date are read once and reused for every package
            // row. The date decides the tax type change further down.
            object val = myDBSetting.ExecuteScalar(string.Format("Select DocNo From {0} Where DocKey IN (Select DocKey From {0}DTL Where DtlKey=?)", fromDocType), fromDtlKey);
            object val2 = myDBSetting.ExecuteScalar(string.Format("Select DocDate From {0} Where DocKey IN (Select DocKey From {0}DTL Where DtlKey=?)", fromDocType), fromDtlKey);
            string sql = string.Format("Select * From {0}DTL where ParentDtlKey = ? Order By Seq", fromDocType);
            DataTable detailTable = myDBSetting.GetDataTable(sql, false, fromDtlKey);
            if (detailTable == null || detailTable.Rows.Count == 0) return;

            // Package unit price recalculation is off while the rows are added, and is turned back
            // on for the new parent in finally.
            DisableCalcItemPackageMasterUnitPrice();
            try
            {
                foreach (DataRow row in detailTable.Rows)
                {
                    InvoicingPackageDetailRecord detail = InternalAddPackageDetail(parentDtlKey);

                    detail.ItemCode = Convert.ToDBString(row["ItemCode"]);
                    detail.UOM = Convert.ToDBString(row["UOM"]);
                    detail.Description = Convert.ToDBString(row["Description"]);
                    detail.FurtherDescription = Convert.ToDBString(row["FurtherDescription"]);
                    detail.Qty = Convert.ToDBDecimal(row["SubQty"]);

                    if (transferUnitPrice)
                    {
                        detail.UnitPrice = Convert.ToDBDecimal(row["UnitPrice"]);
                    }

                    if (detail.DataRow.Table.Columns.Contains("SupplyPurchase"))
                    {
                        if (detailTable.Columns.Contains("SupplyPurchase"))
                        {
                            detail.DataRow["SupplyPurchase"] = row["SupplyPurchase"];
                        }
                        else
                        {
                            // If the source table has no SupplyPurchase column, the row defaults
                            // to "P".
                            detail.DataRow["SupplyPurchase"] = "P";
                        }
                    }

                    // Tax fields are copied only when tax must be calculated and the source is not
                    // a sales order. A PI into PR copy keeps the source tax as it is.
                    if (transferFrom != TransferFrom.SalesOrder && CheckMustCalculateTax())
                    {
                        if (row["TaxType"] != DBNull.Value)
                        {
                            if (transferFrom != TransferFrom.PurchaseInvoice || !(myDocType == "PR"))
                            {
                                // When the zero-rate period boundary falls between the source date
                                // and this document's date, the tax type is mapped to the current
                                // default. If it changes, only TaxType is set and the rate is left
                                // to follow it.
                                if (val2 != null && GSTHelper.IsGSTZeroRateCrossFromDocDate(myDBSetting, Convert.ToDateTime(val2), (DateTime)DocDate))
                                {
                                    string fromTaxType = row["TaxType"].ToString();
                                    string toTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, (DateTime)DocDate, fromTaxType);
                                    if (fromTaxType != toTaxType)
                                    {
                                        detail.TaxType = toTaxType;
                                    }
                                    else
                                    {
                                        detail.TaxType = Convert.ToDBString(row["TaxType"]);
                                        detail.TaxRate = Convert.ToDBDecimal(row["TaxRate"]);
                                    }
                                }
                                else
                                {
                                    detail.TaxType = Convert.ToDBString(row["TaxType"]);
                                    detail.TaxRate = Convert.ToDBDecimal(row["TaxRate"]);
                                }
                            }
                            else
                            {
                                detail.TaxType = Convert.ToDBString(row["TaxType"]);
                                detail.TaxRate = Convert.ToDBDecimal(row["TaxRate"]);
                            }
                        }
                        else
                        {
                            detail.TaxType = Convert.ToDBString(row["TaxType"]);
                            detail.TaxRate = Convert.ToDBDecimal(row["TaxRate"]);
                        }
                        
                    }

                    detail.ProjNo = Convert.ToDBString(row["ProjNo"]);
                    detail.DeptNo = Convert.ToDBString(row["DeptNo"]);

                    if (detail.DataRow.Table.Columns.Contains("BatchNo") && row.Table.Columns.Contains("BatchNo"))
                    {
                        detail.DataRow["BatchNo"] = row["BatchNo"];
                    }

                    // FromDocDtlKey, FromDocType and FromDocNo tie the new row to its source row,
                    // and the partial transfer tables read these links later.
                    detail.DataRow["FromDocDtlKey"] = row["DtlKey"];
                    detail.DataRow["FromDocType"] = fromDocType;
                    if (val != null)
                        detail.DataRow["FromDocNo"] = val.ToString();

                    detail.TaxAdjustment = Convert.ToDBDecimal(row["TaxAdjustment"]);
                    detail.LocalTaxAdjustment = Convert.ToDBDecimal(row["LocalTaxAdjustment"]);
                    detail.DataRow["PrintOut"] = row["PrintOut"];

                    // The subclass hook runs last, after every base field is set.
                    TransferItemPackageDetail(transferFrom, fromDtlKey,  parentDtlKey, isFullQtyTransferred, row, detail);
                }
            }
            finally
            {
                EnableCalcItemPackageMasterUnitPrice(parentDtlKey);
            }
        }

		/// <summary>
		/// Overload that passes 0 as the source line key, so every matching line in the source
		/// document is a candidate.
		/// </summary>
		public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string itemCode, string uom, decimal qty, decimal focQty)
		{
			return PartialTransfer(transferFrom, transferFromDocNo, itemCode, uom, qty, focQty, 0);
		}
		public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string itemCode, string uom, decimal qty, decimal focQty, long fromDocDtlKey)
		{
			// Builds the table of remaining quantities, marks which source lines take the
			// requested quantity, and copies the marked lines into this document.
			DataTable myDataTablePartial = InitPartialTable(transferFrom);


			SetPartialTransfer(transferFrom, myDataTablePartial, transferFromDocNo, true, itemCode, uom, qty, focQty, fromDocDtlKey);

            DataRow[] myDataRowPartial;
            // A line is transferred if it has a new quantity, or a new FOC quantity when the table
            // has that column.
            if (myDataTablePartial.Columns.Contains("NewFOCQty"))
            {
                myDataRowPartial = myDataTablePartial.Select("NewQty > 0 or NewFOCQty > 0", "DocNo, Seq");
            }
            else
            {
                myDataRowPartial = myDataTablePartial.Select("NewQty > 0", "DocNo, Seq");
            }

			if (myDataRowPartial.Length == 0)
				return false;

			// From a sales order only the lines are copied. For other sources the header is copied
			// too.
			if (transferFrom == TransferFrom.SalesOrder)
			{
				InternalPartialTransfer(myDataRowPartial, false, transferFrom);
			}
			else
			{
				InternalPartialTransfer(myDataRowPartial, true, transferFrom);
			}
			return true;
		}

		/// <summary>
		/// Package overload. The package code is passed in place of the item code, with an empty
		/// UOM and zero FOC quantity.
		/// </summary>
		public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string packageCode, decimal qty)
		{
            return PartialTransfer(transferFrom, transferFromDocNo, packageCode, qty, 0);
		}
		public bool PartialTransfer(TransferFrom transferFrom, string transferFromDocNo, string packageCode, decimal qty, long fromDocDtlKey)
		{
			DataTable myDataTablePartial = InitPartialTable(transferFrom);

			SetPartialTransfer(transferFrom, myDataTablePartial, transferFromDocNo, false, packageCode, "", qty,0, fromDocDtlKey);
            DataRow[] myDataRowPartial;
            if (myDataTablePartial.Columns.Contains("NewFOCQty"))
            {
                myDataRowPartial = myDataTablePartial.Select("NewQty > 0 or NewFOCQty > 0", "DocNo, Seq");
            }
            else
            {
                myDataRowPartial = myDataTablePartial.Select("NewQty > 0", "DocNo, Seq");
            }

			if (myDataRowPartial.Length == 0)
				return false;

			if (transferFrom == TransferFrom.SalesOrder)
			{
				InternalPartialTransfer(myDataRowPartial, false, transferFrom);
			}
			else
			{
				InternalPartialTransfer(myDataRowPartial, true, transferFrom);
			}
			return true;
		}

		/// <summary>
		/// Lists every source line still open for this creditor and takes off what this unsaved
		/// document already holds. The result keeps only lines with quantity or FOC quantity left,
		/// from documents not marked as fully transferred.
		/// </summary>
		private DataTable InitPartialTable(TransferFrom transferFrom)
		{
			string transferFromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);

			DataTable myDataTablePartial;
			switch (transferFrom)
			{
				case TransferFrom.RequestForQuotation:
					myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromRQTable(myDBSetting, CreditorCode, null, new long[] { });
					break;
				case TransferFrom.PurchaseOrder:
					myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromPOTable(myDBSetting, CreditorCode, null, new long[] { });
					break;
				case TransferFrom.GoodsReceiveNote:
					myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromGRTable(myDBSetting, CreditorCode, null, new long[] { });
					break;
				case TransferFrom.PurchaseInvoice:
					myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromPITable(myDBSetting, CreditorCode, null, new long[] { });
					break;
                case TransferFrom.SalesOrder:
				default:
                    // Sales orders are listed without a creditor filter, and unknown sources fall
                    // back to the sales order list.
                    myDataTablePartial = DocumentTransferHelper.GetPartialTransferItemFromSOTable(myDBSetting, "", null, new long[] { });
                    break;
			}

			myDataTablePartial.Columns.Add("RemainingQty", typeof(decimal));
			myDataTablePartial.Columns.Add("RemainingUOM", typeof(string));
			myDataTablePartial.Columns.Add("NewQty", typeof(decimal));
			myDataTablePartial.Columns.Add("NewUOM", typeof(string));
			myDataTablePartial.Columns.Add("Transfer", typeof(bool));
			myDataTablePartial.Columns.Add("RemainingSmallestQty", typeof(decimal));
			myDataTablePartial.Columns.Add("ModifiedUnitPrice", typeof(decimal));

            myDataTablePartial.Columns.Add("NewFOCQty", typeof(decimal));
            myDataTablePartial.Columns.Add("RemainingFOCQty", typeof(decimal));

			foreach (DataRow itemTran in myDataTablePartial.Rows)
			{
				decimal smallestQty = Convert.ToDecimal(itemTran["SmallestQty"]);
				decimal transferedQty = Convert.ToDecimal(itemTran["TransferedQty"]);
				// For example, SmallestQty 10 with 4 already transferred leaves 6. FOC quantities
				// are tracked only when the source's integer value isn't zero.
				itemTran["RemainingSmallestQty"] = smallestQty - transferedQty;
                if ((int)transferFrom != 0)
                {
                    decimal focQty = Convert.ToDecimal(itemTran["FOCQty"]);
                    decimal focTransferedQty = Convert.ToDecimal(itemTran["FOCTransferedQty"]);
                    itemTran["RemainingFOCQty"] = focQty - focTransferedQty;
                }

 			    // The saved transferred quantities miss the changes in this document. Deleted
 			    // lines give back their original quantity, added lines take off theirs, and
 			    // modified lines take off the change. For example, 6 left with an added line of 2
 			    // leaves 4.
 			    foreach (DataRow salesTran in mydtDetail.Rows)
				{
                    if (salesTran.RowState == DataRowState.Deleted)
                    {
                        // Deleted rows can only be read through their Original version.
                        if (salesTran["FromDocType", DataRowVersion.Original].ToString() == transferFromDocType &&
                            Convert.ToInt64(salesTran["FromDocDtlKey", DataRowVersion.Original]) == Convert.ToInt64(itemTran["DtlKey"]))
                        {
                            itemTran["RemainingSmallestQty"] = Convert.ToDecimal(itemTran["RemainingSmallestQty"]) + Convert.ToDecimal(salesTran["SmallestQty", DataRowVersion.Original]);
                            if ((int)transferFrom != 0)
                            {
                                itemTran["RemainingFOCQty"] = Convert.ToDecimal(itemTran["RemainingFOCQty"]) + Convert.ToDecimal(salesTran["FOCQty", DataRowVersion.Original]);
                            }
                        }
                    }
                    else if (salesTran["FullTransferOption"].ToString() == string.Empty && salesTran["FromDocType"].ToString() == transferFromDocType && Convert.ToInt64(salesTran["FromDocDtlKey"]) == Convert.ToInt64(itemTran["DtlKey"]))
                    {
                        if (salesTran.RowState == DataRowState.Added)
                        {
                                itemTran["RemainingSmallestQty"] = Convert.ToDecimal(itemTran["RemainingSmallestQty"]) - Convert.ToDecimal(salesTran["SmallestQty"]);
                                if ((int)transferFrom != 0)
                                {
                                    itemTran["RemainingFOCQty"] = Convert.ToDecimal(itemTran["RemainingFOCQty"]) - Convert.ToDecimal(salesTran["FOCQty"]);
                                }
                        }
                        else if (salesTran.RowState == DataRowState.Modified)
                        {
                            decimal diff = Convert.ToDecimal(salesTran["SmallestQty"]) - Convert.ToDecimal(salesTran["SmallestQty",DataRowVersion.Original]);

                            itemTran["RemainingSmallestQty"] = Convert.ToDecimal(itemTran["RemainingSmallestQty"]) - diff;
                            if ((int)transferFrom != 0)
                            {
                                decimal focDiff = Convert.ToDecimal(salesTran["FOCQty"]) - Convert.ToDecimal(salesTran["FOCQty", DataRowVersion.Original]);
                                itemTran["RemainingFOCQty"] = Convert.ToDecimal(itemTran["RemainingFOCQty"]) - focDiff;
                            }
                        }


                    }
                }

            }

			// Documents already marked as fully transferred into this one are added to the filter
			// as DocNo exclusions.
			DataRow[] transferedDataRow = myFullTransferredTable.Select("Transfer = true");
			string RowFilterStmt = string.Empty;

			if (transferedDataRow.Length != 0)
			{
				foreach (DataRow row in transferedDataRow) RowFilterStmt = String.Format("And DocNo <> '{0}'{1}", StringHelper.ToSingleQuoteString(row["DocNo"].ToString()), RowFilterStmt);

                // When a line has FOC quantity left, lines with quantity or FOC quantity left
                // stay, so FOC-only lines stay too, beside the document exclusions.
                if (myDataTablePartial.Select("RemainingFOCQty > 0").Length != 0)
                {
                    RowFilterStmt = " (RemainingSmallestQty > 0 or RemainingFOCQty > 0) " + RowFilterStmt;
                }
                else
                {
                    RowFilterStmt = " RemainingSmallestQty > 0 " + RowFilterStmt;
                }
			}
            else
            {

                if (myDataTablePartial.Select("RemainingFOCQty > 0").Length == 0)
                {
                    RowFilterStmt = " RemainingSmallestQty > 0";
                }
                else
                {
                    RowFilterStmt = " RemainingSmallestQty > 0 or RemainingFOCQty > 0 ";
                }
            }
            // The whole filter goes in parentheses, and the view's ToTable returns a new table
            // holding only the rows that pass.
            RowFilterStmt = string.Format("({0})", RowFilterStmt);

            DataView itemTranView = myDataTablePartial.DefaultView;
            itemTranView.RowFilter = RowFilterStmt;
            return itemTranView.ToTable();
		}

		/// <summary>
		/// Checks that the source type may feed this document type, finds the source lines for the
		/// item or package, and writes NewQty, NewFOCQty, NewUOM and ModifiedUnitPrice onto them.
		/// It throws when the quantity can't be met.
		/// </summary>
		private void SetPartialTransfer(TransferFrom transferFrom, DataTable myDataTablePartial, string transferFromDocNo, bool isNormalItem, string itemCode, string uom, decimal qty, decimal focQty, long fromDocDtlKey)
		{
			// PO takes from a request for quotation or a sales order. GR takes from a source of
			// integer value zero or a PO. PI and CP take from that source, a PO or a GR. PR takes
			// from PI, XP from PO and GT from GR. Other types aren't checked.
			if (myDocType == "PO")
			{
                if (transferFrom != TransferFrom.RequestForQuotation
					&& transferFrom != TransferFrom.SalesOrder)
				{
                    throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_InvalidTransferDoc));
				}
			}
			else if (myDocType == "GR")
			{
                if ((int)transferFrom != 0 && transferFrom != TransferFrom.PurchaseOrder)
				{
                    throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_InvalidTransferDoc));
				}
			}
			else if (myDocType == "PI" || myDocType == "CP" )
			{
                if ((int)transferFrom != 0 && transferFrom != TransferFrom.PurchaseOrder && transferFrom != TransferFrom.GoodsReceiveNote)
				{
                    throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_InvalidTransferDoc));
				}
			}
			else if (myDocType == "PR")
			{
				if (transferFrom != TransferFrom.PurchaseInvoice)
				{
                    throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_InvalidTransferDoc));
				}
			}
			else if (myDocType == "XP")
			{
				if (transferFrom != TransferFrom.PurchaseOrder)
				{
                    throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_InvalidTransferDoc));
				}
			}
            else if (myDocType == "GT")
            {
                if (transferFrom != TransferFrom.GoodsReceiveNote)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_InvalidTransferDoc));
                }
            }

			DataRow[] transferredDataRow;
			if (isNormalItem)
			{
                // A source line key of 0 matches every line of the item in that document. A
                // non-zero key narrows the match to one line.
                if (fromDocDtlKey == 0)
                {
                    transferredDataRow = myDataTablePartial.Select(string.Format("ISNULL(ItemCode, '') = '{0}' AND DocNo='{1}'", StringHelper.ToSingleQuoteString(itemCode), StringHelper.ToSingleQuoteString(transferFromDocNo)));
                }
                else
                {
                    transferredDataRow = myDataTablePartial.Select(string.Format("ISNULL(ItemCode, '') = '{0}' AND DocNo='{1}' AND DtlKey = {2}", StringHelper.ToSingleQuoteString(itemCode), StringHelper.ToSingleQuoteString(transferFromDocNo), fromDocDtlKey));
                }
			}
			else
			{
                // A package is found through its DocKey in Package, and a package code that isn't
                // known throws.
                object val = myDBSetting.ExecuteScalar("Select DocKey From Package where PackageCode=?", itemCode);
                if (val == null)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_ItemPackageNotFound));
                }
                long packageDocKey = Convert.ToInt64(val);
                if (fromDocDtlKey == 0)
                {
                    transferredDataRow = myDataTablePartial.Select(string.Format("PackageDocKey = {0} AND DocNo='{1}'", packageDocKey, StringHelper.ToSingleQuoteString(transferFromDocNo)));
                }
                else
                {
                    transferredDataRow = myDataTablePartial.Select(string.Format("PackageDocKey = {0} AND DocNo='{1}' AND DtlKey = {2}", packageDocKey, StringHelper.ToSingleQuoteString(transferFromDocNo), fromDocDtlKey));
                }
			}
			// If nothing matches, the item is missing or has already been fully transferred from
			// that document.
			if (transferredDataRow.Length == 0)
			{
                throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_ItemNotFoundOrFullTransferred, transferFromDocNo));
			}

			// Over-transfer is allowed per source by a registry setting. Sources not listed here
			// never allow it.
			bool allowOverTransfer = false;

            if ((int)transferFrom == 0)
            {
                allowOverTransfer = myCommonCommand.DBReg.GetBoolean(new AllowOverTransferOfQtyFromRQ());
            }
            else if (transferFrom == TransferFrom.PurchaseOrder)
            {
                allowOverTransfer = myCommonCommand.DBReg.GetBoolean(new AllowOverTransferOfQtyFromPO());
            }
            else if (transferFrom == TransferFrom.SalesOrder)
            {
                allowOverTransfer = myCommonCommand.DBReg.GetBoolean(new AllowOverTransferOfQtyFromSO());
            }

			// Every ItemUOM rate is loaded once and filtered in memory for each source line.
			DataTable UOMTable = myDBSetting.GetDataTable("Select ItemCode, UOM, Rate From ItemUOM", false);
			if (transferredDataRow.Length == 1)
			{
				foreach (DataRow tran in transferredDataRow)
				{
					decimal rate;
					// The rate of the requested UOM is used when the item has it; otherwise the
					// source line's own rate is used.
					DataRow[] UOMRow = UOMTable.Select(string.Format("UOM = '{0}' AND ItemCode = '{1}'", StringHelper.ToSingleQuoteString(uom), StringHelper.ToSingleQuoteString(tran["ItemCode"].ToString())));
					if (UOMRow.Length > 0)
						rate = Convert.ToDecimal(UOMRow[0]["Rate"]);
					else
						rate = Convert.ToDecimal(tran["Rate"]);

					decimal runitPrice1 = myDecimalSetting.RoundPurchasePrice(tran["UnitPrice"]);
					decimal trate = Convert.ToDecimal(tran["Rate"]);
					// The price is rescaled to the requested UOM. For example, a source price of
					// 120 at rate 12 becomes 10 at rate 1.
					decimal srate =  runitPrice1 * rate / trate;

					tran["ModifiedUnitPrice"] = myDecimalSetting.RoundPurchasePrice(srate);
					tran["NewUOM"] = uom;
					if (allowOverTransfer)
					{
						tran["NewQty"] = qty;
                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            tran["NewFOCQty"] = focQty;
                        }
					}
					else
					{
                        

                        // The quantity left is in smallest units, so dividing by the rate gives it
                        // in the requested UOM. For example, 30 left at rate 12 allows up to 2.5,
                        // and asking for 3 throws.
                        if (qty <= Convert.ToDecimal(tran["RemainingSmallestQty"]) / rate)
                        {
                            tran["NewQty"] = qty;
                        }
                        else
                        {
                            throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_NewQuantityMoreThanRemainQuantity, new object[] { itemCode, transferFromDocNo }));
                        }

                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            if (focQty <= Convert.ToDecimal(tran["RemainingFOCQty"]))
                            {
                                tran["NewFOCQty"] = focQty;
                            }
                            else
                            {
                                throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_InvalidFOCQuantity, new object[] { itemCode, transferFromDocNo }));
                            }
                        }
					}
				}
			}
			else
			{
				// Several source lines share the quantity in order, each taking up to what it has
				// left. For example, lines with 5 and 5 left and a request of 8 get 5 and 3.
				decimal remainQty = qty;
                decimal remainFOCQty = focQty;
                int counter = 0;
				foreach (DataRow tran in transferredDataRow)
				{
					decimal rate;
					DataRow[] UOMRow = UOMTable.Select(string.Format("UOM = '{0}' AND ItemCode = '{1}'", StringHelper.ToSingleQuoteString(uom), StringHelper.ToSingleQuoteString(tran["ItemCode"].ToString())));
					if (UOMRow.Length > 0)
						rate = Convert.ToDecimal(UOMRow[0]["Rate"]);
					else
						rate = Convert.ToDecimal(tran["Rate"]);
					decimal runitPrice1 = myDecimalSetting.RoundPurchasePrice(tran["UnitPrice"]);
					decimal trate = Convert.ToDecimal(tran["Rate"]);
					decimal srate =  runitPrice1 * rate / trate;

					tran["ModifiedUnitPrice"] = myDecimalSetting.RoundPurchasePrice(srate);
					tran["NewUOM"] = uom;
                    if (allowOverTransfer)
                    {
                        if (remainQty > (Convert.ToDecimal(tran["RemainingSmallestQty"]) / rate))
                        {
                            // With over-transfer allowed, the last line takes whatever is left,
                            // even beyond its remaining quantity.
                            if (counter == transferredDataRow.Length - 1)
                            {
                                tran["NewQty"] = remainQty;
                            }
                            else
                            {
                                tran["NewQty"] = Convert.ToDecimal(tran["RemainingSmallestQty"]) / rate;
                            }
                            remainQty -= (Convert.ToDecimal(tran["RemainingSmallestQty"]) / rate);
                        }
                        else if (remainQty <= (Convert.ToDecimal(tran["RemainingSmallestQty"]) / rate))
                        {
                            tran["NewQty"] = remainQty;
                            remainQty = 0m;
                        }

                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            if (remainFOCQty > Convert.ToDecimal(tran["RemainingFOCQty"]))
                            {
                                if (counter == transferredDataRow.Length - 1)
                                {
                                    tran["NewFOCQty"] = remainFOCQty;
                                }
                                else
                                {
                                    tran["NewFOCQty"] = tran["RemainingFOCQty"];
                                }
                                remainFOCQty -= Convert.ToDecimal(tran["RemainingFOCQty"]);
                            }
                            else if (remainFOCQty <= Convert.ToDecimal(tran["RemainingFOCQty"]))
                            {
                                tran["NewFOCQty"] = remainFOCQty;
                                remainFOCQty = 0m;
                            }
                        }
                    }
                    else
                    {
                        if (remainQty > (Convert.ToDecimal(tran["RemainingSmallestQty"]) / rate))
                        {
                            tran["NewQty"] = Convert.ToDecimal(tran["RemainingSmallestQty"]) / rate;
                            remainQty -= (Convert.ToDecimal(tran["RemainingSmallestQty"]) / rate);
                        }
                        else if (remainQty <= (Convert.ToDecimal(tran["RemainingSmallestQty"]) / rate))
                        {
                            tran["NewQty"] = remainQty;
                            remainQty = 0m;
                        }

                        if (myDataTablePartial.Columns.Contains("RemainingFOCQty"))
                        {
                            if (remainFOCQty > Convert.ToDecimal(tran["RemainingFOCQty"]))
                            {
                                tran["NewFOCQty"] = tran["RemainingFOCQty"];
                                remainFOCQty -= Convert.ToDecimal(tran["RemainingFOCQty"]);
                            }
                            else if (remainFOCQty <= Convert.ToDecimal(tran["RemainingFOCQty"]))
                            {
                                tran["NewFOCQty"] = remainFOCQty;
                                remainFOCQty = 0m;
                            }
                        }

                        // Without over-transfer, a quantity or FOC quantity that the lines can't
                        // absorb throws after the last line.
                        if (counter == transferredDataRow.Length - 1)
                        {
                            if (remainQty > 0m)
                            {
                                throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_NewQuantityMoreThanRemainQuantity, new object[] { itemCode, transferFromDocNo }));
                            }

                            if (myDataTablePartial.Columns.Contains("FOCQty") && remainFOCQty > 0m)
                            {
                                throw new CYDETOR.Application.AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_InvalidFOCQuantity, new object[] { itemCode, transferFromDocNo }));
                            }
                        }
                    }

                    counter++;
				}
			}
		}

		/// <summary>
		/// Adds one detail line for each marked source row. It turns off auto pricing, grid updates
		/// and net total recalculation while adding, and restores them in finally.
		/// </summary>
		public void InternalPartialTransfer(DataRow[] fromRows, bool isTransferMaster, TransferFrom transferFrom)
		{
			if (fromRows.Length == 0)
				return;

			string errorMessage = "";
			// New lines are numbered after the current last sequence.
			int sequence = SeqUtils.GetLastSeq(GetValidDetailRows());
			bool oldEnableAutoPrice = EnableAutoPrice;
            DBDateTime minDocDate = DBNull.Value;
			{
				// Auto pricing is off so the source prices are kept. The old setting is restored
				// in finally.
				EnableAutoPrice = false;
				SuspendGridUpdateAndUndo(true);
				DisableCalcNetTotal();
				// The counter is raised while this transfer runs and lowered in finally, but never
				// below zero.
				myPartialTransferCounter++;
				try
				{
					DataRow fromMasterDataRow = DocumentTransferHelper.GetMasterDataRow(myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), Convert.ToInt64(fromRows[0]["DocKey"]));

					// The header is copied when the caller asks for it, or when the document has
					// no creditor yet. Footers are not copied on a partial transfer.
					if (isTransferMaster || CreditorCode.ToString().Length == 0)
					{
						if (fromMasterDataRow != null)
							FullTransferMasterData(fromMasterDataRow, transferFrom, false, false);
					}

					string docTypeTransferFrom = TransferHelper.TransferFromToDocumentType(transferFrom);
					for (int i = 0; i < fromRows.Length; i++)
					{
						DataRow fromRow = fromRows[i];
						DataRow newRow = mydtDetail.NewRow();
                        newRow.BeginEdit();

						newRow["ItemCode"] = fromRow["ItemCode"];
						newRow["UOM"] = fromRow["NewUOM"];
                        newRow["UserUOM"] = fromRow["UserUOM"];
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
                                // Without a source SupplyPurchase column, non-package N lines and
                                // V, D and P lines default to "P".
                                if ((newRow["DtlType"].ToString() == "N" && fromRow["PackageDocKey"] == DBNull.Value) || (
                                    newRow["DtlType"].ToString() == "V" || newRow["DtlType"].ToString() == "D" || newRow["DtlType"].ToString() == "P"))
                                {
                                    newRow["SupplyPurchase"] = "P";
                                }
                            }
                        }

                        if (CheckMustCalculateTax())
                        {
                            if (fromRow["TaxType"] != DBNull.Value)
                            {


                                if (transferFrom != TransferFrom.PurchaseInvoice || !(myDocType == "PR"))
                                {
                                    if (GSTHelper.IsGSTZeroRateCrossFromDocDate(myDBSetting, Convert.ToDateTime(fromMasterDataRow["DocDate"]), (DateTime)DocDate))
                                    {
                                        string fromTaxType = fromRow["TaxType"].ToString();
                                        string toTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, (DateTime)DocDate, fromTaxType);
                                        if (fromTaxType != toTaxType)
                                        {
                                            newRow["TaxType"] = toTaxType;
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
                        {
                            newRow["FOCQty"] = fromRow["NewFOCQty"];
                        }

                        newRow["FontStyle"] = fromRow["FontStyle"];
						newRow["Numbering"] = fromRow["Numbering"];

						newRow["Location"] = fromRow["Location"];
						newRow["Description"] = fromRow["Description"];
                        if (fromRow["FurtherDescription"] != DBNull.Value)
                        {
                            newRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(fromRow["FurtherDescription"].ToString());
                        }
                        else
                        {
                            newRow["FurtherDescription"] = DBNull.Value;
                        }

						newRow["ProjNo"] = fromRow["ProjNo"];
						newRow["DeptNo"] = fromRow["DeptNo"];
						
						if (mydtDetail.Columns.Contains("DeliveryDate") && fromRow.Table.Columns.Contains("DeliveryDate"))
							newRow["DeliveryDate"] = fromRow["DeliveryDate"];

						if (mydtDetail.Columns.Contains("EstimatedDeliveryDate") && fromRow.Table.Columns.Contains("EstimatedDeliveryDate"))
							newRow["EstimatedDeliveryDate"] = fromRow["EstimatedDeliveryDate"];

						if (mydtDetail.Columns.Contains("YourPONo") && fromRow.Table.Columns.Contains("YourPONo"))
							newRow["YourPONo"] = fromRow["YourPONo"];

						if (mydtDetail.Columns.Contains("YourPODate") && fromRow.Table.Columns.Contains("YourPODate"))
							newRow["YourPODate"] = fromRow["YourPODate"];

                        if (mydtDetail.Columns.Contains("BatchNo") && fromRow.Table.Columns.Contains("BatchNo"))
                            newRow["BatchNo"] = fromRow["BatchNo"];

						if (mydtDetail.Columns.Contains("ForeignCharges") && fromRow.Table.Columns.Contains("ForeignCharges"))
							newRow["ForeignCharges"] = fromRow["ForeignCharges"];

						if (mydtDetail.Columns.Contains("LocalCharges") && fromRow.Table.Columns.Contains("LocalCharges"))
							newRow["LocalCharges"] = fromRow["LocalCharges"];

                        if (mydtDetail.Columns.Contains("Duty") && fromRow.Table.Columns.Contains("Duty"))
                            newRow["Duty"] = fromRow["Duty"];

						newRow["FromDocType"] = docTypeTransferFrom;
						// A PO source fills the line's OurPONo and OurPODate from the PO itself.
						// Other sources pass on their own OurPO values where they have them.
						if (transferFrom == TransferFrom.PurchaseOrder)
						{
							if (mydtDetail.Columns.Contains("OurPONo"))
								newRow["OurPONo"] = fromRow["DocNo"];

							if (mydtDetail.Columns.Contains("OurPODate"))
								newRow["OurPODate"] = fromRow["DocDate"];
						}
						else
						{
							if (mydtDetail.Columns.Contains("OurPONo") && fromRow.Table.Columns.Contains("OurPONo"))
								newRow["OurPONo"] = fromRow["OurPONo"];

							if (mydtDetail.Columns.Contains("OurPODate") && fromRow.Table.Columns.Contains("OurPODate"))
								newRow["OurPODate"] = fromRow["OurPODate"];
						}
						if (transferFrom == TransferFrom.PurchaseInvoice && fromMasterDataRow != null && fromMasterDataRow.Table.Columns.Contains("SupplierDONo"))
						{
							if (mydtDetail.Columns.Contains("YourDONo"))
								newRow["YourDONo"] = fromMasterDataRow["SupplierDONo"];

							if (mydtDetail.Columns.Contains("YourDODate"))
								newRow["YourDODate"] = fromMasterDataRow["DocDate"];
						}

						newRow["FromDocNo"] = fromRow["DocNo"];
						newRow["FromDocDtlKey"] = fromRow["DtlKey"];
						newRow["AddToSubTotal"] = fromRow["AddToSubTotal"];

						newRow["Seq"] = sequence;
						// The sequence goes up by 16 between lines, leaving room to insert lines
						// between them.
						sequence = sequence + 16;

						newRow["PrintOut"] = fromRow["PrintOut"];
						newRow["MainItem"] = fromRow["MainItem"];
                        if (myDocType != "PR" && myDocType != "GT" && myDocType != "XP")
						    newRow["Transferable"] = fromRow["Transferable"];
						// When the full quantity is taken in the same UOM, the source SubTotal and
						// TaxableAmt are copied as they are, so the totals match the source.
						if (Convert.ToDecimal(fromRow["Qty"]) == Convert.ToDecimal(fromRow["NewQty"]) && fromRow["NewUOM"].ToString() == fromRow["UOM"].ToString())
						{
							newRow["SubTotal"] = fromRow["Subtotal"];
							newRow["TaxableAmt"] = fromRow["TaxableAmt"];
						}
						newRow["TaxAdjustment"] = fromRow["TaxAdjustment"];
						newRow["LocalTaxAdjustment"] = fromRow["LocalTaxAdjustment"];
						// The row is added before the UDF and package steps, which read the row's
						// DtlKey for the package parent.
						mydtDetail.Rows.Add(newRow);

						string sourceTableName = string.Format("{0}DTL", myDocType);
						string fromTableName = string.Format("{0}DTL", docTypeTransferFrom);
						// UDF transfer messages are collected and reported once, after all lines
						// are added.
						errorMessage = errorMessage + CommonFunction.PerformUDFTransfer(fromTableName, sourceTableName, fromRow, newRow, myDBSetting, true);

                        newRow["PackageDocKey"] = fromRow["PackageDocKey"];
                        if (fromRow["PackageDocKey"].ToString().Trim().Length>0)
                        {
                            PerformItemPackageTransfer(transferFrom, Convert.ToInt64(fromRow["DtlKey"]), Convert.ToInt64(newRow["DtlKey"]),
                                (Convert.ToDecimal(fromRow["Qty"]) == Convert.ToDecimal(fromRow["NewQty"])), true);
                        }

                        PartialTransferDetail(transferFrom, fromRow, newRow);
                        // The earliest source date is tracked so the tax types can be checked
                        // against the GST start date afterwards.
                        if (minDocDate == System.DBNull.Value)
                        {
                            minDocDate = Convert.ToDateTime(fromRow["DocDate"]);
                        }
                        else if (Convert.ToDateTime(fromRow["DocDate"]).CompareTo((DateTime)minDocDate) < 0)
                        {
                            minDocDate = Convert.ToDateTime(fromRow["DocDate"]);
                        }

						RunPartialTransferEvent(newRow, docTypeTransferFrom, fromRow, fromMasterDataRow);
						newRow.EndEdit();
					}

                    // If any source is dated before the GST start date and the user confirms, the
                    // default tax types are applied to all lines.
                    if (myDocType == "PI" || myDocType == "CP" || myDocType == "GR" || myDocType == "PO" || myDocType == "PR")
                    {
                        if (minDocDate != System.DBNull.Value && IsDocDateBeforeGSTStartDate((DateTime)minDocDate)
                            && ConfirmApplyDefaultTaxCode())
                        {
                            UpdateAllDetailTaxType();
                        }
                    }

					if (errorMessage.Length > 0)
						OnErrorOccurDuringTransferEvent(errorMessage);

				}
				finally
				{
					if (myPartialTransferCounter > 0)
						myPartialTransferCounter--;

					EnableCalcNetTotal();
					ResumeGridUpdateAndUndo(true);

					EnableAutoPrice = oldEnableAutoPrice;
				}
			}
		}

		/// <summary>
		/// Called for each new line once its fields are set. It does nothing here, so subclasses
		/// can copy more fields.
		/// </summary>
		protected virtual void PartialTransferDetail(TransferFrom transferFrom, DataRow fromRow, DataRow newRow)
		{
        }

        protected virtual void FullTransferOption1TransferSerialNo(DataRow fromRow, DataRow newRow)
        {

        }

		/// <summary>
		/// Runs full transfers under the chosen option for selected documents not yet marked as
		/// transferred, and reverses them for deselected documents. Each one is recorded in
		/// myFullTransferredTable.
		/// </summary>
		public void InternalFullTransfer(TransferFrom transferFrom, long[] selectedDocKeys, long[] deselectedDocKeys, FullTransferOption option, bool transferDocumentInfo)
		{
			if (selectedDocKeys.Length == 0 && deselectedDocKeys.Length == 0)
				return;

			bool oldEnableAutoPrice = EnableAutoPrice;
            DBDateTime minDocDate = DBNull.Value;
			{
				EnableAutoPrice = false;
				SuspendGridUpdateAndUndo(true);
				DisableCalcNetTotal();
				myFullTransferCounter++;
				try
				{
					// The first selected document's header is copied with footers when the caller
					// asks for it, or when no creditor is set.
					if (transferDocumentInfo || CreditorCode.ToString().Length == 0)
					{
						if (selectedDocKeys.Length > 0)
						{
							DataRow fromMasterDataRow = DocumentTransferHelper.GetMasterDataRow(myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), selectedDocKeys[0]);
							if (fromMasterDataRow != null)
								FullTransferMasterData(fromMasterDataRow, transferFrom, true, true);
						}
					}
					string docTypeTransferFrom = TransferHelper.TransferFromToDocumentType(transferFrom);


					decimal totalAmount = 0;
					StringBuilder docNos = new StringBuilder();
					StringBuilder docKeyList = new StringBuilder();
					DataRow masterRow = null;
					// The summary option builds a single line for all documents, created before
					// the loop and filled and added after it.
					if (option == FullTransferOption.Summary)
					{
						masterRow = mydtDetail.NewRow();
					}

					foreach (long fromDocKey in selectedDocKeys)
					{
						DataRow fromMasterDataRow = DocumentTransferHelper.GetMasterDataRow(myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), fromDocKey);

						if (fromMasterDataRow != null)
						{
							// Documents already marked as transferred are skipped, so the same
							// document can't be transferred twice.
							DataRow fullTransferredRow = myFullTransferredTable.Rows.Find(new object[] { docTypeTransferFrom, fromDocKey });
							if (fullTransferredRow == null || !Convert.ToBoolean(fullTransferredRow["Transfer"]))
							{
								long newDtlKey = 0;
								if (option == FullTransferOption.AllItemDetail)
								{
									InternalFullTransfer1(fromMasterDataRow, transferFrom);
								}
								else if (option == FullTransferOption.DocLevel)
								{
									newDtlKey = InternalFullTransfer2(fromMasterDataRow, transferFrom);
								}
								else
								{
									InternalFullTransfer3(fromMasterDataRow, transferFrom, ref totalAmount, docNos, docKeyList);
									// For a summary, every document records the summary line's
									// DtlKey, which is read before the row is added.
									if (newDtlKey == 0)
									{
										newDtlKey = Convert.ToInt64(masterRow["DtlKey"]);
									}
								}

								// The transfer record is created once and then marked as
								// transferred to this document, with the new line key or DBNull.
								if (fullTransferredRow == null)
								{
									fullTransferredRow = myFullTransferredTable.NewRow();
									fullTransferredRow["DocType"] = docTypeTransferFrom;
									fullTransferredRow["DocKey"] = fromDocKey;
									fullTransferredRow["DocNo"] = fromMasterDataRow["DocNo"];
									myFullTransferredTable.Rows.Add(fullTransferredRow);
								}

								fullTransferredRow["ToDocType"] = myDocType;
								fullTransferredRow["ToDocKey"] = DocKey;
								fullTransferredRow["Transfer"] = true;

								if (newDtlKey == 0)
                                {
                                    fullTransferredRow["ToDtlKey"] = System.DBNull.Value;
                                }
                                else
                                {
                                    fullTransferredRow["ToDtlKey"] = newDtlKey;
                                }

                                if (minDocDate == System.DBNull.Value)
                                {
                                    minDocDate = Convert.ToDateTime(fromMasterDataRow["DocDate"]);
                                }
                                else if (Convert.ToDateTime(fromMasterDataRow["DocDate"]).CompareTo((DateTime)minDocDate) < 0)
                                {
                                    minDocDate = Convert.ToDateTime(fromMasterDataRow["DocDate"]);
                                }
							}
						}
					}

					// The summary line has Qty 1 and Rate 1, with the sum of the net totals as
					// UnitPrice and the document numbers in FurtherDescription. Its option is "3"
					// and its key list is what CalcDiffForCreditControl parses.
					if (option == FullTransferOption.Summary)
					{
						masterRow["UnitPrice"] = totalAmount;
						masterRow["Qty"] = 1;
						masterRow["Rate"] = 1;
                        masterRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(docNos.ToString());
						masterRow["FullTransferOption"] = "3";
						masterRow["Seq"] = SeqUtils.GetLastSeq(GetValidDetailRows());
                        masterRow["FullTransferFromDocList"] = docKeyList.ToString();
						masterRow.EndEdit();

						mydtDetail.Rows.Add(masterRow);
						RunFullTransferOption3Event(masterRow, docTypeTransferFrom);
					}

					// A deselected document's record is cleared. Every fully transferred line
					// whose source line belongs to that document is then deleted.
					foreach (long deselectedDocKey in deselectedDocKeys)
					{
						if (DocumentTransferHelper.GetMasterDataRow(myDBSetting, TransferHelper.TransferFromToDocumentType(transferFrom), deselectedDocKey) != null)
						{
							DataRow fullTransferredRow = myFullTransferredTable.Rows.Find(new object[] { docTypeTransferFrom, deselectedDocKey });
							if (fullTransferredRow != null)
							{
								fullTransferredRow["Transfer"] = false;
								fullTransferredRow["ToDocType"] = System.DBNull.Value;
								fullTransferredRow["ToDocKey"] = System.DBNull.Value;
								fullTransferredRow["ToDtlKey"] = System.DBNull.Value;
							}

							DataTable fromDetailTable = myDBSetting.GetDataTable(string.Format("SELECT DtlKey FROM {0}DTL WHERE DocKey=?", docTypeTransferFrom), true, deselectedDocKey);
							foreach (DataRow detailRow in mydtDetail.Select("FullTransferOption IS NOT NULL AND FromDocDtlKey IS NOT NULL"))
							{
								if (fromDetailTable.Rows.Find(Convert.ToInt64(detailRow["FromDocDtlKey"])) != null)
								{
									detailRow.Delete();
								}
							}
						}
					}

                    if (myDocType == "PI" || myDocType == "CP" || myDocType == "GR" || myDocType == "PO" || myDocType == "PR")
                    {
                        if (minDocDate != System.DBNull.Value && IsDocDateBeforeGSTStartDate((DateTime)minDocDate)
                            && ConfirmApplyDefaultTaxCode())
                        {
                            UpdateAllDetailTaxType();
                        }
                    }
				}
				finally
				{
					if (myFullTransferCounter > 0)
						myFullTransferCounter--;

					EnableCalcNetTotal();
					ResumeGridUpdateAndUndo(false);
					EnableAutoPrice = oldEnableAutoPrice;
				}

			}
		}

		/// <summary>
		/// Option 1 copies every detail line of one source document, linking each line back to its
		/// source through FromDocDtlKey and marking it "1".
		/// </summary>
		private void InternalFullTransfer1(DataRow fromMasterRow, TransferFrom transferFrom)
		{
			string transferFromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
			long fromDocKey = Convert.ToInt64(fromMasterRow["DocKey"]);
			DataTable fromDetailTable = TransferHelper.Create(myDBSetting, transferFrom).GetFullTransferDetailTable(fromDocKey);
			for (int i = 0; i < fromDetailTable.Rows.Count; i++)
			{
				// The sequence is read again for each line because every added line changes the
				// last sequence.
				int sequence = SeqUtils.GetLastSeq(GetValidDetailRows());

				DataRow fromDetailRow = fromDetailTable.Rows[i];
				DataRow newRow = mydtDetail.NewRow();
                newRow.BeginEdit();
				
				newRow["Seq"] = sequence;

				DataRowHelper.CopyDataRow(fromDetailRow, newRow, "ItemCode;UOM");
				DataRowHelper.CopyDataRow(fromDetailRow, newRow, "UserUOM;Qty;UnitPrice;Discount;FontStyle;Numbering;Location;Description;ProjNo;DeptNo;CalcByPercent;DtlType;SubTotal;TaxableAmt");
                if (fromDetailRow["FurtherDescription"] != DBNull.Value)
                {
                    newRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(fromDetailRow["FurtherDescription"].ToString());
                }
                else
                {
                    newRow["FurtherDescription"] = DBNull.Value;
                }

				if (mydtDetail.Columns.Contains("FOCQty") && fromDetailTable.Columns.Contains("FOCQty"))
					newRow["FOCQty"] = fromDetailRow["FOCQty"];

				if (mydtDetail.Columns.Contains("DeliveryDate") && fromDetailTable.Columns.Contains("DeliveryDate"))
					newRow["DeliveryDate"] = fromDetailRow["DeliveryDate"];

				if (mydtDetail.Columns.Contains("EstimatedDeliveryDate") && fromDetailTable.Columns.Contains("EstimatedDeliveryDate"))
					newRow["EstimatedDeliveryDate"] = fromDetailRow["EstimatedDeliveryDate"];

				if (mydtDetail.Columns.Contains("YourPONo") && fromDetailTable.Columns.Contains("YourPONo"))
					newRow["YourPONo"] = fromDetailRow["YourPONo"];

				if (mydtDetail.Columns.Contains("YourPODate") && fromDetailTable.Columns.Contains("YourPODate"))
					newRow["YourPODate"] = fromDetailRow["YourPODate"];

                if (mydtDetail.Columns.Contains("BatchNo") && fromDetailTable.Columns.Contains("BatchNo"))
                    newRow["BatchNo"] = fromDetailRow["BatchNo"];

				if (mydtDetail.Columns.Contains("ForeignCharges") && fromDetailTable.Columns.Contains("ForeignCharges"))
					newRow["ForeignCharges"] = fromDetailRow["ForeignCharges"];

				if (mydtDetail.Columns.Contains("LocalCharges") && fromDetailTable.Columns.Contains("LocalCharges"))
					newRow["LocalCharges"] = fromDetailRow["LocalCharges"];

                if (mydtDetail.Columns.Contains("Duty") && fromDetailTable.Columns.Contains("Duty"))
                    newRow["Duty"] = fromDetailRow["Duty"];

                if (mydtDetail.Columns.Contains("SupplyPurchase"))
                {
                    if (fromDetailTable.Columns.Contains("SupplyPurchase"))
                    {
                        newRow["SupplyPurchase"] = fromDetailRow["SupplyPurchase"];
                    }
                    else
                    {
                        if ((newRow["DtlType"].ToString() == "N" && fromDetailRow["PackageDocKey"] == DBNull.Value) ||
                            (newRow["DtlType"].ToString() == "V" || newRow["DtlType"].ToString() == "D" || newRow["DtlType"].ToString() == "P"))
                        {
                            newRow["SupplyPurchase"] = "P";
                        }
                    }
                }

                if (CheckMustCalculateTax())
                {
                    if (fromDetailRow["TaxType"] != DBNull.Value)
                    {
                        if (transferFrom != TransferFrom.PurchaseInvoice || ! (myDocType == "PR"))
                        {
                            if (GSTHelper.IsGSTZeroRateCrossFromDocDate(myDBSetting, Convert.ToDateTime(fromMasterRow["DocDate"]), (DateTime)DocDate))
                            {
                                string fromTaxType = fromDetailRow["TaxType"].ToString();
                                string toTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, (DateTime)DocDate, fromTaxType);
                                if (fromTaxType != toTaxType)
                                {
                                    newRow["TaxType"] = toTaxType;
                                }
                                else
                                {
                                    newRow["TaxType"] = fromDetailRow["TaxType"];
                                    newRow["TaxRate"] = fromDetailRow["TaxRate"];
                                }
                            }
                            else
                            {
                                newRow["TaxType"] = fromDetailRow["TaxType"];
                                newRow["TaxRate"] = fromDetailRow["TaxRate"];
                            }
                        }
                        else
                        {
                            newRow["TaxType"] = fromDetailRow["TaxType"];
                            newRow["TaxRate"] = fromDetailRow["TaxRate"];
                        }
                    }
                    else
                    {
                        newRow["TaxType"] = fromDetailRow["TaxType"];
                        newRow["TaxRate"] = fromDetailRow["TaxRate"];
                    }
                }
		
				if (transferFrom == TransferFrom.PurchaseOrder)
				{
					if (mydtDetail.Columns.Contains("OurPONo"))
						newRow["OurPONo"] = fromDetailRow["DocNo"];

					if (mydtDetail.Columns.Contains("OurPODate"))
						newRow["OurPODate"] = fromDetailRow["DocDate"];
				}
				else
				{
					if (mydtDetail.Columns.Contains("OurPONo") && fromDetailRow.Table.Columns.Contains("OurPONo"))
						newRow["OurPONo"] = fromDetailRow["OurPONo"];

					if (mydtDetail.Columns.Contains("OurPODate") && fromDetailRow.Table.Columns.Contains("OurPODate"))
						newRow["OurPODate"] = fromDetailRow["OurPODate"];
				}
				if (transferFrom == TransferFrom.PurchaseInvoice && fromMasterRow!=null && fromMasterRow.Table.Columns.Contains("SupplierDONo"))
				{
					if (mydtDetail.Columns.Contains("YourDONo"))
                        newRow["YourDONo"] = fromMasterRow["SupplierDONo"];

					if (mydtDetail.Columns.Contains("YourDODate"))
						newRow["YourDODate"] = fromMasterRow["DocDate"];
				}

				newRow["FromDocType"] = transferFromDocType;
				// The list entry is the type followed by the DocKey, such as PO12, which is the
				// form CalcDiffForCreditControl parses.
				newRow["FullTransferFromDocList"] = string.Format("{0}{1}", transferFromDocType, fromMasterRow["DocKey"].ToString());
				newRow["FromDocNo"] = fromMasterRow["DocNo"];
				if (fromDetailRow["SubTotal"] != DBNull.Value)
				{
					if (fromDetailRow["DtlType"].ToString() == "D" || fromDetailRow["DtlType"].ToString() == "V")
					{
						// AccNo is read before DtlType changes and written back afterwards, so the
						// row keeps the account it had.
						object temp = newRow.Table.Columns.Contains("AccNo") ? newRow["AccNo"] : DBNull.Value;
						// Convert discount into item
						if (fromDetailRow["DtlType"].ToString() == "D")
						{
							newRow["DtlType"] = "N";
							if (newRow.Table.Columns.Contains("CalcByPercent"))
							{
								newRow["CalcByPercent"] = DBNull.Value;
							}
							newRow["SubTotal"] = fromDetailRow["SubTotal"];
						}
						else
						{
							newRow["DtlType"] = fromDetailRow["DtlType"];
							newRow["SubTotal"] = fromDetailRow["SubTotal"];
						}
						if (newRow.Table.Columns.Contains("AccNo"))
						{
							newRow["AccNo"] = temp;
						}

					}
				}
				// PR, GT and XP skip Transferable.
				if (myDocType == "PR" || myDocType == "GT" || myDocType == "XP")
				{
					DataRowHelper.CopyDataRow(fromDetailRow, newRow, "AddToSubTotal;PrintOut;MainItem;TaxAdjustment;LocalTaxAdjustment");
				}
				else
				{
                    DataRowHelper.CopyDataRow(fromDetailRow, newRow, "AddToSubTotal;PrintOut;MainItem;TaxAdjustment;LocalTaxAdjustment;Transferable");
				}
				newRow["FromDocDtlKey"] = fromDetailRow["DtlKey"];
				newRow["FullTransferOption"] = "1";

				mydtDetail.Rows.Add(newRow);

				string fromTableName = string.Format("{0}DTL", transferFromDocType);
				string destTableName = string.Format("{0}DTL",myDocType);
				CommonFunction.TransferUDF(myDBSetting, fromTableName, destTableName, fromDetailRow, newRow);

                // A subclass hook for serial numbers runs after the UDF copy. Package rows follow,
                // with the full quantity marked as taken.
                FullTransferOption1TransferSerialNo(fromDetailRow, newRow);

                newRow["PackageDocKey"] = fromDetailRow["PackageDocKey"];
                if (fromDetailRow["PackageDocKey"].ToString().Trim().Length > 0)
                {
                    PerformItemPackageTransfer(transferFrom, Convert.ToInt64(fromDetailRow["DtlKey"]), Convert.ToInt64(newRow["DtlKey"]), true, true);
                }

                RunFullTransferOption1Event(newRow, transferFromDocType, fromDetailRow, fromMasterRow);
				newRow.EndEdit();
			}

		}

		/// <summary>
		/// Option 2 adds one line per source document. The line has Qty 1 and Rate 1, the
		/// document's NetTotal as its price, its DocNo as the description, its note as the further
		/// description, and the mark "2". The new line's DtlKey is returned for the transfer
		/// record.
		/// </summary>
		private long InternalFullTransfer2(DataRow fromMasterRow, TransferFrom transferFrom)
		{
			string transferFromDocType = TransferHelper.TransferFromToDocumentType(transferFrom);
			long fromDocKey = Convert.ToInt64(fromMasterRow["DocKey"]);
			TransferHelper SalesDoc = TransferHelper.Create(myDBSetting, transferFrom);

			DataRow masterRow = mydtDetail.NewRow();
			masterRow["Description"] = fromMasterRow["DocNo"];
			masterRow["Qty"] = 1;
			masterRow["Rate"] = 1;

			masterRow["UnitPrice"] = fromMasterRow["NetTotal"];
            if (fromMasterRow["Note"] != DBNull.Value)
            {
                masterRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(fromMasterRow["Note"].ToString());
            }
            masterRow["FullTransferOption"] = "2";
			masterRow["Seq"] = SeqUtils.GetLastSeq(GetValidDetailRows());
			
			if (transferFrom == TransferFrom.PurchaseOrder)
			{
				if (masterRow.Table.Columns.Contains("OurPONo"))
					masterRow["OurPONo"] = fromMasterRow["DocNo"];

				if (masterRow.Table.Columns.Contains("OurPODate"))
					masterRow["OurPODate"] = fromMasterRow["DocDate"];
			}
			if (transferFrom == TransferFrom.PurchaseInvoice && fromMasterRow!=null && fromMasterRow.Table.Columns.Contains("SupplierDONo"))
			{
				if (mydtDetail.Columns.Contains("YourDONo"))
					masterRow["YourDONo"] = fromMasterRow["SupplierDONo"];

				if (mydtDetail.Columns.Contains("YourDODate"))
					masterRow["YourDODate"] = fromMasterRow["DocDate"];
			}

			masterRow["FullTransferFromDocList"] = string.Format("{0}{1}", transferFromDocType, fromDocKey.ToString());
			masterRow["FromDocType"] = transferFromDocType;
			masterRow["FromDocNo"] = fromMasterRow["DocNo"];
			masterRow.EndEdit();
			mydtDetail.Rows.Add(masterRow);
			RunFullTransferOption2Event(masterRow, transferFromDocType, fromMasterRow);
			return Convert.ToInt64(masterRow["DtlKey"]);
		}

		/// <summary>
		/// Option 3 adds each document's net total to the running total and appends its number and
		/// type-plus-key. For example, two POs with keys 1 and 2 netting 100 and 50 give 150, a key
		/// list of PO1,PO2, and numbers joined by " ,".
		/// </summary>
		private void InternalFullTransfer3(DataRow fromMasterRow, TransferFrom transferFrom, ref decimal subTotal, StringBuilder sbDocNo, StringBuilder sbDocKeyList)
		{
			subTotal += Convert.ToDecimal(fromMasterRow["NetTotal"]);
			if (fromMasterRow["DocNo"].ToString().Length > 0)
			{
				if (sbDocNo.Length > 0) sbDocNo.Append(" ,");
				sbDocNo.Append(fromMasterRow["DocNo"].ToString());
			}
			if (sbDocKeyList.Length > 0) sbDocKeyList.Append(",");
			sbDocKeyList.Append(TransferHelper.TransferFromToDocumentType(transferFrom));
			sbDocKeyList.Append(fromMasterRow["DocKey"].ToString());

		}

		#endregion

	}
}
