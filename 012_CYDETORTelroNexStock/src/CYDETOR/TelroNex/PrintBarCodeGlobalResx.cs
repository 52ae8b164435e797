/*
 * Declares two localizable enums for bar code printing, each with one member and its default text:
 * Item Package and Package Code.
 */
namespace CYDETOR.TelroNex
{
    using CYDETOR.Localization;

    namespace Stock.PrintBarCode
    {
        [LocalizableStringAttribute()]
        public enum ImportFromStringId
        {
            [DefaultStringAttribute("Item Package")]
            ItemPackage
        }

        [LocalizableStringAttribute()]
        public enum ImportFromFromStringId
        {
            [DefaultStringAttribute("Package Code")]
            PackageCode
        }
    }
}
