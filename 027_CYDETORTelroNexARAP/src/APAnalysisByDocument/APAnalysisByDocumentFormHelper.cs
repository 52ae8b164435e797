/*
 * Runs the A/P analysis by document report. It keeps its criteria and report options between
 * sessions, collects the matching creditor account numbers, runs the analysis and shapes the
 * result for the report designer. A helper is built through Create, which only supports SQL Server
 * and returns the SQL subclass. That subclass builds the creditor query from the criteria filters,
 * the group-company flag and the user's purchase-agent restriction. The usual call order is
 * Inquire or InquireReportBuilder first, which fill the result dataset and remember the dates.
 * Then ReportOptions, GetReportDesignerDataSource or DesignReport can use them. Saving the
 * criteria and the report option are separate calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APAnalysisByDocument
{
    public class APAnalysisByDocumentFormHelper
    {
        /// <summary>
        /// Used as the report name both for the document dataset and when opening the report
        /// designer.
        /// </summary>
        public const string ReportType = "A/P Analysis By Document";

        protected DBSetting myDBSetting;
        protected APAnalysisByDocumentFormCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataTable mydtblAPAnalysisByDocument;
        private DataSet mydsAPAnalysisByDocument;
        /// <summary>
        /// The dates of the last inquiry. ReportOptions reads them, and they keep the default
        /// DateTime value until an inquiry runs.
        /// </summary>
        protected DateTime myFromDate;
        protected DateTime myEndDate;

        #region Properties

        public APAnalysisByDocumentFormCriteria Criteria { get { return myCriteria; } set { myCriteria = value; } }

        public BasicReportOption ReportOption { get { return myReportOption; } }

        public DataTable dtblAPAnalysisByDocument { get { return mydtblAPAnalysisByDocument; } }

        public DataSet dsAPAnalysisByDocument { get { return mydsAPAnalysisByDocument; } }

        #endregion

        /// <summary>
        /// Any exception while loading a saved setting is swallowed, so a missing or unreadable
        /// file falls back to fresh defaults instead of failing.
        /// </summary>
        internal APAnalysisByDocumentFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            try
            {
                myCriteria = (APAnalysisByDocumentFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "APAnalysisByDocumentFormCriteria.setting");
            }
            catch (Exception) { }
            if (myCriteria == null)
            {
                myCriteria = new APAnalysisByDocumentFormCriteria(myDBSetting);
            }
            else
            {
                // The connection setting is not serialized with the criteria, so a loaded copy
                // must be given the current one here.
                myCriteria.DBSetting = myDBSetting;
            }
            try
            {
                // The report option is loaded as a user setting without the database setting,
                // unlike the criteria, which are stored per database.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("APAnalysisByDocumentReportOption.setting");
            }
            catch (Exception) { }
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Only an MSSQL server type is accepted. Any other type throws an ArgumentException with a
        /// localized message.
        /// </summary>
        public static APAnalysisByDocumentFormHelper Create(DBSetting dbSetting)
        {
            APAnalysisByDocumentFormHelper myHelper;

            if (dbSetting.ServerType == DBServerType.MSSQL)
            {
                myHelper = new APAnalysisByDocumentFormHelperSQL(dbSetting);
            }
            else
            {
                throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
            }
            return myHelper;
        }

        /// <summary>
        /// Stores the criteria per database under the same file name the constructor loads.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "APAnalysisByDocumentFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "APAnalysisByDocumentReportOption.setting");
        }

        /// <summary>
        /// Gets the filtered account numbers, runs the analysis for them with the criteria flags
        /// and filters, and keeps both the dataset and its Summary table.
        /// </summary>
        public void Inquire(DateTime FromDate, DateTime ToDate)
        {
            myFromDate = FromDate;
            myEndDate = ToDate;
            
            // Passing false applies the criteria filters, the group-company flag and the
            // purchase-agent restriction to the creditor list.
            DataTable dtbl = GetCreditorCode(false);
            ArrayList creditorCodeArrList = new ArrayList();
            creditorCodeArrList.Capacity = dtbl.Rows.Count;
            foreach (DataRow dtbl_row in dtbl.Rows)
            {
                creditorCodeArrList.Add(dtbl_row["AccNo"].ToString());
            }
            
            APAnalysisByDocument myAPAnalysisByDocument = APAnalysisByDocument.Create(myDBSetting);
            // The eighth argument is false here, while InquireReportBuilder passes true in the
            // same place.
            myAPAnalysisByDocument.Inquire(creditorCodeArrList, myFromDate, myEndDate, Criteria.IncludeZeroBalance, Criteria.ShowGroupCompany, Criteria.ShowSubCompany, false,
                                         Criteria.CreditorFilter, Criteria.PurchaseAgentFilter, Criteria.AreaFilter, Criteria.CurrencyFilter,
                                         Criteria.CreditorTypeFilter);
            mydsAPAnalysisByDocument = myAPAnalysisByDocument.DsAPAnalysisByDocument;
            // If the analysis gives no dataset, the summary table is reset to null, so no earlier
            // result is left behind.
            if (mydsAPAnalysisByDocument != null)
            {
                mydtblAPAnalysisByDocument = mydsAPAnalysisByDocument.Tables["Summary"];
            }
            else
            {
                mydtblAPAnalysisByDocument = null;
            }
        }

        /// <summary>
        /// Same flow as Inquire, but for building a report layout. It takes every creditor, uses
        /// the current time for both dates and turns off the zero-balance, group-company and
        /// sub-company flags.
        /// </summary>
        public void InquireReportBuilder()
        {
            DataTable dtbl = GetCreditorCode(true);
            // DateTime.Now keeps the time of day, unlike the criteria dates, which are stored as
            // whole days.
            myFromDate = DateTime.Now;
            myEndDate = DateTime.Now;

            ArrayList creditorCodeArrList = new ArrayList();
            creditorCodeArrList.Capacity = dtbl.Rows.Count;
            foreach (DataRow dtbl_row in dtbl.Rows)
            {
                creditorCodeArrList.Add(dtbl_row["AccNo"].ToString());
            }

            APAnalysisByDocument myAPAnalysisByDocument = APAnalysisByDocument.Create(myDBSetting);
            myAPAnalysisByDocument.Inquire(creditorCodeArrList, myFromDate, myEndDate, false, false, false, true,
                                         myCriteria.CreditorFilter, myCriteria.PurchaseAgentFilter, myCriteria.AreaFilter, myCriteria.CurrencyFilter,
                                         myCriteria.CreditorTypeFilter);
            mydsAPAnalysisByDocument = myAPAnalysisByDocument.DsAPAnalysisByDocument;
            if (mydsAPAnalysisByDocument != null)
            {
                mydtblAPAnalysisByDocument = mydsAPAnalysisByDocument.Tables["Summary"];
            }
            else
            {
                mydtblAPAnalysisByDocument = null;
            }
        }

        /// <summary>
        /// Builds a one-row table of header values for the report: the dates of the last inquiry,
        /// the joined criteria text, yes/no flags, sort and group.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable myDtbl = new DataTable("Report Option");
            myDtbl.Columns.Add("FromDate", typeof(DateTime));
            myDtbl.Columns.Add("ToDate", typeof(DateTime));
            myDtbl.Columns.Add("Criteria", typeof(string));
            myDtbl.Columns.Add("IncludeZeroBalance", typeof(string));
            myDtbl.Columns.Add("ShowGroupCompany", typeof(string));
            myDtbl.Columns.Add("ShowSubCompany", typeof(string));
            myDtbl.Columns.Add("ShowInLocalCurrency", typeof(string));
            myDtbl.Columns.Add("SortBy", typeof(string));
            myDtbl.Columns.Add("GroupBy", typeof(string));
            myDtbl.Columns.Add("ShowCriteria", typeof(string));
            // The constructor always sets the criteria, but the Criteria setter accepts null, and
            // then a default row is written instead.
            if (Criteria != null)
            {
                DataRow row = myDtbl.NewRow();

                string strCriteria = "";
                // Each readable line ends with a newline, so the joined text keeps a trailing
                // newline.
                foreach (string str in Criteria.ReadableTextArray)
                {
                    strCriteria = strCriteria + str + "\n";
                }

                row["Criteria"] = strCriteria;
                row["IncludeZeroBalance"] = myCriteria.IncludeZeroBalance ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                row["ShowGroupCompany"] = myCriteria.ShowGroupCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                row["ShowSubCompany"] = myCriteria.ShowSubCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                // Unlike the criteria's own other-options text, this column is filled whether or
                // not multi-currency is enabled.
                row["ShowInLocalCurrency"] = myCriteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                // A sort value outside these five leaves SortBy as DBNull.
                if (Criteria.SortBy == CreditorSortByOption2.CreditorCode)
                {
                    row["SortBy"] = Localizer.GetString(CreditorSortByOption2.CreditorCode);
                }
                else if (Criteria.SortBy == CreditorSortByOption2.Name)
                {
                    row["SortBy"] = Localizer.GetString(CreditorSortByOption2.Name);
                }
                else if (Criteria.SortBy == CreditorSortByOption2.PurchaseAgent)
                {
                    row["SortBy"] = Localizer.GetString(CreditorSortByOption2.PurchaseAgent);
                }
                else if (Criteria.SortBy == CreditorSortByOption2.AreaCode)
                {
                    row["SortBy"] = Localizer.GetString(CreditorSortByOption2.AreaCode);
                }
                else if (Criteria.SortBy == CreditorSortByOption2.CreditorType)
                {
                    row["SortBy"] = Localizer.GetString(CreditorSortByOption2.CreditorType);
                }

                // Any value other than NoGroup, PurchaseAgent or AreaCode ends up labelled as
                // CreditorType.
                if (myCriteria.GroupBy == CreditorGroupByOption2.NoGroup)
                {
                    row["GroupBy"] = Localizer.GetString(CreditorGroupByOption2.NoGroup);
                }
                else if (myCriteria.GroupBy == CreditorGroupByOption2.PurchaseAgent)
                {
                    row["GroupBy"] = Localizer.GetString(CreditorGroupByOption2.PurchaseAgent);
                }
                else if (myCriteria.GroupBy == CreditorGroupByOption2.AreaCode)
                {
                    row["GroupBy"] = Localizer.GetString(CreditorGroupByOption2.AreaCode);
                }
                else
                {
                    row["GroupBy"] = Localizer.GetString(CreditorGroupByOption2.CreditorType);
                }
                row["FromDate"] = myFromDate;
                row["ToDate"] = myEndDate;
                row["ShowCriteria"] = myCriteria.IsShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);

                myDtbl.Rows.Add(row);
            }
            else
            {
                // The default row leaves every yes/no column as DBNull and sets only the criteria
                // text, sort, group and dates.
                DataRow DefaultRow = myDtbl.NewRow();
                DefaultRow["Criteria"] = "Default criteria";
                DefaultRow["SortBy"] = Localizer.GetString(CreditorSortByOption2.CreditorCode);
                DefaultRow["GroupBy"] = Localizer.GetString(CreditorGroupByOption2.NoGroup);

                DefaultRow["FromDate"] = myFromDate;
                DefaultRow["ToDate"] = myEndDate;
                myDtbl.Rows.Add(DefaultRow);
            }
            return myDtbl;
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Needs a prior inquiry that produced a dataset with Summary and New tables; otherwise
        /// these lookups fail.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet myDocSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");
            // The tables are copied, so renaming them and adding columns leaves the helper's own
            // dataset unchanged.
            myDocSet.Tables.Add(dsAPAnalysisByDocument.Tables["Summary"].Copy());
            myDocSet.Tables.Add(dsAPAnalysisByDocument.Tables["New"].Copy());

            myDocSet.Tables["Summary"].TableName = "Master";
            myDocSet.Tables["New"].TableName = "Detail";

            // Links each Master row to Detail rows whose GroupCreditorCode equals its
            // CreditorCode. The false argument creates no constraints, so Detail rows without a
            // matching Master row are allowed.
            DataRelation CreditorHistoryRelation = new DataRelation("SummaryControlRelation", myDocSet.Tables["Master"].Columns["CreditorCode"],
                                                                     myDocSet.Tables["Detail"].Columns["GroupCreditorCode"], false);

            myDocSet.Relations.Add(CreditorHistoryRelation);

            myDocSet.Tables.Add(ReportOptions());

            // The four extra string columns go on the first table in the set, whose rows must
            // carry CreditorCode, CompanyName, PurchaseAgent, AreaCode and CreditorType.
            myDocSet.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            myDocSet.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            myDocSet.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            myDocSet.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));

            foreach (DataRow MasterRow in myDocSet.Tables[0].Rows)
            {
                if (Criteria != null)
                {
                    // SortID is a string copy of the chosen column. For example, sorting by Name
                    // copies CompanyName, and a null value becomes an empty string.
                    if (Criteria.SortBy == CreditorSortByOption2.CreditorCode)
                    {
                        MasterRow["SortID"] = MasterRow["CreditorCode"].ToString();
                    }
                    else if (Criteria.SortBy == CreditorSortByOption2.Name)
                    {
                        MasterRow["SortID"] = MasterRow["CompanyName"].ToString();
                    }
                    else if (Criteria.SortBy == CreditorSortByOption2.PurchaseAgent)
                    {
                        MasterRow["SortID"] = MasterRow["PurchaseAgent"].ToString();
                    }
                    else if (Criteria.SortBy == CreditorSortByOption2.AreaCode)
                    {
                        MasterRow["SortID"] = MasterRow["AreaCode"].ToString();
                    }
                    else if (Criteria.SortBy == CreditorSortByOption2.CreditorType)
                    {
                        MasterRow["SortID"] = MasterRow["CreditorType"].ToString();
                    }

                    // With NoGroup the three group columns stay DBNull for every row.
                    if (Criteria.GroupBy != CreditorGroupByOption2.NoGroup)
                    {
                        if (Criteria.GroupBy == CreditorGroupByOption2.PurchaseAgent)
                        {
                            MasterRow["GroupID"] = MasterRow["PurchaseAgent"];
                            MasterRow["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.PurchaseAgent) + ":";
                            MasterRow["GroupIDDescription"] = MasterRow["PurchaseAgent"].ToString();
                            MasterRow.EndEdit();
                        }
                        else if (Criteria.GroupBy == CreditorGroupByOption2.AreaCode)
                        {
                            MasterRow["GroupID"] = MasterRow["AreaCode"];
                            MasterRow["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.AreaCode) + ":";
                            MasterRow["GroupIDDescription"] = MasterRow["AreaCode"].ToString();
                            MasterRow.EndEdit();
                        }
                        else if (Criteria.GroupBy == CreditorGroupByOption2.CreditorType)
                        {
                            MasterRow["GroupID"] = MasterRow["CreditorType"];
                            MasterRow["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.CreditorType) + ":";
                            MasterRow["GroupIDDescription"] = MasterRow["CreditorType"].ToString();
                            MasterRow.EndEdit();
                        }
                    }
                }
            }
            // Default tables are added last, after the report's own tables and relation.
            myDocSet.AddDefaultTables();
            return myDocSet;
        }

        public void DesignReport()
        {
            // Builds a fresh data source each time, so an inquiry must have run before the
            // designer opens.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// The base version returns null. The SQL subclass supplies the real query, and Create only
        /// hands out that subclass.
        /// </summary>
        public virtual DataTable GetCreditorCode(bool IsGetAll)
        {
            return null;
        }
    }

    public class APAnalysisByDocumentFormHelperSQL : APAnalysisByDocumentFormHelper
    {
        internal APAnalysisByDocumentFormHelperSQL(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Combines the five criteria filters, the group-company flag and, when asked, the user's
        /// purchase-agent restriction into one WHERE clause, or an empty string.
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd, bool IsBuildPurchaseAgentSql)
        {
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(myCriteria.CreditorFilter);
            sc.AddFilter(myCriteria.AreaFilter);
            sc.AddFilter(myCriteria.CurrencyFilter);
            sc.AddFilter(myCriteria.CreditorTypeFilter);
            sc.AddFilter(myCriteria.PurchaseAgentFilter);
            // The command that will run the query is passed in, so the returned condition must be
            // used with that same command.
            string str = sc.BuildSQL(cmd);

            string SQL2 = "";
            if (IsBuildPurchaseAgentSql)
            {
                // When the user has an agent restriction, creditors with no purchase agent are
                // kept as well through the OR PurchaseAgent IS NULL part.
                SQL2 = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd);
                if (SQL2 != "")
                    SQL2 = "( " + SQL2 + "OR PurchaseAgent IS NULL )";
            }
            else
                SQL2 = "1=1";

            // For example, with one filter set, ShowGroupCompany false and no agent restriction,
            // the result is "WHERE <filter> AND IsGroupCompany = 'F'".
            if (str.Length > 0)
            {
                if (!myCriteria.ShowGroupCompany)
                {
                    str = str + " AND IsGroupCompany = 'F'";
                }
                if (SQL2.Length > 0)
                {
                    str = str + " AND " + SQL2;
                }

                return "WHERE " + str;
            }
            else
            {
                // With no filters and ShowGroupCompany false, the clause is " WHERE IsGroupCompany
                // = 'F'", plus the agent condition if there is one.
                if (!myCriteria.ShowGroupCompany)
                {
                    string strWhere = " WHERE IsGroupCompany = 'F'";
                    if (SQL2.Length > 0)
                    {
                        strWhere = strWhere + " AND " + SQL2;
                    }
                    return strWhere;
                }
                else if (SQL2.Length > 0)
                {
                    return " WHERE " + SQL2;
                }
                // Reached only when there are no filters, group companies are shown and the agent
                // condition is empty.
                return "";
            }
        }

        public override DataTable GetCreditorCode(bool IsGetAll)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = myConnection;
            // The alias A matches the table alias that all five criteria filters use.
            string strSQL = "SELECT AccNo FROM Creditor A ";
            // With IsGetAll true, no WHERE clause is added, so every creditor is returned
            // regardless of filters, group company or agent.
            if (!IsGetAll)
            {
                strSQL += GetWhereSQL(myCommand, true);
            }
            myCommand.CommandText = strSQL;
            SqlDataAdapter da = new SqlDataAdapter(myCommand);
            DataTable myDtbl = new DataTable();
            // Opened outside the try, so a failure to open goes straight to the caller.
            myConnection.Open();
            try
            {
                da.Fill(myDtbl);
            }
            catch (SqlException e)
            {
                // SQL errors while filling are passed to DataError.HandleSqlException, and the
                // table is returned with whatever rows were filled.
                DataError.HandleSqlException(e);
            }
            finally
            {
                // The connection is closed and disposed whether or not the fill succeeded.
                myConnection.Close();
                myConnection.Dispose();
            }
            return myDtbl;
        }
    }
}
