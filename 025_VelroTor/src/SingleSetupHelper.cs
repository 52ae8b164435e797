/*
 * Installs an MSI package embedded in this executable. Setup first asks Windows Installer whether
 * the product code is installed. If it is, Setup reads the installed version, asks the user to
 * confirm, and runs msiexec to remove it. It then copies the embedded resource into the target
 * folder in 1 MiB chunks and runs msiexec on that copy, waiting for each msiexec process to exit.
 * Failures are shown in a message box and end the run, and nothing is returned to the caller.
 */
#region

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

#endregion

namespace VelroTor {
  internal class SingleSetupHelper {
    private static string GetProductVersion() {
      var productVersion = Application.ProductVersion;
      var versionTokens = productVersion.Split('.');

      var productVersion3digits = new StringBuilder();
      for (var i = 0; i < 3; i++) {
        if (i > 0) {
          productVersion3digits.Append('.');
        }

        if (i < versionTokens.Length) {
          productVersion3digits.Append(versionTokens[i]);
        }
      }

      return productVersion3digits.ToString();
    }

    public static void Setup(Guid productCodeGuid, string msiFilename, string nameSpace, string productName, string inSetupFolder) {
      // if apps exist, unstall first
      var productCode = productCodeGuid.ToString("B");

      var installState = MsiNativeMethods.MsiQueryProductState(productCode);
      // Default (5) is the state reported for a product installed for the current user. Any other
      // state, including Absent or Unknown, skips straight to extraction.
      if (installState == MsiNativeMethods.MsiInstallState.Default) {
        // The size is in characters. MsiGetProductInfo reads it and writes back the length it
        // used, which is why it is passed by ref.
        var bufferSize = 128 * 4;
        var buffer = new StringBuilder(bufferSize);
        // If the version lookup fails, no prompt is shown and the uninstall below still runs.
        if (MsiNativeMethods.MsiGetProductInfo(productCode, "VersionString", buffer, ref bufferSize) == MsiNativeMethods.MsiError.NoError) {
          var message = string.Format("Application '{0}' version {1} was found installed in this PC. In order to install this application (version {2}), you must uninstall the previous application, do you want to uninstall?", productName, buffer, GetProductVersion());
          var uninstallResult = MessageBox.Show(message, "Setup", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
          if (uninstallResult != DialogResult.Yes) {
            MessageBox.Show("Cancelled by user.", "Setup", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
          }
        }

        try {
          // /passive shows only a progress bar with no prompts. WaitForExit keeps extraction from
          // starting before removal ends, and the exit code is not checked.
          var p = Process.Start("msiexec", "/x " + productCode + " /passive");
          p.WaitForExit();
        }
        catch (Exception er) {
          MessageBox.Show(er.Message, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
      }

      if (!Directory.Exists(inSetupFolder)) {
        Directory.CreateDirectory(inSetupFolder);
      }

      var filename = Path.Combine(inSetupFolder, msiFilename);

      // extract file
      var assembly = Assembly.GetExecutingAssembly();
      // A single buffer is reused, so each pass reads and writes at most 1 MiB.
      var data = new byte[1024 * 1024];

      // Manifest resource names join prefix and file name with a dot; for example, prefix "A.B"
      // and file "x.msi" give "A.B.x.msi". A mismatch makes the stream null.
      var resourceName = string.Format("{0}.{1}", nameSpace, msiFilename);
      using (var stream = assembly.GetManifestResourceStream(resourceName)) {
        if (stream == null) {
          MessageBox.Show(string.Format("Unable to get msi file {0}.", resourceName), "Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        FileStream writeStream = null;
        try {
          writeStream = File.Create(filename);
          int read;
          // The loop repeats only while a pass fills the whole buffer, and the first shorter read
          // is written and ends the copy.
          do {
            read = stream.Read(data, 0, 1024 * 1024);

            if (writeStream != null) {
              writeStream.Write(data, 0, read);
            }
          } while (read >= 1024 * 1024);
          writeStream.Close();
        }
        catch (Exception) {
          MessageBox.Show("Unable to extract msi file to temporary folder. Possible reason might be disk full or another instance of this setup is running.", "Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        finally {
          if (writeStream != null) {
            writeStream.Dispose();
          }
        }

        stream.Close();
      }

      // install msi
      try {
        // The path is quoted because it may contain spaces. /i runs the package with its normal
        // interface, and the method waits for msiexec to exit.
        var p = Process.Start("msiexec", "/i \"" + filename + "\"");
        p.WaitForExit();
      }
      catch (Exception er) {
        MessageBox.Show(er.Message, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    #region Nested type: MsiNativeMethods

    /// <summary>
    /// P/Invoke declarations for msi.dll. CharSet.Auto selects the Unicode entry points on current
    /// Windows.
    /// </summary>
    private sealed class MsiNativeMethods {
      /// <summary>
      /// Windows Installer return codes, which share the Win32 error numbers. Setup compares only
      /// against NoError.
      /// </summary>
      public enum MsiError : uint {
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
        E_Fail = 0x80004005
      }

      /// <summary>
      /// These values mirror the MSI INSTALLSTATE constants, and Advertised and Removed share the
      /// value 1.
      /// </summary>
      public enum MsiInstallState {
        NotUsed = -7,
        BadConfig = -6,
        Incomplete = -5,
        SourceAbsent = -4,
        MoreData = -3,
        InvalidArg = -2,
        Unknown = -1,
        Broken = 0,
        Advertised = 1,
        Removed = 1,
        Absent = 2,
        Local = 3,
        Source = 4,
        Default = 5
      }

      private const string MSI_LIB = "msi";

      [DllImport(MSI_LIB, EntryPoint = "MsiQueryProductState", CharSet = CharSet.Auto)]
      public static extern MsiInstallState
        MsiQueryProductState(string product);

      [DllImport(MSI_LIB, EntryPoint = "MsiGetProductInfo", CharSet = CharSet.Auto)]
      public static extern MsiError MsiGetProductInfo(
        string product, string property, StringBuilder value,
        ref int valueSize);
    }

    #endregion
  }
}
