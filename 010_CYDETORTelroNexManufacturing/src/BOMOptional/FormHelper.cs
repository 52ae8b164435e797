/*
 * Drives the search and reporting side of BOM optional records. FormHelper loads persisted print
 * criteria and turns them into a search: the code filter plus an IsActive clause. It runs that
 * search through the command and keeps the result DataSet. To print or design, it copies that
 * DataSet's Master, Detail and LinkDetail tables into a report DataSet, links them by
 * BOMOptionalKey and adds a one-row options table. PrintCriteriaBOMOptional holds the filter and
 * the active/inactive flags and renders them as readable text. ReportTypeHandler builds sample
 * data for the designer and registers column formats before printing.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.Manufacturing.BOMOptional;
using System.Collections;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional {
	public class FormHelper {
		/// <summary>
		/// This name is passed to ReportTool.DesignReport to pick the listing report.
		/// </summary>
		public const String ReportListingType = "BOM Optional Listing Report";

		//=== Private Variables ===

		protected DBSetting myDBSetting;
		protected PrintCriteriaBOMOptional myCriteria;
		private int mySortIDWhenInquiry;
		private int myGroupingIDWhenInquiry;
		private DataSet myDs;
		private System.Data.DataTable myDtblResult;
		private System.Data.DataTable myDtblPrintReport;
		private BOMOptionalCommand myBOMOptionalCmd;
		private string myReportType;


		//=== Public Properties ===
		public String ReportType {
			set { myReportType = value; }
		}

		public PrintCriteriaBOMOptional Criteria {
			get { return myCriteria; }
			set { myCriteria = value; }
		}

		public System.Data.DataTable DtblResult {
			get { return myDtblResult; }
			set { myDtblResult = value; }
		}

		public DataSet ReportDataSet {
			get { return myDs; }
			set { myDs = value; }
		}

		public System.Data.DataTable DtblPrintReport {
			get { return myDtblPrintReport; }
			set { myDtblPrintReport = value; }
		}

		public int SortIDWhenInquiry {
			get { return mySortIDWhenInquiry; }
			set { mySortIDWhenInquiry = value; }
		}

		public int GroupingIDWhenInquiry {
			get { return myGroupingIDWhenInquiry; }
			set { myGroupingIDWhenInquiry = value; }
		}

		public BOMOptionalCommand BOMOptionalCmd {
			get { return myBOMOptionalCmd; }
			set { myBOMOptionalCmd = value; }
		}

		//=== Constructors ===
		internal FormHelper(DBSetting dbSetting) {
			myDBSetting = dbSetting;
			myDs = new DataSet();

			// The "as" cast gives null both when nothing is stored and when the stored object has
			// a different type. Either way the defaults apply: active only, and the criteria are
			// shown.
			myCriteria = PersistenceUtil.LoadCriteriaData(myDBSetting, "PrintCriteriaBOMOptional.setting") as PrintCriteriaBOMOptional;
			if (myCriteria == null) {
				myCriteria = new PrintCriteriaBOMOptional();
			}
		}

		//======================================================================
		// Criteria Setting
		//======================================================================
		public void SaveSetting() {
			// Writes under the same setting name the constructor reads, so saved criteria come
			// back the next time a helper is created.
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "PrintCriteriaBOMOptional.setting");
		}

		//======================================================================
		// So far the general purpose for inquiry. If you required for different
		// screen, let's put more argument in this function.
		//======================================================================
		public void Inquire(BOMOptionalCommand bomOptionalCmd, String strSQL) {
			// Replaces myDs with the new search result. The report methods read their tables from
			// myDs, so they reflect the latest search.
			myBOMOptionalCmd = bomOptionalCmd;

			//1.Populate the search criteria.
			SqlCommand cmdCriteria = new SqlCommand();
			SearchCriteria criteria = new SearchCriteria();
			criteria.AddFilter(myCriteria.BOMOptionalCodeFilter);

			String otherWhereSQL = GetOtherWhereSQL(cmdCriteria);
			myDs = myBOMOptionalCmd.BrowseSearchData(cmdCriteria, criteria, strSQL, otherWhereSQL);
		}

		public String GetOtherWhereSQL(SqlCommand cmd) {
			String otherWhereSQL = string.Empty;
			// The clause is built from the two flags. Active only gives "IsActive = 'T'". Inactive
			// only gives "IsActive = 'F'". Both set gives an empty string, so no restriction is
			// added.
			if (!(myCriteria.ActiveItem && myCriteria.InactiveItem)) {
				//NOTE: no need to check for both being false as it is impossible in the user interface.
				if (myCriteria.ActiveItem) {
					otherWhereSQL += "IsActive = 'T'";
				} else if (myCriteria.InactiveItem) {
					otherWhereSQL += "IsActive = 'F'";
				}
			}

			return otherWhereSQL;
		}

		public void InquireReportBuilder(BOMOptionalCommand bomOptionalCmd) {
			if (bomOptionalCmd != null) {
				myBOMOptionalCmd = bomOptionalCmd;
			} else {
				// With no command passed in, a new one is created from this helper's DBSetting.
				myBOMOptionalCmd = BOMOptionalCommand.Create(myDBSetting);
			}
			mySortIDWhenInquiry = 0;
			myGroupingIDWhenInquiry = 0;

			SearchCriteria searchCriteria = new SearchCriteria();
			SqlCommand sqlCmd = new SqlCommand();
			// TOP 3 keeps the designer sample small, and no filter or extra where clause is
			// applied.
			String strSQL = "SELECT TOP 3 BOMOptionalKey, BOMOptionalCode, Description, Desc2, IsActive FROM BOMOptional";
			myDs = myBOMOptionalCmd.BrowseSearchData(sqlCmd, searchCriteria, strSQL, "");
		}

		public Object GetReportDesignerDataSource(string reportType) {
			this.myReportType = reportType;
			return GetReportDataSource();
		}

		/* This report option is to be passed into the print report that is being generated.
		 * 
		 * NOTE: - The resutling DataTable is to be added to the print document data set directly.
		 */
		public DataTable ReportOptions() {
			// Returns a single-row table named "Report Option" with two string columns. One holds
			// the readable criteria text, the other "Yes" or "No" for whether to show it.
			DataTable selItemTable = new DataTable();
			selItemTable.TableName = "Report Option";

			DataColumn selwhereColumn = new DataColumn();
			CreateNewColumn(selItemTable, "Criteria", "System.String");
			CreateNewColumn(selItemTable, "ShowCriteria", "System.String");

			DataRow selItemRow = selItemTable.NewRow();
			selItemRow.BeginEdit();
			selItemRow["Criteria"] = Criteria.ReadableText;
			selItemRow["ShowCriteria"] = Criteria.ShowCriteriaInReport ? "Yes" : "No";
			selItemRow.EndEdit();
			selItemTable.Rows.Add(selItemRow);
			return selItemTable;
		}

		public void DesignReport() {
			ReportTool.DesignReport(ReportListingType, GetReportDataSource(), myDBSetting);
		}

		public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnType) {
			DataColumn newColumn = new DataColumn();
			// ColumnType must be a full type name such as "System.String", because it is resolved
			// with Type.GetType.
			newColumn.DataType = System.Type.GetType(ColumnType);
			newColumn.ColumnName = ColumnName;
			dtblSelected.Columns.Add(newColumn);
		}

		private Object GetReportDataSource() {
			// Needs myDs to hold Master, Detail and LinkDetail tables. They are copied because a
			// DataTable can belong to only one DataSet, and copying also leaves myDs unchanged.
			DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, "BOM Optional", "Master", "Detail");
			dataSet.Tables.Add(myDs.Tables["Master"].Copy());
			dataSet.Tables[0].TableName = "Master";
			dataSet.Tables.Add(myDs.Tables["Detail"].Copy());
			dataSet.Tables[1].TableName = "Detail";
			dataSet.Tables.Add(myDs.Tables["LinkDetail"].Copy());
			dataSet.Tables[2].TableName = "LinkDetail";

			// Passing false for createConstraints adds no unique or foreign-key constraints.
			// Detail or link rows whose key has no master row therefore do not cause an error.
			DataRelation dr = new DataRelation("MasterDetail", dataSet.Tables["Master"].Columns["BOMOptionalKey"], dataSet.Tables["Detail"].Columns["BOMOptionalKey"], false);
			dataSet.Relations.Add(dr);
			DataRelation drLink = new DataRelation("MasterDetailLink", dataSet.Tables["Master"].Columns["BOMOptionalKey"], dataSet.Tables["LinkDetail"].Columns["BOMOptionalKey"], false);
			dataSet.Relations.Add(drLink);
			dataSet.Tables.Add(ReportOptions());

			dataSet.AddDefaultTables();

			return dataSet;
		}
	}

	[Serializable]
	public class PrintCriteriaBOMOptional : ReportCriteria {
		//Filter
		private Filter myBOMOptionalCodeFilter = new Filter("", "BOMOptionalCode");
		private ArrayList arrReadableTextList = new ArrayList();
		/// <summary>
		/// The default criteria include active records only and show the criteria text in the
		/// report.
		/// </summary>
		private bool myActiveItem = true;
		private bool myInactiveItem = false;
		private bool myShowCriteriaInReport = true;

		public Filter BOMOptionalCodeFilter {
			get { return myBOMOptionalCodeFilter; }
		}

		public bool ActiveItem {
			get { return myActiveItem; }
			set { myActiveItem = value; }
		}

		public bool InactiveItem {
			get { return myInactiveItem; }
			set { myInactiveItem = value; }
		}

		public bool ShowCriteriaInReport {
			get { return myShowCriteriaInReport; }
			set { myShowCriteriaInReport = value; }
		}

		protected override ArrayList GetFilterOptionsText() {
			ArrayList readableList = base.GetFilterOptionsText();

			// The code filter line is added only when the filter has text. The active and inactive
			// lines are always added, each with its flag's yes/no wording.
			String readableTxt = myBOMOptionalCodeFilter.BuildReadableText(false);
			if (readableTxt.Length > 0) readableList.Add(Localizer.GetString((Enum)BOMOptionalString.BOMOptionalCode) + readableTxt);
			readableList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString((Enum)BOMOptionalString.PrintActiveBOMOptional), myActiveItem));
			readableList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString((Enum)BOMOptionalString.PrintInactiveBOMOptional), myInactiveItem));

			if (readableList.Count == 0) {
				readableList.Add(Localizer.GetString((Enum)ReportCriteriaStringId.NoFilter));
			}

			return readableList;
		}
	}

	public class ReportTypeHandler : BaseReportTypeHandler {
		//=== Private Variables ===
		private BOMOptionalCommand myBOMOptionalCmd;
		private string myReportType;

		//=== Public Properties ===
		public BOMOptionalCommand ContractCmd {
			// Sets the command used by GetDesignerDataSource. If it is left null,
			// InquireReportBuilder creates a new one.
			set { myBOMOptionalCmd = value; }
		}

		public string ReportType {
			set { myReportType = value; }
		}

		//=== Public Methods ===
		public override object GetDesignerDataSource(DBSetting dbSetting) {
			FormHelper helper = new FormHelper(dbSetting);
			// Fresh default criteria replace whatever the constructor loaded, so the designer
			// sample does not depend on saved settings.
			helper.Criteria = new PrintCriteriaBOMOptional();
			helper.ReportType = myReportType;
			helper.InquireReportBuilder(myBOMOptionalCmd);
			return helper.GetReportDesignerDataSource(myReportType);
		}

		public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e) {
			// The report must be a BaseReport to supply a DBSetting. Formats are matched by column
			// name, so only columns with these exact names are formatted.
			ReportFormatter reportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
			reportFormatter.AddColumnFormat("DocDate", FormatStringType.FormatDate);
			reportFormatter.AddColumnFormat("AttendedDate", FormatStringType.FormatDate);
			reportFormatter.AddColumnFormat("Cost", FormatStringType.FormatUnitCost);
			reportFormatter.AddColumnFormat("Price", FormatStringType.FormatUnitPrice);
			reportFormatter.AddColumnFormat("Quantity", FormatStringType.FormatQuantity);
			reportFormatter.AddColumnFormat("SubTotal", FormatStringType.FormatUnitPrice);
			reportFormatter.InitReport(report);
		}
	}
}
