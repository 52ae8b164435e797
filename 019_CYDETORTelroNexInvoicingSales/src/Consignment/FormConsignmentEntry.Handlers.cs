/*
 * Handles the user events of the consignment entry form and drives the loaded myConsignment
 * document from them. Document buttons for cancel/uncancel, edit, delete, preview and print each
 * check an access right first. When the printed-document option is on and the document has been
 * printed, they also check a second right. After a change, these handlers call SetControlState to
 * refresh the buttons. Detail-grid commands (insert, add, delete, move, bulk set, item search,
 * drop) are passed as delegates to ExecuteWithPauseUndo. Closing can prompt to save, then runs the
 * "OnFormClosed" script hooks before Cleanup.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    public partial class FormConsignmentEntry : XtraForm
    {
        #region Button Events

        /// <summary>
        /// One button both cancels and uncancels, chosen by the current myConsignment.Cancelled
        /// flag. The base cancel right is checked before the printed-document right.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_CANCEL", this))
                return;

            // Because && short-circuits, the extra printed-document right prompt appears only when
            // the system option is on and PrintCount is above zero. For example, an unprinted
            // document (PrintCount 0) never reaches the second IsAccessible call.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myConsignment.PrintCount > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.CancelPrintedDocument)))
                return;

            String message;

            // The confirmation text matches the action about to happen: the uncancel message for a
            // cancelled document, otherwise the cancel message, both showing DocNo.
            if (myConsignment.Cancelled)
                message = Localizer.GetString((Enum) ConsignmentStringId.ConfirmMessage_UncanceledConsignment,
                                              myConsignment.DocNo);
            else
                message = Localizer.GetString((Enum) ConsignmentStringId.ConfirmMessage_CancelConsignment,
                                              myConsignment.DocNo);

            if (AppMessage.ShowConfirmMessage(message))
            {
                try
                {
                    // Cancelled is read again here and selects the same branch as the message the
                    // user just confirmed.
                    if (myConsignment.Cancelled)
                    {
                        myConsignment.UncancelDocument(myUserAuthentication.LoginUserID);

                        // The activity is logged under document type "CG", with the login user and
                        // document number formatted into the localized text.
                        ActivityStream.Activity.Log(myDBSetting, "CG", myConsignment.DocKey, 0,
                            Localizer.GetString(ConsignmentString.UncancelConsignment, myUserAuthentication.LoginUserID, myConsignment.DocNo.ToString()), "");
                    }
                    else
                    {
                        myConsignment.CancelDocument(myUserAuthentication.LoginUserID);

                        ActivityStream.Activity.Log(myDBSetting, "CG", myConsignment.DocKey, 0,
                            Localizer.GetString(ConsignmentString.CancelConsignment, myUserAuthentication.LoginUserID, myConsignment.DocNo.ToString()), "");
                    }
                    // This runs only if the cancel or uncancel call did not throw, so the buttons
                    // reflect the new state.
                    SetControlState();
                }
                catch (DBConcurrencyException)
                {
                    // Concurrency conflicts go to the shared helper with table name "CSGN" and
                    // this DocKey; note the activity log uses "CG" instead.
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "CSGN", myConsignment.DocKey);
                }
                catch (AppException ex)
                {
                    // Any other application error is shown against this form, which stays open.
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Like the other detail-grid buttons here, the operation is not called directly but passed
        /// as a delegate to ExecuteWithPauseUndo.
        /// </summary>
        private void sbtnInsertBefore_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(InsertDetailBefore);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(AddNewDetail);
        }

        /// <summary>
        /// Pending edits must end successfully before closing; the Closing handler may then still
        /// ask whether to save.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            Close();
        }

        /// <summary>
        /// Edit uses the same two-stage rights check as cancel and delete.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_EDIT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myConsignment.PrintCount > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.EditPrintedDocument)))
                return;

            try
            {
                // Edit() changes the document's action before SetControlState and SwitchToEditMode
                // read it. The activity entry is written only after all three succeed.
                myConsignment.Edit();
                SetControlState();
                SwitchToEditMode();

                ActivityStream.Activity.Log(myDBSetting, "CG", myConsignment.DocKey, 0,
                            Localizer.GetString(ConsignmentString.EditedConsignment, myUserAuthentication.LoginUserID, myConsignment.DocNo.ToString()), "");
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(DeleteSelectedRows);
        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(MoveDown);
        }

        /// <summary>
        /// Deletion needs the delete right and, for a printed document under the option, the
        /// printed-delete right, then a confirmation naming DocNo.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DELETE", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myConsignment.PrintCount > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeletePrintedDocument)))
                return;

            if (AppMessage.ShowConfirmMessage(Localizer.GetString((Enum) ConsignmentStringId.ConfirmMessage_DeleteConsignment,
                                                                  myConsignment.DocNo)))
            {
                try
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(myConsignment.DataTableMaster.Rows[0]["DocKey"]);
                    // On success, a message is shown and the form closes; Close raises
                    // FormConsignmentEntry_Closing.
                    myConsignment.Delete();
                    AppMessage.ShowMessage(this, Localizer.GetString((Enum) ConsignmentStringId.ShowMessage_DeletedSuccessfully));
                    Close();
                }
                catch (DBConcurrencyException)
                {
                    // A concurrency conflict on delete uses a separate helper that takes no
                    // document key.
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        #endregion

        /// <summary>
        /// Closing proceeds at once when no document is loaded. Prompts happen only outside view
        /// mode, while visible, and when mySaveInKIV is false.
        /// </summary>
        private void FormConsignmentEntry_Closing(object sender, CancelEventArgs e)
        {
            if (myConsignment == null)
                return;

            if (myConsignment.Action != ConsignmentAction.View && Visible && !mySaveInKIV)
            {
                // A failed EndDocumentEdit blocks the close, so an invalid in-progress edit is
                // never discarded silently.
                if (!EndDocumentEdit())
                {
                    e.Cancel = true;
                    return;
                }
                // Yes saves and blocks the close if Save fails. No closes without saving. Any
                // other answer, such as Cancel, keeps the form open.
                if (myConsignment.IsModified())
                {
                    // The form is activated so the save prompt appears over it.
                    Activate();
                    DialogResult dialogResult = AppMessage.ShowConfirmSaveChangesMessage();
                    if (dialogResult == DialogResult.Yes)
                        e.Cancel = !Save(SaveDocumentAction.Close);
                    else
                        e.Cancel = (dialogResult != DialogResult.No);
                }
            }

            // The hooks and Cleanup run only when the close was not cancelled above. The form's
            // script object runs first, then the document's.
            if (!e.Cancel)
            {
                FormClosedEventArgs args = new FormClosedEventArgs(this, myConsignment);

                // RunMethod finds the script method by name and parameter type array and passes
                // args as the only argument.
                myScriptObject.RunMethod("OnFormClosed", new[] { args.GetType() }, new object[] { args });
                myConsignment.ScriptObject.RunMethod("OnFormClosed", new[] { args.GetType() }, new object[] { args });

                Cleanup();
            }
        }

        /// <summary>
        /// The dialog returns null when nothing is chosen. Otherwise, setting EditValue raises
        /// lookUpEditDebtorCode_EditValueChanged, which is wired up in Load.
        /// </summary>
        private void sbtnFindDebtor_Click(object sender, EventArgs e)
        {
            String docKeyStr = FormFindDebtor.ShowFindDebtorDialog(myDBSetting);
            if (docKeyStr != null)
            {
                lookUpEditDebtorCode.EditValue = docKeyStr;
            }
        }

        /// <summary>
        /// Preview checks the preview right, and the printed-preview right for printed documents
        /// under the option.
        /// </summary>
        void previewButton_Preview(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PREVIEW", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myConsignment.PrintCount > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PreviewPrintedDocument)))
                return;

            // ReportInfo carries the localized title and the print and export right names used
            // from the preview.
            ReportInfo ri = new ReportInfo(Localizer.GetString(ConsignmentString.Consignment, myConsignment.DocNo),
                "INV_SALES_CSGN_DOC_REPORT_PRINT",
                "INV_SALES_CSGN_DOC_REPORT_EXPORT",
                "");
            // DocType "CG" and DocKey identify the document, and "CSGN" names the table whose
            // print count is updated.
            ri.DocType = "CG";
            ri.DocKey = myConsignment.DocKey;
            ri.UpdatePrintCountTableName = "CSGN";
            // Only the preview path attaches the CheckBeforePrint and CheckBeforeExport handlers;
            // printButton_Print does not.
            ri.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            ri.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

            // Both script objects get the same args, built from the email/fax info, before the
            // preview. The args are then stored in ri.Tag.
            BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(ri.EmailAndFaxInfo, ri.DocKey, myDBSetting);

            myScriptObject.RunMethod("BeforePreviewDocument", new[] { args.GetType() }, new object[] { args });
            myConsignment.ScriptObject.RunMethod("BeforePreviewDocument", new[] { args.GetType() }, new object[] { args });

            ri.Tag = args;

            // The data source is fetched for this single DocKey, and e.DefaultReport selects the
            // report layout.
            ReportTool.PreviewReport("Consignment Document", 
                myConsignmentListingReport.GetReportDataSource(myConsignment.DocKey),
                myDBSetting, e.DefaultReport,
                false, myConsignmentListingReport.ReportOption,
                ri);
        }

        /// <summary>
        /// Direct printing uses the same rights pattern as preview but attaches no check events and
        /// runs no script hook.
        /// </summary>
        void printButton_Print(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PRINT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myConsignment.PrintCount > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDocument)))
                return;

            ReportInfo ri = new ReportInfo(Localizer.GetString(ConsignmentString.Consignment, myConsignment.DocNo),
                "INV_SALES_CSGN_DOC_REPORT_PRINT",
                "INV_SALES_CSGN_DOC_REPORT_EXPORT",
                "");
            ri.DocType = "CG";
            ri.DocKey = myConsignment.DocKey;
            ri.UpdatePrintCountTableName = "CSGN";

            ReportTool.PrintReport("Consignment Document", myConsignmentListingReport.GetReportDataSource(myConsignment.DocKey), myDBSetting, e.DefaultReport, myConsignmentListingReport.ReportOption, ri);
        }

        /// <summary>
        /// The caption is rebuilt once the document number has been validated.
        /// </summary>
        private void txtEdtDocNo_Validated(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// With automatic merging on, the scan first tries to merge into an existing detail row. If
        /// that fails, or merging is off, a new row is added and filled.
        /// </summary>
        private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
        {
            bool success = false;
            if (myConsignment.Command.IsAutomaticMergeSameItemCode)
            {
                success = InvoicingHelper.PerformScanBarcodeItemMergeCSGN(e, myConsignment.DataTableDetail);
            }

            if (!success)
            {
                // PerformClick runs btnAdd's path, so the new row is added through
                // ExecuteWithPauseUndo(AddNewDetail) and becomes the focused row.
                sbtnAddDTL.PerformClick();
                if (e.ItemCode != null) gvDetail.SetFocusedRowCellValue(colItemCode, e.ItemCode.ToString());
                if (e.UOM != null) gvDetail.SetFocusedRowCellValue(colUOM, e.UOM.ToString());
                if (e.BatchNo != null) gvDetail.SetFocusedRowCellValue(colBatchNo, e.BatchNo.ToString());
                if (e.Qty != null)
                {
                    // The sign of the quantity picks the column. For example, 5 sets OutQty to 5,
                    // -3 sets InQty to 3, and 0 sets OutQty to 0.
                    decimal qty = (decimal)e.Qty;
                    if (qty >= 0)
                        gvDetail.SetFocusedRowCellValue(colOutQty, qty);
                    else
                        gvDetail.SetFocusedRowCellValue(colInQty, -qty);
                }
            }
        }

        /// <summary>
        /// Since &amp;&amp; binds tighter than ||, this is (Ctrl+Down) or F4, so F4 triggers with
        /// or without modifiers.
        /// </summary>
        private void txtEdtDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4)
            {
                // The key is marked handled only when the format lookup is visible; otherwise it
                // passes through to the text box.
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        #region Grid View Event

        /// <summary>
        /// A change to InQty, OutQty or UOM queues the serial number entry for that row's DtlKey.
        /// BeginInvoke runs it after the grid finishes the current cell change.
        /// </summary>
        private void gridViewDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DataRow detailRow = gvDetail.GetDataRow(e.RowHandle);
            // GetDataRow gives null when the handle does not map to a data row, and then nothing
            // is queued.
            if (detailRow == null)
                return;

            if (e.Column == colInQty || e.Column == colOutQty || e.Column == colUOM)
            {
                BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), new object[] { CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]) });
            }
        }

        private void sbtnBulkSet_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(RangeSet);
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            // All rows are selected, and the grid takes focus so the selection is visible and
            // usable from the keyboard.
            gvDetail.SelectAll();
            myGridControl.Focus();
        }

        private void gridViewDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Selection events can arrive before a document is set, so null is ignored.
            if (myConsignment == null)
                return;

            bool viewMode = myConsignment.Action == ConsignmentAction.View;
            // Range set is enabled only outside view mode with at least one selected row.
            sbtnRangeSet.Enabled = (!viewMode && gvDetail.SelectedRowsCount > 0);
        }

        private void iEditMRU_ItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperDescription.EditMRUItems();
        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(MoveUp);
        }

        private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
        {
            // The "next record" checkbox state is persisted as soon as it changes.
            SaveLocalSetting();
        }

        private void sbtnItemSearch_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(ItemSearch);
        }

        /// <summary>
        /// On each row change, the batch list is refiltered, the inquiry panel reloaded and the
        /// detail buttons updated. The serial number button is then toggled for the row's DtlKey
        /// and ItemCode, or -1 and "" when no data row is focused.
        /// </summary>
        private void gridViewDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            FilterItemBatch();
            ucInquiryReload();

            SetDetailButtonState();

            DataRow detailRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (detailRow != null)
                ToggleSerialNumberButtonVisibility(CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString());
            else
                ToggleSerialNumberButtonVisibility(-1, "");
        }

        private void repositoryItemButtonEditFurtherDescription_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The grid edit is committed first, so the editor sees the current row values.
            if (!EndGridEdit())
                return;

            bool isEditable = myConsignment.Action != ConsignmentAction.View;

            int rowHandle = gvDetail.FocusedRowHandle;
            // A negative handle means no ordinary data row is focused, so no editor opens.
            if (rowHandle < 0)
                return;
            // The rich text editor works on the FurtherDescription column of the focused row in
            // DataTableDetail. It is read-only in view mode and disposed after the modal dialog
            // closes.
            using (FormRichTextEditor formEditor = new FormRichTextEditor(this.myDBSetting, myConsignment.DataTableDetail, rowHandle, "FurtherDescription", "Further Description", isEditable))
            {
                formEditor.ShowDialog(this);
            }
        }

        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Undo is ignored in view mode.
            if (myConsignment.Action == ConsignmentAction.View)
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The finally block restores the previous cursor even if Undo throws.
            try
            {
                myMasterRecordUndo.Undo();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void CalcSubTotal(DataRow row, string[] columnChanged)
        {
        }

        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myConsignment.Action == ConsignmentAction.View)
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Grid updates and detail data loading are bracketed around the undo so the grid
                // does not redraw for each restored row.
                gvDetail.BeginUpdate();
                myConsignment.BeginLoadDetailData();
                myDetailRecordUndo.Undo();
                myConsignment.EndLoadDetailData();
                gvDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        #endregion

        #region Validation Event

        private void FormConsignmentEntry_Load(object sender, EventArgs e)
        {
            // Nothing runs in the designer, where settings and database objects are not available.
            if (DesignMode) return;

            LoadLocalSetting();
            scanBarcodeControl1.Initialize(myDBSetting);
            SetupRemark();

            // The batch, project and department column positions are recorded before
            // SetModuleFeature runs.
            myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
            myColProjNoVisibleIndex = colProjNo.VisibleIndex;
            myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;

            SetModuleFeature();

            // The layout customizer is created before the column editors are reassigned.
            myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
            ReconnectGridColumnEdit();

            // Both listeners are registered with this form as owner.
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
            myUserAuthentication.AccessRight.AddListener(InvokeAccessRightChanged, this);

            InitFormControls();

            // The debtor handler is attached only after InitFormControls, so changes made before
            // this line do not reach it through this subscription.
            lookUpEditDebtorCode.EditValueChanged += new EventHandler(lookUpEditDebtorCode_EditValueChanged);

            if (myBranchAddressLookupEdit != null)
            {
                myBranchAddressLookupEdit.FilterBranch(lookUpEditDebtorCode.Text);
            }

            ucInquiryReload();
            SetControlState();
            // The click toggles the instant-info panel's visibility and sets the matching panel
            // height and button text.
            sbtnShowInstantInfo.PerformClick();
        }

        /// <summary>
        /// The item code uses the lookup editor only when myUseLookupEditToInputItemCode is set; a
        /// null ColumnEdit leaves the grid's default text editor. The other columns always get
        /// their repository editors.
        /// </summary>
        private void ReconnectGridColumnEdit()
        {
            if (myUseLookupEditToInputItemCode)
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            else
                colItemCode.ColumnEdit = null;

            colLocation.ColumnEdit = repItemLkEdt_Location;
            colFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDeptNo.ColumnEdit = repItemLkEdt_Dept;
            colUOM.ColumnEdit = repItemLkEdt_ItemUOM;
            colBatchNo.ColumnEdit = repItemLkEdt_ItemBatch;
            colLost.ColumnEdit = repItemCkEdt_General;
        }

        private void gridViewDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            // The batch list depends on the focused cell, so it is refiltered when the column
            // changes too.
            FilterItemBatch();
        }

        private void lookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e)
        {
            // The debtor lookup is validated at once, while EndDocumentEdit is queued with
            // BeginInvoke to run after this event returns. Branch addresses are filtered by the
            // debtor code text.
            lookUpEditDebtorCode.DoValidate();

            BeginInvoke(new EndDocumentEditMethodInvoker(this.EndDocumentEdit));
            ucInquiryReload();
            if (myBranchAddressLookupEdit != null)
            {
                myBranchAddressLookupEdit.FilterBranch(lookUpEditDebtorCode.Text);
            }
        }

        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            // The format name is copied only when a document exists, but the caption is refreshed
            // either way.
            if (myConsignment != null)
            {
                myConsignment.DocNoFormatName = luEdtDocNoFormat.Text;
            }
            SetWindowCaption();
        }

        private void repositoryItemLookUpEditItem_CloseUp(object sender, CloseUpEventArgs e)
        {
            // The flag is set only when the item popup closes with an accepted value.
            if (e.AcceptValue)
                myIsGetItemData = true;
        }

        private void repositoryItemLookUpEditItem_EditValueChanged(object sender, EventArgs e)
        {
            // The flag makes a popup pick commit the grid edit once; typed changes only reload the
            // inquiry panel.
            if (myIsGetItemData)
            {
                EndGridEdit();
                myIsGetItemData = false;
            }
            ucInquiryReload();
        }

        private void lookUpEdit_Branch_EditValueChanged(object sender, EventArgs e)
        {
            ucInquiryReload();
        }

        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The height is saved only while the splitter is visible, that is, while instant info
            // is shown.
            if (splitterControl1.Visible)
            {
                myInstantInfoHeight = panelBottom.Height;
                SaveLocalSetting();
            }
        }

        private void repositoryItemLookUpEditItemBatch_QueryPopUp(object sender, CancelEventArgs e)
        {
            // The batch list is refiltered just before its popup opens, so it matches the current
            // row.
            FilterItemBatch();
        }

        private void FormConsignmentEntry_Deactivate(object sender, EventArgs e)
        {
            // The form only records that it was deactivated.
            myHasDeactivate = true;
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            // On a failed save, DialogResult is reset to None, so a button with a DialogResult
            // does not close the form.
            if (Save(SaveDocumentAction.Close))
            {
                CheckContinueToNewDocument();
            }
            else
                DialogResult = DialogResult.None;
        }

        private void CheckContinueToNewDocument()
        {
            // Continuing needs the checkbox to be both visible and checked. If AddNew returns
            // null, the form closes instead of showing a new document.
            if (chkedtNextRecord.Visible && chkedtNextRecord.Checked)
            {
                Consignment newConsignment = myConsignment.Command.AddNew();
                if (newConsignment != null)
                {
                    SetConsignment(newConsignment);
                    FocusFirstControl();
                }
                else
                    Close();
            }
            else
                Close();
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            // This is the same flow as Save but with the Preview action.
            if (Save(SaveDocumentAction.Preview))
            {
                CheckContinueToNewDocument();
            }
            else
                DialogResult = DialogResult.None;
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            // This is the same flow as Save but with the Print action.
            if (Save(SaveDocumentAction.Print))
            {
                CheckContinueToNewDocument();
            }
            else
                DialogResult = DialogResult.None;
        }

        private void FormConsignmentEntry_VisibleChanged(object sender, EventArgs e)
        {
            if (DesignMode) return;
            // Each time the form becomes visible in the Normal state, it is centred in the primary
            // screen's working area. For example, a 1920x1040 area and a 1000x700 form give (460,
            // 170).
            if (Visible)
            {
                if (WindowState == FormWindowState.Normal)
                {
                    Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
                }
                AdjustBottomButtons();
                FormShowEventArgs args = new FormShowEventArgs(this, myConsignment);
                // The "OnFormShow" hooks run on the form script first, then on the document
                // script.
                myScriptObject.RunMethod("OnFormShow", new[] { args.GetType() }, new object[] { args });
                myConsignment.ScriptObject.RunMethod("OnFormShow", new[] { args.GetType() }, new object[] { args });
            }
        }

        #endregion

        private void gridViewDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // The empty grid shows the localized consignment caption.
            GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(ConsignmentStringId.Code_Consignment));
        }

        private void sbtnShowInstantInfo_Click(object sender, EventArgs e)
        {
            // The splitter follows the inquiry panel's visibility. The bottom panel switches
            // between the saved instant-info height and the footer height, and the button text is
            // updated.
            ucInquiryCSGN1.Visible = !ucInquiryCSGN1.Visible;
            splitterControl1.Visible = ucInquiryCSGN1.Visible;
            if (ucInquiryCSGN1.Visible)
            {
                panelBottom.Height = myInstantInfoHeight;
                sbtnShowInstantInfo.Text = Localizer.GetString(ConsignmentStringId.Code_ShowFooter);
                ucInquiryCSGN1.BringToFront();
                ucInquiryReload();
            }
            else
            {
                panelBottom.Height = myFooterHeight;
                sbtnShowInstantInfo.Text = Localizer.GetString(ConsignmentStringId.Code_ShowInstantInfo);
            }
        }

        #region Drag Drop Support
        /// <summary>
        /// Dragging from the header always carries the whole document's data set. The carrier flag
        /// is true here and false from the grid.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (!EndDocumentEdit())
                return;

            myLastDragDataSet = myConsignment.ConsignmentDataSet;
            DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        private void gridViewDetail_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag can start only after a press on a row; ShowingEditor and MouseUp clear the
            // flag.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gvDetail.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.InRow)
                myCanDrag = true;
        }

        private void gridViewDetail_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag needs the left button held and a prior press on a row. Pending edits must end
            // first.
            if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && myCanDrag)
            {
                if (!EndDocumentEdit())
                    return;

                // With no selected rows, the whole document is dragged; otherwise only the
                // selected details are.
                if (gvDetail.SelectedRowsCount == 0)
                    myLastDragDataSet = myConsignment.ConsignmentDataSet;
                else
                    myLastDragDataSet = GetSelectedDetailsDataSet();

                if (myLastDragDataSet != null)
                {
                    DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }

        private void gridViewDetail_ShowingEditor(object sender, CancelEventArgs e)
        {
            myCanDrag = false;
        }

        private void gridViewDetail_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }

        private void myGridControl_DragOver(object sender, DragEventArgs e)
        {
            // The grid accepts only a ConsignmentCarrierCollection payload, as a copy.
            if (e.Data.GetDataPresent(typeof(ConsignmentCarrierCollection)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void myGridControl_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ConsignmentCarrierCollection)))
            {
                // The dropped collection is kept in a field because DropConsignment is passed to
                // ExecuteWithPauseUndo with no arguments.
                myConsignmentCollection = (ConsignmentCarrierCollection)e.Data.GetData(typeof(ConsignmentCarrierCollection));

                ExecuteWithPauseUndo(DropConsignment);
            }
        }

        private void FormConsignmentEntry_DragOver(object sender, DragEventArgs e)
        {
            // In view mode, the form refuses every drop; otherwise it accepts only DocumentCarrier
            // data.
            if (myConsignment.Action == ConsignmentAction.View)
                e.Effect = DragDropEffects.None;
            else
            {
                if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        #endregion
    }
}
