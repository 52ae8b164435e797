/*
 * Runs a top/bottom sales ranking inquiry and turns its result into a report data source. Create
 * checks the server type and builds the helper, which loads the saved criteria and report options
 * or falls back to new ones. Inquire or InquireReportBuilder then writes the date range into the
 * criteria, runs TopBottomSalesRanking and keeps its DataSet and master table. GetReportDataSource
 * copies the master and detail tables into a DocumentReportDataSet, relates them by ranking type
 * and appends a one-row option table. An inquiry must run before any report method, because they
 * read the stored DataSet. SaveSetting and SaveReportOption write back under the file names used
 * on load.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.TopBottomSalesRanking
{
	public class TopBottomSalesRankingFormHelper
	{
        /// <summary>
        /// Passed to both DocumentReportDataSet and ReportTool.DesignReport, so the data source and
        /// the designer name the same report.
        /// </summary>
        public const string ReportType = "Top Bottom Sales Ranking";

		protected DBSetting myDBSetting;
		protected TopBottomSalesRankingFormCriteria myCriteria;
        private BasicReportOption myReportOption;
		/// <summary>
		/// Master table of the last inquiry; stays null if that inquiry returned no DataSet.
		/// </summary>
		private DataTable mydtblTopBottomSalesRanking;
		private DataSet mydsTopBottomSalesRanking;
		/// <summary>
		/// Date controls of the last inquiry; InquireReportBuilder replaces them with controls it
		/// creates itself.
		/// </summary>
		private DateEdit myFromDate;
		private DateEdit myToDate;

		public TopBottomSalesRankingFormCriteria Criteria
		{
			get
			{
				return myCriteria;
			}
            set
            {
                myCriteria = value;
            }
		}

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

		public DataTable dtblTopBottomSalesRanking
		{
			get
			{
				return mydtblTopBottomSalesRanking;
			}
		}

		public DataSet dsTopBottomSalesRanking
		{
			get
			{
				return mydsTopBottomSalesRanking;
			}
		}
		
		/// <summary>
		/// Any exception while loading either setting is swallowed, so a missing or unreadable file
		/// just yields defaults.
		/// </summary>
		internal TopBottomSalesRankingFormHelper(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;

			try
			{
				// A stored object of another type throws InvalidCastException, which the empty
				// catch also absorbs, leaving myCriteria null and a fresh criteria object built
				// below.
				myCriteria = (TopBottomSalesRankingFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "TopBottomSalesRankingFormCriteria.setting");
			}
			catch (Exception)
			{}

			if (myCriteria == null)
			{
				myCriteria = new TopBottomSalesRankingFormCriteria(dbSetting);
			}
			else
			{
				// A loaded criteria object is pointed at the DBSetting passed in, replacing
				// whatever it held when loaded.
				myCriteria.DBSetting = dbSetting;
			}

            try
            {
                // Unlike the criteria, the report option is loaded without the DBSetting.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("TopBottomSalesRankingReportOption.setting");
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
		/// Only DBServerType.SQL is accepted; any other server type throws ArgumentException naming
		/// that type. A null dbSetting throws when ServerType is read.
		/// </summary>
		public static TopBottomSalesRankingFormHelper Create(DBSetting dbSetting)
		{
			TopBottomSalesRankingFormHelper result;
			
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				result = new TopBottomSalesRankingFormHelper(dbSetting);
			}
			else
			{
				throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
			}
			return result;
		}

        /// <summary>
        /// The control dates are copied into the criteria before the query, so ReportOptions and
        /// SaveSetting reflect the range actually inquired.
        /// </summary>
        public void Inquire(DateEdit fromDate, DateEdit toDate)
		{
            myFromDate = fromDate;
            myToDate = toDate;

            myCriteria.FromDate = fromDate.DateTime;
            myCriteria.ToDate = toDate.DateTime;

            TopBottomSalesRanking myTopBottomSalesRanking = TopBottomSalesRanking.Create(myDBSetting);
            // Gets both the controls and the criteria; the resulting DataSet is then read back
            // from the ranking object's property.
            myTopBottomSalesRanking.Inquire(myFromDate, myToDate, myCriteria);
            mydsTopBottomSalesRanking = myTopBottomSalesRanking.DsTopBottomSalesRanking;

			// The master table is looked up by name; if the DataSet has no such table, the indexer
			// returns null.
			if(mydsTopBottomSalesRanking!=null)
				mydtblTopBottomSalesRanking = mydsTopBottomSalesRanking.Tables["TopBottomSalesRankingMaster"];
			else
				mydtblTopBottomSalesRanking = null;
		}

        /// <summary>
        /// Builds a default range for the report builder: January 1 of the current year up to
        /// today. If the fiscal data start is later, the start moves up to it. Example: if data
        /// begins in March of this year, the range runs from that March date to today; if data
        /// began in an earlier year, January 1 stays.
        /// </summary>
        public void InquireReportBuilder()
        {
            myFromDate = new DateEdit();
            myFromDate.DateTime = new DateTime(DateTime.Now.Year, 1, 1);
            DateTime dataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;

            if (myFromDate.DateTime < dataStartDate)
            {
                myFromDate.DateTime = dataStartDate;
            }

            myToDate = new DateEdit();
            // .Date drops the time of day, so the end is midnight today, matching the midnight
            // start built above.
            myToDate.DateTime = DateTime.Now.Date;

            myCriteria.FromDate = myFromDate.DateTime;
            myCriteria.ToDate = myToDate.DateTime;

            TopBottomSalesRanking myTopBottomSalesRanking = TopBottomSalesRanking.Create(myDBSetting);
            myTopBottomSalesRanking.Inquire(myFromDate, myToDate, myCriteria);
            mydsTopBottomSalesRanking = myTopBottomSalesRanking.DsTopBottomSalesRanking;

            if (mydsTopBottomSalesRanking != null)
                mydtblTopBottomSalesRanking = mydsTopBottomSalesRanking.Tables["TopBottomSalesRankingMaster"];
            else
                mydtblTopBottomSalesRanking = null;
        }

        /// <summary>
        /// Saved with the DBSetting under the same file name the constructor loads, so the next
        /// helper picks these criteria up.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "TopBottomSalesRankingFormCriteria.setting");
        }

        /// <summary>
        /// Same file name as the load in the constructor.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "TopBottomSalesRankingReportOption.setting");
        }

        /// <summary>
        /// Builds a single-row table named "Report Option" that turns the criteria into display
        /// strings for the report.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblCriteria = new DataTable("Report Option");
            dtblCriteria.Columns.Add("FromDate", typeof(DateTime));
            dtblCriteria.Columns.Add("ToDate", typeof(DateTime));
            dtblCriteria.Columns.Add("Criteria", typeof(string));
            dtblCriteria.Columns.Add("ShowCriteria", typeof(string));
            dtblCriteria.Columns.Add("ShowDetail", typeof(string));
            dtblCriteria.Columns.Add("ListingSequence", typeof(string));
            dtblCriteria.Columns.Add("NoOfRanking", typeof(int));
            dtblCriteria.Columns.Add("RankingType", typeof(string));
            dtblCriteria.Columns.Add("ItemOption", typeof(string));

            if (Criteria != null)
            {
                DataRow dr;
                dr = dtblCriteria.NewRow();
                string criteria = "";
                // ReadableText supplies the summary of the criteria; the flags and enums below get
                // their own columns.
                criteria = Criteria.ReadableText;
                dr["Criteria"] = criteria;
                dr["FromDate"] = myCriteria.FromDate;
                dr["ToDate"] = myCriteria.ToDate;
                // Booleans become "Yes" or "No" because the columns are typed as string.
                dr["ShowCriteria"] = (myCriteria.ShowCriteria == true) ? "Yes" : "No";
                dr["ShowDetail"] = (myCriteria.ShowDetail== true) ? "Yes" : "No";

                // Any sequence other than Top is printed as "Bottom".
                if (myCriteria.Sequence == ListingSequenceOption.Top)
                    dr["ListingSequence"] = "Top";
                else
                    dr["ListingSequence"] = "Bottom";
    
                dr["NoOfRanking"] = myCriteria.NoOfRanking;

                // A RankingType value outside the seven listed leaves this cell DBNull.
                if (myCriteria.RankingType == RankingTypeOption.Debtor)
                    dr["RankingType"] = "Debtor";
                else if (myCriteria.RankingType == RankingTypeOption.SalesAgent)
                    dr["RankingType"] = "Sales Agent";
                else if (myCriteria.RankingType == RankingTypeOption.Area)
                    dr["RankingType"] = "Area";
                else if (myCriteria.RankingType == RankingTypeOption.DebtorType)
                    dr["RankingType"] = "Debtor Type";
                else if (myCriteria.RankingType == RankingTypeOption.ItemGroup)
                    dr["RankingType"] = "Item Group";
                else if (myCriteria.RankingType == RankingTypeOption.ItemType)
                    dr["RankingType"] = "Item Type";
                else if (myCriteria.RankingType == RankingTypeOption.ItemCode)
                    dr["RankingType"] = "Item Code";

                // Anything other than ByAmount is printed as "By Quantity".
                if(myCriteria.Item == ItemOption.ByAmount)
                    dr["ItemOption"] = "By Amount";
                else
                    dr["ItemOption"] = "By Quantity";

                dtblCriteria.Rows.Add(dr);
            }
            else
            {
                DataRow dr;
                dr = dtblCriteria.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["FromDate"] = myCriteria.FromDate;
                dr["ToDate"] = myCriteria.ToDate;
                dr["ShowCriteria"] = "No";
                dr["ShowDetail"] = "No";

                if (myCriteria.Sequence == ListingSequenceOption.Top)
                    dr["ListingSequence"] = "Top";
                else
                    dr["ListingSequence"] = "Bottom";

                dr["NoOfRanking"] = myCriteria.NoOfRanking;

                if (myCriteria.RankingType == RankingTypeOption.Debtor)
                    dr["RankingType"] = "Debtor";
                else if (myCriteria.RankingType == RankingTypeOption.SalesAgent)
                    dr["RankingType"] = "Sales Agent";
                else if (myCriteria.RankingType == RankingTypeOption.Area)
                    dr["RankingType"] = "Area";
                else if (myCriteria.RankingType == RankingTypeOption.DebtorType)
                    dr["RankingType"] = "Debtor Type";
                else if (myCriteria.RankingType == RankingTypeOption.ItemGroup)
                    dr["RankingType"] = "Item Group";
                else if (myCriteria.RankingType == RankingTypeOption.ItemType)
                    dr["RankingType"] = "Item Type";
                else if (myCriteria.RankingType == RankingTypeOption.ItemCode)
                    dr["RankingType"] = "Item Code";

                if (myCriteria.Item == ItemOption.ByAmount)
                    dr["ItemOption"] = "By Amount";
                else
                    dr["ItemOption"] = "By Quantity";

                dtblCriteria.Rows.Add(dr);
            }

            return dtblCriteria;
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Needs a prior inquiry, because it reads dsTopBottomSalesRanking and its two tables by
        /// name.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // Copies are added because a DataTable can belong to only one DataSet, and the
            // renaming and relation below then leave the inquiry's tables untouched.
            ds.Tables.Add(dsTopBottomSalesRanking.Tables["TopBottomSalesRankingMaster"].Copy());
            ds.Tables.Add(dsTopBottomSalesRanking.Tables["TopBottomSalesRankingDetail"].Copy());

            // The new names are the ones the relation code below uses; "Master" also matches the
            // name given to the DocumentReportDataSet constructor.
            ds.Tables["TopBottomSalesRankingMaster"].TableName = "Master";
            ds.Tables["TopBottomSalesRankingDetail"].TableName = "Detail";

            // Master rows carry the ranked key in Name, and the ranking type selects the detail
            // column holding that key. Example: with SalesAgent ranking, a master row whose Name
            // is an agent's code links to the detail rows whose SalesAgent has the same value.
            // Passing false adds no unique or foreign key constraints, so duplicate names or
            // unmatched detail rows do not throw.
            if (myCriteria.RankingType == RankingTypeOption.Debtor)
            { 
                DataRelation relation = new DataRelation("SummaryControlRelation", ds.Tables["Master"].Columns["Name"], ds.Tables["Detail"].Columns["DebtorCode"], false);
                ds.Relations.Add(relation);
            }
            else if (myCriteria.RankingType == RankingTypeOption.SalesAgent)
            { 
                DataRelation relation = new DataRelation("SummaryControlRelation", ds.Tables["Master"].Columns["Name"], ds.Tables["Detail"].Columns["SalesAgent"], false);
                ds.Relations.Add(relation);
            }
            else if (myCriteria.RankingType == RankingTypeOption.Area)
            { 
                DataRelation relation = new DataRelation("SummaryControlRelation", ds.Tables["Master"].Columns["Name"], ds.Tables["Detail"].Columns["DebtorAreaCode"], false);
                ds.Relations.Add(relation);
            }
            else if (myCriteria.RankingType == RankingTypeOption.DebtorType)
            { 
                DataRelation relation = new DataRelation("SummaryControlRelation", ds.Tables["Master"].Columns["Name"], ds.Tables["Detail"].Columns["DebtorType"], false);
                ds.Relations.Add(relation);
            }
            else if (myCriteria.RankingType == RankingTypeOption.ItemGroup)
            { 
                DataRelation relation = new DataRelation("SummaryControlRelation", ds.Tables["Master"].Columns["Name"], ds.Tables["Detail"].Columns["ItemGroup"], false);
                ds.Relations.Add(relation);
            }
            else if (myCriteria.RankingType == RankingTypeOption.ItemType)
            { 
                DataRelation relation = new DataRelation("SummaryControlRelation", ds.Tables["Master"].Columns["Name"], ds.Tables["Detail"].Columns["ItemType"], false);
                ds.Relations.Add(relation);
            }
            else if (myCriteria.RankingType == RankingTypeOption.ItemCode)
            { 
                DataRelation relation = new DataRelation("SummaryControlRelation", ds.Tables["Master"].Columns["Name"], ds.Tables["Detail"].Columns["ItemCode"], false);
                ds.Relations.Add(relation);
            }
            // Appended after the relation so the report also gets the one-row option table built
            // from the current criteria.
            ds.Tables.Add(ReportOptions());
            ds.AddDefaultTables();

            return ds;
        }

        public void DesignReport()
        {
            // Builds a new data source on each call, so the designer sees the tables from the most
            // recent inquiry.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }
}
