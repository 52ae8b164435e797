/*
 * Produces the outstanding stock assembly order listing report, for printing or preview, on top of
 * a database-specific subclass. Create picks the subclass from the server type and attaches the DB
 * setting after construction. GetWhereSQL turns a criteria object into WHERE text and adds
 * matching parameters to the caller's command. Print and preview build their data source through
 * GetOutstandingListingReportDataSource. That method asks the subclass for a DataSet holding a
 * master and a detail table. It moves them into a DocumentReportDataSet, links them on DocKey and
 * adds a one-row option table. The result is kept and reused until the key list or a layout option
 * changes.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;    

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using CYDETOR.TelroNex.Report;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
	public class StockAssemblyOrderOutstandingReport
	{
		/// <summary>
		/// Loaded from the user's saved setting in the constructor, or a fresh BasicReportOption
		/// when loading fails or yields null; it is passed to every print and preview call.
		/// </summary>
		private BasicReportOption myReportOption;
		protected CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// The relation in PreparingDetailListingReportDataSet looks up tables by these names, so
		/// the subclass's first two result tables must be named "Master" and "Detail".
		/// </summary>
		protected const string MasterTableName = "Master";
		protected const string DetailTableName = "Detail";
        public const string OutstandingReportStyle = "Outstanding Stock Assembly Order";

        /// <summary>
        /// Internal, so instances come through Create. Any exception while loading or casting the
        /// saved option is swallowed, and the null check then supplies defaults.
        /// </summary>
        internal StockAssemblyOrderOutstandingReport()
		{
			try
			{
				myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting("OutstandingStockAssemblyOrderReportOption.setting");
			}
			catch {}
			if (myReportOption == null)
			{
				myReportOption = new BasicReportOption();
			}
		}

		public CYDETOR.Data.DBSetting DBSetting
		{
			get {return myDBSetting;}
		}


		/// <summary>
		/// Only DBServerType.SQL maps to a subclass; other server types are handed to
		/// ThrowServerTypeNotSupportedException. The DB setting is assigned after construction, so
		/// the constructor cannot use myDBSetting.
		/// </summary>
		public static StockAssemblyOrderOutstandingReport Create(CYDETOR.Data.DBSetting dbSetting)
		{
			StockAssemblyOrderOutstandingReport report = null;
			switch (dbSetting.ServerType)
			{
				case DBServerType.SQL :
					report = new StockAssemblyOrderOutstandingSQL();
					break;
				default :
					dbSetting.ThrowServerTypeNotSupportedException();
					break;
			}
			report.myDBSetting = dbSetting;
			return report;
		}

        protected string GetWhereSQL(StockAssemblyOrderOutstandingFormCriteria reportingCriteria, SqlCommand cmd)
        {
            SearchCriteria filterCriteria = new SearchCriteria();

            filterCriteria.AddFilter(reportingCriteria.DocumentNoFilter);
            filterCriteria.AddFilter(reportingCriteria.BomItemCodeFilter);
            filterCriteria.AddFilter(reportingCriteria.ItemGroupFilter);
            filterCriteria.AddFilter(reportingCriteria.ItemTypeFilter);
            filterCriteria.AddFilter(reportingCriteria.LocationFilter);
            filterCriteria.AddFilter(reportingCriteria.ProjectNoFilter);
            filterCriteria.AddFilter(reportingCriteria.DepartmentNoFilter);

            filterCriteria.AddFilter(reportingCriteria.ItemCodeDetailFilter);
            filterCriteria.AddFilter(reportingCriteria.ItemGroupDetailFilter);
            filterCriteria.AddFilter(reportingCriteria.ItemTypeDetailFilter);
            filterCriteria.AddFilter(reportingCriteria.LocationDetailFilter);
            filterCriteria.AddFilter(reportingCriteria.ProjectNoDetailFilter);
            filterCriteria.AddFilter(reportingCriteria.DepartmentNoDetailFilter);
            filterCriteria.MatchAll = true;

            string strCriteria = filterCriteria.BuildSQL(cmd);

            if (reportingCriteria.FromDate != DateTime.MinValue)
            {
                // "AND" is only placed in front when earlier conditions exist, so the text never
                // starts with a dangling AND.
                if (strCriteria != "")
                {
                    strCriteria += " AND ASMOrder.DocDate >= @DocDate1 ";
                }
                else
                {
                    strCriteria += " ASMOrder.DocDate >= @DocDate1 ";
                }

                cmd.Parameters.AddWithValue("@DocDate1", reportingCriteria.FromDate);
            }

            if (reportingCriteria.EndDate != DateTime.MinValue)
            {
                if (strCriteria != "")
                {
                    strCriteria += " AND ASMOrder.DocDate <= @DocDate2 ";
                }
                else
                {
                    strCriteria += " ASMOrder.DocDate <= @DocDate2 ";
                }

                cmd.Parameters.AddWithValue("@DocDate2", reportingCriteria.EndDate);
            }  

            return strCriteria;
        }

        /// <summary>
        /// Cache of the last built data source and the values it was built for. Only the detail key
        /// list, GroupBy, SortBy and ShowCriteria are compared. A call with the same keys and
        /// options but different filters or dates reuses the cached data.
        /// </summary>
        protected object oldDataSource = new object();
        protected string oldDtlKeyList = "";
        protected int oldGroupBy, oldSortBy;
        protected bool oldShowCriteria;
        
        public void PrintOutstandingListingReport(string dtlKeys, StockAssemblyOrderOutstandingFormCriteria criteria, bool isDefaultReport)
        {
            // The key list is compared case-sensitively; any difference in keys or the three
            // options rebuilds the data source and records the new values.
            if (String.Compare(this.oldDtlKeyList, dtlKeys, false) != 0
                                || this.oldGroupBy != criteria.GroupBy || this.oldSortBy != criteria.SortBy || this.oldShowCriteria != criteria.ShowCriteria)
            {
                this.oldDataSource = this.GetOutstandingListingReportDataSource(dtlKeys, criteria);
                this.oldDtlKeyList = dtlKeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.ShowCriteria;
            }

            // The report title comes from the localizer; the two code strings are passed as
            // identifiers for print and export, and the last argument is empty.
            ReportInfo reportInfo = new
                ReportInfo(Localizer.GetString(StockAssemblyOrderOutstandingReportStringId.OutstandingStockAssemblyOrderListingReportTitle),
                "MF_ASMORDER_OUTLIST_REPORT_PRINT", "MF_ASMORDER_OUTLIST_REPORT_EXPORT", "");

            Report.ReportTool.PrintReport(OutstandingReportStyle, this.oldDataSource, this.myDBSetting, isDefaultReport, this.myReportOption, reportInfo);
        }
        
        /// <summary>
        /// Uses the same cache check as PrintOutstandingListingReport, so printing and previewing
        /// the same selection run the data query only once.
        /// </summary>
        public void PreviewOutstandingListingReport(string dtlKeys, StockAssemblyOrderOutstandingFormCriteria criteria, bool isDefaultReport)
        {
            if (String.Compare(this.oldDtlKeyList, dtlKeys, false) != 0
                                || this.oldGroupBy != criteria.GroupBy || this.oldSortBy != criteria.SortBy || this.oldShowCriteria != criteria.ShowCriteria)
            {
                this.oldDataSource = this.GetOutstandingListingReportDataSource(dtlKeys, criteria);
                this.oldDtlKeyList = dtlKeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.ShowCriteria;
            }

            ReportInfo reportInfo = new
                ReportInfo(Localizer.GetString(StockAssemblyOrderOutstandingReportStringId.OutstandingStockAssemblyOrderListingReportTitle),
                "MF_ASMORDER_OUTLIST_REPORT_PRINT", "MF_ASMORDER_OUTLIST_REPORT_EXPORT", "");

            Report.ReportTool.PreviewReport(OutstandingReportStyle, this.oldDataSource, this.myDBSetting, isDefaultReport, false, this.myReportOption, reportInfo);
        }
        
        /// <summary>
        /// Moves, rather than copies, the first two tables of dsReportData into the new set,
        /// because a DataTable can belong to only one DataSet. After the first Remove, the detail
        /// table moves up to index 0, so index 0 is read twice on purpose. The source DataSet is
        /// left without those tables.
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDetailListingReportDataSet(System.Data.DataSet dsReportData, StockAssemblyOrderOutstandingFormCriteria criteria, string dataName)
		{
            CYDETOR.TelroNex.Report.DocumentReportDataSet newDS = null;

            newDS = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, dataName, "Stock Assembly Order Master", "Stock Assembly Order Detail");

            DataTable dtbMaster = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtbMaster);
            newDS.Tables.Add(dtbMaster);

            DataTable dtbDetail = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtbDetail);
            newDS.Tables.Add(dtbDetail);

			// One-row table of layout values for the report; every column is typed string.
			DataTable dtbDSOption = new DataTable("Report Option");
			DataColumn dolCriteria = new DataColumn("Criteria", typeof(string));
			dtbDSOption.Columns.Add(dolCriteria);
			DataColumn dolShowCriteria = new DataColumn("ShowCriteria", typeof(string));
			dtbDSOption.Columns.Add(dolShowCriteria);
			DataColumn dolGroupBy = new DataColumn("GroupBy", typeof(string));
			dtbDSOption.Columns.Add(dolGroupBy);
			DataColumn dolSortBy = new DataColumn("SortBy", typeof(string));
			dtbDSOption.Columns.Add(dolSortBy);
			
			// A null criteria comes from the designer path, which fills the row with fixed sample
			// text instead.
			if (criteria != null)
			{
				DataRow drList = dtbDSOption.NewRow();

				string SN = "";
				string[] SSA;
				SSA = criteria.ReadableTextArray;
				// Joins the criteria lines with "\n" into one string, so the report shows them as
				// a single multi-line field.
				foreach(string SNS in SSA)
				{
					SN = SN + SNS + "\n";
				}

				drList["Criteria"] = SN;
                drList["ShowCriteria"] = (criteria.ShowCriteria ? "Yes" : "No");
				// GroupBy and SortBy are ints stored in string columns, so they arrive as text
				// such as "0" or "4".
				drList["GroupBy"] = criteria.GroupBy;
				drList["SortBy"] = criteria.SortBy;

				dtbDSOption.Rows.Add(drList);
			}
			else
			{
				DataRow drList = dtbDSOption.NewRow();
				
				drList["Criteria"] = "Default criteria";
				drList["ShowCriteria"] = "Yes";
				drList["GroupBy"] = "Debtor Code";
				drList["SortBy"] = "Date";

				dtbDSOption.Rows.Add(drList);
			}

            // Links master and detail on DocKey; the false argument creates no constraints, so
            // detail rows without a matching master do not raise an error.
            DataRelation dataRelation = new DataRelation("MasterDetailRelation", newDS.Tables[MasterTableName].Columns["DocKey"], newDS.Tables[DetailTableName].Columns["DocKey"], false);
            newDS.Relations.Add(dataRelation);
            
			newDS.Tables.Add(dtbDSOption);

            newDS.AddDefaultTables();

            return newDS;
		}

        /// <summary>
        /// Loads data through the subclass, then shapes it; both tables from
        /// LoadOutstandingListingReportData must already be present and named as the constants
        /// expect.
        /// </summary>
        public object GetOutstandingListingReportDataSource(string docKeys, StockAssemblyOrderOutstandingFormCriteria criteria)
        {
            System.Data.DataSet dsReportData = this.LoadOutstandingListingReportData(docKeys, criteria);
            return PreparingDetailListingReportDataSet(dsReportData, criteria, "Outstanding Stock Assembly Order Listing");
        }

        /// <summary>
        /// Same shaping without criteria, so the option row holds the designer defaults.
        /// </summary>
        public object GetOutstandingListingReportDesignerDataSource()
        {
            System.Data.DataSet dsReportData = this.LoadOutstandingListingReportDesignerData();
            return PreparingDetailListingReportDataSet(dsReportData, null, "Outstanding Stock Assembly Order Listing");
        }

        /// <summary>
        /// Returns null in the base class; the subclass chosen by Create supplies the query.
        /// </summary>
        protected virtual System.Data.DataSet LoadOutstandingListingReportData(string docKeys, StockAssemblyOrderOutstandingFormCriteria criteria)
        {
            return null;
        }

        protected virtual System.Data.DataSet LoadOutstandingListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Search hooks that do nothing in the base class and are left for the database-specific
        /// subclass to override.
        /// </summary>
        public virtual void OutstandingListingBasicSearch(StockAssemblyOrderOutstandingFormCriteria criteria, string columnName, System.Data.DataSet newDS,  string chkEditColumnName) { }
        public virtual void BasicSearch(StockAssemblyOrderOutstandingFormCriteria criteria, string columnName, System.Data.DataSet newDS, string chkEditColumnName) { }
        public virtual void CompletedBasicSearch(StockAssemblyOrderOutstandingFormCriteria criteria, string columnName, System.Data.DataSet newDS, string chkEditColumnName) { }
    }
}
