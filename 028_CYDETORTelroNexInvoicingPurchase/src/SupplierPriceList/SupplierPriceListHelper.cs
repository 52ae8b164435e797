/*
 * Declares three localizable enums for the Supplier Price List, each member paired with default
 * English text through DefaultString: text identifiers for option captions, filter labels,
 * messages and the report title, plus the group-by and sort-by choices.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierPriceList
{
    using System;
    using System.Collections.Generic;
    using CYDETOR.Localization;

    [LocalizableString]
    public enum SupplierPriceListStringId
    {
        [DefaultString("Switch To Basic Options")] Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")] Code_AdvancedOptions,
        [DefaultString("Hide &Options")] Code_HideOptions,
        [DefaultString("Show &Options")] Code_ShowOptions,
        [DefaultString("Acc No")]Code_AccNo, 
        [DefaultString("Purchase Agent")]Code_PurchaseAgent,
        [DefaultString("Area Code")]Code_AreaCode,
        [DefaultString("Creditor Type")]Code_CreditorType,
        [DefaultString("Stock Item")]Code_StockItem,
        [DefaultString("Stock Group")]Code_StockGroup,
        [DefaultString("Item Type")]Code_ItemType,
        /// <summary>
        /// The {0} slot opens each of these two sentences, so the argument becomes the subject of
        /// the verb that follows it.
        /// </summary>
        [DefaultString("{0} opened Supplier Price List window.")] OpenedSupplierPriceListWindow,
        [DefaultString("{0} inquired on Supplier Price List.")] InquiredPrintSupplierPriceList,
        [DefaultString("Supplier Price List Report")]SupplierPriceListReport
    }
    
    /// <summary>
    /// None comes first and so has value zero, which is what a field of this type holds until it is
    /// assigned.
    /// </summary>
    [LocalizableString]
    public enum SupplierPriceListGroupByOption
    {
        [DefaultString ("None")] None,
        [DefaultString("Purchase Agent")] PurchaseAgent,
        [DefaultString("Area")] Area,
        [DefaultString("Creditor Type")] CreditorType     
    }

    /// <summary>
    /// ItemCode, listed first, has value zero and is therefore the default sort choice.
    /// </summary>
    [LocalizableString]
    public enum SupplierPriceListSortByOption { [DefaultString("Item Code")] ItemCode, [DefaultString("Item Description")] ItemDescription }
}
