/*
 * Keys the Hide Options and Show Options texts and two activity messages for the gain or loss on
 * asset disposal inquiry. These are separate from the same-worded pair in other enums.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum GainLossOnAssetDisposalStringId
    {
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("{0} opened Gain Loss On Asset Disposal Window.")]
        OpenedGainLossOnAssetDisposalWindow,
        [DefaultString("{0} inquired on Gain Loss On Asset Disposal.")]
        InquiredGainLossOnAssetDisposal
    }
}
