/*
 * Splits invoice money amounts across detail rows and across the component rows of packaged items,
 * and sums component values back into their parent detail row. AssignExtraDiscountAmount spreads
 * negative amounts from rows of type "V" and "D" and from negative footer amounts over the
 * positive rows. Each parent detail row's share is then split again across its package detail
 * rows. The CalcItemPackageMaster methods go the other way and total a parent's package rows into
 * the parent. The UpdatePackageDetail methods split a parent's discount, subtotal, ex-tax and
 * local amounts across its components, with the last row taking the remainder. New normal detail
 * rows are also created here with their default values.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CYDETOR.AccountingDB;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Common.Data;
using CYDETOR.TelroNex.CommonReport;
using CYDETOR.TelroNex.ConcurrentMaster;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.DN;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing.Basic;
using CYDETOR.TelroNex.Invoicing.Item;
using CYDETOR.TelroNex.Invoicing.Normal;
using CYDETOR.TelroNex.Invoicing.Package;
using CYDETOR.TelroNex.Invoicing.TaxListing;
using CYDETOR.TelroNex.Parameter;
using CYDETOR.TelroNex.Parameter.Bank;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.TaxReport;
using CYDETOR.TelroNex.UOM;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
namespace CYDETOR.TelroNex.Invoicing
{
    public abstract partial class InvoicingDocument : IImportExport, IDisposable
    {
        /// <summary>
        /// Assigns the extra discount amount of all detail rows in the underlying DataTable.
        /// </summary>
        public void AssignExtraDiscountAmount()
        {
            #region Detail Rows
            // With no visible detail rows there is nothing to spread, and the footer and package
            // passes are skipped as well, so existing ExtraDiscountAmt values stay as they are.
            if (mydvDetail.Count == 0)
            {
                return;
            }
            // Only the row count matters here: if the table has no rows without an ItemCode, no
            // detail row can carry an extra discount, and the else branch below clears them all.
            DataRow[] drs = mydtDetail.Select("ItemCode IS NULL", "Seq");
            // Maps DtlKey to the total extra discount given so far to that row by "V" and "D"
            // rows. The footer pass below reads it to work on each row's amount net of that
            // discount and to add it to the footer share.
            Hashtable detailExtraDiscount = new Hashtable();
            if (drs.Length > 0)
            {
                // The walk below depends on document order: each "V" or "D" row looks back at the
                // rows above it, so the view must be in Seq order.
                mydvDetail.Sort = "Seq";
                // Running state for the current section: subTotalAmt is the net subtotal of item
                // rows seen since the last reset, indentBegin is the first view index a "V" row
                // may look back to, and extraDiscountBase is the amount being spread.
                decimal subTotalAmt = 0;
                int indentBegin = 0;
                decimal extraDiscountBase = 0;
                for (int detailIndex = 0; detailIndex < mydvDetail.Count; detailIndex++)
                {
                    DataRow dr = mydvDetail[detailIndex].Row;
                    string type = dr["DtlType"].ToString();
                    int indent = CYDETOR.Data.Convert.ToInt32(dr["Indent"]);
                    decimal SubTotal = CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]);

                    // A row is cleared only the first time it is met. Rows already in the map got
                    // their value from an earlier allocation, which must not be wiped.
                    if (!detailExtraDiscount.ContainsKey(dr["DtlKey"]))
                    {
                        dr["ExtraDiscountAmt"] = DBNull.Value;
                    }

                    #region Item Row
                    // Item rows, and type "N" rows, with a non-negative subtotal only feed the
                    // section subtotal and are never themselves a source of discount.
                    if (dr["ItemCode"] != DBNull.Value || dr["DtlType"].ToString() == "N")
                    {
                        if (SubTotal >= 0)
                        {
                            // A row that already got extra discount counts only its net amount.
                            // For example, SubTotal 100 with 10 already allocated adds 90.
                            if (!detailExtraDiscount.ContainsKey(dr["DtlKey"]))
                            {
                                subTotalAmt += SubTotal;
                            }
                            else if (detailExtraDiscount.ContainsKey(dr["DtlKey"]))
                            {
                                subTotalAmt += SubTotal - CYDETOR.Data.Convert.ToDecimal(detailExtraDiscount[dr["DtlKey"]]);
                            }
                            continue;
                        }
                    }
                    #endregion

                    #region Miscellaneous Row (Discount, Tax, Surcharge)
                    // A non-"S" row with no positive subtotal or no positive quantity is treated
                    // as a source of discount, and its type then picks how the amount is spread.
                    if (type != "S" && (SubTotal <= 0 || CYDETOR.Data.Convert.ToDecimal(dr["Qty"]) <= 0))
                    {
                        decimal nBaseAccumulated = 0;
                        decimal nOldAccumulated = 0;
                        decimal nExtraDiscount = 0;

                        if (type == "V")
                        {
                            // The row's SubTotal is negative, so the amount to spread is its
                            // magnitude. For example, SubTotal -30 gives a base of 30.
                            extraDiscountBase = -SubTotal;
                            // Walks back only as far as indentBegin, so a "V" row shares its
                            // amount among the rows of its own section, from the nearest row
                            // upward.
                            for (int subDetailIndex = detailIndex - 1; subDetailIndex >= indentBegin; subDetailIndex--)
                            {
                                DataRow drSub = mydvDetail[subDetailIndex].Row;
                                // Among rows without an ItemCode, an "S" row ends the walk, rows
                                // with a positive subtotal take a share, and all others are
                                // skipped.
                                if (drSub["ItemCode"] == DBNull.Value)
                                {
                                    if (drSub["DtlType"].ToString() == "S")
                                    {
                                        break;
                                    }
                                    else if (CYDETOR.Data.Convert.ToDecimal(drSub["SubTotal"]) > 0)
                                    {
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    // Rows with an ItemCode take a share unless their quantity is
                                    // negative.
                                    if (CYDETOR.Data.Convert.ToDecimal(drSub["Qty"])>=0)
                                    {
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                decimal subTotal = CYDETOR.Data.Convert.ToDecimal(drSub["SubTotal"]);
                                // Each row's share is its subtotal as a fraction of the section
                                // subtotal. If the section subtotal is not positive, every
                                // eligible row gets the whole base.
                                if (subTotalAmt > 0)
                                {
                                    nExtraDiscount = subTotal / subTotalAmt * extraDiscountBase;
                                }
                                else
                                {
                                    nExtraDiscount = extraDiscountBase;
                                }
                                // Rounding is done on the running total rather than per row, so
                                // the rounded shares add up to the base. For example, with a base
                                // of 10 over three rows of 100 each and rounding to two places,
                                // the shares are 3.33, 3.34 and 3.33.
                                nBaseAccumulated += nExtraDiscount;
                                nExtraDiscount = myDecimalSetting.RoundCurrency(nBaseAccumulated - nOldAccumulated);
                                nOldAccumulated = myDecimalSetting.RoundCurrency(nBaseAccumulated);
                                // A row reached by more than one "V" or "D" row collects the sum
                                // of all its shares, both in the map and in its ExtraDiscountAmt
                                // column.
                                if (!detailExtraDiscount.ContainsKey(drSub["DtlKey"]))
                                {
                                    detailExtraDiscount.Add(drSub["DtlKey"],
                                        myDecimalSetting.RoundCurrency(nExtraDiscount));
                                    drSub["ExtraDiscountAmt"] = myDecimalSetting.RoundCurrency(nExtraDiscount);
                                }
                                else
                                {
                                    decimal amt = CYDETOR.Data.Convert.ToDecimal(detailExtraDiscount[drSub["DtlKey"]]);
                                    detailExtraDiscount[drSub["DtlKey"]] = myDecimalSetting.RoundCurrency(amt+nExtraDiscount);
                                    drSub["ExtraDiscountAmt"] = myDecimalSetting.RoundCurrency(amt + nExtraDiscount);
                                }
                            }
                        }
                        else if (type == "D")
                        {
                            // CalcByPercent holds a percentage, so 5 becomes a rate of 0.05.
                            decimal rate = CYDETOR.Data.Convert.ToDecimal(dr["CalcByPercent"]) / 100;
                            // Unlike "V", a "D" row may look back to the top of the document. Only
                            // an "S" row above it stops the walk.
                            for (int subDetailIndex = detailIndex - 1; subDetailIndex >= 0; subDetailIndex--)
                            {
                                DataRow drSub = mydvDetail[subDetailIndex].Row;
                                if (drSub["ItemCode"] == DBNull.Value)
                                {
                                    if (drSub["DtlType"].ToString() == "S")
                                    {
                                        break;
                                    }
                                    else if (CYDETOR.Data.Convert.ToDecimal(drSub["SubTotal"]) > 0)
                                    {
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    if (CYDETOR.Data.Convert.ToDecimal(drSub["Qty"])>=0)
                                    {
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                // Only rows indented at least as deep as the "D" row are
                                // discounted, so a row cannot reach rows at a shallower indent.
                                if (indent <= CYDETOR.Data.Convert.ToInt32(drSub["Indent"]))
                                {
                                    decimal SubTot = CYDETOR.Data.Convert.ToDecimal(drSub["SubTotal"]);
                                    if (!detailExtraDiscount.ContainsKey(drSub["DtlKey"]))
                                    {
                                        nExtraDiscount = SubTot * rate;
                                    }
                                    else
                                    {
                                        // The percentage applies to what is left after earlier
                                        // extra discount. For example, SubTotal 200 with 20
                                        // already given and 10% gives 18.
                                        nExtraDiscount = (SubTot - CYDETOR.Data.Convert.ToDecimal(detailExtraDiscount[drSub["DtlKey"]])) * rate;
                                    }
                                    // Zero shares leave the running totals alone, so they do not
                                    // move the rounding carry.
                                    if (nExtraDiscount != 0)
                                    {
                                        nBaseAccumulated += nExtraDiscount;
                                        nExtraDiscount = myDecimalSetting.RoundCurrency(nBaseAccumulated - nOldAccumulated);
                                        nOldAccumulated = myDecimalSetting.RoundCurrency(nBaseAccumulated);
                                    }
                                    if (!detailExtraDiscount.ContainsKey(drSub["DtlKey"]))
                                    {
                                        detailExtraDiscount.Add(drSub["DtlKey"],
                                            myDecimalSetting.RoundCurrency(nExtraDiscount));
                                        drSub["ExtraDiscountAmt"] = myDecimalSetting.RoundCurrency(nExtraDiscount);
                                    }
                                    else
                                    {
                                        decimal amt = CYDETOR.Data.Convert.ToDecimal(detailExtraDiscount[drSub["DtlKey"]]);
                                        detailExtraDiscount[drSub["DtlKey"]] = myDecimalSetting.RoundCurrency(amt+nExtraDiscount);
                                        drSub["ExtraDiscountAmt"] = myDecimalSetting.RoundCurrency(amt + nExtraDiscount);
                                    }
                                }
                            }
                        }
                        // Extend indent to start end
                        if (detailIndex != mydvDetail.Count - 1
                            && mydvDetail[detailIndex + 1].Row["DtlType"].ToString() == "N")
                        {
                            // When the next row is of type "N", a new section starts there. Later
                            // "V" rows then stop their look-back at that row and spread over a
                            // fresh subtotal.
                            indentBegin = detailIndex + 1;
                            subTotalAmt = 0;
                            extraDiscountBase = 0;
                        }
                    }
                    #endregion
                }
            }
            else
            {
                // No row lacks an ItemCode, so every row's extra discount is cleared before the
                // footer pass runs.
                for (int detailIndex = 0; detailIndex < mydvDetail.Count; detailIndex++)
                {
                    mydvDetail[detailIndex]["ExtraDiscountAmt"] = DBNull.Value;
                }
            }
            #endregion

            #region Footer
            // Footer allocation runs only when the master table has all three footer amount
            // columns.
            if (MasterRow.Table.Columns.Contains("Footer1Amt")
                && MasterRow.Table.Columns.Contains("Footer2Amt")
                && MasterRow.Table.Columns.Contains("Footer3Amt"))
            {
                // Shared by all three footers, so a row's footer shares add up across footers. The
                // rounding accumulators, by contrast, start at zero for each footer.
                Hashtable footerExtraDiscount = new Hashtable();
                decimal footerExtraDiscountBase = 0;
                for (int footerIndex = 1; footerIndex <= 3; footerIndex++)
                {
                    FooterRecord footerRecord = myCommonCommand.GetFooterRecord(footerIndex);
                    // A footer takes part only when it is enabled, marked to count in extra
                    // discount, and posted to the GL.
                    if (footerRecord.Enable && footerRecord.AddToCalculateExtraDiscountAmount
                        && footerRecord.PostToGL)
                    {
                        string sIndex = footerIndex.ToString(CultureInfo.InvariantCulture);
                        string footerAmtColumn = string.Format("Footer{0}Amt", sIndex);
                        string footerParamColumn = string.Format("Footer{0}Param", footerIndex);
                        decimal footerAmt = CYDETOR.Data.Convert.ToDecimal(MasterRow[footerAmtColumn]);
                        // Only negative footer amounts are spread. The base is their magnitude, so
                        // -50 gives 50.
                        if (footerAmt < 0)
                        {
                            footerExtraDiscountBase = -footerAmt;
                            decimal nfBaseAccumulated = 0;
                            decimal nfOldAccumulated = 0;
                            decimal nfExtraDiscount = 0;
                            // Percent footers apply their FooterNParam rate to each row. Other
                            // footers split the base in proportion to the master Total.
                            if (footerRecord.ParamFromPercent)
                            {
                                decimal rate = CYDETOR.Data.Convert.ToDecimal(MasterRow[footerParamColumn]) / 100;
                                for (int detailIndex = 0;
                                    detailIndex < mydvDetail.Count; detailIndex++)
                                {
                                    DataRow dr = mydvDetail[detailIndex].Row;
                                    // Rows without an ItemCode and with a negative subtotal, such
                                    // as the discount rows themselves, and all "S" rows get no
                                    // footer share.
                                    if (dr["ItemCode"] == DBNull.Value
                                        && CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]) < 0)
                                    {
                                        continue;
                                    }
                                    if (dr["DtlType"].ToString() == "S")
                                    {
                                        continue;
                                    }
                                    // The rate applies to the row's subtotal net of any "V"/"D"
                                    // extra discount. For example, SubTotal 100 with 10 already
                                    // given and a 5% footer gives 4.50.
                                    if (!detailExtraDiscount.ContainsKey(dr["DtlKey"]))
                                    {
                                        nfExtraDiscount = CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]) * rate;
                                    }
                                    else
                                    {
                                        nfExtraDiscount = (CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]) - CYDETOR.Data.Convert.ToDecimal(detailExtraDiscount[dr["DtlKey"]])) * rate;
                                    }
                                    nfBaseAccumulated += nfExtraDiscount;
                                    nfExtraDiscount =
                                        myDecimalSetting.RoundCurrency(nfBaseAccumulated - nfOldAccumulated);
                                    nfOldAccumulated =
                                        myDecimalSetting.RoundCurrency(nfBaseAccumulated);
                                    // ExtraDiscountAmt becomes the row's total footer share so far
                                    // plus any "V"/"D" share from the map, so the detail pass's
                                    // value is kept and added to.
                                    if (!footerExtraDiscount.ContainsKey(dr["DtlKey"]))
                                    {
                                        footerExtraDiscount.Add(dr["DtlKey"], nfExtraDiscount);
                                        if (!detailExtraDiscount.ContainsKey(dr["DtlKey"]))
                                        {
                                            dr["ExtraDiscountAmt"] = nfExtraDiscount;
                                        }
                                        else
                                        {
                                            dr["ExtraDiscountAmt"] = nfExtraDiscount
                                                + CYDETOR.Data.Convert.ToDecimal(detailExtraDiscount[dr["DtlKey"]]);
                                        }
                                    }
                                    else
                                    {
                                        decimal amt = CYDETOR.Data.Convert.ToDecimal(footerExtraDiscount[dr["DtlKey"]]);
                                        footerExtraDiscount[dr["DtlKey"]] = amt+nfExtraDiscount;
                                        if (!detailExtraDiscount.ContainsKey(dr["DtlKey"]))
                                        {
                                            dr["ExtraDiscountAmt"] = amt + nfExtraDiscount;
                                        }
                                        else
                                        {
                                            dr["ExtraDiscountAmt"] = amt + nfExtraDiscount
                                                + CYDETOR.Data.Convert.ToDecimal(detailExtraDiscount[dr["DtlKey"]]);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Proportional footer: each row's share is its net subtotal
                                // divided by the master Total, times the base. For example, 25
                                // over a Total of 100 with a base of 20 gives 5.
                                for (int detailIndex = 0;
                                    detailIndex < mydvDetail.Count; detailIndex++)
                                {
                                    DataRow dr = mydvDetail[detailIndex].Row;
                                    if (dr["ItemCode"] == DBNull.Value
                                        && CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]) < 0)
                                    {
                                        continue;
                                    }
                                    if (dr["DtlType"].ToString() == "S")
                                    {
                                        continue;
                                    }
                                    if (!detailExtraDiscount.ContainsKey(dr["DtlKey"]))
                                    {
                                        // A master Total of zero gives every row a zero share
                                        // instead of dividing by zero.
                                        nfExtraDiscount = CYDETOR.Data.Convert.ToDecimal(MasterRow["Total"]) == 0 ? 0 : CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"])/CYDETOR.Data.Convert.ToDecimal(MasterRow["Total"])*footerExtraDiscountBase;
                                    }
                                    else
                                    {
                                        nfExtraDiscount = CYDETOR.Data.Convert.ToDecimal(MasterRow["Total"]) == 0 ? 0 : (CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]) - CYDETOR.Data.Convert.ToDecimal(detailExtraDiscount[dr["DtlKey"]])) / CYDETOR.Data.Convert.ToDecimal(MasterRow["Total"]) * footerExtraDiscountBase;
                                    }
                                    nfBaseAccumulated += nfExtraDiscount;
                                    nfExtraDiscount =
                                        myDecimalSetting.RoundCurrency(nfBaseAccumulated - nfOldAccumulated);
                                    nfOldAccumulated =
                                        myDecimalSetting.RoundCurrency(nfBaseAccumulated);
                                    if (!footerExtraDiscount.ContainsKey(dr["DtlKey"]))
                                    {
                                        footerExtraDiscount.Add(dr["DtlKey"], nfExtraDiscount);
                                        if (!detailExtraDiscount.ContainsKey(dr["DtlKey"]))
                                        {
                                            dr["ExtraDiscountAmt"] = nfExtraDiscount;
                                        }
                                        else
                                        {
                                            dr["ExtraDiscountAmt"] = nfExtraDiscount
                                                + CYDETOR.Data.Convert.ToDecimal(detailExtraDiscount[dr["DtlKey"]]);
                                        }
                                    }
                                    else
                                    {
                                        decimal amt = CYDETOR.Data.Convert.ToDecimal(footerExtraDiscount[dr["DtlKey"]]);
                                        footerExtraDiscount[dr["DtlKey"]] = amt + nfExtraDiscount;
                                        if (!detailExtraDiscount.ContainsKey(dr["DtlKey"]))
                                        {
                                            dr["ExtraDiscountAmt"] = amt + nfExtraDiscount;
                                        }
                                        else
                                        {
                                            dr["ExtraDiscountAmt"] = amt + nfExtraDiscount
                                                + CYDETOR.Data.Convert.ToDecimal(detailExtraDiscount[dr["DtlKey"]]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            // Each detail row that is a package parent passes its final ExtraDiscountAmt down to
            // its package detail rows, in Seq order.
            foreach (DataRow dr in mydtDetail.Select("PackageDocKey IS NOT NULL", "Seq"))
            {
                DataRow[] drs2 = mydtPackageDetail.Select(string.Format("ParentDtlKey = {0}", dr["DtlKey"]),
                    "Seq");
                // Only a positive parent amount is split. A zero, negative or null amount clears
                // the components' ExtraDiscountAmt instead.
                if (CYDETOR.Data.Convert.ToDecimal(dr["ExtraDiscountAmt"]) > 0)
                {
                    Hashtable ExtraDiscountInCalcingDistribution = new Hashtable();
                    decimal nBaseAccumulated = 0;
                    decimal nOldAccumulated = 0;
                    decimal nExtraDiscount = 0;
                    decimal nExtraDiscountBase = CYDETOR.Data.Convert.ToDecimal(dr["ExtraDiscountAmt"]);
                    decimal subTotalBase = CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]);
                    foreach (DataRow drSub in drs2)
                    {
                        decimal subTotal = CYDETOR.Data.Convert.ToDecimal(drSub["SubTotal"]);
                        if (!ExtraDiscountInCalcingDistribution.ContainsKey(drSub["DtlKey"]))
                        {
                            // Each component gets its subtotal as a fraction of the parent
                            // SubTotal, times the parent's extra discount. For example, 60 of 100
                            // with a discount of 10 gives 6.
                            nExtraDiscount = subTotal / subTotalBase * nExtraDiscountBase;
                        }
                        else if (ExtraDiscountInCalcingDistribution.ContainsKey(drSub["DtlKey"]))
                        {
                            nExtraDiscount =
                                (subTotal - CYDETOR.Data.Convert.ToDecimal(
                                                ExtraDiscountInCalcingDistribution[drSub["DtlKey"]]))
                                / subTotalBase *
                                nExtraDiscountBase;
                        }
                        else
                        {
                            nExtraDiscount = nExtraDiscountBase;
                        }

                        nBaseAccumulated += nExtraDiscount;
                        // Same running-total rounding as above, so the component shares add up to
                        // the parent amount once it is rounded.
                        nExtraDiscount = myDecimalSetting.RoundCurrency(nBaseAccumulated - nOldAccumulated);
                        nOldAccumulated = myDecimalSetting.RoundCurrency(nBaseAccumulated);

                        if (!ExtraDiscountInCalcingDistribution.ContainsKey(drSub["DtlKey"]))
                        {
                            ExtraDiscountInCalcingDistribution.Add(drSub["DtlKey"],
                                myDecimalSetting.RoundCurrency(nExtraDiscount));
                            drSub["ExtraDiscountAmt"] = myDecimalSetting.RoundCurrency(nExtraDiscount);
                        }
                        else
                        {
                            decimal amt = CYDETOR.Data.Convert.ToDecimal(ExtraDiscountInCalcingDistribution[drSub["DtlKey"]]);
                            ExtraDiscountInCalcingDistribution[drSub["DtlKey"]] = myDecimalSetting.RoundCurrency(amt+nExtraDiscount);
                            drSub["ExtraDiscountAmt"] = myDecimalSetting.RoundCurrency(amt + nExtraDiscount);
                        }
                    }
                }
                else
                {
                    // Components of a parent with no positive extra discount are left with no
                    // value.
                    foreach (DataRow drSub in drs2)
                    {
                        drSub["ExtraDiscountAmt"] = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Recalculates the subtotal of ordinary rows through CalcSubTotal, in view order. "D", "V"
        /// and "S" rows are skipped, whatever their letter case.
        /// </summary>
        private void RecalculateSubTotal()
        {
            for (int detailIndex = 0; detailIndex < mydvDetail.Count; detailIndex++)
            {
                DataRow dr = mydvDetail[detailIndex].Row;
                string type = dr["DtlType"].ToString().ToUpper();
                if (type == "D" || type == "V" || type == "S")
                {
                    continue;
                }
                // "N" rows with a percentage in CalcByPercent are also skipped, so their subtotal
                // is left unchanged here.
                if (CYDETOR.Data.Convert.ToDecimal(dr["CalcByPercent"]) != 0 && type == "N")
                {
                    continue;
                }
                CalcSubTotal(dr);
            }
        }

        /// <summary>
        /// Does nothing here; a derived document can override it to write a bonus point total into
        /// the master row.
        /// </summary>
        protected virtual void SetTotalBonusPointToMasterRow()
        {
        }

        /// <summary>
        /// Sets a package parent's UnitPrice to the price of one package: the sum of SubQty ×
        /// UnitPrice over its valid package rows, rounded with RoundPrice.
        /// </summary>
        private void CalcItemPackageMasterUnitPrice(long dtlKey)
        {
            if (IsCalcItemPackageMasterUnitPriceDisabled())
            {
                return;
            }
            // Rows.Find searches on the table's primary key. When that key is not DtlKey, the row
            // is looked up with a DtlKey filter instead.
            DataRow parentRow = mydtDetail.Rows.Find(dtlKey);
            if (parentRow == null)
            {
                bool isDtlKeyPrimaryKey = mydtDetail.PrimaryKey.Length > 0
                    && mydtDetail.PrimaryKey[0] == mydtDetail.Columns["DtlKey"];
                if (!isDtlKeyPrimaryKey)
                {
                    DataRow[] rows = mydtDetail.Select("DtlKey=" + dtlKey);
                    if (rows.Length > 0)
                    {
                        parentRow = rows[0];
                    }
                }
            }
            if (parentRow == null)
            {
                return;
            }
            // The counter is raised for the length of the calculation and lowered in finally,
            // never below zero, even if the calculation throws.
            myDisableCalcItemPackageMasterUnitPriceCounter++;
            try
            {
                decimal unitPrice = 0;
                // For example, components of 2 × 5.00 and 1 × 3.50 give a package unit price of
                // 13.50.
                foreach (DataRow dr in GetValidPackageDetailRows(dtlKey))
                {
                    decimal subQty = CYDETOR.Data.Convert.ToDecimal(dr["SubQty"]);
                    decimal subUnitPrice = CYDETOR.Data.Convert.ToDecimal(dr["UnitPrice"]);
                    unitPrice += subQty * subUnitPrice;
                }
                parentRow["UnitPrice"] = RoundPrice(unitPrice);
            }
            finally
            {
                if (myDisableCalcItemPackageMasterUnitPriceCounter > 0)
                {
                    myDisableCalcItemPackageMasterUnitPriceCounter--;
                }
            }
        }

        /// <summary>
        /// Sets a parent row's column to the plain sum of the same column over its valid package
        /// rows. Unlike the unit price and taxable calculations, it finds the parent only through
        /// Rows.Find.
        /// </summary>
        private void CalcItemPackageMasterColumn(long dtlKey, string columnName)
        {
            DataRow parentRow = mydtDetail.Rows.Find(dtlKey);
            // Nothing is written when the parent is not found or its table lacks the column.
            if (parentRow == null || !parentRow.Table.Columns.Contains(columnName))
            {
                return;
            }
            decimal total = 0;
            foreach (DataRow dr in GetValidPackageDetailRows(dtlKey))
            {
                // Package rows whose table lacks the column add nothing to the sum.
                if (dr.Table.Columns.Contains(columnName))
                {
                    total += CYDETOR.Data.Convert.ToDecimal(dr[columnName]);
                }
            }
            parentRow[columnName] = total;
        }

        /// <summary>
        /// Summing wrapper over CalcItemPackageMasterColumn, as are the ForeignCharges, Duty,
        /// TaxAdjustment and LocalTaxAdjustment methods below.
        /// </summary>
        private void CalcItemPackageMasterLocalCharges(long dtlKey)
        {
            CalcItemPackageMasterColumn(dtlKey, "LocalCharges");
        }

        private void CalcItemPackageMasterForeignCharges(long dtlKey)
        {
            CalcItemPackageMasterColumn(dtlKey, "ForeignCharges");
        }

        private void CalcItemPackageMasterDuty(long dtlKey)
        {
            CalcItemPackageMasterColumn(dtlKey, "Duty");
        }

        private void CalcItemPackageMasterTaxAdjustment(long dtlKey)
        {
            CalcItemPackageMasterColumn(dtlKey, "TaxAdjustment");
        }

        private void CalcItemPackageMasterLocalTaxAdjustment(long dtlKey)
        {
            CalcItemPackageMasterColumn(dtlKey, "LocalTaxAdjustment");
        }

        /// <summary>
        /// Recomputes a package parent's taxable amounts and tax adjustments from its valid package
        /// rows. When the parent's TaxType is empty, it also computes tax per component, writes it
        /// to each component, and totals it into the parent.
        /// </summary>
        private void CalcItemPackageMasterTaxableAmt(long dtlKey)
        {
            if (IsCalcItemPackageMasterTaxableAmtDisabled())
            {
                return;
            }
            DataRow parentRow = mydtDetail.Rows.Find(dtlKey);
            if (parentRow == null)
            {
                bool isDtlKeyPrimaryKey = mydtDetail.PrimaryKey.Length > 0
                    && mydtDetail.PrimaryKey[0] == mydtDetail.Columns["DtlKey"];
                if (!isDtlKeyPrimaryKey)
                {
                    DataRow[] rows = mydtDetail.Select("DtlKey=" + dtlKey);
                    if (rows.Length > 0)
                    {
                        parentRow = rows[0];
                    }
                }
            }
            if (parentRow == null)
            {
                return;
            }
            // Guarded by its own counter in the same way as the unit price calculation, lowered in
            // finally and never below zero.
            myDisableCalcItemPackageMasterTaxableAmtCounter++;
            try
            {
                decimal taxableAmt = 0;
                decimal localTaxableAmt = 0;
                decimal taxCurrencyTaxableAmt = 0;
                decimal taxAdjustment = 0;
                decimal localTaxAdjustment = 0;
                decimal localTaxableAccumulated = 0;
                decimal localTaxableOldAccumulated = 0;
                decimal taxCurrencyTaxableAccumulated = 0;
                decimal taxCurrencyTaxableOldAccumulated = 0;
                decimal taxAccumulated = 0;
                decimal tax = 0;
                decimal taxOldAccumulated = 0;
                decimal localTax = 0;
                decimal localTaxAccumulated = 0;
                decimal localTaxOldAccumulated = 0;
                decimal taxCurrencyTax = 0;
                decimal taxCurrencyTaxAccumulated = 0;
                decimal taxCurrencyTaxOldAccumulated = 0;
                decimal localRate;
                // ToTaxCurrencyRate converts document amounts to the tax base currency, and
                // CurrencyRate converts them to local currency.
                decimal toTaxCurrencyRate = (decimal)ToTaxCurrencyRate;
                bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(MasterRow["InclusiveTax"]);
                string taxType = parentRow["TaxType"].ToString();
                // When the tax base currency is the local currency, local amounts are converted
                // with ToTaxCurrencyRate, so local and tax-currency figures come out equal.
                if (myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    localRate = (decimal)ToTaxCurrencyRate;
                }
                else
                {
                    localRate = (decimal)CurrencyRate;
                }
                foreach (DataRow dr in GetValidPackageDetailRows(dtlKey))
                {
                    decimal rowTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(dr["TaxAdjustment"]);
                    decimal rowLocalTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxAdjustment"]);
                    taxAdjustment += rowTaxAdjustment;
                    localTaxAdjustment += rowLocalTaxAdjustment;
                    // An empty parent TaxType means tax is computed here from each component's own
                    // TaxRate and TaxableAmt. Otherwise the component's stored taxable amounts are
                    // just summed.
                    if (taxType == string.Empty)
                    {
                        decimal taxRate = CYDETOR.Data.Convert.ToDecimal(dr["TaxRate"]);
                        decimal rowTaxableAmt = CYDETOR.Data.Convert.ToDecimal(dr["TaxableAmt"]);
                        TaxRecord taxRecord = myTaxType.CalcTaxAmount(taxRate, rowTaxableAmt, inclusiveTax);
                        // A component's taxable amount counts toward the parent only when it
                        // yields some tax, so components at a zero rate add nothing to TaxableAmt.
                        if (taxRecord.UnroundedTaxAmount != 0)
                        {
                            taxableAmt += taxRecord.UnroundedTaxableAmount;
                        }
                        decimal unroundedTax = taxRecord.UnroundedTaxAmount + rowTaxAdjustment;
                        // CalcRoundedValue gets running accumulators by reference, and they carry
                        // over from one component to the next. Each of the tax and taxable figures
                        // has its own pair.
                        decimal rowTax = CalcRoundedValue(ref taxAccumulated, ref taxOldAccumulated, unroundedTax);
                        tax += rowTax;
                        // The local adjustment is added to local tax only when the tax base
                        // currency is local and differs from the document currency. For example,
                        // at a rate of 4, a row tax of 1.50 gives 6.00 before the adjustment.
                        decimal rowLocalTax = CalcRoundedValue(ref localTaxAccumulated, ref localTaxOldAccumulated,
                            rowTax * localRate
                            + (myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode
                               && myCommonCommand.TaxBaseCurrencyCode != (string)CurrencyCode ? rowLocalTaxAdjustment : 0m));
                        localTax += rowLocalTax;
                        decimal rowTaxCurrencyTax;
                        // When the tax base currency is local, tax-currency tax is the same value
                        // as local tax. Otherwise it is converted with ToTaxCurrencyRate, plus the
                        // local adjustment when the tax base currency differs from the document
                        // currency.
                        if (myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                        {
                            rowTaxCurrencyTax = rowLocalTax;
                        }
                        else
                        {
                            rowTaxCurrencyTax = CalcRoundedValue(ref taxCurrencyTaxAccumulated, ref taxCurrencyTaxOldAccumulated,
                                rowTax * toTaxCurrencyRate
                                + (myCommonCommand.TaxBaseCurrencyCode != (string)CurrencyCode ? rowLocalTaxAdjustment : 0m));
                        }
                        taxCurrencyTax += rowTaxCurrencyTax;
                        dr["Tax"] = rowTax;
                        dr["LocalTax"] = rowLocalTax;
                        dr["TaxCurrencyTax"] = rowTaxCurrencyTax;
                        // The component's taxable amount is converted to local currency, and to
                        // tax currency, through its own rounding accumulators.
                        decimal rowLocalTaxableAmt = CalcRoundedValue(ref localTaxableAccumulated, ref localTaxableOldAccumulated,
                            rowTaxableAmt * localRate);
                        decimal rowTaxCurrencyTaxableAmt;
                        if (myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                        {
                            rowTaxCurrencyTaxableAmt = rowLocalTaxableAmt;
                        }
                        else
                        {
                            rowTaxCurrencyTaxableAmt = CalcRoundedValue(ref taxCurrencyTaxableAccumulated, ref taxCurrencyTaxableOldAccumulated,
                                rowTaxableAmt * toTaxCurrencyRate);
                        }
                        // With inclusive tax the converted taxable amounts contain the tax, so the
                        // component's tax is subtracted to leave the net taxable amount.
                        if (inclusiveTax)
                        {
                            localTaxableAmt += rowLocalTaxableAmt - rowLocalTax;
                            taxCurrencyTaxableAmt += rowTaxCurrencyTaxableAmt - rowTaxCurrencyTax;
                        }
                        else
                        {
                            localTaxableAmt += rowLocalTaxableAmt;
                            taxCurrencyTaxableAmt += rowTaxCurrencyTaxableAmt;
                        }
                    }
                    else
                    {
                        // Rows whose table lacks one of these columns simply add nothing to that
                        // total.
                        if (dr.Table.Columns.Contains("TaxableAmt"))
                        {
                            taxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["TaxableAmt"]);
                        }
                        if (dr.Table.Columns.Contains("LocalTaxableAmt"))
                        {
                            localTaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["LocalTaxableAmt"]);
                        }
                        if (dr.Table.Columns.Contains("TaxCurrencyTaxableAmt"))
                        {
                            taxCurrencyTaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["TaxCurrencyTaxableAmt"]);
                        }
                    }
                }
                // TaxAdjustment and the taxable totals are always written. Tax columns are written
                // only when tax was computed here.
                parentRow["TaxAdjustment"] = taxAdjustment;
                parentRow["LocalTaxAdjustment"] = localTaxAdjustment;
                parentRow["TaxableAmt"] = taxableAmt;
                parentRow["LocalTaxableAmt"] = localTaxableAmt;
                parentRow["TaxCurrencyTaxableAmt"] = taxCurrencyTaxableAmt;
                if (taxType == string.Empty)
                {
                    parentRow["Tax"] = tax;
                    parentRow["LocalTax"] = localTax;
                    parentRow["TaxCurrencyTax"] = taxCurrencyTax;
                }
            }
            finally
            {
                if (myDisableCalcItemPackageMasterTaxableAmtCounter > 0)
                {
                    myDisableCalcItemPackageMasterTaxableAmtCounter--;
                }
            }
        }

        /// <summary>
        /// Refreshes every value a package parent totals from its components. The two adjustment
        /// sums run last and are written even when the taxable amount calculation is disabled.
        /// </summary>
        private void CalcAllRelatedItemPackageMasterColumns(long dtlKey)
        {
            CalcItemPackageMasterUnitPrice(dtlKey);
            CalcItemPackageMasterForeignCharges(dtlKey);
            CalcItemPackageMasterLocalCharges(dtlKey);
            CalcItemPackageMasterDuty(dtlKey);
            CalcItemPackageMasterTaxableAmt(dtlKey);
            CalcItemPackageMasterTaxAdjustment(dtlKey);
            CalcItemPackageMasterLocalTaxAdjustment(dtlKey);
        }

        /// <summary>
        /// Splits the parent's DiscountAmt across all its package rows in Seq order, in proportion
        /// to each component's SubQty × UnitPrice.
        /// </summary>
        private void UpdatePackageDetailDiscountAmt(DataRow parentRow)
        {
            if (mydtPackageDetail.Rows.Count == 0)
            {
                return;
            }
            long dtlKey = CYDETOR.Data.Convert.ToInt64(parentRow["DtlKey"]);
            DataRow[] drs = mydtPackageDetail.Select("ParentDtlKey = " + dtlKey, "Seq");
            if (drs.Length == 0)
            {
                return;
            }
            decimal subTotal = CYDETOR.Data.Convert.ToDecimal(parentRow["Subtotal"]);
            decimal discountAmt = CYDETOR.Data.Convert.ToDecimal(parentRow["DiscountAmt"]);
            decimal qty = CYDETOR.Data.Convert.ToDecimal(parentRow["Qty"]);
            decimal discountPercent = 0;
            // Works out the discount as a percentage of the parent's gross amount, times the
            // parent Qty. For example, Qty 2 with components 1 × 30 and 2 × 10, a discount of 10
            // and a subtotal of 90 give (10 / 100) × 100 × 2 = 20.
            if (subTotal + discountAmt != 0)
            {
                discountPercent = discountAmt / (subTotal + discountAmt) * 100 * qty;
            }
            decimal assignedDiscountAmt = 0;
            for (int index = 0; index < drs.Length; index++)
            {
                if (discountPercent != 0)
                {
                    decimal amt = CYDETOR.Data.Convert.ToDecimal(drs[index]["SubQty"])
                        * CYDETOR.Data.Convert.ToDecimal(drs[index]["UnitPrice"]) * discountPercent / 100;
                    // Each row except the last gets its rounded share, and the last gets what is
                    // left, so the rows add up exactly to the parent discount. In the example, 1 ×
                    // 30 × 20% = 6.00, and the last row gets 10 − 6 = 4.00.
                    if (index < drs.Length - 1)
                    {
                        decimal roundedAmt = myDecimalSetting.RoundCurrency(amt);
                        drs[index]["DiscountAmt"] = roundedAmt;
                        assignedDiscountAmt += roundedAmt;
                    }
                    else
                    {
                        decimal remainingAmt = discountAmt - assignedDiscountAmt;
                        drs[index]["DiscountAmt"] = myDecimalSetting.RoundCurrency(remainingAmt);
                    }
                }
                else
                {
                    // With no discount, or a gross amount of zero, every component's discount is
                    // set to zero.
                    drs[index]["DiscountAmt"] = 0m;
                }
            }
        }

        /// <summary>
        /// Sets each package row's SubTotal and TaxableAmt from its own price and the DiscountAmt
        /// set by UpdatePackageDetailDiscountAmt, so that method must run first.
        /// </summary>
        private void UpdatePackageDetailTaxableAmtAndSubTotal(DataRow parentRow)
        {
            if (mydtPackageDetail.Rows.Count == 0)
            {
                return;
            }
            long dtlKey = CYDETOR.Data.Convert.ToInt64(parentRow["DtlKey"]);
            DataRow[] drs = mydtPackageDetail.Select(string.Format("ParentDtlKey = {0}", dtlKey), "Seq");
            if (drs.Length == 0)
            {
                return;
            }
            decimal remainingSubTotal = CYDETOR.Data.Convert.ToDecimal(parentRow["Subtotal"]);
            decimal qty = CYDETOR.Data.Convert.ToDecimal(parentRow["Qty"]);
            for (int index = 0; index < drs.Length; index++)
            {
                DataRow dr = drs[index];
                decimal subQty = CYDETOR.Data.Convert.ToDecimal(dr["SubQty"]);
                decimal unitPrice = CYDETOR.Data.Convert.ToDecimal(dr["UnitPrice"]);
                decimal amount = subQty * unitPrice;
                decimal discountAmt = CYDETOR.Data.Convert.ToDecimal(dr["DiscountAmt"]);
                // The component amount for the whole line is parent Qty × SubQty × UnitPrice,
                // rounded, less its discount. In the earlier example, round(2 × 30) − 6 = 54.
                decimal subTotal = myDecimalSetting.RoundCurrency(qty * amount) - discountAmt;
                // The last row takes what is left of the parent Subtotal, so the components add up
                // to it exactly. In the example, 90 − 54 = 36.
                if (index == drs.Length - 1)
                {
                    dr["SubTotal"] = remainingSubTotal;
                    dr["TaxableAmt"] = remainingSubTotal;
                }
                else
                {
                    dr["SubTotal"] = subTotal;
                    dr["TaxableAmt"] = subTotal;
                }
                remainingSubTotal -= subTotal;
            }
        }

        /// <summary>
        /// Splits the parent's SubtotalExTax and LocalSubtotalExTax across package rows in
        /// proportion to each row's SubTotal, so the component SubTotals must already be set.
        /// </summary>
        private void UpdatePackageDetailSubTotalExTax(DataRow parentRow)
        {
            if (mydtPackageDetail.Rows.Count == 0)
            {
                return;
            }
            long dtlKey = CYDETOR.Data.Convert.ToInt64(parentRow["DtlKey"]);
            DataRow[] drs = mydtPackageDetail.Select(string.Format("ParentDtlKey = {0}", dtlKey), "Seq");
            if (drs.Length == 0)
            {
                return;
            }
            decimal parentSubTotal = CYDETOR.Data.Convert.ToDecimal(parentRow["Subtotal"]);
            decimal remainingSubTotalExTax = CYDETOR.Data.Convert.ToDecimal(parentRow["SubtotalExTax"]);
            decimal subTotalExTax = remainingSubTotalExTax;
            decimal remainingLocalSubTotalExTax = CYDETOR.Data.Convert.ToDecimal(parentRow["LocalSubtotalExTax"]);
            decimal localSubTotalExTax = remainingLocalSubTotalExTax;
            for (int index = 0; index < drs.Length; index++)
            {
                DataRow dr = drs[index];
                decimal subTotal = CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]);
                // For example, a component SubTotal of 54 of a parent 90 with 81 ex-tax gives
                // 48.60, and the last row gets 81 − 48.60 = 32.40. A parent subtotal of zero gives
                // every row but the last a share of zero, and the last row gets the whole amount.
                decimal amt = parentSubTotal == 0 ? 0 : myDecimalSetting.RoundCurrency(subTotal / parentSubTotal * subTotalExTax);
                if (index == drs.Length - 1)
                {
                    dr["SubTotalExTax"] = remainingSubTotalExTax;
                }
                else
                {
                    dr["SubTotalExTax"] = amt;
                }
                remainingSubTotalExTax -= amt;
                decimal localAmt = parentSubTotal == 0 ? 0 : myDecimalSetting.RoundCurrency(subTotal / parentSubTotal * localSubTotalExTax);
                if (index == drs.Length - 1)
                {
                    dr["LocalSubTotalExTax"] = remainingLocalSubTotalExTax;
                }
                else
                {
                    dr["LocalSubTotalExTax"] = localAmt;
                }
                remainingLocalSubTotalExTax -= localAmt;
            }
        }

        /// <summary>
        /// Splits the parent's LocalSubtotal across package rows that have both a nonzero SubQty
        /// and a nonzero UnitPrice, converting each component at CurrencyRate.
        /// </summary>
        private void UpdatePackageDetailLocalSubTotal(DataRow parentRow)
        {
            if (mydtPackageDetail.Rows.Count == 0)
            {
                return;
            }
            long dtlKey = CYDETOR.Data.Convert.ToInt64(parentRow["DtlKey"]);
            DataRow[] drs = mydtPackageDetail.Select(string.Format("ParentDtlKey = {0} AND (SubQty <> 0 AND UnitPrice <> 0)", dtlKey), "Seq");
            if (drs.Length == 0)
            {
                return;
            }
            decimal remainingLocalSubTotal = CYDETOR.Data.Convert.ToDecimal(parentRow["LocalSubtotal"]);
            decimal qty = CYDETOR.Data.Convert.ToDecimal(parentRow["Qty"]);
            decimal rate = (decimal)CurrencyRate;
            // A rate of zero is treated as 1, so local amounts then equal document amounts.
            if (rate == 0)
            {
                rate = 1;
            }
            for (int index = 0; index < drs.Length; index++)
            {
                DataRow dr = drs[index];
                decimal subQty = CYDETOR.Data.Convert.ToDecimal(dr["SubQty"]);
                decimal unitPrice = CYDETOR.Data.Convert.ToDecimal(dr["UnitPrice"]);
                decimal localAmount = subQty * unitPrice * rate;
                decimal discountAmt = CYDETOR.Data.Convert.ToDecimal(dr["DiscountAmt"]);
                // The amount and the discount are converted and rounded separately. For example,
                // at rate 4.2, round(2 × 30 × 4.2) − round(6 × 4.2) = 252 − 25.20 = 226.80, and
                // the last row gets the parent's remainder.
                decimal localSubTotal = myDecimalSetting.RoundCurrency(qty * localAmount) - myDecimalSetting.RoundCurrency(discountAmt * rate);
                if (index == drs.Length - 1)
                {
                    dr["LocalSubTotal"] = remainingLocalSubTotal;
                }
                else
                {
                    dr["LocalSubTotal"] = localSubTotal;
                }
                remainingLocalSubTotal -= localSubTotal;
            }
        }

        /// <summary>
        /// Creates a normal detail row at the given Seq with default values. It returns null when
        /// the before-new-detail event cancels, and a record wrapping the added row otherwise.
        /// </summary>
        private InvoicingCommonDetailRecord InternalAddNormalDetailAt(int seq)
        {
            if (!RunBeforeNewDetailEvent())
            {
                return null;
            }
            // Grid updates and undo are suspended while the row is built and added, and finally
            // resumes them even if adding throws.
            SuspendGridUpdateAndUndo(true);
            try
            {
                DataRow dr = mydtDetail.NewRow();
                dr["Seq"] = seq;
                if (mydtDetail.Columns.Contains("DeliveryDate"))
                {
                    dr["DeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(DocDate);
                }
                dr["ProjNo"] = myUserAuthentication.DefaultProject;
                dr["DeptNo"] = myUserAuthentication.DefaultDepartment;
                // A master table with a DebtorCode column marks the new row "S". Any other master
                // table marks it "P".
                if (mydtDetail.Columns.Contains("SupplyPurchase"))
                {
                    if (mydtMaster.Columns.Contains("DebtorCode"))
                    {
                        dr["SupplyPurchase"] = "S";
                    }
                    else
                    {
                        dr["SupplyPurchase"] = "P";
                    }
                }
                UpdateNewDetailTaxType(dr);
                if (mydtDetail.Columns.Contains("IsCalcBonusPoint"))
                {
                    dr["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(false);
                }
                // Runs after the defaults above are set, so any value it assigns takes their place
                // before the row joins the table.
                CopyLastDetailRow(dr);
                mydtDetail.Rows.Add(dr);
                return new InvoicingCommonDetailRecord(myDBSetting, dr);
            }
            finally
            {
                ResumeGridUpdateAndUndo(true);
            }
        }

        /// <summary>
        /// Inserts a normal detail row before the given position in the valid detail rows. It
        /// refuses in View mode with InvalidOperationException.
        /// </summary>
        protected InvoicingCommonDetailRecord InternalInsertNormalDetailBefore(int index)
        {
            if (myAction == Action.View)
            {
                throw new InvalidOperationException("Cannot insert detail in the document which is in View mode.");
            }
            // GetNewSeqAtThisIndex picks a Seq that places the new row at that position among the
            // valid detail rows, and the row is then added with that Seq.
            int seq = CYDETOR.Data.SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());
            return InternalAddNormalDetailAt(seq);
        }
    }
}
