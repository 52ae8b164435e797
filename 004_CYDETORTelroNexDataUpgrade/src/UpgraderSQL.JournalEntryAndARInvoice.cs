/*
 * Copies legacy journal entries and AR invoices, read over ODBC from the JE2/JEDTL2 and
 * INVOICE/INVDTL/INV2 tables, into the new system's journal-entry and AR-invoice objects, and
 * saves each one. Both methods follow the same path: load the header rows once, refill one reused
 * detail table per header, build the document, turn the legacy GST amount fields into tax-typed
 * detail lines, compare the new total with the old one and log any difference, then save. Each
 * method brackets its loop with SetProgressionAction (upgrading, then completed) and reports every
 * header through ShowUpgradeProgress. A failing document is logged; when StopWhenDocumentError is
 * set, the exception is rethrown and the completed action is never reported. Shared state comes
 * from myOption, myDecimalSetting, myFiscalYear.ActualDataStartDate and the source and target
 * connections.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.GL.JournalEntry;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL:Upgrader
    {
        /// <summary>
        /// Imports every JE2 header whose Source is null and that has no entry yet under the same
        /// VoucherNo. Each entry is built from its JEDTL2 lines plus GST lines taken from the
        /// header's S/Z/X/O amount fields, then saved as "ADMIN".
        /// </summary>
        private void UpgradeJournalEntry()
        {
            string actionName = UpgradeJournalEntryName;
            // Ordering by VoucherDate and then VoucherNo creates the entries in date order, and in
            // number order within a date.
            DataTable jeTable = GetParadoxDocumentTable("SELECT * FROM JE2 WHERE Source IS NULL ORDER BY VoucherDate, VoucherNo");
            // One parameterised command, adapter and table are reused for every header. The
            // parameter is rebuilt on each pass, and the table is cleared before each Fill so
            // lines from the previous entry do not stay in it.
            OdbcCommand jedtlCommand = new OdbcCommand("SELECT * FROM JEDTL2 WHERE JEKey=? ORDER BY Seq", this.myParadoxConn);
            DataTable jedtlTable = new DataTable();
            OdbcDataAdapter jedtlAdapter = new OdbcDataAdapter(jedtlCommand);

            JournalEntryCommand jec = JournalEntryCommand.Create(myDBSetting);
            // Set once on the shared command before any entry is created, so it applies to every
            // entry this loop saves.
            jec.AllowNotBalanceByProjectDepartment = true;

            // A 1-based counter that is incremented after use, so the first header is reported as
            // 1 of docCount.
            int docNo = 1;
            int docCount = jeTable.Rows.Count;
            SetProgressionAction(actionName, ActionUpgrading);
            foreach (DataRow jeRow in jeTable.Rows)
            {
                string jeNo = jeRow["VoucherNo"].ToString();
                ShowUpgradeProgress(docCount, docNo++, actionName + ":" + jeNo);
                if (myOption.LogDocumentNo)
                {
                    WriteErrorLog(actionName + ":" + jeNo + "\n");
                }
                // Each document has its own try block. An exception is logged, and the loop goes
                // on to the next header unless StopWhenDocumentError is set.
                try
                {
                    jedtlCommand.Parameters.Clear();
                    jedtlCommand.Parameters.AddWithValue("JEKey", CYDETOR.Data.Convert.ToInt32(jeRow["JEKey"]));
                    // Fill adds rows to what the table already holds, so without this Clear the
                    // lines of earlier entries would be imported again.
                    jedtlTable.Clear();
                    jedtlAdapter.Fill(jedtlTable);
                    // When an entry already exists under this number, continue skips it without
                    // saving or checking totals. Reruns therefore leave imported entries
                    // untouched.
                    JournalEntry je = jec.Edit(jeNo);
                    if (je == null)
                    {
                        je = jec.AddNew();
                        je.DocNo = CYDETOR.Data.Convert.ToDBString(jeRow["VoucherNo"]);
                    }
                    else
                    {
                        continue;
                    }
                    // The master row is written directly for PrintCount and Cancelled, which are
                    // not set through typed properties here.
                    DataRow jeMasterFields = je.DataTableMaster.Rows[0];

                    // The legacy date goes through ConvertToValidDBDateTime, with the
                    // action:document label and the localized field name passed along with it.
                    je.DocDate = ConvertToValidDBDateTime(actionName + ":" + jeNo, Localizer.GetString(UpgraderString.DocumentDate), CYDETOR.Data.Convert.ToDBDateTime(jeRow["VoucherDate"]));
                    string currencyCode = jeRow["CurrencyCode"].ToString();
                    // An empty code and the old local code both map to the local currency at rate
                    // 1. Any other code is copied, and its rate is rounded to currency-rate
                    // precision. Example: CurrencyCode "" gives myLocalCurrencyCode and rate 1.0.
                    if (currencyCode == OldLocalCurrency || currencyCode.Length == 0)
                    {
                        je.CurrencyCode = myLocalCurrencyCode;
                        je.CurrencyRate = 1.0M;
                    }
                    else
                    {
                        je.CurrencyCode = CYDETOR.Data.Convert.ToDBString(jeRow["CurrencyCode"]);
                        je.CurrencyRate = (decimal)myDecimalSetting.RoundToCurrencyRateDBDecimal(jeRow["CurrencyRate"]);
                    }
                    je.Description = CYDETOR.Data.Convert.ToDBString(jeRow["Description"]);
                    je.JournalType = CYDETOR.Data.Convert.ToDBString(jeRow["JGNo"]);
                    je.Note = CYDETOR.Data.Convert.ToDBString(jeRow["Note"]);
                    jeMasterFields["PrintCount"] = CYDETOR.Data.Convert.ToInt16(jeRow["PrintCount"]);
                    jeMasterFields["Cancelled"] = CYDETOR.Data.Convert.ToBooleanText(jeRow["Cancelled"]);

                    // isCreditGST picks the side (CR or DR) that the GST amounts sit on. inputGST
                    // picks purchase (P) or supply (S). The four amounts are the standard,
                    // zero-rated, exempt and out-of-scope buckets.
                    bool isCreditGST = CYDETOR.Data.Convert.ToBoolean(jeRow["IsCreditGST"]);
                    bool inputGST = CYDETOR.Data.Convert.ToBoolean(jeRow["InputGST"]);
                    decimal gstRate = CYDETOR.Data.Convert.ToDecimal(jeRow["GSTRate"]);
                    decimal gstSAmt = CYDETOR.Data.Convert.ToDecimal(jeRow["GSTSAmt"]);
                    decimal gstZAmt = CYDETOR.Data.Convert.ToDecimal(jeRow["GSTZAmt"]);
                    decimal gstXAmt = CYDETOR.Data.Convert.ToDecimal(jeRow["GSTXAmt"]);
                    decimal gstOAmt = CYDETOR.Data.Convert.ToDecimal(jeRow["GSTOAmt"]);
                    // gstZero turns true once one copied line has been given the standard-rated
                    // tax type, so at most one line is tagged. If it is still false after the
                    // loop, a separate standard-rated taxable line is added.
                    bool gstZero = false;
                    foreach(DataRow jedtlRow in jedtlTable.Rows)
                    {
                        string glCode = jedtlRow["GLCode"].ToString();
                        // Lines posted to the input or output GST account are left out only when
                        // the standard-rated amount is positive. When gstSAmt is 0 they are copied
                        // like any other line. The null checks keep ToString from being called on
                        // a missing account number.
                        if (gstSAmt > 0 && ( (myInputGSTAccNo != null && glCode == myInputGSTAccNo.ToString()) || (myOutputGSTAccNo != null && glCode == myOutputGSTAccNo.ToString())) )
                        {
                            continue;
                        }
                        JournalEntryDetail jed = je.AddDetail();
                        jed.AccNo = CYDETOR.Data.Convert.ToDBString(jedtlRow["GLCode"]);
                        // Both the line's ProjNo/Job and the header's ProjNo/Job are passed to
                        // ConvertToProject.
                        jed.ProjNo = ConvertToProject(jedtlRow["ProjNo"], jedtlRow["Job"], jeRow["ProjNo"], jeRow["Job"]);
                        jed.Description = CYDETOR.Data.Convert.ToDBString(jedtlRow["Description"]);
                        jed.RefNo2 = CYDETOR.Data.Convert.ToDBString(jedtlRow["Ref2"]);
                        decimal dr = CYDETOR.Data.Convert.ToDecimal(jedtlRow["DR"]);
                        decimal cr = CYDETOR.Data.Convert.ToDecimal(jedtlRow["CR"]);
                        
                        // && binds tighter than ||, so the test is (isCreditGST and CR equals
                        // gstSAmt) or (not isCreditGST and DR equals gstSAmt). Example:
                        // isCreditGST false and gstSAmt 100. The first line with DR 100 is tagged,
                        // and a line with DR 50 is not.
                        if (!gstZero && gstSAmt > 0)
                        {
                            if (isCreditGST && cr == gstSAmt || !isCreditGST && dr == gstSAmt)
                            {
                                // In this method, every GetGSTTaxType call passes !inputGST as its
                                // third argument, while SupplyPurchase is set from inputGST
                                // itself.
                                string taxType = this.GetGSTTaxType("S", gstRate, !inputGST);
                                if(inputGST)
                                {
                                    jed.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.P;
                                }
                                else
                                {
                                    jed.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.S;
                                }

                                jed.TaxType = taxType;
                                gstZero = true;
                            }
                        }

                        // A side is assigned only when it is nonzero, so the other side keeps the
                        // detail's default. The stored value is re-read from the row and rounded
                        // to currency precision; the unrounded dr and cr are used only for these
                        // tests and the GST match above.
                        if (dr != 0.0M)
                        {
                            jed.DR = myDecimalSetting.RoundToCurrencyDBDecimal(jedtlRow["DR"]);
                        }
                        if (cr != 0.0M)
                        {
                            jed.CR = myDecimalSetting.RoundToCurrencyDBDecimal(jedtlRow["CR"]);
                        }
                    }

                    // No copied line matched gstSAmt, so a line with no account is added. It
                    // carries the standard-rated tax type and puts gstSAmt in TaxableCR or
                    // TaxableDR, following isCreditGST.
                    if (!gstZero && gstSAmt > 0)
                    {
                        JournalEntryDetail jeDetail = je.AddDetail();
                        string taxType = this.GetGSTTaxType("S", gstRate, !inputGST);
                        if (inputGST)
                        {
                            jeDetail.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.P;
                        }
                        else
                        {
                            jeDetail.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.S;
                        }
                        jeDetail.TaxType = taxType;
                        jeDetail.Description = "GST Standard-Rated";
                        if (isCreditGST)
                        {
                            jeDetail.TaxableCR = gstSAmt;
                        }
                        else
                        {
                            jeDetail.TaxableDR = gstSAmt;
                        }
                    }

                    // Zero-rated, exempt and out-of-scope amounts never attach to copied lines.
                    // Each positive bucket gets its own taxable-only line, with rate 0 passed to
                    // GetGSTTaxType.
                    if (gstZAmt > 0.0M)
                    {
                        JournalEntryDetail jeDetail = je.AddDetail();
                        if (inputGST)
                        {
                            jeDetail.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.P;
                        }
                        else
                        {
                            jeDetail.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.S;
                        }
                        jeDetail.TaxType = this.GetGSTTaxType("Z", 0.0M, !inputGST);
                        jeDetail.Description = "GST Zero-Rated";
                        if (isCreditGST)
                        {
                            jeDetail.TaxableCR = gstZAmt;
                        }
                        else
                        {
                            jeDetail.TaxableDR = gstZAmt;
                        }
                    }

                    if (gstXAmt > 0.0M)
                    {
                        JournalEntryDetail jeDetail = je.AddDetail();
                        if (inputGST)
                        {
                            jeDetail.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.P;
                        }
                        else
                        {
                            jeDetail.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.S;
                        }
                        jeDetail.TaxType = this.GetGSTTaxType("X", 0.0M, !inputGST);
                        jeDetail.Description = "GST Exempted";
                        if (isCreditGST)
                        {
                            jeDetail.TaxableCR = gstXAmt;
                        }
                        else
                        {
                            jeDetail.TaxableDR = gstXAmt;
                        }
                    }

                    if (gstOAmt > 0.0M)
                    {
                        JournalEntryDetail jeDetail = je.AddDetail();
                        if (inputGST)
                        {
                            jeDetail.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.P;
                        }
                        else
                        {
                            jeDetail.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.S;
                        }
                        jeDetail.TaxType = this.GetGSTTaxType("O", 0.0M, !inputGST);
                        jeDetail.Description = "GST Out-Of-Scope";
                        if (isCreditGST)
                        {
                            jeDetail.TaxableCR = gstOAmt;
                        }
                        else
                        {
                            jeDetail.TaxableDR = gstOAmt;
                        }
                    }
                    // The old TotalDR is rounded to currency before the comparison. A difference
                    // is only logged, and the entry is still saved. Example: new 1000.00 against
                    // old 1000.01 logs a message, and Save still runs.
                    decimal newTotalDR = (decimal)je.TotalDR;
                    decimal oldTotalDR = myDecimalSetting.RoundCurrency(jeRow["TotalDR"]);
                    if (newTotalDR != oldTotalDR)
                    {
                        string message = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, actionName, jeNo, newTotalDR.ToString(), oldTotalDR.ToString());
                        WriteErrorLog(message);
                    }
                    // Every imported entry is saved under the same fixed user "ADMIN".
                    je.Save("ADMIN");
                }
                catch (Exception ex)
                {
                    // The stack trace is added to the message only when ShowStackTrace is set.
                    // throw; keeps the original stack and ends the whole loop.
                    string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string errorMessage = Localizer.GetString(UpgraderString.ErrorMessage, actionName, jeNo, ex.Message, stackTrace);
                    WriteErrorLog(errorMessage);
                    if (myOption.StopWhenDocumentError)
                    {
                        throw;
                    }
                }
            }
            SetProgressionAction(actionName, ActionCompleted);
        }

        /// <summary>
        /// Imports legacy AR invoices; myOption decides which headers are read. Invoices dated on
        /// or after ActualDataStartDate get their detail lines and GST lines. Earlier ones become a
        /// single brought-forward line. Existing invoices with the same number are overwritten
        /// unless smart import finds them unchanged.
        /// </summary>
        private void UpgradeARInvoice()
        {
            string actionName = UpgradeARInvoiceName;
            OdbcCommand invCommand;
            // UpgradeARDocuments without smart import reads every invoice. With smart import it
            // reads those with a null Source or dated before the start date. With only
            // UpgradeOpeningBalance it reads just the pre-start invoices. With neither it returns
            // before any progress action is reported.
            if (myOption.UpgradeARDocuments)
            {
                if (myOption.ARAPOption != ImportARAPOption.SmartImportARAP)
                {
                    invCommand = new OdbcCommand("SELECT * FROM INVOICE ORDER BY InvoiceDate, InvoiceNo", myParadoxConn);
                }
                else
                {
                    invCommand = new OdbcCommand("SELECT * FROM INVOICE WHERE (Source IS NULL) OR (InvoiceDate < ?) ORDER BY InvoiceDate, InvoiceNo", myParadoxConn);
                    // ODBC parameters bind by position to the ? placeholder, so only the order of
                    // AddWithValue calls matters, not the name.
                    invCommand.Parameters.AddWithValue("InvoiceDate", myFiscalYear.ActualDataStartDate);
                }
            }
            else if (myOption.UpgradeOpeningBalance)
            {
                invCommand = new OdbcCommand("SELECT * FROM INVOICE WHERE (InvoiceDate < ?) ORDER BY InvoiceDate, InvoiceNo", myParadoxConn);
                invCommand.Parameters.AddWithValue("InvoiceDate", myFiscalYear.ActualDataStartDate);
            }
            else
            {
                return;
            }
            DataTable invTable = new DataTable();
            OdbcDataAdapter invAdapter = new OdbcDataAdapter(invCommand);
            // The header rows are loaded once, up front. Detail rows are fetched per invoice
            // inside the loop.
            invAdapter.Fill(invTable);

            OdbcCommand invdtlCommand = new OdbcCommand("SELECT * FROM INVDTL WHERE InvKey=? ORDER BY Seq", myParadoxConn);
            DataTable invdtlTable = new DataTable();
            OdbcDataAdapter invdtlAdapter = new OdbcDataAdapter(invdtlCommand);
            
            // INV2 rows that refer to an invoice key are loaded once and queried in memory with
            // Select for each "IN"-sourced invoice.
            OdbcCommand inv2Command = new OdbcCommand("SELECT InvoiceNo, ReferInvKey FROM INV2 WHERE ReferInvKey IS NOT NULL", myParadoxConn);
            DataTable inv2Table = new DataTable();
            OdbcDataAdapter inv2Adapter = new OdbcDataAdapter(inv2Command);
            inv2Adapter.Fill(inv2Table);
            inv2Table.DefaultView.Sort = "ReferInvKey";

            string salesTaxAccNo = "";
            string miscChargeAccNo = "";
            // Rows.Find needs a primary key on myRegistryTable. If a row is not found, its account
            // number stays "", and the sales-tax or misc-charge line added later has an empty
            // AccNo.
            DataRow rr =  myRegistryTable.Rows.Find(2200);
            if (rr != null)
            {
                salesTaxAccNo = rr["Value"].ToString();
            }
            rr = myRegistryTable.Rows.Find(2201);
            if (rr != null)
            {
                miscChargeAccNo = rr["Value"].ToString();
            }
            
            // Existing AR invoices are keyed by DocNo so each legacy invoice can be matched by
            // number in memory. Setting PrimaryKey requires the loaded DocNo values to be unique.
            SqlCommand existsARCommand = new SqlCommand("SELECT DocNo, DocKey, DocDate, NetTotal FROM ARInvoice", myConn);
            DataTable existsARTable = new DataTable();
            SqlDataAdapter existsARAdapter = new SqlDataAdapter(existsARCommand);
            existsARAdapter.Fill(existsARTable);
            existsARTable.PrimaryKey = new DataColumn[] { existsARTable.Columns["DocNo"] };
            
            // Debtors are keyed by AccNo and used only to supply a display term when the invoice
            // has none.
            SqlCommand debtorCommand = new SqlCommand("SELECT AccNo, DisplayTerm FROM Debtor", myConn);
            DataTable debtorTable = new DataTable();
            SqlDataAdapter debtorAdapter = new SqlDataAdapter(debtorCommand);
            debtorAdapter.Fill(debtorTable);
            debtorTable.PrimaryKey = new DataColumn[] { debtorTable.Columns["AccNo"] };
            
            ARInvoiceDataAccess invDataAccess= ARInvoiceDataAccess.Create(myDBSetting);

            int docNo = 1;
            int docCount = invTable.Rows.Count;
            SetProgressionAction(actionName, ActionUpgrading);
            foreach (DataRow invRow in invTable.Rows)
            {
                string invoiceNo = invRow["InvoiceNo"].ToString();
                // Both totals are rounded to currency once. They are reused for the smart-import
                // skip test, the brought-forward line, LocalNetTotal and the mismatch checks.
                decimal netTotal = myDecimalSetting.RoundCurrency(invRow["InvoiceAmt"]);
                decimal localNetTotal = myDecimalSetting.RoundCurrency(invRow["LocalInvoiceAmt"]);
                DateTime invoiceDate = CYDETOR.Data.Convert.ToDateTime(invRow["InvoiceDate"]);
                
                ShowUpgradeProgress(docCount, docNo++, actionName + ":" + invoiceNo);
                if (myOption.LogDocumentNo)
                {
                    WriteErrorLog(actionName + ":" + invoiceNo + "\n");
                }
                try
                {
                    // An invoice sourced "IN" may be stored under the number of the INV2 row that
                    // refers to its InvKey. That number is used for the existence lookup, for
                    // log messages and as the DocNo.
                    if (invRow["Source"].ToString()== "IN")
                    {
                        // The filter uses InvKey as an integer. Column 0 of the first match
                        // (InvoiceNo in the query) replaces the number only when it is non-empty.
                        DataRow[] inv2Rows = inv2Table.Select(string.Format("ReferInvKey = {0}", CYDETOR.Data.Convert.ToInt32(invRow["InvKey"])));
                        if (inv2Rows.Length > 0)
                        {
                            string referInvoice = inv2Rows[0][0].ToString();
                            if (referInvoice.Length > 0)
                            {
                                invoiceNo = referInvoice;
                            }
                        }
                    }
                    // An existing invoice is skipped only in smart mode, and only when its rounded
                    // NetTotal and its DocDate both equal the legacy values. Example: existing
                    // 500.00 on the same date is skipped. Existing 499.99 is reloaded by DocKey
                    // and rebuilt.
                    DataRow existsARRow = existsARTable.Rows.Find(invoiceNo);
                    if (existsARRow != null && this.myOption.ARAPOption == ImportARAPOption.SmartImportARAP && myDecimalSetting.RoundCurrency(existsARRow["NetTotal"]) == netTotal && CYDETOR.Data.Convert.ToDateTime(existsARRow["DocDate"]) == invoiceDate)
                    {
                        continue;
                    }
                    // Details are fetched only for invoices dated on or after the start date.
                    // Earlier invoices become one B/F line, so their details are not needed.
                    if (invoiceDate >= myFiscalYear.ActualDataStartDate)
                    {
                        // If the ODBC fill throws, for any reason, the details are read again
                        // through OleDb on a new connection, using the named @InvKey parameter. A
                        // failure there goes to the outer catch.
                        try
                        {
                            invdtlCommand.Parameters.Clear();
                            invdtlCommand.Parameters.AddWithValue("InvKey", CYDETOR.Data.Convert.ToInt32(invRow["InvKey"]));
                            invdtlTable.Clear();
                            invdtlAdapter.Fill(invdtlTable);

                        }
                        catch
                        {
                            OleDbConnection conn = new OleDbConnection(myOleDbConnString);
                            try
                            {
                                conn.Open();
                                OleDbCommand invdtlCommand2 = new OleDbCommand("SELECT * FROM INVDTL WHERE InvKey=@InvKey ORDER BY Seq", conn);
                                invdtlCommand2.Parameters.AddWithValue("@InvKey", CYDETOR.Data.Convert.ToInt32(invRow["InvKey"]));
                                OleDbDataAdapter invdtlAdapter2 = new OleDbDataAdapter(invdtlCommand2);
                                // The table is cleared again so that it holds only the rows read
                                // through OleDb.
                                invdtlTable.Clear();
                                invdtlAdapter2.Fill(invdtlTable);
                            }
                            finally
                            {
                                // Close and Dispose sit in finally, so the extra connection is
                                // released even when Open or Fill throws.
                                conn.Close();
                                conn.Dispose();
                            }
                        }
                    }

                    // The raw agent, term and journal-type values are passed on, including empty
                    // ones, before the invoice entity is built.
                    AddToSalesAgent(invRow[UpgradeAgentName].ToString());
                    AddToTerms(invRow["DisplayTerm"].ToString());
                    AddToJournalType(invRow["JGNo"].ToString(), JournalEntryType.ARInvoiceDN);
                    
                    ARInvoiceEntity inv;
                    // With no match, a new invoice is created. Otherwise the stored invoice is
                    // loaded by DocKey and overwritten in place.
                    if (existsARRow == null)
                    {
                        inv = invDataAccess.NewARInvoice();
                    }
                    else
                    {
                        inv = invDataAccess.GetARInvoice(CYDETOR.Data.Convert.ToInt64(existsARRow["DocKey"]));
                    }

                    // invoiceNo may be the INV2 number chosen above rather than the INVOICE value.
                    inv.DocNo = invoiceNo;
                    inv.DocDate = CYDETOR.Data.Convert.ToDateTime(invRow["InvoiceDate"]);
                    inv.DebtorCode = invRow["DebtorCode"].ToString();
                    inv.Description = invRow["Description"].ToString();
                    // The invoice's own term wins when it is non-empty. Otherwise the debtor's
                    // term is used. If the debtor is not found, DisplayTerm keeps the value the
                    // entity already had.
                    if (invRow["DisplayTerm"].ToString().Length > 0)
                    {
                        inv.DisplayTerm = invRow["DisplayTerm"].ToString();
                    }
                    else
                    {
                        DataRow debtorRow = debtorTable.Rows.Find(invRow["DebtorCode"].ToString());
                        if (debtorRow != null)
                        {
                            inv.DisplayTerm = debtorRow["DisplayTerm"].ToString();
                        }
                    }
                    inv.JournalType = invRow["JGNo"].ToString();
                    // An empty agent does not overwrite the agent already on a reloaded invoice.
                    if (invRow[UpgradeAgentName].ToString().Length > 0)
                    {
                        inv.SalesAgent = invRow[UpgradeAgentName].ToString();
                    }
                    // Only an exact match with OldLocalCurrency maps to the local currency at rate
                    // 1. An empty code is copied as it is, and the legacy rate is used unrounded.
                    if (invRow["CurrencyCode"].ToString() == OldLocalCurrency)
                    {
                        inv.CurrencyCode = this.myLocalCurrencyCode;
                        inv.CurrencyRate = 1.0M;
                    }
                    else
                    {
                        inv.CurrencyCode = invRow["CurrencyCode"].ToString();
                        inv.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(invRow["CurrencyRate"]);
                    }
                    // The converted creator ID is used as the user when the invoice is saved.
                    string userID = this.ConvertUserID(invRow["CreatedUserID"].ToString());
                    // ClearDetails lets a reloaded invoice's lines be replaced rather than added
                    // to. AutoValue stays off while lines are built and is switched back on before
                    // NetTotal and LocalNetTotal are read and compared.
                    inv.ClearDetails();
                    ARInvoiceDTLEntity invDtl = null;
                    inv.AutoValue = false;
                    if (invoiceDate >= myFiscalYear.ActualDataStartDate)
                    {
                        foreach (DataRow invdtlRow in invdtlTable.Rows)
                        {
                            // Each legacy detail row becomes one line. Account and amount are set
                            // only when not DBNull. TaxType is cleared so that the GST mapping
                            // below decides it.
                            invDtl = inv.NewDetail();
                            if (invdtlRow["SalesAccount"] != DBNull.Value)
                            {
                                invDtl.AccNo = invdtlRow["SalesAccount"].ToString();
                            }
                            if (invdtlRow["Amount"] != DBNull.Value)
                            {
                                invDtl.Amount = CYDETOR.Data.Convert.ToDecimal(invdtlRow["Amount"]);
                            }
                            DBString projNo = ConvertToProject(invdtlRow["ProjNo"], invdtlRow["Job"], invRow["ProjNo"], invRow["Job"]);
                            if (projNo.HasValue)
                            {
                                invDtl.ProjNo = projNo.ToString();
                            }
                            invDtl.TaxType = DBNull.Value;
                            invDtl.Description = invdtlRow["Memo"].ToString();
                        }
                        // This snapshot is taken before any GST-only lines are added. The tagging
                        // and rounding-adjustment loops below therefore touch only the lines
                        // copied from INVDTL.
                        DataRow[] deatilsTable = inv.ARInvoiceDTLTable.Select();
                        decimal gstSAmt = CYDETOR.Data.Convert.ToDecimal(invRow["GSTSAmt"]);
                        decimal gstZAmt = CYDETOR.Data.Convert.ToDecimal(invRow["GSTZAmt"]);
                        decimal gstXAmt = CYDETOR.Data.Convert.ToDecimal(invRow["GSTXAmt"]);
                        decimal gstOAmt = CYDETOR.Data.Convert.ToDecimal(invRow["GSTOAmt"]);
                        // gst is the sum of the four bucket amounts. When gst equals the invoice
                        // total and lies entirely in one bucket, all copied lines get that
                        // bucket's tax type. Example: S 1000, other buckets 0, Total 1000, so
                        // every line gets the standard-rated type.
                        decimal gst = gstSAmt + gstZAmt + gstXAmt + gstOAmt;
                        bool gstZero = false;
                        if (gst > 0)
                        {
                            if (gst == inv.Total)
                            {
                                // For the standard bucket, gstZero is set only when GetGSTTaxType
                                // returns a non-empty type; otherwise the cases below are tried.
                                // The Z, X and O branches set gstZero whatever type comes back.
                                if (gst == gstSAmt)
                                {
                                    decimal gstRate = CYDETOR.Data.Convert.ToDecimal(invRow["GSTRate"]);
                                    string taxType = this.GetGSTTaxType("S", gstRate, true);
                                    if (taxType.Length > 0)
                                    {
                                        foreach (DataRow drow in deatilsTable)
                                        {
                                            drow["TaxType"] = taxType;
                                        }
                                        gstZero = true;
                                    }
                                }
                                else if (gst == gstZAmt)
                                {
                                    string taxType = this.GetGSTTaxType("Z", 0.0M, true);
                                    foreach (DataRow drow in deatilsTable)
                                    {
                                        drow["TaxType"] = taxType;
                                    }
                                    gstZero = true;
                                }
                                else if (gst == gstXAmt)
                                {
                                    string taxType = this.GetGSTTaxType("X", 0.0M, true);
                                    foreach (DataRow drow in deatilsTable)
                                    {
                                        drow["TaxType"] = taxType;
                                    }
                                    gstZero = true;
                                }
                                else if (gst == gstOAmt)
                                {
                                    string taxType = this.GetGSTTaxType("O", 0.0M, true);
                                    foreach (DataRow drow in deatilsTable)
                                    {
                                        if (drow.RowState != DataRowState.Deleted)
                                        {
                                            drow["TaxType"] = taxType;
                                        }
                                    }
                                    gstZero = true;
                                }
                            }

                            if (!gstZero)
                            {
                                // Case for a single line with a total of 0 and all of the GST in
                                // one bucket. That line takes the type of the first positive
                                // bucket, in the order S, Z, X, O, and gets TaxableAmt = gst.
                                // Example: Z 200 gives the line type Z and TaxableAmt 200.
                                if (deatilsTable.Length == 1 && inv.Total == 0.0M)
                                {
                                    if (gst == gstSAmt || gst == gstZAmt || gst == gstXAmt || gst == gstOAmt)
                                    {
                                        DataRow drow = deatilsTable[0];
                                        string taxType ="";
                                        if (gstSAmt > 0)
                                        {
                                            decimal gstRate = CYDETOR.Data.Convert.ToDecimal(invRow["GSTRate"]);
                                            taxType = GetGSTTaxType("S", gstRate, true);
                                        }
                                        else if (gstZAmt > 0)
                                        {
                                            taxType = GetGSTTaxType("Z", 0.0M, true);
                                        }
                                        else if (gstXAmt > 0)
                                        {
                                            taxType = GetGSTTaxType("X", 0.0M, true);
                                        }
                                        else if (gstOAmt > 0)
                                        {
                                            taxType = GetGSTTaxType("O", 0.0M, true);
                                        }
                                        if (taxType.Length > 0)
                                        {
                                            drow["TaxType"] = taxType;
                                        }
                                        drow["TaxableAmt"] = gst;
                                        gstZero = true;
                                    }
                                }

                                // Otherwise one taxable-only line is added per positive bucket.
                                // The standard line is added only when its tax type is non-empty,
                                // while Z, X and O lines are always added.
                                if (!gstZero)
                                {
                                    if (gstSAmt > 0)
                                    {
                                        decimal gstRate = CYDETOR.Data.Convert.ToDecimal(invRow["GSTRate"]);
                                        string taxType = GetGSTTaxType("S", gstRate, true);
                                        if (taxType.Length > 0)
                                        {
                                            invDtl = inv.NewDetail();
                                            invDtl.TaxType = taxType;
                                            invDtl.TaxableAmt = gstSAmt;
                                        }
                                    }
                                    if (gstZAmt > 0.0M)
                                    {
                                        invDtl = inv.NewDetail();
                                        invDtl.TaxType = this.GetGSTTaxType("Z", 0.0M, true);
                                        invDtl.TaxableAmt = gstZAmt;
                                    }
                                    if (gstXAmt > 0.0M)
                                    {
                                        invDtl = inv.NewDetail();
                                        invDtl.TaxType = this.GetGSTTaxType("X", 0.0M, true);
                                        invDtl.TaxableAmt = gstXAmt;
                                    }
                                    if (gstOAmt > 0.0M)
                                    {
                                        invDtl = inv.NewDetail();
                                        invDtl.TaxType = this.GetGSTTaxType("O", 0.0M, true);
                                        invDtl.TaxableAmt = gstOAmt;
                                    }
                                }
                            }
                            // The legacy GST minus the computed inv.Tax gives the rounding gap. A
                            // nonzero gap under 0.06 in absolute value goes to the last snapshot
                            // line whose TaxType starts with "SR" (ignoring case), but only if
                            // that line's tax plus the gap stays between 0 and its TaxableAmt.
                            decimal taxAdjustmentValue = CYDETOR.Data.Convert.ToDecimal(invRow["GST"]) - inv.Tax;
                            decimal checkTaxAdjustmentValue = Math.Abs(taxAdjustmentValue);
                            if (checkTaxAdjustmentValue != 0.0M && checkTaxAdjustmentValue < 0.06M)
                            {
                                // Example: legacy GST 60.05 and computed 60.03 give a gap of 0.02.
                                // The last SR line with Tax 10 and TaxableAmt 100 would reach
                                // 10.02, which is in range, so TaxAdjustment becomes 0.02 and the
                                // loop stops.
                                for (int i = deatilsTable.Length - 1; i >= 0; i--)
                                {
                                    if (String.Compare(deatilsTable[i]["TaxType"].ToString(), 0, "SR", 0, 2, true) == 0)
                                    {
                                        // The snapshot row's DtlKey is used to fetch the matching
                                        // detail entity, which is the object whose TaxAdjustment
                                        // is set.
                                        long dtlKey = CYDETOR.Data.Convert.ToInt64(deatilsTable[i]["DtlKey"]);
                                        invDtl = inv.GetDetail(dtlKey);
                                        if (invDtl != null)
                                        {
                                            decimal tax = invDtl.Tax + taxAdjustmentValue;
                                            if (tax >= 0.0M && tax <= invDtl.TaxableAmt)
                                            {
                                                invDtl.TaxAdjustment = taxAdjustmentValue;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        
                        // A nonzero sales-tax amount (negative included) becomes an extra untaxed
                        // line. It uses the registry account and only the header's project and
                        // job.
                        decimal salesTaxAmt = CYDETOR.Data.Convert.ToDecimal(invRow["SalesTaxAmt"]);
                        if (salesTaxAmt != 0.0M)
                        {
                            invDtl = inv.NewDetail();
                            invDtl.AccNo = salesTaxAccNo;
                            invDtl.Amount = salesTaxAmt;
                            DBString projNo = ConvertToProject(DBNull.Value, DBNull.Value, invRow["ProjNo"], invRow["Job"]);
                            if (projNo.HasValue)
                            {
                                invDtl.ProjNo = projNo.ToString();
                            }
                            invDtl.TaxType = DBNull.Value;
                            invDtl.Description = "Sales Tax";
                        }
                        // Misc charges follow the same pattern as sales tax, using the second
                        // registry account.
                        decimal miscChargeAmt = CYDETOR.Data.Convert.ToDecimal(invRow["MiscChargeAmt"]);
                        if (miscChargeAmt != 0.0M)
                        {
                            invDtl = inv.NewDetail();
                            invDtl.AccNo = miscChargeAccNo;
                            invDtl.Amount = miscChargeAmt;
                            DBString projNo = ConvertToProject(DBNull.Value, DBNull.Value, invRow["ProjNo"], invRow["Job"]);
                            if (projNo.HasValue)
                            {
                                invDtl.ProjNo = projNo.ToString();
                            }
                            invDtl.TaxType = DBNull.Value;
                            invDtl.Description = "Misc. Charges";
                        }
                    }
                    else
                    {
                        // A pre-start invoice becomes one line worth the rounded legacy net total,
                        // with no account and only the header project, labelled "B/F Invoice".
                        invDtl = inv.NewDetail();
                        invDtl.Amount = netTotal;
                        DBString projNo = ConvertToProject(DBNull.Value, DBNull.Value, invRow["ProjNo"], invRow["Job"]);
                        if (projNo.HasValue)
                        {
                            invDtl.ProjNo = projNo.ToString();
                        }
                        invDtl.Description = "B/F Invoice";
                    }
                    
                    inv.AutoValue = true;
                    // LocalNetTotal is taken from the legacy value only for foreign-currency
                    // invoices. Both totals are then compared, and a mismatch is logged without
                    // stopping the save.
                    if (invRow["CurrencyCode"].ToString() != OldLocalCurrency)
                    {
                        inv.LocalNetTotal = localNetTotal;
                    }
                    if (inv.NetTotal != netTotal)
                    {
                        string message = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, actionName, invoiceNo, inv.NetTotal.ToString(), netTotal.ToString());
                        WriteErrorLog(message);
                    }
                    if (inv.LocalNetTotal != localNetTotal)
                    {
                        string message = Localizer.GetString(UpgraderString.LocalNetTotalNotSame_NewLocalNetTotal_OldLocalNetTotal, actionName, invoiceNo, inv.LocalNetTotal.ToString(), localNetTotal.ToString());
                        WriteErrorLog(message);
                    }
                    // The invoice is saved under the converted creator ID rather than a fixed
                    // user.
                    invDataAccess.SaveARInvoice(inv, userID);
                }
                catch (Exception ex)
                {
                    // Same per-document error handling as the journal-entry loop: the error is
                    // logged, and the exception is rethrown only when StopWhenDocumentError is
                    // set.
                    string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string errorMessage = Localizer.GetString(UpgraderString.ErrorMessage, actionName, invoiceNo, ex.Message, stackTrace);
                    WriteErrorLog(errorMessage);
                    if (myOption.StopWhenDocumentError)
                    {
                        throw;
                    }
                }
            }
            // Reached only if the loop finishes without a rethrow. The early return for unselected
            // options skips both progress actions.
            SetProgressionAction(actionName, ActionCompleted);
        }
    }
}
