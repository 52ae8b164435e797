/*
 * Recomputes the money totals of a sales document from its detail rows and three footer amounts,
 * and writes the results back into the detail rows and the master row. CalcNetTotal reads the
 * rounding method from the master row. For any method other than RoundByItem, RoundByNetTotal and
 * RoundByAmountAndTax, it first runs a priming pass that feeds a document-wide local-currency
 * rounding stream. A main pass then walks the detail view in order, filling each row's local, tax
 * and tax-currency values and the per-indent subtotals. Enabled footers are then costed, and the
 * master totals are written. A counter is raised for the whole run and lowered in a finally block.
 */
using System;
using System.Data;
using System.Globalization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Evaluator;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Defines a sales transaction document.
    /// </summary>
    public abstract partial class InvoicingDocument : IImportExport, IDisposable
    {
        /// <summary>
        /// Calculate the NetTotal of the document
        /// </summary>
        public void CalcNetTotal()
        {
            if (this.IsCalcNetTotalDisabled()) return;
            // Raising myDisableCalcNetTotalCounter before any row is touched keeps it raised while
            // detail and master rows are edited below. The finally block lowers it again even when
            // an exception escapes.
            this.myDisableCalcNetTotalCounter++;
            try
            {
                DataRow masterRow = this.MasterRow;

                // The evaluator is created once and kept in a field. Any property not set in this
                // call, such as a footer parameter whose column is absent, keeps what a previous
                // call left in it.
                if (myFooterEvaluator == null) myFooterEvaluator = new FooterEvaluator();
                // InclusiveTax decides whether row subtotals already contain tax, in which case
                // tax is taken out of them, or not, in which case tax is added on top through
                // exTax.
                bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(masterRow["InclusiveTax"]);
                int currentIndent;

                // Per-indent accumulators with one slot for each indent level 0 to 63; a row's
                // Indent outside that range makes indexing throw. A row at indent k adds into
                // every slot 0..k, and a subtotal row at indent k reads slot k and then clears
                // slots k..63.
                decimal[] indentSubtotal = new decimal[64];
                decimal[] indentSubTotalExTax = new decimal[64];
                decimal[] indentLocalSubtotal = new decimal[64];
                decimal[] indentLocalSubTotalExTax = new decimal[64];
                decimal[] indentTaxAmt = new decimal[64];
                decimal[] indentLocalTaxAmt = new decimal[64];
                decimal[] indentTaxCurrencyTaxAmt = new decimal[64];
                decimal[] indentTaxableAmt = new decimal[64];
                decimal[] indentLocalTaxableAmt = new decimal[64];
                decimal[] indentTaxCurrencyTaxableAmt = new decimal[64];

                // currencyRate converts subtotals and footer amounts into the Local* values.
                // toTaxCurrencyRate converts tax and taxable amounts into the TaxCurrency* values
                // when the tax base currency is not the local currency.
                decimal currencyRate = (decimal)this.CurrencyRate, toTaxCurrencyRate = (decimal)this.ToTaxCurrencyRate;

                // total gathers item subtotals, and later the footer amounts flagged
                // AddToNetTotal. exTax gathers tax that sits on top of those amounts, from
                // exclusive-tax rows and footers. NetTotal is total + exTax.
                decimal total = 0;
                decimal localTotal = 0;
                decimal totalExTax = 0;
                decimal totalTaxableAmt = 0;
                decimal totalLocalTaxableAmt = 0;
                decimal totalTaxCurrencyTaxableAmt = 0;
                decimal totalTaxAmt = 0;
                decimal totalLocalTaxAmt = 0;
                decimal totalTaxCurrencyTaxAmt = 0;
                decimal exTax = 0;
                decimal localExTax = 0;
                // Analysis totals start like the net totals but have included tax taken out.
                // Footers join them through the AddToAnalysisNetTotal flag rather than
                // AddToNetTotal.
                decimal analysisNetTotal = 0;
                decimal localAnalysisNetTotal = 0;
                decimal itemDiscountTotal = 0;

                // Paired running values for CalcRoundedValue, one pair per rounding stream. Each
                // pair is passed by ref, so whatever one call leaves in it feeds the next call on
                // the same pair. Zeroing a pair makes the next value round on its own. The
                // docLocal pair is the one the priming pass fills.
                decimal localAccum = 0, localRoundedAccum = 0;
                decimal localExTaxAccum = 0, localExTaxRoundedAccum = 0;
                decimal docLocalAccum = 0, docLocalRoundedAccum = 0;
                decimal taxCurrencyTaxAccum = 0, taxCurrencyTaxRoundedAccum = 0;
                decimal taxAccum = 0, taxRoundedAccum = 0;
                decimal localTaxableAccum = 0, localTaxableRoundedAccum = 0;
                decimal taxCurrencyTaxableAccum = 0, taxCurrencyTaxableRoundedAccum = 0;

                // This rate turns document-currency tax and taxable amounts into local amounts. It
                // is ToTaxCurrencyRate when the tax base currency is the local currency, otherwise
                // CurrencyRate. For example, with a local tax base and ToTaxCurrencyRate 4.2, a
                // tax of 10 becomes 42 before rounding.
                decimal taxClosingRate;
                if (this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
                    taxClosingRate = (decimal)this.ToTaxCurrencyRate;
                else
                    taxClosingRate = currencyRate;

                DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];
                decimal itemTotal, finalTotal;
                // RoundByItem and RoundByNetTotal skip the priming pass because the main pass
                // zeroes their streams per row. RoundByAmountAndTax skips it through the check
                // inside default. Every other method runs it.
                switch (roundingMethod)
                {
                    case DocumentRoundingMethod.RoundByItem:
                    case DocumentRoundingMethod.RoundByNetTotal:
                        break;
                    default:
                        if (roundingMethod != DocumentRoundingMethod.RoundByAmountAndTax)
                        {
                            #region calculate item total
                            // The priming pass walks the same rows as the main pass but writes
                            // nothing to them. Its lasting effect is the state left in
                            // docLocalAccum/docLocalRoundedAccum, which the main pass's default
                            // branches continue when rounding local tax. Its totals also feed the
                            // footer evaluation below.
                            for (int i = 0; i < mydvDetail.Count; i++)
                            {
                                DataRow dr = mydvDetail[i].Row;
                                string dtlType = dr["DtlType"].ToString().ToUpper();

                                // Subtotal rows and rows not flagged AddToSubTotal are left out
                                // here, the same rows the main pass leaves out of the document
                                // totals.
                                if (dtlType == "S") continue;

                                if (!CYDETOR.Data.Convert.TextToBoolean(dr["AddToSubTotal"])) continue;

                                decimal itemSubTotal = CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]);

                                total += itemSubTotal;
                                itemDiscountTotal += CYDETOR.Data.Convert.ToDecimal(dr["DiscountAmt"]);
                                // Under RoundByAmount, or with exclusive tax, the full subtotal
                                // goes into the local stream. Otherwise the row's rounded tax is
                                // taken out first, so only the ex-tax part primes the stream.
                                if (roundingMethod != DocumentRoundingMethod.RoundByAmount && inclusiveTax)
                                {
                                    string taxType = dr["TaxType"].ToString();
                                    decimal taxRate = CYDETOR.Data.Convert.ToDecimal(dr["TaxRate"]);
                                    decimal taxableAmt = CYDETOR.Data.Convert.ToDecimal(dr["TaxableAmt"]);
                                    decimal actualTax = 0;

                                    // A row of type N with no ItemCode and an empty TaxType is
                                    // treated as a package. Its tax is the sum of each package
                                    // detail row's rounded tax including TaxAdjustment. An empty
                                    // package list leaves actualTax at 0 in this pass.
                                    if (dtlType == "N" && dr["ItemCode"] == DBNull.Value && taxType == string.Empty)
                                    {
                                        DataRow[] kitItemDetailRows = this.GetValidPackageDetailRows(CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));
                                        foreach (DataRow kitItemDetailRow in kitItemDetailRows)
                                        {
                                            decimal kitItemTaxRate = CYDETOR.Data.Convert.ToDecimal(kitItemDetailRow["TaxRate"]);
                                            decimal kitItemTaxableAmt = CYDETOR.Data.Convert.ToDecimal(kitItemDetailRow["TaxableAmt"]);
                                            decimal kitItemUnRoundTax = this.myTaxType.CalcTaxAmount(kitItemTaxRate, kitItemTaxableAmt, inclusiveTax).UnroundedTaxAmount
                                                + CYDETOR.Data.Convert.ToDecimal(kitItemDetailRow["TaxAdjustment"]);
                                            // Package component taxes share the taxAccum pair with
                                            // ordinary rows, so rounding carries across components
                                            // and rows in document order.
                                            decimal kitItemRoundedTax = this.CalcRoundedValue(ref taxAccum, ref taxRoundedAccum, kitItemUnRoundTax);
                                            actualTax += kitItemRoundedTax;
                                        }
                                    }
                                    else
                                    {
                                        decimal itemUnrounedTax = this.myTaxType.CalcTaxAmount(taxRate, taxableAmt, inclusiveTax).UnroundedTaxAmount
                                                   + CYDETOR.Data.Convert.ToDecimal(dr["TaxAdjustment"]);
                                        actualTax = this.CalcRoundedValue(ref taxAccum, ref taxRoundedAccum, itemUnrounedTax);
                                    }
                                    // For example, if a tax-inclusive row has SubTotal 106 and its
                                    // rounded tax is 6, then 100 goes on to the local stream.
                                    itemSubTotal -= actualTax;
                                }

                                // The rounded result is discarded; the call is made only for its
                                // effect on the docLocal pair.
                                this.CalcRoundedValue(ref docLocalAccum, ref docLocalRoundedAccum, itemSubTotal * currencyRate);
                            }

                            // Footers take part only when all three FooterNAmt columns exist. The
                            // evaluator gets the primed item total and discount, with its tax and
                            // taxable totals set to 0.
                            if (masterRow.Table.Columns.Contains("Footer1Amt") &&
                                                             masterRow.Table.Columns.Contains("Footer2Amt") &&
                                                             masterRow.Table.Columns.Contains("Footer3Amt"))
                            {
                                myFooterEvaluator.ItemTotal = total;
                                myFooterEvaluator.ItemTaxTotal = 0;
                                myFooterEvaluator.ItemTaxableTotal = 0;
                                myFooterEvaluator.ItemDiscountTotal = itemDiscountTotal;

                                if (masterRow.Table.Columns.Contains("Footer1Param")) myFooterEvaluator.Footer1Param = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer1Param"]);
                                if (masterRow.Table.Columns.Contains("Footer2Param")) myFooterEvaluator.Footer2Param = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer2Param"]);
                                if (masterRow.Table.Columns.Contains("Footer3Param")) myFooterEvaluator.Footer3Param = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer3Param"]);

                                if (masterRow.Table.Columns.Contains("Footer1Amt")) myFooterEvaluator.Footer1Value = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer1Amt"]);
                                if (masterRow.Table.Columns.Contains("Footer2Amt")) myFooterEvaluator.Footer2Value = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer2Amt"]);
                                if (masterRow.Table.Columns.Contains("Footer3Amt")) myFooterEvaluator.Footer3Value = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer3Amt"]);

                                for (int f = 1; f <= 3; f++)
                                {
                                    // Disabled footers add nothing to the local stream.
                                    if (this.myCommonCommand.GetFooterRecord(f).Enable)
                                    {
                                        // FooterNAmt is read from the master row after
                                        // CalculateFooter(f) has run, so it reflects whatever that
                                        // call left there.
                                        CalculateFooter(f);
                                        string num = f.ToString(CultureInfo.InvariantCulture);
                                        string footerAmt = string.Format("Footer{0}Amt", num);
                                        string footerTaxRate = string.Format("Footer{0}TaxRate", num);
                                        decimal footerValue = CYDETOR.Data.Convert.ToDecimal(masterRow[footerAmt]);
                                        // Both values start from the same column. Only the local
                                        // value has the footer's rounded tax removed, and only
                                        // when tax is inclusive and the method is not
                                        // RoundByAmount.
                                        decimal footerLocalValue = CYDETOR.Data.Convert.ToDecimal(masterRow[footerAmt]);
                                        if (roundingMethod != DocumentRoundingMethod.RoundByAmount && inclusiveTax)
                                        {
                                            decimal taxRate = CYDETOR.Data.Convert.ToDecimal(masterRow[footerTaxRate]);
                                            decimal rateTaxAmount = this.myTaxType.CalcTaxAmount(taxRate, footerValue, inclusiveTax).UnroundedTaxAmount;
                                            decimal actualTax = this.CalcRoundedValue(ref taxAccum, ref taxRoundedAccum, rateTaxAmount);
                                            footerLocalValue -= actualTax;
                                        }
                                        // As with items, only the effect on the docLocal pair is
                                        // kept.
                                        this.CalcRoundedValue(ref docLocalAccum, ref docLocalRoundedAccum, footerLocalValue * currencyRate);
                                    }
                                }
                            }
                            #endregion

                            // Only the document-currency tax pair is reset, so the main pass
                            // rounds tax from a clean start while the docLocal pair keeps its
                            // primed state.
                            taxAccum = 0;
                            taxRoundedAccum = 0;
                        }
                        break;
                }

                // The priming-pass sums served only the footer evaluation above; the main pass
                // rebuilds them from zero.
                total = 0;
                itemDiscountTotal = 0;

                #region calculate amount
                // Rows are handled in view order, which matters in three ways. D rows see only
                // what has accumulated at their indent so far. S rows report and then clear the
                // running indent sums. Carried rounding streams depend on the sequence of rows.
                for (int i = 0; i < this.mydvDetail.Count; i++)
                {
                    DataRow detailRow = this.mydvDetail[i].Row;
                    currentIndent = CYDETOR.Data.Convert.ToInt32(detailRow["Indent"]);
                    string dtlType = detailRow["DtlType"].ToString().ToUpper();

                    if (dtlType == "D")
                    {
                        decimal percentageVal = CYDETOR.Data.Convert.ToDecimal(detailRow["CalcByPercent"]);
                        // A D row's SubTotal is the negated, currency-rounded percentage of the
                        // running subtotal at its own indent. For example, with indentSubtotal[1]
                        // = 250 and CalcByPercent 10, SubTotal becomes -25.
                        decimal itemSubTotal = -this.myDecimalSetting.RoundCurrency(indentSubtotal[currentIndent] * percentageVal / 100);
                        detailRow["SubTotal"] = itemSubTotal;
                    }
                    else if (dtlType == "V")
                    {
                        // For V rows, CalcByPercent is used as an amount rather than a percent: it
                        // is rounded and negated, so 15 gives a SubTotal of -15.
                        decimal discountAmt = -myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(detailRow["CalcByPercent"]));
                        detailRow["SubTotal"] = discountAmt;
                    }

                    // D and V rows are not S rows, so after their SubTotal is set they continue to
                    // the AddToSubTotal check and are totalled like items when flagged.
                    if (dtlType == "S")
                    {
                        detailRow.BeginEdit();
                        // A subtotal row receives the rounded sums of every row at its indent or
                        // deeper since the last subtotal at the same or a shallower indent. It
                        // adds nothing to the document totals.
                        detailRow["SubTotal"] = myDecimalSetting.RoundCurrency(indentSubtotal[currentIndent]);
                        detailRow["SubTotalExTax"] = myDecimalSetting.RoundCurrency(indentSubTotalExTax[currentIndent]);
                        detailRow["LocalSubTotal"] = myDecimalSetting.RoundCurrency(indentLocalSubtotal[currentIndent]);
                        detailRow["LocalSubTotalExTax"] = myDecimalSetting.RoundCurrency(indentLocalSubTotalExTax[currentIndent]);
                        detailRow["TaxableAmt"] = myDecimalSetting.RoundCurrency(indentTaxableAmt[currentIndent]);
                        detailRow["LocalTaxableAmt"] = myDecimalSetting.RoundCurrency(indentLocalTaxableAmt[currentIndent]);
                        detailRow["TaxCurrencyTaxableAmt"] = myDecimalSetting.RoundCurrency(indentTaxCurrencyTaxableAmt[currentIndent]);
                        detailRow["Tax"] = myDecimalSetting.RoundCurrency(indentTaxAmt[currentIndent]);
                        detailRow["LocalTax"] = myDecimalSetting.RoundCurrency(indentLocalTaxAmt[currentIndent]);
                        detailRow["TaxCurrencyTax"] = myDecimalSetting.RoundCurrency(indentTaxCurrencyTaxAmt[currentIndent]);
                        detailRow.EndEdit();

                        // Clear values
                        for (int j = currentIndent; j < 64; j++)
                        {
                            // Clearing from the subtotal's own indent downward restarts those
                            // levels, while shallower levels keep their sums so an outer subtotal
                            // still covers inner rows. For example, items of 10 and 20 at indent 1
                            // give an S row at indent 1 the value 30. A later S row at indent 0
                            // shows 30 plus anything added after it.
                            indentSubtotal[j] = 0;
                            indentSubTotalExTax[j] = 0;
                            indentLocalSubtotal[j] = 0;
                            indentLocalSubTotalExTax[j] = 0;
                            indentTaxAmt[j] = 0;
                            indentLocalTaxAmt[j] = 0;
                            indentTaxCurrencyTaxAmt[j] = 0;
                            indentTaxableAmt[j] = 0;
                            indentLocalTaxableAmt[j] = 0;
                            indentTaxCurrencyTaxableAmt[j] = 0;
                        }
                    }
                    else if (CYDETOR.Data.Convert.TextToBoolean(detailRow["AddToSubTotal"]))
                    {
                        // Rows that are neither S rows nor flagged AddToSubTotal are skipped
                        // entirely. No tax, local amount or indent sum is written for them.
                        decimal itemSubTotal = CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotal"]);
                        decimal roundedItemLocalSubTotal = 0;

                        total += itemSubTotal;

                        // Under RoundByItem and RoundByNetTotal every stream is zeroed per row.
                        // Each row's local and tax amounts are then rounded on their own, and no
                        // remainder moves on to the next row.
                        if (roundingMethod == DocumentRoundingMethod.RoundByItem || roundingMethod == DocumentRoundingMethod.RoundByNetTotal)
                        {
                            localAccum = 0; localRoundedAccum = 0;
                            localExTaxAccum = 0; localExTaxRoundedAccum = 0;
                            taxCurrencyTaxAccum = 0; taxCurrencyTaxRoundedAccum = 0;
                            taxAccum = 0; taxRoundedAccum = 0;
                            localTaxableAccum = 0; localTaxableRoundedAccum = 0;
                            taxCurrencyTaxableAccum = 0; taxCurrencyTaxableRoundedAccum = 0;
                        }

                        #region calculate detail row tax etc
                        string taxType = detailRow["TaxType"].ToString();
                        decimal taxRate = CYDETOR.Data.Convert.ToDecimal(detailRow["TaxRate"]);
                        decimal detailTaxableAmt = CYDETOR.Data.Convert.ToDecimal(detailRow["TaxableAmt"]);

                        decimal roundedTaxAmt = 0;
                        decimal localTaxAmt = 0;
                        decimal taxCurrencyTaxAmt = 0;
                        decimal localTaxableAmt = 0;
                        decimal taxCurrencyTaxableAmt = 0;

                        DataRow[] kitItemDetailRows = null;

                        if (dtlType == "N" && detailRow["ItemCode"] == DBNull.Value && taxType == string.Empty)
                        {
                            kitItemDetailRows = GetValidPackageDetailRows(CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]));
                        }

                        // When the package list is empty, the row falls through to the ordinary
                        // branch and its own TaxRate and TaxableAmt are used.
                        if (kitItemDetailRows != null && kitItemDetailRows.Length > 0)
                        {
                            for (int x = 0; x < kitItemDetailRows.Length; x++)
                            {
                                DataRow kitItemDetailRow = kitItemDetailRows[x];
                                decimal kitItemSubTotal = CYDETOR.Data.Convert.ToDecimal(kitItemDetailRow["SubTotal"]);
                                // In the per-row rounding modes, each package component is also
                                // rounded on its own.
                                if (roundingMethod == DocumentRoundingMethod.RoundByItem || roundingMethod == DocumentRoundingMethod.RoundByNetTotal)
                                {
                                    localAccum = 0; localRoundedAccum = 0;
                                    localExTaxAccum = 0; localExTaxRoundedAccum = 0;
                                    taxCurrencyTaxAccum = 0; taxCurrencyTaxRoundedAccum = 0;
                                    taxAccum = 0; taxRoundedAccum = 0;
                                    localTaxableAccum = 0; localTaxableRoundedAccum = 0;
                                    taxCurrencyTaxableAccum = 0; taxCurrencyTaxableRoundedAccum = 0;
                                }
                                // Each component's local subtotal is rounded, written to the
                                // component row, and summed into the parent row's LocalSubTotal.
                                decimal roundedKitItemLocalSubTotal = this.CalcRoundedValue(ref localAccum, ref localRoundedAccum, kitItemSubTotal * currencyRate);
                                roundedItemLocalSubTotal += roundedKitItemLocalSubTotal;
                                kitItemDetailRow["LocalSubTotal"] = roundedKitItemLocalSubTotal;

                                decimal kitItemTaxRate = CYDETOR.Data.Convert.ToDecimal(kitItemDetailRow["TaxRate"]);
                                decimal kitItemDetailTaxableAmt = CYDETOR.Data.Convert.ToDecimal(kitItemDetailRow["TaxableAmt"]);
                                TaxRecord kitItemTaxRec = this.myTaxType.CalcTaxAmount(kitItemTaxRate, kitItemDetailTaxableAmt, inclusiveTax);
                                // Taxable amount enters the document total only when the computed
                                // tax is non-zero. The per-row modes use the record's
                                // TaxableAmount; the others use the unrounded amount, which is
                                // rounded once when written to the master row.
                                if (kitItemTaxRec.UnroundedTaxAmount != 0)
                                {
                                    if (roundingMethod == DocumentRoundingMethod.RoundByItem || roundingMethod == DocumentRoundingMethod.RoundByNetTotal)
                                    {
                                        totalTaxableAmt += kitItemTaxRec.TaxableAmount;
                                    }
                                    else
                                    {
                                        totalTaxableAmt += kitItemTaxRec.UnroundedTaxableAmount;
                                    }
                                }
                                // TaxAdjustment is added before rounding, so the adjustment passes
                                // through the same tax stream as the computed tax.
                                decimal kitItemUnRoundTax = kitItemTaxRec.UnroundedTaxAmount + CYDETOR.Data.Convert.ToDecimal(kitItemDetailRow["TaxAdjustment"]);
                                decimal kitItemRoundedTax = this.CalcRoundedValue(ref taxAccum, ref taxRoundedAccum, kitItemUnRoundTax);
                                roundedTaxAmt += kitItemRoundedTax;

                                // LocalTaxAdjustment applies only when the tax base currency is
                                // the local currency and the document is in a different currency.
                                decimal kitItemLocalTaxAdjustment = this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode
                                    && this.myCommonCommand.TaxBaseCurrencyCode != (string)this.CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(kitItemDetailRow["LocalTaxAdjustment"]) : 0;

                                decimal kitItemLocalTax;
                                switch (roundingMethod)
                                {
                                    case DocumentRoundingMethod.RoundByAmountAndTax:
                                    case DocumentRoundingMethod.RoundByItem:
                                    case DocumentRoundingMethod.RoundByNetTotal:
                                        // Under these three methods, local tax shares the
                                        // localAccum pair with the local subtotal just rounded.
                                        // The exception is inclusive RoundByNetTotal, which first
                                        // feeds the ex-tax local amount into the separate
                                        // localExTax pair, discards that result, and then rounds
                                        // the tax on the same pair.
                                        if (roundingMethod == DocumentRoundingMethod.RoundByNetTotal && inclusiveTax)
                                        {
                                            this.CalcRoundedValue(ref localExTaxAccum, ref localExTaxRoundedAccum, (kitItemSubTotal - kitItemRoundedTax) * currencyRate);
                                            kitItemLocalTax = this.CalcRoundedValue(ref localExTaxAccum, ref localExTaxRoundedAccum, kitItemRoundedTax * taxClosingRate + kitItemLocalTaxAdjustment);
                                        }
                                        else
                                        {
                                            kitItemLocalTax = this.CalcRoundedValue(ref localAccum, ref localRoundedAccum, kitItemRoundedTax * taxClosingRate + kitItemLocalTaxAdjustment);
                                        }
                                        break;

                                    default:
                                        // Other methods continue the docLocal stream primed by the
                                        // first pass.
                                        kitItemLocalTax = this.CalcRoundedValue(ref docLocalAccum, ref docLocalRoundedAccum, kitItemRoundedTax * taxClosingRate + kitItemLocalTaxAdjustment);
                                        break;
                                }

                                decimal kitItemTaxCurrencyTax;
                                // When the tax base currency is the local currency, tax-currency
                                // tax equals local tax. Otherwise it is rounded in its own stream
                                // at toTaxCurrencyRate, and LocalTaxAdjustment is added whenever
                                // the tax base differs from the document currency.
                                if (this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
                                    kitItemTaxCurrencyTax = kitItemLocalTax;
                                else
                                    kitItemTaxCurrencyTax = this.CalcRoundedValue(ref taxCurrencyTaxAccum, ref taxCurrencyTaxRoundedAccum, kitItemRoundedTax * toTaxCurrencyRate
                                        + (this.myCommonCommand.TaxBaseCurrencyCode != (string)this.CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(kitItemDetailRow["LocalTaxAdjustment"]) : 0));

                                localTaxAmt += kitItemLocalTax;
                                taxCurrencyTaxAmt += kitItemTaxCurrencyTax;

                                // Each component row receives its own tax figures; the parent row
                                // receives their sums further down.
                                kitItemDetailRow["Tax"] = kitItemRoundedTax;
                                kitItemDetailRow["LocalTax"] = kitItemLocalTax;
                                kitItemDetailRow["TaxCurrencyTax"] = kitItemTaxCurrencyTax;

                                // The local taxable amount converts the component's
                                // document-currency TaxableAmt at taxClosingRate, not its SubTotal
                                // at currencyRate.
                                decimal kitItemLocalTaxableAmt = this.CalcRoundedValue(ref localTaxableAccum, ref localTaxableRoundedAccum, kitItemDetailTaxableAmt * taxClosingRate);

                                decimal kitItemTaxCurrencyTaxableAmt;
                                if (this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
                                    kitItemTaxCurrencyTaxableAmt = kitItemLocalTaxableAmt;
                                else
                                    kitItemTaxCurrencyTaxableAmt = this.CalcRoundedValue(ref taxCurrencyTaxableAccum, ref taxCurrencyTaxableRoundedAccum, kitItemDetailTaxableAmt * toTaxCurrencyRate);

                                localTaxableAmt += kitItemLocalTaxableAmt;
                                taxCurrencyTaxableAmt += kitItemTaxCurrencyTaxableAmt;

                                kitItemDetailRow["LocalTaxableAmt"] = kitItemLocalTaxableAmt;
                                kitItemDetailRow["TaxCurrencyTaxableAmt"] = kitItemTaxCurrencyTaxableAmt;
                            }

                            // Package tax totals are added once, after all components; the
                            // ordinary branch adds them inline.
                            totalTaxAmt += roundedTaxAmt;
                            totalLocalTaxAmt += localTaxAmt;
                            totalTaxCurrencyTaxAmt += taxCurrencyTaxAmt;
                        }
                        else
                        {
                            // An ordinary row follows the same steps as a single package
                            // component, using the row's own columns.
                            roundedItemLocalSubTotal = this.CalcRoundedValue(ref localAccum, ref localRoundedAccum, itemSubTotal * currencyRate);
                            TaxRecord taxRec = this.myTaxType.CalcTaxAmount(taxRate, detailTaxableAmt, inclusiveTax);
                            if (taxRec.UnroundedTaxAmount != 0)
                            {
                                if (roundingMethod == DocumentRoundingMethod.RoundByItem || roundingMethod == DocumentRoundingMethod.RoundByNetTotal)
                                {
                                    totalTaxableAmt += taxRec.TaxableAmount;
                                }
                                else
                                {
                                    totalTaxableAmt += taxRec.UnroundedTaxableAmount;
                                }
                            }
                            decimal unRoundTax = taxRec.UnroundedTaxAmount + CYDETOR.Data.Convert.ToDecimal(detailRow["TaxAdjustment"]);
                            roundedTaxAmt = this.CalcRoundedValue(ref taxAccum, ref taxRoundedAccum, unRoundTax);
                            totalTaxAmt += roundedTaxAmt;

                            decimal localTaxAdjustment = this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode
                                && this.myCommonCommand.TaxBaseCurrencyCode != (string)this.CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(detailRow["LocalTaxAdjustment"]) : 0;

                            switch (roundingMethod)
                            {
                                case DocumentRoundingMethod.RoundByAmountAndTax:
                                case DocumentRoundingMethod.RoundByItem:
                                case DocumentRoundingMethod.RoundByNetTotal:
                                    if (roundingMethod == DocumentRoundingMethod.RoundByNetTotal && inclusiveTax)
                                    {
                                        this.CalcRoundedValue(ref localExTaxAccum, ref localExTaxRoundedAccum, (itemSubTotal - roundedTaxAmt) * currencyRate);
                                        localTaxAmt = this.CalcRoundedValue(ref localExTaxAccum, ref localExTaxRoundedAccum, roundedTaxAmt * taxClosingRate + localTaxAdjustment);
                                    }
                                    else
                                    {
                                        localTaxAmt = this.CalcRoundedValue(ref localAccum, ref localRoundedAccum, roundedTaxAmt * taxClosingRate + localTaxAdjustment);
                                    }
                                    break;

                                default:
                                    localTaxAmt = this.CalcRoundedValue(ref docLocalAccum, ref docLocalRoundedAccum, roundedTaxAmt * taxClosingRate + localTaxAdjustment);
                                    break;
                            }

                            if (this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
                                taxCurrencyTaxAmt = localTaxAmt;
                            else
                                taxCurrencyTaxAmt = this.CalcRoundedValue(ref taxCurrencyTaxAccum, ref taxCurrencyTaxRoundedAccum, roundedTaxAmt * toTaxCurrencyRate
                                    + (this.myCommonCommand.TaxBaseCurrencyCode != (string)this.CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(detailRow["LocalTaxAdjustment"]) : 0));

                            totalLocalTaxAmt += localTaxAmt;
                            totalTaxCurrencyTaxAmt += taxCurrencyTaxAmt;

                            // Unlike the document-currency taxable total, the local and
                            // tax-currency taxable amounts come from the row's TaxableAmt whether
                            // or not its tax is zero.
                            localTaxableAmt = this.CalcRoundedValue(ref localTaxableAccum, ref localTaxableRoundedAccum, detailTaxableAmt * taxClosingRate);

                            if (this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
                                taxCurrencyTaxableAmt = localTaxableAmt;
                            else
                                taxCurrencyTaxableAmt = this.CalcRoundedValue(ref taxCurrencyTaxableAccum, ref taxCurrencyTaxableRoundedAccum, detailTaxableAmt * toTaxCurrencyRate);
                        }
                        #endregion

                        detailRow.BeginEdit();
                        detailRow["LocalSubTotal"] = roundedItemLocalSubTotal;
                        localTotal += roundedItemLocalSubTotal;

                        // analysisNetTotal starts from the full subtotal; for inclusive tax the
                        // tax is taken back out below.
                        analysisNetTotal += itemSubTotal;
                        localAnalysisNetTotal += roundedItemLocalSubTotal;

                        decimal subTotalExTax, localSubTotalExTax;
                        // With exclusive tax the subtotal is already ex-tax, and the row's tax
                        // goes into exTax, which is added on top for NetTotal. With inclusive tax
                        // the ex-tax values are subtotal minus tax, for example 106 - 6 = 100, and
                        // NetTotal gains no extra tax.
                        if (!inclusiveTax)
                        {
                            exTax += roundedTaxAmt;
                            localExTax += localTaxAmt;
                            detailRow["LocalSubTotalExTax"] = detailRow["LocalSubTotal"];
                            detailRow["SubTotalExTax"] = detailRow["SubTotal"];
                            subTotalExTax = itemSubTotal;
                            localSubTotalExTax = roundedItemLocalSubTotal;
                        }
                        else
                        {
                            subTotalExTax = itemSubTotal - roundedTaxAmt;
                            localSubTotalExTax = roundedItemLocalSubTotal - localTaxAmt;
                            detailRow["LocalSubTotalExTax"] = localSubTotalExTax;
                            detailRow["SubTotalExTax"] = subTotalExTax;

                            analysisNetTotal -= roundedTaxAmt;
                            localAnalysisNetTotal -= localTaxAmt;
                        }
                        // totalExTax sums the rows' ex-tax document amounts and becomes
                        // TotalExTax; footers are never added to it.
                        totalExTax += subTotalExTax;
                        detailRow["Tax"] = roundedTaxAmt;
                        detailRow["LocalTax"] = localTaxAmt;
                        detailRow["TaxCurrencyTax"] = taxCurrencyTaxAmt;
                        detailRow["LocalTaxableAmt"] = localTaxableAmt;
                        detailRow["TaxCurrencyTaxableAmt"] = taxCurrencyTaxableAmt;

                        decimal localTaxableExTax, taxCurrencyTaxableExTax;
                        // Local and tax-currency taxable totals are kept ex-tax: with inclusive
                        // tax, the matching tax is subtracted from the converted taxable amount.
                        if (inclusiveTax)
                        {
                            localTaxableExTax = localTaxableAmt - localTaxAmt;
                            taxCurrencyTaxableExTax = taxCurrencyTaxableAmt - taxCurrencyTaxAmt;
                        }
                        else
                        {
                            localTaxableExTax = localTaxableAmt;
                            taxCurrencyTaxableExTax = taxCurrencyTaxableAmt;
                        }
                        totalLocalTaxableAmt += localTaxableExTax;
                        totalTaxCurrencyTaxableAmt += taxCurrencyTaxableExTax;

                        #region Indent
                        // The row's values go into every level from 0 to its indent, so each
                        // enclosing subtotal includes it. indentTaxableAmt takes the row's own
                        // TaxableAmt, which for a package is the parent row's value rather than
                        // its components' sum.
                        for (int j = 0; j <= currentIndent; j++)
                        {
                            indentSubtotal[j] += itemSubTotal;
                            indentSubTotalExTax[j] += subTotalExTax;
                            indentLocalSubtotal[j] += roundedItemLocalSubTotal;
                            indentLocalSubTotalExTax[j] += localSubTotalExTax;
                            indentTaxAmt[j] += roundedTaxAmt;
                            indentLocalTaxAmt[j] += localTaxAmt;
                            indentTaxCurrencyTaxAmt[j] += taxCurrencyTaxAmt;
                            indentTaxableAmt[j] += detailTaxableAmt;
                            indentLocalTaxableAmt[j] += localTaxableAmt;
                            indentTaxCurrencyTaxableAmt[j] += taxCurrencyTaxableAmt;
                        }
                        #endregion
                        // The discount total counts only rows that reach this branch, and it is
                        // passed to the footer evaluator below.
                        itemDiscountTotal += CYDETOR.Data.Convert.ToDecimal(detailRow["DiscountAmt"]);
                        detailRow.EndEdit();
                    }
                }
                #endregion

                // The master Total keeps this item-only sum; footers added below change total but
                // not itemTotal.
                itemTotal = total;

                #region modify footer tax
                // The evaluator now receives main-pass figures. ItemTaxableTotal is given exTax,
                // which stays 0 when tax is inclusive.
                myFooterEvaluator.ItemTotal = total;
                myFooterEvaluator.ItemTaxTotal = totalTaxAmt;
                myFooterEvaluator.ItemTaxableTotal = exTax;
                myFooterEvaluator.ItemDiscountTotal = itemDiscountTotal;

                // Parameters and values are copied only for columns that exist; a missing column
                // leaves the evaluator's earlier value in place.
                if (masterRow.Table.Columns.Contains("Footer1Param")) myFooterEvaluator.Footer1Param = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer1Param"]);
                if (masterRow.Table.Columns.Contains("Footer2Param")) myFooterEvaluator.Footer2Param = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer2Param"]);
                if (masterRow.Table.Columns.Contains("Footer3Param")) myFooterEvaluator.Footer3Param = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer3Param"]);

                if (masterRow.Table.Columns.Contains("Footer1Amt")) myFooterEvaluator.Footer1Value = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer1Amt"]);
                if (masterRow.Table.Columns.Contains("Footer2Amt")) myFooterEvaluator.Footer2Value = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer2Amt"]);
                if (masterRow.Table.Columns.Contains("Footer3Amt")) myFooterEvaluator.Footer3Value = CYDETOR.Data.Convert.ToDecimal(masterRow["Footer3Amt"]);

                // Footers are processed only when all three amount columns exist, each enabled
                // footer in order 1 to 3.
                if (masterRow.Table.Columns.Contains("Footer1Amt") &&
                    masterRow.Table.Columns.Contains("Footer2Amt") &&
                    masterRow.Table.Columns.Contains("Footer3Amt"))
                {
                    for (int f = 1; f <= 3; f++)
                    {
                        FooterRecord footerRec = this.myCommonCommand.GetFooterRecord(f);

                        if (footerRec.Enable)
                        {
                            CalculateFooter(f);
                            string num = f.ToString(CultureInfo.InvariantCulture);
                            string footerAmt = string.Format("Footer{0}Amt", num);
                            string footerLocalAmt = string.Format("Footer{0}LocalAmt", num);
                            string footerTaxRate = string.Format("Footer{0}TaxRate", num);
                            string footerTax = string.Format("Footer{0}Tax", num);
                            string footerLocalTax = string.Format("Footer{0}LocalTax", num);
                            decimal taxRate = CYDETOR.Data.Convert.ToDecimal(masterRow[footerTaxRate]);
                            decimal footerValue = CYDETOR.Data.Convert.ToDecimal(masterRow[footerAmt]);
                            decimal footerLocalValue = CYDETOR.Data.Convert.ToDecimal(masterRow[footerAmt]);

                            // In the per-row modes each footer is rounded on its own, just like a
                            // detail row.
                            if (roundingMethod == DocumentRoundingMethod.RoundByItem || roundingMethod == DocumentRoundingMethod.RoundByNetTotal)
                            {
                                localAccum = 0; localRoundedAccum = 0;
                                localExTaxAccum = 0; localExTaxRoundedAccum = 0;
                                taxCurrencyTaxAccum = 0; taxCurrencyTaxRoundedAccum = 0;
                                taxAccum = 0; taxRoundedAccum = 0;
                                localTaxableAccum = 0; localTaxableRoundedAccum = 0;
                                taxCurrencyTaxableAccum = 0; taxCurrencyTaxableRoundedAccum = 0;
                            }
                            // The rounded local amount is stored in FooterNLocalAmt whatever the
                            // add flags say; the flags only decide which totals it joins.
                            decimal roundedFooterLocalAmt = this.CalcRoundedValue(ref localAccum, ref localRoundedAccum, footerLocalValue * currencyRate);

                            masterRow[footerLocalAmt] = roundedFooterLocalAmt;

                            if (footerRec.AddToNetTotal)
                            {
                                total += footerLocalValue;
                                localTotal += roundedFooterLocalAmt;
                            }
                            if (footerRec.AddToAnalysisNetTotal)
                            {
                                analysisNetTotal += footerLocalValue;
                                localAnalysisNetTotal += roundedFooterLocalAmt;
                            }

                            // Footer tax uses neither TaxAdjustment nor LocalTaxAdjustment, unlike
                            // detail rows.
                            TaxRecord footerTaxRec = this.myTaxType.CalcTaxAmount(taxRate, footerValue, inclusiveTax);
                            decimal footerTaxAmt = footerTaxRec.UnroundedTaxAmount;
                            decimal roundedFooterTaxAmt = this.CalcRoundedValue(ref taxAccum, ref taxRoundedAccum, footerTaxAmt);

                            decimal footerLocalTaxAmt;
                            switch (roundingMethod)
                            {
                                case DocumentRoundingMethod.RoundByAmountAndTax:
                                case DocumentRoundingMethod.RoundByItem:
                                case DocumentRoundingMethod.RoundByNetTotal:
                                    if (roundingMethod == DocumentRoundingMethod.RoundByNetTotal && inclusiveTax)
                                    {
                                        this.CalcRoundedValue(ref localExTaxAccum, ref localExTaxRoundedAccum, (footerLocalValue - roundedFooterTaxAmt) * currencyRate);
                                        footerLocalTaxAmt = this.CalcRoundedValue(ref localExTaxAccum, ref localExTaxRoundedAccum, roundedFooterTaxAmt * taxClosingRate);
                                    }
                                    else
                                    {
                                        footerLocalTaxAmt = this.CalcRoundedValue(ref localAccum, ref localRoundedAccum, roundedFooterTaxAmt * taxClosingRate);
                                    }
                                    break;

                                default:
                                    footerLocalTaxAmt = this.CalcRoundedValue(ref docLocalAccum, ref docLocalRoundedAccum, roundedFooterTaxAmt * taxClosingRate);
                                    break;
                            }

                            decimal footerTaxCurrencyTaxAmt;
                            if (this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
                                footerTaxCurrencyTaxAmt = footerLocalTaxAmt;
                            else
                                footerTaxCurrencyTaxAmt = this.CalcRoundedValue(ref taxCurrencyTaxAccum, ref taxCurrencyTaxRoundedAccum, roundedFooterTaxAmt * toTaxCurrencyRate);

                            // Exclusive-tax footers that join the net total add their tax on top
                            // through exTax. In every other case, a footer flagged
                            // AddToAnalysisNetTotal has its tax taken out of the analysis totals.
                            // That includes exclusive footers not flagged AddToNetTotal.
                            if (!inclusiveTax && footerRec.AddToNetTotal)
                            {
                                exTax += roundedFooterTaxAmt;
                                localExTax += footerLocalTaxAmt;
                            }
                            else if (footerRec.AddToAnalysisNetTotal)
                            {
                                analysisNetTotal -= roundedFooterTaxAmt;
                                localAnalysisNetTotal -= footerLocalTaxAmt;
                            }
                            // Every enabled footer's tax joins the three tax totals and is stored
                            // on the master row, whatever its add flags.
                            totalTaxAmt += roundedFooterTaxAmt;
                            totalLocalTaxAmt += footerLocalTaxAmt;
                            totalTaxCurrencyTaxAmt += footerTaxCurrencyTaxAmt;
                            masterRow[footerTax] = roundedFooterTaxAmt;
                            masterRow[footerLocalTax] = footerLocalTaxAmt;

                            if (footerTaxRec.UnroundedTaxAmount != 0)
                            {
                                if (roundingMethod == DocumentRoundingMethod.RoundByItem || roundingMethod == DocumentRoundingMethod.RoundByNetTotal)
                                {
                                    totalTaxableAmt += footerTaxRec.TaxableAmount;
                                }
                                else
                                {
                                    totalTaxableAmt += footerTaxRec.UnroundedTaxableAmount;
                                }
                            }
                            // Footer taxable amounts in local and tax currency are converted from
                            // the document-currency footer amount, then made ex-tax when tax is
                            // inclusive, as for detail rows.
                            decimal roundedTaxableBaseLocalTaxable = this.CalcRoundedValue(ref localTaxableAccum, ref localTaxableRoundedAccum, footerValue * taxClosingRate);

                            decimal roundedTaxableBaseTaxCurrencyTaxable;
                            if (this.myCommonCommand.TaxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
                                roundedTaxableBaseTaxCurrencyTaxable = roundedTaxableBaseLocalTaxable;
                            else
                                roundedTaxableBaseTaxCurrencyTaxable = this.CalcRoundedValue(ref taxCurrencyTaxableAccum, ref taxCurrencyTaxableRoundedAccum, footerValue * toTaxCurrencyRate);

                            decimal localTaxableAmt1, localTaxCurrencyTaxableAmt;
                            if (inclusiveTax)
                            {
                                localTaxableAmt1 = roundedTaxableBaseLocalTaxable - footerLocalTaxAmt;
                                localTaxCurrencyTaxableAmt = roundedTaxableBaseTaxCurrencyTaxable - footerTaxCurrencyTaxAmt;
                            }
                            else
                            {
                                localTaxableAmt1 = roundedTaxableBaseLocalTaxable;
                                localTaxCurrencyTaxableAmt = roundedTaxableBaseTaxCurrencyTaxable;
                            }

                            totalLocalTaxableAmt += localTaxableAmt1;
                            totalTaxCurrencyTaxableAmt += localTaxCurrencyTaxableAmt;

                            // The evaluator's FooterN value and tax are replaced with the tax
                            // record's figures before the next footer's CalculateFooter call.
                            // Footers 2 and 3 are therefore calculated with the earlier footers'
                            // updated values in the evaluator.
                            if (f == 1)
                            {
                                myFooterEvaluator.Footer1Value = footerTaxRec.TaxableAmount;
                                myFooterEvaluator.Footer1Tax = footerTaxRec.TaxAmount;
                            }
                            else if (f == 2)
                            {
                                myFooterEvaluator.Footer2Value = footerTaxRec.TaxableAmount;
                                myFooterEvaluator.Footer2Tax = footerTaxRec.TaxAmount;
                            }
                            else if (f == 3)
                            {
                                myFooterEvaluator.Footer3Value = footerTaxRec.TaxableAmount;
                                myFooterEvaluator.Footer3Tax = footerTaxRec.TaxAmount;
                            }
                        }
                    }
                }
                #endregion

                // finalTotal is the net total, passed through RoundToNearest5Cents only when the
                // IsRoundAdj column exists and is true. RoundAdj then records the difference: if
                // 10.12 comes back as 10.10, RoundAdj is -0.02.
                finalTotal = total + exTax;
                if (masterRow.Table.Columns.Contains("IsRoundAdj") && CYDETOR.Data.Convert.TextToBoolean(masterRow["IsRoundAdj"]))
                    finalTotal = CYDETOR.Data.Convert.RoundToNearest5Cents(finalTotal);

                masterRow.BeginEdit();
                // The three tax totals are sums of already-rounded amounts and are written as they
                // are. The three taxable totals still hold unrounded parts and are rounded here.
                masterRow["Total"] = itemTotal;
                masterRow["TotalExTax"] = totalExTax;
                masterRow["TaxableAmt"] = myDecimalSetting.RoundCurrency(totalTaxableAmt);
                masterRow["LocalTaxableAmt"] = myDecimalSetting.RoundCurrency(totalLocalTaxableAmt);
                masterRow["TaxCurrencyTaxableAmt"] = myDecimalSetting.RoundCurrency(totalTaxCurrencyTaxableAmt);
                masterRow["Tax"] = totalTaxAmt;
                masterRow["LocalTax"] = totalLocalTaxAmt;
                masterRow["TaxCurrencyTax"] = totalTaxCurrencyTaxAmt;
                masterRow["ExTax"] = exTax;
                masterRow["LocalExTax"] = localExTax;
                // NetTotal includes footers flagged AddToNetTotal plus exclusive tax;
                // LocalNetTotal adds the matching rounded local figures.
                masterRow["NetTotal"] = total + exTax;
                masterRow["LocalNetTotal"] = localTotal + localExTax;
                masterRow["AnalysisNetTotal"] = analysisNetTotal;
                masterRow["LocalAnalysisNetTotal"] = localAnalysisNetTotal;
                if (masterRow.Table.Columns.Contains("RoundAdj"))
                    masterRow["RoundAdj"] = finalTotal - (total + exTax);
                if (masterRow.Table.Columns.Contains("FinalTotal"))
                    masterRow["FinalTotal"] = finalTotal;

                // Both calls run inside the master row's edit, after every total above has been
                // set.
                AssignExtraDiscountAmount();
                SetTotalBonusPointToMasterRow();

                masterRow.EndEdit();
            }
            finally
            {
                // The guard keeps the counter from going below zero.
                if (myDisableCalcNetTotalCounter > 0)
                    myDisableCalcNetTotalCounter--;
            }
        }
    }
}
