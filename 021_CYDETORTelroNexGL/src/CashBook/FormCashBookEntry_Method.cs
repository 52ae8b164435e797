/*
 * Provides helpers for committing pending edits, copying documents in and out by drag-drop and
 * clipboard, and building documents from or into other cash books. Data travels as the document's
 * DataSet. The whole document or the selected detail rows are wrapped in a DocumentCarrier for
 * drag-drop, or written as XML with schema for the clipboard, then read back through
 * ImportFromDataSet or ImportFromXml. Bulk imports run through ExecuteWithPauseUndo so the undo
 * recorders do not capture every intermediate row change. myLastDragDataSet remembers this form's
 * latest drag so dropping it back onto the same form is ignored. CheckBeforePrint and
 * CheckBeforeExport gate report output on the preview args and the printed-document rights.
 */
using System;
using System.Text;

namespace CYDETOR.TelroNex.GL.CashBook
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Application;
    using CYDETOR.XtraUtils;
    using CYDETOR.Localization;
    using CYDETOR.Data;
    using CYDETOR.TelroNex.Stock;
    using DevExpress.XtraEditors.Controls;
    using CYDETOR.TelroNex.Stock.ItemGroup;
    using DevExpress.XtraGrid.Columns;
    using CYDETOR.TelroNex.Stock.Location;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using CYDETOR.TelroNex.GL.Budget;
    using System.Reflection;
    using DevExpress.XtraGrid;
    using System.Xml.XPath;
    using DevExpress.XtraEditors;
    using System.Xml;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.DragDrop;
    using CYDETOR.TelroNex.GL;
    using DevExpress.XtraGrid.Views.Base;
    using CYDETOR.TelroNex.CommonAccounting;
    using System.Drawing.Printing;
    using System.Reflection.Emit;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Report;
	
	// Method
    partial class FormCashBookEntry
    {
        /// <summary>
        /// To accepot the edit to the GridView. Mainly to solve the issue of binding source.
        /// </summary>
        private void AcceptEdit()
        {
            try
            {
                // This line can solve the problem when modifying the record while there is modification pending in the data source
                if (mruEditDealWith != null && this.mruEditDealWith.BindingManager != null)
                {
                    // EndCurrentEdit pushes values still held in the header's bound controls into
                    // the data row.
                    this.mruEditDealWith.BindingManager.EndCurrentEdit();
                }

                // Each of the three grids has its active cell editor flushed into the data source.
                GridViewUtils.UpdateData(gridViewCashBookDetail);
                GridViewUtils.UpdateData(gridViewCashBookIGDetail);
                GridViewUtils.UpdateData(gridViewPayment);
            }
            catch (DataException x) // e.g. accept edit when (link to bank account = yes) and (the new transaction record fields are not input)
            {
                // The error is shown, not rethrown, so callers carry on; Closing, for example,
                // still goes on to test IsModified.
                AppMessage.ShowErrorMessage(x.Message);
            }
        }

        /// <summary>
        /// Execute a delegate with RecordUndo paused
        /// </summary>
        /// <remarks>
        /// <para> Pause MasterRecordUndo and DetailRecordUndo when start and resume after end.</para>
        /// </remarks>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            // The previous cursor is kept so it can be restored after the wait cursor.
            Cursor old = Cursor.Current;

            Cursor.Current = Cursors.WaitCursor;
            // Both recorders are paused before the delegate runs, so the bulk change is not
            // recorded step by step.
            this.myMasterRecordUndo.PauseCapture();
            this.myDetailRecordUndo.PauseCapture();
            try
            {
                // AppException is reported here. Any other exception propagates, but the finally
                // block still resumes capture and restores the cursor.
                sDelegate();
            }
            catch (AppException ae)
            {
                AppMessage.ShowErrorMessage(this, ae.Message);
            }
            finally
            {
                // Resuming in finally means a failing delegate never leaves undo capture paused.
                this.myMasterRecordUndo.ResumeCapture();
                // The problem is due to SaveState is not called after user (1)select item and the control is not lost focus and (2)paste document to body.                      
                // The code below fixes the problem.
                if (!this.myMasterRecordUndo.IsPauseCapture())
                {
                    this.myMasterRecordUndo.SaveState();
                }

                this.myDetailRecordUndo.ResumeCapture();
                // The problem is due to SaveState is not called after user (1)select item and the control is not lost focus and (2)paste document to body.                      
                // The code below fixes the problem.
                if (!this.myDetailRecordUndo.IsPauseCapture())
                {
                    this.myDetailRecordUndo.SaveState();
                }

                // The cursor is restored last, after both undo states are saved.
                Cursor.Current = old;
            }
        }

        /// <summary>
        /// Get selected detail as Xml
        /// </summary>
        /// <remarks>
        /// <para> Convert the selected details to Xml.</para>
        /// </remarks>
        private string GetSelectedDetailsXml()
        {
            // A null DataSet means no rows are selected, and the method then returns an empty
            // string.
            DataSet ds = GetSelectedDetailsDataSet();
            if (ds != null)
            {
                StringWriter strWriter = new StringWriter();

                // WriteSchema embeds the table structure in the XML along with the rows.
                ds.WriteXml(strWriter, XmlWriteMode.WriteSchema);
                return strWriter.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Get selected detail as DataSet
        /// </summary>
        /// <remarks>
        /// <para> Clone the whole dataset, and copy against only the selected details.</para>
        /// </remarks>
        private DataSet GetSelectedDetailsDataSet()
        {
            // Edits are committed first so the copied rows carry the latest cell values.
            AcceptEdit();
            //Check if detail have been selected
            int[] selectedRows = gridViewCashBookDetail.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
            {
                return null;
            }
            else
            {
                // Clone copies only the schema, so every table starts empty. For example,
                // selecting two detail rows yields a set with an empty master table and those two
                // rows in the detail table.
                DataSet dataSetDest = myCashBook.CashBookDataSet.Clone(); //Without clone(), changes in dataSetDest will also be effect on myCashBook.CashBookDataSet
                // The detail table is taken by position, index 1 of the cloned set.
                DataTable dataTableDetailDest = dataSetDest.Tables[1];

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    DataRow detailRowDest = gridViewCashBookDetail.GetDataRow(selectedRows[i]);
                    // GetDataRow returns null for handles without a data row, such as group rows,
                    // and those are skipped.
                    if (detailRowDest != null)
                    {
                        dataTableDetailDest.ImportRow(detailRowDest);
                    }
                }
                return dataSetDest;
            }
        }

        //the reason these codes are not put in the GridView events is because that the dragging control
        //is the grid itself, while the DoDragDrop must called in the grid control
        //so that the specific view (gridViewCashBookDetail) must be posted to the grid
        //we simply put all the drag codes here
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag started on the header panel always carries the whole document and sets
            // AcceptWholeDocument to true.
            if (myCashBook == null) // disposed
                return;

            AcceptEdit();
            // The dragged set is remembered so a drop of this same set onto this form is ignored.
            myLastDragDataSet = myCashBook.CashBookDataSet;
            DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);       
        }

        private  void gridViewStockDetail_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging is armed only when the mouse goes down on a data row.
            GridHitInfo gridHitInfo = gridViewCashBookDetail.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (gridHitInfo.InRow)
                myCanDrag = true;
        }

        private void gridViewCashBookDetail_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse disarms the drag.
            myCanDrag = false;
        }

        private void gridViewCashBookDetail_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opening a cell editor disarms the drag so selecting text in a cell does not start
            // one.
            myCanDrag = false;
        }

        private void gridViewCashBookDetail_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a left-button move with the drag armed starts a drag.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (myCanDrag)
                {
                    if (myCashBook == null) // disposed
                        return;

                    AcceptEdit();
                    // With no selected rows, the whole document's set is dragged, yet the carrier
                    // is still marked as details only, so the drop target imports it as detail
                    // rows.
                    if (gridViewCashBookDetail.SelectedRowsCount == 0)
                    {
                        myLastDragDataSet = myCashBook.CashBookDataSet;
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
        }

        private void FormCashBookEntry_DragOver(object sender, DragEventArgs e)
        {
            // A form in view mode refuses every drop.
            if (myCashBook.Action == CashBookAction.View)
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
        /// Drop takes no parameters because it runs as a MethodInvoker, so it reads the carrier
        /// stored in myDropDocCarrier by the DragDrop handler.
        /// </summary>
        private void Drop()
        {
            // BeginUpdate defers grid repaints during the import, and EndUpdate in finally
            // restores them even if the import throws.
            this.gridViewCashBookDetail.BeginUpdate();
            try
            {
                myCashBook.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                this.gridViewCashBookDetail.EndUpdate();
            }
        }

        private void FormCashBookEntry_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                // The comparison is by reference, so a carrier built from this form's own latest
                // drag is ignored, while one from another form is imported.
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                {
                    ExecuteWithPauseUndo(new MethodInvoker(this.Drop));
                }
            }
        }

        //Copy
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            // Copy Selected needs at least one selected row; the paste commands and Save in KIV
            // are disabled in view mode.
            barItemCopySelectedDetails.Enabled = (gridViewCashBookDetail.SelectedRowsCount > 0);
            barItemPasteItemDetailOnly.Enabled = !(myCashBook.Action == CashBookAction.View);
            barItemPasteWholeDocument.Enabled = !(myCashBook.Action == CashBookAction.View);
            barBtnSaveInKIV.Enabled = !(myCashBook.Action == CashBookAction.View);
        }

        private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The whole document goes to the clipboard as the XML produced by ExportAsXml.
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myCashBook.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject ido;
            try
            {
                // Clipboard access can fail, for example while another application holds the
                // clipboard; the user is told to try again.
                ido = System.Windows.Forms.Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(CashBookStringId.ErrorMessage_PleaseTryAgain));
                return;
            }
            // Only Unicode text is read. Text that is not valid XML raises XmlException, which is
            // swallowed, so pasting ordinary text does nothing.
            if (ido.GetDataPresent(DataFormats.UnicodeText))
            {
                string sXml = (string)ido.GetData(DataFormats.UnicodeText);
                try
                {
                    myCashBook.ImportFromXml(sXml, wholeDocument);
                }
                catch (System.Xml.XmlException)
                {
                }
            }
        }

        private void PasteWholeDocument()
        {
            PasteFromClipboard(true);
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(this.PasteWholeDocument));
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(this.PasteItemDetailOnly));
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barItemCopyFrom.Enabled = !(myCashBook.Action == CashBookAction.View);
        }

        private void CopyFrom()
        {
            using (FormCashBookSearch search = new FormCashBookSearch(myCashBook.Command, myDBSetting, Localizer.GetString(CashBookEntryStringId.CopyFromOtherCB), false))
            {                
                if (search.ShowDialog() == DialogResult.OK)
                {
                    // Only the first selected document key is used.
                    long docKeyToView = search.SelectedDocKeys[0];
                        // The chosen document is loaded in full and imported as a whole document
                        // before the scripts run.
                        CashBook cashBookToView = myCashBook.Command.View(docKeyToView);
                        myCashBook.ImportFromDataSet(cashBookToView.CashBookDataSet, true);

                        AfterCopyFromOtherDocumentEventArgs ae = new AfterCopyFromOtherDocumentEventArgs(myCashBook, cashBookToView);
                        myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { ae.GetType() }, new object[] { ae });
                        myCashBook.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { ae.GetType() }, new object[] { ae });
                }
            }
        }

        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            // reportInfo.Tag must hold the BeforePreviewDocumentEventArgs; when its AllowPrint is
            // false, printing is refused outright.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }
            // The print count is read from the database for the report's DocKey, not from the
            // in-memory document.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", Localizer.GetString(BaseStringId.ActionOnPrintedDocument_Print)))
            {
                return false;
            }
            return true;
        }

        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            // Export follows the same two checks as print, using AllowExport and the export right.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", Localizer.GetString(BaseStringId.ActionOnPrintedDocument_Export)))
            {
                return false;
            }
            return true;
        }
	
        private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(this.CopyFrom));
        }
        
        private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Copying to a new document requires the same right as creating one.
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_NEW", this))
                {
                    return;
                }

                // The new document has the same type as this one; a null result means nothing
                // happens.
                CashBook newCashBook = myCashBook.Command.AddNew(myCashBook.DocType);
                if (newCashBook != null)
                {
                    // The current document is imported whole into the new one, the scripts run,
                    // and the new one opens in its own entry form while this form stays unchanged.
                    newCashBook.ImportFromDataSet(myCashBook.CashBookDataSet, true);

                    AfterCopyToNewDocumentEventArgs ae = new AfterCopyToNewDocumentEventArgs(newCashBook, myCashBook);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { ae.GetType() }, new object[] { ae });
                    myCashBook.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { ae.GetType() }, new object[] { ae });

                    FormCashBookCmd.StartEntryForm(newCashBook);
                }
            }
            catch (AppException ae)
            {
                AppMessage.ShowErrorMessage(this, ae.Message);
            }
        }

        private void barItemCopyToPaymentVoucher_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_NEW", this))
                {
                    return;
                }

                // The copy is always a payment, whatever this document's type, and no
                // AfterCopyToNewDocument scripts run on this path.
                CashBook newCashBook = myCashBook.Command.AddNew(CashBookType.CashPayment);
                if (newCashBook != null)
                {
                    newCashBook.ImportFromDataSet(myCashBook.CashBookDataSet, true);
                    FormCashBookCmd.StartEntryForm(newCashBook);
                }
            }
            catch (AppException ae)
            {
                AppMessage.ShowErrorMessage(this, ae.Message);
            }
        }
    }

}
