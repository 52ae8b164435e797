/*
 * Lists the grouping choices for a supplier consignment detail listing, each with its display
 * text. None is declared first, so it is 0 and also the enum's default value.
 */
using System;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    #region SupplierConsignmentDetailListingGroupByOption

    [LocalizableString]
    public enum SupplierConsignmentDetailListingGroupByOption
    {
        [DefaultString("None")]
        None,

        [DefaultString("Creditor Code")]
        CreditorCode,

        [DefaultString("Creditor Type")]
        CreditorType,

        [DefaultString("Agent")]
        Agent,

        [DefaultString("Area")]
        Area,

        [DefaultString("Date")]
        Date,

        [DefaultString("Month")]
        Month,

        [DefaultString("Year")]
        Year,

        /// <summary>
        /// The item-based groupings start here at ItemCode (8), after the creditor and date
        /// groupings. DepartmentNo ends the list at 13.
        /// </summary>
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

    }

    #endregion
}
