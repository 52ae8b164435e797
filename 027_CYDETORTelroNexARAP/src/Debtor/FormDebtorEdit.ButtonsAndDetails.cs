/*
 * Drives the debtor edit form: it saves, cancels, deletes and switches to edit mode, and it runs
 * the branch and contact grids, copy/paste and drag-drop of debtor data, code generation and
 * contact-info text. Every handler works on the shared myDebtor entity and reads myFormAction, so
 * View mode blocks undo, paste and drops, while New mode turns on control-account defaults and the
 * company-name check. StartForm must run first: it sets the action, entity, database setting and
 * options, rebinds the controls and fires the script hook. Three undo managers are paused and
 * saved around bulk changes, and their state decides whether cancelling asks to save.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.Debtor.Exceptions;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    public partial class FormDebtorEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Validates and saves the debtor and its GL master row, then either closes or, for a new
        /// debtor with "proceed" ticked, loads a fresh debtor into the same form. Any failed check
        /// or caught exception sets DialogResult back to None, which keeps a modally shown form
        /// open so the user can correct the data.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
            {
                // The two checks run in turn, and a failure in either stops before anything is
                // written.
                if(!ValidateData())
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
                if (!CheckCompanyName())
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Save data
                try
                {
                    // EndCurrentEdit pushes text still in the editor into the bound row, so the
                    // comparison below and the save see what the user typed.
                    textEditAccNo.BindingManager.EndCurrentEdit();
                    // The GL master row carries the same account number. It is written only when
                    // the text differs, so an unchanged value leaves that row alone.
                    if (myDebtor.GLMastTable.Rows[0]["AccNo"].ToString() != textEditAccNo.Text)
                    {
                        myDebtor.GLMastTable.Rows[0]["AccNo"] = textEditAccNo.Text;
                    }

                    lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

                    // When the debtor does not use bonus points, a leftover opening bonus value is
                    // cleared so it is not saved.
                    if (!myDebtor.HasBonusPoint && myDebtor.OpeningBonusPoint != decimal.Zero)
                    {
                        myDebtor.OpeningBonusPoint = decimal.Zero;
                    }

                    // The pre-edit account number and aging basis are read before SaveDebtor runs,
                    // because the grid refresh and the aging check below compare against them.
                    DataRow oldDr = myDebtor.DebtorTable.Rows[0];
                    // A Modified row keeps its pre-edit value in the Original version, but an
                    // Added row has none, so Current is used. Editing account A1 to A2 gives
                    // oldAccNo A1, which lets the grid find the row it must refresh.
                    string oldAccNo = oldDr["AccNo", oldDr.RowState == DataRowState.Modified ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                    string oldAgingOn = oldDr["AgingOn", oldDr.RowState == DataRowState.Modified ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                    DebtorDataAccess da = DebtorDataAccess.Create(myDBSetting);
                    da.SaveDebtor(myDebtor, myUserAuthentication.LoginUserID);
                    DebtorGrid.RecordUpdated(myDBSetting, oldAccNo, myDebtor.DebtorTable.Rows[0]);
                    // If the aging basis changed, the user decides whether the existing aging
                    // dates of this account are reset to the new basis.
                    if (oldAgingOn != myDebtor.AgingOn)
                    {
                        if (AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_AgingChanged_ResetAgingDate)))
                        {
                          da.ResetAgingDate(myDebtor.AccNo, myDebtor.AgingOn);
                        }
                    }

                    // Storing the control account in the registry makes it the default that
                    // StartForm and ProceedNewRecord preselect for the next new debtor, as long as
                    // it is still in the lookup list.
                    if (myFormAction == DebtorFormAction.New)
                    {
                      CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                        TelroNex.RegistryID.DefaultAccount.DebtorControlAccountID controlAccID =
                            new TelroNex.RegistryID.DefaultAccount.DebtorControlAccountID();
                        controlAccID.NewValue = myDebtor.ControlAccount;
                        registry.SetValue(controlAccID);
                    }

                    // The checkbox is shown only for New with ShowProceedNewDebtor set (see
                    // StartForm), and all three conditions are tested here, so a ticked checkbox
                    // has no effect in any other case.
                    if (checkEditAfterSave.Checked && myFormAction == DebtorFormAction.New && myEditOption.ShowProceedNewDebtor)
                    {
                      // The form is reused for another new debtor, and DialogResult None stops the
                      // save from closing it.
                      ProceedNewRecord(da.NewDebtor());
                        this.DialogResult = DialogResult.None;
                    }
                    else
                    {
                        this.Close();
                    }
                }
                catch (DuplicateAccNoException)
                {
                    // A duplicate account number returns focus to the code box so the user can
                    // enter another one.
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_AccountCreatedInAccountMaintenance));
                    textEditAccNo.Focus();
                }
                catch(DuplicateContactNameException ex)
                {
                    // For a contact name clash, the contact tab and grid are brought forward
                    // before the message names the conflicting contact.
                    this.DialogResult = DialogResult.None;
                    tabControl1.SelectedTabPage = tabPageContact;
                    gridControlContact.Focus();
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_ContactNameConflict, ex.ContactName));
                }
                catch (DuplicateBranchCodeException ex)
                {
                    // A branch code clash works the same way: the branch tab and grid are shown
                    // and the conflicting code is named.
                    this.DialogResult = DialogResult.None;
                    tabControl1.SelectedTabPage = tabPageBranch;
                    gridControlBranch.Focus();
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_BranchCodeConflict, ex.BranchCode));
                }
                catch (DBConcurrencyException)
                {
                    // A concurrency failure reloads the debtor to report who changed it last and
                    // when. If the record can no longer be found, a message says it was deleted,
                    // and any other error from the reload is shown as it is.
                    this.DialogResult = DialogResult.None;
                    try
                    {
                        DebtorEntity debtor = DebtorDataAccess.Create(myDBSetting).
                            GetDebtor(myDebtor.AccNo);
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(TelroNex.Document.DocumentStringId.
                            ErrorMsg_RecordHasBeenModifiedByAnotherUser, debtor.LastModifiedUserID,
                            debtor.LastModified));
                    }
                    catch (DebtorRecordNotFoundException)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(TelroNex.Document.DocumentStringId.
                            ErrorMsg_RecordHasBeenModifiedByAnotherUserAndDeleted));
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
                catch(Exception ex)
                {
                    // Any other error keeps the form open and shows its message.
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }

            /// <summary>
            /// Cancels editing, but first asks whether to save when any of the debtor, branch or
            /// contact undo managers holds changes.
            /// </summary>
            private void cancelButton_Click(object sender, System.EventArgs e)
            {
                try
                {
                    // Pending editor text is committed into the bound rows before the undo state
                    // is checked.
                    textEditAccNo.BindingManager.EndCurrentEdit();
                    lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

                    if (myDebtorRecordUndo.CanUndo || myBranchRecordUndo.CanUndo || myContactRecordUndo.CanUndo)
                    {
                        // Activate brings this form to the front before the message box opens over
                        // it.
                        Activate();
                        DialogResult selectedOption = DevExpress.XtraEditors.XtraMessageBox.Show(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation),
                            Localizer.GetString(ARAPStringId.Code_Confirm), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        // Yes runs the full OK path, which can itself keep the form open if
                        // validation or saving fails. No discards the changes and closes. Cancel
                        // keeps the form open.
                        if (selectedOption == DialogResult.Yes)
                        {
                            okButton.PerformClick();
                        }
                        else if (selectedOption == DialogResult.No)
                        {
                            this.Close();
                        }
                        else
                        {
                            this.DialogResult = DialogResult.None;
                        }
                    }
                    else
                    {
                        this.Close();
                    }
                }
                catch(Exception ex)
                {
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }

            /// <summary>
            /// Switches a viewed debtor into edit mode once the edit access-right check passes.
            /// </summary>
            private void editButton_Click(object sender, System.EventArgs e)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_DEBTOR_MAINTENANCE_EDIT", true))
                {
                    return;
                }

                // Mode 0 is the non-View mode used by StartForm. The cancel key then maps to
                // cancelButton, which asks about unsaved changes, instead of the close button.
                myFormAction = DebtorFormAction.Edit;
                SwitchFormMode(0);
                SetWindowCaption();
                this.CancelButton = cancelButton;
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "D2", 0, 0,
                    Localizer.GetString(DebtorString.EditedDebtor, myUserAuthentication.LoginUserID, myDebtor.AccNo), "");

                if (myDebtor != null)
                {
                    FormEventArgs e2 = new FormEventArgs(myDebtor, panelControl1, tabControl1, myFormAction);
                    // Lets the debtor's script react to edit mode. The script receives this form
                    // and an args object carrying the entity, panel, tab control and new action.
                    myDebtor.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });
                }
            }

            private void closeButton_Click(object sender, System.EventArgs e)
            {
                this.Close();
            }

            private void deleteButton_Click(object sender, System.EventArgs e)
            {
                // Deletion needs both the delete access right and the user's confirmation.
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_DEBTOR_MAINTENANCE_DELETE", true))
                {
                    return;
                }

                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteDebtor)))
                {
                    return;
                }

                try
                {
                    // The grid is told only after the database delete succeeds, and the form then
                    // closes with Abort rather than OK. A failure leaves the form open with the
                    // error shown.
                    DebtorDataAccess.Create(myDBSetting).DeleteDebtor(myDebtor.AccNo);
                    DebtorGrid.RecordDeleted(new string[] { myDebtor.AccNo });
                    this.DialogResult = DialogResult.Abort;
                    this.Close();
                }
                catch(Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }

            /// <summary>
            /// Loads a new debtor into the open form after a save. Bindings from the previous
            /// entity are cleared before rebinding, and the control account gets the same default
            /// as in StartForm.
            /// </summary>
            private void ProceedNewRecord(DebtorEntity debtor)
            {
                myDebtor = debtor;

                ClearDataBinding(this.Controls);
                BindDataControls();

                DataTable dt = (DataTable)lookUpEditControlAccNo.Properties.DataSource;
                // With exactly one control account in the lookup, that account is taken. Otherwise
                // the registry default is used only if it still appears in the list; if it does
                // not, ControlAccount keeps whatever the new entity holds.
                if (dt.Rows.Count == 1)
                {
                    myDebtor.ControlAccount = dt.Rows[0]["AccNo"].ToString();
                }
                else
                {
                    CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                    CYDETOR.TelroNex.RegistryID.DefaultAccount.DebtorControlAccountID controlAccID =
                        new TelroNex.RegistryID.DefaultAccount.DebtorControlAccountID();
                    string controlAccNo = registry.GetString(controlAccID);
                    // Quotes are doubled for the DataTable.Select filter. A stored code A'B
                    // becomes AccNo='A''B', which matches that row instead of breaking the
                    // expression.
                    if (dt.Select("AccNo='" + controlAccNo.Replace("'", "''") + "'").Length > 0)
                    {
                        myDebtor.ControlAccount = controlAccNo;
                    }
                }

                tabControl1.SelectedTabPage = tabPageGeneral;
                lookUpEditControlAccNo.Focus();
            }

            /// <summary>
            /// Removes the data bindings of every control in the tree, depth first, recursing into
            /// each child collection.
            /// </summary>
            private void ClearDataBinding(IEnumerable controls)
            {
                foreach (Control c in controls)
                {
                    c.DataBindings.Clear();
                    if (c.Controls.Count > 0)
                        ClearDataBinding(c.Controls);
                }
                return;
            }

            private string GetSelectedBranchCode()
            {
                // Reads the branch code of the focused row. The edit and delete buttons that call
                // this are enabled only while the focused handle maps to a data row.
                return gridViewBranch.GetDataRow(gridViewBranch.FocusedRowHandle)["BranchCode"].ToString();
            }

            private void addBranchButton_Click(object sender, System.EventArgs e)
            {
                // Adds a blank branch to the entity, focuses its grid row and opens the branch
                // form in New mode.
                textEditAccNo.BindingManager.EndCurrentEdit();

                // Capture is paused so the blank row is not recorded on its own. On OK, SaveState
                // records the finished branch as one step, and on Cancel the blank branch is
                // removed again. Capture resumes on both paths.
                myBranchRecordUndo.PauseCapture();
                BranchEntity newBranch = myDebtor.NewBranch();
                // The first row with an empty BranchCode is taken to be the one just added. If
                // none is found, focus stays where it was.
                for (int rowHandle = 0; rowHandle < gridViewBranch.RowCount; rowHandle++)
                {
                    if (gridViewBranch.GetDataRow(rowHandle)["BranchCode"].ToString().Length == 0)
                    {
                        gridViewBranch.FocusedRowHandle = rowHandle;
                        break;
                    }
                }
                gridViewBranch.SelectRow(gridViewBranch.FocusedRowHandle);
                using (FormBranchEdit form = new FormBranchEdit(myDBSetting, DebtorFormAction.New, newBranch))
                {
                    if (form.ShowDialog(this) == DialogResult.Cancel)
                    {
                        // DeleteBranch("") removes the branch whose code is still empty, which
                        // undoes the add.
                        myDebtor.DeleteBranch("");
                    }
                    else
                    {
                        myBranchRecordUndo.SaveState();
                    }
                    myBranchRecordUndo.ResumeCapture();
                }
                gridControlBranch.Focus();
            }

            private void deleteBranchButton_Click(object sender, System.EventArgs e)
            {
                // The code is read before the confirmation. Deletion happens only on yes, and the
                // grid gets focus back either way.
                string branchCode = GetSelectedBranchCode();

                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedBranch)))
                {
                    myDebtor.DeleteBranch(branchCode);
                }

                gridControlBranch.Focus();
            }

            private void editBranchButton_Click(object sender, System.EventArgs e)
            {
                string branchCode = GetSelectedBranchCode();
                BranchEntity debtorBranch = myDebtor.GetBranch(branchCode);
                // The branch form opens in View when this form is in View mode and in Edit
                // otherwise, never in New.
                using (FormBranchEdit form = new FormBranchEdit(myDBSetting,
                    myFormAction == DebtorFormAction.View ? DebtorFormAction.View : DebtorFormAction.Edit,
                    debtorBranch))
                {
                    form.ShowDialog(this);
                }

                gridControlBranch.Focus();
            }

            private void gridViewBranch_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
            {
                // Both buttons need a focused handle that yields a DataRow. An empty grid, or a
                // handle with no data row, disables them.
                bool hasFocus = (gridViewBranch.RowCount > 0) && (gridViewBranch.GetDataRow(gridViewBranch.FocusedRowHandle) != null);
                deleteBranchButton.Enabled = hasFocus;
                editBranchButton.Enabled = hasFocus;
            }

            private void gridViewBranch_DoubleClick(object sender, System.EventArgs e)
            {
                // Only a left-button double-click that lands on a row opens the branch editor.
                // Clicks on headers or empty space are ignored.
                if (!myMouseDown.IsLeftMouseDown)
                {
                    return;
                }

                if (GridViewUtils.GetGridHitInfo(gridViewBranch).InRow)
                {
                    editBranchButton.PerformClick();
                }
            }

            private void gridControlBranch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
            {
                // In View mode only F12 works, and it opens the branch read-only. Otherwise Insert
                // adds, Delete removes and F2 edits the focused branch.
                if (myFormAction == DebtorFormAction.View)
                {
                    if (e.KeyCode == Keys.F12)
                    {
                        editBranchButton.PerformClick();
                    }
                    return;
                }
                if (e.KeyCode == Keys.Insert)
                {
                    addBranchButton.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.Delete)
                {
                    deleteBranchButton.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.F2)
                {
                    editBranchButton.PerformClick();
                    return;
                }
            }

            private string GetSelectedContactName()
            {
                // Reads the Name of the focused contact row. Contacts are keyed by name here, just
                // as branches are keyed by code.
                return gridViewContact.GetDataRow(gridViewContact.FocusedRowHandle)["Name"].ToString();
            }

            private void addContactButton_Click(object sender, System.EventArgs e)
            {
                // Follows the same flow as adding a branch: pause capture, add a blank contact,
                // focus the row with an empty Name, then open the form in New mode.
                textEditAccNo.BindingManager.EndCurrentEdit();

                myContactRecordUndo.PauseCapture();
                ContactEntity newContact = myDebtor.NewContact();
                for (int rowHandle = 0; rowHandle < gridViewContact.RowCount; rowHandle++)
                {
                    if (gridViewContact.GetDataRow(rowHandle)["Name"].ToString().Length == 0)
                    {
                        gridViewContact.FocusedRowHandle = rowHandle;
                        break;
                    }
                }
                gridViewContact.SelectRow(gridViewContact.FocusedRowHandle);
                using (FormContactEdit form = new FormContactEdit(myDBSetting, DebtorFormAction.New, newContact))
                {
                    if (form.ShowDialog(this) == DialogResult.Cancel)
                    {
                        // DeleteContact("") removes the contact whose Name is still empty, which
                        // undoes the add.
                        myDebtor.DeleteContact("");
                    }
                    else
                    {
                        myContactRecordUndo.SaveState();
                    }
                    myContactRecordUndo.ResumeCapture();
                }
                gridControlContact.Focus();
            }

            private void deleteContactButton_Click(object sender, System.EventArgs e)
            {
                // The name is read before the confirmation, and the contact is removed only on
                // yes.
                string contactName = GetSelectedContactName();

                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedContact)))
                {
                    myDebtor.DeleteContact(contactName);
                }

                gridControlContact.Focus();
            }

            private void editContactButton_Click(object sender, System.EventArgs e)
            {
                string contactName = GetSelectedContactName();
                ContactEntity debtorContact = myDebtor.GetContact(contactName);
                // The contact form opens in View when this form is in View mode and in Edit
                // otherwise.
                using (FormContactEdit form = new FormContactEdit(myDBSetting,
                    myFormAction == DebtorFormAction.View ? DebtorFormAction.View : DebtorFormAction.Edit,
                    debtorContact))
                {
                    form.ShowDialog(this);
                }

                gridControlContact.Focus();
            }

            private void gridViewContact_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
            {
                // Delete and edit stay disabled unless the focused handle yields a data row.
                bool hasFocus = (gridViewContact.RowCount > 0) && (gridViewContact.GetDataRow(gridViewContact.FocusedRowHandle) != null);
                deleteContactButton.Enabled = hasFocus;
                editContactButton.Enabled = hasFocus;
            }

            private void gridViewContact_DoubleClick(object sender, System.EventArgs e)
            {
                if (!myMouseDown.IsLeftMouseDown)
                {
                    return;
                }

                // Only a left-button double-click on a row opens the contact editor.
                if (GridViewUtils.GetGridHitInfo(gridViewContact).InRow)
                {
                    editContactButton.PerformClick();
                }
            }

            private void gridControlContact_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
            {
                // The keys match the branch grid: F12 alone in View mode, and Insert, Delete and
                // F2 otherwise.
                if (myFormAction == DebtorFormAction.View)
                {
                    if (e.KeyCode == Keys.F12)
                    {
                        editContactButton.PerformClick();
                    }
                    return;
                }
                if (e.KeyCode == Keys.Insert)
                {
                    addContactButton.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.Delete)
                {
                    deleteContactButton.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.F2)
                {
                    editContactButton.PerformClick();
                    return;
                }
            }

            private void iCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                // Editor text is committed first, so the DataSet placed on the clipboard includes
                // what was just typed.
                textEditAccNo.BindingManager.EndCurrentEdit();
                lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

                TelroNex.WinForms.ClipboardHelper.SetDataObject(myDebtor.Data);
            }

            private void iPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                IDataObject dataObj = Clipboard.GetDataObject();
                // Paste acts only when the clipboard holds a DataSet. Both detail undo managers
                // are paused during ImportData, and SaveState then records the imported branches
                // and contacts as one step each.
                if (dataObj.GetDataPresent(typeof(DataSet)))
                {
                    DataSet setDebtor = (DataSet)dataObj.GetData(typeof(DataSet));
                    myBranchRecordUndo.PauseCapture();
                    myContactRecordUndo.PauseCapture();
                    myDebtor.ImportData(setDebtor);
                    myBranchRecordUndo.SaveState();
                    myContactRecordUndo.SaveState();
                    myBranchRecordUndo.ResumeCapture();
                    myContactRecordUndo.ResumeCapture();
                }
            }

            private void editMenu_Popup(object sender, System.EventArgs e)
            {
                // Paste stays disabled in View mode. Otherwise it is enabled only when the entity
                // reports it can import the DataSet on the clipboard.
                bool canPaste = false;
                if (myFormAction != DebtorFormAction.View)
                {
                    IDataObject dataObj = Clipboard.GetDataObject();
                    if (dataObj.GetDataPresent(typeof(DataSet)))
                    {
                        DataSet setDebtor = (DataSet)dataObj.GetData(typeof(DataSet));
                        canPaste = myDebtor.CanImport(setDebtor);
                    }
                }
                iPaste.Enabled = canPaste;
            }

            private void iUndo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                // Undo is ignored in View mode.
                if (myFormAction == DebtorFormAction.View)
                {
                    return;
                }

                myDebtorRecordUndo.Undo();
            }

            /// <summary>
            /// This one handler serves all three managers, so every undo control is refreshed
            /// whichever manager changed.
            /// </summary>
            private void UndoManager_CanUndoChanged(object sender, System.EventArgs e)
            {
                iUndo.Enabled = myDebtorRecordUndo.CanUndo;
                undoContactButton.Enabled = myContactRecordUndo.CanUndo;
                undoBranchButton.Enabled = myBranchRecordUndo.CanUndo;
            }

            private void undoContactButton_Click(object sender, System.EventArgs e)
            {
                if (myFormAction == DebtorFormAction.View)
                {
                    return;
                }

                // BeginUpdate and EndUpdate hold grid repainting until the undo completes, so the
                // grid redraws once.
                gridViewContact.BeginUpdate();
                myContactRecordUndo.Undo();
                gridViewContact.EndUpdate();
            }

            private void undoBranchButton_Click(object sender, System.EventArgs e)
            {
                if (myFormAction == DebtorFormAction.View)
                {
                    return;
                }

                gridViewBranch.BeginUpdate();
                myBranchRecordUndo.Undo();
                gridViewBranch.EndUpdate();
            }

            private void panelControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
            {
                // A left-button press on the panel starts a copy drag of the debtor's DataSet.
                // Editor text is committed first so the dragged data is current.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                textEditAccNo.BindingManager.EndCurrentEdit();
                lookUpEditControlAccNo.BindingManager.EndCurrentEdit();
                this.DoDragDrop(myDebtor.Data, DragDropEffects.Copy);
            }

            private void FormDebtorEdit_DragEnter(object sender, DragEventArgs e)
            {
                // The effect starts as None, so every early return refuses the drop: View mode, no
                // DataSet, this debtor's own DataSet, or one the entity cannot import.
                e.Effect = DragDropEffects.None;
                if (myFormAction == DebtorFormAction.View)
                {
                    return;
                }

                if (e.Data.GetDataPresent(typeof(DataSet)))
                {
                    DataSet srcDebtor = (DataSet)e.Data.GetData(typeof(DataSet));
                    // This is a reference comparison, so it refuses dropping the form's own data
                    // back onto itself.
                    if (myDebtor.Data == srcDebtor)
                    {
                        return;
                    }

                    if (myDebtor.CanImport(srcDebtor))
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                }
            }

            private void FormDebtorEdit_DragDrop(object sender, DragEventArgs e)
            {
                // A drop imports the data the same way paste does, with the same undo pause and
                // save.
                if (e.Data.GetDataPresent(typeof(DataSet)))
                {
                    DataSet srcDebtor = (DataSet)e.Data.GetData(typeof(DataSet));
                    myBranchRecordUndo.PauseCapture();
                    myContactRecordUndo.PauseCapture();
                    myDebtor.ImportData(srcDebtor);
                    myBranchRecordUndo.SaveState();
                    myContactRecordUndo.SaveState();
                    myBranchRecordUndo.ResumeCapture();
                    myContactRecordUndo.ResumeCapture();
                }
            }

            private void textEditAccNo_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
            {
                AutoGenerateDebtorCode();
            }

            /// <summary>
            /// Asks the code helper for the next debtor code, built from the control account and
            /// the company name. An empty result leaves AccNo unchanged, and the call does nothing
            /// in View mode. A bad code format shows a notice, and data-access errors show their
            /// message.
            /// </summary>
            private void AutoGenerateDebtorCode()
            {
                if (myFormAction == DebtorFormAction.View)
                {
                    return;
                }

                try
                {
                    Common.AccountCodeHelper codeHelper = Common.AccountCodeHelper.Create(myDBSetting);
                    string debtorCode = codeHelper.GetNextDebtorCode(lookUpEditControlAccNo.Text, textEditCompanyName.Text);
                    if (debtorCode.Length > 0)
                    {
                        myDebtor.AccNo = debtorCode;
                    }
                }
                catch(TelroNex.Common.InvalidAutoDebtorCodeFormatException)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvalidAccountCodeFormat));
                }
                catch(DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }

      [StartThreadForm]
      public void StartForm(DebtorFormAction action, DebtorEntity debtor, DBSetting dbSetting)
      {
        // Forwards to the full overload with a default FormDebtorEditOption.
        StartForm(action, debtor, dbSetting, new FormDebtorEditOption());
      }

      public void StartForm(DebtorFormAction action, DebtorEntity debtor, DBSetting dbSetting,
        FormDebtorEditOption editOption)
        {
            DialogResult = DialogResult.None;

            // The action, entity, setting and options are stored before binding and mode
            // switching, because the steps below read these fields.
            myFormAction = action;
            myDebtor = debtor;
            myDBSetting = dbSetting;
            myEditOption = editOption;

            try
            {
              ClearDataBinding(this.Controls);
                BindDataControls();
                // The proceed-new checkbox appears only for New with the option on. The
                // created-time labels are hidden for New, since there is no created time to show
                // yet.
                bool showProceedNewOption = (myFormAction == DebtorFormAction.New && myEditOption.ShowProceedNewDebtor);
                checkEditAfterSave.Visible = showProceedNewOption;
                labelCreatedTime.Visible = labelCreatedTimeLabel.Visible = myFormAction != DebtorFormAction.New;

                // Mode 1 is used for View and 0 otherwise. The form's cancel key maps to
                // closeButton in View mode and to the confirming cancelButton otherwise.
                SwitchFormMode(myFormAction == DebtorFormAction.View ? 1 : 0);
                SetWindowCaption();
                this.CancelButton = (myFormAction == DebtorFormAction.View ? closeButton : cancelButton);
                if (myFormAction == DebtorFormAction.New)
                {
                    // Saved form settings are loaded only when creating a debtor.
                    TelroNex.FormUtils.FormSettings.Load("FormDebtorEdit.setting", this, false);
                }

                if (myFormAction == DebtorFormAction.New)
                {
                    // The same control-account default as ProceedNewRecord: take the only account,
                    // or else the registry default if it is still listed.
                    DataTable dt = (DataTable)lookUpEditControlAccNo.Properties.DataSource;
                        if (dt.Rows.Count == 1)
                        {
                            myDebtor.ControlAccount = dt.Rows[0]["AccNo"].ToString();
                        }
                        else
                        {
                            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                            CYDETOR.TelroNex.RegistryID.DefaultAccount.DebtorControlAccountID controlAccID =
                                new TelroNex.RegistryID.DefaultAccount.DebtorControlAccountID();
                            string controlAccNo = registry.GetString(controlAccID);
                            if (dt.Select("AccNo='" + controlAccNo.Replace("'", "''") + "'").Length > 0)
                            {
                                myDebtor.ControlAccount = controlAccNo;
                            }
                        }
                }

                tabControl1.SelectedTabPage = tabPageGeneral;

                if (myDebtor != null)
                {
                    FormInitializeEventArgs e = new FormInitializeEventArgs(myDebtor, panelControl1, tabControl1, myFormAction);
                    // The debtor's script gets an OnFormInitialize call with this form and the
                    // entity, panel, tab control and action.
                    myDebtor.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
                }
                LogActivity(dbSetting, debtor);
            }
            catch(Exception ex)
            {
                // Any failure during start-up shows the error and closes the form with Abort.
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        private void FormDebtorEdit_Deactivate(object sender, System.EventArgs e)
        {
            myFormDeactivated = true;
        }

        private void contactInfoButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Generate contact info
                CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                // An empty registry format falls back to the built-in one with Name, Phone and
                // Email placeholders.
                string format = registry.GetString((CYDETOR.Data.IRegistryID)new TelroNex.RegistryID.Misc.ContactInfoFormat());
                if (format.Length == 0)
                {
                    format = "Contact: [Name], Tel: [Phone], Email: [Email]";
                }

                // Builds one line of text for each grid row flagged IncludeInContactInfo.
                StringBuilder contactInfo = new StringBuilder();
                for (int rowHandle = 0; rowHandle < gridViewContact.RowCount; rowHandle++)
                {
                    DataRow dr = gridViewContact.GetDataRow(rowHandle);
                    if (CYDETOR.Data.Convert.TextToBoolean(dr["IncludeInContactInfo"]))
                    {
                        string format2 = format;
                        // Each placeholder is replaced by a column, where [Phone], [Fax] and
                        // [Email] take DirectPhone, DirectFax and EmailAddress. With the default
                        // format, a contact named Sales Desk with phone 555 and no email gives
                        // "Contact: Sales Desk, Tel: 555, Email: ".
                        format2 = format2.Replace("[Name]", dr["Name"].ToString());
                        format2 = format2.Replace("[Department]", dr["Department"].ToString());
                        format2 = format2.Replace("[Title]", dr["Title"].ToString());
                        format2 = format2.Replace("[MobilePhone]", dr["MobilePhone"].ToString());
                        format2 = format2.Replace("[Phone]", dr["DirectPhone"].ToString());
                        format2 = format2.Replace("[Fax]", dr["DirectFax"].ToString());
                        format2 = format2.Replace("[Email]", dr["EmailAddress"].ToString());
                        format2 = format2.Replace("[IM]", dr["IMAddress"].ToString());
                        contactInfo.Append(format2);
                        contactInfo.Append(Environment.NewLine);
                    }
                }
                // The whole memo is replaced, so it ends up empty when no contact is flagged.
                memoEditContactInfo.Text = contactInfo.ToString();
            }
            catch(CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void textEditCompanyName_Validated(object sender, EventArgs e)
        {
            // Runs only for a new debtor with a non-empty name. Each existing company name is
            // compared through GetText, and the first match offers to open that record, after
            // which the search stops.
            if ((textEditCompanyName.Text.Length > 0) && (myFormAction == DebtorFormAction.New))
            {
                string sName = textEditCompanyName.Text;
                DataTable dt = DebtorDataAccess.Create(myDBSetting).GetAccNoAndCompanyNames();
                foreach (DataRow dr in dt.Rows)
                {
                    string sThisName = dr["CompanyName"].ToString();
                    if (GetText(sName) == GetText(sThisName))
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DebtorNameExist_OpenRecord, sName)))
                        {
                            FormDebtorCmd.EditDocument(myDBSetting, dr["AccNo"].ToString());
                        }
                        break;     // found
                    }
                }
            }
        }
    }
}
