/*
 * Handles the user-interface events of the cash-sale entry form and routes them to the shared
 * document object myCashSale and its detail grids. Most handlers check myCashSale.Action first, so
 * a document opened with Action.View can be browsed but not edited, dropped onto, undone or pasted
 * into. Handlers that copy, paste or transfer first call EndDocumentEdit or EndGridEdit and stop
 * if it returns false, so values still held in open editors reach the data before anything reads
 * it. Changes that touch many rows go through ExecuteWithPauseUndo. Drag-and-drop handlers store
 * the dropped data in a field before that call, because the method they pass in takes no
 * arguments. The keyboard handler maps shortcut keys onto the same buttons, and it only fires a
 * button's click when the button is visible and, mostly, enabled.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using System.Data;
using CYDETOR.TelroNex;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.DragDrop;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.XtraBars;
using System.ComponentModel;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Utils;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormCashSaleEntry : XtraForm
    {
        private void barBtnItem_ApplyAddress_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormApplyAddress.ShowFormToApplyAddress(this, myDBSetting, myCashSale.MasterRow, true);
        }

        /// <summary>
        /// Keeps the document's DocNoFormatName equal to the lookup's display text. The caption is
        /// refreshed even when no document is loaded yet.
        /// </summary>
        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (myCashSale != null)
            {
                myCashSale.DocNoFormatName = luEdtDocNoFormat.Text;
            }
            WindowCaptionAdjustment();
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            // GetDetailView returns a view only when the focused row's first package detail is
            // expanded. Otherwise it returns null and the whole main grid is selected instead.
            GridView detailView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (detailView != null && myIsItemPackageEnable == true)
            {
                detailView.SelectAll();
            }
            else
            {
                gvDetail.SelectAll();
            }
            // Focus goes back to the grid so that keyboard commands that follow act on the new
            // selection.
            gridControlDetail.Focus();
        }

        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(Undo);
        }

        private void textEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            // The currency editor can raise this event before a document is attached, so nothing
            // runs until myCashSale exists.
            if (myCashSale == null) return;

            AutoEnableCurrencyRateControl();

            // Both currency lookup builders are filtered by the CurrencyCode column of the
            // selected debtor row, not by the edited text. When no debtor is selected, or its
            // currency is DBNull, the filter is given an empty string.
            if (myPurchaseCurrencyLookupEditBuilder != null)
            {
                object obj = lookUpEditDebtorCode.GetColumnValue("CurrencyCode");
                if (obj == null || obj == DBNull.Value)
                {
                    myPurchaseCurrencyLookupEditBuilder.FilterCurrency("");
                }
                else
                {
                    myPurchaseCurrencyLookupEditBuilder.FilterCurrency(obj.ToString());
                }
            }
            if (mySalesCurrencyLookupEditBuilder != null)
            {
                object obj = lookUpEditDebtorCode.GetColumnValue("CurrencyCode");
                if (obj == null || obj == DBNull.Value)
                {
                    mySalesCurrencyLookupEditBuilder.FilterCurrency("");
                }
                else
                {
                    mySalesCurrencyLookupEditBuilder.FilterCurrency(obj.ToString());
                }
            }

            // The tax-currency rate becomes read-only when the document currency equals the tax
            // base currency. For example, tax base USD with document USD gives ReadOnly true, and
            // document EUR gives false.
            calcEditToTaxCurrencyRate.Properties.ReadOnly = myCashSaleCommand.TaxBaseCurrencyCode == myCashSale.CurrencyCode;
        }

        private void lookUpEditDebtorCode_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (myCashSale == null) return;

            // Cancelling QueryPopUp stops the dropdown from opening at all, so the debtor cannot
            // be changed once CanChangeMasterAccountNo refuses it. The master undo below applies
            // the same rule.
            if (!myCashSale.CanChangeMasterAccountNo())
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_UnableChange));
                e.Cancel = true;
            }
        }

        private void simpleButton_ShowInstantInfo_Click(object sender, EventArgs e)
        {
            // The inquiry control is created lazily on the first click and then reused. Later
            // clicks only toggle its visibility.
            if (myUCInquiry == null)
            {
                CreateUCInquiry();
            }

            // This flag is flipped separately from myUCInquiry.Visible. Both start in step only if
            // they agree before the first click.
            myIsInstantInfoShown = !myIsInstantInfoShown;

            myUCInquiry.Visible = !myUCInquiry.Visible;
            // While the inquiry panel shows, the normal footer and outstanding fields are hidden
            // and the splitter is shown. Each line reads the new Visible value, so all of them
            // swap together.
            panelFooter_Right.Visible = !myUCInquiry.Visible;
            lblOutstanding.Visible = !myUCInquiry.Visible;
            edtOutstanding.Visible = !myUCInquiry.Visible;
            splitterControl1.Visible = myUCInquiry.Visible;
            ToTaxCurrencyRateAdjustment();

            if (myUCInquiry.Visible == true)
            {
                // The footer gets a fixed height while inquiry is shown. When inquiry is hidden
                // again, FooterAdjustment recomputes the height instead.
                panelFooter_Parent.Height = 156;
                sbtnShowInstantInfo.Text = Localizer.GetString(CashSaleStringId.Code_ShowFooter);
                // Inquiry data is reloaded only when the panel becomes visible, so a hidden panel
                // does no lookups.
                ReloadInquiryUserControl();
            }
            else
            {
                FooterAdjustment();
                sbtnShowInstantInfo.Text = Localizer.GetString(CashSaleStringId.Code_ShowInstantInfo);
            }
        }

        private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A master undo could bring back an earlier debtor, so it is refused in view mode and
            // whenever the account number is locked.
            if (myCashSale.Action == Action.View) return;

            if (!myCashSale.CanChangeMasterAccountNo())
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_NotAllowUndo));
                return;
            }

            myMasterRecordUndo.Undo();
        }

        private void iUndoDetail_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myCashSale.Action == Action.View) return;

            // BeginUpdate stops the grid from repainting between the two undos. Placing EndUpdate
            // in finally keeps the grid from staying locked if an undo throws.
            this.gvDetail.BeginUpdate();
            try
            {
                // Item detail and package detail keep separate undo stacks. One click undoes a
                // step on each stack that has one.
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
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            // The button stays enabled while either stack can undo, which matches the detail undo
            // handler above that works on both.
            this.sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;
        }

        private void sbtnFontStyle_Click(object sender, EventArgs e)
        {
            // A single preview form is kept and reused until the user closes it. After disposal a
            // new one is built around the same detail grid.
            if (myFontStylePreviewForm == null || myFontStylePreviewForm.IsDisposed)
            {
                myFontStylePreviewForm = new FormFontStylePreview(myDBSetting, gvDetail);
            }

            // The delegate is reassigned on every show, so a new instance and a reused one both
            // receive it.
            myFontStylePreviewForm.ExecuteWithPauseUndoEvent = ExecuteWithPauseUndo;
            myFontStylePreviewForm.Show();
        }

        private void simpleButton_IncIndent_Click(object sender, EventArgs e)
        {
            IncreaseIndent();
        }

        private void simpleButton_DecIndent_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(DecreaseIndent);
        }

        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(RangeSet);
        }

        private void barSubItem5_Popup(object sender, EventArgs e)
        {
            // This menu's enabled states are recomputed each time it opens, because the selection
            // and the document's Action can change between openings. Copying needs at least one
            // selected row, while paste and save-in-KIV need a document that is not in view mode.
            barItemCopySelectedDetails.Enabled = gvDetail.SelectedRowsCount > 0;
            barItemPasteItemDetailOnly.Enabled = !(myCashSale.Action == Action.View);
            barItemPasteWholeDocument.Enabled = !(myCashSale.Action == Action.View);

            barBtnSaveInKIV.Enabled = !(myCashSale.Action == Action.View);

            // The check mark is pulled from the document each time rather than kept in sync by an
            // event.
            this.bChkItmCalcDiscountOnUnitPrice.Checked = myCashSale.CalcDiscountOnUnitPrice;
        }

        private void barItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pending header and grid edits are committed first so the exported XML has them. The
            // copy is abandoned if committing fails.
            if (!EndDocumentEdit()) return;
            ClipboardHelper.SetDataObject(myCashSale.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only grid edits need committing here, because only selected detail rows are
            // exported.
            if (!EndGridEdit()) return;
            ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pasting replaces document content, so the open editors are closed before the paste
            // overwrites their data.
            if (!EndDocumentEdit()) return;

            ExecuteWithPauseUndo(PasteWholeDocument);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit()) return;

            ExecuteWithPauseUndo(PasteItemDetailOnly);
        }

        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag of the whole document begins on mouse down over the header, but only after
            // pending edits are committed.
            if (!EndDocumentEdit()) return;

            // The dataset being dragged is remembered in myLastDragDataSet as well as placed in
            // the carrier.
            myLastDragDataSet = myCashSale.DataSet;

            DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        private void gridControlDetail_DragOver(object sender, DragEventArgs e)
        {
            // The detail grid accepts only consignment data. Any other drag shows the no-drop
            // cursor.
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
                // The collection is kept in a field because DropConsignment is passed to
                // ExecuteWithPauseUndo as a method with no parameters.
                myConsignmentCollection = (ConsignmentCarrierCollection)e.Data.GetData(typeof(ConsignmentCarrierCollection));
                ExecuteWithPauseUndo(DropConsignment);
            }
        }

        private void FormCashSale_DragOver(object sender, DragEventArgs e)
        {
            // In view mode every drag onto the form is refused, whatever data it carries.
            if (myCashSale.Action == Action.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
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
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                // As with consignments, the carrier is parked in myDocCarrier for Drop, which
                // takes no arguments.
                myDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));

                ExecuteWithPauseUndo(Drop);
            }
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unlike the font-style button, this menu item builds a new preview form on every
            // click and does not set ExecuteWithPauseUndoEvent.
            FormFontStylePreview frmPreview = new FormFontStylePreview(myDBSetting, gvDetail);

            frmPreview.Show();
        }

        private void bbiTransferFromQuotation_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit()) return;

            // In the express edition the access-right check is skipped. Otherwise the user needs
            // the named right, and IsAccessible receives this form as owner for whatever it shows
            // on refusal.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_XFER_QT", this)) return;
            }

            // The transfer dialog is modal and disposed by using. It works on myCashSale directly,
            // and the two event-args types tell it how to report full and partial transfers.
            using (FormSalesDocumentTransfer frmTransfer = new FormSalesDocumentTransfer(myDBSetting, myCashSale, TransferFrom.Quotation, typeof(FormCashSaleFullTransferEventArgs), typeof(FormCashSalePartialTransferEventArgs)))
            {
                frmTransfer.ShowDialog(this);
            }
        }

        private void bbiTransferFromSalesOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit()) return;

            // Same edition and access-right gate as the quotation transfer, with the sales-order
            // right.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_XFER_SO", this)) return;
            }

            using (FormSalesDocumentTransfer frmTransfer = new FormSalesDocumentTransfer(myDBSetting, myCashSale, TransferFrom.SalesOrder, typeof(FormCashSaleFullTransferEventArgs), typeof(FormCashSalePartialTransferEventArgs)))
            {
                frmTransfer.ShowDialog(this);
            }
        }

        private void bbiTransferFromDeliveryOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit()) return;

            // Same gate again, with the delivery-order right.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_XFER_DO", this)) return;
            }

            using (FormSalesDocumentTransfer frmTransfer = new FormSalesDocumentTransfer(myDBSetting, myCashSale, TransferFrom.DeliveryOrder, typeof(FormCashSaleFullTransferEventArgs), typeof(FormCashSalePartialTransferEventArgs)))
            {
                frmTransfer.ShowDialog(this);
            }
        }

        private void lookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e)
        {
            // Validation runs at once, but EndDocumentEdit is posted with BeginInvoke. It
            // therefore runs after this change event has finished instead of committing while the
            // lookup is still inside its own notification.
            lookUpEditDebtorCode.DoValidate();
            this.BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));

            bool IsSuspended = false;
            // Block status is read fresh from the DEBTOR table for the typed account number. If no
            // row is found, IsSuspended stays false and the label is hidden.
            DataRow dr = myDBSetting.GetFirstDataRow("SELECT CSBlockStatus AS BlockStatus, CSBlockMessage AS BlockMessage FROM DEBTOR WHERE AccNo=?", lookUpEditDebtorCode.Text);
            if (dr != null)
            {
                // Only a BlockStatus of exactly 9 counts as suspended here. The label text then
                // includes the debtor's BlockMessage.
                IsSuspended = CYDETOR.Data.Convert.ToInt32(dr["BlockStatus"]) == 9;
                if (IsSuspended)
                {
                    labelAccountSuspended.Text = Localizer.GetString(InvoicingStringId.ACC_SUSPENDED, dr["BlockMessage"].ToString());
                }
            }
            this.labelAccountSuspended.Visible = IsSuspended;

            ReloadInquiryUserControl();

            if (myBranchAddressLookupEdit != null)
            {
                // Branch addresses are narrowed to the new debtor, whenever the branch lookup has
                // been built.
                myBranchAddressLookupEdit.FilterBranch(lookUpEditDebtorCode.Text);
            }

            this.AdjustCreditSaleButton();
        }

        private void sbtnInsertBefore_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(InsertDetailBeforeRow);
        }

        private void FormCashSale_KeyDown(object sender, KeyEventArgs e)
        {
            if (myCashSale == null) return;
            // Ctrl+Shift shortcuts switch tabs and move focus even in view mode. Every other
            // branch below depends on the document's Action.
            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M)
                {
                    // The tab is switched only when needed, then focus moves to that tab's main
                    // control. Each of the four letters follows this pattern.
                    if (tabControl1.SelectedTabPage != tabPageMain)
                    {
                        tabControl1.SelectedTabPage = tabPageMain;
                    }
                    gridControlDetail.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.E)
                {
                    if (tabControl1.SelectedTabPage != tabPageExtLink)
                    {
                        tabControl1.SelectedTabPage = tabPageExtLink;
                    }
                    externalLinkBox1.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                    {
                        tabControl1.SelectedTabPage = tabPageNote;
                    }
                    memoEditNote.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.H)
                {
                    if (tabControl1.SelectedTabPage != tabPageMoreHeader)
                    {
                        tabControl1.SelectedTabPage = tabPageMoreHeader;
                    }
                    mruEditDescription.Focus();
                    e.Handled = true;
                }
            }
            else
            {
                #region Item detail actions
                // Editing shortcuts apply only when the document is not in view mode. The else
                // branch at the end offers the view-mode keys F2, F8 and Delete instead.
                if (myCashSale.Action != Action.View)
                {
                    //function keys, F1, F2, F3, etc
                    if (e.Shift == false && e.Control == false && e.Alt == false)
                    {
                        //shortcuts for button controls
                        if (e.KeyCode == Keys.F3 && this.sbtnCash.Visible)
                        {
                            sbtnCash.PerformClick();
                            e.Handled = true;
                        }
                        if (e.KeyCode == Keys.F5 && this.sbtnCreditSale.Visible)
                        {
                            sbtnCreditSale.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.F7 && this.sbtnCreditCard.Visible)
                        {
                            sbtnCreditCard.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.F8 && this.sbtnMultiPayment.Visible)
                        {
                            sbtnMultiPayment.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.Insert)
                        {
                            AddNewDetail();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.F9 && this.sbtnItemSearch.Enabled && this.sbtnItemSearch.Visible)
                        {
                            sbtnItemSearch.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.F12 && this.sbtnRangeSet.Enabled && this.sbtnRangeSet.Visible)
                        {
                            sbtnRangeSet.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.F6)
                        {
                            //focus to master tab pages
                            Control activeControl = this.ActiveControl;
                            // The loop climbs the parent chain until it reaches the tab page that
                            // holds the focused control, or null when focus sits outside every tab
                            // page, such as in the header.
                            while (activeControl != null && !(activeControl is XtraTabPage))
                            {
                                activeControl = activeControl.Parent;
                            }
                            if (activeControl == null)
                            {
                                // When focus is outside the tabs, F6 moves it into the selected
                                // tab's main control. Any tab not listed falls through to the note
                                // editor.
                                if (tabControl1.SelectedTabPage == tabPageMain)
                                {
                                    if (gridControlDetail.CanFocus)
                                    {
                                        gridControlDetail.Focus();
                                    }
                                }
                                else if (tabControl1.SelectedTabPage == tabPageExtLink)
                                {
                                    if (externalLinkBox1.CanFocus)
                                    {
                                        externalLinkBox1.Focus();
                                    }
                                }
                                else if (tabControl1.SelectedTabPage == tabPageMoreHeader)
                                {
                                    if (mruEditDescription.CanFocus)
                                    {
                                        mruEditDescription.Focus();
                                    }
                                }
                                else if (memoEditNote.CanFocus)
                                {
                                    memoEditNote.Focus();
                                }
                            }
                            else
                            {
                                //focus to header
                                if (lookUpEditDebtorCode.CanFocus)
                                {
                                    lookUpEditDebtorCode.Focus();
                                }
                            }
                        }
                    }
                    else if (e.Control && e.Alt)
                    {
                        if (e.KeyCode == Keys.A)
                        {
                            // Ctrl+Alt+A always selects the main grid's rows, unlike the Select
                            // All button, which can select inside an expanded package view.
                            gvDetail.SelectAll();
                            gridControlDetail.Focus();
                            e.Handled = true;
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
                            }
                        }
                        else if (e.KeyCode == Keys.Down)
                        {
                            if (sbtnDown.Enabled && sbtnDown.Visible)
                            {
                                sbtnDown.PerformClick();
                                e.Handled = true;
                            }
                        }
                        else if (e.KeyCode == Keys.Left)
                        {
                            if (sbtnLeftIndent.Enabled && sbtnLeftIndent.Visible)
                            {
                                sbtnLeftIndent.PerformClick();
                                e.Handled = true;
                            }
                        }
                        else if (e.KeyCode == Keys.Right)
                        {
                            if (sbtnRightIndent.Enabled && sbtnRightIndent.Visible)
                            {
                                sbtnRightIndent.PerformClick();
                                e.Handled = true;
                            }
                        }
                    }
                    else if (e.Control)
                    {
                        if (e.KeyCode == Keys.Delete)
                        {
                            if (sbtnDeleteDTL.Enabled && sbtnDeleteDTL.Visible)
                            {
                                sbtnDeleteDTL.PerformClick();
                                e.Handled = true;
                            }
                        }
                        else if (e.KeyCode == Keys.Insert)
                        {
                            // Ctrl+Insert calls InsertDetailBeforeRow directly, while the Insert
                            // Before button wraps the same method in ExecuteWithPauseUndo.
                            InsertDetailBeforeRow();
                            gridControlDetail.Focus();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.Z)
                        {
                            if (sbtnUndo.Enabled && sbtnUndo.Visible)
                            {
                                sbtnUndo.PerformClick();
                                e.Handled = true;
                            }
                        }
                        else if (e.KeyCode == Keys.F)
                        {
                            // The description handler is called directly with null event args,
                            // which is fine because it never reads its args.
                            repItemBtnEdt_FurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.D1 && this.sbtnShowInstantInfo.Visible && this.sbtnShowInstantInfo.Enabled)
                        {
                            this.sbtnShowInstantInfo.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.D2 && this.sbtnFontStyle.Enabled && this.sbtnFontStyle.Visible)
                        {
                            this.sbtnFontStyle.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.D4 && this.sbtnDiscount.Enabled && this.sbtnDiscount.Visible)
                        {
                            this.sbtnDiscount.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.D3 && this.sbtnGroupTotal.Enabled && this.sbtnGroupTotal.Visible)
                        {
                            this.sbtnGroupTotal.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.F9 && this.sbtnFindDebtor.Enabled && this.sbtnFindDebtor.Visible)
                        {
                            this.sbtnFindDebtor.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.P && this.sbtnItemPackage.Enabled && this.sbtnItemPackage.Visible)
                        {
                            this.sbtnItemPackage.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.S && this.sbtnSerialNo.Enabled && this.sbtnSerialNo.Visible)
                        {
                            this.sbtnSerialNo.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.T && this.sbtnTotalCost.Enabled && this.sbtnTotalCost.Visible)
                        {
                            this.sbtnTotalCost.PerformClick();
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.Left && myIsItemPackageEnable == true && gvDetail.FocusedRowHandle >= 0)
                        {
                            gvDetail.CollapseMasterRow(gvDetail.FocusedRowHandle, 0);
                            e.Handled = true;
                        }
                        else if (e.KeyCode == Keys.Right && myIsItemPackageEnable == true && gvDetail.FocusedRowHandle >= 0)
                        {
                            gvDetail.ExpandMasterRow(gvDetail.FocusedRowHandle, 0);
                            e.Handled = true;
                        }
                    }
                }
                else
                {
                    if (e.KeyCode == Keys.F2 && this.sbtnEdit.Enabled && this.sbtnEdit.Visible)
                    {
                        this.sbtnEdit.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F8 && this.previewButton1.Enabled && this.previewButton1.Visible)
                    {
                        this.previewButton1.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Delete && this.sbtnDelete.Enabled && this.sbtnDelete.Visible)
                    {
                        this.sbtnDelete.PerformClick();
                        e.Handled = true;
                    }
                }
                #endregion
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void repItemBtnEdt_FurtherDescription_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Grid edits are committed first so the rich-text editor opens on the stored value.
            if (!EndGridEdit()) return;

            // In view mode the editor still opens, but read-only.
            bool isEditable = !(myCashSale.Action == Action.View);

            GridView gridView = gridControlDetail.FocusedView as GridView;
            if (gridView == null) return;

            // Package detail views are clones of gvPackageDetail that share its Name. A Name
            // comparison therefore finds whichever package view has focus, as long as packages are
            // enabled.
            if (gridView.Name == gvPackageDetail.Name && myIsItemPackageEnable)
            {
                DataRow dr = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (dr == null) return;
                // A row handle in a cloned package view does not match a row position in
                // DataTablePackageDetail. The row is found again by its DtlKey, and a negative
                // result stops the edit.
                int dataSourceIndex = CommonFunction.GetDataSourceRowIndexByDtlKey(this.myCashSale.DataTablePackageDetail, CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));
                if (dataSourceIndex < 0) return;
                using (FormRichTextEditor frmEditor = new FormRichTextEditor(myDBSetting, myCashSale.DataTablePackageDetail, dataSourceIndex,
                    "FurtherDescription", "Further Description", isEditable))
                {
                    frmEditor.ShowDialog(this);
                }
            }
            else
            {
                // For main detail rows, DevExpress maps the focused handle to its data-source
                // index in DataViewDetail. The new-item row has no data row, gives a negative
                // index, and opens nothing.
                int dataSourceIndex = gvDetail.GetDataSourceRowIndex(gvDetail.FocusedRowHandle);
                if (dataSourceIndex < 0) return;
                using (FormRichTextEditor frmEditor = new FormRichTextEditor(myDBSetting, myCashSale.DataViewDetail, dataSourceIndex,
                    "FurtherDescription", "Further Description", isEditable))
                {
                    frmEditor.ShowDialog(this);
                }
            }
        }

        private void chkedtSaveNew_CheckedChanged(object sender, EventArgs e)
        {
            // The check state is saved locally as soon as it changes, so it applies the next time
            // the form opens.
            SaveLocalSetting();
        }
    }
}
