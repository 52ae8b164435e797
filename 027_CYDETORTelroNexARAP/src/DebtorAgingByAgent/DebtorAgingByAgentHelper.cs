/*
 * Builds the debtor aging-by-agent report. The constructor loads saved criteria and print options,
 * and an inquiry collects debtor account numbers and hands them, with the filters, to a
 * DebtorAgingByAgent object whose Master/Detail result set is kept here. For print, preview or
 * design, those tables are copied into a DocumentReportDataSet. There, detail and post-dated
 * cheque rows are related to master rows by account and agent, grouping and sort columns are
 * added, and a one-row option table carries 24 pairs of aging captions. Create returns the SQL
 * Server subclass, which overrides GetDebtorCode to query the Debtor table. Inquire or
 * InquireReportBuilder must run before any report output, because GetReportDataSource reads the
 * data set they store.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
    public class DebtorAgingByAgentHelper
    {
        /// <summary>
        /// The same string names the report data set and is passed to every ReportTool call, so all
        /// report paths stay keyed to one value.
        /// </summary>
        public const string ReportType = "Debtor Aging By Agent";

        /// <summary>
        /// Protected so the SQL subclass can read the connection string from it when it queries
        /// debtor codes.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Protected because the SQL subclass builds its WHERE clause from these filters.
        /// </summary>
        protected DebtorAgingByAgentCriteria myCriteria;
        /// <summary>
        /// Set only by Inquire, so SortDetail acts on the last Inquire result; InquireReportBuilder
        /// uses a local aging object and leaves this unchanged.
        /// </summary>
        private DebtorAgingByAgent myAging;
        /// <summary>
        /// Inquire sets this to the caller's date and InquireReportBuilder sets it to the current
        /// time. It is written into the option row and given to AgingWord to build the captions.
        /// </summary>
        private DateTime myReportDate;
        private BasicReportOption myReportOption;
        /// <summary>
        /// Null until an inquiry runs. Each inquiry replaces it with the Master table of the new
        /// result.
        /// </summary>
        private DataTable myDebtorAgingByAgentTable;
        /// <summary>
        /// Holds the whole inquiry result. GetReportDataSource expects it to contain Master, Detail
        /// and PostDatedChequePayment tables.
        /// </summary>
        private DataSet myDebtorAgingByAgentDataSet;

        /// <summary>
        /// The setter accepts null. The grouping and option builders fall back to defaults for
        /// null, while Inquire, PrintReport, PreviewReport and the SQL filter builder read it
        /// without a null check.
        /// </summary>
        public DebtorAgingByAgentCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value ; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable DebtorAgingByAgentTable
        {
            get { return myDebtorAgingByAgentTable; }
        }

        public DataSet DebtorAgingByAgentDataSet
        {
            get { return myDebtorAgingByAgentDataSet; }
        }

        /// <summary>
        /// Internal, so instances are obtained through Create. Settings that are missing or fail to
        /// load fall back to new default objects, so a helper always starts with non-null criteria
        /// and options.
        /// </summary>
        internal DebtorAgingByAgentHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            try
            {
                // Any exception from loading or casting the saved criteria is swallowed, which
                // leaves the field null so the default below is used.
                myCriteria = (DebtorAgingByAgentCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "DebtorAgingByAgentCriteria.setting");
            }
            catch (Exception)
            {
            }
            if (myCriteria == null)
            {
                myCriteria = new DebtorAgingByAgentCriteria(myDBSetting);
            }
            else
            {
                // A loaded criteria object gets the current DBSetting assigned, so it works
                // against the database this helper was created for.
                myCriteria.DBSetting = myDBSetting;
            }

            try
            {
                // Report options come from a per-user setting that takes no DBSetting, unlike the
                // per-database criteria above.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("DebtorAgingByAgentReportOption.setting");
            }
            catch (Exception)
            {
            }
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Only DBServerType.SQL is handled. Any other server type throws an ArgumentException
        /// whose message includes that type.
        /// </summary>
        public static DebtorAgingByAgentHelper Create(DBSetting dbSetting)
        {
            DebtorAgingByAgentHelper result;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new DebtorAgingByAgentHelperSql(dbSetting);
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            return result;
        }

        /// <summary>
        /// Writes to the same file name the constructor loads, so the next helper restores these
        /// criteria.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "DebtorAgingByAgentCriteria.setting");
        }

        /// <summary>
        /// Saved under the file name the constructor reads back for report options.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "DebtorAgingByAgentReportOption.setting");
        }

        /// <summary>
        /// Fills the debtor list, runs the aging inquiry with the criteria's flags and filters plus
        /// the caller's currency table and method, and stores the result. The multi-currency method
        /// used here is the argument, while GenerateReportOptions describes
        /// myCriteria.ShowMultiCurrencyMethod.
        /// </summary>
        public void Inquire(DateTime reportDate, DataTable dtblLocalCurrency, MultiCurrencyMethod aMultiCurrencyMethod, string[] sortField)
        {
            myReportDate = reportDate;

            ArrayList temp = new ArrayList();
            // Passing false applies the criteria filters. The base GetDebtorCode adds nothing, so
            // only the SQL subclass fills this list.
            GetDebtorCode(false, temp);

            myAging = DebtorAgingByAgent.Create(myDBSetting);
            // The sort fields are assigned before Inquire is called on the aging object.
            myAging.SortField = sortField;
            myAging.Inquire(temp, reportDate, dtblLocalCurrency, Criteria.IncludeZeroBalance, Criteria.ShowGroupCompany, Criteria.ShowSubCompany, false, aMultiCurrencyMethod, Criteria.ShowMultiCurrencyByUserDefine, Criteria.DebtorFilter, Criteria.SalesAgentFilter, Criteria.AreaFilter, Criteria.CurrencyFilter, Criteria.DebtorTypeFilter);
            // Both the Master table and its data set are kept. Later report building copies from
            // the data set, so these tables are not altered by grouping columns.
            myDebtorAgingByAgentTable = myAging.ResultDataSet.Tables["Master"];
            myDebtorAgingByAgentDataSet = myAging.ResultDataSet;
        }

        /// <summary>
        /// Does nothing until Inquire has run. Results from InquireReportBuilder cannot be
        /// re-sorted here because that method does not set myAging.
        /// </summary>
        public void SortDetail(string[] fieldName)
        {
            if (myAging == null)
            {
                return;
            }
            myAging.SortDetail(fieldName);
        }

        /// <summary>
        /// Prepares data for report design: the current time as report date, every debtor (IsGetAll
        /// true skips the WHERE clause), fresh filters in place of the saved ones, no local
        /// currency table, all flags false and MultiCurrencyMethod.None.
        /// </summary>
        public void InquireReportBuilder()
        {
            myReportDate = DateTime.Now;
            ArrayList temp = new ArrayList();
            GetDebtorCode(true, temp);

            // Each filter targets a column of the Debtor table and is labelled with a localized
            // caption.
            Filter debtorCodeFilter = new Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
            Filter salesAgentFilter = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
            Filter areaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.Area), FilterControlType.Area);
            Filter currFilter = new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
            Filter debtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);
            // All five filters are switched to the Report filter type before they are passed to
            // the inquiry.
            debtorCodeFilter.Type = FilterType.Report;
            salesAgentFilter.Type = FilterType.Report;
            areaFilter.Type = FilterType.Report;
            currFilter.Type = FilterType.Report;
            debtorTypeFilter.Type = FilterType.Report;

            DebtorAgingByAgent agg = DebtorAgingByAgent.Create(myDBSetting);
            // Null is passed for the local currency table, along with MultiCurrencyMethod.None.
            agg.Inquire(temp, myReportDate, null, false, false, false, false, MultiCurrencyMethod.None, false, debtorCodeFilter, salesAgentFilter, areaFilter, currFilter, debtorTypeFilter);
            myDebtorAgingByAgentTable = agg.ResultDataSet.Tables["Master"];
            myDebtorAgingByAgentDataSet = agg.ResultDataSet;
        }

        /// <summary>
        /// Public entry point so the report designer gets the same data set that print and preview
        /// build.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return this.GetReportDataSource();
        }

        /// <summary>
        /// Builds a new data set on each call from copies of the stored tables, so the columns
        /// added by GenerateGrouping never reach myDebtorAgingByAgentDataSet. An inquiry must have
        /// run first, because the stored data set is dereferenced directly.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet reportDs = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");
            reportDs.Tables.Add(myDebtorAgingByAgentDataSet.Tables["Master"].Copy());
            // Copy brings both schema and rows, which keeps the column names the relations below
            // depend on.
            reportDs.Tables.Add(myDebtorAgingByAgentDataSet.Tables["Detail"].Copy());
            // add post-dated cheque payment data into report dataset
            reportDs.Tables.Add(myDebtorAgingByAgentDataSet.Tables["PostDatedChequePayment"].Copy());
            // Two-column key: a master row with AccNo A1 and Agent S1 owns the detail rows whose
            // GroupDebtorCode is A1 and SalesAgent is S1. This constructor creates constraints, so
            // each AccNo/Agent pair in Master must be unique and detail pairs must match a master
            // row, or adding the relation fails.
            DataRelation dr = new DataRelation("MasterDetailRelation",
                new DataColumn[] { reportDs.Tables["Master"].Columns["AccNo"], reportDs.Tables["Master"].Columns["Agent"] },
                new DataColumn[] { reportDs.Tables["Detail"].Columns["GroupDebtorCode"], reportDs.Tables["Detail"].Columns["SalesAgent"] });
            reportDs.Relations.Add(dr);

            // relate post-dated cheque payment data to master
            DataRelation dr2 = new DataRelation("MasterPDCPaymentDetail",
                new DataColumn[] { reportDs.Tables["Master"].Columns["AccNo"], reportDs.Tables["Master"].Columns["Agent"] },
                new DataColumn[] { reportDs.Tables["PostDatedChequePayment"].Columns["GroupDebtorCode"], reportDs.Tables["PostDatedChequePayment"].Columns["SalesAgent"] });
            reportDs.Relations.Add(dr2);

            // The option table is named "Report Option" and always holds exactly one row.
            reportDs.Tables.Add(this.GenerateReportOptions());

            // Must run after the tables are copied in, because it adds columns to the copies and
            // fills them row by row.
            GenerateGrouping(reportDs);

            this.AddDataDictionary(reportDs);
            // Default tables are added last, after all report-specific tables and relations.
            reportDs.AddDefaultTables();

            return reportDs;
        }

        /// <summary>
        /// Registers localized captions for four Master columns in the report data set.
        /// </summary>
        private void AddDataDictionary(DocumentReportDataSet myReportDataSet)
        {
            myReportDataSet.AddDataDictionary("CreditLimit", Localizer.GetString(ARAPStringId.CreditLimit));
            myReportDataSet.AddDataDictionary("OverdueLimit", Localizer.GetString(ARAPStringId.OverdueLimit));
            myReportDataSet.AddDataDictionary("IsGroupCompany", Localizer.GetString(ARAPStringId.IsGroupCompany));
            myReportDataSet.AddDataDictionary("AccNo", Localizer.GetString(ARAPStringId.DebtorAccountNo));
        }

        /// <summary>
        /// Adds GroupID, GroupIDName, GroupIDDescription and SortID to Master and DetailSortID to
        /// Detail, then fills them from the criteria. DetailSortID is a DateTime column when
        /// sorting by date, so dates sort chronologically rather than as text.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport)
        {
            dsReport.Tables["Master"].Columns.Add("GroupID", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDName", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDDescription", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("SortID", Type.GetType("System.String"));
            if (myCriteria == null)
            {
                dsReport.Tables["Detail"].Columns.Add("DetailSortID", Type.GetType("System.String"));
            }
            else if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
            {
                dsReport.Tables["Detail"].Columns.Add("DetailSortID", Type.GetType("System.String"));
            }
            else
            {
                dsReport.Tables["Detail"].Columns.Add("DetailSortID", Type.GetType("System.DateTime"));
            }

            // Stays an empty table when criteria is null or GroupBy is None. In those cases no
            // lookup below uses it.
            DataTable dt = new DataTable();

            if (myCriteria != null)
            {
                if (myCriteria.GroupBy == DebtorGroupByOption.SalesAgent)
                {
                    string[] sortFields = new string[] { "SalesAgent" };
                    // Rows.Find below needs the returned table to have a primary key on the code
                    // column, or Find throws.
                    dt = Report.Helper.GetAllGroupIDDescription(myDBSetting, "SalesAgent", "SalesAgent, Description ", sortFields).Tables["SalesAgent"];
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption.Area)
                {
                    string[] sortFields = new string[] { "AreaCode" };
                    dt = Report.Helper.GetAllGroupIDDescription(myDBSetting, "Area", "AreaCode, Description ", sortFields).Tables["Area"];
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption.DebtorType)
                {
                    string[] sortFields = new string[] { "DebtorType" };
                    dt = Report.Helper.GetAllGroupIDDescription(myDBSetting, "DebtorType", "DebtorType, Description ", sortFields).Tables["DebtorType"];
                }
            }

            // Each master row is filled inside BeginEdit and EndEdit.
            foreach (DataRow dr in dsReport.Tables["Master"].Rows)
            {
                dr.BeginEdit();
                if (myCriteria != null)
                {
                    if (myCriteria.GroupBy == DebtorGroupByOption.None)
                    {
                        dr["GroupID"] = string.Empty;
                        dr["GroupIDName"] = string.Empty;
                        dr["GroupIDDescription"] = string.Empty;
                    }
                    else if (myCriteria.GroupBy == DebtorGroupByOption.SalesAgent)
                    {
                        // For a row with Agent S1, GroupID becomes S1 and GroupIDName the
                        // localized option name plus a colon. When no description row matches,
                        // GroupIDDescription stays DBNull.
                        dr["GroupID"] = dr["Agent"];
                        dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.SalesAgent) + ":";
                        DataRow drGroup = dt.Rows.Find(dr["Agent"]);
                        if (drGroup != null)
                        {
                            dr["GroupIDDescription"] = drGroup["Description"];
                        }
                    }
                    else if (myCriteria.GroupBy == DebtorGroupByOption.Area)
                    {
                        dr["GroupID"] = dr["AreaCode"];
                        dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.Area) + ":";
                        DataRow drGroup = dt.Rows.Find(dr["AreaCode"]);
                        if (drGroup != null)
                        {
                            dr["GroupIDDescription"] = drGroup["Description"];
                        }
                    }
                    else if (myCriteria.GroupBy == DebtorGroupByOption.DebtorType)
                    {
                        dr["GroupID"] = dr["DebtorType"];
                        dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.DebtorType) + ":";
                        DataRow drGroup = dt.Rows.Find(dr["DebtorType"]);
                        if (drGroup != null)
                        {
                            dr["GroupIDDescription"] = drGroup["Description"];
                        }
                    }

                    // Any SortBy value other than the first four options falls through to
                    // DebtorType.
                    if (myCriteria.SortBy == DebtorSortByOption.AccountNo)
                    {
                        dr["SortID"] = dr["AccNo"];
                    }
                    else if (myCriteria.SortBy == DebtorSortByOption.CompanyName)
                    {
                        dr["SortID"] = dr["CompanyName"];
                    }
                    else if (myCriteria.SortBy == DebtorSortByOption.SalesAgent)
                    {
                        dr["SortID"] = dr["Agent"];
                    }
                    else if (myCriteria.SortBy == DebtorSortByOption.Area)
                    {
                        dr["SortID"] = dr["AreaCode"];
                    }
                    else
                    {
                        dr["SortID"] = dr["DebtorType"];
                    }
                }
                else
                {
                    // Without criteria no grouping is applied and master rows sort by account
                    // number.
                    dr["GroupID"] = string.Empty;
                    dr["GroupIDName"] = string.Empty;
                    dr["GroupIDDescription"] = string.Empty;
                    dr["SortID"] = dr["AccNo"];
                }
                dr.EndEdit();
            }

            // Without criteria DetailSortID is left DBNull. Otherwise it copies DocNo, or DocDate
            // for any other sorting option.
            for (int i = 0; i < dsReport.Tables["Detail"].Rows.Count; i++)
            {
                dsReport.Tables["Detail"].Rows[i].BeginEdit();
                if (myCriteria != null)
                {
                    if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
                    {
                        dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DocNo"];
                    }
                    else
                    {
                        dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DocDate"];
                    }
                }
                dsReport.Tables["Detail"].Rows[i].EndEdit();

            }
        }

        /// <summary>
        /// Builds the single-row "Report Option" table with localized Yes/No and option names, the
        /// joined criteria text, and 48 caption columns. With null criteria it writes fixed
        /// defaults.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable dt = new DataTable("Report Option");
            dt.Columns.Add("ReportDate", typeof(DateTime));
            dt.Columns.Add("SortBy", typeof(string));
            dt.Columns.Add("DetailSorting", typeof(string));
            dt.Columns.Add("WithDetails", typeof(string));
            dt.Columns.Add("WithPDCheque", typeof(string));
            dt.Columns.Add("WithSalesAnalysis", typeof(string));
            dt.Columns.Add("Alignment", typeof(string));
            dt.Columns.Add("GroupBy", typeof(string));
            dt.Columns.Add("Criteria", typeof(string));
            dt.Columns.Add("IncludeZeroBalance", typeof(string));
            dt.Columns.Add("ShowGroupCompany", typeof(string));
            dt.Columns.Add("ShowSubCompany", typeof(string));
            dt.Columns.Add("ShowInLocalCurrency", typeof(string));
            dt.Columns.Add("ShowCurrencyBy", typeof(string));
            dt.Columns.Add("ShowCriteria", typeof(string));

            // 24 iterations create AgingWord0 to AgingWord23 and AgingAboveWord0 to
            // AgingAboveWord23, so the table ends with 15 + 48 = 63 columns.
            for (int iCol = 0; iCol < 24; iCol += 1)
            {
                DataColumn aDC = new DataColumn();
                aDC.DataType = typeof(string);
                aDC.Caption = "AgingWord" + iCol.ToString();
                aDC.ColumnName = "AgingWord" + iCol.ToString();
                dt.Columns.Add(aDC);
                DataColumn aDCAbove = new DataColumn();
                aDCAbove.DataType = typeof(string);
                aDCAbove.Caption = "AgingAboveWord" + iCol.ToString();
                aDCAbove.ColumnName = "AgingAboveWord" + iCol.ToString();
                dt.Columns.Add(aDCAbove);
            }

            if (myCriteria != null)
            {
                // Each readable criteria line is followed by a newline, including the last one.
                string sCritText = "";
                foreach (string sText in myCriteria.ReadableTextArray)
                {
                    sCritText += sText + Environment.NewLine;
                }


                DataRow dr = dt.NewRow();
                dr.BeginEdit();
                dr["ReportDate"] = myReportDate;
                if (myCriteria.SortBy == DebtorSortByOption.AccountNo)
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption.AccountNo); ;
                }
                else if (myCriteria.SortBy == DebtorSortByOption.CompanyName)
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption.CompanyName);
                }
                else if (myCriteria.SortBy == DebtorSortByOption.SalesAgent)
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption.SalesAgent);
                }
                else if (myCriteria.SortBy == DebtorSortByOption.Area)
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption.Area);
                }
                else
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption.DebtorType);
                }

                if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
                {
                    dr["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocNo);
                }
                else
                {
                    dr["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocDate);
                }
                if (myCriteria.WithDetails == true)
                {
                    dr["WithDetails"] = Localizer.GetString(ARAPStringId.Yes);
                }
                else
                {
                    dr["WithDetails"] = Localizer.GetString(ARAPStringId.No);
                }

                if (myCriteria.WithPDCheque == true)
                {
                    dr["WithPDCheque"] = Localizer.GetString(ARAPStringId.Yes);
                }
                else
                {
                    dr["WithPDCheque"] = Localizer.GetString(ARAPStringId.No);
                }

                if (myCriteria.WithSalesAnalysis == true)
                {

                    dr["WithSalesAnalysis"] = Localizer.GetString(ARAPStringId.Yes);
                }
                else
                {
                    dr["WithSalesAnalysis"] = Localizer.GetString(ARAPStringId.No);
                }

                // An Alignment of 0 means horizontal; any other value is shown as vertical.
                if (myCriteria.Alignment == 0)
                {
                    dr["Alignment"] = Localizer.GetString(AlignmentStringID.Horizontal);
                }
                else
                {
                    dr["Alignment"] = Localizer.GetString(AlignmentStringID.Vertical);
                }

                if (myCriteria.GroupBy == DebtorGroupByOption.None)
                {
                    dr["GroupBy"] = Localizer.GetString(DebtorGroupByOption.None); ;
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption.SalesAgent)
                {
                    dr["GroupBy"] = Localizer.GetString(DebtorGroupByOption.SalesAgent);
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption.Area)
                {
                    dr["GroupBy"] = Localizer.GetString(DebtorGroupByOption.Area);
                }
                else
                {
                    dr["GroupBy"] = Localizer.GetString(DebtorGroupByOption.DebtorType);
                }

                dr["Criteria"] = sCritText;

                if (myCriteria.IncludeZeroBalance == true)
                {
                    dr["IncludeZeroBalance"] = Localizer.GetString(ARAPStringId.Yes);
                }
                else
                {
                    dr["IncludeZeroBalance"] = Localizer.GetString(ARAPStringId.No);
                }

                if (myCriteria.ShowGroupCompany == true)
                {
                    dr["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.Yes);
                }
                else
                {
                    dr["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.No);
                }

                if (myCriteria.ShowSubCompany == true)
                {
                    dr["ShowSubCompany"] = Localizer.GetString(ARAPStringId.Yes);
                }
                else
                {
                    dr["ShowSubCompany"] = Localizer.GetString(ARAPStringId.No);
                }

                // Yes for any method other than None. ShowCurrencyBy below gives the same
                // three-way split: debtor currency for None, by document rate for DocumentRate,
                // and user defined for anything else.
                if (myCriteria.ShowMultiCurrencyMethod != MultiCurrencyMethod.None)
                {
                    dr["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.Yes);
                }
                else
                {
                    dr["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);
                }

                if (myCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.None)
                {
                    dr["ShowCurrencyBy"] = Localizer.GetString(ARAPStringId.DebtorCurrency);
                }
                else if (myCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.DocumentRate)
                {
                    dr["ShowCurrencyBy"] = Localizer.GetString(ARAPStringId.LocalCurrencyByDocument);

                }
                else
                {
                    dr["ShowCurrencyBy"] = Localizer.GetString(ARAPStringId.LocalCurrencyByUserDefined);
                }

                if (myCriteria.ShowCriteria == true)
                {
                    dr["ShowCriteria"] = Localizer.GetString(ARAPStringId.Yes);
                }
                else
                {
                    dr["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
                }


                // The count of 24 must match the column loop above, because every index 0 to 23 is
                // written to both caption columns.
                AgingWord aAgingWord = new AgingWord(myDBSetting, 24, myReportDate);
                for (int iAging = 0; iAging < 24; iAging += 1)
                {
                    dr["AgingWord" + iAging.ToString()] = aAgingWord.GetWord(iAging);
                    dr["AgingAboveWord" + iAging.ToString()] = aAgingWord.GetAboveWord(iAging);
                }


                dr.EndEdit();
                dt.Rows.Add(dr);
            }
            else
            {
                // Default row for null criteria. ShowCurrencyBy is not assigned here and stays
                // DBNull.
                DataRow dr = dt.NewRow();
                dr.BeginEdit();
                dr["ReportDate"] = myReportDate;
                dr["SortBy"] = Localizer.GetString(DebtorSortByOption.AccountNo);
                dr["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocNo);
                dr["WithDetails"] = Localizer.GetString(ARAPStringId.No);
                dr["WithPDCheque"] = Localizer.GetString(ARAPStringId.No);
                dr["WithSalesAnalysis"] = Localizer.GetString(ARAPStringId.No);
                dr["Alignment"] = Localizer.GetString(AlignmentStringID.Horizontal);
                dr["GroupBy"] = Localizer.GetString(DebtorGroupByOption.None);
                // A literal, not localized, text is used for the criteria field in this case.
                dr["Criteria"] = "Default Criteria";
                dr["IncludeZeroBalance"] = Localizer.GetString(ARAPStringId.No);
                dr["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.No);
                dr["ShowSubCompany"] = Localizer.GetString(ARAPStringId.No);
                dr["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);
                dr["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);


                AgingWord aAgingWord = new AgingWord(myDBSetting, 24, myReportDate);
                for (int iAging = 0; iAging < 24; iAging += 1)
                {
                    dr["AgingWord" + iAging.ToString()] = aAgingWord.GetWord(iAging);
                    dr["AgingAboveWord" + iAging.ToString()] = aAgingWord.GetAboveWord(iAging);
                }

                dr.EndEdit();
                dt.Rows.Add(dr);
            }

            return dt;
        }

        public void PrintReport(PrintEventArgs e)
        {
            // myCriteria must be non-null here, because its ReadableText is read directly. The two
            // fixed strings are passed to ReportInfo beside the localized title.
            ReportInfo aInfo = new ReportInfo(Localizer.GetString(ARAPStringId.DebtorAgingByAgentReport), "AR_REPORT_AGING_BY_AGENT_PRINT", "AR_REPORT_AGING_BY_AGENT_EXPORT", myCriteria.ReadableText);
            // Builds a fresh report data set on every print, so grouping reflects the current
            // criteria.
            ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, aInfo);
        }

        public void PreviewReport(PrintEventArgs e)
        {
            ReportInfo aInfo = new ReportInfo(Localizer.GetString(ARAPStringId.DebtorAgingByAgentReport), "AR_REPORT_AGING_BY_AGENT_PRINT", "AR_REPORT_AGING_BY_AGENT_EXPORT", myCriteria.ReadableText);
            // Same inputs as PrintReport, plus an extra false argument to the preview call.
            ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, aInfo);
        }

        public void DesignReport()
        {
            // Only the report type, the data source and the database setting are passed, with no
            // print options or report info.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Appends account numbers to the given list without clearing it. IsGetAll true means no
        /// filtering.
        /// </summary>
        protected virtual void GetDebtorCode(bool IsGetAll, ArrayList listDebtorCode)//get debtor code
        { }
    }

    /// <summary>
    /// SQL Server variant that reads debtor account numbers with SqlClient.
    /// </summary>
    public class DebtorAgingByAgentHelperSql : DebtorAgingByAgentHelper
    {
        internal DebtorAgingByAgentHelperSql(DBSetting dbSetting) : base(dbSetting) { }

        /// <summary>
        /// Turns the five criteria filters into WHERE text through SearchCriteria, which receives
        /// the command that will run the query. With filter text X and ShowGroupCompany false the
        /// result is X AND (IsGroupCompany = 'F'). With no filters it is only that condition, and
        /// an empty string when group companies are shown.
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd)
        {
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(myCriteria.DebtorFilter);
            sc.AddFilter(myCriteria.AreaFilter);
            sc.AddFilter(myCriteria.CurrencyFilter);
            sc.AddFilter(myCriteria.DebtorTypeFilter);
            sc.AddFilter(myCriteria.SalesAgentFilter);

            string sSQL = sc.BuildSQL(cmd);

            if (sSQL.Length > 0)
            {
                if (!myCriteria.ShowGroupCompany)
                {
                    sSQL += " AND (IsGroupCompany = 'F')";
                }
                return sSQL;
            }
            else
            {
                if (!myCriteria.ShowGroupCompany)
                {
                    return "(IsGroupCompany = 'F')";
                }
                else
                {
                    return "";
                }
            }
        } 

        /// <summary>
        /// Runs SELECT AccNo FROM Debtor, with a WHERE clause only when filtering, and appends each
        /// account number in reader order; there is no ORDER BY. SqlExceptions go to
        /// DataError.HandleSqlException, and the connection is closed and disposed in the finally
        /// block.
        /// </summary>
        protected override void GetDebtorCode(bool IsGetAll, ArrayList listDebtorCode)//get debtor code
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string sSQL = "SELECT AccNo FROM Debtor ";
            // With IsGetAll true the group-company exclusion is skipped as well, so every Debtor
            // row is returned.
            if (!IsGetAll)
            {
                // The WHERE text is built with this command before CommandText is set, so the
                // filter builder works on the same command that executes.
                string sWhere = GetWhereSQL(cmd);

                if (sWhere.Length > 0)
                {
                    sSQL += "WHERE " + sWhere;
                }
            }

            cmd.CommandText = sSQL;

            conn.Open();
            try
            {
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // The first column is AccNo and is read as a string.
                    listDebtorCode.Add(reader.GetString(0));
                }
                reader.Close();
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
        }
    }
}
