/*
 * Two-line amount captions where {0} is a caller-supplied value and "\n" breaks the line.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.YearToDate
{
    [LocalizableString]
    public enum YearToDateStringId
    {
        [DefaultString("{0}\n Amount")]
        Amt,

        [DefaultString("{0}\nHome Amt.")]
        HomeAmt
    }
}
