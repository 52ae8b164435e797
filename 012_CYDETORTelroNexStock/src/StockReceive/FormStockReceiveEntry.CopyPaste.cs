/*
 * Drives the stock receive entry form's interactive actions, and many of them first commit pending
 * edits through EndDocumentEdit or EndGridEdit. As the focused detail row or column moves, it
 * narrows the batch and UOM lookups and refreshes the instant stock inquiry. It moves document
 * data by drag-drop, clipboard, copy-from and copy-to, and handles undo, range set and save. It
 * also covers temp-document save, record navigation and serial number entry. Bulk changes run
 * through ExecuteWithPauseUndo, so undo capture is paused while they run and a single state is
 * saved afterwards. Shared fields such as myStockReceive, myCanDrag, myLastDragDataSet and
 * myInProcessTempDocument link the handlers together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CYDETOR;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.WinForms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Scripting;
using GridViewUtils = CYDETOR.TelroNex.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
	public partial class FormStockReceiveEntry : DevExpress.XtraEditors.XtraForm
	{
		#region Item Code Auto Populate

		/// <summary>
		/// Acts only when the focused column is BatchNo or UOM and a data row is focused, then
		/// narrows that column's lookup to the row's ItemCode. Other columns, group rows and an
		/// empty focus leave the lookups untouched.
		/// </summary>
		private void FilterItemBatch()
		{
			if (gridViewStockDetail.FocusedColumn != null)
			{
				if (gridViewStockDetail.FocusedColumn.FieldName == "BatchNo" || gridViewStockDetail.FocusedColumn.FieldName == "UOM")
				{
					DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
					if (dr != null)
					{
						if (gridViewStockDetail.FocusedColumn.FieldName == "UOM")
							DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString());
						else
						{
							// The batch list is filtered by both item code and the document date,
							// so the cast requires DocDate to hold a DateTime here.
							DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.
								FilterItemCode(dr["ItemCode"].ToString(), (DateTime)myStockReceive.DocDate);

							// The script hook receives the batch lookup builder's table after
							// filtering, together with the document and the focused row, so
							// scripts can act on the filtered batches.
							StockReceiveAfterFilterItemBatchEventArgs a = new StockReceiveAfterFilterItemBatchEventArgs(
							DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.GetDataTable(), myStockReceive, dr);

							myStockReceive.ScriptObject.RunMethod("AfterFilterItemBatch", new Type[] { a.GetType() }, new object[] { a });
						}
					}
				}
			}
		}

		private void gridViewStockDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
		{
			FilterItemBatch();
		}

		/// <summary>
		/// A row change refreshes the batch filter, the inquiry panel, the detail buttons and the
		/// serial number button. When no data row is focused, an empty item code is passed to the
		/// button toggle.
		/// </summary>
		private void gridViewStockDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			FilterItemBatch();
			ucInquiryReload();
			SetDetailButtonState();

			DataRow row = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
			if (row != null)
			{				
				ToggleSerialNumberButtonVisibility(row["ItemCode"].ToString());
			}
			else
			{
				ToggleSerialNumberButtonVisibility("");
			}
		}

		#endregion

		#region "Instant Info"

		/// <summary>
		/// Returns at once while the instant info panel is hidden, so no inquiry reload runs until
		/// the panel is shown again.
		/// </summary>
		private void ucInquiryReload()
		{
			if (!ucInquiryStock.Visible)
				return;

			DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);

			if (dr != null)
			{
				string itemcode = dr["ItemCode"].ToString();
				string uom = dr["UOM"].ToString();				

				// The inquiry is keyed by the row's item code and UOM; the last two arguments are
				// always passed as empty strings.
				ucInquiryStock.Reload(itemcode, uom, "", "");
			}
		}

		#endregion

		#region Further Description

		/// <summary>
		/// Commits the current cell first so the rich text editor sees the row's latest values. It
		/// then maps the grid row handle to a data-source index, because FormRichTextEditor
		/// addresses DataTableDetail by index and row handles differ from data-source order once
		/// the grid is sorted or grouped.
		/// </summary>
		private void repositoryItemButtonEditFurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (!EndGridEdit())
				return;

			int focusedRowHandle = gridViewStockDetail.FocusedRowHandle;

			if (gridViewStockDetail.GetDataRow(focusedRowHandle) == null)
				return;

			int detailIndex = gridViewStockDetail.GetDataSourceRowIndex(focusedRowHandle);

			// The final argument is false only in View mode.
			using (FormRichTextEditor form = new FormRichTextEditor(myDBSetting, myStockReceive.DataTableDetail, detailIndex,
				"FurtherDescription", "Further Description", myStockReceive.Action != StockReceiveAction.View))
			{
				form.ShowDialog(this);
			}
		}
		#endregion

		/// <summary>
		/// Returns true when there is nothing to commit (View mode or no focused view) or when the
		/// open editor validated, closed and the current row updated. It returns false on a failed
		/// validation, a failed update or any exception, and callers stop their action on false. A
		/// null document also yields false.
		/// </summary>
		private bool EndGridEdit()
		{
			if (myStockReceive == null)
				return false;

			if (myStockReceive.Action == StockReceiveAction.View)
				return true;

			if (myGridControl.FocusedView != null)
			{
				BaseView gridView = myGridControl.FocusedView;

				try
				{
					if (gridView.IsEditing)
					{
						if (!gridView.ValidateEditor())
							return false;

						gridView.CloseEditor();
					}

					if (!gridView.UpdateCurrentRow())
						return false;
				}
				catch
				{
					return false;
				}				
			}

			return true;
		}

		/// <summary>
		/// Commits both the header and the grid. It first validates the focused DevExpress editor,
		/// then checks the stored result of the last validation, then pushes bound header values
		/// into the master row, and finally delegates to EndGridEdit.
		/// </summary>
		private bool EndDocumentEdit()
		{
			if (myStockReceive == null)
				return false;

			if (myStockReceive.Action == StockReceiveAction.View)
				return true;

			Control activeControl = this.ActiveControl;

			// ActiveControl can be an inner child of a DevExpress editor, so the loop climbs
			// parents until it reaches the BaseEdit that owns validation, or null.
			while ((activeControl != null) && !(activeControl is DevExpress.XtraEditors.BaseEdit))
			{
				activeControl = activeControl.Parent;
			}

			if ((activeControl is DevExpress.XtraEditors.BaseEdit) && !(activeControl as DevExpress.XtraEditors.BaseEdit).DoValidate())
				return false;

			if (!myLastValidationSuccess)
				return false;

			CurrencyManager currencyManager;

			// EndCurrentEdit writes pending values from controls bound to the master table into
			// its current row; Refresh then re-reads the bound values into the controls.
			currencyManager = (CurrencyManager)this.BindingContext[myStockReceive.DataTableMaster];

			if (currencyManager != null)
			{
				currencyManager.EndCurrentEdit();
				currencyManager.Refresh();
			}

			return EndGridEdit();
		}

		/// <summary>
		/// Writes the schema along with the data so the pasted XML carries its column types. An
		/// empty string is returned when no dataset was built.
		/// </summary>
		private string GetSelectedDetailsXml()
		{
			DataSet ds = GetSelectedDetailsDataSet();

			if (ds != null)
			{
				StringWriter sw = new StringWriter();
				ds.WriteXml(sw, XmlWriteMode.WriteSchema);
				return sw.ToString();
			}

			return "";
		}

		/// <summary>
		/// DataSet.Clone copies only the structure, so the result holds just the selected rows in
		/// table index 1 and an empty table 0. Selected group rows return null from GetDataRow and
		/// are skipped.
		/// </summary>
		private DataSet GetSelectedDetailsDataSet()
		{
			int[] rows = gridViewStockDetail.GetSelectedRows();

			if (rows == null)
				return null;

			// Returns null only when GetSelectedRows returns null; an empty selection gives a
			// dataset with no detail rows.
			DataSet ds = myStockReceive.StockReceiveDataSet.Clone();
			DataTable dt = ds.Tables[1];

			for (int i = 0; i < rows.Length; i++)
			{
				DataRow dr = gridViewStockDetail.GetDataRow(rows[i]);

				if (dr != null)
					dt.ImportRow(dr);
			}

			return ds;
		}

		#region "Mouse Drag Drop"

		/// <summary>
		/// Dragging the header panel always carries the whole current dataset, flagged true, and it
		/// is sent only after all pending edits commit.
		/// </summary>
		private void panelHeader_MouseDown(object sender, MouseEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			// Remembered so that FormStockReceiveEntry_DragDrop can ignore a drop of this same
			// dataset back onto its own form.
			myLastDragDataSet = myStockReceive.StockReceiveDataSet;
			this.DoDragDrop(new DocumentCarrier(myLastDragDataSet,true), DragDropEffects.Copy);
		}

		/// <summary>
		/// Dragging is armed only when the press lands inside a data row. MouseUp and ShowingEditor
		/// disarm it, so a click that opens a cell editor does not start a drag.
		/// </summary>
		private void gridViewStockDetail_MouseDown(object sender, MouseEventArgs e)
		{
			if (gridViewStockDetail.CalcHitInfo(new Point(e.X, e.Y)).InRow)
				myCanDrag = true;
		}

		private void gridViewStockDetail_MouseUp(object sender, MouseEventArgs e)
		{
			myCanDrag = false;
		}

		/// <summary>
		/// With no selected rows the whole document is dragged; otherwise only the selected detail
		/// rows are dragged, flagged false.
		/// </summary>
		private void gridViewStockDetail_MouseMove(object sender, MouseEventArgs e)
		{
			if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && myCanDrag)
			{
				if (!EndDocumentEdit())
					return;

				if (gridViewStockDetail.SelectedRowsCount == 0)
					myLastDragDataSet = myStockReceive.StockReceiveDataSet;
				else
				{
					myLastDragDataSet = GetSelectedDetailsDataSet();
				}

				if (myLastDragDataSet != null)
					this.DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
			}
		}

		private void gridViewStockDetail_ShowingEditor(object sender, CancelEventArgs e)
		{
			myCanDrag = false;
		}

		/// <summary>
		/// Drops are refused in View mode and for any data that is not a DocumentCarrier.
		/// </summary>
		private void FormStockReceiveEntry_DragOver(object sender, DragEventArgs e)
		{
			if (myStockReceive.Action == StockReceiveAction.View)
				e.Effect = DragDropEffects.None;
			else if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// BeginUpdate suspends grid repainting during the import. The finally block guarantees
		/// EndUpdate even when the import throws, so the grid never stays frozen.
		/// </summary>
		private void Drop()
		{
			try
			{
				gridViewStockDetail.BeginUpdate();
				myStockReceive.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
			}
			finally
			{
				gridViewStockDetail.EndUpdate();
			}
		}

		private void FormStockReceiveEntry_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
			{
				myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));

				// This is a reference comparison: a drop is imported only when its dataset is not
				// the one this form last started dragging.
				if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
					ExecuteWithPauseUndo(Drop);
			}
		}
		#endregion

		#region Cut, Copy and Paste

		/// <summary>
		/// The paste and KIV items are enabled only outside View mode, and copying selected details
		/// needs at least one selected row.
		/// </summary>
		private void barSubItem1_Popup(object sender, EventArgs e)
		{
			barItemCopySelectedDetails.Enabled = gridViewStockDetail.SelectedRowsCount > 0;
			barItemPasteItemDetailOnly.Enabled = myStockReceive.Action != StockReceiveAction.View;
			barItemPasteWholeDocument.Enabled = myStockReceive.Action != StockReceiveAction.View;
			barBtnSaveInKIV.Enabled = (myStockReceive.Action != StockReceiveAction.View);
		}

		private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			ClipboardHelper.SetDataObject(myStockReceive.ExportAsXml());
		}

		private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;

			ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
		}

		/// <summary>
		/// Reads Unicode text from the clipboard and tries it first as XML. If that raises
		/// XmlException, it retries the text as tab-delimited, and a false result there shows the
		/// invalid-format message. A clipboard without Unicode text does nothing.
		/// </summary>
		private void PasteFromClipboard(bool wholeDocument)
		{
			IDataObject data;

			try
			{
				// Clipboard access can throw while another process holds the clipboard, so the
				// error text is followed by a please-try-again message and the paste stops.
				data = Clipboard.GetDataObject();
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(StockReceiveStringId.ErrorMessage_Pleasetryagain));
				return;
			}

			if (data.GetDataPresent(DataFormats.UnicodeText))
			{
				string s = (string)data.GetData(DataFormats.UnicodeText);

				try
				{
					// Exceptions from ImportFromXml other than XmlException are not caught here,
					// so an AppException reaches ExecuteWithPauseUndo's handler. EndUpdate still
					// runs through the finally block.
					gridViewStockDetail.BeginUpdate();
					myStockReceive.ImportFromXml(s, wholeDocument);
				}
				catch (System.Xml.XmlException)
				{
					try
					{
						if (!myStockReceive.ImportFromTabDelimitedText(s, wholeDocument))
						{
							AppMessage.ShowMessage(this, Localizer.GetString(StockReceiveStringId.ShowMessage_InvalidTextFormat));
						}
					}
					catch (DataAccessException dae)
					{
						AppMessage.ShowErrorMessage(this, dae.Message);
					}
				}
				finally
				{
					gridViewStockDetail.EndUpdate();
				}
			}			
		}

		private void PasteWholeDocument()
		{
			PasteFromClipboard(true);
		}

		/// <summary>
		/// A whole-document paste can change header fields, so it needs EndDocumentEdit; the
		/// detail-only paste below needs only EndGridEdit.
		/// </summary>
		private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			ExecuteWithPauseUndo(PasteWholeDocument);
		}

		private void PasteItemDetailOnly()
		{
			PasteFromClipboard(false);
		}

		private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;

			ExecuteWithPauseUndo(PasteItemDetailOnly);
		}
		#endregion

		#region Copy From and Copy To

		private void barSubItem2_Popup(object sender, EventArgs e)
		{
			barItemCopyFrom.Enabled = myStockReceive.Action != StockReceiveAction.View;
		}

		/// <summary>
		/// Only the first selected key is used. The chosen document is loaded through Command.Edit
		/// and imported whole, then the form's script runs AfterCopyFromOtherDocument before the
		/// document's script does.
		/// </summary>
		private void CopyFromStock()
		{
			using (FormStockReceiveSearch f = new FormStockReceiveSearch(myStockReceive.Command, myDBSetting, "Copy from other Stock Receive", false))
			{
				if (f.ShowDialog(this) == DialogResult.OK)
				{
					long docKey = f.SelectedDocKeys[0];

					StockReceive sourceOutput = myStockReceive.Command.Edit(docKey);

					myStockReceive.ImportFromDataSet(sourceOutput.StockReceiveDataSet, true);

					FormStockReceiveEntry.AfterCopyFromOtherDocumentEventArgs ev = new FormStockReceiveEntry.AfterCopyFromOtherDocumentEventArgs(myStockReceive, sourceOutput);

                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { ev.GetType() }, new object[] { ev });
                    myStockReceive.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { ev.GetType() }, new object[] { ev });
				}
			}
		}

		private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			ExecuteWithPauseUndo(CopyFromStock);
		}

		/// <summary>
		/// Checks the STK_RCV_NEW access right before creating anything. The current dataset is
		/// copied into a fresh document, both scripts see AfterCopyToNewDocument, and the copy
		/// opens in its own entry form. A null result from AddNew ends the action silently.
		/// </summary>
		private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			try
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_NEW", true))
					return;

				StockReceive stockReceive = myStockReceive.Command.AddNew();

				if (stockReceive != null)
				{
					stockReceive.ImportFromDataSet(myStockReceive.StockReceiveDataSet, true);

					FormStockReceiveEntry.AfterCopyToNewDocumentEventArgs ev = new FormStockReceiveEntry.AfterCopyToNewDocumentEventArgs(stockReceive, myStockReceive);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { ev.GetType() }, new object[] { ev });
                    myStockReceive.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { ev.GetType() }, new object[] { ev });
					FormStockReceiveCmd.StartEntryForm(stockReceive);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		#endregion

		#region Undo and Redo

		/// <summary>
		/// Restores the header record from the master undo history, with a wait cursor shown
		/// meanwhile; nothing happens in View mode.
		/// </summary>
		private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (myStockReceive.Action == StockReceiveAction.View)
				return;

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				myMasterRecordUndo.Undo();
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}
		
		/// <summary>
		/// Passed to the range-set dialog as its recalculation callback; the subtotal is recomputed
		/// only when at least one column was reported as changed.
		/// </summary>
		private void CalcSubTotal(DataRow row, string[] columnChanged)
		{
			if (columnChanged.Length > 0)
				myStockReceive.CalcSubTotal(row);
		}

		private void sbtnUndo_Click(object sender, EventArgs e)
		{
			if (myStockReceive.Action == StockReceiveAction.View)
				return;

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				// The detail undo runs inside BeginLoadDetailData and EndLoadDetailData, with grid
				// repainting suspended until it finishes.
				gridViewStockDetail.BeginUpdate();
				myStockReceive.BeginLoadDetailData();
				myDetailRecordUndo.Undo();
				myStockReceive.EndLoadDetailData();
				gridViewStockDetail.EndUpdate();
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}
		#endregion

		#region Select all & Range Set

		private void sbtnSelectAll_Click(object sender, EventArgs e)
		{
			gridViewStockDetail.SelectAll();
			myGridControl.Focus();
		}

		private void RangeSet()
		{
			// Filled by the range-set dialog; any entries are listed to the user, joined by
			// commas, after detail loading ends.
			var notSelectedUOM = new List<string>();
			myStockReceive.BeginLoadDetailData();
			FormStockDocumentRangeSet.RangeSet(this, gridViewStockDetail, myDBSetting, CalcSubTotal, notSelectedUOM);
			myStockReceive.EndLoadDetailData();
			if (notSelectedUOM.Count > 0)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(StockReceiveStringId.InfoMessage_NoHaveSelectedUOM, string.Join(", ", notSelectedUOM.ToArray())));
			}
		}

		private void sbtnRangeSet_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(RangeSet);
		}

		private void gridViewStockDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			if (myStockReceive == null )
				return;

			bool myViewOnly = myStockReceive.Action == StockReceiveAction.View;
			// Range set is enabled only outside View mode and while at least one row is selected.
			sbtnRangeSet.Enabled = (!myViewOnly) && (gridViewStockDetail.SelectedRowsCount > 0);
		}

		#endregion

		private void iEditMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelper.EditMRUItems();
		}

		/// <summary>
		/// Pauses both undo recorders so a bulk change is not captured step by step. Afterwards
		/// each recorder is resumed, and SaveState runs only when IsPauseCapture reports false
		/// after the resume, so a recorder that is still paused saves nothing. An AppException is
		/// shown to the user; other exceptions propagate after the cursor is restored.
		/// </summary>
		private void ExecuteWithPauseUndo (System.Windows.Forms.MethodInvoker sDelegate)
		{
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				if (myMasterRecordUndo != null)
					myMasterRecordUndo.PauseCapture();

				if (myDetailRecordUndo != null)
					myDetailRecordUndo.PauseCapture();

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

				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// When the value was accepted from the popup (flag set in CloseUp), the grid edit is
		/// committed at once and the flag cleared. The inquiry panel reloads on every change.
		/// </summary>
		private void repositoryItemLookUpEditItem_EditValueChanged(object sender, EventArgs e)
		{
			if (myItemCodeFromPopup)
			{
				EndGridEdit();
				myItemCodeFromPopup = false;
			}

			ucInquiryReload();
		}

		private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
		{
			if (myStockReceive != null)
				myStockReceive.DocNoFormatName = luEdtDocNoFormat.Text;

			SetWindowCaption();
		}

		private void repositoryItemLookUpEditItem_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
		{
			if (e.AcceptValue)
				myItemCodeFromPopup = true;
		}

		private void FormStockReceiveEntry_Deactivate(object sender, EventArgs e)
		{
			myHasDeactivated = true;
		}

		/// <summary>
		/// Toggles the inquiry panel and its splitter together and swaps the bottom panel between
		/// the two stored heights. The button text then names the view the next click will show.
		/// </summary>
		private void sbtnShowInstantInfo_Click(object sender, EventArgs e)
		{
			ucInquiryStock.Visible = !ucInquiryStock.Visible;
			splitterControl1.Visible = ucInquiryStock.Visible;

			if (ucInquiryStock.Visible)
			{
				panelBottom.Height = myInstantInfoHeight;
				sbtnShowInstantInfo.Text = Localizer.GetString(StockReceiveStringId.Code_ShowFooter);
				ucInquiryReload();
			}
			else
			{
				panelBottom.Height = myFooterHeight;
				sbtnShowInstantInfo.Text = Localizer.GetString(StockReceiveStringId.Code_ShowInstantInfo);
			}
		}

		private void repositoryItemLookUpEditItemUOM_EditValueChanged(object sender, EventArgs e)
		{
			ucInquiryReload();
		}

		/// <summary>
		/// On a failed save, DialogResult is reset to None, which stops a modal form from closing.
		/// </summary>
		private void sbtnSave_Click(object sender, EventArgs e)
		{
			if (Save(SaveDocumentAction.Save))
				CheckContinueToNewDocument();
			else
				this.DialogResult = DialogResult.None;
		}

		private void sbtnSavePreview_Click(object sender, EventArgs e)
		{
			if (Save(SaveDocumentAction.SaveAndPreview))
				CheckContinueToNewDocument();
			else
				this.DialogResult = DialogResult.None;
		}

		private void sbtnSavePrint_Click(object sender, EventArgs e)
		{
			if (Save(SaveDocumentAction.SaveAndPrint))
				CheckContinueToNewDocument();
			else
				this.DialogResult = DialogResult.None;
		}

		/// <summary>
		/// When the next-record box is visible and checked and AddNew returns a document, the form
		/// is reused for that new document. In every other case it closes.
		/// </summary>
		private void CheckContinueToNewDocument()
		{
			if ((chkedtNextRecord.Visible) && (chkedtNextRecord.Checked))
			{
				StockReceive stockReceive = myStockReceive.Command.AddNew();

				if (stockReceive != null)
				{
					SetStockReceive(stockReceive);
					FocusFirstControl();
					return;
				}
			}

			this.Close();
		}

		private void gridViewStockDetail_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
		{
			GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(StockReceiveStringId.Code_StockReceive));
		}
		#region "Save In KIV"

		/// <summary>
		/// Save in KIV
		/// </summary>
		public bool SaveToKIVFolder(string saveReason)
		{
			if (!EndDocumentEdit())
				return false;

			try
			{
				bool ret = SaveTempDocument(saveReason);
				if (ret)
					mySaveInKIV = true;
				return ret;
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return false;
			}

		}

		/// <summary>
		/// myInProcessTempDocument works as a busy counter. A call made while a temp save or delete
		/// is running returns false without saving, for example a timer tick during a manual KIV
		/// save. An exception from SaveToTempDocument still decrements the counter and then
		/// propagates.
		/// </summary>
		private bool SaveTempDocument(string saveReason)
		{

			if (myInProcessTempDocument > 0)
				return false;

			lock (this)
			{
				myInProcessTempDocument++;

				try
				{
					myStockReceive.SaveToTempDocument(saveReason);
				}
				finally
				{
					if (myInProcessTempDocument > 0)
						myInProcessTempDocument--;
				}
			}

			return true;
		}

		/// <summary>
		/// Raises the same busy counter as SaveTempDocument, so an auto-save cannot start while the
		/// temp copy is being deleted.
		/// </summary>
		private void DeleteTempDocument()
		{
			lock (this)
			{
				myInProcessTempDocument++;

				try
				{
					//delete temp doc.
					TempDocument.Delete(myDBSetting, myStockReceive.DocKey);
				}
				finally
				{
					if (myInProcessTempDocument > 0)
						myInProcessTempDocument--;
				}
			}
		}

		#endregion

		/// <summary>
		/// The form closes only when the KIV save succeeded.
		/// </summary>
		private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (SaveToKIVFolder("K.I.V."))
				this.Close();
		}	

		/// <summary>
		/// Auto-save runs only while the form is visible, editable, enabled in settings and not
		/// disabled. Failures go to the error log rather than a dialog, so a timer tick never
		/// interrupts the user.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (this.Visible && myStockReceive.Action != StockReceiveAction.View && TempDocumentSetting.Default.EnableAutoSave&& !IsAutoSaveDisabled())
			{
				try
				{
					SaveTempDocument("Auto-save");
				}
				catch (Exception ex)
				{
					StandardExceptionHandler.WriteExceptionToErrorLog(ex);
				}
			}
		}

		/// <summary>
		/// Prev and Next move relative to the current DocNo. A null result leaves the form on the
		/// current document, and an AppException is shown before returning.
		/// </summary>
		private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
		{
			StockReceive stockReceive = null;

			try
			{
				if (e.ButtonType == NavigatorButtonType.First)
					stockReceive = myStockReceive.Command.ViewFirst();
				else if (e.ButtonType == NavigatorButtonType.Prev)
					stockReceive = myStockReceive.Command.ViewPrev((string)myStockReceive.DocNo);
				else if (e.ButtonType == NavigatorButtonType.Next)
					stockReceive = myStockReceive.Command.ViewNext((string)myStockReceive.DocNo);
				else if (e.ButtonType == NavigatorButtonType.Last)
					stockReceive = myStockReceive.Command.ViewLast();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}

			if (stockReceive != null)
				SetStockReceive(stockReceive);
		}

		#region Serial Numbers

		private void sbtnSerialNo_Click(object sender, EventArgs e)
		{
			// Negative handles belong to DevExpress group rows or the new-item row, which have no
			// serial numbers to edit.
			if (gridViewStockDetail.FocusedRowHandle < 0)
				return;

			DataRow row = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
			if (row != null)
			{
				ShowSerialNumberEntryForm(row);
			}
		}

		/// <summary>
		/// The rate returned for the row's item and UOM, times Qty, rounded, gives the serial count
		/// passed to the entry form; for example, rate 12 and Qty 2 give 24. In New or Edit mode
		/// the dialog's NeedToUpdateQty can then rewrite Qty from the entered serial count. For
		/// example, 30 serials at rate 12 give 30/12 = 2.5 before RoundQuantity. After that come
		/// the unit cost, the row subtotal and the document totals.
		/// </summary>
		private void ShowSerialNumberEntryForm(DataRow dr)
		{
			if (dr == null)
				return;

			decimal itemRate = CYDETOR.TelroNex.Invoicing.InvoicingHelper.GetItemRate(myDBSetting, dr["ItemCode"].ToString(), dr["UOM"].ToString());
			// A zero rate returns before the dialog opens, which also keeps the later division by
			// itemRate from dividing by zero.
			if (itemRate == 0)
				return;

			long qty = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(itemRate * CYDETOR.Data.Convert.ToDecimal(dr["Qty"])));
			long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);

			bool isNeedToUpdateQty = true;
			using (CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntry form = new CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntry(
				myDBSetting, "SR", myStockReceive.DocKey, dtlKey, 
				myStockReceive.DataTableSerialNo, dr["BatchNo"].ToString(), dr["ItemCode"].ToString(), dr["Description"].ToString(),
				qty, myStockReceive.Action == StockReceiveAction.View, 
				myStockReceive.DataTableDetail, null))
			{
				form.ShowDialog(this);				
				isNeedToUpdateQty = form.NeedToUpdateQty;
			}

			if (myStockReceive.Action == StockReceiveAction.New || myStockReceive.Action == StockReceiveAction.Edit)
			{
				myStockReceive.BeginLoadDetailData();
				try
				{
					if (isNeedToUpdateQty)
					{
						long countOfSN = myStockReceive.GetSerialNumberCount(dtlKey);
						dr["Qty"] = myDecimalSetting.RoundQuantity(((decimal)countOfSN / itemRate));
						myStockReceive.UpdateUnitCost(dr);
						myStockReceive.CalcSubTotal(dr);
						myStockReceive.UpdateSubTotal();
					}

					// The SerialNoList memo is rebuilt in New and Edit mode whether or not Qty
					// changed, so it matches the serial table after any edits in the dialog.
					dr["SerialNoList"] = CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GenerateSNMemoString(myStockReceive.DataTableSerialNo, dtlKey);
				}
				finally
				{
					myStockReceive.EndLoadDetailData();
				}
			}			
		}

		#endregion
	}
}
