/*
 * Supplies the SQL Server data behind the account inquiry. Master tables are read once and merged
 * across every account book listed in ConsolidateProfile, and bank transaction totals are summed
 * per account for a single book. For each profile the rows come either from that profile's live
 * database or from the consolidation database filtered by AccountBookKey. When a key repeats
 * across books, the row from the earlier profile is kept. The inherited lazy properties call the
 * Load overrides below, and the bank transaction loader reads the inherited Project and Department
 * properties to expand list filters into sub-codes.
 */
using System;
using System.Data;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using System.Globalization;
using CYDETOR.TelroNex.Consolidate;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ConsolidateFR 
{
	internal class SqlAccountInquiry : AccountInquiry 
	{
		/// <summary>
		/// Main database; only LoadTable and the schema lookups in LoadTable2 and LoadGLMastTable
		/// use it.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Consolidation database; it holds ConsolidateProfile and the copies of each non-live
		/// book's data, tagged by AccountBookKey.
		/// </summary>
		private DBSetting myDBSetting2;
		private const string LOADGLMAST_SQL = "SELECT * FROM GLMast";
		private const string LOADACCTYPE_SQL = "SELECT * FROM AccType";
		private const string LOADREPORTCATEGORY_SQL = "SELECT * FROM ReportCategory";
		private const string LOADASSETLINK_SQL = "SELECT * FROM AssetLink";
		private const string LOADPROJECT_SQL = "SELECT * FROM Project";
		private const string LOADDEPARTMENT_SQL = "SELECT * FROM Dept";
		/// <summary>
		/// Used for a live profile: that database holds a single book, so there is no
		/// AccountBookKey filter. {0} receives the project and department conditions from
		/// GenerateSql, and GROUP BY AccNo yields one row per account.
		/// </summary>
		private const string BANKTRANS_SQL = "SELECT AccNo, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR FROM GLDTL WHERE DEAccNo IN (SELECT AccNo FROM GLMast WHERE SpecialAccType IN ('SBK', 'SCH')) AND (TransDate BETWEEN @StartDate AND @EndDate){0} GROUP BY AccNo";
		private const string BANKTRANS_SQL2 = "SELECT AccNo, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR FROM GLDTL WHERE AccountBookKey=@AccountBookKey AND DEAccNo IN (SELECT AccNo FROM GLMast WHERE SpecialAccType IN ('SBK', 'SCH')) AND (TransDate BETWEEN @StartDate AND @EndDate){0} GROUP BY AccNo";
		
		public SqlAccountInquiry(DBSetting dbSetting, DBSetting dbSetting2) 
		{
			myDBSetting = dbSetting;
			myDBSetting2 = dbSetting2;
		}
		
		#region LoadTable
		private DataTable LoadTable(string sql) 
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try 
			{
				SqlDataAdapter dataAdapter = new SqlDataAdapter(new SqlCommand(sql, conn));
				// AddWithKey brings in the primary key, which the base class's Rows.Find calls on
				// ReportCategoryTable depend on.
				dataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				DataTable table = new DataTable();
				
				conn.Open();
				dataAdapter.Fill(table);
				conn.Close();
				
				return table;
			}
			catch (SqlException ex) 
			{
				// If the handler returns instead of throwing, execution falls through to the null
				// return below.
				DataError.HandleSqlException(ex);
			}
			finally 
			{
				if (conn.State == ConnectionState.Open) 
				{
					try 
					{
						conn.Close();
					} 
					catch (SqlException) 
					{
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Merges one master table across all consolidation profiles, de-duplicating on the primary
		/// key of the main database's schema. The sql must be a plain SELECT without a WHERE
		/// clause, because the non-live branch appends its own.
		/// </summary>
		private DataTable LoadTable2(string sql) 
		{
			DataTable profiles = myDBSetting2.GetDataTable("SELECT AccountBookKey FROM ConsolidateProfile", false);
			DataTable result = myDBSetting.GetSchema(sql);
			foreach (DataRow profileRow in profiles.Rows) 
			{
				Consolidate.ConsolidateProfile profile = new Consolidate.ConsolidateProfile(myDBSetting2, (long)profileRow[0]);
				DataTable temp;
				if (profile.UseLiveDB) 
				{
					temp = profile.LiveDBSetting.GetDataTable(sql, true);
				} 
				else 
				{
					temp = myDBSetting2.GetDataTable(sql + " WHERE AccountBookKey=?", true, new object[] { profileRow[0] });
				}
				
				foreach (DataRow tempRow in temp.Rows) 
				{
					ArrayList list = new ArrayList();
					// Builds the key values in primary-key column order so Find can match
					// composite keys as well as single ones.
					for (int i = 0; i < result.PrimaryKey.Length; i++) 
					{
						list.Add(tempRow[result.PrimaryKey[i].ColumnName]);
					}
					object[] keys = list.ToArray();
					
					// The first profile to supply a key wins. For example, if books 1 and 2 both
					// hold AccType "CA", only book 1's row is kept.
					if (result.Rows.Find(keys) == null) 
					{
						DataRow row = result.NewRow();
						foreach (DataColumn c in result.Columns) 
						{
							// Columns are copied by name, so only columns present in the main
							// schema are carried over and extra columns in the source are dropped.
							row[c] = tempRow[c.ColumnName];
						}
						
						result.Rows.Add(row);
					}
				}
			}
			
			// Marks the merged rows as unchanged so later edits by callers, such as clearing
			// ParentAccNo, start from a clean row state.
			result.AcceptChanges();
			
			return result;
		}
		#endregion
		
		#region LoadGLMastTable
		/// <summary>
		/// Load GL master.
		/// </summary>
		protected override DataTable LoadGLMastTable() 
		{
			DataTable profiles = myDBSetting2.GetDataTable("SELECT AccountBookKey FROM ConsolidateProfile", false);
			DataTable result = myDBSetting.GetSchema(LOADGLMAST_SQL);
			foreach (DataRow profileRow in profiles.Rows) 
			{
				Consolidate.ConsolidateProfile profile = new Consolidate.ConsolidateProfile(myDBSetting2, (long)profileRow[0]);
				DataTable temp;
				if (profile.UseLiveDB) 
				{
					temp = profile.LiveDBSetting.GetDataTable(LOADGLMAST_SQL, true);
				} 
				else 
				{
					temp = myDBSetting2.GetDataTable("SELECT * FROM GLMast WHERE AccountBookKey=?", true, new object[] { profileRow[0] });
				}
				
				foreach (DataRow tempRow in temp.Rows) 
				{
					// AccNo alone is the merge key here, so a duplicate account from a later book
					// is ignored.
					if (result.Rows.Find(tempRow["AccNo"]) == null) 
					{
						DataRow row = result.NewRow();
						foreach (DataColumn c in result.Columns) 
						{
							row[c] = tempRow[c.ColumnName];
						}
						
						result.Rows.Add(row);
					}
				}
			}
			
			// Fixed parent account issue
			// When merge several master files, parent account might be lost.
			foreach (DataRow row in result.Rows) 
			{
				// Runs after all books are merged, because a parent may arrive from a later
				// profile than its child. For example, account 1000-01 with parent 1000 keeps its
				// link only if some book supplied 1000.
				if (row["ParentAccNo"] != DBNull.Value) 
				{
					string parentAccNo = (string)row["ParentAccNo"];
					if (result.Rows.Find(parentAccNo) == null) 
					{
						row["ParentAccNo"] = DBNull.Value;
					}
				}
			}
			
			result.AcceptChanges();
			
			return result;
		}
		#endregion
		
		#region LoadAccTypeTable
		/// <summary>
		/// Load account type.
		/// </summary>
		protected override DataTable LoadAccTypeTable() 
		{
			return LoadTable2(LOADACCTYPE_SQL);
		}
		#endregion

		#region LoadReportCategoryTable
		/// <summary>
		/// Load report category.
		/// </summary>
		protected override DataTable LoadReportCategoryTable() 
		{
			return LoadTable(LOADREPORTCATEGORY_SQL);
		}
		#endregion
		
		#region LoadAssetLinkTable
		protected override DataTable LoadAssetLinkTable()
		{
			return LoadTable2(LOADASSETLINK_SQL);
		}
		#endregion

		#region LoadBankTransaction
		/// <summary>
		/// Load bank transaction.
		/// </summary>
		/// <param name="project">Project</param>
		/// <param name="department">Department</param>
		/// <param name="startDate">Start date</param>
		/// <param name="endDate">End date</param>
		/// <param name="accountBookKey">Account book key</param>
		/// <returns>Bank transaction</returns>
		protected override DataTable LoadBankTransaction(CYDETOR.TelroNex.GL.Dimension project, CYDETOR.TelroNex.GL.Dimension department, DateTime startDate, DateTime endDate, long accountBookKey) 
		{
			// The profile decides whether the live database or the consolidated copy is queried
			// for this one book.
			Consolidate.ConsolidateProfile profile = new Consolidate.ConsolidateProfile(myDBSetting2, accountBookKey);
						
			DataTable result;
			if (profile.UseLiveDB) 
			{
				ArrayList parameters = new ArrayList();
				parameters.Add(new SqlParameter("@StartDate", startDate));
				parameters.Add(new SqlParameter("@EndDate", endDate));
				string sql = GenerateSql(BANKTRANS_SQL, parameters, project, department);
				result = profile.LiveDBSetting.GetDataTable(sql, true, parameters.ToArray());
				// AccNo is made the key so the base class can Find each account's totals directly.
				// The GROUP BY guarantees that the key is unique.
				result.PrimaryKey = new DataColumn[] { result.Columns["AccNo"] };
			} 
			else 
			{
				ArrayList parameters = new ArrayList();
				parameters.Add(new SqlParameter("@AccountBookKey", accountBookKey));
				parameters.Add(new SqlParameter("@StartDate", startDate));
				parameters.Add(new SqlParameter("@EndDate", endDate));
				string sql = GenerateSql(BANKTRANS_SQL2, parameters, project, department);
				result = myDBSetting2.GetDataTable(sql, true, parameters.ToArray());
				result.PrimaryKey = new DataColumn[] { result.Columns["AccNo"] };
			}
			
			return result;
		}
		
		/// <summary>
		/// Builds the extra WHERE conditions for project and department, adds their parameters to
		/// the list, and substitutes the conditions into the {0} placeholder. When a dimension has
		/// neither the Range type nor the List type, it adds no condition.
		/// </summary>
		private string GenerateSql(string sql, ArrayList parameters, CYDETOR.TelroNex.GL.Dimension project, CYDETOR.TelroNex.GL.Dimension department) 
		{
			StringBuilder sb = new StringBuilder();
			// For a Range, each null bound is left open. From "P1" with a null To gives only " AND
			// ProjNo >= @FromProjNo".
			if (project.Type == CYDETOR.TelroNex.GL.DimensionType.Range) 
			{
				if (project.From != null) 
				{
					sb.Append(" AND ProjNo >= @FromProjNo");
					parameters.Add(new SqlParameter("@FromProjNo", project.From));
				}
				
				if (project.To != null) 
				{
					sb.Append(" AND ProjNo <= @ToProjNo");
					parameters.Add(new SqlParameter("@ToProjNo", project.To));
				}
			} 
			else if (project.Type == CYDETOR.TelroNex.GL.DimensionType.List) 
			{
				// A null entry in the list means rows with no project are wanted too.
				bool nullable = false;
				
				// Parameter numbering restarts for departments, but the "@Proj" and "@Dept"
				// prefixes keep the two sets of names distinct.
				int nextNo = 1;
				StringBuilder inClause = new StringBuilder();
				for (int i = 0; i < project.Count; i++) 
				{
					object obj = project[i];
					if (obj == null) 
					{
						nullable = true;
					} 
					else 
					{
						// Each listed code expands to itself and all its descendants. For list
						// [null, "P1"], where P1 has child P2, the result is " AND ((ProjNo IS
						// NULL) OR (ProjNo IN (@Proj1,@Proj2)))".
						ArrayList subProjNo = GetAllSubProjects(obj.ToString());
						for (int j = 0; j < subProjNo.Count; j++) 
						{
							if (inClause.Length > 0) 
							{
								inClause.Append(',');
							}
							
							string paraName = "@Proj" + nextNo++;

							inClause.Append(paraName);
							parameters.Add(new SqlParameter(paraName, subProjNo[j]));
						}
					}
				}
				
				// Codes not found in the project table add nothing. If no listed code is known and
				// there is no null entry, no project condition is appended.
				string temp = "";
				if (inClause.Length > 0) 
				{
					temp = "(ProjNo IN (" + inClause.ToString() + "))";
				}
				
				if (nullable) 
				{
					if (temp.Length > 0) 
					{
						sb.Append(" AND ((ProjNo IS NULL) OR " + temp + ")");
					}
					else
					{
						sb.Append(" AND ProjNo IS NULL");
					}
				} 
				else if (temp.Length > 0) 
				{
					sb.Append(" AND " + temp);
				}
			}
			
			if (department.Type == CYDETOR.TelroNex.GL.DimensionType.Range) 
			{
				if (department.From != null) 
				{
					sb.Append(" AND DeptNo >= @FromDeptNo");
					parameters.Add(new SqlParameter("@FromDeptNo", department.From));
				}
				
				if (department.To != null) 
				{
					sb.Append(" AND DeptNo <= @ToDeptNo");
					parameters.Add(new SqlParameter("@ToDeptNo", department.To));
				}
			} 
			else if (department.Type == CYDETOR.TelroNex.GL.DimensionType.List) 
			{
				// Same scheme as the project list, applied to DeptNo and the department hierarchy.
				bool nullable = false;
				
				int nextNo = 1;
				StringBuilder inClause = new StringBuilder();
				for (int i = 0; i < department.Count; i++) 
				{
					object obj = department[i];
					if (obj == null) 
					{
						nullable = true;
					} 
					else 
					{
						ArrayList subDeptNo = GetAllSubDepts(obj.ToString());
						for (int j = 0; j < subDeptNo.Count; j++) 
						{
							if (inClause.Length > 0) 
							{
								inClause.Append(',');
							}
							
							string paraName = "@Dept" + nextNo++;

							inClause.Append(paraName);
							parameters.Add(new SqlParameter(paraName, subDeptNo[j]));
						}
					}
				}
				
				string temp = "";
				if (inClause.Length > 0) 
				{
					temp = "(DeptNo IN (" + inClause.ToString() + "))";
				}
				
				if (nullable) 
				{
					if (temp.Length > 0) 
					{
						sb.Append(" AND ((DeptNo IS NULL) OR " + temp + ")");
					}
					else
					{
						sb.Append(" AND DeptNo IS NULL");
					}
				} 
				else if (temp.Length > 0) 
				{
					sb.Append(" AND " + temp);
				}
			}
			
			// Invariant culture keeps the formatting independent of the current locale. The only
			// placeholder in the query constants is {0}.
			return string.Format(CultureInfo.InvariantCulture, sql, sb.ToString());
		}
		
		private ArrayList GetAllSubProjects(string projNo) 
		{
			ArrayList ary = new ArrayList();
			// An unknown code yields an empty list rather than itself, so it never reaches the IN
			// clause.
			if (Project.Rows.Find(projNo) != null) 
			{
				RecurseSubProjects(projNo, ary);
			}
			
			return ary;
		}
		
		private ArrayList GetAllSubDepts(string deptNo) 
		{
			ArrayList ary = new ArrayList();
			if (Department.Rows.Find(deptNo) != null) 
			{
				RecurseSubDepts(deptNo, ary);
			}
			
			return ary;
		}
		
		/// <summary>
		/// Depth-first walk: the code itself is added first, then every project whose ParentProjNo
		/// points to it, recursively.
		/// </summary>
		private void RecurseSubProjects(string projNo, ArrayList list) 
		{
			list.Add(projNo);
			
			DataRow[] rows = Project.Select("ParentProjNo = '" + StringHelper.ToSingleQuoteString(projNo) + "'");
			for (int i = 0; i < rows.Length; i++) 
			{
				RecurseSubProjects(rows[i]["ProjNo"].ToString(), list);
			}
		}
		
		/// <summary>
		/// Same depth-first walk over the department table, using ParentDeptNo.
		/// </summary>
		private void RecurseSubDepts(string deptNo, ArrayList list) 
		{
			list.Add(deptNo);
			
			DataRow[] rows = Department.Select("ParentDeptNo = '" + StringHelper.ToSingleQuoteString(deptNo) + "'");
			for (int i = 0; i < rows.Length; i++) 
			{
				RecurseSubDepts(rows[i]["DeptNo"].ToString(), list);
			}
		}
		#endregion
		
		#region LoadProjectTable
		/// <summary>
		/// Load project table.
		/// </summary>
		protected override DataTable LoadProjectTable() 
		{
			return LoadTable2(LOADPROJECT_SQL);
		}
		#endregion
		
		#region LoadDepartmentTable
		/// <summary>
		/// Load department table.
		/// </summary>
		protected override DataTable LoadDepartmentTable() 
		{
			return LoadTable2(LOADDEPARTMENT_SQL);
		}
		#endregion
	}
}
