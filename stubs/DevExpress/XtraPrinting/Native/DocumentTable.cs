// Stand-in helper (DevExpress.XtraPrinting.Native): turns a created document into rows of texts (bricks on one line, left to right) for the table exports.
using System;
using System.Collections.Generic;
using DevExpress.XtraExport;

namespace DevExpress.XtraPrinting.Native
{
    public static class DocumentTable
    {
        public static ExportTable Create(Document document)
        {
            ExportTable table = new ExportTable();
            table.Title = document.Name;
            foreach (Page page in document.Pages)
            {
                List<TextBrick> bricks = new List<TextBrick>();
                foreach (Brick b in page.Bricks)
                {
                    TextBrick t = b as TextBrick;
                    if (t != null && t.Text.Length > 0) bricks.Add(t);
                }
                bricks.Sort(delegate (TextBrick x, TextBrick y)
                {
                    int c = Math.Round(x.Rect.Y).CompareTo(Math.Round(y.Rect.Y));
                    return c != 0 ? c : x.Rect.X.CompareTo(y.Rect.X);
                });
                List<string> row = null;
                float rowY = float.MinValue;
                foreach (TextBrick t in bricks)
                {
                    // Bricks whose tops lie within 3 hundredths of an inch share a line.
                    if (row == null || Math.Abs(t.Rect.Y - rowY) > 3f)
                    {
                        if (row != null) table.Rows.Add(row.ToArray());
                        row = new List<string>();
                        rowY = t.Rect.Y;
                    }
                    row.Add(t.Text);
                }
                if (row != null) table.Rows.Add(row.ToArray());
            }
            return table;
        }
    }
}
