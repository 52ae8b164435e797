/*
 * Handles the user events of the A/R deposit entry form and keeps the edited deposit object, its
 * grids, undo recorders and temporary copy in step. Checkbox and grid handlers write into the
 * deposit held in myARDeposit and turn edit panels, columns and bank-balance labels on or off.
 * Save, keep-in-view and timer handlers either persist the document or write a temporary copy,
 * using a counter under a lock so that only one temporary-document operation runs at a time.
 * Preview and print check access rights first, then pass the report data to the report tool.
 * Dispose removes the module listener and lookup handlers that the form registered.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Controls;
using CYDETOR.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using DevExpress.Utils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.LookAndFeel;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using DevExpress.Skins;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ARAP.Debtor;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    public partial class FormARDepositEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Checking the box marks the deposit as forfeited and fills in today's date only when no
        /// date is stored yet, so an existing forfeit date is kept. Unchecking clears both the flag
        /// and the date and disables the panel.
        /// </summary>
        private void chkboxForfeited_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkboxForfeited.Checked)
            {
                myARDeposit.HasForfeited = true;
                if (myARDeposit.ForfeitedDate == DBNull.Value)
                {
                    myARDeposit.ForfeitedDate = DateTime.Today;
                }
                panelForfeited.Enabled = true;
            }
            else
            {
                myARDeposit.HasForfeited = false;
                myARDeposit.ForfeitedDate = DBNull.Value;
                panelForfeited.Enabled = false;
            }
        }

        /// <summary>
        /// Checking the box turns on the refund, fills in today's date only when none is stored,
        /// sets a refund name and recalculates. Unchecking clears the flag and date and disables
        /// the panel, but leaves RefundName as it was.
        /// </summary>
        private void chkboxRefund_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkboxRefund.Checked)
            {
                myARDeposit.HasRefund = true;
                if (myARDeposit.RefundDate == DBNull.Value)
                {
                    myARDeposit.RefundDate = DateTime.Today;
                }
                // The name comes from a localized template filled with the debtor name and is cut
                // to its first 80 characters, so a 95-character result keeps only characters 0 to
                // 79.
                string refundName = Localizer.GetString(ARAPStringId.Code_RefundTo, myARDeposit.DebtorName);
                if (refundName.Length > 80)
                {
                    refundName = refundName.Substring(0, 80);
                }
                myARDeposit.RefundName = refundName;
                panelRefund.Enabled = true;
                // The recalculation runs after HasRefund and RefundDate are set, so it sees the
                // refund as active.
                myARDeposit.CalculateRefundDetails();
            }
            else
            {
                myARDeposit.HasRefund = false;
                myARDeposit.RefundDate = DBNull.Value;
                panelRefund.Enabled = false;
            }
        }

        /// <summary>
        /// Does nothing in View mode. The wait cursor is restored in finally, even when Undo
        /// throws.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myARDeposit.Action == ARDepositAction.View)
            {
                return;
            }
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myMasterRecordUndo.Undo();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// The grid's BeginUpdate/EndUpdate pair surrounds the undo, so the payment grid redraws
        /// once rather than once per restored change.
        /// </summary>
        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myARDeposit.Action == ARDepositAction.View)
            {
                return;
            }
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                gridViewPayment.BeginUpdate();
                myDetailRecordUndo.Undo();
                gridViewPayment.EndUpdate();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Same as the payment undo, but uses the refund undo recorder and the refund grid.
        /// </summary>
        private void sbtnUndoRefund_Click(object sender, EventArgs e)
        {
            if (myARDeposit.Action == ARDepositAction.View)
            {
                return;
            }
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                gridViewRefund.BeginUpdate();
                myRefundRecordUndo.Undo();
                gridViewRefund.EndUpdate();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Refreshes the refund buttons, then shows the balance for the focused row's payment
        /// method. When the handle has no data row, the balance label keeps its current state.
        /// </summary>
        private void gridViewRefund_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetRefundButtonState();
            DataRow dr = gridViewRefund.GetDataRow(e.FocusedRowHandle);
            if (dr != null)
            {
                string paymentMethod = dr["PaymentMethod"].ToString();
                ShowRefundBankAccountBalance(paymentMethod);
            }
        }

        private void gridViewPayment_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetDetailButtonState();
            DataRow dr = gridViewPayment.GetDataRow(e.FocusedRowHandle);
            if (dr != null)
            {
                string paymentMethod = dr["PaymentMethod"].ToString();
                ShowCurrentBankAccountBalance(paymentMethod);
            }
        }

        /// <summary>
        /// Shows the bank balance for a payment method in the payment label. An empty method hides
        /// the label. A user without SYS_BHV_VIEW_BANK_BALANCE returns early and the label is left
        /// unchanged. A null text from the helper also hides the label.
        /// </summary>
        private void ShowCurrentBankAccountBalance(string paymentMethod)
        {
            if (paymentMethod.Length == 0)
            {
                labelBankBalance.Visible = false;
                return;
            }
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_BANK_BALANCE", false))
            {
                return;
            }
            string text = AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, paymentMethod);
            if (text == null)
            {
                labelBankBalance.Visible = false;
            }
            else
            {
                labelBankBalance.Text = text;
                labelBankBalance.Visible = true;
            }
        }

        /// <summary>
        /// Refund counterpart of ShowCurrentBankAccountBalance, with the same three exits, writing
        /// to the refund balance label.
        /// </summary>
        private void ShowRefundBankAccountBalance(string paymentMethod)
        {
            if (paymentMethod.Length == 0)
            {
                labelRefundBankBalance.Visible = false;
                return;
            }
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_BANK_BALANCE", false))
            {
                return;
            }
            string text = AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, paymentMethod);
            if (text == null)
            {
                labelRefundBankBalance.Visible = false;
            }
            else
            {
                labelRefundBankBalance.Text = text;
                labelRefundBankBalance.Visible = true;
            }
        }

        private void iEditMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Runs a delegate while master and detail undo capture are paused, so its changes are not
        /// recorded step by step. An AppException is shown as an error and not rethrown. In finally
        /// each recorder resumes and takes a snapshot only when IsPauseCapture reports false
        /// afterwards, so if capture is still paused elsewhere, the snapshot is left for later. The
        /// refund undo recorder is not paused here.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            myMasterRecordUndo.PauseCapture();
            myDetailRecordUndo.PauseCapture();
            try
            {
                sDelegate.Invoke();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                myMasterRecordUndo.ResumeCapture();
                if (!myMasterRecordUndo.IsPauseCapture())
                {
                    myMasterRecordUndo.SaveState();
                }
                myDetailRecordUndo.ResumeCapture();
                if (!myDetailRecordUndo.IsPauseCapture())
                {
                    myDetailRecordUndo.SaveState();
                }
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// The bank charge tax type column is editable only when the deposit allows the tax type
        /// and the user has the edit right. The &amp; evaluates both operands but gives the same
        /// result as &amp;&amp;. The caption is refreshed even when no deposit is loaded.
        /// </summary>
        private void dateEdtDate_Validated(object sender, EventArgs e)
        {
            if (myARDeposit != null)
            {
                bool tempUserHasRight = myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Return_AllowToEditBankChargeTaxType.ToString());
                this.colBankChargeTaxType.OptionsColumn.AllowEdit = myARDeposit.IsAllowRunTaxType & tempUserHasRight;
            }
            SetWindowCaption();
        }

        /// <summary>
        /// Paired with the CloseUp handler: only a value accepted from the popup pushes the editor
        /// value into the payment grid at once. The flag is then cleared, so later edits do not
        /// trigger the update again.
        /// </summary>
        private void repositoryItemBankCashLookUpEdit2_EditValueChanged(object sender, EventArgs e)
        {
            if (myFromPaymentMethod2Popup)
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);
                myFromPaymentMethod2Popup = false;
            }
        }

        /// <summary>
        /// Same mechanism as the payment lookup, but this editor and its flag serve the refund
        /// grid.
        /// </summary>
        private void repositoryItemBankCashLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (myFromPaymentMethodPopup)
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
                myFromPaymentMethodPopup = false;
            }
        }

        /// <summary>
        /// Sets the flag only when the popup closes with an accepted value, so a cancelled popup
        /// does not force a grid update.
        /// </summary>
        private void repositoryItemBankCashLookUpEdit_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue)
            {
                myFromPaymentMethodPopup = true;
            }
        }

        /// <summary>
        /// Accepted-value flag for the payment grid's lookup editor.
        /// </summary>
        private void repositoryItemBankCashLookUpEdit2_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue)
            {
                myFromPaymentMethod2Popup = true;
            }
        }

        /// <summary>
        /// Records that the form has lost activation. Nothing here resets the flag.
        /// </summary>
        private void FormARDepositEntry_Deactivate(object sender, EventArgs e)
        {
            myHasDeactivated = true;
        }

        /// <summary>
        /// On a successful save the form closes. On failure DialogResult is set to None so that a
        /// modal form stays open for correction.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {
            if (Save(true, SaveDocumentAction.Nil))
            {
                this.Close();
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Same as Save, but the save requests a preview of the document.
        /// </summary>
        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(true, SaveDocumentAction.Preview))
            {
                this.Close();
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Same as Save, but the save requests printing of the document.
        /// </summary>
        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(true, SaveDocumentAction.Print))
            {
                Close();
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Draws the localized deposit caption in the payment grid when it has no rows.
        /// </summary>
        private void gridViewPayment_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(ARAPStringId.Code_ARDeposit));
        }

        private void barShowRCHQCols_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowRCHQCols(barShowRCHQCols.Checked);
        }

        /// <summary>
        /// Shows or hides both pairs of RCHQ date and flag columns together.
        /// </summary>
        private void ShowRCHQCols(bool show)
        {
            colRCHQDate.Visible = show;
            colRCHQDate1.Visible = show;
            colIsRCHQ.Visible = show;
            colIsRCHQ1.Visible = show;
        }

        /// <summary>
        /// Returns false without saving while another temporary-document operation holds the
        /// counter, for example an auto-save tick during a keep-in-view save. Otherwise it raises
        /// the counter under the lock, saves, and lowers the counter in finally without letting it
        /// drop below zero. Exceptions from the save reach the caller after the counter is
        /// restored.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
            {
                return false;
            }

            lock (this)
            {
                myInProcessTempDocument++;

                try
                {
                    myARDeposit.SaveToTempDocument(saveReason);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Raises the same counter during the delete, so a SaveTempDocument call made meanwhile
        /// sees it above zero and skips. Unlike the save, this method has no early exit and runs
        /// even while busy.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;

                try
                {
                    TempDocument.Delete(myDBSetting, myARDeposit.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
        }

        /// <summary>
        /// AcceptEdit commits pending editor input before the copy is written. When
        /// SaveTempDocument returns false because it is busy, nothing happens and the form stays
        /// open. A successful save sets mySaveInKIV and closes the form.
        /// </summary>
        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AcceptEdit();
            try
            {
                if (SaveTempDocument("K.I.V."))
                {
                    mySaveInKIV = true;
                    Close();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Auto-saves only while the form is visible, not in View mode, and with auto-save enabled.
        /// Any exception is written to the error log instead of being shown, so a timer tick does
        /// not interrupt the user. A busy result is ignored.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Visible && myARDeposit.Action != ARDepositAction.View)
            {
                if (TempDocumentSetting.Default.EnableAutoSave)
                {
                    try
                    {
                        SaveTempDocument("Auto-save");
                    }
                    catch (Exception ex)
                    {
                        StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                    }
                }
            }
        }

        /// <summary>
        /// First and Last need no current number, while Prior and Next are found relative to the
        /// current DocNo. An AppException is displayed and the current deposit is kept. A null
        /// result, such as no further document, also leaves the form unchanged.
        /// </summary>
        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            ARDeposit tempARDeposit = null;

            try
            {
                if (e.ButtonType == NavigatorButtonType.First)
                {
                    tempARDeposit = myARDeposit.Command.ViewFirst();
                }
                else if (e.ButtonType == NavigatorButtonType.Prior)
                {
                    tempARDeposit = myARDeposit.Command.ViewPrev(myARDeposit.DocNo);
                }
                else if (e.ButtonType == NavigatorButtonType.Next)
                {
                    tempARDeposit = myARDeposit.Command.ViewNext(myARDeposit.DocNo);
                }
                else if (e.ButtonType == NavigatorButtonType.Last)
                {
                    tempARDeposit = myARDeposit.Command.ViewLast();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            if (tempARDeposit != null)
            {
                SetARDeposit(tempARDeposit);
            }
        }

        /// <summary>
        /// A null code means the dialog was cancelled. EndCurrentEdit pushes the chosen code into
        /// the bound data at once rather than waiting for the editor to lose focus.
        /// </summary>
        private void sbtnFindDebtor_Click(object sender, EventArgs e)
        {
            string debtorCode = FormFindDebtor.ShowFindDebtorDialog(myDBSetting);
            if (debtorCode != null)
            {
                leDebtorCode.EditValue = debtorCode;
                leDebtorCode.BindingManager.EndCurrentEdit();
            }
        }

        /// <summary>
        /// Refreshes the balance label when the payment method is edited in place, alongside the
        /// focus-change refresh.
        /// </summary>
        private void gridViewPayment_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "PaymentMethod")
            {
                ShowCurrentBankAccountBalance(e.Value.ToString());
            }
        }

        private void gridViewRefund_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "PaymentMethod")
            {
                ShowRefundBankAccountBalance(e.Value.ToString());
            }
        }

        /// <summary>
        /// In View mode the dialog reads the saved postings by document key and gets an empty SQL
        /// string. Otherwise it shows GL transactions built from the current, possibly unsaved,
        /// dataset. The dialog is disposed in finally.
        /// </summary>
        private void barBtnViewPostingDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AcceptEdit();
            string title = Localizer.GetString(ARAPStringId.Code_ARDepositDocNo, myARDeposit.DocNo);
            string debitSql = string.Empty;
            FormTransactionDetails form;
            if (myARDeposit.Action == ARDepositAction.View)
            {
                form = new FormTransactionDetails(myDBSetting, title, debitSql, myARDeposit.DocKey);
            }
            else
            {
                form = new FormTransactionDetails(myDBSetting, title, myARDeposit.Command.GetGLTrans(myARDeposit.ARDepositDataSet, myDBSetting));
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

        /// <summary>
        /// Needs the preview right. When printed-document rights are enabled and PrintCount is
        /// above zero, a second right is also required; with PrintCount 0 that check is skipped.
        /// The script hook BeforePreviewDocument receives the email/fax info and key, and its args
        /// are stored in Tag for the preview.
        /// </summary>
        private void btnPreview_Preview(object sender, PrintEventArgs e)
        {
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_PREVIEW", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myARDeposit.PrintCount > 0 && !myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.UsedToPreviewPrintedDocument)))
            {
                return;
            }
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARDepositString.ARDeposit, myARDeposit.DocNo),
                "AR_DP_DOC_REPORT_PRINT",
                "AR_DP_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "RS";
            reportInfo.DocKey = myARDeposit.DocKey;
            reportInfo.UpdatePrintCountTableName = "ARDeposit";
            // Print and export from inside the preview go through these checks.
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            reportInfo.EmailAndFaxInfo = ARDepositCommand.GetEmailAndFaxInfo(myARDeposit.DocKey, myDBSetting);
            BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
            myARDeposit.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new Object[] { args });
            reportInfo.Tag = args;
            ReportTool.PreviewReport("A/R Deposit Document", myARDeposit.Command.GetReportDataSource(myARDeposit.DocKey), myDBSetting, e.DefaultReport, true,
                myARDeposit.Command.ReportOption, reportInfo);
        }

        /// <summary>
        /// Same two access checks as preview, using the print rights. This path attaches no
        /// check-before handlers and runs no script hook.
        /// </summary>
        private void btnPrint_Print(object sender, PrintEventArgs e)
        {
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_PRINT", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myARDeposit.PrintCount > 0 && !myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.UsedToPrintPrintedDocument)))
            {
                return;
            }
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARDepositString.ARDeposit, myARDeposit.DocNo),
                "AR_DP_DOC_REPORT_PRINT",
                "AR_DP_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "RS";
            reportInfo.DocKey = myARDeposit.DocKey;
            reportInfo.UpdatePrintCountTableName = "ARDeposit";
            reportInfo.EmailAndFaxInfo = ARDepositCommand.GetEmailAndFaxInfo(myARDeposit.DocKey, myDBSetting);
            ReportTool.PrintReport("A/R Deposit Document", myARDeposit.Command.GetReportDataSource(myARDeposit.DocKey), myDBSetting, e.DefaultReport, myARDeposit.Command.ReportOption, reportInfo);
        }

        /// <summary>
        /// Button layout is adjusted only when the form becomes visible.
        /// </summary>
        private void FormARDepositEntry_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                AdjustBottomButtons();
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the popup opens on Ctrl+Down or on F4 alone. It
        /// opens only when the format lookup is visible, and Handled stops further processing of
        /// the key.
        /// </summary>
        private void txtEdtARDepositNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4)
            {
                if (lookUpEditDocNoFormat.Visible)
                {
                    lookUpEditDocNoFormat.ShowPopup();
                    lookUpEditDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Keeps the caption in step with the chosen number format.
        /// </summary>
        private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// Refund counterpart of the deposit-date check: it uses the refund tax type flag and the
        /// refund grid's tax type column.
        /// </summary>
        private void dtedtRefundDate_Validated(object sender, EventArgs e)
        {
            if (myARDeposit != null)
            {
                bool tempUserHasRight = myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible(
                    AccessRightStringId.Return_AllowToEditBankChargeTaxType.ToString());
                this.colBankChargeTaxType1.OptionsColumn.AllowEdit = myARDeposit.IsAllowRunRefundTaxType & tempUserHasRight;
            }
        }

        /// <summary>
        /// Opens the journal entry whose key is held in GSTJEDocKey.
        /// </summary>
        private void sbtnViewGSTPaymentJESource_Click(object sender, EventArgs e)
        {
            if (myARDeposit == null) return;
            DocumentDispatcher.Open(myDBSetting, "JE",
                (long)(myARDeposit.GSTJEDocKey));
        }

        /// <summary>
        /// Drill-down runs only on a left-button double-click inside a row, and only for users with
        /// SYS_BHV_DRILLDOWN. The document-number column opens the reverse GST journal entry. Any
        /// other column opens the applied document by its own type and key.
        /// </summary>
        private void gvReverseGSTPayment_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
            {
                if (myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    DataRow dr = gvReverseGSTPayment.GetDataRow(gvReverseGSTPayment.FocusedRowHandle);
                    if (dr != null)
                    {
                        if (gvReverseGSTPayment.FocusedColumn == colReverseGSTPaymentDocNo)
                        {
                            GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(dr["ReverseGSTPaymentDocKey"]));
                        }
                        else
                        {
                            GoToDocument(dr["AppliedDocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["AppliedDocKey"]));
                        }
                    }
                }
            }
        }

        private void GoToDocument(string sourceType, long sourceKey)
        {
            DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }

        /// <summary>
        /// The module listener is removed and the field nulled, so a repeated Dispose does not
        /// remove it again. The lookup handlers are unlinked before the designer components are
        /// disposed, and the components are disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (myModuleDelegate != null)
            {
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                myModuleDelegate = null;
            }
            UnlinkLookupEditEventHandlers();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
