/*
 * Holds the saved options for the commission-by-collection report and drives the report from those
 * options. CommissionByCollectionCriteria carries the date range, the four filters, the sort order
 * and the age-basis flag, and is persisted between sessions. CommissionByCollectionFormHelper
 * loads the saved criteria, turns them into SQL filters and parameters, and runs
 * CommissionByCollection. It keeps the returned "Commission" table and later copies it into a
 * report data set as "Master", together with a one-row "Report Option" table. Inquire or
 * InquireReportBuilder must run before GetReportDataSource or DesignReport, because those read the
 * data set an inquiry leaves behind.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraReports.Parameters;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.CommissionByCollection
{
	/// <summary>
	/// The helper saves this object to "CommissionByCollectionCriteria.setting" and loads it back
	/// in its constructor.
	/// </summary>
	[Serializable]
	public class CommissionByCollectionCriteria : ReportCriteria
	{
		protected ListingSortByOption myListingSortByOption;
		private DateTime myToDate;
		private DateTime myFromDate;


		private bool myUseDueDateToCalculateAge;

		public DateTime ToDate
		{
			get { return myToDate; }
			// Only the date part is kept, so a value at 15:30 is stored as midnight of the same
			// day before it becomes the @ToDate parameter.
			set { myToDate = value.Date; }
		}

		public DateTime FromDate
		{
			get { return myFromDate; }
			set { myFromDate = value.Date; }
		}

		/// <summary>
		/// The first argument is the table alias the filter is written against: "d" is the vDebtor
		/// join and "i" the invoice or debit-note join in the commission query.
		/// </summary>
		Filter myDebtorFilter = new Filter("d","DebtorCode", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
		public Filter DebtorFilter 
		{
			get { return myDebtorFilter; }
			set { myDebtorFilter = value; }
		}

		Filter mySalesAgentFilter = new Filter("i", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
		public Filter SalesAgentFilter 
		{
			get { return mySalesAgentFilter; }
			set { mySalesAgentFilter = value; }
		}

		Filter myAreaFilter = new Filter("d", "DebtorAreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
		public Filter AreaFilter 
		{
			get { return myAreaFilter; }
			set { myAreaFilter = value; }
		}

		Filter myDebtorTypeFilter = new Filter("d", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);
		public Filter DebtorTypeFilter 
		{
			get { return myDebtorTypeFilter; }
			set { myDebtorTypeFilter = value; }
		}

		public ListingSortByOption SortBy
		{
			get { return myListingSortByOption; }
			set { myListingSortByOption = value; }
		}

		/// <summary>
		/// When true, age is counted from the document's DueDate rather than its DocDate; the flag
		/// is passed through to the query and also printed in the report options.
		/// </summary>
		public bool UseDueDateToCalculateAge
		{
			get { return myUseDueDateToCalculateAge; }
			set { myUseDueDateToCalculateAge = value; }
		}

		/// <summary>
		/// Adds the date range lines first, then adds only the filters whose readable text is
		/// non-empty, so unused filters leave no blank line in the printed criteria.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList strArray = base.GetFilterOptionsText();
			strArray.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
			strArray.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myToDate.ToLongDateString()));

			string filter = myDebtorFilter.BuildReadableText(false);
			if (filter.Length > 0)
				strArray.Add(filter);

			filter = mySalesAgentFilter.BuildReadableText(false);
			if (filter.Length > 0)
				strArray.Add(filter);

			filter = myAreaFilter.BuildReadableText(false);
			if (filter.Length > 0)
				strArray.Add(filter);

			filter = myDebtorTypeFilter.BuildReadableText(false);
			if (filter.Length > 0)
				strArray.Add(filter);

			return strArray;
		}

		/// <summary>
		/// The sort order is the only report-specific option added to the base list.
		/// </summary>
		protected override ArrayList GetReportOptionsText() 
		{
			ArrayList strArray = base.GetReportOptionsText();
			strArray.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
			return strArray;
		}

	}

	public class CommissionByCollectionFormHelper
	{
		public const string ReportType = "Commission By Collection";

		protected DBSetting myDBSetting;

		protected CommissionByCollectionCriteria myCriteria = null;
		private BasicReportOption myReportOption;
		private DataTable myDtblCommission;
		private DataSet mydsCommission = null;

		DataColumn myColumn = new DataColumn();

		/// <summary>
		/// Sort order that was built into the SQL SortID column at the last inquiry, so that
		/// FilterByReportOptions can tell whether SortID must be rebuilt after the user changes the
		/// sort.
		/// </summary>
		private int sortIDWhenInquiry;

		UserAuthentication myUserAuthentication;

		public CommissionByCollectionCriteria Criteria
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

		public DataTable DtblCommission
		{
			get { return myDtblCommission; }
		}

		public DataSet dsOverdueLetter
		{
			get { return mydsCommission; }
		}

		/// <summary>
		/// Falls back to fresh defaults when no saved criteria or report option can be loaded.
		/// </summary>
		internal CommissionByCollectionFormHelper(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;

			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

			myCriteria = (CommissionByCollectionCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "CommissionByCollectionCriteria.setting");
			if (myCriteria == null)
				myCriteria = new CommissionByCollectionCriteria();

			myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("CommissionByCollectionReportOption.setting");
			if (myReportOption == null)
				myReportOption = new BasicReportOption();
		}

		public void SaveSetting()
		{
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "CommissionByCollectionCriteria.setting");
		}

		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "CommissionByCollectionReportOption.setting");
		}

		/// <summary>
		/// Runs the user's query: builds the filter SQL and date parameters on one command, then
		/// reads the "Commission" table from the result, or null if no data set was returned.
		/// </summary>
		public void Inquire()
		{
			SqlCommand cmd = new SqlCommand();

			sortIDWhenInquiry = (int)Criteria.SortBy;

			SearchCriteria searchCriteria = new SearchCriteria();
			searchCriteria.AddFilter(myCriteria.DebtorFilter);
			searchCriteria.AddFilter(myCriteria.AreaFilter);
			searchCriteria.AddFilter(myCriteria.DebtorTypeFilter);
			searchCriteria.AddFilter(myCriteria.SalesAgentFilter);

			string filterSQL = searchCriteria.BuildSQL(cmd);
			// Adds the sales-agent restriction from the user's authentication on i.SalesAgent; it
			// is written into the same command as the filter SQL.
			string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "i.SalesAgent");

            cmd.Parameters.AddWithValue("@FromDate", Criteria.FromDate);
            cmd.Parameters.AddWithValue("@ToDate", Criteria.ToDate);

            // Joins the filter SQL and the agent SQL with AND, skipping either part when it is
            // empty, so the query never receives a dangling AND.
            string myWhereSQL = filterSQL;
            if (agentSQL != "")
            {
                if (myWhereSQL != "") myWhereSQL += " AND " + agentSQL;
                else myWhereSQL = agentSQL;
            }

            CommissionByCollection apAge = CommissionByCollection.Create(myDBSetting);
            apAge.Inquire(cmd, false, myWhereSQL, (int)Criteria.SortBy, Criteria.UseDueDateToCalculateAge);
            mydsCommission = apAge.CommissionDataSet;

			if(mydsCommission != null)
				myDtblCommission = mydsCommission.Tables[CommissionByCollection.COMMISSIONTABLENAME];
			else
				myDtblCommission = null;
		}

		/// <summary>
		/// Fetches sample data for the report designer: payments from 1 January of the current year
		/// to today, with no filters, sort value 0 and the row limit for report building turned on.
		/// </summary>
		public void InquireReportBuilder()
		{
            SqlCommand cmd = new SqlCommand();
            DateTime fromDate = new DateTime(DateTime.Now.Year, 1, 1);
            DateTime toDate = DateTime.Now.Date;
            sortIDWhenInquiry = 0;

            cmd.Parameters.AddWithValue("@FromDate", fromDate);
            cmd.Parameters.AddWithValue("@ToDate", toDate);

            CommissionByCollection apAge = CommissionByCollection.Create(myDBSetting);
            apAge.Inquire(cmd, true, "", 0, false);
            mydsCommission = apAge.CommissionDataSet;

            if (mydsCommission != null)
                myDtblCommission = mydsCommission.Tables[CommissionByCollection.COMMISSIONTABLENAME];
            else
                myDtblCommission = null;
        }

		public object GetReportDesignerDataSource()
		{
			return GetReportDataSource();
		}

		/// <summary>
		/// Rebuilds the SortID column on the report copy when the current sort differs from the one
		/// used at inquiry, so a sort change does not need a new query.
		/// </summary>
		void FilterByReportOptions(DataTable tblPayment)
		{
			if ((int)Criteria.SortBy != sortIDWhenInquiry)
			{
				//Update SortID Value based on SortBy
				string usingColumn = String.Empty;

				// An empty table keeps the SortID column that came from SQL.
				if (tblPayment != null && tblPayment.Rows.Count > 0)
				{
					tblPayment.Columns.Remove("SortID");

					switch (Criteria.SortBy)
					{
						case ListingSortByOption.DocNo:
							createNewColumn(tblPayment, "SortID", "SortID", "System.String"); 
							usingColumn = "DocNo";
							break;
						case ListingSortByOption.DocDate:
							createNewColumn(tblPayment, "SortID", "SortID", "System.DateTime"); 
							usingColumn = "DocDate";
							break;
					}

					foreach (DataRow row in tblPayment.Rows)
					{
						row["SortID"] = row[usingColumn].ToString();
					}
				}
			}
		}

		/// <summary>
		/// Works on a copy of the inquired table, so renaming it to "Master" and rebuilding SortID
		/// leave DtblCommission unchanged.
		/// </summary>
		private object GetReportDataSource()
		{
			DocumentReportDataSet crvDataSource = new DocumentReportDataSet(myDBSetting, ReportType, "Master");

			crvDataSource.Tables.Add(dsOverdueLetter.Tables[CommissionByCollection.COMMISSIONTABLENAME].Copy());
			crvDataSource.Tables[CommissionByCollection.COMMISSIONTABLENAME].TableName = "Master";

			crvDataSource.Tables.Add(ReportOptions());
			FilterByReportOptions(crvDataSource.Tables["Master"]);
			crvDataSource.AddDefaultTables();

			return crvDataSource;
		}

		/// <summary>
		/// Builds a single-row table that the report layout reads for the criteria text and option
		/// values.
		/// </summary>
		public DataTable ReportOptions()
		{
			DataTable dtblReportOption = new DataTable();
			dtblReportOption.TableName = "Report Option";

			createNewColumn(dtblReportOption, "Criteria", "Criteria", "System.String");
			createNewColumn(dtblReportOption, "FromDate", "Show Criteria", "System.DateTime");
			createNewColumn(dtblReportOption, "ToDate", "Show Criteria", "System.DateTime");
			createNewColumn(dtblReportOption, "ShowCriteria", "Show Criteria", "System.String");

			createNewColumn(dtblReportOption, "UseDueDateToCalculateAge", "Use Due Date to Calculate Age", "System.String");

			DataRow row = dtblReportOption.NewRow();
			row.BeginEdit();

			string criteria = "";
			// Each criteria line ends with "\n", so three lines give three line breaks, including
			// one after the last line.
			foreach (string strCriteria in Criteria.ReadableTextArray)
				criteria += strCriteria + "\n";

			row["Criteria"] = criteria;
			row["FromDate"] = Criteria.FromDate;
			row["ToDate"] = Criteria.ToDate;
			row["ShowCriteria"] = (Criteria.IsShowCriteria) ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);

			row["UseDueDateToCalculateAge"] = (Criteria.UseDueDateToCalculateAge) ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);

			row.EndEdit();

			dtblReportOption.Rows.Add(row);

			return dtblReportOption;
		}

		/// <summary>
		/// Resolves the type from its name, for example "System.DateTime", and each call replaces
		/// the value held in myColumn.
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
		/// The designer opens with the data from the last inquiry.
		/// </summary>
		public void DesignReport()
		{
			ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}

        public virtual string GetParentDebtorSQL(bool IsGetAll)
        {
            return null;
        }
	}
}
