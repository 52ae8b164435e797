/*
 * Entry point for a 64-bit MSI setup bootstrapper. It refuses to run in a 32-bit process, then
 * passes a fixed product code, package file name, resource prefix, display name and target folder
 * to SingleSetupHelper.Setup.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;

#endregion

namespace VelroTor {
  internal static class Program {
    /// <summary>
    ///  The main entry point for the setup program.
    /// </summary>
    [STAThread]
    private static void Main() {
      // Pointer size is 4 bytes only in a 32-bit process, so setup stops here before any work.
      if (IntPtr.Size == 4) {
        MessageBox.Show("This setup program requires 64-bit Windows.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      // This is the MSI product code that Setup uses to find and remove an earlier install.
      var guid = new Guid("{500A7DB9-3F37-41A9-B28E-A31F304DF7D3}");

      var msiFileName = "TelroNex Acc 1.8 x64 InSetup.msi";
      var namespaceName = "VelroTor.TelroNex_Acc_x64_InSetup.Release";
      const string productName = "TelroNex Accounting 64-bit";
      var inSetupFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"TelroNex\InSetup");

      SingleSetupHelper.Setup(guid, msiFileName, namespaceName, productName, inSetupFolder);
    }
  }
}
