/*
 * Saves an A/R deposit from its entry form. Save first commits pending editor and grid edits. If
 * the document changed, it runs a chain of checks that stops at the first failure: the transaction
 * date, the amount totals, the payment method, the forfeit and refund fields, each payment line,
 * bank reconciliation, and cheque numbers in ValidateData. It then saves, records the next cheque
 * numbers of refund lines, previews or prints on request, and may load a fresh deposit.
 * CheckBeforePrint and CheckBeforeExport are attached to the preview's ReportInfo and read the
 * script arguments that Save puts in its Tag. The remaining methods format the fields and build,
 * unlink and reload the lookups through the shared DefaultLookupEditBuilder for myDBSetting.
 */
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Utils;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using DXGrid = DevExpress.XtraGrid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Data;
using System.Windows.Forms;
using System;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    // The deposit entry's save and its checks, the preview's print/export checks, the form
    // controls' formats and the lookups' building, unlinking and refreshing: these pieces of
    // FormARDepositEntry are not in the project; they are the A/R side of FormAPDepositEntry's
    // (APDeposit/FormAPDepositEntry.cs, .2, .4 and .5), on the debtor, the A/R deposit's access
    // rights (AR_DP_*), document type RS, the supply tax codes and the receipt numbering formats.
    public partial class FormARDepositEntry
    {
        /// <summary>
        /// Returns true when the caller may go on: the deposit was saved, or nothing had changed,
        /// and no fresh deposit was loaded. It also returns true when AddNew gives null. It returns
        /// false when a check fails, in view mode, after a caught exception, or when the
        /// next-record box loaded a new deposit into this form. An unmodified document skips the
        /// checks and the save but still goes through the print or preview step.
        /// </summary>
        private bool Save(bool checkProceedNewRecord, SaveDocumentAction saveAction)
        {
            if (myARDeposit == null)//exit function immediately without clearing binding manager if there is no value in [myARDeposit]
                return false;

            // A deposit opened in view mode has nothing to save, so the caller is told not to
            // proceed.
            if (myARDeposit.Action == ARDepositAction.View)
                return false;

            bool proceedNewRecord = false;

            // AcceptEdit and the two UpdateData calls push values still sitting in the editors
            // into the data tables. This must happen before IsModified and the checks read those
            // tables; otherwise the last value typed could be missed by both the checks and the
            // save.
            AcceptEdit();

            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);

            // Every check below runs only for a modified document.
            bool dataModified = myARDeposit.IsModified();
            if (dataModified)
            {
                try
                {
                    // CheckTransactionDate reports a disallowed date by throwing AppException. Its
                    // message is shown and the date editor is focused so the user can correct it.
                    FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myARDeposit.DocDate, "ARDeposit", myDBSetting);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    dateEdtDate.Focus();
                    return false;
                }

                // A DBNull amount column in the master row counts as zero in the total check
                // below.
                decimal paymentAmount = 0.0m;
                decimal transferAmount = 0.0m;
                decimal refundAmount = 0.0m;
                decimal forfeitedAmount = 0.0m;

                if (myARDeposit.DataTableMaster.Rows[0]["PaymentAmt"] != DBNull.Value)
                {
                    paymentAmount = myARDeposit.PaymentAmount;
                }

                if (myARDeposit.DataTableMaster.Rows[0]["TransferedAmt"] != DBNull.Value)
                {
                    transferAmount = myARDeposit.TransferedAmount;
                }

                if (myARDeposit.DataTableMaster.Rows[0]["RefundAmt"] != DBNull.Value)
                {
                    refundAmount = myARDeposit.RefundAmount;
                }

                if (myARDeposit.DataTableMaster.Rows[0]["ForfeitedAmt"] != DBNull.Value)
                {
                    forfeitedAmount = myARDeposit.ForfeitedAmount;
                }

                // The transferred, forfeited and refunded parts together may not exceed the
                // payment. For example, a payment of 1000 with 600 transferred, 300 forfeited and
                // 200 refunded sums to 1100, so the save is refused.
                if (transferAmount + forfeitedAmount + refundAmount > paymentAmount)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_Transferred_Forfeited_RefundAmtCannotGreaterThanDepositAmt));
                    return proceedNewRecord;
                }

                // The deposit's own payment method must be chosen; an empty string stops the save.
                if (myARDeposit.DepositPaymentMethod == "")
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DepositPaymentMethodCannotEmpty));
                    return proceedNewRecord;
                }

                //20170731 check value for ForfeitedDate and ForFeitedAccNo cannot be empty if check box for ForFeited = true
                if (chkboxForfeited.Checked == true)
                {
                    // A ticked forfeit needs both a forfeit date (not DBNull) and a forfeit
                    // account number.
                    if (myARDeposit.ForfeitedDate == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_ForfeitedDateCannotEmpty));
                        return proceedNewRecord;
                    }
                    if (myARDeposit.ForFeitedAccNo == "")
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_ForfeitedAccNoCannotEmpty));
                        return proceedNewRecord;
                    }
                }

                //20170731 check value for RefundDate and RefundAccNo cannot be empty if check box for Refunded = true
                if (chkboxRefund.Checked == true)
                {
                    // A ticked refund needs a refund date (not DBNull) and a non-empty
                    // RefundDocNo.
                    if (myARDeposit.RefundDate == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_RefundDateCannotEmpty));
                        return proceedNewRecord;
                    }
                    if (myARDeposit.RefundDocNo == ""){
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_RefundAccNoCannotEmpty));
                        return proceedNewRecord;
                    }
                }

                // Validate on Payment Method and Payment Amount in Payment Details
                foreach (DataRow dr in myARDeposit.GetValidDetailRows())
                {
                    // Only the rows GetValidDetailRows returns are checked. Each must carry a
                    // payment method and a payment amount, and the first row missing either stops
                    // the save.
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

                // The reconciliation check runs on the payment table and then on the refund table,
                // given the Cancelled flag. A false result ends Save with false, without a message
                // from this method.
                if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, myARDeposit.Cancelled, myARDeposit.DataTableDetail))
                    return false;

                if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, myARDeposit.Cancelled, myARDeposit.DataTableRefund))
                    return false;

                // ValidateData may have asked the user to enter a cheque number. Resetting
                // DialogResult to None keeps a dialog-button close from closing the form, so the
                // user can fix the focused cell.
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

                    // Edit and every other action take the same branch.
                    switch (myARDeposit.Action)
                    {
                        case ARDepositAction.Edit:                        
                        default:
                            {
                                // The document number format is copied in only while its lookup is
                                // visible; otherwise the deposit keeps its current format.
                                if (((Control)lookUpEditDocNoFormat).Visible)
                                    myARDeposit.DocNoFormat = lookUpEditDocNoFormat.Text;
                                // The deposit is stored under the logged-in user's ID. The
                                // recently used items are saved only after that succeeds.
                                myARDeposit.Save(myARDeposit.Command.UserAuthentication.LoginUserID);
                                myMRUHelper.SaveMRUItems();

                                // save next refund cheque no
                                PaymentMethod paymentMethod = PaymentMethod.Create(myDBSetting);
                                // The refund cheque counter is advanced for new refund lines, and
                                // for changed lines whose payment method differs from the
                                // original. The line's ChequeNo is passed for its payment method.
                                // This reads RowState and the Original version, so it depends on
                                // those still being in place after the save above.
                                foreach (DataRow row in this.myARDeposit.GetValidRefundRows())
                                {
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
                    // One ReportInfo serves both print and preview. It carries document type RS,
                    // the deposit's key, ARDeposit as the table whose print count is updated, and
                    // the email and fax details.
                    CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(ARDepositString.ARDeposit, myARDeposit.DocNo),
                        "AR_DP_DOC_REPORT_PRINT", "AR_DP_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "RS";
                    reportInfo.DocKey = myARDeposit.DocKey;
                    reportInfo.UpdatePrintCountTableName = "ARDeposit";
                    reportInfo.EmailAndFaxInfo = ARDepositCommand.GetEmailAndFaxInfo(myARDeposit.DocKey, this.myDBSetting);

                    if (saveAction == SaveDocumentAction.Preview)
                    {
                        // These handlers are attached only on the preview path. They cast Tag to
                        // BeforePreviewDocumentEventArgs, which is set just below before the
                        // preview opens.
                        reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                        reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

                        BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                        // The "BeforePreviewDocument" script hook receives the arguments and can
                        // set AllowPreview, AllowPrint and AllowExport. The arguments are kept in
                        // Tag so the two check handlers can read them later.
                        myARDeposit.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                        reportInfo.Tag = args;

                        // Preview opens only when the script allows it, the user has the preview
                        // right, and CheckPrintedDocument passes for this action.
                        if (args.AllowPreview
                            && myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_PREVIEW", this)
                            && CheckPrintedDocument(saveAction))
                            CYDETOR.TelroNex.Report.ReportTool.PreviewReport("A/R Deposit Document",
                                myARDeposit.Command.GetReportDataSource(myARDeposit.DocKey),
                                myDBSetting, true, true, myARDeposit.Command.ReportOption, reportInfo);
                    }
                    else if (saveAction == SaveDocumentAction.Print)
                    {
                        // Printing has no script hook. It needs the print right and
                        // CheckPrintedDocument.
                        if (myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_PRINT", this)
                            && CheckPrintedDocument(saveAction))
                            CYDETOR.TelroNex.Report.ReportTool.PrintReport("A/R Deposit Document", myARDeposit.Command.GetReportDataSource(myARDeposit.DocKey), myDBSetting, true, myARDeposit.Command.ReportOption, reportInfo);
                    }

                    // Going on to a new record needs the caller's consent and a visible, ticked
                    // next-record box. The new deposit is then loaded into this same form and Save
                    // returns false, so the form stays open. If AddNew gives null, Save returns
                    // true instead.
                    if (checkProceedNewRecord && this.chkedtNextRecord.Visible && this.chkedtNextRecord.Checked)
                    {
                        ARDeposit newARDeposit = myARDeposit.Command.AddNew();
                        if (newARDeposit != null)
                        {
                            this.SetARDeposit(newARDeposit);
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
                // A concurrent change is passed to the shared helper with the ARDeposit table and
                // this key. Save then returns false.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "ARDeposit", myARDeposit.DocKey);
            }
            catch (AppException ex)
            {
                // Errors raised while saving, printing or loading the next record are shown here,
                // and Save returns false.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            return proceedNewRecord;
        }

        /// <summary>
        /// Walks every payment grid row. For a row with an empty cheque number, it reads
        /// AcceptChequeNo of the row's payment method, with one query per such row. A missing or
        /// DBNull value means no cheque number is needed. When the value is "T" and the user
        /// answers yes to the prompt, the row and cheque column are focused and false is returned.
        /// Answering no lets the check move on to the next row.
        /// </summary>
        private bool ValidateData()
        {
            for (int i = 0; i < this.gridViewPayment.RowCount; i++)
            {
                GridColumn errorProperty = null;

                object chequeNo = gridViewPayment.GetRowCellValue(i, colChequeNo);
                if (chequeNo.ToString().Length == 0)
                {
                    object acceptChequeNo = myDBSetting.ExecuteScalar("SELECT AcceptChequeNo FROM PaymentMethod WHERE PaymentMethod=?",
                        new object[] { gridViewPayment.GetRowCellValue(i, colPaymentMethod).ToString() });

                    bool mustHaveChequeNo = false;
                    if (acceptChequeNo != null && acceptChequeNo != DBNull.Value)
                    {
                        mustHaveChequeNo = acceptChequeNo.ToString() == "T";
                    }

                    if (mustHaveChequeNo && AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterChequeNo)))
                    {
                        errorProperty = colChequeNo;
                    }
                }

                // Selects and focuses the offending cell and moves focus to the grid, so the user
                // can type the cheque number at once.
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
        /// Called before printing from the preview. It returns false when the script disallowed
        /// printing. It also returns false when the printed-document access option is on, the
        /// deposit has been printed at least once, and the user fails the AR_DP_DOC_REPORT_PRINT
        /// check with the already-printed message. A print count of 0 skips the right check.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARDeposit", reportInfo.DocKey) > 0 &&
                !myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_PRINT", this, Localizer.GetString(BaseStringId.Already_Been_Printed)))
                return false;

            return true;
        }

        /// <summary>
        /// The export counterpart of CheckBeforePrint. It reads AllowExport and uses the
        /// AR_DP_DOC_REPORT_EXPORT right with the already-exported message, while still using the
        /// print count to decide whether a document was printed before.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARDeposit", reportInfo.DocKey) > 0 &&
                !myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_EXPORT", this, Localizer.GetString(BaseStringId.Already_Been_Exported)))
                return false;

            return true;
        }

        /// <summary>
        /// Registers each bound field name with its display type (currency rate, currency, percent,
        /// integer or date) and then lets FormControlUtil format the matching controls on this
        /// form. After that it sets the localized tooltips of the line buttons and the debtor
        /// search.
        /// </summary>
        void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting);
            formControlUtil.AddField("ToDepositRate", "CurrencyRate");
            formControlUtil.AddField("ToHomeRate", "CurrencyRate");
            formControlUtil.AddField("ToBankRate", "CurrencyRate");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("TransferedAmt", "Currency");
            formControlUtil.AddField("ForfeitedAmt", "Currency");
            formControlUtil.AddField("RefundAmt", "Currency");
            formControlUtil.AddField("Outstanding", "Currency");
            formControlUtil.AddField("BankCharge", "Currency");
            formControlUtil.AddField("BankChargeTaxRate", "Percent");
            formControlUtil.AddField("BankChargeTax", "Currency");
            formControlUtil.AddField("FloatDay", "Integer");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("ForfeitedDate", "Date");
            formControlUtil.AddField("RefundDate", "Date");
            formControlUtil.AddField("RCHQDate", "Date");

            formControlUtil.InitControls(this);


            sbtnAddDTL.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_104_PVItemRecord_AddRecordButton);
            sbtnInsertBefore.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_105_PVItemRecord_InsertRecordButton);
            sbtnDeleteDTL.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_106_PVItemRecord_DelRecordButton);
            sbtnUp.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_107_PVItemRecord_UpRecordButton);
            sbtnDown.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_108_PVItemRecord_DownRecordButton);
            sbtnUndo.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_109_PVItemRecord_UndoRecordButton);
            sbtnUndoRefund.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_109_PVItemRecord_UndoRecordButton);
            sbtnFindDebtor.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.ToolTipDebtorSearch);


        }

        /// <summary>
        /// Used after a fresh deposit has been loaded, so entry starts at the payment method.
        /// </summary>
        void FocusFirstControl()
        {
            lePaymentMethod.Focus();
        }

		/// <summary>
		/// Each builder is cast to LookupEditBuilderEx to reach the BuildLookupEdit overload that
		/// takes the DB setting. A builder of any other type makes the cast throw
		/// InvalidCastException. Grid repository items and form editors share builders, for example
		/// three project lookups use the project builder.
		/// </summary>
		private void SetupLookupEdit()
		{
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder).BuildLookupEdit(leDebtorCode.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).BuildLookupEdit(leProjNo.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).BuildLookupEdit(repositoryItemLookUpEditBankChargeProjNo, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).BuildLookupEdit(repositoryItemLookUpEditBankChargeProjNo1, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).BuildLookupEdit(leDeptNo.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).BuildLookupEdit(this.repositoryItemLookUpEditBankChargeDeptNo, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).BuildLookupEdit(this.repositoryItemLookUpEditBankChargeDeptNo1, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder).BuildLookupEdit(leCurrencyCode.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepositPaymentMethodLookupEditBuilder).BuildLookupEdit(lePaymentMethod.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).BuildLookupEdit(leForfeitAcc.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BankCashPaymentMethodLookupEditBuilder).BuildLookupEdit(this.repositoryItemBankCashLookUpEdit, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BankCashPaymentMethodLookupEditBuilder).BuildLookupEdit(this.repositoryItemBankCashLookUpEdit2, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder).BuildLookupEdit(this.repositoryItemLookUpEditBankChargeTaxType, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder).BuildLookupEdit(this.repositoryItemLookUpEditBankChargeTaxType1, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashReceiptDocNoFormatLookupEditBuilder).BuildLookupEdit(this.lookUpEditDocNoFormat.Properties, myDBSetting);
		}

        /// <summary>
        /// Editor controls are null-checked before their handlers are unlinked, while the
        /// repository items are unlinked without a check.
        /// </summary>
        private void UnlinkLookupEditEventHandlers()
        {
            if (leDebtorCode != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.UnlinkEventHandlers(leDebtorCode.Properties);
            }
            if (leProjNo != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(leProjNo.Properties);
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeProjNo1);
            if (leDeptNo != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(leDeptNo.Properties);
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeDeptNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeDeptNo1);
            if (leCurrencyCode != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.UnlinkEventHandlers(leCurrencyCode.Properties);
            }
            if (lePaymentMethod != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepositPaymentMethodLookupEditBuilder.UnlinkEventHandlers(lePaymentMethod.Properties);
            }
            if (leForfeitAcc != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.UnlinkEventHandlers(leForfeitAcc.Properties);
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BankCashPaymentMethodLookupEditBuilder.UnlinkEventHandlers(repositoryItemBankCashLookUpEdit);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BankCashPaymentMethodLookupEditBuilder.UnlinkEventHandlers(repositoryItemBankCashLookUpEdit2);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeTaxType);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeTaxType1);
        }

        /// <summary>
        /// Reloads the lookups' data, with related editors and grid items refreshed together per
        /// builder. A DataAccessException is shown instead of thrown, and the builders after the
        /// failing one are not refreshed.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(leDebtorCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { leProjNo.Properties, 
                    repositoryItemLookUpEditBankChargeProjNo, repositoryItemLookUpEditBankChargeProjNo1});
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { leDeptNo.Properties, 
                    repositoryItemLookUpEditBankChargeDeptNo, repositoryItemLookUpEditBankChargeDeptNo1 });
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(leCurrencyCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepositPaymentMethodLookupEditBuilder.Refresh(lePaymentMethod.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(leForfeitAcc.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BankCashPaymentMethodLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { repositoryItemBankCashLookUpEdit, repositoryItemBankCashLookUpEdit2 });
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { repositoryItemLookUpEditBankChargeTaxType, repositoryItemLookUpEditBankChargeTaxType1 });
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
    }
}
