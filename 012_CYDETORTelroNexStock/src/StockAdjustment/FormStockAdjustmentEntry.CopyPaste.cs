/*
 * Drives the detail grid and toolbar of the stock adjustment entry form. It filters lookups and
 * refreshes the stock inquiry panel as focus moves. It moves detail rows in and out by clipboard
 * (XML or tab-delimited text), by drag and drop, and by copying from or to other stock
 * adjustments. It also handles range set and undo, the save buttons, KIV and auto-saved temporary
 * documents, the record navigator and serial number entry. Most actions first commit pending edits
 * through EndDocumentEdit or EndGridEdit. Actions that change data run through
 * ExecuteWithPauseUndo, so a whole paste, drop or range set is recorded as one undo state. Drag
 * state is shared through myCanDrag, myLastDragDataSet and myDropDocCarrier.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.WinForms;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    /// <summary>
    /// Summary description for FormStockAdjustmentEntry.
    /// </summary>
	public partial class FormStockAdjustmentEntry : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Narrows the shared lookup for the focused cell to the focused row's item. A UOM cell
        /// filters the item UOM lookup and a BatchNo cell filters the receive-batch lookup, both by
        /// the row's ItemCode. Any other column, or a handle with no data row, leaves the existing
        /// filters unchanged. The builders come from GetOrCreate for this database setting, so the
        /// filter applies to the lookup editor the grid column actually uses.
        /// </summary>
        private void FilterItemBatch() {
            if (gridViewStockDetail.FocusedColumn != null) {
                if (gridViewStockDetail.FocusedColumn.FieldName == "BatchNo" || gridViewStockDetail.FocusedColumn.FieldName == "UOM") {
                    DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
                    if (dr != null) {
                        if (gridViewStockDetail.FocusedColumn.FieldName == "UOM")  {
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder
                                .FilterItemCode(dr["ItemCode"].ToString());
                            return;
                        }
                        else { 
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder
                                .FilterItemCode(dr["ItemCode"].ToString());
                        }
                    }
                }
            }
        }
        private void gridViewStockDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e){
            FilterItemBatch();
        }

        /// <summary>
        /// Every focus move re-filters the lookups for the new row, reloads the inquiry panel and
        /// sets the detail buttons. When the focused handle has no data row, for example an empty
        /// grid, the serial number button is toggled with an empty item code.
        /// </summary>
        private void gridViewStockDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            FilterItemBatch();
            ucInquiryReload();
            SetDetailButtonState();
            DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            if (dr != null)
            {
                ToggleSerialNumberButtonVisibility(dr["ItemCode"].ToString());
            }
            else {
                ToggleSerialNumberButtonVisibility("");
            }
        }

        /// <summary>
        /// Does nothing while the inquiry panel is hidden, so moving the focus costs no stock
        /// lookup. It reloads the panel for the focused row's item code and UOM and passes empty
        /// strings for the last two arguments.
        /// </summary>
        private void ucInquiryReload()
        {
            if (!ucInquiryStock.Visible) return;
            DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            if (dr != null)
            {
                string itemCode = dr["ItemCode"].ToString();
                string uom = dr["UOM"].ToString();
                ucInquiryStock.Reload(itemCode, uom, "", "");
            }
        }

        private void repositoryItemButtonEditFurtherDescription_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Commits the open cell editor first, so the rich text editor works on the row's
            // current values. If validation fails, the dialog is not shown.
            if (!EndGridEdit()) return;

            int rowHandle = gridViewStockDetail.FocusedRowHandle;
            if (gridViewStockDetail.GetDataRow(rowHandle) == null) return;

            // The editor addresses DataTableDetail by data source index and not by grid row
            // handle, because handles follow the grid's sorting and grouping.
            int rowIndex = gridViewStockDetail.GetDataSourceRowIndex(rowHandle);
            bool canEdit = !(myStockAdjustment.Action == StockAdjustmentAction.View);
            using (FormRichTextEditor form = new FormRichTextEditor(myDBSetting, myStockAdjustment.DataTableDetail, rowIndex, "FurtherDescription", "Further Description", canEdit))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Commits the focused grid view and reports whether that worked. With no document loaded
        /// it returns false. In View mode it returns true because nothing can be edited, and with
        /// no focused view it also returns true. An open editor must pass ValidateEditor before it
        /// is closed. Otherwise the method returns false and the editor stays open.
        /// UpdateCurrentRow then posts the row, and any exception on the way counts as failure.
        /// </summary>
        private bool EndGridEdit()
        {
            if (myStockAdjustment == null) return false;
            if (myStockAdjustment.Action == StockAdjustmentAction.View) return true;

            if (myGridControl.FocusedView != null) {
                BaseView view = myGridControl.FocusedView;
                try {
                    if (view.IsEditing)
                    {
                        if (!view.ValidateEditor()) return false;
                        view.CloseEditor();
                    }

                    return view.UpdateCurrentRow();
                }
                catch {
                    return false;
                }
            }
            else {
                return true;
            }
        }

        /// <summary>
        /// Commits both the header fields and the grid before an action reads the document. It uses
        /// the same null and View-mode rules as EndGridEdit.
        /// </summary>
        private bool EndDocumentEdit()
        {
            if (myStockAdjustment == null) return false;
            if (myStockAdjustment.Action == StockAdjustmentAction.View) return true;

            // ActiveControl can be an inner control of an editor, such as its text box. Walking up
            // the parents finds the enclosing BaseEdit so that its value can be validated.
            Control ctrl = this.ActiveControl;
            while (ctrl != null && !(ctrl is BaseEdit)) {
                ctrl = ctrl.Parent;
            }

            if ((ctrl as BaseEdit) != null &&
                !(ctrl as BaseEdit).DoValidate())
            {
                return false;
            }

            // A header validation that failed earlier also blocks the action, even if the current
            // editor now validates.
            if (!myLastValidationSuccess) return false;

            // Ending the edit on the master table's CurrencyManager writes the bound header values
            // into DataTableMaster. The grid is committed only after this.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[myStockAdjustment.DataTableMaster];
            if (cm != null)
            {
                cm.EndCurrentEdit();
                cm.Refresh();
            }

            return EndGridEdit();
        }

        private string GetSelectedDetailsXml()
        {
            DataSet ds = GetSelectedDetailsDataSet();
            if (ds != null)
            {
                System.IO.StringWriter sw = new System.IO.StringWriter();
                // The schema is written with the data so that the importer can rebuild the tables
                // and columns from the clipboard text alone. With no selection, the method returns
                // an empty string.
                ds.WriteXml(sw, System.Data.XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            return "";
        }

        /// <summary>
        /// Builds a dataset with the document's structure that holds only the selected detail rows.
        /// Clone copies tables and columns but no rows, so the master table stays empty. The detail
        /// rows go into table index 1. Selected handles without a data row, such as group rows, are
        /// skipped. Returns null when nothing is selected.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            int[] rows = gridViewStockDetail.GetSelectedRows();
            if (rows == null || rows.Length == 0) return null;

            DataSet clonedDs = myStockAdjustment.StockAdjustmentDataSet.Clone();
            DataTable newTable = clonedDs.Tables[1];

            for (int i = 0; i < rows.Length; i++)
            {
                DataRow dr = gridViewStockDetail.GetDataRow(rows[i]);
                if (dr != null)
                {
                    // ImportRow copies the row's values and row state into the cloned table and
                    // leaves the grid's own row in place.
                    newTable.ImportRow(dr);
                }
            }

            return clonedDs;
        }

        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging from the header carries the whole committed document, and the carrier's
            // flag is set to true.
            if (!EndDocumentEdit()) return;

            myLastDragDataSet = myStockAdjustment.StockAdjustmentDataSet;
            DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        /// <summary>
        /// Arms dragging only when the press lands on a row. Releasing the button or opening a cell
        /// editor disarms it, so clicking into a cell to edit does not start a drag.
        /// </summary>
        private void gridViewStockDetail_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = gridViewStockDetail.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.InRow)
            {
                myCanDrag = true;
            }
        }

        private void gridViewStockDetail_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }

        private void gridViewStockDetail_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                // With the left button held on an armed row, pending edits are committed before
                // the rows are packed.
                if (!EndDocumentEdit()) return;

                // With no selected rows the whole document dataset is dragged, otherwise only the
                // selected rows. In both cases the carrier's flag is false.
                if (gridViewStockDetail.SelectedRowsCount == 0)
                {
                    // The dragged dataset is remembered so that DragDrop can recognise a drop onto
                    // this same form.
                    myLastDragDataSet = myStockAdjustment.StockAdjustmentDataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }

                if (myLastDragDataSet != null)
                {
                    DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }

        private void gridViewStockDetail_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            myCanDrag = false;
        }

        private void FormStockAdjustmentEntry_DragOver(object sender, DragEventArgs e)
        {
            // In View mode the form refuses every drop. Otherwise it accepts a copy only when the
            // data holds a DocumentCarrier.
            if (myStockAdjustment.Action == StockAdjustmentAction.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Takes its input from myDropDocCarrier because MethodInvoker passes no arguments.
        /// BeginUpdate stops the grid from redrawing for each imported row. The finally block ends
        /// the update even when the import throws.
        /// </summary>
        private void Drop()
        {
            gridViewStockDetail.BeginUpdate();
            try
            {
                myStockAdjustment.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                gridViewStockDetail.EndUpdate();
            }
        }

        private void FormStockAdjustmentEntry_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                // The comparison is by reference. If the carrier holds the dataset this form just
                // dragged out, the drop is ignored, so dropping a form onto itself does not
                // duplicate its rows.
                if (!ReferenceEquals(myLastDragDataSet, myDropDocCarrier.CarriedDataSet))
                {
                    ExecuteWithPauseUndo(new MethodInvoker(Drop));
                }
            }
        }

        /// <summary>
        /// Copying selected details needs a selection, while pasting and saving to KIV are allowed
        /// in every mode except View.
        /// </summary>
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            barItemCopySelectedDetails.Enabled = (gridViewStockDetail.SelectedRowsCount > 0);
            barItemPasteItemDetailOnly.Enabled = !(myStockAdjustment.Action == StockAdjustmentAction.View);
            barItemPasteWholeDocument.Enabled = !(myStockAdjustment.Action == StockAdjustmentAction.View);
            barBtnSaveInKIV.Enabled = !(myStockAdjustment.Action == StockAdjustmentAction.View);
        }

        private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit()) return;

            // The whole document, header included, goes to the clipboard as XML, so the header
            // must be committed first.
            ClipboardHelper.SetDataObject(myStockAdjustment.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only grid rows are copied, so committing the grid is enough.
            if (!EndGridEdit()) return;

            ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        /// <summary>
        /// Imports clipboard text into the document. wholeDocument chooses between replacing the
        /// whole document and adding detail rows only. Clipboard access can throw, for example
        /// while another process holds the clipboard. In that case the error is shown with a
        /// localized suffix and nothing is imported.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject data;
            try
            {
                data = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(StockAdjustmentStringId.ErrorMessage_Pleasetryagain));
                return;
            }

            // Only Unicode text is read. Any other clipboard content is silently ignored.
            if (data.GetDataPresent(DataFormats.UnicodeText))
            {
                string xxtText = (string)data.GetData(DataFormats.UnicodeText);

                gridViewStockDetail.BeginUpdate();
                try
                {
                    myStockAdjustment.ImportFromXml(xxtText, wholeDocument);
                }
                catch (System.Xml.XmlException)
                {
                    // Text that is not valid XML is tried again as tab-delimited text, such as
                    // rows copied from a spreadsheet. A false result means that format did not fit
                    // either, and the user is told the text format is invalid.
                    try
                    {
                        bool result = myStockAdjustment.ImportFromTabDelimitedText(xxtText, wholeDocument);
                        if (!result)
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(StockAdjustmentStringId.ShowMessage_InvalidTextFormat));
                        }
                    }
                    catch (DataAccessException bex)
                    {
                        AppMessage.ShowErrorMessage(this, bex.Message);
                    }
                }
                finally
                {
                    // The grid update ends whichever import path ran or threw.
                    gridViewStockDetail.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Wraps the call in a method without parameters so that it fits the MethodInvoker passed
        /// to ExecuteWithPauseUndo.
        /// </summary>
        private void PasteWholeDocument()
        {
            PasteFromClipboard(true);
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A whole-document paste also replaces header values, so both the header and the grid
            // are committed first. A detail-only paste below commits the grid only.
            if (!EndDocumentEdit()) return;

            ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndGridEdit()) return;

            ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barItemCopyFrom.Enabled = !(myStockAdjustment.Action == StockAdjustmentAction.View);
        }

        /// <summary>
        /// Opens a search dialog and copies the first selected stock adjustment into this one,
        /// header included. The source is loaded through Command.Edit. After the import, the
        /// AfterCopyFromOtherDocument script hook runs on the form's script object first and then
        /// on the document's script object. Both receive the target and the source. Cancelling the
        /// dialog changes nothing.
        /// </summary>
        private void CopyFrom()
        {
            using (FormStockAdjustmentSearch form = new FormStockAdjustmentSearch(myStockAdjustment.Command, myDBSetting, "Copy from other Stock Adjustment", false))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    long docKey = form.SelectedDocKeys[0];

                    StockAdjustment sa = myStockAdjustment.Command.Edit(docKey);
                    myStockAdjustment.ImportFromDataSet(sa.StockAdjustmentDataSet, true);

                    AfterCopyFromOtherDocumentEventArgs param0 = new AfterCopyFromOtherDocumentEventArgs(myStockAdjustment, sa);
                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { param0.GetType() }, new object[] { param0 });
                    myStockAdjustment.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { param0.GetType() }, new object[] { param0 });
                }
            }
        }

        private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit()) return;

            ExecuteWithPauseUndo(new MethodInvoker(CopyFrom));
        }

        /// <summary>
        /// Creates a new stock adjustment from the committed current one. It stops silently when
        /// the access check on the new-document right fails. AddNew may return null, in which case
        /// nothing is copied. Otherwise the whole current dataset is imported into the new
        /// document, and the AfterCopyToNewDocument hooks run on the form's script object and then
        /// the document's. The new document then opens in its own entry form. AppException errors
        /// are shown without an owner window.
        /// </summary>
        private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit()) return;

            try
            {
                // Check access right
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_NEW", true))
                    return;

                StockAdjustment sa = myStockAdjustment.Command.AddNew();
                if (sa != null)
                {
                    sa.ImportFromDataSet(myStockAdjustment.StockAdjustmentDataSet, true);

                    AfterCopyToNewDocumentEventArgs param0 = new AfterCopyToNewDocumentEventArgs(sa, myStockAdjustment);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { param0.GetType() }, new object[] { param0 });
                    myStockAdjustment.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { param0.GetType() }, new object[] { param0 });

                    // Start form
                    FormStockAdjustmentCmd.StartEntryForm(sa);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
        }

        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Undo is ignored in View mode. The wait cursor is restored in finally, even if Undo
            // throws.
            if (myStockAdjustment.Action == StockAdjustmentAction.View) return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myMasterRecordUndo.Undo();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Fills a value into the selected rows through the range-set dialog, with the detail data
        /// held in load mode. CalcSubTotal runs for each row the dialog fills. UOMs that the dialog
        /// reports as not assigned are collected and listed afterwards, joined with commas.
        /// </summary>
        private void RangeSet()
        {
            List<string> unAssignedUOMs = new List<string>();
            myStockAdjustment.BeginLoadDetailData();
            FormStockDocumentRangeSet.RangeSet(this, gridViewStockDetail,
                myDBSetting, new FillRowValueDelegate(CalcSubTotal),
                unAssignedUOMs);
            myStockAdjustment.EndLoadDetailData();
            if (unAssignedUOMs.Count > 0)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(StockAdjustmentStringId.InfoMessage_NoHaveSelectedUOM,
                    string.Join(", ", unAssignedUOMs.ToArray())));
            }
        }

        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
        }

        private void CalcSubTotal(DataRow row, string[] columnChanged)
        {
            // A row whose fill changed no columns keeps its subtotal, which avoids needless
            // recalculation.
            if (columnChanged.Length == 0) return;

            myStockAdjustment.CalcSubTotal(row);
        }

        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myStockAdjustment.Action == StockAdjustmentAction.View) return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The detail undo is applied in update and load mode, so the grid redraws once
                // after the restored rows are in place.
                gridViewStockDetail.BeginUpdate();

                myStockAdjustment.BeginLoadDetailData();
                myDetailRecordUndo.Undo();
                myStockAdjustment.EndLoadDetailData();

                gridViewStockDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void gridViewStockDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (myStockAdjustment == null) return;
            bool canEdit = myStockAdjustment.Action != StockAdjustmentAction.View;
            // Range set needs an editable document and at least one selected row.
            sbtnRangeSet.Enabled = canEdit && gridViewStockDetail.SelectedRowsCount > 0;
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            gridViewStockDetail.SelectAll();
            // The grid is focused after SelectAll so that the selection is shown as active and the
            // keyboard acts on it.
            myGridControl.Focus();
        }

        private void iEditMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Runs an action as a single undo step. Both undo recorders are paused, so the action's
        /// many changes are not captured one by one. Afterwards capture is resumed, and a state is
        /// saved only when IsPauseCapture reports that capture is no longer paused. AppException
        /// errors are shown to the user. Other exceptions still resume capture and restore the
        /// cursor before they propagate.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (myMasterRecordUndo != null) myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null) myDetailRecordUndo.PauseCapture();
            try
            {
                sDelegate();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                if (myMasterRecordUndo != null) {
                    myMasterRecordUndo.ResumeCapture();
                    if (!myMasterRecordUndo.IsPauseCapture()) {
                        myMasterRecordUndo.SaveState();
                    }
                }
                if (myDetailRecordUndo != null)
                {
                    myDetailRecordUndo.ResumeCapture();
                    if (!myDetailRecordUndo.IsPauseCapture()) {
                        myDetailRecordUndo.SaveState();
                    }
                }
                Cursor.Current = oldCursor;
            }
        }

        private void repositoryItemLookUpEditItem_EditValueChanged(object sender, EventArgs e)
        {
            // The flag is set in CloseUp only when the user accepts a value from the dropdown
            // list. A pick from the list is posted to the row at once, while a typed value leaves
            // the editor open.
            if (myItemCodeFromPopup)
            {
                EndGridEdit();
                myItemCodeFromPopup = false;
            }
            ucInquiryReload();
        }

        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (myStockAdjustment != null)
            {
                // The format name is taken from the lookup's display text. The caption is
                // refreshed even before a document is loaded.
                myStockAdjustment.DocNoFormatName = luEdtDocNoFormat.Text;
            }
            SetWindowCaption();
        }

        private void repositoryItemLookUpEditItem_CloseUp(object sender, CloseUpEventArgs e)
        {
            // CloseUp comes before the EditValueChanged it causes, so this flag tells that handler
            // the value came from the popup.
            if (e.AcceptValue)
            {
                myItemCodeFromPopup = true;
            }
        }

        private void FormStockAdjustmentEntry_Deactivate(object sender, EventArgs e)
        {
            myHasDeactivated = true;
        }

        private void sbtnShowInstantInfo_Click(object sender, EventArgs e)
        {
            // Showing the inquiry panel also shows its splitter and gives the bottom panel its
            // instant-info height. Hiding it restores the footer height. The button text always
            // names the view you would switch to, and the panel is reloaded each time it is shown.
            ucInquiryStock.Visible = !ucInquiryStock.Visible;
            splitterControl1.Visible = ucInquiryStock.Visible;
            if (ucInquiryStock.Visible)
            {
                panelBottom.Height = myInstantInfoHeight;
                sbtnShowInstantInfo.Text = Localizer.GetString(StockAdjustmentStringId.Code_ShowFooter);
                ucInquiryReload();
            }
            else {
                panelBottom.Height = myFooterHeight;
                sbtnShowInstantInfo.Text = Localizer.GetString(StockAdjustmentStringId.Code_ShowInstantInfo);
            }
        }

        private void repositoryItemLookUpEditItemUOM_EditValueChanged(object sender, EventArgs e)
        {
            ucInquiryReload();
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            // A failed save sets DialogResult back to None, so the form stays open instead of
            // closing as a dialog result.
            if (Save(CYDETOR.TelroNex.Document.SaveDocumentAction.Save))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(CYDETOR.TelroNex.Document.SaveDocumentAction.SaveAndPreview))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(CYDETOR.TelroNex.Document.SaveDocumentAction.SaveAndPrint))
            {    
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// After a successful save, a visible and checked next-record box loads a fresh new
        /// document into this same form and focuses its first control. If the box is not checked,
        /// or AddNew returns null, the form closes.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (chkedtNextRecord.Visible && chkedtNextRecord.Checked)
            {
                StockAdjustment newSA = myStockAdjustment.Command.AddNew();
                if (newSA != null)
                {
                    this.SetStockAdjustment(newSA);
                    FocusFirstControl();
                    return;
                }
            }
            Close();
        }

        private void gridViewStockDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(StockAdjustmentStringId.Code_StockAdjustment));
        }

        public bool SaveToKIVFolder(string saveReason)
        {
            // Pending edits are committed so the temporary copy holds what the user sees.
            // mySaveInKIV is set only when the save actually happened.
            if (!EndDocumentEdit()) return false;
            try
            {
                bool result = SaveTempDocument(saveReason);
                if (result)
                {
                    mySaveInKIV = true;
                }
                return result;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// myInProcessTempDocument works as an in-progress counter. While a temp save or delete is
        /// running, another save returns false without saving. The finally block restores the
        /// counter even when SaveToTempDocument throws, and it never lets the counter go below
        /// zero. The exception then reaches the caller.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
            {
                return false;
            }

            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myStockAdjustment.SaveToTempDocument(saveReason);
                }
                finally
                {
                    if (myInProcessTempDocument > 0) myInProcessTempDocument--;
                }
            }

            return true;
        }

        /// <summary>
        /// Raises the same counter as SaveTempDocument, so no temp save runs while the temp copy of
        /// this document is being deleted.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(myDBSetting, myStockAdjustment.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0) myInProcessTempDocument--;
                }
            }
        }

        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Saves the document as a temporary document with a fixed reason string and closes the
            // form only when that succeeds.
            if (SaveToKIVFolder("K.I.V.")) {
                this.Close();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-save runs only for a visible form holding an editable document, while the
            // auto-save setting is on and IsAutoSaveDisabled does not veto it.
            if (this.Visible &&
                myStockAdjustment.Action != StockAdjustmentAction.View &&
                TempDocumentSetting.Default.EnableAutoSave &&
                !IsAutoSaveDisabled())
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    // Auto-save failures are only logged, so a periodic save never interrupts the
                    // user with a message. A save skipped by the in-progress guard is not reported
                    // at all.
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Loads the first, previous, next or last document into this form. Previous and next are
        /// looked up relative to the current DocNo. A null result, for example when there is no
        /// further document, keeps the current one. An AppException is shown and leaves the form
        /// unchanged.
        /// </summary>
        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            StockAdjustment sa = null;
            try
            {
                if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
                {
                    sa = myStockAdjustment.Command.ViewFirst();
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
                {
                    sa = myStockAdjustment.Command.ViewPrev((string)myStockAdjustment.DocNo);
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                {
                    sa = myStockAdjustment.Command.ViewNext((string)myStockAdjustment.DocNo);
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
                {
                    sa = myStockAdjustment.Command.ViewLast();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            if (sa != null) SetStockAdjustment(sa);
        }

        private void sbtnSerialNo_Click(object sender, EventArgs e)
        {
            // Negative row handles, such as the new-item row or group rows, have no detail row to
            // attach serial numbers to.
            if (gridViewStockDetail.FocusedRowHandle < 0) return;
            DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            if (dr == null) return;
            ShowSerialNumberEntryForm(dr);
        }

        /// <summary>
        /// Opens serial number entry for a detail row and, when editing, syncs the row's quantity
        /// with the serial count. The quantity is converted to base units with the item's UOM rate.
        /// For example, Qty 2 at rate 12 expects 24 serial numbers. A rate of 0 returns early,
        /// which also protects the later division by qtyFactor.
        /// </summary>
        private void ShowSerialNumberEntryForm(DataRow dr)
        {
            if (dr == null) return;
            decimal qtyFactor = CYDETOR.TelroNex.Invoicing.InvoicingHelper.GetItemRate(myDBSetting, dr["ItemCode"].ToString(), dr["UOM"].ToString());
            if (qtyFactor == 0M) return;
            long qty = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(qtyFactor * CYDETOR.Data.Convert.ToDecimal(dr["Qty"])));
            bool needToUpdateQty = true;
            long itemDtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
            FormSerialNumberEntry form = null;
            try
            {
                // Rows with zero or negative quantity use the constructor that takes the row's
                // Location. Positive rows use the other overload. Both receive the absolute
                // base-unit count.
                if (CYDETOR.Data.Convert.ToDecimal(dr["Qty"]) <= decimal.Zero)
                {
                    form = new FormSerialNumberEntry(myDBSetting, "SA",
                        myStockAdjustment.DocKey, itemDtlKey, dr["ItemCode"].ToString(), dr["Description"].ToString(),
                        qty < 0 ? -qty : qty,
                        myStockAdjustment.DataTableSerialNo,
                        myStockAdjustment.Action == StockAdjustmentAction.View, dr["Location"].ToString(), dr["BatchNo"].ToString(),
                        myStockAdjustment.DataTableDetail, null);
                }
                else {
                    form = new FormSerialNumberEntry(myDBSetting, "SA",
                        myStockAdjustment.DocKey, itemDtlKey, myStockAdjustment.DataTableSerialNo, dr["BatchNo"].ToString(),
                        dr["ItemCode"].ToString(), dr["Description"].ToString(), qty < 0 ? -qty : qty,
                        myStockAdjustment.Action == StockAdjustmentAction.View, myStockAdjustment.DataTableDetail, null);
                }
                form.ShowDialog(this);
                needToUpdateQty = form.NeedToUpdateQty;
            }
            finally
            {
                if (form != null) form.Dispose();
            }

            // The quantity is written back only when the document is new or being edited, so View
            // mode never changes the row.
            if (myStockAdjustment.Action == StockAdjustmentAction.New || myStockAdjustment.Action == StockAdjustmentAction.Edit)
            {
                myStockAdjustment.BeginLoadDetailData();
                try
                {
                    if (needToUpdateQty)
                    {
                        // The row quantity is rebuilt from the serial count in the row's UOM and
                        // rounded by the quantity setting. For example, 30 serials at rate 12 give
                        // 2.5. Rows whose Qty was zero or negative get a negative quantity. Unit
                        // cost, row subtotal and document total are then recalculated in that
                        // order.
                        long q = myStockAdjustment.GetSerialNumberCount(itemDtlKey);
                        if (CYDETOR.Data.Convert.ToDecimal(dr["Qty"]) <= decimal.Zero)
                        {
                            q = -q;
                        }
                        dr["Qty"] = myDecimalSetting.RoundQuantity((decimal)q / qtyFactor);
                        myStockAdjustment.UpdateUnitCost(dr);
                        myStockAdjustment.CalcSubTotal(dr);
                        myStockAdjustment.UpdateSubTotal();
                    }
                    // The serial number memo is regenerated whether or not the quantity changed,
                    // so it matches DataTableSerialNo after the dialog.
                    dr["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(myStockAdjustment.DataTableSerialNo, itemDtlKey);
                }
                finally
                {
                    myStockAdjustment.EndLoadDetailData();
                }
            }
        }
	}
}
