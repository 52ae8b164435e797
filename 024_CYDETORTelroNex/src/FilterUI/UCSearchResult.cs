/*
 * Bulk-edits a check-mark column in the DataTable behind a DevExpress grid view: check all,
 * uncheck all, uncheck only the selected grid rows, or remove every unchecked row. Initialize must
 * be called first to give the grid view and column name; until then SelectedCount returns 0, and
 * the public methods and button handlers throw. Every path finds the table from a DataTable or a
 * DataView's Table. Any other data source makes the operation do nothing, except the
 * uncheck-in-selection handler, which still writes through the grid rows. The column may be
 * Boolean or any other type holding "T"/"F". Each bulk edit runs inside paired grid Begin/End
 * update calls and shows a wait cursor.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;

#endregion

namespace CYDETOR.TelroNex.FilterUI
{
    public partial class UCSearchResult : XtraUserControl
    {
        #region Class Variable Declaration

        /// <summary>
        /// Name of the selection column set by Initialize; it is placed as-is into DataTable.Select
        /// filter expressions, so it must be valid there without quoting.
        /// </summary>
        private string mySelectableColumnName;

        /// <summary>
        /// Backing value for ShowButtons; the button visibilities themselves are only changed when
        /// ShowButtons is set.
        /// </summary>
        private bool myShowButtons = true;

        #endregion

        #region Constructor

        /// <summary>
        /// The designer never creates myGridView, so the constructor leaves it null until
        /// Initialize supplies the grid view.
        /// </summary>
        public UCSearchResult()
        {
            InitializeComponent();

            // Initialize Variables
            this.myGridView = null;
            mySelectableColumnName = "";
        }

        #endregion

        #region User Control Properties

        /// <summary>
        /// Mirrors the check box state directly. The control itself never reads it; it is exposed
        /// for the host.
        /// </summary>
        [System.ComponentModel.Description("Control the Keep Search Result check edit.")]
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.DefaultValue(false)]
        public bool KeepSearchResult
        {
            get { return chkKeepResult.Checked; }
            set { chkKeepResult.Checked = value; }
        }

        [System.ComponentModel.Description("Determines whether the control is visible or hidden.")]
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.DefaultValue(true)]
        public bool KeepSearchResultVisible
        {
            get { return chkKeepResult.Visible; }
            set { chkKeepResult.Visible = value; }
        }

        /// <summary>
        /// Toggles only the delete button. A later ShowButtons assignment overwrites it, so set
        /// this after ShowButtons when both are used.
        /// </summary>
        [System.ComponentModel.Description("Specify whether to show Clear All Uncheck Records button or not.")]
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.DefaultValue(true)]
        public bool ClearAllUncheckRecords
        {
            get { return sbtnDeleteUnchecked.Visible; }
            set { sbtnDeleteUnchecked.Visible = value; }
        }

        [System.ComponentModel.Description("Specify whether to show control buttons or not.")]
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowButtons
        {
            get { return myShowButtons; }
            // Applies the same visibility to all four buttons at once, including the delete button
            // governed by ClearAllUncheckRecords.
            set
            {
                myShowButtons = value;
                sbtnCheckAll.Visible = myShowButtons;
                sbtnUncheckAll.Visible = myShowButtons;
                sbtnDeleteUnchecked.Visible = myShowButtons;
                sbtnUncheckAllInSelection.Visible = myShowButtons;
            }
        }

        [System.ComponentModel.Description("Get the Number of Selected Records.")]
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.Browsable(false)]
        public int SelectedCount
        {
            get
            {
                // Unlike the action methods, this reports 0 instead of throwing before Initialize.
                if (myGridView == null)
                {
					return 0;
				}

                // The same DataTable-or-DataView resolution is repeated in every operation; any
                // other source type leaves the table null.
                DataTable dataTable = null;
                if (myGridView.DataSource is DataTable)
                {
                    dataTable = myGridView.DataSource as DataTable;
                }
                else if (myGridView.DataSource is DataView)
                {
                    dataTable = (myGridView.DataSource as DataView).Table;
                }

                if (dataTable != null)
                {
                    // Reading this property commits all pending row changes in the table as a side
                    // effect, so RowState information is lost for callers.
                    dataTable.AcceptChanges();
                    // The filter always compares with true, whatever the column type.
                    DataRow[] drs = dataTable.Select(mySelectableColumnName + " = true");
                    return drs.Length;
                }
                else
                {
                    return 0;
                }
            }
        }

        #endregion

        #region User Control Events

        /// <summary>
        /// An event for get row count after user check all row.
        /// </summary>
        [System.ComponentModel.Description("Occurs after click check all button.")]
        [System.ComponentModel.Category("User Control")]
        public event System.EventHandler AfterCheckAllEvent = null;

        /// <summary>
        /// An event for get row count after user uncheck all row.
        /// </summary>
        [System.ComponentModel.Description("Occurs after click uncheck all button.")]
        [System.ComponentModel.Category("User Control")]
        public event System.EventHandler AfterUncheckAllEvent = null;

        /// <summary>
        /// An event for get row count after user uncheck all selected row.
        /// </summary>
        [System.ComponentModel.Description("Occurs after click uncheck all in selection button.")]
        [System.ComponentModel.Category("User Control")]
        public event System.EventHandler AfterUncheckAllInSelectionEvent = null;

        #endregion

        #region User Control Methods

        /// <summary>
        /// Initialize the control object to point to designated grid view and field.
        /// </summary>
        /// <param name="gridView">Grid view to process</param>
        /// <param name="selectableColumnName">The field name in grid view datasoure to define selectiong status</param>
        public void Initialize(GridView gridView , string selectableColumnName)
        {
            // No checks are made here; a null grid view or an unknown column only shows up later,
            // as an exception or a silent return.
            myGridView = gridView;
            mySelectableColumnName = selectableColumnName;
        }

        /// <summary>
        /// Set all select status to false in datasource if click uncheck all button.
        /// </summary>
        public void ClearAll()
        {
            // Calling ClearAll before Initialize throws rather than doing nothing.
            if (myGridView == null)
            {
                throw new System.NullReferenceException("Initialize method has not been called.");
            }

            DataTable dataTable = null;
            if (myGridView.DataSource is DataTable)
            {
                dataTable = myGridView.DataSource as DataTable;
            }
            else if (myGridView.DataSource is DataView)
            {
                dataTable = (myGridView.DataSource as DataView).Table;
            }

            if (dataTable != null)
            {
                // An unknown column name makes the call a silent no-op.
                if (dataTable.Columns[mySelectableColumnName] == null)
                    return;

                // Called before any rows are changed, and before the grid updates are suspended.
                GridViewUtils.UpdateData(myGridView);

                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                // The three Begin calls are undone in reverse order in the finally block, so an
                // exception in the loop cannot leave the grid frozen or the wait cursor stuck.
                myGridView.BeginUpdate();
				myGridView.BeginDataUpdate();
                myGridView.BeginSummaryUpdate();
                try
                {
                    // Equivalent to typeof(bool). Any other column type is treated as a "T"/"F"
                    // text flag.
                    if (dataTable.Columns[mySelectableColumnName].DataType == System.Type.GetType("System.Boolean"))
                    {
                        // Only rows that are currently checked are touched. Rows whose flag is
                        // null stay null and are not set to false.
                        DataRow[] drs = dataTable.Select(string.Format("{0} = true", mySelectableColumnName));
                        foreach (DataRow dr in drs)
                        {
                            dr[mySelectableColumnName] = false;
                        }
                    }
                    else
                    {
                        DataRow[] drs = dataTable.Select(string.Format("{0} = 'T'", mySelectableColumnName));
                        foreach (DataRow dr in drs)
                        {
                            dr[mySelectableColumnName] = "F";
                        }
                    }
                }
                finally
                {
                    myGridView.EndSummaryUpdate();
					myGridView.EndDataUpdate();
					myGridView.EndUpdate();

                    Cursor.Current = oldCursor;
                }
            }
        }

        /// <summary>
        /// Set all select status to true in datasource if click select all button.
        /// </summary>
        public void CheckAll()
        {
            // Same precondition as ClearAll: Initialize must have run.
            if (myGridView == null)
            {
                throw new System.NullReferenceException("Initialize method has not been called.");
            }

            DataTable dataTable = null;
            if (myGridView.DataSource is DataTable)
            {
                dataTable = myGridView.DataSource as DataTable;
            }
            else if (myGridView.DataSource is DataView)
            {
                dataTable = (myGridView.DataSource as DataView).Table;
            }

            if (dataTable != null)
            {
                if (dataTable.Columns[mySelectableColumnName] == null)
                    return;

                GridViewUtils.UpdateData(myGridView);

                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                myGridView.BeginUpdate();
				myGridView.BeginDataUpdate();
                myGridView.BeginSummaryUpdate();
                try
                {
                    if (dataTable.Columns[mySelectableColumnName].DataType == System.Type.GetType("System.Boolean"))
                    {
                        // Null flags are treated as unchecked here, so after CheckAll every row is
                        // true. For example, rows true/false/null all become true.
                        DataRow[] drs = dataTable.Select(string.Format("{0} = false OR {0} IS NULL", mySelectableColumnName));
                        foreach (DataRow dr in drs)
                        {
                            dr[mySelectableColumnName] = true;
                        }
                    }
                    else
                    {
                        // The text form uses the same rule: both "F" and null become "T".
                        DataRow[] drs = dataTable.Select(string.Format("{0} = 'F' OR {0} IS NULL", mySelectableColumnName));
                        foreach (DataRow dr in drs)
                        {
                            dr[mySelectableColumnName] = "T";
                        }
                    }
                }
                finally
                {
                    // The End calls run in reverse order of the Begin calls, even if an assignment
                    // above throws.
                    myGridView.EndSummaryUpdate();
					myGridView.EndDataUpdate();
					myGridView.EndUpdate();

                    Cursor.Current = oldCursor;
                }
            }
        }

        #endregion

        #region User Control Events

        /// <summary>
        /// Runs CheckAll first and raises AfterCheckAllEvent only if that completes; calling
        /// CheckAll directly from code raises no event.
        /// </summary>
        private void sbtnCheckAll_Click(object sender, System.EventArgs e)
        {
            CheckAll();
            if (AfterCheckAllEvent != null)
            {
                AfterCheckAllEvent.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Same pattern as the check-all handler, but using ClearAll and AfterUncheckAllEvent.
        /// </summary>
        private void sbtnUncheckAll_Click(object sender, System.EventArgs e)
        {
            ClearAll();
            if (AfterUncheckAllEvent != null)
            {
                AfterUncheckAllEvent.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Works on the grid's selected row handles, not the whole table, so only the highlighted
        /// rows are unchecked.
        /// </summary>
        private void sbtnUncheckAllInSelection_Click(object sender, System.EventArgs e)
        {
            if (myGridView == null)
            {
                throw new System.NullReferenceException("Initialize method has not been called.");
            }

            // With no selection the handler returns early and AfterUncheckAllInSelectionEvent is
            // not raised.
            int[] selectedRows = myGridView.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
            {
                return;
            }

            DataTable dataTable = null;
            if (myGridView.DataSource is DataTable)
            {
                dataTable = myGridView.DataSource as DataTable;
            }
            else if (myGridView.DataSource is DataView)
            {
                dataTable = (myGridView.DataSource as DataView).Table;
            }

            // Stays false when the data source is neither a DataTable nor a DataView, so such
            // sources always get the text value "F".
            bool isBoolField = false;
            if (dataTable != null)
            {
                if (dataTable.Columns[mySelectableColumnName] == null)
                    return;

                if (dataTable.Columns[mySelectableColumnName].DataType == System.Type.GetType("System.Boolean"))
                {
                    isBoolField = true;
                }
            }

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            myGridView.BeginUpdate();
			myGridView.BeginDataUpdate();
            myGridView.BeginSummaryUpdate();
            try
            {
                if (isBoolField == true)
                {
                    for (int i = 0; i < selectedRows.Length; i++)
                    {
                        // Handles are turned into DataRows through the grid, so sorting or
                        // filtering in the view does not matter.
                        myGridView.GetDataRow(selectedRows[i])[mySelectableColumnName] = false;
                    }
                }
                else
                {
                    for (int i = 0; i < selectedRows.Length; i++)
                    {
                        myGridView.GetDataRow(selectedRows[i])[mySelectableColumnName] = "F";
                    }
                }
            }
            finally
            {
                myGridView.EndSummaryUpdate();
				myGridView.EndDataUpdate();
				myGridView.EndUpdate();

                Cursor.Current = oldCursor;
            }

            // Raised only after the rows have been updated and the grid has resumed.
            if (AfterUncheckAllInSelectionEvent != null)
            {
                AfterUncheckAllInSelectionEvent.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Removes unchecked rows from the table itself. Unlike the other buttons, it raises no
        /// event afterwards.
        /// </summary>
        private void sbtnDeleteUnchecked_Click(object sender, System.EventArgs e)
        {
            if (myGridView == null)
            {
                throw new System.NullReferenceException("Initialize method has not been called.");
            }

            DataTable dataTable = null;
            if (myGridView.DataSource is DataTable)
            {
                dataTable = myGridView.DataSource as DataTable;
            }
            else if (myGridView.DataSource is DataView)
            {
                dataTable = (myGridView.DataSource as DataView).Table;
            }

            if (dataTable != null)
            {
                if (dataTable.Columns[mySelectableColumnName] == null)
                    return;

                // Committing first turns every row into Unchanged, so Delete below marks rows as
                // deleted rather than detaching added ones, and the final AcceptChanges removes
                // them.
                dataTable.AcceptChanges();

                DataRow[] drs = null;
                // Only explicit false/"F" rows count as unchecked in this first selection; rows
                // with a null flag are not counted.
                if (dataTable.Columns[mySelectableColumnName].DataType == System.Type.GetType("System.Boolean"))
                {
                    drs = dataTable.Select(mySelectableColumnName + " = false");
                }
                else
                {
                    drs = dataTable.Select(mySelectableColumnName + " = 'F'");
                }

                if (drs == null)
                    return;

                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                myGridView.BeginUpdate();
				myGridView.BeginDataUpdate();
                myGridView.BeginSummaryUpdate();
                try
                {

                    // Chooses between rebuilding and deleting. Integer division is used: with 10
                    // rows, 7 unchecked gives 7 > 5, so the table is rebuilt from its 3 checked
                    // rows. 5 unchecked gives 5 > 5 false, so 5 rows are deleted one by one.
                    if (drs.Length > dataTable.Rows.Count / 2)
                    {
                        // The copy keeps the checked rows available for re-import after the
                        // original is cleared. In this branch, rows with a null flag are neither
                        // true nor 'T', so they are dropped too.
                        DataTable newTable = dataTable.Copy();
                        if (dataTable.Columns[mySelectableColumnName].DataType == System.Type.GetType("System.Boolean"))
                        {
                            drs = newTable.Select(mySelectableColumnName + " = true");
                        }
                        else
                        {
                            drs = newTable.Select(mySelectableColumnName + " = 'T'");
                        }

                        // Here the count being tested is the rows to keep, not the rows to delete.
                        // Declining returns before Clear, so the table is left intact, and the
                        // finally block still restores the grid and cursor.
                        if (drs.Length > 1000)
                        {
                            if (AppMessage.ShowConfirmMessage
                                (null, Localizer.GetString(
                                    UCSearchResultStringId.ClearAllUncheckedRecords),
                                    Localizer.GetString(UCSearchResultStringId.ConfirmMessage_WantToProceed)) == false)
                            {
                                // User select do not proceed
                                return;
                            }
                        }

                        // Clear empties the shared table the grid is bound to; ImportRow then
                        // copies each kept row back in from the detached copy.
                        dataTable.Clear();
                        foreach (DataRow dr in drs)
                        {
                            dataTable.ImportRow(dr);
                        }
                    }
                    else
                    {
                        // In this branch the confirmation threshold applies to the number of rows
                        // about to be deleted.
                        if (drs.Length > 1000)
                        {
                            if (AppMessage.ShowConfirmMessage
                                (null, Localizer.GetString(
                                    UCSearchResultStringId.ClearAllUncheckedRecords),
                                    Localizer.GetString(UCSearchResultStringId.ConfirmMessage_WantToProceed)) == false)
                            {
                                // User select do not proceed
                                return;
                            }
                        }

                        // Rows are only marked as deleted here; null-flag rows are kept in this
                        // branch.
                        foreach (DataRow dr in drs)
                        {
                            dr.Delete();
                        }
                    }

                    // Commits the deletions or the re-imported rows, so the table ends with no
                    // pending changes.
                    dataTable.AcceptChanges();
                }
                finally
                {
                    // These calls run on every exit path, including a declined confirmation, so
                    // the grid always resumes.
                    myGridView.EndSummaryUpdate();
					myGridView.EndDataUpdate();
					myGridView.EndUpdate();

                    Cursor.Current = oldCursor;
                }
            }
        }

        #endregion
    }
}
