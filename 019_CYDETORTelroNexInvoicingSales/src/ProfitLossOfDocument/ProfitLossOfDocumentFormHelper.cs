/*
 * Builds the data behind the profit and loss by document report and keeps its criteria and report
 * options between sessions. Create picks the SQL helper, attaches the connection and user
 * authentication, and loads the saved criteria or makes new ones. Inquire must run before
 * GetReportDesignerDataSource or DesignReport, because both read the data set Inquire fills. The
 * report data set pairs copies of the Main and ProfitLoss tables, adds a one-row options table,
 * and fills grouping and sorting columns from the criteria. The SQL subclass turns the criteria
 * filters and the user's sales agent access into one WHERE clause.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument {

	public class ProfitLossOfDocumentFormHelper {
		/// <summary>
		/// Passed to ReportTool.DesignReport as the report type, so it must stay the same for the
		/// report to be found again.
		/// </summary>
		public const string ReportType = "Profit & Loss Of Document";
		protected DBSetting myDBSetting;

		protected ProfitLossOfDocumentFormCriteria myCriteria;
		public ProfitLossOfDocumentFormCriteria Criteria {
			get { return this.myCriteria; }
			set { this.myCriteria = value; }
		}

		private BasicReportOption myReportOption;
		public BasicReportOption ReportOption { get { return this.myReportOption; } }

		private DataTable mydtblProfitLossOfDocument;
		public DataTable dtblProfitLossOfDocument { get { return this.mydtblProfitLossOfDocument; } }
		private DataSet mydsProfitLossOfDocument;
		public DataSet dsProfitLossOfDocument { get { return this.mydsProfitLossOfDocument; } }
	
		/// <summary>
		/// Set only by Inquire and passed to the inquiry; ReportOptions prints the dates held in
		/// the criteria instead.
		/// </summary>
		private DateTime myFromDate;
		private DateTime myEndDate;
		protected UserAuthentication myUserAuthentication;

		/// <summary>
		/// Any failure while loading the saved report option is swallowed, and a missing or failed
		/// load falls back to a new BasicReportOption, so ReportOption is never null after
		/// construction.
		/// </summary>
		internal ProfitLossOfDocumentFormHelper() {
			try {
				this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ProfitLossOfDocumentReportOption.setting");
			} catch (Exception) { }
			if (this.myReportOption == null)
				this.myReportOption = new BasicReportOption();

		}

		/// <summary>
		/// Only the SQL server type is supported; any other type throws ArgumentException before
		/// any state is set. If the saved criteria cannot be loaded, the exception is swallowed and
		/// new criteria are built.
		/// </summary>
		public static ProfitLossOfDocumentFormHelper Create(DBSetting dbSetting) {
			ProfitLossOfDocumentFormHelper helper;
			if (dbSetting.ServerType == DBServerType.SQL)
				helper = new ProfitLossOfDocumentFormHelperSQL();
			else
				throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
			helper.myDBSetting = dbSetting;
			helper.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			try {
				helper.myCriteria = (ProfitLossOfDocumentFormCriteria)PersistenceUtil.LoadCriteriaData(dbSetting, "ProfitLossOfDocumentFormCriteria.setting");
			} catch { }
			if (helper.myCriteria == null)
				helper.myCriteria = new ProfitLossOfDocumentFormCriteria(dbSetting);
			else
				helper.myCriteria.DBSetting = dbSetting;
			return helper;
		}
		

		public void Inquire(DateTime fromDate, DateTime endDate) {
			this.myFromDate = fromDate;
			this.myEndDate = endDate;

			// The return value is not kept here; in this class the call only returns null.
			GetDebtorCode(false);

			ArrayList objectList = new ArrayList();
			ProfitLossOfDocument profitLossOfDocument = ProfitLossOfDocument.Create(myDBSetting);
			// An empty list is passed in, and the current criteria drive the inquiry.
			profitLossOfDocument.Inquire(objectList, myFromDate, myEndDate, false, myCriteria);

			this.mydsProfitLossOfDocument = profitLossOfDocument.DsProfitLossOfDocument;
			// Looking up a table name that is not in the set gives null, so a result without a
			// Main table leaves dtblProfitLossOfDocument null.
			this.mydtblProfitLossOfDocument = mydsProfitLossOfDocument.Tables["Main"];
			
		}

		public void SaveSetting() {
			PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myCriteria, "ProfitLossOfDocumentFormCriteria.setting");
		}

		public void SaveReportOption() {
			PersistenceUtil.SaveUserSetting(this.myReportOption, "ProfitLossOfDocumentReportOption.setting");
		}

		public DataTable ReportOptions() {
			
			DataTable table = new DataTable("Report Option");

			DataColumn ColumnCriteria = new DataColumn("Criteria", typeof(string));
			table.Columns.Add(ColumnCriteria);

			DataColumn ColumnSortBy = new DataColumn("SortBy", typeof(string));
			table.Columns.Add(ColumnSortBy);

			DataColumn ColumnGroupBy = new DataColumn("GroupBy", typeof(string));
			table.Columns.Add(ColumnGroupBy);

			DataColumn ColumnFromDate = new DataColumn("FromDate", typeof(DateTime));
			table.Columns.Add(ColumnFromDate);

			DataColumn ColumnToDate = new DataColumn("ToDate", typeof(DateTime ));
			table.Columns.Add(ColumnToDate);

			DataColumn ColumnShowDetail = new DataColumn("ShowDetail", typeof(string));
			table.Columns.Add(ColumnShowDetail);

			DataColumn ColumnShowCriteria = new DataColumn("ShowCriteria", typeof(string));
			table.Columns.Add(ColumnShowCriteria);

			DataColumn ColumnShowOriginCurrency = new DataColumn("ShowOriginCurrency", typeof(string));
			table.Columns.Add(ColumnShowOriginCurrency);

			DataColumn ColumnCancelledStatus = new DataColumn("CancelledStatus", typeof(string));
			table.Columns.Add(ColumnCancelledStatus);

			// Builds one row that the report prints as a summary of the options chosen.
			if (Criteria != null)
			{
				string strCriteria = "";
				strCriteria = Criteria.ReadableText;

				DataRow row = table.NewRow();
				row["Criteria"] = strCriteria;
				row["ShowOriginCurrency"] = myCriteria.ShowOriginCurrency ? "Yes" : "No";
				// Only the two known sort options are mapped; any other value leaves SortBy empty
				// in the row, and a group option not listed below leaves GroupBy empty the same
				// way.
				if (Criteria.SortBy == ProfitLossOfDocumentSortByOption.DocumentNo)
				{
					row["SortBy"] = "Document No";
				}
				else if (Criteria.SortBy == ProfitLossOfDocumentSortByOption.DocumentDate)
				{
					row["SortBy"] = "Document Date";
				}

				if (myCriteria.GroupBy == ProfitLossOfDocumentGroupByOption.DebtorCode)
				{
					row["GroupBy"] = "Debtor Code";
				}
				else if (myCriteria.GroupBy == ProfitLossOfDocumentGroupByOption.DebtorType)
				{
					row["GroupBy"] = "Debtor Type";
				}
				else if (myCriteria.GroupBy == ProfitLossOfDocumentGroupByOption.SalesAgent)
				{
					row["GroupBy"] = "Sales Agent";
				}
				else if (myCriteria.GroupBy == ProfitLossOfDocumentGroupByOption.CurrencyCode)
				{
					row["GroupBy"] = "Currency Code";
				}
				else if (myCriteria.GroupBy == ProfitLossOfDocumentGroupByOption.Area)
				{
					row["GroupBy"] = "Area";
				}
				else if (myCriteria.GroupBy == ProfitLossOfDocumentGroupByOption.Date)
				{
					row["GroupBy"] = "Date";
				}
				else if (myCriteria.GroupBy == ProfitLossOfDocumentGroupByOption.Month)
				{
					row["GroupBy"] = "Month";
				}
				else if (myCriteria.GroupBy == ProfitLossOfDocumentGroupByOption.Year)
				{
					row["GroupBy"] = "Year";
				}
				else if (myCriteria.GroupBy == ProfitLossOfDocumentGroupByOption.DocumentType)
				{
					row["GroupBy"] = "Document Type";
				}
				else if (myCriteria.GroupBy == ProfitLossOfDocumentGroupByOption.SalesLocation)
				{
					row["GroupBy"] = "Sales Location";
				}

				// Any value other than UnCancelled or Cancelled is shown as Show All.
				if (myCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
				{
					row["CancelledStatus"] = "Print: Show UnCancelled";
				}
				else if (myCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
				{
					row["CancelledStatus"] = "Print: Show Cancelled,";
				}
				else
				{
					row["CancelledStatus"] = "Print: Show All";
				}

				row["FromDate"] = myCriteria.FromDate;
				row["ToDate"] = myCriteria.EndDate;
				row["ShowDetail"] = myCriteria.ShowDetail ? "Yes" : "No";
				row["ShowCriteria"] = myCriteria.ShowCriteria? "Yes" : "No";

				table.Rows.Add(row);

			}
			else
			{
				DataRow row = table.NewRow();
				row["Criteria"] = "Default criteria";
				row["ShowOriginCurrency"] = "No";
				row["SortBy"] = "Document No";
				row["GroupBy"] = "Debtor Code";
				row["FromDate"] = myCriteria.FromDate;
				row["ToDate"] = myCriteria.EndDate;
				row["ShowDetail"] = "No";
				row["ShowCriteria"] = "No";

				table.Rows.Add(row);
			}
			return table;
		}

		public object GetReportDesignerDataSource() {
			return GetReportDataSource();
		}

		private object GetReportDataSource() {
			DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, "Profit Loss Of Document", "Master", "Detail");

			// Copies are added so that renaming them to Master and Detail does not change the
			// tables held by the inquired data set.
			ds.Tables.Add(dsProfitLossOfDocument.Tables["Main"].Copy());
			ds.Tables.Add(dsProfitLossOfDocument.Tables["ProfitLoss"].Copy());
			ds.Tables["Main"].TableName = "Master";
			ds.Tables["ProfitLoss"].TableName = "Detail";

			// The last argument turns off constraint creation, so duplicate DocKey values in
			// Master or Detail rows with no matching master do not throw when the relation is
			// added.
			DataRelation rel = new DataRelation("SummaryControlRelation", ds.Tables["Master"].Columns["DocKey"], ds.Tables["Detail"].Columns["DocKey"], false);
			ds.Relations.Add(rel);

			//Config Custom Columns
			ds.Tables.Add(ReportOptions());
			// These columns go on the first table of the set, whose rows must carry DocNo and
			// DocDate plus the column read for the chosen grouping, such as DebtorCode and
			// DebtorName.
			ds.Tables[0].Columns.Add("GroupID", Type.GetType("System.String"));
			ds.Tables[0].Columns.Add("GroupIDDisplay", Type.GetType("System.String"));
			ds.Tables[0].Columns.Add("GroupIDName", Type.GetType("System.String"));
			ds.Tables[0].Columns.Add("GroupIDDescription", Type.GetType("System.String"));
			ds.Tables[0].Columns.Add("SortID", Type.GetType("System.String"));

			// Config custom GroupIDField
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				if (Criteria != null)
				{
					if (Criteria.SortBy == ProfitLossOfDocumentSortByOption.DocumentNo)
					{
						row["SortID"] = row["DocNo"].ToString();
					}
					else
					{
						// Convert here is the CYDETOR.Data alias, not System.Convert. The
						// fixed-width year, month and day digits make text order match date order,
						// so the report can sort SortID as plain strings.
						DateTime dt = Convert.ToDateTime(row["DocDate"]);
						string strDocDate = dt.ToString("yyyyMMdd");
						row["SortID"] = strDocDate;
					}
					if (Criteria.GroupBy == ProfitLossOfDocumentGroupByOption.Date)
					{
						DateTime dt = Convert.ToDateTime(row["DocDate"]);
						
						// GroupID puts the year first so groups sort in date order, while
						// GroupIDDisplay shows the same day with the day first. The slash in a
						// custom format string is replaced by the culture's date separator.
						row["GroupID"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy/MM/dd");
						row["GroupIDDisplay"] = Convert.ToDateTime(row["DocDate"]).ToString("dd/MM/yyyy");
						row["GroupIDName"] = Localizer.GetString(ProfitLossOfDocumentGroupByOption.Date) + " :";
						row["GroupIDDescription"] = Localizer.GetString(ProfitLossOfDocumentStringId.From) + dt.ToString("dd/MM/yyyy");
						row.EndEdit();
					}
					else if (Criteria.GroupBy == ProfitLossOfDocumentGroupByOption.Month)
					{
						DateTime dt = Convert.ToDateTime(row["DocDate"]);
						// Zero-padded months keep groups in order: month 3 gives the suffix 03, so
						// March sorts before October's 10 within the same year.
						string strGroupID = dt.ToString("yyyyMM");
						row["GroupID"] = strGroupID;
						// The month name comes from CYDETOR.Misc.Utils.NumberToMonth, not from
						// the NumberToMonth method declared in this class.
						row["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(dt.Month) + " " + dt.Year.ToString();
						row["GroupIDName"] = Localizer.GetString(ProfitLossOfDocumentGroupByOption.Month) + " :";
						row["GroupIDDescription"] = Localizer.GetString(ProfitLossOfDocumentStringId.From) + CYDETOR.Misc.Utils.NumberToMonth(dt.Month) + " " + dt.Year.ToString();
						row.EndEdit();
					}
					else if (Criteria.GroupBy == ProfitLossOfDocumentGroupByOption.Year)
					{
						DateTime dt = Convert.ToDateTime(row["DocDate"]);

						row["GroupID"] = dt.Year.ToString();
						row["GroupIDDisplay"] = row["GroupID"];
						row["GroupIDName"] = Localizer.GetString(ProfitLossOfDocumentGroupByOption.Year) + " :";
						row["GroupIDDescription"] = Localizer.GetString(ProfitLossOfDocumentStringId.From) + dt.Year.ToString();
						row.EndEdit();
					}
					else if (Criteria.GroupBy == ProfitLossOfDocumentGroupByOption.DebtorCode)
					{
						// For this and the groupings below, GroupIDDisplay is not set and stays
						// empty.
						row["GroupID"] = row["DebtorCode"];
						row["GroupIDName"] = Localizer.GetString(ProfitLossOfDocumentGroupByOption.DebtorCode) + " :";
						row["GroupIDDescription"] = row["DebtorName"].ToString();
						row.EndEdit();
					}
					else if (Criteria.GroupBy == ProfitLossOfDocumentGroupByOption.CurrencyCode)
					{
						row["GroupID"] = row["CurrencyCode"];
						row["GroupIDName"] = Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode) + " :";
						row["GroupIDDescription"] = row["CurrencyCode"].ToString();
						row.EndEdit();
					}
					else if (Criteria.GroupBy == ProfitLossOfDocumentGroupByOption.SalesAgent)
					{
						row["GroupID"] = row["SalesAgent"];
						row["GroupIDName"] = Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesAgent) + " :";
						row["GroupIDDescription"] = row["SalesAgentDescription"].ToString();
						row.EndEdit();
					}
					else if (Criteria.GroupBy == ProfitLossOfDocumentGroupByOption.DebtorType)
					{
						row["GroupID"] = row["DebtorType"];
						row["GroupIDName"] = Localizer.GetString(ProfitLossOfDocumentGroupByOption.DebtorType) + " :";
						row["GroupIDDescription"] = row["DebtorTypeDescription"].ToString();
						row.EndEdit();
					}
					else if (Criteria.GroupBy == ProfitLossOfDocumentGroupByOption.Area)
					{
						row["GroupID"] = row["AreaCode"];
						row["GroupIDName"] = Localizer.GetString(ProfitLossOfDocumentGroupByOption.Area) + " :";
						row["GroupIDDescription"] = row["AreaCodeDescription"].ToString();
						row.EndEdit();
					}
					else if (Criteria.GroupBy == ProfitLossOfDocumentGroupByOption.DocumentType)
					{
						row["GroupID"] = row["DocType"];
						row["GroupIDName"] = Localizer.GetString(ProfitLossOfDocumentGroupByOption.DocumentType) + " :";
						row["GroupIDDescription"] = row["DocType"].ToString();
						row.EndEdit();
					}
					else if (Criteria.GroupBy == ProfitLossOfDocumentGroupByOption.SalesLocation)
					{
						row["GroupID"] = row["SalesLocation"];
						row["GroupIDName"] = Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation) + " :";
						row["GroupIDDescription"] = row["SalesLocation"].ToString();
						row.EndEdit();
					}
				}
				else
				{
					// With no criteria, rows group by debtor and sort by document date, the same
					// as the GroupBy default shown in ReportOptions.
					row["GroupID"] = row["DebtorCode"];
					row["GroupIDName"] = Localizer.GetString(ProfitLossOfDocumentGroupByOption.DebtorCode) + " :";
					row["GroupIDDescription"] = row["DebtorName"].ToString();
					DateTime dt = Convert.ToDateTime(row["DocDate"]);
					string strDocDate = dt.ToString("yyyyMMdd");
					row["SortID"] = strDocDate;
					row.EndEdit();
				}
				
			}

			// Runs after the custom tables and columns are in place.
			ds.AddDefaultTables();

			return ds;
		}

		/// <summary>
		/// Maps 1 to 12 onto fixed English month names, with no localizing; any other number, such
		/// as 0 or 13, throws a plain Exception.
		/// </summary>
		public static String NumberToMonth(int number)
        {
            if (number == 1)
            {
                return "January";
            }
            else if (number == 2)
            {
                return "February";
            }
            else if (number == 3)
            {
                return "March";
            }
            else if (number == 4)
            {
                return "April";
            }
            else if (number == 5)
            {
                return "May";
            }
            else if (number == 6)
            {
                return "June";
            }
            else if (number == 7)
            {
                return "July";
            }
            else if (number == 8)
            {
                return "August";
            }
            else if (number == 9)
            {
                return "September";
            }
            else if (number == 10)
            {
                return "October"; 
            }
            else if (number == 11)
            {
                return "November";
            }
            else if (number == 12)
            {
                return "December";
            }
            else
            {
                throw new Exception("Invalid Number");
            }
        }

		/// <summary>
		/// Builds a fresh report data source on each call from the last inquiry.
		/// </summary>
		public void DesignReport() {
			TelroNex.Report.ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}

		/// <summary>
		/// In this class the flag is ignored and null is returned.
		/// </summary>
		public virtual DataTable GetDebtorCode(bool IsGetAll) {
			return null;
		}
	}

	public class ProfitLossOfDocumentFormHelperSQL : ProfitLossOfDocumentFormHelper {
		
		/// <summary>
		/// Puts the debtor, area, currency, debtor type, sales agent, project and department
		/// filters into one SearchCriteria and builds its SQL against the given command. If the
		/// filters give A and the access rule gives B, the result is WHERE A AND B; with only B it
		/// is WHERE B.
		/// </summary>
		private string GetWhereSQL(SqlCommand cmd) {
			SearchCriteria searchInvoice = new SearchCriteria();
			searchInvoice.AddFilter(myCriteria.DebtorFilter);
			searchInvoice.AddFilter(myCriteria.AreaFilter);
			searchInvoice.AddFilter(myCriteria.CurrencyFilter);
			searchInvoice.AddFilter(myCriteria.DebtorTypeFilter);
			searchInvoice.AddFilter(myCriteria.SalesAgentFilter);
			searchInvoice.AddFilter(myCriteria.ProjectNoFilter);
			searchInvoice.AddFilter(myCriteria.DepartmentNoFilter);

			string strWhereSQL = searchInvoice.BuildSQL(cmd);
			string strUserAccessRight = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd);

			// The sales agent access filter is always part of the returned clause when it is
			// not empty, with or without other filters.
			if (strUserAccessRight.Length > 0) {
				strWhereSQL = strWhereSQL.Length > 0 ? strWhereSQL + " AND " + strUserAccessRight : strUserAccessRight;
			}

			if (strWhereSQL.Length > 0) {
				return "WHERE " + strWhereSQL;
            }

            // With no filter and no access rule the result is an empty string, so a caller can add
            // it after the FROM clause without checking for it first.
            return "";
		}
	}
}
