/*
 * Handles the stock issue entry form's editing commands: copy, paste and drag-drop of the whole
 * document or of selected detail rows, copy from and to other stock issues, undo, range set,
 * serial-number entry, saving (including K.I.V. and timed auto-save to a temporary document) and
 * record navigation. Item search, drop, paste, copy-from and range set run through
 * ExecuteWithPauseUndo. That method suspends both undo recorders while the command runs, then
 * records one state. Before copying, dragging or saving, EndGridEdit and EndDocumentEdit push
 * pending editor values into the bound DataTables, and a false result aborts the command. Grid
 * focus changes keep the item lookups filtered, the stock inquiry panel reloaded and the detail
 * buttons current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SerialNumber2;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    /// <summary>
    /// 货品出货单Form
    /// </summary>
    public partial class FormStockIssueEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Item Search Related
        private void sbtnItemSearch_Click(object sender, System.EventArgs e)
        {
            // Runs the search with undo capture paused, so the rows it changes are recorded as one
            // state after it returns.
            ExecuteWithPauseUndo(ItemSearch);
        }
        #endregion

        #region For
        /// <summary>
        /// Narrows the shared lookup lists to the item on the focused row. It acts only when the
        /// focused column is BatchNo or UOM and a data row is focused; otherwise the lists keep
        /// their last filter.
        /// </summary>
        private void FilterItemBatch()
        {
            if (gridViewStockDetail.FocusedColumn != null)
            {
                if (gridViewStockDetail.FocusedColumn.FieldName == "BatchNo" || gridViewStockDetail.FocusedColumn.FieldName == "UOM")
                {
                    DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
                    if (dr != null)
                    {
                        // The UOM list is filtered by item code alone. The batch list is also
                        // given the document date, so the batch choices depend on the issue's
                        // DocDate.
                        if (gridViewStockDetail.FocusedColumn.FieldName == "UOM")
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString());
                        else
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString(), (DateTime)myStockIssue.DocDate);
                    }
                }
            }
        }

        /// <summary>
        /// A column change within the same row can switch between the UOM and BatchNo editors, so
        /// the filter is recomputed here as well as on row changes.
        /// </summary>
        private void gridViewStockDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            FilterItemBatch();
        }
        
        private void gridViewStockDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The row has changed, so the lookup filter, the inquiry panel and the detail buttons
            // are all refreshed for the new row.
            FilterItemBatch();
            ucInquiryReload();

            SetDetailButtonState();

            DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            // When no data row is focused, an empty item code is passed so the serial-number
            // button reflects "no item".
            if (dr != null)
                ToggleSerialNumberButtonVisibility(dr["ItemCode"].ToString());
            else 
                ToggleSerialNumberButtonVisibility("");         
        }

        private void ucInquiryReload()
        {
            // Reloading is skipped while the panel is hidden; sbtnShowInstantInfo_Click calls this
            // again when the panel is shown.
            if (!ucInquiryStock.Visible)
                return;
            DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            if (dr != null)
            {
                // The inquiry is keyed by the row's item code and UOM; the two remaining arguments
                // are passed as empty strings.
                ucInquiryStock.Reload(dr["ItemCode"].ToString(), dr["UOM"].ToString(), "", "");
            }
        }
        #endregion

        #region Further Description
        private void repositoryItemButtonEditFurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Pending cell edits are committed first, so the rich-text editor works on current row
            // data and a failed validation cancels the button press.
            if (!EndGridEdit())
                return;
            int rowHandle = gridViewStockDetail.FocusedRowHandle;
            DataRow detailRow = gridViewStockDetail.GetDataRow(rowHandle);
            if (detailRow == null) return;

            // The editor addresses the detail DataTable by row index rather than by grid row
            // handle. The handle is translated because sorting or grouping makes the two differ.
            int detailRowIndex = gridViewStockDetail.GetDataSourceRowIndex(rowHandle);
            // In View mode the editor opens read-only.
            bool isEdit = myStockIssue.Action != StockIssueAction.View;
            using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor frm = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting,
                myStockIssue.DataTableDetail, detailRowIndex,
                "FurtherDescription", "Further Description", isEdit))
            {
                frm.ShowDialog(this);
            }
        }
        #endregion

        /// <summary>
        /// Commits the focused grid view's active editor and current row into the data source. It
        /// returns false when there is no document, when the editor fails validation, when
        /// UpdateCurrentRow fails, or when any exception is thrown. View mode and a missing focused
        /// view count as success, because nothing can be pending.
        /// </summary>
        private bool EndGridEdit()
        {
            if (myStockIssue == null)
                return false;
            if (myStockIssue.Action == StockIssueAction.View)
                return true;
            if (myGridControl.FocusedView != null)
            {
                BaseView bastView = myGridControl.FocusedView;
                try
                {
                    if (bastView.IsEditing)
                    {
                        // An invalid editor value stays open for correction and the caller aborts
                        // its command.
                        if (!bastView.ValidateEditor())
                            return false;
                        bastView.CloseEditor();
                    }
                    // The row-level update is done even when no cell editor was open, so a row
                    // edited earlier but not yet ended is also committed.
                    return bastView.UpdateCurrentRow();
                }
                catch
                {
                    return false;
                }
            }
            else
                return true;
        }

        /// <summary>
        /// Commits every pending edit on the form: the active header editor, the master binding,
        /// then the grid. Callers use it before whole-document operations such as copy, drag,
        /// paste-whole, copy-from/to and saving.
        /// </summary>
        private bool EndDocumentEdit()
        {
            if (myStockIssue == null)
                return false;
            if (myStockIssue.Action == StockIssueAction.View)
                return true;
            // The active control can be a child inside a DevExpress editor, so the walk climbs
            // parents until it reaches the owning BaseEdit, or reaches null if focus is outside
            // any editor.
            Control control = this.ActiveControl;
            while ((control != null) && !(control is DevExpress.XtraEditors.BaseEdit))
            {
                control = control.Parent;
            }
            if (control is DevExpress.XtraEditors.BaseEdit)
            {
                if (!((DevExpress.XtraEditors.BaseEdit)control).DoValidate())
                    return false;
            }
            // myLastValidationSuccess is a form-level flag; a false value blocks the commit even
            // when the current editor validated.
            if (!myLastValidationSuccess)
                return false;
            // Ending the current edit on the master table's CurrencyManager writes bound header
            // values into the DataRow; Refresh then redraws the bound controls from it.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[myStockIssue.DataTableMaster];
            if (cm != null)
            {
                cm.EndCurrentEdit();
                cm.Refresh();
            }
            return EndGridEdit();
        }

        /// <summary>
        /// Serialises the selected detail rows with their schema, which is the format the
        /// copy-selected command puts on the clipboard. With no selection it returns an empty
        /// string.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet ds = GetSelectedDetailsDataSet();
            if (ds != null)
            {
                StringWriter sw = new StringWriter();
                // WriteSchema embeds the table definitions, so the XML can be read back without a
                // preset schema.
                ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Builds a DataSet shaped like the document that contains only the selected detail rows.
        /// It returns null when nothing is selected, which the drag code treats as "nothing to
        /// drag".
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            int[] selectedRows = gridViewStockDetail.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
                return null;

            // Clone copies only the DataSet schema, so the master table stays empty and the detail
            // table starts with no rows.
            DataSet dsNew = myStockIssue.StockIssueDataSet.Clone();
            // The second table of the document DataSet is taken as the detail table that receives
            // the imported rows.
            DataTable dtDetails = dsNew.Tables[1];
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow dr = gridViewStockDetail.GetDataRow(selectedRows[i]);
                // ImportRow keeps each row's values and row state; a selected handle with no data
                // row, such as a group row, is skipped.
                if (dr != null)
                    dtDetails.ImportRow(dr);
            }
            return dsNew;
        }

        /// <summary>
        /// Any mouse press on the header panel starts a drag of the whole document after pending
        /// edits commit. The carrier flag true tells the receiving form to accept the whole
        /// document.
        /// </summary>
        private void panelHeader_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            // The dragged DataSet is remembered so FormStockIssueEntry_DragDrop can ignore a drop
            // of this form's own data.
            myLastDragDataSet = myStockIssue.StockIssueDataSet;
            DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        private void gridViewStockDetail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Dragging is armed only by a press inside a data row, not on headers, indicators or
            // empty space.
            GridHitInfo ghi = gridViewStockDetail.CalcHitInfo(new Point(e.X, e.Y));
            if (ghi.InRow)
                myCanDrag = true;
        }

        private void gridViewStockDetail_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Releasing the button disarms dragging, so later moves with no button held start
            // nothing.
            myCanDrag = false;
        }

        private void gridViewStockDetail_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opening a cell editor disarms dragging, so mouse moves while selecting text in the
            // cell do not start a drag.
            myCanDrag = false;
        }

        private void gridViewStockDetail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A drag starts only while the left button is held after an armed press. Each
            // qualifying move commits pending edits before choosing what to carry.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                if (!EndDocumentEdit())
                    return;

                //----------------------------------
                // if has selected rows, then just copy those selected rows only
                // if no selected row, copy the entire document
                if (gridViewStockDetail.SelectedRowsCount == 0)
                {
                    myLastDragDataSet = myStockIssue.StockIssueDataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }
                //----------------------------------

                if (myLastDragDataSet != null)
                    DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
            }
        }

        private void FormStockIssueEntry_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Drops are refused in View mode and for any payload that is not a DocumentCarrier.
            if (myStockIssue.Action == StockIssueAction.View)
                e.Effect = DragDropEffects.None;
            else if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Imports the dropped data into the current document. Grid updates are suspended for the
        /// import and resumed in finally, even if the import throws.
        /// </summary>
        private void Drop()
        {
            gridViewStockDetail.BeginUpdate();
            try
            {
                // The carrier's AcceptWholeDocument flag, set by the sender, decides whether the
                // header is imported along with the detail rows.
                myStockIssue.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                gridViewStockDetail.EndUpdate();
            }
        }

        private void FormStockIssueEntry_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                // This is a reference comparison with the DataSet this form last started dragging,
                // so dropping a form's own data back on itself does nothing.
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                {
                    // The carrier is kept in a field because Drop takes no arguments when it runs
                    // through ExecuteWithPauseUndo.
                    ExecuteWithPauseUndo(Drop);
                }
            }
        }

        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            // Copy-selected needs at least one selected row; the paste and K.I.V. items are
            // disabled in View mode.
            barItemCopySelectedDetails.Enabled = gridViewStockDetail.SelectedRowsCount > 0;
            barItemPasteItemDetailOnly.Enabled = (myStockIssue.Action != StockIssueAction.View);
            barItemPasteWholeDocument.Enabled = (myStockIssue.Action != StockIssueAction.View);
            barBtnSaveInKIV.Enabled = (myStockIssue.Action != StockIssueAction.View);
            // The check item mirrors the document's current flag each time the menu opens.
            barCheckReallocatePurchaseByProject.Checked = myStockIssue.ReallocatePurchaseByProject;
        }

        private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            // The whole document is exported as XML only after header and grid edits are
            // committed, so the clipboard holds the values shown on screen.
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myStockIssue.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;
            // Only grid edits are committed, because only detail rows are copied. With no
            // selection the clipboard receives an empty string.
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        /// <summary>
        /// Reads clipboard Unicode text and imports it as the whole document or as detail rows
        /// only. XML is tried first; on XmlException the same text is parsed as tab-delimited rows.
        /// A false result from that parse shows an invalid-format message, and a
        /// DataAccessException from it shows its message.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject data;
            try
            {
                // Reading the clipboard can throw while another process holds it. The error
                // message then gets a localised retry hint appended, and the paste is abandoned.
                data = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message +
                    Localizer.GetString(StockIssueStringId.ErrorMessage_Pleasetryagain)
                    );
                return;
            }
            // Non-text clipboard contents are ignored without any message.
            if (data != null && data.GetDataPresent(DataFormats.UnicodeText))
            {
                string xml = (string)data.GetData(DataFormats.UnicodeText);
                // Grid repainting is suspended for the whole import attempt, including the
                // tab-delimited fallback, and restored in finally.
                gridViewStockDetail.BeginUpdate();
                try
                {
                    myStockIssue.ImportFromXml(xml, wholeDocument);
                }
                catch (System.Xml.XmlException)
                {
                    // The fallback covers text copied from a spreadsheet or other non-XML source.
                    try
                    {
                        if (!myStockIssue.ImportFromTabDelimitedText(xml, wholeDocument))
                        {
                            AppMessage.ShowMessage(this,
                                Localizer.GetString(StockIssueStringId.ShowMessage_InvalidTextFormat));
                        }
                    }
                    catch (DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
                finally
                {
                    gridViewStockDetail.EndUpdate();
                }
            }
        }

        private void PasteWholeDocument()
        {
            PasteFromClipboard(true);
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Pasting a whole document can replace header fields, so every pending edit is
            // committed first; item-detail pasting below commits only the grid.
            if (!EndDocumentEdit())
                return;
            ExecuteWithPauseUndo(PasteWholeDocument);
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;
            ExecuteWithPauseUndo(PasteItemDetailOnly);
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            // Copy-from changes the document, so it is disabled in View mode.
            barItemCopyFrom.Enabled = (myStockIssue.Action != StockIssueAction.View);
        }

        /// <summary>
        /// Lets the user pick another stock issue, then loads it and imports its whole DataSet into
        /// the current document. The AfterCopyFromOtherDocument script hook runs afterwards, first
        /// on the form's script object and then on the document's.
        /// </summary>
        private void CopyFrom()
        {
            using (FormStockIssueSearch frm = new FormStockIssueSearch(myStockIssue.Command,
                myDBSetting, "Copy from other Stock Issue", false))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the first selected document key is used.
                    long docKey = frm.SelectedDocKeys[0];
                    // Command.Edit loads the source document so its DataSet can be imported.
                    StockIssue copyFromDocument = myStockIssue.Command.Edit(docKey);
                    myStockIssue.ImportFromDataSet(copyFromDocument.StockIssueDataSet, true);

                    AfterCopyFromOtherDocumentEventArgs e = new AfterCopyFromOtherDocumentEventArgs(myStockIssue, copyFromDocument);
                    // The event arguments carry both the target and the source document, so
                    // scripts can copy extra fields between them.
                    myScriptObject.RunMethod("AfterCopyFromOtherDocument",
                        new Type[] { e.GetType() },
                        new object[] { e });
                    myStockIssue.ScriptObject.RunMethod("AfterCopyFromOtherDocument",
                        new Type[] { e.GetType() },
                        new object[] { e });
                }
            }
        }

        private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            ExecuteWithPauseUndo(CopyFrom);
        }

        /// <summary>
        /// Creates a new stock issue from the current one and opens it in its own entry form while
        /// this form stays open. Pending edits are committed first so the copy includes them.
        /// </summary>
        private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            try
            {
                // The new-document access right is checked first; if it is refused, nothing is
                // created.
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_NEW", true))
                    return;
                StockIssue newStockIssue = myStockIssue.Command.AddNew();
                // A null result from AddNew means no document was created, so nothing is copied or
                // opened.
                if (newStockIssue != null)
                {
                    newStockIssue.ImportFromDataSet(myStockIssue.StockIssueDataSet, true);

                    AfterCopyToNewDocumentEventArgs eventArgs = new AfterCopyToNewDocumentEventArgs
                        (newStockIssue, myStockIssue);

                    // The AfterCopyToNewDocument hook runs on both script objects in the same
                    // order as copy-from, before the new entry form is shown.
                    myScriptObject.RunMethod("AfterCopyToNewDocument",
                        new Type[] { eventArgs.GetType() },
                        new object[] { eventArgs });

                    myStockIssue.ScriptObject.RunMethod("AfterCopyToNewDocument",
                        new Type[] { eventArgs.GetType() },
                        new object[] { eventArgs });

                    FormStockIssueCmd.StartEntryForm(newStockIssue);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Undo is ignored in View mode, where the document is read-only.
            if (myStockIssue.Action == StockIssueAction.View)
                return;
            Cursor origLastCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Restores the header to the last state the master undo recorder saved. The wait
                // cursor is restored in finally.
                myMasterRecordUndo.Undo();
            }
            finally
            {
                Cursor.Current = origLastCursor;
            }
        }

        /// <summary>
        /// Row callback for the range-set dialog. The subtotal is recomputed only when the dialog
        /// reports at least one changed column, so rows it left untouched are not recalculated.
        /// </summary>
        private void CalcSubTotal(DataRow row, string[] columnChanged)
        {
            if (columnChanged.Length > 0)
            {
                myStockIssue.CalcSubTotal(row);
            }
        }

        private void sbtnUndo_Click(object sender, System.EventArgs e)
        {
            if (myStockIssue.Action == StockIssueAction.View)
                return;

            Cursor origLastCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Detail undo can rewrite many rows, so grid repainting and detail loading are
                // both suspended around it.
                gridViewStockDetail.BeginUpdate();
                myStockIssue.BeginLoadDetailData();
                myDetailRecordUndo.Undo();
                myStockIssue.EndLoadDetailData();
                gridViewStockDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = origLastCursor;
            }
        }

        /// <summary>
        /// Applies the range-set dialog to the grid rows, with CalcSubTotal recalculating each
        /// changed row. Detail loading is paused for the whole dialog and resumed in finally.
        /// </summary>
        private void RangeSet()
        {
            List<string> fillContext = new List<string>();
            myStockIssue.BeginLoadDetailData();
            try
            {
                FormStockDocumentRangeSet.RangeSet(this, gridViewStockDetail, myDBSetting,
                    new FillRowValueDelegate(CalcSubTotal), fillContext);
            }
            finally
            {
                myStockIssue.EndLoadDetailData();
            }

            // The dialog adds an entry to fillContext for each value it could not set. The entries
            // are shown joined with ", " in one information message after loading resumes.
            if (fillContext.Count > 0)
            {
                AppMessage.ShowInformationMessage(this,
                    Localizer.GetString(StockIssueStringId.InfoMessage_NoHaveSelectedUOM, string.Join(", ", fillContext.ToArray()))
                    );
            }

        }

        private void sbtnBulkSet_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(RangeSet);
        }

        private void sbtnSelectAll_Click(object sender, System.EventArgs e)
        {
            // Selecting all rows moves focus to the grid so the selection is visible and usable at
            // once.
            gridViewStockDetail.SelectAll();
            myGridControl.Focus();
        }

        private void gridViewStockDetail_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (myStockIssue == null)
                return;
            bool isView = (myStockIssue.Action == StockIssueAction.View);
            // Range set acts on the selection, so it is enabled only outside View mode and only
            // when at least one row is selected.
            sbtnRangeSet.Enabled = !isView && gridViewStockDetail.SelectedRowsCount > 0;
        }

        private void iEditMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Runs a document-changing command as one undo step. Capture on both recorders is paused,
        /// the command runs, and an AppException is shown as an error instead of propagating.
        /// Capture then resumes and a state is saved on each recorder that reports it is no longer
        /// paused. Any other exception still passes through finally, so capture resumes and the
        /// cursor is restored.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor origLastCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // Either recorder may be null, for example before a document is loaded, so each one is
            // checked on its own.
            if (myMasterRecordUndo != null)
                myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null)
                myDetailRecordUndo.PauseCapture();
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
                if (myMasterRecordUndo != null)
                {
                    myMasterRecordUndo.ResumeCapture();
                    // If the recorder still reports a pause after resuming, no state is saved
                    // here, so an outer pause decides when the snapshot is taken.
                    if (!myMasterRecordUndo.IsPauseCapture())
                        myMasterRecordUndo.SaveState();
                }
                if (myDetailRecordUndo != null)
                {
                    myDetailRecordUndo.ResumeCapture();
                    if (!myDetailRecordUndo.IsPauseCapture())
                        myDetailRecordUndo.SaveState();
                }
                Cursor.Current = origLastCursor;
            }
        }

        private void repositoryItemLookUpEditItem_EditValueChanged(object sender, System.EventArgs e)
        {
            // Set by the CloseUp handler when the user accepts a value in the item popup. A popup
            // choice is committed to the row at once, while a typed value stays in the editor
            // until the user leaves the cell.
            if (myItemCodeFromPopup)
            {
                EndGridEdit();
                myItemCodeFromPopup = false;
            }
            ucInquiryReload();
        }

        private void luEdtDocNoFormat_EditValueChanged(object sender, System.EventArgs e)
        {
            if (myStockIssue != null)
            {
                // The document's numbering format follows the lookup's display text, and the
                // window caption is rebuilt to show it.
                myStockIssue.DocNoFormatName = luEdtDocNoFormat.Text;
            }
            SetWindowCaption();
        }

        private void repositoryItemLookUpEditItem_CloseUp(object sender, CloseUpEventArgs e)
        {
            // Cancelled popups leave the flag clear, so the next EditValueChanged does not commit
            // the row.
            if (e.AcceptValue)
                myItemCodeFromPopup = true;
        }

        private void FormStockIssueEntry_Deactivate(object sender, EventArgs e)
        {
            // Records that the form has lost activation at least once.
            myHasDeactivated = true;
        }

        private void sbtnShowInstantInfo_Click(object sender, EventArgs e)
        {
            // Toggles the inquiry panel and its splitter together.
            ucInquiryStock.Visible = !ucInquiryStock.Visible;
            splitterControl1.Visible = ucInquiryStock.Visible;
            if (ucInquiryStock.Visible)
            {
                // The bottom panel switches between the two stored heights. The button text names
                // the view the next click will show.
                panelBottom.Height = myInstantInfoHeight;
                sbtnShowInstantInfo.Text = Localizer.GetString(StockIssueStringId.Code_ShowFooter);
                // The panel was just made visible, so it is filled now; ucInquiryReload skips work
                // while it is hidden.
                ucInquiryReload();
            }
            else
            {
                panelBottom.Height = myFooterHeight;
                sbtnShowInstantInfo.Text = Localizer.GetString(StockIssueStringId.Code_ShowInstantInfo);
            }
        }

        private void repositoryItemLookUpEditItemUOM_EditValueChanged(object sender, EventArgs e)
        {
            ucInquiryReload();
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            // On success the form either starts a new document or closes. On failure DialogResult
            // is cleared so the form stays open with the data intact. The Preview and Print
            // buttons below follow the same pattern.
            if (Save(SaveDocumentAction.None))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;  // Prevent standard processing
                                                        // of button's DialogResult
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Preview))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;  // Prevent standard processing
            // of button's DialogResult
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Print))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;  // Prevent standard processing
            // of button's DialogResult
        }

        /// <summary>
        /// Runs after a successful save. When the "next record" check box is visible and checked, a
        /// new document is loaded into this same form and focus moves to the first control;
        /// otherwise, or if AddNew returns null, the form closes.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (chkedtNextRecord.Visible && chkedtNextRecord.Checked)
            {
                StockIssue newStockIssue = myStockIssue.Command.AddNew();
                if (newStockIssue != null)
                {
                    SetStockIssue(newStockIssue);
                    this.FocusFirstControl();
                    return;
                }
            }
            this.Close();
        }

        private void gridViewStockDetail_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            // Draws the localised stock issue caption in the grid area when there are no detail
            // rows.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(StockIssueStringId.Code_StockIssue));
        }

        /// <summary>
        /// Saves the document to the temporary K.I.V. store with the given reason, after committing
        /// all pending edits. On success mySaveInKIV is set. An AppException is shown and reported
        /// as false.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason)
        {
            if (!EndDocumentEdit())
                return false;
            try
            {
                bool sts = SaveTempDocument(saveReason);
                if (sts)
                    mySaveInKIV = true;
                return sts;
            }
            catch (AppException ax)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ax.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the document to a temporary copy. It returns false without saving when a
        /// temporary save or delete is already under way, as tracked by myInProcessTempDocument.
        /// Exceptions from the save propagate after the counter is decremented.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            // This check lets a timer tick that arrives during a save or delete skip that round
            // instead of saving twice.
            if (myInProcessTempDocument > 0)
                return false;
            lock (this)
            {
                // The counter is raised for the duration of the save, and the guarded decrement in
                // finally keeps it from going below zero.
                myInProcessTempDocument++;
                try
                {
                    myStockIssue.SaveToTempDocument(saveReason);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the temporary copy for this document key. The counter is raised during the
        /// delete so a concurrent auto-save attempt returns early.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    CYDETOR.TelroNex.Common.TempDocument.Delete(myDBSetting, myStockIssue.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }

        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The form closes only when the K.I.V. save succeeds; otherwise it stays open.
            if (SaveToKIVFolder("K.I.V."))
                this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-save runs only while the form is visible, not in View mode, enabled in the
            // temporary-document settings and not disabled for this form.
            if (this.Visible && (myStockIssue.Action != StockIssueAction.View)
                && CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave && !IsAutoSaveDisabled())
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    // Auto-save failures are only logged, so a background save never interrupts
                    // the user with a dialog.
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }

        }

        /// <summary>
        /// Loads the first, previous, next or last stock issue into this form. Prev and Next are
        /// relative to the current DocNo. An AppException is shown and the current document is
        /// kept; a null result, such as when there is no further record, also leaves the form
        /// unchanged.
        /// </summary>
        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            StockIssue stockIssue = null;
            try
            {
                if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
                    stockIssue = myStockIssue.Command.ViewFirst();
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
                    stockIssue = myStockIssue.Command.ViewPrev((string)myStockIssue.DocNo);
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                    stockIssue = myStockIssue.Command.ViewNext((string)myStockIssue.DocNo);
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
                    stockIssue = myStockIssue.Command.ViewLast();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            if (stockIssue != null)
            {
                SetStockIssue(stockIssue);
            }
        }

        private void barCheckReallocatePurchaseByProject_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The previous value is kept so the project selection dialog opens only when the flag
            // changes from off to on.
            bool lastReallocatePurchaseByProject = myStockIssue.ReallocatePurchaseByProject;
            myStockIssue.ReallocatePurchaseByProject = barCheckReallocatePurchaseByProject.Checked;
            if (myStockIssue.ReallocatePurchaseByProject && myStockIssue.ReallocatePurchaseByProject != lastReallocatePurchaseByProject)
            {
                // The dialog edits the ReallocatePurchaseByProjectNo column of the master table
                // directly.
                using (CYDETOR.TelroNex.Invoicing.FormSelectReallocatePurchaseByProjectNo frm = new FormSelectReallocatePurchaseByProjectNo(myDBSetting,
                    myStockIssue.DataTableMaster, "ReallocatePurchaseByProjectNo"))
                {
                    frm.ShowDialog(this);
                }
            }
        }

        private void sbtnSerialNo_Click(object sender, EventArgs e)
        {
            // Negative handles are grid rows with no data-source row, such as group rows, so there
            // is no detail row to attach serial numbers to.
            if (gridViewStockDetail.FocusedRowHandle < 0)
                return;
            DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            if (dr == null)
                return;

            ShowSerialNumberEntryForm(dr);
        }

        /// <summary>
        /// Opens serial-number entry for one detail row, limited to the quantity expressed in base
        /// units. In New or Edit mode it then recalculates the row's quantity from the serial
        /// numbers allocated, if the dialog asks for it, and rebuilds the row's serial-number memo.
        /// </summary>
        private void ShowSerialNumberEntryForm(DataRow dr)
        {
            if (dr == null)
                return;

            decimal itemRate = InvoicingHelper.GetItemRate(myDBSetting, dr["ItemCode"].ToString(), dr["UOM"].ToString());
            // A zero rate would give a zero limit here and a division by zero below, so the dialog
            // is not opened.
            if (itemRate == 0.0m)
                return;

            // The limit is the row quantity converted to base units. Example: rate 12 and Qty 2.5
            // give 30 serial numbers.
            long maxAllocateCount = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(itemRate * CYDETOR.Data.Convert.ToDecimal(dr["Qty"])));

            long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
            bool autoLinkInventoryWithSerialNo = true;
            using (FormSerialNumberEntry frm = new FormSerialNumberEntry(myDBSetting, 
                "SI", myStockIssue.DocKey, dtlKey, dr["ItemCode"].ToString(), dr["Description"].ToString(),
                maxAllocateCount, myStockIssue.DataTableSerialNo, myStockIssue.Action == StockIssueAction.View, 
                dr["Location"].ToString(), dr["BatchNo"].ToString(), myStockIssue.DataTableDetail, null))
            {
                frm.ShowDialog(this);
                // The dialog decides whether the quantity should follow the serial numbers; the
                // initial true value is always overwritten here.
                autoLinkInventoryWithSerialNo = frm.NeedToUpdateQty;
            }
            // In View mode the dialog is read-only and the row is left unchanged.
            if (myStockIssue.Action == StockIssueAction.New || myStockIssue.Action == StockIssueAction.Edit)
            {
                myStockIssue.BeginLoadDetailData();
                try
                {
                    if (autoLinkInventoryWithSerialNo)
                    {
                        // 获取已经分配SNQty数量
                        long newQty = myStockIssue.GetSerialNumberCount(dtlKey);
                        // Converts the allocated serial count back to the row's UOM. Example: 18
                        // serial numbers at rate 12 give Qty 1.5. Unit cost, the row subtotal and
                        // the document totals are then recomputed in that order.
                        dr["Qty"] = myDecimalSetting.RoundQuantity((decimal)newQty / itemRate);
                        myStockIssue.UpdateUnitCost(dr);
                        myStockIssue.CalcSubTotal(dr);
                        myStockIssue.UpdateSubTotal();
                    }
                    // The memo column is regenerated from the serial-number table for this DtlKey
                    // even when the quantity was not changed.
                    dr["SerialNoList"] = CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GenerateSNMemoString
                        (myStockIssue.DataTableSerialNo, dtlKey);
                }
                finally
                {
                    myStockIssue.EndLoadDetailData();
                }
            }
        }
    }
}
