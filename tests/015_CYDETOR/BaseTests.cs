/*
 * Tests shared helpers: DefaultString lookup, DBSetting's parameter binding and connection string,
 * UndoManager's undo steps over a DataTable, string, date, RTF and date edit helpers, AppConfig
 * loading and CacheForm. Inputs are built in memory, except AppConfig, which reads a temporary
 * file. The AppConfig and CacheForm tests run on a background thread and join with a 10 second
 * limit, so a hang fails the test instead of blocking the run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using Xunit;

namespace Tests.Base
{
	[LocalizableString]
	public enum SampleStringId
	{
		[DefaultString("Document {0} of {1}")]
		DocumentOf,
		/// <summary>
		/// With no DefaultString, GetString returns the member name itself, as the third assertion
		/// in the first test expects.
		/// </summary>
		NoDefault,
		[DefaultString("Second")]
		Second
	}

	public class LocalizerTests
	{
		[Fact]
		public void GetStringFormatsTheDefaultStringWithItsArguments()
		{
			// Arguments fill the placeholders in order: {0} takes IV-001 and {1} takes Ann.
			Assert.Equal("Document IV-001 of Ann", Localizer.GetString(SampleStringId.DocumentOf, "IV-001", "Ann"));
			// Without arguments the placeholders stay in the text as written.
			Assert.Equal("Document {0} of {1}", Localizer.GetString(SampleStringId.DocumentOf));
			Assert.Equal("NoDefault", Localizer.GetString(SampleStringId.NoDefault));
		}

		[Fact]
		public void EnumStringsFollowTheMembersAndLeaveOutTheExcluded()
		{
			// The list follows declaration order, and NoDefault contributes its name.
			Assert.Equal(new[] { "Document {0} of {1}", "NoDefault", "Second" }, Localizer.GetEnumStrings(typeof(SampleStringId)));
			// Excluding one member drops only its entry, leaving two of the three.
			Assert.Equal(new[] { "Document {0} of {1}", "Second" }, Localizer.GetEnumStringsWithExclude(typeof(SampleStringId), SampleStringId.NoDefault));
		}
	}

	public class DBSettingTests
	{
		[Fact]
		public void QuestionMarksBecomeParametersInOrder()
		{
			SqlCommand cmd = new SqlCommand();
			// Each ? outside a quoted literal becomes @P0, @P1 in order of appearance and takes
			// the value in the same position; the ? inside 'why?' is left alone.
			DBSetting.SetCommandText(cmd, "UPDATE MRU SET MRUItems=? WHERE MRUKey=? AND Note='why?'", "a,b", 7);
			Assert.Equal("UPDATE MRU SET MRUItems=@P0 WHERE MRUKey=@P1 AND Note='why?'", cmd.CommandText);
			Assert.Equal("a,b", cmd.Parameters["@P0"].Value);
			Assert.Equal(7, cmd.Parameters["@P1"].Value);
		}

		[Fact]
		public void NullBecomesDBNullAndSqlParametersPassAsTheyAre()
		{
			SqlCommand cmd = new SqlCommand();
			DBSetting.SetCommandText(cmd, "SELECT * FROM Item WHERE ItemGroup=?", null);
			Assert.Equal(DBNull.Value, cmd.Parameters["@P0"].Value);

			cmd = new SqlCommand();
			// A SqlParameter is added as given, and text with no ? is left unchanged.
			DBSetting.SetCommandText(cmd, "SELECT * FROM Item WHERE ItemCode=@ItemCode", new SqlParameter("@ItemCode", "A1"));
			Assert.Equal("SELECT * FROM Item WHERE ItemCode=@ItemCode", cmd.CommandText);
			Assert.Equal("A1", cmd.Parameters["@ItemCode"].Value);
		}

		[Fact]
		public void ConnectionStringCarriesServerDatabaseAndLogin()
		{
			DBSetting dbSetting = new DBSetting(DBServerType.MSSQL, @"(local)\A2006", "sa", "pw", "AED_ACC", false);
			Assert.Equal(@"(local)\A2006", dbSetting.ServerName);
			Assert.Equal("AED_ACC", dbSetting.DBName);
			SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(dbSetting.ConnectionString);
			Assert.Equal("sa", b.UserID);
			Assert.False(b.Pooling);
			// The three-argument constructor, with no login, gives integrated security.
			Assert.True(new SqlConnectionStringBuilder(new DBSetting(DBServerType.SQL, "srv", "db").ConnectionString).IntegratedSecurity);
			Assert.Equal(0, dbSetting.TransactionLevel);
		}
	}

	public class UndoManagerTests
	{
		private static DataTable MasterTable()
		{
			DataTable t = new DataTable("Master");
			t.Columns.Add("DocNo", typeof(string));
			t.Columns.Add("Note", typeof(string));
			t.Rows.Add("IV-1", "a");
			// Accepting the changes leaves the one row Unchanged before any undo manager watches
			// it.
			t.AcceptChanges();
			return t;
		}

		[Fact]
		public void UndoRestoresTheMasterRecord()
		{
			DataTable t = MasterTable();
			// In master mode (true) the table must hold exactly one row, as
			// MasterTableMustHoldOneRecord shows.
			using (UndoManager undo = new UndoManager(t, true))
			{
				Assert.False(undo.CanUndo);
				t.Rows[0]["DocNo"] = "IV-2";
				// A field change becomes an undo step without any SaveState call.
				Assert.True(undo.CanUndo);
				undo.Undo();
				Assert.Equal("IV-1", t.Rows[0]["DocNo"]);
				Assert.False(undo.CanUndo);
			}
		}

		[Fact]
		public void ExcludedFieldsPausedCaptureAndKeptChangesAreNotUndone()
		{
			DataTable t = MasterTable();
			using (UndoManager undo = new UndoManager(t, true))
			{
				undo.ExcludeFields.Add("Note");
				t.Rows[0]["Note"] = "b";
				Assert.False(undo.CanUndo);

				// Pauses nest: two pauses and one resume keep capture off, so the DocNo change
				// below is not recorded until the second resume.
				undo.PauseCapture();
				undo.PauseCapture();
				undo.ResumeCapture();
				t.Rows[0]["DocNo"] = "IV-3";
				Assert.False(undo.CanUndo);
				undo.ResumeCapture();

				// SaveState records the table as it now stands, including the DocNo change made
				// while paused; KeepCurrentChanges then drops every step.
				undo.SaveState();
				Assert.True(undo.CanUndo);
				undo.KeepCurrentChanges();
				Assert.False(undo.CanUndo);
			}
		}

		[Fact]
		public void ChangingBackToTheOriginalIsAnUndoStep()
		{
			DataTable t = MasterTable();
			using (UndoManager undo = new UndoManager(t, true))
			{
				t.Rows[0]["DocNo"] = "IV-2";
				undo.SaveState();
				t.Rows[0]["DocNo"] = "IV-1";
				undo.SaveState();
				// Trace: IV-1, saved IV-2, saved IV-1, then IV-3. Three undos give IV-1, IV-2,
				// IV-1, so a value equal to the original still counts as its own step.
				t.Rows[0]["DocNo"] = "IV-3";

				undo.Undo();
				Assert.Equal("IV-1", t.Rows[0]["DocNo"]);
				undo.Undo();
				Assert.Equal("IV-2", t.Rows[0]["DocNo"]);
				undo.Undo();
				Assert.Equal("IV-1", t.Rows[0]["DocNo"]);
				Assert.False(undo.CanUndo);
			}
		}

		[Fact]
		public void ParentKeyChangeKeepsOtherParentsAddedChildren()
		{
			DataSet ds = new DataSet();
			DataTable parent = ds.Tables.Add("Parent");
			parent.Columns.Add("Code", typeof(string));
			parent.PrimaryKey = new DataColumn[] { parent.Columns["Code"] };
			parent.Rows.Add("P1");
			parent.Rows.Add("P2");
			DataTable child = ds.Tables.Add("Child");
			child.Columns.Add("Id", typeof(int));
			child.Columns.Add("Code", typeof(string));
			child.PrimaryKey = new DataColumn[] { child.Columns["Id"] };
			// A relation added this way brings a foreign key constraint that cascades updates, so
			// renaming a parent key rewrites its children's Code.
			ds.Relations.Add(parent.Columns["Code"], child.Columns["Code"]);
			ds.AcceptChanges();
			// Child mode (false) allows any number of rows.
			using (UndoManager undo = new UndoManager(child, false))
			{
				child.Rows.Add(2, "P2");
				undo.SaveState();
				child.Rows.Add(1, "P1");
				undo.SaveState();
				// The cascade changes child 1's Code to P9 while the undo manager watches the
				// child table.
				parent.Rows.Find("P1")["Code"] = "P9";

				undo.Undo();

				// Undo removes child 1, added in the last step, whatever its parent became, and
				// leaves child 2 under P2.
				Assert.Equal(1, child.Rows.Count);
				Assert.Equal("P2", child.Rows.Find(2)["Code"]);
			}
		}

		[Fact]
		public void MasterTableMustHoldOneRecord()
		{
			DataTable t = MasterTable();
			t.Rows.Add("IV-2", "x");
			// Assert.Throws needs the exact type, so a plain Exception is required here.
			Assert.Throws<Exception>(() => new UndoManager(t, true));
		}
	}

	public class HelperTests
	{
		[Fact]
		public void CsvAndQuotedStrings()
		{
			Assert.Equal("plain", StringHelper.ToCSVString("plain"));
			Assert.Equal("\"a,b\"", StringHelper.ToCSVString("a,b"));
			// Embedded quotes are doubled and the whole value is quoted.
			Assert.Equal("\"say \"\"hi\"\"\"", StringHelper.ToCSVString("say \"hi\""));
			Assert.Equal("O''Brien", StringHelper.ToSingleQuoteString("O'Brien"));
			// Items are joined with \n\r, in that order.
			Assert.Equal("A\n\rB", StringHelper.ToList2String(new[] { "A", "B" }));
			Assert.Throws<ArgumentNullException>(() => StringHelper.ToCSVString(null));
		}

		[Fact]
		public void VersionStringsCompareByNumberNotText()
		{
			// Parts are compared as numbers, so 10 beats 9, and 1.2 is less than 1.2.5.
			Assert.True(StringHelper.CompareVersionString("1.10.0", "1.9.9") > 0);
			Assert.True(StringHelper.CompareVersionString("1.2", "1.2.5") < 0);
			Assert.Equal(0, StringHelper.CompareVersionString("2.0.1", "2.0.1"));
		}

		[Fact]
		public void TabDelimitedTextBecomesRowsAndColumns()
		{
			// The quoted field keeps its tab, and \r\n ends a row, so the result has 2 rows of 2
			// columns.
			DataTable t = StringHelper.TabDelimittedTextToDataTable("A\t\"x\ty\"\r\nB\t2");
			Assert.Equal(2, t.Rows.Count);
			Assert.Equal(2, t.Columns.Count);
			Assert.Equal("x\ty", t.Rows[0][1]);
			Assert.Equal("B", t.Rows[1][0]);
		}

		[Fact]
		public void DatesParseInTheGivenOrder()
		{
			Assert.Equal(new DateTime(2024, 3, 5), DateTimeUtils.ParseDate("05/03/2024", DateTimeUtils.DateFormat.DDMMYY));
			// Without separators, 03052024 reads as month 03, day 05, year 2024; the YYMMDD case
			// below reads 24 as 2024.
			Assert.Equal(new DateTime(2024, 3, 5), DateTimeUtils.ParseDate("03052024", DateTimeUtils.DateFormat.MMDDYY));
			Assert.Equal(new DateTime(2024, 3, 5), DateTimeUtils.ParseDate("240305", DateTimeUtils.DateFormat.YYMMDD));
		}

		[Fact]
		public void BracesInPlainTextSurviveTheRichText()
		{
			// The braces and backslash survive the round trip; TrimEnd drops the newline the plain
			// text ends with.
			Assert.Equal("Size {A4} \\ 2", Rtf.RichTextToPlainText(Rtf.ToArialRichText("Size {A4} \\ 2")).TrimEnd('\n'));
		}

		[Fact]
		public void AnEmptyDateEditWithTheSqlServerRangeIsValid()
		{
			using (DevExpress.XtraEditors.DateEdit edit = new DevExpress.XtraEditors.DateEdit())
			{
				CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(edit);
				Assert.True(edit.DoValidate());
				// An empty editor passes validation, and its value stays null.
				Assert.Null(edit.EditValue);
			}
		}
	}

	public class AppConfigTests
	{
		[Fact]
		public void AnEntrySkipsAnElementOtherThanTypeAndPath()
		{
			string file = System.IO.Path.GetTempFileName();
			try
			{
				// The Note element between Type and Path is skipped, and Path is still read.
				System.IO.File.WriteAllText(file, "<?xml version=\"1.0\"?><TelroNexConfig><Application>TelroNex</Application><Version>1.0</Version>"
					+ "<ConfigInfo><Type>File</Type><Note>main</Note><Path>C:\\Data\\a.xml</Path></ConfigInfo></TelroNexConfig>");
				CYDETOR.Configuration.AppConfig config = new CYDETOR.Configuration.AppConfig("TelroNex", "1.0");
				System.Threading.Thread loader = new System.Threading.Thread(delegate() { config.Load(file); });
				// A background thread cannot keep the test process alive if Load never returns.
				loader.IsBackground = true;
				loader.Start();

				Assert.True(loader.Join(10000), "Load did not finish");
				Assert.Equal(1, config.Count);
				Assert.Equal("C:\\Data\\a.xml", config.GetConfigInfo(0).Path);
			}
			finally
			{
				System.IO.File.Delete(file);
			}
		}
	}

	public class CacheFormTests
	{
		[Fact]
		public void ShowingAFormWithOnlyALabelEnds()
		{
			// The form is created, shown and hidden on the same thread, and the join below fails
			// the test if Show never returns.
			System.Threading.Thread shower = new System.Threading.Thread(delegate()
			{
				using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
				{
					form.Controls.Add(new System.Windows.Forms.Label());
					new CacheForm(form);
					form.Show();
					form.Hide();
				}
			});
			shower.IsBackground = true;
			shower.Start();

			Assert.True(shower.Join(10000), "Show did not finish");
		}
	}
}
