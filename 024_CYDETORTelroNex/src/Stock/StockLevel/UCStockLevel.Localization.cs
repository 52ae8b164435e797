/*
 * Declares the stock level messages: UCStockLevelByUOMLocalizedId formats only an item code, while
 * UCStockLevelLocalizedId formats an item code and a UOM, each starting its numbering at 0.
 */
#pragma warning disable 0618,1591
using System;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Stock.StockLevel
{
	#region Localized Usage StringId

	[LocalizableString]
	public enum UCStockLevelByUOMLocalizedId
	{
		[DefaultString("No ItemCode provided.")] ShowMessage_NoItemCode = 0,
		[DefaultString("ItemCode is {0}.")] ShowMessage_ItemCode,
	}
	[LocalizableString]
	public enum UCStockLevelLocalizedId
	{
		[DefaultString("No ItemCode and UOM provided.")] ShowMessage_NoItemCodeAndUOM = 0,
		[DefaultString("ItemCode is {0} & UOM is {1}.")] ShowMessage_ItemCodeAndUOM,
	}


	#endregion Localized String
}
