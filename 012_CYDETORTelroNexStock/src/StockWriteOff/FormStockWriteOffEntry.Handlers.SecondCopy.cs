/*
 * Event handlers for the stock write-off entry form. Preview and print first check the user's
 * access rights, and a second right applies once the document has been printed. Each then builds a
 * ReportInfo and hands it and the report data source to ReportTool. Preview also runs the
 * BeforePreviewDocument script hooks and stores their args in ReportInfo.Tag, where
 * CheckBeforePrint and CheckBeforeExport later read them. Barcode scans either merge into an
 * existing detail row or add a row and fill the focused row. Other handlers validate item codes
 * and dates, count auto-save suppression, and unlink lookup handlers once on dispose.
 */
#region Using
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.PrintingExport;
using CYDETOR.TelroNex.PrintingExport.BarAndXtraReport;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.SearchFilter.StockWriteOffSearch;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.ViewInfo;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonQueryData;
using CYDETOR.TelroNex.Controls.TreeListPamameter;
using CYDETOR.TelroNex.CreatorInfo;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.GLWindow;
using CYDETOR.TelroNex.Invoicing.TopInvoicingItems;
using CYDETOR.TelroNex.Invoicing.InvoicingItemPriceLog;
using CYDETOR.TelroNex.Invoicing.InvoicingUDF;
using CYDETOR.TelroNex.Report.Standard;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Stock.StockItemQtyUOMBalance;
using CYDETOR.TelroNex.Stock.StockActivity;
using CYDETOR.TelroNex.StockLoan;
using CYDETOR.TelroNex.StockLoan.StockLoanReturn;
using CYDETOR.TelroNex.StockTake.StockTakeVariance;
using CYDETOR.TelroNex.StockTransfer;
using CYDETOR.TelroNex.XtraForm;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.ScriptPanel;
using CYDETOR.EntityDB;
using CYDETOR.Setting;
using CYDETOR.Utils;
using CYDETOR;
#endregion

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	#region FormStockWriteOffEntry class
	/// <summary>
	/// Summary description for FormStockWriteOffEntry.
	/// </summary>
	public partial class FormStockWriteOffEntry : DevExpress.XtraEditors.XtraForm
	{
		void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			#region Check access right
			// Without the base preview right the handler returns and nothing is previewed.
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PREVIEW", this))
				return;
			// Applies only when the printed-document access policy is on and the document has been
			// printed at least once (PrintCount > 0); the reprint right is then needed as well.
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				myStockWriteOff.PrintCount > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.AccessRight_PrintedDocument_Reprint)))
				return;
			#endregion
			// The print and export right codes are passed in, and "WOFF" names the table used for
			// the print count; the two check callbacks attached below read the args stored in Tag.
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOff, myStockWriteOff.DocNo), "STK_WOFF_DOC_REPORT_PRINT", "STK_WOFF_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "WO";
			reportInfo.DocKey = myStockWriteOff.DocKey;
			reportInfo.UpdatePrintCountTableName = "WOFF";
			reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
			reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
			reportInfo.EmailAndFaxInfo = StockWriteOffCommand.GetEmailAndFaxInfo(myStockWriteOff.DocKey, myDBSetting);

			// The same args object goes first to the form script and then to the document script,
			// so the document script sees any change the form script made. Tag keeps it so the
			// check callbacks can read AllowPrint and AllowExport.
			BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
			myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
			myStockWriteOff.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
			reportInfo.Tag = args;
			ReportTool.PreviewReport("Stock Write Off Document", myStockWriteOff.Command.GetReportDataSource(myStockWriteOff.DocKey), myDBSetting, e.DefaultReport, false, myStockWriteOff.Command.ReportOption, reportInfo);
		}

		void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			#region Check access right
			// Same two-level check as preview, using the print rights instead of the preview and
			// reprint rights.
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PRINT", this))
				return;
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				myStockWriteOff.PrintCount > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_PrintedDocument_Print)))
				return;
			#endregion

			#region Create report info
			// Unlike preview, no check callbacks are attached, no script hook runs and Tag is left
			// unset.
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOff, myStockWriteOff.DocNo), "STK_WOFF_DOC_REPORT_PRINT", "STK_WOFF_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "WO";
			reportInfo.DocKey = myStockWriteOff.DocKey;
			reportInfo.UpdatePrintCountTableName = "WOFF";
			reportInfo.EmailAndFaxInfo = StockWriteOffCommand.GetEmailAndFaxInfo(myStockWriteOff.DocKey, myDBSetting);
			#endregion
			ReportTool.PrintReport("Stock Write Off Document", myStockWriteOff.Command.GetReportDataSource(myStockWriteOff.DocKey), myDBSetting, e.DefaultReport, myStockWriteOff.Command.ReportOption, reportInfo);
		}

		private void splitterControl1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// The bottom panel height is recorded and saved only while the splitter is shown.
			if (splitterControl1.Visible)
			{
				myInstantInfoHeight = panelBottom.Height;
				SaveLocalSetting();
			}
		}

		private void txtEdtStockWriteOffNo_Validated(object sender, System.EventArgs e)
		{
			// Refreshes the window caption after the document number has been edited.
			SetWindowCaption();
		}

		private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
		{
			// Scans are ignored while no document is loaded.
			if (myStockWriteOff == null)
				return;
			
			bool merged = false;
			if (myIsAutomaticMergeSameItemCode)
			{
				// With auto-merge on, the helper may fold the scan into an existing detail row. A
				// new row is added only when it reports no merge.
				merged = Invoicing.InvoicingHelper.PerformScanBarcodeItemMerge(e, myStockWriteOff.DataTableDetail);
			}
			if (!merged)
			{
				// The row count is taken before clicking the add button. If the count is unchanged
				// afterwards, no row was added, and the handler stops so scanned values are not
				// written into whatever row has focus.
				int detailCount = myStockWriteOff.DataTableDetail.Rows.Count;
				sbtnAddDTL.PerformClick();
				if (myStockWriteOff.DataTableDetail.Rows.Count == detailCount)
					return;
				// Values go to the focused row, item code first, then UOM, batch, quantity, cost
				// and subtotal. Fields absent from the scan are left untouched.
				if (e.ItemCode != null)
					gridViewStockDetail.SetFocusedRowCellValue(colItemCode, e.ItemCode.ToString());
				if (e.UOM != null)
					gridViewStockDetail.SetFocusedRowCellValue(colUOM, e.UOM.ToString());
				if (e.BatchNo != null)
					gridViewStockDetail.SetFocusedRowCellValue(colBatchNo, e.BatchNo.ToString());
				// Quantity, unit price and subtotal are cast to decimal before being set.
				if (e.Qty != null)
					gridViewStockDetail.SetFocusedRowCellValue(colQty, (decimal)e.Qty);
				if (e.UnitPrice != null)
					gridViewStockDetail.SetFocusedRowCellValue(colUnitCost, (decimal)e.UnitPrice);
				if (e.SubTotal != null)
					gridViewStockDetail.SetFocusedRowCellValue(colSubTotal, (decimal)e.SubTotal);
			}
		}

		private void iEditRemark1MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Each remark menu item opens the MRU editor of its own helper.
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

		private void txtEdtStockWriteOffNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+Down or F4 opens the document number format lookup, but only when it is
			// visible. Handled keeps the key from reaching the text editor.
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

		private void gridViewStockDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// Only a non-null item code change updates the serial number button; other columns are
			// ignored.
			if (e.Column == colItemCode && e.Value != null)
			{
				ToggleSerialNumberButtonVisibility(e.Value.ToString());
			}
		}

		private void FormStockWriteOffEntry_VisibleChanged(object sender, System.EventArgs e)
		{
			// Runs each time the form becomes visible, not just the first time. Buttons are
			// arranged first, then OnFormShow runs in the form script and then in the document
			// script.
			if (Visible)
			{
				AdjustBottomButtons();

				FormShowEventArgs args = new FormShowEventArgs(this, myStockWriteOff);
				myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
				myStockWriteOff.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
			}
		}

		private bool CheckBeforePrint(ReportInfo reportInfo)
		{
			// Tag must hold the BeforePreviewDocumentEventArgs set by previewButton_Preview. A
			// script that cleared AllowPrint blocks printing. The print count is re-read from the
			// database rather than taken from myStockWriteOff.PrintCount.
			if (!((BeforePreviewDocumentEventArgs)(object)reportInfo.Tag).AllowPrint)
				return false;
			else if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
			CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", reportInfo.DocKey) > 0 &&
			!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_PrintedDocument_Print)))
			return false;
			return true;
		}

		private bool CheckBeforeExport(ReportInfo reportInfo)
		{
			// Same pattern as CheckBeforePrint, using AllowExport and the export right for printed
			// documents.
			if (!((BeforePreviewDocumentEventArgs)(object)reportInfo.Tag).AllowExport)
				return false;
			else if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
			CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", reportInfo.DocKey) > 0 &&
			!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.AccessRight_PrintedDocument_Export)))
			return false;
			return true;
		}

		private void dateEdtDate_EditValueChanged(object sender, System.EventArgs e)
		{
			// The flag is true when the chosen date falls before the fiscal year start date. It is
			// not recalculated while Command is null.
			if (myStockWriteOff.Command != null)
			{
				myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < myStockWriteOff.Command.myFiscalYear.FiscalYearStartDate;
			}
		}

		private void DisableAutoSave()
		{
			// A counter rather than a flag, so nested calls pair up: after two DisableAutoSave
			// calls, two EnableAutoSave calls are needed before IsAutoSaveDisabled returns false.
			myDisableAutoSaveCounter++;
		}

		private void EnableAutoSave()
		{
			// The counter never drops below zero, so an extra EnableAutoSave call does nothing.
			if (myDisableAutoSaveCounter > 0)
				myDisableAutoSaveCounter--;
		}

		private bool IsAutoSaveDisabled()
		{
			return myDisableAutoSaveCounter > 0;
		}

		private void gridViewStockDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			// Null and DBNull values pass through without checks.
			if (sender == null)
				return;
			if (e.Value == null || e.Value == DBNull.Value)
				return;

			GridView grid = sender as GridView;
			// Set while validation may show a message box or the partial-match dialog. The finally
			// block clears it on every exit, including the early returns.
			mySkipExecuteFormActivated = true;
			try
			{
				#region If Not Input By LookUp
				// Applies only to a non-empty item code typed into the grid when the lookup edit
				// is not used for item codes.
				if (grid.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode && e.Value.ToString().Length > 0)
				{
					// A valid, active code is accepted unchanged; otherwise partial matches are
					// looked up.
					if (!Invoicing.FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
					{
						DataTable partialMatchItemCode = Invoicing.FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
						// No match shows an error message and marks the value invalid.
						if (partialMatchItemCode == null || partialMatchItemCode.Rows.Count == 0)
						{
							e.ErrorText = Localizer.GetString(Invoicing.FormPartialMatchItemCodeStringId.NotFound);
							CYDETOR.Application.AppMessage.ShowErrorMessage(e.ErrorText);
							e.Valid = false;
							return;
						}
						else if (partialMatchItemCode.Rows.Count == 1)
						{
							// Exactly one match replaces the typed text with that item code.
							e.Value = partialMatchItemCode.Rows[0]["ItemCode"].ToString();
						}
						else
						{
							// Several matches open a selection dialog. Cancelling it sets the
							// error text but shows no message box.
							using (Invoicing.FormPartialMatchItemCode f = new Invoicing.FormPartialMatchItemCode(myDBSetting, partialMatchItemCode, e.Value.ToString(), true))
							{
								if (f.ShowDialog() == DialogResult.OK)
								{
									e.Value = f.SelectedItemCode;
								}
								else
								{
									e.ErrorText = Localizer.GetString(Invoicing.FormPartialMatchItemCodeStringId.NotFound);
									e.Valid = false;
									return;
								}
							}
						}
					}
				}
				#endregion
			}
			finally
			{
				mySkipExecuteFormActivated = false;
			}
		}

		private void dateEdtDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Date checks are skipped while no command is attached.
			if (myStockWriteOff.Command == null)
				return;

			DateEdit dateEdt = sender as DateEdit;
			FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
			// If the fiscal year can report a valid range, the error names both ends of it;
			// otherwise a start-date-only message is used. Cancel keeps the editor from accepting
			// the date, and myLastValidationSuccess records the outcome either way.
			if (!fiscalYear.IsValidTransactionDate(dateEdt.DateTime))
			{
				DateTime validStartDate;
				DateTime validEndDate;
				if (fiscalYear.GetValidTransactionDateRange(out validStartDate, out validEndDate))
				{
					dateEdt.ErrorText = Localizer.GetString(Invoicing.InvoicingStringId.CannotBeforeStartDateAndAfterEndDate, myStockWriteOff.Command.GeneralSetting.FormatDate(validStartDate), myStockWriteOff.Command.GeneralSetting.FormatDate(validEndDate));
				}
				else
				{
					dateEdt.ErrorText = Localizer.GetString(Invoicing.InvoicingStringId.CannotBeforeStartDate);
				}
				e.Cancel = true;
				myLastValidationSuccess = false;
			}
			else
				myLastValidationSuccess = true;
		}

		private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Any pending grid edit must be committed first; if that fails, nothing is copied.
			if (!EndGridEdit())
				return;
			CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myStockWriteOff.ExportAsTabDelimiterText());
			// After copying, the user is told to switch to Excel to paste.
			AppMessage.ShowInformationMessage(Localizer.GetString(StockWriteOffStringId.InfoMessage_SwitchToExcelToPaste));
		}

		private void timer2_Tick(object sender, EventArgs e)
		{
			// The timer is stopped on its first tick, so it fires once per start. The cached item
			// search form is then disposed and cleared.
			timer2.Stop();
			if (myFormItemSearch != null)
			{
				myFormItemSearch.Dispose();
				myFormItemSearch = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The flag keeps the lookup handlers from being unlinked twice if Dispose runs more
			// than once. Unlinking happens whether or not disposing is true.
			if (!myHasUnlinkLookupEditEventHandlers)
			{
				UnlinkLookupEditEventHandlers();
				myHasUnlinkLookupEditEventHandlers = true;
			}
			// Designer components are disposed only on an explicit dispose, not from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	#endregion

}
