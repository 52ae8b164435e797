/*
 * Turns a ReportModel into a DevExpress XtraReport laid out in tenths of a millimetre; every
 * control uses 254 DPI to match that unit. BuildReport creates a page header band with page-info
 * text, title lines and column headers, then a detail band with one line of labels per value row,
 * then optional page and report footer bands. Private helpers add the labels, lines, rich text and
 * page breaks, and grow each band to fit its contents. BuildReport stores its database setting in
 * a static field that the #Date expansion reads, so it must run before any page info is built.
 * Labels for drillable amounts open an account drill-down when clicked in preview.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

using CYDETOR.Data;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
	/// <summary>
	/// Summary description for XtraReportUtil.
	/// </summary>
	public sealed class XtraReportUtil
	{
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// This field is shared by all instances. BuildReport sets it, and ReplaceVariables reads
		/// it; as a MatchEvaluator callback, ReplaceVariables has no other way to reach the
		/// setting.
		/// </summary>
		private static CYDETOR.Data.DBSetting myStaticDBSetting;

		public XtraReportUtil(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Each line is stacked below the previous one, starting at top, and spans the printable
		/// width: page width minus both margins, less 10. A line's style is registered before its
		/// label so the label can refer to it by name.
		/// </summary>
		private static void AddTextLines(XtraReport report, Band band, int top, System.Collections.ArrayList textLines)
		{
			if (textLines.Count == 0)
				return;

			int textWidth = report.PageWidth - report.Margins.Left - report.Margins.Right - 10;
			foreach (TextLine textLine in textLines)
			{
				if (textLine.TextStyle != null)
					AddTextStyle(report, textLine.TextStyle);
				if (textLine.RichText)
					AddRichText(textLine.Text, band, 0, top, textWidth, textLine.Height);
				else
					AddText(textLine.Text, band, 0, top, textWidth, textLine.Height, textLine.Alignment, textLine.TextStyle == null ? "" : textLine.TextStyle.Name);
				top += textLine.Height;
			}

			// The band only grows. When the content reaches or passes its current height, the
			// height becomes the bottom edge plus 10; otherwise the band keeps its height.
			if (top >= band.Height)
				band.Height = top + 10;
		}

		/// <summary>
		/// Each non-empty segment becomes its own page-info control, aligned left (-1), centre (0)
		/// or right (1). The tallest of these decides whether the band must grow.
		/// </summary>
		private static void AddPageInfo(XtraReport report, Band band, Model.PageInfo pageInfo)
		{
			int bandWidth = report.PageWidth - report.Margins.Left - report.Margins.Right - 10;
			int maxBandHeight = 0;

			if (pageInfo.Left.Length > 0)
			{
				int bandHeight = AddPageInfo(pageInfo.Left, band, -1, bandWidth);
				if (bandHeight > maxBandHeight)
					maxBandHeight = bandHeight;
			}

			if (pageInfo.Center.Length > 0)
			{
				int bandHeight = AddPageInfo(pageInfo.Center, band, 0, bandWidth);
				if (bandHeight > maxBandHeight)
					maxBandHeight = bandHeight;
			}

			if (pageInfo.Right.Length > 0)
			{
				int bandHeight = AddPageInfo(pageInfo.Right, band, 1, bandWidth);
				if (bandHeight > maxBandHeight)
					maxBandHeight = bandHeight;
			}

			if (maxBandHeight >= band.Height)
				band.Height = maxBandHeight + 10;
		}

		// -1 : left, 0 : center, 1 : right
		private static int AddPageInfo(string format, Band band, int alignment, int pageWidth)
		{
			// Get the maximum length of the line in the format
			string[] lines = format.Split('\n');
			// Macros are swapped for sample text of their widest likely output so that the line
			// length approximates the printed width. The lowercased copy is used only for
			// measuring, never as the format.
			int maxCount = 0;
			bool hasDateTime = false;
			for (int i = 0; i < lines.Length; i++)
			{
				lines[i] = lines[i].ToLower(CultureInfo.InvariantCulture);
				if (lines[i].IndexOf("#date") != -1 ||
					lines[i].IndexOf("#time") != -1)
					hasDateTime = true;
				lines[i] = lines[i].Replace("#page", "9999");
				lines[i] = lines[i].Replace("#pages", "9999");
				lines[i] = lines[i].Replace("#date", "99/99/9999");
				lines[i] = lines[i].Replace("#time", "99:99:99 PM");

				if (lines[i].Length > maxCount)
					maxCount = lines[i].Length;
			}

			// Calculate the length and height of bounding rectangle
			int width = maxCount * 26;
			// The size is estimated at 26 units per character and 63 per line. 'page #page'
			// measures 9 characters, giving 234 by 63; centred on an 1800-wide band, it starts at
			// (1800 - 234) / 2 = 783.
			int height = lines.Length * 63;

			int left = 0;
			if (alignment == 0)
				left = (pageWidth - width) / 2;
			else if (alignment == 1)
				left = pageWidth - width;

			XRPageInfo xrPageInfo = new XRPageInfo();
			xrPageInfo.Dpi = 254F;
			xrPageInfo.Location = new System.Drawing.Point(left, 0);
			xrPageInfo.Size = new System.Drawing.Size(width, height);

			// A segment with #Date or #Time is rendered as a single DateTime format string, so any
			// #Page or #Pages in that same segment is left as plain text. Other segments turn page
			// macros into numbered placeholders.
			if (hasDateTime)
			{
				// has #Date or #Time 
				xrPageInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
				// Backslashes and single quotes are escaped because the whole text is wrapped in a
				// quoted literal, and each macro then closes and reopens the quote around its
				// pattern. For 'Printed #Date' with the short date format dd/MM/yyyy, the result
				// is {0:'Printed 'dd/MM/yyyy''}.
				string originalFormat = format.Replace("\\", "\\\\");
				originalFormat = originalFormat.Replace("'", @"\'");

				originalFormat = System.Text.RegularExpressions.Regex.Replace(originalFormat, @"\#Date|\#Time", new System.Text.RegularExpressions.MatchEvaluator(ReplaceVariables), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
				originalFormat = "{0:'" + originalFormat + "'}";

				xrPageInfo.Format = originalFormat;
				xrPageInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
			}
			else
			{
				// Page macros map to {0} and {1} for NumberOfTotal, so 'Page #Page of #Pages'
				// becomes 'Page {0} of {1}'. Pages comes first in the pattern so that it is not
				// matched as Page followed by a leftover s.
				string newFormat = System.Text.RegularExpressions.Regex.Replace(format, @"\#Pages|\#Page", new System.Text.RegularExpressions.MatchEvaluator(ReplaceVariables), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
				xrPageInfo.Format = newFormat;
				xrPageInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.NumberOfTotal;
			}

			TextAlignment textAlignment = TextAlignment.TopLeft;
			if (alignment == 0)
				textAlignment = TextAlignment.TopCenter;
			else if (alignment == 1)
				textAlignment = TextAlignment.TopRight;
			xrPageInfo.TextAlignment = textAlignment;
			band.Controls.Add(xrPageInfo);
			return height;
		}

		/// <summary>
		/// Maps each macro, matched without regard to case, to format text. #Date reads the short
		/// date format from the general settings through the static setting, so BuildReport must
		/// have set that setting first.
		/// </summary>
		private static string ReplaceVariables(System.Text.RegularExpressions.Match m)
		{
			if (StrEq(m.Value, "#Page"))
				return "{0}";
			else if (StrEq(m.Value, "#Pages"))
				return "{1}";
			else if (StrEq(m.Value, "#Date"))
			{
				GeneralSetting setting = GeneralSetting.GetOrCreate(myStaticDBSetting);
				return String.Concat("'", setting.ShortDateFormat, "'");
			}
			else if (StrEq(m.Value, "#Time"))
				return @"'hh:mm:ss tt'";

			return m.Value;
		}

		private static bool StrEq(string str1, string str2)
		{
			return String.Compare(str1, str2, true, System.Globalization.CultureInfo.InvariantCulture) == 0;
		}

		/// <summary>
		/// Each header row is laid out across the columns. A cell is placed at the running left
		/// edge plus its column's LeftOffset. Header labels may grow with their text and sit 5
		/// below the row top, and each row moves down by its height plus 10.
		/// </summary>
		private static void AddColumnHeader(XtraReport report, Band band, int top, ReportTable table)
		{
			if (table.ColumnHeaderRows.Count == 0)
				return;

			int columnCount = table.Columns.Count;
			foreach (ColumnHeaderRow row in table.ColumnHeaderRows)
			{
				int left = 0;

				for (int iCol = 0; iCol < columnCount; iCol++)
				{
					// A null cell leaves its column empty, but the column's width is still added
					// to the running left edge.
					ColumnHeaderCell cell = row[iCol];
					ColumnInfo columnInfo = (ColumnInfo)table.Columns[iCol];
					if (cell != null)
					{
						if (cell.TextStyle != null)
							AddTextStyle(report, cell.TextStyle);
						AddText(cell.Text, band, left + columnInfo.LeftOffset, top + 5, cell.Width, row.Height, cell.Alignment, cell.TextStyle == null ? "" : cell.TextStyle.Name, true);
						if (cell.TopBorder)
							AddLine(band, left + columnInfo.LeftOffset, top, cell.Width, false);
						// The bottom border is drawn at top + height + 5, matching the label that
						// was shifted down by 5.
						if (cell.BottomBorder)
							AddLine(band, left + columnInfo.LeftOffset, top + row.Height + 5, cell.Width, false);
					}
					// NOTE: columnInfo.Width is the total width of the column, leftOffset + width is the cell width
					left += columnInfo.LeftOffset + columnInfo.Width;
				}
				top += row.Height + 10;
			}

			if (top >= band.Height)
				band.Height = top + 10;
		}

		/// <summary>
		/// Unlike the header helpers, this starts at the top of the band and always sets the band
		/// height to the total of all rows plus 10.
		/// </summary>
		private void AddDetailTable(XtraReport report, Band band, ReportTable table)
		{
			if (table.ValueRows.Count == 0)
				return;

			int top = 0;
			int columnCount = table.Columns.Count;
			foreach (ValueRow row in table.ValueRows)
			{
				int left = 0;

				// The page break is placed one unit below the current top, and top keeps that
				// extra unit for the row.
				if (row.PageBreak)
					AddPageBreak(band, ++top);

				for (int iCol = 0; iCol < columnCount; iCol++)
				{
					ValueCell cell = row[iCol];
					ColumnInfo columnInfo = (ColumnInfo)table.Columns[iCol];
					if (cell != null)
					{
						if (cell.TextStyle != null)
							AddTextStyle(report, cell.TextStyle);
						// A NUL character splits the cell into an indented label and the text that
						// follows it. The left part gets 15 units per leading whitespace character
						// plus 250, so '   Cash' with three leading spaces gets 295. The right
						// part fills the rest of the column.
						int pos = cell.Text.IndexOf('\0');
						if (pos != -1)
						{
							string leftText = cell.Text.Substring(0, pos);
							string rightText = cell.Text.Substring(pos + 1);
							int indentWidth = (leftText.Length - leftText.TrimStart(new char[] { }).Length) * 15 + 250;
							AddText(leftText, band, left + columnInfo.LeftOffset, top + row.TopOffset, indentWidth, row.Height, cell.Alignment, cell.TextStyle == null ? "" : cell.TextStyle.Name);
							// If the column is narrower than indentWidth, this width is negative.
							AddText(rightText, band, left + columnInfo.LeftOffset + indentWidth, top + row.TopOffset, columnInfo.Width - indentWidth, row.Height, cell.Alignment, cell.TextStyle == null ? "" : cell.TextStyle.Name);
						}
						else
						{
							XRLabel label = AddText(cell.Text, band, left + columnInfo.LeftOffset, top + row.TopOffset, columnInfo.Width, row.Height, cell.Alignment, cell.TextStyle == null ? "" : cell.TextStyle.Name);
							// Only a cell whose AccountDetail is neither a budget nor a
							// cash-transaction detail gets drill-down, and the detail rides on the
							// label's Tag.
							if (cell.Detail != null && !cell.Detail.Budget && !cell.Detail.CashTransaction)
							{
								label.Tag = cell.Detail;
								label.PreviewMouseMove += new DevExpress.XtraReports.UI.PreviewMouseEventHandler(label_PreviewMouseMove);
								label.PreviewClick += new DevExpress.XtraReports.UI.PreviewMouseEventHandler(label_PreviewClick);
							}
						}
						if (cell.Underline != UnderlineStyle.None)
						{
							if (cell.Underline == UnderlineStyle.Full)
								AddLine(band, left + columnInfo.LeftOffset, top + row.TopOffset + row.Height, columnInfo.Width, false);
							else
								AddLine(band, left + columnInfo.LeftOffset + (columnInfo.Width >= 10 ? 10 : 0), top + row.TopOffset + row.Height, columnInfo.Width - (columnInfo.Width >= 10 ? 10 : 0), cell.Underline == UnderlineStyle.Double);
						}
					}
					// NOTE: columnInfo.Width is the total width of the column, leftOffset + width is the cell width
					left += columnInfo.LeftOffset + columnInfo.Width;
				}
				// Each row takes its height plus its TopOffset plus a gap of 10.
				top += row.Height + row.TopOffset + 10;
			}

			band.Height = top + 10;
		}

		/// <summary>
		/// Styles are shared by name: the first style registered under a name stays, and later
		/// styles with the same name are ignored.
		/// </summary>
		private static void AddTextStyle(XtraReport report, TextStyle style)
		{
			if (report.StyleSheet[style.Name] == null)
			{
				XRControlStyle xreStyle = new XRControlStyle();
				xreStyle.BackColor = style.BackColor;
				xreStyle.ForeColor = style.ForeColor;
				xreStyle.Font = style.Font;
				xreStyle.Name = style.Name;
				report.StyleSheet.Add(xreStyle);
			}
		}

		private static XRLabel AddText(string text, Band band, int left, int top, int width, int height, int alignment, string style)
		{
			return AddText(text, band, left, top, width, height, alignment, style, false);
		}

		/// <summary>
		/// An alignment of -1, or any value other than 0 or 1, gives middle-left. An empty style
		/// name leaves the label with its default style.
		/// </summary>
		private static XRLabel AddText(string text, Band band, int left, int top, int width, int height, int alignment, string style, bool isCanGrow)
		{
			XRLabel xrLabel = new XRLabel();
			xrLabel.Dpi = 254F;
			xrLabel.Location = new System.Drawing.Point(left, top);
			xrLabel.Size = new System.Drawing.Size(width, height);
			xrLabel.Text = text;
			xrLabel.CanGrow = isCanGrow;
			TextAlignment textAlignment = TextAlignment.MiddleLeft;
			if (alignment == 0)
				textAlignment = TextAlignment.MiddleCenter;
			else if (alignment == 1)
				textAlignment = TextAlignment.MiddleRight;
			xrLabel.TextAlignment = textAlignment;
			if (style.Length > 0)
				xrLabel.StyleName = style;
			band.Controls.Add(xrLabel);
			return xrLabel;
		}

		private static void AddRichText(string richText, Band band, int left, int top, int width, int height)
		{
			XRRichText xrRichText = new XRRichText();
			xrRichText.Dpi = 254F;
			xrRichText.Location = new System.Drawing.Point(left, top);
			xrRichText.Size = new System.Drawing.Size(width, height);
			// Text that fails to load as RTF is shown as a placeholder message, so the report
			// build continues.
			try
			{
				xrRichText.Rtf = richText;
			}
			catch (Exception)
			{
				xrRichText.Text = @"Invalid rich text document.";
			}
			band.Controls.Add(xrRichText);
		}

		private static void AddLine(Band band, int left, int top, int width, bool doubleLine)
		{
			XRLine xrLine = new XRLine();
			xrLine.Dpi = 254F;
			xrLine.LineWidth = 1;
			xrLine.Location = new System.Drawing.Point(left, top);
			xrLine.Size = new System.Drawing.Size(width, 1);
			band.Controls.Add(xrLine);
			if (doubleLine)
			{
				XRLine xrLine1 = new XRLine();
				xrLine1.Dpi = 254F;
				xrLine1.LineWidth = 1;
				xrLine1.Location = new System.Drawing.Point(left, top + 5);
				xrLine1.Size = new System.Drawing.Size(width, 1);
				band.Controls.Add(xrLine1);
			}
		}

		private static void AddPageBreak(Band band, int top)
		{
			XRPageBreak xrPageBreak = new XRPageBreak();
			xrPageBreak.Dpi = 254F;
			xrPageBreak.Location = new System.Drawing.Point(0, top);
			band.Controls.Add(xrPageBreak);
		}

		// Purpose:
		//		Build the design UI for the report.
		// Parameters:
		//		document : A specialized model of the report.
		public XtraReport BuildReport(DBSetting dbSetting, ReportModel document)
		{
			// This must be set before the header and footer page info is built, because the #Date
			// expansion reads it.
			myStaticDBSetting = dbSetting;

			if (document == null)
				throw new ArgumentNullException("document");

			XtraReport report = new XtraReport();
			((System.ComponentModel.ISupportInitialize)(report)).BeginInit();
			// 
			// Report
			// 
			report.Dpi = 254F;
			report.Landscape = document.Landscape;
			report.Margins = new System.Drawing.Printing.Margins(document.Margins.Left, document.Margins.Right, document.Margins.Top, document.Margins.Bottom);
			report.ReportUnit = ReportUnit.TenthsOfAMillimeter;
			// Custom paper with an explicit width and height lets the model's page size apply in
			// tenths of a millimetre.
			report.PaperKind = System.Drawing.Printing.PaperKind.Custom;
			report.PaperName = "";
			report.PageHeight = document.PageHeight;
			report.PageWidth = document.PageWidth;
			((System.ComponentModel.ISupportInitialize)(report)).EndInit();

			((System.ComponentModel.ISupportInitialize)(report)).BeginInit();
			// 
			// PageHeader
			// 
			PageHeaderBand reportHeader = new PageHeaderBand();
			reportHeader.Dpi = 254F;
			// All header contents share one band: page info at the top, titles at TitleTop and
			// column headers at ColumnTop. Each step may enlarge the band.
			AddPageInfo(report, reportHeader, document.Header);
			AddTextLines(report, reportHeader, document.TitleTop, document.Titles);
			AddColumnHeader(report, reportHeader, document.ColumnTop, document.Table);
			report.Bands.Add(reportHeader);
			// 
			// Detail
			// 
			DetailBand reportDetail = new DetailBand();
			reportDetail.Dpi = 254F;
			AddDetailTable(report, reportDetail, document.Table);
			report.Bands.Add(reportDetail);
			// 
			// PageFooter
			// 
			if (document.Footer.Left.Length > 0 || document.Footer.Center.Length > 0 || document.Footer.Right.Length > 0)
			{
				// A page footer band is added only when at least one footer segment has text.
				PageFooterBand reportFooter = new PageFooterBand();
				reportFooter.Dpi = 254F;
				AddPageInfo(report, reportFooter, document.Footer);
				report.Bands.Add(reportFooter);
			}
			// 
			// ReportFooter
			// 
			if (document.ReportFooter.Count > 0)
			{
				ReportFooterBand reportFooter = new ReportFooterBand();
				reportFooter.Dpi = 254F;
				// The report footer can be forced onto a new page before its text lines.
				if (document.ReportFooterNewPage)
					reportFooter.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
				AddTextLines(report, reportFooter, 0, document.ReportFooter);
				report.Bands.Add(reportFooter);
			}
			((System.ComponentModel.ISupportInitialize)(report)).EndInit();

			return report;
		}

		private void label_PreviewClick(object sender, DevExpress.XtraReports.UI.PreviewMouseEventArgs e)
		{
			// This expects the brick's value to hold the AccountDetail that AddDetailTable put on
			// the label's Tag.
			AccountDetail ad = (AccountDetail)e.Brick.Value;
			ShowDrillDown(ad);
		}

		private static void label_PreviewMouseMove(object sender, DevExpress.XtraReports.UI.PreviewMouseEventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Hand;
		}

		// Purpose:
		//		Show the drill down for the account detail.
		// Parameters:
		//		detail : Account detail.
		private void ShowDrillDown(AccountDetail detail)
		{
			try
			{
				// The balance type follows the UpToDateBalance flag. Data-access errors are shown
				// as a message, while other exceptions pass to the caller.
				new DrillDown(myDBSetting, detail.Project, detail.Department).DoDrillDown(detail.Account,
					(detail.UpToDateBalance ? AccountBalanceType.UpToDate : AccountBalanceType.MonthOnMonth),
					detail.StartDate, detail.EndDate);
			}
			catch (DataAccessException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}
	}

	/// <summary>
	/// Carries the fixed message "Date out of range.".
	/// </summary>
	[Serializable()]
	public class DateOutOfRangeException : Exception
	{
		public DateOutOfRangeException()
			: base("Date out of range.")
		{
		}
	}
}
