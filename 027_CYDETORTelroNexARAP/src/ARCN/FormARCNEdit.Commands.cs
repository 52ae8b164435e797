/*
 * Handles the commands and start-up of the AR credit note editing form, working on the entity held
 * in myCN through the database setting in myDBSetting. StartForm or ProceedNewRecord must run
 * first: they load the entity, rebind every control and set which controls are visible or enabled
 * from the form action, the note's amounts and the user's access rights. Button and menu handlers
 * then act on that shared state: they cancel or uncancel, delete, save, print, preview, navigate
 * to other notes and keep temporary copies. While controls are being rebound or undone,
 * myFormLoading is held true. The two undo helpers track header and detail edits separately, and a
 * timer writes auto-save copies.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.ARCN.Exceptions;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public partial class FormARCNEdit : XtraForm
    {
        /// <summary>
        /// Toggles the note between cancelled and active. It refuses without the cancel right, for
        /// notes from another source unless the registry allows it, and for notes with a refund.
        /// After a save it refreshes the UI and the knock-off list and logs the change.
        /// </summary>
        void setCancelButton_Click(object sender, EventArgs e)
        {
            if (!myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_CANCEL", true))
            {
                return;
            }

            // A non-empty SourceType marks a note raised from another document. Such notes may
            // only be changed when the registry switch is on.
            if (myCN.SourceType.Length > 0)
            {
                if (!DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToCancelDocFromOtherSource));
                    return;
                }
            }

            // Any refund, even 0.01, blocks cancelling, because refunded money is tied to the
            // note.
            if (myCN.RefundAmt > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotCancelCreditNoteCauseRefundAmount));
                return;
            }

            // The confirmation text uses the uncancel word when the note is already cancelled, and
            // the cancel word otherwise.
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_CN, myCN.Cancelled ? Localizer.GetString(ARAPStringId.Code_uncancel) : Localizer.GetString(ARAPStringId.Code_cancel)))) return;

            bool saved = false;
            try
            {
                // Writes the opposite state into the header row before saving. Both catch blocks
                // below write the negation again, which reverses this toggle so the row goes back
                // to its state before the click.
                myCN.ARCNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myCN.Cancelled);
                ARCNDataAccess dataAccess = ARCNDataAccess.Create(myDBSetting);
                // Lets the data layer ask the user, during the save, to confirm changes to tax
                // transactions.
                dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                dataAccess.SaveARCN(myCN, myCN.UserAuthentication.LoginUserID);
                // The save has gone through. Both the activity log below and the choice between
                // the cancel and uncancel messages depend on this flag.
                saved = true;
                sbtnCancelDoc.Text = myCN.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);
                labelCancelled.Visible = myCN.Cancelled;
                // Tells the list grid that the header row has changed, so it can show the new
                // state.
                ARCNGrid.RecordUpdated(myCN.ARCNTable.Rows[0]);
                // Any failure while refreshing the knock-off view is shown here on its own, and it
                // does not undo the save already made.
                try
                {
                    string debtorCode = this.lookUpEditDebtorCode.EditValue.ToString();
                    if (debtorCode.Length > 0)
                    {
                        ARCNDebtorData debtorData = null;
                        // A cancelled note passes null instead of fetching debtor data for the
                        // document date.
                        if (!myCN.Cancelled)
                        {
                            debtorData = ARCNDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myCN.DocDate);
                        }
                        ShowKnockOffDocuments(debtorData);
                        UpdateUnappliedAmt();
                    }
                }
                catch (Exception err)
                {
                    AppMessage.ShowErrorMessage(this, err.Message);
                }
            }
            catch (DBConcurrencyException)
            {
                // Tells the user who last changed the note, or that it no longer exists, before
                // the toggle is reverted.
                HandleDBConcurrencyException();
                myCN.ARCNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myCN.Cancelled);
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                myCN.ARCNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myCN.Cancelled);
            }

            // Only a save that went through is logged. Cancelled being true here means the note
            // has just been cancelled.
            if(saved && myCN.Cancelled) {
                Activity.Log(myDBSetting, "RC", myCN.DocKey, 0, Localizer.GetString(ARCNString.CancelARCN, myCN.UserAuthentication.LoginUserID, myCN.DocNo.ToString()), "");
            }
            else if(saved) {
                Activity.Log(myDBSetting, "RC", myCN.DocKey, 0, Localizer.GetString(ARCNString.UncancelARCN, myCN.UserAuthentication.LoginUserID, myCN.DocNo.ToString()), "");
            }

            // Runs after success and after failure alike. Whatever Cancelled value the row now
            // holds becomes its unchanged state, and the form is marked clean with a fresh master
            // undo history.
            myCN.ARCNTable.AcceptChanges();
            myDataModified = false;
            myMasterRecordUndo.Reset();
        }

        /// <summary>
        /// Deletes the note after the same access, other-source and refund checks as cancelling,
        /// plus a confirmation prompt. On success the list grid drops the key and the form closes
        /// with DialogResult.Abort.
        /// </summary>
        void deleteButton_Click(object sender, EventArgs e)
        {
            if (!myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DELETE", true))
            {
                return;
            }

            if (myCN.SourceType.Length > 0)
            {
                if (!DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                    return;
                }
            }

            if (myCN.RefundAmt > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteCreditNoteCauseRefundAmount));
                return;
            }

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteCreditNote))) return;

            try
            {
                ARCNDataAccess dataAccess = ARCNDataAccess.Create(myDBSetting);
                dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                // The note is removed by its key, and the tax-transaction confirmation handler is
                // attached first, as in the cancel path.
                dataAccess.DeleteARCN(myCN.DocKey, myCN.UserAuthentication.LoginUserID);
                ARCNGrid.RecordDeleted(new long[] { myCN.DocKey });
                this.DialogResult = System.Windows.Forms.DialogResult.Abort; ;
                this.Close();

            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reports a save that failed on a concurrency conflict. It reloads the note only to read
        /// who changed it last and when. If the reload finds no record, it reports that the
        /// document no longer exists, and any other reload error shows its own message.
        /// </summary>
        void HandleDBConcurrencyException()
        {
            try
            {
                ARCNEntity cn = ARCNDataAccess.Create(myDBSetting).GetARCN(myCN.DocKey);
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.ModifiedByAnotherUser, cn.LastModifiedUserID, cn.LastModified));
            }
            catch (ARCNRecordNotFoundException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.DocumentDoesNotExist));
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Handles the data layer's gain/loss date request by showing a dialog with the gain/loss
        /// data.
        /// </summary>
        void GetGainLossDate(object sender, ARCNGetGainLossEventArgs e)
        {
            using (FormARCNGainLossDate form = new FormARCNGainLossDate(e.GainLossData, myDBSetting))
            {
                // bGainLoss stays true while the dialog is open, so FormARCNEdit_Deactivate does
                // not set myFormDeactivated when the dialog takes focus.
                bGainLoss = true;
                if (form.ShowDialog(this) == DialogResult.Cancel)
                {
                    // Cancelling the dialog cancels the event and also sets myCancelSave, so the
                    // save that raised the request can learn it was abandoned.
                    e.Cancel = true;
                    myCancelSave = true;
                }
                bGainLoss = false;
            }
        }

        /// <summary>
        /// Resets the form onto a fresh note in New mode, for example after a save when another
        /// note is to be entered.
        /// </summary>
        private void ProceedNewRecord(ARCNEntity cn)
        {
            myCN = cn;
            this.myFormAction = ARCNFormAction.New;
            // myFormLoading stays true while bindings are cleared and rebuilt, which marks the
            // changes that rebinding causes as loading rather than user edits.
            this.myFormLoading = true;
            this.gridControl2.DataSource = null;
            this.myDataModified = false;
            this.ClearDataBinding(this.Controls);
            this.BindDataControls();
            this.myTaxDocNoFormatLookupEditBuilder.Refresh(this.lookUpEdit_TaxDocNoFormat.Properties);

            this.myFormLoading = false;
            string lastJournalUsed = DBRegistry.Create(myDBSetting).GetString(new RegistryID.LastSavedID.ARCreditNoteJournalTypeID());
            DataTable dt = (DataTable)this.lookUpEditJournalType.Properties.DataSource;
            bool isFound = false;
            // Reuses the journal type from the last saved credit note only when it is still in the
            // lookup's list. Column 0 of each lookup row holds the journal type code.
            foreach (DataRow row in dt.Rows)
            {
                if (row[0].Equals(lastJournalUsed))
                {
                    isFound = true;
                    break;
                }
            }
            if (isFound)
            {
                myCN.JournalType = lastJournalUsed;
            }
            string taxTypeDisplayName = myReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());

            lblTaxDateDisplay.Visible = myCN.TaxDate.HasValue;
            // The tax date is always shown as dd/MM/yyyy with invariant culture, whatever the
            // user's locale, for example 05/03/2024.
            if (myCN.TaxDate.HasValue) { lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, myCN.TaxDate.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)); }
            // Records the values now in place, including the journal default, with the master undo
            // helper.
            myMasterRecordUndo.KeepCurrentChanges();
            tabControl1.SelectedTabPage = this.tabPageMain;
            this.lookUpEditDebtorCode.Focus();
        }

        /// <summary>
        /// Walks the whole control tree depth-first and removes every data binding, so
        /// BindDataControls can bind afresh. Adding a second binding for an already bound property
        /// would throw in WinForms.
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

        /// <summary>
        /// Undoes header changes unless the form only views. myFormLoading is raised and grid
        /// updates are suspended while the undo rewrites values, and both are restored afterwards.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.myFormAction == ARCNFormAction.View) return;
            this.myFormLoading = true;
            this.BeginGridUpdate();
            myMasterRecordUndo.Undo();
            this.myFormLoading = false;
            this.EndGridUpdate();
        }

        /// <summary>
        /// Undoes detail grid changes in one batch. The focused row is then selected again and the
        /// grid gets focus back.
        /// </summary>
        private void simpleButtonUndo_Click(object sender, EventArgs e)
        {
            if (this.myFormAction == ARCNFormAction.View) return;
            this.gridView1.BeginUpdate();
            myDetailRecordUndo.Undo();
            this.gridView1.EndUpdate();
            this.gridView1.SelectRow(this.gridView1.FocusedRowHandle);
            this.gridControl1.Focus();
        }

        /// <summary>
        /// Keeps the menu item in step with whether there is a header change to undo.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            this.iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        /// <summary>
        /// Keeps the detail undo button in step with whether there is a detail change to undo.
        /// </summary>
        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            this.simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// Opens the form with the default edit options.
        /// </summary>
        [StartThreadForm]
        public void StartForm(ARCNFormAction action, ARCNEntity cn, DBSetting dbSetting)
        {
            this.StartForm(action, cn, dbSetting, new FormARCNEditOption());
        }

        /// <summary>
        /// Loads a note into the form for the given action. It binds the controls, picks the form
        /// mode and sets visibility and editability from the note and the user's rights. It then
        /// starts the auto-save timer, runs the script hook and logs the open. Any failure shows
        /// the error and closes the form with Abort.
        /// </summary>
        [StartThreadForm]
        public void StartForm(ARCNFormAction action, ARCNEntity cn, DBSetting dbSetting, FormARCNEditOption editOption)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            myFormAction = action;
            myCN = cn;
            myDBSetting = dbSetting;
            myEditOption = editOption;
            try
            {
                this.myFormLoading = true;
                this.lookUpEditDocNoFormat.EditValue = null;
                this.gridControl2.DataSource = null;
                this.myDataModified = false;
                this.ClearDataBinding(this.Controls);
                this.lookUpEditDebtorCode.EditValue = DBNull.Value;
                this.BindDataControls();
                bool allowProceedNewCN = myFormAction == ARCNFormAction.New && myEditOption.ShowProceedNewCN;
                this.checkEditAfterSave.Visible = allowProceedNewCN;
                // View maps to View mode and KnockOff to KnockOff mode. New and Edit both use Edit
                // mode.
                this.SwitchFormMode(myFormAction == ARCNFormAction.View ? ARCNFormMode.View : myFormAction == ARCNFormAction.KnockOff ? ARCNFormMode.KnockOff : ARCNFormMode.Edit);

                // SetupControls runs only for an existing note opened for Edit or KnockOff, not
                // for New or View.
                if (myFormAction == ARCNFormAction.Edit || myFormAction == ARCNFormAction.KnockOff)
                {
                    this.SetupControls();
                }

                this.viewSourceButton.Visible = (myFormAction != ARCNFormAction.New) && (myCN.SourceType.Length > 0);
                // Choosing the numbering format is offered only for a new note, and only to users
                // who may edit document numbers.
                this.lookUpEditDocNoFormat.Visible = myFormAction == ARCNFormAction.New && myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT_DOCNO", false);
                this.SetWindowCaption();
                // Esc closes the form in View mode and triggers the cancel button otherwise.
                this.CancelButton = myFormAction == ARCNFormAction.View ? this.sbtnClose : (IButtonControl)this.sbtnCancel;
                sbtnCancelDoc.Text = myCN.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);

                FormSettings.Load("FormARCNEdit.setting", this, false);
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

                // Called directly so the column layout matches the label even when Visible did not
                // change and so no VisibleChanged event fired.
                labelPastCN_VisibleChanged(null, null);
                labelCancelled.Visible = myCN.Cancelled;

                string taxTypeDisplayName = myReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());

                lblTaxDateDisplay.Visible = myCN.TaxDate.HasValue;
                if (myCN.TaxDate.HasValue) { lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, myCN.TaxDate.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)); }
                // The debtor can be changed only while nothing has been knocked off or refunded. A
                // refund also locks both currency-rate editors.
                this.lookUpEditDebtorCode.Enabled = myCN.KnockOffAmt == 0M && myCN.RefundAmt == 0M;
                this.textEditCurrencyRate.Enabled = myCN.RefundAmt == 0M;
                this.lookUpEditCurrencyRate.Enabled = myCN.RefundAmt == 0M;
                this.labelOfRefundAmt.Visible = myCN.RefundAmt > 0M;
                this.textRefundAmt.Visible = myCN.RefundAmt > 0M;

                bool allowRunTaxType = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_CN_ALLOW_RUN_TAX_TYPE.ToString());
                bool allowAdjustTax = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_CN_ALLOW_ADJUST_TAX.ToString());
                bool allowAdjustTaxRate = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_CN_ALLOW_ADJUST_TAX_RATE.ToString());
                bool allowAdjustTaxAmount = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_CN_ALLOW_ADJUST_TAX_AMOUNT.ToString());

                this.gridColumnTaxAdjustment.OptionsColumn.AllowEdit = allowAdjustTaxAmount;
                this.gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = allowAdjustTaxAmount;
                this.gridColumnTaxRate.OptionsColumn.AllowEdit = allowAdjustTaxRate;
                ckEdtInclusiveTax.Enabled = allowAdjustTax;

                // The tax type column is editable only when the note allows it and the user has
                // the run-tax-type right. Either one missing locks it.
                this.gridColumnTaxType.OptionsColumn.AllowEdit = myCN.IsAllowRunTaxType && allowRunTaxType;

                string taxBaseCurrency = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
                // An empty registry value falls back to the company's local currency code.
                if (taxBaseCurrency.Length == 0) taxBaseCurrency = myCN.GeneralSetting.LocalCurrencyCode;
                // The set-tax-date command is offered only when the tax base currency code is MYR.
                if (taxBaseCurrency == "MYR") 
                    this.iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                else
                    this.iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                // A new note that is not restored from a KIV copy gets the last used journal type,
                // the same way as in ProceedNewRecord.
                if ((myFormAction == ARCNFormAction.New) && (!myCN.IsKIV))
                {
                    string lastJournalUsed = DBRegistry.Create(myDBSetting).GetString(new RegistryID.LastSavedID.ARCreditNoteJournalTypeID());
                    DataTable dt = (DataTable)this.lookUpEditJournalType.Properties.DataSource;
                    bool isFound = false;
                    foreach (DataRow row in dt.Rows)
                    {
                        if (row[0].Equals(lastJournalUsed))
                        {
                            isFound = true;
                            break;
                        }
                    }
                    if (isFound)
                    {
                        myCN.JournalType = lastJournalUsed;
                    }
                    this.myMasterRecordUndo.KeepCurrentChanges();
                }
                tabControl1.SelectedTabPage = this.tabPageMain;
                // The setting is in seconds and the timer interval is in milliseconds, so 30
                // seconds becomes 30000 ms. The timer also runs in View mode, but timer1_Tick does
                // nothing there.
                timer1.Interval = Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;
                this.myFormLoading = false;

                if (myCN != null)
                {
                    FormInitializeEventArgs e = new FormInitializeEventArgs(myCN, this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, myFormAction);
                    // The customisation script receives the form and the main panels, grids and
                    // tab control through OnFormInitialize, after loading has finished.
                    myCN.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
                }

                this.sbtnSavePreview.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PREVIEW");
                this.sbtnSavePrint.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PRINT");
                
                LogActivity(dbSetting, cn);
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                this.Close();
            }
        }

        /// <summary>
        /// Marks the form as deactivated unless focus went to the gain/loss dialog or to a custom
        /// form that sets bCustomForm.
        /// </summary>
        private void FormARCNEdit_Deactivate(object sender, EventArgs e)
        {
            if(!bGainLoss && !bCustomForm)
                myFormDeactivated = true;
        }

        /// <summary>
        /// Prints the note's report after checking the print right. The report data is fetched by
        /// DocKey from storage rather than taken from the editing controls.
        /// </summary>
        private void PrintDocument(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            try
            {
                if (!myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PRINT", this)) return;
                ARCreditNoteReportCommand cmd = ARCreditNoteReportCommand.Create(myDBSetting);
                ReportInfo rptInfo = new ReportInfo(Localizer.GetString(ARCNString.ARCN, myCN.DocNo), "AR_CN_DOC_REPORT_PRINT", "AR_CN_DOC_REPORT_EXPORT", "");
                rptInfo.DocType = "RC";
                rptInfo.DocKey = myCN.DocKey;
                ReportTool.PrintReport("AR Credit Note Document", cmd.GetReportDataSource(myCN.DocKey), myDBSetting, e.DefaultReport, cmd.ReportOption, rptInfo);
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Previews the report. Unlike printing, it attaches email and fax details and the
        /// before-print and before-export checks, and it lets the BeforePreviewDocument script turn
        /// off AllowPreview so the preview is skipped.
        /// </summary>
        private void PreviewDocument(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            try
            {
                if (!myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PREVIEW", this)) return;
                ARCreditNoteReportCommand cmd = ARCreditNoteReportCommand.Create(myDBSetting);
                ReportInfo rptInfo = new ReportInfo(Localizer.GetString(ARCNString.ARCN, myCN.DocNo), "AR_CN_DOC_REPORT_PRINT", "AR_CN_DOC_REPORT_EXPORT", "");
                rptInfo.DocType = "RC";
                rptInfo.DocKey = myCN.DocKey;
                rptInfo.EmailAndFaxInfo = ARCreditNoteReportCommand.GetEmailAndFaxInfo(myCN.DocKey, myDBSetting);
                rptInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                rptInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(rptInfo.EmailAndFaxInfo, rptInfo.DocKey);
                myCN.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                // The script's argument object is kept on the report info, so later report steps
                // can reach it.
                rptInfo.Tag = args;

                if (args.AllowPreview) ReportTool.PreviewReport("AR Credit Note Document", cmd.GetReportDataSource(myCN.DocKey), myDBSetting, e.DefaultReport, false, cmd.ReportOption, rptInfo);
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        private void saveButton_Save(object sender, EventArgs e)
        {
            // The SaveRecord code picks the follow-up: 0 only saves, 1 saves then prints, 2 saves
            // then previews.
            this.SaveRecord(0);
        }

        private void saveButton_SavePreview(object sender, EventArgs e)
        {
            this.SaveRecord(2);
        }

        private void saveButton_SavePrint(object sender, EventArgs e)
        {
            this.SaveRecord(1);
        }

        private void viewSourceButton_Click(object sender, EventArgs e)
        {
            // Opens the document this note was raised from. The navigator only shows this button
            // when SourceType is not empty.
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, myCN.SourceType, (long)myCN.SourceKey);
        }

        private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            this.SetWindowCaption();
        }

        /// <summary>
        /// When the past or YTD label is shown, the debit account and to-account-rate columns are
        /// hidden with VisibleIndex -1. Otherwise they return at index 0 and at the saved
        /// myToAccountRateVisibleIndex.
        /// </summary>
        private void labelPastCN_VisibleChanged(object sender, EventArgs e)
        {
            if (labelPastCN.Visible)
            {
                this.gridColumnDebitAcc.VisibleIndex = -1;
                gridColumnToAccountRate.VisibleIndex = -1;
            }
            else
            {
                this.gridColumnDebitAcc.VisibleIndex = 0;
                gridColumnToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;
            }
            // The change-local-net-total button is hidden in View mode. In other modes it shows
            // for a new note, for users with the edit right, or for users without the knock-off
            // right.
            simpleButtonChangeLocalNetTotal.Visible = myFormAction != ARCNFormAction.View
                && (myFormAction == ARCNFormAction.New
                    || myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT", false)
                    || !myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_KNOCK_OFF", false));
        }

        /// <summary>
        /// Saves a KIV copy and closes the form. Pending header and grid edits are first pushed
        /// into the entity, so the copy holds what is on screen.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(this.gridView1);
            GridViewUtils.UpdateData(this.gridView2);

            try
            {
                this.SaveTempDocument("K.I.V.");
                // mySaveKIV makes the next DeleteTempDocument call skip the delete, so the KIV
                // copy just saved is kept.
                mySaveKIV = true;
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Writes an auto-save copy on each tick while the form is visible, not in View mode, and
        /// auto-save is enabled. A failure is written to the error log instead of being shown, so
        /// no message box opens on every tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible && myFormAction != ARCNFormAction.View && Settings.TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    this.SaveTempDocument("Auto-save");
                }
                catch (Exception err)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(err);
                }
            }
        }

        private void editMenu_Popup(object sender, EventArgs e)
        {
            // Saving a KIV copy and pasting are blocked in View and KnockOff modes. Setting the
            // tax date is blocked only in View mode.
            this.barButtonItem1.Enabled = (myFormAction != ARCNFormAction.View) && (myFormAction != ARCNFormAction.KnockOff);
            this.barButtonItemPasteWholeDocument.Enabled = (myFormAction != ARCNFormAction.View) && (myFormAction != ARCNFormAction.KnockOff);
            this.barButtonItemPasteItemDetail.Enabled = (myFormAction != ARCNFormAction.View) && (myFormAction != ARCNFormAction.KnockOff);
            this.iSetTaxDate.Enabled = (myFormAction != ARCNFormAction.View);
        }

        /// <summary>
        /// Stores a copy of the note's data under its DocKey with type RC, the reason text and the
        /// company name shown on the form.
        /// </summary>
        private void SaveTempDocument(string saveReason)
        {
            TempDocument.Create(myDBSetting).Save(myCN.DocKey, "RC", myCN.DocNo, saveReason, this.labelCompanyName.Text, myCN.Data);
        }

        /// <summary>
        /// Removes the temporary copy for this DocKey. Right after a KIV save it skips the delete
        /// once and clears the flag, so a later call deletes as usual.
        /// </summary>
        private void DeleteTempDocument()
        {
            if (mySaveKIV)
            {
                mySaveKIV = false;
                return;
            }
            TempDocument.Create(myDBSetting).Delete(myCN.DocKey);
        }

        private void navigator1_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            try
            {
                // -1 stands for no document found. It also stays -1 for any button type not
                // handled in the switch, and then nothing happens.
                long dockey = -1;
                switch (e.ButtonType)
                {
                    case CYDETOR.Controls.NavigatorButtonType.First:
                        dockey = DocumentHelper.GetFirstDocumentKey(myDBSetting, "ARCN");
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Previous:
                        dockey = DocumentHelper.GetPrevDocumentKey(myDBSetting, "ARCN", this.myCN.DocNo);
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Next:
                        dockey = DocumentHelper.GetNextDocumentKey(myDBSetting, "ARCN", this.myCN.DocNo);
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Last:
                        dockey = DocumentHelper.GetLastDocumentKey(myDBSetting, "ARCN");
                        break;
                }
                if (dockey != -1)
                {
                    ARCNDataAccess dataAccess = ARCNDataAccess.Create(myDBSetting);
                    // Each navigation reloads the whole form in View mode through StartForm, which
                    // rebinds the controls.
                    this.StartForm(ARCNFormAction.View, dataAccess.GetARCN(dockey), myDBSetting);
                }
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // A null result means the dialog closed without picking a debtor, and the current
            // value is then kept.
            string debtorCode = FormFindDebtor.ShowFindDebtorDialog(myDBSetting);
            if (debtorCode != null)
            {
                this.lookUpEditDebtorCode.EditValue = debtorCode;
            }
        }

        /// <summary>
        /// Always cancels the editor's own change, so its value is left as it is. A picked rate is
        /// written to the entity's CurrencyRate instead, and a DBNull pick changes nothing.
        /// </summary>
        private void lookUpEditCurrencyRate_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue != DBNull.Value)
            {
                myCN.CurrencyRate = (decimal)e.NewValue;
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Puts the company name on the clipboard as plain text.
        /// </summary>
        private void btnCopyCompanyName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.Clipboard.SetData(System.Windows.Forms.DataFormats.Text, labelCompanyName.Text);
        }

        /// <summary>
        /// Shows the GL transaction details of the note, and needs a debtor first. In View mode the
        /// saved transactions are read by DocKey. Otherwise they are built from the entity as it is
        /// now, after pending edits have been pushed into it.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(this.gridView1);
            GridViewUtils.UpdateData(this.gridView2);

            if (myCN.DebtorCode.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebtor));
                this.lookUpEditDebtorCode.Focus();
                return;
            }
            string docDesc = Localizer.GetString(ARAPStringId.Code_ARCreditNote, myCN.DocNo);
            string docType = "RC";
            FormTransactionDetails form;
            if (this.myFormAction == ARCNFormAction.View)
            {
                form = new FormTransactionDetails(myDBSetting, docDesc, docType, myCN.DocKey);
            }
            else
            {
                form = new FormTransactionDetails(myDBSetting, docDesc, ARCNDataAccess.Create(myDBSetting).GetGLTrans(myCN));
            }
            try
            {
                form.ShowDialog(this);
            }
            finally
            {
                // The dialog is disposed even if showing it throws.
                form.Dispose();
            }
        }

        /// <summary>
        /// Copies the whole note's data to the clipboard. Only the header binding and the first
        /// grid are flushed before the copy.
        /// </summary>
        private void barButtonItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(this.gridView1);

            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myCN.Data);
        }
        
    }
}
