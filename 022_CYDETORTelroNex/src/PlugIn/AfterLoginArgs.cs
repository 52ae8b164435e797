/*
 * Carries the login event data for a plug-in's AfterLogin hook. The constructor arguments go
 * unchanged to BaseArgs, and the class adds two values, Visible and MainMenuCaption, that a
 * handler can change on the same object.
 */
using CYDETOR.TelroNex.LicenseControl;
using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.PlugIn
{
    public class AfterLoginArgs : BaseArgs
    {
        public AfterLoginArgs(CYDETOR.Data.DBSetting dbSetting,
            Guid guid,
            string plugInFolder,
            string companyName,
            string address1,
            LicenseControlType lcType,
            byte[] dgSerialNumber)
            : base(dbSetting, guid, plugInFolder, companyName, address1, lcType, dgSerialNumber)
        {
        }

        /// <summary>
        /// Defaults to true, so a handler that never sets Visible leaves the value on.
        /// </summary>
        private bool myVisible = true;

        public bool Visible
        {
            get { return myVisible; }
            set { myVisible = value; }
        }

        /// <summary>
        /// Starts as an empty string, not null, so readers get text even when no handler sets a
        /// caption.
        /// </summary>
        private string myMainMenuCaption = "";

        public string MainMenuCaption
        {
            get { return myMainMenuCaption; }
            set { myMainMenuCaption = value; }
        }
    }
}
