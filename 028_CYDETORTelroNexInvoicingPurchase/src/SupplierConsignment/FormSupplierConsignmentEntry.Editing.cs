/*
 * Holds the editing, printing, clipboard and teardown helpers of the supplier consignment entry
 * form, working on the detail grid gvDetail and the document in myConsignment. Commands that
 * change the document first commit pending edits through EndDocumentEdit, which validates the
 * active editor, commits the master binding and then the grid row. Bulk changes such as Copy From
 * run inside ExecuteWithPauseUndo, so the master and detail undo managers do not capture them
 * change by change. Script hooks run first on the form-level script object and then on the
 * document's own, and both receive the same event-args object. Cleanup stops the timers and drops
 * the document, bindings and undo handlers, and it deletes the temporary document only when the
 * form is visible, the document was not saved to KIV and it is not in view mode.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    public partial class FormSupplierConsignmentEntry : XtraForm
    {
        /// <summary>
        /// Preview or print after a save, chosen by saveAction; any other action does nothing. Each
        /// path needs both the matching access right and the already-printed check in
        /// CheckPrintedDocument.
        /// </summary>
        private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
        {
            // The report info carries the localized title with the document number, plus the print
            // and export access-right ids the report tool checks.
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(SupplierConsignmentString.SupplierConsignment, myConsignment.DocNo),
            "INV_PURCHASE_CSGN_DOC_REPORT_PRINT", "INV_PURCHASE_CSGN_DOC_REPORT_EXPORT", "");

            reportInfo.DocType = "SG";
            reportInfo.DocKey = myConsignment.DocKey;
            // The document type, key and table name let the report tool find this document and add
            // to its print count.
            reportInfo.UpdatePrintCountTableName = "SupplierCSGN";

            if (saveAction == SaveDocumentAction.PrintPreview)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PREVIEW", this)
                    && CheckPrintedDocument(saveAction))
                {
                    // Only the preview path attaches these checks, and it also sets Tag to the
                    // event args they cast. The print-after-save path has neither.
                    reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
                    // One args object goes through both script hooks, so the document-level script
                    // sees and can override what the form-level script set, including
                    // AllowPreview.
                    BeforePreviewDocumentEventArgs beforePreviewDocumentEventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewDocumentEventArgs.GetType() }, new Object[] { beforePreviewDocumentEventArgs });
                    myConsignment.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewDocumentEventArgs.GetType() }, new Object[] { beforePreviewDocumentEventArgs });
                    // Stored in Tag so CheckBeforePrint and CheckBeforeExport can later read the
                    // AllowPrint and AllowExport flags the scripts set.
                    reportInfo.Tag = beforePreviewDocumentEventArgs;
                    if (beforePreviewDocumentEventArgs.AllowPreview)
                    {
                        CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Supplier Consignment Document", mySupplierConsignmentListingReport.GetReportDataSource(myConsignment.DocKey), myDBSetting, true, true, mySupplierConsignmentListingReport.ReportOption, reportInfo);
                    }
                }
            }
            else if (saveAction == SaveDocumentAction.PrintAfterSave)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PRINT", this)
                     && CheckPrintedDocument(saveAction))
                {
                    // Printing goes straight to the printer with no script hook and no
                    // preview-time checks.
                    CYDETOR.TelroNex.Report.ReportTool.PrintReport("Supplier Consignment Document", mySupplierConsignmentListingReport.GetReportDataSource(myConsignment.DocKey), myDBSetting, true, mySupplierConsignmentListingReport.ReportOption, reportInfo);
                }
            }
        }

        /// <summary>
        /// The serial number button shows only when the item tracks serial numbers and the form is
        /// not in the before-start-date state.
        /// </summary>
        private void ToggleSerialNumberButtonVisibility(long dtlKey, String itemCode)
        {
            sbtnSerialNo.Visible = InvoicingHelper.HasSerialNo(myDBSetting, itemCode) && !myIsBeforeStartDate;
        }

        /// <summary>
        /// Opens the serial number form for one detail row, unless a script claims the prompt.
        /// Returns silently when there is no document, no row with that DtlKey, or the item has no
        /// serial numbers.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            if (myConsignment == null) return;

            DataRow[] rows = myConsignment.DataTableDetail.Select("DtlKey = " + dtlKey.ToString());
            if (rows.Length == 0) return;

            DataRow dr = rows[0];

            if (dr != null && InvoicingHelper.HasSerialNo(myDBSetting, dr["ItemCode"].ToString()))
            {
                BeforePromptSerialNumberEntryEventArgs beforePromptSerialNumberEntryEventArgs = new BeforePromptSerialNumberEntryEventArgs(this, myConsignment, dtlKey);
                myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { beforePromptSerialNumberEntryEventArgs.GetType() }, new Object[] { beforePromptSerialNumberEntryEventArgs });
                myConsignment.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { beforePromptSerialNumberEntryEventArgs.GetType() }, new Object[] { beforePromptSerialNumberEntryEventArgs });
                // Scripts set Handled to take over the prompt. The built-in form then stays
                // closed, and it also stays closed before the start date.
                if (!beforePromptSerialNumberEntryEventArgs.Handled)
                {
                    if (!myIsBeforeStartDate) ShowSerialNumberEntryForm(dr);
                }
            }
        }

        /// <summary>
        /// Works in base units: rate converts the row's UOM quantity into a whole count of serial
        /// numbers. Afterwards, in add or edit mode, the row quantity is rebuilt from the number of
        /// serial numbers actually entered.
        /// </summary>
        private void ShowSerialNumberEntryForm(DataRow dr)
        {
            if (dr == null) return;

            decimal rate = InvoicingHelper.GetItemRate(myDBSetting, dr["ItemCode"].ToString(), dr["UOM"].ToString());
            // A zero rate returns early, so the division by rate further down never divides by
            // zero.
            if (rate == 0m) return;
            // Base quantity = rate × (InQty − OutQty), rounded to the quantity precision. Example:
            // rate 12, InQty 2, no OutQty gives 24 serial numbers to enter; OutQty 3 and no InQty
            // gives −36.
            decimal qty = myDecimalSetting.RoundQuantity((decimal)(rate * (CYDETOR.Data.Convert.ToDecimal(dr["InQty"]) - CYDETOR.Data.Convert.ToDecimal(dr["OutQty"]))));
            // Convert.ToInt64 rounds a fractional base quantity to a whole number of serial
            // numbers.
            long totalQty = System.Convert.ToInt64(qty);

            bool needToUpdateQty = true;

            long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
            // A zero or negative quantity is an outgoing line. It uses the overload that takes a
            // batch but no location and is passed the absolute count, so −36 becomes 36.
            if (totalQty <= 0)
            {
                using (FormSerialNumberEntry fSerialNumberEntry = new FormSerialNumberEntry(myDBSetting,
                    "SG",
                    myConsignment.DocKey,
                    dtlKey,
                    myConsignment.DataTableSerialNo,
                    dr["BatchNo"].ToString(),
                    dr["ItemCode"].ToString(),
                    dr["Description"].ToString(),
                    totalQty < 0 ? -totalQty : totalQty,
                    myConsignment.Action == SupplierConsignmentAction.View,
                    myConsignment.DataTableDetail,
                    null))
                {
                    fSerialNumberEntry.ShowDialog(this);

                    needToUpdateQty = fSerialNumberEntry.NeedToUpdateQty;
                }
            }
            else
            {
                // A positive quantity is an incoming line. This overload also receives the row's
                // location.
                using (FormSerialNumberEntry fSerialNumberEntry = new FormSerialNumberEntry(myDBSetting,
                    "SG",
                    myConsignment.DocKey,
                    dtlKey,
                    dr["ItemCode"].ToString(),
                    dr["Description"].ToString(),
                    totalQty,
                    myConsignment.DataTableSerialNo,
                    myConsignment.Action == SupplierConsignmentAction.View,
                    dr["Location"].ToString(),
                    dr["BatchNo"].ToString(),
                    myConsignment.DataTableDetail,
                    null))
                {
                    fSerialNumberEntry.ShowDialog(this);

                    needToUpdateQty = fSerialNumberEntry.NeedToUpdateQty;
                }
            }

            // In view mode the form is only shown; the row is never written back.
            if (myConsignment.Action == SupplierConsignmentAction.AddNew
                || myConsignment.Action == SupplierConsignmentAction.Edit)
            {
                // Detail changes happen between BeginLoadDetailData and EndLoadDetailData, and the
                // finally block makes sure the end call runs even if an update throws.
                myConsignment.BeginLoadDetailData();
                try
                {
                    if (needToUpdateQty)
                    {
                        long qtyCount = myConsignment.GetSerialNumberCount(dtlKey);
                        // Turns the serial count back into the row's UOM. Example: 30 serial
                        // numbers at rate 12 gives 2.5, rounded to the quantity precision.
                        decimal qtyForDetail = myDecimalSetting.RoundQuantity(qtyCount / rate);
                        // The original sign picks the side: outgoing rows keep OutQty with a
                        // negative Qty, incoming rows keep InQty with a positive Qty, and the
                        // other side is cleared.
                        if (qty <= 0)
                        {
                            dr["InQty"] = DBNull.Value;
                            dr["OutQty"] = qtyForDetail;
                            dr["Qty"] = -qtyForDetail;
                        }
                        else
                        {
                            dr["InQty"] = qtyForDetail;
                            dr["OutQty"] = DBNull.Value;
                            dr["Qty"] = qtyForDetail;
                        }
                        myConsignment.CalcSubTotal(dr);
                        myConsignment.UpdateSubTotal();
                    }

                    // The memo list of serial numbers is refreshed even when the dialog said the
                    // quantity should not be updated.
                    dr["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(myConsignment.DataTableSerialNo, dtlKey);

                    dr.EndEdit();
                }
                finally
                {
                    myConsignment.EndLoadDetailData();
                }
            }
        }

        /// <summary>
        /// BeginInvoke queues the refresh on the form's thread, so it runs after the current
        /// message is done rather than inside the access-right change.
        /// </summary>
        private void InvokeAccessRightChanged()
        {
            BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
        }

        private void ShowDocNoFormatLookupEdit()
        {
            if (myConsignment == null) return;

            try
            {
                // The document number box stays editable only outside view mode and with the
                // edit-docno right.
                txtEdtDocNo.Enabled = myConsignment.Action != SupplierConsignmentAction.View && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_EDIT_DOCNO");
                // The number-format lookup shows only while the document still carries the
                // "<<New>>" placeholder number.
                luEdtDocNoFormat.Visible = (string)myConsignment.DocNo == "<<New>>"
                        && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_CHANGE_DOCNO_FORMAT");

                // When the system option filters by the user's location, the header location
                // lookup is disabled and the grid location column is made read-only.
                myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                lookUpEdit_PurchaseLocation.Enabled = !myFilterByLocation;
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
            }
            catch (CYDETOR.Application.AppException exception)
            {
                AppMessage.ShowErrorMessage(exception.Message);
            }
        }

        /// <summary>
        /// Returns false when serial numbers exist for this detail and the user declines the
        /// warning that they will be removed. It removes no serial numbers itself; otherwise it
        /// refreshes the serial button and returns true.
        /// </summary>
        private bool ValuePositionChanged(long dtlKey, String itemCode)
        {
            if (myConsignment.DataTableSerialNo.Select("DtlKey = " + dtlKey.ToString()).Length > 0)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(SupplierConsignmentStringId.ConfirmMessage_SerialNumberWillRemoved)))
                    return false;
            }

            ToggleSerialNumberButtonVisibility(dtlKey, itemCode);

            return true;
        }

        /// <summary>
        /// Builds one undo manager over the master table and one over the detail table. Their
        /// CanUndoChanged events keep the undo menu item and the undo button enabled only when
        /// there is something to undo.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable masterTable = myConsignment.DataTableMaster;
            DataTable detailTable = myConsignment.DataTableDetail;

            myMasterRecordUndo = new CYDETOR.Application.UndoManager(masterTable, true);
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            // The detail manager is given CalcSubTotal as its row-fill delegate.
            myDetailRecordUndo = new CYDETOR.Application.UndoManager(detailTable, false, new CYDETOR.Application.FillRowValueDelegate(CalcSubTotal));
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

            // State is saved and the current changes kept right after construction, so the freshly
            // loaded document is the starting point for undo.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
        }

        private void FocusFirstControl()
        {
            lookUpEditCreditorCode.Focus();
        }

        /// <summary>
        /// Stores the current description in the database registry under the supplier consignment
        /// last-description id.
        /// </summary>
        private void SaveLastDescription()
        {
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            CYDETOR.Data.BaseRegistryID registryID = new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.SupplierConsignmentDescriptionID();
            registryID.NewValue = myConsignment.Description.ToString();
            registry.SetValue(registryID);
        }

        private void DeleteSelectedRows()
        {
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gvDetail);
        }

        private void MoveUp()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gvDetail);
        }

        private void MoveDown()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gvDetail);
        }

        /// <summary>
        /// Teardown of the form's state. The timers stop first so their tick handlers cannot run
        /// against a document that is being released.
        /// </summary>
        private void Cleanup()
        {
            timer1.Enabled = false;
            timer2.Enabled = false;

            // Settings are saved and the temporary document deleted only while the form is still
            // visible.
            if (Visible)
            {
                SaveLocalSetting();

                // A document saved to KIV through SaveToKIVFolder keeps its temporary copy. In
                // view mode there is nothing to delete.
                if (!mySaveInKIV && myConsignment.Action != SupplierConsignmentAction.View)
                {
                    try
                    {
                        DeleteTempDocument();
                    }
                    catch (Exception exception)
                    {
                        // A failed delete is only logged, so closing the form goes on.
                        StandardExceptionHandler.WriteExceptionToErrorLog(exception);
                    }
                }
            }

            if (myFilterOption != null)
            {
                // Detaches the filter option from the document and clears the form's Tag before
                // dropping the reference.
                myFilterOption.Document = null;
                this.Tag = null;
                myFilterOption = null;
            }

            if (myConsignment != null)
            {
                // Delegates are unlinked before PrepareForDispose, so no handler of this form runs
                // while the document is being released.
                UnlinkDelegate();
                myConsignment.PrepareForDispose();
                myConsignment = null;
            }

            // Removes the grid data source and all control bindings so no control still points at
            // the released tables.
            myGridControl.DataSource = null;
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(Controls);

            if (myMasterRecordUndo != null)
            {
                // The handlers are removed before the references are cleared.
                myMasterRecordUndo.CanUndoChanged -= new EventHandler(myMasterRecordUndo_CanUndoChanged);
                myMasterRecordUndo = null;
            }

            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
                myDetailRecordUndo = null;
            }

            if (timer1 != null)
            {
                timer1.Dispose();
            }

            if (timer2 != null)
            {
                timer2.Dispose();
            }

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        private void CalcSubTotal(DataRow row, String[] columnChanged)
        {

        }

        /// <summary>
        /// Applies a range-set dialog to the selected grid rows, then recalculates each of those
        /// rows and splits its signed Qty into InQty or OutQty.
        /// </summary>
        private void RangeSet()
        {
            myConsignment.BeginLoadDetailData();
            // The selection is read before the dialog opens, and the same handles are processed
            // after it closes.
            int[] selectedHandles = gvDetail.GetSelectedRows();
            FormConsignmentRangeSet.RangeSet(this, gvDetail, myDBSetting, new FillRowValueDelegate(CalcSubTotal));
            foreach (int rowHandle in selectedHandles)
            {
                DataRow dr = gvDetail.GetDataRow(rowHandle);
                myConsignment.CalcSubTotal(dr);
                // A positive Qty such as 5 becomes InQty 5 with no OutQty; −5 becomes OutQty 5
                // with no InQty. A zero Qty leaves both columns as they were.
                if (CYDETOR.Data.Convert.ToDecimal(dr["Qty"]) > 0)
                {
                    dr["InQty"] = CYDETOR.Data.Convert.ToDecimal(dr["Qty"]);
                    dr["OutQty"] = DBNull.Value;
                }
                else if (CYDETOR.Data.Convert.ToDecimal(dr["Qty"]) < 0)
                {
                    dr["OutQty"] = -CYDETOR.Data.Convert.ToDecimal(dr["Qty"]);
                    dr["InQty"] = DBNull.Value;
                }
            }
            myConsignment.UpdateSubTotal();
            myConsignment.EndLoadDetailData();
        }


        /// <summary>
        /// Runs a bulk change with undo capture paused and a wait cursor. Afterwards capture
        /// resumes and one state is saved for each table.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            myMasterRecordUndo.PauseCapture();
            myDetailRecordUndo.PauseCapture();
            try
            {
                sDelegate();
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }
            finally
            {
                myMasterRecordUndo.ResumeCapture();
                myMasterRecordUndo.SaveState();
                myDetailRecordUndo.ResumeCapture();
                myDetailRecordUndo.SaveState();
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Pushes pending edits from the bound header controls into DataTableMaster, then refreshes
        /// those controls.
        /// </summary>
        private void EndCurrentEdit()
        {
            if (myConsignment == null) return;

            CurrencyManager currencyManager = (CurrencyManager)this.BindingContext[myConsignment.DataTableMaster];
            if (currencyManager != null)
            {
                currencyManager.EndCurrentEdit();
                currencyManager.Refresh();
            }
        }

        /// <summary>
        /// Tells both scripts that the form has switched to edit mode; with no document it does
        /// nothing.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myConsignment != null)
            {
                FormEventArgs e = new FormEventArgs(this, myConsignment);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new Object[] { e });
                myConsignment.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new Object[] { e });
            }
        }

        /// <summary>
        /// Opens the multi-select item search and adds one detail row for each chosen item. timer2
        /// is stopped while the modal dialog is open.
        /// </summary>
        private void ItemSearch()
        {
            timer2.Stop();
            // The search form is created once and reused on later calls, and it is disposed in
            // Cleanup.
            if (myFormItemSearch == null)
            {
                myFormItemSearch = new FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.MultiSelect, ItemSearchUOMType.BaseUOMBased);
            }
            myFormItemSearch.ShowDialog(this);
            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                // seq ends as the sequence of the last row added; it stays −1 when the result list
                // is empty, and then no row is selected.
                int seq = -1;
                // BeginUpdate holds grid repainting until all rows are added, and the finally
                // block makes sure EndUpdate runs.
                gvDetail.BeginUpdate();
                try
                {
                    foreach (StockItemListElement item in myFormItemSearch.ResultList)
                    {
                        SupplierConsignmentDetail detail = myConsignment.AddDetail();
                        detail.ItemCode = item.ItemCode;
                        detail.UOM = item.UOM;
                        if (item.Description != DBNull.Value) detail.Description = item.Description.ToString();
                        if (item.FurtherDescription != DBNull.Value) detail.FurtherDescription = item.FurtherDescription.ToString();
                        seq = detail.Seq;
                        // New rows take the user's main location.
                        detail.Location = myUserAuthentication.MainLocation;
                    }
                }
                finally
                {
                    gvDetail.EndUpdate();
                }
                if (seq > -1) CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gvDetail, seq);
            }
            timer2.Start();
        }

        /// <summary>
        /// Only when the BatchNo column has focus, restricts the batch lookup to the focused row's
        /// item and the document date.
        /// </summary>
        private void FilterItemBatch()
        {
            if (gvDetail.FocusedColumn != null && gvDetail.FocusedColumn.FieldName == "BatchNo")
            {
                DataRow dataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
                if (dataRow != null)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.FilterItemCode(dataRow["ItemCode"].ToString(), (DateTime)myConsignment.DocDate);

            }
        }

        /// <summary>
        /// Reloads the inquiry panel for the creditor code in the header; it does nothing while
        /// that code is blank.
        /// </summary>
        private void ucInquiryReload()
        {
            if (lookUpEditCreditorCode.Text.Trim() == string.Empty)
                return;
            string sarCode = lookUpEditCreditorCode.Text.Trim();
            DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            // With no focused row the panel reloads with empty item code and UOM.
            if (dr != null)
                ucInquiryCSGN1.Reload(dr["ItemCode"].ToString(), dr["UOM"].ToString(), sarCode, myConsignment.BranchCode.ToString(), null);
            else
                ucInquiryCSGN1.Reload("", "", sarCode, myConsignment.BranchCode.ToString(), null);
        }

        /// <summary>
        /// Commits the grid's in-place editor and current row, and returns false when the edit
        /// should not go on. With no document it returns false; in view mode, or with no focused
        /// view, it returns true.
        /// </summary>
        private bool EndGridEdit()
        {
            if (myConsignment == null) return false;
            if (myConsignment.Action == SupplierConsignmentAction.View) return true;
            if (myGridControl.FocusedView != null)
            {
                DevExpress.XtraGrid.Views.Base.BaseView baseView = myGridControl.FocusedView;
                try
                {
                    if (baseView.IsEditing)
                    {
                        // A failed editor validation leaves the editor open and returns false.
                        if (!baseView.ValidateEditor()) return false;
                        baseView.CloseEditor();
                    }
                    return baseView.UpdateCurrentRow();
                }
                catch
                {
                    return false;
                }
            }
            else return true;
        }

        /// <summary>
        /// Commits in order: the active editor, the header binding, then the grid. Each step can
        /// stop the rest by returning false.
        /// </summary>
        private bool EndDocumentEdit()
        {
            if (myConsignment == null) return false;
            if (myConsignment.Action == SupplierConsignmentAction.View) return true;

            Control ctl = this.ActiveControl;
            while (ctl != null && !(ctl is DevExpress.XtraEditors.BaseEdit)) ctl = ctl.Parent;
            if (ctl is DevExpress.XtraEditors.BaseEdit)
            {
                if (!((DevExpress.XtraEditors.BaseEdit)ctl).DoValidate()) return false;
            }
            // A failure recorded by the last validation also blocks the commit.
            if (!myLastValidationSuccess) return false;
            CurrencyManager currencyManager = (CurrencyManager)this.BindingContext[myConsignment.DataTableMaster];
            if (currencyManager != null)
            {
                currencyManager.EndCurrentEdit();
                currencyManager.Refresh();
            }
            return EndGridEdit();
        }

        /// <summary>
        /// Serializes the selected detail rows with their schema, so the receiver can rebuild the
        /// tables. It returns "" when nothing is selected.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet details = GetSelectedDetailsDataSet();
            if (details != null)
            {
                System.IO.StringWriter writer = new System.IO.StringWriter();
                details.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
            return "";
        }

        private DataSet GetSelectedDetailsDataSet()
        {
            int[] handles = gvDetail.GetSelectedRows();
            if ((handles == null) || (handles.Length == 0)) return null;
            // Clone copies only the schema of the document's data set, so the result holds the
            // selected rows and no others.
            DataSet clone = myConsignment.SupplierConsignmentDataSet.Clone();
            // Table index 1 is taken as the detail table; ImportRow keeps each row's values and
            // row state.
            DataTable cd = clone.Tables[1];

            for (int i = 0; i < handles.Length; i++)
            {
                DataRow dr = gvDetail.GetDataRow(handles[i]);
                if (dr != null)
                {
                    cd.ImportRow(dr);
                }
            }

            return clone;
        }

        /// <summary>
        /// Imports the data set carried by the drag-and-drop carrier, along with its whole-document
        /// flag.
        /// </summary>
        private void Drop()
        {
            gvDetail.BeginUpdate();
            try
            {
                myConsignment.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Adds detail rows from the consignment collection taken from the inquiry panel.
        /// </summary>
        private void DropConsignment()
        {
            try
            {
                gvDetail.BeginUpdate();
                myConsignment.AddDetailFromUCInquiry(myConsignmentCollection);
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Pastes from the clipboard: the text is first read as XML, and if that is not valid XML
        /// it is read as tab-delimited text.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject data;
            try
            {
                data = Clipboard.GetDataObject();

            }
            catch (Exception exception)
            {
                // Reading the clipboard can throw when it is in use by another process; the user
                // is asked to try again.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_Pleasetryagain, exception.Message));
                return;
            }
            // Clipboard content without Unicode text is ignored with no message.
            if (data.GetDataPresent(DataFormats.UnicodeText))
            {
                string clipText = (string)data.GetData(DataFormats.UnicodeText);

                gvDetail.BeginUpdate();
                try
                {
                    myConsignment.ImportFromXml(clipText, wholeDocument);
                }
                catch (XmlException)
                {
                    try
                    {
                        // A false result means the text matched neither format, and the user is
                        // told it was not copied from the invoicing system.
                        if (!myConsignment.ImportFromTabDelimitedText(clipText, wholeDocument))
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(InvoicingStringId.Message_DataInClipboardIsNotCopiedFromInvoicingSystem));
                        }
                    }
                    catch (CYDETOR.Data.DataAccessException exception)
                    {
                        AppMessage.ShowErrorMessage(this, exception.Message);
                    }
                }
                finally
                {
                    gvDetail.EndUpdate();
                }
            }
        }

        private void PasteWholeDocument()
        {
            PasteFromClipboard(true);
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        /// <summary>
        /// Loads each document picked in the search and imports it into the current one. Only the
        /// last pick is imported with the whole-document flag set to true.
        /// </summary>
        private void CopyFrom()
        {
            using (FormSupplierConsignmentSearch form = new FormSupplierConsignmentSearch(myConsignment.Command))
            {
                // A cancelled dialog or an empty selection imports nothing.
                if (form.ShowDialog(this) == DialogResult.OK && form.SelectedDocKeys.Length > 0)
                {
                    for (int i = 0; i < form.SelectedDocKeys.Length; i++)
                    {
                        long docKey = form.SelectedDocKeys[i];
                        SupplierConsignment consignment = myConsignment.Command.Edit(docKey);
                        if (i == (form.SelectedDocKeys.Length - 1))
                            myConsignment.ImportFromDataSet(consignment.SupplierConsignmentDataSet, true);
                        else
                            myConsignment.ImportFromDataSet(consignment.SupplierConsignmentDataSet, false);
                    }
                }
            }
        }

        /// <summary>
        /// Print-time check for the report tool. It fails when a script cleared AllowPrint, or when
        /// the document is already printed and the user lacks the printed-print right.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)(reportInfo.Tag)).AllowPrint)
                return false;
            // Unlike CheckPrintedDocument, this reads the print count from the database at print
            // time rather than the count held by the document.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", reportInfo.DocKey) > 0
                    && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Warning_This_document_is_already_printed_Printing_is_not_allowed)))
                return false;
            return true;
        }

        /// <summary>
        /// The export version of CheckBeforePrint, using AllowExport and the printed-export right.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)(reportInfo.Tag)).AllowExport)
                return false;
            
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", reportInfo.DocKey) > 0
                    && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.Warning_This_document_is_already_printed_Exporting_is_not_allowed)))
                return false;
            return true;
        }

        /// <summary>
        /// Returns true unless the printed-document option is on, the document's print count is
        /// above zero and the user lacks the printed right for this action. Preview needs the
        /// preview right; every other action needs the print right.
        /// </summary>
        private bool CheckPrintedDocument(SaveDocumentAction saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myConsignment.PrintCount > 0)
            {
                if (saveAction == SaveDocumentAction.PrintPreview)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Warning_This_document_is_already_printed_Previewing_is_not_allowed)))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Warning_This_document_is_already_printed_Printing_is_not_allowed)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Saves the keep-after-save check box, the instant info height and whether the window is
        /// maximized to a per-user settings file. A failed save is only logged.
        /// </summary>
        private void SaveLocalSetting()
        {
            ConsignmentKeepAfterSave consignmentKeepAfterSave = new ConsignmentKeepAfterSave();
            consignmentKeepAfterSave.CheckKeepAfterSave = chkedtNextRecord.Checked;
            consignmentKeepAfterSave.InstantInfoHeight = myInstantInfoHeight;
            consignmentKeepAfterSave.MaximizeWindow = this.WindowState == FormWindowState.Maximized;
            try
            {
                PersistenceUtil.SaveUserSetting(consignmentKeepAfterSave, "SupplierConsignmentCondition.setting");
            }
            catch (Exception e)
            {
                StandardExceptionHandler.WriteExceptionToErrorLog(e);
            }
        }

        /// <summary>
        /// Restores the settings from SaveLocalSetting. When no settings file exists the form keeps
        /// its defaults.
        /// </summary>
        private void LoadLocalSetting()
        {
            ConsignmentKeepAfterSave consignmentKeepAfterSave = (ConsignmentKeepAfterSave)PersistenceUtil.LoadUserSetting("SupplierConsignmentCondition.setting");
            if (consignmentKeepAfterSave != null)
            {
                chkedtNextRecord.Checked = consignmentKeepAfterSave.CheckKeepAfterSave;
                myInstantInfoHeight = consignmentKeepAfterSave.InstantInfoHeight;
                // Only a saved maximized state changes the window; otherwise the current state
                // stays.
                if (consignmentKeepAfterSave.MaximizeWindow)
                    this.WindowState = FormWindowState.Maximized;

            }
        }

        /// <summary>
        /// Saves the document to the KIV folder after committing all edits. On success mySaveInKIV
        /// is set, which stops Cleanup from deleting the temporary document.
        /// </summary>
        public bool SaveToKIVFolder(String saveReason)
        {
            if (!EndDocumentEdit()) return false;

            try
            {
                bool result = SaveTempDocument(saveReason);
                if (result) mySaveInKIV = true;
                return result;
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(exception.Message);
                return false;
            }
        }

        private bool SaveTempDocument(String saveReason)
        {
            // A temporary save or delete already in progress makes this return false without
            // saving.
            if (myInProcessTempDocument > 0) return false;

            lock (this)
            {
                // The counter is raised while the save runs and lowered in finally. An exception
                // from the save still goes to the caller, where SaveToKIVFolder catches
                // AppException.
                myInProcessTempDocument++;
                try
                {
                    myConsignment.SaveToTempDocument(saveReason);
                }
                finally
                {
                    if (myInProcessTempDocument > 0) myInProcessTempDocument--;
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes the temporary copy by document key, using the same in-progress counter as
        /// SaveTempDocument.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(myDBSetting, myConsignment.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0) myInProcessTempDocument--;
                }
            }
        }

        /// <summary>
        /// Copy From is enabled only when the document is not in view mode.
        /// </summary>
        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barItemCopyFrom.Enabled = (myConsignment.Action != SupplierConsignmentAction.View);
        }

        /// <summary>
        /// Edits are committed first. The copy then runs with undo capture paused and one state
        /// saved after it.
        /// </summary>
        private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit()) return;
            ExecuteWithPauseUndo(new MethodInvoker(CopyFrom));
        }
    }
}
