/*
 * Handles the save, edit, cancel, delete and close actions of a payment edit form and previews or
 * prints the payment's voucher. SaveRecord commits pending edits and validates the data. It then
 * applies each row of the to-pay grid to myPayment as a knock-off and may ask for credit note and
 * journal entry details in modal dialogs. Only after that does it save through
 * APPaymentDataAccess, refresh the list grid and print or preview. GetGainLossDate runs during
 * that save and signals a cancel back through the shared myCancelSave field. CheckBeforePrint and
 * CheckBeforeExport read the script's decision from ReportInfo.Tag, so that tag must be set before
 * the preview opens. DialogResult doubles as the keep-open signal: None keeps the form open, OK
 * and Abort let it close.
 */
#region Imports

using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.APPayment.Exceptions;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Utils;

#endregion

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public partial class FormAPPaymentEdit : DevExpress.XtraEditors.XtraForm
    {
        #region Private Methods

        /// <summary>
        /// Saves the payment when anything changed and then acts on mode. Mode 1 prints the
        /// voucher, mode 2 previews it, and any other value only saves. Each step that rejects the
        /// save returns early and sets DialogResult back to None, so the form stays open with the
        /// user's edits intact.
        /// </summary>
        private void SaveRecord(int mode)
        {
            // Set first so that a run that reaches the end closes the form as OK; rejection paths
            // below overwrite it with None.
            this.DialogResult = DialogResult.OK;

            // Commits the edit in progress on the bound header controls to the data source before
            // the change checks below read it.
            textEditDocNo.BindingManager.EndCurrentEdit();

            // Both grids are handled here, before needSave is computed and before gridView2 and
            // its DataSource rows are read below.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView2);

            // GetChanges returns null when the master table has no pending changes, so that
            // operand only adds master-row edits not tracked by the other flags. When needSave is
            // false, validation, knock-off, the dialogs and the save itself are skipped. The
            // print, proceed and close steps at the end still run.
            bool needSave = myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo
                            || myPayment.IsKIV
                            || myPayment.APPaymentTable.GetChanges() != null;

            // Running total of the DiscountAmt column over the to-pay rows. A positive total later
            // opens the credit note dialog.
            decimal tot_discamt = 0;

            bool enabletax = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.UseTaxType());

            bool isISJE = false;
            bool isCAJE = false;

            // Captured from the earliest-dated row that has both a payment and a discount; used
            // later to look up the default tax code for the credit note dialog.
            string taxTypefortranstype = string.Empty;
            long dockey = 0;

            string compcurr = myPayment.GeneralSetting.LocalCurrencyCode;
            // An empty registry value falls back to the company's local currency. The tax checks
            // below compare this code with the literals "MYR" and "SGD".
            string taxcurr = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxcurr.Length == 0)
            {
                taxcurr = compcurr;
            }

            if (needSave)
            {
                // Validation failure keeps the form open; nothing has been knocked off or saved at
                // this point.
                if (!ValidateData())
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // The description is stored as the last saved value here, before the knock-off
                // checks, so it is kept even when a later step rejects the save.
                RegistryID.LastSavedDescriptionID.APPaymentDescriptionID ValueAutoComplete = new RegistryID.LastSavedDescriptionID.APPaymentDescriptionID();
                ValueAutoComplete.NewValue = textEditDescription.EditValue;
                DBRegistry.Create(myDBSetting).SetValue(ValueAutoComplete);

                DataTable dt_topay = (DataTable)gridControl2.DataSource;
                if (dt_topay != null)
                {
                    // Walks the rows of gridView2 as the view exposes them. A row with zero
                    // payment but a discount is rejected. For example, Pay 0 with Discount 5
                    // aborts the save, while Pay 100 with Discount 0 or Pay 100 with Discount 5
                    // passes.
                    for (int i = 0; i < gridView2.RowCount; i++)
                    {
                        object docamt = gridView2.GetRowCellValue(i, this.gridColumnKOPay);
                        object discamt = gridView2.GetRowCellValue(i, this.gridColumnKODiscountAmt);

                        // DBNull counts as zero. Any other value is unboxed directly, so the cells
                        // must hold decimal values.
                        decimal _docamt = (docamt == System.DBNull.Value) ? decimal.Zero : (decimal) docamt;
                        decimal _discamt = (discamt == System.DBNull.Value) ? decimal.Zero : (decimal) discamt;

                        if (_docamt == decimal.Zero && _discamt != decimal.Zero)
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_KnockoffMustHavePaymentAmount));
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }

                    // One hashtable is fetched and shared by every KnockOff call in the loop
                    // below.
                    Hashtable knockOffHT = myPayment.GetKnockOffHT();

                    // A failure on any row aborts the whole save through the catch below. Rows
                    // already passed to KnockOff before the failure are not rolled back here.
                    foreach (DataRow row in dt_topay.Rows)
                    {
                        try
                        {
                            myPayment.KnockOff(
                                knockOffHT,
                                row["Type"].ToString(),
                                CYDETOR.Data.Convert.ToInt64(row["DocKey"]),
                                CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]),
                                CYDETOR.Data.Convert.ToDecimal(row["DiscountAmt"]),
                                CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));

                            // Every row's discount is added here, whatever its type or paid
                            // amount.
                            tot_discamt += CYDETOR.Data.Convert.ToDecimal(row["DiscountAmt"]);

                            // if enable use tax type
                            // if currency is MYR
                            if (enabletax && taxcurr == "MYR" && !isISJE)
                            {
                                // Only rows of type "PB" with a non-zero paid amount are looked
                                // up, and rows whose RowState is Deleted are skipped.
                                if (row.RowState == DataRowState.Deleted || row["Type"].ToString() != "PB"
                                    || CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]) == decimal.Zero)
                                {
                                    continue;
                                }

                                // Sums NetAmount of the invoice's detail lines with tax type
                                // 'IM-SVC' whose header has ReferISJEIsPayment set to 'T'. A NULL
                                // flag counts as 'F', and Coalesce turns no match into 0. Once one
                                // row gives a non-zero sum, isISJE stays true, the !isISJE test
                                // stops further queries, and the ISJE dialog opens later.
                                decimal nettotal = (decimal)myDBSetting.ExecuteScalar("Select Coalesce(SUM(B.NetAmount), 0) From APInvoice A Inner Join APInvoiceDTL B ON A.DocKey=B.DocKey Where B.DocKey=? AND B.TaxType='IM-SVC' AND ISNull(A.ReferISJEIsPayment, 'F') = 'T'", CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                                if (nettotal != decimal.Zero)
                                {
                                    isISJE = true;
                                }
                            }
                            // if enable use tax type
                            // if currency is SGD
                            else if (enabletax && taxcurr == "SGD" && !isCAJE)
                            {
                                if (row.RowState == DataRowState.Deleted || row["Type"].ToString() != "PB"
                                    || CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]) == decimal.Zero)
                                {
                                    continue;
                                }

                                // Same lookup as the MYR branch, with tax type 'SRCA' and the
                                // ReferCAJEIsPayment flag. A non-zero sum sets isCAJE, which stops
                                // further queries and later opens the CAJE dialog.
                                decimal nettotal = (decimal)myDBSetting.ExecuteScalar("Select Coalesce(SUM(B.NetAmount), 0) From APInvoice A Inner Join APInvoiceDTL B ON A.DocKey=B.DocKey Where B.DocKey=? AND B.TaxType='SRCA' AND ISNull(A.ReferCAJEIsPayment, 'F') = 'T'", CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                                if (nettotal != decimal.Zero)
                                {
                                    isCAJE = true;
                                }
                            }        
                        }                        
                        catch (Exception exp)
                        {
                            // A knock-off failure aborts the save and keeps the form open.
                            AppMessage.ShowErrorMessage(this, exp.Message);
                            this.DialogResult = DialogResult.None;
                            return;
                        }

                        // Equals compares the boxed values, so 10m and 10.00m count as equal and
                        // two DBNulls match. Only a real difference is written back.
                        if (!row["OrgOutstanding"].Equals(row["Outstanding"]))
                        {
                            // The OrgOutstanding write sits between DisableColumnChanged and
                            // EnableColumnChanged. The grid row then records its current
                            // outstanding as the new baseline once its knock-off has been applied.
                            DisableColumnChanged();
                            row["OrgOutstanding"] = row["Outstanding"];
                            EnableColumnChanged();
                        }
                    }

                    // The credit note source row is only searched when at least one knock-off row
                    // exists and the discounts total above zero.
                    if (myPayment.APPaymentKnockOffTable.Rows.Count > 0 && tot_discamt > decimal.Zero)
                    {
                        #region set credit note
                        // Applies to a new payment, or to one that has no credit note number yet,
                        // and only when no CN tax code is already set.
                        if ((myFormAction == APPaymentFormAction.New) || myPayment.ReferCNDocNo.Length == 0)
                        {
                            if (myPayment.CNTaxCode.Length == 0)
                            {
                                // CurrentRows leaves out deleted rows, and sorting by DocDate
                                // makes rows[0] the earliest one. With rows dated the 5th and the
                                // 2nd, the row dated the 2nd supplies the type and DocKey.
                                DataRow[] rows = dt_topay.Select("PaidAmt <> 0 AND DiscountAmt <> 0", "DocDate", DataViewRowState.CurrentRows);
                                if (rows.Length > 0)
                                {
                                    taxTypefortranstype = rows[0]["Type"].ToString();
                                    dockey = CYDETOR.Data.Convert.ToInt64(rows[0]["DocKey"]);
                                }
                            }
                        }

                        #endregion
                    }
                }
            }

            // From here on, a duplicate document number, a concurrency conflict or any other
            // exception is reported inside the form instead of propagating.
            try
            {
                APPaymentDataAccess dataAccess = APPaymentDataAccess.Create(myDBSetting);

                if (needSave)
                {
                    DBRegistry reg = DBRegistry.Create(myDBSetting);
                    // Past payments cannot be saved while the opening balance lock is on in the
                    // registry.
                    if (myPayment.IsPastPayment && reg.GetBoolean(new RegistryID.Misc.LockOpeningBalanceID()))
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
                        return;
                    }

                    PaymentMethod pm = PaymentMethod.Create(myDBSetting);
                    // Rows are visited in Seq order, deleted rows excluded. Only new rows, and
                    // rows whose PaymentMethod differs from its original value, record their
                    // cheque number. This runs before the dialogs and before SaveAPPayment.
                    foreach(DataRow row in myPayment.APPaymentDTLTable.Select("", "Seq", DataViewRowState.CurrentRows))
                    {
                        if (row.RowState == DataRowState.Added || (row.RowState == DataRowState.Modified && row["PaymentMethod", DataRowVersion.Original].ToString() != row["PaymentMethod"].ToString()))
                        {
                            pm.SaveNextChequeNo(row["PaymentMethod"].ToString(), row["ChequeNo"].ToString());
                        }
                    }

                    #region set credit note
                    // A positive discount total always opens the credit note dialog. The tax code
                    // shown defaults to myPayment.CNTaxCode unless a source document was found
                    // above.
                    if (tot_discamt > decimal.Zero)
                    {
                        string check_taxcode = myPayment.CNTaxCode;
                        if (taxTypefortranstype.Length > 0)
                        {
                            string ntype = string.Empty;
                            // "PB" rows read the tax type from APInvoiceDTL; every other type
                            // reads it from APDNDTL.
                            if (taxTypefortranstype == "PB")
                            {
                                ntype = "Select TaxType From APInvoiceDTL Where DocKey=? Order By Seq";
                            }
                            else
                            {
                                ntype = "Select TaxType From APDNDTL Where DocKey=? Order By Seq";
                            }

                            // Ordering by Seq makes the scalar the tax type of the first detail
                            // line. A null result leaves the current CN tax code in place.
                            object taxtype = myDBSetting.ExecuteScalar(ntype, dockey);
                            if (taxtype != null)
                            {
                                check_taxcode = taxtype.ToString();
                            }
                        }

                        // The dialog receives the same new-or-unnumbered condition, and in that
                        // case "<<New>>" is shown as the number instead of the stored reference.
                        using (FormSetCNDocDate frmsetcn = new FormSetCNDocDate(myDBSetting, (myFormAction == APPaymentFormAction.New) || myPayment.ReferCNDocNo.Length == 0))
                        {
                            frmsetcn.CNDate = myPayment.ReferCNDocDate;
                            frmsetcn.CNDocNo = (myFormAction == APPaymentFormAction.New) || myPayment.ReferCNDocNo.Length == 0 ? "<<New>>" : myPayment.ReferCNDocNo;
                            frmsetcn.CNReason = myPayment.ReferCNReason;
                            frmsetcn.CNTaxCode = check_taxcode;

                            // On OK the dialog's values are copied onto the payment. Closing the
                            // dialog any other way aborts the save and keeps the form open.
                            if (frmsetcn.ShowDialog(this) == DialogResult.OK)
                            {
                                myPayment.ReferCNDocDate = frmsetcn.CNDate;
                                myPayment.ReferCNDocNo = frmsetcn.CNDocNo;
                                myPayment.ReferCNReason = frmsetcn.CNReason;
                                myPayment.CNDocNoFormat = frmsetcn.DocNoFormat;
                                myPayment.CNTaxCode = frmsetcn.CNTaxCode;
                            }
                            else
                            {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }
                    #endregion

                    // Opens only when the knock-off loop found a qualifying invoice under the
                    // "MYR" tax currency. The entry date defaults to the payment's DocDate.
                    if (enabletax && isISJE && taxcurr == "MYR")
                    {
                        using (FormSetISJEDocNo frmsetisje = new FormSetISJEDocNo(myDBSetting, (myFormAction == APPaymentFormAction.New) || myPayment.ReferISJEDocNo.Length == 0))
                        {
                            frmsetisje.JEDate = myPayment.DocDate;
                            frmsetisje.JEDocNo = (myFormAction == APPaymentFormAction.New) || myPayment.ReferISJEDocNo.Length == 0 ? "<<New>>" : myPayment.ReferISJEDocNo;
                            frmsetisje.ReferISJEIsNonTaxableSupply = myPayment.ReferISJEIsNonTaxableSupply;

                            // Cancelling this dialog aborts the save just as the credit note
                            // dialog does.
                            if (frmsetisje.ShowDialog(this) == DialogResult.OK)
                            {
                                myPayment.ReferISJEDocNo = frmsetisje.JEDocNo;   
                                myPayment.ReferISJEIsNonTaxableSupply = frmsetisje.ReferISJEIsNonTaxableSupply;
                                myPayment.ISJEDocNoFormat = frmsetisje.DocNoFormat;
                            }
                            else
                            {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }
                    else if (enabletax && isCAJE && taxcurr == "SGD")
                    {
                        // Counterpart of the ISJE dialog for the "SGD" tax currency; cancelling it
                        // also aborts the save.
                        using (FormSetCAJEDocNo frmsetcaje = new FormSetCAJEDocNo(myDBSetting, (myFormAction == APPaymentFormAction.New) || myPayment.ReferCAJEDocNo.Length == 0))
                        {
                            frmsetcaje.JEDate = myPayment.DocDate;
                            frmsetcaje.JEDocNo = (myFormAction == APPaymentFormAction.New) || myPayment.ReferCAJEDocNo.Length == 0 ? "<<New>>" : myPayment.ReferCAJEDocNo;

                            if (frmsetcaje.ShowDialog(this) == DialogResult.OK)
                            {
                                myPayment.ReferCAJEDocNo = frmsetcaje.JEDocNo;
                                myPayment.ISJEDocNoFormat = frmsetcaje.DocNoFormat;
                            }
                            else
                            {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }

                    // Both handlers are attached to this freshly created dataAccess only.
                    // GetGainLossDate is raised during SaveAPPayment and can set myCancelSave.
                    dataAccess.GetGainLossDate += new APPaymentGetGainLossEventHandler(GetGainLossDate);
                    dataAccess.ConfirmChangeTaxTransFormEvent += FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm;

                    // Reset before the save, so a cancel left over from an earlier attempt is not
                    // mistaken for one in this save.
                    myCancelSave = false;

                    // The chosen numbering format is copied only while its lookup is visible;
                    // otherwise the payment keeps the format it already has.
                    if (lookUpEditDocNoFormat.Visible)
                    {
                        myPayment.DocNoFormat = lookUpEditDocNoFormat.Text;
                    }

                    dataAccess.SaveAPPayment(myPayment, myPayment.UserAuthentication.LoginUserID);

                    // SaveAPPayment returns normally when the gain/loss date dialog was cancelled.
                    // This flag is the only sign of that cancel, so the form stays open.
                    if (myCancelSave)
                    {
                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    // MRU items are stored only after a save that was not cancelled.
                    myMRUHelper.SaveMRUItems();

                    // CompanyName is added to the master table on first save and filled from the
                    // label, so the list grid and reports can read it from the row.
                    if (!myPayment.APPaymentTable.Columns.Contains("CompanyName"))
                    {
                        myPayment.APPaymentTable.Columns.Add("CompanyName");
                    }
                    myPayment.APPaymentTable.Rows[0]["CompanyName"] = labelCompanyName.Text;

                    // Add project description and department description into report columns if exists
                    if (myPayment.APPaymentTable.Columns.Contains("ProjNo"))
                    {
                        if (!myPayment.APPaymentTable.Columns.Contains("ProjDesc"))
                        {
                            myPayment.APPaymentTable.Columns.Add("ProjDesc");
                        }

                        // ProjDesc is filled only when ProjNo holds a value; otherwise the column
                        // stays empty.
                        if (myPayment.APPaymentTable.Rows[0]["ProjNo"] != null && myPayment.APPaymentTable.Rows[0]["ProjNo"] != DBNull.Value)
                        {
                            myPayment.APPaymentTable.Rows[0]["ProjDesc"] = dataAccess.GetProjDesc(myPayment.APPaymentTable.Rows[0]["ProjNo"].ToString());
                        }
                    }

                    if (myPayment.APPaymentTable.Columns.Contains("DeptNo"))
                    {
                        if (!myPayment.APPaymentTable.Columns.Contains("DeptDesc"))
                        {
                            myPayment.APPaymentTable.Columns.Add("DeptDesc");
                        }

                        // DeptDesc follows the same rule as ProjDesc.
                        if (myPayment.APPaymentTable.Rows[0]["DeptNo"] != null && myPayment.APPaymentTable.Rows[0]["DeptNo"] != DBNull.Value)
                        {
                            myPayment.APPaymentTable.Rows[0]["DeptDesc"] = dataAccess.GetDeptDesc(myPayment.APPaymentTable.Rows[0]["DeptNo"].ToString());
                        }
                    }

                    // The list grid is refreshed with the saved master row after the description
                    // columns have been filled.
                    APPaymentGrid.RecordUpdated(myPayment.APPaymentTable.Rows[0]);

                    // After a successful save the form is in view mode, so a later Save click runs
                    // as an edit of a stored document.
                    myFormAction = APPaymentFormAction.View;
                }

                // Printing and previewing run whether or not a save happened. The voucher is
                // addressed by the payment's CBKey, not its DocKey, while the email and fax
                // details come from DocKey.
                if (mode == 1)
                {
                    APPaymentReportCommand CMD = APPaymentReportCommand.Create(myDBSetting);
                    CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand PrintCMD = CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand.Create(myDBSetting, null, CMD.ReportOption);
                    PrintCMD.PrintPaymentVoucher(CYDETOR.Data.Convert.ToInt64(myPayment.CBKey), true, APPaymentReportCommand.GetEmailAndFaxInfo(myPayment.DocKey, myDBSetting));
                }
                else if (mode == 2)
                {
                    APPaymentReportCommand CMD = APPaymentReportCommand.Create(myDBSetting);
                    CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand PrintCMD = CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand.Create(myDBSetting, null, CMD.ReportOption);
                    long dockey2 = CYDETOR.Data.Convert.ToInt64(myPayment.CBKey);

                    // When the printed-document policy is on and the voucher has been printed
                    // before, previewing needs the GL_CB_PRINTED_PREVIEW right. Without it the
                    // method returns before any preview opens and skips the proceed and close
                    // steps below.
                    if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", dockey2) > 0)
                        {
                            if (!myPayment.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.DoThisActionNotAllowedUnlessGranted)))
                            {
                                return;
                            }
                        }
                    }


                    // Passes the access right names for printing and exporting. The print count is
                    // kept under "CB" against dockey2.
                    ReportInfo reportInfo2 = new ReportInfo(Localizer.GetString(CYDETOR.TelroNex.GL.CashBook.CashBookString.CashBook_PaymentVoucher, ""),
                                                        "GL_CB_DOC_REPORT_PRINT",
                                                        "GL_CB_DOC_REPORT_EXPORT",
                                                        "");
                    reportInfo2.UpdatePrintCountTableName = "CB";
                    reportInfo2.EmailAndFaxInfo = APPaymentReportCommand.GetEmailAndFaxInfo(myPayment.DocKey, myDBSetting);
                    reportInfo2.DocKey = dockey2;

                    // Both handlers cast reportInfo.Tag to BeforePreviewDocumentEventArgs, so the
                    // Tag assignment below must come before the preview opens.
                    reportInfo2.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo2.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs printEvent = new BeforePreviewDocumentEventArgs(reportInfo2.EmailAndFaxInfo, reportInfo2.DocKey);
                    // The script's BeforePreviewDocument method receives the event args and can
                    // clear AllowPreview, AllowPrint or AllowExport.
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { printEvent.GetType() }, new object[] { printEvent });
                    reportInfo2.Tag = printEvent;

                    if (printEvent.AllowPreview)
                    {
                        ReportTool.PreviewReport("Payment Voucher", PrintCMD.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { dockey2 }), myDBSetting, true, false, CMD.ReportOption, reportInfo2);
                    }
                }

                // When the proceed-new option is visible, checked and allowed, a blank payment is
                // loaded and DialogResult None keeps the form open. Otherwise the form closes with
                // the current DialogResult.
                if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewPayment)
                {
                    ProceedNewRecord(dataAccess.NewAPPayment());
                    this.DialogResult = DialogResult.None;
                }
                else
                {
                    this.Close();
                }

            }
            catch (DuplicateDocumentNoException e)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_PaymentVoucherNoExist));
                // Focus returns to the document number so the user can change it and save again.
                textEditDocNo.Focus();
            }
            catch (DBConcurrencyException e)
            {
                HandleDBConcurrencyException();
            }
            catch (Exception e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);
            }
        }

        /// <summary>
        /// Returns false when the script's args forbid printing. Also returns false when the policy
        /// is on, the voucher's print count is above zero and the user lacks GL_CB_PRINTED_PRINT.
        /// For example, a voucher printed once can only be reprinted with that right.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0)
                {
                    if (!myPayment.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", Localizer.GetString(BaseStringId.DoThisActionNotAllowedUnlessGranted_Print)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same rule as CheckBeforePrint for exporting: script permission first, then
        /// GL_CB_PRINTED_EXPORT once the voucher has a print count above zero.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0)
                {
                    if (!myPayment.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", Localizer.GetString(BaseStringId.DoThisActionNotAllowedUnlessGranted_Export)))
                    {
                        return false;
                    }
                }     
            }

            return true;
        }

        /// <summary>
        /// Commits pending edits and flushes both grids, then asks whether to save when the change
        /// flags or the IsKIV flag are set. Yes clicks the save button, No closes without saving,
        /// and Cancel sets DialogResult to None so the form stays open.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();

            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView2);

            if (myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myPayment.IsKIV)
            {
                // Brings the form to the front before the confirmation box is shown over it.
                this.Activate();
                DialogResult r = DevExpress.XtraEditors.XtraMessageBox.Show(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation), Localizer.GetString(ARAPStringId.Code_Confirm), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (r == DialogResult.Yes)
                {
                    sbtnSave.PerformClick();
                }
                else if (r == DialogResult.No)
                {
                    this.Close();
                }
                else
                {
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Switches a stored payment into edit mode. Either the edit right or the knock-off right
        /// is enough.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            bool editAccessRight = myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT", false);
            bool knockOffAccessRight = myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_KNOCK_OFF", false);

            // The first two checks pass false and only the failing case is asked again with true.
            // The form returns unless one of those second checks succeeds.
            if (!editAccessRight && !knockOffAccessRight)
            {
                if (!myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT", true) && !myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_KNOCK_OFF", true))
                {
                    return;
                }
            }

            // A payment with a non-empty SourceType can only be edited when the registry allows
            // editing documents from other sources.
            if (myPayment.SourceType.Length > 0)
            {
                if (!DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }
            }

            try
            {
                // This check runs before the mode switch, so an exception here leaves the form
                // unchanged and only shows the error message.
                FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myPayment.DocDate, "APPayment", myDBSetting, false);

                myFormAction = APPaymentFormAction.Edit;
                SwitchFormMode(0);

                SetupControls();
                SetWindowCaption();

                // Makes the cancel button the form's CancelButton, so pressing Esc in edit mode
                // goes through cancelButton_Click and its save prompt.
                this.CancelButton = sbtnCancel;

                Activity.Log(myDBSetting, "PP", myPayment.DocKey, 0, Localizer.GetString(APPaymentString.EditedAPPayment, myPayment.UserAuthentication.LoginUserID, myPayment.DocNo.ToString()), "");

                if (myPayment != null)
                {
                    FormAPPaymentEdit.FormEventArgs myEvent = new FormAPPaymentEdit.FormEventArgs(myPayment, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                    // Lets the script react to edit mode with access to the payment, panel, grids,
                    // tab control and form action.
                    myPayment.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), myEvent.GetType() }, new object[] { this, myEvent });
                }

            }
            catch (Exception exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }
        }

        /// <summary>
        /// Toggles the payment between cancelled and uncancelled and saves it at once. Payments
        /// with a refund amount are refused, and the bank reconciliation status must allow the
        /// change.
        /// </summary>
        private void setCancelButton_Click(object sender, EventArgs e)
        {
            // check cancel right
            if (!myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_CANCEL", true))
            {
                return;
            }

            if (myPayment.SourceType.Length > 0)
            {
                if (!DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToCancelDocFromOtherSource));
                    return;
                }
            }

            if (myPayment.RefundAmt > decimal.Zero)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotCancelPaymentThatHasRefundAmount));
                return;
            }

            // The prompt says "uncancel" when the payment is already cancelled and "cancel"
            // otherwise.
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_Payment,
                myPayment.Cancelled ? Localizer.GetString(ARAPStringId.Code_uncancel) : Localizer.GetString(ARAPStringId.Code_cancel))))
            {
                return;
            }

            // Receives the target state, !myPayment.Cancelled, not the current one.
            if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, !myPayment.Cancelled, myPayment.APPaymentDTLTable))
            {
                return;
            }

            bool saved = false;
            try
            {
                // Writes the negated state into the master row. Afterwards myPayment.Cancelled
                // reports the new state, which the button text, label and log below rely on.
                myPayment.APPaymentTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myPayment.Cancelled);

                APPaymentDataAccess dataAccess = APPaymentDataAccess.Create(myDBSetting);
                dataAccess.ConfirmChangeTaxTransFormEvent += FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm;

                // The save uses a fresh data access with only the tax transaction confirmation
                // handler. No gain/loss handler is attached here.
                dataAccess.SaveAPPayment(myPayment, myPayment.UserAuthentication.LoginUserID);
                saved = true;
                sbtnCancelDoc.Text = myPayment.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);
                labelCancelled.Visible = myPayment.Cancelled;
                APPaymentGrid.RecordUpdated(myPayment.APPaymentTable.Rows[0]);


                // This inner try keeps a failure while refreshing the knock-off list from undoing
                // the toggle that was already saved.
                try
                {
                    string creditorCode = lookUpEditCreditorCode.EditValue.ToString();
                    if (creditorCode.Length > 0)
                    {
                        APPaymentCreditorData data = null;
                        // A payment that is now cancelled passes null, so no creditor data is
                        // loaded for the knock-off list.
                        if (!myPayment.Cancelled)
                        {
                            data = APPaymentDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, myPayment.DocKey);
                        }

                        ShowKnockOffDocuments(data);
                        UpdateUnappliedAmt();
                    }
                }
                catch (Exception exp)
                {
                    AppMessage.ShowErrorMessage(this, exp.Message);
                }
            }
            catch (DBConcurrencyException exp)
            {
                HandleDBConcurrencyException();
                // Writing the negation again restores the state the row had before the toggle.
                myPayment.APPaymentTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myPayment.Cancelled);
            }
            catch (Exception exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
                myPayment.APPaymentTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myPayment.Cancelled);
            }

            // Only a save that went through is logged. Cancelled after the save means a cancel
            // happened.
            if (saved && myPayment.Cancelled)
            {
                // uncancel-->cancel
                Activity.Log(myDBSetting, "PP", myPayment.DocKey, 0, Localizer.GetString(APPaymentString.CancelAPPayment, myPayment.UserAuthentication.LoginUserID, myPayment.DocNo.ToString()), "");
            }
            else if (saved)
            {
                // cancel-->uncancel
                Activity.Log(myDBSetting, "PP", myPayment.DocKey, 0, Localizer.GetString(APPaymentString.UncancelAPPayment, myPayment.UserAuthentication.LoginUserID, myPayment.DocNo.ToString()), "");
            }

            // Runs after success and after failure. It clears the row's pending change, so the
            // GetChanges test in SaveRecord does not count the toggle as an unsaved edit.
            myPayment.APPaymentTable.AcceptChanges();
            myDataModified = false;
            myMasterRecordUndo.Reset();
        }

        /// <summary>
        /// Deletes the payment after the delete right, source, refund and reconciliation checks and
        /// a confirmation. It then removes the row from the list grid and closes with DialogResult
        /// Abort.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            // check delete right
            if (!myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_DELETE", true))
            {
                return;
            }

            if (myPayment.SourceType.Length > 0)
            {
                if (!DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                    return;
                }
            }

            if (myPayment.RefundAmt > decimal.Zero)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeletePaymentThatHasRefundAmount));
                return;
            }

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeletePayment)))
            {
                return;
            }
            if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, myPayment.APPaymentDTLTable))
            {
                return;
            }

            try
            {
                APPaymentDataAccess dataAccess = APPaymentDataAccess.Create(myDBSetting);
                dataAccess.ConfirmChangeTaxTransFormEvent += FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm;

                // Any exception from the delete is shown and the form stays open, so the grid is
                // only updated after a delete that completed.
                dataAccess.DeleteAPPayment(myPayment.DocKey, myPayment.UserAuthentication.LoginUserID);

                APPaymentGrid.RecordDeleted(new long[] { myPayment.DocKey });

                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            catch (Exception exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reloads the payment to report who last modified it and when. If the record is gone,
        /// APPaymentRecordNotFoundException reports that another user deleted it.
        /// </summary>
        private void HandleDBConcurrencyException()
        {
            try
            {
                APPaymentEntity APPayment = APPaymentDataAccess.Create(myDBSetting).GetAPPayment(myPayment.DocKey);

                AppMessage.ShowErrorMessage(
                    this,
                    Localizer.GetString(CYDETOR.TelroNex.Document.DocumentStringId.GeneralMsg_DocumentHasBeenUpdatedBy, APPayment.LastModifiedUserID, APPayment.LastModified));
            }
            catch (APPaymentRecordNotFoundException e)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CYDETOR.TelroNex.Document.DocumentStringId.GeneralMsg_DocumentHasBeenDeletedByOtherUser));
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Raised by SaveAPPayment while saving. It shows the gain/loss date dialog over this form,
        /// and bGainLoss is true only while that dialog is open.
        /// </summary>
        private void GetGainLossDate(object sender, APPaymentGetGainLossEventArgs e)
        {
            using (FormAPPaymentGainLossDate f = new FormAPPaymentGainLossDate(e.GainLossData, myDBSetting))
            {
                bGainLoss = true;
                // Cancel sets the event's Cancel flag and myCancelSave. SaveRecord checks
                // myCancelSave after SaveAPPayment returns and keeps the form open.
                if (f.ShowDialog(this) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    myCancelSave = true;
                }
                bGainLoss = false;
            }
        }

        #endregion
    }

}
