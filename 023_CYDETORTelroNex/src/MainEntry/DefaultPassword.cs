using System.Configuration;

namespace CYDETOR.TelroNex.Authentication
{
    /// <summary>
    /// The SA password of the TelroNex database server that the in-house start-ups of
    /// CYDETORUseStartup register their account books on. It is a setting of this machine
    /// (appSettings "TelroNexSAPassword", beside "TelroNexServer"), empty when not set.
    /// </summary>
    public static class DefaultPassword
    {
        public static string GetTelroNexPassword()
        {
            return ConfigurationManager.AppSettings["TelroNexSAPassword"] ?? "";
        }
    }
}
