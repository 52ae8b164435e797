/*
 * Provides the stock write-off entry form's detail-grid behaviour. It keeps the batch and UOM
 * lookups filtered to the focused row's item and refreshes the instant stock inquiry panel. Detail
 * rows or whole documents move in and out through drag and drop, clipboard XML or tab-delimited
 * text, and copy-from/copy-to other write-offs. Before these operations the code commits pending
 * edits through EndDocumentEdit or EndGridEdit, and bulk changes run inside ExecuteWithPauseUndo
 * so they become one undo step. It also covers saving, K.I.V. and auto-save temporary documents
 * behind a shared in-process counter, record navigation, and serial-number entry that can rewrite
 * the row quantity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Common;
using Localizer = CYDETOR.Localization.Localizer;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    public partial class FormStockWriteOffEntry : XtraForm
    {
        /// <summary>
        /// Narrows the UOM or batch lookup list to the focused row's item, but only while the
        /// focused column is UOM or BatchNo. The UOM filter uses the item code alone; the batch
        /// filter also passes the document date. It is called on column change, row change and
        /// batch popup, so the list matches the row about to be edited.
        /// </summary>
        private void FilterItemBatch()
        {
            if (gridViewStockDetail.FocusedColumn != null)
                if (gridViewStockDetail.FocusedColumn.FieldName == "BatchNo" || gridViewStockDetail.FocusedColumn.FieldName == "UOM")
                {
                    DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
                    if (dr != null)
                    {
                        if (gridViewStockDetail.FocusedColumn.FieldName == "UOM")
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString());
                        else
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString(),
                                (DateTime)myStockWriteOff.DocDate);
                    }
                }
        }

        private void gridViewStockDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            FilterItemBatch();
        }

        /// <summary>
        /// Every row change refreshes all views tied to the focused row. When there is no data row
        /// behind the handle, an empty item code is passed so the serial-number button is still
        /// re-evaluated.
        /// </summary>
        private void gridViewStockDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            FilterItemBatch();
            ucInquiryReload();
            SetDetailButtonState();
            var row = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            if (row != null)
            {
                ToggleSerialNumberButtonVisibility(row["ItemCode"].ToString());
            }
            else {
                ToggleSerialNumberButtonVisibility("");
            }

        }

        /// <summary>
        /// Returns early while the panel is hidden, so a hidden panel never reloads.
        /// sbtnShowInstantInfo_Click reloads it again when it is shown. The last two arguments are
        /// passed as empty strings.
        /// </summary>
        private void ucInquiryReload()
        {
            if (!ucInquiryStock.Visible)
                return;
            DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            if (dr != null)
            {
                string itemCode = dr["ItemCode"].ToString();
                string uom = dr["UOM"].ToString();
              
                ucInquiryStock.Reload(itemCode, uom, "", "");
            }

        }

        /// <summary>
        /// Commits the grid edit first, so the editor sees the current row values. A read-only
        /// editor opens in View mode.
        /// </summary>
        private void repositoryItemButtonEditFurtherDescription_ButtonPressed(object sender,
            DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!EndGridEdit())
                return;
            int rowHandle = gridViewStockDetail.FocusedRowHandle;
            if (gridViewStockDetail.GetDataRow(rowHandle) == null)
                return;
            // FormRichTextEditor addresses DataTableDetail by index. The view's row handle can
            // differ from the table position after sorting or filtering, so it is mapped to the
            // data source index.
            int rowIndex = gridViewStockDetail.GetDataSourceRowIndex(rowHandle);
            bool canEdit = myStockWriteOff.Action != StockWriteOffAction.View;
            using (FormRichTextEditor f = new FormRichTextEditor(myDBSetting,
                myStockWriteOff.DataTableDetail, rowIndex, "FurtherDescription", "Further Description", canEdit))
                f.ShowDialog(this);
        }

        /// <summary>
        /// Returns false when no document is loaded. In View mode it returns true without touching
        /// the grid, and it also returns true when no view has focus. Otherwise the result is
        /// whether the open editor validated and the current row was posted. Any exception in that
        /// process counts as failure.
        /// </summary>
        private Boolean EndGridEdit()
        {
            if (myStockWriteOff == null)
                return false;
            if (myStockWriteOff.Action == StockWriteOffAction.View)
                return true;
            if (myGridControl.FocusedView != null)
            {
                BaseView bv = myGridControl.FocusedView;

                try
                {
                    // An invalid in-place editor value aborts before CloseEditor, so the bad value
                    // is not pushed into the row.
                    if (bv.IsEditing)
                    {
                        if (!bv.ValidateEditor())
                            return false;
                        bv.CloseEditor();
                    }
                    return bv.UpdateCurrentRow();
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Commits the whole document: header editor, master binding, then the grid, in that order.
        /// Any failing step returns false, and callers then abandon their operation.
        /// </summary>
        private Boolean EndDocumentEdit()
        {
            if (myStockWriteOff == null)
                return false;
            if (myStockWriteOff.Action == StockWriteOffAction.View)
                return true;
            // The active control can be an inner child of a DevExpress editor, so the walk climbs
            // parents until it reaches the enclosing BaseEdit, and that editor is validated.
            Control ctrl = base.ActiveControl;
            while (ctrl != null && !(ctrl is BaseEdit))
                ctrl = ctrl.Parent;
            if (ctrl is BaseEdit && !(ctrl as BaseEdit).DoValidate())
                return false;
            // A false myLastValidationSuccess flag blocks the commit even when the current editor
            // itself validates.
            if (!myLastValidationSuccess)
                return false;
            // Pushes pending header field values into the master row and refreshes bound controls
            // before the detail grid is committed.
            CurrencyManager cm0 = (CurrencyManager)this.BindingContext[myStockWriteOff.DataTableMaster];
            if (cm0 != null)
            {
                cm0.EndCurrentEdit();
                cm0.Refresh();
            }
            return EndGridEdit();
        }

        #region Grid Drag And Drop, Copy To, Copy From, Paste
        /// <summary>
        /// The schema is written along with the rows, so a later XML import can rebuild column
        /// types. When nothing is selected the result is an empty string.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet ds = GetSelectedDetailsDataSet();
            if (ds != null)
            {
                StringWriter sw = new StringWriter();
                ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            return "";
        }

        /// <summary>
        /// Returns null when no rows are selected. Otherwise it returns a structure-only clone of
        /// the document dataset holding just the selected detail rows.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            int[] rows = gridViewStockDetail.GetSelectedRows();
            if (rows == null || rows.Length == 0)
                return null;
            DataSet ds = myStockWriteOff.StockWriteOffDataSet.Clone();
            // The selected detail rows are imported into the clone's second table, so that table
            // must share the detail grid rows' schema. Selected handles with no data row, such as
            // group rows, are skipped.
            DataTable dt = ds.Tables[1];
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow sourceDr = gridViewStockDetail.GetDataRow(rows[i]);
                if (sourceDr != null)
                    dt.ImportRow(sourceDr);
            }
            return ds;
        }

        /// <summary>
        /// Dragging from the header carries the entire document dataset, with true as the carrier's
        /// second argument. Row drags pass false.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            // The dragged dataset is remembered so FormStockWriteOffEntry_DragDrop can tell when
            // the form is receiving its own drag.
            myLastDragDataSet = myStockWriteOff.StockWriteOffDataSet;
            DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        /// <summary>
        /// myCanDrag is set only when the press lands inside a row. It is cleared on mouse up and
        /// when an in-place editor opens, so text selection inside an editor does not start a drag.
        /// </summary>
        private void gridViewStockDetail_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info;
            info = gridViewStockDetail.CalcHitInfo(new Point(e.X, e.Y));
            if (info.InRow)
                myCanDrag = true;
        }

        private void gridViewStockDetail_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// With no selected rows the whole document dataset is dragged; otherwise only the selected
        /// rows are dragged. Either way the carrier flag is false.
        /// </summary>
        private void gridViewStockDetail_MouseMove(object sender, MouseEventArgs e)
        {
            if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && myCanDrag)
            {
                if (!EndDocumentEdit())
                    return;
                if (gridViewStockDetail.SelectedRowsCount == 0)
                    myLastDragDataSet = myStockWriteOff.StockWriteOffDataSet;
                else
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                if (myLastDragDataSet != null)
                    DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
            }
        }

        private void gridViewStockDetail_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// Drops are offered only for DocumentCarrier data and never in View mode. The None effect
        /// here is what stops a drop on a read-only document.
        /// </summary>
        private void FormStockWriteOffEntry_DragOver(object sender, DragEventArgs e)
        {
            if (myStockWriteOff.Action == StockWriteOffAction.View)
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
        /// The carrier is read from a field because ExecuteWithPauseUndo takes a parameterless
        /// MethodInvoker. BeginUpdate and EndUpdate suppress grid redraws during the import, and
        /// the finally block restores redrawing even if the import throws.
        /// </summary>
        private void Drop()
        {
            gridViewStockDetail.BeginUpdate();
            try
            {
                myStockWriteOff.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                gridViewStockDetail.EndUpdate();
            }
        }

        /// <summary>
        /// The reference comparison skips a drop whose dataset is the one this form just started
        /// dragging, so dropping on itself adds nothing.
        /// </summary>
        private void FormStockWriteOffEntry_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                    ExecuteWithPauseUndo(new MethodInvoker(Drop));
            }
        }

        /// <summary>
        /// Copying selected rows needs a selection. Paste and K.I.V. save need an editable
        /// document.
        /// </summary>
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            barItemCopySelectedDetails.Enabled = gridViewStockDetail.SelectedRowsCount > 0;
            barItemPasteItemDetailOnly.Enabled = myStockWriteOff.Action != StockWriteOffAction.View;
            barItemPasteWholeDocument.Enabled = myStockWriteOff.Action != StockWriteOffAction.View;
            barBtnSaveInKIV.Enabled = myStockWriteOff.Action != StockWriteOffAction.View;
        }

        /// <summary>
        /// The full document is committed before export, so the clipboard XML includes uncommitted
        /// header and grid values.
        /// </summary>
        private void barItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myStockWriteOff.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        /// <summary>
        /// Tries the clipboard text as XML first. An XmlException is taken to mean plain text, and
        /// the text is then parsed as tab-delimited. A false result from that parser shows an
        /// invalid-format message, and a DataAccessException shows its message. Clipboard contents
        /// without Unicode text are ignored silently.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject data;
            try
            {
                // Reading the clipboard can throw, for example when another process holds it open.
                // The error is shown with a retry hint and the paste stops.
                data = Clipboard.GetDataObject();
            }
            catch (Exception e)
            {
                AppMessage.ShowErrorMessage(this, e.Message + Localizer.GetString(StockWriteOffStringId.ErrorMessage_Pleasetryagain));
                return;
            }

            if (data.GetDataPresent(DataFormats.UnicodeText))
            {
                string s = (string)data.GetData(DataFormats.UnicodeText);
                // Redraws are suspended across both import attempts, and the finally block
                // restores them whichever path ran.
                gridViewStockDetail.BeginUpdate();
                try
                {
                    myStockWriteOff.ImportFromXml(s, wholeDocument);
                }
                catch (XmlException)
                {
                    try
                    {
                        Boolean importFromText = myStockWriteOff.ImportFromTabDelimitedText(s, wholeDocument);
                        if (!importFromText)
                            AppMessage.ShowMessage(this, Localizer.GetString(StockWriteOffStringId.ShowMessage_InvalidTextFormat));
                    }
                    catch (DataAccessException Ex)
                    {
                        AppMessage.ShowErrorMessage(this, Ex.Message);
                    }
                }
                finally
                {
                    gridViewStockDetail.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Wraps the flag in a parameterless method so it can be passed as a MethodInvoker.
        /// </summary>
        private void PasteWholeDocument()
        {
            PasteFromClipboard(true);
        }

        /// <summary>
        /// A whole-document paste commits header and grid edits. The detail-only paste below
        /// commits just the grid.
        /// </summary>
        private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;
            ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barItemCopyFrom.Enabled = myStockWriteOff.Action != StockWriteOffAction.View;
        }

        /// <summary>
        /// Only the first selected document key is used. The source document is loaded through
        /// Command.Edit and imported as a whole document. The form's script object and then the
        /// document's script object each receive the AfterCopyFromOtherDocument event with both
        /// documents.
        /// </summary>
        private void CopyFromStock()
        {
            using (FormStockWriteOffSearch f = new FormStockWriteOffSearch(myStockWriteOff.Command,
                myDBSetting, "Copy from other Stock Write Off", false))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    long docKey = f.SelectedDocKeys[0];
                    StockWriteOff sourceStock = (StockWriteOff)myStockWriteOff.Command.Edit(docKey);

                    myStockWriteOff.ImportFromDataSet(sourceStock.StockWriteOffDataSet, true);

                    AfterCopyFromOtherDocumentEventArgs copyEvent = new AfterCopyFromOtherDocumentEventArgs(
                     myStockWriteOff, sourceStock);

                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { copyEvent.GetType() }, new object[] { copyEvent });
                    myStockWriteOff.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { copyEvent.GetType() }, new object[] { copyEvent });
                }
            }
        }

        private void barItemCopyFrom_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            ExecuteWithPauseUndo(new MethodInvoker(CopyFromStock));
        }

        /// <summary>
        /// Runs only if the user holds the STK_WOFF_NEW access right. AddNew may return null, and
        /// then nothing happens. The current document is copied into the new one, both script hooks
        /// run, and the new document opens in its own entry form. The current document is not
        /// modified, so this path is not wrapped in ExecuteWithPauseUndo.
        /// </summary>
        private void barItemCopyTo_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            try
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_NEW", true))
                    return;

                StockWriteOff newStock = (StockWriteOff)myStockWriteOff.Command.AddNew();
                if (newStock != null)
                {
                    newStock.ImportFromDataSet(myStockWriteOff.StockWriteOffDataSet, true);

                    AfterCopyToNewDocumentEventArgs pEvent = new AfterCopyToNewDocumentEventArgs(
                     newStock, myStockWriteOff);

                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { pEvent.GetType() }, new object[] { pEvent });
                    myStockWriteOff.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { pEvent.GetType() }, new object[] { pEvent });

                    FormStockWriteOffCmd.StartEntryForm(newStock);
                }
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }
        #endregion

        #region Undoable Methods
        /// <summary>
        /// Master undo is ignored in View mode. The wait cursor is restored in the finally block
        /// even if Undo throws.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myStockWriteOff.Action == StockWriteOffAction.View)
                return;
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
        /// Callback for FormStockDocumentRangeSet. The row subtotal is recalculated only when the
        /// range-set reports at least one changed column.
        /// </summary>
        private void CalcSubTotal(DataRow row, string[] columnChanged)
        {
            if (columnChanged.Length != 0)
                myStockWriteOff.CalcSubTotal(row);
        }

        /// <summary>
        /// The detail undo is bracketed by BeginUpdate and BeginLoadDetailData, so the grid and
        /// document see the restored rows as one batch.
        /// </summary>
        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myStockWriteOff.Action == StockWriteOffAction.View)
                return;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                gridViewStockDetail.BeginUpdate();
                myStockWriteOff.BeginLoadDetailData();
                myDetailRecordUndo.Undo();
                myStockWriteOff.EndLoadDetailData();
                gridViewStockDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            gridViewStockDetail.SelectAll();
            myGridControl.Focus();
        }

        /// <summary>
        /// invalidItemUOM is filled by the range-set call. Each entry is joined into a
        /// comma-separated list and reported once, after EndLoadDetailData has closed the batch.
        /// </summary>
        private void RangeSet()
        {
            List<String> invalidItemUOM = new List<String>();
            myStockWriteOff.BeginLoadDetailData();
            try
            {
                FormStockDocumentRangeSet.RangeSet(this, gridViewStockDetail, myDBSetting, CalcSubTotal, invalidItemUOM);
            }
            finally
            {
                myStockWriteOff.EndLoadDetailData();
            }
            if (invalidItemUOM.Count > 0)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(StockWriteOffStringId.InfoMessage_NoHaveSelectedUOM, string.Join(", ", invalidItemUOM.ToArray())));

            }
        }
        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
        }

        /// <summary>
        /// Range set stays disabled in View mode and while no rows are selected.
        /// </summary>
        private void gridViewStockDetail_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (myStockWriteOff == null)
                return;
            bool viewOnly = myStockWriteOff.Action == StockWriteOffAction.View;
            sbtnRangeSet.Enabled = !viewOnly && gridViewStockDetail.SelectedRowsCount > 0;
        }

        private void iEditMRU_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Pauses capture on both undo recorders so the delegate's many row changes are not
        /// recorded one by one. After resuming, SaveState runs only if IsPauseCapture reports
        /// false, so the whole operation becomes a single undo step. Only AppException is caught
        /// and shown; other exceptions still pass through the finally block, which restores capture
        /// and the cursor.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (myMasterRecordUndo != null)
                myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null)
                myDetailRecordUndo.PauseCapture();
            try
            {
                sDelegate();
            }
            catch (AppException Ex)
            {
                AppMessage.ShowErrorMessage(this, Ex.Message);
            }
            finally
            {
                if (myMasterRecordUndo != null)
                {
                    myMasterRecordUndo.ResumeCapture();
                    if (!myMasterRecordUndo.IsPauseCapture())
                        myMasterRecordUndo.SaveState();
                }
                if (myDetailRecordUndo != null)
                {
                    myDetailRecordUndo.ResumeCapture();
                    if (!myDetailRecordUndo.IsPauseCapture())
                        myDetailRecordUndo.SaveState();
                }
                Cursor.Current = oldCursor;
            }
        }
        #endregion

        /// <summary>
        /// myItemCodeFromPopup is set by the item lookup's CloseUp when a value is accepted. A
        /// value picked from the popup commits the grid row at once, and the flag is then cleared.
        /// Typed values are left in the editor.
        /// </summary>
        private void repositoryItemLookUpEditItem_EditValueChanged(object sender, EventArgs e)
        {
            if (myItemCodeFromPopup)
            {
                EndGridEdit();
                myItemCodeFromPopup = false;
            }
            ucInquiryReload();
        }

        /// <summary>
        /// The chosen format name is copied into the document, and the window caption is rebuilt
        /// from it.
        /// </summary>
        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (myStockWriteOff != null)
                myStockWriteOff.DocNoFormatName = luEdtDocNoFormat.Text;
            SetWindowCaption();
        }

        private void repositoryItemLookUpEditItem_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (e.AcceptValue)
                myItemCodeFromPopup = true;
        }

        private void FormStockWriteOffEntry_Deactivate(object sender, EventArgs e)
        {
            myHasDeactivated = true;
        }

        private void repositoryItemLookUpEditItemBatch_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FilterItemBatch();
        }

        /// <summary>
        /// Toggles the inquiry panel and its splitter together, and switches the bottom panel
        /// between the two stored heights. The button caption names the view the next click will
        /// show. The panel reloads when shown because updates are skipped while it is hidden.
        /// </summary>
        private void sbtnShowInstantInfo_Click(object sender, EventArgs e)
        {
            ucInquiryStock.Visible = !ucInquiryStock.Visible;
            splitterControl1.Visible = ucInquiryStock.Visible;
            if (ucInquiryStock.Visible)
            {
                panelBottom.Height = myInstantInfoHeight;
                sbtnShowInstantInfo.Text = Localizer.GetString(StockWriteOffStringId.Code_ShowFooter);
                ucInquiryReload();
            }
            else
            {
                panelBottom.Height = myFooterHeight;
                sbtnShowInstantInfo.Text = Localizer.GetString(StockWriteOffStringId.Code_ShowInstantInfo);
            }
        }

        private void repositoryItemLookUpEditItemUOM_EditValueChanged(object sender, EventArgs e)
        {
            ucInquiryReload();
        }

        /// <summary>
        /// A failed save resets DialogResult to None, so a button-assigned dialog result does not
        /// close the form.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Save))
                CheckContinueToNewDocument();
            else
                DialogResult = DialogResult.None;
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.SaveAndPreview))
                CheckContinueToNewDocument();
            else
                DialogResult = DialogResult.None;
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.SaveAndPrint))
                CheckContinueToNewDocument();
            else
                DialogResult = DialogResult.None;
        }

        /// <summary>
        /// When the next-record box is visible and checked, the form loads a new blank document in
        /// place and stays open. If AddNew returns null, or the box is off, the form closes.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (chkedtNextRecord.Visible && chkedtNextRecord.Checked)
            {
                StockWriteOff newStock = (StockWriteOff)myStockWriteOff.Command.AddNew();
                if (newStock != null)
                {
                    SetStockWriteOff(newStock);
                    FocusFirstControl();
                    return;
                }
            }
            Close();
        }

        /// <summary>
        /// Draws the localized document name over an empty detail grid.
        /// </summary>
        private void gridViewStockDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(StockWriteOffStringId.Code_StockWriteOff));
        }

        /// <summary>
        /// Commits edits and then writes the temporary document. mySaveInKIV is set only when the
        /// save succeeds. AppException is shown and reported as false.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason)
        {
            if (!EndDocumentEdit())
                return false;
            try
            {
                bool success = SaveTempDocument(saveReason);
                if (success)
                    mySaveInKIV = true;
                return success;
            }
            catch (AppException Ex)
            {
                AppMessage.ShowErrorMessage(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// A positive myInProcessTempDocument means a temp save or delete is already running, so
        /// the call returns false without saving. The counter is raised for the duration and
        /// lowered in finally, never below zero.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
                return false;
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myStockWriteOff.SaveToTempDocument(saveReason);
                    return true;
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }

        /// <summary>
        /// Uses the same counter as SaveTempDocument, so an auto-save tick during the delete is
        /// skipped.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(myDBSetting, myStockWriteOff.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }

        /// <summary>
        /// Saves with the reason K.I.V. and closes the form only when the save succeeds.
        /// </summary>
        private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (SaveToKIVFolder("K.I.V."))
                Close();
        }

        /// <summary>
        /// Auto-saves only while the form is visible, the document is editable, auto-save is
        /// enabled globally and IsAutoSaveDisabled returns false. Exceptions are written to the
        /// error log instead of shown, so a periodic save does not interrupt the user. A false
        /// result, from a save already in progress, is ignored.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Visible && myStockWriteOff.Action != StockWriteOffAction.View && TempDocumentSetting.Default.EnableAutoSave && !IsAutoSaveDisabled())
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception exp)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(exp);
                }
            }
        }

        /// <summary>
        /// First and Last need no position. Prev and Next are relative to the current DocNo. A null
        /// result keeps the current document. An AppException is shown and the current document
        /// stays loaded.
        /// </summary>
        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            StockWriteOff stockWriteOff = null;
            try
            {
                if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
                    stockWriteOff = (StockWriteOff)myStockWriteOff.Command.ViewFirst();
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
                    stockWriteOff = (StockWriteOff)myStockWriteOff.Command.ViewPrev((string)myStockWriteOff.DocNo);
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                    stockWriteOff = (StockWriteOff)myStockWriteOff.Command.ViewNext((string)myStockWriteOff.DocNo);
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
                    stockWriteOff = (StockWriteOff)myStockWriteOff.Command.ViewLast();

            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(exp.Message);
                return;
            }
            if (stockWriteOff != null)
            {
                SetStockWriteOff(stockWriteOff);
                FocusFirstControl();
            }
        }

        private void sbtnSerialNo_Click(object sender, EventArgs e)
        {
            // Negative handles, such as the new-item row or group rows, have no detail row to
            // attach serials to.
            if (gridViewStockDetail.FocusedRowHandle < 0)
                return;

            var dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            if (dr == null)
                return;
            ShowSerialNumberEntryForm(dr);
        }


        /// <summary>
        /// Returns when the item's UOM rate is zero, which also keeps the later division safe. The
        /// expected serial count is rate times Qty, rounded; for example rate 12 and Qty 2 expect
        /// 24. After the dialog, in New or Edit mode, the quantity can be rederived from the
        /// serials actually entered, and the row's serial memo is always regenerated.
        /// </summary>
        private void ShowSerialNumberEntryForm(DataRow dr)
        {
            if (dr == null)
                return;

            var rate = CYDETOR.TelroNex.Invoicing.InvoicingHelper.GetItemRate(myDBSetting, dr["ItemCode"].ToString(), dr["UOM"].ToString());
            if (rate == 0)
                return;
            var expectedSNCount = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(rate * CYDETOR.Data.Convert.ToDecimal(dr["Qty"])));

            var dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
            bool NeedChangeQty = true;
            using (var f = new CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntry(myDBSetting, "WO",
                myStockWriteOff.DocKey, dtlKey, dr["ItemCode"].ToString(), dr["Description"].ToString(), expectedSNCount,
                myStockWriteOff.DataTableSerialNo, myStockWriteOff.Action == StockWriteOffAction.View, dr["Location"].ToString(), dr["BatchNo"].ToString(),
                myStockWriteOff.DataTableDetail, (DataTable)null))
            {
                f.ShowDialog(this);
                // The dialog decides whether the quantity should follow the serial count, and the
                // default of true is overwritten here.
                NeedChangeQty = f.NeedToUpdateQty;
            }

            if (myStockWriteOff.Action == StockWriteOffAction.New || myStockWriteOff.Action == StockWriteOffAction.Edit)
            {
                myStockWriteOff.BeginLoadDetailData();
                try
                {
                    if (NeedChangeQty)
                    {
                        // With rate 12 and 30 serials entered, Qty becomes 30 / 12 = 2.5, rounded
                        // by the quantity setting. Unit cost, the row subtotal and the document
                        // subtotal then follow in that order.
                        var shouldSNCount = myStockWriteOff.GetSerialNumberCount(dtlKey);
                        dr["Qty"] = myDecimalSetting.RoundQuantity((decimal)shouldSNCount / rate);
                        myStockWriteOff.UpdateUnitCost(dr);
                        myStockWriteOff.CalcSubTotal(dr);
                        myStockWriteOff.UpdateSubTotal();
                    }
                    // The memo is rebuilt from the serial table for this DtlKey, even when the
                    // quantity is left unchanged.
                    dr["SerialNoList"] = CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GenerateSNMemoString(myStockWriteOff.DataTableSerialNo, dtlKey);
                }
                finally
                {
                    myStockWriteOff.EndLoadDetailData();
                }
            }
        }

    }
}
