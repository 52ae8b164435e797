using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using CYDETOR.LCP;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.DG;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Loads and keeps the licence of one account book: its ModuleController, filled either from
    /// the registration code stored in the book (LicenseControlType.LicenseCode) or from the USB
    /// key (LicenseControlType.Dongle). One instance per root DBSetting, as UserAuthentication
    /// keeps its instances, so child settings share their parent's licence.
    /// A registration code is checked by LCPDecrypter against the identity it was issued for, the
    /// company name and address 1 of the book's Profile; a key is read through
    /// DongleLicenseHelper. Whatever fails leaves the book unregistered (see ModuleController).
    /// </summary>
    public class ModuleControl
    {
        private static readonly Hashtable myHashTable = new Hashtable();

        private DBSetting myDBSetting;
        private readonly ModuleController myModuleController = new ModuleController();
        private LicenseControlType myLicenseControlType;
        private string myDGServerName;
        private int myDGServerPort;
        private bool myIsAccountantLicense;
        private byte[] myUSBKeySerialNumber;
        private DGChecker myDGChecker;
        private LoadLCPModulesResult myLoadResult = LoadLCPModulesResult.Success;

        private ModuleControl()
        {
        }

        #region Static

        private static DBSetting GetRoot(DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            DBSetting root = dbSetting;
            while (root.Owner != null)
                root = root.Owner;
            return root;
        }

        /// <summary>
        /// Loads the licence and replaces any instance the book had; the old one's key watcher is
        /// stopped.
        /// </summary>
        public static ModuleControl Create(DBSetting dbSetting, LicenseControlType licenseControlType, string dgServerName, int dgServerPort, bool isAccountantLicense)
        {
            DBSetting root = GetRoot(dbSetting);

            ModuleControl result = new ModuleControl();
            result.myDBSetting = dbSetting;
            result.myIsAccountantLicense = isAccountantLicense;
            result.LoadModuleLicense(licenseControlType, dgServerName, dgServerPort);

            lock (myHashTable.SyncRoot)
            {
                ModuleControl old = (ModuleControl)myHashTable[root];
                if (old != null)
                    old.StopDGChecker();
                myHashTable[root] = result;
            }
            CurrentApplicationEdition.SetLicensedModuleController(result.myModuleController);
            return result;
        }

        /// <summary>
        /// The instance loaded for the book, or null when none was created yet.
        /// </summary>
        public static ModuleControl Get(DBSetting dbSetting)
        {
            DBSetting root = GetRoot(dbSetting);
            lock (myHashTable.SyncRoot)
                return (ModuleControl)myHashTable[root];
        }

        /// <summary>
        /// The loaded instance, or a new one loaded the way the book's registry says: licence type
        /// (RegistryID.AccountBookControl.LicenseControlType, 0 registration code, 1 USB key) and
        /// key server (RegistryID.Misc.DongleServerName/DongleServerPort).
        /// </summary>
        public static ModuleControl GetOrCreate(DBSetting dbSetting)
        {
            ModuleControl result = Get(dbSetting);
            if (result != null)
                return result;

            LicenseControlType type = LicenseControlType.LicenseCode;
            string serverName = "(local)";
            int serverPort = 0;
            try
            {
                DBRegistry registry = DBRegistry.Create(dbSetting);
                int storedType = registry.GetInt32(new RegistryID.AccountBookControl.LicenseControlType());
                if (storedType == (int)LicenseControlType.Dongle)
                    type = LicenseControlType.Dongle;
                serverName = registry.GetString(new RegistryID.Misc.DongleServerName());
                serverPort = registry.GetInt32(new RegistryID.Misc.DongleServerPort());
            }
            catch (System.Data.SqlClient.SqlException)
            {
                // Without the registry the book is loaded by registration code, which then finds
                // none and stays unregistered.
            }
            return Create(dbSetting, type, serverName, serverPort, false);
        }

        /// <summary>
        /// The ID a remote USB key is claimed under (see DGChecker). It is kept by the TelroNex
        /// Backup Server, which is not part of this project, so there is none: empty.
        /// </summary>
        public static string GetDongleServerID(DBSetting dbSetting)
        {
            return "";
        }

        public static void StopAllDGChecker()
        {
            lock (myHashTable.SyncRoot)
            {
                foreach (DictionaryEntry entry in myHashTable)
                    ((ModuleControl)entry.Value).StopDGChecker();
            }
        }

        #endregion

        #region Properties

        public ModuleController ModuleController
        {
            get { return myModuleController; }
        }

        public LicenseControlType LicenseControlType
        {
            get { return myLicenseControlType; }
        }

        /// <summary>
        /// The USB key's serial, or null when the licence is not on a key or no key was found.
        /// </summary>
        public byte[] USBKeySerialNumber
        {
            get { return myUSBKeySerialNumber; }
        }

        public bool IsAccountantLicense
        {
            get { return myIsAccountantLicense; }
        }

        /// <summary>
        /// The outcome of the last load from the USB key; Success for a registration code load.
        /// </summary>
        public LoadLCPModulesResult LoadResult
        {
            get { return myLoadResult; }
        }

        /// <summary>
        /// The licence line the home page shows: registered (and through what) or not, with the
        /// USB key's failure when it could not be read.
        /// </summary>
        public string LastLicenseInfo
        {
            get
            {
                string source = myLicenseControlType == LicenseControlType.Dongle ? "USB key" : "registration code";
                if (myModuleController.IsRegistered)
                    return "Registered (" + source + ")";
                return myLoadResult == LoadLCPModulesResult.Success ? "Unregistered" : "Unregistered (" + source + ": " + myLoadResult + ")";
            }
        }

        /// <summary>
        /// Raised with LastLicenseInfo after each load of the licence.
        /// </summary>
        public event UpdateLicenseInfoEventHandler UpdateLicenseInfoEvent;

        #endregion

        /// <summary>
        /// Loads again with the type and key server last used, e.g. after the registration code
        /// changed.
        /// </summary>
        public void ReloadModuleLicense()
        {
            LoadModuleLicense(myLicenseControlType, myDGServerName, myDGServerPort);
        }

        /// <summary>
        /// Reads the licence on the USB key at the given server (empty for this computer) without
        /// changing this book's licence.
        /// </summary>
        public LoadLCPModulesResult CheckLicenseInDongle(string serverName, int serverPort)
        {
            byte[] serial;
            return ReadDongle(new ModuleController(), serverName, serverPort, out serial);
        }

        /// <summary>
        /// Called by reflection (Startup, FormLicenseControl) with exactly these parameter types.
        /// Listeners are told afterwards, since the granted modules may have changed.
        /// </summary>
        private void LoadModuleLicense(LicenseControlType licenseControlType, string dgServerName, int dgServerPort)
        {
            myLicenseControlType = licenseControlType;
            myDGServerName = dgServerName;
            myDGServerPort = dgServerPort;
            StopDGChecker();
            myUSBKeySerialNumber = null;
            myLoadResult = LoadLCPModulesResult.Success;

            if (licenseControlType == LicenseControlType.Dongle)
            {
                byte[] serial;
                myLoadResult = ReadDongle(myModuleController, dgServerName, dgServerPort, out serial);
                myUSBKeySerialNumber = serial;
                if (myLoadResult == LoadLCPModulesResult.Success && myModuleController.IsRegistered)
                    StartDGChecker(dgServerName, dgServerPort);
            }
            else
            {
                myModuleController.SetLCPModule(ReadRegistrationCode());
            }

            ApplyRegistry();
            myModuleController.NotifyListener();
            UpdateLicenseInfoEventHandler handler = UpdateLicenseInfoEvent;
            if (handler != null)
                handler(LastLicenseInfo);
        }

        /// <summary>
        /// Checks the registration code stored in the book against the Profile's company name and
        /// address 1: first as a version 1.8 code, then as a 1.5/1.6 code.
        /// </summary>
        private LCPModule ReadRegistrationCode()
        {
            try
            {
                string companyName = "";
                string address1 = "";
                DataRow row = myDBSetting.GetFirstDataRow("SELECT CompanyName, Address1 FROM Profile");
                if (row != null)
                {
                    companyName = row["CompanyName"].ToString();
                    address1 = row["Address1"].ToString();
                }

                string registrationCode = DBRegistry.Create(myDBSetting).GetString(new RegistryID.AccountBookControl.RegistrationCode());
                if (registrationCode.Length == 0)
                    return new LCPModule("");

                LCPModule module = LCPDecrypter.Decrypt(LCPDecrypter.CreateNewLCPIdentity(companyName, address1), registrationCode);
                if (module == null || !module.IsValid)
                    module = LCPDecrypter1_5.Decrypt(companyName + address1, registrationCode);
                return module == null ? new LCPModule("") : module;
            }
            catch (System.Data.SqlClient.SqlException)
            {
                return new LCPModule("");
            }
        }

        private static bool IsLocalServer(string serverName)
        {
            return serverName == null || serverName.Length == 0 || serverName == "." ||
                string.Compare(serverName, "(local)", true) == 0 || string.Compare(serverName, "(localdb)", true) == 0 ||
                string.Compare(serverName, "localhost", true) == 0 || serverName == "127.0.0.1";
        }

        /// <summary>
        /// Reads the key into controller; on any failure the controller is left unregistered.
        /// </summary>
        private static LoadLCPModulesResult ReadDongle(ModuleController controller, string serverName, int serverPort, out byte[] serial)
        {
            bool local = IsLocalServer(serverName);
            string server = local ? "(local)" : serverName;
            serial = null;

            ReadDongleResult read;
            try
            {
                read = DongleLicenseHelper.ReadDongleLicense(server, serverPort, controller);
            }
            catch
            {
                read = ReadDongleResult.DongleReadError;
            }

            if (read == ReadDongleResult.Success)
            {
                serial = local ? Dongle.GetLocalDongleSerialNumber() : Dongle.GetServerDongleSerialNumber(serverName, serverPort);
                if (controller.IsRegistered)
                    return LoadLCPModulesResult.Success;
                controller.SetLCPModule(new LCPModule(""));
                return local ? LoadLCPModulesResult.LocalUSBKeyInvalidLicense : LoadLCPModulesResult.RemoteUSBKeyInvalidLicense;
            }

            controller.SetLCPModule(new LCPModule(""));
            if (read == ReadDongleResult.DongleNotFoundError)
                return local ? LoadLCPModulesResult.LoadUSBKeyNotFoundError : LoadLCPModulesResult.RemoteUSBKeyNotFoundError;
            return local ? LoadLCPModulesResult.LocalUSBKeyReadError : LoadLCPModulesResult.RemoteUSBKeyReadError;
        }

        /// <summary>
        /// User counts of a registered book come from the registration stored in its registry;
        /// the module choices from RegistryID.Misc.ModuleID.
        /// </summary>
        private void ApplyRegistry()
        {
            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                myModuleController.SetUserLimits(
                    registry.GetInt32(new RegistryID.AccountBookControl.NetworkUsers()),
                    registry.GetInt32(new RegistryID.AccountBookControl.InternetUsers()),
                    registry.GetInt32(new RegistryID.AccountBookControl.Network1UsersForAccount()),
                    registry.GetInt32(new RegistryID.AccountBookControl.Network1UsersForStock()));
                myModuleController.SetModuleMask((ulong)registry.GetInt64(new RegistryID.Misc.ModuleID()));
            }
            catch (System.Data.SqlClient.SqlException)
            {
                myModuleController.SetUserLimits(1, 0, 0, 0);
            }
        }

        /// <summary>
        /// Watches the key while the book is open: DGChecker claims it under the server ID and
        /// shows FormCheckDG when it goes missing.
        /// </summary>
        private void StartDGChecker(string serverName, int serverPort)
        {
            string serverID = GetDongleServerID(myDBSetting);
            if (serverID.Length == 0)
                serverID = Environment.MachineName;
            try
            {
                myDGChecker = new DGChecker(IsLocalServer(serverName) ? null : serverName, serverPort, serverID);
                myDGChecker.Start();
            }
            catch
            {
                myDGChecker = null;
            }
        }

        private void StopDGChecker()
        {
            if (myDGChecker != null)
            {
                myDGChecker.Stop();
                myDGChecker = null;
            }
        }
    }
}
