/*
 * Handles the save, edit, delete and close steps of a stock assembly document form, along with its
 * lookup editors and number formatting. Save commits pending edits and runs the BeforeSave
 * scripts. It then drops an empty trailing row, checks batches, clears the BOM flag on rows with
 * no components, and runs UOM and backorder checks against a copy that holds only leaf raw
 * materials. After that it stores the document and records MRU entries. Auto-save is disabled
 * while a save or delete runs and is turned back on in a finally block. Closing offers to save
 * pending changes, then Cleanup tears down bindings, undo trackers, timers and the search form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
#region "FormStockAssemblyEntry"
    public partial class FormStockAssemblyEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Event Handing
        /// <summary>
        /// Detaches the builders' handlers from the header lookups, each of which is skipped when
        /// null, and from the grid repository editors. repLuedtItem is only touched when it has
        /// columns, which is the same column test RefreshLookupEdit uses before refreshing it.
        /// </summary>
        private void UnlinkLookupEditEventHandlers()
        {
            if (luProject != null) DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(luProject.Properties);
            if (luDeptNo != null) DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(luDeptNo.Properties);
            if (luLocation != null) DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(luLocation.Properties);
            if (luAssemblyItem != null) DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BOMItemLookupEditBuilder .UnlinkEventHandlers(luAssemblyItem.Properties);
            if (luEdtDocNoFormat != null) DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockAssemblyDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.UnlinkEventHandlers(repLuedtBatchNo);

            if (repLuedtItem.Columns.Count > 0) DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(repLuedtItem);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(repLuedtLocation);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repLuedtProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repLuedtDeptNo);
        }

        /// <summary>
        /// Reloads lookup data. Where a header lookup and a grid repository editor share a builder,
        /// one Refresh call updates both. The master batch lookup uses the form's own builder
        /// rather than the shared default. A DataAccessException shows its message and skips every
        /// refresh after the one that failed.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                myMasterItemBatchLookupEditBuilder.Refresh(luBatchNo.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(luProject.Properties, repLuedtProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(luDeptNo.Properties, repLuedtDeptNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(luLocation.Properties, repLuedtLocation);     
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BOMItemLookupEditBuilder.Refresh(luAssemblyItem.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockAssemblyDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.Refresh(repLuedtBatchNo);

                // The grid item editor is refreshed only when item codes are entered through a
                // lookup and the editor has columns set up.
                if (myUseLookupEditToInputItemCode)
                {
                    if (repLuedtItem.Columns.Count > 0)
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(repLuedtItem);
                } 
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Maps each field name to a numeric format category (Price, Cost, Quantity or Currency).
        /// InitControls then applies these formats to the form's controls, so every AddField call
        /// must come before it.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting);
            util.AddField("Total", "Price");
            util.AddField("UnitCost", "Cost");
            util.AddField("ItemCost", "Cost");
            util.AddField("Cost", "Cost");
            util.AddField("OverHeadCost", "Cost");
            util.AddField("SubTotalCost", "Cost");
            util.AddField("AssemblyCost", "Cost");
            util.AddField("Qty", "Quantity");
            util.AddField("DismantledQty", "Quantity");
            util.AddField("Rate", "Quantity");
            util.AddField("SubTotal", "Currency");
            util.AddField("NetTotal", "Currency");
            util.AddField("ReqQty", "Quantity");
            util.AddField("OnHandQty", "Quantity");
            util.AddField("OnHandBal", "Quantity");
            util.AddField("AvailableQty", "Quantity");
            util.AddField("AvailableBal", "Quantity");
            util.AddField("OrderQty", "Quantity");
            util.AddField("VarianceQty", "Quantity");
            util.InitControls(this);

            // ToolTip
            sBtnAdd.ToolTip = Localizer.GetString(BaseStringId.Add);
            sBtnInsert.ToolTip = Localizer.GetString(BaseStringId.Insert);
            sBtnRemove.ToolTip = Localizer.GetString(BaseStringId.Remove);
            sBtnMoveDown.ToolTip = Localizer.GetString(BaseStringId.Undo);
            sBtnMoveDown.ToolTip = Localizer.GetString(BaseStringId.Redo);
            sBtnUndoTree.ToolTip = Localizer.GetString(BaseStringId.UndoSelectComponent);
            sBtnSelectAllMain.ToolTip = Localizer.GetString(BaseStringId.SelectAllMainComponent);
            sBtnRangeSetting.ToolTip = Localizer.GetString(BaseStringId.RangeSetting);
            sBtnSearch.ToolTip = Localizer.GetString(BaseStringId.SearchComponent);
            sBtnShowInstant.ToolTip = Localizer.GetString(BaseStringId.ShowItemCostAndBalance);
            sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Save);
            sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.SaveAndShowPreview);
            sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.SaveAndShowPrintDialogBox);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.ExitStockAssembly);

        }

        /// <summary>
        /// Focus goes to the description field.
        /// </summary>
        private void FocusFirstControl()
        {
            mruEdtDescription.Focus();
        }

        /// <summary>
        /// Returns true when the document was stored, or when nothing had changed, and any
        /// requested print or preview then ran. It returns false without doing anything when there
        /// is no document, the form is in view mode, or auto-save is currently disabled. Save and
        /// delete disable auto-save themselves while they run. A failed validation, a concurrency
        /// conflict or an AppException also returns false, and the finally block still re-enables
        /// auto-save.
        /// </summary>
        private bool Save(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
        {
            if (myStockAssembly == null) return false;
            if (myStockAssembly.Action == StockAssemblyAction.View) return false;

            if (IsAutoSaveDisabled()) return false;
            
            // AcceptEdit commits the value being typed in the active editor so the change tests
            // below can see it. DoEvents lets pending UI messages run before the save starts.
            AcceptEdit();
            System.Windows.Forms.Application.DoEvents();
            bool saved = false;
            DisableAutoSave();
            FormBeforeSaveEventArgs beforeSaveEventArgs = new FormBeforeSaveEventArgs(this, myStockAssembly);
            // The form-level script and the document-level script receive the same args object, so
            // the document script sees any changes the form script made to it.
            myScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveEventArgs.GetType() }, new object[] { beforeSaveEventArgs });
            myStockAssembly.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveEventArgs.GetType() }, new object[] { beforeSaveEventArgs });
            try
            {
                // Changes are found either through the undo trackers or through GetChanges, which
                // returns null when no row is added, modified or deleted. With no changes, storing
                // is skipped, but the requested print still runs and the method reports success.
                if (myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myStockAssembly.DataTableMaster.GetChanges() != null || myStockAssembly.DataTableDetail.GetChanges() != null)
                {
                    // The blank trailing row is removed first so the batch checks below do not
                    // reject it.
                    this.CheckToDeleteLastEmptyItem();

                    // When a batch check fails, the method returns false and stores nothing.
                    if (!ItemBatchHelper.CheckEmptyItemBatch(this.myDBSetting, myStockAssembly.DataTableMaster)) return saved;
                    if (!ItemBatchHelper.CheckEmptyItemBatch(this.myDBSetting, myStockAssembly.DataTableDetail)) return saved;

                    // A row flagged as a BOM item with no current child rows (ParentDtlKey equal
                    // to its DtlKey) is turned back into a plain item. Select skips deleted rows,
                    // so if the components of DtlKey 12 have all been deleted, row 12 becomes 'F'
                    // and then counts as a leaf raw material.
                    foreach (DataRow detailRow in myStockAssembly.DataTableDetail.Select("IsBOMItem = 'T'"))
                    {
                        if (myStockAssembly.DataTableDetail.Select("ParentDtlKey=" + CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"])).Length == 0) detailRow["IsBOMItem"] = "F";
                    }

                    // With advanced multi-UOM enabled, conversion runs against the leaf-only
                    // table. It is keyed by document type "AS", the selected doc number format and
                    // the document date.
                    if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable)
                    {
                        CYDETOR.TelroNex.Stock.StockUOMConversion.UOMConversionHelper helper = CYDETOR.TelroNex.Stock.StockUOMConversion.UOMConversionHelper.Create(myDBSetting, "AS", luEdtDocNoFormat.Text, (DateTime)myStockAssembly.DocDate);
                        DataTable dtLeafRawMaterial = this.GetLeafRawMaterialTable();
                        helper.ApplyUOMConversion(dtLeafRawMaterial, myStockAssembly.DocKey, (string)myStockAssembly.DocNo);
                    }

                    // A script can set Handled in OnValidateItemQty to skip the built-in backorder
                    // quantity check. Otherwise, a failed check returns false before anything is
                    // stored.
                    StockAssemblyValidateItemQtyEventArgs validateItemQtyEventArgs = new StockAssemblyValidateItemQtyEventArgs(myStockAssembly);
                    myStockAssembly.ScriptObject.RunMethod("OnValidateItemQty", new Type[] { validateItemQtyEventArgs.GetType() }, new object[] { validateItemQtyEventArgs });
                    if (!validateItemQtyEventArgs.Handled)
                    {
                        ItemController controller = ItemController.Create(myDBSetting);
                        DataTable dtLeafRawMaterial = this.GetLeafRawMaterialTable();
                        if (!controller.ValidateBackorderQuantityInStockAssemblyItems(myStockAssembly.DataTableMaster, dtLeafRawMaterial, "AS")) return false;                        
                    }

                    // The document is stored under the logged-in user's ID.
                    myStockAssembly.Save(myStockAssembly.Command.UserAuthentication.LoginUserID);

                    // 保存 MRU 记录
                    this.myMRUHelper.SaveMRUItems();
                    // MRU lists for remarks 1 to 4 are saved only when that remark supports MRU
                    // and its helper was created.
                    if (this.myRemarkNameEntity.IsRemarkSupportMRU(1) && this.myMRUHelperRemark1 != null)
                        this.myMRUHelperRemark1.SaveMRUItems();
                    if (this.myRemarkNameEntity.IsRemarkSupportMRU(2) && this.myMRUHelperRemark2 != null)
                        this.myMRUHelperRemark2.SaveMRUItems();
                    if (this.myRemarkNameEntity.IsRemarkSupportMRU(3) && this.myMRUHelperRemark3 != null)
                        this.myMRUHelperRemark3.SaveMRUItems();
                    if (this.myRemarkNameEntity.IsRemarkSupportMRU(4) && this.myMRUHelperRemark4 != null)
                        this.myMRUHelperRemark4.SaveMRUItems();
                }

                // Printing or previewing happens only after storing succeeded or was skipped. An
                // AppException thrown while printing leaves saved as false.
                if (saveAction != SaveDocumentAction.NoAction)
                {
                    PrintPreviewAfterSave(saveAction);
                }

                saved = true;
            }
            catch (System.Data.DBConcurrencyException)
            {
                // A concurrency conflict is passed to the shared helper with the "ASM" table name
                // and this DocKey, and the method returns false.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "ASM", myStockAssembly.DocKey);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                EnableAutoSave();
            }
            return saved;
        }

        /// <summary>
        /// Checks only the last top-level node of the tree. It is removed when it has no item code,
        /// an empty description and a zero subtotal. The data row is found by its DtlKey through
        /// Rows.Find, so the detail table must have a primary key. Deleting a row that is still
        /// Added removes it from the table outright, while a stored row is only marked Deleted.
        /// </summary>
        private void CheckToDeleteLastEmptyItem()
        {
            int count = treeListDetail.Nodes.Count;
            if (count > 0 && treeListDetail.Nodes[count - 1]["ItemCode"] == DBNull.Value
                && treeListDetail.Nodes[count - 1]["Description"].ToString().Length == 0
                && CYDETOR.Data.Convert.ToDecimal(treeListDetail.Nodes[count - 1]["SubTotal"]) == decimal.Zero)
            {
                TreeListNode node = treeListDetail.Nodes[count - 1];
                DataRow dr = myStockAssembly.DataTableDetail.Rows.Find(node["DtlKey"]);
                if (dr != null) dr.Delete();
            }
        }

        /// <summary>
        /// Builds report info from the localized title, which includes the document number, the
        /// print and export access codes, document type "AS" and print count table "ASM".
        /// PrintPreview wires the print and export check handlers and runs the
        /// BeforePreviewDocument scripts, and either script can stop the preview by clearing
        /// AllowPreview. The args are kept in Tag. PrintouDocument prints directly, without those
        /// scripts or handlers, and any other action does nothing.
        /// </summary>
        private void PrintPreviewAfterSave(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyString.StockAssembly, myStockAssembly.DocNo.ToString()),
                    "STK_ASM_DOC_REPORT_PRINT", "STK_ASM_DOC_REPORT_EXPORT", string.Empty);
            reportInfo.DocType = "AS";
            reportInfo.DocKey = myStockAssembly.DocKey;
            reportInfo.UpdatePrintCountTableName = "ASM";
            if (saveAction == SaveDocumentAction.PrintPreview)
            {
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, this.myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                myStockAssembly .ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                reportInfo.Tag = eventArgs;
                if (eventArgs.AllowPreview)
                {
                    ReportTool.PreviewReport("Stock Assembly Document", myStockAssembly.Command.GetReportDataSource(myStockAssembly.DocKey), myDBSetting, true, true, myStockAssembly.Command.ReportOption, reportInfo);
                }
            }
            else if (saveAction == SaveDocumentAction.PrintouDocument)
            {
                ReportTool.PrintReport("Stock Assembly Document", myStockAssembly.Command.GetReportDataSource(myStockAssembly.DocKey), myDBSetting, true, myStockAssembly.Command.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Returns a copy of the detail table with BOM parent rows removed, so later checks see
        /// only leaf raw materials. Copy keeps row states and original values. The loop runs
        /// backwards so that removing a row does not shift rows not yet visited. A deleted row can
        /// only be read through its Original version; deleted BOM rows are dropped, while deleted
        /// leaf rows stay in the copy in the Deleted state. For example, [BOM A, leaf B, deleted
        /// leaf C] becomes [B, C (deleted)].
        /// </summary>
        private DataTable GetLeafRawMaterialTable()
        {
            DataTable dtLeafRawMaterial = myStockAssembly.DataTableDetail.Copy();
            for (int counter = dtLeafRawMaterial.Rows.Count - 1; counter >= 0; counter--)
            {
                DataRow row = dtLeafRawMaterial.Rows[counter];
                if (row.RowState == DataRowState.Deleted)
                {
                    //检查是否已经被删除的是bom item，如果是则从datatable里面remove出来
                    if (CYDETOR.Data.Convert.TextToBoolean(row["IsBOMItem", DataRowVersion.Original]))
                        dtLeafRawMaterial.Rows.Remove(row);
                }
                else if (CYDETOR.Data.Convert.TextToBoolean(row["IsBOMItem"]))
                    dtLeafRawMaterial.Rows.Remove(row);
            }
            return dtLeafRawMaterial;
        }

        /// <summary>
        /// The pending edit is committed before Close so the Closing handler's change test includes
        /// it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            AcceptEdit();
            this.Close();
        }

        /// <summary>
        /// Requires the edit right. When the printed-document policy is on and the document has
        /// been printed at least once, the printed-document edit right is also required. If Edit
        /// throws, its message is shown and the form stays as it was. Otherwise the form switches
        /// to edit mode, runs the scripts and logs the edit to the activity stream under type "AS".
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_EDIT", this))
                return;

            #region Check Access Right For EditPrintedDocument

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockAssembly.PrintCount > 0 && !myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.EditPrintedDocument)))
                return;

            #endregion

            try
            {
                myStockAssembly.Edit();
            }
            catch (CYDETOR.TelroNex.ContextException.StandardApplicationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            this.SetControlState();
            this.SwitchToEditMode();
            CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "AS",
                 this.myStockAssembly.DocKey, 0, Localizer.GetString(StockAssemblyString.EditedStockAssembly,
                 myStockAssembly.Command.UserAuthentication.LoginUserID, myStockAssembly.DocNo.ToString()), ""); 
        }

        /// <summary>
        /// Runs OnSwitchToEditMode three times. The form script and the document script each get
        /// the common form args. The document script is then called again with a (sender, args)
        /// signature whose args carry the header panel, the detail tree and the tab control.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myStockAssembly != null)
            {
                FormEventArgs eventArgs = new FormEventArgs(this, myStockAssembly);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                myStockAssembly.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                CYDETOR.TelroNex.Manufacturing.StockAssembly.FormEventArgs eventArgs2 = new CYDETOR.TelroNex.Manufacturing.StockAssembly.FormEventArgs(myStockAssembly, panelHeader, treeListDetail, tabControl1);
                myStockAssembly.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), eventArgs2.GetType() }, new object[] { this, eventArgs2 });
            }
        }

        /// <summary>
        /// Uses the same access checks as editing, with the delete right codes, and then asks for
        /// confirmation. Auto-save is off while deleting. The form closes only after the delete
        /// succeeds; on a concurrency conflict or an AppException it stays open. DocKey is read
        /// from the first master row, so the master table must hold a row.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_DELETE", this))
                return;

            #region Check Access Right For DeletePrintedDocument

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockAssembly.PrintCount > 0 && !myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeletePrintedDocument)))
                return;

            #endregion

            if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyStringId.ConfirmMessage_DeleteStockAssembly, myStockAssembly.DocNo)))
            {
                DisableAutoSave();
                try
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(myStockAssembly.DataTableMaster.Rows[0]["DocKey"]);
                    myStockAssembly.Delete();
                    AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyStringId.ShowMessage_DeleteSuccessfully));
                    this.Close();
                }
                catch (System.Data.DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                finally
                {
                    EnableAutoSave();
                
                }
            }
        }

        /// <summary>
        /// No prompt appears for view mode, a hidden form, or a save kept in KIV. Otherwise pending
        /// changes bring up a save prompt. Yes cancels the close if Save returns false, No closes
        /// and discards the changes, and any other answer cancels the close. When the form does
        /// close, the OnFormClosed scripts run and Cleanup follows. With no document loaded, the
        /// handler returns before any of this, so Cleanup does not run.
        /// </summary>
        private void FormStockAssemblyEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myStockAssembly == null) return;
            if (myStockAssembly.Action != StockAssemblyAction.View)
            {
                if (this.Visible && !mySaveInKIV)
                {
                    AcceptEdit();
                    if (myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myStockAssembly.DataTableMaster.GetChanges() != null || myStockAssembly.DataTableDetail.GetChanges() != null)
                    {
                        this.Activate();
                        DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                        if (result == DialogResult.Yes)
                            e.Cancel = !Save(CYDETOR.TelroNex.Document.SaveDocumentAction.NoAction);
                        else 
                            e.Cancel = (result != DialogResult.No);
                    }
                }
            }
            if (!e.Cancel)
            {
                FormClosedEventArgs eventArgs = new FormClosedEventArgs(this, myStockAssembly);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                myStockAssembly.ScriptObject.RunMethod("OnFormClosed", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                Cleanup();
            }
        }

        /// <summary>
        /// Stops both timers first so no tick handler runs during teardown. The temporary document
        /// is deleted only for a visible form in an editing mode that is not a KIV save. A failure
        /// there is logged rather than shown, so closing still continues. The Action check must run
        /// before myStockAssembly is set to null below.
        /// </summary>
        private void Cleanup()
        {
            timer1.Enabled = false;
            timer2.Enabled = false;
            if (this.Visible && !mySaveInKIV && myStockAssembly.Action != StockAssemblyAction.View)
            {
                try
                {
                    DeleteTempDocument();
                }
                catch (Exception ex)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }

            // Data sources and bindings are released before the document is prepared for disposal,
            // so controls no longer point at its tables.
            treeListDetail.DataSource = null;
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);

            // 解开 Delegate
            this.UnlinkDelegate();
            if (myStockAssembly != null)
            {
                myStockAssembly.PrepareForDispose();
                myStockAssembly = null;
            }

            if (myMasterRecordUndo != null)
            {
                // Each undo tracker's CanUndoChanged handler is removed before the tracker is
                // disposed and its field is set to null.
                myMasterRecordUndo.CanUndoChanged -= new EventHandler(myMasterRecordUndo_CanUndoChanged);
                myMasterRecordUndo.Dispose();
                myMasterRecordUndo = null;
            }
            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
                myDetailRecordUndo.Dispose();
                myDetailRecordUndo = null;
            }

            if (timer1 != null) timer1.Dispose();
            if (timer2 != null) timer2.Dispose();

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        /// <summary>
        /// The local settings are saved each time the next-record check box changes.
        /// </summary>
        private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
        {
            this.SaveLocalSetting();
        }
    }

#endregion
}
