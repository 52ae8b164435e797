/*
 * Holds the save, validation, print-gating, closing, keyboard and drag-and-drop handlers of the
 * A/P deposit entry form. Save pulls pending edits out of the bound editors and grids. Only when
 * the document is modified does it check the deposit totals, payment methods, forfeit and refund
 * fields and detail rows, then persist the document and record the next cheque numbers of refund
 * rows. It then optionally previews or prints, and may load a fresh document in place of the
 * current one. btnOK_Click repeats some of the same checks before calling Save and closes on
 * success. The Closing handler offers to save unsaved changes, then releases the document,
 * bindings and undo helpers through Cleanup.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;


using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    public partial class FormAPDepositEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns true when the caller may finish with this document, and false on any failed
        /// check, exception or when a new record was loaded. Example: with checkProceedNewRecord
        /// true and the "next record" box visible and checked, a non-null AddNew result is loaded
        /// into the form and false comes back, so btnOK_Click keeps the form open on the new
        /// document instead of closing it.
        /// </summary>
        private bool Save(bool checkProceedNewRecord, SaveDocumentAction saveAction)
        {
            if (myAPDeposit == null)//exit function immediately without clearing binding manager if there is no value in [myAPDeposit]
                return false;

            // View-mode documents are never saved; returning false here makes btnOK_Click reset
            // DialogResult and stay open.
            if (myAPDeposit.Action == APDepositAction.View)
                return false;

            bool proceedNewRecord = false;

            // Editor values must be pushed into the data rows first, or the last typed value would
            // not count towards IsModified and would not be saved.
            AcceptEdit();

            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);

            // This flag gates both validation and persistence, so an unmodified document skips
            // straight to print or preview, which lets Print and Preview work on an already saved
            // document.
            bool dataModified = myAPDeposit.IsModified();
            if (dataModified)
            {
                try
                {
                    // An AppException here means the document date was rejected for the fiscal
                    // year; the message is shown and focus moves to the date editor.
                    FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myAPDeposit.DocDate, "APDeposit", myDBSetting);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    dateEdtDate.Focus();
                    return false;
                }

                // Each amount stays 0 when its master column is DBNull, so a missing value counts
                // as zero in the sum check below.
                decimal paymentAmount = 0.0m;
                decimal transferAmount = 0.0m;
                decimal refundAmount = 0.0m;
                decimal forfeitedAmount = 0.0m;

                if (myAPDeposit.DataTableMaster.Rows[0]["PaymentAmt"] != DBNull.Value)
                {
                    paymentAmount = myAPDeposit.PaymentAmount;
                }

                if (myAPDeposit.DataTableMaster.Rows[0]["TransferedAmt"] != DBNull.Value)
                {
                    transferAmount = myAPDeposit.TransferedAmount;
                }

                if (myAPDeposit.DataTableMaster.Rows[0]["RefundAmt"] != DBNull.Value)
                {
                    refundAmount = myAPDeposit.RefundAmount;
                }

                if (myAPDeposit.DataTableMaster.Rows[0]["ForfeitedAmt"] != DBNull.Value)
                {
                    forfeitedAmount = myAPDeposit.ForfeitedAmount;
                }

                // Example: payment 1000, transferred 600, refund 300, forfeited DBNull (0) gives
                // 900, which passes; with forfeited 200 the sum is 1100 and the save stops.
                if (transferAmount + forfeitedAmount + refundAmount > paymentAmount)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_Transferred_Forfeited_RefundAmtCannotGreaterThanDepositAmt));
                    // proceedNewRecord is still false at this point, so each early return in this
                    // block reports failure.
                    return proceedNewRecord;
                }

                if (myAPDeposit.DepositPaymentMethod == "")
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DepositPaymentMethodCannotEmpty));
                    return proceedNewRecord;
                }

                //20170731 check value for ForfeitedDate and ForFeitedAccNo cannot be empty if check box for ForFeited = true
                if (chkboxForfeited.Checked == true)
                {
                    // The forfeit and refund field checks are keyed to the check boxes, not to
                    // whether the amounts are non-zero.
                    if (myAPDeposit.ForfeitedDate == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_ForfeitedDateCannotEmpty));
                        return proceedNewRecord;
                    }
                    if (myAPDeposit.ForFeitedAccNo == "")
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_ForfeitedAccNoCannotEmpty));
                        return proceedNewRecord;
                    }
                }

                //20170731 check value for RefundDate and RefundAccNo cannot be empty if check box for Refunded = true
                if (chkboxRefund.Checked == true)
                {
                    if (myAPDeposit.RefundDate == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_RefundDateCannotEmpty));
                        return proceedNewRecord;
                    }
                    if (myAPDeposit.RefundDocNo == ""){
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_RefundAccNoCannotEmpty));
                        return proceedNewRecord;
                    }
                }

                // Validate on Payment Method and Payment Amount in Payment Details
                foreach (DataRow dr in myAPDeposit.GetValidDetailRows())
                {
                    // Only rows returned by GetValidDetailRows are checked, and the first row
                    // missing a method or amount stops the save.
                    if (dr["PaymentMethod"] == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_PaymentMethodCannotEmpty));
                        return proceedNewRecord;
                    }

                    if (dr["PaymentAmt"] == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_PaymentAmountCannotEmpty));
                        return proceedNewRecord;
                    }
                }

                // The payment detail table and the refund table are each checked with the
                // document's Cancelled flag; a false result ends the save with no message raised
                // from this method.
                if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, myAPDeposit.Cancelled, myAPDeposit.DataTableDetail))
                    return false;

                if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, myAPDeposit.Cancelled, myAPDeposit.DataTableRefund))
                    return false;

                // DialogResult is reset so a button bound to a dialog result does not close the
                // form while a cell is being corrected.
                if (!ValidateData())
                {
                    DialogResult = DialogResult.None;
                    return false;
                }
            }

            try
            {
                if (dataModified)
                {

                    // Edit and every other action share one branch.
                    switch (myAPDeposit.Action)
                    {
                        case APDepositAction.Edit:                        
                        default:
                            {
                                // The document number format is only taken from the lookup while
                                // that lookup is visible; otherwise the document keeps its current
                                // format.
                                if (((Control)lookUpEditDocNoFormat).Visible)
                                    myAPDeposit.DocNoFormat = lookUpEditDocNoFormat.Text;
                                // The document is saved under the logged-in user's ID before the
                                // MRU list is stored.
                                myAPDeposit.Save(myAPDeposit.Command.UserAuthentication.LoginUserID);
                                myMRUHelper.SaveMRUItems();

                                // save next refund cheque no
                                PaymentMethod paymentMethod = PaymentMethod.Create(myDBSetting);
                                // Each valid refund row is checked so the payment method's next
                                // cheque number follows the cheque numbers just used.
                                foreach (DataRow row in this.myAPDeposit.GetValidRefundRows())
                                {
                                    // Added rows, and modified rows whose payment method differs
                                    // from its original value, qualify; a modified row that keeps
                                    // its method is skipped.
                                    if ((row.RowState == DataRowState.Added)
                                        || (row.RowState == DataRowState.Modified
                                            && (row["PaymentMethod", DataRowVersion.Original]).ToString() != row["PaymentMethod"].ToString()))
                                    {
                                        paymentMethod.SaveNextChequeNo(row["PaymentMethod"].ToString(), row["ChequeNo"].ToString());
                                    }
                                }
                                break;
                            }
                    }
                }

                // Print/Preview
                {
                    // The report info carries the print and export access-right IDs; the preview
                    // right is checked separately below.
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APDepositString.APDeposit, myAPDeposit.DocNo),
                        "AP_DP_DOC_REPORT_PRINT", "AP_DP_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "PS"; // for APDeposit, DocType is not defined yet in reportDef
                    reportInfo.DocKey = myAPDeposit.DocKey;
                    reportInfo.UpdatePrintCountTableName = "APDeposit";
                    // Email and fax details are looked up by DocKey so they are available to the
                    // report tool.
                    reportInfo.EmailAndFaxInfo = APDepositCommand.GetEmailAndFaxInfo(myAPDeposit.DocKey, this.myDBSetting);

                    if (saveAction == SaveDocumentAction.Preview)
                    {
                        // These handlers read the script-set flags back from reportInfo.Tag, so
                        // Tag must hold the BeforePreviewDocumentEventArgs before the preview
                        // opens.
                        reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                        reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

                        BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                        // The BeforePreviewDocument script hook receives the args and may change
                        // AllowPreview, AllowPrint and AllowExport.
                        myAPDeposit.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                        reportInfo.Tag = args;

                        // The conditions short-circuit left to right, so the printed-document
                        // prompt in ChechPrintedDocument only appears once the script and the
                        // preview access right have both allowed the preview.
                        if (args.AllowPreview
                            && myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PREVIEW", this)
                            && ChechPrintedDocument(saveAction))
                            ReportTool.PreviewReport("A/P Deposit Document",
                                myAPDeposit.Command.GetReportDataSource(myAPDeposit.DocKey),
                                myDBSetting, true, true, myAPDeposit.Command.ReportOption, reportInfo);
                    }
                    else if (saveAction == SaveDocumentAction.Print)
                    {
                        // Direct printing skips the script hook and only needs the print right
                        // plus the printed-document check.
                        if (myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PRINT", this)
                            && ChechPrintedDocument(saveAction))
                            ReportTool.PrintReport("A/P Deposit Document", myAPDeposit.Command.GetReportDataSource(myAPDeposit.DocKey), myDBSetting, true, myAPDeposit.Command.ReportOption, reportInfo);
                    }

                    // Loading a new record needs all three: the caller asked for it, and the "next
                    // record" box is both visible and checked.
                    if (checkProceedNewRecord && this.chkedtNextRecord.Visible && this.chkedtNextRecord.Checked)
                    {
                        APDeposit newAPDeposit = myAPDeposit.Command.AddNew();
                        // When AddNew yields null, proceedNewRecord is set to true so the caller
                        // closes as if no new record were requested.
                        if (newAPDeposit != null)
                        {
                            this.SetAPDeposit(newAPDeposit);
                            this.FocusFirstControl();
                        }
                        else
                        {
                            proceedNewRecord = true;
                        }
                    }
                    else
                    {
                        proceedNewRecord = true;
                    }
                }
            }
            catch (DBConcurrencyException ex)
            {
                ex.ToString(); // avoid warning
                // Any caught exception leaves proceedNewRecord false, so the caller keeps the form
                // open.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "APDeposit", myAPDeposit.DocKey);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            return proceedNewRecord;
        }

        /// <summary>
        /// Walks every payment grid row with a blank cheque number and looks up whether its payment
        /// method takes cheques. If it does, the user is asked whether to enter one; answering yes
        /// focuses that cell and returns false, while answering no lets the row pass. Example: two
        /// rows with blank cheque numbers whose methods both have AcceptChequeNo "T": declining for
        /// row 0 moves on to row 1, and accepting there selects row 1 and returns false.
        /// </summary>
        private bool ValidateData()
        {
            for (int i = 0; i < this.gridViewPayment.RowCount; i++)
            {
                GridColumn errorProperty = null;

                object chequeNo = gridViewPayment.GetRowCellValue(i, colChequeNo);
                if (chequeNo.ToString().Length == 0)
                {
                    // The payment method is passed as an ODBC '?' parameter rather than built into
                    // the SQL text.
                    object acceptChequeNo = myDBSetting.ExecuteScalar("SELECT AcceptChequeNo FROM PaymentMethod WHERE PaymentMethod=?",
                        new object[] { gridViewPayment.GetRowCellValue(i, colPaymentMethod).ToString() });

                    bool mustHaveChequeNo = false;
                    if (acceptChequeNo != null && acceptChequeNo != DBNull.Value)
                    {
                        // Only the exact value "T" requires a cheque number; NULL, a missing row
                        // or any other value does not.
                        mustHaveChequeNo = acceptChequeNo.ToString() == "T";
                    }

                    if (mustHaveChequeNo && AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterChequeNo)))
                    {
                        errorProperty = colChequeNo;
                    }
                }

                // The offending row is selected and focused alone, and the grid takes focus, so
                // the user lands on the cell to fill in.
                if (errorProperty != null)
                {
                    gridViewPayment.ClearSelection();
                    gridViewPayment.FocusedRowHandle = i;
                    gridViewPayment.SelectRow(i);
                    gridViewPayment.FocusedColumn = errorProperty;
                    myGridControl.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs when printing from the preview. It first honours the AllowPrint flag left by the
        /// script hook. When the printed-document policy is on and the stored print count is above
        /// zero, it then asks for the print right under the "already been printed" message. The
        /// count is read from the database at that moment, unlike ChechPrintedDocument, which uses
        /// the document's own PrintCount.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", reportInfo.DocKey) > 0 &&
                !myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PRINT", this, Localizer.GetString(BaseStringId.Already_Been_Printed)))
                return false;

            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint: it needs AllowExport from the script hook and,
        /// for a document already printed under the policy, the export right with the "already been
        /// exported" message.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", reportInfo.DocKey) > 0 &&
                !myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_EXPORT", this, Localizer.GetString(BaseStringId.Already_Been_Exported)))
                return false;

            return true;
        }

        /// <summary>
        /// Returns true when the policy is off or the document has never been printed. Otherwise a
        /// preview needs AP_DP_PRINTED_PREVIEW, and any other action needs AP_DP_PRINTED_PRINT.
        /// </summary>
        private bool ChechPrintedDocument(SaveDocumentAction saveAction)
        {

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight //has setting for printed document access right
                && myAPDeposit.PrintCount > 0)// documentInfo is already printed, not the first time
            {
                if (saveAction == SaveDocumentAction.Preview)
                {
                    if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Already_Been_Previewed)))
                    {
                        return false;
                    }

                }
                else
                {
                    if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Already_Been_Printed)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        

        /// <summary>
        /// Runs the amount, deposit method and detail-row checks even when nothing was modified,
        /// unlike Save, and focuses the payment method editor when the method is empty. It then
        /// saves without printing and with next-record handling enabled.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);
            decimal paymentAmount = 0.0m;
            decimal transferAmount = 0.0m;
            decimal refundAmount = 0.0m;
            decimal forfeitedAmount = 0.0m;

            if (myAPDeposit.DataTableMaster.Rows[0]["PaymentAmt"] != DBNull.Value)
            {
                paymentAmount = myAPDeposit.PaymentAmount;
            }

            if (myAPDeposit.DataTableMaster.Rows[0]["TransferedAmt"] != DBNull.Value)
            {
                transferAmount = myAPDeposit.TransferedAmount;
            }

            if (myAPDeposit.DataTableMaster.Rows[0]["RefundAmt"] != DBNull.Value)
            {
                refundAmount = myAPDeposit.RefundAmount;
            }

            if (myAPDeposit.DataTableMaster.Rows[0]["ForfeitedAmt"] != DBNull.Value)
            {
                forfeitedAmount = myAPDeposit.ForfeitedAmount;
            }

            // Same sum rule as in Save: transferred plus forfeited plus refunded may equal the
            // deposit but not exceed it.
            if (transferAmount + forfeitedAmount + refundAmount > paymentAmount)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_Transferred_Forfeited_RefundAmtCannotGreaterThanDepositAmt));
                return;
            }

            if (myAPDeposit.DepositPaymentMethod == "")
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DepositPaymentMethodCannotEmpty));
                lePaymentMethod.Focus();
                return;
            }

            foreach (DataRow dr in myAPDeposit.GetValidDetailRows())
            {
                if (dr["PaymentMethod"] == DBNull.Value)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_PaymentMethodCannotEmpty));
                    return;
                }

                if (dr["PaymentAmt"] == DBNull.Value)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_PaymentAmountCannotEmpty));
                    return;
                }
            }

            if (Save(true, SaveDocumentAction.None))
            {
                // The grid's data source is detached before closing so the grid drops its binding
                // to the document's table.
                this.myGridControl.DataSource = null;
                this.Close();
            }
            else
            {
                // Keeps the form open after a failed save or after a new record was loaded into
                // it.
                DialogResult = DialogResult.None;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Pending edits are committed first so the Closing handler's IsModified check sees the
            // last typed value.
            AcceptEdit();
            this.Close();
        }

        private void DeleteSelectedRows()
        {
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewPayment);
        }

        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));
            // Totals are recalculated after rows are removed so the header amounts match the
            // remaining payment rows.
            myAPDeposit.CalculatePaymentDetails();
        }

        private void MoveUp()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewPayment);
        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveUp));
        }

        private void MoveDown()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridViewPayment);
        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveDown));
        }

        /// <summary>
        /// The prompt runs only for an editable, visible document not flagged by mySaveInKIV. Yes
        /// saves without printing or next-record handling and cancels the close if that save fails.
        /// No closes and discards the changes, and any other answer keeps the form open.
        /// </summary>
        private void FormAPDepositEntry_Closing(object sender, CancelEventArgs e)
        {
            if (myAPDeposit == null) return;

            if (myAPDeposit.Action != APDepositAction.View && Visible && !mySaveInKIV)
            {
                AcceptEdit();
                if (myAPDeposit.IsModified())
                {
                    this.Activate();
                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                    if (result == DialogResult.Yes)
                    {
                        e.Cancel = !Save(false, SaveDocumentAction.None);
                    }
                    else
                    {
                        e.Cancel = (result != DialogResult.No);
                    }
                }
            }

            if (!e.Cancel)
            {
                // The OnFormClosed script hook and Cleanup run only when the close is going ahead,
                // so a cancelled close leaves the document intact.
                FormClosedEventArgs args = new FormClosedEventArgs(myAPDeposit, this.panelHeader, this.myGridControl, this.tabControl1);
                myAPDeposit.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });

                Cleanup();
            }
        }

        /// <summary>
        /// Under the same visibility, KIV and view conditions as the close prompt, the temporary
        /// document is deleted. This happens before myAPDeposit is released and set to null. The
        /// undo helpers have their CanUndoChanged handlers removed before being disposed.
        /// </summary>
        private void Cleanup()
        {
            this.timer1.Enabled = false;
            if (Visible && !mySaveInKIV && myAPDeposit.Action != APDepositAction.View)
                this.DeleteTempDocument();
            if (myAPDeposit != null)
            {
                myAPDeposit.PrepareForDispose();
                myAPDeposit = null;
            }
            myGridControl.DataSource = null;
            ControlsHelper.ClearAllDataBinding(this.Controls);

            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.CanUndoChanged -= myMasterRecordUndo_CanUndoChanged;
                myMasterRecordUndo.Dispose();
                myMasterRecordUndo = null;
            }

            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.CanUndoChanged -= myDetailRecordUndo_CanUndoChanged;
                myDetailRecordUndo.Dispose();
                myDetailRecordUndo = null;
            }
        }

        /// <summary>
        /// Ctrl+Shift shortcuts switch tabs in any mode. Other shortcuts depend on the action: edit
        /// mode gets the entry and save keys, and view mode gets edit, preview, print and delete.
        /// Every handled key sets e.Handled except F6, which only moves focus.
        /// </summary>
        private void myGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (myAPDeposit == null) return;

            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M)
                {
                    if (tabControl1.SelectedTabPage != tabPageMain)
                    {
                        tabControl1.SelectedTabPage = tabPageMain;
                    }
                    myGridControl.Focus();

                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.E)
                {
                    if (tabControl1.SelectedTabPage != tabPageExternalLink)
                    {
                        tabControl1.SelectedTabPage = tabPageExternalLink;
                    }
                    externalLinkBox1.Focus();

                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.N)
                {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                    {
                        tabControl1.SelectedTabPage = tabPageNote;
                    }
                    memoEdtNote.Focus();

                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.C)
                {
                    if (tabControl1.SelectedTabPage != tabPageCreditor)
                    {
                        tabControl1.SelectedTabPage = tabPageCreditor;
                    }
                    this.txtedtPhone.Focus();

                    e.Handled = true;
                    return;
                }
                // Ctrl+Shift+F only applies while the refund/forfeited tab page is visible.
                if (e.KeyCode == Keys.F && this.tabPageRefundForfeited.PageVisible)
                {
                    if (tabControl1.SelectedTabPage != tabPageRefundForfeited)
                    {
                        tabControl1.SelectedTabPage = tabPageRefundForfeited;
                    }
                    this.txtedtPhone.Focus();

                    e.Handled = true;
                    return;
                }
            }
            else if (myAPDeposit.Action != APDepositAction.View)
            {
                // Unmodified keys: Insert appends a detail, while F3, F8 and F7 click the save,
                // save-and-preview and save-and-print buttons.
                if (!e.Shift && !e.Control && !e.Alt)
                {                  
                    if (e.KeyCode == Keys.Insert)
                    {
                        AddNewDetail();
                        myGridControl.Focus();

                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        this.sbtnSave.PerformClick();

                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F8)
                    {
                        this.sbtnSavePreview.PerformClick();

                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F7)
                    {
                        this.sbtnSavePrint.PerformClick();

                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // F6 toggles focus between the payment grid and the payment method lookup,
                        // switching to the main tab first when leaving another control.
                        if (ActiveControl == myGridControl)
                        {
                            if (lePaymentMethod.CanFocus)
                            {
                                lePaymentMethod.Focus();
                            }
                        }
                        else
                        {
                            if (tabControl1.SelectedTabPage != tabPageMain)
                            {
                                tabControl1.SelectedTabPage = tabPageMain;
                            }

                            if (myGridControl.CanFocus)
                            {
                                myGridControl.Focus();
                            }
                        }
                    }
                }
                else if (e.Control && e.Alt)
                {
                    if (e.KeyCode == Keys.A)
                    {
                        gridViewPayment.SelectAll();
                        myGridControl.Focus();

                        e.Handled = true;
                        return;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        if (this.sbtnUp.Enabled)
                        {
                            sbtnUp.PerformClick();

                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (this.sbtnDown.Enabled)
                        {
                            sbtnDown.PerformClick();

                            e.Handled = true;
                            return;
                        }
                    }
                }
                else if (e.Control)
                {
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (this.sbtnDeleteDTL.Enabled)
                        {
                            sbtnDeleteDTL.PerformClick();

                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Insert)
                    {
                        InsertDetailBefore();
                        myGridControl.Focus();

                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.Z)
                    {
                        if (this.sbtnUndo.Enabled)
                        {
                            sbtnUndo.PerformClick();

                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.F9)
                    {
                        if (sbtnFindCreditor.Enabled)
                        {
                            sbtnFindCreditor.PerformClick();

                            e.Handled = true;
                            return;
                        }
                    }
                }
            }
            else
            {
                // In view mode, modifiers are not checked apart from the Ctrl+Shift branch above,
                // so the key code alone selects the action.
                if (e.KeyCode == Keys.F2 && sbtnEdit.Enabled)
                {
                    sbtnEdit.PerformClick();

                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.F8 && btnPreview.Enabled)
                {
                    btnPreview.PerformClick();

                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.F7 && btnPrint.Enabled)
                {
                    btnPrint.PerformClick();

                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.Delete && sbtnDelete.Enabled)
                {
                    sbtnDelete.PerformClick();

                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Make sure the bindingManager cause any object is created base no myAPDepositMaster 
        /// </summary>
        private void AcceptEdit()
        {
            // Ends the current edit on the document number editor's binding manager, flushes the
            // refund grid, and commits the focused rows of the payment and fund grids. A
            // DataException is shown and swallowed, so callers continue with whatever was
            // committed.
            try
            {
                if (this.txtEdtAPDepositNo != null && this.txtEdtAPDepositNo.BindingManager != null)
                {
                    this.txtEdtAPDepositNo.BindingManager.EndCurrentEdit();
                }

                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewRefund);
                this.myGridControl.MainView.UpdateCurrentRow();
                this.gridControlFund.MainView.UpdateCurrentRow();
            }
            catch (DataException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Returns the selected payment rows as XML that includes the schema, or an empty string
        /// when no data set is produced.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet dataSet = GetSelectedDetailsDataSet();
            if (dataSet != null)
            {
                StringWriter writer = new StringWriter();
                dataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
            return "";
        }

        /// <summary>
        /// Clone copies the structure but no rows, so the result has an empty master table. Its
        /// detail table, at index 1, holds only the imported selected rows. Null is returned only
        /// when the grid gives no selection array; an empty selection yields an empty data set.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            AcceptEdit();
            int[] selectedRows = this.gridViewPayment.GetSelectedRows();
            if (selectedRows == null) return null;

            DataSet dataSet = myAPDeposit.APDepositDataSet.Clone();
            DataTable detailTable = dataSet.Tables[1];
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow dataRow = this.gridViewPayment.GetDataRow(selectedRows[i]);
                if (dataRow != null)
                {
                    detailTable.ImportRow(dataRow);
                }
            }
            return dataSet;
        }

        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (myAPDeposit == null) return;
            AcceptEdit();
            myLastDragDataSet = myAPDeposit.APDepositDataSet;
            // Dragging from the header carries the whole document data set, marked with true in
            // the carrier.
            DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        private void gridViewPayment_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag can only start from a press inside a row; myCanDrag is cleared again on
            // mouse-up and when a cell editor opens.
            if (gridViewPayment.CalcHitInfo(new Point(e.X, e.Y)).InRow)
            {
                myCanDrag = true;
            }
        }

        private void gridViewPayment_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }

        private void gridViewPayment_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                if (myAPDeposit == null) return;

                AcceptEdit();
                // With no selected rows the whole document is dragged; otherwise only the selected
                // payment rows, marked with false in the carrier.
                if (gridViewPayment.SelectedRowsCount == 0)
                {
                    myLastDragDataSet = myAPDeposit.APDepositDataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }

                if (myLastDragDataSet != null)
                {
                    DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }

        private void gridViewPayment_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Opening an editor cancels a pending drag so that selecting text in a cell does not
            // start dragging rows.
            myCanDrag = false;
        }

        private void FormAPDepositEntry_DragOver(object sender, DragEventArgs e)
        {
            // Drops are refused in view mode, and otherwise accepted as a copy only when the data
            // is a DocumentCarrier.
            if (myAPDeposit.Action == APDepositAction.View)
            {
                e.Effect = DragDropEffects.None;
            }
            else if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
    }
}
