/*
 * Handles the events of the cash sale entry form's toolbar, buttons, detail grid and package grid,
 * turning user actions into changes on the shared myCashSale document and its payment record. The
 * draw and validation handlers adjust cell text and font styles, and they resolve a typed partial
 * item code to a single match or to a choice from a picker dialog. Toolbar check items copy their
 * state into the document only after myIsFinishLoadForm is set. The four payment buttons all go
 * through DoPaymentScreenMode, which prepares the payment, runs the dialog for the chosen mode,
 * then saves and either starts a new sale or closes the form. Print and preview check access
 * rights first, then build a ReportInfo and pass it to ReportTool.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Application;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.GL;


namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Draws a detail cell. Columns listed in myDisplayColumnsHashTable show the raw row value
        /// as their text, and this step runs before the skip check, so columns in
        /// myNoCustomDrawCellColumnsHashTable still get raw text but no font styling or button
        /// changes.
        /// </summary>
        private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // GetDataRow returns null for handles that are not data rows, so each use of dr below
            // is guarded.
            DataRow dr = gvDetail.GetDataRow(e.RowHandle);
            if (dr != null)
            {
                if (myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName)) e.DisplayText = dr[e.Column.FieldName].ToString();
            }

            if (myNoCustomDrawCellColumnsHashTable.ContainsKey(e.Column.FieldName)) return;

            try
            {
                if (dr != null)
                {
                    myCashSaleCommand.DrawFontStyle(dr, true, myCashSale.CurrencyRate, e);

                    //當無item packages時，拿掉Detail的button
                    if (e.Column.FieldName == "ItemCode")
                    {
                        // A blank PackageDocKey marks a row that is not a package, so clearing
                        // CellButtonRect removes the expand button from its item code cell. This
                        // is only done while detail buttons are shown at all.
                        if (dr["PackageDocKey"].ToString().Trim().Length == 0 && gvDetail.OptionsView.ShowDetailButtons)
                        {
                            (e.Cell as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo).CellButtonRect = Rectangle.Empty;
                        }
                    }
                }
            }
            catch (AppException ex)
            {
                // Only AppException is caught here and shown to the user; other exception types
                // propagate out of the paint handler.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Records where the bonus point columns sit while they are visible. A VisibleIndex of -1
        /// means hidden, and in that case the stored index keeps the position from the last time
        /// the column was shown.
        /// </summary>
        private void gvDetail_Layout(object sender, EventArgs e)
        {
            if (colBonusPoint.VisibleIndex > -1)
            {
                myColBonusPointVisibleIndex = colBonusPoint.VisibleIndex;
            }

            if (colIsCalcBonusPoint.VisibleIndex > -1)
            {
                myColIsCalcBonusPointVisibleIndex = colIsCalcBonusPoint.VisibleIndex;
            }
        }

        /// <summary>
        /// Paints a localized cash sale caption over the detail grid when it has no rows.
        /// </summary>
        private void gvDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(CashSaleStringId.Code_CashSale));
        }

        /// <summary>
        /// Checks an in-place editor value before it is committed. A null or DBNull value passes
        /// with no check, and only the Discount and ItemCode columns are validated.
        /// </summary>
        private void gvDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null) return;
            if (e.Value == null || e.Value == DBNull.Value) return;

            GridView grView = sender as GridView;

            // mySkipExecuteFormActivated stays true while any message box or picker opened below
            // has focus, and the finally block clears it even if validation throws.
            mySkipExecuteFormActivated = true;
            try
            {
                if (grView.FocusedColumn.FieldName == "Discount")
                {
                    try
                    {
                        // Parsing the discount text against a base of 0 only checks its syntax;
                        // the result is discarded, and an AppException from the parser marks the
                        // value invalid with the parser's message.
                        CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(0.0m, e.Value.ToString());
                    }
                    catch (CYDETOR.Application.AppException ex)
                    {
                        e.ErrorText = ex.Message;
                        e.Valid = false;
                    }
                }
                else if (grView.FocusedColumn.FieldName == "ItemCode"
                    && !myUseLookupEditToInputItemCode
                    && e.Value.ToString().Length > 0
                    && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                {
                    // Reached only when item codes are typed into a plain editor instead of a
                    // lookup edit and the text is not already a valid active code. For example, a
                    // prefix that matches three codes opens the picker, one match replaces the
                    // text silently, and no match rejects it.
                    DataTable PartialMatchItemCodeTable = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());

                    if (PartialMatchItemCodeTable == null || PartialMatchItemCodeTable.Rows.Count == 0)
                    {
                        e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.Message_InvalidItemCode);
                        // The error is shown in a message box and is also set as the editor's
                        // error text.
                        AppMessage.ShowErrorMessage(e.ErrorText);
                        e.Valid = false;
                    }
                    else if (PartialMatchItemCodeTable.Rows.Count == 1)
                    {
                        // A single partial match is substituted for the typed text with no prompt.
                        e.Value = PartialMatchItemCodeTable.Rows[0]["ItemCode"].ToString();
                    }
                    else
                    {
                        // Several matches open the picker; cancelling it leaves the value rejected
                        // with the invalid item code message.
                        using (FormPartialMatchItemCode dialog = new FormPartialMatchItemCode(myDBSetting, PartialMatchItemCodeTable, e.Value.ToString(), true))
                        {
                            if (dialog.ShowDialog() == DialogResult.OK)
                            {
                                e.Value = dialog.SelectedItemCode;
                            }
                            else
                            {
                                e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.Message_InvalidItemCode);
                                e.Valid = false;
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

        /// <summary>
        /// Hides the serial number button when a master row collapses, but only while some row is
        /// focused.
        /// </summary>
        private void gvDetail_MasterRowCollapsed(object sender, CustomMasterRowEventArgs e)
        {
            if (gvDetail.FocusedRowHandle < 0) return;

            sbtnSerialNo.Visible = false;
        }

        /// <summary>
        /// Moves the focused row up by one. EndGridEdit must succeed first so a pending cell edit
        /// is committed before rows are reordered.
        /// </summary>
        private void sbtnUp_Click(object sender, EventArgs e)
        {
            if (!EndGridEdit()) return;

            // GetDetailView with relation index 0 returns null when the focused row has no open
            // package view; in that case the master row's position is checked instead.
            GridView grView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;

            // Nothing happens when the focused row is already the first one, whether in the open
            // package view or in the master grid.
            if (grView != null && grView.FocusedRowHandle == 0) return;
            if (gvDetail.FocusedRowHandle == 0 && grView == null) return;

            // MoveUpRow is run through ExecuteWithPauseUndo rather than being called directly.
            ExecuteWithPauseUndo(new MethodInvoker(MoveUpRow));
        }


        /// <summary>
        /// Mirrors sbtnUp_Click: the last row of the view, at DataRowCount - 1, cannot move further
        /// down.
        /// </summary>
        private void sbtnDown_Click(object sender, EventArgs e)
        {
            if (!EndGridEdit()) return;

            GridView grView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;

            if (grView != null && grView.FocusedRowHandle == grView.DataRowCount - 1) return;
            if (gvDetail.FocusedRowHandle == gvDetail.DataRowCount - 1 && grView == null) return;

            ExecuteWithPauseUndo(new MethodInvoker(MoveDownRow));
        }

        private void FormCashSaleEntry_Deactivate(object sender, EventArgs e)
        {
            // Records that the form has lost activation at least once.
            myHasDeactivated = true;
        }

        private void repositoryItemLookUpEdit_ItemCode_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            // The flag is set only when the popup closes with a selection accepted, not when it is
            // dismissed.
            if (e.AcceptValue) myIsGetItemData = true;
        }

        private void bChkItmPostToGL_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Before loading finishes, changing the check state does not write to the document.
            if (myIsFinishLoadForm)
            {
                myCashSale.PostToGL = bChkItmPostToGL.Checked;
            }
        }

        private void bChkItmPostToStock_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myIsFinishLoadForm)
            {
                myCashSale.PostToStock = bChkItmPostToStock.Checked;
            }

            // Replays the focused row handler with the same old and new handle, so everything it
            // derives for the current row is recomputed; this runs even while the form is still
            // loading.
            gvDetail_FocusedRowChanged(gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
        }

        private void bchkReallocateByProject_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myIsFinishLoadForm)
            {
                // Turning the option on opens a dialog that writes the chosen number into the
                // master table's ReallocatePurchaseByProjectNo column; turning it off only clears
                // the flag.
                myCashSale.ReallocatePurchaseByProject = bchkReallocateByProject.Checked;

                if (myCashSale.ReallocatePurchaseByProject)
                {
                    using (FormSelectReallocatePurchaseByProjectNo dialog = new FormSelectReallocatePurchaseByProjectNo(myDBSetting, myCashSale.DataTableMaster, "ReallocatePurchaseByProjectNo"))
                    {
                        dialog.ShowDialog(this);
                    }
                }
            }
        }


        private void barButtonItem16_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Asks the document to refresh its account number.
            myCashSale.RefreshAccNo();
        }

        private void bbiProfitCalculator_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Pending edits must be committed first so the calculator sees current values in the
            // master, detail and package tables.
            if (!EndDocumentEdit()) return;
            try
            {
                // The calculator is built with doc type "CS" plus the document date and currency
                // rate, and the dialog shows the detail and package tables it produces.
                SalesProfitCalculator salesProfitCalculator = new SalesProfitCalculator(myCashSale.DataTableMaster, myCashSale.DataTableDetail, myCashSale.DataTablePackageDetail, myDBSetting, "CS", myCashSale.DocDate, myCashSale.CurrencyRate);
                using (FormProfitCalculator dialog = new FormProfitCalculator(myDBSetting, salesProfitCalculator.DetailTable, salesProfitCalculator.PackageDetailTable, myCashSale.DocDate))
                {
                    dialog.ShowDialog();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Persists the local layout settings whenever the splitter is moved.
            SaveLocalSetting();
        }

        private void FormCashSale_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Centres the form on the primary screen's working area in the normal window
                // state; for example, a 1920 wide area and a 1000 wide form give x = (1920 - 1000)
                // / 2 = 460.
                if (this.WindowState == FormWindowState.Normal)
                    this.Location = new Point(
                        (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2,
                        (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);

                ToTaxCurrencyRateAdjustment();

                AdjustBottomButtons();
                FooterHeightAdjustment();

                //執行Script - OnFormShow
                FormShowEventArgs scriptArgs = new FormShowEventArgs(this, myCashSale);
                // OnFormShow runs on the form's script object first and then on the document's,
                // with the same args object.
                myScriptObject.RunMethod("OnFormShow", new Type[] { scriptArgs.GetType() }, new object[] { scriptArgs });
                
                myCashSale.ScriptObject.RunMethod("OnFormShow",new Type[] { scriptArgs.GetType() },new object[] { scriptArgs });
            }
            else
            {
                // Hiding the form is treated as closing it.
                myHasClosed = true;
            }
        }


        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The form closes only when SaveToKIVFolder reports success for the "K.I.V." label.
            if (SaveToKIVFolder("K.I.V.")) this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-save is skipped while the form is hidden or the document is only being viewed.
            if (!this.Visible) return;
            if (myCashSale.Action == Action.View) return;

            if (TempDocumentSetting.Default.EnableAutoSave && !IsAutoSaveDisabled())
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    // Auto-save errors are written to the error log rather than shown, so a failed
                    // save does not interrupt entry.
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        private void navigator1_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            CashSale cashSale = null;

            // First and Last ignore the current document; Previous and Next are relative to its
            // DocNo. Any other button type leaves cashSale null.
            if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
                cashSale = myCashSaleCommand.ViewFirst();
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Previous)
                cashSale = myCashSaleCommand.ViewPrev(myCashSale.DocNo);
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                cashSale = myCashSaleCommand.ViewNext(myCashSale.DocNo);
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
                cashSale = myCashSaleCommand.ViewLast();

            // A null result leaves the current document displayed unchanged.
            if (cashSale != null) SetCashSale(cashSale);
        }


        private void sbtnSerialNo_Click(object sender, EventArgs e)
        {
            // Opens serial number entry for the focused row, using the focused package row when a
            // package view is open and the master row otherwise.
            if (gvDetail.FocusedRowHandle < 0) return;

            GridView grView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            DataRow dr = null;

            if (grView != null)
            {
                dr = grView.GetDataRow(grView.FocusedRowHandle);
            }
            else
            {
                dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            }
            if (dr == null) return;

            ShowSerialNumberEntryForm(dr);
        }

        private void sbtnPackage_Click(object sender, EventArgs e)
        {
            using (CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageSearch dialog = new CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageSearch(myDBSetting, false, true))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the first selected package is added.
                    CashSaleDetail cashSaleDetail = myCashSale.AddPackage(dialog.SelectedDocKeys[0]);

                    // The dialog's quantity overrides the added line's quantity only when it is
                    // non-zero and AddPackage returned a detail line.
                    if (dialog.ItemPackageQuantity != 0
                        && cashSaleDetail != null)
                    {
                        cashSaleDetail.Qty = dialog.ItemPackageQuantity;
                    }

                    // Re-runs the detail focus handler so the button and column states reflect the
                    // newly added package row.
                    gvDetail_FocusedRowChanged(gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }
            }
        }

        /// <summary>
        /// Updates editors and buttons when the focused row of a package view changes: it filters
        /// the batch and UOM editors, applies column editability from the cash sale system policy,
        /// and toggles the serial number button for the focused item.
        /// </summary>
        private void gridViewPackage_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (myCashSale == null) return;

            GridView grView = sender as GridView;
            if (grView == null) return;

            FilterItemBatchAndUOM(grView);

            GridViewHelper.HandlePackageGridColumnEditable(grView, e, myCashSale, SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy);

            // When tax type may not be edited, the TaxType column is locked in both the detail
            // grid and this package view.
            if (myIsAllowRunTaxType == false)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                grView.Columns["TaxType"].OptionsColumn.AllowEdit = false;
            }

            ReloadInquiryUserControl();

            DataRow dr = grView.GetDataRow(grView.FocusedRowHandle);

            if (dr != null)
            {
                ToggleSerialNumberButtonVisibility(dr["ItemCode"].ToString());
            }
            else
            {
                // With no focused data row, an empty item code is passed so the serial number
                // button state is reset.
                ToggleSerialNumberButtonVisibility("");
            }

            bool viewMode = myCashSale.Action == Action.View;
            // hasRows counts the master detail grid's rows, not the package view's.
            bool hasRows = gvDetail.RowCount > 0;

            sbtnInsertBefore.Enabled = hasRows && !viewMode;
            sbtnDeleteDTL.Enabled = hasRows && !viewMode;
            sbtnUp.Enabled = hasRows && !viewMode;
            sbtnDown.Enabled = hasRows && !viewMode;
            sbtnSelectAll.Enabled = !viewMode && hasRows;

            // These formatting buttons are always disabled while a package row is focused.
            sbtnLeftIndent.Enabled = false;
            sbtnRightIndent.Enabled = false;
            sbtnFontStyle.Enabled = false;
            sbtnDiscount.Enabled = false;
            sbtnGroupTotal.Enabled = false;
        }

        private void gridViewPackage_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            GridView grView = sender as GridView;

            // Re-filters the batch and UOM editors for the newly focused column.
            FilterItemBatchAndUOM(grView);
        }

        private void sbtnFindDebtor_Click(object sender, EventArgs e)
        {
            string debtorCode = FormFindDebtor.ShowFindDebtorDialog(myDBSetting);
            // A null or blank result from the find dialog leaves the current debtor unchanged.
            if (debtorCode != null && debtorCode.Trim().Length > 0)
            {
                lookUpEditDebtorCode.EditValue = debtorCode;
            }
        }


        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // Preview needs the general preview right and, when printed-document rights are
            // enabled and the document has been printed at least once, a separate printed preview
            // right as well.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PREVIEW", this)) return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myCashSale.PrintCount > 0
                && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PrintedDocument)))
            {
                return;
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashSaleString.CashSales, myCashSale.DocNo),
                                                    "INV_SALES_CS_DOC_REPORT_PRINT",
                                                    "INV_SALES_CS_DOC_REPORT_EXPORT");
            reportInfo.DocType = "CS";
            reportInfo.DocKey = myCashSale.DocKey;
            reportInfo.UpdatePrintCountTableName = "CS";
            reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCashSale.DocKey, "CS", true, myDBSetting);
            // The before-print and before-export checks are attached only on the preview path;
            // printButton1_Print does not attach them.
            reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
            reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

            // BeforePreviewDocument runs on the form script, then on the document script, with one
            // args object that is afterwards kept on reportInfo.Tag.
            BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            myCashSale.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            reportInfo.Tag = eventArgs;

            // The report data is loaded by DocKey, so it reflects the saved document rather than
            // unsaved edits on screen.
            ReportTool.PreviewReport(previewButton1.ReportType, myCashSaleListingCommand.GetReportDataSource(myCashSale.DocKey),
                                   myDBSetting, e.DefaultReport, true, myCashSaleCommand.ReportOption, reportInfo);
        }

        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // Uses the same two-step access check as preview, but with the print rights, and runs
            // no scripts before printing.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PRINT", this)) return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myCashSale.PrintCount > 0
                && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintedDocument)))
            {
                return;
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashSaleString.CashSales, myCashSale.DocNo),
                                                    "INV_SALES_CS_DOC_REPORT_PRINT",
                                                    "INV_SALES_CS_DOC_REPORT_EXPORT");
            reportInfo.DocType = "CS";
            reportInfo.DocKey = myCashSale.DocKey;
            reportInfo.UpdatePrintCountTableName = "CS";
            reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCashSale.DocKey, "CS", true, myDBSetting);
            ReportTool.PrintReport(printButton1.ReportType, myCashSaleListingCommand.GetReportDataSource(myCashSale.DocKey),
                                   myDBSetting, e.DefaultReport, myCashSaleCommand.ReportOption, reportInfo);
        }

        private void bbiShowSelectedPriceBookRule_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowSelectedPriceBookRule();
        }

        private void lookUpEditCurrency_EditValueChanged(object sender, EventArgs e)
        {
            ((BaseEdit)lookUpEditCurrency).DoValidate();
            // The value is validated at once, while EndDocumentEdit is queued through BeginInvoke
            // so it runs after this change event has finished.
            this.BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));
        }

        private void textEditDocNo_Validated(object sender, EventArgs e)
        {
            // Updates the window caption after the document number is validated.
            this.WindowCaptionAdjustment();
        }

        private void textEditTaxDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+T opens the tax document finder for the current document date and copies
            // its result into the field on OK.
            if (e.Shift && e.Control && e.KeyCode == Keys.T)
            {
                using (CYDETOR.TelroNex.GL.FormFindTaxDocument dialog = new CYDETOR.TelroNex.GL.FormFindTaxDocument(myDBSetting, CYDETOR.Data.Convert.ToDateTime(dateEditDocDate.EditValue)))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        textEditTaxDocNo.Text = dialog.FindResult;
                    }
                }
            }
        }

        /// <summary>
        /// Shows raw row values for the columns in myDisplayColumnsHashTable in package views;
        /// unlike the detail grid, no font styling is applied.
        /// </summary>
        private void gridViewPackage_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (sender == null) return;
            if (!(sender is GridView)) return;

            GridView grView = sender as GridView;
            if (grView != null)
            {

                DataRow dr = grView.GetDataRow(e.RowHandle);
                if (dr != null)
                {
                    if (myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName)) e.DisplayText = dr[e.Column.FieldName].ToString();
                }
            }
        }

        private void sbtnCash_Click(object sender, EventArgs e)
        {
            // Payment modes are passed as numbers: 1 is cash, 2 credit card, 3 multi payment and 4
            // credit sales, as dispatched in DoPaymentScreenMode.
            DoPaymentScreenMode(1, myCashSale.Cancelled);
        }

        private void sbtnCreditCard_Click(object sender, EventArgs e)
        {
            DoPaymentScreenMode(2, myCashSale.Cancelled);
        }

        private void sbtnMulti_Click(object sender, EventArgs e)
        {
            DoPaymentScreenMode(3, myCashSale.Cancelled);
        }

        private void sbtnCredit_Click(object sender, EventArgs e)
        {
            DoPaymentScreenMode(4, myCashSale.Cancelled);
        }

        /// <summary>
        /// Verifies the document, attaches a payment record, runs the payment dialog for the mode
        /// and then saves. The returned value reflects only the verification and the payment step;
        /// a failed save still returns true but keeps the form open.
        /// </summary>
        private bool DoPaymentScreenMode(int paymentMode, bool isDocCancelled)
        {
            if (!VerifyBeforeSave()) return false;

            bool ok = true;
            bool posToCR = false;

            decimal changes = 0m;

            // An existing payment is loaded by ReferPaymentDocKey; a new one is created only when
            // none is stored and the in-memory payment has no detail rows. Otherwise the in-memory
            // payment is kept.
            SalesPayment salesPayment = SalesPayment.Get(myCashSale.ReferPaymentDocKey, myDBSetting);

            if (salesPayment == null && myCashSale.CashSalePayment.PaymentDTLTable.Rows.Count == 0)
            {
                myCashSale.CashSalePayment = SalesPayment.Create(myCashSale.ReferPaymentDocKey, myCashSale.DocKey, "CS", myDBSetting);

                // For multi payment the document date is copied only when the payment is created,
                // while for the other modes it is overwritten on every call.
                if (paymentMode == 3)
                {
                    myCashSale.CashSalePayment.DocDate = myCashSale.DocDate.Value;
                }
            }
            else if (salesPayment != null)
            {
                myCashSale.CashSalePayment = salesPayment;
            }

            if (paymentMode != 3)
            {
                myCashSale.CashSalePayment.DocDate = myCashSale.DocDate.Value;
            }
            // Debtor, currency and note are copied from the sale into the payment on every call.
            myCashSale.CashSalePayment.DebtorCode = myCashSale.DebtorCode;
            myCashSale.CashSalePayment.CurrencyCode = myCashSale.CurrencyCode;
            myCashSale.CashSalePayment.Note = myCashSale.Note;

            // For a cancelled document the script and payment dialogs are skipped, ok stays true
            // and the document is still saved.
            if (!isDocCancelled)
            {
                BeforePromptPaymentScreenEventArgs scriptArgs = new BeforePromptPaymentScreenEventArgs(myCashSale);
                myCashSale.ScriptObject.RunMethod("BeforePromptPaymentScreen", new Type[] { scriptArgs.GetType() }, new object[] { scriptArgs });

                // In view mode the dialog opens only when the paid amount differs from the net
                // total; for example, NetTotal 100 with 100 paid skips it, while 80 paid reopens
                // it.
                if (myCashSale.Action != Action.View ||
                        (myCashSale.Action == Action.View && myCashSale.CashSalePayment.PaymentAmt != myCashSale.NetTotal))
                {
                    if (paymentMode == 1)
                    {
                        ok = DoCashPayment(out posToCR, out changes);
                    }
                    else if (paymentMode == 2)
                    {
                        ok = DoCreditCardPayment(out posToCR);
                    }
                    else if (paymentMode == 3)
                    {
                        ok = DoMutliPayment();
                    }
                    else if (paymentMode == 4)
                    {
                        ok = DoCreditSales();
                    }
                }
            }

            // The sale is linked to the payment only when the payment amount is positive.
            if (myCashSale.CashSalePayment.PaymentAmt > 0m)
            {
                myCashSale.ReferPaymentDocKey = myCashSale.CashSalePayment.DocKey;
            }

            if (ok)
            {
                // changes is non-zero only when the cash dialog set it.
                textEditChanges.EditValue = changes;

                if (Save(SaveDocumentAction.Save, posToCR))
                {
                    try
                    {
                        // Starting a new sale needs the save-new box to be both checked and
                        // visible; otherwise the form closes.
                        if (chkedtSaveNew.Checked && chkedtSaveNew.Visible)
                        {
                            CashSale cashSale = myCashSaleCommand.AddNew();
                            if (cashSale != null)
                            {
                                SetCashSale(cashSale);
                                FocusFirstControl();
                            }
                        }
                        else
                        {
                            Close();
                        }
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                }
                else
                {
                    // Setting DialogResult to None keeps the form open after a failed save.
                    base.DialogResult = DialogResult.None;
                }
            }

            return ok;
        }

        private void bbiOpenDrawer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opening the drawer needs the access right and then a fresh password check for the
            // same right.
            if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_OPEN_DRAWER", true))
            {
                using (FormVerifyCurrentPassword dialog = new FormVerifyCurrentPassword(UserAuthentication.GetOrCreate(myDBSetting), "INV_SALES_CS_OPEN_DRAWER", "Open Cash Drawer"))
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        CommonFunction.OpenCashDrawer(myCashSaleOption);
                    }
                }
            }
        }

        private void bbiOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormCashOption dialog = new FormCashOption(myCashSaleOption, true))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    myCashSaleOption = dialog.Option;

                    // The chosen options are persisted under the key "FormCSEntry.Option".
                    PersistenceUtil.SaveCriteriaData(myDBSetting, myCashSaleOption, "FormCSEntry.Option");
                }
            }
        }

        private void bbiPastEntry_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit()) return;

            // A debtor must be chosen before past sales can be listed; otherwise focus moves to
            // the debtor lookup.
            if (!myCashSale.DebtorCode.HasValue || myCashSale.DebtorCode == "")
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(CashSaleStringId.InfoMessage_SelectDebtor));
                lookUpEditDebtorCode.Focus();
                return;
            }

            using (FormPastSaleEntry dialog = new FormPastSaleEntry(myDBSetting, true, myCashSale.DebtorCode, myCashSale.BranchCode))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Applies the rows picked from past sales, with unit prices only if the dialog
                    // asked for them.
                    ApplyPastSales(dialog.ResultRows, dialog.ApplyUnitPrice);
                }
            }
        }

        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Because && binds tighter than ||, this matches either Ctrl+Down or F4 on its own.
            if (e.Control && e.KeyCode == Keys.Down
                        || e.KeyCode == Keys.F4)
            {
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();
                    // Marking the key handled stops the text editor from also processing it once
                    // the format popup is open.
                    e.Handled = true;
                }
            }
        }

        private void textEditInvAddr1_Validated(object sender, EventArgs e)
        {
            if (myCashSale != null)
            {
                // Validating the first invoice address line marks the invoice address as edited by
                // hand.
                myCashSale.IsInvoiceAddressEditedManually = true;
            }
        }

        private void textEditDeliverAddr1_Validated(object sender, EventArgs e)
        {
            if (myCashSale != null)
            {
                // Validating the first delivery address line marks the delivery address as edited
                // by hand.
                myCashSale.IsDeliveryAddressEditedManually = true;
            }
        }
    }
}
