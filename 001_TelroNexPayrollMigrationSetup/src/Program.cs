/*
 * Runs setup: CheckVersion offers to uninstall the product with the first code and returns false
 * on cancel or failure, and only otherwise does Setup check the second code, extract the embedded
 * msi and run msiexec.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace TelroNex.Payroll.Migration.Setup
{
	internal static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Guid ProductCodeGuid = new Guid("D475EDE5-16E9-48AC-B826-2A08CF690370");
			string MsiFilename = "Migration.msi"; // name of msi file in setup.exe
			string ResourceNameSpace = "TelroNex.Payroll.Migration.Setup"; // project default namespace that is for embedded msi file as resource 
			string ProductName = "TelroNex Payroll Migration";
			// Empty values make Setup use the default install target and extract the msi to the
			// temp folder.
			string TargetFolder = "";
			string SetupFolder = "";

			if(SingleSetupHelper.CheckVersion(new Guid("5798422A-3921-45D1-A35A-F73FCB376A85"), MsiFilename , ResourceNameSpace, ProductName, TargetFolder, SetupFolder))
				SingleSetupHelper.Setup(ProductCodeGuid, MsiFilename , ResourceNameSpace, ProductName, TargetFolder, SetupFolder);
		}
	}
}
