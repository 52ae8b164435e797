/*
 * Event handlers for the stock receive entry form: previewing and printing the document behind
 * access-right and printed-document checks, filling detail rows from scanned barcodes, validating
 * item codes and transaction dates, counting auto-save suspensions, and releasing resources on
 * dispose. Preview builds a ReportInfo, runs the BeforePreviewDocument script hooks on a shared
 * event-args object and stores it in ReportInfo.Tag. CheckBeforePrint and CheckBeforeExport later
 * read that Tag when the report tool asks whether printing or exporting may go ahead. The handlers
 * share the current myStockReceive document, myDBSetting and myUserAuthentication, and most of
 * them read myStockReceive without a null check.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Stock.Item;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.Application;
namespace CYDETOR.TelroNex.Stock.StockReceive
{
    public partial class FormStockReceiveEntry : XtraForm
    {
        /// <summary>
        /// Opens the report preview after two gates: the basic preview right, then a second right
        /// that applies only when the printed-document policy is on and the document has been
        /// printed at least once. With PrintCount 0, only the first gate matters.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            if(!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DOC_REPORT_PREVIEW", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockReceive.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_PREVIEW", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.CannotPreviewPrintedDocument)))
                return;

            // The two right names passed here are the ones the report tool checks for printing and
            // exporting from inside the preview window.
            CYDETOR.TelroNex.Report.ReportInfo ri = new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(StockReceiveString.StockReceive, myStockReceive.DocNo), "STK_RCV_DOC_REPORT_PRINT", "STK_RCV_DOC_REPORT_EXPORT", "");
            ri.DocType = "SR";
            ri.DocKey = myStockReceive.DocKey;
            ri.UpdatePrintCountTableName = "RCV";
            // These callbacks are wired only for preview, so they are the only path on which the
            // Tag set below is read.
            ri.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
            ri.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
            ri.EmailAndFaxInfo = StockReceiveCommand.GetEmailAndFaxInfo(myStockReceive.DocKey, myDBSetting);

            BeforePreviewDocumentEventArgs e2 = new BeforePreviewDocumentEventArgs(ri.EmailAndFaxInfo, ri.DocKey, myDBSetting);
            // The form-level script runs first, then the document's own script, and both get the
            // same args object, so the document script sees any AllowPrint or AllowExport change
            // made by the form script.
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e2.GetType() }, new object[] { e2 });
            myStockReceive.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e2.GetType() }, new object[] { e2 });
            // Must be set before PreviewReport, because CheckBeforePrint and CheckBeforeExport
            // cast Tag to BeforePreviewDocumentEventArgs.
            ri.Tag = e2;

            CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Receive Document", myStockReceive.Command.GetReportDataSource(myStockReceive.DocKey), myDBSetting, e.DefaultReport, false, myStockReceive.Command.ReportOption, ri);

        }


        /// <summary>
        /// Prints directly with the same access checks as preview, but runs no script hooks and
        /// attaches no check callbacks, so Tag stays unset here.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            if(!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DOC_REPORT_PRINT", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockReceive.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_PRINT", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.CannotPrintPrintedDocument)))
                return;

            CYDETOR.TelroNex.Report.ReportInfo ri = new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(StockReceiveString.StockReceive, myStockReceive.DocNo), "STK_RCV_DOC_REPORT_PRINT", "STK_RCV_DOC_REPORT_EXPORT", "");
            ri.DocType = "SR";
            ri.DocKey = myStockReceive.DocKey;
            ri.UpdatePrintCountTableName = "RCV";
            ri.EmailAndFaxInfo = StockReceiveCommand.GetEmailAndFaxInfo(myStockReceive.DocKey, myDBSetting);

            CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Receive Document", myStockReceive.Command.GetReportDataSource(myStockReceive.DocKey), myDBSetting, e.DefaultReport, myStockReceive.Command.ReportOption, ri);
        }

        /// <summary>
        /// Stores the bottom panel height and persists it only while the splitter is shown, so a
        /// hidden splitter never overwrites the saved height.
        /// </summary>
        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (splitterControl1.Visible)
            {
                myInstantInfoHeight = panelBottom.Height;
                SaveLocalSetting();
            }
        }

        private void txtEdtStockReceiveNo_Validated(object sender, EventArgs e)
        {
            // Refreshes the caption once the document number has been committed, so the title
            // shows the new number.
            SetWindowCaption();
        }

        /// <summary>
        /// With automatic merging on, the helper may add the scan to an existing row of
        /// DataTableDetail and report it handled. Otherwise a new detail row is added through the
        /// add button and each non-null scanned field is written into the focused row. This relies
        /// on the add button leaving the new row focused.
        /// </summary>
        private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
        {
            if (myStockReceive == null) return;
            bool isHandled = false;
            if (myIsAutomaticMergeSameItemCode)
            {
                isHandled = InvoicingHelper.PerformScanBarcodeItemMerge(e, myStockReceive.DataTableDetail);
            }
            if (!isHandled)
            {
                sbtnAddDTL.PerformClick();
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
                    // Qty, UnitPrice and SubTotal are unboxed to decimal because those grid
                    // columns hold decimal values.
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


        private void iEditRemark1MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the editor for the remembered entries of the first remark field; the next
            // three handlers do the same for remarks 2 to 4.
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

        private void txtEdtStockReceiveNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the document number format list only when that lookup is
            // visible. Setting Handled stops the number editor from also acting on the key.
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

        private void gridViewStockDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Re-evaluates the serial number button whenever an item code is entered; a null value
            // is skipped because ToString would throw on it.
            if(e.Column == colItemCode && e.Value != null)
            {
                ToggleSerialNumberButtonVisibility(e.Value.ToString());
            }
        }

        private void FormStockReceiveEntry_VisibleChanged(object sender, EventArgs e)
        {
            // Runs only when the form becomes visible, not when it is hidden, so the OnFormShow
            // scripts fire once per showing: form script first, then document script.
            if (this.Visible)
            {
                AdjustBottomButtons();

                FormShowEventArgs e2 = new FormShowEventArgs(this, myStockReceive);
                myScriptObject.RunMethod("OnFormShow", new Type[] { e2.GetType() }, new object[] { e2 });
                myStockReceive.ScriptObject.RunMethod("OnFormShow", new Type[] { e2.GetType() }, new object[] { e2 });
            }
        }

        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            // Honours a script veto first. It then reads the print count fresh from the database
            // rather than the PrintCount captured when preview opened, so a print made earlier in
            // the same preview session also counts.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "RCV", reportInfo.DocKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_PRINT", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.CannotPrintPrintedDocument)))
                return false;
            return true;
        }

        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            // Same pattern as CheckBeforePrint, but it uses the script's AllowExport flag and the
            // printed-document export right.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "RCV", reportInfo.DocKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_EXPORT", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.CannotExportPrintedDocument)))
                return false;
            return true;
        }

        private void dateEdtDate_EditValueChanged(object sender, EventArgs e)
        {
            // Records whether the chosen date falls before the fiscal year start. For example, if
            // the year starts on 1 April, a date of 31 March sets the flag to true. The flag is
            // left unchanged while Command is null.
            if (myStockReceive.Command != null)
            {
                myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < myStockReceive.Command.myFiscalYear.FiscalYearStartDate;
            }
        }

        private void DisableAutoSave()
        {
            // Calls can nest: each DisableAutoSave needs a matching EnableAutoSave before
            // auto-save is active again.
            myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave()
        {
            // Never drops below zero, so an extra Enable cannot cancel a later Disable. After two
            // Disables and one Enable, the counter is 1 and auto-save stays disabled.
            if (myDisableAutoSaveCounter > 0)
            {
                myDisableAutoSaveCounter--;
            }
        }

        private bool IsAutoSaveDisabled()
        {
            return myDisableAutoSaveCounter > 0;
        }

        private void dateEdtDate_Validating(object sender, CancelEventArgs e)
        {
            // Rejects dates outside the fiscal year's allowed transaction range. The error text
            // names the exact range when one can be computed, and otherwise names the open
            // document period.
            if (myStockReceive.Command == null)
                return;
            DateEdit edit = sender as DateEdit;
            CYDETOR.TelroNex.Common.FiscalYear fiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting);
            if (!fiscalYear.IsValidTransactionDate(edit.DateTime))
            {
                DateTime validTransactionDateFrom;
                DateTime validTransactionDateTo;
                if (fiscalYear.GetValidTransactionDateRange(out validTransactionDateFrom, out validTransactionDateTo))
                    edit.ErrorText = CYDETOR.Localization.Localizer.GetString(InvoicingStringId.MessageValidTransactionDateFromTo1, myStockReceive.Command.GeneralSetting.FormatDate(validTransactionDateFrom), myStockReceive.Command.GeneralSetting.FormatDate(validTransactionDateTo));
                else
                    edit.ErrorText = CYDETOR.Localization.Localizer.GetString(InvoicingStringId.MessageValidTransactionDateOpenDocumentPeriod);
                // Cancel keeps focus in the date editor. myLastValidationSuccess records the
                // outcome so other code can check it.
                e.Cancel = true;
                myLastValidationSuccess = false;
            }
            else
                myLastValidationSuccess = true;
        }

        private void gridViewStockDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // Only the ItemCode column is checked, and only when item codes are typed rather than
            // picked from a lookup. Null, DBNull and empty input pass through untouched.
            if (sender == null)
                return;
            if (e.Value == null || (e.Value == DBNull.Value))
                return;
            GridView grid = sender as GridView;
            // Held true for the whole validation, including any message box or selection dialog,
            // and reset in finally even if validation throws.
            mySkipExecuteFormActivated = true;
            try
            {


                if (grid.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode)
                {
                    if (e.Value.ToString().Length > 0)
                    {
                        // A code that is not valid and active is resolved by partial match. No
                        // match is an error shown in a message box; exactly one match silently
                        // replaces the typed text; several matches open a chooser, and cancelling
                        // the chooser marks the input invalid.
                        if (!FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                        {
                            DataTable table = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                            if (table == null || table.Rows.Count == 0)
                            {
                                e.ErrorText = CYDETOR.Localization.Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
                                AppMessage.ShowErrorMessage(e.ErrorText);
                                e.Valid = false;
                            }
                            else if (table.Rows.Count == 1)
                            {
                                e.Value = table.Rows[0]["ItemCode"].ToString();
                            }
                            else
                            {
                                using (FormPartialMatchItemCode frm = new FormPartialMatchItemCode(myDBSetting, table, e.Value.ToString(), true))
                                {
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        e.Value = frm.SelectedItemCode;
                                    }
                                    else
                                    {
                                        e.ErrorText = CYDETOR.Localization.Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
                                        e.Valid = false;
                                    }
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

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // Commits any pending grid edit first, so the copied text includes it; nothing is
            // copied if that commit fails.
            if (!EndGridEdit())
                return;

            ClipboardHelper.SetDataObject(myStockReceive.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(CYDETOR.Localization.Localizer.GetString(StockReceiveStringId.InfoMessage_SwitchToExcelToPaste));
        }

        private void timer2_Tick(object sender, EventArgs e)
        {

            // Acts as a one-shot timer: it stops itself, then disposes and clears the cached item
            // search form.
            timer2.Stop();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag ensures lookup event handlers are unlinked only once, even if Dispose runs
            // more than once. This happens whether or not disposing is true.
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
    }
}
