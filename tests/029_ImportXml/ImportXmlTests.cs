using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.ImportXml
{
	/// <summary>
	/// ImportXml as a caller starts it: its own process, with its own ImportXml.exe.config beside
	/// it (a copy of the built exe in a folder of the test's, the libraries found through MONO_PATH).
	/// </summary>
	public class ImportXmlTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "importxml-" + Guid.NewGuid().ToString("N"));

		private const string Syntax = "Syntax: ImportXml [-l LogFileFolder] [-e ErrorLogFilename] [-w WarningLogFilename] xmlFilename userID password";

		public ImportXmlTests()
		{
			Directory.CreateDirectory(folder);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ImportXml.exe"), Path.Combine(folder, "ImportXml.exe"));
			File.WriteAllText(Path.Combine(folder, "in.xml"), "<Root><Debtor AccNo=\"300-A001\" CompanyName=\"Ann Trading\" /></Root>");
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		/// <summary>Writes ImportXml.exe.config with these appSettings (none: no config file).</summary>
		private void Config(params string[] keysAndValues)
		{
			string settings = "";
			for (int i = 0; i < keysAndValues.Length; i += 2)
				settings += "<add key=\"" + keysAndValues[i] + "\" value=\"" + keysAndValues[i + 1] + "\" />";
			File.WriteAllText(Path.Combine(folder, "ImportXml.exe.config"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" + settings + "</appSettings></configuration>");
		}

		/// <summary>Runs the program with these arguments; gives its exit code (as the shell sees it) and its output lines.</summary>
		private int Run(out string[] output, params string[] args)
		{
			var start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "ImportXml.exe") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				WorkingDirectory = folder
			};
			start.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
			using (var process = Process.Start(start))
			{
				string text = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				output = text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
				return process.ExitCode;
			}
		}

		[Fact]
		public void MissingArgumentsPrintTheSyntaxAndReturnMinusOne()
		{
			Config("ServerName", "localhost", "DBUserName", "sa", "DatabaseName", "AED_IMPORT");
			string[] output;
			Assert.Equal(255, Run(out output));                               // -1: no arguments
			Assert.Contains(Syntax, output);
			Assert.Equal(255, Run(out output, "in.xml", "ADMIN"));            // no password
			Assert.Contains(Syntax, output);
			Assert.Equal(255, Run(out output, "in.xml", "ADMIN", "-e"));      // an option without its value is no password
			Assert.Contains(Syntax, output);
		}

		[Fact]
		public void AConfigWithoutDatabaseNameListsEveryMissingKey()
		{
			string[] output;
			Config("DBUserName", "importer");
			Assert.Equal(255, Run(out output, "in.xml", "ADMIN", "ADMIN"));
			Assert.Equal(new[] { "Either there is no config file provided or incomplete config file.", "The following are missing parts.",
				"Missing 'ServerName' in config file.", "Missing 'DBPassword' in config file.", "Missing 'DatabaseName' in config file." }, output.Skip(1));

			Config("ServerName", "localhost", "DBUserName", "sa", "DatabaseName", " ");  // "sa" may go without a password
			Assert.Equal(255, Run(out output, "in.xml", "ADMIN", "ADMIN"));
			Assert.Equal("Missing 'DatabaseName' in config file.", output.Last());
		}

		[Fact]
		public void WithNoServerAnsweringItPrintsTheErrorAndReturnsOne()
		{
			Config("ServerName", "localhost", "DBUserName", "sa", "DBPassword", "", "DatabaseName", "AED_IMPORT");
			string[] output;
			Assert.Equal(1, Run(out output, "-l", Path.Combine(folder, "logs"), "-e", "import-errors.log", Path.Combine(folder, "in.xml"), "ADMIN", "ADMIN"));
			Assert.DoesNotContain(output, l => l.StartsWith("Importing data") || l.StartsWith("End of the import") || l == "Login fails.");
			Assert.NotEmpty(output);                                          // the connection error
		}
	}
}
