/*
 * Runs the SQL for the Receipt & Payment report against GLDTL and GLMAST, using fields inherited
 * from ReceiptPayment: the shared command, the bank/cash parameter list, the project and
 * department fragment, and the sort expression. GetAccount fills the TEMPRECEIPTPAYMENT table
 * through ExecuteSQL, while GetBankCashAcc lists bank and cash accounts for the report designer
 * sample.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.ReceiptPayment
{
    public class ReceiptPaymentSql : ReceiptPayment
    {
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;

        internal ReceiptPaymentSql(DBSetting dbSetting) : base(dbSetting)
        {
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
        }

        /// <summary>
        /// Sums debits per bank account and counter account as receipts (IndexOrder 2) and credits
        /// as payments (IndexOrder 4), joined with UNION ALL.
        /// </summary>
        protected override void GetAccount()
        {
            string tempSqlString = "";

            tempSqlString = "SELECT " + ReportBuilderString() + "A.AccNo, A.DEAccNo, B.Description, B.Desc2, ISNULL(B.SpecialAccType,'') AS SpecialAccType, ";
            // In local currency Value uses HomeDR, otherwise the transaction-currency DR;
            // HomeValue is always the home amount.
            if (this.myShowInLocalCurrency)
                tempSqlString = tempSqlString + "SUM(HomeDR) AS Value, SUM(HomeDR) AS HomeValue, 'Receipts' As Categ, 2 AS IndexOrder, " + mySortIDSQL + " FROM GLDTL A ";
            else
                tempSqlString = tempSqlString + "SUM(DR) AS Value, SUM(HomeDR) AS HomeValue, 'Receipts' As Categ, 2 AS IndexOrder, " + mySortIDSQL + " FROM GLDTL A ";
            tempSqlString = tempSqlString + "LEFT OUTER JOIN GLMAST B ON (A.DEAccNo=B.AccNo) ";
            // myStrBankCash holds parameter names such as "@CashBank0,@CashBank1", so the IN list
            // is filled from the command's parameters rather than literal values.
            tempSqlString = tempSqlString + "WHERE A.AccNo IN (" + myStrBankCash + ") AND TransDate >= @FromDate AND TransDate<= @ToDate AND DR>0 " + myWhereProjAndDeptSQL + "GROUP BY A.AccNo, A.DEAccNo, B.Description, B.Desc2, B.SpecialAccType";
            tempSqlString += " UNION ALL ";
            tempSqlString = tempSqlString + "SELECT " + ReportBuilderString() + "A.AccNo, A.DEAccNo, B.Description, B.Desc2, ISNULL(B.SpecialAccType,'') AS SpecialAccType, ";
            if (this.myShowInLocalCurrency)
                tempSqlString = tempSqlString + "SUM(HomeCR) AS Value, SUM(HomeCR) AS HomeValue, 'Payment' As Categ, 4 AS IndexOrder, " + mySortIDSQL + " FROM GLDTL A ";
            else
                tempSqlString = tempSqlString + "SUM(CR) AS Value, SUM(HomeCR) AS HomeValue, 'Payment' As Categ, 4 AS IndexOrder, " + mySortIDSQL + " FROM GLDTL A ";
            tempSqlString = tempSqlString + "LEFT OUTER JOIN GLMAST B ON (A.DEAccNo=B.AccNo) ";
            tempSqlString = tempSqlString + "WHERE A.AccNo IN (" + myStrBankCash + ") AND TransDate >= @FromDate AND TransDate<= @ToDate AND CR>0 " + myWhereProjAndDeptSQL + "GROUP BY A.AccNo, A.DEAccNo, B.Description, B.Desc2, B.SpecialAccType";
            // The ORDER BY applies to the whole union: by bank account, then receipts before
            // payments, then counter account.
            tempSqlString += " ORDER BY A.AccNo, IndexOrder, A.DEAccNo";

            ExecuteSQL(tempSqlString, TEMPRECEIPTPAYMENT);
        }

        public DataTable GetBankCashAcc(DBSetting dbSetting)
        {
            // Lists accounts whose SpecialAccType is SBK or SCH, ordered by number; on a
            // SqlException the error goes to DataError and the returned table may be empty.
            String tempSqlString = "SELECT AccNo, Description, CurrencyCode FROM GLMAST WHERE SpecialAccType IN ('SBK','SCH') ORDER BY AccNo";
            DataTable result = new DataTable();
            SqlConnection cn = new SqlConnection(dbSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand(tempSqlString, cn);
            myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            try
            {
                cn.Open();
                SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
                myDA.Fill(result);
            }
            catch (SqlException error)
            {
                DataError.HandleSqlException(error);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
            return result;
        }

        private void ExecuteSQL(string cmdTxt, string tableName)
        {
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            // Reuses the inherited command so the parameters added before the call stay attached,
            // but gives it a new connection that is closed afterwards.
            myCmd.Connection = cn;
            myCmd.CommandText = cmdTxt;
            myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            try
            {
                cn.Open();
                SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
                // Fill adds rows under tableName inside ReceiptPaymentDataSet.
                myDA.Fill(this.ReceiptPaymentDataSet, tableName);
            }
            catch (SqlException error)
            {
                DataError.HandleSqlException(error);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }
    }
}
