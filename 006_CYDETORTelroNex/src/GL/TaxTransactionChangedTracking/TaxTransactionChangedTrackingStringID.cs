/*
 * Holds two localizable range captions for the change tracking report; {0} is the range start and
 * {1} its end.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.TaxTransactionChangedTracking
{
    [LocalizableString]
    internal enum TaxTransactionChangedTrackingStringID
    {
        [DefaultString("From Created Date: {0} to {1}")]
        CreatedDateFromTo,
        [DefaultString("From Tax Date: {0} to {1}")]
        TaxDateFromTo,
    }
}
