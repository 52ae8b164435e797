/*
 * Handles the purchase order entry form's window, grid, editor, button, navigator, barcode and
 * report events, and sends each to the document object, its command object or helper methods.
 * Handlers share state through flags. mySkipExecuteFormActivated stops the Activated handler while
 * an editor is being validated. myHasDeactivated and myHasClosed record deactivation and hiding
 * until the next activation. myIsGetItemData links an item popup close to the next value change.
 * myIsAllowRunTaxType is refreshed after the document date validates and is applied whenever focus
 * moves in a grid. Show, close and preview hooks run on both the form's script object and the
 * document's script object.
 */
#region Imports

using System;
using DelphiConstants = System.Windows.Forms.DialogResult;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;

#endregion Imports

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder {
	public partial class FormPurchaseOrderEntry : DevExpress.XtraEditors.XtraForm {
        #region Methods

        #region Window Event Handler

        /// <summary>
        /// Returns at once while gvDetail_ValidatingEditor has the skip flag raised. Otherwise the
        /// focus or refresh steps below would run when its message box or partial-match dialog
        /// closes and the form is activated again in the middle of validation.
        /// </summary>
        private void FormPurchaseOrder_Activated(object sender, EventArgs e) {
            if(mySkipExecuteFormActivated)
                return;

            // Re-read on every activation, so a change to this registry setting made while the
            // form was in the background takes effect on return.
            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());
            
            SetUseLookupEditToInputItemCode();
            // The first activation moves focus to the first control. Once the form has been
            // deactivated, activation refreshes the lookup edits instead and leaves focus where it
            // was.
            if (myHasDeactivated)
                RefreshLookupEdit();
            else
                FocusFirstControl();
            // myHasClosed is set when the form is hidden. Tax type and footer are set up again on
            // the next activation, and clearing the flag keeps that to once per hide and show.
            if (myHasClosed)
            {
                InitTaxType();
                FooterAdjustment();
                myHasClosed = false;
            }

            SetCreditorCodeEditable();
        }

        private void FormPurchaseOrder_Deactivate(object sender, EventArgs e) {
            myHasDeactivated = true;
        }

        /// <summary>
        /// Prompts to save only when the document is not being deleted, the form is visible and
        /// mySaveInKIV is not set. A missing document returns before the script hooks and Cleanup.
        /// </summary>
        private void FormPurchaseOrder_Closing(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            if (myPurchaseOrder == null) return;
            
            if(myPurchaseOrder.Action != Action.Delete 
                && Visible && !mySaveInKIV)
            {
                // Commits the value still held in the grid editor to the row, so that IsModified
                // also counts an edit the user has not left yet.
                gridControlDetail.MainView.UpdateCurrentRow();
                if(myPurchaseOrder.IsModified()) {
                    // Brings the form to the front before the modal confirmation, so the prompt
                    // appears over the document it refers to.
                    Activate();
                    // DelphiConstants is only an alias for DialogResult. Yes saves, and a failed
                    // save cancels the close so the edits are kept. No closes without saving. Any
                    // other answer, such as Cancel, keeps the form open.
                    DelphiConstants r = AppMessage.ShowConfirmSaveChangesMessage(this);
                    
                    if(r == DelphiConstants.Yes) {
                        if(!Save(CYDETOR.TelroNex.Document.SaveDocumentAction.Save))
                            e.Cancel = true;
                    }
                    else if(r == DelphiConstants.No)
                        e.Cancel = false;
                    else
                        e.Cancel = true;
                }
            }

            // Runs only when the close goes ahead. The Type arrays pick the script overload by
            // signature: a one-argument OnFormClosed on each script object, then a two-argument
            // one on the document script. Cleanup runs last, after every script has seen the
            // document.
            if(!e.Cancel) {
                FormClosedEventArgs args = new FormClosedEventArgs(this, myPurchaseOrder);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
                myPurchaseOrder.ScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
                
                // A different FormClosedEventArgs type from the one above, from this form's own
                // namespace. Besides the document it carries the header panel, detail grid and tab
                // control, so a script can read the form's controls.
                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.FormClosedEventArgs argsForForm = new CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.FormClosedEventArgs(myPurchaseOrder,
                    panelHeader, gridControlDetail, tabControl1);
                myPurchaseOrder.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), argsForForm.GetType() }, new object[] { this, argsForForm });

                Cleanup();
            }
        }

        #endregion Window Event Handler

        #region Main Grid Event Handler

        private void gvDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) 
        {
            // Skipped during form loading and when there is no document. If EndGridEdit reports
            // failure, the method returns before any editability or button state is recomputed.
            if(myInFormLoading || myPurchaseOrder == null)
                return;
            if(!EndGridEdit())
                return;
            FilterItemUOM(gvDetail);
            
            System.Data.DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (dr != null)
            {
                // Rows whose DtlType is "D" or "V" get the edit tooltip on the discount button.
                // All other rows get the add tooltip.
                string lsDtlType = dr["DtlType"].ToString();
                if (lsDtlType == "D" || lsDtlType == "V")
                {
                    sbtnDiscount.ToolTip = Localizer.GetString(PurchaseOrderStringId.ToolTipEditDiscountLine);
                }
                else
                {
                    sbtnDiscount.ToolTip = Localizer.GetString(PurchaseOrderStringId.ToolTipAddDiscountLine);
                }
            }

            // Passes null for the column, unlike gvDetail_FocusedColumnChanged, which passes the
            // newly focused column. Editability is decided by the purchase order system option
            // policy.
            GridViewHelper.HandleGridColumnEditable(gvDetail, null, myPurchaseOrder,
                SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseOrderSystemOptionPolicy);

            //If Not Access To Editor, Set Another Row is Not Allow To Edit
            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                colDetailTaxType.OptionsColumn.AllowEdit = false;
            }
            
            ReloadInquiryUserControl();

            // A document in Delete action, or an empty grid, disables every row-editing button.
            // Range set also needs at least one selected row: with 3 rows, 0 selected and no
            // delete, it stays disabled while the others are enabled.
            bool lbNonEdit = myPurchaseOrder.Action == Action.Delete;
            bool lbHasRow = gvDetail.RowCount > 0;
            sbtnInsertBefore.Enabled = lbHasRow && !lbNonEdit;
            sbtnDeleteDTL.Enabled = lbHasRow && !lbNonEdit;
            sbtnUp.Enabled = lbHasRow && !lbNonEdit;
            sbtnDown.Enabled = lbHasRow && !lbNonEdit;
            sbtnLeftIndent.Enabled = lbHasRow && !lbNonEdit;
            sbtnRightIndent.Enabled = lbHasRow && !lbNonEdit;
            sbtnFontStyle.Enabled = lbHasRow && !lbNonEdit;
            sbtnDiscount.Enabled = !lbNonEdit && lbHasRow;
            sbtnGroupTotal.Enabled = !lbNonEdit && lbHasRow;
            sbtnSelectAll.Enabled = !lbNonEdit && lbHasRow;
            sbtnRangeSet.Enabled = !lbNonEdit && lbHasRow && (gvDetail.SelectedRowsCount > 0);
        }

        /// <summary>
        /// Unlike the row handler, this does not end the grid edit or touch button states. It only
        /// refilters UOMs and recomputes editability for the focused column.
        /// </summary>
        private void gvDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            FilterItemUOM(gvDetail);
            
            GridViewHelper.HandleGridColumnEditable(gvDetail, e.FocusedColumn, myPurchaseOrder,
                SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseOrderSystemOptionPolicy);

            //If Not Access To Editor, Set Another Row is Not Allow To Edit
            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                colDetailTaxType.OptionsColumn.AllowEdit = false;
            }

        }

        private void sbtnUp_Click(object sender, System.EventArgs e) {
            if(!EndGridEdit())
                return;
            
            // A child view at level 0 of the focused row, if one exists, decides the check. Up is
            // refused when the child's focused row is already its first row, or when there is no
            // child and master row handle 0 is focused.
            GridView lDetailView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (lDetailView != null &&  lDetailView.FocusedRowHandle == 0)
                return;

            if (gvDetail.FocusedRowHandle == 0 && lDetailView == null)
                return;

            // The move runs through ExecuteWithPauseUndo and is passed as a MethodInvoker. The
            // add, delete, subtotal and discount buttons below follow the same pattern.
            ExecuteWithPauseUndo(new MethodInvoker(MoveUpRow));
        }

        private void sbtnDown_Click(object sender, System.EventArgs e) {
            if(!EndGridEdit())
                return;

            // Mirrors sbtnUp_Click at the bottom edge. The last row is DataRowCount - 1, so with 5
            // rows, handle 4 in the relevant view stops the move.
            GridView lDetailView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (lDetailView != null && lDetailView.FocusedRowHandle == lDetailView.DataRowCount - 1)
                return;

            if (gvDetail.FocusedRowHandle == gvDetail.DataRowCount - 1 && lDetailView == null)
                return;

            ExecuteWithPauseUndo(new MethodInvoker(MoveDownRow));
        }
        
        private void simpleButtonNewSubTotalRow_Click(object sender, System.EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(NewSubTotalRow));
        }

        private void sbtnAddDTL_Click(object sender, System.EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

        private void sbtnDeleteDTL_Click(object sender, System.EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(Delete));
        }

        private void simpleButtonInsertDiscountRow_Click(object sender, System.EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(InsertDiscountRow));
        }

        /// <summary>
        /// Only the range set button depends on the selection. Here it needs no delete action and
        /// at least one selected row.
        /// </summary>
        private void gvDetail_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            
            if (myPurchaseOrder != null)
            {
                bool lbNonEdit = myPurchaseOrder.Action == Action.Delete;
                sbtnRangeSet.Enabled = !lbNonEdit && (gvDetail.SelectedRowsCount > 0);
            }
        }
        #endregion Main Grid Event Handler

        #region lookUpEdit_Branch Event Handler
        /// <summary>
        /// The inquiry panel depends on the branch, so it is reloaded whenever the branch changes.
        /// </summary>
        private void lookUpEdit_Branch_EditValueChanged(object sender, System.EventArgs e) {
            ReloadInquiryUserControl();
        }
        #endregion

        #region dateEditDocDate Event Handler
        private void dateEditDocDate_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            // Without a command object there is no fiscal year to check against, so any date
            // passes.
            if (myPurchaseOrderCommand == null)
                return;

            DateEdit edit = sender as DateEdit;
            // The error text shows the valid from and to dates, formatted by the general settings,
            // when the fiscal year can supply a range. Otherwise it uses the message for having no
            // valid range at all.
            if (!myPurchaseOrderCommand.FiscalYear.IsValidTransactionDate(edit.DateTime)) {
                DateTime ldtFromDate, ldtToDate;
                if (myPurchaseOrderCommand.FiscalYear.GetValidTransactionDateRange(out ldtFromDate, out ldtToDate))
                    edit.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMessage_DocDateOutRangeOfTransDateRange,
                        myGeneralSetting.FormatDate(ldtFromDate), myGeneralSetting.FormatDate(ldtToDate));
                else
                    edit.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMessage_NoValidTransactionDateRange);
                // Cancelling keeps focus in the date editor until a valid date is entered.
                // myLastValidationSuccess records the outcome either way.
                e.Cancel = true;
                myLastValidationSuccess = false;
            } else {
                myLastValidationSuccess = true;
            }
        }


        private void dateEditDocDate_Validated(object sender, System.EventArgs e)
        {
            if (myPurchaseOrder != null)
            {
                // Tax type permission is read again after every accepted date. It is then applied
                // by re-running the row handler with the same handle as old and new row, which
                // recomputes column editability and button states.
                myIsAllowRunTaxType = myPurchaseOrder.IsAllowRunTaxType;

                gvDetail_FocusedRowChanged(gvDetail,
                   new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle,
                   gvDetail.FocusedRowHandle));
            }

		    WindowCaptionAdjustment();
        }
        #endregion dateEditDocDate Event Handler
        
        #region RepositoryItemLookUpEdit_ItemCode Event Handler
        /// <summary>
        /// Works with the CloseUp handler below. Only a value accepted from the popup sets
        /// myIsGetItemData, so only that change commits the grid edit right away. The flag is
        /// cleared so that the next typed change does not commit.
        /// </summary>
        private void repositoryItemLookUpEdit_ItemCode_EditValueChanged(object sender, System.EventArgs e) {
            if(myIsGetItemData) {
                EndGridEdit();
                myIsGetItemData = false;
            }
        }
        #endregion

        #region Apply Address Button Event Handler
        private void barBtnItem_ApplyAddress_ItemClick(object sender, ItemClickEventArgs e) {
            // Passes the document's master row so that the chosen address is applied to the header
            // data.
            FormApplyAddress.ShowFormToApplyAddress(this, myDBSetting, myPurchaseOrder.MasterRow, true);
        }
        #endregion Apply Address Button Event Handler
        

        private void luEdtDocNoFormat_EditValueChanged(object sender, System.EventArgs e) {
            if(myPurchaseOrder != null) {
                // The document stores the format name from the lookup's display text, not from its
                // edit value.
                myPurchaseOrder.DocNoFormatName = luEdtDocNoFormat.Text;
            }
            // Should adjust window caption when doc no format is changed
            WindowCaptionAdjustment();
        }
        private void repositoryItemLookUpEdit_ItemCode_CloseUp(object sender, CloseUpEventArgs e) {
            if(e.AcceptValue)
                myIsGetItemData = true;
        }

        private void barBtnCheckTransferToStatus_ItemClick(object sender, ItemClickEventArgs e) {
            string lsCaption = Localizer.GetString(
                PurchaseOrderStringId.InfoMessage_POTransferStatus, myPurchaseOrder.DocNo);
            // Shows the transfer status of this document type "PO" from the document's dataset.
            // The using block disposes the dialog when it closes.
            using(FormTransferStatus lForm = new FormTransferStatus("PO",
                myPurchaseOrder.DataSet, myDBSetting, lsCaption)) {
                    lForm.ShowDialog(this);
            }
        }

        private void sbtnSavePreview_Click(object sender, System.EventArgs e) {
            // On a successful save the form decides whether to continue to a new document. On
            // failure the form's DialogResult is reset to None, so the button cannot close the
            // form and the unsaved edits are kept.
            if (Save(CYDETOR.TelroNex.Document.SaveDocumentAction.SavePreview)) {
                CheckContinueToNewDocument();
            } else {
                DialogResult = DelphiConstants.None;
            }
            return;
        }

        private void sbtnSavePrint_Click(object sender, System.EventArgs e) {
            if (Save(CYDETOR.TelroNex.Document.SaveDocumentAction.SavePrint)) {
                CheckContinueToNewDocument();
            } else {
                DialogResult = DelphiConstants.None;
            }
            return;
        }
        
        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The splitter position is saved as soon as it moves, not at close.
            SaveLocalSetting();

        }

        #endregion Methods

        private void FormPurchaseOrder_VisibleChanged(object sender, EventArgs e)
        {
            // Centres a normal-state form on the primary screen's working area. For example, a
            // 1920x1040 area and a 1000x700 form give location (460, 170).
            if (Visible)
            {
                if (WindowState == FormWindowState.Normal)
                {
                    Location = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2,
                        (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
                }

                ToTaxCurrencyRateAdjustment();
                AdjustBottomButtons();
                FooterHeightAdjustment();

                //Run Event
                FormShowEventArgs args = new FormShowEventArgs(this, myPurchaseOrder);
                // OnFormShow runs on the form script and then on the document script, after the
                // layout adjustments, so scripts see the final layout.
                myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
                myPurchaseOrder.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
            }
            else
            {
                // Hiding the form marks it for tax type and footer setup on the next activation.
                myHasClosed = true;
            }
        }
        
        private void gvDetail_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            // Draws the localized purchase order caption in the empty grid area.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DefaultDrawEmptyForeground(
                e, Localizer.GetString(PurchaseOrderStringId.Code_PurchaseOrder));
        }

        private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Closes only when the KIV save succeeds. The close still passes through
            // FormPurchaseOrder_Closing, which skips the save prompt only when mySaveInKIV is set.
            if (SaveToKIVFolder("K.I.V."))
            {
                Close();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-saves a temporary copy only when the form is visible, the document is not being
            // deleted, auto-save is enabled and not turned off for this form.
            if (Visible && myPurchaseOrder.Action != Action.Delete
                && TempDocumentSetting.Default.EnableAutoSave
                && !IsAutoSaveDisabled())
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed, so a failed background save neither
                    // interrupts the user nor stops later ticks.
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        private void navigator1_ButtonClick(object sender,
            CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            // First and Last ask the command for the ends of the list, while Prev and Next are
            // keyed on the current DocNo. A null result, or a button type not listed, leaves the
            // form on the current document.
            PurchaseOrder resultDoc = null;

            if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
            {
                resultDoc = myPurchaseOrderCommand.ViewFirst();
            }
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
            {
                resultDoc = myPurchaseOrderCommand.ViewPrev((string)myPurchaseOrder.DocNo);
            }
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
            {
                resultDoc = myPurchaseOrderCommand.ViewNext((string)myPurchaseOrder.DocNo);
            }
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
            {
                resultDoc = myPurchaseOrderCommand.ViewLast();
            }

            if (resultDoc != null)
            {
                SetPurchaseOrder(resultDoc);
            }
        }

        private void sbtnFindCreditor_Click(object sender, EventArgs e)
        {
            string lsCreditorCode = CYDETOR.TelroNex.ARAP.Creditor.FormFindCreditor.ShowFindCreditorDialog(myDBSetting);
            // A cancelled search, or a blank or whitespace-only code, leaves the creditor lookup
            // unchanged.
            if (lsCreditorCode != null && lsCreditorCode.Trim().Length > 0)
            {
                lookUpEditCreditorCode.EditValue = lsCreditorCode;
            }
        }

        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // Printing needs the print right. When printed-document control is on and PrintCount
            // is above zero, it also needs the separate right for reprinting an already printed
            // document.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PRINT", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && (myPurchaseOrder.PrintCount > 0)
                && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PRINT", this
                , Localizer.GetString(BaseStringId.PrintedDocumentAccessRight)))
            {
                return;
            }

            ReportInfo info = new ReportInfo(Localizer.GetString(
                PurchaseOrderString.PurchaseOrder, myPurchaseOrder.DocNo),
                "INV_PURCHASE_PO_DOC_REPORT_PRINT", "INV_PURCHASE_PO_DOC_REPORT_EXPORT", "");
            // Print and export rights go into the report info. Type "PO" and the table named for
            // the print count identify the document for that count.
            info.DocType = "PO";
            info.DocKey = myPurchaseOrder.DocKey;
            info.UpdatePrintCountTableName = "PO";

            // A before-print script returning false stops the print.
            if (!RunBeforePrintScript(info)) return;

            CYDETOR.TelroNex.Report.ReportTool.PrintReport(this.btnPrint.ReportType,
                myPurchaseOrderListingReport.GetReportDataSource(myPurchaseOrder.DocKey),
                myDBSetting, e.DefaultReport, myPurchaseOrderCommand.ReportOption, info);
        }

        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // Same access pattern as printing but with the preview rights. The second check uses
            // the viewed-document message.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PREVIEW", this))
            {
                return;
            }
            
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && (myPurchaseOrder.PrintCount > 0)
                && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PREVIEW", this
                , Localizer.GetString(BaseStringId.ViewedDocumentAccessRight)))
            {
                return;
            }
            ReportInfo info = new ReportInfo(Localizer.GetString(
                PurchaseOrderString.PurchaseOrder, myPurchaseOrder.DocNo),
                "INV_PURCHASE_PO_DOC_REPORT_PRINT", "INV_PURCHASE_PO_DOC_REPORT_EXPORT", "");
            info.DocType = "PO";
            info.DocKey = myPurchaseOrder.DocKey;
            info.UpdatePrintCountTableName = "PO";
            // Unlike printing, preview attaches email and fax details and check handlers that run
            // before printing or exporting from the preview.
            info.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myPurchaseOrder.DocKey, "PO", false, myDBSetting);
            info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

            BeforePreviewDocumentEventArgs previewArgs = new BeforePreviewDocumentEventArgs(
                info.EmailAndFaxInfo, info.DocKey, myDBSetting);
			// Both script objects receive the same args object, so a change made by the form
			// script can be seen by the document script. The args then travel to the preview
			// through info.Tag.
			myScriptObject.RunMethod("BeforePreviewDocument",
				new Type[] { previewArgs.GetType() }, new object[] { previewArgs });
			myPurchaseOrder.ScriptObject.RunMethod("BeforePreviewDocument",
				new Type[] { previewArgs.GetType() }, new object[] { previewArgs });
            info.Tag = previewArgs;

            CYDETOR.TelroNex.Report.ReportTool.PreviewReport(btnPreview.ReportType,
                myPurchaseOrderListingReport.GetReportDataSource(myPurchaseOrder.DocKey), myDBSetting,
                e.DefaultReport, true, myPurchaseOrderCommand.ReportOption, info);
            return;
        }

        private void lookUpEditCurrency_EditValueChanged(object sender, EventArgs e)
        {
            // Validates the currency at once. EndDocumentEdit is posted with BeginInvoke, so it
            // runs after this event handler and the editor's own processing finish.
            lookUpEditCurrency.DoValidate();
            BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));
        }

        private void textEditDocNo_Validated(object sender, EventArgs e)
        {
            WindowCaptionAdjustment();
        }

        private void sbtnPackage_Click(object sender, EventArgs e)
        {
            using (CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageSearch packageSearch =
                new CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageSearch(myDBSetting, false, true))
            {
                if (packageSearch.ShowDialog() == DialogResult.OK)
                {
                    // Only the first selected package is added. A non-zero package quantity
                    // overrides the new line's quantity, and only when a line was created.
                    PurchaseOrderDetail newLineDetail = myPurchaseOrder.AddPackage(packageSearch.SelectedDocKeys[0]);

                    if (packageSearch.ItemPackageQuantity != 0 && newLineDetail != null)
                    {
                        newLineDetail.Qty = packageSearch.ItemPackageQuantity;
                    }

                    // Re-runs the main row handler for the current row, so editability and button
                    // states reflect the added package line.
                    gvDetail_FocusedRowChanged(gvDetail,
                       new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle,
                       gvDetail.FocusedRowHandle));

                }
            }
        }

        /// <summary>
        /// Handles package child grids and mirrors the main row handler. Editability comes from the
        /// package helper with the event args, and the view's TaxType column is locked by field
        /// name.
        /// </summary>
        private void gridViewPackage_FocusedRowChanged(object sender, 
                                                        FocusedRowChangedEventArgs e) {
            if (myPurchaseOrder == null)
                return;

            GridView gridView = sender as GridView;
            if (gridView == null)
                return;

            FilterItemUOM(gridView);

            GridViewHelper.HandlePackageGridColumnEditable(gridView, e, myPurchaseOrder,
                    SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseOrderSystemOptionPolicy);

            //If Not Access To Editor, Set Another Row is Not Allow To Edit
            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                gridView.Columns["TaxType"].OptionsColumn.AllowEdit = false;
            }

            ReloadInquiryUserControl();

            bool lbNonEdit = myPurchaseOrder.Action == Action.Delete;
            // Row presence is still judged on the main grid. Indent, font, discount and group
            // total stay off while a package row is focused, whatever the document state.
            bool lbHasRow = gvDetail.RowCount > 0;
            sbtnInsertBefore.Enabled = lbHasRow && !lbNonEdit;
            sbtnDeleteDTL.Enabled = lbHasRow && !lbNonEdit;
            sbtnUp.Enabled = lbHasRow && !lbNonEdit;
            sbtnDown.Enabled = lbHasRow && !lbNonEdit;
            sbtnSelectAll.Enabled = !lbNonEdit && lbHasRow;
            sbtnLeftIndent.Enabled = false;
            sbtnRightIndent.Enabled = false;
            sbtnFontStyle.Enabled = false;
            sbtnDiscount.Enabled = false;
            sbtnGroupTotal.Enabled = false;
        }

        private void gridViewPackage_FocusedColumnChanged(object sender, 
                                                        FocusedColumnChangedEventArgs e) {
            GridView gridView = sender as GridView;

            FilterItemUOM(gridView);
        }

        /// <summary>
        /// For fields listed in myDisplayColumnsHashTable, the cell shows the row value's plain
        /// ToString, replacing the grid's own formatting of that column.
        /// </summary>
        private void gridViewPackage_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {

            if (sender == null)
                return;
            
            if (!(sender is GridView))
                return;

            GridView gridViewPackage = sender as GridView;
            if (gridViewPackage != null)
            {
                System.Data.DataRow drDetail = gridViewPackage.GetDataRow(e.RowHandle);
                if (drDetail != null && myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName))
                {
                    e.DisplayText = drDetail[e.Column.FieldName].ToString();
                }
            }
        }

        private void scanBarcodeControl1_OnBarCodeInput(object sender, CYDETOR.TelroNex.Stock.BarCodeInputEventArgs e)
        {
            if (myPurchaseOrder == null)
                return;

            // A package barcode adds the package and selects its new line by Seq, then sets the
            // scanned quantity on that focused row when one was given.
            if (e.ItemPackageCode != null)
            {
                PurchaseOrderDetail newLineDetail = myPurchaseOrder.AddPackage(e.ItemPackageCode.ToString());
                if (newLineDetail != null)
                {                    
                    CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq (gvDetail, newLineDetail.Seq);

                    DataRow drOfMasterRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
                    if (drOfMasterRow != null)
                    {
                        if (e.Qty != null)
                            drOfMasterRow["Qty"] = (decimal)e.Qty;
                    }
                }
            }
            else
            {
                // For an item barcode, the row may first be merged into an existing line with the
                // same item code, when the command enables automatic merging.
                bool lbMerged = false;
                if (myPurchaseOrder.PurchaseOrderCommand.IsAutomaticMergeSameItemCode)
                {
                    lbMerged = InvoicingHelper.PerformScanBarcodeItemMerge(e, myPurchaseOrder.DataTableDetail);
                }
                // Counts rows for this item code that are marked 'T' for Discontinued. A count
                // above zero means the scan adds no line, and no message is shown here.
                bool isDiscontinued = (int)myDBSetting.ExecuteScalar(
                    "Select Count(*) From Item Where ItemCode = ? AND Discontinued = 'T'",
                    e.ItemCode.ToString()) > 0;

                if (!lbMerged && !isDiscontinued)
                {
                    // Adds a line the same way as clicking the add button. The new focused row is
                    // then filled only with the scanned values that are not null, so the item's
                    // other defaults stay.
                    sbtnAddDTL.PerformClick();
                    DataRow drOfMasterRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
                    if (drOfMasterRow != null)
                    {
                        if (e.ItemCode != null)
                            drOfMasterRow["ItemCode"] = e.ItemCode.ToString();
                        if (e.UOM != null)
                            drOfMasterRow["UOM"] = e.UOM.ToString();
                        if (e.UnitPrice != null)
                            drOfMasterRow["UnitPrice"] = (decimal)e.UnitPrice;
                        if (e.Qty != null)
                            drOfMasterRow["Qty"] = (decimal)e.Qty;
                        if (e.Discount != null)
                            drOfMasterRow["Discount"] = e.Discount.ToString();
                        if (e.SubTotal != null)
                            drOfMasterRow["SubTotal"] = (decimal)e.SubTotal;
                    }
                }
            }
        }

        private void gvDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null)
                return;

            // Empty values pass without checks, so clearing a discount or item code is always
            // accepted.
            if (e.Value == null || e.Value == DBNull.Value)
                return;

            GridView gridView = sender as GridView;
            // Raised for the whole check and cleared in finally, so the Activated handler is
            // suppressed even when a check throws.
            mySkipExecuteFormActivated = true;

            try
            {
                //if its on discount then validate
                if (gridView.FocusedColumn.FieldName == "Discount")
                {
                    try
                    {
                        // Parsed against a base amount of 0 only to test the syntax. A parse error
                        // becomes the cell's error text and rejects the value.
                        CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
                    }
                    catch (AppException ex)
                    {
                        e.ErrorText = ex.Message;
                        e.Valid = false;
                    }
                }
                else if (gridView.FocusedColumn.FieldName == "ItemCode")
                {
                    // Runs only when item codes are typed rather than picked from the lookup, the
                    // text is not empty and it is not already a valid active code. No match
                    // rejects the value with a message. Exactly one match replaces the typed text.
                    // Several matches open a picker, and cancelling it rejects the value.
                    if (!myUseLookupEditToInputItemCode && e.Value.ToString().Length > 0
                        && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                    {
                        DataTable partialMatchItem = FormPartialMatchItemCode.GetPartialMatchItemCode(
                            myDBSetting, e.Value.ToString());

                        if (partialMatchItem == null || partialMatchItem.Rows.Count == 0)
                        {
                            e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.InvalidItemCode);
                            AppMessage.ShowErrorMessage(e.ErrorText);
                            e.Valid = false;
                        }
                        else if (partialMatchItem.Rows.Count == 1)
                        {
                            e.Value = partialMatchItem.Rows[0]["ItemCode"].ToString();
                        }
                        else
                        {
                            using (FormPartialMatchItemCode frm = new FormPartialMatchItemCode(myDBSetting,
                                partialMatchItem, e.Value.ToString(), true))
                            {
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    e.Value = frm.SelectedItemCode;
                                }
                                else
                                {
                                    e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.InvalidItemCode);
                                    e.Valid = false;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                mySkipExecuteFormActivated = false;
            }
        }
	}
}
