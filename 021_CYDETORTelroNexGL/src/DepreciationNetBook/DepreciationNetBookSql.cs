/*
 * Reads GLMAST accounts whose SpecialAccType is SFA, each joined through AssetLink to its
 * AssetDeprnAccNo, into the shared data set. GetAccount builds the query on the command held in
 * myCmd and ExecuteSQL runs it.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL.DepreciationNetBook
{
	public class DepreciationNetBookSql : DepreciationNetBook
	{
        protected GeneralSetting myGeneralSetting;

		internal DepreciationNetBookSql(DBSetting dbSetting) : base(dbSetting)
		{
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
		}

        protected override void GetAccount()
        {
            string cmdTxt = "";
            if (myInLocalCurrency)
            {
                string localCurrencyCode = myGeneralSetting.LocalCurrencyCode ?? "";
                // Updating an existing parameter avoids adding a second one with the same name
                // when myCmd is reused; a null local currency code is sent as an empty string.
                if (myCmd.Parameters.Contains("@LocalCurrencyCode"))
                    myCmd.Parameters["@LocalCurrencyCode"].Value = localCurrencyCode;
                else
                    myCmd.Parameters.AddWithValue("@LocalCurrencyCode", localCurrencyCode);
                // Every account is reported under the local currency code instead of its own; the
                // left outer join keeps accounts without an AssetLink row, leaving AssetDeprnAccNo
                // null.
                cmdTxt = "SELECT " + ReportBuilderString() + "a.AccNo, a.Description, a.Desc2, @LocalCurrencyCode AS CurrencyCode, b.AssetDeprnAccNo, " + mySortIDSQL + " " +
"FROM GLMAST a LEFT OUTER JOIN AssetLink b ON (a.AccNo=b.AssetAccNo) " +
"WHERE a.SpecialAccType='SFA'";
            }
            else
            {
                cmdTxt = "SELECT " + ReportBuilderString() + "a.AccNo, a.Description, a.Desc2, a.CurrencyCode, b.AssetDeprnAccNo, " + mySortIDSQL + " " +
"FROM GLMAST a LEFT OUTER JOIN AssetLink b ON (a.AccNo=b.AssetAccNo) " +
"WHERE a.SpecialAccType='SFA'";
            }
            ExecuteSQL(cmdTxt, DEPRECIATIONNETBOOK);
        }

        private void ExecuteSQL(string cmdTxt, string tableName)
        {
            // Each call opens its own connection and closes and disposes it in finally, even when
            // the fill fails; SqlException is passed to DataError.HandleSqlException.
            SqlConnection myConn = new SqlConnection(this.myDBSetting.ConnectionString);
            myCmd.Connection = myConn;
            myCmd.CommandText = cmdTxt;
            myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            try
            {
                myConn.Open();
                SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
                myDA.Fill(DepreciationNetBookDataSet, tableName);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
	}
}
