/*
 * Supplies the account-inquiry base class with data read from SQL Server: the whole GLMast,
 * AccType, ReportCategory, AssetLink, Project and Dept tables, plus bank-account totals for a date
 * range. Each load opens its own connection from the stored setting and fills a DataTable with the
 * source's key information. For bank totals, GenerateSql turns the project and department
 * dimensions into extra WHERE clauses and parameters. It expands each selected code into that code
 * and all its descendants, using the Project and Department tables exposed by the base class.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Globalization;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
	internal class SqlAccountInquiry : AccountInquiry
	{
		private DBSetting myDBSetting;

		private const string LOADGLMAST_SQL = "SELECT * FROM GLMast";

		private const string LOADACCTYPE_SQL = "SELECT * FROM AccType";

		private const string LOADREPORTCATEGORY_SQL = "SELECT * FROM ReportCategory";

		private const string LOADASSETLINK_SQL = "SELECT * FROM AssetLink";

		private const string LOADPROJECT_SQL = "SELECT * FROM Project";

		private const string LOADDEPARTMENT_SQL = "SELECT * FROM Dept";

		/// <summary>
		/// Totals per AccNo for lines whose DEAccNo is an account with special type SBK or SCH,
		/// within the inclusive date range. {0} receives the project and department clauses, each
		/// of which starts with AND.
		/// </summary>
		private const string BANKTRANS_SQL =
			"SELECT AccNo, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR " +
			"FROM GLDTL " +
			"WHERE DEAccNo IN (SELECT AccNo FROM GLMast WHERE SpecialAccType IN ('SBK', 'SCH')) " +
			"AND (TransDate BETWEEN @StartDate AND @EndDate){0} " +
			"GROUP BY AccNo";

		/// <summary>
		/// Runs an unparameterised query and returns the filled table. AddWithKey copies the source
		/// primary key, which Rows.Find on the result depends on. If DataError.HandleSqlException
		/// returns instead of throwing, the method returns null.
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
				// Closes a connection that an exception left open. A failure while closing is
				// ignored so that it does not replace the original exception.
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
		/// Initializes a new instance of the SqlAccountInquiry class.
		/// </summary>
		public SqlAccountInquiry(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}

		#region Load Tables

		protected override DataTable LoadGLMastTable()
		{
			DataTable table = LoadTable(LOADGLMAST_SQL);
			// Clears any ParentAccNo that names an account absent from the table, so tree walks
			// never follow a dangling parent. AcceptChanges stops the edited row from showing as
			// modified.
			foreach (DataRow row in table.Rows)
			{
				if (row["ParentAccNo"] != DBNull.Value)
				{
					string accNo = (string)row["ParentAccNo"];
					if (table.Rows.Find(accNo) == null)
					{
						row["ParentAccNo"] = DBNull.Value;
						row.AcceptChanges();
					}
				}
			}
			return table;
		}

		protected override DataTable LoadAccTypeTable()
		{
			return LoadTable(LOADACCTYPE_SQL);
		}

		protected override DataTable LoadReportCategoryTable()
		{
			return LoadTable(LOADREPORTCATEGORY_SQL);
		}

		protected override DataTable LoadAssetLinkTable()
		{
			return LoadTable(LOADASSETLINK_SQL);
		}

		protected override DataTable LoadBankTransaction(Dimension project, Dimension department, DateTime startDate, DateTime endDate)
		{
			// The date parameters go first, and GenerateSql appends one parameter for each
			// dimension value it uses.
			ArrayList parameters = new ArrayList();
			parameters.Add(new SqlParameter("@StartDate", startDate));
			parameters.Add(new SqlParameter("@EndDate", endDate));

			string sql = GenerateSql(BANKTRANS_SQL, parameters, project, department);
			DataTable table = LoadTable(sql, (SqlParameter[])parameters.ToArray(typeof(SqlParameter)));
			// GROUP BY gives one row per account, so keying on AccNo lets callers fetch an
			// account's totals with Rows.Find.
			table.PrimaryKey = new DataColumn[] { table.Columns["AccNo"] };
			return table;
		}

		/// <summary>
		/// Works like the other LoadTable, but attaches each given parameter to the command before
		/// filling.
		/// </summary>
		private DataTable LoadTable(string sql, SqlParameter[] parameters)
		{
			SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand(sql, cn);
				for (int i = 0; i < parameters.Length; i++)
				{
					cmd.Parameters.Add(parameters[i]);
				}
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

		#region Sql generation

		private string GenerateSql(string sql, ArrayList parameters, Dimension project, Dimension department)
		{
			StringBuilder ex = new StringBuilder();

			if (project.Type == DimensionType.Range)
			{
				if (project.From != null)
				{
					ex.Append(" AND ProjNo >= @FromProjNo");
					parameters.Add(new SqlParameter("@FromProjNo", project.From));
				}
				if (project.To != null)
				{
					ex.Append(" AND ProjNo <= @ToProjNo");
					parameters.Add(new SqlParameter("@ToProjNo", project.To));
				}
			}
			else if (project.Type == DimensionType.Selection)
			{
				bool includeNull = false;
				// Numbering starts at 1 for each dimension. The Proj and Dept prefixes keep the
				// two sets of names distinct.
				int k = 1;
				StringBuilder ex2 = new StringBuilder();
				for (int i = 0; i < project.Count; i++)
				{
					object projNo = project[i];
					if (projNo == null)
					{
						includeNull = true;
					}
					else
					{
						ArrayList arrayList = this.GetAllSubProjects(projNo.ToString());
						for (int j = 0; j < arrayList.Count; j++)
						{
							if (ex2.Length > 0)
							{
								ex2.Append(',');
							}
							string s = "@Proj" + (k++);
							ex2.Append(s);
							parameters.Add(new SqlParameter(s, arrayList[j]));
						}
					}
				}
				// If no selected code expanded to anything and no null was selected, no project
				// clause is added.
				string s2 = "";
				if (ex2.Length > 0)
				{
					s2 = "(ProjNo IN (" + ex2.ToString() + "))";
				}
				if (includeNull)
				{
					if (s2.Length > 0)
					{
						ex.Append(" AND ((ProjNo IS NULL) OR " + s2 + ")");
					}
					else
					{
						ex.Append(" AND ProjNo IS NULL");
					}
				}
				else if (s2.Length > 0)
				{
					ex.Append(" AND " + s2);
				}
			}

			if (department.Type == DimensionType.Range)
			{
				if (department.From != null)
				{
					ex.Append(" AND DeptNo >= @FromDeptNo");
					parameters.Add(new SqlParameter("@FromDeptNo", department.From));
				}
				if (department.To != null)
				{
					ex.Append(" AND DeptNo <= @ToDeptNo");
					parameters.Add(new SqlParameter("@ToDeptNo", department.To));
				}
			}
			else if (department.Type == DimensionType.Selection)
			{
				bool includeNull = false;
				int k = 1;
				StringBuilder ex2 = new StringBuilder();
				for (int i = 0; i < department.Count; i++)
				{
					object deptNo = department[i];
					if (deptNo == null)
					{
						includeNull = true;
					}
					else
					{
						ArrayList arrayList = this.GetAllSubDepts(deptNo.ToString());
						for (int j = 0; j < arrayList.Count; j++)
						{
							if (ex2.Length > 0)
							{
								ex2.Append(',');
							}
							string s = "@Dept" + (k++);
							ex2.Append(s);
							parameters.Add(new SqlParameter(s, arrayList[j]));
						}
					}
				}
				string s2 = "";
				if (ex2.Length > 0)
				{
					s2 = "(DeptNo IN (" + ex2.ToString() + "))";
				}
				if (includeNull)
				{
					if (s2.Length > 0)
					{
						ex.Append(" AND ((DeptNo IS NULL) OR " + s2 + ")");
					}
					else
					{
						ex.Append(" AND DeptNo IS NULL");
					}
				}
				else if (s2.Length > 0)
				{
					ex.Append(" AND " + s2);
				}
			}

			// InvariantCulture keeps the result independent of the current culture. sql may
			// contain no braces other than the {0} placeholder.
			return string.Format(CultureInfo.InvariantCulture, sql, ex.ToString());
		}

		/// <summary>
		/// Returns an empty list when projNo is not a key of the Project table. Otherwise it
		/// returns the code followed by all its descendants.
		/// </summary>
		private ArrayList GetAllSubProjects(string projNo)
		{
			ArrayList list = new ArrayList();
			if (this.Project.Rows.Find(projNo) != null)
			{
				RecurseSubProjects(projNo, list);
			}
			return list;
		}

		private ArrayList GetAllSubDepts(string deptNo)
		{
			ArrayList list = new ArrayList();
			if (this.Department.Rows.Find(deptNo) != null)
			{
				RecurseSubDepts(deptNo, list);
			}
			return list;
		}

		/// <summary>
		/// Walks depth-first with the parent before its children: it adds projNo, then recurses
		/// into every row whose ParentProjNo equals it. The code goes through
		/// StringHelper.ToSingleQuoteString before it is placed inside the quoted Select filter.
		/// </summary>
		private void RecurseSubProjects(string projNo, ArrayList list)
		{
			list.Add(projNo);
			DataRow[] subProjects = this.Project.Select("ParentProjNo = '" + StringHelper.ToSingleQuoteString(projNo) + "'");
			for (int i = 0; i < subProjects.Length; i++)
			{
				RecurseSubProjects(subProjects[i]["ProjNo"].ToString(), list);
			}
		}

		/// <summary>
		/// Performs the same walk as RecurseSubProjects, over Dept and ParentDeptNo.
		/// </summary>
		private void RecurseSubDepts(string deptNo, ArrayList list)
		{
			list.Add(deptNo);
			DataRow[] subDepts = this.Department.Select("ParentDeptNo = '" + StringHelper.ToSingleQuoteString(deptNo) + "'");
			for (int i = 0; i < subDepts.Length; i++)
			{
				RecurseSubDepts(subDepts[i]["DeptNo"].ToString(), list);
			}
		}

		#endregion

		protected override DataTable LoadProjectTable()
		{
			return LoadTable(LOADPROJECT_SQL);
		}
		protected override DataTable LoadDepartmentTable()
		{
			return LoadTable(LOADDEPARTMENT_SQL);
		}

		#endregion
	}
}
