#pragma warning disable 0618,1591
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockStatus
{
	#region StockStatus

	/// <summary>
	/// Same order as GroupByItemGroupTypeOption, so value 1 means ItemGroup in both.
	/// </summary>
	public enum GroupBys
	{
		None,
		ItemGroup,
		ItemType
	}
	public enum UOMOptions
    {
        ShowMultiUOM,
		ShowDefaultReportUOM,
		ShowSmallestUOM,
		// Quantities in each item's base UOM, the unit of rate 1, which is its smallest.
		BaseUOM = ShowSmallestUOM
    }

	#endregion StockStatus
	#region Localized Usage StringId

	[LocalizableString]
	public enum UCStockStatusLocalizedId
	{
		[DefaultString("No ItemCode provided.")] ShowMessage_NoItemCode = 0,
		/// <summary>
		/// {0} takes the count provided.
		/// </summary>
		[DefaultString("Total have {0} provided.")] ShowMessage_TotalProvided,
	}


	#endregion Localized String
}
