/*
 * Covers two checks. A subclass exposes the rounding-method lookup's fill so its rows can be
 * compared with the localized method names. A shell move operation is run in a fresh temp folder:
 * a downloaded file is moved over an existing help file, then the move is repeated with the source
 * gone.
 */
using System;
using System.Data;
using System.IO;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Option;
using Xunit;

namespace Tests.Tools
{
	/// <summary>Options: the default rounding method and the help file download's move into place.</summary>
	public class OptionPageTests
	{
		/// <summary>
		/// The subclass exists so that the test can call FillDataTable and read the filled
		/// myDataTable.
		/// </summary>
		private class RoundingLookup : DefaultDocumentRoundingMethodLookupEditBuilder
		{
			public DataTable Fill()
			{
				FillDataTable(null);
				return myDataTable;
			}
		}

		[Fact]
		public void TheDefaultRoundingChoicesNameTheMethodsTheDocumentsApply()
		{
			DataTable table = new RoundingLookup().Fill();
			// Two choices are expected, value 0 for whole-document rounding and value 1 for
			// line-by-line rounding.
			Assert.Equal(2, table.Rows.Count);
			Assert.Equal(0, table.Rows[0]["Value"]);
			Assert.Equal(Localizer.GetString(DefaultDocumentRoundingMethod.LatestWholeDocument), table.Rows[0]["RoundingMethod"]);
			Assert.Equal(1, table.Rows[1]["Value"]);
			Assert.Equal(Localizer.GetString(DefaultDocumentRoundingMethod.LatestLineByLine), table.Rows[1]["RoundingMethod"]);
			// A new document takes line-by-line rounding (5) from 1 and whole-document (4) from 0.
			Assert.Equal(5, DocumentHelper.GetLatestRoundingMethod(1));
			Assert.Equal(4, DocumentHelper.GetLatestRoundingMethod(0));
		}

		[Fact]
		public void TheDownloadedHelpFileReplacesTheLocalOneAndAMissingDownloadMovesNothing()
		{
			string dir = Path.Combine(Path.GetTempPath(), "helpmove_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				string tmp = Path.Combine(dir, "download.chm");
				string help = Path.Combine(dir, "help", "Accounting.chm");
				File.WriteAllText(tmp, "new");
				Directory.CreateDirectory(Path.GetDirectoryName(help));
				File.WriteAllText(help, "old");

				CYDETOR.Win32.ShellFileOperation op = new CYDETOR.Win32.ShellFileOperation();
				op.wFunc = CYDETOR.Win32.ShellFileOperation.FO_Func.FO_MOVE;
				op.pFrom = tmp;
				op.pTo = help;
				// Execute returns true when the move succeeds; the target then holds the
				// downloaded text and the source no longer exists.
				Assert.True(op.Execute());
				Assert.Equal("new", File.ReadAllText(help));
				Assert.False(File.Exists(tmp));

				// A second move finds no source, returns false and leaves the help file as it was.
				Assert.False(op.Execute());
				Assert.Equal("new", File.ReadAllText(help));
			}
			finally
			{
				// The recursive delete in finally removes the temp folder whatever the outcome.
				Directory.Delete(dir, true);
			}
		}
	}
}
