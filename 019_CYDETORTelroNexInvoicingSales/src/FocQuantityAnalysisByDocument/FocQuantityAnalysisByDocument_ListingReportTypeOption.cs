/*
 * Supplies localizable option lists and texts for an FOC quantity analysis by document: a grouping
 * choice, a sorting choice, and three strings for opening the window, inquiring and the report
 * name. Each enum numbers its members from zero in declaration order.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.FocQuantityAnalysisByDocument
{
    #region Using Directives

    using System;
    using CYDETOR.Localization;

    #endregion

    /// <summary>
    /// None is value 0, so default(FocQuantityAnalysisByDocumentGroupByOption) means no grouping.
    /// The other members also appear in the sort enum but one number higher, for example DebtorCode
    /// is 1 here and 2 there, so convert between the two by name, not by integer.
    /// </summary>
    [LocalizableString]
    public enum FocQuantityAnalysisByDocumentGroupByOption
    {
        [DefaultString("None")]
        None,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Sales Agent")]
        SalesAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Type")]
        ItemType,
    }

    /// <summary>
    /// There is no None member, so every value names a sort key, and the default value 0 is
    /// DocumentNo.
    /// </summary>
    [LocalizableString]
    public enum FocQuantityAnalysisByDocumentSortByOption
    {
        [DefaultString("Document No")]
        DocumentNo,
        [DefaultString("Document Date")]
        DocumentDate,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Sales Agent")]
        SalesAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Type")]
        ItemType,
    }

    [LocalizableString]
    public enum FocQuantityAnalysisByDocumentString
    {
        [DefaultString("{0} opened FOC Quantity Analysis by Document window.")]
        OpenedFocQuantityAnalysisByDocumentWindow,
        [DefaultString("{0} inquired on FOC Quantity Analysis by Document.")]
        InquiredFocQuantityAnalysisByDocument,
        [DefaultString("FOC Quantity Analysis By Document Report")]      
        FocQuantityAnalysisByDocumentReport,
    }
}
