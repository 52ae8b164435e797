/*
 * Fills the gain or loss on asset disposal data on SQL Server, and sums the disposal value sold
 * per account. Each query opens its own connection and sets that connection and its text on the
 * shared command. It closes and disposes the connection in finally. The date range comes from the
 * @FromDate and @ToDate parameters the caller put on that command. The currency flag chooses
 * between local and document-currency columns in both the account query and the sold-value sum.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.AssetDisposal
{
	public class GainLossAssetDisposalSql : GainLossAssetDisposal
	{
		protected GeneralSetting myGeneralSetting;

		internal GainLossAssetDisposalSql(DBSetting dbSetting) : base(dbSetting)
		{
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
		}

        /// <summary>
        /// Called once per master row. It sums local or document-currency disposal values for one
        /// account within the date range and returns the last value read. If HandleSqlException
        /// returns after an error, 0 is returned.
        /// </summary>
        protected override decimal GetFixedAssetSoldValue(string AccNo)
        {
            decimal resultDecimal = 0;

            string cmdTxt = "";
            string connTxt = myDBSetting.ConnectionString;
            SqlConnection conn = new SqlConnection(connTxt);

            if (myInLocalCurrency == true)
            {
                cmdTxt = " SELECT SUM(LocalDisposalValue) AS sold "
                       + " FROM AssetDisposal "
                       + " WHERE FixedAssetAccNo=@AccNo "
                       + " AND TransDate>=@FromDate AND TransDate<=@ToDate "
                       ;
            }
            else
            {
                cmdTxt = " SELECT SUM(DisposalValue) AS sold "
                       + " FROM AssetDisposal "
                       + " WHERE FixedAssetAccNo=@AccNo "
                       + " AND TransDate>=@FromDate AND TransDate<=@ToDate "
                       ;
            }

            try
            {
                conn.Open();
                myCmd.Connection = conn;
                myCmd.CommandText = cmdTxt;
                // The command is reused for every account, so the previous @AccNo is removed and
                // the command carries only the current account number.
                if (myCmd.Parameters.Contains("@AccNo"))
                {
                    myCmd.Parameters.RemoveAt("@AccNo");
                }
                myCmd.Parameters.AddWithValue("@AccNo", AccNo);
                SqlDataReader reader;
                reader = myCmd.ExecuteReader();
                while (reader.Read())
                {
                    resultDecimal = Convert.ToDBDecimal(reader.GetValue(0));
                }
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

            return resultDecimal;
        }

        protected override void GetAssetDisposal()
        {
            // The detail query takes every disposal in the range, not only those for accounts of
            // type SFA.
            string cmdTxt = "SELECT FixedAssetAccNo, TransDate, Description, DisposalValue, CurrencyRate, LocalDisposalValue FROM AssetDisposal "
                          + " WHERE TransDate>=@FromDate "
                          + " AND TransDate<=@ToDate ";
            ExecuteSQL(cmdTxt, ASSETDISPOSAL);
        }

		protected override void GetAccount()
		{
            string cmdTxt = "";
            // In local currency the CurrencyCode column is filled with the local currency code
            // from the general settings; a null setting becomes an empty string.
            if (myInLocalCurrency == true) //local currency
            {
                if (myCmd.Parameters.Contains("@LocalCurrencyCode"))
                {
                    myCmd.Parameters.RemoveAt("@LocalCurrencyCode");
                }
                myCmd.Parameters.AddWithValue("@LocalCurrencyCode", myGeneralSetting.LocalCurrencyCode ?? string.Empty);
                // Accounts qualify when they are of type SFA and have at least one disposal in the
                // range. The left outer join keeps accounts with no AssetLink row, leaving their
                // AssetDeprnAccNo null.
                cmdTxt = "SELECT a.AccNo, a.Description, a.Desc2, @LocalCurrencyCode AS CurrencyCode, b.AssetDeprnAccNo, " + mySortIDSQL + " FROM GLMAST a LEFT OUTER JOIN AssetLink b ON (a.AccNo=b.AssetAccNo) WHERE a.SpecialAccType='SFA' AND a.AccNo IN (SELECT DISTINCT FixedAssetAccNo FROM AssetDisposal WHERE TransDate>=@FromDate AND TransDate<=@ToDate)";
            }
            else
            {
                cmdTxt = "SELECT a.AccNo, a.Description, a.Desc2, a.CurrencyCode, b.AssetDeprnAccNo, " + mySortIDSQL + " FROM GLMAST a LEFT OUTER JOIN AssetLink b ON (a.AccNo=b.AssetAccNo) WHERE a.SpecialAccType='SFA' AND a.AccNo IN (SELECT DISTINCT FixedAssetAccNo FROM AssetDisposal WHERE TransDate>=@FromDate AND TransDate<=@ToDate)";
            }

            ExecuteSQL(cmdTxt, GLASSETDISPOSAL);
		}

        /// <summary>
        /// Fills the named table of the base class's data set through the shared command, with the
        /// command timeout taken from the general settings' search timeout.
        /// </summary>
        private void ExecuteSQL(string cmdTxt, string tableName)
        {
            string connTxt = myDBSetting.ConnectionString;
            SqlConnection conn = new SqlConnection(connTxt);

            myCmd.Connection = conn;
            myCmd.CommandText = cmdTxt;
            myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            try
            {
                conn.Open();

                SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCmd);
                
                myDataAdapter.Fill(GLAssetDisposalDataSet, tableName);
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
