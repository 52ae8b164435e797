/*
 * Holds the localizable title of the gain or loss on asset disposal report.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.AssetDisposal
{
    [LocalizableString]
    public enum GainLossOnAssetDisposalString
    {
        [DefaultString("Gain Loss On Asset Disposal Report")]
        GainLossOnAssetDisposalReport
    }
}
