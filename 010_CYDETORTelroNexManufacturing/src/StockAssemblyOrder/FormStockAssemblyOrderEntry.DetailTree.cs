/*
 * Manages the detail tree of a stock assembly order entry form. It adds searched items as new
 * detail rows, undoes detail changes, applies range settings to selected nodes and their
 * descendants, and merges BOM optional selections into node quantities. It also drags details out
 * as a copy, and fills the raw material status tab. Most methods work on myStockAssemblyOrder,
 * whose detail table backs treeListDetail; bulk row changes are bracketed by
 * BeginLoadDetailData/EndLoadDetailData and tree BeginUpdate/EndUpdate. The item search form is
 * cached in myFormItemSearch and released by timer2, which the search stops while the form is in
 * use and restarts afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraPrinting;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.Misc;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder;
using CYDETOR.TelroNex.Manufacturing.BOMOptional;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.CommonForms;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
	public partial class FormStockAssemblyOrderEntry : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Shows the cached item search dialog; after OK, each chosen item becomes one new detail
		/// row that is filled from the search result and then passed to the order script's
		/// OnRecalculateDetail hook.
		/// </summary>
		private void ItemSearchTree()
		{
			// timer2_Tick disposes myFormItemSearch, so the timer must be stopped before the form
			// is reused or shown.
			timer2.Stop();
			// The search form is created once and reused across calls until timer2 ticks and
			// disposes it.
			if (myFormItemSearch == null)
			{
				myFormItemSearch = new FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.SelectItem);
			}

			myFormItemSearch.ShowDialog(this);

			if (myFormItemSearch.DialogResult == DialogResult.OK)
			{

				treeListDetail.BeginUpdate();
				try
				{
					foreach (StockItemListElement row in myFormItemSearch.ResultList)
					{
						// The load bracket encloses only the row creation; the field assignments
						// below run after EndLoadDetailData.
						myStockAssemblyOrder.BeginLoadDetailData();
						StockAssemblyOrderDetail item = myStockAssemblyOrder.AddDetail();
						myStockAssemblyOrder.EndLoadDetailData();

						item.ItemCode = row.ItemCode;

						// Fields that come back as DBNull are not assigned, so the new detail
						// keeps whatever values AddDetail gave it.
						if (row.Description != DBNull.Value)
						{
							item.Description = (DBString)row.Description.ToString();
						}
						if (row.FurtherDescription != DBNull.Value)
						{
							item.FurtherDescription = (DBString)row.FurtherDescription.ToString();
						}

						if (row.Cost != DBNull.Value)
						{
							item.ItemCost = (DBDecimal)row.Cost;
						}

						// Location always comes from the user's main location, not from the search
						// result.
						item.Location = (DBString)myStockAssemblyOrder.Command.UserAuthentication.MainLocation;
						// The hook runs once per added row, after its code, descriptions, cost and
						// location are set.
						StockAssemblyOrderRecalculateDetailEventArgs eventArgs = new StockAssemblyOrderRecalculateDetailEventArgs(myDBSetting, item.Row);
						myStockAssemblyOrder.ScriptObject.RunMethod("OnRecalculateDetail", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
					}
				}
				finally
				{
					treeListDetail.EndUpdate();
				}
				treeListDetail.Focus();
			}
			// Restarting the timer lets its next tick dispose the idle search form.
			timer2.Start();
		}

		/// <summary>
		/// Undo is ignored in View mode; otherwise myDetailRecordUndo replays inside both the tree
		/// update and the detail load brackets, and the cursor is restored in finally even if the
		/// undo throws.
		/// </summary>
		private void sBtnUndoTree_Click(object sender, EventArgs e)
		{
			if (myStockAssemblyOrder.Action == StockAssemblyOrderAction.View)
			{
				return;
			}

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				treeListDetail.BeginUpdate();
				myStockAssemblyOrder.BeginLoadDetailData();
				myDetailRecordUndo.Undo();
				myStockAssemblyOrder.EndLoadDetailData();
				treeListDetail.EndUpdate();
			}
			finally
			{
				Cursor.Current = oldCursor;
			}

		}

		private void sBtnRangeSetting_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(TreeRangeSet));
		}

		/// <summary>
		/// Gathers each selected node plus all its descendants, then passes them with the focused
		/// node and CalcSubTotal as the row-fill callback to
		/// FormStockAssemblyOrderRangeSet.RangeSet. For example, selecting one parent with two
		/// children yields three nodes.
		/// </summary>
		private void TreeRangeSet()
		{
			myStockAssemblyOrder.BeginLoadDetailData();
			IEnumerator enumerator = treeListDetail.Selection.GetEnumerator();
			TreeListNodes selectedNodes = new TreeListNodes(treeListDetail);
			while (enumerator.MoveNext())
			{
				TreeListNode item = (TreeListNode)enumerator.Current;
				CheckChildNodes(ref selectedNodes, item);
			}
			FormStockAssemblyOrderRangeSet.RangeSet(this, treeListDetail.FocusedNode, selectedNodes, myDBSetting, new CYDETOR.Application.FillRowValueDelegate(CalcSubTotal));
			myStockAssemblyOrder.EndLoadDetailData();
		}

		/// <summary>
		/// Pre-order recursion: a node is added before its children, to any depth.
		/// </summary>
		private void CheckChildNodes(ref TreeListNodes selectedNodes, TreeListNode node)
		{
			selectedNodes.Add(node);
			foreach (TreeListNode child in node.Nodes)
			{
				CheckChildNodes(ref selectedNodes, child);
			}
		}

		/// <summary>
		/// Does nothing while myIsLoadForm is false; otherwise EndCurrentEdit is queued with
		/// BeginInvoke, so it runs after the current event handling returns.
		/// </summary>
		private void ToggleMultiLevel()
		{
			if (!myIsLoadForm)
            {
				return;
			}
			BeginInvoke(new MethodInvoker(EndCurrentEdit));
		}

		private void sBtnShowInstant_Click(object sender, EventArgs e)
		{
			myIsInstantInfoShown = !myIsInstantInfoShown;
			// The inquiry panel is created lazily the first time it is toggled on.
			if (myUCInquiry == null)
			{
				CreateUCInquiry();
			}
			myUCInquiry.Visible = !myUCInquiry.Visible;
			splitterControl1.Visible = myUCInquiry.Visible;
			if (myUCInquiry.Visible)
			{
				// Scales a 156-pixel height from 96 DPI to the form's AutoScaleDimensions height;
				// with a height of 120 this gives 120 / 96 * 156 = 195.
				panBottom.Height = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height) / 96f * 156f));
				// The caption names what the next click will show: the footer while instant info
				// is visible, instant info otherwise.
				sBtnShowInstant.Text = Localizer.GetString(StockAssemblyOrderStringId.Code_ShowFooter);
			}
			else
			{
				FooterHeightAdjustment();
				sBtnShowInstant.Text = Localizer.GetString(StockAssemblyOrderStringId.Code_ShowInstantInfo);
			}
		}

		private void treeListDetail_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			// An empty tree or a lost focus skips the refresh, so the steps below always have a
			// focused node.
			if (treeListDetail.Nodes.Count == 0 || treeListDetail.FocusedNode == null)
			{
				return;
			}
			FilterTreeItemBatch();
			ucInquiryTreeReload();
			SetDetailButtonState();
		}

		private void sBtnApplyBOMOptional_Click(object sender, EventArgs e)
		{
			this.ApplyBOMOptional();
		}

		/// <summary>
		/// Chooses one of two scopes. If the child-item box is checked and the focused node is a
		/// BOM item ("T"), the options apply to that node's children, keyed by its DtlKey. If the
		/// box is unchecked, they apply to the top-level nodes of the assembly item, keyed by the
		/// master DocKey. If the box is checked but the focused node is not a BOM item, no form is
		/// created and nothing happens.
		/// </summary>
		private void ApplyBOMOptional()
		{
			FormBOMOptional formBOMOptional = null;
			TreeListNode selectedNode = null;
			TreeListNodes childNodes = null;
			object docKey = null;

			DataTable DtblASMBOMOptional = myStockAssemblyOrder.DataTableASMBOMOptional;
			decimal N = 0;

			if (chkedtChildItem.Checked && treeListDetail.FocusedNode != null)
			{
				if (treeListDetail.FocusedNode["IsBOMItem"].ToString() == "T")
				{
					docKey = treeListDetail.FocusedNode["DtlKey"];

					formBOMOptional = new FormBOMOptional(treeListDetail.FocusedNode["ItemCode"].ToString(), myDBSetting, (decimal)myStockAssemblyOrder.Qty, DtblASMBOMOptional, docKey);
					selectedNode = treeListDetail.FocusedNode;
					childNodes = treeListDetail.FocusedNode.Nodes;
					// childNodes.ParentNode is the focused node itself, so N is that node's Qty.
					N = CYDETOR.Data.Convert.ToDecimal(childNodes.ParentNode["Qty"]);
				}
			}
			else
			{
				if (luAssemblyItem.EditValue != null)
				{
					docKey = this.myStockAssemblyOrder.DataTableMaster.Rows[0]["DocKey"];

					formBOMOptional = new FormBOMOptional(luAssemblyItem.EditValue.ToString(), myDBSetting, (decimal)myStockAssemblyOrder.Qty, DtblASMBOMOptional, docKey);
					childNodes = treeListDetail.Nodes;
					N = CYDETOR.Data.Convert.ToDecimal(txtedtQuantity.EditValue);
				}
			}

			// The dialog is shown only when the form reports that options exist (HvBOMOptional).
			if (formBOMOptional != null && formBOMOptional.HvBOMOptional)
			{
				if (formBOMOptional.ShowDialog() == DialogResult.OK)
				{
					DataTable DtblBOMOptional = formBOMOptional.DtblBOMOptional;
					formBOMOptional.Close();

					// Previous selections for this docKey are read before UpdateASMBOMOptional
					// changes the stored rows, so the sub-item lookup receives both the old and
					// the new choices.
					DataRow[] OldBOMOptional = DtblASMBOMOptional.Select("DocKey=" + CYDETOR.Data.Convert.ToInt64(docKey));

					this.ApplyBOMOptional(DtblBOMOptional, OldBOMOptional, childNodes, N, docKey);

					this.UpdateASMBOMOptional(DtblBOMOptional, docKey);

					// The node collection is fetched again, because AddNewSubItem may have added
					// nodes since childNodes was taken.
					if (selectedNode == null)
					{
						childNodes = treeListDetail.Nodes;
					}
					else
					{
						childNodes = selectedNode.Nodes;
					}
					treeListDetail.BeginUpdate();
					try
					{
						// Walks backwards so that deleting a node does not shift the positions of
						// nodes not yet visited; every node left with Qty 0 is removed.
						for (int i = childNodes.Count - 1; i >= 0; i--)
						{
							TreeListNode node = childNodes[i];
							if (CYDETOR.Data.Convert.ToDecimal(node["Qty"]) == 0)
							{
								(treeListDetail.GetDataRecordByNode(node) as DataRowView).Delete();
							}
						}
					}
					finally
					{
						treeListDetail.EndUpdate();
					}
				}
			}
		}

		/// <summary>
		/// Synchronises the stored option rows for docKey with the dialog result, considering only
		/// rows the dialog modified (ModifiedCurrent). A missing row is added with a new registry
		/// key; an existing row is deleted when its Qty is 0 and updated otherwise. Quantities are
		/// stored through ToInt32.
		/// </summary>
		private void UpdateASMBOMOptional(DataTable dtblSelectedBOMOptional, object docKey)
		{
			DataTable DtblASMBOMOptional = myStockAssemblyOrder.DataTableASMBOMOptional;

			foreach (DataRow sdr in dtblSelectedBOMOptional.Select("", "", DataViewRowState.ModifiedCurrent))
			{
				DataRow[] ddr = DtblASMBOMOptional.Select("BOMOptionalKey=" + CYDETOR.Data.Convert.ToInt64(sdr["BOMOptionalKey"]) + " AND DocKey=" + CYDETOR.Data.Convert.ToInt64(docKey));
				if (ddr.Length == 0)
				{
					DataRow row = DtblASMBOMOptional.NewRow();

					DBRegistry dbReg = DBRegistry.Create(myDBSetting);
					// Each new row gets a DtlKey from the registry's global unique key counter.
					row["DtlKey"] = dbReg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
					row["DocKey"] = CYDETOR.Data.Convert.ToInt64(docKey);
					row["BOMOptionalKey"] = CYDETOR.Data.Convert.ToInt64(sdr["BOMOptionalKey"]);
					row["Qty"] = CYDETOR.Data.Convert.ToInt32(sdr["Qty"]);

					DtblASMBOMOptional.Rows.Add(row);
				}
				else
				{
					if (CYDETOR.Data.Convert.ToInt32(sdr["Qty"]) == 0)
					{
						ddr[0].Delete();
					}
					else
					{
						ddr[0]["Qty"] = CYDETOR.Data.Convert.ToInt32(sdr["Qty"]);
					}
				}
			}
		}

		/// <summary>
		/// Merges the optional sub-items into the given nodes. It returns early if nothing was
		/// selected or the lookup yields no rows. For each existing node it adds the summed Qty and
		/// OverheadCost of the sub-item rows matching its ItemCode: a node with Qty 4 and matching
		/// rows of 2 and 3 becomes 9. Sub-item codes not found among the nodes are appended as new
		/// details.
		/// </summary>
		private void ApplyBOMOptional(DataTable dtblSelectedBOMOptional, DataRow[] oldBOMOptional, TreeListNodes childNodes, decimal defaultQty, object docKey)
		{
			if (dtblSelectedBOMOptional.Rows.Count == 0)
			{
				return;
			}

			DataTable dtblSubItem = BOMOptionalCommandSQL.GetBOMOptionalItem(dtblSelectedBOMOptional, oldBOMOptional, myDBSetting);
			if (dtblSubItem.Rows.Count == 0)
			{
				return;
			}

			// Copied into an ArrayList so that AddNewSubItem can append to it while the original
			// collection stays untouched.
			ArrayList nodeList = new ArrayList();
			IEnumerator enumerator = childNodes.GetEnumerator();

			while (enumerator.MoveNext())
			{
				nodeList.Add(enumerator.Current);
			}

			string[] subItemCodes = new string[nodeList.Count];

			int index = 0;
			foreach (TreeListNode node in nodeList)
			{
				// The item code is passed through StringHelper.ToSingleQuoteString before it is
				// embedded in the quoted filter expression.
				string filterString = string.Format("SubItemCode='{0}'", StringHelper.ToSingleQuoteString(node["ItemCode"].ToString()));
				// Compute returns DBNull when no row matches, and such nodes keep their current
				// values.
				object qty = dtblSubItem.Compute("SUM(Qty)", filterString);
				object overheadCost = dtblSubItem.Compute("SUM(OverheadCost)", filterString);

				if (qty != DBNull.Value)
				{
					node["Qty"] = CYDETOR.Data.Convert.ToDecimal(node["Qty"]) + CYDETOR.Data.Convert.ToDecimal(qty);
				}

				if (overheadCost != DBNull.Value)
				{
					node["OverHeadCost"] = CYDETOR.Data.Convert.ToDecimal(node["OverHeadCost"]) + CYDETOR.Data.Convert.ToDecimal(overheadCost);
				}

				// subItemCodes holds only the codes of nodes that existed before any additions.
				subItemCodes[index++] = node["ItemCode"].ToString();
			}

			foreach (DataRow row in dtblSubItem.Rows)
			{
				if (Array.IndexOf(subItemCodes, row["SubItemCode"]) == -1)
				{
					AddNewSubItem(ref nodeList, row["SubItemCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(row["Rate"]), CYDETOR.Data.Convert.ToDecimal(row["Qty"]), CYDETOR.Data.Convert.ToDecimal(row["OverheadCost"]));
				}
			}

		}

		/// <summary>
		/// Commits pending edits, adds a detail and sorts the tree, then fills whichever node is
		/// focused afterwards with the given values and appends it to the list. It runs when the
		/// list is empty or its last entry is not null.
		/// </summary>
		private void AddNewSubItem(ref ArrayList ar, string itemCode, decimal Rate, decimal Qty, decimal overheadCost)
		{
			UpdateTreeList();
			if (ar.Count == 0 || (TreeListNode)ar[ar.Count - 1] != null)
			{
				myStockAssemblyOrder.AddDetail();
				SortTreeList();
				treeListDetail.Focus();
				TreeListNode node = this.treeListDetail.FocusedNode;
				node["ItemCode"] = itemCode;
				node["Rate"] = Rate;
				node["Qty"] = Qty;
				node["OverheadCost"] = overheadCost;
				ar.Add(node);
			}
		}

		/// <summary>
		/// Opens the rich text editor on the focused row's FurtherDescription, with editing allowed
		/// except in View mode; UpdateTreeList runs before the focused node is read.
		/// </summary>
		private void repBtnedtFurtherDesc_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			this.UpdateTreeList();
			if (this.treeListDetail.FocusedNode == null)
			{
				return;
			}
			int ID = this.treeListDetail.FocusedNode.Id;
			bool allowEdit = this.myStockAssemblyOrder.Action != StockAssemblyOrderAction.View;
			using (FormRichTextEditor editor = new FormRichTextEditor(myDBSetting, this.myStockAssemblyOrder.DataTableDetail, ID, "FurtherDescription", Localizer.GetString(StockAssemblyOrderStringId.FurtherDescription), allowEdit))
			{
				editor.ShowDialog(this);
			}
		}

		private void treeListDetail_FocusedColumnChanged(object sender, DevExpress.XtraTreeList.FocusedColumnChangedEventArgs e)
		{
			this.FilterTreeItemBatch();
		}

		private void treeListDetail_MouseDown(object sender, MouseEventArgs e)
		{
			// A drag is armed only when the press lands on a node; it is cleared on mouse-up and
			// when a cell editor opens.
			DevExpress.XtraTreeList.TreeListHitInfo hit = this.treeListDetail.CalcHitInfo(new Point(e.X, e.Y));
			if (hit.Node != null)
			{
				this.myCanDrag = true;
			}
		}

		private void treeListDetail_MouseUp(object sender, MouseEventArgs e)
		{
			this.myCanDrag = false;
		}

		private void treeListDetail_MouseMove(object sender, MouseEventArgs e)
		{
			// A left-button move while armed starts a copy drag. The pending edit is accepted
			// first, then the whole order dataset is carried if nothing is selected, or only the
			// selected details otherwise.
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left && this.myCanDrag)
			{
				if (this.myStockAssemblyOrder == null)
				{
					return;
				}
				this.AcceptEdit();
				if (this.treeListDetail.Selection.Count == 0)
				{
					this.myLastDragDataSet = this.myStockAssemblyOrder.StockAssemblyOrderDataSet;
				}
				else
				{
					this.myLastDragDataSet = this.GetSelectedDetailsDataSet();
				}
				if (this.myLastDragDataSet != null)
				{
					DocumentCarrier carrier = new DocumentCarrier(this.myLastDragDataSet, false);
					this.DoDragDrop(carrier, DragDropEffects.Copy);
				}
			}
		}

		private void treeListDetail_ShowingEditor(object sender, CancelEventArgs e)
		{
			this.myCanDrag = false;
		}

		/// <summary>
		/// Shows or hides the location and batch columns according to the enabled modules,
		/// remembering each column's position so it can be restored. Availability in the
		/// customization form follows the same module flags.
		/// </summary>
		private void SetModuleFeaturesGrid()
		{
			this.myColLocationVisibleIndex1 = this.colLocation.VisibleIndex;
			this.myColBatchNoVisibleIndex1 = this.colBatchNo.VisibleIndex;

			ModuleController mc = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
			if (!mc.MultiLocationStock.Enable)
			{
                this.myColLocationVisibleIndex1 = colLocation.VisibleIndex;
                this.colLocation.Visible = false;
				this.colLocation.VisibleIndex = -1;
			}
			else
			{
				this.colLocation.Visible = true;
                this.colLocation.VisibleIndex = this.myColLocationVisibleIndex1;
			}
			this.colLocation.OptionsColumn.ShowInCustomizationForm = mc.MultiLocationStock.Enable;

			if (!mc.BatchNo.Enable)
			{
                this.myColBatchNoVisibleIndex1 = this.colBatchNo.VisibleIndex;
                this.colBatchNo.Visible = false;
				this.colBatchNo.VisibleIndex = -1;
			}
			else
            {
				this.colBatchNo.Visible = true;
                this.colBatchNo.VisibleIndex = this.myColBatchNoVisibleIndex1;
            }
			this.colBatchNo.OptionsColumn.ShowInCustomizationForm = mc.BatchNo.Enable;
		}

		private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// Work is done only when the raw material status tab becomes selected.
			if (tabControl1.SelectedTabPage == this.tabPageRawMaterialStatus)
			{
				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					this.SetModuleFeaturesGrid();
					this.UpdateTreeList();

					// A BOM item with no child rows is reclassified as "F" in the order's own
					// detail table, so it counts as a raw material; for example, DtlKey 10 with no
					// row whose ParentDtlKey is 10 becomes "F".
					foreach (DataRow row in this.myStockAssemblyOrder.DataTableDetail.Select("IsBOMItem = 'T'"))
					{
						if (this.myStockAssemblyOrder.DataTableDetail.Select("ParentDtlKey=" + CYDETOR.Data.Convert.ToInt64(row["DtlKey"])).Length == 0)
							row["IsBOMItem"] = "F";
					}

					DataRow[] rows = this.myStockAssemblyOrder.DataTableDetail.Select("IsBOMItem='F'");

					if (rows.Length == 0)
					{
						return;
					}

					// Clone copies only the schema; ImportRow then copies the raw material rows,
					// so the conversion below changes copies, not the order's rows.
					DataTable source = this.myStockAssemblyOrder.DataTableDetail.Clone();

					foreach (DataRow row in rows)
					{
						source.ImportRow(row);
					}

					foreach (DataRow row in source.Rows)
					{
						// Each BatchNo is replaced by its ToString() value, which turns DBNull
						// into an empty string before the status lookup.
						row["BatchNo"] = row["BatchNo"].ToString();
					}

					this.gctlRawMaterial.DataSource = StockStatus.GetStockStatus(myDBSetting, source, this.myStockAssemblyOrder.DocKey);
				}
				finally
				{
					Cursor.Current = oldCursor;
				}
			}
		}

		private void treeListDetail_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
		{
			// For these columns the cell shows the stored value's ToString() text; a null value
			// breaks out and leaves the default text.
			string[] itemCells = new string[] { "ItemCode", "UOM", "Location", "ProjNo", "DeptNo", "BatchNo" };
			foreach (string col in itemCells)
			{
				if (e.Column.FieldName == col)
				{
					object data = e.Node[e.Column];
					if (data == null)
					{
						break;
					}
					e.CellText = data.ToString();
					return;
				}
			}
		}

		private void txtEdtStockAssemblyNo_KeyDown(object sender, KeyEventArgs e)
		{
			// && binds tighter than ||, so either Ctrl+Down or F4 alone opens the number format
			// popup.
			if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4)
			{
				if (this.luEdtDocNoFormat.Visible)
				{
					this.luEdtDocNoFormat.ShowPopup();
					this.luEdtDocNoFormat.Focus();
					e.Handled = true;
				}
			}
		}

		private void FormStockAssemblyOrderEntry_VisibleChanged(object sender, EventArgs e)
		{
			// Each time the form becomes visible, the buttons are adjusted and OnFormShow runs
			// first on the form script, then on the order script.
			if (this.Visible)
			{
                AdjustBottomButtons();

                FormShowEventArgs eArgs = new FormShowEventArgs(this, this.myStockAssemblyOrder);
                this.myScriptObject.RunMethod("OnFormShow", new Type[] { eArgs.GetType() }, new object[] { eArgs });
                this.myStockAssemblyOrder.ScriptObject.RunMethod("OnFormShow", new Type[] { eArgs.GetType() }, new object[] { eArgs });
			}
		}

		/// <summary>
		/// Printing is refused when the preview arguments disallow it. When printed-document access
		/// rights are enabled and this document has been printed before, the user also needs the
		/// printed-print right; a first print needs no extra right. reportInfo.Tag must be a
		/// BeforePreviewDocumentEventArgs, or the cast throws.
		/// </summary>
		private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
			{
				return false;
			}
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASMORDER", reportInfo.DocKey) > 0)
				{
					if (!myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_Print)))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Follows the same rules as CheckBeforePrint, but checks AllowExport and the
		/// printed-export right.
		/// </summary>
		private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
			{
				return false;
			}
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASMORDER", reportInfo.DocKey) > 0)
				{
					if (!myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.AccessRight_Export)))
					{
						return false;
					}
				}
			}
			return true;
		}

		private void treeListDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			if (sender == null)
			{
				return;
			}
			// Null and DBNull values pass without checks.
			if (e.Value == null || e.Value == DBNull.Value)
			{
				return;
			}
			DevExpress.XtraTreeList.TreeList grid = sender as DevExpress.XtraTreeList.TreeList;
            // The flag stays true while validation may show dialogs and is reset in finally, even
            // on an early return or an exception.
            mySkipExecuteFormActivated = true;
			try
			{
				// Only the ItemCode column is checked, and only when item codes are typed rather
				// than picked from a lookup; blank codes and valid active codes pass unchanged.
				if (grid.FocusedColumn != null && grid.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode)
				{
					if (e.Value.ToString().Length > 0 && !CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
					{
						DataTable dtPartialMatchItemCode = CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
						// No partial match shows an error and rejects the value; exactly one match
						// silently replaces the typed text; several matches open a picker, and
						// cancelling it rejects the value.
						if (dtPartialMatchItemCode == null || dtPartialMatchItemCode.Rows.Count == 0)
						{
							e.ErrorText = Localizer.GetString(CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCodeStringId.NoMatchingItemCodeError);
							AppMessage.ShowErrorMessage(e.ErrorText);
							e.Valid = false;
							return;
						}

						if (dtPartialMatchItemCode.Rows.Count == 1)
						{
							e.Value = dtPartialMatchItemCode.Rows[0]["ItemCode"].ToString();
							return;
						}
						using (FormPartialMatchItemCode form = new FormPartialMatchItemCode(myDBSetting, dtPartialMatchItemCode, e.Value.ToString(), true))
						{
							if (form.ShowDialog() == DialogResult.OK)
							{
								e.Value = form.SelectedItemCode;
							}
							else
							{
								e.ErrorText = Localizer.GetString(CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCodeStringId.NoMatchingItemCodeError);
								e.Valid = false;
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
			// Validation is skipped until the order has a Command.
			if (myStockAssemblyOrder.Command == null)
			{
				return;
			}

			DateEdit dateEdit = sender as DateEdit;
			FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
			// An invalid date cancels validation. The message lists the valid range when one is
			// available and reports a locked fiscal year otherwise; myLastValidationSuccess
			// records the outcome either way.
			if (fiscalYear.IsValidTransactionDate(dateEdit.DateTime) == false)
			{
				DateTime rangeStart, rangeEnd;
				if (fiscalYear.GetValidTransactionDateRange(out rangeStart, out rangeEnd))
				{
					dateEdit.ErrorText = Localizer.GetString(CYDETOR.TelroNex.Invoicing.InvoicingStringId.ErrorMessage_InvalidTransactionDateWithRange, myStockAssemblyOrder.Command.GeneralSetting.FormatDate(rangeStart), myStockAssemblyOrder.Command.GeneralSetting.FormatDate(rangeEnd));
				}
				else
				{
					dateEdit.ErrorText = Localizer.GetString(CYDETOR.TelroNex.Invoicing.InvoicingStringId.ErrorMessage_LockedFiscalYearTransactionDate);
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
			// The order's tab-delimited export goes to the clipboard, followed by a message about
			// pasting into Excel.
			ClipboardHelper.SetDataObject(myStockAssemblyOrder.ExportAsTabDelimiterText());
			AppMessage.ShowInformationMessage(Localizer.GetString(StockAssemblyOrderStringId.InfoMessage_SwitchToExcelToPaste));
		}

		private void iEditRemark1MRU_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelperRemark1.EditMRUItems();
		}

		private void iEditRemark2MRU_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelperRemark2.EditMRUItems();
		}

		private void iEditRemark3MRU_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelperRemark3.EditMRUItems();
		}

		private void iEditRemark4MRU_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelperRemark4.EditMRUItems();
		}

		private void barBtnConvertLevel_ItemClick(object sender, ItemClickEventArgs e)
		{
			// sLevel names the target level for the confirmation: "Single" when the order is
			// currently multi-level.
			string sLevel = "";
			if (myStockAssemblyOrder.IsMultilevel)
            {
				sLevel = "Single";
            }
            else
            {
				sLevel = "Multi";
			}

			if (DialogResult.No == DevExpress.XtraEditors.XtraMessageBox.Show(this, Localizer.GetString(StockAssemblyStringId.ConfirmMessage_ChangeLevel, sLevel), "Change Level", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
				return;
            }

			// After the flip, the caption again names the opposite level for the next click; the
			// new flag is saved to the registry before ToggleMultiLevel runs.
			myStockAssemblyOrder.IsMultilevel = !myStockAssemblyOrder.IsMultilevel;
			if (myStockAssemblyOrder.IsMultilevel)
			{
				sLevel = "Single";
			}
			else
			{
				sLevel = "Multi";
			}
			barBtnConvertLevel.Caption = Localizer.GetString(StockAssemblyStringId.ConvertToLevel, sLevel);

			BaseRegistryID newID = new CYDETOR.TelroNex.RegistryID.Misc.EnableMultiLevelStockAssembly();
			newID.NewValue = myStockAssemblyOrder.IsMultilevel;
			myDBReg.SetValue(newID);

			ToggleMultiLevel();
		}

		private void timer2_Tick(object sender, EventArgs e)
		{
			// Fires after ItemSearchTree restarts the timer, and releases the cached search form.
			timer2.Stop();
			if (myFormItemSearch != null)
			{
				myFormItemSearch.Dispose();
				myFormItemSearch = null;
			}
		}

		private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			SaveLocalSetting();
		}

		/// <summary>
		/// Persists the keep-after-save checkbox, the bottom panel height and the maximized state
		/// to StockAssemblyOrderCondition.setting each time the splitter moves.
		/// </summary>
		private void SaveLocalSetting()
		{
			StockAssemblyKeepAfterSave xSaveProperty = new StockAssemblyKeepAfterSave();
			xSaveProperty.CheckKeepAfterSave = chkedtNextRecord.Checked;
			xSaveProperty.InstantInfoHeight = panBottom.Height;
			xSaveProperty.MaximizeWindow = this.WindowState == FormWindowState.Maximized;

			PersistenceUtil.SaveUserSetting(xSaveProperty, "StockAssemblyOrderCondition.setting");
		}

		private void treeListDetail_SelectionChanged(object sender, EventArgs e)
		{
			if (myStockAssemblyOrder == null)
			{
				return;
			}

			bool bIsView = (myStockAssemblyOrder.Action == StockAssemblyOrderAction.View);

			// Range setting is enabled only outside View mode and when at least one node is
			// selected.
			sBtnRangeSetting.Enabled = (!bIsView) && (treeListDetail.Selection.Count > 0);
		}
		/// <summary>
		/// Lookup handlers are unlinked once, whether or not disposing is true; the flag makes
		/// later Dispose calls skip this step.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
