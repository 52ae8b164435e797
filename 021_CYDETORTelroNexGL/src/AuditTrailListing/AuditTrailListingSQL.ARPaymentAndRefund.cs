/*
 * Builds the audit-trail lines for accounts-receivable payments, refunds, bank charges and
 * deposits by appending SQL query results to the shared MASTERTABLE in myResultDataSet. Each
 * override opens its own connection and prepares one to four commands over the same date window.
 * It binds @FromDate (the picked date, or the fiscal-year data start) and @ToDate, then fills the
 * same table once per command, so the rows from every command land together. The queries return
 * matching column sets with either a Debit or a Credit pair, so one document shows up as the two
 * sides of an entry, such as bank against debtor. SQL errors go to DataError.HandleSqlException,
 * and the connection is closed in every path.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;

using CYDETOR.TelroNex.GL.AuditTrailListing;
namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public partial class AuditTrailListingSQL : AuditTrailListing
    {
        /// <summary>
        /// Adds payment (DocType 'RP') detail lines in four passes: bank debit, debtor credit,
        /// returned-cheque bank credit and returned-cheque debtor debit. All four commands share
        /// one connection and one date window, and they fill MASTERTABLE in that order.
        /// </summary>
        protected override void QueryARPaymentDetailTable()
        {
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;
            // Bank side of each payment detail line. The WHERE clause tests b.PaymentAmt and
            // c.BankAccount, so a header with no detail row, or a payment method with no bank
            // account, yields NULLs and is dropped even though the joins are outer. BankRecon is
            // 'N' when the bank account's SpecialAccType is 'SBK' and a matching banktrans row has
            // no statement date. It is 'R' when that row has a statement date, and '-' in every
            // other case. Cancelled is 'T' for cancelled documents and NULL otherwise.
            sqlCmd.CommandText = @"Select a.DocKey, 'RP' as DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='RP' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCmd2 = new SqlCommand();
            sqlCmd2.Connection = sqlConn;
            // Debtor side, filtered to detail lines with IsRCHQ='T' and dated by the document
            // date. BankRecon is fixed at '-', and AccDesc comes from the glmast row for the
            // debtor code.
            sqlCmd2.CommandText = @"Select a.DocKey, 'RP' as DocType, a.DocDate, a.DebtorCode as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='RP' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and a.DebtorCode=d.accno left outer join glmast e on a.DebtorCode=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd2.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCmd3 = new SqlCommand();
            sqlCmd3.Connection = sqlConn;
            // Returned-cheque reversal of the bank side, dated and filtered by RCHQDate instead of
            // DocDate. It credits the bank account. Its banktrans match uses the negated detail
            // key (-b.dtlkey), so a detail with dtlkey 57 pairs with a bank transaction stored
            // under dtlkey -57. The original deposit in the first query matches the row under 57.
            sqlCmd3.CommandText = @"Select a.DocKey, 'RP' as DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='RP' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            sqlCmd3.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCmd4 = new SqlCommand();
            sqlCmd4.Connection = sqlConn;
            // Returned-cheque debit back to the debtor, also dated by RCHQDate and matched on
            // -b.dtlkey, with a fixed 'RETURNED CHEQUE' description.
            sqlCmd4.CommandText = @"Select a.DocKey, 'RP' as DocType, b.RCHQDate as DocDate, a.DebtorCode as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='RP' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and a.DebtorCode=d.accno left outer join glmast e on a.DebtorCode=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            // Every command gets the same timeout from myCommandTimeOut, because each one is run
            // separately by its own adapter below.
            sqlCmd4.CommandTimeout = myCommandTimeOut;
            try
            {
                // With no start date picked, the window starts at the fiscal year's
                // ActualDataStartPeriod. Both choices take .Date, so any time part is dropped and
                // the range compares from midnight.
                if (myFromDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd4.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd4.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                // @ToDate comes from ToDateParameter for every command, whichever branch set
                // @FromDate.
                sqlCmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd2.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd3.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd4.Parameters.AddWithValue("@ToDate", ToDateParameter);
                // The connection is opened once before the fills. Because it is already open, each
                // SqlDataAdapter.Fill leaves it open for the next adapter, and the finally block
                // closes it.
                sqlConn.Open();
                SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                // Fill appends to MASTERTABLE and does not replace it. With the default schema
                // handling, it adds any columns a later query brings. After the second fill the
                // table holds both Debit and Credit columns, and each row has only its own pair
                // set while the other pair stays NULL.
                da.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da2 = new SqlDataAdapter(sqlCmd2);
                da2.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da3 = new SqlDataAdapter(sqlCmd3);
                da3.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da4 = new SqlDataAdapter(sqlCmd4);
                da4.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException exc)
            {
                DataError.HandleSqlException(exc);
            }
            finally
            {
                // Close and Dispose run whether the fills succeed or fail, so the pooled
                // connection is returned even after a handled SQL error.
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// Adds the two sides of each payment bank charge: a debit to the payment method's
        /// BankChargeAccount and a credit to its BankAccount. Both run in the same window and fill
        /// the same table. These rows carry no Seq column, and project and department come from the
        /// detail's BankChargeProjNo and BankChargeDeptNo instead of the header's.
        /// </summary>
        protected override void QueryARPaymentBankChargeTable()
        {
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;
            // The local amount is computed as BankCharge × ToHomeRate rather than read from a
            // stored column. For example, a charge of 5.00 at rate 4.2 gives LocalDebit and
            // LocalNetTotal of 21.00. Only detail lines with a non-zero bank charge and a
            // configured charge account are returned.
            sqlCmd.CommandText = @"Select a.DocKey, 'RP' as DocType, a.DocDate, c.BankChargeAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Debit, b.BankCharge*a.ToHomeRate as LocalDebit, b.BankCharge as NetTotal, b.BankCharge*a.ToHomeRate as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join glmast d on c.BankChargeAccount=d.AccNo where c.BankChargeAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCmd2 = new SqlCommand();
            sqlCmd2.Connection = sqlConn;
            // Credits the bank account for the charge and joins banktrans on the positive detail
            // key. Unlike the payment detail query, BankRecon here is set from the banktrans match
            // alone, without checking SpecialAccType. Any matched row gives 'N' or 'R', depending
            // on whether BankStatementDate is set.
            sqlCmd2.CommandText = @"Select a.DocKey, 'RP' as DocType, a.DocDate, c.BankAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Credit, b.BankCharge*a.ToHomeRate as LocalCredit, b.BankCharge as NetTotal, b.BankCharge*a.ToHomeRate as LocalNetTotal, BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, e.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join glmast d on c.BankAccount=d.AccNo left outer join banktrans e on e.sourcetype='RP' and b.dockey=e.sourcekey and b.dtlkey=e.dtlkey and c.BankAccount=e.accno where c.BankAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd2.CommandTimeout = myCommandTimeOut;
            try
            {
                // Same start-date rule as the detail query: the picked date, or the fiscal-year
                // data start, truncated to the date.
                if (myFromDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd2.Parameters.AddWithValue("@ToDate", ToDateParameter);
                // One open connection serves both adapters. The charge-account rows are appended
                // before the bank rows.
                sqlConn.Open();
                SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                da.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da2 = new SqlDataAdapter(sqlCmd2);
                da2.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException exc)
            {
                // SQL errors are handed to DataError.HandleSqlException and are not rethrown. Rows
                // filled before the error stay in MASTERTABLE.
                DataError.HandleSqlException(exc);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
        
        /// <summary>
        /// Adds one debtor debit row per refund header (DocType 'RF'), without reading detail
        /// lines. The foreign Debit and NetTotal are PaymentAmt divided by ToDebtorRate. For
        /// example, PaymentAmt 100 with ToDebtorRate 2 gives 50. LocalDebit is taken directly from
        /// the stored LocalPaymentAmt.
        /// </summary>
        protected override void QueryARRefundTable()
        {
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;
            // Headers with a zero PaymentAmt or no DebtorCode are excluded. AccDesc is the glmast
            // description for the debtor code and is NULL if no account row matches.
            sqlCmd.CommandText = @"Select a.DocKey, 'RF' as DocType, a.DocDate, a.DebtorCode as AccNo, b.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, Debit=a.PaymentAmt/a.ToDebtorRate, a.LocalPaymentAmt  as LocalDebit, NetTotal=a.PaymentAmt/a.ToDebtorRate, a.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arrefund a left outer join glmast b on a.DebtorCode=b.AccNo where a.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd.CommandTimeout = myCommandTimeOut;
            try
            {
                if (myFromDate.EditValue != null)
                {
                    // The refund header shares the date window rule of every other query in this
                    // class.
                    sqlCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                // A single command, so the connection serves only one Fill before the finally
                // block closes it.
                sqlConn.Open();
                SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                da.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException exc)
            {
                DataError.HandleSqlException(exc);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
        /// <summary>
        /// Refund (DocType 'RF') detail lines, mirroring the payment detail passes with the sides
        /// reversed. The bank account is credited and the debtor debited. For returned cheques, the
        /// bank is debited and the debtor credited, dated by RCHQDate. All four fill MASTERTABLE in
        /// that order.
        /// </summary>
        protected override void QueryARRefundDetailTable()
        {
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;
            // The bank credit per refund detail line uses the same 'SBK' reconciliation rule as
            // payments, but matches banktrans rows with sourcetype 'RF'.
            sqlCmd.CommandText = @"Select a.DocKey, 'RF' as DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='RF' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCmd2 = new SqlCommand();
            sqlCmd2.Connection = sqlConn;
            // The debtor debit only covers detail lines flagged IsRCHQ='T', dated by the document
            // date.
            sqlCmd2.CommandText = @"Select a.DocKey, 'RF' as DocType, a.DocDate, a.DebtorCode as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='RF' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and a.DebtorCode=d.accno left outer join glmast e on a.DebtorCode=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd2.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCmd3 = new SqlCommand();
            sqlCmd3.Connection = sqlConn;
            // The returned-cheque bank debit, dated by RCHQDate, links to banktrans through the
            // negated detail key, the same way as the payment version.
            sqlCmd3.CommandText = @"Select a.DocKey, 'RF' as DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='RF' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            sqlCmd3.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCmd4 = new SqlCommand();
            sqlCmd4.Connection = sqlConn;
            // The returned-cheque debtor credit closes the pair started by the previous query. It
            // uses the same RCHQDate window and the same -b.dtlkey match.
            sqlCmd4.CommandText = @"Select a.DocKey, 'RF' as DocType, b.RCHQDate as DocDate, a.DebtorCode as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='RF' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and a.DebtorCode=d.accno left outer join glmast e on a.DebtorCode=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            sqlCmd4.CommandTimeout = myCommandTimeOut;
            try
            {
                // All four commands need their own @FromDate parameter, because SqlCommand
                // parameter collections are not shared between commands.
                if (myFromDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd4.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd4.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd2.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd3.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd4.Parameters.AddWithValue("@ToDate", ToDateParameter);
                // The four adapters run one after another on the single open connection, so the
                // row order in MASTERTABLE follows the command order.
                sqlConn.Open();
                SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                da.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da2 = new SqlDataAdapter(sqlCmd2);
                da2.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da3 = new SqlDataAdapter(sqlCmd3);
                da3.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da4 = new SqlDataAdapter(sqlCmd4);
                da4.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException exc)
            {
                DataError.HandleSqlException(exc);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// Refund bank charges, matching the payment version: a debit to BankChargeAccount and a
        /// credit to BankAccount, with local amounts computed as BankCharge × ToHomeRate.
        /// </summary>
        protected override void QueryARRefundBankChargeTable()
        {
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;
            // Debits the charge account. BankRecon is fixed at '-', because no banktrans table is
            // joined for this side.
            sqlCmd.CommandText = @"Select a.DocKey, 'RF' as DocType, a.DocDate, c.BankChargeAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Debit, b.BankCharge*a.ToHomeRate as LocalDebit, b.BankCharge as NetTotal, b.BankCharge*a.ToHomeRate as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join glmast d on c.BankChargeAccount=d.AccNo where c.BankChargeAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd.CommandTimeout = myCommandTimeOut;

            SqlCommand sqlCmd2 = new SqlCommand();
            sqlCmd2.Connection = sqlConn;
            // Credits the bank account. Reconciliation status is 'N' or 'R' from any matching 'RF'
            // banktrans row on the positive detail key, without checking SpecialAccType.
            sqlCmd2.CommandText = @"Select a.DocKey, 'RF' as DocType, a.DocDate, c.BankAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Credit, b.BankCharge*a.ToHomeRate as LocalCredit, b.BankCharge as NetTotal, b.BankCharge*a.ToHomeRate as LocalNetTotal, BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, e.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join glmast d on c.BankAccount=d.AccNo left outer join banktrans e on e.sourcetype='RF' and b.dockey=e.sourcekey and b.dtlkey=e.dtlkey and c.BankAccount=e.accno where c.BankAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd2.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlCmd2.Parameters.AddWithValue("@ToDate", ToDateParameter);
                // Both adapters use the already-open connection and append to the same table.
                sqlConn.Open();
                SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                da.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter da2 = new SqlDataAdapter(sqlCmd2);
                da2.Fill(myResultDataSet, MASTERTABLE);

            }
            catch (SqlException exc)
            {
                DataError.HandleSqlException(exc);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
        /// <summary>
        /// Adds one bank credit row per deposit (DocType 'RS'). The bank account comes from the
        /// deposit's own payment method, with no detail table. The local amounts are computed as
        /// PaymentAmt × ToHomeRate. For example, 200 at rate 3.5 gives 700.
        /// </summary>
        protected override void QueryARDepositTable()
        {
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;
            // Deposits with zero PaymentAmt, or with a payment method that has no bank account,
            // are left out. BankRecon is fixed at '-', because no banktrans table is joined.
            sqlCmd.CommandText = @"Select a.DocKey, 'RS' as DocType, a.DocDate, b.BankAccount as AccNo, c.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, a.PaymentAmt as Credit, LocalCredit=a.PaymentAmt*a.ToHomeRate, a.PaymentAmt as NetTotal, LocalNetTotal=a.PaymentAmt*a.ToHomeRate, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from ardeposit a left outer join paymentmethod b on a.depositpaymentmethod=b.paymentmethod left outer join glmast c on b.BankAccount=c.AccNo where a.PaymentAmt!=0 and b.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd.CommandTimeout = myCommandTimeOut;
            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                sqlCmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                sqlConn.Open();
                SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                // This is the last fill in the class. Like the others, it only appends to
                // MASTERTABLE, so clearing the table between runs has to happen elsewhere.
                da.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException exc)
            {
                DataError.HandleSqlException(exc);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
    }
}
