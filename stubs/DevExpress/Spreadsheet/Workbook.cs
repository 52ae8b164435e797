// Stand-in for DevExpress Spreadsheet Workbook: sheets, styles and options; SaveDocument writes the
// cells as an Excel 2003 XML spreadsheet (values, number formats, bold, wrapping, alignment,
// merged cells, column widths and row heights). A formula is written as its text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace DevExpress.Spreadsheet
{
    public class Workbook : IDisposable
    {
        private const string Ss = "urn:schemas-microsoft-com:office:spreadsheet";
        private readonly WorksheetCollection mySheets = new WorksheetCollection();
        private readonly StyleCollection myStyles = new StyleCollection();
        private readonly WorkbookOptions myOptions = new WorkbookOptions();

        public WorksheetCollection Worksheets { get { return mySheets; } }
        public StyleCollection Styles { get { return myStyles; } }
        public WorkbookOptions Options { get { return myOptions; } }

        /// <summary>
        /// Always writes Excel 2003 XML whatever the file extension, whereas DevExpress picks the
        /// format from the extension, such as .xlsx or .xls.
        /// </summary>
        public void SaveDocument(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", Ss);
                w.WriteAttributeString("xmlns", "ss", null, Ss);

                // One style per distinct cell look; "Default" carries the Normal style's font.
                Dictionary<string, string> styleIds = new Dictionary<string, string>();
                w.WriteStartElement("Styles", Ss);
                WriteStyle(w, "Default", false, false, HorizontalAlignment.General, null, BorderLineStyle.None);
                for (int i = 0; i < mySheets.Count; i++)
                    foreach (CellData d in mySheets[i].CellsData.Values)
                    {
                        string key = StyleKey(d);
                        if (!styleIds.ContainsKey(key))
                        {
                            string id = "s" + (styleIds.Count + 1);
                            styleIds[key] = id;
                            WriteStyle(w, id, d.Bold, d.WrapText, d.Horizontal, d.NumberFormat, d.Border);
                        }
                    }
                w.WriteEndElement();

                for (int i = 0; i < mySheets.Count; i++)
                    WriteSheet(w, mySheets[i], styleIds);

                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }

        /// <summary>
        /// Releases nothing here, while the DevExpress Workbook frees the document it holds.
        /// </summary>
        public void Dispose() { }

        private static string StyleKey(CellData d)
        {
            return string.Format("{0}|{1}|{2}|{3}|{4}", d.Bold, d.WrapText, d.Horizontal, d.NumberFormat, d.Border);
        }

        private void WriteStyle(XmlWriter w, string id, bool bold, bool wrap, HorizontalAlignment horizontal, string numberFormat, BorderLineStyle border)
        {
            Font normal = myStyles["Normal"].Font;
            w.WriteStartElement("Style", Ss);
            w.WriteAttributeString("ID", Ss, id);
            w.WriteStartElement("Font", Ss);
            w.WriteAttributeString("FontName", Ss, normal.Name);
            w.WriteAttributeString("Size", Ss, normal.Size.ToString(CultureInfo.InvariantCulture));
            if (bold || normal.Bold)
                w.WriteAttributeString("Bold", Ss, "1");
            w.WriteEndElement();
            if (wrap || horizontal != HorizontalAlignment.General)
            {
                w.WriteStartElement("Alignment", Ss);
                if (horizontal != HorizontalAlignment.General)
                    w.WriteAttributeString("Horizontal", Ss, horizontal.ToString());
                if (wrap)
                    w.WriteAttributeString("WrapText", Ss, "1");
                w.WriteEndElement();
            }
            if (border != BorderLineStyle.None)
            {
                w.WriteStartElement("Borders", Ss);
                foreach (string position in new string[] { "Left", "Top", "Right", "Bottom" })
                {
                    w.WriteStartElement("Border", Ss);
                    w.WriteAttributeString("Position", Ss, position);
                    w.WriteAttributeString("LineStyle", Ss, "Continuous");
                    // Every line style is written as a continuous line, so Dashed, Dotted, Double
                    // and Hair come out as solid thin lines, unlike DevExpress, which keeps the
                    // chosen style.
                    w.WriteAttributeString("Weight", Ss, border == BorderLineStyle.Medium ? "2" : border == BorderLineStyle.Thick ? "3" : "1");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            if (!string.IsNullOrEmpty(numberFormat))
            {
                w.WriteStartElement("NumberFormat", Ss);
                w.WriteAttributeString("Format", Ss, numberFormat);
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        private void WriteSheet(XmlWriter w, Worksheet sheet, Dictionary<string, string> styleIds)
        {
            w.WriteStartElement("Worksheet", Ss);
            w.WriteAttributeString("Name", Ss, sheet.Name);
            w.WriteStartElement("Table", Ss);

            List<int> columns = new List<int>(sheet.ColumnWidths.Keys);
            columns.Sort();
            foreach (int c in columns)
            {
                w.WriteStartElement("Column", Ss);
                w.WriteAttributeString("Index", Ss, (c + 1).ToString(CultureInfo.InvariantCulture));
                // A character is taken as about 7 points wide.
                w.WriteAttributeString("Width", Ss, (sheet.ColumnWidths[c] * 7).ToString(CultureInfo.InvariantCulture));
                w.WriteEndElement();
            }

            Dictionary<long, Range> mergeStarts = new Dictionary<long, Range>();
            HashSet<long> mergedAway = new HashSet<long>();
            foreach (Range m in sheet.Merged)
            {
                mergeStarts[Worksheet.Key(m.TopRowIndex, m.LeftColumnIndex)] = m;
                for (int r = m.TopRowIndex; r <= m.BottomRowIndex; r++)
                    for (int c = m.LeftColumnIndex; c <= m.RightColumnIndex; c++)
                        if (r != m.TopRowIndex || c != m.LeftColumnIndex)
                            mergedAway.Add(Worksheet.Key(r, c));
            }

            SortedDictionary<int, SortedDictionary<int, CellData>> rows = new SortedDictionary<int, SortedDictionary<int, CellData>>();
            foreach (KeyValuePair<long, CellData> kv in sheet.CellsData)
            {
                if (mergedAway.Contains(kv.Key))
                    continue;
                int r = (int)(kv.Key >> 20);
                int c = (int)(kv.Key & 0xFFFFF);
                if (!rows.ContainsKey(r))
                    rows[r] = new SortedDictionary<int, CellData>();
                rows[r][c] = kv.Value;
            }
            foreach (int r in sheet.RowHeights.Keys)
                if (!rows.ContainsKey(r))
                    rows[r] = new SortedDictionary<int, CellData>();

            foreach (KeyValuePair<int, SortedDictionary<int, CellData>> row in rows)
            {
                w.WriteStartElement("Row", Ss);
                w.WriteAttributeString("Index", Ss, (row.Key + 1).ToString(CultureInfo.InvariantCulture));
                double height;
                if (sheet.RowHeights.TryGetValue(row.Key, out height))
                    w.WriteAttributeString("Height", Ss, height.ToString(CultureInfo.InvariantCulture));
                foreach (KeyValuePair<int, CellData> cell in row.Value)
                {
                    CellData d = cell.Value;
                    w.WriteStartElement("Cell", Ss);
                    w.WriteAttributeString("Index", Ss, (cell.Key + 1).ToString(CultureInfo.InvariantCulture));
                    w.WriteAttributeString("StyleID", Ss, styleIds[StyleKey(d)]);
                    Range merge;
                    if (mergeStarts.TryGetValue(Worksheet.Key(row.Key, cell.Key), out merge))
                    {
                        if (merge.ColumnCount > 1)
                            w.WriteAttributeString("MergeAcross", Ss, (merge.ColumnCount - 1).ToString(CultureInfo.InvariantCulture));
                        if (merge.RowCount > 1)
                            w.WriteAttributeString("MergeDown", Ss, (merge.RowCount - 1).ToString(CultureInfo.InvariantCulture));
                    }
                    object value = d.Formula != null ? d.Formula : d.Value;
                    if (value != null)
                    {
                        w.WriteStartElement("Data", Ss);
                        if (value is DateTime)
                        {
                            w.WriteAttributeString("Type", Ss, "DateTime");
                            w.WriteString(((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                        }
                        else if (value is double || value is int || value is decimal || value is float || value is long)
                        {
                            w.WriteAttributeString("Type", Ss, "Number");
                            w.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
                        }
                        else if (value is bool)
                        {
                            w.WriteAttributeString("Type", Ss, "Boolean");
                            w.WriteString((bool)value ? "1" : "0");
                        }
                        else
                        {
                            w.WriteAttributeString("Type", Ss, "String");
                            w.WriteString(Convert.ToString(value, myOptions.Culture));
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }

            w.WriteEndElement();
            w.WriteStartElement("WorksheetOptions", "urn:schemas-microsoft-com:office:excel");
            w.WriteElementString("Zoom", "urn:schemas-microsoft-com:office:excel", sheet.ActiveView.Zoom.ToString(CultureInfo.InvariantCulture));
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }
}
