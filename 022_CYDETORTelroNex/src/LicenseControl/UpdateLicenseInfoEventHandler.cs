/*
 * Callback signature that hands a listener the licence information as one string.
 */
namespace CYDETOR.TelroNex.LicenseControl
{
    public delegate void UpdateLicenseInfoEventHandler(string licenseInfo);
}
