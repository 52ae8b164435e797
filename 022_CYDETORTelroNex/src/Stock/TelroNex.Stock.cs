/*
 * Declares the stock costing, stock level and bar code enums, a struct pairing a cost with its
 * CostType, a bar code input event delegate, and localizable message ids. Where an enum has
 * aliases, the names share values, so Enum.ToString or GetName may return any one of them. For
 * example, StockLevelStatus.Overstocked can print as BackorderLevel.
 */
namespace CYDETOR.TelroNex.Stock {
	using System;
	using CYDETOR.Data;
	using CYDETOR.Localization;

	#region Struct MostRecentlyCost
	/// <summary>
	/// This struct pairs a cost figure with the CostType it came from. A default instance holds a
	/// cost of 0 with UseFixedCost, the first member.
	/// </summary>
	public struct MostRecentlyCost
	{
		public decimal Cost;
		public CostType CostType;
	}
	#endregion

	#region Enum CostingMethod
	/// <summary>
	/// The DefaultString text is the display name for each method; FIFO and LIFO show as-is.
	/// </summary>
	[LocalizableString]
	public enum CostingMethod
	{
		[DefaultString("Fixed Cost")]
		FixedCost,
		[DefaultString("Weighted Average")]
		WeightedAverage,
		[DefaultString("FIFO")]
		FIFO,
		[DefaultString("LIFO")]
		LIFO,
		[DefaultString("Most Recently")]
		MostRecently
	}
	#endregion

	#region Enum CostType
	/// <summary>
	/// This enum has no explicit numbers, so its values run from 0 (UseFixedCost) to 5
	/// (UseReferCost) in declaration order.
	/// </summary>
	public enum CostType
	{
		UseFixedCost, UseMostRecentlyCost, UseUTDCost, UseUTDAndMostRecentlyCost, NewInputCost, UseReferCost
	}
	#endregion

	#region Enum StockLevelStatus
	/// <summary>
	/// The levels run from BackorderLevel (0) to HighLevel (5). Overstocked, ExactRestockLevel and
	/// BelowRestockLevel are aliases and add no new values.
	/// </summary>
	[LocalizableString]
	public enum StockLevelStatus
	{
		[DefaultString("Backorder Level")]
		BackorderLevel,
		[DefaultString("Critical Level")]
		CriticalLevel, 
		[DefaultString("Reorder Level")]
		ReorderLevel, 
		[DefaultString("Low Level")]
		LowLevel, 
		[DefaultString("Healthy Level")]
		HealthyLevel, 
		[DefaultString("High Level")]
		HighLevel,
		// The names 026's ItemController gives the levels its quantity check keeps (aliases, same
		// values): more requested than available, at the reorder level, below the minimum.
		Overstocked = BackorderLevel, ExactRestockLevel = ReorderLevel, BelowRestockLevel = CriticalLevel
	}
	#endregion

	#region Enum BarCodeScanMode
	public enum BarCodeScanMode
	{
		Auto, ItemCode, BarCode
	}
	#endregion

	#region ScanBarCodeControlStringId
	[LocalizableString]
	internal enum ScanBarCodeControlStringId
	{
		[DefaultString("Invalid bar code.")]
		InvalidBarCode
	}
	#endregion

	#region Delegate BarCodeInputEventHandler
	public delegate void BarCodeInputEventHandler(object sender, BarCodeInputEventArgs e);
	#endregion

	#region ItemCodeHelperStringId
	[LocalizableString]
	internal enum ItemCodeHelperStringId
	{
		[DefaultString("Invalid Auto ItemCode Format")]
		InvalidAutoItemCodeFormat
	}
	#endregion

	#region ItemBatchHelperStringId
	/// <summary>
	/// The messages fill their placeholders in order. The first two insert the item list at {0}.
	/// The third takes the document date at {0} and the list at {1}, so passing the list first
	/// would print it where the date belongs.
	/// </summary>
	[LocalizableString]
	internal enum ItemBatchHelperStringId
	{
		[DefaultString("The following items are missing Item Batch No. Do you still want to save?\n\n{0}")]
		MissingItemBatchNo_ConfirmSave,
		[DefaultString("The following items are missing Item Batch No. Save aborted.\n\n{0}")]
		MissingItemBatchNo_SaveAborted,
		[DefaultString("The following Item Code and Batch No's Last Sale Date have passed the document date {0}. Save aborted.\n\n{1}")]
		ItemBatchNoLastSaleDateExpired_SaveAborted
	}
	#endregion
}
