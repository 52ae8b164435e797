/*
 * Runs a general-ledger detail inquiry over GLDTL joined to GLMast and fills one shared result
 * table. The rows are filtered by date range, account filters, control accounts, ledger type, and
 * project and department filters. A factory returns the SQL Server implementation; callers load or
 * set criteria, call Inquire, then read ResultTable, and can persist the criteria with
 * SaveSetting. Inquire first loads the matching detail rows, then, for each qualifying account
 * whose sub-account list has more than one entry, appends those sub-accounts' rows relabelled
 * under that account, keeping the real account in SubAccNo. The where-clause builders add their
 * parameters to the same command whose SQL they produce, and account, project and department lists
 * travel as one delimited string read through the database function List2.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.Ledger;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.GL.MultiDimensionalLedgerAnalysis
{
    /// <summary>
    /// Base for the inquiry, holding the criteria, database setting and result table; its own
    /// Inquire does nothing, so rows come only from the instance returned by Create.
    /// </summary>
    public class MultiDimensionalLedgerAnalysis
    {
        /// <summary>
        /// Supplies the connection string and server type, and is passed to the persistence helpers
        /// and GL.Create.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Shared result that each Inquire refills; it is created in the constructor, so
        /// ResultTable is non-null after construction.
        /// </summary>
        protected DataTable myResultTable = null;
        /// <summary>
        /// Filters read by every query builder below; loaded from storage or defaulted in the
        /// constructor.
        /// </summary>
        protected MultiDimensionalLedgerAnalysisCriteria myCriteria;
		/// <summary>
		/// Provides SearchCommandTimeout, applied to every query command.
		/// </summary>
		protected GeneralSetting myGeneralSetting;

        internal MultiDimensionalLedgerAnalysis(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
			this.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            this.myResultTable = new DataTable("MultiDimensionalLedgerAnalysis");
            // Reads stored criteria under the same name SaveSetting writes; because of the cast,
            // whatever is stored there must be a MultiDimensionalLedgerAnalysisCriteria.
            myCriteria = (MultiDimensionalLedgerAnalysisCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "MultiDimensionalLedgerAnalysis.setting");
            // When nothing is stored, default criteria are used, so myCriteria is non-null after
            // construction.
            if (myCriteria == null)
            {
                myCriteria = new MultiDimensionalLedgerAnalysisCriteria();
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        /// <summary>
        /// Persists the current criteria, including any assigned through the Criteria setter, so a
        /// later constructor call on the same DBSetting loads them.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, this.myCriteria, "MultiDimensionalLedgerAnalysis.setting");
        }

        /// <summary>
        /// The setter replaces what the next Inquire reads; the change is not persisted until
        /// SaveSetting.
        /// </summary>
        public MultiDimensionalLedgerAnalysisCriteria Criteria
        {
            get
            {
                return this.myCriteria;
            }
            set
            {
                myCriteria = value;
            }
        }

        /// <summary>
        /// The same table instance is kept across Inquire calls; its rows are cleared and refilled
        /// each time.
        /// </summary>
        public DataTable ResultTable
        {
            get { return myResultTable; }
        }

        /// <summary>
        /// Only DBServerType.SQL is handled; any other server type throws ArgumentException naming
        /// the type.
        /// </summary>
        public static MultiDimensionalLedgerAnalysis Create(DBSetting dbSetting)
        {
			if (dbSetting.ServerType == DBServerType.SQL)
				return new MultiDimensionalLedgerAnalysisSQL(dbSetting);
			else
				throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
        }

        public virtual void Inquire()
        {
        }

        /// <summary>
        /// SQL Server implementation using SqlClient with named parameters; being nested, it reads
        /// the base's protected fields directly.
        /// </summary>
        public class MultiDimensionalLedgerAnalysisSQL : MultiDimensionalLedgerAnalysis
        {
            internal MultiDimensionalLedgerAnalysisSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            /// <summary>
            /// Turns the control-account filter into a flat list of account numbers by expanding
            /// each control account with GL.GetAllSubAccounts. With INCLUDE_SUMMARY, the filter's
            /// own items are the control accounts. Otherwise, the control accounts are GLMast
            /// accounts that appear as some row's ParentAccNo and lie within From/To.
            /// </summary>
            private ArrayList GetAllSubAccountsOfControlAccountList()
            {
                ArrayList list = new ArrayList();
                if (myCriteria.ControlAccountFilter.Type == FilterType.INCLUDE_SUMMARY)
                {
                    for (int i = 0; i < myCriteria.ControlAccountFilter.Count; i++)
                    {
                        // Each item's ToString is taken as an account number.
                        list.Add(myCriteria.ControlAccountFilter[i].ToString());
                    }
                }
                else
                {
                    DataTable table = null;
                    // Three shapes: both bounds, only To, or only From; with neither bound, table
                    // stays null and the result is an empty list.
                    if (myCriteria.ControlAccountFilter.From != null && myCriteria.ControlAccountFilter.To != null)
                    {
                        // GetDataTable takes positional ? placeholders filled from the trailing
                        // arguments in order, unlike the named @ parameters used on SqlCommand
                        // elsewhere.
                        table = myDBSetting.GetDataTable("SELECT AccNo FROM GLMAST WHERE AccNo IN (SELECT ParentAccNo FROM GLMAST) AND AccNo >= ? AND AccNo <= ?",
                            false, myCriteria.ControlAccountFilter.From.ToString(), myCriteria.ControlAccountFilter.To.ToString());
                    }
                    else if (myCriteria.ControlAccountFilter.From == null && myCriteria.ControlAccountFilter.To != null)
                    {
                        table = myDBSetting.GetDataTable("SELECT AccNo FROM GLMAST WHERE AccNo IN (SELECT ParentAccNo FROM GLMAST) AND AccNo <= ?",
                            false, myCriteria.ControlAccountFilter.To.ToString());
                    }
                    else if (myCriteria.ControlAccountFilter.From != null && myCriteria.ControlAccountFilter.To == null)
                    {
                        table = myDBSetting.GetDataTable("SELECT AccNo FROM GLMAST WHERE AccNo IN (SELECT ParentAccNo FROM GLMAST) AND AccNo >= ?",
                            false, myCriteria.ControlAccountFilter.From.ToString());
                    }

                    if (table != null)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            list.Add(row["AccNo"].ToString());
                        }
                    }
                }

                //get all sub account
                ArrayList summaryList = new ArrayList();

                GL gl = GL.Create(myDBSetting);
                foreach (string accNo in list)
                {
                    // Lists are concatenated per control account, so an account reachable from two
                    // control accounts appears twice, which an IN test handles without change.
                    summaryList.AddRange(gl.GetAllSubAccounts(accNo));
                }
                return summaryList;
            }

            /// <summary>
            /// Builds the WHERE clause for the main ledger query and adds every parameter it uses
            /// to cmd, so it must receive the command that will run the SQL. Pieces join in this
            /// order: dates, account filter, SQLHelper account clause, control accounts, ledger
            /// type, project, then department.
            /// </summary>
            private string GetWhereSQL(SqlCommand cmd)
            {
                // Both date bounds are inclusive; alias A is GLDTL.
                string sql = "WHERE A.TransDate>=@FromDate AND A.TransDate<=@ToDate";
                cmd.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
                cmd.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);
                SearchCriteria sc = new SearchCriteria();
                sc.AddFilter(myCriteria.AccountFilter);

                // SearchCriteria adds any parameters it needs to cmd; an empty result adds no
                // condition and no AND.
                string accountWhereSQL = sc.BuildSQL(cmd);
                if (accountWhereSQL.Length > 0)
                {
					accountWhereSQL = " AND " + accountWhereSQL;
                }

				// Appended as returned, with no separator added here; this call passes alias "A",
				// true and "AND", while GetAccountTable passes false and prepends " AND " itself.
				string firstPartWhereAccNoSQL = SQLHelper.BuildFilterByAccNoSQL(cmd, myDBSetting, "A", true, "AND");
                //Add Criteria on ControlAccount
                string controlAccountCriteriaSql = "";
                // FilterType.NONE skips control accounts, and an empty expanded list adds no
                // condition either, so neither case restricts rows.
                if (myCriteria.ControlAccountFilter.Type != FilterType.NONE)
                {
                    
                    ArrayList list = GetAllSubAccountsOfControlAccountList();
                    if (list.Count > 0)
                    {
                        // Each entry is followed by "\n\r", and ToString(0, Length - 1) drops only
                        // the last character; for example, accounts 300 and 310 give
                        // "300\n\r310\n\r", sent as "300\n\r310\n". The list.Count > 0 guard keeps
                        // Length - 1 valid.
                        StringBuilder buff = new StringBuilder();
                        for (int i = 0; i < list.Count; i++)
                        {
                            buff.Append(list[i].ToString());
                            buff.Append("\n\r");
                        }
                        controlAccountCriteriaSql += " AND (A.AccNo IN (SELECT * FROM List2(@ControlAccountList)))\n";
                        cmd.Parameters.AddWithValue("@ControlAccountList", buff.ToString(0, buff.Length - 1));
                    }
                }
                // Ledger type picks which accounts count. Every branch excludes accounts that are
                // some GLMast row's ParentAccNo, except that PAYABLE also admits SDC or SCC
                // special types. B is the LEFT JOINed GLMast, so a detail row with no master match
                // has a null B.SpecialAccType and fails only the branches that require SDR or SCR.
                string ledgerCriteriaSql;
                if (myCriteria.LedgerType == LedgerType.RECEIVABLE)
                {
                    ledgerCriteriaSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL))";
                }
                else if (myCriteria.LedgerType == LedgerType.PAYABLE)
                {
                    ledgerCriteriaSql = " AND ((A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType NOT IN ('SDR', 'SCR') OR (B.SpecialAccType IS NULL))) OR (B.SpecialAccType IN ('SDC', 'SCC')))";
                }
                else if (myCriteria.LedgerType == LedgerType.RECEIVABLE_AND_PAYABLE)
                {
                    ledgerCriteriaSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType NOT IN ('SDR', 'SCR', 'SDC', 'SCC') OR (B.SpecialAccType IS NULL)))";
                }
                else if (myCriteria.LedgerType == LedgerType.RECEIVABLE_EXCLUDE_GENERAL_ENTRY)
                {
                    ledgerCriteriaSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType='SDR'))";
                }
                else
                {
                    ledgerCriteriaSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType='SCR'))";
                }
				// One GL instance serves both the project and the department expansions below.
				GL gl = GL.Create(myDBSetting);
                //Add Criteria on Proj
                string projectDeptCriteriaSql = "";
                Filter filter = myCriteria.ProjectFilter;
                // LIKE is treated as a range: with no bounds, only rows with a null ProjNo match;
                // otherwise each present bound adds an inclusive comparison. Filter types other
                // than LIKE and INCLUDE_SUMMARY add no project condition.
                if (filter.Type == FilterType.LIKE)
                {
                    // Both null and DBNull.Value count as an absent bound.
                    if ((filter.From == null || filter.From == DBNull.Value) && (filter.To == null || filter.To == DBNull.Value))
                    {
                        projectDeptCriteriaSql += " AND (A.ProjNo IS NULL)\n";
                    }
                    else
                    {
                        if (filter.From != null && filter.From != DBNull.Value)
                        {
                            projectDeptCriteriaSql += " AND (A.ProjNo >= @FromProjNo)\n";
                            cmd.Parameters.AddWithValue("@FromProjNo", filter.From);
                        }
                        if (filter.To != null && filter.To != DBNull.Value)
                        {
                            projectDeptCriteriaSql += " AND (A.ProjNo <= @ToProjNo)\n";
                            cmd.Parameters.AddWithValue("@ToProjNo", filter.To);
                        }
                    }
                }
                else if (filter.Type == FilterType.INCLUDE_SUMMARY)
                {
                    // INCLUDE_SUMMARY expands each selected project to its sub-projects, and any
                    // null or DBNull item asks for rows without a project as well.
                    StringBuilder buff = new StringBuilder();
                    bool addNullCondition = false;

                    for (int i = 0; i < filter.Count; i++)
                    {
                        object value = filter[i];

                        if (value == null || value == DBNull.Value)
                        {
							addNullCondition = true;
                        }
                        else
                        {
                            // The cast requires every non-null item to be a string.
                            ArrayList list = gl.GetAllSubProjects((string)value);

                            for (int j = 0; j < list.Count; j++)
                            {
                                buff.Append(list[j].ToString());
                                buff.Append("\n\r");
                            }
                        }
                    }

                    if (buff.Length > 0)
                    {
						// The OR stays inside its parentheses so it cannot loosen the earlier AND
						// conditions; for example, items [null, "P1"], with P1 expanding to P1 and
						// P1A, send "P1\n\rP1A\n" and match either project or a null ProjNo.
						if (addNullCondition)
						{
							projectDeptCriteriaSql += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)) OR A.ProjNo IS NULL)\n";
						}
						else
						{
							projectDeptCriteriaSql += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)))\n";
						}

                        // Same trim rule as the control-account list; buff.Length > 0 keeps the
                        // index valid.
                        cmd.Parameters.AddWithValue("@AProjNoList2", buff.ToString(0, buff.Length - 1));
                    }
					else if (addNullCondition)
					{
						// no list, but null
						projectDeptCriteriaSql += " AND (A.ProjNo IS NULL)";
					}
                }

                // The department filter follows the same rules as the project filter, with its own
                // parameter names so both can sit on one command.
                filter = myCriteria.DeptFilter;
                if (filter.Type == FilterType.LIKE)
                {
                    if ((filter.From == null || filter.From == DBNull.Value) && (filter.To == null || filter.To == DBNull.Value))
                    {
                        projectDeptCriteriaSql += " AND (A.DeptNo IS NULL)\n";
                    }
                    else
                    {
                        if (filter.From != null && filter.From != DBNull.Value)
                        {
                            projectDeptCriteriaSql += " AND (A.DeptNo >= @FromDeptNo)\n";
                            cmd.Parameters.AddWithValue("@FromDeptNo", filter.From);
                        }
                        if (filter.To != null && filter.To != DBNull.Value)
                        {
                            projectDeptCriteriaSql += " AND (A.DeptNo <= @ToDeptNo)\n";
                            cmd.Parameters.AddWithValue("@ToDeptNo", filter.To);
                        }
                    }
                }
                else if (filter.Type == FilterType.INCLUDE_SUMMARY)
                {
                    StringBuilder buff = new StringBuilder();

                    bool addNullCondition = false;

                    for (int i = 0; i < filter.Count; i++)
                    {
                        object value = filter[i];

                        if (value == null || value == DBNull.Value)
                        {
							addNullCondition = true;
                        }
                        else
                        {
							// Non-null department items must be strings; each is expanded with
							// GetAllSubDepts.
							ArrayList list = gl.GetAllSubDepts((string)value);

                            for (int j = 0; j < list.Count; j++)
                            {
                                buff.Append(list[j].ToString());
                                buff.Append("\n\r");
                            }
                        }
                    }

                    if (buff.Length > 0)
                    {
						if (addNullCondition)
						{
							projectDeptCriteriaSql += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)) OR A.DeptNo IS NULL)\n";
						}
						else
						{
							projectDeptCriteriaSql += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)))\n";
						}

                        // Sent with the last character dropped, as for the other lists.
                        cmd.Parameters.AddWithValue("@ADeptNoList2", buff.ToString(0, buff.Length - 1));
                    }
					else if (addNullCondition)
					{
						// no list, but null
						projectDeptCriteriaSql += " AND (A.DeptNo IS NULL)";
					}
                }

                // The result starts with WHERE; every other piece built in this method starts with
                // AND or is empty.
                return sql + accountWhereSQL + firstPartWhereAccNoSQL + controlAccountCriteriaSql + ledgerCriteriaSql + projectDeptCriteriaSql;
            }

            /// <summary>
            /// Loads the main detail rows into myResultTable, replacing its rows; Amount and
            /// HomeAmount are computed by the server as DR minus CR.
            /// </summary>
            private void InquireMainLedger()
            {
                // A new connection per call, closed and disposed in finally whether or not the
                // query succeeds.
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                sqlCommand.Connection = conn;
                SqlDataAdapter sa = new SqlDataAdapter(sqlCommand);

                try
                {
                    conn.Open();
                    // Clear removes rows but keeps columns, so after an earlier Inquire the
                    // SubAccNo and SubAccDescription columns remain and stay null for these rows.
                    this.myResultTable.Clear();
                    sqlCommand.Parameters.Clear();

                    string sql = "SELECT A.AccNo, B.Description AS AccDescription, A.JournalType, A.CurrencyCode, A.ProjNo, A.DeptNo, A.DR, A.CR, A.DR-A.CR AS Amount, A.HomeDR, A.HomeCR, A.HomeDR-A.HomeCR AS HomeAmount, A.TransDate, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey" +
                                 "\tFROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo)";

                    // GetWhereSQL adds its parameters to this command, so the SQL text and its
                    // values are built together.
                    sql += GetWhereSQL(sqlCommand);
                    sqlCommand.CommandText = sql;
                    sa.Fill(myResultTable);
                }
                catch (SqlException e)
                {
                    // SQL errors go to DataError.HandleSqlException; the connection is closed in
                    // finally either way.
                    DataError.HandleSqlException(e);
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }

            /// <summary>
            /// Returns the accounts that pass the ledger type, account filter, SQLHelper account
            /// clause and control-account filter, together with their AccType's IsBSType. Inquire
            /// uses this list to find accounts with sub-accounts. No date, project or department
            /// condition applies here.
            /// </summary>
            private DataTable GetAccountTable()
            {
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                sqlCommand.Connection = conn;

                string sql;
                // Same ledger-type rules as GetWhereSQL, here on GLMast alias A inner-joined to
                // AccType, so accounts whose AccType has no matching AccType row are left out.
                if (myCriteria.LedgerType == LedgerType.RECEIVABLE)
                {
                    sql = "SELECT DISTINCT A.AccNo, A.Description, A.Desc2, A.SpecialAccType, A.CurrencyCode, B.IsBSType FROM GLMast A, AccType B WHERE A.AccType=B.AccType AND A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL)";
                }
                else if (myCriteria.LedgerType == LedgerType.PAYABLE)
                {
                    sql = "SELECT DISTINCT A.AccNo, A.Description, A.Desc2, A.SpecialAccType, A.CurrencyCode, B.IsBSType FROM GLMast A, AccType B WHERE A.AccType=B.AccType AND ((A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (A.SpecialAccType NOT IN ('SDR', 'SCR') OR (A.SpecialAccType IS NULL))) OR (A.SpecialAccType IN ('SDC', 'SCC')))";
                }
                else if (myCriteria.LedgerType == LedgerType.RECEIVABLE_AND_PAYABLE)
                {
                    sql = "SELECT DISTINCT A.AccNo, A.Description, A.Desc2, A.SpecialAccType, A.CurrencyCode, B.IsBSType FROM GLMast A, AccType B WHERE A.AccType=B.AccType AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (A.SpecialAccType NOT IN ('SDR', 'SCR', 'SDC', 'SCC') OR (A.SpecialAccType IS NULL)))";
                }
                else if (myCriteria.LedgerType == LedgerType.RECEIVABLE_EXCLUDE_GENERAL_ENTRY)
                {
                    sql = "SELECT DISTINCT A.AccNo, A.Description, A.Desc2, A.SpecialAccType, A.CurrencyCode, B.IsBSType FROM GLMast A, AccType B WHERE A.AccType=B.AccType AND A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (A.SpecialAccType='SDR')";
                }
                else
                {
                    sql = "SELECT DISTINCT A.AccNo, A.Description, A.Desc2, A.SpecialAccType, A.CurrencyCode, B.IsBSType FROM GLMast A, AccType B WHERE A.AccType=B.AccType AND A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (A.SpecialAccType='SCR')";
                }
                // This call uses AccountFilter's own BuildSQL, while GetWhereSQL wraps the same
                // filter in a SearchCriteria.
                string filterSql = this.myCriteria.AccountFilter.BuildSQL(sqlCommand);
                if (filterSql.Length > 0)
                {
                    sql = sql + " AND " + filterSql;
                }

                string firstPartWhereAccNoSQL = SQLHelper.BuildFilterByAccNoSQL(sqlCommand, myDBSetting, "A", false);
                if (firstPartWhereAccNoSQL.Length > 0)
                    sql = sql + " AND " + firstPartWhereAccNoSQL;

                //Add Criteria on ControlAccount
                if (myCriteria.ControlAccountFilter.Type != FilterType.NONE)
                {
                    // Same control-account restriction, list format and parameter name as in
                    // GetWhereSQL, on this separate command.
                    ArrayList list = GetAllSubAccountsOfControlAccountList();
                    if (list.Count > 0)
                    {
                        StringBuilder buff = new StringBuilder();
                        for (int i = 0; i < list.Count; i++)
                        {
                            buff.Append(list[i].ToString());
                            buff.Append("\n\r");
                        }
                        sql += " AND (A.AccNo IN (SELECT * FROM List2(@ControlAccountList)))\n";
                        sqlCommand.Parameters.AddWithValue("@ControlAccountList", buff.ToString(0, buff.Length - 1));
                    }
                }
                
                // The text is set only after every builder ran, since each added its parameters to
                // this command.
                sqlCommand.CommandText = sql;
                SqlDataAdapter sa = new SqlDataAdapter(sqlCommand);
                DataTable resultTable = null;

                try
                {
                    conn.Open();
                    // The table is created only after the connection opens.
                    resultTable = new DataTable();
                    sa.Fill(resultTable);
                }
                catch (SqlException e)
                {
                    DataError.HandleSqlException(e);
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
                return resultTable;
            }

            /// <summary>
            /// Adds the two sub-account columns once; the Contains check lets this run on a table
            /// that already has them, such as myResultTable on a repeated Inquire.
            /// </summary>
            private void AddSubAccountColumns(DataTable table)
            {
                if (!table.Columns.Contains("SubAccNo"))
                {
                    table.Columns.Add("SubAccNo", typeof(string));
                    table.Columns.Add("SubAccDescription", typeof(string));
                }
            }

            /// <summary>
            /// The order matters: main rows load first, then the sub-account columns are added so
            /// imported rows keep their SubAccNo values, because ImportRow copies only columns the
            /// target has by name. After that, each account whose GetAllSubAccounts list has more
            /// than one entry adds rows for entries from index 1 on, labelled with that account.
            /// </summary>
            public override void Inquire()
            {
                InquireMainLedger();

                AddSubAccountColumns(myResultTable);

                DataTable resultTable = GetAccountTable();

                GL gl = GL.Create(myDBSetting);
                foreach (DataRow row in resultTable.Rows)
                {
                    string accNo = row["AccNo"].ToString();
                    ArrayList accList = gl.GetAllSubAccounts(accNo);
                    // A one-entry list adds nothing; the code treats entry 0 as the account
                    // itself, and this check also keeps the list string built in
                    // GetSubAccountsWhereSQL non-empty.
                    if (accList.Count > 1)
                    {
                        string desc = row["Description"].ToString();
                        // The account's GLMast Description becomes the AccDescription of every
                        // imported row.
                        DataTable table2 = GetSubAccountsLedger(accList, desc);
                        foreach (DataRow dr in table2.Rows)
                        {
                            myResultTable.ImportRow(dr);
                        }
                    }
                }

                // Imported rows carry the Modified state from their relabelling; AcceptChanges
                // marks every row Unchanged so the result holds no pending changes.
                myResultTable.AcceptChanges();
            }

            /// <summary>
            /// Fetches detail rows for accList entries from index 1 on and rewrites each so it
            /// appears under accList[0]: the fetched account moves to SubAccNo and
            /// SubAccDescription, while AccNo and AccDescription become accList[0] and desc. For
            /// example, [A100, A101, A102] with desc "Sales" gives A101 and A102 rows showing AccNo
            /// A100, AccDescription Sales, and SubAccNo A101 or A102. accList needs at least two
            /// entries.
            /// </summary>
            protected DataTable GetSubAccountsLedger(ArrayList accList, string desc)
            {
                DataTable table = new DataTable();
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                sqlCommand.Connection = conn;

                string sql = "SELECT A.AccNo, B.Description AS AccDescription, A.JournalType, A.CurrencyCode, A.ProjNo, A.DeptNo, A.DR, A.CR, A.DR-A.CR AS Amount, A.HomeDR, A.HomeCR, A.HomeDR-A.HomeCR AS HomeAmount, A.TransDate, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey" +
                                    " FROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo) ";
                // The where clause and its parameters are built on this command.
                sql += GetSubAccountsWhereSQL(sqlCommand, accList);
                sqlCommand.CommandText = sql;
                SqlDataAdapter sa = new SqlDataAdapter(sqlCommand);

                try
                {
                    conn.Open();
                    sa.Fill(table);
                }
                catch (SqlException e)
                {
                    DataError.HandleSqlException(e);
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }

                // Columns are added after Fill so the relabelling below has somewhere to write.
                AddSubAccountColumns(table);

                string accNo = accList[0].ToString();
                foreach (DataRow dr in table.Rows)
                {
                    // BeginEdit and EndEdit group the four assignments into one row edit.
                    dr.BeginEdit();
                    dr["SubAccNo"] = dr["AccNo"];
                    dr["SubAccDescription"] = dr["AccDescription"];
                    dr["AccNo"] = accNo;
                    dr["AccDescription"] = desc;
                    dr.EndEdit();
                }
                return table;
            }

            /// <summary>
            /// WHERE clause for sub-account rows: dates, the accList entries from index 1 on, then
            /// project and department filters. The account filter, SQLHelper clause, control
            /// accounts and ledger type are not applied.
            /// </summary>
            private string GetSubAccountsWhereSQL(SqlCommand cmd, ArrayList accList)
            {
                string sql = "WHERE A.TransDate>=@FromDate AND A.TransDate<=@ToDate";
                cmd.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
                cmd.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);

                // accNo start from second collection
                StringBuilder buff = new StringBuilder();
                // Starting at 1 skips accList[0]; with a single entry, buff would stay empty and
                // ToString(0, -1) would throw, which the Count > 1 check in Inquire prevents.
                for (int i = 1; i < accList.Count; i++)
                {
                    string toBeAddedString = accList[i].ToString();
                    buff.Append(toBeAddedString);
                    buff.Append("\n\r");
                }
                string accountWhereSQL = " AND (A.AccNo IN (SELECT * FROM List2(@AccNoList)))";
                // Trimmed as elsewhere: "A101\n\rA102\n\r" is sent as "A101\n\rA102\n".
                cmd.Parameters.AddWithValue("@AccNoList", buff.ToString(0, buff.Length - 1));

                // Project and department handling below matches GetWhereSQL, including null items
                // and parameter names; buff2 keeps those lists apart from the account list in
                // buff.
                GL gl = GL.Create(myDBSetting);
                //Add Criteria on Proj
                string projectDeptCriteriaSql = "";
                Filter filter = myCriteria.ProjectFilter;
                if (filter.Type == FilterType.LIKE)
                {
                    if ((filter.From == null || filter.From == DBNull.Value) && (filter.To == null || filter.To == DBNull.Value))
                    {
                        projectDeptCriteriaSql += " AND (A.ProjNo IS NULL)\n";
                    }
                    else
                    {
                        if (filter.From != null && filter.From != DBNull.Value)
                        {
                            projectDeptCriteriaSql += " AND (A.ProjNo >= @FromProjNo)\n";
                            cmd.Parameters.AddWithValue("@FromProjNo", filter.From);
                        }
                        if (filter.To != null && filter.To != DBNull.Value)
                        {
                            projectDeptCriteriaSql += " AND (A.ProjNo <= @ToProjNo)\n";
                            cmd.Parameters.AddWithValue("@ToProjNo", filter.To);
                        }
                    }
                }
                else if (filter.Type == FilterType.INCLUDE_SUMMARY)
                {
                    StringBuilder buff2 = new StringBuilder();
                    bool addNullCondition = false;

                    for (int i = 0; i < filter.Count; i++)
                    {
                        object value = filter[i];

                        if (value == null || value == DBNull.Value)
                        {
                            addNullCondition = true;
                        }
                        else
                        {
							ArrayList list = gl.GetAllSubProjects((string)value);

                            for (int j = 0; j < list.Count; j++)
                            {
                                buff2.Append(list[j].ToString());
                                buff2.Append("\n\r");
                            }
                        }
                    }

                    if (buff2.Length > 0)
                    {
						if (addNullCondition)
						{
							projectDeptCriteriaSql += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)) OR A.ProjNo IS NULL)\n";
						}
						else
						{
							projectDeptCriteriaSql += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)))\n";
						}

                        cmd.Parameters.AddWithValue("@AProjNoList2", buff2.ToString(0, buff2.Length - 1));
                    }
					else if (addNullCondition)
					{
						// no list, but null
						projectDeptCriteriaSql += " AND (A.ProjNo IS NULL)";
					}
                }

                filter = myCriteria.DeptFilter;
                if (filter.Type == FilterType.LIKE)
                {
                    if ((filter.From == null || filter.From == DBNull.Value) && (filter.To == null || filter.To == DBNull.Value))
                    {
                        projectDeptCriteriaSql += " AND (A.DeptNo IS NULL)\n";
                    }
                    else
                    {
                        if (filter.From != null && filter.From != DBNull.Value)
                        {
                            projectDeptCriteriaSql += " AND (A.DeptNo >= @FromDeptNo)\n";
                            cmd.Parameters.AddWithValue("@FromDeptNo", filter.From);
                        }
                        if (filter.To != null && filter.To != DBNull.Value)
                        {
                            projectDeptCriteriaSql += " AND (A.DeptNo <= @ToDeptNo)\n";
                            cmd.Parameters.AddWithValue("@ToDeptNo", filter.To);
                        }
                    }
                }
                else if (filter.Type == FilterType.INCLUDE_SUMMARY)
                {
                    StringBuilder buff2 = new StringBuilder();
                    bool addNullCondition = false;

                    for (int i = 0; i < filter.Count; i++)
                    {
                        object value = filter[i];

                        if (value == null || value == DBNull.Value)
                        {
                            addNullCondition = true;
                        }
                        else
                        {
							ArrayList list = gl.GetAllSubDepts((string)value);

                            for (int j = 0; j < list.Count; j++)
                            {
                                buff2.Append(list[j].ToString());
                                buff2.Append("\n\r");
                            }
                        }
                    }

                    if (buff2.Length > 0)
                    {
						if (addNullCondition)
						{
							projectDeptCriteriaSql += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)) OR A.DeptNo IS NULL)\n";
						}
						else
						{
							projectDeptCriteriaSql += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)))\n";
						}

                        cmd.Parameters.AddWithValue("@ADeptNoList2", buff2.ToString(0, buff2.Length - 1));
                    }
					else if (addNullCondition)
					{
						// no list, but null
						projectDeptCriteriaSql += " AND (A.DeptNo IS NULL)";
					}
                }

                // No ledger-type condition is added, so sub-account rows are included whatever
                // their SpecialAccType.
                return sql + accountWhereSQL + projectDeptCriteriaSql;
            }
       }

    }


}
