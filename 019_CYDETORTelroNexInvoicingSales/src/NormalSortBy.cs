namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Normal Sort By
    /// </summary>
    [Localization.LocalizableString]
    public enum NormalSortBy
    {
        /// <summary>
        /// Document No
        /// </summary>
        [Localization.DefaultString("Document No")]
        DocumentNo,
        /// <summary>
        /// Date
        /// </summary>
        [Localization.DefaultString("Date")]
        Date,
        // The bonus point redemption listing's name for sorting by document number.
        DocNo = DocumentNo
    }
}
