/*
 * Declares the grouping and sorting choices for a bonus point detail listing, each member carrying
 * a DefaultString label. The two enums share most names but not their numbers: the grouping enum
 * starts with None, so Date is 4 there, while the sorting enum has no None, so Date is 1.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    [LocalizableString]
    public enum BonusPointDetailGroupBy
    {
        [DefaultString("None")]
        None,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Area")]
        Area,
        [DefaultString("Date")]
        Date,
        [DefaultString("Month")]
        Month,
        [DefaultString("Year")]
        Year,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Location")]
        Location,
        [DefaultString("Project No")]
        ProjectNo,
        [DefaultString("Department No")]
        DepartmentNo
    }

    /// <summary>
    /// Sorting has no None or time-bucket options such as Month or Year, and adds DocumentNo as its
    /// first value, 0.
    /// </summary>
    [LocalizableString]
    public enum BonusPointDetailSortBy
    {
        [DefaultString("Document No")]
        DocumentNo,
        [DefaultString("Date")]
        Date,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Location")]
        Location,
        [DefaultString("Project No")]
        ProjectNo,
        [DefaultString("Department No")]
        DepartmentNo
    }
}
