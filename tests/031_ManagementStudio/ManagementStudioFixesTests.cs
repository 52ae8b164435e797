using System;
using System.Collections.Generic;
using System.Reflection;
using CYDETOR.Data;
using CYDETOR.TelroNex.Fixes;
using CYDETOR.TelroNex.Tools.FixInternalKey;
using CYDETOR.TelroNex.Tools.FixItemPrinting;
using Xunit;

namespace Tests.ManagementStudio
{
	/// <summary>
	/// Management Studio's fixes and tools as far as they run without a server: the SQL the
	/// internal-key fix builds, the item-printing fix's progress and failure, and the foreign
	/// currency revaluation fix's refusal of a missing account book.
	/// </summary>
	public class ManagementStudioFixesTests
	{
		private static DBSetting OfflineSql()
		{
			return new DBSetting(DBServerType.SQL, "Data Source=offline;Initial Catalog=r11studio;User ID=sa;Password=;Connect Timeout=1");
		}

		[Fact]
		public void InternalKeyFixTakesTheHighestKeyOverEveryTableWithUnionAll()
		{
			FixInternalKey fix = FixInternalKey.Create(OfflineSql());
			Assert.IsType<FixInternalKeySQL>(fix);
			MethodInfo build = typeof(FixInternalKeySQL).GetMethod("CreateInnerCommandString",
				BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string), typeof(string[]) }, null);
			// The last separator goes, the space before it stays.
			Assert.Equal("SELECT MAX(DocKey) AS ID FROM IV UNION ALL SELECT MAX(DocKey) AS ID FROM CS ",
				build.Invoke(fix, new object[] { "DocKey", new[] { "IV", "CS" } }));
			Assert.Equal("", build.Invoke(fix, new object[] { "DocKey", new string[0] }));
		}

		[Fact]
		public void ItemPrintingFixReportsItsStepAndNeverDoneWhenTheUpdateFails()
		{
			FixItemPrinting fix = FixItemPrinting.Create(OfflineSql());
			List<string> progress = new List<string>();
			fix.UpdateProgressEvent = (total, current) => progress.Add(total + "/" + current);
			Assert.ThrowsAny<Exception>(() => fix.Fix());
			Assert.Equal(new[] { "1/0" }, progress);

			Assert.Throws<ArgumentException>(() => FixItemPrinting.Create(new DBSetting(DBServerType.Firebird, "Data Source=offline")));
		}

		[Fact]
		public void RevaluationFixRefusesAMissingAccountBookAndCommitsNothingOffline()
		{
			Assert.Throws<ArgumentNullException>(() => new FixRevalue().FixData(null));
			// Querying the revaluations fails before any rollback or restore, so nothing commits.
			Assert.ThrowsAny<Exception>(() => new FixRevalue().FixData(OfflineSql()));
		}
	}
}
