/*
 * A small user control whose two buttons set or clear the boolean SELECT column of an attached
 * grid view. The view comes from the constructor or the GridView property and has to be set before
 * a button is clicked. ChangeSelectFlag works on the selected rows when more than one row is
 * selected, and on every row otherwise. Checking skips rows whose IsEditable cell is false, while
 * unchecking clears every row it works on.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace TelroNex.Payroll.Migration
{
    public partial class UCCheckUncheck : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Stays null with the parameterless constructor until GridView is assigned.
        /// </summary>
        GridView myView;

        public UCCheckUncheck()
        {
            InitializeComponent();
        }

        public UCCheckUncheck(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            InitializeComponent();
            myView = view;
        }

        internal void ChangeSelectFlag(bool select)
        {
            try
            {
                // BeginUpdate, paired with EndUpdate in the finally block, turns the per-row
                // changes into one repaint and unlocks the view even if a cell write throws.
                myView.BeginUpdate();

                int[] selectedRows = (int[])myView.GetSelectedRows();
                // A single selected row, such as only the focused row, counts as no selection, so
                // the whole view is processed.
                if (selectedRows.Length > 1)
                {
                    if (select)
                    {
                        for (int row = 0; row < selectedRows.Length ; row++)
                        {
                            // A null IsEditable value counts as editable because of the ?? true
                            // default.
                            if (Convert.ToBoolean(myView.GetRowCellValue(selectedRows[row], "IsEditable") ?? true))
                                myView.SetRowCellValue(selectedRows[row], "SELECT", select);
                        }
                    }
                    else
                    {
                        for (int row = 0; row < selectedRows.Length ; row++)
                            myView.SetRowCellValue(selectedRows[row], "SELECT", select);
                    }
                }
                else
                {
                    if (select)
                    {
                        for (int row = 0; row < myView.RowCount; row++)
                        {
                            if (Convert.ToBoolean(myView.GetRowCellValue(row, "IsEditable") ?? true))
                                myView.SetRowCellValue(row, "SELECT", select);
                        }
                    }
                    else
                    {
                        for (int row = 0; row < myView.RowCount; row++)
                            myView.SetRowCellValue(row, "SELECT", select);
                    }
                }
            }
            finally
            {
                // EndUpdate has to match the BeginUpdate above; if it is skipped, the view stays
                // locked.
                myView.EndUpdate();
            }
        }

        private void sbtnCheckAll_Click(object sender, EventArgs e)
        {
            ChangeSelectFlag(true);
        }

        private void sbtnUncheckAll_Click(object sender, EventArgs e)
        {
            ChangeSelectFlag(false);
        }

        #region Public Properties
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            set { myView = value; }
            get { return myView; }
        }
        #endregion
    }
}
