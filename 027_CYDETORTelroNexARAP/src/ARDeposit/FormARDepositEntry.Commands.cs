/*
 * Implements the entry form's user commands for an AR deposit document: access-right checks for
 * printed documents, detail grid editing, keyboard shortcuts, closing and teardown, drag-and-drop,
 * clipboard copy and paste, copy from or to other deposits, and edit, cancel, delete and
 * forfeited-refund actions. Most handlers work on the shared myARDeposit object and first call
 * AcceptEdit so pending binding and grid edits reach its data tables. Changes that alter detail
 * rows run through ExecuteWithPauseUndo. The closing handler prompts to save, runs the script hook
 * and calls Cleanup, which sets myARDeposit to null; handlers that can still fire afterwards
 * return early on null.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    public partial class FormARDepositEntry : DevExpress.XtraEditors.XtraForm
    {
        #region CheckFileAccessRight
        /// <summary>
        /// Returns true unless the printed-document access policy is on and the deposit has been
        /// printed at least once. In that case the caller also needs a right: preview for
        /// SaveAndPreview, print-printed for any other action. For example, with PrintCount 2 and
        /// SaveAction.Save, the user needs AR_DP_PRINTED_PRINT.
        /// </summary>
        private bool CheckPrintedDocument(SaveDocumentAction saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myARDeposit.PrintCount > 0)
            {
                if (saveAction == SaveDocumentAction.SaveAndPreview)
                {
                    if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PreviewPrintedDoc)))
                    {
                        return false;
                    }
                }
                else
                {
                    // Every action other than SaveAndPreview is checked against the print right.
                    if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDoc)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region Details
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Pending cell or header edits are committed before closing, so the Closing handler's
            // IsModified check sees them.
            AcceptEdit();
            this.Close();
        }

        private void DeleteSelectedRows()
        {
            GridViewUtils.DeleteSelectedRows(this.gridViewPayment);
        }

        /// <summary>
        /// The removal runs through ExecuteWithPauseUndo. The payment details are then recalculated
        /// outside that call so they reflect the remaining rows.
        /// </summary>
        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));
            myARDeposit.CalculatePaymentDetails();
        }

        private void MoveUp()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(this.gridViewPayment);
        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveUp));
        }

        private void MoveDown()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(this.gridViewPayment);
        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveDown));
        }
        #endregion

        /// <summary>
        /// A deposit that is not in view mode, not being saved in KIV, and modified gets a save
        /// prompt. Yes saves and keeps the form open if the save fails. No closes without saving.
        /// Any other answer, such as Cancel, keeps the form open.
        /// </summary>
        private void FormARDepositEntry_Closing(object sender, CancelEventArgs e)
        {
            // After Cleanup has run, myARDeposit is null, so a second Closing event does nothing.
            if (myARDeposit == null) return;

            if (myARDeposit.Action != ARDepositAction.View && Visible && !mySaveInKIV)
            {
                AcceptEdit();

                if (myARDeposit.IsModified())
                {
                    // Brings the form to the front so the confirmation dialog is shown over it.
                    this.Activate();

                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                    if (result == DialogResult.Yes)
                    {
                        // Save returns false on failure, which cancels the close and keeps the
                        // user's changes on screen.
                        e.Cancel = !Save(false, SaveDocumentAction.Save);
                    }
                    else
                    {
                        e.Cancel = (result != DialogResult.No);
                    }
                }
            }

            // The script hook and teardown run only when the close is really going ahead, after
            // the save prompt.
            if (!e.Cancel)
            {
                FormClosedEventArgs eventParam = new FormClosedEventArgs(myARDeposit, this.panelHeader, this.myGridControl, this.tabControl1);
                myARDeposit.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), eventParam.GetType() },
                    new object[] { this, eventParam });
                Cleanup();
            }
        }

        /// <summary>
        /// Stops the timer, removes the temporary document, releases the deposit, unbinds the
        /// controls and disposes both undo managers. The temporary document is deleted only when
        /// the form is visible, not being saved in KIV, and not in view mode.
        /// </summary>
        private void Cleanup()
        {
            timer1.Enabled = false;
            if (Visible)
            {
                if (!mySaveInKIV)
                {
                    if (myARDeposit.Action != ARDepositAction.View)
                    {
                        DeleteTempDocument();
                    }
                }
            }

            if (myARDeposit != null)
            {
                // PrepareForDispose is called before the field is cleared, because handlers test
                // the field for null to detect a torn-down form.
                myARDeposit.PrepareForDispose();
                myARDeposit = null;
            }

            myGridControl.DataSource = null;
            // 清除databinding, 否则所有BindingNavigator会漏掉, 然后控件也无法清除
            ControlsHelper.ClearAllDataBinding(this.Controls);

            if (myMasterRecordUndo != null)
            {
                // The CanUndoChanged handler is detached before Dispose so the undo object holds
                // no reference back to this form.
                myMasterRecordUndo.CanUndoChanged -= new EventHandler(myMasterRecordUndo_CanUndoChanged);
                myMasterRecordUndo.Dispose();
                myMasterRecordUndo = null;
            }

            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
                myDetailRecordUndo.Dispose();
                myDetailRecordUndo = null;
            }

        }

        /// <summary>
        /// Keyboard shortcuts for the grid. Ctrl+Shift combinations switch tabs in any mode. In
        /// edit modes there are separate groups for unmodified keys, Ctrl+Alt, Alt+Shift and Ctrl.
        /// In view mode only F2, F8, F7 and Delete are mapped. Most shortcuts call PerformClick on
        /// the matching button so the click handler's checks run unchanged.
        /// </summary>
        private void myGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (myARDeposit == null) return;
            
            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M )
                {
                    //- Shift + Control + M to Focus Tab "Main"
                    if (this.tabControl1.SelectedTabPage != this.tabPageMain) this.tabControl1.SelectedTabPage = this.tabPageMain;
                    this.myGridControl.Focus();
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.E)
                {
                    //- Shift + Control + E to Focus Tab "External Link"
                    if (this.tabControl1.SelectedTabPage != this.tabPageExternalLink) this.tabControl1.SelectedTabPage = this.tabPageExternalLink;
                    this.externalLinkBox1.Focus();
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.N)
                {
                    //- Shift + Control + N to Focus Tab "Note"
                    if (this.tabControl1.SelectedTabPage != this.tabPageNote) this.tabControl1.SelectedTabPage = this.tabPageNote;
                    this.memoEdtNote.Focus();
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.D)
                {
                    //- Shift + Control + D to Focus Tab "Debtor"
                    if (this.tabControl1.SelectedTabPage != this.tabPageDebtor) this.tabControl1.SelectedTabPage = this.tabPageDebtor;
                    this.txtedtPhone.Focus();
                    e.Handled = true;
                    return;
                }
                // Ctrl+Shift+F is acted on only while the refund-forfeited page is shown;
                // otherwise the key is left unhandled.
                if (e.KeyCode == Keys.F)
                {
                    //- Shift + Control + F to Focus Tab "Refund Forfeited"
                    if (this.tabPageRefundForfeited.PageVisible)
                    {
                        if (this.tabControl1.SelectedTabPage != this.tabPageRefundForfeited) this.tabControl1.SelectedTabPage = this.tabPageRefundForfeited;
                        this.txtedtPhone.Focus();
                        e.Handled = true;
                        return;
                    }
                }

            }
            else if (myARDeposit.Action != ARDepositAction.View)
            {
                if ((e.Shift == false) && (e.Control == false) && (e.Alt == false))
                {
                    // Insert appends a new detail row; Ctrl+Insert, further down, inserts before
                    // the current row instead.
                    if (e.KeyCode == Keys.Insert)
                    {
                        //- Insert key
                        //- Go to Detail Mode
                        //- Add New
                        AddNewDetail();
                        this.myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F3)
                    {
                        this.sbtnSave.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F8)
                    {
                        this.sbtnSavePreview.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F7)
                    {
                        this.sbtnSavePrint.PerformClick();
                        e.Handled = true;
                        return ;
                    }

                    // F6 toggles focus between the detail grid and the header's payment-method
                    // field. When the header field or grid cannot take focus, nothing happens.
                    if (e.KeyCode == Keys.F6)
                    {
                        if (ActiveControl == myGridControl)
                        {
                            //- Leaving edit mode, focus Header control
                            //- Go to Header Mode
                            if (this.lePaymentMethod.CanFocus)
                            {
                                this.lePaymentMethod.Focus();
                                return ;
                            }
                        }
                        else
                        {
                            //- Going to detail mode, focus detail grid
                            //- Go to Detail Mode

                            if (this.tabControl1.SelectedTabPage != this.tabPageMain) this.tabControl1.SelectedTabPage = this.tabPageMain;
                            if (this.myGridControl.CanFocus)
                            {
                                this.myGridControl.Focus();
                                return;
                            }
                        }                        
                    }
                }
                else if (e.Control && e.Alt)
                {
                    if (e.KeyCode == Keys.A)
                    {
                        this.gridViewPayment.SelectAll();
                        this.myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        // Row moves and deletes are triggered only when their buttons are enabled,
                        // so the shortcuts follow the same availability as the toolbar.
                        if (this.sbtnUp.Enabled == true)
                        {
                            this.sbtnUp.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (this.sbtnDown.Enabled == true)
                        {
                            this.sbtnDown.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else if (e.Control)
                {
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (this.sbtnDeleteDTL.Enabled == true)
                        {
                            this.sbtnDeleteDTL.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    //- Ctrl + Insert, Insert Blank Detail

                    if (e.KeyCode == Keys.Insert)
                    {
                        InsertDetailBefore();
                        this.myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.Z)
                    {
                        if (sbtnUndo.Enabled)
                        {
                            //- Ctrl + Z to undo
                            //- only work when enable, can ignore else
                            sbtnUndo.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    if (e.KeyCode == Keys.F9)
                    {
                        if (sbtnFindDebtor.Enabled)
                        {
                            sbtnFindDebtor.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                }                
            }
            else
            {
                if (e.KeyCode == Keys.F2)
                {
                    if (this.sbtnEdit.Enabled == true)
                    {
                        this.sbtnEdit.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }

                if (e.KeyCode == Keys.F8)
                {
                    if (this.btnPreview.Enabled == true)
                    {
                        this.btnPreview.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }

                if (e.KeyCode == Keys.F7)
                {
                    if (this.btnPrint.Enabled == true)
                    {
                        this.btnPrint.PerformClick();
                        e.Handled = true;
                        return ;
                    }
                }

                // In view mode Delete removes the whole document through the delete button's
                // handler, not a detail row.
                if (e.KeyCode == Keys.Delete)
                {
                    if (sbtnDelete.Enabled == true)
                    {
                        this.sbtnDelete.PerformClick();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Pushes pending UI edits into the data. The header binding is ended through the
        /// deposit-number editor's BindingManager. Then the refund grid's data and the current rows
        /// of both grids are updated.
        /// </summary>
        private void AcceptEdit()
        {
            try
            {
                // The null checks allow this to run when the editor or its binding has not been
                // set up.
                if (txtEdtARDepositNo != null && txtEdtARDepositNo.BindingManager != null)
                    txtEdtARDepositNo.BindingManager.EndCurrentEdit();
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
                this.myGridControl.MainView.UpdateCurrentRow();
                gridControlRefund.MainView.UpdateCurrentRow();
            }
            catch (DataException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        #region DragDrop
        /// <summary>
        /// Serialises the selected payment rows as XML with the schema embedded, so the import side
        /// can rebuild the tables. It returns an empty string when no rows are selected.
        /// </summary>
        private String GetSelectedDetailsXml()
        {
            DataSet saleCreditDataSet = GetSelectedDetailsDataSet();
            if (saleCreditDataSet != null)
            {
                StringWriter sw = new StringWriter();
                saleCreditDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Builds a dataset with the same structure as the deposit's dataset. Only the selected
        /// payment grid rows are copied into its second table, which is the table this method
        /// fills. It returns null when nothing is selected.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            AcceptEdit();

            int[] selectedRows = gridViewPayment.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0) return null;

            // DataSet.Clone copies the schema only, so the copy starts with empty tables.
            DataSet g = myARDeposit.ARDepositDataSet.Clone();
            DataTable d = g.Tables[1];
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow dr = gridViewPayment.GetDataRow(selectedRows[i]);
                // Row handles that do not map to a data row, such as group rows, are skipped.
                if (dr != null)
                {
                    // ImportRow copies the row's values and row state into the clone's table
                    // without detaching it from the grid's source.
                    d.ImportRow(dr);
                }
            }
            return g;
        }

        /// <summary>
        /// Pressing on the header starts a drag of the whole deposit with the whole-document flag
        /// set, so a drop target imports the header as well as the details.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (myARDeposit == null) return;

            AcceptEdit();
            // The dragged dataset is remembered so a drop back onto this same form can be
            // recognised and ignored.
            myLastDragDataSet = myARDeposit.ARDepositDataSet;
            this.DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        /// <summary>
        /// Arms dragging only when the press lands on a data row, not on headers or empty space.
        /// </summary>
        private void gridViewPayment_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo ghi = gridViewPayment.CalcHitInfo(new Point(e.X, e.Y));
            if (ghi.InRow)
            {
                myCanDrag = true;
            }
        }

        private void gridViewPayment_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// With the left button down and dragging armed, the selected rows are dragged, or the
        /// whole dataset when no row is selected. In both cases the whole-document flag is false.
        /// </summary>
        private void gridViewPayment_MouseMove(object sender, MouseEventArgs e)
        {
            if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && (myCanDrag))
            {
                if (myARDeposit == null) return;
                
                AcceptEdit();
                if (gridViewPayment.SelectedRowsCount == 0)
                {
                    myLastDragDataSet = myARDeposit.ARDepositDataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }

                // The null check covers the case where GetSelectedDetailsDataSet returns null
                // because no usable rows are selected.
                if (myLastDragDataSet != null)
                {
                    this.DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Disarms dragging once a cell editor opens, so mouse moves while selecting text in a cell
        /// do not start a drag.
        /// </summary>
        private void gridViewPayment_ShowingEditor(object sender, CancelEventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// Drops are refused in view mode, and also for data that does not carry a DocumentCarrier.
        /// </summary>
        private void FormARDepositEntry_DragOver(object sender, DragEventArgs e)
        {
            if (myARDeposit.Action == ARDepositAction.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The import is wrapped in BeginUpdate/EndUpdate on both grids so they redraw once at the
        /// end. The finally block always ends the update, even if the import throws.
        /// </summary>
        private void Drop()
        {
            gridViewPayment.BeginUpdate();
            gridViewRefund.BeginUpdate();

            try
            {
                // The carrier's AcceptWholeDocument flag decides whether the header is imported or
                // only the detail rows: true for header drags, false for grid drags.
                myARDeposit.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                gridViewRefund.EndUpdate();
                gridViewPayment.EndUpdate();

            }
        }

        /// <summary>
        /// The carrier is stored in a field because Drop takes no arguments and runs through
        /// ExecuteWithPauseUndo.
        /// </summary>
        private void FormARDepositEntry_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                // If the dropped dataset is the same object this form just dragged, the drop is
                // onto itself and is skipped; otherwise the rows would be duplicated.
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                {
                    ExecuteWithPauseUndo(new MethodInvoker(Drop));
                }
            }
        }
        #endregion
        #region Copy & Paste
        /// <summary>
        /// Enables menu items each time the menu opens. Copying selected details needs at least one
        /// selected row, and the paste and save-in-KIV items need an editable deposit.
        /// </summary>
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            barItemCopySelectedDetails.Enabled = gridViewPayment.SelectedRowsCount > 0;
            barItemPasteItemDetailOnly.Enabled = !(myARDeposit.Action == ARDepositAction.View);
            barItemPasteWholeDocument.Enabled = !(myARDeposit.Action == ARDepositAction.View);
            this.barBtnSaveInKIV.Enabled = !(myARDeposit.Action == ARDepositAction.View);
        }

        private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Copies the whole deposit to the clipboard as XML text from ExportAsXml.
            ClipboardHelper.SetDataObject(myARDeposit.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // With no rows selected this puts an empty string on the clipboard, which a later
            // paste ignores as invalid XML.
            ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        /// <summary>
        /// Reads Unicode text from the clipboard and imports it as deposit XML. The flag chooses
        /// between the whole document and the detail rows only.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject clipboardData;
            try
            {
                // Clipboard.GetDataObject throws if the clipboard cannot be opened, for example
                // while another process holds it. The user is then asked to try again and nothing
                // is imported.
                clipboardData = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_PleaseTryAgain, ex.Message));
                return;
            }

            // Clipboard data without a Unicode text format is ignored.
            if (clipboardData.GetDataPresent(DataFormats.UnicodeText))
            {
                String xmlString = (String)clipboardData.GetData(DataFormats.UnicodeText);

                try
                {
                    myARDeposit.ImportFromXml(xmlString, wholeDocument);
                }
                catch (System.Xml.XmlException)
                {
                    // may not an ar deposit xml;
                }
            }
        }

        private void PasteWholeDocument()
        {
            PasteFromClipboard(true);
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        /// <summary>
        /// Payment details are recalculated after pasting detail rows only. Pasting the whole
        /// document does not recalculate here.
        /// </summary>
        private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
            myARDeposit.CalculatePaymentDetails();
        }
        #endregion

        /// <summary>
        /// Copy-from is offered only while the deposit is editable, because it overwrites the
        /// current document's data.
        /// </summary>
        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barItemCopyFrom.Enabled = !(myARDeposit.Action == ARDepositAction.View);
        }

        /// <summary>
        /// Opens the deposit search dialog and, on OK, loads the first selected deposit and imports
        /// its whole dataset into this one. Any other selected keys are ignored.
        /// </summary>
        private void CopyFrom()
        {
            using (FormARDepositSearch frm = new FormARDepositSearch(myARDeposit.Command, myDBSetting, 
                Localizer.GetString(ARAPStringId.Code_CopyFromOtherARDeposit), false))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    long docKey = frm.SelectedDocKeys[0];
                    // Command.View loads the chosen deposit by key; only its dataset is used for
                    // the import.
                    ARDeposit d = myARDeposit.Command.View(docKey);
                    myARDeposit.ImportFromDataSet(d.ARDepositDataSet, true);
                }
            }
        }

        private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(CopyFrom));
        }

        /// <summary>
        /// Creates a new deposit, fills it with a copy of this deposit's data, and opens it in its
        /// own entry form. This form is left unchanged.
        /// </summary>
        private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_NEW", this)) return;

                ARDeposit newDoc = myARDeposit.Command.AddNew();
                // AddNew can return null; in that case nothing is opened.
                if (newDoc != null)
                {
                    newDoc.ImportFromDataSet(myARDeposit.ARDepositDataSet, true);
                    FormARDepositCmd.StartEntryForm(newDoc, myDBSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Adds a refund detail and then focuses and selects its grid row. The row is found by
        /// matching its Seq value to the new detail's Seq. For example, a new detail with Seq 3
        /// shown at grid row 2 gets row 2 focused and selected; if no row matches, the focus stays
        /// where it was.
        /// </summary>
        private void AddNewRefund()
        { 
            // Pending refund edits are pushed first so adding the row does not lose the value
            // being edited.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
            ARDepositRefundDetail detail = myARDeposit.AddRefundDetail();

            for (int i = 0; i < gridViewRefund.RowCount; i++)
            {
                if (CYDETOR.Data.Convert.ToInt32(gridViewRefund.GetDataRow(i)["Seq"]) == detail.Seq)
                {
                    gridViewRefund.FocusedRowHandle = i;
                    gridViewRefund.ClearSelection();
                    gridViewRefund.SelectRow(i);
                    break;
                }
            }

            // Focus moves to the first visible column so typing starts in the new row's first
            // cell.
            if (gridViewRefund.VisibleColumns.Count > 0)
            {
                gridViewRefund.FocusedColumn = gridViewRefund.VisibleColumns[0];
            }
        }

        /// <summary>
        /// On the first activation focus goes to the first control. After the form has been
        /// deactivated at least once, later activations refresh the lookup editors instead of
        /// moving focus.
        /// </summary>
        private void FormARDepositEntry_Activated(object sender, EventArgs e)
        {
            if (myHasDeactivated)
            {
                RefreshLookupEdit();
            }
            else
            {
                FocusFirstControl();
            }
        }

        /// <summary>
        /// Starts a forfeited refund. The user needs the forfeit-refund right and the deposit must
        /// enter edit mode. The amount panel is then shown and empty fields get defaults before the
        /// refund page is opened.
        /// </summary>
        private void btnForfeitedRefund_Click(object sender, EventArgs e)
        {
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_FORFEIT_REFUND", this)) return;
            
            try
            {
                // If Edit fails, an error is shown and no form state is changed.
                myARDeposit.Edit();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }

            panelAmount.Visible = true;
            IsForfeitedRefundClick = true;
            // An empty forfeited account is filled from the database registry's default AR
            // forfeited account.
            if (myARDeposit.ForFeitedAccNo == "")
            {
                DBRegistry reg = DBRegistry.Create(myDBSetting);
                myARDeposit.ForFeitedAccNo = reg.GetString(new RegistryID.DefaultAccount.ARForfeitedAccountID());
            }

            // An empty refund document number gets the "<<New>>" placeholder.
            if (myARDeposit.RefundDocNo == "")
            {
                myARDeposit.RefundDocNo = "<<New>>";
            }

            if (!tabPageRefundForfeited.PageVisible)
                tabPageRefundForfeited.PageVisible = true;
            this.tabControl1.SelectedTabPage = this.tabPageRefundForfeited;
            // Control state is refreshed after the action flag and defaults are set, so the
            // controls reflect the refund mode.
            SetControlState();
            InitFormControls();
        }

        /// <summary>
        /// Switches a viewed deposit into edit mode after two checks: the edit right, and for a
        /// printed deposit under the printed-document policy, the printed-edit right. On success it
        /// updates the controls, runs the OnSwitchToEditMode script hook and logs the edit to the
        /// activity stream.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_EDIT", this)) return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight 
                && myARDeposit.PrintCount > 0
                && !myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.EditPrintedDoc)))
            {
                return;
            }

            try
            {
                this.myARDeposit.Edit();
                SetControlState(); 
                SwitchToEditMode();
                // The log entry records the login user and document number under the "RS" type and
                // the deposit's DocKey.
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "RS", myARDeposit.DocKey,
                    0, Localizer.GetString(ARDepositString.EditedARDeposit, myARDeposit.Command.UserAuthentication.LoginUserID, myARDeposit.DocNo.ToString()), "");
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message); 
            }
        }

        /// <summary>
        /// Runs the form script's OnSwitchToEditMode method, passing this form and event arguments
        /// that expose the deposit, the header panel, the grid and the tab control.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myARDeposit != null)
            {
                FormEventArgs eventParam = new FormEventArgs(myARDeposit, this.panelHeader, this.myGridControl, this.tabControl1);
                myARDeposit.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), eventParam.GetType() },
                    new object[] { this, eventParam });
            }
        }

        /// <summary>
        /// Toggles the deposit between cancelled and not cancelled. It checks the cancel right, the
        /// printed-document right and bank reconciliation for the payment and refund tables, then
        /// asks for confirmation before changing anything.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_CANCEL", this)) return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myARDeposit.PrintCount > 0
                && !myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.CancelPrintedDoc)))
            {
                return;
            }

            // The second argument is true when the deposit is about to be cancelled and false when
            // it is about to be uncancelled. Each table is checked separately, and failing either
            // one stops the action.
            if (!CYDETOR.TelroNex.GL.BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, !myARDeposit.Cancelled, myARDeposit.DataTableDetail))
                return;

            if (!CYDETOR.TelroNex.GL.BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, !myARDeposit.Cancelled, myARDeposit.DataTableRefund))
                return;

            String message;
            if (myARDeposit.Cancelled)
                message = Localizer.GetString(ARAPStringId.ConfirmMsg_UncanceledARDeposit, myARDeposit.DocNo);
            else
                message = Localizer.GetString(ARAPStringId.ConfirmMsg_CancelARDeposit, myARDeposit.DocNo);                

            // The confirmation text matches the direction of the toggle, built from the current
            // Cancelled flag.
            if (AppMessage.ShowConfirmMessage(message))
            {
                try
                {
                    if (myARDeposit.Cancelled)
                    {
                        myARDeposit.UncancelDocument(myARDeposit.Command.UserAuthentication.LoginUserID);
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "RS", myARDeposit.DocKey,
                            0, Localizer.GetString(ARDepositString.UncancelARDeposit, myARDeposit.Command.UserAuthentication.LoginUserID, myARDeposit.DocNo.ToString()), "");
                    }
                    else
                    {
                        myARDeposit.CancelDocument(myARDeposit.Command.UserAuthentication.LoginUserID);
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "RS", myARDeposit.DocKey,
                            0, Localizer.GetString(ARDepositString.CancelARDeposit, myARDeposit.Command.UserAuthentication.LoginUserID, myARDeposit.DocNo.ToString()), "");
                    }
                    SetControlState();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "ARDeposit", myARDeposit.DocKey);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }           
            
        }

        /// <summary>
        /// Deletes the deposit after the delete right, the printed-document right and
        /// reconciliation checks for the payment and refund tables, plus a confirmation. On success
        /// the form closes.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DELETE", this)) return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myARDeposit.PrintCount > 0
                && !myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeletionOfPrintedDoc)))
            {
                return ;
            }

            // Any payment or refund line that fails the reconciliation check blocks the deletion.
            if (!CYDETOR.TelroNex.GL.BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, myARDeposit.DataTableDetail))
                return;

            if (!CYDETOR.TelroNex.GL.BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, myARDeposit.DataTableRefund))
                return;

            if (AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteARDeposit, myARDeposit.DocNo)))
            {
                try
                {
                    myARDeposit.Delete();
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_RecordSuccessfullyDeleted));
                    // The form closes only after a successful delete; on an exception it stays
                    // open with the error shown.
                    this.Close();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }   
            }
        }

        /// <summary>
        /// Saves the keep-after-save checkbox to the user setting file each time it changes, so the
        /// choice survives restarts.
        /// </summary>
        private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
        {
            PersistenceUtil.SaveUserSetting(new ARDepositKeepAfterSave() { CheckKeepAfterSave = chkedtNextRecord.Checked }, "ARDepositCondition.setting");

        }

        private void sbtnAddRefund_Click(object sender, EventArgs e)
        {
            AddNewRefund();
        }

        /// <summary>
        /// Refund rows are removed directly, not through ExecuteWithPauseUndo, and the refund
        /// details are then recalculated.
        /// </summary>
        private void sbtnDeleteRefund_Click(object sender, EventArgs e)
        {
            GridViewUtils.DeleteSelectedRows(gridViewRefund);
            myARDeposit.CalculateRefundDetails();
        }

        /// <summary>
        /// Inserting before the current row goes through ExecuteWithPauseUndo, like the other grid
        /// edits in this form.
        /// </summary>
        private void btnInsertBefore_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
        }
    }
}
