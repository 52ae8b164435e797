/*
 * Holds two localizable enum sets for the outstanding supplier consignment feature: one with
 * option-panel captions and criteria field labels, and one with activity-log lines and the report
 * title, each member carrying its default text in a DefaultString attribute.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.OutstandingSupplierConsignment
{
    [LocalizableString]
    public enum OutstandingSupplierConsignmentStringId
    {
        /// <summary>
        /// The ampersand is part of the default text and sits before the same letter in both the
        /// hide and show captions.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("Acc No")]
        Code_AccNo,
        [DefaultString("Purchase Agent")]
        Code_PurchaseAgent,
        [DefaultString("Area Code")]
        Code_AreaCode,
        [DefaultString("Creditor Type")]
        Code_CreditorType,
        [DefaultString("Item Code")]
        Code_ItemCode,
        [DefaultString("Item Group")]
        Code_ItemGroup,
        [DefaultString("Item Type")]
        Code_ItemType,
        [DefaultString("Currency Code")]
        Code_CurrencyCode,
        [DefaultString("Location")]
        Code_Location,
        [DefaultString("Project No")]
        Code_ProjectNo,
        [DefaultString("Department No")]
        Code_DepartmentNo,
    }

    [LocalizableString]
    public enum OutstandingSupplierConsignmentString
    {
        /// <summary>
        /// The {0} slot needs one value when the text is formatted, and the inquiry line below has
        /// the same shape.
        /// </summary>
        [DefaultString("{0} opened Outstanding Supplier Consignment window.")]
        OpenedOutstandingSupplierConsignmentWindow,

        [DefaultString("{0} inquired on Outstanding Supplier Consignment.")]
        InquiredOutstandingSupplierConsignment,

        [DefaultString("Outstanding Supplier Consignment Report")]
        OutstandingSupplierConsignmentReport,
    }
}
