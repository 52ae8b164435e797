/*
 * Event handlers and helpers for an AP invoice edit form, covering cancel/uncancel, delete,
 * reloading the form for a new or navigated record, undo, auto-save and K.I.V. temp copies, aging
 * date, GL transaction preview, and clipboard copy and paste of invoice data. Most handlers work
 * on the shared myInvoice entity, its first APInvoiceTable row and its detail table. They use
 * myDBSetting for data access and registry reads, and myFormAction to gate editing in View mode.
 * StartForm sets up this state and is called again by the navigator to show another invoice in the
 * same form. myFormLoading is held true while controls are being rebound or undone.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.Controls;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.ARAP.APInvoice.Exceptions;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;
using CYDETOR.TelroNex.WinForms;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    /// <summary>
    /// Summary description for FormAPInvoiceEdit.
    /// </summary>
    public partial class FormAPInvoiceEdit : DevExpress.XtraEditors.XtraForm
    {
        #region Toolbar actions

            #region Cancel

        /// <summary>
        /// Toggles the invoice's cancelled state. The user must have the AP_IV_CANCEL right, and a
        /// document from another source is allowed only when the registry permits it. An invoice
        /// with any payment amount above zero is refused. The flag is flipped in the header row and
        /// saved. If the save fails, the row is flipped back. Whatever the outcome, the table is
        /// accepted and the master undo is reset.
        /// </summary>
        private void setCancelButton_Click(object sender, System.EventArgs e)
        {
            // Check for user role
            if (!myInvoice.UserAuthentication.AccessRight.IsAccessible("AP_IV_CANCEL", true))
                return;

            // A non-empty SourceType marks a document created from another source. It blocks
            // cancelling unless the registry setting allows it.
            if (myInvoice.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToCancelDocFromOtherSource));
                return;
            }

            // An invoice that has payments applied cannot be cancelled or uncancelled.
            if (myInvoice.PaymentAmt > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotCancelInvoiceThatHasPayment));
                return;
            }
            // The same confirmation text serves both directions. The verb passed in is "uncancel"
            // when the invoice is already cancelled and "cancel" otherwise.
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_Invoice, myInvoice.Cancelled ? Localizer.GetString(ARAPStringId.Code_uncancel) : Localizer.GetString(ARAPStringId.Code_cancel))))
                return;            

            // Set only after SaveAPInvoice returns, so the activity log below is written only for
            // a save that succeeded.
            bool saved = false;
            try
            {
                // Update the cancelled status
                myInvoice.APInvoiceTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myInvoice.Cancelled);
                // Try to save the data
                APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(myDBSetting);
                // Subscribes the shared confirmation form to the data access event before saving,
                // so the save can ask the user about tax transaction changes.
                dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                dataAccess.SaveAPInvoice(myInvoice, myInvoice.UserAuthentication.LoginUserID);
                // From here myInvoice.Cancelled reads the newly toggled value. For example, an
                // invoice that was not cancelled now reports true, so the button shows the
                // uncancel caption and the cancelled label appears.
                saved = true;

                // Update toolbar button text caption
                sbtnCancelDoc.Text = myInvoice.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);
                labelCancelled.Visible = myInvoice.Cancelled;
                APInvoiceGrid.RecordUpdated(myInvoice.APInvoiceTable.Rows[0]);
            }
            catch (DBConcurrencyException)
            {
                // Shows who last modified the record, or that it no longer exists, then flips the
                // flag back so the row again holds the state it had before the attempt.
                HandleDBConcurrencyException();

                myInvoice.APInvoiceTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myInvoice.Cancelled);
            }
            catch (Exception ex)
            {
                // Any other save failure is reported, and the flag is reverted the same way.
                AppMessage.ShowErrorMessage(this, ex.Message);
                myInvoice.APInvoiceTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myInvoice.Cancelled);
            }

            // Log activity
            if (saved && myInvoice.Cancelled)
                Activity.Log(myDBSetting, "PB", myInvoice.DocKey, 0, Localizer.GetString(APInvoiceString.CancelAPInvoice, myInvoice.UserAuthentication.LoginUserID, myInvoice.DocNo.ToString()), "");
            else if (saved)
                Activity.Log(myDBSetting, "PB", myInvoice.DocKey, 0, Localizer.GetString(APInvoiceString.UncancelAPInvoice, myInvoice.UserAuthentication.LoginUserID, myInvoice.DocNo.ToString()), "");

            // Runs on both the success and failure paths, so the toggled or reverted flag is not
            // left as a pending change. The master undo history is cleared as well.
            myInvoice.APInvoiceTable.AcceptChanges();
            myMasterRecordUndo.Reset();
        }
            #endregion

            #region Delete
        /// <summary>
        /// Deletes the current invoice. It needs the AP_IV_DELETE right, the same other-source rule
        /// and the same no-payment rule as cancelling, plus a confirmation. On success, the list
        /// grid drops the record and the form closes with DialogResult.Abort.
        /// </summary>
        private void deleteButton_Click(object sender, System.EventArgs e)
        {
            // Check for user role
            if (!myInvoice.UserAuthentication.AccessRight.IsAccessible("AP_IV_DELETE", true))
                return;

            if (myInvoice.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                return;
            }

            if (myInvoice.PaymentAmt > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteInvoiceThatHasPayment));
                return;
            }

            // Confirm with user
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteInvoice)))
                return;

            try
            {
                APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(myDBSetting);
                dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                // Deletion is by DocKey only. The grid is updated only if this call does not
                // throw.
                dataAccess.DeleteAPInvoice(myInvoice.DocKey);
                APInvoiceGrid.RecordDeleted(new long[] { myInvoice.DocKey });

                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
            #endregion

            #region Close
        private void closeButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }
            #endregion

        #endregion

        #region HandleDBConcurrencyException
        /// <summary>
        /// Called after a concurrency conflict. It reloads the invoice by DocKey to report the last
        /// modifier and time. If the record has been removed, it shows a not-found message instead.
        /// Any other error is shown as its own message.
        /// </summary>
        private void HandleDBConcurrencyException()
        {
            try
            {
                APInvoiceEntity invoice = APInvoiceDataAccess.Create(myDBSetting).GetAPInvoice(myInvoice.DocKey);
                // Show "updated by" message to user
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.LastModifiedBy, invoice.LastModifiedUserID, invoice.LastModified));
            }
            catch (APInvoiceRecordNotFoundException)
            {
                // Show "record not found" message to user
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.RecordNotFound));
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        #endregion

        #region ProceedNewRecord
        /// <summary>
        /// Loads a fresh invoice entity into the already open form in New mode. Controls are
        /// unbound and rebound to the new entity while myFormLoading is true. The last saved
        /// journal type, date labels and undo baseline are then set, and focus goes to the creditor
        /// lookup.
        /// </summary>
        private void ProceedNewRecord(APInvoiceEntity invoice)
        {
            myInvoice = invoice;
            myFormAction = APInvoiceFormAction.New;

            myFormLoading = true;

            ClearDataBinding(this.Controls);
            BindDataControls();
            
            myFormLoading = false;

            // The last saved journal type ID is applied only if it appears in the first column of
            // the journal type lookup's data. If the registry holds a code that no longer exists
            // there, the entity keeps its own journal type.
            string strJournalType = DBRegistry.Create(myDBSetting).GetString(new LastSavedID.APInvoiceJournalTypeID());
            DataTable journalTypeTable = lookUpEditJournalType.Properties.DataSource as DataTable;
            bool boolJournalTypeFound = false;
            foreach (DataRow row in journalTypeTable.Rows)
            {
                if (row[0].Equals(strJournalType))
                {
                    boolJournalTypeFound = true;
                    break;
                }
            }
            if (boolJournalTypeFound)
            {
                myInvoice.JournalType = strJournalType;
            }

            // The second document date label is shown only when DocDate2 has a value. It is
            // formatted day/month/year with the invariant culture, so the layout does not follow
            // the user's locale.
            lblDocDate2Display.Visible = myInvoice.DocDate2 != null;
            if (myInvoice.DocDate2 != null)
            {
                lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, ((DateTime)myInvoice.DocDate2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
            }

            // The tax type display name read from the registry is inserted into the tax date label
            // text.
            string taxTypeDisplayName = DBRegistry.Create(myDBSetting).GetString(new Misc.TaxTypeDisplayName());

            lblTaxDateDisplay.Visible = myInvoice.TaxDate != null;
            if (myInvoice.TaxDate != null)
            {
                lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myInvoice.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
            }

            // Called after the journal type is assigned, so that default is part of what the
            // master undo keeps.
            myMasterRecordUndo.KeepCurrentChanges();

            tabControl1.SelectedTabPage = tabPageMain;
            this.lookUpEditCreditorCode.Focus();
        }
        #endregion

        #region ClearDataBinding
        /// <summary>
        /// Recursively clears data bindings on every control and all its descendants, depth first.
        /// Rebinding goes through this first because, in WinForms, adding a binding to a property
        /// that is already bound throws.
        /// </summary>
        private void ClearDataBinding(IEnumerable controls)
        {
            foreach (Control control in controls)
            {
                control.DataBindings.Clear();
                if (control.Controls.Count > 0)
                {
                    ClearDataBinding(control.Controls);
                }
            }
        }
        #endregion

        #region Undo (Edit menu > Undo)
        /// <summary>
        /// Undoes master (header) changes, except in View mode. myFormLoading is raised and grid
        /// updates are suspended around the undo. The flag is lowered before EndGridUpdate runs.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myFormAction == APInvoiceFormAction.View)
                return;

            myFormLoading = true;
            this.BeginGridUpdate();
            myMasterRecordUndo.Undo();
            myFormLoading = false;
            this.EndGridUpdate();
        }

        /// <summary>
        /// Undoes detail grid changes inside a BeginUpdate/EndUpdate pair. Afterwards it reselects
        /// the focused row and moves focus back to the grid.
        /// </summary>
        private void simpleButtonUndo_Click(object sender, EventArgs e)
        {
            if (myFormAction == APInvoiceFormAction.View)
                return;

            gridView1.BeginUpdate();
            myDetailRecordUndo.Undo();
            gridView1.EndUpdate();
            this.gridView1.SelectRow(gridView1.FocusedRowHandle);
            this.gridControl1.Focus();
        }
        #endregion

        #region CanUndoChanged event handlers
        /// <summary>
        /// Keeps the Edit menu's undo item enabled only while the master undo has something to
        /// undo.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, System.EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        /// <summary>
        /// Keeps the detail undo button enabled only while the detail undo has something to undo.
        /// </summary>
        private void myDetailRecordUndo_CanUndoChanged(object sender, System.EventArgs e)
        {
            simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
        }
        #endregion

        #region Form events and Public method
        /// <summary>
        /// Starts the form with a default FormAPInvoiceEditOption.
        /// </summary>
        [StartThreadForm]
        public void StartForm(APInvoiceFormAction action, APInvoiceEntity invoice, DBSetting dbSetting)
        {
            StartForm(action, invoice, dbSetting, new FormAPInvoiceEditOption());
        }

        /// <summary>
        /// Sets up the form for an action and invoice. It stores the shared state, rebinds
        /// controls, and applies visibility and edit rights according to the action, payment status
        /// and access rights. It also starts the auto-save timer and runs the entity script's
        /// OnFormInitialize. The navigator calls it again to replace the shown invoice. Any
        /// exception is shown to the user, and the form then closes with DialogResult.Abort.
        /// </summary>
        [StartThreadForm]
        public void StartForm(APInvoiceFormAction action, APInvoiceEntity invoice, DBSetting dbSetting, FormAPInvoiceEditOption editOption)
        {
            // Reset on each start, so a result from an earlier run of this form does not carry
            // over.
            this.DialogResult = DialogResult.None;

            myFormAction = action;
            myInvoice = invoice;
            myDBSetting = dbSetting;
            myEditOption = editOption;

            try
            {
                myFormLoading = true;
                this.lookUpEditDocNoFormat.EditValue = null;
                myInvoice.IsARAPForm = true;

                ClearDataBinding(this.Controls);
                // The creditor lookup is cleared to DBNull before rebinding.
                this.lookUpEditCreditorCode.EditValue = System.DBNull.Value;
                BindDataControls();
                // The "proceed to a new invoice after save" check box is offered only for new
                // invoices, and only when the edit option enables it.
                checkEditAfterSave.Visible = (myFormAction == APInvoiceFormAction.New) && myEditOption.ShowProceedNewInvoice;
                SwitchFormMode((myFormAction == APInvoiceFormAction.View) ? FormMode.View : FormMode.Edit);
                // View Source appears only for saved documents that came from another source,
                // since a new invoice has no source to open.
                viewSourceButton.Visible = (myFormAction != APInvoiceFormAction.New && myInvoice.SourceType.Length > 0);
                // Choosing a document number format is allowed only for new invoices, and only for
                // users with the AP_IV_EDIT_DOCNO right.
                lookUpEditDocNoFormat.Visible = (myFormAction == APInvoiceFormAction.New && myInvoice.UserAuthentication.AccessRight.IsAccessible("AP_IV_EDIT_DOCNO", false));
                SetWindowCaption();
                // The Esc key maps to Close in View mode and to Cancel in the editable modes.
                this.CancelButton = (myFormAction == APInvoiceFormAction.View) ? sbtnClose : sbtnCancel;
                this.sbtnCancelDoc.Text = myInvoice.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);

                if (myFormAction == APInvoiceFormAction.New)
                {
                    // Saved form settings are loaded only when creating a new invoice.
                    FormSettings.Load("FormAPInvoiceEdit.setting", this, false);
                }

                //Check the invoice documents
                 if (myInvoice.IsPastInvoice)
                {
                    // A past invoice takes precedence over a YTD invoice. Only one label text is
                    // shown, and the label is hidden when neither applies.
                    labelPastInvoice.Text = Localizer.GetString(ARAPStringId.Code_PastInvoice);
                    labelPastInvoice.Visible = true;
                }
                else if (myInvoice.IsYTDInvoice)
                {
                    labelPastInvoice.Text = Localizer.GetString(ARAPStringId.Code_YTDInvoice);
                    labelPastInvoice.Visible = true;
                }
                else
                {
                    labelPastInvoice.Visible = false;
                }
                // Called directly, so the column layout is applied on every start, not only when
                // the label's visibility actually changes.
                labelPastInvoice_VisibleChanged(null, null);

                labelCancelled.Visible = myInvoice.Cancelled;

                lblDocDate2Display.Visible = myInvoice.DocDate2 != null;
                if (myInvoice.DocDate2 != null)
                {
                    lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, ((DateTime)myInvoice.DocDate2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                }

                string taxTypeDisplayName = DBRegistry.Create(myDBSetting).GetString(new Misc.TaxTypeDisplayName());

                lblTaxDateDisplay.Visible = myInvoice.TaxDate != null;
                if (myInvoice.TaxDate != null)
                {
                    lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myInvoice.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                }

                // Once any payment exists, the creditor and the currency rate are locked. They
                // stay editable only while PaymentAmt is exactly zero.
                lookUpEditCreditorCode.Enabled = (myInvoice.PaymentAmt == 0m);
                textEditCurrencyRate.Enabled = (myInvoice.PaymentAmt == 0m);
                lookUpEditCurrencyRate.Enabled = (myInvoice.PaymentAmt == 0m);

                // Each tax-related column or editor gets its own access right. Tax type also
                // requires the entity to allow tax types to run.
                bool canEditTaxType = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Document_EditTaxType.ToString());
                bool canEditInclusiveTax = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Document_EditInclusiveTax.ToString());
                bool canEditTaxRate = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Document_EditTaxRate.ToString());
                bool canEditTaxAdjustment = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Document_EditTaxAdjustment.ToString());

                gridColumnTaxAdjustment.OptionsColumn.AllowEdit = canEditTaxAdjustment;
                gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = canEditTaxAdjustment;

                gridColumnTaxRate.OptionsColumn.AllowEdit = canEditTaxRate;
                ckEdtInclusiveTax.Enabled = canEditInclusiveTax;
                gridColumnTaxType.OptionsColumn.AllowEdit = myInvoice.IsAllowRunTaxType && canEditTaxType;

                // An empty registry value falls back to the local currency code. The Set Tax Date
                // menu item is shown only when the resulting code is "MYR".
                string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new Misc.TaxBaseCurrencyCode());
                if (taxBaseCurrencyCode.Length == 0)
                {
                    taxBaseCurrencyCode = myInvoice.GeneralSetting.LocalCurrencyCode;
                }
                if (taxBaseCurrencyCode == "MYR")
                {
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

                // For a new invoice that is not a K.I.V. document, the last saved journal type is
                // restored, with the same existence check as in ProceedNewRecord, and the result
                // becomes part of the master undo baseline.
                if (myFormAction == APInvoiceFormAction.New && !myInvoice.IsKIV)
                {
                    string strJournalType = DBRegistry.Create(myDBSetting).GetString(new LastSavedID.APInvoiceJournalTypeID());
                    DataTable journalTypeTable = lookUpEditJournalType.Properties.DataSource as DataTable;
                    bool boolJournalTypeFound = false;
                    foreach (DataRow row in journalTypeTable.Rows)
                    {
                        if (row[0].Equals(strJournalType))
                        {
                            boolJournalTypeFound = true;
                            break;
                        }
                    }
                    if (boolJournalTypeFound)
                    {
                        myInvoice.JournalType = strJournalType;
                    }

                    myMasterRecordUndo.KeepCurrentChanges();
                }

                this.tabControl1.SelectedTabPage = tabPageMain;

                // Start for Auto Save
                timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;
                // End for Auto Save

                myFormLoading = false;

                if (myInvoice != null)
                {
                    // Gives form customisation scripts the form, the header panel, the detail
                    // grid, the tab control and the current action.
                    FormInitializeEventArgs eArgs = new FormInitializeEventArgs(this, myInvoice, this.panelControl1, this.gridControl1, this.tabControl1, myFormAction);
                    myInvoice.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), eArgs.GetType() }, new object[] { this, eArgs });
                }

                LogActivity(dbSetting, invoice);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        private void FormAPInvoiceEdit_Deactivate(object sender, System.EventArgs e)
        {
            // Records that the form has lost activation.
            myFormDeactivated = true;
        }
        #endregion

        #region Other events
        private void viewSourceButton_Click(object sender, EventArgs e)
        {
            // Opens the document this invoice was generated from, using its source type and key.
            DocumentDispatcher.Open(myDBSetting, myInvoice.SourceType, myInvoice.SourceKey);
        }

        /// <summary>
        /// Hides the purchase account and to-account-rate columns (VisibleIndex -1) while the
        /// past/YTD label is shown. Otherwise it puts purchase account first and returns the rate
        /// column to its stored position. The change-local-net-total button is hidden only in View
        /// mode.
        /// </summary>
        private void labelPastInvoice_VisibleChanged(object sender, EventArgs e)
        {
            if (labelPastInvoice.Visible)
            {
                gridColumnPurchaseAcc.VisibleIndex = -1;
                gridColumnToAccountRate.VisibleIndex = -1;
            }
            else
            {
                gridColumnPurchaseAcc.VisibleIndex = 0;
                gridColumnToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;
            }
            simpleButtonChangeLocalNetTotal.Visible = !(myFormAction == APInvoiceFormAction.View);
        }

        /// <summary>
        /// K.I.V.: pending edits in the header bindings and the grid are committed first, so the
        /// temp copy includes them. The invoice is stored as a temp document with reason "K.I.V."
        /// and the form is closed. Only DataAccessException is caught, and the form then stays
        /// open.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            gridView1.UpdateData();

            try
            {
                SaveTempDocument("K.I.V.");

                // Tells DeleteTempDocument to skip its next deletion, so the K.I.V. copy survives
                // the form closing.
                mySaveKIV = true;

                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Auto-saves a temp copy on each tick, but only while the form is visible, not in View
        /// mode, and with auto-save enabled. Any exception is discarded, so a failed background
        /// save never reaches the user.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible && myFormAction != APInvoiceFormAction.View && TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Each editing command in the Edit menu is disabled in View mode, checked every time the
        /// menu opens.
        /// </summary>
        private void editMenu_Popup(object sender, EventArgs e)
        {
            barButtonItem1.Enabled = (myFormAction != APInvoiceFormAction.View);
            barButtonItem2.Enabled = (myFormAction != APInvoiceFormAction.View);

            barButtonItemPasteWholeDocument.Enabled = (myFormAction != APInvoiceFormAction.View);
            barButtonItemPasteItemDetail.Enabled = (myFormAction != APInvoiceFormAction.View);
            iSetDocDate2.Enabled = (myFormAction != APInvoiceFormAction.View);
            iSetTaxDate.Enabled = (myFormAction != APInvoiceFormAction.View);
        }

        #region For Auto Save : Save / Delete Temp document
        /// <summary>
        /// Stores the whole invoice DataSet as a temp document under its DocKey, together with the
        /// "PB" code, the document number, the given reason and the company name shown on the form.
        /// </summary>
        private void SaveTempDocument(string saveReason)
        {
            CYDETOR.TelroNex.Common.TempDocument.Create(myDBSetting).Save(
                myInvoice.DocKey, "PB", myInvoice.DocNo, saveReason,
                labelCompanyName.Text, myInvoice.Data);
        }

        /// <summary>
        /// Deletes the temp document for this DocKey. Right after a K.I.V. save, the first call
        /// only clears mySaveKIV and keeps the copy. A later call deletes it.
        /// </summary>
        private void DeleteTempDocument()
        {
            if (mySaveKIV)
            {
                mySaveKIV = false;
                return;
            }
            CYDETOR.TelroNex.Common.TempDocument.Delete(myDBSetting, myInvoice.DocKey);
        }
        #endregion

        private void navigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            try
            {
                // -1 means no document to move to. It stays -1 if the lookup returns it or the
                // button is none of the four handled.
                long documentKey = -1;

                switch (e.ButtonType)
                {
                    case NavigatorButtonType.First:
                        documentKey = DocumentHelper.GetFirstDocumentKey(myDBSetting, "APInvoice");
                        break;

                    case NavigatorButtonType.Prev:
                        // Previous and next are found relative to the current document number.
                        documentKey = DocumentHelper.GetPrevDocumentKey(myDBSetting, "APInvoice", myInvoice.DocNo);
                        break;

                    case NavigatorButtonType.Next:
                        documentKey = DocumentHelper.GetNextDocumentKey(myDBSetting, "APInvoice", myInvoice.DocNo);
                        break;

                    case NavigatorButtonType.Last:
                        documentKey = DocumentHelper.GetLastDocumentKey(myDBSetting, "APInvoice");
                        break;
                }

                if (documentKey != -1)
                {
                    APInvoiceDataAccess da = APInvoiceDataAccess.Create(myDBSetting);
                    // The target invoice is always shown in View mode in this same form.
                    this.StartForm(APInvoiceFormAction.View, da.GetAPInvoice(documentKey), myDBSetting);
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // A null result means the find dialog returned no creditor, and the lookup is left
            // unchanged.
            string creditorCode = FormFindCreditor.ShowFindCreditorDialog(myDBSetting);

            if (creditorCode != null)
            {
                lookUpEditCreditorCode.EditValue = creditorCode;
            }
        }

        /// <summary>
        /// Lets the user set the aging date. For a new invoice, the default comes from the
        /// creditor's AgingOn setting. For a saved invoice, the stored AgingDate is used. The
        /// entity is changed only when the dialog returns OK.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormSetAgingDate setAgingDateForm = new FormSetAgingDate(this.myDBSetting))
            {
                if (myFormAction == APInvoiceFormAction.New)
                {
                    // A null scalar means no creditor row matched the selected account, so the
                    // dialog is not shown.
                    object obj = myDBSetting.ExecuteScalar("SELECT AgingOn FROM Creditor WHERE AccNo=?", lookUpEditCreditorCode.EditValue.ToString());
                    if (obj != null)
                    {
                        // AgingOn "I" (case-insensitive) ages from DocDate2 when set, and
                        // otherwise from DocDate. Any other value ages from DueDate.
                        if (string.Compare(obj.ToString(), "I", true) == 0)
                            setAgingDateForm.AgingDate = (myInvoice.DocDate2 != null) ? System.Convert.ToDateTime(myInvoice.DocDate2) : myInvoice.DocDate;
                        else
                            setAgingDateForm.AgingDate = myInvoice.DueDate;
                    }
                    else
                    {
                        AppMessage.ShowMessage("Creditor cannot be empty.");
                        return;
                    }
                }
                else
                {
                    setAgingDateForm.AgingDate = myInvoice.AgingDate;
                }

                if (setAgingDateForm.ShowDialog(this) == DialogResult.OK)
                {
                    myInvoice.AgingDate = setAgingDateForm.AgingDate;
                }
            }
        }
        /// <summary>
        /// The chosen rate is written to the entity, but the change to the lookup itself is always
        /// cancelled, so the lookup's own edit value never changes. A DBNull selection leaves the
        /// rate unchanged.
        /// </summary>
        private void lookUpEditCurrencyRate_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue != System.DBNull.Value)
                myInvoice.CurrencyRate = (decimal)e.NewValue;

            e.Cancel = true;
        }

        private void btnCopyCompanyName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Puts the displayed company name on the clipboard as text.
            System.Windows.Forms.Clipboard.SetData(DataFormats.Text, this.labelCompanyName.Text);
        }

        /// <summary>
        /// Shows the GL transactions for this invoice after committing pending edits. A creditor is
        /// required. In View mode, the stored transactions are read by DocKey. In editing modes,
        /// GetGLTrans builds them from the current, possibly unsaved, entity. The form is disposed
        /// even if ShowDialog throws.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.textEditDocNo.BindingManager.EndCurrentEdit();
            this.gridView1.UpdateData();

            if (myInvoice.CreditorCode.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return;
            }

            string docId = "A/P Invoice " + myInvoice.DocNo;
            string tranType = "PB";
            FormTransactionDetails form;
            if (myFormAction == APInvoiceFormAction.View)
            {
                form = new FormTransactionDetails(myDBSetting, docId, tranType, myInvoice.DocKey);
            }
            else
            {
                form = new FormTransactionDetails(myDBSetting, docId, APInvoiceDataAccess.Create(myDBSetting).GetGLTrans(myInvoice));
            }
            try
            {
                form.ShowDialog(this);
            }
            finally
            {
                form.Dispose();
            }
        }
        #endregion

        #region Copy & paste logic
        /// <summary>
        /// Commits pending edits, then places the whole invoice DataSet on the clipboard.
        /// </summary>
        private void barButtonItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.textEditDocNo.BindingManager.EndCurrentEdit();
            this.gridView1.UpdateData();
            ClipboardHelper.SetDataObject(myInvoice.Data);
        }

        /// <summary>
        /// Copies the invoice with only the selected detail rows. Every non-deleted detail row that
        /// is not selected is deleted, by DtlKey, in a copy of the DataSet, and the original is
        /// left untouched. For example, with five detail rows and rows 2 and 4 selected, rows 1, 3
        /// and 5 are deleted in the copy.
        /// </summary>
        private void barButtonItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.textEditDocNo.BindingManager.EndCurrentEdit();
            this.gridView1.UpdateData();

            int[] gridViewRowHandle = gridView1.GetSelectedRows();
            System.Collections.ArrayList selectedIncludeTaxDetailDataRow = new System.Collections.ArrayList();

            for (int i = 0; i < gridViewRowHandle.Length; ++i)
            {
                DataRow row = gridView1.GetDataRow(gridViewRowHandle[i]);
                selectedIncludeTaxDetailDataRow.Add(row);
            }

            System.Collections.ArrayList removedRow = new System.Collections.ArrayList();

            foreach (DataRow row in myInvoice.APInvoiceDTLTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted
                    && !selectedIncludeTaxDetailDataRow.Contains(row))
                {
                    removedRow.Add(row);
                }
            }


            DataSet dataSetCopy = myInvoice.Data.Copy();

            foreach (DataRow detailRow in removedRow)
            {
                // Each removed row is located in the copy through its DtlKey value. The first
                // match is deleted, and that row stays in the copy's table in the Deleted state.
                dataSetCopy.Tables["APInvoiceDTL"].Select("DtlKey=" + detailRow["DtlKey"])[0].Delete();
            }
            ClipboardHelper.SetDataObject(dataSetCopy);
        }

        /// <summary>
        /// Pastes a DataSet from the clipboard as a whole document (ImportData with true). Detail
        /// undo capture is paused during the import, and the state is saved once afterwards, so the
        /// paste is recorded as one snapshot. Clipboard content that is not a DataSet is ignored.
        /// </summary>
        private void barButtonItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IDataObject dataObject = Clipboard.GetDataObject();

            if (dataObject.GetDataPresent(typeof(DataSet)))
            {
                DataSet sourceData = (DataSet)dataObject.GetData(typeof(DataSet));
                this.myDetailRecordUndo.PauseCapture();
                myInvoice.ImportData(sourceData, true);
                this.myDetailRecordUndo.SaveState();
                this.myDetailRecordUndo.ResumeCapture();
            }
        }

        /// <summary>
        /// Same as pasting the whole document, but ImportData is called with false, which the menu
        /// item names as pasting item details.
        /// </summary>
        private void barButtonItemPasteItemDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IDataObject dataObject = Clipboard.GetDataObject();

            if (dataObject.GetDataPresent(typeof(DataSet)))
            {
                DataSet sourceData = (DataSet)dataObject.GetData(typeof(DataSet));
                this.myDetailRecordUndo.PauseCapture();
                myInvoice.ImportData(sourceData, false);
                this.myDetailRecordUndo.SaveState();
                this.myDetailRecordUndo.ResumeCapture();
            }
        }

        /// <summary>
        /// Imports the data of another saved invoice chosen from the list dialog. -1 means nothing
        /// was chosen. Load or import errors are shown without an owner window.
        /// </summary>
        private void barButtonItemCopyFromOtherInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            long dockey = FormAPInvoiceList.ShowFindAPInvoiceDialog(myDBSetting);
            if (dockey == -1)
            {
                return;
            }
            try
            {
                APInvoiceEntity otherInvoiceEntity = APInvoiceDataAccess.Create(myDBSetting).GetAPInvoice(dockey);
                myInvoice.ImportData(otherInvoiceEntity.Data, true);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        #endregion
    }
}
