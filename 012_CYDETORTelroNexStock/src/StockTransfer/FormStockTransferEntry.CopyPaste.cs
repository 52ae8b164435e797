/*
 * Handles the detail grid and document-level actions of a stock transfer entry form. It adds rows
 * from an item search, filters the UOM and batch lookups to the focused row, moves rows by
 * drag-and-drop and the clipboard, copies whole documents from or to other transfers, runs undo
 * and range set, and saves, saves for later or auto-saves. Most actions that change data first
 * commit pending edits through EndDocumentEdit or EndGridEdit. They then run through
 * ExecuteWithPauseUndo, so the whole change is captured as one undo snapshot. Handlers share form
 * state: myStockTransfer, the drag flags and datasets, the popup flag and the temp-document
 * counter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    public partial class FormStockTransferEntry : DevExpress.XtraEditors.XtraForm
    {
        private void ItemSearch()
        {
            // timer2 is held stopped while the modal search dialog is open and the rows are added,
            // and restarted at the end.
            timer2.Stop();

            // The search form is built on first use and kept in the field, so later searches reuse
            // the same instance.
            if (myFormItemSearch == null)
            {
                myFormItemSearch = new FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.Find);
                
            }
            myFormItemSearch.ShowDialog();

            #region Add all the selected items into Detail
            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                // Starts at -1 so that an empty result list leaves the grid selection untouched.
                int lastSeq = -1;
                // Grid painting and detail loading are bracketed for the whole batch, and the
                // finally block ends both even if adding a row throws.
                gridViewStockDetail.BeginUpdate();
                myStockTransfer.BeginLoadDetailData();
                try
                {
                    foreach (StockItemListElement item in myFormItemSearch.ResultList)
                    {
                        StockTransferDetail firstNewRow = myStockTransfer.AddDetail();
                        firstNewRow.ItemCode = item.ItemCode;
                        firstNewRow.UOM = item.UOM;
                        // DBNull fields are skipped, so the new row keeps whatever default
                        // AddDetail gave that column.
                        if (item.Description != DBNull.Value)
                        {
                            firstNewRow.Description = item.Description.ToString();
                        }
                        if (item.FurtherDescription != DBNull.Value)
                        {
                            firstNewRow.FurtherDescription = item.FurtherDescription.ToString();
                        }
                        if (item.Cost != DBNull.Value)
                        {
                            firstNewRow.UnitCost = item.Cost;
                        }

                        // Each new row goes through the script's OnRecalculateDetail hook, which
                        // is looked up by name and parameter type, before the next item is added.
                        StockTransferRecalculateDetailEventArgs arg = new StockTransferRecalculateDetailEventArgs(myDBSetting, firstNewRow.Row);
                        myStockTransfer.ScriptObject.RunMethod("OnRecalculateDetail", new Type[] { arg.GetType() }, new object[] { arg });


                        // Only the last row's Seq survives the loop; if three items are added, the
                        // third row is the one selected afterwards.
                        lastSeq = firstNewRow.Seq;

                    }
                }
                finally
                {
                    myStockTransfer.EndLoadDetailData();
                    gridViewStockDetail.EndUpdate();
                }

                if (lastSeq > -1)
                {
                    // Focus moves to the last added row by its Seq rather than its grid handle,
                    // because handles can shift after EndUpdate.
                    GridViewUtils.SelectRowBySeq(gridViewStockDetail, lastSeq);
                }
            }
            #endregion

            timer2.Start();
        }

        private void sbtnItemSearch_Click(object sender, EventArgs e)
        {
            // Running inside ExecuteWithPauseUndo turns the whole multi-row insertion into one
            // undo snapshot instead of one per row.
            ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));

        }

        private void FilterItemBatch()
        {
            if (gridViewStockDetail.FocusedColumn != null)
            {
                // Only the UOM and BatchNo columns use the shared lookup builders, so focus on any
                // other column leaves their filters as they are.
                if (gridViewStockDetail.FocusedColumn.FieldName == "BatchNo" || gridViewStockDetail.FocusedColumn.FieldName == "UOM")
                {
                    DataRow row = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
                    if (row != null)
                    {
                        if (gridViewStockDetail.FocusedColumn.FieldName == "UOM")
                        {
                            // The UOM lookup is shared through GetOrCreate for this database
                            // setting, so it is narrowed to the focused row's item code before it
                            // opens.
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting)
                                .ItemUOMLookupEditBuilder
                                .FilterItemCode(row["ItemCode"].ToString());
                        }
                        else
                        {
                            // The batch lookup is filtered by item code and also by the document
                            // date, which is cast directly from myStockTransfer.DocDate.
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting)
                                .ItemBatchLookupEditBuilder
                                .FilterItemCode(row["ItemCode"].ToString(), (DateTime)myStockTransfer.DocDate);
                        }
                    }
                }
            }
        }


        private void gridViewStockDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            FilterItemBatch();
        }


        private void gridViewStockDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // A row change refreshes the lookup filters, the stock inquiry panel and the detail
            // button states, then decides whether the serial number button shows.
            FilterItemBatch();
            ucInquiryReload();
            SetDetailButtonState();

            var focusedDetailRow = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            // When no data row is focused, an empty item code is passed so the serial number
            // button is updated for "no item".
            if (focusedDetailRow != null)
                ToggleSerialNumberButtonVisibility(focusedDetailRow["ItemCode"].ToString());
            else
                ToggleSerialNumberButtonVisibility("");
        }
        private void ucInquiryReload()
        {
            // Reloading is skipped while the panel is hidden; sbtnShowInstantInfo_Click calls this
            // again when the panel is shown.
            if (!ucInquiryStock.Visible)
                return;

            DataRow row = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            if (row != null)
            {
                string itemCode = row["ItemCode"].ToString();
                string uom = row["UOM"].ToString();
                // Only item code and UOM come from the row; the last two arguments are passed as
                // empty strings.
                ucInquiryStock.Reload(itemCode, uom, "", "");
            }
        }

        private void repositoryItemButtonEditFurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            int rowHandle = gridViewStockDetail.FocusedRowHandle;
            if (gridViewStockDetail.GetDataRow(rowHandle) == null)
                return;
            // The editor works on DataTableDetail by data-source index, so the view handle is
            // converted because sorting or filtering can make the two differ.
            int rowIndex = gridViewStockDetail.GetDataSourceRowIndex(rowHandle);
            // In View mode the rich text editor opens read-only.
            bool allowEdit = (myStockTransfer.Action != StockTransferAction.View);
            using (FormRichTextEditor form = new FormRichTextEditor(myDBSetting, myStockTransfer.DataTableDetail, rowIndex, "FurtherDescription", Localization.Localizer.GetString(StockTransEntryStringId.FurtherDescription), allowEdit))
            {
                form.ShowDialog();
            }
        }


        #region EndDocumentEdit / EndGridEdit
        private bool EndGridEdit()
        {
            // With no document there is nothing to commit, and this counts as failure; View mode
            // has no edits, so it counts as success.
            if (myStockTransfer == null)
                return false;
            if (myStockTransfer.Action == StockTransferAction.View)
                return true;

            if (myGridControl.FocusedView != null)
            {
                DevExpress.XtraGrid.Views.Base.BaseView view = myGridControl.FocusedView;
                try
                {
                    if (view.IsEditing)
                    {
                        // An editor whose value fails validation stays open and the commit is
                        // refused, so the caller aborts its action.
                        if (!view.ValidateEditor())
                            return false;

                        view.CloseEditor();
                    }
                    // UpdateCurrentRow pushes the focused row into the data source, and its result
                    // becomes the result of this method. Any exception from validating or
                    // committing is reported as false.
                    return view.UpdateCurrentRow();
                }
                catch
                {
                    return false;
                }
            }
            else
                return true;
        }

        private bool EndDocumentEdit()
        {
            if (myStockTransfer == null)
                return false;
            if (myStockTransfer.Action == StockTransferAction.View)
                return true;

            // ActiveControl can be an inner child of an editor, so the loop walks up the parent
            // chain to the nearest BaseEdit, or to null if there is none.
            Control control = ActiveControl;
            while (control != null)
            {
                if (control is DevExpress.XtraEditors.BaseEdit)
                    break;
                control = control.Parent;
            }
            if (control is DevExpress.XtraEditors.BaseEdit)
            {
                if (!(control as DevExpress.XtraEditors.BaseEdit).DoValidate())
                {
                    return false;
                }
            }
            // A failed validation recorded earlier in myLastValidationSuccess also blocks the
            // commit, even when the active editor validates now.
            if (!myLastValidationSuccess)
                return false;
            // The header fields are bound to DataTableMaster. Ending the CurrencyManager's edit
            // writes their pending values into the table before the grid is committed by
            // EndGridEdit.
            CurrencyManager cm = (CurrencyManager)BindingContext[myStockTransfer.DataTableMaster];
            if (cm != null)
            {
                cm.EndCurrentEdit();
                cm.Refresh();
            }
            return EndGridEdit();
        }
        #endregion EndDocumentEdit / EndGridEdit


        #region Drag and drop

        private string GetSelectedDetailsXml()
        {
            DataSet ds = GetSelectedDetailsDataSet();
            if (ds != null)
            {
                System.IO.StringWriter sw = new System.IO.StringWriter();
                // The schema is written along with the data so the paste side can rebuild the
                // tables from this text alone. With no selection, an empty string is returned
                // instead.
                ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            else
                return "";
        }

        private DataSet GetSelectedDetailsDataSet()
        {
            int[] selectedRows = gridViewStockDetail.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
                return null;

            // Clone copies the table structure without rows, so the master table stays empty and
            // only the chosen details are added.
            DataSet newDS = myStockTransfer.StockTransferDataSet.Clone();
            // Index 1 is taken as the detail table of the stock transfer dataset.
            DataTable newDetailDataTable = newDS.Tables[1];
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow detailRow = gridViewStockDetail.GetDataRow(selectedRows[i]);
                if (detailRow != null)
                {
                    // ImportRow copies the row's values into the cloned table, leaving the grid's
                    // own rows untouched.
                    newDetailDataTable.ImportRow(detailRow);
                }
            }
            return newDS;
        }

        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (!EndDocumentEdit())
                return;

            // The dragged dataset is remembered so that FormStockTransferEntry_DragDrop can ignore
            // a drop of this same dataset.
            myLastDragDataSet = myStockTransfer.StockTransferDataSet;
            // A drag from the header carries the whole document, marked with true so the drop side
            // imports it as a whole document.
            DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        private void gridViewStockDetail_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag is armed only when the press lands on a row, so presses on headers or empty
            // space never start one.
            if (gridViewStockDetail.CalcHitInfo(new Point(e.X, e.Y)).InRow)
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
            if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && myCanDrag)
            {
                if (!EndDocumentEdit())
                    return;

                // With no selected rows the whole document dataset is carried; otherwise only the
                // selected details are, marked false for detail-only import.
                if (gridViewStockDetail.SelectedRowsCount == 0)
                    myLastDragDataSet = myStockTransfer.StockTransferDataSet;
                else
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                if (myLastDragDataSet != null)
                {
                    DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }

        private void gridViewStockDetail_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opening a cell editor disarms dragging, so mouse moves while editing text do not
            // start a drag.
            myCanDrag = false;
        }

        private void FormStockTransferEntry_DragOver(object sender, DragEventArgs e)
        {
            // A document in View mode refuses every drop, and in other modes only a
            // DocumentCarrier is accepted, always as a copy.
            if (myStockTransfer.Action == StockTransferAction.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            else if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            else
            {
                e.Effect = DragDropEffects.None;
                return;
            }
        }

        private void Drop()
        {
            gridViewStockDetail.BeginUpdate();
            try
            {
                // The carrier's AcceptWholeDocument flag picks between importing the whole
                // document and only its details.
                myStockTransfer.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                gridViewStockDetail.EndUpdate();
            }
        }

        private void FormStockTransferEntry_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
            {
                // The carrier is kept in a field because Drop runs as a parameterless
                // MethodInvoker.
                myDropDocCarrier = (CYDETOR.TelroNex.DragDrop.DocumentCarrier)e.Data.GetData(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier));
                // This is a reference comparison, so only a drop of the exact dataset this form
                // last started dragging is skipped.
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                {
                    ExecuteWithPauseUndo(new MethodInvoker(Drop));
                }
            }

        }
        #endregion Drag and drop


        #region Copy / paste

        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            // Menu states are worked out each time the popup opens. Copy needs a selection, while
            // paste and saving for later need an editable document.
            barItemCopySelectedDetails.Enabled = (gridViewStockDetail.SelectedRowsCount > 0);
            barItemPasteItemDetailOnly.Enabled = (myStockTransfer.Action != StockTransferAction.View);
            barItemPasteWholeDocument.Enabled = (myStockTransfer.Action != StockTransferAction.View);
            barBtnSaveInKIV.Enabled = (myStockTransfer.Action != StockTransferAction.View);
        }

        private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;

            string s = myStockTransfer.ExportAsXml();
            try
            {
                // The text is kept on the clipboard after the application exits, and setting it is
                // retried 5 times, 300 ms apart, if the clipboard is busy.
                Clipboard.SetDataObject(s, true, 5, 300);
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the grid edit needs committing here, because only detail rows are copied.
            if (!EndGridEdit())
                return;

            string s = GetSelectedDetailsXml();
            try
            {
                Clipboard.SetDataObject(s, true, 5, 300);
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject obj;
            try
            {
                // Reading the clipboard can fail while another program holds it, so the error is
                // shown with a retry hint and nothing is pasted.
                obj = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message + Localization.Localizer.GetString(StockTransferStringId.ErrorMessage_Pleasetryagain));
                return;
            }
            // Only Unicode text is read; a clipboard with no text format is ignored without any
            // message.
            if (obj.GetDataPresent(DataFormats.UnicodeText))
            {
                string s = (string)obj.GetData(DataFormats.UnicodeText);
                gridViewStockDetail.BeginUpdate();
                try
                {
                    // XML is tried first, which matches what the copy commands put on the
                    // clipboard.
                    myStockTransfer.ImportFromXml(s, wholeDocument);
                }
                catch (System.Xml.XmlException)
                {
                    try
                    {
                        // A false result means the text fits neither format and produces an
                        // information message. A DataAccessException is shown as an error, and
                        // other exceptions reach the caller.
                        if (!myStockTransfer.ImportFromTabDelimitedText(s, wholeDocument))
                        {
                            AppMessage.ShowMessage(this, Localization.Localizer.GetString(StockTransferStringId.ShowMessage_InvalidTextFormat));
                        }
                    }
                    catch (DataAccessException ex2)
                    {
                        AppMessage.ShowErrorMessage(this, ex2.Message);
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
            // Pasting a whole document commits header and grid first, while detail-only paste
            // below commits just the grid.
            if (!EndDocumentEdit())
                return;

            ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;

            ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
        }

        #endregion Copy / paste


        #region Copy from / from

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barItemCopyFrom.Enabled = (myStockTransfer.Action != StockTransferAction.View);
        }


        private void CopyFromStock()
        {
            // The search form is disposed when the block ends whether or not a document was
            // chosen.
            using (FormStockTransferSearch myFormStockTransferSearch = new FormStockTransferSearch(myStockTransfer.Command, Localization.Localizer.GetString(StockTransEntryStringId.CopyFromOtherStockTrans)))
            {
                if (myFormStockTransferSearch.ShowDialog() == DialogResult.OK)
                {
                    // Only the first selected document key is used, even if several were picked.
                    long sourceDocKey = myFormStockTransferSearch.SelectedDocKeys[0];
                    StockTransfer sourceTransfer = (StockTransfer)myStockTransfer.Command.Edit(sourceDocKey);
                    // The source is opened through Command.Edit and imported as a whole document
                    // into the current one.
                    myStockTransfer.ImportFromDataSet(sourceTransfer.StockTransferDataSet, true);

                    FormStockTransferEntry.AfterCopyFromOtherDocumentEventArgs e1 = new FormStockTransferEntry.AfterCopyFromOtherDocumentEventArgs(myStockTransfer, sourceTransfer);
                    // The AfterCopyFromOtherDocument hook runs on the form's script object first,
                    // then on the document's.
                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { e1.GetType() }, new object[] { e1 });
                    myStockTransfer.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { e1.GetType() }, new object[] { e1 });
                }
            }
        }

        private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;

            ExecuteWithPauseUndo(new MethodInvoker(CopyFromStock));
        }



        private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;

            try
            {
                // Without the access right for a new transfer, nothing is created.
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_NEW", true))
                    return;
                // AddNew can give null, in which case no copy is made and no form opens.
                StockTransfer newDoc = (StockTransfer)myStockTransfer.Command.AddNew();
                if (newDoc != null)
                {
                    // The current document's dataset is imported whole into the new one before the
                    // hooks run, so the hooks see the copied data.
                    newDoc.ImportFromDataSet(myStockTransfer.StockTransferDataSet, true);

                    FormStockTransferEntry.AfterCopyToNewDocumentEventArgs e1 = new FormStockTransferEntry.AfterCopyToNewDocumentEventArgs(newDoc, myStockTransfer);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { e1.GetType() }, new object[] { e1 });
                    myStockTransfer.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { e1.GetType() }, new object[] { e1 });

                    // The new document opens in its own entry form; this form keeps showing the
                    // source.
                    FormStockTransferCmd.StartEntryForm(newDoc);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        #endregion Copy from / from


        #region undo / select all / range set

        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myStockTransfer.Action == StockTransferAction.View)
                return;

            // The previous cursor is restored in finally even if the undo throws.
            Cursor t = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myMasterRecordUndo.Undo();
            }
            finally
            {
                Cursor.Current = t;
            }
        }


        /// <summary>
        /// Passed to the range-set form as its row callback. A row is recalculated only when at
        /// least one column was reported as changed.
        /// </summary>
        private void CalcSubTotal(DataRow row, string[] columnChanged)
        {
            if (columnChanged.Length == 0)
                return;
            myStockTransfer.CalcSubTotal(row);
        }

        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myStockTransfer.Action == StockTransferAction.View)
                return;

            Cursor t = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                gridViewStockDetail.BeginUpdate();
                myStockTransfer.BeginLoadDetailData();
                // The detail undo is bracketed by grid and detail-load updates, so the restored
                // rows are repainted once.
                myDetailRecordUndo.Undo();
                myStockTransfer.EndLoadDetailData();
                gridViewStockDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = t;
            }
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            gridViewStockDetail.SelectAll();
            // Focus moves to the grid control after selecting all rows.
            myGridControl.Focus();
        }

        #region RangeSet



        private void RangeSet()
        {
            // Filled by the range-set form with entries it could not apply, and listed to the user
            // afterwards.
            List<string> rangeDuplicate = new List<string>();

            myStockTransfer.BeginLoadDetailData();
            try
            {
                FormStockTransferRangeSet.RangeSet(this, gridViewStockDetail, myDBSetting, new FillRowValueDelegate(CalcSubTotal), rangeDuplicate);
            }
            finally
            {
                // Detail loading is ended in finally even if the range-set form throws.
                myStockTransfer.EndLoadDetailData();
            }

            if (rangeDuplicate.Count > 0)
                AppMessage.ShowInformationMessage(this, Localization.Localizer.GetString(StockTransferStringId.InfoMessage_NoHaveSelectedUOM, string.Join(", ", rangeDuplicate.ToArray())));
        }

        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
        }

        private void gridViewStockDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (myStockTransfer == null)
                return;

            bool viewMode = (myStockTransfer.Action == StockTransferAction.View);
            // Range set is allowed only on an editable document with at least one selected row.
            sbtnRangeSet.Enabled = !viewMode && gridViewStockDetail.SelectedRowsCount > 0;
        }

        #endregion RangeSet

        #endregion undo / select all / range set




        private void iEditDescriptionMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Each of these four handlers opens the editor of its own MRU list.
            myMRUHelperForDescription.EditMRUItems();
        }

        private void iEditReasonMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperForReason.EditMRUItems();
        }

        private void iEditRefMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperForRef.EditMRUItems();
        }

        private void iEditAuthorisedByMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperForAuthorisedBy.EditMRUItems();
        }


        /// <summary>
        /// Execute with undo pause
        /// </summary>
        /// <param name="sDelegate"></param>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor c = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // Either undo recorder may be null, and each is paused only if it exists.
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.PauseCapture();
            }
            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.PauseCapture();
            }
            try
            {
                // An AppException from the action is shown as an error, and other exceptions
                // propagate after the finally block runs.
                sDelegate.Invoke();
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
                    // A snapshot is saved only if the recorder no longer reports paused after
                    // resuming. If capture was already paused when this ran, the snapshot is left
                    // to whichever level resumes last.
                    if (!myMasterRecordUndo.IsPauseCapture())
                    {
                        myMasterRecordUndo.SaveState();
                    }
                }
                if (myDetailRecordUndo != null)
                {
                    myDetailRecordUndo.ResumeCapture();
                    if (!myDetailRecordUndo.IsPauseCapture())
                    {
                        myDetailRecordUndo.SaveState();
                    }
                }
                Cursor.Current = c;
            }
        }


        #region item selection changed event
        private void repositoryItemLookUpEditItem_EditValueChanged(object sender, EventArgs e)
        {
            // The flag is set only when a value was accepted from the popup, so such a pick
            // commits the row immediately. Typed values wait for the normal commit.
            if (myItemCodeFromPopup)
            {
                EndGridEdit();
                myItemCodeFromPopup = false;
            }
            // The inquiry panel reloads on every item change, whether or not the value came from
            // the popup.
            ucInquiryReload();
        }


        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            // The chosen format name goes into the document before the window caption is rebuilt
            // from it.
            if (myStockTransfer != null)
                myStockTransfer.DocNoFormatName = luEdtDocNoFormat.Text;

            SetWindowCaption();
        }

        private void repositoryItemLookUpEditItem_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            // Records that the next value change comes from a popup selection, for
            // repositoryItemLookUpEditItem_EditValueChanged.
            if (e.AcceptValue)
                myItemCodeFromPopup = true;
        }

        private void FormStockTransferEntry_Deactivate(object sender, EventArgs e)
        {
            myHasDeactivated = true;
        }


        private void repositoryItemLookUpEditItemBatch_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The batch list is refiltered just before its popup opens, since the focused row's
            // item may have changed since focus last moved.
            FilterItemBatch();
        }

        #endregion item selection changed event


        #region INSTANT INFO

        private void sbtnShowInstantInfo_Click(object sender, EventArgs e)
        {
            ucInquiryStock.Visible = !ucInquiryStock.Visible;
            // The splitter is shown and hidden together with the inquiry panel.
            splitterControl1.Visible = ucInquiryStock.Visible;
            if (ucInquiryStock.Visible)
            {
                // The bottom panel switches between the stored instant-info height and the stored
                // footer height. The button text names the view it will switch to next.
                panelBottom.Height = myInstantInfoHeight;
                sbtnShowInstantInfo.Text = Localization.Localizer.GetString(StockTransferStringId.Code_ShowFooter);
                // Reload runs on show because ucInquiryReload does nothing while the panel is
                // hidden.
                ucInquiryReload();
            }
            else
            {
                panelBottom.Height = myFooterHeight;
                sbtnShowInstantInfo.Text = Localization.Localizer.GetString(StockTransferStringId.Code_ShowInstantInfo);
            }
        }

        #endregion INSTANT INFO





        private void repositoryItemLookUpEditItemUOM_EditValueChanged(object sender, EventArgs e)
        {
            // The UOM is committed to the row first, because ucInquiryReload reads UOM from the
            // data row rather than from the editor.
            if (!EndGridEdit())
                return;

            ucInquiryReload();
        }



        private void sbtnSave_Click(object sender, EventArgs e)
        {

            if (Save(SaveDocumentAction.Save))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                // On a failed save, DialogResult is reset to None so the form stays open.
                this.DialogResult = DialogResult.None;
            }
        }


        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.SavePreview))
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
            if (Save(SaveDocumentAction.SavePrint))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }


        private void CheckContinueToNewDocument()
        {
            // When the next-record option is shown and checked, a new document is loaded into this
            // same form. If AddNew gives null, the form closes as usual.
            if (chkedtNextRecord.Visible && chkedtNextRecord.Checked)
            {
                StockTransfer newSalesDoc = (StockTransfer)myStockTransfer.Command.AddNew();
                if (newSalesDoc != null)
                {
                    SetStockTransfer(newSalesDoc);
                    FocusFirstControl();
                    return;
                }
            }
            this.Close();
        }



        private void gridViewStockDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // An empty detail grid draws the localized stock transfer caption as placeholder text.
            GridViewUtils.DefaultDrawEmptyForeground(e, Localization.Localizer.GetString(StockTransferStringId.Code_StockTransfer));
        }
        #region SAVE TEMP DOCUMENT


        #region savetempdoc methods
        public bool SaveToKIVFolder(string saveReason)
        {
            // Pending edits are committed first; a failed commit means nothing is saved.
            if (!EndDocumentEdit())
                return false;

            try
            {
                bool success = SaveTempDocument(saveReason);
                if (success)
                {
                    // mySaveInKIV is set only after a successful save; an AppException is shown
                    // and returns false.
                    mySaveInKIV = true;
                }
                return success;

            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        private bool SaveTempDocument(string saveReason)
        {
            // A save or delete already in progress, with the counter above zero, makes this return
            // false without saving, for example an auto-save tick during another save.
            if (myInProcessTempDocument > 0)
                return false;

            // The lock serializes temp saves with DeleteTempDocument, and the counter marks that
            // one is running.
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myStockTransfer.SaveToTempDocument(saveReason);
                }
                finally
                {
                    // The counter is decremented only while positive, so it never goes below zero.
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
            return true;

        }

        private void DeleteTempDocument()
        {
            lock (this)
            {
                // The counter is raised during the delete, so a temp save attempted meanwhile is
                // skipped.
                myInProcessTempDocument++;
                try
                {
                    CYDETOR.TelroNex.Common.TempDocument.Delete(myDBSetting, myStockTransfer.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }

        #endregion


        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The form closes only when the document was actually saved for later.
            if (SaveToKIVFolder("K.I.V."))
            {
                this.Close();
            }
        }

       

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-save runs only while the form is visible, the document is editable, auto-save
            // is enabled in settings and not disabled for this form.
            if (this.Visible &&
                myStockTransfer.Action != StockTransferAction.View &&
                CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave && !this.IsAutoSaveDisabled())
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    // Errors are only written to the error log, so a failing periodic save never
                    // shows a dialog.
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }

        }
        #endregion SAVE TEMP DOCUMENT

        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            StockTransfer sourceSalesDoc = null;
            try
            {
                // Prev and Next move relative to the current DocNo; other button types leave the
                // result null and nothing changes.
                switch (e.ButtonType)
                {
                    case CYDETOR.Controls.NavigatorButtonType.First:
                        sourceSalesDoc = (StockTransfer)myStockTransfer.Command.ViewFirst();
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Prev:
                        sourceSalesDoc = (StockTransfer)myStockTransfer.Command.ViewPrev((string)myStockTransfer.DocNo);
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Next:
                        sourceSalesDoc = (StockTransfer)myStockTransfer.Command.ViewNext((string)myStockTransfer.DocNo);
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Last:
                        sourceSalesDoc = (StockTransfer)myStockTransfer.Command.ViewLast();
                        break;
                }
            }
            catch (AppException ex)
            {
                // If navigation fails, the error is shown and the current document stays loaded.
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            if (sourceSalesDoc != null)
            {
                SetStockTransfer(sourceSalesDoc);
            }
        }

        private void sbtnSerialNo_Click(object sender, EventArgs e)
        {
            // Negative handles are not data rows, so there is no item to enter serial numbers for.
            if (gridViewStockDetail.FocusedRowHandle < 0) return;

            var focusedDetailRow = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
            if (focusedDetailRow == null) return;

            ShowSerialNumberEntryForm(focusedDetailRow);
        }
    }
}
