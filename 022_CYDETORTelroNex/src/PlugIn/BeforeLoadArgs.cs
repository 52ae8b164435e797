using CYDETOR.TelroNex.LicenseControl;
using System;

namespace CYDETOR.TelroNex.PlugIn
{
    /// <summary>
    /// Passed to BeforeLoad. The plug-in may name, relative to its folder, an access right file
    /// and a system report file to import, and a caption for its main menu; empty means none.
    /// </summary>
    public class BeforeLoadArgs : BaseArgs
    {
        public BeforeLoadArgs(CYDETOR.Data.DBSetting dbSetting,
            Guid guid,
            string plugInFolder,
            string companyName,
            string address1,
            LicenseControlType lcType,
            byte[] dgSerialNumber)
            : base(dbSetting, guid, plugInFolder, companyName, address1, lcType, dgSerialNumber)
        {
        }

        private string myAccessRightFilename = "";

        public string AccessRightFilename
        {
            get { return myAccessRightFilename; }
            set { myAccessRightFilename = value ?? ""; }
        }

        private string mySystemReportFilename = "";

        public string SystemReportFilename
        {
            get { return mySystemReportFilename; }
            set { mySystemReportFilename = value ?? ""; }
        }

        private string myMainMenuCaption = "";

        public string MainMenuCaption
        {
            get { return myMainMenuCaption; }
            set { myMainMenuCaption = value ?? ""; }
        }
    }
}
