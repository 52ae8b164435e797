/*
 * Builds audit-trail ledger lines for accounts-payable deposit refunds, deposit forfeits, purchase
 * invoices and debit notes. Each override opens its own connection, runs one or more parameterised
 * SELECTs bounded by @FromDate and @ToDate, and appends the results to the same MASTERTABLE in
 * myResultDataSet. The queries all alias their output to shared column names (DocKey, DocType,
 * DocDate, AccNo, Debit or Credit, NetTotal, BankRecon, Cancelled), so rows from different sources
 * merge into one table. Paired queries emit the opposite debit and credit sides of one posting.
 * SqlException goes to DataError.HandleSqlException, and the connection is always closed in
 * finally.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public partial class AuditTrailListingSQL : AuditTrailListing
    {
        /// <summary>
        /// Emits the credit side of each deposit refund, one row per cash-book detail line (cbdtl)
        /// of the cash-book document the refund points to through refundcbkey; the bank-side debit
        /// comes from QueryAPDepositRefundDetailTable.
        /// </summary>
        protected override void QueryAPDepositRefundTable()
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommand = new SqlCommand();

            sqlCommand.Connection = myConnection;
            // The outer joins act as inner joins here, because the WHERE clause needs c.AccNo and
            // b.sourcetype='PU' to be present. Local amounts use the deposit's own rate: RefundAmt
            // 100 at ToHomeRate 3.5 gives LocalCredit and LocalNetTotal 350. Cancelled yields 'T'
            // or NULL, never 'F'.
            string sql = @"Select b.DocKey, 'PU' as DocType, a.RefundDate as DocDate, c.AccNo, d.Description as AccDesc, c.ProjNo as ProjNo, c.DeptNo as DeptNo, a.RefundDocNo as RefNo, a.RefundName as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, a.RefundAmt as Credit, LocalCredit=a.RefundAmt*a.ToHomeRate, a.RefundAmt as NetTotal, LocalNetTotal=a.RefundAmt*a.ToHomeRate, '-' as BankRecon, Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, b.CreatedTimeStamp, c.Seq from apdeposit a left outer join cb b on a.refundcbkey=b.dockey left outer join cbdtl c on b.dockey=c.dockey left outer join glmast d on c.AccNo=d.AccNo where a.RefundAmt!=0 and c.AccNo IS NOT NULL and b.sourcetype='PU' and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";
            sqlCommand.CommandText = sql;
            sqlCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                // A null EditValue means no start date was picked. The range then starts at the
                // fiscal year's actual data start period. .Date drops the time part, so the bound
                // is midnight of that day.
                if (myFromDate.EditValue != null)
                {
                    sqlCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                // The upper bound is inclusive (<=), and the same ToDateParameter value is used by
                // every query in this class.
                sqlCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // The connection is opened explicitly, so Fill leaves it open and the finally
                // block owns closing it.
                myConnection.Open();
                SqlDataAdapter AdapterForTable = new SqlDataAdapter(sqlCommand);
                // Fill appends to MASTERTABLE, which other overrides also fill. If a column in
                // this SELECT is not yet in the table, it is added under the adapter's default
                // MissingSchemaAction.Add, and earlier rows get DBNull in it.
                AdapterForTable.Fill(myResultDataSet, MASTERTABLE);   
            }
            catch (SqlException e)
            {
                // Only SqlException is routed here. Any other exception propagates after finally
                // has closed the connection. Rows already added to MASTERTABLE stay there either
                // way.
                DataError.HandleSqlException(e);
            }
            finally
            {
                // Runs on success and on failure, so the connection never outlives the call.
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// Runs four queries over one connection for refund payment lines (cbpaymentdtl). The first
        /// debits the bank account of each payment method. The other three cover returned cheques
        /// (IsRCHQ='T'): a credit to the detail account on the refund date, then on the
        /// returned-cheque date a credit to the bank and a debit to the detail account.
        /// </summary>
        protected override void QueryAPDepositRefundDetailTable()
        {
            SqlConnection myConnection1 = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommand1 = new SqlCommand();

            sqlCommand1.Connection = myConnection1;
            // BankRecon is 'N' when a matching banktrans row exists with no statement date, 'R'
            // when it has a statement date, and '-' when no row matches. Local amounts here use
            // the cash-book rate b.CurrencyRate, while the CurrencyRate column shows a.ToHomeRate.
            // For example, PaymentAmt 100 with b.CurrencyRate 4 gives LocalDebit 400.
            string sql1 = @"Select b.DocKey, 'PU' as DocType, a.RefundDate as DocDate, d.BankAccount as AccNo, f.Description as AccDesc, a.RefundDocNo as RefNo, a.RefundName as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, c.PaymentAmt as Debit, LocalDebit=c.PaymentAmt*b.CurrencyRate, c.PaymentAmt as NetTotal, LocalNetTotal=c.PaymentAmt*b.CurrencyRate, BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, e.BankStatementDate as BankReconDate, Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, b.CreatedTimeStamp, c.Seq from apdeposit a left outer join cb b on a.refundcbkey=b.dockey left outer join cbpaymentdtl c on b.dockey=c.dockey left outer join paymentmethod d on c.paymentmethod=d.paymentmethod left outer join banktrans e on e.sourcetype='PU' and c.dockey=e.sourcekey and c.dtlkey=e.dtlkey and d.BankAccount=e.accno left outer join glmast f on d.BankAccount=f.AccNo where c.PaymentAmt!=0 and d.BankAccount IS NOT NULL and b.sourcetype='PU' and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";
            sqlCommand1.CommandText = sql1;
            sqlCommand1.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCommand2 = new SqlCommand();

            sqlCommand2.Connection = myConnection1;
            // Joins cbdtl by document key only, so every payment line pairs with every detail line
            // of the same cash-book document. This query is still dated and filtered by
            // RefundDate.
            string sql2 = @"Select b.DocKey, 'PU' as DocType, a.RefundDate as DocDate, d.AccNo as AccNo, f.Description as AccDesc, a.RefundDocNo as RefNo, a.RefundName as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, c.PaymentAmt as Credit, LocalCredit=c.PaymentAmt*b.CurrencyRate, c.PaymentAmt as NetTotal, LocalNetTotal=c.PaymentAmt*b.CurrencyRate, '-' as BankRecon, Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, b.CreatedTimeStamp, c.Seq from apdeposit a left outer join cb b on a.refundcbkey=b.dockey left outer join cbpaymentdtl c on b.dockey=c.dockey left outer join cbdtl d on b.dockey=d.dockey left outer join glmast f on d.AccNo=f.AccNo where c.IsRCHQ='T' and c.PaymentAmt!=0 and d.AccNo IS NOT NULL and b.sourcetype='PU' and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";
            sqlCommand2.CommandText = sql2;
            sqlCommand2.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCommand3 = new SqlCommand();

            sqlCommand3.Connection = myConnection1;
            // Dated and filtered by RCHQDate instead of RefundDate, so a cheque returned outside
            // the range is left out even if the refund is inside it. banktrans is matched where
            // its dtlkey equals the negated c.dtlkey, so the returned cheque reconciles against a
            // different bank transaction than the original payment, which sql1 matches on the
            // positive key.
            string sql3 = @"Select b.DocKey, 'PU' as DocType, c.RCHQDate as DocDate, d.BankAccount as AccNo, f.Description as AccDesc, a.RefundDocNo as RefNo, 'RETURNED CHEQUE' Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, c.PaymentAmt as Credit, LocalCredit=c.PaymentAmt*b.CurrencyRate, c.PaymentAmt as NetTotal, LocalNetTotal=c.PaymentAmt*b.CurrencyRate, BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, e.BankStatementDate as BankReconDate, Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, b.CreatedTimeStamp, c.Seq from apdeposit a left outer join cb b on a.refundcbkey=b.dockey left outer join cbpaymentdtl c on b.dockey=c.dockey left outer join paymentmethod d on c.paymentmethod=d.paymentmethod left outer join banktrans e on e.sourcetype='PU' and c.dockey=e.sourcekey and -c.dtlkey=e.dtlkey and d.BankAccount=e.accno left outer join glmast f on d.BankAccount=f.AccNo where c.IsRCHQ='T' and c.PaymentAmt!=0 and d.BankAccount IS NOT NULL and b.sourcetype='PU' and c.RCHQDate>=@FromDate and c.RCHQDate<=@ToDate";
            sqlCommand3.CommandText = sql3;
            sqlCommand3.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCommand4 = new SqlCommand();

            sqlCommand4.Connection = myConnection1;
            // Debit counterpart of sql3, posted to the cash-book detail account on the
            // returned-cheque date, with the fixed description 'RETURNED CHEQUE'.
            string sql4 = @"Select b.DocKey, 'PU' as DocType, c.RCHQDate as DocDate, d.AccNo as AccNo, f.Description as AccDesc, a.RefundDocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, c.PaymentAmt as Debit, LocalDebit=c.PaymentAmt*b.CurrencyRate, c.PaymentAmt as NetTotal, LocalNetTotal=c.PaymentAmt*b.CurrencyRate, '-' as BankRecon, Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, b.CreatedTimeStamp, c.Seq from apdeposit a left outer join cb b on a.refundcbkey=b.dockey left outer join cbpaymentdtl c on b.dockey=c.dockey left outer join cbdtl d on b.dockey=d.dockey left outer join glmast f on d.AccNo=f.AccNo where c.IsRCHQ='T' and c.PaymentAmt!=0 and d.AccNo IS NOT NULL and b.sourcetype='PU' and c.RCHQDate>=@FromDate and c.RCHQDate<=@ToDate";
            sqlCommand4.CommandText = sql4;
            sqlCommand4.CommandTimeout = myCommandTimeOut;

            try
            {
                // Each command has its own parameter collection, so the same start date has to be
                // added to all four.
                if (myFromDate.EditValue != null)
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommand2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommand3.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommand4.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    // GetOrCreate is called once per command, and all four receive the same
                    // ActualDataStartPeriod date.
                    sqlCommand1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommand2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommand3.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommand4.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCommand1.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommand2.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommand3.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommand4.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // The four Fill calls run in order on one open connection. If the third throws,
                // rows from the first two are already in MASTERTABLE and the fourth never runs.
                myConnection1.Open();
                SqlDataAdapter AdapterForTable1 = new SqlDataAdapter(sqlCommand1);
                AdapterForTable1.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter AdapterForTable2 = new SqlDataAdapter(sqlCommand2);
                AdapterForTable2.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter AdapterForTable3 = new SqlDataAdapter(sqlCommand3);
                AdapterForTable3.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter AdapterForTable4 = new SqlDataAdapter(sqlCommand4);
                AdapterForTable4.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                myConnection1.Close();
                myConnection1.Dispose();
            }
        }

        /// <summary>
        /// Emits the two sides of each non-zero bank charge on a refund payment line. The debit
        /// goes to the payment method's BankChargeAccount and the credit to its BankAccount. Both
        /// sides carry the charge's own project and department.
        /// </summary>
        protected override void QueryAPDepositRefundBankChargeTable()
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommand1 = new SqlCommand();

            sqlCommand1.Connection = myConnection;
            // No Seq column is selected here, unlike the refund queries above. In MASTERTABLE
            // these rows hold DBNull for Seq once another query has added that column.
            string sql1 = @"Select b.DocKey, 'PU' as DocType, a.RefundDate as DocDate, d.BankChargeAccount as AccNo, e.Description as AccDesc, c.BankChargeProjNo as ProjNo, c.BankChargeDeptNo as DeptNo, a.RefundDocNo as RefNo, a.RefundName as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, c.BankCharge as Debit, LocalDebit=c.BankCharge*b.CurrencyRate, c.BankCharge as NetTotal, LocalNetTotal=c.BankCharge*b.CurrencyRate, '-' as BankRecon, Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, b.CreatedTimeStamp from apdeposit a left outer join cb b on a.refundcbkey=b.dockey left outer join cbpaymentdtl c on b.dockey=c.dockey left outer join paymentmethod d on c.paymentmethod=d.paymentmethod left outer join glmast e on d.BankChargeAccount=e.AccNo where d.BankChargeAccount IS NOT NULL and b.sourcetype='PU' And c.bankcharge!=0 and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";
            sqlCommand1.CommandText = sql1;
            sqlCommand1.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCommand2 = new SqlCommand();

            sqlCommand2.Connection = myConnection;
            // banktrans is matched on the positive dtlkey and the bank account, the same way as
            // the refund payment debit. A reconciled payment therefore shows 'R' on both its
            // payment row and its bank-charge credit row.
            string sql2 = @"Select b.DocKey, 'PU' as DocType, a.RefundDate as DocDate, d.BankAccount as AccNo, e.Description as AccDesc, c.BankChargeProjNo as ProjNo, c.BankChargeDeptNo as DeptNo, a.RefundDocNo as RefNo, a.RefundName as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, c.BankCharge as Credit, LocalCredit=c.BankCharge*b.CurrencyRate, c.BankCharge as NetTotal, LocalNetTotal=c.BankCharge*b.CurrencyRate, BankRecon=CASE WHEN f.BankStatementDate IS NULL AND f.BankTransKey IS NOT NULL THEN 'N' WHEN f.BankStatementDate IS NOT NULL AND f.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, f.BankStatementDate as BankReconDate, Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, b.CreatedTimeStamp from apdeposit a left outer join cb b on a.refundcbkey=b.dockey left outer join cbpaymentdtl c on b.dockey=c.dockey left outer join paymentmethod d on c.paymentmethod=d.paymentmethod left outer join glmast e on d.BankAccount=e.AccNo left outer join banktrans f on f.sourcetype='PU' and c.dockey=f.sourcekey and c.dtlkey=f.dtlkey and d.BankAccount=f.accno where d.BankAccount IS NOT NULL and b.sourcetype='PU' And c.bankcharge!=0 and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";
            sqlCommand2.CommandText = sql2;
            sqlCommand2.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommand2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommand2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCommand1.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommand2.Parameters.AddWithValue("@ToDate", ToDateParameter);

                myConnection.Open();
                SqlDataAdapter AdapterForTable1 = new SqlDataAdapter(sqlCommand1);
                AdapterForTable1.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter AdapterForTable2 = new SqlDataAdapter(sqlCommand2);
                // As in the other methods, a failure in the second Fill keeps the first query's
                // debit rows without their credit side.
                AdapterForTable2.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// Emits the debit side of a forfeited deposit with DocType 'PT'. It reads apdeposit
        /// directly rather than through a cash-book document, so DocKey here is the deposit's own
        /// key.
        /// </summary>
        protected override void QueryAPDepositForfeitTable()
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommand = new SqlCommand();

            sqlCommand.Connection = myConnection;
            // Requires HasForfeit='T', a non-null ForfeitedAccNo, and a non-zero amount dated
            // inside the range. Local values use the deposit rate: ForfeitedAmt 200 at ToHomeRate
            // 4 gives LocalDebit 800.
            string sql = @"Select a.DocKey, 'PT' as DocType, a.ForfeitedDate as DocDate, a.ForfeitedAccNo as AccNo, b.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, a.ForfeitedAmt as Debit, LocalDebit=a.ForfeitedAmt*a.ToHomeRate, a.ForfeitedAmt as NetTotal, LocalNetTotal=a.ForfeitedAmt*a.ToHomeRate, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from apdeposit a left outer join glmast b on a.ForfeitedAccNo=b.AccNo where a.ForfeitedAccNo IS NOT NULL and HasForfeit='T' and a.ForfeitedAmt!=0 and a.ForfeitedDate>=@FromDate and a.ForfeitedDate<=@ToDate";
            sqlCommand.CommandText = sql;
            sqlCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                myConnection.Open();
                SqlDataAdapter AdapterForTable = new SqlDataAdapter(sqlCommand);
                AdapterForTable.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }


        /// <summary>
        /// Credit side of the forfeit, posted to the bank account of the payment method the deposit
        /// was originally paid with.
        /// </summary>
        protected override void QueryAPDepositForfeitDetailTable()
        {
            SqlConnection myConnection1 = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommand1 = new SqlCommand();

            sqlCommand1.Connection = myConnection1;
            // BankRecon sits before NetTotal in this SELECT. Fill maps columns by name, so the
            // order does not shift values in MASTERTABLE. ProjNo and DeptNo are unqualified and
            // resolve from whichever joined table holds them.
            string sql1 = @"Select a.DocKey, 'PT' as DocType, a.ForfeitedDate as DocDate, b.BankAccount as AccNo, c.Description as AccDesc, ProjNo, DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, a.ForfeitedAmt as Credit, LocalCredit=a.ForfeitedAmt*a.ToHomeRate, '-' as BankRecon, a.ForfeitedAmt as NetTotal, LocalNetTotal=a.ForfeitedAmt*a.ToHomeRate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from apdeposit a left outer join paymentmethod b on a.depositpaymentmethod=b.paymentmethod left outer join glmast c on b.BankAccount=c.AccNo where a.ForfeitedAmt!=0 and b.BankAccount IS NOT NULL and a.HasForfeit='T' and a.ForfeitedDate>=@FromDate and a.ForfeitedDate<=@ToDate";
            sqlCommand1.CommandText = sql1;
            sqlCommand1.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCommand1.Parameters.AddWithValue("@ToDate", ToDateParameter);

                myConnection1.Open();
                SqlDataAdapter AdapterForTable1 = new SqlDataAdapter(sqlCommand1);
                AdapterForTable1.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                myConnection1.Close();
                myConnection1.Dispose();
            }
        }

        

        /// <summary>
        /// Emits the creditor credit for each purchase invoice (DocType 'PB'). Detail amounts are
        /// summed per project and department, so an invoice with lines P1 100, P1 50 and P2 30
        /// yields two rows: 150 for P1 and 30 for P2.
        /// </summary>
        protected override void QueryAPInvoiceTable()
        {
            SqlConnection myConnection1 = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommand1 = new SqlCommand();

            sqlCommand1.Connection = myConnection1;
            // Detail lines with NetAmount 0 are filtered out before grouping, so an invoice whose
            // lines are all zero produces no row. Every non-aggregated column must stay in the
            // GROUP BY list, or the query fails.
            string sql1 = @"Select Distinct a.DocKey, 'PB' as DocType, a.DocDate, a.CreditorCode as AccNo, c.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Credit, SUM(b.LocalNetAmount) as LocalCredit, SUM(b.NetAmount) as NetTotal, SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from apinvoice a left outer join apinvoicedtl b on a.dockey=b.dockey left outer join glmast c on a.CreditorCode=c.AccNo where b.NetAmount!=0 and a.CreditorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate Group By a.DocKey, a.DocDate, a.CreditorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
            sqlCommand1.CommandText = sql1;
            sqlCommand1.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCommand1.Parameters.AddWithValue("@ToDate", ToDateParameter);

                myConnection1.Open();
                SqlDataAdapter AdapterForTable1 = new SqlDataAdapter(sqlCommand1);
                AdapterForTable1.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                myConnection1.Close();
                myConnection1.Dispose();
            }
        }

        /// <summary>
        /// Emits one debit row per invoice detail line at SubTotal, which is the pre-tax amount;
        /// tax is posted separately by QueryAPInvoiceTaxTable. Tax and LocalTax are reported only
        /// when the line has a tax type and are NULL otherwise.
        /// </summary>
        protected override void QueryAPInvoiceDetailTable()
        {
            SqlConnection myConnection1 = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommand1 = new SqlCommand();

            sqlCommand1.Connection = myConnection1;
            // TaxRate comes from the taxtype table through a left join, so it is NULL for untaxed
            // lines. Seq keeps the detail line order available to whatever sorts MASTERTABLE.
            string sql1 = @"Select a.DocKey, 'PB' as DocType, a.DocDate, b.AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, b.SubTotal as Debit, b.LocalSubTotal as LocalDebit, b.SubTotal as NetTotal, b.LocalSubTotal as LocalNetTotal, Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, c.TaxRate, LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, b.TaxType, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from apinvoice a left outer join apinvoicedtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join glmast d on b.AccNo=d.AccNo where b.SubTotal!=0 and b.AccNo IS NOT NULL and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            sqlCommand1.CommandText = sql1;
            sqlCommand1.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCommand1.Parameters.AddWithValue("@ToDate", ToDateParameter);

                myConnection1.Open();
                SqlDataAdapter AdapterForTable1 = new SqlDataAdapter(sqlCommand1);
                AdapterForTable1.Fill(myResultDataSet, MASTERTABLE);   
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                myConnection1.Close();
                myConnection1.Dispose();
            }
        }

        /// <summary>
        /// Emits one debit row per taxed invoice line to the tax type's TaxAccNo, using the tax
        /// type's description. Lines with zero tax or no tax type are excluded.
        /// </summary>
        protected override void QueryAPInvoiceTaxTable()
        {
            SqlConnection myConnection1 = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommand1 = new SqlCommand();

            sqlCommand1.Connection = myConnection1;
            // A tax type with no TaxAccNo still yields a row, with a NULL AccNo, because nothing
            // here filters on c.TaxAccNo.
            string sql1 = @"Select a.DocKey, 'PB' as DocType, a.DocDate, c.TaxAccNo as AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description, a.CurrencyCode, a.CurrencyRate,  b.Tax as Debit, b.LocalTax as LocalDebit, b.Tax as NetTotal, b.LocalTax as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from apinvoice a left outer join apinvoicedtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join glmast d on c.TaxAccNo=d.AccNo where b.Tax!=0 and b.taxtype is not null and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            sqlCommand1.CommandText = sql1;
            sqlCommand1.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCommand1.Parameters.AddWithValue("@ToDate", ToDateParameter);

                myConnection1.Open();
                SqlDataAdapter AdapterForTable1 = new SqlDataAdapter(sqlCommand1);
                AdapterForTable1.Fill(myResultDataSet, MASTERTABLE);   
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                myConnection1.Close();
                myConnection1.Dispose();
            }
        }

        

        /// <summary>
        /// Emits the creditor credit for purchase debit notes (DocType 'PD'), built the same way as
        /// the invoice header query. Amounts are summed per project and department over the
        /// non-zero apdndtl lines.
        /// </summary>
        protected override void QueryAPDNTable()
        {
            SqlConnection myConnection1 = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommand1 = new SqlCommand();

            sqlCommand1.Connection = myConnection1;
            // Uses the same GROUP BY shape as the invoice query, so a note split across two
            // departments gives two rows sharing DocKey and RefNo.
            string sql1 = @"Select Distinct a.DocKey, 'PD' as DocType, a.DocDate, a.CreditorCode as AccNo, c.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Credit, SUM(b.LocalNetAmount) as LocalCredit, SUM(b.NetAmount) as NetTotal, SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from apdn a left outer join apdndtl b on a.dockey=b.dockey left outer join glmast c on a.CreditorCode=c.AccNo where b.NetAmount!=0 and a.CreditorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate Group By a.DocKey, a.DocDate, a.CreditorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
            sqlCommand1.CommandText = sql1;
            sqlCommand1.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommand1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCommand1.Parameters.AddWithValue("@ToDate", ToDateParameter);

                myConnection1.Open();
                SqlDataAdapter AdapterForTable1 = new SqlDataAdapter(sqlCommand1);
                // Rows are appended after whatever the earlier overrides have already loaded into
                // MASTERTABLE.
                AdapterForTable1.Fill(myResultDataSet, MASTERTABLE);   
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                myConnection1.Close();
                myConnection1.Dispose();
            }
        }
    }
}
