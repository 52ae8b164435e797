/*
 * Loads contra, AP payment, AP refund and arcn tax postings into the audit trail listing from SQL
 * Server. Each override opens its own connection and runs one to four SELECT statements over the
 * same date range. Each appends its rows to the MASTERTABLE table of myResultDataSet, so all the
 * methods share that table and its columns. Every row carries one side of a double entry (Debit or
 * Credit, each with a local amount), plus a BankRecon flag and a Cancelled marker that is 'T' or
 * NULL. The range comes from the myFromDate and myToDate editors; when either is empty, the fiscal
 * data start date or DateTime.MaxValue is used instead. SQL errors go to
 * DataError.HandleSqlException, and the finally block closes the connection.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraPrinting;
using ICSharpCode.SharpZipLib.Zip;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public partial class AuditTrailListingSQL: AuditTrailListing
    {
        /// <summary>
        /// To populate Debit=T.Tax & BankRecon='-'
        /// </summary>
        protected override void QueryARCNTaxTable()
        {
            // The connection is created here but opened only after the parameters are bound,
            // inside the try, so the finally block closes it whether Open or Fill fails.
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;

            //I.Debit
            sqlCmd.CommandText = @"Select a.DocKey, 'RC' as DocType, a.DocDate, c.TaxAccNo as AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description, a.CurrencyCode, a.CurrencyRate, 
                                    b.Tax as Debit, b.LocalTax as LocalDebit, b.Tax as NetTotal, 
                                    b.LocalTax as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp, b.Seq from arcn a left outer join arcndtl b on a.dockey=b.dockey 
                                    left outer join taxtype c on b.taxtype=c.taxtype
                                    left outer join glmast d on c.TaxAccNo=d.AccNo  
                                    where b.Tax!=0 and b.taxtype is not null and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            // The query above yields one row per arcndtl line whose Tax is nonzero. A header with
            // no detail lines yields nothing, because b.Tax!=0 is not true for NULL, so the left
            // join to arcndtl acts like an inner join. The tax is debited to the tax type's
            // TaxAccNo, and b.Seq identifies the detail line each row comes from.
            sqlCmd.CommandTimeout = myCommandTimeOut;

            try
            {
                // A null EditValue means the from date was left empty. DateTime.Date drops the
                // time of day, so a from date of 15 March 14:30 binds as 15 March 00:00 and the >=
                // test includes that whole day.
                if (myFromDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    // Without a from date, the range starts at the fiscal year's
                    // ActualDataStartPeriod, read through FiscalYear.GetOrCreate for this database
                    // setting.
                    sqlCmd.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    // With no to date, the range has no upper end.
                    sqlCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // SqlDataAdapter.Fill leaves an already open connection open, and only opens and
                // closes one itself when it finds it closed. Opening here therefore makes the
                // explicit Close in finally the single place the connection ends.
                sqlConn.Open();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
                // Fill appends to MASTERTABLE rather than replacing it, so rows loaded by the
                // other Query methods stay. Any column this query does not select, such as Credit,
                // stays empty for the rows it adds.
                sqlAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex)
            {
                // Only SqlException is handled here; any other exception type reaches the caller
                // once the finally block has closed the connection.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // Close and Dispose run on every path, including when Open itself threw.
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// To populate Debit/Credit=NetTotal & BankRecon='-'
        /// </summary>
        protected override void QueryARAPContraTable()
        {
            // All four contra commands share this one connection and run one after another on it.
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);

            // This query credits the debtor account with NetTotal at ARLocalNetTotal. Description
            // is the creditor's company name, so the row names the other party of the contra.
            // ProjNo and DeptNo come from the header.
            string sqlDebit1 = @"Select a.DocKey, 'CT' as DocType, a.DocDate, a.DebtorCode as AccNo, c.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, b.CompanyName as Description, a.CurrencyCode, a.CurrencyRate, 
                                    a.NetTotal as Credit, a.ARLocalNetTotal as LocalCredit, a.NetTotal, 
                                    a.ARLocalNetTotal as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp from arapcontra a left outer join creditor b on a.CreditorCode=b.AccNo 
                                    left outer join glmast c on a.DebtorCode=c.AccNo where a.NetTotal!=0 and a.DebtorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate";

            // This mirrors the debtor query: it debits the creditor account with NetTotal at
            // APLocalNetTotal, described by the debtor's company name.
            string sqlDebit2 = @"Select a.DocKey, 'CT' as DocType, a.DocDate, a.CreditorCode as AccNo, c.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, b.CompanyName as Description, a.CurrencyCode, a.CurrencyRate, 
                                    a.NetTotal as Debit, a.APLocalNetTotal as LocalDebit, a.NetTotal, 
                                    a.APLocalNetTotal as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp from arapcontra a left outer join debtor b on a.DebtorCode=b.AccNo 
                                    left outer join glmast c on a.CreditorCode=c.AccNo where a.NetTotal!=0 and a.CreditorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate";

            // The two TempAccNo queries balance the two above; this one debits TempAccNo at the AR
            // local amount, matching the debtor credit. For example, a contra with NetTotal 100
            // and DebtorCode, CreditorCode and TempAccNo all set yields four rows: debtor credit
            // 100, creditor debit 100, TempAccNo debit 100 and TempAccNo credit 100.
            string sqlDebit3 = @"Select a.DocKey, 'CT' as DocType, a.DocDate, a.TempAccNo as AccNo, c.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, b.CompanyName as Description, a.CurrencyCode, a.CurrencyRate, 
                                    a.NetTotal as Debit, a.ARLocalNetTotal as LocalDebit, a.NetTotal, 
                                    a.ARLocalNetTotal as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp from arapcontra a left outer join debtor b on a.DebtorCode=b.AccNo 
                                    left outer join glmast c on a.TempAccNo=c.AccNo where a.NetTotal!=0 and a.TempAccNo IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate";

            // This query credits TempAccNo at the AP local amount, pairing with the creditor
            // debit. When ARLocalNetTotal and APLocalNetTotal differ, each pair still balances on
            // its own in local currency.
            string sqlDebit4 = @"Select a.DocKey, 'CT' as DocType, a.DocDate, a.TempAccNo as AccNo, c.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, b.CompanyName as Description, a.CurrencyCode, a.CurrencyRate, 
                                    a.NetTotal as Credit, a.APLocalNetTotal as LocalCredit, a.NetTotal, 
                                    a.APLocalNetTotal as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp from arapcontra a left outer join creditor b on a.CreditorCode=b.AccNo 
                                    left outer join glmast c on a.TempAccNo=c.AccNo where a.NetTotal!=0 and a.TempAccNo IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate";

            try
            {
                // Each statement needs its own SqlCommand, because each command holds its own
                // parameter collection; the AddWithValue calls below create a fresh parameter for
                // every command.
                SqlCommand sqlCmd1 = new SqlCommand(sqlDebit1, sqlConn);
                sqlCmd1.CommandTimeout = myCommandTimeOut;
                SqlCommand sqlCmd2 = new SqlCommand(sqlDebit2, sqlConn);
                sqlCmd2.CommandTimeout = myCommandTimeOut;
                SqlCommand sqlCmd3 = new SqlCommand(sqlDebit3, sqlConn);
                sqlCmd3.CommandTimeout = myCommandTimeOut;
                SqlCommand sqlCmd4 = new SqlCommand(sqlDebit4, sqlConn);
                sqlCmd4.CommandTimeout = myCommandTimeOut;

                // All four commands get the same from and to dates, so the four result sets cover
                // one range.
                if (myFromDate.EditValue != null)
                {
                    sqlCmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd4.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCmd1.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd4.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null)
                {
                    sqlCmd1.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    sqlCmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    sqlCmd3.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    sqlCmd4.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    sqlCmd1.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    sqlCmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    sqlCmd3.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    sqlCmd4.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // The connection opens only after all commands are built and bound; the four Fill
                // calls then reuse it in turn.
                sqlConn.Open();
                SqlDataAdapter sqlAdapter1 = new SqlDataAdapter(sqlCmd1);
                // Rows are appended in this order: debtor credits, creditor debits, TempAccNo
                // debits, then TempAccNo credits.
                sqlAdapter1.Fill(myResultDataSet, MASTERTABLE);
                SqlDataAdapter sqlAdapter2 = new SqlDataAdapter(sqlCmd2);
                sqlAdapter2.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter sqlAdapter3 = new SqlDataAdapter(sqlCmd3);
                sqlAdapter3.Fill(myResultDataSet, MASTERTABLE);
                SqlDataAdapter sqlAdapter4 = new SqlDataAdapter(sqlCmd4);
                sqlAdapter4.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex)
            {
                // A failure in any Fill skips the remaining ones; rows appended by the earlier
                // Fill calls stay in MASTERTABLE.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// To populate Debit=Credit of Paymentmethod(except for Bankcharge) & BankRecon='-'
        /// </summary>
        protected override void QueryAPPaymentTable()
        {
            // This uses the same connection pattern as the other Query methods: created here,
            // opened inside the try, closed in finally.
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;

            //I.Debit
            sqlCmd.CommandText = @"Select a.DocKey, 'PP' as DocType, a.DocDate, a.CreditorCode as AccNo, b.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, 
                                    Debit=a.PaymentAmt/a.ToCreditorRate, a.LocalPaymentAmt as LocalDebit, NetTotal=a.PaymentAmt/a.ToCreditorRate, 
                                    a.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp from appayment a left outer join glmast b on a.CreditorCode=b.AccNo where a.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";

            // The query above posts one debit per payment header to the creditor account. Debit
            // and NetTotal divide PaymentAmt by ToCreditorRate, so 500 at a rate of 2 gives 250.
            // LocalDebit takes LocalPaymentAmt as stored, and CurrencyRate is the header's
            // ToHomeRate.
            sqlCmd.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                sqlConn.Open();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
                sqlAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// To populate Credit=Debit=Amount & Bankrecon='-' OR 'R' OR 'N'(non-reconciled Bank OR special Bank type only, Cheque)
        /// </summary>
        protected override void QueryAPPaymentDetailTable()
        {
            // One connection serves four commands: the bank credit for each payment line, then
            // three queries for returned cheques.
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);

            //II.Credit (excluding bankcharge)
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;
            // This query posts one credit per detail line to its payment method's bank account.
            // BankRecon reads the banktrans row with source type 'PP' and the same document,
            // detail key and bank account. For an account whose SpecialAccType is 'SBK', a matched
            // row with no BankStatementDate gives 'N' and one with a statement date gives 'R'. Any
            // other account, or no matched row, gives '-'.
            sqlCmd.CommandText = @"Select a.DocKey, 'PP' as DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, 
                                    a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, 
                                    b.LocalPaymentAmt as LocalCredit, b.PaymentAmt as NetTotal, 
                                    b.LocalPaymentAmt as LocalNetTotal, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp, b.Seq from appayment a left outer join appaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod
                                    left outer join banktrans d on d.sourcetype='PP' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno
                                    left outer join glmast e on c.BankAccount=e.AccNo 
                                    where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd.CommandTimeout = myCommandTimeOut;

            //III.Debit(Returned cheque, at document date)
            SqlCommand sqlCmd1 = new SqlCommand();
            sqlCmd1.Connection = sqlConn;
            // Lines with IsRCHQ='T' also debit the creditor, dated by and filtered on the
            // payment's own DocDate. BankRecon is fixed at '-' for these creditor rows.
            sqlCmd1.CommandText = @"Select a.DocKey, 'PP' as DocType, a.DocDate, a.CreditorCode as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, 
                                    a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, 
                                    b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, 
                                    b.LocalPaymentAmt as LocalNetTotal, 
                                    '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp, b.Seq from appayment a left outer join appaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod
                                    left outer join banktrans d on d.sourcetype='PP' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and a.CreditorCode=d.accno
                                    left outer join glmast e on a.CreditorCode=e.AccNo 
                                    where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd1.CommandTimeout = myCommandTimeOut;

            //III.Debit(Cheque Return only)
            SqlCommand sqlCmd2 = new SqlCommand();
            sqlCmd2.Connection = sqlConn;
            // This query reverses the bank side on the return date. DocDate is taken from RCHQDate
            // and the range filter applies to RCHQDate, so a cheque returned inside the range is
            // listed even when the payment's DocDate lies outside it. The return's bank
            // transaction is matched under the negated detail key, so detail key 7 matches a
            // banktrans row with dtlkey -7.
            sqlCmd2.CommandText = @"Select a.DocKey, 'PP' as DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, 
                                    a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, 
                                    b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, 
                                    b.LocalPaymentAmt as LocalNetTotal, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp, b.Seq from appayment a left outer join appaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod
                                    left outer join banktrans d on d.sourcetype='PP' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno
                                    left outer join glmast e on c.BankAccount=e.AccNo 
                                    where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            sqlCmd2.CommandTimeout = myCommandTimeOut;

            //III.Credit(Cheque Return only)
            SqlCommand sqlCmd3 = new SqlCommand();
            sqlCmd3.Connection = sqlConn;
            // This credits the creditor on RCHQDate, balancing the bank debit above. For example,
            // a 300 cheque paid on the 1st and returned on the 10th, both in range, produces a
            // bank credit and creditor debit of 300 on the 1st. It also produces a bank debit and
            // creditor credit of 300 on the 10th.
            sqlCmd3.CommandText = @"Select a.DocKey, 'PP' as DocType, b.RCHQDate as DocDate, a.CreditorCode as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, 
                                    a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, 
                                    b.LocalPaymentAmt as LocalCredit, b.PaymentAmt as NetTotal, 
                                    b.LocalPaymentAmt as LocalNetTotal,
                                    '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp, b.Seq from appayment a left outer join appaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod
                                    left outer join banktrans d on d.sourcetype='PP' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and a.CreditorCode=d.accno
                                    left outer join glmast e on a.CreditorCode=e.AccNo 
                                    where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            sqlCmd3.CommandTimeout = myCommandTimeOut;

            try
            {
                // All four commands get identical dates, but the first two compare them with
                // DocDate and the last two with RCHQDate.
                if (myFromDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd1.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd2.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd3.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    sqlCmd1.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    sqlCmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    sqlCmd3.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    sqlCmd1.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    sqlCmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    sqlCmd3.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // Rows are appended in this order: bank credits, creditor debits at the document
                // date, return bank debits, then return creditor credits.
                sqlConn.Open();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
                sqlAdapter.Fill(myResultDataSet, MASTERTABLE);
                SqlDataAdapter sqlAdapter1 = new SqlDataAdapter(sqlCmd1);
                sqlAdapter1.Fill(myResultDataSet, MASTERTABLE);
                SqlDataAdapter sqlAdapter2 = new SqlDataAdapter(sqlCmd2);
                sqlAdapter2.Fill(myResultDataSet, MASTERTABLE);
                SqlDataAdapter sqlAdapter3 = new SqlDataAdapter(sqlCmd3);
                sqlAdapter3.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// To populate Debit/Credit=Amount of Bankcharge in Paymentmethod & Bankrecon='-' OR 'R' OR 'N'
        /// </summary>
        protected override void QueryAPPaymentBankChargeTable()
        {
            // Two queries run here: the charge is debited to the payment method's
            // BankChargeAccount and credited to its BankAccount.
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);

            //V.Debit(Bank Charge only)
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;
            // ProjNo and DeptNo come from the line's BankChargeProjNo and BankChargeDeptNo, not
            // the header. The local amount is computed as BankCharge*ToHomeRate, so a charge of 5
            // at rate 4.2 gives 21. Lines with a zero charge or no charge account produce no row.
            sqlCmd.CommandText = @"Select a.DocKey, 'PP' as DocType, a.DocDate, c.BankChargeAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, 
                                    a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Debit, 
                                    b.BankCharge*a.ToHomeRate as LocalDebit, b.BankCharge as NetTotal, 
                                    b.BankCharge*a.ToHomeRate as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp from appayment a left outer join appaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod 
                                    left outer join glmast d on c.BankChargeAccount=d.AccNo 
                                    where c.BankChargeAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd.CommandTimeout = myCommandTimeOut;

            //VI.Credit(Bank Charge only)
            SqlCommand sqlCmd1 = new SqlCommand();
            sqlCmd1.Connection = sqlConn;
            // The credit side uses the same amount and local formula, so each charge balances.
            // Unlike the payment line query, BankRecon here is set from any matched banktrans row
            // whatever the SpecialAccType. The match uses the same document, detail key and bank
            // account as the line's main bank credit, and AccDesc is the bank account's
            // description.
            sqlCmd1.CommandText = @"Select a.DocKey, 'PP' as DocType, a.DocDate, c.BankAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, 
                                    a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Credit, 
                                    b.BankCharge*a.ToHomeRate as LocalCredit, b.BankCharge as NetTotal, 
                                    b.BankCharge*a.ToHomeRate as LocalNetTotal, BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, e.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp from appayment a left outer join appaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod 
                                    left outer join glmast d on c.BankAccount=d.AccNo 
                                    left outer join banktrans e on e.sourcetype='PP' and b.dockey=e.sourcekey and b.dtlkey=e.dtlkey and c.BankAccount=e.accno
                                    where c.BankAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            sqlCmd1.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    sqlCmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    sqlCmd1.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                    sqlCmd1.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    sqlCmd1.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // Debit rows for bank charges are appended before the matching credit rows.
                sqlConn.Open();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
                sqlAdapter.Fill(myResultDataSet, MASTERTABLE);
                SqlDataAdapter sqlAdapter1 = new SqlDataAdapter(sqlCmd1);
                sqlAdapter1.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// To populate Credit=Amount & BankRecon='-'
        /// </summary>
        protected override void QueryAPRefundTable()
        {
            // This uses the same connection pattern as the other Query methods: created here,
            // opened inside the try, closed in finally.
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;

            //I.Credit(Creditor Credit)
            sqlCmd.CommandText = @"Select a.DocKey, 'PF' as DocType, a.DocDate, a.CreditorCode as AccNo, b.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, 
                                    Credit=a.PaymentAmt/a.ToCreditorRate, a.LocalPaymentAmt  as LocalCredit, NetTotal=a.PaymentAmt/a.ToCreditorRate, 
                                    a.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END,
                                    a.CreatedTimeStamp from aprefund a left outer join glmast b on a.CreditorCode=b.AccNo where a.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            // The query above posts one credit per refund header to the creditor account, with
            // DocType 'PF'. Credit divides PaymentAmt by ToCreditorRate, so 240 at 1.2 gives 200,
            // while LocalCredit is LocalPaymentAmt as stored.
            sqlCmd.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@FromDate",
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null)
                {
                    sqlCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    sqlCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                sqlConn.Open();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
                // These refund rows join the same MASTERTABLE as the payment and contra rows,
                // appended after whatever the earlier Query methods loaded.
                sqlAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
    }
}
