using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
	/// <summary>
	/// Enum BonusPointRedemptionColumnStringId
	/// </summary>
	[LocalizableString]
	public enum BonusPointRedemptionColumnStringId
    {
		#region == BonusPointRedemption Column Resource String IDs ==
		/// <summary>
		/// BP Redeem
		/// </summary>
		[DefaultString("BP Redeem")]
		BPRedeem,
		/// <summary>
		/// Document No.
		/// </summary>
		[DefaultString("Document No.")]
		DocumentNo,
		/// <summary>
		/// Date
		/// </summary>
		[DefaultString("Date")]
		Date,
		/// <summary>
		/// Debtor Code
		/// </summary>
		[DefaultString("Debtor Code")]
		DebtorCode,
		/// <summary>
		/// Post To Stock
		/// </summary>
		[DefaultString("Post To Stock")]
		PostToStock,
		/// <summary>
		/// Member No.
		/// </summary>
		[DefaultString("Member No.")]
		MemberNo,
		/// <summary>
		/// Total Bonus Point
		/// </summary>
		[DefaultString("Total Bonus Point")]
		TotalBonusPoint,
		#endregion
	}

	/// <summary>
	/// Enum BonusPointRedemptionDetailColumnStringId
	/// </summary>
	[LocalizableString]
	public enum BonusPointRedemptionDetailColumnStringId
	{
		#region == BonusPointRedemptionDetail Column Resource String IDs ==
		/// <summary>
		/// Detail
		/// </summary>
		[DefaultString("Detail")]
		Detail,
		/// <summary>
		/// Item Code
		/// </summary>
		[DefaultString("Item Code")]
		ItemCode,
		/// <summary>
		/// UOM
		/// </summary>
		[DefaultString("UOM")]
		UOM,
		/// <summary>
		/// Description
		/// </summary>
		[DefaultString("Description")]
		Description,
		/// <summary>
		/// Location
		/// </summary>
		[DefaultString("Location")]
		Location,
		/// <summary>
		/// Batch No.
		/// </summary>
		[DefaultString("Batch No.")]
		BatchNo,
		/// <summary>
		/// Project No.
		/// </summary>
		[DefaultString("Project No.")]
		ProjectNo,
		/// <summary>
		/// Department No.
		/// </summary>
		[DefaultString("Department No.")]
		DepartmentNo,
		/// <summary>
		/// Post To Stock Date
		/// </summary>
		[DefaultString("Post To Stock Date")]
		PostToStockDate,
		/// <summary>
		/// Quantity
		/// </summary>
		[DefaultString("Quantity")]
		Quantity,
		/// <summary>
		/// Unit Point
		/// </summary>
		[DefaultString("Unit Point")]
		UnitPoint,
		/// <summary>
		/// Sub Total
		/// </summary>
		[DefaultString("Sub Total")]
		SubTotal,
        /// <summary>
        /// Print?
        /// </summary>
		[DefaultString("Print?")]
        Print, 
		#endregion
	}

    /// <summary>
    /// Options enum for Bonus Point Redemption Print.
    /// </summary>
    [LocalizableString]
    public enum BonusPointRedemptionPrintOption
    {
        /// <summary>
        /// Batch Print Bonus Point Redemption
        /// </summary>
        [DefaultString("Batch Print Bonus Point Redemption")]
        BatchPrintBonusPointRedemption,
        /// <summary>
        /// Print Bonus Point Redemption Listing
        /// </summary>
        [DefaultString("Print Bonus Point Redemption Listing")]
        PrintBonusPointRedemptionListing,
    }
}
