/*
 * Runs the stock status inquiry and turns its result into the data set that is printed, previewed
 * or designed as the "Stock Status" report. The constructor restores the saved criteria and report
 * options. Inquire or InquireReportBuilder then fills the Master, Detail and SubDetail result
 * tables. The print methods call GetReportDataSource, which copies those tables, relates them,
 * adds grouping columns and adds a one-row "Report Option" table. ReportTypeHandler.BeforePrint
 * later reads that table's UOMOption text to choose quantity precision.
 */
using System;
using System.Data;
using System.Text;
using System.IO;

using DevExpress.XtraReports.UI;
using PrintEventArgs = CYDETOR.TelroNex.Controls.PrintEventArgs;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Controls;
 
namespace CYDETOR.TelroNex.Stock.StockStatus
{
    public class StockStatusHelper
    {
		public const string ReportType = "Stock Status";

		protected DBSetting myDBSetting;
		protected StockStatusCriteria myCriteria;
        private BasicReportOption myReportOption;

        /// <summary>
        /// Both stay null until Inquire or InquireReportBuilder runs; GetReportDataSource reads
        /// myResultDataSet and throws a NullReferenceException if neither has run.
        /// </summary>
        private DataSet myResultDataSet;
		private DataTable myResultTable;

		public StockStatusCriteria Criteria
		{
			get{return myCriteria;}
			set{myCriteria = value;}
		}

        public BasicReportOption ReportOption
        {
            get{return myReportOption;}
        }

		public DataSet ResultDataSet
		{
			get{return myResultDataSet;}
		}

		public DataTable ResultTable
		{
			get{return myResultTable;}
		}

        /// <summary>
        /// Loads the saved criteria and report options; an exception during loading is swallowed,
        /// and a failed or null load falls back to a new default object.
        /// </summary>
        public StockStatusHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            try
            {
				myCriteria = (StockStatusCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "StockStatusFormCriteria.setting");
            }
            catch (Exception)
            {
            }
            if (myCriteria == null)
            {
                myCriteria = new StockStatusCriteria(dbSetting);
            }
            else
            {
                // Deserialized criteria lose their non-serialized DBSetting, so it is reattached
                // here.
                myCriteria.DBSetting = myDBSetting;
            }

