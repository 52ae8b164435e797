/*
 * Saves a security policy with a seven-minute login expiry and reads it back. It then damages the
 * file and expects the loader to fall back to three minutes. The user's existing settings file is
 * kept in memory and written back, or deleted if there was none, so the test leaves the setting as
 * it found it.
 */
using System.IO;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Option;
using Xunit;

namespace Tests.Tools
{
	public class OptionTests
	{
		[Fact]
		public void SecurityPolicySavedIsTheOneLoadedAndABadFileFallsBackToThreeMinutes()
		{
			string file = Path.Combine(PersistenceUtil.UserSettingDataPath, "UserSecurityPolicy.setting");
			byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
			try
			{
				UserSecurityPolicy policy = new UserSecurityPolicy();
				policy.LoginExpiredMinute = 7;
				policy.Save();
				Assert.Equal(7, UserSecurityPolicy.LoadUserSecurityPolicy().LoginExpiredMinute);

				File.WriteAllText(file, "damaged");
				Assert.Equal(3, UserSecurityPolicy.LoadUserSecurityPolicy().LoginExpiredMinute);
			}
			finally
			{
				if (before == null)
					File.Delete(file);
				else
					File.WriteAllBytes(file, before);
			}
		}
	}
}
