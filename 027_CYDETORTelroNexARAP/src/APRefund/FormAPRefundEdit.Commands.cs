/*
 * Drives the refund edit form's commands. StartForm resets bindings and grids, then uses registry
 * settings and access rights to decide which columns, buttons and labels show. For a new refund it
 * adds a first detail row, then starts the auto-save timer and lets the refund's script object
 * adjust the form. The handlers that follow send save modes to SaveRecord and print or preview the
 * cash book receipt keyed by the refund's CBKey. They also move the refund's DataSet through the
 * clipboard and reload other refunds in view mode from the navigator. Temporary copies are written
 * by the timer and the KIV command, and DeleteTempDocument skips one deletion after a KIV save.
 * The bank balance label is filled from a background thread through BeginInvoke, and all handlers
 * read the myRefund, myDBSetting and myFormAction fields that StartForm sets.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;

using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Controls;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
	public partial class FormAPRefundEdit : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Entry point for each document shown in this form; the navigator calls it again on the
        /// same instance, so every step below resets what a previous document left behind before
        /// binding the new refund.
        /// </summary>
        [StartThreadForm]
        public void StartForm(APRefundFormAction action, APRefundEntity refund, DBSetting dbSetting, FormAPRefundEditOption editOption)
        {
            // Cleared so a result left by an earlier run of the form does not carry over to this
            // document.
            this.DialogResult = DialogResult.None;
            this.myFormAction = action;
            this.myRefund = refund;
            this.myDBSetting = dbSetting;
            this.myEditOption = editOption;

            try
            {
                // Raised for the whole setup and lowered again before the script hook runs, so
                // code that checks it can tell setup changes from user edits.
                myFormLoading = true;

                // Data sources and bindings from the previous document are dropped before
                // BindDataControls binds the new refund, so no control stays attached to the old
                // entity after navigation.
                gridControl2.DataSource = null;

                myDataModified = false;

                ClearDataBinding(this.Controls);

                gridControl1.DataSource = null;

                lookUpEditCreditorCode.EditValue = DBNull.Value;

                BindDataControls();

                // The "proceed with a new refund after save" check box only makes sense for new
                // documents, and even then only when the caller's edit option asks for it.
                bool toShow = (myFormAction == APRefundFormAction.New) && myEditOption.ShowProceedNewRefund;
                this.checkEditAfterSave.Visible = toShow;
                // Only the View action gives view mode; New and Edit both open in edit mode.
                SwitchFormMode(myFormAction == APRefundFormAction.View ? Mode.View : Mode.Edit);


                // Only existing documents can be limited to knock-off work, so the rights-based
                // read-only setup runs only for Edit.
                if (myFormAction == APRefundFormAction.Edit)
                {
                    SetupControls();
                }

                DBRegistry reg = DBRegistry.Create(myDBSetting);

                gridColumnPaymentBy.Visible = reg.GetBoolean(new RegistryID.Misc.ShowPaymentBy());

                gridColumnFloatDay.Visible = reg.GetBoolean(new RegistryID.Misc.ShowFloatDay());

                // One registry flag sets both withholding tax columns' presence in the
                // customization form and the local flag. Only the main column's visibility follows
                // it, so the detail column stays hidden unless the user adds it.
                bool enableWithholdingTax = gridColumnWithholdingTax.OptionsColumn.ShowInCustomizationForm = gridColumnWithholdingTaxDetail.OptionsColumn.ShowInCustomizationForm = reg.GetBoolean(new RegistryID.WithholdingTax.EnableWithholdingTax());
                gridColumnWithholdingTax.Visible = enableWithholdingTax;

                // The bounced cheque columns are shown when any live detail row is already flagged
                // IsRCHQ. Deleted rows are skipped because reading fields of a deleted DataRow
                // throws.
                bool hasBouncedChequeRecord = false;
                foreach (DataRow detRow in myRefund.APRefundDTLTable.Rows)
                {
                    if (detRow.RowState != DataRowState.Deleted)
                    {
                        if (CYDETOR.Data.Convert.TextToBoolean(detRow["IsRCHQ"]))
                        {
                            hasBouncedChequeRecord = true;
                            break;
                        }
                    }
                }
                // With no flagged row, the ShowRCHQCols registry setting decides instead.
                if (!hasBouncedChequeRecord)
                {
                    hasBouncedChequeRecord = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.ShowRCHQCols());
                }

                // Both bounced cheque columns share the same visibility, which the edit menu later
                // reads back to set its check mark.
                gridColumnIsRCHQ.Visible = gridColumnRCHQDate.Visible = enableWithholdingTax = hasBouncedChequeRecord;

                // The document number format picker only applies to new refunds. It stays hidden
                // when the registry makes voucher numbers follow the first payment method, and
                // otherwise needs the AP_RF_EDIT_DOCNO right.
                if (myFormAction == APRefundFormAction.New)
                {
                    if (CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.ReceiptVoucherNoFollowFirstPaymentMethod()))
                    {
                        lookUpEditDocNoFormat.Visible = false;
                    }
                    else
                    {
                        lookUpEditDocNoFormat.Visible = myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_EDIT_DOCNO", false);
                    }
                }
                else
                {
                    lookUpEditDocNoFormat.Visible = false;
                }

                SetWindowCaption();


                // Escape maps to Close in view mode and to Cancel while editing.
                this.CancelButton = myFormAction == APRefundFormAction.View ? this.sbtnClose : this.sbtnCancel;
                // The same button toggles, so its caption shows the opposite of the current
                // cancelled state.
                sbtnCancelDoc.Text = myRefund.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);

                CYDETOR.TelroNex.FormUtils.FormSettings.Load("FormAPRefundEdit.setting", this, false);

                // A past refund label wins over the year-to-date label when both flags are set.
                if (myRefund.IsPastRefund)
                {
                    labelPastRefund.Text = Localizer.GetString(ARAPStringId.Code_PastRefund);
                    labelPastRefund.Visible = true;
                }
                else if (myRefund.IsYTDRefund)
                {
                    labelPastRefund.Text = Localizer.GetString(ARAPStringId.Code_YTDRefund);
                    labelPastRefund.Visible = true;
                }
                else
                {
                    labelPastRefund.Visible = false;
                }

                labelCancelled.Visible = myRefund.Cancelled;

                // Once any amount is knocked off, the creditor is locked. A KnockOffAmt of 0 keeps
                // the lookup enabled; any other value disables it.
                lookUpEditCreditorCode.Enabled = myRefund.KnockOffAmt == 0;

                bool hasBankTranEditRight = myRefund.UserAuthentication.AccessRight.IsAccessible(ARAPAccessRightID.ARAPMisc_EditBankTran.ToString());
                bool hasBankChargeEditRight = myRefund.UserAuthentication.AccessRight.IsAccessible(EnterpriseMisc.BankChargeTaxEditAccessRightID.ToString());

                // The bank charge tax rate needs only the bank charge tax right. The tax type also
                // needs the refund to allow running tax types and the bank transaction edit right.
                this.gridColumnBankChargeTaxRate.OptionsColumn.AllowEdit = hasBankChargeEditRight;
                this.gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myRefund.IsAllowRunTaxType && hasBankTranEditRight;

                // A new refund that is not a KIV document gets one empty detail row if it has
                // none. Pending grid edits are committed first so the row count is current. The
                // insert is wrapped in BeginGridUpdate/EndGridUpdate, and the new row is focused
                // by its DtlKey.
                if (myFormAction == APRefundFormAction.New && myRefund.IsKIV == false)
                {
                    GridViewUtils.UpdateData(gridView1);
                    if (myRefund.APRefundDTLTable.Rows.Count == 0)
                    {
                        BeginGridUpdate();
                        APRefundDTLEntity newRecord = myRefund.NewDetail();
                        EndGridUpdate();
                        this.SelectRecord(newRecord.DtlKey);
                        // The seeded row and the master data are handed to the undo helpers as
                        // already kept, before the user makes any change.
                        myDetailRecordUndo.KeepCurrentChanges();
                    }
                    myMasterRecordUndo.KeepCurrentChanges();
                }

                tabControl1.SelectedTabPage = tabPageMain;

                // The setting is in seconds and the timer in milliseconds: 60 seconds gives an
                // interval of 60000. The timer runs in every mode; the tick itself checks the mode
                // and the auto-save switch.
                timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                // The balance is shown for the focused detail row's payment method; with no
                // focused row an empty string is passed, which hides the label.
                DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
                this.ShowCurrentBankAccountBalance(row == null ? "" : row["PaymentMethod"].ToString());

                // Shown only when editing, the creditor's currency differs from the local
                // currency, and the user is not in the knock-off-only case. That case is Edit with
                // AP_RF_KNOCK_OFF but without AP_RF_EDIT, where SetupControls also hides this
                // button.
                simpleButtonChangeLocalPayment.Visible = myFormAction != APRefundFormAction.View && myCreditorCurrencyCode != myRefund.GeneralSetting.LocalCurrencyCode
                    && !(myFormAction == APRefundFormAction.Edit
                        && !myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_EDIT", false)
                        && myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_KNOCK_OFF", false));

                myFormLoading = false;

                // script
                if (myRefund != null)
                {
                    // The script hook receives the form and the main panel, both grids, the tab
                    // control and the action. This lets it change the layout after all built-in
                    // setup is done.
                    FormInitializeEventArgs initializeArgs = new FormInitializeEventArgs(myRefund,
                                this.panelControl1,
                                this.gridControl1,
                                this.gridControl2,
                                this.tabControl1,
                                myFormAction);

                    // RunMethod is given the parameter types (object, FormInitializeEventArgs)
                    // along with the values, matching the script method by signature.
                    myRefund.ScriptObject.RunMethod("OnFormInitialize", new Type[] {
							   typeof(object),
							   initializeArgs.GetType()
						   },
                   new object[] {
							   this,
							   initializeArgs
						   });
                }

                // These rights are checked only after the script hook, so they set the final
                // enabled state of the two buttons.
                sbtnSavePreview.Enabled = myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_DOC_REPORT_PREVIEW");
                sbtnSavePrint.Enabled = myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_DOC_REPORT_PRINT");

                LogActivity(dbSetting, refund);
            }
            catch (Exception err)
            {
                // Any failure during setup is reported and the form closes with Abort rather than
                // showing a half-initialised document.
                AppMessage.ShowErrorMessage( this, err.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }            
        }

		/// <summary>
		/// Marks the form as deactivated unless the bGainLoss or bCustomForm flag is set.
		/// </summary>
		private void FormAPRefundEdit_Deactivate(object sender, System.EventArgs e)
		{
            if (!bGainLoss && !bCustomForm)
            {
                myFormDeactivated = true;
            }
		}
		
		/// <summary>
		/// Prints the official receipt of the cash book entry linked to this refund, not a refund
		/// report. The refund report command is only used for its report options.
		/// </summary>
		private void PrintDocument(object sender, PrintEventArgs e)
        {
            try
            {
                // The form is passed to the rights check here, unlike the boolean overloads used
                // elsewhere; without the right nothing is printed.
                if (!myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_DOC_REPORT_PRINT", this))
                {
                    return;
                }

                APRefundReportCommand rptCommand = APRefundReportCommand.Create(myDBSetting);
                CashBookReportCommand reportCommand = CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand.Create(myDBSetting, null, rptCommand.ReportOption);

                // CBKey is the cash book document key, while email and fax details are still
                // looked up through the refund's own DocKey.
                reportCommand.PrintOfficialReceipt(CYDETOR.Data.Convert.ToInt64(myRefund.CBKey),
                    e.DefaultReport,
                    APRefundReportCommand.GetEmailAndFaxInfo(myRefund.DocKey, myDBSetting));

            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage( this, ex.Message);
            }
        }

        /// <summary>
        /// Previews the linked cash book official receipt using print and export rights and print
        /// counting tied to the cash book document rather than to the refund.
        /// </summary>
        private void PreviewDocument(object sender, PrintEventArgs e)
        {
            try
            {
                if (!myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_DOC_REPORT_PREVIEW", this))
                {
                    return;
                }

                APRefundReportCommand rptCommand = APRefundReportCommand.Create(myDBSetting);
                CashBookReportCommand reportCommand = CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand.Create(myDBSetting, null, rptCommand.ReportOption);


                long docKey = CYDETOR.Data.Convert.ToInt64(myRefund.CBKey);

                // When printed-document rights are enforced, a receipt printed at least once
                // (count above 0) may only be previewed again with the GL_CB_PRINTED_PREVIEW
                // right.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    int printCount = CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", docKey);
                    if (printCount > 0)
                    {
                        if (!myRefund.UserAuthentication.AccessRight.IsAccessible(
                           "GL_CB_PRINTED_PREVIEW",
                           Localizer.GetString(CYDETOR.TelroNex.BaseStringId.Code_APRefund)))
                        {
                            return;
                        }
                    }
                }

                // Printing and exporting from the preview are checked against the cash book
                // rights, and print counts are written against the "CB" table for this docKey.
                ReportInfo info = new ReportInfo(Localizer.GetString(CashBookString.Code_CashReceipt, ""), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                info.UpdatePrintCountTableName = "CB";
                info.EmailAndFaxInfo = APRefundReportCommand.GetEmailAndFaxInfo(myRefund.DocKey, myDBSetting);
                info.DocKey = docKey;
                info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                // The script's BeforePreviewDocument method can veto the preview by clearing
                // AllowPreview; the same args are kept on info.Tag for later report handlers.
                BeforePreviewDocumentEventArgs ee = new BeforePreviewDocumentEventArgs(info.EmailAndFaxInfo, info.DocKey);
                myRefund.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] {
					ee.GetType()
					},
				new object[] {
					ee
					});
                info.Tag = ee;
                if (ee.AllowPreview)
                {
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Official Receipt",
                            reportCommand.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { docKey }),
                            myDBSetting,
                            e.DefaultReport,
                            false,
                            rptCommand.ReportOption,
                            info);
                }
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage( this, ex.Message);
            }
        }

		/// <summary>
		/// Each of the three save buttons only differs in the SaveMode it passes to SaveRecord.
		/// </summary>
		private void saveButton_Save(object sender, System.EventArgs e)
		{
            SaveRecord(CYDETOR.TelroNex.Controls.SaveMode.Save); 
		}

        private void saveButton_SavePreview(object sender, System.EventArgs e)
        {
            SaveRecord(CYDETOR.TelroNex.Controls.SaveMode.SavePreview);
        }

        private void saveButton_SavePrint(object sender, System.EventArgs e)
        {
            SaveRecord(CYDETOR.TelroNex.Controls.SaveMode.SavePrint);
        }

		/// <summary>
		/// Refreshes menu state each time it opens. The bounced cheque check mark is on only when
		/// both of its columns are visible, and KIV and both paste commands are disabled in view
		/// mode.
		/// </summary>
		private void editMenu_Popup(object sender, System.EventArgs e)
		{
            barItemRCHQ.Checked = gridColumnIsRCHQ.Visible && gridColumnRCHQDate.Visible;
            barButtonItem1.Enabled = (this.myFormAction != APRefundFormAction.View);
            barButtonItemPasteWholeDocument.Enabled = (this.myFormAction != APRefundFormAction.View);
            barButtonItemPasteItemDetail.Enabled = (this.myFormAction != APRefundFormAction.View);
		}

		/// <summary>
		/// Shows or hides both bounced cheque columns together according to the menu check mark.
		/// </summary>
		private void barItemRCHQ_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            gridColumnIsRCHQ.Visible = gridColumnRCHQDate.Visible = barItemRCHQ.Checked;
		}

        /// <summary>
        /// KIV command: pending edits in the document number box and both grids are committed
        /// first, so the temporary copy holds what is on screen.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            try
            {
                SaveTempDocument("K.I.V.");
                // Set after a successful save so the next DeleteTempDocument call keeps this copy;
                // the form then closes with Abort.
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
        /// Auto-save skips hidden forms, view mode and a disabled auto-save setting. Failures go to
        /// the error log instead of a message box, so a failing background save never interrupts
        /// typing.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (this.Visible && this.myFormAction != APRefundFormAction.View &&
                CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    this.SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }                
            }
        }

        /// <summary>
        /// Stores the whole DataSet keyed by the refund's DocKey under type "PF", with the document
        /// number, the reason text and the company name shown on the form.
        /// </summary>
        private void SaveTempDocument(string saveReason)
        {
            TempDocument.Create(myDBSetting).Save(myRefund.DocKey, "PF", myRefund.DocNo, saveReason, labelCompanyName.Text, myRefund.Data);
        }

        /// <summary>
        /// mySaveKIV is a one-shot flag: the first call after a KIV save clears it and keeps the
        /// temporary copy, and later calls delete it as usual.
        /// </summary>
        private void DeleteTempDocument()
        {
            if (mySaveKIV)
            {
                mySaveKIV = false;
                return;
            }
            TempDocument.Create(myDBSetting).Delete(myRefund.DocKey);
        }

        private void navigator1_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            try
            {
                // -1 marks that no document was found or the button type has no case here, in
                // which case the form stays on the current refund.
                long docKey = -1;
                switch (e.ButtonType)
                {
                    case NavigatorButtonType.BackToBegin:
                        docKey = CYDETOR.TelroNex.Data.DocumentHelper.GetFirstDocumentKey(myDBSetting, "APRefund");
                        break;

                    case NavigatorButtonType.BackOneStep:
                        docKey = CYDETOR.TelroNex.Data.DocumentHelper.GetPrevDocumentKey(myDBSetting, "APRefund", myRefund.DocNo);
                        break;

                    case NavigatorButtonType.ForwardOneStep:
                        docKey = CYDETOR.TelroNex.Data.DocumentHelper.GetNextDocumentKey(myDBSetting, "APRefund", myRefund.DocNo);
                        break;

                    case NavigatorButtonType.ForwardToEnd:
                        docKey = CYDETOR.TelroNex.Data.DocumentHelper.GetLastDocumentKey(myDBSetting, "APRefund");
                        break;
                }

                if (docKey != -1)
                {
                    APRefundDataAccess ds = APRefundDataAccess.Create(myDBSetting);
                    // The next document is always opened for viewing, whatever the current action.
                    this.StartForm(APRefundFormAction.View, ds.GetAPRefund(docKey), myDBSetting);
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage( this, ex.Message);
            }
        }

        private void searchButton_Click(object sender, System.EventArgs e)
        {
            // A null code means the search dialog was cancelled, and the creditor stays as it is.
            string code = TelroNex.ARAP.Creditor.FormFindCreditor.ShowFindCreditorDialog(myDBSetting);
            if (code != null)
            {
                lookUpEditCreditorCode.EditValue = code;
            }
        }

        private void btnCopyCompanyName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, labelCompanyName.Text);
        }

        /// <summary>
        /// The window caption is refreshed when the chosen number format changes.
        /// </summary>
        private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            this.SetWindowCaption();
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            // A creditor must be chosen before GL transactions can be shown; otherwise the user is
            // told and focus moves to the creditor lookup.
            if (myRefund.CreditorCode.Length == 0)
            {
                AppMessage.ShowMessage( this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return;
            }

            string docInfo = Localizer.GetString(ARAPStringId.Code_APRefund, myRefund.DocNo);
            string type = "PF";

            FormTransactionDetails frm;
            // In view mode the posted transactions are read by DocKey and type "PF". While
            // editing, the GL transactions are built from the current unsaved refund data instead.
            if (myFormAction == APRefundFormAction.View)
            {
                frm = new FormTransactionDetails(myDBSetting, docInfo, type, myRefund.DocKey);
            }
            else
            {
                frm = new FormTransactionDetails(myDBSetting, docInfo, APRefundDataAccess.Create(myDBSetting).GetGLTrans(myRefund));
            }

            try
            {
                frm.ShowDialog(this);
            }
            finally
            {
                frm.Dispose();
            }
        }

        /// <summary>
        /// Fills the bank balance label for a payment method. The label is hidden straight away for
        /// an empty method or when the user lacks SYS_BHV_VIEW_BANK_BALANCE.
        /// </summary>
        private void ShowCurrentBankAccountBalance(string paymentMethod)
        {
            if (paymentMethod.Length == 0)
            {
                this.labelBankBalance.Visible = false;
                return;
            }

            if (!myRefund.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_BANK_BALANCE", false))
            {
                this.labelBankBalance.Visible = false;
                return;
            }

            // A previous lookup still in the Running state is aborted, with any error ignored,
            // before a new thread starts for this payment method.
            if (myShowBankBalanceThread != null)
            {
                if (myShowBankBalanceThread.ThreadState == ThreadState.Running)
                {
                    try
                    {
                        myShowBankBalanceThread.Abort();
                    }
                    catch
                    {
                    }
                }
            }

            myShowBankBalanceThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.CalculateAndShowCurrentBankAccountBalance));
            myShowBankBalanceThread.Start(paymentMethod);
        }

        /// <summary>
        /// Runs on the worker thread. The balance query happens here and only the label update is
        /// posted to the UI thread with BeginInvoke, because WinForms controls may only be changed
        /// from the thread that owns them.
        /// </summary>
        private void CalculateAndShowCurrentBankAccountBalance(object data)
        {
            try
            {
                string paymentMethod = data.ToString();
                string text = AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, paymentMethod);
                Action runningAction = delegate
                {
                    // A null result means no balance text is available for this method, so the
                    // label is hidden rather than left showing an older value.
                    if (text == null)
                    {
                        this.labelBankBalance.Visible = false;
                        return;
                    }

                    this.labelBankBalance.Text = text;
                    this.labelBankBalance.Visible = true;
                };

                this.BeginInvoke(runningAction);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the whole refund DataSet to the clipboard after committing pending edits in the
        /// number box and the detail grid.
        /// </summary>
        private void barButtonItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myRefund.Data);
        }

        /// <summary>
        /// Copies the document with only the selected detail rows. The full DataSet is cloned, and
        /// each live row that is not selected is deleted in the copy by its DtlKey.
        /// </summary>
        private void barButtonItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            int[] selectedRows = this.gridView1.GetSelectedRows();
            ArrayList selectedRecords = new ArrayList();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow row = this.gridView1.GetDataRow(selectedRows[i]);
                selectedRecords.Add(row);
            }

            ArrayList removingRecords = new ArrayList();
            foreach (DataRow row in myRefund.APRefundDTLTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && selectedRecords.Contains(row) == false)
                {
                    removingRecords.Add(row);
                }
            }

            // For example, with detail keys 1, 2 and 3 and only row 2 selected, rows 1 and 3 are
            // marked deleted in the copy while the original refund is untouched.
            DataSet importingData = myRefund.Data.Copy();
            foreach (DataRow row in removingRecords)
            {
                importingData.Tables["APRefundDTL"].Select("DtlKey=" + row["DtlKey"])[0].Delete();
            }

            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(importingData);
        }

        /// <summary>
        /// Pastes only when the clipboard holds a DataSet. Undo capture is paused during the import
        /// and one state is saved afterwards, so the paste undoes as a single step.
        /// </summary>
        private void barButtonItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(typeof(DataSet)))
            {
                DataSet importingData = (DataSet)data.GetData(typeof(DataSet));

                myDetailRecordUndo.PauseCapture();
                try
                {
                    myRefund.ImportData(importingData, true);
                }
                finally
                {
                    myDetailRecordUndo.SaveState();
                    myDetailRecordUndo.ResumeCapture();
                }
            }
        }

        /// <summary>
        /// Same flow as the whole-document paste, but ImportData is called with false instead of
        /// true.
        /// </summary>
        private void barButtonItemPasteItemDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(typeof(DataSet)))
            {
                DataSet importingData = (DataSet)data.GetData(typeof(DataSet));

                myDetailRecordUndo.PauseCapture();
                try
                {
                    myRefund.ImportData(importingData, false);
                }
                finally
                {
                    myDetailRecordUndo.SaveState();
                    myDetailRecordUndo.ResumeCapture();
                }
            }
        }

        private void barButtonItemCopyFromOtherRefund_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // -1 means the find dialog was closed without a choice.
            long docKey = FormAPRefundList.ShowFindAPRefundDialog(myDBSetting);
            if (docKey == -1)
            {
                return;
            }

            try
            {
                APRefundEntity refund = APRefundDataAccess.Create(myDBSetting).GetAPRefund(docKey);

                myRefund.ImportData(refund.Data, true);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Needs the AP_RF_NEW right. Pending edits are committed so the copy includes them, then a
        /// fresh refund imports this one's data and opens in its own thread form with the New
        /// action.
        /// </summary>
        private void barButtonItemCopyToNewRefund_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_NEW", true))
            {
                return;
            }
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            try
            {
                APRefundEntity refund = APRefundDataAccess.Create(myDBSetting).NewAPRefund();
                refund.ImportData(myRefund.Data, true);

                new CYDETOR.Application.ThreadForm(typeof(FormAPRefundEdit).AssemblyQualifiedName, new object[] { APRefundFormAction.New, refund, myDBSetting }).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Copying from another refund changes this document, so it is disabled in view mode.
        /// </summary>
        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barButtonItemCopyFromOtherRefund.Enabled = (this.myFormAction != APRefundFormAction.View);
        }

        /// <summary>
        /// The dialog starts from the current local payment amount. The refund is only updated when
        /// the user confirms with OK and the amount actually changed.
        /// </summary>
        private void simpleButtonChangeLocalPayment_Click(object sender, EventArgs e)
        {
            using (FormSetLocalPayment frm = new FormSetLocalPayment(myDBSetting))
            {
                frm.LocalPayment = myRefund.LocalPaymentAmt;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.LocalPayment != myRefund.LocalPaymentAmt)
                    {
                        myRefund.LocalPaymentAmt = frm.LocalPayment;
                    }
                }
            }
        }

        /// <summary>
        /// Whenever the past refund label is shown or hidden, the change button follows the local
        /// payment box's visibility and is kept hidden in view mode.
        /// </summary>
        private void labelPastRefund_VisibleChanged(object sender, EventArgs e)
        {
            this.simpleButtonChangeLocalPayment.Visible = this.textLocalPaymentAmt.Visible && (myFormAction != APRefundFormAction.View);
        }

        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 in the number box opens the number format list when it is visible.
            // Marking the key handled stops the text box from processing it as well.
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (this.lookUpEditDocNoFormat.Visible)
                {
                    this.lookUpEditDocNoFormat.ShowPopup();
                    this.lookUpEditDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Paints a detail row's text red when a bank transaction with its DtlKey already has a
        /// bank statement date. The query runs for every cell the grid draws.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            GridView gridView = (GridView)sender;
            DataRow row = gridView.GetDataRow(e.RowHandle);
            if (row == null)
            {
                return;
            }

            if ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM BankTrans WHERE DtlKey=? AND BankStatementDate IS NOT NULL", CYDETOR.Data.Convert.ToInt64(row["DtlKey"])) > 0)
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Opens the document behind the double-clicked knock-off row, using its Type and DocKey;
        /// an empty grid or no focused row does nothing.
        /// </summary>
        private void gridView2_DoubleClick(object sender, EventArgs e)
        {
            if (gridView2.RowCount == 0)
            {
                return;
            }

            DataRow row = gridView2.GetDataRow(gridView2.FocusedRowHandle);
            if (row == null)
            {
                return;
            }

            string type = row["Type"].ToString();
            long docKey = (long)row["DocKey"];

            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, type, docKey, false);
        }

        /// <summary>
        /// Limits editing by rights for existing documents. With both AP_RF_EDIT and
        /// AP_RF_KNOCK_OFF nothing changes, and with neither right nothing changes here either.
        /// </summary>
        private void SetupControls()
        {
            bool hasEditRight = myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_EDIT", false);
            bool hasKnockOffRight = myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_KNOCK_OFF", false);

            if (hasEditRight && hasKnockOffRight)
            {
                return;
            }

            // Edit right only: the knock-off grid becomes read-only and the rest stays editable.
            if (hasEditRight)
            {
                SetReadOnly(this.gridControl2, null);
            }
            else if (hasKnockOffRight)
            {
                this.searchButton.Enabled = false;
                panelGridButtons.Visible = false;
                simpleButtonChangeLocalPayment.Visible = false;
                SetReadOnly(this, this.gridControl2);
            }
        }

        /// <summary>
        /// Walks a control tree and makes it read-only, skipping excludeControl and all of its
        /// children. Editors use Properties.ReadOnly, and a grid with a GridView main view gets
        /// every column set read-only.
        /// </summary>
        private static void SetReadOnly(Control control, Control excludeControl)
        {
            if (control == excludeControl)
            {
                return;
            }

            if (control is BaseEdit)
            {
                ((BaseEdit)control).Properties.ReadOnly = true;
            }
            else if (control is GridControl)
            {
                GridControl gridControl = (GridControl)control;
                if (gridControl.MainView is GridView)
                {
                    foreach (GridColumn column in ((GridView)gridControl.MainView).Columns)
                    {
                        column.OptionsColumn.ReadOnly = true;
                    }
                }
            }
            else
            {
                // Other controls are set through a boolean ReadOnly property found by reflection,
                // ignoring any failure. Only controls without such a property have their child
                // controls visited.
                PropertyInfo p = control.GetType().GetProperty("ReadOnly", typeof(bool));
                if (p != null)
                {
                    try
                    {
                        p.SetValue(control, true, null);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (control.Controls.Count > 0)
                {
                    foreach (Control innerControl in control.Controls)
                    {
                        SetReadOnly(innerControl, excludeControl);
                    }
                }
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Only a left-button double click counts, as tracked by myMouseDownHelper.
            if (myMouseDownHelper.IsLeftMouseDown == false)
            {
                return;
            }

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(gridView1);
            if (hitInfo.InRow)
            {
                // Within a data row, only a double click on the WithholdingTax column opens the
                // withholding tax detail.
                if (this.gridView1.FocusedColumn.FieldName == "WithholdingTax")
                {
                    GoToWithholdingTaxDetail();
                }
            }
        }

        private void repositoryItemButtonEditWithholdingTaxDetail_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GoToWithholdingTaxDetail();
        }

        /// <summary>
        /// Opens the withholding tax detail for the focused row after committing grid edits. It
        /// returns early when the focused handle has no data row behind it.
        /// </summary>
        private void GoToWithholdingTaxDetail()
        {
            GridViewUtils.UpdateData(gridView1);

            int rowHandle = this.gridView1.FocusedRowHandle;
            // The data source index is passed along with the row so the dialog can locate it in
            // APRefundDTLTable even when the grid is sorted or filtered.
            int rowIndex = this.gridView1.GetDataSourceRowIndex(rowHandle);

            DataRow detailRow = this.gridView1.GetDataRow(rowHandle);
            if (detailRow == null)
            {
                return;
            }
            long detailDtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]);

            // The dialog is editable unless the form is in view mode. New tax code rows requested
            // by the dialog are created through AddWithholdingTaxCode.
            bool enableEdit = (myFormAction != APRefundFormAction.View);
            using (CYDETOR.TelroNex.CommonForms.FormWithholdingTaxDocument frm = new CYDETOR.TelroNex.CommonForms.FormWithholdingTaxDocument(myDBSetting, TelroNex.WithholdingTax.WithholdingTaxReceiptPayment.Receipt, detailDtlKey, myRefund.APRefundDTLTable, myRefund.WithholdingTaxDocDTLTable, rowIndex, enableEdit))
            {
                frm.AddWithholdingTaxCodeEvent += new CYDETOR.TelroNex.CommonForms.AddWithholdingTaxCodeEventHandler(AddWithholdingTaxCode);
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Adds a withholding tax detail under the given parent detail key and returns the new
        /// row's TaxDocDtlKey to the dialog.
        /// </summary>
        private long AddWithholdingTaxCode(long parentDtlKey)
        {
            return myRefund.NewWithholdingTaxDetail(parentDtlKey).TaxDocDtlKey;
        }
	}
}
