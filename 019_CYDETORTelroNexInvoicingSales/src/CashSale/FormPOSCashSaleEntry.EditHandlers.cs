/*
 * Handles user actions on the cash sale entry form: header edits, item lookup, undo buttons,
 * indent and font tools, drag-and-drop and clipboard transfer of documents and details, closing,
 * and keyboard shortcuts. Most handlers return early when myCashSale is null or when the document
 * is only being viewed (Action.View), so nothing is changed in that state. Before copying,
 * dragging or pasting, pending edits are committed with EndDocumentEdit or EndGridEdit, and a
 * false result aborts the action. Many document changes go through ExecuteWithPauseUndo instead of
 * being called directly. When the document is drag-dropped, the dropped payload is first stored in
 * a field, because the method passed to ExecuteWithPauseUndo takes no arguments and reads that
 * field.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.POS;
using CYDETOR.TelroNex.WinForms;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// Represents the form that contains Cash Sale details.
    /// </summary>
    public partial class FormPOSCashSaleEntry : XtraForm
    {
        #region Event Handlers

        /// <summary>
        /// Refreshes settings that depend on the document date. It copies IsAllowRunTaxType into
        /// the form's field and shows the tax-date label only when the document has a TaxDate. It
        /// then replays the focused-row handler for the current row. The window caption is
        /// refreshed even when no document is loaded.
        /// </summary>
        private void dateEditDocDate_Validated(object sender, EventArgs e)
        {
            if (myCashSale != null)
            {
                myIsAllowRunTaxType = myCashSale.IsAllowRunTaxType;

                lblTaxDateDisplay.Visible = myCashSale.TaxDate.HasValue;
                if (myCashSale.TaxDate.HasValue)
                {
                    // The tax date uses a fixed day/month/year pattern with the invariant culture.
                    // Day and month always have two digits, and the text does not change with the
                    // machine's regional settings.
                    lblTaxDateDisplay.Text = Localizer.GetString(CashSaleStringId.Code_TaxDateDisplay, myCashSaleCommand.TaxTypeDisplayName,
                        ((DateTime)myCashSale.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }

                // The same handle is passed as both the previous and the new focused row. This
                // re-runs whatever gvDetail_FocusedRowChanged recalculates for the current row
                // under the new date, without moving the focus.
                gvDetail_FocusedRowChanged(gvDetail,
                    new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }

            WindowCaptionAdjustment();
        }

        /// <summary>
        /// When myIsGetItemData is set, the grid edit is committed once and the flag is cleared, so
        /// only the change that raised the flag triggers a commit. The focused row's Description
        /// and UnitPrice are then handed to SetItemDescAndUnitPrice.
        /// </summary>
        private void repositoryItemLookUpEdit_ItemCode_EditValueChanged(object sender, EventArgs e)
        {
            if (myIsGetItemData)
            {
                EndGridEdit();
                myIsGetItemData = false;
            }

            // Negative row handles in the grid belong to rows without a data row, such as group or
            // new-item rows, so only real data rows are read.
            if (gvDetail.FocusedRowHandle >= 0)
            {
                DataRow dataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
                if (dataRow != null)
                {
                    SetItemDescAndUnitPrice(dataRow["Description"], dataRow["UnitPrice"]);
                }
            }
        }

        private void barBtnItem_ApplyAddress_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the address dialog on the document's master row. A document must already be
            // loaded, because myCashSale is not null-checked here.
            FormApplyAddress.ShowFormToApplyAddress(this, myDBSetting, myCashSale.MasterRow, true);
        }

        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            // Stores the display text of the selected format, not its edit value, and then
            // refreshes the caption so it can reflect the new format.
            if (myCashSale != null) { myCashSale.DocNoFormatName = luEdtDocNoFormat.Text; }

            WindowCaptionAdjustment();
        }

        /// <summary>
        /// On a currency change, the rate controls are re-enabled as needed and both currency
        /// lookup builders are filtered. The filter value is the CurrencyCode column of the
        /// selected debtor, not the new currency text. A null or DBNull value filters with an empty
        /// string.
        /// </summary>
        private void textEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            if (myCashSale == null) { return; }

            AutoEnableCurrencyRateControl();

            if (myPurchaseCurrencyLookupEditBuilder != null)
            {
                object value = lookUpEditDebtorCode.GetColumnValue("CurrencyCode");
                if (value == null || value == System.DBNull.Value)
                    myPurchaseCurrencyLookupEditBuilder.FilterCurrency("");
                else
                    myPurchaseCurrencyLookupEditBuilder.FilterCurrency(value.ToString());
            }

            if (mySalesCurrencyLookupEditBuilder != null)
            {
                object value = lookUpEditDebtorCode.GetColumnValue("CurrencyCode");
                if (value == null || value == System.DBNull.Value)
                    mySalesCurrencyLookupEditBuilder.FilterCurrency("");
                else
                    mySalesCurrencyLookupEditBuilder.FilterCurrency(value.ToString());
            }

            // The tax currency rate is read-only exactly when the document currency equals the tax
            // base currency. For example, if both codes are the same, the user cannot edit the
            // rate. If they differ, the rate stays editable.
            calcEditToTaxCurrencyRate.Properties.ReadOnly = myCashSaleCommand.TaxBaseCurrencyCode == myCashSale.CurrencyCode;
        }

        /// <summary>
        /// Stops the debtor list from opening while the document forbids changing its master
        /// account. The user sees an information message instead, so a different debtor cannot be
        /// picked.
        /// </summary>
        private void lookUpEditDebtorCode_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myCashSale == null) { return; }

            if (!myCashSale.CanChangeMasterAccountNo())
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_UnableChange));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Toggles between the footer and the instant-info inquiry control, creating the control on
        /// first use. The footer panel, the outstanding label and the outstanding editor are shown
        /// exactly when the inquiry control is hidden. The splitter is shown only alongside the
        /// inquiry control.
        /// </summary>
        private void simpleButton_ShowInstantInfo_Click(object sender, EventArgs e)
        {
            if (myUCInquiry == null)
            {
                CreateUCInquiry();
            }
            myIsInstantInfoShown = !myIsInstantInfoShown;

            myUCInquiry.Visible = !myUCInquiry.Visible;
            bool b = !myUCInquiry.Visible;
            panelFooter_Right.Visible = b;
            lblOutstanding.Visible = b;
            edtOutstanding.Visible = b;

            splitterControl1.Visible = !b;

            // The tax currency rate layout is adjusted after the visibility changes above and
            // before the footer height is set below.
            ToTaxCurrencyRateAdjustment();

            if (myUCInquiry.Visible)
            {
                // While the inquiry control is shown, the footer uses a fixed height and the
                // button text offers a return to the footer. Hiding the control lets
                // FooterAdjustment set the height again and restores the instant-info text.
                panelFooter_Parent.Height = 156;
                sbtnShowInstantInfo.Text = Localizer.GetString(CashSaleStringId.Code_ShowFooter);
                ReloadInquiryUserControl();
            }
            else
            {
                FooterAdjustment();
                sbtnShowInstantInfo.Text = Localizer.GetString(CashSaleStringId.Code_ShowInstantInfo);
            }
        }

        /// <summary>
        /// Undoes the last master (header) change. It does nothing in View mode. It refuses with a
        /// message when the master account can no longer be changed, so the master undo is only
        /// applied while the account number is changeable.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myCashSale.Action == Action.View)
            {
                return;
            }

            if (!myCashSale.CanChangeMasterAccountNo())
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_NotAllowUndo));
                return;
            }

            myMasterRecordUndo.Undo();
        }

        private void iUndoDetail_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myCashSale.Action == Action.View)
            {
                return;
            }

            // BeginUpdate and EndUpdate bracket both undo steps, so the grid redraws once. The
            // finally block releases the grid even if an undo throws. When both detail and
            // package-detail changes can be undone, one click undoes both.
            gvDetail.BeginUpdate();
            try
            {
                if (myDetailRecordUndo.CanUndo)
                {
                    myDetailRecordUndo.Undo();
                }
                if (myPackageDetailRecordUndo.CanUndo)
                {
                    myPackageDetailRecordUndo.Undo();
                }
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            // Keeps the master undo menu item enabled exactly while the master undo has something
            // to undo.
            bbiUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            // The single undo button covers two undo stacks. It is enabled while either the detail
            // or the package-detail undo can undo.
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;
        }

        private void sbtnFontStyle_Click(object sender, EventArgs e)
        {
            // The preview form is reused across clicks and recreated only when none exists yet or
            // the previous one was closed and disposed.
            if (myFontStylePreviewForm == null || myFontStylePreviewForm.IsDisposed)
            {
                myFontStylePreviewForm = new FormFontStylePreview(myDBSetting, this.gvDetail);
            }
            // The callback is assigned again on every show, so a reused preview form also runs its
            // changes through this form's ExecuteWithPauseUndo.
            myFontStylePreviewForm.ExecuteWithPauseUndoEvent = this.ExecuteWithPauseUndo;
            myFontStylePreviewForm.Show();
        }

        private void simpleButton_IncIndent_Click(object sender, EventArgs e)
        {
            IncreaseIndent();
        }

        private void simpleButton_DecIndent_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(this.DecreaseIndent);
        }

        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(this.RangeSet);
        }

        /// <summary>
        /// Starts dragging the whole document from the header as a copy. If pending edits cannot be
        /// committed, no drag starts. The dragged data set is kept in myLastDragDataSet and wrapped
        /// in a DocumentCarrier.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (!EndDocumentEdit())
            {
                return;
            }
            myLastDragDataSet = myCashSale.DataSet;
            DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        /// <summary>
        /// The detail grid accepts only a ConsignmentCarrierCollection, and only as a copy. Any
        /// other payload shows the no-drop cursor.
        /// </summary>
        private void gridControlDetail_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ConsignmentCarrierCollection)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void gridControlDetail_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ConsignmentCarrierCollection)))
            {
                // The dropped collection is stored in the field that DropConsignment reads, before
                // ExecuteWithPauseUndo calls it.
                myConsignmentCollection = (ConsignmentCarrierCollection)e.Data.GetData(typeof(ConsignmentCarrierCollection));
                ExecuteWithPauseUndo(this.DropConsignment);
            }
        }

        /// <summary>
        /// The form accepts a dragged DocumentCarrier only while the document is editable. WinForms
        /// raises DragDrop only when DragOver left an effect other than None, so this View check
        /// also covers the drop handler below.
        /// </summary>
        private void FormCashSale_DragOver(object sender, DragEventArgs e)
        {
            if (myCashSale.Action == Action.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void FormCashSale_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
            {
                // The carrier is stored in myDocCarrier, which Drop reads once
                // ExecuteWithPauseUndo invokes it.
                myDocCarrier = (CYDETOR.TelroNex.DragDrop.DocumentCarrier)e.Data.GetData(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier));
                ExecuteWithPauseUndo(this.Drop);
            }
        }

        /// <summary>
        /// Reacts to a newly chosen debtor. It validates the lookup, then queues EndDocumentEdit
        /// with BeginInvoke, so the commit runs only after this handler and the current editor
        /// event have finished.
        /// </summary>
        private void lookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e)
        {
            lookUpEditDebtorCode.DoValidate();

            BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));

            //Check Stop Sales Status
            bool b = false;
            // Reads the debtor's cash-sale block status through a parameterized query, with the
            // debtor code text as the value. If no debtor row is found, the suspended label stays
            // hidden.
            DataRow row = myDBSetting.GetFirstDataRow(@"SELECT CSBlockStatus AS BlockStatus, CSBlockMessage AS BlockMessage FROM DEBTOR WHERE AccNo=?",
                    lookUpEditDebtorCode.Text);
            if (row != null)
            {
                // Only a block status of exactly 9 shows the suspended label, and the label then
                // carries the debtor's block message. Any other status hides it.
                b = CYDETOR.Data.Convert.ToInt32(row["BlockStatus"]) == 9;
                if (b)
                {
                    labelAccountSuspended.Text = Localizer.GetString(InvoicingStringId.Label_AccountSuspended, row["BlockMessage"].ToString());
                }
            }
            labelAccountSuspended.Visible = b;

            // After the status check, the inquiry control, the branch address filter and the
            // credit sale button are refreshed for the new debtor.
            ReloadInquiryUserControl();

            //branch
            if (myBranchAddressLookupEdit != null)
            {
                myBranchAddressLookupEdit.FilterBranch(lookUpEditDebtorCode.Text);
            }
            AdjustCreditSaleButton();
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Creates a new preview form on every click. This path neither reuses an earlier form
            // nor assigns ExecuteWithPauseUndoEvent, unlike sbtnFontStyle_Click.
            FormFontStylePreview form = new FormFontStylePreview(myDBSetting, this.gvDetail);
            form.Show();
        }

        private void barSubItem5_Popup(object sender, EventArgs e)
        {
            // Menu item states are recomputed each time the submenu opens. Copying needs at least
            // one selected detail row. Pasting and saving in KIV are disabled in View mode.
            bbiCopySelectedDetails.Enabled = gvDetail.SelectedRowsCount > 0;
            bbiPasteItemDetailOnly.Enabled = !(myCashSale.Action == Action.View);
            bbiPasteWholeDocument.Enabled = !(myCashSale.Action == Action.View);
            barBtnSaveInKIV.Enabled = !(myCashSale.Action == Action.View);

            bChkItmCalcDiscountOnUnitPrice.Checked = myCashSale.CalcDiscountOnUnitPrice;
        }

        /// <summary>
        /// Exports the whole document as XML to the clipboard, but only after all pending document
        /// edits are committed.
        /// </summary>
        private void barItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
            {
                return;
            }
            ClipboardHelper.SetDataObject(myCashSale.ExportAsXml());
        }

        /// <summary>
        /// Copies only the selected detail rows. Only the grid edit needs committing, because the
        /// header is not part of the copied data.
        /// </summary>
        private void barItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit())
            {
                return;
            }
            ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        /// <summary>
        /// Pasting a whole document first commits pending edits. If the commit fails, nothing is
        /// pasted.
        /// </summary>
        private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
            {
                return;
            }

            ExecuteWithPauseUndo(this.PasteWholeDocument);
        }

        /// <summary>
        /// Pasting only item details needs just the grid edit committed before PasteItemDetailOnly
        /// runs.
        /// </summary>
        private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit())
            {
                return;
            }
            ExecuteWithPauseUndo(this.PasteItemDetailOnly);
        }

        /// <summary>
        /// Decides whether the form may close. The save prompt appears only for an editable,
        /// visible form that was not saved in KIV. When no document is loaded, the handler returns
        /// at once, without running the scripts or Cleanup.
        /// </summary>
        private void FormCashSale_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myCashSale == null)
            {
                return;
            }
            if (myCashSale.Action != Action.View && this.Visible && !mySaveInKIV)
            {
                if (!EndDocumentEdit())
                {
                    // If the pending edit cannot be committed, the close is cancelled so the form
                    // stays open with its document and undo state.
                    e.Cancel = true;
                    return;
                }

                // Answering Yes does not save here. The user is told to select a payment type and
                // the close is cancelled. No discards the changes and closes. Any other answer
                // keeps the form open.
                if (myCashSale.IsModified())
                {
                    Activate();

                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
                    if (result == DialogResult.Yes)
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(CashSaleStringId.InfoMessage_SelectPaymentType));
                        e.Cancel = true;
                    }
                    else if (result == DialogResult.No)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }

            // Checking e.Cancel also respects a cancellation set by anything else before this
            // point. Once closing goes ahead, OnFormClosed runs on the form script, then on the
            // document script, and Cleanup runs last.
            if (!e.Cancel)
            {
                FormClosedEventArgs formClosedEventArgs = new FormClosedEventArgs(this, myCashSale);
                // The Type arrays select which OnFormClosed overload to call. The first two calls
                // use the one-argument signature with the form-level event args.
                myScriptObject.RunMethod("OnFormClosed", new Type[] { formClosedEventArgs.GetType() }, new object[] { formClosedEventArgs });
                myCashSale.ScriptObject.RunMethod("OnFormClosed", new Type[] { formClosedEventArgs.GetType() }, new object[] { formClosedEventArgs });

                TelroNex.Invoicing.Sales.CashSale.FormClosedEventArgs e2 = 
                    new TelroNex.Invoicing.Sales.CashSale.FormClosedEventArgs(myCashSale,
                    panelHeader, this.gridControlDetail, tabControl1);
                // The third call targets an OnFormClosed on the document script that takes a
                // sender and the CashSale-specific args. Those args carry the header panel, the
                // detail grid and the tab control.
                myCashSale.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });

                Cleanup();
            }
        }

        private void simpleButtonInsertB4_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(this.InsertDetailBeforeRow);
        }

        /// <summary>
        /// Dispatches keyboard shortcuts. Ctrl+Shift with M, E, N or H switches tabs in every mode,
        /// including View. Because of the else-if chain, any other Ctrl+Shift key does nothing. The
        /// remaining shortcuts work only outside View mode. Most fire only when their button is
        /// enabled and visible, and each handled key sets Handled.
        /// </summary>
        private void FormCashSale_KeyDown(object sender, KeyEventArgs e)
        {
            if (myCashSale == null)
            {
                return;
            }

            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M) //Main tab
                {
                    if (tabControl1.SelectedTabPage != tabPageMain)
                    {
                        tabControl1.SelectedTabPage = tabPageMain;
                    }
                    gridControlDetail.Focus();
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.E) //External Link
                {
                    if (tabControl1.SelectedTabPage != tabPageExtLink)
                    {
                        tabControl1.SelectedTabPage = tabPageExtLink;
                    }
                    externalLinkBox1.Focus();
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.N) //Note
                {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                    {
                        tabControl1.SelectedTabPage = tabPageNote;
                    }
                    memoEditNote.Focus();
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.H) //More Header
                {
                    if (tabControl1.SelectedTabPage != tabPageMoreHeader)
                    {
                        tabControl1.SelectedTabPage = tabPageMoreHeader;
                    }
                    mruEditDescription.Focus();
                    e.Handled = true;
                    return;
                }
            }
            else if (myCashSale.Action != Action.View)
            {
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    // F3 sets Handled without returning. None of the later checks in this branch
                    // matches F3, so no other shortcut fires after it.
                    if (e.KeyCode == Keys.F3 && sbtnCash.Visible)
                    {
                        sbtnCash.PerformClick();
                        e.Handled = true;
                    }

                    if (e.KeyCode == Keys.F5 && sbtnCreditSale.Visible)
                    {
                        sbtnCreditSale.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F7 && sbtnCreditCard.Visible)
                    {
                        sbtnCreditCard.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F8 && sbtnMultiPayment.Visible)
                    {
                        sbtnMultiPayment.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.Insert)
                    {
                        AddNewDetail();
                        gridControlDetail.Focus();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F9 && sbtnItemSearch.Enabled && sbtnItemSearch.Visible)
                    {
                        sbtnItemSearch.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F12 && sbtnRangeSet.Enabled && sbtnRangeSet.Visible)
                    {
                        sbtnRangeSet.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    // F6 toggles focus between the header and the current tab. It walks up the
                    // parent chain from the active control. If no XtraTabPage encloses the focus,
                    // it focuses the main control of the selected tab. Otherwise it returns to the
                    // debtor code. Handled is not set for F6.
                    if (e.KeyCode == Keys.F6)
                    {
                        Control currentControl = ActiveControl;
                        while (currentControl != null && !(currentControl is DevExpress.XtraTab.XtraTabPage))
                        {
                            currentControl = currentControl.Parent;
                        }
                        if (currentControl == null)
                        {//jump to tabpage
                            if (tabControl1.SelectedTabPage == tabPageMain)
                            {
                                if (gridControlDetail.CanFocus)
                                {
                                    gridControlDetail.Focus();
                                    return;
                                }
                            }
                            else if (tabControl1.SelectedTabPage == tabPageExtLink)
                            {
                                if (externalLinkBox1.CanFocus)
                                {
                                    externalLinkBox1.Focus();
                                    return;
                                }
                            }
                            else if (tabControl1.SelectedTabPage == tabPageMoreHeader)
                            {
                                if (mruEditDescription.CanFocus)
                                {
                                    mruEditDescription.Focus();
                                    return;
                                }
                            }
                            else//Note
                            {
                                if (memoEditNote.CanFocus)
                                {
                                    memoEditNote.Focus();
                                    return;
                                }
                            }
                        }
                        else//jump to main page
                        {
                            if (lookUpEditDebtorCode.CanFocus)
                            {
                                lookUpEditDebtorCode.Focus();
                                return;
                            }
                        }
                    }
                }
                else if (e.Control && e.Alt)
                {
                    if (e.KeyCode == Keys.A)
                    {
                        this.gvDetail.SelectAll();
                        this.gridControlDetail.Focus();
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        if (sbtnUp.Enabled && sbtnUp.Visible)
                        {
                            sbtnUp.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (sbtnDown.Enabled && sbtnDown.Visible)
                        {
                            sbtnDown.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Left)
                    {
                        if (sbtnLeftIndent.Enabled && sbtnLeftIndent.Visible)
                        {
                            sbtnLeftIndent.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Right)
                    {
                        if (sbtnRightIndent.Enabled && sbtnRightIndent.Visible)
                        {
                            sbtnRightIndent.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else if (e.Control)
                {
                    if (e.KeyCode == Keys.Delete && sbtnDeleteDTL.Enabled && sbtnDeleteDTL.Visible)
                    {
                        sbtnDeleteDTL.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    // Ctrl+Insert inserts a detail before the current row. It calls
                    // InsertDetailBeforeRow directly, while the Insert-before button routes the
                    // same call through ExecuteWithPauseUndo.
                    if (e.KeyCode == Keys.Insert)
                    {
                        InsertDetailBeforeRow();
                        gridControlDetail.Focus();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.Z && sbtnUndo.Enabled && sbtnUndo.Visible)
                    {
                        sbtnUndo.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F)
                    {
                        // The further-description handler never reads its event args, so passing
                        // null here is harmless.
                        repItemBtnEdt_FurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.D1 && sbtnShowInstantInfo.Visible && sbtnShowInstantInfo.Enabled)
                    {
                        sbtnShowInstantInfo.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.D2 && sbtnFontStyle.Enabled && sbtnFontStyle.Visible)
                    {
                        sbtnFontStyle.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.D4 && sbtnDiscount.Enabled && sbtnDiscount.Visible)
                    {
                        sbtnDiscount.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.D3 && sbtnGroupTotal.Enabled && sbtnGroupTotal.Visible)
                    {
                        sbtnGroupTotal.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F9 && sbtnFindDebtor.Enabled && sbtnFindDebtor.Visible)
                    {
                        sbtnFindDebtor.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.P && sbtnItemPackage.Enabled && sbtnItemPackage.Visible)
                    {
                        sbtnItemPackage.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.S && sbtnSerialNo.Enabled && sbtnSerialNo.Visible)
                    {
                        sbtnSerialNo.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.T && sbtnTotalCost.Enabled && sbtnTotalCost.Visible)
                    {
                        sbtnTotalCost.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    // Ctrl+Left and Ctrl+Right collapse or expand relation 0 of the focused detail
                    // row. They work only when item packages are enabled and a real data row is
                    // focused.
                    if (e.KeyCode == Keys.Left && myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0)
                    {
                        gvDetail.CollapseMasterRow(gvDetail.FocusedRowHandle, 0);
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.Right && myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0)
                    {
                        gvDetail.ExpandMasterRow(gvDetail.FocusedRowHandle, 0);
                        e.Handled = true;
                        return;
                    }
                }
            }
            else //== Action.View
            {
                if (e.KeyCode == Keys.F2 && sbtnEdit.Enabled && sbtnEdit.Visible)
                {
                    sbtnEdit.PerformClick();
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.F8 && previewButton1.Enabled && previewButton1.Visible)
                {
                    previewButton1.PerformClick();
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.Delete && sbtnDelete.Enabled && sbtnDelete.Visible)
                {
                    sbtnDelete.PerformClick();
                    e.Handled = true;
                    return;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing goes through FormCashSale_Closing, so the save prompt and the script hooks
            // still apply.
            Close();
        }

        /// <summary>
        /// Opens a rich-text editor on the FurtherDescription column of the focused detail or
        /// package-detail row. The editor is read-only in View mode. When the grid edit cannot be
        /// committed, or no grid view has focus, nothing opens.
        /// </summary>
        private void repItemBtnEdt_FurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!EndGridEdit())
            {
                return;
            }

            bool allowEdit = !(myCashSale.Action == Action.View);
            DevExpress.XtraGrid.Views.Grid.GridView gv = gridControlDetail.FocusedView as GridView;
            if (gv == null)
            {
                return;
            }

            // The package-detail view is recognised by its name, and only while item packages are
            // enabled. Otherwise the focused row of gvDetail is used, even if a package view has
            // focus.
            if (gv.Name == gvPackageDetail.Name && myIsItemPackageEnable)
            {
                DataRow packageDataRow = gv.GetDataRow(gv.FocusedRowHandle);
                if (packageDataRow == null)
                {
                    return;
                }
                // The row in the package table is found by its DtlKey, not by a grid row index. A
                // negative result means the row was not found, and no editor opens.
                int packageDetailDataSourceRowIndex = CommonFunction.GetDataSourceRowIndexByDtlKey(myCashSale.DataTablePackageDetail, CYDETOR.Data.Convert.ToInt64(packageDataRow["DtlKey"]));
                if (packageDetailDataSourceRowIndex < 0)
                {
                    return;
                }

                using (FormRichTextEditor form = new FormRichTextEditor(myDBSetting, myCashSale.DataTablePackageDetail,
                    packageDetailDataSourceRowIndex, "FurtherDescription", "Further Description", allowEdit))
                {
                    form.ShowDialog(this);
                }
            }
            else
            {
                // For a main detail row, the data source index into DataViewDetail is used. A
                // negative index, such as for a row that has no data row, ends the handler without
                // opening the editor.
                int dataSourceRowIndex = gvDetail.GetDataSourceRowIndex(gvDetail.FocusedRowHandle);
                if (dataSourceRowIndex < 0)
                {
                    return;
                }

                using (FormRichTextEditor form = new FormRichTextEditor(myDBSetting, myCashSale.DataViewDetail,
                    dataSourceRowIndex, "FurtherDescription", "Further Description", allowEdit))
                {
                    form.ShowDialog(this);
                }
            }
        }

        private void chkedtSaveNew_CheckedChanged(object sender, EventArgs e)
        {
            // The local settings are saved every time the checkbox changes, so the choice is
            // stored at once rather than when the form closes.
            SaveLocalSetting();
        }

        #endregion
    }
}
