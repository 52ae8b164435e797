/*
 * Event handlers for the stock receive entry form. They check access rights before preview and
 * print, and require extra rights when the document has already been printed and the
 * printed-document policy is on. They also turn scanned barcodes into detail rows, check the date
 * against the fiscal year and item codes against partial matches, and call script hooks when the
 * form is shown. Preview puts the script event args in reportInfo.Tag, and its CheckBeforePrint
 * and CheckBeforeExport callbacks cast that Tag back, so those callbacks depend on preview having
 * set it. Auto-save suppression is a counter, so nested disable and enable calls balance out.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controls.ExtensionHandler;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Application;

using CYDETOR.TelroNex.Controls.XtraUserControl;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Stock.BatchSearch;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    public partial class FormStockReceiveEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Event args passed to the OnFormShow script methods; they expose the transaction and give
        /// its command's master and detail tables to the base class, or null for both when the
        /// transaction has no Command yet.
        /// </summary>
        public class FormShowEventArgs : FormEventArgs
        {
            private StockReceive myTransaction;
            public FormShowEventArgs(DevExpress.XtraEditors.XtraForm form, StockReceive transaction)
                : base(form)
            {
                myTransaction = transaction;
            }

            public StockReceive StockReceive
            {
                get { return myTransaction; }
            }

            protected override CommandTable GetFormMasterTable()
            {
                if (StockReceive.Command == null)
                    return null;

                return StockReceive.Command.CommandTable;
            }

            protected override CommandTable GetFormDetailTable()
            {
                if (StockReceive.Command == null)
                    return null;

                return StockReceive.Command.DetailTable;
            }
        }

        #region Preview/Print
        
        /// <summary>
        /// Preview needs the preview right first. When the printed-document policy is on, it also
        /// needs STK_RCV_PRINTED_PREVIEW if the document's in-memory PrintCount is above zero; with
        /// PrintCount 0 the second check is skipped.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DOC_REPORT_PREVIEW", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myStockReceive.PrintCount > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PreviewPrintedDocument)))
                return;

            var reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockReceiveString.StockReceive, myStockReceive.DocNo), "STK_RCV_DOC_REPORT_PRINT", "STK_RCV_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "SR";
            reportInfo.DocKey = myStockReceive.DocKey;
            reportInfo.UpdatePrintCountTableName = "RCV";
            // These callbacks run when printing or exporting from the preview window, and both
            // cast reportInfo.Tag. So Tag has to be set before PreviewReport is called, as it is
            // below.
            reportInfo.CheckBeforePrintEvent += new Report.CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new Report.CheckBeforeEventHandler(CheckBeforeExport);
            reportInfo.EmailAndFaxInfo = StockReceiveCommand.GetEmailAndFaxInfo(myStockReceive.DocKey, myDBSetting);

            var eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            // The same args object goes first to the form's script and then to the document's
            // script, so either one can turn AllowPrint or AllowExport off before the preview
            // opens.
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            myStockReceive.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            reportInfo.Tag = eventArgs;

            CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Receive Document", myStockReceive.Command.GetReportDataSource(myStockReceive.DocKey), myDBSetting, e.DefaultReport, false, myStockReceive.Command.ReportOption, reportInfo);
        }

        /// <summary>
        /// Print uses the same access checks as preview but goes straight to the printer, without
        /// the BeforePreviewDocument hook or the CheckBeforePrint and CheckBeforeExport callbacks.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DOC_REPORT_PRINT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myStockReceive.PrintCount > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDocument)))
                return;

            var reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockReceiveString.StockReceive, myStockReceive.DocNo), "STK_RCV_DOC_REPORT_PRINT", "STK_RCV_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "SR";
            reportInfo.DocKey = myStockReceive.DocKey;
            reportInfo.UpdatePrintCountTableName = "RCV";
            reportInfo.EmailAndFaxInfo = StockReceiveCommand.GetEmailAndFaxInfo(myStockReceive.DocKey, myDBSetting);

            CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Receive Document", myStockReceive.Command.GetReportDataSource(myStockReceive.DocKey), myDBSetting, e.DefaultReport, myStockReceive.Command.ReportOption, reportInfo);
        }

        #endregion

        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Only a visible splitter updates the saved instant-info height, so a move while the
            // splitter is hidden never overwrites the stored value.
            if (splitterControl1.Visible)
            {
                this.myInstantInfoHeight = this.panelBottom.Height;
                SaveLocalSetting();
            }
        }

        private void txtEdtStockReceiveNo_Validated(object sender, EventArgs e)
        {
            this.SetWindowCaption();
        }

        /// <summary>
        /// With automatic merging on, the scan is first offered to the merge helper for the detail
        /// table. If merging is off or the helper returns false, a new row is added and filled from
        /// the scan instead.
        /// </summary>
        private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
        {
            if (myStockReceive == null)
                return;

            bool success = false;
            if (myIsAutomaticMergeSameItemCode)
            {
                success = CYDETOR.TelroNex.Invoicing.InvoicingHelper.PerformScanBarcodeItemMerge(e, myStockReceive.DataTableDetail);
            }
            if (!success)
            {
                // The add button creates the row, and the values below are written to whichever
                // row is then focused. Only fields present in the scan are set, so a scan with
                // just an item code leaves UOM, quantity and prices for the grid's own defaults.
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
            // Ctrl+Down or F4 opens the document number format list, but only when that lookup is
            // visible. Marking the key handled keeps the number text box from acting on it.
            if ((e.Control && e.KeyCode == Keys.Down) ||
            e.KeyCode == Keys.F4)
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
            // Only item code changes with a value refresh the serial number button; clearing the
            // code to null leaves the button as it was.
            if (e.Column == colItemCode && e.Value != null)
            {
                this.ToggleSerialNumberButtonVisibility(e.Value.ToString());
            }
        }

        private void FormStockReceiveEntry_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the form is hidden, so the bottom buttons and the
            // OnFormShow hooks run only on the change to visible. Both scripts get the same args
            // instance.
            if (this.Visible)
            {
                this.AdjustBottomButtons();
                var args = new FormShowEventArgs(this, this.myStockReceive);
                myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
                this.myStockReceive.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        /// <summary>
        /// A script veto through AllowPrint wins first. The print count is then read from the
        /// database under "RCV", the same table name given as UpdatePrintCountTableName, rather
        /// than from the loaded document.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            var eventArgs = (Scripting.BeforePreviewDocumentEventArgs)reportInfo.Tag;
            if (!eventArgs.AllowPrint)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "RCV", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDocument)))
                return false;
            return true;
        }

        /// <summary>
        /// Works like CheckBeforePrint, but uses the script's AllowExport and the
        /// STK_RCV_PRINTED_EXPORT right.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            var eventArgs = (Scripting.BeforePreviewDocumentEventArgs)reportInfo.Tag;
            if (!eventArgs.AllowExport)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "RCV", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.ExportPrintedDocument)))
                return false;
            return true;
        }

        private void dateEdtDate_EditValueChanged(object sender, EventArgs e)
        {
            // Without a Command there is no fiscal year to compare with, so the flag keeps its
            // previous value.
            if (myStockReceive.Command != null)
            {
                this.myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < myStockReceive.Command.myFiscalYear.FiscalYearStartDate;
            }
        }

        /// <summary>
        /// Calls nest: two DisableAutoSave calls need two EnableAutoSave calls before
        /// IsAutoSaveDisabled returns false again. EnableAutoSave stops at zero, so an unmatched
        /// extra call cannot leave the counter negative.
        /// </summary>
        private void DisableAutoSave()
        {
            this.myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave()
        {
            if (this.myDisableAutoSaveCounter > 0)
                this.myDisableAutoSaveCounter--;
        }

        private bool IsAutoSaveDisabled()
        {
            return this.myDisableAutoSaveCounter > 0;
        }

        /// <summary>
        /// An invalid date cancels validation, so focus stays in the editor, and it records the
        /// outcome in myLastValidationSuccess. The error shows the valid date range when one can be
        /// found, otherwise a no-fiscal-year message.
        /// </summary>
        private void dateEdtDate_Validating(object sender, CancelEventArgs e)
        {
            if (this.myStockReceive.Command == null)
                return;

            var dateEdit = sender as DevExpress.XtraEditors.DateEdit;
            var fiscalYear = TelroNex.Common.FiscalYear.GetOrCreate(this.myDBSetting);
            if (!fiscalYear.IsValidTransactionDate(dateEdit.DateTime))
            {
                DateTime startDate;
                DateTime endDate;
                if (fiscalYear.GetValidTransactionDateRange(out startDate, out endDate))
                {
                    dateEdit.ErrorText = Localizer.GetString(TelroNex.Invoicing.InvoicingStringId.InvalidTransactionDateFormat, myStockReceive.Command.GeneralSetting.FormatDate(startDate), myStockReceive.Command.GeneralSetting.FormatDate(endDate));
                }
                else
                    dateEdit.ErrorText = Localizer.GetString(TelroNex.Invoicing.InvoicingStringId.InvalidTransactionDateAsNoFiscalYear);
                e.Cancel = true;
                this.myLastValidationSuccess = false;
                return;
            }
            this.myLastValidationSuccess = true;
        }

        /// <summary>
        /// Item code checks run only when codes are typed as text rather than picked from a lookup
        /// edit. Null, DBNull and empty values pass through unchecked.
        /// </summary>
        private void gridViewStockDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null)
                return;

            if (e.Value == null || e.Value == DBNull.Value)
                return;

            var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // The flag stays set for the whole check, including any message box or dialog shown
            // during it. The finally block clears it even if a lookup throws.
            this.mySkipExecuteFormActivated = true;
            try
            {
                if (gridView.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode)
                {
                    // A code that exists and is active is accepted as typed. Otherwise partial
                    // matches decide: none makes the value invalid, one replaces the typed text
                    // with that code, and several open a picker where cancelling makes the value
                    // invalid.
                    if (e.Value.ToString().Length > 0 &&
                        !CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                    {
                        var partialDataTable = CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                        if (partialDataTable == null || partialDataTable.Rows.Count == 0)
                        {
                            e.ErrorText = Localizer.GetString(TelroNex.Invoicing.FormPartialMatchItemCodeStringId.ItemCodeNotFound);
                            AppMessage.ShowErrorMessage(e.ErrorText);
                            e.Valid = false;
                        }
                        else if (partialDataTable.Rows.Count == 1)
                            e.Value = partialDataTable.Rows[0]["ItemCode"].ToString();
                        else
                        {
                            using (var formPartialMatchItemCode = new CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode(myDBSetting, partialDataTable, e.Value.ToString(), true))
                            {
                                if (formPartialMatchItemCode.ShowDialog() == DialogResult.OK)
                                {
                                    e.Value = formPartialMatchItemCode.SelectedItemCode;
                                }
                                else
                                {
                                    e.ErrorText = Localizer.GetString(TelroNex.Invoicing.FormPartialMatchItemCodeStringId.ItemCodeNotFound);
                                    e.Valid = false;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                this.mySkipExecuteFormActivated = false;
            }
        }

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A pending cell edit must first be committed through EndGridEdit, so the exported
            // text includes it. If committing fails, nothing is copied.
            if (!EndGridEdit())
                return;

            WinForms.ClipboardHelper.SetDataObject(myStockReceive.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(Localizer.GetString(StockReceiveStringId.InfoMessage_SwitchToExcelToPaste));
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so it fires only once per start. Then the cached item
            // search form is disposed and cleared.
            timer2.Stop();

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag ensures the lookup edit handlers are unlinked only once, even when Dispose
            // runs more than once. Unlinking happens before the components and the base form are
            // disposed.
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                this.UnlinkLookupEditEventHandlers();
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
