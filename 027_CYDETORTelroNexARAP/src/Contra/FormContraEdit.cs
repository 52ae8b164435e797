/*
 * Hosts the save, validation, cancel, delete, edit and report logic of the AR/AP contra editing
 * form. On save, the two knock-off grids are pushed into their tables and checked against the
 * contra net total and gain/loss dates. Each grid row is then knocked off through myContra before
 * ContraDataAccess saves it, and the user can cancel the save from the gain/loss date dialog that
 * the save raises. After a save, the form prints or previews the document and then either closes
 * or starts a new record, depending on mode and the after-save option. myDataModified,
 * myMasterRecordUndo and myContra.IsKIV together decide whether there is anything to save, both
 * here and on cancel.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.ARAP.Contra.Exceptions;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.Report;
using System.Collections.Generic;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controls;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.Contra
{
    public partial class FormContraEdit : XtraForm
    {
        /// <summary>
        /// Checks the header fields in a fixed order and stops at the first empty one, moving focus
        /// there so the user sees which field is missing. It then totals PaidAmt in both knock-off
        /// grids, checks each gain/loss date and compares the totals with the net total. Returns
        /// false whenever the save must stop, and true on success, including when the user accepts
        /// raising NetTotal to the knock-off amount.
        /// </summary>
        private bool ValidateData()
        {
            if (lookUpEditDebtorCode.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebtor));
                lookUpEditDebtorCode.Focus();
                return false;
            }
            else if (lookUpEditCreditorCode.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return false;
            }
            else if (lookUpEditJournalType.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectJournalType));
                lookUpEditJournalType.Focus();
                return false;
            }
            else if (textEditDocNo.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterContraNo));
                textEditDocNo.Focus();
                return false;
            }

            // validate knock-off totals against the contra net total and check gain/loss dates
            decimal paidInTotal = 0;
            // paidInTotal sums the debtor-side grid (gridControl1) and paidOutTotal sums the
            // creditor-side grid (gridControl2). The net-total check below compares both sums.
            decimal paidOutTotal = 0;
            // A single flag covers the rows of both grids, so one bad gain/loss date anywhere
            // causes one confirmation, not one per row.
            bool isValidGLDate = true;

            DateTime docDate = myContra.DocDate;

            DataTable dtSource1 = (DataTable)gridControl1.DataSource;
            if (dtSource1 != null)
            {
                foreach (DataRow dr in dtSource1.Rows)
                {
                    paidInTotal += CYDETOR.Data.Convert.ToDecimal(dr["PaidAmt"]);

                    // check Gain/Loss Date
                    if (dr["GainLossDate"] != System.DBNull.Value)
                    {
                        DateTime dtDocDate = System.Convert.ToDateTime(dr["DocDate"]);
                        DateTime dtGLDate = System.Convert.ToDateTime(dr["GainLossDate"]);

                        // A gain/loss date fails if it is earlier than either the contra's own
                        // date or the knocked-off document's date. For example, with a contra
                        // dated the 10th and a row dated the 12th, a gain/loss date of the 11th
                        // fails and one of the 12th passes.
                        if (dtGLDate.CompareTo(docDate) < 0 || dtGLDate.CompareTo(dtDocDate) < 0)
                            isValidGLDate = false;
                    }
                }
            }

            DataTable dtSource2 = (DataTable)gridControl2.DataSource;
            if (dtSource2 != null)
            {
                foreach (DataRow dr in dtSource2.Rows)
                {
                    paidOutTotal += CYDETOR.Data.Convert.ToDecimal(dr["PaidAmt"]);

                    // check Gain/Loss Date
                    if (dr["GainLossDate"] != System.DBNull.Value)
                    {
                        DateTime dtDocDate = System.Convert.ToDateTime(dr["DocDate"]);
                        DateTime dtGLDate = System.Convert.ToDateTime(dr["GainLossDate"]);

                        if (dtGLDate.CompareTo(docDate) < 0 || dtGLDate.CompareTo(dtDocDate) < 0)
                            isValidGLDate = false;
                    }
                }
            }


            // When the registry flag reads true, a bad date stops the save outright. Otherwise the
            // user may confirm and continue.
            if (isValidGLDate == false)
            {
                //Allow bypass the setting if configured
                if (DBRegistry.Create(myDBSetting).GetBoolean(new KnockOffDateMustGreaterThanOrEqualToDocumentDate()) == false)
                    if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate)) == false)
                        return false;
            }

            // Runs only when either grid knocks off more than NetTotal. For example, with NetTotal
            // 100, paid-in 120 and paid-out 90, the totals differ, so the save is refused. With
            // paid-in and paid-out both 120, the user may accept, and NetTotal becomes 120.
            if ((myContra.NetTotal < paidInTotal) || (myContra.NetTotal < paidOutTotal))
            {
                if (paidInTotal != paidOutTotal)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSaveKnockoffAmountMoreThanNetTotal));
                }
                else
                {
                    if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockoffAmountMoreThanNetTotal_SetConfirmation, myContra.CurrencyCode, myContra.DecimalSetting.FormatCurrency(paidInTotal))))
                    {
                        myContra.NetTotal = paidInTotal;
                        // Commits the pending edit on the header row so the new NetTotal is part
                        // of the row that will be saved.
                        myContra.ARAPContraTable.Rows[0].EndEdit();
                        return true;
                    }
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// mode 1 prints and mode 2 previews after a successful save. Any other value only saves,
        /// then closes or starts a new record. DialogResult is set to OK first, and every path that
        /// must keep the form open sets it back to None.
        /// </summary>
        private void SaveRecord(int mode)
        {
            this.DialogResult = DialogResult.OK;
            // Ends pending edits in the bound header and in both grids, so the checks below see
            // values the user has typed but not yet committed.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            // A save is needed when a field was edited, when the header has undoable changes, or
            // when the contra is flagged KIV. Without any of these, the method skips straight to
            // the report and close steps.
            bool needSave = myDataModified || myMasterRecordUndo.CanUndo || myContra.IsKIV;
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);

            if (needSave)
            {
                //Validate
                if (!ValidateData())
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Stores the chosen journal type in the registry. ProceedNewRecord reads it back
                // as the default for the next new contra.
                ARAPContraJournalTypeID lastSavedID = new ARAPContraJournalTypeID();
                lastSavedID.NewValue = lookUpEditJournalType.EditValue;
                dbReg.SetValue(lastSavedID);

                //save last saved description id
                ARAPContraDescriptionID descriptionID = new ARAPContraDescriptionID();
                descriptionID.NewValue = textEditDescription.EditValue;
                dbReg.SetValue(descriptionID);

                //Knock Off Documents
                DataTable table;

                table = (DataTable)gridControl1.DataSource;
                if (table != null)
                {
                    // Applies each grid row's paid amount and gain/loss date to myContra by
                    // document type and key. The first failure shows its message and aborts the
                    // whole save with the form kept open.
                    foreach (DataRow row in table.Rows)
                    {
                        try
                        {
                            myContra.KnockOff(row["Type"].ToString(), CYDETOR.Data.Convert.ToInt64(row["DocKey"]),
                                CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]), CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                        }
                        catch (Exception E)
                        {
                            AppMessage.ShowErrorMessage(this, E.Message);
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                        // Once a row has been applied, its current Outstanding becomes its new
                        // OrgOutstanding.
                        row["OrgOutstanding"] = row["Outstanding"];
                    }
                }

                table = (DataTable)gridControl2.DataSource;
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        try
                        {
                            myContra.KnockOff(row["Type"].ToString(), CYDETOR.Data.Convert.ToInt64(row["DocKey"]),
                                CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]), CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                        }
                        catch (Exception E)
                        {
                            AppMessage.ShowErrorMessage(this, E.Message);
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                        row["OrgOutstanding"] = row["Outstanding"];
                    }
                }
            }

            try
            {
                ContraDataAccess dataAccessor = ContraDataAccess.Create(myDBSetting);

                if (needSave)
                {
                    //not allow to save past contra transction if lock opening balance
                    if (myContra.IsPastContra && dbReg.GetBoolean(new LockOpeningBalanceID()))
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    //Save transaction
                    dataAccessor.GetGainLossDate += new ContraGetGainLossEventHandler(GetGainLossDate);
                    // Reset before each save, so a cancel from an earlier attempt does not block
                    // this one.
                    myCancelSave = false;
                    myContra.DocNoFormat = lookUpEditDocNoFormat.Text;
                    dataAccessor.SaveContra(myContra, myContra.UserAuthentication.LoginUserID);
                    if (myCancelSave == true)
                    {
                        this.DialogResult = DialogResult.None;
                        return;
                    }


                    //Save MRU items
                    myMRUHelper.SaveMRUItems();

                    // The header row gets DebtorName and CreditorName columns, plus ProjDesc and
                    // DeptDesc when ProjNo and DeptNo exist. These carry display text for
                    // ContraGrid.RecordUpdated. Columns are added only if missing, because adding
                    // an existing column name to a DataTable throws.
                    if (!myContra.ARAPContraTable.Columns.Contains("DebtorName"))
                    {
                        myContra.ARAPContraTable.Columns.Add("DebtorName");
                    }

                    if (!myContra.ARAPContraTable.Columns.Contains("CreditorName"))
                    {
                        myContra.ARAPContraTable.Columns.Add("CreditorName");
                    }

                    myContra.ARAPContraTable.Rows[0]["DebtorName"] = labelDebtorCompany.Text;
                    myContra.ARAPContraTable.Rows[0]["CreditorName"] = labelCreditorCompany.Text;

                    if (myContra.ARAPContraTable.Columns.Contains("ProjNo"))
                    {
                        if (!myContra.ARAPContraTable.Columns.Contains("ProjDesc"))
                            myContra.ARAPContraTable.Columns.Add("ProjDesc");

                        // A description is looked up only when a project number is set. A null or
                        // DBNull ProjNo leaves ProjDesc empty.
                        if (myContra.ARAPContraTable.Rows[0]["ProjNo"] != null &&
                            myContra.ARAPContraTable.Rows[0]["ProjNo"] != DBNull.Value)
                            myContra.ARAPContraTable.Rows[0]["ProjDesc"] = dataAccessor.GetProjDesc(myContra.ARAPContraTable.Rows[0]["ProjNo"].ToString());
                    }

                    if (myContra.ARAPContraTable.Columns.Contains("DeptNo"))
                    {
                        if (!myContra.ARAPContraTable.Columns.Contains("DeptDesc"))
                            myContra.ARAPContraTable.Columns.Add("DeptDesc");

                        if (myContra.ARAPContraTable.Rows[0]["DeptNo"] != null &&
                            myContra.ARAPContraTable.Rows[0]["DeptNo"] != DBNull.Value)
                            myContra.ARAPContraTable.Rows[0]["DeptDesc"] = dataAccessor.GetDeptDesc(myContra.ARAPContraTable.Rows[0]["DeptNo"].ToString());
                    }

                    ContraGrid.RecordUpdated(myContra.ARAPContraTable.Rows[0]);
                    // After a successful save the form is treated as view-only, which is what the
                    // undo and temporary-account handlers check before acting.
                    myFormAction = ContraFormAction.View;
                }

                // The two access-right codes given here are the same ones CheckBeforePrint and
                // CheckBeforeExport check for already-printed documents.
                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(ContraString.ARAPContra, myContra.DocNo),
                    "AR_AP_CONTRA_DOC_REPORT_PRINT",
                    "AR_AP_CONTRA_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "CT";
                reportInfo.DocKey = myContra.DocKey;

                if (mode == 1) // Print Report
                {
                    ARAPContraReportCommand reportCmd = ARAPContraReportCommand.Create(myDBSetting);
                    ReportTool.PrintReport("ARAP Contra Document", reportCmd.GetReportDataSource(myContra.DocKey), myDBSetting, true, reportCmd.ReportOption, reportInfo);
                }
                else if (mode == 2) // Preview Report
                {
                    ARAPContraReportCommand reportCmd = ARAPContraReportCommand.Create(myDBSetting);
                    // Before preview, the script's BeforePreviewDocument method receives
                    // previewArgs and can veto preview, print or export. previewArgs is kept in
                    // reportInfo.Tag so the print and export checks can read its AllowPrint and
                    // AllowExport flags later.
                    reportInfo.EmailAndFaxInfo = ARAPContraReportCommand.GetEmailAndFaxInfo(myContra.DocKey, myDBSetting);
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                    BeforePreviewDocumentEventArgs previewArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                    myContra.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { previewArgs.GetType() }, new object[] { previewArgs });
                    reportInfo.Tag = previewArgs;
                    if (previewArgs.AllowPreview)
                    {
                        ReportTool.PreviewReport("ARAP Contra Document", reportCmd.GetReportDataSource(myContra.DocKey), myDBSetting,
                            true, false, reportCmd.ReportOption, reportInfo);
                    }
                }

                // Starts a fresh contra only when the after-save checkbox is shown, ticked and
                // allowed by the edit option. DialogResult is then set to None so the dialog stays
                // open for the new record. Otherwise the form closes.
                if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewContra)
                {
                    ProceedNewRecord(dataAccessor.NewContra());
                    this.DialogResult = DialogResult.None;
                }
                else
                    this.Close();
            }
            catch (DuplicateDocumentNoException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_ContraNoExist));
                this.DialogResult = DialogResult.None;
                textEditDocNo.Focus();
            }
            catch (System.Data.DBConcurrencyException)
            {
                HandleDBConcurrencyException();
            }
            catch (Exception E)
            {
                AppMessage.ShowErrorMessage(this, E.Message);
            }
        }

        /// <summary>
        /// Blocks printing when the preview script disallowed it. It also blocks printing when
        /// printed-document access rights are enabled, the contra has been printed at least once,
        /// and the user lacks the print right. A document never printed skips the access-right
        /// check.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARAPContra", reportInfo.DocKey) > 0 &&
                myContra.UserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DOC_REPORT_PRINT",
                    Localizer.GetString(BaseStringId.ErrorAccessDeniedPrintPrintedDocument)) == false)
                return false;
            return true;
        }

        /// <summary>
        /// Mirrors CheckBeforePrint for export: it reads AllowExport from the preview args and
        /// applies the same printed-once rule with the export right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARAPContra", reportInfo.DocKey) > 0 &&
                myContra.UserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DOC_REPORT_EXPORT",
                    Localizer.GetString(BaseStringId.ErrorAccessDeniedExportPrintedDocument)) == false)
                return false;
            return true;
        }

        /// <summary>
        /// Commits pending edits with the same steps as SaveRecord, so the unsaved-change test
        /// gives the same answer. On the prompt, Yes saves through the save button, No discards and
        /// closes, and Cancel keeps the form open by resetting DialogResult.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);
            if (myDataModified || myMasterRecordUndo.CanUndo || myContra.IsKIV)
            {
                Activate();
                DialogResult result = XtraMessageBox.Show(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation),
                    Localizer.GetString(ARAPStringId.Code_Confirm), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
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
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Leaves the method only when all four access checks fail. The calls passing false come
        /// first, and because &amp;&amp; short-circuits, the calls passing true run only when both
        /// of those have failed.
        /// </summary>
        private void editButton_Click(object sender, System.EventArgs e)
        {
            bool editRight = myContra.UserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_EDIT", false);
            bool knockoffRight = myContra.UserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_KNOCK_OFF", false);

            if ((!editRight) &&
                (!knockoffRight) &&
                (!myContra.UserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_EDIT", true)) &&
                (!myContra.UserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_KNOCK_OFF", true))
                )
            {
                return;
            }
            try
            {
                // The fiscal-year check runs before any mode switch. If it throws, the catch shows
                // the message and the form stays in its current mode.
                FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myContra.DocDate, "Contra", myDBSetting);

                myFormAction = ContraFormAction.Edit;
                SwitchFormMode(ContraFormMode.KnockOffOnly);
                SetupControls();
                SetWindowCaption();
                this.CancelButton = sbtnCancel;

                //log activity stream
                Activity.Log(myDBSetting, "CT", myContra.DocKey, 0,
                    Localizer.GetString(ContraString.EditedARAPContra, myContra.UserAuthentication.LoginUserID, myContra.DocNo.ToString()), "");
                // After switching to knock-off-only edit mode, the script's OnSwitchToEditMode
                // receives the form plus the contra, panel, both grids, tab control and current
                // action, so it can adjust them.
                if (myContra != null)
                {
                    FormContraEdit.FormEventArgs e1 = new FormContraEdit.FormEventArgs(myContra, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                    myContra.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), e1.GetType() }, new object[] { this, e1 });
                }
            }
            catch (Exception E)
            {
                AppMessage.ShowErrorMessage(this, E.Message);
            }

        }

        /// <summary>
        /// Toggles the Cancelled flag and saves at once, outside the normal save path. On success
        /// it updates the button caption, the label and the list row, then reloads both knock-off
        /// grids.
        /// </summary>
        private void setCancelButton_Click(object sender, System.EventArgs e)
        {
            if (!myContra.UserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_CANCEL", true))
            {
                return;
            }

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_Contra,
                myContra.Cancelled ? Localizer.GetString(ARAPStringId.Code_uncancel) : Localizer.GetString(ARAPStringId.Code_cancel))))
                return;

            bool saved = false;
            try
            {
                myContra.ARAPContraTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myContra.Cancelled);
                ContraDataAccess.Create(myDBSetting).SaveContra(myContra, myContra.UserAuthentication.LoginUserID);
                saved = true;
                this.sbtnCancelDoc.Text = myContra.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);
                labelCancelled.Visible = myContra.Cancelled;
                ContraGrid.RecordUpdated(myContra.ARAPContraTable.Rows[0]);

                try
                {
                    string debtorCode = lookUpEditDebtorCode.EditValue.ToString();
                    if (debtorCode.Length > 0)
                    {
                        ContraData data = null;

                        // A cancelled contra loads no outstanding documents, so
                        // ShowKnockOffDocuments receives null. An uncancelled one reloads the
                        // debtor's open documents as of the contra date. The creditor side below
                        // follows the same rule.
                        if (myContra.Cancelled == false)
                            data = ContraDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myContra.DocDate);

                        if (data == null)
                        {
                            ShowKnockOffDocuments(null, myContra.ARContraKnockOffTable, gridControl1);
                        }
                        else
                        {
                            ShowKnockOffDocuments(data.Documents, myContra.ARContraKnockOffTable, gridControl1);
                        }
                    }

                    string creditorCode = lookUpEditCreditorCode.EditValue.ToString();
                    if (creditorCode.Length > 0)
                    {
                        ContraData data = null;

                        if (myContra.Cancelled == false)
                            data = ContraDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, myContra.DocDate);

                        if (data == null)
                        {
                            ShowKnockOffDocuments(null, myContra.APContraKnockOffTable, gridControl2);
                        }
                        else
                        {
                            ShowKnockOffDocuments(data.Documents, myContra.APContraKnockOffTable, gridControl2);
                        }
                    }

                    // Refreshes the unapplied amount after both grids are reloaded, because it
                    // depends on their contents.
                    UpdateUnappliedAmt();
                }
                catch (Exception E)
                {
                    AppMessage.ShowErrorMessage(this, E.Message);
                }
            }
            catch (System.Data.DBConcurrencyException)
            {
                HandleDBConcurrencyException();
                // Flips the Cancelled column back after a failed save, so the in-memory contra
                // again matches what is stored. The general catch below does the same.
                myContra.ARAPContraTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myContra.Cancelled);
            }
            catch (Exception E)
            {
                AppMessage.ShowErrorMessage(this, E.Message);
                myContra.ARAPContraTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myContra.Cancelled);
            }

            //log activity stream
            if (saved)
            {
                Activity.Log(myDBSetting, "CT", myContra.DocKey, 0,
                    Localizer.GetString(myContra.Cancelled ? ContraString.CancelARAPContra : ContraString.UncancelARAPContra, myContra.UserAuthentication.LoginUserID, myContra.DocNo.ToString()),
                    "");
            }

            // Runs whether or not the save succeeded, so the toggle and any revert do not count as
            // unsaved edits when the form is later cancelled or saved.
            myContra.ARAPContraTable.AcceptChanges();
            myDataModified = false;
            myMasterRecordUndo.Reset();
        }

        /// <summary>
        /// Deletes only after the delete right and a confirmation both pass. It removes the row
        /// from ContraGrid and closes with DialogResult.Abort, a result distinct from OK or Cancel.
        /// On failure the form stays open with the error shown.
        /// </summary>
        private void deleteButton_Click(object sender, System.EventArgs e)
        {
            bool deleteRight = myContra.UserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DELETE", true);
            if (!deleteRight)
            {
                return;
            }

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteContra)))
            {
                return;
            }

            try
            {
                ContraDataAccess.Create(myDBSetting).DeleteContra(myContra.DocKey, myContra.UserAuthentication.LoginUserID);
                ContraGrid.RecordDeleted(new long[] { myContra.DocKey });
                DialogResult = DialogResult.Abort;
                Close();
            }
            catch (Exception E)
            {
                AppMessage.ShowErrorMessage(this, E.Message);
            }
        }

        private void closeButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reloads the contra to report who changed it last and when. A
        /// ContraRecordNotFoundException during the reload means the record was deleted, so the
        /// deleted message is shown instead.
        /// </summary>
        private void HandleDBConcurrencyException()
        {
            try
            {
                ContraEntity contra = ContraDataAccess.Create(myDBSetting).GetContra(myContra.DocKey);
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.ErrMsg_RecordIsModifiedByOtherUser_ReloadRecord, contra.LastModifiedUserID, contra.LastModified));
            }
            catch (ContraRecordNotFoundException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.ErrMsg_RecordIsDeletedByOtherUser_ReloadRecord));
            }
            catch (Exception E)
            {
                AppMessage.ShowErrorMessage(this, E.Message);
            }
        }

        /// <summary>
        /// Called by ContraDataAccess during SaveContra. bGainLoss is true only while the date
        /// dialog is open. Cancelling sets both e.Cancel and myCancelSave, and SaveRecord then
        /// keeps the form open.
        /// </summary>
        private void GetGainLossDate(object sender, ContraGetGainLossEventArgs e)
        {
            using (FormContraGainLossDate dateForm = new FormContraGainLossDate(e.GainLossData, myDBSetting))
            {
                bGainLoss = true;
                if (dateForm.ShowDialog(this) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    myCancelSave = true;
                }
                bGainLoss = false;
            }
        }

        /// <summary>
        /// Resets the form for a new contra without closing it. myFormLoading stays true while
        /// bindings are rebuilt, and both grids are detached from their old tables.
        /// </summary>
        private void ProceedNewRecord(ContraEntity contra)
        {
            myContra = contra;
            myFormAction = ContraFormAction.New;
            myFormLoading = true;

            gridControl1.DataSource = null;
            gridControl2.DataSource = null;
            myDataModified = false;
            // Removes every binding in the control tree before BindDataControls rebinds to the new
            // entity. WinForms throws if a second binding is added to a property that is already
            // bound.
            ClearDataBinding(this.Controls);

            //Setup data binding
            BindDataControls();

            myFormLoading = false;

            DBRegistry reg = DBRegistry.Create(myDBSetting);
            string lastSavedJournalType = reg.GetString(new ARAPContraJournalTypeID());
            DataTable dtGrid = (DataTable)lookUpEditJournalType.Properties.DataSource;
            bool isValidItemFound = false;
            // The registry value is used only if it still matches the first column of a row in the
            // journal type lookup. An unknown or empty value leaves the new contra's journal type
            // unchanged.
            foreach (DataRow row in dtGrid.Rows)
            {
                if (row[0].Equals(lastSavedJournalType))
                {
                    isValidItemFound = true;
                    break;
                }
            }

            if (isValidItemFound)
            {
                myContra.JournalType = lastSavedJournalType;
            }
            // Called after the journal type default is applied and before focus moves to the
            // debtor field.
            myMasterRecordUndo.KeepCurrentChanges();
            this.tabControl1.SelectedTabPage = this.tabPageMain;
            lookUpEditDebtorCode.Focus();
        }

        /// <summary>
        /// Walks child controls recursively, so controls nested inside panels and tab pages also
        /// lose their bindings.
        /// </summary>
        private void ClearDataBinding(IEnumerable controls)
        {
            foreach (Control ctrl in controls)
            {
                ctrl.DataBindings.Clear();
                if (ctrl.Controls.Count > 0)
                    ClearDataBinding(ctrl.Controls);
            }
        }

        /// <summary>
        /// Undo does nothing in view mode. myFormLoading is raised while the undo rewrites fields,
        /// the same flag ProceedNewRecord raises while rebinding.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myFormAction == ContraFormAction.View) return;
            myFormLoading = true;
            myMasterRecordUndo.Undo();
            myFormLoading = false;
        }

        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        /// <summary>
        /// Ignored in view mode. The temporary account changes only when the dialog returns OK with
        /// a non-empty account number, so clearing it in the dialog keeps the old value.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myFormAction == ContraFormAction.View) return;
            using (FormSetTemporaryAccount form = new FormSetTemporaryAccount(myDBSetting, myContra.TempAccNo))
            {
                if (form.ShowDialog(this) == DialogResult.OK && form.TempAccNo.Length > 0)
                {
                    myContra.TempAccNo = form.TempAccNo;
                }
            }
        }

        /// <summary>
        /// Overload that passes a default FormContraEditOption to the full StartForm.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        public void StartForm(ContraFormAction action, ContraEntity contra, DBSetting dbSetting)
        {
            StartForm(action, contra, dbSetting, new FormContraEditOption());
        }
    }
}
