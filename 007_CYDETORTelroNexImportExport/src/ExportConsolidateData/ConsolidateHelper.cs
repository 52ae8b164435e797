/*
 * Packs an exported XML file into a single-entry zip with the .acd extension and unpacks such a
 * file back into XML in a fixed temp folder. ZipXmlFile always deletes the source XML, even when
 * zipping fails. UnzipXmlFile reports errors to the user and returns an empty string instead of
 * throwing. Encrypt and Decrypt form a matching pair: Decrypt recomputes the Base64 MD5 hash that
 * Encrypt gives for module = true and compares it with the value passed in.
 */
using System;
using System.Text;
using System.IO;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Application;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;

namespace CYDETOR.TelroNex.ImportExport.ExportConsolidateData
{
	public static class ConsolidateHelper
	{
		public const string XMLROOTNAME = "TelroNexConsolidation";
		public const string FILENAMEEXT = ".acd";
		public const string FILETYPE = "TelroNex Consolidated Data Files (*.acd)|*.acd|All Files (*.*)|*.*";

        #region ZipFile

        /// <summary>
        /// Returns "" when the file does not exist. Otherwise returns the path of the new archive,
        /// in the same folder, with the extension swapped, e.g. "C:\x\report.xml" becomes
        /// "C:\x\report.acd".
        /// </summary>
        public static string ZipXmlFile(string aXmlFile)
        {
            string zipfilename = string.Empty;

            if (!File.Exists(aXmlFile))
                return "";

            FileInfo fi = new FileInfo(aXmlFile);

            string filepath = fi.DirectoryName;

            try
            {
                using (FileStream fs = fi.OpenRead())
                {
                    // The whole file is read into memory and then written as one entry.
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);


                    string extension = fi.Extension;

                    zipfilename = Path.Combine(filepath, fi.Name.Replace(extension, FILENAMEEXT));

                    using (ZipOutputStream s = new ZipOutputStream(File.Create(zipfilename)))  // "xxx.acd"
                    {
                        // UnzipXmlFile reads only the first entry, so the entry name does not
                        // matter on that side.
                        ZipEntry entry = new ZipEntry("data");
                        s.PutNextEntry(entry);
                        s.Write(buffer, 0, buffer.Length);
                        s.Finish();

                    }
                    fs.Close();           


                }
            }
            finally
            {
                // Runs even if creating the archive throws, so the original XML is gone in both
                // cases.
                fi.Delete();   //"xxx.xml"
            }

            return zipfilename;

        }
        

        static string myWinTempDir = @"C:\WINDOWS\Temp\ACConsolidatedExport";
        public static string UnzipXmlFile(FileInfo zipFileInfo)
        {
            try
            {
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFileInfo.FullName)))
                {
                    // The entry itself is ignored, but this call is needed to position the stream
                    // at the first entry's data before Read.
                    ZipEntry theEntry = s.GetNextEntry();

                    if (!System.IO.Directory.Exists(myWinTempDir))
                        System.IO.Directory.CreateDirectory(myWinTempDir);

                    // The output name is the archive name with its extension replaced by .xml,
                    // e.g. "report.acd" becomes "report.xml". An existing file with that name is
                    // overwritten.
                    string xmlFile = Path.Combine(myWinTempDir, zipFileInfo.Name.Replace(zipFileInfo.Extension, ".xml"));

                    using (var streamWriter = File.Create(xmlFile))
                    {
                        int size = 2048;
                        byte[] data = new byte[2048];

                        // Copies in 2 KB chunks until Read returns 0 at the end of the entry.
                        while ((size = s.Read(data, 0, data.Length)) > 0)
                        {
                            streamWriter.Write(data, 0, size);
                        }

                        streamWriter.Close();
                    }

                    return xmlFile;
                    
                }   //unzip
            }
            catch (Exception err)
            {                
                AppMessage.ShowErrorMessage(err.Message);

                // Callers must treat an empty string as failure, because the error has already
                // been shown.
                return "";
            }

        }
        #endregion


        
        public static string Encrypt(string companyName, bool module)
        {
            // For example, companyName "ABC" with module true hashes the UTF-16 bytes of
            // "ABCTrue".
            string string1 = companyName +(module ? "True" : "False");
            Byte[] datas = System.Text.UnicodeEncoding.Unicode.GetBytes(string1);

            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            
            //Hash
            return System.Convert.ToBase64String(provider.ComputeHash(datas));
        }

        public static bool Decrypt(string companyName, string data)
        {
            // The suffix is fixed to "True", so only a value produced by Encrypt(companyName,
            // true) makes this return true.
            string string1 = companyName + "True";
            Byte[] datas = System.Text.UnicodeEncoding.Unicode.GetBytes(string1);

            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();

            //Hash
            string encryptedData = System.Convert.ToBase64String(provider.ComputeHash(datas));

            return data.Equals(encryptedData);
        }

	}
}
