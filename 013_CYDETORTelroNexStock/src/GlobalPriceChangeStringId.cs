/*
 * Gives each message of a bulk price change screen a name and its English default text, carried by
 * the DefaultString attribute on the member. The members fall into runs: negative new prices per
 * price target, missing or invalid "by same markup ratio" input per target, markup ratios that are
 * not above zero for one item, group, type or partner (named through {0}), then range, rounding,
 * confirmation and completion texts, and four column captions. No member sets a value, so each
 * takes its position from zero.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
	/// <summary>
	/// The numeric value of every member depends on its place in the list, so inserting or
	/// reordering members renumbers all that follow. Add new members at the end to keep the
	/// existing values.
	/// </summary>
	[LocalizableString]
	public enum GlobalPriceChangeStringId
	{
		/// <summary>
		/// Value 0. The wording allows zero and rejects only negative prices, unlike the markup
		/// ratio texts further down, which require a value strictly above zero.
		/// </summary>
		[DefaultString("The New Price for Stardard Price must be greater than zero or equal to zero.")]
		ErrorMessage_StardardNewPrice,
		/// <summary>
		/// The Price Category, Customer, Supplier and Member runs each have five members: the fixed
		/// price, then price 1 to 4, in that order.
		/// </summary>
		[DefaultString("The New Fixed Price for Price Category must be greater than zero or equal to zero.")]
		ErrorMessage_NewFixedPriceForPriceCategory,
		[DefaultString("The New Price 1 for Price Category must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice1ForPriceCategory,
		[DefaultString("The New Price 2 for Price Category must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice2ForPriceCategory,
		[DefaultString("The New Price 3 for Price Category must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice3ForPriceCategory,
		[DefaultString("The New Price 4 for Price Category must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice4ForPriceCategory,
		[DefaultString("The New Fixed Price for Customer Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewFixedPriceForCustomerPrice,
		[DefaultString("The New Price 1 for Customer Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice1ForCustomerPrice,
		[DefaultString("The New Price 2 for Customer Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice2ForCustomerPrice,
		[DefaultString("The New Price 3 for Customer Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice3ForCustomerPrice,
		[DefaultString("The New Price 4 for Customer Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice4ForCustomerPrice,
		[DefaultString("The New Fixed Price for Supplier Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewFixedPriceForSupplierPrice,
		[DefaultString("The New Price 1 for Supplier Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice1ForSupplierPrice,
		[DefaultString("The New Price 2 for Supplier Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice2ForSupplierPrice,
		[DefaultString("The New Price 3 for Supplier Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice3ForSupplierPrice,
		[DefaultString("The New Price 4 for Supplier Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice4ForSupplierPrice,
		/// <summary>
		/// Currency and Location prices have a single "New Price" each, not a fixed price and four
		/// numbered prices.
		/// </summary>
		[DefaultString("The New Price for Currency Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPriceForCurrencyPrice,
		[DefaultString("The New Price for Location Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPriceForLocationPrice,
		[DefaultString("The New Fixed Price for Member Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewFixedPriceForMemberPrice,
		[DefaultString("The New Price 1 for Member Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice1ForMemberPrice,
		[DefaultString("The New Price 2 for Member Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice2ForMemberPrice,
		[DefaultString("The New Price 3 for Member Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice3ForMemberPrice,
		[DefaultString("The New Price 4 for Member Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice4ForMemberPrice,
		/// <summary>
		/// Value 23, since 23 target-specific price members come before it. The text asks the user
		/// to tick at least one item.
		/// </summary>
		[DefaultString("There is No data to be change. Please tick either 1 of the item to change the price.")]
		ErrorMessage_NoDataChange,
		/// <summary>
		/// These six texts repeat the non-negative rule without naming a price target: one plain
		/// New Price, then the fixed price and prices 1 to 4.
		/// </summary>
		[DefaultString("The New Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice,
		[DefaultString("The New Fixed Price must be greater than zero or equal to zero.")]
		ErrorMessage_NewFixedPrice,
		[DefaultString("The New Price 1 must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice1,
		[DefaultString("The New Price 2 must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice2,
		[DefaultString("The New Price 3 must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice3,
		[DefaultString("The New Price 4 must be greater than zero or equal to zero.")]
		ErrorMessage_NewPrice4,
		/// <summary>
		/// Seven texts for an empty "by same markup ratio" field, one per target, in the same
		/// target order as the invalid-numbering and above-zero runs below.
		/// </summary>
		[DefaultString("Please enter the By Same Markup Ratio for Standard Item Price.")]
		ErrorMessage_SameMarkupRatioForStandardItemPrice,
		[DefaultString("Please enter the By Same Markup Ratio for Price Book.")]
		ErrorMessage_SameMarkupRatioForPriceBook,
		[DefaultString("Please enter the By Same Markup Ratio for Customer Price.")]
		ErrorMessage_SameMarkupRatioForCustomerPrice,
		[DefaultString("Please enter the By Same Markup Ratio for Supplier Price.")]
		ErrorMessage_SameMarkupRatioForSupplierPrice,
		[DefaultString("Please enter the By Same Markup Ratio for Currency Price.")]
		ErrorMessage_SameMarkupRatioForCurrencyPrice,
		[DefaultString("Please enter the By Same Markup Ratio for Location Price.")]
		ErrorMessage_SameMarkupRatioForLocationPrice,
		[DefaultString("Please enter the By Same Markup Ratio for Member Price.")]
		ErrorMessage_SameMarkupRatioForMemberPrice,
		/// <summary>
		/// Requires a value strictly above zero, so a rounding of 0 cents falls under this text.
		/// </summary>
		[DefaultString("The rounding cents must be larger than zero.")]
		ErrorMessage_Rounding,
		[DefaultString("Please select either 1 of the Range.")]
		ErrorMessage_SelectRange,
		[DefaultString("Please select either 1 of the Update Price in Standard Price Range.")]
		ErrorMessage_SelectUpdatePrice,
		/// <summary>
		/// The nine texts from here take one argument, {0}, the code of the row whose ratio is not
		/// above zero, for example an Item Code for this member or a Debtor Code for the Customer
		/// Price member.
		/// </summary>
		[DefaultString("The markup ratio for Standard Item Price where Item Code is : {0} must be greater than zero.")]
		ErrorMessage_StandardItemPriceForItemCode,
		[DefaultString("The markup ratio for Standard Item Price where Item Group is : {0} must be greater than zero.")]
		ErrorMessage_StandardItemPriceForItemGroup,
		[DefaultString("The markup ratio for Standard Item Price where Item Type is : {0} must be greater than zero.")]
		ErrorMessage_StandardItemPriceForItemType,
		[DefaultString("The markup ratio for Price Book where Price Category is: {0} must be greater than zero.")]
		ErrorMessage_StandardPriceBookForPriceCategory,
		[DefaultString("The markup ratio for Customer Price where Debtor Code is : {0} must be greater than zero.")]
		ErrorMessage_StandardCustomerPriceForDebtorCode,
		[DefaultString("The markup ratio for Supplier Price where Creditor Code is : {0} must be greater than zero.")]
		ErrorMessage_StandardSupplierPriceForCreditorCode,
		[DefaultString("The markup ratio for Currency where Currency is : {0} must be greater than zero.")]
		ErrorMessage_StandardCurrencyPriceForCurrency,
		[DefaultString("The markup ratio for Location where Location is : {0} must be greater than zero.")]
		ErrorMessage_StandardLocationPriceForLocation,
		[DefaultString("The markup ratio for Member where Member is : {0} must be greater than zero.")]
		ErrorMessage_StandardMemberPriceForMember,
		/// <summary>
		/// This is the Standard Item Price member of the "must be greater than zero" run. The
		/// members for Price Book through Member Price come after the invalid-numbering run.
		/// </summary>
		[DefaultString("The by Same Markup Ratio for Standard Item Price must be greater than zero.")]
		ErrorMessage_StandardItemPrice,
		/// <summary>
		/// Kept apart from the empty-field texts above: these name input that is present but not a
		/// valid number.
		/// </summary>
		[DefaultString("You have entered not valid numbering into the by Same Markup Ratio for Standard Item Price.")]
		ErrorMessage_InvalidNumberingStandardItemPrice,
		[DefaultString("You have entered not valid numbering into the by Same Markup Ratio for Price Book.")]
		ErrorMessage_InvalidNumberingPriceBook,
		[DefaultString("You have entered not valid numbering into the by Same Markup Ratio for Customer Price.")]
		ErrorMessage_InvalidNumberingCustomerPrice,
		[DefaultString("You have entered not valid numbering into the by Same Markup Ratio for Supplier Price.")]
		ErrorMessage_InvalidNumberingSupplierPrice,
		[DefaultString("You have entered not valid numbering into the by Same Markup Ratio for Currency Price.")]
		ErrorMessage_InvalidNumberingCurrencyPrice,
		[DefaultString("You have entered not valid numbering into the by Same Markup Ratio for Location Price.")]
		ErrorMessage_InvalidNumberingLocationPrice,
		[DefaultString("You have entered not valid numbering into the by Same Markup Ratio for Member Price.")]
		ErrorMessage_InvalidNumberingMemberPrice,
		[DefaultString("The by Same Markup Ratio for Price Book must be greater than zero.")]
		ErrorMessage_PriceBook,
		[DefaultString("The By Same Markup Ratio for Customer Price must be greater than zero.")]
		ErrorMessage_CustomerPrice,
		[DefaultString("The by Same Markup Ratio for Supplier Price must be greater than zero.")]
		ErrorMessage_SupplierPrice,
		[DefaultString("The by Same Markup Ratio for Currency Price must be greater than zero.")]
		ErrorMessage_CurrencyPrice,
		[DefaultString("The by Same Markup Ratio for Location Price must be greater than zero.")]
		ErrorMessage_LocationPrice,
		[DefaultString("The by Same Markup Ratio for Member Price must be greater than zero.")]
		ErrorMessage_MemberPrice,
		/// <summary>
		/// Target-free version of the above-zero markup ratio rule.
		/// </summary>
		[DefaultString("The markup ratio must be greater than zero.")]
		ErrorMessage_MarkupRatio,
		/// <summary>
		/// By its wording, To must be strictly greater than From, so equal bounds such as 10 and 10
		/// also fall under this text.
		/// </summary>
		[DefaultString("To Unit Price must be greater than From Unit Price.")]
		ErrorMessage_PriceRange,
		/// <summary>
		/// The two confirmation texts are questions, one before applying the change and one before
		/// cancelling it.
		/// </summary>
		[DefaultString("Are you sure you want to CHANGE the price?")]
		ConfirmMessage_ChangePrice,
		[DefaultString("Are you sure you want to cancel the price change?")]
		ConfirmMessage_CancelPriceChange,
		[DefaultString("Global Price Change completed.")]
		ShowMessage_ChangeCompleted,
		/// <summary>
		/// These four Code_ members are captions, not messages: they label old minimum and maximum
		/// sale and purchase prices.
		/// </summary>
		[DefaultString("Old Min Sale Price")]
		Code_OldMinSalePrice,
		[DefaultString("Old Max Sale Price")]
		Code_OldMaxSalePrice,
		[DefaultString("Old Min Purchase Price")]
		Code_OldMinPurchasePrice,
		[DefaultString("Old Max Purchase Price")]
		Code_OldMaxPurchasePrice

	}
}
