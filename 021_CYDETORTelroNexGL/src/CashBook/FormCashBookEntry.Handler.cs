/*
 * Handles the cash book entry form's events: shortcut keys, cancelling and uncancelling, copying
 * and pasting details by clipboard or drag and drop, copying to and from other documents, payment
 * rows and teardown. Data that comes in reaches myCashBook through ImportFromDataSet or
 * ImportFromXml, and most of those calls are wrapped in ExecuteWithPauseUndo so that each import
 * becomes one undo state. AcceptEdit pushes pending editor values into the data tables before any
 * dataset is read or exported. Cleanup detaches handlers, bindings and undo recorders and sets
 * myCashBook to null, which KeyDown and panelHeader_MouseDown check before doing anything.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.DragDrop;
using System.Windows.Forms;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Drawing;
using System.ComponentModel;
using CYDETOR.TelroNex.WinForms;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using System.Data;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Report;
using System.Diagnostics;

namespace CYDETOR.TelroNex.GL.CashBook
{
	public partial class FormCashBookEntry
	{
		/// <summary>
		/// Teardown runs in a fixed order: stop the timer, delete the temporary document when
		/// needed, detach the document's handlers before PrepareForDispose, then unbind the
		/// controls and dispose the undo recorders.
		/// </summary>
		private void Cleanup()
		{
			// Disabling the timer first stops its Tick events from reaching objects that are
			// released below.
			this.timer1.Enabled = false;

			// The temporary document is deleted only while the form is visible, not saved into KIV
			// and not in View mode.
			if (this.Visible == true &&
				this.mySaveInKIV == false &&
				this.myCashBook.Action != CashBookAction.View)
			{
				// A failed delete is only logged, so the rest of the teardown still runs.
				try
				{
					this.DeleteTempDocument();
				}
				catch (Exception ex)
				{
					CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
				}
			}

			if (this.myFilterOption != null)
			{
				this.myFilterOption.Document = null;
				this.myFilterOption = null;
			}

			if (this.myCashBook != null)
			{
				// Handlers are removed before PrepareForDispose, so this form no longer reacts to
				// changes in the document's tables.
				this.UnlinkDelegate();
				this.myCashBook.DataTableDetail.ColumnChanged -= new DataColumnChangeEventHandler(this.DataTableDetail_ColumnChanged);

				this.myCashBook.PrepareForDispose();
				this.myCashBook = null;
			}

			// Clearing the grid source and every control binding drops the controls' references to
			// the document's tables.
			myGridControl.DataSource = null;
			CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);

			if (this.myMasterRecordUndo != null)
			{
				// The handler is detached before Dispose, so the form gets no more CanUndoChanged
				// calls from the released recorder.
				this.myMasterRecordUndo.CanUndoChanged -= new EventHandler(this.myMasterRecordUndo_CanUndoChanged);
				this.myMasterRecordUndo.Dispose();
				this.myMasterRecordUndo = null;
			}

			if (this.myDetailRecordUndo != null)
			{
				this.myDetailRecordUndo.CanUndoChanged -= new EventHandler(this.myDetailRecordUndo_CanUndoChanged);
				this.myDetailRecordUndo.Dispose();
				this.myDetailRecordUndo = null;
			}
		}

		/// <summary>
		/// Each toggle writes the new checked value straight to the "CashBookCondition.setting"
		/// user setting.
		/// </summary>
		private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
		{
			CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(
				new CashBookKeepAfterSave() { CheckKeepAfterSave = this.chkedtNextRecord.Checked },
				"CashBookCondition.setting");
		}

		/// <summary>
		/// Ctrl+Shift+M, E and N switch tabs in any mode. The other shortcuts work outside View
		/// mode, and View mode handles only F2 and Delete. Buttons are fired through PerformClick,
		/// and most of them only when enabled, so the buttons' own checks still apply.
		/// </summary>
		private void FormCashBookEntry_KeyDown(object sender, KeyEventArgs e)
		{
			// myCashBook is null once Cleanup has run, so keys pressed after teardown are ignored.
			if (this.myCashBook == null)
				return;

			if (e.Shift && e.Control)
			{
				if (e.KeyCode == Keys.M)
				{
					if (this.tabControl1.SelectedTabPage != this.tabPageMain)
					{
						this.tabControl1.SelectedTabPage = this.tabPageMain;
					}
					this.myGridControl.Focus();
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.E)
				{
					if (this.tabControl1.SelectedTabPage != this.tabPageExternalLink)
					{
						this.tabControl1.SelectedTabPage = this.tabPageExternalLink;
					}
					this.externalLinkBox1.Focus();
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.N)
				{
					if (this.tabControl1.SelectedTabPage != this.tabPageNote)
					{
						this.tabControl1.SelectedTabPage = this.tabPageNote;
					}
					this.memoEdtNote.Focus();
					e.Handled = true;
				}
			}
			else if (this.myCashBook.Action != CashBookAction.View)
			{
				// With no modifier keys: Insert appends a detail, F3, F8 and F7 save, save and
				// preview, or save and print, F12 runs range set, and F6 moves focus between
				// areas.
				if (e.Shift == false && e.Control == false && e.Alt == false)
				{
					if (e.KeyCode == Keys.Insert)
					{
						this.AddNewDetail();
						this.myGridControl.Focus();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F3)
					{
						this.sbtnSave.PerformClick();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F8)
					{
						this.sbtnSavePreview.PerformClick();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F7)
					{
						this.sbtnSavePrint.PerformClick();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F12)
					{
						if (this.sbtnRangeSet.Enabled)
						{
							this.sbtnRangeSet.PerformClick();
							e.Handled = true;
						}
					}
					else if (e.KeyCode == Keys.F6)
					{
						// Walks up the parent chain to find out whether the focused control sits
						// inside a tab page. For example, focus in memoEdtNote reaches
						// tabPageNote, so c is not null and focus goes to mruEditDealWith.
						Control c = this.ActiveControl;
						while (c != null)
						{
							if (c is DevExpress.XtraTab.XtraTabPage)
								break;

							c = c.Parent;
						}

						// When c is null, focus is outside every tab page. From the payment grid,
						// F6 moves into the main control of the selected tab. From anywhere else,
						// it moves to the payment grid.
						if (c == null)
						{
							if (this.ActiveControl == this.myPaymentGridControl)
							{
								if (this.tabControl1.SelectedTabPage == this.tabPageMain)
								{
									if (this.myGridControl.CanFocus)
									{
										this.myGridControl.Focus();
										return;
									}
								}
								else if (this.tabControl1.SelectedTabPage == this.tabPageExternalLink)
								{
									if (this.externalLinkBox1.CanFocus)
									{
										this.externalLinkBox1.Focus();
										return;
									}
								}
								else if (this.memoEdtNote.CanFocus)
								{
									this.memoEdtNote.Focus();
									return;
								}
							}
							else
							{
								if (this.myPaymentGridControl.CanFocus)
								{
									this.myPaymentGridControl.Focus();
									return;
								}
							}
						}
						else
						{
							if (this.mruEditDealWith.CanFocus)
							{
								this.mruEditDealWith.Focus();
								return;
							}
						}
					}
				}
				else if (e.Control == true && e.Alt == true)
				{
					if (e.KeyCode == Keys.A)
					{
						this.gridViewCashBookDetail.SelectAll();
						this.myGridControl.Focus();
						e.Handled = true;
					}
				}
				else if (e.Alt == true && e.Shift == true)
				{
					if (e.KeyCode == Keys.Up)
					{
						if (this.sbtnUp.Enabled == true)
						{
							this.sbtnUp.PerformClick();
							e.Handled = true;
						}
					}
					else if (e.KeyCode == Keys.Down)
					{
						if (this.sbtnDown.Enabled == true)
						{
							this.sbtnDown.PerformClick();
							e.Handled = true;
						}
					}
				}
				else if (e.Control == true)
				{
					if (e.KeyCode == Keys.Delete)
					{
						if (this.sbtnDeleteDTL.Enabled == true)
						{
							this.sbtnDeleteDTL.PerformClick();
							e.Handled = true;
						}
					}
					else if (e.KeyCode == Keys.Insert)
					{
						this.InsertDetailBefore();
						this.myGridControl.Focus();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.Z)
					{
						if (this.sbtnUndo.Enabled == true)
						{
							this.sbtnUndo.PerformClick();
							e.Handled = true;
						}
					}
					else if (e.KeyCode == Keys.F)
					{
						// The button-pressed handler is called directly with a null argument. The
						// long-description handler never reads e, so null is accepted.
						this.repositoryItemButtonEditLongDescription_ButtonPressed(this.repositoryItemButtonEditFurtherDescription, null);
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.G)
					{
						this.repositoryItemButtonEditTaxDetail_ButtonPressed(this.repositoryItemButtonEditTaxDetail, null);
						e.Handled = true;
					}
				}
			}
			else
			{
				if (e.KeyCode == Keys.F2)
				{
					if (this.sbtnEdit.Enabled == true)
					{
						this.sbtnEdit.PerformClick();
						e.Handled = true;
					}
				}
				else if (e.KeyCode == Keys.Delete)
				{
					if (this.sbtnDelete.Enabled == true)
					{
						this.sbtnDelete.PerformClick();
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// After a deactivation, the lookups are refreshed and focus is left alone. Otherwise focus
		/// moves to the first control.
		/// </summary>
		private void FormCashBookEntry_Activated(object sender, EventArgs e)
		{
			if (this.myHasDeactivated)
			{
				this.RefreshLookupEdit();
			}
			else
			{
				this.FocusFirstControl();
			}
		}

		/// <summary>
		/// One button both cancels and uncancels, depending on Cancelled. The call passes these
		/// gates in order: the GL_CB_CANCEL right, GL_CB_PRINTED_CANCEL when printed-document
		/// rights are on and PrintCount &gt; 0, CheckForCancel, the bank reconciliation check, and
		/// finally user confirmation. Any failed gate ends the call without changing the document.
		/// </summary>
		private void btnCancelDoc_Click(object sender, EventArgs e)
		{
			if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_CANCEL", this))
				return;

			if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				this.myCashBook.PrintCount > 0
				&& !this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.PrintedCancel)))
				return;

			try
			{
				this.myCashBook.CheckForCancel();
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
				return;
			}

			// The flag is true when the document is about to be cancelled and false when it is
			// about to be uncancelled.
			if (!BankTransCommand.CheckPaymentTableReconciliationStatus(this.myDBSetting, this.myCashBook.Cancelled == false, this.myCashBook.DataTablePayment))
				return;

			string msgConfirmAction;

			if (this.myCashBook.Cancelled)
				msgConfirmAction = Localizer.GetString(CashBookStringId.ConfirmMessage_UncancelCashTransactionAction, this.myCashBook.DocNo);
			else
				msgConfirmAction = Localizer.GetString(CashBookStringId.ConfirmMessage_CancelCashTransactionAction, this.myCashBook.DocNo);

			if (CYDETOR.Application.AppMessage.ShowConfirmMessage(msgConfirmAction))
			{
				try
				{
					// docKeyName is "PV" for a CashPayment and "OR" for any other type. For
					// example, a CashReceipt is logged under "OR" with the receipt voucher label.
					// fullNumber is used only in the activity text.
					string fullNumber = "";

					string docKeyName = "";
					if (this.myCashBook.DocType == CashBookType.CashPayment)
					{
						docKeyName = "PV";
						fullNumber = Localizer.GetString(CashBookString.PaymentVoucher, this.myCashBook.DocNo.ToString());
					}
					else
					{
						docKeyName = "OR";
						fullNumber = Localizer.GetString(CashBookString.ReceiptVoucher, this.myCashBook.DocNo.ToString());
					}

					if (this.myCashBook.Cancelled)
					{
						this.myCashBook.UncancelDocument(this.myUserAuthentication.LoginUserID);
						ActivityStream.Activity.Log(this.myDBSetting,
							docKeyName,
							this.myCashBook.DocKey,
							0,
							Localizer.GetString(CashBookString.Uncancel, this.myUserAuthentication.LoginUserID, fullNumber),
						"");
					}
					else
					{
						this.myCashBook.CancelDocument(this.myUserAuthentication.LoginUserID);
						ActivityStream.Activity.Log(this.myDBSetting,
							docKeyName,
							this.myCashBook.DocKey,
							0,
							Localizer.GetString(CashBookString.Cancel, this.myUserAuthentication.LoginUserID, fullNumber),
						"");
					}

					// Brings the buttons in line with the new cancelled state.
					this.SetControlState();
				}
				catch (DBConcurrencyException)
				{
					// A concurrency conflict is passed to the shared helper under the "CB"
					// document type and this DocKey.
					DocumentEditHelper.HandleDBConcurrencyException(this.myDBSetting, "CB", this.myCashBook.DocKey);
				}
				catch (CYDETOR.Application.AppException ex)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}

		private void repositoryItemButtonEditLongDescription_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Commits the pending cell edit first so the editor sees current values. The row
			// handle is then turned into a DataTableDetail index, because FormRichTextEditor works
			// on the table row directly.
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewCashBookDetail);
			int row = this.gridViewCashBookDetail.GetDataSourceRowIndex(this.gridViewCashBookDetail.FocusedRowHandle);

			// A negative index, as when no data row has focus, ends the call without opening the
			// editor.
			if (row < 0)
				return;

			// The editor opens read-only in View mode.
			bool allowEdit = this.myCashBook.Action != CashBookAction.View;

			using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor frm = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(
				this.myDBSetting, this.myCashBook.DataTableDetail, row, "FurtherDescription",
				Localizer.GetString(CashBookEntryStringId.FurtherDescription), allowEdit))
			{
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Pushes pending edits from the DealWith binding and the three grids into the data tables.
		/// A DataException is shown and swallowed, so callers go on with whatever values were
		/// committed.
		/// </summary>
		private void AcceptEdit()
		{
			try
			{
				if (this.mruEditDealWith != null)
				{
					if (this.mruEditDealWith.BindingManager != null)
					{
						this.mruEditDealWith.BindingManager.EndCurrentEdit();
					}
				}

				CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewCashBookDetail);

				CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewCashBookIGDetail);
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewPayment);
			}
			catch (DataException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Pauses both undo recorders, so the bulk changes made by the delegate are not captured
		/// step by step, and shows a wait cursor. An AppException is shown as a message. Other
		/// exceptions still pass through finally, which restores capture and the cursor.
		/// </summary>
		private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
		{
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			this.myMasterRecordUndo.PauseCapture();
			this.myDetailRecordUndo.PauseCapture();
			try
			{

				sDelegate();
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
			finally
			{
				this.myMasterRecordUndo.ResumeCapture();

				// SaveState runs only if capture is no longer paused after ResumeCapture. The
				// whole delegate then becomes one undo state.
				if (this.myMasterRecordUndo.IsPauseCapture() == false)
					this.myMasterRecordUndo.SaveState();

				this.myDetailRecordUndo.ResumeCapture();

				if (this.myDetailRecordUndo.IsPauseCapture() == false)
					this.myDetailRecordUndo.SaveState();

				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// Serializes the selected details together with their schema. The result is an empty
		/// string when nothing is selected.
		/// </summary>
		private string GetSelectedDetailsXml()
		{
			DataSet selectedCashBookDataSet = GetSelectedDetailsDataSet();

			if (selectedCashBookDataSet != null)
			{
				System.IO.StringWriter sw = new System.IO.StringWriter();
				selectedCashBookDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
				return sw.ToString();
			}
			else
				return "";
		}

		/// <summary>
		/// Clone copies only the structure, so the master table stays empty and only the selected
		/// rows are imported into Tables[1]. For example, 3 selected rows give 0 master rows and 3
		/// detail rows. The method returns null when there is no selection.
		/// </summary>
		private DataSet GetSelectedDetailsDataSet()
		{
			this.AcceptEdit();

			int[] selectedRowHandles = this.gridViewCashBookDetail.GetSelectedRows();

			if (selectedRowHandles == null || selectedRowHandles.Length == 0)
				return null;

			DataSet selectedCashBookDataSet = this.myCashBook.CashBookDataSet.Clone();
			DataTable selectedCashBookDetailDataTable = selectedCashBookDataSet.Tables[1];

			for (int i = 0; i < selectedRowHandles.Length; i++)
			{
				DataRow row = this.gridViewCashBookDetail.GetDataRow(selectedRowHandles[i]);
				// GetDataRow gives null for handles without a data row, such as group rows, and
				// those handles are skipped.
				if (row != null)
					selectedCashBookDetailDataTable.ImportRow(row);
			}

			return selectedCashBookDataSet;
		}

		/// <summary>
		/// Dragging the header carries the whole dataset with the whole-document flag set to true.
		/// myLastDragDataSet keeps it, so a drop back onto this form is ignored.
		/// </summary>
		private void panelHeader_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.myCashBook == null)
				return;

			this.AcceptEdit();
			this.myLastDragDataSet = this.myCashBook.CashBookDataSet;
			this.DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
		}

		private void gridViewStockDetail_MouseDown(object sender, MouseEventArgs e)
		{
			// A drag may start only from a press inside a row. MouseUp and ShowingEditor clear
			// myCanDrag, so clicking into a cell editor does not start a drag.
			if (gridViewCashBookDetail.CalcHitInfo(new Point(e.X, e.Y)).InRow == true)
				this.myCanDrag = true;
		}

		private void gridViewCashBookDetail_MouseUp(object sender, MouseEventArgs e)
		{
			this.myCanDrag = false;
		}

		private void gridViewCashBookDetail_ShowingEditor(object sender, CancelEventArgs e)
		{
			myCanDrag = false;
		}

		/// <summary>
		/// With the left button held after an in-row press: no selection drags the whole dataset,
		/// and a selection drags only the selected details. Both carriers have the whole-document
		/// flag set to false.
		/// </summary>
		private void gridViewCashBookDetail_MouseMove(object sender, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left && this.myCanDrag)
			{
				if (this.myCashBook == null)
					return;

				this.AcceptEdit();

				if (this.gridViewCashBookDetail.SelectedRowsCount == 0)
					this.myLastDragDataSet = this.myCashBook.CashBookDataSet;
				else
					this.myLastDragDataSet = this.GetSelectedDetailsDataSet();

				if (this.myLastDragDataSet != null)
					this.DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
			}
		}

		/// <summary>
		/// In View mode every drop is refused. Otherwise only a DocumentCarrier is accepted, and
		/// only as a copy.
		/// </summary>
		private void FormCashBookEntry_DragOver(object sender, DragEventArgs e)
		{
			if (myCashBook.Action == CashBookAction.View)
				e.Effect = DragDropEffects.None;
			else if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Reads the carrier from myDropDocCarrier because a MethodInvoker takes no arguments.
		/// BeginUpdate stops grid repaints during the import, and finally makes sure EndUpdate runs
		/// even if the import throws.
		/// </summary>
		private void Drop()
		{
			this.gridViewCashBookDetail.BeginUpdate();

			try
			{
				this.myCashBook.ImportFromDataSet(this.myDropDocCarrier.CarriedDataSet
					, this.myDropDocCarrier.AcceptWholeDocument);
			}
			finally
			{
				this.gridViewCashBookDetail.EndUpdate();
			}
		}

		private void FormCashBookEntry_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
			{
				this.myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
				// Compares references. A dataset that this same form started dragging is not
				// imported back into itself.
				if (this.myLastDragDataSet != this.myDropDocCarrier.CarriedDataSet)
				{
					this.ExecuteWithPauseUndo(Drop);
				}
			}
		}

		private void barSubItem1_Popup(object sender, EventArgs e)
		{
			// Copying selected details needs at least one selected row. Pasting and saving into
			// KIV need an editable document.
			this.barItemCopySelectedDetails.Enabled = (this.gridViewCashBookDetail.SelectedRowsCount > 0);
			this.barItemPasteItemDetailOnly.Enabled = this.myCashBook.Action != CashBookAction.View;
			this.barItemPasteWholeDocument.Enabled = this.myCashBook.Action != CashBookAction.View;
			this.barBtnSaveInKIV.Enabled = this.myCashBook.Action != CashBookAction.View;
		}

		private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ClipboardHelper.SetDataObject(this.myCashBook.ExportAsXml());
		}

		private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ClipboardHelper.SetDataObject(this.GetSelectedDetailsXml());
		}

		/// <summary>
		/// Clipboard.GetDataObject can throw, for example when the clipboard cannot be opened. The
		/// error is then shown with a request to try again.
		/// </summary>
		private void PasteFromClipboard(bool wholeDocument)
		{
			IDataObject data;

			try
			{
				data = Clipboard.GetDataObject();
			}
			catch (Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(CashBookStringId.ErrorMessage_PleaseTryAgain));
				return;
			}

			// Only Unicode text is imported. XmlException is swallowed, so pasting text that is
			// not XML changes nothing.
			if (data.GetDataPresent(DataFormats.UnicodeText))
			{
				string text = (string)data.GetData(DataFormats.UnicodeText);

				try
				{
					this.myCashBook.ImportFromXml(text, wholeDocument);
				}
				catch (System.Xml.XmlException)
				{
					//Ignore
				}

				return;
			}
		}

		private void PasteWholeDocument()
		{
			// A parameterless wrapper so the paste fits the MethodInvoker taken by
			// ExecuteWithPauseUndo.
			PasteFromClipboard(true);
		}

		private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.ExecuteWithPauseUndo(this.PasteWholeDocument);
		}

		private void PasteItemDetailOnly()
		{
			PasteFromClipboard(false);
		}

		private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.ExecuteWithPauseUndo(this.PasteItemDetailOnly);
		}

		private void barSubItem2_Popup(object sender, EventArgs e)
		{
			this.barItemCopyFrom.Enabled = (this.myCashBook.Action != CashBookAction.View);
		}

		/// <summary>
		/// Only the first selected key is used. The chosen document is loaded with View and
		/// imported as a whole. Then AfterCopyFromOtherDocument runs on the form's script object
		/// first and on the document's script object second.
		/// </summary>
		private void CopyFrom()
		{
			using (FormCashBookSearch frm = new FormCashBookSearch(this.myCashBook.Command, this.myDBSetting, Localizer.GetString(CashBookEntryStringId.CopyFromOtherCB), false))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					long selectedDocKey = frm.SelectedDocKeys[0];
					CashBook cb = this.myCashBook.Command.View(selectedDocKey);

					this.myCashBook.ImportFromDataSet(cb.CashBookDataSet, true);

					AfterCopyFromOtherDocumentEventArgs e = new AfterCopyFromOtherDocumentEventArgs(this.myCashBook, cb);

					this.myScriptObject.RunMethod("AfterCopyFromOtherDocument",
						new Type[] { e.GetType() },
						new object[] { e });

					this.myCashBook.ScriptObject.RunMethod("AfterCopyFromOtherDocument",
						new Type[] { e.GetType() },
						new object[] { e });
				}
			}
		}



		/// <summary>
		/// reportInfo.Tag must hold BeforePreviewDocumentEventArgs, or the cast throws. The print
		/// count is read from the database for "CB" and reportInfo.DocKey. For example, a count of
		/// 1 without GL_CB_PRINTED_PRINT returns false.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo)
		{
			if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint == false)
				return false;

			if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 && 
					!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", Localizer.GetString(BaseStringId.PrintedPrint)))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Follows the same rules as CheckBeforePrint, but uses AllowExport and the
		/// GL_CB_PRINTED_EXPORT right.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo)
		{
			if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport == false)
				return false;

			if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 &&
					!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", Localizer.GetString(BaseStringId.PrintedExport)))
					return false;
			}

			return true;
		}

		private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.ExecuteWithPauseUndo(this.CopyFrom);
		}

		/// <summary>
		/// Creates a new document of the same type with the whole dataset imported. If AddNew
		/// returns null, nothing more happens. The script hooks run before the new entry form
		/// opens.
		/// </summary>
		private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_NEW", this))
					return;

				CashBook cb = this.myCashBook.Command.AddNew(this.myCashBook.DocType);

				if (cb != null)
				{
					cb.ImportFromDataSet(this.myCashBook.CashBookDataSet, true);

					AfterCopyToNewDocumentEventArgs args = new AfterCopyToNewDocumentEventArgs(cb, this.myCashBook);

					this.myScriptObject.RunMethod("AfterCopyToNewDocument",
						new Type[] { args.GetType() },
						new object[] { args });

					this.myCashBook.ScriptObject.RunMethod("AfterCopyToNewDocument",
						new Type[] { args.GetType() },
						new object[] { args });

					FormCashBookCmd.StartEntryForm(cb);
				}
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Unlike the same-type copy, this fixes the type to CashPayment and runs no script hooks.
		/// </summary>
		private void barItemCopyToPaymentVoucher_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_NEW", this))
					return;

				CashBook cb = this.myCashBook.Command.AddNew(CashBookType.CashPayment);

				if (cb != null)
				{
					cb.ImportFromDataSet(this.myCashBook.CashBookDataSet, true);
					FormCashBookCmd.StartEntryForm(cb);
				}
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Fixes the type to CashReceipt and runs no script hooks.
		/// </summary>
		private void barItemCopyToReceiptVoucher_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_NEW", this))
					return;

				CashBook cb = this.myCashBook.Command.AddNew(CashBookType.CashReceipt);

				if (cb != null)
				{
					cb.ImportFromDataSet(this.myCashBook.CashBookDataSet, true);
					FormCashBookCmd.StartEntryForm(cb);
				}
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void sbtnAddPayment_Click(object sender, EventArgs e)
		{
			AddNewPayment();
		}

		private void sbtnDeletePayment_Click(object sender, EventArgs e)
		{
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(this.gridViewPayment);
		}

		/// <summary>
		/// Commits the payment grid edit first. Adding the row with payment undo paused and saving
		/// afterwards makes the new row one undo state. The new row is then selected by its Seq.
		/// </summary>
		private void AddNewPayment()
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewPayment);
			this.myPaymentDetailRecordUndo.PauseCapture();
			try
			{
				CashBookPaymentDetail paymentDetail = this.myCashBook.AddPaymentDetail();
				CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(this.gridViewPayment, paymentDetail.Seq);
			}
			finally
			{
				this.myPaymentDetailRecordUndo.ResumeCapture();
				if (this.myPaymentDetailRecordUndo.IsPauseCapture() == false)
					this.myPaymentDetailRecordUndo.SaveState();
			}
		}

		private void gridViewPayment_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// Field names are compared without regard to case. IsRCHQ changes the column
			// visibility, and PaymentMethod refreshes the balance shown.
			if (string.Compare(e.Column.FieldName, "IsRCHQ", true) == 0)
			{
				this.TurnRCHQAmountColumnVisibility();
			}
			else if (string.Compare(e.Column.FieldName, "PaymentMethod", true) == 0)
			{
				this.ShowCurrentBankAccountBalance(e.Value.ToString());
			}
		}

		/// <summary>
		/// Scans every payment row. If any row has IsRCHQ true, colRCHQAmount is placed after the
		/// detail grid's visible columns, otherwise it is hidden with -1. For example, rows false
		/// and true give a shown column.
		/// </summary>
		void TurnRCHQAmountColumnVisibility()
		{
			int rowCount = gridViewPayment.RowCount;
			bool showRCHQColumn = false;

			for (int rowHandle = 0; rowHandle < rowCount; rowHandle++)
			{
				if (CYDETOR.Data.Convert.TextToBoolean(this.gridViewPayment.GetRowCellValue(rowHandle, this.gridColumnIsRCHQ).ToString()))
				{
					showRCHQColumn = true;
				}
			}

			if (showRCHQColumn)
				this.colRCHQAmount.VisibleIndex = this.gridViewCashBookDetail.VisibleColumns.Count;
			else
				this.colRCHQAmount.VisibleIndex = -1;
		}

		private void gridViewCashBookDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			SetDetailButtonState();
		}

		void gridViewPayment_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			bool paymentGridHasRows = this.gridViewPayment.RowCount > 0;
			// Payment delete is enabled only when rows exist and the document is editable.
			this.sbtnDeletePayment.Enabled = paymentGridHasRows && this.myCashBook.Action != CashBookAction.View;

			DataRow row = this.gridViewPayment.GetDataRow(e.FocusedRowHandle);
			if (row != null)
			{
				string paymentMethod = row["PaymentMethod"].ToString();
				this.ShowCurrentBankAccountBalance(paymentMethod);
			}
		}

		/// <summary>
		/// An empty method hides the balance label. Without SYS_BHV_VIEW_BANK_BALANCE the call
		/// returns and the label is left as it was. A balance thread that is still running is
		/// aborted, with any exception ignored, before a new thread starts with the payment method
		/// as its argument.
		/// </summary>
		private void ShowCurrentBankAccountBalance(string paymentMethod)
		{
			if (paymentMethod.Length == 0)
			{
				this.labelBankBalance.Visible = false;
				return;
			}

			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_BANK_BALANCE", false))
				return;

			if (this.myShowBankBalanceThread != null && this.myShowBankBalanceThread.ThreadState == System.Threading.ThreadState.Running)
			{
				try
				{
					this.myShowBankBalanceThread.Abort();
				}
				catch
				{ }
			}
			this.myShowBankBalanceThread = new System.Threading.Thread(CalculateAndShowCurrentBankAccountBalance);
			this.myShowBankBalanceThread.Start(paymentMethod);
		}
	}
}
