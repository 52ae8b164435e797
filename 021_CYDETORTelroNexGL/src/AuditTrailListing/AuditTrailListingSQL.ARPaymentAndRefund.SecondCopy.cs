/*
 * Builds the receivable receipt, refund and deposit rows of the general ledger audit trail listing
 * by running SQL Server queries and appending their results into the MASTERTABLE table of
 * myResultDataSet. Each override follows the same path: compose one to four SELECT statements with
 * overlapping column names, bind @FromDate and @ToDate from the date editors or their fallbacks,
 * open one connection, and call Fill once per statement so every row lands in the same table.
 * Debit-side statements name only Debit and LocalDebit, credit-side ones only Credit and
 * LocalCredit, so rows merge by column name and the absent side stays null. A SqlException goes to
 * DataError.HandleSqlException, and the connection is closed and disposed whether or not a query
 * failed.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.AuditTrailListing {    
    public partial class AuditTrailListingSQL : AuditTrailListing  {

        /// <summary>
        /// Emits a bank-account debit for every qualifying receipt detail line and, for lines with
        /// IsRCHQ='T', three more rows: a debtor credit on the document date, then a bank credit
        /// and a debtor debit dated on the returned-cheque date. The four statements run in a fixed
        /// order, so MASTERTABLE receives them as normal debit, normal credit, returned cheque
        /// credit, returned cheque debit.
        /// </summary>
        protected override void QueryARPaymentDetailTable() {
            // Bank-side debit, with AccNo taken from the payment method's bank account. BankRecon
            // is 'N' when the GL account has SpecialAccType 'SBK' and a matching bank transaction
            // exists without a statement date, 'R' when it has one, and '-' otherwise, including
            // when no bank transaction matched. Cancelled is 'T' for cancelled documents and NULL
            // otherwise, because the CASE has no ELSE. The where tests on b and c drop headers
            // with no detail or no bank account, so those left joins act as inner joins; glmast
            // stays optional, so AccDesc is NULL for an account absent from glmast.
            string sql = "Select a.DocKey, 'RP' as DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, " +
                "a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, b.LocalPaymentAmt as LocalDebit, " +
                "b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, " +
                "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, d.BankStatementDate as BankReconDate, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp, b.Seq " +
                "from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join banktrans d on d.sourcetype='RP' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                "left outer join glmast e on c.BankAccount=e.AccNo " +
                "where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";


            // Debtor-side rows: AccNo is the header's DebtorCode, amounts go to Credit and
            // LocalCredit, BankRecon is the constant '-', and only detail lines with IsRCHQ='T'
            // are selected.
            string sql2 = "Select a.DocKey, 'RP' as DocType, a.DocDate, " +
                "a.DebtorCode as AccNo, e.Description as AccDesc, " +
                "a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, " +
                "b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp, b.Seq " +
                "from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join banktrans d on d.sourcetype='RP' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and a.DebtorCode=d.accno " +
                "left outer join glmast e on a.DebtorCode=e.AccNo " +
                "where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";


            // Returned-cheque reversal on the bank account. The row is dated and filtered by
            // b.RCHQDate instead of the document date, so a cheque received in one period and
            // returned in a later one appears in the period of the return. Description becomes the
            // literal 'RETURNED CHEQUE'. The bank transaction is matched on the negated detail
            // key: detail key 57 pairs with a banktrans row whose dtlkey is -57, keeping its
            // reconciliation status apart from the receipt's own row with dtlkey 57.
            string sql3 = "Select a.DocKey, 'RP' as DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, " +
                "a.ProjNo, a.DeptNo, a.DocNo as RefNo, " +
                "'RETURNED CHEQUE' as Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, " +
                "b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, " +
                "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, d.BankStatementDate as BankReconDate, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp, b.Seq " +
                "from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join banktrans d on d.sourcetype='RP' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                "left outer join glmast e on c.BankAccount=e.AccNo " +
                "where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";

            // Debtor side of the reversal: debits DebtorCode with the same amount, dated and
            // filtered by RCHQDate, with BankRecon fixed at '-'.
            string sql4 = "Select a.DocKey, 'RP' as DocType, b.RCHQDate as DocDate, " +
                "a.DebtorCode as AccNo, e.Description as AccDesc, " +
                "a.ProjNo, a.DeptNo, a.DocNo as RefNo, " +
                "'RETURNED CHEQUE' as Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, b.LocalPaymentAmt as LocalDebit, " +
                "b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp, b.Seq " +
                "from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join banktrans d on d.sourcetype='RP' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and a.DebtorCode=d.accno " +
                "left outer join glmast e on a.DebtorCode=e.AccNo " +
                "where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";

            // One connection serves all four commands; it is opened once inside the try block and
            // released in finally.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);


            #region -- SQL command for normal payment debit --
            // myCommandTimeOut replaces the provider's default timeout, so a statement running
            // longer than that many seconds fails with a SqlException handled below.
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            #endregion

            #region -- SQL command for normal payment credit (return cheque) --
            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = conn;
            cmd2.CommandText = sql2;
            cmd2.CommandTimeout = myCommandTimeOut;
            #endregion

            #region -- SQL command for returned cheque credit --
            SqlCommand cmd3 = new SqlCommand();
            cmd3.Connection = conn;
            cmd3.CommandText = sql3;
            cmd3.CommandTimeout = myCommandTimeOut;
            #endregion

            #region -- SQL command for returned cheque debit --
            SqlCommand cmd4 = new SqlCommand();
            cmd4.Connection = conn;
            cmd4.CommandText = sql4;
            cmd4.CommandTimeout = myCommandTimeOut;
            #endregion

            try {
                // A null EditValue means the From editor is empty; the bound then falls back to
                // the fiscal year's ActualDataStartPeriod. In both branches only the date part is
                // bound, so the lower bound starts at midnight and is inclusive.
                if (myFromDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else {
                    cmd.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    
                }

                // An empty To editor binds the date part of DateTime.MaxValue, which leaves the
                // range effectively open-ended; otherwise the chosen day is bound, compared with
                // <=.
                if (myToDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd3.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd4.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }                
                else {
                    cmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd3.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd4.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // Opening before the first Fill means each adapter finds the connection already
                // open and leaves it open, so the four statements reuse one connection instead of
                // each opening and closing its own.
                conn.Open();
                #region -- Query Normal Payment debit --
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // Fill appends to MASTERTABLE, creating the table and its columns from this result
                // set if it is absent; later statements add rows and any new columns such as
                // Credit, matching existing columns by name. If a later Fill throws, rows already
                // appended here stay in the table.
                adapter.Fill(myResultDataSet, MASTERTABLE);
                #endregion

                #region -- Query Normal Payment credit --
                SqlDataAdapter adapter2 = new SqlDataAdapter(cmd2);
                // Rows from this statement carry no Debit value, so after the merge Debit is null
                // on them, just as Credit is null on rows from the first statement.
                adapter2.Fill(myResultDataSet, MASTERTABLE);
                #endregion

                #region -- Query Returned Cheque credit --
                SqlDataAdapter adapter3 = new SqlDataAdapter(cmd3);
                // Returned-cheque rows are appended after all normal rows, so in MASTERTABLE a
                // reversal does not sit next to the original line it reverses.
                adapter3.Fill(myResultDataSet, MASTERTABLE);
                #endregion

                #region -- Query Returned Cheque debit --
                SqlDataAdapter adapter4 = new SqlDataAdapter(cmd4);
                adapter4.Fill(myResultDataSet, MASTERTABLE);
                #endregion
            }
            catch (SqlException sqlExp) {
                // Only SqlException is handled here; any other exception, including one from
                // FiscalYear.GetOrCreate, propagates to the caller after finally runs.
                DataError.HandleSqlException(sqlExp);
            }
            finally {
                // Runs whether or not a query failed; closing a connection that never opened does
                // not throw.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Adds the bank charge of each receipt detail line as two rows: a debit to the payment
        /// method's bank charge account and a credit to its bank account. Lines with a zero charge
        /// or without the relevant account are skipped by each statement independently.
        /// </summary>
        protected override void QueryARPaymentBankChargeTable() {
            // Local amounts are computed in the query as BankCharge * ToHomeRate rather than read
            // from a stored local column; a charge of 10 at a rate of 4.2 gives LocalDebit 42.
            // ProjNo and DeptNo come from the line's BankChargeProjNo and BankChargeDeptNo, not
            // the header. No Seq is selected, so these rows carry no Seq value.
            string sql = "Select a.DocKey, 'RP' as DocType, a.DocDate, " +
                "c.BankChargeAccount as AccNo, d.Description as AccDesc, " +
                "b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, " +
                "a.Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Debit, " +
                "b.BankCharge*a.ToHomeRate as LocalDebit, b.BankCharge as NetTotal, " +
                "b.BankCharge*a.ToHomeRate as LocalNetTotal, '-' as BankRecon, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp " +
                "from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join glmast d on c.BankChargeAccount=d.AccNo " +
                "where c.BankChargeAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";


            // Credit to the bank account for the charge. Here BankRecon does not test
            // SpecialAccType: any matched bank transaction yields 'N' or 'R' depending on its
            // statement date, and no match yields '-'. The banktrans join uses the positive detail
            // key, the same one the receipt's bank-side row uses.
            string sql2 = "Select a.DocKey, 'RP' as DocType, a.DocDate, c.BankAccount as AccNo, d.Description as AccDesc, " +
                "b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, " +
                "a.Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Credit, " +
                "b.BankCharge*a.ToHomeRate as LocalCredit, b.BankCharge as NetTotal, " +
                "b.BankCharge*a.ToHomeRate as LocalNetTotal, " +
                "BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, e.BankStatementDate as BankReconDate, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp " +
                "from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join glmast d on c.BankAccount=d.AccNo " +
                "left outer join banktrans e on e.sourcetype='RP' and b.dockey=e.sourcekey and b.dtlkey=e.dtlkey and c.BankAccount=e.accno " +
                "where c.BankAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";

            // Both commands share this connection, opened once before the two Fill calls.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = conn;
            cmd2.CommandText = sql2;
            cmd2.CommandTimeout = myCommandTimeOut;

            // Same bound rules as the detail query: ActualDataStartPeriod when From is empty, the
            // date part of DateTime.MaxValue when To is empty.
            try {
                if (myFromDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else {
                    cmd.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }                
                else {
                    cmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // The charge debits are appended first, then the bank credits, both into
                // MASTERTABLE.
                adapter.Fill(myResultDataSet, MASTERTABLE);


                SqlDataAdapter adapter2 = new SqlDataAdapter(cmd2);
                adapter2.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlExp) {
                // A failed statement is reported through the shared handler; rows from an earlier
                // successful Fill remain.
                DataError.HandleSqlException(sqlExp);
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Adds one debtor debit row per refund header with a non-zero PaymentAmt and a DebtorCode,
        /// reading arrefund alone without its detail lines.
        /// </summary>
        protected override void QueryARRefundTable() {
            // Debit and NetTotal are PaymentAmt divided by ToDebtorRate, while LocalDebit is the
            // stored LocalPaymentAmt; with PaymentAmt 100 and ToDebtorRate 2 the row shows Debit
            // 50. CurrencyRate still reports ToHomeRate, which takes no part in that division.
            // BankRecon is fixed at '-', and neither BankReconDate nor Seq is selected.
            string sql = "Select a.DocKey, 'RF' as DocType, a.DocDate, " +
                "a.DebtorCode as AccNo, b.Description as AccDesc, " +
                "a.ProjNo, a.DeptNo, a.DocNo as RefNo, " +
                "a.Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, Debit=a.PaymentAmt/a.ToDebtorRate, a.LocalPaymentAmt  as LocalDebit, " +
                "NetTotal=a.PaymentAmt/a.ToDebtorRate, a.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp " +
                "from arrefund a left outer join glmast b on a.DebtorCode=b.AccNo " +
                "where a.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            // Single-command version of the same date binding; the fallbacks match the other
            // methods.
            try {
                if (myFromDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else {
                    cmd.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }                
                else {
                    cmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // The connection opens only after both parameters are bound, so a failure while
                // binding reaches finally with it still closed.
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlExp) {
                DataError.HandleSqlException(sqlExp);
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Refund counterpart of the receipt detail method with the sides reversed: every
        /// qualifying detail line credits its bank account, and lines with IsRCHQ='T' add a debtor
        /// debit on the document date plus a bank debit and a debtor credit dated by RCHQDate. Bank
        /// transactions are matched with sourcetype 'RF'.
        /// </summary>
        protected override void QueryARRefundDetailTable() {
            // Bank-side credit for the amount paid out. BankRecon applies the same SBK test as the
            // receipt query, reading the banktrans row keyed by the positive detail key.
            string sql = "Select a.DocKey, 'RF' as DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, " +
                "a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, " +
                "b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, " +
                "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, d.BankStatementDate as BankReconDate, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp, b.Seq " +
                "from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join banktrans d on d.sourcetype='RF' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                "left outer join glmast e on c.BankAccount=e.AccNo " +
                "where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";


            // Debtor debit for detail lines with IsRCHQ='T', dated by the refund's document date,
            // with BankRecon fixed at '-'.
            string sql2 = "Select a.DocKey, 'RF' as DocType, a.DocDate, " +
                "a.DebtorCode as AccNo, e.Description as AccDesc, " +
                "a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, " +
                "b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, " +
                "b.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp, b.Seq " +
                "from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join banktrans d on d.sourcetype='RF' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and a.DebtorCode=d.accno " +
                "left outer join glmast e on a.DebtorCode=e.AccNo " +
                "where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";

            // Reversal on the bank account: the bank is debited back, the row is dated and
            // filtered by RCHQDate, and the banktrans lookup uses the negated detail key, so
            // detail key 12 reads its reconciliation from the bank transaction whose dtlkey is
            // -12.
            string sql3 = "Select a.DocKey, 'RF' as DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, " +
                "e.Description as AccDesc, " +
                "a.ProjNo, a.DeptNo, a.DocNo as RefNo, " +
                "'RETURNED CHEQUE' as Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, " +
                "b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, " +
                "b.LocalPaymentAmt as LocalNetTotal, " +
                "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, d.BankStatementDate as BankReconDate, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp, b.Seq " +
                "from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join banktrans d on d.sourcetype='RF' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                "left outer join glmast e on c.BankAccount=e.AccNo " +
                "where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";

            // Debtor side of the refund reversal: credits DebtorCode, dated and filtered by
            // RCHQDate, with BankRecon fixed at '-'.
            string sql4 = "Select a.DocKey, 'RF' as DocType, b.RCHQDate as DocDate, a.DebtorCode as AccNo, " +
                "e.Description as AccDesc, " +
                "a.ProjNo, a.DeptNo, a.DocNo as RefNo, " +
                "'RETURNED CHEQUE' as Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, " +
                "b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp, b.Seq " +
                "from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join banktrans d on d.sourcetype='RF' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and a.DebtorCode=d.accno " +
                "left outer join glmast e on a.DebtorCode=e.AccNo " +
                "where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";

            // One connection for all four refund commands, opened once and released in finally.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);


            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;



            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = conn;
            cmd2.CommandText = sql2;
            cmd2.CommandTimeout = myCommandTimeOut;


            SqlCommand cmd3 = new SqlCommand();
            cmd3.Connection = conn;
            cmd3.CommandText = sql3;
            cmd3.CommandTimeout = myCommandTimeOut;


            SqlCommand cmd4 = new SqlCommand();
            cmd4.Connection = conn;
            cmd4.CommandText = sql4;
            cmd4.CommandTimeout = myCommandTimeOut;
            

            // Each of the four commands needs its own parameter objects, so the same bounds are
            // added to every command separately.
            try {
                if (myFromDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else {
                    cmd.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    
                }

                if (myToDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd3.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd4.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }                
                else {
                    cmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd3.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd4.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // Opened once so the four adapters below share it without reopening.
                conn.Open();

                
                // The four Fill calls run in the statement order above, appending to MASTERTABLE;
                // a failure in one leaves earlier rows in place and skips the remaining
                // statements.
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(myResultDataSet, MASTERTABLE);
                
                SqlDataAdapter adapter2 = new SqlDataAdapter(cmd2);
                adapter2.Fill(myResultDataSet, MASTERTABLE);
                
                SqlDataAdapter adapter3 = new SqlDataAdapter(cmd3);
                adapter3.Fill(myResultDataSet, MASTERTABLE);
                
                SqlDataAdapter adapter4 = new SqlDataAdapter(cmd4);
                adapter4.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlExp) {
                DataError.HandleSqlException(sqlExp);
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Refund version of the bank charge listing: a debit to the bank charge account and a
        /// credit to the bank account for each detail line with a non-zero charge, tagged 'RF'.
        /// </summary>
        protected override void QueryARRefundBankChargeTable() {
            // Local amounts are BankCharge * ToHomeRate, so a charge of 5 at rate 3 gives 15;
            // project and department come from the line's bank charge fields, and no Seq is
            // selected.
            string sql = "Select a.DocKey, 'RF' as DocType, a.DocDate, " +
                "c.BankChargeAccount as AccNo, d.Description as AccDesc, " +
                "b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, " +
                "a.Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Debit, " +
                "b.BankCharge*a.ToHomeRate as LocalDebit, b.BankCharge as NetTotal, " +
                "b.BankCharge*a.ToHomeRate as LocalNetTotal, '-' as BankRecon, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp " +
                "from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join glmast d on c.BankChargeAccount=d.AccNo " +
                "where c.BankChargeAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";


            // Bank-side credit; BankRecon depends only on whether a banktrans row with sourcetype
            // 'RF' and the positive detail key exists and whether it has a statement date, without
            // checking SpecialAccType.
            string sql2 = "Select a.DocKey, 'RF' as DocType, a.DocDate, c.BankAccount as AccNo, d.Description as AccDesc, " +
                "b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, " +
                "a.Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Credit, " +
                "b.BankCharge*a.ToHomeRate as LocalCredit, b.BankCharge as NetTotal, " +
                "b.BankCharge*a.ToHomeRate as LocalNetTotal, " +
                "BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, e.BankStatementDate as BankReconDate, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp " +
                "from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join glmast d on c.BankAccount=d.AccNo " +
                "left outer join banktrans e on e.sourcetype='RF' and b.dockey=e.sourcekey and b.dtlkey=e.dtlkey and c.BankAccount=e.accno " +
                "where c.BankAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = conn;
            cmd2.CommandText = sql2;
            cmd2.CommandTimeout = myCommandTimeOut;

            // Same fallback bounds as the receipt bank charge method, bound on both commands.
            try {
                if (myFromDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else {
                    cmd.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }                
                else {
                    cmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // Opened once for both Fill calls; the charge debits are appended before the bank
                // credits.
                conn.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter adapter2 = new SqlDataAdapter(cmd2);
                adapter2.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlExp) {
                DataError.HandleSqlException(sqlExp);
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Adds one row per deposit document, tagged 'RS', crediting the bank account of the
        /// deposit's payment method.
        /// </summary>
        protected override void QueryARDepositTable() {
            // LocalCredit and LocalNetTotal are computed as PaymentAmt * ToHomeRate, so 200 at
            // rate 1.5 gives 300. banktrans is not joined, so BankRecon is always '-' and no
            // BankReconDate is selected. The where clause drops zero-amount deposits and any
            // deposit whose payment method has no bank account or has no row in paymentmethod at
            // all.
            string sql = "Select a.DocKey, 'RS' as DocType, a.DocDate, " +
                "b.BankAccount as AccNo, c.Description as AccDesc, " +
                "a.ProjNo, a.DeptNo, a.DocNo as RefNo, " +
                "a.Description, " +
                "a.CurrencyCode, a.ToHomeRate as CurrencyRate, a.PaymentAmt as Credit, " +
                "LocalCredit=a.PaymentAmt*a.ToHomeRate, a.PaymentAmt as NetTotal, " +
                "LocalNetTotal=a.PaymentAmt*a.ToHomeRate, '-' as BankRecon, " +
                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                "a.CreatedTimeStamp " +
                "from ardeposit a left outer join paymentmethod b on a.depositpaymentmethod=b.paymentmethod " +
                "left outer join glmast c on b.BankAccount=c.AccNo " +
                "where a.PaymentAmt!=0 and b.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            // Bounds follow the shared rule: fiscal data start when From is empty, the date part
            // of DateTime.MaxValue when To is empty.
            try {
                if (myFromDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else {
                    cmd.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }                
                else {
                    cmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // Opened only after both parameters are bound; a failure while binding reaches
                // finally with the connection still closed.
                conn.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException sqlExp) {
                // Only SQL errors are routed to the handler; anything else propagates after the
                // connection is released.
                DataError.HandleSqlException(sqlExp);
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }
    }
}
