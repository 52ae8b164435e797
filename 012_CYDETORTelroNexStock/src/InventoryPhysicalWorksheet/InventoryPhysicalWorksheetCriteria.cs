/*
 * Holds the options chosen for the physical-count worksheet report and turns them into readable
 * lines for the report header. Most options are plain get/set properties read by the query side,
 * such as ByLocation, IncludeZeroBalance, IncludeNonTransactionItem, BatchVisible and UOMOption.
 * The five Filter objects are exposed read-only, so callers change their contents but cannot
 * replace them. GetFilterOptionsText, GetOtherOptionsText and GetReportOptionsText each extend the
 * base class's list with this report's options. DBSetting is not serialized and must be set again
 * after deserialization, before the filter text is built.
 */
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using System;
using System.Collections;
namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheet
{
	[Serializable]
	public class InventoryPhysicalWorksheetCriteria : ReportCriteria
	{
		/// <summary>
		/// Excluded from serialization, so a deserialized criteria object has a null DBSetting
		/// until the property setter is used.
		/// </summary>
		[NonSerialized]
		protected DBSetting myDBSetting;
		private bool myByLocation;
		/// <summary>
		/// The location and item filters carry localized captions and control types. The
		/// batch-number filter is built with only two arguments.
		/// </summary>
		private Filter myItemLocationFilter = new Filter("", "Location", Localizer.GetString(StockStringId.LocationCode), FilterControlType.Location);
		private Filter myItemCodeFilter = new Filter("i", "ItemCode", Localizer.GetString(StockStringId.ItemCode), FilterControlType.Item);
		private Filter myItemGroupFilter = new Filter("i", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
		/// <summary>
		/// Exposed through ItemBatchNoFilter but never added to the readable filter text.
		/// </summary>
		private Filter myItemBatchNoFilter = new Filter("u", "BatchNo");
		private Filter myItemTypeFilter = new Filter("i", "ItemType", Localizer.GetString(StockStringId.StockItemType), FilterControlType.ItemType);
		/// <summary>
		/// Defaults for a new object: POSO included, expired batches printed, active items printed,
		/// inactive items not printed, and basic view on.
		/// </summary>
		private bool myIncludePOSO = true;
		protected ShowUOMOption myUOMOption;
		protected PrintBatchOption myBatchOption = PrintBatchOption.PrintExpiredBatch;
		private bool myPrintInactiveItem;
		private bool myPrintActiveItem = true;
		protected InventorySortByOption mySortBy;
		protected GroupByItemGroupTypeOption myGroupBy;
		private bool myLocationVisible;
		private bool myUOMVisible;
		private bool myBatchVisible;
		private bool myIncludeZeroBalance;
		private DateTime myToDate;
		private bool myConsignVisible;
		private bool myIncludeNonTransactionItem;
		private bool myBasicView = true;
		/// <summary>
		/// Reassign after deserialization. GetFilterOptionsText uses this value for module control
		/// and the date format.
		/// </summary>
		public DBSetting DBSetting
		{
			get
			{
				return this.myDBSetting;
			}
			set
			{
				this.myDBSetting = value;
			}
		}
		public Filter ItemLocationFilter
		{
			get
			{
				return this.myItemLocationFilter;
			}
		}
		public Filter ItemCodeFilter
		{
			get
			{
				return this.myItemCodeFilter;
			}
		}
		public Filter ItemGroupFilter
		{
			get
			{
				return this.myItemGroupFilter;
			}
		}
		public Filter ItemBatchNoFilter
		{
			get
			{
				return this.myItemBatchNoFilter;
			}
		}
		public Filter ItemTypeFilter
		{
			get
			{
				return this.myItemTypeFilter;
			}
		}
		public bool ByLocation
		{
			get
			{
				return this.myByLocation;
			}
			set
			{
				this.myByLocation = value;
			}
		}
		public bool IncludePOSO
		{
			get
			{
				return this.myIncludePOSO;
			}
			set
			{
				this.myIncludePOSO = value;
			}
		}
		public bool LocationVisible
		{
			get
			{
				return this.myLocationVisible;
			}
			set
			{
				this.myLocationVisible = value;
			}
		}
		public bool UOMVisible
		{
			get
			{
				return this.myUOMVisible;
			}
			set
			{
				this.myUOMVisible = value;
			}
		}
		public ShowUOMOption UOMOption
		{
			get
			{
				return this.myUOMOption;
			}
			set
			{
				this.myUOMOption = value;
			}
		}
		public bool ConsignVisible
		{
			get
			{
				return this.myConsignVisible;
			}
			set
			{
				this.myConsignVisible = value;
			}
		}
		public PrintBatchOption BatchOption
		{
			get
			{
				return this.myBatchOption;
			}
			set
			{
				this.myBatchOption = value;
			}
		}
		public bool BatchVisible
		{
			get
			{
				return this.myBatchVisible;
			}
			set
			{
				this.myBatchVisible = value;
			}
		}
		public bool PrintActiveItem
		{
			get
			{
				return this.myPrintActiveItem;
			}
			set
			{
				this.myPrintActiveItem = value;
			}
		}
		public bool PrintInactiveItem
		{
			get
			{
				return this.myPrintInactiveItem;
			}
			set
			{
				this.myPrintInactiveItem = value;
			}
		}
		public GroupByItemGroupTypeOption GroupBy
		{
			get
			{
				return this.myGroupBy;
			}
			set
			{
				this.myGroupBy = value;
			}
		}
		public InventorySortByOption SortBy
		{
			get
			{
				return this.mySortBy;
			}
			set
			{
				this.mySortBy = value;
			}
		}
		public bool IncludeZeroBalance
		{
			get
			{
				return this.myIncludeZeroBalance;
			}
			set
			{
				this.myIncludeZeroBalance = value;
			}
		}
		public bool IncludeNonTransactionItem
		{
			get
			{
				return this.myIncludeNonTransactionItem;
			}
			set
			{
				this.myIncludeNonTransactionItem = value;
			}
		}
		public DateTime ToDate
		{
			get
			{
				return this.myToDate;
			}
			set
			{
				// Stores only the date part, so a value such as 5 March 14:30 is kept as 5 March
				// 00:00 and formatted without a time.
				this.myToDate = value.Date;
			}
		}
		public bool BasicView
		{
			get
			{
				return this.myBasicView;
			}
			set
			{
				this.myBasicView = value;
			}
		}
		public InventoryPhysicalWorksheetCriteria(DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
		}
		public override void InitCurrentVersion()
		{
			// Records 2 as this criteria type's current version in the base class field.
			this.myCurrentVersion = 2;
		}
		protected override ArrayList GetFilterOptionsText()
		{
			// Read first so that later checks can test whether multi-location stock is enabled.
			ModuleController moduleController = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
			ArrayList filterOptionsText = base.GetFilterOptionsText();
			// The as-at date is always the first entry this method adds, formatted with the
			// general date setting.
			filterOptionsText.Add(Localizer.GetString(StockStringId.Date, new object[]
			{
				GeneralSetting.GetOrCreate(this.myDBSetting).FormatDate(this.myToDate)
			}));
			// A filter adds a line only when its readable text is non-empty, so an unused filter
			// leaves no line in the header.
			string text = this.myItemLocationFilter.BuildReadableText(false);
			if (text.Length > 0)
			{
				filterOptionsText.Add(text);
			}
			text = this.myItemCodeFilter.BuildReadableText(false);
			if (text.Length > 0)
			{
				filterOptionsText.Add(text);
			}
			text = this.myItemGroupFilter.BuildReadableText(false);
			if (text.Length > 0)
			{
				filterOptionsText.Add(text);
			}
			text = this.myItemTypeFilter.BuildReadableText(false);
			if (text.Length > 0)
			{
				filterOptionsText.Add(text);
			}
			// The by-location flag is shown only when multi-location stock is enabled, even if
			// ByLocation is set.
			if (moduleController.MultiLocationStock.Enable)
			{
				filterOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ByLocation), this.myByLocation));
			}
			// The batch option appears only when batches are visible. Each of the four known
			// options adds one localized line, and any other value adds nothing.
			if (this.myBatchVisible)
			{
				switch (this.myBatchOption)
				{
				case PrintBatchOption.PrintAllBatch:
					filterOptionsText.Add(Localizer.GetString(StockStringId.BatchOption, new object[]
					{
						Localizer.GetString(PrintBatchOption.PrintAllBatch)
					}));
					break;
				case PrintBatchOption.PrintEmptyBatch:
					filterOptionsText.Add(Localizer.GetString(StockStringId.BatchOption, new object[]
					{
						Localizer.GetString(PrintBatchOption.PrintEmptyBatch)
					}));
					break;
				case PrintBatchOption.PrintActiveBatch:
					filterOptionsText.Add(Localizer.GetString(StockStringId.BatchOption, new object[]
					{
						Localizer.GetString(PrintBatchOption.PrintActiveBatch)
					}));
					break;
				case PrintBatchOption.PrintExpiredBatch:
					filterOptionsText.Add(Localizer.GetString(StockStringId.BatchOption, new object[]
					{
						Localizer.GetString(PrintBatchOption.PrintExpiredBatch)
					}));
					break;
				}
			}
			// Both item-status flags are always listed, whether true or false.
			filterOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintActiveItem), this.myPrintActiveItem));
			filterOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintInactiveItem), this.myPrintInactiveItem));
			if (filterOptionsText.Count == 0)
			{
				filterOptionsText.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
			}
			return filterOptionsText;
		}
		protected override ArrayList GetOtherOptionsText()
		{
			ArrayList otherOptionsText = base.GetOtherOptionsText();
			// The zero-balance flag is always listed. A UOM option that matches none of the three
			// cases adds no line.
			otherOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeZeroBalance), this.myIncludeZeroBalance));
			switch (this.myUOMOption)
			{
			case ShowUOMOption.ShowMultiUOM:
				otherOptionsText.Add(Localizer.GetString(StockStringId.UOMOption, new object[]
				{
					Localizer.GetString(ShowUOMOption.ShowMultiUOM)
				}));
				break;
			case ShowUOMOption.ShowDefaultReportUOM:
				otherOptionsText.Add(Localizer.GetString(StockStringId.UOMOption, new object[]
				{
					Localizer.GetString(ShowUOMOption.ShowDefaultReportUOM)
				}));
				break;
			case ShowUOMOption.ShowSmallestUOM:
				otherOptionsText.Add(Localizer.GetString(StockStringId.UOMOption, new object[]
				{
					Localizer.GetString(ShowUOMOption.ShowSmallestUOM)
				}));
				break;
			}
			return otherOptionsText;
		}
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList reportOptionsText = base.GetReportOptionsText();
			// Sort and group choices are localized from their enum values and wrapped by the base
			// class's sort-by and group-by formatting.
			reportOptionsText.Add(base.GetSortByText(Localizer.GetString(this.mySortBy)));
			reportOptionsText.Add(base.GetGroupByText(Localizer.GetString(this.myGroupBy)));
			return reportOptionsText;
		}
	}
}
