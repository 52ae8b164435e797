/*
 * Loads opening-balance rows for creditor accounts from four payables document types: refunds,
 * invoices, debit notes and credit notes. Each method runs one aggregate query over a header table
 * joined to its detail table and the GL master, with a date cutoff. All four fill the same shared
 * result table, MASTERTABLE in myResultDataSet, so their rows add up in one table. Each row is
 * tagged 'OB' with No = 1.
 */
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public partial class AuditTrailListingSQL : AuditTrailListing
    {
        /// <summary>
        /// Adds one opening-balance credit row per refund header. The row sums the nonzero payment
        /// lines dated before the actual date.
        /// </summary>
        protected override void QueryAPRefundOBalanceTable()
        {
            SqlConnection dbCn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand dbCommand = new SqlCommand();
            dbCommand.Connection = dbCn;
            // The row's amounts sum only lines with a nonzero PaymentAmt. A line marked IsRCHQ='T'
            // counts only if its RCHQDate is on or after @Date. For example, a line returned on
            // the cutoff day itself is still counted. Cancelled comes out as 'T' for cancelled
            // documents and NULL otherwise. The HAVING clause drops headers with no creditor and
            // headers dated on or after @ActualDate.
            string mySql = @"Select 1 as No, 'OB' as DocType, a.DocDate, a.CreditorCode as AccNo, e.Description as AccDesc, a.ProjNo, a.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.ToHomeRate as CurrencyRate, SUM(b.PaymentAmt) as Credit, SUM(b.LocalPaymentAmt) as LocalCredit, SUM(b.PaymentAmt) as NetTotal, SUM(b.LocalPaymentAmt) as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from aprefund a left outer join aprefunddtl b on a.dockey=b.dockey left outer join glmast e on a.CreditorCode=e.AccNo where b.PaymentAmt!=0 and ((b.IsRCHQ='T' and b.RCHQDate>=@Date) or b.IsRCHQ='F') Group By a.DocDate, a.CreditorCode, e.Description, a.ProjNo, a.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.ToHomeRate, a.Cancelled, a.CreatedTimeStamp having a.CreditorCode IS NOT NULL and a.docdate<@ActualDate";
            dbCommand.CommandText = mySql;
            dbCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                // The date parameters are bound only when both period numbers are nonzero. If
                // either is zero, no parameters are added to the command.
                if (this.myFromPeriodNo != 0 && this.myToPeriodNo != 0)
                {
                    // .Date strips the time, so the cutoff falls at midnight. A document dated on
                    // the actual day itself fails docdate<@ActualDate and is left out. @Date gets
                    // the same value, so the returned-cheque test compares against that same
                    // midnight.
                    dbCommand.Parameters.AddWithValue("@ActualDate", this.myActualDate.Date);
                    dbCommand.Parameters.AddWithValue("@Date", this.myActualDate.Date);
                }
                dbCn.Open();
                SqlDataAdapter dbAdapter = new SqlDataAdapter(dbCommand);
                // Fill adds rows to MASTERTABLE rather than replacing it. Rows from earlier calls
                // on the same data set stay in place.
                dbAdapter.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlex)
            {
                // Only SqlException is handled here. Any other exception goes to the caller, but
                // the finally block still closes the connection.
                DataError.HandleSqlException(sqlex);
            }
            finally
            {
                // The connection is closed and disposed whether the query succeeded or threw, so
                // none is left open after each call.
                dbCn.Close();
                dbCn.Dispose();
            }
        }

        /// <summary>
        /// Adds opening-balance credit rows from invoices dated before the actual date. It keeps
        /// only detail lines with a nonzero NetAmount.
        /// </summary>
        protected override void QueryAPInvoiceOBalanceTable()
        {
            SqlConnection dbCn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand dbCommand = new SqlCommand();
            dbCommand.Connection = dbCn;
            // The grouping includes the detail ProjNo and DeptNo. An invoice whose lines span two
            // projects therefore yields two rows, each summing its own lines. Grouping by DocKey
            // keeps headers that share a DocNo apart.
            string mySql = @"Select Distinct 1 as No, 'OB' as DocType, a.DocDate, a.CreditorCode as AccNo, c.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Credit, SUM(b.LocalNetAmount) as LocalCredit, SUM(b.NetAmount) as NetTotal, SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from apinvoice a left outer join apinvoicedtl b on a.dockey=b.dockey left outer join glmast c on a.CreditorCode=c.AccNo where b.NetAmount!=0 and a.CreditorCode IS NOT NULL and DocDate<@ActualDate Group By a.DocKey, a.DocDate, a.CreditorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
            dbCommand.CommandText = mySql;
            dbCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                if (this.myFromPeriodNo != 0 && this.myToPeriodNo != 0)
                {
                    // This query uses only @ActualDate, so only that parameter is bound.
                    dbCommand.Parameters.AddWithValue("@ActualDate", this.myActualDate.Date);
                }
                dbCn.Open();
                SqlDataAdapter dbAdapter = new SqlDataAdapter(dbCommand);
                dbAdapter.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlex)
            {
                DataError.HandleSqlException(sqlex);
            }
            finally
            {
                dbCn.Close();
                dbCn.Dispose();
            }
        }

        /// <summary>
        /// Adds debit-note opening balances with the same shape and filters as the invoice query.
        /// Amounts go to the Credit columns.
        /// </summary>
        protected override void QueryAPDNOBalanceTable()
        {
            SqlConnection dbCn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand dbCommand = new SqlCommand();
            dbCommand.Connection = dbCn;
            string mySql = @"Select Distinct 1 as No, 'OB' as DocType, a.DocDate, a.CreditorCode as AccNo, c.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Credit, SUM(b.LocalNetAmount) as LocalCredit, SUM(b.NetAmount) as NetTotal, SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from apdn a left outer join apdndtl b on a.dockey=b.dockey left outer join glmast c on a.CreditorCode=c.AccNo where b.NetAmount!=0 and a.CreditorCode IS NOT NULL and DocDate<@ActualDate Group By a.DocKey, a.DocDate, a.CreditorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
            dbCommand.CommandText = mySql;
            dbCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                if (this.myFromPeriodNo != 0 && this.myToPeriodNo != 0)
                {
                    dbCommand.Parameters.AddWithValue("@ActualDate", this.myActualDate.Date);
                }
                dbCn.Open();
                SqlDataAdapter dbAdapter = new SqlDataAdapter(dbCommand);
                dbAdapter.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlex)
            {
                DataError.HandleSqlException(sqlex);
            }
            finally
            {
                dbCn.Close();
                dbCn.Dispose();
            }
        }

        /// <summary>
        /// Adds credit-note opening balances with the same filters as the invoice query. Here the
        /// sums go to Debit and LocalDebit instead of Credit, which puts credit notes on the other
        /// side of the listing.
        /// </summary>
        protected override void QueryAPCNOBalanceTable()
        {
            SqlConnection dbCn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand dbCommand = new SqlCommand();
            dbCommand.Connection = dbCn;
            // NetTotal and LocalNetTotal hold the same positive sums as the debit columns. Nothing
            // in this query negates them.
            string mySql = @"Select Distinct 1 as No, 'OB' as DocType, a.DocDate, a.CreditorCode as AccNo, c.Description as AccDesc, b.ProjNo, b.DeptNo, a.DocNo as RefNo, a.Description, a.CurrencyCode, a.CurrencyRate, SUM(b.NetAmount) as Debit, SUM(b.LocalNetAmount) as LocalDebit, SUM(b.NetAmount) as NetTotal, SUM(b.LocalNetAmount) as LocalNetTotal, '-' as BankRecon, Cancelled=CASE WHEN a.Cancelled='T' THEN a.Cancelled END, a.CreatedTimeStamp from apcn a left outer join apcndtl b on a.dockey=b.dockey left outer join glmast c on a.CreditorCode=c.AccNo where b.NetAmount!=0 and a.CreditorCode IS NOT NULL and DocDate<@ActualDate Group By a.DocKey, a.DocDate, a.CreditorCode, c.Description, b.ProjNo, b.DeptNo, a.DocNo, a.Description, a.CurrencyCode, a.CurrencyRate, a.Cancelled, a.CreatedTimeStamp";
            dbCommand.CommandText = mySql;
            dbCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                if (this.myFromPeriodNo != 0 && this.myToPeriodNo != 0)
                {
                    dbCommand.Parameters.AddWithValue("@ActualDate", this.myActualDate.Date);
                }
                dbCn.Open();
                SqlDataAdapter dbAdapter = new SqlDataAdapter(dbCommand);
                dbAdapter.Fill(this.myResultDataSet, MASTERTABLE);
            }
            catch (SqlException sqlex)
            {
                DataError.HandleSqlException(sqlex);
            }
            finally
            {
                dbCn.Close();
                dbCn.Dispose();
            }
        }
    }
}
