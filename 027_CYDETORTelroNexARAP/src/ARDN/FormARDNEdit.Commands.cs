/*
 * Drives the commands of the accounts-receivable debit note edit form: opening a note in view,
 * edit or new mode, switching to edit, cancelling or uncancelling, deleting, undoing changes,
 * printing and previewing, moving to neighbouring notes, and keeping temporary copies. StartForm
 * loads the entity into the shared fields myDN, myDBSetting, myFormAction and myEditOption,
 * rebinds every control, and sets visibility and edit rights from access rights, payment state and
 * registry settings. Later handlers read those fields, so StartForm must run before any command.
 * Saving and deleting go through ARDNDataAccess, and the list grid is told of the result through
 * ARDNGrid. myFormLoading is raised while controls are rebound or an undo replays.
 */
#region Using Directives

using System;
using System.Data;
using System.Globalization;
using CYDETOR.TelroNex.ActivityStream;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

#endregion

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    public partial class FormARDNEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Explains a failed save caused by a concurrent change. It reloads the stored note to
        /// report who changed it last and when. If the note can no longer be found, it reports the
        /// note as deleted instead, and any other error during the reload is shown as its plain
        /// message.
        /// </summary>
        void HandleDBConcurrencyException()
        {
            try
            {
                ARDNEntity savedARDN = ARDNDataAccess.Create(myDBSetting).GetARDN(
                    myDN.DocKey);
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(
                    DocumentStringId.RecordHasBeenChanged_SaveFail,
                    savedARDN.LastModifiedUserID,
                    savedARDN.LastModified));
            }
            catch (CYDETOR.TelroNex.ARAP.ARDN.Exceptions.ARDNRecordNotFoundException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(
                    DocumentStringId.RecordHasBeenDeleted_SaveFail));
            }
            catch (Exception e)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e.Message);
            }
        }

        /// <summary>
        /// Pending editor and grid edits are committed first, so the undo histories include them
        /// before they are checked. A note held as K.I.V. always gets the save prompt, even when
        /// nothing was changed.
        /// </summary>
        void cancelButton_Click(object sender, EventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            if (this.myMasterRecordUndo.CanUndo
                || this.myDetailRecordUndo.CanUndo
                || myDN.IsKIV)
            {
                this.Activate();
                DialogResult result = XtraMessageBox.Show(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation),
                    Localizer.GetString(ARAPStringId.Code_Confirm), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Yes hands off to the save button and leaves any closing to that path. No closes
                // without saving.
                if (result == DialogResult.Yes)
                {
                    sbtnSave.PerformClick();
                    return;
                }
                if (result == DialogResult.No) { this.Close(); }
                else
                {
                    // The Cancel answer resets DialogResult to None, so a form-level cancel button
                    // does not close the form.
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Switching to edit needs the AR_DN_EDIT right. A note with a non-empty SourceType came
        /// from another source and is refused unless the registry allows editing such documents.
        /// </summary>
        void editButton_Click(object sender, EventArgs e)
        {
            if (!myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_EDIT", true))
            {
                return;
            }

            if (myDN.SourceType.Length > 0
                && !CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(
                    Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                return;
            }

            try
            {
                // CheckTransactionDate throws when the note's date is not allowed for the fiscal
                // year. The catch below shows that message, and the form stays in its current mode
                // because the mode switch comes after the check.
                myFiscalYear.CheckTransactionDate(myDN.DocDate, "ARDN", myDBSetting);
                myFormAction = ARDNFormAction.Edit;
                SwitchFormMode(FormMode.Edit);
                SetWindowCaption();
                this.CancelButton = this.sbtnCancel;

                // The activity is logged under document type "RD" with the login user and document
                // number.
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "RD", myDN.DocKey, 0, Localizer.GetString(ARDNString.EditedARDN, myDN.UserAuthentication.LoginUserID, myDN.DocNo.ToString()), "");

                if (myDN != null)
                {
                    FormEventArgs e1 = new FormEventArgs(myDN, panelControl1, gridControl1, tabControl1, myFormAction);
                    // Lets the attached script react to the switch, passing the form plus the
                    // entity, panel, grid and tab control.
                    myDN.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), e1.GetType() }, new object[] { this, e1 });
                }
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Toggles the cancelled state of a saved note. The same right and other-source checks as
        /// editing apply. A note with any payment (PaymentAmt &gt; 0) can be neither cancelled nor
        /// uncancelled.
        /// </summary>
        void setCancelButton_Click(object sender, EventArgs e)
        {
            if (!myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_CANCEL", true))
            {
                return;
            }

            if (myDN.SourceType.Length > 0
                && !CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(
                    Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToCancelDocFromOtherSource));
                return;
            }

            if (myDN.PaymentAmt > 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(
                    this,
                    Localizer.GetString(ARAPStringId.ShowMsg_CannotCancelDebitNoteThatHasPayment));
                return;
            }

            // The confirmation names the action by the current state: "uncancel" for a cancelled
            // note, "cancel" otherwise.
            if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(
                this,
                Localizer.GetString(ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_DN,
                myDN.Cancelled
                    ? Localizer.GetString(ARAPStringId.Code_uncancel)
                    : Localizer.GetString(ARAPStringId.Code_cancel))))
            {
                return;
            }

            bool saved = false;
            try
            {
                // The flag is flipped in the master row itself, so SaveARDN stores the new state.
                // The data access object is created per call, and the tax-transaction confirmation
                // form is attached so the save can ask the user about changed tax transactions.
                myDN.ARDNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myDN.Cancelled);
                ARDNDataAccess dataAccess = ARDNDataAccess.Create(myDBSetting);
                dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(
                    CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                dataAccess.SaveARDN(myDN, myDN.UserAuthentication.LoginUserID);
                saved = true;
                // The button caption and the cancelled label follow the saved state, and the list
                // grid is refreshed with the updated row.
                sbtnCancelDoc.Text = myDN.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);
                labelCancelled.Visible = myDN.Cancelled;
                ARDNGrid.RecordUpdated(myDN.ARDNTable.Rows[0]);
            }
            catch (DBConcurrencyException)
            {
                HandleDBConcurrencyException();
                // The flag is inverted again, so the row goes back to the value it had before this
                // attempt.
                myDN.ARDNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myDN.Cancelled);
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                myDN.ARDNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myDN.Cancelled);
            }

            // Only a save that went through is logged, so a failed save logs nothing.
            if (saved && myDN.Cancelled)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "RD", myDN.DocKey, 0, Localizer.GetString(ARDNString.CancelARDN, myDN.UserAuthentication.LoginUserID, myDN.DocNo.ToString()), "");
            }
            else if (saved)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "RD", myDN.DocKey, 0, Localizer.GetString(ARDNString.UncancelARDN, myDN.UserAuthentication.LoginUserID, myDN.DocNo.ToString()), "");
            }

            // This runs after success and after failure. It accepts the row's current values as
            // unchanged and clears the master undo history, so the toggle cannot be undone from
            // the form.
            myDN.ARDNTable.AcceptChanges();
            myMasterRecordUndo.Reset();
        }

        /// <summary>
        /// Deletion uses the same right, other-source and payment checks as cancelling. On success
        /// the list grid drops the key and the form closes with DialogResult.Abort. On failure the
        /// message is shown and the form stays open.
        /// </summary>
        void deleteButton_Click(object sender, EventArgs e)
        {
            if (!myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_DELETE", true))
            {
                return;
            }

            if (myDN.SourceType.Length > 0
                && !CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(
                    Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                return;
            }

            if (myDN.PaymentAmt > 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(
                    this,
                    Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteDebitNoteThatHasPayment));
                return;
            }

            if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(
                this,
                Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteDebitNote)))
            {
                return;
            }

            try
            {
                ARDNDataAccess dataAccess = ARDNDataAccess.Create(myDBSetting);
                dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(
                    CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                dataAccess.DeleteARDN(myDN.DocKey);

                ARDNGrid.RecordDeleted(new long[] { myDN.DocKey });
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Loads a fresh entity into the already open form for the next new note. The loading flag
        /// is raised while bindings are cleared and rebuilt and the tax document number format
        /// lookup is refreshed.
        /// </summary>
        void ProceedNewRecord(ARDNEntity dn)
        {
            {
                myDN = dn;
                myFormAction = ARDNFormAction.New;
                myFormLoading = true;
                ClearDataBinding(base.Controls);
                BindDataControls();

                myTaxDocNoFormatLookupEditBuilder.Refresh(lookUpEdit_TaxDocNoFormat.Properties);

                myFormLoading = false;

                // The last journal type saved for debit notes is preset only when it still appears
                // in column 0 of the journal type lookup's data source. A stored ID with no
                // matching row leaves the entity's journal type unchanged.
                string lastJournalTypeID = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.LastSavedID.ARDebitNoteJournalTypeID());
                DataTable dtJournalType = (DataTable)lookUpEditJournalType.Properties.DataSource;
                bool canSetLastJournalType = false;
                foreach (DataRow dr in dtJournalType.Rows)
                {
                    if (dr[0].Equals(lastJournalTypeID))
                    {
                        canSetLastJournalType = true;
                        break;
                    }
                }
                if (canSetLastJournalType)
                {
                    myDN.JournalType = lastJournalTypeID;
                }
                string taxTypeDisplayName = myReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                lblTaxDateDisplay.Visible = myDN.TaxDate.HasValue;
                // The tax date is shown as day/month/four-digit year under the invariant culture,
                // so the text does not change with regional settings.
                if (myDN.TaxDate.HasValue) lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myDN.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                // Called after the journal type default has been applied, so that default is part
                // of the state the master undo history keeps.
                myMasterRecordUndo.KeepCurrentChanges();
                this.tabControl1.SelectedTabPage = this.tabPageMain;
                this.lookUpEditDebtorCode.Focus();
            }
        }

        /// <summary>
        /// Walks the control tree depth first and clears every binding, including those on controls
        /// nested inside containers. This lets BindDataControls bind each control afresh for a new
        /// entity. Every element of the collection must be a Control, or the cast in the loop
        /// throws.
        /// </summary>
        void ClearDataBinding(IEnumerable controls)
        {
            foreach (Control c in controls)
            {
                c.DataBindings.Clear();
                if (c.Controls.Count > 0) ClearDataBinding(c.Controls);
            }
        }

        /// <summary>
        /// Undo does nothing in view mode. The master undo is replayed with the loading flag raised
        /// and grid updates suspended, and both are restored afterwards.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myFormAction == ARDNFormAction.View)
            {
                return;
            }
            myFormLoading = true;
            BeginGridUpdate();
            myMasterRecordUndo.Undo();
            myFormLoading = false;
            EndGridUpdate();
        }

        /// <summary>
        /// Replays the detail undo inside a grid update batch, then reselects the focused row and
        /// returns focus to the grid.
        /// </summary>
        private void simpleButtonUndo_Click(object sender, EventArgs e)
        {
            if (myFormAction == ARDNFormAction.View)
            {
                return;
            }
            gridView1.BeginUpdate();
            myDetailRecordUndo.Undo();
            gridView1.EndUpdate();
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }

        /// <summary>
        /// Keeps the master undo menu item enabled only while the master history has something to
        /// undo.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// Convenience overload that opens the form with a default FormARDNEditOption.
        /// </summary>
        [CYDETOR.Application.StartThreadFormAttribute]
        public void StartForm(ARDNFormAction action, ARDNEntity dn, DBSetting dbSetting)
        {
            this.StartForm(action, dn, dbSetting, new FormARDNEditOption());
        }

        /// <summary>
        /// Prepares the form for a note in the given action. DialogResult is reset and the shared
        /// fields are set before any binding. Bindings are cleared and rebuilt with the loading
        /// flag raised. Visibility and edit rights are then applied, and the auto-save timer is
        /// started. Any exception shows its message and closes the form with DialogResult.Abort.
        /// </summary>
        [CYDETOR.Application.StartThreadFormAttribute]
        public void StartForm(ARDNFormAction action, ARDNEntity dn, DBSetting dbSetting, FormARDNEditOption editOption)
        {
            this.DialogResult = DialogResult.None;
            myFormAction = action;
            myDN = dn;
            myDBSetting = dbSetting;
            myEditOption = editOption;

            try
            {
                myFormLoading = true;
                this.lookUpEditDocNoFormat.EditValue = null;
                ClearDataBinding(base.Controls);
                this.lookUpEditDebtorCode.EditValue = DBNull.Value;
                BindDataControls();

                // The "proceed with new note after save" checkbox appears only for a new note, and
                // only when the edit option asks for it.
                bool proceedNewDNCheckboxVisible =
                    (myFormAction == ARDNFormAction.New) &&
                    myEditOption.ShowProceedNewDN;

                checkEditAfterSave.Visible = proceedNewDNCheckboxVisible;
                SwitchFormMode(myFormAction == ARDNFormAction.View ? FormMode.View : FormMode.Edit);
                viewSourceButton.Visible = myFormAction != ARDNFormAction.New && myDN.SourceType.Length > 0;
                // The document number format picker is offered only on a new note, to users with
                // the AR_DN_EDIT_DOCNO right.
                lookUpEditDocNoFormat.Visible = (myFormAction == ARDNFormAction.New && myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_EDIT_DOCNO", false));

                SetWindowCaption();
                // Escape maps to Close in view mode and to Cancel otherwise, so editing modes go
                // through the unsaved-changes prompt.
                this.CancelButton = (myFormAction == ARDNFormAction.View ? this.sbtnClose : this.sbtnCancel);
                this.sbtnCancelDoc.Text = myDN.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);
                CYDETOR.TelroNex.FormUtils.FormSettings.Load("FormARDNEdit.setting", this, false);

                // A past note takes priority over a year-to-date note. When neither applies, the
                // label is hidden.
                if (myDN.IsPastDN)
                {
                    labelPastDN.Text = Localizer.GetString(ARAPStringId.Code_PastDN);
                    labelPastDN.Visible = true;
                }
                else if (myDN.IsYTDDN)
                {
                    labelPastDN.Text = Localizer.GetString(ARAPStringId.Code_YTDDN);
                    labelPastDN.Visible = true;
                }
                else
                {
                    labelPastDN.Visible = false;
                }
                // Called directly so the grid columns follow the label's state even when setting
                // Visible did not change it and so raised no event.
                labelPastDN_VisibleChanged(null, null);
                
                labelCancelled.Visible = myDN.Cancelled;

                string taxTypeDisplayName = myReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                lblTaxDateDisplay.Visible = myDN.TaxDate.HasValue;
                if (myDN.TaxDate.HasValue) lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myDN.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                // Once any payment is recorded (PaymentAmt not zero), the debtor and currency rate
                // controls are locked.
                lookUpEditDebtorCode.Enabled = (myDN.PaymentAmt == 0);
                textEditCurrencyRate.Enabled = (myDN.PaymentAmt == 0);
                lookUpEditCurrencyRate.Enabled = (myDN.PaymentAmt == 0);

                bool invoice_AllowEditTaxRate = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Invoice_AllowEditTaxRate.ToString());
                bool invoice_AllowEditInclusiveTaxCheckBox = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Invoice_AllowEditInclusiveTaxCheckBox.ToString());
                bool invoice_AllowEditTaxCalculationMethod = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Invoice_AllowEditTaxCalculationMethod.ToString());
                bool invoice_AllowEditTaxAdjustment = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Invoice_AllowEditTaxAdjustment.ToString());

                // Tax adjustment, tax rate and inclusive-tax editing each follow their own access
                // right. The tax type column needs both the entity's IsAllowRunTaxType and the tax
                // calculation method right.
                gridColumnTaxAdjustment.OptionsColumn.AllowEdit = invoice_AllowEditTaxAdjustment;
                gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = invoice_AllowEditTaxAdjustment;
                gridColumnTaxRate.OptionsColumn.AllowEdit = invoice_AllowEditTaxRate;
                ckEdtInclusiveTax.Enabled = invoice_AllowEditInclusiveTaxCheckBox;

                if (myDN.IsAllowRunTaxType && invoice_AllowEditTaxCalculationMethod)
                {
                    gridColumnTaxType.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    gridColumnTaxType.OptionsColumn.AllowEdit = false;
                }

                // An empty tax base currency setting falls back to the local currency. The
                // set-tax-date menu item is shown only when the resulting code is "MYR".
                string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
                if (taxBaseCurrencyCode.Length == 0)
                {
                    taxBaseCurrencyCode = myDN.GeneralSetting.LocalCurrencyCode;
                }
                if (taxBaseCurrencyCode == "MYR")
                {
                    iSetTaxDate.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    iSetTaxDate.Visibility = BarItemVisibility.Never;
                }

                // The last journal type is preset only for a new note that is not a K.I.V. note.
                // The undo baseline is then taken so the preset is kept as current state.
                if ((myFormAction == ARDNFormAction.New) && (!myDN.IsKIV))
                {
                    string lastJournalTypeID = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.LastSavedID.ARDebitNoteJournalTypeID());
                    DataTable dtJournalType = (DataTable)lookUpEditJournalType.Properties.DataSource;
                    bool canSetLastJournalType = false;
                    foreach (DataRow dr in dtJournalType.Rows)
                    {
                        if (dr[0].Equals(lastJournalTypeID))
                        {
                            canSetLastJournalType = true;
                            break;
                        }
                    }
                    if (canSetLastJournalType)
                    {
                        myDN.JournalType = lastJournalTypeID;
                    }
                    myMasterRecordUndo.KeepCurrentChanges();
                }

                this.tabControl1.SelectedTabPage = this.tabPageMain;

                // AutoSaveSeconds is converted to milliseconds; for example, 60 seconds gives an
                // interval of 60000.
                timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                // The loading flag is cleared before the script's OnFormInitialize runs.
                myFormLoading = false;
                if (myDN != null)
                {
                    FormInitializeEventArgs e = new FormInitializeEventArgs(myDN, panelControl1, gridControl1, tabControl1, myFormAction);
                    myDN.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
                }

                // Save-and-preview and save-and-print are enabled only for users with the matching
                // report rights.
                this.sbtnSavePreview.Enabled = myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PREVIEW");
                this.sbtnSavePrint.Enabled = myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PRINT");

                LogActivity(dbSetting, dn);
            }
            catch (Exception e)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        private void FormARDNEdit_Deactivate(object sender, EventArgs e)
        {
            myFormDeactivated = true;
        }

        /// <summary>
        /// Prints the note through the "AR Debit Note Document" report, using the template from the
        /// event arguments. The print right is checked first. The report is tagged with type "RD"
        /// and the note's key, and any error is shown as a message.
        /// </summary>
        private void PrintDocument(object sender, PrintEventArgs e)
        {
            try
            {
                if (!myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PRINT", this)) return;
                ARDebitNoteReportCommand cmd = ARDebitNoteReportCommand.Create(myDBSetting);
                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(ARDNString.ARDN, myDN.DocNo), "AR_DN_DOC_REPORT_PRINT", "AR_DN_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "RD";
                reportInfo.DocKey = myDN.DocKey;
                CYDETOR.TelroNex.Report.ReportTool.PrintReport("AR Debit Note Document", cmd.GetReportDataSource(myDN.DocKey), myDBSetting, e.DefaultReport, cmd.ReportOption, reportInfo);
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Previewing also attaches email and fax details and the print and export checks. It runs
        /// the script's BeforePreviewDocument, which can block the preview by clearing
        /// AllowPreview. The script's arguments are kept in reportInfo.Tag.
        /// </summary>
        private void PreviewDocument(object sender, PrintEventArgs e)
        {
            try
            {
                if (!myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PREVIEW", this)) return;
                ARDebitNoteReportCommand cmd = ARDebitNoteReportCommand.Create(myDBSetting);
                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(ARDNString.ARDN, myDN.DocNo), "AR_DN_DOC_REPORT_PRINT", "AR_DN_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "RD";
                reportInfo.DocKey = myDN.DocKey;
                reportInfo.EmailAndFaxInfo = ARDebitNoteReportCommand.GetEmailAndFaxInfo(myDN.DocKey, myDBSetting);
                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
                BeforePreviewDocumentEventArgs e1 = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                myDN.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e1.GetType() }, new object[] { e1 });
                reportInfo.Tag = e1;
                if (e1.AllowPreview)
                {
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("AR Debit Note Document", cmd.GetReportDataSource(myDN.DocKey), myDBSetting, e.DefaultReport, false, cmd.ReportOption, reportInfo);
                }
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// The three save buttons differ only in the print mode they pass to SaveRecord: save only,
        /// save then preview, and save then print.
        /// </summary>
        private void saveButton_Save(object sender, EventArgs e)
        {
            SaveRecord(DocumentPrintMode.Save);
        }

        private void saveButton_SavePreview(object sender, EventArgs e)
        {
            SaveRecord(DocumentPrintMode.Preview);
        }

        private void saveButton_SavePrint(object sender, EventArgs e)
        {
            SaveRecord(DocumentPrintMode.Print);
        }

        /// <summary>
        /// Opens the source document. The button is visible only for an existing note with a
        /// non-empty SourceType. SourceKey is cast to long.
        /// </summary>
        private void viewSourceButton_Click(object sender, EventArgs e)
        {
            DocumentDispatcher.Open(myDBSetting, myDN.SourceType, (long)myDN.SourceKey);
        }

        private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// A visible past/YTD label hides the credit account and to-account rate columns by setting
        /// VisibleIndex to -1. Otherwise credit account becomes the first column, and the rate
        /// column returns to the index kept in myToAccountRateVisibleIndex. The
        /// change-local-net-total button depends only on whether the form is in view mode.
        /// </summary>
        private void labelPastDN_VisibleChanged(object sender, EventArgs e)
        {
            if (labelPastDN.Visible)
            {
                gridColumnCreditAcc.VisibleIndex = -1;
                gridColumnToAccountRate.VisibleIndex = -1;
            }
            else
            {
                gridColumnCreditAcc.VisibleIndex = 0;
                gridColumnToAccountRate.VisibleIndex = this.myToAccountRateVisibleIndex;
            }
            simpleButtonChangeLocalNetTotal.Visible = (myFormAction == ARDNFormAction.View) ? false : true;
        }

        /// <summary>
        /// Holds the note as K.I.V. Pending edits are committed first so the stored copy includes
        /// them. The form then closes with DialogResult.Abort. mySaveKIV tells DeleteTempDocument
        /// to keep this copy. Only DataAccessException is caught here.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            try
            {
                SaveTempDocument("K.I.V.");
                mySaveKIV = true;
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            catch (DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Auto-save runs only while the form is visible, not in view mode, and when auto-save is
        /// enabled. Failures are written to the error log without a dialog, so a periodic save
        /// never interrupts the user.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible
                && myFormAction != ARDNFormAction.View
                && CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// The enabled state of the edit menu items is recomputed each time the menu opens, so it
        /// always follows the current form action.
        /// </summary>
        private void editMenu_Popup(object sender, EventArgs e)
        {
            barButtonItem1.Enabled = (myFormAction != ARDNFormAction.View);
            barButtonItem2.Enabled = (myFormAction != ARDNFormAction.View);
            barButtonItemPasteWholeDocument.Enabled = (myFormAction != ARDNFormAction.View);
            barButtonItemPasteItemDetail.Enabled = (myFormAction != ARDNFormAction.View);
            iSetTaxDate.Enabled = (myFormAction != ARDNFormAction.View);
        }

        /// <summary>
        /// Stores a copy of the note's data under its key with type "RD", its number, the reason
        /// ("K.I.V." or "Auto-save") and the company name label.
        /// </summary>
        void SaveTempDocument(string saveReason)
        {
            TempDocument.Create(myDBSetting).Save
                (myDN.DocKey, "RD", myDN.DocNo, saveReason, labelCompanyName.Text, myDN.Data);
        }

        /// <summary>
        /// The first call after a K.I.V. save only clears mySaveKIV and keeps the stored copy.
        /// Otherwise the temporary copy for this key is removed.
        /// </summary>
        void DeleteTempDocument()
        {
            if (mySaveKIV)
            {
                mySaveKIV = false;
                return;
            }

            TempDocument.Create(myDBSetting).Delete(myDN.DocKey);
        }

        /// <summary>
        /// First and Last look up keys by type "ARDN" alone. Prev and Next are found relative to
        /// the current document number. A key of -1 means nothing was found or the button type is
        /// not handled, and the current note stays. A found note is reloaded into this form in view
        /// mode with default options.
        /// </summary>
        private void navigator1_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            try
            {
                long key = -1;
                switch (e.ButtonType)
                {
                    case CYDETOR.Controls.NavigatorButtonType.First:
                        key = CYDETOR.TelroNex.Data.DocumentHelper.GetFirstDocumentKey(
                            myDBSetting, "ARDN");
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Prev:
                        key = CYDETOR.TelroNex.Data.DocumentHelper.GetPrevDocumentKey(
                            myDBSetting, "ARDN", myDN.DocNo);
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Next:
                        key = CYDETOR.TelroNex.Data.DocumentHelper.GetNextDocumentKey(
                            myDBSetting, "ARDN", myDN.DocNo);
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Last:
                        key = CYDETOR.TelroNex.Data.DocumentHelper.GetLastDocumentKey(
                            myDBSetting, "ARDN");
                        break;
                }
                if (key != -1)
                {
                    ARDNDataAccess dataAccess = ARDNDataAccess.Create(myDBSetting);
                    this.StartForm(ARDNFormAction.View, dataAccess.GetARDN(key),
                        myDBSetting);
                }
            }
            catch (DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // A null result means the search dialog returned no debtor, and the current debtor
            // code is left alone.
            string accNo = CYDETOR.TelroNex.ARAP.Debtor.FormFindDebtor.ShowFindDebtorDialog(myDBSetting);
            if (accNo != null)
            {
                lookUpEditDebtorCode.EditValue = accNo;
            }
        }

        /// <summary>
        /// Opens the aging date dialog. For a new note the starting date comes from the debtor's
        /// AgingOn setting: "I" (compared case-insensitively) uses the document date, any other
        /// value uses the due date. When no debtor row matches, a message is shown and the dialog
        /// is not opened. An existing note starts from its stored aging date, which changes only
        /// when the dialog returns OK.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FormSetAgingDate form = new FormSetAgingDate(myDBSetting))
            {
                if (myFormAction == ARDNFormAction.New)
                {
                    object obj = myDBSetting.ExecuteScalar("SELECT AgingOn FROM Debtor WHERE AccNo=?", lookUpEditDebtorCode.EditValue.ToString());
                    if (obj != null)
                    {
                        if (string.Compare(obj.ToString(), "I", true) == 0)
                        {
                            form.AgingDate = myDN.DocDate;
                        }
                        else
                        {
                            form.AgingDate = myDN.DueDate;
                        }
                    }
                    else
                    {
                        CYDETOR.Application.AppMessage.ShowMessage("Debtor cannot be empty.");
                        return;
                    }
                }
                else
                {
                    form.AgingDate = myDN.AgingDate;
                }
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    myDN.AgingDate = form.AgingDate;
                }
            }
        }

        /// <summary>
        /// The chosen rate is written to the entity, and the lookup's own change is always
        /// cancelled, so the editor's value never changes. A DBNull selection leaves the rate as it
        /// was.
        /// </summary>
        private void lookUpEditCurrencyRate_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if ((e.NewValue != DBNull.Value))
            {
                myDN.CurrencyRate = (decimal)e.NewValue;
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Puts the company name label's text on the clipboard as plain text.
        /// </summary>
        private void btnCopyCompanyName_ItemClick(object sender, ItemClickEventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, labelCompanyName.Text);
        }


    }
}
