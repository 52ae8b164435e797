/*
 * Validates, saves, closes and cleans up the A/P deposit entry form, and handles its keyboard
 * shortcuts and drag-and-drop. Save is the central path: it commits pending editor and grid edits,
 * checks a modified document against the fiscal year, its amount totals, required fields and bank
 * reconciliation status, and persists it. It then records cheque numbers, optionally previews or
 * prints the report, and either loads a fresh record or reports that the form may close.
 * btnOK_Click and the Closing handler both go through Save, and Cleanup runs once closing is not
 * cancelled. Drags from the header or payment grid carry the whole document data set or a clone
 * holding only the selected payment rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    #region FormAPDepositEntry class
	public partial class FormAPDepositEntry : XtraForm
	{

        /// <summary>
        /// Returns true only when the form may close afterwards. It returns false at once when
        /// there is no document or it is in view mode. checkProceedNewRecord lets the next-record
        /// checkbox swap in a new document instead, and saveAction picks plain save, save and
        /// preview, or save and print.
        /// </summary>
        private bool Save(bool checkProceedNewRecord, SaveDocumentAction saveAction)
        {
            if (myAPDeposit == null) return false;
            if (myAPDeposit.Action == APDepositAction.View) return false;

            bool AllowCloseForm = false;

            // Pushes values still held in editors or in the focused grid rows into the data
            // tables, so that IsModified and every check below see what the user typed.
            AcceptEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);

            // Read once. When nothing changed, all validation and the database save are skipped,
            // but the report and next-record steps below still run.
            bool isModified = myAPDeposit.IsModified();

            if (isModified) 
            {
                try
                {
                    // A date outside an allowed fiscal period raises AppException. The message is
                    // shown and focus moves to the date editor so the user can correct it before
                    // retrying.
                    FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myAPDeposit.DocDate, "APDeposit", myDBSetting);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    dateEdtDate.Focus();
                    return false;
                }

                // Amount columns holding DBNull count as zero, so the total check works on a
                // partly filled document.
                decimal _PaymentAmt = 0;
                decimal _TransferedAmt = 0;
                decimal _RefundAmt = 0;
                decimal _ForfeitedAmt = 0;
                if (myAPDeposit.DataTableMaster.Rows[0]["PaymentAmt"] != DBNull.Value)
                    _PaymentAmt = myAPDeposit.PaymentAmount;
                if (myAPDeposit.DataTableMaster.Rows[0]["TransferedAmt"] != DBNull.Value)
                    _TransferedAmt = myAPDeposit.TransferedAmount;
                if (myAPDeposit.DataTableMaster.Rows[0]["RefundAmt"] != DBNull.Value)
                    _RefundAmt = myAPDeposit.RefundAmount;
                if (myAPDeposit.DataTableMaster.Rows[0]["ForfeitedAmt"] != DBNull.Value)
                    _ForfeitedAmt = myAPDeposit.ForfeitedAmount;

                // Example: payment 1,000 with transferred 400, refund 300 and forfeited 400 gives
                // 1,100, which exceeds 1,000 and is rejected. With forfeited 300 the sum equals
                // 1,000 and passes, because only a strictly greater total fails.
                if ((_TransferedAmt + _ForfeitedAmt + _RefundAmt)> _PaymentAmt)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_Transferred_Forfeited_RefundAmtCannotGreaterThanDepositAmt));
                    // AllowCloseForm is still false here, so each of these early returns keeps the
                    // form open.
                    return AllowCloseForm;
                }

                if (myAPDeposit.DepositPaymentMethod == "")
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DepositPaymentMethodCannotEmpty));
                    return AllowCloseForm;
                }

                // A forfeiture date and account are required only when the forfeited box is
                // ticked. The refund block below applies the same rule to the refund date and
                // number.
                if (chkboxForfeited.Checked)
                {
                    if (myAPDeposit.ForfeitedDate == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_ForfeitedDateCannotEmpty));
                        return AllowCloseForm;
                    }

                    if (myAPDeposit.ForFeitedAccNo == "")
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_ForfeitedAccNoCannotEmpty));
                        return AllowCloseForm;
                    }
                }

                if (chkboxRefund.Checked)
                {
                    if (myAPDeposit.RefundDate == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_RefundDateCannotEmpty));
                        return AllowCloseForm;
                    }

                    if (myAPDeposit.RefundDocNo == "")
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_RefundAccNoCannotEmpty));
                        return AllowCloseForm;
                    }
                }

                // Each detail row returned by GetValidDetailRows must carry both a payment method
                // and an amount. The first row missing either one stops the save with its message.
                DataRow[] rows = myAPDeposit.GetValidDetailRows();
                foreach (DataRow dr in rows)
                {
                    if (dr["PaymentMethod"] == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_PaymentMethodCannotEmpty));
                        return AllowCloseForm;
                    }
                    if (dr["PaymentAmt"] == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_PaymentAmountCannotEmpty));
                        return AllowCloseForm;
                    }
                }

                // Both the payment detail table and the refund table are checked, together with
                // the cancelled flag. A false result aborts the save without any message shown by
                // this method.
                if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, myAPDeposit.Cancelled, myAPDeposit.DataTableDetail)) return false;
                if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, myAPDeposit.Cancelled, myAPDeposit.DataTableRefund)) return false;
                // ValidateData may have moved focus to a cheque cell. DialogResult is reset to
                // None so that a button bound to a dialog result does not close the form.
                if (!ValidateData())
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return false;
                }
            }


            // Covers persistence and reporting. A concurrency or application error is handled
            // below and leaves AllowCloseForm false, so the form stays open.
            try
            {
                if (isModified)
                {
                    if (myAPDeposit.Action != APDepositAction.View)
                    {
                        // The document number format is copied from the lookup only while that
                        // lookup is shown.
                        if (lookUpEditDocNoFormat.Visible)
                        {
                            myAPDeposit.DocNoFormat = lookUpEditDocNoFormat.Text;
                        }
                        // Persists the document under the logged-in user's ID.
                        myAPDeposit.Save(myAPDeposit.Command.UserAuthentication.LoginUserID);

                        myMRUHelper.SaveMRUItems();//Save the MRU Data
                        PaymentMethod myPaymentMethod = PaymentMethod.Create(myDBSetting);
                        // After the save, only refund rows that are new, or whose payment method
                        // differs from its original value, pass their cheque number to
                        // SaveNextChequeNo for that method. Rows whose method is unchanged are
                        // skipped.
                        foreach (DataRow dr in myAPDeposit.GetValidRefundRows())
                        {
                            if (dr.RowState == DataRowState.Added ||
                                (dr.RowState == DataRowState.Modified && dr["PaymentMethod", DataRowVersion.Original].ToString() != dr["PaymentMethod"].ToString()))
                            {
                                myPaymentMethod.SaveNextChequeNo(dr["PaymentMethod"].ToString(), dr["ChequeNo"].ToString());
                            }
                        }

                    }
                }
                // Built even for a plain save. It ties the report to this document's key and to
                // the APDeposit print count table, and names the print and export access rights.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APDepositString.APDeposit, myAPDeposit.DocNo), "AP_DP_DOC_REPORT_PRINT", "AP_DP_DOC_REPORT_EXPORT");
                reportInfo.DocType = "PS";
                reportInfo.DocKey = myAPDeposit.DocKey;
                reportInfo.UpdatePrintCountTableName = "APDeposit";
                reportInfo.EmailAndFaxInfo = APDepositCommand.GetEmailAndFaxInfo(myAPDeposit.DocKey, myDBSetting);
                // For preview, the two check callbacks are attached so that printing or exporting
                // from the preview passes through them. The script's BeforePreviewDocument handler
                // receives the event args, and these are stored in Tag, where the callbacks cast
                // them back.
                if (saveAction == SaveDocumentAction.SaveAndPreview)
                {
                    reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                    reportInfo.CheckBeforeExportEvent += CheckBeforeExport;
                    BeforePreviewDocumentEventArgs preivewEventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                    myAPDeposit.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { preivewEventArgs.GetType() }, new object[] { preivewEventArgs });
                    reportInfo.Tag = preivewEventArgs;
                    // The preview opens only if the script left AllowPreview set, the user holds
                    // the preview right, and ChechPrintedDocument passes.
                    if (preivewEventArgs.AllowPreview && myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PREVIEW", this) && ChechPrintedDocument(saveAction))
                    {
                        ReportTool.PreviewReport("A/P Deposit Document", myAPDeposit.Command.GetReportDataSource(myAPDeposit.DocKey),
                            myDBSetting, true, true, myAPDeposit.Command.ReportOption, reportInfo);
                    }
                }
                else if (saveAction == SaveDocumentAction.SaveAndPrint)
                {
                    // Printing runs no script hook and attaches no callbacks. It needs only the
                    // print right and the printed-document check.
                    if (myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PRINT", this) && ChechPrintedDocument(saveAction))
                    {
                        ReportTool.PrintReport("A/P Deposit Document", myAPDeposit.Command.GetReportDataSource(myAPDeposit.DocKey),
                            myDBSetting, true, myAPDeposit.Command.ReportOption, reportInfo);
                    }
                }

                // A new record is loaded only when the caller asks for it and the next-record
                // checkbox is visible and ticked. If AddNew returns null, the form is allowed to
                // close instead.
                if (checkProceedNewRecord && chkedtNextRecord.Visible && chkedtNextRecord.Checked)
                {
                    APDeposit newAPDeposit = myAPDeposit.Command.AddNew();
                    if (newAPDeposit != null)
                    {
                        SetAPDeposit(newAPDeposit);
                        FocusFirstControl();
                    }
                    else
                        AllowCloseForm = true;
                }
                else
                {
                    AllowCloseForm = true;
                }
            }
            catch (DBConcurrencyException)
            {
                // The helper receives the table name and document key. AllowCloseForm stays false,
                // so the user remains on the form.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "APDeposit", myAPDeposit.DocKey);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            return AllowCloseForm;
        }

        /// <summary>
        /// Walks the payment grid rows in view order. For each row with an empty cheque number, it
        /// looks up whether that payment method accepts cheque numbers, where "T" means yes. If so,
        /// it asks the user whether to enter one. Confirming focuses that cell and returns false.
        /// Declining moves on to the next row, so the method returns true once the user has
        /// declined every prompt.
        /// </summary>
        private bool ValidateData()
        {
            //if payment method cheque and cheque no empty, ask user to input
            for (int i = 0; i < gridViewPayment.RowCount; i++)
            {
                GridColumn columnToFocus = null;
                if (gridViewPayment.GetRowCellValue(i, colChequeNo).ToString().Length == 0)
                {
                    // One database query per row whose cheque number is empty. A missing method or
                    // a DBNull result is treated as not a cheque method.
                    object obj = myDBSetting.ExecuteScalar("SELECT AcceptChequeNo FROM PaymentMethod WHERE PaymentMethod=?", gridViewPayment.GetRowCellValue(i, colPaymentMethod).ToString());
                    bool isChequePaymentMethod = false;
                    if (obj != null && obj != DBNull.Value)
                    {
                        isChequePaymentMethod = obj.ToString() == "T";
                    }
                    if (isChequePaymentMethod && AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterChequeNo)))
                    {
                        columnToFocus = colChequeNo;
                    }
                }

                if (columnToFocus != null)
                {
                    gridViewPayment.ClearSelection();
                    gridViewPayment.FocusedRowHandle = i;
                    gridViewPayment.SelectRow(i);
                    gridViewPayment.FocusedColumn = columnToFocus;
                    myGridControl.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Called before printing from the preview. The script's AllowPrint veto is checked first.
        /// If the printed-document access policy is on and the database print count is above zero,
        /// the user must also hold the print right, asked in its printed-document form. Documents
        /// never printed pass.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint == false)
            {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", reportInfo.DocKey) > 0)
                {
                    if (myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_Print_PrintedDocument)) == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Mirrors CheckBeforePrint for export. It uses the script's AllowExport flag and the
        /// export right in its printed-document form.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport == false)
            {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", reportInfo.DocKey) > 0)
                {
                    if (myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_EXPORT", this, Localizer.GetString(BaseStringId.AccessRight_Export_PrintedDocument)) == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike the two callbacks, this check uses the document's in-memory PrintCount. When the
        /// policy is on and the count is above zero, a preview needs AP_DP_PRINTED_PREVIEW and
        /// every other action needs AP_DP_PRINTED_PRINT.
        /// </summary>
        private bool ChechPrintedDocument(SaveDocumentAction saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myAPDeposit.PrintCount > 0)
                {
                    if (saveAction == SaveDocumentAction.SaveAndPreview)
                    {
                        if (myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.AccessRight_Preview_PrintedDocument)) == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_Print_PrintedDocument)) == false)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Repeats the amount and required-field checks before calling Save. These run even when
        /// the document is unmodified, where Save itself would skip them, and a missing deposit
        /// payment method moves focus to its editor.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);
            decimal _PaymentAmt = 0, _TransferedAmt = 0, _RefundAmt = 0, _ForfeitedAmt = 0;
            if (myAPDeposit.DataTableMaster.Rows[0]["PaymentAmt"] != DBNull.Value)
                _PaymentAmt = myAPDeposit.PaymentAmount;
            if (myAPDeposit.DataTableMaster.Rows[0]["TransferedAmt"] != DBNull.Value)
                _TransferedAmt = myAPDeposit.TransferedAmount;
            if (myAPDeposit.DataTableMaster.Rows[0]["RefundAmt"] != DBNull.Value)
                _RefundAmt = myAPDeposit.RefundAmount;
            if (myAPDeposit.DataTableMaster.Rows[0]["ForfeitedAmt"] != DBNull.Value)
                _ForfeitedAmt = myAPDeposit.ForfeitedAmount;

            // Same rule as in Save: transferred plus forfeited plus refunded may not exceed the
            // payment amount.
            if ((_TransferedAmt + _ForfeitedAmt + _RefundAmt) > _PaymentAmt)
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

            // As in Save, only the detail rows that are not deleted are checked here.
            foreach (DataRow dr in myAPDeposit.DataTableDetail.Rows)
            {
                // Reading column values of a deleted DataRow throws, so deleted rows are skipped.
                if (dr.RowState == DataRowState.Deleted) continue;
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
            // The grid is detached only after a successful save, just before the form closes.
            if (Save(true, SaveDocumentAction.Save))
            {
                myGridControl.DataSource = null;
                Close();
            }
            else
            {
                // Keeps the form open when the button carries a dialog result and the save failed
                // or was refused.
                DialogResult = DialogResult.None;
            }
                
        }

        /// <summary>
        /// Commits pending edits before Close. The Closing handler then compares against the latest
        /// values and can ask whether to save.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            AcceptEdit();
            //Close the Form
            Close();
        }

        /// <summary>
        /// Removes the selected payment grid rows through the shared grid helper.
        /// </summary>
        private void DeleteSelectedRows()
        {
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewPayment);
        }

        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            // The row operation runs through ExecuteWithPauseUndo. Totals are recalculated
            // afterwards because deleting detail rows changes the amounts.
            ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));

            //Calculate the Amount
            myAPDeposit.CalculatePaymentDetails();
        }

        private void MoveUp()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewPayment);
        }

        /// <summary>
        /// Up and down moves also run through ExecuteWithPauseUndo and act on the payment grid
        /// only.
        /// </summary>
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
        /// Asks about unsaved changes only for a visible, editable form when mySaveInKIV is false.
        /// Yes saves, and a failed save cancels the close. No closes without saving, and any other
        /// answer cancels. If the close goes ahead, the script's OnFormClosed runs with the form's
        /// controls, then Cleanup releases resources.
        /// </summary>
        private void FormAPDepositEntry_Closing(object sender, CancelEventArgs e)
        {
            if (myAPDeposit == null) return;
            if (myAPDeposit.Action != APDepositAction.View)
            {
                if (Visible)
                {
                    if (mySaveInKIV == false)
                    {
                        AcceptEdit();
                        if (myAPDeposit.IsModified())
                        {
                            Activate();
                            DialogResult dr = AppMessage.ShowConfirmSaveChangesMessage();
                            if (dr == DialogResult.Yes)
                            {
                                // Passes false so the next-record option is ignored while the form
                                // is closing.
                                e.Cancel = !Save(false, SaveDocumentAction.Save);
                            }
                            else if (dr == DialogResult.No)
                            {
                                e.Cancel = false;
                            }
                            else
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }
            if (!e.Cancel)
            {
                // myAPDeposit is non-null here because of the early return at the top.
                FormClosedEventArgs formClosedEventArgs = new FormClosedEventArgs(myAPDeposit, panelHeader, myGridControl, tabControl1);
                myAPDeposit.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(Object), formClosedEventArgs.GetType() }, new object[] { this, formClosedEventArgs });
                Cleanup();
            }

        }

        /// <summary>
        /// Stops the timer first. The temporary document is deleted only for a visible, editable
        /// form with mySaveInKIV false. A failure there is written to the error log and not
        /// rethrown, so closing still completes.
        /// </summary>
        private void Cleanup()
        {
            timer1.Enabled = false;
            if (Visible)
            {
                if (mySaveInKIV == false && myAPDeposit.Action != APDepositAction.View)
                {
                    try
                    {
                        DeleteTempDocument();
                    }
                    catch (Exception ex)
                    {
                        StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                    }
                }
            }

            // After this, myAPDeposit is null. Handlers that check it, such as KeyDown and the
            // header MouseDown, then return early.
            if (myAPDeposit != null)
            {
                myAPDeposit.PrepareForDispose();
                myAPDeposit = null;
            }
            myGridControl.DataSource = null;
            ControlsHelper.ClearAllDataBinding(this.Controls);

            // Event handlers are removed before Dispose, so a late CanUndoChanged does not call
            // back into a form that is closing.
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
        /// Ctrl+Shift+M, E, N and C switch to the main, external link, note and creditor tabs in
        /// any mode. Ctrl+Shift+F opens the refund/forfeited tab only when that tab is visible. In
        /// edit mode, other keys add or insert rows, save, move or delete rows, undo, or find a
        /// creditor. In view mode, they edit, preview, print or delete. Most shortcuts go through
        /// PerformClick on buttons, subject to each button's Enabled state.
        /// </summary>
        private void myGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            //Shortcut Keys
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
                else if (e.KeyCode == Keys.E)
                {
                    if (tabControl1.SelectedTabPage != tabPageExternalLink)
                    {
                        tabControl1.SelectedTabPage = tabPageExternalLink;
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
                    memoEdtNote.Focus();
                    e.Handled = true;
                    return;

                }
                else if (e.KeyCode == Keys.C)
                {
                    if (tabControl1.SelectedTabPage != tabPageCreditor)
                    {
                        tabControl1.SelectedTabPage = tabPageCreditor;
                    }
                    txtedtPhone.Focus();

                    e.Handled = true;
                    return;

                }
                else if (e.KeyCode == Keys.F && tabPageRefundForfeited .PageVisible)
                {
                    if (tabControl1.SelectedTabPage != tabPageRefundForfeited)
                    {
                        tabControl1.SelectedTabPage = tabPageRefundForfeited;
                    }
                    txtedtPhone.Focus();

                    e.Handled = true;
                    return;

                }
            }
            else if (myAPDeposit.Action != APDepositAction.View)
            {
                if (e.Shift == false && e.Control == false && e.Alt == false)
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
                        sbtnSave.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F8)
                    {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F7)
                    {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // F6 toggles focus between the grid and the payment method editor,
                        // switching to the main tab first when needed. It does not set Handled.
                        if (ActiveControl == myGridControl)
                        {
                            //focus from grid to flag control
                            if (this.lePaymentMethod.CanFocus)
                            {
                                lePaymentMethod.Focus();
                                return;
                            }
                        }
                        else
                        {
                            //focus from other control to grid
                            if (tabControl1.SelectedTabPage != tabPageMain)
                            {
                                tabControl1.SelectedTabPage = tabPageMain;
                            }
                            if (this.myGridControl.CanFocus)
                            {
                                myGridControl.Focus();
                                return;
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
                        if (sbtnUp.Enabled)
                        {
                            sbtnUp.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (sbtnDown.Enabled)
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
                        if (sbtnUndo.Enabled)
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
                //view mode
                if (e.KeyCode == Keys.F2)
                {
                    if (sbtnEdit.Enabled)
                    {
                        sbtnEdit.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.F8)
                {
                    if (btnPreview.Enabled)
                    {
                        btnPreview.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.F7)
                {
                    if (btnPrint.Enabled)
                    {
                        btnPrint.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    if (sbtnDelete.Enabled)
                    {
                        sbtnDelete.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Ends the current edit on the header bindings through the deposit number editor's
        /// BindingManager. It then commits the refund grid and the focused rows of the payment and
        /// fund grids. A DataException, such as a column constraint failure, is shown to the user
        /// and not rethrown, so callers carry on.
        /// </summary>
        private void AcceptEdit()
        {
            try
            {
                if (txtEdtAPDepositNo != null && txtEdtAPDepositNo.BindingManager != null)
                {
                    txtEdtAPDepositNo.BindingManager.EndCurrentEdit();
                }
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
                myGridControl.MainView.UpdateCurrentRow();
                gridControlFund.MainView.UpdateCurrentRow();
            }
            catch (DataException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Serialises the selected payment rows with their schema. It returns an empty string when
        /// no data set was built.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet dataSet = GetSelectedDetailsDataSet();
            if (dataSet != null)
            {
                StringWriter sw = new StringWriter();
                dataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Clone copies only the data set's structure, so the result holds no master row and only
        /// the selected rows imported into the second table. Returns null when the grid reports no
        /// selection array.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            AcceptEdit();
            int[] rowHandles = gridViewPayment.GetSelectedRows();

            if (rowHandles == null) return null;
            DataSet myDataSet = myAPDeposit.APDepositDataSet.Clone();
            DataTable myDetailTable = myDataSet.Tables[1];
            for (int i = 0; i < rowHandles.Length; i++)
            {
                DataRow dr = gridViewPayment.GetDataRow(rowHandles[i]);
                if (dr != null)
                    myDetailTable.ImportRow(dr);
            }
            return myDataSet;
        }

        /// <summary>
        /// A drag from the header carries the whole document data set, with the carrier flag set to
        /// true. A drag from the grid passes false.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (myAPDeposit == null) return;
            AcceptEdit();
            myLastDragDataSet = myAPDeposit.APDepositDataSet;
            DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        /// <summary>
        /// Dragging is armed only when the mouse goes down on a row. It is disarmed on mouse up and
        /// when a cell editor opens, so selecting text in a cell does not start a drag.
        /// </summary>
        private void gridViewPayment_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo gridHit = gridViewPayment.CalcHitInfo(new Point(e.X, e.Y));
            if (gridHit.InRow) myCanDrag = true;
        }

        private void gridViewPayment_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// With no selected rows, the whole document is dragged. Otherwise only a copy holding the
        /// selected payment rows is dragged. The chosen set is kept in myLastDragDataSet.
        /// </summary>
        private void gridViewPayment_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                if (myAPDeposit == null) return;
                AcceptEdit();
                if (gridViewPayment.SelectedRowsCount == 0)
                {
                    myLastDragDataSet = myAPDeposit.APDepositDataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }
                if (myLastDragDataSet != null)
                    DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
            }
        }

        private void gridViewPayment_ShowingEditor(object sender, CancelEventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// A form in view mode refuses every drop. Otherwise only DocumentCarrier data is accepted,
        /// and only as a copy.
        /// </summary>
        private void FormAPDepositEntry_DragOver(object sender, DragEventArgs e)
        {
            if (myAPDeposit.Action == APDepositAction.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            e.Effect = DragDropEffects.None;
        }
    }
    #endregion
}
