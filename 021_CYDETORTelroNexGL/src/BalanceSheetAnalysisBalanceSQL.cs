/*
 * Produces the balance sheet listing on SQL Server. It selects leaf accounts for the enabled
 * assets, liabilities and equity categories in one UNION ALL query. It then asks AccountBalance
 * for each account's balance up to Criteria.ToDate and writes one ResultTable row per account.
 * Balances of accounts that are not debit-normal are negated, and accounts with SpecialAccType
 * 'SRE' also have the profit to that date added.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL
{
    public class BalanceSheetAnalysisBalanceSQL : BalanceSheetAnalysisBalance
    {
        internal BalanceSheetAnalysisBalanceSQL(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        public override void Inquire()
        {
            // The connection is opened inside the try block, so the finally block closes and
            // disposes it even when a query or a balance lookup fails.
            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
            cmd.Connection = cnn;
            SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

            try
            {
                cnn.Open();

                DataTable tblAccount = new DataTable();

                string strSql = String.Empty;
                cmd.Parameters.Clear();

                // Each enabled category appends a select with the same ten columns and a literal
                // Type, joined by UNION ALL. Assets are chosen as debit-normal 'AS' group
                // accounts, while liabilities and equity are chosen by AccType lists. An account
                // matching two categories would be listed twice.
                if (Criteria.IncludeAssetsAccount)
                {
                    if (strSql.Length > 0)
                        strSql += "UNION ALL ";

                    strSql += "Select A.AccNo, ";
                    strSql += "'Assets' As Type, ";
                    strSql += "A.Description, ";
                    strSql += "A.Desc2, ";
                    strSql += "A.AccType, ";
                    strSql += "C.Description AS AccTypeDesc, ";
                    strSql += "A.SpecialAccType, ";
                    strSql += "A.CurrencyCode, ";
                    strSql += "A.CashFlowCategory, ";
                    strSql += "B.NormalBalance ";
                    strSql += "From GLMast A Inner Join AccGroup B On A.AccType=B.AccType Inner Join AccType C On A.AccType=C.AccType ";
                    strSql += "Where B.NormalBalance = 'D' AND B.[Group] = 'AS' ";
                }

                if (Criteria.IncludeLiabilitiesAccount)
                {
                    if (strSql.Length > 0)
                        strSql += "UNION ALL ";

                    strSql += "Select A.AccNo, ";
                    strSql += "'Liabilities' As Type, ";
                    strSql += "A.Description, ";
                    strSql += "A.Desc2, ";
                    strSql += "A.AccType, ";
                    strSql += "C.Description AS AccTypeDesc, ";
                    strSql += "A.SpecialAccType, ";
                    strSql += "A.CurrencyCode, ";
                    strSql += "A.CashFlowCategory, ";
                    strSql += "B.NormalBalance ";
                    strSql += "From GLMast A Inner Join AccGroup B On A.AccType=B.AccType Inner Join AccType C On A.AccType=C.AccType ";
                    strSql += "Where B.AccType IN ('CL', 'LL', 'OL') ";
                }

                if (Criteria.IncludeEquityAccount)
                {
                    if (strSql.Length > 0)
                        strSql += "UNION ALL ";

                    strSql += "Select A.AccNo, ";
                    strSql += "'Equity' As Type, ";
                    strSql += "A.Description, ";
                    strSql += "A.Desc2, ";
                    strSql += "A.AccType, ";
                    strSql += "C.Description AS AccTypeDesc, ";
                    strSql += "A.SpecialAccType, ";
                    strSql += "A.CurrencyCode, ";
                    strSql += "A.CashFlowCategory, ";
                    strSql += "B.NormalBalance ";
                    strSql += "From GLMast A Inner Join AccGroup B On A.AccType=B.AccType Inner Join AccType C On A.AccType=C.AccType ";
                    strSql += "Where B.AccType IN ('CP', 'RE') ";
                }

                if (strSql.Length > 0)
                {
                    // Only leaf accounts are kept, meaning accounts that are no other account's
                    // ParentAccNo. With no category enabled, no query runs and tblAccount stays
                    // empty.
                    strSql = String.Format("Select * From ({0})A Where AccNo Not In (Select ParentAccNo From GLMast Where ParentAccNo Is Not Null)", strSql);
                    cmd.CommandText = strSql;
                    dataAdapter.Fill(tblAccount);
                }

                // Rebuilt on every call. With an empty account list, the table has its columns but
                // no rows.
                myResultTable = new DataTable();
                myResultTable.Columns.Add("TransDate", Type.GetType("System.DateTime"));
                myResultTable.Columns.Add("AccNo", Type.GetType("System.String"));
                myResultTable.Columns.Add("Type", Type.GetType("System.String"));
                myResultTable.Columns.Add("Description", Type.GetType("System.String"));
                myResultTable.Columns.Add("Desc2", Type.GetType("System.String"));
                myResultTable.Columns.Add("AccType", Type.GetType("System.String"));
                myResultTable.Columns.Add("AccTypeDesc", Type.GetType("System.String"));
                myResultTable.Columns.Add("SpecialAccType", Type.GetType("System.String"));
                myResultTable.Columns.Add("CurrencyCode", Type.GetType("System.String"));
                myResultTable.Columns.Add("CashFlowCategory", Type.GetType("System.String"));
                myResultTable.Columns.Add("NormalBalance", Type.GetType("System.String"));
                myResultTable.Columns.Add("Balance", Type.GetType("System.Decimal"));

                AccountBalance bal = AccountBalance.Create(myDBSetting);
                CashFlowAccountInquiry.Create(myDBSetting);

                // Every row uses this single date, which is also stored in TransDate; unlike the
                // account analysis, there is no month loop.
                DateTime date = Criteria.ToDate;

                foreach (DataRow row in tblAccount.Rows)
                {
                    string accNo = row["AccNo"].ToString();

                    Decimal balance = 0.0M;

                    // Debit-normal accounts keep the sign and everything else is negated, which is
                    // the reverse test of AccountAnalysisBalanceSQL. An account with an empty or
                    // unexpected NormalBalance is negated here but kept unchanged there.
                    if (row["NormalBalance"].ToString() == "D")
                    {
                        balance = bal.GetUpToDateBalance(accNo, date).LocalValue;
                    }
                    else
                    {
                        balance = -bal.GetUpToDateBalance(accNo, date).LocalValue;
                    }

                    // For 'SRE' accounts, CalcProfit up to the same date, with empty Dimension
                    // values, is added after the sign step, so the profit is added unchanged
                    // whatever the NormalBalance. For example, a credit-normal balance of -1000
                    // becomes 1000, and a profit of 250 makes it 1250.
                    if (row["SpecialAccType"].ToString() == "SRE")
                    {
                        balance = balance + bal.CalcProfit(new Dimension(), new Dimension(), date).LocalValue;
                    }

                    DataRow insertRow = myResultTable.NewRow();
                    insertRow["TransDate"] = date;
                    insertRow["AccNo"] = accNo;
                    insertRow["Type"] = row["Type"];
                    insertRow["Description"] = row["Description"];
                    insertRow["Desc2"] = row["Desc2"];
                    insertRow["AccType"] = row["AccType"];
                    insertRow["AccTypeDesc"] = row["AccTypeDesc"];
                    insertRow["SpecialAccType"] = row["SpecialAccType"];
                    insertRow["CurrencyCode"] = row["CurrencyCode"];
                    insertRow["CashFlowCategory"] = row["CashFlowCategory"];
                    insertRow["NormalBalance"] = row["NormalBalance"];
                    insertRow["Balance"] = balance;

                    myResultTable.Rows.Add(insertRow);
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here. Other exceptions propagate after finally
                // closes the connection.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
        }
    }
}