            try
            {
                // Report options are stored as a user setting, without the DBSetting that the
                // criteria use.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockStatusReportOption.setting");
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
		/// Passes every filter and flag from the current criteria except GroupBy, which is applied
		/// later in GenerateGrouping.
		/// </summary>
		public void Inquire()
		{
            StockStatus stockstatusInquiry = StockStatus.Create(myDBSetting);
			
            stockstatusInquiry.Inquire(myCriteria.LocationFilter , myCriteria.StockItemFilter, myCriteria.StockGroupFilter, myCriteria.StockItemTypeFilter, myCriteria.ActiveItem, myCriteria.InactiveItem, myCriteria.ByLocation, myCriteria.ShowBatch, myCriteria.IncludeZeroBalance, myCriteria.IncludeNonTransactionItem, myCriteria.UOMOption, myCriteria.StockControl, myCriteria.NonStockControl);
            myResultDataSet = stockstatusInquiry.ResultDataSet;
			// Only the Master table gets its own property; Detail and SubDetail stay in the data
			// set for the report.
			myResultTable = stockstatusInquiry.ResultDataSet.Tables["Master"];
            
		}

        /// <summary>
        /// Builds sample data for the report designer. The location, group and type filters are
        /// switched off, and the item filter becomes a range from FirstItem to LastItem as returned
        /// by the ReportBuilderFilter call below.
        /// </summary>
        public void InquireReportBuilder()
        {
            Filter locationFilter = new Filter("A", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.Location);
            Filter itemFilter = new Filter("Item", "ItemCode", Localizer.GetString(StockStringId.StockItem), FilterControlType.Item);
            Filter groupFilter = new Filter("Item", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
            Filter itemTypeFilter = new Filter("Item", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);

            locationFilter.Type = FilterType.None;
            itemFilter.Type = FilterType.ByRange;
            groupFilter.Type = FilterType.None;
            itemTypeFilter.Type = FilterType.None;

            ReportBuilderFilter builderFilter = ReportBuilderFilter.Create(myDBSetting);
            builderFilter.GetFilter(25, "ItemCode", "Item");
            itemFilter.From = builderFilter.FirstItem;
            itemFilter.To = builderFilter.LastItem;

            StockStatus stockstatusInquiry = StockStatus.Create(myDBSetting);
            // Includes both active and inactive items and forces multi-UOM. ByLocation and
            // ShowBatch come from the criteria, or false when criteria is null, and these two
            // values also decide the detail keys in CreateRelationship.
            stockstatusInquiry.Inquire(locationFilter, itemFilter, groupFilter, itemTypeFilter, true, true, myCriteria != null && myCriteria.ByLocation, myCriteria != null && myCriteria.ShowBatch, UOMOptions.ShowMultiUOM);

            myResultDataSet = stockstatusInquiry.ResultDataSet;
            myResultTable = stockstatusInquiry.ResultDataSet.Tables["Master"];
        }

        #region SaveSetting
        public void SaveSetting()
        {
            // Saved under the same name the constructor loads, so the next helper starts with
            // these criteria.
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "StockStatusFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "StockStatusReportOption.setting");
        }
        #endregion SaveSetting

        #region PriintReport
        public void PrintReport()
		{
            // The criteria's readable text, built by the text overrides in StockStatusCriteria,
            // goes into the report info.
            ReportInfo info = new ReportInfo(Localizer.GetString(StockStatusStringId.StockStatusReport), "STK_REPORT_STATUS_PRINT", "STK_REPORT_STATUS_EXPORT", myCriteria.ReadableText);
            ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, true, myReportOption, info);
        }

        public void PreviewReport(PrintEventArgs e)
        {
            ReportInfo info = new ReportInfo(Localizer.GetString(StockStatusStringId.StockStatusReport), "STK_REPORT_STATUS_PRINT", "STK_REPORT_STATUS_EXPORT", myCriteria.ReadableText);
            ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, info);
        }

        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Public entry for ReportTypeHandler.GetDesignerDataSource; like the print methods, it
        /// needs a prior inquiry.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
			return GetReportDataSource();

        }

		private object GetReportDataSource()
		{
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail", "SubDetail");

			// Copies are needed because a DataTable can belong to only one DataSet; they also keep
			// the relations and grouping columns added below out of the helper's own result
			// tables.
			dsReport.Tables.Add(myResultDataSet.Tables["Master"].Copy());
			dsReport.Tables.Add(myResultDataSet.Tables["Detail"].Copy());
			dsReport.Tables.Add(myResultDataSet.Tables["SubDetail"].Copy());

			// Relations are built after all three tables are in the data set, since related
			// columns must belong to the same DataSet.
			CreateRelationship(dsReport);

			// ReportTypeHandler.BeforePrint looks up this table by its name, "Report Option".
			dsReport.Tables.Add(GenerateReportOptions());
            GenerateGrouping(dsReport);
            dsReport.AddDefaultTables();

			return dsReport;
		}

