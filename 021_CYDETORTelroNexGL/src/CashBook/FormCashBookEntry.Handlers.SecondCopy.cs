/*
 * Handles the cash book entry form's events for both receipt and payment documents. Each handler
 * forwards the user's action to the current myCashBook object or its Command, which load,
 * navigate, save and build reports. The results come back to the form through SetCashBook,
 * SetWindowCaption and refreshes of the data binding. Many handlers return early when the document
 * is open for viewing only. CloseUp handlers set popup flags that the matching EditValueChanged
 * handlers read and clear. A counter makes temp-document saves, used by K.I.V. and auto-save, skip
 * while another temp-document operation is running.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.GL.CashBook
{
    public partial class FormCashBookEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Looks up the balance of the bank account whose number arrives as data.ToString(). The
        /// lookup runs on the calling thread, and only the label update is posted to the UI thread
        /// through BeginInvoke, so callers may run this off the UI thread. Any exception, including
        /// a null data argument, is swallowed, and the label then keeps its previous state.
        /// </summary>
        private void CalculateAndShowCurrentBankAccountBalance(object data)
        {
            try
            {
                string accNo = data.ToString();
                string balance = AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, accNo);
                System.Action action = () =>
                {
                    // A null balance hides the label so that no figure from another account stays
                    // on screen.
                    if (balance == null)
                    {
                        labelBankBalance.Visible = false;
                        return;
                    }
                    labelBankBalance.Text = balance;
                    labelBankBalance.Visible = true;
                };
                BeginInvoke(action);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws two things for detail cells: the AccNo column shows the raw account number from
        /// the data row, and the imported-goods cell button is kept or removed per row.
        /// </summary>
        private void gridViewCashBookDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "AccNo")
            {
                DataRow viewRow = gridViewCashBookDetail.GetDataRow(e.RowHandle);
                e.DisplayText = viewRow["AccNo"].ToString();

            }

            #region IG
            DataRow dr = (sender as GridView).GetDataRow(e.RowHandle);
            // With auto imported goods on, the button stays only on rows that already have child
            // rows through ImportedGoodsDetailRelationship. For example, a row with two
            // imported-goods children keeps its button and a row with none loses it. With the
            // feature off, the button is cleared on every cell.
            if (enableAutoIG)
            {
                if (dr != null && ((DataRow)dr).GetChildRows("ImportedGoodsDetailRelationship").Length == 0)
                    (e.Cell as GridCellInfo).CellButtonRect = Rectangle.Empty;
            }
            else
            {
                (e.Cell as GridCellInfo).CellButtonRect = Rectangle.Empty;
            }
            #endregion
        }

        /// <summary>
        /// Reverts master-field edits through the master undo helper, unless the document is
        /// view-only.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myCashBook.Action == CashBookAction.View)
                return;
            myMasterRecordUndo.Undo();
        }

        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myCashBook.Action == CashBookAction.View)
                return;
            // The wait cursor is restored in the finally block, so it is reset even if the undo
            // throws.
            Cursor origCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // BeginUpdate and EndUpdate batch the repaint while the undo restores possibly
                // many detail rows.
                gridViewCashBookDetail.BeginUpdate();
                myDetailRecordUndo.Undo();
                gridViewCashBookDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = origCursor;
            }
        }

        /// <summary>
        /// Payment-grid version of the detail undo: view mode blocks it, and the view's updates are
        /// batched around the undo.
        /// </summary>
        private void sbtnPaymentUndo_Click(object sender, EventArgs e)
        {
            if (myCashBook.Action == CashBookAction.View)
                return;
            gridViewPayment.BeginUpdate();
            myPaymentDetailRecordUndo.Undo();
            gridViewPayment.EndUpdate();
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            // Picks the view to act on: the master detail view when it has focus, otherwise the
            // first child view (relation index 0) of the focused master row. It falls back to the
            // master view when no child view is open.
            GridView viewToSelectAll = null;
            if (myGridControl.FocusedView == gridViewCashBookDetail)
                viewToSelectAll = gridViewCashBookDetail ;
            else
            {
                viewToSelectAll = gridViewCashBookDetail.GetDetailView(gridViewCashBookDetail.FocusedRowHandle, 0) as GridView;
                if (viewToSelectAll == null)
                    viewToSelectAll = gridViewCashBookDetail;
            }
            viewToSelectAll.SelectAll();
            // Focus returns to the grid because clicking the button moved it to the button.
            myGridControl.Focus();
        }

        /// <summary>
        /// Uses the same view choice as select-all, then opens the range-set dialog on the chosen
        /// view.
        /// </summary>
        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            GridView viewToRangeSet = null;
            if (myGridControl.FocusedView == gridViewCashBookDetail)
                viewToRangeSet = gridViewCashBookDetail;
            else
            {
                viewToRangeSet = gridViewCashBookDetail.GetDetailView(gridViewCashBookDetail.FocusedRowHandle, 0) as GridView;
                if (viewToRangeSet == null)
                    viewToRangeSet = gridViewCashBookDetail;
            }

            // Payments are treated as purchases for tax and receipts as supplies. The last
            // argument is true when the target is a child view and not the master detail view.
            FormCashBookEntryRangeSet.RangeSet(this, viewToRangeSet, myDBSetting,
                (myCashBook.DocType == CashBookType.CashPayment ? CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchace : CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply),
                myCashBook.IsAllowRunTaxType,!(viewToRangeSet == gridViewCashBookDetail) );
        }

        /// <summary>
        /// The range-set button is enabled only when the document is editable and at least one
        /// detail row is selected.
        /// </summary>
        private void gridViewCashBookDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (myCashBook == null)
                return;
            bool readOnly = myCashBook.Action == CashBookAction.View;

            sbtnRangeSet.Enabled = !readOnly && gridViewCashBookDetail.SelectedRowsCount > 0;
        }

        private void iEditMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        private void iEditGridDescriptionMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myGridDescriptionMRUHelper != null)
                myGridDescriptionMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Refreshes the window caption so it shows the newly validated document number.
        /// </summary>
        private void txtEdtDocNo_Validated(object sender, EventArgs e)
        {
            if (myCashBook == null)
                return;
            SetWindowCaption();
        }

        /// <summary>
        /// Runs only when the document date differs from the date seen at the last validation, so
        /// tabbing through the field without a change does nothing. A real change refreshes
        /// tax-type edit rights, the tax date label and the caption, then fetches new exchange
        /// rates for the new date.
        /// </summary>
        private void dateEdtDate_Validated(object sender, EventArgs e)
        {
            if (myCashBook == null || myLastDocDate == myCashBook.DocDate)
                return;
            myLastDocDate = myCashBook.DocDate;

            if (myCashBook != null)
            {
                // Tax-type columns are editable only when the document allows tax types and the
                // user holds the right to update tax types for all users.
                bool isSuperUser = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.TaxTypeCanBeUpdateForAllUser.ToString());
                this.gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && isSuperUser;
                this.colTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && isSuperUser;
                this.colIGTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && isSuperUser;
                sbtnIGFromAPInvoice.Enabled = (myCashBook.Action != CashBookAction.View && myCashBook.IsAllowRunTaxType);
                // The tax name read from the registry is put into the localized tax-date label
                // text.
                string taxName = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                lblTaxDateDisplay.Visible = myCashBook.TaxDate.HasValue;
                // The tax date is written in a fixed day/month/year form with the invariant
                // culture, whatever the user's regional settings are.
                if (myCashBook.TaxDate.HasValue)
                    lblTaxDateDisplay.Text = Localizer.GetString(CashBookStringId.Code_TaxDateDisplay, taxName, ((DateTime)myCashBook.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
            }
            SetWindowCaption();
            // A rate is fetched only for a foreign currency. Payments use the bank sell rate and
            // receipts use the bank buy rate for the new date.
            if (myCashBook.CurrencyCode != myCashBook.Command.LocalCurrencyCode)
            {
                Currency p = Currency.Create(myDBSetting);
                decimal curRate;
                if (myCashBook.DocType == CashBookType.CashPayment)
                {
                    curRate = p.GetBankSellRate(myCashBook.CurrencyCode, myCashBook.DocDate);
                }
                else
                {
                    curRate = p.GetBankBuyRate(myCashBook.CurrencyCode, myCashBook.DocDate);
                }
                // A rate of zero or less is not applied, so the document keeps its previous rate
                // when none is found for the date.
                if (curRate > 0)
                    myCashBook.CurrencyRate = curRate;
            }
            // The rate from document currency to tax base currency is refreshed only when the tax
            // base currency differs from the general local currency. It follows the same
            // sell-for-payment, buy-for-receipt rule and the same zero guard.
            if (myCashBook.Command.myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
            {
                Currency p = Currency.Create(myDBSetting);
                decimal curRate;
                if (myCashBook.DocType == CashBookType.CashPayment)
                {
                    curRate = p.GetBankSellCurrencyToCurrency(myCashBook.CurrencyCode, myCashBook.Command.myTaxBaseCurrencyCode, myCashBook.DocDate);
                }
                else
                {
                    curRate = p.GetBankBuyCurrencyToCurrency(myCashBook.CurrencyCode, myCashBook.Command.myTaxBaseCurrencyCode, myCashBook.DocDate);
                }
                if (curRate > 0)
                    myCashBook.ToTaxCurrencyRate = curRate;
            }
        }

        /// <summary>
        /// Pushes the account value into the detail row at once only when the change came from an
        /// accepted popup pick. The flag is then cleared, so later typed changes don't trigger this
        /// commit.
        /// </summary>
        private void repositoryItemLookUpEditAccNo_EditValueChanged(object sender, EventArgs e)
        {
            if (myAccNoFromPopup)
            {
                GridViewUtils.UpdateData(gridViewCashBookDetail);
                myAccNoFromPopup = false;
            }
        }

        /// <summary>
        /// Works the same way as the account lookup, but commits the payment-method value into the
        /// payment grid.
        /// </summary>
        private void repositoryItemLookUpEditPaymentMethod_EditValueChanged(object sender, EventArgs e)
        {
            if (myPaymentMethodFromPopup)
            {
                GridViewUtils.UpdateData(gridViewPayment);
                myPaymentMethodFromPopup = false;
            }
        }

        /// <summary>
        /// Sets only the flag when a popup closes with an accepted value. The EditValueChanged
        /// handler above reads and clears it.
        /// </summary>
        private void repositoryItemLookUpEditAccNo_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue)
                myAccNoFromPopup = true;
        }

        private void repositoryItemLookUpEditPaymentMethod_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue)
                myPaymentMethodFromPopup = true;
        }

        private void panel6_Resize(object sender, EventArgs e)
        {
            // Shifting right by one halves the free width, which centers the label. For example,
            // panel width 300 and label width 100 give Left = 100.
            lblPayment.Left = (this.panel6.Width - lblPayment.Width) >> 1;
        }

        private void FormCashBookEntry_Deactivate(object sender, EventArgs e)
        {
            // Only records that the form has lost activation at least once. Nothing here resets
            // the flag.
            myHasDeactivated = true;
        }

        /// <summary>
        /// If saving fails, DialogResult is set back to None so the form doesn't close and the user
        /// can correct the document.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Save))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.SaveAndPreview))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.SaveAndPrint))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// After a successful save, starts a new document of the same type when the next-record
        /// option is visible and checked. In every other case, including AddNew returning null, the
        /// form closes.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (chkedtNextRecord.Visible && chkedtNextRecord.Checked)
            {
                CashBook newCashBook = myCashBook.Command.AddNew(myCashBook.DocType);
                if (newCashBook != null)
                {
                    SetCashBook(newCashBook);
                    FocusFirstControl();
                    return;
                }
            }
            this.Close();
        }

        private void barShowRCHQCols_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowRCHQCols(barShowRCHQCols.Checked);
        }

        /// <summary>
        /// The two columns are always shown or hidden together.
        /// </summary>
        private void ShowRCHQCols(bool show)
        {
            gridColumnIsRCHQ.Visible = show;
            gridColumnRCHQDate.Visible = show;
        }

        /// <summary>
        /// Returns false without saving when another temp-document operation is already counted as
        /// running. Otherwise it raises the counter, saves, and lowers the counter in finally, so
        /// an exception from the save still reaches the caller but leaves the counter restored. A
        /// true result means the save finished without throwing.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
                return false;
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myCashBook.SaveToTempDocument(saveReason);
                }
                finally
                {
                    // The guard keeps the counter from going below zero.
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes the stored temp copy keyed by the document's DocKey. The counter is raised
        /// during the delete, so a SaveTempDocument that starts meanwhile returns false and does
        /// not write a new temp copy.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    CYDETOR.TelroNex.Common.TempDocument.Delete(myDBSetting, myCashBook.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }
        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Commits the editor's pending value so it is part of the saved temp copy.
            AcceptEdit();
            try
            {
                // The form closes and records the K.I.V. state only when the temp save actually
                // ran. When the save is skipped because another temp operation is running, the
                // form stays open with no message.
                if (SaveTempDocument("K.I.V."))
                {
                    mySaveInKIV = true;
                    this.Close();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        //Handle form auto save
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-saves only while the form is visible, the document is editable and the setting
            // is on. Errors are written to the log and not shown, so a failed background save
            // doesn't interrupt typing. A tick skipped by the busy counter simply waits for the
            // next tick.
            if (base.Visible && myCashBook.Action != CashBookAction.View && CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// First and Last need no position, while Prior and Next move relative to the current
        /// DocNo. An AppException is shown and the current document stays loaded. A null result,
        /// such as having no further document, also leaves the form unchanged.
        /// </summary>
        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            CashBook otherCashBook = null;
            try
            {
                if (e.ButtonType == NavigatorButtonType.First)
                    otherCashBook = myCashBook.Command.ViewFirst();
                else if (e.ButtonType == NavigatorButtonType.Prior)
                    otherCashBook = myCashBook.Command.ViewPrev((string)myCashBook.DocNo);
                else if (e.ButtonType == NavigatorButtonType.Next)
                    otherCashBook = myCashBook.Command.ViewNext((string)myCashBook.DocNo);
                else if (e.ButtonType == NavigatorButtonType.Last)
                    otherCashBook = myCashBook.Command.ViewLast();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            if (otherCashBook != null)
            {
                SetCashBook(otherCashBook);
            }
        }

        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // The first check is the general preview right. When the printed-document policy is on
            // and the document has been printed before (PrintCount > 0), a second right is
            // required, with a prompt.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PREVIEW", true))
                return;
            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myCashBook.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PromptForAccessPrintedDocument)))
                    return;
            }

            // The report command is created before the type check. Document types other than
            // receipt and payment pass through without a preview.
            CashBookReportCommand cashBookReportCommand = CashBookReportCommand.Create(myCashBook.Command.DBSetting, new CashBookReportCriteria(myCashBook.Command.DBSetting));

            #region cash receipt
            if (myCashBook.DocType == CashBookType.CashReceipt)
            {
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.ReceiptVoucher, ""), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                reportInfo.UpdatePrintCountTableName = "CB";
                // These handlers let the report tool check rights before the user prints or
                // exports from the preview window.
                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
                reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(myCashBook.DocKey, myDBSetting, CashBookType.CashReceipt);

                // The same event args go first to the form's script object and then to the
                // document's script object. Both can therefore change the e-mail and fax data
                // before it is stored in Tag for the report tool.
                BeforePreviewDocumentEventArgs eventArg = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                // run form before preview scriptobject event         
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArg.GetType() }, new object[] { eventArg });
                // run document before preview scriptobject event         
                myCashBook.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArg.GetType() }, new object[] { eventArg });
                reportInfo.Tag = eventArg;

                // Receipts preview the official receipt data source for the single current DocKey.
                ReportTool.PreviewReport("Official Receipt",
                    cashBookReportCommand.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { myCashBook.DocKey }),
                    myDBSetting, e.DefaultReport, false, BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
            }
            #endregion

            #region cash payment
            else if (myCashBook.DocType == CashBookType.CashPayment)
            {
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, ""), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                reportInfo.UpdatePrintCountTableName = "CB";
                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
                reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(myCashBook.DocKey, myDBSetting, CashBookType.CashPayment);

                BeforePreviewDocumentEventArgs eventArg = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                // run form before preview scriptobject event         
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArg.GetType() }, new object[] { eventArg });
                // run document before preview scriptobject event         
                myCashBook.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArg.GetType() }, new object[] { eventArg });
                reportInfo.Tag = eventArg;

                // Payments preview the payment voucher data source for the single current DocKey.
                ReportTool.PreviewReport("Payment Voucher",
                    cashBookReportCommand.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { myCashBook.DocKey }),
                    myDBSetting, e.DefaultReport, false, BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
            }
            #endregion
        }

        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // Uses the same two-step check as preview, with print rights and the print prompt.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PRINT", true))
                return;
            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myCashBook.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PromptForPrintPrintedDocument)))
                    return;
            }

            CashBookReportCommand cashBookReportCommand = CashBookReportCommand.Create(myCashBook.Command.DBSetting, new CashBookReportCriteria(myCashBook.Command.DBSetting));

            #region cash receipt
            if (myCashBook.DocType == CashBookType.CashReceipt)
            {
                // Unlike preview, printing runs no script events and attaches no check-before
                // handlers. Print counts are still tied to the CB table.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.ReceiptVoucher, ""), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                reportInfo.UpdatePrintCountTableName = "CB";
                reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(myCashBook.DocKey, myDBSetting, CashBookType.CashReceipt);

                ReportTool.PrintReport("Official Receipt",
                    cashBookReportCommand.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { myCashBook.DocKey }), 
                    myDBSetting, e.DefaultReport, BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
            }
            #endregion

            #region cash Payment
            else if (myCashBook.DocType == CashBookType.CashPayment)
            {
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, ""), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                reportInfo.UpdatePrintCountTableName = "CB";
                reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(myCashBook.DocKey, myDBSetting, CashBookType.CashPayment);

                ReportTool.PrintReport("Payment Voucher",
                    cashBookReportCommand.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { myCashBook.DocKey }),
                    myDBSetting, e.DefaultReport, BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
            }
            #endregion
        }

        /// <summary>
        /// Applies a rate picked from the lookup, rounded by the decimal setting's currency-rate
        /// rule. It is ignored when nothing is picked or the document is in local currency.
        /// </summary>
        private void luEdtCurrencyRate_EditValueChanged(object sender, EventArgs e)
        {
            if (luEdtCurrencyRate.EditValue != null && myCashBook.CurrencyCode != myCashBook.Command.LocalCurrencyCode)
            {
                myCashBook.CurrencyRate = ((BaseDecimalSetting)myDecimalSetting).RoundCurrencyRate(luEdtCurrencyRate.EditValue);
            }
        }

        /// <summary>
        /// The rate lookup is visible only for a foreign currency on an editable document. Its list
        /// is filtered to the document currency, from the sales builder for receipts and the
        /// purchase builder for other types.
        /// </summary>
        private void ControlCurrencyRateLookupEdit()
        {
            if (myCashBook == null || myCashBook.CurrencyCode == DBNull.Value)
                return;
            luEdtCurrencyRate.Visible = (myCashBook.CurrencyCode != myCashBook.Command.LocalCurrencyCode) && !(myCashBook.Action == CashBookAction.View);
            if (myCashBook.DocType == CashBookType.CashReceipt)
                mySalesCurrencyRateLookupEditBuilder.FilterCurrency(myCashBook.CurrencyCode);
            else
                myPurchaseCurrencyRateLookupEditBuilder.FilterCurrency(myCashBook.CurrencyCode);
        }

        private void lookUpEdtCurrencyCode_Validated(object sender, EventArgs e)
        {
            if (myCashBook == null)
                return;
            // Read-only states are set first, then lookup visibility and filtering follow the
            // newly validated currency.
            SetCurrencyRateReadControl();
            ControlCurrencyRateLookupEdit();
        }

        private void SetCurrencyRateReadControl()
        {
            if (lookUpEdtCurrencyCode == null)
                return;
            // The rate is fixed when the chosen currency is local, and the tax rate is fixed when
            // it equals the tax base currency. The comparison uses the editor's display text.
            textEdtCurrencyRate.Properties.ReadOnly = lookUpEdtCurrencyCode.Text == myCashBook.Command.LocalCurrencyCode;
            textEdtToTaxCurrencyRate.Properties.ReadOnly = (lookUpEdtCurrencyCode.Text == myCashBook.Command.myTaxBaseCurrencyCode);
        }

        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (myCashBook != null)
            {
                // The chosen format name is stored on the document before the caption is rebuilt,
                // so the caption reflects the new format.
                myCashBook.DocNoFormatName = luEdtDocNoFormat.Text;
            }
            SetWindowCaption();
        }

        private void repositoryItemMRUEditDescription_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+B copies the deal-with editor's value into the description cell being edited.
            // It works only on an editable document, and Handled stops further processing of the
            // key.
            if (myCashBook != null && myCashBook.Action != CashBookAction.View
                && e.Control && e.KeyCode == Keys.B)
            {
                DevExpress.XtraEditors.MRUEdit edit = (DevExpress.XtraEditors.MRUEdit)sender;
                if (edit != null)
                    edit.EditValue = mruEditDealWith.EditValue;

                e.Handled = true;
            }
        }

        private void barBtnViewPostingDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Commits pending edits so the posting shown matches what is on screen.
            AcceptEdit();
            string faDocNo;
            string glType;
            if (myIsCashPayment)
            {
                // The GL document number is the localized type prefix followed by DocNo, with type
                // PV for payments and OR for receipts.
                faDocNo = Localizer.GetString(CashBookStringId.Code_CashPayment) + myCashBook.DocNo;
                glType = "PV";
            }
            else
            {
                faDocNo = Localizer.GetString(CashBookStringId.Code_CashReceipt) + myCashBook.DocNo;
                glType = "OR";
            }
            CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails frm;
            // View mode loads the posted transactions by DocKey. New or edited documents show GL
            // transactions computed from the current in-memory dataset.
            if (myCashBook.Action == CashBookAction.View)
                frm = new AccountBalanceInquiry.FormTransactionDetails(myDBSetting, faDocNo, glType, myCashBook.DocKey);
            else
                frm = new AccountBalanceInquiry.FormTransactionDetails(myDBSetting, faDocNo, myCashBook.Command.GetGLTrans(myCashBook.CashBookDataSet, myDBSetting));
            try
            {
                frm.ShowDialog(this);
            }
            finally
            {
                frm.Dispose();
            }
        }

        private void lookUpEdtCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            // BeginInvoke needs a window handle, so nothing runs before the handle exists.
            if (IsHandleCreated)
            {
                //So that the DocumentDataEntityUtils can sync the value changed by EditValueChanged event
                this.lookUpEdtCurrencyCode.DoValidate();

                // Committing the bound row is posted to run after this event finishes, so it sees
                // the value the validation has just set.
                BeginInvoke(new System.Windows.Forms.MethodInvoker(EndCurrentEdit));
            }
        }

        /// <summary>
        /// Commits any pending edit on the master table's binding and refreshes the bound controls.
        /// It does nothing when no document is loaded.
        /// </summary>
        private void EndCurrentEdit()
        {
            if (myCashBook == null)
                return;
            CurrencyManager binding = (CurrencyManager)this.BindingContext[myCashBook.DataTableMaster];
            if (binding != null)
            {
                binding.EndCurrentEdit();
                binding.Refresh();
            }
        }

        private void txtEdtDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Because && binds tighter than ||, the test is (Ctrl+Down) or F4, so F4 opens the
            // format popup with or without modifiers.
            if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4)
            {
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Payment rows whose bank transaction has been reconciled, found by the row's DtlKey, are
        /// drawn in red text.
        /// </summary>
        private void gridViewPayment_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow dr = ((GridView)sender).GetDataRow(e.RowHandle);
            if (dr != null && myBankTransCommand.HasBankTransactionReconciled(Convert.ToInt64(dr["DtlKey"])))
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }

        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            // Commits the checkbox value to the master row at once, without waiting for focus to
            // leave the control.
            EndCurrentEdit();
        }

        private void barBtnShowTaxSummary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Shows the tax summary built from the current master and detail tables, with the cash
            // book as the caller type.
            FormTaxSummary.ShowTaxSummary(this, myDBSetting, myCashBook.DataTableMaster, myCashBook.DataTableDetail, null, TaxSummaryCallerType.CashBook);
        }

        private void viewSourceButton_Click(object sender, EventArgs e)
        {
            // Opens the source POS posting only when a posting key greater than zero is set.
            if (myPosPostingDocKey > 0)
            {
                AccountingDocumentDispatcher.Open(myDBSetting, "PosPosting", myPosPostingDocKey, true);
            }
        }

        private void sbtnIGFromAPInvoice_Click(object sender, EventArgs e)
        {
            // Runs only with auto imported goods on and only for new or edited documents.
            if (!enableAutoIG)
                return;
            if (myCashBook.Action == CashBookAction.New || myCashBook.Action == CashBookAction.Edit)
            {
                using (FormCashBookImportedGoodsSearch frm = new FormCashBookImportedGoodsSearch(myCashBook))
                {
                    frm.ShowDialog(this);
                    if (frm.DialogResult == DialogResult.OK)
                    {

                        // The search dialog returns the selected invoice lines, together with the
                        // account, tax type and custom charge to use for the new detail line.
                        DataTable dtAPInvoice = frm.SelectedPIDataTable;
                        string accNo = frm.AccNo;
                        string taxType = frm.TaxType;
                        decimal customCharge = frm.CustomCharge;
                        if (dtAPInvoice == null)
                            return;

                        if (dtAPInvoice.Rows.Count > 0)
                        {
                            // Pending grid edits are committed before a new detail row is added.
                            GridViewUtils.UpdateData(this.gridViewCashBookDetail);
                            // One detail line carries the custom charge, and each selected invoice
                            // line becomes one imported-goods child holding its LocalSubTotal. For
                            // example, lines of 1000 and 500 with a custom charge of 150 give one
                            // detail of 150 with two children of 1000 and 500.
                            CashBookDetail detail = myCashBook.AddDetail();
                            detail.AccNo = accNo;
                            detail.Amount = customCharge;
                            detail.TaxType = taxType;
                            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gridViewCashBookDetail, detail.Seq);
                            //add ig for selected ap invoice

                            foreach (DataRow drAP in dtAPInvoice.Select("", "DocKey, Seq"))
                            {
                                CashBookDetailImportedGoods detailIG = myCashBook.AddImportedGoodsDetail(detail.DtlKey, Convert.ToInt64(drAP["SourceDtlKey"]), drAP["SourceDtlType"].ToString());
                                detailIG.TaxableAmount = Convert.ToDecimal(drAP["LocalSubTotal"]);
                            }

                            // The refresh shows the new child rows, and expanding the focused
                            // row's relation displays them under the new detail.
                            gridViewCashBookDetail.RefreshData();
                            gridViewCashBookDetail.ExpandMasterRow(gridViewCashBookDetail.FocusedRowHandle, "ImportedGoodsDetailRelationship");

                        }
                    }
                }
            }

        }

        /// <summary>
        /// Opens the tax date setting from the bar item.
        /// </summary>
        private void iSetTaxDate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetTaxDateForm();
        }
    }
}
