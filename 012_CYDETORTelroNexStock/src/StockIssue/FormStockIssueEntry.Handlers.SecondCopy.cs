/*
 * Handles the stock issue entry form's events: report preview and print, unit-cost refresh for
 * detail rows, barcode input, the date and item-code validation, and a few UI and settings hooks.
 * Preview and print first check access rights, then apply an extra check for documents already
 * printed when the printed-document policy is on. Preview alone runs the BeforePreviewDocument
 * script hooks and stores their arguments in ReportInfo.Tag. CheckBeforePrint and
 * CheckBeforeExport later read that Tag and the stored print count. A counter lets auto-save
 * suppression nest.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;


namespace CYDETOR.TelroNex.Stock.StockIssue
{
    public partial class FormStockIssueEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// There are two gates. The general preview right is always checked. The printed-preview
        /// right is checked only when the policy is on and the document's in-memory PrintCount
        /// shows it was printed before.
        /// </summary>
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PREVIEW", this) == false)
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockIssue.PrintCount > 0 && 
                    !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PREVIEW", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.DocumentPreviewContent)))
                    return;
            }

            // The print and export right names are passed so the report tool can check them for
            // actions started from the preview window.
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(StockIssueString.StockIssue, myStockIssue.DocNo), "STK_ISS_DOC_REPORT_PRINT", "STK_ISS_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "SI";
            reportInfo.DocKey = myStockIssue.DocKey;
            // "ISS" is the table whose print count is updated. The same name is passed to
            // GetDocumentPrintCount in the two check callbacks below.
            reportInfo.UpdatePrintCountTableName = "ISS";
            // Both callbacks cast reportInfo.Tag to BeforePreviewDocumentEventArgs. That works
            // here because Tag is set to those arguments before PreviewReport runs.
            reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

            reportInfo.EmailAndFaxInfo = StockIssueCommand.GetEmailAndFaxInfo(myStockIssue.DocKey, myDBSetting);
            BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            // The form's script runs first and the document's script second. They share one args
            // instance, so the second script sees any AllowPrint or AllowExport change made by the
            // first.
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
            myStockIssue.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
            reportInfo.Tag = args;

            CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Issue Document", myStockIssue.Command.GetReportDataSource(myStockIssue.DocKey), myDBSetting, e.DefaultReport, false, myStockIssue.Command.ReportOption, reportInfo);
        }

        /// <summary>
        /// Direct print uses the same two-gate pattern with print rights. It sets no Tag, no check
        /// callbacks and no script hook.
        /// </summary>
        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PRINT", this) == false)
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockIssue.PrintCount > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PRINT", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.DocumentPrintedContent)))
                    return;
            }

            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(StockIssueString.StockIssue, myStockIssue.DocNo), "STK_ISS_DOC_REPORT_PRINT", "STK_ISS_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "SI";
            reportInfo.DocKey = myStockIssue.DocKey;
            reportInfo.UpdatePrintCountTableName = "ISS";
            reportInfo.EmailAndFaxInfo = StockIssueCommand.GetEmailAndFaxInfo(myStockIssue.DocKey, myDBSetting);
            CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Issue Document", myStockIssue.Command.GetReportDataSource(myStockIssue.DocKey), myDBSetting, e.DefaultReport, myStockIssue.Command.ReportOption, reportInfo);
        }

        private void hyperLinkEdit2_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // When nothing is selected, the focused row is used instead. A negative focused handle
            // is not a data row, so the list stays empty and nothing is updated.
            int[] selectedRows = gridViewStockDetail.GetSelectedRows();
            if (selectedRows.Length == 0 && gridViewStockDetail.FocusedRowHandle >= 0)
            {
                selectedRows = new int[] { gridViewStockDetail.FocusedRowHandle };
            }
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow availableRow = gridViewStockDetail.GetDataRow(selectedRows[i]);
                // Rows that map to no DataRow are skipped. Each remaining row gets its unit cost
                // from the reference cost.
                if (availableRow != null) myStockIssue.UpdateUnitCostWithReferenceCost(availableRow);
            }
        }

        private void hyperLinkEdit1_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Uses the same selection fallback as the reference-cost link, but applies the
            // up-to-date cost to each row.
            int[] selected = gridViewStockDetail.GetSelectedRows();
            if (selected.Length == 0 && gridViewStockDetail.FocusedRowHandle >= 0)
            {
                selected = new int[] { gridViewStockDetail.FocusedRowHandle };
            }
            for (int i = 0; i < selected.Length; i++)
            {
                DataRow row = gridViewStockDetail.GetDataRow(selected[i]);
                if (row != null) myStockIssue.UpdateUnitCostWithUpToDateCost(row);
            }
        }

        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The bottom panel height is stored and saved only while the splitter is shown, so the
            // saved height comes from a visible panel.
            if (splitterControl1.Visible)
            {
                myInstantInfoHeight = panelBottom.Height;
                SaveLocalSetting();
            }
        }

        private void txtEdtStockIssueNo_Validated(object sender, EventArgs e)
        {
            // The caption is refreshed after the document number is validated, so it shows the
            // number that was accepted.
            SetWindowCaption();
        }

        private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
        {
            // When automatic merging is on, the scan is first offered to the merge helper. A new
            // row is added only if no merge happened.
            if(myStockIssue == null) return;
            bool success = false;
            if (myIsAutomaticMergeSameItemCode) success = CYDETOR.TelroNex.Invoicing.InvoicingHelper.PerformScanBarcodeItemMerge(e, myStockIssue.DataTableDetail);
            if(!success){
                // The Add button may refuse to add a row. Comparing the row count catches that: 3
                // rows before and 3 after means no row was added, so the scan is dropped.
                int detailCount = myStockIssue.DataTableDetail.Rows.Count;
                sbtnAddDTL.PerformClick();
                if (myStockIssue.DataTableDetail.Rows.Count == detailCount)
                    return;
                // Values go into the focused row, which should be the row the Add button just
                // created. Only fields the scan supplied are written; the others keep the new
                // row's defaults.
                if (e.ItemCode != null)
                {
                    gridViewStockDetail.SetFocusedRowCellValue(colItemCode, e.ItemCode.ToString());
                }
                if (e.UOM != null)
                {
                    gridViewStockDetail.SetFocusedRowCellValue(colUOM, e.UOM.ToString());
                }
                if (e.BatchNo != null)
                {
                    gridViewStockDetail.SetFocusedRowCellValue(colBatchNo, e.BatchNo.ToString());
                }
                if (e.Qty != null)
                {
                    gridViewStockDetail.SetFocusedRowCellValue(colQty, (decimal)e.Qty);
                }
                if (e.UnitPrice != null)
                {
                    gridViewStockDetail.SetFocusedRowCellValue(colUnitCost, (decimal)e.UnitPrice);
                }
                if (e.SubTotal != null)
                {
                    gridViewStockDetail.SetFocusedRowCellValue(colSubTotal, (decimal)e.SubTotal);
                }
            }
        }

        /// <summary>
        /// Each Remark field has its own MRU helper. This and the three handlers below open the
        /// editor for the matching list.
        /// </summary>
        private void iEditRemark1MRU_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperForRemark1.EditMRUItems();
        }

        private void iEditRemark2MRU_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperForRemark2.EditMRUItems();
        }

        private void iEditRemark3MRU_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperForRemark3.EditMRUItems();
        }

        private void iEditRemark4MRU_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperForRemark4.EditMRUItems();
        }

        private void txtEdtStockIssueNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the number-format lookup, but only while it is visible.
            // Handled stops the text box from also acting on the key.
            if ((e.Control && e.KeyCode == Keys.Down) || (e.KeyCode == Keys.F4))
            {
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        private void gridViewStockDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only item-code edits with a non-null value update the serial number button. Other
            // columns, and cleared values, are ignored.
            if (e.Column == colItemCode && e.Value != null)
                ToggleSerialNumberButtonVisibility(e.Value.ToString());
        }

        private void FormStockIssueEntry_VisibleChanged(object sender, EventArgs e)
        {
            // Runs every time the form becomes visible, not just the first time. The buttons are
            // laid out before the OnFormShow scripts run, and the form's script runs before the
            // document's script.
            if (Visible)
            {
                AdjustBottomButtons();

                FormShowEventArgs args = new FormShowEventArgs(this, myStockIssue);
                myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
                myStockIssue.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args }); 
            }
        }

        /// <summary>
        /// Used only from the preview path, because Tag must hold the preview arguments. A script
        /// veto is honoured first. The print count is then read from the database at check time
        /// rather than from the in-memory PrintCount.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                // A count above zero means the document was printed before, so the printed-print
                // right is also needed.
                if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ISS", reportInfo.DocKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PRINT", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.DocumentPrintedContent)))
                    return false;
            }
            return true;
        }

        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            // Mirrors CheckBeforePrint, using AllowExport and the printed-export right.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ISS", reportInfo.DocKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_EXPORT", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.DocumentExportContent)))
                    return false;
            }
            return true;
        }

        private void dateEdtDate_EditValueChanged(object sender, EventArgs e)
        {
            if( myStockIssue.Command != null ) {
                // The flag is set when the chosen date is earlier than the fiscal year start; one
                // day before the start gives true. Without a Command the flag is left unchanged.
                myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < myStockIssue.Command.myFiscalYear.FiscalYearStartDate;
            }
        }

        /// <summary>
        /// Calls can nest: two DisableAutoSave calls need two EnableAutoSave calls before
        /// IsAutoSaveDisabled returns false.
        /// </summary>
        private void DisableAutoSave()
        {
            myDisableAutoSaveCounter ++;
        }

        private void EnableAutoSave()
        {
            // The counter never goes below zero, so an extra EnableAutoSave cannot make a later
            // Disable ineffective.
            if(myDisableAutoSaveCounter>0)myDisableAutoSaveCounter--;
        }

        private bool IsAutoSaveDisabled()
        {
            return myDisableAutoSaveCounter > 0;
        }

        private void dateEdtDate_Validating(object sender, CancelEventArgs e)
        {
            if (myStockIssue.Command == null) return;
            
            // The sender is used as a DateEdit, so this handler is meant only for date editors.
            DevExpress.XtraEditors.DateEdit dateEdtFocus = sender as DevExpress.XtraEditors.DateEdit;

            CYDETOR.TelroNex.Common.FiscalYear fiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting);
            if (!fiscalYear.IsValidTransactionDate(dateEdtFocus.DateTime))
            {
                DateTime fromDate, toDate;
                // When a valid range is known, the error text shows both dates in the configured
                // format. Otherwise a generic invalid-date message is used.
                if (fiscalYear.GetValidTransactionDateRange(out fromDate, out toDate))
                    dateEdtFocus.ErrorText = CYDETOR.Localization.Localizer.GetString(
                        CYDETOR.TelroNex.Invoicing.InvoicingStringId.TheTransactionDateMustBeBetween,
                        myStockIssue.Command.GeneralSetting.FormatDate(fromDate),
                        myStockIssue.Command.GeneralSetting.FormatDate(toDate));
                else
                    dateEdtFocus.ErrorText = CYDETOR.Localization.Localizer.GetString(
                        CYDETOR.TelroNex.Invoicing.InvoicingStringId.TheTransactionDateIsInvalid);

                // Cancelling keeps focus in the editor. myLastValidationSuccess records the
                // outcome of the latest check for other code to read.
                e.Cancel = true;
                myLastValidationSuccess = false;
            }
            else
            {
                myLastValidationSuccess = true;
            }
        }

        private void gridViewStockDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null) return;

            // Empty or DBNull values are not validated here.
            if (e.Value == null || e.Value == DBNull.Value)
                return;

            GridView view = sender as GridView;
            // The flag stays true while a message box or picker dialog may be open, and the
            // finally block clears it even if a lookup throws.
            mySkipExecuteFormActivated = true;
            try
            {
                // Only typed item codes are checked, not codes picked from a lookup editor, and
                // only non-empty ones. A valid active code passes unchanged.
                if (view.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode && e.Value.ToString().Length > 0)
                {
                    if (!CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                    {
                        DataTable partialMatchItemCodeTable = CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                        // With no partial matches, an error is shown and the edit is rejected.
                        // With exactly one match, the typed text is replaced by the full code.
                        if (partialMatchItemCodeTable == null || partialMatchItemCodeTable.Rows.Count == 0)
                        {
                            e.ErrorText = CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCodeStringId.NotExistItemCode);
                            CYDETOR.Application.AppMessage.ShowErrorMessage(e.ErrorText);
                            e.Valid = false;
                        }
                        else if (partialMatchItemCodeTable.Rows.Count == 1)
                        {
                            e.Value = partialMatchItemCodeTable.Rows[0]["ItemCode"].ToString();
                        }
                        else
                        {
                            // With several matches the user picks one. Cancelling rejects the
                            // edit; ErrorText is set but no separate message box is shown.
                            using (CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode form = new CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode(myDBSetting, partialMatchItemCodeTable, e.Value.ToString(), true))
                            {
                                if (form.ShowDialog() == DialogResult.OK)
                                {
                                    e.Value = form.SelectedItemCode;
                                }
                                else
                                {
                                    e.ErrorText = CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCodeStringId.NotExistItemCode);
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
        
        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pending grid edits must be committed first. If that fails, nothing is copied.
            if (!EndGridEdit()) return;
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myStockIssue.ExportAsTabDelimiterText());

            CYDETOR.Application.AppMessage.ShowInformationMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.InfoMessage_SwitchToExcelToPaste));
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The timer runs its work once: it stops itself, then disposes the item search form
            // and clears the reference so a new one can be created.
            timer2.Stop();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // The lookup handlers are unlinked only once. The flag keeps repeated Dispose calls
            // from unlinking them again.
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEditEventHandlers();
                myHasUnlinkLookupEditEventHandlers = true;
            }
            // The designer's component container is disposed only on an explicit dispose, not
            // during finalization.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
