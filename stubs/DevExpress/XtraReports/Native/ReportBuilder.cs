// Stand-in report engine (DevExpress.XtraReports.Native): walks a report's bands over its data rows (groups, detail reports, summaries),
// raises the controls' print events and places their texts as bricks on pages of the report's PrintingSystem.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Native
{
    public class ReportBuilder
    {
        /// <summary>One report or detail report band being printed: its rows, its member path and the current row.</summary>
        private class Context
        {
            public XtraReportBase Base;
            public object Source;
            public string Path;
            public IList Rows;
            public int Index;
            public List<GroupHeaderBand> Groups = new List<GroupHeaderBand>();
            public int[] GroupStart;
            public List<object> PageRows = new List<object>();
            public object Row { get { return Rows != null && Index >= 0 && Index < Rows.Count ? Rows[Index] : null; } }
        }

        private readonly XtraReport myReport;
        private readonly List<Context> myContexts = new List<Context>();
        private readonly List<KeyValuePair<TextBrick, XRControl>> myPrintOnPage = new List<KeyValuePair<TextBrick, XRControl>>();
        private Document myDocument;
        private Page myPage;
        private SizeF myPageSize;
        private Margins myMargins;
        private float myY, myBodyTop, myBodyBottom;
        private PageHeaderBand myPageHeader;
        private PageFooterBand myPageFooter;
        private TopMarginBand myTopMargin;
        private BottomMarginBand myBottomMargin;

        private ReportBuilder(XtraReport report)
        {
            myReport = report;
        }

        public static void Build(XtraReport report)
        {
            new ReportBuilder(report).Run();
        }

        private void Run()
        {
            PrintingSystem ps = myReport.PrintingSystem;
            ps.ClearContent();
            myDocument = ps.Document;
            myDocument.Name = string.IsNullOrEmpty(myReport.DisplayName) ? "Document" : myReport.DisplayName;
            myPageSize = new SizeF(myReport.PageWidth, myReport.PageHeight);
            myMargins = myReport.Margins;
            myPageHeader = myReport.Bands[BandKind.PageHeader] as PageHeaderBand;
            myPageFooter = myReport.Bands[BandKind.PageFooter] as PageFooterBand;
            myTopMargin = myReport.Bands[BandKind.TopMargin] as TopMarginBand;
            myBottomMargin = myReport.Bands[BandKind.BottomMargin] as BottomMarginBand;
            try
            {
                NewPage();
                ProcessBase(myReport, null);
                ClosePage();
                for (int p = 0; p < myDocument.Pages.Count; p++)
                    foreach (KeyValuePair<TextBrick, XRControl> pair in myPrintOnPage)
                        if (myDocument.Pages[p].Bricks.Contains(pair.Key))
                        {
                            XRControl c = pair.Value;
                            string saved = c.Text;
                            c.Text = pair.Key.Text;
                            c.OnPrintOnPage(new PrintOnPageEventArgs(p, myDocument.Pages.Count));
                            pair.Key.Text = c.Text;
                            c.Text = saved;
                        }
            }
            finally
            {
                SetRowsNull(myReport);
            }
            ps.EndDocument();
        }

        private static void SetRowsNull(XtraReportBase rb)
        {
            rb.CurrentRow = null;
            rb.CurrentIndex = -1;
            foreach (Band b in rb.Bands)
                if (b is XtraReportBase) SetRowsNull((XtraReportBase)b);
        }

        #region Pages

        private void NewPage()
        {
            myPage = new Page(myPageSize, myMargins);
            myDocument.Pages.Add(myPage);
            foreach (Context c in myContexts) c.PageRows.Clear();
            myBodyBottom = myPageSize.Height - myMargins.Bottom - (Printable(myPageFooter) ? myPageFooter.HeightF : 0);
            if (Printable(myTopMargin)) PrintBandAt(myTopMargin, Math.Max(0, myMargins.Top - myTopMargin.HeightF));
            myY = myMargins.Top;
            if (Printable(myPageHeader) && PrintBandAt(myPageHeader, myY)) myY += myPageHeader.HeightF;
            myBodyTop = myY;
        }

        private void ClosePage()
        {
            if (Printable(myPageFooter)) PrintBandAt(myPageFooter, myPageSize.Height - myMargins.Bottom - myPageFooter.HeightF);
            if (Printable(myBottomMargin)) PrintBandAt(myBottomMargin, myPageSize.Height - myMargins.Bottom);
        }

        private static bool Printable(Band band)
        {
            return band != null && band.Visible;
        }

        #endregion

        #region Data

        private static object SourceKey(object source)
        {
            DataTable t = source as DataTable;
            if (t == null && source is DataView) t = ((DataView)source).Table;
            return t != null && t.DataSet != null ? t.DataSet : source;
        }

        private static IList FirstList(object source, string member, out string path)
        {
            path = member;
            DataSet ds = source as DataSet;
            if (ds != null)
            {
                if (ds.Tables.Count == 0) return new object[0];
                string[] parts = member.Length == 0 ? new string[0] : member.Split('.');
                DataTable table = parts.Length > 0 && ds.Tables.Contains(parts[0]) ? ds.Tables[parts[0]] : ds.Tables[0];
                if (parts.Length <= 1) return table.DefaultView;
                object row = table.DefaultView.Count > 0 ? table.DefaultView[0] : null;
                return ChildList(row, parts, 1);
            }
            if (source is DataTable) return ((DataTable)source).DefaultView;
            if (source is IListSource) return ((IListSource)source).GetList();
            if (source is IList) return (IList)source;
            if (source is IEnumerable)
            {
                ArrayList list = new ArrayList();
                foreach (object o in (IEnumerable)source) list.Add(o);
                return list;
            }
            path = string.Empty;
            return new object[] { source };
        }

        /// <summary>Follows relations parts[from..] from a row: each but the last to its first child row, the last to the child rows.</summary>
        private static IList ChildList(object row, string[] parts, int from)
        {
            for (int i = from; i < parts.Length; i++)
            {
                DataRowView view = row as DataRowView;
                if (view == null) return new object[0];
                DataRelation rel = view.Row.Table.ChildRelations.Contains(parts[i]) ? view.Row.Table.ChildRelations[parts[i]] : null;
                if (rel == null) return new object[0];
                DataView children = view.CreateChildView(rel);
                if (i == parts.Length - 1) return children;
                row = children.Count > 0 ? children[0] : null;
            }
            return new object[0];
        }

        private static bool StartsWithPath(string member, string path)
        {
            return path.Length == 0 || member.StartsWith(path + ".", StringComparison.OrdinalIgnoreCase);
        }

        private Context CreateContext(XtraReportBase rb, Context parent)
        {
            Context ctx = new Context();
            ctx.Base = rb;
            ctx.Source = rb.DataSource ?? (parent != null ? parent.Source : null);
            ctx.Path = rb.DataMember;
            if (ctx.Source == null)
                ctx.Rows = null;
            else if (parent != null && parent.Row != null && rb.DataSource == null && ctx.Path.Length > 0
                && parent.Path.Length > 0 && StartsWithPath(ctx.Path, parent.Path))
                ctx.Rows = ChildList(parent.Row, ctx.Path.Substring(parent.Path.Length + 1).Split('.'), 0);
            else if (parent != null && rb.DataSource == null && ctx.Path.Length == 0)
            {
                // A detail report without a member prints once, on its parent's row.
                ctx.Rows = new object[] { parent.Row };
                ctx.Path = parent.Path;
            }
            else
            {
                string path;
                ctx.Rows = FirstList(ctx.Source, ctx.Path, out path);
                ctx.Path = path;
            }
            foreach (Band b in rb.Bands)
                if (b is GroupHeaderBand) ctx.Groups.Add((GroupHeaderBand)b);
            // Outer groups (higher level) first.
            ctx.Groups.Sort(delegate (GroupHeaderBand x, GroupHeaderBand y) { return y.Level.CompareTo(x.Level); });
            ctx.GroupStart = new int[ctx.Groups.Count];
            return ctx;
        }

        /// <summary>Reads a data member ("Table.Relation.Column" or "Column") from a row; relations lead to the first child or the parent row.</summary>
        private static object Navigate(object row, string member)
        {
            if (row == null) return null;
            string[] parts = member.Split('.');
            DataRowView view = row as DataRowView;
            DataRow dataRow = view != null ? view.Row : row as DataRow;
            int start = 0;
            if (dataRow != null && parts.Length > 1 && string.Compare(parts[0], dataRow.Table.TableName, true) == 0
                && !dataRow.Table.ChildRelations.Contains(parts[0]) && !dataRow.Table.ParentRelations.Contains(parts[0]))
                start = 1;
            object current = (object)dataRow ?? row;
            for (int i = start; i < parts.Length - 1 && current != null; i++)
            {
                DataRow r = current as DataRow;
                if (r != null)
                {
                    if (r.Table.ChildRelations.Contains(parts[i]))
                    {
                        DataRow[] children = r.GetChildRows(r.Table.ChildRelations[parts[i]]);
                        current = children.Length > 0 ? children[0] : null;
                    }
                    else if (r.Table.ParentRelations.Contains(parts[i]))
                        current = r.GetParentRow(r.Table.ParentRelations[parts[i]]);
                    else
                        current = null;
                }
                else
                    current = XtraReportBase.GetValue(current, parts[i]);
            }
            return XtraReportBase.GetValue(current, parts[parts.Length - 1]);
        }

        private object ResolveContextValue(XRBinding binding, out Context owner)
        {
            string member = binding.DataMember ?? string.Empty;
            object key = SourceKey(binding.DataSource ?? myReport.DataSource);
            owner = null;
            for (int i = myContexts.Count - 1; i >= 0; i--)
            {
                Context ctx = myContexts[i];
                if (ctx.Source == null || SourceKey(ctx.Source) != key || !StartsWithPath(member, ctx.Path)) continue;
                owner = ctx;
                return Navigate(ctx.Row, ctx.Path.Length == 0 ? member : member.Substring(ctx.Path.Length + 1));
            }
            // Another table of the data source: its first row.
            object source = binding.DataSource ?? myReport.DataSource;
            if (source == null) return null;
            string path;
            string[] parts = member.Split('.');
            IList rows = FirstList(source, parts.Length > 1 ? parts[0] : string.Empty, out path);
            if (rows.Count == 0) return null;
            return Navigate(rows[0], path.Length > 0 && StartsWithPath(member, path) ? member.Substring(path.Length + 1) : member);
        }

        #endregion

        #region Text

        internal static string Format(object value, string format)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            if (string.IsNullOrEmpty(format)) return value.ToString();
            if (format.IndexOf('{') >= 0)
            {
                try { return string.Format(format, value); }
                catch (FormatException) { return value.ToString(); }
            }
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString(format, null) : value.ToString();
        }

        private object Summary(XRLabel label, XRBinding binding, Context ctx)
        {
            XRSummary s = label.Summary;
            List<object> rows = new List<object>();
            if (ctx != null && ctx.Rows != null)
            {
                int from = 0, to = ctx.Rows.Count - 1;
                Band band = label.Band;
                bool ahead = band is GroupHeaderBand || band is GroupFooterBand || band is ReportHeaderBand || band is ReportFooterBand;
                if (s.Running == SummaryRunning.Page)
                    rows.AddRange(ctx.PageRows);
                else
                {
                    if (s.Running == SummaryRunning.Group && ctx.Groups.Count > 0)
                    {
                        int g = ctx.Groups.Count - 1;
                        int level = band is GroupHeaderBand ? ((GroupHeaderBand)band).Level : band is GroupFooterBand ? ((GroupFooterBand)band).Level : -1;
                        for (int i = 0; i < ctx.Groups.Count; i++) if (ctx.Groups[i].Level == level) g = i;
                        from = ctx.GroupStart[g];
                        to = GroupEnd(ctx, g, from);
                    }
                    if (!ahead) to = Math.Min(to, ctx.Index);
                    for (int i = from; i <= to && i < ctx.Rows.Count; i++) rows.Add(ctx.Rows[i]);
                }
            }
            string member = binding.DataMember ?? string.Empty;
            string rest = ctx == null || ctx.Path.Length == 0 ? member : member.Substring(Math.Min(member.Length, ctx.Path.Length + 1));
            if (s.Func == SummaryFunc.Count) return rows.Count;
            if (s.Func == SummaryFunc.RecordNumber) return ctx == null ? 0 : ctx.Index + 1;
            decimal sum = 0, min = 0, max = 0;
            int n = 0;
            foreach (object row in rows)
            {
                object v = Navigate(row, rest);
                if (v == null || v == DBNull.Value) continue;
                decimal d;
                try { d = System.Convert.ToDecimal(v); }
                catch (Exception) { continue; }
                if (n == 0 || d < min) min = d;
                if (n == 0 || d > max) max = d;
                sum += d;
                n++;
            }
            switch (s.Func)
            {
                case SummaryFunc.Avg: return n == 0 ? 0m : sum / n;
                case SummaryFunc.Min: return min;
                case SummaryFunc.Max: return max;
                default: return sum;
            }
        }

        /// <summary>Sets the bound properties of the control from the current rows.</summary>
        private void ApplyBindings(XRControl c)
        {
            foreach (XRBinding b in c.DataBindings)
            {
                Context ctx;
                object value = ResolveContextValue(b, out ctx);
                if (b.PropertyName == "Text")
                {
                    XRLabel label = c as XRLabel;
                    if (label != null && label.Summary.Running != SummaryRunning.None)
                        c.Text = Format(Summary(label, b, ctx ?? Innermost()), label.Summary.FormatString.Length > 0 ? label.Summary.FormatString : b.FormatString);
                    else
                        c.Text = Format(value, b.FormatString);
                }
                else if (b.PropertyName == "Tag")
                    c.Tag = value == DBNull.Value ? null : value;
                else
                {
                    PropertyDescriptor p = TypeDescriptor.GetProperties(c).Find(b.PropertyName, false);
                    if (p == null || p.IsReadOnly) continue;
                    try { p.SetValue(c, value == null || value == DBNull.Value ? null : p.PropertyType.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, p.PropertyType)); }
                    catch (Exception) { }
                }
            }
        }

        private Context Innermost()
        {
            return myContexts.Count > 0 ? myContexts[myContexts.Count - 1] : null;
        }

        #endregion

        #region Bands and controls

        private void ProcessBase(XtraReportBase rb, Context parent)
        {
            Context ctx = CreateContext(rb, parent);
            myContexts.Add(ctx);
            try
            {
                int count = ctx.Rows == null ? 1 : ctx.Rows.Count;
                ctx.Index = 0;
                rb.CurrentIndex = 0;
                rb.CurrentRow = ctx.Row;
                PrintBand(rb.Bands[BandKind.ReportHeader]);
                List<DetailReportBand> details = new List<DetailReportBand>();
                foreach (Band b in rb.Bands)
                    if (b is DetailReportBand) details.Add((DetailReportBand)b);
                details.Sort(delegate (DetailReportBand x, DetailReportBand y) { return x.Level.CompareTo(y.Level); });
                // Rows print in source order and are never sorted by the group fields, so a group
                // breaks wherever two neighbouring rows differ. XtraReports sorts the data by each
                // GroupField's SortOrder, so one key value forms one group there even when its
                // rows are scattered in the source.
                for (int i = 0; i < count; i++)
                {
                    int change = i == 0 ? 0 : FirstGroupChange(ctx, i - 1, i);
                    if (i > 0)
                        for (int g = ctx.Groups.Count - 1; g >= change; g--) PrintBand(Footer(rb, ctx.Groups[g].Level));
                    ctx.Index = i;
                    rb.CurrentIndex = i;
                    rb.CurrentRow = ctx.Row;
                    for (int g = change; g < ctx.Groups.Count; g++)
                    {
                        ctx.GroupStart[g] = i;
                        PrintBand(ctx.Groups[g]);
                    }
                    if (ctx.Row != null) ctx.PageRows.Add(ctx.Row);
                    PrintBand(rb.Bands[BandKind.Detail]);
                    foreach (DetailReportBand d in details)
                        if (d.Visible) ProcessBase(d, ctx);
                }
                if (count > 0)
                    for (int g = ctx.Groups.Count - 1; g >= 0; g--) PrintBand(Footer(rb, ctx.Groups[g].Level));
                PrintBand(rb.Bands[BandKind.ReportFooter]);
            }
            finally
            {
                myContexts.Remove(ctx);
            }
        }

        private static GroupFooterBand Footer(XtraReportBase rb, int level)
        {
            foreach (Band b in rb.Bands)
                if (b is GroupFooterBand && ((GroupFooterBand)b).Level == level) return (GroupFooterBand)b;
            return null;
        }

        private static bool SameGroupKeys(Context ctx, int g, int a, int b)
        {
            foreach (GroupField f in ctx.Groups[g].GroupFields)
                if (!object.Equals(Navigate(ctx.Rows[a], f.FieldName), Navigate(ctx.Rows[b], f.FieldName))) return false;
            return true;
        }

        /// <summary>The outermost group whose fields differ between two rows (the group count when none differs).</summary>
        private static int FirstGroupChange(Context ctx, int a, int b)
        {
            if (ctx.Rows == null) return ctx.Groups.Count;
            for (int g = 0; g < ctx.Groups.Count; g++)
                if (!SameGroupKeys(ctx, g, a, b)) return g;
            return ctx.Groups.Count;
        }

        private static int GroupEnd(Context ctx, int g, int start)
        {
            int end = start;
            while (end + 1 < ctx.Rows.Count && FirstGroupChange(ctx, end, end + 1) > g) end++;
            return end;
        }

        private void PrintBand(Band band)
        {
            if (!Printable(band)) return;
            PrintEventArgs e = new PrintEventArgs();
            band.OnBeforePrint(e);
            if (e.Cancel) return;
            // A band that does not fit moves whole to a new page, and a band taller than the page
            // body prints past the footer line on its fresh page. The XtraReports engine can
            // instead split a band's content across pages unless the band's KeepTogether is set.
            if (myY + band.HeightF > myBodyBottom && myY > myBodyTop)
            {
                ClosePage();
                NewPage();
            }
            PrintControls(band, myMargins.Left, myY);
            myY += band.HeightF;
            band.OnAfterPrint(EventArgs.Empty);
        }

        /// <summary>Prints a page band at a fixed position; false when its BeforePrint cancelled it.</summary>
        private bool PrintBandAt(Band band, float y)
        {
            PrintEventArgs e = new PrintEventArgs();
            band.OnBeforePrint(e);
            if (e.Cancel) return false;
            PrintControls(band, myMargins.Left, y);
            band.OnAfterPrint(EventArgs.Empty);
            return true;
        }

        private void PrintControls(XRControl parent, float x, float y)
        {
            foreach (XRControl c in parent.Controls)
                PrintAt(c, new RectangleF(x + c.LeftF, y + c.TopF, c.WidthF, c.HeightF));
        }

        private void PrintAt(XRControl c, RectangleF r)
        {
            if (!c.Visible) return;
            ApplyBindings(c);
            PrintEventArgs e = new PrintEventArgs();
            c.OnBeforePrint(e);
            if (e.Cancel) return;
            if (c is XRTable)
            {
                AddFrame(c, r);
                List<XRTableRow> rows = new List<XRTableRow>();
                double total = 0;
                foreach (XRTableRow row in ((XRTable)c).Rows) { rows.Add(row); total += Math.Max(0, row.Weight); }
                float y = r.Top;
                foreach (XRTableRow row in rows)
                {
                    float h = total > 0 ? (float)(r.Height * Math.Max(0, row.Weight) / total) : r.Height / rows.Count;
                    PrintAt(row, new RectangleF(r.Left, y, r.Width, h));
                    y += h;
                }
            }
            else if (c is XRTableRow)
            {
                List<XRTableCell> cells = new List<XRTableCell>();
                double total = 0;
                foreach (XRTableCell cell in ((XRTableRow)c).Cells) { cells.Add(cell); total += Math.Max(0, cell.Weight); }
                float x = r.Left;
                foreach (XRTableCell cell in cells)
                {
                    float w = total > 0 ? (float)(r.Width * Math.Max(0, cell.Weight) / total) : r.Width / cells.Count;
                    PrintAt(cell, new RectangleF(x, r.Top, w, r.Height));
                    x += w;
                }
            }
            else if (c is XRPanel)
            {
                AddFrame(c, r);
                PrintControls(c, r.Left, r.Top);
            }
            else
            {
                // The brick keeps the control's designed size whatever its text, whereas
                // XtraReports grows a label that has CanGrow set so that its text fits.
                TextBrick brick = new TextBrick();
                brick.Rect = r;
                brick.Text = c.Text;
                brick.Font = c.Font;
                brick.ForeColor = c.ForeColor;
                brick.BackColor = c.BackColor;
                brick.Sides = c.Borders;
                brick.BorderColor = c.BorderColor;
                brick.TextAlignment = c.TextAlignment;
                brick.Padding = c.Padding;
                brick.Value = c.Tag;
                brick.BrickOwner = c;
                myPage.AddBrick(brick);
                if (c.HasPrintOnPage) myPrintOnPage.Add(new KeyValuePair<TextBrick, XRControl>(brick, c));
                PrintControls(c, r.Left, r.Top);
            }
            c.OnAfterPrint(EventArgs.Empty);
        }

        private void AddFrame(XRControl c, RectangleF r)
        {
            VisualBrick frame = new VisualBrick();
            frame.Rect = r;
            frame.Sides = c.Borders;
            frame.BorderColor = c.BorderColor;
            frame.BackColor = c.BackColor;
            frame.Value = c.Tag;
            frame.BrickOwner = c;
            myPage.AddBrick(frame);
        }

        #endregion
    }
}
