/*
 * Event handlers for the stock transfer entry form. They cover serial-number entry for a detail
 * row, report preview and print behind access-right checks, and barcode scanning that merges into
 * or adds detail rows. Others handle date and item-code validation, remark MRU editing and
 * disposal. Handlers share the myStockTransfer document, with its detail and serial-number tables.
 * The preview handler stores a BeforePreviewDocumentEventArgs in reportInfo.Tag, and
 * CheckBeforePrint and CheckBeforeExport later cast it back, so those callbacks depend on preview
 * having set it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.Utils;

using CYDETOR;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.Stock.StockTransfer {
	public partial class FormStockTransferEntry : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Opens the serial-number dialog for a detail row; in New or Edit mode it afterwards
		/// rebuilds the row's quantity, cost, subtotal and serial memo from the serial numbers
		/// entered.
		/// </summary>
		private void ShowSerialNumberEntryForm(DataRow dr) {
			if(dr == null) return;
			decimal itemRate = InvoicingHelper.GetItemRate(myDBSetting, dr["ItemCode"].ToString(), dr["UOM"].ToString());
			// A zero rate returns here, which also protects the division by itemRate further down.
			if(itemRate == 0) return;
			// Expected serial count is in base units: a UOM rate of 12 with Qty 2 gives 24.
			long snCount = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(itemRate * CYDETOR.Data.Convert.ToDecimal(dr["Qty"])));
			long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
			bool needToUpdateQty = true;
            // The dialog opens read-only when the document is only being viewed.
            using (FormSerialNumberEntry f = new FormSerialNumberEntry(myDBSetting, "ST", myStockTransfer.DocKey, dtlKey, dr["ItemCode"].ToString(), dr["Description"].ToString()
                , snCount, myStockTransfer.DataTableSerialNo, myStockTransfer.Action == StockTransferAction.View, myStockTransfer.FromLocation, dr["BatchNo"].ToString(), myStockTransfer.DataTableDetail, null)) {
				f.ShowDialog(this);
				needToUpdateQty = f.NeedToUpdateQty;
			}
			// In View mode the row is left untouched after the dialog closes.
			if(myStockTransfer.Action == StockTransferAction.New || myStockTransfer.Action == StockTransferAction.Edit) {
				// The Begin/End pair wraps every row change, and the finally makes sure
				// EndLoadDetailData runs even if a recalculation throws.
				myStockTransfer.BeginLoadDetailData();
				try {
					if(needToUpdateQty) {
						long qty = myStockTransfer.GetSerialNumberCount(dtlKey);
						// Converts the serial count back to the row's UOM: 30 serials at rate 12
						// gives 2.5, then rounded by the quantity setting.
						dr["Qty"] = myDecimalSetting.RoundQuantity(qty / itemRate);
						// Order matters: unit cost first, then the row subtotal that uses it, then
						// the document subtotal that sums rows.
						myStockTransfer.UpdateUnitCost(dr);
						myStockTransfer.CalcSubTotal(dr);
						myStockTransfer.UpdateSubTotal();						
					}
					// The memo is regenerated even when the dialog asked not to update the
					// quantity.
					dr["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(myStockTransfer.DataTableSerialNo, dtlKey);
				} finally {
					myStockTransfer.EndLoadDetailData();
				}				
			}
		}

		/// <summary>
		/// Preview needs the preview right; once the document has been printed and the
		/// printed-document option is on, it also needs the printed-preview right.
		/// </summary>
		private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			if(!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PREVIEW", this)) return;
			if(SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				myStockTransfer.PrintCount > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_PREVIEW", this, Localizer.GetString(CYDETOR.TelroNex.BaseStringId.Caption_PrintedDocPreview))) return;

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockTransferString.StockTransfer, myStockTransfer.DocNo), "STK_XFER_DOC_REPORT_PRINT", "STK_XFER_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "ST";
			reportInfo.DocKey = myStockTransfer.DocKey;
			reportInfo.UpdatePrintCountTableName = "XFER";
			// Only preview registers these checks, which later guard print and export from inside
			// the preview window.
			reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
			reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
			reportInfo.EmailAndFaxInfo = StockTransferCommand.GetEmailAndFaxInfo(myStockTransfer.DocKey, myDBSetting);
			// The same event args go to the form-level script and then to the document's script,
			// so either can change them before they are stored in Tag.
			var ev = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
			myScriptObject.RunMethod("BeforePreviewDocument", new Type[]{ev.GetType()}, new object[]{ev});
			myStockTransfer.ScriptObject.RunMethod("BeforePreviewDocument", new Type[]{ev.GetType()}, new object[]{ev});
			reportInfo.Tag = ev;
			ReportTool.PreviewReport("Stock Transfer Document", myStockTransfer.Command.GetReportDataSource(myStockTransfer.DocKey), myDBSetting, e.DefaultReport, false
				, myStockTransfer.Command.ReportOption, reportInfo);
		}
		
		/// <summary>
		/// Prints directly under the print rights, without the check callbacks or script hook used
		/// by preview.
		/// </summary>
		private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			if(!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PRINT", this)) return;
			if(SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				myStockTransfer.PrintCount > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_PRINT", this, Localizer.GetString(CYDETOR.TelroNex.BaseStringId.Caption_PrintedDocPrint))) return;

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockTransferString.StockTransfer, myStockTransfer.DocNo), "STK_XFER_DOC_REPORT_PRINT", "STK_XFER_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "ST";
			reportInfo.DocKey = myStockTransfer.DocKey;
			reportInfo.UpdatePrintCountTableName = "XFER";
			reportInfo.EmailAndFaxInfo = StockTransferCommand.GetEmailAndFaxInfo(myStockTransfer.DocKey, myDBSetting);
			
			ReportTool.PrintReport("Stock Transfer Document", myStockTransfer.Command.GetReportDataSource(myStockTransfer.DocKey), myDBSetting, e.DefaultReport, myStockTransfer.Command.ReportOption, reportInfo);
		}
				
		#region Methods
		#region splitterControl1_SplitterMoved
		private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e) {
			// The panel height is remembered and saved only while the splitter is shown.
			if(splitterControl1.Visible) {
				myInstantInfoHeight = panelBottom.Height;
				SaveLocalSetting();
			}
		}
		#endregion
		#region txtEdtStockTransferNo_Validated
		private void txtEdtStockTransferNo_Validated(object sender, EventArgs e) {
			SetWindowCaption();
		}
		#endregion
		#region scanBarcodeControl1_OnBarCodeInput
		/// <summary>
		/// A scanned barcode first tries to merge into an existing row when automatic merging is
		/// on; otherwise it adds a row and fills it from the scan.
		/// </summary>
		private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e) {
			if(myStockTransfer == null) return;

			bool itemMerge = false;
			if(myIsAutomaticMergeSameItemCode) {
				itemMerge = InvoicingHelper.PerformScanBarcodeItemMerge(e, myStockTransfer.DataTableDetail);
			}
			
			if(!itemMerge) {
				int detailCount = myStockTransfer.DataTableDetail.Rows.Count;
				sbtnAddDTL.PerformClick();
				// An unchanged row count means the add was refused, so there is no new row to
				// fill.
				if(myStockTransfer.DataTableDetail.Rows.Count == detailCount) return;
                // Only fields present in the scan are written, item code first, each through the
                // grid so its cell-changed handling runs.
                if(e.ItemCode != null) { 
                    gridViewStockDetail.SetFocusedRowCellValue(colItemCode, e.ItemCode.ToString()); 
                }
                if(e.UOM != null) { 
                    gridViewStockDetail.SetFocusedRowCellValue(colUOM, e.UOM.ToString()); 
                }
				if(e.BatchNo != null) { 
                    gridViewStockDetail.SetFocusedRowCellValue(colBatchNo, e.BatchNo.ToString()); 
                }
				if(e.Qty != null) { 
                    gridViewStockDetail.SetFocusedRowCellValue(colQty, (decimal)e.Qty); 
                }
				if(e.UnitPrice != null) { 
                    gridViewStockDetail.SetFocusedRowCellValue(colUnitCost, (decimal)e.UnitPrice); 
                }
				if(e.SubTotal != null) { 
                    gridViewStockDetail.SetFocusedRowCellValue(colSubTotal, (decimal)e.SubTotal); 
                }
			}			
		}
		#endregion
		#region iEditRemark1MRU_ItemClick
		private void iEditRemark1MRU_ItemClick(object sender, ItemClickEventArgs e) {
			myMRUHelperForRemark1.EditMRUItems();
		}
		#endregion
		#region iEditRemark2MRU_ItemClick
		private void iEditRemark2MRU_ItemClick(object sender, ItemClickEventArgs e) {
			myMRUHelperForRemark2.EditMRUItems();
		}
		#endregion
		#region iEditRemark3MRU_ItemClick
		private void iEditRemark3MRU_ItemClick(object sender, ItemClickEventArgs e) {
			myMRUHelperForRemark3.EditMRUItems();
		}
		#endregion
		#region iEditRemark4MRU_ItemClick
		private void iEditRemark4MRU_ItemClick(object sender, ItemClickEventArgs e) {
			myMRUHelperForRemark4.EditMRUItems();
		}
		#endregion
		#region txtEdtStockTransferNo_KeyDown
		private void txtEdtStockTransferNo_KeyDown(object sender, KeyEventArgs e) {
			// Ctrl+Down or F4 opens the number-format lookup, but only when that lookup is
			// visible.
			if((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4) {
				if(luEdtDocNoFormat.Visible) {
					luEdtDocNoFormat.ShowPopup();
					luEdtDocNoFormat.Focus();
					e.Handled = true;
				}
			}
		}
		#endregion
		#region gridViewStockDetail_CellValueChanged
		private void gridViewStockDetail_CellValueChanged(object sender, CellValueChangedEventArgs e) {			
			if(e.Column == colItemCode && e.Value != null) {
				// Whenever an item code is entered, the serial-number button is shown or hidden to
				// match it.
				ToggleSerialNumberButtonVisibility(e.Value.ToString());
			}
		}
		#endregion
		#region FormStockTransferEntry_VisibleChanged
		private void FormStockTransferEntry_VisibleChanged(object sender, EventArgs e) {
			// Runs only when the form becomes visible; hiding it does nothing.
			if(Visible) {
				AdjustBottomButtons();
				FormShowEventArgs ev = new FormShowEventArgs(this, myStockTransfer);				
				myScriptObject.RunMethod("OnFormShow", new Type[]{ev.GetType()}, new object[]{ev});
				myStockTransfer.ScriptObject.RunMethod("OnFormShow", new Type[]{ev.GetType()}, new object[]{ev});
			}
		}
		#endregion
		#region CheckBeforePrint/Export
		/// <summary>
		/// Print is refused if the preview script cleared AllowPrint, or if the printed-document
		/// option is on, the stored print count is above zero and the user lacks the printed-print
		/// right.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo) {
			if(!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint) return false;
			if(SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", reportInfo.DocKey) > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_PRINT", this, Localizer.GetString(CYDETOR.TelroNex.BaseStringId.Caption_PrintedDocPrint))) return false;
			return true;
		}
		private bool CheckBeforeExport(ReportInfo reportInfo) {
			// Same rule as CheckBeforePrint, using AllowExport and the printed-export right.
			if(!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport) return false;
			if(SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", reportInfo.DocKey) > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_EXPORT", this, Localizer.GetString(CYDETOR.TelroNex.BaseStringId.Caption_PrintedDocExport))) return false;
			return true;
		}
		#endregion
		#region dateEdtDate_EditValueChanged
		private void dateEdtDate_EditValueChanged(object sender, EventArgs e) {
			// Without a command the flag keeps its previous value.
			if (myStockTransfer.Command != null)
				myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < myStockTransfer.Command.myFiscalYear.FiscalYearStartDate;
		}
		#endregion
		#region DisableAutoSave/EnableAutoSave/IsAutoSaveDisabled
		/// <summary>
		/// A counter allows nesting: two Disable calls and one Enable still leave auto-save
		/// disabled.
		/// </summary>
		private void DisableAutoSave() {
			myDisableAutoSaveCounter++;
		}
		private void EnableAutoSave() {
			// The counter never drops below zero, so extra Enable calls are harmless.
			if(myDisableAutoSaveCounter > 0)
				myDisableAutoSaveCounter--;
		}
		private bool IsAutoSaveDisabled() {
			return myDisableAutoSaveCounter > 0;
		}
		#endregion
		#region dateEdtDate_Validating
		private void dateEdtDate_Validating(object sender, CancelEventArgs e) {
			if(myStockTransfer.Command == null) return;

			DateEdit txtEditor = sender as DateEdit;
			
			FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
			// An out-of-range date cancels validation, and the error text shows the allowed range
			// when one exists.
			if(!fy.IsValidTransactionDate(txtEditor.DateTime)) {
				DateTime dateFrom, dateTo;
				if(fy.GetValidTransactionDateRange(out dateFrom, out dateTo)) {
					txtEditor.ErrorText = Localizer.GetString(InvoicingStringId.InvalidTransactionDatePrompt,
						myStockTransfer.Command.GeneralSetting.FormatDate(dateFrom), myStockTransfer.Command.GeneralSetting.FormatDate(dateTo));
				} else {
					txtEditor.ErrorText = Localizer.GetString(InvoicingStringId.NoValidTransactionDate);
				}
				e.Cancel = true;
				// Records the outcome so other code can tell whether the last date check passed.
				myLastValidationSuccess = false;
			} else {
				myLastValidationSuccess = true;
			}
		}
		#endregion
		#region gridViewStockDetail_ValidatingEditor
		private void gridViewStockDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e) {
			if(sender == null) return;
            // Empty values pass without any check.
            if(e.Value == null || e.Value == DBNull.Value) return;
			GridView gridView = sender as GridView;

			// The flag stays set while lookups and dialogs may run, and the finally clears it on
			// every path, including the early returns.
			mySkipExecuteFormActivated = true;
			try {
                if(gridView.FocusedColumn.FieldName == "ItemCode") {
					// Partial matching applies only when item codes are typed into a text cell
					// rather than picked from a lookup.
					if(myUseLookupEditToInputItemCode == false && e.Value.ToString().Length > 0) {						
						if(!FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString())) {
							DataTable dt = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
							// Zero matches shows an error and rejects the value; one match
							// replaces the typed text with the full code.
							if(dt == null || dt.Rows.Count == 0) {
								e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
								AppMessage.ShowErrorMessage(e.ErrorText);
								e.Valid = false;
								return;
							} else if(dt.Rows.Count == 1) {
                                e.Value = dt.Rows[0]["ItemCode"].ToString();
							} else if(dt.Rows.Count > 1) {
								// Several matches open a picker; cancelling rejects the value with
								// error text but no message box.
								using(FormPartialMatchItemCode f = new FormPartialMatchItemCode(myDBSetting, dt, e.Value.ToString(), true)) {
									if(f.ShowDialog() == DialogResult.OK) {
										e.Value = f.SelectedItemCode;
									} else {
										e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
										e.Valid = false;
										return;
									}
								}
							}
						}
					}
				}								
			}
			finally {
				mySkipExecuteFormActivated = false;
			}
		}
		#endregion
		
		#region barItemCopyAsTabDelimitedText_ItemClick
		private void barItemCopyAsTabDelimitedText_ItemClick(object sender, ItemClickEventArgs e) {
			// The pending grid edit is committed first so the copied text includes it; if it
			// cannot be committed, nothing is copied.
			if(!EndGridEdit()) return;
			ClipboardHelper.SetDataObject(myStockTransfer.ExportAsTabDelimiterText());
			AppMessage.ShowInformationMessage(Localizer.GetString(StockTransferStringId.InfoMessage_SwitchToExcelToPaste));
		}
		#endregion
		#region timer2_Tick
		private void timer2_Tick(object sender, EventArgs e) {
			// Acts as a one-shot: the timer stops on its first tick, then disposes the item search
			// form if one exists.
			timer2.Stop();
			if(myFormItemSearch != null) {
				myFormItemSearch.Dispose();
				myFormItemSearch = null;
			}
		}
		#endregion
		#region Dispose
		protected override void Dispose(bool disposing) {
			// Lookup handlers are unlinked at most once, guarded by the flag, whether or not
			// disposing is true.
			if(!myHasUnlinkLookupEditEventHandlers) {
				UnlinkLookupEditEventHandlers();
				myHasUnlinkLookupEditEventHandlers = true;
			}
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#endregion		
	}
}
