/*
 * Declares the localizable option lists for grouping, sorting and filtering, with the attribute
 * strings as default display texts. The group-by lists open with None, but the sort-by lists have
 * no None member. Debtor-only variants repeat the combined lists without Creditor. The two filter
 * lists hold the choices for delivery and purchase request processing.
 */
#region Using Directives

using System;
using System.Data.SqlClient;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;

#endregion

namespace CYDETOR.TelroNex.BusinessFlow
{
    /// <summary>
    /// None sits at 0, so ItemCode is 1 here but 0 in DebtorCreditorSortByOption. Converting
    /// between group and sort options by number therefore shifts every shared member by one.
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum DebtorCreditorGroupByOption
    {
        [CYDETOR.Localization.DefaultString("None")]
        None,
        [CYDETOR.Localization.DefaultString("Item Code")]
        ItemCode,
        [CYDETOR.Localization.DefaultString("Item Group")]
        ItemGroup,
        [CYDETOR.Localization.DefaultString("Item Type")]
        ItemType,
        [CYDETOR.Localization.DefaultString("Debtor")]
        Debtor,
        [CYDETOR.Localization.DefaultString("Creditor")]
        Creditor
    }

    [CYDETOR.Localization.LocalizableString]
    public enum DebtorCreditorSortByOption
    {
        [CYDETOR.Localization.DefaultString("Item Code")]
        ItemCode,
        [CYDETOR.Localization.DefaultString("Item Group")]
        ItemGroup,
        [CYDETOR.Localization.DefaultString("Item Type")]
        ItemType,
        [CYDETOR.Localization.DefaultString("Debtor")]
        Debtor,
        [CYDETOR.Localization.DefaultString("Creditor")]
        Creditor
    }

    /// <summary>
    /// Follows the order of DebtorCreditorGroupByOption minus the final Creditor member, so shared
    /// members keep equal ordinals (Debtor is 4 in both).
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum DebtorGroupByOption
    {
        [CYDETOR.Localization.DefaultString("None")]
        None,
        [CYDETOR.Localization.DefaultString("Item Code")]
        ItemCode,
        [CYDETOR.Localization.DefaultString("Item Group")]
        ItemGroup,
        [CYDETOR.Localization.DefaultString("Item Type")]
        ItemType,
        [CYDETOR.Localization.DefaultString("Debtor")]
        Debtor
    }

    /// <summary>
    /// Mirrors DebtorCreditorSortByOption without Creditor, so Debtor is 3 in both enums.
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum DebtorSortByOption
    {
        [CYDETOR.Localization.DefaultString("Item Code")]
        ItemCode,
        [CYDETOR.Localization.DefaultString("Item Group")]
        ItemGroup,
        [CYDETOR.Localization.DefaultString("Item Type")]
        ItemType,
        [CYDETOR.Localization.DefaultString("Debtor")]
        Debtor
    }

    /// <summary>
    /// This list has no empty-creditor choice, so its values run 0 to 2, while
    /// PRProcessingFilterTypeOption runs 0 to 3. For example, Search is 1 here and 2 there.
    /// </summary>
    [CYDETOR.Localization.LocalizableString]
    public enum DRProcessingFilterTypeOption
    {
        [CYDETOR.Localization.DefaultString("Show All in KIV")]
        ShowAllInKIV,
        [CYDETOR.Localization.DefaultString("Search")]
        Search,
        [CYDETOR.Localization.DefaultString("Listing")]
        Listing
    }

    [CYDETOR.Localization.LocalizableString]
    public enum PRProcessingFilterTypeOption
    {
        [CYDETOR.Localization.DefaultString("Show Empty Creditor Only")]
        ShowEmptyCreditorOnly,
        [CYDETOR.Localization.DefaultString("Show All in KIV")]
        ShowAllInKIV,
        [CYDETOR.Localization.DefaultString("Search")]
        Search,
        [CYDETOR.Localization.DefaultString("Listing")]
        Listing
    }
}
