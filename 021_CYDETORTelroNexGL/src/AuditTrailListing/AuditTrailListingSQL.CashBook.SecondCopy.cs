/*
 * Loads cash book, bank charge and customer payment rows into the shared result data set for an
 * audit trail listing, reading them from SQL Server between a from date and a to date. Each query
 * method builds one or two SELECT commands on a single connection and binds @FromDate and @ToDate
 * from the two date editors. When a date is left empty, the range falls back to the fiscal year's
 * actual data start or to DateTime.MaxValue. Results are appended to MASTERTABLE, so the debit and
 * credit rows of an entry end up in one table. The payment query also loads returned cheques into
 * RCHQTABLE; when any are found, QueryRCHQCashBook reads their detail lines into
 * RCHQKnockOffTABLE, so it depends on that table being filled first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public partial class AuditTrailListingSQL : AuditTrailListing
    {
        /// <summary>
        /// Internal, so instances are only created within this assembly; no setup beyond the base
        /// constructor.
        /// </summary>
        internal AuditTrailListingSQL()
            : base()
        {
        }

        /// <summary>
        /// Loads the bank-side rows of cash book documents from their payment lines. An 'OR'
        /// document's payment goes to Debit and a 'PV' one to Credit, with local amounts from
        /// PaymentAmt times CurrencyRate, e.g. 50 at rate 4 gives 200. Only documents with no
        /// SourceType, a bank account on the payment method and a non-zero amount are taken.
        /// </summary>
        protected override void QueryCashBookPaymentTable()
        {
            // One connection serves both commands; it is opened once below and closed in finally.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd1 = new SqlCommand();
            cmd1.Connection = conn;

            // BankRecon is 'N' when the account has SpecialAccType 'SBK' and a matching bank
            // transaction has no statement date, 'R' when it has one, and '-' otherwise, including
            // when no bank transaction matches. Cancelled is 'T' or NULL.
            cmd1.CommandText = "Select a.DocKey, a.DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, Debit=CASE WHEN a.DocType='OR' THEN b.PaymentAmt ELSE NULL END, Credit=CASE WHEN a.DocType='PV' THEN b.PaymentAmt ELSE NULL END, LocalDebit=CASE WHEN a.DocType='OR' THEN b.PaymentAmt*a.CurrencyRate ELSE NULL END, LocalCredit=CASE WHEN DocType='PV' THEN b.PaymentAmt*a.CurrencyRate ELSE NULL END, b.PaymentAmt as NetTotal, LocalNetTotal=b.PaymentAmt*a.CurrencyRate, NULL as Tax, NULL as TaxRate, NULL as LocalTax, '' as TaxType, BankRecon=CASE WHEN d.BankStatementDate IS NULL AND e.SpecialAccType='SBK' AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN Cancelled='T' THEN Cancelled END, CreatedTimeStamp, b.Seq from cb a left outer join cbpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.SourceType IS NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";          
            // Every command in this class takes its timeout from the shared myCommandTimeOut.
            cmd1.CommandTimeout = myCommandTimeOut;

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = conn;

            // Returned cheques are the same payment lines flagged IsRCHQ='T', dated and filtered
            // by RCHQDate rather than DocDate, with Debit and Credit swapped so they reverse the
            // original posting. The bank transaction is matched on the negated detail key, so the
            // reversal's reconciliation status is read separately from that of the original
            // payment.
            cmd2.CommandText = "Select a.DocKey, a.DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.CurrencyRate, Debit=CASE WHEN a.DocType='PV' THEN b.PaymentAmt ELSE NULL END, Credit=CASE WHEN a.DocType='OR' THEN b.PaymentAmt ELSE NULL END, LocalDebit=CASE WHEN a.DocType='PV' THEN b.PaymentAmt*a.CurrencyRate ELSE NULL END, LocalCredit=CASE WHEN DocType='OR' THEN b.PaymentAmt*a.CurrencyRate ELSE NULL END, b.PaymentAmt as NetTotal, LocalNetTotal=b.PaymentAmt*a.CurrencyRate, NULL as Tax, NULL as TaxRate, NULL as LocalTax, '' as TaxType, BankRecon=CASE WHEN d.BankStatementDate IS NULL AND e.SpecialAccType='SBK' AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN Cancelled='T' THEN Cancelled END, CreatedTimeStamp, b.Seq from cb a left outer join cbpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.SourceType IS NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            cmd2.CommandTimeout = myCommandTimeOut;

            try
            {
                // A null EditValue means no from date was chosen, so the range starts at the
                // fiscal year's ActualDataStartPeriod; .Date drops any time part.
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
                    // With no to date, DateTime.MaxValue.Date leaves the upper bound effectively
                    // open.
                    cmd1.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                    cmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                // Opening explicitly keeps the connection open across both Fill calls, because an
                // adapter leaves an already open connection open instead of opening and closing it
                // per call.
                conn.Open();

                SqlDataAdapter sda = new SqlDataAdapter(cmd1);
                // Fill creates the named table when it is absent and appends rows when it exists,
                // so MASTERTABLE accumulates rows from every query method.
                sda.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter sda1 = new SqlDataAdapter(cmd2);
                sda1.Fill(myResultDataSet, RCHQTABLE);
            }
            catch (SqlException sex)
            {
                // Only SqlException is caught here; any other exception propagates after the
                // finally block has closed the connection.
                DataError.HandleSqlException(sex);
            }
            finally
            {
                conn.Close();
                // Close and Dispose run in finally, so the connection is released whether or not a
                // Fill fails.
                conn.Dispose();

            }

            // The knock-off query runs only when returned cheques were found, since
            // QueryRCHQCashBook expects at least one DocKey to build its list.
            if (myResultDataSet.Tables[RCHQTABLE].Rows.Count > 0)
            {
                QueryRCHQCashBook();
            }
        }

        /// <summary>
        /// Reads the detail lines of documents that have returned cheques into RCHQKnockOffTABLE,
        /// taking the DocKeys from RCHQTABLE, so it must run after QueryCashBookPaymentTable has
        /// filled that table.
        /// </summary>
        protected void QueryRCHQCashBook()
        {
            DataTable dt = myResultDataSet.Tables[RCHQTABLE];

            string DocKeys = "";

            string PrevDocKey = "";

            // Rows are sorted by DocKey so repeated keys are adjacent, and comparing with the
            // previous key is enough to skip duplicates. For keys 9, 5, 9 the sorted order 5, 9, 9
            // yields "5,9,".
            foreach (DataRow dr in dt.Select("", "DocKey"))
            {
                if (dr["DocKey"].ToString() != PrevDocKey)
                {
                    DocKeys = DocKeys + dr["DocKey"].ToString() + ",";
                }
                PrevDocKey = dr["DocKey"].ToString();
            }

            // Removes the trailing comma, turning "5,9," into "5,9". This needs at least one key,
            // which the caller's row count check provides.
            DocKeys = DocKeys.Substring(0, DocKeys.Length - 1);

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd1 = new SqlCommand();
            cmd1.Connection = conn;

            // The key list is passed as one comma-separated string, and the database function List
            // supplies the IN set. Lines with a non-zero RCHQAmount are posted opposite to
            // QueryCashBookDetailTable: Debit for 'OR' and Credit for 'PV'. Tax-exclusive lines
            // (Inclusive='F') use Amount+Tax, e.g. 100 plus 6 gives 106; other lines use Amount.
            // There is no date filter, because the document keys alone select the rows, and
            // DocDate is the document's own date.
            cmd1.CommandText = "Select a.DocKey, a.DocType, a.DocDate, b.AccNo, e.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.CurrencyRate, Debit=CASE WHEN a.DocType='OR' And c.Inclusive='F' THEN b.Amount+b.Tax WHEN a.DocType='OR' THEN b.Amount ELSE NULL END, Credit=CASE WHEN a.DocType='PV' And c.Inclusive='F' THEN b.Amount+b.Tax WHEN a.DocType='PV' THEN b.Amount ELSE NULL END, LocalDebit=CASE WHEN a.DocType='OR' And c.Inclusive='F' THEN b.LocalAmount+b.LocalTax WHEN a.DocType='OR' THEN b.LocalAmount ELSE NULL END, LocalCredit=CASE WHEN a.DocType='PV' And c.Inclusive='F' THEN b.LocalAmount+b.LocalTax WHEN a.DocType='PV' THEN b.LocalAmount ELSE NULL END, NetTotal=CASE WHEN c.Inclusive='F' THEN b.Amount+b.Tax ELSE b.Amount END, LocalNetTotal=CASE WHEN c.Inclusive='F' THEN b.LocalAmount+b.LocalTax ELSE b.LocalAmount END, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from cb a left outer join cbdtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and b.AccNo=d.accno left outer join glmast e on b.AccNo=e.AccNo where b.RCHQAmount!=0 and b.Amount!=0 and b.AccNo IS NOT NULL and a.SourceType IS NULL and a.Dockey IN (Select * from List(@Dockey))";
            cmd1.CommandTimeout = myCommandTimeOut;
                        
            try
            {
                if (DocKeys != "")
                {
                    cmd1.Parameters.AddWithValue("@Dockey", DocKeys);
                }

                conn.Open();

                SqlDataAdapter sda1 = new SqlDataAdapter(cmd1);
                sda1.Fill(myResultDataSet, RCHQKnockOffTABLE);
            }
            catch (SqlException sex)
            {
                DataError.HandleSqlException(sex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Loads the account-side rows of cash book detail lines, posted opposite to the bank side:
        /// 'PV' to Debit and 'OR' to Credit. Both commands append to MASTERTABLE.
        /// </summary>
        protected override void QueryCashBookDetailTable()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd1 = new SqlCommand();
            cmd1.Connection = conn;

            // For tax-inclusive lines (Inclusive='T') the tax is taken out of the amount, e.g.
            // Amount 106 with Tax 6 gives 100, while the tax itself appears as a separate row from
            // QueryCashBookTaxTable. Other lines keep Amount. Lines with a zero amount are skipped
            // here. Tax and LocalTax are NULL when the line has no TaxType.
            cmd1.CommandText = "Select a.DocKey, a.DocType, a.DocDate, b.AccNo, e.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, Debit=CASE WHEN a.DocType='PV' And c.Inclusive='T' THEN b.Amount-b.Tax WHEN a.DocType='PV' THEN b.Amount ELSE NULL END, Credit=CASE WHEN a.DocType='OR' And c.Inclusive='T' THEN b.Amount-b.Tax WHEN a.DocType='OR' THEN b.Amount ELSE NULL END, LocalDebit=CASE WHEN a.DocType='PV' And c.Inclusive='T' THEN b.LocalAmount-b.LocalTax WHEN a.DocType='PV' THEN b.LocalAmount ELSE NULL END, LocalCredit=CASE WHEN a.DocType='OR' And c.Inclusive='T' THEN b.LocalAmount-b.LocalTax WHEN a.DocType='OR' THEN b.LocalAmount ELSE NULL END, NetTotal=CASE WHEN c.Inclusive='T' THEN b.Amount-b.Tax ELSE b.Amount END, LocalNetTotal=CASE WHEN c.Inclusive='T' THEN b.LocalAmount-b.LocalTax ELSE b.LocalAmount END, Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, c.TaxRate, LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, b.TaxType, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from cb a left outer join cbdtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and b.AccNo=d.accno left outer join glmast e on b.AccNo=e.AccNo where b.Amount!=0 and b.AccNo IS NOT NULL and a.SourceType IS NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd1.CommandTimeout = myCommandTimeOut;

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = conn;

            // Picks up inclusive-tax lines whose Amount is 0 or NULL, which the first command
            // skips. Their net would be 0 minus Tax, a negative on the usual side, so Tax is
            // posted on the opposite side instead: an 'OR' line with Tax 6 shows Debit 6 rather
            // than Credit -6.
            cmd2.CommandText = "Select a.DocKey, a.DocType, a.DocDate, b.AccNo, e.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, Debit=CASE WHEN a.DocType='OR' THEN b.Tax ELSE NULL END, Credit=CASE WHEN a.DocType='PV' THEN b.Tax ELSE NULL END, LocalDebit=CASE WHEN a.DocType='OR' THEN b.LocalTax ELSE NULL END, LocalCredit=CASE WHEN a.DocType='PV' THEN b.LocalTax ELSE NULL END, b.Tax as NetTotal, b.LocalTax as LocalNetTotal, b.Tax, c.TaxRate, b.LocalTax, b.TaxType, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from cb a left outer join cbdtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and b.AccNo=d.accno left outer join glmast e on b.AccNo=e.AccNo where b.TaxType IS NOT NULL and (b.Amount=0 or b.Amount IS NULL) and b.Tax!=0 and c.Inclusive='T' and b.AccNo IS NOT NULL and a.SourceType IS NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd2.CommandTimeout = myCommandTimeOut;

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

                // These are the same date bounds as cmd1, bound again because each command owns
                // its own parameter collection.
                if (myFromDate.EditValue != null)
                {
                    cmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    cmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null)
                {
                    cmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    cmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }

                conn.Open();

                SqlDataAdapter sda = new SqlDataAdapter(cmd1);
                sda.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter sda1 = new SqlDataAdapter(cmd2);
                // This second Fill appends to the same MASTERTABLE instead of replacing the first
                // command's rows.
                sda1.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sex)
            {
                DataError.HandleSqlException(sex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Posts cash book tax to the tax type's TaxAccNo: 'PV' to Debit and 'OR' to Credit, the
        /// same sides as the detail lines. Only lines with a tax type and non-zero tax are read.
        /// BankRecon is always '-', and no BankReconDate is selected, so that column is left null
        /// on these rows when another query has already added it.
        /// </summary>
        protected override void QueryCashBookTaxTable()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd1 = new SqlCommand();
            cmd1.Connection = conn;

            // ProjNo and DeptNo come from the detail line, so each tax row keeps the project and
            // department of the line it came from.
            cmd1.CommandText = "Select a.DocKey, a.DocType, a.DocDate, c.TaxAccNo AS AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description, a.CurrencyCode, a.CurrencyRate, Debit=CASE WHEN a.DocType='PV' THEN b.Tax ELSE NULL END, Credit=CASE WHEN a.DocType='OR' THEN b.Tax ELSE NULL END, LocalDebit=CASE WHEN a.DocType='PV' THEN b.LocalTax ELSE NULL END, LocalCredit=CASE WHEN a.DocType='OR' THEN b.LocalTax ELSE NULL END, b.Tax as NetTotal, b.LocalTax as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from cb a left outer join cbdtl b on a.dockey=b.dockey left outer join taxtype c on b.taxtype=c.taxtype left outer join glmast d on c.TaxAccNo=d.AccNo where b.Tax!=0 and a.SourceType IS NULL and a.docdate>=@FromDate and a.docdate<=@ToDate and b.taxtype is not null";
            cmd1.CommandTimeout = myCommandTimeOut;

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

                conn.Open();

                SqlDataAdapter sda = new SqlDataAdapter(cmd1);
                sda.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sex)
            {
                DataError.HandleSqlException(sex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Each bank charge becomes two rows: cmd1 debits the payment method's BankChargeAccount
        /// and cmd2 credits its BankAccount, whatever the DocType. Local amounts are BankCharge
        /// times CurrencyRate, e.g. 10 at 3.5 gives 35.
        /// </summary>
        protected override void QueryCashBookBankChargeTable()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd1 = new SqlCommand();
            cmd1.Connection = conn;

            cmd1.CommandText = "Select a.DocKey, a.DocType, a.DocDate, c.BankChargeAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, b.BankCharge as Debit, LocalDebit=b.BankCharge*a.CurrencyRate, b.BankCharge as NetTotal, LocalNetTotal=b.BankCharge*a.CurrencyRate, '-' as BankRecon, Cancelled=CASE WHEN Cancelled='T' THEN Cancelled END, CreatedTimeStamp from cb a left outer join cbpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join glmast d on c.BankChargeAccount=d.AccNo where c.BankChargeAccount IS NOT NULL and a.sourcetype is null and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd1.CommandTimeout = myCommandTimeOut;

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = conn;

            // Only the bank side carries a reconciliation status, using the same banktrans match
            // as the payment query; the charge account side is always '-'.
            cmd2.CommandText = "Select a.DocKey, a.DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, b.BankCharge as Credit, LocalCredit=b.BankCharge*a.CurrencyRate, b.BankCharge as NetTotal, LocalNetTotal=b.BankCharge*a.CurrencyRate, BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN Cancelled='T' THEN Cancelled END, CreatedTimeStamp from cb a left outer join cbpaymentdtl b on a.dockey=b.dockey left outer join paymentmethod c on b.paymentmethod=c.paymentmethod left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno left outer join glmast e on c.BankAccount=e.AccNo where c.BankAccount IS NOT NULL and a.sourcetype is null and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd2.CommandTimeout = myCommandTimeOut;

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

                conn.Open();

                SqlDataAdapter sda = new SqlDataAdapter(cmd1);
                sda.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter sda1 = new SqlDataAdapter(cmd2);
                sda1.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sex)
            {
                DataError.HandleSqlException(sex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Reads customer payments from arpayment, with DocType fixed as 'RP' and the debtor code
        /// as the account. Only a Credit row is produced here. Unlike the cash book queries, there
        /// is no SourceType filter.
        /// </summary>
        protected override void QueryARPaymentTable()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd1 = new SqlCommand();
            cmd1.Connection = conn;

            // Credit is PaymentAmt divided by ToDebtorRate, e.g. 200 at rate 2 gives 100, while
            // LocalCredit takes LocalPaymentAmt as stored and CurrencyRate reports ToHomeRate.
            cmd1.CommandText = "Select a.DocKey, 'RP' as DocType, a.DocDate, a.DebtorCode as AccNo, b.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, Credit=a.PaymentAmt/a.ToDebtorRate, a.LocalPaymentAmt as LocalCredit, NetTotal=a.PaymentAmt/a.ToDebtorRate, a.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arpayment a left outer join glmast b on a.DebtorCode=b.AccNo where a.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            cmd1.CommandTimeout = myCommandTimeOut;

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

                conn.Open();

                SqlDataAdapter sda = new SqlDataAdapter(cmd1);
                sda.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sex)
            {
                DataError.HandleSqlException(sex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

        }

    }
}
