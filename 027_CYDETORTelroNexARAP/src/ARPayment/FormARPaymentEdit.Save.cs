/*
 * Commits the AR payment edit form: saving a payment with its knock-offs, printing or previewing
 * the official receipt, toggling the cancelled flag, deleting, switching from view to edit, and
 * undo. SaveRecord flushes pending editor and grid input, decides whether anything changed,
 * validates, applies each knock-off row to the payment entity, may ask for credit note details
 * when discounts are given, and only then calls ARPaymentDataAccess to save. During the save, the
 * data access layer calls back into GetGainLossDate and a tax-confirmation form; cancelling the
 * gain/loss dialog sets myCancelSave, and SaveRecord then keeps the form open. DialogResult is set
 * to OK first and reset to None on the exits meant to keep the form open. Concurrency conflicts on
 * save or cancel go to HandleDBConcurrencyException, which reloads the record to say who changed
 * it and when.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.ARPayment.Exceptions;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    public partial class FormARPaymentEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Passes a newly constructed FormARPaymentEditOption to the four-argument overload, so the
        /// form runs with that object's default option values.
        /// </summary>
        [CYDETOR.Application.StartThreadForm()]
        public void StartForm(ARPaymentFormAction action, ARPaymentEntity payment, DBSetting dbSetting)
        {
            StartForm(action, payment, dbSetting, new FormARPaymentEditOption());
        }

        /// <summary>
        /// A mode of 1 prints the official receipt after saving, 2 previews it, and any other value
        /// only saves. The print and preview steps run even when nothing was modified, using the
        /// payment's existing CBKey.
        /// </summary>
        private void SaveRecord(int mode)
        {
            // Set before any checks; each exit that should leave the form open sets it back to
            // None.
            DialogResult = DialogResult.OK;

            // Commits in-progress edits in the bound editor and both grids, so the change test and
            // knock-off loop below read what the user just typed.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            // Besides the undo stacks and the dirty flag, KIV payments and pending row changes in
            // the header table count as modified. When this is false, validation, knock-off and
            // the save itself are skipped, but print, preview and close still run.
            bool isModified = myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myPayment.IsKIV || myPayment.ARPaymentTable.GetChanges() != null;
            // cDiscount totals discounts over all knock-off rows; sType and lDocKey hold the
            // earliest-dated discounted document, whose first detail line seeds the credit note
            // tax code.
            decimal cDiscount = 0;
            string sType = string.Empty;
            long lDocKey = 0;

            if (isModified)
            {
                if (!ValidateData())
                {
                    DialogResult = DialogResult.None;
                    return;
                }

                // Save Description
                CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.ARPaymentDescriptionID settingID = new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.ARPaymentDescriptionID();
                // The description is stored as the last-saved value before the knock-off checks,
                // so it is kept even if a later step stops the save.
                settingID.NewValue = this.textEditDescription.EditValue;
                DBRegistry.Create(myDBSetting).SetValue(settingID);

                // If the knock-off grid is not bound to a DataTable, no knock-offs are applied and
                // cDiscount stays 0, so the credit note dialog never shows.
                DataTable knockOffTable = gridControl2.DataSource as DataTable;
                if (knockOffTable != null)
                {
                    #region check is any payment amount is zero but discount amount is not zero
                    // A row may not carry a discount without a payment: paid 0 with discount 5.00
                    // stops the save with a message. The loop walks the rows the grid view shows.
                    for (int i = 0; i < gridView2.RowCount; i++)
                    {
                        object objPaidAmount = gridView2.GetRowCellValue(i, gridColumnKOPay);
                        object objDiscountAmount = gridView2.GetRowCellValue(i, gridColumnKODiscountAmt);
                        // The paid amount only treats DBNull as zero, while the discount also
                        // treats null as zero.
                        decimal PaidAmount = (objPaidAmount == DBNull.Value ? 0 : (decimal)objPaidAmount);
                        decimal DiscountAmount = (objDiscountAmount == null || objDiscountAmount == DBNull.Value ? 0 : (decimal)objDiscountAmount);
                        if (PaidAmount == 0.0m && DiscountAmount != 0.0m)
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_KnockoffMustHavePaymentAmount));
                            DialogResult = DialogResult.None;
                            return;
                        }
                    }
                    #endregion

                    // The same Hashtable from GetKnockOffHT goes into every KnockOff call in this
                    // loop.
                    Hashtable invoiceHashTable = myPayment.GetKnockOffHT();
                    // Unlike the check above, this walks every row of the DataTable, whatever the
                    // grid view shows.
                    foreach (DataRow row in knockOffTable.Rows)
                    {
                        try
                        {
                            // If KnockOff throws for a row, the save stops there with the error
                            // shown; rows before it have already been passed to the entity.
                            myPayment.KnockOff(invoiceHashTable,
                                row["Type"].ToString(),
                                Convert.ToInt64(row["DocKey"]),
                                Convert.ToDecimal(row["PaidAmt"]),
                                Convert.ToDecimal(row["DiscountAmt"]),
                                Convert.ToDBDateTime(row["GainLossDate"]));
                            // Example: rows with discounts 5.00 and 2.50 give cDiscount = 7.50,
                            // which later triggers the credit note dialog.
                            cDiscount += Convert.ToDecimal(row["DiscountAmt"]);
                        }
                        catch (Exception exception)
                        {
                            AppMessage.ShowErrorMessage(this, exception.Message);
                            DialogResult = DialogResult.None;
                            return;
                        }
                        // OrgOutstanding is brought in line with Outstanding while column-changed
                        // handling is switched off, so the assignment doesn't run the form's own
                        // column-change logic.
                        if (!row["OrgOutstanding"].Equals(row["Outstanding"]))
                        {
                            DisableColumnChanged();
                            row["OrgOutstanding"] = row["Outstanding"];
                            EnableColumnChanged();
                        }
                    }
                    // Only a positive discount total counts; totals of zero or below skip the tax
                    // code lookup.
                    if (myPayment.ARPaymentKnockOffTable.Rows.Count > 0 && cDiscount > 0.0m)
                    {
                        // The tax code is looked up only when a new credit note will be made (new
                        // payment, or no ReferCNDocNo yet) and the payment has no CNTaxCode.
                        if (myFormAction == ARPaymentFormAction.New || myPayment.ReferCNDocNo.Length == 0)
                        {
                            if (myPayment.CNTaxCode.Length == 0)
                            {
                                // Picks rows with both a payment and a discount, sorted by DocDate
                                // ascending, so rows[0] is the earliest. Example: a discounted
                                // invoice dated the 3rd is chosen over one dated the 10th.
                                DataRow[] rows = knockOffTable.Select("PaidAmt <> 0 AND DiscountAmt <> 0", "DocDate", DataViewRowState.CurrentRows);

                                if (rows.Length > 0)
                                {
                                    sType = rows[0]["Type"].ToString();
                                    lDocKey = Convert.ToInt64(rows[0]["DocKey"]);
                                }
                            }
                        }
                    }
                }
            }

            try
            {
                // Created outside the isModified block because the proceed-new step below also
                // uses it.
                ARPaymentDataAccess dc = ARPaymentDataAccess.Create(myDBSetting);

                if (isModified)
                {
                    DBRegistry reg = DBRegistry.Create(myDBSetting);
                    // Payments flagged as past cannot be saved while the opening-balance lock
                    // setting in the registry is on.
                    if (myPayment.IsPastPayment && reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.LockOpeningBalanceID()))
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
                        return;
                    }

                    // Ask CN Tax Code Document No Reason and CN Date
                    if (cDiscount > 0.0m)
                    {
                        // Starts from the payment's current tax code and replaces it only when the
                        // chosen document's detail lookup returns a value.
                        string cnTaxCode = myPayment.CNTaxCode;
                        if (sType.Length > 0)
                        {
                            object oTaxCode;

                            // Type "RI" reads invoice details; any other type reads debit note
                            // details. ExecuteScalar takes the first column of the first row, and
                            // ordering by Seq makes that the first detail line.
                            if (sType == "RI")
                            {
                                oTaxCode = myDBSetting.ExecuteScalar("Select TaxType From ARInvoiceDTL Where DocKey=? Order By Seq", lDocKey);
                            }
                            else
                            {
                                oTaxCode = myDBSetting.ExecuteScalar("Select TaxType From ARDNDTL Where DocKey=? Order By Seq", lDocKey);
                            }

                            // No detail row gives null, and the existing tax code is kept.
                            if (oTaxCode != null)
                            {
                                cnTaxCode = oTaxCode.ToString();
                            }
                        }

                        // The flag passed in, and the "<<New>>" placeholder below, both follow the
                        // same test for whether a new credit note will be made.
                        using (FormSetCNDocDate form = new FormSetCNDocDate(myDBSetting, myFormAction == ARPaymentFormAction.New || myPayment.ReferCNDocNo.Length == 0))
                        {
                            form.CNDate = myPayment.ReferCNDocDate;
                            form.CNDocNo = (myFormAction == ARPaymentFormAction.New || myPayment.ReferCNDocNo.Length == 0) ? "<<New>>" : myPayment.ReferCNDocNo;
                            form.CNReason = myPayment.ReferCNReason;
                            form.CNTaxCode = cnTaxCode;
                            // OK copies back all five values, including the document number
                            // format; any other result stops the save and leaves the form open.
                            if (form.ShowDialog(this) == DialogResult.OK)
                            {
                                myPayment.ReferCNDocDate = form.CNDate;
                                myPayment.ReferCNDocNo = form.CNDocNo;
                                myPayment.ReferCNReason = form.CNReason;
                                myPayment.CNDocNoFormat = form.DocNoFormat;
                                myPayment.CNTaxCode = form.CNTaxCode;
                            }
                            else
                            {
                                DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }

                    // Both handlers are attached to this fresh data access object and fire during
                    // SaveARPayment; the gain/loss handler can set myCancelSave.
                    dc.GetGainLossDate += new ARPaymentGetGainLossEventHandler(GetGainLossDate);
                    dc.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(
                        CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

                    // Cleared before each attempt so a cancel left over from an earlier attempt
                    // doesn't stop this one.
                    myCancelSave = false;
                    // The number format is only taken from the lookup when it is shown.
                    if (lookUpEditDocNoFormat.Visible)
                        myPayment.DocNoFormat = lookUpEditDocNoFormat.Text;
                    dc.SaveARPayment(myPayment, myPayment.UserAuthentication.LoginUserID);
                    // Set by GetGainLossDate when the user cancelled the gain/loss date dialog
                    // during the save.
                    if (myCancelSave)
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    // Save MRU Rows
                    myMRUHelper.SaveMRUItems();

                    // CompanyName, ProjDesc and DeptDesc are added as columns if missing and
                    // filled in, so the header row handed to ARPaymentGrid.RecordUpdated carries
                    // these display values.
                    if (!myPayment.ARPaymentTable.Columns.Contains("CompanyName"))
                    {
                        myPayment.ARPaymentTable.Columns.Add("CompanyName");
                    }
                    myPayment.ARPaymentTable.Rows[0]["CompanyName"] = labelCompanyName.Text;
                    if (myPayment.ARPaymentTable.Columns.Contains("ProjNo"))
                    {
                        if (!myPayment.ARPaymentTable.Columns.Contains("ProjDesc"))
                        {
                            myPayment.ARPaymentTable.Columns.Add("ProjDesc");
                        }
                        // The project description is only looked up when a project number is set;
                        // otherwise the column is left as it is.
                        if (myPayment.ARPaymentTable.Rows[0]["ProjNo"] != null
                            && myPayment.ARPaymentTable.Rows[0]["ProjNo"] != DBNull.Value)
                        {
                            myPayment.ARPaymentTable.Rows[0]["ProjDesc"] =
                                dc.GetProjDesc(myPayment.ARPaymentTable.Rows[0]["ProjNo"].ToString());
                        }
                    }
                    if (myPayment.ARPaymentTable.Columns.Contains("DeptNo"))
                    {
                        if (!myPayment.ARPaymentTable.Columns.Contains("DeptDesc"))
                        {
                            myPayment.ARPaymentTable.Columns.Add("DeptDesc");
                        }
                        // Same pattern as the project: the department description is looked up
                        // only for a set department number.
                        if (myPayment.ARPaymentTable.Rows[0]["DeptNo"] != null
                            && myPayment.ARPaymentTable.Rows[0]["DeptNo"] != DBNull.Value)
                        {
                            myPayment.ARPaymentTable.Rows[0]["DeptDesc"] =
                                dc.GetDeptDesc(myPayment.ARPaymentTable.Rows[0]["DeptNo"].ToString());
                        }
                    }
                    ARPaymentGrid.RecordUpdated(myPayment.ARPaymentTable.Rows[0]);
                    // After a save the form drops to view mode, so a later call only saves again
                    // if something is marked as modified.
                    myFormAction = ARPaymentFormAction.View;
                }

                // Prints from the cash book entry; arCommand only supplies the report options.
                if (mode == 1) //Print
                {
                    ARPaymentReportCommand arCommand = ARPaymentReportCommand.Create(myDBSetting);
                    CashBookReportCommand command = CashBookReportCommand.Create(myDBSetting, null, arCommand.ReportOption);
                    command.PrintOfficialReceipt(Convert.ToInt64(myPayment.CBKey), true, ARPaymentReportCommand.GetEmailAndFaxInfo(myPayment.DocKey, myDBSetting));
                }
                else if (mode == 2) //Preview
                {
                    ARPaymentReportCommand arCommand = ARPaymentReportCommand.Create(myDBSetting);
                    CashBookReportCommand command = CashBookReportCommand.Create(myDBSetting, null, arCommand.ReportOption);
                    long CBDockey = Convert.ToInt64(myPayment.CBKey);

                    // Previewing a receipt that has been printed before is refused when the
                    // printed-document access rule is on and the user lacks GL_CB_PRINTED_PREVIEW.
                    // This return also skips the close and proceed-new step below.
                    if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight == true &&
                        TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", CBDockey) > 0 &&
                        !myPayment.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.ErrorAccessDeniedPreviewPrintedDocument)))
                    {
                        return;
                    }

                    // reportInfo ties the preview to the cash book record so print counts update
                    // in the CB table, and adds hooks that check again before printing or
                    // exporting.
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.OfficialReceipt_F_1, ""), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                    reportInfo.UpdatePrintCountTableName = "CB";
                    reportInfo.EmailAndFaxInfo = ARPaymentReportCommand.GetEmailAndFaxInfo(myPayment.DocKey, myDBSetting);
                    reportInfo.DocKey = CBDockey;
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                    BeforePreviewDocumentEventArgs beforePreviewEventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                    // The script's BeforePreviewDocument can clear AllowPreview, AllowPrint or
                    // AllowExport on the shared event args.
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewEventArgs.GetType() }, new object[] { beforePreviewEventArgs });

                    // Stored in Tag so CheckBeforePrint and CheckBeforeExport read the same event
                    // args the script has seen.
                    reportInfo.Tag = beforePreviewEventArgs;
                    if (beforePreviewEventArgs.AllowPreview)
                        ReportTool.PreviewReport("Official Receipt", command.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { CBDockey })
                            , myDBSetting, true, false, arCommand.ReportOption, reportInfo);
                }

                // Check for proceed new AR Payment
                if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewPayment)
                {
                    // Loads a new payment into this same form, and DialogResult None keeps it open
                    // for entry.
                    ProceedNewRecord(dc.NewARPayment());
                    DialogResult = DialogResult.None;
                }
                else
                {
                    Close();
                }
            }
            catch (CYDETOR.TelroNex.ContextException.DuplicateDocumentNoException)
            {
                // A document number clash sends focus back to the number field so the user can
                // change it.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_OfficialReceiptNoExist));
                textEditDocNo.Focus();
            }
            catch (DBConcurrencyException)
            {
                HandleDBConcurrencyException();
            }
            catch (Exception exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
        }

        /// <summary>
        /// Print is refused if the preview script cleared AllowPrint, or if the receipt was printed
        /// before, the printed-document rule is on and the user lacks GL_CB_PRINTED_PRINT. The cast
        /// needs Tag to hold the args set in SaveRecord.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint == false)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight == true
                && TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 &&
                !myPayment.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", Localizer.GetString(BaseStringId.ErrorAccessDeniedPrintPrintedDocument)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same rule as CheckBeforePrint, but for export, using AllowExport and
        /// GL_CB_PRINTED_EXPORT.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport == false)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight == true
                && TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 &&
                !myPayment.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", Localizer.GetString(BaseStringId.ErrorAccessDeniedExportPrintedDocument)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Flushes pending edits first so the change test sees them. This test leaves out the
        /// header table's pending row changes, which SaveRecord does count.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            if (myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myPayment.IsKIV)
            {
                this.Activate();
                DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show(this,
                    Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation),
                    Localizer.GetString(ARAPStringId.Code_Confirm), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Yes runs the Save button's click, No closes without saving, and Cancel keeps the
                // form open.
                if (dr == DialogResult.Yes)
                {
                    sbtnSave.PerformClick();
                }
                else if (dr == DialogResult.No)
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
        /// Each right is first checked with false and, only if both fail, again with true; holding
        /// either AR_PMT_EDIT or AR_PMT_KNOCK_OFF lets the user go on.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            bool edit = myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_EDIT", false);
            bool knockoff = myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_KNOCK_OFF", false);

            if (!edit && !knockoff &&
                !myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_EDIT", true) &&
                !myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_KNOCK_OFF", true))
                return;

            // A payment with a non-empty SourceType can only be edited when the registry setting
            // allowing edits of documents from other sources is on.
            if (myPayment.SourceType.Length > 0 &&
                DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()) == false)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                return;
            }

            try
            {
                // CheckTransactionDate can throw for a date that is not allowed; the catch shows
                // the message and the form stays in view mode, because the switch comes after this
                // call.
                FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myPayment.DocDate, "ARPayment", myDBSetting, false);
                myFormAction = ARPaymentFormAction.Edit;
                SwitchFormMode(0);
                SetupControls();
                SetWindowCaption();
                // Makes Esc act on the Cancel button while editing.
                CancelButton = this.sbtnCancel;
                Activity.Log(myDBSetting, "RP", myPayment.DocKey, 0, Localizer.GetString(ARPaymentString.EditedARPayment, myPayment.UserAuthentication.LoginUserID, myPayment.DocNo.ToString()));

                if (myPayment != null)
                {
                    FormEventArgs data = new FormEventArgs(myPayment, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                    // Lets the payment's script react to edit mode, given the form, main panel,
                    // both grids, tab control and the current action.
                    myPayment.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), data.GetType() }, new object[] { this, data });
                }
            }
            catch (Exception exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
                return;
            }
        }

        /// <summary>
        /// Toggles the cancelled state of a saved payment and saves it at once, then refreshes the
        /// knock-off list.
        /// </summary>
        private void setCancelButton_Click(object sender, EventArgs e)
        {
            if (!myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_CANCEL", true))
                return;

            if (myPayment.SourceType.Length > 0 &&
                DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()) == false)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToCancelDocFromOtherSource));
                return;
            }

            // A payment with a refund amount cannot be cancelled or uncancelled.
            if (myPayment.RefundAmt > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotCancelPaymentThatHasRefundAmount));
                return;
            }

            if (!AppMessage.ShowConfirmMessage(this,
                Localizer.GetString(ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_Payment,
                    (myPayment.Cancelled ? Localizer.GetString(ARAPStringId.Code_uncancel) : Localizer.GetString(ARAPStringId.Code_cancel)))))
                return;

            // The reconciliation check gets the state being moved to, so cancelling passes true.
            if (!TelroNex.GL.BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, !myPayment.Cancelled, myPayment.ARPaymentDTLTable))
                return;

            bool saved = false;
            try
            {
                // The flag is flipped in the header row before the save. Both catch blocks write
                // the negation again to turn it back.
                myPayment.ARPaymentTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myPayment.Cancelled);
                ARPaymentDataAccess dc = ARPaymentDataAccess.Create(myDBSetting);
                dc.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(
                    CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

                dc.SaveARPayment(myPayment, myPayment.UserAuthentication.LoginUserID);
                saved = true;
                // After the save, Cancelled already holds the new state, so the caption shows the
                // opposite action.
                sbtnCancelDoc.Text = (myPayment.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument));
                labelCancelled.Visible = myPayment.Cancelled;
                ARPaymentGrid.RecordUpdated(myPayment.ARPaymentTable.Rows[0]);

                #region Refresh Knock Off Documents
                // Has its own try, so a failure while refreshing knock-offs is shown but doesn't
                // undo the save. A cancelled payment passes null debtor data.
                try
                {
                    string debtorCode;
                    debtorCode = this.lookUpEditDebtorCode.EditValue.ToString();
                    if (debtorCode.Length > 0)
                    {
                        ARPaymentDebtorData debtorData = null;
                        if (!myPayment.Cancelled)
                        {
                            debtorData = ARPaymentDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myPayment.DocKey);
                        }
                        ShowKnockOffDocuments(debtorData);
                        this.UpdateUnappliedAmt();
                    }
                }
                catch (Exception exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                }
                #endregion
            }
            catch (DBConcurrencyException)
            {
                HandleDBConcurrencyException();
                myPayment.ARPaymentTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myPayment.Cancelled);
            }
            catch (Exception exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
                myPayment.ARPaymentTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myPayment.Cancelled);
            }

            // The log entry depends on the state after the toggle and is only written when the
            // save went through.
            if (saved && myPayment.Cancelled)
                Activity.Log(myDBSetting, "RP", myPayment.DocKey, 0, Localizer.GetString(ARPaymentString.CancelARPayment, myPayment.UserAuthentication.LoginUserID, myPayment.DocNo.ToString()));
            else if (saved)
                Activity.Log(myDBSetting, "RP", myPayment.DocKey, 0, Localizer.GetString(ARPaymentString.UncancelARPayment, myPayment.UserAuthentication.LoginUserID, myPayment.DocNo.ToString()));

            // Runs whether or not the save went through, clearing pending row changes, the dirty
            // flag and master undo, so the toggle isn't seen later as an unsaved edit.
            myPayment.ARPaymentTable.AcceptChanges();
            myDataModified = false;
            myMasterRecordUndo.Reset();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (!myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_DELETE", true))
                return;

            // A payment made by POS posting cannot be deleted here; the message names the POS bill
            // number.
            string sPosBillNo = CYDETOR.TelroNex.POSHelper.GetPosPostingDocumentNo(myDBSetting, "RP", myPayment.DocKey);
            if (sPosBillNo.Length > 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting, sPosBillNo));
                return;
            }

            if (myPayment.SourceType.Length > 0 &&
                        DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()) == false)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                return;
            }

            if (myPayment.RefundAmt > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeletePaymentThatHasRefundAmount));
                return;
            }

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeletePayment)))
                return;

            // After the confirmation, the bank reconciliation check can still stop the delete.
            if (!TelroNex.GL.BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, myPayment.ARPaymentDTLTable))
                return;

            try
            {
                ARPaymentDataAccess dc = ARPaymentDataAccess.Create(myDBSetting);
                dc.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(
                    CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

                dc.DeleteARPayment(myPayment.DocKey, myPayment.UserAuthentication.LoginUserID);
                ARPaymentGrid.RecordDeleted(new long[] { myPayment.DocKey });
                // Abort marks the result as a delete, not the OK that SaveRecord sets.
                DialogResult = DialogResult.Abort;
                Close();
            }
            catch (Exception exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
                return;
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reloads the payment to report who changed it last and when; if it is gone, says it was
        /// deleted; any other failure shows its message.
        /// </summary>
        private void HandleDBConcurrencyException()
        {
            try
            {
                ARPaymentEntity newVersionPayment = ARPaymentDataAccess.Create(myDBSetting).GetARPayment(myPayment.DocKey);
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.RecordHasBeenChangedByUserOnDateTime, newVersionPayment.LastModifiedUserID, newVersionPayment.LastModified));
            }
            catch (ARPaymentRecordNotFoundException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.RecordHasBeenDeleted));
            }
            catch (Exception exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
        }

        /// <summary>
        /// bGainLoss is true only while the gain/loss dialog is open. Cancel sets both e.Cancel and
        /// myCancelSave, and SaveRecord checks the latter after SaveARPayment returns.
        /// </summary>
        private void GetGainLossDate(object sender, ARPaymentGetGainLossEventArgs e)
        {
            using (FormARPaymentGainLossDate frmGainLoss = new FormARPaymentGainLossDate(e.GainLossData, myDBSetting))
            {
                bGainLoss = true;
                if (frmGainLoss.ShowDialog(this) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    myCancelSave = true;
                }
                bGainLoss = false;
            }
        }

        /// <summary>
        /// Order matters: myFormLoading stays true while the grids are unbound and controls are
        /// rebound to the new payment. Old bindings are cleared first, because WinForms throws when
        /// a second binding is added for the same property.
        /// </summary>
        private void ProceedNewRecord(ARPaymentEntity payment)
        {
            this.myPayment = payment;
            this.myFormAction = ARPaymentFormAction.New;
            this.myFormLoading = true;

            this.gridControl2.DataSource = null;
            myDataModified = false;

            ClearDataBinding(Controls);
            gridControl1.DataSource = null;
            BindDataControls();

            myFormLoading = false;
            tabControl1.SelectedTabPage = tabPageMain;

            // Adds a starting detail row, then KeepCurrentChanges makes that state the baseline,
            // so neither undo button can revert it.
            simpleButtonAdd.PerformClick();
            myDetailRecordUndo.KeepCurrentChanges();
            myMasterRecordUndo.KeepCurrentChanges();

            lookUpEditDebtorCode.Focus();
        }

        /// <summary>
        /// Walks the control tree depth first and clears bindings at every level, since nested
        /// containers hold their own bound editors.
        /// </summary>
        private void ClearDataBinding(System.Collections.IEnumerable controls)
        {
            foreach (Control item in controls)
            {
                item.DataBindings.Clear();
                if (item.Controls.Count > 0)
                {
                    ClearDataBinding(item.Controls);
                }
            }
        }

        /// <summary>
        /// Undo does nothing in view mode; myFormLoading is set around it so changes made by the
        /// undo run as loading.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myFormAction == ARPaymentFormAction.View)
                return;

            myFormLoading = true;
            myMasterRecordUndo.Undo();
            myFormLoading = false;
        }

        private void simpleButtonUndo_Click(object sender, EventArgs e)
        {
            if (myFormAction == ARPaymentFormAction.View)
                return;

            // BeginUpdate and EndUpdate batch the grid's repaint while detail rows are restored,
            // then the focused row is reselected.
            this.gridView1.BeginUpdate();
            myDetailRecordUndo.Undo();
            this.gridView1.EndUpdate();
            this.gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }

        /// <summary>
        /// Keeps the master undo item enabled only while there is something to undo.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        /// <summary>
        /// Same rule for the detail undo button.
        /// </summary>
        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
        }
    }
}
