/*
 * Resolves an identifier for the dongle server used in licensing. When the database setting
 * already holds an ID, it is checked against the dongle server up to three times, 100 ms apart,
 * and a dongle reported as used by others gives an error message and an empty result. With no
 * stored ID, only a local server name proceeds, and the ID is built from a per-user registry GUID
 * joined to this machine's baseboard serial number.
 */
using System;
using System.Text;
using System.Management;
using Microsoft.Win32;
using CYDETOR.Localization;
using CYDETOR.TelroNex.DG;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.Utils;
using System.Threading;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Tools
{
    public class DongleHelper
    {
        public static string GetDongleServerID(DBSetting dbSetting, string dongleServerName, int dongleServerPort)
        {
            string dongleServerID = ModuleControl.GetDongleServerID(dbSetting);
            if (dongleServerID.Length > 0)
            {
                // Success ends the loop early; any other status except DGUsedByOthers waits 100 ms
                // and retries.
                for (int i = 0; i < 3; i++)
                {
                    DetectDGStatus dgStatus = DongleLicenseHelper.CheckID(dongleServerName, dongleServerPort, dongleServerID);
                    if (dgStatus == DetectDGStatus.DGUsedByOthers)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(DongleHelperStringId.ErrorMessage_RemoteUSBKeyIDNotSame));
                        return "";
                    }
                    else if (dgStatus == DetectDGStatus.Success)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
                // After three checks that return neither Success nor DGUsedByOthers, the stored ID is
                // still returned; only a mismatch returns an empty string.
                return dongleServerID;
            }
            else
            {
                // A remote database server without a stored ID gets an error and an empty result,
                // because the ID built below describes only this machine.
                if (!ServerNameHelper.IsLocalServerName(dbSetting.ServerName))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(DongleHelperStringId.ErrorMessage_RemoteUSBKeyNeedsTelroNexBackupServer));
                    return "";
                }
                return GetServerID();
            }
        }

        private static string GetServerID()
        {
            string id = "";
            try
            {
                // CreateSubKey opens the key or creates it, so the GUID is generated once per
                // Windows user and then reused.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\TelroNex\ABS"))
                {
                    if (key != null)
                    {
                        object o = key.GetValue("Guid");
                        if (o != null)
                        {
                            id = o.ToString();
                        }
                        else
                        {
                            id = Guid.NewGuid().ToString();
                            key.SetValue("Guid", id);
                        }
                    }
                }
            }
            catch
            {
            }
            // Registry failures are swallowed and leave id empty, so the result then starts with
            // an underscore, for example "_ABC123".
            return string.Format("{0}_{1}", id, GetBaseBoardSerialNumber());
        }

        private static string GetBaseBoardSerialNumber()
        {
            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
                foreach (ManagementObject mo in mos.Get())
                {
                    // Only the first baseboard returned is used; a failed query, no rows or a null
                    // SerialNumber falls back to "NoSerialNumber".
                    return mo["SerialNumber"].ToString();
                }
            }
            catch
            {
            }
            return "NoSerialNumber";
        }
    }
}
