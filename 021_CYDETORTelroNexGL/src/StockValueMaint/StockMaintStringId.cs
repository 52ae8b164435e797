/*
 * Amount caption where {0} is a caller-supplied value followed by a line break.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.StockValueMaint
{
    [LocalizableString]
    public enum StockMaintStringId
    {
        [DefaultString("{0}\n Amount")]
        Amt
    }
}
