/*
 * Builds a small cash-flow template in code and checks it round-trips through SaveStream and
 * LoadStream, including the link from a row to its text style. Later tests cover collection rules:
 * removing a style clears it from the rows that use it, and row names are unique without regard to
 * case. They also check column format validation and how a Description column drops format and
 * rounding. The last test exports a report model in a comma-decimal culture and checks the output
 * keeps decimal points.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using CYDETOR.TelroNex.GL.FinancialReport;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using Xunit;

namespace Tests.FinancialReport
{
	/// <summary>
	/// The financial statement template (ReportSetting with the report model 005 and 016 share):
	/// what a saved criteria file holds, and the naming and format rules its rows and columns keep.
	/// </summary>
	public class ReportSettingTests
	{
		/// <summary>
		/// One heading style, one YTD column, an account row OA that uses the style, and a formula
		/// row TOT1 that refers to OA, so the formula reference and the style link both have to
		/// survive a save.
		/// </summary>
		private static ReportSetting CashFlowTemplate()
		{
			ReportSetting rs = new ReportSetting();
			TextStyle heading = new TextStyle("Heading1", new Font("Arial", 10f, FontStyle.Bold), Color.Black, Color.Transparent);
			rs.TextStyles.Add(heading);

			ReportColumn column = new ReportColumn();
			column.Name = "YTD";
			column.Type = ColumnType.PeriodRange;
			column.Format = "#,##0.00";
			column.Rounding = RoundingType.Thousand;
			rs.Columns.Add(column);

			ReportRow accounts = new ReportRow();
			accounts.Name = "OA";
			accounts.Type = RowType.Account;
			accounts.Amount = AmountType.NetCash;
			accounts.CashFlowCategory = CashFlowCategory.Operating;
			accounts.TextStyle = heading;
			rs.Rows.Add(accounts);

			ReportRow total = new ReportRow();
			total.Name = "TOT1";
			total.Type = RowType.Formula;
			total.Formula = "OA";
			rs.Rows.Add(total);
			return rs;
		}

		[Fact]
		public void SavedTemplate_LoadsWithItsColumnsRowsAndStyleLinks()
		{
			MemoryStream stream = new MemoryStream();
			CashFlowTemplate().SaveStream(stream);
			// The stream is rewound after writing; otherwise loading would start at its end and
			// read nothing.
			stream.Position = 0;

			ReportSetting loaded = ReportSetting.LoadStream(stream);

			// The column was saved as "YTD" and is looked up here as "ytd", so column lookup by
			// name ignores case.
			ReportColumn column = (ReportColumn)loaded.Columns["ytd"];
			Assert.Equal("#,##0.00", column.Format);
			Assert.Equal(RoundingType.Thousand, column.Rounding);
			ReportRow accounts = (ReportRow)loaded.Rows["OA"];
			Assert.Equal(AmountType.NetCash, accounts.Amount);
			Assert.Equal(CashFlowCategory.Operating, accounts.CashFlowCategory);
			// Assert.Same requires the loaded row to point at the very style object in the loaded
			// TextStyles, not at a separate copy with the same values.
			Assert.Same(loaded.TextStyles["Heading1"], accounts.TextStyle);
			Assert.Equal("OA", ((ReportRow)loaded.Rows["TOT1"]).Formula);
		}

		[Fact]
		public void RemovedStyle_IsDroppedFromTheRowsUsingIt()
		{
			ReportSetting rs = CashFlowTemplate();

			rs.TextStyles.Remove(rs.TextStyles["Heading1"]);

			Assert.Null(((ReportRow)rs.Rows["OA"]).TextStyle);
		}

		[Fact]
		public void RowNames_AreUniqueWithoutRegardToCase()
		{
			ReportSetting rs = CashFlowTemplate();
			ReportRow row = new ReportRow();
			row.Name = "oa";

			Assert.Throws<InvalidOperationException>(() => rs.Rows.Add(row));
			// Renaming an existing row onto a taken name is refused just as adding one is, again
			// without regard to case.
			Assert.Throws<InvalidOperationException>(() => ((ReportRow)rs.Rows["TOT1"]).Name = "OA");
		}

		[Fact]
		public void ColumnFormat_RejectsABadPatternAndDescriptionColumnsCarryNone()
		{
			ReportColumn column = new ReportColumn();
			Assert.Throws<ArgumentException>(() => column.Format = "X4");

			column.Format = "#,##0";
			column.Rounding = RoundingType.Hundred;
			// Switching the type to Description clears the format and rounding set just before.
			column.Type = ColumnType.Description;
			Assert.Equal("", column.Format);
			Assert.Equal(RoundingType.None, column.Rounding);
		}

		[Fact]
		public void ExcelExport_WritesSizesAndAmountsWithADecimalPointWhateverTheCulture()
		{
			ReportModel report = new ReportModel();
			report.Table.Columns.Add(new ColumnInfo("C1", "Amount", 0, 100));
			ValueRow row = new ValueRow(0, 50, false);
			ValueCell cell = new ValueCell("1,234.50", 1, null, UnderlineStyle.None);
			cell.HasAmount = true;
			cell.Amount = 1234.5m;
			row.Items.Add(cell);
			report.Table.ValueRows.Add(row);
			MemoryStream stream = new MemoryStream();
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// de-DE writes decimals with a comma, so this culture shows whether the export formats
			// sizes and amounts culture-independently.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				ExcelExportUtil.WriteExcelFile(stream, new[] { report }, null);
			}
			finally
			{
				// The caller's culture is restored in finally, so a failing export does not leave
				// the thread in de-DE for later tests.
				Thread.CurrentThread.CurrentCulture = culture;
			}

			string xml = Encoding.UTF8.GetString(stream.ToArray());
			Assert.Contains("ss:Width=\"24.39\"", xml);
			// The amount is written as 1234.5 with a point, not as the displayed text "1,234.50".
			Assert.Contains(">1234.5<", xml);
		}
	}
}
