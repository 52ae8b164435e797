/*
 * Default English texts for the profit and loss of document screen: a cancelled label, date-range
 * and document-type errors, option-toggle captions, and a group-caption prefix.
 */
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    [LocalizableString]
    public enum ProfitLossOfDocumentStringId
    {
        [DefaultString("Cancelled")]
        Cancelled,
        /// <summary>
        /// Unlike the next message, this one takes {0}, the lower bound that the 'From' date must
        /// equal or exceed.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_ValueDateRangeIncorrectly,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrectly,
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        /// <summary>
        /// The text names four DocumentType codes, IV, CS, DN and CN; OS and None are not among
        /// them.
        /// </summary>
        [DefaultString("No any document type be selected, please select at least one of document type(IV, CS, DN, CN) to be process.")]
        ErrorMessage_AtLeastOneDocumentType,
        /// <summary>
        /// Starts the group caption of a date, month or year group in the profit and loss listing.
        /// </summary>
        [DefaultString("From ")]
        From
    }
}
