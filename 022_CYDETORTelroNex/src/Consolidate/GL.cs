/*
 * Answers hierarchy and account-type questions about the general ledger accounts, projects and
 * departments of one account book. Each of the three tables is loaded from the database on first
 * use and then kept in memory for the object's lifetime. Instances come from Create, which picks
 * GLSQL. The base class's load methods do nothing, so the query methods depend on the subclass to
 * fill the tables and set the primary keys that Rows.Find needs.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Consolidate
{
    public class GL
    {
        /// <summary>
        /// Every load filters by this key, so one instance only sees a single account book.
        /// </summary>
        protected long myAccountBookKey;
        protected DataTable myDataTableGLMast = null;
        protected DataTable myDataTableProject = null;
        protected DataTable myDataTableDept = null;
        protected internal DBSetting myDBSetting = null;

        /// <summary>
        /// A value of -1 marks a table not yet loaded. The refresh methods set it to 0 and load
        /// once.
        /// </summary>
        protected int myGLMastChangeCount = -1, myProjectChangeCount = -1, myDeptChangeCount = -1;

        internal GL() { }

        public static GL Create(DBSetting dbSetting, long accountBookKey)
        {
            GL result;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new GLSQL();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            result.myDBSetting = dbSetting;
            result.myAccountBookKey = accountBookKey;
            return result;
        }

        /// <summary>
        /// Returns accNo followed by all its descendants through ParentAccNo links, each parent
        /// before its children. An unknown accNo yields an empty list rather than a list holding
        /// only accNo. For example, if A has children A1 and A2 and A1 has A11, the result is A,
        /// A1, A11, A2 when Select returns A1 first.
        /// </summary>
        public ArrayList GetAllSubAccounts(string accNo)
        {
            RefreshGLMast();
            ArrayList accountList = new ArrayList();
            if (myDataTableGLMast.Rows.Find(accNo) != null)
                RecurseSubAccounts(accNo, accountList);

            return accountList;
        }

        /// <summary>
        /// Returns false both for an unknown account and for any SpecialAccType other than the
        /// literal tested. The two checks below follow the same rule.
        /// </summary>
        public bool IsOpenStockAccount(string accNo)
        {
            RefreshGLMast();
            DataRow row = myDataTableGLMast.Rows.Find(accNo);
            return (row != null && row["SpecialAccType"].ToString() == "SOS");
        }

        public bool IsCloseStockAccount(string accNo)
        {
            RefreshGLMast();
            DataRow row = myDataTableGLMast.Rows.Find(accNo);
            return (row != null && row["SpecialAccType"].ToString() == "SCS");
        }

        public bool IsBalanceStockAccount(string accNo)
        {
            RefreshGLMast();
            DataRow row = myDataTableGLMast.Rows.Find(accNo);
            return (row != null && row["SpecialAccType"].ToString() == "SBS");
        }

        /// <summary>
        /// Same walk as GetAllSubAccounts, but over ParentProjNo; GetAllSubDepts does the same over
        /// ParentDeptNo.
        /// </summary>
        public ArrayList GetAllSubProjects(string projNo)
        {
            RefreshProject();
            ArrayList result = new ArrayList();
            if (myDataTableProject.Rows.Find(projNo) != null)
                RecurseSubProjects(projNo, result);

            return result;
        }

        public ArrayList GetAllSubDepts(string deptNo)
        {
            RefreshDept();
            ArrayList result = new ArrayList();
            if (myDataTableDept.Rows.Find(deptNo) != null)
                RecurseSubDepts(deptNo, result);

            return result;
        }

        private void RecurseSubAccounts(string accNo, ArrayList aList)
        {
            aList.Add(accNo);
            DataRow[] rows = myDataTableGLMast.Select(string.Format("ParentAccNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(accNo)));
            foreach (DataRow row in rows)
            {
                RecurseSubAccounts(row["AccNo"].ToString(), aList);
            }
        }

        private void RecurseSubProjects(string projNo, ArrayList aList)
        {
            aList.Add(projNo);
            DataRow[] rows = myDataTableProject.Select(string.Format("ParentProjNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(projNo)));
            foreach (DataRow row in rows)
            {
                RecurseSubProjects(row["ProjNo"].ToString(), aList);
            }
        }

        private void RecurseSubDepts(string deptNo, ArrayList aList)
        {
            aList.Add(deptNo);
            DataRow[] rows = myDataTableDept.Select(string.Format("ParentDeptNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(deptNo)));
            foreach (DataRow row in rows)
            {
                RecurseSubDepts(row["DeptNo"].ToString(), aList);
            }
        }

        private void RefreshGLMast()
        {
            // The count is set before loading, and this class never resets it, so the table is not
            // reloaded afterwards.
            if (myGLMastChangeCount < 0)
            {
                myGLMastChangeCount = 0;
                LoadGLMast();
            }
        }

        private void RefreshProject()
        {
            if (myProjectChangeCount < 0)
            {
                myProjectChangeCount = 0;
                LoadProject();
            }
        }

        private void RefreshDept()
        {
            if (myDeptChangeCount < 0)
            {
                myDeptChangeCount = 0;
                LoadDept();
            }
        }

        protected virtual void LoadGLMast()
        {
        }

        protected virtual void LoadProject()
        {
        }

        protected virtual void LoadDept()
        {
        }
    }

    public class GLSQL : GL
    {
        protected override void LoadGLMast()
        {
            // Setting AccNo as the primary key is what lets Rows.Find look accounts up. The
            // project and department loads do the same for their number columns.
            myDataTableGLMast = myDBSetting.GetDataTable("SELECT AccNo, ParentAccNo, Description, Desc2, AccType, SpecialAccType, CurrencyCode, CashFlowCategory FROM GLMast WHERE AccountBookKey=?", false, myAccountBookKey);
            myDataTableGLMast.PrimaryKey = new DataColumn[] { myDataTableGLMast.Columns["AccNo"] };
        }

        protected override void LoadProject()
        {
            myDataTableProject = myDBSetting.GetDataTable("SELECT ProjNo, ParentProjNo, Description, Desc2 FROM Project WHERE AccountBookKey=?", false, myAccountBookKey);
            myDataTableProject.PrimaryKey = new DataColumn[] { myDataTableProject.Columns["ProjNo"] };
        }

        protected override void LoadDept()
        {
            myDataTableDept = myDBSetting.GetDataTable("SELECT DeptNo, ParentDeptNo, Description, Desc2 FROM Dept WHERE AccountBookKey=?", false, myAccountBookKey);
            myDataTableDept.PrimaryKey = new DataColumn[] { myDataTableDept.Columns["DeptNo"] };
        }
    }
}
