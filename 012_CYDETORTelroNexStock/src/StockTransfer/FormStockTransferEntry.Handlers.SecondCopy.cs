/*
 * Handles events for the stock transfer entry form. It opens serial-number entry for a detail row
 * and writes the serial count back as that row's quantity. It guards preview, print and export
 * behind access rights, with an extra check once a document has been printed. It turns barcode
 * scans into merged or newly added detail rows, validates the document date and typed item codes,
 * and keeps a nesting counter that suspends auto-save. Nearly every handler reads or writes the
 * shared myStockTransfer document and its detail table. The preview handler stores script
 * arguments in reportInfo.Tag, and CheckBeforePrint and CheckBeforeExport cast that Tag back
 * later.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common.UI.BarCodeScanImport;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
public partial class FormStockTransferEntry : DevExpress.XtraEditors.XtraForm {
    /// <summary>
    /// Converts the row quantity into base units with the UOM rate and lets the user edit serial
    /// numbers in a modal dialog. In New or Edit mode it then turns the serial count back into the
    /// row quantity. A null row, or a rate of zero, returns before the dialog opens, so the
    /// division further down never sees zero.
    /// </summary>
    private void ShowSerialNumberEntryForm(DataRow dr) {
        if(dr == null) {
            return;
        }
        decimal itemRate = InvoicingHelper.GetItemRate(myDBSetting, dr["ItemCode"].ToString(), dr["UOM"].ToString());
        if(itemRate == 0) {
            return;
        }
        // Example: a rate of 12 and a Qty of 2.5 gives 30 base units. The rounded decimal is then
        // made a whole number by Convert.ToInt64, because the dialog takes the expected count as a
        // long.
        long orgQty = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(itemRate * CYDETOR.Data.Convert.ToDecimal(dr["Qty"])));
        long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
        bool needToUpdateQty = true;
        // The dialog opens read-only when the document is only being viewed. It gets the
        // document's serial-number table, and the count is read back from that table afterwards.
        using(FormSerialNumberEntry frmSerialNumberEntry = new FormSerialNumberEntry(myDBSetting, "ST", myStockTransfer.DocKey
               , dtlKey, dr["ItemCode"].ToString(), dr["Description"].ToString(), orgQty
               , myStockTransfer.DataTableSerialNo, myStockTransfer.Action == StockTransferAction.View
               , (string)myStockTransfer.FromLocation
               , dr["BatchNo"].ToString()
               , myStockTransfer.DataTableDetail
               , null)) {
                   frmSerialNumberEntry.ShowDialog(this);
                   // The dialog decides whether the quantity should follow the serial count. When
                   // it says no, only the serial-number memo is refreshed.
                   needToUpdateQty = frmSerialNumberEntry.NeedToUpdateQty;
               }

        //Auto Update Qty in detail
        if(myStockTransfer.Action == StockTransferAction.New || myStockTransfer.Action == StockTransferAction.Edit) {
            // The row updates are wrapped in BeginLoadDetailData and EndLoadDetailData. The
            // finally block makes sure EndLoadDetailData runs even if a recalculation throws.
            myStockTransfer.BeginLoadDetailData();
            try {
                if(needToUpdateQty) {
                    long qty = myStockTransfer.GetSerialNumberCount(dtlKey);
                    // This reverses the earlier conversion: 30 serial numbers at rate 12 give 2.5
                    // in the row's UOM. Unit cost, row subtotal and document subtotal are then
                    // recomputed in that order.
                    dr["Qty"] = myDecimalSetting.RoundQuantity(qty / itemRate);
                    myStockTransfer.UpdateUnitCost(dr);
                    myStockTransfer.CalcSubTotal(dr);
                    myStockTransfer.UpdateSubTotal();
                }
                // SerialNoList is rebuilt whether or not the quantity changed, so the row's memo
                // matches the serial table after every dialog session.
                dr["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(myStockTransfer.DataTableSerialNo, dtlKey);
            }
            finally {
                myStockTransfer.EndLoadDetailData();
            }
        }
    }

    /// <summary>
    /// Preview needs the preview right. If the printed-document policy is on and the document has
    /// already been printed (PrintCount &gt; 0), the separate printed-preview right is also needed.
    /// </summary>
    private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
		if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PREVIEW", this)) { return; }

        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockTransfer.PrintCount > 0 &&
			!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Preview))) { return; }

        CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(
            Localizer.GetString(StockTransferString.StockTransfer, myStockTransfer.DocNo)
            , "STK_XFER_DOC_REPORT_PRINT"
            , "STK_XFER_DOC_REPORT_EXPORT", "");
        reportInfo.DocType = "ST";
        reportInfo.DocKey = myStockTransfer.DocKey;
        reportInfo.UpdatePrintCountTableName = "XFER";
        // These checks run when the user prints or exports from inside the preview window, not
        // when this handler runs.
        reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
        reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
        reportInfo.EmailAndFaxInfo = StockTransferCommand.GetEmailAndFaxInfo(myStockTransfer.DocKey, myDBSetting);

        // The same argument object goes first to the form script and then to the document script.
        // Stored in Tag, it lets either script set AllowPrint or AllowExport, which the check
        // handlers read later.
        BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
        myScriptObject.RunMethod("BeforePreviewDocument", new System.Type[] { args.GetType() }, new object[] { args });
        myStockTransfer.ScriptObject.RunMethod("BeforePreviewDocument", new System.Type[] { args.GetType() }, new object[] { args });
        reportInfo.Tag = args;

        CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Transfer Document"
            , myStockTransfer.Command.GetReportDataSource(myStockTransfer.DocKey), myDBSetting, e.DefaultReport, false, myStockTransfer.Command.ReportOption, reportInfo);
    }

    /// <summary>
    /// Printing directly skips the script hooks and the before-print and before-export checks. Only
    /// the two access checks in this handler apply.
    /// </summary>
    private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
		if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PRINT", this)) { return; }

        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockTransfer.PrintCount > 0 &&
			!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Print))) { return; }

        CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(
            Localizer.GetString(StockTransferString.StockTransfer, myStockTransfer.DocNo)
            , "STK_XFER_DOC_REPORT_PRINT"
            , "STK_XFER_DOC_REPORT_EXPORT", "");
        reportInfo.DocType = "ST";
        reportInfo.DocKey = myStockTransfer.DocKey;
        reportInfo.UpdatePrintCountTableName = "XFER";
        reportInfo.EmailAndFaxInfo = StockTransferCommand.GetEmailAndFaxInfo(myStockTransfer.DocKey, myDBSetting);

        CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Transfer Document"
            , myStockTransfer.Command.GetReportDataSource(myStockTransfer.DocKey)
            , myDBSetting, e.DefaultReport, myStockTransfer.Command.ReportOption, reportInfo);
    }

    /// <summary>
    /// Saves the bottom panel height to local settings, but only while the splitter is shown.
    /// </summary>
    private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e) {
        if (splitterControl1.Visible) {
            myInstantInfoHeight = panelBottom.Height;
            SaveLocalSetting();
        }
    }

    /// <summary>
    /// The window caption includes the document number, so it is refreshed once the number field
    /// passes validation.
    /// </summary>
    private void txtEdtStockTransferNo_Validated(object sender, EventArgs e) {
        SetWindowCaption();
    }

    /// <summary>
    /// A scan is first offered to the merge helper when automatic merging of the same item code is
    /// on. If it is not merged, a new row is added through the Add button and the focused row is
    /// filled from the scan.
    /// </summary>
    private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e) {
        if (myStockTransfer == null) {
            return;
        }

        bool handled = false;

        if (myIsAutomaticMergeSameItemCode) {
            handled = InvoicingHelper.PerformScanBarcodeItemMerge(e, myStockTransfer.DataTableDetail);
        }

        if (!handled) {
            // Row counts before and after the click are compared. If no row was added, the handler
            // returns without writing, so scan data never overwrites whichever existing row has
            // focus.
            int detailCount = myStockTransfer.DataTableDetail.Rows.Count;
            sbtnAddDTL.PerformClick();
            if (myStockTransfer.DataTableDetail.Rows.Count == detailCount) {
                return;
            }
            // Each cell is written only when the scan carried that value, in this order: item
            // code, UOM, batch, quantity, unit cost, subtotal.
            if (e.ItemCode.HasValue) {
                gridViewStockDetail.SetFocusedRowCellValue(colItemCode, e.ItemCode.ToString());
            }
            if (e.UOM.HasValue) {
                gridViewStockDetail.SetFocusedRowCellValue(colUOM, e.UOM.ToString());
            }
            if (e.BatchNo.HasValue) {
                gridViewStockDetail.SetFocusedRowCellValue(colBatchNo, e.BatchNo.ToString());
            }
            if (e.Qty.HasValue) {
                gridViewStockDetail.SetFocusedRowCellValue(colQty, e.Qty);
            }
            if (e.UnitPrice.HasValue) {
                gridViewStockDetail.SetFocusedRowCellValue(colUnitCost, e.UnitPrice);
            }
            if (e.SubTotal.HasValue) {
                gridViewStockDetail.SetFocusedRowCellValue(colSubTotal, e.SubTotal);
            }
        }
    }

    /// <summary>
    /// Each of these four handlers opens the most-recently-used list editor for one remark field.
    /// </summary>
    private void iEditRemark1MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        myMRUHelperForRemark1.EditMRUItems();
    }

    private void iEditRemark2MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        myMRUHelperForRemark2.EditMRUItems();
    }

    private void iEditRemark3MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        myMRUHelperForRemark3.EditMRUItems();
    }

    private void iEditRemark4MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        myMRUHelperForRemark4.EditMRUItems();
    }

    private void txtEdtStockTransferNo_KeyDown(object sender, KeyEventArgs e) {
        // Because && binds tighter than ||, F4 alone opens the popup, while Down needs Ctrl held.
        // Nothing happens when the format lookup is hidden.
        if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4) {
            if (luEdtDocNoFormat.Visible) {
                luEdtDocNoFormat.ShowPopup();
                luEdtDocNoFormat.Focus();
                e.Handled = true;
            }
        }
    }

    private void gridViewStockDetail_CellValueChanged(object sender,CellValueChangedEventArgs e) {
        if (e.Column == colItemCode && e.Value != null) {
            // The serial-number button follows the item code whenever that cell changes to a
            // non-null value.
            ToggleSerialNumberButtonVisibility(e.Value.ToString());
        }
    }

    /// <summary>
    /// Runs each time the form becomes visible, not only the first time. It lays out the bottom
    /// buttons, then calls OnFormShow in the form script and then in the document script.
    /// </summary>
    private void FormStockTransferEntry_VisibleChanged(object sender, EventArgs e) {
        if (Visible) {
            AdjustBottomButtons();
            FormShowEventArgs args = new FormShowEventArgs(this, myStockTransfer);
            myScriptObject.RunMethod("OnFormShow", new System.Type[] { args.GetType() }, new object[] { args });
            myStockTransfer.ScriptObject.RunMethod("OnFormShow", new System.Type[] { args.GetType() }, new object[] { args });
        }
    }

    /// <summary>
    /// Returns false when a preview script vetoed printing. The print count is read fresh from the
    /// XFER table rather than from the form's cached PrintCount, so the printed-document right is
    /// checked against the stored count.
    /// </summary>
    private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo) {
        if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint) {
            return false;
        }

        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", reportInfo.DocKey) > 0 &&
			!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Print))) {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Mirrors CheckBeforePrint, using AllowExport and the printed-export right.
    /// </summary>
    private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo) {
        if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport) {
            return false;
        }

        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", reportInfo.DocKey) > 0 &&
			!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.Export))) {
            return false;
        }

        return true;
    }


    private void dateEdtDate_EditValueChanged(object sender, EventArgs e) {
        if (myStockTransfer.Command != null) {
            // The flag is true when the chosen date falls before the fiscal year start date. It is
            // left unchanged while the document has no Command.
            myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < myStockTransfer.Command.myFiscalYear.FiscalYearStartDate;
        }
    }

    /// <summary>
    /// Calls nest: two DisableAutoSave calls need two EnableAutoSave calls before auto-save
    /// resumes.
    /// </summary>
    private void DisableAutoSave() {
        myDisableAutoSaveCounter++;
    }

    private void EnableAutoSave() {
        // The guard keeps the counter from going below zero, so an unmatched enable leaves it at
        // zero.
        if (myDisableAutoSaveCounter > 0) {
            myDisableAutoSaveCounter--;
        }
    }

    private bool IsAutoSaveDisabled() {
        return myDisableAutoSaveCounter > 0;
    }

    /// <summary>
    /// An invalid date cancels validation, which keeps focus in the editor. The error shows the
    /// allowed range when one can be obtained and a general message otherwise.
    /// myLastValidationSuccess records the outcome either way.
    /// </summary>
    private void dateEdtDate_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
        if (myStockTransfer.Command == null) {
            return;
        }

        DevExpress.XtraEditors.DateEdit dateEdit = sender as DevExpress.XtraEditors.DateEdit;
        CYDETOR.TelroNex.Common.FiscalYear fy = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting);
        if (!fy.IsValidTransactionDate(dateEdit.DateTime)) {
            DateTime startDate, endDate;
            if (fy.GetValidTransactionDateRange(out startDate, out endDate)) {
                dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.TransactionDateMustBeInRangeOfDates, myStockTransfer.Command.GeneralSetting.FormatDate(startDate), myStockTransfer.Command.GeneralSetting.FormatDate(endDate));
            } else {
                dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.TransactionDateNotInValidRange);
            }
            e.Cancel = true;
            myLastValidationSuccess = false;
            return;
        }
        myLastValidationSuccess = true;
    }

    /// <summary>
    /// Checks a typed item code only when no lookup editor is used and the text is neither empty
    /// nor already a valid, active code. With no match it shows an error, with one match it
    /// substitutes that code, and with several it asks the user to pick.
    /// </summary>
    private void gridViewStockDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e) {
        if (sender == null) {
            return;
        }

        if (e.Value == null || e.Value == DBNull.Value) {
            return;
        }

        GridView gridView = sender as GridView;
        // The flag stays set across the modal dialogs below, and the finally block clears it even
        // if a lookup throws.
        mySkipExecuteFormActivated = true;
        try {
            if (gridView.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode &&
                e.Value.ToString().Length > 0 && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString())) {
                DataTable dt = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                if (dt == null || dt.Rows.Count == 0) {
                    e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ItemNotFound);
                    // Only the no-match case shows a message box. A cancelled picker sets the
                    // error text alone.
                    AppMessage.ShowErrorMessage(e.ErrorText);
                    e.Valid = false;
                } else {
                    if (dt.Rows.Count == 1) {
                        e.Value = dt.Rows[0]["ItemCode"].ToString();
                    } else {
                        using(FormPartialMatchItemCode frmPartialMatchedItemCode = new FormPartialMatchItemCode(myDBSetting, dt, e.Value.ToString(), true)) {
                            if (frmPartialMatchedItemCode.ShowDialog() == DialogResult.OK) {
                                e.Value = frmPartialMatchedItemCode.SelectedItemCode;
                            } else {
                                e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ItemNotFound);
                                e.Valid = false;
                            }
                        }
                    }
                }
            }
        } finally {
            mySkipExecuteFormActivated = false;
        }
    }

    private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        // A pending grid edit is committed first. If that fails, nothing is copied to the
        // clipboard.
        if (!EndGridEdit()) {
            return;
        }

        ClipboardHelper.SetDataObject(myStockTransfer.ExportAsTabDelimiterText());
        AppMessage.ShowInformationMessage(Localizer.GetString(StockTransferStringId.InfoMessage_SwitchToExcelToPaste));
    }

    /// <summary>
    /// Stopping the timer first makes each Start produce a single tick, which disposes the item
    /// search form and clears the reference.
    /// </summary>
    private void timer2_Tick(object sender, EventArgs e) {
        timer2.Stop();
        if (myFormItemSearch != null) {
            myFormItemSearch.Dispose();
            myFormItemSearch = null;
        }
    }

    /// <summary>
    /// The flag makes sure the lookup edit handlers are unlinked only once, even if Dispose runs
    /// more than once. They are unlinked before the components and the base form are disposed.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (!myHasUnlinkLookupEditEventHandlers) {
            UnlinkLookupEditEventHandlers();
            myHasUnlinkLookupEditEventHandlers = true;
        }
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

}
}
