/*
 * Handles editing events for the cancel-purchase-order entry form: undo, access checks before
 * printing or exporting a printed document, document date validation, drag-and-drop and clipboard
 * copy/paste, keyboard shortcuts, and font-style drawing of the detail grid. Bulk edits such as
 * undo, paste, drop, delete and indenting run through ExecuteWithPauseUndo, which stops the undo
 * recorders from capturing during the edit and saves a state afterwards. Most handlers exit early
 * when myCancelPO is null, and many behave differently when its Action is View. Dragging from the
 * detail grid uses the myCanDrag flag: a mouse-down inside a row sets it, and a mouse-up or an
 * opened cell editor clears it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.GST;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using Cd = CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
	public partial class FormCancelPOEntry : XtraForm
	{
		#region Undo Methods

		/// <summary>
		/// Reverts the detail and package-detail recorders together and does nothing in View mode.
		/// Grid repainting and net-total recalculation are suspended so the restored rows do not
		/// trigger a refresh or recalculation per row. The finally block turns both back on even if
		/// an undo throws. Creditor editability is checked again afterwards because the detail rows
		/// have changed.
		/// </summary>
		private void Undo()
		{
			if (myCancelPO == null)
				return;
			if (myCancelPO.Action == Action.View)
				return;

			gvDetail.BeginUpdate();
			myCancelPO.DisableCalcNetTotal();
			try
			{
				if (myDetailRecordUndo.CanUndo)
					myDetailRecordUndo.Undo();
				if (myPackageDetailRecordUndo.CanUndo)
					myPackageDetailRecordUndo.Undo();
			}
			finally
			{
				myCancelPO.EnableCalcNetTotal();
				gvDetail.EndUpdate();
			}
			SetCreditorCodeEditable();
		}

		/// <summary>
		/// Runs a bulk edit with capture paused on each undo recorder that exists. Only
		/// DataAccessException is caught and shown to the user; any other exception still passes
		/// through the finally block, which resumes capture and restores the cursor.
		/// </summary>
		private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
		{
			if (myCancelPO == null)
				return;

			// Keeps the caller's cursor so the finally block can put it back after the wait
			// cursor.
			Cursor sCursor = Cursor.Current;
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
			catch (DataAccessException e)
			{
				AppMessage.ShowErrorMessage(this, e.Message);
			}
			finally
			{
				if (myMasterRecordUndo != null)
				{
					myMasterRecordUndo.ResumeCapture();
					// A snapshot is saved only when IsPauseCapture reports false after resuming,
					// so the delegate's changes are recorded as one state.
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

				Cursor.Current = sCursor;
			}
		}
		#endregion

		#region Sub Methods

		/// <summary>
		/// Returns false when the preview arguments forbid printing. It also returns false when the
		/// printed-document access option is on, the document of type "XP" has a print count above
		/// zero, and the user lacks INV_PURCHASE_XP_PRINTED_PRINT. For example, with the option on,
		/// a count of 2 and no right, the result is false. reportInfo.Tag must hold a
		/// BeforePreviewDocumentEventArgs or the cast throws.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
				return false;
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "XP", reportInfo.DocKey) > 0
				&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_PRINTED_PRINT",
					this, Localizer.GetString(BaseStringId.AccessDenied_Print_Printed_Field)))
				return false;
			return true;
		}

		/// <summary>
		/// Mirrors CheckBeforePrint, but tests AllowExport and the INV_PURCHASE_XP_PRINTED_EXPORT
		/// right.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
				return false;
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "XP", reportInfo.DocKey) > 0
				&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_PRINTED_EXPORT",
					this, Localizer.GetString(BaseStringId.AccessDenied_Export_Printed_Field)))
				return false;
			return true;
		}

		/// <summary>
		/// Uses the loaded document's PrintCount instead of querying the database by key. The check
		/// applies only when the option is on and the count is above zero.
		/// </summary>
		private bool CheckPrintedDocument(SaveDocumentAction saveAction)
		{
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& myCancelPO.PrintCount > 0)
			{
				// PreviewPrint needs the preview right; every other save action is checked against
				// the print right.
				if (saveAction == SaveDocumentAction.PreviewPrint)
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_PRINTED_PREVIEW",
						this, Localizer.GetString(BaseStringId.AccessDenied_Preview_Printed_Field)))
						return false;
				}
				else
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_PRINTED_PRINT",
						this, Localizer.GetString(BaseStringId.AccessDenied_Print_Printed_Field)))
						return false;
				}
			}
			return true;
		}

		#endregion

		#region Events
		
		/// <summary>
		/// Without a command object, no fiscal-year check is made and the success flag is left as
		/// it was.
		/// </summary>
		private void dateEditDocDate_Validating(object sender, CancelEventArgs e)
		{
			if (myCancelPOCommand == null) 
				return;
			DateEdit DEdit = sender as DateEdit;
			// A date outside the fiscal year gets an error showing the allowed range. If no range
			// can be obtained, a "not configured" message is shown instead. e.Cancel keeps focus
			// on the editor.
			if (!myCancelPOCommand.FiscalYear.IsValidTransactionDate(DEdit.DateTime))
			{
				DateTime fromDate, toDate;
				if (myCancelPOCommand.FiscalYear.GetValidTransactionDateRange(out fromDate, out toDate))
					DEdit.ErrorText = Localizer.GetString(InvoicingStringId.FiscalYearValidTransactionDate,
						myGeneralSetting.FormatDate(fromDate),
						myGeneralSetting.FormatDate(toDate));
				else
					DEdit.ErrorText = Localizer.GetString(InvoicingStringId.FiscalYearNotConfigure);
				e.Cancel = true;
				// Records the outcome so other code can tell whether the last date validation
				// passed.
				myLastValidationSuccess = false;
			}
			else
			{
				myLastValidationSuccess = true;
			}
		}

		private void dateEditDocDate_Validated(object sender, EventArgs e)
		{
			if (myCancelPO != null)
			{
				// The tax-type permission is read again after the date changes. The
				// focused-row-changed handler is then replayed with the same handle as both old
				// and new row, so that row-dependent state is rebuilt.
				myIsAllowRunTaxType = myCancelPO.IsAllowRunTaxType;
				gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
			}
			WindowCaptionAdjustment();
		}
		
		private void repositoryItemLookUpEdit_ItemCode_EditValueChanged(object sender, EventArgs e)
		{
			// The grid edit is committed once per time myIsGetItemData is set, and the flag is
			// cleared so later value changes do not commit again.
			if (myIsGetItemData)
			{
				EndGridEdit();
				myIsGetItemData = false;
			}
		}

		private void barBtnItem_ApplyAddress_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FormApplyAddress.ShowFormToApplyAddress(this, myDBSetting, myCancelPO.MasterRow, false);
		}
		
		private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
		{
			// Stores the chosen format name on the document; the caption is refreshed afterwards.
			if (myCancelPO != null)
				myCancelPO.DocNoFormatName = luEdtDocNoFormat.Text;
			WindowCaptionAdjustment();
		}

		
		/// <summary>
		/// Each of these bar buttons opens the MRU-list editor of one header field's MRU helper.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperDescription.EditMRUItems();
		}

		private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperRef.EditMRUItems();
		}

		private void barButtonItem7_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperRemark1.EditMRUItems();
		}

		private void barButtonItem9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperRemark2.EditMRUItems();
		}

		private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperRemark3.EditMRUItems();
		}

		private void barButtonItem10_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperRemark4.EditMRUItems();
		}

		private void sbtnUndo_Click(object sender, EventArgs e)
		{
			// Undo itself runs with capture paused so that undoing is not captured as a new
			// change.
			ExecuteWithPauseUndo(delegate { Undo(); });
		}

		private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Master undo runs directly, without ExecuteWithPauseUndo. It is refused with a
			// message whenever the creditor cannot be changed.
			if (myCancelPO.Action == Action.View)
				return;
			if (!CanChangeCreditor())
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(CancelPOStringId.InfoMessage_UnableUndo));
				return;
			}
			if (myMasterRecordUndo.CanUndo)
				myMasterRecordUndo.Undo();
		}

		/// <summary>
		/// Differs from Undo: it has no null check on myCancelPO, does not suspend net-total
		/// recalculation and does not refresh creditor editability. It does still batch grid
		/// painting.
		/// </summary>
		private void iUndoDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (myCancelPO.Action == Action.View)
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
			// The detail undo button covers both recorders, so it stays enabled while either one
			// can still undo.
			sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;
		}
		
		private void sbtnFontStyle_Click(object sender, EventArgs e)
		{
			// The preview form is reused until it is closed and disposed. The pause-undo delegate
			// is assigned on every show so its font changes are batched as one undo step.
			if (myFontStylePreviewForm == null || myFontStylePreviewForm.IsDisposed)
				myFontStylePreviewForm = new FormFontStylePreview(myDBSetting, this.gvDetail);
			myFontStylePreviewForm.ExecuteWithPauseUndoEvent = new ExecuteWithPauseUndoDelegate(ExecuteWithPauseUndo);
			myFontStylePreviewForm.Show();
		}

		private void sbtnRightIndent_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(delegate { IncreaseIndent(); });
		}

		private void sbtnLeftIndent_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(delegate { DecreaseIndent(); });
		}

		private void panelHeader_MouseDown(object sender, MouseEventArgs e)
		{
			// Pending edits must commit before the whole document is dragged; if they fail, no
			// drag starts.
			if (!EndDocumentEdit())
				return;
			myLastDragDataSet = myCancelPO.DataSet;
			// The header drag passes true to DocumentCarrier; drags from the detail grid pass
			// false.
			DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
		}

		private void gvDetail_MouseDown(object sender, MouseEventArgs e)
		{
			// Arms dragging only when the press landed on a data row, not on headers or empty
			// space.
			if (this.gvDetail.CalcHitInfo(new Point(e.X, e.Y)).InRow)
				myCanDrag = true;
		}
		
		private void gvDetail_MouseMove(object sender, MouseEventArgs e)
		{
			if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && myCanDrag)
			{
				if (!EndDocumentEdit())
					return;

				// With no rows selected the whole document is dragged; otherwise only the selected
				// details are dragged. A null result means nothing is dragged.
				if (gvDetail.SelectedRowsCount == 0)
					myLastDragDataSet = myCancelPO.DataSet;
				else
					myLastDragDataSet = GetSelectedDetailsDataSet();

				if (myLastDragDataSet != null)
					DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
			}
		}

		private void gvDetail_MouseUp(object sender, MouseEventArgs e)
		{
			// Clearing the flag on mouse-up stops a later move from starting a drag.
			myCanDrag = false;
		}

		private void gvDetail_ShownEditor(object sender, EventArgs e)
		{
			// Opening a cell editor cancels the pending drag so mouse moves inside the editor do
			// not start one.
			myCanDrag = false;
		}

		private void FormCancelPurchaseOrder_DragOver(object sender, DragEventArgs e)
		{
			// View mode refuses every drop; in edit mode only a DocumentCarrier payload is
			// accepted.
			if (myCancelPO.Action == Action.View)
				e.Effect = DragDropEffects.None;
			else
			{
				if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
					e.Effect = DragDropEffects.Copy;
				else
					e.Effect = DragDropEffects.None;
			}
		}

		private void FormCancelPurchaseOrder_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
			{
				// The carrier is kept in a field because Drop takes no arguments and reads it from
				// there.
				myDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
				ExecuteWithPauseUndo(delegate { Drop(); });
			}
		}

		private void textEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
		{
			if (myCancelPO == null)
				return;
			// The currency lookup is limited to the creditor's currency code. An empty filter is
			// passed when the creditor has none, null or DBNull.
			AutoEnableCurrencyRateControl();
			if (myPurchaseCurrencyLookupEditBuilder != null)
			{
				object sCreditorCurrencyCode = this.lookUpEditCreditorCode.GetColumnValue("CurrencyCode");
				if (sCreditorCurrencyCode == null || sCreditorCurrencyCode == DBNull.Value)
					myPurchaseCurrencyLookupEditBuilder.FilterCurrency("");
				else
					myPurchaseCurrencyLookupEditBuilder.FilterCurrency(sCreditorCurrencyCode.ToString());
			}
			// The tax-currency rate cannot be edited when the document currency equals the tax
			// base currency.
			calcEditToTaxCurrencyRate.Properties.ReadOnly = myCancelPOCommand.TaxBaseCurrencyCode == (string)myCancelPO.CurrencyCode;
		}

		private void lookUpEditCreditorCode_QueryPopUp(object sender, CancelEventArgs e)
		{
			if (myCancelPO == null)
				return;
			// Blocks the creditor list from opening, with a message, while the creditor may not be
			// changed.
			if (!CanChangeCreditor())
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(CancelPOStringId.InfoMessage_UnableChange));
				e.Cancel = true;
			}
		}

		private void barBtnTransferFromPO_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Pending grid edits must commit before the modal transfer dialog from purchase orders
			// opens.
			if (!EndGridEdit())
				return;

			using (FormPurchaseDocumentTransfer f = new FormPurchaseDocumentTransfer(myDBSetting,
				myCancelPO, TransferFrom.PurchaseOrder,
				typeof(FormCancelPOFullTransferEventArgs),
				typeof(FormCancelPOPartialTransferEventArgs)))
				f.ShowDialog(this);
		}
		
		private void sbtnDeleteDTL_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(delegate { Delete(); });
		}

		private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e)
		{
			// The creditor is validated at once. EndDocumentEdit is posted with BeginInvoke so it
			// runs after this event has finished. Branch addresses are then filtered by the
			// creditor text.
			this.lookUpEditCreditorCode.DoValidate();
			base.BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));
			if (myBranchAddressLookupEdit != null)
				myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);
		}

		private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Unlike sbtnFontStyle_Click, this creates a new preview form on every click and
			// assigns no pause-undo delegate.
			FormFontStylePreview f = new FormFontStylePreview(myDBSetting, this.gvDetail);
			f.Show();
		}
		
		private void gvDetail_CalcRowHeight(object sender, RowHeightEventArgs e)
		{
			try
			{
				System.Data.DataRow sDataRow = gvDetail.GetDataRow(e.RowHandle);
				// Rows with an empty FontStyle keep the grid's default height.
				if (sDataRow != null && sDataRow["FontStyle"].ToString() != string.Empty)
				{
					try
					{
						FontStyleObject sFontStyleObject = myCancelPOCommand.GetFontStyleObject(sDataRow["FontStyle"].ToString());
						if (sFontStyleObject != null)
						{
							// A temporary copy of the row appearance takes the style's font only
							// to measure it. The row height is the font height plus 4, so a font
							// height of 16 gives a row of 20.
							using (AppearanceObject sAppearance= new AppearanceObject(this.gvDetail.PaintAppearance.Row))
							{
								sAppearance.Font = sFontStyleObject.Font;
								e.RowHeight = sAppearance.FontHeight + 4;
							}
						}
					}
					catch { }
				}
			}
			catch (AppException exc)
			{
				AppMessage.ShowErrorMessage(this, exc.Message);
			}
		}

		private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The whole document is copied as XML only after all pending edits commit.
			if (!EndDocumentEdit())
				return;
			ClipboardHelper.SetDataObject(myCancelPO.ExportAsXml());
		}

		private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Copying selected details only needs the grid edit committed, not the whole document.
			if (!EndGridEdit())
				return;
			ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
		}

		private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;
			// Pastes run with capture paused so each paste becomes a single undo step.
			ExecuteWithPauseUndo(delegate { PasteWholeDocument(); });
		}

		private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;
			ExecuteWithPauseUndo(delegate { PasteItemDetailOnly(); });
		}
	
		private void gvDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			DataRow sDataRow = gvDetail.GetDataRow(e.RowHandle);

			if (sDataRow == null)
				return;

			// Columns in this table show the raw field value as text instead of the grid's
			// formatted text.
			if (myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName))
				e.DisplayText = sDataRow[e.Column.FieldName].ToString();

			// Columns in this table skip font-style drawing and keep the grid's own drawing.
			if (myNoCustomDrawCellColumnsHashTable.ContainsKey(e.Column.FieldName))
				return;

			try
			{
				if (sDataRow != null)
				{
					myCancelPOCommand.DrawFontStyle(sDataRow, false, myCancelPO.CurrencyRate, e);
					// ItemCode cells in rows with a blank PackageDocKey lose their expand button,
					// so only package rows show one while detail buttons are visible.
					if (e.Column.FieldName == "ItemCode"
						&& sDataRow["PackageDocKey"].ToString().Trim().Length == 0
						&& this.gvDetail.OptionsView.ShowDetailButtons)
						((GridCellInfo)e.Cell).CellButtonRect = Rectangle.Empty;
				}
			}
			catch (AppException exc)
			{
				AppMessage.ShowErrorMessage(this, exc.Message);
			}
		}

		/// <summary>
		/// Ctrl+Shift+M, E, N and H switch tabs and set focus in every mode. Other Ctrl+Shift
		/// combinations do nothing, because the mode branches are else-branches of that check. In
		/// edit mode, F3 saves, F6 moves focus, and Ctrl, Ctrl+Alt or Alt+Shift keys trigger grid
		/// and detail actions. In View mode, F2 edits, F8 previews and Delete deletes.
		/// </summary>
		private void FormCancelPurchaseOrder_KeyDown(object sender, KeyEventArgs e)
		{
			if (myCancelPO == null)
				return;

			#region CTRL+Shif+[ key
			if (e.Shift && e.Control)
			{
				if (e.KeyCode == Keys.M)
				{
					if (this.tabControl1.SelectedTabPage != this.tabPageMain)
						this.tabControl1.SelectedTabPage = this.tabPageMain;
					gridControlDetail.Focus();
					e.Handled = true;
					return;
				}
				else if (e.KeyCode == Keys.E)
				{
					if (this.tabControl1.SelectedTabPage != this.tabPageExtLink)
						this.tabControl1.SelectedTabPage = this.tabPageExtLink;
					externalLinkBox1.Focus();
					e.Handled = true;
					return;
				}
				else if (e.KeyCode == Keys.N)
				{
					if (this.tabControl1.SelectedTabPage != this.tabPageNote)
						this.tabControl1.SelectedTabPage = this.tabPageNote;
					memoEditNote.Focus();
					e.Handled = true;
					return;
				}
				else if (e.KeyCode == Keys.H)
				{
					if (this.tabControl1.SelectedTabPage != this.tabPageMoreHeader)
						this.tabControl1.SelectedTabPage = this.tabPageMoreHeader;
					mruEditDescription.Focus();
					e.Handled = true;
					return;
				}
			}
			#endregion
			else if (myCancelPO.Action != Action.View)
			{
				if (!e.Shift && !e.Control && !e.Alt)
				{
					#region F3 key
					if (e.KeyCode == Keys.F3)
					{
						this.sbtnSave.PerformClick();
						e.Handled = true;
						return;
					}
					#endregion
					// F6 switches focus between the header and the current tab. It does not set
					// e.Handled.
					if (e.KeyCode == Keys.F6)
					{
						Control currentControl = this.ActiveControl;
						// Walks up the parent chain to find whether the focused control sits
						// inside a tab page.
						while (currentControl != null && !(currentControl is XtraTabPage))
							currentControl = currentControl.Parent;
						if (currentControl == null)
						{
							// With focus outside every tab page, F6 focuses the main control of
							// the selected tab; the note tab is the fallback branch.
							if (this.tabControl1.SelectedTabPage == this.tabPageMain)
							{
								if (this.gridControlDetail.CanFocus)
								{
									gridControlDetail.Focus();
									return;
								}
							}
							else if (this.tabControl1.SelectedTabPage == this.tabPageExtLink)
							{
								if (externalLinkBox1.CanFocus)
								{
									externalLinkBox1.Focus();
									return;
								}
							}
							else if (this.tabControl1.SelectedTabPage == this.tabPageMoreHeader)
							{
								if (mruEditDescription.CanFocus)
								{
									mruEditDescription.Focus();
									return;
								}
							}
							else if (memoEditNote.CanFocus)
							{
								memoEditNote.Focus();
								return;
							}
						}
						else
						{
							// With focus inside a tab page, F6 returns to the creditor code in the
							// header.
							if (this.lookUpEditCreditorCode.CanFocus)
							{
								this.lookUpEditCreditorCode.Focus();
								return;
							}
						}
					}
				}
				#region CTRL + ALT + A
				else if (e.Control && e.Alt)
				{
					if (e.KeyCode == Keys.A)
					{
						gvDetail.SelectAll();
						gridControlDetail.Focus();
						e.Handled = true;
						return;
					}
				}
				#endregion
				#region Alt + Shift + Left/ Right key
				else if (e.Alt && e.Shift)
				{
					if (e.KeyCode == Keys.Left)
					{
						if (this.sbtnLeftIndent.Enabled && this.sbtnLeftIndent.Visible)
						{
							this.sbtnLeftIndent.PerformClick();
							e.Handled = true;
							return;
						}
					}
					else if (e.KeyCode == Keys.Right)
					{
						if (this.sbtnRightIndent.Enabled && this.sbtnRightIndent.Visible)
						{
							this.sbtnRightIndent.PerformClick();
							e.Handled = true;
							return;
						}
					}
				}
				#endregion
				#region CTRL + Delete key
				else if (e.Control)
				{
					if (e.KeyCode == Keys.Delete)
					{
						if (this.sbtnDeleteDTL.Enabled && this.sbtnDeleteDTL.Visible)
						{
							this.sbtnDeleteDTL.PerformClick();
							e.Handled = true;
							return;
						}
					}
					else if (e.KeyCode == Keys.Insert)
					{
						// Ctrl+Insert inserts a detail row before the current one and then moves
						// focus to the grid.
						InsertDetailBeforeRow();
						gridControlDetail.Focus();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.Z)
					{
						if (this.sbtnUndo.Enabled && this.sbtnUndo.Visible)
						{
							this.sbtnUndo.PerformClick();
							e.Handled = true;
							return;
						}
					}
					else if (e.KeyCode == Keys.F)
					{
						// Calls the further-description handler directly with null arguments; that
						// handler does not read them.
						repItemBtnEdt_FurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription ,null);
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.D2)
					{
						if (this.sbtnFontStyle.Enabled && this.sbtnFontStyle.Visible)
						{
							this.sbtnFontStyle.PerformClick();
							e.Handled = true;
							return;
						}
					}
					else if (e.KeyCode == Keys.F9)
					{
						if (this.sbtnFindCreditor.Enabled && this.sbtnFindCreditor.Visible)
						{
							this.sbtnFindCreditor.PerformClick();
							e.Handled = true;
							return;
						}
					}
					else if (e.KeyCode == Keys.Left)
					{
						// Ctrl+Left and Ctrl+Right collapse or expand the focused row's first
						// detail relation, but only when item packages are enabled and a data row
						// is focused.
						if (myIsItemPackageEnable & gvDetail.FocusedRowHandle >= 0)
						{
							gvDetail.CollapseMasterRow(gvDetail.FocusedRowHandle, 0);
							e.Handled = true;
							return;
						}
					}
					else if (e.KeyCode == Keys.Right)
					{
						if (myIsItemPackageEnable & gvDetail.FocusedRowHandle >= 0)
						{
							gvDetail.ExpandMasterRow(gvDetail.FocusedRowHandle, 0);
							e.Handled = true;
							return;
						}
					}
				}
				#endregion
			}
			else
			{
				#region F2 key
				// In View mode the shortcuts act on the document as a whole: edit, preview and
				// delete.
				if (e.KeyCode == Keys.F2)
				{
					if (this.sbtnEdit.Enabled && this.sbtnEdit.Visible)
					{
						this.sbtnEdit.PerformClick();
						e.Handled = true;
						return;
					}
				}
				#endregion
				else if (e.KeyCode == Keys.F8)
				{
					if (this.btnPreview.Enabled && this.btnPreview.Visible)
					{
						this.btnPreview.PerformClick();
						e.Handled = true;
						return;
					}
				}
				#region Delete key
				else if (e.KeyCode == Keys.Delete)
				{
					if (this.sbtnDelete.Enabled && this.sbtnDelete.Visible)
					{
						this.sbtnDelete.PerformClick();
						e.Handled = true;
						return;
					}
				}
				#endregion
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void repItemBtnEdt_FurtherDescription_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			if (!EndGridEdit())
				return;

			// The rich-text editor is read-only in View mode.
			bool sEditable = myCancelPO.Action != Action.View;
			GridView sGridView = (gridControlDetail.FocusedView as GridView);
			if (sGridView == null)
				return;

			// For a focused package-detail row, the row in DataTablePackageDetail is found by its
			// DtlKey. A negative index means no match, and nothing opens.
			if (sGridView.Name == gvPackageDetail.Name && myIsItemPackageEnable)
			{
				DataRow sDataRow = sGridView.GetDataRow(sGridView.FocusedRowHandle);
				if (sDataRow == null)
					return;
				int sDataSourceRowIndex = CommonFunction.GetDataSourceRowIndexByDtlKey(myCancelPO.DataTablePackageDetail, CYDETOR.Data.Convert.ToInt64(sDataRow["DtlKey"]));
				if (sDataSourceRowIndex < 0)
					return;
				using (FormRichTextEditor f = new FormRichTextEditor(myDBSetting, myCancelPO.DataTablePackageDetail, sDataSourceRowIndex, "FurtherDescription", "Further Description", sEditable))
					f.ShowDialog(this);
			}
			else
			{
				// Otherwise the focused main-grid row is mapped to its index in DataViewDetail. A
				// negative index, such as the new-item row, opens nothing.
				int sDataSourceRowIndex = gvDetail.GetDataSourceRowIndex(gvDetail.FocusedRowHandle);
				if (sDataSourceRowIndex < 0)
					return;
				using (FormRichTextEditor f = new FormRichTextEditor(myDBSetting, myCancelPO.DataViewDetail, sDataSourceRowIndex, "FurtherDescription", "Further Description", sEditable))
					f.ShowDialog(this);
			}
		}

		private void chkedtSaveNew_CheckedChanged(object sender, EventArgs e)
		{
			// Saves the save-and-new choice to local settings each time it is toggled.
			SaveLocalSetting();
		}

		#endregion
	}
}
