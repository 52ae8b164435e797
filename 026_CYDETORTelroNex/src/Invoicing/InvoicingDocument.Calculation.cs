/*
 * Assigns tax types to invoice detail rows and works out per-row and footer amounts.
 * UpdateAllDetailTaxType walks the valid detail rows and their package sub-rows. It either picks
 * each tax type afresh from exemption, account, item or default sources, or only remaps the
 * existing code for the document date. Either way it pauses grid updates, undo and net-total
 * calculation until it finishes. CalcSubTotal and CalcUnitPrice derive each value from the other
 * and share the myInCalcSubTotalAndUnitPrice flag, so while either runs, a call to either returns
 * at once. CalculateFooter and CalcRoundedValue turn evaluated or accumulated amounts into
 * currency-rounded values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Utils;

using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraReports.UI;
using System.Data.Common;
using CYDETOR.TelroNex.Evaluator;
using CYDETOR.Application;
using System.Globalization;
using CYDETOR.Parser;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
    public abstract partial class InvoicingDocument : IImportExport, IDisposable
    {
        /// <summary>
        /// With allowDefault true, each tax type is chosen again from its sources. With it false,
        /// only the code already on the row is passed through GSTHelper.GetChangeDefaultTaxType for
        /// the document date. Nothing happens when the command does not use tax types or
        /// IsAllowRunTaxType is false. In the allowDefault branch only "N" rows and their "P"
        /// package sub-rows change; the other branch also remaps "D" and "V" rows.
        /// </summary>
        protected void UpdateAllDetailTaxType(bool allowDefault)
        {
            if (!this.myCommonCommand.UseTaxType)
                return;

            if (!this.IsAllowRunTaxType)
                return;

            // Grid refresh, undo recording and net-total calculation stay off while many cells
            // change, and the finally block turns them back on in reverse order, even after the
            // early return or an exception.
            this.SuspendGridUpdateAndUndo(true);
            this.DisableCalcNetTotal();
            
            try
            {
                if (allowDefault)
                {
                    // Created once per call and used only when neither an exemption nor an account
                    // tax type applies.
                    TaxType taxTypeBO = TaxType.Create(this.myDBSetting);
                    mydtMaster.Columns.Contains("DebtorCode");
                    string taxType;
                    foreach (DataRow row in this.GetValidDetailRows())
                    {
                        // Whether the row counts as a supply or a purchase decides which default
                        // tax type is taken, how GSTHelper remaps it and which item row is read.
                        TaxSupplyPurchase customturp = GetTaxSupplyPurchase(row);
                        bool iscustomtax = (customturp == TaxSupplyPurchase.Supply);
                        if (row["DtlType"].ToString() == "N")
                        {
                            // A row without PackageDocKey is handled itself; a package row is not
                            // changed, but its valid sub-rows are handled in the else branch.
                            if (row["PackageDocKey"] == DBNull.Value)
                            {
                                string debtorCode = string.Empty;
                                // The party code comes from DebtorCode, else CreditorCode, else
                                // stays empty, so the same code serves documents with either kind
                                // of master.
                                if (this.myRow.Table.Columns.Contains("DebtorCode"))
                                    debtorCode = this.myRow["DebtorCode"].ToString();
                                else if (this.myRow.Table.Columns.Contains("CreditorCode"))
                                    debtorCode = this.myRow["CreditorCode"].ToString();

                                // An exemption for this party and item comes first: its exemption
                                // number is copied and its tax type, remapped for the document
                                // date, replaces the row's tax type.
                                DataRow drExemption = InvoicingHelper.GetTaxExemption(myDBSetting, debtorCode, row["ItemCode"].ToString());
                                if (drExemption != null)
                                {
                                    if (row.Table.Columns.Contains("SalesExemptionNo"))
                                        row["SalesExemptionNo"] = drExemption["SalesExemptionNo"];

                                     // An empty remap result is stored as DBNull rather than as an
                                     // empty string.
                                     taxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, drExemption["TaxType"].ToString(), customturp);
                                     if (taxType.Length > 0)
                                         row["TaxType"] = taxType;
                                     else
                                         row["TaxType"] = DBNull.Value;
                                }
                                else
                                {
                                    // With no exemption, any exemption number left from an earlier
                                    // run is cleared.
                                    if (row.Table.Columns.Contains("SalesExemptionNo"))
                                        row["SalesExemptionNo"] = DBNull.Value;

                                    // Second in order is the tax type held for the master account,
                                    // when it has a value.
                                    if (this.myMasterAccountTaxType.HasValue)
                                    {
                                        taxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, (string)this.myMasterAccountTaxType, customturp);
                                        if (taxType.Length > 0)
                                            row["TaxType"] = taxType;
                                        else
                                            row["TaxType"] = DBNull.Value;
                                    }
                                    else
                                    {
                                        // Last comes the item's own tax type. The remapped default
                                        // computed here is used only when the item row is missing
                                        // or has no TaxType.
                                        taxType = taxTypeBO.GetDefaultTaxType(customturp);
                                        taxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, taxType, customturp);

                                        DataRow drItem = InvoicingHelper.GetItemRow(myDBSetting, row["ItemCode"].ToString(), iscustomtax);
                                        if (drItem == null || drItem["TaxType"] == DBNull.Value)
                                        {
                                            if (taxType.Length > 0)
                                            {
                                                // The cell is written only when it differs. A DBNull
                                                // cell never equals the string, so an empty cell is
                                                // always filled.
                                                if (!row["TaxType"].Equals(taxType))
                                                    row["TaxType"] = taxType;
                                            }
                                            else
                                                row["TaxType"] = DBNull.Value;
                                        }
                                        else
                                        {
                                            string itemTaxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, drItem["TaxType"].ToString(), customturp);

                                            if (itemTaxType.Length > 0)
                                            {
                                                if (!row["TaxType"].Equals(itemTaxType))
                                                    row["TaxType"] = itemTaxType;
                                            }
                                            else
                                                row["TaxType"] = DBNull.Value;
                                        }
                                    }
                                }
                                // Commits the edits on this row, whichever source gave its tax
                                // type.
                                row.EndEdit();
                            }
                            else if (row["PackageDocKey"] != DBNull.Value)
                            {
                                // Sub-rows are found by the parent's DtlKey. Only those with
                                // DtlType "P" are changed, following the same order of sources
                                // with each sub-row's own supply or purchase kind.
                                DataRow[] pkDtlRows = this.GetValidPackageDetailRows(Convert.ToInt64(row["DtlKey"]));
                                foreach (DataRow prow in pkDtlRows)
                                {
                                    TaxSupplyPurchase pcustomturp = GetTaxSupplyPurchase(prow);
                                    bool pcustomtax = (pcustomturp == TaxSupplyPurchase.Supply);
                                    if (prow["DtlType"].ToString() == "P")
                                    {
                                        string debtorCode = string.Empty;
                                        if (this.myRow.Table.Columns.Contains("DebtorCode"))
                                            debtorCode = this.myRow["DebtorCode"].ToString();
                                        else if (this.myRow.Table.Columns.Contains("CreditorCode"))
                                            debtorCode = this.myRow["CreditorCode"].ToString();
                                        DataRow drExemption = InvoicingHelper.GetTaxExemption(myDBSetting, debtorCode, prow["ItemCode"].ToString());
                                        if (drExemption != null)
                                        {
                                            if (prow.Table.Columns.Contains("SalesExemptionNo"))
                                                prow["SalesExemptionNo"] = drExemption["SalesExemptionNo"];

                                            taxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, drExemption["TaxType"].ToString(), pcustomturp);
                                            if (taxType.Length > 0)
                                                prow["TaxType"] = taxType;
                                            else
                                                prow["TaxType"] = DBNull.Value;
                                        }
                                        else
                                        {
                                            if (prow.Table.Columns.Contains("SalesExemptionNo"))
                                                prow["SalesExemptionNo"] = DBNull.Value;

                                            if (this.myMasterAccountTaxType.HasValue)
                                            {
                                                taxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, (string)this.myMasterAccountTaxType, pcustomturp);
                                                if (taxType.Length > 0)
                                                    prow["TaxType"] = taxType;
                                                else
                                                    prow["TaxType"] = DBNull.Value;
                                            }
                                            else
                                            {
                                                taxType = taxTypeBO.GetDefaultTaxType(pcustomturp);
                                                taxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, taxType, pcustomturp);

                                                DataRow drItem = InvoicingHelper.GetItemRow(myDBSetting, prow["ItemCode"].ToString(), pcustomtax);
                                                if (drItem == null || drItem["TaxType"] == DBNull.Value)
                                                {
                                                    if (taxType.Length > 0)
                                                    {
                                                        if (!prow["TaxType"].Equals(taxType))
                                                            prow["TaxType"] = taxType;
                                                    }
                                                    else
                                                        prow["TaxType"] = DBNull.Value;
                                                }
                                                else
                                                {
                                                    string itemTaxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, drItem["TaxType"].ToString(), pcustomturp);
                                                    if (itemTaxType.Length > 0)
                                                    {
                                                        if (!prow["TaxType"].Equals(itemTaxType))
                                                            prow["TaxType"] = itemTaxType;
                                                    }
                                                    else
                                                        prow["TaxType"] = DBNull.Value;
                                                }
                                            }
                                        }
                                        prow.EndEdit();
                                    }
                                }
                            }
                        }
                    }
                    // Returns from inside the try block, so the finally block still restores the
                    // suspended updates.
                    return;
                }
                else
                {
                    // Existing codes are kept and only remapped for the document date, for example
                    // when the date moves to a period whose tax codes differ.
                    foreach (DataRow row in this.GetValidDetailRows())
                    {
                        TaxSupplyPurchase customturp = GetTaxSupplyPurchase(row);
                        if (row["DtlType"].ToString() == "N")
                        {
                            if (row["PackageDocKey"] == DBNull.Value)
                            {
                                // A DBNull tax type becomes an empty string here before it is
                                // remapped.
                                string taxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, row["TaxType"].ToString(), customturp);

                                if (taxType.Length > 0)
                                {
                                    // EndEdit is called only when the value actually changes, so
                                    // unchanged rows are not touched.
                                    if (!taxType.Equals(row["TaxType"].ToString()))
                                    {
                                        row["TaxType"] = taxType;
                                        row.EndEdit();
                                    }
                                }
                                else
                                {
                                    row["TaxType"] = DBNull.Value;
                                    row.EndEdit();
                                }
                            }
                            else if (row["PackageDocKey"] != DBNull.Value)
                            {
                                DataRow[] pkDtlRows = GetValidPackageDetailRows(Convert.ToInt64(row["DtlKey"]));
                                foreach (DataRow prow in pkDtlRows)
                                {
                                    TaxSupplyPurchase pcustomturp = GetTaxSupplyPurchase(prow);
                                    if (prow["DtlType"].ToString() == "P")
                                    {
                                        string taxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, prow["TaxType"].ToString(), pcustomturp);

                                        if (taxType.Length > 0)
                                        {
                                            if (!taxType.Equals(prow["TaxType"].ToString()))
                                            {
                                                prow["TaxType"] = taxType;
                                                prow.EndEdit();
                                            }
                                        }
                                        else
                                        {
                                            prow["TaxType"] = DBNull.Value;
                                            prow.EndEdit();
                                        }
                                    }
                                }
                            }
                        }
                        else if (row["DtlType"].ToString() == "D" || row["DtlType"].ToString() == "V")
                        {
                            // Rows of type "D" or "V" are remapped in the same way but have no
                            // package sub-rows.
                            string taxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, row["TaxType"].ToString(), customturp);

                            if (taxType.Length > 0)
                            {
                                if (!taxType.Equals(row["TaxType"].ToString()))
                                {
                                    row["TaxType"] = taxType;
                                    row.EndEdit();
                                }
                            }
                            else
                            {
                                row["TaxType"] = DBNull.Value;
                                row.EndEdit();
                            }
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

        /// <summary>
        /// Recomputes one footer amount from its configured formula. Nothing happens when the
        /// footer is disabled, when its parameter column is DBNull, or when the formula is empty.
        /// If Evaluate returns false the amount column keeps its old value.
        /// </summary>
        private void CalculateFooter(int footerIndex)
        {
            FooterRecord fRecord = myCommonCommand.GetFooterRecord(footerIndex);

            if (!fRecord.Enable)
                return;

            DataRow row = MasterRow;
            // Invariant culture keeps the index as plain digits, so footerIndex 2 always names
            // "Footer2Param" and "Footer2Amt".
            string strIndex = footerIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
            string paramColumn = string.Format("Footer{0}Param", strIndex);

            if ((row[paramColumn] != DBNull.Value) && (fRecord.Formula.Length > 0))
            {
                decimal dValue;
                // The evaluator gets dValue by ref, starting at 0.
                dValue = 0;

                if (myFooterEvaluator.Evaluate(fRecord.Formula, ref dValue))
                {
                    // The result is rounded to currency before it is stored, like the detail
                    // amounts.
                    dValue = myDecimalSetting.RoundCurrency(dValue);
                    string footerColumn = string.Format("Footer{0}Amt", strIndex);
                    row[footerColumn] = dValue;
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Only "N" and "P" rows get a smallest unit price. It is SubTotal shared over the free and
        /// charged smallest-unit quantities. For example, SubTotal 100 with SmallestQty 8 and
        /// FOCQty 2 gives RoundPrice(10).
        /// </summary>
        private void CalcSmallestUnitPrice(DataRow row)
        {
            if (row["DtlType"].ToString() == "N" || row["DtlType"].ToString() == "P")
            {
                decimal focQty = 0;
                // FOCQty is optional. Without that column the free quantity counts as 0.
                if (row.Table.Columns.Contains("FOCQty"))
                    focQty = Convert.ToDecimal(row["FOCQty"]);
                decimal smallestQty = Convert.ToDecimal(row["SmallestQty"]);
                // When the quantities add up to zero, UnitPrice is copied instead, which avoids a
                // division by zero.
                if (focQty + smallestQty != 0)
                {
                    decimal subTotal = Convert.ToDecimal(row["SubTotal"]);
                    row["SmallestUnitPrice"] = RoundPrice(subTotal / (focQty + smallestQty));
                }
                else
                    row["SmallestUnitPrice"] = row["UnitPrice"];
                row.EndEdit();
            }
        }

        /// <summary>
        /// Works backwards from SubTotal to UnitPrice for "N" and "P" rows. The discount is
        /// reversed out of SubTotal to give a currency-rounded gross, UnitPrice is gross divided by
        /// Qty, and DiscountAmt is gross minus SubTotal. If the reversal gave gross 110 for
        /// SubTotal 99 and Qty 4, UnitPrice would be RoundPrice(27.5) and DiscountAmt 11.
        /// </summary>
        private void CalcUnitPrice(DataRow row)
        {
            // Leaves at once if a subtotal or unit-price calculation is already running, because
            // writing UnitPrice or SubTotal here could otherwise start the other calculation
            // again.
            if (myInCalcSubTotalAndUnitPrice)
                return;
            myInCalcSubTotalAndUnitPrice = true;
            try
            {
                if (row["DtlType"].ToString() == "N" || row["DtlType"].ToString() == "P")
                {
                    // When Qty, SubTotal and Discount are all DBNull, the unit price is cleared
                    // rather than computed.
                    if (row["Qty"] == DBNull.Value && row["SubTotal"] == DBNull.Value && row["Discount"] == DBNull.Value)
                    {
                        row["UnitPrice"] = DBNull.Value;
                        row.EndEdit();
                        return;
                    }
                    decimal qty = Convert.ToDecimal(row["Qty"]);
                    // When Qty is zero, UnitPrice and DiscountAmt keep their old values, because
                    // no price per unit can be derived.
                    if (qty != 0)
                    {
                        decimal subTotal = Convert.ToDecimal(row["SubTotal"]);
                        string discount = row["Discount"].ToString();

                        decimal gross = myDecimalSetting.RoundCurrency(MarkupDiscountParser.ReverseCalcDiscount(subTotal, discount));
                        row["UnitPrice"] = RoundPrice(gross / qty);
                        row["DiscountAmt"] = (gross - subTotal);
                    }
                    row.EndEdit();
                }
            }
            finally
            {
                // The flag is reset on every exit, including the early return and exceptions, so
                // later calculations are not blocked.
                myInCalcSubTotalAndUnitPrice = false;
            }
        }

        /// <summary>
        /// Works out SubTotal and DiscountAmt from Qty, UnitPrice and Discount. It does nothing
        /// when RunCalcSubTotalEvent reports that it handled the row, or when IsCalculatedDetailRow
        /// marks the row. It shares the re-entry flag with CalcUnitPrice.
        /// </summary>
        private void CalcSubTotal(DataRow row)
        {
            if (myInCalcSubTotalAndUnitPrice)
                return;
            myInCalcSubTotalAndUnitPrice = true;
            try
            {
                if (RunCalcSubTotalEvent(row))
                    return;

                if (IsCalculatedDetailRow(row))
                    return;

                // Clearing to DBNull happens only when the SetSubTotalToNullWhenAllNull setting is
                // on. Otherwise all-empty inputs go through the normal calculation below.
                if (SetSubTotalToNullWhenAllNull && row["Qty"] == DBNull.Value && row["UnitPrice"] == DBNull.Value && row["Discount"] == DBNull.Value)
                {
                    row["SubTotal"] = DBNull.Value;
                    row["DiscountAmt"] = DBNull.Value;
                    row.EndEdit();
                    return;
                }

                decimal qty = Convert.ToDecimal(row["Qty"]);
                decimal unitPrice = Convert.ToDecimal(row["UnitPrice"]);
                decimal gross = qty * unitPrice;
                string discount = row["Discount"].ToString();
                // The CalcDiscountOnUnitPrice master flag chooses where the discount applies. By
                // default it applies to the whole line gross, rounded once to currency.
                if (!Convert.TextToBoolean(MasterRow["CalcDiscountOnUnitPrice"]))
                {
                    decimal subTotal = myDecimalSetting.RoundCurrency(MarkupDiscountParser.CalcDiscount(gross, discount));
                    row["SubTotal"] = subTotal;
                    row["DiscountAmt"] = myDecimalSetting.RoundCurrency(gross) - subTotal;
                }
                else
                {
                    // In the other mode the discounted unit price is rounded as a price first and
                    // then multiplied by Qty. The two modes can therefore differ by rounding on
                    // the same inputs.
                    decimal newUnitPrice = RoundPrice(MarkupDiscountParser.CalcDiscount(unitPrice, discount));
                    decimal subTotal = myDecimalSetting.RoundCurrency(qty * newUnitPrice);

                    row["SubTotal"] = subTotal;
                    // Both modes compute DiscountAmt as the currency-rounded gross minus SubTotal,
                    // so SubTotal plus DiscountAmt equals the rounded gross.
                    row["DiscountAmt"] = myDecimalSetting.RoundCurrency(gross) - subTotal;

                }

                row.EndEdit();
            }
            finally
            {
                myInCalcSubTotalAndUnitPrice = false;
            }
        }

        /// <summary>
        /// Splits a series of amounts into rounded pieces whose sum equals the rounded running
        /// total, so rounding errors do not build up. The caller keeps accValue and prevValue
        /// between calls. If RoundCurrency rounds to two places, inputs 0.333, 0.333 and 0.334
        /// return 0.33, 0.34 and 0.33, which add up to 1.00.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue = accValue + value;
            decimal roundedValue = myDecimalSetting.RoundCurrency(accValue);
            decimal actualValue = roundedValue - prevValue;
            prevValue = roundedValue;
            return actualValue;
        }
    }
}
