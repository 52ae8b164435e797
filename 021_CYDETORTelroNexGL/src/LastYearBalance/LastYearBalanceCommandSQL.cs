/*
 * Builds a per-month balance grid over the chart of accounts and writes edited amounts back to the
 * PBalance table in SQL Server. LoadData reads accounts and account types, orders the types from a
 * registry setting, adds synthetic root rows and month columns, then calls GetPBalance for
 * PBalance rows of one project and department within a period range. GetPBalance also decides
 * whether that selection may be edited. SaveData reloads raw PBalance rows through GetPBalance
 * and, per changed account and month, deletes, inserts or updates one row through the protected
 * helpers on one open connection. GetAllProject and GetAllDepartment supply the trees whose
 * "__#Def#__" key GetPBalance and SaveData treat as a NULL ProjNo or DeptNo.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.Misc;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.GL.LastYearBalance
{
      #region LastYearBalanceCommandSQL
	/// <summary>
	/// SQL Server implementation of the LastYearBalance operations; every public method except
	/// GetPBalance creates its own connection from myDBSetting and closes and disposes it in a
	/// finally block.
	/// </summary>
	public class LastYearBalanceCommandSQL:LastYearBalance
	{
        #region LoadData
        /// <summary>
        /// Returns a PBalanceDetail that wraps the account tree, the ordered account types and the
        /// grouped PBalance sums. NoOfMonth sets how many MonthNAmt/MonthNHomeAmt column pairs are
        /// added, numbered from 1. FromDate and ToDate are turned into period numbers that bound
        /// the PBalance query. A SqlException is passed to DataError.HandleSqlException and then
        /// rethrown.
        /// </summary>
        public override PBalanceDetail LoadData(int NoOfMonth, string ProjectNo, string DeptNo, bool ZeroPBalance, object FromDate, object ToDate)
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                DataTable accTable = new DataTable();
                DataTable accTypeTable = new DataTable();

                conn.Open();

                SqlCommand cmd = new SqlCommand(LoadChartOfAccountSQL, conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(accTable);

                // The adapter holds the same cmd object, so changing CommandText makes the second
                // Fill run LoadAccTypeSQL on the already open connection.
                cmd.CommandText = LoadAccTypeSQL;
                da.Fill(accTypeTable);

                // Replaces accTypeTable with a copy sorted by the configured sequence, so the
                // MainNodeIndex values assigned below follow that order.
                GetAccTypeOrder(ref accTypeTable);

                // The AccNo key is what lets Rows.Find locate parent rows further down, including
                // the synthetic type rows added next.
                accTable.PrimaryKey = new DataColumn[] { accTable.Columns["AccNo"] };

                // Example: NoOfMonth = 3 adds Month1Amt, Month1HomeAmt through Month3Amt,
                // Month3HomeAmt; SaveData reads the same names by month index.
                for (int i = 1; i <= NoOfMonth; i++)
                {
                    accTable.Columns.Add("Month" + i + "Amt", System.Type.GetType("System.Decimal"));
                    accTable.Columns.Add("Month" + i + "HomeAmt", System.Type.GetType("System.Decimal"));
                }

                accTable.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));
                accTable.Columns.Add("DisplayAccNo", System.Type.GetType("System.String"));
                accTable.Columns.Add("MainNodeIndex", System.Type.GetType("System.Int16"));

                // An account with no parent is hung under a synthetic node keyed "__<AccType>__",
                // so a top account of type X gets ParentAccNo "__X__". Every real account starts
                // editable; parents are switched off below.
                foreach (DataRow dr in accTable.Rows)
                {
                    dr.BeginEdit();
                    dr["DisplayAccNo"] = dr["AccNo"];
                    if (dr["ParentAccNo"] == DBNull.Value || dr["ParentAccNo"].ToString().Trim() == string.Empty)
                    {
                        dr["ParentAccNo"] = "__" + dr["AccType"].ToString() + "__";
                    }
                    dr["CanEdit"] = true;
                    dr.EndEdit();
                }

                int MainNodeIndex = 0;
                // One non-editable root row per account type, keyed to match those synthetic
                // ParentAccNo values; its ParentAccNo is left unset so it sits at the top of the
                // tree. MainNodeIndex counts 1, 2, 3 in the sorted type order.
                foreach (DataRow dr in accTypeTable.Rows)
                {
                    DataRow newRow = accTable.NewRow();
                    newRow["AccNo"] = "__" + dr["AccType"].ToString() + "__";
                    newRow["Description"] = dr["Description"];
                    newRow["AccType"] = dr["AccType"].ToString();
                    newRow["CanEdit"] = false;
                    newRow["MainNodeIndex"] = ++MainNodeIndex;
                    accTable.Rows.Add(newRow);
                }

                // Any row that another row names as its parent is made read-only, so only leaf
                // accounts stay editable; a ParentAccNo that finds no row changes nothing.
                foreach (DataRow dr in accTable.Rows)
                {
                    if (dr["ParentAccNo"] != DBNull.Value)
                    {
                        DataRow parent = accTable.Rows.Find(dr["ParentAccNo"].ToString());
                        if ((parent != null) && (CYDETOR.Data.Convert.ToBoolean(parent["CanEdit"])))
                        {
                            parent.BeginEdit();
                            parent["CanEdit"] = false;
                            parent.EndEdit();
                        }
                    }
                }

                // Set by GetPBalance through ref; true when the project or the department side
                // cannot be edited.
                bool readOnly = false;

                // GetPBalance appends project and department filters and GROUP BY to this text, so
                // the text must end inside the WHERE clause.
                SqlCommand pbalanceCmd = conn.CreateCommand();
                // Both dates are cut to their date part and mapped to period numbers; the query
                // includes both end periods.
                int startPeriodNo = new CYDETOR.TelroNex.Period(CYDETOR.Data.Convert.ToDateTime(FromDate).Date).PeriodNo;
                int endPeriodNo = new CYDETOR.TelroNex.Period(CYDETOR.Data.Convert.ToDateTime(ToDate).Date).PeriodNo;

                string pbalanceCmdText = "SELECT PeriodNo, AccNo, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR FROM PBalance " +
                    "WHERE PeriodNo >= @StartPeriodNo AND PeriodNo <= @EndPeriodNo";

                pbalanceCmd.Parameters.AddWithValue("@StartPeriodNo", startPeriodNo);
                pbalanceCmd.Parameters.AddWithValue("@EndPeriodNo", endPeriodNo);

                pbalanceCmd.CommandText = pbalanceCmdText;

                DataTable pbalanceTable = GetPBalance(pbalanceCmd, ref readOnly, ProjectNo, DeptNo, ZeroPBalance, false);

                // A read-only selection locks every account row, on top of the parents and type
                // rows already locked.
                if (readOnly)
                {
                    foreach (DataRow dr in accTable.Rows)
                    {
                        if (CYDETOR.Data.Convert.ToBoolean(dr["CanEdit"]))
                        {
                            dr.BeginEdit();
                            dr["CanEdit"] = false;
                            dr.EndEdit();
                        }
                    }
                }

                // Accepting here leaves the added columns and synthetic rows with no pending
                // changes when the table is handed to PBalanceDetail.
                accTable.AcceptChanges();

                PBalanceDetail anPBalanceDetail = new PBalanceDetail(this.myDBSetting, this, accTable, accTypeTable, pbalanceTable, ProjectNo, DeptNo, NoOfMonth);

                return anPBalanceDetail;
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
                // Rethrowing after handling lets the caller see the failure while the finally
                // block still closes the connection.
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Orders account types by the comma-separated list in the ChartOfAccountOrderID registry
        /// entry. Types named in the list get Seq 1, 2, ... in list order; types missing from it
        /// are numbered after them. Example: list "B,A" over types A, B, C gives B=1, A=2, C=3.
        /// Names that match no type are skipped without using up a number.
        /// </summary>
        private void GetAccTypeOrder(ref DataTable AccTypeTable)
        {
            string[] accTypeSeq = DBRegistry.Create(this.myDBSetting).GetString(
                new CYDETOR.TelroNex.RegistryID.Misc.ChartOfAccountOrderID()).Split(',');

            AccTypeTable.Columns.Add("Seq", System.Type.GetType("System.Int16"));
            // Cloned before the primary key is set, so the returned table has the Seq column but
            // no key.
            DataTable orderedTable = AccTypeTable.Clone();

            AccTypeTable.PrimaryKey = new DataColumn[] { AccTypeTable.Columns["AccType"] };

            // With no type rows the numbering is skipped and an empty copy is returned.
            if (AccTypeTable.Rows.Count > 0)
            {
                int seqCount = 0;
                foreach (object accType in accTypeSeq)
                {
                    DataRow row = AccTypeTable.Rows.Find(accType);

                    if (row != null)
                    {
                        row["Seq"] = ++seqCount;
                    }
                }

                DataRow[] noSeqAccTypeRow = AccTypeTable.Select("Seq IS NULL");
                foreach (DataRow row in noSeqAccTypeRow)
                {
                    row["Seq"] = ++seqCount;
                }
            }
            // Importing rows in the Seq-sorted view order builds the new table in that order, and
            // the ref parameter hands it back in place of the caller's table.
            AccTypeTable.DefaultView.Sort = "Seq";
            for (int i = 0; i < AccTypeTable.DefaultView.Count; i++)
            {
                orderedTable.ImportRow(AccTypeTable.DefaultView[i].Row);
            }

            AccTypeTable = orderedTable;
        }

        /// <summary>
        /// Runs cmd, whose text must already hold a SELECT from PBalance with a WHERE clause and
        /// which must carry a connection, after adding project and department filters. With
        /// ForUpdate false rows are grouped by AccNo and PeriodNo, which LoadData's SUM columns
        /// need; with ForUpdate true raw rows come back for SaveData to match and edit. readOnly is
        /// written on every path.
        /// </summary>
        public override DataTable GetPBalance(SqlCommand cmd, ref bool readOnly, string ProjectNo, string DeptNo, bool ZeroPBalance, bool ForUpdate)
        {
            DataTable PBalanceTable = new DataTable();
            GL myGL = GL.Create(this.myDBSetting);
            bool canEditProject = false;
            bool canEditDept = false;
            string cmdStatement = "";

            // The whole text is replaced by a TOP 0 query that returns only the columns; both edit
            // flags stay false, so readOnly comes out true.
            if (ZeroPBalance)
            {
                cmd.CommandText = ("SELECT TOP 0 AccNo, PeriodNo, DR, CR, HomeDR, HomeCR FROM PBalance");
            }
            else
            {
                // "__#Def#__" selects rows with no project and makes the project side editable.
                // Any other ProjectNo is editable only if GL reports it as a leaf, and rows are
                // limited to the projects GetAllSubProjects returns; an empty list adds no project
                // filter.
                if (ProjectNo == "__#Def#__")
                {
                    cmdStatement = " AND ProjNo IS NULL";
                    canEditProject = true;
                }
                else
                {
                    canEditProject = myGL.IsLeafProject(ProjectNo);
                    ArrayList myArrayList = myGL.GetAllSubProjects((ProjectNo));
                    if (myArrayList.Count > 0)
                    {
                        string inStr = "";
                        // One parameter per project keeps the values out of the SQL text; three
                        // projects give " AND ProjNo IN (@Proj0,@Proj1,@Proj2)".
                        for (int i = 0; i < myArrayList.Count; i++)
                        {
                            if (inStr != "")
                            {
                                inStr = inStr + ",";
                            }
                            string paramerterName = "@Proj" + i.ToString();
                            inStr = inStr + paramerterName;
                            cmd.Parameters.AddWithValue(paramerterName, myArrayList[i]);
                        }
                        cmdStatement = cmdStatement + " AND ProjNo IN (" + inStr + ")";
                    }
                }
                // Same rules for the department with @Dept0, @Dept1 parameters; the distinct
                // prefixes let both lists share one command.
                if (DeptNo == "__#Def#__")
                {
                    cmdStatement += " AND DeptNo IS NULL\n";
                    canEditDept = true;
                }
                else
                {
                    canEditDept = myGL.IsLeafDept(DeptNo);
                    ArrayList myArrayList = myGL.GetAllSubDepts(DeptNo);
                    if (myArrayList.Count > 0)
                    {
                        string inStr = "";
                        for (int i = 0; i < myArrayList.Count; i++)
                        {
                            if (inStr != "")
                            {
                                inStr = inStr + ",";
                            }
                            string paramerterName = "@Dept" + i.ToString();
                            inStr = inStr + paramerterName;
                            cmd.Parameters.AddWithValue(paramerterName, myArrayList[i]);
                        }
                        cmdStatement = cmdStatement + " AND DeptNo IN (" + inStr + ")";
                    }
                }

                // LoadData's text sums DR, CR, HomeDR and HomeCR and needs GROUP BY; SaveData's
                // SELECT * must stay ungrouped. Both are ordered by AccNo, PeriodNo.
                if (!ForUpdate)
                {
                    cmd.CommandText = (cmd.CommandText + cmdStatement + " GROUP BY AccNo, PeriodNo ORDER BY AccNo, PeriodNo");
                }
                else
                {
                    cmd.CommandText = (cmd.CommandText + cmdStatement + " ORDER BY AccNo, PeriodNo");
                }
            }

            SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);

            da.Fill(PBalanceTable);

            // Editing is blocked when either the project or the department is not editable. Both
            // sides must be a leaf or default selection to allow edits.
            readOnly = !canEditProject || !canEditDept;

            return PBalanceTable;
        }

        #region GetAllProject
        /// <summary>
        /// Loads all projects as a selection tree. A project with no parent, DBNull included since
        /// it converts to an empty string, hangs under a "__#ALL#__" root and is not editable; the
        /// others are editable. Two rows are added: the "__#ALL#__" root, not editable, and the
        /// "__#Def#__" entry under it, editable, which GetPBalance and SaveData map to a NULL
        /// ProjNo.
        /// </summary>
        public override DataTable GetAllProject()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            DataTable AllProject = new DataTable();

            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand(LoadAllProjectSQL, conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                da.Fill(AllProject);

                AllProject.Columns.Add("DisplayProjNo", System.Type.GetType("System.String"));
                AllProject.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));

                // Keyed on ProjNo, so Rows.Add throws a ConstraintException if a loaded project
                // already uses one of the two added keys.
                AllProject.PrimaryKey = new DataColumn[] { AllProject.Columns["ProjNo"] };

                foreach (DataRow row in AllProject.Rows)
                {
                    row.BeginEdit();
                    row["DisplayProjNo"] = row["ProjNo"];

                    if (row["ParentProjNo"].ToString().Length == 0)
                    {
                        row["ParentProjNo"] = "__#ALL#__";
                        row["CanEdit"] = false;
                    }
                    else
                    {
                        row["CanEdit"] = true;
                    }

                    row.EndEdit();
                }

                DataRow allRow = AllProject.NewRow();
                allRow["ProjNo"] = "__#ALL#__";
                allRow["Description"] = InternalAllProjectDesc;
                allRow["CanEdit"] = false;
                AllProject.Rows.Add(allRow);

                DataRow defRow = AllProject.NewRow();
                defRow["ProjNo"] = "__#Def#__";
                defRow["ParentProjNo"] = "__#ALL#__";
                defRow["Description"] = InternalDefaultProjectDesc;
                defRow["CanEdit"] = true;
                AllProject.Rows.Add(defRow);

                AllProject.AcceptChanges();

                return AllProject;
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region GetAllDepartment
        /// <summary>
        /// Builds the department tree with the same shape and CanEdit rules as GetAllProject, keyed
        /// on DeptNo and using the department descriptions.
        /// </summary>
        public override DataTable GetAllDepartment()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            DataTable AllDepartment = new DataTable();

            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand(LoadAllDepartmentSQL, conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                da.Fill(AllDepartment);

                AllDepartment.Columns.Add("DisplayDeptNo", System.Type.GetType("System.String"));
                AllDepartment.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));

                AllDepartment.PrimaryKey = new DataColumn[] { AllDepartment.Columns["DeptNo"] };

                foreach (DataRow row in AllDepartment.Rows)
                {
                    row.BeginEdit();
                    row["DisplayDeptNo"] = row["DeptNo"];

                    if (row["ParentDeptNo"].ToString().Length == 0)
                    {
                        row["ParentDeptNo"] = "__#ALL#__";
                        row["CanEdit"] = false;
                    }
                    else
                    {
                        row["CanEdit"] = true;
                    }

                    row.EndEdit();
                }

                DataRow allRow = AllDepartment.NewRow();
                allRow["DeptNo"] = "__#ALL#__";
                allRow["Description"] = InternalAllDeptDesc;
                allRow["CanEdit"] = false;
                AllDepartment.Rows.Add(allRow);

                DataRow defRow = AllDepartment.NewRow();
                defRow["DeptNo"] = "__#Def#__";
                defRow["ParentDeptNo"] = "__#ALL#__";
                defRow["Description"] = InternalDefaultDeptDesc;
                defRow["CanEdit"] = true;
                AllDepartment.Rows.Add(defRow);

                AllDepartment.AcceptChanges();
                return AllDepartment;
            }
            catch (SqlException sqlE)
            {
                DataError.HandleSqlException(sqlE);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region SaveData
        /// <summary>
        /// Writes the changed rows of FinalizePBalanceTable back to PBalance, one stored row per
        /// account, period, project and department. Nothing is opened when GetChanges returns null,
        /// and rows whose CanEdit is false are skipped. Grid month i+1 maps to period StartPeriodNo
        /// + i.
        /// </summary>
        public override void SaveData(PBalanceDetail anPBalanceDetail)
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

            DataTable saveTable = anPBalanceDetail.FinalizePBalanceTable.GetChanges();
            bool readOnly = false;
            if (saveTable != null)
            {
                // The query spans the whole period range; GetPBalance with ForUpdate true adds the
                // project and department filters and returns ungrouped rows that can be matched
                // one by one.
                SqlCommand pbalanceCmd = conn.CreateCommand();
                string pbalanceCmdText = "SELECT * FROM PBalance WHERE PeriodNo >= @StartPeriodNo AND PeriodNo <= @EndPeriodNo";
                pbalanceCmd.Parameters.AddWithValue("@StartPeriodNo", anPBalanceDetail.StartPeriodNo);
                pbalanceCmd.Parameters.AddWithValue("@EndPeriodNo", anPBalanceDetail.EndPeriodNo);
                pbalanceCmd.CommandText = pbalanceCmdText;
                try
                {
                    conn.Open();
                    DataTable pbalanceTable = GetPBalance(pbalanceCmd, ref readOnly, anPBalanceDetail.ProjectNo, anPBalanceDetail.DepartmentNo, false, true);
                    foreach (DataRow row in saveTable.Rows)
                    {
                        if (CYDETOR.Data.Convert.ToBoolean(row["CanEdit"]))
                        {
                            for (int i = 0; i < anPBalanceDetail.NoOfMonth; i++)
                            {
                                DataRow[] find = new DataRow[1];
                                // The filter selects the stored row for this account, period and
                                // exact project and department, using IS NULL for "__#Def#__".
                                // Values go through StringHelper.ToSingleQuoteString before being
                                // quoted in the DataTable filter. Example: StartPeriodNo 40 and i
                                // = 2 look for PeriodNo = 42.
                                string condition = "AccNo = '" + StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "' AND PeriodNo = " + (anPBalanceDetail.StartPeriodNo + i);
                                if (anPBalanceDetail.ProjectNo == "__#Def#__")
                                {
                                    condition += " AND ProjNo IS NULL";
                                }
                                else
                                {
                                    condition = condition + " AND ProjNo='" + StringHelper.ToSingleQuoteString(anPBalanceDetail.ProjectNo) + "'";
                                }

                                if (anPBalanceDetail.DepartmentNo == "__#Def#__")
                                {
                                    condition += " AND DeptNo IS NULL";
                                }
                                else
                                {
                                    condition = condition + " AND DeptNo='" + StringHelper.ToSingleQuoteString(anPBalanceDetail.DepartmentNo) + "'";
                                }

                                // A zero amount removes the stored row for that month if there is
                                // one; when none is stored nothing is written.
                                if (CYDETOR.Data.Convert.ToDecimal(row["Month" + (i + 1) + "Amt"]) == 0)
                                {
                                    find = pbalanceTable.Select(condition);
                                    if (find.Length > 0)
                                    {
                                        // A null transaction is passed, so each delete, insert and
                                        // update runs as its own statement on the open connection.
                                        DeletePBalance(conn, null, find[0]);
                                    }
                                }
                                else
                                {
                                    // A nonzero amount inserts a row when none is stored and
                                    // otherwise overwrites the stored one.
                                    find = pbalanceTable.Select(condition);
                                    if (find.Length == 0)
                                    {
                                        DataRow newPBalance = pbalanceTable.NewRow();
                                        newPBalance["PeriodNo"] = anPBalanceDetail.StartPeriodNo + i;
                                        newPBalance["AccNo"] = row["AccNo"];

                                        if (anPBalanceDetail.ProjectNo == "__#Def#__")
                                        {
                                            newPBalance["ProjNo"] = DBNull.Value;
                                        }
                                        else
                                        {
                                            newPBalance["ProjNo"] = anPBalanceDetail.ProjectNo;
                                        }

                                        if (anPBalanceDetail.DepartmentNo == "__#Def#__")
                                        {
                                            newPBalance["DeptNo"] = DBNull.Value;
                                        }
                                        else
                                        {
                                            newPBalance["DeptNo"] = anPBalanceDetail.DepartmentNo;
                                        }

                                        // The sign of MonthAmt picks the side: positive goes to DR
                                        // and HomeDR with CR and HomeCR NULL; negative goes to CR
                                        // and HomeCR as absolute values with DR and HomeDR NULL.
                                        // Example: Month2Amt = -150 and Month2HomeAmt = -600 give
                                        // CR 150 and HomeCR 600 for period StartPeriodNo + 1. On
                                        // the DR side HomeAmt is stored with its own sign.
                                        if (CYDETOR.Data.Convert.ToDecimal(row["Month" + (i + 1) + "Amt"]) > 0)
                                        {
                                            newPBalance["DR"] = CYDETOR.Data.Convert.ToDecimal(row["Month" + (i + 1) + "Amt"]);
                                            newPBalance["HomeDR"] = CYDETOR.Data.Convert.ToDecimal(row["Month" + (i + 1) + "HomeAmt"]);
                                            newPBalance["CR"] = DBNull.Value;
                                            newPBalance["HomeCR"] = DBNull.Value;
                                        }
                                        else
                                        {
                                            newPBalance["CR"] = Math.Abs(CYDETOR.Data.Convert.ToDecimal(row["Month" + (i + 1) + "Amt"]));
                                            newPBalance["HomeCR"] = Math.Abs(CYDETOR.Data.Convert.ToDecimal(row["Month" + (i + 1) + "HomeAmt"]));
                                            newPBalance["DR"] = DBNull.Value;
                                            newPBalance["HomeDR"] = DBNull.Value;
                                        }

                                        // The row is added to pbalanceTable as well, so the
                                        // in-memory set matches what is inserted.
                                        pbalanceTable.Rows.Add(newPBalance);
                                        InsertPBalance(conn, null, newPBalance);
                                    }
                                    else
                                    {
                                        // Same side rule as for inserts; the edited row then
                                        // drives UpdatePBalance, which matches on AccNo, PeriodNo,
                                        // ProjNo and DeptNo.
                                        find[0].BeginEdit();
                                        if (CYDETOR.Data.Convert.ToDecimal(row["Month" + (i + 1) + "Amt"]) > 0)
                                        {
                                            find[0]["DR"] = CYDETOR.Data.Convert.ToDecimal(row["Month" + (i + 1) + "Amt"]);
                                            find[0]["HomeDR"] = CYDETOR.Data.Convert.ToDecimal(row["Month" + (i + 1) + "HomeAmt"]);
                                            find[0]["CR"] = DBNull.Value;
                                            find[0]["HomeCR"] = DBNull.Value;
                                        }
                                        else
                                        {
                                            find[0]["CR"] = Math.Abs(CYDETOR.Data.Convert.ToDecimal(row["Month" + (i + 1) + "Amt"]));
                                            find[0]["HomeCR"] = Math.Abs(CYDETOR.Data.Convert.ToDecimal(row["Month" + (i + 1) + "HomeAmt"]));
                                            find[0]["DR"] = DBNull.Value;
                                            find[0]["HomeDR"] = DBNull.Value;
                                        }
                                        find[0].EndEdit();
                                        UpdatePBalance(conn, null, find[0]);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (SqlException sqlE)
                {
                    DataError.HandleSqlException(sqlE);
                    throw;
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }

                // Reached only when no exception escaped, so a failed save leaves the grid changes
                // pending.
                anPBalanceDetail.FinalizePBalanceTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Deletes the PBalance row matching the row's PeriodNo, AccNo, ProjNo and DeptNo and
        /// returns the affected count. A DBNull ProjNo or DeptNo is matched with IS NULL, because
        /// an equality test against NULL matches nothing in SQL. tran is attached only when it is
        /// not null.
        /// </summary>
        protected int DeletePBalance(SqlConnection conn, SqlTransaction tran, DataRow row)
        {
            SqlCommand cmd = conn.CreateCommand();
            if (tran != null)
            {
                cmd.Transaction = tran;
            }
            cmd.CommandText = "DELETE FROM PBalance WHERE PeriodNo=@PeriodNo AND AccNo=@AccNo";
            cmd.Parameters.AddWithValue("@PeriodNo", CYDETOR.Data.Convert.ToInt32(row["PeriodNo"]));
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
        /// Inserts one PBalance row from the DataRow's values; DBNull in ProjNo, DeptNo, DR, CR,
        /// HomeDR or HomeCR is sent as SQL NULL. Returns the affected count.
        /// </summary>
        protected int InsertPBalance(SqlConnection conn, SqlTransaction tran, DataRow row)
        {
            SqlCommand cmd = conn.CreateCommand();
            if (tran != null)
            {
                cmd.Transaction = tran;
            }
            cmd.CommandText = "INSERT PBalance (PeriodNo, AccNo, ProjNo, DeptNo, DR, CR, HomeDR, HomeCR) " +
             "VALUES (@PeriodNo, @AccNo, @ProjNo, @DeptNo, @DR, @CR, @HomeDR, @HomeCR)";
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
        /// Overwrites DR, CR, HomeDR and HomeCR of the row matched by AccNo and PeriodNo plus
        /// ProjNo and DeptNo, using IS NULL for DBNull keys as DeletePBalance does. Returns the
        /// number of rows changed.
        /// </summary>
        protected int UpdatePBalance(SqlConnection conn, SqlTransaction tran, DataRow row)
        {
            SqlCommand cmd = conn.CreateCommand();
            if (tran != null)
            {
                cmd.Transaction = tran;
            }
            cmd.CommandText = "UPDATE PBalance " +
                                "SET DR = @DR, CR = @CR, HomeDR = @HomeDR, HomeCR = @HomeCR " +
                                "WHERE AccNo=@AccNo AND PeriodNo=@PeriodNo";

            cmd.Parameters.AddWithValue("@DR", row["DR"]);
            cmd.Parameters.AddWithValue("@CR", row["CR"]);
            cmd.Parameters.AddWithValue("@HomeDR", row["HomeDR"]);
            cmd.Parameters.AddWithValue("@HomeCR", row["HomeCR"]);
            cmd.Parameters.AddWithValue("@PeriodNo", CYDETOR.Data.Convert.ToInt64(row["PeriodNo"]));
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
        #endregion

        #region GetFiscalYearList
        /// <summary>
        /// Returns the fiscal years that end before the start of the earliest year with IsActive =
        /// 'T', keyed by FiscalYearName, and also keeps them in myFiscalYearTable. With no active
        /// year the subquery yields NULL, the comparison is never true and the table is empty.
        /// </summary>
        public override DataTable GetFiscalYearList()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            string cmdText = "SELECT * FROM FiscalYear WHERE ToDate < (SELECT TOP 1 FromDate FROM FiscalYear WHERE IsActive = 'T' ORDER BY FromDate ASC)";
            try
            {
                myFiscalYearTable = new DataTable();

                conn.Open();

                cmd.CommandText = cmdText;
                cmd.Connection = conn;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(myFiscalYearTable);
                myFiscalYearTable.PrimaryKey = new DataColumn[] { myFiscalYearTable.Columns["FiscalYearName"] };

                return myFiscalYearTable;
            }
            catch (SqlException sqlE)
            {
                // A SqlException is handled and null is returned rather than rethrown, so callers
                // must allow for a null table.
                DataError.HandleSqlException(sqlE);
                return null;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion
	}
    #endregion
}
