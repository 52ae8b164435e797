/*
 * Localizable messages for the plug-in license key window: an invalid key, a key that cannot be
 * stored because the plug-in row is gone, and a confirmation before clearing the key.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.PlugIn
{
    [LocalizableString]
    enum FormPlugInLicenseKeyStringId
    {
        [DefaultString("Invalid license key.")]
        InvalidLicenseKey,

        [DefaultString("Unable to update license key to plug-in table, the plug-in may be deleted.")]
        PlugInDeleted,

        [DefaultString("Do you want to clear the license key and make the plug-in unregistered?")]
        ConfirmToResetLicenseKey
    }
}
