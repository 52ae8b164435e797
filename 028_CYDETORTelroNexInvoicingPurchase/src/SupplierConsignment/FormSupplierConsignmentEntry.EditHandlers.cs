/*
 * Handles the supplier consignment entry form's menu, mouse, keyboard and button events: copying
 * and pasting via the clipboard, dragging and dropping documents or detail rows, shortcut keys,
 * cancelling, editing and deleting the document, undo, and closing. Most handlers that change data
 * first end the pending edit with EndDocumentEdit or EndGridEdit and stop if that fails, then run
 * their work through ExecuteWithPauseUndo. Drag handlers share state: myCanDrag is armed on a
 * mouse down inside a row, cleared on mouse up or when a cell editor opens, and read on mouse
 * move, while myLastDragDataSet remembers what this form last dragged so its own drops are
 * ignored. Many actions depend on myConsignment.Action not being View. Closing runs the
 * OnFormClosed script hooks and Cleanup only when the close goes ahead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Invoicing;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    public partial class FormSupplierConsignmentEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Creates a new consignment from the current one: AddNew on the command, an import of the
        /// current document's dataset, the AfterCopyToNewDocument hook, and then a separate entry
        /// form for the copy. The pending edit must end and the new-document access right must pass
        /// first.
        /// </summary>
        private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_NEW", true))
                return;

            SupplierConsignment newCmd = null;
            // If AddNew throws, its message is shown and newCmd stays null, so nothing below runs
            // and no form opens.
            try
            {
                newCmd = myConsignment.Command.AddNew();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                newCmd = null;
            }
            if (newCmd != null)
            {
                newCmd.ImportFromDataSet(myConsignment.SupplierConsignmentDataSet, true);
                FormSupplierConsignmentEntry.AfterCopyToNewDocumentEventArgs thisArg = new FormSupplierConsignmentEntry.AfterCopyToNewDocumentEventArgs(newCmd, myConsignment);
                // The form's script object runs first and the document's script object second, and
                // both receive the same argument instance.
                myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { thisArg.GetType() }, new object[] { thisArg });
                myConsignment.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { thisArg.GetType() }, new object[] { thisArg });
                FormSupplierConsignmentCmd.StartEntryForm(newCmd, this.myDBSetting);
            }
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            // Pasting a whole document needs the whole document edit ended, while the detail-only
            // paste below needs only the grid edit ended.
            ExecuteWithPauseUndo(PasteWholeDocument);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;
            ExecuteWithPauseUndo(PasteItemDetailOnly);
        }

        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            // Copying selected details needs at least one selected row; the paste items and Save
            // in KIV are disabled while the document is only being viewed.
            barItemCopySelectedDetails.Enabled = (gvDetail.SelectedRowsCount > 0);
            barItemPasteItemDetailOnly.Enabled = !(myConsignment.Action == SupplierConsignmentAction.View);
            barItemPasteWholeDocument.Enabled = !(myConsignment.Action == SupplierConsignmentAction.View);
            barBtnSaveInKIV.Enabled = !(myConsignment.Action == SupplierConsignmentAction.View);
        }

        private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            // Copies the whole document to the clipboard as the XML that ExportAsXml produces.
            WinForms.ClipboardHelper.SetDataObject(myConsignment.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;
            WinForms.ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Puts a tab-delimited text export on the clipboard and then tells the user it was
            // copied.
            WinForms.ClipboardHelper.SetDataObject(myConsignment.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.CopiedToClipboardTabDelimiter));
        }

        private void panelHeader_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            // The dataset is stored before the drag starts, so FormConsignmentEntry_DragDrop can
            // recognise this form's own data if it is dropped back here. The header drag passes
            // true to the carrier, whereas a drag from the detail grid passes false.
            myLastDragDataSet = myConsignment.SupplierConsignmentDataSet;
            DoDragDrop(new DragDrop.DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        private void gridViewDetail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gvDetail.CalcHitInfo(new Point(e.X, e.Y));
            // Only a press inside a data row arms dragging. A press on a header or on empty grid
            // space leaves myCanDrag unchanged.
            if (hitInfo.InRow)
                myCanDrag = true;
        }

        private void gridViewDetail_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            myCanDrag = false;
        }

        private void gridViewDetail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A drag starts only while the left button is held and dragging was armed by a press
            // inside a row. With no rows selected it carries the whole document; otherwise it
            // carries only the selected details.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                if (!EndDocumentEdit())
                    return;
                if (gvDetail.SelectedRowsCount == 0)
                {
                    myLastDragDataSet = myConsignment.SupplierConsignmentDataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }
                // If GetSelectedDetailsDataSet returns null, no drag starts.
                if (myLastDragDataSet != null)
                    DoDragDrop(new DragDrop.DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
            }
        }

        private void gridViewDetail_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opening a cell editor disarms dragging, so moving the mouse while editing a cell
            // does not begin a drag.
            myCanDrag = false;
        }

        private void myGridControl_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // The grid accepts only a ConsignmentCarrierCollection; any other drag shows the
            // no-drop effect.
            if (e.Data.GetDataPresent(typeof(ConsignmentCarrierCollection)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }
        
        private void myGridControl_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ConsignmentCarrierCollection)))
            {
                // The collection is kept in a field because DropConsignment is passed as a
                // MethodInvoker, which takes no arguments.
                myConsignmentCollection = (ConsignmentCarrierCollection)e.Data.GetData(typeof(ConsignmentCarrierCollection));
                ExecuteWithPauseUndo(new MethodInvoker(DropConsignment));
            }
        }

        private void FormConsignmentEntry_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // The form refuses any drop while the document is in View mode. Otherwise it accepts
            // only a DocumentCarrier.
            if (myConsignment.Action == SupplierConsignmentAction.View)
                e.Effect = DragDropEffects.None;
            else if (e.Data.GetDataPresent(typeof(DragDrop.DocumentCarrier)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void FormConsignmentEntry_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DragDrop.DocumentCarrier)))
            {
                myDropDocCarrier = (DragDrop.DocumentCarrier)e.Data.GetData(typeof(DragDrop.DocumentCarrier));
                // This is a reference comparison. A carrier holding the very dataset this form
                // last dragged is this form's own document, so dropping it back onto itself does
                // nothing.
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                    ExecuteWithPauseUndo(new MethodInvoker(Drop));
            }
        }

        /// <summary>
        /// Opens the rich text editor on the focused detail row's FurtherDescription field,
        /// read-only in View mode. Ctrl+F also calls this handler with null event arguments, which
        /// works because the arguments are never read.
        /// </summary>
        private void repositoryItemButtonEditFurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!EndGridEdit())
                return;
            bool allowWrite = myConsignment.Action != SupplierConsignmentAction.View;
            int focusedRowHandle = gvDetail.FocusedRowHandle;
            // A negative handle means no data row is focused, so there is nothing to edit.
            if (focusedRowHandle < 0) return;

            using (CommonForms.FormRichTextEditor frm = new CommonForms.FormRichTextEditor(myDBSetting, myConsignment.DataTableDetail, focusedRowHandle, "FurtherDescription", "Further Description", allowWrite))
            {
                frm.ShowDialog(this);
            }
        }

        private void sbtnItemSearch_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(ItemSearch);
        }

        private void gridViewDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Each focus change refreshes the batch filter, the inquiry panel and the detail
            // button states for the newly focused row.
            FilterItemBatch();
            ucInquiryReload();
            SetDetailButtonState();

            //Serial No
            DataRow dataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (dataRow != null)
            {
                ToggleSerialNumberButtonVisibility(CYDETOR.Data.Convert.ToInt64(dataRow["DtlKey"]), dataRow["ItemCode"].ToString());
            }
            else
            {
                // With no data row focused, the serial number button is updated with -1 and an
                // empty item code.
                ToggleSerialNumberButtonVisibility(-1, "");
            }
        }

        /// <summary>
        /// Grid-level shortcuts, active only while the document is not in View mode. Ctrl+Delete
        /// deletes detail rows, Ctrl+Insert inserts a row before the current one and puts focus
        /// back in the grid, and Alt+Shift+Up/Down move rows when the move buttons are enabled.
        /// </summary>
        private void myGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (myConsignment == null)
                return;

            if (e.KeyCode == Keys.Delete && e.Control && myConsignment.Action != SupplierConsignmentAction.View)
            {
                sbtnDeleteDTL.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Insert && e.Control && myConsignment.Action != SupplierConsignmentAction.View)
            {
                InsertDetailBefore();
                myGridControl.Focus();
                e.Handled = true;
            }
            else if (e.Alt && e.Shift && myConsignment.Action != SupplierConsignmentAction.View)
            {
                if (e.KeyCode == Keys.Up)
                {
                    if (sbtnUp.Enabled)
                    {
                        sbtnUp.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    if (sbtnDown.Enabled)
                    {
                        sbtnDown.PerformClick();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Form-level shortcuts. The branches are tested in order, so Ctrl+0 and the Ctrl+Shift tab
        /// jumps work in every mode, and the remaining keys split into edit-mode and View-mode
        /// sets.
        /// </summary>
        private void FormConsignmentEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (myConsignment == null)
                return;

            // This test comes before the Ctrl+Shift branch and does not check Shift, so
            // Ctrl+Shift+0 also shows the instant info.
            if (e.Control && e.KeyCode == Keys.D0)
            {
                sbtnShowInstantInfo.PerformClick();
                e.Handled = true;
            }
            else if (e.Shift && e.Control)
            {
                // Ctrl+Shift+M, E, N and H switch to the Main, External Link, Note and More Header
                // tabs and focus each tab's main control. Ctrl+Shift+N, for example, selects the
                // Note tab and focuses memoEdtNote.
                if (e.KeyCode == Keys.M)
                {
                    if (tabControl1.SelectedTabPage != tabPageMain)
                        tabControl1.SelectedTabPage = tabPageMain;
                    myGridControl.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.E)
                {
                    if (tabControl1.SelectedTabPage != tabPageExternalLink)
                        tabControl1.SelectedTabPage = tabPageExternalLink;
                    this.externalLinkBox1.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                        tabControl1.SelectedTabPage = tabPageNote;
                    memoEdtNote.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.H)
                {
                    if (tabControl1.SelectedTabPage != tabPageMoreHeader)
                        tabControl1.SelectedTabPage = tabPageMoreHeader;
                    mruEditDescription.Focus();
                    e.Handled = true;
                }
            }
            else if (myConsignment.Action != SupplierConsignmentAction.View)
            {
                // These keys have no modifiers: Insert adds a detail, F3, F8 and F7 save, save and
                // preview, or save and print, and F9 and F12 act only when their buttons are
                // enabled.
                if (e.Shift == false && e.Control == false && e.Alt == false)
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        AddNewDetail();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        sbtnSave.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F8)
                    {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F7)
                    {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F9)
                    {
                        if (sbtnItemSearch.Enabled)
                        {
                            sbtnItemSearch.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.F12)
                    {
                        if (sbtnRangeSet.Enabled)
                        {
                            sbtnRangeSet.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // F6 walks up the parent chain from the active control looking for an
                        // enclosing XtraTabPage.
                        Control ctrl = this.ActiveControl;
                        while (ctrl != null && !(ctrl is DevExpress.XtraTab.XtraTabPage))
                            ctrl = ctrl.Parent;

                        // If no tab page encloses the focus, F6 moves it into the selected tab's
                        // main control. If focus is already inside a tab page, F6 moves it to the
                        // creditor lookup, so repeated presses switch between the two. These paths
                        // return without setting e.Handled.
                        if (ctrl == null)
                        {
                            if (tabControl1.SelectedTabPage == tabPageMain)
                            {
                                if (myGridControl.CanFocus)
                                {
                                    myGridControl.Focus();
                                    return;
                                }
                            }
                            else if (tabControl1.SelectedTabPage == tabPageExternalLink)
                            {
                                if (this.externalLinkBox1.CanFocus)
                                {
                                    this.externalLinkBox1.Focus();
                                    return;
                                }
                            }
                            else if (tabControl1.SelectedTabPage == tabPageMoreHeader)
                            {
                                if (mruEditDescription.CanFocus)
                                {
                                    mruEditDescription.Focus();
                                    return;
                                }
                            }
                            else
                            {
                                // This branch covers every other tab, including the Note tab.
                                if (memoEdtNote.CanFocus)
                                {
                                    memoEdtNote.Focus();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (lookUpEditCreditorCode.CanFocus)
                            {
                                lookUpEditCreditorCode.Focus();
                                return;
                            }
                        }
                    }
                }
                else if (e.Control && e.Alt)
                {
                    // Ctrl+Alt+A selects all detail rows and focuses the grid.
                    if (e.KeyCode == Keys.A)
                    {
                        gvDetail.SelectAll();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    // Alt+Shift+Up/Down reach this branch only when Ctrl+Alt was not also held,
                    // because that combination is tested first.
                    if (e.KeyCode == Keys.Up)
                    {
                        if (sbtnUp.Enabled)
                        {
                            sbtnUp.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (sbtnDown.Enabled)
                        {
                            sbtnDown.PerformClick();
                            e.Handled = true;
                        }
                    }
                }
                else if (e.Control)
                {
                    // Ctrl-only shortcuts. Ctrl+Delete, Ctrl+Z and Ctrl+F9 act only when their
                    // buttons are enabled. Ctrl+Insert inserts a row before the current one, and
                    // Ctrl+F opens the further description editor.
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (sbtnDeleteDTL.Enabled)
                        {
                            sbtnDeleteDTL.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Insert)
                    {
                        InsertDetailBefore();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Z)
                    {
                        if (sbtnUndo.Enabled)
                        {
                            sbtnUndo.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.F)
                    {
                        repositoryItemButtonEditFurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F9)
                    {
                        if (sbtnFindCreditor.Enabled)
                        {
                            sbtnFindCreditor.PerformClick();
                            e.Handled = true;
                        }
                    }
                }
            }
            else
            {
                // View-mode keys. Modifiers are not checked here, apart from Ctrl+Shift being
                // caught above, so Ctrl+Delete in View mode also deletes the whole document when
                // the Delete button is enabled.
                if (e.KeyCode == Keys.F2)
                {
                    if (sbtnEdit.Enabled)
                    {
                        sbtnEdit.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.F8)
                {
                    if (btnPreview.Enabled)
                    {
                        btnPreview.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.F7)
                {
                    if (btnPrint.Enabled)
                    {
                        btnPrint.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    if (sbtnDelete.Enabled)
                    {
                        sbtnDelete.PerformClick();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Before the UOM dropdown opens, the shared UOM lookup builder for this database setting
        /// is filtered to the focused row's item code.
        /// </summary>
        private void repositoryItemLookUpEditItemUOM_QueryPopUp(object sender, CancelEventArgs e)
        {
            DataRow dataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (dataRow != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(dataRow["ItemCode"].ToString());
            }
        }

        /// <summary>
        /// Runs on every activation unless mySkipExecuteFormActivated is set.
        /// SetUseLookupEditToInputItemCode always runs. After a deactivation the lookups are
        /// refreshed and focus is left where it was; otherwise focus goes to the first control.
        /// </summary>
        private void FormConsignmentEntry_Activated(object sender, EventArgs e)
        {
            if (mySkipExecuteFormActivated)
                return;

            SetUseLookupEditToInputItemCode();

            if (myHasDeactivated)
            {
                RefreshLookupEdit();
                return;
            }

            FocusFirstControl();
        }

        private void gridViewDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow dataRow = gvDetail.GetDataRow(e.RowHandle);
            if (dataRow != null)
            {
                // For these six columns the grid shows the row's stored value as plain text in
                // place of the display text it would otherwise draw.
                string[] colList = new string[] { "ItemCode", "UOM", "Location", "ProjNo", "DeptNo", "BatchNo" };
                foreach (string columnName in colList)
                {
                    if (e.Column.FieldName == columnName)
                    {
                        e.DisplayText = dataRow[columnName].ToString();
                        return;
                    }
                }
            }
        }

        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            // The form's own access right is checked before the extra printed-document check.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_CANCEL", this))
                return;

            // The extra right applies only when the system option is on and the document has been
            // printed at least once.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
             myConsignment.PrintCount > 0 &&
             !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.PRINTED_CANCELLED)))
                return;

            string msg;
            // The same button both cancels and uncancels, depending on the current Cancelled flag,
            // and the confirmation message matches that direction.
            if (myConsignment.Cancelled)
            {
                msg = Localizer.GetString(SupplierConsignmentStringId.ConfirmMessage_UncanceledConsignment, myConsignment.DocNo);
            }
            else
            {
                msg = Localizer.GetString(SupplierConsignmentStringId.ConfirmMessage_CancelConsignment, myConsignment.DocNo);
            }

            if (AppMessage.ShowConfirmMessage(this, msg))
            {
                try
                {
                    if (myConsignment.Cancelled)
                    {
                        myConsignment.UncancelDocument(myUserAuthentication.LoginUserID);
                        ActivityStream.Activity.Log(myDBSetting, "SG", myConsignment.DocKey, 0, Localizer.GetString(SupplierConsignmentString.UncancelSupplierConsignment, myUserAuthentication.LoginUserID, myConsignment.DocNo.ToString()), "");
                    }
                    else
                    {
                        myConsignment.CancelDocument(myUserAuthentication.LoginUserID);
                        ActivityStream.Activity.Log(myDBSetting, "SG", myConsignment.DocKey, 0, Localizer.GetString(SupplierConsignmentString.CancelSupplierConsignment, myUserAuthentication.LoginUserID, myConsignment.DocNo.ToString()), "");
                    }
                }
                catch (DBConcurrencyException)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(myConsignment.DataTableMaster.Rows[0]["DocKey"]);
                    try
                    {
                        SupplierConsignment newREC = myConsignment.Command.Edit(docKey);
                        if (newREC == null)
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_RecordDeleted));
                        }
                        else
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_RecordModifiedBy, newREC.LastModifiedUserID, newREC.LastModified));
                        }
                    }
                    catch
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_RecordDeletedOrModified));
                    }
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                // The control state is refreshed after every confirmed attempt, including failed
                // ones.
                SetControlState();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            this.Close();
        }

        /// <summary>
        /// Access rights are checked first, including the extra printed-document right. Only then
        /// is the document switched to Edit, the controls refreshed, edit mode entered and the edit
        /// logged, in that order.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_EDIT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
              myConsignment.PrintCount > 0 &&
              !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.PRINTED_EDIT)))
                return;

            myConsignment.Edit();
            SetControlState();
            SwitchToEditMode();
            ActivityStream.Activity.Log(myDBSetting, "SG", myConsignment.DocKey, 0, Localizer.GetString(SupplierConsignmentString.EditedSupplierConsignment, myUserAuthentication.LoginUserID, myConsignment.DocNo.ToString()), "");
        }

        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(DeleteSelectedRows);
        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(MoveUp);
        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(MoveDown);
        }

        /// <summary>
        /// The form closes only after a successful delete. On a concurrency conflict it reports the
        /// record as deleted and stays open, and any other AppException shows its message.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DELETE", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                 myConsignment.PrintCount > 0 &&
                 !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.PRINTED_DELETED)))
                return;

            if (AppMessage.ShowConfirmMessage(Localizer.GetString(SupplierConsignmentStringId.ConfirmMessage_DeleteConsignment, myConsignment.DocNo)))
            {
                try
                {
                    myConsignment.Delete();

                    AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ShowMessage_DeletedSuccessfully));

                    this.Close();
                }
                catch (DBConcurrencyException)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_RecordDeleted));
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        private void FormConsignmentEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myConsignment == null)
                return;

            // The unsaved-changes prompt applies only when the document is editable, the form is
            // visible and mySaveInKIV is not set.
            if (myConsignment.Action != SupplierConsignmentAction.View && this.Visible && !mySaveInKIV)
            {
                // If the pending edit cannot be ended, the close is cancelled so the form stays
                // open with its document and undo state.
                if (!EndDocumentEdit())
                {
                    e.Cancel = true;
                    return;
                }

                if (myConsignment.IsModified())
                {
                    // The form is activated so it comes to the front before the save prompt
                    // appears.
                    this.Activate();
                    DialogResult res = AppMessage.ShowConfirmSaveChangesMessage();
                    if (res == DialogResult.Yes)
                    {
                        // Yes saves and cancels the close if the save fails. No closes without
                        // saving. Any other answer, such as Cancel, keeps the form open.
                        e.Cancel = !Save(CYDETOR.TelroNex.Document.SaveDocumentAction.forcePrompt);
                    }
                    else
                    {
                        e.Cancel = (res != DialogResult.No);
                    }
                }
            }
            // The script hooks and Cleanup run only when the close goes ahead. The form's script
            // object runs first, then the document's script object.
            if (!e.Cancel)
            {
                FormSupplierConsignmentEntry.FormClosedEventArgs thisArg = new FormSupplierConsignmentEntry.FormClosedEventArgs(this, myConsignment);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { thisArg.GetType() }, new object[] { thisArg });
                myConsignment.ScriptObject.RunMethod("OnFormClosed", new Type[] { thisArg.GetType() }, new object[] { thisArg });
                Cleanup();
            }
        }

        private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the next-record checkbox saves the local settings straight away.
            SaveLocalSetting();
        }

        /// <summary>
        /// Undoes the last header change, showing a wait cursor that is restored in the finally
        /// block. It does nothing in View mode.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myConsignment.Action == SupplierConsignmentAction.View)
                return;

            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myMasterRecordUndo.Undo();
            }
            finally
            {
                Cursor.Current = cur;
            }
        }

        /// <summary>
        /// Undoes the last detail change. Grid repainting and detail data loading are suspended
        /// while the undo replays and resumed afterwards; the wait cursor is restored in the
        /// finally block.
        /// </summary>
        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myConsignment.Action == SupplierConsignmentAction.View)
                return;

            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                gvDetail.BeginUpdate();
                myConsignment.BeginLoadDetailData();

                myDetailRecordUndo.Undo();

                myConsignment.EndLoadDetailData();
                gvDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = cur;
            }
        }

        private void sbtnBulkSet_Click(object sender, EventArgs e)
        {
            // Runs the range-set operation on the selected rows through ExecuteWithPauseUndo.
            ExecuteWithPauseUndo(RangeSet);
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            // Focus returns to the grid after selecting so that shortcuts act on the selection.
            gvDetail.SelectAll();
            myGridControl.Focus();
        }

        private void gridViewDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (myConsignment == null)
                return;
            bool allowWrite = myConsignment.Action != SupplierConsignmentAction.View;
            // Range set is enabled only when the document is editable and at least one row is
            // selected.
            sbtnRangeSet.Enabled = allowWrite && (gvDetail.SelectedRowsCount > 0);
        }

        private void iEditMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the editor for the list of recently used description entries.
            myMRUHelperDescription.EditMRUItems();
        }

    }
}
