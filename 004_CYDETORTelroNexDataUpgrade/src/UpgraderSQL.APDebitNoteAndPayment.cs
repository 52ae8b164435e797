/*
 * Moves supplier debit notes and supplier payments read over an ODBC connection (tables RDN,
 * RDNDTL, PAYBILL, PBDTL and BILL) into the APDN and APPayment documents of the SQL database, and
 * can strip knock-offs from saved payments. UpgradeAPDN and UpgradeAPPayment follow the same path.
 * The options pick a source query, the current SQL rows are loaded into memory for duplicate
 * detection, and each source row is mapped onto an entity that is saved through its data access
 * object. Documents dated on or after myFiscalYear.ActualDataStartDate keep their own detail and
 * tax. Earlier ones are collapsed into one brought-forward amount. Payments knock off invoices and
 * debit notes by supplier document number, capped at the outstanding amount the AP data access
 * reports, and a failure on one document is logged before the loop moves on unless
 * StopWhenDocumentError is set.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Odbc;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APPayment;
using DataConvert = CYDETOR.Data.Convert;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        private void UpgradeAPDN()
        {
            // Label used in the progress text, log lines and error messages for every debit note
            // in this run.
            string outstandingDocType = UpgradeAPDNName;

            OdbcCommand rdnSQLCmd = null;

            // The query depends on the options. A full AP document upgrade takes every RDN row, or
            // in smart import only rows with no Source or dated before the actual data start date.
            // Opening-balance-only takes just the rows before that date, and with neither option
            // the method returns without touching anything. Ordering by date then number means
            // documents are saved in date order.
            if (myOption.UpgradeAPDocuments)
            {
                if (myOption.ARAPOption != ImportARAPOption.SmartImportARAP)
                {
                    rdnSQLCmd = new OdbcCommand("SELECT * FROM RDN ORDER BY RDNDate, RDNNo", myParadoxConn);
                }
                else
                {
                    rdnSQLCmd = new OdbcCommand("SELECT * FROM RDN WHERE (Source IS NULL) OR (RDNDate < ?) ORDER BY RDNDate, RDNNo", myParadoxConn);
                    // The single ODBC placeholder is positional, so this value binds to the ? by
                    // order; the name given does not matter.
                    rdnSQLCmd.Parameters.AddWithValue("RDNDate", myFiscalYear.ActualDataStartDate);
                }
            }
            else
                if (myOption.UpgradeOpeningBalance)
                {
                    rdnSQLCmd = new OdbcCommand("SELECT * FROM RDN WHERE (RDNDate < ?) ORDER BY RDNDate, RDNNo", myParadoxConn);
                    rdnSQLCmd.Parameters.AddWithValue("RDNDate", myFiscalYear.ActualDataStartDate);
                }
                else
                    return;

            // The whole header result is buffered in memory before any document is written.
            DataTable rdnTable = new DataTable();
            OdbcDataAdapter rdnDataReader = new OdbcDataAdapter(rdnSQLCmd);
            rdnDataReader.Fill(rdnTable);

            // Prepared once and re-run per current-period document with its RDNKey; lines come
            // back in Seq order, which becomes the order of the new detail lines.
            OdbcCommand rdndtlSQLCmd = new OdbcCommand("SELECT * FROM RDNDTL WHERE RDNKey=? ORDER BY Seq", myParadoxConn);
            DataTable rdndtlTable = new DataTable();
            OdbcDataAdapter rdndtlDataReader = new OdbcDataAdapter(rdndtlSQLCmd);

            // Snapshot of existing debit notes used for smart detection. It is read once, so debit
            // notes saved later in this loop are not in it, and a repeated creditor and number in
            // the source will not match the copy just saved.
            SqlCommand sourceSQLCmd = new SqlCommand("SELECT CreditorCode, SupplierDNNo, DocNo, DocKey, DocDate, NetTotal FROM APDN ORDER BY CreditorCode, SupplierDNNo", myConn);

            DataTable sourceTable = new DataTable();
            SqlDataAdapter sourceDataReader = new SqlDataAdapter(sourceSQLCmd);
            sourceDataReader.Fill(sourceTable);
            sourceTable.DefaultView.Sort = "CreditorCode, SupplierDNNo";

            // Creditor terms are loaded once to fill DisplayTerm when the source row has none.
            // AccNo is made the primary key so Rows.Find can look a creditor up by code, which
            // requires AccNo to be unique and non-null or the assignment throws.
            SqlCommand creditorSQLCmd = new SqlCommand("SELECT AccNo, DisplayTerm FROM Creditor", myConn);
            DataTable creditorTable = new DataTable();
            SqlDataAdapter creditorDataReader = new SqlDataAdapter(creditorSQLCmd);
            creditorDataReader.Fill(creditorTable);
            creditorTable.PrimaryKey = new DataColumn[] { creditorTable.Columns["AccNo"] };

            APDNDataAccess dataAccess = APDNDataAccess.Create(myDBSetting);

            // Starts at 1 because the post-increment in the progress call reports the current
            // row's position, 1 through total.
            int importedCount = 1;
            int total = rdnTable.Rows.Count;

            SetProgressionAction(outstandingDocType, ActionUpgrading);

            foreach (DataRow rdnRow in rdnTable.Rows)
            {
                string docNo = rdnRow["RDNNo"].ToString();
                string creditorCode = rdnRow["CreditorCode"].ToString();

                DateTime docDate = DataConvert.ToDateTime(rdnRow["RDNDate"]);
                // Both amounts are rounded to currency precision so the later equality checks
                // against existing rows and saved totals compare like with like.
                decimal netTotal = myDecimalSetting.RoundCurrency(rdnRow["RDNAmt"]);
                decimal localNetTotal = myDecimalSetting.RoundCurrency(rdnRow["LocalRDNAmt"]);

                ShowUpgradeProgress(total, importedCount++, outstandingDocType + ":" + docNo);

                // With LogDocumentNo, each number is written to the log before the document is
                // processed, so the last entry names the document being handled when a failure
                // follows.
                if (myOption.LogDocumentNo) WriteErrorLog(outstandingDocType + ":" + docNo + "\n");

                try
                {
                    //Smart Detection
                    DataRow existingRow = null;
                    // Finds existing debit notes with the same creditor and supplier debit note
                    // number; both values pass through StringHelper.ToSingleQuoteString before
                    // being placed between quotes in the filter expression.
                    DataRow[] existingRows = sourceTable.Select(string.Format("CreditorCode='{0}' AND SupplierDNNo='{1}'", StringHelper.ToSingleQuoteString(creditorCode), StringHelper.ToSingleQuoteString(docNo)));
                    // With several candidates, the first one matching both rounded net total and
                    // date wins, then date alone. If none shares the date, existingRow stays null
                    // and a new debit note is created even though rows with that number exist. A
                    // single candidate is taken without further checks.
                    if (existingRows.Length > 1)
                    {
                        for (int i = 0; i < existingRows.Length; i++)
                        {
                            if (myDecimalSetting.RoundCurrency(existingRows[i]["NetTotal"]) == netTotal && DataConvert.ToDateTime(existingRows[i]["DocDate"]) == docDate)
                            {
                                existingRow = existingRows[i];
                                break;
                            }
                        }
                        if (existingRow == null)
                        {
                            for (int i = 0; i < existingRows.Length; i++)
                            {
                                if (DataConvert.ToDateTime(existingRows[i]["DocDate"]) == docDate)
                                {
                                    existingRow = existingRows[i];
                                    break;
                                }
                            }
                        }
                    }
                    else if (existingRows.Length > 0)
                        existingRow = existingRows[0];

                    // Only in smart import is a match with identical net total and date treated as
                    // already upgraded and skipped; otherwise a matched row is reloaded and
                    // overwritten from the source. Example: an existing 150.00 with the same date
                    // as a source 150.00 is skipped, while 150.00 against a source 149.50 is
                    // rewritten.
                    if (existingRow != null && myOption.ARAPOption == ImportARAPOption.SmartImportARAP && myDecimalSetting.RoundCurrency(existingRow["NetTotal"]) == netTotal && DataConvert.ToDateTime(existingRow["DocDate"]) == docDate)
                        continue;
                    //Smart Detection

                    if (docDate >= myFiscalYear.ActualDataStartDate)
                    {
                        // Clearing the parameters and the table before Fill keeps the previous
                        // document's key and lines from carrying over; documents before the start
                        // date skip this and never read their details.
                        rdndtlSQLCmd.Parameters.Clear();
                        rdndtlSQLCmd.Parameters.AddWithValue("RDNKey", DataConvert.ToInt32(rdnRow["RDNKey"]));
                        rdndtlTable.Clear();
                        rdndtlDataReader.Fill(rdndtlTable);
                    }

                    // Agent, terms and journal type codes go to these helpers for every document,
                    // brought-forward ones included, before the entity is filled.
                    AddToPurchaseAgent(rdnRow[UpgradeAgentName].ToString());
                    AddToTerms(rdnRow["DisplayTerm"].ToString());
                    AddToJournalType(rdnRow["JGNo"].ToString(), JournalEntryType.APInvoiceDN);

                    APDNEntity thisRDN = null;
                    APDNDTLEntity thisRDNDtl = null;

                    if (existingRow == null)
                    {
                        thisRDN = dataAccess.NewAPDN();
                    }
                    else
                    {
                        // Loading the matched document by DocKey makes the save update it instead
                        // of adding a second copy.
                        thisRDN = dataAccess.GetAPDN(DataConvert.ToInt64(existingRow["DocKey"]));
                    }

                    thisRDN.SupplierDNNo = rdnRow["RDNNo"].ToString();
                    thisRDN.DocDate = DataConvert.ToDateTime(rdnRow["RDNDate"]);
                    thisRDN.CreditorCode = rdnRow["CreditorCode"].ToString();
                    thisRDN.Description = rdnRow["Description"].ToString();

                    // An empty source term falls back to the creditor's DisplayTerm; if the
                    // creditor is not in the table, the entity's DisplayTerm is left as it is.
                    if (rdnRow["DisplayTerm"].ToString().Length > 0)
                    {
                        thisRDN.DisplayTerm = rdnRow["DisplayTerm"].ToString();
                    }
                    else
                    {
                        DataRow creditorRow = creditorTable.Rows.Find(rdnRow["CreditorCode"].ToString());
                        if (creditorRow != null)
                            thisRDN.DisplayTerm = creditorRow["DisplayTerm"].ToString();
                    }

                    thisRDN.JournalType = rdnRow["JGNo"].ToString();

                    // PurchaseAgent is only written when the source has an agent, so a reloaded
                    // document keeps its agent when the source is blank.
                    if (rdnRow[UpgradeAgentName].ToString().Length > 0)
                        thisRDN.PurchaseAgent = rdnRow[UpgradeAgentName].ToString();

                    // The old local currency code maps to the new local code with rate 1; any
                    // other currency keeps its code and source rate.
                    if (rdnRow["CurrencyCode"].ToString() == OldLocalCurrency)
                    {
                        thisRDN.CurrencyCode = myLocalCurrencyCode;
                        thisRDN.CurrencyRate = 1;
                    }
                    else
                    {
                        thisRDN.CurrencyCode = rdnRow["CurrencyCode"].ToString();
                        thisRDN.CurrencyRate = DataConvert.ToDecimal(rdnRow["CurrencyRate"]);
                    }

                    string createUserID = ConvertUserID(rdnRow["CreatedUserID"].ToString());

                    // Existing lines are removed so a reloaded document is rebuilt wholly from the
                    // source. AutoValue stays false while lines and tax codes are written and is
                    // set back to true once they are complete, before the totals are compared.
                    thisRDN.ClearDetails();
                    thisRDN.AutoValue = false;
                    if (docDate >= myFiscalYear.ActualDataStartDate)
                    {
                        foreach (DataRow rdndtlRow in rdndtlTable.Rows)
                        {
                            // Each source line becomes one detail line; null account and amount
                            // leave the entity's values, while Description always gets the memo
                            // text, empty when the memo is null.
                            thisRDNDtl = thisRDN.NewDetail();

                            if (rdndtlRow["DebitAccount"] != DBNull.Value)
                                thisRDNDtl.AccNo = rdndtlRow["DebitAccount"].ToString();

                            if (rdndtlRow["Amount"] != DBNull.Value)
                                thisRDNDtl.Amount = DataConvert.ToDecimal(rdndtlRow["Amount"]);

                            // Line and header project and job values are both handed to
                            // ConvertToProject, and ProjNo is only set when the result has a
                            // value.
                            DBString projectNo = ConvertToProject(rdndtlRow["ProjNo"], rdndtlRow["Job"], rdnRow["ProjNo"], rdnRow["Job"]);
                            if (projectNo.HasValue)
                                thisRDNDtl.ProjNo = projectNo.ToString();

                            // Tax type starts null on every copied line; the allocation below sets
                            // it from the header's four GST bucket amounts.
                            thisRDNDtl.TaxType = DBNull.Value;

                            thisRDNDtl.Description = rdndtlRow["Memo"].ToString();
                        }

                        // Snapshot of the copied lines taken before any tax-only lines are
                        // appended, so the whole-document allocation and the rounding adjustment
                        // below work only on these rows.
                        DataRow[] details = thisRDN.APDNDTLTable.Select();
                        decimal gstsAmt = DataConvert.ToDecimal(rdnRow["GSTSAmt"]);
                        decimal gstzAmt = DataConvert.ToDecimal(rdnRow["GSTZAmt"]);
                        decimal gstxAmt = DataConvert.ToDecimal(rdnRow["GSTXAmt"]);
                        decimal gstoAmt = DataConvert.ToDecimal(rdnRow["GSTOAmt"]);
                        // The S, Z, X and O bucket amounts are summed, and allocation only runs
                        // when the sum is positive.
                        decimal totalGSTAmt = gstsAmt + gstzAmt + gstxAmt + gstoAmt;

                        bool hasAllocatedTax = false;

                        if (totalGSTAmt > 0)
                        {
                            // First case: when the buckets add up exactly to the document Total
                            // and one bucket holds all of it, every copied line gets that bucket's
                            // code. Example: S 200.00, Z 0, X 0, O 0 with Total 200.00 give every
                            // line the S code for the header GSTRate.
                            if ((totalGSTAmt == thisRDN.Total))
                            {
                                if (totalGSTAmt == gstsAmt)
                                {
                                    decimal gstRate = DataConvert.ToDecimal(rdnRow["GSTRate"]);
                                    string taxType = this.GetGSTTaxType("S", gstRate, false);
                                    // If no S code exists for that rate, the lines keep a null tax
                                    // type and hasAllocatedTax stays false, so the later cases
                                    // run.
                                    if (taxType.Length > 0)
                                    {
                                        foreach (DataRow details_dr in details)
                                        {
                                            details_dr["TaxType"] = taxType;
                                        }
                                        hasAllocatedTax = true;
                                    }
                                }
                                else if (totalGSTAmt == gstzAmt)
                                {
                                    foreach (DataRow details_dr in details)
                                        details_dr["TaxType"] = this.GetGSTTaxType("Z", 0, false);
                                    hasAllocatedTax = true;
                                }
                                else if (totalGSTAmt == gstxAmt)
                                {
                                    foreach (DataRow details_dr in details)
                                        details_dr["TaxType"] = this.GetGSTTaxType("X", 0, false);
                                    hasAllocatedTax = true;
                                }
                                else if (totalGSTAmt == gstoAmt)
                                {
                                    foreach (DataRow details_dr in details)
                                        if (details_dr.RowState != DataRowState.Deleted)
                                            details_dr["TaxType"] = this.GetGSTTaxType("O", 0, false);
                                    hasAllocatedTax = true;
                                }
                            }

                            // Second case: exactly one copied line, a zero Total and one bucket
                            // holding the whole GST base. That line gets the code of the first
                            // positive bucket in S, Z, X, O order and TaxableAmt equal to the sum.
                            // Example: one line of 0 with Z 80.00 gets the Z code and TaxableAmt
                            // 80.00.
                            if (!hasAllocatedTax)
                            {
                                //Only one RNDtl and the amount is zero
                                if (details.Length == 1 && thisRDN.Total == 0)
                                {
                                    if (totalGSTAmt == gstsAmt || totalGSTAmt == gstzAmt || totalGSTAmt == gstxAmt || totalGSTAmt == gstoAmt)
                                    {
                                        DataRow row = details[0];
                                        string itemGSTCode = "";
                                        if (gstsAmt > 0)
                                        {
                                            decimal itemGSTRate = DataConvert.ToDecimal(rdnRow["GSTRate"]);
                                            itemGSTCode = GetGSTTaxType("S", itemGSTRate, false);
                                        }
                                        else if (gstzAmt > 0)
                                            itemGSTCode = GetGSTTaxType("Z", 0, false);
                                        else if (gstxAmt > 0)
                                            itemGSTCode = GetGSTTaxType("X", 0, false);
                                        else if (gstoAmt > 0)
                                            itemGSTCode = GetGSTTaxType("O", 0, false);

                                        // An empty code leaves the tax type unset, but TaxableAmt
                                        // is still written and the case still counts as allocated.
                                        if (itemGSTCode.Length > 0)
                                            row["TaxType"] = itemGSTCode;
                                        row["TaxableAmt"] = totalGSTAmt;
                                        hasAllocatedTax = true;
                                    }
                                }
                            }

                            // Last case: each positive bucket appends a new tax-only line with
                            // that bucket's code and its amount as TaxableAmt, so mixed buckets
                            // become separate lines; an S code that cannot be found for the rate
                            // adds no S line.
                            if (!hasAllocatedTax)
                            {
                                if (gstsAmt > 0)
                                {
                                    decimal gstRate = DataConvert.ToDecimal(rdnRow["GSTRate"]);
                                    string taxType = this.GetGSTTaxType("S", gstRate, false);
                                    if (taxType.Length > 0)
                                    {
                                        thisRDNDtl = thisRDN.NewDetail();
                                        thisRDNDtl.TaxType = taxType;
                                        thisRDNDtl.TaxableAmt = gstsAmt;
                                    }
                                }

                                if (gstzAmt > 0)
                                {
                                    thisRDNDtl = thisRDN.NewDetail();
                                    thisRDNDtl.TaxType = this.GetGSTTaxType("Z", 0, false);
                                    thisRDNDtl.TaxableAmt = gstzAmt;
                                }

                                if (gstxAmt > 0)
                                {
                                    thisRDNDtl = thisRDN.NewDetail();
                                    thisRDNDtl.TaxType = this.GetGSTTaxType("X", 0, false);
                                    thisRDNDtl.TaxableAmt = gstxAmt;
                                }

                                if (gstoAmt > 0)
                                {
                                    thisRDNDtl = thisRDN.NewDetail();
                                    thisRDNDtl.TaxType = this.GetGSTTaxType("O", 0, false);
                                    thisRDNDtl.TaxableAmt = gstoAmt;
                                }
                            }

                            // The header GST from the source is compared with the tax the entity
                            // now carries; a nonzero difference below 0.06 either way is treated
                            // as rounding.
                            decimal odbc_tax_amount = DataConvert.ToDecimal(rdnRow["GST"]);
                            decimal gstDiff = odbc_tax_amount - thisRDN.Tax;
                            decimal absGstDiff = Math.Abs(gstDiff);
                            if (absGstDiff != 0 && absGstDiff < 0.06m)
                            {
                                // Walking the copied lines from last to first, the first line
                                // whose code begins with TX (ignoring case) and whose tax plus the
                                // difference stays between zero and its TaxableAmt takes the
                                // difference as TaxAdjustment. Example: source GST 6.00 and entity
                                // tax 5.98 give 0.02; a last TX line with tax 3.00 and taxable
                                // 50.00 gets 0.02. Appended tax-only lines are not in the snapshot
                                // and are never adjusted.
                                for (int i = details.Length - 1; i >= 0; i--)
                                {
                                    if (String.Compare(details[i]["TaxType"].ToString(), 0, "TX", 0, 2, true) == 0)
                                    {
                                        // The entity detail is fetched by DtlKey so the check and
                                        // adjustment go through its properties rather than the raw
                                        // row.
                                        long dtlKey = DataConvert.ToInt64(details[i]["DtlKey"]);
                                        thisRDNDtl = thisRDN.GetDetail(dtlKey);
                                        if (thisRDNDtl != null)
                                        {
                                            decimal gstTax = thisRDNDtl.Tax + gstDiff;
                                            if (gstTax >= 0 && gstTax <= thisRDNDtl.TaxableAmt)
                                            {
                                                thisRDNDtl.TaxAdjustment = gstDiff;
                                                break;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    else
                    {
                        // Before the start date the document becomes one brought-forward line
                        // holding the rounded source net total with only the header project; no
                        // tax is allocated.
                        thisRDNDtl = thisRDN.NewDetail();
                        thisRDNDtl.Amount = netTotal;

                        DBString projectNo = ConvertToProject(System.DBNull.Value, System.DBNull.Value, rdnRow["ProjNo"], rdnRow["Job"]);
                        if (projectNo.HasValue)
                            thisRDNDtl.ProjNo = projectNo.ToString();

                        thisRDNDtl.Description = "B/F Debit Note";
                    }
                    thisRDN.AutoValue = true;

                    // For foreign currency, the source local total is copied onto the entity after
                    // AutoValue is back on; local-currency documents keep whatever local total the
                    // entity holds.
                    if (rdnRow["CurrencyCode"].ToString() != OldLocalCurrency) thisRDN.LocalNetTotal = localNetTotal;

                    // A total that differs from the source after the rebuild is only logged; the
                    // document is still saved.
                    if (thisRDN.NetTotal != netTotal)
                    {
                        string errMessage = Localizer.GetString(UpgraderString.CreditorCode_NetTotalNotSame_NewNetTotal_OldNetTotal,
                            outstandingDocType, docNo, thisRDN.NetTotal.ToString(), netTotal.ToString(), creditorCode);
                        WriteErrorLog(errMessage);
                    }

                    if (thisRDN.LocalNetTotal != localNetTotal)
                    {
                        string errMessage = Localizer.GetString(UpgraderString.CreditorCode_LocalNetTotal_NewLocalNetTotal_OldLocalNetTotal,
                            outstandingDocType, docNo, thisRDN.LocalNetTotal.ToString(), localNetTotal.ToString(), creditorCode);
                        WriteErrorLog(errMessage);
                    }

                    // Saved under the creator ID converted from the source row.
                    dataAccess.SaveAPDN(thisRDN, createUserID);
                }
                catch (Exception exception)
                {
                    // A per-document failure is logged with the creditor code and, when
                    // ShowStackTrace is set, the stack trace; the loop then moves on unless
                    // StopWhenDocumentError rethrows and ends this method.
                    string stackTrace = myOption.ShowStackTrace ? exception.StackTrace + "\n" : "";
                    string errMessage = Localizer.GetString(UpgraderString.CreditorCode_ErrMsg, outstandingDocType, docNo, exception.Message, stackTrace, creditorCode);
                    WriteErrorLog(errMessage);
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }

            // Not reached when an error is rethrown, so the action is only marked completed after
            // every row has been handled.
            SetProgressionAction(outstandingDocType, ActionCompleted);
        }

        /// <summary>
        /// Removes the knock-offs from every payment in APPayment: each is loaded by DocKey,
        /// ClearKnockOff is called on it and it is saved back under its own LastModifiedUserID.
        /// Payments are handled one at a time with no progress reporting or error handling, so an
        /// exception stops the pass with the earlier payments already saved.
        /// </summary>
        private void UnknockOffAPPayment()
        {
            SqlCommand sourceSQLCmd = new SqlCommand("SELECT DocKey FROM APPayment", myConn);

            DataTable sourceTable = new DataTable();
            SqlDataAdapter sourceDataReader = new SqlDataAdapter(sourceSQLCmd);
            sourceDataReader.Fill(sourceTable);

            APPaymentDataAccess dataAccess = APPaymentDataAccess.Create(myDBSetting);

            foreach (DataRow row in sourceTable.Rows)
            {
                APPaymentEntity doc = dataAccess.GetAPPayment(DataConvert.ToInt64(row["DocKey"]));
                doc.ClearKnockOff();
                dataAccess.SaveAPPayment(doc, doc.LastModifiedUserID);
            }
        }

        private void UpgradeAPPayment()
        {
            string outstandingDocType = UpgradeAPPaymentName;

            OdbcCommand paybillSQLCmd = null;

            // Same source selection as for debit notes: every PAYBILL row, smart-import rows
            // without Source or before the start date, opening-balance rows before the start date,
            // or nothing.
            if (myOption.UpgradeAPDocuments)
            {
                if (myOption.ARAPOption != ImportARAPOption.SmartImportARAP)
                {
                    paybillSQLCmd = new OdbcCommand("SELECT * FROM PAYBILL ORDER BY PaymentDate, PaybillNo", myParadoxConn);
                }
                else
                {
                    paybillSQLCmd = new OdbcCommand("SELECT * FROM PAYBILL WHERE (Source IS NULL) OR (PaymentDate < ?) ORDER BY PaymentDate, PaybillNo", myParadoxConn);
                    paybillSQLCmd.Parameters.AddWithValue("PaymentDate", myFiscalYear.ActualDataStartDate);
                }
            }
            else
                if (myOption.UpgradeOpeningBalance)
                {
                    paybillSQLCmd = new OdbcCommand("SELECT * FROM PAYBILL WHERE (PaymentDate < ?) ORDER BY PaymentDate, PaybillNo", myParadoxConn);
                    paybillSQLCmd.Parameters.AddWithValue("PaymentDate", myFiscalYear.ActualDataStartDate);
                }
                else
                    return;

            DataTable paybillTable = new DataTable();
            OdbcDataAdapter paybillDataReader = new OdbcDataAdapter(paybillSQLCmd);
            paybillDataReader.Fill(paybillTable);

            // Invoice knock-offs: PBDTL lines of type B joined to BILL give the bill number and
            // the amount one payment settled against it.
            OdbcCommand ivknockoffSQLCmd = new OdbcCommand("SELECT B.BillNo AS DocNo, A.Amount FROM PBDTL A, BILL B WHERE A.Type='B' AND A.AKey=B.BillKey AND A.PaybillKey=?", myParadoxConn);
            DataTable ivknockoffTable = new DataTable();
            OdbcDataAdapter ivknockoffDataReader = new OdbcDataAdapter(ivknockoffSQLCmd);

            // Debit note knock-offs: PBDTL lines of type D joined to RDN give the debit note
            // number and amount.
            OdbcCommand dnknockoffSQLCmd = new OdbcCommand("SELECT B.RDNNo AS DocNo, A.Amount FROM PBDTL A, RDN B WHERE A.Type='D' AND A.AKey=B.RDNKey AND A.PaybillKey=?", myParadoxConn);
            DataTable dnknockoffTable = new DataTable();
            OdbcDataAdapter dnknockoffDataReader = new OdbcDataAdapter(dnknockoffSQLCmd);

            // Existing payments keyed by DocNo; a source payment whose number is already present
            // is skipped whatever the ARAP option. The key requires DocNo to be unique and
            // non-null, otherwise assigning it throws. Payments saved in this loop are not added,
            // so a repeated PaybillNo in the source is not caught by this check.
            SqlCommand sourceSQLCmd = new SqlCommand("SELECT CreditorCode, DocNo, DocKey FROM APPayment", myConn);
            DataTable sourceTable = new DataTable();
            SqlDataAdapter sourceDataReader = new SqlDataAdapter(sourceSQLCmd);
            sourceDataReader.Fill(sourceTable);
            sourceTable.PrimaryKey = new DataColumn[] { sourceTable.Columns["DocNo"] };

            APPaymentDataAccess dataAccess = APPaymentDataAccess.Create(myDBSetting);
            APInvoiceDataAccess apivDataAccess = APInvoiceDataAccess.Create(myDBSetting);
            APDNDataAccess apdnDataAccess = APDNDataAccess.Create(myDBSetting);

            int importedCount = 1;
            int total = paybillTable.Rows.Count;

            SetProgressionAction(outstandingDocType, ActionUpgrading);

            foreach (DataRow paybillRow in paybillTable.Rows)
            {
                string docNo = paybillRow["PaybillNo"].ToString();

                ShowUpgradeProgress(total, importedCount++, outstandingDocType + ":" + docNo);

                if (myOption.LogDocumentNo) WriteErrorLog(outstandingDocType + ":" + docNo + "\n");

                try
                {
                    if (sourceTable.Rows.Find(docNo) != null) continue;//Smart Detection

                    // Both knock-off queries are re-run per payment with its PaybillKey, with
                    // parameters and tables cleared so no rows from the previous payment remain.
                    ivknockoffSQLCmd.Parameters.Clear();
                    ivknockoffSQLCmd.Parameters.AddWithValue("PaybillKey", DataConvert.ToInt32(paybillRow["PaybillKey"]));
                    ivknockoffTable.Clear();
                    ivknockoffDataReader.Fill(ivknockoffTable);

                    dnknockoffSQLCmd.Parameters.Clear();
                    dnknockoffSQLCmd.Parameters.AddWithValue("PaybillKey", DataConvert.ToInt32(paybillRow["PaybillKey"]));
                    dnknockoffTable.Clear();
                    dnknockoffDataReader.Fill(dnknockoffTable);

                    // Payments are always created new; unlike debit notes there is no reload and
                    // overwrite path.
                    APPaymentEntity thisPaybill = dataAccess.NewAPPayment();

                    thisPaybill.DocNo = paybillRow["PaybillNo"].ToString();
                    thisPaybill.DocDate = DataConvert.ToDateTime(paybillRow["PaymentDate"]);
                    thisPaybill.CreditorCode = paybillRow["CreditorCode"].ToString();
                    thisPaybill.Description = paybillRow["Description"].ToString();

                    // Local currency keeps the default home rate; foreign currency takes the
                    // source rate rounded to the database rate precision for ToHomeRate.
                    if (paybillRow["CurrencyCode"].ToString() == OldLocalCurrency)
                    {
                        thisPaybill.CurrencyCode = myLocalCurrencyCode;
                    }
                    else
                    {
                        thisPaybill.CurrencyCode = paybillRow["CurrencyCode"].ToString();
                        thisPaybill.ToHomeRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(paybillRow["CurrencyRate"]);
                    }

                    DBString projectNo = ConvertToProject(DBNull.Value, DBNull.Value, paybillRow["ProjNo"], paybillRow["Job"]);
                    if (projectNo.HasValue)
                        thisPaybill.ProjNo = projectNo.ToString();

                    string createUserID = ConvertUserID(paybillRow["CreatedUserID"].ToString());

                    // Each payment gets one detail line holding the whole paid amount; ToBankRate
                    // takes the unrounded source rate and the Number column becomes the cheque
                    // number.
                    APPaymentDTLEntity thisPaymentDtl = thisPaybill.NewDetail();

                    thisPaymentDtl.PaymentMethod = paybillRow["PaymentMethod"].ToString();
                    thisPaymentDtl.ToBankRate = DataConvert.ToDecimal(paybillRow["CurrencyRate"]);
                    thisPaymentDtl.PaymentBy = paybillRow["PaymentBy"].ToString();
                    thisPaymentDtl.ChequeNo = paybillRow["Number"].ToString();

                    thisPaymentDtl.PaymentAmt = DataConvert.ToDecimal(paybillRow["PaymentAmt"]);
                    // Bank charge is only carried for payments on or after the start date, and the
                    // bank charge tax type is left null for all payments.
                    if (thisPaybill.DocDate >= myFiscalYear.ActualDataStartDate)
                    {
                        thisPaymentDtl.BankCharge = DataConvert.ToDecimal(paybillRow["BankCharge"]);
                    }
                    thisPaymentDtl.BankChargeTaxType = DBNull.Value;

                    // Status B sets IsRCHQ, with RCHQDate taken from BouncedDate.
                    if (paybillRow["Status"].ToString() == "B")
                    {
                        thisPaymentDtl.IsRCHQ = true;
                        thisPaymentDtl.RCHQDate = DataConvert.ToDateTime(paybillRow["BouncedDate"]);
                    }

                    // For foreign-currency payments before the start date, the local amount is
                    // taken from the source as given.
                    if (thisPaybill.DocDate < myFiscalYear.ActualDataStartDate)
                    {
                        if (paybillRow["CurrencyCode"].ToString() != OldLocalCurrency)
                            thisPaybill.LocalPaymentAmt = DataConvert.ToDecimal(paybillRow["LocalPaymentAmt"]);
                    }

                    // Each invoice knock-off is capped at what GetOutstanding reports for that
                    // bill number and creditor. Example: 500.00 against 320.00 outstanding logs
                    // the partial message and knocks off 320.00; against 0 it logs the other
                    // message and knocks off nothing. The knock-off uses type PB, and a false
                    // result is logged as not found.
                    foreach (DataRow ivRow in ivknockoffTable.Rows)
                    {
                        decimal koAmt = myDecimalSetting.RoundCurrency(ivRow["Amount"]);
                        decimal newOutstanding = apivDataAccess.GetOutstanding(ivRow["DocNo"].ToString(), paybillRow["CreditorCode"].ToString());
                        decimal newKOAmt = koAmt;
                        if (koAmt > newOutstanding)
                        {
                            if (newOutstanding > 0)
                                WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInIV_OnlyKO, outstandingDocType, docNo, koAmt.ToString("n2"), newOutstanding.ToString("n2"), ivRow["DocNo"].ToString()));
                            else
                                WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInIV, outstandingDocType, docNo, koAmt.ToString("n2"), newOutstanding.ToString("n2"), ivRow["DocNo"].ToString()));
                            newKOAmt = newOutstanding;
                        }
                        if (newKOAmt > 0)
                            if (!thisPaybill.KnockOffBySupplierDocumentNo("PB", ivRow["DocNo"].ToString(), newKOAmt))
                                WriteErrorLog(Localizer.GetString(UpgraderString.KOIVNotFound, outstandingDocType, docNo, ivRow["DocNo"].ToString()));
                    }

                    // Debit note knock-offs follow the same capping and logging, using the debit
                    // note data access and type PD.
                    foreach (DataRow dnRow in dnknockoffTable.Rows)
                    {
                        decimal koAmt = myDecimalSetting.RoundCurrency(dnRow["Amount"]);
                        decimal newOutstanding = apdnDataAccess.GetOutstanding(dnRow["DocNo"].ToString(), paybillRow["CreditorCode"].ToString());
                        decimal newKOAmt = koAmt;
                        if (koAmt > newOutstanding)
                        {
                            if (newOutstanding > 0)
                                WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInDN_OnlyKO, outstandingDocType, docNo, koAmt.ToString("n2"), newOutstanding.ToString("n2"), dnRow["DocNo"].ToString()));
                            else
                                WriteErrorLog(Localizer.GetString(UpgraderString.KOAmtLargerThanOutstandingAmtInDN, outstandingDocType, docNo, koAmt.ToString("n2"), newOutstanding.ToString("n2"), dnRow["DocNo"].ToString()));
                            newKOAmt = newOutstanding;
                        }
                        if (newKOAmt > 0)
                            if (!thisPaybill.KnockOffBySupplierDocumentNo("PD", dnRow["DocNo"].ToString(), newKOAmt))
                                WriteErrorLog(Localizer.GetString(UpgraderString.KODNNotFound, outstandingDocType, docNo, dnRow["DocNo"].ToString()));
                    }

                    // Knock-off problems are only logged, so the payment is saved with whichever
                    // knock-offs succeeded.
                    dataAccess.SaveAPPayment(thisPaybill, createUserID);
                }
                catch (Exception exception)
                {
                    // Same failure handling as for debit notes, except that the message carries no
                    // creditor code.
                    string stackTrace = myOption.ShowStackTrace ? exception.StackTrace + "\n" : "";
                    string errMessage = Localizer.GetString(UpgraderString.ErrorMessage, outstandingDocType, docNo, exception.Message, stackTrace);
                    WriteErrorLog(errMessage);
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }

            SetProgressionAction(outstandingDocType, ActionCompleted);
        }

    }
}
