/*
 * Loads general ledger posting rows for several source documents into the shared result set's
 * MASTERTABLE, so the audit trail listing can show them together. Each override opens its own SQL
 * Server connection and runs one or more SELECT statements. Every statement projects its document
 * into the same column shape: key, type, date, account, description, project, department,
 * currency, a Debit or Credit figure with its local amount, NetTotal, BankRecon, Cancelled and
 * timestamp. When a document posts to two accounts, separate queries produce each leg and fill the
 * same table one after another. All queries share one date window, taken from myFromDate (or the
 * fiscal year's data start) and ToDateParameter.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.AuditTrailListing {
    public partial class AuditTrailListingSQL : AuditTrailListing {

        /// <summary>
        /// Yields one debit row per arcndtl line whose Tax is nonzero and whose tax type is set,
        /// posted to that tax type's TaxAccNo. Because the WHERE clause tests b.Tax and b.taxtype,
        /// header rows with no matching detail line drop out even though the join is a left outer
        /// join.
        /// </summary>
        protected override void QueryARCNTaxTable() {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = conn;
            // Cancelled is 'T' for cancelled documents and NULL otherwise, never 'F'. NetTotal
            // repeats the debit amount, and BankRecon is the fixed '-' because this row has no
            // bank transaction. b.Seq keeps the detail line order.
            string strSQL = "Select a.DocKey, 'RC' as DocType, a.DocDate, c.TaxAccNo as AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description, " +
                            "a.CurrencyCode, a.CurrencyRate,  b.Tax as Debit, b.LocalTax as LocalDebit, b.Tax as NetTotal, b.LocalTax as LocalNetTotal, " +
                            "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arcn a left outer join arcndtl b on a.dockey=b.dockey " +
                            "left outer join taxtype c on b.taxtype=c.taxtype left outer join glmast d on c.TaxAccNo=d.AccNo where b.Tax!=0 and b.taxtype is not null and a.DocDate>=@FromDate and a.DocDate<=@ToDate";

            sqlCmd.CommandText = strSQL;
            // myCommandTimeOut is applied per command; the connection's own timeout is untouched.
            sqlCmd.CommandTimeout = this.myCommandTimeOut;

            try {
                // A null EditValue means no start date was entered, so the window opens at the
                // fiscal year's ActualDataStartPeriod instead. Taking .Date drops the time part,
                // so a from value of 15:30 still includes that whole day.
                if (this.myFromDate.EditValue != null) {
                    sqlCmd.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                }
                else {
                    sqlCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                }
                // The upper bound is inclusive (<=), so documents dated exactly on ToDateParameter
                // are included.
                sqlCmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                // The connection is opened explicitly before the fill. SqlDataAdapter.Fill leaves
                // an already-open connection open, which matters in the methods below that fill
                // several times on one connection.
                conn.Open();

                SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                // Fill appends to MASTERTABLE rather than replacing it, creating the table on
                // first use. With the default MissingSchemaAction.Add, columns such as Seq or
                // BankReconDate are added when a query first returns them, and earlier rows hold
                // null there.
                da.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex) {
                // Only SqlException is routed to DataError. Any other exception propagates, but
                // the finally block still runs.
                DataError.HandleSqlException(ex);
            }
            finally {
                // Closing and disposing in finally releases the pooled connection whether the fill
                // succeeded or threw.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Builds four legs per contra document. The debtor account is credited with
        /// ARLocalNetTotal. The creditor account is debited with APLocalNetTotal. TempAccNo is
        /// debited with the AR local amount and credited with the AP local amount. For example,
        /// with ARLocalNetTotal 100 and APLocalNetTotal 98, the rows are debtor credit 100, temp
        /// debit 100, creditor debit 98 and temp credit 98. Each pair balances in local currency.
        /// </summary>
        protected override void QueryARAPContraTable() {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

            // The debtor-side row takes its Description from the creditor's CompanyName, naming
            // the counterparty rather than the posted account. glmast supplies the account's own
            // description.
            string strSQL1 = "Select a.DocKey, 'CT' as DocType, a.DocDate, a.DebtorCode as AccNo, c.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, b.CompanyName as Description, " +
                            "a.CurrencyCode, a.CurrencyRate, a.NetTotal as Credit, a.ARLocalNetTotal as LocalCredit, a.NetTotal, a.ARLocalNetTotal as LocalNetTotal, " +
                            "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arapcontra a left outer join creditor b on a.CreditorCode=b.AccNo " +
                            "left outer join glmast c on a.DebtorCode=c.AccNo where a.NetTotal!=0 and a.DebtorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate";

            // This is the mirror of the first query. It debits the creditor account and takes the
            // Description from the debtor's company name.
            string strSQL2 = "Select a.DocKey, 'CT' as DocType, a.DocDate, a.CreditorCode as AccNo, c.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, b.CompanyName as Description, " +
                            "a.CurrencyCode, a.CurrencyRate, a.NetTotal as Debit, a.APLocalNetTotal as LocalDebit, a.NetTotal, a.APLocalNetTotal as LocalNetTotal, " +
                            "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arapcontra a left outer join debtor b on a.DebtorCode=b.AccNo " +
                            "left outer join glmast c on a.CreditorCode=c.AccNo where a.NetTotal!=0 and a.CreditorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate";

            // The TempAccNo legs run only when TempAccNo is set. This one uses the AR local
            // amount, so it offsets the debtor credit above.
            string strSQL3 = "Select a.DocKey, 'CT' as DocType, a.DocDate, a.TempAccNo as AccNo, c.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, b.CompanyName as Description, " +
                            "a.CurrencyCode, a.CurrencyRate, a.NetTotal as Debit, a.ARLocalNetTotal as LocalDebit, a.NetTotal, a.ARLocalNetTotal as LocalNetTotal, " +
                            "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arapcontra a left outer join debtor b on a.DebtorCode=b.AccNo " +
                            "left outer join glmast c on a.TempAccNo=c.AccNo where a.NetTotal!=0 and a.TempAccNo IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate";


            // This leg uses the AP local amount, so it offsets the creditor debit above. When the
            // AR and AP local totals differ, the two TempAccNo rows differ by that amount.
            string strSQL4 = "Select a.DocKey, 'CT' as DocType, a.DocDate, a.TempAccNo as AccNo, c.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, b.CompanyName as Description, " +
                            "a.CurrencyCode, a.CurrencyRate, a.NetTotal as Credit, a.APLocalNetTotal as LocalCredit, a.NetTotal, a.APLocalNetTotal as LocalNetTotal, " +
                            "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arapcontra a left outer join creditor b on a.CreditorCode=b.AccNo " +
                            "left outer join glmast c on a.TempAccNo=c.AccNo where a.NetTotal!=0 and a.TempAccNo IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate";


            try {
                SqlCommand sqlCmd1 = new SqlCommand(strSQL1, conn);
                sqlCmd1.CommandTimeout = this.myCommandTimeOut;
                SqlCommand sqlCmd2 = new SqlCommand(strSQL2, conn);
                sqlCmd2.CommandTimeout = this.myCommandTimeOut;
                SqlCommand sqlCmd3 = new SqlCommand(strSQL3, conn);
                sqlCmd3.CommandTimeout = this.myCommandTimeOut;
                SqlCommand sqlCmd4 = new SqlCommand(strSQL4, conn);
                sqlCmd4.CommandTimeout = this.myCommandTimeOut;
                // Each command gets its own @FromDate and @ToDate, because a parameter belongs to
                // exactly one command's collection. All four receive the same values, so the legs
                // always cover the same window.
                if (this.myFromDate.EditValue != null) {
                    sqlCmd1.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    sqlCmd4.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                }
                else {
                    sqlCmd1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd4.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                }
                sqlCmd1.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd2.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd3.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd4.Parameters.AddWithValue("@ToDate", ToDateParameter);
                // A single Open serves all four adapters. Because the connection is already open,
                // each Fill reuses it without reopening.
                conn.Open();

                SqlDataAdapter da1 = new SqlDataAdapter(sqlCmd1);
                // The fill order sets the order in which rows are appended to MASTERTABLE: debtor,
                // creditor, then the two temporary-account legs.
                da1.Fill(this.myResultDataSet, MASTERTABLE);
                SqlDataAdapter da2 = new SqlDataAdapter(sqlCmd2);
                da2.Fill(this.myResultDataSet, MASTERTABLE);

                SqlDataAdapter da3 = new SqlDataAdapter(sqlCmd3);
                da3.Fill(this.myResultDataSet, MASTERTABLE);
                SqlDataAdapter da4 = new SqlDataAdapter(sqlCmd4);
                da4.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Produces the creditor-side debit for each payment header with a nonzero PaymentAmt. The
        /// detail and bank-charge methods below add the bank-side rows.
        /// </summary>
        protected override void QueryAPPaymentTable() {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = conn;
            // Debit divides PaymentAmt by ToCreditorRate. For example, PaymentAmt 200 with
            // ToCreditorRate 2 gives Debit 100. LocalDebit is taken as stored from
            // LocalPaymentAmt, and the CurrencyRate column shows ToHomeRate rather than the
            // creditor rate.
            string strSQL = "Select a.DocKey, 'PP' as DocType, a.DocDate, a.CreditorCode as AccNo, b.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, " +
                            "a.CurrencyCode, a.ToHomeRate as CurrencyRate, Debit=a.PaymentAmt/a.ToCreditorRate, a.LocalPaymentAmt as LocalDebit, NetTotal=a.PaymentAmt/a.ToCreditorRate, a.LocalPaymentAmt as LocalNetTotal, " +
                            "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from appayment a left outer join glmast b on a.CreditorCode=b.AccNo " +
                            "where a.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";


            sqlCmd.CommandText = strSQL;
            sqlCmd.CommandTimeout = this.myCommandTimeOut;

            try {
                // The same window rule as the other methods applies: a set from date is used,
                // otherwise the fiscal year's data start.
                if (this.myFromDate.EditValue != null) {
                    sqlCmd.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                }
                else {
                    sqlCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                }
                sqlCmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                conn.Open();

                SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                // These rows carry no Seq column, so they show null there once a detail query has
                // added it.
                da.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Builds four row sets from payment detail lines. The bank account of each line's payment
        /// method is credited on the payment date. For lines flagged IsRCHQ='T', the creditor is
        /// debited on the payment date, the bank is debited on RCHQDate, and the creditor is
        /// credited on RCHQDate.
        /// </summary>
        protected override void QueryAPPaymentDetailTable() {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = conn;
            // BankRecon is 'N' when a matching banktrans row exists without a BankStatementDate,
            // and 'R' when it has one. It is '-' when no row matches or the bank's GL account is
            // not SpecialAccType 'SBK'. The banktrans match needs source type 'PP', the same
            // dockey and dtlkey, and the same bank account.
            string strSQL = "Select a.DocKey, 'PP' as DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, " +
                            "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, " +
                            "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                            "d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from appayment a " +
                            "left outer join appaymentdtl b on a.dockey=b.dockey " +
                            "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PP' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                            "left outer join glmast e on c.BankAccount=e.AccNo " +
                            "where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";


            sqlCmd.CommandText = strSQL;
            sqlCmd.CommandTimeout = this.myCommandTimeOut;

            SqlCommand sqlCmd2 = new SqlCommand();
            sqlCmd2.Connection = conn;
            // Returns only returned-cheque lines (IsRCHQ='T'), dated by the payment's DocDate, and
            // debits the creditor for each such line.
            string strSQL2 = "Select a.DocKey, 'PP' as DocType, a.DocDate, a.CreditorCode as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, " +
                            "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, " +
                            "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from appayment a " +
                            "left outer join appaymentdtl b on a.dockey=b.dockey " +
                            "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PP' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and a.CreditorCode=d.accno " +
                            "left outer join glmast e on a.CreditorCode=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd2.CommandText = strSQL2;
            sqlCmd2.CommandTimeout = this.myCommandTimeOut;

            SqlCommand sqlCmd3 = new SqlCommand();
            sqlCmd3.Connection = conn;
            // The returned-cheque bank row is dated and filtered by b.RCHQDate, not a.DocDate. It
            // therefore falls in the window by the return date even when the original payment is
            // outside it. Its banktrans match uses -b.dtlkey, which pairs it with the bank
            // transaction stored under the negated detail key rather than the original payment's
            // entry.
            string strSQL3 = "Select a.DocKey, 'PP' as DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, " +
                            "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, " +
                            "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                            "d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from appayment a " +
                            "left outer join appaymentdtl b on a.dockey=b.dockey " +
                            "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PP' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                            "left outer join glmast e on c.BankAccount=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            sqlCmd3.CommandText = strSQL3;
            sqlCmd3.CommandTimeout = this.myCommandTimeOut;

            SqlCommand sqlCmd4 = new SqlCommand();
            sqlCmd4.Connection = conn;
            // This is the creditor-side counterpart, also dated and filtered by RCHQDate. It
            // credits the creditor with the line's PaymentAmt and carries the fixed text 'RETURNED
            // CHEQUE'.
            string strSQL4 = "Select a.DocKey, 'PP' as DocType, b.RCHQDate as DocDate, a.CreditorCode as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, " +
                            "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, " +
                            "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from appayment a " +
                            "left outer join appaymentdtl b on a.dockey=b.dockey " +
                            "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PP' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and a.CreditorCode=d.accno " +
                            "left outer join glmast e on a.CreditorCode=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            sqlCmd4.CommandText = strSQL4;
            sqlCmd4.CommandTimeout = this.myCommandTimeOut;

            try {
                // All four commands get identical bounds. Queries 3 and 4 apply them to RCHQDate,
                // while queries 1 and 2 apply them to DocDate.
                if (this.myFromDate.EditValue != null) {
                    sqlCmd.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    sqlCmd4.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                }
                else {
                    sqlCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd4.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                }
                sqlCmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd2.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd3.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd4.Parameters.AddWithValue("@ToDate", ToDateParameter);
                // One Open covers all four fills. The rows append to MASTERTABLE in the order bank
                // credit, creditor debit, returned bank debit, returned creditor credit.
                conn.Open();

                SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                da.Fill(this.myResultDataSet, MASTERTABLE);
                SqlDataAdapter da2 = new SqlDataAdapter(sqlCmd2);
                da2.Fill(this.myResultDataSet, MASTERTABLE);
                SqlDataAdapter da3 = new SqlDataAdapter(sqlCmd3);
                da3.Fill(this.myResultDataSet, MASTERTABLE);
                SqlDataAdapter da4 = new SqlDataAdapter(sqlCmd4);
                da4.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Posts each nonzero detail-line bank charge twice. The BankChargeAccount is debited using
        /// the line's BankChargeProjNo and BankChargeDeptNo, and the payment method's bank account
        /// is credited for the same amount.
        /// </summary>
        protected override void QueryAPPaymentBankChargeTable() {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = conn;
            // The local amount is computed as BankCharge*ToHomeRate instead of being read from a
            // stored column. For example, a charge of 5 at ToHomeRate 4.2 gives 21 in both
            // LocalDebit and LocalNetTotal.
            string strSQL = "Select a.DocKey, 'PP' as DocType, a.DocDate, c.BankChargeAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, " +
                            "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Debit, b.BankCharge*a.ToHomeRate as LocalDebit, b.BankCharge as NetTotal, b.BankCharge*a.ToHomeRate as LocalNetTotal, " +
                            "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from appayment a left outer join appaymentdtl b on a.dockey=b.dockey " +
                            "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join glmast d on c.BankChargeAccount=d.AccNo " +
                            "where c.BankChargeAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";

            sqlCmd.CommandText = strSQL;
            sqlCmd.CommandTimeout = this.myCommandTimeOut;

            SqlCommand sqlCmd2 = new SqlCommand();
            sqlCmd2.Connection = conn;
            // The bank-side leg takes BankRecon from banktrans e with the same 'N'/'R'/'-' rule as
            // the payment detail query. It does not test SpecialAccType, so any bank account with
            // a matching banktrans row can show 'N' or 'R'.
            string strSQL2 = "Select a.DocKey, 'PP' as DocType, a.DocDate, c.BankAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, " +
                            "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Credit, b.BankCharge*a.ToHomeRate as LocalCredit, b.BankCharge as NetTotal, b.BankCharge*a.ToHomeRate as LocalNetTotal, " +
                            "BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                            "e.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from appayment a left outer join appaymentdtl b on a.dockey=b.dockey " +
                            "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join glmast d on c.BankAccount=d.AccNo " +
                            "left outer join banktrans e on e.sourcetype='PP' and b.dockey=e.sourcekey and b.dtlkey=e.dtlkey and c.BankAccount=e.accno where c.BankAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd2.CommandText = strSQL2;
            sqlCmd2.CommandTimeout = this.myCommandTimeOut;

            try {
                // Both legs share one window, so a charge never appears with only one side inside
                // the range.
                if (this.myFromDate.EditValue != null) {
                    sqlCmd.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                }
                else {
                    sqlCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                }
                sqlCmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd2.Parameters.AddWithValue("@ToDate", ToDateParameter);
                conn.Open();

                SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                da.Fill(this.myResultDataSet, MASTERTABLE);
                SqlDataAdapter da2 = new SqlDataAdapter(sqlCmd2);
                // The debit leg is filled first, then the credit leg. BankReconDate exists only on
                // the second leg's rows.
                da2.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Produces one creditor-side credit row per refund header with a nonzero PaymentAmt,
        /// reading aprefund with DocType 'PF'. It is the opposite side of the payment header query.
        /// </summary>
        protected override void QueryAPRefundTable() {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = conn;
            // Credit divides PaymentAmt by ToCreditorRate, exactly as the payment header computes
            // Debit. For example, 300 at rate 1.5 gives Credit 200, while LocalCredit takes
            // LocalPaymentAmt as stored.
            string strSQL = "Select a.DocKey, 'PF' as DocType, a.DocDate, a.CreditorCode as AccNo, b.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, " +
                            "a.CurrencyCode, a.ToHomeRate as CurrencyRate, Credit=a.PaymentAmt/a.ToCreditorRate, a.LocalPaymentAmt  as LocalCredit, NetTotal=a.PaymentAmt/a.ToCreditorRate, a.LocalPaymentAmt as LocalNetTotal, " +
                            "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from aprefund a left outer join glmast b on a.CreditorCode=b.AccNo " +
                            "where a.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";

            sqlCmd.CommandText = strSQL;
            sqlCmd.CommandTimeout = this.myCommandTimeOut;

            try {
                // If the from date is empty, the fiscal year's ActualDataStartPeriod is used,
                // truncated to the date as elsewhere.
                if (this.myFromDate.EditValue != null) {
                    sqlCmd.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                }
                else {
                    sqlCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartPeriod.Date);
                }
                sqlCmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                conn.Open();

                SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                // These rows are appended to the same MASTERTABLE as every other query in this
                // class.
                da.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex) {
                // As in the other methods, only SqlException is handled here, and the connection
                // is released in finally either way.
                DataError.HandleSqlException(ex);
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }
    }
}
