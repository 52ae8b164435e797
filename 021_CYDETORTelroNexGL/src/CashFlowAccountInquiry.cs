/*
 * Totals the debit and credit amounts posted against bank and cash accounts for a general-ledger
 * account and all of its descendant accounts, over a date range filtered by project and
 * department. The abstract class loads the account master, project and department tables on first
 * use and keeps them for the instance's lifetime. It also caches each grouped bank-transaction
 * result by filter and dates, so repeated inquiries with the same filter reuse one query whatever
 * the account. Create returns the SQL Server implementation, which builds the filtered grouping
 * query and expands explicit project and department lists into their descendants. The net,
 * positive and negative methods share one accumulation path and differ only in which sums they
 * return.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.Data;
using System.Globalization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL
{
    /// <summary>
    /// Subclasses supply the Load methods. The base class calls each table loader at most once per
    /// instance, and LoadBankTransaction once per distinct filter and date range.
    /// </summary>
    public abstract class CashFlowAccountInquiry
    {
        /// <summary>
        /// Identifies one bank-transaction load by project filter, department filter and date
        /// range. The account number is left out because one loaded table holds sums for every
        /// account.
        /// </summary>
        private class CacheKey
        {
            private Dimension Project;
            private Dimension Department;
            private DateTime StartDate;
            private DateTime EndDate;

            public CacheKey(Dimension project, Dimension department,
                DateTime startDate, DateTime endDate)
            {
                //清理好传入 Dimension，避免外面修改引起的BUG
                this.Project = CloneDimension(project);
                this.Department = CloneDimension(department);
                this.StartDate = startDate;
                this.EndDate = endDate;
            }

            /// <summary>
            /// Copies only what the key compares: the type, plus From and To for a range or the
            /// members for an explicit list. Any other type keeps just the type. A null argument
            /// would throw here, which the public methods prevent by checking first.
            /// </summary>
            static private Dimension CloneDimension(Dimension d)
            {
                Dimension cow = new Dimension();

                cow.Type = d.Type;
                if (d.Type == DimensionType.Range)
                {
                    cow.From = d.From;
                    cow.To = d.To;
                }
                else if (d.Type == DimensionType.Explicit)
                {
                    for (int i = 0; i < d.Count; i++)
                        cow.Add(d[i]);
                }

                return cow;
            }

            /// <summary>
            /// Hashes only the two dimension types and the dates, so keys that differ just in range
            /// bounds or list members land in the same bucket and are told apart by Equals. Any
            /// change to Equals must keep equal keys hashing equally.
            /// </summary>
            public override int GetHashCode()
            {
                return (this.Project.Type.GetHashCode() ^
                    this.Department.Type.GetHashCode() ^
                    this.StartDate.GetHashCode() ^
                    this.EndDate.GetHashCode());
            }

            /// <summary>
            /// Two keys match only when both dimensions agree under Dimension.IsSame and both dates
            /// are equal, so a later inquiry with the same filter finds the earlier table.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                    return false;

                CacheKey ck = (CacheKey)obj;

                return ck.Department.IsSame(this.Department) &&
                    ck.Project.IsSame(this.Project) &&
                    ck.StartDate.Equals(this.StartDate) &&
                    ck.EndDate.Equals(this.EndDate);
            }
        }

        private DataTable myGLMastTable;
        protected abstract DataTable LoadGLMastTable();
        /// <summary>
        /// Once loaded, the account master is kept for the object's lifetime, so ledger changes
        /// made afterwards are not seen by this instance.
        /// </summary>
        public DataTable GLMastTable
        {
            get
            {
                if (this.myGLMastTable == null)
                    this.myGLMastTable = LoadGLMastTable(); //闲才加载

                return this.myGLMastTable;
            }
        }

        protected abstract DataTable LoadBankTransaction(Dimension project,
            Dimension department, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Maps each CacheKey to its bank-transaction table. Entries are added and never removed,
        /// so each distinct filter and date range is queried once per instance.
        /// </summary>
        private Hashtable myCache1 = new Hashtable();

        /// <summary>
        /// For the account and each descendant, adds that account's row of the cached or newly
        /// loaded table into the four running totals, leaving them unchanged for accounts with no
        /// bank movement. Example: an account with one child, with rows DR 100/CR 40 and DR 20/CR
        /// 0, adds 120 to dr and 40 to cr.
        /// </summary>
        private void GetCashFlow(string accNo, Dimension project, Dimension department,
            DateTime startDate, DateTime endDate,
            ref decimal dr, ref decimal cr, ref decimal homedr, ref decimal homecr)
        {
            CacheKey ck = new CacheKey(project, department, startDate, endDate);
            DataTable bankTransTable;
            if (myCache1.ContainsKey(ck))
                bankTransTable = myCache1[ck] as DataTable;
            else
            {
                bankTransTable = LoadBankTransaction(project,
                    department, startDate, endDate);
                myCache1.Add(ck, bankTransTable);
            }

            // An account number absent from the master yields an empty list, so all four totals
            // stay at zero.
            ArrayList ary = GetAllSubAccounts(accNo);

            for (int i = 0; i < ary.Count; i++)
            {
                accNo = ary[i].ToString();

                // Find searches the primary key that LoadBankTransaction sets to AccNo, which
                // holds one summed row per account.
                DataRow dr1 = bankTransTable.Rows.Find(accNo);

                if (dr1 != null)
                {
                    dr += CYDETOR.Data.Convert.ToDecimal(dr1["DR"]);
                    cr += CYDETOR.Data.Convert.ToDecimal(dr1["CR"]);
                    homedr += CYDETOR.Data.Convert.ToDecimal(dr1["HomeDR"]);
                    homecr += CYDETOR.Data.Convert.ToDecimal(dr1["HomeCR"]);
                }
            }
        }

        /// <summary>
        /// Returns credits minus debits for both the plain and the Home amounts. With CR 500 and DR
        /// 200 the first figure is 300; a negative value means more debit than credit.
        /// </summary>
        public Money GetNetCashFlow(string accNo,
            Dimension project, Dimension department,
            DateTime startDate, DateTime endDate)
        {
            if (accNo == null)
                throw new ArgumentNullException("accNo");
            if (project == null)
                throw new ArgumentNullException("project");
            if (department == null)
                throw new ArgumentNullException("department");

            decimal dr = 0, cr = 0, homedr = 0, homecr = 0;
            GetCashFlow(accNo, project, department,
                startDate, endDate, ref dr, ref cr, ref homedr, ref homecr);

            return new Money(cr - dr, homecr - homedr);
        }

        /// <summary>
        /// Returns only the credit totals, CR and HomeCR, with the same argument checks and cache
        /// as the net figure.
        /// </summary>
        public Money GetPositiveCashFlow(string accNo,
            Dimension project, Dimension department,
            DateTime startDate, DateTime endDate)
        {
            if (accNo == null)
                throw new ArgumentNullException("accNo");
            if (project == null)
                throw new ArgumentNullException("project");
            if (department == null)
                throw new ArgumentNullException("department");

            decimal dr = 0, cr = 0, homedr = 0, homecr = 0;
            GetCashFlow(accNo, project, department,
                startDate, endDate, ref dr, ref cr, ref homedr, ref homecr);

            return new Money(cr, homecr);
        }

        /// <summary>
        /// Returns only the debit totals, DR and HomeDR, with the same argument checks and cache as
        /// the net figure.
        /// </summary>
        public Money GetNegativeCashFlow(string accNo,
            Dimension project, Dimension department,
            DateTime startDate, DateTime endDate)
        {
            if (accNo == null)
                throw new ArgumentNullException("accNo");
            if (project == null)
                throw new ArgumentNullException("project");
            if (department == null)
                throw new ArgumentNullException("department");
            
            decimal dr = 0, cr = 0, homedr = 0, homecr = 0;
            GetCashFlow(accNo, project, department,
                startDate, endDate, ref dr, ref cr, ref homedr, ref homecr);

            return new Money(dr, homedr);
        }

        /// <summary>
        /// Lists the account followed by every descendant in depth-first order, using ParentAccNo
        /// links in the account master. The first entry carries the stored spelling of the number.
        /// </summary>
        public ArrayList GetAllSubAccounts(string accNo)
        {
            ArrayList ary = new ArrayList();

            DataRow dr = this.GLMastTable.Rows.Find(accNo);

            if (dr != null)
            {
                accNo = dr["AccNo"].ToString(); //将 accNo 修正，避免大小写不同
                ary.Add(accNo);
                FindSubAccounts(ary, accNo);
            }

            return ary;
        }

        /// <summary>
        /// Appends each child of accNo and recurses into it before moving to the next child.
        /// ParentAccNo links must not form a cycle, or the recursion never ends.
        /// </summary>
        private void FindSubAccounts(ArrayList ary, string accNo)
        {
            foreach (DataRow dr in this.GLMastTable.Select(
                "ParentAccNo='" + StringHelper.ToSingleQuoteString(accNo) + "'"))
            {
                string subAccNo = dr["AccNo"].ToString();
                ary.Add(subAccNo);
                FindSubAccounts(ary, subAccNo);
            }
        }

        private DataTable myProjectTable;
        protected abstract DataTable LoadProjectTable();
        /// <summary>
        /// Project and Department load on first use like the account master. GenerateSql reads them
        /// only for explicit lists.
        /// </summary>
        protected DataTable Project
        {
            get
            {
                if (this.myProjectTable == null)
                    this.myProjectTable = LoadProjectTable();

                return this.myProjectTable;
            }
        }

        private DataTable myDepartmentTable;
        protected abstract DataTable LoadDepartmentTable();
        protected DataTable Department
        {
            get
            {
                if (this.myDepartmentTable == null)
                    this.myDepartmentTable = LoadDepartmentTable();

                return this.myDepartmentTable;
            }
        }

        /// <summary>
        /// Only MSSQL settings are accepted; any other server type raises ArgumentException. The
        /// returned object keeps the setting for every later query.
        /// </summary>
        public static CashFlowAccountInquiry Create(DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("setting");

            if (dbSetting.ServerType == DBServerType.MSSQL)
                return new SqlCashFlowAccountInquiry(dbSetting);
            else
                throw new ArgumentException("Server type: " +
                    dbSetting.ServerType + " is not supported.");
        }
    }

    /// <summary>
    /// Runs every load against SQL Server through a new connection per query, built from the stored
    /// setting.
    /// </summary>
    internal class SqlCashFlowAccountInquiry : CashFlowAccountInquiry
    {
        private DBSetting myDBSetting;

        /// <summary>
        /// Fills a table from a parameterless query. AddWithKey brings in the table's key so
        /// Rows.Find works on the account master, projects and departments. The finally block
        /// closes a connection that an exception left open and ignores errors from that close.
        /// </summary>
        private DataTable LoadTable(string sql)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(sql, conn));
            da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            try
            {
                DataTable dt = new DataTable();

                conn.Open();
                da.Fill(dt);
                conn.Close();
                
                return dt;
            }
            catch (SqlException error)
            {
                DataError.HandleSqlException(error);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    try
                    {
                        conn.Close();
                    }
                    catch (SqlException)
                    { }
            }
            return null; // will never reach here
        }

        public SqlCashFlowAccountInquiry(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
        }

        private const string LOADGLMAST_SQL = "SELECT * FROM GLMast";
        /// <summary>
        /// Clears any ParentAccNo that names an account missing from the table, so such accounts
        /// act as roots. AcceptChanges leaves the edited row in the unchanged state.
        /// </summary>
        protected override DataTable LoadGLMastTable()
        {
            DataTable dt = LoadTable(LOADGLMAST_SQL);
            
            // remove invalid parent account numbers
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["ParentAccNo"] != DBNull.Value)
                {
                    string parentAccNo = (string)dr["ParentAccNo"];

                    if (dt.Rows.Find(parentAccNo) == null)
                    {
                        dr["ParentAccNo"] = DBNull.Value;
                        dr.AcceptChanges();
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// Sums the four amount columns per AccNo over ledger detail rows whose DEAccNo is an
        /// account of special type SBK or SCH, within the inclusive date range. The {0} slot
        /// receives the extra AND clauses built by GenerateSql.
        /// </summary>
        private const string BANKTRANS_SQL =
            "SELECT AccNo, SUM(DR) AS DR, SUM(CR) AS CR, " +
                "SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR " +
                "FROM GLDTL WHERE DEAccNo IN " +
                "(SELECT AccNo FROM GLMast WHERE SpecialAccType IN " +
                    "('SBK', 'SCH')) AND " +
                "(TransDate BETWEEN @StartDate AND @EndDate){0} GROUP BY AccNo";

        /// <summary>
        /// The date parameters go in first and GenerateSql appends the project and department ones
        /// to the same list, so the command gets every name the finished text uses.
        /// </summary>
        protected override DataTable LoadBankTransaction(Dimension project,
            Dimension department, DateTime startDate, DateTime endDate)
        {
            ArrayList parameters = new ArrayList();
            parameters.Add(new SqlParameter("@StartDate", startDate));
            parameters.Add(new SqlParameter("@EndDate", endDate));

            string sql = GenerateSql(BANKTRANS_SQL, parameters, project, department);

            DataTable dt = LoadTable(sql, (SqlParameter[])parameters.ToArray(
                typeof(SqlParameter)));
            // The grouped result is keyed on AccNo here so GetCashFlow can call Rows.Find on it.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };
            return dt;
        }

        /// <summary>
        /// Works like the parameterless loader but attaches the given parameters to the command
        /// before filling.
        /// </summary>
        private DataTable LoadTable(string sql, SqlParameter[] parameters)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                for (int i = 0; i < parameters.Length; i++)
                    cmd.Parameters.Add(parameters[i]);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataTable dt = new DataTable();

                conn.Open();
                da.Fill(dt);
                conn.Close();

                return dt;
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    try
                    {
                        conn.Close();
                    }
                    catch (SqlException)
                    { }
            }
            return null; // will never reach here
        }

        /// <summary>
        /// Builds the filter clauses, formats them into the {0} slot of sql and adds each needed
        /// parameter to the caller's list. A range adds a &gt;= or &lt;= clause only for a non-null
        /// bound; an explicit list expands each code to itself and its descendants. Other types add
        /// no clause.
        /// </summary>
        private string GenerateSql(string sql, ArrayList parameters,
            Dimension project, Dimension department)
        {
            StringBuilder sb = new StringBuilder();

            if (project.Type == DimensionType.Range)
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
            else if (project.Type == DimensionType.Explicit)
            {
                // Example: the list {P1, null}, where P1 has child P2, gives @Proj1=P1, @Proj2=P2
                // and the clause AND ((ProjNo IS NULL) OR (ProjNo IN (@Proj1,@Proj2))).
                bool withNullProj = false;
                int argIndex = 1;
                StringBuilder sb2 = new StringBuilder();
                for (int i = 0; i < project.Count; i++)
                {
                    object projNo = project[i];
                    if (projNo == null)
                        withNullProj = true;
                    else
                    {
                        // Codes not in the Project table expand to nothing. If no code expands and
                        // no null is listed, no project clause is added at all, so the query is
                        // not narrowed by project.
                        ArrayList ary = GetAllSubProjects(projNo.ToString());
                        for (int t = 0; t < ary.Count; t++)
                        {
                            if (sb2.Length > 0)
                                sb2.Append(',');
                            string arg = "@Proj" + (argIndex++);
                            sb2.Append(arg);
                            parameters.Add(new SqlParameter(arg, ary[t]));
                        }
                    }
                }

                string projinCondition = "";
                if (sb2.Length > 0)
                    projinCondition = "(ProjNo IN (" + sb2.ToString() + "))";

                if (withNullProj)
                {
                    if (projinCondition.Length > 0)
                        sb.Append(" AND ((ProjNo IS NULL) OR " + projinCondition + ")");
                    else
                        sb.Append(" AND ProjNo IS NULL");
                }
                else
                {
                    if (projinCondition.Length > 0)
                        sb.Append(" AND " + projinCondition);
                }
            }

            if (department.Type == DimensionType.Range)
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
            else if (department.Type == DimensionType.Explicit)
            {
                bool withNullDept = false;
                // Numbering restarts at 1, but the @Dept prefix keeps these names apart from the
                // project parameters.
                int argIndex = 1;
                StringBuilder sb1 = new StringBuilder();
                for (int i = 0; i < department.Count; i++)
                {
                    object deptNo = department[i];
                    if (deptNo == null)
                        withNullDept = true;
                    else
                    {
                        ArrayList ary = GetAllSubDepts(deptNo.ToString());
                        for (int t = 0; t < ary.Count; t++)
                        {
                            if (sb1.Length > 0)
                                sb1.Append(',');
                            string arg = "@Dept" + (argIndex++);
                            sb1.Append(arg);
                            parameters.Add(new SqlParameter(arg, ary[t]));
                        }
                    }
                }

                string deptinCondition = "";
                if (sb1.Length > 0)
                    deptinCondition = "(DeptNo IN (" + sb1.ToString() + "))";

                if (withNullDept)
                {
                    if (deptinCondition.Length > 0)
                        sb.Append(" AND ((DeptNo IS NULL) OR " + deptinCondition + ")");
                    else
                        sb.Append(" AND DeptNo IS NULL");
                }
                else
                {
                    if (deptinCondition.Length > 0)
                        sb.Append(" AND " + deptinCondition);
                }
            }

            // When the builder is empty the query is filtered only by dates and bank accounts.
            return string.Format(CultureInfo.InvariantCulture, sql,
                sb.ToString());
        }

        /// <summary>
        /// Returns an empty list when projNo is not found in the Project table; otherwise projNo
        /// followed by its descendants.
        /// </summary>
        private ArrayList GetAllSubProjects(string projNo)
        {
            ArrayList ary = new ArrayList();
            if (this.Project.Rows.Find(projNo) != null)
                RecurseSubProjects(projNo, ary);

            return ary;
        }

        /// <summary>
        /// Returns an empty list when deptNo is not found in the Department table; otherwise deptNo
        /// followed by its descendants.
        /// </summary>
        private ArrayList GetAllSubDepts(string deptNo)
        {
            ArrayList ary = new ArrayList();
            if (this.Department.Rows.Find(deptNo) != null)
                RecurseSubDepts(deptNo, ary);

            return ary;
        }

        /// <summary>
        /// Depth-first: adds the code, then recurses into each child found through ParentProjNo. A
        /// cycle among parents would recurse without end.
        /// </summary>
        private void RecurseSubProjects(string projNo, ArrayList list)
        {
            list.Add(projNo);
            DataRow[] rows = this.Project.Select("ParentProjNo = '" +
                StringHelper.ToSingleQuoteString(projNo) + "'");
            for (int i = 0; i < rows.Length; i++)
                RecurseSubProjects(rows[i]["ProjNo"].ToString(), list);
        }

        /// <summary>
        /// Same depth-first walk as for projects, following ParentDeptNo links.
        /// </summary>
        private void RecurseSubDepts(string deptNo, ArrayList list)
        {
            list.Add(deptNo);
            DataRow[] rows = this.Department.Select("ParentDeptNo = '" +
                StringHelper.ToSingleQuoteString(deptNo) + "'");
            for (int i = 0; i < rows.Length; i++)
                RecurseSubDepts(rows[i]["DeptNo"].ToString(), list);
        }

        private const string LOADPROJECT_SQL = "SELECT * FROM Project";

        protected override System.Data.DataTable LoadProjectTable()
        {
            return LoadTable(LOADPROJECT_SQL);
        }

        private const string LOADDEPARTMENT_SQL = "SELECT * FROM Dept";

        protected override System.Data.DataTable LoadDepartmentTable()
        {
            return LoadTable(LOADDEPARTMENT_SQL);
        }
    }
}
