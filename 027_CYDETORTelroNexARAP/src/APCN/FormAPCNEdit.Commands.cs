/*
 * Drives the edit window for an AP credit note through the entity held in myCN and the
 * APCNDataAccess layer. StartForm binds a document to the controls and sets control states for the
 * chosen action, and ProceedNewRecord rebinds a fresh entity in the same way. The command handlers
 * cancel, delete, print, preview, undo, navigate or hold documents, each checking access rights
 * before touching data. The shared flags myFormLoading, myDataModified, bGainLoss and mySaveKIV
 * pass state between these handlers and the binding and save code. A timer writes the in-memory
 * document to temporary storage at the configured interval.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTab;

using CYDETOR;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;


using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.ARAP.APCN.Exceptions;

using CYDETOR.Controls;

namespace CYDETOR.TelroNex.ARAP.APCN {
	public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Toggles the Cancelled flag and saves the note at once. Any access-right, other-source,
        /// refund or confirmation check that fails returns before anything changes.
        /// </summary>
        private void setCancelButton_Click(object sender, System.EventArgs e)
        {
            if (!this.myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_CANCEL", true))
            {
                return;
            }

            // A note with a non-empty SourceType can only be cancelled when the registry setting
            // allowing edits of documents from other sources is on.
            if (myCN.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToCancelDocFromOtherSource));
                return;
            }

            // A note with any refund amount above zero cannot be cancelled or uncancelled.
            if (myCN.RefundAmt > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotCancelCreditNoteCauseRefundAmount));
                return;
            }

            // The confirmation text gets the uncancel word when the note is already cancelled and
            // the cancel word otherwise.
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_CN, myCN.Cancelled ? Localizer.GetString(ARAPStringId.Code_uncancel) : Localizer.GetString(ARAPStringId.Code_cancel))))
            {
                return;
            }

            bool saved = false;
            try
            {
                // Writes the inverted flag straight into the header row. From here myCN.Cancelled
                // reads as the new state, which the button text, label and refresh below rely on.
                myCN.APCNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myCN.Cancelled);
                APCNDataAccess da = APCNDataAccess.Create(myDBSetting);
                // The tax-transaction confirmation handler must be attached before SaveAPCN so the
                // save can ask the user through that form.
                da.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                da.SaveAPCN(myCN, myCN.UserAuthentication.LoginUserID);                
                // Set only after SaveAPCN returns, so activity logging below happens only for a
                // stored change.
                saved = true;

                sbtnCancelDoc.Text = myCN.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);
                labelCancelled.Visible = myCN.Cancelled;

                APCNGrid.RecordUpdated(myCN.APCNTable.Rows[0]);

                #region Refresh KnockOff Documents
                try
                {
                    string creditorCode = lookUpEditCreditorCode.EditValue.ToString();
                    if (creditorCode.Length > 0)
                    {
                        APCNCreditorData creditorData = null;

                        // A cancelled note passes null to ShowKnockOffDocuments. An uncancelled
                        // one reloads creditor data as of the note's DocDate.
                        if (!myCN.Cancelled)
                        {
                            creditorData = APCNDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, myCN.DocDate);
                        }

                        ShowKnockOffDocuments(creditorData);
                        UpdateUnappliedAmt();
                    }
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                #endregion
            }
            catch (DBConcurrencyException)
            {
                // On a concurrency conflict the user is told who changed or deleted the record.
                // The flag is then inverted again, which restores its value from before the click.
                this.HandleDBConcurrencyException();
                myCN.APCNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myCN.Cancelled);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                // Any other save error also flips the flag back, so the row again matches what is
                // stored.
                myCN.APCNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myCN.Cancelled);
            }
            // The log message depends on the state after the toggle: a cancel message when the
            // note is now cancelled, an uncancel message otherwise.
            if (saved && myCN.Cancelled)
            {
                Activity.Log(this.myDBSetting, "PC", myCN.DocKey, 0, Localizer.GetString(APCNString.CancelAPCN, this.myCN.UserAuthentication.LoginUserID, this.myCN.DocNo.ToString()), "");
            }
            else if (saved)
                Activity.Log(this.myDBSetting, "PC", myCN.DocKey, 0, Localizer.GetString(APCNString.UncancelAPCN, this.myCN.UserAuthentication.LoginUserID, this.myCN.DocNo.ToString()), "");

            // Runs whether or not the save worked. The row's current value, new or restored,
            // becomes its original value, and the modified flag and master undo history are
            // cleared.
            myCN.APCNTable.AcceptChanges();
            myDataModified = false;
            myMasterRecordUndo.Reset();
        }

        /// <summary>
        /// Deletes the stored note after the same access-right, other-source, refund and
        /// confirmation checks used for cancelling.
        /// </summary>
        private void deleteButton_Click(object sender, System.EventArgs e)
        {
            if (!this.myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DELETE", true))
            {
                return;
            }

            if (myCN.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                return;
            }

            if (myCN.RefundAmt > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteCreditNoteCauseRefundAmount));
                return;
            }

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteCreditNote)))
            {
                return;
            }

            try
            {
                APCNDataAccess da = APCNDataAccess.Create(myDBSetting);
                da.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                // If the delete throws, the catch below shows the message and the form stays open
                // with the document unchanged.
                da.DeleteAPCN(myCN.DocKey,myCN.UserAuthentication.LoginUserID); 

                // The list grid drops the deleted key before the form closes with
                // DialogResult.Abort.
                APCNGrid.RecordDeleted(new long[]{myCN.DocKey});

                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void closeButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Explains a DBConcurrencyException by reloading the note by DocKey. It reports the last
        /// modifier and time, or a deleted-record message when the reload raises
        /// APCNRecordNotFoundException.
        /// </summary>
        private void HandleDBConcurrencyException()
        {
            try
            {
                APCNEntity cn = APCNDataAccess.Create(myDBSetting).GetAPCN(myCN.DocKey);
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.ErrorMsg_RecordHasBeenUpdated_By_On, cn.LastModifiedUserID, cn.LastModified));
            }
            catch (APCNRecordNotFoundException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.ErrorMsg_RecordHasBeenDeleted));
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Handles the data layer's gain/loss request by showing the gain/loss date dialog.
        /// Cancelling the dialog sets e.Cancel and myCancelSave, which stops the pending save.
        /// </summary>
        private void GetGainLossDate(object sender, APCNGetGainLossEventArgs e)
        {
            using (FormAPCNGainLossDate dlg = new FormAPCNGainLossDate(e.GainLossData, this.myDBSetting))
            {
                // bGainLoss stays true only while the dialog is open, so FormAPCNEdit_Deactivate
                // does not count the dialog taking focus as the form being deactivated.
                bGainLoss = true;
                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    myCancelSave = true;
                }

                bGainLoss = false;
            }
        }

        /// <summary>
        /// Swaps in a new entity and rebinds it without the mode switching and control setup that
        /// StartForm does.
        /// </summary>
        private void ProceedNewRecord(APCNEntity cn)
        {
            myCN = cn;
            myFormAction = APCNFormAction.New;
            // myFormLoading brackets the unbind and rebind.
            myFormLoading = true;
            gridControl2.DataSource = null;
            myDataModified = false;
            // Old bindings to the previous entity must be removed before BindDataControls binds
            // the same controls to the new one.
            ClearDataBinding(this.Controls);
            BindDataControls();
            myFormLoading = false;

            #region Default JournalType
            // The registry's default journal type is applied only if it appears in the first
            // column of the journal-type lookup's data source. Otherwise the entity keeps its own
            // value.
            string journalType = DBRegistry.Create(myDBSetting).GetString(new APCreditNoteJournalTypeID());
            System.Data.DataTable dsJournalType = (DataTable)lookUpEditJournalType.Properties.DataSource;
            bool found = false;
            foreach (DataRow dr in dsJournalType.Rows)
            {
                if (dr[0].Equals(journalType))
                {
                    found = true;
                    break;
                }
            }
            if (found)
            {
                myCN.JournalType = journalType;
            }
            #endregion
            
            // The secondary document date label is shown only when DocDate2 has a value. The date
            // is formatted as day/month/year with slashes in the invariant culture, whatever the
            // user's regional settings.
            lblDocDate2Display.Visible = myCN.DocDate2 != null;
            if (myCN.DocDate2 != null)
            {
                lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, ((DateTime)myCN.DocDate2).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
            }

            string taxDateDisplayName = myReg.GetString(new TaxTypeDisplayName());
            lblTaxDateDisplay.Visible = myCN.TaxDate != null;
            if (myCN.TaxDate != null)
            {
                lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxDateDisplayName, ((DateTime)myCN.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
            }

            // Called after the journal type default is applied, so that state is what the master
            // undo keeps as its current point.
            myMasterRecordUndo.KeepCurrentChanges();
            tabControl1.SelectedTabPage = tabPageMain;
            lookUpEditCreditorCode.Focus();
        }

        /// <summary>
        /// Clears data bindings on every control in the collection and, through recursion, on
        /// controls nested at any depth inside containers.
        /// </summary>
        private void ClearDataBinding(System.Collections.IEnumerable controls)
        {
            foreach (System.Windows.Forms.Control control in controls)
            {
                control.DataBindings.Clear();
                if (control.Controls.Count > 0)
                {
                    this.ClearDataBinding(control.Controls);
                }
            }
        }

        /// <summary>
        /// Undoes the last master (header) change. myFormLoading and the grid update bracket are
        /// set around the undo and cleared afterwards. View mode does nothing.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myFormAction == APCNFormAction.View) return;

            this.myFormLoading = true;
            this.BeginGridUpdate();
            this.myMasterRecordUndo.Undo();
            this.myFormLoading = false;
            this.EndGridUpdate();
        }

        /// <summary>
        /// Undoes the last detail-grid change inside BeginUpdate/EndUpdate, then reselects the
        /// focused row and focuses the grid.
        /// </summary>
        private void simpleButtonUndo_Click(object sender, System.EventArgs e)
        {
            if (myFormAction == APCNFormAction.View) return;

            this.gridView1.BeginUpdate();
            this.myDetailRecordUndo.Undo();
            this.gridView1.EndUpdate();
            this.gridView1.SelectRow(this.gridView1.FocusedRowHandle);
            this.gridControl1.Focus();
        }

        /// <summary>
        /// Keeps the master undo menu item enabled only while the master undo history has something
        /// to undo.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, System.EventArgs e)
        {
            this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;
        }

        /// <summary>
        /// Keeps the detail undo button enabled only while the detail undo history has something to
        /// undo.
        /// </summary>
        private void myDetailRecordUndo_CanUndoChanged(object sender, System.EventArgs e)
        {
            this.simpleButtonUndo.Enabled = this.myDetailRecordUndo.CanUndo;
        }

        [StartThreadForm()]
		public void StartForm(APCNFormAction action, APCNEntity cn, DBSetting dbSetting)
        {
            // Uses a default FormAPCNEditOption when the caller gives none.
            this.StartForm(action, cn, dbSetting, new FormAPCNEditOption());
        }

        /// <summary>
        /// Loads a document into the form for the given action and sets every control's state from
        /// the document, the registry and the user's access rights. Any exception shows its message
        /// and closes the form with DialogResult.Abort.
        /// </summary>
        [StartThreadForm()]
        public void StartForm(APCNFormAction action, APCNEntity cn, DBSetting dbSetting, FormAPCNEditOption editOption)
        {
			this.DialogResult = DialogResult.None;
            myFormAction = action;
			myCN = cn;
			myDBSetting = dbSetting;
            myEditOption = editOption;

			try
			{
				// myFormLoading stays true through binding and defaulting and is cleared only
				// after the undo baseline and timer are set.
				myFormLoading = true;
                lookUpEditDocNoFormat.EditValue = null;
                myCN.IsARAPForm = true;
                gridControl2.DataSource = null;
                myDataModified = false;

                ClearDataBinding(this.Controls);

                // The creditor lookup is reset to DBNull before binding, so no value from a
                // previous document carries over.
                lookUpEditCreditorCode.EditValue = System.DBNull.Value;
                
                BindDataControls();

                // The proceed-after-save checkbox appears only for new notes when the edit option
                // asks for it.
                bool autoProceedNewCN = (myFormAction == APCNFormAction.New && myEditOption.ShowProceedNewCN);
				checkEditAfterSave.Visible = autoProceedNewCN;
				// Maps the action to a mode: View to View, KnockOff to KnockOff, and both New and
				// Edit to Edit.
				SwitchFormMode(myFormAction == APCNFormAction.View ? APCNFormMode.View : myFormAction == APCNFormAction.KnockOff ? APCNFormMode.KnockOff: APCNFormMode.Edit);

				if (myFormAction == APCNFormAction.Edit || myFormAction == APCNFormAction.KnockOff)
				{
					SetupControls();
				}
				else if (myFormAction == APCNFormAction.New)
				{
					SetupControlsForNewAction();
				}

                // The view-source button is offered only for stored notes that have a source type,
                // matching what viewSourceButton_Click needs to open it.
                viewSourceButton.Visible = myFormAction != APCNFormAction.New && myCN.SourceType.Length > 0;
                lookUpEditDocNoFormat.Visible = myFormAction == APCNFormAction.New && myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT_DOCNO", false);

                SetWindowCaption();

                // Escape goes to the close button in View mode and to the cancel button in every
                // other mode.
                this.CancelButton = myFormAction == APCNFormAction.View ? (IButtonControl)sbtnClose : sbtnCancel;

                sbtnCancelDoc.Text = myCN.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);

                #region Load All Parameter
                // Saved form settings are loaded only for new notes.
                if (myFormAction == APCNFormAction.New)
                {
                    TelroNex.FormUtils.FormSettings.Load("FormAPCNEdit.setting", this, false);
                }
                #endregion

                #region Set labelPastCN
                // A past-note flag takes priority over a YTD flag; a note with neither hides the
                // label.
                if (myCN.IsPastCN)
                {
                    labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_PastCN);
                    labelPastCN.Visible = true;
                }
                else if (myCN.IsYTDCN)
                {
                    labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_YTDCN);
                    labelPastCN.Visible = true;
                }
                else
                {
                    labelPastCN.Visible = false;
                }
                // Called directly because changing Visible may not raise VisibleChanged, for
                // example when the value does not change. This keeps the grid columns and the
                // change-local-net-total button in step with the label.
                labelPastCN_VisibleChanged(null, null);
                #endregion

                labelCancelled.Visible = myCN.Cancelled;

                lblDocDate2Display.Visible = myCN.DocDate2 != null;
                if (myCN.DocDate2 != null)
                {
                    lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, ((DateTime)myCN.DocDate2).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }

                string taxDateDisplayName = myReg.GetString(new TaxTypeDisplayName());
                lblTaxDateDisplay.Visible = myCN.TaxDate != null;
                if (myCN.TaxDate != null)
                {
                    lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxDateDisplayName, ((DateTime)myCN.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }

                // The creditor is locked once any amount is knocked off or refunded. A refund
                // alone also locks both currency rate editors.
                lookUpEditCreditorCode.Enabled = myCN.KnockOffAmt == 0 && myCN.RefundAmt == 0;
                textEditCurrencyRate.Enabled = myCN.RefundAmt == 0;
                lookUpEditCurrencyRate.Enabled = myCN.RefundAmt == 0;

                labelOfRefundAmt.Visible = myCN.RefundAmt > 0;
                textRefundAmt.Visible = myCN.RefundAmt > 0;

                // Four separate rights control editing of tax type, inclusive tax, tax rate and
                // tax adjustment. Tax type also needs the entity to allow running tax types.
                bool tax = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.BusinessObject_CreditNote_ModifyTax.ToString());
                bool inclusiveTax = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.BusinessObject_CreditNote_ModifyInclusiveTax.ToString());
                bool taxRate = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.BusinessObject_CreditNote_ModifyTaxRate.ToString());
                bool taxAdjustment = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.BusinessObject_CreditNote_ModifyTaxAdjustment.ToString());

                gridColumnTaxAdjustment.OptionsColumn.AllowEdit = taxAdjustment;
                gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = taxAdjustment;
                gridColumnTaxRate.OptionsColumn.AllowEdit = taxRate;

                ckEdtInclusiveTax.Enabled = inclusiveTax;
                
                gridColumnTaxType.OptionsColumn.AllowEdit = myCN.IsAllowRunTaxType && tax;
                
                // An empty tax base currency in the registry falls back to the local currency
                // code. The tax-date menu item and the supply/purchase column are enabled only
                // when the result is MYR.
                string taxCurrCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
                if (taxCurrCode.Length == 0)
                    taxCurrCode = myCN.GeneralSetting.LocalCurrencyCode;

                if (taxCurrCode == "MYR")
                {
                    iSetTaxDate.Visibility = BarItemVisibility.Always;
                    gridColumnSupplyPurchase.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    iSetTaxDate.Visibility = BarItemVisibility.Never;
                    this.gridColumnSupplyPurchase.OptionsColumn.AllowEdit = false;
                }

                // New notes that are not KIV get the registry's default journal type, if the
                // lookup's rows contain it. The undo baseline is then taken, so the default is
                // part of the starting state.
                if (myFormAction == APCNFormAction.New && !myCN.IsKIV)
                {
                    #region Default JournalType
                    string journalType = DBRegistry.Create(myDBSetting).GetString(new APCreditNoteJournalTypeID());
                    System.Data.DataTable dsJournalType = (DataTable)lookUpEditJournalType.Properties.DataSource;
                    bool found = false;
                    foreach (DataRow dr in dsJournalType.Rows)
                    {
                        if (dr[0].Equals(journalType))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        myCN.JournalType = journalType;
                    }
                    #endregion
                    
                    myMasterRecordUndo.KeepCurrentChanges();
                }

                tabControl1.SelectedTabPage = tabPageMain;

                // AutoSaveSeconds is converted to milliseconds; for example, 60 gives an interval
                // of 60000. The timer runs in every mode, and timer1_Tick decides whether to save.
                timer1.Interval = TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                myFormLoading = false;

                if (myCN != null)
                {
                    // Gives the note's script an OnFormInitialize hook with this form and the main
                    // panels, grids and tab control. The RunMethod call matches the handler by the
                    // parameter types (object, FormInitializeEventArgs).
                    FormInitializeEventArgs initializeArgs = new FormInitializeEventArgs(myCN, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                    myCN.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), initializeArgs.GetType()}, new object[] { this, initializeArgs});
                }
            
                // Save-and-preview and save-and-print are enabled according to the same rights
                // that PreviewDocument and PrintDocument check.
                sbtnSavePreview.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PREVIEW");
                sbtnSavePrint.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT");
                LogActivity(dbSetting, cn);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        /// <summary>
        /// Marks the form as deactivated unless the gain/loss dialog or a custom form caused the
        /// loss of focus.
        /// </summary>
        private void FormAPCNEdit_Deactivate(object sender, System.EventArgs e)
        {
            if ((bGainLoss == false) && (bCustomForm == false))
            {
                myFormDeactivated = true;
            }
        }

        /// <summary>
        /// Prints the stored note by DocKey through the report tool, after a print access check
        /// that gets this form as owner. Errors are shown and not rethrown.
        /// </summary>
        private void PrintDocument(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
			try
			{
				if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT",  this))
				{
					return;
				}

				APCreditNoteReportCommand reportCommand = APCreditNoteReportCommand.Create(myDBSetting);

				// The report info carries the print and export right codes, so the report tool can
				// check them.
				ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APCNString.APCN, myCN.DocNo), "AP_CN_DOC_REPORT_PRINT", "AP_CN_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "PC";
			    reportInfo.DocKey = myCN.DocKey;

                CYDETOR.TelroNex.Report.ReportTool.PrintReport("AP Credit Note Document", reportCommand.GetReportDataSource(myCN.DocKey), myDBSetting, e.DefaultReport, reportCommand.ReportOption, reportInfo);
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

        /// <summary>
        /// Previews the stored note, adding email/fax details and print/export check handlers to
        /// the report info.
        /// </summary>
        private void PreviewDocument(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
			try
			{
				if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PREVIEW", this))
				{
					return;
				}

				APCreditNoteReportCommand reportCommand = APCreditNoteReportCommand.Create(myDBSetting);

				ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APCNString.APCN, myCN.DocNo), "AP_CN_DOC_REPORT_PRINT", "AP_CN_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "PC";
				reportInfo.DocKey = myCN.DocKey;
				reportInfo.EmailAndFaxInfo = APCreditNoteReportCommand.GetEmailAndFaxInfo(myCN.DocKey, myDBSetting);
                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforeExport);

				BeforePreviewDocumentEventArgs previewArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
				// The note's script may change the preview arguments in BeforePreviewDocument. If
				// it clears AllowPreview, no preview is shown.
				myCN.ScriptObject.RunMethod("BeforePreviewDocument", new Type[]{previewArgs.GetType()}, new object[]{previewArgs});

				// The script-adjusted arguments ride along in Tag so later report steps can reach
				// them.
				reportInfo.Tag = previewArgs;

				if (previewArgs.AllowPreview)
				{
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("AP Credit Note Document", reportCommand.GetReportDataSource(myCN.DocKey), myDBSetting, e.DefaultReport, false, reportCommand.ReportOption, reportInfo);
				}
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}


        /// <summary>
        /// Save, SavePrint and SavePreview each pass their own mode value to SaveRecord: 0, 1 and
        /// 2.
        /// </summary>
        private void saveButton_Save(object sender, System.EventArgs e)
        {
            this.SaveRecord(0);
        }

        private void saveButton_SavePreview(object sender, System.EventArgs e)
        {
            this.SaveRecord(2);
        }

        private void saveButton_SavePrint(object sender, System.EventArgs e)
        {
            this.SaveRecord(1);
        }

        private void viewSourceButton_Click(object sender, System.EventArgs e)
        {
            // Opens the document this note came from, using SourceType and SourceKey.
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, myCN.SourceType, (long)myCN.SourceKey);
        }

        /// <summary>
        /// The caption is rebuilt whenever the document number format changes.
        /// </summary>
        private void lookUpEditDocNoFormat_EditValueChanged(object sender, System.EventArgs e)
        {
            this.SetWindowCaption();
        }

        /// <summary>
        /// Past and YTD notes hide the credit account and to-account-rate columns. Otherwise credit
        /// account returns as the first column and the rate column goes back to
        /// myToAccountRateVisibleIndex.
        /// </summary>
        private void labelPastCN_VisibleChanged(object sender, System.EventArgs e)
        {
            if (labelPastCN.Visible)
            {
                gridColumnCreditAcc.VisibleIndex = -1;
                gridColumnToAccountRate.VisibleIndex = -1;
            }
            else
            {
                gridColumnCreditAcc.VisibleIndex = 0;
                gridColumnToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;
            }

            // The change-local-net-total button is hidden in View mode. In other modes it shows
            // for new notes, for users with the edit right, or for users without the knock-off
            // right.
            simpleButtonChangeLocalNetTotal.Visible = myFormAction != APCNFormAction.View
                && (myFormAction == APCNFormAction.New
                    || myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", false)
                    || !myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false));
        }

        /// <summary>
        /// Holds the note as KIV. Pending edits in the bound controls and both grids are committed
        /// first, so the stored snapshot includes them.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.textEditDocNo.BindingManager.EndCurrentEdit();
            gridView1.UpdateData();
            gridView2.UpdateData();
            try
            {
                //KIV...
                this.SaveTempDocument("K.I.V.");
                // mySaveKIV makes the next DeleteTempDocument skip its delete, so the KIV copy
                // survives the form closing.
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
        /// Auto-saves a temporary copy while the form is visible, not in View mode, and auto-save
        /// is switched on.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (this.Visible && myFormAction != APCNFormAction.View && TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    this.SaveTempDocument("Auto-save");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Hold, whole-document paste and detail paste are disabled in View and KnockOff modes.
        /// Setting DocDate2 and the tax date is disabled only in View mode.
        /// </summary>
        private void editMenu_Popup(object sender, System.EventArgs e)
        {
            this.barButtonItem1.Enabled = myFormAction != APCNFormAction.View && myFormAction != APCNFormAction.KnockOff;
            this.barButtonItemPasteWholeDocument.Enabled = this.myFormAction != APCNFormAction.View && myFormAction != APCNFormAction.KnockOff;
            this.barButtonItemPasteItemDetail.Enabled = this.myFormAction != APCNFormAction.View && myFormAction != APCNFormAction.KnockOff;
            iSetDocDate2.Enabled = myFormAction != APCNFormAction.View;
            iSetTaxDate.Enabled = myFormAction != APCNFormAction.View;
        }

        /// <summary>
        /// Stores the note's current data as a temporary document keyed by DocKey, together with
        /// the document number, the reason text and the company name shown on the form.
        /// </summary>
        private void SaveTempDocument(string saveReason)
        {
            TempDocument tmpDoc = TempDocument.Create(this.myDBSetting);
            tmpDoc.Save(myCN.DocKey, "PC", myCN.DocNo, saveReason, labelCompanyName.Text, myCN.Data);
        }

        /// <summary>
        /// Removes the note's temporary copy, except for one call right after a KIV hold; that call
        /// only resets mySaveKIV.
        /// </summary>
        private void DeleteTempDocument()
        {
            if (this.mySaveKIV)
            {
                this.mySaveKIV = false;
                return;
            }
            TempDocument.Delete(this.myDBSetting, myCN.DocKey);
        }
   
        private void navigator1_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {	
			try
			{
				// -1 means no document was found or no navigation button matched, and in that case
				// the form stays as it is.
				long key = -1;

				switch (e.ButtonType)
				{
					case CYDETOR.Controls.NavigatorButtonType.First:
						key = DocumentHelper.GetFirstDocumentKey(myDBSetting, "APCN");
						break;
					case CYDETOR.Controls.NavigatorButtonType.Prev:
						key = DocumentHelper.GetPrevDocumentKey(myDBSetting, "APCN", myCN.DocNo);
						break;
					case CYDETOR.Controls.NavigatorButtonType.Next:
						key = DocumentHelper.GetNextDocumentKey(myDBSetting, "APCN", myCN.DocNo);
						break;
					case CYDETOR.Controls.NavigatorButtonType.Last:
						key = DocumentHelper.GetLastDocumentKey(myDBSetting, "APCN");
						break;
				}

				if (key != -1)
				{
					APCNDataAccess da = APCNDataAccess.Create(myDBSetting);
					// Navigation reloads this same form in View mode with the fetched note.
					this.StartForm(APCNFormAction.View, da.GetAPCN(key), myDBSetting);
				}
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}			
		}

        private void searchButton_Click(object sender, System.EventArgs e)
        {
            // A null result from the find dialog leaves the current creditor unchanged.
            string creditorCode = FormFindCreditor.ShowFindCreditorDialog(myDBSetting);
            if (creditorCode != null)
                this.lookUpEditCreditorCode.EditValue = creditorCode;
        }

        /// <summary>
        /// The rate lookup never keeps a value itself. A chosen rate is written to
        /// myCN.CurrencyRate, a DBNull choice is ignored, and the edit is always cancelled.
        /// </summary>
        private void lookUpEditCurrencyRate_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue != System.DBNull.Value)
                myCN.CurrencyRate = (decimal)e.NewValue;
            e.Cancel = true;            
        }

        private void btnCopyCompanyName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, this.labelCompanyName.Text);
        }

        /// <summary>
        /// Shows GL transaction details for the note after committing pending edits. A creditor is
        /// required first.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            gridView1.UpdateData();
            gridView2.UpdateData();

            if (myCN.CreditorCode.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
                this.lookUpEditCreditorCode.Focus();
                return;
            }

            String _description = Localizer.GetString(ARAPStringId.Code_APCreditNote, myCN.DocNo);
            string _docType = "PC";
            // In View mode the dialog loads the stored transactions by DocKey. In other modes it
            // shows transactions built from the current in-memory note, unsaved changes included.
            using (TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails dlg = myFormAction == APCNFormAction.View ?
                new TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails(myDBSetting, _description, _docType, myCN.DocKey) :
                new TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails(myDBSetting, _description, APCNDataAccess.Create(myDBSetting).GetGLTrans(myCN)))
            {
                dlg.ShowDialog(this);
            }
        }

	}
}
