using CYDETOR.TelroNex.LicenseControl;
using System;

namespace CYDETOR.TelroNex.PlugIn
{
    /// <summary>
    /// What the plug-in manager tells a plug-in when it calls one of its load, unload and
    /// uninstall methods: the database, the plug-in's own id and folder, and whom the program is
    /// licensed to (company and address, or the dongle).
    /// </summary>
    public class BaseArgs
    {
        private readonly CYDETOR.Data.DBSetting myDBSetting;
        private readonly Guid myGuid;
        private readonly string myPlugInFolder;
        private readonly string myCompanyName;
        private readonly string myAddress1;
        private readonly LicenseControlType myLicenseControlType;
        private readonly byte[] myDongleSerialNumber;

        public BaseArgs(CYDETOR.Data.DBSetting dbSetting,
            Guid guid,
            string plugInFolder,
            string companyName,
            string address1,
            LicenseControlType lcType,
            byte[] dgSerialNumber)
        {
            myDBSetting = dbSetting;
            myGuid = guid;
            myPlugInFolder = plugInFolder ?? "";
            myCompanyName = companyName ?? "";
            myAddress1 = address1 ?? "";
            myLicenseControlType = lcType;
            myDongleSerialNumber = dgSerialNumber;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public Guid Guid
        {
            get { return myGuid; }
        }

        public string PlugInFolder
        {
            get { return myPlugInFolder; }
        }

        public string CompanyName
        {
            get { return myCompanyName; }
        }

        public string Address1
        {
            get { return myAddress1; }
        }

        public LicenseControlType LicenseControlType
        {
            get { return myLicenseControlType; }
        }

        /// <summary>
        /// The dongle's serial number when the program is licensed by dongle; null when it is
        /// licensed by licence code, so plug-in licences then go by company name and address.
        /// </summary>
        public byte[] DongleSerialNumber
        {
            get { return myLicenseControlType == LicenseControlType.Dongle ? myDongleSerialNumber : null; }
        }
    }
}
