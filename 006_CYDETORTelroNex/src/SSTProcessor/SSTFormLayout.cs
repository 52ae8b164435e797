/*
 * Static helpers that build the SST windows' criteria bar controls, a read-only fill grid, and the
 * default period. Buttons and date editors get fixed bounds from a left offset, so callers lay out
 * the bar by choosing offsets.
 */
using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.SSTProcessor
{
    /// <summary>Plain layout pieces the SST windows share (a criteria bar of dates and buttons).</summary>
    internal static class SSTFormLayout
    {
        public static DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            // Buttons are 80 wide; callers space them 88 apart, which leaves an 8-pixel gap.
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        public static DevExpress.XtraEditors.DateEdit NewDateEdit(int left, DateTime value)
        {
            DevExpress.XtraEditors.DateEdit edit = new DevExpress.XtraEditors.DateEdit();
            edit.SetBounds(left, 10, 112, 20);
            edit.DateTime = value;
            return edit;
        }

        public static DevExpress.XtraGrid.Views.Grid.GridView NewGrid(out DevExpress.XtraGrid.GridControl grid)
        {
            grid = new DevExpress.XtraGrid.GridControl();
            DevExpress.XtraGrid.Views.Grid.GridView view = new DevExpress.XtraGrid.Views.Grid.GridView();
            view.GridControl = grid;
            // The grid is read-only, so the bound result tables cannot be edited from it.
            view.OptionsBehavior.Editable = false;
            grid.MainView = view;
            grid.Dock = DockStyle.Fill;
            return view;
        }

        /// <summary>First and last day of the month before the given date: the default SST period.</summary>
        public static void LastMonth(DateTime today, out DateTime from, out DateTime to)
        {
            // Any day in March gives 1 February through the last day of February (28 or 29). Any
            // day in January gives 1 December through 31 December of the previous year, because
            // AddMonths crosses the year.
            from = new DateTime(today.Year, today.Month, 1).AddMonths(-1);
            to = from.AddMonths(1).AddDays(-1);
        }
    }
}
