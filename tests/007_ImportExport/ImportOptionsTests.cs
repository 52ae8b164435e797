using System.IO;
using CYDETOR.TelroNex.ImportExport.GLARAP;
using Xunit;

namespace Tests.ImportExport
{
	/// <summary>
	/// GL/AR/AP export and import options: the folder the options dialog saved is what the export
	/// and import read back.
	/// </summary>
	public class ImportOptionsTests
	{
		[Fact]
		public void TheSavedExportFolderIsReadBackAndCDriveStandsInWhenNoneWasSaved()
		{
			string file = Path.Combine(CYDETOR.TelroNex.Application.MyTelroNexFolder, "ACExportImportGRPSetting.xml");
			string kept = File.Exists(file) ? File.ReadAllText(file) : null;
			try
			{
				File.Delete(file);
				Assert.Equal("C:\\", XtraFormOptions.GetXmlFileDir());

				File.WriteAllText(file, "<ACExportImport><ExportedFile>/srv/old</ExportedFile><Other>x</Other><ExportedFile>/srv/exports</ExportedFile></ACExportImport>");
				Assert.Equal("/srv/exports", XtraFormOptions.GetXmlFileDir());
			}
			finally
			{
				if (kept != null)
					File.WriteAllText(file, kept);
				else
					File.Delete(file);
			}
		}
	}
}
