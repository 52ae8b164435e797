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
    }
}
