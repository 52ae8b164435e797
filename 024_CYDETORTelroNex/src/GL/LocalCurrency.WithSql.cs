/*
 * Builds a table of today's bank buy or sell rate for each currency except the local one. Callers
 * get an instance through Create, which accepts only SQL server settings and stores the settings
 * used by the query overrides in LocalCurrencySQL. GetCurrencyRate loads every Currency row with
 * its stored rate, overwrites those from CurrRate rows covering today, then overwrites again from
 * an optional caller table. The boolean flag chooses which one rate column, BankBuyRate or
 * BankSellRate, is read and written at every step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL
{
    public class LocalCurrency
    {
        protected LocalCurrency()
        {
        }

        /// <summary>
        /// The constructor is protected, so this is the way to get an instance with myDBSetting
        /// filled in; the query methods read the connection string from it.
        /// </summary>
        public static LocalCurrency Create(DBSetting dbSetting)
        {
            LocalCurrency localCurrency = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                localCurrency = new LocalCurrencySQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            localCurrency.myDBSetting = dbSetting;
            return localCurrency;
        }

        /// <summary>
        /// Same columns as the QueryCurrency result, keyed on CurrencyCode so Rows.Find can look
        /// rows up by code.
        /// </summary>
        public static DataTable GetEmptyLocalCurrencyTable(bool isBankBuyRate)
        {
            DataTable tbl = new DataTable();
            tbl.Columns.Add("CurrencyCode", typeof(string));
            tbl.Columns.Add("CurrencySymbol", typeof(string));
            tbl.Columns.Add(isBankBuyRate ? "BankBuyRate" : "BankSellRate", typeof(decimal));
            tbl.PrimaryKey = new DataColumn[] { tbl.Columns["CurrencyCode"] };
            return tbl;
        }

        /// <summary>
        /// Order matters because each step overwrites the last: if Currency holds 4.0 for a code,
        /// today's CurrRate row holds 4.2 and the caller table holds 4.3, the result is 4.3;
        /// without a caller row it stays 4.2.
        /// </summary>
        public DataTable GetCurrencyRate(bool IsBankBuyRate, DataTable userDtblCurrency)
        {
            DataTable dtblCurrency = QueryCurrency(IsBankBuyRate);
            CurrencyRate(IsBankBuyRate, dtblCurrency);
            UserCurrencyRate(IsBankBuyRate, dtblCurrency, userDtblCurrency);

            // Remove localCurrency 
            string localCurrencyCode = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
            DataRow dtlLocalCurrency = dtblCurrency.Rows.Find(localCurrencyCode);
            if (dtlLocalCurrency != null)
            {
                // Delete only marks the row; the AcceptChanges below removes it and leaves every
                // remaining row Unchanged. If the local code is not found, no row is removed.
                dtlLocalCurrency.Delete();
            }
        
            dtblCurrency.AcceptChanges();        
            return dtblCurrency;
        }

        //Update the dtblCurrency with record in Currency Rate table for a specific date
        private void CurrencyRate(bool IsBankBuyRate, DataTable dtblCurrency)
        {
            string BankRateFieldName = IsBankBuyRate ? "BankBuyRate" : "BankSellRate";
            DataTable dtblCurrencyRate = QueryCurrencyRate(IsBankBuyRate);

            // A table filled by the adapter has no primary key, and Rows.Find needs one. Rate rows
            // whose code is not in Currency are skipped.
            dtblCurrency.PrimaryKey = new DataColumn[] { dtblCurrency.Columns["CurrencyCode"] };

            foreach (DataRow dtlRate in dtblCurrencyRate.Rows)
            {
                DataRow dtlCurrency = dtblCurrency.Rows.Find(dtlRate["CurrencyCode"]);
                if (dtlCurrency != null)
                {
                    dtlCurrency[BankRateFieldName] = dtlRate[BankRateFieldName];
                }
            }
        }

        //Update the dtblCurrency with record in Edit Currency Rate dtblCurrency
        private void UserCurrencyRate(bool IsBankBuyRate, DataTable dtblCurrency, DataTable userDtblCurrency)
        {
            // Null means no caller overrides. Otherwise the table needs a CurrencyCode column and
            // the rate column named by the flag.
            if (userDtblCurrency == null)
                return;

            string BankRateFieldName = IsBankBuyRate ? "BankBuyRate" : "BankSellRate";

            dtblCurrency.PrimaryKey = new DataColumn[] { dtblCurrency.Columns["CurrencyCode"] };

            foreach (DataRow dtlRate in userDtblCurrency.Rows)
            {
                DataRow dtlCurrency = dtblCurrency.Rows.Find(dtlRate["CurrencyCode"]);
                if (dtlCurrency != null)
                {
                    dtlCurrency[BankRateFieldName] = dtlRate[BankRateFieldName];
                }
            }
        }

        //Return the CurrRate table for the specific date
        protected virtual DataTable QueryCurrencyRate(bool IsBankBuyRate)
        {
            return null;
        }

        protected virtual DataTable QueryCurrency(bool IsBankBuyRate)
        {
            return null;
        }        

        protected DBSetting myDBSetting;
    }

    public class LocalCurrencySQL : LocalCurrency
    {

        protected override DataTable QueryCurrencyRate(bool IsBankBuyRate)
        {
            string BankRateFieldName = IsBankBuyRate ? "BankBuyRate" : "BankSellRate";
            
            // The column name comes only from the two fixed literals; the date is passed as a
            // parameter. If several CurrRate rows cover today for one code, the one applied last
            // in CurrencyRate wins.
            string sqlStr =
                @"SELECT CurrencyCode,  " + BankRateFieldName +
                @" FROM CurrRate WHERE @Date BETWEEN FromDate AND ToDate";

            DataTable resultTable = new DataTable();

             SqlConnection sqlcon = new SqlConnection(this.myDBSetting.ConnectionString);
             SqlCommand sqlcmd = new SqlCommand(sqlStr, sqlcon);

             // Using only the date part drops the time, so the inclusive BETWEEN compares against
             // midnight of today.
             sqlcmd.Parameters.AddWithValue("@Date", DateTime.Now.Date);

             SqlDataAdapter da = new SqlDataAdapter(sqlcmd);
             

             try
             {
                sqlcon.Open();
                da.Fill(resultTable);
             }
             catch (SqlException sqlException)
             {
                 // If the handler returns instead of throwing, the method still returns whatever
                 // was filled, which may be an empty table.
                 DataError.HandleSqlException(sqlException);
             }
             finally
             {
                 // This runs whether or not Fill succeeded, so the connection is released on both
                 // paths.
                 sqlcon.Close();
                 sqlcon.Dispose();
             }
         
            return resultTable;
        }

        protected override DataTable QueryCurrency(bool IsBankBuyRate)
        {
            string BankRateFieldName = IsBankBuyRate ? "BankBuyRate" : "BankSellRate";
            // Unlike QueryCurrencyRate this reads every Currency row with no date filter; it
            // supplies the base rows that later steps update.
            string sqlStr =
                @"SELECT CurrencyCode, CurrencySymbol, " + BankRateFieldName +
                @" FROM Currency";

            DataTable resultTable = new DataTable();

            SqlConnection sqlcon = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand sqlcmd = new SqlCommand(sqlStr, sqlcon);

            sqlcmd.Parameters.AddWithValue("@Date", DateTime.Now.Date);

            SqlDataAdapter da = new SqlDataAdapter(sqlcmd);


            try
            {
                sqlcon.Open();
                da.Fill(resultTable);
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                sqlcon.Close();
                sqlcon.Dispose();
            }

            return resultTable;
        }

    }

}
