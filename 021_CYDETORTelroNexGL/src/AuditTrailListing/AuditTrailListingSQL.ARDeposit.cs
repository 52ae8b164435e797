/*
 * Loads the deposit and deposit-refund entries of the audit trail listing from SQL Server into the
 * table MASTERTABLE of myResultDataSet. Each of the five overrides builds one to four SELECT
 * commands on one new connection and binds the same inclusive @FromDate/@ToDate range to each. It
 * then opens the connection once and fills the commands in a fixed order, so their rows pile up in
 * that one table. Debit and credit queries share column aliases except Debit/LocalDebit versus
 * Credit/LocalCredit, so each row fills only its own side. Deposit rows carry DocType 'RS'; refund
 * rows carry 'RU' and take DocKey from the linked CB document.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public partial class AuditTrailListingSQL : AuditTrailListing
    {
        #region QueryARDepositDetailTable
        /// <summary>
        /// Adds the bank-side lines of each deposit in four passes. First is a debit on the detail
        /// payment method's bank account, dated DocDate. Second is a credit on the header
        /// DepositPaymentMethod's bank account for IsRCHQ='T' lines. The last two are the matching
        /// returned-cheque pair, dated RCHQDate, with the accounts on the opposite sides. The four
        /// result sets are appended to MASTERTABLE in that order.
        /// </summary>
        protected override void QueryARDepositDetailTable()
        {
            // One connection serves all four commands. It is opened once before the first Fill and
            // is closed and disposed in the finally block, so any exit from the try still releases
            // it.
            System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);

            //For Deposit Debit
            System.Data.SqlClient.SqlCommand sqlCommDebit = new System.Data.SqlClient.SqlCommand();
            sqlCommDebit.Connection = sqlConn;
            // Returns one row per ARDepositDtl line with a nonzero PaymentAmt whose payment method
            // maps to a bank account. The WHERE tests on b and c drop rows where those outer joins
            // found nothing, so a deposit without details or without a bank-mapped method adds no
            // row here. Local amounts are PaymentAmt times the header ToHomeRate; 250 at a rate of
            // 3.5 gives LocalDebit and LocalNetTotal of 875. The BankTrans match is keyed on the
            // positive DtlKey under SourceType 'RS'.
            sqlCommDebit.CommandText = "Select " +
                                         "  a.DocKey, " +
                                         "  'RS' as DocType, " +
                                         "  a.DocDate, " +
                                         "  c.BankAccount as AccNo, " +
                                         "  e.Description as AccDesc, " +
                                         "  a.ProjNo, " +
                                         "  a.DeptNo, " +
                                         "  a.DocNo as RefNo, " +
                                         "  a.Description, " +
                                         "  a.CurrencyCode, " +
                                         "  a.ToHomeRate as CurrencyRate, " +
                                         "  b.PaymentAmt as Debit, " +
                                         "  LocalDebit=b.PaymentAmt*a.ToHomeRate, " +
                                         "  b.PaymentAmt as NetTotal, " +
                                         "  LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                                         "  BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N'" +
                                                         " WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                                                         " ELSE '-' END, " +
                                         "  d.BankStatementDate as BankReconDate, " +
                                         "  Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                         "  a.CreatedTimeStamp " +
                                         " ,b.Seq " +
                                         "from ARDeposit a " +
                                         "left outer join ARDepositDtl b on a.DocKey=b.DocKey " +
                                         "left outer join PaymentMethod c on b.PaymentMethod=c.PaymentMethod " +
                                         "left outer join BankTrans d on d.SourceType='RS' and b.DocKey=d.SourceKey and b.DtlKey=d.DtlKey and c.BankAccount=d.AccNo " +
                                         "left outer join GLMast e on c.BankAccount=e.AccNo " +
                                         "where b.PaymentAmt!=0 " +
                                         "and c.BankAccount IS NOT NULL " +
                                         "and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            // The timeout is set on each command separately, so each Fill below gets its own
            // myCommandTimeOut limit rather than sharing one budget.
            sqlCommDebit.CommandTimeout = myCommandTimeOut;

            //For Cheque Credit
            System.Data.SqlClient.SqlCommand sqlCommCredit = new System.Data.SqlClient.SqlCommand();
            sqlCommCredit.Connection = sqlConn;
            // Unlike the debit query, the account comes from the header's DepositPaymentMethod,
            // not the detail's PaymentMethod. Only detail lines flagged IsRCHQ='T' on deposits
            // with a DebtorCode qualify. The row is still dated by DocDate. There is no BankTrans
            // join and no BankReconDate column, so rows from this query leave BankReconDate unset
            // and BankRecon is the literal '-'.
            sqlCommCredit.CommandText = "Select " +
                                          "  a.DocKey, " +
                                          "  'RS' as DocType, " +
                                          "  a.DocDate, " +
                                          "  c.BankAccount as AccNo, " +
                                          "  e.Description as AccDesc, " +
                                          "  a.ProjNo, " +
                                          "  a.DeptNo, " +
                                          "  a.DocNo as RefNo, " +
                                          "  a.Description, " +
                                          "  a.CurrencyCode, " +
                                          "  a.ToHomeRate as CurrencyRate, " +
                                          "  b.PaymentAmt as Credit, " +
                                          "  LocalCredit=b.PaymentAmt*a.ToHomeRate, " +
                                          "  b.PaymentAmt as NetTotal, " +
                                          "  LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                                          "  BankRecon='-', " +
                                          "  Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                          "  a.CreatedTimeStamp " +
                                          " ,b.Seq " +
                                          "from ARDeposit a " +
                                          "left outer join ARDepositDtl b on a.DocKey=b.DocKey " +
                                          "left outer join PaymentMethod c on a.DepositPaymentMethod=c.PaymentMethod " +
                                          "left outer join GLMast e on c.BankAccount=e.AccNo " +
                                          "where b.IsRCHQ='T' " +
                                          "and b.PaymentAmt!=0 " +
                                          "and a.DebtorCode IS NOT NULL " +
                                          "and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            sqlCommCredit.CommandTimeout = myCommandTimeOut;

            //For Cheque Return Debit
            System.Data.SqlClient.SqlCommand sqlCommRCHQDebit = new System.Data.SqlClient.SqlCommand();
            sqlCommRCHQDebit.Connection = sqlConn;
            // Lists each detail line whose RCHQDate falls in the range, using RCHQDate as DocDate
            // and the fixed description 'RETURNED CHEQUE'. The range test is on RCHQDate, so a
            // deposit dated before @FromDate still contributes here if its return date is inside
            // the range. A null RCHQDate fails both comparisons, so lines without one drop out.
            // The amount goes under Credit on the detail payment method's bank account.
            sqlCommRCHQDebit.CommandText = "Select " +
                                             "  a.DocKey, " +
                                             "  'RS' as DocType, " +
                                             "  b.RCHQDate as DocDate, " +
                                             "  c.BankAccount as AccNo, " +
                                             "  e.Description as AccDesc, " +
                                             "  a.ProjNo, " +
                                             "  a.DeptNo, " +
                                             "  a.DocNo as RefNo, " +
                                             "  'RETURNED CHEQUE' as Description, " +
                                             "  a.CurrencyCode, " +
                                             "  a.ToHomeRate as CurrencyRate, " +
                                             "  b.PaymentAmt as Credit, " +
                                             "  LocalCredit=b.PaymentAmt*a.ToHomeRate, " +
                                             "  b.PaymentAmt as NetTotal, " +
                                             "  LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                                             "  BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N'" +
                                                             " WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                                                             " ELSE '-' END, " +
                                             "  d.BankStatementDate as BankReconDate, " +
                                             "  Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                             "  a.CreatedTimeStamp " +
                                             " ,b.Seq " +
                                             "from ARDeposit a " +
                                             "left outer join ARDepositDtl b on a.DocKey=b.DocKey " +
                                             "left outer join PaymentMethod c on b.PaymentMethod=c.PaymentMethod " +
                                             "left outer join BankTrans d on d.SourceType='RS' and b.DocKey=d.SourceKey and -b.DtlKey=d.DtlKey and c.BankAccount=d.AccNo " +
                                             "left outer join GLMast e on c.BankAccount=e.AccNo " +
                                             "where b.PaymentAmt!=0 " +
                                             "and c.BankAccount IS NOT NULL " +
                                             "and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            // Same per-command timeout as the other three queries.
            sqlCommRCHQDebit.CommandTimeout = myCommandTimeOut;

            //For Cheque Return Credit
            System.Data.SqlClient.SqlCommand sqlCommRCHQCredit = new System.Data.SqlClient.SqlCommand();
            sqlCommRCHQCredit.Connection = sqlConn;
            // Returned-cheque counterpart of the IsRCHQ credit query. It uses the same header
            // DepositPaymentMethod account and the same IsRCHQ and DebtorCode filters, but the
            // amount goes under Debit. Both the date shown and the range filter use the detail's
            // RCHQDate. BankRecon is fixed at '-' because no BankTrans row is joined.
            sqlCommRCHQCredit.CommandText = "Select " +
                                            "  a.DocKey, " +
                                            "  'RS' as DocType, " +
                                            "  b.RCHQDate as DocDate, " +
                                            "  c.BankAccount as AccNo, " +
                                            "  e.Description as AccDesc, " +
                                            "  a.ProjNo, " +
                                            "  a.DeptNo, " +
                                            "  a.DocNo as RefNo, " +
                                            "  'RETURNED CHEQUE' as Description, " +
                                            "  a.CurrencyCode, " +
                                            "  a.ToHomeRate as CurrencyRate, " +
                                            "  b.PaymentAmt as Debit, " +
                                            "  LocalDebit=b.PaymentAmt*a.ToHomeRate, " +
                                            "  b.PaymentAmt as NetTotal, " +
                                            "  LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                                            "  BankRecon='-', " +
                                            "  Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                            "  a.CreatedTimeStamp " +
                                            " ,b.Seq " +
                                            "from ARDeposit a " +
                                            "left outer join ARDepositDtl b on a.DocKey=b.DocKey " +
                                            "left outer join PaymentMethod c on a.DepositPaymentMethod=c.PaymentMethod " +
                                            "left outer join GLMast e on c.BankAccount=e.AccNo " +
                                            "where b.IsRCHQ='T' " +
                                            "and b.PaymentAmt!=0 " +
                                            "and a.DebtorCode IS NOT NULL " +
                                            "and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            sqlCommRCHQCredit.CommandTimeout = myCommandTimeOut;

            try
            {
                // A null EditValue means no start date was entered. In that case @FromDate falls
                // back to ActualDataStartPeriod of the object that FiscalYear.GetOrCreate returns
                // for myDBSetting. Taking .Date in both branches drops the time of day, so a value
                // of 14:30 becomes midnight of that day and the whole day is included by the >=
                // test.
                if (myFromDate.EditValue != null)
                {
                    // Each command gets its own parameter through its own AddWithValue call. A
                    // SqlParameter can belong to only one command's collection at a time, so one
                    // parameter object cannot be shared across the four commands.
                    sqlCommDebit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommCredit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommRCHQDebit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommRCHQCredit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    // The fallback expression is evaluated once per command, so each command
                    // receives the value returned by its own call.
                    sqlCommDebit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommCredit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommRCHQDebit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommRCHQCredit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                // @ToDate is compared with <= in every query here, so rows dated exactly at
                // ToDateParameter are included. What time part that value carries is decided where
                // ToDateParameter is defined.
                sqlCommDebit.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommCredit.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommRCHQDebit.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommRCHQCredit.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // Opening the connection here lets each Fill find it already open and leave it
                // open. A Fill on a closed connection would open and close it itself for each of
                // the four calls.
                sqlConn.Open();

                System.Data.SqlClient.SqlDataAdapter sqlAdap1 = new System.Data.SqlClient.SqlDataAdapter(sqlCommDebit);
                // Fill appends to MASTERTABLE rather than clearing it, so these rows join whatever
                // earlier queries have loaded. The later fills then add their own rows after
                // these. Columns that a query does not select stay unset in its rows, for example
                // Credit and LocalCredit in this debit set.
                sqlAdap1.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter sqlAdap2 = new System.Data.SqlClient.SqlDataAdapter(sqlCommCredit);
                // Second batch: IsRCHQ credit rows. Because these rows carry Credit instead of
                // Debit, they land in the Credit columns of the same table.
                sqlAdap2.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter sqlAdap3 = new System.Data.SqlClient.SqlDataAdapter(sqlCommRCHQDebit);
                // Third batch: returned-cheque rows dated by RCHQDate. Their date range can differ
                // from the DocDate range used by the first two batches.
                sqlAdap3.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter sqlAdap4 = new System.Data.SqlClient.SqlDataAdapter(sqlCommRCHQCredit);
                // Fourth batch, the debit half of the returned-cheque pair. If any earlier Fill
                // throws, this one does not run.
                sqlAdap4.Fill(myResultDataSet, MASTERTABLE);
             }
             catch (System.Data.SqlClient.SqlException sqlEx)
             {
                 // Only SqlException is caught. Once it is handed to DataError.HandleSqlException,
                 // no later Fill in the try runs, and rows already added by earlier fills stay in
                 // MASTERTABLE. Any other exception type propagates after the finally block runs.
                 DataError.HandleSqlException(sqlEx);
             }
             finally
             {
                // This runs on every path out of the try, including exceptions that are not caught
                // here.
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
        #endregion

        #region QueryARDepositBankChargeTable
        /// <summary>
        /// Adds a pair of entries for each deposit detail line with a nonzero BankCharge. The debit
        /// goes to the detail payment method's BankChargeAccount and the credit to its BankAccount,
        /// both dated DocDate and tagged with the line's BankChargeProjNo and BankChargeDeptNo.
        /// When the method has both accounts, the pair balances: a charge of 5 at ToHomeRate 3.5
        /// gives LocalDebit 17.5 and LocalCredit 17.5. Neither query selects Seq, so these rows
        /// leave that column unset.
        /// </summary>
        protected override void QueryARDepositBankChargeTable()
        {
            System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);

            //For Deposit Debit
            System.Data.SqlClient.SqlCommand sqlCommDebit = new System.Data.SqlClient.SqlCommand();
            sqlCommDebit.Connection = sqlConn;
            // This debit side needs a BankChargeAccount on the detail's payment method. The WHERE
            // test on c turns the outer join into a required match. BankRecon is always '-'.
            sqlCommDebit.CommandText = "Select " +
                                         "  a.DocKey, " +
                                         "  'RS' as DocType, " +
                                         "  a.DocDate, " +
                                         "  c.BankChargeAccount as AccNo, " +
                                         "  d.Description as AccDesc, " +
                                         "  b.BankChargeProjNo as ProjNo, " +
                                         "  b.BankChargeDeptNo as DeptNo, " +
                                         "  a.DocNo as RefNo, " +
                                         "  a.Description, " +
                                         "  a.CurrencyCode, " +
                                         "  a.ToHomeRate as CurrencyRate, " +
                                         "  b.BankCharge as Debit, " +
                                         "  LocalDebit=b.BankCharge*a.ToHomeRate, " +
                                         "  b.BankCharge as NetTotal, " +
                                         "  LocalNetTotal=b.BankCharge*a.ToHomeRate, " +
                                         "  BankRecon='-', " +
                                         "  Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                         "  a.CreatedTimeStamp " +
                                         "from ARDeposit a " +
                                         "left outer join ARDepositDtl b on a.DocKey=b.DocKey " +
                                         "left outer join PaymentMethod c on b.PaymentMethod=c.PaymentMethod " +
                                         "left outer join GLMast d on c.BankChargeAccount=d.AccNo " +
                                         "where c.BankChargeAccount IS NOT NULL " +
                                         "and b.BankCharge!=0 " +
                                         "and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            // Timeout for the bank-charge debit query.
            sqlCommDebit.CommandTimeout = myCommandTimeOut;

            //For Deposit Credit
            System.Data.SqlClient.SqlCommand sqlCommCredit = new System.Data.SqlClient.SqlCommand();
            // Both bank-charge commands use the same connection object, which the try block opens
            // once.
            sqlCommCredit.Connection = sqlConn;
            // The credit side covers the same deposits as the debit side. AccDesc is the bank
            // account's GL description. BankRecon follows the matched BankTrans row for the
            // detail with no SBK test. It is 'N' while unreconciled,
            // 'R' once a statement date is set, and '-' when no row matched.
            sqlCommCredit.CommandText = "Select " +
                                          "  a.DocKey, " +
                                          "  'RS' as DocType, " +
                                          "  a.DocDate, " +
                                          "  c.BankAccount as AccNo, " +
                                          "  d.Description as AccDesc, " +
                                          "  b.BankChargeProjNo as ProjNo, " +
                                          "  b.BankChargeDeptNo as DeptNo, " +
                                          "  a.DocNo as RefNo, " +
                                          "  a.Description, " +
                                          "  a.CurrencyCode, " +
                                          "  a.ToHomeRate as CurrencyRate, " +
                                          "  b.BankCharge as Credit, " +
                                          "  LocalCredit=b.BankCharge*a.ToHomeRate, " +
                                          "  b.BankCharge as NetTotal, " +
                                          "  LocalNetTotal=b.BankCharge*a.ToHomeRate, " +
                                          "  BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' " +
                                                          "WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                                          "  e.BankStatementDate as BankReconDate, " +
                                          "  Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                                          "  a.CreatedTimeStamp " +
                                          "from ARDeposit a " +
                                          "left outer join ARDepositDtl b on a.DocKey=b.DocKey " +
                                          "left outer join PaymentMethod c on b.PaymentMethod=c.PaymentMethod " +
                                          "left outer join GLMast d on c.BankAccount=d.AccNo " +
                                          "left outer join BankTrans e on e.SourceType='RS' and b.DocKey=e.SourceKey and b.DtlKey=e.DtlKey and c.BankAccount=e.AccNo " +
                                          "where c.BankAccount IS NOT NULL " +
                                          "and b.BankCharge!=0 " +
                                          "and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            // Timeout for the bank-charge credit query.
            sqlCommCredit.CommandTimeout = myCommandTimeOut;

            try
            {
                // Same start-date rule as the deposit detail method: the entered date at midnight,
                // or ActualDataStartPeriod at midnight when EditValue is null.
                if (myFromDate.EditValue != null)
                {
                    sqlCommDebit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommCredit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommDebit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommCredit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                // Both bank-charge queries share the inclusive upper bound on DocDate.
                sqlCommDebit.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommCredit.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // Opened once so both fills reuse the same open connection.
                sqlConn.Open();

                System.Data.SqlClient.SqlDataAdapter sqlAdap1 = new System.Data.SqlClient.SqlDataAdapter(sqlCommDebit);
                // The debit rows are appended first and the credit rows after them, so within
                // MASTERTABLE the charge-account row of a line comes before its bank-account row.
                sqlAdap1.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter sqlAdap2 = new System.Data.SqlClient.SqlDataAdapter(sqlCommCredit);
                // Appends the bank-account credit side. Its BankRecon and BankReconDate come from
                // the BankTrans join that the debit query does not have.
                sqlAdap2.Fill(myResultDataSet, MASTERTABLE);
             }
             catch (System.Data.SqlClient.SqlException sqlEx)
             {
                 // If the debit fill fails, the credit fill does not run, so only one side of some
                 // pairs can be loaded.
                 DataError.HandleSqlException(sqlEx);
             }
             finally
             {
                // Closes and disposes the connection whether the fills succeeded or not.
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
        #endregion
       
        #region QueryARDepositRefundTable
        /// <summary>
        /// Adds the debit side of each deposit refund from one query. A refund is reached through
        /// the deposit's RefundCBKey, which points to a CB document whose SourceType must be 'RU'.
        /// The account, project and department come from that document's CBDtl lines, and the date
        /// and reference come from the deposit's RefundDate and RefundDocNo.
        /// </summary>
        protected override void QueryARDepositRefundTable()
        {
            System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);

            //For Debit
            System.Data.SqlClient.SqlCommand sqlCommDebit = new System.Data.SqlClient.SqlCommand();
            sqlCommDebit.Connection = sqlConn;
            // The tests on b.SourceType and c.AccNo in the WHERE clause drop deposits with no
            // linked CB or no CBDtl line, since outer-joined columns would be null for them.
            // DocKey, Cancelled and CreatedTimeStamp come from CB, so a row links to the CB
            // document rather than to the deposit. The amount is the deposit's RefundAmt times its
            // ToHomeRate; a RefundAmt of 80 at rate 2 gives LocalDebit 160.
            sqlCommDebit.CommandText = "Select " +
                                         "  b.DocKey, " +
                                         "  'RU' as DocType, " +
                                         "  a.RefundDate as DocDate, " +
                                         "  c.AccNo, " +
                                         "  d.Description as AccDesc, " +
                                         "  c.ProjNo as ProjNo, " +
                                         "  c.DeptNo as DeptNo, " +
                                         "  a.RefundDocNo as RefNo, " +
                                         "  a.RefundName as Description, " +
                                         "  a.CurrencyCode, " +
                                         "  a.ToHomeRate as CurrencyRate, " +
                                         "  a.RefundAmt as Debit, " +
                                         "  LocalDebit=a.RefundAmt*a.ToHomeRate, " +
                                         "  a.RefundAmt as NetTotal, " +
                                         "  LocalNetTotal=a.RefundAmt*a.ToHomeRate, " +
                                         "  BankRecon='-', " +
                                         "  Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
                                         "  b.CreatedTimeStamp " +
                                         " ,c.Seq " +
                                         "from ARDeposit a " +
                                         "left outer join CB b on a.RefundCBKey=b.DocKey " +
                                         "left outer join CBDtl c on b.DocKey=c.DocKey " +
                                         "left outer join GLMast d on c.AccNo=d.AccNo " +
                                         "where a.RefundAmt!=0 " +
                                         "and c.AccNo IS NOT NULL " +
                                         "and b.SourceType='RU' " +
                                         "and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";
            // Timeout for the single refund query.
            sqlCommDebit.CommandTimeout = myCommandTimeOut;

            try
            {
                // The refund range is applied to RefundDate, with @FromDate set by the same
                // entered-date or fiscal-start rule as the deposit methods.
                if (myFromDate.EditValue != null)
                {
                    sqlCommDebit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommDebit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                // RefundDate <= @ToDate keeps refunds made on the end date.
                sqlCommDebit.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // Opened explicitly so the connection is already open when the Fill runs.
                sqlConn.Open();

                System.Data.SqlClient.SqlDataAdapter sqlAdap1 = new System.Data.SqlClient.SqlDataAdapter(sqlCommDebit);
                // Appends the refund debit rows to the same MASTERTABLE that holds the deposit
                // rows.
                sqlAdap1.Fill(myResultDataSet, MASTERTABLE);
             }
             catch (System.Data.SqlClient.SqlException sqlEx)
             {
                 // On a SqlException, no refund rows from this query may have been added, and the
                 // method still finishes through the finally block.
                 DataError.HandleSqlException(sqlEx);
             }
             finally
             {
                // The connection is released on every path out of the try.
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
        #endregion
       
        #region QueryARDepositRefundDetailTable
        /// <summary>
        /// Adds the payment-side entries of each refund from the linked CB document's CBPaymentDtl
        /// lines, in four queries filled in order. They are a bank credit for each line, a debit to
        /// the CBDtl account for IsRCHQ='T' lines, and then the returned-cheque pair dated by
        /// RCHQDate. Local amounts multiply PaymentAmt by CB's CurrencyRate, while the CurrencyRate
        /// column shows the deposit's ToHomeRate. None of these queries selects ProjNo or DeptNo.
        /// </summary>
        protected override void QueryARDepositRefundDetailTable()
        {
            System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);

            //For Cheque Credit
            System.Data.SqlClient.SqlCommand sqlCommCredit = new System.Data.SqlClient.SqlCommand();
            sqlCommCredit.Connection = sqlConn;
            // One row per CBPaymentDtl line with a nonzero PaymentAmt whose payment method has a
            // bank account. The amount goes under Credit. The BankTrans match uses SourceType 'RU'
            // and the positive DtlKey. BankRecon has no SBK test: it is 'N' or 'R' whenever a
            // BankTrans row matched and '-' otherwise. The WHERE tests on b, c and d require the
            // CB link, a payment line and a bank-mapped method.
            sqlCommCredit.CommandText = "Select " +
                                          "  b.DocKey, " +
                                          "  'RU' as DocType, " +
                                          "  a.RefundDate as DocDate, " +
                                          "  d.BankAccount as AccNo, " +
                                          "  f.Description as AccDesc, " +
                                          "  a.RefundDocNo as RefNo, " +
                                          "  a.RefundName as Description, " +
                                          "  a.CurrencyCode, " +
                                          "  a.ToHomeRate as CurrencyRate, " +
                                          "  c.PaymentAmt as Credit, " +
                                          "  LocalCredit=c.PaymentAmt*b.CurrencyRate, " +
                                          "  c.PaymentAmt as NetTotal, " +
                                          "  LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
                                          "  BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' " +
                                                          "WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                                          "  e.BankStatementDate as BankReconDate, " +
                                          "  Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
                                          "  b.CreatedTimeStamp " +
                                          " ,c.Seq " +
                                          "from ARDeposit a " +
                                          "left outer join CB b on a.RefundCBKey=b.DocKey " +
                                          "left outer join CBPaymentDtl c on b.DocKey=c.DocKey " +
                                          "left outer join PaymentMethod d on c.PaymentMethod=d.PaymentMethod " +
                                          "left outer join BankTrans e on e.SourceType='RU' and c.DocKey=e.SourceKey and c.DtlKey=e.DtlKey and d.BankAccount=e.AccNo " +
                                          "left outer join GLMast f on d.BankAccount=f.AccNo " +
                                          "where c.PaymentAmt!=0 " +
                                          "and d.BankAccount IS NOT NULL " +
                                          "and b.SourceType='RU' " +
                                          "and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";
            // Timeout for the refund bank credit query.
            sqlCommCredit.CommandTimeout = myCommandTimeOut;

            //For Chq Issued Debit
            System.Data.SqlClient.SqlCommand sqlCommChqIssDebit = new System.Data.SqlClient.SqlCommand();
            sqlCommChqIssDebit.Connection = sqlConn;
            // Debits the CB document's CBDtl account with the amount of each IsRCHQ='T' payment
            // line, dated RefundDate. The account and its description come from CBDtl through
            // GLMast, not from the payment method. BankRecon is the literal '-' and no
            // BankReconDate is selected.
            sqlCommChqIssDebit.CommandText = "Select " +
                                               "  b.DocKey, " +
                                               "  'RU' as DocType, " +
                                               "  a.RefundDate as DocDate, " +
                                               "  d.AccNo as AccNo, " +
                                               "  f.Description as AccDesc, " +
                                               "  a.RefundDocNo as RefNo, " +
                                               "  a.RefundName as Description, " +
                                               "  a.CurrencyCode, " +
                                               "  a.ToHomeRate as CurrencyRate, " +
                                               "  c.PaymentAmt as Debit, " +
                                               "  LocalDebit=c.PaymentAmt*b.CurrencyRate, " +
                                               "  c.PaymentAmt as NetTotal, " +
                                               "  LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
                                               "  BankRecon='-', " +
                                               "  Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
                                               "  b.CreatedTimeStamp " +
                                               " ,c.Seq " +
                                               "from ARDeposit a " +
                                               "left outer join CB b on a.RefundCBKey=b.DocKey " +
                                               "left outer join CBPaymentDtl c on b.DocKey=c.DocKey " +
                                               "left outer join CBDtl d on b.DocKey=d.DocKey " +
                                               "left outer join GLMast f on d.AccNo=f.AccNo " +
                                               "where c.IsRCHQ='T' " +
                                               "and c.PaymentAmt!=0 " +
                                               "and d.AccNo IS NOT NULL " +
                                               "and b.SourceType='RU' " +
                                               "and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";
            // Timeout for the IsRCHQ debit query.
            sqlCommChqIssDebit.CommandTimeout = myCommandTimeOut;

            //For Cheque Return Debit
            System.Data.SqlClient.SqlCommand sqlCommRCHQDebit = new System.Data.SqlClient.SqlCommand();
            sqlCommRCHQDebit.Connection = sqlConn;
            sqlCommRCHQDebit.CommandText = "Select " +
                                             "  b.DocKey, " +
                                             "  'RU' as DocType, " +
                                             "  c.RCHQDate as DocDate, " +
                                             "  d.BankAccount as AccNo, " +
                                             "  f.Description as AccDesc, " +
                                             "  a.RefundDocNo as RefNo, " +
                                             "  'RETURNED CHEQUE' as Description, " +
                                             "  a.CurrencyCode, " +
                                             "  a.ToHomeRate as CurrencyRate, " +
                                             "  c.PaymentAmt as Debit, " +
                                             "  LocalDebit=c.PaymentAmt*b.CurrencyRate, " +
                                             "  c.PaymentAmt as NetTotal, " +
                                             "  LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
                                             "  BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' " +
                                                             "WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                                             "  e.BankStatementDate as BankReconDate, " +
                                             "  Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
                                             "  b.CreatedTimeStamp " +
                                             " ,c.Seq " +
                                             "from ARDeposit a " +
                                             "left outer join CB b on a.RefundCBKey=b.DocKey " +
                                             "left outer join CBPaymentDtl c on b.DocKey=c.DocKey " +
                                             "left outer join PaymentMethod d on c.PaymentMethod=d.PaymentMethod " +
                                             "left outer join BankTrans e on e.SourceType='RU' and c.DocKey=e.SourceKey and -c.DtlKey=e.DtlKey and d.BankAccount=e.AccNo " +
                                             "left outer join GLMast f on d.BankAccount=f.AccNo " +
                                             "where c.IsRCHQ='T' " +
                                             "and c.PaymentAmt!=0 " +
                                             "and d.BankAccount IS NOT NULL " +
                                             "and b.SourceType='RU' " +
                                             "and c.RCHQDate>=@FromDate and c.RCHQDate<=@ToDate";
            // Timeout for the refund returned-cheque debit query.
            sqlCommRCHQDebit.CommandTimeout = myCommandTimeOut;

            //For Cheque Return Credit
            System.Data.SqlClient.SqlCommand sqlCommRCHQCredit = new System.Data.SqlClient.SqlCommand();
            sqlCommRCHQCredit.Connection = sqlConn;
            // Credits the CBDtl account with the amount of each returned-cheque payment line,
            // dated and filtered by RCHQDate, with the fixed description 'RETURNED CHEQUE'. It
            // mirrors the IsRCHQ debit query above, with the side swapped and the date changed.
            // There is no BankTrans join, so BankRecon is '-'.
            sqlCommRCHQCredit.CommandText = "Select " +
                                             "  b.DocKey, " +
                                             "  'RU' as DocType, " +
                                             "  c.RCHQDate as DocDate, " +
                                             "  d.AccNo as AccNo, " +
                                             "  f.Description as AccDesc, " +
                                             "  a.RefundDocNo as RefNo, " +
                                             "  'RETURNED CHEQUE' as Description, " +
                                             "  a.CurrencyCode, " +
                                             "  a.ToHomeRate as CurrencyRate, " +
                                             "  c.PaymentAmt as Credit, " +
                                             "  LocalCredit=c.PaymentAmt*b.CurrencyRate, " +
                                             "  c.PaymentAmt as NetTotal, " +
                                             "  LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
                                             "  BankRecon='-', " +
                                             "  Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
                                             "  b.CreatedTimeStamp " +
                                             " ,c.Seq " +
                                             "from ARDeposit a " +
                                             "left outer join CB b on a.RefundCBKey=b.DocKey " +
                                             "left outer join CBPaymentDtl c on b.DocKey=c.DocKey " +
                                             "left outer join CBDtl d on b.DocKey=d.DocKey " +
                                             "left outer join GLMast f on d.AccNo=f.AccNo " +
                                             "where c.IsRCHQ='T' " +
                                             "and c.PaymentAmt!=0 " +
                                             "and d.AccNo IS NOT NULL " +
                                             "and b.SourceType='RU' " +
                                             "and c.RCHQDate>=@FromDate and c.RCHQDate<=@ToDate";
            // Timeout for the last of the four refund detail queries.
            sqlCommRCHQCredit.CommandTimeout = myCommandTimeOut;

            try
            {
                // All four refund detail commands receive the same start date, chosen by the
                // entered-date or fiscal-start rule.
                if (myFromDate.EditValue != null)
                {
                    sqlCommCredit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommChqIssDebit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommRCHQDebit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommRCHQCredit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommCredit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommChqIssDebit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommRCHQDebit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommRCHQCredit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                // RefundDate is the filtered column for the first two queries and RCHQDate for the
                // last two, but all four share this upper bound.
                sqlCommCredit.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommChqIssDebit.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommRCHQDebit.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommRCHQCredit.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // One open connection serves all four fills.
                sqlConn.Open();

                System.Data.SqlClient.SqlDataAdapter sqlAdap1 = new System.Data.SqlClient.SqlDataAdapter(sqlCommCredit);
                // Appends the bank credit rows first.
                sqlAdap1.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter sqlAdap2 = new System.Data.SqlClient.SqlDataAdapter(sqlCommChqIssDebit);
                // Then appends the IsRCHQ debit rows to the CBDtl account.
                sqlAdap2.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter sqlAdap3 = new System.Data.SqlClient.SqlDataAdapter(sqlCommRCHQDebit);
                // Then appends the returned-cheque bank debits, which can fall in the range even
                // when the refund date does not.
                sqlAdap3.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter sqlAdap4 = new System.Data.SqlClient.SqlDataAdapter(sqlCommRCHQCredit);
                // Last comes the returned-cheque credit to the CBDtl account. It is skipped if any
                // earlier fill threw.
                sqlAdap4.Fill(myResultDataSet, MASTERTABLE);
             }
             catch (System.Data.SqlClient.SqlException sqlEx)
             {
                 // Rows added before a failing query stay in MASTERTABLE after the handler runs.
                 DataError.HandleSqlException(sqlEx);
             }
             finally
             {
                // Releases the connection for every outcome of the try.
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
        #endregion
       
        #region QueryARDepositRefundBankChargeTable
        /// <summary>
        /// Adds the bank-charge pair for each refund payment line with a nonzero bankcharge on a CB
        /// document whose SourceType is 'RU'. The debit goes to the payment method's
        /// BankChargeAccount and the credit to its BankAccount, both dated RefundDate and tagged
        /// with the line's BankChargeProjNo and BankChargeDeptNo. Local amounts use CB's
        /// CurrencyRate, so a charge of 4 at rate 2.5 gives 10 on each side.
        /// </summary>
        protected override void QueryARDepositRefundBankChargeTable()
        {
            System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);

            //For Deposit Debit
            System.Data.SqlClient.SqlCommand sqlCommDebit = new System.Data.SqlClient.SqlCommand();
            sqlCommDebit.Connection = sqlConn;
            // The WHERE tests on d, b and c turn their outer joins into required matches.
            // BankRecon is '-' because no BankTrans row is joined, and no Seq column is selected.
            sqlCommDebit.CommandText = "Select " +
                                         "  b.DocKey, " +
                                         "  'RU' as DocType, " +
                                         "  a.RefundDate as DocDate, " +
                                         "  d.BankChargeAccount as AccNo, " +
                                         "  e.Description as AccDesc, " +
                                         "  c.BankChargeProjNo as ProjNo, " +
                                         "  c.BankChargeDeptNo as DeptNo, " +
                                         "  a.RefundDocNo as RefNo, " +
                                         "  a.RefundName as Description, " +
                                         "  a.CurrencyCode, " +
                                         "  a.ToHomeRate as CurrencyRate, " +
                                         "  c.BankCharge as Debit, " +
                                         "  LocalDebit=c.BankCharge*b.CurrencyRate, " +
                                         "  c.BankCharge as NetTotal, " +
                                         "  LocalNetTotal=c.BankCharge*b.CurrencyRate, " +
                                         "  BankRecon='-', " +
                                         "  Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
                                         "  b.CreatedTimeStamp " +
                                         "from ARDeposit a " +
                                         "left outer join CB b on a.RefundCBKey=b.DocKey " +
                                         "left outer join CBPaymentDtl c on b.DocKey=c.DocKey " +
                                         "left outer join PaymentMethod d on c.PaymentMethod=d.PaymentMethod " +
                                         "left outer join GLMast e on d.BankChargeAccount=e.AccNo " +
                                         "where d.BankChargeAccount IS NOT NULL " +
                                         "and b.SourceType='RU' " +
                                         "And c.bankcharge!=0 " +
                                         "and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";
            // Timeout for the refund bank-charge debit query.
            sqlCommDebit.CommandTimeout = myCommandTimeOut;

            //For Deposit Credit
            System.Data.SqlClient.SqlCommand sqlCommCredit = new System.Data.SqlClient.SqlCommand();
            sqlCommCredit.Connection = sqlConn;
            // The credit side on the bank account. BankRecon and BankReconDate come from a
            // BankTrans row matched on SourceType 'RU', the line's positive DtlKey and the bank
            // account. A matched row gives 'N' without a statement date and 'R' with one; no match
            // gives '-'.
            sqlCommCredit.CommandText = "Select " +
                                          "  b.DocKey, " +
                                          "  'RU' as DocType, " +
                                          "  a.RefundDate as DocDate, " +
                                          "  d.BankAccount as AccNo, " +
                                          "  e.Description as AccDesc, " +
                                          "  c.BankChargeProjNo as ProjNo, " +
                                          "  c.BankChargeDeptNo as DeptNo, " +
                                          "  a.RefundDocNo as RefNo, " +
                                          "  a.RefundName as Description, " +
                                          "  a.CurrencyCode, " +
                                          "  a.ToHomeRate as CurrencyRate, " +
                                          "  c.BankCharge as Credit, " +
                                          "  LocalCredit=c.BankCharge*b.CurrencyRate, " +
                                          "  c.BankCharge as NetTotal, " +
                                          "  LocalNetTotal=c.BankCharge*b.CurrencyRate, " +
                                          "  BankRecon=CASE WHEN f.BankStatementDate IS NULL AND f.BankTransKey IS NOT NULL THEN 'N' " +
                                                          "WHEN f.BankStatementDate IS NOT NULL AND f.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
                                          "  f.BankStatementDate as BankReconDate, " +
                                          "  Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
                                          "  b.CreatedTimeStamp " +
                                          "from ARDeposit a " +
                                          "left outer join CB b on a.RefundCBKey=b.DocKey " +
                                          "left outer join CBPaymentDtl c on b.DocKey=c.DocKey " +
                                          "left outer join PaymentMethod d on c.PaymentMethod=d.PaymentMethod " +
                                          "left outer join GLMast e on d.BankAccount=e.AccNo " +
                                          "left outer join BankTrans f on f.SourceType='RU' and c.DocKey=f.SourceKey and c.DtlKey=f.DtlKey and d.BankAccount=f.AccNo " +
                                          "where d.BankAccount IS NOT NULL " +
                                          "and b.SourceType='RU' " +
                                          "And c.bankcharge!=0 " +
                                          "and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";
            // Timeout for the refund bank-charge credit query.
            sqlCommCredit.CommandTimeout = myCommandTimeOut;

            try
            {
                // Same start-date rule as the other refund methods, applied to RefundDate.
                if (myFromDate.EditValue != null)
                {
                    sqlCommDebit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCommCredit.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCommDebit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCommCredit.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                // Both bank-charge queries end at ToDateParameter, inclusive.
                sqlCommDebit.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCommCredit.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // Opened once so the two fills share it.
                sqlConn.Open();

                System.Data.SqlClient.SqlDataAdapter sqlAdap1 = new System.Data.SqlClient.SqlDataAdapter(sqlCommDebit);
                // The charge-account debit rows go in first.
                sqlAdap1.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter sqlAdap2 = new System.Data.SqlClient.SqlDataAdapter(sqlCommCredit);
                // The bank-account credit rows follow. This fill does not run if the debit fill
                // raised a SqlException.
                sqlAdap2.Fill(myResultDataSet, MASTERTABLE);
             }
             catch (System.Data.SqlClient.SqlException sqlEx)
             {
                 // A failure here leaves any rows from earlier methods and from the debit fill in
                 // MASTERTABLE.
                 DataError.HandleSqlException(sqlEx);
             }
             finally
             {
                // Closes and disposes the connection on every path out of the method.
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
        #endregion
    }
}
