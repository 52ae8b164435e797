/*
 * Handles the cancel-sales-order entry form's buttons, toolbar items, keyboard shortcuts, form
 * lifecycle and grid focus events. It routes each action to the document object held in myCancelSO
 * and then refreshes the form. Cancelling, editing and deleting are gated by an access right, plus
 * a second right when the printed-document policy is on and the document has been printed.
 * State-changing calls run with auto-save disabled, and auto-save is re-enabled in a finally
 * block. Detail edits such as indent, font style, row delete and undo go through
 * ExecuteWithPauseUndo. Closing an unsaved document prompts to save, then runs the script hooks
 * and cleanup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Application;
using DevExpress.XtraReports.UI;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public partial class FormCancelSOEntry : XtraForm
    {
        /// <summary>
        /// Builds a new font style preview bound to the detail grid on every click and shows it
        /// without the ExecuteWithPauseUndo delegate, unlike sbtnFontStyle_Click, which reuses one
        /// instance.
        /// </summary>
        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormFontStylePreview preview = new FormFontStylePreview(myDBSetting, gvDetail);
            preview.Show();
        }

        /// <summary>
        /// Toggles the document between cancelled and uncancelled; the current Cancelled flag
        /// chooses the direction, the confirmation text and the activity log entry.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_CANCEL", this))
                return;

            SystemOptionPolicy policy = SystemOptionPolicy.GetOrCreate(myDBSetting);
            // The printed-document right is checked only when the policy is enabled and PrintCount
            // is above zero, so an unprinted document (PrintCount 0) needs only the plain cancel
            // right.
            if (policy.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCancelSO.PrintCount > 0 && !(myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.AccessRightDescription_CancelPrintedDocument))))
                return;

            string msg;
            if (myCancelSO.Cancelled)
                msg = Localizer.GetString(CancelSOStringId.ConfirmMessage_UncanceledCancelSO, myCancelSO.DocNo);
            else
                msg = Localizer.GetString(CancelSOStringId.ConfirmMessage_CancelCancelSO, myCancelSO.DocNo);

            if (AppMessage.ShowConfirmMessage(this, msg))
            {
                try
                {
                    // Auto-save is off while the status changes, and the inner finally turns it
                    // back on even when the cancel call throws.
                    DisableAutoSave();

                    try
                    {
                        if (myCancelSO.Cancelled)
                        {
                            // The activity entry is written only after UncancelDocument returns;
                            // if it throws, the catch blocks below handle it and nothing is
                            // logged.
                            myCancelSO.UncancelDocument(myUserAuthentication.LoginUserID);
                            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "XS", myCancelSO.DocKey, 0, Localizer.GetString(CancelSOString.UncancelCancelSO, myUserAuthentication.LoginUserID, myCancelSO.DocNo.ToString()), string.Empty);
                        }
                        else
                        {
                            myCancelSO.CancelDocument(myUserAuthentication.LoginUserID);
                            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "XS", myCancelSO.DocKey, 0, Localizer.GetString(CancelSOString.CancelCancelSO, myUserAuthentication.LoginUserID, myCancelSO.DocNo.ToString()), string.Empty);
                        }

                    }
                    finally
                    {
                        EnableAutoSave();

                    }

                    // Reached only after a successful status change; all three undo histories
                    // (master, detail, package detail) are cleared so earlier edits cannot be
                    // undone across it.
                    myMasterRecordUndo.Reset();
                    myDetailRecordUndo.Reset();
                    myPackageDetailRecordUndo.Reset();
                }
                catch (DBConcurrencyException)
                {
                    // A concurrency conflict is passed to the shared helper with the document type
                    // and key, and the method returns before the footer, buttons and caption are
                    // refreshed.
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "XS", myCancelSO.DocKey);
                    return;
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }

                // Refreshes footer, buttons and caption so they show the new cancelled state; this
                // runs only when neither catch returned.
                FooterAdjustment();
                ButtonAdjustment();
                WindowCaptionAdjustment();
            }
        }

        /// <summary>
        /// Saves the document; on success it either starts a new document or closes the form, and
        /// on failure it sets DialogResult to None so the dialog result does not close the form.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.DocumentSaved))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Starts a fresh document only when the save-new box is both checked and visible; if
        /// AddNew returns null, control falls through to Close as if the box were unchecked.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (chkedtSaveNew.Checked && chkedtSaveNew.Visible)
            {
                CancelSO newCancelSO = myCancelSOCommand.AddNew();
                if (newCancelSO != null)
                {
                    SetCancelSO(newCancelSO);
                    FocusFirstControl();
                    return;
                }
            }
            Close();
        }

        /// <summary>
        /// Switches a viewed document into edit mode after the edit right, and the printed-document
        /// edit right when it applies, pass; an AppException from Edit is shown and nothing is
        /// logged.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_EDIT", this))
                return;

            SystemOptionPolicy policy = SystemOptionPolicy.GetOrCreate(myDBSetting);
            if (policy.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCancelSO.PrintCount > 0 && !(myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.AccessRightDescription_EditPrintedDocument))))
                return;

            try
            {
                myCancelSO.Edit();
                WindowCaptionAdjustment();
                ButtonAdjustment();
                SetDebtorCodeEditable();

                // The focused-row handler is then run by hand with the same old and new row so
                // per-row column editability and the detail button states are worked out again for
                // the new Action.
                SwitchToEditMode();

                // Refresh the dataview again
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "XS", myCancelSO.DocKey, 0, Localizer.GetString(CancelSOString.EditedCancelSO, myUserAuthentication.LoginUserID, myCancelSO.DocNo.ToString()), string.Empty);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Loads the passed-in document and sets up the form, with myInFormLoading set so
        /// gvDetail_FocusedRowChanged returns early for row changes raised during setup.
        /// </summary>
        private void FormCancelSO_Load(object sender, EventArgs e)
        {
            myInFormLoading = true;
            DisableAutoSave();
            try
            {
                // The passed-in document is handed to SetCancelSO and the field is cleared, so
                // only the form's current document field keeps it.
                SetCancelSO(myPassInCancelSO);
                myPassInCancelSO = null;

                LoadLocalSetting();
                InitFormControls();
                SetupRemark();

                myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);

                // Records the visible positions of the location, project and department columns
                // after the saved grid layout has been applied.
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;

                //for package item
                myPackageGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPackageDetail);
                ReconnectGridColumnEdit();

                // Applies module features now and registers SetModuleFeature and
                // InvokeAccessRightChanged as listeners with the form as owner, so later module or
                // access right changes reach the form.
                SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                InvoicingHelper.SetColumnNotReadOnly(gvDetail, colItemCode, new string[] { "FromDocType", "FromDockey" });
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;

                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(SetModuleFeature), this);
                myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);
    
                myIsFinishLoadForm = true;
                // The grid is editable as a whole, but every column other than FurtherDescription
                // and Qty has AllowEdit set to false, so only those two columns accept input after
                // loading.
                gvDetail.OptionsBehavior.Editable = true;
                foreach (GridColumn c in gvDetail.Columns)
                {
                    if (c != colFurtherDescription && c != colQty)
                    {
                        c.OptionsColumn.AllowEdit = false;
                    }
                }
                // The debtor-code handler is attached only after the document is set and the
                // controls are set up, so the value changes those steps make do not reach it
                // through this subscription.
                lookUpEditDebtorCode.EditValueChanged += new EventHandler(lookUpEditDebtorCode_EditValueChanged);
            }
            finally
            {
                // In the finally block, auto-save comes back and the loading flag is cleared
                // before the focused-row handler is run once by hand (FocusedRowHandle >= 0 skips
                // an empty grid), because its calls during loading were skipped.
                EnableAutoSave();
                myInFormLoading = false;
                if (gvDetail.FocusedRowHandle >= 0)
                {
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }
            }
        }

        /// <summary>
        /// Assigns the repository editors to the columns of the main detail grid and the package
        /// detail grid, which share the same editor instances, such as one tax type lookup for both
        /// tax type columns; it runs after both grid layouts are created.
        /// </summary>
        private void ReconnectGridColumnEdit()
        {
            colMainItem.ColumnEdit = repItemCkEdt_General;
            colLocation.ColumnEdit = repItemLkEdt_Location;
            colFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
            colUOM.ColumnEdit = repItemLkEdt_UOM;
            colTaxType.ColumnEdit = repItemLkEdt_TaxType;
            colPrintOut.ColumnEdit = repItemCkEdt_General;
            colAddToSubTotal.ColumnEdit = repItemCkEdt_General;

            //for package item
            colDetailTaxType.ColumnEdit = repItemLkEdt_TaxType;
            colDetailFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colDetailUOM.ColumnEdit = repItemLkEdt_UOM;
            colDetailPrintOut.ColumnEdit = repItemCkEdt_General;
            colDetailProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDetailDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
        }

        /// <summary>
        /// Deletes the document after the delete rights and a confirmation; the form closes only
        /// when Delete succeeds, and a concurrency or application error leaves it open.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DELETE", this))
                return;

            SystemOptionPolicy policy = SystemOptionPolicy.GetOrCreate(myDBSetting);
            if (policy.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCancelSO.PrintCount > 0 && !(myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.AccessRightDescription_DeletePrintedDocument))))
                return;

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(CancelSOStringId.ConfirmMessage_DeleteCancelSO, myCancelSO.DocNo)))
            {
                DisableAutoSave();

                try
                {
                    myCancelSO.Delete();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                    return;
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                finally
                {
                    // Auto-save is turned back on in the finally block on the success path and on
                    // both error paths, before the form closes.
                    EnableAutoSave();

                }
                Close();
            }
        }

        /// <summary>
        /// Runs on each activation unless mySkipExecuteFormActivated is set, reloading the GST
        /// currency rate setting from the registry every time.
        /// </summary>
        private void FormCancelSO_Activated(object sender, EventArgs e)
        {
            if (mySkipExecuteFormActivated)
                return;

            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new AllowDifferentGSTCurrencyRate());

            // After a deactivation the lookup edits are rebuilt; on other activations focus moves
            // to the first control.
            if (myHasDeactivated)
            {
                // Lookup Edit need to reinit based on the information of another company.
                RefreshLookupEdit();
            }
            else
            {
                FocusFirstControl();
            }

            // myHasClosed triggers a one-time reload of tax types and the footer; the flag is
            // cleared so later activations skip it.
            if (myHasClosed)
            {
                InitTaxType();
                FooterAdjustment();
                myHasClosed = false;
            }

            SetDebtorCodeEditable();
        }

        /// <summary>
        /// Asks about unsaved changes before closing, and when the close goes ahead, runs the close
        /// script hooks and Cleanup.
        /// </summary>
        private void FormCancelSO_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myCancelSO == null)
                return;

            // The save prompt appears only for a document that is not in View action, on a visible
            // form, and when mySaveInKIV is not set.
            if (myCancelSO.Action != Action.View && this.Visible && !mySaveInKIV)
            {
                // If pending editor values cannot be committed, the close is cancelled so the form
                // stays open with its document and undo state.
                if (!EndDocumentEdit())
                {
                    e.Cancel = true;
                    return;
                }

                if (myCancelSO.IsModified())
                {
                    // Yes saves and keeps the form open if the save fails, No closes without
                    // saving, and any other answer, such as Cancel, keeps the form open.
                    this.Activate();
                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
                    if (result == DialogResult.Yes)
                    {
                        if (!Save(SaveDocumentAction.DocumentSaved))
                        {
                            e.Cancel = true;
                        }
                    }
                    else if (result == DialogResult.No)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }

            // OnFormClosed is run three times: on the form's script object, on the document's
            // script object with one argument, and on the document's script object with a sender
            // and a second event-args type that carries the header panel, detail grid and tab
            // control.
            if (!e.Cancel)
            {
                FormClosedEventArgs formClosedArgs = new FormClosedEventArgs(this, myCancelSO);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { formClosedArgs.GetType() }, new object[] { formClosedArgs });
                myCancelSO.ScriptObject.RunMethod("OnFormClosed", new Type[] { formClosedArgs.GetType() }, new object[] { formClosedArgs });

                CYDETOR.TelroNex.Invoicing.Sales.CancelSO.FormClosedEventArgs evtFormClosedArgs = new CYDETOR.TelroNex.Invoicing.Sales.CancelSO.FormClosedEventArgs(myCancelSO, panelHeader, gridControlDetail, tabControl1);
                myCancelSO.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(Object), evtFormClosedArgs.GetType() }, new object[] { this, evtFormClosedArgs });

                Cleanup();
            }
        }

        /// <summary>
        /// Validates the new debtor code, then queues EndDocumentEdit with BeginInvoke so it runs
        /// after this event has finished rather than inside it.
        /// </summary>
        private void lookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e)
        {
            lookUpEditDebtorCode.DoValidate();
            this.BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));

            // Filter the branch address lookup edit by perm debtor code
            if (myBranchAddressLookupEdit != null)
            {
                // The branch address lookup, when present, is filtered by the debtor code's
                // display text.
                myBranchAddressLookupEdit.FilterBranch(lookUpEditDebtorCode.Text);
            }
        }

        /// <summary>
        /// Handles the form's keyboard shortcuts; Ctrl+Shift with M, E, N or H switches tab pages
        /// in any mode, and the other keys depend on whether the document is in View action.
        /// </summary>
        private void FormCancelSO_KeyDown(object sender, KeyEventArgs e)
        {
            if (myCancelSO == null)
                return;

            // Any Ctrl+Shift combination enters this branch, so Ctrl+Shift with another key does
            // nothing and never reaches the edit-mode or view-mode shortcuts below.
            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M)
                {
                    if (tabControl1.SelectedTabPage != tabPageMain)
                    {
                        tabControl1.SelectedTabPage = tabPageMain;
                    }
                    gridControlDetail.Focus();

                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.E)
                {
                    if (tabControl1.SelectedTabPage != tabPageExtLink)
                    {
                        tabControl1.SelectedTabPage = tabPageExtLink;
                    }
                    externalLinkBox1.Focus();
                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                    {
                        tabControl1.SelectedTabPage = tabPageNote;
                    }
                    memoEditNote.Focus();
                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.H)
                {
                    if (tabControl1.SelectedTabPage != tabPageMoreHeader)
                    {
                        tabControl1.SelectedTabPage = tabPageMoreHeader;
                    }
                    mruEditDescription.Focus();
                    e.Handled = true;
                    return;
                }
            }
            else if (myCancelSO.Action != Action.View)
            {
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    if (e.KeyCode == Keys.F3)
                    {
                        sbtnSave.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F6)
                    {
                        // F6 moves focus between the header and the tab pages: it walks up the
                        // parent chain of the active control, and if there is no XtraTabPage above
                        // it (focus is in the header), the selected tab's main control gets focus;
                        // otherwise the debtor code lookup does.
                        Control c = this.ActiveControl;
                        while (c != null && !(c is XtraTabPage))
                            c = c.Parent;

                        if (c == null)
                        {
                            if (tabControl1.SelectedTabPage == tabPageMain)
                            {
                                if (gridControlDetail.CanFocus)
                                    gridControlDetail.Focus();
                            }
                            else if (tabControl1.SelectedTabPage == tabPageExtLink)
                            {
                                if (externalLinkBox1.CanFocus)
                                    externalLinkBox1.Focus();
                            }
                            else if (tabControl1.SelectedTabPage == tabPageMoreHeader)
                            {
                                if (mruEditDescription.CanFocus)
                                    mruEditDescription.Focus();
                            }
                            else
                            {
                                if (memoEditNote.CanFocus)
                                    memoEditNote.Focus();
                            }
                        }
                        else
                        {
                            if (lookUpEditDebtorCode.CanFocus)
                                lookUpEditDebtorCode.Focus();
                        }
                        // F6 returns here without setting e.Handled.
                        return;
                    }
                }
                else if (e.Control && e.Alt)
                {
                    if (e.KeyCode == Keys.A)
                    {
                        gvDetail.SelectAll();
                        gridControlDetail.Focus();
                        e.Handled = true;
                        return;
                    }

                }
                else if (e.Alt && e.Shift)
                {
                    if (e.KeyCode == Keys.Left)
                    {
                        if (sbtnLeftIndent.Enabled && sbtnLeftIndent.Visible)
                        {
                            sbtnLeftIndent.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Right)
                    {
                        if (sbtnRightIndent.Enabled && sbtnRightIndent.Visible)
                        {
                            sbtnRightIndent.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else if (e.Control)
                {
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (sbtnDeleteDTL.Enabled && sbtnDeleteDTL.Visible)
                        {
                            sbtnDeleteDTL.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Z)
                    {
                        if (sbtnUndo.Enabled && sbtnUndo.Visible)
                        {
                            sbtnUndo.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.F)
                    {
                        // Further Descrition
                        repItemBtnEdt_FurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.R)
                    {
                        if (sbtnFontStyle.Enabled && sbtnFontStyle.Visible)
                        {
                            sbtnFontStyle.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.F9)
                    {
                        if (sbtnFindDebtor.Enabled && sbtnFindDebtor.Visible)
                        {
                            sbtnFindDebtor.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Left)
                    {
                        // Ctrl+Left and Ctrl+Right collapse or expand the package rows under the
                        // focused item; they act only when packages are enabled and the focused
                        // handle is zero or more, which excludes negative handles such as an empty
                        // grid's.
                        if (myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0)
                        {
                            gvDetail.CollapseMasterRow(gvDetail.FocusedRowHandle, 0);

                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Right)
                    {
                        if (myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0)
                        {
                            gvDetail.ExpandMasterRow(gvDetail.FocusedRowHandle, 0);

                            e.Handled = true;
                            return;
                        }
                    }
                }
            }
            else
            {
                // In View action the modifier keys are not checked, so for example Ctrl+Delete
                // also reaches the document delete button, as long as the button is enabled and
                // visible.
                if (e.KeyCode == Keys.F2)
                {
                    if (sbtnEdit.Enabled && sbtnEdit.Visible)
                    {
                        sbtnEdit.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.F8)
                {
                    if (btnPreview.Enabled && btnPreview.Visible)
                    {
                        btnPreview.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    if (sbtnDelete.Enabled && sbtnDelete.Visible)
                    {
                        sbtnDelete.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the rich text editor on the FurtherDescription field of the focused row, read-only
        /// when the document is in View action; pending grid edits are committed first, and the
        /// method stops if that fails.
        /// </summary>
        private void repItemBtnEdt_FurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!EndGridEdit())
                return;

            bool allowEdit = myCancelSO.Action != Action.View;

            GridView view = gridControlDetail.FocusedView as GridView;
            if (view == null)
                return;

            // For a package row the grid row handle is not used as a table index; the row's DtlKey
            // is looked up in DataTablePackageDetail to find its position, and a negative result
            // (key not found) stops the method.
            if (view.Name == gvPackageDetail.Name && myIsItemPackageEnable)
            {
                DataRow dr = view.GetDataRow(view.FocusedRowHandle);

                if (dr == null)
                    return;

                int rowIndex = CommonFunction.GetDataSourceRowIndexByDtlKey(myCancelSO.DataTablePackageDetail, CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));

                if (rowIndex < 0)
                    return;

                using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor frm = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(this.myDBSetting, myCancelSO.DataTablePackageDetail, rowIndex, "FurtherDescription", "Further Description", allowEdit))
                    frm.ShowDialog(this);
            }
            else
            {
                // Main detail rows map from the grid handle to the data source index, which
                // indexes DataViewDetail; a negative index (no data row focused) stops the method.
                int rowIndex = gvDetail.GetDataSourceRowIndex(gvDetail.FocusedRowHandle);

                if (rowIndex < 0)
                    return;

                using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor frm = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(this.myDBSetting, myCancelSO.DataViewDetail, rowIndex, "FurtherDescription", "Further Description", allowEdit))
                    frm.ShowDialog(this);
            }

        }

        /// <summary>
        /// Writes local settings each time the save-new box changes, so the choice persists across
        /// sessions.
        /// </summary>
        private void chkedtSaveNew_CheckedChanged(object sender, EventArgs e)
        {
            SaveLocalSetting();
        }

        /// <summary>
        /// Commits pending grid edits, then opens the transfer dialog from sales orders, passing
        /// the event-args types it raises for full and partial transfers.
        /// </summary>
        private void bbiTransferFromSalesOrder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;

            using (FormSalesDocumentTransfer frm = new FormSalesDocumentTransfer(myDBSetting, myCancelSO, TransferFrom.SalesOrder, typeof(FormCancelSOFullTransferEventArgs), typeof(FormCancelSOPartialTransferEventArgs)))
                frm.ShowDialog(this);
        }

        /// <summary>
        /// Undoes the last master change in edit mode, but refuses, with a message, when the
        /// document no longer allows its master account number to change.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myCancelSO.Action == Action.View)
                return;

            if (!myCancelSO.CanChangeMasterAccountNo())
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CancelSOStringId.InfoMessage_NotAllowUndo));
                return;
            }

            myMasterRecordUndo.Undo();
        }

        private void iUndoDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myCancelSO.Action == Action.View)
                return;

            // Both the detail and the package detail undo stacks are undone in one step inside
            // BeginUpdate and EndUpdate, so the grid redraws once; the finally block makes sure
            // EndUpdate runs even if an undo throws.
            gvDetail.BeginUpdate();
            try
            {
                if (myDetailRecordUndo.CanUndo)
                    myDetailRecordUndo.Undo();

                if (myPackageDetailRecordUndo.CanUndo)
                    myPackageDetailRecordUndo.Undo();
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            // The detail undo button is enabled when either the detail or the package detail
            // history has something to undo.
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// Reuses one preview window, making a new one only when none exists or the last one was
        /// disposed, and hands it ExecuteWithPauseUndo on every open.
        /// </summary>
        private void sbtnFontStyle_Click(object sender, EventArgs e)
        {
            if (myFontStylePreviewForm == null || myFontStylePreviewForm.IsDisposed)
            {
                myFontStylePreviewForm = new FormFontStylePreview(myDBSetting, gvDetail);
            }

            myFontStylePreviewForm.ExecuteWithPauseUndoEvent = new ExecuteWithPauseUndoDelegate(ExecuteWithPauseUndo);
            myFontStylePreviewForm.Show();
        }

        private void sbtnRightIndent_Click(object sender, EventArgs e)
        {
            // Indent, outdent, undo and row delete all run through ExecuteWithPauseUndo with the
            // matching method.
            ExecuteWithPauseUndo(new MethodInvoker(IncreaseIndent));
        }

        private void sbtnLeftIndent_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(DecreaseIndent));
        }

        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(Undo));
        }

        /// <summary>
        /// Blocks the debtor dropdown, with a message, when the document no longer allows its
        /// master account number to change.
        /// </summary>
        private void lookUpEditDebtorCode_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (myCancelSO == null)
                return;

            if (!myCancelSO.CanChangeMasterAccountNo())
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CancelSOStringId.InfoMessage_UnableChange));
                e.Cancel = true;
            }
        }

        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(Delete));
        }

        /// <summary>
        /// Updates UOM filtering, column editability and the detail button states for the newly
        /// focused row; it does nothing while the form is loading or has no document, or when
        /// pending grid edits cannot be committed.
        /// </summary>
        private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (myInFormLoading || myCancelSO == null)
                return;

            if (!EndGridEdit())
                return;

            FilterItemUOM(gvDetail);

            GridViewHelper.HandleGridColumnEditable(gvDetail, null, myCancelSO, SystemOptionPolicy.GetOrCreate(myDBSetting).CancelSOSystemOptionPolicy);

            // When tax type handling is not allowed, the tax type columns of both grids are forced
            // read-only after the per-row editability rules have been applied.
            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                colDetailTaxType.OptionsColumn.AllowEdit = false;
            }

            bool hasRow = gvDetail.RowCount > 0;
            // inEditMode is true when the document is in View action, so the four buttons are
            // enabled only with rows present and a non-View document; for example, three rows in
            // View action disables all four.
            bool inEditMode = (myCancelSO.Action == Action.View);
            sbtnDeleteDTL.Enabled = hasRow && !inEditMode;
            sbtnLeftIndent.Enabled = hasRow && !inEditMode;
            sbtnRightIndent.Enabled = hasRow && !inEditMode;
            sbtnFontStyle.Enabled = hasRow && !inEditMode;
        }

        /// <summary>
        /// Re-applies the UOM filter when the focused column changes, as well as when the focused
        /// row changes.
        /// </summary>
        private void gvDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            FilterItemUOM(gvDetail);
        }

        /// <summary>
        /// Sets myCanDrag when the mouse is pressed on a grid row; this handler never clears it.
        /// </summary>
        private void gvDetail_MouseDown(object sender, MouseEventArgs e)
        {
            if (gvDetail.CalcHitInfo(new Point(e.X, e.Y)).InRow)
            {
                myCanDrag = true;
            }
        }
    }
}
