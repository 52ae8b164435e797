/*
 * Shows the capital-goods adjustment schedule for one capital code as a master grid of intervals,
 * each with a banded detail grid of asset rows. The user can change IRRate on detail rows that
 * have not been posted yet, then save or reject the changes, open drill-downs, and preview, print
 * or design a report. The constructor only picks the first capital code. The schedule is loaded,
 * its per-interval columns rebuilt and the grid bound in luedtCapitalCode_EditValueChanged through
 * ResetCapitalCode and AddGridColumn. The command object myGSTCapitalGoodsSchedule owns the data
 * set, and its HasChanges flag drives the Save and Cancel buttons, closing and switching codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using CYDETOR.XtraUtils;

using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [CYDETOR.Application.SingleInstanceThreadForm()]
    public partial class FormGSTCapitalGoodsAdjustmentSchedule : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Capital code read from the lookup row at selectedGSTCapitalGoodsIndex and passed to
        /// LoadData.
        /// </summary>
        private string myCapitalCode;
        /// <summary>
        /// Rows of the capital-code lookup, fetched once in the constructor;
        /// selectedGSTCapitalGoodsIndex indexes into it.
        /// </summary>
        private DataTable myGSTCapitalGoodsTable;
        /// <summary>
        /// Adjustment intervals of the loaded code; each one gets a master amount column and a
        /// detail band holding a rate and an amount column.
        /// </summary>
        private List<int> myIntervalAdjList;
        /// <summary>
        /// Intervals of the code loaded before the current one, so AddGridColumn can remove the
        /// columns and bands it built for them.
        /// </summary>
        private List<int> myPrevIntervalAdjList;
        /// <summary>
        /// Highest Interval whose schedule row has a JEAdjDocKey; only rows with a larger Interval
        /// allow IRRate edits.
        /// </summary>
        private int myIntervalProcessed;

        private GSTCapitalGoodsScheduleCommand myGSTCapitalGoodsSchedule;
        private GSTCapitalGoodsScheduleReport myReport;

        /// <summary>
        /// Stays -1 when the lookup table is empty. ResetCapitalCode reads Rows at this index, so a
        /// value of -1 makes it throw.
        /// </summary>
        public int selectedGSTCapitalGoodsIndex = -1;
        private GSTCapitalGoodsLookupEditBuilder myGSTCapitalGoodsLookupEdit = new GSTCapitalGoodsLookupEditBuilder();

        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Records the mouse button so both double-click handlers act only on a left-button
        /// double-click.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;

        public FormGSTCapitalGoodsAdjustmentSchedule(CYDETOR.Data.DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(this.gridViewGSTCapitalGoodsSchedule);

            myGSTCapitalGoodsSchedule = GSTCapitalGoodsScheduleCommand.Create(dbSetting);
            myReport = new GSTCapitalGoodsScheduleReport(dbSetting);

            // The lookup editor is built first so its data table can be read back and used to
            // choose the initial code.
            myGSTCapitalGoodsLookupEdit.BuildLookupEdit(luedtCapitalCode.Properties, myDBSetting, false);
            myGSTCapitalGoodsTable = myGSTCapitalGoodsLookupEdit.GetDataTable();

            // With no capital goods, no code is selected and the grid keeps no data source, so the
            // report actions return early.
            if (myGSTCapitalGoodsTable.Rows.Count > 0)
            {
                selectedGSTCapitalGoodsIndex = 0;
                this.luedtCapitalCode.EditValue = myGSTCapitalGoodsTable.Rows[0]["CapitalCode"];
                myGSTCapitalGoodsSchedule.CapitalCode = this.luedtCapitalCode.EditValue.ToString();
            }

            RebuildDrillDownTaxList();
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(dbSetting, this.Name, gridViewGSTCapitalGoodsSchedule);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(dbSetting, this.Name, gridViewGSTCapitalGoodsScheduleDtl);
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(FormGSTCapitalGoodsAdjustmentScheduleStringId.OpenedGSTCapitalGoodsAdjustmentScheduleMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Tax codes passed to the tax-transaction drill-down when the RETax cell of a master row
        /// is double-clicked.
        /// </summary>
        private List<string> myRETaxAmtList = new List<string>(new string[] { "TX-RE-CG" });

        private void RebuildDrillDownTaxList()
        {
        }

        /// <summary>
        /// Returns true when the user confirms, after running the Save button's handler. A failed
        /// save still returns true and leaves HasChanges set.
        /// </summary>
        private bool AskSave()
        {
            if (CYDETOR.Application.AppMessage.ShowConfirmMessage(
                this,
                CYDETOR.Localization.Localizer.GetString(FormGSTCapitalGoodsAdjustmentScheduleStringId.Code_Save),
                CYDETOR.Localization.Localizer.GetString(FormGSTCapitalGoodsAdjustmentScheduleStringId.ConfirmMessage_SaveGSTCapitalGoodsSchedule, myGSTCapitalGoodsSchedule.CapitalCode)))
            {
                sBtnSave.PerformClick();
                return true;
            }

            return false;
        }

        private void ResetCapitalCode()
        {
            // Read before LoadData replaces the interval list, so the columns built for the
            // previous code can still be found by their interval numbers.
            myPrevIntervalAdjList = myGSTCapitalGoodsSchedule.IntervalAdjList;

            myCapitalCode = myGSTCapitalGoodsTable.Rows[selectedGSTCapitalGoodsIndex]["CapitalCode"].ToString();

            myGSTCapitalGoodsSchedule.LoadData(myCapitalCode);

            myReport.GSTCapitalGoodsScheduleTitle = myGSTCapitalGoodsSchedule.GetGSTCapitalGoodsScheduleTitle();
            // The report and this form hold the same list object, so the in-place Sort in
            // AddGridColumn also reorders the report's list.
            myReport.IntervalAdjList = myGSTCapitalGoodsSchedule.IntervalAdjList;

            myIntervalAdjList = myGSTCapitalGoodsSchedule.IntervalAdjList;

            // Reset first so a code with no data set cannot inherit the previous code's posting
            // limit.
            myIntervalProcessed = 0;

            if (myGSTCapitalGoodsSchedule.DSGSTCapitalGoodsSchedule != null)
            {
                DataTable dtblGSTCapitalGoodsSchedule = myGSTCapitalGoodsSchedule.DtblGSTCapitalGoodsSchedule;
                // MAX over rows that have a JEAdjDocKey. For example, with intervals 1 to 5 where
                // only 1 and 2 have journal entries, the result is 2 and IRRate stays editable
                // from interval 3. With no posted row, Compute returns DBNull.
                myIntervalProcessed = CYDETOR.Data.Convert.ToInt32(dtblGSTCapitalGoodsSchedule.Compute("MAX(Interval)", string.Format("JEAdjDocKey Is Not Null")));
            }

            AddGridColumn();
        }

        /// <summary>
        /// Rebuilds the dynamic columns in three steps: remove those of the previous intervals,
        /// create new ones for the current intervals, then register field types. It does nothing
        /// while either interval list is null.
        /// </summary>
        private void AddGridColumn()
        {
            if (myPrevIntervalAdjList == null || myIntervalAdjList == null)
                return;

            // Open detail views are collapsed before their template loses columns and bands.
            gridViewGSTCapitalGoodsSchedule.CollapseAllDetails();

            // Each removal looks up the same field-name or band-name strings that the creation
            // loop below builds, so the two formats must stay in step.
            foreach (int interval in myPrevIntervalAdjList)
            {
                DevExpress.XtraGrid.Columns.GridColumn colCGAAmount = gridViewGSTCapitalGoodsSchedule.Columns[string.Format("CGAAmount{0}", interval)];

                if (colCGAAmount != null)
                    gridViewGSTCapitalGoodsSchedule.Columns.Remove(colCGAAmount);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDtlCGARate = gridViewGSTCapitalGoodsScheduleDtl.Columns[string.Format("CGARate{0}", interval)];

                if (colDtlCGARate != null)
                    gridViewGSTCapitalGoodsScheduleDtl.Columns.Remove(colDtlCGARate);

                colDtlCGARate = gridViewGSTCapitalGoodsScheduleDtl.Columns[string.Format("CGAAmount{0}", interval)];

                if (colDtlCGARate != null)
                    gridViewGSTCapitalGoodsScheduleDtl.Columns.Remove(colDtlCGARate);

                DevExpress.XtraGrid.Views.BandedGrid.GridBand gBandCGA = gridViewGSTCapitalGoodsScheduleDtl.Bands[string.Format("gBandAdjustment{0}", interval)];

                if (gBandCGA != null)
                    gridViewGSTCapitalGoodsScheduleDtl.Bands.Remove(gBandCGA);
            }

            DevExpress.XtraGrid.Columns.GridColumn[] cols = new DevExpress.XtraGrid.Columns.GridColumn[myIntervalAdjList.Count];
            DevExpress.XtraGrid.Views.BandedGrid.GridBand[] gridBands = new DevExpress.XtraGrid.Views.BandedGrid.GridBand[myIntervalAdjList.Count];
            // Two detail columns per interval, a rate and an amount, hence Count * 2.
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] colDtls = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[myIntervalAdjList.Count * 2];

            // New master columns go in just ahead of the last two columns. With the eight designer
            // columns, Count is 8, so the first adjustment column gets VisibleIndex 6, the next 7,
            // and so on.
            int index1 = gridViewGSTCapitalGoodsSchedule.Columns.Count - 2;
            // New bands are appended after the existing ones. The designer defines one band, so
            // the first adjustment band gets VisibleIndex 1.
            int index2 = gridViewGSTCapitalGoodsScheduleDtl.Bands.Count;

            int index4 = 0;
            int index5 = 0;
            int index6 = 0;

            // Registers a type name for each fixed field and, inside the loop, for each dynamic
            // field. InitControls then runs once over the whole form after all columns exist.
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            formControlUtil.AddField("Interval", "Integer");
            formControlUtil.AddField("FromDate", "Date");
            formControlUtil.AddField("ToDate", "Date");
            formControlUtil.AddField("IncurredDate", "Date");
            formControlUtil.AddField("DisposalDate", "Date");
            formControlUtil.AddField("RETax", "Currency");
            formControlUtil.AddField("IRRate", "Percent");
            formControlUtil.AddField("RETaxClaim", "Currency");
            formControlUtil.AddField("TotalCGAAmount", "Currency");

            // Sorts in place, so columns and bands appear in ascending interval order. Interval 2
            // comes before interval 5 whatever order LoadData returned.
            myIntervalAdjList.Sort();

            foreach (int interval in myIntervalAdjList)
            {
                DevExpress.XtraGrid.Columns.GridColumn col = new DevExpress.XtraGrid.Columns.GridColumn();
                cols[index4++] = col;
                col.Caption = string.Format("Adjustment Amount (Assets of Interval {0})", interval);
                col.FieldName = string.Format("CGAAmount{0}", interval);
                col.Name = string.Format("colCGAAmount{0}", interval);
                // The footer is switched on in the designer, so each adjustment amount column
                // shows its total there.
                col.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                col.VisibleIndex = index1++;
                col.OptionsColumn.AllowEdit = false;

                formControlUtil.AddField(col.FieldName, "Currency");

                DevExpress.XtraGrid.Views.BandedGrid.GridBand gBandX = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
                gridBands[index5++] = gBandX;
                gBandX.Caption = string.Format("Adjustment (Assets of Interval {0})", interval);
                gBandX.Name = string.Format("gBandAdjustment{0}", interval);
                gBandX.VisibleIndex = index2++;
                // A new Font is built from the band header's current family and size with the
                // style changed to bold.
                gBandX.AppearanceHeader.Font = new System.Drawing.Font(gBandX.AppearanceHeader.Font.FontFamily, gBandX.AppearanceHeader.Font.Size, FontStyle.Bold);
                gBandX.AppearanceHeader.Options.UseFont = true;

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDtl = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                colDtls[index6++] = colDtl;
                colDtl.Caption = "Rate (%)";
                colDtl.FieldName = string.Format("CGARate{0}", interval);
                colDtl.Name = string.Format("colDtlCGARate{0}", interval);
                // Positions are within the band: the rate column first, then the amount column at
                // 1.
                colDtl.VisibleIndex = 0;
                colDtl.OptionsColumn.AllowEdit = false;
                gBandX.Columns.Add(colDtl);

                // Registered as Currency although it holds a rate. The detail CustomDrawCell
                // handler adds the percent sign when the cell is shown.
                formControlUtil.AddField(colDtl.FieldName, "Currency");

                colDtl = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                colDtls[index6++] = colDtl;
                colDtl.Caption = "Amount";
                colDtl.FieldName = string.Format("CGAAmount{0}", interval);
                colDtl.Name = string.Format("colDtlCGAAmount{0}", interval);
                colDtl.VisibleIndex = 1;
                colDtl.OptionsColumn.AllowEdit = false;
                gBandX.Columns.Add(colDtl);

                formControlUtil.AddField(colDtl.FieldName, "Currency");
            }

            // Added in bulk after the loop. Detail columns join the view's column collection only
            // here, after being placed in their bands.
            gridViewGSTCapitalGoodsSchedule.Columns.AddRange(cols);
            gridViewGSTCapitalGoodsScheduleDtl.Bands.AddRange(gridBands);
            gridViewGSTCapitalGoodsScheduleDtl.Columns.AddRange(colDtls);
            formControlUtil.InitControls(this);

            // Applied to every column, designer and dynamic, so the taller header row holds each
            // caption on one line.
            gridViewGSTCapitalGoodsSchedule.ColumnPanelRowHeight = 40;
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridViewGSTCapitalGoodsSchedule.Columns)
            {
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            }

            gridViewGSTCapitalGoodsScheduleDtl.ColumnPanelRowHeight = 40;
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridViewGSTCapitalGoodsScheduleDtl.Columns)
            {
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            }
        }

        /// <summary>
        /// Pushes pending grid edits into the data set, then enables Save and Cancel only while the
        /// command reports changes.
        /// </summary>
        private void UpdateStatus()
        {
            GridViewUtils.UpdateData(gridViewGSTCapitalGoodsSchedule);

            GridViewUtils.UpdateData(gridViewGSTCapitalGoodsScheduleDtl);

            // Errors while closing the editor are swallowed, so the button state below is still
            // refreshed.
            try
            {
                gridCtl.FocusedView.CloseEditor();
                gridCtl.FocusedView.UpdateCurrentRow();
            }
            catch { }

            sBtnSave.Enabled = myGSTCapitalGoodsSchedule.HasChanges;
            sBtnCancel.Enabled = this.sBtnSave.Enabled;
        }

        private void FormGSTCapitalGoodsAdjustmentSchedule_Load(System.Object sender, System.EventArgs e)
        {
            gridViewGSTCapitalGoodsSchedule.FocusedRowHandle = 0;

            UpdateStatus();
            // The report is given the command's current data set. The capital-code handler does
            // the same after each reload.
            myReport.DSGSTCapitalGoodsSchedule = myGSTCapitalGoodsSchedule.DSGSTCapitalGoodsSchedule;
        }

        private void FormGSTCapitalGoodsAdjustmentSchedule_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no pending changes, the form closes without asking.
            if (myGSTCapitalGoodsSchedule.HasChanges)
            {
                DialogResult result = CYDETOR.Application.AppMessage.ShowConfirmSaveChangesMessage();

                // Yes saves and then closes, or keeps the form open if changes remain unsaved. No
                // closes and discards the changes. Any other answer keeps the form open.
                if (result == DialogResult.Yes)
                {
                    sBtnSave.PerformClick();
                    e.Cancel = myGSTCapitalGoodsSchedule.HasChanges;
                }
                else
                {
                    e.Cancel = result == DialogResult.No ? false : true;
                }
            }
        }

        /// <summary>
        /// Switching codes runs in order: offer to save pending changes, find the lookup row,
        /// reload, rebind, then refresh the buttons. For example, picking the third code in the
        /// lookup sets the index to 2. If the new value matches no row, the index and CapitalCode
        /// keep their old values and the earlier row is reloaded.
        /// </summary>
        private void luedtCapitalCode_EditValueChanged(object sender, EventArgs e)
        {
            Cursor crsr = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // An enabled Save button stands for unsaved changes here. A declined prompt leaves the
            // changes in place when the data is reloaded.
            if (sBtnSave.Enabled)
            {
                AskSave();
            }

            for (int i = 0; i < myGSTCapitalGoodsTable.Rows.Count; i++)
            {
                if (myGSTCapitalGoodsTable.Rows[i]["CapitalCode"].ToString() == luedtCapitalCode.EditValue.ToString())
                {
                    selectedGSTCapitalGoodsIndex = i;
                    myGSTCapitalGoodsSchedule.CapitalCode = luedtCapitalCode.EditValue.ToString();
                    break;
                }
            }

            try
            {
                // A load failure shows the message and stops before the grid is rebound, so the
                // grid keeps the previous data.
                ResetCapitalCode();
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }

            gridCtl.DataSource = myGSTCapitalGoodsSchedule.DtblGSTCapitalGoodsSchedule;
            // The level tree is rebuilt after binding. The relation name must match the data set's
            // master-detail relation, the same name the designer uses.
            gridCtl.LevelTree.Nodes.Clear();
            gridCtl.LevelTree.Nodes.Add("MasterDetailRelation", gridViewGSTCapitalGoodsScheduleDtl);

            myReport.DSGSTCapitalGoodsSchedule = myGSTCapitalGoodsSchedule.DSGSTCapitalGoodsSchedule;
            UpdateStatus();
            Cursor.Current = crsr;
        }

        private void sBtnSave_Click(System.Object sender, System.EventArgs e)
        {
            Cursor crsr = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Records whether each master row is expanded, keyed by row index, so the same
                // rows can be reopened after SaveData. This relies on the row order being
                // unchanged by the save.
                Hashtable htRowStatus = new Hashtable();
                for (int i = 0; i < gridViewGSTCapitalGoodsSchedule.RowCount; i++)
                {
                    htRowStatus.Add(i, gridViewGSTCapitalGoodsSchedule.GetMasterRowExpanded(i));
                }

                myGSTCapitalGoodsSchedule.SaveData();

                foreach (int index in htRowStatus.Keys)
                {
                    if (CYDETOR.Data.Convert.ToBoolean(htRowStatus[index]))
                        gridViewGSTCapitalGoodsSchedule.ExpandMasterRow(index);
                    else
                        gridViewGSTCapitalGoodsSchedule.CollapseMasterRow(index);
                }

                UpdateStatus();
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(FormGSTCapitalGoodsAdjustmentScheduleStringId.SavedGSTCapitalGoodsSchedule, myUserAuthentication.LoginUserID), "");
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            finally
            {
                Cursor.Current = crsr;
            }
        }

        private void sBtnCancel_Click(System.Object sender, System.EventArgs e)
        {
            // RejectChanges reverts every table in the data set to its last accepted values, which
            // also clears HasChanges before the buttons are refreshed.
            myGSTCapitalGoodsSchedule.DSGSTCapitalGoodsSchedule.RejectChanges();

            UpdateStatus();
        }

        private void sBtnClose_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Editable detail cells (IRRate) refresh Save and Cancel as soon as a value changes.
        /// </summary>
        private void gridViewGSTCapitalGoodsScheduleDtl_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            UpdateStatus();
        }

        /// <summary>
        /// Works on whichever view has focus, master or detail, because both carry Interval. With
        /// myIntervalProcessed = 2, a row of interval 3 allows IRRate edits and a row of interval 2
        /// does not. The setting is made on the detail template column.
        /// </summary>
        private void SetGSTCapitalGoodsScheduleColEditable()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView focusedView = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gridCtl.FocusedView;
            int rowHandle = focusedView.FocusedRowHandle;
            DataRow focusedRow = focusedView.GetDataRow(rowHandle);

            // No focused data row, for example an empty grid, leaves the current editable setting
            // unchanged.
            if (focusedRow == null)
                return;

            bool canEdit = CYDETOR.Data.Convert.ToInt32(focusedRow["Interval"]) > myIntervalProcessed;
            colDtlIRRate.OptionsColumn.AllowEdit = canEdit;
        }

        private void gridViewGSTCapitalGoodsSchedule_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            SetGSTCapitalGoodsScheduleColEditable();
        }

        private void gridViewGSTCapitalGoodsSchedule_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SetGSTCapitalGoodsScheduleColEditable();
        }

        private void gridViewGSTCapitalGoodsScheduleDtl_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SetGSTCapitalGoodsScheduleColEditable();
        }

        private void gridViewGSTCapitalGoodsScheduleDtl_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            SetGSTCapitalGoodsScheduleColEditable();
        }

        private void gridViewGSTCapitalGoodsSchedule_DoubleClick(object sender, System.EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            // Only a double-click on a data row acts. Header and footer double-clicks are ignored
            // in the master view.
            if (GridViewUtils.GetGridHitInfo(gridViewGSTCapitalGoodsSchedule).InRow)
            {
                GoToDocument();
            }
        }

        private void gridViewGSTCapitalGoodsScheduleDtl_DoubleClick(object sender, System.EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            GoToDocument();
        }

        /// <summary>
        /// Opens a drill-down that depends on the focused view and column, and only for users with
        /// the drill-down access right. Master rows open the journal entry, tax transactions for
        /// the row's date range, or the IRRate calculation text. Detail rows open the calculation
        /// text for IRRate or for that row's own rate and amount columns.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView focusedView = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gridCtl.FocusedView;
            int rowHandle = focusedView.FocusedRowHandle;
            DataRow focusedRow = focusedView.GetDataRow(rowHandle);

            if (focusedRow == null)
                return;

            int dataSourceRowIndex = -1;
            DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(focusedRow["FromDate"]);
            DateTime toDate = CYDETOR.Data.Convert.ToDateTime(focusedRow["ToDate"]);

            // The name comparison ignores case, and any view not named as the master view is
            // handled as a detail row.
            if (string.Compare(focusedView.Name, this.gridViewGSTCapitalGoodsSchedule.Name, true) == 0)
            {
                dataSourceRowIndex = focusedView.GetDataSourceRowIndex(focusedView.FocusedRowHandle);
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    // A key of 0 means no adjustment journal entry exists, so nothing opens for
                    // that cell.
                    if (focusedView.FocusedColumn.FieldName == "JEAdjDocNo" && CYDETOR.Data.Convert.ToInt64(focusedRow["JEAdjDocKey"]) != 0)
                    {
                        CYDETOR.TelroNex.Controller.AccountingDocumentDispatcher.Open(myDBSetting, "JE", CYDETOR.Data.Convert.ToInt64(focusedRow["JEAdjDocKey"]), false);
                    }
                    else if (focusedView.FocusedColumn.FieldName == "RETax")
                    {
                        var frm = new CYDETOR.TelroNex.GL.FormTaxTransactionDrillDown(
                            myDBSetting, myRETaxAmtList.ToArray(),
                            fromDate, toDate);
                        frm.Show();
                    }
                    else if (focusedView.FocusedColumn.FieldName == "IRRate")
                    {
                        using (var dialog = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, focusedRow.Table, dataSourceRowIndex, "IRRateCalcContent", CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsScheduleStringId.Code_BasePercentageCalc), false))
                        {
                            dialog.ShowDialog(this);
                        }
                    }
                }
            }
            else
            {
                // IntervalAdj picks which dynamic columns belong to this row. With IntervalAdj =
                // 3, only CGARate3 and CGAAmount3 open editors, on CGARateCalcContent3 and
                // CGAAmountCalcContent3.
                int interval = CYDETOR.Data.Convert.ToInt32(focusedRow["IntervalAdj"]);
                // The detail row's position is looked up by DocKey, DtlKey and Interval, so the
                // editor is given an index into the detail table rather than a grid row handle.
                dataSourceRowIndex = GSTCapitalGoodsScheduleCommand.GetDataSourceRowIndexByGSTCapitalGoodsScheduleKey(this.myGSTCapitalGoodsSchedule.DtblGSTCapitalGoodsScheduleDtl, CYDETOR.Data.Convert.ToInt64(focusedRow["DocKey"]), CYDETOR.Data.Convert.ToInt64(focusedRow["DtlKey"]), CYDETOR.Data.Convert.ToInt32(focusedRow["Interval"]));

                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    if (focusedView.FocusedColumn.FieldName == "IRRate")
                    {
                        using (var dialog = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, focusedRow.Table, dataSourceRowIndex, "IRRateCalcContent", CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsScheduleStringId.Code_IRRateCalc), false))
                        {
                            dialog.ShowDialog(this);
                        }
                    }
                    else if (focusedView.FocusedColumn.FieldName == string.Format("CGARate{0}", interval))
                    {
                        using (var dialog = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, focusedRow.Table, dataSourceRowIndex, string.Format("CGARateCalcContent{0}", interval), CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsScheduleStringId.Code_CGARateCalc), false))
                        {
                            dialog.ShowDialog(this);
                        }
                    }
                    else if (focusedView.FocusedColumn.FieldName == string.Format("CGAAmount{0}", interval))
                    {
                        using (var dialog = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, focusedRow.Table, dataSourceRowIndex, string.Format("CGAAmountCalcContent{0}", interval), CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsScheduleStringId.Code_CGAAmountCalc), false))
                        {
                            dialog.ShowDialog(this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Colours only the Type cell by its value, with unmatched values left white. The text
        /// colour comes from GetOppositeColor of that background so it stays readable.
        /// </summary>
        private void gridViewGSTCapitalGoodsScheduleDtl_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            var dr = gridView.GetDataRow(e.RowHandle);

            if (e.Column.FieldName == "Type")
            {
                object value = gridView.GetRowCellValue(e.RowHandle, gridView.Columns["Type"]);
                Color colType = Color.White;

                if (value.ToString() == GSTCapitalGoodsScheduleType.Incurred.ToString())
                {
                    colType = Color.CornflowerBlue;
                }
                else if (value.ToString() == GSTCapitalGoodsScheduleType.Continuous.ToString())
                {
                    colType = Color.Yellow;
                }
                else if (value.ToString() == GSTCapitalGoodsScheduleType.Disposal.ToString())
                {
                    colType = Color.Orange;
                }
                else if (value.ToString() == GSTCapitalGoodsScheduleType.Lost.ToString())
                {
                    colType = Color.Tomato;
                }

                e.Appearance.BackColor = colType;
                e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Needs a bound grid and the preview access right. The report info carries the print and
        /// export rights for use inside the preview.
        /// </summary>
        private void sBtnPreviewReport_Click(object sender, EventArgs e)
        {
            // No data source means no capital code has been loaded yet.
            if (gridCtl.DataSource == null)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.PreviewGSTCapitalGoodsAdjustmentSchedule.ToString(), this))
                return;

            Cursor crsr = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(
                CYDETOR.Localization.Localizer.GetString(FormGSTCapitalGoodsAdjustmentScheduleStringId.GSTCapitalGoodsScheduleReport), CYDETOR.TelroNex.Authentication.AccessRightStringId.PrintGSTCapitalGoodsAdjustmentSchedule.ToString(),
                CYDETOR.TelroNex.Authentication.AccessRightStringId.ExportGSTCapitalGoodsAdjustmentSchedule.ToString(), "");

            CYDETOR.TelroNex.Report.ReportTool.PreviewReport("GST Capital Goods Adjustment Schedule", myReport.GetReportDesignerDataSource(false), myDBSetting, true, false, myReport.ReportOption, reportInfo);
            Cursor.Current = crsr;
        }

        /// <summary>
        /// Has the same guards as preview, but checks the print right before printing directly.
        /// </summary>
        private void sBtnPrintReport_Click(object sender, EventArgs e)
        {
            if (gridCtl.DataSource == null)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.PrintGSTCapitalGoodsAdjustmentSchedule.ToString(), this))
                return;

            Cursor crsr = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(
                CYDETOR.Localization.Localizer.GetString(FormGSTCapitalGoodsAdjustmentScheduleStringId.GSTCapitalGoodsScheduleReport), CYDETOR.TelroNex.Authentication.AccessRightStringId.PrintGSTCapitalGoodsAdjustmentSchedule.ToString(),
                CYDETOR.TelroNex.Authentication.AccessRightStringId.ExportGSTCapitalGoodsAdjustmentSchedule.ToString(), "");

            CYDETOR.TelroNex.Report.ReportTool.PrintReport("GST Capital Goods Adjustment Schedule", myReport.GetReportDesignerDataSource(false), myDBSetting, true, myReport.ReportOption, reportInfo);
            Cursor.Current = crsr;
        }

        private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridCtl.DataSource == null)
                return;

            myReport.DesignReport();
        }

        /// <summary>
        /// The options are saved once the dialog returns, whatever the user did in it.
        /// </summary>
        private void barBReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myReport.ReportOption);
            myReport.SaveReportOption();
        }

        /// <summary>
        /// IRRate is shown with two decimals and a percent sign. For example, 12.5 appears as
        /// 12.50% under a culture that uses a dot as decimal separator. Null cells keep the default
        /// text.
        /// </summary>
        private void gridViewGSTCapitalGoodsSchedule_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "IRRate" && e.CellValue != DBNull.Value)
            {
                e.DisplayText = CYDETOR.Data.Convert.ToDecimal(e.CellValue).ToString("n2") + "%";
            }
        }

        private void gridViewGSTCapitalGoodsScheduleDtl_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Also covers the dynamic CGARate{n} columns by their name prefix. Their stored values
            // are formatted the same way as IRRate.
            if (e.Column.FieldName == "IRRate" || e.Column.FieldName.StartsWith("CGARate"))
            {
                if (e.CellValue != DBNull.Value)
                {
                    e.DisplayText = CYDETOR.Data.Convert.ToDecimal(e.CellValue).ToString("n2") + "%";
                }
            }
        }
    }
}
