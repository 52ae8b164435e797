/*
 * Compiles C# snippets through ScriptManager for an offline book and calls their methods by name
 * and parameter types. A method that is not there gives null. A snippet that fails to compile is
 * marked with AssemblyCompileError and has no instance to run.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using Xunit;

namespace Tests.Core
{
	public class ScriptTests
	{
		private static readonly DBSetting Book = new DBSetting(DBServerType.SQL, "offline", "sa", "", "Script");

		[Fact]
		public void AScriptIsCompiledAndItsMethodsRun()
		{
			ScriptObject script = ScriptManager.CreateObjectFromScript(Book, "Calc", ScriptLanguage.CS, "public decimal Twice(decimal v) { return v * 2; }");
			Assert.True(script.HasInstance);
			Assert.Equal(42m, script.RunMethod("Twice", new[] { typeof(decimal) }, new object[] { 21m }));
			Assert.Null(script.RunMethod("Missing", new System.Type[0], new object[0]));
		}

		[Fact]
		public void AScriptThatDoesNotCompileHasNoInstance()
		{
			ScriptObject script = ScriptManager.CreateObjectFromScript(Book, "Bad", ScriptLanguage.CS, "public decimal Twice(decimal v) { return v * ; }");
			Assert.True(script.AssemblyCompileError);
			Assert.False(script.HasInstance);
		}
	}
}
