/*
 * Drives the creditor edit form: deleting the creditor, keeping its branch, tax-exemption and
 * contact lists through modal editor dialogs, copying the whole record by clipboard or drag and
 * drop, undo, account-code generation and start-up. The handlers share the myCreditor entity,
 * which the form's controls are bound to, so grid rows change as the entity's methods add, import
 * or delete entries. Additions and imports wrap entity changes in PauseCapture, SaveState and
 * ResumeCapture on per-list undo managers so that each counts as one undo step. StartForm sets the
 * action, entity, database setting and edit option that the handlers read, and View mode blocks
 * edits, pastes and drops.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Authentication;

using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;

using Converter = CYDETOR.Data.Convert;
using CYDETOR.Application;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    public partial class FormCreditorEdit : DevExpress.XtraEditors.XtraForm
    {
        private void deleteButton_Click(object sender, EventArgs e) {
            // The delete right is checked before the confirmation prompt, so a user without the
            // right never sees the prompt.
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_DELETE", true))
                return;

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteCreditor))) return;

            try {
                // The record is deleted in the database by account number first. CreditorGrid is
                // told only after the delete succeeds, so the list drops the row only for a
                // creditor that was really removed.
                CreditorDataAccess.Create(myDBSetting).DeleteCreditor(myCreditor.AccNo);
                CreditorGrid.RecordDeleted(new string[] { myCreditor.AccNo });
                // Abort tells the caller that the form closed because its record is gone, which
                // differs from a normal OK or Cancel close.
                this.DialogResult = DialogResult.Abort;
                this.Close();
            } catch (Exception ex) {
                // On failure the form stays open with the record unchanged, so the user can retry
                // or cancel.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Moves the form on to a fresh creditor after a save without reopening it. The form
        /// rebinds every control to the new entity and gives it a default control account.
        /// </summary>
        private void ProceedNewRecord(CreditorEntity creditor) {
            myCreditor = creditor;

            // Old bindings are removed recursively before rebinding, so that BindDataControls does
            // not bind a property a second time while the old binding to the previous creditor is
            // still there.
            ClearDataBinding(this.Controls);
            BindDataControls();

            DataTable dataTable = (DataTable)lookUpEditControlAccNo.Properties.DataSource;
            // When the lookup offers exactly one control account, that account is used. Otherwise
            // the registry default is used, but only if it appears in the lookup. Example: the
            // lookup holds A1 and A2 and the registry says A2, so A2 is chosen. If the registry
            // says B7, the control account is left unset.
            if (dataTable.Rows.Count == 1) {
                myCreditor.ControlAccount = dataTable.Rows[0]["AccNo"].ToString();
            } else {
                string defControlAccNo = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.CreditorControlAccountID());
                // Single quotes are doubled because DataTable.Select parses a filter expression,
                // and an unescaped quote in the code would end the string literal early.
                if (dataTable.Select("AccNo='" + defControlAccNo.Replace("'", "''") + "'").Length != 0) {
                    myCreditor.ControlAccount = defControlAccNo;
                }
            }

            tabControl1.SelectedTabPage = tabPageGeneral;
            lookUpEditControlAccNo.Focus();
        }

        /// <summary>
        /// Walks the control tree depth first, so bindings inside panels and tab pages are cleared
        /// too, not only those on the form's direct children.
        /// </summary>
        private void ClearDataBinding(IEnumerable controls) {
            foreach (Control control in controls) {
                control.DataBindings.Clear();
                if (control.Controls.Count > 0)
                    ClearDataBinding(control.Controls);
            }
        }

        private string GetSelectedBranchCode() {
            // This reads the focused grid row directly. Callers rely on the edit and delete
            // buttons being enabled only while a data row is focused.
            return gridViewBranch.GetDataRow(gridViewBranch.FocusedRowHandle)["BranchCode"].ToString();
        }

        private void addBranchButton_Click(object sender, EventArgs e) {
            // Commits any pending edit in the bound header controls before the entity adds a child
            // row, so the typed values are not lost while the dialog is open.
            textEditAccNo.BindingManager.EndCurrentEdit();
            // Capture is paused so that the blank branch row added by NewBranch is not recorded as
            // a separate undo step.
            myBranchRecordUndo.PauseCapture();
            BranchEntity newBranch = myCreditor.NewBranch();
            // Focuses the first row whose BranchCode is still empty, which is the unsaved row
            // being filled in. If no row has an empty code, focus stays where it was.
            for (int i = 0; i < gridViewBranch.RowCount; i++) {
                if (gridViewBranch.GetDataRow(i)["BranchCode"].ToString().Length == 0) {
                    gridViewBranch.FocusedRowHandle = i;
                    break;
                }
            }
            gridViewBranch.SelectRow(gridViewBranch.FocusedRowHandle);
            using (FormBranchEdit formCreditorBranchEdit = new FormBranchEdit(myDBSetting, CreditorFormAction.New, newBranch)) {
                // On Cancel the branch keyed by an empty code is removed, which discards the row
                // the dialog was filling in. On OK the new list is saved as one undo state.
                if (formCreditorBranchEdit.ShowDialog(this) == DialogResult.Cancel) { myCreditor.DeleteBranch(""); } else { myBranchRecordUndo.SaveState(); }
            }
            // Capture resumes on both paths, so later edits in the grid are tracked again.
            myBranchRecordUndo.ResumeCapture();
            gridControlBranch.Focus();
        }

        private void deleteBranchButton_Click(object sender, EventArgs e) {
            string selectedBranchCode = GetSelectedBranchCode();
            // The branch code is read before the prompt, so the focused row is captured before the
            // modal dialog can change focus.
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedBranch))) myCreditor.DeleteBranch(selectedBranchCode);
            gridControlBranch.Focus();
        }

        private void editBranchButton_Click(object sender, EventArgs e) {
            string selectedBranchCode = GetSelectedBranchCode();
            BranchEntity selectedBranch = myCreditor.GetBranch(selectedBranchCode);
            // View mode is passed through so the dialog opens read-only. Any other mode, including
            // New for the parent, edits the existing branch.
            using (FormBranchEdit formCreditorBranchEdit = new FormBranchEdit(myDBSetting, myFormAction == CreditorFormAction.View ? myFormAction : CreditorFormAction.Edit, selectedBranch)) {
                formCreditorBranchEdit.ShowDialog(this);
            }
            gridControlBranch.Focus();
        }

        private void gridViewBranch_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // Both buttons need a real data row under focus. An empty grid, or a focused handle
            // that has no DataRow such as a group or new-item row, disables them.
            bool enable = gridViewBranch.RowCount > 0 && gridViewBranch.GetDataRow(gridViewBranch.FocusedRowHandle) != null;
            deleteBranchButton.Enabled = enable;
            editBranchButton.Enabled = enable;
        }

        private void gridViewBranch_DoubleClick(object sender, EventArgs e) {
            // Only a left-button double click counts. myMouseDown records which button went down,
            // since this event gives no mouse details.
            if (!myMouseDown.IsLeftMouseDown) return;
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(gridViewBranch);
            // Clicks on headers, empty space or other non-row areas are ignored.
            if (hitInfo.InRow)
                editBranchButton.PerformClick();
        }

        private void gridControlBranch_KeyDown(object sender, KeyEventArgs e) {
            // In View mode only F12 is honoured, and it opens the read-only detail. Insert, Delete
            // and F2 are ignored, so no changes can start from the keyboard.
            if (myFormAction == CreditorFormAction.View) {
                if (e.KeyCode == Keys.F12) editBranchButton.PerformClick();
                return;
            }

            // Keys map to the buttons through PerformClick, so the same checks and prompts run as
            // for a mouse click.
            if (e.KeyCode == Keys.Insert) {
                addBranchButton.PerformClick();
            } else if (e.KeyCode == Keys.Delete) {
                deleteBranchButton.PerformClick();
            } else if (e.KeyCode == Keys.F2) {
                editBranchButton.PerformClick();
            }
        }

        private string GetSelectedTaxExemptionItemCode() {
            return gridViewTaxExemption.GetDataRow(gridViewTaxExemption.FocusedRowHandle)["ItemCode"].ToString();
        }

        /// <summary>
        /// Tax exemptions follow the same add pattern as branches: commit the header, pause undo,
        /// add a blank entry, focus its empty-code row, then keep or discard the entry according to
        /// the dialog result.
        /// </summary>
        private void addTaxExemptionButton_Click(object sender, EventArgs e) {
            textEditAccNo.BindingManager.EndCurrentEdit();
            myTaxExemptionRecordUndo.PauseCapture();
            TaxExemptionEntity newTaxExemption = myCreditor.NewTaxExemption();
            for (int i = 0; i < gridViewTaxExemption.RowCount; i++) {
                if (gridViewTaxExemption.GetDataRow(i)["ItemCode"].ToString().Length == 0) {
                    gridViewTaxExemption.FocusedRowHandle = i;
                    break;
                }
            }
            gridViewTaxExemption.SelectRow(gridViewTaxExemption.FocusedRowHandle);
            using (FormTaxExemptionEdit formCreditorTaxExemptionEdit = new FormTaxExemptionEdit(myDBSetting, CreditorFormAction.New, newTaxExemption)) {
                if (formCreditorTaxExemptionEdit.ShowDialog(this) == DialogResult.Cancel) {
                    // Cancel removes the entry whose item code is still empty, which is the one
                    // just added.
                    myCreditor.DeleteTaxExemption("");
                } else {
                    myTaxExemptionRecordUndo.SaveState();
                }
                // Capture resumes inside the using block, before the dialog is disposed, and on
                // both the OK and the Cancel path.
                myTaxExemptionRecordUndo.ResumeCapture();
            }

            gridControlTaxExemption.Focus();
        }

        private void deleteTaxExemptionButton_Click(object sender, EventArgs e) {
            string selectedTaxExemptionId = GetSelectedTaxExemptionItemCode();
            // The item code serves as the key of the exemption, both for the lookup in the grid
            // and for the delete in the entity.
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedTaxExemption))) myCreditor.DeleteTaxExemption(selectedTaxExemptionId);
            gridControlTaxExemption.Focus();
        }

        private void editTaxExemptionButton_Click(object sender, EventArgs e) {
            string selectedTaxExemptionId = GetSelectedTaxExemptionItemCode();
            TaxExemptionEntity selectedTaxExemption = myCreditor.GetTaxExemption(selectedTaxExemptionId);
            // View mode stays read-only in the dialog; otherwise the existing exemption opens for
            // editing.
            using (FormTaxExemptionEdit formCreditorTaxExemptionEdit = new FormTaxExemptionEdit(myDBSetting, myFormAction == CreditorFormAction.View ? myFormAction : CreditorFormAction.Edit, selectedTaxExemption)) {
                formCreditorTaxExemptionEdit.ShowDialog(this);
            }
            gridControlTaxExemption.Focus();
        }

        private void gridViewTaxExemption_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // Enables delete and edit only while a real exemption row is focused.
            bool enable = gridViewTaxExemption.RowCount > 0 && gridViewTaxExemption.GetDataRow(gridViewTaxExemption.FocusedRowHandle) != null;
            deleteTaxExemptionButton.Enabled = enable;
            editTaxExemptionButton.Enabled = enable;
        }

        private void gridViewTaxExemption_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDown.IsLeftMouseDown) return;
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(gridViewTaxExemption);
            if (hitInfo.InRow)
                editTaxExemptionButton.PerformClick();

        }

        /// <summary>
        /// Same keyboard map as the branch grid: F12 only in View mode, otherwise Insert adds,
        /// Delete removes and F2 edits.
        /// </summary>
        private void gridControlTaxExemption_KeyDown(object sender, KeyEventArgs e) {
            if (myFormAction == CreditorFormAction.View) {
                if (e.KeyCode == Keys.F12) editTaxExemptionButton.PerformClick();
                return;
            }

            if (e.KeyCode == Keys.Insert) {
                addTaxExemptionButton.PerformClick();
            } else if (e.KeyCode == Keys.Delete) {
                deleteTaxExemptionButton.PerformClick();
            } else if (e.KeyCode == Keys.F2) {
                editTaxExemptionButton.PerformClick();
            }
        }

        private string GetSelectedContactName() {
            // Contacts are keyed by Name, so the grid's Name column picks the entity entry to edit
            // or delete.
            return gridViewContact.GetDataRow(gridViewContact.FocusedRowHandle)["Name"].ToString();
        }

        /// <summary>
        /// Contacts use the same add pattern, with the new contact found by its still-empty Name.
        /// </summary>
        private void addContactButton_Click(object sender, EventArgs e) {
            textEditAccNo.BindingManager.EndCurrentEdit();
            myContactRecordUndo.PauseCapture();
            ContactEntity newContact = myCreditor.NewContact();
            for (int i = 0; i < gridViewContact.RowCount; i++) {
                if (gridViewContact.GetDataRow(i)["Name"].ToString().Length == 0) {
                    gridViewContact.FocusedRowHandle = i;
                    break;
                }
            }
            gridViewContact.SelectRow(gridViewContact.FocusedRowHandle);
            using (FormContactEdit formCreditorContactEdit = new FormContactEdit(myDBSetting, CreditorFormAction.New, newContact)) {
                // Cancel drops the contact with an empty name; OK records the list as one undo
                // step.
                if (formCreditorContactEdit.ShowDialog(this) == DialogResult.Cancel) { myCreditor.DeleteContact(""); } else { myContactRecordUndo.SaveState(); }
            }
            myContactRecordUndo.ResumeCapture();
            gridControlContact.Focus();
        }

        private void deleteContactButton_Click(object sender, EventArgs e) {
            string selectedContactName = GetSelectedContactName();
            // Deletion asks for confirmation first; the grid regains focus either way.
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedContact))) myCreditor.DeleteContact(selectedContactName);
            gridControlContact.Focus();
        }

        private void editContactButton_Click(object sender, EventArgs e) {
            string selectedContactName = GetSelectedContactName();
            ContactEntity selectedContact = myCreditor.GetContact(selectedContactName);
            // The contact dialog is read-only in View mode and in Edit mode otherwise.
            using (FormContactEdit formCreditorContactEdit = new FormContactEdit(myDBSetting, myFormAction == CreditorFormAction.View ? myFormAction : CreditorFormAction.Edit, selectedContact)) {
                formCreditorContactEdit.ShowDialog(this);
            }
            gridControlContact.Focus();
        }

        private void gridViewContact_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // Delete and edit stay off unless a contact row with data is focused.
            bool enable = gridViewContact.RowCount > 0 && gridViewContact.GetDataRow(gridViewContact.FocusedRowHandle) != null;
            deleteContactButton.Enabled = enable;
            editContactButton.Enabled = enable;
        }

        private void gridViewContact_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDown.IsLeftMouseDown) return;
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(gridViewContact);
            if (hitInfo.InRow)
                editContactButton.PerformClick();
        }

        /// <summary>
        /// In View mode only F12 opens the contact; Insert, Delete and F2 act only when the record
        /// is editable.
        /// </summary>
        private void gridControlContact_KeyDown(object sender, KeyEventArgs e) {
            if (myFormAction == CreditorFormAction.View) {
                if (e.KeyCode == Keys.F12) editContactButton.PerformClick();
                return;
            }

            if (e.KeyCode == Keys.Insert) {
                addContactButton.PerformClick();
            } else if (e.KeyCode == Keys.Delete) {
                deleteContactButton.PerformClick();
            } else if (e.KeyCode == Keys.F2) {
                editContactButton.PerformClick();
            }
        }

        private void iCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Both bound editors are committed first, so a value still being typed is included in
            // the copied data.
            textEditAccNo.BindingManager.EndCurrentEdit();
            lookUpEditControlAccNo.BindingManager.EndCurrentEdit();
            // The whole entity DataSet goes on the clipboard, which iPaste and editMenu_Popup then
            // look for by the DataSet type.
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myCreditor.Data);
        }

        private void iPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            IDataObject iData = Clipboard.GetDataObject();
            // Anything other than a DataSet on the clipboard is ignored silently.
            if (iData.GetDataPresent(typeof(DataSet))) {
                DataSet dataSet = (DataSet)iData.GetData(typeof(DataSet));
                // All three detail undo managers are paused during the import and each then saves
                // one state, so one undo per list reverses the pasted rows.
                myBranchRecordUndo.PauseCapture();
                myTaxExemptionRecordUndo.PauseCapture();
                myContactRecordUndo.PauseCapture();
                myCreditor.ImportData(dataSet);
                myBranchRecordUndo.SaveState();
                myTaxExemptionRecordUndo.SaveState();
                myContactRecordUndo.SaveState();
                myBranchRecordUndo.ResumeCapture();
                myTaxExemptionRecordUndo.ResumeCapture();
                myContactRecordUndo.ResumeCapture();
            }
        }

        /// <summary>
        /// This runs each time the menu opens, so Paste reflects the clipboard at that moment. It
        /// stays off in View mode and when CanImport rejects the data.
        /// </summary>
        private void editMenu_Popup(object sender, EventArgs e) {
            bool paste = false;
            if (myFormAction != CreditorFormAction.View) {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData.GetDataPresent(typeof(DataSet))) {
                    DataSet dataSet = (DataSet)iData.GetData(typeof(DataSet));
                    paste = myCreditor.CanImport(dataSet);
                }
            }
            iPaste.Enabled = paste;
        }

        private void iUndo_ItemClick(object sender, ItemClickEventArgs e) {
            // The header undo is refused in View mode even when the menu item is reached.
            if (myFormAction == CreditorFormAction.View) { return; }
            myCreditorRecordUndo.Undo();
        }

        /// <summary>
        /// One handler serves all four undo managers and refreshes every undo control whichever
        /// manager raised the event.
        /// </summary>
        private void UndoManager_CanUndoChanged(object sender, EventArgs e) {
            iUndo.Enabled = myCreditorRecordUndo.CanUndo;
            undoContactButton.Enabled = myContactRecordUndo.CanUndo;
            undoBranchButton.Enabled = myBranchRecordUndo.CanUndo;
            undoTaxExemptionButton.Enabled = myTaxExemptionRecordUndo.CanUndo;
        }

        private void undoContactButton_Click(object sender, EventArgs e) {
            if (myFormAction == CreditorFormAction.View) { return; }
            // BeginUpdate and EndUpdate stop the grid redrawing row by row while undo restores the
            // list, so it repaints once at the end.
            gridViewContact.BeginUpdate();
            myContactRecordUndo.Undo();
            gridViewContact.EndUpdate();
        }

        private void undoBranchButton_Click(object sender, EventArgs e) {
            if (myFormAction == CreditorFormAction.View) { return; }
            gridViewBranch.BeginUpdate();
            myBranchRecordUndo.Undo();
            gridViewBranch.EndUpdate();
        }

        private void undoTaxExemptionButton_Click(object sender, EventArgs e) {
            if (myFormAction == CreditorFormAction.View) { return; }
            gridViewTaxExemption.BeginUpdate();
            myTaxExemptionRecordUndo.Undo();
            gridViewTaxExemption.EndUpdate();
        }

        private void panelControl1_MouseDown(object sender, MouseEventArgs e) {
            // Dragging starts only with the left button. The edits are committed first so the
            // dragged data matches what is on screen.
            if (e.Button != MouseButtons.Left) return;
            textEditAccNo.BindingManager.EndCurrentEdit();
            lookUpEditControlAccNo.BindingManager.EndCurrentEdit();
            // The creditor's DataSet is offered as a copy. Another creditor form can accept it
            // through its DragEnter and DragDrop handlers.
            this.DoDragDrop(myCreditor.Data, DragDropEffects.Copy);
        }

        private void FormCreditorEdit_DragEnter(object sender, DragEventArgs e) {
            // The effect starts as None, so a drop is refused unless every check below passes.
            e.Effect = DragDropEffects.None;
            if (myFormAction == CreditorFormAction.View) return;
            if (e.Data.GetDataPresent(typeof(DataSet))) {
                DataSet dataSet = (DataSet)e.Data.GetData(typeof(DataSet));
                // A form refuses its own DataSet, compared by reference, so dragging the panel
                // onto the same form does nothing. Data that CanImport rejects is refused as well.
                if (!object.ReferenceEquals(myCreditor.Data, dataSet) && myCreditor.CanImport(dataSet)) {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// A drop can only arrive after DragEnter set Copy, so View mode and the form's own data
        /// are already excluded here. The import uses the same undo bracket as paste.
        /// </summary>
        private void FormCreditorEdit_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(typeof(DataSet))) {
                DataSet dataSet = (DataSet)e.Data.GetData(typeof(DataSet));
                myBranchRecordUndo.PauseCapture();
                myTaxExemptionRecordUndo.PauseCapture();
                myContactRecordUndo.PauseCapture();
                myCreditor.ImportData(dataSet);
                myBranchRecordUndo.SaveState();
                myTaxExemptionRecordUndo.SaveState();
                myContactRecordUndo.SaveState();
                myBranchRecordUndo.ResumeCapture();
                myTaxExemptionRecordUndo.ResumeCapture();
                myContactRecordUndo.ResumeCapture();
            }
        }

        private void textEditAccNo_ButtonClick(object sender, ButtonPressedEventArgs e) {
            AutoGenerateCreditorCode();
        }

        /// <summary>
        /// Requests the next creditor code based on the current control account text and company
        /// name. An empty result leaves AccNo unchanged.
        /// </summary>
        private void AutoGenerateCreditorCode() {
            if (myFormAction == CreditorFormAction.View) return;
            try {
                string newAccNo = AccountCodeHelper.Create(myDBSetting).GetNextCreditorCode(lookUpEditControlAccNo.Text, textEditCompanyName.Text);
                if (newAccNo.Length > 0) myCreditor.AccNo = newAccNo;
            } catch (InvalidAutoCreditorCodeFormatException) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvalidAccountCodeFormat));
            } catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Convenience overload that starts the form with a default FormCreditorEditOption.
        /// </summary>
        [StartThreadForm()]
        public void StartForm(CreditorFormAction action, CreditorEntity creditor, DBSetting dbSetting) {
            StartForm(action, creditor, dbSetting, new FormCreditorEditOption());
        }

        /// <summary>
        /// Sets up the form for one creditor and one action; the handlers in this form read the
        /// fields it stores. Any failure shows the error and closes the form with Abort.
        /// </summary>
        [StartThreadForm()]
        public void StartForm(CreditorFormAction action, CreditorEntity creditor, DBSetting dbSetting, FormCreditorEditOption editOption) {
            // DialogResult is reset first, so a form that is started again does not keep an
            // earlier result.
            this.DialogResult = DialogResult.None;
            myFormAction = action;
            myCreditor = creditor;
            myDBSetting = dbSetting;
            myEditOption = editOption;

            try {
                ClearDataBinding(this.Controls);
                BindDataControls();

                // The option to stay on and enter another creditor after saving is offered only
                // when creating, and only if the edit option allows it.
                bool showAfterSave = (myFormAction == CreditorFormAction.New) && myEditOption.ShowProceedNewCreditor;
                checkEditAfterSave.Visible = showAfterSave;

                // The created-time labels are hidden for New and shown for Edit and View.
                labelCreatedTime.Visible = labelCreatedTimeLabel.Visible = myFormAction != CreditorFormAction.New;

                // Mode 1 is passed for View and 0 for any other action.
                SwitchFormMode(myFormAction == CreditorFormAction.View ? 1 : 0);
                SetWindowCaption();

                // The form's CancelButton receives the Esc key. It points to Close in View mode
                // and to Cancel when editing.
                this.CancelButton = myFormAction == CreditorFormAction.View ? (IButtonControl)closeButton : (IButtonControl)cancelButton;

                if (myFormAction == CreditorFormAction.New) {
                    // Saved form settings are loaded only when a new creditor is created.
                    CYDETOR.TelroNex.FormUtils.FormSettings.Load("FormCreditorEdit.setting", this, false);
                }

                // A new creditor gets the same control-account default as in ProceedNewRecord: the
                // only available account, or the registry default if the lookup contains it.
                if (myFormAction == CreditorFormAction.New) {
                    DataTable dataTable = (DataTable)lookUpEditControlAccNo.Properties.DataSource;
                    if (dataTable.Rows.Count == 1) {
                        myCreditor.ControlAccount = dataTable.Rows[0]["AccNo"].ToString();
                    } else {
                        string defControlAccNo = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.CreditorControlAccountID());
                        if (dataTable.Select("AccNo='" + defControlAccNo.Replace("'", "''") + "'").Length != 0) {
                            myCreditor.ControlAccount = defControlAccNo;
                        }
                    }
                }

                tabControl1.SelectedTabPage = tabPageGeneral;

                // The creditor's script receives OnFormInitialize with the form and a
                // FormInitializeEventArgs holding the creditor, header panel, tab control and
                // action, so it can adjust the layout.
                if (myCreditor != null) {
                    FormInitializeEventArgs arg = new FormInitializeEventArgs(myCreditor, panelControl1, tabControl1, myFormAction);
                    myCreditor.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), arg.GetType() }, new object[] { this, arg });
                }

                // The opening is logged only after initialisation succeeds, because any exception
                // jumps to the catch first.
                LogActivity(dbSetting, creditor);
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        private void FormCreditorEdit_Deactivate(object sender, EventArgs e) {
            // This flag is set whenever the form loses activation and is not cleared here.
            myFormDeactivated = true;
        }

        private void contactInfoButton_Click(object sender, EventArgs e) {
            try {
                // An empty registry format falls back to a built-in template using the [Name],
                // [Phone] and [Email] placeholders.
                string contactInfoFormat = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.ContactInfoFormat());
                if (contactInfoFormat.Length == 0) {
                    contactInfoFormat = "Contact: [Name], Tel: [Phone], Email: [Email]";
                }

                StringBuilder str = new StringBuilder();
                // Each grid row whose IncludeInContactInfo flag is true gives one line. Rows
                // without the flag are skipped, so if no contact has it the memo becomes empty.
                for (int i = 0; i < gridViewContact.RowCount; i++) {
                    DataRow dr = gridViewContact.GetDataRow(i);
                    if (Converter.TextToBoolean(dr["IncludeInContactInfo"])) {
                        // Every known placeholder is replaced in order. [Phone] takes DirectPhone
                        // and [Fax] takes DirectFax. Example: the template "Contact: [Name], Tel:
                        // [Phone]" with Name "Sales" and DirectPhone "555" gives "Contact: Sales,
                        // Tel: 555".
                        string contactLine = contactInfoFormat;
                        contactLine = contactLine.Replace("[Name]", dr["Name"].ToString());
                        contactLine = contactLine.Replace("[Department]", dr["Department"].ToString());
                        contactLine = contactLine.Replace("[Title]", dr["Title"].ToString());
                        contactLine = contactLine.Replace("[MobilePhone]", dr["MobilePhone"].ToString());
                        contactLine = contactLine.Replace("[Phone]", dr["DirectPhone"].ToString());
                        contactLine = contactLine.Replace("[Fax]", dr["DirectFax"].ToString());
                        contactLine = contactLine.Replace("[Email]", dr["EmailAddress"].ToString());
                        contactLine = contactLine.Replace("[IM]", dr["IMAddress"].ToString());
                        str.Append(contactLine);
                        // A newline follows every line, including the last.
                        str.Append(Environment.NewLine);
                    }
                }

                // The memo is overwritten, not appended to, so each click rebuilds the text from
                // the current contacts.
                memoEditContactInfo.Text = str.ToString();
            } catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void textEditCompanyName_Validated(object sender, EventArgs e) {
            // The duplicate check runs only for new creditors with a non-empty name. Names are
            // compared after both pass through GetText.
            if ((textEditCompanyName.Text.Length > 0) && (myFormAction == CreditorFormAction.New)) {
                string companyName = textEditCompanyName.Text;
                foreach (DataRow dr in CreditorDataAccess.Create(myDBSetting).GetAccNoAndCompanyNames().Rows) {
                    string compName = dr["CompanyName"].ToString();
                    if (GetText(companyName) == GetText(compName)) {
                        // At the first match, the user may open the existing creditor. The loop
                        // stops there whatever the answer, so at most one duplicate is reported.
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_CreditorNameExist_OpenRecord, companyName))) {
                            FormCreditorCmd.EditDocument(myDBSetting, dr["AccNo"].ToString());
                        }
                        break;
                    }
                }
            }
        }

        private void barButtonItemCopyFromOtherCreditor_ItemClick(object sender, ItemClickEventArgs e) {
            // A null result means the find dialog closed without a selection, so nothing is
            // imported.
            string selectedAccNo = FormFindCreditor.ShowFindCreditorDialog(myDBSetting);
            if (selectedAccNo != null) {
                try {
                    CreditorEntity creditor = CreditorDataAccess.Create(myDBSetting).GetCreditor(selectedAccNo);
                    // The chosen creditor is loaded from the database and its data is merged into
                    // the current entity through ImportData.
                    myCreditor.ImportData(creditor.Data);
                } catch (Exception ex) {
                    AppMessage.ShowErrorMessage(null, ex.Message);
                }
            }
        }

        private void barButtonItemCopyToNewCreditor_ItemClick(object sender, ItemClickEventArgs e) {
            // Creating a copy needs the right to create creditors, not the right to edit this one.
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_NEW", true))
                return;

            // Pending edits are committed first so the copy includes them.
            textEditAccNo.BindingManager.EndCurrentEdit();
            lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

            try {
                CreditorEntity creditor = CreditorDataAccess.Create(myDBSetting).NewCreditor();
                // A new creditor from the data layer takes in this creditor's data, so the
                // original stays unchanged.
                creditor.ImportData(myCreditor.Data);

                // The arguments match the three-parameter StartForm overload marked
                // StartThreadForm, in the same order, and the copy opens in its own ThreadForm in
                // New mode.
                object[] args = new object[] { CreditorFormAction.New, creditor, myDBSetting };
                ThreadForm threadForm = new ThreadForm(typeof(FormCreditorEdit).AssemblyQualifiedName, args);
                threadForm.Show();
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        private void barSubItem1_Popup(object sender, EventArgs e) {
            // Copy From Other Creditor is re-evaluated each time the submenu opens and is off in
            // View mode.
            barButtonItemCopyFromOtherCreditor.Enabled = (myFormAction != CreditorFormAction.View);
        }

        /// <summary>
        /// Checks the discount text syntax only: an empty value passes, and any other value must
        /// parse through the markup-discount parser.
        /// </summary>
        private void textEditDetailDiscount_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextEdit textEditDetailDiscount = sender as TextEdit;
            string discount = string.Empty;
            object objEditValue = textEditDetailDiscount.EditValue;
            if (objEditValue != null) {
                discount = objEditValue.ToString();
            }

            if (discount.Length == 0) return;
            try {
                // The parser is run against a zero amount only to see whether it accepts the text;
                // the result is discarded.
                CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(decimal.Zero, discount);
            } catch (AppException ex) {
                textEditDetailDiscount.ErrorText = ex.Message;
                // Setting Cancel keeps focus in the editor, and ErrorText shows the parser's
                // message next to it until the text is corrected.
                e.Cancel = true;
            }
        }
    }
}
