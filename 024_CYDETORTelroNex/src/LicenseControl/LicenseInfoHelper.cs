/*
 * Stores license data as an encrypted file. A license object keeps its fields in a one-row
 * DataTable. That table is written as XML with its schema, encrypted with Rijndael using the
 * static key and IV, and written to disk. Loading reverses these steps and then checks the table
 * before wrapping it. The value in the Signature column decides whether LicenseInfo or
 * LicenseInfo2 comes back, so each subclass's CreateLicenseInfoTable must store its own Signature
 * in the row. A table is rejected when it lacks exactly one row, lacks a Signature column, has an
 * expiry date before today, or carries an unknown signature.
 */
using System;
using System.Text;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;
using CYDETOR.Data;
namespace CYDETOR.TelroNex.LicenseControl
{
    public class LicenseInfoHelper
    {
        /// <summary>
        /// Encryption and decryption share these buffers, so a file can only be read with the same
        /// key and IV it was written with. Their sizes give a 256-bit key and a 128-bit IV, which
        /// matches RijndaelManaged's default block size.
        /// </summary>
        private static byte[] myKey = new byte[32];
        private static byte[] myIV = new byte[16];

        /// <summary>
        /// Writing the schema lets ReadXml later rebuild the columns and their types, ExpiryDate as
        /// DateTime, without a predefined table. The XML is then encrypted in a single write.
        /// </summary>
        public static byte[] WriteLicenseInfoToByteArray(BaseLicenseInfo licenseInfo)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                licenseInfo.myLicenseInfoTable.WriteXml(ms, XmlWriteMode.WriteSchema);
                Byte[] rawData = ms.ToArray();

