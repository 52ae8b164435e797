/*
 * Runs the event handlers of a stock adjustment entry form. Preview and print each check access
 * rights, build a ReportInfo for the current document and pass it to ReportTool along with data
 * fetched by DocKey. Only preview runs the "BeforePreviewDocument" script hooks. It stores their
 * args in reportInfo.Tag, and CheckBeforePrint and CheckBeforeExport read Tag back when the user
 * prints or exports from that preview. Other handlers fill a new detail row from a barcode scan,
 * check item codes and the document date, and keep the nested auto-save counter. Dispose unlinks
 * the lookup edit handlers once.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.Application;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
	public partial class FormStockAdjustmentEntry : DevExpress.XtraEditors.XtraForm
	{
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // The base preview right is checked first. A refusal ends the method before anything
            // is built.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_DOC_REPORT_PREVIEW", this))
            {
                return;
            }

            // The extra "printed" right is asked only when the policy is on and the document has a
            // print count above zero. A document with PrintCount 0 needs only the base right.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockAdjustment.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.OrPrintedDocumentPreview)))
                {
                    return;
                }
            }

            // The print and export right names go into ReportInfo, so the report tool can check
            // them again when the user prints or exports from the preview.
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockAdjustmentString.StockAdjustment, myStockAdjustment.DocNo), "STK_ADJ_DOC_REPORT_PRINT", "STK_ADJ_DOC_REPORT_EXPORT", string.Empty);
            reportInfo.DocType = "SA";
            reportInfo.DocKey = myStockAdjustment.DocKey;
            // "ADJ" names the table whose print count is updated. CheckBeforePrint and
            // CheckBeforeExport read the count back with the same name.
            reportInfo.UpdatePrintCountTableName = "ADJ";
            // Both check handlers cast reportInfo.Tag to BeforePreviewDocumentEventArgs, so Tag
            // must be set, as it is below, before the preview opens.
            reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
            reportInfo.EmailAndFaxInfo = StockAdjustmentCommand.GetEmailAndFaxInfo(myStockAdjustment.DocKey, myDBSetting);

            BeforePreviewDocumentEventArgs beforePreviewDocumentEventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            // The form script runs first and the document script second, and both get the same
            // args object. The document script therefore sees any AllowPrint or AllowExport change
            // the form script made, and the final values are what the check handlers later read
            // from Tag.
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewDocumentEventArgs.GetType() }, new object[] { beforePreviewDocumentEventArgs });
            myStockAdjustment.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewDocumentEventArgs.GetType() }, new object[] { beforePreviewDocumentEventArgs });
            reportInfo.Tag = beforePreviewDocumentEventArgs;

			CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Adjustment Document", myStockAdjustment.Command.GetReportDataSource(myStockAdjustment.DocKey),
                                                          myDBSetting, e.DefaultReport, false, myStockAdjustment.Command.ReportOption, reportInfo);
        }

        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // Direct printing uses the same two-step right check as preview. It runs no script
            // hooks and attaches no check handlers, so Tag stays unset on this path.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_DOC_REPORT_PRINT", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockAdjustment.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.OrPrintedDocumentPrint)))
                {
                    return;
                }
            }
            
			CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockAdjustmentString.StockAdjustment, myStockAdjustment.DocNo), "STK_ADJ_DOC_REPORT_PRINT", "STK_ADJ_DOC_REPORT_EXPORT", string.Empty);
            reportInfo.DocType = "SA";
            reportInfo.DocKey = myStockAdjustment.DocKey;
            reportInfo.UpdatePrintCountTableName = "ADJ";
            reportInfo.EmailAndFaxInfo = StockAdjustmentCommand.GetEmailAndFaxInfo(myStockAdjustment.DocKey, myDBSetting);

            CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Adjustment Document", myStockAdjustment.Command.GetReportDataSource(myStockAdjustment.DocKey),
                                                          myDBSetting, e.DefaultReport, myStockAdjustment.Command.ReportOption, reportInfo);
		}

		private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// The bottom panel height is recorded and saved only while the splitter is shown, and
			// each move writes the local setting again.
			if (splitterControl1.Visible)
			{
				myInstantInfoHeight = panelBottom.Height;
				SaveLocalSetting();
			}
		}

        private void txtEdtStockAdjustmentNo_Validated(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        #region Support Method

		private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
		{
			// Clicking the add button first adds a detail row and focuses it. Every
			// SetFocusedRowCellValue below then writes into that new row.
			sbtnAddDTL.PerformClick();

			// A scanned field that is null leaves the new row's default for that column untouched.
			// Only the fields the barcode carried are set.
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
		#endregion

		private void txtEdtStockAdjustmentNo_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+Down or F4 opens the document number format lookup, but only when it is
			// visible. Handled keeps the key from reaching the text box.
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
			// Only a non-null change in the item code column updates the serial number button.
			// Edits in other columns leave it as it is.
			if (e.Column == colItemCode && e.Value != null)
			{
				ToggleSerialNumberButtonVisibility(e.Value.ToString());
			}
		}

                
        private void FormStockAdjustmentEntry_VisibleChanged(object sender, EventArgs e)
        {
			// The block runs every time the form becomes visible, not only on the first show. Each
			// time it re-lays the bottom buttons and calls both OnFormShow scripts with one shared
			// args object.
			if (this.Visible)
			{
				AdjustBottomButtons();

				FormShowEventArgs args = new FormShowEventArgs(this, myStockAdjustment);
				myScriptObject.RunMethod("OnFormShow", new System.Type[] { args.GetType() }, new object[] { args });
				myStockAdjustment.ScriptObject.RunMethod("OnFormShow", new System.Type[] { args.GetType() }, new object[] { args });
			}
        }

        /// <summary>
        /// The script flag is checked first, so a script that set AllowPrint to false blocks
        /// printing whatever rights the user holds.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                // The print count is read fresh from the database, not from myStockAdjustment.
                // Suppose the preview opened at count 0 and the user printed once; a second print
                // from the same preview now needs STK_ADJ_PRINTED_PRINT.
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "ADJ", reportInfo.DocKey) > 0)
                {
					if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.OrPrintedDocumentPrint)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            // This mirrors CheckBeforePrint, using AllowExport and the STK_ADJ_PRINTED_EXPORT
            // right instead.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "ADJ", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.OrPrintedDocumentExport)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void dateEdtDate_EditValueChanged(object sender, EventArgs e)
        {
            // The flag is true when the entered date falls before the fiscal year start. While
            // Command is null the flag keeps its last value.
            if (myStockAdjustment.Command != null)
            {
                myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < myStockAdjustment.Command.myFiscalYear.FiscalYearStartDate;
            }
        }

        private void DisableAutoSave()
        {
            // The counter lets disable calls nest, and each DisableAutoSave needs its own
            // EnableAutoSave. For example, disabling twice and enabling once leaves the counter at
            // 1, so auto-save stays disabled.
            myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave()
        {
            // The check keeps the counter from going below zero when enable is called more times
            // than disable.
            if (myDisableAutoSaveCounter > 0)
            {
                myDisableAutoSaveCounter--;
            }
        }

        private bool IsAutoSaveDisabled()
        {
            return myDisableAutoSaveCounter > 0;
        }

        private void gridViewStockDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {

            // Null or DBNull values skip validation, so clearing a cell is always accepted.
            if (sender == null)
            {
                return;
            }

            if (e.Value == null || e.Value == DBNull.Value)
            {
                return;
            }

            GridView view = sender as GridView;

            // The flag stays true for the whole check, including any message box or selection
            // dialog. The finally block clears it on every return path.
            mySkipExecuteFormActivated = true;
            try
            {
                // Only the ItemCode column is checked here, and only when item codes are typed as
                // text rather than chosen from a lookup edit. An empty string passes unchecked.
                if (view.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode)
                {
                    //check valid item
                    if (e.Value.ToString().Length > 0)
                    {
                        // A code that is valid and active passes unchanged. Otherwise the typed
                        // text is used as a partial match: no match shows an error and rejects the
                        // value, and exactly one match replaces the value with that item code.
                        if (!Invoicing.FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                        {
                            DataTable itemCodeTable = Invoicing.FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                            if (itemCodeTable == null || itemCodeTable.Rows.Count == 0)
                            {
                                e.ErrorText = Localizer.GetString(Invoicing.FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
                                AppMessage.ShowErrorMessage(e.ErrorText);
                                e.Valid = false;
                                return;
                            }

                            if (itemCodeTable.Rows.Count == 1)
                            {
                                e.Value = itemCodeTable.Rows[0]["ItemCode"].ToString();
                            }
                            else
                            {
                                // With several matches the user picks one in a dialog. OK replaces
                                // the typed value with the chosen code. Cancel rejects the value
                                // and sets ErrorText, without the message box the no-match case
                                // shows.
                                using (Invoicing.FormPartialMatchItemCode frm = new Invoicing.FormPartialMatchItemCode(myDBSetting, itemCodeTable, e.Value.ToString(), true))
                                {
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        e.Value = frm.SelectedItemCode;
                                        return;
                                    }
                                    else
                                    {
                                        e.ErrorText = Localizer.GetString(Invoicing.FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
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
            // Without a Command there is no formatter for the range message, so the check is
            // skipped and myLastValidationSuccess keeps its last value.
            if (myStockAdjustment.Command == null)
            {
                return;
            }

            DateEdit dateEdit = sender as DateEdit;
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);

            // An invalid date gets an error text. It names the valid range when the fiscal year
            // supplies one and is a general message otherwise. e.Cancel keeps focus in the editor,
            // and the outcome is recorded in myLastValidationSuccess.
            if (!fiscalYear.IsValidTransactionDate(dateEdit.DateTime))
            {
                DateTime fromDate;
                DateTime toDate;
                if (fiscalYear.GetValidTransactionDateRange(out fromDate, out toDate))
                {
                    dateEdit.ErrorText = Localizer.GetString(Invoicing.InvoicingStringId.DateMustFallBetweenFiscalYearDate, myStockAdjustment.Command.GeneralSetting.FormatDate(fromDate), myStockAdjustment.Command.GeneralSetting.FormatDate(toDate));
                }   
                else
                {
                    dateEdit.ErrorText = Localizer.GetString(Invoicing.InvoicingStringId.DateMustFallBetweenFiscalYear);
                }

                e.Cancel = true;

                myLastValidationSuccess = false;
            }
            else
            {
                myLastValidationSuccess = true;
            }
        }

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Any pending grid edit has to be committed before the export. If it can't be
            // committed, the clipboard is left unchanged and no message is shown.
            if (!EndGridEdit())
            {
                return;
            }

            ClipboardHelper.SetDataObject(myStockAdjustment.ExportAsTabDelimiterText());
            
            AppMessage.ShowInformationMessage(Localizer.GetString(StockAdjustmentStringId.InfoMessage_SwitchToExcelToPaste));
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The timer stops itself, so each start leads to a single tick that disposes the
            // cached item search form and clears it.
            timer2.Stop();

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        protected override void Dispose(bool disposing)
        {            
            // The flag makes the lookup edit handlers unlink only once, even if Dispose runs more
            // than once. The unlinking happens whether disposing is true or false.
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
