/*
 * Turns a license code into the registration state of eight plug-in modules. Each Create overload
 * builds an identity string from the GUID plus either a company and address identity or a dongle
 * serial number. It decrypts the license code against that string and passes the resulting
 * LCPModule to SetLCPModule. That method then sets the registration flag, country, expiry date and
 * each module's enabled flag. The internal constructor must run first so that the module array
 * exists before SetLCPModule touches it.
 */
using CYDETOR.LCP;
using System;
using System.Globalization;
using System.Text;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Controller
{
    /// <summary>
    ///  To manage ACC Installer module.
    /// </summary>
    public class PlugInsModuleController
    {
        public const int MaxModules = 8;
        private bool myIsRegistered;
        private Module[] myModules;

        /// <summary>
        ///  To identify the license of a machine.
        /// </summary>
        /// <param name="guid"> The ACC Installer GUID. Use the GUID from the ACC Installer at 'PlugIn Update' generate code.</param>
        /// <param name="companyName"> Company name.</param>
        /// <param name="address1"> Address line 1.</param>
        /// <param name="licenseCode">License code which consist of 20 Characters</param>
        /// <returns>PlugInsModuleController instance</returns>
        public static PlugInsModuleController Create(Guid guid,
            string companyName, string address1, string licenseCode)
        {
            StringBuilder str = new StringBuilder();
            // The "N" format gives 32 hex digits with no hyphens, so the decrypter receives a
            // fixed-length GUID prefix.
            str.Append(guid.ToString("N", CultureInfo.InvariantCulture));

            string lcp = LCPDecrypter.CreateNewLCPIdentity(companyName, address1);
            str.Append(lcp);

            LCPModule module = LCPDecrypter.Decrypt(str.ToString(), licenseCode);

            PlugInsModuleController controller = new PlugInsModuleController();
            controller.SetLCPModule(module);
            return controller;
        }

        public static PlugInsModuleController Create(Guid guid,
            byte[] dongleSerialNo, string licenseCode)
        {
            StringBuilder str = new StringBuilder();
            str.Append(guid.ToString("N", CultureInfo.InvariantCulture));
            str.Append("Dongle");

            // Each byte becomes two uppercase hex digits, so bytes 0x0A, 0xFF give "0AFF" between
            // the "Dongle" and "License" markers.
            foreach (byte b in dongleSerialNo)
                str.Append(b.ToString("X2"));

            str.Append("License");

            LCPModule module = LCPDecrypter.Decrypt(str.ToString(), licenseCode);

            PlugInsModuleController controller = new PlugInsModuleController();
            controller.SetLCPModule(module);
            return controller;
        }

        private CountryOption myCountry = CountryOption.International;
        private DateTime myExpiryDate = DateTime.MinValue;

        internal PlugInsModuleController()
        {
            myModules = new Module[MaxModules];
            // Module i gets option bit 1 << i, so the eight modules carry values 1, 2, 4 and so on
            // up to 128.
            ulong bit = 1;
            for (int i = 0; i < MaxModules; i++)
            {
                myModules[i] = new Module("Module" + i.ToString(CultureInfo.InvariantCulture), (ModuleOptions)bit, true, true, false);
                bit = bit << 1;
            }
        }

        /// <summary>
        ///  To determine is PlugIns registered or not.
        /// </summary>
        public bool IsRegistered
        {
            get { return myIsRegistered; }
        }

        /// <summary>
        ///  Indicate Country.
        /// </summary>
        public CountryOption Country
        {
            get { return myCountry; }
        }

        /// <summary>
        ///  Indicate the expiry date of this license.
        /// </summary>
        public DateTime ExpiryDate
        {
            get { return myExpiryDate; }
        }

        /// <summary>
        ///  Get Modules Account object by index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Module this[int index]
        {
            get
            {
                // Valid indices are 0 to MaxModules - 1; anything else throws instead of reaching
                // the array.
                if (index < 0 || index >= MaxModules)
                    throw new InvalidOperationException("index must be between 0 and " + (MaxModules - 1) + ".");
                else
                    return myModules[index];
            }
        }

        /// <summary>
        /// Every field is overwritten in both branches, so a second call fully replaces the state
        /// from an earlier license.
        /// </summary>
        internal void SetLCPModule(LCPModule lcpModule)
        {
            if (lcpModule.IsValid)
            {
                myIsRegistered = true;
                myCountry = ModuleController.GetCountryOption(lcpModule);
                int validPeriod = 0;
                int multipler = 1;
                // License bits 80 to 92 form a 13-bit day count with bit 80 as the lowest bit. For
                // example, bits 80 and 82 set give 1 + 4 = 5, and the largest possible count is
                // 8191.
                for (int i = 0; i < 13; i++)
                {
                    if (lcpModule.IsModuleEnable(80 + i))
                        validPeriod += multipler;

                    multipler = multipler << 1;
                }

                if (validPeriod == 0) //Permanent
                    myExpiryDate = DateTime.MinValue;
                else
                {
                    myExpiryDate = new DateTime(2013, 1, 1);
                    // Subtracting one makes a period of 1 expire on the base date itself, so a
                    // period of 5 lands four days after it.
                    myExpiryDate = myExpiryDate.AddDays(validPeriod - 1);
                }

                // License bits 0 to 7 map one-to-one onto the modules with the same index.
                for (int i = 0; i < MaxModules; i++)
                    myModules[i].SetHas(lcpModule.IsModuleEnable(i));
            }
            else
            {
                myIsRegistered = false;
                myCountry = CountryOption.International;
                myExpiryDate = DateTime.MinValue;

                for (int i = 0; i < MaxModules; i++)
                    myModules[i].SetHas(false);
            }
        }
    }
}
