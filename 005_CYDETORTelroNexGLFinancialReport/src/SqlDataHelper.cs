/*
 * Reads lookup lists for the financial report from SQL Server: project and department pick lists,
 * balance-sheet and profit-and-loss account groups, and budget names. Every query goes through
 * LoadTable, which opens a connection per call and fills a keyed DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
	internal class SqlDataHelper : DataHelper
	{
		private DBSetting myDBSetting;

		/// <summary>
		/// Groups AS and FN form the balance-sheet list and all other groups the profit-and-loss
		/// list, both in Seq order. A row whose Group is NULL matches neither IN nor NOT IN, so it
		/// appears in neither list.
		/// </summary>
		private const string LOADBSACCGROUP_SQL =
			"SELECT * FROM AccGroup WHERE [Group] IN ('AS','FN') ORDER BY Seq";

		private const string LOADPLACCGROUP_SQL =
			"SELECT * FROM AccGroup WHERE [Group] NOT IN ('AS','FN') ORDER BY Seq";

		/// <summary>
		/// If HandleSqlException returns instead of throwing, the method returns null.
		/// </summary>
		private DataTable LoadTable(string sql)
		{
			SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand(sql, cn);
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				DataTable table = new DataTable();
				cn.Open();
				da.Fill(table);
				cn.Close();
				return table;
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
			return null;
		}

		/// <summary>
		/// Initializes a new instance of the SqlDataHelper class.
		/// </summary>
		public SqlDataHelper(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// The first row has a DBNull ProjNo so that a caller can pick "no project". Description is
		/// the code padded to the longest code's length plus five, followed by the description.
		/// With a longest code of 4 characters, P1 gets 7 spaces before its text.
		/// </summary>
		public override DataTable GetProjects()
		{
			DataTable table = new DataTable();
			table.Columns.Add("ProjNo", typeof(string));
			table.Columns.Add("Description", typeof(string));

			// Add (null) item
			table.Rows.Add(new object[] { DBNull.Value, "(null)" });

			DataTable projTable = LoadTable("SELECT ProjNo, Description FROM Project ORDER BY ProjNo");
			
			// Find the longest ProjNo
			int longestLength = 0;
			foreach (DataRow row in projTable.Rows)
			{
				if (row[0].ToString().Length > longestLength)
				{
					longestLength = row[0].ToString().Length;
				}
			}

			// Pad ProjNo with spaces to make the fields aligned nicely
			longestLength += 5;
			foreach (DataRow row in projTable.Rows)
			{
				table.Rows.Add(new object[] {
										  row[0],
										  row[0] + new string(' ', longestLength - row[0].ToString().Length) + row[1]
									  });
			}
			return table;
		}

		/// <summary>
		/// Uses the same layout as GetProjects, for Dept codes.
		/// </summary>
		public override DataTable GetDepartments()
		{
			DataTable table = new DataTable();
			table.Columns.Add("DeptNo", typeof(string));
			table.Columns.Add("Description", typeof(string));

			// Add (null) item
			table.Rows.Add(new object[] { DBNull.Value, "(null)" });

			DataTable deptTable = LoadTable("SELECT DeptNo, Description FROM Dept ORDER BY DeptNo");

			// Find the longest DeptNo
			int longestLength = 0;
			foreach (DataRow row in deptTable.Rows)
			{
				if (row[0].ToString().Length > longestLength)
				{
					longestLength = row[0].ToString().Length;
				}
			}

			// Pad DeptNo with spaces to make the fields aligned nicely
			longestLength += 5;
			foreach (DataRow row in deptTable.Rows)
			{
				table.Rows.Add(new object[] {
										  row[0],
										  row[0] + new string(' ', longestLength - row[0].ToString().Length) + row[1]
									  });
			}

			return table;
		}

		public override DataTable GetBSAccGroup()
		{
			return LoadTable(LOADBSACCGROUP_SQL);
		}

		public override DataTable GetPLAccGroup()
		{
			return LoadTable (LOADPLACCGROUP_SQL);
		}

		/// <summary>
		/// Names come back sorted by ArrayList.Sort's default comparer. The cast to string[]
		/// requires every BudgetName to be a string.
		/// </summary>
		public override string[] GetBudgetNames()
		{
			DataTable table = LoadTable(
				"SELECT * FROM Budget");
			ArrayList list = new ArrayList();
			foreach (DataRow row in table.Rows)
			{
				list.Add(row["BudgetName"]);
			}
			list.Sort();
			return (string[])list.ToArray(typeof(string));
		}
	}
}
