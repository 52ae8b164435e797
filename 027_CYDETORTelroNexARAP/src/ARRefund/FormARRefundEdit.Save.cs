/*
 * Handles saving, cancelling, uncancelling, deleting, switching to edit mode and undo for a
 * customer refund edit form. SaveRecord first pushes pending edits into the refund's tables, then
 * validates the data. It applies each knock-off row to the refund entity and saves through
 * ARRefundDataAccess. It then adds display columns to the header row for the browse grid and, by
 * mode, prints or previews a payment voucher before starting a new record or closing. The methods
 * share state on the form: myRefund, myDataModified, the two undo helpers, myFormAction, and
 * myCancelSave, which the gain/loss date callback sets while SaveARRefund runs.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARRefund;
using CYDETOR.TelroNex.ARAP.ARRefund.Exceptions;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.GL;
using System.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.GL.CashBook;
using System.Windows.Forms;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ContextException;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARRefund {
    public partial class FormARRefundEdit : DevExpress.XtraEditors.XtraForm {
        #region Constructor
        /// <summary>
        /// Overload that starts the form with a default FormARRefundEditOption.
        /// </summary>
        [StartThreadForm()]
        public void StartForm(ARRefundFormAction action, ARRefundEntity refund, DBSetting dbSetting) {
            StartForm(action, refund, dbSetting, new FormARRefundEditOption());
        }
        #endregion

        #region Save Record(s)
        /// <summary>
        /// A mode of 1 prints the payment voucher after saving, 2 previews it, and any other value
        /// only saves. DialogResult is set to OK first, and each path that must keep the form open
        /// sets it back to None.
        /// </summary>
        private void SaveRecord(int mode) {
            DialogResult = DialogResult.OK;
            // Pushes edits still held in the bound editor and both grid views into the data
            // tables, so the change test and validation below see them.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            // The header table's GetChanges also counts edits that the undo helpers did not
            // record, and a KIV refund is always treated as modified.
            bool dataModified = myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myRefund.IsKIV || myRefund.ARRefundTable.GetChanges() != null;

            #region KnockOff
            if (dataModified) {
                if (!ValidateData()) { DialogResult = DialogResult.None; return; }
                // The description is stored as the last-saved value before the save itself runs,
                // so it stays stored even if a later step aborts.
                ARRefundDescriptionID regID = new ARRefundDescriptionID();
                regID.NewValue = textEditDescription.EditValue;
                DBRegistry.Create(myDBSetting).SetValue(regID);

                // Each knock-off grid row is applied to the refund by document type and key, with
                // its refund amount and gain/loss date. The first failing row shows its message
                // and stops the save, and rows already applied stay applied on the entity.
                DataTable detailTable = (DataTable)gridControl2.DataSource;
                if (detailTable != null) {
                    foreach (DataRow row in detailTable.Rows) {
                        try {
                            myRefund.KnockOff(row["Type"].ToString(), Convert.ToInt64(row["DocKey"]),
                                              Convert.ToDecimal(row["RefundAmt"]), Convert.ToDBDateTime(row["GainLossDate"]));
                        } catch (Exception ex) {
                            AppMessage.ShowErrorMessage(this, ex.Message);
                            DialogResult = DialogResult.None;
                            return;
                        }
                        // Brings OrgOutstanding up to the current Outstanding, and writes only
                        // when the two values differ.
                        if (!row["OrgOutstanding"].Equals(row["Outstanding"])) {
                            row["OrgOutstanding"] = row["Outstanding"];
                        }
                    }
                }
            }
            #endregion

            #region Save
            try {
                ARRefundDataAccess dataAccess = ARRefundDataAccess.Create(myDBSetting);
                if (dataModified) {
                    DBRegistry reg = DBRegistry.Create(myDBSetting);
                    // A past refund cannot be saved while the registry locks the opening balance.
                    if (myRefund.IsPastRefund && reg.GetBoolean(new LockOpeningBalanceID())) {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
                        return;
                    }

                    PaymentMethod pm = PaymentMethod.Create(myDBSetting);
                    // Walks the current detail rows in Seq order. A row's cheque number is stored
                    // as the next cheque number of its payment method when the row is new, or when
                    // its method changed (original "A", current "B" stores it under "B").
                    foreach (DataRow row in myRefund.ARRefundDTLTable.Select("", "Seq", DataViewRowState.CurrentRows)) {
                        if (row.RowState == DataRowState.Added || (row.RowState == DataRowState.Modified && row["PaymentMethod", DataRowVersion.Original].ToString() != row["PaymentMethod"].ToString())) {
                            pm.SaveNextChequeNo(row["PaymentMethod"].ToString(), row["ChequeNo"].ToString());
                        }
                    }

                    // Lets the data access ask the user for a gain/loss date during the save. If
                    // that dialog is cancelled, myCancelSave is set, which is why it is cleared
                    // just before and checked just after SaveARRefund.
                    dataAccess.GetGainLossDate += GetGainLossDate;
                    dataAccess.ConfirmChangeTaxTransFormEvent += FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm;

                    myCancelSave = false;
                    // The document number format is only taken from the lookup when it is shown.
                    if (lookUpEditDocNoFormat.Visible) {
                        myRefund.DocNoFormat = lookUpEditDocNoFormat.Text;
                    }

                    dataAccess.SaveARRefund(myRefund, myRefund.UserAuthentication.LoginUserID);
                    if (myCancelSave) { DialogResult = DialogResult.None; return; }
                    myMRUHelper.SaveMRUItems();

                    // CompanyName, and ProjDesc/DeptDesc when the project or department column
                    // exists, are added to the header row if missing. Descriptions are looked up
                    // only when a code is present, so the browse grid row passed to RecordUpdated
                    // shows names.
                    if (!myRefund.ARRefundTable.Columns.Contains("CompanyName")) { myRefund.ARRefundTable.Columns.Add("CompanyName"); }
                    myRefund.ARRefundTable.Rows[0]["CompanyName"] = labelCompanyName.Text;
                    if (myRefund.ARRefundTable.Columns.Contains("ProjNo")) {
                        if (!myRefund.ARRefundTable.Columns.Contains("ProjDesc")) { myRefund.ARRefundTable.Columns.Add("ProjDesc"); }
                        if (myRefund.ARRefundTable.Rows[0]["ProjNo"] != null && myRefund.ARRefundTable.Rows[0]["ProjNo"] != DBNull.Value) {
                            myRefund.ARRefundTable.Rows[0]["ProjDesc"] = dataAccess.GetProjDesc(myRefund.ARRefundTable.Rows[0]["ProjNo"].ToString());
                        }
                    }
                    if (myRefund.ARRefundTable.Columns.Contains("DeptNo")) {
                        if (!myRefund.ARRefundTable.Columns.Contains("DeptDesc")) { myRefund.ARRefundTable.Columns.Add("DeptDesc"); }
                        if (myRefund.ARRefundTable.Rows[0]["DeptNo"] != null && myRefund.ARRefundTable.Rows[0]["DeptNo"] != DBNull.Value) {
                            myRefund.ARRefundTable.Rows[0]["DeptDesc"] = dataAccess.GetDeptDesc(myRefund.ARRefundTable.Rows[0]["DeptNo"].ToString());
                        }
                    }

                    ARRefundGrid.RecordUpdated(myRefund.ARRefundTable.Rows[0]);
                    // After a successful save the form is in view mode, so the undo handlers below
                    // ignore clicks.
                    myFormAction = ARRefundFormAction.View;
                }
                #region Payment Voucher
                // Prints the cash book payment voucher for the refund's CBKey directly, with its
                // e-mail and fax details.
                if (mode == 1) // print
                {
                    ARRefundReportCommand command = ARRefundReportCommand.Create(myDBSetting);
                    CashBookReportCommand cbRptCmd = CashBookReportCommand.Create(myDBSetting, null, command.ReportOption);
                    cbRptCmd.PrintPaymentVoucher(Convert.ToInt64(myRefund.CBKey), true, ARRefundReportCommand.GetEmailAndFaxInfo(myRefund.DocKey, myDBSetting));
                } else if (mode == 2) {
                    ARRefundReportCommand repCommand = ARRefundReportCommand.Create(myDBSetting);
                    CashBookReportCommand reportCommand = CashBookReportCommand.Create(myDBSetting, null, repCommand.ReportOption);
                    long cbKey = Convert.ToInt64(myRefund.CBKey);
                    // Preview is refused when printed-document rights are enabled, the voucher has
                    // been printed at least once, and the user lacks the preview-printed right.
                    // The return skips the close or new-record step below, so the form stays as it
                    // is.
                    if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                        && DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", cbKey) > 0
                        && !myRefund.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.PreviewDocumentPrinted))) { return; }
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.CashBook, Localizer.GetString(ARRefundString.PaymentVoucherReport)),
                     "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "#0#");
                    reportInfo.UpdatePrintCountTableName = "CB";
                    reportInfo.EmailAndFaxInfo = ARRefundReportCommand.GetEmailAndFaxInfo(myRefund.DocKey, myDBSetting);
                    reportInfo.DocKey = cbKey;
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                    // The BeforePreviewDocument script can veto the preview. The same event args
                    // are kept in Tag so that CheckBeforePrint and CheckBeforeExport can read its
                    // print and export flags later.
                    BeforePreviewDocumentEventArgs beforeEvent = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                    myRefund.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforeEvent.GetType() }, new object[] { beforeEvent });
                    reportInfo.Tag = beforeEvent;
                    if (beforeEvent.AllowPreview) {
                        ReportTool.PreviewReport("Payment Voucher", reportCommand.GetPaymentVoucherReportDataSource("Payment Voucher", new[] { cbKey }), myDBSetting, true, false, repCommand.ReportOption, reportInfo);
                    }
                }
                #endregion

                // Starts a fresh refund in the same window only when the after-save checkbox is
                // visible and checked and the option allows it. Setting DialogResult to None stops
                // the form from closing.
                if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewRefund) {
                    ProceedNewRecord(dataAccess.NewARRefund());
                    DialogResult = DialogResult.None;
                } else {
                    Close();
                }
            } catch (DuplicateDocumentNoException) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_PaymentVoucherNoExist));
                textEditDocNo.Focus();
                return;
            } catch (DBConcurrencyException) {
                HandleDBConcurrencyException();
                return;
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            #endregion
        }

        /// <summary>
        /// Print-time check for the preview window. The script's AllowPrint is tested first, then
        /// the same already-printed rule as preview, using the GL_CB_PRINTED_PRINT right.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo) {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint) {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0
                && !myRefund.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", Localizer.GetString(BaseStringId.PrintDocumentPrinted))) { return false; }
            return true;
        }

        /// <summary>
        /// Export-time counterpart of CheckBeforePrint, using AllowExport and the
        /// GL_CB_PRINTED_EXPORT right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo) {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport) {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0
                && !myRefund.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", Localizer.GetString(BaseStringId.ExportDocumentPrinted))) { return false; }

            return true;
        }
        #endregion
        #region Cancel Button Click
        private void cancelButton_Click(object sender, EventArgs e) {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            // This uses the same change test as SaveRecord except the header table's GetChanges.
            // Yes runs the save button, No closes without saving, and Cancel keeps the form open.
            if (myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myRefund.IsKIV) {
                Activate();
                DialogResult result = XtraMessageBox.Show(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation), Localizer.GetString(ARAPStringId.Code_Confirm), MessageBoxButtons.YesNoCancel,
                                                                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes) {
                    sbtnSave.PerformClick();
                } else if (result == DialogResult.No) {
                    Close();
                } else {
                    DialogResult = DialogResult.None;
                }
            } else {
                Close();
            }
        }
        #endregion

        #region Edit Button Click
        private void editButton_Click(object sender, EventArgs e) {
            // These first calls pass false, and the calls passing true run only when neither right
            // was granted by the first pair. The method returns only if all four checks fail, so
            // either the edit right or the knock-off right is enough.
            bool changed = myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_EDIT", false);
            bool knockOff = myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_KNOCK_OFF", false);

            if (!changed && !knockOff && !myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_EDIT", true) &&
                !myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_KNOCK_OFF", true)) { return; }

            // A document with a non-empty SourceType can only be edited when the registry allows
            // changes to documents from other sources.
            if ((myRefund.SourceType.Length > 0) && (!DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))) {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                return;
            }
            try {
                // The fiscal year date check comes before the mode switch. If it throws, the catch
                // shows the message and the form stays in view mode.
                FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myRefund.DocDate, "ARRefund", myDBSetting, false);
                myFormAction = ARRefundFormAction.Edit;
                SwitchFormMode(ARRefundFormMode.Edit);
                SetupControls();
                SetWindowCaption();
                // Makes the cancel button the form's cancel button while editing.
                CancelButton = sbtnCancel;

                Activity.Log(myDBSetting, "RF", myRefund.DocKey, 0, Localizer.GetString(ARRefundString.EditedARRefund, myRefund.UserAuthentication.LoginUserID, myRefund.DocNo.ToString()));

                #region OnSwitchToEditMode Event
                if (myRefund != null) {
                    FormEventArgs formArgs = new FormEventArgs(myRefund, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                    // Lets the document script adjust the form's panel, grids and tabs once edit
                    // mode is on.
                    myRefund.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(Object), formArgs.GetType() }, new object[] { this, formArgs });
                }
                #endregion
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
        }
        #endregion
        #region Cancel/Uncancel Button Click
        /// <summary>
        /// Toggles the Cancelled flag and saves the refund straight away. The reconciliation check
        /// is given the target state (!Cancelled).
        /// </summary>
        private void setCancelButton_Click(object sender, EventArgs e) {
            if (!myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_CANCEL", true)) { return; }
            if ((myRefund.SourceType.Length > 0) && (!DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))) {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToCancelDocFromOtherSource));
                return;
            }

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_Refund, (myRefund.Cancelled ? Localizer.GetString(ARAPStringId.Code_uncancel) : Localizer.GetString(ARAPStringId.Code_cancel))))) return;
            if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, !myRefund.Cancelled, myRefund.ARRefundDTLTable)) { return; }

            bool saved = false;
            try {
                // The header row is flipped before saving. For example, false becomes true here,
                // and if the save fails the catch blocks apply the same negation, turning true
                // back to false.
                myRefund.ARRefundTable.Rows[0]["Cancelled"] = Convert.BooleanToText(!myRefund.Cancelled);
                ARRefundDataAccess dataAccess = ARRefundDataAccess.Create(myDBSetting);
                dataAccess.ConfirmChangeTaxTransFormEvent += FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm;
                dataAccess.SaveARRefund(myRefund, myRefund.UserAuthentication.LoginUserID);
                saved = true;
                sbtnCancelDoc.Text = myRefund.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);
                labelCancelled.Visible = myRefund.Cancelled;
                ARRefundGrid.RecordUpdated(myRefund.ARRefundTable.Rows[0]);
                // Reloads the knock-off list for the debtor. When the refund is now cancelled,
                // null is passed, and a failure here only shows a message because the save has
                // already succeeded.
                try {
                    String debtorCode = lookUpEditDebtorCode.EditValue.ToString();
                    if (debtorCode.Length > 0) {
                        ARRefundDebtorData data = null;
                        if (myRefund.Cancelled == false) {
                            data = dataAccess.GetDebtorData(debtorCode);
                        }
                        ShowKnockOffDocuments(data);
                        UpdateUnappliedAmt();
                    }
                } catch (Exception ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            } catch (DBConcurrencyException) {
                HandleDBConcurrencyException();
                myRefund.ARRefundTable.Rows[0]["Cancelled"] = Convert.BooleanToText(!myRefund.Cancelled);
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
                myRefund.ARRefundTable.Rows[0]["Cancelled"] = Convert.BooleanToText(!myRefund.Cancelled);
            }

            // An activity entry is written only after a successful save, naming cancel or uncancel
            // by the new state.
            if (saved && myRefund.Cancelled) {
                Activity.Log(myDBSetting, "RF", myRefund.DocKey, 0, Localizer.GetString(ARRefundString.CancelARRefund, myRefund.UserAuthentication.LoginUserID, myRefund.DocNo.ToString()));
            } else if (saved) {
                Activity.Log(myDBSetting, "RF", myRefund.DocKey, 0, Localizer.GetString(ARRefundString.UncancelARRefund, myRefund.UserAuthentication.LoginUserID, myRefund.DocNo.ToString()));
            }
            // This runs whether or not the save succeeded. It accepts the header changes, clears
            // the modified flag and resets the master undo history.
            myRefund.ARRefundTable.AcceptChanges();
            myDataModified = false;
            myMasterRecordUndo.Reset();
        }
        #endregion

        #region Delete Button Click
        private void deleteButton_Click(object sender, EventArgs e) {
            // Deletion needs the AR_RF_DELETE right, the other-source permission, user
            // confirmation and a passing reconciliation check, in that order.
            if (!myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_DELETE", true)) { return; }
            if ((myRefund.SourceType.Length > 0) && (!DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))) {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                return;
            }

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteRefund))) return;
            if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, myRefund.ARRefundDTLTable)) { return; }

            try {
                ARRefundDataAccess dataAccess = ARRefundDataAccess.Create(myDBSetting);
                dataAccess.ConfirmChangeTaxTransFormEvent += FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm;
                dataAccess.DeleteARRefund(myRefund.DocKey, myRefund.UserAuthentication.LoginUserID);
                ARRefundGrid.RecordDeleted(new Int64[] { myRefund.DocKey });
                // DialogResult Abort marks the form as closed by deletion.
                DialogResult = DialogResult.Abort;
                Close();
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
        }
        #endregion

        #region Close Button Click
        private void closeButton_Click(object sender, EventArgs e) {
            Close();
        }
        #endregion

        #region HandleDBConcurrencyException
        /// <summary>
        /// Reloads the stored refund to report who modified it last and when. If it is no longer
        /// found, the user is told it was deleted.
        /// </summary>
        private void HandleDBConcurrencyException() {
            try {
                ARRefundEntity refundInDB = ARRefundDataAccess.Create(myDBSetting).GetARRefund(myRefund.DocKey);
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.ConcurrencyControl_UserHasModifiedDocument, refundInDB.LastModifiedUserID, refundInDB.LastModified));
            } catch (ARRefundRecordNotFoundException) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.ConcurrencyControl_UserHasDeletedDocument));
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        #endregion

        #region GetGainLossDate
        /// <summary>
        /// Event handler for the data access gain/loss date request. bGainLoss stays true only
        /// while the date dialog is open, and cancelling the dialog cancels both the event and the
        /// save.
        /// </summary>
        private void GetGainLossDate(object sender, ARRefundGetGainLossEventArgs e) {
            using (FormARRefundGainLossDate form = new FormARRefundGainLossDate(e.GainLossData, myDBSetting)) {
                bGainLoss = true;
                if (form.ShowDialog(this) == DialogResult.Cancel) {
                    e.Cancel = true;
                    myCancelSave = true;
                }
                bGainLoss = false;
            }
        }
        #endregion

        #region ProceedNewRecord
        /// <summary>
        /// Reuses the form for a new refund. Bindings are cleared recursively and rebuilt with
        /// myFormLoading set, the main tab is selected, and the add button is clicked. The undo
        /// helpers then keep that state as their starting point, so the added row cannot be undone.
        /// </summary>
        private void ProceedNewRecord(ARRefundEntity refund) {
            myRefund = refund;
            myFormAction = ARRefundFormAction.New;
            myFormLoading = true;

            gridControl2.DataSource = null; myDataModified = false;
            ClearDataBinding(Controls);
            gridControl1.DataSource = null;

            BindDataControls();
            myFormLoading = false;

            tabControl1.SelectedTabPage = tabPageMain;
            simpleButtonAdd.PerformClick();
            myDetailRecordUndo.KeepCurrentChanges();
            myMasterRecordUndo.KeepCurrentChanges();
            lookUpEditDebtorCode.Focus();
        }

        /// <summary>
        /// Depth-first walk that clears the data bindings on every nested control.
        /// </summary>
        private void ClearDataBinding(System.Collections.IEnumerable controls) {
            foreach (Control control in controls) {
                control.DataBindings.Clear();
                if (control.Controls.Count > 0) {
                    ClearDataBinding(control.Controls);
                }
            }
        }
        #endregion
        #region iUndoMaster_ItemClick
        /// <summary>
        /// Master undo is ignored in view mode. myFormLoading is set around the undo while it
        /// restores values.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e) {
            if (myFormAction == ARRefundFormAction.View) {
                return;
            }
            myFormLoading = true;
            myMasterRecordUndo.Undo();
            myFormLoading = false;
        }
        #endregion
        #region simpleButtonUndo_Click
        /// <summary>
        /// Detail undo runs between BeginUpdate and EndUpdate so the grid redraws once, and the
        /// focused row is then reselected and the grid focused.
        /// </summary>
        private void simpleButtonUndo_Click(object sender, EventArgs e) {
            if (myFormAction == ARRefundFormAction.View) {
                return;
            }
            gridView1.BeginUpdate();
            myDetailRecordUndo.Undo();
            gridView1.EndUpdate();
            this.gridView1.SelectRow(this.gridView1.FocusedRowHandle);
            this.gridControl1.Focus();
        }
        #endregion
        #region myMasterRecordUndo_CanUndoChanged
        /// <summary>
        /// Keeps the master undo item enabled exactly when there is something to undo.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e) {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }
        #endregion
        #region myDetailRecordUndo_CanUndoChanged
        /// <summary>
        /// Keeps the detail undo button enabled exactly when there is something to undo.
        /// </summary>
        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e) {
            simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
        }
        #endregion
    }
}
