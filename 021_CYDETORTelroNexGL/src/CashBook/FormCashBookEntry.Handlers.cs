/*
 * Handles the cash book entry form's events by calling into the current document in myCashBook and
 * its Command object, then refreshing controls to match. Changing the payment method starts a
 * worker thread that looks up that account's bank balance and posts the result back to the UI
 * thread with BeginInvoke. The undo handlers restore states captured by the master, detail and
 * payment undo helpers, and capture is paused while code adds a payment row itself. After a
 * successful Save the form either loads a fresh document of the same type or closes. Temp-document
 * saving and deletion share a counter that makes overlapping saves return early. Preview and print
 * check access rights and pass a receipt or voucher data source to the report tool.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.GL.CashBook
{
    public partial class FormCashBookEntry : XtraForm
    {

        /// <summary>
        /// Creates a new cash receipt filled from the current document's data set and opens it in
        /// its own entry form; it needs the GL_CB_NEW right, and an AppException is shown as a
        /// message instead of propagating.
        /// </summary>
        private void barItemCopyToReceiptVoucher_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_NEW", this))
                {
                    return;
                }

                CashBook newCashBook = myCashBook.Command.AddNew(CashBookType.CashReceipt);

                // AddNew can return null, and then no form is opened.
                if (newCashBook != null)
                {
                    newCashBook.ImportFromDataSet(myCashBook.CashBookDataSet, true);
                    FormCashBookCmd.StartEntryForm(newCashBook);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void sbtnAddPayment_Click(object sender, EventArgs e)
        {
            AddNewPayment();
        }

        private void sbtnDeletePayment_Click(object sender, EventArgs e)
        {
            // Removes whichever rows are currently selected in the payment grid.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(this.gridViewPayment);
        }

        /// <summary>
        /// Adds one payment detail row and focuses it, recording the result as a single undo step.
        /// </summary>
        private void AddNewPayment()
        {
            // Commits any cell edit still open in the payment grid so its value reaches the data
            // before the new row is added.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);
            
            // Pauses undo capture so that inserting and focusing the row do not each record a
            // separate state.
            myPaymentDetailRecordUndo.PauseCapture();
            try
            {
                //create new payment detail
                CashBookPaymentDetail paymentDetail = myCashBook.AddPaymentDetail();
                
                //select newly added record
                CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gridViewPayment, paymentDetail.Seq);
            }
            finally
            {
                // Resuming in finally means an exception from AddPaymentDetail cannot leave
                // capture paused.
                myPaymentDetailRecordUndo.ResumeCapture();

                // State is saved only if capture is no longer paused after resuming, so when an
                // outer caller had also paused capture, that caller decides when the snapshot is
                // taken.
                if (myPaymentDetailRecordUndo.IsPauseCapture() == false)
                {
                    myPaymentDetailRecordUndo.SaveState();
                }
            }
        }

        private void gridViewPayment_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Field names are compared ignoring case. An IsRCHQ change recomputes the RCHQ amount
            // column's visibility, and a PaymentMethod change refreshes the balance label for the
            // new method.
            if (string.Compare(e.Column.FieldName, "IsRCHQ", true) == 0)
            {
                TurnRCHQAmountColumnVisibility();
            }

            else if (string.Compare(e.Column.FieldName, "PaymentMethod", true) == 0)
            {
                ShowCurrentBankAccountBalance(e.Value.ToString());
            }
        }

        /// <summary>
        /// Shows colRCHQAmount when at least one payment row has IsRCHQ set and hides it otherwise.
        /// </summary>
        private void TurnRCHQAmountColumnVisibility()
        {
            int rowCount = gridViewPayment.RowCount;
            bool isRCHQ = false;

            // Every row is scanned even after a match; the result only records whether any row was
            // true, so rows false, true, false give isRCHQ true.
            for (int i = 0; i < rowCount; i++)
            {
                if (CYDETOR.Data.Convert.TextToBoolean(gridViewPayment.GetRowCellValue(i, gridColumnIsRCHQ).ToString())) 
                {
                    isRCHQ = true;
                }
            }

            if (isRCHQ)
            {
                // Using the detail grid's visible column count as the index places the column
                // after those already shown; an index of -1 hides it.
                colRCHQAmount.VisibleIndex = gridViewCashBookDetail.VisibleColumns.Count;
            }
            else
            {
                colRCHQAmount.VisibleIndex = -1;
            }
        }

        private void gridViewCashBookDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SetDetailButtonState();
        }

        private void gridViewPayment_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Delete is enabled only when the payment grid has rows and the document is not in
            // view mode.
            bool enable = gridViewPayment.RowCount > 0;
            sbtnDeletePayment.Enabled = enable && (myCashBook.Action != CashBookAction.View);
            // GetDataRow returns null for a handle with no data row, for example when no row is
            // focused, and then the balance label is left unchanged.
            DataRow dataRow = gridViewPayment.GetDataRow(e.FocusedRowHandle);
            if (dataRow != null)
            {
                string paymentMethod = dataRow["PaymentMethod"].ToString();
                ShowCurrentBankAccountBalance(paymentMethod);
            }
        }

        /// <summary>
        /// An empty method hides the label. A user without the bank balance right gets no lookup,
        /// and the label keeps its current state.
        /// </summary>
        private void ShowCurrentBankAccountBalance(string paymentMethod)
        {
            if (paymentMethod.Length == 0)
            {
                labelBankBalance.Visible = false;
                return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_VIEW_BANK_BALANCE.ToString(), false))
            {
                return;
            }
            
            // A lookup thread from an earlier call is aborted only while it is in the Running
            // state, and any exception from Abort is ignored.
            if (myShowBankBalanceThread != null)
            {
                if (myShowBankBalanceThread.ThreadState == System.Threading.ThreadState.Running)
                {
                    try
                    {
                        myShowBankBalanceThread.Abort();
                    }
                    catch { }
                }
            }
            
            // Each call starts a new thread and passes it the payment method string as its
            // argument.
            myShowBankBalanceThread = new Thread(new ParameterizedThreadStart(CalculateAndShowCurrentBankAccountBalance));
            myShowBankBalanceThread.Start(paymentMethod);
        }

        /// <summary>
        /// Runs on the worker thread. It queries the balance through AccountBalanceHelper with
        /// myDBSetting and then hands the label update to the UI thread, because controls may only
        /// be changed from the thread that created them.
        /// </summary>
        private void CalculateAndShowCurrentBankAccountBalance(object data)
        {
            try
            {
                string paymentMethod = data.ToString();
                string bankBalance = AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, paymentMethod);
                Action a = new Action(
                    delegate
                    {
                        // A null balance hides the label instead of showing empty text.
                        if (bankBalance == null)
                        {
                            labelBankBalance.Visible = false;
                            return;
                        }

                        labelBankBalance.Text = bankBalance;
                        labelBankBalance.Visible = true;
                    }
                );
                // BeginInvoke queues the update without blocking this thread; exceptions from the
                // lookup or from BeginInvoke are swallowed by the catch below.
                this.BeginInvoke(a);
            }
            catch { }
        }

        /// <summary>
        /// Custom drawing for detail cells. AccNo cells show the stored account number, and the
        /// in-cell button is removed unless auto imported-goods mode is on and the row has
        /// imported-goods child rows.
        /// </summary>
        private void gridViewCashBookDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "AccNo")
            {
                DataRow dataRow = gridViewCashBookDetail.GetDataRow(e.RowHandle);
                if (dataRow != null)
                {
                    // Replaces the displayed text with the raw AccNo string from the row instead
                    // of the text the column's editor would produce.
                    e.DisplayText = dataRow["AccNo"].ToString();
                }
            }

            // With enableAutoIG on, a cell keeps its button only if its row has child rows through
            // ImportedGoodsDetailRelationship. With it off, every cell drawn here has its button
            // rectangle cleared.
            if (enableAutoIG)
            {
                // Reads the row from the view that raised the event rather than from
                // gridViewCashBookDetail directly.
                DataRow dataRow = (sender as DevExpress.XtraGrid.Views.Grid.GridView).GetDataRow(e.RowHandle);
                if (dataRow != null)
                {
                    DataRow[] childRows = dataRow.GetChildRows("ImportedGoodsDetailRelationship");
                    if (childRows.Length == 0)
                    {
                        (e.Cell as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo).CellButtonRect = Rectangle.Empty;
                        return;
                    }
                }
            }
            else
            {
                (e.Cell as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo).CellButtonRect = Rectangle.Empty;
            }
        }

        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // All three undo handlers do nothing in view mode.
            if (myCashBook.Action == CashBookAction.View)
            {
                return;
            }
            myMasterRecordUndo.Undo();
        }

        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myCashBook.Action == CashBookAction.View)
            {
                return;
            }

            // Keeps the current cursor so the finally block can restore it whatever Undo does.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // BeginUpdate suspends repainting, so restoring the detail rows redraws the grid
                // once at EndUpdate.
                gridViewCashBookDetail.BeginUpdate();
                myDetailRecordUndo.Undo();
                gridViewCashBookDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        private void sbtnPaymentUndo_Click(object sender, EventArgs e)
        {
            if (myCashBook.Action == CashBookAction.View)
            {
                return;
            }

            // Batches the payment grid repaint around the undo in the same way as the detail undo.
            gridViewPayment.BeginUpdate();
            myPaymentDetailRecordUndo.Undo();
            gridViewPayment.EndUpdate();
        }

        /// <summary>
        /// Selects all rows at the focused grid level. That is the master view when it has focus,
        /// otherwise the first detail view (level 0) under the focused master row, falling back to
        /// the master when that detail view is not open.
        /// </summary>
        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView parentView;
            if (myGridControl.FocusedView == gridViewCashBookDetail)
            {
                parentView = gridViewCashBookDetail;
            }
            else
            {
                parentView = gridViewCashBookDetail.GetDetailView(gridViewCashBookDetail.FocusedRowHandle, 0) as DevExpress.XtraGrid.Views.Grid.GridView;
                if (parentView == null)
                {
                    parentView = gridViewCashBookDetail;
                }
            }

            parentView.SelectAll();
            // Returns focus to the grid so the selection shows and keyboard actions apply to it.
            myGridControl.Focus();
        }

        /// <summary>
        /// Chooses the view the same way as select-all, then opens the range-set dialog on it.
        /// </summary>
        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView parentView;

            if (myGridControl.FocusedView == gridViewCashBookDetail)
            {
                parentView = gridViewCashBookDetail;
            }
            else
            {
                parentView = gridViewCashBookDetail.GetDetailView(gridViewCashBookDetail.FocusedRowHandle, 0) as DevExpress.XtraGrid.Views.Grid.GridView;
                if (parentView == null)
                {
                    parentView = gridViewCashBookDetail;
                }
            }

            // The tax mode is Purchase for cash payments and Sales otherwise. The last argument is
            // true when the chosen view is the nested detail view rather than the master grid.
            FormCashBookEntryRangeSet.RangeSet(this, parentView, myDBSetting,
                myCashBook.DocType == CashBookType.CashPayment ? Tax.TaxSupplyPurchase.Purchase : Tax.TaxSupplyPurchase.Sales,
                myCashBook.IsAllowRunTaxType,
                !(parentView == gridViewCashBookDetail));
        }

        private void gridViewCashBookDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Guards against selection events raised before a document is assigned.
            if (myCashBook == null)
            {
                return;
            }

            bool viewMode = myCashBook.Action == CashBookAction.View;
            // Range Set is enabled only outside view mode and when at least one master row is
            // selected.
            sbtnRangeSet.Enabled = !viewMode && gridViewCashBookDetail.SelectedRowsCount > 0;
        }

        private void iEditMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        private void iEditGridDescriptionMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The grid description MRU helper may be null, and then the click does nothing.
            if (myGridDescriptionMRUHelper != null)
            {
                myGridDescriptionMRUHelper.EditMRUItems();
            }
        }

        private void txtEdtDocNo_Validated(object sender, EventArgs e)
        {
            if (myCashBook == null)
            {
                return;
            }
            // A changed document number is reflected in the window caption.
            SetWindowCaption();
        }

        /// <summary>
        /// Runs the date-dependent refresh only when the date differs from the last one validated.
        /// That refresh covers tax-type editability, the tax date label, the caption, and the bank
        /// rates for the document currency and the tax base currency.
        /// </summary>
        private void dateEdtDate_Validated(object sender, EventArgs e)
        {
            if (myCashBook == null)
            {
                return;
            }

            // Validating an unchanged date returns here without fetching rates again, so a rate
            // the user typed is not replaced.
            if (myLastDocDate == (DateTime)myCashBook.DocDate)
            {
                return;
            }

            myLastDocDate = (DateTime)myCashBook.DocDate;

            if (myCashBook != null)
            {
                // The three tax-type columns are editable only when the document allows running
                // tax type and the user has SYS_BHV_DOC_TAX_TYPE. The AP-invoice import button
                // needs only non-view mode and the document flag, with no user right check.
                bool supportTaxType = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_DOC_TAX_TYPE.ToString());

                gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && supportTaxType;
                colTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && supportTaxType;
                colIGTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && supportTaxType;
                sbtnIGFromAPInvoice.Enabled = (myCashBook.Action != CashBookAction.View && myCashBook.IsAllowRunTaxType);

                // The tax type's display name comes from the database registry and is inserted
                // into the tax date label.
                string taxTypeDisplayName = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.Misc.TaxTypeDisplayName());

                this.lblTaxDateDisplay.Visible = myCashBook.TaxDate.HasValue;
                if (myCashBook.TaxDate.HasValue)
                {
                    // The tax date is formatted day/month/year with the invariant culture, so the
                    // label reads the same under any user locale.
                    this.lblTaxDateDisplay.Text = Localizer.GetString(CashBookStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myCashBook.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            SetWindowCaption();

            // For a foreign currency, uses the bank sell rate for payments and the bank buy rate
            // for receipts at the document date. A result of zero or less, meaning no rate found,
            // leaves the existing rate unchanged.
            if ((string)myCashBook.CurrencyCode != myCashBook.Command.LocalCurrencyCode)
            {
                CYDETOR.TelroNex.Common.Currency currency = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting);
                decimal bankRate;
                if (myCashBook.DocType == CashBookType.CashPayment)
                {
                    bankRate = currency.GetBankSellRate((string)myCashBook.CurrencyCode, (DateTime)myCashBook.DocDate);
                }
                else
                {
                    bankRate = currency.GetBankBuyRate((string)myCashBook.CurrencyCode, (DateTime)myCashBook.DocDate);
                }

                if (bankRate > 0)
                {
                    myCashBook.CurrencyRate = bankRate;
                }
            }

            // When the tax base currency is not the local currency, ToTaxCurrencyRate is refreshed
            // the same way from currency-to-currency rates, again keeping the old value for a
            // non-positive result.
            if (myCashBook.Command.myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
            {
                CYDETOR.TelroNex.Common.Currency currency = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting);
                decimal bankRate;
                if (myCashBook.DocType == CashBookType.CashPayment)
                {
                    bankRate = currency.GetBankSellCurrencyToCurrency((string)myCashBook.CurrencyCode, myCashBook.Command.myTaxBaseCurrencyCode, (DateTime)myCashBook.DocDate);
                }
                else
                {
                    bankRate = currency.GetBankBuyCurrencyToCurrency((string)myCashBook.CurrencyCode, myCashBook.Command.myTaxBaseCurrencyCode, (DateTime)myCashBook.DocDate);
                }

                if (bankRate > 0)
                {
                    myCashBook.ToTaxCurrencyRate = bankRate;
                }
            }
        }

        /// <summary>
        /// Works with the CloseUp handler below. An accepted popup sets the flag, and the next
        /// value change posts the grid edit at once and clears the flag. A value picked from the
        /// list reaches the row immediately, while typed text is not posted on each change.
        /// </summary>
        private void repositoryItemLookUpEditAccNo_EditValueChanged(object sender, EventArgs e)
        {
            if (myAccNoFromPopup)
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewCashBookDetail);
                myAccNoFromPopup = false;
            }
        }

        private void repositoryItemLookUpEditPaymentMethod_EditValueChanged(object sender, EventArgs e)
        {
            if (myPaymentMethodFromPopup)
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);
                myPaymentMethodFromPopup = false;
            }
        }

        /// <summary>
        /// Only an accepted close sets the flag; a cancelled popup leaves both the value and the
        /// flag unchanged.
        /// </summary>
        private void repositoryItemLookUpEditAccNo_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue)
            {
                myAccNoFromPopup = true;
            }
        }

        private void repositoryItemLookUpEditPaymentMethod_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue)
            {
                myPaymentMethodFromPopup = true;
            }
        }

        private void panel6_Resize(object sender, EventArgs e)
        {
            // Centres lblPayment in panel6. Shifting right by one halves the spare width, so a
            // 300-wide panel and a 100-wide label give Left 100.
            lblPayment.Left = (panel6.Width - lblPayment.Width) >> 1;
        }

        private void FormCashBookEntry_Deactivate(object sender, EventArgs e)
        {
            // Records that the form has lost activation at least once.
            myHasDeactivated = true;
        }

        /// <summary>
        /// On a successful save the form moves to the next document or closes. On failure, setting
        /// DialogResult to None stops a modally shown form from closing.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Save))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                base.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            // Same flow as Save, with the save-and-preview action.
            if (Save(SaveDocumentAction.SaveAndPreview))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                base.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            // Same flow as Save, with the save-and-print action.
            if (Save(SaveDocumentAction.SaveAndPrint))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                base.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// When the next-record box is visible and checked, the form replaces its document with a
        /// new one of the same type and focuses the first control. Otherwise, or when AddNew
        /// returns null, the form closes.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (myCashBook == null)
            {
                return;
            }

            if (chkedtNextRecord.Visible && chkedtNextRecord.Checked)
            {
                //create new CashBook document
                CashBook newCashBookDocument = myCashBook.Command.AddNew(myCashBook.DocType);

                if (newCashBookDocument != null)
                {
                    SetCashBook(newCashBookDocument);
                    FocusFirstControl();
                    return;
                }
            }

            Close();
        }

        private void barShowRCHQCols_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The toggle shows or hides the IsRCHQ and RCHQ date columns together.
            ShowRCHQCols(barShowRCHQCols.Checked);
        }

        private void ShowRCHQCols(bool show)
        {
            gridColumnIsRCHQ.Visible = show;
            gridColumnRCHQDate.Visible = show;
        }

        /// <summary>
        /// Saves a temporary copy with the given reason and returns true. It returns false without
        /// saving while another temp save or delete is running, for example when an auto-save tick
        /// arrives during a KIV save. An exception from SaveToTempDocument propagates after the
        /// counter is restored.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
            {
                return false;
            }

            // lock(this) serialises threads, but the same thread may enter it again, so the
            // counter check above is what turns a nested call into an early false.
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myCashBook.SaveToTempDocument(saveReason);
                }
                finally
                {
                    // The guarded decrement keeps the counter from going below zero.
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes the temporary copy stored under this document's DocKey. The counter is raised
        /// meanwhile so a concurrent temp save returns early, and any failure from the delete is
        /// ignored.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(myDBSetting, myCashBook.DocKey);
                }
                catch
                { }
                finally
                {
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
        }

        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Commits pending edits so the temp copy includes them.
            this.AcceptEdit();
            try
            {
                // A save skipped because another temp operation is running leaves the form open,
                // and mySaveInKIV stays unchanged.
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

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-saves only while the form is visible, the document is not in view mode and
            // auto-save is enabled in TempDocumentSetting. Skipped saves and exceptions are
            // ignored so that later ticks still run.
            if (this.Visible && myCashBook.Action != CashBookAction.View && CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch { }
            }
        }

        /// <summary>
        /// First and Last load by absolute position, while Prev and Next move relative to the
        /// current DocNo. Other button types, a null result at either end, or an AppException
        /// (which is shown) keep the current document.
        /// </summary>
        private void navigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            CashBook loadDocument = null;
            try
            {
                if (e.ButtonType == NavigatorButtonType.First)
                {
                    loadDocument = myCashBook.Command.ViewFirst();
                }
                else if (e.ButtonType == NavigatorButtonType.Prev)
                {
                    loadDocument = myCashBook.Command.ViewPrev(myCashBook.DocNo);
                }
                else if (e.ButtonType == NavigatorButtonType.Next)
                {
                    loadDocument = myCashBook.Command.ViewNext(myCashBook.DocNo);
                }
                else if (e.ButtonType == NavigatorButtonType.Last)
                {
                    loadDocument = myCashBook.Command.ViewLast();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            if (loadDocument != null)
            {
                SetCashBook(loadDocument);
            }
        }

        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            // Preview requires GL_CB_DOC_REPORT_PREVIEW. If the printed-document policy is on and
            // the document has been printed before, GL_CB_PRINTED_PREVIEW is also checked.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PREVIEW", true))
            {
                return;
            }

            if ((SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && (myCashBook.PrintCount > 0))
                && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Parameter_SkippingReprintPreview)))
            {
                return;
            }

            CashBookReportCommand cmd = CashBookReportCommand.Create(myCashBook.Command.DBSetting, new CashBookReportCriteria(myCashBook.Command.DBSetting));
            // Receipts preview as an official receipt and payments as a payment voucher; any other
            // document type previews nothing.
            if (myCashBook.DocType == CashBookType.CashReceipt)
            {
                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CashBookString.ReceiptVoucher, myCashBook.DocNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                reportInfo.UpdatePrintCountTableName = "CB";
                // Printing or exporting from the preview window goes through CheckBeforePrint and
                // CheckBeforeExport.
                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
                reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(myCashBook.DocKey, myDBSetting, CashBookType.CashReceipt);
                BeforePreviewDocumentEventArgs pr = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                // The BeforePreviewDocument hook runs first on the form's script object and then
                // on the document's, with the same argument object. The second call therefore sees
                // any changes made by the first, and the object is passed on through
                // reportInfo.Tag.
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { pr.GetType() }, new object[] { pr });
                myCashBook.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { pr.GetType() }, new object[] { pr });
                reportInfo.Tag = pr;

                // The data source is built for this document's key only.
                CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Official Receipt", cmd.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { myCashBook.DocKey })
                    , myDBSetting, e.DefaultReport,
                    false, CYDETOR.TelroNex.BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
            }
            else if (myCashBook.DocType == CashBookType.CashPayment)
            {
                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, myCashBook.DocNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                reportInfo.UpdatePrintCountTableName = "CB";
                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
                reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(myCashBook.DocKey, myDBSetting, CashBookType.CashPayment);
                BeforePreviewDocumentEventArgs pr = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { pr.GetType() }, new object[] { pr });
                myCashBook.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { pr.GetType() }, new object[] { pr });
                reportInfo.Tag = pr;

                CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Payment Voucher", cmd.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { myCashBook.DocKey })
                    , myDBSetting, e.DefaultReport,
                    false, CYDETOR.TelroNex.BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
            }
        }

        private void printButton_Print(object sender, PrintEventArgs e)
        {
            // Uses the same two-step access check as preview, with the print rights. Unlike
            // preview, it attaches no check-before handlers and runs no script hooks.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PRINT", true))
            {
                return;
            }

            if ((SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && (myCashBook.PrintCount > 0))
                && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Parameter_SkippingReprintPrint)))
            {
                return;
            }

            CashBookReportCommand cmd = CashBookReportCommand.Create(myCashBook.Command.DBSetting, new CashBookReportCriteria(myCashBook.Command.DBSetting));
            if (myCashBook.DocType == CashBookType.CashReceipt)
            {
                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CashBookString.ReceiptVoucher, myCashBook.DocNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                reportInfo.UpdatePrintCountTableName = "CB";
                reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(myCashBook.DocKey, myDBSetting, CashBookType.CashReceipt);

                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Official Receipt", cmd.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { myCashBook.DocKey })
                    , myDBSetting, e.DefaultReport, 
                    CYDETOR.TelroNex.BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
            }
            else if (myCashBook.DocType == CashBookType.CashPayment)
            {
                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, myCashBook.DocNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                reportInfo.UpdatePrintCountTableName = "CB";
                reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(myCashBook.DocKey, myDBSetting, CashBookType.CashPayment);

                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Payment Voucher", cmd.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { myCashBook.DocKey })
                    , myDBSetting, e.DefaultReport, 
                    CYDETOR.TelroNex.BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
            }
        }

        private void luEdtCurrencyRate_EditValueChanged(object sender, EventArgs e)
        {
            // A rate chosen from the lookup is rounded with the decimal settings and applied only
            // for a foreign-currency document; a local-currency document keeps its rate.
            if (luEdtCurrencyRate.EditValue != null)
            {
                if ((string)myCashBook.CurrencyCode != myCashBook.Command.LocalCurrencyCode)
                {
                    myCashBook.CurrencyRate = myDecimalSetting.RoundCurrencyRate(luEdtCurrencyRate.EditValue);
                }
            }
        }

        /// <summary>
        /// Shows the rate lookup only for a foreign currency outside view mode. Its list is
        /// filtered to the document currency, using the sales builder for receipts and the purchase
        /// builder for payments.
        /// </summary>
        private void ControlCurrencyRateLookupEdit()
        {
            if (myCashBook == null || myCashBook.CurrencyCode == null)
            {
                return;
            }

            luEdtCurrencyRate.Visible = (string)myCashBook.CurrencyCode != myCashBook.Command.LocalCurrencyCode
                && myCashBook.Action != CashBookAction.View;

            if (myCashBook.DocType == CashBookType.CashReceipt)
            {
                mySalesCurrencyRateLookupEditBuilder.FilterCurrency((string)myCashBook.CurrencyCode);
            }
            else
            {
                myPurchaseCurrencyRateLookupEditBuilder.FilterCurrency((string)myCashBook.CurrencyCode);
            }
        }

        private void lookUpEdtCurrencyCode_Validated(object sender, EventArgs e)
        {
            if (myCashBook == null)
            {
                return;
            }

            // Once the currency is validated, the read-only state of both rate boxes and the rate
            // lookup are refreshed.
            SetCurrencyRateReadControl();
            ControlCurrencyRateLookupEdit();
        }

        private void SetCurrencyRateReadControl()
        {
            if (lookUpEdtCurrencyCode == null)
                return;

            // Both checks compare the currency editor's displayed text, not the document field.
            // The rate box is read-only for the local currency, and the tax rate box is read-only
            // for the tax base currency.
            this.textEdtCurrencyRate.Properties.ReadOnly = (lookUpEdtCurrencyCode.Text == myCashBook.Command.LocalCurrencyCode);
            this.textEdtToTaxCurrencyRate.Properties.ReadOnly = (lookUpEdtCurrencyCode.Text == myCashBook.Command.myTaxBaseCurrencyCode);
        }

        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (myCashBook != null)
            {
                // Stores the chosen format name. The caption is refreshed even when no document is
                // set.
                myCashBook.DocNoFormatName = luEdtDocNoFormat.Text;
            }
            SetWindowCaption();
        }

        private void repositoryItemMRUEditDescription_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+B in a description cell copies the Deal With editor's value into that cell.
            // Marking the key as handled stops further processing of it.
            if (myCashBook != null && myCashBook.Action != CashBookAction.View && e.Control && e.KeyCode == Keys.B)
            {
                DevExpress.XtraEditors.MRUEdit edit = (DevExpress.XtraEditors.MRUEdit)sender;
                if (edit != null)
                {
                    edit.EditValue = mruEditDealWith.EditValue;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Commits pending edits before building the posting view. The title is a localized prefix
        /// plus DocNo, and the sub document type is PV for payments and OR for receipts.
        /// </summary>
        private void barBtnViewPostingDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.AcceptEdit();

            string transactionType;
            string subDocType;
            if (myIsCashPayment)
            {
                transactionType = Localizer.GetString(CashBookStringId.Code_CashPayment) + myCashBook.DocNo;
                subDocType = "PV";
            }
            else
            {
                transactionType = Localizer.GetString(CashBookStringId.Code_CashReceipt) + myCashBook.DocNo;
                subDocType = "OR";
            }

            CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails form;
            // In view mode the dialog loads the posted entries by DocKey. In the other modes it
            // receives GL transactions computed from the current data set, so unsaved changes are
            // included.
            if (myCashBook.Action == CashBookAction.View)
            {
                form = new CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails(myDBSetting, transactionType, subDocType, myCashBook.DocKey);
            }
            else
            {
                form = new CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails(myDBSetting, transactionType, myCashBook.Command.GetGLTrans(myCashBook.CashBookDataSet, myDBSetting));
            }
            
            try
            {
                form.ShowDialog(this);
            }
            finally
            {
                // The dialog is disposed in finally, even if ShowDialog throws.
                form.Dispose();
            }
        }

        private void lookUpEdtCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            // Validates the currency at once, then defers EndCurrentEdit with BeginInvoke so it
            // runs after the current event handling finishes. BeginInvoke needs a window handle,
            // hence the IsHandleCreated guard.
            if (IsHandleCreated)
            {
                this.lookUpEdtCurrencyCode.DoValidate();
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(EndCurrentEdit));
            }
        }

        private void EndCurrentEdit()
        {
            if (myCashBook == null)
            {
                return;
            }

            // This CurrencyManager is the WinForms binding manager for the master table.
            // EndCurrentEdit pushes bound control values into the current row, and Refresh makes
            // bound controls read the data again.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[myCashBook.DataTableMaster];
            if (cm != null)
            {
                cm.EndCurrentEdit();
                cm.Refresh();
            }
        }

        private void txtEdtDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the number format dropdown and moves focus to it when it is
            // visible. Otherwise the key passes through.
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }
    }
}
