using System;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Enum ListingGroupByOption
    /// </summary>
    [Localization.LocalizableString]
    public enum ListingGroupByOption
	{
		/// <summary>
        /// None
		/// </summary>
        [Localization.DefaultString("None")]
        None,
		/// <summary>
		/// Debtor Code
		/// </summary>
        [Localization.DefaultString("Debtor Code")]
		DebtorCode,
		/// <summary>
		/// Debtor Type
        /// </summary>
        [Localization.DefaultString("Debtor Type")]
        DebtorType,
        /// <summary>
        /// Agent
        /// </summary>
        [Localization.DefaultString("Agent")]
        Agent,
        /// <summary>
        /// Currency
        /// </summary>
        [Localization.DefaultString("Currency")]
        Currency,
        /// <summary>
        /// Area
        /// </summary>
        [Localization.DefaultString("Area")]
        Area,
		/// <summary>
		/// Sales Location
		/// </summary>
        [Localization.DefaultString("Sales Location")]
        SalesLocation,
		/// <summary>
		/// Date
        /// </summary>
        [Localization.DefaultString("Date")]
        Date,
        /// <summary>
        /// Month
        /// </summary>
        [Localization.DefaultString("Month")]
        Month,
        /// <summary>
        /// Year
        /// </summary>
        [Localization.DefaultString("Year")]
        Year,
        // The invoice and cash sale listings' names for no grouping.
        NoGroup = None, NoGroupBy = None
    }
}
