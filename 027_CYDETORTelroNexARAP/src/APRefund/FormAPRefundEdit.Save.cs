/*
 * Saves, cancels, uncancels, deletes and switches to edit mode the AP refund shown in this edit
 * form, and can print or preview its official receipt after saving. SaveRecord commits pending
 * edits from the bound controls and both grids, validates, and applies each knock-off row to the
 * refund entity. It then calls APRefundDataAccess to save, fills display columns on the master
 * row, and pushes that row to APRefundGrid. The cancel, delete and edit handlers each check access
 * rights and the other-source registry option before they call the same data access class. Shared
 * form state (myRefund, myFormAction, myDataModified, myCancelSave and the two undo helpers) ties
 * these handlers together.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APRefund;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.RegistryID.Misc;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    public partial class FormAPRefundEdit : XtraForm
    {
        /// <summary>
        /// mode 1 prints the official receipt after saving, mode 2 previews it, and any other value
        /// only saves. Success either closes the form or reloads it for a new refund.
        /// </summary>
        private void SaveRecord(int mode)
        {
            // The result is set to OK up front. Every path that must keep the dialog open sets it
            // back to None before returning.
            this.DialogResult = DialogResult.OK;

            // Ending the current edit on the binding manager pushes any value still in an editor
            // into the bound row before the change checks below read it.
            textEditDocNo.BindingManager.EndCurrentEdit();

            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView2);

            // The refund counts as changed when the form flag is set, either undo helper has
            // steps, the refund is KIV, or the master table has uncommitted row changes. Without
            // any of these the save is skipped, but printing and closing still run.
            bool dataChanged = myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myRefund.IsKIV || myRefund.APRefundTable.GetChanges() != null;
            if (dataChanged)
            {
                if (!ValidateData())
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Stores the current description in the registry through APRefundDescriptionID
                // before the knock-offs are applied.
                APRefundDescriptionID descriptionID = new APRefundDescriptionID();
                descriptionID.NewValue = textEditDescription.EditValue;
                DBRegistry.Create(myDBSetting).SetValue(descriptionID);

                DataTable aKnockOffTable = gridControl2.DataSource as DataTable;
                if (aKnockOffTable != null)
                {
                    // Each row of the knock-off grid is applied to the entity by document type and
                    // key, with its refund amount and gain/loss date.
                    foreach (DataRow row in aKnockOffTable.Rows)
                    {
                        try
                        {
                            myRefund.KnockOff(row["Type"].ToString(), CYDETOR.Data.Convert.ToInt64(row["DocKey"]), CYDETOR.Data.Convert.ToDecimal(row["RefundAmt"]), CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                        }
                        catch (Exception err)
                        {
                            // The first failing row stops the loop and the whole save. Rows
                            // already knocked off stay applied in memory, and the form stays
                            // open.
                            AppMessage.ShowErrorMessage(this, err.Message);
                            this.DialogResult = DialogResult.None;
                            return;
                        }

                        // After a row is applied, OrgOutstanding is set to the current
                        // Outstanding, so the row's starting point matches what was just applied.
                        if (!row["OrgOutstanding"].Equals(row["Outstanding"]))
                        {
                            row["OrgOutstanding"] = row["Outstanding"];
                        }
                    }
                }
            }

            try
            {
                APRefundDataAccess refundDataAccess = APRefundDataAccess.Create(myDBSetting);

                if (dataChanged)
                {
                    DBRegistry aRegistry = DBRegistry.Create(myDBSetting);
                    // A past refund cannot be saved while the opening balance lock is on in the
                    // registry; the method returns before any save call.
                    if (myRefund.IsPastRefund && aRegistry.GetBoolean(new LockOpeningBalanceID()))
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
                        return;
                    }
                    // During SaveAPRefund, GetGainLossDate may open the gain/loss date dialog. A
                    // cancel there sets myCancelSave, which is checked right after the save
                    // returns.
                    refundDataAccess.GetGainLossDate += new APRefundGetGainLossEventHandler(GetGainLossDate);
                    refundDataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                    // Cleared before each attempt, so a cancel from an earlier attempt cannot stop
                    // this one.
                    myCancelSave = false;
                    
                    if (lookUpEditDocNoFormat.Visible)
                    {
                        // The chosen numbering format is copied to the entity only when its lookup
                        // is shown. Otherwise the entity keeps its own value.
                        myRefund.DocNoFormat = lookUpEditDocNoFormat.Text;
                    }
                    refundDataAccess.SaveAPRefund(myRefund, myRefund.UserAuthentication.LoginUserID);
                    if (myCancelSave)
                    {
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                    myMRUHelper.SaveMRUItems();
                    // Row 0 is the master record. CompanyName, ProjDesc and DeptDesc are added to
                    // it if missing and filled for display, because RecordUpdated receives this
                    // row.
                    if (!myRefund.APRefundTable.Columns.Contains("CompanyName"))
                    {
                        myRefund.APRefundTable.Columns.Add("CompanyName");
                    }
                    myRefund.APRefundTable.Rows[0]["CompanyName"] = labelCompanyName.Text;

                    if (myRefund.APRefundTable.Columns.Contains("ProjNo"))
                    {
                        if (!myRefund.APRefundTable.Columns.Contains("ProjDesc"))
                        {
                            myRefund.APRefundTable.Columns.Add("ProjDesc");
                        }
                        // Project and department descriptions are looked up only when the code is
                        // set. A DBNull code leaves the description column unchanged.
                        if (myRefund.APRefundTable.Rows[0]["ProjNo"] != null && myRefund.APRefundTable.Rows[0]["ProjNo"] != DBNull.Value)
                        {
                            myRefund.APRefundTable.Rows[0]["ProjDesc"] = refundDataAccess.GetProjDesc(myRefund.APRefundTable.Rows[0]["ProjNo"].ToString());
                        }
                    }
                    if (myRefund.APRefundTable.Columns.Contains("DeptNo"))
                    {
                        if (!myRefund.APRefundTable.Columns.Contains("DeptDesc"))
                        {
                            myRefund.APRefundTable.Columns.Add("DeptDesc");
                        }
                        if (myRefund.APRefundTable.Rows[0]["DeptNo"] != null && myRefund.APRefundTable.Rows[0]["DeptNo"] != DBNull.Value)
                        {
                            myRefund.APRefundTable.Rows[0]["DeptDesc"] = refundDataAccess.GetDeptDesc(myRefund.APRefundTable.Rows[0]["DeptNo"].ToString());
                        }
                    }
                    
                    APRefundGrid.RecordUpdated(myRefund.APRefundTable.Rows[0]);
                    // Once saved, the form counts as viewing the record. The undo handlers below
                    // then ignore clicks until edit mode is entered again.
                    myFormAction = APRefundFormAction.View;
                }

                if (mode == 1)
                {
                    APRefundReportCommand commandEx = APRefundReportCommand.Create(myDBSetting);
                    CashBookReportCommand command = CashBookReportCommand.Create(myDBSetting, null, commandEx.ReportOption);
                    // The receipt is printed for the cash book entry (CBKey), while the email and
                    // fax details are looked up by the refund's own DocKey.
                    command.PrintOfficialReceipt(CYDETOR.Data.Convert.ToInt64(myRefund.CBKey), true, APRefundReportCommand.GetEmailAndFaxInfo(myRefund.DocKey, myDBSetting));
                }
                else if (mode == 2)
                {
                    APRefundReportCommand commandEx = APRefundReportCommand.Create(myDBSetting);
                    CashBookReportCommand command = CashBookReportCommand.Create(myDBSetting, null, commandEx.ReportOption);
                    long theDocKey = CYDETOR.Data.Convert.ToInt64(myRefund.CBKey);

                    // A receipt that was already printed (print count above zero) needs the
                    // printed-preview right, but only when the printed document access option is
                    // on. Without that right the method returns before preview and before the
                    // close or new-record step.
                    if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                        CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", theDocKey) > 0)
                    {
                        if (!myRefund.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.ShowMsg_NoAccessRightToPreviewPrintedDocument))) return;
                    }

                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.ReportTitle, ""), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                    reportInfo.UpdatePrintCountTableName = "CB";
                    reportInfo.EmailAndFaxInfo = APRefundReportCommand.GetEmailAndFaxInfo(myRefund.DocKey, myDBSetting);
                    reportInfo.DocKey = theDocKey;
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs beforePreviewArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                    // The BeforePreviewDocument script method receives the args and may change
                    // AllowPreview, AllowPrint and AllowExport. Storing them in Tag lets
                    // CheckBeforePrint and CheckBeforeExport read the same answers later.
                    myRefund.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewArgs.GetType() }, new object[] { beforePreviewArgs });
                    reportInfo.Tag = beforePreviewArgs;

                    if (beforePreviewArgs.AllowPreview)
                    {
                        ReportTool.PreviewReport("Official Receipt", command.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { theDocKey }), myDBSetting, true, false, commandEx.ReportOption, reportInfo);
                    }
                }

                // Proceeding to a new refund needs the option shown, ticked and allowed by the
                // edit options. The form then stays open with a fresh entity instead of closing.
                if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewRefund)
                {
                    ProceedNewRecord(refundDataAccess.NewAPRefund());
                    this.DialogResult = DialogResult.None;
                }
                else
                {
                    Close();
                }
            }
            catch (CYDETOR.TelroNex.ContextException.DuplicateDocumentNoException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_OfficialReceiptNoExist));
                textEditDocNo.Focus();
            }
            catch (DBConcurrencyException)
            {
                HandleDBConcurrencyException();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Called by the report tool before printing. For example, with the option on, a print
        /// count of 2 and no GL_CB_PRINTED_PRINT right, the result is false. With a print count of
        /// 0 only the script's AllowPrint matters.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            // Tag must hold the BeforePreviewDocumentEventArgs set in SaveRecord, since the cast
            // has no fallback.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0)
            {
                if (!myRefund.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", Localizer.GetString(BaseStringId.ShowMsg_NoAccessRightToPrintPrintedDocument))) return false;
            }

            return true;
        }

        /// <summary>
        /// Same rules as CheckBeforePrint, but using the script's AllowExport answer and the
        /// GL_CB_PRINTED_EXPORT right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0)
            {
                if (!myRefund.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", Localizer.GetString(BaseStringId.ShowMsg_NoAccessRightToExportPrintedDocument))) return false;
            }

            return true;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView2);

            // Unlike SaveRecord, this check does not ask the master table for uncommitted row
            // changes.
            if (myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myRefund.IsKIV)
            {
                Activate();

                DialogResult result = XtraMessageBox.Show(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation), Localizer.GetString(ARAPStringId.Code_Confirm), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // Yes runs the save through its button, so SaveRecord's checks and result handling
                // apply. No closes without saving, and Cancel keeps the form open.
                if (result == DialogResult.Yes)
                {
                    sbtnSave.PerformClick();
                }
                else if (result == DialogResult.No)
                {
                    Close();
                }
                else
                {
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                Close();
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            // Both rights are first checked with false. Only if both fail are they checked again
            // with true, and the method returns only when all four calls fail.
            bool editAccess = myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_EDIT", false);
            bool knockOffAccess = myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_KNOCK_OFF", false);

            if (!editAccess && !knockOffAccess &&
                !myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_EDIT", true) &&
                !myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_KNOCK_OFF", true))
            {
                return;
            }

            // A non-empty SourceType blocks editing unless the registry option allowing edits of
            // other-source documents is set.
            if (myRefund.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                return;
            }

            try
            {
                // The date check runs before the mode change, so if it throws, the catch shows the
                // message and the form stays as it was.
                FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myRefund.DocDate, "APRefund", myDBSetting, false);
                myFormAction = APRefundFormAction.Edit;
                SwitchFormMode(0);
                SetupControls();
                SetWindowCaption();
                this.CancelButton = this.sbtnCancel;

                Activity.Log(myDBSetting, "PF", myRefund.DocKey, 0, Localizer.GetString(APRefundString.EditedAPRefund, myRefund.UserAuthentication.LoginUserID, myRefund.DocNo.ToString()), "");
               
                if (myRefund != null)
                {
                    // The OnSwitchToEditMode script method receives the form and its main panel,
                    // both grids, the tab control and the new action.
                    FormEventArgs formArgs = new FormEventArgs(myRefund, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                    myRefund.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), formArgs.GetType() }, new object[] { this, formArgs });
                }
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Toggles the cancelled state. The confirm text, the reconciliation check and the saved
        /// value all use the opposite of the current Cancelled flag.
        /// </summary>
        private void setCancelButton_Click(object sender, EventArgs e)
        {
            if (!myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_CANCEL", true))
            {
                return;
            }

            if (myRefund.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToCancelDocFromOtherSource));
                return;
            }

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_Refund, myRefund.Cancelled ? Localizer.GetString(ARAPStringId.Code_uncancel) : Localizer.GetString(ARAPStringId.Code_cancel))))
            {
                return;
            }

            // The reconciliation status is checked against the target state (!Cancelled) for the
            // detail rows. A false result stops the toggle before anything is written.
            if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, !myRefund.Cancelled, myRefund.APRefundDTLTable))
            {
                return;
            }

            bool saved = false;
            try
            {
                // The flag is written to the master row first, and SaveAPRefund then saves the
                // entity with it. The button caption and label read Cancelled afterwards, so they
                // show the new state.
                myRefund.APRefundTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myRefund.Cancelled);
                APRefundDataAccess refundDataAccess = APRefundDataAccess.Create(myDBSetting);
                refundDataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                refundDataAccess.SaveAPRefund(myRefund, myRefund.UserAuthentication.LoginUserID);
                saved = true;
                sbtnCancelDoc.Text = myRefund.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);
                labelCancelled.Visible = myRefund.Cancelled;

                APRefundGrid.RecordUpdated(myRefund.APRefundTable.Rows[0]);

                try
                {
                    // After a save, the knock-off grid is rebuilt. A refund that is now cancelled
                    // passes null creditor data, while an active one loads the creditor's data
                    // again. Errors here only show a message, because the save already succeeded.
                    string accNo = lookUpEditCreditorCode.EditValue.ToString();
                    if (accNo.Length > 0)
                    {
                        APRefundCreditorData data = null;
                        if (!myRefund.Cancelled)
                        {
                            data = APRefundDataAccess.Create(myDBSetting).GetCreditorData(accNo);
                        }
                        ShowKnockOffDocuments(data);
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
                HandleDBConcurrencyException();
                // Writes the negated flag again, which puts the column back to the state it had
                // before the failed save.
                myRefund.APRefundTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myRefund.Cancelled);
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                myRefund.APRefundTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myRefund.Cancelled);
            }

            // saved is true only when SaveAPRefund returned, so failed attempts log nothing. The
            // log entry depends on the state after the toggle.
            if (saved && myRefund.Cancelled)
            {
                Activity.Log(myDBSetting, "PF", myRefund.DocKey, 0, Localizer.GetString(APRefundString.CancelAPRefund, myRefund.UserAuthentication.LoginUserID, myRefund.DocNo.ToString()), "");
            }
            else if (saved)
            {
                Activity.Log(myDBSetting, "PF", myRefund.DocKey, 0, Localizer.GetString(APRefundString.UncancelAPRefund, myRefund.UserAuthentication.LoginUserID, myRefund.DocNo.ToString()), "");
            }

            // Runs on every path past the try. It accepts the master table's changes and clears
            // the modified flag and the master undo history.
            myRefund.APRefundTable.AcceptChanges();
            myDataModified = false;
            myMasterRecordUndo.Reset();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (!myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_DELETE", true))
            {
                return;
            }

            if (myRefund.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                return;
            }

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteRefund)))
            {
                return;
            }

            // The reconciliation status of the detail rows must allow deletion before
            // DeleteAPRefund is called.
            if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, myRefund.APRefundDTLTable))
            {
                return;
            }

            try
            {
                APRefundDataAccess refundDataAccess = APRefundDataAccess.Create(myDBSetting);
                refundDataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                refundDataAccess.DeleteAPRefund(myRefund.DocKey, myRefund.UserAuthentication.LoginUserID);

                APRefundGrid.RecordDeleted(new long[] { myRefund.DocKey });
                // Abort tells the caller that the record no longer exists, rather than that it was
                // saved.
                this.DialogResult = DialogResult.Abort;
                Close();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reloads the refund to report who last modified it and when. If the reload finds no
        /// record, the message says another user deleted it.
        /// </summary>
        private void HandleDBConcurrencyException()
        {
            try
            {
                APRefundEntity refund = APRefundDataAccess.Create(myDBSetting).GetAPRefund(myRefund.DocKey);
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CYDETOR.TelroNex.Document.DocumentStringId.ErrorMsg_RecordHasBeenModified_User, refund.LastModifiedUserID, refund.LastModified));
            }
            catch (CYDETOR.TelroNex.ARAP.APRefund.Exceptions.APRefundRecordNotFoundException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CYDETOR.TelroNex.Document.DocumentStringId.ErrorMsg_RecordHasBeenDeletedByOtherUser));
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Handler for SaveAPRefund's GetGainLossDate event. bGainLoss stays true only while the
        /// dialog is open.
        /// </summary>
        private void GetGainLossDate(object sender, APRefundGetGainLossEventArgs e)
        {
            using (FormAPRefundGainLossDate frmGainLossDate = new FormAPRefundGainLossDate(e.GainLossData, myDBSetting))
            {
                bGainLoss = true;
                // Cancelling the dialog cancels the event and sets myCancelSave, so SaveRecord
                // keeps the form open after the save call returns.
                if (frmGainLossDate.ShowDialog(this) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    myCancelSave = true;
                }
                bGainLoss = false;
            }
        }

        /// <summary>
        /// Replaces the entity in place so the same form can enter the next refund after a save.
        /// </summary>
        private void ProceedNewRecord(APRefundEntity refund)
        {
            myRefund = refund;
            myFormAction = APRefundFormAction.New;
            // myFormLoading stays true across the unbinding and rebinding and is cleared before
            // the add click runs.
            myFormLoading = true;
            this.gridControl2.DataSource = null;             
            this.myDataModified = false;
            // All old bindings are removed, recursively, before BindDataControls binds the
            // controls to the new entity.
            this.ClearDataBinding(this.Controls);
            this.gridControl1.DataSource = null;
            this.BindDataControls();
            this.myFormLoading = false;
            this.tabControl1.SelectedTabPage = this.tabPageMain;

            // The add button's click runs after rebinding and before the undo helpers keep their
            // current state. Anything the click changes is therefore part of that kept state.
            this.simpleButtonAdd.PerformClick();

            this.myDetailRecordUndo.KeepCurrentChanges();
            this.myMasterRecordUndo.KeepCurrentChanges();
            this.lookUpEditCreditorCode.Focus();
        }

        /// <summary>
        /// Walks the control tree depth-first and clears the data bindings on every control, nested
        /// ones included.
        /// </summary>
        private void ClearDataBinding(System.Collections.IEnumerable controls)
        {
            foreach (Control control in controls)
            {
                control.DataBindings.Clear();
                if (control.Controls.Count > 0)
                {
                    this.ClearDataBinding(control.Controls);
                }
            }
        }

        private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myFormAction == APRefundFormAction.View)
            {
                return;
            }

            // myFormLoading is set while the undo restores master values and cleared as soon as it
            // returns.
            this.myFormLoading = true;
            this.myMasterRecordUndo.Undo();
            this.myFormLoading = false;
        }

        private void simpleButtonUndo_Click(object sender, EventArgs e)
        {
            if (myFormAction == APRefundFormAction.View)
            {
                return;
            }

            // BeginUpdate and EndUpdate wrap the undo so the grid view redraws once after all
            // restored detail values are in.
            this.gridView1.BeginUpdate();
            this.myDetailRecordUndo.Undo();
            this.gridView1.EndUpdate();
            this.gridView1.SelectRow(this.gridView1.FocusedRowHandle);
            this.gridControl1.Focus();
        }

        /// <summary>
        /// Keeps the master undo menu item enabled exactly when the master undo helper has
        /// something to undo.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            this.iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            this.simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// Opens the form with a default FormAPRefundEditOption; the other overload takes the
        /// options explicitly.
        /// </summary>
        [StartThreadForm]
        public void StartForm(APRefundFormAction action, APRefundEntity refund, DBSetting dbSetting)
        {
            StartForm(action, refund, dbSetting, new FormAPRefundEditOption());
        }
    }
}
