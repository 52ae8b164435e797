/*
 * Internal enum with one localizable prompt, usable only inside its own assembly.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [LocalizableString]
    internal enum FormAddressStringId
    {
        [DefaultString("Please select an address to apply.")]
        SelectAnAddress
    }
}
