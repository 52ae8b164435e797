/*
 * Runs the given SQL text against SQL Server and loads the rows into the inherited serial-number
 * quantity table. Each call opens its own connection, uses the search timeout, and passes the
 * fiscal-year start as @StartDate.
 */
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity
{
    public class SerialNumberQuantitySql : SerialNumberQuantity
    {
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        /// <summary>
        /// Internal, so only code in this assembly can create this variant.
        /// </summary>
        internal SerialNumberQuantitySql()
        {

        }

        public override void GetInquiry(string sql)
        {
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            myCmd.Connection = myConn;
            myCmd.CommandText = sql;
            myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            // The parameter is set on the shared command on every call.
            if (myCmd.Parameters.Contains("@StartDate"))
                myCmd.Parameters.RemoveAt("@StartDate");
            // Removing it first keeps a single @StartDate, since AddWithValue would otherwise add
            // a second parameter with the same name.
            myCmd.Parameters.AddWithValue("@StartDate", CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate);

            try
            {
                myConn.Open();

                SqlDataAdapter myDA = new SqlDataAdapter(myCmd);

                // The table is cleared before Fill adds the new rows.
                mySerialNoQtyDataTable.Clear();
                myDA.Fill(mySerialNoQtyDataTable);
            }
            catch (SqlException sqlE)
            {
                // If Fill fails after Clear, the table can be left empty or partly filled.
                DataError.HandleSqlException(sqlE);
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
    }
}
