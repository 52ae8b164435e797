/*
 * Builds the AR deposit and deposit refund lines of the audit trail listing by running
 * parameterised SQL Server queries and appending every result set to the MASTERTABLE table of
 * myResultDataSet. Each of the five methods opens one connection and prepares one, two or four
 * commands that share it. It binds @FromDate and @ToDate from the date editors or from fallbacks,
 * then fills the commands in order so their rows pile up in the same table. Debit queries return
 * Debit and LocalDebit while credit queries return Credit and LocalCredit, so each row fills only
 * one of the two sides. Deposit lines are tagged 'RS' and refund lines 'RU', and returned cheque
 * lines are dated by RCHQDate instead of the document date.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;

using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

using DevExpress.XtraGrid.Columns;
#endregion

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
	public partial class AuditTrailListingSQL : AuditTrailListing
    {
        /// <summary>
        /// Adds the bank-side and deposit-side lines of each AR deposit detail, plus their returned
        /// cheque reversals, to MASTERTABLE. The four queries are filled in order. With the default
        /// adapter schema handling, the table ends up with the union of their columns, and rows
        /// from debit queries leave Credit and LocalCredit empty.
        /// </summary>
        protected override void QueryARDepositDetailTable()
        {
            String vSQL;


            //-------------------------------------------------------
            // Deposit DR - Fully paid / Partial paid
            //-------------------------------------------------------
            SqlConnection vConn = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand cmd1 = new SqlCommand();
            cmd1.Connection = vConn;
            // Debits the bank account of each detail row's payment method for PaymentAmt, dated by
            // the deposit date. The WHERE tests on b.PaymentAmt and c.BankAccount reject the nulls
            // that a missing detail or payment method produces, so only deposits with a nonzero
            // payment mapped to a bank account survive the outer joins. BankRecon is 'N' for an
            // SBK account with a linked bank transaction but no statement date, 'R' once the
            // statement date is set, and '-' otherwise.
            vSQL = @"Select a.DocKey, 'RS' as DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, " +
                    "a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, " +
                    "LocalDebit=b.PaymentAmt*a.ToHomeRate, b.PaymentAmt as NetTotal, " +
                    "LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                    "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' " +
                    "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                    "ELSE '-' END, " +
                    "d.BankStatementDate as BankReconDate, " +
                    "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                    "a.CreatedTimeStamp, b.Seq " +
                    "from ardeposit a " +
                    "left outer join ardepositdtl b on a.dockey=b.dockey " +
                    "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                    "left outer join banktrans d on d.sourcetype='RS' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                    "left outer join glmast e on c.BankAccount=e.AccNo " +
                    "where b.PaymentAmt!=0 " +
                    "and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";

            cmd1.CommandText = vSQL;
            // The timeout applies to each command on its own, so the four fills together can take
            // up to four times myCommandTimeOut.
            cmd1.CommandTimeout = myCommandTimeOut;
            //----------------------------------------------------------

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = vConn;
            // Credits the account of the header's deposit payment method, not the detail row's own
            // payment method, for detail rows flagged IsRCHQ='T'. Only deposits with a DebtorCode
            // pass. No bank transaction is joined, so BankRecon is fixed at '-' and this result
            // set has no BankReconDate column.
            vSQL = @"Select a.DocKey, 'RS' as DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, " +
                    "a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, " +
                    "LocalCredit=b.PaymentAmt*a.ToHomeRate, b.PaymentAmt as NetTotal, " +
                    "LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                    "BankRecon='-', " +
                    "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                    "a.CreatedTimeStamp, b.Seq " +
                    "from ardeposit a " +
                    "left outer join ardepositdtl b on a.dockey=b.dockey " +
                    "left outer join paymentmethod c on a.depositpaymentmethod=c.paymentmethod " +
                    "left outer join glmast e on c.BankAccount=e.AccNo " +
                    "where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";

            cmd2.CommandText = vSQL;
            cmd2.CommandTimeout = myCommandTimeOut;

            //----------------------------------------------------------

            SqlCommand cmd3 = new SqlCommand();
            cmd3.Connection = vConn;
            // Credits the bank account again for returned cheques, with the fixed description
            // 'RETURNED CHEQUE', dated and range-filtered by RCHQDate. A detail with a null
            // RCHQDate fails both comparisons and is dropped. The bank transaction is matched on
            // the negated detail key: a detail with DtlKey 15 pairs here with a bank transaction
            // whose DtlKey is -15, while cmd1 pairs it with 15, so the two lines reconcile
            // independently.
            vSQL = @"Select a.DocKey, 'RS' as DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, " +
                    "a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, " +
                    "LocalCredit=b.PaymentAmt*a.ToHomeRate, b.PaymentAmt as NetTotal, " +
                    "LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                    "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' " +
                    "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                    "ELSE '-' END, " +
                    "d.BankStatementDate as BankReconDate, " +
                    "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                    "a.CreatedTimeStamp, b.Seq " +
                    "from ardeposit a " +
                    "left outer join ardepositdtl b on a.dockey=b.dockey " +
                    "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                    "left outer join banktrans d on d.sourcetype='RS' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                    "left outer join glmast e on c.BankAccount=e.AccNo " +
                    "where b.PaymentAmt!=0 " +
                    "and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";

            cmd3.CommandText = vSQL;
            cmd3.CommandTimeout = myCommandTimeOut;
            //----------------------------------------------------------
            SqlCommand cmd4 = new SqlCommand();
            cmd4.Connection = vConn;
            // Debits the header's deposit payment method account for IsRCHQ='T' rows, dated and
            // filtered by RCHQDate. A cheque returned inside the range therefore appears even when
            // the deposit itself is dated before the range.
            vSQL = @"Select a.DocKey, 'RS' as DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, " +
                    "a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, " +
                    "LocalDebit=b.PaymentAmt*a.ToHomeRate, b.PaymentAmt as NetTotal, " +
                    "LocalNetTotal=b.PaymentAmt*a.ToHomeRate, " +
                    "BankRecon='-', " +
                    "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                    "a.CreatedTimeStamp, b.Seq " +
                    "from ardeposit a " +
                    "left outer join ardepositdtl b on a.dockey=b.dockey " +
                    "left outer join paymentmethod c on a.depositpaymentmethod=c.paymentmethod " +
                    "left outer join glmast e on c.BankAccount=e.AccNo " +
                    "where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";

            cmd4.CommandText = vSQL;
            cmd4.CommandTimeout = myCommandTimeOut;
            // Every command must receive both @FromDate and @ToDate, because each query text
            // references both; a command missing either would fail when executed.
            try
            {
                // A null EditValue means the field was left blank. Otherwise only the date part of
                // the editor value is used, so the lower bound is midnight of that day.
                if (myFromDate.EditValue != null)
                {
                    cmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    // With no start date, the range begins at the fiscal year's
                    // ActualDataStartPeriod, truncated to its date.
                    cmd1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }
                // Both bounds are inclusive comparisons against midnight values: a row dated
                // exactly on the To date matches, while one stored with a later time on that day
                // does not.
                if (myToDate.EditValue != null)
                {
                    cmd1.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd3.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd4.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    // A blank end date uses the largest date DateTime can hold, which leaves the
                    // range open-ended and still fits SQL Server's datetime range.
                    cmd1.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd3.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd4.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                

                // The connection is opened once before the fills. The adapters leave an already
                // open connection open, so all four queries reuse it and the finally block closes
                // it.
                vConn.Open();
                SqlDataAdapter da1 = new SqlDataAdapter(cmd1);
                // Fill appends to MASTERTABLE rather than replacing it: rows already in the table
                // stay, and these are added after them.
                da1.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da2 = new SqlDataAdapter(cmd2);
                // This fill adds Credit and LocalCredit columns to MASTERTABLE if they are not
                // there yet; debit rows already loaded keep null in them.
                da2.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da3 = new SqlDataAdapter(cmd3);
                da3.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da4 = new SqlDataAdapter(cmd4);
                da4.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex1)
            {
                // Only SqlException is handled here. Rows filled before the failing query remain
                // in MASTERTABLE, and any other exception propagates after the finally block runs.
                DataError.HandleSqlException(ex1);
            }
            finally
            {
                // Close and Dispose run on success and on failure alike, so the connection is
                // released even if Open itself threw.
                vConn.Close();
                vConn.Dispose();
            }
        }
        /// <summary>
        /// Adds the bank charge lines of each AR deposit detail: a debit to the payment method's
        /// bank charge account and a credit to its bank account, both for BankCharge and both dated
        /// by the deposit date. Project and department come from the detail's BankChargeProjNo and
        /// BankChargeDeptNo, not from the header. Neither query selects Seq.
        /// </summary>
        protected override void QueryARDepositBankChargeTable()
        {
            String vSQL;
            SqlConnection vConn = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand cmd1 = new SqlCommand();
            cmd1.Connection = vConn;
            // This query uses the same filters as the credit side below, so both sides cover the
            // same deposits.
            vSQL = @"Select a.DocKey, 'RS' as DocType, a.DocDate, c.BankChargeAccount as AccNo, d.Description as AccDesc, " +
                    "b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Debit, " +
                    "LocalDebit=b.BankCharge*a.ToHomeRate, b.BankCharge as NetTotal, " +
                    "LocalNetTotal=b.BankCharge*a.ToHomeRate, BankRecon='-', " +
                    "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp " +
                    "from ardeposit a " +
                    "left outer join ardepositdtl b on a.dockey=b.dockey " +
                    "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                    "left outer join glmast d on c.BankChargeAccount=d.AccNo " +
                    "where c.BankChargeAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";

            // Debit lines need a BankChargeAccount on the payment method, and BankRecon is fixed
            // at '-' because no bank transaction is joined. LocalDebit is BankCharge times
            // ToHomeRate, so a charge of 5 at rate 3 gives 15.
            cmd1.CommandText = vSQL;
            cmd1.CommandTimeout = myCommandTimeOut;
            //----------------------------------------------------------

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = vConn;
            // Credit lines need a BankAccount on the payment method, and AccDesc comes from that
            // account. Unlike the detail query, BankRecon does not check SpecialAccType: any
            // matched bank transaction gives 'N' without a statement date and 'R' with one. The
            // match uses the positive detail key, the same key the first detail query uses.
            vSQL = @"Select a.DocKey, 'RS' as DocType, a.DocDate, c.BankAccount as AccNo, d.Description as AccDesc, " +
                    "b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Credit, " +
                    "LocalCredit=b.BankCharge*a.ToHomeRate, b.BankCharge as NetTotal, " +
                    "LocalNetTotal=b.BankCharge*a.ToHomeRate, " +
                    "BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' " +
                    "WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' " +
                    "ELSE '-' END, " +
                    "e.BankStatementDate as BankReconDate, " +
                    "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
                    "a.CreatedTimeStamp " +
                    "from ardeposit a " +
                    "left outer join ardepositdtl b on a.dockey=b.dockey " +
                    "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                    "left outer join glmast d on c.BankAccount=d.AccNo " +
                    "left outer join banktrans e on e.sourcetype='RS' and b.dockey=e.sourcekey and b.dtlkey=e.dtlkey and c.BankAccount=e.accno " +
                    "where c.BankAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";

            cmd2.CommandText = vSQL;
            cmd2.CommandTimeout = myCommandTimeOut;

            // Both commands receive the same two parameter values, taken from the editors or from
            // the same fallbacks as in the detail method.
            try
            {
                if (myFromDate.EditValue != null)
                {
                    cmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    cmd1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }
                if (myToDate.EditValue != null)
                {
                    cmd1.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    cmd1.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // Both fills share one open connection and append to MASTERTABLE in order, debit
                // rows first.
                vConn.Open();
                SqlDataAdapter da1 = new SqlDataAdapter(cmd1);
                da1.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da2 = new SqlDataAdapter(cmd2);
                da2.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex1)
            {
                // A SqlException from either fill is handed to DataError.HandleSqlException; any
                // rows already added stay in the table.
                DataError.HandleSqlException(ex1);
            }
            finally
            {
                vConn.Close();
                vConn.Dispose();
            }
        }
        /// <summary>
        /// Adds the debit side of deposit refunds. The cash book document linked through
        /// RefundCBKey supplies the DocKey, and each of its account detail rows becomes one line
        /// for the refund, dated by RefundDate.
        /// </summary>
        protected override void QueryARDepositRefundTable()
        {
            String vSQL;

            SqlConnection vConn = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand cmd1 = new SqlCommand();
            cmd1.Connection = vConn;
            // Rows are kept only when the cash book has sourcetype 'RU' and its detail row has an
            // AccNo, which also drops deposits with no refund cash book. The amount comes from the
            // deposit's RefundAmt, not from the detail row, so a refund of 200 whose cash book
            // holds two account rows yields two lines of 200 each.
            vSQL = @"Select b.DocKey, 'RU' as DocType, a.RefundDate as DocDate, c.AccNo, d.Description as AccDesc, " +
                    "c.ProjNo as ProjNo, c.DeptNo as DeptNo, a.RefundDocNo as RefNo, a.RefundName as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, a.RefundAmt as Debit, " +
                    "LocalDebit=a.RefundAmt*a.ToHomeRate, a.RefundAmt as NetTotal, " +
                    "LocalNetTotal=a.RefundAmt*a.ToHomeRate, BankRecon='-', " +
                    "Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, b.CreatedTimeStamp, " +
                    "c.Seq " +
                    "from ardeposit a " +
                    "left outer join cb b on a.refundcbkey=b.dockey " +
                    "left outer join cbdtl c on b.dockey=c.dockey " +
                    "left outer join glmast d on c.AccNo=d.AccNo " +
                    "where a.RefundAmt!=0 and c.AccNo IS NOT NULL and b.sourcetype='RU' " +
                    "and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";

            cmd1.CommandText = vSQL;
            cmd1.CommandTimeout = myCommandTimeOut;

            // There is only one command here, so the same fallback rules bind just cmd1.
            try
            {
                if (myFromDate.EditValue != null)
                {
                    cmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    cmd1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }
                if (myToDate.EditValue != null)
                {
                    cmd1.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    cmd1.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // The single fill appends the refund debit lines to MASTERTABLE.
                vConn.Open();
                SqlDataAdapter da1 = new SqlDataAdapter(cmd1);
                da1.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex1)
            {
                DataError.HandleSqlException(ex1);
            }
            finally
            {
                vConn.Close();
                vConn.Dispose();
            }
        }
        /// <summary>
        /// Adds the bank and account lines of the refund cash book's payment rows and their
        /// returned cheque reversals, four queries in all. None of them selects ProjNo or DeptNo,
        /// so those cells stay empty for these rows when MASTERTABLE already has the columns.
        /// </summary>
        protected override void QueryARDepositRefundDetailTable()
        {
            String vSQL;
            SqlConnection vConn = new SqlConnection(myDBSetting.ConnectionString);
            //submit deposit refund to bank
            #region cmd1
            SqlCommand cmd1 = new SqlCommand();
            cmd1.Connection = vConn;
            // Credits the bank account of each payment row's payment method for PaymentAmt, dated
            // by RefundDate. Local amounts multiply by the cash book's CurrencyRate, while the
            // CurrencyRate column shows the deposit's ToHomeRate, so the displayed rate and the
            // local value can come from different rates. BankRecon reads the bank transaction
            // matched on the positive detail key.
            vSQL = @"Select b.DocKey, 'RU' as DocType, a.RefundDate as DocDate, d.BankAccount as AccNo, f.Description as AccDesc, " +
                "a.RefundDocNo as RefNo, a.RefundName as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, " +
                "c.PaymentAmt as Credit, LocalCredit=c.PaymentAmt*b.CurrencyRate, c.PaymentAmt as NetTotal, " +
                "LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
                "BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, " +
                "e.BankStatementDate as BankReconDate, " +
                "Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
                "b.CreatedTimeStamp, c.Seq " +
                "from ardeposit a " +
                "left outer join cb b on a.refundcbkey=b.dockey " +
                "left outer join cbpaymentdtl c on b.dockey=c.dockey " +
                "left outer join paymentmethod d on c.paymentmethod=d.paymentmethod " +
                "left outer join banktrans e on e.sourcetype='RU' and c.dockey=e.sourcekey and c.dtlkey=e.dtlkey and d.BankAccount=e.accno " +
                "left outer join glmast f on d.BankAccount=f.AccNo " +
                "where c.PaymentAmt!=0 " +
                "and d.BankAccount IS NOT NULL and b.sourcetype='RU' and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";

            cmd1.CommandText = vSQL;
            cmd1.CommandTimeout = myCommandTimeOut;
            #endregion

            #region cmd2
            SqlCommand cmd2 = new SqlCommand();
            // Debits the cash book's account rows for payment rows flagged IsRCHQ='T'.
            // cbpaymentdtl and cbdtl are both joined only on the cash book key, so a refund with
            // two payment rows and one account row yields two lines, and one with two of each
            // yields four.
            cmd2.Connection = vConn;
            //pay debtor credit balance
            vSQL = @"Select b.DocKey, 'RU' as DocType, a.RefundDate as DocDate, d.AccNo, f.Description as AccDesc, " +
                    "a.RefundDocNo as RefNo, a.RefundName as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, c.PaymentAmt as Debit, " +
                    "LocalDebit=c.PaymentAmt*b.CurrencyRate, c.PaymentAmt as NetTotal, " +
                    "LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
                    "BankRecon='-', " +
                    "Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
                    "b.CreatedTimeStamp, c.Seq " +
                    "from ardeposit a " +
                    "left outer join cb b on a.refundcbkey=b.dockey " +
                    "left outer join cbpaymentdtl c on b.dockey=c.dockey " +
                    "left outer join cbdtl d on b.dockey=d.dockey " +
                    "left outer join glmast f on d.AccNo=f.AccNo " +
                    "where c.IsRCHQ='T' and c.PaymentAmt!=0 " +
                    "and d.AccNo IS NOT NULL and b.sourcetype='RU' and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";

            cmd2.CommandText = vSQL;
            cmd2.CommandTimeout = myCommandTimeOut;
            #endregion

            #region cmd3
            SqlCommand cmd3 = new SqlCommand();
            cmd3.Connection = vConn;
            // Debits the bank account back for returned cheques on refund payment rows, dated and
            // filtered by RCHQDate with the fixed description 'RETURNED CHEQUE'. It matches the
            // bank transaction stored under the negated detail key, so its reconciliation state is
            // separate from cmd1's line for the same payment row.
            vSQL = @"Select b.DocKey, 'RU' as DocType, c.RCHQDate as DocDate, d.BankAccount as AccNo, f.Description as AccDesc, " +
                "a.RefundDocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, " +
                "c.PaymentAmt as Debit, LocalDebit=c.PaymentAmt*b.CurrencyRate, c.PaymentAmt as NetTotal, " +
                "LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
                "BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, " +
                "e.BankStatementDate as BankReconDate, " +
                "Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
                "b.CreatedTimeStamp, c.Seq " +
                "from ardeposit a " +
                "left outer join cb b on a.refundcbkey=b.dockey " +
                "left outer join cbpaymentdtl c on b.dockey=c.dockey " +
                "left outer join paymentmethod d on c.paymentmethod=d.paymentmethod " +
                "left outer join banktrans e on e.sourcetype='RU' and c.dockey=e.sourcekey and -c.dtlkey=e.dtlkey and d.BankAccount=e.accno " +
                "left outer join glmast f on d.BankAccount=f.AccNo " +
                "where c.IsRCHQ='T' and c.PaymentAmt!=0 " +
                "and d.BankAccount IS NOT NULL and b.sourcetype='RU' and c.RCHQDate>=@FromDate and c.RCHQDate<=@ToDate";

            cmd3.CommandText = vSQL;
            cmd3.CommandTimeout = myCommandTimeOut;
            #endregion

            #region cmd4
            SqlCommand cmd4 = new SqlCommand();
            cmd4.Connection = vConn;
            // Credits the cash book's account rows for the returned cheque, mirroring cmd2 with
            // RCHQDate as the date. The same pairing of every payment row with every account row
            // applies.
            vSQL = @"Select b.DocKey, 'RU' as DocType, c.RCHQDate as DocDate, d.AccNo, f.Description as AccDesc, " +
                        "a.RefundDocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, c.PaymentAmt as Credit, " +
                        "LocalCredit=c.PaymentAmt*b.CurrencyRate, c.PaymentAmt as NetTotal, " +
                        "LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
                        "BankRecon='-', " +
                        "Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
                        "b.CreatedTimeStamp, c.Seq " +
                        "from ardeposit a " +
                        "left outer join cb b on a.refundcbkey=b.dockey " +
                        "left outer join cbpaymentdtl c on b.dockey=c.dockey " +
                        "left outer join cbdtl d on b.dockey=d.dockey " +
                        "left outer join glmast f on d.AccNo=f.AccNo " +
                        "where c.IsRCHQ='T' and c.PaymentAmt!=0 " +
                        "AND d.AccNo IS NOT NULL and b.sourcetype='RU' and c.RCHQDate>=@FromDate and c.RCHQDate<=@ToDate";

            cmd4.CommandText = vSQL;
            cmd4.CommandTimeout = myCommandTimeOut;
            #endregion

            // All four commands bind the same two parameter values, since every query text uses
            // both.
            try
            {
                if (myFromDate.EditValue != null)
                {
                    cmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    cmd1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }
                if (myToDate.EditValue != null)
                {
                    cmd1.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd3.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd4.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    cmd1.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd3.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd4.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                

                // Fills run in command order, so rows are appended as bank credits, account
                // debits, returned cheque bank debits, then returned cheque account credits.
                vConn.Open();
                SqlDataAdapter da1 = new SqlDataAdapter(cmd1);
                da1.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da2 = new SqlDataAdapter(cmd2);
                da2.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da3 = new SqlDataAdapter(cmd3);
                da3.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da4 = new SqlDataAdapter(cmd4);
                da4.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex1)
            {
                // Because only SqlException is caught, partial results from earlier fills remain
                // in MASTERTABLE.
                DataError.HandleSqlException(ex1);
            }
            finally
            {
                vConn.Close();
                vConn.Dispose();
            }
        }
        /// <summary>
        /// Adds the bank charge lines of refund payment rows: a debit to the payment method's bank
        /// charge account and a credit to its bank account. Each line is for the row's BankCharge,
        /// dated by RefundDate and tagged with the cash book's DocKey.
        /// </summary>
        protected override void QueryARDepositRefundBankChargeTable()
        {
            String vSQL;

            SqlConnection vConn = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand cmd1 = new SqlCommand();
            cmd1.Connection = vConn;
            // Debit lines require a BankChargeAccount and a nonzero bank charge, and BankRecon is
            // fixed at '-'. LocalDebit multiplies by the cash book's CurrencyRate, so a charge of
            // 10 at a cash book rate of 4 gives 40 whatever ToHomeRate the CurrencyRate column
            // shows.
            vSQL = @"Select b.DocKey, 'RU' as DocType, a.RefundDate as DocDate, d.BankChargeAccount as AccNo, e.Description as AccDesc, " +
                    "c.BankChargeProjNo as ProjNo, c.BankChargeDeptNo as DeptNo, a.RefundDocNo as RefNo, a.RefundName as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, c.BankCharge as Debit, " +
                    "LocalDebit=c.BankCharge*b.CurrencyRate, c.BankCharge as NetTotal, " +
                    "LocalNetTotal=c.BankCharge*b.CurrencyRate, BankRecon='-', " +
                    "Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, b.CreatedTimeStamp " +
                    "from ardeposit a " +
                    "left outer join cb b on a.refundcbkey=b.dockey " +
                    "left outer join cbpaymentdtl c on b.dockey=c.dockey " +
                    "left outer join paymentmethod d on c.paymentmethod=d.paymentmethod " +
                    "left outer join glmast e on d.BankChargeAccount=e.AccNo " +
                    "where d.BankChargeAccount IS NOT NULL and b.sourcetype='RU' And c.bankcharge!=0 and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";

            cmd1.CommandText = vSQL;
            cmd1.CommandTimeout = myCommandTimeOut;
            //----------------------------------------------------------

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = vConn;
            // Credit lines require the payment method's BankAccount and take their AccDesc from
            // it. As with the deposit bank charge credit, BankRecon ignores SpecialAccType and
            // reads only the bank transaction matched on the positive detail key.
            vSQL = @"Select b.DocKey, 'RU' as DocType, a.RefundDate as DocDate, d.BankAccount as AccNo, e.Description as AccDesc, " +
                    "c.BankChargeProjNo as ProjNo, c.BankChargeDeptNo as DeptNo, a.RefundDocNo as RefNo, a.RefundName as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, c.BankCharge as Credit, " +
                    "LocalCredit=c.BankCharge*b.CurrencyRate, c.BankCharge as NetTotal, " +
                    "LocalNetTotal=c.BankCharge*b.CurrencyRate, " +
                    "BankRecon=CASE WHEN f.BankStatementDate IS NULL AND f.BankTransKey IS NOT NULL THEN 'N' " +
                    "WHEN f.BankStatementDate IS NOT NULL AND f.BankTransKey IS NOT NULL THEN 'R' " +
                    "ELSE '-' END, " +
                    "f.BankStatementDate as BankReconDate, " +
                    "Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, b.CreatedTimeStamp " +
                    "from ardeposit a " +
                    "left outer join cb b on a.refundcbkey=b.dockey " +
                    "left outer join cbpaymentdtl c on b.dockey=c.dockey " +
                    "left outer join paymentmethod d on c.paymentmethod=d.paymentmethod " +
                    "left outer join glmast e on d.BankAccount=e.AccNo " +
                    "left outer join banktrans f on f.sourcetype='RU' and c.dockey=f.sourcekey and c.dtlkey=f.dtlkey and d.BankAccount=f.accno " +
                    "where d.BankAccount IS NOT NULL and b.sourcetype='RU' And c.bankcharge!=0 and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";

            cmd2.CommandText = vSQL;
            cmd2.CommandTimeout = myCommandTimeOut;

            // Both commands get the editor dates or the same fallbacks: the fiscal year's data
            // start and the largest DateTime date.
            try
            {
                if (myFromDate.EditValue != null)
                {
                    cmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    cmd1.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }
                if (myToDate.EditValue != null)
                {
                    cmd1.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    cmd1.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // One connection serves both fills, and the debit rows are appended first.
                vConn.Open();
                SqlDataAdapter da1 = new SqlDataAdapter(cmd1);
                da1.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da2 = new SqlDataAdapter(cmd2);
                da2.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex1)
            {
                // SQL errors from either fill go to DataError.HandleSqlException; rows already
                // added stay in MASTERTABLE.
                DataError.HandleSqlException(ex1);
            }
            finally
            {
                // Closing in finally releases the connection whether or not the fills succeeded.
                vConn.Close();
                vConn.Dispose();
            }
        }


      }
	}
