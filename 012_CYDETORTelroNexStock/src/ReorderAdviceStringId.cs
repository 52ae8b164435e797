using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Reorder Advice stirng id
    /// </summary>
    [LocalizableString]   
    public enum ReorderAdviceStringId
    {
        /// <summary>
        /// [Code]Hide &Options
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,

        /// <summary>
        /// [Code]Show &Options
        /// </summary>
        [DefaultString("Show &Options")]
        Code_ShowOptions,

        /// <summary>
        /// [Audit Trail Message]{0} opened Reorder Advice window.
        /// </summary>
        [DefaultString("{0} opened Reorder Advice window.")]
        OpenedReorderAdviceWindow,

        /// <summary>
        /// [Audit Trail Message]{0} inquired on Reorder Advice.
        /// </summary>
        [DefaultString("{0} inquired on Reorder Advice.")]
        InquiredReorderAdvice,

        /// <summary>
        /// [Audit Trail Message]Reorder Advice Report
        /// </summary>
        [DefaultString("Reorder Advice Report")]
        ReorderAdviceReport           
    }   
}
