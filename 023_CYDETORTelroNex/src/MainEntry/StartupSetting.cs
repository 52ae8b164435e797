/*
 * Option sets for startup license control, plug-in loading and a first-time account book action,
 * each numbered from zero.
 */
namespace CYDETOR.TelroNex.MainEntry {
    public enum StartupLicenseControlType {
        Default,
        LicenseCode,
        Dongle
    }

    public enum StartupPlugInOption {
        NoLoad,

        LoadStandardPlugIn,

        LoadDataConsistencyPlugIn
    }

    public enum FirstTimeAction
    {
        CreateAccountBook,
        AttachAccountBook,
        RestoreAccountBook,
        InstallSampleAccountBook
    }
}
