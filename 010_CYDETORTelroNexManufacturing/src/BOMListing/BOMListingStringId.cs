/*
 * Captions for hiding or showing options; the & comes before the access-key letter O.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.BOMListing
{
    [LocalizableString]
    public enum BOMListingStringId
    {
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions
    }
}
