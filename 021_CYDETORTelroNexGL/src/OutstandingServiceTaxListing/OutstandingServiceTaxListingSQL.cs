/*
 * SQL Server implementation of the two report queries: a debtor name lookup, and a master query
 * that sums tax lines per sales invoice or debit note up to the report date. SearchCriteria turns
 * the debtor filter into SQL that is spliced into the query text, while the report date is passed
 * as a parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataInfo = CYDETOR.TelroNex.GL.OutstandingServiceTaxListing;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.OutstandingServiceTaxListing
{
    public class OutstandingServiceTaxListingSQL : DataInfo.OutstandingServiceTaxListing
    {
        internal OutstandingServiceTaxListingSQL(CYDETOR.Data.DBSetting dbSetting) : base(dbSetting)
        {
        }

        protected override DataTable QueryDebtorName()
        {
            // Loads every debtor; making AccNo the primary key is what lets the base class find
            // names with Rows.Find.
            DataTable dtblDebtor = myDBSetting.GetDataTable("Select AccNo, CompanyName AS DebtorName From Debtor", false);
            dtblDebtor.PrimaryKey = new DataColumn[] {dtblDebtor.Columns["AccNo"]};

            return dtblDebtor;
        }

        protected override void QueryOutstandingServiceTaxMasterTable()
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCommandNoMouldSet = new SqlCommand();
            
            SearchCriteria aCriteria = new SearchCriteria();

            aCriteria.AddFilter(myCriteria.DebtorFilter);

            // BuildSQL is given the command that later runs the query, so anything it attaches to
            // that command goes along with it.
            string filter = aCriteria.BuildSQL(myCommandNoMouldSet);

            // Tax lines are summed per document with nulls counted as 0, and Total is taxable plus
            // tax, e.g. TaxableAmt 200 with null Tax gives Total 200. Only sales lines of types RI
            // and RD, dated up to the report date, are included, and only for tax types with
            // AccountingBasis 1 and an IRASTaxCode.
            string masterSql =
@"SELECT A.SourceType, A.SourceKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.CurrencyRate, G.DebtorCode, G.NetTotal,
    SUM(COALESCE(A.TaxableAmt, 0)) AS TaxableAmt,
    SUM(COALESCE(A.LocalTaxableAmt, 0)) AS LocalTaxableAmt,
    SUM(COALESCE(A.Tax, 0)) AS Tax,
    SUM(COALESCE(A.LocalTax, 0)) AS LocalTax,
    SUM(COALESCE(A.TaxableAmt, 0) + COALESCE(A.Tax, 0)) AS Total,
    SUM(COALESCE(A.LocalTaxableAmt, 0) + COALESCE(A.LocalTax, 0)) AS LocalTotal
FROM TaxTrans A INNER JOIN 
    (SELECT DocKey, DebtorCode, NetTotal FROM ARINVOICE UNION ALL SELECT DocKey, DebtorCode, NetTotal FROM ARDN) G On A.SourceKey = G.DocKey
WHERE A.TaxDate <= @ReportDate AND
    A.TaxType IN (Select TaxType From TaxType Where AccountingBasis = 1 AND IRASTaxCode IS NOT NULL) AND 
    A.SupplyPurchase = 'S' AND A.SourceType IN ('RI','RD')
        {0}
GROUP BY A.SourceType, A.SourceKey, A.DocNo, A.DocDate, A.TaxDate, A.CurrencyCode, A.CurrencyRate, G.DebtorCode, G.NetTotal";

            // The {0} placeholder gets the filter with a leading AND, or nothing when the debtor
            // filter produces no SQL.
            if (filter.Length > 0)
                filter = " AND " + filter ;

            string masterSqlWithFilter = String.Format(masterSql, filter);
             
            try
            {
                myConnection.Open();

                myCommandNoMouldSet.CommandText = masterSqlWithFilter;

                SqlDataAdapter myAdapter;

                myCommandNoMouldSet.Connection = myConnection;
                myCommandNoMouldSet.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                

                myCommandNoMouldSet.Parameters.AddWithValue("@ReportDate", myCriteria.ReportDate);
                myAdapter = new SqlDataAdapter(myCommandNoMouldSet);

                // Fill creates and fills the Master table in the report's DataSet; SQL errors go
                // to DataError.HandleSqlException, and the connection is closed in every case.
                myAdapter.Fill(this.myOutstandingServiceTaxListing, MASTERTABLENAME);

            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }
    }
}
