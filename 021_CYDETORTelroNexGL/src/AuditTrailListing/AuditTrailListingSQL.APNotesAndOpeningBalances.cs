/*
 * Fills the shared result data set's MASTERTABLE with audit-trail rows from SQL Server: AP
 * debit-note and credit-note lines and their tax, AP credit-note creditor totals, general-ledger
 * opening and period balances, and AR and AP documents dated before myActualDate as
 * brought-forward rows. Every method follows one pattern. It opens its own connection, binds date
 * or period parameters from the form's fields, and lets a SqlDataAdapter add its rows to the same
 * table. All queries therefore alias their columns to one shared set: DocType, AccNo, AccDesc,
 * Debit or Credit, NetTotal and their local-currency twins. Any SqlException goes to
 * DataError.HandleSqlException, and the connection is closed and disposed on every path.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Utils;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.SearchFilter;
using System.Transactions;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public partial class AuditTrailListingSQL : AuditTrailListing
    {
        #region QueryAPDNDetailTable
        /// <summary>
        /// Returns AP debit-note detail lines (DocType 'PD') in the date range, one row per line,
        /// each a debit to the line's own account. SubTotal serves as both Debit and NetTotal. Tax
        /// and LocalTax come back null for lines with no TaxType, so a tax figure appears only
        /// where a tax type applies. The tax itself is posted as a separate row by
        /// QueryAPDNTaxTable.
        /// </summary>
        protected override void QueryAPDNDetailTable()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // Lines with a zero SubTotal or no account are dropped. Because these conditions test
            // the detail table, a header with no detail rows also yields nothing despite the outer
            // join. Cancelled comes back as 'T' for cancelled documents and null otherwise, and
            // Seq is passed through from the detail line.
            string strCommand =
		 "Select a.DocKey, 'PD' as DocType, a.DocDate, b.AccNo, d.Description as AccDesc, b.ProjNo, " +
                                "b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, b.SubTotal as Debit, " +
                                "b.LocalSubTotal as LocalDebit, b.SubTotal as NetTotal, b.LocalSubTotal as LocalNetTotal," +
                                "Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, c.TaxRate," +
                                "LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, b.TaxType, '-' as BankRecon," +
                                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq " +
                                "from apdn a left outer join apdndtl b on a.dockey=b.dockey " +
                                "left outer join taxtype c on b.taxtype=c.taxtype " +
                                "left outer join glmast d on b.AccNo=d.AccNo " +
                                "where b.SubTotal!=0 and b.AccNo IS NOT NULL " +
                                "and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // An empty from-date falls back to the fiscal year's ActualDataStartPeriod date.
                // Only the date part is bound either way, and the filter is inclusive
                // (DocDate>=@FromDate).
                if (myFromDate.EditValue != null)
                    myCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    myCommand.Parameters.AddWithValue("@FromDate", 
                        FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);

                // With no end date chosen, @ToDate is bound to the latest date so the range has
                // no upper limit.
                myCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

		        // The connection is opened inside the try, so a SqlException from opening is
		        // handled the same way as one from the query.
		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                // Fill adds these rows to MASTERTABLE next to the rows the other Query methods put
                // there, which is why every query uses the same column aliases.
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        // Only SqlException is caught. After it is handled the method returns normally and
		        // the caller carries on with the rows gathered so far.
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        // Close and Dispose run on every path, including the handled error and any other
		        // exception, so no connection is left open.
		        conn.Close();
		        conn.Dispose();
	        }
        }
        #endregion

        #region QueryAPDNTaxTable
        /// <summary>
        /// Returns one tax row per taxed AP debit-note line, posted as a debit to the tax type's
        /// TaxAccNo rather than to the line's account. The line's Tax and LocalTax are the amounts,
        /// and the tax type's Description is the text. Each tax row carries the same DocKey and Seq
        /// as the detail row that QueryAPDNDetailTable returns for that line.
        /// </summary>
        protected override void QueryAPDNTaxTable()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // Lines with zero tax or no tax type are dropped. AccDesc is looked up in glmast by
            // the tax account, not the line account, so it names the tax account.
            string strCommand =
		 "Select a.DocKey, 'PD' as DocType, a.DocDate, c.TaxAccNo as AccNo, d.Description as AccDesc, b.ProjNo, " +
                                "b.DeptNo, a.DocNo as RefNo, c.Description, a.CurrencyCode, a.CurrencyRate, b.Tax as Debit, " +
                                "b.LocalTax as LocalDebit, b.Tax as NetTotal, b.LocalTax as LocalNetTotal, '-' as BankRecon, " +
                                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq " +
                                "from apdn a left outer join apdndtl b on a.dockey=b.dockey " +
                                "left outer join taxtype c on b.taxtype=c.taxtype " +
                                "left outer join glmast d on c.TaxAccNo=d.AccNo " +
                                "where b.Tax!=0 and b.taxtype is not null " +
                                "and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                    myCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    myCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);

                myCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                da.Fill(myResultDataSet, MASTERTABLE);
            }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
	        }
        }
        #endregion

        #region QueryAPCNTable
        /// <summary>
        /// Returns the creditor side of each AP credit note (DocType 'PC'): detail NetAmount and
        /// LocalNetAmount are summed and posted as a debit to the creditor code. Grouping includes
        /// DocKey, ProjNo and DeptNo, so a note whose lines span two projects gives two rows. For
        /// example, lines of 100 and 50 in one project and 30 in another yield Debit 150 and Debit
        /// 30.
        /// </summary>
        protected override void QueryAPCNTable()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // The zero-amount filter acts on single lines before grouping. A line of 0 is left out
            // of the sum, but lines of 10 and -10 together still produce a row with Debit 0.
            string strCommand =
		 "Select Distinct a.DocKey, 'PC' as DocType, a.DocDate, a.CreditorCode as AccNo, c.Description as AccDesc, b.ProjNo, " +
                                "b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Debit, " +
                                "SUM(b.LocalNetAmount) as LocalDebit, SUM(b.NetAmount) as NetTotal, " +
                                "SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon," +
                                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp " +
                                "from apcn a left outer join apcndtl b on a.dockey=b.dockey left outer join glmast c on a.CreditorCode=c.AccNo where b.NetAmount!=0 and a.CreditorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate " +
                                "Group By a.DocKey, a.DocDate, a.CreditorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // With no from-date the lower bound is the fiscal year's ActualDataStartPeriod
                // date. @ToDate comes from ToDateParameter, as in the debit-note queries.
                if (myFromDate.EditValue != null)
                    myCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    myCommand.Parameters.AddWithValue("@FromDate", 
		                FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);

                myCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
	        }
        }
        #endregion

        #region QueryAPCNDetailTable
        /// <summary>
        /// Returns AP credit-note detail lines as credits to each line's account, the counterpart
        /// of the creditor debit from QueryAPCNTable. It matches QueryAPDNDetailTable column for
        /// column, except that SubTotal lands in Credit and LocalCredit instead of Debit and
        /// LocalDebit.
        /// </summary>
        protected override void QueryAPCNDetailTable()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // Tax and LocalTax are null when the line has no tax type. Lines with a zero SubTotal
            // or no account are left out, as is any note without detail rows.
            string strCommand =
		 "Select a.DocKey, 'PC' as DocType, a.DocDate, b.AccNo, d.Description as AccDesc, b.ProjNo, " +
                                "b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, " +
                                "b.SubTotal as Credit, b.LocalSubTotal as LocalCredit, b.SubTotal as NetTotal, " +
                                "b.LocalSubTotal as LocalNetTotal, " +
                                "Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, c.TaxRate," +
                                "LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, b.TaxType, '-' as BankRecon," +
                                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq " +
                                "from apcn a left outer join apcndtl b on a.dockey=b.dockey " +
                                "left outer join taxtype c on b.taxtype=c.taxtype " +
                                "left outer join glmast d on b.AccNo=d.AccNo " +
                                "where b.SubTotal!=0 and b.AccNo IS NOT NULL " +
                                "and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // Same from-date fallback as the other date-range queries; both bounds are
                // inclusive.
                if (myFromDate.EditValue != null)
                    myCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    myCommand.Parameters.AddWithValue("@FromDate", 
		                FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);

                myCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
	        }
            }
        #endregion

        #region QueryAPCNTaxTable
        /// <summary>
        /// Posts the tax on each taxed AP credit-note line as a credit to the tax type's TaxAccNo,
        /// with Tax and LocalTax as the amounts. With QueryAPCNDetailTable's net credits and
        /// QueryAPCNTable's creditor debit, this gives the note's creditor, net and tax rows.
        /// </summary>
        protected override void QueryAPCNTaxTable()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // Only lines with a tax type and non-zero tax appear. AccDesc is the tax account's
            // glmast description.
            string strCommand =
		  "Select a.DocKey, 'PC' as DocType, a.DocDate, c.TaxAccNo as AccNo, d.Description as AccDesc, b.ProjNo, " +
                                "b.DeptNo, a.DocNo as RefNo, c.Description, a.CurrencyCode, a.CurrencyRate, " +
                                " b.Tax as Credit, b.LocalTax as LocalCredit, b.Tax as NetTotal, b.LocalTax as LocalNetTotal, '-' as BankRecon, " +
                                "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq " +
                                "from apcn a left outer join apcndtl b on a.dockey=b.dockey " +
                                "left outer join taxtype c on b.taxtype=c.taxtype " +
                                "left outer join glmast d on c.TaxAccNo=d.AccNo " +
                                "where b.Tax!=0 and b.taxtype is not null " +
                                "and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                if (myFromDate.EditValue != null)
                    myCommand.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                else
                    myCommand.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);

                myCommand.Parameters.AddWithValue("@ToDate", ToDateParameter);

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
            }
        }
        #endregion

        #region QueryOBalance        
        protected override void QueryOBalance()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // DocDate is rebuilt from PeriodNo as year*12+month, where a remainder of 0 means
            // month 12 of year (PeriodNo-12)/12. The text 'M-1-YYYY' becomes the first of that
            // month, and one second is subtracted, giving the last second of the previous month.
            // Example: PeriodNo 24241 gives 24241%12=1 and 24241/12=2020, so '1-1-2020' and
            // DocDate 2019-12-31 23:59:59. PeriodNo 24252 gives '12-1-2020' and DocDate 2020-11-30
            // 23:59:59.
            string strCommand =
		 "Select 1 as No, 'OB' as DocType, " +
                "DATEADD(s,-1,DATEADD(mm, DATEDIFF(m,0,CASE WHEN a.periodno%12=0 THEN '12-1-'+CAST((a.periodno-12)/12 AS VARCHAR) ELSE CAST(a.periodno%12 AS VARCHAR)+'-1-'+cast(a.periodno/12 AS VARCHAR) END),0)) AS DocDate, a.AccNo, b.Description as AccDesc, a.ProjNo, " +
                "a.DeptNo, 'B/F' as RefNo, 'BALANCE B/F' as Description, b.CurrencyCode, " +
                "CurrencyRate=CASE "+
                    "WHEN a.DR IS NOT NULL And a.DR=a.HomeDR THEN 1 " +
                    "WHEN a.DR IS NOT NULL AND a.DR!=a.HomeDR AND a.DR!=0 AND a.HomeDR!=0 THEN a.HomeDR/a.DR " +
                    "WHEN a.CR IS NOT NULL And a.CR=a.HomeCR THEN 1 " +
                    "WHEN a.CR IS NOT NULL AND a.CR!=a.HomeCR AND a.CR!=0 AND a.HomeCR!=0 THEN a.HomeCR/a.CR END, " +
                "Debit=CASE WHEN a.DR!=0 THEN a.DR END, Credit=CASE WHEN a.CR!=0 THEN a.CR END, " +
                "LocalDebit=CASE WHEN a.HomeDR!=0 THEN a.HomeDR END, LocalCredit=CASE WHEN a.HomeCR!=0 THEN a.HomeCR END, " +
                "NetTotal=CASE WHEN a.DR!=0 THEN a.DR ELSE a.CR END, " +
                "LocalNetTotal=CASE WHEN a.HomeDR!=0 THEN a.HomeDR ELSE a.HomeCR END, '-' as BankRecon " +
                "from OBalance a left outer join glmast b on a.accno=b.accno " +
                "where a.AccNo NOT IN (SELECT AccNo FROM DEBTOR UNION SELECT AccNo FROM CREDITOR) " +
                "and (a.DR!=0 or a.CR!=0) and a.PeriodNo=@FromPeriodNo ";
		    // In the query, CurrencyRate is the home amount over the foreign amount: on the debit
		    // side when DR is set, otherwise on the credit side, and 1 when the two are equal. For
		    // example, DR 100 with HomeDR 420 gives 4.2. Zero amounts become null in Debit, Credit
		    // and their local forms. NetTotal takes DR when it is non-zero and CR otherwise.
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // The period filter is an equality, so only balances stored under this one period
                // number are listed.
                if (myFromPeriodNo != 0)
                {
                    myCommand.Parameters.AddWithValue("@FromPeriodNo", myFromPeriodNo);
                }

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
	        }
        }
        #endregion

        #region QueryPBalance        
        protected override void QueryPBalance()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // Unlike QueryOBalance, one month is added before the second is taken off, so DocDate
            // is the last second of the period's own month. PeriodNo 24241 ('1-1-2020') gives
            // 1440+1 months from 1900, which is 2020-02-01, and then 2020-01-31 23:59:59.
            string strCommand =
		 "Select 1 as No, 'OB' as DocType," +
                "DATEADD(s,-1,DATEADD(mm, DATEDIFF(m,0,CASE WHEN a.periodno%12=0 THEN '12-1-'+CAST((a.periodno-12)/12 AS VARCHAR) ELSE CAST(a.periodno%12 AS VARCHAR)+'-1-'+cast(a.periodno/12 AS VARCHAR) END)+1,0)) AS DocDate, a.AccNo, b.Description as AccDesc, a.ProjNo, " +
                "a.DeptNo, 'B/F' as RefNo, 'BALANCE B/F' as Description, b.CurrencyCode, " +
                "CurrencyRate=CASE "+
                    "WHEN a.DR IS NOT NULL And a.DR=a.HomeDR THEN 1 " +
                    "WHEN a.DR IS NOT NULL AND a.DR!=a.HomeDR AND a.DR!=0 AND a.HomeDR!=0 THEN a.HomeDR/a.DR " +
                    "WHEN a.CR IS NOT NULL And a.CR=a.HomeCR THEN 1 " +
                    "WHEN a.CR IS NOT NULL AND a.CR!=a.HomeCR AND a.CR!=0 AND a.HomeCR!=0 THEN a.HomeCR/a.CR END, " +
                "Debit=CASE WHEN a.DR!=0 THEN a.DR END, Credit=CASE WHEN a.CR!=0 THEN a.CR END, " +
                "LocalDebit=CASE WHEN a.HomeDR!=0 THEN a.HomeDR END, LocalCredit=CASE WHEN a.HomeCR!=0 THEN a.HomeCR END, " +
                "NetTotal=CASE WHEN a.DR!=0 THEN a.DR ELSE a.CR END, " +
                "LocalNetTotal=CASE WHEN a.HomeDR!=0 THEN a.HomeDR ELSE a.HomeCR END, '-' as BankRecon " +
                "from PBalance a left outer join glmast b on a.accno=b.accno " +
                "where a.AccNo NOT IN (SELECT AccNo FROM DEBTOR UNION SELECT AccNo FROM CREDITOR) " +
                "and (a.DR!=0 or a.CR!=0) and a.PeriodNo>=@FromPeriodNo and a.PeriodNo<@ToPeriodNo";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // The bounds are half-open: with From 24241 and To 24244, periods 24241, 24242 and
                // 24243 are read.
                if (myFromPeriodNo != 0)
                {
                    myCommand.Parameters.AddWithValue("@FromPeriodNo", myFromPeriodNo);
                }

                if (myToPeriodNo != 0)
                {
                    myCommand.Parameters.AddWithValue("@ToPeriodNo", myToPeriodNo);
                }

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
	        }
        }
        #endregion

        #region QueryARPaymentOBalanceTable        
        protected override void QueryARPaymentOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // A detail line counts when IsRCHQ is 'F', or when it is 'T' with an RCHQDate on or
            // after @Date. Lines with an earlier RCHQDate, or any other IsRCHQ value including
            // null, are left out. The debtor and date tests sit in HAVING, which works because
            // both columns are grouping columns.
            string strCommand =
		 "Select 1 as No, 'OB' as DocType, a.DocDate, a.DebtorCode as AccNo, e.Description as AccDesc, a.ProjNo, " +
                                "a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, " +
                                "SUM(b.PaymentAmt) as Credit, " +
                                "SUM(b.LocalPaymentAmt) as LocalCredit, SUM(b.PaymentAmt) as NetTotal, " +
                                "SUM(b.LocalPaymentAmt) as LocalNetTotal, '-' as BankRecon," +
		                        "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp " +
                                "from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join glmast e on a.DebtorCode=e.AccNo where b.PaymentAmt!=0 and  ((b.IsRCHQ='T' and b.RCHQDate>=@Date) or b.IsRCHQ='F')" +
                                "Group By a.DocDate, a.DebtorCode, e.Description, a.ProjNo, a.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.ToHomeRate, a.Cancelled, a.CreatedTimeStamp "+
                                "having a.DebtorCode IS NOT NULL and a.docdate<@ActualDate";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // Both @ActualDate and @Date take myActualDate's date part, so the payment cutoff
                // and the RCHQDate cutoff are the same day.
                if(myFromPeriodNo!=0 && myToPeriodNo!=0)
                {
                    myCommand.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                    myCommand.Parameters.AddWithValue("@Date", myActualDate.Date);
                }

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
	        }
        }
        #endregion

        #region QueryARRefundOBalanceTable        
        protected override void QueryARRefundOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // Detail lines with IsRCHQ 'F', or 'T' with RCHQDate on or after @Date, are summed.
            // Zero-amount lines are dropped before grouping.
            string strCommand =
		"Select 1 as No, 'OB' as DocType, a.DocDate, a.DebtorCode as AccNo, e.Description as AccDesc, a.ProjNo, " +
                "a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, " +
                                "SUM(b.PaymentAmt) as Debit, SUM(b.LocalPaymentAmt) as LocalDebit, SUM(b.PaymentAmt) as NetTotal, " +
                                "SUM(b.LocalPaymentAmt) as LocalNetTotal, '-' as BankRecon," +
		                        "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp " +
                                "from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join glmast e on a.DebtorCode=e.AccNo where b.PaymentAmt!=0 and  ((b.IsRCHQ='T' and b.RCHQDate>=@Date) or b.IsRCHQ='F')" +
                                "Group By a.DocDate, a.DebtorCode, e.Description, a.ProjNo, a.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.ToHomeRate, a.Cancelled, a.CreatedTimeStamp "+
                                "having a.DebtorCode IS NOT NULL and a.docdate<@ActualDate";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                if(myFromPeriodNo!=0 && myToPeriodNo!=0)
                {
                    myCommand.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                    myCommand.Parameters.AddWithValue("@Date", myActualDate.Date);
                }

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
	        }
        }
        #endregion

        #region QueryARInvoiceOBalanceTable        
        protected override void QueryARInvoiceOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // The strict less-than keeps an invoice dated on @ActualDate out of these rows. The
            // header CurrencyRate is reported here, whereas the payment queries report ToHomeRate.
            string strCommand =

                 "Select Distinct 1 as No, 'OB' as DocType, a.DocDate, a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, " +
                                "b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Debit, " +
                                "SUM(b.LocalNetAmount) as LocalDebit, SUM(b.NetAmount) as NetTotal, "+
                                "SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon," +
		                        "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp "+
                                "from arinvoice a left outer join arinvoicedtl b on a.dockey=b.dockey left outer join glmast c on a.DebtorCode=c.AccNo where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate<@ActualDate "+
                                "Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // Only @ActualDate is used here. This query has no IsRCHQ test, so @Date is not
                // bound.
                if(myFromPeriodNo!=0 && myToPeriodNo!=0)
                {
                    myCommand.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                }

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
	        }
        }
        #endregion

        #region QueryARDNOBalanceTable        
        protected override void QueryARDNOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // Lines with zero NetAmount are dropped before summing, and notes without a debtor
            // code are skipped.
            string strCommand =

                 "Select Distinct 1 as No, 'OB' as DocType, a.DocDate, a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, " +
                                "b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Debit, " +
                                "SUM(b.LocalNetAmount) as LocalDebit, SUM(b.NetAmount) as NetTotal, "+
                                "SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon," +
		                        "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp "+
                                "from ardn a left outer join ardndtl b on a.dockey=b.dockey left outer join glmast c on a.DebtorCode=c.AccNo where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate<@ActualDate "+
                                "Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                if(myFromPeriodNo!=0 && myToPeriodNo!=0)
                {
                    myCommand.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                }

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
	        }
        }
        #endregion

        #region QueryARCNOBalanceTable        
        protected override void QueryARCNOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // Grouping by DocKey, ProjNo and DeptNo gives one credit row per note for each project
            // and department pair among its lines.
            string strCommand =

                 "Select Distinct 1 as No, 'OB' as DocType, a.DocDate, a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, " +
                                "b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Credit, " +
                                "SUM(b.LocalNetAmount) as LocalCredit, SUM(b.NetAmount) as NetTotal, " +
                                "SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon," +
		                        "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp "+
                                "from arcn a left outer join arcndtl b on a.dockey=b.dockey left outer join glmast c on a.DebtorCode=c.AccNo where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate<@ActualDate "+
                                "Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                if(myFromPeriodNo!=0 && myToPeriodNo!=0)
                {
                    myCommand.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                }

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
	        }
        }
        #endregion

        #region QueryAPPaymentOBalanceTable        
        protected override void QueryAPPaymentOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
            myCommand.Connection = conn; 
            // Same IsRCHQ rule as the AR payment query: a line counts when IsRCHQ is 'F', or when
            // it is 'T' with RCHQDate on or after @Date. The creditor and date tests are applied
            // in HAVING after grouping.
            string strCommand =
		 "Select 1 as No, 'OB' as DocType, a.DocDate, a.CreditorCode as AccNo, e.Description as AccDesc, a.ProjNo, " +
                                "a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, " +
                                "SUM(b.PaymentAmt) as Debit, SUM(b.LocalPaymentAmt) as LocalDebit, SUM(b.PaymentAmt) as NetTotal, " +
                                "SUM(b.LocalPaymentAmt) as LocalNetTotal, '-' as BankRecon," +
		                        "Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp " +
                                "from appayment a left outer join appaymentdtl b on a.dockey=b.dockey left outer join glmast e on a.CreditorCode=e.AccNo where b.PaymentAmt!=0 and  ((b.IsRCHQ='T' and b.RCHQDate>=@Date) or b.IsRCHQ='F')" +
                                "Group By a.DocDate, a.CreditorCode, e.Description, a.ProjNo, a.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.ToHomeRate, a.Cancelled, a.CreatedTimeStamp "+
                                "having a.CreditorCode IS NOT NULL and a.docdate<@ActualDate";
		    myCommand.CommandText = strCommand;
		    myCommand.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // @Date and @ActualDate both take myActualDate's date part and are bound only when
                // both period numbers are non-zero.
                if(myFromPeriodNo!=0 && myToPeriodNo!=0)
                {
                    myCommand.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                    myCommand.Parameters.AddWithValue("@Date", myActualDate.Date);
                }

		        conn.Open();
		        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                // These rows join the others in MASTERTABLE, with the creditor's description taken
                // from glmast by CreditorCode.
                da.Fill(myResultDataSet, MASTERTABLE);
	        }
	        catch (System.Data.SqlClient.SqlException ex)
	        {
		        DataError.HandleSqlException(ex);
	        }
	        finally
	        {
		        conn.Close();
		        conn.Dispose();
	        }
        }
        #endregion
    }
}
