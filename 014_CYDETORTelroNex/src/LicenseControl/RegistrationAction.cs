/*
 * Names registration actions; None, listed first, is the zero default.
 */
namespace CYDETOR.TelroNex.LicenseControl
{
    public enum RegistrationAction
    {
        None,
        RequestLicenseAutomatically,
        SubmitViaEmail,
        SaveRequestLicenseFile,
        PreviewRequestForm,
        Register,
    }
}
