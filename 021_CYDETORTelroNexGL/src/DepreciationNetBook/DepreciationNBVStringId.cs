/*
 * Holds the localizable title of the depreciation and net book value report.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.DepreciationNetBook
{
    [LocalizableString]
    public enum DepreciationNBVStringId
    {
        [DefaultString("Depreciation & Net Book Value Report")]
        DepreciationNBVReport
    }
}
