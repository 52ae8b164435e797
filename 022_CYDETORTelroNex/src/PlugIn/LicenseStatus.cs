/*
 * Plug-in license states with explicit values 0 to 5, so stored numbers stay stable if members are
 * reordered.
 */
namespace CYDETOR.TelroNex.PlugIn
{
    public enum LicenseStatus
    {
        NotAvailable = 0,
        Unregistered = 1,
        PermanentLicense = 2,
        TemporaryLicense = 3,
        Free = 4,
        Custom = 5
    }
}
