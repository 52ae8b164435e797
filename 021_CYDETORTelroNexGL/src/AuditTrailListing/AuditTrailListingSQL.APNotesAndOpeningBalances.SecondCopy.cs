/*
 * Runs fixed SQL Server queries that add audit-trail rows to the MASTERTABLE of myResultDataSet.
 * The rows cover supplier debit and credit notes with their detail and tax lines inside the chosen
 * date range, general-ledger balances brought forward by period from OBalance and PBalance, and
 * customer and supplier documents dated before myActualDate, labelled 'OB'. Each method creates
 * and opens its own connection, binds parameters from fields shared across the class (myFromDate,
 * myToDate, myFromPeriodNo, myToPeriodNo, myActualDate, myCommandTimeOut), lets a SqlDataAdapter
 * append the result, and closes the connection in finally. Beyond those fields the methods share
 * only the result table, so each one's rows are added beside the rows of the others.
 */
using System;
using System.Linq;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    /// <summary>
    /// SQL Server version of the audit-trail queries. Every override fills MASTERTABLE of
    /// myResultDataSet, so the column aliases of each SELECT must match that table's columns.
    /// Columns a query does not select stay null in its rows, which is how a debit-only query
    /// leaves Credit empty.
    /// </summary>
    public class AuditTrailListingSQL : AuditTrailListing
    {
        /// <summary>
        /// Adds one Debit row per supplier debit note detail line dated within the range, posted to
        /// the line's own account. The WHERE clause tests columns of b, so headers without detail
        /// rows drop out, because NULL!=0 is not true.
        /// </summary>
        protected override void QueryAPDNDetailTable()
        {
            // The connection is local to this method, opened below and closed in finally, so no
            // connection state carries over between the query methods. They share only the fields
            // read for parameters and the result dataset.
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // Tax and LocalTax are shown only when the line has a tax type, so a line without one
            // reports no tax even if its Tax column holds a value. Cancelled is 'T' for cancelled
            // notes and null for all others. BankRecon is a fixed '-' so these rows still fill the
            // shared column.
            string selectCmd = "Select " +
                " a.DocKey, 'PD' as DocType, a.DocDate, b.AccNo, d.Description as AccDesc, b.ProjNo, "+
                " b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, "+
                " b.SubTotal as Debit, b.LocalSubTotal as LocalDebit, b.SubTotal as NetTotal, "+
                " b.LocalSubTotal as LocalNetTotal, Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, "+
                " c.TaxRate, LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, b.TaxType, "+
                " '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from apdn a "+
                " left outer join apdndtl b on a.dockey=b.dockey "+
                " left outer join taxtype c on b.taxtype=c.taxtype "+
                "left outer join glmast d on b.AccNo=d.AccNo " +
                " where b.SubTotal!=0 and b.AccNo IS NOT NULL and a.DocDate>=@FromDate and a.DocDate<=@ToDate";

            // The statement text is fixed. The values that change from call to call reach it only
            // through the @FromDate and @ToDate parameters bound below, never by being pasted into
            // the SQL.
            mySql.CommandText = selectCmd;
            // The timeout is set on each command. Without this line, SqlCommand's default of 30
            // seconds would apply instead of the shared myCommandTimeOut.
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                // With no start date chosen, the range starts at the fiscal year's actual data
                // start period. Both bounds drop the time of day.
                if (myFromDate.EditValue != null)
                {
                    // AddWithValue takes its SQL type from the .NET value, here a DateTime. .Date
                    // sets the time to midnight, so a start of 5 March 14:30 binds as 5 March
                    // 00:00 and the whole first day is inside the range.
                    mySql.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    // GetOrCreate is reached only on this branch, so the fiscal-year lookup runs
                    // only when the start editor is empty.
                    mySql.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                // With no end date chosen, the range runs to the latest date SQL Server can hold.
                if (myToDate.EditValue != null)
                {
                    mySql.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    // SqlDateTime.MaxValue is 9999-12-31 23:59:59.997, and taking .Date gives
                    // 9999-12-31 at midnight, which is the value bound here.
                    mySql.Parameters.AddWithValue("@ToDate", System.Data.SqlTypes.SqlDateTime.MaxValue.Value.Date);
                }

                // A SqlException, including one from Open, is passed to
                // DataError.HandleSqlException instead of propagating. Other exceptions leave the
                // method after the finally block has run.
                myDB.Open();
                // The adapter uses mySql as its select command. Because the connection is already
                // open, Fill leaves it open instead of opening and closing it itself, which is why
                // the finally block closes it.
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                // Fill appends rows to MASTERTABLE and does not clear it. Under the adapter's
                // default missing-schema action, a missing table or column is added from the
                // result set's columns.
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // When the error comes from Open, the query never runs and no rows from this
                // method are added to MASTERTABLE.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // Runs on every path, so the connection is released even when the query fails.
                myDB.Close();
                // Close raises no error on a connection that never opened, so this block also runs
                // cleanly when parameter binding or FiscalYear.GetOrCreate throws before Open.
                myDB.Dispose();
            }
        }

        /// <summary>
        /// Adds one Debit row per taxed detail line of a supplier debit note, posted to the tax
        /// type's TaxAccNo and described by the tax type. Lines with zero tax or no tax type give
        /// no row.
        /// </summary>
        protected override void QueryAPDNTaxTable()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // No Tax, TaxRate or TaxType column is selected, so tax rows carry the amount only in
            // Debit and NetTotal, unlike the detail rows. A TaxType code with no match in taxtype
            // still passes the filter and gives a row whose AccNo, AccDesc and Description are
            // null.
            string selectCmd = "Select " +
                " a.DocKey, 'PD' as DocType, a.DocDate, c.TaxAccNo as AccNo, d.Description as AccDesc, "+
                " b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description, a.CurrencyCode, "+
                " a.CurrencyRate, b.Tax as Debit, b.LocalTax as LocalDebit, "+
                " b.Tax as NetTotal, b.LocalTax as LocalNetTotal, "+
                " '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from apdn a "+
                " left outer join apdndtl b on a.dockey=b.dockey "+
                " left outer join taxtype c on b.taxtype=c.taxtype " +
                "left outer join glmast d on c.TaxAccNo=d.AccNo " +
                " where b.Tax!=0 and b.taxtype is not null and a.DocDate>=@FromDate and a.DocDate<=@ToDate";
            
            mySql.CommandText = selectCmd;
            // Each query method sets its own timeout from the same field, so changing
            // myCommandTimeOut affects every query in the class.
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                // The range rules are those of QueryAPDNDetailTable. An empty start editor falls
                // back to the fiscal year's ActualDataStartPeriod, and an empty end editor falls
                // back to the SqlDateTime maximum, both at midnight.
                if (myFromDate.EditValue != null)
                {
                    mySql.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    mySql.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null)
                {
                    mySql.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    mySql.Parameters.AddWithValue("@ToDate", System.Data.SqlTypes.SqlDateTime.MaxValue.Value.Date);
                }

                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                // The tax rows are added after whatever MASTERTABLE already holds, such as the
                // detail rows of the same notes when QueryAPDNDetailTable has run first.
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }

        /// <summary>
        /// Adds the creditor side of each supplier credit note as a Debit row on the creditor's
        /// account. Grouping by ProjNo and DeptNo gives one row per document for each project and
        /// department pair. Lines of 100 and 50 under P1 and 30 under P2 become rows of 150 and 30.
        /// Lines with zero NetAmount are left out of the sums.
        /// </summary>
        protected override void QueryAPCNTable()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // DISTINCT collapses only rows that are equal in every selected column. DocKey is
            // selected, so rows of two different notes never merge. AccNo is the header's
            // CreditorCode and Description is the header's, not a line's.
            string selectCmd = "Select Distinct" +
                " a.DocKey, 'PC' as DocType, a.DocDate, a.CreditorCode as AccNo, c.Description as AccDesc, b.ProjNo, "+
                " b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, "+
                " SUM(b.NetAmount) as Debit, SUM(b.LocalNetAmount) as LocalDebit, SUM(b.NetAmount) as NetTotal, "+
                " SUM(b.LocalNetAmount) as LocalNetTotal, "+
                " '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from apcn a "+
                " left outer join apcndtl b on a.dockey=b.dockey "+
                " left outer join glmast c on a.CreditorCode=c.AccNo " +
                " where b.NetAmount!=0 and a.CreditorCode IS NOT NULL and DocDate>=@FromDate and DocDate<=@ToDate"+
                " Group By a.DocKey, a.DocDate, a.CreditorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, " +
                " a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";

            mySql.CommandText = selectCmd;
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                // Unlike the AR and AP opening-balance queries, this one takes its bounds from the
                // date editors. It therefore covers notes inside the report range, not those dated
                // before it.
                if (myFromDate.EditValue != null)
                {
                    mySql.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    mySql.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null)
                {
                    mySql.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    mySql.Parameters.AddWithValue("@ToDate", System.Data.SqlTypes.SqlDateTime.MaxValue.Value.Date);
                }

                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                // A note whose lines all carry the same ProjNo and DeptNo adds exactly one
                // creditor row. A note with no non-zero lines adds none, because the WHERE clause
                // tests b.NetAmount.
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }

        /// <summary>
        /// Credit-note detail lines go to the Credit side, opposite the creditor row added by
        /// QueryAPCNTable.
        /// </summary>
        protected override void QueryAPCNDetailTable()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // The column set is that of QueryAPDNDetailTable, with SubTotal moved to Credit and
            // LocalCredit. It keeps b.Seq, which the summed creditor row of QueryAPCNTable does
            // not select because that row spans several lines.
            string selectCmd = "Select " +
                " a.DocKey, 'PC' as DocType, a.DocDate, b.AccNo, d.Description as AccDesc, b.ProjNo, " +
                " b.DeptNo, a.DocNo as RefNo, b.Description, a.CurrencyCode, a.CurrencyRate, " +
                " b.SubTotal as Credit, b.LocalSubTotal as LocalCredit, b.SubTotal as NetTotal, "+
                " b.LocalSubTotal as LocalNetTotal, Tax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.Tax END, "+
                " c.TaxRate, LocalTax=CASE WHEN b.TaxType IS NULL THEN NULL ELSE b.LocalTax END, b.TaxType, "+
                " '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from apcn a "+
                " left outer join apcndtl b on a.dockey=b.dockey "+
                " left outer join taxtype c on b.taxtype=c.taxtype " +
                "left outer join glmast d on b.AccNo=d.AccNo " +
                " where b.SubTotal!=0 and b.AccNo IS NOT NULL and a.DocDate>=@FromDate and a.DocDate<=@ToDate";

            mySql.CommandText = selectCmd;
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                // Same date binding as the other range queries. Both bounds drop the time of day,
                // and each falls back on its own when its editor is empty.
                if (myFromDate.EditValue != null)
                {
                    mySql.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    mySql.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null)
                {
                    mySql.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    mySql.Parameters.AddWithValue("@ToDate", System.Data.SqlTypes.SqlDateTime.MaxValue.Value.Date);
                }
                
                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }

        /// <summary>
        /// Tax of credit-note lines goes to Credit on the tax type's TaxAccNo. Lines with zero tax
        /// or no tax type are skipped.
        /// </summary>
        protected override void QueryAPCNTaxTable()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // Together with QueryAPCNDetailTable (line SubTotals as Credit) and QueryAPCNTable
            // (summed NetAmount as Debit on the creditor), this adds the third kind of row for a
            // supplier credit note: its tax on TaxAccNo.
            string selectCmd = "Select " +
                " a.DocKey, 'PC' as DocType, a.DocDate, c.TaxAccNo as AccNo, d.Description as AccDesc, "+
                " b.ProjNo, b.DeptNo, a.DocNo as RefNo, c.Description, a.CurrencyCode, a.CurrencyRate, " +
                " b.Tax as Credit, b.LocalTax as LocalCredit, "+
                " b.Tax as NetTotal, b.LocalTax as LocalNetTotal, "+
                " '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp, b.Seq from apcn a "+
                " left outer join apcndtl b on a.dockey=b.dockey "+
                " left outer join taxtype c on b.taxtype=c.taxtype " +
                "left outer join glmast d on c.TaxAccNo=d.AccNo " +
                " where b.Tax!=0 and b.taxtype is not null and a.DocDate>=@FromDate and a.DocDate<=@ToDate";

            mySql.CommandText = selectCmd;
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                // A start date in the editor is used as it stands. Otherwise the fiscal year
                // supplies the start, so the three credit-note queries always share the same
                // bounds within one run.
                if (myFromDate.EditValue != null)
                {
                    mySql.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
                }
                else
                {
                    mySql.Parameters.AddWithValue("@FromDate", FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date);
                }

                if (myToDate.EditValue != null)
                {
                    mySql.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
                }
                else
                {
                    mySql.Parameters.AddWithValue("@ToDate", System.Data.SqlTypes.SqlDateTime.MaxValue.Value.Date);
                }

                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // A failure here leaves the credit-note detail and creditor rows from the other
                // methods in MASTERTABLE, because each method fills the table on its own.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }

        protected override void QueryOBalance()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // DocDate turns the period number, read as year*12+month, into the last second of the
            // month before that period. Period 24289 gives month 1 of 2024 and the string
            // '1-1-2024', which becomes 2024-01-01 00:00:00; one second less is 2023-12-31
            // 23:59:59. A multiple of 12 maps to month 12 of the year before the quotient, so
            // 24300 gives '12-1-2024' and 2024-11-30 23:59:59. The string is parsed month first,
            // so it relies on the session's date order being month-day-year. CurrencyRate is the
            // home amount over the foreign amount, taken from the debit side first and otherwise
            // from the credit side: DR 100 with HomeDR 430 gives 4.3, and equal amounts give 1.
            // Because DR=HomeDR is tested first, a zero DR with a zero HomeDR gives 1 without
            // looking at CR. When no case matches, the rate is null. Zero debit and credit amounts
            // become null, and NetTotal takes DR when it is non-zero, else CR.
            string selectCmd = "Select " +
                " 1 as No, 'OB' as DocType, DATEADD(s,-1,DATEADD(mm, DATEDIFF(m,0,CASE WHEN a.periodno%12=0 THEN '12-1-'+CAST((a.periodno-12)/12 AS VARCHAR) "+
                " ELSE CAST(a.periodno%12 AS VARCHAR)+'-1-'+cast(a.periodno/12 AS VARCHAR) END),0)) AS DocDate, a.AccNo, " +
                " b.Description as AccDesc, a.ProjNo, a.DeptNo, 'B/F' as RefNo, "+
                "'BALANCE B/F' as Description, b.CurrencyCode, CurrencyRate=CASE WHEN a.DR IS NOT NULL " +
                " And a.DR=a.HomeDR THEN 1 WHEN a.DR IS NOT NULL AND a.DR!=a.HomeDR AND a.DR!=0 AND a.HomeDR!=0 THEN a.HomeDR/a.DR WHEN a.CR IS NOT NULL " +
                " And a.CR=a.HomeCR THEN 1 WHEN a.CR IS NOT NULL AND a.CR!=a.HomeCR AND a.CR!=0 AND a.HomeCR!=0 THEN a.HomeCR/a.CR END, "+
                " Debit=CASE WHEN a.DR!=0 THEN a.DR END, " +
                " Credit=CASE WHEN a.CR!=0 THEN a.CR END, "+
                " LocalDebit=CASE WHEN a.HomeDR!=0 THEN a.HomeDR END, " +
                " LocalCredit=CASE WHEN a.HomeCR!=0 THEN a.HomeCR END, "+
                " NetTotal=CASE WHEN a.DR!=0 THEN a.DR ELSE a.CR END, "+
                " LocalNetTotal=CASE WHEN a.HomeDR!=0 THEN a.HomeDR ELSE a.HomeCR END, "+
                " '-' as BankRecon from "+
                " OBalance a left outer join glmast b on a.accno=b.accno where a.AccNo NOT IN (SELECT AccNo FROM DEBTOR UNION SELECT AccNo FROM CREDITOR) and "+
                " (a.DR!=0 or a.CR!=0) and a.PeriodNo=@FromPeriodNo ";
            // Under SQL Server's default ANSI_NULLS behaviour, a null AccNo in DEBTOR or CREDITOR
            // makes NOT IN unknown for every row, and the query then returns nothing. An account
            // missing from glmast still gives a row, with a null AccDesc and a null CurrencyCode.
            mySql.CommandText = selectCmd;
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                // A zero period number leaves @FromPeriodNo unbound, while the query text still
                // refers to it.
                if (myFromPeriodNo != 0)
                {
                    // myFromPeriodNo is compared directly with a.PeriodNo, so it must use the same
                    // year*12+month form. For example, 24289 selects month 1 of 2024.
                    mySql.Parameters.AddWithValue("@FromPeriodNo", myFromPeriodNo);
                }
                
                // If the parameter was left unbound, the server rejects the statement at this
                // point or at Fill. The resulting SqlException goes to
                // DataError.HandleSqlException, and no opening-balance rows are added.
                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }

        protected override void QueryPBalance()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // The +1 month makes DocDate the last second of the period's own month, one month
            // later than in QueryOBalance. Period 24289 gives 2024-02-01 less one second, which is
            // 2024-01-31 23:59:59. The period encoding, currency rate and null-for-zero rules are
            // the same as in QueryOBalance.
            string selectCmd = "Select " +
                " 1 as No, 'OB' as DocType, DATEADD(s,-1,DATEADD(mm, DATEDIFF(m,0,CASE WHEN a.periodno%12=0 THEN '12-1-'+CAST((a.periodno-12)/12 AS VARCHAR) "+
                " ELSE CAST(a.periodno%12 AS VARCHAR)+'-1-'+cast(a.periodno/12 AS VARCHAR) END)+1,0)) AS DocDate, a.AccNo, " +
                " b.Description as AccDesc, a.ProjNo, a.DeptNo, 'B/F' as RefNo, "+
                "'BALANCE B/F' as Description, b.CurrencyCode, CurrencyRate=CASE WHEN a.DR IS NOT NULL " +
                " And a.DR=a.HomeDR THEN 1 WHEN a.DR IS NOT NULL AND a.DR!=a.HomeDR AND a.DR!=0 AND a.HomeDR!=0 THEN a.HomeDR/a.DR WHEN a.CR IS NOT NULL " +
                " And a.CR=a.HomeCR THEN 1 WHEN a.CR IS NOT NULL AND a.CR!=a.HomeCR AND a.CR!=0 AND a.HomeCR!=0 THEN a.HomeCR/a.CR END, " +
                " Debit=CASE WHEN a.DR!=0 THEN a.DR END, " +
                " Credit=CASE WHEN a.CR!=0 THEN a.CR END, " +
                " LocalDebit=CASE WHEN a.HomeDR!=0 THEN a.HomeDR END, " +
                " LocalCredit=CASE WHEN a.HomeCR!=0 THEN a.HomeCR END, " +
                " NetTotal=CASE WHEN a.DR!=0 THEN a.DR ELSE a.CR END, " +
                " LocalNetTotal=CASE WHEN a.HomeDR!=0 THEN a.HomeDR ELSE a.HomeCR END, " +
                " '-' as BankRecon from " +
                " PBalance a left outer join glmast b on a.accno=b.accno where a.AccNo NOT IN (SELECT AccNo FROM DEBTOR UNION SELECT AccNo FROM CREDITOR) and "+
                "(a.DR!=0 or a.CR!=0) and a.PeriodNo>=@FromPeriodNo and a.PeriodNo<@ToPeriodNo";
            mySql.CommandText = selectCmd;
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                // Each bound has its own test, so a non-zero From with a zero To still leaves
                // @ToPeriodNo unbound, and the statement fails just as in QueryOBalance.
                if (myFromPeriodNo != 0)
                {
                    mySql.Parameters.AddWithValue("@FromPeriodNo", myFromPeriodNo);
                }
                if (myToPeriodNo != 0)
                {
                    mySql.Parameters.AddWithValue("@ToPeriodNo", myToPeriodNo);
                }
                
                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                // These rows have the same DocType 'OB' and RefNo 'B/F' as the rows of
                // QueryOBalance. Only their DocDate and the source table tell them apart in
                // MASTERTABLE.
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }

        /// <summary>
        /// Adds 'OB' Credit rows for customer payments dated before myActualDate, summing each
        /// header's non-zero detail PaymentAmt. A detail counts when IsRCHQ is 'F', or when it is
        /// 'T' and RCHQDate is on or after the actual date. With 2024-01-01, a 'T' detail dated
        /// 2024-01-05 counts and one dated 2023-12-20 does not. A null IsRCHQ never counts. ProjNo
        /// and DeptNo come from the header, not from the lines.
        /// </summary>
        protected override void QueryARPaymentOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            // The selected columns include No but not DocKey, so these rows can be told apart from
            // the range queries' rows by a No of 1 and a null DocKey.
            mySql.Connection = myDB;
            // The HAVING conditions test only grouped columns, so they filter headers just as a
            // WHERE clause would. DocKey is not grouped, so headers that agree in every grouped
            // column are summed into one row.
            string selectCmd = "Select 1 as No, 'OB' as DocType, " +
                "a.DocDate, a.DebtorCode as AccNo, e.Description as AccDesc,a.ProjNo, a.DeptNo, "+
                "a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, "+
                "SUM(b.PaymentAmt) as Credit, SUM(b.LocalPaymentAmt) as LocalCredit, SUM(b.PaymentAmt) as NetTotal, "+
                "SUM(b.LocalPaymentAmt) as LocalNetTotal, "+
                "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp " +
                "from arpayment a left outer join arpaymentdtl b on a.dockey=b.dockey left outer join glmast e on a.DebtorCode=e.AccNo "+
                "where b.PaymentAmt!=0 and ((b.IsRCHQ='T' and b.RCHQDate>=@Date) or b.IsRCHQ='F') Group By " +
                "a.DocDate, a.DebtorCode, e.Description, a.ProjNo, a.DeptNo, a.DocNo, a.Description, a.CurrencyCode, "+
                "a.ToHomeRate, a.Cancelled, a.CreatedTimeStamp having a.DebtorCode IS NOT NULL and a.docdate<@ActualDate";

            mySql.CommandText = selectCmd;
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                // Both dates are bound only when both period numbers are non-zero, while the query
                // text always refers to them.
                if (myFromPeriodNo != 0 && myToPeriodNo != 0)
                {
                    // Both parameters get the same date. @Date limits which detail lines count,
                    // and @ActualDate limits which headers count. The strict < leaves out payments
                    // dated on the actual date itself.
                    mySql.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                    mySql.Parameters.AddWithValue("@Date", myActualDate.Date);
                }
                
                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }

        /// <summary>
        /// Same as QueryARPaymentOBalanceTable, but for customer refunds, which go to the Debit
        /// side.
        /// </summary>
        protected override void QueryARRefundOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // This SQL differs from QueryARPaymentOBalanceTable only in the tables it reads and in
            // its Debit and LocalDebit aliases. The two stay in step only if their filters and
            // GROUP BY are changed together.
            string selectCmd = "Select 1 as No, 'OB' as DocType, " +
                "a.DocDate, a.DebtorCode as AccNo, e.Description as AccDesc,a.ProjNo, a.DeptNo,"+
                "a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate,"+
                "SUM(b.PaymentAmt) as Debit, SUM(b.LocalPaymentAmt) as LocalDebit, SUM(b.PaymentAmt) as NetTotal,"+
                "SUM(b.LocalPaymentAmt) as LocalNetTotal,"+
                "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp " +
                "from arrefund a left outer join arrefunddtl b on a.dockey=b.dockey left outer join glmast e on a.DebtorCode=e.AccNo "+
                "where b.PaymentAmt!=0 and ((b.IsRCHQ='T' and b.RCHQDate>=@Date) or b.IsRCHQ='F') Group By "+
                "a.DocDate, a.DebtorCode, e.Description, a.ProjNo, a.DeptNo, a.DocNo, a.Description, a.CurrencyCode,"+
                "a.ToHomeRate, a.Cancelled, a.CreatedTimeStamp having a.DebtorCode IS NOT NULL and a.docdate<@ActualDate";

            mySql.CommandText = selectCmd;
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                // The test is on the period numbers, not on myActualDate, so a set actual date is
                // still not bound while either period number is zero.
                if (myFromPeriodNo != 0 && myToPeriodNo != 0)
                {
                    mySql.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                    mySql.Parameters.AddWithValue("@Date", myActualDate.Date);
                }

                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }

        /// <summary>
        /// Adds 'OB' Debit rows for customer invoices dated before myActualDate: one row per
        /// invoice for each line ProjNo and DeptNo pair, summing NetAmount and LocalNetAmount of
        /// non-zero lines. Invoices without a DebtorCode or without non-zero lines add nothing.
        /// </summary>
        protected override void QueryARInvoiceOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // DocKey is grouped on but not selected. DISTINCT therefore merges rows of two
            // invoices only when every selected column, including DocNo, amounts and
            // CreatedTimeStamp, is equal.
            string selectCmd = "Select Distinct" +
                " 1 as No, 'OB' as DocType, a.DocDate, a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, " +
                " b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, "+
                " SUM(b.NetAmount) as Debit, SUM(b.LocalNetAmount) as LocalDebit, SUM(b.NetAmount) as NetTotal, "+
                " SUM(b.LocalNetAmount) as LocalNetTotal, "+
                " '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arinvoice a "+
                " left outer join arinvoicedtl b on a.dockey=b.dockey "+
                " left outer join glmast c on a.DebtorCode=c.AccNo " +
                " where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate<@ActualDate"+
                " Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, " +
                " a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";

            mySql.CommandText = selectCmd;
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromPeriodNo != 0 && myToPeriodNo != 0)
                {
                    // Only @ActualDate appears in this query, and no detail-level date is tested,
                    // so every non-zero line of an earlier invoice counts.
                    mySql.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                }

                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }

        /// <summary>
        /// As QueryARInvoiceOBalanceTable, for customer debit notes on the Debit side.
        /// </summary>
        protected override void QueryARDNOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // The text matches QueryARInvoiceOBalanceTable except for the ardn and ardndtl tables.
            // Grouping, DISTINCT and the date rule behave the same way.
            string selectCmd = "Select Distinct" +
                " 1 as No, 'OB' as DocType, a.DocDate, a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, " +
                " b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, "+
                " SUM(b.NetAmount) as Debit, SUM(b.LocalNetAmount) as LocalDebit, SUM(b.NetAmount) as NetTotal, "+
                " SUM(b.LocalNetAmount) as LocalNetTotal, "+
                " '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from ardn a "+
                " left outer join ardndtl b on a.dockey=b.dockey "+
                " left outer join glmast c on a.DebtorCode=c.AccNo " +
                " where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate<@ActualDate"+
                " Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, " +
                " a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";

            mySql.CommandText = selectCmd;
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromPeriodNo != 0 && myToPeriodNo != 0)
                {
                    // As with the invoices, the actual date is bound only when both period numbers
                    // are non-zero, and it is truncated to midnight, so notes dated that day are
                    // excluded.
                    mySql.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                }
                
                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }

        /// <summary>
        /// As QueryARInvoiceOBalanceTable, for customer credit notes on the Credit side.
        /// </summary>
        protected override void QueryARCNOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // The sums go to Credit and LocalCredit. NetTotal carries the same positive sum, so
            // the Debit or Credit column, not the sign, shows the side of the entry.
            string selectCmd = "Select Distinct" +
                " 1 as No, 'OB' as DocType, a.DocDate, a.DebtorCode as AccNo, c.Description as AccDesc, b.ProjNo, " +
                " b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, "+
                " SUM(b.NetAmount) as Credit, SUM(b.LocalNetAmount) as LocalCredit, SUM(b.NetAmount) as NetTotal, "+
                " SUM(b.LocalNetAmount) as LocalNetTotal, "+
                " '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from arcn a "+
                " left outer join arcndtl b on a.dockey=b.dockey "+
                " left outer join glmast c on a.DebtorCode=c.AccNo " +
                " where b.NetAmount!=0 and a.DebtorCode IS NOT NULL and DocDate<@ActualDate"+
                " Group By a.DocKey, a.DocDate, a.DebtorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, " +
                " a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";

            mySql.CommandText = selectCmd;
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                if (myFromPeriodNo != 0 && myToPeriodNo != 0)
                {
                    // The strict DocDate < @ActualDate leaves credit notes dated on the actual
                    // date to whichever other query covers the report range.
                    mySql.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                }
                
                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }

        /// <summary>
        /// As QueryARPaymentOBalanceTable, for supplier payments posted as Debit rows on the
        /// creditor account, with the same IsRCHQ and RCHQDate rule.
        /// </summary>
        protected override void QueryAPPaymentOBalanceTable()
        {
            System.Data.SqlClient.SqlConnection myDB = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand mySql = new System.Data.SqlClient.SqlCommand();
            mySql.Connection = myDB;
            // This reads the supplier tables and uses CreditorCode both for AccNo and for the
            // glmast join, where the customer payment query uses DebtorCode. The sums go to Debit.
            string selectCmd = "Select 1 as No, 'OB' as DocType, " +
                "a.DocDate, a.CreditorCode as AccNo, e.Description as AccDesc,a.ProjNo, a.DeptNo, "+
                "a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, "+
                "SUM(b.PaymentAmt) as Debit, SUM(b.LocalPaymentAmt) as LocalDebit, SUM(b.PaymentAmt) as NetTotal, "+
                "SUM(b.LocalPaymentAmt) as LocalNetTotal, "+
                "'-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp " +
                "from appayment a left outer join appaymentdtl b on a.dockey=b.dockey left outer join glmast e on a.CreditorCode=e.AccNo "+
                "where b.PaymentAmt!=0 and ((b.IsRCHQ='T' and b.RCHQDate>=@Date) or b.IsRCHQ='F') Group By " +
                "a.DocDate, a.CreditorCode, e.Description, a.ProjNo, a.DeptNo, a.DocNo, a.Description, a.CurrencyCode, "+
                "a.ToHomeRate, a.Cancelled, a.CreatedTimeStamp having a.CreditorCode IS NOT NULL and a.docdate<@ActualDate";

            mySql.CommandText = selectCmd;
            mySql.CommandTimeout = myCommandTimeOut;

            try
            {
                // Both dates are again the same value: @ActualDate bounds the header date and
                // @Date bounds the RCHQDate of 'T' detail lines.
                if (myFromPeriodNo != 0 && myToPeriodNo != 0)
                {
                    mySql.Parameters.AddWithValue("@ActualDate", myActualDate.Date);
                    mySql.Parameters.AddWithValue("@Date", myActualDate.Date);
                }
                
                myDB.Open();
                System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(mySql);
                // Like every method here, this appends to MASTERTABLE without clearing it, so its
                // rows sit beside the AR opening-balance rows added by the other methods.
                myAdapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDB.Close();
                myDB.Dispose();
            }
        }
    }
}
