#pragma warning disable 0618

#region Using Directives

using System;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Controls;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID;
using Convert = CYDETOR.Data.Convert;

#endregion Using Directives

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    public partial class FormARRefundEdit : XtraForm
    {
        /// <summary>
        /// Loads the given refund into the form and fits the controls to the action and the user's
        /// rights. Everything runs inside one try block: any exception shows its message, sets
        /// DialogResult to Abort and closes the form, so a partly set-up form is never left open.
        /// The steps run in order: clear the old bindings, rebind, set column visibility, create
        /// the default line, start auto-save, run the script hook, then log the activity.
        /// </summary>
        [StartThreadForm]
        public void StartForm(ARRefundFormAction action, ARRefundEntity refund, DBSetting dbSetting, FormARRefundEditOption editOption)
        {
            // Reset first, because the navigator reloads through this method on a form that is
            // already open.
            DialogResult = DialogResult.None;

            myFormAction = action;
            myRefund = refund;
            myDBSetting = dbSetting;
            myEditOption = editOption;

            try
            {
                // Stays true until the setup below is done and is cleared before the script hook
                // runs; if an exception is thrown first, it is never cleared.
                myFormLoading = true;

                gridControl2.DataSource = null;

                myDataModified = false;

                // Always clear first most probably due to Re-New
                ClearDataBinding(Controls);
                // Both grids and the debtor lookup are detached before BindDataControls, so no old
                // refund data stays bound when a new entity is loaded.
                gridControl1.DataSource = null;
                lookUpEditDebtorCode.EditValue = DBNull.Value;

                BindDataControls();

                // The "proceed to new refund after save" check box only makes sense for a new
                // document, and only when the caller's option asks for it.
                checkEditAfterSave.Visible = myFormAction == ARRefundFormAction.New && myEditOption.ShowProceedNewRefund;

                SwitchFormMode(myFormAction == ARRefundFormAction.View ? FormMode.View : FormMode.Edit);

                // Only Edit is limited by the finer edit and knock-off rights; New gets full
                // editing and View is already handled by SwitchFormMode.
                if (myFormAction == ARRefundFormAction.Edit)
                {
                    SetupControls();
                }

                DBRegistry oRegistry = DBRegistry.Create(myDBSetting);
                gridColumnPaymentBy.Visible = oRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.ShowPaymentBy());
                gridColumnFloatDay.Visible = oRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.ShowFloatDay());
                // One registry flag sets the withholding tax column's visibility and whether it
                // and its detail column can be picked from the column customization form.
                gridColumnWithholdingTax.OptionsColumn.ShowInCustomizationForm = gridColumnWithholdingTaxDetail.OptionsColumn.ShowInCustomizationForm =
                    gridColumnWithholdingTax.Visible =
                    oRegistry.GetBoolean(new RegistryID.WithholdingTax.EnableWithholdingTax());

                bool showRCHQCols = false;
                // Deleted rows are skipped because reading a field of a deleted DataRow throws.
                // Example: with one deleted row flagged IsRCHQ and no other flagged row, the loop
                // finds nothing and the registry flag decides.
                foreach (DataRow row in myRefund.ARRefundDTLTable.Rows)
                {
                    if (row.RowState != DataRowState.Deleted && Convert.TextToBoolean(row["IsRCHQ"]))
                    {
                        showRCHQCols = true;
                        break;
                    }
                }

                if (!showRCHQCols)
                {
                    // A saved line that already uses IsRCHQ forces both RCHQ columns visible; the
                    // registry flag only matters when no such line exists.
                    showRCHQCols = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.ShowRCHQCols());
                }
                gridColumnIsRCHQ.Visible = gridColumnRCHQDate.Visible = showRCHQCols;

                if (myFormAction == ARRefundFormAction.New)
                {
                    // The document number format picker shows only for new refunds, and only if
                    // the number does not follow the first payment method and the user holds the
                    // edit-doc-no right.
                    if (DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.PaymentVoucherNoFollowFirstPaymentMethod()))
                    {
                        lookUpEditDocNoFormat.Visible = false;
                    }
                    else
                    {
                        lookUpEditDocNoFormat.Visible = myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_EDIT_DOCNO", false);
                    }
                }
                else
                {
                    lookUpEditDocNoFormat.Visible = false;
                }

                SetWindowCaption();

                // In View the Escape key maps to Close, otherwise to Cancel, so Escape never skips
                // the cancel handling while editing.
                CancelButton = (myFormAction == ARRefundFormAction.View) ? (IButtonControl)sbtnClose : sbtnCancel;
                sbtnCancelDoc.Text = myRefund.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);

                CYDETOR.TelroNex.FormUtils.FormSettings.Load("FormARRefundEdit.setting", this, false);

                // The past-refund label takes precedence: a refund that is both past and YTD shows
                // only the past wording.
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

                // Once any amount has been knocked off (KnockOffAmt not zero), the debtor can no
                // longer be changed.
                lookUpEditDebtorCode.Enabled = myRefund.KnockOffAmt == 0;

                bool rightToViewDtlTaxType = myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AP_RF_EDIT_DTL_TAXTYPE.ToString());
                bool rightToViewDtlTaxRate = myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AP_RF_EDIT_BANK_CHARGE_TAXRATE.ToString());

                gridColumnBankChargeTaxRate.OptionsColumn.AllowEdit = rightToViewDtlTaxRate;
                // Editing the bank charge tax type needs both the entity's run-tax-type flag and
                // the access right; the tax rate needs only its right.
                gridColumnBankChargeTaxType.OptionsColumn.AllowEdit =
                    myRefund.IsAllowRunTaxType && rightToViewDtlTaxType;

                // A default detail line is added only for a genuinely new refund; a document
                // reopened from K.I.V. keeps its stored lines.
                if (myFormAction == ARRefundFormAction.New &&
                    !myRefund.IsKIV)
                {
                    // Commits any pending grid edit before the detail row count is checked.
                    GridViewUtils.UpdateData(gridView1);

                    // Create a default detail line
                    if (myRefund.ARRefundDTLTable.Rows.Count == 0)
                    {
                        // The new detail row is added between BeginGridUpdate and EndGridUpdate,
                        // then selected by its DtlKey.
                        BeginGridUpdate();

                        ARRefundDTLEntity newDTL = myRefund.NewDetail();

                        EndGridUpdate();

                        SelectRecord(newDTL.DtlKey);

                        // The undo helpers are told to keep the current changes only after the
                        // default line exists, so that line is part of what they keep.
                        myDetailRecordUndo.KeepCurrentChanges();
                    }

                    myMasterRecordUndo.KeepCurrentChanges();
                }

                tabControl1.SelectedTabPage = tabPageMain;

                // AutoSaveSeconds is converted to the timer's milliseconds; for example 60 seconds
                // gives 60000. The timer is enabled in every mode, and timer1_Tick itself skips
                // View.
                timer1.Interval = Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                // With no focused row an empty payment method is passed, which makes
                // ShowCurrentBankAccountBalance hide the balance label.
                DataRow focusedRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
                ShowCurrentBankAccountBalance(focusedRow == null ? "" : focusedRow["PaymentMethod"].ToString());

                // Shown only outside View for a debtor whose currency differs from the local
                // currency, and in Edit only if the user can edit or lacks the knock-off right.
                // Example: Edit with knock-off but no edit right gives false || false || false, so
                // the button stays hidden, as SetupControls also does.
                simpleButtonChangeLocalPayment.Visible = (myFormAction != ARRefundFormAction.View) && (myDebtorCurrencyCode != myRefund.GeneralSetting.LocalCurrencyCode)
                    && (myFormAction != ARRefundFormAction.Edit
                        || myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_EDIT", false)
                        || !myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_KNOCK_OFF", false));

                myFormLoading = false;

                if (myRefund != null)
                {
                    // The script's OnFormInitialize receives the form plus its main panel, both
                    // grids and the tab control so it can customize them; RunMethod is matched on
                    // the (object, FormInitializeEventArgs) signature.
                    FormInitializeEventArgs e = new FormInitializeEventArgs(myRefund, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                    myRefund.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
                }

                // The save-and-preview and save-and-print buttons follow the document report
                // preview and print rights; the activity is logged only after setup succeeds.
                sbtnSavePreview.Enabled = myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_RF_DOC_REPORT_PREVIEW.ToString());
                sbtnSavePrint.Enabled = myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_RF_DOC_REPORT_PRINT.ToString());
                LogActivity(dbSetting, refund);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                DialogResult = DialogResult.Abort;
                Close();
            }
        }

        private void FormARRefundEdit_Deactivate(object sender, EventArgs e)
        {
            // The deactivated flag is set only when neither bGainLoss nor bCustomForm is set.
            if (!bGainLoss && !bCustomForm)
                myFormDeactivated = true;
        }

        /// <summary>
        /// Prints the payment voucher of the cash book record linked through CBKey rather than a
        /// refund-specific layout. The refund report command supplies only the report option.
        /// Errors are shown in a message box and not rethrown.
        /// </summary>
        private void PrintDocument(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            try
            {
                if (!myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_RF_DOC_REPORT_PRINT.ToString(), this))
                {
                    return;
                }

                ARRefundReportCommand tool = ARRefundReportCommand.Create(myDBSetting);

                CashBookReportCommand.Create(myDBSetting, null, tool.ReportOption)
                    .PrintPaymentVoucher(Convert.ToInt64(myRefund.CBKey), e.DefaultReport, ARRefundReportCommand.GetEmailAndFaxInfo(myRefund.DocKey, myDBSetting));
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Previews the linked payment voucher. When the system policy for printed-document rights
        /// is on and the cash book document has already been printed at least once, the user also
        /// needs the printed-preview right. The script's BeforePreviewDocument can veto the preview
        /// by clearing AllowPreview.
        /// </summary>
        private void PreviewDocument(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            try
            {
                if (!myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_RF_DOC_REPORT_PREVIEW.ToString(), this))
                {
                    return;
                }

                ARRefundReportCommand tool = ARRefundReportCommand.Create(myDBSetting);

                CashBookReportCommand cbReportCommand = CashBookReportCommand.Create(myDBSetting, null, tool.ReportOption);

                long docKey = Convert.ToInt64(myRefund.CBKey);

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", docKey) > 0)
                    {
                        if (!myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GL_CB_PRINTED_PREVIEW.ToString(), Localizer.GetString(BaseStringId.Wording_Payment)))
                        {
                            return;
                        }
                    }
                }

                // Print and export from the preview are checked against the cash book's rights,
                // and the print count is kept under "CB" for the CBKey, so the voucher's count is
                // shared with the cash book.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.Code_PaymentVoucher, ""), AccessRightStringId.GL_CB_DOC_REPORT_PRINT.ToString(), AccessRightStringId.GL_CB_DOC_REPORT_EXPORT.ToString(), "");
                reportInfo.UpdatePrintCountTableName = "CB";
                reportInfo.EmailAndFaxInfo = ARRefundReportCommand.GetEmailAndFaxInfo(myRefund.DocKey, myDBSetting);
                reportInfo.DocKey = docKey;
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);
                BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                myRefund.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                // The script's event args are kept on the report info's Tag so later print and
                // export checks can reach them.
                reportInfo.Tag = args;
                if (args.AllowPreview)
                {
                    ReportTool.PreviewReport("Payment Voucher", cbReportCommand.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { docKey }), myDBSetting, e.DefaultReport, false, tool.ReportOption, reportInfo);
                }
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        private void saveButton_Save(object sender, System.EventArgs e)
        {
            // The three save buttons differ only in the PrintType passed to SaveRecord: none,
            // preview or normal print.
            SaveRecord((int)PrintType.None);
        }

        private void saveButton_SavePreview(object sender, System.EventArgs e)
        {
            SaveRecord((int)PrintType.Preview);
        }

        private void saveButton_SavePrint(object sender, System.EventArgs e)
        {
            SaveRecord((int)PrintType.Normal);
        }

        private void editMenu_Popup(object sender, EventArgs e)
        {
            // The RCHQ menu check shows as ticked only while both RCHQ columns are visible.
            barItemRCHQ.Checked = gridColumnIsRCHQ.Visible && gridColumnRCHQDate.Visible;

            // Save-as-K.I.V. and both paste commands are disabled in View; their handlers do not
            // check the mode themselves.
            barButtonItem1.Enabled = myFormAction != ARRefundFormAction.View;
            barButtonItemPasteWholeDocument.Enabled = myFormAction != ARRefundFormAction.View;
            barButtonItemPasteItemDetail.Enabled = myFormAction != ARRefundFormAction.View;
        }

        private void barItemRCHQ_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The two RCHQ columns are always shown or hidden together.
            gridColumnIsRCHQ.Visible = gridColumnRCHQDate.Visible = barItemRCHQ.Checked;
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Pending edits in the doc-no binding and both grids are committed first, so the
            // stored DataSet holds what is on screen.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            try
            {
                // Save as KIV
                SaveTempDocument("K.I.V.");
                // The flag makes the next DeleteTempDocument keep this K.I.V. copy instead of
                // deleting it.
                mySaveKIV = true;

                // The form closes with Abort after a K.I.V. save. Only DataAccessException is
                // caught, and on that error the form stays open.
                DialogResult = DialogResult.Abort;
                Close();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-save runs only while the form is visible, not in View, and only if the setting
            // enables it; failures go to the error log instead of a dialog, so each tick stays
            // silent.
            if (Visible && myFormAction != ARRefundFormAction.View && Settings.TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception err)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(err);
                }
            }
        }

        private void SaveTempDocument(string saveReason)
        {
            // The temporary copy is keyed by DocKey under type "RF" and stores the whole refund
            // DataSet with the reason, doc no and company name.
            TempDocument.Create(myDBSetting).Save(
                myRefund.DocKey,
                "RF",
                myRefund.DocNo,
                saveReason,
                labelCompanyName.Text,
                myRefund.Data);
        }

        private void DeleteTempDocument()
        {
            // The K.I.V. flag is used once: the first call after a K.I.V. save clears it and keeps
            // the copy, and later calls delete the temporary copy by DocKey.
            if (mySaveKIV)
            {
                mySaveKIV = false;
            }
            else
            {
                TempDocument.Create(myDBSetting).Delete(myRefund.DocKey);
            }
        }

        private void navigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            try
            {
                // -1 means no document to move to; button types other than the four below leave
                // it, and nothing is reloaded.
                long docKey = -1;

                switch (e.ButtonType)
                {
                    case NavigatorButtonType.First:
                        docKey = DocumentHelper.GetFirstDocumentKey(
                            myDBSetting,
                            "ARRefund");
                        break;
                    case NavigatorButtonType.Previous:
                        // Previous and Next are resolved relative to the current DocNo, not the
                        // DocKey.
                        docKey = DocumentHelper.GetPrevDocumentKey(
                            myDBSetting,
                            "ARRefund",
                            myRefund.DocNo);
                        break;
                    case NavigatorButtonType.Next:
                        docKey = DocumentHelper.GetNextDocumentKey(
                            myDBSetting,
                            "ARRefund",
                            myRefund.DocNo);
                        break;
                    case NavigatorButtonType.Last:
                        docKey = DocumentHelper.GetLastDocumentKey(
                            myDBSetting,
                            "ARRefund");
                        break;
                }

                if (docKey != -1)
                {
                    ARRefundDataAccess da = ARRefundDataAccess.Create(myDBSetting);
                    // The found refund is reloaded into this same form, always in View mode.
                    StartForm(ARRefundFormAction.View, da.GetARRefund(docKey), myDBSetting);
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void searchButton_Click(object sender, System.EventArgs e)
        {
            string debtorCode = FormFindDebtor.ShowFindDebtorDialog(myDBSetting);

            // A null result from the find dialog means no debtor was chosen, so the current value
            // is kept.
            if (debtorCode != null)
            {
                lookUpEditDebtorCode.EditValue = debtorCode;
            }
        }

        private void btnCopyCompanyName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, labelCompanyName.Text);
        }

        private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Edits are committed first so the GL preview reflects the current screen values.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            // GL transactions need a debtor, so without one the user is sent back to the debtor
            // lookup.
            if (myRefund.DebtorCode.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebtor));
                lookUpEditDebtorCode.Focus();
                return;
            }

            string displayTitle = Localizer.GetString(ARAPStringId.Code_ARRefund, myRefund.DocNo);
            string docType = "RF";

            FormTransactionDetails inquiryScreen;

            // In View the posted transactions are read by DocKey; otherwise they are computed from
            // the in-memory refund through GetGLTrans, so unsaved changes show up.
            if (myFormAction == ARRefundFormAction.View)
            {
                inquiryScreen = new FormTransactionDetails(myDBSetting, displayTitle, docType, myRefund.DocKey);
            }
            else
            {
                inquiryScreen = new FormTransactionDetails(myDBSetting, displayTitle, ARRefundDataAccess.Create(myDBSetting).GetGLTrans(myRefund));
            }

            try
            {
                inquiryScreen.ShowDialog(this);
            }
            finally
            {
                // The dialog is disposed in finally even if ShowDialog throws.
                inquiryScreen.Dispose();
            }
        }

        /// <summary>
        /// Shows the balance of the payment method's bank account on a worker thread. The label is
        /// hidden for an empty payment method or without the view-bank-balance right. A lookup
        /// still running is aborted first, with any exception swallowed, so only the latest request
        /// updates the label.
        /// </summary>
        private void ShowCurrentBankAccountBalance(string paymentMethod)
        {
            if (paymentMethod.Length == 0)
            {
                labelBankBalance.Visible = false;
                return;
            }

            if (!myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_VIEW_BANK_BALANCE.ToString(), false))
            {
                labelBankBalance.Visible = false;
                return;
            }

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

        /// <summary>
        /// Runs on the worker thread. The balance is fetched there and the label is updated through
        /// BeginInvoke, because controls may only be touched on the UI thread. A null balance hides
        /// the label. Every exception, including from BeginInvoke, is swallowed, so the worker
        /// never surfaces an error.
        /// </summary>
        private void CalculateAndShowCurrentBankAccountBalance(object data)
        {
            try
            {
                string paymentMethod = data.ToString();

                string balance = AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, paymentMethod);

                Action action = delegate ()
                {
                    if (balance == null)
                    {
                        labelBankBalance.Visible = false;
                    }
                    else
                    {
                        labelBankBalance.Text = balance;
                        labelBankBalance.Visible = true;
                    }
                };
                BeginInvoke(action);
            }
            catch
            {
            }
        }

        private void barButtonItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            // The whole refund DataSet, header and all detail lines, goes to the clipboard.
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myRefund.Data);
        }

        private void barButtonItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            // Selected grid handles are turned into DataRows so they can be matched against the
            // detail table.
            int[] selectedRows = gridView1.GetSelectedRows();

            ArrayList selectedDataRows = new ArrayList();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow row = gridView1.GetDataRow(selectedRows[i]);
                selectedDataRows.Add(row);
            }

            ArrayList unselectedDataRows = new ArrayList();
            // Rows already deleted are skipped because they are absent from the grid and need no
            // removal.
            foreach (DataRow mydr in myRefund.ARRefundDTLTable.Rows)
            {
                if (mydr.RowState != DataRowState.Deleted)
                {
                    if (!selectedDataRows.Contains(mydr))
                    {
                        unselectedDataRows.Add(mydr);
                    }
                }
            }

            DataSet ds = myRefund.Data.Copy();

            foreach (DataRow dr in unselectedDataRows)
            {
                ds.Tables["ARRefundDTL"].Select("DtlKey=" + dr["DtlKey"])[0].Delete();
            }

            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(ds);
        }

        private void barButtonItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IDataObject dataObject = Clipboard.GetDataObject();
            // Nothing happens unless the clipboard holds a DataSet.
            if (dataObject.GetDataPresent(typeof(DataSet)))
            {
                DataSet data = (DataSet)dataObject.GetData(typeof(DataSet));

                // Undo capture is paused during the import and, in finally, one state is saved and
                // capture resumed. The whole paste becomes a single undo step and capture resumes
                // even if the import throws.
                myDetailRecordUndo.PauseCapture();

                try
                {
                    myRefund.ImportData(data, true);
                }
                finally
                {
                    myDetailRecordUndo.SaveState();
                    myDetailRecordUndo.ResumeCapture();
                }
            }
        }

        private void barButtonItemPasteItemDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IDataObject dataObject = Clipboard.GetDataObject();
            if (dataObject.GetDataPresent(typeof(DataSet)))
            {
                DataSet data = (DataSet)dataObject.GetData(typeof(DataSet));

                myDetailRecordUndo.PauseCapture();

                try
                {
                    // The second argument false, unlike the whole-document paste, is what limits
                    // this import to item details.
                    myRefund.ImportData(data, false);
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
            long docKey = FormARRefundList.ShowFindARRefundDialog(myDBSetting);

            // The find dialog returns -1 when no refund was chosen.
            if (docKey == -1)
            {
                return;
            }

            try
            {
                ARRefundEntity refund = ARRefundDataAccess.Create(myDBSetting).GetARRefund(docKey);
                // The other refund's whole DataSet is imported into this one; errors are shown
                // without an owner window.
                myRefund.ImportData(refund.Data, true);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        private void barButtonItemCopyToNewRefund_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Copying to a new refund requires the new-refund right; the true argument is passed
            // to IsAccessible.
            if (!myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_RF_NEW.ToString(), true))
            {
                return;
            }

            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            try
            {
                ARRefundEntity newRefund = ARRefundDataAccess.Create(myDBSetting)
                    .NewARRefund();
                // The current refund, after its pending edits are committed, is imported whole
                // into a freshly created entity.
                newRefund.ImportData(myRefund.Data, true);

                // The copy opens in its own form and thread through ThreadForm in New mode, which
                // calls StartForm with these three arguments.
                new CYDETOR.Application.ThreadForm(typeof(FormARRefundEdit).AssemblyQualifiedName, new object[] { ARRefundFormAction.New, newRefund, myDBSetting })
                    .Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            // Importing another refund would overwrite this one, so it is disabled in View.
            barButtonItemCopyFromOtherRefund.Enabled = myFormAction != ARRefundFormAction.View;
        }

        private void simpleButtonChangeLocalPayment_Click(object sender, EventArgs e)
        {
            using (FormSetLocalPayment ui = new FormSetLocalPayment(myDBSetting))
            {
                ui.LocalPayment = myRefund.LocalPaymentAmt;

                // The amount is written back only when the dialog returns OK and the value
                // actually changed, so an unchanged value is never reassigned.
                if (ui.ShowDialog() == DialogResult.OK && ui.LocalPayment != myRefund.LocalPaymentAmt)
                {
                    myRefund.LocalPaymentAmt = ui.LocalPayment;
                }
            }
        }

        private void labelPastRefund_VisibleChanged(object sender, EventArgs e)
        {
            // Visibility is re-evaluated here from the local payment text box and the mode alone,
            // without the currency and rights checks in StartForm.
            simpleButtonChangeLocalPayment.Visible = (textLocalPaymentAmt.Visible) && (myFormAction != ARRefundFormAction.View);
        }

        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 in the doc no box opens the number format picker, but only while
            // that picker is visible; Handled stops the key's default action.
            if ((e.Control && e.KeyCode == Keys.Down) || (e.KeyCode == Keys.F4))
            {
                if (lookUpEditDocNoFormat.Visible)
                {
                    lookUpEditDocNoFormat.ShowPopup();
                    lookUpEditDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;

            DataRow row = view.GetDataRow(e.RowHandle);
            if (row == null)
            {
                return;
            }

            // For every drawn cell a count query runs against BankTrans for the row's DtlKey; a
            // line already given a bank statement date is drawn in red.
            if ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM BankTrans WHERE DtlKey=? AND BankStatementDate IS NOT NULL", new object[] { Convert.ToInt64(row["DtlKey"]) }) > 0)
            {
                e.Appearance.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void gridView2_DoubleClick(object sender, EventArgs e)
        {
            // Empty grid or no focused data row means there is nothing to open.
            if (gridView2.RowCount == 0)
            {
                return;
            }

            DataRow row = gridView2.GetDataRow(gridView2.FocusedRowHandle);
            if (row == null)
            {
                return;
            }

            string docType = row["Type"].ToString();
            // The cast assumes the DocKey column holds Int64 values; the Type string picks which
            // document form DocumentDispatcher opens.
            long docKey = (long)row["DocKey"];

            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey, false);
        }

        /// <summary>
        /// Limits editing by right in Edit mode. Both edit and knock-off rights: nothing changes.
        /// Edit only: the knock-off grid is read-only. Knock-off only: everything except the
        /// knock-off grid is read-only and the debtor search, grid buttons and local payment button
        /// are hidden. Neither right: nothing is changed here.
        /// </summary>
        private void SetupControls()
        {
            bool canEdit = myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_EDIT", false);
            bool canKnockOff = myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_KNOCK_OFF", false);

            if (canEdit && canKnockOff)
            {
                return;
            }

            if (canEdit)
            {
                SetReadOnly(gridControl2, null);
                return;
            }

            if (canKnockOff)
            {
                searchButton.Enabled = false;
                panelGridButtons.Visible = false;
                simpleButtonChangeLocalPayment.Visible = false;

                SetReadOnly(this, gridControl2);
            }
        }

        /// <summary>
        /// Marks a control tree read-only, skipping excludeControl and all its children. DevExpress
        /// editors use Properties.ReadOnly, and a grid with a GridView main view gets every column
        /// read-only. Any other control gets a boolean ReadOnly property through reflection, with
        /// setter errors ignored; only when no such property exists are its children visited.
        /// </summary>
        private static void SetReadOnly(Control control, Control excludeControl)
        {
            if (control == excludeControl)
            {
                return;
            }

            if (control is BaseEdit)
            {
                (control as BaseEdit).Properties.ReadOnly = true;
            }
            else if (control is GridControl)
            {
                GridControl gridControl = (GridControl)control;

                if (gridControl.MainView is GridView)
                {
                    foreach (GridColumn column in (gridControl.MainView as GridView).Columns)
                    {
                        column.OptionsColumn.ReadOnly = true;
                    }
                }
            }
            else     // general
            {
                System.Reflection.PropertyInfo readOnlyProperty = control.GetType().GetProperty("ReadOnly", typeof(bool));

                if (readOnlyProperty != null)
                {
                    try
                    {
                        readOnlyProperty.SetValue(control, true, null);
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    if (control.Controls.Count > 0)
                    {
                        foreach (Control subControl in control.Controls)
                        {
                            SetReadOnly(subControl, excludeControl);
                        }
                    }

                }
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Only a left-button double-click continues; the mouse-down helper tracks which button
            // was pressed.
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(gridView1);
            // The withholding tax dialog opens only when the click is inside a row and the focused
            // column is WithholdingTax.
            if ((hitInfo.InRow) && (gridView1.FocusedColumn.FieldName == "WithholdingTax"))
            {
                GoToWithholdingTaxDetail();
            }
        }

        private void repositoryItemButtonEditWithholdingTaxDetail_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GoToWithholdingTaxDetail();
        }

        private void GoToWithholdingTaxDetail()
        {
            GridViewUtils.UpdateData(gridView1);

            int focusedRowHandle = gridView1.FocusedRowHandle;
            // The data source row index is passed alongside the row handle, because under sorting
            // or grouping the grid handle and the position in the detail table can differ.
            int focusedDataSourceRowIndex = gridView1.GetDataSourceRowIndex(focusedRowHandle);
            DataRow focusedDataRow = gridView1.GetDataRow(focusedRowHandle);

            if (focusedDataRow == null)
            {
                return;
            }

            long parentDtlKey = Convert.ToInt64(focusedDataRow["DtlKey"]);

            // Open form for edit 

            bool allowEdit = myFormAction != ARRefundFormAction.View;

            // The dialog edits the shared detail and withholding tax tables directly; editing is
            // allowed in every mode except View.
            using (var ui = new FormWithholdingTaxDocument(myDBSetting, WithholdingTaxReceiptPayment.Payment, parentDtlKey, myRefund.ARRefundDTLTable, myRefund.WithholdingTaxDocDTLTable, focusedDataSourceRowIndex, allowEdit))
            {
                // The dialog asks this form for each new withholding tax line through
                // AddWithholdingTaxCode.
                ui.AddWithholdingTaxCodeEvent +=
                    new AddWithholdingTaxCodeEventHandler(AddWithholdingTaxCode);
                ui.ShowDialog(this);
            }
        }

        /// <summary>
        /// Creates a withholding tax detail under the given parent DtlKey and returns its new key
        /// to the dialog.
        /// </summary>
        private long AddWithholdingTaxCode(long parentDtlKey)
        {
            return this.myRefund.NewWithholdingTaxDetail(parentDtlKey).TaxDocDtlKey;
        }
    }
}
