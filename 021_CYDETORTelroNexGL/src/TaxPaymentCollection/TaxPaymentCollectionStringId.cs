using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.TaxPaymentCollection
{
    /// <summary>
    /// Tax payment collection texts (written from FormTaxPaymentCollection's calls, in the words of
    /// the GL's other inquiries); {0} of the log lines is the acting user.
    /// </summary>
    [LocalizableString]
    public enum TaxPaymentCollectionStringId
    {
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustLarger,
        [DefaultString("{0} opened Tax Payment Collection window.")]
        OpenedTaxPaymentCollectionWindow,
        [DefaultString("{0} inquired on Tax Payment Collection.")]
        InquiredTaxPaymentCollection,
    }
}
