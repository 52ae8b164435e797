using System;
using CYDETOR.Data;
using Xunit;

namespace Tests.ManagementStudio
{
	/// <summary>
	/// FormStudio opens its UDF, scripting and stock balance windows through LaunchAppForm: by
	/// assembly-qualified name, through ThreadForm's reflection, with one DBSetting.
	/// </summary>
	public class StudioUDFAndScriptWindowTests
	{
		[Theory]
		[InlineData(typeof(CYDETOR.TelroNex.UDF.UI.FormUDFCmd))]
		[InlineData(typeof(CYDETOR.TelroNex.UDF.UI.FormImportUDFCmd))]
		[InlineData(typeof(CYDETOR.TelroNex.UDF.UI.FormExportUDFCmd))]
		[InlineData(typeof(CYDETOR.TelroNex.Scripting.UI.FormScriptCmd))]
		[InlineData(typeof(CYDETOR.TelroNex.Tools.ResetStockBalanceQty.FormResetStockBalanceQty))]
		public void StudioReachesTheWindowByNameWithADBSetting(Type window)
		{
			Type found = Type.GetType(window.AssemblyQualifiedName);
			Assert.True(typeof(System.Windows.Forms.Form).IsAssignableFrom(found));
			Assert.NotNull(found.GetConstructor(new[] { typeof(DBSetting) }));
		}
	}
}
