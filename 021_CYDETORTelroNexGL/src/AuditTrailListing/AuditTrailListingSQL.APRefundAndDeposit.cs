/*
 * Builds the audit-trail ledger rows for AP refunds (DocType 'PF') and AP deposits ('PS') by
 * running parameterised SQL Server queries and appending every result into the MASTERTABLE table
 * of myResultDataSet. Each method opens its own connection, creates one, two or four commands that
 * share it, binds the same @FromDate and @ToDate to each, then fills them one after another into
 * the shared table. Debit and credit sides of one posting come from separate queries, so each
 * query yields either Debit/LocalDebit or Credit/LocalCredit and leaves the other pair empty.
 * Returned-cheque queries date their rows by RCHQDate instead of DocDate.
 */
namespace CYDETOR.TelroNex.GL.AuditTrailListing {
    using System;

    public partial class AuditTrailListingSQL : AuditTrailListing {
        /// <summary>
        /// Refund payment lines come from four queries: the bank-account debit for every nonzero
        /// payment line, and for lines flagged IsRCHQ='T' a creditor credit, then on return a bank
        /// credit and a creditor debit.
        /// </summary>
        protected override void QueryAPRefundDetailTable() {
            /*Query AP refund Payment Method detail*/
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            //AP Refund Payment Method
            cmd.CommandText = "Select a.DocKey, 'PF' as DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PF' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            // The same myCommandTimeOut value is applied to each command built here.
            cmd.CommandTimeout = myCommandTimeOut;

            System.Data.SqlClient.SqlCommand cmd2 = new System.Data.SqlClient.SqlCommand();
            cmd2.Connection = conn;
            //AP Refund RCHQ (Credit Entry)
            cmd2.CommandText = "Select a.DocKey, 'PF' as DocType, a.DocDate, a.CreditorCode as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PF' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and a.CreditorCode=d.accno left outer join glmast e on a.CreditorCode=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd2.CommandTimeout = myCommandTimeOut;

            System.Data.SqlClient.SqlCommand cmd3 = new System.Data.SqlClient.SqlCommand();
            cmd3.Connection = conn;
            //AP Refund RCHQ when it is returned
            cmd3.CommandText = "Select a.DocKey, 'PF' as DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, b.LocalPaymentAmt as LocalCredit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PF' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            cmd3.CommandTimeout = myCommandTimeOut;

            System.Data.SqlClient.SqlCommand cmd4 = new System.Data.SqlClient.SqlCommand();
            cmd4.Connection = conn;
            //AP Refund RCHQ when it is returned (Debit Entry)
            cmd4.CommandText = "Select a.DocKey, 'PF' as DocType, b.RCHQDate as DocDate, a.CreditorCode as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, b.LocalPaymentAmt as LocalDebit, b.PaymentAmt as NetTotal, b.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PF' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and a.CreditorCode=d.accno left outer join glmast e on a.CreditorCode=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and a.CreditorCode IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            cmd4.CommandTimeout = myCommandTimeOut;

            try {
                // A null EditValue means no From date was chosen; the range then starts at the
                // fiscal year's ActualDataStartPeriod. DateTime.Date drops any time part, so a
                // From of 15 Mar 14:30 becomes 15 Mar 00:00 and includes the whole day.
                if (myFromDate.EditValue != null) {
                    // Each command gets its own parameter objects, because one SqlParameter cannot
                    // belong to two commands' parameter collections at once.
                    cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                } else {
                    // Each call asks FiscalYear.GetOrCreate for the start date again; every
                    // command receives the same date value.
                    cmd.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }
                // With no To date, @ToDate is the latest date, so the range has no upper end.
                cmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                cmd2.Parameters.AddWithValue("@ToDate", ToDateParameter);
                cmd3.Parameters.AddWithValue("@ToDate", ToDateParameter);
                cmd4.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // Opening the connection before the fills means each SqlDataAdapter finds it
                // already open and leaves it open, so all four queries run on one connection
                // instead of reopening per Fill.
                conn.Open();

                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
                // Fill appends rows to MASTERTABLE and, under the adapter's default schema
                // handling, adds any column the table lacks. A debit query therefore adds Debit
                // and LocalDebit, and rows from credit queries leave those columns empty.
                myAdapter.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter myAdapter2 = new System.Data.SqlClient.SqlDataAdapter(cmd2);
                myAdapter2.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter myAdapter3 = new System.Data.SqlClient.SqlDataAdapter(cmd3);
                myAdapter3.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter myAdapter4 = new System.Data.SqlClient.SqlDataAdapter(cmd4);
                // Rows are appended in query order: debits to bank, creditor credits, bank
                // returns, creditor return debits.
                myAdapter4.Fill(myResultDataSet, MASTERTABLE);

            } catch (System.Data.SqlClient.SqlException e) {
                // Only SqlException is caught here, and rows already filled by earlier adapters
                // stay in MASTERTABLE. Other exceptions propagate after the finally block runs.
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                // Runs on every path, including when Open was never reached; closing an unopened
                // SqlConnection does nothing.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Bank charges on refund payment lines produce a debit to the payment method's
        /// BankChargeAccount and an equal credit to its BankAccount; both rows take their project
        /// and department from the line's BankCharge fields, not the header's.
        /// </summary>
        protected override void QueryAPRefundBankChargeTable() {
            /*Query AP refund Payment Method bank charge*/
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            //AP Refund Payment Method Bank Charge
            cmd.CommandText = "Select a.DocKey, 'PF' as DocType, a.DocDate, c.BankChargeAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Debit, b.BankCharge*a.ToHomeRate as LocalDebit, b.BankCharge as NetTotal, b.BankCharge*a.ToHomeRate as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join glmast d on c.BankChargeAccount=d.AccNo where c.BankChargeAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd.CommandTimeout = myCommandTimeOut;

            System.Data.SqlClient.SqlCommand cmd2 = new System.Data.SqlClient.SqlCommand();
            cmd2.Connection = conn;
            //AP Refund Payment Method Bank Charge (Credit Entry)
            cmd2.CommandText = "Select a.DocKey, 'PF' as DocType, a.DocDate, c.BankAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Credit, b.BankCharge*a.ToHomeRate as LocalCredit, b.BankCharge as NetTotal, b.BankCharge*a.ToHomeRate as LocalNetTotal, BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, e.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join glmast d on c.BankAccount=d.AccNo left outer join banktrans e on e.sourcetype='PF' and b.dockey=e.sourcekey and b.dtlkey=e.dtlkey and c.BankAccount=e.accno where c.BankAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd2.CommandTimeout = myCommandTimeOut;

            try {
                if (myFromDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                } else {
                    cmd.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }
                // @ToDate is bound after the From branch so both commands share one range
                // regardless of which From source was used.
                cmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                cmd2.Parameters.AddWithValue("@ToDate", ToDateParameter);

                conn.Open();

                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(cmd) ;
                myAdapter.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter myAdapter2 = new System.Data.SqlClient.SqlDataAdapter(cmd2);
                myAdapter2.Fill(myResultDataSet, MASTERTABLE);
                
            } catch (System.Data.SqlClient.SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        //AP Deposit (Deposit Payment Method)
        protected override void QueryAPDepositTable() {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            // Local amounts are computed as PaymentAmt times ToHomeRate; PaymentAmt 500 at rate
            // 3.5 gives LocalDebit 1750. Headers with a zero amount or whose deposit payment
            // method has no BankAccount are excluded.
            cmd.CommandText = "Select a.DocKey, 'PS' as DocType, a.DocDate, b.BankAccount as AccNo, c.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, a.PaymentAmt as Debit, LocalDebit=a.PaymentAmt*a.ToHomeRate, a.PaymentAmt as NetTotal, LocalNetTotal=a.PaymentAmt*a.ToHomeRate, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from apdeposit a left outer join paymentmethod b on a.depositpaymentmethod=b.paymentmethod left outer join glmast c on b.BankAccount=c.AccNo where a.PaymentAmt!=0 and b.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd.CommandTimeout = myCommandTimeOut;

			try {
				if (myFromDate.EditValue != null) {
					cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
				} else {
					cmd.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
				}
				cmd.Parameters.AddWithValue("@ToDate", ToDateParameter);

                conn.Open();

                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(cmd);

                // Adds these rows after whatever the dataset's MASTERTABLE already holds; nothing
                // is cleared beforehand.
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            } catch (System.Data.SqlClient.SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        //AP Deposit - Payment Method detail
        protected override void QueryAPDepositDetailTable() {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            // Credits the bank account of each detail line's own payment method. The local amount
            // is derived from the header rate, for example 200 at 4.0 gives LocalCredit 800, and
            // BankRecon follows the same SBK rule as the refund detail rows.
            cmd.CommandText = "Select a.DocKey, 'PS' as DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, LocalCredit=b.PaymentAmt*a.ToHomeRate, b.PaymentAmt as NetTotal, LocalNetTotal=b.PaymentAmt*a.ToHomeRate, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PS' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd.CommandTimeout = myCommandTimeOut;

            System.Data.SqlClient.SqlCommand cmd2 = new System.Data.SqlClient.SqlCommand();
            cmd2.Connection = conn;
            //AP Deposit RCHQ (Debit Entry)
            cmd2.CommandText = "Select a.DocKey, 'PS' as DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, LocalDebit=b.PaymentAmt*a.ToHomeRate, b.PaymentAmt as NetTotal, LocalNetTotal=b.PaymentAmt*a.ToHomeRate, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey left outer join paymentmethod c on a.depositpaymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PS' and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd2.CommandTimeout = myCommandTimeOut;

            System.Data.SqlClient.SqlCommand cmd3 = new System.Data.SqlClient.SqlCommand();
            cmd3.Connection = conn;
            //AP Deposit RCHQ when it is returned
            cmd3.CommandText = "Select a.DocKey, 'PS' as DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Debit, LocalDebit=b.PaymentAmt*a.ToHomeRate, b.PaymentAmt as NetTotal, LocalNetTotal=b.PaymentAmt*a.ToHomeRate, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PS' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            cmd3.CommandTimeout = myCommandTimeOut;

            System.Data.SqlClient.SqlCommand cmd4 = new System.Data.SqlClient.SqlCommand();
            cmd4.Connection = conn;
            //AP Deposit RCHQ when it is returned (Credit Entry)
            cmd4.CommandText = "Select a.DocKey, 'PS' as DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.PaymentAmt as Credit, LocalCredit=b.PaymentAmt*a.ToHomeRate, b.PaymentAmt as NetTotal, LocalNetTotal=b.PaymentAmt*a.ToHomeRate, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey left outer join paymentmethod c on a.depositpaymentmethod=c.paymentmethod left outer join banktrans d on d.sourcetype='PS' and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            cmd4.CommandTimeout = myCommandTimeOut;

            try {
                if (myFromDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                } else {
                    cmd.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd3.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd4.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }
                cmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                cmd2.Parameters.AddWithValue("@ToDate", ToDateParameter);
                cmd3.Parameters.AddWithValue("@ToDate", ToDateParameter);
                cmd4.Parameters.AddWithValue("@ToDate", ToDateParameter);

                conn.Open();

                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
                // The four fills append in the order credit, RCHQ debit, return debit, return
                // credit, all into MASTERTABLE.
                myAdapter.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter myAdapter2 = new System.Data.SqlClient.SqlDataAdapter(cmd2);
                myAdapter2.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter myAdapter3 = new System.Data.SqlClient.SqlDataAdapter(cmd3);
                myAdapter3.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter myAdapter4 = new System.Data.SqlClient.SqlDataAdapter(cmd4);
                myAdapter4.Fill(myResultDataSet, MASTERTABLE);
                
            } catch (System.Data.SqlClient.SqlException e) {
                // As in the other methods, rows from fills that finished before the SqlException
                // remain in the dataset.
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// The charge-account debit and the bank credit in cmd2 cover the same deposits.
        /// </summary>
        protected override void QueryAPDepositBankChargeTable() {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            //AP Deposit Bank Charge
            cmd.CommandText = "Select a.DocKey, 'PS' as DocType, a.DocDate, c.BankChargeAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Debit, LocalDebit=b.BankCharge*a.ToHomeRate, b.BankCharge as NetTotal, LocalNetTotal=b.BankCharge*a.ToHomeRate, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join glmast d on c.BankChargeAccount=d.AccNo where c.BankChargeAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd.CommandTimeout = myCommandTimeOut;

            System.Data.SqlClient.SqlCommand cmd2 = new System.Data.SqlClient.SqlCommand();
            cmd2.Connection = conn;
            //AP Deposit Bank Charge (Credit Entry)
            cmd2.CommandText = "Select a.DocKey, 'PS' as DocType, a.DocDate, c.BankAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, b.BankCharge as Credit, LocalCredit=b.BankCharge*a.ToHomeRate, b.BankCharge as NetTotal, LocalNetTotal=b.BankCharge*a.ToHomeRate, BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, e.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from apdeposit a left outer join apdepositdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join glmast d on c.BankAccount=d.AccNo left outer join banktrans e on e.sourcetype='PS' and b.dockey=e.sourcekey and b.dtlkey=e.dtlkey and c.BankAccount=e.accno where c.BankAccount IS NOT NULL and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd2.CommandTimeout = myCommandTimeOut;

            try {
                // Both commands must receive the same From date so the debit and credit rows cover
                // the same set of documents.
                if (myFromDate.EditValue != null) {
                    cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                } else {
                    cmd.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    cmd2.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }
                cmd.Parameters.AddWithValue("@ToDate", ToDateParameter);
                cmd2.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // One open connection serves both fills; the finally block below releases it even
                // when a fill throws.
                conn.Open();

                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
                myAdapter.Fill(myResultDataSet, MASTERTABLE);

                System.Data.SqlClient.SqlDataAdapter myAdapter2 = new System.Data.SqlClient.SqlDataAdapter(cmd2);
                myAdapter2.Fill(myResultDataSet, MASTERTABLE);
                
            } catch (System.Data.SqlClient.SqlException e) {
                // The exception is handed to DataError.HandleSqlException and not rethrown here,
                // so the caller continues with whatever rows were filled.
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }   
    }
}
