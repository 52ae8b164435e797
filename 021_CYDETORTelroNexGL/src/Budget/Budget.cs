/*
 * Manages named budgets and their per-account, per-period amounts in BudgetPBalance, and works
 * only with SQL Server. Create returns the SQL subclass with the DBSetting attached. GetBudgetName
 * fills and keeps the budget list that AddOrDeleteBudget later accepts, so it must run first.
 * LoadData builds an account tree, with accounts hung under synthetic account-type nodes, twelve
 * month columns and edit flags, and fetches current amounts through GetPBalance filtered by
 * project and department. GetAllProject and GetAllDepartment supply the project and department
 * trees with synthetic All and Default Null nodes, and SaveData writes each edited month back by
 * its own insert, update or delete.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.Budget
{
    //====================================================
    public class Budget
    {
        /// <summary>
        /// Name given to the DataTable that GetBudgetName fills and keeps in myDtblBudgetName.
        /// </summary>
        public const string BUDGETTABLENAME = "BudgetName";
        public const string AllBudgetNameSQL = "SELECT * FROM Budget";
        public const string InsertNewBudgetSQL = "INSERT INTO Budget VALUES(@key,@budgetName)";
        public const string DeleteBudgetSQL = "Delete FROM Budget WHERE BudgetKey=@key";
        public const string DeleteBudgetPBalanceSQL = "DELETE FROM BudgetPBalance WHERE BudgetKey=@key";
        public const string UpdateBudgetNameSQL = "Update Budget SET BudgetName=@budgetName WHERE BudgetKey=@key";
        /// <summary>
        /// Loads only accounts whose type has IsBSType 'F'. LoadData hangs the parentless ones
        /// under synthetic "__&lt;AccType&gt;__" nodes.
        /// </summary>
        public const string LoadChartOfAccountSQL = "SELECT AccNo, ParentAccNo, " +
                                                    "A.Description, A.AccType, A.CurrencyCode, A.SpecialAccType " +
                                                    "FROM GLMast A, AccType B WHERE A.AccType=B.AccType AND B.IsBSType='F'";
        public const string LoadAccTypeSQL = "SELECT * FROM AccType WHERE IsBSType='F'";
        public const string LoadAllProjectSQL = "SELECT ProjNo, ParentProjNo, Description, Desc2 FROM Project ORDER BY ParentProjNo, Description";
        public const string LoadAllDepartmentSQL = "SELECT DeptNo, ParentDeptNo, Description, Desc2 FROM Dept ORDER BY ParentDeptNo, Description";
        /// <summary>
        /// Synthetic code for the root node that GetAllProject adds. Top-level projects are
        /// re-parented under it, and it is never editable.
        /// </summary>
        public const string InternalAllProjectCode = "__#ALL#__";
        public const string InternalAllDeptCode = "__#ALL#__";
        public const string InternalAllProjectDesc = "All Projects";
        public const string InternalAllDeptDesc = "All Departments";
        /// <summary>
        /// Synthetic code for the Default Null node, project and department alike. When it is
        /// selected, GetPBalance and SaveData match rows whose ProjNo or DeptNo IS NULL instead of
        /// comparing a code.
        /// </summary>
        public const string InternalDefaultProjectCode = "__#Def#__";
        public const string InternalDefaultDeptCode = "__#Def#__";
        public const string InternalDefaultProjectDesc = "Default Null Project";
        public const string InternalDefaultDeptDesc = "Default Null Department";

        /// <summary>
        /// Budget list kept by GetBudgetName. AddOrDeleteBudget calls AcceptChanges on it, so it is
        /// null until GetBudgetName has run.
        /// </summary>
        protected DataTable myDtblBudgetName;
        /// <summary>
        /// Set by Create. Every query in the SQL subclass takes its connection string, and the
        /// registry, from it.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Only stored here and exposed through FormOwner.
        /// </summary>
        protected Form myFormOwner;

        /// <summary>
        /// Internal, so code outside the assembly obtains instances only through Create.
        /// </summary>
        internal Budget()
        {
        }

        /// <summary>
        /// Only DBServerType.SQL yields an instance, a BudgetCommandSQL. Any other server type is
        /// passed to ThrowServerTypeNotSupportedException before the setting would be assigned.
        /// </summary>
        public static Budget Create(DBSetting dbSetting)
        {
            Budget doc = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                doc = new BudgetCommandSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            doc.myDBSetting = dbSetting;
            return doc;
        }
        public DataTable DtblBudgetName
        {
            get { return myDtblBudgetName; }
        }
        public Form FormOwner
        {
            get { return myFormOwner; }
            set { myFormOwner = value; }
        }

        /// <summary>
        /// The base virtual members return null or do nothing; BudgetCommandSQL supplies the
        /// working versions.
        /// </summary>
        public virtual DataTable GetBudgetName()
        {
            return null;
        }
        public virtual void AddOrDeleteBudget(string budgetName, long budgetKey, string commandStr)
        {
        }
        public virtual BudgetDetail LoadData(long BudgetKey, string ProjectNo, string DeptNo, bool ZeroBudget)
        {
            return null;
        }
        public virtual void SaveData(BudgetDetail anBudgetDetail)
        {

        }
        public virtual DataTable GetPBalance(SqlCommand cmd, ref bool readOnly, string ProjectNo, string DeptNo, bool ZeroBudget, bool ForUpdate)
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
        public virtual DataTable GetTop1Budget()
        {
            return null;
        }
        protected delegate void OnDeleteAllMasterDelegate(long[] docKeys);
        protected delegate void OnUpdateAllMasterDelegate(DataTable sourceTable);
    }

    // ========================================================
    // The CommandSQL version.
    // ========================================================
    public class BudgetCommandSQL : Budget
    {
        /// <summary>
        /// Replaces myDtblBudgetName with a freshly filled table on each call. A SqlException is
        /// handed to DataError.HandleSqlException and not rethrown, so the method still returns the
        /// table, which may then be empty.
        /// </summary>
        public override System.Data.DataTable GetBudgetName()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            myDtblBudgetName = new DataTable(BUDGETTABLENAME);
            SqlCommand cmnd = new SqlCommand(AllBudgetNameSQL, conn);
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmnd);
                da.Fill(myDtblBudgetName);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return myDtblBudgetName;
        }

        public override void AddOrDeleteBudget(string budgetName, long budgetKey, string commandStr)
        {
            if (budgetName != null)
            {
                myDBSetting.ExecuteNonQuery(commandStr, new SqlParameter("@key", budgetKey),
                                                        new SqlParameter("@budgetName", budgetName));

            }
            else
            {
                myDBSetting.ExecuteNonQuery(commandStr, new SqlParameter("@key", budgetKey));
            }
            myDtblBudgetName.AcceptChanges();
        }

        /// <summary>
        /// Builds table1 (accounts plus type nodes, with Month1..Month12, CanEdit, DisplayAccNo and
        /// MainNodeIndex), table2 (ordered account types) and table3 (amounts per account and
        /// period), and hands all three to BudgetDetail. A SqlException is reported through
        /// DataError and rethrown, and the connection is closed in every case.
        /// </summary>
        public override BudgetDetail LoadData(long BudgetKey, string ProjectNo, string DeptNo, bool ZeroBudget)
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                DataTable table1 = new DataTable();
                DataTable table2 = new DataTable();
                conn.Open();
                SqlCommand cmd = new SqlCommand(LoadChartOfAccountSQL, conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(table1);

                // Reuses the same adapter and command by swapping the command text, so table2
                // comes from a second query on the same open connection.
                cmd.CommandText = LoadAccTypeSQL;
                da.Fill(table2);
                // Passed by ref because GetAccTypeOrder replaces table2 with a new table sorted by
                // Seq. The type nodes below are then added in that order.
                GetAccTypeOrder(ref table2);

                // Needed before Rows.Find in the parent pass below.
                table1.PrimaryKey = new DataColumn[] { table1.Columns["AccNo"] };

                //Add mothly columns
                for (int i = 1; i <= 12; ++i)
                {
                    table1.Columns.Add("Month" + i, System.Type.GetType("System.Decimal"));
                }

                //Add CanEdit column
                table1.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));
                table1.Columns.Add("DisplayAccNo", System.Type.GetType("System.String"));
                table1.Columns.Add("MainNodeIndex", System.Type.GetType("System.Int16"));

                foreach (DataRow row in table1.Rows)
                {
                    row.BeginEdit();
                    row["DisplayAccNo"] = row["AccNo"];
                    // A top-level account is attached to its type node. For example, an account of
                    // type "EX" with no parent gets ParentAccNo "__EX__", which is the AccNo given
                    // to that type's node below.
                    if (row["ParentAccNo"] == DBNull.Value || row["ParentAccNo"].ToString().Trim() == string.Empty)
                        row["ParentAccNo"] = "__" + row["AccType"].ToString() + "__";
                    string specAccType = row["SpecialAccType"].ToString();
                    // Accounts with SpecialAccType SDR or SCR start locked; all others start
                    // editable.
                    if (specAccType == "SDR" ||
                        specAccType == "SCR")
                        row["CanEdit"] = false;
                    else
                        row["CanEdit"] = true;
                    row.EndEdit();
                }

                // Type nodes get MainNodeIndex 1, 2, 3 and so on in the Seq order of table2.
                // Account rows leave it null.
                int MainNodeCounter = 0;
                foreach (DataRow accTypeRow in table2.Rows)
                {
                    DataRow typeRow = table1.NewRow();
                    typeRow["AccNo"] = "__" + accTypeRow["AccType"].ToString() + "__";
                    typeRow["Description"] = accTypeRow["Description"];
                    typeRow["AccType"] = accTypeRow["AccType"].ToString();
                    typeRow["CanEdit"] = false;
                    typeRow["MainNodeIndex"] = ++MainNodeCounter;
                    table1.Rows.Add(typeRow);
                }

                // Any row that is the parent of another row is locked, so after this pass only
                // leaf accounts keep CanEdit true. Type nodes have a null ParentAccNo and are
                // skipped; they are already locked.
                foreach (DataRow row in table1.Rows)
                {
                    if (row["ParentAccNo"] != DBNull.Value)
                    {
                        DataRow parentRow = table1.Rows.Find(row["ParentAccNo"].ToString());
                        if (parentRow != null && Convert.ToBoolean(parentRow["CanEdit"]))
                        {
                            parentRow.BeginEdit();
                            parentRow["CanEdit"] = false;
                            parentRow.EndEdit();
                        }
                    }
                }

                // Base query for the current budget. GetPBalance appends the project and
                // department filters and the GROUP BY that the SUM needs.
                SqlCommand subCmd = conn.CreateCommand();
                bool readOnly = false;
                subCmd.Parameters.AddWithValue("@BudgetKey", BudgetKey);

                subCmd.CommandText = "SELECT AccNo, PeriodNo, SUM(Amount) AS Amount FROM BudgetPBalance WHERE BudgetKey = @BudgetKey";

                // With ZeroBudget the query is replaced by an empty TOP 0 select. readOnly then
                // comes back true, because the project and department flags stay false.
                DataTable table3 = GetPBalance(subCmd, ref readOnly, ProjectNo, DeptNo, ZeroBudget, false);

                // readOnly means that neither the project nor the department is a leaf or the
                // Default Null node, and in that case every row is locked.
                if (readOnly)
                    foreach (DataRow row in table1.Rows)
                        if (Convert.ToBoolean(row["CanEdit"]))
                        {
                            row.BeginEdit();
                            row["CanEdit"] = false;
                            row.EndEdit();
                        }

                // Marks the built table unchanged, so edits made afterwards are the only pending
                // changes.
                table1.AcceptChanges();

                return new BudgetDetail(myDBSetting, this, table1, table2, table3, BudgetKey, ProjectNo, DeptNo);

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
        }

        /// <summary>
        /// Reads a comma-separated list of AccType codes from the registry and numbers matching
        /// rows 1, 2, and so on in that order. Codes that are not in the table are skipped, and
        /// types that are not listed get the following numbers. For example, the list "IN,EX" with
        /// types EX, IN and OI gives IN=1, EX=2, OI=3. A code listed twice is renumbered at its
        /// later position, leaving a gap. Items are not trimmed, so a code with spaces around it
        /// does not match.
        /// </summary>
        public void GetAccTypeOrder(ref DataTable AccTypeTable)
        {
            string[] order = DBRegistry.Create(myDBSetting).GetString(new RegistryID.Misc.ChartOfAccountOrderID()).Split(',');
            //Add Seq column
            AccTypeTable.Columns.Add("Seq", System.Type.GetType("System.Int16"));
            // Cloned after Seq is added, so the new table has that column, but before the primary
            // key is set.
            DataTable newTable = AccTypeTable.Clone();
            AccTypeTable.PrimaryKey = new DataColumn[] { AccTypeTable.Columns["AccType"] };
            if (AccTypeTable.Rows.Count != 0)
            {
                int index = 0;
                foreach (string item in order)
                {
                    DataRow matchRow = AccTypeTable.Rows.Find(item);
                    if (matchRow != null)
                        matchRow["Seq"] = ++index;
                }
                foreach (DataRow row in AccTypeTable.Select("Seq IS NULL"))
                    row["Seq"] = ++index;
            }

            // Sorting the view and importing its rows produces the reordered copy. On an empty
            // table Seq is never set and the copy is empty.
            AccTypeTable.DefaultView.Sort = "Seq";
            for (int i = 0; i < AccTypeTable.DefaultView.Count; ++i)
            {
                newTable.ImportRow(AccTypeTable.DefaultView[i].Row);
            }

            // Replaces the caller's variable with the sorted copy.
            AccTypeTable = newTable;
        }

        public override DataTable GetPBalance(SqlCommand cmd, ref bool readOnly, string ProjectNo, string DeptNo, bool ZeroBudget, bool ForUpdate)
        {
            DataTable resultTable = new DataTable();
            GL gl = GL.Create(myDBSetting);
            bool Proj = false;
            bool Dept = false;
            string where = "";

            if (ZeroBudget)
            {
                // Replaces whatever text the caller set, leaving its parameters unused. The result
                // is an empty table with AccNo, PeriodNo and Amount columns.
                cmd.CommandText = "SELECT TOP 0 AccNo, PeriodNo, Amount FROM BudgetPBalance";
            }
            else
            {
                // Default Null selects rows with no project, and it counts as editable.
                if (ProjectNo == InternalDefaultProjectCode)
                {
                    where = " AND ProjNo IS NULL";
                    Proj = true;
                }
                else
                {
                    // Otherwise each code from GetAllSubProjects becomes a numbered parameter; for
                    // example, [P1, P2] gives " AND ProjNo IN (@Proj0,@Proj1)". An empty list adds
                    // no project filter at all.
                    Proj = gl.IsLeafProject(ProjectNo);
                    ArrayList projNoList = gl.GetAllSubProjects(ProjectNo);
                    if (projNoList.Count > 0)
                    {
                        string str = "";
                        for (int i = 0; i < projNoList.Count; i++)
                        {
                            if (str != "")
                                str += ",";
                            string paramName = "@Proj" + i.ToString();
                            str += paramName;
                            cmd.Parameters.AddWithValue(paramName, projNoList[i]);
                        }
                        where += " AND ProjNo IN (" + str + ")";
                    }
                }

                // The department filter is built the same way, with @Dept0, @Dept1 and so on.
                if (DeptNo == InternalDefaultDeptCode)
                {
                    where += " AND DeptNo IS NULL\n";
                    Dept = true;
                }
                else
                {
                    Dept = gl.IsLeafDept(DeptNo);
                    ArrayList deptNoList = gl.GetAllSubDepts(DeptNo);
                    if (deptNoList.Count > 0)
                    {
                        string str = "";
                        for (int i = 0; i < deptNoList.Count; i++)
                        {
                            if (str != "")
                                str += ",";
                            string paramName = "@Dept" + i.ToString();
                            str += paramName;
                            cmd.Parameters.AddWithValue(paramName, deptNoList[i]);
                        }
                        where += " AND DeptNo IN (" + str + ")";
                    }
                }

                if (!ForUpdate)
                    cmd.CommandText += where + " GROUP BY AccNo, PeriodNo";
                else
                    cmd.CommandText += where;
            }

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(resultTable);
            // For example, a leaf project with a non-leaf department gives readOnly false.
            readOnly = !Proj && !Dept;
            return resultTable;
        }

        /// <summary>
        /// Returns all projects with DisplayProjNo and CanEdit added and ProjNo as the key.
        /// Projects with an empty or null parent are re-parented under the All node and locked, and
        /// deeper ones are editable. The All root (no parent, locked) and the Default Null node
        /// (under All, editable) are added last. A SqlException is reported and rethrown.
        /// </summary>
        public override DataTable GetAllProject()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(LoadAllProjectSQL, conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);

                dt.Columns.Add("DisplayProjNo", System.Type.GetType("System.String"));
                dt.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));
                dt.PrimaryKey = new DataColumn[] { dt.Columns["ProjNo"] };

                foreach (DataRow row in dt.Rows)
                {
                    row.BeginEdit();
                    row["DisplayProjNo"] = row["ProjNo"];
                    if (row["ParentProjNo"].ToString().Length == 0)
                    {
                        row["ParentProjNo"] = InternalAllProjectCode;
                        row["CanEdit"] = false;
                    }
                    else
                    {
                        row["CanEdit"] = true;
                    }
                    row.EndEdit();
                }

                DataRow newRow = dt.NewRow();
                newRow["ProjNo"] = InternalAllProjectCode;
                newRow["Description"] = InternalAllProjectDesc;
                newRow["CanEdit"] = false;
                dt.Rows.Add(newRow);

                newRow = dt.NewRow();
                newRow["ProjNo"] = InternalDefaultProjectCode;
                newRow["ParentProjNo"] = InternalAllProjectCode;
                newRow["Description"] = InternalDefaultProjectDesc;
                newRow["CanEdit"] = true;
                dt.Rows.Add(newRow);

                dt.AcceptChanges();
            }
            catch(SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }finally
            {
                conn.Close();
                conn.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Same shaping as GetAllProject, applied to departments with DeptNo keys and the All and
        /// Default Null department nodes.
        /// </summary>
        public override DataTable GetAllDepartment()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(LoadAllDepartmentSQL, conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);

                dt.Columns.Add("DisplayDeptNo", System.Type.GetType("System.String"));
                dt.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));
                dt.PrimaryKey = new DataColumn[] { dt.Columns["DeptNo"] };

                foreach (DataRow row in dt.Rows)
                {
                    row.BeginEdit();
                    row["DisplayDeptNo"] = row["DeptNo"];
                    if (row["ParentDeptNo"].ToString().Length == 0)
                    {
                        row["ParentDeptNo"] = InternalAllDeptCode;
                        row["CanEdit"] = false;
                    }
                    else
                    {
                        row["CanEdit"] = true;
                    }
                    row.EndEdit();
                }

                DataRow newRow = dt.NewRow();
                newRow["DeptNo"] = InternalAllDeptCode;
                newRow["Description"] = InternalAllDeptDesc;
                newRow["CanEdit"] = false;
                dt.Rows.Add(newRow);

                newRow = dt.NewRow();
                newRow["DeptNo"] = InternalDefaultDeptCode;
                newRow["ParentDeptNo"] = InternalAllDeptCode;
                newRow["Description"] = InternalDefaultDeptDesc;
                newRow["CanEdit"] = true;
                dt.Rows.Add(newRow);

                dt.AcceptChanges();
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
            return dt;
        }

        /// <summary>
        /// Writes only the changed rows of the detail's BudgetPBalanceTable; when GetChanges
        /// returns null, nothing is written. Existing rows for the budget, period range, project
        /// set and department set are read once, ungrouped. Each month is then deleted, inserted or
        /// updated by its own statement, with no transaction.
        /// </summary>
        public override void SaveData(BudgetDetail anBudgetDetail)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            conn.Open();

            DataTable changesTable = anBudgetDetail.BudgetPBalanceTable.GetChanges();
            bool readOnly = false;
            if (changesTable != null)
            {
                SqlCommand subCmd = conn.CreateCommand();
                subCmd.Parameters.AddWithValue("@BudgetKey", anBudgetDetail.BudgetKey);

                string cmdText = "SELECT BudgetKey, AccNo, PeriodNo, ProjNo, DeptNo, Amount FROM BudgetPBalance WHERE BudgetKey = @BudgetKey AND PeriodNo >= @StartPeriodNo AND PeriodNo <= @EndPeriodNo";
                subCmd.Parameters.AddWithValue("@StartPeriodNo", anBudgetDetail.StartPeriodNo);
                subCmd.Parameters.AddWithValue("@EndPeriodNo", anBudgetDetail.EndPeriodNo);
                subCmd.CommandText = cmdText;

                // readOnly is filled but not consulted here; each row is gated by its own CanEdit
                // flag.
                DataTable pBalTable = GetPBalance(subCmd, ref readOnly, anBudgetDetail.ProjectNo, anBudgetDetail.DepartmentNo, false, true);

                try
                {
                    foreach (DataRow accTypeRow in changesTable.Rows)
                    {
                        if (Convert.ToBoolean(accTypeRow["CanEdit"]))
                        {
                            // Month i+1 maps to period StartPeriodNo + i; for example,
                            // StartPeriodNo 13 and Month3 give PeriodNo 15.
                            for (int i = 0; i < 12; ++i)
                            {
                                DataRow[] drs = new DataRow[1];
                                // Narrows the fetched rows to this exact account, period, project
                                // and department, because pBalTable can also hold rows of
                                // sub-projects or sub-departments. Codes are quoted with
                                // ToSingleQuoteString for the filter expression.
                                string FilterString = "AccNo = '"
                                + StringHelper.ToSingleQuoteString(accTypeRow["AccNo"].ToString()) + "' AND PeriodNo = "
                                + (anBudgetDetail.StartPeriodNo + i);
                                if (anBudgetDetail.ProjectNo == InternalDefaultProjectCode)
                                {
                                    FilterString += " AND ProjNo IS NULL";
                                }
                                else
                                {
                                    FilterString += " AND ProjNo='" + StringHelper.ToSingleQuoteString(anBudgetDetail.ProjectNo) + "'";
                                }
                                if (anBudgetDetail.DepartmentNo == InternalDefaultDeptCode)
                                {
                                    FilterString += " AND DeptNo IS NULL";
                                }
                                else
                                {
                                    FilterString += " AND DeptNo='" + StringHelper.ToSingleQuoteString(anBudgetDetail.DepartmentNo) + "'";
                                }

                                // A zero amount removes the stored row if one exists, and only the
                                // first match is deleted.
                                if (Convert.ToDecimal(accTypeRow["Month" + (i + 1)]) == 0m)
                                {
                                    drs = pBalTable.Select(FilterString);
                                    if (drs.Length != 0)
                                        DeleteBudgetPBalance(conn, null, drs[0]);
                                }
                                else
                                {
                                    drs = pBalTable.Select(FilterString);
                                    if (drs.Length == 0)
                                    {
                                        // The new row is also added to pBalTable, so a later
                                        // lookup in the same save finds it.
                                        DataRow newRow = pBalTable.NewRow();
                                        newRow["BudgetKey"] = anBudgetDetail.BudgetKey;
                                        newRow["PeriodNo"] = anBudgetDetail.StartPeriodNo + i;
                                        newRow["AccNo"] = accTypeRow["AccNo"];
                                        if (anBudgetDetail.ProjectNo == InternalDefaultProjectCode)
                                            newRow["ProjNo"] = DBNull.Value;
                                        else
                                            newRow["ProjNo"] = anBudgetDetail.ProjectNo;
                                        if (anBudgetDetail.DepartmentNo == InternalDefaultDeptCode)
                                            newRow["DeptNo"] = DBNull.Value;
                                        else
                                            newRow["DeptNo"] = anBudgetDetail.DepartmentNo;
                                        newRow["Amount"] = accTypeRow["Month" + (i + 1)];
                                        pBalTable.Rows.Add(newRow);
                                        InsertBudgetPBalance(conn, null, newRow);
                                    }
                                    else
                                    {
                                        // An existing row has its amount overwritten and is then
                                        // updated in the database by its key columns.
                                        drs[0].BeginEdit();
                                        drs[0]["Amount"] = accTypeRow["Month" + (i + 1)];
                                        drs[0].EndEdit();
                                        UpdateBudgetPBalance(conn, null, drs[0]);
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

                // Clears the pending changes so the next save sends only later edits. This runs
                // only if the loop finished without an exception.
                anBudgetDetail.BudgetPBalanceTable.AcceptChanges();
            }
        }
        /// <summary>
        /// Returns at most one Budget row. There is no ORDER BY, so which row comes back is up to
        /// the server.
        /// </summary>
        public override DataTable GetTop1Budget()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            DataTable dt = new DataTable();
            SqlCommand cmd = new SqlCommand("SELECT TOP 1 * FROM Budget", conn);
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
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
            return dt;
        }
        /// <summary>
        /// Deletes the stored row that matches the given row's budget, period, account, project and
        /// department, and returns the affected count. A DBNull ProjNo or DeptNo is matched with IS
        /// NULL, because an equality test against NULL never matches in SQL. tran is attached only
        /// when one is given.
        /// </summary>
        protected int DeleteBudgetPBalance(SqlConnection conn, SqlTransaction tran, DataRow row)
        {
            SqlCommand cmd = conn.CreateCommand();
            if (tran != null)
                cmd.Transaction = tran;
            cmd.CommandText = "DELETE FROM BudgetPBalance WHERE BudgetKey=@BudgetKey AND PeriodNo=@PeriodNo AND AccNo=@AccNo";
            cmd.Parameters.AddWithValue("@BudgetKey", Convert.ToInt64(row["BudgetKey"]));
            cmd.Parameters.AddWithValue("@PeriodNo", Convert.ToInt32(row["PeriodNo"]));
            cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
            if (row["ProjNo"] == DBNull.Value)
            {
                cmd.CommandText += " AND ProjNo IS NULL";
            }
            else
            {
                cmd.CommandText += " AND ProjNo=@ProjNo";
                cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"].ToString());
            }
            if (row["DeptNo"] == DBNull.Value)
            {
                cmd.CommandText += " AND DeptNo IS NULL";
            }
            else
            {
                cmd.CommandText += " AND DeptNo=@DeptNo";
                cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"].ToString());
            }
            return cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Inserts the row as it is; DBNull ProjNo or DeptNo values are sent as SQL NULL.
        /// </summary>
        protected int InsertBudgetPBalance(SqlConnection conn, SqlTransaction tran, DataRow row)
        {
            SqlCommand cmd = conn.CreateCommand();
            if (tran != null)
                cmd.Transaction = tran;
            cmd.CommandText = "INSERT BudgetPBalance (BudgetKey, PeriodNo, AccNo, ProjNo, DeptNo, Amount) " +
                "VALUES (@BudgetKey, @PeriodNo, @AccNo, @ProjNo, @DeptNo, @Amount)";
            cmd.Parameters.AddWithValue("@BudgetKey", Convert.ToInt64(row["BudgetKey"]));
            cmd.Parameters.AddWithValue("@PeriodNo", Convert.ToInt64(row["PeriodNo"]));
            cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
            cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"]);
            cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"]);
            cmd.Parameters.AddWithValue("@Amount", row["Amount"]);
            return cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Sets Amount on the row with the same key columns, using the same IS NULL handling as
        /// DeleteBudgetPBalance, and returns the affected count.
        /// </summary>
        protected int UpdateBudgetPBalance(SqlConnection conn, SqlTransaction tran, DataRow row)
        {
            SqlCommand cmd = conn.CreateCommand();
            if (tran != null)
                cmd.Transaction = tran;
            cmd.CommandText = "UPDATE BudgetPBalance SET Amount = @Amount WHERE BudgetKey = @BudgetKey "
                + "AND AccNo = @AccNo AND PeriodNo = @PeriodNo";
            cmd.Parameters.AddWithValue("@Amount", row["Amount"]);
            cmd.Parameters.AddWithValue("@BudgetKey", Convert.ToInt64(row["BudgetKey"]));
            cmd.Parameters.AddWithValue("@PeriodNo", Convert.ToInt64(row["PeriodNo"]));
            cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
            if (row["ProjNo"] == DBNull.Value)
            {
                cmd.CommandText += " AND ProjNo IS NULL";
            }
            else
            {
                cmd.CommandText += " AND ProjNo=@ProjNo";
                cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"]);
            }
            if (row["DeptNo"] == DBNull.Value)
            {
                cmd.CommandText += " AND DeptNo IS NULL";
            }
            else
            {
                cmd.CommandText += " AND DeptNo=@DeptNo";
                cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"]);
            }
            return cmd.ExecuteNonQuery();
        }
    }
}
