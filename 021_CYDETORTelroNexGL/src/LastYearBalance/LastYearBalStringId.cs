/*
 * Column captions in which {0} is filled by a caller-supplied value and "\n" breaks the caption
 * onto two lines.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.LastYearBalance
{
    [LocalizableString]
    public enum LastYearBalStringId
    {
        [DefaultString("{0}\n Amount")]
        Amt,

        [DefaultString("{0}\nHome Amt.")]
        HomeAmt
    }
}
