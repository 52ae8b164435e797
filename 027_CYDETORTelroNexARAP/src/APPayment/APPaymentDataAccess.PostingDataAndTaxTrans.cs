/*
 * Turns an AP payment held in a DataSet into posting rows and bank-charge tax entries.
 * GetPostingData spreads each payment detail's net amount, and then its withholding tax, across
 * the knock-off detail lines in order. It then balances each row's local and creditor amounts
 * against the header totals, using CalcRoundedValue for running rounding per document.
 * PostTaxTrans reads the header's row state, cancel flag and document date, and then either
 * removes the "PP" tax transaction or replaces it with the one GetTaxTrans builds. All rounding
 * goes through myDecimalSetting.
 */
namespace CYDETOR.TelroNex.ARAP.APPayment {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Data;
    using Convert = CYDETOR.Data.Convert;

    public abstract partial class APPaymentDataAccess
    {
        /// <summary>
        /// Returns one row for each allocated slice, carrying OrgAmount, LocalAmount and Amount2.
        /// It expects the header at row 0 of APPAYMENT_TABLE. It also expects each knock-off
        /// detail's DtlKey to exist in the APInvoiceDTL or APDNDTL table of documents.
        /// </summary>
        private DataTable GetPostingData(DataSet ds, DataSet documents, DBSetting dbSetting)
        {
            // When this registry flag is on, every knock-off line takes ProjNo and DeptNo from the
            // payment header instead of from its source document line.
            bool usePostByProjDept = DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.GLLogic.PostByOwnerProjectDepartment());
            DataRow drMain = ds.Tables[APPAYMENT_TABLE].Rows[0];
            object projNo = drMain["ProjNo"];
            object deptNo = drMain["DeptNo"];
            decimal toCreditorRate = Convert.ToDecimal(drMain[TOCREDITORRATE_COL]);

            // dt is a working copy of the knock-off amounts. Its Amount column is used up as
            // payment and tax are allocated. One dt serves all payment details, so a later detail
            // only sees what earlier ones left.
            DataTable dt = new DataTable();
            dt.Columns.Add("DtlKey", typeof(Int64));
            dt.Columns.Add("DocKey", typeof(Int64));
            dt.Columns.Add("Amount", typeof(decimal));
            dt.Columns.Add("ProjNo", typeof(string));
            dt.Columns.Add("DeptNo", typeof(string));

            DataTable APInvoiceDTL = documents.Tables[APINVOICEDTL_TABLE];
            DataTable APDNDTL = documents.Tables[APDNDTL_TABLE];

            string APInvoiceDTLDocType = "PB";
            string APDNDTLDocType = "PD";
            foreach (DataRow drKO in ds.Tables[APPAYMENTKNOCKOFF_TABLE].Rows) {
                // Deleted knock-off rows are skipped, since reading their current values would
                // throw. Detail rows are matched to their knock-off row by KnockOffKey.
                if (drKO.RowState == DataRowState.Deleted) continue;
                string docType = drKO[KNOCKOFFDOCTYPE_COL].ToString();
                foreach (DataRow drKOD in ds.Tables[APPAYMENTKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + drKO["KnockOffKey"])) {
                    DataRow newDR = dt.NewRow();
                    newDR["DtlKey"] = drKOD[KNOCKOFFDTLKEY_COL];
                    newDR["DocKey"] = drKOD["KnockOffKey"];
                    newDR["Amount"] = drKOD["Amount"];

                    // Doc type "PB" is looked up in the APInvoiceDTL table and "PD" in the APDNDTL
                    // table.
                    DataTable dtDocument = null;
                    if (docType == APInvoiceDTLDocType) {
                        dtDocument = APInvoiceDTL;
                    }
                    else if (docType == APDNDTLDocType) {
                        dtDocument = APDNDTL;
                    }
                    // Only the first line with a matching DtlKey is used. If no line matches,
                    // indexing the empty result throws.
                    DataRow drTransaction = dtDocument.Select("DtlKey=" + drKOD[KNOCKOFFDTLKEY_COL])[0];
                    if (usePostByProjDept) {
                        newDR["ProjNo"] = projNo;
                        newDR["DeptNo"] = deptNo;
                    }
                    else {
                        newDR["ProjNo"] = drTransaction["ProjNo"];
                        newDR["DeptNo"] = drTransaction["DeptNo"];
                    }

                    dt.Rows.Add(newDR);
                }
            }

