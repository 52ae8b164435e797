/*
 * Holds two localizable enums for the Ledger window. LedgerOptions lists the four ledger scopes
 * with their display text, and LedgerStringId holds the date-validation, caption and activity
 * strings.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    /// <summary>
    /// AllLedger is 0 and PurchaseLedger is 3, following declaration order.
    /// </summary>
    [LocalizableString]
    public enum LedgerOptions {
        [DefaultString("All Ledger")]
        AllLedger,

        [DefaultString("General Ledger")]
        GeneralLedger,

        [DefaultString("Sales Ledger")]
        SalesLedger,

        [DefaultString("Purchase Ledger")]
        PurchaseLedger,
    }

    [LocalizableString]
    public enum LedgerStringId {
        [DefaultString("Please specify From Date")]
        ErrorMessage_SpecifyFromDate,
        [DefaultString("Please specify To Date")]
        ErrorMessage_SpecifyToDate,
        /// <summary>
        /// These texts match the date messages in JournalOfTransactionStringId. Because they belong
        /// to a different enum, they are separate values.
        /// </summary>
        [DefaultString("From Date must be greater than or equal to {0}")]
        ErrorMessage_FromDateMustEqualOrLarger,
        [DefaultString("To Date must be greater than or equal to From Date")]
        ErrorMessage_ToDateMustEqualOrLarger,

        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("{0} opened Ledger window.")]
        OpenedLedgerWindow,
        [DefaultString("{0} inquired on Ledger.")]
        InquiredLedger,
    }
}
