// Stand-in helper (DevExpress.XtraPrinting.Native): writes a created document as PDF, each text brick placed where it stands on its page (Helvetica, WinAnsi).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraPrinting.Native
{
    public static class PdfDocumentWriter
    {
        private const float K = 0.72f; // hundredths of an inch to points

        public static void Write(Document document, Watermark watermark, Stream stream)
        {
            List<string> objects = new List<string>();
            // 1: catalog, 2: pages, 3: Helvetica, 4: Helvetica-Bold, then per page: page object and content stream.
            int pageCount = Math.Max(1, document.Pages.Count);
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int p = 0; p < pageCount; p++) kids.Append(5 + p * 2).Append(" 0 R ");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pageCount + " >>");
            // Only the two standard Type1 fonts, Helvetica and Helvetica-Bold, are referenced and
            // neither is embedded in this stub, so every text brick comes out in one of them
            // whatever its font; DevExpress PDF export writes the bricks in their own fonts.
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
            for (int p = 0; p < pageCount; p++)
            {
                Page page = p < document.Pages.Count ? document.Pages[p] : new Page(new SizeF(850, 1100), null);
                float w = page.PageSize.Width * K, h = page.PageSize.Height * K;
                string content = PageContent(page, watermark, h);
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + Num(w) + " " + Num(h) + "] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents " + (6 + p * 2) + " 0 R >>");
                objects.Add("<< /Length " + Encoding.ASCII.GetByteCount(content) + " >>\nstream\n" + content + "\nendstream");
            }
            Encoding enc = Encoding.ASCII;
            long start = stream.CanSeek ? stream.Position : 0;
            long pos = 0;
            List<long> offsets = new List<long>();
            Action<string> write = delegate (string s)
            {
                byte[] b = enc.GetBytes(s);
                stream.Write(b, 0, b.Length);
                pos += b.Length;
            };
            write("%PDF-1.4\n");
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pos);
                write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = pos;
            StringBuilder sb = new StringBuilder();
            sb.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (long off in offsets) sb.Append(off.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            write(sb.ToString());
        }

        private static string PageContent(Page page, Watermark watermark, float pageHeight)
        {
            StringBuilder sb = new StringBuilder();
            if (watermark != null && !string.IsNullOrEmpty(watermark.Text))
            {
                float size = watermark.Font != null ? watermark.Font.SizeInPoints : 48f;
                float cx = page.PageSize.Width * K / 2, cy = pageHeight / 2;
                float half = Estimate(watermark.Text, size) / 2;
                sb.Append("q 0.8 g BT /F2 ").Append(Num(size)).Append(" Tf 0.7071 0.7071 -0.7071 0.7071 ").Append(Num(cx - half * 0.7071f)).Append(' ').Append(Num(cy - half * 0.7071f))
                  .Append(" Tm (").Append(Escape(watermark.Text)).Append(") Tj ET Q\n");
            }
            foreach (Brick brick in page.Bricks)
            {
                VisualBrick visual = brick as VisualBrick;
                if (visual == null) continue;
                RectangleF r = brick.Rect;
                float left = r.Left * K, right = r.Right * K, top = pageHeight - r.Top * K, bottom = pageHeight - r.Bottom * K;
                if (visual.Sides != BorderSide.None)
                {
                    sb.Append("0.5 w ");
                    if ((visual.Sides & BorderSide.Left) != 0) Line(sb, left, top, left, bottom);
                    if ((visual.Sides & BorderSide.Top) != 0) Line(sb, left, top, right, top);
                    if ((visual.Sides & BorderSide.Right) != 0) Line(sb, right, top, right, bottom);
                    if ((visual.Sides & BorderSide.Bottom) != 0) Line(sb, left, bottom, right, bottom);
                }
                TextBrick text = brick as TextBrick;
                if (text == null || text.Text.Length == 0) continue;
                Font font = text.Font ?? PageRenderer.DefaultFont;
                float size = font.SizeInPoints;
                string fontName = font.Bold ? "/F2" : "/F1";
                PaddingInfo p = text.Padding;
                float k = 100f / p.Dpi * K;
                float x0 = left + p.Left * k, x1 = right - p.Right * k, y0 = top - p.Top * k, y1 = bottom + p.Bottom * k;
                string[] lines = text.Text.Replace("\r\n", "\n").Split('\n');
                float lineHeight = size * 1.15f;
                string name = text.TextAlignment.ToString();
                float blockHeight = lines.Length * lineHeight;
                float firstBaseline = name.StartsWith("Middle") ? y0 - ((y0 - y1) - blockHeight) / 2 - size
                    : name.StartsWith("Bottom") ? y1 + blockHeight - size : y0 - size;
                sb.Append("BT ").Append(fontName).Append(' ').Append(Num(size)).Append(" Tf\n");
                for (int i = 0; i < lines.Length; i++)
                {
                    // This stub guesses line widths for centered and right-aligned text from the
                    // character count, at 0.52 of the font size per character (10 characters at 8
                    // pt give 41.6 pt), whereas DevExpress measures the text.
                    float width = Estimate(lines[i], size);
                    float x = name.EndsWith("Center") ? (x0 + x1 - width) / 2 : name.EndsWith("Right") ? x1 - width : x0;
                    sb.Append("1 0 0 1 ").Append(Num(x)).Append(' ').Append(Num(firstBaseline - i * lineHeight)).Append(" Tm (").Append(Escape(lines[i])).Append(") Tj\n");
                }
                sb.Append("ET\n");
            }
            return sb.ToString();
        }

        private static void Line(StringBuilder sb, float x1, float y1, float x2, float y2)
        {
            sb.Append(Num(x1)).Append(' ').Append(Num(y1)).Append(" m ").Append(Num(x2)).Append(' ').Append(Num(y2)).Append(" l S\n");
        }

        /// <summary>Rough Helvetica width: about half the size per character.</summary>
        private static float Estimate(string s, float size)
        {
            return s.Length * size * 0.52f;
        }

        private static string Num(float f)
        {
            return f.ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static string Escape(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s)
            {
                // In this stub only printable ASCII and codes 160 to 255, written as three-digit
                // octal escapes for WinAnsi, pass through as text; a tab becomes a space and any
                // other character becomes '?', whereas DevExpress PDF export keeps Unicode text.
                if (ch == '(' || ch == ')' || ch == '\\') sb.Append('\\').Append(ch);
                else if (ch >= 32 && ch <= 126) sb.Append(ch);
                else if (ch >= 160 && ch <= 255) sb.Append('\\').Append(Convert.ToString(ch, 8).PadLeft(3, '0'));
                else if (ch == '\t') sb.Append(' ');
                else sb.Append('?');
            }
            return sb.ToString();
        }
    }
}
