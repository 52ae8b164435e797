/*
 * Prints and previews the bonus point adjustment detail listing for a set of detail keys and
 * filter criteria. Create picks a database-specific subclass from the server type and hands it the
 * DB setting and report option; that subclass supplies the data by overriding the virtual load and
 * search methods, which return null or do nothing here. Every print or preview call builds a
 * ReportInfo from the criteria's readable text and loads data through
 * GetDetailListingReportDataSource. That data is wrapped with a one-row Report Option table before
 * being passed to ReportTool. GetWhereSQL turns the criteria into a WHERE fragment for subclasses.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment {
    public class BonusPointAdjustmentReportCommand {
        
        #region Private Members
        
        private BasicReportOption myReportOption;
        
        #endregion Private Members
        
        #region Protected Members
        
        protected DBSetting myDBSetting;
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";
        
        #endregion Protected Members
        
        #region Public Constants
        
        /// <summary>
        /// Used both as the report style name passed to ReportTool and as the data name of the
        /// prepared dataset.
        /// </summary>
        public const string DetailListingReportStyle = "Bonus Point Adjustment Detail Listing";
        
        #endregion Public Constants

        #region Public Properties
        
        public BasicReportOption ReportOption {
            get { return myReportOption; }
        }
        
        /// <summary>
		/// Gets the database setting
		/// </summary>
		public DBSetting DBSetting {
			get { return myDBSetting; }
		}
        
        #endregion Public Properties
        
        #region Factory Creation

        /// <summary>
        /// Only DBServerType.SQL maps to a command, the SQL subclass; any other server type goes to
        /// ThrowServerTypeNotSupportedException. The DB setting and report option are set after
        /// construction, so a subclass constructor cannot see them.
        /// </summary>
        public static BonusPointAdjustmentReportCommand Create(DBSetting dbSetting, BasicReportOption reportOption) {
            BonusPointAdjustmentReportCommand result = null;
            switch (dbSetting.ServerType) {
                case DBServerType.SQL:
                    result = new BonusPointAdjustmentReportCommandSQL();
                    break;
                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }
            result.myDBSetting = dbSetting;
            result.myReportOption = reportOption;
            return result;
        }

        #endregion Factory Creation
        
        #region Where SQL Routine
        
        /// <summary>
        /// Returns the condition without a WHERE keyword, and an empty string when no filter is set
        /// and the cancelled option is All. The date, document and member filters are joined with
        /// MatchAll, and the cancelled option adds one more term. For example, with no filter set
        /// and UnCancelled the result is just " A.Cancelled = 'F' ", while with a date range set it
        /// is the filter SQL followed by AND A.Cancelled = 'F'.
        /// </summary>
        protected string GetWhereSQL(BonusPointAdjustmentDetailReportingCriteria reportingCriteria, SqlCommand cmd) {
            string result = "";
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.AddFilter(reportingCriteria.MemberFilter);
            criteria.MatchAll = true;

            string sqlString = criteria.BuildSQL(cmd);
            if (sqlString.Length > 0) {
                result = sqlString;
            }

            // An option other than UnCancelled or Cancelled, such as All, adds no Cancelled term,
            // so both states come back.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled) {
                if (result.Length > 0) {
                    result += " AND A.Cancelled = 'F' ";
                } else {
                    result = " A.Cancelled = 'F' ";
                }
            } else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled) {
                if (result.Length > 0) {
                    result += " AND A.Cancelled = 'T' ";
                } else {
                    result = " A.Cancelled = 'T' ";
                }
            }
            
            return result;
        }
        #endregion Where SQL Routine
        
        #region Detail Listing Report

		/// <summary>
		/// Without a flag, printing passes false as ReportTool's default-value argument, whereas
		/// the flagless preview passes true; the overloads taking defaultValue let the caller
		/// choose.
		/// </summary>
		public void PrintDetailListingReport(string dtlKeys, BonusPointAdjustmentDetailReportingCriteria criteria) {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BonusPointAdjustmentStringId.BonusPointAdjustmentDetailListing),
                "INV_BP_ADJ_DTLLIST_REPORT_PRINT", "INV_BP_ADJ_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // Data is loaded again through GetDetailListingReportDataSource on every call, so
            // nothing is cached between prints.
            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, false, myReportOption, reportInfo);
        }

		public void PrintDetailListingReport(string dtlKeys, BonusPointAdjustmentDetailReportingCriteria criteria, bool defaultValue) {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BonusPointAdjustmentStringId.BonusPointAdjustmentDetailListing),
                "INV_BP_ADJ_DTLLIST_REPORT_PRINT", "INV_BP_ADJ_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, myReportOption, reportInfo);
        }

		public void PreviewDetailListingReport(string dtlKeys, BonusPointAdjustmentDetailReportingCriteria criteria) {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BonusPointAdjustmentStringId.BonusPointAdjustmentDetailListing),
                "INV_BP_ADJ_DTLLIST_REPORT_PRINT", "INV_BP_ADJ_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // The second boolean stays false in both preview overloads; only the first follows
            // defaultValue.
            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, true, false, myReportOption, reportInfo);
        }
		public void PreviewDetailListingReport(string dtlKeys, BonusPointAdjustmentDetailReportingCriteria criteria, bool defaultValue) {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BonusPointAdjustmentStringId.BonusPointAdjustmentDetailListing),
                "INV_BP_ADJ_DTLLIST_REPORT_PRINT", "INV_BP_ADJ_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, false, myReportOption, reportInfo);
        }
        /// <summary>
        /// Builds the dataset the report layout binds to: a copy of the first loaded table plus a
        /// single-row Report Option table describing the criteria. A null criteria, as passed by
        /// the designer path, is replaced with a fresh default instance so the option row still
        /// gets values.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, BonusPointAdjustmentDetailReportingCriteria criteria, string dataName) {
            DocumentReportDataSet result = new DocumentReportDataSet(myDBSetting, dataName, "Bonus Point Adjustment Master");
            // Copy is needed because a DataTable can belong to only one DataSet; adding the table
            // still owned by dsReportData would throw.
            result.Tables.Add(dsReportData.Tables[0].Copy());
            //adding additional tables to the datasets

            System.Data.DataTable tbOptions = new System.Data.DataTable("Report Option");
            tbOptions.Columns.Add(new DataColumn("Criteria", typeof(string)));
			tbOptions.Columns.Add(new DataColumn("ShowCriteria", typeof(string)));
			tbOptions.Columns.Add(new DataColumn("GroupBy", typeof(string)));
			tbOptions.Columns.Add(new System.Data.DataColumn("SortBy", typeof(string)));
			tbOptions.Columns.Add(new DataColumn("FromDate", typeof(System.DateTime)));
			tbOptions.Columns.Add(new DataColumn("ToDate", typeof(System.DateTime)));
            tbOptions.Columns.Add(new System.Data.DataColumn("DocumentFilterTypeString", typeof(string)));
            tbOptions.Columns.Add(new System.Data.DataColumn("CancelledStatus", typeof(string)));
           
            if (criteria == null) {
				criteria = new BonusPointAdjustmentDetailReportingCriteria();
			}
            DataRow drOption = tbOptions.NewRow();
			drOption["Criteria"] = criteria.ReadableText;
			drOption["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";

			drOption["GroupBy"] = criteria.GroupBy;
			drOption["SortBy"] = criteria.SortBy;
            // Open ends of a date range widen to DateTime.MinValue or MaxValue, and a non-range
            // date filter gives the full span, so the layout always gets two dates; for example a
            // range with only From set yields ToDate = DateTime.MaxValue.
            if (criteria.DateFilter.Type == FilterType.Range) {
                // From counts as empty when null or when its string form is empty; otherwise it
                // has to hold a DateTime for the cast to succeed.
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0) {
                    drOption["FromDate"] = DateTime.MinValue;
                } else {
                    drOption["FromDate"] = (DateTime)criteria.DateFilter.From;
                }

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0) {
                    drOption["ToDate"] = DateTime.MaxValue;
                } else {
                    drOption["ToDate"] = (DateTime)criteria.DateFilter.To;
                }
            } else {
                drOption["FromDate"] = DateTime.MinValue;
                drOption["ToDate"] = DateTime.MaxValue;
            }
            drOption["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            // Anything other than All or Cancelled, including the default UnCancelled, is shown as
            // Show Uncancelled.
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All) {
                drOption["CancelledStatus"] = "Show All";
            } else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled) {
                drOption["CancelledStatus"] = "Show Cancelled";
            } else {
                drOption["CancelledStatus"] = "Show Uncancelled";
            }
            tbOptions.Rows.Add(drOption);
            result.Tables.Add(tbOptions);

            result.AddDefaultTables();//always put this at the end of adding tables
            return result;
        }

		/// <summary>
		/// Rows come only from a subclass override of LoadDetailListingReportData, as the base
		/// version returns null.
		/// </summary>
		public object GetDetailListingReportDataSource(string dtlKeys, BonusPointAdjustmentDetailReportingCriteria criteria) {
            DataSet ds = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(ds, criteria, DetailListingReportStyle);
        }

		/// <summary>
		/// Designer data source: loads layout data through the virtual designer loader and passes
		/// null criteria, so the option row carries default criteria values.
		/// </summary>
		public object GetDetailListingReportDesignerDataSource() {
            DataSet ds = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(ds, null, DetailListingReportStyle);
        }

		protected virtual DataSet LoadDetailListingReportData(string dtlKeys, BonusPointAdjustmentDetailReportingCriteria criteria) {
            return null;
        }
		protected virtual DataSet LoadDetailListingReportDesignerData() {
            return null;
        }
		/// <summary>
		/// Both search hooks do nothing in this class; any search behaviour comes from an override.
		/// </summary>
		public virtual void DetailListingBasicSearch(BonusPointAdjustmentDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName) {
        }
		public virtual void DetailListingAdvanceSearch(AdvancedBonusPointAdjustmentCriteria criteria, DataSet newDS, string checkEditColumnName) {
        }
        #endregion Detail Listing Report
    }
}
