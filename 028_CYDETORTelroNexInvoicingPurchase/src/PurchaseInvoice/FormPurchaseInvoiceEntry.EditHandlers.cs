/*
 * Holds the event handlers of the purchase invoice entry form: toolbar and button clicks, grid
 * mouse and drag-drop, field validation, clipboard copy and paste, and print or export checks.
 * Most edits to the document run through ExecuteWithPauseUndo, which pauses the master, detail and
 * package-detail undo recorders, runs the action, and then resumes them and saves a snapshot. Drop
 * handlers keep the dropped carrier in a form field before calling a parameterless method through
 * that wrapper, and that method reads the field. Saving to the KIV folder uses the counter
 * myInProcessTempDocument to turn away a save that starts while another temp-document call is
 * still running.
 */
#region Using Directives

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.Misc;
using CYDETOR.TelroNex.ARAP;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GeneralMaint;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
	public partial class FormPurchaseInvoiceEntry : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Runs an action so that the undo recorders treat its changes as one step. It does nothing
		/// when no document is loaded. Capture is paused only on recorders that exist, and each is
		/// resumed in the finally block so an error cannot leave it paused. SaveState runs only
		/// when IsPauseCapture reports false after the resume. Only AppException is caught and
		/// shown; other exceptions reach the caller after the cursor and capture are restored.
		/// </summary>
		private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            if (myPurchaseInvoice == null)
                return;

			// Kept so the finally block can put back whatever cursor was showing, not just the
			// default one.
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

            if (myMasterRecordUndo != null)
                myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null)
                myDetailRecordUndo.PauseCapture();
            if (myPackageDetailRecordUndo != null)
                myPackageDetailRecordUndo.PauseCapture();
			try
			{
                sDelegate();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			finally
			{
                if (myMasterRecordUndo != null)
                {
                    myMasterRecordUndo.ResumeCapture();
                    if (!myMasterRecordUndo.IsPauseCapture())
                        myMasterRecordUndo.SaveState();
                }
                if (myDetailRecordUndo != null)
                {
                    myDetailRecordUndo.ResumeCapture();
                    if (!myDetailRecordUndo.IsPauseCapture())
                        myDetailRecordUndo.SaveState();
                }
                if (myPackageDetailRecordUndo != null)
                {
                    myPackageDetailRecordUndo.ResumeCapture();
                    if (!myPackageDetailRecordUndo.IsPauseCapture())
                        myPackageDetailRecordUndo.SaveState();
                }

				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// Gate for printing from the preview. reportInfo.Tag must be a
		/// BeforePreviewDocumentEventArgs, or the cast throws. When the printed-document option is
		/// on, a document with a stored "PI" print count above zero needs the printed-print right.
		/// For example, a count of 0 passes without that check, while a count of 2 without the
		/// right returns false.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
				return false;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", reportInfo.DocKey) > 0)
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Code_NAME_INV_PURCHASE_PI_PRINTED_PRINT)))
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Same gate for exporting, with the printed-export right. It still uses the stored print
		/// count, so only a document that has been printed before needs the extra right.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
				return false;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", reportInfo.DocKey) > 0)
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.Code_NAME_INV_PURCHASE_PI_PRINTED_EXPORT)))
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Runs before a save that is followed by a preview or a print. It reads PrintCount from
		/// the in-memory document instead of the database. SaveAndPreview needs the printed-preview
		/// right, and every other action needs the printed-print right. When the option is off or
		/// the count is zero, it returns true.
		/// </summary>
		private bool CheckPrintedDocument(SaveDocumentAction saveAction)
		{
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				if (myPurchaseInvoice.PrintCount > 0)
				{
					if (saveAction == SaveDocumentAction.SaveAndPreview)
					{
						if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Code_NAME_INV_PURCHASE_PI_PRINTED_PREVIEW)))
							return false;
					}
					else
					{
						if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Code_NAME_INV_PURCHASE_PI_PRINTED_PRINT)))
							return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Adds one to Indent on every selected row, or on the focused row when nothing is
		/// selected; for example, 2 becomes 3. Rows for which GetDataRow gives null are skipped.
		/// </summary>
		private void IncreaseIndent()
		{
			int[] indexes = gvDetail.GetSelectedRows();
			if (indexes == null || indexes.Length == 0)
				indexes = new int[] {gvDetail.FocusedRowHandle};

			// Grid repainting and net-total recalculation are held off for the whole batch. The
			// finally block turns both back on, so an exception does not leave totals frozen.
			gvDetail.BeginUpdate();
			myPurchaseInvoice.DisableCalcNetTotal();

			try
			{
				foreach (int rowHandle in indexes)
				{
					DataRow detailRow = gvDetail.GetDataRow(rowHandle);
					if (detailRow != null)
					{
						detailRow["Indent"] = CYDETOR.Data.Convert.ToInt16(detailRow["Indent"]) + 1;
					}
				}
			}
			finally
			{
				myPurchaseInvoice.EnableCalcNetTotal();
				gvDetail.EndUpdate();
			}
		}

		/// <summary>
		/// Removes one level of Indent from the selected rows, or from the focused row when none
		/// are selected.
		/// </summary>
		private void DecreaseIndent()
		{
			int[] indexes = gvDetail.GetSelectedRows();
			if (indexes == null || indexes.Length == 0)
				indexes = new int[] {gvDetail.FocusedRowHandle};

			gvDetail.BeginUpdate();
			myPurchaseInvoice.DisableCalcNetTotal();

			try
			{
				foreach (int rowHandle in indexes)
				{
					DataRow detailRow = gvDetail.GetDataRow(rowHandle);
					if (detailRow != null)
					{
						int indent = CYDETOR.Data.Convert.ToInt16(detailRow["Indent"]);
						// For example, 3 becomes 2. An indent of 1 or lower is stored as DBNull
						// rather than 0, so the top level is kept as "no indent".
						if (indent > 1)
							detailRow["Indent"] = indent - 1;
						else
							detailRow["Indent"] = DBNull.Value;
					}
				}
			}
			finally
			{
				myPurchaseInvoice.EnableCalcNetTotal();
				gvDetail.EndUpdate();
			}
		}


        /// <summary>
        /// Commits any pending editor input first and gives up if that fails. mySaveInKIV is set
        /// only when the temp save reports success. An AppException is shown to the user and turned
        /// into false.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason)
        {
            if (!EndDocumentEdit())
            {
                return false;
            }
            try
            {                
                bool result = SaveTempDocument(saveReason);
                if (result)
                    mySaveInKIV = true;
                return result;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        #region Temp Document

        /// <summary>
        /// Returns false without saving while the counter shows another temp-document call in
        /// progress. The counter is raised inside lock(this) and lowered in the finally block, so a
        /// failing save still releases it. Exceptions from the document's save pass through to the
        /// caller.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
                return false;

            lock (this)
            {
                myInProcessTempDocument += 1;
                try
                {
                    myPurchaseInvoice.SaveToKIVFolder(saveReason);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument -= 1;
                }
            }
            return true;
        }

        /// <summary>
        /// Raises the same counter while the temp copy is deleted, so a SaveTempDocument call made
        /// meanwhile returns false. This method does not check the counter itself.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument += 1;
                try
                {
                    TempDocument.Delete(myDBSetting, myPurchaseInvoice.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument -= 1;
                }
            }
        }
        #endregion

		private void gvDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			if (myPurchaseInvoice != null)
			{
				bool isView = myPurchaseInvoice.Action == Action.View;
				// Range set needs both an editable document and at least one selected detail row.
				sbtnRangeSet.Enabled = (!isView) && (gvDetail.SelectedRowsCount > 0);
			}
		}
		
		private void simpleButtonLandedCost_Click(object sender, EventArgs e)
		{
			// Landed cost is applied through the wrapper, so all the rows it changes become a
			// single undo state.
			ExecuteWithPauseUndo(new MethodInvoker(this.ApplyLandedCost));
		}

		private void sbtnSelectAll_Click(object sender, EventArgs e)
		{
			// If the focused row has a package detail view at level 0 and item packages are
			// enabled, only that nested view is selected; otherwise the whole detail grid is
			// selected.
			GridView pkgView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;

			if (pkgView != null && myIsItemPackageEnable)
				pkgView.SelectAll();
			else
				gvDetail.SelectAll();
			// The button click took focus, so focus is handed back to the grid to show the
			// selection.
			gridControlDetail.Focus();
		}

		private void sbtnUndo_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(this.Undo));
		}

		/// <summary>
		/// Menu items 10 to 15 open the MRU editors for, in order, description, reference, and
		/// remarks 1 to 4.
		/// </summary>
		private void barButtonItem10_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperDescription.EditMRUItems();
		}

		private void barButtonItem11_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperRef.EditMRUItems();
		}

		private void barButtonItem12_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperRemark1.EditMRUItems();
		}

		private void barButtonItem13_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperRemark2.EditMRUItems();
		}

		private void barButtonItem14_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperRemark3.EditMRUItems();
		}

		private void barButtonItem15_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperRemark4.EditMRUItems();
		}

		private void sbtnRangeSet_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(this.RangeSet));
		}

		/// <summary>
		/// Refreshes the currency rate controls, then limits the purchase currency lookup to the
		/// CurrencyCode of the selected creditor, or to an empty code when the creditor has none.
		/// </summary>
		private void textEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
		{
			if (myPurchaseInvoice == null)
				return;

			AutoEnableCurrencyRateControl();
			if (myPurchaseCurrencyLookupEditBuilder != null)
			{
				object objCurrencyCode = lookUpEditCreditorCode.GetColumnValue("CurrencyCode");
				if (objCurrencyCode == null || objCurrencyCode == DBNull.Value)
				{
					myPurchaseCurrencyLookupEditBuilder.FilterCurrency("");
				}
				else
				{
					string strCurrencyCode = objCurrencyCode.ToString();
					myPurchaseCurrencyLookupEditBuilder.FilterCurrency(strCurrencyCode);
				}
			}
            // The tax currency rate can't be edited when the tax base currency is the same as the
            // document currency, because both sides of the rate are then the same currency.
            calcEditToTaxCurrencyRate.Properties.ReadOnly = myPurchaseInvoiceCommand.TaxBaseCurrencyCode == myPurchaseInvoice.CurrencyCode;
        }

		private void lookUpEditCreditorCode_QueryPopUp(object sender, CancelEventArgs e)
		{
			if (myPurchaseInvoice == null)
				return;
			// Once a creditor is filled in and CanChangeCreditor refuses, the dropdown is
			// cancelled with a message instead of opening.
			if (myPurchaseInvoice.CreditorCode.ToString().Length > 0 && !this.CanChangeCreditor())
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_UnableChange));
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Switches between the instant inquiry panel and the footer totals. The inquiry control is
		/// created on first use.
		/// </summary>
		private void simpleButton_ShowInstantInfo_Click(object sender, EventArgs e)
		{
			if (myUCInquiry == null)
				CreateUCInquiry();

			myIsInstantInfoShown = !myIsInstantInfoShown;
            myUCInquiry.Visible = !myUCInquiry.Visible;

            // True when the inquiry panel is now hidden. The footer and outstanding fields show
            // only then, and the splitter shows only with the inquiry.
            bool visible = !myUCInquiry.Visible;

            panelFooter_Right.Visible = visible;
            lblOutstanding.Visible = visible;
            edtOutstanding.Visible = visible;
			splitterControl1.Visible = !visible;

			ToTaxCurrencyRateAdjustment();

			if (myUCInquiry.Visible)
			{
                // A fixed footer height is used while the inquiry is shown; otherwise
                // FooterAdjustment works the layout out again. The button text then offers the
                // opposite view.
                panelFooter_Parent.Height = 156;

				sbtnShowInstantInfo.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_ShowFooter);
				ReloadInquiryUserControl();
			}
			else
			{
                FooterAdjustment();
				sbtnShowInstantInfo.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_ShowInstantInfo);
			}
		}

		/// <summary>
		/// On every column change, the batch and UOM filters are refreshed and column editability
		/// is set from the purchase invoice policy.
		/// </summary>
		private void gvDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			FilterItemBatchAndUOM(gvDetail);

			GridViewHelper.HandleGridColumnEditable(gvDetail, e.FocusedColumn, myPurchaseInvoice, SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy);

			// Applied after the helper so the tax type columns stay locked when running tax type
			// is not allowed, whatever the helper set.
			if (!myIsAllowRunTaxType)
			{
				colTaxType.OptionsColumn.AllowEdit = false;
				colDetailTaxType.OptionsColumn.AllowEdit = false;
			}
		}

		/// <summary>
		/// Master undo is ignored in view mode, and refused with a message when the master account
		/// number may no longer change.
		/// </summary>
		private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            if (myPurchaseInvoice.Action == Action.View)
                return;

			if (!myPurchaseInvoice.CanChangeMasterAccountNo())
			{
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_UnableUndo));
				return;
			}

			myMasterRecordUndo.Undo();
		}

		/// <summary>
		/// Undoes one step in each of the detail and package detail recorders that can undo, inside
		/// a single grid update so the grid repaints once.
		/// </summary>
		private void iUndoDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            if (myPurchaseInvoice.Action == Action.View)
                return;

			gvDetail.BeginUpdate();
			
			try
			{
                if (myDetailRecordUndo.CanUndo)
                    myDetailRecordUndo.Undo();

				if (myPackageDetailRecordUndo.CanUndo)
					myPackageDetailRecordUndo.Undo();
			}
			finally
			{
				gvDetail.EndUpdate();
			}
		}

		private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
		{
			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
		}

		private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
		{
			// Checks both recorders so the button stays enabled while either one has steps left.
			sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;
		}

		private void sbtnFontStyle_Click(object sender, EventArgs e)
		{
			// The preview form is reused until it is disposed, and the undo wrapper is handed to
			// it on each show so its style changes are recorded as undo steps.
			if (myFontStylePreviewForm == null || myFontStylePreviewForm.IsDisposed)
				myFontStylePreviewForm = new FormFontStylePreview(myDBSetting, gvDetail);

            myFontStylePreviewForm.ExecuteWithPauseUndoEvent = ExecuteWithPauseUndo;
            
			myFontStylePreviewForm.Show();
		}

		private void sbtnRightIndent_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(IncreaseIndent));
		}

		private void sbtnLeftIndent_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(DecreaseIndent));
		}

		/// <summary>
		/// Dragging the header carries the whole document DataSet, with the carrier flag true.
		/// Edits are committed first so the DataSet holds the current values.
		/// </summary>
		private void panelHeader_MouseDown(object sender, MouseEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			myLastDragDataSet = myPurchaseInvoice.DataSet;
			DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
		}

		private void gvDetail_MouseDown(object sender, MouseEventArgs e)
		{
			GridHitInfo hitInfo = gvDetail.CalcHitInfo(new Point(e.X, e.Y));
			// A drag can start only from a mouse-down inside a row. Mouse-up or an opened cell
			// editor clears myCanDrag, so selecting text in a cell does not start a drag.
			if (hitInfo.InRow)
				myCanDrag = true;
		}

		private void gvDetail_MouseMove(object sender, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
			{
				if (!EndDocumentEdit())
					return;

				// With no rows selected, the whole document is dragged; otherwise only the
				// selected details, with the flag false. A null DataSet cancels the drag.
				if (gvDetail.SelectedRowsCount == 0)
					myLastDragDataSet = myPurchaseInvoice.DataSet;
				else
					myLastDragDataSet = GetSelectedDetailsDataSet();

                if (myLastDragDataSet != null)
				    DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
			}
		}

		private void gvDetail_MouseUp(object sender, MouseEventArgs e)
		{
			myCanDrag = false;
		}

		private void gvDetail_ShownEditor(object sender, EventArgs e)
		{
			myCanDrag = false;
		}

		private void gridControlDetail_DragOver(object sender, DragEventArgs e)
		{
			// The detail grid accepts only consignment collections.
			if (e.Data.GetDataPresent(typeof(ConsignmentCarrierCollection)))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		private void gridControlDetail_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ConsignmentCarrierCollection)))
			{
                // Kept in a field because MethodInvoker takes no arguments; DropConsignment reads
                // it inside the undo wrapper.
                myConsignmentCollection = (ConsignmentCarrierCollection)(e.Data.GetData(typeof(ConsignmentCarrierCollection)));
                ExecuteWithPauseUndo(new MethodInvoker(this.DropConsignment));
			}
		}

		private void FormPurchaseInvoice_DragOver(object sender, DragEventArgs e)
		{
            // Documents can't be dropped onto a form in view mode.
            if (myPurchaseInvoice.Action == Action.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

			if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		private void FormPurchaseInvoice_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
			{
                // Stored for Drop, which runs inside the undo wrapper.
                myDocCarrier = (CYDETOR.TelroNex.DragDrop.DocumentCarrier)(e.Data.GetData(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)));
                ExecuteWithPauseUndo(new MethodInvoker(this.Drop));
			}
		}

		/// <summary>
		/// Opens a new, separate preview form each time, with no undo wrapper attached.
		/// </summary>
		private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
		{
			FormFontStylePreview formFontStylePreview = new FormFontStylePreview(myDBSetting, gvDetail);
			formFontStylePreview.Show();
		}

		/// <summary>
		/// Rows with a non-empty FontStyle take their height from that font plus 4 pixels; for
		/// example, a font height of 16 gives a row of 20. A style that fails to resolve is ignored
		/// by the inner catch, and the row keeps its default height.
		/// </summary>
		private void gvDetail_CalcRowHeight(object sender, RowHeightEventArgs e)
		{
			try
			{
				DataRow row = gvDetail.GetDataRow(e.RowHandle);
				
				if (row != null && "" != row["FontStyle"].ToString())
				{
					try
					{
						FontStyleObject fontStyleObject = myPurchaseInvoiceCommand.GetFontStyleObject(row["FontStyle"].ToString());
					
						if (fontStyleObject != null)
						{
							// The appearance copy is disposed once the height has been read from
							// it.
							using (AppearanceObject appObject = new AppearanceObject(gvDetail.PaintAppearance.Row))
							{
								appObject.Font = fontStyleObject.Font;
								e.RowHeight = appObject.FontHeight + 4;
							}
						}
					}
					catch{}
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Refreshes the menu state each time the menu opens: copy-selected needs a selection, and
		/// pasting or saving to KIV needs an editable document.
		/// </summary>
		private void barSubItem5_Popup(object sender, EventArgs e)
		{
			barItemCopySelectedDetails.Enabled = gvDetail.SelectedRowsCount > 0;
			barItemPasteItemDetailOnly.Enabled = !(myPurchaseInvoice.Action == Action.View);
			barItemPasteWholeDocument.Enabled = !(myPurchaseInvoice.Action == Action.View);			
			barBtnSaveInKIV.Enabled = !(myPurchaseInvoice.Action == Action.View);
			bChkItmCalcDiscountOnUnitPrice.Checked = myPurchaseInvoice.CalcDiscountOnUnitPrice;			
		}

		private void barItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Whole-document copy commits every edit before the document is exported as XML.
			// Copying selected details only commits the grid editor.
			if (!EndDocumentEdit())
				return;

			WinForms.ClipboardHelper.SetDataObject(myPurchaseInvoice.ExportAsXml());
		}

		private void barItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;

			WinForms.ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
		}

		private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

            // Paste runs inside the wrapper, so everything it changes can be undone as one step.
            ExecuteWithPauseUndo(new MethodInvoker(this.PasteWholeDocument));
		}

		private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;

            ExecuteWithPauseUndo(new MethodInvoker(this.PasteItemDetailOnly));
		}

		private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e)
		{
			lookUpEditCreditorCode.DoValidate();
			// BeginInvoke delays EndDocumentEdit until this handler has returned.
			BeginInvoke(new EndDocumentEditMethodInvoker(this.EndDocumentEdit));

            bool isAccountSuspendedForPI = false;
            // Looks up the PI block fields of the creditor by the typed code. A BlockStatus of 9
            // shows the label with the stored BlockMessage; any other status, or no matching
            // creditor, hides it.
            DataRow accountStatus = myDBSetting.GetFirstDataRow("SELECT PIBlockStatus AS BlockStatus, PIBlockMessage AS BlockMessage FROM CREDITOR WHERE AccNo=?", lookUpEditCreditorCode.Text);
            if (accountStatus != null)
            {
                isAccountSuspendedForPI = CYDETOR.Data.Convert.ToInt32(accountStatus["BlockStatus"]) == 9;
                if (isAccountSuspendedForPI)
                    labelAccountSuspended.Text = Localizer.GetString(InvoicingStringId.Label_AccountSuspended, accountStatus["BlockMessage"].ToString());
            }
            labelAccountSuspended.Visible = isAccountSuspendedForPI;

			ReloadInquiryUserControl();

			// Branch addresses are filtered to the new creditor.
			if (myBranchAddressLookupEdit != null)
				myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);
		}

		private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (e.Column.FieldName == "ItemCode")
			{
				DataRow detailRow = gvDetail.GetDataRow(e.RowHandle);

				// The serial number button follows the item code that was just entered.
				if (detailRow != null)
					ToggleSerialNumberButtonVisibility(detailRow["ItemCode"].ToString());
			}
		}

		private void lookUpEdit_Branch_EditValueChanged(object sender, EventArgs e)
		{
			ReloadInquiryUserControl();
        }

		/// <summary>
		/// Rejects a document date outside the valid fiscal year transaction range. The error text
		/// includes the range dates when the range can be read. Cancelling keeps focus on the
		/// editor, and myLastValidationSuccess records the outcome for other code.
		/// </summary>
		private void dateEditDocDate_Validating(object sender, CancelEventArgs e)
		{
			if (myPurchaseInvoiceCommand == null)
				return;

			DateEdit dateEdit = sender as DateEdit;
			if (!myPurchaseInvoiceCommand.FiscalYear.IsValidTransactionDate(dateEdit.DateTime))
			{
				DateTime start;
				DateTime end;
				if (myPurchaseInvoiceCommand.FiscalYear.GetValidTransactionDateRange(out start, out end))
					dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.DateMustFallBetweenFiscalYearDate, myGeneralSetting.FormatDate(start), myGeneralSetting.FormatDate(end));
				else
					dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.DateMustFallBetweenFiscalYear);

				e.Cancel = true;
				myLastValidationSuccess = false;
			}
			else
				myLastValidationSuccess = true;
		}

		private void dateEditDocDate_Validated(object sender, EventArgs e)
		{
			if (myPurchaseInvoice != null)
			{
				myIsAllowRunTaxType = myPurchaseInvoice.IsAllowRunTaxType;

				// DocDate2 and TaxDate are shown as dd/MM/yyyy in the invariant culture, whatever
				// the user's locale, and are hidden when null.
				lblDocDate2Display.Visible = myPurchaseInvoice.DocDate2 != null;
				if (myPurchaseInvoice.DocDate2 != null)
					lblDocDate2Display.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_DocDate2Display, ((DateTime)myPurchaseInvoice.DocDate2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

				lblTaxDateDisplay.Visible = myPurchaseInvoice.TaxDate != null;
				if (myPurchaseInvoice.TaxDate != null)
					lblTaxDateDisplay.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_TaxDateDisplay, myPurchaseInvoiceCommand.TaxTypeDisplayName, ((DateTime)myPurchaseInvoice.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

				// Passing the focused handle as both the old and new row makes the row handler
				// refresh its state for the current row.
				gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
			}
			WindowCaptionAdjustment();
		}

		private void repItemLkEdt_ItemCode_EditValueChanged(object sender, EventArgs e)
		{
			// myIsGetItemData is set by the popup close-up when a value is accepted, so only a
			// pick from the list commits the grid edit at once.
			if (myIsGetItemData)
			{
				EndGridEdit();
				myIsGetItemData = false;
			}
		}


		private void barBtnItem_ApplyAddress_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FormApplyAddress.ShowFormToApplyAddress(this, myDBSetting, myPurchaseInvoice.MasterRow, false);
		}

		private void bChkItmPostToGL_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			// Skipped until the form has finished loading, so setting the check items while the
			// form loads does not write back into the document.
			if (myIsFinishLoadForm)
				myPurchaseInvoice.PostToGL = bChkItmPostToGL.Checked;
		}

		private void bChkItmPostToStock_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (myIsFinishLoadForm)
				myPurchaseInvoice.PostToStock = bChkItmPostToStock.Checked;

			// The focused row is refreshed after the stock posting flag changes.
			gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
		}

		private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
		{
			if (myPurchaseInvoice != null)
				myPurchaseInvoice.DocNoFormatName = luEdtDocNoFormat.Text;

			WindowCaptionAdjustment();
		}

		private void repositoryItemLookUpEdit_ItemCode_CloseUp(object sender, CloseUpEventArgs e)
		{
			if (e.AcceptValue)
				myIsGetItemData = true;
		}

		private void barButtonItem16_ItemClick(object sender, ItemClickEventArgs e)
		{
			string statusText = Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_PurchaseInvoiceTransferStatus, myPurchaseInvoice.DocNo);
			// The dialog is disposed when it closes.
			using (FormTransferStatus form = new FormTransferStatus("PI", myPurchaseInvoice.DataSet, myDBSetting, statusText))
			{
				form.ShowDialog(this);
			}
		}


        private void FormPurchaseInvoice_Deactivate(object sender, EventArgs e)
        {
            myHasDeactivated = true;
        }


        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            // On a failed save, DialogResult is reset to None so the form stays open. A successful
            // save goes on to CheckContinueToNewDocument.
            if (Save(SaveDocumentAction.SaveAndPreview))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            // Same flow as save-and-preview, using the print action.
            if (Save(SaveDocumentAction.SaveAndPrint))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }
	}
}
