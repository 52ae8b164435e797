/*
 * Holds the report's options and drives the inquiry for the sales agent expenses report. The
 * criteria class carries the date range, the agent filter and the account-type flags. It is
 * serializable so it can be saved per database, and it turns its settings into readable lines. The
 * form helper loads saved criteria and report options, runs an inquiry through SalesAgentExpenses
 * and keeps the resulting data set, master table and agent table. Those fields feed ReportOptions
 * and GetReportDataSource, which build the data set handed to the designer, so Inquire has to run
 * before either of them.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.SalesAgentExpenses
{	
	#region --Definition --

	[Serializable]
    public class SalesAgentExpensesFormCriteria : ReportCriteria
	{
		#region --Attributes--	
		private CYDETOR.TelroNex.SearchFilter.Filter mySalesAgentFilter;
		private DateTime myFromDate;
		private DateTime myToDate;
		private bool myIncludeInactiveSalesAgent;	
		private bool myShowExpensesAcc ;
		private bool myShowCostOfGoodsSoldAcc ;
		#endregion

        public SalesAgentExpensesFormCriteria()
		{
			// This filter is later added to the agent query through SearchCriteria, narrowing
			// which agents become columns.
			mySalesAgentFilter = new CYDETOR.TelroNex.SearchFilter.Filter("SalesAgent", "SalesAgent", CYDETOR.Localization.Localizer.GetString(CommonStringId.SalesAgent),CYDETOR.TelroNex.SearchFilter.FilterControlType.Text);
			myShowCriteria = true;
			myIncludeInactiveSalesAgent = false;
			myShowExpensesAcc = true;
			myShowCostOfGoodsSoldAcc = false;
            // Kept equal to the value that InitCurrentVersion sets.
            myVersion = 2;
		}
		
		#region --Properties--
		public override void InitCurrentVersion()
		{
			myCurrentVersion = 2;
		}

		public Filter SalesAgentFilter
		{
			get{return mySalesAgentFilter;}
		}

		public DateTime FromDate
		{
			// Only the date part is kept, so 10:30 on a given day is stored as midnight of that
			// day; ToDate below does the same.
			set{this.myFromDate = value.Date;}
			get{return myFromDate;}
		}

		public DateTime ToDate
		{
			set{this.myToDate = value.Date;}
			get{return myToDate;}
		}

		public bool IncludeInactiveSalesAgent
		{
			get{return myIncludeInactiveSalesAgent;}
			set{myIncludeInactiveSalesAgent = value;}
		}
		public bool ShowExpensesAccount
		{
			get{return myShowExpensesAcc;}
			set{myShowExpensesAcc = value;}
		}
		public bool ShowCostOfGoodsSoldAccount
		{
			get{return myShowCostOfGoodsSoldAcc;}
			set{myShowCostOfGoodsSoldAcc = value;}
		}
		#endregion
		protected override System.Collections.ArrayList GetFilterOptionsText()
		{
			System.Collections.ArrayList rvText = base.GetFilterOptionsText();

			rvText.Add(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GL.CommonStringId.FromDate, myFromDate.ToLongDateString()));
			rvText.Add(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GL.CommonStringId.ToDate, myToDate.ToLongDateString()));
			// The filter line is added only when the filter produces text, so an unused filter
			// leaves no blank line.
			string s = mySalesAgentFilter.BuildReadableText(false);
			if (s.Length > 0)
			{				
				rvText.Add(s);
			}
			rvText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GL.CommonStringId.IncludeInactiveSalesAgent), myIncludeInactiveSalesAgent));
			rvText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GL.CommonStringId.ShowExpensesAccounts), myShowExpensesAcc));
			rvText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GL.CommonStringId.ShowCostOfGoodsSold), myShowCostOfGoodsSoldAcc));
			return rvText;
		}
	}
	#endregion

	#region --FormHelper--
	public class SalesAgentExpensesFormHelper
	{
		/// <summary>
		/// Passed as the report type both to DocumentReportDataSet and to ReportTool.DesignReport.
		/// </summary>
		public const string ReportType = "Sales Agent Expenses";

		protected DBSetting myDBSetting;
		protected SalesAgentExpensesFormCriteria myCriteria;
		private CYDETOR.TelroNex.BasicReportOption myReportOption;
		private DataSet mydsSalesAgentExpenses;

		private DateTime myFromDate;
		private DateTime myToDate;

		protected DataTable myMasterDataTable;
		protected DataTable mySalesAgentTable;

		#region --Properties--
		public CYDETOR.TelroNex.GL.SalesAgentExpenses.SalesAgentExpensesFormCriteria Criteria
		{
			get{return myCriteria;}
			set{myCriteria = value;}
		}

		public CYDETOR.TelroNex.BasicReportOption ReportOption
		{
			get{return myReportOption;}
		}
		
		public DataTable MasterDataTable
		{
			get{return myMasterDataTable;}
			set{myMasterDataTable = value;}
		}

		public DataTable SalesAgentTable
		{
			get{return mySalesAgentTable;}
			set{mySalesAgentTable = value;}
		}

		public DataSet dsSalesAgentExpenses
		{
			get{return mydsSalesAgentExpenses;}
		}
		#endregion

		/// <summary>
		/// Any failure loading saved settings falls back to fresh defaults.
		/// </summary>
		internal SalesAgentExpensesFormHelper(DBSetting dbSetting)
		{			
			myDBSetting = dbSetting;
			try
			{
				// Criteria are loaded per database, whereas the report option below is a plain
				// user setting. Both file names must match the ones that SaveSetting and
				// SaveReportOption write.
				myCriteria = (SalesAgentExpensesFormCriteria)CYDETOR.TelroNex.PersistenceUtil.LoadCriteriaData(myDBSetting, "SalesAgentExpensesFormCriteria.setting");
			}
			catch (Exception){}
			if (myCriteria == null)
                myCriteria = new SalesAgentExpensesFormCriteria();

			try
			{
				myReportOption = (BasicReportOption)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("SalesAgentExpensesReportOption.setting");
			}
			catch (Exception){}
			if (myReportOption == null)
				myReportOption = new BasicReportOption();
		}

		public static SalesAgentExpensesFormHelper Create(DBSetting dbSetting)
		{
			SalesAgentExpensesFormHelper returnFormHelper = null;
			// Uses the same server check as SalesAgentExpenses.Create, so a helper is created only
			// for SQL Server.
			if (dbSetting.ServerType == DBServerType.SQL)
				returnFormHelper = new SalesAgentExpensesFormHelper(dbSetting);
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			return returnFormHelper;
		}

		public void SaveSetting()
		{
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "SalesAgentExpensesFormCriteria.setting");
		}
	
		public void SaveReportOption()
		{		
			PersistenceUtil.SaveUserSetting(myReportOption, "SalesAgentExpensesReportOption.setting");
		}

        public void Inquire(DateTime fromDate, DateTime toDate)
		{
			myFromDate = fromDate;
			myToDate = toDate;
			
			// The criteria keep only the date part, but the query receives the raw values held in
			// myFromDate and myToDate.
			myCriteria.FromDate = fromDate;
			myCriteria.ToDate = toDate;

			SalesAgentExpenses salesAgentExpenses = SalesAgentExpenses.Create(myDBSetting);			
			salesAgentExpenses.Inquire(myFromDate, myToDate, myCriteria.SalesAgentFilter, myCriteria.IncludeInactiveSalesAgent, myCriteria.ShowExpensesAccount, myCriteria.ShowCostOfGoodsSoldAccount);
			mydsSalesAgentExpenses = salesAgentExpenses.DsSalesAgentExpenses;
			// A null data set clears both tables, so later calls do not see tables from an earlier
			// inquiry.
			if (mydsSalesAgentExpenses != null)
			{
                myMasterDataTable = mydsSalesAgentExpenses.Tables[SalesAgentExpenses.SALESAGENTEXPENSESTABLENAME];
				mySalesAgentTable = salesAgentExpenses.SalesAgentTable;
			}	
			else
			{
				myMasterDataTable = null;
				mySalesAgentTable = null;
			}
		}

        /// <summary>
        /// Returns a one-row table that describes the run: the dates, Yes/No flags, the criteria
        /// text with one line each, and the header name of each agent column. All 20 name columns
        /// always exist. With 3 agents, NoOfColumn is 3 and only Column0 name to Column2 name are
        /// filled; the rest stay null.
        /// </summary>
        public DataTable ReportOptions()
		{
			DataTable rvTable = new DataTable("Report Option");
			rvTable.Columns.Add("FromDate", typeof(DateTime));
			rvTable.Columns.Add("ToDate", typeof(DateTime));
			rvTable.Columns.Add("ShowCriteria", typeof(string));			
			rvTable.Columns.Add("IncludeInactivedSalesAgent", typeof(string));
			rvTable.Columns.Add("ShowExpensesAccount", typeof(string));
			rvTable.Columns.Add("ShowCostOfGoodsSoldAccount", typeof(string));			
			rvTable.Columns.Add("Criteria", typeof(string));
			rvTable.Columns.Add(new DataColumn("NoOfColumn", typeof(int)));
			for(int i = 0; i < 20; i++) 
			{
				rvTable.Columns.Add(new DataColumn("Column" + i + " name", typeof(string)));
			}

			DataRow row = rvTable.NewRow();

			if (this.Criteria != null)
			{
				string criteria = "";
				foreach (string CriteriaLine in this.Criteria.ReadableTextArray)
				{
					// Lines are joined with a newline, and every line, including the last, ends in
					// one.
					criteria += CriteriaLine + "\n";
				}
				row["Criteria"] = criteria;
				row["FromDate"] = myCriteria.FromDate;
				row["ToDate"] = myCriteria.ToDate;
				row["ShowCriteria"] = (this.Criteria.IsShowCriteria ? "Yes": "No");
				row["IncludeInactivedSalesAgent"] = (this.Criteria.IncludeInactiveSalesAgent ? "Yes" : "No");
				row["ShowExpensesAccount"] = (this.Criteria.ShowExpensesAccount ? "Yes" : "No");
				row["ShowCostOfGoodsSoldAccount"] = (this.Criteria.ShowCostOfGoodsSoldAccount ? "Yes" : "No");
			}
			else
			{
				row["Criteria"] = "Default criteria";
				row["FromDate"] = myCriteria.FromDate;
				row["ToDate"] = myCriteria.ToDate;
				row["ShowCriteria"] = "No";
			}

			if (mySalesAgentTable != null)
			{
				row["NoOfColumn"] = mySalesAgentTable.Rows.Count;
				for(int i = 0; i < mySalesAgentTable.Rows.Count; i++) 
				{
					// Agent names are read in the same row order that produced Column0, Column1
					// and so on, so header i matches amount column i.
					row["Column" + i.ToString() + " name"] = mySalesAgentTable.Rows[i]["SalesAgent"].ToString();
				}
			}

			rvTable.Rows.Add(row);

			return rvTable;
		}

		public object GetReportDesignerDataSource()
		{
			return GetReportDataSource();
		}

		private object GetReportDataSource()
		{
			DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master");		

			// Needs a prior Inquire that returned data. Copy is required because a DataTable can
			// belong to only one DataSet. It also keeps the helper's own table unrenamed and free
			// of the added columns.
			DataTable dataTable = dsSalesAgentExpenses.Tables["SalesAgentExpenses"].Copy();
			// Adds empty name columns for agent slots that have no agent; with 3 agents the copy
			// gets Column3 name through Column19 name.
			for(int i = mySalesAgentTable.Rows.Count; i < 20; i++) 
			{
				dataTable.Columns.Add(new DataColumn("Column" + i + " name", typeof(string)));
			}
			ds.Tables.Add(dataTable);
			dataTable.TableName = "Master";
			// The one-row options table sits beside Master, giving the report the agent header
			// names and the criteria text.
			ds.Tables.Add(ReportOptions());
			ds.AddDefaultTables();

		
			return ds;
		}

		public void DesignReport()
		{
			// Builds a fresh data source from the last inquiry, so Inquire must have run first.
			ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}
	}
	#endregion
}
