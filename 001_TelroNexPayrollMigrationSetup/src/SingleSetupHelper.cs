using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;

namespace TelroNex.Payroll.Migration.Setup
{
    /// <summary>
    /// Shared install logic: detects and removes a previous version, extracts the embedded package
    /// and runs msiexec on it.
    /// </summary>
    internal class SingleSetupHelper
    {
        #region getMSI
        /// <summary>
        /// get the first three parts of the application's product version
        /// </summary>
        /// <returns>3 part version number</returns>
        private static string GetProductVersion()
        {
            string[] versions = Application.ProductVersion.Split(new char[] { '.' });
            StringBuilder MSIversionName = new StringBuilder();
            for (int i = 0; i < 3; i++)
            {
                if (i > 0)
                    MSIversionName.Append('.');
                if (i < versions.Length)
                    MSIversionName.Append(versions[i]);
            }
            return MSIversionName.ToString();
        }
        #endregion

        #region setup and compare version
        /// <summary>
        /// setup current version
        /// </summary>
        /// <param name="productCodeGuid">guid of current setup</param>
        /// <param name="msiFilename">file name of msi</param>
        /// <param name="nameSpace">devault namespace</param>
        /// <param name="productName">product name</param>
        /// <param name="targetFolder">target install folder,default value "" , Maybe ProgramFilesFolder = [ProgramFilesFolder]
        /// If need to install in extrenal disk , It will be like X:\Folder1\</param>
        /// <param name="inSetupFolder">create setup folder to put setup files,default value "" , maybe @"c:\Folder1", just for backup setup file</param>
        public static void Setup(Guid productCodeGuid, string msiFilename, string nameSpace, string productName,string targetFolder = "", string inSetupFolder = "")  
        {
            // Format "B" gives the braced form {xxxxxxxx-xxxx-...} in which MSI expects product
            // codes.
            string productCode = productCodeGuid.ToString("B");
            #region checkIfInstalled
            // As in CheckVersion, only Default (5) triggers the uninstall path. Every other state
            // goes straight on to extraction.
            if (MsiNativeMethods.MsiQueryProductState(productCode) == MsiNativeMethods.MsiInstallState.Default)
            {
                // product found, get installed version 
                int valueSize = 512;
                StringBuilder version = new StringBuilder(valueSize);
                if (MsiNativeMethods.MsiGetProductInfo(productCode, "VersionString", version, ref valueSize) == MsiNativeMethods.MsiError.NoError)
                {
                    if (MessageBox.Show(string.Format("Application '{0}' version {1} was found installed in this PC. In order to install this application (version {2}), you must uninstall the previous application, do you want to uninstall?", productName, version.ToString(), GetProductVersion()), "Setup", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        MessageBox.Show("Cancelled by user.", "Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                try
                {
                    // uninstall current product by using passive
                    Process p;
                    // /passive shows only a progress bar with no prompts. Waiting for exit keeps
                    // the extraction and install below from starting while the old product is
                    // still being removed.
                    p = Process.Start("msiexec", "/x " + productCode + " /passive");
                    // wait till uninstall completed.
                    p.WaitForExit();
                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            #endregion
            #region generateSetupPath
            //unzip msi file to path, Directory
            string msiFile;
            // With no setup folder given, the package goes to the user's temp folder under a fixed
            // name. Two setups running at once write the same path, which the extraction error
            // message allows for.
            if (inSetupFolder != "")
            {// if SetupFolder is set 
                if (!Directory.Exists(inSetupFolder))
                    Directory.CreateDirectory(inSetupFolder);
                msiFile = Path.Combine(inSetupFolder, msiFilename);
            }
            else
                msiFile = Path.Combine(Path.GetTempPath(), msiFilename);
            #endregion
            #region mmoveMsiToSpecificFolder
            Assembly ThisAssembly = Assembly.GetExecutingAssembly();
            // 1 * 1024 * 1024 = 1,048,576 bytes per read.
            Byte[] ba = new Byte[1 * 1024 * 1024];
            // The resource name is the namespace plus "." plus the file name, e.g.
            // "TelroNex.Payroll.Migration.Setup.Migration.msi". It must match the manifest name of
            // the embedded file.
            string resourceName = String.Format("{0}.{1}", nameSpace,msiFilename );
            using (Stream MsiFileStream = ThisAssembly.GetManifestResourceStream(resourceName))
            {
                // GetManifestResourceStream returns null when no resource has that name.
                if (MsiFileStream == null)
                {
                    MessageBox.Show(string.Format("Unable to get msi file {0}.", resourceName), "Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                FileStream w = null;
                try
                {
                    // If the file cannot be opened, for instance because another instance holds
                    // it, the catch below reports it and setup stops.
                    w = File.Create(msiFile);
                    int bytesRead = 0;
                    do
                    {
                        bytesRead = MsiFileStream.Read(ba, 0, ba.Length);
                        if (w != null)
                            w.Write(ba, 0, bytesRead);
                    } while (bytesRead >= ba.Length);
                    w.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show("Unable to extract msi file to temporary folder. Possible reason might be disk full or another instance of this setup is running.", "Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                finally
                {
                    // Also releases the file when Write throws. Disposing after Close has no
                    // further effect.
                    if (w != null)
                        w.Dispose();
                }
                MsiFileStream.Close();
            }
            #endregion
            #region installExe
            // Only failure to start msiexec is caught here. Errors during the install itself are
            // reported by msiexec's own interface.
            try
            {
                Process p;
                // TARGETDIR is passed only for a non-empty folder. The quotes let both paths
                // contain spaces.
                if (targetFolder.Length > 0) // install not in default folder 
                    p = Process.Start("msiexec", "/i \"" + msiFile + "\" TARGETDIR=\"" + targetFolder + "\"");
                else
                    p = Process.Start("msiexec", "/i \"" + msiFile + "\"");
                // wait till installation is completed.
                p.WaitForExit();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion
        }


        /// <summary>
        /// check for an installed version and uninstall it when the user agrees
        /// </summary>
        /// <param name="productCodeGuid">guid of current setup</param>
        /// <param name="msiFilename">file name of msi</param>
        /// <param name="nameSpace">devault namespace</param>
        /// <param name="productName">product name</param>
        /// <param name="targetFolder">target install folder</param>
        /// <param name="inSetupFolder">create setup folder to put setup files,default value "" , maybe @"c:\Folder1", just for backup setup file</param>
        /// <returns>true = continue with setup, false = cancelled or uninstall failed</returns>
        public static bool CheckVersion(Guid productCodeGuid, string msiFilename, string nameSpace, string productName, string targetFolder = "", string inSetupFolder = "")  
        {
            string productCode = productCodeGuid.ToString("B");
            #region checkIfInstalled
            // Only the Default state (5) counts as installed here. Advertised, Absent, Unknown and
            // the other states return true without uninstalling.
            if (MsiNativeMethods.MsiQueryProductState(productCode) == MsiNativeMethods.MsiInstallState.Default)
            {
                // product found, get installed version 
                int valueSize = 512;
                StringBuilder version = new StringBuilder(valueSize);
                if (MsiNativeMethods.MsiGetProductInfo(productCode, "VersionString", version, ref valueSize) == MsiNativeMethods.MsiError.NoError)
                {
                    if (MessageBox.Show(string.Format("Application '{0}' version {1} was found installed in this PC. In order to install this application (version {2}), you must uninstall the previous application, do you want to uninstall?", productName, version.ToString(), GetProductVersion()), "Setup", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        MessageBox.Show("Cancelled by user.", "Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

                try
                {
                    // uninstall current product by using passive
                    Process p;
                    // Waiting for exit means the caller never starts installing while msiexec is
                    // still removing the old product.
                    p = Process.Start("msiexec", "/x " + productCode + " /passive");
                    // wait till uninstall completed.
                    p.WaitForExit();
                    return true;
                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
                return true;
            #endregion
        }
        #endregion

        #region Msi Native Methods
        /// <summary>
        /// P/Invoke declarations for msi.dll. CharSet.Auto binds the Unicode entry points on
        /// Windows NT-based systems.
        /// </summary>
        private sealed class MsiNativeMethods
        {
            private const string MSI_LIB = "msi";
            [DllImport(MSI_LIB, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
            public static extern MsiInstallState MsiQueryProductState(string product);
            [DllImport(MSI_LIB, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
            public static extern MsiError MsiGetProductInfo(string product,string property, StringBuilder value, ref int valueSize);     



            /// <summary>
            /// Win32 and Windows Installer error codes. The uint base lets E_Fail hold the HRESULT
            /// 0x80004005, which the unchecked cast of -2147467259 produces.
            /// </summary>
            public enum MsiError :uint
            {
                NoError = 0,
                Success = NoError,
                FileNotFound = 2,
                AccessDenied = 5,
                InvalidHandle = 6,
                NotEnoughMemory = 8,
                InvalidData = 13,
                OutOfMemory = 14,
                InvalidParameter = 87,
                OpenFailed = 110,
                DiskFull = 112,
                CallNotImplemented = 120,
                BadPathName = 161,
                NoData = 232,
                MoreData = 234,
                NoMoreItems = 259,
                Directory = 267,
                FileInvalid = 1006,
                AppHelpBlock = 1259,
                InstallServiceFailure = 1601,
                InstallUserExit = 1602,
                InstallFailure = 1603,
                InstallSuspend = 1604,
                UnknownProduct = 1605,
                UnknownFeature = 1606,
                UnknownComponent = 1607,
                UnknownProperty = 1608,
                InvalidHandleState = 1609,
                BadConfiguration = 1610,
                IndexAbsent = 1611,
                InstallSourceAbsent = 1612,
                InstallPackageVersion = 1613,
                ProductUninstalled = 1614,
                BadQuerySyntax = 1615,
                InvalidField = 1616,
                InstallAlreadyRunning = 1618,
                InstallPackageOpenFailed = 1619,
                InstallPackageInvalid = 1620,
                InstallUIFailure = 1621,
                InstallLogFailure = 1622,
                InstallLanguageUnsupported = 1623,
                InstallTransformFailure = 1624,
                InstallPackageRejected = 1625,
                FunctionNotCalled = 1626,
                FunctionFailed = 1627,
                InvalidTable = 1628,
                DatatypeMismatch = 1629,
                UnsupportedType = 1630,
                CreateFailed = 1631,
                InstallTempUnwritable = 1632,
                InstallPlatformUnsupported = 1633,
                InstallNotUsed = 1634,
                PatchPackageOpenFailed = 1635,
                PatchPackageInvalid = 1636,
                PatchPackageUnsupported = 1637,
                ProductVersion = 1638,
                InvalidCommandLine = 1639,
                InstallRemoteDisallowed = 1640,
                SuccessRebootInitiated = 1641,
                PatchTargetNotFound = 1642,
                InstallTransformRejected = 1643,
                InstallRemoteProhibited = 1644,
                InvalidDataType = 1804,
                BadUserName = 2202,
                SucessRebootRequired = 3010,
                E_Fail = unchecked((uint)-2147467259)
            }

            /// <summary>
            /// Windows Installer INSTALLSTATE values. Removed shares 1 with Advertised, so
            /// converting 1 to a name may yield either.
            /// </summary>
            public enum MsiInstallState
            {
                NotUsed = -7,  // component disabled
                BadConfig = -6,  // configuration data corrupt
                Incomplete = -5,  // installation suspended or in progress
                SourceAbsent = -4,  // run from source, source is unavailable
                MoreData = -3,  // Return buffer overflow
                InvalidArg = -2,  // Invalid function argument
                Unknown = -1,  // unrecognized product or feature
                Broken = 0,  // broken
                Advertised = 1,  // advertised feature
                Removed = Advertised,  // component being removed(action state, not settable)
                Absent = 2,  // uninstalled (or action state absent but clients remain)
                Local = 3,  // installed on local drive
                Source = 4,  // run from source, CD or net
                Default = 5,  // use default, local or source
            }
        }
        #endregion
    }
}
