/*
 * Declares the stock balance choices for hiding zero-balance rows and for printing batches, plus
 * two localized item-code messages.
 */
#pragma warning disable 0618,1591
using System;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Stock.StockBalance
{
	#region StockBalance

	public enum ZeroBalanceOptions
    {
        DoNotShowZeroBalanceQuantity,
		DoNotShowZeroBalanceQuantityAndZeroBalanceCost,
		ShowAllRecords,
        IncludeNonTransactionItem
    }

	public enum BatchOptions
    {
        PrintNullBatchNo,
        PrintAllBatch
    }

	#endregion StockBalance

	#region Localized Usage StringId

	[LocalizableString]
	public enum UCStockBalanceLocalizedId
	{
		/// <summary>
		/// ShowMessage_ItemCode follows as 1, and its {0} placeholder needs the item code as a
		/// format argument whenever the text is formatted.
		/// </summary>
		[DefaultString("No ItemCode provided.")] ShowMessage_NoItemCode = 0,
		[DefaultString("ItemCode is {0}.")] ShowMessage_ItemCode,
	}


	#endregion Localized String
}
