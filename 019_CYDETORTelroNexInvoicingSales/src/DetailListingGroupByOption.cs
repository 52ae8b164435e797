/*
 * Declares the grouping choices for the detail listings, each with a DefaultString label. The
 * TaxType member is labelled Tax Code, so its name and its display text differ.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    [LocalizableString]
    public enum DetailListingGroupByOption
    {
        [DefaultString("None")]
        None,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Agent")]
        Agent,
        [DefaultString("Currency")]
        Currency,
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
        DepartmentNo,
        /// <summary>
        /// TaxType is 15, the last implicit value; NoGroup after it reuses 0, so it adds no new
        /// number and Enum.GetName for 0 may return either name.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        // The detail listings' name for no grouping.
        NoGroup = None
    }
}
