/*
 * Fills the audit trail result set with SQL Server rows for journal entries and for receivables
 * documents: deposit forfeits, invoices, debit notes and credit notes. Every method follows the
 * same pattern. It opens a fresh connection, binds @FromDate and @ToDate, runs one SELECT and lets
 * a SqlDataAdapter add the rows to the MASTERTABLE table of myResultDataSet, so the listing grows
 * with each call. Each document type has separate queries for the header side, the line side and
 * the tax side, and their Debit and Credit columns together give both halves of the posting. The
 * queries share column names so their rows fit one table; a row from a query that lacks a column,
 * such as Tax, holds no value there.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using System.Linq;

using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;

#endregion Using Directives

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public partial class AuditTrailListingSQL : AuditTrailListing
    {        
        /// <summary>
        /// Lists forfeited deposit amounts as a credit to the forfeit account, ForfeitedAccNo, with
        /// one row per deposit; QueryARDepositForfeitDetailTable produces the matching debit row.
        /// Only deposits flagged HasForfeit='T' with a nonzero ForfeitedAmt and a forfeit account
        /// are included, and the date range is tested against ForfeitedDate rather than the
        /// deposit's own date.
        /// </summary>
        protected override void QueryARDepositForfeitTable()
        {
            // Each call creates its own connection, and the finally block releases it, so the
            // query methods share no connection state.
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // Local amounts are the foreign amount times ToHomeRate: a forfeit of 50.00 at a rate
            // of 3.5 gives Credit 50.00 and LocalCredit 175.00, and NetTotal repeats the amount
            // whichever side it is on. Cancelled is 'T' for cancelled deposits and null otherwise;
            // BankRecon is always '-' here.
            String queryString = @"Select a.DocKey, 'RT' as DocType, a.ForfeitedDate as DocDate, a.ForfeitedAccNo as AccNo, b.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, a.ForfeitedAmt as Credit, LocalCredit=a.ForfeitedAmt*a.ToHomeRate, a.ForfeitedAmt as NetTotal, LocalNetTotal=a.ForfeitedAmt*a.ToHomeRate, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from ardeposit a left outer join glmast b on a.ForfeitedAccNo=b.AccNo where a.ForfeitedAccNo IS NOT NULL and HasForfeit='T' and a.ForfeitedAmt!=0 and a.ForfeitedDate>=@FromDate and a.ForfeitedDate<=@ToDate";

            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                // With no from date chosen, the range starts at the fiscal year's
                // ActualDataStartPeriod, so an empty editor means from the start of the data
                // rather than no lower bound at all.
                if (myFromDate.EditValue != null)
                {
                    // Taking .Date drops the time of day: a picked value of 3 March 15:30 becomes
                    // 3 March 00:00, so documents dated earlier that same day still satisfy >=
                    // @FromDate.
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                // ToDateParameter is supplied by the class and bounds the range inclusively
                // through the <= test in the query.
                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // The connection is opened here rather than left to Fill; Fill then leaves it
                // open, which is why the finally block closes it.
                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                // Rows are added to the MASTERTABLE table that every other query method here also
                // fills, so this method's output is mixed with theirs rather than replacing it.
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                // Only SqlException is caught and passed to DataError.HandleSqlException. Any
                // other exception, for example from FiscalYear.GetOrCreate, propagates to the
                // caller after the finally block runs.
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                // This block runs on both success and failure, so the connection is released even
                // when the query throws.
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Builds the debit half of a forfeit. The same amount goes to the bank account of the
        /// deposit's payment method, found through paymentmethod.BankAccount, and the description
        /// comes from glmast for that bank account. Because the WHERE clause requires BankAccount
        /// IS NOT NULL, a deposit whose payment method has no bank account gets a credit row from
        /// QueryARDepositForfeitTable but no debit row here.
        /// </summary>
        protected override void QueryARDepositForfeitDetailTable()
        {
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // ProjNo and DeptNo are unqualified, so SQL Server resolves each to whichever joined
            // table holds it. The query stays valid only while exactly one of ardeposit,
            // paymentmethod and glmast has each of these columns.
            String queryString = @"Select a.DocKey, 'RT' as DocType, a.ForfeitedDate as DocDate, b.BankAccount as AccNo, c.Description as AccDesc, ProjNo, DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, a.ForfeitedAmt as Debit, LocalDebit=a.ForfeitedAmt*a.ToHomeRate, a.ForfeitedAmt as NetTotal, LocalNetTotal=a.ForfeitedAmt*a.ToHomeRate, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from ardeposit a left outer join paymentmethod b on a.depositpaymentmethod=b.paymentmethod left outer join glmast c on b.BankAccount=c.AccNo where a.ForfeitedAmt!=0 and b.BankAccount IS NOT NULL and a.HasForfeit='T' and a.ForfeitedDate>=@FromDate and a.ForfeitedDate<=@ToDate";

            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Lists each journal line with a nonzero debit or credit, net of tax, limited to the
        /// source types chosen in mySelectedDocType. QueryJournalEntryTaxTable lists the tax
        /// portion of the same lines as separate rows.
        /// </summary>
        protected override void QueryJournalEntryTable()
        {
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // Builds an OR filter on a.sourcetype from the selected codes: JE maps to entries with
            // no source type, and FR and UR map to those source types. With JE and UR selected,
            // the filter reads "a.sourcetype is null or a.sourcetype='UR'". At least one of the
            // three codes must be selected for the filter to hold a condition.
            String where = "";
            if (mySelectedDocType.Contains("JE"))
            {
                where = "a.sourcetype is null";
            }
            if (mySelectedDocType.Contains("FR"))
            {
                // The separator is added only when an earlier code has already written a
                // condition, so the filter never begins with "or".
                if (where != string.Empty)
                {
                    where += " or ";
                }
                where += "a.sourcetype='FR'";
            }
            if (mySelectedDocType.Contains("UR"))
            {
                if (where != string.Empty)
                {
                    where += " or ";
                }
                where += "a.sourcetype='UR'";
            }

            // The filter is wrapped in parentheses so its ORs stay inside the surrounding ANDs.
            // When SourceType is set, DocKey and DocType take the source document's key and type,
            // so FR and UR lines are listed under their originating document; plain entries keep
            // their own key and 'JE'. Debit is TotalDR less TaxDR, with a missing TaxDR counted as
            // zero. For example, TotalDR 106, TaxDR 6 and CurrencyRate 4 give Debit 100 and
            // LocalDebit 400.
            String queryString = @"Select DocKey=CASE WHEN a.SourceType is null THEN a.DocKey ELSE a.SourceKey END, DocType=CASE WHEN a.SourceType is null THEN 'JE' ELSE a.SourceType END, a.DocDate, b.AccNo, e.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, Debit=b.TotalDR-ISNULL(b.TaxDR,'0'), Credit=b.TotalCR-ISNULL(b.TaxCR,'0'), LocalDebit=(b.TotalDR-ISNULL(b.TaxDR,'0'))*a.CurrencyRate, LocalCredit=(b.TotalCR-ISNULL(b.TaxCR,'0'))*a.CurrencyRate, NetTotal=CASE WHEN b.TotalDR IS NULL THEN b.TotalCR-ISNULL(b.TaxCR,'0') ELSE b.TotalDR-ISNULL(b.TaxDR,'0') END, LocalNetTotal=CASE WHEN b.TotalDR IS NULL THEN (b.TotalCR-ISNULL(b.TaxCR,'0'))*a.CurrencyRate ELSE (b.TotalDR-ISNULL(b.TaxDR,'0'))*a.CurrencyRate END, Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE ISNULL(b.TaxCR,'0')+ISNULL(b.TaxDR,'0') END, c.TaxRate, LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE (ISNULL(b.TaxCR,'0')+ISNULL(b.TaxDR,'0'))*a.CurrencyRate END, b.TaxType, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from je a left outer join jedtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join banktrans d on d.sourcetype='JE' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and b.accno=d.accno left outer join glmast e on b.AccNo=e.AccNo where (b.TotalDR!=0 or  b.TotalCR!=0) and b.AccNo IS NOT NULL and (" + where + ") and a.DocDate>=@FromDate and a.DocDate<=@ToDate";

            // In the query above, NetTotal takes the credit side only when TotalDR is null. Tax
            // and LocalTax are null on lines without a tax type. BankRecon is 'N' when the
            // account's SpecialAccType is 'SBK' and a matching banktrans row for the same line and
            // account has no BankStatementDate, 'R' when it has one, and '-' otherwise.
            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Lists the tax part of journal lines as separate rows posted to the tax type's TaxAccNo,
        /// taking TaxDR as Debit and TaxCR as Credit. Only lines with a tax type and a nonzero tax
        /// amount are included. It applies the same source type filter as QueryJournalEntryTable,
        /// so both methods cover the same entries.
        /// </summary>
        protected override void QueryJournalEntryTaxTable()
        {
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // This filter logic matches QueryJournalEntryTable and must stay in step with it;
            // otherwise the tax rows would cover different entries than their net lines.
            String where = "";
            if (mySelectedDocType.Contains("JE"))
            {
                where = "a.sourcetype is null";
            }
            if (mySelectedDocType.Contains("FR"))
            {
                if (where != string.Empty)
                {
                    where += " or ";
                }
                where += "a.sourcetype='FR'";
            }
            if (mySelectedDocType.Contains("UR"))
            {
                if (where != string.Empty)
                {
                    where += " or ";
                }
                where += "a.sourcetype='UR'";
            }

            // NetTotal adds TaxCR and TaxDR, with nulls counted as zero. A line with TaxDR 6 and
            // no TaxCR gives NetTotal 6 and, at rate 4, LocalNetTotal 24. The description comes
            // from the tax type, not from the journal line, and BankRecon is always '-'.
            String queryString = @"Select DocKey=CASE WHEN a.SourceType is null THEN a.DocKey ELSE a.SourceKey END, DocType=CASE WHEN a.SourceType is null THEN 'JE' ELSE a.SourceType END, a.DocDate, c.TaxAccNo AS AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description, a.CurrencyCode, a.CurrencyRate,  b.TaxDR as Debit, b.TaxCR as Credit, b.TaxDR*a.CurrencyRate as LocalDebit, b.TaxCR*a.CurrencyRate as LocalCredit, ISNULL(b.TaxCR,'0')+ISNULL(b.TaxDR,'0') as NetTotal, (ISNULL(b.TaxCR,'0')+ISNULL(b.TaxDR,'0'))*a.CurrencyRate as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from je a left outer join jedtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join glmast d on c.TaxAccNo=d.AccNo where (b.TaxCR!=0 OR b.TaxDR!=0) and b.taxtype is not null and (" + where + ") and a.DocDate>=@FromDate and a.DocDate<=@ToDate";

            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Produces the debtor side of each sales invoice: one debit row per invoice for each
        /// distinct project and department among its lines, posted to the DebtorCode account. The
        /// matching credits come from QueryARInvoiceDetailTable and QueryARInvoiceTaxTable.
        /// </summary>
        protected override void QueryARInvoiceTable()
        {
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // Grouping includes b.ProjNo and b.DeptNo, so lines are summed only within one project
            // and department pair. Lines of 100 and 50 with the same pair give one row with Debit
            // 150, while lines in two departments give two rows. Lines with NetAmount 0 are
            // dropped before summing, and because that test is on the detail table, an invoice
            // with no lines yields no row. Local amounts are summed from LocalNetAmount rather
            // than computed from CurrencyRate.
            String queryString = @"Select Distinct a.DocKey, 'RI' as DocType, a.DocDate, a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Debit, SUM(b.LocalNetAmount) as LocalDebit, SUM(b.NetAmount) as NetTotal, SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arinvoice a left outer join arinvoicedtl b on a.dockey=b.dockey left outer join glmast c on a.DebtorCode=c.AccNo where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";

            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Lists each invoice line with a nonzero SubTotal as a credit to the line's own account,
        /// carrying the tax amount and TaxRate as information; QueryARInvoiceTaxTable credits the
        /// tax itself. Tax and LocalTax are null on lines without a tax type, so untaxed lines show
        /// no tax rather than zero.
        /// </summary>
        protected override void QueryARInvoiceDetailTable()
        {
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // Unlike the header query, this one has no grouping, so each qualifying line becomes
            // its own row, and a negative SubTotal passes the != 0 test.
            String queryString = @"Select a.DocKey, 'RI' as DocType, a.DocDate, b.AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, b.SubTotal as Credit, b.LocalSubTotal as LocalCredit, b.SubTotal as NetTotal, b.LocalSubTotal as LocalNetTotal, Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, c.TaxRate, LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, b.TaxType, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arinvoice a left outer join arinvoicedtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join glmast d on b.AccNo=d.AccNo where b.SubTotal!=0 and b.AccNo IS NOT NULL and a.DocDate>=@FromDate and a.DocDate<=@ToDate";

            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Credits each invoice line's tax to the tax type's TaxAccNo, one row per line with a tax
        /// type and a nonzero Tax. An invoice with three taxed lines of the same tax type therefore
        /// yields three rows to the same account, not one combined row.
        /// </summary>
        protected override void QueryARInvoiceTaxTable()
        {
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // Description comes from the tax type. Tax and LocalTax are read as stored on the line
            // rather than recalculated from TaxRate.
            String queryString = @"Select a.DocKey, 'RI' as DocType, a.DocDate, c.TaxAccNo as AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description, a.CurrencyCode, a.CurrencyRate,  b.Tax as Credit, b.LocalTax as LocalCredit, b.Tax as NetTotal, b.LocalTax as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arinvoice a left outer join arinvoicedtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join glmast d on c.TaxAccNo=d.AccNo where b.Tax!=0 and b.taxtype is not null and a.DocDate>=@FromDate and a.DocDate<=@ToDate";

            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Follows the same shape as QueryARInvoiceTable for debit notes: the debtor is debited
        /// with the summed NetAmount per document, project and department, and each row is tagged
        /// 'RD'.
        /// </summary>
        protected override void QueryARDNTable()
        {
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // As with invoices, a debit note whose lines span several departments splits into one
            // debtor row per department. The amounts across those rows add up to the sum of its
            // nonzero lines.
            String queryString = @"Select Distinct a.DocKey, 'RD' as DocType, a.DocDate, a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Debit, SUM(b.LocalNetAmount) as LocalDebit, SUM(b.NetAmount) as NetTotal, SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from ardn a left outer join ardndtl b on a.dockey=b.dockey left outer join glmast c on a.DebtorCode=c.AccNo where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";

            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Credits each debit note line to its own account with its SubTotal. This is the line side
        /// that goes with the debtor rows of QueryARDNTable and the tax rows of QueryARDNTaxTable.
        /// </summary>
        protected override void QueryARDNDetailTable()
        {
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // Tax, LocalTax and TaxRate are for information only and take no part in Debit or
            // Credit; rows without a tax type show null tax.
            String queryString = @"Select a.DocKey, 'RD' as DocType, a.DocDate, b.AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, b.SubTotal as Credit, b.LocalSubTotal as LocalCredit, b.SubTotal as NetTotal, b.LocalSubTotal as LocalNetTotal, Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, c.TaxRate, LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, b.TaxType, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from ardn a left outer join ardndtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join glmast d on b.AccNo=d.AccNo where b.SubTotal!=0 and b.AccNo IS NOT NULL and a.DocDate>=@FromDate and a.DocDate<=@ToDate";

            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Credits debit note tax to the tax type's TaxAccNo, one row per taxed line, mirroring
        /// QueryARInvoiceTaxTable with DocType 'RD'.
        /// </summary>
        protected override void QueryARDNTaxTable()
        {
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // A line whose tax type has no entry in taxtype still qualifies, because the join is
            // outer and the test is on b.taxtype, but its AccNo and AccDesc come out null.
            String queryString = @"Select a.DocKey, 'RD' as DocType, a.DocDate, c.TaxAccNo as AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description, a.CurrencyCode, a.CurrencyRate, b.Tax as Credit, b.LocalTax as LocalCredit, b.Tax as NetTotal, b.LocalTax as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from ardn a left outer join ardndtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join glmast d on c.TaxAccNo=d.AccNo where b.Tax!=0 and b.taxtype is not null and a.DocDate>=@FromDate and a.DocDate<=@ToDate";

            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Reverses the invoice pattern for credit notes: the debtor account is credited with the
        /// summed NetAmount per document, project and department, and each row is tagged 'RC'.
        /// </summary>
        protected override void QueryARCNTable()
        {
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // The sums go into Credit and LocalCredit rather than Debit, so rows from this query
            // have no value in Debit or LocalDebit.
            String queryString = @"Select Distinct a.DocKey, 'RC' as DocType, a.DocDate, a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Credit, SUM(b.LocalNetAmount) as LocalCredit, SUM(b.NetAmount) as NetTotal, SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arcn a left outer join arcndtl b on a.dockey=b.dockey left outer join glmast c on a.DebtorCode=c.AccNo where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";

            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Debits each credit note line's account with its SubTotal, the opposite side to
        /// QueryARCNTable. The line's tax amount and rate come along as information, with null tax
        /// on lines without a tax type.
        /// </summary>
        protected override void QueryARCNDetailTable()
        {
            SqlConnection accountingDBConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand accountingDBCommand = new SqlCommand();
            accountingDBCommand.Connection = accountingDBConnection;

            // Each row carries the header's CurrencyCode and CurrencyRate, but the local amounts
            // are read from LocalSubTotal on the line rather than computed from CurrencyRate.
            String queryString = @"Select a.DocKey, 'RC' as DocType, a.DocDate, b.AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, b.SubTotal as Debit, b.LocalSubTotal as LocalDebit, b.SubTotal as NetTotal, b.LocalSubTotal as LocalNetTotal, Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, c.TaxRate, LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, b.TaxType, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arcn a left outer join arcndtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join glmast d on b.AccNo=d.AccNo where b.SubTotal!=0 and b.AccNo IS NOT NULL and a.DocDate>=@FromDate and a.DocDate<=@ToDate";

            accountingDBCommand.CommandText = queryString;
            accountingDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    accountingDBCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                accountingDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                accountingDBConnection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(accountingDBCommand);
                // These rows join those from the invoice and debit note queries in the same table,
                // where DocType tells them apart.
                dataAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                accountingDBConnection.Close();
                accountingDBConnection.Dispose();
            }
        }
    }
}
