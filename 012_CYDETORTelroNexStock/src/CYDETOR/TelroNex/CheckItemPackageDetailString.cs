/*
 * Defines the localizable texts for the check item package detail window. Each enum member is
 * paired with its default English text through DefaultStringAttribute, and values follow
 * declaration order from 0.
 */
namespace CYDETOR.TelroNex
{
    using CYDETOR.Localization;

    namespace Stock.CheckItemPackageDetail
    {
        [LocalizableStringAttribute()]
        public enum CheckItemPackageDetailString
        {
            [DefaultStringAttribute("Please select Package Code")]
            ErrorMessage_SelectPackageCode,

            [DefaultStringAttribute("Hide &Options")]
            HideOptions,

            [DefaultStringAttribute("Show &Options")]
            ShowOptions,

            [DefaultStringAttribute("Yes")]
            Yes,

            [DefaultStringAttribute("No")]
            No,

            /// <summary>
            /// Both log texts have one {0} slot for the subject of the sentence, so each use needs
            /// exactly one argument.
            /// </summary>
            [DefaultStringAttribute("{0} opened Check Item Package Detail window.")]
            CheckItemPackageDetailWindow,

            [DefaultStringAttribute("{0} inquired on Check Item Package Detail window.")]
            InquiredCheckItemPackageDetail,

            [DefaultStringAttribute("Check Item Package Detail Report")]
            CheckItemPackageDetailReport
        }
    }
}
