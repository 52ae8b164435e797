using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using CYDETOR.Application;
using CYDETOR.Configuration;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.Tools.BackupRestore;
using Xunit;

namespace Tests.Tools
{
	/// <summary>Backup and restore: the manifest a backup writes beside the database is what the restore reads back.</summary>
	public class BackupRestoreTests
	{
		[Fact]
		public void TheBackupManifestIsReadBackByTheRestore()
		{
			// The temp path is the backup's FileName. Save writes the manifest there and Load
			// reads the same path.
			string file = Path.GetTempFileName();
			try
			{
				DatabaseBackupInfo saved = new DatabaseBackupInfo();
				saved.FileName = file;
				saved.ProductName = "TelroNex";
				saved.ServerName = @"HQ\SQL2014";
				saved.DatabaseName = "AED_ACME";
				saved.DatabaseVersion = "1.8.30";
				saved.CompanyName = "ACME";
				saved.FullCompanyName = "ACME SDN BHD";
				saved.Remark = "Year 2025";
				saved.RemarkColor = "-65536";
				saved.ServerBackupFolder = @"D:\Backup";
				saved.ClientBackupFolder = @"\\HQ\Backup";
				saved.IsRegistered = false;
				saved.CompressionMethod = CompressionMethod.Rar;
				BackupRestoreConfig.Save(saved);

				DatabaseBackupInfo loaded = new DatabaseBackupInfo();
				// Set true first, so reading false shows the value came from the file.
				loaded.IsRegistered = true;
				BackupRestoreConfig.Load(file, loaded);
				Assert.Equal("AED_ACME", loaded.DatabaseName);
				Assert.Equal("ACME SDN BHD", loaded.FullCompanyName);
				Assert.Equal(@"\\HQ\Backup", loaded.ClientBackupFolder);
				Assert.Equal("-65536", loaded.RemarkColor);
				Assert.False(loaded.IsRegistered);
				Assert.Equal(CompressionMethod.Rar, loaded.CompressionMethod);
				// BackupTime is never set here. It comes back in yyyy-MM-dd HH:mm:ss form.
				Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$", loaded.BackupTime);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void AFileThatIsNoBackupManifestIsRefused()
		{
			string file = Path.GetTempFileName();
			try
			{
				// The refusal names the product, as the program's start sets it.
				OEM.SetCurrentOEM(new OEM("CYDETOR", "TelroNex Accounting", "TelroNex"));
				// Well-formed XML with the wrong root, so it is refused rather than read.
				File.WriteAllText(file, "<?xml version=\"1.0\"?><Other><Application>X</Application></Other>");
				InvalidDatabaseManagementFileException e = Assert.Throws<InvalidDatabaseManagementFileException>(() => BackupRestoreConfig.Load(file, new DatabaseBackupInfo()));
				Assert.Contains("TelroNex Accounting", e.Message);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void AManifestWithAnElementOfALaterVersionStillLoads()
		{
			string file = Path.GetTempFileName();
			try
			{
				// Note is unknown to this reader. The load must skip it and still read the
				// elements on both sides.
				File.WriteAllText(file, "<?xml version=\"1.0\"?><TelroNexDatabase><Application>TelroNex</Application><BackupDatabaseInfo>"
					+ "<ServerName>HQ</ServerName><Note>later version</Note><DatabaseName>AED_ACME</DatabaseName></BackupDatabaseInfo></TelroNexDatabase>");
				DatabaseBackupInfo loaded = new DatabaseBackupInfo();
				// Runs on a task with a ten-second wait, so a load stuck on the unknown element
				// fails the test instead of hanging it.
				Task load = Task.Run(() => BackupRestoreConfig.Load(file, loaded));
				Assert.True(load.Wait(10000), "the load did not finish");
				Assert.Equal("HQ", loaded.ServerName);
				Assert.Equal("AED_ACME", loaded.DatabaseName);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void TheActionChosenAfterARestoreIsTheOneReturned()
		{
			using (FormAfterRestoreAction form = new FormAfterRestoreAction())
			{
				// The radio group is private and is reached through reflection.
				DevExpress.XtraEditors.RadioGroup choices = (DevExpress.XtraEditors.RadioGroup)typeof(FormAfterRestoreAction)
					.GetField("radiogrpAction", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				// ExitAndLogin is the default before any choice is made.
				Assert.Equal(RestoreAction.ExitAndLogin, form.RestoreAction);
				// Index 2 of the group maps to Close.
				choices.SelectedIndex = 2;
				Assert.Equal(RestoreAction.Close, form.RestoreAction);
			}
		}
	}
}
