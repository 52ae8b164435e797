/*
 * Declares the stock card's localized texts: two captions, two item-code messages and a date check
 * error.
 */
#pragma warning disable 0618,1591
using System;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Stock.StockCard
{
	#region Localized Usage StringId

	[LocalizableString]
	public enum UCStockCardLocalizedId
	{
		[DefaultString("Detail")] Detail = 0,
		[DefaultString("Item Serial No")] ItemSerialNo,
		[DefaultString("No ItemCode provided.")] ShowMessage_NoItemCode,
		[DefaultString("ItemCode is {0}.")] ShowMessage_ItemCode,
		/// <summary>
		/// Its {0} takes the lowest allowed date, and the \n puts the retry request on a second
		/// line.
		/// </summary>
		[DefaultString("date must be equal or larger than {0}.\nPlease set it again.")] ErrorMessage_DateEqualOrLarger,
	}


	#endregion Localized String
}
