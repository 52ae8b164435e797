/*
 * Turns a ReportModel into a DevExpress XtraReport built entirely in code at 254 dpi, so every
 * coordinate is in tenths of a millimetre. BuildReport sets page size and margins first, then
 * fills a page header band with header page info, titles and the column header, and a detail band
 * with the value rows. It then adds a page footer and a report footer when the document has
 * content for them. Each helper places controls at absolute positions inside a band and then grows
 * the band to fit, and text styles are registered on the report's style sheet by name on first
 * use. Value labels carrying account details become clickable in preview and open a drill-down
 * that reads the DB setting stored in a static field by the latest BuildReport call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Printing;
using System.Text.RegularExpressions;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;
using CYDETOR.Data;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using PageBreak = DevExpress.XtraReports.UI.PageBreak;
using PageInfo = CYDETOR.TelroNex.GL.FinancialReport.Model.PageInfo;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    /// <summary>
    /// Static-only helper; the private constructor prevents instances.
    /// </summary>
    public sealed class XtraReportUtil
    {
        /// <summary>
        /// Shared by the #date expansion and by the preview click handler, which cannot reach it
        /// any other way; each BuildReport call replaces it, so handlers use whatever setting the
        /// latest build stored.
        /// </summary>
        static CYDETOR.Data.DBSetting myDBSetting = null;

        private XtraReportUtil()
        {
        }

        /// <summary>
        /// Stacks the lines from top downward at the band's left edge, each spanning the printable
        /// width less 10, and registers each line's style before the label refers to it by name.
        /// The band is only enlarged, to 10 below the last line, when the lines reach its current
        /// height. Example: top 100 with lines of height 60 and 40 ends at 200, so a band of height
        /// 150 becomes 210.
        /// </summary>
        static void AddTextLines(XtraReport report, Band band, int top, ArrayList textLines)
        {
            if (textLines.Count == 0)
            {
                return;
            }

            int width = report.PageWidth - report.Margins.Left - report.Margins.Right - 10;
            foreach (TextLine textLine in textLines)
            {
                if (textLine.TextStyle != null)
                {
                    AddTextStyle(report, textLine.TextStyle);
                }
                if (textLine.RichText)
                {
                    AddRichText(textLine.Text, band, 0, top, width, textLine.Height);
                }
                else
                {
                    AddText(textLine.Text, band, 0, top, width, textLine.Height, textLine.Alignment, textLine.TextStyle == null ? "" : textLine.TextStyle.Name);
                }
                top += textLine.Height;
            }
            if (top >= band.Height)
            {
                band.Height = top + 10;
            }
        }

        /// <summary>
        /// Places each non-empty part at the top of the band, sized by the overload below, and
        /// grows the band to the tallest part plus 10 when that part reaches the band's height.
        /// </summary>
        static void AddPageInfo(XtraReport report, Band band, PageInfo pageInfo)
        {
            int pageWidth = report.PageWidth - report.Margins.Left - report.Margins.Right - 10;
            int maxHeight = 0;

            if (pageInfo.Left.Length > 0)
            {
                int height = AddPageInfo(pageInfo.Left, band, -1, pageWidth);
                if (height > maxHeight)
                {
                    maxHeight = height;
                }
            }

            if (pageInfo.Center.Length > 0)
            {
                int height = AddPageInfo(pageInfo.Center, band, 0, pageWidth);
                if (height > maxHeight)
                {
                    maxHeight = height;
                }
            }

            if (pageInfo.Right.Length > 0)
            {
                int height = AddPageInfo(pageInfo.Right, band, 1, pageWidth);
                if (height > maxHeight)
                {
                    maxHeight = height;
                }
            }

            if (maxHeight >= band.Height)
            {
                band.Height = maxHeight + 10;
            }
        }

        /// <summary>
        /// Builds one XRPageInfo for a format string and returns its height. The size is estimated
        /// from the text: each line is lowercased and its placeholders are replaced by wide sample
        /// text, then the longest line times 26 gives the width and the line count times 63 gives
        /// the height. Example: "Page #page" becomes "page 9999", 9 characters, so 234 wide and 63
        /// tall; centred on a 1900-wide page it starts at 833.
        /// </summary>
        static int AddPageInfo(string format, Band band, int alignment, int pageWidth)
        {
            string[] lines = format.Split('\n');
            int maxLen = 0;
            bool hasDateTime = false;

            for (int i = 0; i < lines.Length; i++)
            {
                // Lowercasing makes the placeholder tests and replacements match any letter case;
                // it only changes this measuring copy, not the format used for printing.
                lines[i] = lines[i].ToLower(CultureInfo.InvariantCulture);
                if (lines[i].IndexOf("#date") != -1 || lines[i].IndexOf("#time") != -1)
                {
                    hasDateTime = true;
                }
                lines[i] = lines[i].Replace("#page", "9999");
                lines[i] = lines[i].Replace("#pages", "9999");
                lines[i] = lines[i].Replace("#date", "99/99/9999");
                lines[i] = lines[i].Replace("#time", "99:99:99 PM");
                if (lines[i].Length > maxLen)
                {
                    maxLen = lines[i].Length;
                }
            }

            int width = maxLen * 26;
            int height = lines.Length * 63;
            int left = 0;

            // Alignment -1, or any value other than 0 and 1, leaves the control at the left edge.
            if (alignment == 0)
            {
                left = (pageWidth - width) / 2;
            }
            else if (alignment == 1)
            {
                left = pageWidth - width;
            }

            XRPageInfo pageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            pageInfo.Dpi = 254f;
            pageInfo.Location = new System.Drawing.Point(left, 0);
            pageInfo.Size = new System.Drawing.Size(width, height);

            // A date or time placeholder switches the whole control to date/time mode; on this
            // path only #date and #time are expanded, so any page placeholder in the same string
            // prints as literal text.
            if (hasDateTime)
            {
                pageInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
                // The whole string becomes one quoted literal inside a custom date format, so
                // backslashes and single quotes are escaped first. Each placeholder then closes
                // the quote, inserts its pattern and reopens it. Example: "Printed #date" becomes
                // {0:'Printed '<short date pattern>''}, where the final '' is an empty literal.
                string format2 = format.Replace("\\", "\\\\");
                format2 = format2.Replace("'", "\\'");
                format2 = Regex.Replace(
                    format2,
                    @"\#Date|\#Time",
                    new MatchEvaluator(ReplaceVariables),
                    RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                format2 = "{0:'" + format2 + "'}";
                pageInfo.Format = format2;
                pageInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            }
            else
            {
                // #Pages is listed before #Page so the longer token wins; otherwise "#Pages" would
                // match as "#Page" plus an "s". NumberOfTotal then fills {0} with the current page
                // and {1} with the total.
                string format2 = Regex.Replace(
                    format,
                    @"\#Pages|\#Page",
                    new MatchEvaluator(ReplaceVariables),
                    RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                pageInfo.Format = format2;
                pageInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.NumberOfTotal;
            }

            // Unlike labels, page info text is top-aligned, so multi-line parts start at the top
            // of their area.
            TextAlignment align = TextAlignment.TopLeft;
            if (alignment == 0)
            {
                align = TextAlignment.TopCenter;
            }
            else if (alignment == 1)
            {
                align = TextAlignment.TopRight;
            }

            pageInfo.TextAlignment = align;
            band.Controls.Add(pageInfo);
            return height;
        }

        /// <summary>
        /// Maps a matched placeholder, compared without regard to case, to its replacement: page
        /// tokens become composite format slots, and date and time become quoted date patterns that
        /// end and restart the surrounding literal. Anything else is returned unchanged.
        /// </summary>
        static string ReplaceVariables(Match m)
        {
            if (StrEq(m.Value, "#Page"))
            {
                return "{0}";
            }
            else if (StrEq(m.Value, "#Pages"))
            {
                return "{1}";
            }
            else if (StrEq(m.Value, "#Date"))
            {
                // The date pattern is read from the general setting obtained for the DB setting
                // stored by BuildReport, not from the machine culture.
                return "'" + CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat + "'";
            }
            else if (StrEq(m.Value, "#Time"))
            {
                // Twelve-hour clock with seconds and the AM/PM designator.
                return "'hh:mm:ss tt'";
            }
            return m.Value;
        }

        static bool StrEq(string str1, string str2)
        {
            return string.Compare(str1, str2, true, CultureInfo.InvariantCulture) == 0;
        }

        /// <summary>
        /// Lays out every header row starting at top, walking the columns with the same running
        /// left edge as the detail table so headers line up with the values. Each label is drawn 5
        /// below the row top with CanGrow on and takes its width from the cell rather than the
        /// column. The next row starts Height + 10 lower. Every header row needs an entry for each
        /// column, since indexing beyond its Items throws.
        /// </summary>
        static void AddColumnHeader(XtraReport report, Band band, int top, ReportTable table)
        {
            if (table.ColumnHeaderRows.Count == 0)
            {
                return;
            }

            int n = table.Columns.Count;

            foreach (ColumnHeaderRow columnHeaderRow in table.ColumnHeaderRows)
            {
                int left = 0;
                for (int i = 0; i < n; i++)
                {
                    ColumnHeaderCell cell = columnHeaderRow[i];
                    ColumnInfo column = (ColumnInfo)table.Columns[i];
                    if (cell != null)
                    {
                        if (cell.TextStyle != null)
                        {
                            AddTextStyle(report, cell.TextStyle);
                        }
                        // The top border sits at the row top and the bottom border 5 below the
                        // row's height, bracketing the label that starts 5 down.
                        AddText(cell.Text, band, left + column.LeftOffset, top + 5, cell.Width, columnHeaderRow.Height, cell.Alignment, cell.TextStyle == null ? "" : cell.TextStyle.Name, true);
                        if (cell.TopBorder)
                        {
                            AddLine(band, left + column.LeftOffset, top, cell.Width, false);
                        }
                        if (cell.BottomBorder)
                        {
                            AddLine(band, left + column.LeftOffset, top + columnHeaderRow.Height + 5, cell.Width, false);
                        }
                    }
                    // Advances even for a null cell, so a blank header still keeps later columns
                    // in place.
                    left += column.LeftOffset + column.Width;
                }
                top += columnHeaderRow.Height + 10;
            }

            if (top >= band.Height)
            {
                band.Height = top + 10;
            }
        }

        /// <summary>
        /// Lays out all value rows from the top of the detail band, so the whole table is one set
        /// of controls in that band, and forced page breaks come from XRPageBreak controls. Unlike
        /// the other helpers, this one sets the band height outright to 10 past the last row
        /// instead of only growing it.
        /// </summary>
        static void AddDetailTable(XtraReport report, Band band, ReportTable table)
        {
            if (table.ValueRows.Count == 0)
            {
                return;
            }

            int top = 0;
            int n = table.Columns.Count;

            foreach (ValueRow valueRow in table.ValueRows)
            {
                int left = 0;
                if (valueRow.PageBreak)
                {
                    // The running position is bumped by one before the break is placed, so the
                    // break lies just past the previous row's space and ahead of this row's
                    // labels.
                    AddPageBreak(band, ++top);
                }
                for (int i = 0; i < n; i++)
                {
                    ValueCell valueCell = valueRow[i];
                    ColumnInfo column = (ColumnInfo)table.Columns[i];
                    if (valueCell != null)
                    {
                        if (valueCell.TextStyle != null)
                        {
                            AddTextStyle(report, valueCell.TextStyle);
                        }
                        
                        // A '\0' splits the text: the left part gets a slot sized from its leading
                        // whitespace and the rest fills the remaining column width. Split cells
                        // never get the drill-down link.
                        int pos = valueCell.Text.IndexOf('\0');
                        if (pos != -1)
                        {
                            string leftText = valueCell.Text.Substring(0, pos);
                            string rightText = valueCell.Text.Substring(pos + 1);
                            // Each leading whitespace character adds 15 to a base width of 250;
                            // TrimStart with an empty array trims whitespace. Example: "   Cash"
                            // has 3 leading spaces, giving 295, so the right part starts 295
                            // further right and is column.Width - 295 wide.
                            int indentWidth = (leftText.Length - leftText.TrimStart(new char[0]).Length) * 15 + 250;
                            AddText(leftText, band, left + column.LeftOffset, (top + valueRow.TopOffset), indentWidth, valueRow.Height, valueCell.Alignment, valueCell.TextStyle == null ? "" : valueCell.TextStyle.Name);
                            AddText(rightText, band, left + column.LeftOffset + indentWidth, (top + valueRow.TopOffset), column.Width - indentWidth, valueRow.Height, valueCell.Alignment, valueCell.TextStyle == null ? "" : valueCell.TextStyle.Name);
                        }
                        else
                        {
                            XRLabel label = AddText(valueCell.Text, band, left + column.LeftOffset, (top + valueRow.TopOffset), column.Width, valueRow.Height, valueCell.Alignment, valueCell.TextStyle == null ? "" : valueCell.TextStyle.Name);
                            // Budget and cash transaction details stay plain text. The detail goes
                            // into Tag, and the click handler reads it back as the clicked brick's
                            // Value.
                            if (valueCell.Detail != null && valueCell.Detail.Budget == false && valueCell.Detail.CashTransaction == false)
                            {
                                label.Tag = valueCell.Detail;
                                label.PreviewMouseMove += new PreviewMouseEventHandler(label_PreviewMouseMove);
                                label.PreviewClick += new PreviewMouseEventHandler(label_PreviewClick);
                            }
                        }

                        if (valueCell.Underline != UnderlineStyle.None)
                        {
                            if (valueCell.Underline == UnderlineStyle.Full)
                            {
                                AddLine(band, (left + column.LeftOffset), (top + valueRow.TopOffset) + valueRow.Height, column.Width, false);
                            }
                            else
                            {
                                // Non-full underlines are inset 10 from the left when the column
                                // is at least that wide, keeping the line inside the column; only
                                // Double adds the second line.
                                AddLine(band, (left + column.LeftOffset) + (column.Width >= 10 ? 10 : 0), (top + valueRow.TopOffset) + valueRow.Height, column.Width - (column.Width >= 10 ? 10 : 0), valueCell.Underline == UnderlineStyle.Double);
                            }
                        }
                    }
                    left += column.LeftOffset + column.Width;
                }
                top += valueRow.Height + valueRow.TopOffset + 10;
            }

            band.Height = top + 10;
        }

        /// <summary>
        /// Registers a style only if its name is new, so the first TextStyle seen with a given name
        /// decides the colours and font; later styles with the same name but other settings are
        /// ignored.
        /// </summary>
        static void AddTextStyle(XtraReport report, TextStyle style)
        {
            if (report.StyleSheet[style.Name] == null)
            {
                XRControlStyle cs = new XRControlStyle();
                cs.BackColor = style.BackColor;
                cs.ForeColor = style.ForeColor;
                cs.Font = style.Font;
                cs.Name = style.Name;
                report.StyleSheet.Add(cs);
            }
        }

        static XRLabel AddText(string text, Band band, int left, int top, int width, int height, int alignment, string style)
        {
            return AddText(text, band, left, top, width, height, alignment, style, false);
        }

        /// <summary>
        /// Creates a label at the given position and size, mapping alignment 0 to middle-centre, 1
        /// to middle-right and anything else to middle-left. An empty style name leaves the label
        /// unstyled; a non-empty name refers to a style the callers register beforehand through
        /// AddTextStyle.
        /// </summary>
        static XRLabel AddText(string text, Band band, int left, int top, int width, int height, int alignment, string style, bool isCanGrow)
        {
            XRLabel label = new DevExpress.XtraReports.UI.XRLabel();
            label.Dpi = 254f;
            label.Location = new System.Drawing.Point(left, top);
            label.Size = new System.Drawing.Size(width, height);
            label.Text = text;
            // Only header cells pass true, letting long header text grow the label downward; value
            // and title labels keep their fixed height.
            label.CanGrow = isCanGrow;
            TextAlignment align = TextAlignment.MiddleLeft;
            if (alignment == 0)
            {
                align = TextAlignment.MiddleCenter;
            }
            else if (alignment == 1)
            {
                align = TextAlignment.MiddleRight;
            }
            label.TextAlignment = align;
            if (style.Length > 0)
            {
                label.StyleName = style;
            }
            band.Controls.Add(label);
            return label;
        }

        static void AddRichText(string richText, Band band, int left, int top, int width, int height)
        {
            XRRichText rt = new DevExpress.XtraReports.UI.XRRichText();
            rt.Dpi = 254f;
            rt.Location = new System.Drawing.Point(left, top);
            rt.Size = new System.Drawing.Size(width, height);
            // Text that fails to load as RTF is replaced by a fixed message, so the build
            // continues.
            try
            {
                rt.Rtf = richText;
            }
            catch(Exception)
            {
                rt.Text = "Invalid rich text document.";
            }
            band.Controls.Add(rt);
        }
        
        static void AddLine(Band band, int left, int top, int width, bool doubleLine)
        {
            XRLine line = new XRLine();
            line.Dpi = 254f;
            line.LineWidth = 1;
            line.Location = new System.Drawing.Point(left, top);
            line.Size = new System.Drawing.Size(width, 1);
            band.Controls.Add(line);

            if (doubleLine)
            {
                XRLine line2 = new XRLine();
                line2.Dpi = 254f;
                line2.LineWidth = 1;
                line2.Location = new System.Drawing.Point(left, top + 5);
                line2.Size = new System.Drawing.Size(width, 1);
                band.Controls.Add(line2);
            }
        }

        /// <summary>
        /// Placed at the left edge of the band at the given vertical position.
        /// </summary>
        static void AddPageBreak(Band band, int top)
        {
            XRPageBreak pageBreak = new XRPageBreak();
            pageBreak.Dpi = 254f;
            pageBreak.Location = new System.Drawing.Point(0, top);
            band.Controls.Add(pageBreak);
        }

        /// <summary>
        /// Builds the report in two initialisation passes. The first sets DPI, orientation,
        /// margins, tenths-of-a-millimetre units and a custom paper size from the document, so the
        /// page width and margins the band helpers read are already final. The second pass adds the
        /// bands. A null document throws ArgumentNullException, and dbSetting is stored for later
        /// date expansion and drill-down.
        /// </summary>
        public static XtraReport BuildReport(CYDETOR.Data.DBSetting dbSetting, ReportModel document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            myDBSetting = dbSetting;

            XtraReport report = new XtraReport();

            report.BeginInit();
            report.Dpi = 254f;
            report.Landscape = document.Landscape;
            report.Margins = new System.Drawing.Printing.Margins(
                document.Margins.Left,
                document.Margins.Right,
                document.Margins.Top,
                document.Margins.Bottom);
            report.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            // Custom paper kind with an empty name lets the explicit PageHeight and PageWidth
            // below define the sheet.
            report.PaperKind = PaperKind.Custom;
            report.PaperName = "";
            report.PageHeight = document.PageHeight;
            report.PageWidth = document.PageWidth;
            if (document.TrialVersion)
            {
                report.Watermark.Text = "Trial version";
            }
            report.EndInit();

            report.BeginInit();

            DevExpress.XtraReports.UI.PageHeaderBand pageHeaderBand = new DevExpress.XtraReports.UI.PageHeaderBand();
            pageHeaderBand.Dpi = 254f;
            // Header page info is drawn from the band's top, while titles and column headers start
            // at the offsets the document gives, so those offsets must keep them apart; each step
            // can only enlarge the band.
            AddPageInfo(report, pageHeaderBand, document.Header);
            AddTextLines(report, pageHeaderBand, document.TitleTop, document.Titles);
            AddColumnHeader(report, pageHeaderBand, document.ColumnTop, document.Table);
            report.Bands.Add(pageHeaderBand);

            DevExpress.XtraReports.UI.DetailBand detailBand = new DevExpress.XtraReports.UI.DetailBand();
            detailBand.Dpi = 254f;
            AddDetailTable(report, detailBand, document.Table);
            report.Bands.Add(detailBand);

            // A page footer band is added only when at least one footer part has text.
            if (document.Footer.Left.Length > 0 || document.Footer.Center.Length > 0 || document.Footer.Right.Length > 0)
            {
                DevExpress.XtraReports.UI.PageFooterBand pageFooterBand = new DevExpress.XtraReports.UI.PageFooterBand();
                pageFooterBand.Dpi = 254f;
                AddPageInfo(report, pageFooterBand, document.Footer);
                report.Bands.Add(pageFooterBand);
            }

            if (document.ReportFooter.Count > 0)
            {
                DevExpress.XtraReports.UI.ReportFooterBand reportFooterBand = new DevExpress.XtraReports.UI.ReportFooterBand();
                reportFooterBand.Dpi = 254f;
                // With ReportFooterNewPage set, the report footer starts on a page of its own.
                if (document.ReportFooterNewPage)
                {
                    reportFooterBand.PageBreak = PageBreak.BeforeBand;
                }
                AddTextLines(report, reportFooterBand, 0, document.ReportFooter);
                report.Bands.Add(reportFooterBand);
            }

            report.EndInit();

            return report;
        }

        /// <summary>
        /// Reads back the AccountDetail stored in the label's Tag through the clicked brick's Value
        /// and opens the drill-down with the static DB setting.
        /// </summary>
        static void label_PreviewClick(object sender, PreviewMouseEventArgs e)
        {
            ShowDrillDown((AccountDetail)((Brick)e.Brick).Value, myDBSetting);
        }

        /// <summary>
        /// Shows a hand cursor over linked labels as a hint that they can be clicked.
        /// </summary>
        static void label_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Hand;
        }

        /// <summary>
        /// Creates a drill-down for the detail's project and department, then runs it for the
        /// account and date range, choosing the up-to-date balance type when that flag is set. Data
        /// access failures are shown as an error message, and other exceptions propagate.
        /// </summary>
        static void ShowDrillDown(AccountDetail detail, CYDETOR.Data.DBSetting dbSetting)
        {
            try
            {
                DrillDown dd = new DrillDown(dbSetting, detail.Project, detail.Department);
                dd.DoDrillDown(
                    detail.Account,
                    detail.UpToDateBalance ? AccountBalanceType.UpToDate : AccountBalanceType.Normal,
                    detail.StartDate,
                    detail.EndDate);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
    }

    /// <summary>
    /// Exception with a fixed message, for dates outside an accepted range.
    /// </summary>
    [Serializable]
    public class DateOutOfRangeException : Exception
    {
        public DateOutOfRangeException() : base("Date out of range.")
        {
        }
    }
}
