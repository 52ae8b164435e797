/*
 * Upgrades an account book's license to a target version by checking or submitting a license key
 * with a remote license service, and records the accepted key in the database registry. The
 * constructor picks the target version from the database version. CheckLicenseKeyExist is public
 * and records a key with no user input: a fixed key for the sample book, or one the service
 * already holds for this book. Otherwise the user types a key, and OK runs ValidateControl, then
 * ValidateLicenseInfo, then GetDatabaseLicenseInfo and SubmitLicenseKey. Only a successful submit
 * writes the key, and each failure sets DialogResult back to None so the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.Tools
{
    public partial class FormUpgradeLicenseKey : XtraForm
    {
        private DBSetting myDBSetting;
        private string myDBVersion;
        private Settings.GeneralSetting myGeneralSetting;
        private LicenseControl.LicenseServiceProxy myLicenseService;
        /// <summary>
        /// Stays empty unless the constructor recognises the database version. With an empty target
        /// none of the 1.9-specific checks apply, and the empty string is what gets sent to the
        /// license service.
        /// </summary>
        private string myUpgradeVersion = string.Empty;

        public FormUpgradeLicenseKey(DBSetting dbSetting, string dbVersion)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = TelroNex.Application.Icon;
            myDBSetting = dbSetting;
            myDBVersion = dbVersion;
            // Kept for the home-currency test in ValidateLicenseInfo, which reads
            // LocalCurrencyCode from it.
            myGeneralSetting = Settings.GeneralSetting.GetOrCreate(dbSetting);

            // Only this exact database version maps to a target, which equals
            // PinUpgradeVersion.UpgradeTo1_9. Any other version leaves the target empty, so the
            // header ends with no version.
            if (dbVersion == "1.0.9.70")
            {
                myUpgradeVersion = "1.9.0.0";
            }

            // The check, the permanent-license query and the submit all go through this one proxy,
            // whose two endpoints are fixed here rather than read from settings.
            myLicenseService = new LicenseControl.LicenseServiceProxy("license-a.example:3311", "license-b.example:3311");

            panelHeader1.Header = "Upgrade License Key to " + myUpgradeVersion;
        }

        /// <summary>
        /// Returns true when a key was recorded without user input. The sample book under the 1.9
        /// target gets a fixed key. A registered book gets the voucher the service reports for its
        /// product ID, registration code, database GUID and target. An unregistered non-sample
        /// book, an empty voucher, or any exception (swallowed by the catch) gives false.
        /// </summary>
        public bool CheckLicenseKeyExist()
        {
            try
            {
                if (myUpgradeVersion == PinUpgradeVersion.UpgradeTo1_9 && IsSampleAccountBook())
                {
                    DBRegistry registry = DBRegistry.Create(myDBSetting);
                    RegistryID.Misc.June1UpdateLicenseKey registryID = new RegistryID.Misc.June1UpdateLicenseKey();
                    registryID.NewValue = "<SAMPLE-LICENSE-KEY>";
                    registry.SetValue(registryID);
                    return true;
                }
                else if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.IsRegistered)
                {
                    Tuple<string, string, Guid, bool> licenseInfo = GetDatabaseLicenseInfo();
                    string voucherNumber = myLicenseService.CheckLicenseKeyRegister(licenseInfo.Item1, licenseInfo.Item2, licenseInfo.Item3, myUpgradeVersion);

                    // An empty reply means the service holds no key for this book, so the method
                    // falls through to false and the user must enter one.
                    if (voucherNumber != string.Empty)
                    {
                        // This is the same rule the OK button applies. Under the 1.9 target, a
                        // book that already held a permanent license only accepts a voucher whose
                        // first letter is D, compared case-insensitively. For example, voucher
                        // a123 with Item4 true returns false and nothing is written.
                        if (myUpgradeVersion == PinUpgradeVersion.UpgradeTo1_9 && voucherNumber.Substring(0, 1).ToUpper() != "D" && licenseInfo.Item4 == true)
                        {
                            return false;
                        }
                        // This writes the same registry entry as the OK button, so both paths
                        // leave the same record.
                        DBRegistry registry = DBRegistry.Create(myDBSetting);
                        RegistryID.Misc.June1UpdateLicenseKey registryID = new RegistryID.Misc.June1UpdateLicenseKey();
                        registryID.NewValue = voucherNumber;
                        registry.SetValue(registryID);

                        return true;
                    }
                }
                
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// True only when company name, first address line, product ID and registration code all
        /// equal fixed values. A single mismatch gives false.
        /// </summary>
        private bool IsSampleAccountBook()
        {
            bool isSample = false;
            
            Common.BasicCompanyProfile companyProfile = Settings.GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile;
            LicenseControl.ModuleControl modController = LicenseControl.ModuleControl.GetOrCreate(myDBSetting);
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            string registrationCode = registry.GetString(new RegistryID.AccountBookControl.RegistrationCode());
            string productID = registry.GetString(new RegistryID.AccountBookControl.ProductID());

            if (companyProfile.CompanyName == "MOBILE PHONE TRADING SDN BHD" && companyProfile.Address1 == "Unit 1-2-3, 1ST Floor," && 
                productID == "<SAMPLE-PRODUCT-ID>" && registrationCode == "<SAMPLE-REGISTRATION-CODE>")
            {
                isSample = true;
            }
            
            return isSample;
        }
        /// <summary>
        /// Builds the identity sent to the service as (product ID, registration code, database
        /// GUID, was-permanent flag). Without a dongle serial number, the first two come straight
        /// from the registry and the flag stays false. With a dongle, the flag is asked of the
        /// service using the registry values, and then both product ID and registration code are
        /// replaced by dongle-derived values.
        /// </summary>
        private Tuple<string, string, Guid, bool> GetDatabaseLicenseInfo()
        {
            bool isPermanentLicenseBefore = false;
            LicenseControl.ModuleControl modController = LicenseControl.ModuleControl.GetOrCreate(myDBSetting);
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            string registrationCode = registry.GetString(new RegistryID.AccountBookControl.RegistrationCode());
            string productID = registry.GetString(new RegistryID.AccountBookControl.ProductID());
            // The first call on a database without a valid GUID generates and stores one, so later
            // calls return the same value.
            Guid databaseGuid = CheckAndSetDatabaseGuid(myDBSetting);

            if (modController.USBKeySerialNumber != null)
            {
                // The permanence query uses the registry's product ID and code before they are
                // overwritten below. An empty code skips the query and leaves the flag false.
                if (registrationCode.Length > 0)
                {
                    isPermanentLicenseBefore = myLicenseService.IsProductIDPermanentBefore(productID, registrationCode);
                }

                string serverName = registry.GetString(new RegistryID.Misc.DongleServerName());
                int serverPort = registry.GetInt32(new RegistryID.Misc.DongleServerPort());
                StringBuilder productIDSB = new StringBuilder(8);
                productIDSB.Append("DG");
                if (serverName.Length == 0 ||
                    string.Compare(serverName, "(local)", true, System.Globalization.CultureInfo.InvariantCulture) == 0 ||
                    string.Compare(serverName, "localhost", true, System.Globalization.CultureInfo.InvariantCulture) == 0 ||
                    string.Compare(serverName, "127.0.0.1", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    serverName = null;
                }
                // Each serial byte is appended as two upper-case hex digits, so bytes 0x0A and
                // 0xFF give DG0AFF. The capacity of 8 is only the starting size, and longer
                // serials still fit.
                foreach (byte id in modController.USBKeySerialNumber)
                {
                    productIDSB.Append(id.ToString("X2"));
                }
                productID = productIDSB.ToString();

                DG.DGHelper helper = new DG.DGHelper(serverName, serverPort);
                int ver;
                // The registration code is read back from the dongle module, replacing the
                // registry value read above.
                helper.ReadLCPModule(out registrationCode, out ver);
            }

            // Callers rely on this order: Item1 product ID, Item2 registration code, Item3 GUID,
            // Item4 was-permanent flag.
            return new Tuple<string, string, Guid, bool>(productID, registrationCode, databaseGuid, isPermanentLicenseBefore);

        }

        /// <summary>
        /// The designer gives this button DialogResult OK, which would close the form after the
        /// handler. Every failure path sets None to cancel that close.
        /// </summary>
        private void myOKButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Emptiness is checked first because ValidateLicenseInfo calls ToString and
                // Substring(0, 1) on the value.
                if (!ValidateControl())
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                if (!ValidateLicenseInfo())
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                string voucherNumber = txtLicenseKey.EditValue.ToString();
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                // This is fetched after the local checks, so dongle reads and service queries only
                // run for a key that passed them.
                Tuple<string, string, Guid, bool> licenseInfo = GetDatabaseLicenseInfo();
                
                // Checked locally, so a book that was already permanent never reaches
                // SubmitLicenseKey with a non-D key.
                if (myUpgradeVersion == PinUpgradeVersion.UpgradeTo1_9 && voucherNumber.Substring(0, 1).ToUpper() != "D" && licenseInfo.Item4 == true)
                {
                    AppMessage.ShowErrorMessage("License has been used.");
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                // The service decides whether the key is valid for this product, code, GUID and
                // target. Only true leads to the registry write.
                bool ok = myLicenseService.SubmitLicenseKey(licenseInfo.Item1, licenseInfo.Item2, licenseInfo.Item3, myUpgradeVersion, voucherNumber);

                if (!ok)
                {
                    AppMessage.ShowErrorMessage("Invalid license key.");
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
                // Reached only after a successful submit, and the dialog then closes with OK.
                RegistryID.Misc.June1UpdateLicenseKey registryID = new RegistryID.Misc.June1UpdateLicenseKey();
                registryID.NewValue = voucherNumber;
                registry.SetValue(registryID);
            }
            catch (Exception ex)
            {
                // Any exception from the service, registry or dongle is shown as its message and
                // keeps the dialog open.
                AppMessage.ShowErrorMessage(ex.Message);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// A null or empty edit value shows a message, moves focus to the key box and blocks the
        /// submit.
        /// </summary>
        private bool ValidateControl()
        {
            if (txtLicenseKey.EditValue == null || txtLicenseKey.EditValue.ToString().Length == 0)
            {
                AppMessage.ShowErrorMessage("Please enter a license key.");
                txtLicenseKey.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs local checks that need no service call. When the registry demands it, a dongle must
        /// be present. Under the 1.9 target the book must also be registered, and the key's first
        /// letter must fit the registered edition, module set and home currency. Letters other than
        /// A, B and C pass the edition checks.
        /// </summary>
        private bool ValidateLicenseInfo()
        {
            string voucherNumber = txtLicenseKey.EditValue.ToString();
            LicenseControl.ModuleControl modController = LicenseControl.ModuleControl.GetOrCreate(myDBSetting);
            Controller.ModuleController moduleController = modController.ModuleController;

            int licenseControlType = DBRegistry.Create(myDBSetting).GetInt32(new RegistryID.AccountBookControl.LicenseControlType());

            // Values below 0 or above 1 are treated as 0, which requires no dongle; 1 requires a
            // dongle serial number.
            if (licenseControlType < 0 || licenseControlType > 1)
            {
                licenseControlType = 0;
            }

            if (licenseControlType == 1 && modController.USBKeySerialNumber == null)
            {
                AppMessage.ShowErrorMessage("Please make sure your dongle is plugin.");
                return false;
            }
            
            if (myUpgradeVersion == PinUpgradeVersion.UpgradeTo1_9)
            {
                // Upper-cased so that lower-case keys select the same rules.
                string productCode = voucherNumber.Substring(0, 1).ToUpper();
                if (!moduleController.IsRegistered)
                {
                    AppMessage.ShowErrorMessage("This account book didn't register yet.");
                    return false;
                }
                else
                {
                    // Each flag below describes a bundle as a mix of registered edition and
                    // present modules. The flags are only read by the three letter checks that
                    // follow.
                    ApplicationEdition edition = Controller.CurrentApplicationEdition.RegisteredEdition;
                    bool heAccount = edition == ApplicationEdition.EASmart && !moduleController.POS.Has;
                    bool heExpressAccount = edition == ApplicationEdition.Standard && moduleController.GL.Has && !moduleController.Sales.Has && !moduleController.Stock.Has;
                    bool heExpressInvoice = edition == ApplicationEdition.Standard && moduleController.GL.Has && moduleController.Sales.Has && !moduleController.Stock.Has;
                    bool heExpressStock = edition == ApplicationEdition.Standard && !moduleController.GL.Has && moduleController.Sales.Has && moduleController.Stock.Has;
                    bool heExpressComplete = edition == ApplicationEdition.Standard && moduleController.GL.Has && moduleController.Sales.Has && moduleController.Stock.Has;
                    bool heBasic = edition == ApplicationEdition.EASmartPlus && !moduleController.GL.Has && !moduleController.AR.Has && !moduleController.AP.Has && !moduleController.Sales.Has && !moduleController.Purchase.Has && !moduleController.Stock.Has && moduleController.POS.Has && !moduleController.POSStock.Has;
                    bool hePOSBasic = edition == ApplicationEdition.EASmartPlus && !moduleController.GL.Has && !moduleController.AR.Has && !moduleController.AP.Has && !moduleController.Sales.Has && !moduleController.Purchase.Has && !moduleController.Stock.Has && moduleController.POS.Has && moduleController.POSStock.Has;
                    bool hePOSStandard = edition == ApplicationEdition.EASmart && moduleController.GL.Has && moduleController.AR.Has && moduleController.AP.Has && !moduleController.Sales.Has && !moduleController.Purchase.Has && !moduleController.Stock.Has && moduleController.POS.Has && !moduleController.POSStock.Has;
                    bool heStandard = edition == ApplicationEdition.EASmart && moduleController.GL.Has && moduleController.AR.Has && moduleController.AP.Has && !moduleController.Sales.Has && !moduleController.Purchase.Has && !moduleController.Stock.Has && moduleController.POS.Has && moduleController.POSStock.Has;
                    bool heFull = edition == ApplicationEdition.EASmartPlus && (moduleController.GL.Has && moduleController.AR.Has && moduleController.AP.Has || moduleController.Sales.Has || moduleController.Sales.Has && moduleController.Purchase.Has && moduleController.Stock.Has);


                    #region Check Current App Edition

                    // Each letter check fails when the home currency is neither RM nor MYR, or
                    // when none of its allowed bundles matches. For example, key A on an MYR book
                    // passes only if heExpressAccount or heAccount is set, or the edition is
                    // Accountant.
                    if (productCode == "A" && ((myGeneralSetting.LocalCurrencyCode != "RM" && myGeneralSetting.LocalCurrencyCode != "MYR") || (!heExpressAccount && !heAccount && edition != ApplicationEdition.Accountant)))
                    {
                        AppMessage.ShowErrorMessage("This license key allow Express Account, Account or Accountant Edition (MYR Home Currency).");
                        return false;
                    }

                    if (productCode == "B" && ((myGeneralSetting.LocalCurrencyCode != "RM" && myGeneralSetting.LocalCurrencyCode != "MYR") || (!heExpressInvoice && !heExpressStock && !heExpressComplete && edition != ApplicationEdition.Professional && !heBasic && !heStandard && !hePOSBasic && !hePOSStandard)))
                    {
                        AppMessage.ShowErrorMessage("This license key allow Express Invoicing, Express Stock, Express Complete, Basic, POS Basic or POS Standard Edition (MYR Home Currency).");
                        return false;
                    }

                    // TrialPeriod, Premium and Ultimate editions pass this check regardless of
                    // modules; other editions need heFull.
                    if (productCode == "C" && ((myGeneralSetting.LocalCurrencyCode != "RM" && myGeneralSetting.LocalCurrencyCode != "MYR") || (edition != ApplicationEdition.TrialPeriod && edition != ApplicationEdition.Premium && edition != ApplicationEdition.Ultimate && heFull == false)))
                    {
                        AppMessage.ShowErrorMessage("This license key allow Pro, Premium, Ultimate or Freely Customized Edition (MYR Home Currency).");
                        return false;
                    }
                    #endregion
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the GUID stored in the registry. If the entry is empty or does not parse, a new
        /// GUID is generated, written in upper case and returned, so the first call changes the
        /// database.
        /// </summary>
        private Guid CheckAndSetDatabaseGuid(DBSetting dbSetting)
        {
            DBRegistry registry = DBRegistry.Create(dbSetting);
            RegistryID.DatabaseGuid registryID = new TelroNex.RegistryID.DatabaseGuid();
            string registryValue = registry.GetString(registryID);
            Guid dbGuid;

            // The length test short-circuits TryParse. In either failing case dbGuid is assigned
            // inside the block, so it is definitely assigned at the return.
            if (registryValue.Length == 0 || !Guid.TryParse(registryValue, out dbGuid))
            {
                dbGuid = Guid.NewGuid();
                registryID.NewValue = dbGuid.ToString().ToUpperInvariant();
                registry.SetValue(registryID);
            }

            return dbGuid;
        }
    }
}
