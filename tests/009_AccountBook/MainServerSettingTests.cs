/*
 * Round-trips a server name and sa password through AccountBookUtil's save and load on a temp
 * file. It also checks that load returns false and leaves its ref arguments untouched when the
 * file holds plain text or another setting type.
 */
using System;
using System.IO;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ManageAccountBook;
using Xunit;

namespace Tests.AccountBook
{
	public class MainServerSettingTests
	{
		[Fact]
		public void SetMainServerSavesTheServerAndReadsItBack()
		{
			string file = Path.GetTempFileName();
			try
			{
				AccountBookUtil.SaveMainServerSetting(file, @"HQ\SQL2014", "s3cret");
				MainServerSetting stored = (MainServerSetting)PersistenceUtil.LoadSetting(file);
				Assert.Equal(@"HQ\SQL2014", stored.ServerName);
				// The stored password differs from the one given, yet load returns the original,
				// so load reverses what save applied.
				Assert.NotEqual("s3cret", stored.SAPassword);

				string server = "", password = "";
				Assert.True(AccountBookUtil.LoadMainServerSetting(file, ref server, ref password));
				Assert.Equal(@"HQ\SQL2014", server);
				Assert.Equal("s3cret", password);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void AFileThatIsNoMainServerSettingIsRefusedAndChangesNothing()
		{
			string file = Path.GetTempFileName();
			try
			{
				File.WriteAllText(file, "not a setting");
				string server = "old", password = "pw";
				Assert.False(AccountBookUtil.LoadMainServerSetting(file, ref server, ref password));
				Assert.Equal("old", server);
				Assert.Equal("pw", password);

				// A readable setting of another type is refused just like unreadable text.
				PersistenceUtil.SaveSetting(new ServerLocationSetting(), file);
				Assert.False(AccountBookUtil.LoadMainServerSetting(file, ref server, ref password));
				Assert.Equal("old", server);
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
