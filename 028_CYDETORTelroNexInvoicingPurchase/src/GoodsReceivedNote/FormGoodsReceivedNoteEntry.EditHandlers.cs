/*
 * Event handlers of the goods received note entry form turn button, menu, grid, drag-and-drop,
 * timer and navigator events into calls on the document (myGoodsReceivedNote), its command object
 * and helper methods of the same partial class. Many content edits are passed as delegates to
 * ExecuteWithPauseUndo. Copy, paste and drag first commit pending input with EndDocumentEdit or
 * EndGridEdit and stop when that fails. Several handlers share flags across events: myCanDrag is
 * set on a row mouse-down and cleared on mouse-up or when an editor opens, and myIsGetItemData is
 * set on an accepted item dropdown and consumed on the next value change. myHasDeactivated and
 * myHasClosed, set by Deactivate and VisibleChanged, steer what Activated refreshes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote {
    public partial class FormGoodsReceivedNoteEntry : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Landed cost is passed as a delegate to ExecuteWithPauseUndo rather than called directly,
        /// the same pattern used by undo, range set, indent, drop, paste and item search below.
        /// </summary>
        private void simpleButtonLandedCost_Click(object sender, EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(ApplyLandedCost));
        }

        /// <summary>
        /// Changing the branch only refreshes the inquiry panel; nothing on the document is set
        /// here.
        /// </summary>
        private void lookUpEdit_Branch_EditValueChanged(object sender, EventArgs e) {
            ReloadInquiryUserControl();
        }

        /// <summary>
        /// Rejects a document date outside the fiscal year's allowed transaction range. When the
        /// range can be read, the error text names both bounds, formatted by the general setting;
        /// otherwise a generic out-of-range message is used. Setting e.Cancel keeps focus in the
        /// editor, and myLastValidationSuccess records the outcome.
        /// </summary>
        private void dateEditDocDate_Validating(object sender, CancelEventArgs e) {
            // Before the command object exists there is no fiscal year to check against, so any
            // date passes and myLastValidationSuccess is left unchanged.
            if (myGoodsReceivedNoteCommand == null) return;
            DateEdit dateEditControl = sender as DateEdit;
            if (!myGoodsReceivedNoteCommand.FiscalYear.IsValidTransactionDate(dateEditControl.DateTime)) {
                DateTime yearStartDate, yearEndDate;
                if (myGoodsReceivedNoteCommand.FiscalYear.GetValidTransactionDateRange(out yearStartDate, out yearEndDate)) {
                    dateEditControl.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMessage_TransactionDateOutRangeWithDate,
                        myGeneralSetting.FormatDate(yearStartDate), myGeneralSetting.FormatDate(yearEndDate));
                }
                else {
                    dateEditControl.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMessage_TransactionDateOutRange);
                }
                e.Cancel = true;
                myLastValidationSuccess = false;
            }
            else {
                myLastValidationSuccess = true;
            }
        }

        /// <summary>
        /// Runs only after the date passed validation: it re-reads IsAllowRunTaxType from the
        /// document and replays a focused-row change with the same old and new handle, so
        /// gvDetail_FocusedRowChanged runs again with the new flag. The caption is refreshed even
        /// when no document is loaded.
        /// </summary>
        private void dateEditDocDate_Validated(object sender, EventArgs e) {
            if (myGoodsReceivedNote != null) {
                myIsAllowRunTaxType = myGoodsReceivedNote.IsAllowRunTaxType;
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            WindowCaptionAdjustment();
        }

        /// <summary>
        /// Pairs with the CloseUp handler below: the flag is set only when a dropdown value was
        /// accepted, so the grid edit is ended once and the flag cleared, while other value changes
        /// leave the cell in edit mode.
        /// </summary>
        private void repositoryItemLookUpEdit_ItemCode_EditValueChanged(object sender, EventArgs e) {
            if (myIsGetItemData) {
                EndGridEdit();
                myIsGetItemData = false;
            }
        }

        /// <summary>
        /// Copies the chosen format's display text, not its edit value, into DocNoFormatName.
        /// </summary>
        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e) {
            if (myGoodsReceivedNote != null) {
                myGoodsReceivedNote.DocNoFormatName = luEdtDocNoFormat.Text;
            }
            WindowCaptionAdjustment();
        }

        /// <summary>
        /// With item packages enabled and a level-0 detail view under the focused row, only that
        /// nested view's rows are selected; otherwise every row of the main detail grid is. Focus
        /// then returns to the grid control.
        /// </summary>
        private void sbtnSelectAll_Click(object sender, EventArgs e) {
            GridView gridView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (gridView != null && myIsItemPackageEnable) {
                gridView.SelectAll();
            }
            else {
                gvDetail.SelectAll();
            }
            gridControlDetail.Focus();
        }

        private void sbtnUndo_Click(object sender, EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(Undo));
        }

        /// <summary>
        /// Each of these bar items opens the most-recently-used list editor of one helper:
        /// description, reference, and remarks 1 to 4.
        /// </summary>
        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e) {
            myMRUHelperDescription.EditMRUItems();
        }

        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e) {
            myMRUHelperRef.EditMRUItems();
        }

        private void barButtonItem11_ItemClick(object sender, ItemClickEventArgs e) {
            myMRUHelperRemark1.EditMRUItems();
        }

        private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e) {
            myMRUHelperRemark2.EditMRUItems();
        }

        private void barButtonItem13_ItemClick(object sender, ItemClickEventArgs e) {
            myMRUHelperRemark3.EditMRUItems();
        }

        private void barButtonItem14_ItemClick(object sender, ItemClickEventArgs e) {
            myMRUHelperRemark4.EditMRUItems();
        }

        private void sbtnRangeSet_Click(object sender, EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
        }

        /// <summary>
        /// Dragging the header drags the whole document: pending edits must commit first, and the
        /// carrier's second argument is true here but false for row drags from the grid.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e) {
            if (!EndDocumentEdit()) return;
            myLastDragDataSet = myGoodsReceivedNote.DataSet;
            DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        /// <summary>
        /// A drag from the grid can start only when the press lands on a data row; mouse-up or an
        /// opened cell editor clears the flag again, so a click that opens an editor does not begin
        /// a drag.
        /// </summary>
        private void gvDetail_MouseDown(object sender, MouseEventArgs e) {
            GridHitInfo hitInfo = gvDetail.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (hitInfo.InRow) {
                myCanDrag = true;
            }
        }

        /// <summary>
        /// With no rows selected the whole document's data set is dragged; otherwise only the
        /// selected detail rows are packaged, and a null result from GetSelectedDetailsDataSet
        /// skips the drag.
        /// </summary>
        private void gvDetail_MouseMove(object sender, MouseEventArgs e) {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag) {
                if (!EndDocumentEdit()) return;
                if (gvDetail.SelectedRowsCount == 0) {
                    myLastDragDataSet = myGoodsReceivedNote.DataSet;
                }
                else {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }
                if (myLastDragDataSet != null) {
                    DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }


        private void gvDetail_MouseUp(object sender, MouseEventArgs e) {
            myCanDrag = false;
        }

        private void gvDetail_ShownEditor(object sender, EventArgs e) {
            myCanDrag = false;
        }

        /// <summary>
        /// Drops are refused while the document is only being viewed, and only data holding a
        /// DocumentCarrier gets the Copy effect; any other format shows no drop cursor.
        /// </summary>
        private void FormGoodsReceivedNote_DragOver(object sender, DragEventArgs e) {
            if (myGoodsReceivedNote.Action == Action.ViewExisting) {
                e.Effect = DragDropEffects.None; return;
            }
            if (e.Data.GetDataPresent(typeof(DocumentCarrier))) {
                e.Effect = DragDropEffects.Copy;
            }
            else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The carrier is stored in myDocCarrier before Drop runs, because the MethodInvoker handed
        /// to ExecuteWithPauseUndo takes no arguments.
        /// </summary>
        private void FormGoodsReceivedNote_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(typeof(DocumentCarrier))) {
                myDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                ExecuteWithPauseUndo(new MethodInvoker(Drop));
            }
        }

        /// <summary>
        /// After a currency change, the purchase currency lookup is filtered by the CurrencyCode
        /// column of the selected creditor; a null or DBNull value filters with an empty string.
        /// The tax currency rate turns read-only exactly when the document currency equals the tax
        /// base currency.
        /// </summary>
        private void textEditCurrencyCode_EditValueChanged(object sender, EventArgs e) {
            if (myGoodsReceivedNote == null) return;
            AutoEnableCurrencyRateControl();
            if (myPurchaseCurrencyLookupEditBuilder != null) {
                object creditorRow = this.lookUpEditCreditorCode.GetColumnValue("CurrencyCode");
                if (creditorRow == null || creditorRow == System.DBNull.Value)
                    myPurchaseCurrencyLookupEditBuilder.FilterCurrency("");
                else
                    myPurchaseCurrencyLookupEditBuilder.FilterCurrency(creditorRow.ToString());
            }
            calcEditToTaxCurrencyRate.Properties.ReadOnly = myGoodsReceivedNoteCommand.TaxBaseCurrencyCode == myGoodsReceivedNote.CurrencyCode;
        }

        /// <summary>
        /// Blocks the creditor dropdown once a creditor is set and CanChangeCreditor returns false,
        /// showing an information message instead; an empty creditor code always lets the popup
        /// open.
        /// </summary>
        private void lookUpEditCreditorCode_QueryPopUp(object sender, CancelEventArgs e) {
            if (myGoodsReceivedNote == null) return;

            if (myGoodsReceivedNote.CreditorCode.ToString().Length > 0 && CanChangeCreditor() == false) {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.InfoMessage_UnableChange));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Toggles between the inquiry panel and the right footer panel. The inquiry control is
        /// created on first use, and the two visibilities are flipped separately, which keeps them
        /// opposite as long as they start opposite. Showing the panel fixes the footer parent at
        /// 156 pixels and reloads its content; hiding it lets FooterAdjustment size the footer. The
        /// button text names the action for the next click.
        /// </summary>
        private void simpleButton_ShowInstantInfo_Click(object sender, EventArgs e) {
            if (myUCInquiry == null) {
                CreateUCInquiry();
            }
            myIsInstantInfoShown = !myIsInstantInfoShown;
            myUCInquiry.Visible = !myUCInquiry.Visible;
            this.panelFooter_Right.Visible = !this.panelFooter_Right.Visible;
            splitterControl1.Visible = myUCInquiry.Visible;
            ToTaxCurrencyRateAdjustment();
            if (myUCInquiry.Visible) {
                panelFooter_Parent.Height = 156;
                this.sbtnShowInstantInfo.Text = Localizer.GetString(GoodsReceivedNoteStringId.Code_ShowFooter);
                ReloadInquiryUserControl();
            }
            else {
                FooterAdjustment();
                this.sbtnShowInstantInfo.Text = Localizer.GetString(GoodsReceivedNoteStringId.Code_ShowInstantInfo);
            }            
        }

        /// <summary>
        /// Column focus changes re-filter batch and UOM editors and recompute column editability
        /// from the document and the GR system option policy; both tax type columns are then forced
        /// read-only when tax type is not allowed, overriding whatever the helper set.
        /// </summary>
        private void gvDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e) {
            FilterItemBatchAndUOM(gvDetail);
            GridViewHelper.HandleGridColumnEditable(gvDetail, e.FocusedColumn, myGoodsReceivedNote, SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy);

            if (!myIsAllowRunTaxType) {
                colTaxType.OptionsColumn.AllowEdit = false;
                colDetailTaxType.OptionsColumn.AllowEdit = false;
            }
        }
        /// <summary>
        /// Master undo is ignored in view mode and refused with a message when CanChangeCreditor
        /// returns false.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (myGoodsReceivedNote.Action == Action.ViewExisting) return;

            if (!CanChangeCreditor()) {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.InfoMessage_UnableUndo));
                return;
            }
            myMasterRecordUndo.Undo();
        }

        /// <summary>
        /// Both detail undo stacks are undone in one click, each only if it has something to undo;
        /// BeginUpdate and EndUpdate in try/finally batch the grid repaint and resume updates even
        /// if an undo throws.
        /// </summary>
        private void iUndoDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (myGoodsReceivedNote.Action == Action.ViewExisting) return;
            gvDetail.BeginUpdate();
            try {
                if (myDetailRecordUndo.CanUndo) {
                    myDetailRecordUndo.Undo();
                }
                if (myPackageDetailRecordUndo.CanUndo) {
                    myPackageDetailRecordUndo.Undo();
                }
            }
            finally {
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// These handlers keep the undo controls in step with the stacks; the detail button is
        /// enabled when either the detail or the package detail stack can undo.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e) {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e) {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// One preview window is reused while it exists and is not disposed; the
        /// ExecuteWithPauseUndo delegate is reassigned before each Show so its changes go through
        /// the same wrapper as the form's own edits.
        /// </summary>
        private void sbtnFontStyle_Click(object sender, EventArgs e) {
            if (myFontStylePreviewForm == null || myFontStylePreviewForm.IsDisposed) {
                myFontStylePreviewForm = new FormFontStylePreview(myDBSetting, gvDetail);
            }
            myFontStylePreviewForm.ExecuteWithPauseUndoEvent = ExecuteWithPauseUndo;
            myFontStylePreviewForm.Show();
        }

        private void sbtnRightIndent_Click(object sender, EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(IncreaseIndent));
        }

        private void sbtnLeftIndent_Click(object sender, EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(DecreaseIndent));
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e) {
            FormFontStylePreview formFontStylePreview = new FormFontStylePreview(myDBSetting, gvDetail);
            formFontStylePreview.Show();
        }

        /// <summary>
        /// Row height follows the row's FontStyle string: the command turns it into a
        /// FontStyleObject, a temporary AppearanceObject copied from the row appearance takes its
        /// font, and the height is that font height plus 4, e.g. a 13-pixel font gives a 17-pixel
        /// row. Any failure in the inner block is swallowed so the default height stays; only an
        /// AppException from reading the row reaches the outer catch.
        /// </summary>
        private void gvDetail_CalcRowHeight(object sender, DevExpress.XtraGrid.Views.Grid.RowHeightEventArgs e) {
            try {
                DataRow row = gvDetail.GetDataRow(e.RowHandle);
                if (row != null && row["FontStyle"].ToString() != string.Empty) {
                    try {
                        FontStyleObject fontStyle = myGoodsReceivedNoteCommand.GetFontStyleObject(row["FontStyle"].ToString());
                        if (fontStyle != null) {
                            // The using block disposes the temporary appearance right after its
                            // font height is read.
                            using (AppearanceObject appearance = new AppearanceObject(gvDetail.PaintAppearance.Row)) {
                                appearance.Font = fontStyle.Font;
                                e.RowHeight = appearance.FontHeight + 4;
                            }
                        }
                    } catch { }
                }
            } catch (AppException exception) {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
        }

        /// <summary>
        /// Recomputed each time the menu opens: copying selected details needs at least one
        /// selected row, the paste and KIV items are disabled in view mode, and the
        /// discount-on-unit-price check mirrors the document's current flag.
        /// </summary>
        private void barSubItem5_Popup(object sender, EventArgs e) {
            barItemCopySelectedDetails.Enabled = gvDetail.SelectedRowsCount > 0;
            barItemPasteItemDetailOnly.Enabled = !(myGoodsReceivedNote.Action == Action.ViewExisting);
            barItemPasteWholeDocument.Enabled = !(myGoodsReceivedNote.Action == Action.ViewExisting);
            barBtnSaveInKIV.Enabled = !(myGoodsReceivedNote.Action == Action.ViewExisting);
            bChkItmCalcDiscountOnUnitPrice.Checked = myGoodsReceivedNote.CalcDiscountOnUnitPrice;
        }

        /// <summary>
        /// Copy commits pending edits first and does nothing if that fails; the whole document goes
        /// to the clipboard as the document's XML export.
        /// </summary>
        private void barItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e) {
            if (!EndDocumentEdit()) return;
            ClipboardHelper.SetDataObject(myGoodsReceivedNote.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e) {
            if (!EndGridEdit()) return;
            ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        /// <summary>
        /// Pasting a whole document needs EndDocumentEdit, while pasting item details only needs
        /// EndGridEdit on the detail grid.
        /// </summary>
        private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e) {
            if (!EndDocumentEdit()) return;
            ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e) {
            if (!EndGridEdit()) return;
            ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
        }

        /// <summary>
        /// Opens the address dialog on the document's master row, so any applied address is written
        /// into that row.
        /// </summary>
        private void barBtnItem_ApplyAddress_ItemClick(object sender, ItemClickEventArgs e) {
            FormApplyAddress.ShowFormToApplyAddress(
                this, myDBSetting, myGoodsReceivedNote.MasterRow, false);
        }

        /// <summary>
        /// PostToStock is copied to the document only after the form has finished loading, so
        /// setting the check box during load does not write back; the focused-row replay runs in
        /// either case.
        /// </summary>
        private void bChkItmPostToStock_CheckedChanged(object sender, ItemClickEventArgs e) {
            if (myIsFinishLoadForm) {
                myGoodsReceivedNote.PostToStock = bChkItmPostToStock.Checked;
            }
            gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
        }

        /// <summary>
        /// The creditor value is validated at once, while EndDocumentEdit is queued with
        /// BeginInvoke to run after this event returns. The creditor's block status is then read
        /// from CREDITOR by account number: only a status of 9 shows the suspended label with its
        /// block message, and any other status or a missing row hides it. The inquiry panel is
        /// reloaded and branch addresses filtered by the new code.
        /// </summary>
        private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e) {
            lookUpEditCreditorCode.DoValidate();
            BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));            
            bool isAccountSuspended = false;
            DataRow row = myDBSetting.GetFirstDataRow("SELECT GNBlockStatus AS BlockStatus, GNBlockMessage AS BlockMessage FROM CREDITOR WHERE AccNo=?", lookUpEditCreditorCode.Text);
            if (row != null) {
                isAccountSuspended = CYDETOR.Data.Convert.ToInt32(row["BlockStatus"]) == 9;
                if (isAccountSuspended) {
                    this.labelAccountSuspended.Text = Localizer.GetString(InvoicingStringId.InfoMessage_AccountSuspendedWithReason, row["BlockMessage"].ToString());
                }
            }
            this.labelAccountSuspended.Visible = isAccountSuspended;
            ReloadInquiryUserControl();
            if (myBranchAddressLookupEdit != null) {
                myBranchAddressLookupEdit.FilterBranch(this.lookUpEditCreditorCode.Text);
            }
        }

        /// <summary>
        /// Only edits to ItemCode update the serial number button's visibility, based on the new
        /// code.
        /// </summary>
        private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e) {
            if (e.Column.FieldName == "ItemCode") {
                DataRow row = gvDetail.GetDataRow(e.RowHandle);
                if (row != null) {
                    ToggleSerialNumberButtonVisibility(row["ItemCode"].ToString());
                }
            }
        }

        private void repositoryItemLookUpEdit_ItemCode_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e) {
            if (e.AcceptValue) {
                myIsGetItemData = true;
            }
        }

        /// <summary>
        /// Shows the transfer status dialog for this document with type "GR", disposing it once
        /// closed.
        /// </summary>
        private void barButtonItem15_ItemClick(object sender, ItemClickEventArgs e) {
            string title = Localizer.GetString(GoodsReceivedNoteStringId.InfoMessage_GoodsReceivedNoteTransferStatus, myGoodsReceivedNote.DocNo);
            using (FormTransferStatus form = new FormTransferStatus("GR", myGoodsReceivedNote.DataSet, myDBSetting, title)) {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Read by the Activated handler: once set, activation refreshes lookups and landed cost
        /// instead of focusing the first control.
        /// </summary>
        private void FormGoodsReceivedNote_Deactivate(object sender, EventArgs e) {
            myHasDeactivated = true;
        }

        /// <summary>
        /// On a successful save the form checks whether to continue to a new document; on failure
        /// DialogResult is reset to None so the button's dialog result does not close the form.
        /// </summary>
        private void sbtnSavePreview_Click(object sender, EventArgs e) {
            if (Save(SaveDocumentAction.PrintPreview)) {
                CheckContinueToNewDocument();
            }
            else {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e) {
            if (Save(SaveDocumentAction.Print)) {
                CheckContinueToNewDocument();
            }
            else {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// The splitter position is saved as a local setting each time it is moved.
        /// </summary>
        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e) {
            SaveLocalSetting();
        }

        /// <summary>
        /// On becoming visible in normal window state the form is centred on the primary screen's
        /// working area, e.g. a 1000-pixel-wide form on a 1920-pixel area gets x = 460. Layout
        /// adjustments follow, then OnFormShow runs on the form's script object and afterwards on
        /// the document's, both with the same arguments. Becoming hidden sets myHasClosed, which
        /// makes Activated redo tax type and footer setup.
        /// </summary>
        private void FormGoodsReceivedNote_VisibleChanged(object sender, EventArgs e) {
            if (this.Visible) {
                if (this.WindowState == FormWindowState.Normal) {
                    this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
                }
                ToTaxCurrencyRateAdjustment();
                AdjustBottomButtons();
                FooterHeightAdjustment();
                FormGoodsReceivedNoteEntry.FormShowEventArgs e1 = new FormGoodsReceivedNoteEntry.FormShowEventArgs(this, myGoodsReceivedNote);
                myScriptObject.RunMethod("OnFormShow", new Type[] { e1.GetType() }, new object[] { e1 });
                myGoodsReceivedNote.ScriptObject.RunMethod("OnFormShow", new Type[] { e1.GetType() }, new object[] { e1 });
            }
            else {
                myHasClosed = true;
            }
        }

        /// <summary>
        /// An empty grid draws the localized document name as its placeholder text.
        /// </summary>
        private void gvDetail_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e) {
            GridViewUtils.DefaultDrawEmptyForeground(
                e, Localizer.GetString(GoodsReceivedNoteStringId.Code_GoodsReceivedNote));
        }

        /// <summary>
        /// The form closes only when saving to the KIV folder under the given name succeeds.
        /// </summary>
        private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e) {
            if (SaveToKIVFolder("K.I.V.")) {
                Close();
            }
        }

        /// <summary>
        /// Auto-save runs on a tick only when the form is visible, the document is not in view
        /// mode, the setting enables it and auto-save is not disabled; a failing save is written to
        /// the error log instead of shown, so the timer keeps going.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            if (Visible) {
                if (myGoodsReceivedNote.Action != Action.ViewExisting) {
                    if (TempDocumentSetting.Default.EnableAutoSave && !IsAutoSaveDisabled()) {
                        try {
                            SaveTempDocument("Auto-save");
                        }
                        catch (Exception exception) {
                            StandardExceptionHandler.WriteExceptionToErrorLog(exception);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// First and Last need no position, while Prior and Next move relative to the current
        /// DocNo; a null result, including for any other button type, leaves the current document
        /// loaded.
        /// </summary>
        private void navigator1_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e) {
            GoodsReceivedNote so = null;
            if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First) {
                so = myGoodsReceivedNoteCommand.ViewFirst();
            }
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prior) {
                so = myGoodsReceivedNoteCommand.ViewPrev((string)myGoodsReceivedNote.DocNo);
            }
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next) {
                so = myGoodsReceivedNoteCommand.ViewNext((string)myGoodsReceivedNote.DocNo);
            }
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last) {
                so = myGoodsReceivedNoteCommand.ViewLast();
            }
            if (so != null) {
                SetGoodsReceivedNote(so);
            }
        }

        /// <summary>
        /// Serial number entry uses the focused row of the nested package view when the focused
        /// detail row has one, otherwise the focused detail row itself; without a focused row or
        /// data row nothing happens.
        /// </summary>
        private void sbtnSerialNo_Click(object sender, EventArgs e) {
            if (gvDetail.FocusedRowHandle < 0) return;

            GridView gridView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            DataRow selectedItemDetailMasterRow = null;
            if (gridView != null) {
                selectedItemDetailMasterRow = gridView.GetDataRow(gridView.FocusedRowHandle);
            }
            else {
                selectedItemDetailMasterRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            }

            if (selectedItemDetailMasterRow == null) { return; }

            ShowSerialNumberEntryForm(selectedItemDetailMasterRow);
        }

        private void btnEdit_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT", this)) return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myGoodsReceivedNote.PrintCount > 0) {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.ModifyHasBeenPrintedDocument)))
                    return;
            }
            if (myGoodsReceivedNote.ToDocType.ToString().Length > 0) {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy.UseCanEditTransferredDocumentsInOption) {
                    if (!SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy.CanEditTransferredDocuments) {
                        AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.UnableToModifyDocumentAfterTransf));
                        return;
                    }
                }
                else {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.UnableToModifyDocumentAfterTransf))) return;
                }
            }
            // After Edit succeeds the caption, buttons, creditor editability and edit mode are
            // updated, the focused-row logic is replayed and the edit is logged to the activity
            // stream; an AppException from any step is shown as a message.
            try {
                myGoodsReceivedNote.Edit();
                WindowCaptionAdjustment();
                ButtonAdjustment();
                SetCreditorCodeEditable();
                SwitchToEditMode();
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                ActivityStream.Activity.Log(myDBSetting, "GR", myGoodsReceivedNote.DocKey, 0, Localizer.GetString(GoodsReceivedNoteString.EditedGoodsReceivedNote, myUserAuthentication.LoginUserID, myGoodsReceivedNote.DocNo.ToString()), "");
            }
            catch (AppException exception) {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
        }

        /// <summary>
        /// Delete runs the same right and printed-document checks as Edit, then asks for
        /// confirmation. Auto-save is disabled around the delete and restored in finally even on
        /// failure; a concurrency exception has its own handler, and the form closes only after a
        /// successful delete.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DELETE", this)) return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myGoodsReceivedNote.PrintCount > 0) {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeleteHasBeenPrintedDocument)))
                    return;
            }
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_DeleteGoodsReceivedNote, myGoodsReceivedNote.DocNo))) {
                DisableAutoSave();
                try {
                    myGoodsReceivedNote.Delete();
                }
                catch (System.Data.DBConcurrencyException) {
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                    return;
                }
                catch (AppException exception) {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                    return;
                }
                finally {
                    EnableAutoSave();
                }
                Close();
            }
        }

        /// <summary>
        /// ItemSearch is passed as a method group and converted implicitly to the delegate type
        /// that ExecuteWithPauseUndo takes.
        /// </summary>
        private void simpleButtonAdvItemSearch_Click(object sender, EventArgs e) {
            ExecuteWithPauseUndo(ItemSearch);
        }

        /// <summary>
        /// Runs on every activation unless mySkipExecuteFormActivated is set. The GST currency rate
        /// option is reread from the registry and the item code input mode reset each time; a form
        /// that has been deactivated refreshes lookups and landed cost, otherwise the first control
        /// is focused. After the form was hidden, tax type and footer are set up again and the flag
        /// cleared; creditor editability is reapplied last.
        /// </summary>
        private void FormGoodsReceivedNote_Activated(object sender, EventArgs e) {
            if (mySkipExecuteFormActivated) return;

            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(
                new TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());

            SetUseLookupEditToInputItemCode();
            if (myHasDeactivated) {
                RefreshLookupEdit();
                ToggleLandedCost();
            }
            else {
                FocusFirstControl();
            }
            if (myHasClosed) {
                InitTaxType();
                FooterAdjustment();
                myHasClosed = false;
            }
            SetCreditorCodeEditable();
        }
    }
}
