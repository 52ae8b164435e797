/*
 * Drives the payment edit window by loading a payment entity into the form, configuring the
 * controls from the form action, registry switches and access rights, and handling the commands
 * the user runs on it. StartForm (or ProceedNewRecord, for a follow-on new record) clears old
 * bindings, rebinds controls and sets visibility and enabled state while myFormLoading is raised.
 * Save buttons route to SaveRecord, print and preview build cash book voucher reports from the
 * payment's CBKey, and copy/paste moves the payment DataSet through the clipboard. Two undo
 * trackers, one for the header and one for the detail grid, get a baseline after setup and keep
 * their undo controls' enabled state in step. A timer saves temporary copies, and a worker thread
 * fetches the bank balance for the focused payment method and posts it back to the UI thread.
 */
#region Using directives

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;


using Convert = CYDETOR.Data.Convert;

#endregion

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	public partial class FormAPPaymentEdit : DevExpress.XtraEditors.XtraForm
	{
        #region Private Routines

        #region ProceedNewRecord

        /// <summary>
        /// Reuses the open form for another new payment. It stores the entity, switches the action
        /// to New and rebinds all controls while myFormLoading is raised, then lowers the flag
        /// before the Add button and the undo baselines run.
        /// </summary>
        private void ProceedNewRecord(APPaymentEntity payment)
        {
            myPayment = payment;

            myFormAction = APPaymentFormAction.New;
            myFormLoading = true;

            gridControl2.DataSource = null;

            myDataModified = false;
            // Bindings to the previous payment are stripped from every nested control before
            // BindDataControls binds the new data, so no control keeps a binding from the earlier
            // record.
            ClearDataBinding(this.Controls);
            gridControl1.DataSource = null;
            BindDataControls();

            myFormLoading = false;

            this.tabControl1.SelectedTabPage = this.tabPageMain;

            // Runs the Add button's click handler as if the user had pressed it. This happens
            // after myFormLoading is lowered, so it goes through the normal editing path.
            this.simpleButtonAdd.PerformClick();

            // Both undo trackers keep the state reached after setup and the Add click. Otherwise
            // an Undo could roll the form back past its own initialization.
            myDetailRecordUndo.KeepCurrentChanges();
            myMasterRecordUndo.KeepCurrentChanges();

            this.lookUpEditCreditorCode.Focus();
        }

        #endregion

        #region ClearDataBinding

        /// <summary>
        /// Walks the control tree depth first, clearing each control's DataBindings and then
        /// recursing into its children. Each item is cast to Control in the foreach, so any
        /// non-Control element would throw InvalidCastException.
        /// </summary>
        private void ClearDataBinding(System.Collections.IEnumerable controls)
        {
            foreach (System.Windows.Forms.Control ctrl in controls)
            {
                ctrl.DataBindings.Clear();
                if (ctrl.Controls.Count > 0)
                {
                    ClearDataBinding(ctrl.Controls);
                }
            }
        }

        #endregion

        #region iUndoMaster_ItemClick

        /// <summary>
        /// Undoes header edits and does nothing in View mode. myFormLoading is raised around Undo
        /// so the restored values go in like loaded data, and the flag is lowered again afterwards.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myFormAction == APPaymentFormAction.View)
            {
                return;
            }

            myFormLoading = true;
            myMasterRecordUndo.Undo();
            myFormLoading = false;
        }

        #endregion

        #region simpleButtonUndo_Click

        /// <summary>
        /// Undoes detail grid edits and is ignored in View mode. BeginUpdate and EndUpdate hold
        /// back grid repainting while rows are restored, then the focused row is selected again and
        /// focus returns to the grid.
        /// </summary>
        private void simpleButtonUndo_Click(object sender, EventArgs e)
        {
            if (myFormAction == APPaymentFormAction.View)
            {
                return;
            }

            this.gridView1.BeginUpdate();
            myDetailRecordUndo.Undo();
            this.gridView1.EndUpdate();

            this.gridView1.SelectRow(this.gridView1.FocusedRowHandle);
            this.gridControl1.Focus();
        }

        #endregion

        #region myMasterRecordUndo_CanUndoChanged

        /// <summary>
        /// Keeps the header undo command enabled only while the tracker reports something to undo.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            this.iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

        }

        #endregion

        #region myDetailRecordUndo_CanUndoChanged

        /// <summary>
        /// Keeps the detail Undo button enabled only while the detail tracker can undo.
        /// </summary>
        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            this.simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        #endregion

        #endregion

        #region StartForm

        /// <summary>
        /// Overload that opens the form with a default FormAPPaymentEditOption.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        public void StartForm(APPaymentFormAction action, APPaymentEntity payment, DBSetting dbSetting)
        {
            StartForm(action, payment, dbSetting, new FormAPPaymentEditOption());
        }

        /// <summary>
        /// Main entry point, also called again on the same instance by the navigator. Fields are
        /// stored first because later steps read them. Controls are rebound under myFormLoading,
        /// then visibility and permissions are applied, and the script hook runs last. Any
        /// exception during setup shows its message, sets DialogResult to Abort and closes the
        /// form.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        public void StartForm(APPaymentFormAction action, APPaymentEntity payment, DBSetting dbSetting, FormAPPaymentEditOption editOption)
        {
			// Resets the result so a value left by an earlier run on this instance does not carry
			// over.
			this.DialogResult = DialogResult.None;

            myFormAction = action;
            myPayment = payment;
            myDBSetting = dbSetting;
            myEditOption = editOption;

            try
            {
                myFormLoading = true;

                // The script object created here for this database setting is the one that later
                // receives BeforePreviewDocument.
                myScriptObject = ScriptManager.CreateObject(dbSetting, "APPayment");

                gridControl2.DataSource = null;

                myDataModified = false;
                ClearDataBinding(this.Controls);
                gridControl1.DataSource = null;
                // The creditor lookup is cleared to DBNull before rebinding, so it does not show
                // the previous payment's creditor while the new binding is set up.
                lookUpEditCreditorCode.EditValue = DBNull.Value;
                BindDataControls();

                // The "after save" checkbox appears only for new payments, and only when the edit
                // option asks for it.
                bool showProceedNewPayment = (myFormAction == APPaymentFormAction.New) && myEditOption.ShowProceedNewPayment;
                checkEditAfterSave.Visible = showProceedNewPayment;

                SwitchFormMode((myFormAction == APPaymentFormAction.View) ? FormMode.View : FormMode.Edit);

                if (myFormAction == APPaymentFormAction.Edit)
                {
                    SetupControls();
                }

                // View Source is shown only for saved payments that record a non-empty SourceType.
                viewSourceButton.Visible = myFormAction != APPaymentFormAction.New && 
                    myPayment.SourceType.Length > 0;


                DBRegistry reg = DBRegistry.Create(myDBSetting);

                gridColumnPaymentBy.Visible = reg.GetBoolean(new RegistryID.Misc.ShowPaymentBy());
                gridColumnFloatDay.Visible = reg.GetBoolean(new RegistryID.Misc.ShowFloatDay());
                
                bool showWithholdingTaxCols = reg.GetBoolean(new RegistryID.WithholdingTax.EnableWithholdingTax());
                // The chained assignment applies one registry flag to three settings: the
                // withholding tax column's Visible, and the customization-form flag of both
                // withholding tax columns.
                gridColumnWithholdingTax.Visible = gridColumnWithholdingTax.OptionsColumn.ShowInCustomizationForm = gridColumnWithholdingTaxDetail.OptionsColumn.ShowInCustomizationForm = showWithholdingTaxCols;

                // RCHQ columns are forced visible if any live detail row has IsRCHQ set; otherwise
                // the registry switch decides. Deleted rows are skipped because reading a field
                // from a deleted DataRow's current version throws DeletedRowInaccessibleException.
                bool showRCHQCols = false;
                foreach (DataRow drtl in myPayment.APPaymentDTLTable.Rows)
                {
                    if (drtl.RowState != DataRowState.Deleted)
                    {
                        if (Convert.TextToBoolean(drtl["IsRCHQ"]))
                        {
                            showRCHQCols = true;
                            break;
                        }
                    }
                }
                if (!showRCHQCols)
                {
                    showRCHQCols = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.ShowRCHQCols());
                }
                gridColumnIsRCHQ.Visible = showRCHQCols;
                gridColumnRCHQDate.Visible = showRCHQCols;

                // The document number format picker is shown only for new payments. It is hidden
                // when voucher numbers follow the first payment method; otherwise it is shown only
                // to users holding AP_PMT_EDIT_DOCNO.
                if (myFormAction == APPaymentFormAction.New)
                {
                    if (DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.PaymentVoucherNoFollowFirstPaymentMethod()))
                    {
                        this.lookUpEditDocNoFormat.Visible = false;
                    }
                    else
                    {
                        this.lookUpEditDocNoFormat.Visible = myPayment.UserAuthentication.AccessRight.IsAccessible(
                            "AP_PMT_EDIT_DOCNO", false);
                    }
                }
                else
                {
                    this.lookUpEditDocNoFormat.Visible = false;
                }

                SetWindowCaption();

                // Escape maps to Close in View mode and to Cancel when editing.
                this.CancelButton = myFormAction == APPaymentFormAction.View ? this.sbtnClose : this.sbtnCancel;
                this.sbtnCancelDoc.Text = myPayment.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);

                // Restores the user's saved form settings after the column visibility above has
                // been set.
                CYDETOR.TelroNex.FormUtils.FormSettings.Load("FormAPPaymentEdit.setting", this, false);

                // Past payment takes priority over YTD. A payment flagged as both shows only the
                // past-payment label.
                if (myPayment.IsPastPayment)
                {
                    this.labelPastPayment.Text = Localizer.GetString(ARAPStringId.Code_PastPayment);
                    this.labelPastPayment.Visible = true;
                }
                else if (myPayment.IsYTDPayment)
                {
                    this.labelPastPayment.Text = Localizer.GetString(ARAPStringId.Code_YTDPayment);
                    this.labelPastPayment.Visible = true;
                }
                else
                {
                    this.labelPastPayment.Visible = false;
                }

                this.labelCancelled.Visible = myPayment.Cancelled;

                // The creditor is locked once any refund or knock-off amount exists, while
                // currency, rates, project and department lock on a refund alone. For example,
                // RefundAmt 0 and KnockOffAmt 50 disables the creditor lookup but leaves currency
                // editable.
                this.lookUpEditCreditorCode.Enabled = myPayment.RefundAmt == 0 && myPayment.KnockOffAmt == 0;
                this.lookUpEditCurrencyCode.Enabled = myPayment.RefundAmt == 0;
                this.textEditToCreditorRate.Enabled = myPayment.RefundAmt == 0;
                this.textEditToHomeRate.Enabled = myPayment.RefundAmt == 0;
                this.lookUpEditProjNo.Enabled = myPayment.RefundAmt == 0;
                this.lookUpEditDeptNo.Enabled = myPayment.RefundAmt == 0;
                this.labelOfRefundAmt.Visible = myPayment.RefundAmt > 0;
                this.textRefundAmt.Visible = myPayment.RefundAmt > 0;

                // Two access rights, named by AccessRightStringId values, gate the bank charge tax
                // columns. The rate needs one right, and the tax type needs the other plus the
                // entity's IsAllowRunTaxType.
                bool canEditWHTaxType = myPayment.UserAuthentication.AccessRight.IsAccessible(((AccessRightStringId)2668).ToString());
                bool canEditWHTaxFullyOffset = myPayment.UserAuthentication.AccessRight.IsAccessible(((AccessRightStringId)2670).ToString());
                gridColumnBankChargeTaxRate.OptionsColumn.AllowEdit = canEditWHTaxFullyOffset;
                gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myPayment.IsAllowRunTaxType && canEditWHTaxType;

                // For new payments not flagged IsKIV, pending grid edits are committed first. If
                // the detail table is empty, one detail row is created and selected and becomes
                // the detail undo baseline. The header baseline is taken in either case.
                if (myFormAction == APPaymentFormAction.New && !myPayment.IsKIV)
                {
                    CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);

                    if (myPayment.APPaymentDTLTable.Rows.Count == 0)
                    {
                        BeginGridUpdate();
                        APPaymentDTLEntity detail = myPayment.NewDetail();
                        EndGridUpdate();

                        this.SelectRecord(detail.DtlKey);

                        myDetailRecordUndo.KeepCurrentChanges();
                    }

                    myMasterRecordUndo.KeepCurrentChanges();
                }

                this.tabControl1.SelectedTabPage = this.tabPageMain;

                // AutoSaveSeconds is converted to milliseconds, so 60 gives an interval of 60000.
                // The timer runs in every mode, and timer1_Tick checks the mode itself.
                this.timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                this.timer1.Enabled = true;

                // Uses the focused detail row's payment method, or an empty string when no row is
                // focused, which hides the balance label.
                DataRow drtl2 = gridView1.GetDataRow(gridView1.FocusedRowHandle);
                ShowCurrentBankAccountBalance(drtl2 == null ? "" : drtl2["PaymentMethod"].ToString());

                // The local payment button needs a non-View form and a creditor currency different
                // from the local currency. It is also hidden in Edit mode for a user who has
                // AP_PMT_KNOCK_OFF but lacks AP_PMT_EDIT.
                simpleButtonChangeLocalPayment.Visible = myFormAction != APPaymentFormAction.View && myCreditorCurrencyCode != myPayment.GeneralSetting.LocalCurrencyCode
                    && !(myFormAction == APPaymentFormAction.Edit
                        && !myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT", false)
                        && myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_KNOCK_OFF", false));

                // The loading flag is lowered before the OnFormInitialize script runs, so anything
                // the script changes is not under the loading flag.
                myFormLoading = false;

                if (myPayment != null)
                {
                    FormInitializeEventArgs ex = new FormInitializeEventArgs(
                        myPayment, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                    // The script receives the form and an argument object carrying the payment,
                    // the main panel, both grids, the tab control and the current action.
                    myPayment.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), ex.GetType() }, this, ex);
                }

                // Save-and-preview and save-and-print follow the report preview and print rights
                // respectively.
                sbtnSavePreview.Enabled = myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_DOC_REPORT_PREVIEW");
                sbtnSavePrint.Enabled = myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_DOC_REPORT_PRINT");

                this.LogActivity(dbSetting, payment);
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        #endregion

        #region FormAPPaymentEdit_Deactivate

        /// <summary>
        /// Records that the form lost activation, except while bGainLoss or bCustomForm is set.
        /// </summary>
        private void FormAPPaymentEdit_Deactivate(object sender, EventArgs e)
        {
            if (!bGainLoss && !bCustomForm)
                myFormDeactivated = true;
        }

        #endregion

        #region PrintDocument

        /// <summary>
        /// Prints the cash book payment voucher for this payment's CBKey, using the report option
        /// and the email/fax details taken from the payment's DocKey. If the print right check
        /// fails, it returns without printing, and other failures are shown as messages.
        /// </summary>
        private void PrintDocument(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            try
            {
                if (!myPayment.UserAuthentication.AccessRight.IsAccessible(
                    "AP_PMT_DOC_REPORT_PRINT", this))
                {
                    return;
                }

                APPaymentReportCommand apPaymentReportCommand = APPaymentReportCommand.Create(myDBSetting);
                CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand.Create(
                    myDBSetting, null, apPaymentReportCommand.ReportOption).PrintPaymentVoucher(
                    Convert.ToInt64(myPayment.CBKey), e.DefaultReport, 
                    APPaymentReportCommand.GetEmailAndFaxInfo(myPayment.DocKey, myDBSetting));
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        #endregion

        #region PreviewDocument

        /// <summary>
        /// Previews the cash book voucher for CBKey. When the printed-document access policy is on
        /// and the voucher has already been printed, the user also needs GL_CB_PRINTED_PREVIEW.
        /// </summary>
        private void PreviewDocument(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            try
            {
                if (!myPayment.UserAuthentication.AccessRight.IsAccessible(
                    "AP_PMT_DOC_REPORT_PREVIEW", this))
                {
                    return;
                }

                APPaymentReportCommand apPaymentReportCommand = APPaymentReportCommand.Create(myDBSetting);
                CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand cashBookReportCommand = CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand.Create(
                    myDBSetting, null, apPaymentReportCommand.ReportOption);
                long cbKey = Convert.ToInt64(myPayment.CBKey);

                if (TelroNex.SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CB", cbKey) > 0)
                    {
                        if (!myPayment.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW",
                            CYDETOR.Localization.Localizer.GetString(BaseStringId.Caption_PrintedDocument)))
                        {
                            return;
                        }
                    }
                }

                // The report info carries the cash book print and export right codes. It also
                // tells the report to update the print count on the CB table for this key.
                CYDETOR.TelroNex.Report.ReportInfo info = new CYDETOR.TelroNex.Report.ReportInfo(
                    Localizer.GetString(CYDETOR.TelroNex.GL.CashBook.CashBookString.CashBookVoucher, ""),
                    "GL_CB_DOC_REPORT_PRINT",
                    "GL_CB_DOC_REPORT_EXPORT",
                    "");
                info.UpdatePrintCountTableName = "CB";
                info.EmailAndFaxInfo = APPaymentReportCommand.GetEmailAndFaxInfo(myPayment.DocKey, myDBSetting);
                info.DocKey = cbKey;
                info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                // The script's BeforePreviewDocument handler can veto the preview by clearing
                // AllowPreview. The event object is kept in info.Tag so the report code can reach
                // it later.
                BeforePreviewDocumentEventArgs evt = new BeforePreviewDocumentEventArgs(info.EmailAndFaxInfo, info.DocKey);
                this.myScriptObject.RunMethod("BeforePreviewDocument", new System.Type[] { evt.GetType() }, evt);
                info.Tag = evt;
                if (evt.AllowPreview)
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Payment Voucher",
                        cashBookReportCommand.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { cbKey }),
                        myDBSetting, e.DefaultReport, false, 
                        apPaymentReportCommand.ReportOption, 
                        info);
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        #endregion

        #region saveButton_Save

        /// <summary>
        /// Save, save-and-preview and save-and-print all go through SaveRecord and differ only in
        /// the SaveDocAction passed.
        /// </summary>
        private void saveButton_Save(object sender, System.EventArgs e)
        {
            SaveRecord(SaveDocAction.Save);
        }

        #endregion

        #region saveButton_SavePreview

        private void saveButton_SavePreview(object sender, System.EventArgs e)
        {
            this.SaveRecord(SaveDocAction.SavePreview);
        }

        #endregion

        #region saveButton_SavePrint

        private void saveButton_SavePrint(object sender, System.EventArgs e)
        {
            this.SaveRecord(SaveDocAction.SavePrint);
        }

        #endregion

        #region viewSourceButton_Click

        /// <summary>
        /// Opens the document this payment was generated from, using its SourceType and SourceKey.
        /// </summary>
        private void viewSourceButton_Click(object sender, System.EventArgs e)
        {
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting,
                myPayment.SourceType, Convert.ToInt64(myPayment.SourceKey));
        }
        #endregion

        #region editMenu_Popup

        /// <summary>
        /// The RCHQ menu check is ticked only when both RCHQ columns are visible. Keep-in-view and
        /// both paste commands are disabled in View mode.
        /// </summary>
        private void editMenu_Popup(object sender, EventArgs e)
        {
            barItemRCHQ.Checked = gridColumnIsRCHQ.Visible && gridColumnRCHQDate.Visible;
            barButtonItem1.Enabled = (myFormAction != APPaymentFormAction.View);
            barButtonItemPasteWholeDocument.Enabled = (myFormAction != APPaymentFormAction.View);
            barButtonItemPasteItemDetail.Enabled = (myFormAction != APPaymentFormAction.View);
        }

        #endregion

        #region barItemRCHQ_ItemClick

        /// <summary>
        /// Shows or hides both RCHQ columns together, following the menu check.
        /// </summary>
        private void barItemRCHQ_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            gridColumnIsRCHQ.Visible = gridColumnRCHQDate.Visible = barItemRCHQ.Checked;
        }

        #endregion

        #region barButtonItem1_ItemClick

        /// <summary>
        /// Keeps the document in view. Pending edits in the header binding and both grids are
        /// committed so the saved copy is current. The copy is saved as a temporary document,
        /// mySaveKIV is set so the next DeleteTempDocument call keeps it, and the form closes with
        /// Abort. Only DataAccessException is caught.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView2);
            try
            {
                SaveTempDocument("K.I.V.");

                mySaveKIV = true;

                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }

        }

        #endregion

        #region timer1_Tick

        /// <summary>
        /// Auto-save runs only while the form is visible, not in View mode and when enabled in
        /// settings. Failures are written to the error log instead of being shown, so a tick never
        /// interrupts the user.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible && myFormAction != APPaymentFormAction.View && TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (System.Exception ex)
                {
                    CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        #endregion

        #region SaveTempDocument

        /// <summary>
        /// The temporary copy is keyed by the payment's DocKey under type "PP" and stores the doc
        /// number, reason, company name shown on the form and the whole payment DataSet.
        /// </summary>
        private void SaveTempDocument(string saveReason)
        {
            TempDocument.Create(myDBSetting).Save(myPayment.DocKey, "PP", 
                myPayment.DocNo, saveReason, labelCompanyName.Text, myPayment.Data);    
        }

        #endregion

        #region DeleteTempDocument

        /// <summary>
        /// Works as a one-shot skip: right after a keep-in-view save, the first call only clears
        /// mySaveKIV and keeps the temporary copy, and later calls delete it.
        /// </summary>
        private void DeleteTempDocument()
        {
            if (mySaveKIV)
            {
                mySaveKIV = false;
                return;
            }

            TempDocument.Create(myDBSetting).Delete(myPayment.DocKey);
        }

        #endregion

        #region navigator1_ButtonClick

        /// <summary>
        /// Moves to the first, previous, next or last payment; previous and next are found relative
        /// to the current DocNo. A key of -1 means nothing was found, or the button was not one of
        /// the four, and leaves the form unchanged. Otherwise the same form is restarted in View
        /// mode on the loaded payment.
        /// </summary>
        private void navigator1_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            try
            {
                long key = -1;
                switch(e.ButtonType)
                {
                    case CYDETOR.Controls.NavigatorButtonType.First:
                        key = CYDETOR.TelroNex.Data.DocumentHelper.GetFirstDocumentKey(myDBSetting, "APPayment");
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Prior:
                        key = CYDETOR.TelroNex.Data.DocumentHelper.GetPrevDocumentKey(myDBSetting, "APPayment", myPayment.DocNo);
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Next:
                        key = CYDETOR.TelroNex.Data.DocumentHelper.GetNextDocumentKey(myDBSetting, "APPayment", myPayment.DocNo);
                         break;
                    case CYDETOR.Controls.NavigatorButtonType.Last:
                        key = CYDETOR.TelroNex.Data.DocumentHelper.GetLastDocumentKey(myDBSetting, "APPayment");
                        break;
                }
                if (key != -1)
                {
                    APPaymentDataAccess data = APPaymentDataAccess.Create(myDBSetting);
                    this.StartForm(APPaymentFormAction.View, data.GetAPPayment(key), myDBSetting);
                }
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        #endregion

        #region searchButton_Click

        /// <summary>
        /// A null result from the find dialog means nothing was chosen, and the lookup is left as
        /// it was.
        /// </summary>
        private void searchButton_Click(object sender, System.EventArgs e)
        {
            string creditorCode = FormFindCreditor.ShowFindCreditorDialog(myDBSetting);

            if (creditorCode != null)
                lookUpEditCreditorCode.EditValue = creditorCode;
        }

        #endregion

        #region btnCopyCompanyName_ItemClick

        private void btnCopyCompanyName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Puts the company name label's text on the clipboard as plain text.
            Clipboard.SetData(DataFormats.Text, this.labelCompanyName.Text);
        }

        #endregion

        #region lookUpEditDocNoFormat_EditValueChanged

        private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        #endregion

        #region barButtonItem2_ItemClick

        /// <summary>
        /// Shows the ledger transactions for this payment after committing pending edits, and a
        /// creditor is required first. In View mode the saved transactions are looked up by DocKey
        /// and type "PP". Otherwise they are built from the unsaved payment through GetGLTrans. The
        /// dialog is disposed when it closes.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView2);

            if (myPayment.CreditorCode.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return;
            }

            string transDesc = Localizer.GetString(ARAPStringId.Code_APPayment, myPayment.DocNo);
            string docType = "PP";

            FormTransactionDetails form = null;
            if (myFormAction == APPaymentFormAction.View)
            {
                form = new FormTransactionDetails(myDBSetting, transDesc, docType, myPayment.DocKey);
            }
            else
            {
                form = new FormTransactionDetails(myDBSetting, transDesc, APPaymentDataAccess.Create(myDBSetting).GetGLTrans(myPayment));
            }
            using (form)
            {
                form.ShowDialog(this);
            }
        }

        #endregion

        #region ShowCurrentBankAccountBalance

        /// <summary>
        /// Hides the balance label when there is no payment method or the user lacks
        /// SYS_BHV_VIEW_BANK_BALANCE. Otherwise any lookup thread still running is aborted, with
        /// errors ignored, and a new thread is started with the payment method as its argument.
        /// </summary>
        private void ShowCurrentBankAccountBalance(string paymentMethod)
        {
            if (paymentMethod.Length == 0)
            {
                this.labelBankBalance.Visible = false;
            }
            else if (!myPayment.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_BANK_BALANCE", false))
            {
                labelBankBalance.Visible = false;
            }
            else
            {
                if (myShowBankBalanceThread != null && myShowBankBalanceThread.ThreadState == System.Threading.ThreadState.Running)
                {
                    try
                    {
                        myShowBankBalanceThread.Abort();
                    }
                    catch
                    {
                    }
                }

                myShowBankBalanceThread = new System.Threading.Thread(CalculateAndShowCurrentBankAccountBalance);
                myShowBankBalanceThread.Start(paymentMethod);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The label is changed only inside the delegate passed to
        /// BeginInvoke, because WinForms controls must be touched on the thread that created them.
        /// A null balance hides the label, and any exception is swallowed, leaving the label as it
        /// was.
        /// </summary>
        private void CalculateAndShowCurrentBankAccountBalance(object data)
        {
            try
            {
                string paymentMethod = data.ToString();
                string bankBalance = CYDETOR.TelroNex.GL.AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, paymentMethod);
                Action action = delegate()
                {
                    if (bankBalance == null)
                    {
                        this.labelBankBalance.Visible = false;
                    }
                    else
                    {
                        this.labelBankBalance.Text = bankBalance;
                        this.labelBankBalance.Visible = true;
                    }
                };
                this.BeginInvoke(action);
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Commits the header binding and the detail grid, then puts the whole payment DataSet on
        /// the clipboard.
        /// </summary>
        private void barButtonItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);

            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myPayment.Data);
        }

        /// <summary>
        /// Copies the header with only the selected detail rows. Every other live detail row is
        /// deleted from a copy of the DataSet, leaving myPayment's own table untouched. For
        /// example, with five live rows and two selected, three are deleted in the copy.
        /// </summary>
        private void barButtonItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);

            int[] rowHandles = gridView1.GetSelectedRows();
            ArrayList selectedDetails = new ArrayList();
            for (int i = 0; i < rowHandles.Length; i++)
            {
                DataRow drtl = gridView1.GetDataRow(rowHandles[i]);
                selectedDetails.Add(drtl);
            }

            ArrayList rowsToBeDeleted = new ArrayList();
            foreach (DataRow drtl in myPayment.APPaymentDTLTable.Rows)
            {
                if (drtl.RowState != DataRowState.Deleted && !selectedDetails.Contains(drtl))
                {
                    rowsToBeDeleted.Add(drtl);
                }
            }

            DataSet data = myPayment.Data.Copy();

            foreach (DataRow drtl in rowsToBeDeleted)
            {
                data.Tables["APPaymentDTL"].Select("DtlKey=" + drtl["DtlKey"] as string)[0].Delete();
            }

            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(data);
        }

        /// <summary>
        /// Pastes a whole payment DataSet from the clipboard; anything else is ignored. Undo
        /// capture is paused during the import, and the result is then saved as one undo state. The
        /// finally block makes sure capture resumes even if ImportData throws.
        /// </summary>
        private void barButtonItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IDataObject obj = Clipboard.GetDataObject();
            if (obj.GetDataPresent(typeof(DataSet)))
            {
                DataSet data = (DataSet)obj.GetData(typeof(DataSet));

                myDetailRecordUndo.PauseCapture();
                try
                {
                    myPayment.ImportData(data, true);
                }
                finally
                {
                    myDetailRecordUndo.SaveState();
                    myDetailRecordUndo.ResumeCapture();
                }
            }
        }

        /// <summary>
        /// Same as the whole-document paste, except ImportData gets false as its second argument.
        /// </summary>
        private void barButtonItemPasteItemDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IDataObject obj = Clipboard.GetDataObject();
            if (obj.GetDataPresent(typeof(DataSet)))
            {
                DataSet data = (DataSet)obj.GetData(typeof(DataSet));

                myDetailRecordUndo.PauseCapture();
                try
                {
                    myPayment.ImportData(data, false);
                }
                finally
                {
                    myDetailRecordUndo.SaveState();
                    myDetailRecordUndo.ResumeCapture();
                }
            }
        }

        /// <summary>
        /// A key of -1 means no payment was chosen. The chosen payment is loaded and imported with
        /// the same flag as a whole-document paste, and errors are shown without an owner window.
        /// </summary>
        private void barButtonItemCopyFromOtherPayment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            long key = FormAPPaymentList.ShowFindAPPaymentDialog(myDBSetting);
            if (key == -1)
            {
                return;
            }

            try
            {
                APPaymentEntity entity = APPaymentDataAccess.Create(myDBSetting).GetAPPayment(key);
                myPayment.ImportData(entity.Data, true);
            }
            catch(Exception err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        /// <summary>
        /// Needs the AP_PMT_NEW right. Pending edits are committed, then a fresh payment entity
        /// imports this payment's data and opens in a separate thread form, with arguments that
        /// match the three-parameter StartForm overload.
        /// </summary>
        private void barButtonItemCopyToNewPayment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_NEW", true))
            {
                return;
            }

            textEditDocNo.BindingManager.EndCurrentEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView2);

            try
            {
                APPaymentEntity newPayment = APPaymentDataAccess.Create(myDBSetting).NewAPPayment();
                newPayment.ImportData(myPayment.Data, true);

                new CYDETOR.Application.ThreadForm(typeof(FormAPPaymentEdit).AssemblyQualifiedName,
                    new object[] { APPaymentFormAction.New, newPayment, myDBSetting }).Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            // Copying from another payment is unavailable in View mode.
            barButtonItemCopyFromOtherPayment.Enabled = (myFormAction != APPaymentFormAction.View);
        }

        #region simpleButtonChangeLocalPayment_Click

        /// <summary>
        /// Edits the local payment amount in a dialog. The entity is updated only when the user
        /// confirms with OK and the amount actually changed.
        /// </summary>
        private void simpleButtonChangeLocalPayment_Click(object sender, System.EventArgs e)
        {
            using (FormSetLocalPayment form = new FormSetLocalPayment(myDBSetting))
            {
                form.LocalPayment = myPayment.LocalPaymentAmt;
                if (form.ShowDialog() == DialogResult.OK && form.LocalPayment != myPayment.LocalPaymentAmt)
                {
                    myPayment.LocalPaymentAmt = form.LocalPayment;
                }
            }
        }

        #endregion

        private void labelPastPayment_VisibleChanged(object sender, EventArgs e)
        {
            // Whenever the past-payment label's visibility changes, the local payment button
            // follows the visibility of the local payment amount field and stays hidden in View
            // mode. This can override the visibility set in StartForm.
            this.simpleButtonChangeLocalPayment.Visible = this.textLocalPaymentAmt.Visible && (myFormAction != APPaymentFormAction.View);
        }

        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 in the doc number box opens the format picker, but only when the
            // picker is visible. The key is marked handled so the text box does not also act on
            // it.
            if ((e.Control && e.KeyCode == Keys.Down) || (e.KeyCode == Keys.F4))
            {
                if (lookUpEditDocNoFormat.Visible)
                {
                    this.lookUpEditDocNoFormat.ShowPopup();
                    lookUpEditDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow row = ((GridView)sender).GetDataRow(e.RowHandle);
            if (row != null)
            {
                // Colours a detail row's cells red when the bank transactions for its DtlKey
                // include one with a bank statement date.
                if (Convert.ToInt32(
                    myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM BankTrans WHERE DtlKey = ? AND BankStatementDate IS NOT NULL", 
                    Convert.ToInt64(row["DtlKey"]))) > 0)
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Opens the document behind the double-clicked row, by its Type and DocKey. It returns
        /// early on an empty grid or when no data row is focused, and the direct cast requires
        /// DocKey to hold an Int64.
        /// </summary>
        private void gridView2_DoubleClick(object sender, EventArgs e)
        {
            if (this.gridView2.RowCount == 0)
            {
                return;
            }

            DataRow dr = gridView2.GetDataRow(gridView2.FocusedRowHandle);
            if (dr == null)
            {
                return;
            }

            string type = dr["Type"].ToString();
            long key = (long)dr["DocKey"];
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, type, key, false);
        }
    }
}//APPayment namespace