            // DtlKey and DocKey are null on rows that hold amount no knock-off line absorbed.
            // OrgAmount is rounded, UnroundedOrgAmount keeps the exact quotient for later
            // conversion, and IsTax marks withholding slices.
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add("DtlKey", typeof(Int64));
            dtResult.Columns.Add("DocKey", typeof(Int64));
            dtResult.Columns.Add("OrgAmount", typeof(decimal));
            dtResult.Columns.Add("UnroundedOrgAmount", typeof(decimal));
            dtResult.Columns.Add("Amount", typeof(decimal));
            dtResult.Columns.Add("LocalAmount", typeof(decimal));

            dtResult.Columns.Add("ProjNo", typeof(string));
            dtResult.Columns.Add("DeptNo", typeof(string));
            dtResult.Columns.Add("Amount2", typeof(decimal));
            dtResult.Columns.Add("IsTax", typeof(bool));

            // Takes only payment details whose IsRCHQ text is the false text, in Seq order. The
            // order matters because each detail draws from dt first come, first served.
            DataView dv = new DataView(ds.Tables[APPAYMENTDTL_TABLE]);
            dv.Sort = SEQ_COL;
            dv.RowFilter = "IsRCHQ='" + Convert.BooleanToText(false) + "'";
            DataTable dtWithholdingTaxDocDTL = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];
            foreach (DataRowView drv in dv) {
                long dtlKey = Convert.ToInt64(drv["DtlKey"]);
                decimal paymentAmt = Convert.ToDecimal(drv["PaymentAmt"]);
                decimal withholdingTax = Convert.ToDecimal(drv["WithholdingTax"]);
                // The withholding tax is converted with toCreditorRate and subtracted, so only the
                // net amount is allocated first. The tax is allocated afterwards from whatever dt
                // still holds.
                decimal withholdingTaxInLocal = myDecimalSetting.RoundCurrency(withholdingTax * toCreditorRate);

                decimal creditorPaymentAmt = Convert.ToDecimal(drv[CREDITORPAYMENTAMT_COL]) - withholdingTaxInLocal;

                // Withholding rows are linked to this payment detail by DtlKey; deleted ones are
                // ignored.
                List<DataRow> drWithholdingTaxDocDTLs = (from x in dtWithholdingTaxDocDTL.AsEnumerable() where x.RowState != DataRowState.Deleted && x.Field<long>("DtlKey") == dtlKey select x).ToList<DataRow>();

                ArrayList paymentDTLs = new ArrayList();

                ArrayList taxPaymentDTLs = new ArrayList();
                // Greedy fill in dt order: each line takes the smaller of what is left to allocate
                // and its own remaining Amount. Example: 100 to allocate against lines of 40 and
                // 80 gives slices of 40 and 60, leaving the lines at 0 and 20.
                foreach (DataRow drResult in dt.Rows) {
                    if (creditorPaymentAmt == 0m) {
                        break;
                    }
                    decimal knockOffAmount = Convert.ToDecimal(drResult["Amount"]);
                    if (knockOffAmount == 0m) {
                        continue;
                    }

                    decimal amount = (creditorPaymentAmt < knockOffAmount) ? creditorPaymentAmt : knockOffAmount;
                    drResult["Amount"] = knockOffAmount - amount;
                    creditorPaymentAmt -= amount;

                    // OrgAmount is the slice divided by toCreditorRate. Example with rate 3 and
                    // two-decimal rounding: 40 gives 13.333… unrounded and 13.33 rounded.
                    decimal orgAmount = amount / toCreditorRate;
                    DataRow paymentDTL = dtResult.NewRow();
                    paymentDTL["DtlKey"] = drResult["DtlKey"];
                    paymentDTL["DocKey"] = drResult["DocKey"];
                    paymentDTL["OrgAmount"] = myDecimalSetting.RoundCurrency(orgAmount);
                    paymentDTL["UnroundedOrgAmount"] = orgAmount;
                    paymentDTL["Amount"] = amount;
                    paymentDTL["ProjNo"] = drResult["ProjNo"];
                    paymentDTL["DeptNo"] = drResult["DeptNo"];
                    paymentDTL["IsTax"] = false;

                    dtResult.Rows.Add(paymentDTL);
                    paymentDTLs.Add(paymentDTL);                    
                }

                // Any amount no knock-off line could absorb becomes a row with null keys and the
                // header's project and department.
                if (creditorPaymentAmt > 0) {
                    decimal orgAmount = creditorPaymentAmt / toCreditorRate;
                    DataRow paymentDTL = dtResult.NewRow();
                    paymentDTL["DtlKey"] = System.DBNull.Value;
                    paymentDTL["DocKey"] = System.DBNull.Value;
                    paymentDTL["OrgAmount"] = myDecimalSetting.RoundCurrency(orgAmount);
                    paymentDTL["UnroundedOrgAmount"] = orgAmount;
                    paymentDTL["Amount"] = creditorPaymentAmt;
                    paymentDTL["ProjNo"] = projNo;
                    paymentDTL["DeptNo"] = deptNo;
                    paymentDTL["IsTax"] = false;

                    dtResult.Rows.Add(paymentDTL);
                    paymentDTLs.Add(paymentDTL);
                }


                // Makes the OrgAmounts of this detail's rows add up to exactly PaymentAmt. Every
                // row except the last subtracts its rounded OrgAmount from paymentAmt, and the
                // last row takes the remainder. Example: PaymentAmt 33.33 with a first slice of
                // 13.33 leaves 20.00 for the last row. Since 20.00 × 3 = 60 matches that row's
                // Amount, no adjustment follows.
                for (int i = 0; i < paymentDTLs.Count; i++) {
                    DataRow drPaymentDTL = (DataRow)paymentDTLs[i];
                    if (i == paymentDTLs.Count - 1) {
                        drPaymentDTL["OrgAmount"] = paymentAmt;
                        drPaymentDTL["UnroundedOrgAmount"] = paymentAmt;
                        // The remainder may not convert back to the last row's Amount after
                        // rounding. Cents are then moved from earlier rows to the last row.
                        if (myDecimalSetting.RoundCurrency(paymentAmt * toCreditorRate) != Convert.ToDecimal(drPaymentDTL["Amount"])) {
                            decimal adjValue = 0m;
                            // Walks the earlier rows backwards. A row gives up 0.01 only if its
                            // reduced OrgAmount still converts to its own Amount, and the walk
                            // stops once the last row's converted value reaches its Amount. If no
                            // row can spare a cent, adjValue stays 0 and the last row keeps the
                            // plain remainder. The total OrgAmount never changes.
                            for (int j = i - 1; j >= 0; j--) {
                                DataRow drPD = (DataRow)paymentDTLs[j];
                                decimal orgAmount = Convert.ToDecimal(drPD["OrgAmount"]);
                                decimal unroundedOrgAmount = Convert.ToDecimal(drPD["UnroundedOrgAmount"]);
                                decimal amount = Convert.ToDecimal(drPD["Amount"]);
                                if (myDecimalSetting.RoundCurrency((orgAmount - 0.01m) * toCreditorRate) == amount) {
                                    drPD["OrgAmount"] = orgAmount - 0.01m;
                                    drPD["UnroundedOrgAmount"] = unroundedOrgAmount - 0.01m;
                                    adjValue += 0.01m;
                                    if (myDecimalSetting.RoundCurrency((paymentAmt + adjValue) * toCreditorRate) >= Convert.ToDecimal(drPaymentDTL["Amount"])) {
                                        break;
                                    }
                                }
                            }
                            if (adjValue > 0) {
                                drPaymentDTL["OrgAmount"] = paymentAmt + adjValue;
                                drPaymentDTL["UnroundedOrgAmount"] = paymentAmt + adjValue;
                            }
                        }
                    }
                    else {
                        paymentAmt -= Convert.ToDecimal(drPaymentDTL["OrgAmount"]);
                    }
                }

                // Each withholding row runs the same allocation, leftover row and cent balancing
                // against its own WithholdingTax, with IsTax set true. taxPaymentDTLs is rebuilt
                // for each withholding row, so balancing stays within that row's slices.
                foreach (DataRow drWithholdingTaxDocDTL in drWithholdingTaxDocDTLs) {
                    decimal taxAmount = Convert.ToDecimal(drWithholdingTaxDocDTL["WithholdingTax"]);
                    decimal taxAmountInLocal = myDecimalSetting.RoundCurrency(taxAmount * toCreditorRate);

                    taxPaymentDTLs = new ArrayList();
                    foreach (DataRow drResult in dt.Rows) {
                        if (taxAmountInLocal == 0m) {
                            break;
                        }
                        decimal knockOffAmount = Convert.ToDecimal(drResult["Amount"]);
                        if (knockOffAmount == 0m) {
                            continue;
                        }

                        decimal amount = (taxAmountInLocal < knockOffAmount) ? taxAmountInLocal : knockOffAmount;
                        drResult["Amount"] = knockOffAmount - amount;
                        taxAmountInLocal -= amount;

                        decimal orgAmount = amount / toCreditorRate;
                        DataRow taxPaymentDTL = dtResult.NewRow();
                        taxPaymentDTL["DtlKey"] = drResult["DtlKey"];
                        taxPaymentDTL["DocKey"] = drResult["DocKey"];
                        taxPaymentDTL["OrgAmount"] = myDecimalSetting.RoundCurrency(orgAmount);
                        taxPaymentDTL["UnroundedOrgAmount"] = orgAmount;
                        taxPaymentDTL["Amount"] = amount;
                        taxPaymentDTL["ProjNo"] = drResult["ProjNo"];
                        taxPaymentDTL["DeptNo"] = drResult["DeptNo"];
                        taxPaymentDTL["IsTax"] = true;

                        dtResult.Rows.Add(taxPaymentDTL);
                        taxPaymentDTLs.Add(taxPaymentDTL);
                    }

                    // Tax that the knock-off lines no longer have room for goes to a row with null
                    // keys and the header's project and department.
                    if (taxAmountInLocal > 0) {
                        decimal orgAmount = taxAmountInLocal / toCreditorRate;
                        DataRow taxPaymentDTL = dtResult.NewRow();
                        taxPaymentDTL["DtlKey"] = System.DBNull.Value;
                        taxPaymentDTL["DocKey"] = System.DBNull.Value;
                        taxPaymentDTL["OrgAmount"] = myDecimalSetting.RoundCurrency(orgAmount);
                        taxPaymentDTL["UnroundedOrgAmount"] = orgAmount;
                        taxPaymentDTL["Amount"] = taxAmountInLocal;
                        taxPaymentDTL["ProjNo"] = projNo;
                        taxPaymentDTL["DeptNo"] = deptNo;
                        taxPaymentDTL["IsTax"] = true;

                        dtResult.Rows.Add(taxPaymentDTL);
                        taxPaymentDTLs.Add(taxPaymentDTL);
                    }

                    // Same balancing as for payment slices, with taxAmount as the total the slices
                    // must reach.
                    for (int i = 0; i < taxPaymentDTLs.Count; i++) {
                        DataRow taxPaymentDTL = (DataRow)taxPaymentDTLs[i];
                        if (i == taxPaymentDTLs.Count - 1) {
                            taxPaymentDTL["OrgAmount"] = taxAmount;
                            taxPaymentDTL["UnroundedOrgAmount"] = taxAmount;
                            if (myDecimalSetting.RoundCurrency(taxAmount * toCreditorRate) != Convert.ToDecimal(taxPaymentDTL["Amount"])) {
                                decimal adjValue = 0m;
                                for (int j = i - 1; j >= 0; j--) {
                                    DataRow drPD = (DataRow)taxPaymentDTLs[j];
                                    decimal orgAmount = Convert.ToDecimal(drPD["OrgAmount"]);
                                    decimal unroundedOrgAmount = Convert.ToDecimal(drPD["UnroundedOrgAmount"]);
                                    decimal amount = Convert.ToDecimal(drPD["Amount"]);
                                    if (myDecimalSetting.RoundCurrency((orgAmount - 0.01m) * toCreditorRate) == amount) {
                                        drPD["OrgAmount"] = orgAmount - 0.01m;
                                        drPD["UnroundedOrgAmount"] = unroundedOrgAmount - 0.01m;
                                        adjValue += 0.01m;
                                        if (myDecimalSetting.RoundCurrency((taxAmount + adjValue) * toCreditorRate) >= Convert.ToDecimal(taxPaymentDTL["Amount"])) {
                                            break;
                                        }
                                    }
                                }
                                if (adjValue > 0) {
                                    taxPaymentDTL["OrgAmount"] = taxAmount + adjValue;
                                    taxPaymentDTL["UnroundedOrgAmount"] = taxAmount + adjValue;
                                }
                            }
                        }
                        else {
                            taxAmount -= Convert.ToDecimal(taxPaymentDTL["OrgAmount"]);
                        }
                    }
                }
            }

