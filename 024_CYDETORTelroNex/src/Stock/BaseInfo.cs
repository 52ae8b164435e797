#pragma warning disable 0618,1591
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
	#region Localized Usage StringId

	/// <summary>
	/// Member order gives the underlying values, so inserting a member shifts every later value.
	/// </summary>
	[LocalizableString]
	public enum GroupByItemGroupTypeLocationOption
	{
		[DefaultString("None")]None,
		[DefaultString("Item Group")]ItemGroup,
		[DefaultString("Item Type")]ItemType,
		[DefaultString("Location")]Location,
		// The name 012's stock movement inquiry drops from its grouping list when stock has one
		// location only (alias, same value).
		ItemGroupTypeLocation = Location,
	}
	[LocalizableString]
    public enum GroupByItemGroupTypeOption
    {
        [DefaultString("None")]None,
        [DefaultString("Item Group")]ItemGroup,
        [DefaultString("Item Type")]ItemType,
    }


    /// <summary>
    /// Printing options for batch numbers; PrintAllBatch is last, so adding a member before it
    /// changes its value.
    /// </summary>
    [LocalizableString]
    public enum PrintBatchOption
    {
        [DefaultString("Print Empty Batch")]PrintEmptyBatch,
        [DefaultString("Print Active Batch")]PrintActiveBatch,
        [DefaultString("Print Expired Batch")]PrintExpiredBatch,
        [DefaultString("Print All Batch")]PrintAllBatch,
    }

    /// <summary>
    /// Same three choices as UOMOptions in StockStatus, in the same order, so a cast between them
    /// maps name to name only while both lists stay aligned.
    /// </summary>
    [LocalizableString]
    public enum ShowUOMOption
    {
        [DefaultString("Show Multi-UOM")]ShowMultiUOM,
        [DefaultString("Show Default Report UOM")] ShowDefaultReportUOM,
        [DefaultString("Show Smallest UOM")] ShowSmallestUOM,
        // Other names the stock reports use (aliases, same values).
        AllStockUOM = ShowMultiUOM, ReportUOM = ShowDefaultReportUOM, ShowDefaultUOM = ShowDefaultReportUOM,
        BasicUOM = ShowSmallestUOM, OnlySmallest = ShowSmallestUOM,
    }

	#endregion Localized String
}
