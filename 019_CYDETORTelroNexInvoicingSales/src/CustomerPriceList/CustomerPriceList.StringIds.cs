/*
 * Holds localizable enums for the customer price list: grouping choices, sorting choices, activity
 * and report texts, and option-panel captions, each member paired with default English text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList
{
	[LocalizableString]
	public enum CustomerPriceListGroupByStringId
	{
		[DefaultString("None")]
		None = 0,
		[DefaultString("Sales Agent")]
		SalesAgent = 1,
		[DefaultString("Area")]
		Area = 2,
		[DefaultString("Debtor Type")]
		DebtorType = 3
	}
	
	[LocalizableString]
	public enum CustomerPriceListSortByStringId
	{
		[DefaultString("Item Code")]
		ItemCode = 0,
		[DefaultString("Item Description")]
		ItemDescription = 1
	}

	/// <summary>
	/// Only the first member sets its value. The others take 1 and 2 through C#'s implicit
	/// numbering, so inserting a member between them would renumber the members after it.
	/// </summary>
	[LocalizableString]
	public enum CustomerPriceListString
	{
		[DefaultString("{0} opened Customer Price List window.")]
		OpenedCustomerPriceListWindow = 0,
		[DefaultString("{0} inquired on Customer Price List.")]
		InquiredPrintCustomerPriceList,
		[DefaultString("Customer Price List Report")]
		CustomerPriceListReport
	}

    [LocalizableString]
    public enum CustomerPriceListStringId
    {
        [DefaultString("Please select either 1 of the checked.")]
        InfoMessage_Checked = 0,
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions = 1,
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions = 2,
        [DefaultString("Hide &Options")]
        Code_HideOptions = 3,
        [DefaultString("Show &Options")]
        Code_ShowOptions = 4
    }
}
