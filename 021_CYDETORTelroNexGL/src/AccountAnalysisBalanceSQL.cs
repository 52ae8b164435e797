/*
 * Runs the account analysis on SQL Server over one connection, in three stages. First it builds
 * one UNION ALL query for the profit, sales, expense and cash/bank categories, limited to leaf
 * accounts, and a second for top-level cash-flow accounts; both are filled into one account list.
 * Next it walks the criteria period month by month and, for each account, takes that month's
 * LocalValue from AccountBalance or CashFlowAccountInquiry, writing one ResultTable row per
 * account per month. Finally it totals input and output tax per tax type over the whole period
 * into ResultTaxTable.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL
{
    public class AccountAnalysisBalanceSQL : AccountAnalysisBalance
    {
        internal AccountAnalysisBalanceSQL(DBSetting dbSetting)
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
            // One adapter wraps cmd, so each Fill below runs whatever CommandText and Parameters
            // cmd holds at that moment.
            SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

            try
            {
                cnn.Open();

                DataTable tblAccount = new DataTable();

                string strSql = String.Empty;
                // Profit, sales, expense and cash/bank selects go into strSql, while cash-flow
                // selects go into strCashFlowSql. Only strSql is later wrapped by the leaf-account
                // filter; the cash-flow selects carry their own top-level test instead.
                string strCashFlowSql = String.Empty;
                cmd.Parameters.Clear();

                // Each enabled category appends a select with the same ten columns and a literal
                // Type, joined by UNION ALL when something precedes it. The column count and order
                // must stay identical across all blocks or the union fails. An account that
                // matches two enabled categories appears once per category; for example, a
                // credit-normal 'GP' account is listed under both Gross Profit and Sales.
                if (Criteria.IncludeGrossProfitAccount)
                {
                    if (strSql.Length > 0)
                        strSql += "UNION ALL ";

                    strSql += "Select A.AccNo, ";
                    strSql += "'Gross Profit' As Type, ";
                    strSql += "A.Description, ";
                    strSql += "A.Desc2, ";
                    strSql += "A.AccType, ";
                    strSql += "C.Description AS AccTypeDesc, ";
                    strSql += "A.SpecialAccType, ";
                    strSql += "A.CurrencyCode, ";
                    strSql += "A.CashFlowCategory, ";
                    strSql += "B.NormalBalance ";
                    strSql += "From GLMast A Inner Join AccGroup B On A.AccType=B.AccType Inner Join AccType C On A.AccType=C.AccType ";
                    strSql += "Where B.[Group] = 'GP' ";
                }

                if (Criteria.IncludeNetProfitAccount)
                {
                    if (strSql.Length > 0)
                        strSql += "UNION ALL ";

                    strSql += "Select A.AccNo, ";
                    strSql += "'Net Profit' As Type, ";
                    strSql += "A.Description, ";
                    strSql += "A.Desc2, ";
                    strSql += "A.AccType, ";
                    strSql += "C.Description AS AccTypeDesc, ";
                    strSql += "A.SpecialAccType, ";
                    strSql += "A.CurrencyCode, ";
                    strSql += "A.CashFlowCategory, ";
                    strSql += "B.NormalBalance ";
                    strSql += "From GLMast A Inner Join AccGroup B On A.AccType=B.AccType Inner Join AccType C On A.AccType=C.AccType ";
                    strSql += "Where B.[Group] = 'NP' ";
                }

                // Cash-flow categories take only accounts whose ParentAccNo is null, rather than
                // the leaf-account filter used for strSql.
                if (Criteria.IncludeOperatingCashFlow)
                {
                    if (strCashFlowSql.Length > 0)
                        strCashFlowSql += "UNION ALL ";

                    strCashFlowSql += "Select A.AccNo, ";
                    strCashFlowSql += "'Operating Cash Flow' As Type, ";
                    strCashFlowSql += "A.Description, ";
                    strCashFlowSql += "A.Desc2, ";
                    strCashFlowSql += "A.AccType, ";
                    strCashFlowSql += "C.Description AS AccTypeDesc, ";
                    strCashFlowSql += "A.SpecialAccType, ";
                    strCashFlowSql += "A.CurrencyCode, ";
                    strCashFlowSql += "A.CashFlowCategory, ";
                    strCashFlowSql += "B.NormalBalance ";
                    strCashFlowSql += "From GLMast A Inner Join AccGroup B On A.AccType=B.AccType Inner Join AccType C On A.AccType=C.AccType ";
                    strCashFlowSql += "Where A.CashFlowCategory = 'O' AND A.ParentAccNo Is Null ";
                }

                if (Criteria.IncludeInvestingCashFlow)
                {
                    if (strCashFlowSql.Length > 0)
                        strCashFlowSql += "UNION ALL ";

                    strCashFlowSql += "Select A.AccNo, ";
                    strCashFlowSql += "'Investing Cash Flow' As Type, ";
                    strCashFlowSql += "A.Description, ";
                    strCashFlowSql += "A.Desc2, ";
                    strCashFlowSql += "A.AccType, ";
                    strCashFlowSql += "C.Description AS AccTypeDesc, ";
                    strCashFlowSql += "A.SpecialAccType, ";
                    strCashFlowSql += "A.CurrencyCode, ";
                    strCashFlowSql += "A.CashFlowCategory, ";
                    strCashFlowSql += "B.NormalBalance ";
                    strCashFlowSql += "From GLMast A Inner Join AccGroup B On A.AccType=B.AccType Inner Join AccType C On A.AccType=C.AccType ";
                    strCashFlowSql += "Where A.CashFlowCategory = 'I' AND A.ParentAccNo Is Null ";
                }

                if (Criteria.IncludeFinancingCashFlow)
                {
                    if (strCashFlowSql.Length > 0)
                        strCashFlowSql += "UNION ALL ";

                    strCashFlowSql += "Select A.AccNo, ";
                    strCashFlowSql += "'Financing Cash Flow' As Type, ";
                    strCashFlowSql += "A.Description, ";
                    strCashFlowSql += "A.Desc2, ";
                    strCashFlowSql += "A.AccType, ";
                    strCashFlowSql += "C.Description AS AccTypeDesc, ";
                    strCashFlowSql += "A.SpecialAccType, ";
                    strCashFlowSql += "A.CurrencyCode, ";
                    strCashFlowSql += "A.CashFlowCategory, ";
                    strCashFlowSql += "B.NormalBalance ";
                    strCashFlowSql += "From GLMast A Inner Join AccGroup B On A.AccType=B.AccType Inner Join AccType C On A.AccType=C.AccType ";
                    strCashFlowSql += "Where A.CashFlowCategory = 'F' AND A.ParentAccNo Is Null ";
                }

                if (Criteria.IncludeSalesAccount)
                {
                    if (strSql.Length > 0)
                        strSql += "UNION ALL ";

                    strSql += "Select A.AccNo, ";
                    strSql += "'Sales' As Type, ";
                    strSql += "A.Description, ";
                    strSql += "A.Desc2, ";
                    strSql += "A.AccType, ";
                    strSql += "C.Description AS AccTypeDesc, ";
                    strSql += "A.SpecialAccType, ";
                    strSql += "A.CurrencyCode, ";
                    strSql += "A.CashFlowCategory, ";
                    strSql += "B.NormalBalance ";
                    strSql += "From GLMast A Inner Join AccGroup B On A.AccType=B.AccType Inner Join AccType C On A.AccType=C.AccType ";
                    strSql += "Where B.AccType = 'SA' OR(B.NormalBalance = 'C' AND B.[Group] = 'GP') ";
                }

                if (Criteria.IncludeExpensesAccount)
                {
                    if (strSql.Length > 0)
                        strSql += "UNION ALL ";

                    strSql += "Select A.AccNo, ";
                    strSql += "'Expenses' As Type, ";
                    strSql += "A.Description, ";
                    strSql += "A.Desc2, ";
                    strSql += "A.AccType, ";
                    strSql += "C.Description AS AccTypeDesc, ";
                    strSql += "A.SpecialAccType, ";
                    strSql += "A.CurrencyCode, ";
                    strSql += "A.CashFlowCategory, ";
                    strSql += "B.NormalBalance ";
                    strSql += "From GLMast A Inner Join AccGroup B On A.AccType=B.AccType Inner Join AccType C On A.AccType=C.AccType ";
                    strSql += "Where B.NormalBalance = 'D' AND B.[Group] = 'NP' ";
                }

                // Cash/bank accounts are tagged 'Cash Flow', which is not one of the three
                // cash-flow Type strings tested in the month loop. They are therefore valued with
                // GetBalance, not GetNetCashFlow.
                if (Criteria.IncludeCashBankAccount)
                {
                    if (strSql.Length > 0)
                        strSql += "UNION ALL ";

                    strSql += "Select A.AccNo, ";
                    strSql += "'Cash Flow' As Type, ";
                    strSql += "A.Description, ";
                    strSql += "A.Desc2, ";
                    strSql += "A.AccType, ";
                    strSql += "C.Description AS AccTypeDesc, ";
                    strSql += "A.SpecialAccType, ";
                    strSql += "A.CurrencyCode, ";
                    strSql += "A.CashFlowCategory, ";
                    strSql += "B.NormalBalance ";
                    strSql += "From GLMast A Inner Join AccGroup B On A.AccType=B.AccType Inner Join AccType C On A.AccType=C.AccType ";
                    strSql += "Where A.SpecialAccType In ('SCH', 'SBK') ";
                }

                if (strSql.Length > 0)
                {
                    // The wrapper drops every account that appears as some other account's
                    // ParentAccNo, so only leaf accounts remain. When no category in strSql is
                    // enabled, this query is not run at all.
                    strSql = String.Format("Select * From ({0})A Where AccNo Not In (Select ParentAccNo From GLMast Where ParentAccNo Is Not Null)", strSql);
                    cmd.CommandText = strSql;
                    dataAdapter.Fill(tblAccount);
                }

                if (strCashFlowSql.Length > 0)
                {
                    cmd.CommandText = strCashFlowSql;
                    // This second Fill appends rows to tblAccount after the first. If only
                    // cash-flow categories were chosen, this Fill also gives tblAccount its
                    // columns. If neither string was built, tblAccount has no rows, and
                    // ResultTable ends up with columns but no rows.
                    dataAdapter.Fill(tblAccount);
                }

                // Rebuilt on every call, so earlier results are discarded and references to the
                // old table are not updated.
                myResultTable = new DataTable();
                myResultTable.Columns.Add("Month", Type.GetType("System.Int32"));
                myResultTable.Columns.Add("Year", Type.GetType("System.Int32"));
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
                CashFlowAccountInquiry cashFlowInquiry = CashFlowAccountInquiry.Create(myDBSetting);

                // Each pass covers one calendar month clipped to the criteria range. The first
                // pass starts at FromDate, later passes start at the 1st of the month, and each
                // pass ends at the month's last day or ToDate, whichever comes first. For FromDate
                // on the 15th and ToDate on the 10th two months later, the periods are the 15th to
                // month end, the whole middle month, and the 1st to the 10th. If FromDate is after
                // ToDate, the loop never runs.
                DateTime date = Criteria.FromDate;

                while (date <= Criteria.ToDate)
                {
                    date = (date == Criteria.FromDate) ? Criteria.FromDate : date = (new DateTime(date.Year, date.Month, 1));
                    DateTime fromDate;
                    // fromDate is reused to hold the 1st of the next month, and one day earlier
                    // gives this month's last day. For example, the 1st of March minus one day is
                    // the 28th or 29th of February.
                    DateTime toDate = new DateTime(date.Year, date.Month, 1);
                    fromDate = toDate.AddMonths(1);
                    toDate = fromDate.AddDays(-1);

                    if (toDate > Criteria.ToDate)
                        toDate = Criteria.ToDate;

                    foreach (DataRow row in tblAccount.Rows)
                    {
                        string accNo = row["AccNo"].ToString();

                        Decimal balance = 0.0M;

                        // Cash-flow rows are recognised by the Type literals written into the
                        // queries above. Renaming one of those literals without changing it here
                        // would send those accounts to GetBalance instead.
                        if (row["Type"].ToString() == "Operating Cash Flow" || row["Type"].ToString() == "Investing Cash Flow" || row["Type"].ToString() == "Financing Cash Flow")
                        {
                            // Empty Dimension values are passed for both dimension arguments, and
                            // the period start and the clipped month end bound the net cash flow.
                            balance = cashFlowInquiry.GetNetCashFlow(accNo, new Dimension(), new Dimension(), date, toDate).LocalValue;
                        }
                        else if (row["NormalBalance"].ToString() == "C")
                        {
                            // Credit-normal accounts have the sign of GetBalance flipped. Any
                            // other NormalBalance value, including an empty one, keeps the value
                            // as returned.
                            balance = -bal.GetBalance(accNo, date, toDate).LocalValue;
                        }
                        else
                        {
                            balance = bal.GetBalance(accNo, date, toDate).LocalValue;
                        }

                        // One row is written per account per month. Month and Year come from the
                        // period start, so a clipped first month still carries its own month
                        // number.
                        DataRow insertRow = myResultTable.NewRow();
                        insertRow["Month"] = date.Month;
                        insertRow["Year"] = date.Year;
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

                    // Moves to the 1st of the next month. On the first pass this works whatever
                    // day of the month FromDate was.
                    date = new DateTime(date.Year, date.Month, 1).AddMonths(1);
                }

                // Tax totals are not split by month. Each enabled side is grouped by TaxType and
                // SupplyPurchase over the whole FromDate to ToDate range.
                myResultTaxTable = new DataTable();
                strSql = String.Empty;

                if (Criteria.IncludeInputTax)
                {
                    if (strSql.Length > 0)
                        strSql += "UNION ALL ";

                    // Input tax covers purchase-side ('P') tax types whose IRASTaxCode is in the
                    // listed set and whose IsZeroRate is 'F'. IRASTaxCode and TaxAccNo are looked
                    // up per TaxType through correlated subqueries.
                    strSql += "Select TaxType, ";
                    strSql += "'Input Tax' AS Type, ";
                    strSql += "SUM(LocalTax) AS LocalTotalTax, ";
                    strSql += "SUM(LocalTaxableAmt) AS LocalTotalTaxableAmt, ";
                    strSql += "SupplyPurchase, ";
                    strSql += "(Select t.IRASTaxCode From TaxType t Where t.TaxType=TaxTrans.TaxType) AS IRASTaxCode, ";
                    strSql += "(Select t.TaxAccNo From TaxType t Where t.TaxType=TaxTrans.TaxType) AS TaxAccNo ";
                    strSql += "From TaxTrans ";
                    // {0} stays in the text until the String.Format call below inserts the date
                    // condition, so the input and output selects share one filter.
                    strSql += "Where {0}TaxType IN (Select TaxType From TaxType Where IRASTaxCode IN ('TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'TX-RE', 'TX-ES', 'IM', 'IM-CG', 'AJP') AND IsZeroRate = 'F' AND SupplyPurchase = 'P') ";
                    strSql += "Group By TaxType, SupplyPurchase ";
                }

                if (Criteria.IncludeOutputTax)
                {
                    if (strSql.Length > 0)
                        strSql += "UNION ALL ";

                    strSql += "Select TaxType, ";
                    strSql += "'Output Tax' AS Type, ";
                    strSql += "SUM(LocalTax) AS LocalTotalTax, ";
                    strSql += "SUM(LocalTaxableAmt) AS LocalTotalTaxableAmt, ";
                    strSql += "SupplyPurchase, ";
                    strSql += "(Select t.IRASTaxCode From TaxType t Where t.TaxType=TaxTrans.TaxType) AS IRASTaxCode, ";
                    strSql += "(Select t.TaxAccNo From TaxType t Where t.TaxType=TaxTrans.TaxType) AS TaxAccNo ";
                    strSql += "From TaxTrans ";
                    strSql += "Where {0}TaxType IN (Select TaxType From TaxType Where IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS') AND IsZeroRate = 'F' AND SupplyPurchase = 'S') ";
                    strSql += "Group By TaxType, SupplyPurchase ";
                }

                if (strSql.Length > 0)
                {
                    // The parameters are cleared again before the dates are bound. The dates go in
                    // as parameters, not as text, and carry no time of day because the criteria
                    // setters strip it.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@FromDate", this.myCriteria.FromDate);
                    cmd.Parameters.AddWithValue("@ToDate", this.myCriteria.ToDate);

                    // Format fills every {0}, in one or both selects, with the same condition
                    // ending in AND, so it joins onto the TaxType IN test. With neither tax flag
                    // set, no query runs and the tax table stays empty with no columns.
                    strSql = String.Format(strSql, "TaxDate>=@FromDate AND TaxDate<=@ToDate AND ");
                    cmd.CommandText = strSql;
                    dataAdapter.Fill(myResultTaxTable);
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here. Other exceptions, such as those from the
                // balance helpers, propagate after finally closes the connection.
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
