/*
 * Sums budget amounts from SQL Server budget tables. Construction caches the Budget and
 * BudgetPBalance tables in a DataSet and creates a GL object for sub-account, sub-project and
 * sub-department lookups. The public GetBalance finds the budget in the cached Budget table and
 * turns both dates into period numbers. It then reads the account's SpecialAccType and sums Amount
 * with a fresh query. AddAccNoProjNoDeptNo appends that query's filter and adds its parameters to
 * the same command.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    internal class SqlBudgetBalance : BudgetBalance
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Filled once by LoadData from the constructor, so FindBudget sees the Budget rows as they
        /// were when this instance was built.
        /// </summary>
        private DataSet myData;
        private GL.GL myGL;

        public SqlBudgetBalance(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            myGL = GL.GL.Create(myDBSetting);
            myGL.AutoRefresh = false;

            LoadData();
        }

        /// <summary>
        /// Fills both tables over one connection. A SqlException goes to
        /// DataError.HandleSqlException, and the finally block closes the connection if a Fill
        /// threw before the explicit Close.
        /// </summary>
        private void LoadData()
        {
            SqlConnection conn;
            SqlCommand cmdBudget, cmdBudgetPBalance;
            SqlDataAdapter daBudget, daBudgetPBalance;

            conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                cmdBudget = new SqlCommand("SELECT * FROM Budget", conn);
                cmdBudgetPBalance = new SqlCommand("SELECT * FROM BudgetPBalance", conn);
                daBudget = new SqlDataAdapter(cmdBudget);
                daBudgetPBalance = new SqlDataAdapter(cmdBudgetPBalance);

                conn.Open();
                myData = new DataSet();
                daBudget.Fill(myData, "Budget");
                daBudgetPBalance.Fill(myData, "BudgetPBalance");
                conn.Close();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    try
                    {
                        conn.Close();
                    }
                    catch (SqlException) { }
                }
            }
        }

        /// <summary>
        /// Scans the cached Budget rows one by one. Equals on the boxed column value gives an
        /// exact, case-sensitive string match, and null comes back when no row matches.
        /// </summary>
        private DataRow FindBudget(string budgetName)
        {
            foreach (DataRow row in myData.Tables["Budget"].Rows)
            {
                if (row["BudgetName"].Equals(budgetName))
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Sums Amount over cached BudgetPBalance rows that have the given key, a PeriodNo in
        /// start..end inclusive, and an AccNo in accounts. For key 5, periods 3..4 and accounts
        /// {"1000"}, a row (5, 4, "1000", 200) adds 200, while a row in period 5 is skipped. The
        /// casts need PeriodNo stored as int and Amount as decimal.
        /// </summary>
        private decimal GetBalance(long key, int start, int end, ArrayList accounts, ArrayList projects, ArrayList departments)
        {
            long budgetKey;
            decimal balance;
            string accNo;
            int periodNo;

            balance = 0;
            foreach (DataRow budgetRow in myData.Tables["BudgetPBalance"].Rows)
            {
                budgetKey = long.Parse(budgetRow["BudgetKey"].ToString());
                if (budgetKey == key)
                {
                    periodNo = (int)budgetRow["PeriodNo"];
                    if (periodNo >= start && periodNo <= end)
                    {
                        accNo = budgetRow["AccNo"].ToString();
                        if (accounts.Contains(accNo))
                        {
                            balance += (decimal)budgetRow["Amount"];
                        }
                    }
                }
            }

            return balance;
        }

        public override decimal GetBalance(string budgetName, string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate)
        {
            DataRow budget;
            long key;
            int start, end;
            DateTime date;
            string specialAccType;
            string sql;
            SqlConnection conn;
            SqlCommand cmd;
            object val;

            budget = FindBudget(budgetName);
            if (budget == null)
            {
                return decimal.Zero;
            }
            // The key goes through ToString and long.Parse, so any integer column width works.
            key = long.Parse(budget["BudgetKey"].ToString());

            // Each date is moved to the last day of its month before conversion. The 14th of a
            // 30-day month becomes the 1st, then the 1st of the next month, then the 30th. The
            // period number therefore depends only on each date's month and year.
            date = new DateTime(startDate.Year, startDate.Month, 1);
            date = date.AddMonths(1);
            start = new AccountingDate(date.AddDays(-1)).PeriodNo;

            date = new DateTime(endDate.Year, endDate.Month, 1);
            date = date.AddMonths(1);
            end = new AccountingDate(date.AddDays(-1)).PeriodNo;

            // Convert.ToString turns a missing row or a NULL column into an empty string, and that
            // case falls to the default period range below.
            specialAccType = System.Convert.ToString(myDBSetting.ExecuteScalar("SELECT SpecialAccType FROM GLMast WHERE AccNo=?", accNo));

            sql = "SELECT SUM(Amount) FROM BudgetPBalance WHERE BudgetKey=@BudgetKey AND PeriodNo>=@Start AND PeriodNo<=@End ";

            conn = new SqlConnection(myDBSetting.ConnectionString);
            cmd = new SqlCommand(sql, conn);
            // AddAccNoProjNoDeptNo adds parameters to this command while it builds the fragment,
            // so it must get the same command that runs the query.
            cmd.CommandText = sql + AddAccNoProjNoDeptNo(accNo, project, department, cmd);
            cmd.Parameters.AddWithValue("@BudgetKey", key);
            // SOS sums the start period alone and SCS the end period alone. Every other type,
            // including an empty one, sums the whole range. For start 3 and end 6, SOS sums period
            // 3, SCS sums period 6, and others sum periods 3 through 6.
            if (specialAccType == "SOS")
            {
                cmd.Parameters.AddWithValue("@Start", start);
                cmd.Parameters.AddWithValue("@End", start);
            }
            else if (specialAccType == "SCS")
            {
                cmd.Parameters.AddWithValue("@Start", end);
                cmd.Parameters.AddWithValue("@End", end);
            }
            else
            {
                cmd.Parameters.AddWithValue("@Start", start);
                cmd.Parameters.AddWithValue("@End", end);
            }

            // The sum is read live from the database, not from the cached DataSet.
            conn.Open();
            val = cmd.ExecuteScalar();
            conn.Close();

            // SUM returns NULL, read as DBNull, when no rows match, and that case gives zero. The
            // unboxing cast needs the SUM to come back as decimal.
            if (val == DBNull.Value || val == null)
            {
                return decimal.Zero;
            }
            return (decimal)val;
        }

        /// <summary>
        /// Builds AND conditions for account, project and department, so each follows the base
        /// WHERE clause. It also adds every parameter it uses to cmd. A dimension whose Type is
        /// neither Range nor Selected adds no condition.
        /// </summary>
        private string AddAccNoProjNoDeptNo(string accNo, Dimension project, Dimension department, SqlCommand cmd)
        {
            string whereSql;
            ArrayList relatedAccounts;
            string accSql;
            ArrayList projNos;
            string projSql;
            ArrayList deptNos;
            string deptSql;

            whereSql = "";
            // The account is widened to the list that GL returns for it. If BuildParamSQL gives
            // back an empty string, the filter matches accNo directly through @AccNo.
            relatedAccounts = myGL.GetAllSubAccounts(accNo);
            accSql = ParamHelper.BuildParamSQL(cmd, "AccNo", relatedAccounts);
            if (accSql.Length > 0)
            {
                whereSql += string.Format("AND (AccNo IN ({0}))\n", accSql);
            }
            else
            {
                whereSql += "AND (AccNo=@AccNo)";
                cmd.Parameters.AddWithValue("@AccNo", accNo);
            }
            // For a range, both ends null selects only rows without a project. One end alone gives
            // an open bound: From set with To null adds only ProjNo >= @FromProjNo.
            if (project.Type == DimensionType.Range)
            {
                if (project.From == null && project.To == null)
                {
                    whereSql += "AND ProjNo IS NULL\n";
                }
                else
                {
                    if (project.From != null)
                    {
                        whereSql += "AND ProjNo >= @FromProjNo\n";
                        cmd.Parameters.AddWithValue("@FromProjNo", project.From);
                    }
                    if (project.To != null)
                    {
                        whereSql += "AND ProjNo <= @ToProjNo\n";
                        cmd.Parameters.AddWithValue("@ToProjNo", project.To);
                    }
                }
            }
            else if (project.Type == DimensionType.Selected)
            {
                object val;
                bool hasNull;
                StringBuilder sb;
                string param;
                int pi2;

                hasNull = false;
                sb = new StringBuilder();
                pi2 = 0;
                // Null, DBNull or blank entries ask for rows without a project, and each other
                // entry is expanded to its sub-projects. pi2 keeps counting across entries, so
                // parameter names stay unique. For example, entries {"", "P1"}, with P1 expanding
                // to two codes, give AND ((ProjNo IS NULL) OR (ProjNo IN (@Proj0,@Proj1))).
                for (int i = 0; i < project.Count; i++)
                {
                    val = project[i];
                    if (val == null || val == DBNull.Value || val.ToString().Length == 0)
                    {
                        hasNull = true;
                    }
                    else
                    {
                        // The cast needs each non-blank entry to be a string. Overlapping
                        // expansions repeat a code in the IN list, which leaves the match
                        // unchanged.
                        projNos = myGL.GetAllSubProjects((string)val);
                        for (int j = 0; j < projNos.Count; j++)
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(',');
                            }
                            param = "@Proj" + pi2.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            sb.Append(param);
                            cmd.Parameters.AddWithValue(param, projNos[j]);
                            pi2++;
                        }
                    }
                }

                projSql = "";
                if (sb.Length > 0)
                {
                    projSql += string.Format("(ProjNo IN ({0}))", sb.ToString());
                }
                if (hasNull)
                {
                    if (projSql.Length > 0)
                    {
                        whereSql += string.Format("AND ((ProjNo IS NULL) OR {0})\n", projSql);
                    }
                    else
                    {
                        whereSql += "AND ProjNo IS NULL\n";
                    }
                }
                else
                {
                    // If the selection has no entries at all, projSql is empty and no project
                    // filter is added.
                    if (projSql.Length > 0)
                    {
                        whereSql += "AND " + projSql + "\n";
                    }
                }
            }

            // Same rules as the project range, applied to DeptNo with @FromDeptNo and @ToDeptNo.
            if (department.Type == DimensionType.Range)
            {
                if (department.From == null && department.To == null)
                {
                    whereSql += "AND DeptNo IS NULL\n";
                }
                else
                {
                    if (department.From != null)
                    {
                        whereSql += "AND DeptNo >= @FromDeptNo\n";
                        cmd.Parameters.AddWithValue("@FromDeptNo", department.From);
                    }
                    if (department.To != null)
                    {
                        whereSql += "AND DeptNo <= @ToDeptNo\n";
                        cmd.Parameters.AddWithValue("@ToDeptNo", department.To);
                    }
                }
            }
            else if (department.Type == DimensionType.Selected)
            {
                object val;
                bool hasNull;
                StringBuilder sb;
                string param;
                int pi2;

                hasNull = false;
                sb = new StringBuilder();
                pi2 = 0;
                // Works like the project selection. The @Dept prefix keeps these names apart from
                // the @Proj names already on the same command.
                for (int i = 0; i < department.Count; i++)
                {
                    val = department[i];
                    if (val == null || val == DBNull.Value || val.ToString().Length == 0)
                    {
                        hasNull = true;
                    }
                    else
                    {
                        deptNos = myGL.GetAllSubDepts((string)val);
                        for (int j = 0; j < deptNos.Count; j++)
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(',');
                            }
                            param = "@Dept" + pi2.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            sb.Append(param);
                            cmd.Parameters.AddWithValue(param, deptNos[j]);
                            pi2++;
                        }
                    }
                }

                deptSql = "";
                if (sb.Length > 0)
                {
                    deptSql += string.Format("(DeptNo IN ({0}))", sb.ToString());
                }
                if (hasNull)
                {
                    if (deptSql.Length > 0)
                    {
                        whereSql += string.Format("AND ((DeptNo IS NULL) OR {0})\n", deptSql);
                    }
                    else
                    {
                        whereSql += "AND DeptNo IS NULL\n";
                    }
                }
                else
                {
                    // If the selection has no entries at all, deptSql is empty and no department
                    // filter is added.
                    if (deptSql.Length > 0)
                    {
                        whereSql += "AND " + deptSql + "\n";
                    }
                }
            }

            return whereSql;
        }
    }
}
