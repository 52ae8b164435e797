/*
 * Drives the purchase ranking report for a form: it keeps the criteria and report options, runs
 * the data query, and shapes the result into a data set for reports. The constructor reloads saved
 * criteria and options and falls back to defaults on any failure; Create then attaches the
 * connection settings. Inquire or InquireReportBuilder must run before GetReportDesignerDataSource
 * or DesignReport, because those copy the master and detail tables from the last query result. The
 * copies are renamed Master and Detail, linked again by the ranking-type key, and joined by a
 * one-row report option table.
 */
using System;
using System.Text;
using System.Data;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Invoicing.Purchase.TopBottomPurchaseRanking
{
    public class TopBottomPurchaseRankingFormHelper
    {
        /// <summary>
        /// This report type name is passed to both the report data set and the designer tool.
        /// </summary>
        public const string ReportType = "Top Bottom Purchase Ranking";

        protected DBSetting myDBSetting;
        protected TopBottomPurchaseRankingFormCriteria myCriteria;
        private BasicReportOption myReportOption;
        /// <summary>
        /// Master table of the last query result, or null before any query has run.
        /// </summary>
        private DataTable myDTblTopBottomPurchaseRanking;
        private DataSet myDSTopBottomPurchaseRanking;
        /// <summary>
        /// These hold the editors from the last Inquire call, or new ones created by
        /// InquireReportBuilder.
        /// </summary>
        private DateEdit myFromDate;
        private DateEdit myToDate;

        public TopBottomPurchaseRankingFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }
        public DataTable DTblTopBottomPurchaseRanking { get { return myDTblTopBottomPurchaseRanking; } }

        public DataSet DSTopBottomPurchaseRanking { get { return myDSTopBottomPurchaseRanking; } }

        /// <summary>
        /// Internal so that callers go through Create. Any load exception is swallowed and a null
        /// result is replaced with defaults, so missing or unreadable settings do not stop
        /// construction.
        /// </summary>
        internal TopBottomPurchaseRankingFormHelper()
        {
            try
            {
                myCriteria = (TopBottomPurchaseRankingFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting,
                                "TopBottomPurchaseRankingFormCriteria.setting");
            }
            catch (Exception)
            {
            }
            if (myCriteria == null) { myCriteria = new TopBottomPurchaseRankingFormCriteria(); }

            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("TopBottomPurchaseRankingReportOption.setting");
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
        /// Follows the data-layer factory: only SQL is accepted, and the settings are attached
        /// after construction.
        /// </summary>
        public static TopBottomPurchaseRankingFormHelper Create(DBSetting dbSetting)
        {
            TopBottomPurchaseRankingFormHelper instance;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                instance = new TopBottomPurchaseRankingFormHelper();
            }
            else
            {
                throw new ArgumentException(String.Format("Server type: {0} not supported.", dbSetting.ServerType));
            }
            instance.myDBSetting = dbSetting;
            return instance;
        }

        /// <summary>
        /// Copies the editor values into the criteria first, so saved criteria and printed options
        /// match the range just queried. Every other criteria field is passed straight to the data
        /// layer.
        /// </summary>
        public void Inquire(DateEdit fromDate, DateEdit toDate)
        {

            myFromDate = fromDate;
            myToDate = toDate;
            // The criteria setters strip the time part, unlike the editors stored above.
            myCriteria.FromDate = fromDate.DateTime;
            myCriteria.ToDate = toDate.DateTime;

            TopBottomPurchaseRanking dbReport = TopBottomPurchaseRanking.Create(myDBSetting);
            dbReport.Inquire(myFromDate, myToDate
                , myCriteria.IncludeCP, myCriteria.IncludePI, myCriteria.IncludePR
                       , myCriteria.NoOfRanking, myCriteria.Sequence, myCriteria.RankingType, myCriteria.Item);

            // Exposes the data layer's result DataSet directly and does not copy it.
            myDSTopBottomPurchaseRanking = dbReport.DSTopBottomPurchaseRanking;
            if (myDSTopBottomPurchaseRanking != null)
            {
                myDTblTopBottomPurchaseRanking = myDSTopBottomPurchaseRanking.Tables[TopBottomPurchaseRanking.TOPBOTTOMPURCHASERANKINGMASTERTABLENAME];
            }
            else
            {
                myDTblTopBottomPurchaseRanking = null;
            }
        }

        /// <summary>
        /// Builds sample data for the report designer without user input. The range runs from the
        /// first day of the current year to today, and the ranking count is fixed at 1 whatever the
        /// criteria hold.
        /// </summary>
        public void InquireReportBuilder()
        {
            myFromDate = new DateEdit();
            myFromDate.DateTime = new DateTime(DateTime.Now.Year, 1, 1);
            // If recorded data begins part-way through this year, FromDate moves forward to that
            // start date instead of staying at the first of the year.
            DateTime date = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDate.DateTime < date)
            {
                myFromDate.DateTime = date;
            }
            myToDate = new DateEdit();
            // Today's date without the time of day, matching the date-only criteria.
            myToDate.DateTime = DateTime.Now.Date;
            myCriteria.FromDate = myFromDate.DateTime;
            myCriteria.ToDate = myToDate.DateTime;

            TopBottomPurchaseRanking dbReport = TopBottomPurchaseRanking.Create(myDBSetting);
            dbReport.Inquire(myFromDate, myToDate
                , myCriteria.IncludeCP, myCriteria.IncludePI, myCriteria.IncludePR
                       , 1, myCriteria.Sequence, myCriteria.RankingType, myCriteria.Item);

            myDSTopBottomPurchaseRanking = dbReport.DSTopBottomPurchaseRanking;
            if (myDSTopBottomPurchaseRanking != null)
            {
                myDTblTopBottomPurchaseRanking = myDSTopBottomPurchaseRanking.Tables[TopBottomPurchaseRanking.TOPBOTTOMPURCHASERANKINGMASTERTABLENAME];
            }
            else
            {
                myDTblTopBottomPurchaseRanking = null;
            }
        }

        /// <summary>
        /// Writes to the same file name the constructor reads, so the next helper starts from these
        /// criteria.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria,
                            "TopBottomPurchaseRankingFormCriteria.setting");
        }

        /// <summary>
        /// Saved per user under the same file name the constructor loads options from.
        /// </summary>
        public void SaveReportOption()
        {           
            PersistenceUtil.SaveUserSetting(myReportOption, "TopBottomPurchaseRankingReportOption.setting");
        }

        /// <summary>
        /// Builds a one-row table that describes the current options for printing. ShowCriteria and
        /// ShowDetail become Yes or No. Any sequence other than Top prints as Bottom and any item
        /// option other than ByAmount as By Quantity. A ranking type not listed leaves the
        /// RankingType cell as DBNull.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable printOptionsTable = new DataTable("Report Option");

            printOptionsTable.Columns.Add("FromDate", typeof(DateTime));
            printOptionsTable.Columns.Add("ToDate", typeof(DateTime));
            

            printOptionsTable.Columns.Add("Criteria", typeof(string));
            printOptionsTable.Columns.Add("ShowCriteria", typeof(string));
            printOptionsTable.Columns.Add("ShowDetail", typeof(string));
            printOptionsTable.Columns.Add("ListingSequence", typeof(string));
            printOptionsTable.Columns.Add("NoOfRanking", typeof(int));
            printOptionsTable.Columns.Add("RankingType", typeof(string));
            printOptionsTable.Columns.Add("ItemOption", typeof(string));

            if (Criteria != null)
            {
                DataRow printOption = printOptionsTable.NewRow();
                string sText = "";
                // ReadableText comes from the ReportCriteria base class.
                sText = Criteria.ReadableText;

                printOption["Criteria"] = sText;
                printOption["FromDate"] = myCriteria.FromDate;
                printOption["ToDate"] = myCriteria.ToDate;
                printOption["ShowCriteria"] = myCriteria.ShowCriteria ? "Yes" : "No";
                printOption["ShowDetail"] = myCriteria.ShowDetail ? "Yes" : "No";
                if (myCriteria.Sequence == ListingSequenceOption.Top)
                {
                    printOption["ListingSequence"] = "Top";
                }
                else
                {
                    printOption["ListingSequence"] = "Bottom";
                }
                // NoOfRanking goes into an int column, unlike the text columns around it.
                printOption["NoOfRanking"] = myCriteria.NoOfRanking;
                if (myCriteria.RankingType == RankingTypeOption.Creditor)
                {
                    printOption["RankingType"] = "Creditor";
                }
                else if (myCriteria.RankingType == RankingTypeOption.PurchaseAgent)
                {
                    printOption["RankingType"] = "Purchase Agent";
                }
                else if (myCriteria.RankingType == RankingTypeOption.Area)
                {
                    printOption["RankingType"] = "Area";
                }
                else if (myCriteria.RankingType == RankingTypeOption.CreditorType)
                {
                    printOption["RankingType"] = "Creditor Type";
                }
                else if (myCriteria.RankingType == RankingTypeOption.ItemGroup)
                {
                    printOption["RankingType"] = "Item Group";
                }
                else if (myCriteria.RankingType == RankingTypeOption.ItemType)
                {
                    printOption["RankingType"] = "Item Type";
                }
                else if (myCriteria.RankingType == RankingTypeOption.ItemCode)
                {
                    printOption["RankingType"] = "Item Code";
                }
                // The item option is written for every ranking type, although the filter text
                // lists it only for item rankings.
                if (myCriteria.Item == ItemOption.ByAmount)
                {
                    printOption["ItemOption"] = "By Amount";
                }
                else
                {
                    printOption["ItemOption"] = "By Quantity";
                }

                printOptionsTable.Rows.Add(printOption);
            }
            else
            {
                DataRow printOption = printOptionsTable.NewRow();
                printOption["Criteria"] = "Default criteria";
                printOption["FromDate"] = myCriteria.FromDate;
                printOption["ToDate"] = myCriteria.ToDate;
                printOption["ShowCriteria"] = "No";
                printOption["ShowDetail"] = "No";
                if (myCriteria.Sequence == ListingSequenceOption.Top)
                {
                    printOption["ListingSequence"] = "Top";
                }
                else
                {
                    printOption["ListingSequence"] = "Bottom";
                }
                printOption["NoOfRanking"] = myCriteria.NoOfRanking;
                if (myCriteria.RankingType == RankingTypeOption.Creditor)
                {
                    printOption["RankingType"] = "Creditor";
                }
                else if (myCriteria.RankingType == RankingTypeOption.PurchaseAgent)
                {
                    printOption["RankingType"] = "Purchase Agent";
                }
                else if (myCriteria.RankingType == RankingTypeOption.Area)
                {
                    printOption["RankingType"] = Localizer.GetString(RankingTypeOption.Area);
                }
                else if (myCriteria.RankingType == RankingTypeOption.CreditorType)
                {
                    printOption["RankingType"] = "Creditor Type";
                }
                else if (myCriteria.RankingType == RankingTypeOption.ItemGroup)
                {
                    printOption["RankingType"] = "Item Group";
                }
                else if (myCriteria.RankingType == RankingTypeOption.ItemType)
                {
                    printOption["RankingType"] = "Item Type";
                }
                else if (myCriteria.RankingType == RankingTypeOption.ItemCode)
                {
                    printOption["RankingType"] = "Item Code";
                }
                if (myCriteria.Item == ItemOption.ByAmount)
                {
                    printOption["ItemOption"] = "By Amount";
                }
                else
                {
                    printOption["ItemOption"] = "By Quantity";
                }

                printOptionsTable.Rows.Add(printOption);

            }

            return printOptionsTable;
        }

        /// <summary>
        /// Public entry point for the designer. It returns the same data that DesignReport builds.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Requires a completed query, because DSTopBottomPurchaseRanking stays null until Inquire
        /// or InquireReportBuilder has run.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet data = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // The tables are copied because a DataTable can belong to only one DataSet; the
            // originals stay with the query result.
            data.Tables.Add(DSTopBottomPurchaseRanking.Tables["TopBottomPurchaseRankingMaster"].Copy());
            data.Tables.Add(DSTopBottomPurchaseRanking.Tables["TopBottomPurchaseRankingDetail"].Copy());
            // Renamed to Master and Detail after being added, and the relations below look them up
            // by these names.
            data.Tables["TopBottomPurchaseRankingMaster"].TableName = "Master";
            data.Tables["TopBottomPurchaseRankingDetail"].TableName = "Detail";
            // Copied tables bring no relations with them, so the link is rebuilt here. Each
            // ranking type uses the same key column as the data layer, and the relation again has
            // no constraints.
            if (myCriteria.RankingType == RankingTypeOption.Creditor)
            {
                DataRelation rel;
                rel = new DataRelation("SummaryControlRelation",
                                        data.Tables["Master"].Columns["Name"],
                                        data.Tables["Detail"].Columns["CreditorCode"], false);
                data.Relations.Add(rel);
            }
            else if (myCriteria.RankingType == RankingTypeOption.PurchaseAgent)
            {
                DataRelation rel;
                rel = new DataRelation("SummaryControlRelation",
                                        data.Tables["Master"].Columns["Name"],
                                        data.Tables["Detail"].Columns["PurchaseAgent"], false);
                data.Relations.Add(rel);
            }
            else if (myCriteria.RankingType == RankingTypeOption.Area)
            {
                DataRelation rel;
                rel = new DataRelation("SummaryControlRelation",
                                        data.Tables["Master"].Columns["Name"],
                                        data.Tables["Detail"].Columns["CreditorAreaCode"], false);
                data.Relations.Add(rel);
            }
            else if (myCriteria.RankingType == RankingTypeOption.CreditorType)
            {
                DataRelation rel;
                rel = new DataRelation("SummaryControlRelation",
                                        data.Tables["Master"].Columns["Name"],
                                        data.Tables["Detail"].Columns["CreditorType"], false);
                data.Relations.Add(rel);
            }
            else if (myCriteria.RankingType == RankingTypeOption.ItemGroup)
            {
                DataRelation rel;
                rel = new DataRelation("SummaryControlRelation",
                                        data.Tables["Master"].Columns["Name"],
                                        data.Tables["Detail"].Columns["ItemGroup"], false);
                data.Relations.Add(rel);
            }
            else if (myCriteria.RankingType == RankingTypeOption.ItemType)
            {
                DataRelation rel;
                rel = new DataRelation("SummaryControlRelation",
                                        data.Tables["Master"].Columns["Name"],
                                        data.Tables["Detail"].Columns["ItemType"], false);
                data.Relations.Add(rel);
            }
            else if (myCriteria.RankingType == RankingTypeOption.ItemCode)
            {
                DataRelation rel;
                rel = new DataRelation("SummaryControlRelation",
                                        data.Tables["Master"].Columns["Name"],
                                        data.Tables["Detail"].Columns["ItemCode"], false);
                data.Relations.Add(rel);
            }
            // The option table is added after the relation, followed by the shared default tables
            // from DocumentReportDataSet.
            data.Tables.Add(ReportOptions());
            data.AddDefaultTables();
            return data;
        }

        public void DesignReport()
        {
            // Copies the last query result again on every call before opening the designer.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

    }
}
