/*
 * Loads and saves the opening balances of general ledger accounts for one project and department
 * at a time. These cover the periods from the fiscal year start up to the first period with actual
 * data. YearToDate.Create picks the SQL Server subclass and gives it the database setting that
 * every method then uses. LoadData reads the chart of accounts and groups it under one synthetic
 * root per account type, ordered by a registry setting. It then marks which accounts may be edited
 * and fetches the summed PBalance amounts through GetPBalance. SaveData writes each edited monthly
 * amount back as a PBalance row by delete, insert or update, while GetAllProject and
 * GetAllDepartment build the tree lists used to choose the project and department.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.GL.YearToDate
{
	#region YearToDate Class

	/// <summary>
	/// Base type whose virtual members return empty results or do nothing; callers obtain an
	/// instance through Create, which returns the subclass that does the work.
	/// </summary>
	public class YearToDate
	{
		/// <summary>
		/// Set once by Create and used for every connection string, registry read and helper call
		/// in the subclass.
		/// </summary>
		protected DBSetting myDBSetting;
		protected System.Windows.Forms.Form myFormOwner;

		// Use to Load Chart of Account
		public const String	 LoadChartOfAccountSQL = "SELECT AccNo, ParentAccNo, A.Description, A.AccType, A.CurrencyCode, A.SpecialAccType "
													+ "FROM GLMast A, AccType B WHERE A.AccType=B.AccType";

		// Use to load Account Type
		public const String	 LoadAccTypeSQL = "SELECT * FROM AccType";

		// Use to load All Projects
		public const String	 LoadAllProjectSQL = "SELECT ProjNo, ParentProjNo, Description, Desc2 FROM Project ORDER BY ParentProjNo, Description";
		public const String	 LoadAllDepartmentSQL = "SELECT DeptNo, ParentDeptNo, Description, Desc2 FROM Dept ORDER BY ParentDeptNo, Description";

		// Internal Table consist of All Project Information
		public const String	 InternalAllProjectCode = "__#ALL#__";
		/// <summary>
		/// Shares its value with the project code; the two are placed in separate tables, so they
		/// do not clash.
		/// </summary>
		public const String	 InternalAllDeptCode = "__#ALL#__";
		public const String	 InternalAllProjectDesc = "All Projects";
		public const String	 InternalAllDeptDesc = "All Departments";

		// Default Project
		public const String	 InternalDefaultProjectCode = "__#Def#__";
		/// <summary>
		/// Like the default project code, this selects rows whose DeptNo is NULL: GetPBalance and
		/// SaveData turn it into IS NULL filters and DBNull values rather than storing the code.
		/// </summary>
		public const String	 InternalDefaultDeptCode = "__#Def#__";
		public const String	 InternalDefaultProjectDesc = "Default Null Project";
		public const String	 InternalDefaultDeptDesc = "Default Null Department";

		protected delegate void OnDeleteAllMasterDelegate(long[] docKeys);
		protected delegate void OnUpdateAllMasterDelegate(DataTable sourceTable);

		public System.Windows.Forms.Form FormOwner
		{
			get { return myFormOwner; }
			set { myFormOwner = value; }
		}

		/// <summary>
		/// Internal, so code outside the assembly goes through Create, which also sets myDBSetting.
		/// </summary>
		internal YearToDate()
		{
			
		}

		public static YearToDate Create(DBSetting dbSetting)
		{
			YearToDate obj = null;
			// Only SQL Server is handled; any other server type reaches
			// ThrowServerTypeNotSupportedException.
			if (dbSetting.ServerType == DBServerType.SQL)
				obj = new YearToDateBalanceCommandSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();
			
			obj.myDBSetting = dbSetting;

			return obj;
		}

		public virtual PBalanceDetail LoadData(int NoOfMonth, String ProjectNo, String DeptNo, bool ZeroPBalance)
		{
			return null;
		}

		public virtual void SaveData(PBalanceDetail anPBalanceDetail)
		{
			// Do nothing;
		}

		public virtual bool ValidateStockBalance(PBalanceDetail pBalanceDetail, ref String bsAccNo, ref String csAccNo)
		{
			return true;
		}

		public virtual DataTable GetPBalance(SqlCommand cmd, ref bool readOnly, String ProjectNo, String DeptNo, bool ZeroPBalance, bool ForUpdate)
		{
			return null;
		}
		
		public virtual DataTable GetAllProject()
		{
			return null;
		}

		public virtual DataTable GetAllDepartment()
		{
			return null;
		}
	}

	public class YearToDateBalanceCommandSQL : YearToDate
	{
		/// <summary>
		/// Builds the account tree for year-to-date entry. NoOfMonth sets how many MonthNAmt and
		/// MonthNHomeAmt pairs are added, ProjectNo and DeptNo pick the PBalance rows, and
		/// ZeroPBalance asks for an empty balance table. The returned PBalanceDetail receives the
		/// account tree, the ordered account types and the balance rows.
		/// </summary>
		public override PBalanceDetail LoadData(int NoOfMonth, String ProjectNo, String DeptNo, bool ZeroPBalance)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
	
			try
			{
				DataTable chartOfAccountTable = new DataTable();	// Chart Of Account Table
				DataTable accTypeTable = new DataTable();		// Account Type Table

				conn.Open();
				
				// Load Chart Of Account
				SqlCommand cmd = new SqlCommand(LoadChartOfAccountSQL, conn);
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(chartOfAccountTable);

				// Load Account Type
				cmd.CommandText = LoadAccTypeSQL;
				adapter.Fill(accTypeTable);
				// Replaces accTypeTable with a copy sorted by the registry sequence, so the root
				// rows added below get MainNodeIndex in that order.
				GetAccTypeOrder(ref accTypeTable);

				// Rows.Find in the parent check below needs this key.
				chartOfAccountTable.PrimaryKey = new DataColumn[] {chartOfAccountTable.Columns["AccNo"]};
				
				// Add all month columns into table
				for (int i = 1; i <= NoOfMonth; i++)
				{
					// With NoOfMonth 3 this adds Month1Amt and Month1HomeAmt up to Month3HomeAmt;
					// a value of 0 or less adds none.
					chartOfAccountTable.Columns.Add("Month" + i +"Amt", System.Type.GetType("System.Decimal"));
					chartOfAccountTable.Columns.Add("Month" + i +"HomeAmt", System.Type.GetType("System.Decimal"));
				}

				// Add extra column into table
				chartOfAccountTable.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));
				chartOfAccountTable.Columns.Add("DisplayAccNo", System.Type.GetType("System.String"));
				chartOfAccountTable.Columns.Add("MainNodeIndex", System.Type.GetType("System.Int16"));

				foreach (DataRow row in chartOfAccountTable.Rows)
				{
					// Add extra information to current table
					row.BeginEdit();
					row["DisplayAccNo"] = row["AccNo"];	// User cannot directly edit ParentAccNo
					// An account of type BA with no parent gets parent __BA__, which is the AccNo
					// of the root row built below for that type.
					if (row["ParentAccNo"] == System.DBNull.Value ||	// Add "__" to data to fulfil requirement of TreeList's SetDataAdapter validtion
						row["ParentAccNo"].ToString().Trim() == String.Empty)
						row["ParentAccNo"] = "__" + row["AccType"].ToString() + "__";

					row["CanEdit"] = true;
					row.EndEdit();
				}

				// Create Root Node From AccType Table
				int nodeIndex = 0;
				foreach (DataRow row in accTypeTable.Rows)
				{
					// Root rows keep ParentAccNo as DBNull, so they form the top level and the
					// parent check below skips them; MainNodeIndex counts 1, 2, 3 in sorted type
					// order and stays null on real accounts.
					DataRow newRow = chartOfAccountTable.NewRow();
					newRow["AccNo"] = "__" + row["AccType"].ToString() + "__";
					newRow["Description"] = row["Description"];
					newRow["AccType"] = row["AccType"].ToString();
					newRow["CanEdit"] = false;
					newRow["MainNodeIndex"] = ++nodeIndex;

					chartOfAccountTable.Rows.Add(newRow);
				}

				// Find All Acc, Determine Can Edit or not
				foreach (DataRow row in chartOfAccountTable.Rows)
				{
					// Any account that is the parent of another row is locked, so only leaf
					// accounts stay editable; if 1010 has parent 1000, then 1000 ends with CanEdit
					// false. Roots that are already false are left untouched.
					if (row["ParentAccNo"] != System.DBNull.Value)
					{
						DataRow parentRow = chartOfAccountTable.Rows.Find(row["ParentAccNo"].ToString());	// Check Parent Acc				
						if (parentRow != null && CYDETOR.Data.Convert.ToBoolean(parentRow["CanEdit"]))
						{								
							parentRow.BeginEdit();
							parentRow["CanEdit"] = false;
							parentRow.EndEdit();
						}
					}
				}

				// Get Info From Database
				bool readOnly = false;

				// Get PBalance Data
				SqlCommand sqlCmd = conn.CreateCommand();
				String strSQL = "SELECT PeriodNo, AccNo, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR FROM PBalance " 
								+ "WHERE PeriodNo >= @StartPeriodNo AND PeriodNo < @EndPeriodNo";
				
                // Rows are read from the fiscal year's first period up to, but not including, the
                // first period holding actual data.
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
				sqlCmd.Parameters.AddWithValue("@StartPeriodNo", fiscalYear.FiscalYearStartPeriod.PeriodNo);
				sqlCmd.Parameters.AddWithValue("@EndPeriodNo", fiscalYear.ActualDataStartPeriod.PeriodNo);
				sqlCmd.CommandText = strSQL;

				// ForUpdate false makes GetPBalance append the filter and a GROUP BY that matches
				// the SUM columns above.
				DataTable pBalanceTable = GetPBalance(sqlCmd, ref readOnly, ProjectNo, DeptNo, ZeroPBalance, false);

				// When the selection covers sub-items, or ZeroPBalance was asked for, every
				// account is locked and nothing stays editable.
				if (readOnly)
				{
					foreach (DataRow row in chartOfAccountTable.Rows)
					{
						if (CYDETOR.Data.Convert.ToBoolean(row["CanEdit"]))
						{
							row.BeginEdit();
							row["CanEdit"] = false;
							row.EndEdit();
						}
					}
				}
 
				// Marks all rows unchanged, so a later GetChanges on this table reports only the
				// edits made after loading.
				chartOfAccountTable.AcceptChanges();

				PBalanceDetail obj;
				obj = new PBalanceDetail(myDBSetting, this, chartOfAccountTable, accTypeTable, pBalanceTable, ProjectNo, DeptNo);
				
				return obj;
			}
			catch (SqlException ex)
			{
				// The handler runs first and the exception is then rethrown with its stack intact;
				// finally closes the connection in both cases.
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}			
		}

		/// <summary>
		/// Orders account types by the comma-separated list stored under ChartOfAccountOrderID in
		/// the registry. Listed types get 1, 2, and so on in list order, names not found in the
		/// table are skipped, and the remaining types follow with the next numbers. With types A, B
		/// and C and the list "B,A", B gets 1, A gets 2 and C gets 3.
		/// </summary>
		private void GetAccTypeOrder(ref DataTable AccTypeTable)
		{
			// Get AccountType Sequence from registry and create new columns
			CYDETOR.TelroNex.RegistryID.Misc.ChartOfAccountOrderID registryOrderID = new RegistryID.Misc.ChartOfAccountOrderID();
			string AccSequence = DBRegistry.Create(myDBSetting).GetString(registryOrderID);
			string[] theSequenceArr = AccSequence.Split(',');

			AccTypeTable.Columns.Add("Seq", System.Type.GetType("System.Int16"));
			// Cloned before the primary key is set, so the copy has the Seq column but no key; the
			// sorted rows are copied into it.
			DataTable TempDataTable = AccTypeTable.Clone();
			DataColumn[] key = new DataColumn[] { AccTypeTable.Columns["AccType"] };
			AccTypeTable.PrimaryKey = key;

			// Put seq number based on registry
			if (AccTypeTable.Rows.Count != 0)
			{
				int seqNo = 0;
				foreach (object Accno in theSequenceArr)
				{
					// Find matches each list entry exactly against AccType through the key set
					// above.
					DataRow row = AccTypeTable.Rows.Find(Accno);
					if (row != null)
						row["Seq"] = ++seqNo;
				}

				// Check If Has Any Missing Number
				DataRow[] drArr = AccTypeTable.Select("Seq IS NULL");
				foreach (DataRow row in drArr)
					row["Seq"] = ++seqNo;
			}

			//Import the sorted row into temporary data table
			AccTypeTable.DefaultView.Sort = "Seq";
			// The sort lives in DefaultView, not in the table's row order, so rows are imported
			// one by one from the view; reassigning the ref parameter afterwards hands the caller
			// the sorted copy.
			for (int i = 0; i < AccTypeTable.DefaultView.Count; i++)
				TempDataTable.ImportRow(AccTypeTable.DefaultView[i].Row);
			
			//Assign back return data
			AccTypeTable = TempDataTable;
		}

		public override DataTable GetPBalance(SqlCommand cmd, ref bool readOnly, String ProjectNo, String DeptNo, bool ZeroPBalance, bool ForUpdate)
		{
			// Get Filter SQL
			DataTable dt = new DataTable();
			GL glDB = GL.Create(myDBSetting);

			bool allProject = false;
			bool allDept = false;

			string Filter = "";
			
			// TOP 0 returns no rows but still gives the adapter the column schema, replacing the
			// caller's text entirely.
			if (ZeroPBalance)
				cmd.CommandText = "SELECT TOP 0 AccNo, PeriodNo, DR, CR, HomeDR, HomeCR FROM PBalance";
			else
			{
				if (ProjectNo == InternalDefaultProjectCode)
				{
					Filter = " AND ProjNo IS NULL";
					allProject = true;
				}
				else
				{
					// A leaf project sets allProject, which later keeps the result editable.
					allProject = glDB.IsLeafProject(ProjectNo);
						
					// For Sub Project
					ArrayList projNoList = glDB.GetAllSubProjects(ProjectNo);
					// With two sub-projects this yields " AND ProjNo IN (@Proj0,@Proj1)"; an empty
					// list adds no project filter at all.
					if (projNoList.Count > 0)
					{
						string projNoIn = "";
						for (int i = 0; i < projNoList.Count; i++)
						{
							if (projNoIn != "")
								projNoIn += ",";

							string projParamName = "@Proj" + i.ToString();
							projNoIn += projParamName;
							cmd.Parameters.AddWithValue(projParamName, projNoList[i]);
						}
                        Filter += " AND ProjNo IN (" + projNoIn + ")";	
					}
				}

				if (DeptNo == InternalDefaultDeptCode)
				{
					Filter += " AND DeptNo IS NULL\n";
					allDept = true;
				}
				else
				{
					allDept = glDB.IsLeafDept(DeptNo);
						
					// For Sub Department
					ArrayList deptNoList = glDB.GetAllSubDepts(DeptNo);
					// Built the same way as the project list; an empty list leaves DeptNo
					// unfiltered.
					if (deptNoList.Count > 0)
					{
						string DeptNoIn = "";
						for (int i = 0; i < deptNoList.Count; i++)
						{
							if (DeptNoIn != "")
								DeptNoIn += ",";

							string deptParamName = "@Dept" + i.ToString();
							DeptNoIn += deptParamName;
							cmd.Parameters.AddWithValue(deptParamName, deptNoList[i]);
						}
                        Filter += " AND DeptNo IN (" + DeptNoIn + ")";	
					}
				}
				
				// The filters begin with AND, so cmd must already end in a WHERE clause, as it
				// does in LoadData and SaveData.
				if (!ForUpdate)
					cmd.CommandText += Filter + " GROUP BY AccNo, PeriodNo ORDER BY AccNo, PeriodNo";
				else
					cmd.CommandText += Filter + " ORDER BY AccNo, PeriodNo";
			}
			
			//Get Balance Info From Database
			SqlDataAdapter adp = new SqlDataAdapter(cmd);
			// Fill opens and closes the command's connection itself when it is closed, which lets
			// SaveData call this before opening its connection.
			adp.Fill(dt);

			// Only a leaf or the default null project or department sets its flag, so the result
			// is read-only when either selection has sub-items. With ZeroPBalance neither
			// flag is set, so the result is always read-only.
			readOnly = !allProject || !allDept;

			return dt;
		}

		/// <summary>
		/// Returns every project as a tree for a selector. Projects with an empty or null parent
		/// hang under the All Projects row and are locked, while child projects are editable. The
		/// default null project sits under All Projects as an editable choice, and the All row has
		/// no parent, so it is the single root.
		/// </summary>
		public override DataTable GetAllProject()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			
			DataTable projectListTable = new DataTable();			// Project List Table
			
			try
			{
				// Load Project List Table
				conn.Open();
				
				// Load Project Info
				SqlCommand cmd = new SqlCommand(LoadAllProjectSQL, conn);
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(projectListTable);

				// Add extra column into table
				projectListTable.Columns.Add("DisplayProjNo", System.Type.GetType("System.String"));
				projectListTable.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));

				// Set table's primary key
				projectListTable.PrimaryKey = new DataColumn[] {projectListTable.Columns["ProjNo"]};

				// Add extra information to current table
				foreach (DataRow row in projectListTable.Rows)
				{
					row.BeginEdit();
					row["DisplayProjNo"] = row["ProjNo"];	// User cannot directly edit ParentAccNo

					// DBNull converts to an empty string, so both null and empty parents take this
					// branch.
					if(row["ParentProjNo"].ToString().Length == 0)
					{
						row["ParentProjNo"] = InternalAllProjectCode;
						row["CanEdit"] = false;
					}
					else
						row["CanEdit"] = true;

					row.EndEdit();
				}

				// Inser one special project code using for indicates all project
				DataRow allRow = projectListTable.NewRow();
				allRow["ProjNo"] = InternalAllProjectCode;
				allRow["Description"] = InternalAllProjectDesc;
				allRow["CanEdit"] = false;
				projectListTable.Rows.Add(allRow);

				// Insert Default Null Project
				DataRow defaultProj = projectListTable.NewRow();
				defaultProj["ProjNo"] = InternalDefaultProjectCode;
				defaultProj["ParentProjNo"] = InternalAllProjectCode;
				defaultProj["Description"] = InternalDefaultProjectDesc;
				defaultProj["CanEdit"] = true;
				projectListTable.Rows.Add(defaultProj);

				// Marks the added rows unchanged before the table is handed out.
				projectListTable.AcceptChanges();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}

			return projectListTable;
		}

		/// <summary>
		/// Builds the department tree the same way GetAllProject builds the project tree, with All
		/// Departments as root and the default null department under it.
		/// </summary>
		public override DataTable GetAllDepartment()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			
			DataTable deptListTable = new DataTable();			// Department List Table
			
			try
			{
				conn.Open();
				
				// Load Department Info
				SqlCommand cmd = new SqlCommand(LoadAllDepartmentSQL, conn);
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(deptListTable);

				// Add extra column into table
				deptListTable.Columns.Add("DisplayDeptNo", System.Type.GetType("System.String"));
				deptListTable.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));

				// Set table's primary key
				deptListTable.PrimaryKey = new DataColumn[] {deptListTable.Columns["DeptNo"]};

				// Add extra information to current table
				foreach (DataRow row in deptListTable.Rows)
				{
					row.BeginEdit();
					row["DisplayDeptNo"] = row["DeptNo"];	// User cannot directly edit ParentAccNo

					if(row["ParentDeptNo"].ToString().Length == 0)
					{
						row["ParentDeptNo"] = InternalAllDeptCode;
						row["CanEdit"] = false;
					}
					else
						row["CanEdit"] = true;

					row.EndEdit();
				}

				// Inser one special department code using for indicates all department
				DataRow allRow = deptListTable.NewRow();
				allRow["DeptNo"] = InternalAllDeptCode;
				allRow["Description"] = InternalAllDeptDesc;
				allRow["CanEdit"] = false;
				deptListTable.Rows.Add(allRow);

				// Insert Default Null Department
				DataRow defaultDept = deptListTable.NewRow();
				defaultDept["DeptNo"] = InternalDefaultDeptCode;
				defaultDept["ParentDeptNo"] = InternalAllDeptCode;	
				defaultDept["Description"] = InternalDefaultDeptDesc;
				defaultDept["CanEdit"] = true;
				deptListTable.Rows.Add(defaultDept);
				
				deptListTable.AcceptChanges();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}

			return deptListTable;
		}

		/// <summary>
		/// Checks each StockSet pair of balance-stock and closing-stock accounts in the last month
		/// column of FinalizePBalanceTable. The two amounts must be exact negatives: 500 and -500
		/// pass, while 500 and -400 fail. The first failing pair is returned through bsAccNo and
		/// csAccNo with false; pairs whose accounts are absent are skipped.
		/// </summary>
		public override bool ValidateStockBalance(PBalanceDetail pBalanceDetail, ref String bsAccNo, ref String csAccNo)
		{
			DataTable stkSetTable = myDBSetting.GetDataTable("SELECT * FROM StockSet", false);
			if (stkSetTable != null)
			{
				// With NoOfMonth 12 the column checked is Month12Amt.
				String MonthNNo = @"Month" + pBalanceDetail.NoOfMonth.ToString() + "Amt";

				foreach (DataRow row in stkSetTable.Rows)
				{
					String balanceStockAccNoStr = row["BalanceStock"].ToString();
					String closeStockAccNoStr = row["CloseStock"].ToString();

					// ToSingleQuoteString is applied to the account number before it is placed
					// inside the quoted filter.
					DataRow[] balanceStockRowArr = pBalanceDetail.FinalizePBalanceTable.Select(String.Format("AccNo = '{0}'", StringHelper.ToSingleQuoteString(balanceStockAccNoStr)));
					DataRow[] closeStockRowArr = pBalanceDetail.FinalizePBalanceTable.Select(String.Format("AccNo = '{0}'", StringHelper.ToSingleQuoteString(closeStockAccNoStr)));

					if (balanceStockRowArr.Length > 0 && closeStockRowArr.Length > 0)
					{
						decimal balanceStockAmt = CYDETOR.Data.Convert.ToDecimal(balanceStockRowArr[0][MonthNNo]);
						decimal closeStockAmt = CYDETOR.Data.Convert.ToDecimal(closeStockRowArr[0][MonthNNo]);

						// Checking if Balance Stock=Close Stock*-1
						if (balanceStockAmt != -closeStockAmt)
						{
							bsAccNo = balanceStockAccNoStr;
							csAccNo = closeStockAccNoStr;
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Writes each edited account's monthly amounts back to PBalance for the detail's project
		/// and department, with MonthNAmt going to period StartPeriodNo + N - 1. A zero amount
		/// deletes the matching row, a positive amount is stored as DR and HomeDR, and a negative
		/// one as CR and HomeCR by absolute value. Nothing happens when there are no changes.
		/// </summary>
		public override void SaveData(PBalanceDetail anPBalanceDetail)
		{
			// Save Changes
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			DataTable changesTable = anPBalanceDetail.FinalizePBalanceTable.GetChanges();
			bool readOnly = false;
			if (changesTable != null)
			{
				// Get Old Data
				SqlCommand sqlCmd = conn.CreateCommand();
				String strSQL = "SELECT * FROM PBalance WHERE PeriodNo >= @StartPeriodNo AND PeriodNo < @EndPeriodNo";
				sqlCmd.Parameters.AddWithValue("@StartPeriodNo", anPBalanceDetail.StartPeriodNo);
				sqlCmd.Parameters.AddWithValue("@EndPeriodNo", anPBalanceDetail.EndPeriodNo);
				sqlCmd.CommandText = strSQL;

				// Existing rows are fetched raw with ForUpdate true, so each one can be matched
				// and changed individually.
				DataTable pBalanceTable = GetPBalance(sqlCmd, ref readOnly, anPBalanceDetail.ProjectNo, anPBalanceDetail.DepartmentNo, false, true);
				// The helpers receive a null transaction, so each statement commits on its own,
				// and an error part way through leaves the earlier ones applied.
				try
				{
					conn.Open();
					foreach	(DataRow changesRow in changesTable.Rows)
					{
						// Locked rows, such as type roots and parent accounts, are skipped even
						// when they show as changed.
						if (CYDETOR.Data.Convert.ToBoolean(changesRow["CanEdit"]))
						{
							for (int i = 0; i < anPBalanceDetail.NoOfMonth; i++)
							{
								DataRow[] dataRowArr = new DataRow[1]; ;
								// For the second month of account 1010 in the default project and
								// department D1, this reads AccNo = '1010' AND PeriodNo =
								// StartPeriodNo + 1 AND ProjNo IS NULL AND DeptNo='D1'.
								String filterExpression = "AccNo = '" + StringHelper.ToSingleQuoteString(changesRow["AccNo"].ToString())+ "' AND PeriodNo = " + 
									(anPBalanceDetail.StartPeriodNo + i);
	
								if (anPBalanceDetail.ProjectNo == InternalDefaultProjectCode)
									filterExpression += " AND ProjNo IS NULL";
								else
						            filterExpression += " AND ProjNo='" + StringHelper.ToSingleQuoteString(anPBalanceDetail.ProjectNo) + "'";

								if (anPBalanceDetail.DepartmentNo == InternalDefaultDeptCode)
									filterExpression += " AND DeptNo IS NULL";
									else
									filterExpression += " AND DeptNo='" + StringHelper.ToSingleQuoteString(anPBalanceDetail.DepartmentNo) + "'";
						
								// Value Is Zero
								if (CYDETOR.Data.Convert.ToDecimal(changesRow["Month" + (i + 1) + "Amt"]) == 0)
								{
									dataRowArr = pBalanceTable.Select(filterExpression);
									if (dataRowArr.Length != 0)
										DeletePBalance(conn, null, dataRowArr[0]);
								}
								else
								{
									dataRowArr = pBalanceTable.Select(filterExpression);							
									
									// Add New Row For Updated Values
									if (dataRowArr.Length == 0)
									{
										DataRow row = pBalanceTable.NewRow();
										row["PeriodNo"] = anPBalanceDetail.StartPeriodNo + i;
										row["AccNo"] = changesRow["AccNo"];

										if (anPBalanceDetail.ProjectNo == InternalDefaultProjectCode)
											row["ProjNo"] = DBNull.Value;
										else
											row["ProjNo"] = anPBalanceDetail.ProjectNo;

										if (anPBalanceDetail.DepartmentNo == InternalDefaultDeptCode)
											row["DeptNo"] = DBNull.Value;
										else
											row["DeptNo"] = anPBalanceDetail.DepartmentNo;

										// Example: Month2Amt of -250 gives CR 250 and DR null; the
										// home amount goes to the same side by its absolute value,
										// chosen only by the sign of the currency amount.
										if (CYDETOR.Data.Convert.ToDecimal(changesRow["Month" + (i + 1) + "Amt"]) > 0)
										{
											row["DR"] = CYDETOR.Data.Convert.ToDecimal(changesRow["Month" + (i + 1) + "Amt"]);
											row["HomeDR"] = CYDETOR.Data.Convert.ToDecimal(changesRow["Month" + (i + 1) + "HomeAmt"]);
											row["CR"] = DBNull.Value;
											row["HomeCR"] = DBNull.Value;
										}
										else
										{
											row["CR"] = Math.Abs(CYDETOR.Data.Convert.ToDecimal(changesRow["Month" + (i + 1) + "Amt"]));
											row["HomeCR"] = Math.Abs(CYDETOR.Data.Convert.ToDecimal(changesRow["Month" + (i + 1) + "HomeAmt"]));
											row["DR"] = DBNull.Value;
											row["HomeDR"] = DBNull.Value;
										}

										// Adding the row to pBalanceTable as well keeps the local
										// copy in step with what was inserted.
										pBalanceTable.Rows.Add(row);
										InsertPBalance(conn, null, row);
									}
									else // Update Row With Value Change with New Edited Value
									{
										dataRowArr[0].BeginEdit();

										if (CYDETOR.Data.Convert.ToDecimal(changesRow["Month" + (i + 1) + "Amt"]) > 0)
										{
											dataRowArr[0]["DR"] = CYDETOR.Data.Convert.ToDecimal(changesRow["Month" + (i + 1) + "Amt"]);
											dataRowArr[0]["HomeDR"] = CYDETOR.Data.Convert.ToDecimal(changesRow["Month" + (i + 1) + "HomeAmt"]);
											dataRowArr[0]["CR"] = DBNull.Value;
											dataRowArr[0]["HomeCR"] = DBNull.Value;
										}
										else
										{
											dataRowArr[0]["CR"] = Math.Abs(CYDETOR.Data.Convert.ToDecimal(changesRow["Month" + (i + 1) + "Amt"]));
											dataRowArr[0]["HomeCR"] = Math.Abs(CYDETOR.Data.Convert.ToDecimal(changesRow["Month" + (i + 1) + "HomeAmt"]));
											dataRowArr[0]["DR"] = DBNull.Value;
											dataRowArr[0]["HomeDR"] = DBNull.Value;
										}

										dataRowArr[0].EndEdit();
										UpdatePBalance(conn, null, dataRowArr[0]);
									}
								}
							}	
						}
					}
				}
				catch (SqlException ex)
				{
					DataError.HandleSqlException(ex);
					throw;
				}
				finally
				{
					conn.Close();
					conn.Dispose();
				}

				// Reached only when no exception escaped, so a failed save leaves the edits
				// pending for the next call.
				anPBalanceDetail.FinalizePBalanceTable.AcceptChanges();
			}
		}

		/// <summary>
		/// Deletes the PBalance row matching the row's period, account, project and department. A
		/// DBNull project or department becomes IS NULL, since = NULL matches no row in SQL.
		/// Returns the affected row count.
		/// </summary>
		protected int DeletePBalance(SqlConnection conn, SqlTransaction tran, DataRow row)
		{
			// Delete row
			SqlCommand cmd = conn.CreateCommand();
			if (tran != null)
				cmd.Transaction = tran;
                
			cmd.CommandText = "DELETE FROM PBalance WHERE PeriodNo=@PeriodNo AND AccNo=@AccNo";
			cmd.Parameters.AddWithValue("@PeriodNo", CYDETOR.Data.Convert.ToInt32(row["PeriodNo"]));
			cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
			if (row["ProjNo"] == DBNull.Value)
				cmd.CommandText += " AND ProjNo IS NULL";
			else
			{
				cmd.CommandText += " AND ProjNo=@ProjNo";
				cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"].ToString());
			}
			
			if (row["DeptNo"] == DBNull.Value)
				cmd.CommandText += " AND DeptNo IS NULL";
			else
			{
				cmd.CommandText += " AND DeptNo=@DeptNo";
				cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"].ToString());
			}

			return cmd.ExecuteNonQuery();
		}
															
		/// <summary>
		/// Inserts the row's values as parameters; DBNull values are sent as SQL NULL, which is how
		/// the default project, the default department and the unused side of DR or CR are stored.
		/// </summary>
		protected int InsertPBalance(SqlConnection conn, SqlTransaction tran, DataRow row)
		{
			SqlCommand cmd = conn.CreateCommand();
			if (tran != null)
				cmd.Transaction = tran;
			
			// Insert New Row
			cmd.CommandText = "INSERT PBalance (PeriodNo, AccNo, ProjNo, DeptNo, DR, CR," +
				" HomeDR, HomeCR) VALUES (@PeriodNo, @AccNo, @ProjNo, @DeptNo, @DR, @CR, @HomeDR, @HomeCR)";
			cmd.Parameters.AddWithValue("@PeriodNo", CYDETOR.Data.Convert.ToInt64(row["PeriodNo"]));
			cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
			cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"]);
			cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"]);
			cmd.Parameters.AddWithValue("@DR", row["DR"]);
			cmd.Parameters.AddWithValue("@CR", row["CR"]);
			cmd.Parameters.AddWithValue("@HomeDR", row["HomeDR"]);
			cmd.Parameters.AddWithValue("@HomeCR", row["HomeCR"]);

			return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Updates the amounts on the row keyed the same way as in DeletePBalance, using IS NULL
		/// for a DBNull project or department; returns the number of rows changed.
		/// </summary>
		protected int UpdatePBalance(SqlConnection conn, SqlTransaction tran, DataRow row)
		{
			SqlCommand cmd = conn.CreateCommand();
			if (tran != null)
				cmd.Transaction = tran;
			
			// Update With New Edited Value
			cmd.CommandText = "UPDATE PBalance SET DR = @DR, CR = @CR, HomeDR = @HomeDR, "+
				"HomeCR = @HomeCR WHERE AccNo=@AccNo AND PeriodNo=@PeriodNo";
			cmd.Parameters.AddWithValue("@DR", row["DR"]);
			cmd.Parameters.AddWithValue("@CR", row["CR"]);
			cmd.Parameters.AddWithValue("@HomeDR", row["HomeDR"]);
			cmd.Parameters.AddWithValue("@HomeCR", row["HomeCR"]);
			cmd.Parameters.AddWithValue("@PeriodNo", CYDETOR.Data.Convert.ToInt64(row["PeriodNo"]));
			cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
			if (row["ProjNo"] == DBNull.Value)
				cmd.CommandText += " AND ProjNo IS NULL";
			else
			{
				cmd.CommandText += " AND ProjNo=@ProjNo";
				cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"]);
			}
			
			if (row["DeptNo"] == DBNull.Value)
				cmd.CommandText += " AND DeptNo IS NULL";
			else
			{
				cmd.CommandText += " AND DeptNo=@DeptNo";
				cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"]);
			}

			return cmd.ExecuteNonQuery();
		}
	}

	#endregion
}