                using (RijndaelManaged aesAlg = new RijndaelManaged())
                {
                    using (ICryptoTransform encryptor = aesAlg.CreateEncryptor(myKey, myIV))
                    {
                        using (MemoryStream msEncrypt = new MemoryStream())
                        {
                            using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                            {
                                csEncrypt.Write(rawData, 0, rawData.Length);
                                // This must come before ToArray. Until it runs, the padded final
                                // block has not been written to msEncrypt, and the bytes returned
                                // would not decrypt.
                                csEncrypt.FlushFinalBlock();
                                Byte[] data = msEncrypt.ToArray();
                                csEncrypt.Close();
                                msEncrypt.Close();
                                ms.Close();

                                return data;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Reverses WriteLicenseInfoToByteArray, then validates the table in a fixed order, so each
        /// later check can rely on the earlier ones.
        /// </summary>
        public static BaseLicenseInfo GetLicenseInfoFromByteArray(byte[] data)
        {
            using (RijndaelManaged aesAlg = new RijndaelManaged())
            {
                using (ICryptoTransform decryptor = aesAlg.CreateDecryptor(myKey, myIV))
                {
                    using (MemoryStream msDecrypt = new MemoryStream(data))
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            // The buffer is as long as the ciphertext, which is enough because
                            // padding only makes the ciphertext longer than the plaintext.
                            byte[] rawData = new byte[data.Length];
                            csDecrypt.Read(rawData, 0, rawData.Length);
                            msDecrypt.Close();
                            csDecrypt.Close();
                            using (MemoryStream ms = new MemoryStream(rawData))
                            {
                                DataTable licInfoTable = new DataTable();
                                // The schema embedded by the writer defines the columns and types
                                // here.
                                licInfoTable.ReadXml(ms);
                                ms.Close();
                                // Checking the row count first ensures that Rows[0] exists for the
                                // checks below.
                                if (licInfoTable.Rows.Count != 1)
                                {
                                    throw new AppException(Localizer.GetString(RegistrationInfoStringId.ErrorMessage_InvalidLicenseInfo));
                                }
                                if (!licInfoTable.Columns.Contains("Signature"))
                                {
                                    throw new AppException(Localizer.GetString(RegistrationInfoStringId.ErrorMessage_NoLicenseInfoFound));
                                }
                                // The check rejects only dates strictly before today, so a license
                                // whose ExpiryDate is today still loads.
                                if (CYDETOR.Data.Convert.ToDateTime(licInfoTable.Rows[0]["ExpiryDate"]) < DateTime.Today)
                                {
                                    throw new AppException(Localizer.GetString(RegistrationInfoStringId.ErrorMessage_LicenseFileExpired));
                                }
                                // The stored signature selects the concrete class, and the table
                                // is adopted as it is, without copying it into a fresh one.
                                if (licInfoTable.Rows[0]["Signature"].ToString() == LicenseInfo.Signature)
                                {
                                    return new LicenseInfo(licInfoTable);
                                }
                                else if (licInfoTable.Rows[0]["Signature"].ToString() == LicenseInfo2.Signature)
                                {
                                    return new LicenseInfo2(licInfoTable);
                                }
                                else
                                {
                                    throw new AppException(Localizer.GetString(RegistrationInfoStringId.ErrorMessage_InvalidLicenseInfoSignature));
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Overwrites any existing file. It then sets the creation, last-access and last-write
        /// times all to one fixed date, so the timestamps do not show when the file was written.
        /// </summary>
        public static void WriteLicenseInfoToFile(BaseLicenseInfo licenseInfo, string filePath)
        {
            byte[] data = WriteLicenseInfoToByteArray(licenseInfo);
            System.IO.File.WriteAllBytes(filePath, data);
            DateTime d = new DateTime(2000, 1, 1);
            System.IO.File.SetCreationTime(filePath, d);
            System.IO.File.SetLastAccessTime(filePath, d);
            System.IO.File.SetLastWriteTime(filePath, d);
        }

        public static BaseLicenseInfo GetLicenseInfoFromFile(string filePath)
        {
            // Errors from File.ReadAllBytes, such as a missing file or no access, propagate
            // unchanged.
            return GetLicenseInfoFromByteArray(System.IO.File.ReadAllBytes(filePath));
        }

    }

    #region BaseLicenseInfo
    /// <summary>
    /// Wraps a single DataRow. Every property reads and writes a column of that row directly, so
    /// setting a property changes the table that gets serialized. The public constructor relies on
    /// a subclass override of CreateLicenseInfoTable that returns a table with at least one row.
    /// </summary>
    public class BaseLicenseInfo
    {
        protected internal DataTable myLicenseInfoTable;
        protected DataRow myRow;

        public BaseLicenseInfo()
        {
            // A virtual call from the constructor, so the subclass override runs before the
            // subclass constructor body. The overrides here read no instance state.
            myLicenseInfoTable = CreateLicenseInfoTable();
            myRow = myLicenseInfoTable.Rows[0];
        }

        internal BaseLicenseInfo(DataTable licenseInfoTable)
        {
            myLicenseInfoTable = licenseInfoTable;
            // Used when loading: the table read from the file becomes the backing store, and its
            // first row holds the values.
            myRow = myLicenseInfoTable.Rows[0];
        }

        protected virtual DataTable CreateLicenseInfoTable()
        {
            return null;
        }

        public string ProductID
        {
            // An unset column holds DBNull, whose ToString gives an empty string, so unset string
            // fields read as "".
            get { return myRow["ProductID"].ToString(); }
            set { myRow["ProductID"] = value; }
        }

        public string CompanyName
        {
            get { return myRow["CompanyName"].ToString(); }
            set { myRow["CompanyName"] = value; }
        }

        public string Address1
        {
            get { return myRow["Address1"].ToString(); }
            set { myRow["Address1"] = value; }
        }

        public string DigitalSign
        {
            get { return myRow["DigitalSign"].ToString(); }
            set { myRow["DigitalSign"] = value; }
        }

        public string Guid
        {
            get { return myRow["Guid"].ToString(); }
            set { myRow["Guid"] = value; }
        }

        public string LicenseCode
        {
            get { return myRow["LicenseCode"].ToString(); }
            set { myRow["LicenseCode"] = value; }
        }

        public DateTime ExpiryDate
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["ExpiryDate"]); }
            // Only the date part is stored, so the loader's comparison with DateTime.Today works
            // by whole days.
            set { myRow["ExpiryDate"] = value.Date; }
        }
    }
    #endregion

    #region LicenseInfo
    public class LicenseInfo : BaseLicenseInfo
    {
        /// <summary>
        /// This value is both the table name and the content of the Signature column, and the
        /// loader compares that column with it.
        /// </summary>
        internal const string Signature = "TelroNex License Info";

        public LicenseInfo() : base() { }
        internal LicenseInfo(DataTable regInfoTable) : base(regInfoTable) { }

        protected override DataTable CreateLicenseInfoTable()
        {
            DataTable dt = new DataTable(Signature);
            dt.Columns.Add("Signature", typeof(string));
            dt.Columns.Add("ProductID", typeof(string));
            dt.Columns.Add("CompanyName", typeof(string));
            dt.Columns.Add("Address1", typeof(string));
            dt.Columns.Add("DigitalSign", typeof(string));
            dt.Columns.Add("Guid", typeof(string));
            dt.Columns.Add("LicenseCode", typeof(string));
            dt.Columns.Add("ExpiryDate", typeof(DateTime));

            // Only Signature is filled in; the other columns stay DBNull until their properties
            // are set. Adding the row is what gives BaseLicenseInfo a Rows[0] to bind to.
            DataRow dr = dt.NewRow();
            dr["Signature"] = Signature;
            dr.EndEdit();
            dt.Rows.Add(dr);

            return dt;
        }
    }
    #endregion

    #region LicenseInfo2
    public class LicenseInfo2 : BaseLicenseInfo
    {
        /// <summary>
        /// It has the same columns as LicenseInfo and differs only in this signature. A file whose
        /// Signature column matches this value loads as LicenseInfo2.
        /// </summary>
        internal const string Signature = "TelroNex License Info for version 1.8";

        public LicenseInfo2() : base() { }
        internal LicenseInfo2(DataTable licenseInfoTable) : base(licenseInfoTable) { }

        protected override DataTable CreateLicenseInfoTable()
        {
            DataTable dt = new DataTable(Signature);
            dt.Columns.Add("Signature", typeof(string));
            dt.Columns.Add("ProductID", typeof(string));
            dt.Columns.Add("CompanyName", typeof(string));
            dt.Columns.Add("Address1", typeof(string));
            dt.Columns.Add("DigitalSign", typeof(string));
            dt.Columns.Add("Guid", typeof(string));
            dt.Columns.Add("LicenseCode", typeof(string));
            dt.Columns.Add("ExpiryDate", typeof(DateTime));
            
            DataRow dr = dt.NewRow();
            // The stored signature is what makes this table load back as LicenseInfo2 rather than
            // LicenseInfo.
            dr["Signature"] = Signature;
            dr.EndEdit();
            dt.Rows.Add(dr);

            return dt;
        }
    }
    #endregion

}
