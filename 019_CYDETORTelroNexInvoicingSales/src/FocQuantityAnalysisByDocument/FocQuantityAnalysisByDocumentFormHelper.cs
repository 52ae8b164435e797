/*
 * Coordinates the FOC quantity by document report form: it keeps the criteria and report options,
 * runs the analysis, and shapes the result for printing and design. Create builds the helper and
 * then sets the database setting; the constructor loads saved criteria and report options, falling
 * back to new defaults. Inquire or InquireReportBuilder creates a FocQuantityAnalysisByDocument,
 * passes it the dates and the criteria's filters, and keeps its DataSet and result table.
 * GetReportDataSource copies that table as Master, adds grouping and sorting columns chosen by the
 * criteria, and adds a report-option table, so an inquiry must run before it or DesignReport.
 */
using System;
using System.IO;
using System.Data;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.FocQuantityAnalysisByDocument {
	public class FocQuantityAnalysisByDocumentFormHelper {
		
		protected DBSetting myDBSetting;
		protected FocQuantityAnalysisByDocumentFormCriteria myCriteria;
      /// <summary>
      /// Loaded from a per-user setting file in the constructor and written back by
      /// SaveReportOption; callers can read it but not replace it.
      /// </summary>
      private BasicReportOption myReportOption;

      /// <summary>
      /// Report type name passed to both DocumentReportDataSet and ReportTool.DesignReport, so both
      /// work with the same type.
      /// </summary>
      public const string ReportType = "Foc Quantity Analysis By Document";
      private DataSet mydsFocQuantityAnalysisByDocument;
      private DateEdit myFromDate;
      private DateEdit myToDate;
      /// <summary>
      /// Refers to the table inside the DataSet from the last inquiry, not a copy, so edits to it
      /// also show in dsFocQuantityAnalysisByDocument. It is null when no DataSet came back.
      /// </summary>
      protected DataTable myMasterDataTable;

      public FocQuantityAnalysisByDocumentFormCriteria Criteria {
			get {
				return myCriteria;
			}
			set {
				myCriteria = value;
			}
		}

      public BasicReportOption ReportOption {
         get {
            return myReportOption;
         }
      }

      public DataTable MasterDataTable {
         get {
            return myMasterDataTable;
         }
         set {
            myMasterDataTable = value;
         }
      }

      public DataSet dsFocQuantityAnalysisByDocument {
         get {
            return mydsFocQuantityAnalysisByDocument;
         }
      }

		/// <summary>
		/// Internal, so outside code goes through Create. Each load sits in a catch that ignores
		/// every exception, including a failed cast. A missing or unreadable settings file
		/// therefore leaves the field null, and a new default object is made.
		/// </summary>
		internal FocQuantityAnalysisByDocumentFormHelper() {
			try {
            myCriteria = (FocQuantityAnalysisByDocumentFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "FocQuantityAnalysisByDocumentFormCriteria.setting");
			} catch (Exception) {
			}
			if (myCriteria == null) {
            myCriteria = new FocQuantityAnalysisByDocumentFormCriteria();
			}

			try {
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("FocQuantityAnalysisByDocumentReportOption.setting");
			} catch (Exception) {
			}
			if (myReportOption == null) {
				myReportOption = new BasicReportOption();
			}
		}

		/// <summary>
		/// Only the SQL server type is accepted; any other throws ArgumentException before a helper
		/// exists. The database setting is assigned after construction.
		/// </summary>
		public static FocQuantityAnalysisByDocumentFormHelper Create(DBSetting aDBSetting) {
			FocQuantityAnalysisByDocumentFormHelper FocQuantityAnalysisByDocumentFormHelper;
			if (aDBSetting.ServerType == DBServerType.SQL) {
				FocQuantityAnalysisByDocumentFormHelper = new FocQuantityAnalysisByDocumentFormHelper();
			} else {
				throw new ArgumentException(string.Format("Server type: {0} not supported.", aDBSetting.ServerType));
			}

			FocQuantityAnalysisByDocumentFormHelper.myDBSetting = aDBSetting;
			return FocQuantityAnalysisByDocumentFormHelper;
		}

      public void Inquire( 
      DateEdit fromDate,
      DateEdit toDate) {            

			myFromDate = fromDate;
         myToDate = toDate;
			// The dates are copied into the criteria, whose setters drop the time, so
			// ReportOptions and the saved criteria show the range used by this inquiry.
			myCriteria.FromDate = fromDate.DateTime;
         myCriteria.ToDate = toDate.DateTime;
         // A new analysis object is made for each inquiry, so no results carry over from a
         // previous run.
         FocQuantityAnalysisByDocument FocQuantityAnalysisByDocument = FocQuantityAnalysisByDocument.Create(myDBSetting);
			FocQuantityAnalysisByDocument.Inquire(
            myFromDate 
          , myToDate 
          , myCriteria.DebtorFilter 
          , myCriteria.SalesAgentFilter 
          , myCriteria.AreaFilter
          , myCriteria.DebtorTypeFilter
          , myCriteria.ItemFilter
          , myCriteria.ItemGroupFilter
          , myCriteria.ItemTypeFilter 
          , myCriteria.CancelledDocumentOption );
			// The table is looked up by the shared table name. A null DataSet sets MasterDataTable
			// to null rather than leaving the previous table.
			mydsFocQuantityAnalysisByDocument = FocQuantityAnalysisByDocument.DsFocQuantityAnalysisByDocument;
			if (mydsFocQuantityAnalysisByDocument != null) {
				myMasterDataTable = mydsFocQuantityAnalysisByDocument.Tables[FocQuantityAnalysisByDocument.FOCQUANTITYANALYSISBYDOCUMENTTABLENAME];
			} else {
				this.myMasterDataTable = null;
			}
		}

		/// <summary>
		/// Runs the same inquiry without the form, using the saved filters and a default range from
		/// 1 January of the current year to today. Unlike Inquire, it does not write these dates
		/// into the criteria.
		/// </summary>
		public void InquireReportBuilder() {
			myFromDate = new DateEdit();
			myFromDate.DateTime = new DateTime(DateTime.Now.Year, 1, 1);
			// If the fiscal year's ActualDataStartDate is later than 1 January, the from date
			// moves up to it; an earlier start date leaves 1 January in place.
			DateTime actualDataStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
			if (myFromDate.DateTime < actualDataStartDate) {
				myFromDate.DateTime = actualDataStartDate;
			}

			myToDate = new DateEdit();
			// Date only, so the to date is today at midnight.
			myToDate.DateTime = DateTime.Now.Date;

         FocQuantityAnalysisByDocument FocQuantityAnalysisByDocument = FocQuantityAnalysisByDocument.Create(myDBSetting);
			FocQuantityAnalysisByDocument.Inquire(
            myFromDate 
          , myToDate 
          , myCriteria.DebtorFilter 
          , myCriteria.SalesAgentFilter 
          , myCriteria.AreaFilter
          , myCriteria.DebtorTypeFilter
          , myCriteria.ItemFilter
          , myCriteria.ItemGroupFilter
          , myCriteria.ItemTypeFilter 
          , myCriteria.CancelledDocumentOption );
         mydsFocQuantityAnalysisByDocument = FocQuantityAnalysisByDocument.DsFocQuantityAnalysisByDocument;
			if (mydsFocQuantityAnalysisByDocument != null) {
				myMasterDataTable = mydsFocQuantityAnalysisByDocument.Tables[FocQuantityAnalysisByDocument.FOCQUANTITYANALYSISBYDOCUMENTTABLENAME];
			} else {
				this.myMasterDataTable = null;
			}
         
		}

		/// <summary>
		/// The criteria are saved together with the database setting, while SaveReportOption saves
		/// the report option as a user setting without it.
		/// </summary>
		public void SaveSetting() {
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "FocQuantityAnalysisByDocumentFormCriteria.setting");
		}

		public void SaveReportOption() {
			PersistenceUtil.SaveUserSetting(myReportOption, "FocQuantityAnalysisByDocumentReportOption.setting");
		}

		/// <summary>
		/// Builds a one-row table of the options shown on the report: the criteria's readable text,
		/// the date range, and fixed English labels for the sort and group choices. An option value
		/// that none of the chains matches leaves its cell DBNull.
		/// </summary>
		public DataTable ReportOptions() {
			DataTable dtReport = new DataTable("Report Option");
			dtReport.Columns.Add("Criteria", typeof(string));            
			dtReport.Columns.Add("FromDate", typeof(DateTime));
			dtReport.Columns.Add("ToDate", typeof(DateTime));
			dtReport.Columns.Add("SortBy", typeof(string) );
			dtReport.Columns.Add("GroupBy", typeof(string) );
			dtReport.Columns.Add("ShowCriteria", typeof(string) );
      
			if (Criteria != null) {
				DataRow drReport = dtReport.NewRow();
				string tsCriteria = "";
				tsCriteria = Criteria.ReadableText;
				drReport["Criteria"] = tsCriteria;

				if (myCriteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.DocumentNo) {
					drReport["SortBy"] = "Document No";
				} else if (myCriteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.DocumentDate) {
					drReport["SortBy"] = "Document Date";
				} else if (myCriteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.DebtorCode) {
					drReport["SortBy"] = "Debtor Code";
				} else if (myCriteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.SalesAgent) {
					drReport["SortBy"] = "Sales Agent";
				} else if (myCriteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.Area) {
					drReport["SortBy"] = "Area";
				} else if (myCriteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.DebtorType) {
					drReport["SortBy"] = "Debtor Type";
            } else if (myCriteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.ItemCode) {
					drReport["SortBy"] = "Item Code";
            } else if (myCriteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.ItemGroup) {
					drReport["SortBy"] = "Item Group";
            } else if (myCriteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.ItemType) {
					drReport["SortBy"] = "Item Type";
				} 
        
				if (myCriteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.None) {
					drReport["GroupBy"] = "None";
				} else if (myCriteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.DebtorCode) {
					drReport["GroupBy"] = "Debtor Code";
				} else if (myCriteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.SalesAgent) {
					drReport["GroupBy"] = "SalesAgent";
				} else if (myCriteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.Area) {
					drReport["GroupBy"] = "Area";
				} else if (myCriteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.DebtorType) {
					drReport["GroupBy"] = "Debtor Type";
            } else if (myCriteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.ItemCode) {
					drReport["GroupBy"] = "Item Code";
            } else if (myCriteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.ItemGroup) {
					drReport["GroupBy"] = "Item Group";
            } else if (myCriteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.ItemType) {
					drReport["GroupBy"] = "Item Type";
				} 

				drReport["FromDate"] = myCriteria.FromDate;
				drReport["ToDate"] = myCriteria.ToDate;
				// Stored as the text Yes or No rather than as a bool.
				drReport["ShowCriteria"] = myCriteria.ShowCriteria == true ? "Yes" : "No";            
				dtReport.Rows.Add(drReport);
			} else {
				DataRow drReport = dtReport.NewRow();
				drReport["Criteria"] = "Default criteria";
				drReport["SortBy"] = "Document No";
				drReport["GroupBy"] = "Item Group";
				drReport["FromDate"] = myCriteria.FromDate;
				drReport["ToDate"] = myCriteria.ToDate;
				drReport["ShowCriteria"] = "No";
				dtReport.Rows.Add(drReport);
			}
			return dtReport;
		}
          
		/// <summary>
		/// The designer gets the same data source as the report itself, so an inquiry must already
		/// have run.
		/// </summary>
		public object GetReportDesignerDataSource() {
			return GetReportDataSource();
		}
      
		/// <summary>
		/// Copies the result table so that the added columns and values don't touch
		/// MasterDataTable, and renames the copy to Master. It then fills SortID and the group
		/// columns for each row according to the criteria.
		/// </summary>
		private object GetReportDataSource() {
			DocumentReportDataSet dsReports = new DocumentReportDataSet(myDBSetting, ReportType, "Master");            
			dsReports.Tables.Add(dsFocQuantityAnalysisByDocument.Tables[FocQuantityAnalysisByDocument.FOCQUANTITYANALYSISBYDOCUMENTTABLENAME].Copy());
			dsReports.Tables[FocQuantityAnalysisByDocument.FOCQUANTITYANALYSISBYDOCUMENTTABLENAME].TableName = "Master";
        
			// The new columns go into Tables[0], which the code treats as the Master table just
			// added.
			dsReports.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
			dsReports.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
			dsReports.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
			dsReports.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
			dsReports.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));
			// SortID holds text, so numbers sort as strings; for example, 10 sorts before 9.
			// Dates are written year first, so they sort in date order.
			foreach (DataRow dr in dsReports.Tables[0].Rows) {
				if (Criteria != null) {
					if (Criteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.DocumentNo) {
						dr["SortID"] = dr["DocNo"].ToString();
					} else if (Criteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.DocumentDate) {
						// The invariant culture keeps the text the same on every machine; a time
						// of 09:30:00 gives 093000 as the last six characters. A value that is not
						// a DateTime, such as DBNull, falls back to ToString, which for DBNull is
						// empty.
						dr["SortID"] = dr["DocDate"] is DateTime ? ((DateTime)dr["DocDate"]).ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture) : dr["DocDate"].ToString();
					} else if (Criteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.DebtorCode) {
						dr["SortID"] = dr["DebtorCode"].ToString();
					} else if (Criteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.SalesAgent) {
						dr["SortID"] = dr["SalesAgent"].ToString();
					} else if (Criteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.Area) {
						dr["SortID"] = dr["AreaCode"].ToString();
					} else if (Criteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.DebtorType) {
						dr["SortID"] = dr["DebtorType"].ToString();
					} else if (Criteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.ItemCode) {
						dr["SortID"] = dr["ItemCode"].ToString();
					} else if (Criteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.ItemGroup) {
						dr["SortID"] = dr["ItemGroup"].ToString();
					} else if (Criteria.SortBy == FocQuantityAnalysisByDocumentSortByOption.ItemType) {
						dr["SortID"] = dr["ItemType"].ToString();
					} 


					// GroupID takes the raw code value, GroupIDName the localized option name
					// followed by " :", and GroupIDDescription the matching description column as
					// text. With GroupBy set to None, no branch matches and the group columns stay
					// DBNull.
					if (Criteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.DebtorCode) {
						dr["GroupID"] = dr["DebtorCode"];
						dr["GroupIDName"] = Localizer.GetString(FocQuantityAnalysisByDocumentGroupByOption.DebtorCode) + " :";
						dr["GroupIDDescription"] = dr["DebtorName"].ToString();
						dr.EndEdit();
					} else if (Criteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.SalesAgent) {
						dr["GroupID"] = dr["SalesAgent"];
						dr["GroupIDName"] = Localizer.GetString(FocQuantityAnalysisByDocumentGroupByOption.SalesAgent) + " :";
						dr["GroupIDDescription"] = dr["SalesAgentDescription"].ToString();
						dr.EndEdit();
					} else if (Criteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.Area) {
						dr["GroupID"] = dr["AreaCode"];
						dr["GroupIDName"] = Localizer.GetString(FocQuantityAnalysisByDocumentGroupByOption.Area) + " :";
						dr["GroupIDDescription"] = dr["AreaDescription"].ToString();
						dr.EndEdit();
					} else if (Criteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.DebtorType) {
						dr["GroupID"] = dr["DebtorType"];
						dr["GroupIDName"] = Localizer.GetString(FocQuantityAnalysisByDocumentGroupByOption.DebtorType) + " :";
						dr["GroupIDDescription"] = dr["DebtorTypeDescription"].ToString();
						dr.EndEdit();
                  } else if (Criteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.ItemCode) {
						dr["GroupID"] = dr["ItemCode"];
						dr["GroupIDName"] = Localizer.GetString(FocQuantityAnalysisByDocumentGroupByOption.ItemCode) + " :";
						dr["GroupIDDescription"] = dr["ItemDescription"].ToString();
						dr.EndEdit();
                  } else if (Criteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.ItemGroup) {
						dr["GroupID"] = dr["ItemGroup"];
						dr["GroupIDName"] = Localizer.GetString(FocQuantityAnalysisByDocumentGroupByOption.ItemGroup) + " :";
						dr["GroupIDDescription"] = dr["ItemGroupDescription"].ToString();
						dr.EndEdit();
                  } else if (Criteria.GroupBy == FocQuantityAnalysisByDocumentGroupByOption.ItemType) {
						dr["GroupID"] = dr["ItemType"];
						dr["GroupIDName"] = Localizer.GetString(FocQuantityAnalysisByDocumentGroupByOption.ItemType) + " :";
						dr["GroupIDDescription"] = dr["ItemTypeDescription"].ToString();
						dr.EndEdit();
					} 

					
				} else {
					// Without criteria, the rows are grouped by item code and sorted by document
					// number.
					dr["GroupID"] = dr["ItemCode"];
					dr["GroupIDName"] = Localizer.GetString(FocQuantityAnalysisByDocumentGroupByOption.ItemCode) + " :";
					dr["GroupIDDescription"] = dr["ItemDescription"].ToString(); ;
					dr["SortID"] = dr["DocNo"].ToString();
					dr.EndEdit();
				}                
			}
			// The report-option table is added after the rows are filled, followed by the default
			// tables from DocumentReportDataSet.
			dsReports.Tables.Add(ReportOptions());
         dsReports.AddDefaultTables();
			return dsReports;
		}

		/// <summary>
		/// Builds a fresh data source from the last inquiry each time the designer opens.
		/// </summary>
		public void DesignReport() {
			ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}
     

	  

	}
}
