/*
 * Event handlers for the cancel sales order entry form. They cover dragging detail rows out as a
 * data set, drawing the detail and package grids with per-row font styles, checking discount text
 * and document dates, moving rows, printing and previewing behind access-right checks, saving to
 * the K.I.V. or auto-save temporary store, and custom column totals. Several handlers share form
 * state: myCanDrag gates dragging, myIsGetItemData carries a popup selection from the CloseUp
 * handler to the EditValueChanged handler, myInProcessTempDocument keeps temporary saves and
 * deletes from overlapping, and the myTotalOf fields hold running totals across the Start,
 * Calculate and Finalize summary phases.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using DevExpress.XtraReports;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Controls;
using CYDETOR.Utils;
using CYDETOR.Data;

using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Parser;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public partial class FormCancelSOEntry : XtraForm
    {
        /// <summary>
        /// A drag starts only while the left button is held and myCanDrag is set. The MouseUp and
        /// ShownEditor handlers below clear myCanDrag, so a click that opens a cell editor does not
        /// turn into a drag.
        /// </summary>
        private void gvDetail_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                // Pending edits are committed first so the dragged data carries the current
                // values; if the commit fails, no drag starts.
                if (!EndDocumentEdit())
                    return;

                // With no selected rows the whole document data set is dragged; otherwise only the
                // selected details are.
                if (gvDetail.SelectedRowsCount == 0)
                    myLastDragDataSet = myCancelSO.DataSet;
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }
                
                // A null data set is skipped, so the drag is simply not started.
                if (myLastDragDataSet != null)
                {
                    // Only the Copy effect is offered, so a drop target cannot ask for a move.
                    this.DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }

        private void gvDetail_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }

        private void gvDetail_ShownEditor(object sender, EventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// Row height follows the row's FontStyle text: the command turns it into a font, and the
        /// height becomes that font's height plus 4 pixels, so a font 17 pixels high gives a row of
        /// 21. Rows with an empty FontStyle keep the default height. The inner catch swallows any
        /// failure while resolving the font and leaves the height unchanged, so the outer
        /// AppException handler only sees errors from reading the row.
        /// </summary>
        void gvDetail_CalcRowHeight(object sender, DevExpress.XtraGrid.Views.Grid.RowHeightEventArgs e)
        {
            try
            {
                DataRow iRow = gvDetail.GetDataRow(e.RowHandle);

                if (iRow != null && iRow["FontStyle"].ToString() != string.Empty)
                {
                    try
                    {
                        FontStyleObject iFontStyleObject = myCancelSOCommand.GetFontStyleObject(iRow["FontStyle"].ToString());
                        
                        if (iFontStyleObject != null)
                        {
                            // A new appearance is built from the row paint appearance, so setting
                            // its Font leaves the grid's own appearance untouched; the using block
                            // disposes it.
                            using (AppearanceObject iAppearanceObject = new AppearanceObject(gvDetail.PaintAppearance.Row))
                            {
                                iAppearanceObject.Font = iFontStyleObject.Font;
                                e.RowHeight = iAppearanceObject.FontHeight + 4;
                            }
                        }
                    }
                    catch { }
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// For columns listed in myDisplayColumnsHashTable the raw value's ToString replaces the
        /// formatted text. This runs before the myNoCustomDrawCellColumnsHashTable check, so a
        /// column in both tables still shows raw text but gets no font styling.
        /// </summary>
        void gvDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow iRow = gvDetail.GetDataRow(e.RowHandle);

            if (iRow != null && myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName))
            {
                e.DisplayText = iRow[e.Column.FieldName].ToString();
            }
            
            if (myNoCustomDrawCellColumnsHashTable.ContainsKey(e.Column.FieldName))
                return;

            try
            {
                if (iRow != null)
                {
                    // The row, the document's currency rate and the draw arguments go to the
                    // command, which draws the cell in the row's font style.
                    myCancelSOCommand.DrawFontStyle(iRow, true, myCancelSO.CurrencyRate, e);

                    // On ItemCode cells of rows whose PackageDocKey is blank, the expand button
                    // rectangle is cleared while detail buttons are shown, so only package rows
                    // draw a button to open their child rows.
                    if (e.Column.FieldName == "ItemCode" && iRow["PackageDocKey"].ToString().Trim().Length == 0 && gvDetail.OptionsView.ShowDetailButtons == true)
                    {
                        GridCellInfo gridCellInfo = e.Cell as GridCellInfo;
                        gridCellInfo.CellButtonRect = Rectangle.Empty;
                    }

                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        void gvDetail_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            // Draws the localized document name as the placeholder text when the grid has no rows.
            GridViewUtils.DefaultDrawEmptyForeground((CustomDrawEventArgs)e, Localizer.GetString(CancelSOStringId.Code_CancelSO));
        }

        /// <summary>
        /// Only the Discount column is checked. Null and DBNull values pass straight through. The
        /// text is parsed by CalcDiscount against a base of 0 only to see whether it throws; the
        /// result is discarded. A parse error becomes the editor's error text and rejects the
        /// value.
        /// </summary>
        void gvDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null)
                return;

            if (e.Value == null)
                return;

            if (e.Value == DBNull.Value)
                return;

            GridView view = sender as GridView;

            // The flag stays set while the parse runs and is reset in finally, so an exception of
            // any type still clears it.
            this.mySkipExecuteFormActivated = true;
            try
            {
                if (view.FocusedColumn.FieldName == "Discount")
                {
                    try
                    {
                        MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
                    }
                    catch (AppException ex)
                    {
                        e.ErrorText = ex.Message;
                        e.Valid = false;
                    }
                }
            }
            finally
            {
                this.mySkipExecuteFormActivated = false;
            }
        }

        /// <summary>
        /// Runs when the focused row changes inside a package's child grid. It filters the
        /// unit-of-measure choices, applies the package editability rules from the cancel sales
        /// order option policy, and locks tax type when the document does not allow it. The indent
        /// and font style buttons are disabled while a package row has focus.
        /// </summary>
        private void gvPackageDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (myCancelSO == null)
                return;

            GridView view = sender as GridView;

            if (view == null)
                return;

            this.FilterItemUOM(view);

            GridViewHelper.HandlePackageGridColumnEditable(view, e, myCancelSO, SystemOptionPolicy.GetOrCreate(myDBSetting).CancelSOSystemOptionPolicy);

            // Both the main grid's TaxType column and the child view's own TaxType column are
            // locked, because a detail view holds its own column objects.
            if (myIsAllowRunTaxType == false)
            {
                this.colTaxType.OptionsColumn.AllowEdit = false;
                view.Columns["TaxType"].OptionsColumn.AllowEdit = false;
            }

            this.sbtnLeftIndent.Enabled = false;
            this.sbtnRightIndent.Enabled = false;
            this.sbtnFontStyle.Enabled = false;
        }

        private void gvPackageDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            GridView view = sender as GridView;
            // The unit-of-measure list is filtered again when the focused column changes, as it is
            // when the row changes.
            this.FilterItemUOM(view);
        }

        /// <summary>
        /// The package grid only gets the raw display text override; unlike the main detail grid,
        /// no font style is drawn here.
        /// </summary>
        private void gvPackageDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (sender == null)
                return;

            if (!(sender is GridView))
                return;

            GridView view = sender as GridView;

            if (view != null)
            {
                DataRow iRow = view.GetDataRow(e.RowHandle);

                if (iRow != null && myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName))
                {
                    e.DisplayText = iRow[e.Column.FieldName].ToString();
                }

            }
        }

        /// <summary>
        /// GetDetailView returns the focused master row's child view at relation 0 when one exists.
        /// If it does, the child's first row stops the move; if it does not, the master's first row
        /// does. For example, with master row 0 focused and an expanded package focused on child
        /// row 2, the move still goes ahead. MoveUpRow runs inside ExecuteWithPauseUndo.
        /// </summary>
        private void sbtnUp_Click(object sender, EventArgs e)
        {
            if (!EndGridEdit())
                return;

            GridView view = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;

            if (view != null && view.FocusedRowHandle == 0)
                return;//already on top

            if (gvDetail.FocusedRowHandle == 0 && view == null)
                return; //already on top

            ExecuteWithPauseUndo(new MethodInvoker(MoveUpRow));
        }

        /// <summary>
        /// Mirrors the Up button: the last index is DataRowCount - 1, so in a view of 5 rows a
        /// focused row 4 does not move.
        /// </summary>
        private void sbtnDown_Click(object sender, EventArgs e)
        {
            if (!EndGridEdit())
                return;

            GridView view = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;

            if (view != null && view.FocusedRowHandle == view.DataRowCount - 1)
                return; //already on bottom

            if (gvDetail.FocusedRowHandle == gvDetail.DataRowCount - 1 && view == null)
                return; //already on bottom

            ExecuteWithPauseUndo(new MethodInvoker(MoveDownRow));
        }

        /// <summary>
        /// Each of these menu items opens the edit list of recent entries for one header field:
        /// description, reference and remarks 1 to 4.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperDescription.EditMRUItems();
        }

        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRef.EditMRUItems();
        }

        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark1.EditMRUItems();
        }

        private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark2.EditMRUItems();
        }

        private void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark3.EditMRUItems();
        }

        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark4.EditMRUItems();
        }

        /// <summary>
        /// A date outside the fiscal year's valid range cancels the focus change and shows an
        /// error. The error names the valid range, or says there is none when
        /// GetValidTransactionDateRange returns false. myLastValidationSuccess records the outcome
        /// for other code to read.
        /// </summary>
        private void dateEditDocDate_Validating(object sender, CancelEventArgs e)
        {
            if (myCancelSOCommand == null)
                return;

            DateEdit dateEdit = sender as DateEdit;

            if (!myCancelSOCommand.FiscalYear.IsValidTransactionDate(dateEdit.DateTime))
            {
                DateTime dateFrom, dateTo;

                if (myCancelSOCommand.FiscalYear.GetValidTransactionDateRange(out dateFrom, out dateTo))
                {
                    dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.ValidDateIsBetweenAndInformation, myCancelSOCommand.GeneralSetting.FormatDate(dateFrom), myCancelSOCommand.GeneralSetting.FormatDate(dateTo));
                }
                else
                {
                    dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.NoValidDateRangeInformation);
                }

                e.Cancel = true;
                myLastValidationSuccess = false;
            }
            else
                myLastValidationSuccess = true;
        }

        /// <summary>
        /// Once a date is accepted, myIsAllowRunTaxType is read again from the document, and the
        /// focused-row handler is re-run with the same handle as old and new row so column
        /// editability is recomputed for the new date.
        /// </summary>
        private void dateEditDocDate_Validated(object sender, EventArgs e)
        {
            if (myCancelSO != null)
            {
                myIsAllowRunTaxType = myCancelSO.IsAllowRunTaxType;
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
            }
            WindowCaptionAdjustment();
        }

        /// <summary>
        /// myIsGetItemData is set only when an item popup closes with an accepted value. The grid
        /// edit is then committed once and the flag cleared, so picking from the popup commits the
        /// item right away while typing does not.
        /// </summary>
        private void repositoryItemLookUpEdit_ItemCode_EditValueChanged(object sender, EventArgs e)
        {
            if (myIsGetItemData == true)
            {
                this.EndGridEdit();
                myIsGetItemData = false;
            }
        }

        private void barBtnItem_ApplyAddress_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the address dialog on the document's master row.
            FormApplyAddress.ShowFormToApplyAddress(this, myDBSetting, myCancelSO.MasterRow, true);
        }

        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            // The document takes the format name from the lookup's display text, then the window
            // caption is refreshed.
            if (myCancelSO != null)
                myCancelSO.DocNoFormatName = luEdtDocNoFormat.Text;
            WindowCaptionAdjustment();
        }

        private void repositoryItemLookUpEdit_ItemCode_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue == true)
            {
                myIsGetItemData = true;
            }
        }

        /// <summary>
        /// On a successful save the form decides whether to start a new document. On failure
        /// DialogResult is reset to None so the button's result does not close the modal form.
        /// </summary>
        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(Document.SaveDocumentAction.Preview))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(Document.SaveDocumentAction.Print))
            {
                CheckContinueToNewDocument();
            }
            else
                this.DialogResult = DialogResult.None;
        }

        private void FormCancelSO_Deactivate(object sender, EventArgs e)
        {
            // Records that the form has lost activation at least once.
            this.myHasDeactivated = true;
        }

        /// <summary>
        /// When shown in the Normal state, the form is centred on the primary screen's working
        /// area; a 1920 by 1040 area and an 800 by 600 form give a location of (560, 220). After
        /// the layout adjustments, OnFormShow runs on the form's script object and then on the
        /// document's. Hiding the form sets myHasClosed.
        /// </summary>
        private void FormCancelSO_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                if (this.WindowState == FormWindowState.Normal)
                    this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);

                ToTaxCurrencyRateAdjustment();
                AdjustBottomButtons();
                FooterHeightAdjustment();
                FormShowEventArgs events = new FormShowEventArgs(this, myCancelSO);
                myScriptObject.RunMethod("OnFormShow", new Type[] { events.GetType() }, events);
                myCancelSO.ScriptObject.RunMethod("OnFormShow", new Type[] { events.GetType() }, events);
            }
            else
                myHasClosed = true;
        }

        private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The form closes only when the K.I.V. save succeeds.
            if (SaveToKIVFolder(@"K.I.V."))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Auto-save runs only while the form is visible, the document is not being voided,
        /// auto-save is enabled in the temporary document settings and IsAutoSaveDisabled returns
        /// false. Failures are written to the error log rather than shown, so a timer tick never
        /// raises a message box.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible && myCancelSO.Action != Action.Void && CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave && !IsAutoSaveDisabled())
            {
                try
                {
                    SaveTempDocument(@"Auto-save");
                }
                catch (Exception ex)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        private void barSubItem_Edit_Popup(object sender, EventArgs e)
        {
            // The menu state is refreshed each time the Edit menu opens, so saving to K.I.V. is
            // disabled for a void action and the discount check mirrors the document.
            barBtnSaveInKIV.Enabled = myCancelSO.Action != Action.Void;
            this.bChkItmCalcDiscountOnUnitPrice.Checked = myCancelSO.CalcDiscountOnUnitPrice;
        }

        /// <summary>
        /// Prev and Next are relative to the current DocNo, while First and Last are absolute.
        /// Other buttons, and a null result at either end, leave the current document shown.
        /// </summary>
        private void navigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            CancelSO iCancelSO = null;

            if (e.ButtonType == NavigatorButtonType.First)
                iCancelSO = myCancelSOCommand.ViewFirst();
            else if (e.ButtonType == NavigatorButtonType.Prev)
                iCancelSO = myCancelSOCommand.ViewPrev(myCancelSO.DocNo);
            else if (e.ButtonType == NavigatorButtonType.Next)
                iCancelSO = myCancelSOCommand.ViewNext(myCancelSO.DocNo);
            else if (e.ButtonType == NavigatorButtonType.Last)
                iCancelSO = myCancelSOCommand.ViewLast();

            if (iCancelSO != null)
                SetCancelSO(iCancelSO);
        }

        private void sbtnFindDebtor_Click(object sender, EventArgs e)
        {
            string debtorCode = FormFindDebtor.ShowFindDebtorDialog(myDBSetting);
            // A null or blank result from the finder is ignored; otherwise the code goes into the
            // debtor lookup editor rather than straight into the document.
            if (debtorCode != null && debtorCode.Trim().Length > 0)
            {
                this.lookUpEditDebtorCode.EditValue = debtorCode;
            }
        }

        /// <summary>
        /// Preview needs the preview access right. When printed-document rights are enabled and the
        /// document has been printed at least once, it also needs the printed-preview right; with a
        /// PrintCount of 0 that second check is skipped.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DOC_REPORT_PREVIEW", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCancelSO.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.DocReportPreview)))
                    return;
            }

            // The print and export right codes passed here are checked later by the report tool,
            // and the CheckBeforePrint and CheckBeforeExport handlers run before either action.
            ReportInfo iReportInfo = new ReportInfo(Localizer.GetString(CancelSOString.CancelSO, myCancelSO.DocNo),
                "INV_SALES_XS_DOC_REPORT_PRINT", "INV_SALES_XS_DOC_REPORT_EXPORT", "");
            iReportInfo.DocType = "XS";
            iReportInfo.DocKey = myCancelSO.DocKey;
            iReportInfo.UpdatePrintCountTableName = "XS";
            iReportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCancelSO.DocKey, "XS", true, myDBSetting);
            iReportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            iReportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

            BeforePreviewDocumentEventArgs events = new BeforePreviewDocumentEventArgs(iReportInfo.EmailAndFaxInfo, iReportInfo.DocKey, myDBSetting);
            // BeforePreviewDocument runs on the form's script object, then on the document's, and
            // the shared event arguments are kept in the report's Tag.
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { events.GetType() }, events);
            myCancelSO.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { events.GetType() }, events);
            iReportInfo.Tag = events;

            ReportTool.PreviewReport(btnPreview.ReportType, myCancelSOListingReport.GetReportDataSource(myCancelSO.DocKey),
                myDBSetting, e.DefaultReport, true, myCancelSOCommand.ReportOption, iReportInfo);
        }

        /// <summary>
        /// Print uses the same two-step access check with the print rights. It builds the
        /// ReportInfo without email and fax details, check-before handlers or a script call.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DOC_REPORT_PRINT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCancelSO.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.DocReportPrint)))
                    return;
            }

            ReportInfo iReportInfo = new ReportInfo(Localizer.GetString(CancelSOString.CancelSO, myCancelSO.DocNo),
                "INV_SALES_XS_DOC_REPORT_PRINT", "INV_SALES_XS_DOC_REPORT_EXPORT", "");
            iReportInfo.DocType = "XS";
            iReportInfo.DocKey = myCancelSO.DocKey;
            iReportInfo.UpdatePrintCountTableName = "XS";

            ReportTool.PrintReport(btnPrint.ReportType, myCancelSOListingReport.GetReportDataSource(myCancelSO.DocKey),
                myDBSetting, e.DefaultReport, myCancelSOCommand.ReportOption, iReportInfo);
        }

        private void bbiShowSelectedPriceBookRule_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowSelectedPriceBookRule();
        }

        private void lookUpEditCurrency_EditValueChanged(object sender, EventArgs e)
        {
            // The currency lookup is validated at once, and BeginInvoke queues EndDocumentEdit so
            // the document edit ends after the current change event has finished.
            this.lookUpEditCurrency.DoValidate();
            this.BeginInvoke(new EndDocumentEditMethodInvoker(this.EndDocumentEdit));
        }

        private void textEditDocNo_Validated(object sender, EventArgs e)
        {
            WindowCaptionAdjustment();
        }

        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // && binds tighter than ||, so F4 alone opens the format popup, while Down needs Ctrl.
            if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4)
            {
                if (this.luEdtDocNoFormat.Visible == true)
                {
                    this.luEdtDocNoFormat.ShowPopup();
                    this.luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        private void textEditInvAddr1_Validated(object sender, EventArgs e)
        {
            // After the first invoice address line validates, the document is flagged as having a
            // manually edited invoice address.
            if (myCancelSO != null)
                myCancelSO.IsInvoiceAddressEditedManually = true;
        }

        private void textEditDeliverAddr1_Validated(object sender, EventArgs e)
        {
            // After the first delivery address line validates, the document is flagged as having a
            // manually edited delivery address.
            if (myCancelSO != null)
                myCancelSO.IsDeliveryAddressEditedManually = true;
        }

        /// <summary>
        /// Commits pending edits, then stores the document in the temporary store under the given
        /// reason. mySaveInKIV is set only on success. An AppException is shown and gives false;
        /// other exceptions reach the caller.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason)
        {
            if (!EndDocumentEdit())
                return false;

            try
            {
                bool result = SaveTempDocument(saveReason);
                if (result)
                    mySaveInKIV = true;
                return result;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// myInProcessTempDocument counts temporary saves and deletes in progress. While it is
        /// above zero a new save is refused with false, so an auto-save tick arriving during a
        /// K.I.V. save does nothing. The lock orders callers that pass the check, and the decrement
        /// in finally is guarded so the counter never drops below zero. True means SaveToKIVFolder
        /// returned without throwing; its exceptions propagate.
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
                    myCancelSO.SaveToKIVFolder(saveReason);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
            return true;
        }

        /// <summary>
        /// Raises the same counter during the delete, so a temporary save tried meanwhile is
        /// refused.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;

                try
                {
                    TempDocument.Delete(myDBSetting, myCancelSO.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }

        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The footer height is adjusted again only when the main tab is selected.
            if (e.Page.Name == "tabPageMain")
            {
                FooterHeightAdjustment();
            }
        }

        private void bChkItmCalcDiscountOnUnitPrice_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // myIsFinishLoadForm keeps the check state set while the form loads from being written
            // back to the document.
            if (myIsFinishLoadForm)
                myCancelSO.CalcDiscountOnUnitPrice = bChkItmCalcDiscountOnUnitPrice.Checked;
        }

        #region SummaryCalculate...

        /// <summary>
        /// Each summary item builds its total in three phases. Start zeroes the field for that
        /// column, Calculate adds each row whose DtlType is not "S", and Finalize stores a
        /// formatted string rather than a number as TotalValue. Quantities use FormatQuantity,
        /// LocalTotalCost uses FormatCost, and the rest use FormatCurrency. For Qty rows of 2, 3
        /// (DtlType "S") and 5, the total is 7. A column not listed here gets no total value.
        /// </summary>
        void gvDetail_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            GridSummaryItem iItem = (GridSummaryItem)e.Item;

            if (iItem == null)
                return;

            // A direct cast: the handler is wired only to GridView instances.
            GridView view = (GridView)sender;

            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
            {
                if (iItem.FieldName == "Tax")
                {
                    myTotalOfTax = 0;
                    return;
                }
                if (iItem.FieldName == "LocalTax")
                {
                    myTotalOfLocalTax = 0;
                    return;
                }
                if (iItem.FieldName == "SubTotalExTax")
                {
                    myTotalOfSubTotalExTax = 0;
                    return;
                }
                if (iItem.FieldName == "SubTotalWithTax")
                {
                    myTotalOfSubTotalWithTax = 0;
                    return;
                }
                if (iItem.FieldName == "Qty")
                {
                    myTotalOfQty = 0;
                    return;
                }
                if (iItem.FieldName == "FOCQty")
                {
                    myTotalOfFOCQty = 0;
                    return;
                }
                if (iItem.FieldName == "SmallestQty")
                {
                    myTotalOfSmallestQty = 0;
                    return;
                }
                if (iItem.FieldName == "TaxableAmt")
                {
                    myTotalOfTaxableAmt = 0;
                    return;
                }
                if (iItem.FieldName == "SubTotal")
                {
                    myTotalOfSubTotal = 0;
                    return;
                }
                if (iItem.FieldName == "LocalSubTotal")
                {
                    myTotalOfLocalSubTotal = 0;
                    return;
                }
                if (iItem.FieldName == "LocalTotalCost")
                {
                    myTotalOfLocalTotalCost = 0;
                    return;
                }
                if (iItem.FieldName == "DiscountAmt")
                {
                    myTotalOfDiscountAmt = 0;
                    return;
                }

            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
            {
                DataRow iRow = view.GetDataRow(e.RowHandle);
                if (iRow != null)
                {
                    // Rows of type "S" are left out of every total.
                    if (iRow["DtlType"].ToString() != "S")
                    {
                        if (iItem.FieldName == "Tax")
                        {
                            myTotalOfTax += CYDETOR.Data.Convert.ToDecimal(iRow["Tax"]);
                            return;
                        }
                        if (iItem.FieldName == "LocalTax")
                        {
                            myTotalOfLocalTax += CYDETOR.Data.Convert.ToDecimal(iRow["LocalTax"]);
                            return;
                        }
                        if (iItem.FieldName == "SubTotalExTax")
                        {
                            myTotalOfSubTotalExTax += CYDETOR.Data.Convert.ToDecimal(iRow["SubTotalExTax"]);
                            return;
                        }
                        if (iItem.FieldName == "SubTotalWithTax")
                        {
                            myTotalOfSubTotalWithTax += CYDETOR.Data.Convert.ToDecimal(iRow["SubTotalWithTax"]);
                            return;
                        }
                        if (iItem.FieldName == "Qty")
                        {
                            myTotalOfQty += CYDETOR.Data.Convert.ToDecimal(iRow["Qty"]);
                            return;
                        }
                        if (iItem.FieldName == "FOCQty")
                        {
                            myTotalOfFOCQty += CYDETOR.Data.Convert.ToDecimal(iRow["FOCQty"]);
                            return;
                        }
                        if (iItem.FieldName == "SmallestQty")
                        {
                            myTotalOfSmallestQty += CYDETOR.Data.Convert.ToDecimal(iRow["SmallestQty"]);
                            return;
                        }
                        if (iItem.FieldName == "TaxableAmt")
                        {
                            myTotalOfTaxableAmt += CYDETOR.Data.Convert.ToDecimal(iRow["TaxableAmt"]);
                            return;
                        }
                        if (iItem.FieldName == "SubTotal")
                        {
                            myTotalOfSubTotal += CYDETOR.Data.Convert.ToDecimal(iRow["SubTotal"]);
                            return;
                        }
                        if (iItem.FieldName == "LocalSubTotal")
                        {
                            myTotalOfLocalSubTotal += CYDETOR.Data.Convert.ToDecimal(iRow["LocalSubTotal"]);
                            return;
                        }
                        if (iItem.FieldName == "LocalTotalCost")
                        {
                            myTotalOfLocalTotalCost += CYDETOR.Data.Convert.ToDecimal(iRow["LocalTotalCost"]);
                            return;
                        }
                        if (iItem.FieldName == "DiscountAmt")
                        {
                            myTotalOfDiscountAmt += CYDETOR.Data.Convert.ToDecimal(iRow["DiscountAmt"]);
                            return;
                        }
                    }
                }
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {
                if (iItem.FieldName == "Tax")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfTax);
                    return;
                }
                if (iItem.FieldName == "LocalTax")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfLocalTax);
                    return;
                }
                if (iItem.FieldName == "SubTotalExTax")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotalExTax);
                    return;
                }
                if (iItem.FieldName == "SubTotalWithTax")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotalWithTax);
                    return;
                }
                if (iItem.FieldName == "Qty")
                {
                    e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfQty);
                    return;
                }
                if (iItem.FieldName == "FOCQty")
                {
                    e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfFOCQty);
                    return;
                }
                if (iItem.FieldName == "SmallestQty")
                {
                    e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfSmallestQty);
                    return;
                }
                if (iItem.FieldName == "TaxableAmt")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfTaxableAmt);
                    return;
                }
                if (iItem.FieldName == "SubTotal")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotal);
                    return;
                }
                if (iItem.FieldName == "LocalSubTotal")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfLocalSubTotal);
                    return;
                }
                if (iItem.FieldName == "LocalTotalCost")
                {
                    e.TotalValue = myDecimalSetting.FormatCost(myTotalOfLocalTotalCost);
                    return;
                }
                if (iItem.FieldName == "DiscountAmt")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfDiscountAmt);
                    return;
                }
            }
        }

        #endregion

        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the inclusive-tax check commits the document edit straight away.
            this.EndDocumentEdit();
        }
    }
}
