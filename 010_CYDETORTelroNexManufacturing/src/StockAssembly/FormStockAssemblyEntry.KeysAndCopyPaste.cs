/*
 * Handles this entry form's keyboard shortcuts, its Activated and Deactivate events, and document
 * cancel/uncancel. It also fills the up-to-date cost grid and moves detail rows through drag-drop,
 * the clipboard, and copying from or to another stock assembly, with serial-number prompts in
 * between. Most handlers read myStockAssembly and its Action, so edit and view modes enable
 * different commands. Bulk imports go through ExecuteWithPauseUndo, so the master and detail undo
 * recorders capture one state afterwards rather than every row change. Drag and drop share
 * myLastDragDataSet and myDropDocCarrier, and activation relies on myHasDeactivated, which
 * Deactivate sets.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Misc;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
	public partial class FormStockAssemblyEntry : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Shortcuts are checked in a fixed order and each match sets e.Handled and returns.
		/// Ctrl+D1 and the Ctrl+Shift tab jumps come before the mode test, so they also work in
		/// view mode. In edit mode the branches go plain keys, then Ctrl+Alt, then Alt+Shift, then
		/// Ctrl alone, so the Ctrl branch only sees keys without Shift or Alt. View mode only
		/// offers F2, F8 and Delete.
		/// </summary>
		private void FormStockAssemblyEntry_KeyDown(object sender, KeyEventArgs e)
		{
			// The handler can fire before a document is attached, and every branch below reads
			// myStockAssembly.
			if (myStockAssembly == null)
				return;
			
			if ((e.Control && e.KeyCode==System.Windows.Forms.Keys.D1) && sBtnShowInstant.Visible && sBtnShowInstant.Enabled) {
				sBtnShowInstant.PerformClick();
				e.Handled = true;
				return;
			}
			if (e.Shift && e.Control) {
				if (e.KeyCode == System.Windows.Forms.Keys.M) {
					// The tab has to be selected before Focus is called, because a control on a
					// hidden tab page cannot take focus.
					if (tabControl1.SelectedTabPage != tabPageMainTree)
						tabControl1.SelectedTabPage = tabPageMainTree; //can change the ActiveControl!!
					treeListDetail.Focus();
					e.Handled = true;
					return;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.E) {
					if (tabControl1.SelectedTabPage != tabPageExternalLink)
						tabControl1.SelectedTabPage = tabPageExternalLink;//can change the ActiveControl!!
					externalLinkBox1.Focus();
					e.Handled = true;
					return;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.N) {
					if (tabControl1.SelectedTabPage != tabPageNote)
						tabControl1.SelectedTabPage = tabPageNote;//can change the ActiveControl!!
					memoEdtNote.Focus();
					e.Handled = true;
					return;
				}
			} else if (myStockAssembly.Action!=StockAssemblyAction.View) {
				if (!e.Shift && !e.Control && !e.Alt) {
					if (e.KeyCode == System.Windows.Forms.Keys.Insert) {
						AddNewTreeDetail();
						treeListDetail.Focus();
						e.Handled = true;
						return;
					}
					if (e.KeyCode == System.Windows.Forms.Keys.F3) {
						sbtnSave.PerformClick();
						e.Handled = true;
						return;
					}
					if (e.KeyCode == System.Windows.Forms.Keys.F8) {
						sbtnSavePreview.PerformClick();
						e.Handled = true;
						return;
					}
					if (e.KeyCode == System.Windows.Forms.Keys.F7) {
						sbtnSavePrint.PerformClick();
						e.Handled = true;
						return;
					}
					if (e.KeyCode == System.Windows.Forms.Keys.F9 && sBtnSearch.Enabled) {
						sBtnSearch.PerformClick();
						e.Handled = true;
						return;
					}
					if (e.KeyCode == System.Windows.Forms.Keys.F12 && sBtnRangeSetting.Enabled) {
						sBtnRangeSetting.PerformClick();
						e.Handled = true;
						return;
					}
					// F6 toggles focus between the header and the selected tab. When focus is
					// outside any TabPage it moves into the control of the selected tab. When
					// focus is already inside one it goes back to mruEdtDescription.
					if (e.KeyCode == System.Windows.Forms.Keys.F6) {
						// choose the associated MRUEdit
						Control activeControl = this.ActiveControl;
						// Walks up the parent chain until it reaches a TabPage or runs out of
						// parents; null means the focused control is not on a tab page.
						while ((activeControl!=null) && !(activeControl is TabPage))
							activeControl = activeControl.Parent;
						if (activeControl==null) {
							// not within a TabPage
							if (tabControl1.SelectedTabPage == tabPageMainTree) {
								if (treeListDetail.CanFocus) {
									treeListDetail.Focus();
									return;
								}
							} else if (tabControl1.SelectedTabPage == tabPageExternalLink) {
								if (externalLinkBox1.CanFocus) {
									externalLinkBox1.Focus();
									return;
								}
							} else if (memoEdtNote.CanFocus) {
								memoEdtNote.Focus();
								return;
							}
						} else {
							if (mruEdtDescription.CanFocus) {
								mruEdtDescription.Focus();
								return;
							}
						}
					}
				} else if (e.Control && e.Alt) {
					if(e.KeyCode==System.Windows.Forms.Keys.A) {
						sBtnSelectAllMain.PerformClick();
						treeListDetail.Focus();
						e.Handled = true;
						return;
					}
				} else if (e.Alt && e.Shift) {
					if( e.KeyCode==System.Windows.Forms.Keys.Up) {
						if (sBtnMoveUp.Enabled) {
							sBtnMoveUp.PerformClick();
							e.Handled = true;
							return;
						}
					} else if (e.KeyCode==System.Windows.Forms.Keys.Down) {
						if (sBtnMoveDown.Enabled) {
							sBtnMoveDown.PerformClick();
							e.Handled = true;
							return;
						}
					}
				} else if (e.Control) {
					if (e.KeyCode==System.Windows.Forms.Keys.Delete) {
						if (sBtnRemove.Enabled) {
							sBtnRemove.PerformClick();
							e.Handled = true;
							return;
						}
					}
					if (e.KeyCode == System.Windows.Forms.Keys.Insert) {
						InsertTreeDetailBefore();
						treeListDetail.Focus();
						e.Handled = true;
						return;
					}
					if (e.KeyCode==System.Windows.Forms.Keys.Z) {
						// undo operations on detail item
						if (sBtnUndoTree.Enabled) {
							sBtnUndoTree.PerformClick();
							e.Handled = true;
							return;
						}
					}
					if (e.KeyCode == System.Windows.Forms.Keys.F) {
						// Ctrl+F calls the further-description button handler directly, with a
						// null event argument.
						repBtnedtFurtherDesc_ButtonPressed(repBtnedtFurtherDesc, null);
						e.Handled = true;
						return;
					}
				}
			} else {	// view mode keys
				if (e.KeyCode == System.Windows.Forms.Keys.F2 && sbtnEdit.Enabled) {
					sbtnEdit.PerformClick();
					e.Handled = true;
					return;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.F8 && btnPreview.Enabled) {
					btnPreview.PerformClick();
					e.Handled = true;
					return;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.Delete && sbtnDelete.Enabled) {
					sbtnDelete.PerformClick();
					e.Handled = true;
					return;
				}
			}
		}

		/// <summary>
		/// After the form has been deactivated once, reactivation only refreshes the lookup edit.
		/// The first activation moves focus to the first control instead.
		/// SetUseLookupEditToInputItemCode runs in both cases unless mySkipExecuteFormActivated is
		/// set.
		/// </summary>
		private void FormStockAssemblyEntry_Activated(object sender, EventArgs e)
		{
			if (mySkipExecuteFormActivated)
				return;
			SetUseLookupEditToInputItemCode();
			if (myHasDeactivated) {
				RefreshLookupEdit();
				return;
			}
			FocusFirstControl();
		}

		/// <summary>
		/// Toggles the document between cancelled and uncancelled. The user needs STK_ASM_CANCEL
		/// for this. A second right, STK_ASM_PRINTED_CANCEL, is needed only when the
		/// printed-document policy is on and PrintCount is above zero.
		/// </summary>
		private void btnCancelDoc_Click(object sender, EventArgs e)
		{
			// check access right
			if (!myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_CANCEL", this))
				return;
			// check access right - cancel printed document
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
				if (myStockAssembly.PrintCount > 0) {
					if (!myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.Printed)))
						return;
				}
			}
			string message;
			if (myStockAssembly.Cancelled)
				message = Localizer.GetString(StockAssemblyStringId.ConfirmMessage_UncancelStockAssemblyAction, myStockAssembly.DocNo);
			else
				message = Localizer.GetString(StockAssemblyStringId.ConfirmMessage_CancelStockAssemblyAction, myStockAssembly.DocNo);
			// Auto save is turned off while the state changes and turned back on in finally, even
			// when the change fails.
			if (AppMessage.ShowConfirmMessage(message)) {
				DisableAutoSave();
				try {
					if (myStockAssembly.Cancelled) {
						myStockAssembly.UncancelDocument(myStockAssembly.Command.UserAuthentication.LoginUserID);
						Activity.Log(myDBSetting, "AS", myStockAssembly.DocKey, 0,
							Localizer.GetString(StockAssemblyString.UncancelStockAssembly, myStockAssembly.Command.UserAuthentication.LoginUserID, myStockAssembly.DocNo.ToString()), "");
					} else {
						myStockAssembly.CancelDocument(myStockAssembly.Command.UserAuthentication.LoginUserID);
						Activity.Log(myDBSetting, "AS", myStockAssembly.DocKey, 0,
							Localizer.GetString(StockAssemblyString.CancelStockAssembly, myStockAssembly.Command.UserAuthentication.LoginUserID, myStockAssembly.DocNo.ToString()), "");
					}
					// Control state is refreshed only after a successful cancel or uncancel, since
					// the buttons depend on Cancelled.
					SetControlState();
				} catch (DBConcurrencyException) {
					// A concurrency conflict, where another user changed the record, goes to the
					// shared helper under the "ASM" type. Any other AppException is just shown.
					CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "ASM", myStockAssembly.DocKey);
				} catch (AppException ex) {
					AppMessage.ShowErrorMessage(this, ex.Message);
				} finally {
					EnableAutoSave();
				}
			}
		}

		private void txtEdtStockAssemblyNo_EditValueChanged(object sender, EventArgs e)
		{
			SetWindowCaption();
		}

		/// <summary>
		/// Fills gcUpToDateCost for the focused detail row after UpdateTreeList has run. Nothing
		/// happens while the cost panel is hidden. The grid is cleared when no node is focused, the
		/// row has no item code, or Qty is zero or negative. That last check also prevents the
		/// divisions by qty below.
		/// </summary>
		private void ShowRealCostDetailsTree()
		{
			UpdateTreeList();
			if (panelUpToDateCost.Visible) {
				if (treeListDetail.FocusedNode==null) {
					this.gcUpToDateCost.DataSource = null;
					return;
				}
				// Rows.Find looks the row up by its primary key, DtlKey, taken from the focused
				// tree node.
				DataRow row = myStockAssembly.DataTableDetail.Rows.Find(treeListDetail.FocusedNode["DtlKey"]);
				decimal qty = Convert.ToDecimal(row["Qty"]);
				if ((row["ItemCode"] == DBNull.Value) || (qty <= 0)) {
					this.gcUpToDateCost.DataSource = null;
					return;
				}
				UTDCosting tdCosting = UTDCosting.Create(myDBSetting);
				ComputedCost computedCost = null;
				string baseUOM = myStockHelper.GetBaseUOM(row["ItemCode"].ToString());
				UTDCostHelper	uTDCostHelper = UTDCostHelper.Create(myDBSetting, row["ItemCode"].ToString(), baseUOM, row["Location"].ToString(),
					row["BatchNo"], (DateTime)myStockAssembly.DocDate);
				// A newly added row has no Original version, so its cost is computed as fresh
				// stock out for qty. FIFO quantities are negated for display. Without a FIFO
				// table, one row is shown whose unit cost is -(TotalCost / qty); for example,
				// TotalCost -50 with qty 5 gives 10.
				if (row.RowState==DataRowState.Added) {
					computedCost = tdCosting.GetNewUTDCost(uTDCostHelper, qty, false);
					if (computedCost.FIFOTable != null) {
						DataTable table = computedCost.FIFOTable;
						foreach (DataRow fRow in table.Rows) {
							fRow["Qty"] = -Convert.ToDecimal(fRow["Qty"]);
						}
						table.AcceptChanges();
						gcUpToDateCost.DataSource = table;
					} else {
						DataTable table = ComputedCost.CreateFIFOTable();
						decimal cost = -(computedCost.TotalCost / qty);
						table.Rows.Add(qty, cost, UTDCosting.CostTypeToString(computedCost.CostType));
						table.AcceptChanges();
						gcUpToDateCost.DataSource = table;
					}
				} else if ((row.RowState==DataRowState.Modified) || (row.RowState==DataRowState.Unchanged)) {
					// Existing rows are compared with their Original version. When Qty is
					// unchanged, the stored original ItemCost is shown as is and no recosting is
					// done.
					decimal oldQty = Convert.ToDecimal(row["Qty", DataRowVersion.Original]);
					if (oldQty==qty) {
						DataTable table = ComputedCost.CreateFIFOTable();
						decimal cost = Convert.ToDecimal(row["ItemCost", DataRowVersion.Original]);
						table.Rows.Add(qty, cost, "Original Cost");
						table.AcceptChanges();
						gcUpToDateCost.DataSource = table;
						return;
					}

					// When Qty changed, the FIFO cost already recorded for this DtlKey is passed
					// in. The cost is then recomputed from the old quantity, the new quantity and
					// the original cost.
					FIFOCost fifoCost = StockCosting.Create(myDBSetting).GetFIFOCostForDtlKey(Convert.ToInt64(row["DtlKey"]));

					computedCost = tdCosting.GetEditUTDCost(uTDCostHelper, Convert.ToDecimal(row["Qty", DataRowVersion.Original]),
						qty, Convert.ToDecimal(row["ItemCost", DataRowVersion.Original]), fifoCost, false);
					if (computedCost.FIFOTable==null) {
						DataTable table = ComputedCost.CreateFIFOTable();
						decimal cost = -(computedCost.TotalCost / qty);
						table.Rows.Add(qty, cost, UTDCosting.CostTypeToString(computedCost.CostType));
						table.AcceptChanges();
						gcUpToDateCost.DataSource = table;
					} else {
						DataTable table = ComputedCost.CreateFIFOTable();
						decimal cost = Convert.ToDecimal(row["ItemCost", DataRowVersion.Original]);
						table.Rows.Add(oldQty, cost, "Original Cost");
						foreach (DataRow fRow in computedCost.FIFOTable.Rows) {
							table.Rows.Add(-Convert.ToDecimal(fRow["Qty"]), fRow["Cost"], fRow["CostType"]);
						}
						table.AcceptChanges();
						gcUpToDateCost.DataSource = table;
					}
				}
			}
		}

		/// <summary>
		/// Stores the assembly item text and its base UOM as the last inquiry values, then reloads
		/// the inquiry control with them.
		/// </summary>
		private void ucInquiryReloadAssemblyItem()
		{
			myLastInquiryItemCode = luAssemblyItem.Text;
			myLastInquiryUOM = myStockHelper.GetBaseUOM(myLastInquiryItemCode);
			ReloadInquiryUserControl();
		}

		/// <summary>
		/// Ends any pending edit bound to mruEdtDescription and refreshes the tree, so copies and
		/// drags see the latest values. A DataException raised by the pending edit is shown rather
		/// than thrown.
		/// </summary>
		private void AcceptEdit()
		{
			try {
				if (mruEdtDescription!=null && mruEdtDescription.BindingManager!=null)
					mruEdtDescription.BindingManager.EndCurrentEdit();
				UpdateTreeList();
			} catch (DataException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Serializes the selected details together with their schema, so the text can be read back
		/// as XML. An empty string is returned when nothing is selected.
		/// </summary>
		private string GetSelectedDetailsXml()
		{
			DataSet selectedDataSet = GetSelectedDetailsDataSet();
			if (selectedDataSet!=null) {
				StringWriter sw = new StringWriter();
				selectedDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
				return sw.ToString();
			}
			return "";
		}


		/// <summary>
		/// Builds a data set with the document's schema but only the selected detail rows. Each
		/// selected node and its direct children are copied; deeper levels are not. Returns null
		/// when the tree has no selection.
		/// </summary>
		private DataSet GetSelectedDetailsDataSet()
		{
			AcceptEdit();

			if (treeListDetail.Selection.Count==0)
				return null;

			// Rows are imported from a copy of the detail table into an empty clone of the
			// document data set. The live document rows are never added elsewhere. Tables[1] of
			// the clone is taken as the detail table.
			DataTable tableDetail = myStockAssembly.DataTableDetail.Copy();
			DataSet dataSetSelected = myStockAssembly.StockAssemblyDataSet.Clone();
			DataTable tableSelectedDetail = dataSetSelected.Tables[1];
			try {
				for (int i=0;i<treeListDetail.Selection.Count;i++) {
					// add a row for the top-level nodes
					if (!tableSelectedDetail.Rows.Contains(treeListDetail.Selection[i]["DtlKey"])) {
						DataRow selectedRow=tableDetail.Rows.Find(treeListDetail.Selection[i]["DtlKey"]);
						tableSelectedDetail.ImportRow(selectedRow);
					}
					// add a row for each child node of the selected node
					for (int j=0;j<treeListDetail.Selection[i].Nodes.Count;j++) {
						if (!tableSelectedDetail.Rows.Contains(treeListDetail.Selection[i].Nodes[j]["DtlKey"])) {
							DataRow selectedRow=tableDetail.Rows.Find(treeListDetail.Selection[i].Nodes[j]["DtlKey"]);
							tableSelectedDetail.ImportRow(selectedRow);
						}
					}
				}
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
			return dataSetSelected;
		}

		/// <summary>
		/// Pressing on the header starts a copy drag of the whole document. The data set is
		/// remembered so that dropping it back onto the same form is ignored.
		/// </summary>
		private void panelHeader_MouseDown(object sender, MouseEventArgs e)
		{
			if (myStockAssembly==null)
				return;
			AcceptEdit();
			myLastDragDataSet = myStockAssembly.StockAssemblyDataSet;
			this.DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
		}

		/// <summary>
		/// A drop is allowed only in edit mode and only for a DocumentCarrier; every other drag
		/// shows the no-drop effect.
		/// </summary>
		private void FormStockAssemblyEntry_DragOver(object sender, DragEventArgs e)
		{
			if (myStockAssembly.Action==StockAssemblyAction.View)
				e.Effect = DragDropEffects.None;
			else {
				if (e.Data.GetDataPresent(typeof(DocumentCarrier))) {
					e.Effect = DragDropEffects.Copy;
				} else
					e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Imports the carrier stored by the DragDrop handler. Tree redraws are suspended during
		/// the import and always resumed.
		/// </summary>
		private void Drop()
		{
			treeListDetail.BeginUpdate();
			try {
				myStockAssembly.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
			} finally {
				treeListDetail.EndUpdate();
			}
		}

		private void FormStockAssemblyEntry_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(DocumentCarrier))) { 
				myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
				// This is a reference comparison: a carrier holding this form's own data set is
				// ignored. Other carriers are imported with undo capture paused.
				if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet) {
					ExecuteWithPauseUndo(new MethodInvoker(Drop));
				}
			}
		}

		/// <summary>
		/// Copy Selected needs at least one selected node. The paste and KIV-folder items need edit
		/// mode; Copy Whole Document is always available.
		/// </summary>
		private void barSubItem1_Popup(object sender, EventArgs e)
		{
			barItemCopySelectedDetails.Enabled = treeListDetail.Selection.Count > 0;
			barItemPasteItemDetailOnly.Enabled = myStockAssembly.Action!=StockAssemblyAction.View;
			barItemPasteWholeDocument.Enabled = myStockAssembly.Action!=StockAssemblyAction.View;
			barBtnSaveInKIVFolder.Enabled = myStockAssembly.Action!=StockAssemblyAction.View;
		}

		private void barItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
		{
			ClipboardHelper.SetDataObject(myStockAssembly.ExportAsXml());
		}

		private void barItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e)
		{
			ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
		}

		/// <summary>
		/// Reads Unicode text from the clipboard and imports it, first as XML. If the XML parse
		/// fails it tries tab-delimited text, and a false result there shows the invalid-format
		/// message. Clipboard access itself can fail, so that error is shown with a try-again hint.
		/// Nothing happens when the clipboard holds no Unicode text.
		/// </summary>
		private void PasteFromClipboard(bool wholeDocument)
		{
			IDataObject da;
			try {
				da = Clipboard.GetDataObject();
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(StockAssemblyStringId.ErrorMessage_PleaseTryAgain));
				return;
			}
			if (da.GetDataPresent(DataFormats.UnicodeText)) {
				string copyText = (string)da.GetData(DataFormats.UnicodeText);
				treeListDetail.BeginUpdate();
				try {
					myStockAssembly.ImportFromXml(copyText, wholeDocument);
				} catch (XmlException) {
					try {
						if (!myStockAssembly.ImportFromTabDelimitedText(copyText, wholeDocument))
							AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyStringId.ShowMessage_InvalidTextFormat));
					} catch (DataAccessException dataAccessException) {
						AppMessage.ShowErrorMessage(this, dataAccessException.Message);
					}
				} finally {
					treeListDetail.EndUpdate();
				}
			}
		}

		private void PasteWholeDocument()
		{
			PasteFromClipboard(true);
		}

		private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The paste runs with undo capture paused, so its row changes are not recorded one by
			// one.
			ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
		}

		private void PasteItemDetailOnly()
		{
			PasteFromClipboard(false);
		}
		private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
		}

		private void barSubItem2_Popup(object sender, EventArgs e)
		{
			barItemCopyFrom.Enabled = myStockAssembly.Action!=StockAssemblyAction.View;
		}

		/// <summary>
		/// Loads the first document picked in the search dialog and imports its whole data set into
		/// the current document. It then runs AfterCopyFromOtherDocument on the form's script
		/// object and again on the document's script object.
		/// </summary>
		private void CopyFromStock()
		{
			using (FormStockAssemblySearch form = new FormStockAssemblySearch(myStockAssembly.Command, myDBSetting,
							Localizer.GetString(StockAssemblyStringId.CopyFromOtherStockAssembly), false)) {
				if (form.ShowDialog(this)==DialogResult.OK) {

					long selectedDocKey = form.SelectedDocKeys[0];
					StockAssembly newStockAdjustment = myStockAssembly.Command.Edit(selectedDocKey);

					myStockAssembly.ImportFromDataSet(newStockAdjustment.StockAssemblyDataSet, true);

					AfterCopyFromOtherDocumentEventArgs e = new AfterCopyFromOtherDocumentEventArgs(
						myStockAssembly, newStockAdjustment);
					myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { e.GetType() }, new object[] { e });
					myStockAssembly.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { e.GetType() }, new object[] { e });
				}
			}
		}
		private void barItemCopyFrom_ItemClick(object sender, ItemClickEventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(CopyFromStock));
		}

		/// <summary>
		/// Creates a new document, copying this one into it. STK_ASM_NEW is checked first. If
		/// AddNew fails, the data access error is shown and nothing more happens. Otherwise the
		/// script hook runs on both script objects and the new document opens in its own entry
		/// form.
		/// </summary>
		private void CopyToStock()
		{
			StockAssembly newStockAdjustment = null;
			try {
				if (!myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_NEW", true))
					return;
				newStockAdjustment = myStockAssembly.Command.AddNew();
			} catch (DataAccessException dataAccessException) {
				AppMessage.ShowErrorMessage(this, dataAccessException.Message);
			}
			if (newStockAdjustment != null) {
				newStockAdjustment.ImportFromDataSet(myStockAssembly.StockAssemblyDataSet, true);

				// call child script object's AfterCopyToNewDocument function
				AfterCopyToNewDocumentEventArgs e = new AfterCopyToNewDocumentEventArgs(newStockAdjustment, 
					myStockAssembly);
				myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { e.GetType() }, new object[] { e });
				myStockAssembly.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { e.GetType() }, new object[] { e });

				FormStockAssemblyCmd.StartEntryForm(newStockAdjustment);
			}
		}

		private void barItemCopyTo_ItemClick(object sender, ItemClickEventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(CopyToStock));
		}

		/// <summary>
		/// Returning false tells the caller to reject the item code change. That happens when
		/// serial numbers are already recorded for this DtlKey and the user declines the
		/// confirmation.
		/// </summary>
		private bool DetailItemCodeChanged(long dtlKey, string itemCode)
		{
			if (myStockAssembly.DataTableSerialNo.Select("DtlKey = " + dtlKey.ToString()).Length!=0) {
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyStringId.ConfirmMessage_SerialNumberEffect)))
					return false;
			}
			ToggleDetailSerialNumberButtonVisibility(dtlKey, itemCode);
			if (sbtnDetailSerialNo.Visible) {
				// When the new item uses serial numbers, the serial entry form opens through
				// BeginInvoke. It therefore appears after the current event has finished, not in
				// the middle of it.
				BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), new object[] { dtlKey });
			}
			return true;
		}

		// toggle the visibility of the detail serial number button, depending on whether the specified item code has serial
		// number or not
		private void ToggleDetailSerialNumberButtonVisibility(long dtlKey, string itemCode)
		{
			sbtnDetailSerialNo.Visible = InvoicingHelper.HasSerialNo(myDBSetting, itemCode);
		}

		/// <summary>
		/// Confirms a change of the assembled item (StockAssembly raises it with dtlKey -1): when
		/// master serial numbers (rows with no DtlKey) are recorded the user must agree, since
		/// they are removed with the old item. Written beside DetailItemCodeChanged, which does the
		/// same for a detail line.
		/// </summary>
		private bool MasterItemCodeChanged(long dtlKey, string itemCode)
		{
			if (myStockAssembly.DataTableSerialNo.Select("DtlKey is null").Length != 0)
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyStringId.ConfirmMessage_SerialNumberEffect)))
					return false;
			}
			ToggleMasterSerialNumberButtonVisibility(itemCode);
			return true;
		}

		/// <summary>
		/// Raised when the assembled quantity of a serial-numbered item changes: the master serial
		/// number form is opened through BeginInvoke, after the current edit has finished, as the
		/// Serial No. button opens it.
		/// </summary>
		private void myStockAssembly_ShowMasterSerialNumberEntryFormEvent(long docKey)
		{
			BeginInvoke(new MethodInvoker(delegate { sbtnMasterSerialNo_Click(sbtnMasterSerialNo, EventArgs.Empty); }));
		}

		private void ToggleMasterSerialNumberButtonVisibility(string itemCode)
		{
			sbtnMasterSerialNo.Visible = InvoicingHelper.HasSerialNo(myDBSetting, itemCode);
		}

		/// <summary>
		/// Shows the description of the chosen assembly item and clears the label when no item is
		/// chosen. The code is looked up in the lookup's own DataSource with a single-quoted
		/// filter. When no row matches, the inactive-item message is shown instead. When the
		/// DataSource is null, the label is left unchanged.
		/// </summary>
		private void UpdateAssemblyItemDescription()
		{
			if (luAssemblyItem.EditValue.ToString().Length==0) {
				labelAssemblyItemDescription.Text = "";
				return;
			}
			DataTable table = (DataTable)luAssemblyItem.Properties.DataSource;
			if (table!=null) {
				DataRow[] rows = table.Select(string.Format("ItemCode = '{0}'", StringHelper.ToSingleQuoteString(luAssemblyItem.EditValue.ToString())));
				if (rows.Length>0) {
					labelAssemblyItemDescription.Text = rows[0]["Description"].ToString();
				} else {
					labelAssemblyItemDescription.Text = Localizer.GetString(StockAssemblyStringId.ErrorMessage_CannotRetrieveCauseInactive);
				}
			}
		}

		private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (myStockAssembly.Action==StockAssemblyAction.View)
				return;
			// The wait cursor is restored in finally, even when the undo throws.
			System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try {
				myMasterRecordUndo.Undo();
			} finally {
				System.Windows.Forms.Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// The subtotal is recalculated only when at least one column of the row changed.
		/// </summary>
		private void CalcSubTotal(DataRow row, string[] columnChanged)
		{
			if (columnChanged.Length>0)
				myStockAssembly.CalcSubTotal(row);
		}

		private void treeListDetail_SelectionChanged(object sender, EventArgs e)
		{
			if (myStockAssembly==null)
				return;
			bool IsView = (myStockAssembly.Action==StockAssemblyAction.View);
			// Range setting needs edit mode and at least one selected node.
			sBtnRangeSetting.Enabled = !IsView && (treeListDetail.Selection.Count>0);
		}

		private void iEditMRUItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelper.EditMRUItems();
		}

		/// <summary>
		/// Runs a bulk operation with both undo recorders paused and a wait cursor showing; an
		/// AppException from it is shown rather than thrown. Afterwards each recorder resumes and
		/// saves one state. A recorder that is still paused after resuming, meaning an outer pause
		/// is active, saves nothing here.
		/// </summary>
		private void ExecuteWithPauseUndo(MethodInvoker sDelegate) 
		{
			System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			if (myMasterRecordUndo!=null)
				myMasterRecordUndo.PauseCapture();
			if (myDetailRecordUndo!=null)
				myDetailRecordUndo.PauseCapture();
			try {
				sDelegate();
			} catch (AppException appException) {
				AppMessage.ShowErrorMessage(this, appException.Message);
			} finally {
				if (myMasterRecordUndo!=null) {
					myMasterRecordUndo.ResumeCapture();
					if (!myMasterRecordUndo.IsPauseCapture())
						myMasterRecordUndo.SaveState();
				}
				if (myDetailRecordUndo!=null) {
					myDetailRecordUndo.ResumeCapture();
					if (!myDetailRecordUndo.IsPauseCapture())
						myDetailRecordUndo.SaveState();
				}
				System.Windows.Forms.Cursor.Current = oldCursor;
			}
		}

		private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
		{
			// The new format name is passed to the document before the caption is rebuilt, so the
			// caption uses the chosen format.
			if (myStockAssembly!=null)
				myStockAssembly.DocNoFormatName = luEdtDocNoFormat.Text;
			SetWindowCaption();
		}

		private void repositoryItemLookUpEditItem_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
		{
			// The flag is set only when a value was accepted from the popup list, not when it was
			// typed.
			if (e.AcceptValue)
				myItemCodeFromPopup = true;
		}

		private void FormStockAssemblyEntry_Deactivate(object sender, EventArgs e)
		{
			// Makes the next Activated event refresh the lookup edit instead of moving focus to
			// the first control.
			myHasDeactivated = true;
		}

		private void luAssemblyItem_Enter(object sender, EventArgs e)
		{
			ucInquiryReloadAssemblyItem();

			// ReadOnly is changed only in Edit mode; in other modes it keeps its current setting.
			if(myStockAssembly.Action == StockAssemblyAction.Edit)
			{	//if stock assembly is created from asmorder, it should be readonly
				if (myStockAssembly.FromAsmOrderDocKey > 0)
				{
					luAssemblyItem.Properties.ReadOnly = true;
				}else{
					luAssemblyItem.Properties.ReadOnly = false;						
				}
			}
		}		

	}
}
