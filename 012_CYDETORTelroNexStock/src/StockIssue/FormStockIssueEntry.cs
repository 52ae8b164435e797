/*
 * Event handlers for a stock issue entry form. They gate report preview and print behind access
 * rights, run form-level and document-level script hooks, and act on the selected detail grid rows
 * for costing, barcode input and item code validation. They also check the transaction date
 * against the fiscal year, keep a nesting counter that suspends auto-save, and unhook lookup-edit
 * handlers when the form is disposed. Most handlers share the current document in myStockIssue,
 * the connection settings in myDBSetting and the user rights in myUserAuthentication. The print
 * check callbacks depend on the preview handler storing its script event args in ReportInfo.Tag
 * before the preview opens.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.Stock.Item;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    /// <summary>
    ///Form Entry
    /// </summary>
    public partial class FormStockIssueEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Controls events Previw and Print Button

        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            // The base preview right is checked first. A second right is asked for only when the
            // printed-document option is on and the document has already been printed at least
            // once, so with PrintCount 0 only the base right applies.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PREVIEW", this)) return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockIssue.PrintCount > 0)
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.AccessRightMessage_PrintedDocument)))
                    return;


            ReportInfo reportInfo = new ReportInfo(
                Localizer.GetString(StockIssueString.StockIssue, myStockIssue.DocNo),
                "STK_ISS_DOC_REPORT_PRINT",
                "STK_ISS_DOC_REPORT_EXPORT",
                "");

            reportInfo.DocType = "SI";
            reportInfo.DocKey = myStockIssue.DocKey;
            reportInfo.UpdatePrintCountTableName = "ISS";
            // Both callbacks cast reportInfo.Tag to BeforePreviewDocumentEventArgs, so the Tag
            // assignment below has to happen before the preview can fire them.
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            reportInfo.EmailAndFaxInfo = StockIssueCommand.GetEmailAndFaxInfo(myStockIssue.DocKey, myDBSetting);

            // One args object is passed to the form script and then to the document script, so a
            // flag set by the first is visible to the second. The print and export callbacks later
            // read its AllowPrint and AllowExport.
            BeforePreviewDocumentEventArgs beforePreviewDocumentEventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey,myDBSetting);
            // BeforePreviewDocument event
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewDocumentEventArgs.GetType() }, new object[] { beforePreviewDocumentEventArgs }); 
            myStockIssue.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewDocumentEventArgs.GetType() }, new object[] { beforePreviewDocumentEventArgs }); 
            // The preview report receives this Tag through reportInfo. That is how the script
            // decisions reach CheckBeforePrint and CheckBeforeExport.
            reportInfo.Tag = beforePreviewDocumentEventArgs;

            ReportTool.PreviewReport("Stock Issue Document", myStockIssue.Command.GetReportDataSource(myStockIssue.DocKey), myDBSetting, e.DefaultReport, false, myStockIssue.Command.ReportOption, reportInfo);
        }

        /// <summary>
        /// Direct print builds the same report info but wires no check callbacks and runs no script
        /// hook. The two access-right checks at the top are its only gate.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PRINT", this)) return;

            // As with preview, the printed-document right is asked for only when the option is
            // enabled and PrintCount is above zero.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockIssue.PrintCount > 0)
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRightMessage_PrintedDocument_Print)))
                    return;


            ReportInfo reportInfo = new ReportInfo(
                Localizer.GetString(StockIssueString.StockIssue, myStockIssue.DocNo),
                "STK_ISS_DOC_REPORT_PRINT",
                "STK_ISS_DOC_REPORT_EXPORT",
                "");

            reportInfo.DocType = "SI";
            reportInfo.DocKey = myStockIssue.DocKey;
            reportInfo.UpdatePrintCountTableName = "ISS";
            reportInfo.EmailAndFaxInfo = StockIssueCommand.GetEmailAndFaxInfo(myStockIssue.DocKey, myDBSetting);

            ReportTool.PrintReport("Stock Issue Document", myStockIssue.Command.GetReportDataSource(myStockIssue.DocKey), myDBSetting, e.DefaultReport, myStockIssue.Command.ReportOption, reportInfo);
        }

        #endregion

        #region hyperLinkEdit2_OpenLink

        private void hyperLinkEdit2_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // The action applies to every selected row. When nothing is selected it falls back to
            // the focused row, but only for a non-negative handle, which is a data row rather than
            // a group or new-item row.
            int[] rowHandles = gridViewStockDetail.GetSelectedRows();
            if (rowHandles.Length == 0 && gridViewStockDetail.FocusedRowHandle >= 0)
                rowHandles = new int[] { gridViewStockDetail.FocusedRowHandle };

            for (int i = 0; i < rowHandles.Length; i++)
            {
                // GetDataRow can return null for a handle that is not a data row, so those handles
                // are skipped.
                DataRow dr = gridViewStockDetail.GetDataRow(rowHandles[i]);
                if (dr != null)
                    myStockIssue.UpdateUnitCostWithReferenceCost(dr); 
            }
        }

        #endregion

        #region hyperLinkEdit1_OpenLink

        private void hyperLinkEdit1_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Row selection works as in hyperLinkEdit2_OpenLink, but each row gets the up-to-date
            // cost instead of the reference cost.
            int[] rowHandles = gridViewStockDetail.GetSelectedRows();
            if (rowHandles.Length == 0 && gridViewStockDetail.FocusedRowHandle >= 0)
                rowHandles = new int[] { gridViewStockDetail.FocusedRowHandle };

            for (int i = 0; i < rowHandles.Length; i++)
            {
                DataRow dr = gridViewStockDetail.GetDataRow(rowHandles[i]);
                if (dr != null)
                    myStockIssue.UpdateUnitCostWithUpToDateCost(dr);
            }
        }

        #endregion

        #region splitterControl1_SplitterMoved

        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The bottom panel height is stored and saved to local settings only while the
            // splitter is shown.
            if (splitterControl1.Visible)
            {
                myInstantInfoHeight = panelBottom.Height;
                SaveLocalSetting();
            }
        }
	
		#endregion

        #region txtEdtStockIssueNo_Validated

        private void txtEdtStockIssueNo_Validated(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        #endregion

        #region scanBarcodeControl1_OnBarCodeInput

        private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
        {
            if (myStockIssue == null) return;

            // When merging is off, or no existing row absorbed the scan, a new detail row is added
            // for the scanned item.
            bool itemMerged = false;
            // allow scan barcode to automatically merge item into a single row
            if (myIsAutomaticMergeSameItemCode)
                itemMerged = InvoicingHelper.PerformScanBarcodeItemMerge(e, myStockIssue.DataTableDetail);

            if (itemMerged == false)
            {
                // The click adds a row, and the values below are written into that new focused
                // row. When the add is refused, nothing is written.
                int detailCount = myStockIssue.DataTableDetail.Rows.Count;
                sbtnAddDTL.PerformClick();
                if (myStockIssue.DataTableDetail.Rows.Count == detailCount)
                    return;

                // Each column is written only when the scan supplied that value, so a scan with no
                // quantity leaves colQty as the new row set it. The scanned unit price goes into
                // the unit cost column.
                if (e.ItemCode != null)
                    gridViewStockDetail.SetFocusedRowCellValue(colItemCode, e.ItemCode.ToString());
                if (e.UOM != null)
                    gridViewStockDetail.SetFocusedRowCellValue(colUOM, e.UOM.ToString());
                if (e.BatchNo != null)
                    gridViewStockDetail.SetFocusedRowCellValue(colBatchNo, e.BatchNo.ToString());
                if (e.Qty != null)
                    gridViewStockDetail.SetFocusedRowCellValue(colQty, (decimal)(e.Qty));
                if (e.UnitPrice != null)
                    gridViewStockDetail.SetFocusedRowCellValue(colUnitCost, (decimal)(e.UnitPrice));
                if (e.SubTotal != null)
                    gridViewStockDetail.SetFocusedRowCellValue(colSubTotal, (decimal)(e.SubTotal));
            }
        }

        #endregion

        #region MRU

        /// <summary>
        /// Each of the four remark fields has its own MRU helper, and each menu item opens the
        /// editor for its own list only.
        /// </summary>
        private void iEditRemark1MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperForRemark1.EditMRUItems();
        }

        private void iEditRemark2MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperForRemark2.EditMRUItems();
        }

        private void iEditRemark3MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperForRemark3.EditMRUItems();
        }

        private void iEditRemark4MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperForRemark4.EditMRUItems();
        }

        #endregion

        #region txtEdtStockIssueNo_KeyDown

        private void txtEdtStockIssueNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the document number format popup, but only while it is
            // visible. Handled is set only in that case, so the key keeps its default behaviour
            // otherwise.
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

        #endregion

        #region gridViewStockDetail_CellValueChanged

        private void gridViewStockDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only a non-null item code change re-evaluates whether the serial number button is
            // shown.
            if (e.Column == colItemCode && e.Value != null)
                ToggleSerialNumberButtonVisibility(e.Value.ToString());
        }

        #endregion

        #region FormStockIssueEntry_VisibleChanged

        private void FormStockIssueEntry_VisibleChanged(object sender, EventArgs e)
        {
            // The form script runs before the document script, each with the same
            // FormShowEventArgs. Nothing runs when the form becomes hidden.
            if (Visible)
            {
                AdjustBottomButtons();
                FormShowEventArgs formShowEventArgs = new FormShowEventArgs(this, myStockIssue);
                myScriptObject.RunMethod("OnFormShow", new Type[] { formShowEventArgs.GetType() }, new object[] { formShowEventArgs });
                myStockIssue.ScriptObject.RunMethod("OnFormShow", new Type[] { formShowEventArgs.GetType() }, new object[] { formShowEventArgs });
            }
        }

        #endregion

        /// <summary>
        /// Printing from the preview is refused when a BeforePreviewDocument script cleared
        /// AllowPrint. It is also refused when the document already has prints recorded in the ISS
        /// table and the user lacks the printed-document print right.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            // The print count is read from the database here, not from myStockIssue.PrintCount, so
            // a print made during this preview session counts too.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(myDBSetting, "ISS", reportInfo.DocKey) > 0)
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRightMessage_PrintedDocument_Print)))
                    return false;
            return true;
        }

        /// <summary>
        /// Export mirrors CheckBeforePrint, using AllowExport and the printed-document export
        /// right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(myDBSetting, "ISS", reportInfo.DocKey) > 0)
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.AccessRightMessage_PrintedDocument_Export)))
                    return false;
            return true;
        }

        private void dateEdtDate_EditValueChanged(object sender, EventArgs e)
        {
            // The flag is true when the entered date falls before the fiscal year start. It is
            // left unchanged when the document has no Command.
            if (myStockIssue.Command != null)
                myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < myStockIssue.Command.myFiscalYear.FiscalYearStartDate;
        }

        /// <summary>
        /// Auto-save is suspended by a counter, not a bool, so calls can nest. Disable, Disable,
        /// Enable leaves the counter at 1 and auto-save still off.
        /// </summary>
        private void DisableAutoSave()
        {
            myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave()
        {
            // The counter never goes below zero, so an extra Enable has no effect.
            if (myDisableAutoSaveCounter > 0)
                myDisableAutoSaveCounter--;
        }

        private bool IsAutoSaveDisabled()
        {
            return (myDisableAutoSaveCounter > 0);
        }

        #region dateEdtDate_Validating and gridViewStockDetail_ValidatingEditor

        private void dateEdtDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myStockIssue.Command == null) return;

            DateEdit dateEdit = sender as DateEdit;

            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
            // For an invalid date, the error text shows the allowed range when one exists, or a
            // closed-period message when it does not.
            if (!fiscalYear.IsValidTransactionDate(dateEdit.DateTime))
            {
                DateTime validFromDate;
                DateTime validToDate;
                if (fiscalYear.GetValidTransactionDateRange(out validFromDate, out validToDate))
                    dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.TransactionDateEntryErrorMessage, myStockIssue.Command.GeneralSetting.FormatDate(validFromDate), myStockIssue.Command.GeneralSetting.FormatDate(validToDate));
                else
                    dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.TransactionDateClosed);

                // Cancelling keeps focus in the date editor. myLastValidationSuccess records the
                // outcome of the last check either way.
                e.Cancel = true;
                myLastValidationSuccess = false;
            }
            else
            {
                myLastValidationSuccess = true;
            }
        }

        private void gridViewStockDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null) return;
            // Null, DBNull and non-ItemCode columns pass without any check. An empty item code
            // string is also accepted.
            if (e.Value == null || e.Value == DBNull.Value) return;

            GridView gridView = sender as GridView;

            // The flag is set while the lookup and any dialog run. The finally block clears it on
            // every return path, including the early ones.
            mySkipExecuteFormActivated = true;

            try
            {
                if (gridView.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode)
                {
                    // The partial match lookup runs only when the typed code is not already a
                    // valid, active item code.
                    if (e.Value.ToString().Length > 0 && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                    {
                        DataTable dt = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                        // No matches rejects the value with both an error text and a message box.
                        // Exactly one match silently replaces the typed text with that item code.
                        if ((dt == null) || (dt.Rows.Count == 0))
                        {
                            e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
                            AppMessage.ShowErrorMessage(e.ErrorText);
                            e.Valid = false;
                            return;
                        }
                        else if (dt.Rows.Count == 1)
                        {
                            e.Value = dt.Rows[0]["ItemCode"].ToString();
                            return;
                        }
                        else
                        {
                            // With several matches the user picks one in a dialog. Cancelling
                            // marks the value invalid, but without the message box used for zero
                            // matches.
                            using (FormPartialMatchItemCode frm = new FormPartialMatchItemCode(myDBSetting, dt, e.Value.ToString(), true))
                            {
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    e.Value = frm.SelectedItemCode;
                                    return;
                                }
                                else
                                {
                                    e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
                                    e.Valid = false;
                                    return;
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

        #endregion

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Any pending grid edit is committed first. If that fails, nothing is copied.
            if (!this.EndGridEdit())
                return;

            // The document's tab-delimited export is placed on the clipboard, and the user is told
            // to paste it into Excel.
            ClipboardHelper.SetDataObject(myStockIssue.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(Localizer.GetString(StockIssueStringId.InfoMessage_SwitchToExcelToPaste));
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The timer stops itself before anything else, so it fires once per start. It then
            // disposes the cached item search form and clears the reference.
            this.timer2.Stop();
            if (this.myFormItemSearch != null)
            {
                this.myFormItemSearch.Dispose();
                this.myFormItemSearch = null;
            }
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The flag makes the lookup-edit handlers unlink only once, even when Dispose runs
            // more than once. Base disposal runs on every call.
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEditEventHandlers();
                myHasUnlinkLookupEditEventHandlers = true;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }

}
