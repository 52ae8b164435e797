/*
 * Builds the accounts payable refund and deposit rows of an audit trail listing by running SQL
 * Server queries and appending every result set to the MASTERTABLE table of myResultDataSet. Each
 * override opens its own connection and binds @FromDate and @ToDate from the two date editors.
 * When an editor is empty it falls back to the fiscal year's data start or to the last
 * representable date. It then fills the table and closes the connection even when a query fails.
 * Refund rows are tagged 'PF' and deposit rows 'PS', and every query maps its source columns onto
 * shared names such as AccNo, Debit, Credit, NetTotal and BankRecon so rows from all queries line
 * up in one table. Returned-cheque queries repeat a line on its RCHQDate on the opposite side.
 */
namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    using CYDETOR.TelroNex.Common;
    using CYDETOR.Data;
    using DevExpress.XtraEditors;
    using System;
    using System.Data.SqlClient;

    public partial class AuditTrailListingSQL : AuditTrailListing
    {
        /// <summary>
        /// Appends four sets of refund detail rows. The first is each line debited to its payment
        /// method's bank account on the document date. The second credits the creditor for
        /// returned-cheque lines on the document date. The last two, for returned-cheque lines on
        /// RCHQDate, are a bank credit and a creditor debit. All four commands share one connection
        /// and run one after another on it.
        /// </summary>
        protected override void QueryAPRefundDetailTable()
        {
            // The connection is created here but only opened after every parameter is bound; the
            // finally block closes and disposes it on every path out of the try block.
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            // Commands are only bound to conn at this point; none of them runs until its adapter's
            // Fill after conn.Open.
            SqlCommand cmdAPRefund = new SqlCommand();
            cmdAPRefund.Connection = conn;
            // Bank side of every refund detail line. The WHERE tests on b and c discard rows where
            // the outer joins found nothing, so a refund without detail lines or a line whose
            // payment method has no bank account adds no row. Zero amounts are skipped and
            // negative amounts kept. BankRecon is 'N' when the account's SpecialAccType is 'SBK'
            // and a matching banktrans row has no statement date, 'R' when it has one, and '-'
            // otherwise, including when nothing matches. Cancelled is 'T' for cancelled refunds
            // and NULL otherwise.
            cmdAPRefund.CommandText = "Select a.DocKey, " +
                                             "       'PF' as DocType, " +
                                             "       a.DocDate, " +
                                             "       c.BankAccount as AccNo, " +
                                             "       e.Description as AccDesc, " +
                                             "       a.ProjNo, " +
                                             "       a.DeptNo, " +
                                             "       a.DocNo as RefNo, " +
                                             "       a.Description, " +
                                             "       a.CurrencyCode, " +
                                             "       a.ToHomeRate as CurrencyRate, " +
                                             "       b.PaymentAmt as Debit, " +
                                             "       b.LocalPaymentAmt as LocalDebit, " +
                                             "       b.PaymentAmt as NetTotal, " +
                                             "       b.LocalPaymentAmt as LocalNetTotal, " +
                                             "       BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                                             "       d.BankStatementDate as BankReconDate, " +
                                             "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                             "       a.CreatedTimeStamp, " +
                                             "       b.Seq " +
                                             "from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey " +
                                             "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                                             "left outer join banktrans d on d.sourcetype='PF' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                                             "left outer join glmast e on c.BankAccount=e.AccNo " +
                                             "where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            // CommandTimeout belongs to each SqlCommand, not to the connection, so it is set on
            // all four; a command left unset would keep the 30-second default.
            cmdAPRefund.CommandTimeout = this.myCommandTimeOut;

            SqlCommand cmdAPRefundCash = new SqlCommand();
            cmdAPRefundCash.Connection = conn;
            // Creditor side of returned-cheque lines only (IsRCHQ='T'), dated on the refund's
            // document date. AccNo is the refund's CreditorCode, AccDesc comes from glmast for
            // that code, and the amount goes to Credit. BankRecon is the constant '-' and no
            // BankReconDate is selected, so these rows have no reconciliation date.
            cmdAPRefundCash.CommandText = "Select a.DocKey, " +
                                                "       'PF' as DocType, " +
                                                "       a.DocDate, " +
                                                "       a.CreditorCode as AccNo, " +
                                                "       e.Description as AccDesc, " +
                                                "       a.ProjNo, " +
                                                "       a.DeptNo, " +
                                                "       a.DocNo as RefNo, " +
                                                "       a.Description, " +
                                                "       a.CurrencyCode, " +
                                                "       a.ToHomeRate as CurrencyRate, " +
                                                "       b.PaymentAmt as Credit, " +
                                                "       b.LocalPaymentAmt as LocalCredit, " +
                                                "       b.PaymentAmt as NetTotal, " +
                                                "       b.LocalPaymentAmt as LocalNetTotal, " +
                                                "       '-' as BankRecon, " +
                                                "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                                "       a.CreatedTimeStamp, " +
                                                "       b.Seq " +
                                                "from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey " +
                                                "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                                                "left outer join banktrans d on d.sourcetype='PF' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and a.CreditorCode=d.accno " +
                                                "left outer join glmast e on a.CreditorCode=e.AccNo " +
                                                "where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmdAPRefundCash.CommandTimeout = this.myCommandTimeOut;

            SqlCommand cmdAPRefund2 = new SqlCommand();
            cmdAPRefund2.Connection = conn;
            // Returned-cheque reversal on the bank side. The line is repeated with RCHQDate as
            // DocDate and the fixed description 'RETURNED CHEQUE', with the amount in Credit. Both
            // the date filter and DocDate use RCHQDate, so a cheque returned inside the range
            // appears even when the refund itself is dated earlier. The banktrans join matches the
            // negated detail key: for dtlkey 57 it looks for a bank transaction with dtlkey -57.
            // This keeps this row's reconciliation status apart from the original line's.
            cmdAPRefund2.CommandText = "Select a.DocKey, " +
                                             "       'PF' as DocType, " +
                                             "       b.RCHQDate as DocDate, " +
                                             "       c.BankAccount as AccNo, " +
                                             "       e.Description as AccDesc, " +
                                             "       a.ProjNo, " +
                                             "       a.DeptNo, " +
                                             "       a.DocNo as RefNo, " +
                                             "       'RETURNED CHEQUE' as Description, " +
                                             "       a.CurrencyCode, " +
                                             "       a.ToHomeRate as CurrencyRate, " +
                                             "       b.PaymentAmt as Credit, " +
                                             "       b.LocalPaymentAmt as LocalCredit, " +
                                             "       b.PaymentAmt as NetTotal, " +
                                             "       b.LocalPaymentAmt as LocalNetTotal, " +
                                             "       BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                                             "       d.BankStatementDate as BankReconDate, " +
                                             "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                             "       a.CreatedTimeStamp, " +
                                             "       b.Seq " +
                                             "from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey " +
                                             "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                                             "left outer join banktrans d on d.sourcetype='PF' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                                             "left outer join glmast e on c.BankAccount=e.AccNo " +
                                             "where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            cmdAPRefund2.CommandTimeout = this.myCommandTimeOut;

            SqlCommand cmdAPRefundCash2 = new SqlCommand();
            cmdAPRefundCash2.Connection = conn;
            // Creditor side on RCHQDate, posted as Debit, reversing the credit that
            // cmdAPRefundCash produced for the same line. With a returned line of 500, the
            // creditor gets a credit of 500 on the document date and a debit of 500 on RCHQDate.
            // The bank rows mirror these with a debit of 500 and then a credit of 500.
            cmdAPRefundCash2.CommandText = "Select a.DocKey, " +
                                                "       'PF' as DocType, " +
                                                "       b.RCHQDate as DocDate, " +
                                                "       a.CreditorCode as AccNo, " +
                                                "       e.Description as AccDesc, " +
                                                "       a.ProjNo, " +
                                                "       a.DeptNo, " +
                                                "       a.DocNo as RefNo, " +
                                                "       'RETURNED CHEQUE' as Description, " +
                                                "       a.CurrencyCode, " +
                                                "       a.ToHomeRate as CurrencyRate, " +
                                                "       b.PaymentAmt as Debit, " +
                                                "       b.LocalPaymentAmt as LocalDebit, " +
                                                "       b.PaymentAmt as NetTotal, " +
                                                "       b.LocalPaymentAmt as LocalNetTotal, " +
                                                "       '-' as BankRecon, " +
                                                "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                                "       a.CreatedTimeStamp, " +
                                                "       b.Seq " +
                                                "from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey " +
                                                "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                                                "left outer join banktrans d on d.sourcetype='PF' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and a.CreditorCode=d.accno " +
                                                "left outer join glmast e on a.CreditorCode=e.AccNo " +
                                                "where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            cmdAPRefundCash2.CommandTimeout = this.myCommandTimeOut;

            // Parameter binding sits inside the try, so if the fiscal-year lookup throws, the
            // finally block still releases the connection.
            try
            {
                // A null EditValue means no From date was chosen, and the fiscal year's
                // ActualDataStartPeriod is used instead. DateTime.Date drops the time of day, so
                // the lower bound is midnight of the chosen day.
                if (this.myFromDate.EditValue != null)
                {
                    // Each SqlCommand has its own parameter collection, so the same value is added
                    // to all four; a command missing @FromDate would raise a SqlException when
                    // filled.
                    cmdAPRefund.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    cmdAPRefundCash.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    cmdAPRefund2.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    cmdAPRefundCash2.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                }
                else
                {
                    cmdAPRefund.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    cmdAPRefundCash.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    cmdAPRefund2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    cmdAPRefundCash2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                }

                // With no To date, DateTime.MaxValue.Date (midnight of 31 December 9999) leaves
                // the upper bound effectively open while staying inside the SQL Server datetime
                // range, which ends on that same day.
                if (this.myToDate.EditValue != null)
                {
                    // The bound is midnight of the To day, so with docdate<=@ToDate a value stored
                    // at midnight on that day is included, while any later time on that day would
                    // fall outside.
                    cmdAPRefund.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                    cmdAPRefundCash.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                    cmdAPRefund2.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                    cmdAPRefundCash2.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                }
                else
                {
                    cmdAPRefund.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                    cmdAPRefundCash.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                    cmdAPRefund2.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                    cmdAPRefundCash2.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                }

                // Opened once before the fills; SqlDataAdapter.Fill leaves an already open
                // connection open, so all four queries reuse it instead of each opening and
                // closing its own.
                conn.Open();

                SqlDataAdapter dtAPRefund = new SqlDataAdapter(cmdAPRefund);
                // Fill with a table name appends to MASTERTABLE when it already exists. Columns a
                // query does not select, such as Credit here, stay DBNull in its rows, and columns
                // first seen in a later query are added to the table.
                dtAPRefund.Fill(this.myResultDataSet, MASTERTABLE);

                // The fills run in sequence, so rows land in the table grouped by query in this
                // order rather than by date or document.
                SqlDataAdapter dtAPRefundCash = new SqlDataAdapter(cmdAPRefundCash);
                dtAPRefundCash.Fill(this.myResultDataSet, MASTERTABLE);

                SqlDataAdapter dtAPRefund2 = new SqlDataAdapter(cmdAPRefund2);
                dtAPRefund2.Fill(this.myResultDataSet, MASTERTABLE);

                SqlDataAdapter dtAPRefundCash2 = new SqlDataAdapter(cmdAPRefundCash2);
                dtAPRefundCash2.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlError)
            {
                // Only SqlException is handled here; rows added by fills that already finished
                // remain in myResultDataSet, and any other exception leaves the method once the
                // finally block has run.
                DataError.HandleSqlException(sqlError);
            }
            finally
            {
                // Close does nothing harmful when Open was never reached, for example when binding
                // a parameter threw; Dispose then releases the connection object.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Appends up to two rows per refund detail line with a non-zero BankCharge. One is a debit
        /// to the payment method's BankChargeAccount and the other a credit to its BankAccount,
        /// each only when that account is set. Both are dated on the document date and carry the
        /// line's BankChargeProjNo and BankChargeDeptNo instead of the header's project and
        /// department. Neither query selects Seq.
        /// </summary>
        protected override void QueryAPRefundBankChargeTable()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmdAPRefundBankCharge = new SqlCommand();
            cmdAPRefundBankCharge.Connection = conn;
            // Local amounts are computed as BankCharge*ToHomeRate rather than read from a stored
            // local column. A charge of 10 at a rate of 4.2 gives 42 for LocalDebit and
            // LocalNetTotal, and a NULL rate makes them NULL. BankRecon is always '-' for the
            // charge account.
            cmdAPRefundBankCharge.CommandText = "Select a.DocKey, " +
                                             "       'PF' as DocType, " +
                                             "       a.DocDate, " +
                                             "       c.BankChargeAccount as AccNo, " +
                                             "       d.Description as AccDesc, " +
                                             "       b.BankChargeProjNo as ProjNo, " +
                                             "       b.BankChargeDeptNo as DeptNo, " +
                                             "       a.DocNo as RefNo, " +
                                             "       a.Description, " +
                                             "       a.CurrencyCode, " +
                                             "       a.ToHomeRate as CurrencyRate, " +
                                             "       b.BankCharge as Debit, " +
                                             "       b.BankCharge*a.ToHomeRate as LocalDebit, " +
                                             "       b.BankCharge as NetTotal, " +
                                             "       b.BankCharge*a.ToHomeRate as LocalNetTotal, " +
                                             "       '-' as BankRecon, " +
                                             "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                             "       a.CreatedTimeStamp " +
                                             "from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey " +
                                             "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                                             "left outer join glmast d on c.BankChargeAccount=d.AccNo " +
                                             "where c.BankChargeAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            // Same per-command timeout as the detail queries.
            cmdAPRefundBankCharge.CommandTimeout = this.myCommandTimeOut;

            SqlCommand cmdAPRefundBankCharge2 = new SqlCommand();
            cmdAPRefundBankCharge2.Connection = conn;
            // Bank side of the charge, posted as Credit to the payment method's BankAccount, with
            // glmast joined on that account for AccDesc. Unlike the detail queries, BankRecon here
            // does not test SpecialAccType. Any banktrans row for source 'PF' with the same
            // document key, detail key and account gives 'N' without a statement date and 'R' with
            // one; no match gives '-'.
            cmdAPRefundBankCharge2.CommandText = "Select a.DocKey, " +
                                             "       'PF' as DocType, " +
                                             "       a.DocDate, " +
                                             "       c.BankAccount as AccNo, " +
                                             "       d.Description as AccDesc, " +
                                             "       b.BankChargeProjNo as ProjNo, " +
                                             "       b.BankChargeDeptNo as DeptNo, " +
                                             "       a.DocNo as RefNo, " +
                                             "       a.Description, " +
                                             "       a.CurrencyCode, " +
                                             "       a.ToHomeRate as CurrencyRate, " +
                                             "       b.BankCharge as Credit, " +
                                             "       b.BankCharge*a.ToHomeRate as LocalCredit, " +
                                             "       b.BankCharge as NetTotal, " +
                                             "       b.BankCharge*a.ToHomeRate as LocalNetTotal, " +
                                             "       BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                                             "       e.BankStatementDate as BankReconDate, " +
                                             "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                             "       a.CreatedTimeStamp " +
                                             "from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey " +
                                             "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                                             "left outer join glmast d on c.BankAccount=d.AccNo " +
                                             "left outer join banktrans e on e.sourcetype='PF' and b.dockey=e.sourcekey and b.dtlkey=e.dtlkey and c.BankAccount=e.accno " +
                                             "where c.BankAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmdAPRefundBankCharge2.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // Same date fallback as the detail queries. The From editor is used when set,
                // otherwise the fiscal year's ActualDataStartPeriod. The To editor is used when
                // set, otherwise the last representable date. Each bound is truncated to midnight.
                if (this.myFromDate.EditValue != null)
                {
                    cmdAPRefundBankCharge.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    cmdAPRefundBankCharge2.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                }
                else
                {
                    // Both commands need their own @FromDate entry even though the value is the
                    // same.
                    cmdAPRefundBankCharge.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    cmdAPRefundBankCharge2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                }

                if (this.myToDate.EditValue != null)
                {
                    cmdAPRefundBankCharge.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                    cmdAPRefundBankCharge2.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                }
                else
                {
                    // Upper bound left effectively open when no To date is chosen.
                    cmdAPRefundBankCharge.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                    cmdAPRefundBankCharge2.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                }

                // One open connection serves both fills, and Fill keeps it open between them
                // because it was already open when called.
                conn.Open();

                SqlDataAdapter dtAPRefundBankCharge = new SqlDataAdapter(cmdAPRefundBankCharge);
                // Charge-account debits are appended first, then the bank-side credits below.
                dtAPRefundBankCharge.Fill(this.myResultDataSet, MASTERTABLE);

                SqlDataAdapter dtAPRefundBankCharge2 = new SqlDataAdapter(cmdAPRefundBankCharge2);
                dtAPRefundBankCharge2.Fill(this.myResultDataSet, MASTERTABLE);

            }
            catch (SqlException sqlError)
            {
                // A SqlException is reported through DataError.HandleSqlException and the method
                // then returns normally, possibly after only the first fill succeeded.
                DataError.HandleSqlException(sqlError);
            }
            finally
            {
                // Runs whether the fills succeeded or not, so the connection never outlives the
                // call.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Appends one row per deposit header with a non-zero PaymentAmt. The row is posted as
        /// Debit on the document date to the bank account of the header's depositpaymentmethod. It
        /// reads apdeposit alone, without detail lines, so there is no Seq and BankRecon is the
        /// constant '-'. Headers whose deposit payment method has no bank account are dropped by
        /// the WHERE test on b.BankAccount.
        /// </summary>
        protected override void QueryAPDepositTable()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmdAPDeposit = new SqlCommand();
            cmdAPDeposit.Connection = conn;
            // LocalDebit and LocalNetTotal are PaymentAmt*ToHomeRate, so 1,000 at a rate of 0.25
            // gives 250 for both. The alias=expression form names the column the same way as
            // 'expression as alias'.
            cmdAPDeposit.CommandText = "Select a.DocKey, " +
                                             "       'PS' as DocType, " +
                                             "       a.DocDate, " +
                                             "       b.BankAccount as AccNo, " +
                                             "       c.Description as AccDesc, " +
                                             "       a.ProjNo, " +
                                             "       a.DeptNo, " +
                                             "       a.DocNo as RefNo, " +
                                             "       a.Description, " +
                                             "       a.CurrencyCode, " +
                                             "       a.ToHomeRate as CurrencyRate, " +
                                             "       a.PaymentAmt as Debit, " +
                                             "       LocalDebit=a.PaymentAmt*a.ToHomeRate, " +
                                             "       a.PaymentAmt as NetTotal, " +
                                             "       LocalNetTotal=a.PaymentAmt*a.ToHomeRate, " +
                                             "       '-' as BankRecon, " +
                                             "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                             "       a.CreatedTimeStamp " +
                                             "from apdeposit a left outer join paymentmethod b on a.depositpaymentmethod=b.paymentmethod " +
                                             "left outer join glmast c on b.BankAccount=c.AccNo " +
                                             "where a.PaymentAmt!=0 and b.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmdAPDeposit.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // Lower bound from the From editor, or from the fiscal year's
                // ActualDataStartPeriod when the editor holds no value.
                if (this.myFromDate.EditValue != null)
                {
                    cmdAPDeposit.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                }
                else
                {
                    cmdAPDeposit.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                }

                // Upper bound from the To editor, or midnight of DateTime.MaxValue when it is
                // empty.
                if (this.myToDate.EditValue != null)
                {
                    cmdAPDeposit.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                }
                else
                {
                    cmdAPDeposit.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                }

                // Opened only after both parameters are bound; the single Fill below uses this
                // open connection.
                conn.Open();

                SqlDataAdapter dtAPDeposit = new SqlDataAdapter(cmdAPDeposit);
                // Rows are appended to the same MASTERTABLE that the refund and detail queries
                // fill.
                dtAPDeposit.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlError)
            {
                // Handled the same way as in the refund queries; no rows are added if the query
                // fails.
                DataError.HandleSqlException(sqlError);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Appends four sets of deposit detail rows. The first credits each line to its own payment
        /// method's bank account on the document date. For returned-cheque lines, the second is a
        /// debit on the document date to the account of the header's deposit payment method. On
        /// RCHQDate, the third debits the line's bank account and the fourth credits the header's
        /// account. This mirrors the refund detail queries with the sides swapped, and the header's
        /// deposit payment method stands where the creditor stands for refunds.
        /// </summary>
        protected override void QueryAPDepositDetailTable()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmdAPDeposit = new SqlCommand();
            cmdAPDeposit.Connection = conn;
            // Each deposit detail line with a non-zero amount and a payment method that has a bank
            // account becomes a Credit row for that account. It is matched to banktrans by source
            // 'PS', the document key, the detail key and the account. Lines with no detail row or
            // no bank account are dropped by the WHERE tests even though the joins are outer.
            cmdAPDeposit.CommandText = "Select a.DocKey, " +
                                             "       'PS' as DocType, " +
                                             "       a.DocDate, " +
                                             "       c.BankAccount as AccNo, " +
                                             "       e.Description as AccDesc, " +
                                             "       a.ProjNo, " +
                                             "       a.DeptNo, " +
                                             "       a.DocNo as RefNo, " +
                                             "       a.Description, " +
                                             "       a.CurrencyCode, " +
                                             "       a.ToHomeRate as CurrencyRate, " +
                                             "       b.PaymentAmt as Credit, " +
                                             "       LocalCredit=b.PaymentAmt*a.ToHomeRate, " +
                                             "       b.PaymentAmt as NetTotal, " +
                                             "       LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                                             "       BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                                             "       d.BankStatementDate as BankReconDate, " +
                                             "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                             "       a.CreatedTimeStamp, " +
                                             "       b.Seq " +
                                             "from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey " +
                                             "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                                             "left outer join banktrans d on d.sourcetype='PS' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                                             "left outer join glmast e on c.BankAccount=e.AccNo " +
                                             "where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            // Set on each of the four commands individually.
            cmdAPDeposit.CommandTimeout = this.myCommandTimeOut;

            SqlCommand cmdAPDepositCash = new SqlCommand();
            cmdAPDepositCash.Connection = conn;
            // Joins paymentmethod on the header's depositpaymentmethod, not the line's, so AccNo
            // and AccDesc come from the account the deposit as a whole was paid through. Only
            // returned-cheque lines (IsRCHQ='T') are included, dated on the document date, with
            // BankRecon fixed at '-'.
            cmdAPDepositCash.CommandText = "Select a.DocKey, " +
                                                "       'PS' as DocType, " +
                                                "       a.DocDate, " +
                                                "       c.BankAccount as AccNo, " +
                                                "       e.Description as AccDesc, " +
                                                "       a.ProjNo, " +
                                                "       a.DeptNo, " +
                                                "       a.DocNo as RefNo, " +
                                                "       a.Description, " +
                                                "       a.CurrencyCode, " +
                                                "       a.ToHomeRate as CurrencyRate, " +
                                                "       b.PaymentAmt as Debit, " +
                                                "       LocalDebit=b.PaymentAmt*a.ToHomeRate, " +
                                                "       b.PaymentAmt as NetTotal, " +
                                                "       LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                                                "       '-' as BankRecon, " +
                                                "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                                "       a.CreatedTimeStamp, " +
                                                "       b.Seq " +
                                                "from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey " +
                                                "left outer join paymentmethod c on a.depositpaymentmethod=c.paymentmethod " +
                                                "left outer join banktrans d on d.sourcetype='PS' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                                                "left outer join glmast e on c.BankAccount=e.AccNo " +
                                                "where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmdAPDepositCash.CommandTimeout = this.myCommandTimeOut;

            SqlCommand cmdAPDeposit2 = new SqlCommand();
            cmdAPDeposit2.Connection = conn;
            // Returned-cheque counterpart of cmdAPDeposit. It is dated and filtered by RCHQDate,
            // described as 'RETURNED CHEQUE', and posted as Debit to the line's bank account. The
            // banktrans join uses the negated detail key, so for detail key 12 the reconciliation
            // status comes from the bank transaction with dtlkey -12.
            cmdAPDeposit2.CommandText = "Select a.DocKey, " +
                                             "       'PS' as DocType, " +
                                             "       b.RCHQDate as DocDate, " +
                                             "       c.BankAccount as AccNo, " +
                                             "       e.Description as AccDesc, " +
                                             "       a.ProjNo, " +
                                             "       a.DeptNo, " +
                                             "       a.DocNo as RefNo, " +
                                             "       'RETURNED CHEQUE' as Description, " +
                                             "       a.CurrencyCode, " +
                                             "       a.ToHomeRate as CurrencyRate, " +
                                             "       b.PaymentAmt as Debit, " +
                                             "       LocalDebit=b.PaymentAmt*a.ToHomeRate, " +
                                             "       b.PaymentAmt as NetTotal, " +
                                             "       LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                                             "       BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                                             "       d.BankStatementDate as BankReconDate, " +
                                             "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                             "       a.CreatedTimeStamp, " +
                                             "       b.Seq " +
                                             "from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey " +
                                             "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                                             "left outer join banktrans d on d.sourcetype='PS' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                                             "left outer join glmast e on c.BankAccount=e.AccNo " +
                                             "where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            cmdAPDeposit2.CommandTimeout = this.myCommandTimeOut;

            SqlCommand cmdAPDepositCash2 = new SqlCommand();
            cmdAPDepositCash2.Connection = conn;
            // Credit on RCHQDate to the header deposit payment method's account, reversing the
            // debit from cmdAPDepositCash. With a returned line of 300, the document date gives
            // the line's bank a credit of 300 and the header account a debit of 300. RCHQDate then
            // gives the line's bank a debit of 300 and the header account a credit of 300.
            cmdAPDepositCash2.CommandText = "Select a.DocKey, " +
                                                "       'PS' as DocType, " +
                                                "       b.RCHQDate as DocDate, " +
                                                "       c.BankAccount as AccNo, " +
                                                "       e.Description as AccDesc, " +
                                                "       a.ProjNo, " +
                                                "       a.DeptNo, " +
                                                "       a.DocNo as RefNo, " +
                                                "       'RETURNED CHEQUE' as Description, " +
                                                "       a.CurrencyCode, " +
                                                "       a.ToHomeRate as CurrencyRate, " +
                                                "       b.PaymentAmt as Credit, " +
                                                "       LocalCredit=b.PaymentAmt*a.ToHomeRate, " +
                                                "       b.PaymentAmt as NetTotal, " +
                                                "       LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                                                "       '-' as BankRecon, " +
                                                "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                                "       a.CreatedTimeStamp, " +
                                                "       b.Seq " +
                                                "from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey " +
                                                "left outer join paymentmethod c on a.depositpaymentmethod=c.paymentmethod " +
                                                "left outer join banktrans d on d.sourcetype='PS' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                                                "left outer join glmast e on c.BankAccount=e.AccNo " +
                                                "where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            cmdAPDepositCash2.CommandTimeout = this.myCommandTimeOut;
            // Parameter binding, opening and filling all sit inside the try so the finally block
            // always closes the connection.
            try
            {
                // The same From value goes to all four commands, since each holds its own
                // parameter collection.
                if (this.myFromDate.EditValue != null)
                {
                    cmdAPDeposit.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    cmdAPDepositCash.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    cmdAPDeposit2.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    cmdAPDepositCash2.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                }
                else
                {
                    // With no From date, every command starts at the fiscal year's
                    // ActualDataStartPeriod, truncated to midnight.
                    cmdAPDeposit.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    cmdAPDepositCash.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    cmdAPDeposit2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    cmdAPDepositCash2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                }

                // The same To value goes to all four commands; for the returned-cheque queries it
                // bounds RCHQDate rather than docdate.
                if (this.myToDate.EditValue != null)
                {
                    cmdAPDeposit.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                    cmdAPDepositCash.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                    cmdAPDeposit2.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                    cmdAPDepositCash2.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                }
                else
                {
                    // No To date leaves the range effectively open at midnight of
                    // DateTime.MaxValue.
                    cmdAPDeposit.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                    cmdAPDepositCash.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                    cmdAPDeposit2.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                    cmdAPDepositCash2.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                }

                // A single Open serves all four fills, which leave the connection open because
                // they found it open.
                conn.Open();

                SqlDataAdapter dtAPDeposit = new SqlDataAdapter(cmdAPDeposit);
                // Fill appends to MASTERTABLE; columns this query does not select, such as Debit,
                // stay DBNull in its rows.
                dtAPDeposit.Fill(this.myResultDataSet, MASTERTABLE);

                SqlDataAdapter dtAPDepositCash = new SqlDataAdapter(cmdAPDepositCash);
                // Appended in sequence; if a later fill throws a SqlException, rows from the
                // earlier fills stay in the table.
                dtAPDepositCash.Fill(this.myResultDataSet, MASTERTABLE);

                SqlDataAdapter dtAPDeposit2 = new SqlDataAdapter(cmdAPDeposit2);
                dtAPDeposit2.Fill(this.myResultDataSet, MASTERTABLE);

                SqlDataAdapter dtAPDepositCash2 = new SqlDataAdapter(cmdAPDepositCash2);
                dtAPDepositCash2.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlError)
            {
                // Handled through DataError.HandleSqlException, after which the method returns
                // without rethrowing.
                DataError.HandleSqlException(sqlError);
            }
            finally
            {
                // Always runs, closing and releasing the connection regardless of how the try
                // block ended.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Deposit counterpart of QueryAPRefundBankChargeTable. For each detail line with a
        /// non-zero BankCharge it posts a Debit to the payment method's BankChargeAccount and a
        /// Credit to its BankAccount, each only when that account is set. Both rows are tagged
        /// 'PS', dated on the document date, and carry the line's bank-charge project and
        /// department.
        /// </summary>
        protected override void QueryAPDepositBankChargeTable()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmdAPDepositBankCharge = new SqlCommand();
            cmdAPDepositBankCharge.Connection = conn;
            // LocalDebit is computed as BankCharge*ToHomeRate, so a charge of 15 at a rate of 2
            // gives 30 for LocalDebit and LocalNetTotal. BankRecon is fixed at '-' because the
            // charge account is not reconciled here.
            cmdAPDepositBankCharge.CommandText = "Select a.DocKey, " +
                                                        "       'PS' as DocType, " +
                                                        "       a.DocDate, " +
                                                        "       c.BankChargeAccount as AccNo, " +
                                                        "       d.Description as AccDesc, " +
                                                        "       b.BankChargeProjNo as ProjNo, " +
                                                        "       b.BankChargeDeptNo as DeptNo, " +
                                                        "       a.DocNo as RefNo, " +
                                                        "       a.Description, " +
                                                        "       a.CurrencyCode, " +
                                                        "       a.ToHomeRate as CurrencyRate, " +
                                                        "       b.BankCharge as Debit, " +
                                                        "       LocalDebit=b.BankCharge*a.ToHomeRate, " +
                                                        "       b.BankCharge as NetTotal, " +
                                                        "       LocalNetTotal=b.BankCharge*a.ToHomeRate, " +
                                                        "       '-' as BankRecon, " +
                                                        "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                                        "       a.CreatedTimeStamp " +
                                                        "from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey " +
                                                        "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                                                        "left outer join glmast d on c.BankChargeAccount=d.AccNo " +
                                                        "where c.BankChargeAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmdAPDepositBankCharge.CommandTimeout = this.myCommandTimeOut;

            SqlCommand cmdAPDepositBankCharge2 = new SqlCommand();
            cmdAPDepositBankCharge2.Connection = conn;
            // Bank-side credit for the same charge, reconciled against banktrans rows for source
            // 'PS' with the same document key, detail key and account. There is no SpecialAccType
            // check: a match without a statement date gives 'N', with one gives 'R', and no match
            // gives '-'.
            cmdAPDepositBankCharge2.CommandText = "Select a.DocKey, " +
                                             "       'PS' as DocType, " +
                                             "       a.DocDate, " +
                                             "       c.BankAccount as AccNo, " +
                                             "       d.Description as AccDesc, " +
                                             "       b.BankChargeProjNo as ProjNo, " +
                                             "       b.BankChargeDeptNo as DeptNo, " +
                                             "       a.DocNo as RefNo, " +
                                             "       a.Description, " +
                                             "       a.CurrencyCode, " +
                                             "       a.ToHomeRate as CurrencyRate, " +
                                             "       b.BankCharge as Credit, " +
                                             "       LocalCredit=b.BankCharge*a.ToHomeRate, " +
                                             "       b.BankCharge as NetTotal, " +
                                             "       LocalNetTotal=b.BankCharge*a.ToHomeRate, " +
                                             "       BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                                             "       e.BankStatementDate as BankReconDate, " +
                                             "       Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                             "       a.CreatedTimeStamp " +
                                             "from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey " +
                                             "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                                             "left outer join glmast d on c.BankAccount=d.AccNo " +
                                             "left outer join banktrans e on e.sourcetype='PS' and b.dockey=e.sourcekey and b.dtlkey=e.dtlkey and c.BankAccount=e.accno " +
                                             "where c.BankAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmdAPDepositBankCharge2.CommandTimeout = this.myCommandTimeOut;
            // Same date binding and fallback as the other methods, inside the try so the
            // connection is released on failure.
            try
            {
                if (this.myFromDate.EditValue != null)
                {
                    cmdAPDepositBankCharge.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    cmdAPDepositBankCharge2.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                }
                else
                {
                    // Both commands start at the fiscal year's ActualDataStartPeriod when the From
                    // editor is empty.
                    cmdAPDepositBankCharge.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    cmdAPDepositBankCharge2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                }

                if (this.myToDate.EditValue != null)
                {
                    cmdAPDepositBankCharge.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                    cmdAPDepositBankCharge2.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                }
                else
                {
                    // Both commands get midnight of DateTime.MaxValue when the To editor is empty.
                    cmdAPDepositBankCharge.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                    cmdAPDepositBankCharge2.Parameters.AddWithValue("@ToDate", System.DateTime.MaxValue.Date);
                }

                // One open connection for both fills.
                conn.Open();

                SqlDataAdapter dtAPDepositBankCharge = new SqlDataAdapter(cmdAPDepositBankCharge);
                // Charge-account debits are appended first, then the bank-side credits.
                dtAPDepositBankCharge.Fill(this.myResultDataSet, MASTERTABLE);

                SqlDataAdapter dtAPDepositBankCharge2 = new SqlDataAdapter(cmdAPDepositBankCharge2);
                dtAPDepositBankCharge2.Fill(this.myResultDataSet, MASTERTABLE);

            }
            catch (SqlException sqlError)
            {
                // A failure in either fill is handled here, and rows from a fill that already
                // finished remain in MASTERTABLE.
                DataError.HandleSqlException(sqlError);
            }
            finally
            {
                // Closes and disposes the connection on every path out of the try block.
                conn.Close();
                conn.Dispose();
            }
        }
    }
}
