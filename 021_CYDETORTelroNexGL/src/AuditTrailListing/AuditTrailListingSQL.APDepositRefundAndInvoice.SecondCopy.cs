/*
 * Gathers accounts-payable postings for an audit trail listing by running SQL queries over deposit
 * refunds, deposit forfeits, purchase invoices and debit notes, each shaped into the same column
 * set: DocKey, DocType, DocDate, AccNo, amounts in document and local currency, BankRecon,
 * Cancelled and the rest. Every query method opens its own SqlConnection, binds @FromDate and
 * @ToDate from the myFromDate and myToDate editors, and appends its rows into the shared
 * myResultDataSet under MASTERTABLE, so the table grows with each call. Paired queries write the
 * two sides of a posting as separate rows, one filling Debit and the other Credit. SQL errors go
 * to DataError.HandleSqlException, and the connection is closed and disposed in every case.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public partial class AuditTrailListingSQL : AuditTrailListing
    {
        /// <summary>
        /// Lists the refund side that credits the cbdtl accounts of the cash book document whose
        /// key the deposit stores in refundcbkey. It yields one row per cbdtl line, each carrying
        /// the deposit's RefundAmt, with a local value of RefundAmt times ToHomeRate; for example,
        /// 200 at a rate of 4.2 gives 840.
        /// </summary>
        protected override void QueryAPDepositRefundTable()
        {
			// The connection lives only for this call; no query method keeps one open between
			// calls.
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = conn;
			// The where clause tests columns of cb and cbdtl, so a deposit with no matching cash
			// book document or detail line is dropped even though the joins are outer. Rows with a
			// zero RefundAmt are skipped as well.
			myCmd.CommandText = 
			"Select b.DocKey, " +
			"'PU' as DocType, " +
            "a.RefundDate as DocDate, " +
            "c.AccNo, " +
			"d.Description as AccDesc, " +
			"c.ProjNo as ProjNo, " +
			"c.DeptNo as DeptNo, " +
            "a.RefundDocNo as RefNo, " +
            "a.RefundName as Description, " +
            "a.CurrencyCode, " +
			"a.ToHomeRate as CurrencyRate, " +
            "a.RefundAmt as Credit, " +
            "LocalCredit=a.RefundAmt*a.ToHomeRate, " +
            "a.RefundAmt as NetTotal, " +
			"LocalNetTotal=a.RefundAmt*a.ToHomeRate, " +
			"'-' as BankRecon, " +
			"Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
			"b.CreatedTimeStamp, " +
			"c.Seq " +			
			"from apdeposit a " +
			"left outer join cb b on a.refundcbkey=b.dockey " +
			"left outer join cbdtl c on b.dockey=c.dockey " +
			"left outer join glmast d on c.AccNo=d.AccNo " +
			"where a.RefundAmt!=0 and c.AccNo IS NOT NULL and b.sourcetype='PU' and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";

			// Every command in this class takes its timeout from myCommandTimeOut, so that one
			// setting governs how long each listing query may run.
			myCmd.CommandTimeout = myCommandTimeOut;
			try
			{
                // A null EditValue means no start date was chosen. DateTime.Date drops any time
                // part, so the bound starts at midnight of the chosen day.
                if (myFromDate.EditValue != null)
                {
                    myCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    // With no start date chosen, the listing begins at the fiscal year's
                    // ActualDataStartPeriod, looked up through FiscalYear.GetOrCreate for this
                    // database setting.
                    myCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }
                if (myToDate.EditValue != null)
                {
                    myCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    // With no end date chosen, the largest date DateTime can hold is used, so in
                    // effect the upper bound filters nothing out.
                    myCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
                }
				// The connection opens only after both parameters are bound. SqlDataAdapter.Fill
				// leaves an already open connection open, so the finally block is what closes it.
				conn.Open();
				SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
				// Fill appends to MASTERTABLE rather than replacing it, so rows from the other
				// query methods stay in place. Columns the table does not yet have are added by
				// the adapter's default schema action.
				myDA.Fill(myResultDataSet, MASTERTABLE);
			}
			catch (SqlException ex)
			{
				// Only SqlException is caught; any other exception propagates after the finally
				// block runs. Rows already filled stay in the data set either way.
				DataError.HandleSqlException(ex);
			}
			finally
			{
				// Runs on success and failure alike. Close does nothing harmful on a connection
				// that never opened, and Dispose then releases it.
				conn.Close();
				conn.Dispose();
			}
        }
        /// <summary>
        /// Lists the payment side of deposit refunds in four passes over one connection. The first
        /// is the bank debit for every payment line; the other three are restricted to lines
        /// flagged IsRCHQ='T' for returned cheques. All four append to MASTERTABLE in the order
        /// they are filled.
        /// </summary>
        protected override void QueryAPDepositRefundDetailTable()
        {
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

			SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = conn;
			// Yields one debit row per cbpaymentdtl line, posted to the bank account of the line's
			// payment method. Local values use the cash book's CurrencyRate rather than the
			// deposit's ToHomeRate; for example, PaymentAmt 150 at rate 3 gives LocalDebit 450.
			// BankRecon is 'R' when the matching banktrans row has a statement date, 'N' when that
			// row exists without one, and '-' when no banktrans row matches.
			myCmd.CommandText = 
			"Select b.DocKey, " +
			"'PU' as DocType, " +
			"a.RefundDate as DocDate, " +
			"d.BankAccount as AccNo, " +
			"f.Description as AccDesc, " +
			"a.RefundDocNo as RefNo, " +
            "a.RefundName as Description, " +
            "a.CurrencyCode, " +
			"a.ToHomeRate as CurrencyRate, " +
            "c.PaymentAmt as Debit, " +
			"LocalDebit=c.PaymentAmt*b.CurrencyRate, " +
			"c.PaymentAmt as NetTotal, " +
			"LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
			"BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
			"e.BankStatementDate as BankReconDate, " +
			"Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
			"b.CreatedTimeStamp, " +
			"c.Seq " +			
			"from apdeposit a " +
			"left outer join cb b on a.refundcbkey=b.dockey " +
            "left outer join cbpaymentdtl c on b.dockey=c.dockey " +
			"left outer join paymentmethod d on c.paymentmethod=d.paymentmethod " +
			"left outer join banktrans e on e.sourcetype='PU' and c.dockey=e.sourcekey and c.dtlkey=e.dtlkey and d.BankAccount=e.accno " +
            "left outer join glmast f on d.BankAccount=f.AccNo " +
			"where c.PaymentAmt!=0 and d.BankAccount IS NOT NULL and b.sourcetype='PU' and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate"; 

			myCmd.CommandTimeout = myCommandTimeOut;

			// Returned-cheque rows dated by RefundDate that credit the cbdtl accounts of the same
			// cash book document.
			SqlCommand rchqCmd = new SqlCommand();
			rchqCmd.Connection = conn;
			// cbpaymentdtl and cbdtl are both joined on the document key alone, so a document
			// yields one row for each pairing of payment line and cbdtl line. Two flagged payment
			// lines against one cbdtl line give two rows.
			rchqCmd.CommandText = 
			"Select b.DocKey, " +
			"'PU' as DocType, " +
			"a.RefundDate as DocDate, " +
			"d.AccNo as AccNo, " +
			"f.Description as AccDesc, " +
			"a.RefundDocNo as RefNo, " +
            "a.RefundName as Description, " +
            "a.CurrencyCode, " +
			"a.ToHomeRate as CurrencyRate, " +
			"c.PaymentAmt as Credit, " +
			"LocalCredit=c.PaymentAmt*b.CurrencyRate, " +
			"c.PaymentAmt as NetTotal, " +
			"LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
			"'-' as BankRecon, " +
			"Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
			"b.CreatedTimeStamp, " +
			"c.Seq " +			
			"from apdeposit a " +
			"left outer join cb b on a.refundcbkey=b.dockey " +
            "left outer join cbpaymentdtl c on b.dockey=c.dockey " +
			"left outer join cbdtl d on b.dockey=d.dockey " +
            "left outer join glmast f on d.AccNo=f.AccNo " +
			"where c.IsRCHQ='T' and c.PaymentAmt!=0 and d.AccNo IS NOT NULL and b.sourcetype='PU' and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate";

			rchqCmd.CommandTimeout = myCommandTimeOut;

			// Returned-cheque rows dated by RCHQDate rather than RefundDate, crediting the payment
			// method's bank account under the fixed description RETURNED CHEQUE.
			SqlCommand rchqPayCmd = new SqlCommand();
			rchqPayCmd.Connection = conn;
			// The banktrans join compares e.dtlkey with the negated c.dtlkey, so this query picks
			// up the bank transaction stored under the negative detail key, while the first query
			// in this method matches the positive key. The date range here is applied to RCHQDate.
			rchqPayCmd.CommandText = 
			"Select b.DocKey, " +
			"'PU' as DocType, " +
			"c.RCHQDate as DocDate, " +
			"d.BankAccount as AccNo, " +
			"f.Description as AccDesc, " +
			"a.RefundDocNo as RefNo, " +
			"'RETURNED CHEQUE' Description, " +
            "a.CurrencyCode, " +
			"a.ToHomeRate as CurrencyRate, " +
			"c.PaymentAmt as Credit, " +
			"LocalCredit=c.PaymentAmt*b.CurrencyRate, " +
			"c.PaymentAmt as NetTotal, " +
			"LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
			"BankRecon=CASE WHEN e.BankStatementDate IS NULL AND e.BankTransKey IS NOT NULL THEN 'N' WHEN e.BankStatementDate IS NOT NULL AND e.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
			"e.BankStatementDate as BankReconDate, " +
			"Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
			"b.CreatedTimeStamp, " +
			"c.Seq " +
			"from apdeposit a " +
			"left outer join cb b on a.refundcbkey=b.dockey " +
			"left outer join cbpaymentdtl c on b.dockey=c.dockey " +
			"left outer join paymentmethod d on c.paymentmethod=d.paymentmethod " +
			"left outer join banktrans e on e.sourcetype='PU' and c.dockey=e.sourcekey and -c.dtlkey=e.dtlkey and d.BankAccount=e.accno " +
            "left outer join glmast f on d.BankAccount=f.AccNo " +
			"where c.IsRCHQ='T' and c.PaymentAmt!=0 and d.BankAccount IS NOT NULL and b.sourcetype='PU' and c.RCHQDate>=@FromDate and c.RCHQDate<=@ToDate"; 

			rchqPayCmd.CommandTimeout = myCommandTimeOut;

			// Counterpart of the previous query, with the same RCHQDate filter and description. It
			// debits the cbdtl account instead and does no bank reconciliation lookup.
			SqlCommand rchqPayCmd2 = new SqlCommand();
			rchqPayCmd2.Connection = conn;
			// Shares the pairing of payment lines with cbdtl lines described for rchqCmd, so the
			// row counts of the two queries follow the same rule.
			rchqPayCmd2.CommandText = 
				"Select b.DocKey, " +
				"'PU' as DocType, " +
				"c.RCHQDate as DocDate, " +
				"d.AccNo as AccNo, " +
				"f.Description as AccDesc, " +
				"a.RefundDocNo as RefNo, " +
				"'RETURNED CHEQUE' as Description, " +
	            "a.CurrencyCode, " +
				"a.ToHomeRate as CurrencyRate, " +
				"c.PaymentAmt as Debit, " +
				"LocalDebit=c.PaymentAmt*b.CurrencyRate, " +
				"c.PaymentAmt as NetTotal, " +
				"LocalNetTotal=c.PaymentAmt*b.CurrencyRate, " +
				"'-' as BankRecon, " +
				"Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
				"b.CreatedTimeStamp, " +
				"c.Seq " +
				"from apdeposit a " +
				"left outer join cb b on a.refundcbkey=b.dockey " +
				"left outer join cbpaymentdtl c on b.dockey=c.dockey " +
				"left outer join cbdtl d on b.dockey=d.dockey " +
	            "left outer join glmast f on d.AccNo=f.AccNo " +
				"where c.IsRCHQ='T' and c.PaymentAmt!=0 and d.AccNo IS NOT NULL and b.sourcetype='PU' and c.RCHQDate>=@FromDate and c.RCHQDate<=@ToDate"; 
			rchqPayCmd2.CommandTimeout = myCommandTimeOut;

			try
			{
	            // Each of the four commands keeps its own parameter collection, so each gets its
	            // own @FromDate and @ToDate with the same values. All four must be bound before
	            // the first one runs.
	            if (myFromDate.EditValue != null)
	            {
				    myCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
				    rchqCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
				    rchqPayCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
				    rchqPayCmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
	            }
	            else
	            {
				    myCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
				    rchqCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
				    rchqPayCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
				    rchqPayCmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
	            }
	            if (myToDate.EditValue != null)
	            {
				    myCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
				    rchqCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
				    rchqPayCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
				    rchqPayCmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
	            }
	            else
	            {
				    myCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
				    rchqCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
				    rchqPayCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
				    rchqPayCmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
	            }
				// One Open serves all four fills, which run one after another on the same
				// connection.
				conn.Open();
				SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
				// Plain payment debits go in first; the returned-cheque rows below are appended
				// after them.
				myDA.Fill(myResultDataSet, MASTERTABLE);
				
				SqlDataAdapter rchqDA = new SqlDataAdapter(rchqCmd);
				// If a later fill throws, the rows from the earlier fills in this method are
				// already in MASTERTABLE when the handler runs.
				rchqDA.Fill(myResultDataSet, MASTERTABLE);
				
				SqlDataAdapter rchqPayDA = new SqlDataAdapter(rchqPayCmd);
				rchqPayDA.Fill(myResultDataSet, MASTERTABLE);

				SqlDataAdapter rchqPayDA2 = new SqlDataAdapter(rchqPayCmd2);
				rchqPayDA2.Fill(myResultDataSet, MASTERTABLE);
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
        }
		/// <summary>
		/// Writes both sides of each bank charge on a refund's payment lines. One row debits the
		/// payment method's BankChargeAccount and the other credits the same amount to its
		/// BankAccount; both carry the line's BankChargeProjNo and BankChargeDeptNo. A charge of 5
		/// at a cash book rate of 3 gives LocalDebit 15 on one row and LocalCredit 15 on the other.
		/// </summary>
		protected override void QueryAPDepositRefundBankChargeTable()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = conn;
			// Skips lines whose payment method has no bank charge account and lines with a zero
			// charge. There is no bank reconciliation lookup on the charge side.
			myCmd.CommandText = 
				"Select b.DocKey, " +
				"'PU' as DocType, " +
				"a.RefundDate as DocDate, " +
				"d.BankChargeAccount as AccNo, " +
				"e.Description as AccDesc, " +
				"c.BankChargeProjNo as ProjNo, " +
				"c.BankChargeDeptNo as DeptNo, " +
				"a.RefundDocNo as RefNo, " +
				"a.RefundName as Description, " +
	            "a.CurrencyCode, " +
				"a.ToHomeRate as CurrencyRate, " +
				"c.BankCharge as Debit, " +
				"LocalDebit=c.BankCharge*b.CurrencyRate, " +
				"c.BankCharge as NetTotal, " +
				"LocalNetTotal=c.BankCharge*b.CurrencyRate, " +
				"'-' as BankRecon, " +
				"Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
				"b.CreatedTimeStamp " +			
				"from apdeposit a " +
				"left outer join cb b on a.refundcbkey=b.dockey " +
				"left outer join cbpaymentdtl c on b.dockey=c.dockey " +
				"left outer join paymentmethod d on c.paymentmethod=d.paymentmethod " +
                "left outer join glmast e on d.BankChargeAccount=e.AccNo " +
				"where d.BankChargeAccount IS NOT NULL and b.sourcetype='PU' And c.bankcharge!=0 and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate"; 
			myCmd.CommandTimeout = myCommandTimeOut;

			SqlCommand myCmd2 = new SqlCommand();
			myCmd2.Connection = conn;
			// Bank side of the charge. Its BankRecon comes from banktrans matched on the positive
			// detail key and the bank account, using the same 'N', 'R' and '-' rule as the refund
			// payment rows. Neither query in this method selects c.Seq.
			myCmd2.CommandText = 
				"Select b.DocKey, " +
				"'PU' as DocType, " +
				"a.RefundDate as DocDate, " +
				"d.BankAccount as AccNo, " +
				"e.Description as AccDesc, " +
				"c.BankChargeProjNo as ProjNo, " +
				"c.BankChargeDeptNo as DeptNo, " +
				"a.RefundDocNo as RefNo, " +
				"a.RefundName as Description, " +
	            "a.CurrencyCode, " +
				"a.ToHomeRate as CurrencyRate, " +
				"c.BankCharge as Credit, " +
				"LocalCredit=c.BankCharge*b.CurrencyRate, " +
				"c.BankCharge as NetTotal, " +
				"LocalNetTotal=c.BankCharge*b.CurrencyRate, " +
				"BankRecon=CASE WHEN f.BankStatementDate IS NULL AND f.BankTransKey IS NOT NULL THEN 'N' WHEN f.BankStatementDate IS NOT NULL AND f.BankTransKey IS NOT NULL THEN 'R' ELSE '-' END, " +
				"f.BankStatementDate as BankReconDate, " +
				"Cancelled=CASE WHEN b.Cancelled='T' THEN b.Cancelled END, " +
				"b.CreatedTimeStamp " +			
				"from apdeposit a " +
				"left outer join cb b on a.refundcbkey=b.dockey " +
				"left outer join cbpaymentdtl c on b.dockey=c.dockey " +
				"left outer join paymentmethod d on c.paymentmethod=d.paymentmethod " +
	            "left outer join glmast e on d.BankAccount=e.AccNo " +
				"left outer join banktrans f on f.sourcetype='PU' and c.dockey=f.sourcekey and c.dtlkey=f.dtlkey and d.BankAccount=f.accno " +
				"where d.BankAccount IS NOT NULL and b.sourcetype='PU' And c.bankcharge!=0 and a.RefundDate>=@FromDate and a.RefundDate<=@ToDate"; 
			myCmd2.CommandTimeout = myCommandTimeOut;

			try
			{
	            if (myFromDate.EditValue != null)
	            {
				    myCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
				    myCmd2.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
	            }
	            else
	            {
				    myCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
				    myCmd2.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
	            }
	            if (myToDate.EditValue != null)
	            {
				    myCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
				    myCmd2.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
	            }
	            else
	            {
				    myCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
				    myCmd2.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
	            }
				// Both fills share this open connection, and the debit rows land in MASTERTABLE
				// before the credit rows.
				conn.Open();
				SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
				myDA.Fill(myResultDataSet, MASTERTABLE);

				SqlDataAdapter myDA2 = new SqlDataAdapter(myCmd2);
				myDA2.Fill(myResultDataSet, MASTERTABLE);
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}
		
		/// <summary>
		/// Lists the forfeit side of deposits flagged HasForfeit='T' under DocType 'PT', debiting
		/// ForfeitedAccNo. The local value is ForfeitedAmt times ToHomeRate. It reads only
		/// apdeposit and glmast; no cash book document takes part.
		/// </summary>
		protected override void QueryAPDepositForfeitTable()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = conn;
			// Dates and filters by ForfeitedDate, so a forfeit enters the listing according to
			// when it was forfeited, not when the deposit was taken or refunded.
			myCmd.CommandText = 
				"Select a.DocKey, " +
				"'PT' as DocType, " +
				"a.ForfeitedDate as DocDate, " +
				"a.ForfeitedAccNo as AccNo, " +
				"b.Description as AccDesc, " +
				"a.ProjNo, " +
				"a.DeptNo, " +
				"a.DocNo as RefNo, " +
				"a.Description, " +
				"a.CurrencyCode, " +
				"a.ToHomeRate as CurrencyRate, " +
				"a.ForfeitedAmt as Debit, " +
				"LocalDebit=a.ForfeitedAmt*a.ToHomeRate, " +
				"a.ForfeitedAmt as NetTotal, " +
				"LocalNetTotal=a.ForfeitedAmt*a.ToHomeRate, " +
				"'-' as BankRecon, " +			
				"Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
				"a.CreatedTimeStamp " +			
				"from apdeposit a " +
                "left outer join glmast b on a.ForfeitedAccNo=b.AccNo " +
                "where a.ForfeitedAccNo IS NOT NULL and HasForfeit='T' and a.ForfeitedAmt!=0 and a.ForfeitedDate>=@FromDate and a.ForfeitedDate<=@ToDate"; 

			myCmd.CommandTimeout = myCommandTimeOut;
			try
			{
				if (myFromDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
				}
				if (myToDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
				}
				conn.Open();
				SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
				myDA.Fill(myResultDataSet, MASTERTABLE);
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}	
		}

		/// <summary>
		/// Counterpart of the forfeit debit: credits the same ForfeitedAmt to the bank account of
		/// the deposit's own payment method. Both rows of a forfeit share DocKey, RefNo, date and
		/// amount.
		/// </summary>
		protected override void QueryAPDepositForfeitDetailTable()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = conn;
			// ProjNo and DeptNo carry no table prefix here. Deposits whose payment method has no
			// bank account are left out by the IS NOT NULL test.
			myCmd.CommandText = 
				"Select a.DocKey, " +
				"'PT' as DocType, " +
				"a.ForfeitedDate as DocDate, " +
				"b.BankAccount as AccNo, " +
				"c.Description as AccDesc, " +
				"ProjNo, " +
				"DeptNo, " +
				"a.DocNo as RefNo, " +
				"a.Description, " +
				"a.CurrencyCode, " +
				"a.ToHomeRate as CurrencyRate, " +
				"a.ForfeitedAmt as Credit, " +
				"LocalCredit=a.ForfeitedAmt*a.ToHomeRate, " +
				"'-' as BankRecon, " +
                "a.ForfeitedAmt as NetTotal, " +
                "LocalNetTotal=a.ForfeitedAmt*a.ToHomeRate, " +
				"Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
				"a.CreatedTimeStamp " +
                "from apdeposit a " +
				"left outer join paymentmethod b on a.depositpaymentmethod=b.paymentmethod " +
                "left outer join glmast c on b.BankAccount=c.AccNo " +
                "where a.ForfeitedAmt!=0 and b.BankAccount IS NOT NULL and a.HasForfeit='T' and a.ForfeitedDate>=@FromDate and a.ForfeitedDate<=@ToDate"; 

			myCmd.CommandTimeout = myCommandTimeOut;
			try
			{
				if (myFromDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
				}
				if (myToDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
				}
				conn.Open();
				SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
				myDA.Fill(myResultDataSet, MASTERTABLE);
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}	
		}
		
		/// <summary>
		/// Lists one credit per purchase invoice to its creditor code under DocType 'PB'. The local
		/// amount is the sum of the stored detail LocalNetAmount rather than a product of amount
		/// and rate.
		/// </summary>
		protected override void QueryAPInvoiceTable()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = conn;
			// The grouping includes the detail ProjNo and DeptNo, so an invoice split across
			// projects yields one row per project and department. For example, lines of 100 and 50
			// on project A and 30 on project B give credits of 150 and 30. Lines with zero
			// NetAmount are filtered out before grouping.
			myCmd.CommandText = 
				"Select Distinct a.DocKey, " +
				"'PB' as DocType, " +
				"a.DocDate, " +
				"a.CreditorCode as AccNo, " +
				"c.Description as AccDesc, " +
				"b.ProjNo, " +
				"b.DeptNo, " +
				"a.DocNo as RefNo, " +
				"a.Description, " +
	            "a.CurrencyCode, " +
				"a.CurrencyRate, " +
				"SUM(b.NetAmount) as Credit, " +
				"SUM(b.LocalNetAmount) as LocalCredit, " +
	            "SUM(b.NetAmount) as NetTotal, " +
	            "SUM(b.LocalNetAmount) as LocalNetTotal, " +
				"'-' as BankRecon, " +
				"Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
				"a.CreatedTimeStamp " +
				"from apinvoice a " +
				"left outer join apinvoicedtl b on a.dockey=b.dockey " +
				"left outer join glmast c on a.CreditorCode=c.AccNo " +
				"where b.NetAmount!=0 and a.CreditorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate Group By a.DocKey, a.DocDate, a.CreditorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp"; 

			myCmd.CommandTimeout = myCommandTimeOut;
			try
			{
				if (myFromDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
				}
				if (myToDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
				}
				conn.Open();
				SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
				myDA.Fill(myResultDataSet, MASTERTABLE);
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}	
		}

		/// <summary>
		/// Lists the debit side of purchase invoices, one row per detail line posted to the line's
		/// own AccNo with its SubTotal. Tax is posted separately by QueryAPInvoiceTaxTable to the
		/// tax account.
		/// </summary>
		protected override void QueryAPInvoiceDetailTable()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = conn;
			// Tax and LocalTax are shown only when the line has a TaxType, so an untaxed line
			// shows null there whatever its Tax column holds. TaxRate comes from the taxtype join
			// and is null for such lines too.
			myCmd.CommandText = 
				"Select a.DocKey, " +
				"'PB' as DocType, " +
				"a.DocDate, " +
				"b.AccNo, " +
				"d.Description as AccDesc, " +
				"b.ProjNo, " +
				"b.DeptNo, " +
				"a.DocNo as RefNo, " +
				"b.Description, " +
				"a.CurrencyCode, " +
				"a.CurrencyRate, " +
                "b.SubTotal as Debit, " +
                "b.LocalSubTotal as LocalDebit, " +
                "b.SubTotal as NetTotal, " +
                "b.LocalSubTotal as LocalNetTotal, " +
                "Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, " +
                "c.TaxRate, " +
                "LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, " +
                "b.TaxType, " +
                "'-' as BankRecon, " +
				"Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
				"a.CreatedTimeStamp, " +
                "b.Seq " +
				"from apinvoice a " +
				"left outer join apinvoicedtl b on a.dockey=b.dockey " +
                "left outer join taxtype c on b.taxtype=c.taxtype " +
                "left outer join glmast d on b.AccNo=d.AccNo " +
				"where b.SubTotal!=0 and b.AccNo IS NOT NULL and a.DocDate>=@FromDate and a.DocDate<=@ToDate"; 

			myCmd.CommandTimeout = myCommandTimeOut;
			try
			{
				if (myFromDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
				}
				if (myToDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
				}
				conn.Open();
				SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
				myDA.Fill(myResultDataSet, MASTERTABLE);
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}	
		}

		/// <summary>
		/// Lists the tax debits of purchase invoices, one row per taxed detail line. Each row is
		/// posted to the TaxAccNo of the line's tax type and uses that tax type's description.
		/// </summary>
		protected override void QueryAPInvoiceTaxTable()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = conn;
			// Skips lines with zero tax and lines with no tax type. Amounts are taken from the
			// stored Tax and LocalTax, with no rate applied here.
			myCmd.CommandText = 
				"Select a.DocKey, " +
				"'PB' as DocType, " +
				"a.DocDate, " +
				"c.TaxAccNo as AccNo, " +
				"d.Description as AccDesc, " +
				"b.ProjNo, " +
				"b.DeptNo, " +
				"a.DocNo as RefNo, " +
				"c.Description, " +
				"a.CurrencyCode, " +
				"a.CurrencyRate, " +
                "b.Tax as Debit, " +
                "b.LocalTax as LocalDebit, " +
                "b.Tax as NetTotal, " +
                "b.LocalTax as LocalNetTotal, " +
				"'-' as BankRecon, " +
				"Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
				"a.CreatedTimeStamp, " +
                "b.Seq " +			
				"from apinvoice a " +
				"left outer join apinvoicedtl b on a.dockey=b.dockey " +
				"left outer join taxtype c on b.taxtype=c.taxtype " +
				"left outer join glmast d on c.TaxAccNo=d.AccNo " +
				"where b.Tax!=0 and b.taxtype is not null and a.DocDate>=@FromDate and a.DocDate<=@ToDate"; 

			myCmd.CommandTimeout = myCommandTimeOut;
			try
			{
				if (myFromDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
				}
				if (myToDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
				}
				conn.Open();
				SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
				myDA.Fill(myResultDataSet, MASTERTABLE);
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}	
		}
		/// <summary>
		/// Mirrors QueryAPInvoiceTable for debit notes, reading apdn and apdndtl under DocType
		/// 'PD'.
		/// </summary>
		protected override void QueryAPDNTable()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = conn;
			// Produces one credit row per debit note, project and department, summing NetAmount
			// and LocalNetAmount. Zero-amount lines are filtered out before grouping, as in the
			// invoice query.
			myCmd.CommandText = 
				"Select Distinct a.DocKey, " +
				"'PD' as DocType, " +
				"a.DocDate, " +
				"a.CreditorCode as AccNo, " +
				"c.Description as AccDesc, " +
				"b.ProjNo, " +
				"b.DeptNo, " +
				"a.DocNo as RefNo, " +
				"a.Description, " +
	            "a.CurrencyCode, " +
				"a.CurrencyRate, " +
				"SUM(b.NetAmount) as Credit, " +
				"SUM(b.LocalNetAmount) as LocalCredit, " +
	            "SUM(b.NetAmount) as NetTotal, " +
	            "SUM(b.LocalNetAmount) as LocalNetTotal, " +
				"'-' as BankRecon, " +
				"Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, " +
				"a.CreatedTimeStamp " +
				"from apdn a " +
				"left outer join apdndtl b on a.dockey=b.dockey " +
				"left outer join glmast c on a.CreditorCode=c.AccNo " +
				"where b.NetAmount!=0 and a.CreditorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate Group By a.DocKey, a.DocDate, a.CreditorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp"; 

			myCmd.CommandTimeout = myCommandTimeOut;
			try
			{
				if (myFromDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
				}
				if (myToDate.EditValue != null)
				{
					myCmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
				}
				else
				{
					myCmd.Parameters.AddWithValue("@ToDate", DateTime.MaxValue.Date);
				}
				conn.Open();
				SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
				myDA.Fill(myResultDataSet, MASTERTABLE);
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}	
		}
    }
}
