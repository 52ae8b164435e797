/*
 * Handles the stock assembly entry form's buttons, navigator, toolbar, timers and detail-tree
 * editors, all working on the StockAssembly held in myStockAssembly. The save buttons call Save
 * with an action, and then either load a new document into the form or close it. Temporary saves
 * (K.I.V. and auto-save) and temp deletes share the myInProcessTempDocument counter, which makes a
 * save that overlaps another temp operation give up instead of running twice. Tree edits run
 * through ExecuteWithPauseUndo, map tree nodes back to detail rows, and reorder siblings by
 * swapping Seq values. BOM optional choices are added into existing child quantities and overhead
 * costs, become new sub-items, and are recorded in the assembly's BOM optional table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Menu;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    partial class FormStockAssemblyEntry
    {
        /// <summary>
        /// If Save fails, DialogResult is reset to None so the form stays open and the user can
        /// correct the entry; on success the next-record check decides between a fresh document and
        /// closing.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.None))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }
        /// <summary>
        /// Loads a new document only when the next-record box is both visible and checked and
        /// AddNew returns a document; in every other case, including a null from AddNew, the form
        /// closes.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (chkedtNextRecord.Visible && chkedtNextRecord.Checked)
            {
                StockAssembly newDocument = myStockAssembly.Command.AddNew();
                if (newDocument != null)
                {
                    this.SetStockAssembly(newDocument);
                    FocusFirstControl();
                    return;
                }
            }
            Close();
        }

        /// <summary>
        /// Same flow as sbtnSave_Click; only the SaveDocumentAction passed to Save differs (Preview
        /// here, Print in sbtnSavePrint_Click).
        /// </summary>
        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Preview))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Print))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }
        /// <summary>
        /// Temp Document Section
        /// </summary>   
        private bool SaveTempDocument(string saveReason)
        {
            // A nonzero counter means a temp save or delete is already running, so this call
            // returns false without saving; callers such as the K.I.V. button then keep the form
            // open.
            if (myInProcessTempDocument > 0)
            {
                return false;
            }
            lock (this)
            {
                // The counter is raised for the duration of the save and lowered in finally, so it
                // returns to its earlier value even when SaveToTempDocument throws; the exception
                // still reaches the caller.
                myInProcessTempDocument++;
                try
                {
                    myStockAssembly.SaveToTempDocument(saveReason);
                    return true;
                }
                finally
                {
                    // The guard keeps the shared counter from dropping below zero.
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the same counter as SaveTempDocument, so any temp save requested while the delete
        /// runs returns false instead of writing a temp copy at the same time.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(myDBSetting, myStockAssembly.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
        }
        private void barBtnSaveInKIVFolder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.AcceptEdit();
            try
            {
                // The form closes only when the temp save actually ran; mySaveInKIV marks that
                // close as a K.I.V. close. An AppException is shown to the user and the form stays
                // open.
                if (SaveTempDocument("K.I.V."))
                {
                    this.mySaveInKIV = true;
                    this.Close();                  
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Auto-save runs only while the form is visible, the document is not in View mode,
        /// auto-save is enabled in the settings and IsAutoSaveDisabled returns false.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible && myStockAssembly.Action != StockAssemblyAction.View &&
                TempDocumentSetting.Default.EnableAutoSave &&
                !IsAutoSaveDisabled())
            {
                try
                {
                    // The result is ignored: a save skipped because another temp operation is
                    // running is simply retried on a later tick.
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    // Errors are written to the error log instead of being shown, so a failing
                    // background save does not interrupt the user with a dialog.
                    CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }
        #region Navigator Events
        /// <summary>
        /// rgPrev maps to ViewFirst and rgNext to ViewLast, while Prev and Next step from the
        /// current DocNo. On an AppException the message is shown and the current document stays
        /// loaded, and a null result also leaves it unchanged.
        /// </summary>
        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            StockAssembly result = null;
            try
            {
                if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.rgPrev)
                {
                    result = myStockAssembly.Command.ViewFirst();
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
                {
                    result = myStockAssembly.Command.ViewPrev(myStockAssembly.DocNo);
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                {
                    result = myStockAssembly.Command.ViewNext(myStockAssembly.DocNo);
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.rgNext)
                {
                    result = myStockAssembly.Command.ViewLast();
                }
            }
            catch (CYDETOR.Application.AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            if (result != null)
            {
                this.SetStockAssembly(result);
            }
        }

        private void sbtnMasterSerialNo_Click(object sender, EventArgs e)
        {
            bool NeedToUpdateQty = true;

            // The quantity is cast to int, which drops any fraction (2.5 becomes 2). The read-only
            // flag is true when the document is in View mode.
            using (CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntryForSA sn
                = new CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntryForSA(
                    myDBSetting,
                    myStockAssembly.DocKey,
                    myStockAssembly.ItemCode,
                    this.labelAssemblyItemDescription.Text,
                    myStockAssembly.DataTableSerialNo,
                    myStockAssembly.Action == StockAssemblyAction.View,
                    (int)myStockAssembly.Qty,
                    true
                ))
            {
                sn.ShowDialog(this);
                // NeedToUpdateQty starts as true but is always replaced by the dialog's own value
                // once it closes.
                NeedToUpdateQty = sn.NeedToUpdateQty;
            }

            if (NeedToUpdateQty)
            {
                // Turning off the serial-number-entry event while Qty is set to the serial count
                // stops that change from raising the serial entry event again. The finally block
                // turns it back on even if counting throws.
                myStockAssembly.DisableShowSerialNumberEntryFormEvent();
                try
                {
                    myStockAssembly.Qty = myStockAssembly.GetMasterSerialNumberCount();
                }
                finally
                {
                    myStockAssembly.EnableShowSerialNumberEntryFormEvent();

                }
            }
            // SerialNoList is rebuilt from the serial table after every visit to the dialog,
            // whether or not Qty was updated.
            myStockAssembly.SerialNoList = CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GenerateSNMemoString(myStockAssembly.DataTableSerialNo, -1);
        }

        #endregion
        #region Toolbar ButtonEvents
        /// <summary>
        /// Preview needs the preview access right. When the printed-document policy is on and the
        /// document has been printed before (PrintCount &gt; 0), a second right is checked with a
        /// re-preview confirmation text.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            if (!myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_DOC_REPORT_PREVIEW", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                )
            {
                if (myStockAssembly.PrintCount > 0 && !myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.RePreviewConfirm)))
                {
                    return;
                }
            }

            // The print and export right codes are passed to the preview so that later print or
            // export actions there can be checked, and the CheckBeforePrint and CheckBeforeExport
            // handlers are attached for the same purpose.
            ReportInfo info = new ReportInfo(Localizer.GetString(StockAssemblyString.StockAssembly, myStockAssembly.DocNo.ToString()),
                "STK_ASM_DOC_REPORT_PRINT",
                "STK_ASM_DOC_REPORT_EXPORT",
                ""
                );
            info.DocType = "AS";
            info.DocKey = myStockAssembly.DocKey;
            info.UpdatePrintCountTableName = "ASM";
            info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            CYDETOR.TelroNex.Report.EmailAndFaxInfo emailInfoTable = StockAssemblyCommand.GetEmailAndFaxInfo(myStockAssembly.DocKey, myDBSetting);
            info.EmailAndFaxInfo = emailInfoTable;

            // One event-args object goes first to the form's script and then to the document's
            // script, so the document script sees any changes the form script made. The object
            // then travels with the report through info.Tag.
            BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(info.EmailAndFaxInfo, info.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            myStockAssembly.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            info.Tag = eventArgs;

            ReportTool.PreviewReport("Stock Assembly Document",
                myStockAssembly.Command.GetReportDataSource(myStockAssembly.DocKey), myDBSetting, e.DefaultReport, false, myStockAssembly.Command.ReportOption, info);
        }

        /// <summary>
        /// Uses the same two-step access check as preview, with the print rights and re-print
        /// confirmation text. Unlike preview, it attaches no CheckBefore handlers and runs no
        /// BeforePreviewDocument scripts.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            if (!myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_DOC_REPORT_PRINT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                )
            {
                if (myStockAssembly.PrintCount > 0 && !myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.RePrintConfirm)))
                {
                    return;
                }
            }

            ReportInfo info = new ReportInfo(Localizer.GetString(StockAssemblyString.StockAssembly, myStockAssembly.DocNo.ToString()),
                "STK_ASM_DOC_REPORT_PRINT",
                "STK_ASM_DOC_REPORT_EXPORT",
                ""
                );

            info.DocType = "AS";
            info.DocKey = myStockAssembly.DocKey;
            info.UpdatePrintCountTableName = "ASM";
            CYDETOR.TelroNex.Report.EmailAndFaxInfo emailInfoTable = StockAssemblyCommand.GetEmailAndFaxInfo(myStockAssembly.DocKey, myDBSetting);
            info.EmailAndFaxInfo = emailInfoTable;

            ReportTool.PrintReport("Stock Assembly Document",
               myStockAssembly.Command.GetReportDataSource(myStockAssembly.DocKey), myDBSetting, e.DefaultReport,
               myStockAssembly.Command.ReportOption, info);
        }
        #endregion

        #region bar buttons button

        private void barbtnTransferFromAO_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A wait cursor is set and tree redraws are suspended while the transfer dialog runs;
            // both are restored in finally even if the dialog throws.
            System.Windows.Forms.Cursor saveCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            treeListDetail.BeginUpdate();
            try
            {
                using (FormTransferDoc f = new FormTransferDoc(this.myStockAssembly))
                {
                    f.ShowDialog();
                }
                // The caption is read from IsMultilevel after the dialog and names the opposite
                // mode: "Single" when the document is multilevel and "Multi" otherwise.
                this.barBtnConvertLevel.Caption = Localizer.GetString(StockAssemblyStringId.ConvertToLevel, (myStockAssembly.IsMultilevel ? "Single" : "Multi"));
            }
            finally
            {
                treeListDetail.EndUpdate();
                System.Windows.Forms.Cursor.Current = saveCursor;
            }
        }

        #endregion
        #region Extra Code
        private void ckEdtShowRealCostDetails_CheckedChanged(object sender, EventArgs e)
        {
            // The up-to-date cost panel and the inquiry control share the footer, so the panel
            // shows only when its check box is checked and the inquiry control is absent or
            // hidden.
            panelUpToDateCost.Visible = ckEdtShowUpToDateCostDetails.Checked && (myUCInquiry == null || !myUCInquiry.Visible);
            FooterHeightAdjustment();
            this.ShowRealCostDetailsTree();
        }

        private void txtedtQuantity_Validated(object sender, EventArgs e)
        {
            ShowRealCostDetailsTree();
        }

        private void luAssemblyItem_Validated(object sender, EventArgs e)
        {
            ShowRealCostDetailsTree();
        }

        private void sBtnShowInstant_Click(object sender, EventArgs e)
        {
            // The inquiry control is created on first use and then only shown or hidden. The cost
            // panel and the inquiry control are kept in opposite states, and the splitter follows
            // the inquiry control.
            myIsInstantInfoShown = !myIsInstantInfoShown;
            if (myUCInquiry == null)
                CreateUCInquiry();
            myUCInquiry.Visible = !myUCInquiry.Visible;
            panelUpToDateCost.Visible = !myUCInquiry.Visible;
            splitterControl1.Visible = myUCInquiry.Visible;
            if (myUCInquiry.Visible)
            {
                // Scales a 156-pixel footer to the form's DPI: at 96 it stays 156, and at 120 it
                // becomes 120 / 96 × 156 = 195.
                panBottom.Height = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 156f));
                sBtnShowInstant.Text = Localizer.GetString(StockAssemblyStringId.Code_ShowFooter);
            }
            else
            {
                FooterHeightAdjustment();
                sBtnShowInstant.Text = Localizer.GetString(StockAssemblyStringId.Code_ShowInstantInfo);
                // When the inquiry control is hidden, the cost panel's visibility follows its
                // check box again rather than staying on.
                panelUpToDateCost.Visible = ckEdtShowUpToDateCostDetails.Checked;
            }
        }
        #endregion

        #region Main Tree Footer Button

        private void sBtnAdd_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(AddNewTreeDetail);
        }

        /// <summary>
        /// Switches to the main tree tab first so the new row is added where the user can see it.
        /// UpdateTreeList commits any open cell edit before the row is added.
        /// </summary>
        private void AddNewTreeDetail()
        {
            if (tabControl1.SelectedTabPage != tabPageMainTree)
            {
                tabControl1.SelectedTabPage = tabPageMainTree;
            }
            this.UpdateTreeList();

            myStockAssembly.AddDetail();
            treeListDetail.Focus();
        }

        private void sBtnInsert_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(InsertTreeDetailBefore);
        }

        /// <summary>
        /// Does nothing when no node is focused. After the insert the tree is re-sorted so the new
        /// row appears in its sorted place.
        /// </summary>
        private void InsertTreeDetailBefore()
        {
            this.UpdateTreeList();
            TreeListNode currentRow = treeListDetail.FocusedNode;
            if (currentRow != null)
            {
                myStockAssembly.InsertDetailBefore(currentRow);
                SortTreeList();
                this.treeListDetail.Focus();
            }
        }


        /// <summary>
        /// Closes the active cell editor and pushes the current edit to the data source. Callers
        /// run it before structural changes so a half-typed value is kept and applied to the right
        /// row.
        /// </summary>
        private void UpdateTreeList()
        {
            treeListDetail.CloseEditor();
            treeListDetail.EndCurrentEdit();
        }

        /// <summary>
        /// A BeginSort/EndSort pair with nothing in between makes the tree re-apply its sort to the
        /// current data.
        /// </summary>
        private void SortTreeList()
        {
            treeListDetail.BeginSort();
            treeListDetail.EndSort();
        }
        private void sBtnRemove_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(DeleteTreeSelectedRows);
        }

        private void DeleteTreeSelectedRows()
        {
            this.UpdateTreeList();
            // DtlKey values are collected before confirming and deleting, so the loop works on a
            // fixed list rather than on the live selection, which changes as rows are deleted.
            IEnumerator en = this.treeListDetail.Selection.GetEnumerator();
            ArrayList dtlKeys = new ArrayList();
            while (en.MoveNext())
            {
                TreeListNode currentNode = (TreeListNode)en.Current;
                dtlKeys.Add(currentNode["DtlKey"]);
            }            
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyStringId.ConfirmMessage_DeleteSelectedRecord)))
            {
                return;
            }
            try
            {
                for (int currentRow = 0; currentRow < dtlKeys.Count; currentRow++)
                {
                    Int64 dtlKey = System.Convert.ToInt64(dtlKeys[currentRow]);
                    // Rows are looked up by primary key in the detail table, and keys no longer
                    // found there are skipped. If a delete throws, the message is shown, and rows
                    // deleted before the failure stay deleted.
                    DataRow currentDataRow = myStockAssembly.DataTableDetail.Rows.Find(dtlKey);
                    if (currentDataRow != null)
                    {
                        currentDataRow.Delete();
                    }
                }               
            }
            catch(Exception ex)
            {
                AppMessage.ShowMessage(ex.Message);
            }
            // Control state is refreshed after any delete attempt; cancelling the confirmation
            // returns earlier and skips it.
            SetControlState();
        }

        private void sBtnMoveUp_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(MoveUpNode);
        }

        /// <summary>
        /// Moves the focused node among its siblings only (the parent's children, or the root
        /// nodes) and needs a focused node. It swaps Seq values with the previous sibling rather
        /// than moving the node, e.g. focused Seq 3 and previous Seq 2 become 2 and 3. It does
        /// nothing when there are fewer than two siblings or the node is already first.
        /// </summary>
        private void MoveUpNode()
        { 
            TreeListNodes nodes = null;
            if (treeListDetail.FocusedNode.ParentNode != null)
            {
                nodes = treeListDetail.FocusedNode.ParentNode.Nodes;
            }
            else
            {
                nodes = treeListDetail.Nodes;
            }
            int indexNode = nodes.IndexOf(treeListDetail.FocusedNode);
            if (nodes.Count < 2)
            {
                return;
            }
            if (indexNode == 0)
            {
                return;
            }
            object seq = nodes[indexNode - 1]["Seq"];
            object focusSeq = treeListDetail.FocusedNode["Seq"];
            treeListDetail.FocusedNode["Seq"] = seq;
            nodes[indexNode - 1]["Seq"] = focusSeq;
        }
        
        private void sBtnMoveDown_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(MoveDownNode);
        }
        /// <summary>
        /// Mirror of MoveUpNode: swaps Seq with the next sibling and does nothing when the focused
        /// node is already the last sibling.
        /// </summary>
        private void MoveDownNode()
        {
            TreeListNodes nodes = null;
            if (treeListDetail.FocusedNode.ParentNode != null)
            {
                nodes = treeListDetail.FocusedNode.ParentNode.Nodes;
            }
            else
            {
                nodes = treeListDetail.Nodes;
            }
            int indexNode = nodes.IndexOf(treeListDetail.FocusedNode);
            if (nodes.Count < 2)
            {
                return;
            }
            if (indexNode == nodes.Count - 1)
            {
                return;
            }
            object seq = nodes[indexNode + 1]["Seq"];
            object focusSeq = treeListDetail.FocusedNode["Seq"];
            treeListDetail.FocusedNode["Seq"] = seq;
            nodes[indexNode + 1]["Seq"] = focusSeq;        
        }

        private void sBtnUndoTree_Click(object sender, EventArgs e)
        {
            // Undo is ignored in View mode. Otherwise it runs with tree redraw and data loading
            // suspended, so restored rows are applied as one batch; only the cursor is restored in
            // finally.
            if (myStockAssembly.Action == StockAssemblyAction.View)
            {
                return;
            }            
            System.Windows.Forms.Cursor saveCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                this.treeListDetail.BeginUpdate();
                myStockAssembly.BeginLoadData();
                myDetailRecordUndo.Undo();
                myStockAssembly.EndLoadData();
                treeListDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
       
        private void sBtnSelectAllMain_Click(object sender, EventArgs e)
        {
            // Enumerates only the top-level nodes, so child nodes are not added to the selection.
            ArrayList listNodes = new ArrayList();
            IEnumerator iterator = null;
            iterator = treeListDetail.Nodes.GetEnumerator();
            while (iterator.MoveNext())
            {
                listNodes.Add(iterator.Current);
            }
            treeListDetail.Selection.Set(listNodes);
        }
        private void sBtnRangeSetting_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(TreeRangeSet);
        }
        /// <summary>
        /// Each selected node is expanded to itself plus all its descendants before the range-set
        /// dialog runs, so settings reach whole sub-trees. CalcSubTotal is passed as the delegate
        /// used to fill row values, and data loading is suspended throughout.
        /// </summary>
        private void TreeRangeSet()
        {
            myStockAssembly.BeginLoadData();
            IEnumerator ienum = treeListDetail.Selection.GetEnumerator();
            TreeListNodes list=new TreeListNodes(treeListDetail);
            while (ienum.MoveNext())
            {
                TreeListNode currentNode = (TreeListNode)ienum.Current;
                CheckChildNodes(ref  list, currentNode);
            }
            FormStockAssemblyRangeSet.RangeSet(this, treeListDetail.FocusedNode, list, myDBSetting,
                         new FillRowValueDelegate(this.CalcSubTotal));
            myStockAssembly.EndLoadData();

        }

        /// <summary>
        /// Depth-first, pre-order: each node is added before its children.
        /// </summary>
        private void CheckChildNodes(ref TreeListNodes selectedNodes, TreeListNode node)
        {
            selectedNodes.Add(node);
            foreach (TreeListNode item in node.Nodes)
            {
                CheckChildNodes(ref selectedNodes, item);
            }
        }

        private void sBtnSearch_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(ItemSearchTree);
        }

        private void ItemSearchTree()
        {
            // timer2 is paused while the search dialog is open and restarted afterwards. The
            // search form is created once and reused on later searches.
            this.timer2.Stop();
            if (this.myFormItemSearch == null)
            {
                myFormItemSearch = new CYDETOR.TelroNex.Stock.Item.FormItemSearch(this.myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.Search);
            }
            this.myFormItemSearch.ShowDialog(this);

            if (this.myFormItemSearch.DialogResult ==System.Windows.Forms.DialogResult.OK)
            {   
                treeListDetail.BeginUpdate();
                try {
                   
                    foreach (CYDETOR.TelroNex.Stock.Item.StockItemListElement item in this.myFormItemSearch.ResultList)
                    {
                        // Data loading is suspended only around AddDetail; the field assignments
                        // that follow run with loading active again.
                        myStockAssembly.BeginLoadData(); 
                        StockAssemblyDetail  detail = myStockAssembly.AddDetail();
                        myStockAssembly.EndLoadData();
                        detail.ItemCode = item.ItemCode;
                        // Description, further description and cost are copied only when the
                        // search result holds a value, so DBNull fields keep the new detail's
                        // defaults. Location always comes from the user's main location.
                        if (item.Description != DBNull.Value)
                        {
                            detail.Description = item.Description.ToString();
                        }
                        if (item.FurtherDescription != DBNull.Value)
                        {
                            detail.FurtherDescription = item.FurtherDescription.ToString();
                        }
                        if (item.Cost != DBNull.Value)
                        {
                            detail.ItemCost = item.Cost;
                        }
                        detail.Location = myStockAssembly.Command.UserAuthentication.MainLocation;
                        // The OnRecalculateDetail script runs once for each added row, after its
                        // fields are filled.
                        StockAssemblyRecalculateDetailEventArgs eventArgs = new StockAssemblyRecalculateDetailEventArgs(myDBSetting, detail.Row);
                        myStockAssembly.ScriptObject.RunMethod("OnRecalculateDetail",
                            new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                    }
                }
                finally
                {
                    treeListDetail.EndUpdate(); 
                }
                treeListDetail.Focus();
            }
            this.timer2.Start();
        }

        #region Optional BOM
        private void sBtnApplyBOMOptional_Click(object sender, EventArgs e)
        {
            this.ApplyBOMOptional();
        }

        private void ApplyBOMOptional()
        {
            Manufacturing.BOMOptional.FormBOMOptional form = null;
            TreeListNode bomNode = null;
            TreeListNodes childNodes = null;
            object masterKey = null;
            System.Data.DataTable orgBOMOptional = myStockAssembly.DataTableASMBOMOptional;
            decimal rootQty=0;
            // With the child-item box checked and a focused node, the focused node is used only if
            // its IsBOMItem is "T"; its DtlKey, item code, children and Qty are used. Otherwise,
            // when no node is focused, the assembly item is used with the master DocKey, the
            // top-level nodes and the quantity editor. A checked box on a focused non-BOM node
            // opens nothing.
            if (chkedtChildItem.Checked && treeListDetail.FocusedNode != null)
            {
                if (treeListDetail.FocusedNode["IsBOMItem"].ToString() == "T")
                {
                    masterKey = treeListDetail.FocusedNode["DtlKey"];
                    form = new CYDETOR.TelroNex.Manufacturing.BOMOptional.FormBOMOptional(
                                 treeListDetail.FocusedNode["ItemCode"].ToString(), this.myDBSetting, (decimal)myStockAssembly.Qty,
                                 orgBOMOptional, masterKey);
                    bomNode = treeListDetail.FocusedNode;
                    childNodes = treeListDetail.FocusedNode.Nodes;
                    rootQty = CYDETOR.Data.Convert.ToDecimal(childNodes.ParentNode["Qty"]);
                }
            }
            else
            {
                if (luAssemblyItem.EditValue != null)
                {
                    masterKey = myStockAssembly.DataTableMaster.Rows[0]["DocKey"] ;  
                    form = new CYDETOR.TelroNex.Manufacturing.BOMOptional.FormBOMOptional(
                                luAssemblyItem.EditValue.ToString(), this.myDBSetting, (decimal)myStockAssembly.Qty,
                                orgBOMOptional, masterKey);
                    childNodes = treeListDetail.Nodes;
                    rootQty = CYDETOR.Data.Convert.ToDecimal(txtedtQuantity.EditValue);
                }
            }
            if (form != null)
            {
                // The dialog is shown only when the item has BOM optional entries; otherwise the
                // method does nothing.
                if (form.HvBOMOptional)
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        System.Data.DataTable dtblBOMOptional = form.DtblBOMOptional;
                        form.Close();
                        // The previous optional rows for this key are selected, and quantities are
                        // applied from them before UpdateASMBOMOptional writes the new choices
                        // into the same table.
                        DataRow[] drs = orgBOMOptional.Select("DocKey=" + CYDETOR.Data.Convert.ToInt64(masterKey));
                        ApplyBOMOptional(dtblBOMOptional, drs, childNodes, rootQty, masterKey);
                        UpdateASMBOMOptional(dtblBOMOptional, masterKey);
                        // The child collection is read again because adding sub-items can create
                        // nodes. Children whose Qty has become zero are then deleted, looping
                        // backwards so each deletion leaves the indexes still to be visited
                        // unchanged.
                        if (bomNode == null)
                        {
                            childNodes = treeListDetail.Nodes;
                        }
                        else
                        {
                            childNodes = bomNode.Nodes;
                        }
                        treeListDetail.BeginUpdate();
                        try
                        {
                            for (int i = childNodes.Count - 1; i >= 0; i--)
                            {
                                TreeListNode  childNode = childNodes[i];
                                if ( CYDETOR.Data.Convert.ToDecimal(childNode["Qty"]) == 0)
                                {
                                    ((DataRowView)treeListDetail.GetDataRecordByNode(childNode)).Delete();                                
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
        }

        /// <summary>
        /// Only rows the user changed in the dialog (state ModifiedCurrent) are processed, each
        /// matched by BOMOptionalKey and document key. If no match exists, a row is added with a
        /// new DtlKey from the registry's global unique-key counter. If a match exists, a zero Qty
        /// deletes it and any other Qty updates it.
        /// </summary>
        private void UpdateASMBOMOptional(System.Data.DataTable dtblSelectedBOMOptional, object docKey)
        {
            System.Data.DataTable orgBOMOptional = myStockAssembly.DataTableASMBOMOptional;
            foreach (DataRow selectedDr in dtblSelectedBOMOptional.Select("", "", DataViewRowState.ModifiedCurrent))
            {
                DataRow[] drAsmBOMOptional = orgBOMOptional.Select("BOMOptionalKey=" + CYDETOR.Data.Convert.ToInt64(selectedDr["BOMOptionalKey"]) + " AND DocKey=" + CYDETOR.Data.Convert.ToInt64(docKey));
                if (drAsmBOMOptional.Length == 0)
                {   //New Record
                    DataRow addRecord = orgBOMOptional.NewRow();
                    DBRegistry reg = DBRegistry.Create(myDBSetting);                   
                    addRecord["DtlKey"] = reg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                    addRecord["DocKey"] = CYDETOR.Data.Convert.ToInt64(docKey);
                    addRecord["BOMOptionalKey"] = CYDETOR.Data.Convert.ToInt64(selectedDr["BOMOptionalKey"]);
                    addRecord["Qty"] = CYDETOR.Data.Convert.ToInt32(selectedDr["Qty"]);
                    orgBOMOptional.Rows.Add(addRecord);
                }
                else
                {
                    if (CYDETOR.Data.Convert.ToInt32(selectedDr["Qty"]) == 0)
                    {
                        drAsmBOMOptional[0].Delete();
                    }
                    else
                    {   //Update Qty
                        drAsmBOMOptional[0]["Qty"] = CYDETOR.Data.Convert.ToInt32(selectedDr["Qty"]);
                    }
                }
            }
        }

        private void ApplyBOMOptional(System.Data.DataTable dtblSelectedBOMOptional, 
                   DataRow[] oldBOMOptional, TreeListNodes childNodes, decimal defaultQty, 
                   object docKey)
        {
            // Returns early when nothing was selected or when the lookup of sub-items for the
            // selected and previous options returns no rows.
            if (dtblSelectedBOMOptional.Rows.Count == 0)
            {
                return;
            }
            DataTable BOMOptionalItem = Manufacturing.BOMOptional.BOMOptionalCommandSQL.GetBOMOptionalItem(dtblSelectedBOMOptional, oldBOMOptional, myDBSetting);
            if (BOMOptionalItem.Rows.Count == 0)
            {
                return;               
            }
            // The child nodes are copied into a list first because AddNewSubItem adds new nodes to
            // that same list.
            IEnumerator en = childNodes.GetEnumerator();
            ArrayList list = new ArrayList();
            while (en.MoveNext())
            {
                list.Add(en.Current);
            }
            string[] foundList = new string[list.Count];
            int foundCount = 0;
            foreach (TreeListNode node in list)
            {
                // The item code is quote-escaped for the filter. Compute returns DBNull when no
                // row matches, so unmatched nodes keep their values. For example, a node with Qty
                // 5 and matching rows of Qty 2 and 3 ends with Qty and OrderQty each raised by 5.
                string findString = string.Format("SubItemCode='{0}'",
                                                   StringHelper.ToSingleQuoteString(node["ItemCode"].ToString()));
                object totalQty = BOMOptionalItem.Compute("SUM(Qty)", findString);
                object totalOverheadCost = BOMOptionalItem.Compute("SUM(OverheadCost)", findString);

                if (totalQty != DBNull.Value)
                {
                    node["Qty"] = CYDETOR.Data.Convert.ToDecimal(node["Qty"]) + CYDETOR.Data.Convert.ToDecimal(totalQty);
                    node["OrderQty"] = CYDETOR.Data.Convert.ToDecimal(node["OrderQty"]) + CYDETOR.Data.Convert.ToDecimal(totalQty);
                }
                if (totalOverheadCost != DBNull.Value)
                {
                    node["OverHeadCost"] = CYDETOR.Data.Convert.ToDecimal(node["OverHeadCost"]) + CYDETOR.Data.Convert.ToDecimal(totalOverheadCost);
                }
                foundList[foundCount++] = node["ItemCode"].ToString();

            }
            // Rows whose SubItemCode matched no existing child become new detail rows, using that
            // row's Rate, Qty and OverheadCost.
            foreach (DataRow dr in BOMOptionalItem.Rows)
            {
                if (Array.IndexOf(foundList, dr["SubItemCode"]) == -1)
                {
                    AddNewSubItem(ref list, dr["SubItemCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(dr["Rate"]),
                        CYDETOR.Data.Convert.ToDecimal(dr["Qty"]), CYDETOR.Data.Convert.ToDecimal(dr["OverheadCost"]));
                }
            }
        }

        private void AddNewSubItem(ref ArrayList ar, string itemCode, decimal Rate, decimal Qty, decimal OverheadCost)
        {
            this.UpdateTreeList();
            // An empty list is accepted; otherwise the last entry must be a node.
            if (ar.Count == 0 || (TreeListNode)ar[ar.Count - 1] != null)
            {
                // The new row is reached through the focused node after AddDetail, a re-sort and
                // focusing the tree. OrderQty starts equal to Qty, and the node is appended to the
                // caller's list.
                myStockAssembly.AddDetail();
                this.SortTreeList();
                this.treeListDetail.Focus();
                TreeListNode focusRow = treeListDetail.FocusedNode;
                focusRow["ItemCode"] = itemCode;
                focusRow["Rate"] = Rate;
                focusRow["Qty"] = Qty;
                focusRow["OrderQty"] = Qty;
                focusRow["OverheadCost"] = OverheadCost;
                ar.Add(focusRow);
            }
        }

        #endregion Optional BOM
        #endregion
        #region Event
        /// <summary>
        /// Does nothing until the form has finished loading. Otherwise EndCurrentEdit is queued
        /// with BeginInvoke so it runs after the current event handler returns, not inside it.
        /// </summary>
        private void ToggleMultiLevel()
        {
            if (!myIsFormLoad)
            {
                return;
            }           
            this.BeginInvoke(new MethodInvoker(EndCurrentEdit));
        }

        #endregion
        #region Repository Event

        private void repLuedtItem_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            // The flag is set only when a popup selection is accepted, not when the popup is
            // dismissed.
            if (e.AcceptValue)
            {
                this.myItemCodeFromPopup = true;
            }
        }

        private void repLuedtItem_EditValueChanged(object sender, EventArgs e)
        {
            // A code picked from the popup is committed to the row at once, and the flag is
            // cleared so typed changes are not committed the same way. The inquiry view and the
            // cost tree are refreshed on every change.
            if (this.myItemCodeFromPopup)
            {
                this.UpdateTreeList();
                this.myItemCodeFromPopup = false;
            }

            this.ucInquiryTreeReload();
            this.ShowRealCostDetailsTree();
        }
        private void ucInquiryTreeReload()
        {

            // Does nothing when no node is focused or the tree is empty. Otherwise it stores the
            // focused item code's display text and its base UOM in fields, then reloads the
            // inquiry control.
            if (treeListDetail.FocusedNode == null || treeListDetail.Nodes.Count == 0)
            {
                return;
            }
            myLastInquiryItemCode = treeListDetail.FocusedNode.GetDisplayText("ItemCode");
            myLastInquiryUOM = myStockHelper.GetBaseUOM(myLastInquiryItemCode);
            this.ReloadInquiryUserControl();
        }

        private void repBtnedtFurtherDesc_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            UpdateTreeList();
            if (treeListDetail.FocusedNode == null)
            {
                return;
            }
            // The focused node's Id is used as the row key into the detail table for the
            // FurtherDescription column. The editor is read-only when the document is in View
            // mode.
            int rowKey = treeListDetail.FocusedNode.Id;
            bool allowEdit = myStockAssembly.Action != StockAssemblyAction.View;
            using (FormRichTextEditor f = new FormRichTextEditor(myDBSetting, myStockAssembly.DataTableDetail, rowKey, "FurtherDescription", Localizer.GetString(StockAssemblyStringId.FurtherDescription), allowEdit))
            {
                f.ShowDialog(this);
            }
        }
        /// <summary>
        /// A location change alters the cost basis of the line, so the real cost tree is rebuilt.
        /// </summary>
        private void repLuedtLocation_EditValueChanged(object sender, EventArgs e)
        {
            this.ShowRealCostDetailsTree();
        }

        /// <summary>
        /// Likewise, a batch change on a line rebuilds the real cost tree.
        /// </summary>
        private void repLuedtBatchNo_EditValueChanged(object sender, EventArgs e)
        {
            this.ShowRealCostDetailsTree();
        }


        /// <summary>
        /// FilterTreeItemBatch runs each time before the batch lookup opens, so the list is rebuilt
        /// for the row being edited.
        /// </summary>
        private void repLuedtBatchNo_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FilterTreeItemBatch();
        }
        #endregion

    }
}
