/*
 * Builds bill-of-materials listing data for reports and on-screen display. BOMListing.Create
 * returns the SQL Server subclass. Inquire stores the WHERE, grouping and detail-sort SQL
 * fragments and the command, calls one of four overridable fetch methods, and then links the
 * BOMItem1 and BOMItem tables by ItemCode. BOMListingCriteria holds the saved filters and options
 * and turns them into readable criteria text. BOMListingFormHelper loads the saved criteria,
 * builds the SQL fragments, runs the listing, and copies the result into a Master/Detail report
 * data set. When the sort or grouping options change after the query, it rewrites the sort and
 * group fields on that copy instead of querying again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Manufacturing.BOMListing
{
	/// <summary>
	/// Subclasses override the GetBOMItem_n methods. Inquire needs both a BOMItem1 table and a
	/// BOMItem table in the data set afterwards, each with an ItemCode column. If either is
	/// missing, the table lookup returns null and building the relation throws.
	/// </summary>
	public class BOMListing
	{
		protected DBSetting myDBSetting;
        /// <summary>
        /// Set on each Inquire call and read only by ReportBuilderString.
        /// </summary>
        private bool IsReportBuilder;
		protected DataSet myBOMListingDataSet;
		protected string myWhereSQL;
		protected string myGroupBySQL;
		protected string myDetailSortBy;
		protected SqlCommand myCmd;
		protected String myUOMType;
		public DataSet BOMListingDataSet { get { return myBOMListingDataSet; } }
		public const string BOMITEMTABLENAME = "BOMItem";
		/// <summary>
		/// Protected, so instances come from Create, which also assigns myDBSetting.
		/// </summary>
		protected BOMListing()
		{
		}

		/// <summary>
		/// Only the SQL server type produces an instance. For any other type, the method relies on
		/// ThrowServerTypeNotSupportedException to end the call before myDBSetting is assigned.
		/// </summary>
		public static BOMListing Create(DBSetting aDBSetting)
		{
			BOMListing obj = null;
			if (aDBSetting.ServerType == DBServerType.SQL)
				obj = new BOMListingSql();
			else
				aDBSetting.ThrowServerTypeNotSupportedException();
			obj.myDBSetting = aDBSetting;
			return obj;
		}

        /// <summary>
        /// Returns "TOP 30 " when the last Inquire call had IsReportBuilder set, and an empty
        /// string otherwise. The trailing space lets the result go directly before a select list.
        /// </summary>
        protected string ReportBuilderString()
        {
            if (IsReportBuilder)
                return "TOP 30 ";
            else
                return "";
        }

		/// <summary>
		/// Each call replaces the data set, so results from an earlier call are dropped. The two
		/// flags select the fetch method: both false calls _1, CalculateAllUOM alone calls _2,
		/// IncludePOSO alone calls _3, and both true calls _4.
		/// </summary>
		public void Inquire(SqlCommand cmd, string WhereSQL, string GroupBySQL, string DetailSortBy, bool CalculateAllUOM, bool IncludePOSO,bool IsReportBuilder)
		{
            this.IsReportBuilder = IsReportBuilder;
			myBOMListingDataSet = new DataSet();
			myWhereSQL = WhereSQL;
			myGroupBySQL = GroupBySQL;
			myDetailSortBy = DetailSortBy;
			myCmd = cmd;
			if (CalculateAllUOM == true)
			{
				if (IncludePOSO == false)
					GetBOMItem_2();
				else
					GetBOMItem_4();
			}
			else
			{
				if (IncludePOSO == false)
					GetBOMItem_1();
				else
					GetBOMItem_3();
			}

			//-- create relation tables
			DataColumn dcPar = myBOMListingDataSet.Tables["BOMItem1"].Columns["ItemCode"];
			// Adding a relation with this overload also creates constraints. Every ItemCode in
			// BOMItem1 must be unique, and every BOMItem row's ItemCode must appear in BOMItem1,
			// or Add throws.
			DataColumn dcChild = myBOMListingDataSet.Tables[BOMITEMTABLENAME].Columns["ItemCode"];
			myBOMListingDataSet.Relations.Add("BOMSubItemRelation", dcPar, dcChild);
		}

        /// <summary>
        /// All four fetch hooks are empty here. Only an overriding class fills the data set.
        /// </summary>
        public virtual void GetBOMItem_1()
		{
		}

		public virtual void GetBOMItem_2()
		{
		}

		public virtual void GetBOMItem_3()
		{
		}

        public virtual void GetBOMItem_4()
		{
		}
	}

	#region BOMListingCriteria

	/// <summary>
	/// The form helper saves and reloads this object through PersistenceUtil as
	/// BOMListingCriteria.setting.
	/// </summary>
	[Serializable]
	public class BOMListingCriteria : ReportCriteria
	{
		private bool myCalculateAllUOM;
		private bool myPrintInactiveItem;
		protected BOMListingGroupByOption myGroupBy;
		protected BOMListingSortByOption mySortBy;
		protected BOMListingDetailSortByOption myDetailSortBy;
		private bool myUOMVisible;
		/// <summary>
		/// The "i" prefix matches the i.IsActive condition that the helper adds, so the fetch query
		/// has to name the item table i.
		/// </summary>
		private Filter myItemCodeFilter = new Filter("i", "ItemCode", Localizer.GetString(BOMListingString.ItemCode), FilterControlType.ItemCodeEditor);
		private Filter myItemGroupFilter = new Filter("i", "ItemGroup", Localizer.GetString(BOMListingString.StockGroup), FilterControlType.ItemGroupEditor);
		private Filter myItemTypeFilter = new Filter("i", "ItemType", Localizer.GetString(BOMListingString.StockItemType), FilterControlType.ItemTypeEditor);
		/// <summary>
		/// New criteria include outstanding P/O and S/O, print active items, and show criteria by
		/// default. Inactive items and all-UOM calculation start off.
		/// </summary>
		private bool myIncludePOSO = true;
		private bool myPrintActiveItem = true;
		private bool myShowCriteriaInReport = true;

		public BOMListingCriteria()
		{
			myVersion = 2;
		}

		public override void InitCurrentVersion()
		{
			myCurrentVersion = 2;
		}

		public Filter ItemCodeFilter
		{
			get { return myItemCodeFilter; }
		}

		public Filter ItemGroupFilter
		{
			get { return myItemGroupFilter; }
		}

		public Filter ItemTypeFilter
		{
			get { return myItemTypeFilter; }
		}

		public bool IncludePOSO
		{
			get { return myIncludePOSO; }
			set { myIncludePOSO = value; }
		}

		public bool UOMVisible
		{
			get { return myUOMVisible; }
			set { myUOMVisible = value; }
		}

		public bool CalculateAllUOM
		{
			get { return myCalculateAllUOM; }
			set { myCalculateAllUOM = value; }
		}

		public bool showCriteriaInReport
		{
			get { return myShowCriteriaInReport; }
			set { myShowCriteriaInReport = value; }
		}

		public bool PrintActiveItem
		{
			get { return myPrintActiveItem; }
			set { myPrintActiveItem = value; }
		}

		public bool PrintInactiveItem
		{
			get { return myPrintInactiveItem; }
			set { myPrintInactiveItem = value; }
		}

		public BOMListingGroupByOption GroupBy
		{
			get { return myGroupBy; }
			set { myGroupBy = value; }
		}

		public BOMListingSortByOption SortBy
		{
			get { return mySortBy; }
			set { mySortBy = value; }
		}

		public BOMListingDetailSortByOption DetailSortBy
		{
			get { return myDetailSortBy; }
			set { myDetailSortBy = value; }
		}

		#region Get Current Criteria
		/// <summary>
		/// Adds a line for each filter that has readable text, after the base lines. The four
		/// option lines are always added, each as a yes/no line.
		/// </summary>
		protected override System.Collections.ArrayList GetFilterOptionsText()
		{
			System.Collections.ArrayList array = base.GetFilterOptionsText();

			String textReport = myItemGroupFilter.BuildReadableText(false);
			if (textReport.Length > 0) array.Add(textReport);
			textReport = myItemCodeFilter.BuildReadableText(false);
			if (textReport.Length > 0) array.Add(textReport);
			textReport = myItemTypeFilter.BuildReadableText(false);
			if (textReport.Length > 0) array.Add(textReport);
			array.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(BOMListingString.IncludeOutstandingPO_SO), myIncludePOSO));
			array.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(BOMListingString.CalculateAllUOMs), myCalculateAllUOM));
			array.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(BOMListingString.PrintActiveItem), myPrintActiveItem));
			array.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(BOMListingString.PrintInactiveItem), myPrintInactiveItem));

			if (array.Count == 0)
				array.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

			return array;
		}

		/// <summary>
		/// Adds a detail-sort line only for the Sequence, ItemCode and ItemDescription values.
		/// </summary>
		protected override System.Collections.ArrayList GetReportOptionsText()
		{
			System.Collections.ArrayList array = base.GetReportOptionsText();
			array.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			array.Add(GetSortByText(Localizer.GetString(mySortBy)));
			if (myDetailSortBy == BOMListingDetailSortByOption.Sequence)
				array.Add(Localizer.GetString(BOMListingString.DetailSortBy, Localizer.GetString(BOMListingDetailSortByOption.Sequence)));
			else if (myDetailSortBy == BOMListingDetailSortByOption.ItemCode)
				array.Add(Localizer.GetString(BOMListingString.DetailSortBy, Localizer.GetString(BOMListingDetailSortByOption.ItemCode)));
			else if (myDetailSortBy == BOMListingDetailSortByOption.ItemDescription)
				array.Add(Localizer.GetString(BOMListingString.DetailSortBy, Localizer.GetString(BOMListingDetailSortByOption.ItemDescription)));
			return array;
		}
		#endregion
	}
	#endregion

	#region BOMListingFormHelper
	public class BOMListingFormHelper
    {
        public const string ReportType = "BOM Listing";
        protected DBSetting myDBSetting;
		protected BOMListingCriteria myCriteria;
		private BasicReportOption myReportOption;
		/// <summary>
		/// Holds the BOMItem1 (master) table of the last inquiry and is exposed as dtblPurchase.
		/// </summary>
		private DataTable mydtblBOMListing;
		private DataSet mydsBOMListing;

		private string myWhereSQL;
		private string myGroupBySQL;
		private string myDetailSortBy;
		private SqlCommand cmd1;

		/// <summary>
		/// Snapshot of the sort, detail-sort and grouping taken at Inquire time.
		/// FilterByReportOptions compares the current criteria against these values to decide which
		/// fields in the report copy need rewriting.
		/// </summary>
		BOMListingSortByOption mySortIDWhenInquiry;
		BOMListingDetailSortByOption myDetailSortIDWhenInquiry;
		BOMListingGroupByOption myGroupingIDWhenInquiry;

		#region Properties
		public BOMListingCriteria Criteria
		{
			get { return myCriteria; }
			set { myCriteria = value; }
		}

		public BasicReportOption ReportOption { get { return myReportOption; } }
		public DataTable dtblPurchase { get { return mydtblBOMListing; } }
		public DataSet dsBOMListing { get { return mydsBOMListing; } }
		#endregion
		#region Constructor

		/// <summary>
		/// Criteria are loaded per database setting and report options per user. A missing file
		/// gives null, so fresh defaults are used.
		/// </summary>
		internal BOMListingFormHelper(DBSetting pDBSetting)
		{
			myDBSetting = pDBSetting;

			myCriteria = (BOMListingCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "BOMListingCriteria.setting");
			if (myCriteria == null)
			{
				myCriteria = new BOMListingCriteria();
			}

			myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("BOMListingOption.setting");
			if (myReportOption == null)
			{
				myReportOption = new BasicReportOption();
			}
		}
		#endregion

		#region Settings
		public void SaveSetting()
		{
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "BOMListingCriteria.setting");
		}

		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "BOMListingOption.setting");
		}
		#endregion

		#region Inquiry
		/// <summary>
		/// Records the option snapshot first, then builds the filter SQL against cmd1. The same
		/// command is passed to the listing, so whatever BuildSQL puts on it goes with the query.
		/// The WHERE fragment starts with " AND " so it can be added after an existing condition.
		/// </summary>
		public void Inquire()
		{
			mySortIDWhenInquiry = Criteria.SortBy;
			myDetailSortIDWhenInquiry = Criteria.DetailSortBy;
			myGroupingIDWhenInquiry = Criteria.GroupBy;
			cmd1 = new SqlCommand();
			SearchCriteria mySearchCriteria = new SearchCriteria();

			//--------------Filter Condition--------------
			mySearchCriteria.AddFilter(myCriteria.ItemCodeFilter);
			mySearchCriteria.AddFilter(myCriteria.ItemGroupFilter);
			mySearchCriteria.AddFilter(myCriteria.ItemTypeFilter);
			//----------------------------------------------
			String sFilterWhereSQL = mySearchCriteria.BuildSQL(cmd1);

			myWhereSQL = "";
			if (sFilterWhereSQL != "")
			{
				myWhereSQL += " AND " + sFilterWhereSQL;
			}

			// Only one of the two flags being set adds an IsActive condition. If both are true, or
			// both false, no condition is added and both active and inactive items are returned.
			if (myCriteria.PrintActiveItem == true && myCriteria.PrintInactiveItem == false)
				myWhereSQL = myWhereSQL + " AND i.IsActive = 'T'";
			else if (myCriteria.PrintActiveItem == false && myCriteria.PrintInactiveItem == true)
				myWhereSQL = myWhereSQL + " AND i.IsActive = 'F'";

			// Must run before the listing query, because it fills the grouping and detail-sort
			// fragments that Inquire passes on.
			GenerateSQLs();

			BOMListing listing = BOMListing.Create(myDBSetting);
            listing.Inquire(cmd1, myWhereSQL, myGroupBySQL, myDetailSortBy, myCriteria.CalculateAllUOM, myCriteria.IncludePOSO, false);
			mydsBOMListing = listing.BOMListingDataSet;

			if (mydsBOMListing != null)
				mydtblBOMListing = mydsBOMListing.Tables["BOMItem1"];
			else
				mydtblBOMListing = null;

		}

        /// <summary>
        /// Runs without filters, with both flags false, so GetBOMItem_1 is used, and in
        /// report-builder mode, so the TOP 30 prefix applies. It does not refresh the snapshot
        /// fields that Inquire sets.
        /// </summary>
        public void InquireReportBuilder()
        {
            cmd1 = new SqlCommand();

            GenerateSQLs();

            BOMListing listing = BOMListing.Create(myDBSetting);
            listing.Inquire(cmd1, "", myGroupBySQL, myDetailSortBy, false, false, true);
            mydsBOMListing = listing.BOMListingDataSet;

            if (mydsBOMListing != null)
                mydtblBOMListing = mydsBOMListing.Tables["BOMItem1"];
            else
                mydtblBOMListing = null;
        }

		/// <summary>
		/// The grouping fragment always produces GroupID, GroupIDName and GroupIDDescription
		/// columns, using the aliases i, g and t. The sort choice adds SortID to the same fragment.
		/// Detail sort goes into a separate fragment that starts with a comma.
		/// </summary>
		public void GenerateSQLs()
		{
			// Group By
			if (Criteria.GroupBy == BOMListingGroupByOption.None)
			{
				myGroupBySQL = "' ' AS GroupID, 'None' AS GroupIDName, ' ' AS GroupIDDescription";
			}
			else if (Criteria.GroupBy == BOMListingGroupByOption.ItemGroup)
			{
				myGroupBySQL = "i.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, g.Description AS GroupIDDescription";
			}
			else if (Criteria.GroupBy == BOMListingGroupByOption.ItemType)
			{
				myGroupBySQL = "i.ItemType AS GroupID, 'Item Type' AS GroupIDName, t.Description AS GroupIDDescription";
			}

			// Sort By
			if (Criteria.SortBy == BOMListingSortByOption.ItemCode)
			{
				myGroupBySQL = myGroupBySQL + ", a.itemCode AS SortID";
			}
			else if (Criteria.SortBy == BOMListingSortByOption.ItemDescription)
			{
				myGroupBySQL = myGroupBySQL + ", i.Description AS SortID";
			}

			// Detail Sort By
			if (Criteria.DetailSortBy == BOMListingDetailSortByOption.Sequence)
			{
				// Sequence is left-padded to 10 digits so a text sort follows numeric order. For
				// example, Seq 5 becomes "0000000005" and Seq 12 becomes "0000000012", so 5 comes
				// first. Unpadded, "12" would sort before "5".
				myDetailSortBy = ", RIGHT('0000000000' + CAST (Seq AS NVARCHAR(10)), 10) AS DetailSortID";
			}
			else if (Criteria.DetailSortBy == BOMListingDetailSortByOption.ItemCode)
			{
				myDetailSortBy = ", SubItemCode AS DetailSortID";
			}
			else if (Criteria.DetailSortBy == BOMListingDetailSortByOption.ItemDescription)
			{
				myDetailSortBy = ", SubItemDesc AS DetailSortID";
			}
		}

		#endregion

		public object GetReportDesignerDataSource()
		{
			return GetReportDataSource();
		}

		#region Private Methods
		/// <summary>
		/// Rewrites SortID, DetailSortID and GroupID-related fields in place, copying values from
		/// columns already in each row. Only options that differ from the Inquire snapshot are
		/// rewritten. The tables must contain ItemCode, ItemDesc, Seq, SubItemCode, SubItemDesc,
		/// ItemGroup, ItemGroupDesc, ItemType and ItemTypeDesc as needed.
		/// </summary>
		private void FilterByReportOptions(DataTable tblBOMItem, DataTable tblSubItem)
		{
			if (Criteria.SortBy != mySortIDWhenInquiry)
			{
				string strFieldName = "";
				if (tblBOMItem != null && tblBOMItem.Rows.Count > 0)
				{
					switch (Criteria.SortBy)
					{
						case BOMListingSortByOption.ItemCode:
							strFieldName = "ItemCode";
							break;
						case BOMListingSortByOption.ItemDescription:
							strFieldName = "ItemDesc";
							break;
					}
					if (strFieldName != "")
					{
						foreach (DataRow dr in tblBOMItem.Rows)
						{
							dr["SortID"] = dr[strFieldName].ToString();
						}
					}
				}
			}
			if (Criteria.DetailSortBy != myDetailSortIDWhenInquiry)
			{
				string strFieldName = "";
				if (tblSubItem != null && tblSubItem.Rows.Count > 0)
				{
					switch (Criteria.DetailSortBy)
					{
						case BOMListingDetailSortByOption.Sequence:
							strFieldName = "Seq";
							break;
						case BOMListingDetailSortByOption.ItemCode:
							strFieldName = "SubItemCode";
							break;
						case BOMListingDetailSortByOption.ItemDescription:
							strFieldName = "SubItemDesc";
							break;
					}
					if (strFieldName != "")
					{
						foreach (DataRow dr in tblSubItem.Rows)
						{
							// Applies the same 10-digit zero padding as the SQL sequence sort, so
							// re-sorted rows order the same way as rows sorted by the query.
							dr["DetailSortID"] = strFieldName == "Seq" ? dr[strFieldName].ToString().PadLeft(10, '0') : dr[strFieldName].ToString();
						}
					}
				}
			}
			if (Criteria.GroupBy != myGroupingIDWhenInquiry)
			{
				string strFieldName = "";
				string descriptionFieldName = "";
				string groupName = "";
				switch (Criteria.GroupBy)
				{
					case BOMListingGroupByOption.ItemGroup:
						strFieldName = "ItemGroup";
						descriptionFieldName = "ItemGroupDesc";
						groupName = "Item Group";
						break;
					case BOMListingGroupByOption.ItemType:
						strFieldName = "ItemType";
						descriptionFieldName = "ItemTypeDesc";
						groupName = "Item Type";
						break;
					case BOMListingGroupByOption.None:
						break;
				}
				// Any grouping other than None copies the chosen code and description into the
				// group fields. None resets every master row to an empty group named "None".
				if (Criteria.GroupBy != BOMListingGroupByOption.None)
				{
					foreach (DataRow dr in tblBOMItem.Rows)
					{
						dr.BeginEdit();
						dr["GroupID"] = dr[strFieldName];
						dr["GroupIDDescription"] = dr[descriptionFieldName];
						dr["GroupIDName"] = groupName;
						dr.EndEdit();
					}
				}
                else {
                    foreach (DataRow dr in tblBOMItem.Rows)
                    {
                        dr.BeginEdit();
                        dr["GroupID"] = "";
                        dr["GroupIDDescription"] = "";
                        dr["GroupIDName"] = "None";
                        dr.EndEdit();
                    }
                }
			}
		}

		/// <summary>
		/// Reads dsBOMListing, so Inquire or InquireReportBuilder must have run first. The copied
		/// tables are renamed to the Master and Detail names given to DocumentReportDataSet. The
		/// relation is built with constraints disabled, so the copies need no unique key on
		/// ItemCode.
		/// </summary>
		private DocumentReportDataSet GetReportDataSource()
		{
			DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");

			ds.Tables.Add(dsBOMListing.Tables["BOMItem1"].Copy());
			ds.Tables.Add(dsBOMListing.Tables["BOMItem"].Copy());

			ds.Tables["BOMItem1"].TableName = "Master";
			ds.Tables["BOMItem"].TableName = "Detail";

			DataRelation relSelItem = new DataRelation("BOMListingRelation", ds.Tables["Master"].Columns["ItemCode"], ds.Tables["Detail"].Columns["ItemCode"], false);
			ds.Relations.Add(relSelItem);

			ds.Tables.Add(ReportOptions());

			// This runs after the copy, so only the report data set is changed. The tracking
			// fields are left as Inquire set them, so every call rewrites its fresh copy.
			FilterByReportOptions(ds.Tables["Master"], ds.Tables["Detail"]);

			ds.AddDefaultTables();

			return ds;
		}

		/// <summary>
		/// Builds a single-row "Report Option" table of Yes/No strings. The CalculateAllUOMs column
		/// exists only when UOMVisible is true, so report layouts cannot always rely on it.
		/// </summary>
		public DataTable ReportOptions()
		{
			DataTable dt = new DataTable();
			dt.TableName = "Report Option";
			createNewColumn(dt, "Criteria", "Criteria", "System.String");
			createNewColumn(dt, "IncludeOutstandingPOSO", "Include Outstanding P/O && Outstanding S/O", "System.String");
			createNewColumn(dt, "PrintActiveItem", "Print Active Item", "System.String");
			createNewColumn(dt, "PrintInactiveItem", "Print Inactive Item", "System.String");
			createNewColumn(dt, "ShowCriteria", "Show Criteria", "System.String");
			DataRow drow = dt.NewRow();
			drow.BeginEdit();
			drow["Criteria"] = Criteria.ReadableText;
			drow["IncludeOutstandingPOSO"] = ((Criteria.IncludePOSO == true) ? "Yes" : "No");
			drow["PrintActiveItem"] = ((Criteria.PrintActiveItem == true) ? "Yes" : "No");
			drow["PrintInactiveItem"] = ((Criteria.PrintInactiveItem == true) ? "Yes" : "No");
			drow["ShowCriteria"] = ((Criteria.showCriteriaInReport == true) ? "Yes" : "No");
			if (Criteria.UOMVisible == true)
			{
				createNewColumn(dt, "CalculateAllUOMs", "Calculate All UOMs", "System.String");
				drow["CalculateAllUOMs"] = ((Criteria.CalculateAllUOM == true) ? "Yes" : "No");
			}
			drow.EndEdit();
			dt.Rows.Add(drow);

			return dt;
		}

		/// <summary>
		/// Resolves the column type from its type name, such as "System.String", with Type.GetType.
		/// </summary>
		public void createNewColumn(DataTable dtblSelected, String ColumnName, String ColumnCaption, String ColumnType)
		{
			DataColumn dcol = new DataColumn();
			dcol.DataType = System.Type.GetType(ColumnType);
			dcol.ColumnName = ColumnName;
			dcol.Caption = ColumnCaption;
			dtblSelected.Columns.Add(dcol);
		}
		#endregion

        /// <summary>
        /// Builds a fresh report data source on each call, so an inquiry must have been run before
        /// design.
        /// </summary>
        public void DesignReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }
	#endregion
}
