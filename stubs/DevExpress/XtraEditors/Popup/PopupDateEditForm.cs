// Stand-in for DevExpress PopupDateEditForm: a DateEdit's drop-down: a month of days (< and > in its header turn the month); clicking a day in the editor's range, or Enter, chooses it (the time of day kept).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupDateEditForm : PopupBaseForm
    {
        private const int CellWidth = 24, CellHeight = 18, HeaderHeight = 22;
        private DateTime myDate;
        private DateTime myMonth;

        public PopupDateEditForm(DateEdit ownerEdit) : base(ownerEdit)
        {
            DoubleBuffered = true;
            myDate = ownerEdit.DateTime == DateTime.MinValue ? DateTime.Today : ownerEdit.DateTime.Date;
            myMonth = new DateTime(myDate.Year, myDate.Month, 1);
        }

        private DateEdit Edit
        {
            get { return (DateEdit)OwnerEdit; }
        }

        public override object ResultValue
        {
            get { return Edit.Properties.IsInRange(myDate) ? myDate + (Edit.DateTime == DateTime.MinValue ? TimeSpan.Zero : Edit.DateTime.TimeOfDay) : base.ResultValue; }
            set { base.ResultValue = value; }
        }

        protected override int PreferredPopupWidth { get { return 7 * CellWidth + 4; } }
        /// <summary>
        /// No room is kept for the Today and Clear buttons that the DevExpress calendar can show
        /// under the days; this stub has neither.
        /// </summary>
        protected override int PreferredPopupHeight { get { return HeaderHeight + 7 * CellHeight + 4; } }

        /// <summary>The day in the grid's first cell: the first day of the week the month starts in.</summary>
        private DateTime FirstCell
        {
            get { return myMonth.AddDays(-(((int)myMonth.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7)); }
        }

        /// <summary>A cell of the grid; row -1 is the row of day names.</summary>
        private static Rectangle CellBounds(int row, int col)
        {
            return new Rectangle(2 + col * CellWidth, HeaderHeight + (row + 1) * CellHeight, CellWidth, CellHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // The calendar is painted with fixed system colours here, where DevExpress draws it
            // with the current skin.
            g.Clear(SystemColors.Window);
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            DateTimeFormatInfo names = CultureInfo.CurrentCulture.DateTimeFormat;
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawString("<", Font, SystemBrushes.ControlText, new Rectangle(0, 0, CellWidth, HeaderHeight), center);
                g.DrawString(">", Font, SystemBrushes.ControlText, new Rectangle(Width - CellWidth, 0, CellWidth, HeaderHeight), center);
                g.DrawString(myMonth.ToString("MMMM yyyy", names), Font, SystemBrushes.ControlText, new Rectangle(CellWidth, 0, Width - 2 * CellWidth, HeaderHeight), center);
                for (int col = 0; col < 7; col++)
                    g.DrawString(names.ShortestDayNames[((int)names.FirstDayOfWeek + col) % 7], Font, SystemBrushes.GrayText, CellBounds(-1, col), center);
                DateTime day = FirstCell;
                for (int cell = 0; cell < 42; cell++, day = day.AddDays(1))
                {
                    Rectangle r = CellBounds(cell / 7, cell % 7);
                    if (day == myDate) g.FillRectangle(SystemBrushes.Highlight, r);
                    Brush brush = day == myDate ? SystemBrushes.HighlightText : day.Month != myMonth.Month || !Edit.Properties.IsInRange(day) ? SystemBrushes.GrayText : SystemBrushes.WindowText;
                    g.DrawString(day.Day.ToString(CultureInfo.CurrentCulture), Font, brush, r, center);
                    if (day == DateTime.Today) g.DrawRectangle(Pens.Red, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left) return;
            if (e.Y < HeaderHeight)
            {
                if (e.X < CellWidth) ShowDay(myDate.AddMonths(-1));
                else if (e.X >= Width - CellWidth) ShowDay(myDate.AddMonths(1));
                return;
            }
            int row = (e.Y - HeaderHeight) / CellHeight - 1, col = (e.X - 2) / CellWidth;
            if (row < 0 || row > 5 || col < 0 || col > 6) return;
            DateTime day = FirstCell.AddDays(row * 7 + col);
            if (!Edit.Properties.IsInRange(day)) return;
            myDate = day;
            ClosePopup(true);
        }

        /// <summary>Highlights a day, showing its month.</summary>
        private void ShowDay(DateTime day)
        {
            myDate = day;
            myMonth = new DateTime(day.Year, day.Month, 1);
            Invalidate();
        }

        /// <summary>The arrow keys move the highlighted day by a day or a week, Page Up and Page Down by a month.</summary>
        protected internal override void ProcessPopupKey(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left: ShowDay(myDate.AddDays(-1)); break;
                case Keys.Right: ShowDay(myDate.AddDays(1)); break;
                case Keys.Up: ShowDay(myDate.AddDays(-7)); break;
                case Keys.Down: ShowDay(myDate.AddDays(7)); break;
                case Keys.PageUp: ShowDay(myDate.AddMonths(-1)); break;
                case Keys.PageDown: ShowDay(myDate.AddMonths(1)); break;
                default: return;
            }
            e.Handled = true;
        }
    }
}
