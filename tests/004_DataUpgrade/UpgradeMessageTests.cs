using System;
using CYDETOR.TelroNex.DataUpgrade;
using Xunit;

namespace Tests.DataUpgrade
{
	/// <summary>
	/// What the upgrade window tells the user when an upgrade of an older account book stops: the
	/// old database's kind (XP or Premier) it was looking for, the rich text field to repair with
	/// that product, or the original error.
	/// </summary>
	public class UpgradeMessageTests
	{
		[Fact]
		public void AStoppedUpgradeNamesTheOldProductOrGivesTheOriginalError()
		{
			Exception notOpened = new OpenTelroNexDatabaseException(new Exception("file in use"));
			Assert.Contains("TelroNex XP Database", FormUpgradeP35.MessageFor(notOpened, true));
			Assert.Contains("TelroNex Premier 3.5 Database", FormUpgradeP35.MessageFor(notOpened, false));
			Assert.Contains("use TelroNex Premier 3.5 and above", FormUpgradeP35.MessageFor(new InvalidRichTextFieldException(), false));
			Assert.StartsWith("Your windows security", FormUpgradeP35.MessageFor(new TelroNexDBAccessDeniedException(), true));

			string unknown = FormUpgradeP35.MessageFor(new InvalidOperationException("disk full"), false);
			Assert.Contains("The original error message is: disk full", unknown);
		}
	}
}
