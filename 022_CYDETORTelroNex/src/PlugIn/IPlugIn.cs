/*
 * Contract each plug-in implements: identity and vendor details, the minimum application version
 * it needs, and hooks the host calls around loading, login, unloading and uninstalling, plus
 * license key handling. The bool Before hooks return a verdict on the step; the plug-in manager's
 * messages report a plug-in left uninstalled or not uninstalled when such a hook returns false.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;


namespace CYDETOR.TelroNex.PlugIn
{
    public interface IPlugIn
    {
        Guid Guid
        {
            get;
        }

        string Name
        {
            get;
        }

        string Version
        {
            get;
        }

        string Manufacturer
        {
            get;
        }

        string ManufacturerUrl
        {
            get;
        }

        string Copyright
        {
            get;
        }

        string SalesPhone
        {
            get;
        }

        string SupportPhone
        {
            get;
        }

        string MinimumAccountingVersionRequired
        {
            get;
        }

        bool AllowSync
        {
            get;
        }

        bool SupportLicenseKey
        {
            get;
        }

        bool BeforeLoad(BeforeLoadArgs e);

        void AfterLoad(BaseArgs e);

        void AfterLogin(AfterLoginArgs e);

        bool BeforeUnload(BaseArgs e);

        void AfterUnload(BaseArgs e);

        bool BeforeUninstall(BaseArgs e);

        void AfterUninstall(BaseArgs e);

        /// <summary>
        /// The license hooks share a LicenseStatusArgs; TestLicenseKey checks a key, and
        /// SaveLicenseKey reports through its bool whether the key was stored.
        /// </summary>
        void UpdateLicenseStatus(LicenseStatusArgs e);

        void GetLicenseStatus(LicenseStatusArgs e);

        void TestLicenseKey(LicenseStatusArgs e, string licenseKey);

        bool SaveLicenseKey(LicenseStatusArgs e, string licenseKey);

        bool IsCertified();
    }
}
