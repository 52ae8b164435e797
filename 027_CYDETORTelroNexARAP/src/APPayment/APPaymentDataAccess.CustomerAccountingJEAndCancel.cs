/*
 * Checks and side postings for saving an A/P payment. The first check blocks changes to knock-offs
 * whose gain/loss date falls in the GST processing span when the knocked-off document has a bad
 * debt record of type BDR. The posting step builds or refreshes a linked journal entry that moves
 * SRCA-taxed invoice amounts between two tax accounts, in proportion to each knock-off. The audit
 * methods preview the tax transactions that this entry, or its removal, would produce. The link is
 * kept in the payment master row's REFERCAJEDOCKEY and REFERCAJEDOCNO columns. The posting method
 * writes these columns back after saving the entry, and the audit method reads them.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using System.Transactions;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.APPayment.Exceptions;
using CYDETOR.TelroNex.ARAP.APBadDebt;
using CYDETOR.TelroNex.Tax;
using System.IO;
using CYDETOR.TelroNex.RegistryID.Report;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.RegistryID.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public abstract partial class APPaymentDataAccess
    {
        /// <summary>
        /// Switch for the bad-debt knock-off check. It defaults to true, and
        /// CheckKnockOffDocBadDebt returns at once when it is false, so setting it false lets
        /// knock-offs of BDR documents be changed freely.
        /// </summary>
        internal bool CheckKnockOffBadDebt = true;





        /// <summary>
        /// Throws AppException at the first knock-off row whose change touches a gain/loss date
        /// inside the GST processing span and whose document has a BDR bad debt record. Unchanged
        /// rows are never checked, so knock-offs saved earlier are not re-checked on every save.
        /// </summary>
        protected void CheckKnockOffDocBadDebt(DataSet ds, DBSetting dbSetting)
        {
            if (YearEndClosing)
                return;

            if (!CheckKnockOffBadDebt)
                return;

            DataRow drCombine = ds.Tables[APPAYMENT_TABLE].Rows[0];
            APBadDebtCommand cmd = APBadDebtCommand.Create(dbSetting);

            // Both start as DBNull, so the HasValue tests below fail and no bad debt is loaded
            // when the scalar queries return null.
            DBDateTime fromDate = DBNull.Value;
            DBDateTime toDate = DBNull.Value;

            // MIN and MAX over all GSTProcessor rows give one continuous span from the earliest
            // start to the latest end, including any gap between processed periods.
            object objFromDate = dbSetting.ExecuteScalar("SELECT MIN(FromDate) FROM GSTProcessor");
            object objToDate = dbSetting.ExecuteScalar("SELECT MAX(ToDate) FROM GSTProcessor");

            if ((objFromDate != null) && (objToDate != null))
            {
                fromDate = Convert.ToDateTime(objFromDate);
                toDate = Convert.ToDateTime(objToDate);
            }

            foreach (DataRow drKnockOff in ds.Tables[APPAYMENTKNOCKOFF_TABLE].Rows)
            {
                APBadDebtEntity APBadDebt = null;

                long knockOffDocKey;
                string knockOffDocType;
                string knockOffDocNo;

                // Reading the current version of a deleted DataRow throws, so deleted knock-offs
                // are identified from their Original version.
                if (drKnockOff.RowState != DataRowState.Deleted)
                {
                    knockOffDocKey = Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL]);
                    knockOffDocType = drKnockOff[KNOCKOFFDOCTYPE_COL].ToString();
                    knockOffDocNo = drKnockOff[KNOCKOFFDOCNO_COL].ToString();
                }
                else
                {
                    knockOffDocKey = Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL, DataRowVersion.Original]);
                    knockOffDocType = drKnockOff[KNOCKOFFDOCTYPE_COL, DataRowVersion.Original].ToString();
                    knockOffDocNo = drKnockOff[KNOCKOFFDOCNO_COL, DataRowVersion.Original].ToString();
                }

                // The description and date text only feed the error message thrown at the end of
                // the loop.
                string knockOffDocTypeDesp = string.Empty;
                string knockOffDateRange = string.Empty;
                // Any knock-off type other than "PB" is labelled as a debit note in the message.
                if (knockOffDocType == "PB")
                    knockOffDocTypeDesp = "A/P Invoice";
                else
                    knockOffDocTypeDesp = "A/P Debit Note";

                // Added and deleted rows are tested on their single gain/loss date, with both ends
                // inclusive. For example, with a span of 01/01 to 31/03, a row dated 31/03 loads
                // its bad debt record and one dated 01/04 does not.
                if ((drKnockOff.RowState == DataRowState.Deleted) || (drKnockOff.RowState == DataRowState.Added))
                {
                    DateTime gainLossDate = drKnockOff.RowState != DataRowState.Deleted ? Convert.ToDateTime(drKnockOff[GAINLOSSDATE_COL]) : Convert.ToDateTime(drKnockOff[GAINLOSSDATE_COL, DataRowVersion.Original]);
                    // Invariant culture keeps the dd/MM/yyyy text identical whatever the thread
                    // culture is.
                    knockOffDateRange = gainLossDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    if (fromDate.HasValue && toDate.HasValue && gainLossDate.CompareTo((DateTime)fromDate) >= 0 && gainLossDate.CompareTo((DateTime)toDate) <= 0)
                        APBadDebt = cmd.LoadAPBadDebt(knockOffDocKey, knockOffDocType);
                }
                else if (drKnockOff.RowState == DataRowState.Modified)
                {
                    // A modified row is tested only when its amount or gain/loss date actually
                    // changed, and it qualifies if either the old or the new date lies in the
                    // span. Moving a date from 15/02 to 15/05 with a span of 01/01 to 31/03 is
                    // therefore still caught, through the old date.
                    decimal amountOld = Convert.ToDecimal(drKnockOff["Amount", DataRowVersion.Original]);
                    decimal amountNew = Convert.ToDecimal(drKnockOff["Amount"]);
                    DateTime gainLossDateOld = Convert.ToDateTime(drKnockOff[GAINLOSSDATE_COL, DataRowVersion.Original]);
                    DateTime gainLossDateNew = Convert.ToDateTime(drKnockOff[GAINLOSSDATE_COL]);
                    knockOffDateRange = string.Format("{0} to {1}", gainLossDateOld.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), gainLossDateNew.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                    if ((amountOld != amountNew || gainLossDateOld != gainLossDateNew) && fromDate.HasValue && toDate.HasValue)
                    {
                        if ((gainLossDateOld.CompareTo((DateTime)fromDate) >= 0 && gainLossDateOld.CompareTo((DateTime)toDate) <= 0) ||
                            (gainLossDateNew.CompareTo((DateTime)fromDate) >= 0 && gainLossDateNew.CompareTo((DateTime)toDate) <= 0))
                        {
                            APBadDebt = cmd.LoadAPBadDebt(knockOffDocKey, knockOffDocType);
                        }
                    }
                }

                // Only the BDR bad debt type blocks the change; a record of any other type, or no
                // record, lets the knock-off through.
                if ((APBadDebt != null) && (APBadDebt.BadDebtType == APBadDebtType.BDR))
                {
                    //This k/o belongs to a bad debt relief.
                    throw new AppException(Localizer.GetString(APPaymentString.UnableUpdateKnockOffAPInvoiceOrAPDN, knockOffDocTypeDesp, knockOffDocNo, knockOffDateRange));
                }
            }
        }
        // Do auto customer accounting JE
        protected void PostCustomerAccountingJE(DataSet ds, string userID, DBSetting dbSetting, string docNoFormat)
        {
            // An empty tax base currency in the registry falls back to the local currency, so the
            // SGD test below then compares the local currency code.
            string localCur = myGeneralSetting.LocalCurrencyCode;
            string taxBaseCur = DBRegistry.Create(dbSetting).GetString(new TaxBaseCurrencyCode());
            if (taxBaseCur.Length == 0)
                taxBaseCur = localCur;

            bool hasKnockOffTaxTrans = false;

            DataTable knockOffTable = ds.Tables[APPAYMENTKNOCKOFF_TABLE];
            foreach (DataRow drKnockOff in knockOffTable.Rows)
            {
                // A knock-off qualifies when it is not deleted, is of type PB, has a non-zero
                // amount, and its invoice has SRCA detail lines with a non-zero summed NetAmount
                // while ReferCAJEIsPayment is 'T'. A null flag counts as 'F'. The scan stops at
                // the first match.
                if (drKnockOff.RowState != DataRowState.Deleted && drKnockOff[KNOCKOFFDOCTYPE_COL].ToString() == "PB" && Convert.ToDecimal(drKnockOff["Amount"]) != 0m
                    && (decimal)dbSetting.ExecuteScalar("Select Coalesce(SUM(B.NetAmount), 0) From APInvoice A Inner Join APInvoiceDTL B ON A.DocKey=B.DocKey Where B.DocKey=? AND B.TaxType='SRCA' AND ISNull(A.ReferCAJEIsPayment, 'F') = 'T'", Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL])) != 0)
                {
                    hasKnockOffTaxTrans = true;
                    break;
                }
            }

            // No entry is built unless some knock-off qualifies and the tax base currency is SGD.
            // An existing linked entry is then kept, with its detail lines cleared.
            bool buildDetails = hasKnockOffTaxTrans && taxBaseCur == "SGD";
            if (!buildDetails && ds.Tables[APPAYMENT_TABLE].Rows[0][REFERCAJEDOCKEY_COL] == DBNull.Value)
                return;

            DataRow drCombine = ds.Tables[APPAYMENT_TABLE].Rows[0];
            string creditorCurrencyCode = ((object)dbSetting.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", drCombine["CreditorCode"].ToString())).ToString();

            JournalEntryCommand jeCmd = JournalEntryCommand.Create(dbSetting);
            jeCmd.AllowByPassTaxTransSeverity = true;

            JournalEntry je = null;
            if (drCombine[REFERCAJEDOCKEY_COL] != DBNull.Value)
            {
                // A linked entry is uncancelled before editing, so the refreshed entry is saved
                // live. This also happens when nothing qualifies and the entry ends up with no
                // detail lines.
                jeCmd.UncancelDocument(Convert.ToInt64(drCombine[REFERCAJEDOCKEY_COL]), userID);
                je = jeCmd.Edit(Convert.ToInt64(drCombine[REFERCAJEDOCKEY_COL]));
            }
            else
            {
                je = jeCmd.AddNew();
            }

            // Fallback when Edit finds no entry for the stored key, so the payment ends up
            // linked to a live entry whenever some knock-off qualifies.
            if (je == null && !buildDetails)
                return;
            if (je == null)
                je = jeCmd.AddNew();


            // The header mirrors the payment. A stored entry number is reused so the entry keeps
            // its number across saves; otherwise the number is left to docNoFormat.
            je.DocDate = Convert.ToDateTime(drCombine["DocDate"]);
            if (drCombine[REFERCAJEDOCNO_COL].ToString().Length > 0)
                je.DocNo = drCombine[REFERCAJEDOCNO_COL].ToString();
            je.DocNoFormatName = docNoFormat;
            je.Description = Localizer.GetString(APPaymentString.CustomerAccountingPostedFromAPPayment, drCombine["DocNo"].ToString());
            je.CurrencyCode = creditorCurrencyCode;
            // The rate is the home rate divided by the creditor rate, and a zero creditor rate
            // counts as 1. For example, 3.0 / 1.5 gives 2.0, while 3.0 with a creditor rate of 0
            // gives 3.0.
            je.CurrencyRate = Convert.ToDecimal(drCombine[TOHOMERATE_COL]) / (Convert.ToDecimal(drCombine[TOCREDITORRATE_COL]) == 0m ? 1m : Convert.ToDecimal(drCombine[TOCREDITORRATE_COL]));

            // Details are rebuilt from scratch on every save, so repeated saves never duplicate
            // lines from earlier knock-offs.
            je.ClearDetails();
            string srCAType = "SRCA-C";
            string txCAType = "TXCA";
            string srCAAccount = string.Empty;
            string txCAAccount = string.Empty;

            TaxType taxType = TaxType.Create(dbSetting);
            // Both tax accounts are looked up once here and reused for every knock-off pair below.
            srCAAccount = taxType.GetTaxAccount(srCAType);
            txCAAccount = taxType.GetTaxAccount(txCAType);


            foreach (DataRow drKnockOff in knockOffTable.Rows)
            {
                // When buildDetails is false this loop adds nothing, and an existing linked entry
                // is saved with no detail lines.
                if (buildDetails && drKnockOff.RowState != DataRowState.Deleted && drKnockOff[KNOCKOFFDOCTYPE_COL].ToString() == "PB")
                {
                    decimal knockOffAmount = Convert.ToDecimal(drKnockOff["Amount"]);
                    if (knockOffAmount != 0m)
                    {
                        decimal srCATaxableAmount = (decimal)dbSetting.ExecuteScalar("Select Coalesce(SUM(B.NetAmount), 0) From APInvoice A Inner Join APInvoiceDTL B ON A.DocKey=B.DocKey Where B.DocKey=? AND B.TaxType='SRCA' AND ISNull(A.ReferCAJEIsPayment, 'F') = 'T'", Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL]));
                        if (srCATaxableAmount != 0)
                        {
                            decimal invoiceNetTotal = (decimal)dbSetting.ExecuteScalar("Select Coalesce(NetTotal, 0) From APInvoice Where DocKey=?", Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL]));
                            // The invoice's SRCA share is scaled by the knock-off amount. For
                            // example, SRCA net of 600 on an invoice NetTotal of 1000, with a
                            // knock-off of 500, gives 600 / 1000 × 500 = 300.
                            decimal transferTaxableAmount = (srCATaxableAmount) / invoiceNetTotal * knockOffAmount;

                            string docNo = string.Empty;
                            string supplierInvoiceNo = string.Empty;
                            string taxBName = string.Empty;
                            string taxBRNo = string.Empty;
                            string taxRegisitrationNo = string.Empty;

                            // The left join keeps the invoice row when its creditor is missing,
                            // leaving the company and registration fields empty. If no invoice row
                            // is found, all five strings stay empty.
                            DataRow drInvoiceInfo = dbSetting.GetFirstDataRow("Select A.DocNo, A.SupplierInvoiceNo, B.CompanyName, B.RegisterNo, B.TaxRegisterNo From APInvoice A Left Outer Join Creditor B On A.CreditorCode = B.AccNo Where A.DocKey=?", Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL]));
                            if (drInvoiceInfo != null)
                            {
                                docNo = drInvoiceInfo["DocNo"].ToString();
                                supplierInvoiceNo = drInvoiceInfo["SupplierInvoiceNo"].ToString();
                                taxBName = drInvoiceInfo["CompanyName"].ToString();
                                taxBRNo = drInvoiceInfo["RegisterNo"].ToString();
                                taxRegisitrationNo = drInvoiceInfo["TaxRegisterNo"].ToString();
                            }
                            
                            // Each qualifying knock-off adds a pair of lines with the same taxable
                            // amount: a TXCA debit marked as a purchase and an SRCA-C credit
                            // marked as a supply, so the pair balances.
                            JournalEntryDetail jeDtlDebit = je.AddDetail();
                            jeDtlDebit.AccNo = txCAAccount;
                            jeDtlDebit.Description = Localizer.GetString(APPaymentString.CustomerAccountingPostedFromAPInvoice, docNo);
                            jeDtlDebit.TaxableDR = transferTaxableAmount;
                            jeDtlDebit.SupplyPurchase = TaxSupplyPurchase.Purchase;
                            jeDtlDebit.TaxType = txCAType;
                            jeDtlDebit.TaxBName = taxBName;
                            jeDtlDebit.TaxBRNo = taxBRNo;
                            jeDtlDebit.TaxRegisterNo = taxRegisitrationNo;
                            // The supplier's own invoice number is preferred as the tax reference,
                            // with the internal invoice number used when it is blank.
                            jeDtlDebit.TaxRefNo = supplierInvoiceNo.Length > 0 ? supplierInvoiceNo : docNo;

                            JournalEntryDetail jeDtlCredit = je.AddDetail();
                            jeDtlCredit.AccNo = srCAAccount;
                            jeDtlCredit.Description = Localizer.GetString(APPaymentString.CustomerAccountingPostedFromAPInvoice, docNo);
                            jeDtlCredit.TaxableCR = transferTaxableAmount;
                            jeDtlCredit.SupplyPurchase = TaxSupplyPurchase.Supply;
                            jeDtlCredit.TaxType = srCAType;
                            jeDtlCredit.TaxBName = taxBName;
                            jeDtlCredit.TaxBRNo = taxBRNo;
                            jeDtlCredit.TaxRegisterNo = taxRegisitrationNo;
                            jeDtlCredit.TaxRefNo = supplierInvoiceNo.Length > 0 ? supplierInvoiceNo : docNo;
                        }
                    }
                }
            }
            // After the save, the entry's key and number are written only into the payment DataSet
            // row. They persist only when that row is itself saved.
            je.Save(userID);

            drCombine[REFERCAJEDOCKEY_COL] = je.DocKey;
            drCombine[REFERCAJEDOCNO_COL] = je.DocNo;
        }

        /// <summary>
        /// Builds the same entry as PostCustomerAccountingJE in memory, without saving it, and
        /// returns the tax transaction audit it would produce. It returns null when the payment has
        /// no usable linked entry and nothing qualifies.
        /// </summary>
        protected TaxTransAudit CheckCustomerAccountingJETaxTransAudit(DataSet ds, DBSetting dbSetting, string docNoFormat)
        {
            TaxTransAudit taxAudit = null;

            JournalEntryCommand jeCmd = JournalEntryCommand.Create(dbSetting);
            DBRegistry dbReg = DBRegistry.Create(dbSetting);

            DataRow drCombine = ds.Tables[APPAYMENT_TABLE].Rows[0];
            string creditorCurrencyCode = ((object)dbSetting.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", drCombine["CreditorCode"].ToString())).ToString();

            JournalEntry je = null;
            if (drCombine[REFERCAJEDOCKEY_COL] != DBNull.Value)
            {
                // Any failure to load the linked entry is treated as having no entry, so the
                // preview falls through to the add-new path.
                try { je = jeCmd.Edit(Convert.ToInt64(drCombine[REFERCAJEDOCKEY_COL])); }
                catch (Exception) { je = null; }
            }

            {
                string localCur = myGeneralSetting.LocalCurrencyCode;
                string taxBaseCur = DBRegistry.Create(dbSetting).GetString(new TaxBaseCurrencyCode());
                if (taxBaseCur.Length == 0)
                    taxBaseCur = localCur;

                bool hasKnockOffTaxTrans = false;

                DataTable knockOffTable = ds.Tables[APPAYMENTKNOCKOFF_TABLE];
                foreach (DataRow drKnockOff in knockOffTable.Rows)
                {
                    if (drKnockOff.RowState != DataRowState.Deleted && drKnockOff[KNOCKOFFDOCTYPE_COL].ToString() == "PB" && Convert.ToDecimal(drKnockOff["Amount"]) != 0m
                        && (decimal)dbSetting.ExecuteScalar("Select Coalesce(SUM(B.NetAmount), 0) From APInvoice A Inner Join APInvoiceDTL B ON A.DocKey=B.DocKey Where B.DocKey=? AND B.TaxType='SRCA' AND ISNull(A.ReferCAJEIsPayment, 'F') = 'T'", Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL])) != 0)
                    {
                        hasKnockOffTaxTrans = true;
                        break;
                    }
                }

                // Without a linked entry, a new unsaved entry is created only when some knock-off
                // qualifies under an SGD tax base.
                if (je == null)
                {
                    if (!hasKnockOffTaxTrans || taxBaseCur != "SGD")
                        return taxAudit;

                    je = jeCmd.AddNew();
                }
                else
                {
                    // When the payment is being uncancelled, the in-memory entry is marked not
                    // cancelled. This mirrors the UncancelDocument call that
                    // PostCustomerAccountingJE makes before editing.
                    if (drCombine.RowState == DataRowState.Modified)
                    {
                        bool oldCancelled = Convert.TextToBoolean(drCombine[CANCELLED_COL, DataRowVersion.Original]);
                        bool newCancelled = Convert.TextToBoolean(drCombine[CANCELLED_COL]);
                        if (newCancelled != oldCancelled && newCancelled == false)
                            je.DataTableMaster.Rows[0][CANCELLED_COL] = Convert.BooleanToText(false);
                    }

                    je.ClearDetails();
                    // An existing entry with nothing to build is audited with its details cleared,
                    // matching what the posting method would save.
                    if (!hasKnockOffTaxTrans || taxBaseCur != "SGD")
                        return jeCmd.GetTaxTrans(je.JournalEntryDataSet, dbSetting, true).GetTaxTransAudit();
                }
            }

            je.DocDate = Convert.ToDateTime(drCombine["DocDate"]);
            if (drCombine[REFERCAJEDOCNO_COL].ToString().Length > 0)
                je.DocNo = drCombine[REFERCAJEDOCNO_COL].ToString();
            je.DocNoFormatName = docNoFormat;
            je.Description = Localizer.GetString(APPaymentString.CustomerAccountingPostedFromAPPayment, drCombine["DocNo"].ToString());
            je.CurrencyCode = creditorCurrencyCode;
            je.CurrencyRate = Convert.ToDecimal(drCombine[TOHOMERATE_COL]) / (Convert.ToDecimal(drCombine[TOCREDITORRATE_COL]) == 0m ? 1m : Convert.ToDecimal(drCombine[TOCREDITORRATE_COL]));

            // On the existing-entry path the details were already cleared above; on the add-new
            // path this clear runs on the fresh entry.
            je.ClearDetails();
            string srCAType = "SRCA-C";
            string txCAType = "TXCA";

            DataTable knockOffTable2 = ds.Tables[APPAYMENTKNOCKOFF_TABLE];

            TaxType taxType = TaxType.Create(dbSetting);
            foreach (DataRow drKnockOff in knockOffTable2.Rows)
            {
                if (drKnockOff.RowState != DataRowState.Deleted && drKnockOff[KNOCKOFFDOCTYPE_COL].ToString() == "PB")
                {
                    decimal knockOffAmount = Convert.ToDecimal(drKnockOff["Amount"]);
                    if (knockOffAmount != 0m)
                    {
                        decimal srCATaxableAmount = (decimal)dbSetting.ExecuteScalar("Select Coalesce(SUM(B.NetAmount), 0) From APInvoice A Inner Join APInvoiceDTL B ON A.DocKey=B.DocKey Where B.DocKey=? AND B.TaxType='SRCA' AND ISNull(A.ReferCAJEIsPayment, 'F') = 'T'", Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL]));
                        if (srCATaxableAmount != 0)
                        {
                            decimal invoiceNetTotal = (decimal)dbSetting.ExecuteScalar("Select Coalesce(NetTotal, 0) From APInvoice Where DocKey=?", Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL]));
                            decimal transferTaxableAmount = (srCATaxableAmount) / invoiceNetTotal * knockOffAmount;

                            string docNo = string.Empty;
                            string supplierInvoiceNo = string.Empty;
                            string taxBName = string.Empty;
                            string taxBRNo = string.Empty;
                            string taxRegisitrationNo = string.Empty;

                            DataRow drInvoiceInfo = dbSetting.GetFirstDataRow("Select A.DocNo, A.SupplierInvoiceNo, B.CompanyName, B.RegisterNo, B.TaxRegisterNo From APInvoice A Left Outer Join Creditor B On A.CreditorCode = B.AccNo Where A.DocKey=?", Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL]));
                            if (drInvoiceInfo != null)
                            {
                                docNo = drInvoiceInfo["DocNo"].ToString();
                                supplierInvoiceNo = drInvoiceInfo["SupplierInvoiceNo"].ToString();
                                taxBName = drInvoiceInfo["CompanyName"].ToString();
                                taxBRNo = drInvoiceInfo["RegisterNo"].ToString();
                                taxRegisitrationNo = drInvoiceInfo["TaxRegisterNo"].ToString();
                            }
                            
                            JournalEntryDetail jeDtlDebit = je.AddDetail();
                            // Unlike the posting method, the tax account is looked up for each
                            // line here rather than once before the loop.
                            jeDtlDebit.AccNo = taxType.GetTaxAccount(txCAType);
                            jeDtlDebit.Description = Localizer.GetString(APPaymentString.CustomerAccountingPostedFromAPInvoice, docNo);
                            jeDtlDebit.TaxableDR = transferTaxableAmount;
                            jeDtlDebit.SupplyPurchase = TaxSupplyPurchase.Purchase;
                            jeDtlDebit.TaxType = txCAType;
                            jeDtlDebit.TaxBName = taxBName;
                            jeDtlDebit.TaxBRNo = taxBRNo;
                            jeDtlDebit.TaxRegisterNo = taxRegisitrationNo;
                            jeDtlDebit.TaxRefNo = supplierInvoiceNo.Length > 0 ? supplierInvoiceNo : docNo;

                            JournalEntryDetail jeDtlCredit = je.AddDetail();
                            jeDtlCredit.AccNo = taxType.GetTaxAccount(srCAType);
                            jeDtlCredit.Description = Localizer.GetString(APPaymentString.CustomerAccountingPostedFromAPInvoice, docNo);
                            jeDtlCredit.TaxableCR = transferTaxableAmount;
                            jeDtlCredit.SupplyPurchase = TaxSupplyPurchase.Supply;
                            jeDtlCredit.TaxType = srCAType;
                            jeDtlCredit.TaxBName = taxBName;
                            jeDtlCredit.TaxBRNo = taxBRNo;
                            jeDtlCredit.TaxRegisterNo = taxRegisitrationNo;
                            jeDtlCredit.TaxRefNo = supplierInvoiceNo.Length > 0 ? supplierInvoiceNo : docNo;
                        }
                    }
                }
            }
            // The audit comes from the entry's in-memory dataset, so the result reflects the
            // rebuilt lines without anything being saved.
            taxAudit = jeCmd.GetTaxTrans(je.JournalEntryDataSet, dbSetting, true).GetTaxTransAudit();
            return taxAudit;
        }

        /// <summary>
        /// Audits the tax transactions that would disappear if the linked entry were deleted. It
        /// returns null when the payment has no link.
        /// </summary>
        protected TaxTransAudit CheckRemovedCustomerAccountingJETaxTransAudit(object referCAJEDocKey, DBSetting dbSetting)
        {
            TaxTransAudit taxAudit = null;
            if (referCAJEDocKey == DBNull.Value)
                return taxAudit;

            taxAudit = JournalEntryCommand.Create(dbSetting).GetDeletedTaxTrans(Convert.ToInt64(referCAJEDocKey), dbSetting).GetTaxTransAudit();
            return taxAudit;
        }

        /// <summary>
        /// Cancelling goes through GetAPPayment and SaveAPPayment rather than a direct update, so
        /// everything SaveAPPayment does on save also runs here.
        /// </summary>
        public void CancelAPPayment(long docKey, string userID)
        {
            APPaymentEntity aPayment = GetAPPayment(docKey);
            aPayment.APPaymentTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(true);
            SaveAPPayment(aPayment, userID);
        }

        /// <summary>
        /// The document number is resolved to a key with GetDocKey, and the call is then handled by
        /// the key overload.
        /// </summary>
        public void CancelAPPayment(string docNo, string userID)
        {
            CancelAPPayment(GetDocKey(docNo), userID);
        }

        public void UncancelAPPayment(long docKey, string userID)
        {
            APPaymentEntity aPayment = GetAPPayment(docKey);
            aPayment.APPaymentTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(false);
            SaveAPPayment(aPayment, userID);
        }

        public void UncancelAPPayment(string docNo, string userID)
        {
            UncancelAPPayment(GetDocKey(docNo), userID);
        }

        /// <summary>
        /// Every key is attempted, even after a failure. An AbortException skips that key silently,
        /// and any other exception is recorded against its key. One DeleteAPPaymentException
        /// holding all recorded errors is thrown at the end, and an empty array does nothing.
        /// </summary>
        public void DeleteAPPayments(long[] docKey, string userID)
        {
            if (docKey == null)
                throw new ArgumentNullException("docKey");
            DeleteAPPaymentException deleteEx = new DeleteAPPaymentException();
            for (int i = 0; i < docKey.Length; i++)
            {
                try
                {
                    DeleteAPPayment(docKey[i], userID);
                }
                catch (AbortException)
                {
                }
                catch (Exception ex)
                {
                    deleteEx.SetError(docKey[i], ex);
                }
            }
            if (deleteEx.Error.Count > 0)
                throw deleteEx;
        }

        public static APPaymentDataAccess Create(DBSetting dbSetting)
        {
            // Only the SQL server type is supported; any other type throws ArgumentException. The
            // settings objects are fetched for this dbSetting, and the fiscal periods are copied
            // from the fiscal year object.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                SqlAPPaymentDataAccess result = new SqlAPPaymentDataAccess(dbSetting);
                result.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
                result.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
                result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
                result.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
                result.FiscalYearStartPeriod = result.myFiscalYear.FiscalYearStartPeriod;
                result.ActualDataStartPeriod = result.myFiscalYear.ActualDataStartPeriod;
                return result;
            }
            throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
        }
}
}
