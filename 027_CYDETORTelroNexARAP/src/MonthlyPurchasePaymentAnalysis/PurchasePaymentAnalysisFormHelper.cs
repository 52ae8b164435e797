/*
 * Drives the monthly purchase and payment analysis screen: it loads saved criteria and report
 * options, turns the criteria into SQL filter text and parameters, runs PurchasePaymentAnalysis,
 * and keeps the resulting dataset, creditor table and month range. GetReportDataSource then copies
 * those tables into a report dataset with master-detail relations. It re-sorts or regroups the
 * master rows if the sort or group changed after the inquiry, and adds a one-row table describing
 * the options. Create must come first, and Inquire or InquireReportBuilder must run before
 * GetReportDataSource, ReportOptions or DesignReport, because those read the dataset and month
 * range that the inquiry stores.
 */
namespace CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using System.Collections;

    /// <summary>
    /// Instances come from Create, which picks a subclass by server type, because the constructor
    /// is internal.
    /// </summary>
    public class PurchasePaymentAnalysisFormHelper
    {
        /// <summary>
        /// ReportTypePurchaseAnalysis holds the same text as the criteria's default ReportTypeName.
        /// </summary>
        public const string ReportType = "A/P Monthly Purchase & Payment Analysis";
        public const string ReportTypePurchaseAnalysis = "A/P Monthly Purchase Analysis";
        public const string ReportTypePaymentAnalysis = "A/P Monthly Payment Analysis";
        /// <summary>
        /// Month labels from the last inquiry. ReportOptions turns each entry into a MonthN and a
        /// LocalMonthN column, and the field stays null until an inquiry runs.
        /// </summary>
        private System.Collections.ArrayList myDateRange;
        protected DBSetting myDBSetting;
        protected PurchasePaymentAnalysisCriteria myCriteria;
        private BasicReportOption myReportOption;
        /// <summary>
        /// Creditor table of the last inquiry's dataset, or null when the analysis returned no
        /// dataset.
        /// </summary>
        private DataTable mydtblCreditor;
        private DataSet mydsCreditorPurchase;
        private DateTime FromDate;
        private DateTime ToDate;
        /// <summary>
        /// Sort and group enum values captured at inquiry time. FilterByReportOption compares the
        /// current criteria with them to decide whether to rewrite the Master rows.
        /// </summary>
        private int mySortIDWhenInquiry;
        private int myGroupingIDWhenInquiry;

        public PurchasePaymentAnalysisCriteria Criteria
        {
            get
            {
                return this.myCriteria;
            }
            set
            {
                this.myCriteria = value;
            }
        }

        public BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
        }

        public System.Collections.ArrayList DateRange
        {
            get
            {
                return this.myDateRange;
            }
        }

        public DataTable dtblCreditor
        {
            get
            {
                return this.mydtblCreditor;
            }
        }

        public DataSet dsCreditorPurchase
        {
            get
            {
                return this.mydsCreditorPurchase;
            }
        }

        /// <summary>
        /// Scratch field reused by createNewColumn and ReportOptions; it holds only the most
        /// recently built column.
        /// </summary>
        DataColumn myColumn = new DataColumn();

        internal PurchasePaymentAnalysisFormHelper(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            // Reads back the criteria saved by SaveSetting, and a null result falls back to
            // defaults. A stored object of another type would fail the cast.
            this.myCriteria = (PurchasePaymentAnalysisCriteria)PersistenceUtil.LoadCriteriaData(this.myDBSetting, "PurchasePaymentAnalysisCriteria.setting");
            if (this.myCriteria == null)
            {
                this.myCriteria = new PurchasePaymentAnalysisCriteria();
            }
            // Report options use the user-setting store without a DBSetting, unlike the criteria,
            // and are written back by SaveReportOption under the same name.
            this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("PurchasePaymentAnalysisReportOption.setting");
            if (this.myReportOption == null)
            {
                this.myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Only SQL Server settings are supported and they get the SQL subclass. Any other server
        /// type throws ArgumentException with that type in the message.
        /// </summary>
        public static PurchasePaymentAnalysisFormHelper Create(DBSetting dbSetting)
        {
            PurchasePaymentAnalysisFormHelper helper;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                helper = new PurchasePaymentAnalysisFormHelperSQL(dbSetting);
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            return helper;
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myCriteria, "PurchasePaymentAnalysisCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, "PurchasePaymentAnalysisReportOption.setting");
        }

        /// <summary>
        /// Runs the analysis for the given dates and stores the dataset, creditor table and month
        /// range for the report methods.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime toDate)
        {
            this.FromDate = fromDate;
            this.ToDate = toDate;

            // Captures the current sort and group so that later changes can be applied to the
            // stored rows without querying again.
            this.mySortIDWhenInquiry = (int)Criteria.SortBy;
            this.myGroupingIDWhenInquiry = (int)Criteria.GroupBy;

            // The creditor query gets its own command and filter text, built from the creditor,
            // area, currency, creditor-type and first agent filters.
            SqlCommand creditorSql = new SqlCommand();

            SearchCriteria creditorSC = new SearchCriteria();
            creditorSC.AddFilter(this.myCriteria.CreditorFilter);
            creditorSC.AddFilter(this.myCriteria.AreaFilter);
            creditorSC.AddFilter(this.myCriteria.CurrencyFilter);
            creditorSC.AddFilter(this.myCriteria.CreditorTypeFilter);
            creditorSC.AddFilter(this.myCriteria.PurchaseAgentFilter);
            // Applies the FilterAgent purchase-agent SQL for column A.PurchaseAgent to
            // creditorSql; the returned text is not kept here.
            UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildPurchaseAgentSQL(creditorSql, "A.PurchaseAgent"); //purchaseAgentFilter
            creditorSql.Parameters.AddWithValue("@FromDate", FromDate);
            creditorSql.Parameters.AddWithValue("@ToDate", ToDate);
            // The filter text is built against creditorSql, so the text and that command are
            // passed on together.
            string creditorFilterSQL1 = creditorSC.BuildSQL(creditorSql);
            // Unless group companies are shown, A.IsGroupCompany = 'F' is added. It is appended
            // with AND to non-empty filter text X, giving X AND A.IsGroupCompany = 'F', or used
            // alone when there is no filter text.
            if (creditorFilterSQL1 != "")
            {
                if (Criteria.ShowGroupCompany == false)
                {
                    creditorFilterSQL1 = creditorFilterSQL1 + " AND A.IsGroupCompany = 'F'";
                }
            }
            else
            {
                if (Criteria.ShowGroupCompany == false)
                {
                    creditorFilterSQL1 = "A.IsGroupCompany = 'F'";
                }
            }


            // The purchase query repeats the same steps with the second agent filter, so its agent
            // selection can differ from the creditor query's.
            SqlCommand purchaseSql = new SqlCommand();

            SearchCriteria purchaseSC = new SearchCriteria();
            purchaseSC.AddFilter(this.myCriteria.CreditorFilter);
            purchaseSC.AddFilter(this.myCriteria.AreaFilter);
            purchaseSC.AddFilter(this.myCriteria.CurrencyFilter);
            purchaseSC.AddFilter(this.myCriteria.CreditorTypeFilter);
            purchaseSC.AddFilter(this.myCriteria.PurchaseAgentFilter2);
            // Unlike the earlier call's result, this text is kept and passed to the analysis as
            // the purchased argument.
            string purchased = UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildPurchaseAgentSQL(creditorSql, "A.PurchaseAgent"); //purchaseAgentFilter
            purchaseSql.Parameters.AddWithValue("@FromDate", FromDate);
            purchaseSql.Parameters.AddWithValue("@ToDate", ToDate);
            string purchaseFilterSQL = purchaseSC.BuildSQL(purchaseSql);
            if (purchaseFilterSQL != "")
            {
                if (Criteria.ShowGroupCompany == false)
                {
                    purchaseFilterSQL = purchaseFilterSQL + " AND A.IsGroupCompany = 'F'";
                }
            }
            else
            {
                if (Criteria.ShowGroupCompany == false)
                {
                    purchaseFilterSQL = "A.IsGroupCompany = 'F'";
                }
            }


            // Passes both filter texts and commands plus every criteria flag. The false argument
            // here is one of the values InquireReportBuilder replaces, where it passes true.
            PurchasePaymentAnalysis anal = PurchasePaymentAnalysis.Create(this.myDBSetting);
            anal.Inquire(creditorFilterSQL1, purchaseFilterSQL, creditorSql, purchaseSql, fromDate, toDate,
                                Criteria.IncludeZeroBalance, Criteria.ShowGroupCompany, Criteria.ShowSubCompany, Criteria.ShowInLocalCurrency,
                                Criteria.ShowPurchaseAnalysis, Criteria.IncludeCNDN, Criteria.ShowPayment, Criteria.PurchasePaymentStatus, false, Criteria.SortBy, Criteria.CurrencyVisible, Criteria.GroupBy, purchased, Criteria.ShowTotalWithTax);
            // The analysis object is dropped after this call; only its dataset and month range are
            // kept.
            this.mydsCreditorPurchase = anal.PurchasePaymentAnalysisDataSet;
            this.myDateRange = anal.DateRange;

            // A null dataset leaves the creditor table null as well, and the report methods need a
            // non-null dataset.
            if (this.mydsCreditorPurchase != null)
            {
                this.mydtblCreditor = this.mydsCreditorPurchase.Tables["Creditor"];
            }
            else
            {
                this.mydtblCreditor = null;
            }
        }

        /// <summary>
        /// Runs an unfiltered inquiry for the report designer. It uses the current time for both
        /// dates, no filter text, one shared command for both queries, not-cancelled status, code
        /// sort and no grouping, and fixed values for zero balance, group company, sub company and
        /// local currency. Only the purchase, IncludeCNDN, payment, currency-visible and tax flags
        /// come from the criteria.
        /// </summary>
        public void InquireReportBuilder()
        {
            DateTime fromDate = System.DateTime.Now;
            DateTime toDate = System.DateTime.Now;

            this.mySortIDWhenInquiry = (int)Criteria.SortBy;
            this.myGroupingIDWhenInquiry = (int)Criteria.GroupBy;

            SqlCommand sql = new SqlCommand();

            sql.Parameters.AddWithValue("@FromDate", fromDate);
            sql.Parameters.AddWithValue("@ToDate", toDate);

            PurchasePaymentAnalysis anal = PurchasePaymentAnalysis.Create(this.myDBSetting);
            anal.Inquire("", "", sql, sql, fromDate, toDate,
                                true, false, false, false,
                                myCriteria.ShowPurchaseAnalysis, myCriteria.IncludeCNDN, myCriteria.ShowPayment, CancelledDocumentOption.NotCancelled, true, CreditorSortByOption2.Code, Criteria.CurrencyVisible, CreditorGroupByOption2.NoGrouping,"", Criteria.ShowTotalWithTax);
            this.mydsCreditorPurchase = anal.PurchasePaymentAnalysisDataSet;
            this.myDateRange = anal.DateRange;

            if (this.mydsCreditorPurchase != null)
            {
                this.mydtblCreditor = this.mydsCreditorPurchase.Tables["Creditor"];
            }
            else
            {
                this.mydtblCreditor = null;
            }
        }

        /// <summary>
        /// Returns the same data source that printing uses.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Needs a prior inquiry, because it reads the stored dataset and, through ReportOptions,
        /// the month range; a null in either throws.
        /// </summary>
        public object GetReportDataSource()
        {
            // The tables are copied, so renaming them here leaves the helper's own dataset
            // unchanged for later calls.
            DocumentReportDataSet dataSet = new DocumentReportDataSet(this.myDBSetting, this.myCriteria.ReportTypeName, "Master", "Detail");

            dataSet.Tables.Add(this.dsCreditorPurchase.Tables["Creditor"].Copy());
            dataSet.Tables.Add(this.dsCreditorPurchase.Tables["PurchasePayment"].Copy());

            // Creditor always becomes Master, and PurchasePayment becomes PurchaseAnalysis or
            // PaymentAnalysis depending on ShowPurchaseAnalysis.
            if (this.Criteria.ShowPurchaseAnalysis)
            {
                dataSet.Tables["PurchasePayment"].TableName = "PurchaseAnalysis";
                dataSet.Tables["Creditor"].TableName = "Master";

                // Links each Master AccNo to detail rows by GroupCreditorCode. With
                // createConstraints false, no unique or foreign key constraint is added, so
                // unmatched detail rows are allowed.
                DataRelation relation = new DataRelation("CreditorPurchaseRelation", dataSet.Tables["Master"].Columns["AccNo"], dataSet.Tables["PurchaseAnalysis"].Columns["GroupCreditorCode"], false);
                dataSet.Relations.Add(relation);
            }
            else
            {
                dataSet.Tables["PurchasePayment"].TableName = "PaymentAnalysis";
                dataSet.Tables["Creditor"].TableName = "Master";

                DataRelation relation = new DataRelation("CreditorPaymentRelation", dataSet.Tables["Master"].Columns["AccNo"], dataSet.Tables["PaymentAnalysis"].Columns["GroupCreditorCode"], false);
                dataSet.Relations.Add(relation);
            }

            // When purchase analysis and payment are both shown, the separate Payment table
            // becomes PaymentAnalysis. This name cannot clash, because in this case the earlier
            // rename used PurchaseAnalysis, and the relation name is likewise still free.
            if (this.Criteria.ShowPurchaseAnalysis == true && this.Criteria.ShowPayment == true)
            {
                dataSet.Tables.Add(this.dsCreditorPurchase.Tables["Payment"].Copy());
                dataSet.Tables["Payment"].TableName = "PaymentAnalysis";

                DataRelation relation = new DataRelation("CreditorPaymentRelation", dataSet.Tables["Master"].Columns["AccNo"], dataSet.Tables["PaymentAnalysis"].Columns["GroupCreditorCode"], false);
                dataSet.Relations.Add(relation);
            }
            // Adds the option table, rewrites Master's sort and group columns if those choices
            // changed since the inquiry, and then lets DocumentReportDataSet add its default
            // tables.
            dataSet.Tables.Add(ReportOptions());
            FilterByReportOption(dataSet.Tables["Master"]);
            dataSet.AddDefaultTables();

            return dataSet;
        }

        /// <summary>
        /// Refills SortID and the three group columns of each row from other columns of the same
        /// row, so a changed sort or group shows without a new query. For example, after an inquiry
        /// with no grouping followed by a switch to area grouping, each row gets its AreaCode as
        /// GroupID, its AreaDesc as GroupIDDescription and the localized area name as GroupIDName.
        /// </summary>
        void FilterByReportOption(DataTable tblEditTable)
        {
            if (tblEditTable != null)
            {
                if ((int)Criteria.SortBy != mySortIDWhenInquiry || (int)Criteria.SortBy != mySortIDWhenInquiry)
                {
                    string sortBy = "";

                    // Maps the sort choice to the Master column whose value is copied into SortID.
                    switch (Criteria.SortBy)
                    {
                        case CreditorSortByOption2.Code:
                            sortBy = "AccNo";
                            break;
                        case CreditorSortByOption2.Name:
                            sortBy = "CompanyName";
                            break;
                        case CreditorSortByOption2.PurchaseAgent:
                            sortBy = "PurchaseAgent";
                            break;
                        case CreditorSortByOption2.Area:
                            sortBy = "AreaCode";
                            break;
                        case CreditorSortByOption2.CreditorType:
                            sortBy = "CreditorType";
                            break;
                    }

                    foreach (DataRow rowEdit in tblEditTable.Rows)
                    {
                        rowEdit.BeginEdit();
                        rowEdit["SortID"] = rowEdit[sortBy];
                        rowEdit.EndEdit();
                    }
                }
            }

            // Runs only when the grouping differs from the value captured at inquiry time.
            if ((int)Criteria.GroupBy != this.myGroupingIDWhenInquiry)
            {
                string groupID = "";
                string groupIDDesc = "";
                string groupIDName = "";

                switch (Criteria.GroupBy)
                {
                    case CreditorGroupByOption2.PurchaseAgent:
                        groupID = "PurchaseAgent";
                        groupIDDesc = "PurchaseAgentDesc";
                        groupIDName = Localizer.GetString(CreditorGroupByOption2.PurchaseAgent, new object[0]);
                        break;

                    case CreditorGroupByOption2.Area:
                        groupID = "AreaCode";
                        groupIDDesc = "AreaDesc";
                        groupIDName = Localizer.GetString(CreditorGroupByOption2.Area, new object[0]);
                        break;

                    case CreditorGroupByOption2.CreditorType:
                        groupID = "CreditorType";
                        groupIDDesc = "CreditorTypeDesc";
                        groupIDName = Localizer.GetString(CreditorGroupByOption2.CreditorType, new object[0]);
                        break;

                    case CreditorGroupByOption2.NoGrouping:
                        break;
                }

                if (Criteria.GroupBy != CreditorGroupByOption2.NoGrouping)
                {
                    foreach (DataRow rowEdit in tblEditTable.Rows)
                    {
                        rowEdit.BeginEdit();
                        rowEdit["GroupID"] = rowEdit[groupID];
                        rowEdit["GroupIDDescription"] = rowEdit[groupIDDesc];
                        rowEdit["GroupIDName"] = groupIDName;
                        rowEdit.EndEdit();
                    }
                }
                else
                {
                    // Switching back to no grouping clears the group columns and labels every row
                    // with the localized no-grouping name.
                    foreach (DataRow rowEdit in tblEditTable.Rows)
                    {
                        rowEdit.BeginEdit();
                        rowEdit["GroupID"] = "";
                        rowEdit["GroupIDDescription"] = "";
                        rowEdit["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.NoGrouping, new object[0]);
                        rowEdit.EndEdit();
                    }
                }
            }
        }


        /// <summary>
        /// Builds a one-row table named Report Option with the criteria text, the dates and the
        /// yes/no flags, plus two text columns for each month of the last inquiry.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblSelected = new DataTable();
            dtblSelected.TableName = "Report Option";

            createNewColumn(dtblSelected, "Criteria", "Criteria", "System.String");
            createNewColumn(dtblSelected, "FromDate", "From Date", "System.DateTime");
            createNewColumn(dtblSelected, "ToDate", "To Date", "System.DateTime");

            createNewColumn(dtblSelected, "IncludeZeroBalance", "Include Zero Balance", "System.String");
            createNewColumn(dtblSelected, "PurchasePaymentStatusOption", "Purchase Payment Status Option", "System.String");
            createNewColumn(dtblSelected, "ShowGroupCompany", "Show Group Company", "System.String");
            createNewColumn(dtblSelected, "ShowSubCompany", "Show Sub Company", "System.String");
            createNewColumn(dtblSelected, "ShowPurchaseAnalysis", "Show Purchase Analysis", "System.String");
            createNewColumn(dtblSelected, "ShowPayment", "Show Payment", "System.String");
            createNewColumn(dtblSelected, "IncludeCNDN", "Include CNDN", "System.String");

            createNewColumn(dtblSelected, "ReportType", "Report Type", "System.String");
            // The ShowLocalCurrency column exists only when currency is visible, and the row fill
            // below checks the same condition, since writing to a missing column throws.
            if (this.Criteria.CurrencyVisible == true)
            {
                createNewColumn(dtblSelected, "ShowLocalCurrency", "Show Local Currency", "System.String");
            }
            createNewColumn(dtblSelected, "ShowCriteria", "Show Criteria", "System.String");

            // Each month's text is set as a column default, so the row created afterwards carries
            // it without an explicit assignment. For example, three months give Month1 to Month3
            // and LocalMonth1 to LocalMonth3, with the LocalMonth values prefixed by (local).
            for (int i = 0; i < myDateRange.Count; i++)
            {
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "Month" + (i + 1);
                myColumn.Caption = "Month" + (i + 1);
                myColumn.DefaultValue = (myDateRange[i]).ToString();
                dtblSelected.Columns.Add(myColumn);
   
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "LocalMonth" + (i + 1);
                myColumn.Caption = "LocalMonth" + (i + 1);
                myColumn.DefaultValue = "(local)" + (myDateRange[i]).ToString();
                dtblSelected.Columns.Add(myColumn);
            }
 

            DataRow row = dtblSelected.NewRow();
            row.BeginEdit();

            // The dates come from the criteria, not from the dates last passed to Inquire.
            row["Criteria"] = Criteria.ReadableText;
            row["FromDate"] = Criteria.FromDate;
            row["ToDate"] = Criteria.ToDate;

            row["PurchasePaymentStatusOption"] = Criteria.PurchasePaymentStatus;
            row["IncludeZeroBalance"] = (Criteria.IncludeZeroBalance == true ? Localizer.GetString(ARAPStringId.Yes, new object[0]) : Localizer.GetString(ARAPStringId.No, new object[0]));
            row["ShowGroupCompany"] = (Criteria.ShowGroupCompany == true ? Localizer.GetString(ARAPStringId.Yes, new object[0]) : Localizer.GetString(ARAPStringId.No, new object[0]));
            row["ShowSubCompany"] = (Criteria.ShowSubCompany == true ? Localizer.GetString(ARAPStringId.Yes, new object[0]) : Localizer.GetString(ARAPStringId.No, new object[0]));
            row["ShowPurchaseAnalysis"] = (Criteria.ShowPurchaseAnalysis == true ? Localizer.GetString(ARAPStringId.Yes, new object[0]) : Localizer.GetString(ARAPStringId.No, new object[0]));
            row["ShowPayment"] = (Criteria.ShowPayment == true ? Localizer.GetString(ARAPStringId.Yes, new object[0]) : Localizer.GetString(ARAPStringId.No, new object[0]));
            row["IncludeCNDN"] = (Criteria.IncludeCNDN == true ? Localizer.GetString(ARAPStringId.Yes, new object[0]) : Localizer.GetString(ARAPStringId.No, new object[0]));

            if (this.Criteria.CurrencyVisible == true)
            {
                row["ShowLocalCurrency"] = (Criteria.ShowInLocalCurrency == true ? Localizer.GetString(ARAPStringId.Yes, new object[0]) : Localizer.GetString(ARAPStringId.No, new object[0]));
            }
            row["ShowCriteria"] = (Criteria.IsShowCriteria == true ? Localizer.GetString(ARAPStringId.Yes, new object[0]) : Localizer.GetString(ARAPStringId.No, new object[0]));
            row["ReportType"] = myCriteria.ReportType;

            row.EndEdit();
            dtblSelected.Rows.Add(row);

            return dtblSelected;
        }

        /// <summary>
        /// Resolves the column type from a full type name such as System.String and leaves the new
        /// column in myColumn.
        /// </summary>
        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType(ColumnType);
            myColumn.ColumnName = ColumnName;
            myColumn.Caption = ColumnCaption;
            dtblSelected.Columns.Add(myColumn);
        }

        /// <summary>
        /// Opens the designer under the criteria's ReportTypeName with a freshly built data source,
        /// so an inquiry must have run first.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(this.myCriteria.ReportTypeName, GetReportDataSource(), this.myDBSetting);
        }
    }
}
