/*
 * Loads purchase-request processing rows into the "PRProcessing" table of a result DataSet and
 * turns them into a report source for printing, previewing or designing. Create picks the SQL
 * subclass, which supplies LoadPRProcessing, and gives it the database setting. InquireBasic and
 * InquireAdvanced set the mode flags, trigger the load and append a Check column. Print criteria
 * and report options are saved and restored through PersistenceUtil. GetReportDataSource copies
 * the result table as "Master", adds grouping and sort columns and a one-row "Report Option"
 * table. Criteria must be in place, for example through LoadSetting, before an inquiry runs.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
	public class PrintPRProcessing
	{
		/// <summary>
		/// Key passed to ReportTool so print, preview and design all resolve the same report
		/// layout.
		/// </summary>
		public const string ReportType = "PRProcessing Listing";
		/// <summary>
		/// Name of the table the loaded rows are filled into; GetReportDataSource copies it and
		/// renames the copy to "Master".
		/// </summary>
		public const string ReportTableName = "PRProcessing";
		
		#region #2 Properties

        private BasicReportOption myReportOption;
		protected DBSetting myDBSetting;
		protected PRProcessingPrintCriteria myPrintCriteria;
		protected PRProcessingSearchCriteria mySearchCriteria;
		protected DataSet myResultDataSet;
		/// <summary>
		/// Set by InquireBasic only; the SQL subclass uses it to prepend "TOP 20 " so
		/// report-builder loads stay small.
		/// </summary>
		protected bool myIsReportBuilder;
		/// <summary>
		/// Chooses whether the SQL subclass filters by SearchCriteria (advanced) or by
		/// PrintCriteria (basic).
		/// </summary>
		protected bool myIsAdvanced;

		public PRProcessingPrintCriteria PrintCriteria
		{
			get { return myPrintCriteria; }
			set { myPrintCriteria = value; }
		}
		public PRProcessingSearchCriteria SearchCriteria
		{
			get { return mySearchCriteria; }
			set { mySearchCriteria = value; }
		}
		public DataSet ResultDataSet
		{
			get { return myResultDataSet; }
		}
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
            set { myReportOption = value; }
        }

		#endregion
        /// <summary>
        /// Restores the saved report option, ignores any load failure and falls back to a new
        /// BasicReportOption, so ReportOption is never left null.
        /// </summary>
        protected PrintPRProcessing()
		{
            try
            {
                ReportOption = PersistenceUtil.LoadUserSetting("PRProcessingReportOption.setting") as BasicReportOption;
            }
            catch (Exception)
            {
            }

            if (ReportOption == null)
                ReportOption = new BasicReportOption();

			myResultDataSet = new DataSet();
		}

		#region #3 Create method.

		/// <summary>
		/// Only SQL Server is accepted; any other server type raises ArgumentException. Neither
		/// criteria object is set here.
		/// </summary>
		public static PrintPRProcessing Create(DBSetting aDBSetting)
		{
			PrintPRProcessing printPRProcessing;

			if (aDBSetting.ServerType == DBServerType.SQL)
			{
				printPRProcessing = new PrintPRProcessingSql();
			}
			else
			{
				throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
			}

			printPRProcessing.myDBSetting = aDBSetting;
			return printPRProcessing;

		}
		#endregion

		#region #5 Load methods

		/// <summary>
		/// Basic inquiry filters with PrintCriteria; passing true limits the query to 20 rows.
		/// </summary>
		public void InquireBasic(bool isReportBuilder)
		{
			myIsReportBuilder = isReportBuilder;
			myIsAdvanced = false;
			LoadPRProcessing();
            AddCheckColumn();
		}
		/// <summary>
		/// Advanced inquiry filters with SearchCriteria and always loads without the 20-row limit.
		/// </summary>
		public void InquireAdvanced()
		{
			myIsReportBuilder = false;
			myIsAdvanced = true;
			LoadPRProcessing();
            AddCheckColumn();
		}

        /// <summary>
        /// The Contains check stops a second add from failing when a kept search result already has
        /// the column.
        /// </summary>
        private void AddCheckColumn()
        {
            // add check column here
            if (!myResultDataSet.Tables[PrintPRProcessing.ReportTableName].Columns.Contains("Check"))
            {
                DataColumn checkColumn = new DataColumn("Check", typeof(bool));
                // Rows get a Check value of true unless one is set, so every row starts as
                // selected.
                checkColumn.DefaultValue = true;

                myResultDataSet.Tables[PrintPRProcessing.ReportTableName].Columns.Add(checkColumn);
            }
        }

		/// <summary>
		/// Any failure while reading the stored criteria is swallowed, and a new
		/// PRProcessingPrintCriteria replaces a missing one.
		/// </summary>
		public void LoadSetting()
		{
			try
			{
				myPrintCriteria = (PRProcessingPrintCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "PRProcessingPrintCriteria.setting");
			}
			catch{}
			if (myPrintCriteria == null)
				myPrintCriteria = new PRProcessingPrintCriteria();
		}

        /// <summary>
        /// Performs the same load-and-fallback as the constructor, reloading the saved option on
        /// demand.
        /// </summary>
        public void LoadReportOption()
        {
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("PRProcessingReportOption.setting");
            }
            catch
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();           
        }
		#endregion
		
		#region #9 Save methods
		public void SaveSetting()
		{
			PersistenceUtil.SaveCriteriaData(myDBSetting, myPrintCriteria, "PRProcessingPrintCriteria.setting");
		}
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "PRProcessingReportOption.setting");
        }        
		#endregion

		#region #10 Print methods

		/// <summary>
		/// The report title is localized, and the access-right ids are passed as strings.
		/// </summary>
		public void PrintReport(bool useDefaultReport)
		{
            ReportInfo reportInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(BusinessFlowStringId.PRProcessingReportTitle),
                AccessRightStringId.PRProcessing.ToString(),
                AccessRightStringId.PRProcessingReport.ToString(),
				"");
            ReportTool.PrintReport(PrintPRProcessing.ReportType, GetReportDataSource(), myDBSetting, useDefaultReport, ReportOption, reportInfo);
		}
		public void PreviewReport(bool useDefaultReport)
		{
            ReportInfo reportInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(BusinessFlowStringId.PRProcessingReportTitle),
                AccessRightStringId.PRProcessing.ToString(),
                AccessRightStringId.PRProcessingReport.ToString(),
                "");
            ReportTool.PreviewReport(PrintPRProcessing.ReportType, GetReportDataSource(), myDBSetting, useDefaultReport, false, ReportOption, reportInfo);
		}
		public void DesignReport()
		{
			ReportTool.DesignReport(PrintPRProcessing.ReportType, GetReportDataSource(), myDBSetting);
		}

		public object GetReportDesignerDataSource()
		{
			return GetReportDataSource();
		}

		/// <summary>
		/// Builds a fresh report dataset on every call, so the print, preview and design paths each
		/// get their own.
		/// </summary>
		private object GetReportDataSource()
		{
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, "Purchase Request Processing Listing", "Master");
			// Copying leaves myResultDataSet untouched when the copy is renamed and gets extra
			// columns.
			dsReport.Tables.Add(myResultDataSet.Tables[ReportTableName].Copy());
			dsReport.Tables[ReportTableName].TableName = "Master";
			dsReport.Tables.Add(GenerateReportOptions());
			GenerateGrouping(dsReport);
			// Runs after Master and Report Option have been added.
			dsReport.AddDefaultTables();
			return dsReport;
		}

        /// <summary>
        /// Adds GroupID, GroupIDName, GroupIDDescription and SortID to Master and fills them row by
        /// row from the print criteria. For example, GroupBy Creditor puts CreditorCode into
        /// GroupID, the localized "Creditor" plus ":" into GroupIDName and CreditorName into
        /// GroupIDDescription.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport)
        {
            dsReport.Tables["Master"].Columns.Add("GroupID", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDName", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDDescription", Type.GetType("System.String"));            
			dsReport.Tables["Master"].Columns.Add("SortID", Type.GetType("System.String"));
            foreach (DataRow row in dsReport.Tables["Master"].Rows)
            {
                row.BeginEdit();
                if (myPrintCriteria != null)
                {
                    if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.None)
                    {
                        row["GroupID"] = string.Empty;
                        row["GroupIDName"] = string.Empty;
                        row["GroupIDDescription"] = string.Empty;
                    }
                    else if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.ItemCode)
                    {
                        row["GroupID"] = row["ItemCode"];
                        row["GroupIDName"] = Localizer.GetString(DebtorCreditorGroupByOption.ItemCode) + ":";
                        row["GroupIDDescription"] = row["ItemDescription"]; 
                    }
                    else if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.ItemGroup)
                    {
                        row["GroupID"] = row["ItemGroup"];
                        row["GroupIDName"] = Localizer.GetString(DebtorCreditorGroupByOption.ItemGroup) + ":";
                        // Item group has no separate description column, so the code is repeated.
                        row["GroupIDDescription"] = row["ItemGroup"]; 
                    }
                    else if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.ItemType)
                    {
                        row["GroupID"] = row["ItemType"];
                        row["GroupIDName"] = Localizer.GetString(DebtorCreditorGroupByOption.ItemType) + ":";
                        row["GroupIDDescription"] = row["ItemType"]; 
                    }
                    else if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.Debtor)
                    {
                        row["GroupID"] = row["DebtorCode"];
                        row["GroupIDName"] = Localizer.GetString(DebtorCreditorGroupByOption.Debtor) + ":";
                        row["GroupIDDescription"] = row["DebtorName"]; 
                    }
                    else if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.Creditor)
                    {
                        row["GroupID"] = row["CreditorCode"];
                        row["GroupIDName"] = Localizer.GetString(DebtorCreditorGroupByOption.Creditor) + ":";
                        row["GroupIDDescription"] = row["CreditorName"]; 
                    }

                    // A SortBy value matching none of these branches leaves SortID null.
                    if (myPrintCriteria.SortBy == DebtorCreditorSortByOption.ItemCode)
                    {
                        row["SortID"] = row["ItemCode"];
                    }
                    else if (myPrintCriteria.SortBy == DebtorCreditorSortByOption.ItemGroup)
                    {
                        row["SortID"] = row["ItemGroup"];
                    }
                    else if (myPrintCriteria.SortBy == DebtorCreditorSortByOption.ItemType)
                    {
                        row["SortID"] = row["ItemType"];
                    }
                    else if (myPrintCriteria.SortBy == DebtorCreditorSortByOption.Debtor)
                    {
                        row["SortID"] = row["DebtorCode"];
                    }
                    else if (myPrintCriteria.SortBy == DebtorCreditorSortByOption.Creditor)
                    {
                        row["SortID"] = row["CreditorCode"];
                    }
                }
                else
                {
                    // Without print criteria, rows are left ungrouped and sorted by item code.
                    row["GroupID"] = string.Empty;
                    row["GroupIDName"] = string.Empty;
                    row["GroupIDDescription"] = string.Empty;
                    row["SortID"] = row["ItemCode"];
                }
                row.EndEdit();
            }
        }

		/// <summary>
		/// Produces a single-row table of readable option text for the report layout to print.
		/// </summary>
		private DataTable GenerateReportOptions()
		{
			DataTable reportOption = new DataTable("Report Option");
			reportOption.Columns.Add("GroupBy", typeof(string));
			reportOption.Columns.Add("SortBy", typeof(string));
			reportOption.Columns.Add("ShowCriteria", typeof(string));
			reportOption.Columns.Add("Criteria", typeof(string));
            reportOption.Columns.Add("ShowUnfinishProcessingOnly", typeof(string));
			if (myPrintCriteria != null)
			{
				DataRow row = reportOption.NewRow();
				row.BeginEdit();
				if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.None)
					row["GroupBy"] = "None";
				else if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.ItemCode)
					row["GroupBy"] = "Item Code";
				else if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.ItemGroup)
					row["GroupBy"] = "Item Group";
				else if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.ItemType)
					row["GroupBy"] = "Item Type";
				else if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.Debtor)
					row["GroupBy"] = "Debtor";
				else if (myPrintCriteria.GroupBy == DebtorCreditorGroupByOption.Creditor)
					row["GroupBy"] = "Creditor";

				if (myPrintCriteria.SortBy == DebtorCreditorSortByOption.ItemCode)
					row["SortBy"] = "Item Code";
				else if (myPrintCriteria.SortBy == DebtorCreditorSortByOption.ItemGroup)
					row["SortBy"] = "Item Group";
				else if (myPrintCriteria.SortBy == DebtorCreditorSortByOption.ItemType)
					row["SortBy"] = "Item Type";
				else if (myPrintCriteria.SortBy == DebtorCreditorSortByOption.Debtor)
					row["SortBy"] = "Debtor";
				else if (myPrintCriteria.SortBy == DebtorCreditorSortByOption.Creditor)
					row["SortBy"] = "Creditor";

				row["ShowCriteria"] = myPrintCriteria.IsShowCriteria ? "Yes" : "No";
				row["ShowUnfinishProcessingOnly"] = myPrintCriteria.ShowUnfinishProcessing ? "Yes" : "No";
				// Holds the criteria as readable text, shown when ShowCriteria is "Yes".
				row["Criteria"] = myPrintCriteria.ToReadableText;
				row.EndEdit();
				reportOption.Rows.Add(row);
			}
			else
			{
				// These defaults match the null-criteria path in GenerateGrouping: no grouping and
				// sorting by item code.
				DataRow row = reportOption.NewRow();
				row.BeginEdit();
				row["GroupBy"] = "None";
				row["SortBy"] = "Item Code";
				row["Criteria"] = "Default Criteria";
                row["ShowUnfinishProcessingOnly"] = "No";
				row["ShowCriteria"] = "No";
				row.EndEdit();
				reportOption.Rows.Add(row);
			}
			return reportOption;
		}
		#endregion

        #region abstract methods

        /// <summary>
        /// Does nothing here; the subclass fills myResultDataSet's ReportTableName table.
        /// </summary>
        protected virtual void LoadPRProcessing()
        {
        }
        #endregion
    }

}
