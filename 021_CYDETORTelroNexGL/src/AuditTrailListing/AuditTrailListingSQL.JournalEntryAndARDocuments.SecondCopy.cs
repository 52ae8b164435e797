/*
 * Builds the posting lines of an audit trail listing for customer deposit forfeits, journal
 * entries, invoices, debit notes and credit notes. Each method appends its rows to the same
 * MASTERTABLE in myResultDataSet. Every method follows the same steps: build a SELECT whose
 * columns use one shared set of names, bind @FromDate and @ToDate from the form's date editors,
 * open a connection of its own, fill the table and close the connection. Most documents are split
 * across two or three methods: a line on the debtor or bank account, lines on each detail row's
 * own account, and lines on the tax account. The methods read only the date editors, the settings
 * fields and mySelectedDocType, and write only to the data set.
 */
using System;
using System.Linq;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public partial class AuditTrailListingSQL : AuditTrailListing
    {
        /// <summary>
        /// Adds the credit side of each forfeited customer deposit to the report, posted to the
        /// deposit's forfeit account. QueryARDepositForfeitDetailTable adds the matching debit to
        /// the bank account, so the two together balance.
        /// </summary>
        protected override void QueryARDepositForfeitTable()
        {
            // Each query opens its own connection. The finally block closes and disposes it even
            // when the query fails.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            // The command starts with no text. The SQL and timeout are set below, and the
            // parameters are added inside the try.
            SqlCommand tCommand = new SqlCommand();
            // The command is tied to the connection while it is still closed. Opening it later is
            // enough for the adapter to run the command on it.
            tCommand.Connection = tConnection;
            // Local amounts are ForfeitedAmt times ToHomeRate, for example 100 at a rate of 3.5
            // gives 350. Cancelled is 'T' for cancelled documents and NULL otherwise. glmast is
            // outer-joined, so a row whose account has no glmast record is kept with a NULL
            // AccDesc.
            string tSQL = @"Select a.DocKey, 'RT' as DocType, a.ForfeitedDate as DocDate,
                            a.ForfeitedAccNo as AccNo, b.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo,
                            a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, 
                            a.ForfeitedAmt as Credit, LocalCredit=a.ForfeitedAmt*a.ToHomeRate, 
                            a.ForfeitedAmt as NetTotal, LocalNetTotal=a.ForfeitedAmt*a.ToHomeRate,
                            '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp
                            from ardeposit a left outer join glmast b on a.ForfeitedAccNo=b.AccNo
                            where a.ForfeitedAccNo IS NOT NULL and HasForfeit='T' and a.ForfeitedAmt!=0
                            and a.ForfeitedDate>=@FromDate and a.ForfeitedDate<=@ToDate";
            // The SQL text is the same on every call. Only the two date parameter values change
            // between runs.
            tCommand.CommandText = tSQL;
            // SqlCommand.CommandTimeout is in seconds, and a value of 0 means no limit, so
            // myCommandTimeOut sets how long this query may run.
            tCommand.CommandTimeout = myCommandTimeOut;
            // Parameter binding and the fiscal year lookup are inside the try, so the finally
            // block closes the connection even if either of them throws.
            try
            {
                // The dates are cut to midnight with .Date, and both ends are inclusive. A row
                // dated on @ToDate with a time of day after midnight compares greater than @ToDate
                // and is not returned. With no start date the range begins at the fiscal year's
                // ActualDataStartPeriod.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                // With no end date, DateTime.MaxValue.Date is the last day .NET can hold, at
                // midnight. It still lies within SQL Server's datetime range, so the upper test
                // passes for any stored date before that day.
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // The connection is opened explicitly, so the adapter uses it as it is; the
                // finally block closes it.
                tConnection.Open();
                // The adapter uses tCommand as its select command, with both date parameters
                // already attached.
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                // Every Query method fills the same MASTERTABLE, so each call appends its rows to
                // the rows already loaded.
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // Only SqlException is handled here. Any other exception goes to the caller after
                // the connection is closed.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                // This runs on every path, whether the fill succeeded, HandleSqlException
                // returned, or another exception is leaving the method.
                tConnection.Close();
                // The connection object is not used again after this call.
                tConnection.Dispose();
            }
        }

        /// <summary>
        /// Debit side of a forfeited deposit. It is posted to the BankAccount of the payment method
        /// the deposit was received with.
        /// </summary>
        protected override void QueryARDepositForfeitDetailTable()
        {
            // The debit query gets its own connection, opened and closed within this call,
            // separate from the credit query's connection.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand tCommand = new SqlCommand();
            // The date range and filters mirror the credit side except for the account source, so
            // a forfeit that passes both queries gives one debit and one credit of equal
            // ForfeitedAmt.
            tCommand.Connection = tConnection;
            // The bank account comes from paymentmethod, not from the deposit row. A deposit whose
            // payment method has no BankAccount is filtered out, so it shows only its credit line.
            string tSQL = @"Select a.DocKey, 'RT' as DocType, a.ForfeitedDate as DocDate, 
                            b.BankAccount as AccNo, c.Description as AccDesc, ProjNo, 
                            DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate,
                            a.ForfeitedAmt as Debit, LocalDebit=a.ForfeitedAmt*a.ToHomeRate, 
                            a.ForfeitedAmt as NetTotal, LocalNetTotal=a.ForfeitedAmt*a.ToHomeRate,
                            '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp
                            from ardeposit a left outer join paymentmethod b on a.depositpaymentmethod=b.paymentmethod 
                            left outer join glmast c on b.BankAccount=c.AccNo
                            where a.ForfeitedAmt!=0 and b.BankAccount IS NOT NULL and a.HasForfeit='T'
                            and a.ForfeitedDate>=@FromDate and a.ForfeitedDate<=@ToDate";
            // The local debit is ForfeitedAmt times ToHomeRate, the same expression as the credit
            // side, so the local amounts of the pair also match. For example, 40 at a rate of 2
            // gives 80 on both lines.
            tCommand.CommandText = tSQL;
            tCommand.CommandTimeout = myCommandTimeOut;
            // As on the credit side, the bounds below are compared with ForfeitedDate, not with
            // the deposit's own document date.
            try
            {
                // Both sides of a forfeit filter on the same ForfeitedDate range, so a forfeit
                // inside the range brings in its credit and its debit together.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                // When the end editor is empty, the range stays open at the top and every forfeit
                // from the start date onward qualifies.
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // The connection is opened here, after the parameters are bound, so a failure in
                // binding never leaves an open connection.
                tConnection.Open();
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                // The debit rows share DocKey, DocType 'RT' and RefNo with the credit rows from
                // QueryARDepositForfeitTable, so both lines of one forfeit carry the same
                // identifiers.
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // After the handler returns, the method ends without filling, so an SQL error
                // loses only this query's rows. Rows loaded by earlier calls stay in the table.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                // The connection is closed on every path, as in the credit query.
                tConnection.Close();
                tConnection.Dispose();
            }
        }

        /// <summary>
        /// Journal entry account lines, excluding tax. QueryJournalEntryTaxTable adds the tax part
        /// of the same detail rows as separate lines posted to the tax account.
        /// </summary>
        protected override void QueryJournalEntryTable()
        {
            // Journal entries are read from je joined to its jedtl detail rows. There is one
            // output row per detail line, not per entry.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand tCommand = new SqlCommand();
            // The WHERE clause tests columns of jedtl, so an entry with no detail rows gives no
            // line, even though the join is an outer join.
            tCommand.Connection = tConnection;
            // The filter holds one condition for each selected journal type: 'JE' matches rows
            // with no SourceType, while 'FR' and 'UR' match that SourceType. They are joined with
            // OR, for example "a.sourcetype is null or a.sourcetype='FR'".
            string tFilter ="";
            // JE is checked first and sets tFilter outright. The FR and UR checks add a leading "
            // or " only when something is already in the filter.
            if(mySelectedDocType.Contains("JE")) tFilter="a.sourcetype is null";
            // With FR and UR selected but not JE, tFilter becomes "a.sourcetype='FR' or
            // a.sourcetype='UR'".
            if(mySelectedDocType.Contains("FR")) {if(tFilter!=string.Empty)tFilter+=" or ";tFilter+="a.sourcetype='FR'";}
            // The filter is placed in parentheses inside the SQL, so its OR conditions do not mix
            // with the AND conditions around them.
            if(mySelectedDocType.Contains("UR")) {if(tFilter!=string.Empty)tFilter+=" or ";tFilter+="a.sourcetype='UR'";}
            // Entries generated from another document report that document's SourceKey and
            // SourceType, so they group with their source. Hand-made entries report their own
            // DocKey as 'JE'.
            string tSQL = @"Select DocKey=CASE WHEN a.SourceType is null THEN a.DocKey ELSE a.SourceKey END, DocType=CASE WHEN a.SourceType is null THEN 'JE' ELSE a.SourceType END,
                            a.DocDate,
                            b.AccNo, e.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate,
                            Debit=b.TotalDR-ISNULL(b.TaxDR,'0'), Credit=b.TotalCR-ISNULL(b.TaxCR,'0'),  
                            LocalDebit=(b.TotalDR-ISNULL(b.TaxDR,'0'))*a.CurrencyRate, 
                            LocalCredit=(b.TotalCR-ISNULL(b.TaxCR,'0'))*a.CurrencyRate,
                            NetTotal=CASE WHEN b.TotalDR IS NULL THEN b.TotalCR-ISNULL(b.TaxCR,'0') ELSE b.TotalDR-ISNULL(b.TaxDR,'0') END,
                            LocalNetTotal=CASE WHEN b.TotalDR IS NULL THEN (b.TotalCR-ISNULL(b.TaxCR,'0'))*a.CurrencyRate 
                            ELSE (b.TotalDR-ISNULL(b.TaxDR,'0'))*a.CurrencyRate END,
                            Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE ISNULL(b.TaxCR,'0')+ISNULL(b.TaxDR,'0') END, c.TaxRate,
                            LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE (ISNULL(b.TaxCR,'0')+ISNULL(b.TaxDR,'0'))*a.CurrencyRate END, b.TaxType,
							BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N'
							               WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END,
							d.BankStatementDate as BankReconDate,
							Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq
                            from je a left outer join jedtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype
							left outer join banktrans d on d.sourcetype='JE' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and b.accno=d.accno 
							left outer join glmast e on b.AccNo=e.AccNo
                            where (b.TotalDR!=0 or  b.TotalCR!=0) and b.AccNo IS NOT NULL and (" + tFilter + ") and " +
                            @"a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            // Debit and Credit strip tax from the totals. For example, TotalDR 106 with TaxDR 6
            // gives Debit 100, and at a CurrencyRate of 2 gives LocalDebit 200. A NULL tax counts
            // as 0.
            tCommand.CommandText = tSQL;
            // BankRecon is computed only for accounts whose glmast SpecialAccType is 'SBK'. It is
            // 'N' when a matching banktrans row exists without a BankStatementDate, 'R' when the
            // row has one, and '-' otherwise.
            tCommand.CommandTimeout = myCommandTimeOut;
            // The banktrans join matches on source type 'JE' together with DocKey, DtlKey and
            // AccNo, so each detail line finds its own bank transaction.
            try
            {
                // The journal queries compare these bounds with the header's DocDate.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                // The end bound falls back to DateTime.MaxValue.Date here as well.
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // Tax and LocalTax are NULL when the detail row has no TaxType. Otherwise they are
                // TaxCR plus TaxDR, with NULLs counted as 0, scaled by CurrencyRate for the local
                // value.
                tConnection.Open();
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                // b.Seq is carried into the table with each detail line. The tax query returns it
                // too, so a tax line has the same Seq as the account line it came from.
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // A failed journal query leaves only the rows already loaded by other methods.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                // The connection is released even when the filter or the dates make the query
                // fail.
                tConnection.Close();
                tConnection.Dispose();
            }
        }

        /// <summary>
        /// Tax lines of journal entries, posted to the TaxAccNo of each detail line's tax type. The
        /// journal type filter and date range match QueryJournalEntryTable, so the two sets of
        /// lines agree.
        /// </summary>
        protected override void QueryJournalEntryTaxTable()
        {
            // Tax lines come from the same je and jedtl rows as QueryJournalEntryTable, but the
            // account is the tax type's TaxAccNo, not the detail row's AccNo.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand tCommand = new SqlCommand();
            tCommand.Connection = tConnection;
            // The filter below is built exactly as in QueryJournalEntryTable. Keep the two in step
            // so that tax lines cover the same journal types as the account lines.
            string tFilter ="";
            if(mySelectedDocType.Contains("JE")) tFilter="a.sourcetype is null";
            if(mySelectedDocType.Contains("FR")) {if(tFilter!=string.Empty)tFilter+=" or ";tFilter+="a.sourcetype='FR'";}
            // With JE alone, tFilter is "a.sourcetype is null", which selects only hand-made
            // entries.
            if(mySelectedDocType.Contains("UR")) {if(tFilter!=string.Empty)tFilter+=" or ";tFilter+="a.sourcetype='UR'";}
            // NetTotal adds TaxCR and TaxDR because only one of them is expected to be non-zero.
            // For example TaxDR 6 with TaxCR NULL gives 6.
            string tSQL = @"Select DocKey=CASE WHEN a.SourceType is null THEN a.DocKey ELSE a.SourceKey END, DocType=CASE WHEN a.SourceType is null THEN 'JE' ELSE a.SourceType END,
                            a.DocDate,
                            c.TaxAccNo AS AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description,
                            a.CurrencyCode, a.CurrencyRate,  b.TaxDR as Debit, b.TaxCR as Credit, 
                            b.TaxDR*a.CurrencyRate as LocalDebit, b.TaxCR*a.CurrencyRate as LocalCredit,
                            ISNULL(b.TaxCR,'0')+ISNULL(b.TaxDR,'0') as NetTotal, (ISNULL(b.TaxCR,'0')+ISNULL(b.TaxDR,'0'))*a.CurrencyRate as LocalNetTotal, 
                            '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq
                            from je a left outer join jedtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype
                            left outer join glmast d on c.TaxAccNo=d.AccNo
                            where (b.TaxCR!=0 OR b.TaxDR!=0) and b.taxtype is not null and (" + tFilter + ") and " +
                            @"a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            // Debit and Credit are taken directly from TaxDR and TaxCR, so an unused side stays
            // NULL in the row. NetTotal treats that NULL as 0. For example, TaxCR 6 at a rate of
            // 3.5 gives LocalCredit 21.
            tCommand.CommandText = tSQL;
            // The line's Description is the tax type's description, so the tax line is labelled by
            // its tax type, not by the detail row.
            tCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                // The start bound is chosen the same way as in the account-line query, so both
                // queries see one period.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // Tax lines carry no bank reconciliation state; BankRecon is always '-' here.
                tConnection.Open();
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                // These rows follow the account lines in the table only if this method is called
                // after QueryJournalEntryTable.
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // SQL errors in the tax query are handled separately from those in the
                // account-line query.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                tConnection.Close();
                tConnection.Dispose();
            }
        }
               
        /// <summary>
        /// One debit line per customer invoice to the debtor account, summed over the detail rows.
        /// </summary>
        protected override void QueryARInvoiceTable()
        {
            // Invoices give one debtor line built from the header's DebtorCode and the sum of the
            // detail rows.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand tCommand = new SqlCommand();
            // The sums are grouped per invoice together with the detail's ProjNo and DeptNo. Every
            // other grouped column comes from the header or its glmast row, so they do not split
            // an invoice any further.
            tCommand.Connection = tConnection;
            // Grouping includes ProjNo and DeptNo, so an invoice whose details span two projects
            // gives two debtor lines. For example details of 60 and 46 in the same project give
            // one Debit of 106.
            string tSQL = @"Select Distinct a.DocKey, 'RI' as DocType, a.DocDate,
                            a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate,
                            SUM(b.NetAmount) as Debit, SUM(b.LocalNetAmount) as LocalDebit,
                            SUM(b.NetAmount) as NetTotal, SUM(b.LocalNetAmount) as LocalNetTotal,
                            '-' as BankRecon,
                            Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp
                            from arinvoice a left outer join arinvoicedtl b on a.dockey=b.dockey
                            left outer join glmast c on a.DebtorCode=c.AccNo
                            where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate
                            Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
            // LocalDebit adds up each detail's stored LocalNetAmount instead of multiplying the
            // sum by CurrencyRate. For example, local amounts of 210 and 161 give 371.
            tCommand.CommandText = tSQL;
            // Details with NetAmount 0 are dropped before summing, which leaves the total
            // unchanged. An invoice whose details are all 0, or that has none, gives no debtor
            // line.
            tCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                // Invoice dates are compared with DocDate. The column is unqualified in the SQL
                // because only arinvoice supplies it in this query.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // A group with a NULL ProjNo or DeptNo still forms its own line, because GROUP BY
                // puts NULLs together.
                tConnection.Open();
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                // Invoice debtor rows carry no Seq column; only the detail and tax rows return
                // one.
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // If the handler returns, the invoice debtor lines are missing from the table, but
                // the detail and tax lines can still be loaded by their own methods.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                tConnection.Close();
                tConnection.Dispose();
            }
        }

        /// <summary>
        /// Credit side of each invoice detail row, posted to the row's own account, for the amount
        /// before tax. Tax and TaxRate are shown only when the row has a tax type.
        /// </summary>
        protected override void QueryARInvoiceDetailTable()
        {
            // Each invoice detail row with a non-zero SubTotal and an AccNo gives one credit line.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand tCommand = new SqlCommand();
            // TaxRate comes from the outer-joined taxtype row, so it is NULL when the detail has
            // no tax type.
            tCommand.Connection = tConnection;
            // If NetAmount equals SubTotal plus Tax, this credit and the tax credit from
            // QueryARInvoiceTaxTable together equal the debtor debit. For example 100 plus 6
            // balances 106.
            string tSQL = @"Select a.DocKey, 'RI' as DocType, a.DocDate,
                            b.AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate,
                            b.SubTotal as Credit, b.LocalSubTotal as LocalCredit,
                            b.SubTotal as NetTotal, b.LocalSubTotal as LocalNetTotal,
                            Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, c.TaxRate,  
                            LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, 
                            b.TaxType, '-' as BankRecon,
                            Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp,b.Seq
                            from arinvoice a left outer join arinvoicedtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype
                            left outer join glmast d on b.AccNo=d.AccNo
                            where b.SubTotal!=0 and b.AccNo IS NOT NULL and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            // The local credit uses the stored LocalSubTotal, not SubTotal times CurrencyRate. For
            // example, SubTotal 100 with LocalSubTotal 350 shows both values as they are stored.
            tCommand.CommandText = tSQL;
            tCommand.CommandTimeout = myCommandTimeOut;
            // Tax and LocalTax on this row are for display only. The tax amount is posted as its
            // own credit by QueryARInvoiceTaxTable.
            try
            {
                // Detail lines filter on the header's DocDate, the same date as the debtor line,
                // so both sides of an invoice fall inside or outside the range together.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // A detail row with no AccNo is left out here, even though its NetAmount can still
                // count toward the debtor line.
                tConnection.Open();
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // An SQL error here leaves the debtor and tax lines of the same invoices in place
                // if their methods succeed.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                tConnection.Close();
                tConnection.Dispose();
            }
        }

        /// <summary>
        /// Tax credit of each invoice detail row, posted to the TaxAccNo of its tax type. Rows with
        /// zero tax or no tax type give no line.
        /// </summary>
        protected override void QueryARInvoiceTaxTable()
        {
            // One tax credit per taxed detail row. Detail rows that share a tax type are not
            // combined.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand tCommand = new SqlCommand();
            // Both tests are needed: b.Tax must be non-zero and b.TaxType must be set. A non-zero
            // tax with no tax type has no TaxAccNo to post to.
            tCommand.Connection = tConnection;
            // Description comes from the tax type, not from the detail row, so the line reads as
            // the tax.
            string tSQL = @"Select a.DocKey, 'RI' as DocType, a.DocDate,
                            c.TaxAccNo as AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description,
                            a.CurrencyCode, a.CurrencyRate,  b.Tax as Credit, b.LocalTax as LocalCredit, b.Tax as NetTotal, b.LocalTax as LocalNetTotal,
                            '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq
                            from arinvoice a left outer join arinvoicedtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype
                            left outer join glmast d on c.TaxAccNo=d.AccNo
                            where b.Tax!=0 and b.taxtype is not null and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            // Credit and NetTotal are both b.Tax, and LocalCredit is the stored LocalTax. For
            // example, tax 6 with a stored local tax of 21 gives Credit 6 and LocalCredit 21.
            tCommand.CommandText = tSQL;
            // If the tax type exists but has no glmast record for its TaxAccNo, the row is still
            // returned, with a NULL AccDesc.
            tCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                // The same date range as the invoice's other lines keeps the tax credit with its
                // debtor debit.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // b.Seq on the tax row matches the Seq of the detail row it came from.
                tConnection.Open();
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // Errors here affect only the invoice tax lines.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                tConnection.Close();
                tConnection.Dispose();
            }
        }

        /// <summary>
        /// Debtor debit for debit notes, built the same way as the invoice debtor line and tagged
        /// 'RD'. It gives one line per project and department combination.
        /// </summary>
        protected override void QueryARDNTable()
        {
            // Debit notes are posted like invoices: the debtor is debited with the summed
            // NetAmount of the detail rows.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand tCommand = new SqlCommand();
            tCommand.Connection = tConnection;
            // Details of 30 and 12 under the same ProjNo and DeptNo give one line with Debit 42. A
            // third detail in another project gives a second debtor line.
            string tSQL = @"Select Distinct a.DocKey, 'RD' as DocType, a.DocDate,
                            a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate,
                            SUM(b.NetAmount) as Debit, SUM(b.LocalNetAmount) as LocalDebit,
                            SUM(b.NetAmount) as NetTotal, SUM(b.LocalNetAmount) as LocalNetTotal,
                            '-' as BankRecon,
                            Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp
                            from ardn a left outer join ardndtl b on a.dockey=b.dockey
                            left outer join glmast c on a.DebtorCode=c.AccNo
                            where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate
                            Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
            // The header must have a DebtorCode, otherwise the note gives no debtor line.
            tCommand.CommandText = tSQL;
            tCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                // Debit note dates come from the ardn header's DocDate.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // A debit note with no non-zero detail rows contributes nothing to the table.
                tConnection.Open();
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // A failed debit note query leaves rows from the other methods untouched.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                tConnection.Close();
                tConnection.Dispose();
            }
        }

        /// <summary>
        /// Account credits for debit note detail rows. Tax goes to separate lines in
        /// QueryARDNTaxTable.
        /// </summary>
        protected override void QueryARDNDetailTable()
        {
            // Each debit note detail row is credited to its own AccNo for its SubTotal, mirroring
            // the invoice detail lines.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand tCommand = new SqlCommand();
            tCommand.Connection = tConnection;
            // Tax is shown only when the detail has a TaxType. LocalCredit and LocalNetTotal come
            // from the stored LocalSubTotal.
            string tSQL = @"Select a.DocKey, 'RD' as DocType, a.DocDate,
                            b.AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, 
                            b.SubTotal as Credit, b.LocalSubTotal as LocalCredit,
                            b.SubTotal as NetTotal, b.LocalSubTotal as LocalNetTotal,
                            Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, c.TaxRate, 
                            LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END,
                            b.TaxType, '-' as BankRecon,
                            Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq
                            from ardn a left outer join ardndtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype
                            left outer join glmast d on b.AccNo=d.AccNo where b.SubTotal!=0 and b.AccNo IS NOT NULL and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            // Rows with a SubTotal of 0 are skipped, so a detail made up only of tax gives no
            // account line, only a tax line.
            tCommand.CommandText = tSQL;
            tCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                // The range matches QueryARDNTable, so the credits here balance the debtor debit
                // only when both queries see the same notes.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // Each detail row gives its own line; there is no grouping here.
                tConnection.Open();
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // Errors here skip the debit note detail lines only.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                tConnection.Close();
                tConnection.Dispose();
            }
        }

        /// <summary>
        /// Tax credits for debit notes, posted to each tax type's TaxAccNo.
        /// </summary>
        protected override void QueryARDNTaxTable()
        {
            // Debit note tax is credited to the TaxAccNo of each detail's tax type, as with
            // invoices.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand tCommand = new SqlCommand();
            tCommand.Connection = tConnection;
            // For example, a detail with Tax 6 and LocalTax 21 gives Credit 6, LocalCredit 21 and
            // NetTotal 6 on the tax account.
            string tSQL = @"Select a.DocKey, 'RD' as DocType, a.DocDate,
                            c.TaxAccNo as AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description,
                            a.CurrencyCode, a.CurrencyRate,  b.Tax as Credit, b.LocalTax as LocalCredit, b.Tax as NetTotal, b.LocalTax as LocalNetTotal,
                            '-' as BankRecon, 
                            Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq
                            from ardn a left outer join ardndtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype
                            left outer join glmast d on c.TaxAccNo=d.AccNo
                            where b.Tax!=0 and b.taxtype is not null and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            // A tax type whose TaxAccNo is NULL still gives a row, with a NULL AccNo and AccDesc.
            tCommand.CommandText = tSQL;
            tCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                // Dates come from the ardn header, as in the other debit note queries.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // b.Seq ties each tax line to the detail row that produced it.
                tConnection.Open();
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // A failure here leaves the debit note account and debtor lines in place.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                tConnection.Close();
                tConnection.Dispose();
            }
        }
        
        /// <summary>
        /// Credit notes reverse the invoice sides: the debtor is credited with the summed NetAmount
        /// here, tagged 'RC'.
        /// </summary>
        protected override void QueryARCNTable()
        {
            // Credit notes reverse invoices. The debtor receives the summed NetAmount as Credit
            // and LocalCredit, tagged 'RC'.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand tCommand = new SqlCommand();
            // Summed from the detail rows, for example 50 and 25 in one project give one Credit of
            // 75 and a NetTotal of 75.
            tCommand.Connection = tConnection;
            // Grouping by ProjNo and DeptNo gives one debtor credit for each project and
            // department combination on the note.
            string tSQL = @"Select Distinct a.DocKey, 'RC' as DocType, a.DocDate,
                            a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate,
                            SUM(b.NetAmount) as Credit, SUM(b.LocalNetAmount) as LocalCredit,
                            SUM(b.NetAmount) as NetTotal, SUM(b.LocalNetAmount) as LocalNetTotal,
                            '-' as BankRecon,
                            Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp
                            from arcn a left outer join arcndtl b on a.dockey=b.dockey
                            left outer join glmast c on a.DebtorCode=c.AccNo
                            where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate
                            Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
            // The WHERE tests detail and header columns, so a credit note with no non-zero detail
            // rows or no DebtorCode gives no line.
            tCommand.CommandText = tSQL;
            tCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                // Credit notes filter on the arcn header's DocDate.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // The summed local amounts use each detail's stored LocalNetAmount.
                tConnection.Open();
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // An SQL error here drops only the credit note debtor lines.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                tConnection.Close();
                tConnection.Dispose();
            }
        }

        /// <summary>
        /// Credit note detail rows are debited to their accounts for the amount before tax. This is
        /// the opposite side from invoice and debit note details.
        /// </summary>
        protected override void QueryARCNDetailTable()
        {
            // Each credit note detail row is debited to its own AccNo for its SubTotal, balancing
            // the debtor credit from QueryARCNTable.
            SqlConnection tConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand tCommand = new SqlCommand();
            tCommand.Connection = tConnection;
            // Debit and LocalDebit come from SubTotal and LocalSubTotal. Tax and LocalTax are
            // shown on the row only when a TaxType is set, and TaxRate is NULL otherwise.
            string tSQL = @"Select a.DocKey, 'RC' as DocType, a.DocDate,
                            b.AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, 
                            b.SubTotal as Debit, b.LocalSubTotal as LocalDebit,
                            b.SubTotal as NetTotal, b.LocalSubTotal as LocalNetTotal,
                            Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, c.TaxRate, 
                            LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END,
                            b.TaxType, '-' as BankRecon, 
                            Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq
                            from arcn a left outer join arcndtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype
                            left outer join glmast d on b.AccNo=d.AccNo where b.SubTotal!=0 and b.AccNo IS NOT NULL and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            // A detail with SubTotal 0 or no AccNo gives no debit line.
            tCommand.CommandText = tSQL;
            tCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                // The same header DocDate range as QueryARCNTable keeps the debits and the debtor
                // credit in one period.
                if (myFromDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                if (myToDate.EditValue != null)
                    tCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                else
                    tCommand.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);

                // Each detail row becomes one line carrying its Seq; there is no grouping.
                tConnection.Open();
                SqlDataAdapter tAdapter = new SqlDataAdapter(tCommand);
                tAdapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException ex)
            {
                // Errors here skip only the credit note detail lines.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                // As in every method here, the connection opened for this query is closed before
                // returning.
                tConnection.Close();
                tConnection.Dispose();
            }
        }
    }
}
