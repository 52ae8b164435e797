/*
 * Runs the SQL Server query behind the listing. It joins CBPaymentDTL rows flagged as returned
 * cheques to their CB header rows within the date range. It narrows the rows by the cancelled
 * option and fills the base class's DataSet under the listing table name. WhereCancelledSql turns
 * that option into an extra condition on B.Cancelled.
 */
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.ReturnedChequeListing
{
    public class ReturnedChequeListingSQL : ReturnedChequeListing
    {
        private string WhereCancelledSql()
        {
            string whereCancelled = "";
            // Cancelled is a T or F flag; All, and any option not matched here, adds no condition.
            if (CancelledDocumentOption.Uncancelled == myIsPrintCancelled)
            {
                whereCancelled = " AND B.Cancelled = 'F' ";
            }
            else if (CancelledDocumentOption.OnlyCancelled == myIsPrintCancelled)
            {
                whereCancelled = " AND B.Cancelled = 'T' ";
            }
            else if(myIsPrintCancelled == CancelledDocumentOption.All)
            {
                whereCancelled = "";
            }


            return whereCancelled;
        }


        protected override void QueryReturnedChequeListing()
        {
            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand com = new SqlCommand();

            // Both date bounds are inclusive and are passed as parameters, not pasted into the
            // text.
            string sql = "SELECT * " + 
                "FROM CBPaymentDTL A, CB B WHERE B.DocDate>=@FromDate AND B.DocDate<=@ToDate " +
                "AND A.DocKey = B.DocKey AND A.IsRCHQ = 'T' " + WhereCancelledSql();
            try
            {
                con.Open();
                com.CommandText = sql;
                com.Connection = con;
                // The timeout comes from the general search command timeout setting.
                com.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                com.Parameters.AddWithValue("@FromDate", myFromDate);
                com.Parameters.AddWithValue("@ToDate", myToDate);

                SqlDataAdapter da = new SqlDataAdapter(com);
                // Fill creates a table under this constant name, which the helper then looks up by
                // name.
                da.Fill(myReturnedChequeListing, RETURNEDCHEQUELISTINGTABLENAME);
              

            }
            catch (SqlException sqlEx)
            {
                // The error is passed to DataError.HandleSqlException first, then rethrown so the
                // caller still sees the failure.
                DataError.HandleSqlException(sqlEx);
                throw sqlEx;
            }
            finally
            {
                // The connection is closed and disposed whether the query succeeded or failed.
                con.Close();
                con.Dispose();
            }

        }
    }
}