            // For each DocKey, keeps the running unrounded total and the last rounded total.
            // Slices of one document are then rounded as a whole, not one by one.
            Hashtable itemValueHash = new Hashtable();

            decimal toHomeRate = Convert.ToDecimal(drMain[TOHOMERATE_COL]);
            decimal localPaymentAmt = Convert.ToDecimal(drMain["LocalPaymentAmt"]);
            decimal accValue = 0m;
            decimal prevValue = 0m;
            foreach (DataRow drResult in dtResult.Rows) {
                long docKey = Convert.ToInt64(drResult["DocKey"]);

                if (itemValueHash.ContainsKey(docKey)) {
                    List<decimal> valuesList = (List<decimal>)itemValueHash[docKey];
                    if (valuesList.Count == 2) {
                        accValue = valuesList[0];
                        prevValue = valuesList[1];
                    }
                    else {
                        accValue = 0m;
                        prevValue = 0m;
                    }
                }
                else {
                    accValue = 0m;
                    prevValue = 0m;
                }

                // A home rate of 1 copies the balanced OrgAmount. Otherwise the unrounded amount
                // is converted, so rounding happens only once, inside CalcRoundedValue.
                decimal localAmount = (toHomeRate == 1) ? Convert.ToDecimal(drResult["OrgAmount"]) : Convert.ToDecimal(drResult["UnroundedOrgAmount"]) * toHomeRate;
                decimal roundedAmount = CalcRoundedValue(ref accValue, ref prevValue, localAmount);
                drResult["LocalAmount"] = roundedAmount;
                // After this loop, localPaymentAmt holds the gap between the header
                // LocalPaymentAmt and the sum of the rounded LocalAmounts.
                localPaymentAmt -= roundedAmount;

                if (itemValueHash.ContainsKey(docKey)) {
                    itemValueHash[docKey] = new List<decimal> { accValue, prevValue };
                }
                else {
                    itemValueHash.Add(docKey, new List<decimal> { accValue, prevValue });
                }

            }

