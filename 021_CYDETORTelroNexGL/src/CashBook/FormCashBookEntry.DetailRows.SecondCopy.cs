/*
 * Handles the detail grid, saving, printing, editing, deleting and closing of the cash book entry
 * form, which edits one cash receipt or cash payment held in myCashBook. InitTaxType reads two
 * registry settings and uses them to show or hide the tax columns, the tax labels and the grid
 * footer. The add, insert, delete and move buttons pass their work to ExecuteWithPauseUndo as a
 * MethodInvoker instead of calling it directly. Save, btnEdit_Click and btnDelete_Click check
 * access rights and document rules before calling the document's own Save, Edit or Delete. Save
 * may then call Preview or Print, and the Closing handler calls Save when the user chooses to keep
 * changes. At each script hook, the form's script object runs before the document's script object,
 * with the same event arguments.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.CashBook
{
	/// <summary>
	/// Provide the cash book entry screen
	/// </summary>
    public partial class FormCashBookEntry : DevExpress.XtraEditors.XtraForm
    {
        private void InitTaxType()
        {
            try
            {
                // Both the on/off switch and the display name come from the database registry, so
                // the same tax layout applies to every form opened against that database.
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTaxType = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
                string taxTypeDisplayName = registry.GetString(new RegistryID.Misc.TaxTypeDisplayName());

                colTaxType.Visible = useTaxType;
                // Most captions pass the registry display name into a localized template, so the
                // tax wording follows that name. The tax and IG tax column captions below use the
                // display name as it stands.
                colTaxType.Caption = Localizer.GetString(CommonStringId.TaxCode, taxTypeDisplayName);
                colIGTaxType.Visible = useTaxType;
                colIGTaxType.Caption = Localizer.GetString(CommonStringId.TaxCode, taxTypeDisplayName);
                colTaxRate.Visible = useTaxType;
                colTaxRate.Caption = Localizer.GetString(CommonStringId.TaxRate, taxTypeDisplayName);
                colIGTaxRate.Visible = useTaxType;
                colIGTaxRate.Caption = Localizer.GetString(CommonStringId.TaxRate, taxTypeDisplayName);
                colTaxPermitNo.Caption = Localizer.GetString(CommonStringId.PermitNo, taxTypeDisplayName);              
                colIGTaxPermitNo.Visible = useTaxType;
                colTaxExportCountry.Caption = Localizer.GetString(CommonStringId.ExportCountry, taxTypeDisplayName);
                colTaxDetail.Visible = useTaxType;
                colTaxDetail.Caption = Localizer.GetString(CommonStringId.TaxDetail, taxTypeDisplayName);
                colTaxBName.Caption = Localizer.GetString(CommonStringId.TaxBName);
                colTaxBRNo.Caption = Localizer.GetString(CommonStringId.TaxBRNo);
                colTaxRegisterNo.Caption = Localizer.GetString(CommonStringId.TaxRegisterNo, taxTypeDisplayName);
                colTaxBillDate.Caption = Localizer.GetString(CommonStringId.TaxBillDate);
                colTaxRefNo.Caption = Localizer.GetString(CommonStringId.BillNo);

                colTax.Visible = useTaxType;
                colTax.Caption = taxTypeDisplayName;
                colAmountExTax.Visible = useTaxType;
                colAmountWithTax.Visible = useTaxType;

                colIGTax.Visible = useTaxType;
                colIGTax.Caption = taxTypeDisplayName;
                colTaxAdjustment.Visible = useTaxType;
                colTaxAdjustment.Caption = Localizer.GetString(CommonStringId.Adjustment, taxTypeDisplayName);
                colIGTaxAdjustment.Visible = useTaxType;
                colIGTaxAdjustment.Caption = Localizer.GetString(CommonStringId.Adjustment, taxTypeDisplayName);

                colLocalTax.Visible = useTaxType;
                colLocalTax.Caption = Localizer.GetString(CommonStringId.LocalTax, taxTypeDisplayName);
                colIGLocalTax.Visible = useTaxType;
                colIGLocalTax.Caption = Localizer.GetString(CommonStringId.LocalTax, taxTypeDisplayName);
                colLocalTaxAdjustment.Visible = useTaxType;
                colLocalTaxAdjustment.Caption = Localizer.GetString(CommonStringId.LocalAdjustment, taxTypeDisplayName);
                colIGLocalTaxAdjustment.Visible = useTaxType;
                colIGLocalTaxAdjustment.Caption = Localizer.GetString(CommonStringId.LocalAdjustment, taxTypeDisplayName);

                colTaxableAmt.Visible = useTaxType;
                colIGTaxableAmt.Visible = useTaxType;

                // Switching ShowInCustomizationForm off along with Visible keeps hidden tax
                // columns out of the column chooser, so users cannot bring them back while tax is
                // disabled.
                colTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxPermitNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colIGTaxPermitNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxExportCountry.OptionsColumn.ShowInCustomizationForm = useTaxType;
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
                lblLocalTax.Text = Localizer.GetString(CommonStringId.TotalLocalTax, taxTypeDisplayName);
                lblEdtLocalTax.Visible = useTaxType;
                lblTax.Visible = useTaxType;
                lblTax.Text = Localizer.GetString(CommonStringId.TotalTax, taxTypeDisplayName);
                lblEdtTax.Visible = useTaxType;
                lblLocalTotal.Visible = useTaxType;
                lblEdtLocalTotal.Visible = useTaxType;
                lblTotal.Visible = useTaxType;
                lblEdtTotal.Visible = useTaxType;
                lblTaxableAmt.Visible = useTaxType;

                // The footer keeps a base height of 24 without tax or 68 with tax, scaled by
                // AutoScaleDimensions.Height against 96. For example, a height of 120 gives 120 /
                // 96 * 24 = 30 and 120 / 96 * 68 = 85.
                if (!useTaxType)
                {
                    panelFooter.Height = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96.0f * 24));
                }
                else
                {
                    panelFooter.Height = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96.0f * 68));
                }

                // The grid footer holds the tax summaries, so it is shown only when tax is on.
                gridViewCashBookDetail.OptionsView.ShowFooter = useTaxType;

                InitMRUHelper();
            }
            catch
            {
            }
        }

        private void AddNewDetail()
        {
            // The detail grid is on the main tab, so that tab is brought forward before a row is
            // added and selected.
            if (tabControl1.SelectedTabPage != tabPageMain)
            {
                tabControl1.SelectedTabPage = tabPageMain;
            }

            // Grid data is posted before the document totals are read, so a value still being
            // edited counts toward NetTotal.
            GridViewUtils.UpdateData(gridViewCashBookDetail);
            CashBookDetail newDetail = myCashBook.AddDetail();
            // The new line is prefilled with whatever part of the payment is not yet covered by
            // detail lines. For example, TotalPayment 500 and NetTotal 320 give an Amount of 180.
            // A result of zero or less leaves Amount as AddDetail set it.
            decimal unallocatedAmount = myCashBook.TotalPayment - myCashBook.NetTotal;
            if (unallocatedAmount > 0)
            {
                newDetail.Amount = unallocatedAmount;
            }
            // The new line copies the header description, and the grid then selects it by its Seq.
            newDetail.Description = myCashBook.Description;
            TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gridViewCashBookDetail, newDetail.Seq);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(AddNewDetail));
        }

        private void InsertDetailBefore()
        {
            GridViewUtils.UpdateData(gridViewCashBookDetail);
            int rowHandle = gridViewCashBookDetail.FocusedRowHandle;
            // Negative handles, such as the new item row or group rows, have no detail row to
            // insert before, so nothing happens.
            if (rowHandle >= 0)
            {
                myCashBook.InsertDetailBefore(rowHandle);
                // Focus and selection go back to the same handle and to the first visible column,
                // so editing starts at the row that now sits in that position.
                gridViewCashBookDetail.FocusedRowHandle = rowHandle;                
                gridViewCashBookDetail.ClearSelection();
                gridViewCashBookDetail.SelectRow(rowHandle);
                if (gridViewCashBookDetail.VisibleColumns.Count > 0)
                {
                    gridViewCashBookDetail.FocusedColumn = gridViewCashBookDetail.VisibleColumns[0];
                }
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(InsertDetailBefore));
        }

        /// <summary>
        /// Asks the fiscal year setup whether DocDate is allowed for cash book postings. A
        /// rejection is reported as an AppException, which is shown to the user. Focus then moves
        /// to the date editor and false is returned, so Save stops before anything is written.
        /// </summary>
        private bool CheckTransactionDate()
        {
            try
            {
                FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myCashBook.DocDate, "CashBook", myDBSetting, false);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                dateEdtDate.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the last grid row is checked. It is removed when it has no account, an empty
        /// description, and zero amount and taxable amount, so a blank line left for typing is not
        /// saved as a detail.
        /// </summary>
        private void CheckToDeleteLastEmptyItem()
        {
            if (gridViewCashBookDetail.RowCount > 0)
            {
                DataRow row = gridViewCashBookDetail.GetDataRow(gridViewCashBookDetail.RowCount - 1);
                if (row != null)
                {
                    if (row["AccNo"] == System.DBNull.Value
                        && row["Description"].ToString().Length == 0
                        && CYDETOR.Data.Convert.ToDecimal(row["Amount"]) == 0 
                        && CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]) == 0)
                    {
                        row.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Records the next cheque number for each payment method used on a cash payment. Receipts
        /// are ignored.
        /// </summary>
        private void SaveNextChequeNo(DataTable paymentTable)
        {
            if (myCashBook.DocType == CashBookType.CashPayment)
            {
                PaymentMethod paymentMethod = PaymentMethod.Create(myDBSetting);

                // An empty filter with DataViewRowState.CurrentRows returns every row that is not
                // deleted, sorted by Seq, so cheque numbers are processed in line order.
                foreach (DataRow row in paymentTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    // Only new rows and rows whose payment method changed are counted. Modified
                    // rows are compared with their original version, so a cheque number on an
                    // unchanged method is not recorded again.
                    if (row.RowState == DataRowState.Added ||
                        (row.RowState == DataRowState.Modified && row["PaymentMethod", DataRowVersion.Original].ToString() != row["PaymentMethod"].ToString()))
                    {
                        paymentMethod.SaveNextChequeNo(row["PaymentMethod"].ToString(), row["ChequeNo"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Save this cash book
        /// </summary>
        /// <param name="saveAction">The action required to take after document saved. Default is none</param>
        /// <returns>true if save done. false if user don't want to save</returns>
        bool Save(SaveDocumentAction saveAction)
        {
            // A missing document or one opened for viewing only is never saved. False is returned
            // with no prompt.
            if (myCashBook == null) return false;

            if (myCashBook.Action == CashBookAction.View) return false;

            bool result = false;
            // AcceptEdit runs before the BeforeSave hooks so scripts see the values still held in
            // editors.
            this.AcceptEdit();

            // Fire the BeforeSave event
            FormBeforeSaveEventArgs args = new FormBeforeSaveEventArgs(this, myCashBook);
            this.myScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
            myCashBook.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });

            try
            {
                // An unmodified document skips all checks and writing, but still goes on to the
                // preview or print step and returns true.
                if (myCashBook.IsModified())
                {
                    if (!this.CheckTransactionDate()) return false;
                    this.CheckToDeleteLastEmptyItem();

                    // An empty detail grid is allowed only if the user confirms. Declining stops
                    // the save.
                    if (gridViewCashBookDetail.RowCount == 0)
                    {
                        if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashBookStringId.Code_Confirm), Localizer.GetString(CashBookStringId.ConfirmMessage_DetailItemNotSpecified))) return false;
                    }

                    if (!BankTransCommand.CheckPaymentTableReconciliationStatus(this.myDBSetting, myCashBook.Cancelled, myCashBook.DataTablePayment)) return false;

                    // For any valid payment row whose method takes cheque numbers but has none,
                    // the user is asked. Confirming the prompt stops the save, and declining lets
                    // it continue without a number.
                    foreach (DataRow row in myCashBook.GetValidPaymentRows())
                    {
                        PaymentMethodEntity entity = this.myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());
                        if (entity != null && entity.AcceptChequeNo && row["ChequeNo"].ToString().Length == 0)
                        {
                            if (AppMessage.ShowConfirmMessage(Localizer.GetString(CashBookStringId.ConfirmMessage_NeedToSpecifyChequeNumber, row["PaymentMethod"].ToString())))
                                return false;
                        }
                    }

                    //GST Related
                    if (myCashBook.Action == CashBookAction.New && this.iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                    {
                        // The tax date prompt applies only to new documents, while the tax date
                        // command is shown, no tax date is set yet, and DocDate falls in the GST
                        // processing period. Even then it only appears when a payment row has a
                        // bank charge tax type or a detail row has a tax type. If SetTaxDateForm
                        // returns false, the save stops.
                        if (!myCashBook.TaxDate.HasValue
                            && CYDETOR.TelroNex.GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, myCashBook.DocDate))
                        {
                            bool hasAnyGSTValue = false;
                            foreach (DataRow rowPayment in myCashBook.GetValidPaymentRows())
                            {
                                if (rowPayment["BankChargeTaxType"].ToString().Length > 0)
                                {
                                    hasAnyGSTValue = true;
                                    break;
                                }
                            }

                            foreach (DataRow rowDetail in myCashBook.GetValidDetailRows())
                            {
                                if (rowDetail["TaxType"].ToString().Length > 0)
                                {
                                    hasAnyGSTValue = true;
                                    break;
                                }
                            }

                            if (hasAnyGSTValue && !SetTaxDateForm())
                                return false;
                        }
                    }

                    //save the payment table temporary, 
                    //To prevent loss of payment rows when executing myCashBook.Save(), 
                    //since SO save occur when execute myCashBook.Save().
                    DataTable paymentTable = myCashBook.DataTablePayment.Copy();
                    // DataTable.Copy keeps each row's state and original values, so
                    // SaveNextChequeNo works from the copy taken before this call instead of the
                    // live payment table.
                    myCashBook.Save();
                    myMRUHelper.SaveMRUItems();
                    myDescriptionMRUHelper.SaveMRUItems();

                    if (myGridDescriptionMRUHelper != null)
                        myGridDescriptionMRUHelper.SaveMRUItems();

                    if (myGridBusinessNameMRUHelper != null)
                        myGridBusinessNameMRUHelper.SaveMRUItems();

                    SaveNextChequeNo(paymentTable);
                }

                // Preview or print follows a save, or a document with no changes. Any other action
                // just returns true.
                if (saveAction == SaveDocumentAction.Preview)
                {
                    this.Preview();
                }
                else if (saveAction == SaveDocumentAction.Print)
                {
                    this.Print(true);
                }

                result = true;
            }
            catch (DBConcurrencyException)
            {
                DocumentEditHelper.HandleDBConcurrencyException(this.myDBSetting, "CB", this.myCashBook.DocKey);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Opens a report preview only if the user has the preview right. Receipts use the official
        /// receipt data source and payments use the payment voucher data source, and any other
        /// document type shows nothing.
        /// </summary>
        private void Preview()
        {
            if (myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PREVIEW", true))
            {
                CashBookReportCommand command = CashBookReportCommand.Create(myCashBook.Command.DBSetting, new CashBookReportCriteria(myCashBook.Command.DBSetting));
                if (myCashBook.DocType == CashBookType.CashReceipt)
                {
                    CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(CashBookString.ReceiptVoucher, ""), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", TelroNexReportPath.CashBook_Full);
                    reportInfo.UpdatePrintCountTableName = "CB";
                    // The print and export checks are attached to the report so that printing or
                    // exporting from the preview window goes through this form's CheckBeforePrint
                    // and CheckBeforeExport.
                    reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforeExport);
                    reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(this.myCashBook.DocKey, this.myDBSetting, CashBookType.CashReceipt);

                    // Scripts get the email and fax info before previewing and can block it by
                    // clearing AllowPreview. The same arguments are stored in reportInfo.Tag, so
                    // the report tool keeps them too.
                    BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, this.myDBSetting);
                    this.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    this.myCashBook.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    reportInfo.Tag = args;

                    if (args.AllowPreview)
                        CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Official Receipt", command.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { this.myCashBook.DocKey }), this.myDBSetting,
                            true,
                            true,
                            BasicReportOption.Load("CashBookReportOption.setting"),
                            reportInfo);
                }
                else if (this.myCashBook.DocType == CashBookType.CashPayment)
                {
                    CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(CashBookString.PaymentVoucher, ""), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", TelroNexReportPath.CashBook_Full);
                    reportInfo.UpdatePrintCountTableName = "CB";
                    reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforeExport);
                    reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(this.myCashBook.DocKey, this.myDBSetting, CashBookType.CashPayment);

                    BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, this.myDBSetting);
                    this.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    myCashBook.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    reportInfo.Tag = args;

                    if (args.AllowPreview)
                        CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Payment Voucher", command.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { this.myCashBook.DocKey }), this.myDBSetting,
                            true,
                            true,
                            BasicReportOption.Load("CashBookReportOption.setting"),
                            reportInfo);
                }
            }
        }

        private void Print(bool useDefaultReport)
        {
            // Printing needs the print right. When the printed-document policy is on, a document
            // already printed at least once also needs the GL_CB_PRINTED_PRINT right.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PRINT", true)) return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myCashBook.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Print)))
                    return;
            }

            // useDefaultReport is passed through unchanged. Save always passes true, so printing
            // after a save uses the default report.
            CashBookReportCommand command = CashBookReportCommand.Create(myCashBook.Command.DBSetting, new CashBookReportCriteria(myCashBook.Command.DBSetting));
            if (myCashBook.DocType == CashBookType.CashReceipt)
            {
                command.PrintOfficialReceipt(new long[] { myCashBook.DocKey }, useDefaultReport);
            }
            else if (myCashBook.DocType == CashBookType.CashPayment)
            {
                command.PrintPaymentVoucher(new long[] { myCashBook.DocKey }, useDefaultReport);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Pending edits are committed before Close, so the Closing handler's IsModified check
            // includes them.
            this.AcceptEdit();
            this.Close();
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
		{
            // Editing needs GL_CB_EDIT. Under the printed-document policy, a document with a print
            // count above zero also needs GL_CB_PRINTED_EDIT.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_EDIT", this)) return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myCashBook.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Edit)))
                    return;
            }

			try
			{
				// CheckForEdit can reject the document with an AppException, which is shown. In
				// that case Edit is not called and no activity is logged.
				myCashBook.CheckForEdit();
				myCashBook.Edit();
				// Control states are refreshed for the new mode before the edit-mode script hooks
				// run, so scripts see the form already editable.
				SetControlState();
				SwitchToEditMode();

                string activity = "";
                string modType = "";
                // The activity log stores PV for payments and OR for any other type, with a
                // localized message naming the user and the document number.
                if (myCashBook.DocType == CashBookType.CashPayment)
                {
                    modType = "PV";
                    activity = Localizer.GetString(CashBookString.Edited, this.myUserAuthentication.LoginUserID, Localizer.GetString(CashBookString.PaymentVoucher, myCashBook.DocNo.ToString()));
                }
                else
                {
                    modType = "OR";
                    activity = Localizer.GetString(CashBookString.Edited, this.myUserAuthentication.LoginUserID, Localizer.GetString(CashBookString.ReceiptVoucher, myCashBook.DocNo.ToString()));
                }
                TelroNex.ActivityStream.Activity.Log(this.myDBSetting, modType, this.myCashBook.DocKey, 0, activity, "");
                
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

        private void SwitchToEditMode()
        {
            if (myCashBook != null)
            {
                FormEventArgs args = new FormEventArgs(this, myCashBook);
                this.myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { args.GetType() }, new object[] { args });
                myCashBook.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { args.GetType() }, new object[] { args });

                TelroNex.GL.CashBook.FormEventArgs args2 = new TelroNex.GL.CashBook.FormEventArgs(this.myCashBook, this.panelHeader, this.myGridControl, this.tabControl1);
                // A second hook of the same name is run on the document script with a (sender,
                // args) signature, passing the header panel, grid control and tab control so
                // scripts can reach the layout.
                myCashBook.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), args2.GetType() }, new object[] { this, args2 });
            }
        }

        private void sbtnDeleteDTL_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(DeleteSelectedRows));
        }

        private void DeleteSelectedRows()
        {
            // The grid control's focused view may be the master grid or an open imported goods
            // detail view. Rows are deleted from whichever view has focus.
            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)myGridControl.FocusedView;

            if (gridView != null)
            {
                //indirect deletion
                TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridView);

                // After rows are deleted, each master row left with no imported goods children is
                // collapsed, so no empty detail view stays open.
                for (int i = 0; i < gridViewCashBookDetail.DataRowCount; i++)
                {
                    DataRow row = gridViewCashBookDetail.GetDataRow(i);
                    if (row != null)
                    {
                        if (row.GetChildRows("ImportedGoodsDetailRelationship").Length == 0)
                        {
                            gridViewCashBookDetail.CollapseMasterRow(i, "ImportedGoodsDetailRelationship");
                        }
                    }
                }
            }
            else
            {
                //direct deletion
                TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewCashBookDetail);
            }
        }

        private void sbtnUp_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(MoveUp));
        }

        private void MoveUp()
        {
            // GetDetailView returns the detail at relation index 0 for the focused master row.
            // When one is open, rows move inside it. Otherwise the master row itself moves.
            GridView gridView = this.gridViewCashBookDetail.GetDetailView(gridViewCashBookDetail.FocusedRowHandle, 0) as GridView;
            if (gridView != null)
            {
                // BeginUpdate and EndUpdate bracket the move, so the detail view repaints once
                // after the rows are reordered.
                gridView.BeginUpdate();
                GridViewUtils.MoveUp(gridView);
                gridView.EndUpdate();
            }
            else
            {
                GridViewUtils.MoveUp(gridViewCashBookDetail);
            }
        }

        private void sbtnDown_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(MoveDown));
        }

        private void MoveDown()
        {
            GridView gridView = this.gridViewCashBookDetail.GetDetailView(gridViewCashBookDetail.FocusedRowHandle, 0) as GridView;
            if (gridView != null)
            {
                gridView.BeginUpdate();
                GridViewUtils.MoveDown(gridView);
                gridView.EndUpdate();
            }
            else
            {
                GridViewUtils.MoveDown(gridViewCashBookDetail);
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
		{
            // Deleting needs GL_CB_DELETE, plus GL_CB_PRINTED_DELETE for an already printed
            // document when the printed-document policy is on.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DELETE", this)) return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myCashBook.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Delete)))
                    return;
            }

            // A document created by a POS posting has a posting document number. It cannot be
            // deleted here, and the error names that posting.
            string documentType = (myCashBook.DocType == CashBookType.CashReceipt ? "OR" : "PV");
            string postingDocNo = POSHelper.GetPosPostingDocumentNo(myDBSetting, documentType, this.myCashBook.DocKey);
            if (postingDocNo.Length > 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting, postingDocNo));
                return;
            }

			try
			{
				myCashBook.CheckForDelete();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				return;
			}

            // Bank reconciliation status of the payment rows is checked before the confirmation
            // prompt. A false result ends the delete silently here.
            if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(this.myDBSetting, myCashBook.DataTablePayment))
                return;

			if (AppMessage.ShowConfirmMessage(Localizer.GetString(CashBookStringId.ConfirmMessage_DeleteCashTransaction, this.myCashBook.DocNo)))
			{
				try
				{
                    CYDETOR.Data.Convert.ToInt64(myCashBook.DataTableMaster.Rows[0]["DocKey"]);
					// After a successful delete the form closes. A concurrency conflict or
					// AppException leaves the form open with a message.
					myCashBook.Delete();
					AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ShowMessage_DeleteSuccessfully));
					this.Close();					
				}
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
				catch (AppException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}

        private void FormCashBookEntry_VisibleChanged(object sender, System.EventArgs e)
        {
            // Work runs only when the form becomes visible, not when it is hidden. The bottom
            // buttons are laid out before the OnFormShow scripts run.
            if (this.Visible)
            {
                AdjustBottomButtons();

                FormShowEventArgs args = new FormShowEventArgs(this, myCashBook);
                this.myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
                myCashBook.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        private void FormCashBookEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myCashBook == null) return;

            // The save prompt appears only for an editable, visible form not marked by
            // mySaveInKIV, and only when edits remain after AcceptEdit.
            if (myCashBook.Action != CashBookAction.View)
            {
                if (this.Visible)
                {
                    if (!mySaveInKIV)
                    {
                        AcceptEdit();
                        if (myCashBook.IsModified())
                        {
                            this.Activate();
                            DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                            // Yes saves, and a failed save cancels the close. No closes without
                            // saving. Any other answer, such as Cancel, keeps the form open.
                            if (result == DialogResult.Yes)
                            {
                                e.Cancel = !Save(SaveDocumentAction.None);
                            }
                            else
                            {
                                e.Cancel = (result != DialogResult.No);
                            }
                        }
                    }
                }
            }

            // The OnFormClosed hooks and Cleanup run only when the close goes ahead, so a
            // cancelled close leaves the form and its document usable.
            if (!e.Cancel)
            {
                FormClosedEventArgs closeArgs = new FormClosedEventArgs(this, myCashBook);
                this.myScriptObject.RunMethod("OnFormClosed", new Type[] { closeArgs.GetType() }, new object[] { closeArgs });
                myCashBook.ScriptObject.RunMethod("OnFormClosed", new Type[] { closeArgs.GetType() }, new object[] { closeArgs });

                TelroNex.GL.CashBook.FormClosedEventArgs closeArgs2 = new TelroNex.GL.CashBook.FormClosedEventArgs(this.myCashBook, this.panelHeader, this.myGridControl, this.tabControl1);
                myCashBook.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), closeArgs2.GetType() }, new object[] { this, closeArgs2 });

                this.Cleanup();
            }
        }
    }
}
