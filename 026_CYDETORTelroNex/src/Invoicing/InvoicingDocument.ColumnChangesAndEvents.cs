/*
 * Reacts to column edits on the invoicing document's master row, detail rows and item-package
 * detail rows by recomputing dependent columns such as tax rates, smallest quantities, sub-totals
 * and currency rates, and by copying values between a detail row and its package sub-rows. Each
 * handler matches the changed column name case-insensitively against a series of branches and
 * writes derived values back into the row followed by EndEdit. Those writes can raise the change
 * event again for the written column, so one edit often cascades through several branches; writes
 * that would loop on their own column are bracketed by DisableColumnChanged and
 * EnableColumnChanged. The master and detail handlers always end with an overridable Run...Event
 * hook, and the package handler reaches its hook only when it finds the parent row. Most other
 * virtual members here are empty or return fixed defaults for subclasses to override, and the
 * refresh helpers walk the detail and package tables in Seq order.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
    public abstract partial class InvoicingDocument : CYDETOR.TelroNex.Document.IImportExport, IDisposable
    {
        #region MasterColumnChanged
        /// <summary>
        /// Handles a change to one master-row column. Exactly one branch of the if/else-if chain
        /// can match, then the footer loop runs for every column, and RunMasterColumnChangedEvent
        /// runs last, so a subclass hook sees values already recomputed here.
        /// </summary>
        protected virtual void MasterColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            #region AccountNo
            // The account column name is obtained from GetMasterAccountColumnName instead of being
            // a fixed string, so this branch follows whatever column that method names.
            if (string.Compare(e.Column.ColumnName, GetMasterAccountColumnName(), true) == 0)
            {
                string accountNo = (string)GetMasterAccountNo();
                MasterAccountNoChanged(accountNo);

                // Walks the detail view mydvDetail rather than GetValidDetailRows, recalculating
                // FOCQty for every row in the view against the new account before the inquiry
                // control is reloaded.
                for (int i = 0; i < mydvDetail.Count; i++)
                {
                    DataRow row = mydvDetail[i].Row;
                    this.myCommonCommand.CalculateFOCQty(accountNo, row); //FOCQty try to do auto calculate
                }

                ReloadInquiryUserControl();
            }
            #endregion
            #region CurrencyCode
            else if (string.Compare(e.Column.ColumnName, "CurrencyCode", true) == 0 || string.Compare(e.Column.ColumnName, "DocDate", true) == 0)
            {
                // A change to either CurrencyCode or DocDate leads to SetCurrencyRate first; the
                // tax-type and date handling below runs only after the rate has been set.
                this.SetCurrencyRate();

                if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0) //(1.4.20) 20070329
                {
                    if (this.myCommonCommand.UseTaxType)
                    {
                        // When tax types are not allowed for the new date, TaxType is cleared on
                        // every valid detail row and its package rows, and myIsClearTaxType
                        // remembers this so a later date that allows tax types can restore the
                        // defaults.
                        if (!this.IsAllowRunTaxType) //(1.4.20) 20070329
                        {
                            foreach (DataRow row in GetValidDetailRows()) //(1.4.20) 20070329
                            {
                                // Package rows of a detail row are cleared before the detail row
                                // itself, keyed by the parent's DtlKey.
                                foreach (DataRow packageDetailRow in GetValidPackageDetailRows(Convert.ToInt64(row["DtlKey"])))
                                {
                                    packageDetailRow["TaxType"] = DBNull.Value;
                                    packageDetailRow.EndEdit();
                                }

                                row["TaxType"] = DBNull.Value;
                                row.EndEdit();
                            }

                            myIsClearTaxType = true;
                        }
                        else if (myIsClearTaxType || myIsTaxCrossDate) //(1.4.21) 20070529 - Move to TaxDate Changed also
                        {
                            // If types were cleared earlier the user is asked before defaults are
                            // reapplied; if only myIsTaxCrossDate is set the defaults are
                            // reapplied without asking. Example: myIsClearTaxType false and
                            // myIsTaxCrossDate true gives no prompt and
                            // UpdateAllDetailTaxType(false).
                            if ((myIsClearTaxType && ConfirmApplyDefaultTaxCode()) || myIsClearTaxType == false)
                            {
                                UpdateAllDetailTaxType(this.myIsClearTaxType);
                            }

                            // Both flags are reset whether or not the user accepted, so the prompt
                            // is not shown again on the next date change.
                            myIsClearTaxType = false;
                            myIsTaxCrossDate = false;
                        }

                    }

                    // A new DocDate clears DocDate2 and TaxDate when the table has them; Contains
                    // keeps documents without these columns from failing. Each assignment raises
                    // this handler again for that column, reaching the DocDate2 or TaxDate branch
                    // below.
                    if (e.Row.Table.Columns.Contains("DocDate2"))
                    {
                        e.Row["DocDate2"] = DBNull.Value; //(1.4.20) 20070329
                        e.Row.EndEdit();
                    }

                    if (e.Row.Table.Columns.Contains("TaxDate"))
                    {
                        e.Row["TaxDate"] = DBNull.Value; //(1.4.20) 20070329
                        e.Row.EndEdit();
                    }
                }

                if (string.Compare(e.Column.ColumnName, "CurrencyCode", true) == 0 && this.myCommonCommand.UseTaxType) 
                {
                    // When the document currency equals the tax base currency, any
                    // LocalTaxAdjustment on detail and package rows is cleared; rows already
                    // holding DBNull are left untouched so no extra change events fire.
                    if (this.myCommonCommand.TaxBaseCurrencyCode == (string)this.CurrencyCode)
                    {
                        foreach (DataRow row in GetValidDetailRows())
                        {
                            foreach (DataRow packageRow in GetValidPackageDetailRows(Convert.ToInt64(row["DtlKey"])))
                            {
                                if (packageRow["LocalTaxAdjustment"] != DBNull.Value)
                                {
                                    packageRow["LocalTaxAdjustment"] = DBNull.Value;
                                    packageRow.EndEdit();
                                }
                            }

                            if (row["LocalTaxAdjustment"] != DBNull.Value)
                            {
                                row["LocalTaxAdjustment"] = DBNull.Value;
                                row.EndEdit();
                            }
                        }
                    }
               }

            }
            #endregion
            #region CurrencyRate
            else if (string.Compare(e.Column.ColumnName, "CurrencyRate", true) == 0)
            {
                // runCalc decides whether CalcNetTotal runs here or is left to the
                // ToTaxCurrencyRate branch.
                bool runCalc = true; //(1.5.39) 20081212 - Do not runcalc is ToTaxCurrencyRate is already calculated - it will be normally triggered
                
                // When the tax base currency is the local currency, ToTaxCurrencyRate must mirror
                // CurrencyRate. Copying a differing value raises the ToTaxCurrencyRate branch,
                // which already calls CalcNetTotal, so the total is not computed twice. Example:
                // CurrencyRate becomes 4.2 while ToTaxCurrencyRate is 4.0, so 4.2 is copied and
                // only the re-entered branch recalculates; if both were already 4.2 no event fires
                // and CalcNetTotal runs here.
                if (this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
                {
                    if (!e.Row["ToTaxCurrencyRate"].Equals(e.Row[e.Column]))
                    {
                        e.Row["ToTaxCurrencyRate"] = e.Row[e.Column];
                        e.Row.EndEdit();
                        runCalc = false;
                    }
                }

                if (runCalc) 
                { 
                    CalcNetTotal(); 
                }
            }
            #endregion
            #region ToTaxCurrencyRate
            else if (string.Compare(e.Column.ColumnName, "ToTaxCurrencyRate", true) == 0)
            {
                CalcNetTotal();
            }
            #endregion
            #region BranchCode
            else if (string.Compare(e.Column.ColumnName, "BranchCode", true) == 0)
            {
                // ApplyBranch works on the master row before the inquiry control is reloaded, so
                // the reload sees the new branch data.
                ApplyBranch(e.Row);
                ReloadInquiryUserControl();
            }
            #endregion
            #region Location
            else if (string.Compare(e.Column.ColumnName, GetMasterLocationColumnName(), true) == 0)
            {
                // The user is asked only when there is at least one detail row; on confirmation
                // the new master location is written to every valid detail row, and
                // DetailColumnChanged's Location branch then copies it on to each row's package
                // rows.
                if (DetailCount > 0 && GetUserConfirmation("Do you want to update all detail location to new location?", true))
                {
                    string locationNo = (string)GetMasterLocation();

                    foreach (DataRow row in GetValidDetailRows())
                    {
                        row["Location"] = locationNo;
                        row.EndEdit();
                    }
                }

            }
            #endregion
            #region CalcDiscountOnUnitPrice
            else if (string.Compare(e.Column.ColumnName, "CalcDiscountOnUnitPrice", true) == 0)
            {
                // The subtotal is recalculated only when IsModified reports true, leaving an
                // untouched document as loaded.
                if (IsModified())
                    RecalculateSubTotal();
            }
            #endregion
            #region InclusiveTax/IsRoundAdj/RoundingMethod
            else if (string.Compare(e.Column.ColumnName, "InclusiveTax", true) == 0 || string.Compare(e.Column.ColumnName, "IsRoundAdj", true) == 0 || string.Compare(e.Column.ColumnName, "RoundingMethod", true) == 0)
            {
                // Switching inclusive tax or rounding settings changes how the net total is
                // derived, so it is recalculated in full.
                CalcNetTotal();
            }
            #endregion
            #region DocDate2/TaxDate
            else if (string.Compare(e.Column.ColumnName, "DocDate2", true) == 0)
            {
                if (e.Row.Table.Columns.Contains("DocDate2"))
                {
                    // usingActualDataStartDate is true when DocDate falls on or after the fiscal
                    // year's actual data start date.
                    bool usingActualDataStartDate = Convert.ToDateTime(e.Row["DocDate"]).CompareTo(this.myCommonCommand.FiscalYear.ActualDataStartPeriod.Date) >= 0;

                    // DocDate2 survives only when DocDate is on or after that start date and the
                    // two dates differ; otherwise it is cleared. Example: DocDate and DocDate2
                    // both on the same day clears DocDate2. The clearing write re-enters this
                    // branch with DBNull, which ends the cascade.
                    if (e.Row["DocDate2"] != DBNull.Value)
                    {
                        if (!usingActualDataStartDate || Convert.ToDateTime(e.Row["DocDate"]).CompareTo(Convert.ToDateTime(e.Row["DocDate2"])) == 0)
                        {
                            e.Row["DocDate2"] = DBNull.Value;
                        }
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "TaxDate", true) == 0 && this.myCommonCommand.UseTaxType)
            {
                // A TaxDate equal to DocDate is cleared, so a TaxDate is kept only when it differs
                // from the document date.
                if (e.Row.Table.Columns.Contains("TaxDate") && e.Row["TaxDate"] != DBNull.Value)
                {
                    if (Convert.ToDateTime(e.Row["DocDate"]).CompareTo(Convert.ToDateTime(e.Row["TaxDate"])) == 0)
                    {
                        e.Row["TaxDate"] = DBNull.Value;
                    }
                }

                // The same clearing as in the DocDate branch; here restoring defaults depends only
                // on myIsClearTaxType and always asks the user first.
                if (!this.IsAllowRunTaxType)
                {
                    foreach (DataRow row in GetValidDetailRows())
                    {
                        foreach (DataRow packageDetailRow in GetValidPackageDetailRows(Convert.ToInt64(row["DtlKey"])))
                        {
                            packageDetailRow["TaxType"] = DBNull.Value;
                            packageDetailRow.EndEdit();
                        }

                        row["TaxType"] = DBNull.Value;
                        row.EndEdit();
                    }

                    this.myIsClearTaxType = true;
                }
                else if (this.myIsClearTaxType)
                {
                    // The flag is reset before the prompt, so declining leaves the cleared tax
                    // types in place without asking again.
                    this.myIsClearTaxType = false;
                    if (ConfirmApplyDefaultTaxCode())
                    {
                        UpdateAllDetailTaxType();
                    }
                }
            }
            #endregion
            #region FooterXXX
            // Runs after the if/else-if chain above for every changed column. There are three
            // footer groups, each with Param, TaxType, TaxRate and Amt columns; for i = 2 the
            // names are Footer2Param, Footer2TaxType, Footer2TaxRate and Footer2Amt. The loop
            // stops at the first group that owns the changed column.
            for (int i = 1; i <= 3; i++)
            {
                string paramName = string.Format("Footer{0}Param", i);
                string taxTypeName = string.Format("Footer{0}TaxType", i);
                string taxRateName = string.Format("Footer{0}TaxRate", i);
                string amtName = string.Format("Footer{0}Amt", i);

                // A footer tax type sets its footer rate: an empty type or one not found gives
                // DBNull. Writing the rate raises this handler for the rate column, whose branch
                // below runs CalcNetTotal.
                if (string.Compare(e.Column.ColumnName, taxTypeName, true) == 0)
                {
                    if (e.Row[taxTypeName].ToString().Length > 0)
                    {
                        try
                        {
                            e.Row[taxRateName] = this.myTaxType.GetTaxTypeRate(e.Row[taxTypeName].ToString());
                        }
                        catch (TaxTypeNotFoundException)
                        {
                            e.Row[taxRateName] = DBNull.Value;
                        }
                    }
                    else
                    {
                        e.Row[taxRateName] = DBNull.Value;
                    }

                    e.Row.EndEdit();
                    break;
                }
                else if (string.Compare(e.Column.ColumnName, paramName, true) == 0 || string.Compare(e.Column.ColumnName, taxRateName, true) == 0 || string.Compare(e.Column.ColumnName, amtName, true) == 0)
                {
                    // When the footer rate itself changes, a missing tax type forces the rate to
                    // DBNull and a tax type flagged IsZeroRate forces it to 0. Example:
                    // Footer1TaxType is a zero-rate type and 6 is typed into Footer1TaxRate, so it
                    // is reset to 0 before the net total is recalculated. Column-changed handling
                    // is disabled around these writes so they do not loop back here.
                    if (string.Compare(e.Column.ColumnName, taxRateName, true) == 0)
                    {
                        DisableColumnChanged();
                        try
                        {
                            if (e.Row[taxTypeName] == DBNull.Value)
                            {
                                e.Row[taxRateName] = DBNull.Value;
                                e.Row.EndEdit();
                            }
                            else
                            {
                                if (e.Row[taxTypeName].ToString().Length > 0)
                                {
                                    // IsZeroRate is read straight from the TaxType table with the
                                    // type passed as a query parameter, and the result is turned
                                    // into a boolean with Convert.TextToBoolean.
                                    if (Convert.TextToBoolean(myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row[taxTypeName].ToString())))
                                    {
                                        e.Row[taxRateName] = 0;
                                        e.Row.EndEdit();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            EnableColumnChanged();
                        }
                    }

                    // A change to a footer's parameter, rate or amount each leads to a full
                    // net-total recalculation.
                    CalcNetTotal();
                    break;
                }
            }
            #endregion

            RunMasterColumnChangedEvent(e);
        }
        #endregion

        #region DetailColumnChanged
        /// <summary>
        /// Handles a change to one detail-row column. Unlike the master handler, several
        /// independent if blocks can run for the same column, followed by one if/else-if chain and
        /// then the package synchronisation blocks, so a Qty edit updates package quantities,
        /// SmallestQty, cost and price before CalcSubTotal runs.
        /// </summary>
        protected virtual void DetailColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            
            #region Discount
            // When auto-conversion is on, the discount text is normalised by
            // CommonFunction.PutPercentage and written back only if it changed, with
            // column-changed handling disabled so the write does not re-enter this block.
            if (string.Compare(e.Column.ColumnName, "Discount", true) == 0 && this.myAutoConvertDiscountToPercentage)
            {
                string origDiscount = e.Row["Discount"].ToString();
                string curDiscount = CommonFunction.PutPercentage(origDiscount);

                if (origDiscount != curDiscount)
                {
                    DisableColumnChanged();
                    try
                    {
                        e.Row["Discount"] = curDiscount;
                        e.Row.EndEdit();
                    }
                    finally
                    {
                        EnableColumnChanged();
                    }
                }
            }
            #endregion
            #region Qty
            // Each package row's Qty is kept as parent Qty times its SubQty. Example: parent Qty 3
            // and SubQty 2 give 6. The null check covers documents that have no package detail
            // table.
            if (string.Compare(e.Column.ColumnName, "Qty", true) == 0 && this.mydtPackageDetail != null)
            {
                decimal qty = Convert.ToDecimal(e.Row["Qty"]);

                Array.ForEach(GetValidPackageDetailRows(Convert.ToInt64(e.Row["DtlKey"])), row =>
                {
                    row["Qty"] = qty * Convert.ToDecimal(row["SubQty"]);
                });
            }
            #endregion
            #region Location
            // Package rows mirror the parent's Location, ProjNo and DeptNo; the same values are
            // also copied when a package row is linked through ParentDtlKey.
            if (string.Compare(e.Column.ColumnName, "Location", true) == 0 && this.mydtPackageDetail != null)
            {
                Array.ForEach(GetValidPackageDetailRows(Convert.ToInt64(e.Row["DtlKey"])), row =>
                {
                    row["Location"] = e.Row["Location"];
                });
            }
            #endregion
            #region ProjNo
            if (string.Compare(e.Column.ColumnName, "ProjNo", true) == 0 && this.mydtPackageDetail != null)
            {
                Array.ForEach(GetValidPackageDetailRows(Convert.ToInt64(e.Row["DtlKey"])), row =>
                {
                    row["ProjNo"] = e.Row["ProjNo"];
                });
            }
            #endregion
            #region DeptNo
            if (string.Compare(e.Column.ColumnName, "DeptNo", true) == 0 && this.mydtPackageDetail != null)
            {
                Array.ForEach(GetValidPackageDetailRows(Convert.ToInt64(e.Row["DtlKey"])), row =>
                {
                    row["DeptNo"] = e.Row["DeptNo"];
                });
            }
            #endregion
            #region Acc of ItemType
            // UpdateDetailAccountNo is empty in this class, so account assignment for item or
            // detail-type changes only happens in an override.
            if (string.Compare(e.Column.ColumnName, "DtlType", true) == 0 || string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                UpdateDetailAccountNo(e.Row);
            }
            #endregion
            #region SmallestQty
            // SmallestQty is the rounded product of rounded Qty and Rate. Example: Qty 2 and Rate
            // 12 give 24. The write is not wrapped in DisableColumnChanged, so the SmallestQty
            // branches below run for it as well.
            if (string.Compare(e.Column.ColumnName, "Qty", true) == 0 || string.Compare(e.Column.ColumnName, "Rate", true) == 0)
            {
                decimal qty = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(e.Row["Qty"]);
                decimal rate = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(e.Row["Rate"]);
                e.Row["SmallestQty"] = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(qty * rate);
                e.Row.EndEdit();
            }
            #endregion
            #region SmallestUnitPrice
            if (string.Compare(e.Column.ColumnName, "UnitPrice", true) == 0 || string.Compare(e.Column.ColumnName, "SmallestQty", true) == 0 || string.Compare(e.Column.ColumnName, "FOCQty", true) == 0 || string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                CalcSmallestUnitPrice(e.Row);
            }
            #endregion
            #region SerialNo - Entry only (no need finally check, because finally check will cover this event)
            // When the number of recorded serial numbers differs from SmallestQty, the row's
            // DtlKey is queued once in myDtlKeyListForShowSerialNumberEntryForm. In this class
            // IsSerialNumberSupported returns false, so the block only takes effect in an
            // override.
            if (string.Compare(e.Column.ColumnName, "SmallestQty", true) == 0 && this.IsSerialNumberSupported() && InvoicingHelper.HasSerialNo(this.myDBSetting, e.Row["ItemCode"].ToString()))
            {
                if (GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != Convert.ToDecimal(e.Row["SmallestQty"]))
                {
                    long dtlKey = Convert.ToInt64(e.Row["DtlKey"]);
                    if (!myDtlKeyListForShowSerialNumberEntryForm.Contains(dtlKey))
                        myDtlKeyListForShowSerialNumberEntryForm.Add(dtlKey);
                }
            }
            #endregion
            #region LocalTotalCost
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0 || string.Compare(e.Column.ColumnName, "UOM", true) == 0 || string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                // A negative quantity routes through CalcNegativeQtyLocalTotalCost, which is empty
                // in this class.
                if (Convert.ToDecimal(e.Row["Qty"]) < 0)
                    CalcNegativeQtyLocalTotalCost(e.Row);


                // mustTrigger is false only for a Qty change; ItemCode and UOM changes pass true
                // to ApplyAutoPrice.
                bool mustTrigger = string.Compare(e.Column.ColumnName, "Qty", true) != 0;
                ApplyAutoPrice(e.Row, mustTrigger);
            }
            #endregion
            #region GoodsReturn
            if (string.Compare(e.Column.ColumnName, "GoodsReturn", true) == 0)
            {
                GoodsReturnChanged_Detail(e.Row);
            }
            #endregion
            #region ReloadInquiryUserControl
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0 || string.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {   
                ReloadInquiryUserControl();
            }
            #endregion
            // ItemCode and UOM take the first branches of this chain, so a change to either never
            // reaches CalcSubTotal through the UnitPrice branch.
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {   
                ItemCodeChanged_Detail(e.ProposedValue.ToString(), e.Row);
            }
            else if (string.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                UOMChanged_Detail(e.Row);
            }
            #region UnitPrice
            else if (string.Compare(e.Column.ColumnName, "UnitPrice", true) == 0 || string.Compare(e.Column.ColumnName, "Qty", true) == 0 || string.Compare(e.Column.ColumnName, "Discount", true) == 0)
            {
                // UnitPrice, Qty and Discount all feed the line subtotal, so any of them leads to
                // CalcSubTotal.
                CalcSubTotal(e.Row);
            }
            #endregion
            #region SubTotal
            else if (string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                // TaxableAmt is reset to SubTotal, and that write re-enters through the TaxRate
                // branch, which recalculates the net total. The unit price is derived back from
                // the subtotal only when that option is set and no partial transfer is in
                // progress, as tracked by myPartialTransferCounter.
                e.Row["TaxableAmt"] = e.Row["SubTotal"];
                e.Row.EndEdit();

                if (this.myCalculateUnitPriceFromSubTotal && myPartialTransferCounter <= 0) 
                    CalcUnitPrice(e.Row);
            }
            #endregion
            #region SupplyPurchase
            else if (string.Compare(e.Column.ColumnName, "SupplyPurchase", true) == 0)
            {
                // A change to SupplyPurchase re-derives the row's tax type from its item code.
                UpdateChangeItemDetailTaxType(e.Row["ItemCode"].ToString(), e.Row);
            }
            #endregion
            #region TaxType
            else if (string.Compare(e.Column.ColumnName, "TaxType", true) == 0)
            {
                // The tax rate follows the tax type: an empty type or one not found gives DBNull.
                // The rate write re-enters through the TaxRate branch below.
                if (e.Row["TaxType"].ToString().Length > 0)
                {
                    try
                    {
                        e.Row["TaxRate"] = this.myTaxType.GetTaxTypeRate(e.Row["TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        e.Row["TaxRate"] = DBNull.Value;
                    }
                }
                else
                {
                    e.Row["TaxRate"] = DBNull.Value;
                }

                e.Row.EndEdit();
            }
            #endregion
            #region TaxRate
            else if (string.Compare(e.Column.ColumnName, "TaxRate", true) == 0 || string.Compare(e.Column.ColumnName, "TaxAdjustment", true) == 0 || string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 || string.Compare(e.Column.ColumnName, "TaxableAmt", true) == 0
                || string.Compare(e.Column.ColumnName, "AddToSubTotal", true) == 0
                || string.Compare(e.Column.ColumnName, "CalcByPercent", true) == 0
                )
            {                
                // Same rule as the footer rates: no tax type forces DBNull and a zero-rate type
                // forces 0, with handling disabled so these writes do not loop before CalcNetTotal
                // runs.
                if (string.Compare(e.Column.ColumnName, "TaxRate", true) == 0)
                {
                    DisableColumnChanged();
                    try
                    {
                        if (e.Row["TaxType"] == DBNull.Value)
                        {
                            e.Row["TaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
                        }
                        else
                        {
                            if (e.Row["TaxType"].ToString().Length > 0)
                            {
                                if (Convert.TextToBoolean(myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["TaxType"].ToString())))
                                {
                                    e.Row["TaxRate"] = 0;
                                    e.Row.EndEdit();
                                }
                            }
                        }
                    }
                    finally
                    {
                        EnableColumnChanged();
                    }
                }
                
                CalcNetTotal();
            }
            #endregion
            #region Service Column Changes
            else if (string.Compare(e.Column.ColumnName, "DtlType", true) == 0)
            {
                // Changing the detail type recalculates the net total only for types S, D and V,
                // or for type N when CalcByPercent is non-zero; CalcByPercent is read only when
                // the type is none of S, D or V.
                string dtlType = e.Row["DtlType"].ToString();

                if (dtlType == "S" || 
                    dtlType == "D" || 
                    dtlType == "V" ||
                    (Convert.ToDecimal(e.Row["CalcByPercent"]) != 0 && dtlType == "N"))
                {
                    CalcNetTotal();
                }
            }
            #endregion

            #region DiscountAmt

            // The blocks below run only for rows whose PackageDocKey is non-empty; DBNull also
            // yields an empty string, so ordinary rows skip them.
            if (string.Compare(e.Column.ColumnName, "Qty", true) == 0 || string.Compare(e.Column.ColumnName, "DiscountAmt", true) == 0 || string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                if (e.Row["PackageDocKey"].ToString().Length != 0)
                    UpdatePackageDetailDiscountAmt(e.Row);
            }

            #endregion

            #region TaxableAmt/SubTotal
            // A change to SubTotal or DiscountAmt pushes the new taxable amount and subtotal down
            // to the row's package rows.
            if (string.Compare(e.Column.ColumnName, "SubTotal", true) == 0 || string.Compare(e.Column.ColumnName, "DiscountAmt", true) == 0)
            {
                if (e.Row["PackageDocKey"].ToString().Length != 0)
                    UpdatePackageDetailTaxableAmtAndSubTotal(e.Row);
            }
            #endregion
            #region SubTotalExTax
            // A change to SubTotalExTax is passed on to the package rows of this parent row.
            if (string.Compare(e.Column.ColumnName, "SubTotalExTax", true) == 0)
            {
                if (e.Row["PackageDocKey"].ToString().Length != 0)
                    UpdatePackageDetailSubTotalExTax(e.Row);
            }
            #endregion
            #region LocalSubTotal
            // A change to LocalSubTotal or DiscountAmt pushes the local subtotal down to the row's
            // package rows.
            if (string.Compare(e.Column.ColumnName, "LocalSubTotal", true) == 0 || string.Compare(e.Column.ColumnName, "DiscountAmt", true) == 0)
            {
                if (e.Row["PackageDocKey"].ToString().Length != 0)
                    UpdatePackageDetailLocalSubTotal(e.Row);
            }
            #endregion

            // Like the SmallestQty serial check, this stays inactive in this class because
            // IsSerialNumberSupported returns false.
            if (string.Compare(e.Column.ColumnName, "SerialNoList", true) == 0 && this.IsSerialNumberSupported() && InvoicingHelper.HasSerialNo(this.myDBSetting, e.Row["ItemCode"].ToString()))
            {
                SerialNoListChanged_Detail(e.Row);
            }

            // Runs after every step above, so a subclass hook sees the fully recomputed row.
            RunDetailColumnChangedEvent(e);
        }
        #endregion

        #region PackageDetailColumnChanged
        /// <summary>
        /// Handles a change to one package-detail row, first locating its parent detail row through
        /// ParentDtlKey.
        /// </summary>
        protected virtual void PackageDetailColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            long parentDtlKey = Convert.ToInt64(e.Row["ParentDtlKey"]);
            DataRow parentRow = mydtDetail.Rows.Find(parentDtlKey);

            #region Workaround for DataRow problems
            // If Rows.Find returns no parent and the detail table's primary key is missing or its
            // first key column is not DtlKey, the parent is looked up again with a DtlKey filter.
            // Example: ParentDtlKey 15 gives the filter "DtlKey=15". With a correct key and no
            // match, no second lookup is made.
            bool tableprimarykeysyorkscorrectly = true;
            if (parentRow == null)
            {
                if (mydtDetail.PrimaryKey.Length > 0)
                {
                    if (mydtDetail.PrimaryKey[0] != mydtDetail.Columns["DtlKey"])
                    { tableprimarykeysyorkscorrectly = false; }
                }
                else
                {
                    tableprimarykeysyorkscorrectly = false;
                }

                if (tableprimarykeysyorkscorrectly == false)
                {
                    DataRow[] parentRowWorkaround = mydtDetail.Select("DtlKey=" + parentDtlKey);
                    if (parentRowWorkaround.Length > 0)
                    {
                        parentRow = parentRowWorkaround[0];
                    }
                }

            }
            #endregion

            #region ItemType related fields
            // The account number is updated before the parent check, so it applies even to a
            // package row whose parent cannot be found.
            if (string.Compare(e.Column.ColumnName, "DtlType", true) == 0 || string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                UpdateDetailAccountNo(e.Row);
            }
            #endregion
            // Without a parent row every step below is skipped, including
            // RunPackageDetailColumnChangedEvent.
            if (parentRow == null)
                return;

            #region SubQty/UnitPrice/DiscountAmt
            // Qty is rebuilt from the parent's quantity. Example: parent Qty 4 and SubQty 3 give
            // 12, and that write then goes through the Qty blocks below.
            if (string.Compare(e.Column.ColumnName, "SubQty", true) == 0)
            {
                decimal subQty = Convert.ToDecimal(e.Row["SubQty"]);
                e.Row["Qty"] = Convert.ToDecimal(parentRow["Qty"]) * subQty;
                e.Row.EndEdit();
            }
            if (string.Compare(e.Column.ColumnName, "SubQty", true) == 0 || string.Compare(e.Column.ColumnName, "UnitPrice", true) == 0)
            {
                // The parent's discount amount is redistributed across its package rows only when
                // the parent DiscountAmt is greater than zero.
                if (Convert.ToDecimal(parentRow["DiscountAmt"]) > 0)
                    UpdatePackageDetailDiscountAmt(parentRow);
            }
            #endregion
            #region SmallestQty
            // SmallestQty follows the same rounded Qty times Rate rule as in the detail handler.
            if (string.Compare(e.Column.ColumnName, "Qty", true) == 0 || string.Compare(e.Column.ColumnName, "Rate", true) == 0)
            {
                decimal qty = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(e.Row["Qty"]);
                decimal rate = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(e.Row["Rate"]);
                e.Row["SmallestQty"] = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(qty * rate);
                e.Row.EndEdit();
            }
            #endregion
            #region SmallestUnitPrice
            if (string.Compare(e.Column.ColumnName, "UnitPrice", true) == 0 || string.Compare(e.Column.ColumnName, "SmallestQty", true) == 0|| string.Compare(e.Column.ColumnName, "FOCQty", true) == 0 || string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                CalcSmallestUnitPrice(e.Row);
            }
            #endregion
            #region SerialNo - Entry only (no need finally check, because finally check will cover this event)
            // Package rows with a serial number count mismatch are queued in their own list,
            // separate from the detail-row list.
            if (string.Compare(e.Column.ColumnName, "SmallestQty", true) == 0 && this.IsSerialNumberSupported() && InvoicingHelper.HasSerialNo(this.myDBSetting, e.Row["ItemCode"].ToString()))
            {
                if (GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != Convert.ToDecimal(e.Row["SmallestQty"]))
                {
                    long dtlKey = Convert.ToInt64(e.Row["DtlKey"]);
                    if (!this.myPackageDtlKeyListForShowSerialNumberEntryForm.Contains(dtlKey))
                        this.myPackageDtlKeyListForShowSerialNumberEntryForm.Add(dtlKey);
                }
            }
            #endregion
            #region Location/ProNo/DeptNo
            // When a package row is linked to a parent, it takes that parent's Location, ProjNo
            // and DeptNo. This lookup uses Rows.Find only, without the fallback above.
            if (string.Compare(e.Column.ColumnName, "ParentDtlKey", true) == 0)
            {
                DataRow masterRow = mydtDetail.Rows.Find(Convert.ToInt64(e.Row["ParentDtlKey"]));

                if (masterRow != null)
                {
                    e.Row["Location"] = masterRow["Location"];
                    e.Row["ProjNo"] = masterRow["ProjNo"];
                    e.Row["DeptNo"] = masterRow["DeptNo"];
                    e.Row.EndEdit();
                }
            }
            #endregion
            #region FOCQty/LocalTotalCost
            // Unlike detail rows, where FOCQty is recalculated on a master account change, package
            // rows recalculate it here on ItemCode, UOM or Qty changes, using the current master
            // account.
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0 || string.Compare(e.Column.ColumnName, "UOM", true) == 0 || string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                myCommonCommand.CalculateFOCQty((string)GetMasterAccountNo(), e.Row); //FOCQty try to do auto calculate
                if (Convert.ToDecimal(e.Row["Qty"]) < 0)
                {
                    CalcNegativeQtyLocalTotalCost(e.Row);
                }
            }
            #endregion
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                ItemCodeChanged_SubDetail(e.ProposedValue.ToString(), e.Row);
            }
            else if (string.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                UOMChanged_SubDetail(e.Row);
            }
            else if (string.Compare(e.Column.ColumnName, "UnitPrice", true) == 0 || string.Compare(e.Column.ColumnName, "SubQty", true) == 0)
            {
                // A change to a package row's price or SubQty recomputes the parent's unit price;
                // for SubQty this runs after Qty has already been rebuilt above.
                CalcItemPackageMasterUnitPrice(parentDtlKey);
            }
            #region SupplyPurchase
            else if (string.Compare(e.Column.ColumnName, "SupplyPurchase", true) == 0)
            {
                UpdateChangeItemDetailTaxType(e.Row["ItemCode"].ToString(), e.Row);
            }
            #endregion
            #region TaxType
            else if (string.Compare(e.Column.ColumnName, "TaxType", true) == 0)
            {
                // The tax rate follows the tax type: an empty type or one not found gives DBNull.
                if (e.Row["TaxType"].ToString().Length > 0)
                {
                    try
                    {
                        e.Row["TaxRate"] = this.myTaxType.GetTaxTypeRate(e.Row["TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        e.Row["TaxRate"] = DBNull.Value;
                    }
                }
                else
                {
                    e.Row["TaxRate"] = DBNull.Value;
                }

                e.Row.EndEdit();
            }
            #endregion
            #region TaxRate
            else if (string.Compare(e.Column.ColumnName, "TaxRate", true) == 0 || string.Compare(e.Column.ColumnName, "TaxAdjustment", true) == 0 || string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 || string.Compare(e.Column.ColumnName, "TaxableAmt", true) == 0)
            {
                // On a package row only a missing tax type forces the rate to DBNull; there is no
                // zero-rate check here. The parent's taxable amount is recomputed before
                // CalcNetTotal, so the net total sees the updated parent.
                if (string.Compare(e.Column.ColumnName, "TaxRate", true) == 0)
                {
                    if (e.Row["TaxType"] == DBNull.Value)
                    {
                        DisableColumnChanged();
                        try
                        {
                            e.Row["TaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
                        }
                        finally
                        {
                            EnableColumnChanged();
                        }
                    }
                }

                CalcItemPackageMasterTaxableAmt(parentDtlKey);
                CalcNetTotal();
            }
            #endregion

            // The hook receives the resolved parent row, so overrides do not need to look it up
            // again.
            RunPackageDetailColumnChangedEvent(e, parentRow);
        }
        #endregion

        /// <summary>
        /// Empty in this class; an override decides what a GoodsReturn change means for a detail
        /// row.
        /// </summary>
        public virtual void GoodsReturnChanged_Detail(DataRow row)
        {
        }

        /// <summary>
        /// Empty in this class; called from both column-changed handlers and from
        /// InternalRefreshAccountNo for every row.
        /// </summary>
        protected virtual void UpdateDetailAccountNo(DataRow row)
        {
        }

        /// <summary>
        /// Empty in this class; called for every detail and package row by
        /// InternalRefreshTariffCode.
        /// </summary>
        protected virtual void UpdateDetailTariffCode(DataRow row, bool replace)
        {
        }

        protected virtual void CalcNegativeQtyLocalTotalCost(DataRow row)
        {
        }

        protected virtual void SerialNoListChanged_Detail(DataRow row)
        {

        }

        /// <summary>
        /// Returning false keeps every serial-number block in the column-changed handlers from
        /// running unless an override returns true.
        /// </summary>
        protected virtual bool IsSerialNumberSupported()
        {
            return false;
        }

        protected virtual void ShowSerialNumberEntryForm(long dtlKey)
        {
        }

        /// <summary>
        /// Returns 0 in this class, so any serial count comparison here would see no recorded
        /// serial numbers.
        /// </summary>
        public virtual long GetSerialNumberCount(long dtlKey)
        { 
            return 0 ;
        }

        protected virtual void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {

        }

        /// <summary>
        /// An override can return false to refuse editing.
        /// </summary>
        protected internal virtual bool RunBeforeEditEvent()
        {
            return true; //always allow
        }

        protected virtual void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {

        }

        protected virtual void RunNewDetailEvent(DataRow row)
        {

        }

        /// <summary>
        /// Returning true lets every new detail row be added unless an override refuses it.
        /// </summary>
        protected virtual bool RunBeforeNewDetailEvent()
        {
            return true;
        }

        protected virtual void RunDetailDeletingEvent(DataRow row)
        {

        }

        protected virtual void RunDetailDeletedEvent()
        {

        }

        protected virtual void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {

        }

        protected virtual void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
        {
        }

        protected virtual void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {

        }

        protected virtual void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {

        }

        /// <summary>
        /// Returning true lets every new package detail row be added unless an override refuses it.
        /// </summary>
        protected virtual bool RunBeforeNewPackageDetailEvent()
        {
            return true;
        }

        protected virtual void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {

        }

        protected virtual void RunPackageDetailDeletedEvent()
        {

        }

        /// <summary>
        /// Run when already assign fromDocType, fromMasterRow, before fromDetailRow loops with CancelledQty,OutStandingQty and new DtlKey is established (not including package detail) - (1.4.21) 20070529
        /// </summary>
        protected virtual void RunPartialTransferEvent(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {

        }

        /// <summary>
        /// Run when already assign fromDocType, fromMasterRow, before fromDetailRow loops with CancelledQty,OutStandingQty and new DtlKey is established (not including package detail) - (1.4.21) 20070529
        /// </summary>
        protected virtual void RunFullTransferOption1Event(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {

        }

        /// <summary>
        /// Run when already assign fromDocType, fromMasterRow, after fromDetailRow loops with CancelledQty,OutStandingQty and new DtlKey is established (not including package detail) - (1.4.21) 20070529
        /// </summary>
        protected virtual void RunFullTransferOption2Event(DataRow newRow, string fromDocType, DataRow fromMasterRow)
        {
        }

        /// <summary>
        /// Run when already assign fromDocType, empty fromMasterRow, after fromDetailRow loops with CancelledQty,OutStandingQty and new DtlKey is established (including order detail & package detail) - (1.4.21) 20070529
        /// </summary>
        protected virtual void RunFullTransferOption3Event(DataRow newRow, string fromDocType)
        {

        }

        /// <summary>
        /// Returns false in this class; an override can return true to report that it has handled
        /// the subtotal calculation for the row.
        /// </summary>
        protected virtual bool RunCalcSubTotalEvent(DataRow row)
        {
            return false;
        }

        #region Extra Task from InvoicingUtils - InvoicingDocument.cs
        /// <summary>
        /// Select with an empty filter and "Seq" as sort returns the current rows as an array in
        /// Seq order, so rows are updated in document order and changes made inside the loop do not
        /// disturb the iteration.
        /// </summary>
        private void UpdateAllRowsAccountNo(DataTable detailTable)
        {
            DataRow[] detailRows = detailTable.Select("", "Seq"); //(1.4.24)  20070713 - Sorting here instead of RefreshAccountNo to reduce duplicate sorting
            foreach (DataRow row in detailRows)
            {
                UpdateDetailAccountNo(row);

            }
        }

        //Cannot merge to InvoicingUtils.RefreshAccount because there are different type of function -is not merge only for avoid confusion to add custom function plus merge code.cs.
        protected void InternalRefreshAccountNo()
        {
            // Detail rows are refreshed before package rows.
            UpdateAllRowsAccountNo(mydtDetail);
            UpdateAllRowsAccountNo(mydtPackageDetail);
        }

        private void UpdateAllRowsTariffCode(DataTable detailTable, bool replace)
        {
            // Same ordered walk as for account numbers, passing replace on to every row.
            DataRow[] detailRows = detailTable.Select("", "Seq"); 
            foreach (DataRow row in detailRows)
            {
                UpdateDetailTariffCode(row, replace);

            }
        }

        protected void InternalRefreshTariffCode(bool replace)
        {
            // Detail rows are refreshed before package rows, with the same replace flag for both
            // tables.
            UpdateAllRowsTariffCode(mydtDetail, replace);
            UpdateAllRowsTariffCode(mydtPackageDetail, replace);
        }
        #endregion



        /// <summary>
        /// The parameterless overload passes true, the same value used after cleared tax types are
        /// confirmed for reapplication.
        /// </summary>
        protected void UpdateAllDetailTaxType()
        {
            UpdateAllDetailTaxType(true);
        }
    }
}