            // Pushes the gap onto rows from the last one backwards, skipping rows at zero. A row
            // whose sign would flip is set to 0, and the rest of the gap carries to earlier rows.
            // Example: a gap of -0.01 on a last row of 5.00 makes it 4.99 and ends the loop.
            for (int i = dtResult.Rows.Count - 1; i >= 0; i--) {
                if (localPaymentAmt == 0m) {
                    break;
                }
                DataRow drResult = dtResult.Rows[i];
                decimal localAmount = Convert.ToDecimal(drResult["LocalAmount"]);
                if (localAmount == 0m) {
                    continue;
                }
                decimal newAmount = localAmount + localPaymentAmt;
                if (localAmount < 0m && newAmount > 0m || localAmount > 0m && newAmount < 0m) {
                    localPaymentAmt = newAmount;
                    newAmount = 0;
                }
                else {
                    localPaymentAmt = 0;
                }
                drResult["LocalAmount"] = newAmount;
            }

            // Just in case of rounding issue
            if (localPaymentAmt != 0m) {
                // Any gap still left is added to the last row with a non-zero UnroundedOrgAmount,
                // even if that flips its sign.
                for (int i = dtResult.Rows.Count - 1; i >= 0; i--) {
                    DataRow drResult = dtResult.Rows[i];
                    if (Convert.ToDecimal(drResult["UnroundedOrgAmount"]) != 0m) {
                        decimal localAmount = Convert.ToDecimal(drResult["LocalAmount"]);
                        drResult["LocalAmount"] = localAmount + localPaymentAmt;
                        break;
                    }
                }
            }

