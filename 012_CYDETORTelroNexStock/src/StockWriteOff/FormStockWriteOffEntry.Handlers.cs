/*
 * Handles the stock write-off entry form's events. Preview and print first check access rights,
 * then build a ReportInfo for the current document and pass it to ReportTool. Preview also runs
 * the "BeforePreviewDocument" script method on the form's script object and on the document's
 * script object, and stores the resulting args in reportInfo.Tag. CheckBeforePrint and
 * CheckBeforeExport, registered as callbacks on that ReportInfo, read those args to decide whether
 * to go ahead. The other handlers turn barcode scans into detail rows, resolve partly typed item
 * codes, check the date against the fiscal year, count nested auto-save suspensions and unlink
 * handlers on dispose.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;

using AppMessage = CYDETOR.Application.AppMessage;
using BaseStringId = CYDETOR.TelroNex.BaseStringId;
using CYDETOR.Application;
using CYDETOR.TelroNex.WinForms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	public partial class FormStockWriteOffEntry : XtraForm
	{
		private void previewButton_Preview(object sender, PrintEventArgs e) {
			// The basic preview right is checked first; if it fails the handler returns without
			// building the report.
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PREVIEW", this))
				return;

			// The extra re-preview right is checked only when the printed-document option is on
			// and the document has been printed before. For example, with PrintCount 0 the check
			// is skipped.
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				myStockWriteOff.PrintCount > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Accessrights_Printing_Repreview_Document)))
				return;

			// Report Info
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOff, myStockWriteOff.DocNo),
				"STK_WOFF_DOC_REPORT_PRINT",
				"STK_WOFF_DOC_REPORT_EXPORT",
				"");
			reportInfo.DocType = "WO";
			reportInfo.DocKey = myStockWriteOff.DocKey;
			reportInfo.UpdatePrintCountTableName = "WOFF";
			// Both callbacks cast reportInfo.Tag to BeforePreviewDocumentEventArgs, so Tag must be
			// set before the preview opens, as it is below.
			reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
			reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

			// Email/Fax Info
			reportInfo.EmailAndFaxInfo = StockWriteOffCommand.GetEmailAndFaxInfo(myStockWriteOff.DocKey, myDBSetting);

			// Trigger BeforePreviewDocument
			BeforePreviewDocumentEventArgs beforePreviewDocumentEventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
			object[] args = new object[] { beforePreviewDocumentEventArgs };
			Type[] argTypes = new Type[] { beforePreviewDocumentEventArgs.GetType() };
			// The same args object goes to the form script and then to the document script, so the
			// document script sees any change the form script made, such as AllowPrint or
			// AllowExport.
			myScriptObject.RunMethod("BeforePreviewDocument", argTypes, args);
			myStockWriteOff.ScriptObject.RunMethod("BeforePreviewDocument", argTypes, args);
			// Storing the args here is how the scripts' AllowPrint and AllowExport results reach
			// CheckBeforePrint and CheckBeforeExport.
			reportInfo.Tag = beforePreviewDocumentEventArgs;

			// Preview
			ReportTool.PreviewReport(
				"Stock Write Off Document",
				myStockWriteOff.Command.GetReportDataSource(myStockWriteOff.DocKey),
				myDBSetting,
				e.DefaultReport,
				false,
				myStockWriteOff.Command.ReportOption,
				reportInfo);
		}

		/// <summary>
		/// Direct printing runs no script hook and registers no check callbacks, so reportInfo.Tag
		/// stays unset on this path.
		/// </summary>
		private void printButton_Print(object sender, PrintEventArgs e) {
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PRINT", this))
				return;

			// This reprint check uses the PrintCount held by the loaded document. CheckBeforePrint
			// instead asks DocumentHelper for the count of the WOFF document.
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				myStockWriteOff.PrintCount > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Accessrights_Printing_Reprint_Document)))
				return;
			// Report Info
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOff, myStockWriteOff.DocNo),
				"STK_WOFF_DOC_REPORT_PRINT",
				"STK_WOFF_DOC_REPORT_EXPORT",
				"");
			reportInfo.DocType = "WO";
			reportInfo.DocKey = myStockWriteOff.DocKey;
			reportInfo.UpdatePrintCountTableName = "WOFF";

			// Email/Fax Info
			reportInfo.EmailAndFaxInfo = StockWriteOffCommand.GetEmailAndFaxInfo(myStockWriteOff.DocKey, myDBSetting);

			// Print
			ReportTool.PrintReport(
				"Stock Write Off Document",
				myStockWriteOff.Command.GetReportDataSource(myStockWriteOff.DocKey),
				myDBSetting,
				e.DefaultReport,
				myStockWriteOff.Command.ReportOption,
				reportInfo);
		}
		private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e) {
			if (splitterControl1.Visible) {
				// The height is stored only while the splitter is visible, so the setting is not
				// overwritten while the bottom panel is hidden.
				myInstantInfoHeight = panelBottom.Height;
				SaveLocalSetting();
			}
		}

		private void txtEdtStockWriteOffNo_Validated(object sender, EventArgs e) {
			// The window caption shows the document number, so it is rebuilt once the number edit
			// is validated.
			SetWindowCaption();
		}

		private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e) {
			if (myStockWriteOff == null)
				return;

			bool isMerged = false;

			// When automatic merging is on, the helper returns true if the scan went into an
			// existing detail row, and then no new row is added.
			if (myIsAutomaticMergeSameItemCode)
				isMerged = InvoicingHelper.PerformScanBarcodeItemMerge(e, myStockWriteOff.DataTableDetail);

			if (!isMerged) {
				int detailCount = myStockWriteOff.DataTableDetail.Rows.Count;
				// The row is added by clicking the add-detail button, which also focuses the new
				// row. If the row count has not changed, the add did not happen, and the handler
				// stops so it does not overwrite the row already focused.
				sbtnAddDTL.PerformClick();
				if (myStockWriteOff.DataTableDetail.Rows.Count == detailCount)
					return;

				// Only the values the scan supplied are written, into the row the add click
				// added and focused.
				if (e.ItemCode.HasValue)
					gridViewStockDetail.SetFocusedRowCellValue(colItemCode, e.ItemCode.ToString());

				if (e.UOM.HasValue)
					gridViewStockDetail.SetFocusedRowCellValue(colUOM, e.UOM.ToString());

				if (e.BatchNo.HasValue)
					gridViewStockDetail.SetFocusedRowCellValue(colBatchNo, e.BatchNo.ToString());

				if (e.Qty.HasValue)
					gridViewStockDetail.SetFocusedRowCellValue(colQty, (decimal)e.Qty);

				if (e.UnitPrice.HasValue)
					gridViewStockDetail.SetFocusedRowCellValue(colUnitCost, (decimal)e.UnitPrice);

				if (e.SubTotal.HasValue)
					gridViewStockDetail.SetFocusedRowCellValue(colSubTotal, (decimal)e.SubTotal);
			}
		}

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

		private void txtEdtStockWriteOffNo_KeyDown(object sender, KeyEventArgs e) {
			// && binds tighter than ||, so this matches Ctrl+Down or F4 on its own, with or
			// without modifiers.
			if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4) {
				if (luEdtDocNoFormat.Visible) {
					luEdtDocNoFormat.ShowPopup();
					luEdtDocNoFormat.Focus();
					e.Handled = true;
				}
			}
		}

		private void gridViewStockDetail_CellValueChanged(object sender, CellValueChangedEventArgs e) {
			if (e.Column == colItemCode) {
				// A null value is ignored. Any other item code decides whether the serial number
				// button is shown.
				if (e.Value != null)
					ToggleSerialNumberButtonVisibility(e.Value.ToString());
			}
		}

		private void FormStockWriteOffEntry_VisibleChanged(object sender, EventArgs e) {
			if (Visible) {
				// This runs every time the form becomes visible, not only the first time, so the
				// buttons are laid out and OnFormShow runs again on each show.
				AdjustBottomButtons();

				// Trigger after form show
				FormShowEventArgs afterFormShowEventArgs = new FormShowEventArgs(this, myStockWriteOff);
				myScriptObject.RunMethod("OnFormShow", new Type[] { afterFormShowEventArgs.GetType() }, new object[] { afterFormShowEventArgs });
				myStockWriteOff.ScriptObject.RunMethod("OnFormShow", new Type[] { afterFormShowEventArgs.GetType() }, new object[] { afterFormShowEventArgs });
			}
		}

		private bool CheckBeforePrint(ReportInfo reportInfo) {
			// A script that set AllowPrint to false in BeforePreviewDocument blocks printing from
			// the preview here.
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint) return false;

			// The print count is read through DocumentHelper for the WOFF document, not from the
			// document's PrintCount field that the preview handler checked.
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", reportInfo.DocKey) > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Accessrights_Printing_Reprint_Document)))
				return false;

			return true;
		}

		private bool CheckBeforeExport(ReportInfo reportInfo) {
			// This mirrors CheckBeforePrint for export: the script's AllowExport comes first, then
			// the re-export right for a document that has been printed.
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport) return false;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", reportInfo.DocKey) > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.Accessrights_Printing_Reexport_Document)))
				return false;

			return true;
		}

		private void dateEdtDate_EditValueChanged(object sender, EventArgs e) {
			if (myStockWriteOff.Command != null)
				myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < myStockWriteOff.Command.myFiscalYear.FiscalYearStartDate;
		}

		private void DisableAutoSave() {
			// Suspensions nest: for example, two DisableAutoSave calls and one EnableAutoSave
			// leave auto save disabled until a second enable.
			myDisableAutoSaveCounter++;
		}

		private void EnableAutoSave() {
			// The guard keeps the counter from going below zero when enables outnumber disables.
			if (myDisableAutoSaveCounter > 0)
				myDisableAutoSaveCounter--;
		}

		private bool IsAutoSaveDisabled() {
			return myDisableAutoSaveCounter > 0;
		}

		private void gridViewStockDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e) {
			if (sender == null) return;
			if (e.Value == null || e.Value == DBNull.Value) return;

			GridView gridView = sender as GridView;

			// Form activation handling is suppressed while the match lookup or dialog may run; the
			// finally block clears the flag even on the early returns.
			mySkipExecuteFormActivated = true;
			try {
				// Partial matching applies only when the item code is typed into a plain editor
				// rather than chosen from a lookup.
				if (gridView.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode) {		// Partial Match
					// An empty value or an existing active item code passes through unchanged.
					if (e.Value.ToString().Length > 0 && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString())) {
						DataTable dt = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
						// No match shows an error box and rejects the value; exactly one match
						// replaces the typed text; several matches open a picker.
						if (dt == null || dt.Rows.Count == 0) {
							e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
							AppMessage.ShowErrorMessage(e.ErrorText);
							e.Valid = false;
							return;
						} else if (dt.Rows.Count == 1) {		// Exactly one match
							e.Value = dt.Rows[0]["ItemCode"].ToString();
							return;
						} else {
							using (FormPartialMatchItemCode form = new FormPartialMatchItemCode(myDBSetting, dt, e.Value.ToString(), true)) {
								if (form.ShowDialog() == DialogResult.OK) {
									e.Value = form.SelectedItemCode;
									return;
								} else {
									// Cancelling the picker rejects the value with error text but
									// shows no separate message box.
									e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
									e.Valid = false;
									return;
								}
							}
						}
					}
				}
			} finally {
				mySkipExecuteFormActivated = false;
			}
		}

		private void dateEdtDate_Validating(object sender, CancelEventArgs e) {
			if (myStockWriteOff.Command == null) return;
			DateEdit dateEdtValidating = sender as DateEdit;
			FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
			// An invalid date cancels validation so focus stays on the editor. The error text
			// gives the allowed date range when the fiscal year can supply one.
			if (!fiscalYear.IsValidTransactionDate(dateEdtValidating.DateTime)) {
				DateTime minDate, maxDate;
				if (fiscalYear.GetValidTransactionDateRange(out minDate, out maxDate))
					dateEdtValidating.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMsgInvalidTransactionDateSpecifiedWithRange, myStockWriteOff.Command.GeneralSetting.FormatDate(minDate), myStockWriteOff.Command.GeneralSetting.FormatDate(maxDate));
				else
					dateEdtValidating.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMsgInvalidTransactionDateSpecified);
				e.Cancel = true;
				// myLastValidationSuccess records the outcome of the latest date validation, true
				// or false.
				myLastValidationSuccess = false;
			} else
				myLastValidationSuccess = true;
		}

		private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// The pending grid edit must be committed first so the exported text holds the current
			// values; if that fails, nothing is copied.
			if (!EndGridEdit()) return;
			ClipboardHelper.SetDataObject(myStockWriteOff.ExportAsTabDelimiterText());
			AppMessage.ShowInformationMessage(Localizer.GetString(StockWriteOffStringId.InfoMessage_SwitchToExcelToPaste));
		}

		private void timer2_Tick(object sender, EventArgs e) {
			// The timer is stopped before the cached item search form is disposed and cleared, so
			// this runs once per start.
			timer2.Stop();
			if (myFormItemSearch != null) {
				myFormItemSearch.Dispose();
				myFormItemSearch = null;
			}
		}

		protected override void Dispose(bool disposing) {
			// Unlinking runs only once, whatever the value of disposing, and the flag keeps a
			// repeated Dispose from unlinking again.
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
