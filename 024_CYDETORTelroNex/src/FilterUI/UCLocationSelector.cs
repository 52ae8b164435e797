using CYDETOR.Localization;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>
    /// This enum has no LocalizableString attribute and no display texts of its own.
    /// </summary>
    public enum UCLocationType
    {
        ItemLocation, SalesLocation, PurchaseLocation, Both,
        /// <summary>
        /// The names the stock and sales report criteria set for the item locations, the whole
        /// list not limited to sales or purchase locations (aliases, same value).
        /// </summary>
        Normal = ItemLocation, All = ItemLocation,
        /// <summary>
        /// The names the purchase report forms set (aliases, same value): the whole item location
        /// list, or the purchase locations for their purchase location filters.
        /// </summary>
        General = ItemLocation, SearchLocation = ItemLocation, BranchPrimary = ItemLocation,
        Purchase = PurchaseLocation, PurchaseLocationOnly = PurchaseLocation, LocationSource = PurchaseLocation,
        /// <summary>The name the export form (007) sets for the whole item location list (alias).</summary>
        AllOption = ItemLocation,
        /// <summary>
        /// The names 012's stock status inquiry and 013's item opening balance set for the whole
        /// item location list (aliases, same value).
        /// </summary>
        Location = ItemLocation, SelectLocation = ItemLocation,
        // The purchase order listing's names for the whole item location list.
        WholeLocationAccess = ItemLocation, AllLocation = ItemLocation,
        // The sales (019) print listings' names: the delivery order's and the sales-only lists are
        // the sales locations; the credit note's single and multi location filters the whole list.
        DeliveryOrder = SalesLocation, SalesOnlySelection = SalesLocation,
        SingleLocationFilter = ItemLocation, MultiLocationFilter = ItemLocation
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