            // localPaymentAmt is reused, now holding the header PaymentAmt as the target for
            // Amount2. Amount2 converts with toCreditorRate and rounds each row on its own, with
            // no per-document running total.
            localPaymentAmt = Convert.ToDecimal(drMain["PaymentAmt"]);
            foreach (DataRow drResult in dtResult.Rows) {
                decimal amount2 = (toCreditorRate == 1) ? Convert.ToDecimal(drResult["OrgAmount"]) : Convert.ToDecimal(drResult["UnroundedOrgAmount"]) * toCreditorRate;
                decimal roundedAmount = myDecimalSetting.RoundCurrency(amount2);
                drResult["Amount2"] = roundedAmount;
                localPaymentAmt -= roundedAmount;
            }
            // Same backward spreading of the gap as for LocalAmount, this time against PaymentAmt.
            for (int i = dtResult.Rows.Count - 1; i >= 0; i--) {
                if (localPaymentAmt == 0m) {
                    break;
                }
                DataRow drResult = dtResult.Rows[i];
                decimal amount2 = Convert.ToDecimal(drResult["Amount2"]);
                if (amount2 == 0m) {
                    continue;
                }
                decimal newAmount = amount2 + localPaymentAmt;
                if (amount2 < 0m && newAmount > 0m || amount2 > 0m && newAmount < 0m) {
                    localPaymentAmt = newAmount;
                    newAmount = 0;
                }
                else {
                    localPaymentAmt = 0;
                }
                drResult["Amount2"] = newAmount;
            }

