/*
 * Computes budget totals from SQL Server for an account subtree over the accounting periods
 * covering a date range, optionally narrowed by project and department. The constructor creates a
 * GL helper with AutoRefresh off and caches the Budget and BudgetPBalance tables in a DataSet.
 * GetBalance finds the budget's key in that cache, maps the start and end dates to period numbers
 * and reads the account's SpecialAccType. It then sums Amount with a fresh SQL query whose WHERE
 * clause comes from AddAccNoProjNoDeptNo. That method expands the account, projects and
 * departments into their descendants through the GL helper.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Globalization;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
	internal class SqlBudgetBalance : BudgetBalance
	{
		private DBSetting myDBSetting;
		/// <summary>
		/// Holds Budget and BudgetPBalance as read at construction, so FindBudget does not see
		/// later database changes.
		/// </summary>
		private DataSet myData;
		private GL myGL;

		/// <summary>
		/// Initializes a new instance of the SqlBudgetBalance class.
		/// </summary>
		public SqlBudgetBalance(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myGL = GL.Create(myDBSetting);
			myGL.AutoRefresh = false;
			LoadData();
		}

		#region Load and filter data

		/// <summary>
		/// Fills both tables over one connection. If opening fails and HandleSqlException returns,
		/// myData stays null.
		/// </summary>
		private void LoadData()
		{
			SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmdBudget = new SqlCommand("SELECT * FROM Budget", cn);
				SqlCommand cmdPBalance = new SqlCommand("SELECT * FROM BudgetPBalance", cn);
				SqlDataAdapter daBudget = new SqlDataAdapter(cmdBudget);
				SqlDataAdapter daPBalance = new SqlDataAdapter(cmdPBalance);
				cn.Open();

				myData = new DataSet();
				daBudget.Fill(myData, "Budget");
				daPBalance.Fill(myData, "BudgetPBalance");

				cn.Close();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				if (cn.State == ConnectionState.Open)
				{
					try
					{
						cn.Close();
					}
					catch (SqlException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Scans linearly for an exact, case-sensitive match; a DBNull name never matches. Returns
		/// null when no budget has that name.
		/// </summary>
		private DataRow FindBudget(string budgetName)
		{
			foreach (DataRow row in myData.Tables["Budget"].Rows)
			{
				if ((row["BudgetName"]).Equals(budgetName))
				{
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// Sums Amount over the cached BudgetPBalance rows that have the given key, a PeriodNo in
		/// the inclusive range start to end, and an AccNo contained in accounts.
		/// </summary>
		private decimal GetBalance(long key, int start, int end,
			ArrayList accounts, ArrayList projects, ArrayList departments)
		{
			decimal amount = 0;
			foreach (DataRow row in myData.Tables["BudgetPBalance"].Rows)
			{
				// Parsing the text form lets the key column be any integer type.
				if (long.Parse(row["BudgetKey"].ToString()) == key)
				{
					int periodNo = (int)row["PeriodNo"];
					if (periodNo >= start && periodNo <= end)
					{
						string accNo = row["AccNo"].ToString();
						if (accounts.Contains(accNo))
						{
							amount += (decimal)row["Amount"];
						}
					}
				}
			}
			return amount;
		}

		#endregion

		public override decimal GetBalance(string budgetName, string accNo,
			Dimension project, Dimension department,
			DateTime startDate, DateTime endDate)
		{
			DataRow budgetRow = FindBudget(budgetName);
			if (budgetRow == null)
			{
				return 0;
			}
			long key = long.Parse(budgetRow["BudgetKey"].ToString());

			// Each date moves to the last day of its month before conversion, so any day in a
			// month yields that month's period. For example, the 15th of a 30-day month becomes
			// the 30th.
			DateTime date = new DateTime(startDate.Year, startDate.Month, 1);
			date = date.AddMonths(1);
			int periodNoStart = new AccountingDate(date.AddDays(-1)).PeriodNo;

			date = new DateTime(endDate.Year, endDate.Month, 1);
			date = date.AddMonths(1);
			int periodNoEnd = new AccountingDate(date.AddDays(-1)).PeriodNo;

			// A missing account or a NULL type converts to an empty string, which takes the
			// default full-range branch.
			string specialAccType = System.Convert.ToString(myDBSetting.ExecuteScalar("SELECT SpecialAccType FROM GLMast WHERE AccNo=?", accNo));

			string filter = @"SELECT SUM(Amount) FROM BudgetPBalance WHERE BudgetKey=@BudgetKey AND PeriodNo>=@Start AND PeriodNo<=@End ";
			SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand(filter, cn);
			// The base filter ends with a space, so the appended clauses, each beginning with AND,
			// join correctly. AddAccNoProjNoDeptNo also adds their parameters to cmd.
			cmd.CommandText = filter +
				AddAccNoProjNoDeptNo(accNo, project, department, cmd);
			cmd.Parameters.AddWithValue("@BudgetKey", key);

			// SOS reads only the start period and SCS only the end period. Every other type sums
			// all periods from start to end inclusive.
			if (specialAccType == "SOS")
			{
				cmd.Parameters.AddWithValue("@Start", periodNoStart);
				cmd.Parameters.AddWithValue("@End", periodNoStart);
			}
			else if (specialAccType == "SCS")
			{
				cmd.Parameters.AddWithValue("@Start", periodNoEnd);
				cmd.Parameters.AddWithValue("@End", periodNoEnd);
			}
			else
			{
				cmd.Parameters.AddWithValue("@Start", periodNoStart);
				cmd.Parameters.AddWithValue("@End", periodNoEnd);
			}

			cn.Open();
			object value = cmd.ExecuteScalar();
			cn.Close();

			// SUM over no matching rows returns DBNull, which is reported as 0.
			if (value == DBNull.Value || value == null)
			{
				return 0;
			}
			else
			{
				return (decimal)value;
			}
		}

		#region AddOnHandle

		private string AddAccNoProjNoDeptNo(string accNo, Dimension project, Dimension department, SqlCommand cmd)
		{
			string sWhere = "";

			ArrayList subs = myGL.GetAllSubAccounts(accNo);

			string sub_where = ParamHelper.BuildParamSQL(cmd, "AccNo", subs);
			if (sub_where.Length > 0)
			{
				sWhere += string.Format("AND (AccNo IN ({0}))\n", sub_where);
			}
			else
			{
				sWhere += "AND (AccNo=@AccNo)";
				cmd.Parameters.AddWithValue("@AccNo", accNo);
			}

			//handle project default value
			if (project.Type == DimensionType.Range)
			{
				if (project.From == null && project.To == null)
				{
					sWhere += "AND ProjNo IS NULL\n";
				}
				else
				{
					if (project.From != null)
					{
						sWhere += "AND ProjNo >= @FromProjNo\n";
						cmd.Parameters.AddWithValue("@FromProjNo", project.From);
					}
					if (project.To != null)
					{
						sWhere += "AND ProjNo <= @ToProjNo\n";
						cmd.Parameters.AddWithValue("@ToProjNo", project.To);
					}
				}
			}
			else if (project.Type == DimensionType.Selection)
			{
				bool includeNull = false;
				int paramID = 0;

				StringBuilder selectionBuilder = new StringBuilder();
				for (int i = 0; i < project.Count; i++)
				{
					object projNo = project[i];
					if (projNo == null || projNo == DBNull.Value || projNo.ToString().Length == 0)
					{
						includeNull = true;
					}
					else
					{
						// The cast requires every selected code to be a string.
						ArrayList subProjList = myGL.GetAllSubProjects((string)projNo);
						for (int j = 0; j < subProjList.Count; j++)
						{
							if (selectionBuilder.Length > 0)
							{
								selectionBuilder.Append(',');
							}
							string paramName = "@Proj" + paramID.ToString(CultureInfo.InvariantCulture);
							selectionBuilder.Append(paramName);
							cmd.Parameters.AddWithValue(paramName, subProjList[j]);
							paramID++;
						}
					}
				}

				// sub_where is reset here for reuse, after the account clause has already gone
				// into sWhere.
				sub_where = "";
				if (selectionBuilder.Length > 0)
				{
					sub_where += string.Format("(ProjNo IN ({0}))", selectionBuilder.ToString());
				}

				if (includeNull)
				{
					if (sub_where.Length > 0)
					{
						sWhere += string.Format("AND ((ProjNo IS NULL) OR {0})\n", sub_where);
					}
					else
					{
						sWhere += "AND ProjNo IS NULL\n";
					}
				}
				else if (sub_where.Length > 0)
				{
					sWhere = sWhere + "AND " + sub_where + "\n";
				}
			}

			//handle department default value
			if (department.Type == DimensionType.Range)
			{
				if (department.From == null && department.To == null)
				{
					sWhere += "AND DeptNo IS NULL\n";
				}
				else
				{
					if (department.From != null)
					{
						sWhere += "AND DeptNo >= @FromDeptNo\n";
						cmd.Parameters.AddWithValue("@FromDeptNo", department.From);
					}
					if (department.To != null)
					{
						sWhere += "AND DeptNo <= @ToDeptNo\n";
						cmd.Parameters.AddWithValue("@ToDeptNo", department.To);
					}
				}
			}
			else if (department.Type == DimensionType.Selection)
			{
				bool includeNull = false;
				int paramID = 0;

				StringBuilder selectionBuilder = new StringBuilder();
				for (int i = 0; i < department.Count; i++)
				{
					object deptNo = department[i];
					if (deptNo == null || deptNo == DBNull.Value || deptNo.ToString().Length == 0)
					{
						includeNull = true;
					}
					else
					{
						ArrayList subDeptList = myGL.GetAllSubDepts((string)deptNo);
						for (int j = 0; j < subDeptList.Count; j++)
						{
							if (selectionBuilder.Length > 0)
							{
								selectionBuilder.Append(',');
							}
							string paramName = "@Dept" + paramID.ToString(CultureInfo.InvariantCulture);
							selectionBuilder.Append(paramName);
							cmd.Parameters.AddWithValue(paramName, subDeptList[j]);
							paramID++;
						}
					}
				}

				sub_where = "";
				if (selectionBuilder.Length > 0)
				{
					sub_where += string.Format("(DeptNo IN ({0}))", selectionBuilder.ToString());
				}

				if (includeNull)
				{
					if (sub_where.Length > 0)
					{
						sWhere += string.Format("AND ((DeptNo IS NULL) OR {0})\n", sub_where);
					}
					else
					{
						sWhere += "AND DeptNo IS NULL\n";
					}
				}
				else if (sub_where.Length > 0)
				{
					sWhere = sWhere + "AND " + sub_where + "\n";
				}
			}

			return sWhere;
		}
		#endregion
	}
}
