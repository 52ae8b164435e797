namespace CYDETOR.TelroNex.Stock.StockWriteOff{
    /// <summary>
    ///used for localization
    /// </summary>
	[CYDETOR.Localization.LocalizableString]
	public enum StockWriteOffString:int {

		/// <summary>
		/// {0} opened Stock Write Off window.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} opened Stock Write Off window.")]
		OpenedStockWriteOffWindow = 0,


		/// <summary>
		/// Stock Write Off {0}
		/// </summary>
		[CYDETOR.Localization.DefaultString("Stock Write Off {0}")]
		StockWriteOff = 1,


		/// <summary>
		/// {0} viewed Stock Write Off {1} in edit mode.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} viewed Stock Write Off {1} in edit mode.")]
		ViewStockWriteOffInEditMode = 2,


		/// <summary>
		/// {0} viewed Stock Write Off {1}.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} viewed Stock Write Off {1}.")]
		ViewStockWriteOff = 3,


		/// <summary>
		/// {0} cancels Stock Write Off {1}.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} cancels Stock Write Off {1}.")]
		CancelStockWriteOff = 4,


		/// <summary>
		/// {0} un-cancels Stock Write Off {1}.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} un-cancels Stock Write Off {1}.")]
		UncancelStockWriteOff = 5,


		/// <summary>
		/// {0} edited Stock Write Off {1}.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} edited Stock Write Off {1}.")]
		EditedStockWriteOff = 6,


		/// <summary>
		/// {0} opened Print Stock Write Off Detail Listing window.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} opened Print Stock Write Off Detail Listing window.")]
		OpenedPrintStockWriteOffDetailListingWindow = 7,


		/// <summary>
		/// {0} inquired on Print Stock Write Off Detail Listing.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} inquired on Print Stock Write Off Detail Listing.")]
		InquiredPrintStockWriteOffDetailListing = 8,


		/// <summary>
		/// Stock Write Off Detail Listing
		/// </summary>
		[CYDETOR.Localization.DefaultString("Stock Write Off Detail Listing")]
		StockWriteOffDetailListing = 9,


		/// <summary>
		/// {0} opened Print Stock Write Off Listing window.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} opened Print Stock Write Off Listing window.")]
		OpenedPrintStockWriteOffListingWindow = 10,


		/// <summary>
		/// {0} inquired on Print Stock Write Off Listing.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} inquired on Print Stock Write Off Listing.")]
		InquiredPrintStockWriteOffListing = 11,


		/// <summary>
		/// Batch Stock Write Off
		/// </summary>
		[CYDETOR.Localization.DefaultString("Batch Stock Write Off")]
		BatchPrintStockWriteOff = 12,


		/// <summary>
		/// Stock Write Off Listing
		/// </summary>
		[CYDETOR.Localization.DefaultString("Stock Write Off Listing")]
		PrintStockWriteOffListing = 13,


		/// <summary>
		/// {0} created new Stock Write Off {1}.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} created new Stock Write Off {1}.")]
		CreateNewStockWriteOff = 14,


		/// <summary>
		/// {0} updated Stock Write Off {1}.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} updated Stock Write Off {1}.")]
		UpdatedStockWriteOff = 15,


		/// <summary>
		/// {0} deleted Stock Write Off {1}.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} deleted Stock Write Off {1}.")]
		DeletedStockWriteOff = 16,


		/// <summary>
		/// Batch Print Stock Write Off / Print Stock Write Off Listing
		/// </summary>
		[CYDETOR.Localization.DefaultString("Batch Print Stock Write Off / Print Stock Write Off Listing")]
		BatchPrintStockWriteOffOrStockWriteOffListing = 17,


		/// <summary>
		/// Print Stock Write Off Detail Listing
		/// </summary>
		[CYDETOR.Localization.DefaultString("Print Stock Write Off Detail Listing")]
		PrintStockWriteOffDetailListing = 18,


	}
}
