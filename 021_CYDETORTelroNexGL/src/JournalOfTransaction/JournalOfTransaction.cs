/*
 * Produces a general ledger journal-of-transaction report from the GLDTL detail table joined to
 * GLMast account names. JournalOfTransactionCriteria holds the date range, filters, display flags
 * and sort order, and is saved per database through PersistenceUtil. JournalOfTransaction loads
 * that criteria and the report options, and builds the SELECT and GROUP BY text from the same
 * flags. Its SQL Server subclass adds the WHERE clause, fills the shared result table and nets
 * each debit/credit pair. Callers must get an instance from Create, set the criteria, call
 * Inquire, and only then call GetReportDataSource or DesignReport, because both read the filled
 * result table.
 */
using System;
using System.Text;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.Misc;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.GL.JournalOfTransaction
{
    /// <summary>
    /// Marked serializable so PersistenceUtil can save and reload the criteria; fields that should
    /// not travel with the saved setting are marked NonSerialized.
    /// </summary>
    [Serializable()]
    public class JournalOfTransactionCriteria : ReportCriteria
    {
        private DateTime myFromDate;
        private DateTime myToDate;
        private Filter myJournalTypeFilter;
        private Filter myProjectFilter;
        private Filter myDeptFilter;
        private TextSearch myRefNo1Search;
        private TransactionOptions mySortBy;
        private bool myShowProject;
        private bool myShowDepartment;
        private bool myStartNewPageForNewJournalType;
        private bool myShowTransactionDescription;
        private bool myShowDEAccountDescription;
        /// <summary>
        /// Excluded from serialization, so a reloaded criteria has no DB setting until
        /// JournalOfTransaction's constructor assigns it. GetFilterOptionsText needs it to read the
        /// date format.
        /// </summary>
        [NonSerialized]
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Sets the defaults used when no saved criteria exists. ShowTransactionDescription is not
        /// assigned here, so it starts as false.
        /// </summary>
        public JournalOfTransactionCriteria(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            DateTime currentDate = DateTime.Today;

            // Starts the range at the first of the current month. For example, if today is the
            // 17th, the range runs from the 1st to the 17th.
            myFromDate = new DateTime(currentDate.Year, currentDate.Month, 1);
            myToDate = currentDate;
            // All filters use the table alias "A", which must match the GLDTL alias in the SQL
            // built by JournalOfTransaction.
            myJournalTypeFilter = new Filter("A", "JournalType", Localizer.GetString(CommonStringId.JournalType), FilterControlType.JournalType);
            myProjectFilter = new Filter("A", "ProjNo", Localizer.GetString(CommonStringId.Project), FilterControlType.Project);
            myDeptFilter = new Filter("A", "DeptNo", Localizer.GetString(CommonStringId.Department), FilterControlType.Department);
            myRefNo1Search = new TextSearch("A", "RefNo1", Localizer.GetString(CommonStringId.RefNo1));
            mySortBy = TransactionOptions.TransactionDate;
            myShowProject = false;
            myShowDepartment = false;
            myShowCriteria = true;
            StartNewPageForNewJournalType = true;
            myShowDEAccountDescription = false;
            myVersion = 2;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 2;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public DateTime FromDate
        {
            get { return myFromDate; }
            // Truncates any time part to midnight, so the WHERE clause in GetWhereSQL always
            // compares against the start of the chosen day.
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }

        /// <summary>
        /// Read-only reference; the UI changes the returned Filter in place rather than replacing
        /// it.
        /// </summary>
        public Filter JournalTypeFilter
        {
            get
            {
                return myJournalTypeFilter;
            }
        }

        public Filter ProjectFilter
        {
            get
            {
                return myProjectFilter;
            }
        }

        public Filter DeptFilter
        {
            get
            {
                return myDeptFilter;
            }
        }

        public TextSearch RefNo1Search
        {
            get
            {
                return myRefNo1Search;
            }
        }

        public bool ShowProject
        {
            get { return myShowProject; }
            set { myShowProject = value; }
        }

        public bool ShowDepartment
        {
            get { return myShowDepartment; }
            set { myShowDepartment = value; }
        }

        public bool ShowTransactionDescription
        {
            get { return myShowTransactionDescription; }
            set { myShowTransactionDescription = value; }
        }

        public bool ShowDEAccountDescription
        {
            get { return myShowDEAccountDescription; }
            set { myShowDEAccountDescription = value; }
        }

        public bool StartNewPageForNewJournalType
        {
            get { return myStartNewPageForNewJournalType; }
            set { myStartNewPageForNewJournalType = value; }
        }

        public TransactionOptions SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        /// <summary>
        /// Builds the human-readable criteria lines. The project and department filters are listed
        /// only when their show flag is on, which matches GetWhereSQL applying them only in that
        /// case.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
            ArrayList list = base.GetFilterOptionsText();

            // Formats both dates with the database's short date format, so myDBSetting must be set
            // before this runs.
            list.Add(Localizer.GetString(CommonStringId.FromDateTo, myFromDate.ToString(generalSetting.ShortDateFormat), myToDate.ToString(generalSetting.ShortDateFormat)));
            string text = myJournalTypeFilter.BuildReadableText(false);
            // An empty string means the filter has nothing to describe, so no line is added.
            if (text.Length > 0)
                list.Add(text);
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(CommonStringId.ShowProject), myShowProject));
            if (myShowProject)
            {
                text = myProjectFilter.BuildReadableText(false);
                if (text.Length > 0)
                    list.Add(text);
            }           
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(CommonStringId.ShowDepartment), myShowDepartment));
            if (myShowDepartment)
            {
                text = myDeptFilter.BuildReadableText(false);
                if (text.Length > 0)
                    list.Add(text);
            }
            text = myRefNo1Search.BuildReadableText(false);
            if (text.Length > 0)
                list.Add(text);
            return list;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();

            // Adds the localized name of the chosen sort option to the report option lines.
            list.Add(GetSortByText(Localizer.GetString(mySortBy)));
            return list;
        }
    }

    /// <summary>
    /// Base report logic that builds the SQL text and the report data set. Its Inquire does
    /// nothing; the subclass chosen by Create fills myResultTable.
    /// </summary>
    public class JournalOfTransaction
    {
        #region Report Type
        /// <summary>
        /// Passed to ReportTool.DesignReport to select the report layout; ReportTypeHandler serves
        /// the data for the same report.
        /// </summary>
        public const string ReportType = "Journal Of Transaction";
        #endregion

        #region Private / Protected Fields
        protected BasicReportOption myReportOption;
        protected DBSetting myDBSetting;
        protected DataTable myResultTable;
        protected JournalOfTransactionCriteria myCriteria;
        #endregion Private / Protected Fields

        #region Properties

        public JournalOfTransactionCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public DataTable ResultTable
        {
            get
            {
                return myResultTable;
            }
        }

        public BasicReportOption ReportOption
        {
            get
            {
                return myReportOption;
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Internal, so instances come from Create. A saved criteria is reused but needs its DB
        /// setting reattached, because that field is not serialized. Report options are stored as a
        /// user setting, with no database involved.
        /// </summary>
        internal JournalOfTransaction(DBSetting dbsetting)
        {
            myDBSetting = dbsetting;
            myResultTable = new DataTable("JournalOfTransaction");
            myCriteria = (JournalOfTransactionCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "JournalOfTransaction.setting");
            if (myCriteria == null)
            {
                myCriteria = new JournalOfTransactionCriteria(myDBSetting);
            }
            else
            {
                myCriteria.DBSetting = dbsetting;
            }
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("JournalOfTransactionReportOption.setting");
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Saves the criteria per database under the same file name the constructor loads from.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "JournalOfTransaction.setting");
        }

        public void SaveReportOption()
        {
            // Saves the report options per user, separately from the criteria.
            PersistenceUtil.SaveUserSetting(myReportOption, "JournalOfTransactionReportOption.setting");
        }

        #endregion Constructor

        #region Create
        /// <summary>
        /// Only the SQL server type yields an instance. Any other type calls
        /// ThrowServerTypeNotSupportedException, and trans is never assigned.
        /// </summary>
        public static JournalOfTransaction Create(DBSetting dbSetting)
        {
            JournalOfTransaction trans = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                trans = new JournalOfTransactionSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return trans;
        }
        #endregion Create

        #region SQL
        /// <summary>
        /// Sums the amount columns over every other selected column, which is why each optional
        /// column appended here is appended again in GetGroupBySQL. HomeAmount is the absolute net
        /// home amount: HomeDR 150 and HomeCR 50 give 100, and HomeDR 20 and HomeCR 70 give 50.
        /// </summary>
        protected string InternalGetSelectSQL(bool useInDesigner)
        {
            string limitSQL = "";
            if (useInDesigner)
            {
                // Caps the designer preview at 1000 grouped rows. Normal inquiries have no limit.
                limitSQL = "TOP 1000";
            }
            string sql = string.Format("SELECT {0} A.AccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, " +
                "A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, " +
                "Sum(A.OrgDR) AS OrgDR, " +
                "Sum(A.OrgCR) AS OrgCR, " +
                "Sum(A.DR) AS DR, " +
                "Sum(A.CR) AS CR, " +
                "Sum(A.HomeDR) AS HomeDR, " +
                "Sum(A.HomeCR) AS HomeCR, " +
                "A.TransDate, A.RefNo1, A.RefNo2, " +
                "A.UserID, A.SourceType, A.SourceKey, ABS(SUM(A.HomeDR-A.HomeCR)) AS HomeAmount"
                , limitSQL);
            if (myCriteria.ShowTransactionDescription)
            {
                sql += ", A.Description"; 
            }
            if (myCriteria.ShowDEAccountDescription)
            {
                // The C alias columns are valid only because the matching join to GLMast C is
                // added below under the same flag.
                sql += ", A.DEAccNo, C.Description AS DEAccDescription, C.Desc2 AS DEAccDesc2"; 
            }
            if (myCriteria.ShowProject)
            {
                sql += ", A.ProjNo"; 
            }
            if (myCriteria.ShowDepartment)
            {
                sql += ", A.DeptNo"; 
            }
            // The left join keeps detail rows whose AccNo has no GLMast entry; their account
            // description columns come back null.
            sql += " FROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo)"; 
            if (myCriteria.ShowDEAccountDescription)
            {
                sql += " LEFT OUTER JOIN GLMast C ON (A.DEAccNo=C.AccNo)"; 
            }
            return sql;
        }

        protected string GetDesignerSelectSQL()
        {
            return InternalGetSelectSQL(true);
        }

        protected string GetSelectSQL()
        {
            return InternalGetSelectSQL(false);
        }

        /// <summary>
        /// Must list every non-aggregated column from InternalGetSelectSQL, with the same flags. A
        /// flag added to one method and not the other makes SQL Server reject the query.
        /// </summary>
        protected string GetGroupBySQL()
        {
            string sql = "GROUP BY A.AccNo, B.Description, B.Desc2, " +
                                    "A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, " +
                                    "A.TransDate, A.RefNo1, A.RefNo2, " +
                                    "A.UserID, A.SourceType, A.SourceKey"; 
            if (myCriteria.ShowTransactionDescription)
            {
                sql += ", A.Description"; 
            }
            if (myCriteria.ShowDEAccountDescription)
            {
                sql += ", A.DEAccNo, C.Description, C.Desc2"; 
            }
            if (myCriteria.ShowProject)
            {
                sql += ", A.ProjNo"; 
            }
            if (myCriteria.ShowDepartment)
            {
                sql += ", A.DeptNo"; 
            }
            return sql;
        }

        #endregion SQL




        /// <summary>
        /// Does nothing in the base class; JournalOfTransactionSQL overrides it to run the query.
        /// </summary>
        public virtual void Inquire(bool forReportDesigner)
        {
        }


        /// <summary>
        /// Returns the same data set as a normal report, built from whatever the last Inquire left
        /// in the result table.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource(); 
        }

        /// <summary>
        /// Builds the report data set from a copy of the result table, so sorting the copy's view
        /// leaves myResultTable's own view unchanged.
        /// </summary>
        public object GetReportDataSource()
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(
                myDBSetting,
                "Journal of Transaction",
                "Journal of Transaction Master",
                "Journal of Transaction Detail");
            ds.Tables.Add(myResultTable.Copy());
            // Maps SortBy to a column name. Any other SortBy value leaves the view unsorted.
            if (myCriteria.SortBy == TransactionOptions.TransactionDate)
            {
                ds.Tables[0].DefaultView.Sort = "TransDate"; 
            }
            else if (myCriteria.SortBy == TransactionOptions.RefNo1)
            {
                ds.Tables[0].DefaultView.Sort = "RefNo1"; 
            }
            else if (myCriteria.SortBy == TransactionOptions.RefNo2)
            {
                ds.Tables[0].DefaultView.Sort = "RefNo2"; 
            }
            else if (myCriteria.SortBy == TransactionOptions.AccountNo)
            {
                ds.Tables[0].DefaultView.Sort = "AccNo"; 
            }
            // Adds the one-row option table after the result table.
            ds.Tables.Add(CreateReportOptionTable());
            ds.AddDefaultTables();
            return ds;
        }

        /// <summary>
        /// Builds a single row that exposes criteria text and the Yes/No display switches to the
        /// report layout as string columns.
        /// </summary>
        private DataTable CreateReportOptionTable()
        {
            DataTable table = new DataTable("Report Option");
            table.Columns.Add("Criteria", Type.GetType("System.String"));
            table.Columns.Add("ShowCriteria", Type.GetType("System.String"));
            table.Columns.Add("PageBreakForNewJournalType", Type.GetType("System.String"));
            table.Columns.Add("SortBy", Type.GetType("System.String"));
			table.Columns.Add("ShowTransactionDescription", Type.GetType("System.String"));

            DataRow row = table.NewRow();
            row["Criteria"] = myCriteria.ReadableText;
            row["ShowCriteria"] = myCriteria.IsShowCriteria ? "Yes" : "No";
            row["PageBreakForNewJournalType"] = myCriteria.StartNewPageForNewJournalType ? "Yes" : "No";
            row["SortBy"] = myCriteria.SortBy;
            row["ShowTransactionDescription"] = myCriteria.ShowTransactionDescription ? "Yes" : "No";
            table.Rows.Add(row);
            return table;
        }

        /// <summary>
        /// Opens the designer using the current result table; it does not run a new query.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDesignerDataSource(), myDBSetting);
        }

    }

    /// <summary>
    /// SQL Server implementation that adds a parameterized WHERE clause and runs the query.
    /// </summary>
    public class JournalOfTransactionSQL : JournalOfTransaction
    {
        internal JournalOfTransactionSQL(DBSetting dbsetting) : base(dbsetting)
        {
        }

        #region SQL
        /// <summary>
        /// Adds parameters to cmd as it builds the text, so it must receive the same command that
        /// later executes the SQL, and it must be called only once per command.
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd)
        {
            string sql = "WHERE A.TransDate>=@FromDate AND A.TransDate<=@ToDate";
            cmd.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
            cmd.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);

            SearchCriteria filters = new SearchCriteria();
            filters.AddFilter(myCriteria.JournalTypeFilter);
            // Project and department filters apply only when those columns are shown, matching the
            // criteria text.
            if (myCriteria.ShowProject)
            {
                filters.AddFilter(myCriteria.ProjectFilter);
            }
            if (myCriteria.ShowDepartment)
            {
                filters.AddFilter(myCriteria.DeptFilter);
            }
            // RefNo1Search is added with Add, not AddFilter, because it is a TextSearch rather
            // than a Filter.
            filters.Add(myCriteria.RefNo1Search);
            // Gets the account-number condition for alias "A" from SQLHelper; an empty result adds
            // no condition.
            string accNoSQL = SQLHelper.BuildFilterByAccNoSQL(cmd, myDBSetting, "A", true);
            if (accNoSQL.Length > 0)
                sql += " AND " + accNoSQL;
            string filterSQL= filters.BuildSQL(cmd);
            if (filterSQL.Length > 0)
                return sql + " AND " + filterSQL;
            else
            return sql;
        }

        /// <summary>
        /// Fills the result table, then replaces each summed debit/credit pair with its net amount
        /// on one side. The other side is left null.
        /// </summary>
        public override void Inquire(bool forReportDesigner)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            // Uses the search timeout from the general settings, since grouped ledger queries can
            // run long.
            cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
            cmd.Connection = conn;
            string sql;
            if (forReportDesigner)
            {
                // The designer variant differs only in the TOP 1000 limit; WHERE and GROUP BY are
                // the same.
                sql = this.GetDesignerSelectSQL() + "\n" + this.GetWhereSQL(cmd) + "\n" + this.GetGroupBySQL();
            }
            else
            {
                sql = this.GetSelectSQL() + "\n" + this.GetWhereSQL(cmd) + "\n" + this.GetGroupBySQL();
            }
            cmd.CommandText = sql;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            conn.Open();
            try
            {
                // Clears earlier rows so a repeated inquiry does not append to them.
                myResultTable.Clear();
                da.Fill(myResultTable);
                decimal balance;
                foreach (DataRow row in myResultTable.Rows)
                {
                    //Difference
                    balance = CYDETOR.Data.Convert.ToDecimal(row["OrgDR"]) - CYDETOR.Data.Convert.ToDecimal(row["OrgCR"]);
                    // For example, OrgDR 300 and OrgCR 120 become OrgDR 180 and OrgCR null, while
                    // OrgDR 50 and OrgCR 80 become OrgDR null and OrgCR 30. Equal sums set both to
                    // null.
                    if (balance > decimal.Zero)
                    {
                        row["OrgDR"] = balance;
                        row["OrgCR"] = DBNull.Value;
                    }
                    else if (balance < decimal.Zero)
                    {
                        row["OrgDR"] = DBNull.Value;
                        row["OrgCR"] = -balance;
                    }
                    else
                    {
                        row["OrgDR"] = DBNull.Value;
                        row["OrgCR"] = DBNull.Value;
                    }

                    // Same netting for the transaction-currency DR/CR pair.
                    balance = CYDETOR.Data.Convert.ToDecimal(row["DR"]) - CYDETOR.Data.Convert.ToDecimal(row["CR"]);
                    if (balance > decimal.Zero)
                    {
                        row["DR"] = balance;
                        row["CR"] = DBNull.Value;
                    }
                    else if (balance < decimal.Zero)
                    {
                        row["DR"] = DBNull.Value;
                        row["CR"] = -balance;
                    }
                    else
                    {
                        row["DR"] = DBNull.Value;
                        row["CR"] = DBNull.Value;
                    }

                    // Same netting for the home-currency pair. HomeAmount from the query already
                    // holds this net value as a positive number.
                    balance = CYDETOR.Data.Convert.ToDecimal(row["HomeDR"]) - CYDETOR.Data.Convert.ToDecimal(row["HomeCR"]);
                    if (balance > decimal.Zero)
                    {
                        row["HomeDR"] = balance;
                        row["HomeCR"] = DBNull.Value;
                    }
                    else if (balance < decimal.Zero)
                    {
                        row["HomeDR"] = DBNull.Value;
                        row["HomeCR"] = -balance;
                    }
                    else
                    {
                        row["HomeDR"] = DBNull.Value;
                        row["HomeCR"] = DBNull.Value;
                    }

                    row.EndEdit();
                }
                // Marks the edited rows as unchanged, so the table holds only the netted values
                // with no pending edits.
                myResultTable.AcceptChanges();
                // Only the date sort is applied here. Other sort orders are applied to the copy in
                // GetReportDataSource.
                if (myCriteria.SortBy == TransactionOptions.TransactionDate)
                {
                    myResultTable.DefaultView.Sort = "TransDate";
                }
            }
            catch (SqlException sqlEx)
            {
                // Only SqlException is handled here; other exceptions propagate after the finally
                // block closes the connection.
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion SQL
    }

    /// <summary>
    /// Connects the "Journal Of Transaction" report layout to its data and number formats.
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // The designer uses fresh default criteria, not the saved ones, and a TOP 1000
            // inquiry, so the preview shows at most 1000 grouped rows from the current month.
            JournalOfTransaction sql = JournalOfTransaction.Create(dbSetting);
            sql.Criteria = new JournalOfTransactionCriteria(dbSetting);
            sql.Inquire(true);
            return sql.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // Applies date formatting to TransDate and amount formatting to the listed columns,
            // using the database settings of the report being printed.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("TransDate", FormatStringType.Date); 
            formatter.AddColumnFormat(new string[] { "HomeDR", "HomeCR", "DR", "CR", "OrgDR", "OrgCR", "Balance" }, FormatStringType.Amount); 
            formatter.InitReport(report);
        }
    }
}
