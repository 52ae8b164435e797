namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// LicenseCode is 0, so a field of this type left unassigned reads as LicenseCode. Values are
    /// explicit: give new members new numbers rather than reordering.
    /// </summary>
    public enum LicenseControlType
    {
        LicenseCode = 0,
        Dongle = 1,

        /// <summary>
        /// The names the main program's login reads: licence code (database) control, and the USB
        /// key (dongle) that replaces it once found.
        /// </summary>
        StandardLicenseControl = LicenseCode, NotLicenseControl = Dongle,
        UseLicenseCodeControl = LicenseCode, UseUSBKeyCodeControl = Dongle,

        /// <summary>
        /// The name the main window reads the stored type under (as LicenseUpgradeType): the
        /// licence code control, the one that offers the registration wizard.
        /// </summary>
        Default = LicenseCode
    }
}
