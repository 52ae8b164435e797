/*
 * Localizable texts for the gain or loss on asset disposal inquiry: a pair of captions for showing
 * and hiding options, and two activity messages that each have one {0} slot.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    #region GainLossOnAssetDisposalStringId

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

    #endregion
}
