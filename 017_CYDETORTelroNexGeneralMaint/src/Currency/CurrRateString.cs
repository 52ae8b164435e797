/*
 * Localizable error texts for currency rate entry, each member's default English text set by
 * DefaultString.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
    [LocalizableString]
    enum CurrRateString
    {
        [DefaultString("To Date must be equal or after From Date.")]
        ErrorGreaterFromDate,
        /// <summary>
        /// A format call needs four arguments in this order: record kind, its value, From Date,
        /// then To Date.
        /// </summary>
        [DefaultString("The {0} '{1}' (FromDate: {2}, ToDate: {3}) already exists in the system, please enter other value.")]
        ErrorDuplicateMasterDataCurrRate,
        [DefaultString("Unable to save the record because the {0} '{1}' has been deleted from the database.")]
        ErrorMissingMasterData
    }
}
