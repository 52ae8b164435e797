using CYDETOR.TelroNex.LicenseControl;
using System;

namespace CYDETOR.TelroNex.PlugIn
{
    /// <summary>
    /// Passed to a plug-in's licence methods, which fill in the status and, for a temporary
    /// licence, the expiry date (DateTime.MinValue means none).
    /// </summary>
    public class LicenseStatusArgs : BaseArgs
    {
        public LicenseStatusArgs(CYDETOR.Data.DBSetting dbSetting,
            Guid guid,
            string plugInFolder,
            string companyName,
            string address1,
            LicenseControlType lcType,
            byte[] dgSerialNumber)
            : base(dbSetting, guid, plugInFolder, companyName, address1, lcType, dgSerialNumber)
        {
        }

        private LicenseStatus myLicenseStatus = LicenseStatus.NotAvailable;

        public LicenseStatus LicenseStatus
        {
            get { return myLicenseStatus; }
            set { myLicenseStatus = value; }
        }

        private DateTime myExpiryDate = DateTime.MinValue;

        public DateTime ExpiryDate
        {
            get { return myExpiryDate; }
            set { myExpiryDate = value; }
        }
    }
}
