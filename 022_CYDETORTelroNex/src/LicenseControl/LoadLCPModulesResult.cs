namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Only Success is 0, so a zero result means no error. Members 1–3 and 4–6 follow the same
    /// order: not found, read error, invalid licence.
    /// </summary>
    public enum LoadLCPModulesResult
    {
        Success = 0,
        LoadUSBKeyNotFoundError = 1,
        LocalUSBKeyReadError = 2,
        LocalUSBKeyInvalidLicense = 3,
        RemoteUSBKeyNotFoundError = 4,
        RemoteUSBKeyReadError = 5,
        RemoteUSBKeyInvalidLicense = 6,
        /// <summary>
        /// A new member should take 8 or above so existing numbers keep their meaning.
        /// </summary>
        GetServerIDError = 7,
        // The names the licence control window (part 014) tests the result against (aliases,
        // same values): a USB key missing from this PC, an unreadable key, an invalid or empty
        // licence, and a server ID that could not be read.
        ErrorDongleNotFoundInPc = LoadUSBKeyNotFoundError, ErrorConnectDongle = LocalUSBKeyReadError,
        ErrorEmptyLicense = LocalUSBKeyInvalidLicense, ErrorConnectDongleServer = RemoteUSBKeyNotFoundError,
        ErrorReadingDongleWannacryAttack = RemoteUSBKeyInvalidLicense, ErrorInJsonConversion = GetServerIDError
    }
}
