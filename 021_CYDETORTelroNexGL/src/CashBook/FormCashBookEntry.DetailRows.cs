/*
 * Runs the cash book entry form's detail rows, tax columns, saving, preview and printing, and the
 * switch into edit mode. The add, insert, delete and move buttons each pass their worker method to
 * ExecuteWithPauseUndo. ResumeUndo and the other handlers that UnlinkDelegate detaches are hooked
 * to events raised by myCashBook. Save commits pending editor input, runs the BeforeSave script
 * hooks, and then validates and stores the document only if it was modified. After that it can
 * preview or print. The methods share state through myCashBook, myDBSetting, the script objects,
 * the grid view and the three undo trackers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.GL.CashBook
{
    public partial class FormCashBookEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Handler for myCashBook.ResumeUndoEvent; UnlinkDelegate removes it through a
        /// ResumeUndo2Delegate. The master, detail and payment-detail trackers get the same three
        /// steps, and a null tracker is skipped. Each tracker resumes capture. If captureChanges is
        /// set, it saves a snapshot. If keepCurrentChanges is set, it keeps its current changes.
        /// </summary>
        private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.ResumeCapture();
                // IsPauseCapture is checked after ResumeCapture, so a tracker that still reports
                // itself paused after resuming does not save a state.
                if (captureChanges && !myMasterRecordUndo.IsPauseCapture()) myMasterRecordUndo.SaveState();
                if (keepCurrentChanges) myMasterRecordUndo.KeepCurrentChanges();
            }
            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.ResumeCapture();
                if (captureChanges && !myDetailRecordUndo.IsPauseCapture()) myDetailRecordUndo.SaveState();
                if (keepCurrentChanges) myDetailRecordUndo.KeepCurrentChanges();
            }
            if (myPaymentDetailRecordUndo != null)
            {
                myPaymentDetailRecordUndo.ResumeCapture();
                if (captureChanges && !myPaymentDetailRecordUndo.IsPauseCapture()) myPaymentDetailRecordUndo.SaveState();
                if (keepCurrentChanges) myPaymentDetailRecordUndo.KeepCurrentChanges();
            }
        }

        /// <summary>
        /// Detaches the five handlers this form attached to myCashBook. Removing a freshly built
        /// delegate works because delegate removal matches on target and method, not on instance.
        /// While the handlers stay attached, the document's events keep calling into this form.
        /// </summary>
        private void UnlinkDelegate()
        {
            myCashBook.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myCashBook.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            myCashBook.ConfirmApplyCapitalGoodsTaxCodeEvent -= new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);
            myCashBook.PauseUndoEvent -= new CYDETOR.Application.PauseUndoDelegate(PauseUndo);
            myCashBook.ResumeUndoEvent -= new CYDETOR.Application.ResumeUndo2Delegate(ResumeUndo);
        }

        /// <summary>
        /// Gives keyboard focus to the deal-with editor, the first control of the entry header.
        /// </summary>
        private void FocusFirstControl()
        {
            mruEditDealWith.Focus();
        }

        /// <summary>
        /// Reads two settings from the database registry: whether tax is in use, and the display
        /// name to put in tax captions. It then shows or hides every tax column, footer label and
        /// grid footer to match. Any exception stops the remaining steps, including InitMRUHelper,
        /// without showing a message, because the catch is empty.
        /// </summary>
        private void InitTaxType()
        {
            DBRegistry registry;
            try
            {
                registry = DBRegistry.Create(myDBSetting);
                // useTaxType is kept in a field, so it also holds the tax-enabled state after this
                // method returns.
                useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                string taxType = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());

                colTaxType.Visible = useTaxType;
                colTaxType.Caption = Localizer.GetString(CommonStringId.TaxCode, taxType);

                colIGTaxType.Visible = useTaxType;
                colIGTaxType.Caption = Localizer.GetString(CommonStringId.TaxCode, taxType);

                colTaxRate.Visible = useTaxType;
                colTaxRate.Caption = Localizer.GetString(CommonStringId.TaxRate, taxType);

                colIGTaxRate.Visible = useTaxType;
                colIGTaxRate.Caption = Localizer.GetString(CommonStringId.TaxRate, taxType);

                colTaxPermitNo.Caption = Localizer.GetString(CommonStringId.PermitNo, taxType);
                colIGTaxPermitNo.Visible = useTaxType;
                colTaxExportCountry.Caption = Localizer.GetString(CommonStringId.ExportCountry, taxType);
                colTariffCode.Caption = Localizer.GetString(CommonStringId.TariffCode, taxType);

                colTaxDetail.Visible = useTaxType;
                colTaxDetail.Caption = Localizer.GetString(CommonStringId.TaxDetail, taxType);
                colTaxBName.Caption = Localizer.GetString(CommonStringId.TaxBName);
                colTaxBRNo.Caption = Localizer.GetString(CommonStringId.TaxBRNo);
                colTaxRegisterNo.Caption = Localizer.GetString(CommonStringId.TaxRegisterNo, taxType);
                colTaxBillDate.Caption = Localizer.GetString(CommonStringId.TaxBillDate);
                colTaxRefNo.Caption = Localizer.GetString(CommonStringId.BillNo);

                colTax.Visible = useTaxType;
                colTax.Caption = taxType;
                colAmountExTax.Visible = useTaxType;
                colAmountWithTax.Visible = useTaxType;
                colIGTax.Visible = useTaxType;
                colIGTax.Caption = taxType;

                colTaxAdjustment.Visible = useTaxType;
                colTaxAdjustment.Caption = Localizer.GetString(CommonStringId.Adjustment, taxType);
                colIGTaxAdjustment.Visible = useTaxType;
                colIGTaxAdjustment.Caption = Localizer.GetString(CommonStringId.Adjustment, taxType);
                colLocalTax.Visible = useTaxType;
                colLocalTax.Caption = Localizer.GetString(CommonStringId.LocalTax, taxType);
                colIGLocalTax.Visible = useTaxType;
                colIGLocalTax.Caption = Localizer.GetString(CommonStringId.LocalTax, taxType);
                colLocalTaxAdjustment.Visible = useTaxType;
                colLocalTaxAdjustment.Caption = Localizer.GetString(CommonStringId.LocalAdjustment, taxType);
                colIGLocalTaxAdjustment.Visible = useTaxType;
                colIGLocalTaxAdjustment.Caption = Localizer.GetString(CommonStringId.LocalAdjustment, taxType);
                colTaxableAmt.Visible = useTaxType;
                colIGTaxableAmt.Visible = useTaxType;

                // With ShowInCustomizationForm false, a hidden tax column is not offered in the
                // grid's column chooser, so a user cannot bring it back while tax is off.
                colTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxPermitNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGTaxPermitNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxExportCountry.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTariffCode.OptionsColumn.ShowInCustomizationForm = useTaxType;

                colTaxDetail.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxBRNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxRegisterNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxBillDate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxBName.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxRefNo.OptionsColumn.ShowInCustomizationForm = useTaxType;

                colTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colAmountExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colAmountWithTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGTax.OptionsColumn.ShowInCustomizationForm = useTaxType;

                colTaxAdjustment.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGTaxAdjustment.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGLocalTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxableAmt.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGTaxableAmt.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colLocalTaxableAmt.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGLocalTaxableAmt.OptionsColumn.ShowInCustomizationForm = useTaxType;

                colInclusiveTax.OptionsColumn.ShowInCustomizationForm = useTaxType;

                lblLocalTax.Visible = useTaxType;
                lblLocalTax.Text = Localizer.GetString(CommonStringId.TotalLocalTax, taxType);
                lblEdtLocalTax.Visible = useTaxType;
                lblTax.Visible = useTaxType;
                lblTax.Text = Localizer.GetString(CommonStringId.TotalTax, taxType);
                lblEdtTax.Visible = useTaxType;
                lblLocalTotal.Visible = useTaxType;
                lblEdtLocalTotal.Visible = useTaxType;
                lblTotal.Visible = useTaxType;
                lblEdtTotal.Visible = useTaxType;
                lblTaxableAmt.Visible = useTaxType;

                // The footer base heights of 24 (tax off) and 68 (tax on) are scaled by
                // AutoScaleDimensions.Height relative to 96. For example, a height of 120 gives
                // 120/96*24 = 30 or 120/96*68 = 85 after rounding.
                if (!useTaxType)
                    panelFooter.Height = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96 * 24));
                else
                    panelFooter.Height = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96 * 68));
                // The grid footer is only shown when tax is in use.
                gridViewCashBookDetail.OptionsView.ShowFooter = useTaxType;

                // InitMRUHelper is reached only when every step above completed without an
                // exception.
                InitMRUHelper();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds one detail row and pre-fills it so the voucher balances. The main tab is selected
        /// first so the new row is visible.
        /// </summary>
        private void AddNewDetail()
        {
            if (tabControl1.SelectedTabPage != tabPageMain)
                tabControl1.SelectedTabPage = tabPageMain;

            // Commits any value still being edited in the grid, so the NetTotal read below
            // includes it.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewCashBookDetail);
            CashBookDetail newDetail = myCashBook.AddDetail();
            // The amount left to allocate is payments minus detail net total. For example,
            // payments of 500 against details of 320 leave 180, which becomes the new row's
            // Amount. A result of zero or less leaves the Amount the document gave the row.
            decimal remain = (decimal)myCashBook.TotalPayment - (decimal)myCashBook.NetTotal;
            if (remain > 0)
                newDetail.Amount = remain;
            // The new row inherits the header description.
            newDetail.Description = myCashBook.Description;
            // Seq identifies the new row regardless of the grid's sort order, so the row is
            // focused by Seq.
            TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gridViewCashBookDetail, newDetail.Seq);
        }

        /// <summary>
        /// Adds a detail row through ExecuteWithPauseUndo, the wrapper shared by the other
        /// row-editing buttons.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

        /// <summary>
        /// Inserts a detail row ahead of the focused row. The insert only happens when the focused
        /// handle is 0 or more; negative DevExpress handles denote group or new-item rows.
        /// </summary>
        private void InsertDetailBefore()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewCashBookDetail);
            int rowHandle = gridViewCashBookDetail.FocusedRowHandle;
            if (rowHandle >= 0)
            {
                myCashBook.InsertDetailBefore(rowHandle);
                // Focus and selection are set back to the same handle, with the first visible
                // column focused, so typing continues at the start of that row.
                gridViewCashBookDetail.FocusedRowHandle = rowHandle;
                gridViewCashBookDetail.ClearSelection();
                gridViewCashBookDetail.SelectRow(rowHandle);
                if (gridViewCashBookDetail.VisibleColumns.Count > 0)
                    gridViewCashBookDetail.FocusedColumn = gridViewCashBookDetail.VisibleColumns[0];
            }
        }

        /// <summary>
        /// Button handler for inserting a detail row, routed through ExecuteWithPauseUndo.
        /// </summary>
        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
        }

        /// <summary>
        /// Asks the fiscal-year object whether DocDate is allowed for a "CashBook" transaction.
        /// Only an AppException is handled: its message is shown, the date editor gets focus, and
        /// the result is false.
        /// </summary>
        private bool CheckTransactionDate()
        {
            try
            {
                FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate((DateTime)myCashBook.DocDate, "CashBook", myDBSetting);
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(exception.Message);
                dateEdtDate.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes the grid's last row when it is blank: no AccNo, empty Description, and zero
        /// Amount and TaxableAmt. Only that one trailing row is checked, so an earlier blank row
        /// stays.
        /// </summary>
        private void CheckToDeleteLastEmptyItem()
        {
            if (gridViewCashBookDetail.RowCount > 0)
            {
                DataRow row = gridViewCashBookDetail.GetDataRow(gridViewCashBookDetail.RowCount - 1);
                if (row != null)
                {
                    if ((row["AccNo"] == DBNull.Value) &&
                        row["Description"].ToString().Length == 0 &&
                        CYDETOR.Data.Convert.ToDecimal(row["Amount"]) == decimal.Zero &&
                        CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]) == decimal.Zero)
                    {
                        // Delete marks the row deleted, or removes it outright if it was added and
                        // never accepted, as ADO.NET does for Added rows.
                        row.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Payment vouchers only. For each current payment row, in Seq order, that was newly added
        /// or had its PaymentMethod changed, the row's cheque number is stored as the next number
        /// for that method. A row whose only change is its ChequeNo is not recorded. Save passes a
        /// copy of the payment table taken before the document is saved, so the row states here
        /// reflect this edit.
        /// </summary>
        private void SaveNextChequeNo(DataTable paymentTable)
        {
            if (myCashBook.DocType == CashBookType.CashPayment)
            {
                PaymentMethod paymentMethod = PaymentMethod.Create(myDBSetting);
                foreach (DataRow row in paymentTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    if ((row.RowState == DataRowState.Added) ||
                        ((row.RowState == DataRowState.Modified) && (row["PaymentMethod", DataRowVersion.Original].ToString() != row["PaymentMethod"].ToString())))
                    {
                        paymentMethod.SaveNextChequeNo(row["PaymentMethod"].ToString(), row["ChequeNo"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the document was stored, or needed no saving, and any requested
        /// preview or print ran. It returns false for no document, view mode, a failed check, a
        /// declined prompt, or a handled exception.
        /// </summary>
        private bool Save(SaveDocumentAction saveAction)
        {
            if (myCashBook == null)
                return false;

            if (myCashBook.Action == CashBookAction.View)
                return false;

            bool retVal = false;
            // Commits pending editor input before the scripts and the IsModified check read the
            // document.
            this.AcceptEdit();

            FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, myCashBook);
            // The form-level script runs BeforeSave first, then the document's own script, both
            // with the same event args.
            myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
            myCashBook.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

            try
            {
                // An unmodified document skips every check and the store, but still goes on to
                // preview or print and returns true.
                if (myCashBook.IsModified())
                {
                    if (!this.CheckTransactionDate())
                        return false;

                    // The trailing blank row is removed before the empty-detail prompt, so a
                    // voucher whose only row is blank counts as having no details.
                    this.CheckToDeleteLastEmptyItem();

                    if (gridViewCashBookDetail.RowCount == 0)
                        if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashBookStringId.Code_Confirm),
                                                           Localizer.GetString(CashBookStringId.ConfirmMessage_DetailItemNotSpecified)))
                            return false;

                    // Stops the save when the payment rows fail the bank reconciliation status
                    // check for this document's cancelled state.
                    if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, myCashBook.Cancelled, myCashBook.DataTablePayment))
                        return false;

                    foreach (DataRow paymentRow in myCashBook.GetValidPaymentRows())
                    {
                        PaymentMethodEntity pmtMethod = myGLHelper.GetPaymentMethodEntity(paymentRow["PaymentMethod"].ToString());
                        // Answering yes to the missing-cheque-number prompt cancels the save so
                        // the number can be entered. Answering no lets the save continue without
                        // it.
                        if (pmtMethod != null && pmtMethod.AcceptChequeNo && paymentRow["ChequeNo"].ToString().Length == 0 &&
                            AppMessage.ShowConfirmMessage(Localizer.GetString(
                                                          CashBookStringId.ConfirmMessage_NeedToSpecifyChequeNumber,
                                                          paymentRow["PaymentMethod"].ToString())))
                            return false;
                    }

                    // The tax check uses TaxDate when one is set, otherwise DocDate.
                    if (!GSTHelper.ValidateItemWithTax(this, myDBSetting, !myCashBook.TaxDate.HasValue ? (DateTime)myCashBook.DocDate : 
                        (DateTime)myCashBook.TaxDate, myCashBook.DataTableDetail))
                        return false;

                    // Applies only to a new document whose set-tax-date command is visible and
                    // which has no TaxDate yet. It collects each distinct non-empty tax code from
                    // the payment bank-charge rows and the detail rows.
                    if (myCashBook.Action == CashBookAction.New && this.iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                    {
                        if (!myCashBook.TaxDate.HasValue)
                        {
                            List<string> taxTypes = new List<string>();

                            foreach (DataRow drPayment in myCashBook.GetValidPaymentRows())
                            {
                                if(drPayment["BankChargeTaxType"].ToString().Length > 0 && !taxTypes.Contains(drPayment["BankChargeTaxType"].ToString()))
                                    taxTypes.Add(drPayment["BankChargeTaxType"].ToString());
                            }

                            foreach (DataRow drDetail in myCashBook.GetValidDetailRows())
                            {
                                if(drDetail["TaxType"].ToString().Length > 0 && !taxTypes.Contains(drDetail["TaxType"].ToString()))
                                    taxTypes.Add(drDetail["TaxType"].ToString());
                            }

                            // The tax-date form is shown only when DocDate falls in a tax
                            // processor period for those codes. Closing that form with a false
                            // result aborts the save.
                            if (GSTHelper.DocDateInTaxProcessorPeriod(myDBSetting, (DateTime)myCashBook.DocDate, taxTypes) && !SetTaxDateForm())
                                return false;
                        }
                    }
                    
                    // The copy is taken before Save so SaveNextChequeNo still sees the added and
                    // modified states from this edit.
                    DataTable copyTable = myCashBook.DataTablePayment.Copy();
                    myCashBook.Save();

                    // The MRU lists are saved only after the document save succeeds. The grid
                    // description and business-name helpers are optional and may be null.
                    myMRUHelper.SaveMRUItems();
                    myDescriptionMRUHelper.SaveMRUItems();

                    if (myGridDescriptionMRUHelper != null)
                        myGridDescriptionMRUHelper.SaveMRUItems();

                    if (myGridBusinessNameMRUHelper != null)
                        myGridBusinessNameMRUHelper.SaveMRUItems();

                    SaveNextChequeNo(copyTable);
                }

                // An AppException thrown by Preview or Print is caught below like a save error, so
                // Save then returns false even though the document was already stored.
                if (saveAction == SaveDocumentAction.Preview)
                {
                    Preview();
                }
                else if (saveAction == SaveDocumentAction.Print)
                {
                    Print(true);
                }
                retVal = true;
            }
            catch (DBConcurrencyException)
            {
                // On a concurrency conflict, resolution is handed to the shared helper with the
                // "CB" table code and this DocKey, and Save returns false.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "CB", myCashBook.DocKey);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            return retVal;
        }
        
        /// <summary>
        /// Opens the report preview only for users with the preview right. Receipts use the
        /// official receipt report and payments use the payment voucher report; any other DocType
        /// shows nothing.
        /// </summary>
        private void Preview()
        {
            if (myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PREVIEW"))
            {
                CashBookReportCommand cmd = CashBookReportCommand.Create(myCashBook.Command.DBSetting, new CashBookReportCriteria(myCashBook.Command.DBSetting));

                if (myCashBook.DocType == CashBookType.CashReceipt)
                {
                    ReportInfo info = new ReportInfo(Localizer.GetString(CashBookString.ReceiptVoucher, myCashBook.DocNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                    // Print counts are recorded against the "CB" table, and printing or exporting
                    // from the preview runs the CheckBeforePrint and CheckBeforeExport handlers.
                    info.UpdatePrintCountTableName = "CB";
                    info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                    info.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(myCashBook.DocKey, myDBSetting, CashBookType.CashReceipt);

                    BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(info.EmailAndFaxInfo, info.DocKey, myDBSetting);
                    // Both the form script and the document script get BeforePreviewDocument.
                    // Either can clear AllowPreview to suppress the preview, and the args are kept
                    // in info.Tag for the report tool.
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    myCashBook.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    info.Tag = args;

                    if (args.AllowPreview) ReportTool.PreviewReport("Official Receipt", cmd.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { myCashBook.DocKey }), myDBSetting, true, true, BasicReportOption.Load("CashBookReportOption.setting"), info);
                }
                else if (myCashBook.DocType == CashBookType.CashPayment)
                {
                    ReportInfo info = new ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, myCashBook.DocNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                    info.UpdatePrintCountTableName = "CB";
                    info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                    info.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(myCashBook.DocKey, myDBSetting, CashBookType.CashPayment);

                    BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(info.EmailAndFaxInfo, info.DocKey, myDBSetting);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    myCashBook.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    info.Tag = args;

                    if (args.AllowPreview) ReportTool.PreviewReport("Payment Voucher", cmd.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { myCashBook.DocKey }), myDBSetting, true, true, BasicReportOption.Load("CashBookReportOption.setting"), info);
                }
                
            }
        }

        /// <summary>
        /// Prints the receipt or payment voucher for this DocKey. useDefaultReport is passed to the
        /// command; Save passes true.
        /// </summary>
        private void Print(bool useDefaultReport)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PRINT"))
                return;

            // When the printed-document policy is on and the document has been printed before, a
            // second right is required. The message shown offers to request that access.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myCashBook.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", this,
                        Localizer.GetString(BaseStringId.AccessRightMsg_TheDocumentWasPrintedClickOKToAskForAccessRightToPrint)))
                        return;
                }
            }            

            CashBookReportCommand cmd = CashBookReportCommand.Create(myCashBook.Command.DBSetting, new CashBookReportCriteria(myCashBook.Command.DBSetting));
            if (myCashBook.DocType == CashBookType.CashReceipt)
            {
                cmd.PrintOfficialReceipt(new long[] { myCashBook.DocKey }, useDefaultReport);
            }
            else if (myCashBook.DocType == CashBookType.CashPayment)
            {
                cmd.PrintPaymentVoucher(new long[] { myCashBook.DocKey }, useDefaultReport);
            }
        }

        /// <summary>
        /// Commits the current editor value before closing, so the close path sees the latest
        /// input.
        /// </summary>
        private void sbtnCancel_Click(object sender, System.EventArgs e)
        {
            this.AcceptEdit();
            base.Close();
        }

        /// <summary>
        /// Requires the edit right, plus the printed-document edit right when that policy is on and
        /// PrintCount is above zero. CheckForEdit can reject the document with an AppException,
        /// which is shown and leaves the form in its current mode.
        /// </summary>
        private void sbtnEdit_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_EDIT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myCashBook.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EDIT", this,
                        Localizer.GetString(BaseStringId.AccessRightMsg_TheDocumentWasPrintedClickOKToAskForAccessRight)))
                        return;
                }
            }            

            try
            {
                myCashBook.CheckForEdit();
                myCashBook.Edit();
                // Control states are refreshed after Edit changes the document's action, and the
                // edit-mode scripts run after that.
                SetControlState();
                SwitchToEditMode();
                string activityMessage = "";
                string sourceType = "";
                // The edit is logged as "PV" for payment vouchers. Every other type is logged as
                // "OR" with the receipt wording.
                if (myCashBook.DocType == CashBookType.CashPayment)
                {
                    sourceType = "PV"; 
                    activityMessage = Localizer.GetString(CashBookString.Edited, myUserAuthentication.LoginUserID, Localizer.GetString(CashBookString.PaymentVoucher, myCashBook.DocNo.ToString()));
                }
                else
                {
                    sourceType = "OR"; 
                    activityMessage = Localizer.GetString(CashBookString.Edited, myUserAuthentication.LoginUserID, Localizer.GetString(CashBookString.ReceiptVoucher, myCashBook.DocNo.ToString()));
                }
                ActivityStream.Activity.Log(myDBSetting, sourceType, myCashBook.DocKey, 0, activityMessage);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Raises OnSwitchToEditMode three times: on the form script and the document script with
        /// the general form args, then on the document script again with the sender and cash-book
        /// args. The second document call carries the header panel, grid control and tab control
        /// for scripts that change the layout. The scripts are matched by parameter types, so each
        /// signature reaches its own handler.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myCashBook != null)
            {
                FormEventArgs formEventArgs = new FormEventArgs(this, myCashBook);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { formEventArgs.GetType() }, new object[] { formEventArgs });
                myCashBook.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { formEventArgs.GetType() }, new object[] { formEventArgs });

                CYDETOR.TelroNex.GL.CashBook.FormEventArgs cbeFormEventArgs = new CYDETOR.TelroNex.GL.CashBook.FormEventArgs(myCashBook, panelHeader, myGridControl, tabControl1);
                myCashBook.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), cbeFormEventArgs.GetType() }, new object[] { this, cbeFormEventArgs });
            }
        }

        /// <summary>
        /// Deletes the selected rows through ExecuteWithPauseUndo.
        /// </summary>
        private void sbtnDeleteDTL_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));
        }

        /// <summary>
        /// Deletes from whichever view has focus, which may be the master detail view or a nested
        /// imported-goods view.
        /// </summary>
        private void DeleteSelectedRows()
        {
            GridView focusedView = (GridView)myGridControl.FocusedView;
            if (focusedView != null)
            {
                CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(focusedView);
                // Goes through the master rows and collapses the imported-goods detail of any row
                // left with no child rows, so no empty nested view stays open.
                for (int i = 0; i < gridViewCashBookDetail.DataRowCount; i++)
                {
                    DataRow row = gridViewCashBookDetail.GetDataRow(i);
                    if (row != null)
                    {
                        DataRow[] importedGoodsDetailRows = row.GetChildRows("ImportedGoodsDetailRelationship");
                        if (importedGoodsDetailRows.Length == 0)
                        {
                            gridViewCashBookDetail.CollapseMasterRow(i, "ImportedGoodsDetailRelationship");
                            continue;
                        }
                    }
                }
            }
            else
            {
                CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewCashBookDetail);
            }
        }

        /// <summary>
        /// Moves the focused row up through ExecuteWithPauseUndo.
        /// </summary>
        private void sbtnUp_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveUp));
        }

        /// <summary>
        /// GetDetailView returns the first-relation detail of the focused master row when it is
        /// open. In that case the nested row moves instead of the master row. BeginUpdate and
        /// EndUpdate batch the redraw into one repaint.
        /// </summary>
        private void MoveUp()
        {
            GridView detailView = gridViewCashBookDetail.GetDetailView(gridViewCashBookDetail.FocusedRowHandle, 0) as GridView;
            if (detailView != null)
            {
                detailView.BeginUpdate();
                CYDETOR.XtraUtils.GridViewUtils.MoveUp(detailView);
                detailView.EndUpdate();
            }
            else
            {
                CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewCashBookDetail);
            }
        }

        /// <summary>
        /// Moves the focused row down through ExecuteWithPauseUndo.
        /// </summary>
        private void sbtnDown_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveDown));
        }

        /// <summary>
        /// Mirrors MoveUp. An open detail view of the focused master row takes the move, otherwise
        /// the master row itself moves down.
        /// </summary>
        private void MoveDown()
        {
            GridView detailView = gridViewCashBookDetail.GetDetailView(gridViewCashBookDetail.FocusedRowHandle, 0) as GridView;
            if (detailView != null)
            {
                detailView.BeginUpdate();
                CYDETOR.XtraUtils.GridViewUtils.MoveDown(detailView);
                detailView.EndUpdate();
            }
            else
            {
                CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridViewCashBookDetail);
            }
        }        
    }
}
