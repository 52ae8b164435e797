namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Listing Sort By Option
    /// </summary>
    [Localization.LocalizableString]
    public enum ListingSortByOption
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
        // The listings' name for sorting by document number.
        DocNo = DocumentNo
    }
}
