/*
 * Handles the stock assembly entry form's events around the detail tree list, the raw material
 * status tab, serial numbers, cost updates, print and export checks, and a few toolbar actions.
 * Focus and column changes in the tree update the batch lookup filter, the inquiry panel and the
 * button states. A drag from the tree carries either the whole assembly data set or only the
 * selected details. Tree nodes are matched to detail rows by looking up the node's DtlKey in
 * myStockAssembly.DataTableDetail. Disposal unhooks the lookup edit event handlers once, then
 * releases the form's components.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using System.Drawing;
using CYDETOR.TelroNex.Invoicing;
using DevExpress.XtraTreeList.Nodes;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Stock;
using DevExpress.Utils.Menu;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    partial class FormStockAssemblyEntry 
    {
        #region FilterTreeItemBatch
        /// <summary>
        /// Narrows the shared batch lookup to the focused row's item code and the document date,
        /// but only while the BatchNo column is focused, so the batch drop-down lists batches of
        /// that item. It reads ItemCode from FocusedNode, so a focused node must exist whenever
        /// BatchNo is the focused column.
        /// </summary>
        private void FilterTreeItemBatch()
        {
            if (treeListDetail.FocusedColumn != null && treeListDetail.FocusedColumn.FieldName == "BatchNo")
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder
                    .FilterItemCode(treeListDetail.FocusedNode["ItemCode"].ToString(), myStockAssembly.DocDate);
        }
        #endregion

        #region treeListDetail_FocusedNodeChanged
        private void treeListDetail_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // With an empty tree or no focused node there is nothing to filter or inspect, and
            // returning here keeps the calls below from indexing a null node.
            if (treeListDetail.Nodes.Count == 0 || treeListDetail.FocusedNode == null)
                return;

            FilterTreeItemBatch();
            ucInquiryTreeReload();
            SetDetailButtonState();

            // Rows.Find needs DataTableDetail to have a primary key, which is matched here against
            // the node's DtlKey. When no row matches, the serial number button is toggled with -1
            // and an empty item code instead.
            DataRow dr = myStockAssembly.DataTableDetail.Rows.Find(treeListDetail.FocusedNode["DtlKey"]);
            if (dr != null)
                ToggleDetailSerialNumberButtonVisibility(CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]), dr["ItemCode"].ToString());
            else
                ToggleDetailSerialNumberButtonVisibility(-1, "");

            // The up-to-date cost details are refreshed on a focus change only when the user has
            // ticked the check box.
            if (ckEdtShowUpToDateCostDetails.Checked)
            {
                ShowRealCostDetailsTree();
            }
        }
        #endregion

        #region treeListDetail_FocusedColumnChanged
        private void treeListDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            FilterTreeItemBatch();
        }
        #endregion

        #region treeListDetail_CellValueChanged
        private void treeListDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only a change to Qty rebuilds the real cost tree. Unlike the focus handler, this
            // runs whether or not the up-to-date check box is ticked.
            if (e.Column.FieldName == "Qty")
            {
                ShowRealCostDetailsTree();
            }
        }
        #endregion

        #region SetModuleFeaturesGrid
        /// <summary>
        /// Shows or hides the Location and BatchNo columns according to whether the multi-location
        /// stock and batch number modules are enabled. A disabled module's column is also kept out
        /// of the customization form, and luBatchNo is disabled when batches are off.
        /// </summary>
        private void SetModuleFeaturesGrid()
        {
            // Captures each column's current position. The enabled branch below writes this
            // captured index back after making the column visible.
            myColLocationVisibleIndex1 = colLocation.VisibleIndex;
            myColBatchNoVisibleIndex1 = colBatchNo.VisibleIndex;

            ModuleController modControl = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            if (!modControl.MultiLocationStock.Enable)
            {
                // Hiding sets VisibleIndex to -1, so the index is captured again just before that
                // happens.
                myColLocationVisibleIndex1 = colLocation.VisibleIndex;
                colLocation.Visible = false;
                colLocation.VisibleIndex = -1;
            }
            else
            {
                colLocation.Visible = true;
                colLocation.VisibleIndex = myColLocationVisibleIndex1;
            }
            // While the module is off, the column does not appear in the customization form, so
            // the user cannot add it back by hand.
            colLocation.OptionsColumn.ShowInCustomizationForm = modControl.MultiLocationStock.Enable;

            if (!modControl.BatchNo.Enable)
            {
                myColBatchNoVisibleIndex1 = colBatchNo.VisibleIndex;
                colBatchNo.Visible = false;
                colBatchNo.VisibleIndex = -1;
            }
            else
            {
                colBatchNo.Visible = true;
                colBatchNo.VisibleIndex = myColBatchNoVisibleIndex1;
            }
            colBatchNo.OptionsColumn.ShowInCustomizationForm = modControl.BatchNo.Enable;
            // The luBatchNo editor follows the same module switch as the column.
            luBatchNo.Enabled = modControl.BatchNo.Enable;
        }
        #endregion

        #region tabControl1_SelectedPageChanged ( Show TreeList RawMaterialStatus )
        /// <summary>
        /// Builds the raw material stock status only when the Raw Material Status page becomes the
        /// selected page. It runs under a wait cursor, and the finally block restores the cursor on
        /// errors and on the early return.
        /// </summary>
        private void tabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (tabControl1.SelectedTabPage != tabPageRawMaterialStatus)
                return;
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Set ModuleFeatures Grid
                SetModuleFeaturesGrid();
                // Set TreeList Grid.
                UpdateTreeList();
                // Remove Invalid BOM Item Type in DataTableDetail
                foreach (DataRow dr in myStockAssembly.DataTableDetail.Select("IsBOMItem = 'T'"))
                {
                    // A row flagged as a BOM item that no row points to through ParentDtlKey is
                    // turned into a plain item, so the selection below picks it up. Example: a BOM
                    // parent with DtlKey 15 whose components were all deleted has no
                    // ParentDtlKey=15 rows, so it becomes IsBOMItem 'F'.
                    if (myStockAssembly.DataTableDetail.Select("ParentDtlKey=" + CYDETOR.Data.Convert.ToInt64(dr["DtlKey"])).Length == 0)
                        dr["IsBOMItem"] = "F";
                }
                // 取得計算後的配料狀況
                DataRow[] drs = myStockAssembly.DataTableDetail.Select("IsBOMItem='F'");
                // With no non-BOM rows the grid is cleared, so it does not keep showing an earlier
                // result.
                if (drs.Length == 0)
                {
                    gctlRawMaterial.DataSource = null;
                    return;
                }
                // Clone copies only the schema, and ImportRow copies the chosen rows into it. The
                // table passed to StockStatus therefore holds just the non-BOM rows, and the edits
                // below do not touch the document's own table.
                DataTable dbTable = myStockAssembly.DataTableDetail.Clone();
                foreach (DataRow dr in drs)
                    dbTable.ImportRow(dr);
                // Writing BatchNo back as its string form turns DBNull into an empty string before
                // the stock status lookup.
                foreach (DataRow dr in dbTable.Rows)
                    dr["BatchNo"] = dr["BatchNo"].ToString();
                gctlRawMaterial.DataSource = StockStatus.GetStockStatus(myDBSetting, dbTable, myStockAssembly.DocKey);
            }
            catch (AppException error)
            {
                // Only AppException is shown to the user here. Other exceptions propagate after
                // the finally block restores the cursor.
                AppMessage.ShowErrorMessage(error.Message);
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }
        #endregion

        /// <summary>
        /// Arms dragging only when the press lands on a node. MouseUp and ShowingEditor disarm it,
        /// so opening a cell editor does not start a drag.
        /// </summary>
        private void treeListDetail_MouseDown(object sender, MouseEventArgs e)
        {
            if (treeListDetail.CalcHitInfo(new Point(e.X, e.Y)).Node != null) {
                myCanDrag = true;
            }
        }

        private void treeListDetail_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag needs the left button held and an armed press. Each mouse move that meets
            // both conditions calls DoDragDrop.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag) {
                if (myStockAssembly == null)
                    return;

                // Pending cell edits are committed first, so the dragged data includes the value
                // being typed.
                AcceptEdit();
                // With no selected nodes the whole assembly data set is dragged. Otherwise a data
                // set built from the selected details is dragged. Either result is kept in
                // myLastDragDataSet.
                if (treeListDetail.Selection.Count == 0) {
                    myLastDragDataSet = myStockAssembly.StockAssemblyDataSet;
                }
                else {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }

                if (myLastDragDataSet != null) {
                    // Drop targets are offered only the Copy effect.
                    DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }

        private void treeListDetail_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }

        private void treeListDetail_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// Sets the item cost of the selected leaf detail rows to the standard cost. Nodes with
        /// children are skipped, so BOM parents keep their cost. If the selection holds no leaves,
        /// the focused node is used instead, but only when it is a leaf. Example: selecting a
        /// parent and two of its components updates just the two components.
        /// </summary>
        private void hylinkEditUpdateReferenceCost1_OpenLink(object sender, OpenLinkEventArgs e)
        {
            System.Collections.IEnumerator selected = treeListDetail.Selection.GetEnumerator();
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            while (selected.MoveNext())
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = (DevExpress.XtraTreeList.Nodes.TreeListNode)selected.Current;
                if (!node.HasChildren)
                    list.Add(node["DtlKey"]);
            }
            // Rows are looked up by DtlKey only after the whole selection has been read, and a key
            // with no matching row is skipped.
            if (list.Count > 0)
            {
                foreach (object dtlkey in list)
                {
                    DataRow findDr = myStockAssembly.DataTableDetail.Rows.Find(dtlkey);
                    if (findDr != null)
                        myStockAssembly.UpdateItemCostWithStandardCost(findDr);
                }
            }
            else if (treeListDetail.FocusedNode != null)
            {
                if (treeListDetail.FocusedNode.HasChildren)
                    return;

                DataRow findDr = myStockAssembly.DataTableDetail.Rows.Find(treeListDetail.FocusedNode["DtlKey"]);
                if (findDr != null)
                    myStockAssembly.UpdateItemCostWithStandardCost(findDr);
            }
        }

        /// <summary>
        /// Follows the same selection rules as the standard cost link above, but sets each leaf
        /// row's cost from the up-to-date cost.
        /// </summary>
        private void hylinkEditUpdateRealCost1_OpenLink(object sender, OpenLinkEventArgs e)
        {
            System.Collections.IEnumerator selected = treeListDetail.Selection.GetEnumerator();
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            while (selected.MoveNext())
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = (DevExpress.XtraTreeList.Nodes.TreeListNode)selected.Current;
                if (!node.HasChildren)
                    list.Add(node["DtlKey"]);
            }
            if (list.Count > 0)
            {
                foreach (object dtlkey in list)
                {
                    DataRow findDr = myStockAssembly.DataTableDetail.Rows.Find(dtlkey);
                    if (findDr != null)
                        myStockAssembly.UpdateItemCostWithUpToDateCost(findDr);
                }
            }
            else if (treeListDetail.FocusedNode != null)
            {
                if (treeListDetail.FocusedNode.HasChildren)
                    return;

                DataRow findDr = myStockAssembly.DataTableDetail.Rows.Find(treeListDetail.FocusedNode["DtlKey"]);
                if (findDr != null)
                    myStockAssembly.UpdateItemCostWithUpToDateCost(findDr);
            }
        }

        /// <summary>
        /// Opens serial number entry for the detail row behind the focused node. Nothing happens
        /// when there is no focused node or no matching row.
        /// </summary>
        private void sbtnDetailSerialNo_Click(object sender, EventArgs e)
        {
            if (treeListDetail.FocusedNode == null)
                return;
            DataRow dr = myStockAssembly.DataTableDetail.Rows.Find(treeListDetail.FocusedNode["DtlKey"]);
            if (dr == null)
                return;
            ShowSerialNumberEntryForm(dr);
        }

        /// <summary>
        /// Opens the serial number dialog for one detail row. When the document is new or being
        /// edited, it then writes the serial count back as the row's quantity and regenerates the
        /// serial number memo.
        /// </summary>
        private void ShowSerialNumberEntryForm(DataRow dr)
        {
            if (dr == null)
                return;

            // The quantity is first rounded with the document's quantity decimal setting and then
            // converted to a whole count. Convert.ToInt64 rounds halves to the even number, so 2.5
            // gives 2 and 3.5 gives 4.
            long qty = System.Convert.ToInt64(myStockAssembly.Command.DecimalSetting.RoundQuantity(
                CYDETOR.Data.Convert.ToDecimal(dr["Qty"])));
            long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);

            // Defaults to true. After the dialog closes, the dialog's NeedToUpdateQty replaces it.
            bool needToUpdateQty = true; 

            // The dialog works on the document's DataTableSerialNo and DataTableDetail tables. It
            // is also told whether the document is in View action.
            using (FormSerialNumberEntry formSerialNumber = new FormSerialNumberEntry(
                myDBSetting,
                "AS",
                myStockAssembly.DocKey,
                dtlKey,
                dr["ItemCode"].ToString(),
                dr["Description"].ToString(),
                qty,
                myStockAssembly.DataTableSerialNo,
                myStockAssembly.Action == StockAssemblyAction.View,
                dr["Location"].ToString(), 
                dr["BatchNo"].ToString(),
                myStockAssembly.DataTableDetail,
                null))
            {
                formSerialNumber.ShowDialog(this);

                needToUpdateQty = formSerialNumber.NeedToUpdateQty;
            }

            // In View action, nothing from the dialog is written back to the row.
            if (myStockAssembly.Action == StockAssemblyAction.New || myStockAssembly.Action == StockAssemblyAction.Edit)
            {
                // BeginLoadData and EndLoadData bracket the row writes, and the finally block
                // calls EndLoadData even if a write throws.
                myStockAssembly.BeginLoadData();
                try
                {
                    if (needToUpdateQty)
                    {
                        // Qty and OrderQty become the number of serial numbers recorded for this
                        // DtlKey, so 5 serials make both 5. The row subtotal is recalculated
                        // first, then the document subtotal.
                        long QtyCount = myStockAssembly.GetSerialNumberCount(dtlKey);
                        dr["Qty"] = QtyCount;
                        dr["OrderQty"] = QtyCount;

                        myStockAssembly.CalcSubTotal(dr);
                        myStockAssembly.UpdateSubTotal();
                    }

                    // The memo text is regenerated even when the quantity is left unchanged.
                    dr["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(myStockAssembly.DataTableSerialNo, dtlKey);
                }
                finally
                {
                    myStockAssembly.EndLoadData();
                }
            }
        }

        /// <summary>
        /// For the listed code columns, the cell shows the stored value's ToString instead of the
        /// default display text. A null value leaves the default text in place.
        /// </summary>
        private void treeListDetail_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            foreach (string fieldName in new string[] { "ItemCode", "UOM", "Location", "ProjNo", "DeptNo", "BatchNo" })
            {
                if (e.Column.FieldName == fieldName)
                {
                    object val = e.Node[e.Column];
                    if (val == null)
                        break;
                    e.CellText = val.ToString();
                    break;
                }
            }            
        }

        private void txtEdtStockAssemblyNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the number format lookup and moves focus to it, but only when
            // that lookup is visible. Otherwise the key is left unhandled.
            if ((e.Control && e.KeyCode == Keys.Down) || (e.KeyCode == Keys.F4))
            {
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Each time the form becomes visible, the bottom buttons are laid out again and the
        /// OnFormShow script method runs with the same argument, first on the form's script object
        /// and then on the document's.
        /// </summary>
        private void FormStockAssemblyEntry_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                AdjustBottomButtons();

                FormShowEventArgs arg = new FormShowEventArgs(this, myStockAssembly);

                myScriptObject.RunMethod("OnFormShow", new Type[] { arg.GetType() }, new object[] { arg });
                myStockAssembly.ScriptObject.RunMethod("OnFormShow", new Type[] { arg.GetType() }, new object[] { arg });
            }
        }

        /// <summary>
        /// Printing is refused when the preview arguments disallow it. When printed-document access
        /// control is on, a document already printed at least once can be printed again only if the
        /// STK_ASM_PRINTED_PRINT access check passes.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            // reportInfo.Tag must hold a BeforePreviewDocumentEventArgs, or the cast throws.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASM", reportInfo.DocKey) > 0
                    && !myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible(
                    "STK_ASM_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.UserAccessPrintedPrint)))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the same rules as CheckBeforePrint to export, using AllowExport and the
        /// STK_ASM_PRINTED_EXPORT access right.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASM", reportInfo.DocKey) > 0
                    && !myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible(
                    "STK_ASM_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.UserAccessPrintedExport)))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// When item codes are typed rather than picked from a lookup, an ItemCode that is not a
        /// valid active code is resolved by partial match. No match rejects the edit, exactly one
        /// match replaces the typed value, and several matches open a chooser whose cancel also
        /// rejects the edit.
        /// </summary>
        private void treeListDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null)
                return;
            if (e.Value == null || e.Value == DBNull.Value)
                return;

            TreeList treeList = sender as TreeList;

            // The flag stays set while the dialogs below may show. The finally block clears it on
            // every path, including the early return.
            mySkipExecuteFormActivated = true;
            try
            {
                if (treeList.FocusedColumn != null)
                {
                    if (treeList.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode)
                    {
                        // An empty value skips the lookup, so clearing the cell is accepted.
                        if (e.Value.ToString().Length > 0 && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                        {
                            DataTable dt = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                            if (dt == null || dt.Rows.Count == 0)
                            {
                                e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.MessageNoMatchingItemCode);
                                // Only the no-match case shows a message box. A cancelled chooser
                                // just sets ErrorText.
                                AppMessage.ShowErrorMessage(e.ErrorText);
                                e.Valid = false;
                            }
                            else if (dt.Rows.Count == 1)
                            {
                                e.Value = dt.Rows[0]["ItemCode"].ToString();
                            }
                            else
                            {
                                using (FormPartialMatchItemCode frmItemCodeSearch = new FormPartialMatchItemCode(myDBSetting, dt, e.Value.ToString(), true))
                                {
                                    if (frmItemCodeSearch.ShowDialog() == DialogResult.OK)
                                    {
                                        e.Value = frmItemCodeSearch.SelectedItemCode;
                                    }
                                    else
                                    {
                                        e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.MessageNoMatchingItemCode);
                                        e.Valid = false;
                                    }
                                }
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                mySkipExecuteFormActivated = false;
            }
        }

        #region dateEdtDate_Validating
        /// <summary>
        /// Rejects a document date outside the valid fiscal transaction period, setting e.Cancel,
        /// and records the outcome in myLastValidationSuccess.
        /// </summary>
        private void dateEdtDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Validation is skipped when the document has no Command, because its GeneralSetting
            // is used to format the dates in the message.
            if (myStockAssembly.Command == null)
                return;

            DateEdit edtDateEdit = sender as DateEdit;

            // 驗證 會計年度
            FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
            if (!fy.IsValidTransactionDate(edtDateEdit.DateTime))
            {
                DateTime startFYDate;
                DateTime endFYDate;
                // The message shows the valid date range when one is found, and otherwise says
                // that no valid period exists.
                if (fy.GetValidTransactionDateRange(out startFYDate, out endFYDate))
                    edtDateEdit.ErrorText = Localizer.GetString(InvoicingStringId.ValidationError_ValidFYDatePeriod,
                        myStockAssembly.Command.GeneralSetting.FormatDate(startFYDate),
                        myStockAssembly.Command.GeneralSetting.FormatDate(endFYDate));
                else
                    edtDateEdit.ErrorText = Localizer.GetString(InvoicingStringId.ValidationError_NoValidFYDatePeriod);
                e.Cancel = true;

                myLastValidationSuccess = false;
            }
            else
            {
                myLastValidationSuccess = true;
            }
        }
        #endregion

        #region barItemCopyAsTabDelimitedText_ItemClick
        /// <summary>
        /// Copies the document's tab-delimited export to the clipboard, then tells the user to
        /// switch to Excel to paste it.
        /// </summary>
        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClipboardHelper.SetDataObject(myStockAssembly.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(Localizer.GetString(StockAssemblyStringId.InfoMessage_SwitchToExcelToPaste));
        }
        #endregion

        #region iEditRemark1MRU_ItemClick
        /// <summary>
        /// Opens the editor for the Remark 1 MRU list. The next three handlers do the same for
        /// remarks 2 to 4.
        /// </summary>
        private void iEditRemark1MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark1.EditMRUItems();
        }
        #endregion

        #region iEditRemark2MRU_ItemClick
        private void iEditRemark2MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark2.EditMRUItems();
        }
        #endregion

        #region iEditRemark3MRU_ItemClick
        private void iEditRemark3MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark3.EditMRUItems();
        }
        #endregion

        #region iEditRemark4MRU_ItemClick
        private void iEditRemark4MRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark4.EditMRUItems();
        }
        #endregion

        #region barBtnConvertLevel_ItemClick
        /// <summary>
        /// Asks for confirmation, flips the document between single and multi level, and sets the
        /// caption to name the level it would switch to next. Example: a multi-level document
        /// prompts with Single, and after Yes it becomes single level with a caption offering
        /// Multi. The new state is stored through myDBReg as EnableMultiLevelStockAssembly before
        /// ToggleMultiLevel runs.
        /// </summary>
        private void barBtnConvertLevel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string level = "";
            if (myStockAssembly.IsMultilevel)
                level = "Single";
            else
                level = "Multi";
            // Answering No leaves both the document and the caption unchanged.
            if (System.Windows.Forms.DialogResult.No == XtraMessageBox.Show(this, 
                Localizer.GetString(StockAssemblyStringId.ConfirmMessage_ChangeLevel, level),
                "Change Level",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                return;

            myStockAssembly.IsMultilevel = !myStockAssembly.IsMultilevel;
            // The level is recomputed after the flip, so the caption names the opposite of the new
            // state.
            if (myStockAssembly.IsMultilevel)
                level = "Single";
            else
                level = "Multi";
            barBtnConvertLevel.Caption = Localizer.GetString(StockAssemblyStringId.ConvertToLevel, level);
            EnableMultiLevelStockAssembly defaultMultilevel = new EnableMultiLevelStockAssembly();
            defaultMultilevel.NewValue = myStockAssembly.IsMultilevel;
            myDBReg.SetValue(defaultMultilevel);
            ToggleMultiLevel();
        }
        #endregion

        #region timer2_Tick ( FormItemSearch Dispose )
        /// <summary>
        /// One-shot timer: it stops itself first so it does not fire again. It then disposes the
        /// item search form and clears the reference.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }
        #endregion

        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            SaveLocalSetting();
        }
        
        /// <summary>
        /// Saves the keep-after-save check box, the bottom panel height and the maximized state as
        /// the StockAssemblyCondition.setting user setting. The splitter handler calls this on
        /// every move.
        /// </summary>
        private void SaveLocalSetting()
        {
            StockAssemblyKeepAfterSave obj = new StockAssemblyKeepAfterSave();
            obj.CheckKeepAfterSave = chkedtNextRecord.Checked;
            obj.InstantInfoHeight = panBottom.Height;
            obj.MaximizeWindow = this.WindowState == FormWindowState.Maximized;
            PersistenceUtil.SaveUserSetting(obj, "StockAssemblyCondition.setting");
        }        

        #region Dispose
        /// <summary>
        /// The lookup edit event handlers are unlinked at most once, guarded by
        /// myHasUnlinkLookupEditEventHandlers, whether disposing is true or false. Components are
        /// released only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEditEventHandlers();
                myHasUnlinkLookupEditEventHandlers = true;
            }
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
