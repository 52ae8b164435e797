/*
 * Lists the grouping choices for a supplier consignment listing, each with its display text. None
 * is 0 and so the default value. Unlike the detail listing options, it has PurchaseLocation and no
 * item groupings.
 */
using System;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    #region SupplierConsignmentListingGroupByOption

    [LocalizableString]
    public enum SupplierConsignmentListingGroupByOption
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

        [DefaultString("Purchase Location")]
        PurchaseLocation,

        /// <summary>
        /// Date is 6 here but 5 in the detail listing enum, so matching names do not share numbers.
        /// </summary>
        [DefaultString("Date")]
        Date,

        [DefaultString("Month")]
        Month,

        [DefaultString("Year")]
        Year,

    }

    #endregion
}
