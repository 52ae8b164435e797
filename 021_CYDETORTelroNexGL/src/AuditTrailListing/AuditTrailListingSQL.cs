/*
 * Builds the rows of a general-ledger audit trail listing from SQL Server cash book, bank-charge
 * and AR payment data. Each override runs one or two parameterised SELECTs over a date window and
 * fills their rows into the shared result data set. Most rows go to MASTERTABLE, so entries from
 * different sources end up in one table with common columns such as AccNo, Debit, Credit, NetTotal
 * and BankRecon. The window starts at the from-date editor's date, or at the fiscal year's actual
 * data start when the editor is empty, and ends at ToDateParameter. Returned cheques take an extra
 * step: the payment query fills RCHQTABLE, and only when that table has rows does
 * QueryRCHQCashBook collect their document keys and load the matching detail lines into
 * RCHQKnockOffTABLE. Every query opens its own connection, closes it in a finally block, and
 * passes any SqlException to a shared handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public partial class AuditTrailListingSQL : AuditTrailListing
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create this SQL Server variant.
        /// </summary>
        internal AuditTrailListingSQL() { }
        /// <summary>
        /// Loads the bank-account side of ordinary cash book payments into MASTERTABLE and the
        /// returned-cheque reversals into RCHQTABLE, then loads their knock-off detail lines if any
        /// reversals were found. Only cash book documents with no SourceType, a nonzero payment
        /// amount and a payment method mapped to a bank account qualify.
        /// </summary>
        protected override void QueryCashBookPaymentTable()
        {
            SqlConnection myDBConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myDBCommand = new SqlCommand();

            myDBCommand.Connection = myDBConnection;
            
            String mySQL;
            // The bank is debited on OR documents and credited on PV documents. Local columns
            // multiply by CurrencyRate: PaymentAmt 50 at rate 4.2 gives LocalDebit 210. Tax
            // columns are null and TaxType is empty, so these rows share the detail rows' column
            // set. BankRecon is 'N' for a special bank account (SBK) with a matched bank
            // transaction but no statement date, 'R' once a statement date exists, and '-'
            // otherwise. Cancelled is 'T' or null.
            mySQL = "Select a.DocKey, a.DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, " +
                    "Debit=CASE WHEN a.DocType='OR' THEN b.PaymentAmt ELSE NULL END, " +
                    "Credit=CASE WHEN a.DocType='PV' THEN b.PaymentAmt ELSE NULL END, " +
                    "LocalDebit=CASE WHEN a.DocType='OR' THEN b.PaymentAmt*a.CurrencyRate ELSE NULL END, " +
                    "LocalCredit=CASE WHEN DocType='PV' THEN b.PaymentAmt*a.CurrencyRate ELSE NULL END, b.PaymentAmt as NetTotal, LocalNetTotal=b.PaymentAmt*a.CurrencyRate, " +
                    "NULL as Tax, NULL as TaxRate, NULL as LocalTax, '' as TaxType, " +
                    "BankRecon=CASE WHEN d.BankStatementDate IS NULL AND e.SpecialAccType='SBK' AND d.BankTransKey IS NOT NULL THEN 'N' " +
                    "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                    "ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN Cancelled='T' THEN Cancelled END, CreatedTimeStamp, b.Seq " +
                    "from cb a " +
                    "left outer join cbpaymentdtl b on a.dockey=b.dockey " +
                    "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                    "left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                    "left outer join glmast e on c.BankAccount=e.AccNo " +
                    "where b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.SourceType IS NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            myDBCommand.CommandText = mySQL;
            // The timeout applies to each command on its own, so each query may take up to
            // myCommandTimeOut.
            myDBCommand.CommandTimeout = myCommandTimeOut;

            // The second command shares the connection, so both run under the single Open below.
            SqlCommand myDBCommand2 = new SqlCommand();
            myDBCommand2.Connection = myDBConnection;

            String mySQL2;
            // A returned cheque reverses the payment: PV becomes a debit and OR a credit, with the
            // fixed description 'RETURNED CHEQUE'. The row is dated and filtered by RCHQDate
            // rather than DocDate, so a cheque returned inside the window shows up even if it was
            // paid before it. The bank transaction join uses the negated detail key (-b.dtlkey),
            // which keeps the reversal's bank entry apart from the original payment's entry keyed
            // by b.dtlkey.
            mySQL2 = "Select a.DocKey, a.DocType, b.RCHQDate as DocDate, c.BankAccount as AccNo, e.Description as AccDesc, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.CurrencyRate, " +
                "Debit=CASE WHEN a.DocType='PV' THEN b.PaymentAmt ELSE NULL END, " +
                "Credit=CASE WHEN a.DocType='OR' THEN b.PaymentAmt ELSE NULL END, " +
                "LocalDebit=CASE WHEN a.DocType='PV' THEN b.PaymentAmt*a.CurrencyRate ELSE NULL END, " +
                "LocalCredit=CASE WHEN DocType='OR' THEN b.PaymentAmt*a.CurrencyRate ELSE NULL END, b.PaymentAmt as NetTotal, LocalNetTotal=b.PaymentAmt*a.CurrencyRate, " +
                "NULL as Tax, NULL as TaxRate, NULL as LocalTax, '' as TaxType, " +
                "BankRecon=CASE WHEN d.BankStatementDate IS NULL AND e.SpecialAccType='SBK' AND d.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN Cancelled='T' THEN Cancelled END, CreatedTimeStamp, b.Seq " +
                "from cb a " +
                "left outer join cbpaymentdtl b on a.dockey=b.dockey " +
                "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                "left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                "left outer join glmast e on c.BankAccount=e.AccNo " +
                "where b.IsRCHQ='T' and b.PaymentAmt!=0 and c.BankAccount IS NOT NULL and a.SourceType IS NULL and b.RCHQDate>=@FromDate and b.RCHQDate<=@ToDate";
            myDBCommand2.CommandText = mySQL2;
            myDBCommand2.CommandTimeout = myCommandTimeOut;

            try
            {
                // An empty from-date editor means no lower bound was picked, so the fiscal year's
                // actual data start date is used instead. .Date drops any time of day, so the
                // whole first day passes the >= filter.
                if (myFromDate.EditValue != null)
                {
                    myDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    myDBCommand2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    myDBCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    myDBCommand2.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }
                // A parameter object cannot belong to two commands, so every value is added to
                // each command separately.
                myDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);
                myDBCommand2.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // The connection is opened once here. Fill leaves an already open connection open,
                // so both adapters use it, and the finally block is what closes it.
                myDBConnection.Open();
                SqlDataAdapter myPaymentAdapter = new SqlDataAdapter(myDBCommand);
                // Fill appends into the named table and creates it with the query's columns on
                // first use.
                myPaymentAdapter.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter myPaymentAdapter2 = new SqlDataAdapter(myDBCommand2);
                // Reversals go to RCHQTABLE rather than MASTERTABLE, so they can be read below to
                // find the knock-off lines.
                myPaymentAdapter2.Fill(myResultDataSet, RCHQTABLE);
            }
            catch (SqlException exc)
            {
                // Only SqlException is caught and passed on; execution then continues through the
                // finally block and the row check below.
                CYDETOR.Data.DataError.HandleSqlException(exc);
            }
            finally
            {
                // Close and Dispose run after success and failure alike.
                myDBConnection.Close();
                myDBConnection.Dispose();
            }

            // The knock-off query runs only when reversals exist, so QueryRCHQCashBook is not
            // reached with an empty RCHQTABLE.
            if (myResultDataSet.Tables[RCHQTABLE].Rows.Count > 0)
            {
                QueryRCHQCashBook();
            }
        }

        /// <summary>
        /// Reads RCHQTABLE, joins its document keys into one comma-separated string, and fills
        /// RCHQKnockOffTABLE with the cash book detail lines of those documents that carry a
        /// returned-cheque amount. It depends on QueryCashBookPaymentTable having filled RCHQTABLE
        /// first.
        /// </summary>
        protected void QueryRCHQCashBook()
        {
            DataTable myRCHQCashBookTable = myResultDataSet.Tables[RCHQTABLE];
            String docKey = "", preDocKey = "";

            // Rows come back sorted by DocKey, so repeats sit next to each other, and comparing
            // with the previous key is enough to keep each key once. For keys 7, 7, 12 the loop
            // builds "7,12,".
            foreach (DataRow rchqDataRow in myRCHQCashBookTable.Select("","DocKey"))
            {
                if (rchqDataRow["DocKey"].ToString() != preDocKey)
                {
                    docKey = docKey + rchqDataRow["DocKey"].ToString() + ",";
                }
                preDocKey = rchqDataRow["DocKey"].ToString();
            }

            // Drops the trailing comma, so "7,12," becomes "7,12".
            docKey = docKey.Substring(0, docKey.Length - 1);

            SqlConnection myDBConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myDBCommand = new SqlCommand();

            myDBCommand.Connection = myDBConnection;

            String mySQL;
            // Lists the detail lines of the returned documents, dated by the document's own
            // DocDate. The sides are the reverse of QueryCashBookDetailTable: OR lines are debits
            // and PV lines are credits. For tax-exclusive types (Inclusive='F') the tax is added
            // to the amount, so Amount 100 with Tax 6 gives 106; otherwise Amount is used as is.
            // The whole key list goes to the database function List as one parameter, and
            // banktrans is again joined on the negated detail key.
            mySQL = "Select a.DocKey, a.DocType, a.DocDate, b.AccNo, e.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, 'RETURNED CHEQUE' as Description, a.CurrencyCode, a.CurrencyRate, " +
                "Debit=CASE WHEN a.DocType='OR' And c.Inclusive='F' THEN b.Amount+b.Tax WHEN a.DocType='OR' THEN b.Amount ELSE NULL END, " +
                "Credit=CASE WHEN a.DocType='PV' And c.Inclusive='F' THEN b.Amount+b.Tax WHEN a.DocType='PV' THEN b.Amount ELSE NULL END, " +
                "LocalDebit=CASE WHEN a.DocType='OR' And c.Inclusive='F' THEN b.LocalAmount+b.LocalTax WHEN a.DocType='OR' THEN b.LocalAmount ELSE NULL END, " +
                "LocalCredit=CASE WHEN a.DocType='PV' And c.Inclusive='F' THEN b.LocalAmount+b.LocalTax WHEN a.DocType='PV' THEN b.LocalAmount ELSE NULL END, " +
                "NetTotal=CASE WHEN c.Inclusive='F' THEN b.Amount+b.Tax ELSE b.Amount END, " +
                "LocalNetTotal=CASE WHEN c.Inclusive='F' THEN b.LocalAmount+b.LocalTax ELSE b.LocalAmount END, " +
                "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq " +
                "from cb a " +
                "left outer join cbdtl b on a.dockey=b.dockey " +
                "left outer join taxtype c on b.taxtype=c.taxtype " +
                "left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and -b.dtlkey=d.dtlkey and b.AccNo=d.accno " +
                "left outer join glmast e on b.AccNo=e.AccNo " +
                "where b.RCHQAmount!=0 and b.Amount!=0 and b.AccNo IS NOT NULL and a.SourceType IS NULL and a.Dockey IN (Select * from List(@Dockey))";


            myDBCommand.CommandText = mySQL;
            myDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (docKey != "")
                {
                    myDBCommand.Parameters.AddWithValue("@Dockey", docKey);
                }

                myDBConnection.Open();
                SqlDataAdapter myPaymentDtlAdapter = new SqlDataAdapter(myDBCommand);
                // These rows go to a table of their own rather than MASTERTABLE.
                myPaymentDtlAdapter.Fill(myResultDataSet, RCHQKnockOffTABLE);
            }
            catch (SqlException exc)
            {
                CYDETOR.Data.DataError.HandleSqlException(exc);
            }
            finally
            {
                myDBConnection.Close();
                myDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Adds the non-bank side of cash book documents to MASTERTABLE from the detail lines. The
        /// first query covers lines with an amount. The second covers tax-only lines of
        /// tax-inclusive types, which the first query skips because their amount is zero or null.
        /// </summary>
        protected override void QueryCashBookDetailTable()
        {
            SqlConnection myDBConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myDBCommand = new SqlCommand();

            myDBCommand.Connection = myDBConnection;

            String mySQL;
            // PV lines are debits and OR lines credits, the mirror of the bank rows. For
            // tax-inclusive types the amount already holds the tax, so the tax is taken out:
            // Amount 106 with Tax 6 gives 100, while QueryCashBookTaxTable lists the tax itself.
            // Tax and LocalTax are reported only when the line has a TaxType.
            mySQL = "Select a.DocKey, a.DocType, a.DocDate, b.AccNo, e.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, " +
                "Debit=CASE WHEN a.DocType='PV' And c.Inclusive='T' THEN b.Amount-b.Tax WHEN a.DocType='PV' THEN b.Amount ELSE NULL END, " +
                "Credit=CASE WHEN a.DocType='OR' And c.Inclusive='T' THEN b.Amount-b.Tax WHEN a.DocType='OR' THEN b.Amount ELSE NULL END, " +
                "LocalDebit=CASE WHEN a.DocType='PV' And c.Inclusive='T' THEN b.LocalAmount-b.LocalTax WHEN a.DocType='PV' THEN b.LocalAmount ELSE NULL END, " +
                "LocalCredit=CASE WHEN a.DocType='OR' And c.Inclusive='T' THEN b.LocalAmount-b.LocalTax WHEN a.DocType='OR' THEN b.LocalAmount ELSE NULL END, " +
                "NetTotal=CASE WHEN c.Inclusive='T' THEN b.Amount-b.Tax ELSE b.Amount END, " +
                "LocalNetTotal=CASE WHEN c.Inclusive='T' THEN b.LocalAmount-b.LocalTax ELSE b.LocalAmount END, " +
                "Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, c.TaxRate, LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, b.TaxType, " +
                "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq " +
                "from cb a " +
                "left outer join cbdtl b on a.dockey=b.dockey " +
                "left outer join taxtype c on b.taxtype=c.taxtype " +
                "left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and b.AccNo=d.accno " +
                "left outer join glmast e on b.AccNo=e.AccNo " +
                "where b.Amount!=0 and b.AccNo IS NOT NULL and a.SourceType IS NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            myDBCommand.CommandText = mySQL;
            myDBCommand.CommandTimeout = myCommandTimeOut;

            SqlCommand myDBCommand2 = new SqlCommand();
            myDBCommand2.Connection = myDBConnection;

            String mySQL2;
            // Tax-only lines (amount zero or null, nonzero tax, inclusive tax type) report the tax
            // as the line's value, with OR as debit and PV as credit, so NetTotal and
            // LocalNetTotal equal Tax and LocalTax.
            mySQL2 = "Select a.DocKey, a.DocType, a.DocDate, b.AccNo, e.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, " +
                "Debit=CASE WHEN a.DocType='OR' THEN b.Tax ELSE NULL END, " +
                "Credit=CASE WHEN a.DocType='PV' THEN b.Tax ELSE NULL END, " +
                "LocalDebit=CASE WHEN a.DocType='OR' THEN b.LocalTax ELSE NULL END, " +
                "LocalCredit=CASE WHEN a.DocType='PV' THEN b.LocalTax ELSE NULL END, " +
                "b.Tax as NetTotal, " +
                "b.LocalTax as LocalNetTotal, b.Tax, c.TaxRate, b.LocalTax, b.TaxType, " +
                "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' " +
                "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                "ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq " +
                "from cb a " +
                "left outer join cbdtl b on a.dockey=b.dockey " +
                "left outer join taxtype c on b.taxtype=c.taxtype " +
                "left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and b.AccNo=d.accno " +
                "left outer join glmast e on b.AccNo=e.AccNo " +
                "where b.TaxType IS NOT NULL and (b.Amount=0 or b.Amount IS NULL) and b.Tax!=0 and c.Inclusive='T' and b.AccNo IS NOT NULL and a.SourceType IS NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";

            myDBCommand2.CommandText = mySQL2;
            myDBCommand2.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    myDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date );
                }
                else
                {
                    myDBCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                // The upper bound is compared with <=, so rows dated exactly at ToDateParameter
                // are included.
                myDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                // The date choice is repeated for the second command because it needs its own
                // parameter objects.
                if (myFromDate.EditValue != null)
                {
                    myDBCommand2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date );
                }
                else
                {
                    myDBCommand2.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                myDBCommand2.Parameters.AddWithValue("@ToDate", ToDateParameter);

                myDBConnection.Open();

                SqlDataAdapter myPaymentDtlAdapter = new SqlDataAdapter(myDBCommand);
                myPaymentDtlAdapter.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter myPaymentTaxAdapter = new SqlDataAdapter(myDBCommand2);
                // Both adapters fill MASTERTABLE, so the tax-only rows are appended after the
                // amount rows in the same table.
                myPaymentTaxAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException exc)
            {
                CYDETOR.Data.DataError.HandleSqlException(exc);
            }
            finally
            {
                myDBConnection.Close();
                myDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Adds one tax-account row to MASTERTABLE for each cash book detail line that has a
        /// nonzero tax and a tax type, using the tax type's TaxAccNo as the account. PV tax is a
        /// debit and OR tax a credit, the same side as the detail line it came from. BankRecon is
        /// fixed at '-' because no bank transaction is joined, and no TaxRate or TaxType columns
        /// are selected.
        /// </summary>
        protected override void QueryCashBookTaxTable()
        {
            SqlConnection myDBConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myDBCommand = new SqlCommand();

            myDBCommand.Connection = myDBConnection;

            String mySQL;
            mySQL = "Select a.DocKey, a.DocType, a.DocDate, c.TaxAccNo AS AccNo, d.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description, a.CurrencyCode, a.CurrencyRate, " +
                "Debit=CASE WHEN a.DocType='PV' THEN b.Tax ELSE NULL END, " +
                "Credit=CASE WHEN a.DocType='OR' THEN b.Tax ELSE NULL END, " +
                "LocalDebit=CASE WHEN a.DocType='PV' THEN b.LocalTax ELSE NULL END, " +
                "LocalCredit=CASE WHEN a.DocType='OR' THEN b.LocalTax ELSE NULL END, " +
                "b.Tax as NetTotal, b.LocalTax as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq " +
                "from cb a " +
                "left outer join cbdtl b on a.dockey=b.dockey " +
                "left outer join taxtype c on b.taxtype=c.taxtype " +
                "left outer join glmast d on c.TaxAccNo=d.AccNo " +
                "where b.Tax!=0 and a.SourceType IS NULL and a.docdate>=@FromDate and a.docdate<=@ToDate and b.taxtype is not null";
            myDBCommand.CommandText = mySQL;
            myDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    myDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date );
                }
                else
                {
                    myDBCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                myDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                myDBConnection.Open();

                SqlDataAdapter myPaymentDtlAdapter = new SqlDataAdapter(myDBCommand);
                myPaymentDtlAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException exc)
            {
                CYDETOR.Data.DataError.HandleSqlException(exc);
            }
            finally
            {
                myDBConnection.Close();
                myDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Adds both halves of each bank charge to MASTERTABLE for every cash book payment line
        /// with a nonzero charge, whether OR or PV. One half is a debit to the payment method's
        /// bank charge account; the other is a credit of the same amount to its bank account.
        /// </summary>
        protected override void QueryCashBookBankChargeTable()
        {
            SqlConnection myDBConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myDBCommand = new SqlCommand();

            myDBCommand.Connection = myDBConnection;

            String mySQL;
            // Local values multiply by the document rate, so a charge of 5 at rate 3.5 gives 17.5.
            // The charge account row has no reconciliation lookup, so BankRecon is '-', and no Seq
            // column is selected.
            mySQL = "Select a.DocKey, a.DocType, a.DocDate, c.BankChargeAccount as AccNo, d.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, " +
                    "a.CurrencyCode, a.CurrencyRate, b.BankCharge as Debit, LocalDebit=b.BankCharge*a.CurrencyRate, b.BankCharge as NetTotal, LocalNetTotal=b.BankCharge*a.CurrencyRate, '-' as BankRecon, " +
                    "Cancelled=CASE WHEN Cancelled='T' THEN Cancelled END, CreatedTimeStamp " +
                    "from cb a " +
                    "left outer join cbpaymentdtl b on a.dockey=b.dockey " +
                    "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                    "left outer join glmast d on c.BankChargeAccount=d.AccNo " +
                    "where c.BankChargeAccount IS NOT NULL and a.sourcetype is null and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";

            myDBCommand.CommandText = mySQL;
            myDBCommand.CommandTimeout = myCommandTimeOut;

            SqlCommand myDBCommand2 = new SqlCommand();
            myDBCommand2.Connection = myDBConnection;

            String mySQL2;
            // The bank side carries the charge's project and department and gets the same
            // 'N'/'R'/'-' reconciliation status as the payment rows, joining banktrans on the
            // positive detail key.
            mySQL2 = "Select a.DocKey, a.DocType, a.DocDate, c.BankAccount as AccNo, e.Description as AccDesc, b.BankChargeProjNo as ProjNo, b.BankChargeDeptNo as DeptNo, a.DocNo as RefNo, a.Description, " +
                    "a.CurrencyCode, a.CurrencyRate, b.BankCharge as Credit, LocalCredit=b.BankCharge*a.CurrencyRate, b.BankCharge as NetTotal, LocalNetTotal=b.BankCharge*a.CurrencyRate, " +
                    "BankRecon=CASE WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NULL AND d.BankTransKey IS NOT NULL THEN 'N' " +
                    "WHEN e.SpecialAccType='SBK' AND d.BankStatementDate IS NOT NULL AND d.BankTransKey IS NOT NULL THEN 'R' " +
                    "ELSE '-' END, d.BankStatementDate as BankReconDate, Cancelled=CASE WHEN Cancelled='T' THEN Cancelled END, CreatedTimeStamp " +
                    "from cb a " +
                    "left outer join cbpaymentdtl b on a.dockey=b.dockey " +
                    "left outer join paymentmethod c on b.paymentmethod=c.paymentmethod " +
                    "left outer join banktrans d on a.DocType=d.sourcetype and b.dockey=d.sourcekey and b.dtlkey=d.dtlkey and c.BankAccount=d.accno " +
                    "left outer join glmast e on c.BankAccount=e.AccNo " +
                    "where c.BankAccount IS NOT NULL and a.sourcetype is null and b.bankcharge!=0 and a.docdate>=@FromDate and a.docdate<=@ToDate";

            myDBCommand2.CommandText = mySQL2;
            myDBCommand2.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    myDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                    myDBCommand2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    myDBCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                    myDBCommand2.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                myDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);
                myDBCommand2.Parameters.AddWithValue("@ToDate", ToDateParameter);

                myDBConnection.Open();
                SqlDataAdapter myBankChgAdapter = new SqlDataAdapter(myDBCommand);
                myBankChgAdapter.Fill(myResultDataSet, MASTERTABLE);

                SqlDataAdapter myBankChgAdapter2 = new SqlDataAdapter(myDBCommand2);
                // Both halves land in MASTERTABLE, with all charge-account debits appended before
                // the bank credits.
                myBankChgAdapter2.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException exc)
            {
                CYDETOR.Data.DataError.HandleSqlException(exc);
            }
            finally
            {
                myDBConnection.Close();
                myDBConnection.Dispose();
            }
        }

        /// <summary>
        /// Adds one credit row per AR payment to MASTERTABLE against the debtor code. DocType is
        /// fixed to 'RP' and BankRecon to '-'.
        /// </summary>
        protected override void QueryARPaymentTable()
        {
            SqlConnection myDBConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myDBCommand = new SqlCommand();

            myDBCommand.Connection = myDBConnection;

            String mySQL;
            // The foreign amount is PaymentAmt divided by ToDebtorRate, so 300 at rate 1.5 gives
            // 150. The local amount is the stored LocalPaymentAmt rather than a computed product,
            // and ToHomeRate is reported as CurrencyRate. Unlike the cash book queries there is no
            // SourceType filter, and ProjNo and DeptNo come from the payment header.
            mySQL = "Select a.DocKey, 'RP' as DocType, a.DocDate, a.DebtorCode as AccNo, b.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, " +
                    "a.CurrencyCode, a.ToHomeRate as CurrencyRate, Credit=a.PaymentAmt/a.ToDebtorRate, a.LocalPaymentAmt as LocalCredit, NetTotal=a.PaymentAmt/a.ToDebtorRate, " +
                    "a.LocalPaymentAmt as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp " +
                    "from arpayment a " +
                    "left outer join glmast b on a.DebtorCode=b.AccNo " +
                    "where a.PaymentAmt!=0 and a.DebtorCode IS NOT NULL and a.docdate>=@FromDate and a.docdate<=@ToDate";
            myDBCommand.CommandText = mySQL;
            myDBCommand.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                {
                    myDBCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    myDBCommand.Parameters.AddWithValue("@FromDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                myDBCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

                myDBConnection.Open();
                SqlDataAdapter myARPaymentAdapter = new SqlDataAdapter(myDBCommand);
                myARPaymentAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException exc)
            {
                CYDETOR.Data.DataError.HandleSqlException(exc);
            }
            finally
            {
                myDBConnection.Close();
                myDBConnection.Dispose();
            }
        }
    }
}
