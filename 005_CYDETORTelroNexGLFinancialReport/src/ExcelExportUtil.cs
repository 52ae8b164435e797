 /*
  * Converts one or more report models into a single SpreadsheetML (Excel 2003 XML) workbook, one
  * worksheet per report. WriteExcelFile validates its input and opens the Workbook element. It
  * then writes every Style before any Worksheet, because each cell refers to a style by an ID
  * built with GetStyleID, and AddStyle must have written that ID. AddWorksheet turns titles,
  * column headers and value rows into rows and cells, recording row counts for print titles and
  * page breaks. GetFormatString converts the report's header and footer text into Excel's
  * header/footer codes.
  */
 using System;
 using System.Collections;
 using System.Xml;
 using System.IO;
 using System.Collections.Specialized;
 using System.Text.RegularExpressions;
 using System.Globalization;
 
 using CYDETOR.TelroNex.GL.FinancialReport.Model;
 
 namespace CYDETOR.TelroNex.GL.FinancialReport
 {
 	/// <summary>
 	/// Static-only helper; the private constructor keeps it from being instantiated.
 	/// </summary>
 	public sealed class ExcelExportUtil
 	{
 		private ExcelExportUtil()
 		{
 		}
 
 		/// <summary>
 		/// Divides by 4.1 and truncates, not rounds, to two decimals: 41 gives 10.0, and 100 gives
 		/// 24.390… → 2439 → 24.39.
 		/// </summary>
 		private static double ConvertSize(int size)
 		{
 			return (int)(size / 4.1 * 100) / 100.0;
 		}
 
 		/// <summary>
 		/// Builds the ss:ID shared by AddStyle and the cell writers, so both must encode the same
 		/// values. Alignment -1 maps to L, 0 to C and any other value to R. Border 0 adds no
 		/// suffix. Unstyled IDs ignore index, so "C" or "R3" is shared by every sheet. Styled IDs
 		/// take the form "S1-Title-C5", which keeps same-named styles from different documents
 		/// apart.
 		/// </summary>
 		private static string GetStyleID(TextStyle style, int alignment, int borderStyle, int index)
 		{
 			String alignmentName;
 			if (alignment == -1)
 			{
 				alignmentName = "L";
 			}
 			else if (alignment == 0)
 			{
 				alignmentName = "C";
 			}
 			else
 			{
 				alignmentName = "R";
 			}
 			
 			if (style == null)
 			{
 				if (borderStyle == 0)
 				{
 					return alignmentName;
 				}
 				else
 				{
 					return alignmentName + borderStyle;
 				}
 			}
 			else
 			{
 				String result = "S" + index + "-" + style.Name + "-" + alignmentName;
 				if (borderStyle == 0)
 				{
 					return result;
 				}
 				else
 				{
 					return result + borderStyle;
 				}
 			}
 		}
 
 		/// <summary>
 		/// Writes one Style element under the ID from GetStyleID. Border codes: 1 and 3 give a
 		/// single bottom line, 2 a double bottom line, 4 a top line, and 5 both top and bottom.
 		/// Only alignment 0 and 1 set Horizontal; -1 leaves Excel's default.
 		/// </summary>
 		private static void AddStyle(XmlWriter writer, TextStyle style, int alignment, int borderStyle, int index)
 		{
 			String id = GetStyleID(style, alignment, borderStyle, index);
 
 			writer.WriteStartElement("Style");
 			writer.WriteAttributeString("ss:ID", id);
 
 			writer.WriteStartElement("Alignment");
 			if (alignment == 0)
 			{
 				writer.WriteAttributeString("ss:Horizontal", "Center");
 			}
 			else if (alignment == 1)
 			{
 				writer.WriteAttributeString("ss:Horizontal", "Right");
 			}
 			writer.WriteAttributeString("ss:Vertical", "Center");
 			writer.WriteEndElement();
 
 			if (borderStyle != 0)
 			{
 				writer.WriteStartElement("Borders");
 				if (borderStyle == 1 || borderStyle == 3 || borderStyle == 5)
 				{
 					writer.WriteStartElement("Border");
 					writer.WriteAttributeString("ss:Position", "Bottom");
 					writer.WriteAttributeString("ss:LineStyle", "Continuous");
 					writer.WriteAttributeString("ss:Weight", "1");
 					writer.WriteEndElement();
 				}
 				if (borderStyle == 2)
 				{
 					writer.WriteStartElement("Border");
 					writer.WriteAttributeString("ss:Position", "Bottom");
 					writer.WriteAttributeString("ss:LineStyle", "Double");
 					writer.WriteAttributeString("ss:Weight", "1");
 					writer.WriteEndElement();
 				}
 				if (borderStyle == 4 || borderStyle == 5)
 				{
 					writer.WriteStartElement("Border");
 					writer.WriteAttributeString("ss:Position", "Top");
 					writer.WriteAttributeString("ss:LineStyle", "Continuous");
 					writer.WriteAttributeString("ss:Weight", "1");
 					writer.WriteEndElement();
 				}
 				writer.WriteEndElement();
 			}
 
 			writer.WriteStartElement("Font");
 			// Unstyled cells repeat the workbook default font, so they look like the "Default"
 			// style apart from alignment and borders.
 			if (style == null)
 			{
 				writer.WriteAttributeString("ss:FontName", "Times New Roman");
 				writer.WriteAttributeString("ss:Size", "9.75");
 			}
 			else
 			{
 				writer.WriteAttributeString("ss:FontName", style.Font.Name);
 				writer.WriteAttributeString("ss:Size", style.Font.SizeInPoints.ToString(CultureInfo.InvariantCulture));
 				if (style.Font.Bold)
 				{
 					writer.WriteAttributeString("ss:Bold", "1");
 				}
 				if (style.Font.Italic)
 				{
 					writer.WriteAttributeString("ss:Italic", "1");
 				}
 				if (style.Font.Underline)
 				{
 					writer.WriteAttributeString("ss:Underline", "Single");
 				}
 				// Substring(4) throws if the serialized colour is shorter than four characters.
 				writer.WriteAttributeString("ss:Color", "#" + style.ForeColorSerialized.Substring(4));
 			}
 			writer.WriteEndElement();
 			
 			// An Interior fill is only written for a non-transparent back colour, so transparent
 			// cells show no fill.
 			if (style != null && style.BackColor != System.Drawing.Color.Transparent)
 			{
 				writer.WriteStartElement("Interior");
 				writer.WriteAttributeString("ss:Color", "#" + style.BackColorSerialized.Substring(4));
 				writer.WriteAttributeString("ss:Pattern", "Solid");
 				writer.WriteEndElement();
 			}
 
 			writer.WriteStartElement("NumberFormat");
 			writer.WriteAttributeString("ss:Format", "Standard");
 			writer.WriteEndElement();
 
 			writer.WriteEndElement();
 		}
 
 		/// <summary>
 		/// Gathers the distinct text styles used by titles, header cells and value cells, keyed by
 		/// name without regard to case; the first style seen under a name wins. It then writes
 		/// every ID that a cell of this document could ask for.
 		/// </summary>
 		private static void AddStyles(XmlWriter writer, ReportModel document, int index)
 		{
 			Hashtable styles = CollectionsUtil.CreateCaseInsensitiveHashtable();
 			foreach (TextLine line in document.Titles)
 			{
 				if (line.TextStyle != null && !styles.ContainsKey(line.TextStyle.Name))
 				{
 					styles.Add(line.TextStyle.Name, line.TextStyle);
 				}
 			}
 			foreach (ColumnHeaderRow row in document.Table.ColumnHeaderRows)
 			{
 				foreach (ColumnHeaderCell cell in row.Items)
 				{
 					if (cell != null && cell.TextStyle != null && !styles.ContainsKey(cell.TextStyle.Name))
 					{
 						styles.Add(cell.TextStyle.Name, cell.TextStyle);
 					}
 				}
 			}
 			foreach (ValueRow row in document.Table.ValueRows)
 			{
 				foreach (ValueCell cell in row.Items)
 				{
 					if (cell != null && cell.TextStyle != null && !styles.ContainsKey(cell.TextStyle.Name))
 					{
 						styles.Add(cell.TextStyle.Name, cell.TextStyle);
 					}
 				}
 			}
 			foreach (String name in styles.Keys)
 			{
 				TextStyle style = (TextStyle)styles[name];
 				// The outer variable (-1..1) fills AddStyle's alignment parameter and the inner
 				// one (0..5) fills its border parameter. That gives each style all 18
 				// alignment/border IDs.
 				for (int borderStyle = -1; borderStyle < 2; borderStyle++)
 				{
 					for (int alignment = 0; alignment < 6; alignment++)
 					{
 						AddStyle(writer, style, borderStyle, alignment, index);
 					}
 				}
 			}
 		}
 
 		/// <summary>
 		/// Produces an Excel header/footer string: &amp;L, &amp;C and &amp;R start the left, centre
 		/// and right sections. "#Pages" sits before "#Page" in the pattern so that "#Pages" is not
 		/// matched as "#Page" followed by "s". Left, Center and Right must be non-null, or
 		/// Regex.Replace throws.
 		/// </summary>
 		private static String GetFormatString(PageInfo info)
 		{
 			Regex regex = new Regex(@"&|\#Pages|\#Page|\#Date|\#Time", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
 			MatchEvaluator evaluator = new MatchEvaluator(ReplaceVariables);
 			return "&L" + regex.Replace(info.Left, evaluator) + "&C" + regex.Replace(info.Center, evaluator) + "&R" + regex.Replace(info.Right, evaluator);
 		}
 
 		/// <summary>
 		/// A literal ampersand becomes "&amp;&amp;" so that Excel does not read it as a code.
 		/// #Page, #Pages, #Date and #Time become &amp;P, &amp;N, &amp;D and &amp;T. The match is
 		/// case-insensitive, like the regex.
 		/// </summary>
 		private static String ReplaceVariables(Match m)
 		{
 			if (StrEq(m.Value, "&"))
 			{
 				return "&&";
 			}
 			if (StrEq(m.Value, "#Page"))
 			{
 				return "&P";
 			}
 			if (StrEq(m.Value, "#Pages"))
 			{
 				return "&N";
 			}
 			if (StrEq(m.Value, "#Date"))
 			{
 				return "&D";
 			}
 			if (StrEq(m.Value, "#Time"))
 			{
 				return "&T";
 			}
 			return m.Value;
 		}
 
 		private static bool StrEq(String str1, String str2)
 		{
 			return String.Compare(str1, str2, true, CultureInfo.InvariantCulture) == 0;
 		}
 
 		/// <summary>
 		/// Writes one Worksheet, tracking rowCount so that page breaks point at the right rows.
 		/// </summary>
 		private static void AddWorksheet(XmlWriter writer, ReportModel document, String name, int index)
 		{
 			writer.WriteStartElement("Worksheet");
 			writer.WriteAttributeString("ss:Name", name);
 			// Print_Titles covers the title rows, the header rows and, if needed, the spacer row.
 			// Example: TitleTop 10, two titles of height 20 and ColumnTop 60 leave a gap of 10.
 			// With one header row that gives "=R1:R4", repeated on each printed page.
 			int repeatRows = document.Titles.Count + document.Table.ColumnHeaderRows.Count;
 			int dummyRowHeight = document.TitleTop;
 			foreach (TextLine line in document.Titles)
 			{
 				dummyRowHeight += line.Height;
 			}
 			dummyRowHeight = document.ColumnTop - dummyRowHeight;
 			if (dummyRowHeight > 0)
 			{
 				repeatRows++;
 			}
 			if (repeatRows > 0)
 			{
 				writer.WriteStartElement("Names");
 				writer.WriteStartElement("NamedRange");
 				writer.WriteAttributeString("ss:Name", "Print_Titles");
 				writer.WriteAttributeString("ss:RefersTo", "=R1:R" + repeatRows);
 				writer.WriteEndElement();
 				writer.WriteEndElement();
 			}
 
 			writer.WriteStartElement("Table");
 
 			int columnCount = 0;
 			// A column with a LeftOffset gets an extra spacer column in front of it. columnCount
 			// counts both, so title cells can merge across the whole width.
 			foreach (ColumnInfo column in document.Table.Columns)
 			{
 				if (column.LeftOffset > 0)
 				{
 					writer.WriteStartElement("Column");
 					writer.WriteAttributeString("ss:Width", ConvertSize(column.LeftOffset).ToString(CultureInfo.InvariantCulture));
 					writer.WriteEndElement();
 					columnCount++;
 				}
 				writer.WriteStartElement("Column");
 				writer.WriteAttributeString("ss:Width", ConvertSize(column.Width).ToString(CultureInfo.InvariantCulture));
 				writer.WriteEndElement();
 				columnCount++;
 			}
 
 			int rowCount = 0;
 			int actualTitleHeight = document.TitleTop;
 			foreach (TextLine line in document.Titles)
 			{
 				writer.WriteStartElement("Row");
 				writer.WriteAttributeString("ss:Height", ConvertSize(line.Height).ToString(CultureInfo.InvariantCulture));
 				writer.WriteStartElement("Cell");
 				// Titles are written centred (alignment 0, no border), which matches IDs already
 				// registered by AddStyles or by the unstyled set.
 				if (columnCount > 1)
 				{
 					writer.WriteAttributeString("ss:MergeAcross", "" + (columnCount - 1));
 				}
 				writer.WriteAttributeString("ss:StyleID", GetStyleID(line.TextStyle, 0, 0, index));
 				writer.WriteStartElement("Data");
 				writer.WriteAttributeString("ss:Type", "String");
 				writer.WriteString(line.Text);
 				writer.WriteEndElement();
 				writer.WriteStartElement("NamedCell");
 				writer.WriteAttributeString("ss:Name", "Print_Titles");
 				writer.WriteEndElement();
 				writer.WriteEndElement();
 				writer.WriteEndElement();
 				actualTitleHeight += line.Height;
 				rowCount++;
 			}
 
 			// Blank row standing for the vertical gap between the last title and ColumnTop; it is
 			// only written when the gap is positive.
 			actualTitleHeight = document.ColumnTop - actualTitleHeight;
 			if (actualTitleHeight > 0)
 			{
 				writer.WriteStartElement("Row");
 				writer.WriteAttributeString("ss:Height", ConvertSize(actualTitleHeight).ToString(CultureInfo.InvariantCulture));
 				writer.WriteEndElement();
 				rowCount++;
 			}
 
 			foreach (ColumnHeaderRow row in document.Table.ColumnHeaderRows)
 			{
 				writer.WriteStartElement("Row");
 				writer.WriteAttributeString("ss:Height", ConvertSize(row.Height).ToString(CultureInfo.InvariantCulture));
 				// Cells are matched to Columns by position, so Columns needs at least as many
 				// entries as the row has items. An empty Cell goes in front of an offset column to
 				// fill its spacer column. Null cells become empty cells so later cells stay in
 				// place.
 				for (int i = 0; i < row.Items.Count; i++)
 				{
 					if (((ColumnInfo)document.Table.Columns[i]).LeftOffset > 0)
 					{
 						writer.WriteElementString("Cell", "");
 					}
 					ColumnHeaderCell cell = row[i];
 					if (cell == null)
 					{
 						writer.WriteElementString("Cell", "");
 					}
 					else
 					{
 						writer.WriteStartElement("Cell");
 						int borderStyle = 0;
 						// Header borders use codes 5 (top and bottom), 4 (top only) and 3 (bottom
 						// only); a cell without borders uses 0.
 						if (cell.TopBorder && cell.BottomBorder)
 						{
 							borderStyle = 5;
 						}
 						else if (cell.TopBorder)
 						{
 							borderStyle = 4;
 						}
 						else if (cell.BottomBorder)
 						{
 							borderStyle = 3;
 						}
 						writer.WriteAttributeString("ss:StyleID", GetStyleID(cell.TextStyle, cell.Alignment, borderStyle, index));
 						writer.WriteStartElement("Data");
 						writer.WriteAttributeString("ss:Type", "String");
 						writer.WriteString(cell.Text);
 						writer.WriteEndElement();
 						writer.WriteStartElement("NamedCell");
 						writer.WriteAttributeString("ss:Name", "Print_Titles");
 						writer.WriteEndElement();
 						writer.WriteEndElement();
 					}
 				}
 				writer.WriteEndElement();
 				rowCount++;
 			}
 
 			ArrayList pageBreaks = new ArrayList();
 			foreach (ValueRow row in document.Table.ValueRows)
 			{
 				// The break is recorded as the number of rows written before this row and its
 				// offset spacer. When rowCount is 0, no break is recorded before the first row.
 				if (row.PageBreak && rowCount > 0)
 				{
 					pageBreaks.Add(rowCount);
 				}
 
 				if (row.TopOffset > 0)
 				{
 					writer.WriteStartElement("Row");
 					writer.WriteAttributeString("ss:Height", ConvertSize(row.TopOffset).ToString(CultureInfo.InvariantCulture));
 					writer.WriteEndElement();
 					rowCount++;
 				}
 
 				writer.WriteStartElement("Row");
 				writer.WriteAttributeString("ss:Height", ConvertSize(row.Height).ToString(CultureInfo.InvariantCulture));
 				for (int i = 0; i < row.Items.Count; i++)
 				{
 					if (((ColumnInfo)document.Table.Columns[i]).LeftOffset > 0)
 					{
 						writer.WriteElementString("Cell", "");
 					}
 					ValueCell cell = row[i];
 					if (cell == null)
 					{
 						writer.WriteElementString("Cell", "");
 					}
 					else
 					{
 						writer.WriteStartElement("Cell");
 						int borderStyle = 0;
 						// Underline maps to border codes 1 (single), 2 (double) and 3 (full); any
 						// other value leaves no border.
 						if (cell.Underline == UnderlineStyle.Single)
 						{
 							borderStyle = 1;
 						}
 						else if (cell.Underline == UnderlineStyle.Double)
 						{
 							borderStyle = 2;
 						}
 						else if (cell.Underline == UnderlineStyle.Full)
 						{
 							borderStyle = 3;
 						}
 						writer.WriteAttributeString("ss:StyleID", GetStyleID(cell.TextStyle, cell.Alignment, borderStyle, index));
 						writer.WriteStartElement("Data");
 						// Cells with an amount are typed Number so Excel can compute with them;
 						// all others are written as text.
 						if (cell.HasAmount)
 						{
 							writer.WriteAttributeString("ss:Type", "Number");
 							// The amount is written with the invariant culture's number format.
 							writer.WriteString(Convert.ToString(cell.Amount, CultureInfo.InvariantCulture));
 						}
 						else
 						{
 							writer.WriteAttributeString("ss:Type", "String");
 							writer.WriteString(cell.Text);
 						}
 						writer.WriteEndElement();
 						writer.WriteEndElement();
 					}
 				}
 				writer.WriteEndElement();
 				rowCount++;
 			}
 
 			writer.WriteEndElement();
 
 			// Page setup lives in the excel namespace, which holds the x: prefix. Orientation
 			// comes from the report, margins are fixed, and header and footer text go through
 			// GetFormatString.
 			writer.WriteStartElement("WorksheetOptions", "urn:schemas-microsoft-com:office:excel");
 			writer.WriteStartElement("PageSetup");
 			writer.WriteStartElement("Layout");
 			writer.WriteAttributeString("x:Orientation", document.Landscape ? "Landscape" : "Portrait");
 			writer.WriteEndElement();
 			writer.WriteStartElement("PageMargins");
 			writer.WriteAttributeString("x:Bottom", "0.56");
 			writer.WriteAttributeString("x:Left", "0");
 			writer.WriteAttributeString("x:Right", "0");
 			writer.WriteAttributeString("x:Top", "0.56");
 			writer.WriteEndElement();
 			writer.WriteStartElement("Header");
 			writer.WriteAttributeString("x:Margin", "0.12");
 			writer.WriteAttributeString("x:Data", GetFormatString(document.Header));
 			writer.WriteEndElement();
 			writer.WriteStartElement("Footer");
 			writer.WriteAttributeString("x:Margin", "0.19");
 			writer.WriteAttributeString("x:Data", GetFormatString(document.Footer));
 			writer.WriteEndElement();
 			writer.WriteEndElement();
 			writer.WriteEndElement();
 
 			// The RowBreaks block is only emitted when at least one value row asked for a page
 			// break.
 			if (pageBreaks.Count > 0)
 			{
 				writer.WriteStartElement("PageBreaks", "urn:schemas-microsoft-com:office:excel");
 				writer.WriteStartElement("RowBreaks");
 				for (int i = 0; i < pageBreaks.Count; i++)
 				{
 					writer.WriteStartElement("RowBreak");
 					writer.WriteElementString("Row", "" + pageBreaks[i]);
 					writer.WriteEndElement();
 				}
 				writer.WriteEndElement();
 				writer.WriteEndElement();
 			}
 			
 			writer.WriteEndElement();
 		}
 
 		/// <summary>
 		/// Write to an Excel SpreadsheetML file.
 		/// </summary>
 		/// <param name="stream">The stream to write the Excel file.</param>
 		/// <param name="documents">The report documents to write to Excel.</param>
 		/// <param name="names">The sheet names. Specify null to name each sheet as Sheet0,
 		/// Sheet1, etc.</param>		
 		public static void WriteExcelFile(Stream stream, ReportModel[] documents, String[] names)
 		{
 			// Every document is checked for null before anything is written, so a bad entry never
 			// leaves a half-written stream.
 			if (stream == null)
 			{
 				throw new ArgumentNullException("stream");
 			}
 			if (documents == null)
 			{
 				throw new ArgumentNullException("documents");
 			}
 			foreach (ReportModel document in documents)
 			{
 				if (document == null)
 				{
 					throw new ArgumentNullException("document");
 				}
 			}
 
 			// Builds the XML by hand. The namespace declarations are written as plain attributes
 			// so that the ss:, x: and other prefixes used later resolve.
 			XmlTextWriter writer = new XmlTextWriter(stream, null);
 			writer.Formatting = Formatting.Indented;
 			writer.WriteStartDocument();
 			// The mso-application instruction marks the XML as an Excel workbook.
 			writer.WriteProcessingInstruction("mso-application", "progid='Excel.Sheet'");
 			writer.WriteStartElement("Workbook");
 			writer.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:spreadsheet");
 			writer.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
 			writer.WriteAttributeString("xmlns:x", "urn:schemas-microsoft-com:office:excel");
 			writer.WriteAttributeString("xmlns:x2", "http://schemas.microsoft.com/office/excel/2003/xml");
 			writer.WriteAttributeString("xmlns:ss", "urn:schemas-microsoft-com:office:spreadsheet");
 			writer.WriteAttributeString("xmlns:o", "urn:schemas-microsoft-com:office:office");
 			writer.WriteAttributeString("xmlns:html", "http://www.w3.org/TR/REC-html40");
 			writer.WriteAttributeString("xmlns:c", "urn:schemas-microsoft-com:office:component:spreadsheet");
 			writer.WriteStartElement("Styles");
 
 			// Workbook default style, inherited by every cell that names no other style.
 			writer.WriteStartElement("Style");
 			writer.WriteAttributeString("ss:ID", "Default");
 			writer.WriteAttributeString("ss:Name", "Normal");
 			writer.WriteStartElement("Alignment");
 			writer.WriteAttributeString("ss:Vertical", "Center");
 			writer.WriteEndElement();
 			writer.WriteStartElement("Font");
 			writer.WriteAttributeString("ss:FontName", "Times New Roman");
 			writer.WriteAttributeString("ss:Size", "9.75");
 			writer.WriteEndElement();
 			writer.WriteStartElement("NumberFormat");
 			writer.WriteAttributeString("ss:Format", "Standard");
 			writer.WriteEndElement();			
 			writer.WriteEndElement();
 			// Unstyled IDs for all 18 alignment/border combinations. Titles and cells with no
 			// TextStyle use these, and every sheet shares them because GetStyleID ignores the
 			// index when the style is null.
 			for (int borderStyle = -1; borderStyle < 2; borderStyle++)
 			{
 				for (int alignment = 0; alignment < 6; alignment++)
 				{
 					AddStyle(writer, null, borderStyle, alignment, 0);
 				}
 			}
 
 			// Each document's styles are tagged with its array position, which is the same index
 			// AddWorksheet later passes to GetStyleID.
 			for (int i = 0; i < documents.Length; i++)
 			{
 				AddStyles(writer, documents[i], i);
 			}
 			writer.WriteEndElement();
 
 			// Characters that Excel does not allow in sheet names become spaces. The cleaned names
 			// are written back into the caller's array.
 			if (names != null)
 			{
 				for (int i = 0; i < names.Length; i++)
 				{
 					String name = names[i];
 					name = name.Replace('/', ' ');
 					name = name.Replace('\\', ' ');
 					name = name.Replace('?', ' ');
 					name = name.Replace('*', ' ');
 					name = name.Replace('[', ' ');
 					name = name.Replace(']', ' ');
 					// A name that matches another entry, ignoring case, gets its own index
 					// appended. Example: {"A","a"}: "A" matches "a" and becomes "A0"; "a" then
 					// meets "A0", finds no match and stays "a".
 					for (int j = 0; j < names.Length; j++)
 					{
 						if (j != i && String.Compare(names[j], name, true, CultureInfo.InvariantCulture) == 0)
 						{
 							name = name + i;
 							break;
 						}
 					}
 					names[i] = name;
 				}
 			}
 
 			for (int i = 0; i < documents.Length; i++)
 			{
 				AddWorksheet(writer, documents[i], names == null ? "Sheet" + i : names[i], i);
 			}
 
 			writer.WriteEndElement();
 			writer.WriteEndDocument();
 			// The writer is flushed but not closed, so the caller still owns the stream and must
 			// close it.
 			writer.Flush();
 		}
 
 		/// <summary>
 		/// Write to an Excel SpreadsheetML file.
 		/// </summary>
 		/// <param name="fileName">The name of the Excel file.</param>
 		/// <param name="documents">The report documents to write to Excel.</param>
 		/// <param name="names">The sheet names. Specify null to name each sheet as Sheet0,
 		/// Sheet1, etc.</param>
 		public static void WriteExcelFile(String fileName, ReportModel[] documents, String[] names)
 		{
 			if (fileName == null)
 			{
 				throw new ArgumentNullException("fileName");
 			}
 			if (documents == null)
 			{
 				throw new ArgumentNullException("documents");
 			}
 			// File.Create overwrites an existing file, and the finally block closes it even when
 			// writing throws.
 			FileStream stream = File.Create(fileName);
 			try
 			{
 				WriteExcelFile(stream, documents, names);
 			}
 			finally
 			{
 				stream.Close();
 			}
 		}
 
 		/// <summary>
 		/// Write to an Excel SpreadsheetML file.
 		/// </summary>
 		/// <param name="fileName">The name of the Excel file.</param>
 		/// <param name="document">The report document to write.</param>
 		/// <param name="name">The name of the worksheet. Null for default name.</param>		
 		public static void WriteExcelFile(String fileName, ReportModel document, String name)
 		{
 			// Wraps a single report and optional name in one-element arrays; a null name gives the
 			// default "Sheet0".
 			WriteExcelFile(fileName, new ReportModel[] {document}, name == null ? null : new String[] {name});
 		}
 	}
 }
