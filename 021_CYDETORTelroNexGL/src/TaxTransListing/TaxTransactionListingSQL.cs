using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL.TaxTransListing
{
    /// <summary>
    /// SQL Server side of the tax transaction listing: the TaxTrans lines whose tax date lies in
    /// the criteria's range (both ends inclusive), narrowed by the tax type filter and the document
    /// type choice (credit notes are source type RC), with the tax type's description, rate and
    /// tax code, and the document and local totals (taxable amount plus tax).
    /// </summary>
    public class TaxTransactionListingSQL : TaxTransactionListing
    {
        internal TaxTransactionListingSQL()
        {
        }

        /// <summary>
        /// The query for the given criteria; the dates and the tax type filter's values go into
        /// cmd's parameters. Item detail adds the line's item code; payment basis detail adds the
        /// tax type's accounting basis (1 = tax due on collection).
        /// </summary>
        public string BuildSQL(TaxTransactionListingFormCriteria criteria, IDbCommand cmd)
        {
            string select = "SELECT A.*, ISNULL(B.Description, '') AS TaxTypeDescription, B.TaxRate, ISNULL(B.IRASTaxCode, '') AS IRASTaxCode" +
                ", ISNULL(A.TaxableAmt, 0) + ISNULL(A.Tax, 0) AS Total, ISNULL(A.LocalTaxableAmt, 0) + ISNULL(A.LocalTax, 0) AS LocalTotal";
            string from = " FROM TaxTrans A LEFT OUTER JOIN TaxType B ON A.TaxType = B.TaxType";
            if (myShowPaymentBasisDetail)
                select += ", ISNULL(B.AccountingBasis, 0) AS AccountingBasis";
            if (myShowItemTariffDetail)
            {
                select += ", ISNULL(E.ItemCode, '') AS ItemCode";
                from += " LEFT OUTER JOIN (SELECT DtlKey, ItemCode FROM IVDTL UNION ALL SELECT DtlKey, ItemCode FROM CSDtl" +
                    " UNION ALL SELECT DtlKey, ItemCode FROM DNDTL UNION ALL SELECT DtlKey, ItemCode FROM CNDTL) E ON A.OriginalDtlKey = E.DtlKey";
            }

            string where = " WHERE A.TaxDate >= @FromDate AND A.TaxDate <= @ToDate";
            AddParameter(cmd, "@FromDate", criteria.FromDate);
            AddParameter(cmd, "@ToDate", criteria.ToDate);

            SearchCriteria scTaxType = new SearchCriteria();
            scTaxType.AddFilter(criteria.TaxTypeFilter);
            string taxTypeSQL = scTaxType.BuildSQL(cmd);
            if (taxTypeSQL.Length > 0)
                where += " AND " + taxTypeSQL;

            if (myTaxTransDocumentType == TaxTransDocumentType.WithoutCN)
                where += " AND A.SourceType <> 'RC'";
            else if (myTaxTransDocumentType == TaxTransDocumentType.CNOnly)
                where += " AND A.SourceType = 'RC'";

            return select + from + where + " ORDER BY A.TaxDate, A.DocNo, A.TaxTransKey";
        }

        private static void AddParameter(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            cmd.Parameters.Add(parameter);
        }

        protected override void QueryTaxTransactionListing()
        {
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommand = new SqlCommand();
            try
            {
                sqlCommand.CommandText = BuildSQL(myCriteria, sqlCommand);
                sqlConnection.Open();
                sqlCommand.Connection = sqlConnection;
                sqlCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlCommand);
                dataAdapter.Fill(myTaxTransactionListing, TAXTRANSACTIONTABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }
    }
}
