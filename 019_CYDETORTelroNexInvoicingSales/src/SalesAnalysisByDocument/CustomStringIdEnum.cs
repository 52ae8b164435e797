/*
 * Defines the grouping choices for sales analysis by document as four localizable enums, each
 * member carrying its default display text. The two group-by-1 sets start at DebtorCode, while the
 * two group-by-2 sets begin with None. Each level has a full list and a shorter list ending in 2
 * that leaves out Sales Location and Item Location. Values follow declaration order, so the same
 * member name carries different numbers across the four enums.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument {
    [LocalizableString]
    public enum SalesAnalysisByDocumentGroupBy1Option {
        [DefaultStringAttribute("Debtor Code")]
        DebtorCode,

        [DefaultStringAttribute("Sales Agent")]
        SalesAgent,

        [DefaultStringAttribute("Area")]
        Area,

        [DefaultStringAttribute("Debtor Type")]
        DebtorType,

        [DefaultStringAttribute("Sales Location")]
        SalesLocation,

        [DefaultStringAttribute("Item Group")]
        ItemGroup,

        [DefaultStringAttribute("Item Code")]
        ItemCode,

        [DefaultStringAttribute("Item Type")]
        ItemType,

        [DefaultStringAttribute("Item Location")]
        ItemLocation,
    }

    /// <summary>
    /// Same as GroupBy1Option but without SalesLocation and ItemLocation. Dropping them shifts the
    /// later values, so ItemGroup is 4 here but 5 in GroupBy1Option.
    /// </summary>
    [LocalizableString]
    public enum SalesAnalysisByDocumentGroupBy1Option2 {
        [DefaultStringAttribute("Debtor Code")]
        DebtorCode,

        [DefaultStringAttribute("Sales Agent")]
        SalesAgent,

        [DefaultStringAttribute("Area")]
        Area,

        [DefaultStringAttribute("Debtor Type")]
        DebtorType,

        [DefaultStringAttribute("Item Group")]
        ItemGroup,

        [DefaultStringAttribute("Item Code")]
        ItemCode,

        [DefaultStringAttribute("Item Type")]
        ItemType,
    }

    /// <summary>
    /// None comes first and takes 0, which pushes every shared option up by one: DebtorCode is 1
    /// here but 0 in GroupBy1Option.
    /// </summary>
    [LocalizableString]
    public enum SalesAnalysisByDocumentGroupBy2Option {
        [DefaultStringAttribute("None")]
        None,

        [DefaultStringAttribute("Debtor Code")]
        DebtorCode,

        [DefaultStringAttribute("Sales Agent")]
        SalesAgent,

        [DefaultStringAttribute("Area")]
        Area,

        [DefaultStringAttribute("Debtor Type")]
        DebtorType,

        [DefaultStringAttribute("Sales Location")]
        SalesLocation,

        [DefaultStringAttribute("Item Group")]
        ItemGroup,

        [DefaultStringAttribute("Item Code")]
        ItemCode,

        [DefaultStringAttribute("Item Type")]
        ItemType,

        [DefaultStringAttribute("Item Location")]
        ItemLocation,
    }

    /// <summary>
    /// Combines both changes: None at 0 and no location options. ItemGroup is therefore 5 here but
    /// 6 in GroupBy2Option, so an integer cast between these enums picks a different option than
    /// the matching name.
    /// </summary>
    [LocalizableString]
    public enum SalesAnalysisByDocumentGroupBy2Option2 {
        [DefaultStringAttribute("None")]
        None,

        [DefaultStringAttribute("Debtor Code")]
        DebtorCode,

        [DefaultStringAttribute("Sales Agent")]
        SalesAgent,

        [DefaultStringAttribute("Area")]
        Area,

        [DefaultStringAttribute("Debtor Type")]
        DebtorType,

        [DefaultStringAttribute("Item Group")]
        ItemGroup,

        [DefaultStringAttribute("Item Code")]
        ItemCode,

        [DefaultStringAttribute("Item Type")]
        ItemType,
    }
}
