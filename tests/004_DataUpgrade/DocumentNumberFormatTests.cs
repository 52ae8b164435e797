using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using CYDETOR.TelroNex.DataUpgrade;
using Xunit;

namespace Tests.DataUpgrade
{
	/// <summary>
	/// How the upgrade of document numbers rewrites an old number format ("IV%.5d") as the new one
	/// ("IV&lt;00000&gt;").
	/// </summary>
	public class DocumentNumberFormatTests
	{
		[Fact]
		public void AFormatEndingInAPercentSignKeepsItAndTheUpgradeGoesOn()
		{
			UpgraderSQL upgrader = (UpgraderSQL)FormatterServices.GetUninitializedObject(typeof(UpgraderSQL));
			MethodInfo convert = typeof(UpgraderSQL).GetMethod("OldFormatToNewFormat", BindingFlags.NonPublic | BindingFlags.Instance);
			Task<object> run = Task.Run(() => convert.Invoke(upgrader, new object[] { "IV%.5d%" }));
			Assert.True(run.Wait(TimeSpan.FromSeconds(5)), "The format conversion did not end.");
			Assert.Equal("IV<00000>%", run.Result);
		}
	}
}