            // Just in case of rounding issue
            if (localPaymentAmt != 0m) {
                // Same last-resort step as for LocalAmount: whatever gap remains goes to the last
                // row with a non-zero UnroundedOrgAmount.
                for (int i = dtResult.Rows.Count - 1; i >= 0; i--) {
                    DataRow drResult = dtResult.Rows[i];
                    if (Convert.ToDecimal(drResult["UnroundedOrgAmount"]) != 0m) {
                        decimal amount2 = Convert.ToDecimal(drResult["Amount2"]);
                        drResult["Amount2"] = amount2 + localPaymentAmt;
                        break;
                    }
                }
            }

            return dtResult;
        }

        /// <summary>
        /// Adds value to the running total, rounds the total, and returns how far the rounded total
        /// moved since the previous call. Example with two-decimal rounding: inputs 0.333, 0.333
        /// and 0.334 return 0.33, 0.34 and 0.33, which add up to exactly 1.00.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue += value;
            decimal newValue2 = myDecimalSetting.RoundCurrency(accValue);
            decimal rValue = newValue2 - prevValue;
            prevValue = newValue2;
            return rValue;
        }

        /// <summary>
        /// Keeps the stored "PP" tax transaction in step with the header. A deleted header removes
        /// it, a newly cancelled one removes it, and an already cancelled one leaves it unchanged.
        /// A document dated before ActualDataStartPeriod removes it; any other header replaces it
        /// with what GetTaxTrans builds.
        /// </summary>
        public void PostTaxTrans(DataSet ds, DBSetting dbSetting) {
            string docType = "PP";

            DataRow drMain = ds.Tables[APPAYMENT_TABLE].Rows[0];

            CYDETOR.TelroNex.Tax.TaxTransCommand cmd = CYDETOR.TelroNex.Tax.TaxTransCommand.Create(dbSetting);
            // A deleted row is read through its Original version. A document that was already
            // cancelled before deletion has nothing to remove.
            if (drMain.RowState == DataRowState.Deleted) {
                if (!Convert.TextToBoolean(drMain[CANCELLED_COL, DataRowVersion.Original])) {
                    cmd.Remove(docType, Convert.ToInt64(drMain["DocKey", DataRowVersion.Original]));
                }
            }
            else {
                // Removal applies only when the cancel flag changed in this edit and is now true.
                if (drMain.RowState == DataRowState.Modified) {
                    bool currentCancelled = Convert.TextToBoolean(drMain[CANCELLED_COL]);
                    bool originalCancelled = Convert.TextToBoolean(drMain[CANCELLED_COL, DataRowVersion.Original]);
                    if (currentCancelled != originalCancelled && currentCancelled) {
                        cmd.Remove(docType, Convert.ToInt64(drMain["DocKey"]));
                        return;
                    }
                }
                if (Convert.TextToBoolean(drMain[CANCELLED_COL])) {
                }
                else {
                    DBRegistry registry = DBRegistry.Create(dbSetting);
                    DateTime docDate = Convert.ToDateTime(drMain["DocDate"]);
                    // Documents dated before ActualDataStartPeriod get their tax transaction
                    // removed instead of posted.
                    if (docDate.CompareTo(this.ActualDataStartPeriod.Date) < 0) {
                        cmd.Remove(docType, Convert.ToInt64(drMain["DocKey"]));
                        return;
                    }
                    // GetTaxTrans checks the same conditions again and here returns the entries
                    // built from bank-charge tax; AddReplace stores them in place of the existing
                    // ones.
                    CYDETOR.TelroNex.Tax.TaxTrans taxTrans = GetTaxTrans(ds, dbSetting);
                    cmd.AddReplace(taxTrans);
                }
            }
        }

        /// <summary>
        /// Returns a TaxTrans for doc type "PP" and the header DocKey. It is returned with nothing
        /// added when the header is deleted, newly or already cancelled, or dated before
        /// ActualDataStartPeriod.
        /// </summary>
        public CYDETOR.TelroNex.Tax.TaxTrans GetTaxTrans(DataSet ds, DBSetting dbSetting) {
            string docType = "PP";
            DataRow drMain = ds.Tables[APPAYMENT_TABLE].Rows[0];
            // The DocKey of a deleted row must come from its Original version, because its current
            // values can't be read.
            CYDETOR.TelroNex.Tax.TaxTrans taxTrans = new CYDETOR.TelroNex.Tax.TaxTrans(dbSetting, docType, Convert.ToInt64(drMain["DocKey", drMain.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));
            if (drMain.RowState == DataRowState.Deleted) {
                return taxTrans;
            }
            if (drMain.RowState == DataRowState.Modified) {
                bool currentCancelled = Convert.TextToBoolean(drMain[CANCELLED_COL]);
                bool originalCancelled = Convert.TextToBoolean(drMain[CANCELLED_COL, DataRowVersion.Original]);
                if (currentCancelled != originalCancelled && currentCancelled) {
                    return taxTrans;
                }
            }
            if (Convert.TextToBoolean(drMain[CANCELLED_COL])) {
                return taxTrans;
            }
            else {
                DBRegistry registry = DBRegistry.Create(dbSetting);
                DateTime docDate = Convert.ToDateTime(drMain["DocDate"]);
                if (docDate.CompareTo(this.ActualDataStartPeriod.Date) < 0) {
                    return taxTrans;
                }

                string docNo = drMain["DocNo"].ToString();
                decimal toHomeRate = Convert.ToDecimal(drMain[TOHOMERATE_COL]);
                string taxEntity = GetCreditorCompanyName(drMain["CreditorCode"].ToString());
                CYDETOR.TelroNex.Tax.TaxType taxTypes = CYDETOR.TelroNex.Tax.TaxType.Create(dbSetting);
                DataView dv = new DataView(ds.Tables[APPAYMENTDTL_TABLE]);
                dv.Sort = SEQ_COL;

                // Unlike GetPostingData, this does not filter on IsRCHQ; every payment detail is
                // visited in Seq order.
                DataTable dtPaymentMethods = GetPaymentMethodData();
                for (int i = 0; i < dv.Count; i++) {
                    DataRowView drv = dv[i];
                    string taxType = drv[BANKCHARGETAXTYPE_COL].ToString();
                    decimal taxAmtInTax = Convert.ToDecimal(drv[BANKCHARGETAX_COL]);
                    decimal toBankRate = Convert.ToDecimal(drv[TOBANKRATE_COL]);

                    // Converts bank currency to home currency through both header-relative rates.
                    // Example: toHomeRate 4.2 and toBankRate 1.4 give 3, before RoundCurrencyRate
                    // is applied.
                    decimal toTaxRate = myDecimalSetting.RoundCurrencyRate(toHomeRate / toBankRate);

                    // Only rows with a bank-charge tax type and a non-negative tax amount produce
                    // a purchase tax entry.
                    if (taxType.Length > 0 && taxAmtInTax >= 0) {
                        string paymentMethod = drv[PAYMENTMETHOD_COL].ToString();
                        string bankAccNo = "";
                        string creditCardCurrencyCode = "";
                        string businessRegistrationName = "";
                        string businessRegistrationNo = "";
                        string registerNo = "";
                        // Rows.Find matches on the payment method table's primary key. If there is
                        // no match, the account, currency and registration fields stay empty
                        // strings.
                        DataRow drPaymentMethod = dtPaymentMethods.Rows.Find(paymentMethod);
                        if (drPaymentMethod != null) {
                            bankAccNo = drPaymentMethod["BankChargeAccount"].ToString();
                            creditCardCurrencyCode = drPaymentMethod[CURRENCYCODE_COL].ToString();
                            businessRegistrationName = drPaymentMethod["BankChargeTaxBName"].ToString();
                            businessRegistrationNo = drPaymentMethod["BankChargeTaxBRNo"].ToString();
                            registerNo = drPaymentMethod["BankChargeTaxRegisterNo"].ToString();
                        }
                        decimal taxRate = Convert.ToDecimal(drv[BANKCHARGETAXRATE_COL]);
                        // Tax types flagged to use the transaction's account post to the payment
                        // method's bank charge account instead of the tax type's own account.
                        string taxAccNo = taxTypes.GetTaxAccount(taxType);
                        if (taxTypes.GetUseTransactionTaxAccount(taxType)) {
                            taxAccNo = bankAccNo;
                        }
                        decimal bankChargeInBankCurrency = Convert.ToDecimal(drv[BANKCHARGE_COL]);
                        // Home-currency amounts are passed unrounded.
                        decimal bankChargeInHomeCurrency = bankChargeInBankCurrency * toTaxRate;
                        decimal taxAmtInHome = taxAmtInTax * toTaxRate;

                        taxTrans.Add(taxType, CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase,
                            docNo, docDate, docDate,
                            drv[BANKCHARGEPROJNO_COL], drv[BANKCHARGEDEPTNO_COL],
                            bankAccNo, businessRegistrationName, creditCardCurrencyCode,
                            toTaxRate, bankChargeInBankCurrency, bankChargeInHomeCurrency, taxAmtInTax, taxAmtInHome,
                            Convert.ToInt64(drv["DtlKey"]),
                            Convert.ToInt32(drv["Seq"]),
                            taxRate,
                            taxAccNo,
                            businessRegistrationNo, registerNo,
                            drv[BANKCHARGETAXREFNO_COL].ToString(), "",
                            "", string.Empty, "BANK CHARGES",
                            null, "");
                    }
                }
                return taxTrans;
            }
        }

        /// <summary>
        /// Builds a "PP" TaxTrans for the given key with nothing added, the same shape GetTaxTrans
        /// returns for deleted or cancelled payments.
        /// </summary>
        public CYDETOR.TelroNex.Tax.TaxTrans GetRemovedTaxTrans(long docKey, DBSetting dbSetting) {
            string docType = "PP";            
            CYDETOR.TelroNex.Tax.TaxTrans taxTrans = new CYDETOR.TelroNex.Tax.TaxTrans(dbSetting, docType, docKey);            
            return taxTrans;
        }
    }
}
