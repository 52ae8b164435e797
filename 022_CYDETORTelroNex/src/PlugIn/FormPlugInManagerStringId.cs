/*
 * Localizable messages and captions for the plug-in manager window: version checks that block
 * installation, install and uninstall confirmations and outcomes, assembly load errors, and
 * license status captions. Placeholders are filled in the order the caller passes values.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.PlugIn
{
    [LocalizableString]
    enum FormPlugInManagerStringId
    {
        /// <summary>
        /// {0} takes the version the plug-in requires and {1} the running system's version.
        /// </summary>
        [DefaultString("This plug-in requires version {0}, but your system version is {1}.")]
        RequiredVersionNotMatch,

        /// <summary>
        /// Three values in order: the plug-in, the version being installed, then the higher
        /// installed version.
        /// </summary>
        [DefaultString("Unable to install plug-in {0} because the version '{1}' is lower than the installed version '{2}'.")]
        UnableToInstallDueToLowerVersion,

        [DefaultString("Plug-in {0} not installed because 'Before Install Script' return false.")]
        PlugInNotInstallDueToBeforeInstallScriptReturnFalse,

        [DefaultString("Plug-in {0} not uninstalled because BeforeUninstall method return false.")]
        PlugInNotUninstallDueToBeforeUninstallReturnFalse,

        [DefaultString("The plug-in {0} you are going to install was found installed with same version, do you want to install again?")]
        ConfirmToInstallSameVersion,

        [DefaultString("Do you really want to un-install plug-in {0}?")]
        ConfirmUninstall,

        [DefaultString("Your plug-in is installed successfully, you should exit and relogin again in order to reload the plug-in.")]
        ExitAndRelogin,

        [DefaultString("Plug-in '{0}' is installed successfully.")]
        InstallSuccessfully,

        [DefaultString("Plug-in '{0}' is uninstalled successfully.")]
        UninstallSuccessfully,

        /// <summary>
        /// {1} receives the error message, placed on a new line after the plug-in name.
        /// </summary>
        [DefaultString("Error while loading plug-in '{0}' assembly file. The below is the error message:\n{1}")]
        LoadPlugInAssemblyErrors,

        /// <summary>
        /// From here the ids are license captions; each LicenseStatus value except Custom has a
        /// caption of the same meaning, and NotLoaded adds one for a plug-in that did not load.
        /// </summary>
        [DefaultString("Free License")]
        FreeLicense,

        [DefaultString("Not Available")]
        NotAvailableLicense,

        [DefaultString("Unregistered")]
        UnregisteredLicense,

        [DefaultString("Permanent License")]
        PermanentLicense,

        /// <summary>
        /// {0} takes the date the temporary license expired.
        /// </summary>
        [DefaultString("Temporary License expired on {0}.")]
        TemporaryLicense,

        [DefaultString("Not loaded")]
        NotLoaded

    }
}
