using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// Chooses which date aging is counted from; InvoiceDate is value 0 and so is the default.
    /// </summary>
    [LocalizableString]
    public enum AgingDate
    {
        /// <summary>
        /// Invoice Date
        /// </summary>
        [DefaultString("Invoice Date")]
        InvoiceDate,
        /// <summary>
        /// Due Date
        /// </summary>
        [DefaultString("Due Date")]
        DueDate,
    }

}
