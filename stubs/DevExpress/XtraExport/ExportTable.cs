// Stand-in for DevExpress export data: a grid's visible columns and display texts, with writers for the export formats.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace DevExpress.XtraExport
{
    public class ExportTable
    {
        private readonly List<string> myHeaders = new List<string>();
        private readonly List<string> myFields = new List<string>();
        private readonly List<string[]> myRows = new List<string[]>();

        public string Title { get; set; }
        public List<string> Headers { get { return myHeaders; } }
        /// <summary>Field names of the columns, used as XML element names.</summary>
        public List<string> Fields { get { return myFields; } }
        public List<string[]> Rows { get { return myRows; } }

        public void WriteText(string fileName, string separator)
        {
            using (StreamWriter w = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                if (myHeaders.Count > 0) w.WriteLine(string.Join(separator, myHeaders.ToArray()));
                foreach (string[] row in myRows) w.WriteLine(string.Join(separator, row));
            }
        }

        public void WriteHtml(string fileName)
        {
            using (StreamWriter w = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                w.WriteLine("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><title>"
                    + WebUtility.HtmlEncode(Title ?? string.Empty) + "</title></head><body>");
                w.WriteLine("<table border=\"1\" cellspacing=\"0\" cellpadding=\"2\">");
                if (myHeaders.Count > 0)
                {
                    w.Write("<tr>");
                    foreach (string h in myHeaders) w.Write("<th>" + WebUtility.HtmlEncode(h) + "</th>");
                    w.WriteLine("</tr>");
                }
                foreach (string[] row in myRows)
                {
                    w.Write("<tr>");
                    foreach (string c in row) w.Write("<td>" + (c.Length == 0 ? "&nbsp;" : WebUtility.HtmlEncode(c)) + "</td>");
                    w.WriteLine("</tr>");
                }
                w.WriteLine("</table></body></html>");
            }
        }

        private static string RtfEscape(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s)
            {
                if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
                else if (ch > 127) sb.Append("\\u").Append((int)(short)ch).Append('?');
                else if (ch == '\n') sb.Append("\\line ");
                else if (ch != '\r') sb.Append(ch);
            }
            return sb.ToString();
        }

        public void WriteRtf(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Tahoma;}}\\fs16\n");
            List<string[]> all = new List<string[]>();
            if (myHeaders.Count > 0) all.Add(myHeaders.ToArray());
            all.AddRange(myRows);
            for (int r = 0; r < all.Count; r++)
            {
                bool header = r == 0 && myHeaders.Count > 0;
                sb.Append("\\trowd\\trgaph60");
                for (int c = 1; c <= Math.Max(1, all[r].Length); c++) sb.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs\\cellx").Append(c * 1800);
                sb.Append('\n');
                foreach (string cell in all[r]) sb.Append("\\pard\\intbl ").Append(header ? "\\b " : "").Append(RtfEscape(cell)).Append(header ? "\\b0" : "").Append("\\cell ");
                sb.Append("\\row\n");
            }
            sb.Append("}");
            File.WriteAllText(fileName, sb.ToString(), Encoding.ASCII);
        }

        private static string XmlName(string s, int index)
        {
            if (string.IsNullOrEmpty(s)) return "Column" + index;
            return XmlConvert.EncodeLocalName(s);
        }

        /// <summary>Writes &lt;Rows&gt;&lt;Row&gt;&lt;Field&gt;text&lt;/Field&gt;...&lt;/Row&gt;&lt;/Rows&gt;.</summary>
        public void WriteXml(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                w.WriteStartElement("Rows");
                foreach (string[] row in myRows)
                {
                    w.WriteStartElement("Row");
                    for (int c = 0; c < row.Length; c++)
                    {
                        string name = c < myFields.Count ? myFields[c] : (c < myHeaders.Count ? myHeaders[c] : null);
                        w.WriteElementString(XmlName(name, c), row[c]);
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        /// <summary>Writes an Excel 2003 XML workbook, which Excel opens as a .xls file.</summary>
        public void WriteXls(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\"?>");
            sb.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            sb.AppendLine("<Worksheet ss:Name=\"Sheet1\"><Table>");
            if (myHeaders.Count > 0) AppendSpreadsheetRow(sb, myHeaders.ToArray());
            foreach (string[] row in myRows) AppendSpreadsheetRow(sb, row);
            sb.AppendLine("</Table></Worksheet></Workbook>");
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }

        private static void AppendSpreadsheetRow(StringBuilder sb, string[] cells)
        {
            sb.Append("<Row>");
            foreach (string c in cells) sb.Append("<Cell><Data ss:Type=\"String\">").Append(SecurityElement.Escape(c)).Append("</Data></Cell>");
            sb.AppendLine("</Row>");
        }

        /// <summary>Writes a minimal Office Open XML workbook with one sheet of inline strings.</summary>
        public void WriteXlsx(string fileName)
        {
            if (File.Exists(fileName)) File.Delete(fileName);
            using (ZipArchive zip = ZipFile.Open(fileName, ZipArchiveMode.Create))
            {
                AddEntry(zip, "[Content_Types].xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                AddEntry(zip, "_rels/.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                AddEntry(zip, "xl/workbook.xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">"
                    + "<sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                AddEntry(zip, "xl/_rels/workbook.xml.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
                int first = 1;
                if (myHeaders.Count > 0) AppendXlsxRow(sb, first++, myHeaders.ToArray());
                for (int r = 0; r < myRows.Count; r++) AppendXlsxRow(sb, r + first, myRows[r]);
                sb.Append("</sheetData></worksheet>");
                AddEntry(zip, "xl/worksheets/sheet1.xml", sb.ToString());
            }
        }

        private static void AppendXlsxRow(StringBuilder sb, int rowNumber, string[] cells)
        {
            sb.Append("<row r=\"").Append(rowNumber).Append("\">");
            foreach (string c in cells)
                sb.Append("<c t=\"inlineStr\"><is><t xml:space=\"preserve\">").Append(SecurityElement.Escape(c)).Append("</t></is></c>");
            sb.Append("</row>");
        }

        private static void AddEntry(ZipArchive zip, string name, string content)
        {
            ZipArchiveEntry entry = zip.CreateEntry(name);
            using (StreamWriter w = new StreamWriter(entry.Open(), new UTF8Encoding(false)))
                w.Write(content);
        }

        /// <summary>Writes a plain PDF listing the rows as fixed-width text lines (Courier), 60 lines a page.</summary>
        public void WritePdf(string fileName)
        {
            List<string> lines = new List<string>();
            int cols = myHeaders.Count;
            int[] widths = new int[cols];
            for (int c = 0; c < cols; c++)
            {
                widths[c] = myHeaders[c].Length;
                foreach (string[] row in myRows) if (c < row.Length) widths[c] = Math.Max(widths[c], row[c].Length);
                widths[c] = Math.Min(widths[c], 40);
            }
            lines.Add(FormatLine(myHeaders.ToArray(), widths));
            foreach (string[] row in myRows) lines.Add(FormatLine(row, widths));

            const int linesPerPage = 60;
            int pages = Math.Max(1, (lines.Count + linesPerPage - 1) / linesPerPage);
            List<string> objects = new List<string>();
            // 1: catalog, 2: pages, 3: font, then per page: page object and content stream.
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int p = 0; p < pages; p++) kids.Append(4 + p * 2).Append(" 0 R ");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>");
            for (int p = 0; p < pages; p++)
            {
                StringBuilder content = new StringBuilder();
                content.Append("BT /F1 8 Tf 30 810 Td 11 TL\n");
                for (int i = p * linesPerPage; i < Math.Min(lines.Count, (p + 1) * linesPerPage); i++)
                    content.Append('(').Append(PdfEscape(lines[i])).Append(") '\n");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + p * 2) + " 0 R >>");
                objects.Add("<< /Length " + Encoding.ASCII.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }
            using (MemoryStream ms = new MemoryStream())
            {
                List<long> offsets = new List<long>();
                WriteAscii(ms, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(ms.Position);
                    WriteAscii(ms, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                long xref = ms.Position;
                StringBuilder sb = new StringBuilder();
                sb.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
                foreach (long off in offsets) sb.Append(off.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
                sb.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
                WriteAscii(ms, sb.ToString());
                File.WriteAllBytes(fileName, ms.ToArray());
            }
        }

        private static string FormatLine(string[] cells, int[] widths)
        {
            StringBuilder sb = new StringBuilder();
            for (int c = 0; c < widths.Length; c++)
            {
                string s = c < cells.Length ? cells[c] : string.Empty;
                if (s.Length > widths[c]) s = s.Substring(0, widths[c]);
                sb.Append(s.PadRight(widths[c] + 2));
            }
            return sb.ToString().TrimEnd();
        }

        private static string PdfEscape(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s)
            {
                if (ch == '(' || ch == ')' || ch == '\\') sb.Append('\\').Append(ch);
                else if (ch < 32 || ch > 126) sb.Append('?');
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        private static void WriteAscii(Stream s, string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            s.Write(b, 0, b.Length);
        }
    }
}