        /// <summary>
        /// Adds GroupID, GroupIDName and GroupIDDescription to each Master row. Example: with
        /// GroupBy ItemGroup and a row whose ItemGroup is X, GroupID becomes X, GroupIDName becomes
        /// the localized ItemGroup caption plus " :", and GroupIDDescription becomes the
        /// Description found for X. With GroupBy None, every row gets an empty GroupID.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport)
        {
            // Create columns for GroupID
            dsReport.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            // The columns go on Tables[0], while the loop below writes them through
            // Tables["Master"], so Master must be the first table in dsReport.
            dsReport.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));

            DataTable tableGroup = new DataTable();

            // Any GroupBy value other than ItemGroup, None included, loads the item type list;
            // with null criteria, tableGroup stays empty.
            if (myCriteria != null)
            {
                if (myCriteria.GroupBy == GroupByItemGroupTypeOption.ItemGroup)
                {                    
                    string[] pks = { "ItemGroup" };
                    // Rows.Find below needs a primary key on this table; the pks argument names
                    // that column.
                    tableGroup = Helper.GetAllGroupIDDescription(myDBSetting, "ItemGroup", "ItemGroup, Description ", pks).Tables["ItemGroup"];
                }
                else
                {
                    string[] pks = { "ItemType" };
                    tableGroup = Helper.GetAllGroupIDDescription(myDBSetting, "ItemType", "ItemType, Description ", pks).Tables["ItemType"];
                }
            }

            for (int i = 0; i < dsReport.Tables["Master"].Rows.Count; i++)
            {
                DataRow rowMaster = dsReport.Tables["Master"].Rows[i];

                dsReport.Tables["Master"].Rows[i].BeginEdit();

                if (myCriteria != null && myCriteria.GroupBy != GroupByItemGroupTypeOption.None)
                {
                    if (myCriteria.GroupBy == GroupByItemGroupTypeOption.ItemGroup)
                    {
                        dsReport.Tables["Master"].Rows[i]["GroupID"] = dsReport.Tables["Master"].Rows[i]["ItemGroup"];
                        dsReport.Tables["Master"].Rows[i]["GroupIDName"] = Localizer.GetString(GroupByItemGroupTypeOption.ItemGroup)+ " :";
                        // If the group code has no lookup row, GroupIDDescription is left null.
                        DataRow findRow = tableGroup.Rows.Find(rowMaster["ItemGroup"]);
                        if (findRow != null)
                        {
                            dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = findRow["Description"];
                        }  
                    }
                    else
                    {
                        dsReport.Tables["Master"].Rows[i]["GroupID"] = dsReport.Tables["Master"].Rows[i]["ItemType"];
                        dsReport.Tables["Master"].Rows[i]["GroupIDName"] = Localizer.GetString(GroupByItemGroupTypeOption.ItemType) + " :";
                        DataRow findRow = tableGroup.Rows.Find(rowMaster["ItemType"]);
                        if (findRow != null)
                        {
                            dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = findRow["Description"];
                        }  
                    }
                }
                else 
                {
                    // Also taken when criteria is null.
                    dsReport.Tables["Master"].Rows[i]["GroupID"] = string.Empty;
                    dsReport.Tables["Master"].Rows[i]["GroupIDName"] = Localizer.GetString(GroupByItemGroupTypeOption.None) + " :";
                    dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = string.Empty;
                }

                dsReport.Tables["Master"].Rows[i].EndEdit();  
            }
        }

		/// <summary>
		/// Links Master to Detail by ItemCode. Detail links to SubDetail by ItemCode and UOM, plus
		/// Location when ByLocation is set and BatchNo when ShowBatch is set. The four conditions
		/// exclude each other, so exactly one DetailSubdetailRelation is added. Example: ByLocation
		/// true and ShowBatch false gives the keys ItemCode, UOM and Location.
		/// </summary>
		private void CreateRelationship(DataSet reportDataSet)
		{
			DataColumn[] masterKeyColumns = new DataColumn[] {reportDataSet.Tables["Master"].Columns["ItemCode"]};
			DataColumn[] detailKeyColumns = new DataColumn[] {reportDataSet.Tables["Detail"].Columns["ItemCode"]};
			// This overload also creates constraints, so ItemCode must be unique in Master and
			// every Detail ItemCode must exist there, or Add throws.
			reportDataSet.Relations.Add("MasterDetailRelation", masterKeyColumns, detailKeyColumns);

			if (myCriteria != null)
			{
				if (!myCriteria.ByLocation && !myCriteria.ShowBatch)
				{
					DataColumn[] detailKeyColumns2 = new DataColumn[] {reportDataSet.Tables["Detail"].Columns["ItemCode"], reportDataSet.Tables["Detail"].Columns["UOM"]};
					DataColumn[] subDetailKeyColumns2 = new DataColumn[] {reportDataSet.Tables["SubDetail"].Columns["ItemCode"], reportDataSet.Tables["SubDetail"].Columns["UOM"]};
					reportDataSet.Relations.Add("DetailSubdetailRelation", detailKeyColumns2, subDetailKeyColumns2);
				}
				if (myCriteria.ByLocation && myCriteria.ShowBatch)
				{
					DataColumn[] detailKeyColumns2 = new DataColumn[] {reportDataSet.Tables["Detail"].Columns["ItemCode"], reportDataSet.Tables["Detail"].Columns["UOM"], reportDataSet.Tables["Detail"].Columns["Location"], reportDataSet.Tables["Detail"].Columns["BatchNo"]};
					DataColumn[] subDetailKeyColumns2 = new DataColumn[] {reportDataSet.Tables["SubDetail"].Columns["ItemCode"], reportDataSet.Tables["SubDetail"].Columns["UOM"], reportDataSet.Tables["SubDetail"].Columns["Location"], reportDataSet.Tables["SubDetail"].Columns["BatchNo"]};
					reportDataSet.Relations.Add("DetailSubdetailRelation", detailKeyColumns2, subDetailKeyColumns2);
				}
				if (myCriteria.ByLocation && !myCriteria.ShowBatch)
				{
					DataColumn[] detailKeyColumns2 = new DataColumn[] {reportDataSet.Tables["Detail"].Columns["ItemCode"], reportDataSet.Tables["Detail"].Columns["UOM"], reportDataSet.Tables["Detail"].Columns["Location"]};
					DataColumn[] subDetailKeyColumns2 = new DataColumn[] {reportDataSet.Tables["SubDetail"].Columns["ItemCode"], reportDataSet.Tables["SubDetail"].Columns["UOM"], reportDataSet.Tables["SubDetail"].Columns["Location"]};
					reportDataSet.Relations.Add("DetailSubdetailRelation", detailKeyColumns2, subDetailKeyColumns2);
				}
				if (!myCriteria.ByLocation && myCriteria.ShowBatch)
				{
					DataColumn[] detailKeyColumns2 = new DataColumn[] {reportDataSet.Tables["Detail"].Columns["ItemCode"], reportDataSet.Tables["Detail"].Columns["UOM"], reportDataSet.Tables["Detail"].Columns["BatchNo"]};
					DataColumn[] subDetailKeyColumns2 = new DataColumn[] {reportDataSet.Tables["SubDetail"].Columns["ItemCode"], reportDataSet.Tables["SubDetail"].Columns["UOM"], reportDataSet.Tables["SubDetail"].Columns["BatchNo"]};
					reportDataSet.Relations.Add("DetailSubdetailRelation", detailKeyColumns2, subDetailKeyColumns2);
				}
			}
			else
			{
				// Without criteria, the keys match the case where neither location nor batch is
				// shown.
				DataColumn[] detailKeyColumns2 = new DataColumn[] {reportDataSet.Tables["Detail"].Columns["ItemCode"], reportDataSet.Tables["Detail"].Columns["UOM"]};
				DataColumn[] subDetailKeyColumns2 = new DataColumn[] {reportDataSet.Tables["SubDetail"].Columns["ItemCode"], reportDataSet.Tables["SubDetail"].Columns["UOM"]};
				reportDataSet.Relations.Add("DetailSubdetailRelation", detailKeyColumns2, subDetailKeyColumns2);
			}
		}

		/// <summary>
		/// Builds a one-row table of fixed English texts describing the options. At least one text
		/// is compared literally elsewhere ("Show Default Report UOM" in
		/// ReportTypeHandler.BeforePrint), so changing these strings changes how the report
		/// behaves.
		/// </summary>
		private DataTable GenerateReportOptions()
		{
			DataTable reportOptionTable = new DataTable("Report Option");
			reportOptionTable.Columns.Add("Criteria", typeof(string));
            reportOptionTable.Columns.Add("GroupBy", typeof(string));
            reportOptionTable.Columns.Add("PrintActiveItem", typeof(string));
            reportOptionTable.Columns.Add("PrintInactiveItem", typeof(string));
            reportOptionTable.Columns.Add("ByLocation", typeof(string));
            reportOptionTable.Columns.Add("UOMOption", typeof(string));
            reportOptionTable.Columns.Add("ShowBatch", typeof(string));
            reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionTable.Columns.Add("IncludeZeroBalance", typeof(string));
            reportOptionTable.Columns.Add("IncludeNonTransactionItem", typeof(string));

			if (myCriteria != null)
			{
				string criteriaText = "";

				// Every readable line ends with a newline, the last one included; criteriaText
				// stays empty if there are no lines.
				foreach (string criteria in myCriteria.ReadableTextArray)
				{
					criteriaText += criteria + Environment.NewLine;
				}
				DataRow reportOptionRow = reportOptionTable.NewRow();
				reportOptionRow.BeginEdit();
				reportOptionRow["Criteria"] = criteriaText;
                if (myCriteria.GroupBy == GroupByItemGroupTypeOption.None)
                {
                    reportOptionRow["GroupBy"] = "None";
                }
                else if (myCriteria.GroupBy == GroupByItemGroupTypeOption.ItemGroup)
                {
                    reportOptionRow["GroupBy"] = "Item Group";
                }
                else if (myCriteria.GroupBy == GroupByItemGroupTypeOption.ItemType)
                {
                    reportOptionRow["GroupBy"] = "Item Type";
                }
                else
                {
                    // Any GroupBy value other than the three named ones prints as Location.
                    reportOptionRow["GroupBy"] = "Location";
                }
				
                if (myCriteria.ActiveItem)
                {
                    reportOptionRow["PrintActiveItem"] = "Yes";
                }
                else
                {
                    reportOptionRow["PrintActiveItem"] = "No";
                }
				
                if (myCriteria.InactiveItem)
                {
                    reportOptionRow["PrintInactiveItem"] = "Yes";
                }
                else
                {
                    reportOptionRow["PrintInactiveItem"] = "No";
                }
			
                if (myCriteria.ByLocation)
				{
                    reportOptionRow["ByLocation"] = "Yes";
				}
				else
                {
                    reportOptionRow["ByLocation"] = "No";
                }
			    
				if (myCriteria.UOMOption == UOMOptions.ShowMultiUOM)
                {
                    reportOptionRow["UOMOption"] = "Show Multi-UOM";
                }
                else if (myCriteria.UOMOption == UOMOptions.ShowDefaultReportUOM)
                {
                    reportOptionRow["UOMOption"] = "Show Default Report UOM";
                }
                else 
                {
                    // Any UOM option other than multi-UOM or default report UOM is labelled
                    // smallest UOM, as in GetOtherOptionsText.
                    reportOptionRow["UOMOption"] = "Show Smallest UOM";
                }

				if (myCriteria.ShowBatch)
				{
                    reportOptionRow["ShowBatch"] = "Show Batch";
				}
				else
                {
                    reportOptionRow["ShowBatch"] = "Don't Show Batch";
                }

				// IsShowCriteria is inherited from ReportCriteria rather than declared in
				// StockStatusCriteria.
				if (myCriteria.IsShowCriteria)
				{
                    reportOptionRow["ShowCriteria"] = "Yes";
				}
				else
				{
                    reportOptionRow["ShowCriteria"] = "No";
				}

                if (myCriteria.IncludeZeroBalance)
                {
                    reportOptionRow["IncludeZeroBalance"] = "Yes";
                }
                else
                {
                    reportOptionRow["IncludeZeroBalance"] = "No";
                }

                if (myCriteria.IncludeNonTransactionItem)
                {
                    reportOptionRow["IncludeNonTransactionItem"] = "Yes";
                }
                else
                {
                    reportOptionRow["IncludeNonTransactionItem"] = "No";
                }

				reportOptionRow.EndEdit();
				reportOptionTable.Rows.Add(reportOptionRow);
			}
			else
			{
				// This fallback row mirrors the field defaults of StockStatusCriteria for the
				// stock options.
				DataRow reportOptionRow = reportOptionTable.NewRow();
				reportOptionRow.BeginEdit();
				reportOptionRow["Criteria"] = "Default Criteria";
                reportOptionRow["GroupBy"] = "None";
                reportOptionRow["PrintActiveItem"] = "Yes";
                reportOptionRow["PrintInactiveItem"] = "No";
				reportOptionRow["ByLocation"] = "Yes";
                reportOptionRow["UOMOption"] = "Show Multi-UOM";
                reportOptionRow["ShowBatch"] = "Don't Show Batch";
                reportOptionRow["ShowCriteria"] = "No";
                reportOptionRow["IncludeZeroBalance"] = "No";
                reportOptionRow["IncludeNonTransactionItem"] = "No";
				reportOptionRow.EndEdit();
				reportOptionTable.Rows.Add(reportOptionRow);
			}
			return reportOptionTable;
        }
        #endregion  PrintReport
    }
}
