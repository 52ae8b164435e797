/*
 * Provides the option captions and two activity strings for the Project/Department Profit Margin
 * window; in each activity string {0} is the subject.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    [LocalizableString]
    public enum ProfitMarginStringId {
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("{0} opened Project/Department Profit Margin window.")]
        OpenedProfitMarginWindow,
        [DefaultString("{0} inquired on Project/Department Profit Margin.")]
        InquiredProfitMargin,
    }
}
