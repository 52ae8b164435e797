/*
 * Writes one or more financial report models into a single SpreadsheetML workbook, with one
 * worksheet per model. WriteExcelFile checks its arguments and opens the Workbook element. It then
 * writes one shared Styles block: a Default style, every unstyled combination, and, through
 * AddStyles and AddStyle, every combination for each document's named text styles. It then cleans
 * the sheet names and calls AddWorksheet for each document in turn. Cells name their style through
 * GetStyleID, and AddStyle declares its style IDs through the same method, so the two must stay in
 * step. AddWorksheet writes title, spacer, header and value rows and counts them to place print
 * titles and page breaks.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    using Model = CYDETOR.TelroNex.GL.FinancialReport.Model;
    /// <summary>
    /// 支援 TelroNex Report 輸出 Excel 檔案的輔助類別。
    /// </summary>
    public sealed class ExcelExportUtil
    {
        /// <summary>
        /// Every member is static, so the private constructor keeps the class from being created.
        /// </summary>
        private ExcelExportUtil() { }

        /// <summary>
        /// Divides a layout size by 4.1 and cuts the result to two decimals; the cast to int
        /// truncates rather than rounds. Example: 100 / 4.1 = 24.390..., times 100 is 2439.02, cut
        /// to 2439, divided by 100 gives 24.39. Used for every column width and row height.
        /// </summary>
        private static double ConvertSize(int size)
        {
            return (int)((size / 4.1) * 100.0) / 100.0;
        }

        /// <summary>
        /// Builds the ID shared by a Style declaration and the cells that use it. Alignment -1
        /// gives L, 0 gives C and any other value gives R. A nonzero border code is appended and
        /// zero adds nothing. A null style gives short IDs such as "C" or "R3", and index is then
        /// ignored. A named style gives, for example, "S2-Title-C4" for document 2, style Title,
        /// centred, border 4. The index keeps styles that share a name in different documents
        /// apart.
        /// </summary>
        private static string GetStyleID(Model.TextStyle style, int alignment, int borderStyle, int index)
        {
            string alignmentStr;
            if (alignment == -1)
            {
                alignmentStr = "L";
            }
            else if (alignment == 0)
            {
                alignmentStr = "C";
            }
            else
            {
                alignmentStr = "R";
            }

            if (style == null)
            {
                if (borderStyle == 0)
                    return alignmentStr;
                else
                    return alignmentStr + borderStyle;
            }
            else
            {
                string id = "S" + index + "-" + style.Name + "-" + alignmentStr;
                if (borderStyle == 0)
                    return id;
                else
                    return id + borderStyle;
            }
        }

        /// <summary>
        /// Writes one Style element whose ID comes from GetStyleID, so any cell built with the same
        /// arguments resolves to it. Alignment -1 writes no Horizontal attribute and leaves the
        /// spreadsheet's default; vertical centring is always set.
        /// </summary>
        private static void AddStyle(XmlWriter writer, Model.TextStyle style, int alignment, int borderStyle, int index)
        {
            string id = GetStyleID(style, alignment, borderStyle, index);
            writer.WriteStartElement("Style");
            writer.WriteAttributeString("ss", "ID", "urn:schemas-microsoft-com:office:spreadsheet", id);

            writer.WriteStartElement("Alignment");
            if (alignment == 0)
            {
                writer.WriteAttributeString("ss", "Horizontal", "urn:schemas-microsoft-com:office:spreadsheet", "Center");
            }
            else if (alignment == 1)
            {
                writer.WriteAttributeString("ss", "Horizontal", "urn:schemas-microsoft-com:office:spreadsheet", "Right");
            }
            writer.WriteAttributeString("ss", "Vertical", "urn:schemas-microsoft-com:office:spreadsheet", "Center");
            writer.WriteEndElement();

            // Border codes: 0 writes no Borders element; 1, 3 and 5 add a single bottom line; 2
            // adds a double bottom line; 4 and 5 add a top line. Codes 1 and 3 draw the same
            // border but get different IDs.
            if (borderStyle != 0)
            {
                writer.WriteStartElement("Borders");
                //bottom border

                if (borderStyle == 1 || borderStyle == 3 || borderStyle == 5)
                {
                    writer.WriteStartElement("Border");
                    writer.WriteAttributeString("ss", "Position", "urn:schemas-microsoft-com:office:spreadsheet", "Bottom");
                    writer.WriteAttributeString("ss", "LineStyle", "urn:schemas-microsoft-com:office:spreadsheet", "Continuous");
                    writer.WriteAttributeString("ss", "Weight", "urn:schemas-microsoft-com:office:spreadsheet", "1");
                    writer.WriteEndElement();
                }
                // Code 2 is what a value cell with a Double underline maps to in AddWorksheet.
                if (borderStyle == 2)
                {
                    writer.WriteStartElement("Border");
                    writer.WriteAttributeString("ss", "Position", "urn:schemas-microsoft-com:office:spreadsheet", "Bottom");
                    writer.WriteAttributeString("ss", "LineStyle", "urn:schemas-microsoft-com:office:spreadsheet", "Double");
                    writer.WriteAttributeString("ss", "Weight", "urn:schemas-microsoft-com:office:spreadsheet", "1");
                    writer.WriteEndElement();
                }
                if (borderStyle == 4 || borderStyle == 5)
                {
                    writer.WriteStartElement("Border");
                    writer.WriteAttributeString("ss", "Position", "urn:schemas-microsoft-com:office:spreadsheet", "Top");
                    writer.WriteAttributeString("ss", "LineStyle", "urn:schemas-microsoft-com:office:spreadsheet", "Continuous");
                    writer.WriteAttributeString("ss", "Weight", "urn:schemas-microsoft-com:office:spreadsheet", "1");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            // Without a text style, the font falls back to the same Times New Roman 9.75 used by
            // the Default style.
            writer.WriteStartElement("Font");
            if (style == null)
            {
                writer.WriteAttributeString("ss", "FontName", "urn:schemas-microsoft-com:office:spreadsheet", "Times New Roman");
                writer.WriteAttributeString("ss", "Size", "urn:schemas-microsoft-com:office:spreadsheet", "9.75");
            }
            else
            {
                writer.WriteAttributeString("ss", "FontName", "urn:schemas-microsoft-com:office:spreadsheet", style.Font.Name);
                // Point size is formatted with the invariant culture so a comma decimal separator
                // never reaches the XML.
                writer.WriteAttributeString("ss", "Size", "urn:schemas-microsoft-com:office:spreadsheet", style.Font.SizeInPoints.ToString(CultureInfo.InvariantCulture));
            }

            if (style != null)
            {
                if (style.Font.Bold)
                {
                    writer.WriteAttributeString("ss", "Bold", "urn:schemas-microsoft-com:office:spreadsheet", "1");
                }

                if (style.Font.Italic)
                {
                    writer.WriteAttributeString("ss", "Italic", "urn:schemas-microsoft-com:office:spreadsheet", "1");
                }

                if (style.Font.Underline)
                {
                    writer.WriteAttributeString("ss", "Underline", "urn:schemas-microsoft-com:office:spreadsheet", "Single");
                }
                // Drops the first four characters of the serialized colour and prefixes "#". The
                // serialized string must be at least four characters long, or Substring throws
                // ArgumentOutOfRangeException.
                writer.WriteAttributeString("ss", "Color", "urn:schemas-microsoft-com:office:spreadsheet", "#" + style.ForeColorSerialized.Substring(4));
            }
            writer.WriteEndElement();

            // A fill is written only when the background is not Transparent; otherwise the cell
            // keeps no Interior element.
            if (style != null && style.BackColor != System.Drawing.Color.Transparent)
            {
                writer.WriteStartElement("Interior");
                writer.WriteAttributeString("ss", "Color", "urn:schemas-microsoft-com:office:spreadsheet", "#" + style.BackColorSerialized.Substring(4));
                writer.WriteAttributeString("ss", "Pattern", "urn:schemas-microsoft-com:office:spreadsheet", "Solid");
                writer.WriteEndElement();
            }

            // Every generated style uses the Standard number format, which also applies to amounts
            // written with the Number type.
            writer.WriteStartElement("NumberFormat");
            writer.WriteAttributeString("ss", "Format", "urn:schemas-microsoft-com:office:spreadsheet", "Standard");
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Collects each document's distinct text styles by name, case-insensitively, from titles,
        /// header cells and value cells. When names repeat, the first style met wins. Then writes 3
        /// alignments × 6 border codes = 18 styles per name. Example: a document using 4 style
        /// names adds 72 Style elements.
        /// </summary>
        private static void AddStyles(XmlWriter writer, Model.ReportModel document, int index)
        {
            Hashtable styles = CollectionsUtil.CreateCaseInsensitiveHashtable();
            foreach (Model.TextLine item in document.Titles)
            {
                if (item.TextStyle != null && !styles.ContainsKey(item.TextStyle.Name))
                {
                    styles.Add(item.TextStyle.Name, item.TextStyle);
                }
            }

            foreach (Model.ColumnHeaderRow row in document.Table.ColumnHeaderRows)
            {
                foreach (Model.ColumnHeaderCell cell in row.Items)
                {
                    if (cell != null && cell.TextStyle != null && !styles.ContainsKey(cell.TextStyle.Name))
                    {
                        styles.Add(cell.TextStyle.Name, cell.TextStyle);
                    }
                }
            }

            foreach (Model.ValueRow row in document.Table.ValueRows)
            {
                foreach (Model.ValueCell cell in row.Items)
                {
                    if (cell != null && cell.TextStyle != null && !styles.ContainsKey(cell.TextStyle.Name))
                    {
                        styles.Add(cell.TextStyle.Name, cell.TextStyle);
                    }
                }
            }

            // Hashtable order is unspecified, which does not matter because each ID is independent
            // of position.
            foreach (string name in styles.Keys)
            {
                Model.TextStyle style = (Model.TextStyle)styles[name];
                for (int alignment = -1; alignment < 2; alignment++)
                {
                    for (int borderStyle = 0; borderStyle < 6; borderStyle++)
                    {
                        AddStyle(writer, style, alignment, borderStyle, index);
                    }
                }
            }
        }

        /// <summary>
        /// Builds an Excel header/footer string with &amp;L, &amp;C and &amp;R sections from the
        /// page info's three parts. "#Pages" sits before "#Page" in the alternation so the longer
        /// token wins; otherwise "#Pages" would become "&amp;Ps". Example: "Page #Page of #Pages"
        /// becomes "Page &amp;P of &amp;N". A null part makes Regex.Replace throw
        /// ArgumentNullException.
        /// </summary>
        private static string GetFormatString(Model.PageInfo info)
        {
            Regex regex = new Regex(@"&|\#Pages|\#Page|\#Date|\#Time", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            MatchEvaluator me = new MatchEvaluator(ReplaceVariables);

            return "&L" + regex.Replace(info.Left, me) + "&C" + regex.Replace(info.Center, me) + "&R" + regex.Replace(info.Right, me);
        }

        /// <summary>
        /// Maps each regex match to an Excel code. A literal &amp; is doubled so it is not read as
        /// the start of a code. Comparison ignores case to agree with the regex, so "#DATE" also
        /// becomes &amp;D.
        /// </summary>
        private static string ReplaceVariables(Match m)
        {
            if (StrEq(m.Value, "&")) return "&&";
            if (StrEq(m.Value, "#Page")) return "&P";
            if (StrEq(m.Value, "#Pages")) return "&N";
            if (StrEq(m.Value, "#Date")) return "&D";
            if (StrEq(m.Value, "#Time")) return "&T";
            return m.Value;
        }

        /// <summary>
        /// Case-insensitive comparison using the invariant culture, so results do not depend on the
        /// thread culture.
        /// </summary>
        private static bool StrEq(string str1, string str2)
        {
            return string.Compare(str1, str2, true, CultureInfo.InvariantCulture) == 0;
        }

        /// <summary>
        /// Writes one Worksheet element. The rows written here must appear in this order: titles,
        /// an optional spacer, headers, then values. The print-title range and page-break positions
        /// are counted from that order.
        /// </summary>
        private static void AddWorksheet(XmlWriter writer, Model.ReportModel document, string name, int index)
        {
            writer.WriteStartElement("Worksheet");
            writer.WriteAttributeString("ss", "Name", "urn:schemas-microsoft-com:office:spreadsheet", name);

            // Counts the rows to repeat on each printed page: one per title and one per header
            // row, plus the spacer row if it will be written.
            int colorRange = document.Titles.Count + document.Table.ColumnHeaderRows.Count;
            int titleHeight = document.TitleTop;
            foreach (Model.TextLine tl in document.Titles)
            {
                titleHeight += tl.Height;
            }
            // Gap between the bottom of the titles and ColumnTop. Example: TitleTop 10, two titles
            // of height 20 and ColumnTop 60 give 60 − 50 = 10. That is positive, so a spacer row
            // is counted, and with one header row the range is "=R1:R4".
            titleHeight = document.ColumnTop - titleHeight;
            if (titleHeight > 0)
                colorRange++;

            // With no titles, no header rows and no spacer, no Print_Titles name is written.
            if (colorRange > 0)
            {
                writer.WriteStartElement("Names");
                writer.WriteStartElement("NamedRange");
                writer.WriteAttributeString("ss", "Name", "urn:schemas-microsoft-com:office:spreadsheet", "Print_Titles");
                writer.WriteAttributeString("ss", "RefersTo", "urn:schemas-microsoft-com:office:spreadsheet", "=R1:R" + colorRange);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteStartElement("Table");

            // A column with a positive LeftOffset first gets an extra spacer column of that width.
            // colCount counts these physical columns. Example: three columns, only the second with
            // an offset, gives colCount 4.
            int colCount = 0;
            foreach (Model.ColumnInfo col in document.Table.Columns)
            {
                if (col.LeftOffset > 0)
                {
                    writer.WriteStartElement("Column");
                    writer.WriteAttributeString("ss", "Width", "urn:schemas-microsoft-com:office:spreadsheet", ConvertSize(col.LeftOffset).ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                    colCount++;
                }
                writer.WriteStartElement("Column");
                writer.WriteAttributeString("ss", "Width", "urn:schemas-microsoft-com:office:spreadsheet", ConvertSize(col.Width).ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
                colCount++;
            }

            int rowCount = 0;
            int lineTop = document.TitleTop;
            foreach (Model.TextLine tl in document.Titles)
            {
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Height", "urn:schemas-microsoft-com:office:spreadsheet", ConvertSize(tl.Height).ToString(CultureInfo.InvariantCulture));
                writer.WriteStartElement("Cell");
                // Each title spans every physical column. MergeAcross counts the extra cells, so
                // it is colCount − 1 and is omitted for a single column.
                if (colCount > 1)
                {
                    writer.WriteAttributeString("ss", "MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet", (colCount - 1) + "");
                }
                // Titles are always centred with no border, matching a style that AddStyles
                // declared for this document.
                writer.WriteAttributeString("ss", "StyleID", "urn:schemas-microsoft-com:office:spreadsheet", GetStyleID(tl.TextStyle, 0, 0, index));
                writer.WriteStartElement("Data");
                writer.WriteAttributeString("ss", "Type", "urn:schemas-microsoft-com:office:spreadsheet", "String");
                writer.WriteString(tl.Text);
                writer.WriteEndElement();
                // NamedCell ties the cell to the Print_Titles range declared above.
                writer.WriteStartElement("NamedCell");
                writer.WriteAttributeString("ss", "Name", "urn:schemas-microsoft-com:office:spreadsheet", "Print_Titles");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();

                lineTop += tl.Height;
                rowCount++;
            }
            // Repeats the gap computed for colorRange, so the spacer row here is written exactly
            // when it was counted there.
            lineTop = document.ColumnTop - lineTop;
            if (lineTop > 0)
            {
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Height", "urn:schemas-microsoft-com:office:spreadsheet", ConvertSize(lineTop).ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
                rowCount++;
            }

            foreach (Model.ColumnHeaderRow headerRow in document.Table.ColumnHeaderRows)
            {
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Height", "urn:schemas-microsoft-com:office:spreadsheet", ConvertSize(headerRow.Height).ToString(CultureInfo.InvariantCulture));
                // Each item j must have a Columns[j]; when that column has a LeftOffset, an empty
                // cell is written first so the cells line up with the spacer columns.
                for (int j = 0; j < headerRow.Items.Count; j++)
                {
                    if (((Model.ColumnInfo)document.Table.Columns[j]).LeftOffset > 0)
                    {
                        writer.WriteElementString("Cell", "");
                    }
                    Model.ColumnHeaderCell cell = headerRow[j];
                    if (cell == null)
                    {
                        writer.WriteElementString("Cell", "");
                    }
                    else
                    {
                        writer.WriteStartElement("Cell");
                        // Header border codes: top and bottom give 5, top only gives 4, bottom
                        // only gives 3, and none gives 0. All of these were declared by AddStyles.
                        int borderStyle = 0;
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
                        writer.WriteAttributeString("ss", "StyleID", "urn:schemas-microsoft-com:office:spreadsheet", GetStyleID(cell.TextStyle, cell.Alignment, borderStyle, index));
                        writer.WriteStartElement("Data");
                        writer.WriteAttributeString("ss", "Type", "urn:schemas-microsoft-com:office:spreadsheet", "String");
                        writer.WriteString(cell.Text);
                        writer.WriteEndElement();
                        writer.WriteStartElement("NamedCell");
                        writer.WriteAttributeString("ss", "Name", "urn:schemas-microsoft-com:office:spreadsheet", "Print_Titles");
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
                rowCount++;
            }

            // Collects page-break positions while rows are written, because they are written after
            // the Table element closes.
            ArrayList pagebreaks = new ArrayList();
            foreach (Model.ValueRow row in document.Table.ValueRows)
            {
                // Records the count of rows already written, taken before this row's optional
                // offset row. A break requested when nothing has been written yet is dropped.
                if (row.PageBreak && rowCount != 0)
                {
                    pagebreaks.Add(rowCount);
                }

                // A positive TopOffset becomes an empty row of that height above the value row.
                if (row.TopOffset > 0)
                {
                    writer.WriteStartElement("Row");
                    writer.WriteAttributeString("ss", "Height", "urn:schemas-microsoft-com:office:spreadsheet", ConvertSize(row.TopOffset).ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                    rowCount++;
                }

                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Height", "urn:schemas-microsoft-com:office:spreadsheet", ConvertSize(row.Height).ToString(CultureInfo.InvariantCulture));
                for (int j = 0; j < row.Items.Count; j++)
                {
                    if (((Model.ColumnInfo)document.Table.Columns[j]).LeftOffset > 0)
                    {
                        writer.WriteElementString("Cell", "");
                    }
                    Model.ValueCell cell = row[j];
                    if (cell == null)
                    {
                        writer.WriteElementString("Cell", "");
                    }
                    else
                    {
                        writer.WriteStartElement("Cell");
                        // Underline to border code: Single gives 1 and Full gives 3, both a single
                        // bottom line; Double gives 2, a double bottom line; anything else gives
                        // 0.
                        int underline = 0;
                        if (cell.Underline == Model.UnderlineStyle.Single)
                        {
                            underline = 1;
                        }
                        else if (cell.Underline == Model.UnderlineStyle.Double)
                        {
                            underline = 2;
                        }
                        else if (cell.Underline == Model.UnderlineStyle.Full)
                        {
                            underline = 3;
                        }
                        writer.WriteAttributeString("ss", "StyleID", "urn:schemas-microsoft-com:office:spreadsheet", GetStyleID(cell.TextStyle, cell.Alignment, underline, index));
                        writer.WriteStartElement("Data");
                        // Amounts are written as numbers so the spreadsheet can use them in
                        // calculations. The amount is turned into text with the invariant culture.
                        if (cell.HasAmount)
                        {
                            writer.WriteAttributeString("ss", "Type", "urn:schemas-microsoft-com:office:spreadsheet", "Number");
                            writer.WriteString(cell.Amount.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            writer.WriteAttributeString("ss", "Type", "urn:schemas-microsoft-com:office:spreadsheet", "String");
                            writer.WriteString(cell.Text);
                        }
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
                rowCount++;
            }
            // Closes Table; page setup follows in the Excel namespace with the x prefix.
            writer.WriteEndElement();

            writer.WriteStartElement("WorksheetOptions", "urn:schemas-microsoft-com:office:excel");
            writer.WriteStartElement("PageSetup");

            writer.WriteStartElement("Layout");
            writer.WriteAttributeString("x", "Orientation", "urn:schemas-microsoft-com:office:excel", document.Landscape ? "Landscape" : "Portrait");
            writer.WriteEndElement();

            // Fixed margins; the left and right margins are zero.
            writer.WriteStartElement("PageMargins");
            writer.WriteAttributeString("x", "Bottom", "urn:schemas-microsoft-com:office:excel", "0.56");
            writer.WriteAttributeString("x", "Left", "urn:schemas-microsoft-com:office:excel", "0");
            writer.WriteAttributeString("x", "Right", "urn:schemas-microsoft-com:office:excel", "0");
            writer.WriteAttributeString("x", "Top", "urn:schemas-microsoft-com:office:excel", "0.56");
            writer.WriteEndElement();

            writer.WriteStartElement("Header");
            writer.WriteAttributeString("x", "Margin", "urn:schemas-microsoft-com:office:excel", "0.12");
            writer.WriteAttributeString("x", "Data", "urn:schemas-microsoft-com:office:excel", GetFormatString(document.Header));

            writer.WriteEndElement();

            writer.WriteStartElement("Footer");
            writer.WriteAttributeString("x", "Margin", "urn:schemas-microsoft-com:office:excel", "0.19");
            writer.WriteAttributeString("x", "Data", "urn:schemas-microsoft-com:office:excel", GetFormatString(document.Footer));
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndElement();

            // The PageBreaks element is written only when at least one value row asked for a
            // break.
            if (pagebreaks.Count > 0)
            {
                writer.WriteStartElement("PageBreaks", "urn:schemas-microsoft-com:office:excel");
                writer.WriteStartElement("RowBreaks");
                for (int i = 0; i < pagebreaks.Count; i++)
                {
                    writer.WriteStartElement("RowBreak");
                    writer.WriteElementString("Row", pagebreaks[i].ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            // Closes the Worksheet element opened at the top of this method.
            writer.WriteEndElement();
        }

        /// <summary>
        /// 將 TelroNex Report Document 寫入 Excel 檔案到指定的 Stream 物件。
        /// </summary>
        /// <param name="stream">目標檔案 Stream</param>
        /// <param name="documents">TelroNex ReportDocument 的陣列</param>
        /// <param name="names">目標 Excel Sheet 名稱陣列，若無則傳入 null。</param>
        /// <exception cref="System.ArgumentNullException">stream, documents 傳入 null。</exception>
        public static void WriteExcelFile(Stream stream, Model.ReportModel[] documents, string[] names)
        {
            // Validates before writing anything, so a bad argument leaves the stream untouched.
            if (stream == null)
                throw new ArgumentNullException("stream");
            if (documents == null)
                throw new ArgumentNullException("documents");
            for (int i = 0; i < documents.Length; i++)
            {
                // Any null element throws. The parameter name reported is "document", not
                // "documents".
                if (documents[i] == null)
                    throw new ArgumentNullException("document");
            }

            // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute out
            // of the declaration.
            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = Formatting.Indented;

            writer.WriteStartDocument();
            // The mso-application instruction marks the XML as an Excel workbook for programs that
            // open it.
            writer.WriteProcessingInstruction("mso-application", "progid='Excel.Sheet'");
            writer.WriteStartElement("Workbook");
            writer.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:spreadsheet");
            writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
            writer.WriteAttributeString("xmlns", "x", null, "urn:schemas-microsoft-com:office:excel");
            writer.WriteAttributeString("xmlns", "x2", null, "http://schemas.microsoft.com/office/excel/2003/xml");
            writer.WriteAttributeString("xmlns", "ss", null, "urn:schemas-microsoft-com:office:spreadsheet");
            writer.WriteAttributeString("xmlns", "o", null, "urn:schemas-microsoft-com:office:office");
            writer.WriteAttributeString("xmlns", "html", null, "http://www.w3.org/TR/REC-html40");
            writer.WriteAttributeString("xmlns", "c", null, "urn:schemas-microsoft-com:office:component:spreadsheet");

            // All styles must come before the first Worksheet, so every document's styles are
            // written here before any sheet.
            writer.WriteStartElement("Styles");
            writer.WriteStartElement("Style");
            writer.WriteAttributeString("ss", "ID", "urn:schemas-microsoft-com:office:spreadsheet", "Default");
            writer.WriteAttributeString("ss", "Name", "urn:schemas-microsoft-com:office:spreadsheet", "Normal");
            writer.WriteStartElement("Alignment");
            writer.WriteAttributeString("ss", "Vertical", "urn:schemas-microsoft-com:office:spreadsheet", "Center");
            writer.WriteEndElement();
            writer.WriteStartElement("Font");
            writer.WriteAttributeString("ss", "FontName", "urn:schemas-microsoft-com:office:spreadsheet", "Times New Roman");
            writer.WriteAttributeString("ss", "Size", "urn:schemas-microsoft-com:office:spreadsheet", "9.75");
            writer.WriteEndElement();
            writer.WriteStartElement("NumberFormat");
            writer.WriteAttributeString("ss", "Format", "urn:schemas-microsoft-com:office:spreadsheet", "Standard");
            writer.WriteEndElement();
            writer.WriteEndElement();
            // Declares the 18 unstyled combinations used by cells with no text style. Index 0 is
            // arbitrary because GetStyleID ignores it when the style is null.
            for (int alignment = -1; alignment < 2; alignment++)
            {
                for (int borderStyle = 0; borderStyle < 6; borderStyle++)
                {
                    AddStyle(writer, null, alignment, borderStyle, 0);
                }
            }
            // Passes the sheet index, which AddWorksheet later receives for the same document.
            // Style IDs then match within a sheet and differ between sheets.
            for (int sheet = 0; sheet < documents.Length; sheet++)
            {
                AddStyles(writer, documents[sheet], sheet);
            }
            writer.WriteEndElement();

            // Replaces / \ ? * [ ] with spaces because Excel rejects them in sheet names. A name
            // matching another entry, ignoring case, gets its own index appended. Earlier entries
            // are already rewritten when later ones are checked. Example: {"A", "a"}: "A" matches
            // "a" and becomes "A0"; "a" no longer matches "A0" and stays. Entries must be
            // non-null.
            if (names != null)
            {
                for (int sheet = 0; sheet < names.Length; sheet++)
                {
                    string currentName = names[sheet];
                    currentName = currentName.Replace('/', ' ');
                    currentName = currentName.Replace('\\', ' ');
                    currentName = currentName.Replace('?', ' ');
                    currentName = currentName.Replace('*', ' ');
                    currentName = currentName.Replace('[', ' ');
                    currentName = currentName.Replace(']', ' ');
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (i != sheet && string.Compare(names[i], currentName, true, CultureInfo.InvariantCulture) == 0)
                        {
                            currentName += sheet;
                            break;
                        }
                    }
                    // Writes the adjusted name back into the caller's array, so the caller sees
                    // the final sheet names.
                    names[sheet] = currentName;
                }
            }
            for (int i = 0; i < documents.Length; i++)
            {
                // names must have at least as many entries as documents. Without names, sheets are
                // called Sheet0, Sheet1 and so on.
                AddWorksheet(writer, documents[i], (names == null ? "Sheet" + i : names[i]), i);
            }

            // Closes Workbook and flushes. The writer is not closed, so the stream stays open and
            // remains the caller's to close.
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
        }

        /// <summary>
        /// 將 TelroNex Report Document 寫入 Excel 檔案到指定的檔案位置。
        /// </summary>
        /// <param name="fileName">目標檔案位置</param>
        /// <param name="documents">TelroNex ReportDocument 的陣列</param>
        /// <param name="names">目標 Excel Sheet 名稱陣列，若無則傳入 null。</param>
        /// <exception cref="System.ArgumentNullException">fileName, documents 傳入 null。</exception>
        public static void WriteExcelFile(string fileName, Model.ReportModel[] documents, string[] names)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");
            if (documents == null)
                throw new ArgumentNullException("documents");

            // File.Create overwrites an existing file of that name.
            FileStream fs = File.Create(fileName);

            // The file is closed even if writing throws, which can leave a partly written file on
            // disk.
            try
            {
                WriteExcelFile(fs, documents, names);
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// 將 TelroNex Report Document 寫入 Excel 檔案到指定的檔案位置。
        /// </summary>
        /// <param name="fileName">目標檔案位置</param>
        /// <param name="document">TelroNex ReportDocument</param>
        /// <param name="name">目標 Excel Sheet 名稱，若無則傳入 null。</param>
        /// <exception cref="System.ArgumentNullException">fileName, document 傳入 null。</exception>
        public static void WriteExcelFile(string fileName, Model.ReportModel document, string name)
        {
            // Wraps a single document and name in arrays. A null name becomes a null array, so the
            // sheet is called Sheet0. A null document throws ArgumentNullException from the stream
            // overload's element check.
            WriteExcelFile(fileName, new Model.ReportModel[] { document }, name == null ? null : new string[] { name });
        }
    }
}
