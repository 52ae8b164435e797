/*
 * Base IPlugIn implementation that holds a plug-in's identity and descriptive details, answers
 * license queries and checks a signed certification key. Guid, name and version are fixed at
 * construction, and subclasses fill in the other details through protected setters.
 * GetLicenseStatus reads the stored key from the PlugIn table and passes it to TestLicenseKey,
 * which asks PlugInsModuleController to judge it. SaveLicenseKey writes a new key and then calls
 * UpdateLicenseStatus. IsCertified verifies myCertifiedKey as an RSA signature over the guid and
 * version.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.PlugIn
{
    public class BasePlugIn : IPlugIn
    {
        private readonly Guid myGuid;
        private readonly string myName;
        private readonly string myVersion;
        private string myManufacturer;
        private string myManufacturerUrl;
        private string myCopyright;
        private string mySalesPhone;
        private string mySupportPhone;
        private string myMinimumAccountingVersionRequired;
        private bool myAllowSync;
        private bool mySupportLicenseKey;
        /// <summary>
        /// Starts true, so GetLicenseStatus reports Free without touching the database until a
        /// subclass clears the flag or turns on license-key support.
        /// </summary>
        private bool myIsFreeLicense = true;
        /// <summary>
        /// Never null, because SetCertifiedKey maps null to an empty string. IsCertified depends on
        /// this, since it reads Length without a null check.
        /// </summary>
        private string myCertifiedKey = "";

        public BasePlugIn(Guid guid, string name, string version)
        {
            this.myGuid = guid;
            this.myName = name;
            this.myVersion = version;
        }

        public Guid Guid
        {
            get { return myGuid; }
        }

        public string Name
        {
            get { return myName; }
        }

        public string Version
        {
            get { return myVersion; }
        }

        public string Manufacturer
        {
            get { return myManufacturer; }
        }

        public string ManufacturerUrl
        {
            get { return myManufacturerUrl; }
        }

        public string Copyright
        {
            get { return myCopyright; }
        }

        public string SalesPhone
        {
            get { return mySalesPhone; }
        }

        public string SupportPhone
        {
            get { return mySupportPhone; }
        }

        public string MinimumAccountingVersionRequired
        {
            get { return myMinimumAccountingVersionRequired; }
        }

        public bool AllowSync
        {
            get { return myAllowSync; }
        }

        public bool SupportLicenseKey
        {
            get { return mySupportLicenseKey; }
        }

        public bool IsFreeLicense
        {
            get { return myIsFreeLicense; }
        }

        protected void SetManufacturer(string value)
        {
            myManufacturer = value;
        }

        protected void SetManufacturerUrl(string value)
        {
            myManufacturerUrl = value;
        }

        protected void SetCopyright(string value)
        {
            myCopyright = value;
        }

        protected void SetSalesPhone(string value)
        {
            mySalesPhone = value;
        }

        protected void SetSupportPhone(string value)
        {
            mySupportPhone = value;
        }

        protected void SetMinimumAccountingVersionRequired(string value)
        {
            myMinimumAccountingVersionRequired = value;
        }

        protected void SetAllowSync(bool value)
        {
            myAllowSync = value;
        }

        /// <summary>
        /// Turning license-key support on also clears the free flag. Turning it off leaves the free
        /// flag unchanged. Calling SetIsFreeLicense(true) afterwards restores the Free status.
        /// </summary>
        protected void SetSupportLicenseKey(bool value)
        {
            mySupportLicenseKey = value;

            if (value)
                myIsFreeLicense = false;
        }

        protected void SetIsFreeLicense(bool value)
        {
            myIsFreeLicense = value;
        }

        /// <summary>
        /// Stores an empty string for null, so IsCertified can read Length without a null reference
        /// exception.
        /// </summary>
        protected void SetCertifiedKey(string key)
        {
            if (key == null)
            {
                myCertifiedKey = "";
                return;
            }

            this.myCertifiedKey = key;
        }

        /// <summary>
        /// Each Before hook returns true by default and each After hook does nothing, so subclasses
        /// override only the stages they handle.
        /// </summary>
        public virtual bool BeforeLoad(BeforeLoadArgs e)
        {
            return true;
        }

        public virtual void AfterLoad(BaseArgs e)
        {

        }

        public virtual void AfterLogin(AfterLoginArgs e)
        {
        }

        public virtual bool BeforeUnload(BaseArgs e)
        {
            return true;
        }

        public virtual void AfterUnload(BaseArgs e)
        {

        }

        public virtual bool BeforeUninstall(BaseArgs e)
        {
            return true;
        }

        public virtual void AfterUninstall(BaseArgs e)
        {

        }

        /// <summary>
        /// Empty here. SaveLicenseKey calls it only after its update changed at least one row, so
        /// an override sees the new key already stored.
        /// </summary>
        public virtual void UpdateLicenseStatus(LicenseStatusArgs e)
        {

        }

        /// <summary>
        /// Writes its answer into e.LicenseStatus, and through TestLicenseKey also into
        /// e.ExpiryDate. Free plug-ins return before any database lookup.
        /// </summary>
        public virtual void GetLicenseStatus(LicenseStatusArgs e)
        {
            if (myIsFreeLicense)
            {
                e.LicenseStatus = LicenseStatus.Free;
                return;
            }

            // Looks the key up by this plug-in's own guid. When the query returns null, the status
            // is NotAvailable.
            object licNoData = e.DBSetting.ExecuteScalar("SELECT LicenseKey FROM PlugIn WHERE Guid=?", this.myGuid);

            if (licNoData == null)
            {
                e.LicenseStatus = LicenseStatus.NotAvailable;
                return;
            }

            // Any non-null value, including an empty key, is converted to text and passed to
            // TestLicenseKey.
            string licenseKey = licNoData.ToString();

            TestLicenseKey(e, licenseKey);
        }

        /// <summary>
        /// Picks the controller overload by what identifies the installation: the dongle serial
        /// number when one is present, otherwise the company name and first address line. It uses
        /// e.Guid, not this plug-in's guid.
        /// </summary>
        public virtual void TestLicenseKey(LicenseStatusArgs e, string licenseKey)
        {
            CYDETOR.TelroNex.Controller.PlugInsModuleController pm;

            if (e.DongleSerialNumber != null)
                pm = CYDETOR.TelroNex.Controller.PlugInsModuleController.Create(e.Guid, e.DongleSerialNumber, licenseKey);
            else
                pm = CYDETOR.TelroNex.Controller.PlugInsModuleController.Create(e.Guid, e.CompanyName, e.Address1, licenseKey);

            // An Unregistered result leaves e.ExpiryDate as it was.
            if (!pm.IsRegistered)
            {
                e.LicenseStatus = LicenseStatus.Unregistered;
                return;
            }
            else
            {
                e.ExpiryDate = pm.ExpiryDate;

                // A DateTime.MinValue expiry from the controller maps to PermanentLicense, and any
                // other date gives TemporaryLicense.
                if (e.ExpiryDate == DateTime.MinValue)
                    e.LicenseStatus = LicenseStatus.PermanentLicense;
                else
                    e.LicenseStatus = LicenseStatus.TemporaryLicense;
            }
        }

        /// <summary>
        /// Returns false when the update changes no row, that is, when no PlugIn row matches
        /// e.Guid. In that case UpdateLicenseStatus is not called.
        /// </summary>
        public bool SaveLicenseKey(LicenseStatusArgs e, string licenseKey)
        {
            if (e.DBSetting.ExecuteNonQuery("UPDATE PlugIn SET LicenseKey=? WHERE Guid=?", licenseKey, e.Guid) == 0)
                return false;

            this.UpdateLicenseStatus(e);

            return true;
        }

        /// <summary>
        /// Returns false for an empty key and for any exception on the way, such as a key that is
        /// not valid Base64, so callers only ever see true or false.
        /// </summary>
        public bool IsCertified()
        {
            if (myCertifiedKey.Length == 0)
                return false;

            try
            {
                string version = "";
                string majorVersion = "";
                // For myVersion "2.5.1", parts is {"2","5","1"}, so version becomes "2" and
                // majorVersion becomes "5". Parts after the second are ignored. A version with no
                // dot leaves majorVersion empty.
                string[] parts = myVersion.Split('.');

                if (parts.Length >= 2)
                {
                    majorVersion = parts[1].ToLowerInvariant();
                }

                if (parts.Length >= 1)
                {
                    version = parts[0].ToLowerInvariant();
                }

                // Format D gives the 36-character hyphenated guid, so version "2.5.1" yields
                // "<guid>+2.5". Version "3" yields "<guid>+3." with an empty part after the dot.
                string message = string.Format("{0}+{1}.{2}", this.myGuid.ToString("D"), version, majorVersion);
                System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                byte[] messageBytes = encoding.GetBytes(message);

                //AES key

                byte[] byteAESKey = new byte[32];
                // The arrays are sized for a 256-bit key and a 128-bit block, matching what
                // CreateDecryptor is given below.
                byte[] byteAESIV = new byte[16];

                // Encrypted bytes that, once decrypted, are read as ASCII text by
                // rsa.FromXmlString below.
                byte[] encData = new byte[]
                {
                    175, 169, 170, 115, 185, 123, 2, 129, 225, 18, 42, 7, 140, 190, 175, 226, 1, 226, 25, 209, 
                    138, 54, 118, 59, 111, 140, 105, 29, 3, 32, 189, 13, 197, 117, 18, 122, 95, 180, 121, 190, 
                    15, 65, 104, 31, 167, 84, 133, 48, 21, 134, 183, 152, 243, 78, 68, 49, 245, 100, 43, 251, 
                    140, 102, 7, 43, 251, 39, 161, 80, 218, 29, 142, 90, 172, 78, 198, 56, 201, 173, 56, 178, 
                    209, 109, 224, 114, 28, 49, 32, 103, 178, 155, 199, 10, 186, 226, 106, 190, 183, 80, 116, 
                    132, 209, 52, 195, 126, 164, 118, 81, 48, 15, 245, 218, 76, 152, 77, 122, 216, 250, 96, 
                    84, 109, 130, 139, 249, 229, 25, 156, 19, 140, 23, 69, 195, 199, 24, 225, 181, 19, 205, 
                    47, 31, 155, 27, 26, 124, 147, 60, 100, 163, 147, 253, 10, 105, 4, 249, 137, 222, 250, 
                    31, 253, 133, 213, 109, 214, 97, 69, 67, 159, 234, 249, 62, 20, 243, 251, 4, 198, 58, 
                    18, 17, 169, 79, 123, 58, 184, 254, 84, 54, 219, 192, 209, 116, 75, 66, 166, 125, 231, 
                    21, 141, 211, 19, 230, 99, 218, 40, 127, 97, 179, 196, 249, 120, 159, 96, 249, 186, 234, 
                    123, 240, 86, 0, 224, 143, 4, 128, 157, 19, 159, 23, 43, 174, 125, 157, 216, 33, 106, 
                    124, 192, 50, 42, 17, 12, 234, 117, 31, 62, 193, 37, 71, 161, 130, 202, 66, 202, 152, 
                    81, 167, 134, 103, 91, 52, 198, 34, 220, 227, 40, 93, 91, 36, 234, 246, 180, 139, 17, 
                    57, 8, 168, 47, 187, 135, 125, 118, 83, 111, 198, 126, 167, 90, 161, 21, 230, 12, 165, 
                    115, 165, 32, 93, 72, 18, 122, 193, 21, 172, 246, 113, 28, 149, 226, 67, 219, 137, 23, 
                    165, 84, 209, 167, 181, 173, 58, 233, 200, 31, 61, 225, 28, 2, 108, 215, 113, 98, 194, 
                    98, 170, 193, 83, 145, 165, 94, 233, 193, 160, 118, 124, 61, 115, 244, 211, 181, 29, 
                    187, 201, 183, 60, 73, 216, 119, 168, 147, 116, 119, 162, 137, 44, 129, 86, 124, 108, 
                    18, 229, 107, 204, 147, 9, 139, 196, 210, 18, 97, 52, 100, 247, 85, 3, 171, 28, 135, 
                    42, 231, 145, 164, 179, 59, 213, 61, 186, 202, 240, 39, 213, 49, 209, 192, 57, 141, 166, 
                    53, 37, 254, 72, 228, 79, 218, 230, 85, 142, 224, 11, 148, 76, 165, 41, 229, 167, 228, 
                    107, 63, 35, 142, 29, 190, 129, 50, 110, 126, 54, 208, 144, 230, 19, 219, 207, 121, 23, 
                    2, 163, 40, 213, 169, 154, 144, 66, 89, 66, 92, 11, 152, 16, 51, 181, 34, 116, 15, 139, 
                    157, 23, 63, 78, 85, 106, 63, 211, 99, 162, 66, 228, 145, 48, 203, 217, 238, 242, 178, 
                    20, 60, 236, 146, 127, 142, 74, 193, 0, 135, 184, 99, 175, 145, 159, 64, 182, 255, 189, 
                    151, 71, 173, 97, 183, 197, 70, 229, 234, 194, 177, 4, 217, 55, 114, 59, 55, 216, 70, 
                    182, 52, 238, 62, 136, 124, 211, 180, 190, 236, 22, 241
                };

                int plainBytesLen = 0;
                // The output buffer is fixed at 1024 bytes and filled by a single Read call.
                // plainBytesLen records how many bytes came back, and only those bytes are turned
                // into text.
                byte[] plainBytes = new byte[1024];

                using (MemoryStream ms = new MemoryStream(encData, 0, encData.Length))
                {
                    using (Rijndael RijndaelAlg = Rijndael.Create())
                    {
                        using (CryptoStream cs = new CryptoStream(ms, RijndaelAlg.CreateDecryptor(byteAESKey, byteAESIV), CryptoStreamMode.Read))
                        {
                            plainBytesLen = cs.Read(plainBytes, 0, plainBytes.Length);
                        }
                    }
                }

                // The key loaded by FromXmlString on the next line replaces the one created with
                // this size.
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(512);
                
                rsa.FromXmlString(Encoding.ASCII.GetString(plainBytes, 0, plainBytesLen));

                // Decodes myCertifiedKey from Base64 and checks it as a SHA1 signature over the
                // UTF-8 message bytes. A mismatch returns false, and a malformed key throws and
                // ends in the catch block.
                return rsa.VerifyData(messageBytes, "SHA1", Convert.FromBase64String(myCertifiedKey));
            }
            catch
            {
                return false;
            }
        }
    }
}
