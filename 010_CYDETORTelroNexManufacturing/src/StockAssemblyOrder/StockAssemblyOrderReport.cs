/*
 * Defines the criteria behind the stock assembly order detail listing. It adds item, group, type,
 * location, project and department filters to the inherited date, document number and
 * cancelled-status settings, and renders them all as aligned header lines. Four report type
 * handlers give the report designer its data source: each creates the matching command or report
 * object and asks it for designer data. The detail-listing handler first loads the user's saved
 * report option.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Misc;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
	#region StockAssemblyReportingCriteria
	/// <summary>
	/// New instances start with grouping "None", sorting "Date" and advanced options off.
	/// </summary>
	[Serializable]
	public class StockAssemblyOrderDetailReportingCriteria : StockAssemblyOrderReportingCriteria
	{
		protected Filter myItemCode;
		protected Filter myItemGroup;
		protected Filter myItemType;
		protected Filter myLocation;
		protected Filter myProjNo;
		protected Filter myDeptNo;

		public StockAssemblyOrderDetailReportingCriteria() : base()
		{
			// Item group and item type filters use the prefix D, and the others use ASMORDERDTL,
			// so the query these filters feed must expose both names.
			myItemCode = new Filter("ASMORDERDTL", "ItemCode", Localizer.GetString(StockAssemblyOrderStringId.ItemCode), FilterControlType.ItemCodeEditor);
			myItemGroup = new Filter("D", "ItemGroup", Localizer.GetString(StockAssemblyOrderStringId.ItemGroup), FilterControlType.ItemGroupEditor);
			myItemType = new Filter("D", "ItemType", Localizer.GetString(StockAssemblyOrderStringId.ItemType), FilterControlType.ItemTypeEditor);
			myLocation = new Filter("ASMORDERDTL", "Location", Localizer.GetString(StockAssemblyOrderStringId.Location), FilterControlType.LocationEditor);
			myProjNo = new Filter("ASMORDERDTL", "ProjNo", Localizer.GetString(StockAssemblyOrderStringId.ProjectNo), FilterControlType.ProjectNoEditor);
			myDeptNo = new Filter("ASMORDERDTL", "DeptNo", Localizer.GetString(StockAssemblyOrderStringId.DepartmentNo), FilterControlType.DepartmentNoEditor);

			myAdvancedOptions = false;

			myGroupBy = "None";
			mySortBy = "Date";
		}

		public Filter ItemCodeFilter
		{
			get { return myItemCode; }
		}

		public Filter ItemGroupFilter
		{
			get { return myItemGroup; }
		}

		public Filter ItemTypeFilter
		{
			get { return myItemType; }
		}

		public Filter LocationFilter
		{
			get { return myLocation; }
		}

		public Filter ProjecNoFilter
		{
			get { return myProjNo; }
		}

		public Filter DeptNoFilter
		{
			get { return myDeptNo; }
		}

		private bool myAdvancedOptions;
		public bool AdvancedOptions
		{
			get { return myAdvancedOptions; }
			set { myAdvancedOptions = value; }
		}

		private bool myCheckAll;
		public bool CheckAll
		{
			get { return myCheckAll; }
			set { myCheckAll = value; }
		}

		/// <summary>
		/// Each filter with readable text adds one line. After the first line, an indent of 15
		/// spaces is used. When output, the first line is trimmed and prefixed with "Filter
		/// Options: ", and later lines get one more space. Both labels are 16 characters, so the
		/// text lines up. For example, a date filter plus the uncancelled option gives "Filter
		/// Options: Report Date: …" followed by 16 spaces and "Cancelled Status: Show Uncancelled".
		/// </summary>
		public string[] ReadableTextArray
		{
			get
			{
				System.Collections.ArrayList filterLines = new System.Collections.ArrayList();

				string space = "";

				string textReport = myDateFilter.BuildReadableText(false);
				if (textReport.Length > 0)
				{
					filterLines.Add(space + "Report Date: " + textReport);
					space = "               ";
				}

				textReport = myDocumentNoFilter.BuildReadableText(false);
				if (textReport.Length > 0)
				{
					filterLines.Add(space + textReport);
					space = "               ";
				}

				textReport = myItemCode.BuildReadableText(false);
				if (textReport.Length > 0)
				{
					filterLines.Add(space + textReport);
					space = "               ";
				}

				textReport = myItemGroup.BuildReadableText(false);
				if (textReport.Length > 0)
				{
					filterLines.Add(space + textReport);
					space = "               ";
				}

				textReport = myItemType.BuildReadableText(false);
				if (textReport.Length > 0)
				{
					filterLines.Add(space + textReport);
					space = "               ";
				}

				textReport = myLocation.BuildReadableText(false);
				if (textReport.Length > 0)
				{
					filterLines.Add(space + textReport);
					space = "               ";
				}

				textReport = myProjNo.BuildReadableText(false);
				if (textReport.Length > 0)
				{
					filterLines.Add(space + textReport);
					space = "               ";
				}

				textReport = myDeptNo.BuildReadableText(false);
				if (textReport.Length > 0)
				{
					filterLines.Add(space + textReport);
					space = "               ";
				}

				// Values other than UncancelledOnly or CancelledOnly are reported as "Show All".
				// Because of this, a cancelled-status line is always present.
				if (myIsPrintCancelled == CancelledDocumentOption.UncancelledOnly)
				{
					filterLines.Add(space + "Cancelled Status: Show Uncancelled");
					space = "               ";
				}
				else if (myIsPrintCancelled == CancelledDocumentOption.CancelledOnly)
				{
					filterLines.Add(space + "Cancelled Status: Show Cancelled");
					space = "               ";
				}
				else
				{
					filterLines.Add(space + "Cancelled Status: Show All");
					space = "               ";
				}

				System.Collections.ArrayList headerLines = new System.Collections.ArrayList();

				if (filterLines.Count == 0)
				{
					headerLines.Add("Filter Options: No Filter");
				}
				else
				{
					for (int i = 0; i < filterLines.Count; i++)
					{
						String strTemp = filterLines[i].ToString();
						if (i == 0)
							headerLines.Add("Filter Options: " + strTemp.Trim());
						else
							headerLines.Add(" " + strTemp);
					}
				}

				// Sort and grouping are matched as exact strings. A value outside these lists adds
				// no sort or group line. The stored "Date" sort is shown as "Document Date".
				if (mySortBy == "Document No")
				{
					headerLines.Add("Report Options: Sort By: Document No");
				}
				else if (mySortBy == "Date")
				{
					headerLines.Add("Report Options: Sort By: Document Date");
				}
				else if (mySortBy == "Item Code")
				{
					headerLines.Add("Report Options: Sort By: Item Code");
				}
				else if (mySortBy == "Item Group")
				{
					headerLines.Add("Report Options: Sort By: Item Group");
				}
				else if (mySortBy == "Item Type")
				{
					headerLines.Add("Report Options: Sort By: Item Type");
				}
				else if (mySortBy == "Location")
				{
					headerLines.Add("Report Options: Sort By: Location");
				}
				else if (mySortBy == "Project No")
				{
					headerLines.Add("Report Options: Sort By: Project No");
				}
				else if (mySortBy == "Department No")
				{
					headerLines.Add("Report Options: Sort By: Department No");
				}

				if (myGroupBy == "None")
				{
					headerLines.Add("                Group By: None");
				}
				else if (myGroupBy == "Date")
				{
					headerLines.Add("                Group By: Date");
				}
				else if (myGroupBy == "Month")
				{
					headerLines.Add("                Group By: Month");
				}
				else if (myGroupBy == "Year")
				{
					headerLines.Add("                Group By: Year");
				}
				else if (myGroupBy == "Item Code")
				{
					headerLines.Add("                Group By: Item Code");
				}
				else if (myGroupBy == "Item Group")
				{
					headerLines.Add("                Group By: Item Group");
				}
				else if (myGroupBy == "Item Type")
				{
					headerLines.Add("                Group By: Item Type");
				}
				else if (myGroupBy == "Location")
				{
					headerLines.Add("                Group By: Location");
				}
				else if (myGroupBy == "Project No")
				{
					headerLines.Add("                Group By: Project No");
				}
				else if (myGroupBy == "Department No")
				{
					headerLines.Add("                Group By: Department No");
				}

				// Passing the String type to ToArray makes the result a string array that can be
				// cast directly.
				String[] result = (String[])headerLines.ToArray(Type.GetType("System.String"));
				return result;
			}
		}

	}
	#endregion

	#region StockAssemblyReportTypeHandler
	public class StockAssemblyOrderReportTypeHandler : ManufacturingDocumentReportTypeHandler
	{
		public override System.Object GetDesignerDataSource(DBSetting dbSetting)
		{
			// The document report's designer data comes from a new StockAssemblyOrderCommand built
			// for the given database setting.
			return StockAssemblyOrderCommand.Create(dbSetting).GetReportDesignerDataSource();
		}
	}

	public class StockAssemblyOrderListingReportTypeHandler : StockAssemblyOrderReportTypeHandler
	{
		public override System.Object GetDesignerDataSource(DBSetting dbSetting)
		{
			// Passes null as the argument for the document listing's designer data.
			return StockAssemblyOrderCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
		}
	}

	/// <summary>
	/// Any exception while loading the saved option is swallowed, and so is a missing file. Both
	/// cases fall back to a default BasicReportOption, so the designer still gets data.
	/// </summary>
	public class StockAssemblyOrderDetailListingReportTypeHandler : StockAssemblyOrderReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			BasicReportOption option = null;

			try
			{
				option = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockAssemblyOrderReportOption.setting");
			}
			catch { }
			if (option == null)
				option = new BasicReportOption();

			return StockAssemblyOrderReportCommand.Create(dbSetting, option).GetDetailListingReportDesignerDataSource();
		}
	}

	public class OutStandingStockAssemblyOrderReportTypeHandler : StockAssemblyOrderReportTypeHandler
	{
		public override System.Object GetDesignerDataSource(DBSetting dbSetting)
		{
			// Outstanding-order designer data comes from StockAssemblyOrderOutstandingReport
			// rather than the command object.
			return StockAssemblyOrderOutstandingReport.Create(dbSetting).GetOutstandingListingReportDesignerDataSource();
		}
	}
	#endregion StockAssemblyReportTypeHandler
}
