using CYDETOR.Localization;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>
    /// This enum has no LocalizableString attribute and no display texts of its own.
    /// </summary>
    public enum UCLocationType
    {
        ItemLocation, SalesLocation, PurchaseLocation, Both
    }

    /// <summary>
    /// Only sales and purchase locations have a text here; ItemLocation has none.
    /// </summary>
    [LocalizableString]
    public enum UCLocationSelectorStringId
    {
        [DefaultString("Multi-Select Sales Locations")]
        MultiSelectSalesLocation,
        [DefaultString("Multi-Select Purchase Locations")]
        MultiSelectPurchaseLocation

    }
}
