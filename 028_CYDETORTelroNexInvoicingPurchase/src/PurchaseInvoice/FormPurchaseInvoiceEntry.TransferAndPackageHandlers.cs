/*
 * Handles the toolbar, button and grid events of the purchase invoice entry form, acting on the
 * shared myPurchaseInvoice document and the gvDetail grid. Transfer, print, cancel and edit
 * actions first check access rights, and sometimes module or printed-document options, then call
 * into the document or open a dialog. Detail-changing actions either commit the pending grid edit
 * through EndGridEdit or UpdateCurrentRow, or run through ExecuteWithPauseUndo. Barcode input and
 * grid validation fill or correct detail rows. Focus-change handlers recompute which detail
 * buttons are enabled, so several actions re-fire gvDetail_FocusedRowChanged afterwards to refresh
 * that state.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
	public partial class FormPurchaseInvoiceEntry : XtraForm
	{
		/// <summary>
		/// Opens the transfer dialog with request-for-quotation as the source. The dialog's result
		/// is not inspected here.
		/// </summary>
		private void barBtnTransferFromRQ_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// A false return from EndGridEdit means the pending grid edit could not be committed,
			// so the transfer is abandoned before the dialog can see a half-edited row.
			if (!EndGridEdit())
				return;

			// The access right is checked only when this is not the express edition and either
			// POSStock is disabled or Purchase is enabled. For example, with POSStock enabled and
			// Purchase disabled, the condition is false and the dialog opens without a rights
			// check.
			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has &&
				(!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable ||
				ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable))
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_XFER_RQ", this))
					return;
			}

			// Passes the invoice's full- and partial-transfer event argument classes as Type
			// values, so the shared transfer dialog raises the invoice-specific argument types.
			using (FormPurchaseDocumentTransfer dlg = new FormPurchaseDocumentTransfer(myDBSetting, myPurchaseInvoice,
				TransferFrom.RequestForQuotation,
				typeof(FormPurchaseInvoiceFullTransferEventArgs), typeof(FormPurchaseInvoicePartialTransferEventArgs)))
			{
				dlg.ShowDialog(this);
			}

		}

		/// <summary>
		/// Same flow as the request-for-quotation transfer, but with purchase order as the source
		/// and its own access right.
		/// </summary>
		private void barBtnTransferFromPO_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;

			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has &&
				(!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable ||
				ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable))
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_XFER_PO", this))
					return;
			}

			using (FormPurchaseDocumentTransfer dlg = new FormPurchaseDocumentTransfer(myDBSetting, myPurchaseInvoice,
				TransferFrom.PurchaseOrder,
				typeof(FormPurchaseInvoiceFullTransferEventArgs), typeof(FormPurchaseInvoicePartialTransferEventArgs)))
			{
				dlg.ShowDialog(this);
			}

		}

		/// <summary>
		/// Same flow again, with goods receive note as the source and its own access right.
		/// </summary>
		private void barBtnTransferFromGR_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;

			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has &&
				(!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable ||
				ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable))
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_XFER_GR", this))
					return;
			}

			using(FormPurchaseDocumentTransfer dlg = new FormPurchaseDocumentTransfer(myDBSetting, myPurchaseInvoice,
					TransferFrom.GoodsReceiveNote,
                    typeof(FormPurchaseInvoiceFullTransferEventArgs), typeof(FormPurchaseInvoicePartialTransferEventArgs)))
			{
				dlg.ShowDialog(this);
			}
		}

		private void sbtnFindCreditor_Click(object sender, EventArgs e)
		{
			string creditorCode = CYDETOR.TelroNex.ARAP.Creditor.FormFindCreditor.ShowFindCreditorDialog(myDBSetting);
			// Only a non-blank code replaces the creditor; a null or whitespace-only result, as
			// from a cancelled search, leaves the current creditor unchanged.
			if (creditorCode != null && creditorCode.Trim().Length > 0)
				lookUpEditCreditorCode.EditValue = creditorCode;
		}

		private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DOC_REPORT_PREVIEW", this))
                return;
            // The second right applies only when printed-document rights are enabled and the
            // invoice has been printed at least once. With PrintCount 0, only the general preview
            // right is checked.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                   myPurchaseInvoice.PrintCount > 0 &&
                   !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Previewing)))
                return;

			// The print and export right names travel with the report, and the two check-before
			// handlers are attached so that printing or exporting from the preview window is gated
			// again.
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseInvoiceString.PurchaseInvoice, myPurchaseInvoice.DocNo), "INV_PURCHASE_PI_DOC_REPORT_PRINT", "INV_PURCHASE_PI_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "PI";
			reportInfo.DocKey = myPurchaseInvoice.DocKey;
			reportInfo.UpdatePrintCountTableName = "PI";
			reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myPurchaseInvoice.DocKey, "PI", false, myDBSetting);
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

			// The form's script runs first and the document's script second, both on the same
			// argument object, so the second script sees any changes the first one made. The
			// object is then carried to the preview in Tag.
			BeforePreviewDocumentEventArgs docEventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
			myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { docEventArgs.GetType() }, new object[] { docEventArgs });
			myPurchaseInvoice.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { docEventArgs.GetType() }, new object[] { docEventArgs });

			reportInfo.Tag = docEventArgs;

			// The data source is built for this single DocKey, so the preview shows only the
			// current invoice.
			ReportTool.PreviewReport(this.btnPreview.ReportType, myPurchaseInvoiceListingReport.GetReportDataSource(myPurchaseInvoice.DocKey), myDBSetting, e.DefaultReport, true, myPurchaseInvoiceCommand.ReportOption, reportInfo);
		}

		private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
            // Uses the same rights gating as preview. The print path builds a smaller ReportInfo
            // with no email or fax info, no script hooks and no check-before handlers.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DOC_REPORT_PRINT", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                   myPurchaseInvoice.PrintCount > 0 &&
                   !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Printing)))
                return;

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseInvoiceString.PurchaseInvoice, myPurchaseInvoice.DocNo), "INV_PURCHASE_PI_DOC_REPORT_PRINT", "INV_PURCHASE_PI_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "PI";
			reportInfo.DocKey = myPurchaseInvoice.DocKey;
			reportInfo.UpdatePrintCountTableName = "PI";
			ReportTool.PrintReport(this.btnPrint.ReportType, myPurchaseInvoiceListingReport.GetReportDataSource(myPurchaseInvoice.DocKey), myDBSetting, e.DefaultReport, myPurchaseInvoiceCommand.ReportOption, reportInfo);
		}

		private void barButtonItem18_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Payment is opened only with the AP payment right; the form itself does no further
			// checks here.
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_PMT_OPEN", this))
				return;
			myPurchaseInvoice.DoPayment();
		}

		private void barSubItem7_Popup(object sender, EventArgs e)
		{
			// Disables the payment entry when there is no creditor or the net total is zero. For
			// example, an invoice with creditor set but NetTotal 0 cannot start a payment.
			if ((string)myPurchaseInvoice.CreditorCode == string.Empty ||
				(decimal)myPurchaseInvoice.NetTotal == decimal.Zero)
			{
				barButtonItem18.Enabled = false;
				return;
			}
			else
				barButtonItem18.Enabled = true;
		}


		private void lookUpEditCurrency_EditValueChanged(object sender, EventArgs e)
		{
			// Validates the currency immediately, while EndDocumentEdit is queued with BeginInvoke
			// so it runs after the current editor event has finished.
			lookUpEditCurrency.DoValidate();
			BeginInvoke(new EndDocumentEditMethodInvoker(this.EndDocumentEdit));
		}

		private void textEditDocNo_Validated(object sender, EventArgs e)
		{
			// Keeps the window caption in step with the document number.
			WindowCaptionAdjustment();
		}

		private void sbtnPackage_Click(object sender, EventArgs e)
		{
			using (Stock.ItemPackage.FormItemPackageSearch formItemPackageSearch = new CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageSearch(myDBSetting, false, true))
			{
				// Only the first selected package key is used.
				if (formItemPackageSearch.ShowDialog() == DialogResult.OK)
				{
						PurchaseInvoiceDetail addedPurchaseInvoiceDetail = myPurchaseInvoice.AddPackage(formItemPackageSearch.SelectedDocKeys[0]);
						// A package quantity of 0 leaves the quantity that AddPackage set. A null
						// result from AddPackage also skips the override.
						if (formItemPackageSearch.ItemPackageQuantity != 0 && addedPurchaseInvoiceDetail != null)
						{
							addedPurchaseInvoiceDetail.Qty = formItemPackageSearch.ItemPackageQuantity;
						}
					// Re-fires the detail focus handler with the unchanged row handle so that
					// button states and filters reflect the new rows.
					gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
				}
			}
		}

		/// <summary>
		/// Focus handler for the package sub-grid. It refreshes filters, editability, the tax-type
		/// lock, the serial number button and button states, in the same manner as
		/// gvDetail_FocusedRowChanged.
		/// </summary>
		private void gridViewPackage_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			if (myPurchaseInvoice == null)
				return;

			GridView gridView = sender as GridView;
			if (gridView == null)
				return;

            FilterItemBatchAndUOM(gridView);

			GridViewHelper.HandlePackageGridColumnEditable(gridView, e,
				myPurchaseInvoice, SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy);

			// When tax type is not allowed, both the form-level column and the package view's own
			// TaxType column are locked, because the editability helper above may have enabled
			// them.
			if (!myIsAllowRunTaxType)
			{
				colTaxType.OptionsColumn.AllowEdit = false;
				gridView.Columns["TaxType"].OptionsColumn.AllowEdit = false;
			}

			ReloadInquiryUserControl();

			DataRow currentDataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
			if (currentDataRow != null)
			{
				// An empty item code is passed when no row is focused, so the serial number button
				// state is still set.
				this.ToggleSerialNumberButtonVisibility(currentDataRow["ItemCode"].ToString());
			}
			else
			{
				this.ToggleSerialNumberButtonVisibility("");
			}

			bool isViewMode = (myPurchaseInvoice.Action == Action.View);
			bool detailRecordExist = gvDetail.RowCount > 0;
			sbtnInsertBefore.Enabled = detailRecordExist && !isViewMode;
			sbtnDeleteDTL.Enabled = detailRecordExist && !isViewMode;
			sbtnUp.Enabled = detailRecordExist && !isViewMode;
			sbtnDown.Enabled = detailRecordExist && !isViewMode;
			// Both operands are bool, so the non-short-circuit & gives the same result as &&.
			sbtnSelectAll.Enabled = !isViewMode & detailRecordExist;
			// Indent, font style, discount and group total are always disabled while a package row
			// is focused; the detail focus handler enables them again.
			sbtnLeftIndent.Enabled = false;
			sbtnRightIndent.Enabled = false;
			sbtnFontStyle.Enabled = false;
			sbtnDiscount.Enabled = false;
			sbtnGroupTotal.Enabled = false;
		}

		private void gridViewPackage_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			// Batch and UOM lists are refiltered on column change as well as on row change.
			FilterItemBatchAndUOM(sender as GridView);
		}

		private void gridViewPackage_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (sender == null)
				return;
			if (!(sender is GridView))
				return;

			GridView gridView = sender as GridView;
			if (gridView != null)
			{
				DataRow currentDataRow = gridView.GetDataRow(e.RowHandle);
				// For columns listed in myDisplayColumnsHashTable, the cell shows the raw row
				// value's ToString() instead of the grid's formatted text.
				if (currentDataRow != null && myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName))
				{
					e.DisplayText = currentDataRow[e.Column.FieldName].ToString();
				}
			}
		}

		private void simpleButtonNewSubTotalRow_Click(object sender, EventArgs e)
		{
			// Subtotal insertion runs through ExecuteWithPauseUndo, as the other row-structure
			// changes in this class do.
			ExecuteWithPauseUndo(new MethodInvoker(this.NewSubTotalRow));
		}

		private void btnCancelDoc_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_CANCEL", this))
				return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                   myPurchaseInvoice.PrintCount > 0 &&
                   !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_CANCEL", this))
                return;

			string message;
			// The same button toggles state, so the confirmation text is chosen by the current
			// Cancelled flag.
			if (myPurchaseInvoice.Cancelled)
				message = Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_UncanceledPurchaseInvoice, myPurchaseInvoice.DocNo);
			else
				message = Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_CancelPurchaseInvoice, myPurchaseInvoice.DocNo);

			if (AppMessage.ShowConfirmMessage(this, message))
			{
				try
				{
					// Auto-save stays off for the duration of the cancel or uncancel. The inner
					// finally turns it back on even when the operation throws.
					DisableAutoSave();

					try
					{
						if (myPurchaseInvoice.Cancelled)
						{
							myPurchaseInvoice.UncancelDocument(myUserAuthentication.LoginUserID);
							Activity.Log(myDBSetting, "PI", myPurchaseInvoice.DocKey, 0, Localizer.GetString(PurchaseInvoiceString.UncancelPurchaseInvoice, myUserAuthentication.LoginUserID, myPurchaseInvoice.DocNo.ToString()));
						}
						else
						{
							myPurchaseInvoice.CancelDocument(myUserAuthentication.LoginUserID);
							Activity.Log(myDBSetting, "PI", myPurchaseInvoice.DocKey, 0, Localizer.GetString(PurchaseInvoiceString.CancelPurchaseInvoice, myUserAuthentication.LoginUserID, myPurchaseInvoice.DocNo.ToString()));
						}
					}
					finally
					{
						EnableAutoSave();
					}

					// Undo history for master, detail and package records is cleared only after
					// the state change succeeds. Each catch returns before this, and before the
					// footer, button and caption refresh.
					myMasterRecordUndo.Reset();
					myDetailRecordUndo.Reset();
					myPackageDetailRecordUndo.Reset();
				}
				catch(DBConcurrencyException)
				{
					// A concurrency conflict is handed to the shared helper with the document type
					// and key.
					DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "PI", myPurchaseInvoice.DocKey);
					return;
				}
				catch(CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.APInvoiceKnockOffOverFlowException)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_APInvoiceKnockedOff, myPurchaseInvoice.DocNo));
					return;
				}
				catch(AppException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
					return;
				}

				FooterAdjustment();
				ButtonAdjustment();
				WindowCaptionAdjustment();
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// When the save fails, DialogResult is reset to None so the modal form stays open
			// instead of closing with the button's result.
			if (Save(SaveDocumentAction.Close))
				CheckContinueToNewDocument();
			else
				DialogResult = DialogResult.None;
		}

		private void CheckContinueToNewDocument()
		{
			// Save-and-new applies only when the checkbox is both checked and visible.
			if (chkedtSaveNew.Checked && chkedtSaveNew.Visible)
			{
				PurchaseInvoice purchaseInvoice = myPurchaseInvoiceCommand.AddNew();
				// A null result from AddNew closes the form instead of leaving it on the saved
				// document.
				if (purchaseInvoice != null)
				{
					SetPurchaseInvoice(purchaseInvoice);
					FocusFirstControl();
				}
				else
					Close();
			}
			else
				Close();
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                   myPurchaseInvoice.PrintCount > 0 &&
                   !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Editing)))
                return;

			if (myPurchaseInvoice.ToDocType.ToString().Length > 0)
			{
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
				{
					if (!SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy.CanEditTransferredDocuments)
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ItemsAreTransferedToOtherDocument));
						return;
					}
				}
				else
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.ItemsAreTransferedToOtherDocument)))
						return;
				}
			}

			try
			{
				// If Edit throws AppException, the caption, buttons, edit mode and activity log
				// are all skipped and only the error is shown.
				myPurchaseInvoice.Edit();
				WindowCaptionAdjustment();
				ButtonAdjustment();
				SetCreditorCodeEditable();
				SwitchToEditMode();

				// Re-fires the detail focus handler so that the row buttons, which are disabled in
				// view mode, become enabled for editing.
				gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));

				Activity.Log(myDBSetting, "PI", myPurchaseInvoice.DocKey, 0, Localizer.GetString(PurchaseInvoiceString.EditedPurchaseInvoice, myUserAuthentication.LoginUserID, myPurchaseInvoice.DocNo.ToString()));
			}
			catch(AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void scanBarcodeControl1_OnBarCodeInput(object sender, Stock.BarCodeInputEventArgs e)
		{
			if (myPurchaseInvoice == null)
				return;

			// A scanned package code adds the whole package, selects the row with the returned
			// detail's Seq, and applies the scanned quantity to it.
			if (e.ItemPackageCode.HasValue)
			{
				PurchaseInvoiceDetail addedPurchaseInvoiceDetail = myPurchaseInvoice.AddPackage(e.ItemPackageCode.ToString());
				if (addedPurchaseInvoiceDetail != null)
				{
					GridViewUtils.SelectRowBySeq(gvDetail, addedPurchaseInvoiceDetail.Seq);
					DataRow editingDataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
					if (editingDataRow != null)
					{
						if (e.Qty.HasValue)
							editingDataRow["Qty"] = (decimal)e.Qty;
					}
				}
			}
			else
			{
				bool hasMergedItem = false;
				// With automatic merge on, a scan that matches an existing line is merged into it,
				// and no new row is added.
				if (myPurchaseInvoice.PurchaseInvoiceCommand.IsAutomaticMergeSameItemCode)
					hasMergedItem = InvoicingHelper.PerformScanBarcodeItemMerge(e, myPurchaseInvoice.DataTableDetail);

				if (!hasMergedItem)
				{
					// Clicking the add button runs sbtnAddDTL_Click. The row that is focused
					// afterwards is the one filled, and only the fields present in the scan are
					// written.
					sbtnAddDTL.PerformClick();
					DataRow editingDataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
					if (editingDataRow != null)
					{
						if (e.ItemCode.HasValue)
							editingDataRow["ItemCode"] = e.ItemCode.ToString();
						if (e.UOM.HasValue)
							editingDataRow["UOM"] = e.UOM.ToString();
						if (e.BatchNo.HasValue)
							editingDataRow["BatchNo"] = e.BatchNo.ToString();
						if (e.UnitPrice.HasValue)
							editingDataRow["UnitPrice"] = (decimal)e.UnitPrice;
						if (e.Qty.HasValue)
							editingDataRow["Qty"] = (decimal)e.Qty;
						if (e.Discount.HasValue)
							editingDataRow["Discount"] = e.Discount.ToString();
						if (e.SubTotal.HasValue)
							editingDataRow["SubTotal"] = (decimal)e.SubTotal;
					}
				}
			}
		}

		private void gvDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			if (sender == null)
				return;

			// Empty and DBNull values are not validated here.
			if (e.Value == null || e.Value == DBNull.Value)
				return;

			GridView gridView = sender as GridView;

			// Handle the case when user input discount at grid, pop out error dialogbox, click OK, 
			// will cause grid to loss focus, and form comes to front - GridView_FocusedChanged event
			// will trigger Filter event, which run query and data to return lesser records cause 
			// Grid cannot find errorous cell - and result in exception
			mySkipExecuteFormActivated = true;
			try
			{
				if (gridView.FocusedColumn.FieldName == "Discount")
				{
					try
					{
						// The discount is applied to 0 only to test whether the expression parses.
						// The result is discarded, and a parse AppException becomes the cell's
						// error text.
						CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
					}
					catch (AppException ex)
					{
						e.ErrorText = ex.Message;
						e.Valid = false;

						return;
					}
				}
				else if (gridView.FocusedColumn.FieldName == "ItemCode")
				{
					// Partial matching runs only when item codes are typed rather than picked from
					// a lookup, the text is non-empty, and it is not already a valid active code.
					// No match is an error, a single match replaces the value, and several matches
					// open a picker whose cancel is also an error.
					if (!myUseLookupEditToInputItemCode && e.Value.ToString().Length > 0 && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
					{
						DataTable matchItemCodeDT = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
						if (matchItemCodeDT == null || matchItemCodeDT.Rows.Count == 0)
						{
							e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
							AppMessage.ShowErrorMessage(e.ErrorText);
							e.Valid = false;
						}
						else if (matchItemCodeDT.Rows.Count == 1)
						{
							e.Value = matchItemCodeDT.Rows[0]["ItemCode"].ToString();
						}
						else
						{
							using (FormPartialMatchItemCode dlg = new FormPartialMatchItemCode(myDBSetting, matchItemCodeDT, e.Value.ToString(), true))
							{
								if (dlg.ShowDialog() == DialogResult.OK)
									e.Value = dlg.SelectedItemCode;
								else
								{
									e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
									e.Valid = false;
								}
							}
						}
					}
				}
			}
			finally
			{
				// Cleared in finally so that form activation handling resumes whichever branch
				// returned or threw.
				mySkipExecuteFormActivated = false;
			}
		}

	    
		private void sbtnAddDTL_Click(object sender, EventArgs e)
		{
			// Commits the row currently being edited before the new detail row is added.
			gridControlDetail.MainView.UpdateCurrentRow();
			ExecuteWithPauseUndo(new MethodInvoker(this.AddNewDetail));
		}

		private void sbtnDeleteDTL_Click(object sender, EventArgs e)
		{
			// Deletion runs through ExecuteWithPauseUndo, as the add and insert actions do.
			ExecuteWithPauseUndo(new MethodInvoker(this.Delete));
		}

		private void simpleButtonInsertDiscountRow_Click(object sender, EventArgs e)
		{
			// Discount-row insertion also runs through ExecuteWithPauseUndo.
			ExecuteWithPauseUndo(new MethodInvoker(this.InsertDiscountRow));
		}

		private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Ignored during form loading or before a document is bound. A failed EndGridEdit also
			// stops the refresh.
			if (myInFormLoading || myPurchaseInvoice == null)
				return;

			if (!EndGridEdit())
				return;

			FilterItemBatchAndUOM(gvDetail);

			DataRow currentDataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
			if (currentDataRow != null)
			{
				string dtlType = currentDataRow["DtlType"].ToString();
				// Detail types "D" and "V" are discount lines, so the discount button's tooltip
				// switches from adding a line to editing it.
				if (dtlType == "D" ||
					dtlType == "V")
				{
					sbtnDiscount.ToolTip = Localizer.GetString(PurchaseInvoiceStringId.ToolTipEditDiscountLine);
				}
				else
				{
					sbtnDiscount.ToolTip = Localizer.GetString(PurchaseInvoiceStringId.ToolTipAddDiscountLine);
				}
			}

			// The view-level helper is called with null event args, unlike the package handler,
			// which passes its event.
			GridViewHelper.HandleGridColumnEditable(gvDetail, null,
				myPurchaseInvoice, SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy);

			if (!myIsAllowRunTaxType)
			{
				colTaxType.OptionsColumn.AllowEdit = false;
				colDetailTaxType.OptionsColumn.AllowEdit = false;
			}

			ReloadInquiryUserControl();

			if (currentDataRow != null)
			{
				ToggleSerialNumberButtonVisibility(currentDataRow["ItemCode"].ToString());
			}
			else
			{
				ToggleSerialNumberButtonVisibility("");
			}

			bool isViewMode = (myPurchaseInvoice.Action == Action.View);
			bool detailRecordExist = gvDetail.RowCount > 0;
            sbtnInsertBefore.Enabled = detailRecordExist && !isViewMode;
            sbtnDeleteDTL.Enabled = detailRecordExist && !isViewMode;
			sbtnUp.Enabled = detailRecordExist && !isViewMode;
			sbtnDown.Enabled = detailRecordExist && !isViewMode;
			sbtnLeftIndent.Enabled = detailRecordExist && !isViewMode;
			sbtnRightIndent.Enabled = detailRecordExist && !isViewMode;
			sbtnFontStyle.Enabled = detailRecordExist && !isViewMode;
			sbtnDiscount.Enabled = !isViewMode & detailRecordExist;
			sbtnGroupTotal.Enabled = !isViewMode & detailRecordExist;
			sbtnLandedCost.Enabled = !isViewMode & detailRecordExist;
			sbtnSelectAll.Enabled = !isViewMode & detailRecordExist;
			// Range set additionally needs at least one selected row.
			sbtnRangeSet.Enabled = !isViewMode & detailRecordExist & gvDetail.SelectedRowsCount > 0;
		}

		private void sbtnUp_Click(object sender, EventArgs e)
		{
			if (!EndGridEdit())
				return;

			// Gets the expanded child view at relation index 0 for the focused row, or null if
			// none. A focused first child row cannot move up.
			GridView detailView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
			if (detailView != null && detailView.FocusedRowHandle == 0)
				return;

			// With no child view open, the first main row (handle 0) cannot move up.
			if (gvDetail.FocusedRowHandle == 0 && detailView == null)
				return;

			ExecuteWithPauseUndo(new MethodInvoker(this.MoveUpRow));
		
		}
	}
}
