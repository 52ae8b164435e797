/*
 * Keys the Hide Options and Show Options texts and two activity messages for the depreciation and
 * net book value inquiry. In each message, {0} fills the sentence subject.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum DepreciationNetBookValueStringId
    {
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("{0} opened Depreciation & Net Book Value window.")]
        OpenedDepreciationNetBookValueWindow,
        [DefaultString("{0} inquired on Depreciation & Net Book Value.")]
        InquiredDepreciationNetBookValue
    }
}
