/*
 * Holds the stock adjustment entry form's event handlers for previewing and printing, barcode
 * input, grid and date validation, layout and disposal. Preview and print first check access
 * rights, with an extra right needed once a document has been printed and the system option for
 * printed documents is on. Preview runs the BeforePreviewDocument scripts and stores their
 * arguments in the report info's Tag, where CheckBeforePrint and CheckBeforeExport read them
 * later. A counter makes auto-save suspension nest. The lookup-edit unlinking in Dispose is
 * guarded by a flag so it happens at most once.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;

using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controls.LookupEditControl;
using CYDETOR.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls.StandardForm;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ExceptionHandling;
using CYDETOR.TelroNex.GL;



namespace CYDETOR.TelroNex.Stock.StockAdjustment
{

    public partial class FormStockAdjustmentEntry : DevExpress.XtraEditors.XtraForm
    {
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            // The base preview right is always checked. The printed-document right is only checked
            // when the system option is on and the loaded document's PrintCount is above zero.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_DOC_REPORT_PREVIEW", this))
                return;

            // 允许输出后，不能打印或输出
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockAdjustment.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Message_PrintedPreviewDocumentAccessRightMessage)))
                        return;
                }
            }

            // The report info carries the names of the print and export rights, and the table
            // whose print count the report tool updates. The two callbacks are attached here so
            // that printing or exporting from inside the preview window goes through them.
            CYDETOR.TelroNex.Report.ReportInfo r = new TelroNex.Report.ReportInfo(Localizer.GetString(StockAdjustmentString.StockAdjustment, myStockAdjustment.DocNo), "STK_ADJ_DOC_REPORT_PRINT", "STK_ADJ_DOC_REPORT_EXPORT", "");
            r.DocType = "SA";
            r.DocKey = myStockAdjustment.DocKey;
            r.UpdatePrintCountTableName = "ADJ";
            r.CheckBeforePrintEvent += new TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
            r.CheckBeforeExportEvent += new TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
            r.EmailAndFaxInfo = StockAdjustmentCommand.GetEmailAndFaxInfo(myStockAdjustment.DocKey, myDBSetting);
            // The same argument object goes first to the form's script and then to the document's
            // script, so either script can change its flags. Storing it in Tag is what lets
            // CheckBeforePrint and CheckBeforeExport read AllowPrint and AllowExport later.
            BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(r.EmailAndFaxInfo, r.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            myStockAdjustment.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            r.Tag = eventArgs;
            // The data source is built from the current DocKey, so it reflects what is stored for
            // that key rather than any unsaved edits.
            TelroNex.Report.ReportTool.PreviewReport("Stock Adjustment Document", myStockAdjustment.Command.GetReportDataSource(myStockAdjustment.DocKey), myDBSetting, e.DefaultReport, false, myStockAdjustment.Command.ReportOption, r);
        }

        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            // This mirrors the preview checks but uses the print rights, and it sends the report
            // straight to the printer. No script hooks or callbacks are set up on this path.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_DOC_REPORT_PRINT", this))
                return;

            // 允许输出后，不能打印或输出
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockAdjustment.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Message_PrintedDocumentAccessRightMessage)))
                        return;
                }
            }

            CYDETOR.TelroNex.Report.ReportInfo r = new TelroNex.Report.ReportInfo(Localizer.GetString(StockAdjustmentString.StockAdjustment, myStockAdjustment.DocNo), "STK_ADJ_DOC_REPORT_PRINT", "STK_ADJ_DOC_REPORT_EXPORT", "");
            r.DocType = "SA";
            r.DocKey = myStockAdjustment.DocKey;
            r.UpdatePrintCountTableName = "ADJ";
            r.EmailAndFaxInfo = StockAdjustmentCommand.GetEmailAndFaxInfo(myStockAdjustment.DocKey, myDBSetting);
            TelroNex.Report.ReportTool.PrintReport("Stock Adjustment Document", myStockAdjustment.Command.GetReportDataSource(myStockAdjustment.DocKey), myDBSetting, e.DefaultReport, myStockAdjustment.Command.ReportOption, r);
        }

        private void splitterControl1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // The height is only recorded while the splitter is shown, so a hidden splitter cannot
            // overwrite the saved bottom panel height.
            if (splitterControl1.Visible)
            {
                myInstantInfoHeight = panelBottom.Height;
                SaveLocalSetting();
            }
        }

        private void txtEdtStockAdjustmentNo_Validated(object sender, System.EventArgs e)
        {
            SetWindowCaption();
        }

        private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
        {
            // The add-detail button is clicked before any value is written, and every value below
            // goes into the focused row. A scanned field that is null leaves that cell's existing
            // value as it is.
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

        private void txtEdtStockAdjustmentNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Both Ctrl+Down and F4 open the number-format popup, but only when that lookup is
            // visible. Setting Handled keeps the key from being processed further by the text box.
            if ((e.Control == true && e.KeyCode == System.Windows.Forms.Keys.Down) || e.KeyCode == System.Windows.Forms.Keys.F4)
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
            // Only item code changes with a non-null value update the serial number button, which
            // is based on the new code.
            if (e.Column == colItemCode && e.Value != null)
            {
                ToggleSerialNumberButtonVisibility(e.Value.ToString());
            }
        }

        private void FormStockAdjustmentEntry_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the form is hidden, so the layout and the OnFormShow
            // scripts run only when it becomes visible.
            if (this.Visible)
            {
                AdjustBottomButtons();
                FormShowEventArgs se = new FormShowEventArgs(this, myStockAdjustment);
                myScriptObject.RunMethod("OnFormShow", new Type[] { se.GetType() }, new object[] { se });
                myStockAdjustment.ScriptObject.RunMethod("OnFormShow", new Type[] { se.GetType() }, new object[] { se });
            }
        }

        /// <summary>
        /// This is called by the report tool before printing from the preview. It relies on Tag
        /// holding the BeforePreviewDocumentEventArgs that previewButton1_Preview stored there.
        /// </summary>
        private bool CheckBeforePrint(TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            // 允许输出后，不能打印或输出
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                // The print count is read from the database for table ADJ and this DocKey, not
                // from the loaded document's PrintCount.
                if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ADJ", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Message_PrintedDocumentAccessRightMessage)))
                        return false;
                }
            }

            return true;
        }
        /// <summary>
        /// This works like CheckBeforePrint, but it uses the scripts' AllowExport flag and the
        /// printed-document export right.
        /// </summary>
        private bool CheckBeforeExport(TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            // 允许输出后，不能打印或输出
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ADJ", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.Message_PrintedExportDocumentAccessRightMessage)))
                        return false;
                }
            }

            return true;
        }

        private void dateEdtDate_EditValueChanged(object sender, EventArgs e)
        {
            if (myStockAdjustment.Command != null)
            {
                // The flag becomes true when the chosen date falls before the start of the
                // command's fiscal year; a date on the start day itself gives false. Nothing is
                // changed when no command exists yet.
                myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < myStockAdjustment.Command.myFiscalYear.FiscalYearStartDate;
            }
        }

        private void DisableAutoSave()
        {
            // The calls nest. For example, two DisableAutoSave calls followed by one
            // EnableAutoSave leave the counter at 1, so auto-save stays disabled until a second
            // EnableAutoSave.
            myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave()
        {
            // The counter never drops below zero, so extra EnableAutoSave calls do nothing.
            if (myDisableAutoSaveCounter > 0)
            {
                myDisableAutoSaveCounter--;
            }
        }

        bool IsAutoSaveDisabled()
        {
            return myDisableAutoSaveCounter > 0;
        }

        private void gridViewStockDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null)
                return;

            // Empty or DBNull values are accepted without any item lookup.
            if (e.Value == null || e.Value == DBNull.Value)
                return;

            GridView gridView = sender as GridView;
            // The flag stays true for the whole check, including any message box or dialog shown.
            // It is reset in finally, so early returns and exceptions still clear it.
            mySkipExecuteFormActivated = true;
            try
            {
                if (gridView.FocusedColumn.FieldName == "ItemCode")
                {
                    // Partial matching applies only when item codes are typed rather than picked
                    // from the lookup edit. A code that is already valid and active passes
                    // unchanged.
                    if (!myUseLookupEditToInputItemCode && ((System.Object)(e.Value)).ToString().Length > 0)
                    {
                        if (!Invoicing.FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                        {
                            DataTable tbl = Invoicing.FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                            // With no matches, the input is rejected and an error is shown. With
                            // exactly one match, the value is replaced by that item code. With
                            // several matches, the user picks from a dialog, and cancelling that
                            // dialog rejects the input.
                            if (tbl == null || tbl.Rows.Count == 0)
                            {
                                e.ErrorText = Localizer.GetString(Invoicing.FormPartialMatchItemCodeStringId.NoMatchedItemCode);
                                AppMessage.ShowErrorMessage(e.ErrorText);
                                e.Valid = false;
                                return;
                            }
                            else if (tbl.Rows.Count == 1)
                            {
                                e.Value = tbl.Rows[0]["ItemCode"].ToString();
                                return;
                            }
                            else
                            {
                                using (Invoicing.FormPartialMatchItemCode f = new Invoicing.FormPartialMatchItemCode(myDBSetting, tbl, e.Value.ToString(), true))
                                {
                                    if (f.ShowDialog() == DialogResult.OK)
                                    {
                                        e.Value = f.SelectedItemCode;
                                        return;
                                    }
                                    else
                                    {
                                        e.ErrorText = Localizer.GetString(Invoicing.FormPartialMatchItemCodeStringId.NoMatchedItemCode);
                                        e.Valid = false;
                                        return;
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

        private void dateEdtDate_Validating(object sender, CancelEventArgs e)
        {
            if (myStockAdjustment.Command == null)
                return;

            DevExpress.XtraEditors.DateEdit edit = sender as DevExpress.XtraEditors.DateEdit;
            FiscalYear year = FiscalYear.GetOrCreate(myDBSetting);
            // When a valid transaction date range can be found, the error message gives that
            // range. Otherwise it reports that there is no active period. Setting Cancel keeps
            // focus in the date editor.
            if (!year.IsValidTransactionDate(edit.DateTime))
            {
                DateTime startDate, endDate;
                if (year.GetValidTransactionDateRange(out startDate, out endDate))
                {
                    edit.ErrorText = Localizer.GetString(CYDETOR.TelroNex.Invoicing.InvoicingStringId.TransactionDateCanInputRange, myStockAdjustment.Command.GeneralSetting.FormatDate(startDate), myStockAdjustment.Command.GeneralSetting.FormatDate(endDate));
                }
                else
                {
                    edit.ErrorText = Localizer.GetString(CYDETOR.TelroNex.Invoicing.InvoicingStringId.NoActivePeriod);
                }
                e.Cancel = true;
                // myLastValidationSuccess records whether the last date validation passed: false
                // on this path, true below.
                myLastValidationSuccess = false;
                return;
            }

            myLastValidationSuccess = true;
        }

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The grid edit is ended first so that a cell still being edited is part of the text.
            // Nothing is copied if ending the edit fails.
            if (!EndGridEdit())
                return;

            ClipboardHelper.SetDataObject(myStockAdjustment.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(Localizer.GetString(StockAdjustmentStringId.InfoMessage_SwitchToExcelToPaste));
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so this cleanup runs once for each start. The item search
            // form is disposed and then cleared, so a later tick with no form does nothing.
            timer2.Stop();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The unlinking runs whether or not disposing is true. The flag makes repeated Dispose
            // calls skip it.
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
