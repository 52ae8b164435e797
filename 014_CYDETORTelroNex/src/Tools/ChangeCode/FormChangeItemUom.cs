/*
 * Lets the user list item code, current UOM and new UOM triples in a grid and then rename each
 * item's UOM through the shared ChangeCode object. Load builds the in-memory table that backs the
 * grid and sets up the item lookup. Grid events then fill the UOM dropdown for each item, clear
 * the UOM when the item changes, and ask for confirmation when a new UOM already exists.
 * ChangeCodeClick validates every row and then calls UpdateItemCode, which deletes each row that
 * succeeds. So whatever is left in the grid afterwards is exactly the set of failures, and those
 * are listed in the status log.
 */
#region Imports...

using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using HelpProvider = CYDETOR.TelroNex.Help.HelpProvider;

#endregion Imports...

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public partial class FormChangeItemUom : FormChangeCodeBase
    {
        #region Private Members

        /// <summary>
        /// Data source of the grid, with one row per requested rename and string columns ItemCode,
        /// UOM and NewUOM. It is created in the Load handler, so sbtnAdd_Click, ChangeCodeClick and
        /// UpdateItemCode all depend on Load having run first.
        /// </summary>
        private DataTable myUomTable;
        /// <summary>
        /// Builds and refreshes the item code lookup editor. It is created in Load and refreshed
        /// both on Activated and after each batch of changes.
        /// </summary>
        private ItemDescSelectorLookupEditBuilder myItemLookupEditBuilder;

        #endregion Private Members

        #region Construction / Destruction
        public FormChangeItemUom(CYDETOR.Data.DBSetting aDBSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = TelroNex.Application.Icon;
            this.myDBSetting = aDBSetting;

            this.myChangeCode = ChangeCode.Create(aDBSetting);
            this.myGridControl = gridControl1;
            this.myGridView = gridView1;

            if (myChangeCode.IsPosSyncEnable())
            {
                this.panelHeader.HintCtrl.Hint += " Note: Please do not swap same UOM multiple times before all outlet succcessed sync.";
            }
        }
        #endregion Construction / Destruction

        #region Private Methods

        #region Load Event Handler
        private void FormChangeItemUom_Load(object sender, EventArgs e)
        {
            SetupRemoteChangeCode();
            // Must run before the first Add click or change, since both write to or read from
            // myUomTable; it also binds the table to gridControl1.
            InitializeDataTable();

            myItemLookupEditBuilder = ItemDescSelectorLookupEditBuilder.Create();
            myItemLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditItemCode, myDBSetting);
            sbtnDeleteVisible();
            new TelroNex.XtraUtils.FormControlUtil(myDBSetting).InitControls(this);
            HelpProvider.SetHelpTopic(panelHeader, "Change_Item_UOM.htm");
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeItemUOMWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }
        #endregion Load Event Handler

        #region Event Handler

        /// <summary>
        /// The UOM lookup's data source is replaced every time its editor opens, so the dropdown
        /// lists only the UOMs of the focused row's item. A row with no item yet has a DBNull
        /// ItemCode, which ToString turns into an empty string for GetItemUOM.
        /// </summary>
        private void gridView1_ShownEditor(object sender, EventArgs e)
        {
            GridView view = sender as GridView;

            if (view.FocusedColumn.FieldName == "UOM" && view.ActiveEditor is LookUpEdit)
            {
                LookUpEdit edt = (LookUpEdit)view.ActiveEditor;
                DataRow row = view.GetDataRow(view.FocusedRowHandle);
                DataTable ai = myChangeCode.GetItemUOM(row["ItemCode"].ToString());
                edt.Properties.DataSource = ai.DefaultView;
            }
        }

        /// <summary>
        /// A UOM picked for the previous item would not belong to the new one, so changing the item
        /// code blanks that row's UOM.
        /// </summary>
        private void repositoryItemLookUpEditItemCode_EditValueChanged(object sender, EventArgs e)
        {
            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns["UOM"], DBNull.Value);
        }

        /// <summary>
        /// Adds a row with all three fields DBNull, then focuses the last row handle and gives the
        /// grid focus so the user can start typing into it.
        /// </summary>
        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            DataRow dr = myUomTable.NewRow();
            dr.BeginEdit();
            dr["ItemCode"] = DBNull.Value;
            dr["UOM"] = DBNull.Value;
            dr["NewUOM"] = DBNull.Value;
            dr.EndEdit();
            myUomTable.Rows.Add(dr);
            gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            gridControl1.Focus();
            sbtnDeleteVisible();
        }

        /// <summary>
        /// NewUOM copies its MaxLength from the UOM column of ItemUOM, so a DataTable assignment
        /// longer than the database column throws instead of reaching the rename call. UOM gets no
        /// limit because it is chosen from existing values.
        /// </summary>
        private void InitializeDataTable()
        {
            myUomTable = new DataTable();
            myUomTable.Columns.Add("ItemCode", typeof(String));
            myUomTable.Columns.Add("UOM", typeof(String));
            DataColumn cNewUOM = new DataColumn("NewUOM", typeof(String));
            DataTable tc = myDBSetting.GetSchema("SELECT UOM FROM ItemUOM");
            cNewUOM.MaxLength = tc.Columns[0].MaxLength;
            myUomTable.Columns.Add(cNewUOM);
            gridControl1.DataSource = myUomTable;
        }

        /// <summary>
        /// The UOM lookup's data source holds only the UOMs of the item whose editor opened last,
        /// so other rows could fail to resolve their value. Drawing the raw stored string keeps
        /// every row's UOM visible regardless.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow row = gridView1.GetDataRow(e.RowHandle);
            if (row != null)
            {
                if (e.Column.FieldName == "UOM")
                {
                    e.DisplayText = row["UOM"].ToString();
                }
            }
        }

        #endregion Event Handler

        #region Action Methods

        /// <summary>
        /// Runs in this order: commit the grid, validate, apply the renames, then report. A failed
        /// validation returns from inside the try, so the finally still restores the cursor but the
        /// sbtnDeleteVisible call at the end is skipped. After UpdateItemCode, successful rows are
        /// gone, so any remaining grid rows are failures. For example, if 3 rows are submitted and
        /// 1 fails, the log lists only "1) item, UOM to newUOM" for that row.
        /// </summary>
        protected override void ChangeCodeClick()
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                GridViewUtils.UpdateData(gridView1);

                SetProgressBar();

                if (ValidateGridview())
                {
                    UpdateProgress(1);
                    #region 清空StatusLog
                    memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
                    memoedtStatusLog.Update();
                    #endregion
                }
                else
                {
                    return;
                }

                UpdateItemCode();
                String strErrorMessage;
                int i;
                // RowCount is read after UpdateItemCode has deleted and accepted the successful
                // rows, so a non-zero count means only failed rows remain.
                if (gridView1.RowCount > 0)
                {
                    strErrorMessage = Environment.NewLine +
                        Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeItemUOM);
                    for (i = 0; i < gridView1.RowCount; i++)
                    {
                        strErrorMessage = strErrorMessage + Environment.NewLine +
                            (i + 1) + ") " + gridView1.GetRowCellValue(i, colItemCode).ToString() + ", " + gridView1.GetRowCellValue(i, colUOM).ToString() +
                            Localizer.GetString(ToolsStringId.Code_To) + gridView1.GetRowCellValue(i, colNewUOM).ToString();
                    }
                    memoedtStatusLog.Text += strErrorMessage;

                    #region 顯示錯誤訊息
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeItemUOMInGridToNewItemUOM));
                    #endregion
                    if (!chkedtShowStatusLog.Checked)
                    {
                        chkedtShowStatusLog.Checked = true;
                    }
                }
                else
                {
                    string aMsg = Localizer.GetString(ToolsStringId.ShowMessage_ChangeItemUOMCompleted);
                    // The remote sync note is appended only to the message box; the status log
                    // receives just the base completion text.
                    if (this.Text.StartsWith("Remote"))
                    {
                        aMsg = aMsg + " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);
                    }
                    memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ShowMessage_ChangeItemUOMCompleted);
                    AppMessage.ShowMessage(this, aMsg);
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }

            sbtnDeleteVisible();
        }
        /// <summary>
        /// Rows are checked in grid order, and within each row the first matching rule wins: a
        /// missing item code, then a missing new UOM, then a new UOM equal to the current one, then
        /// a blank current UOM that the user declines to confirm. The offending row is selected and
        /// the offending column focused, and only one error is reported per call.
        /// </summary>
        private bool ValidateGridview()
        {
            if (gridView1.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterItemUOMToChange));
                sbtnAdd.Focus();
                return false;
            }

            for (int i = 0; i < gridView1.RowCount; i++)
            {
                GridColumn aColWithError = null;
                if (gridView1.GetRowCellValue(i, colItemCode).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FillItemCode));
                    aColWithError = colItemCode;
                }
                else if (gridView1.GetRowCellValue(i, colNewUOM).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewItemUOM));
                    aColWithError = colNewUOM;
                }
                else if (String.Compare(gridView1.GetRowCellValue(i, colUOM).ToString(), gridView1.GetRowCellValue(i, colNewUOM).ToString(), true, CultureInfo.InvariantCulture) == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DontEnterSameUOM));
                    aColWithError = colNewUOM;
                }
                else if (gridView1.GetRowCellValue(i, colUOM).ToString().Length == 0 &&
                    !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_BlankUOM)))
                {
                    aColWithError = colUOM;
                }


                if (aColWithError != null)
                {
                    gridView1.ClearSelection();
                    gridView1.FocusedRowHandle = i;
                    gridView1.SelectRow(i);
                    gridView1.FocusedColumn = aColWithError;
                    gridControl1.Focus();
                    return false;
                }
            }

            // Compares every ordered pair of rows, using ToUpper so case is ignored. Any two rows
            // with the same item code and current UOM are rejected, and both 1-based row numbers
            // go into the message. For example, rows 1 and 3 both holding "A100"/"PCS" report 1
            // and 3, and focus moves to row 1.
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                for (int j = 0; j < gridView1.RowCount; j++)
                {
                    if (i != j && gridView1.GetRowCellValue(i, colItemCode).ToString().ToUpper() == gridView1.GetRowCellValue(j, colItemCode).ToString().ToUpper() &&
                        gridView1.GetRowCellValue(i, colUOM).ToString().ToUpper() == gridView1.GetRowCellValue(j, colUOM).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DuplicateItemCode,(i + 1).ToString(), (j + 1).ToString()));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = i;
                        gridView1.SelectRow(i);
                        gridView1.FocusedColumn = colItemCode;
                        gridControl1.Focus();
                        return false;
                    }
                    else if (i != j && gridView1.GetRowCellValue(i, colItemCode).ToString().ToUpper() == gridView1.GetRowCellValue(j, colItemCode).ToString().ToUpper() &&
                        gridView1.GetRowCellValue(i, colUOM).ToString().ToUpper() == gridView1.GetRowCellValue(j, colUOM).ToString().ToUpper() &&
                        gridView1.GetRowCellValue(i, colNewUOM).ToString().ToUpper() == gridView1.GetRowCellValue(j, colNewUOM).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_CannotEnterSameUOM, (i + 1).ToString(), (j + 1).ToString()));
                        gridView1.ClearSelection();
                        gridView1.FocusedRowHandle = i;
                        gridView1.SelectRow(i);
                        gridView1.FocusedColumn = colNewUOM;
                        gridControl1.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Select() returns an array, so row.Delete() inside the loop does not disturb the
        /// enumeration. Each successful row is deleted and logged. A PrimaryKeyException logs an
        /// "already used" line and leaves result false, so the generic failure line follows as
        /// well. Progress advances once per row whatever the outcome.
        /// </summary>
        private void UpdateItemCode()
        {
            foreach (DataRow row in myUomTable.Select())
            {
                bool result = false;
                try
                {
                    result = myChangeCode.ChangeItemUOM(row["ItemCode"].ToString(), row["UOM"].ToString(), row["NewUOM"].ToString());
                }
                catch (CYDETOR.Data.PrimaryKeyException)
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_UOMAlreayUsedByOthers, row["NewUOM"].ToString());
                    memoedtStatusLog.Update();
                }

                if (result)
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeItemCodeFromUOMSuccessfully, row["ItemCode"].ToString(), row["UOM"].ToString(), row["NewUOM"].ToString());
                    memoedtStatusLog.Update();
                    row.Delete();
                    // The activity entry carries the whole status log text accumulated so far, not
                    // just this row's line.
                    Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.ChangedItemUOM, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), memoedtStatusLog.Text);
                }
                else
                {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeItemCodeFromUOM, row["ItemCode"].ToString(), row["UOM"].ToString(), row["NewUOM"].ToString());
                    memoedtStatusLog.Update();
                }
                UpdateProgress(progressBarControl1.Position + 1);
            }
            // Deleted rows stay in the table with a Deleted state until this point; AcceptChanges
            // removes them, so the grid shows only the rows that failed.
            myUomTable.AcceptChanges();
            myItemLookupEditBuilder.Refresh(repositoryItemLookUpEditItemCode);
        }

        #endregion Action Methods
        #endregion Private Methods

        /// <summary>
        /// Refreshes the item lookup on every activation of the form, not only once at load.
        /// </summary>
        private void FormChangeItemUom_Activated(object sender, EventArgs e)
        {
            myItemLookupEditBuilder.Refresh(repositoryItemLookUpEditItemCode);
        }

        /// <summary>
        /// Applies only to the NewUOM editor. If the focused row's item already has the typed UOM,
        /// the user is asked to confirm; answering no sets e.Valid to false, so the value is
        /// rejected and the editor stays open.
        /// </summary>
        private void gridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridViewUtils.UpdateData(gridView1);

            GridView view = sender as GridView;
            if (view.FocusedColumn == colNewUOM)
            {
                if (myChangeCode.QueryItemUOMExist(
                    view.GetRowCellValue(view.FocusedRowHandle, colItemCode).ToString(),
                    e.Value.ToString()))
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_UOMExist)))
                    {
                        e.Valid = false;
                    }
                }
            }
        }

    }
}
