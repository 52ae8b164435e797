/*
 * Localizable display names for the five criteria a global price change can filter by, each member
 * carrying its English default text.
 */
using System;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    [CYDETOR.Localization.LocalizableString]
	public enum GlobalPriceChangeCriteriaStringId
	{
        [CYDETOR.Localization.DefaultString("Item Code")]
		ItemCode,
        [CYDETOR.Localization.DefaultString("Item Group")]
		ItemGroup,
        [CYDETOR.Localization.DefaultString("Item Type")]
		ItemType,
        [CYDETOR.Localization.DefaultString("Tax Type")]
		TaxType,
        [CYDETOR.Localization.DefaultString("Purchase Tax Type")]
		PurchaseTaxType,
	}
}
