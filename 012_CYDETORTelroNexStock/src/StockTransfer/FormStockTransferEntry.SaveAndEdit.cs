/*
 * Saves, edits, deletes, cancels and closes a stock transfer in the entry form, and maps its
 * keyboard shortcuts and detail-grid row commands. Save runs the BeforeSave script hooks and, only
 * when the document is modified, validates the detail rows and the two locations, applies UOM
 * conversion and saves; it then passes the chosen action to PrintPreviewAfterSave, which gates on
 * CheckPrintedDocument. Edit, delete and cancel each need an access right, plus a second right
 * once a printed document is involved under the printed-document policy. Save, delete and cancel
 * keep auto-save disabled while they run and re-enable it in finally. Closing offers to save
 * pending changes, then runs the OnFormClosed hooks and Cleanup, which releases the document, undo
 * objects, timers and bindings.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.WinForms;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
	public partial class FormStockTransferEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns true when the document was saved, or needed no saving, and any requested print
        /// or preview step has run. It returns false when there is no document, the document is in
        /// View mode, a guard rejects it, validation fails or an exception is caught. The Closing
        /// handler uses this result to decide whether to cancel the close.
        /// </summary>
        private bool Save(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
        {
            if (myStockTransfer == null)
                return false;

            if (myStockTransfer.Action == StockTransferAction.View)
                return false;

            if (IsAutoSaveDisabled())
                return false;

            // When EndDocumentEdit returns false, the method stops before auto-save is disabled,
            // so nothing below needs undoing.
            if (!EndDocumentEdit())
                return false;

            // DoEvents lets pending UI messages run before the profiled save begins.
            System.Windows.Forms.Application.DoEvents();
            myProfiler.Start();

            bool isSaved = false;

            // From here on, every exit path, including the early returns inside try, reaches the
            // finally block, which re-enables auto-save.
            DisableAutoSave();

            // When myIsBeforeStartDate is set, the serial-number mismatch confirmation handler is
            // detached for the duration of the save. The finally block attaches it again even if
            // validation returns early or an exception is caught.
            if (myIsBeforeStartDate)
                myStockTransfer.ConfirmSerialNumberQuantityNotMatchEvent -= new CYDETOR.TelroNex.Invoicing.ConfirmSerialNumberQuantityNotMatchEventHandler(TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);

            try
            {
                //Before Save Event
                FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, myStockTransfer);
                // The form-level script object and the document's script object both receive the
                // same BeforeSave arguments, in that order.
                myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                myStockTransfer.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

                // An unmodified document skips validation and the save itself, but still reaches
                // the print or preview step and returns true.
                if (myStockTransfer.IsModified())
                {
                    // The trailing row is dropped when it has no item code, an empty description
                    // and a zero SubTotal. For example, a last row with ItemCode DBNull,
                    // Description "" and SubTotal 0 is deleted, while one with SubTotal 5 is kept.
                    if (gridViewStockDetail.RowCount > 0)
                    {
                        DataRow row = gridViewStockDetail.GetDataRow(gridViewStockDetail.RowCount - 1);
                        if (row != null &&
                            row["ItemCode"] == DBNull.Value &&
                            row["Description"].ToString().Length == 0 &&
                            CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0.0m)
                        {
                            row.Delete();
                        }
                    }

                    // UDF required-property validation runs after the blank trailing row is
                    // removed, so that row cannot fail the check.
                    if (!CYDETOR.TelroNex.WinForms.FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myStockTransfer.DataTableMaster, myStockTransfer.DataTableDetail, "XFER", "XFERDTL", tabControl1, myStockTransfer.GetValidDetailRows(), gridViewStockDetail))
                        return false;

                    // A transfer with no detail rows can still be saved, but only after the user
                    // confirms. Declining leaves the form open.
                    if (gridViewStockDetail.RowCount == 0 && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(StockTransferStringId.Code_Confirm), Localizer.GetString(StockTransferStringId.ConfirmMessage_NoDetailItemWasSpecified)))
                        return false;

                    // Both the from and the to location must be filled. The first one that is
                    // empty gets focus so the user can correct it.
                    if (leFromLoc.Text.Length == 0)
                    {
                        AppMessage.ShowInformationMessage(this, Localizer.GetString(StockTransferStringId.ShowMessage_FromLocation));
                        leFromLoc.Focus();
                        return false;
                    }
                    if (leToLoc.Text.Length == 0)
                    {
                        AppMessage.ShowInformationMessage(this, Localizer.GetString(StockTransferStringId.ShowMessage_ToLocation));
                        leToLoc.Focus();
                        return false;
                    }

                    if (!ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, myStockTransfer.DataTableDetail))
                        return false;

                    // UOM conversion runs after all validation and before the document is saved,
                    // so a rejected save does not trigger it.
                    CheckAndPerformUOMConversion();

                    if (!TelroNex.Invoicing.ItemController.Create(myDBSetting).ValidateBackorderQuantityInStockTransferItems(myStockTransfer.DataTableDetail, myStockTransfer.DataTableMaster))
                        return false;
                    
                    // The MRU helper is updated only after Save returns without throwing.
                    myStockTransfer.Save();

                    SaveMRUHelper();
                }

                // Print or preview runs only after the save step has finished. If that step
                // throws, the catch blocks skip it and isSaved stays false.
                if (saveAction != SaveDocumentAction.No)
                    PrintPreviewAfterSave(saveAction);

                isSaved = true;
            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict goes to the shared helper with the "XFER" table name and
                // this document's key, and the method returns false.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "XFER", myStockTransfer.DocKey);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                // The handler is re-attached here because it was detached only under the same
                // myIsBeforeStartDate condition.
                if (myIsBeforeStartDate)
                    myStockTransfer.ConfirmSerialNumberQuantityNotMatchEvent += new CYDETOR.TelroNex.Invoicing.ConfirmSerialNumberQuantityNotMatchEventHandler(TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);

                EnableAutoSave();
                myProfiler.Stop(Localizer.GetString(StockTransferStringId.Code_SaveDocument));
            }

            return isSaved;
        }

        /// <summary>
        /// Builds the report info for the saved document, then previews or prints it. Any other
        /// action falls through both branches and does nothing.
        /// </summary>
        private void PrintPreviewAfterSave(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
        {
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockTransferString.StockTransfer, myStockTransfer.DocNo), "STK_XFER_DOC_REPORT_PRINT", "STK_XFER_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "ST";
            reportInfo.DocKey = myStockTransfer.DocKey;
            // UpdatePrintCountTableName names the table whose print count the report tool may
            // update, and that count is what CheckPrintedDocument reads.
            reportInfo.UpdatePrintCountTableName = "XFER";

            // The preview path checks the preview right and the printed-document right. It then
            // wires the print and export checks and runs the BeforePreviewDocument hooks, which
            // can veto the preview through AllowPreview.
            if (saveAction == CYDETOR.TelroNex.Document.SaveDocumentAction.Preview)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PREVIEW", this))
                    return;

                if (!CheckPrintedDocument(saveAction))
                    return;

                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                myStockTransfer.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });

                // The hook arguments are stored in Tag before the AllowPreview check, so the
                // report info carries them even when the preview is cancelled.
                reportInfo.Tag = e;
                if (!e.AllowPreview)
                    return;

                TelroNex.Report.ReportTool.PreviewReport("Stock Transfer Document", myStockTransfer.Command.GetReportDataSource(myStockTransfer.DocKey), myDBSetting, true, true, myStockTransfer.Command.ReportOption, reportInfo);
            }
            else if (saveAction == CYDETOR.TelroNex.Document.SaveDocumentAction.Print)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PRINT", this))
                    return;

                if (!CheckPrintedDocument(saveAction))
                    return;

                TelroNex.Report.ReportTool.PrintReport("Stock Transfer Document", myStockTransfer.Command.GetReportDataSource(myStockTransfer.DocKey), myDBSetting, true, myStockTransfer.Command.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Returns true at once unless the printed-document policy is enabled and the document has
        /// been printed at least once. For example, with PrintCount 0 the result is true whatever
        /// the user's rights. With PrintCount 2, a preview needs STK_XFER_PRINTED_PREVIEW and any
        /// other action needs STK_XFER_PRINTED_PRINT.
        /// </summary>
        private bool CheckPrintedDocument(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
        {
            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockTransfer.PrintCount > 0)
            {
                if (saveAction == CYDETOR.TelroNex.Document.SaveDocumentAction.Preview)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PreviewPrintedDocWarning)))
                        return false;
                }
                else
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.ReprintPrintedDocWarning)))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs only when the AdvancedMultiUOM module is enabled and at least one detail row
        /// exists. The conversion works on a copy of the detail table with an added Location column
        /// set to the from location, so the document's own table is not changed here.
        /// </summary>
        private void CheckAndPerformUOMConversion()
        {
            if (TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable && myStockTransfer.DataTableDetail.Rows.Count > 0)
            {
                TelroNex.Stock.StockUOMConversion.UOMConversionHelper helper = TelroNex.Stock.StockUOMConversion.UOMConversionHelper.Create(myDBSetting, "ST", luEdtDocNoFormat.Text, myStockTransfer.DocDate);

                DataTable detailTable = myStockTransfer.DataTableDetail.Copy();
                detailTable.Columns.Add("Location", typeof(string));
                // Each row must keep its original RowState once Location is filled. An Unchanged
                // row becomes Modified when Location is written, so AcceptChanges turns it back to
                // Unchanged. Added and Modified rows can be written directly and keep their state.
                foreach (DataRow dr in detailTable.Rows)
                {
                    if (dr.RowState == DataRowState.Unchanged)
                    {
                        dr["Location"] = myStockTransfer.FromLocation.ToString();
                        dr.AcceptChanges();
                    }
                    else if (dr.RowState != DataRowState.Deleted)
                        dr["Location"] = myStockTransfer.FromLocation.ToString();
                    else
                    {
                        dr.RejectChanges();
                        dr["Location"] = myStockTransfer.FromLocation.ToString();
                        dr.EndEdit();
                        dr.AcceptChanges();
                        dr.Delete();
                    }
                }

                helper.ApplyUOMConversion(detailTable, myStockTransfer.DocKey, myStockTransfer.DocNo);
            }
        }

        /// <summary>
        /// Closing the form still passes through the Closing handler, which may ask to save
        /// changes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            base.Close();
        }

        /// <summary>
        /// Needs STK_XFER_EDIT, and STK_XFER_PRINTED_EDIT as well when the printed-document policy
        /// is on and the document has been printed.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_EDIT", this))
                return;
            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockTransfer.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.EditPrintedDocWarning)))
                return;

            try
            {
                // When Edit throws an AppException, no activity is logged and the form stays in
                // its current state. SetControlState and the edit-mode hooks run only after a
                // successful Edit.
                myStockTransfer.Edit();
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "ST", myStockTransfer.DocKey, 0, Localizer.GetString(StockTransferString.EditedStockTransfer, myUserAuthentication.LoginUserID, myStockTransfer.DocNo));
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }

            SetControlState();

            SwitchToEditMode();
        }

        /// <summary>
        /// Runs OnSwitchToEditMode three times: on the form script, then on the document script
        /// with the single-argument form, then on the document script with the two-argument form.
        /// The two-argument form also receives the header panel, the grid control and the tab
        /// control.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myStockTransfer != null)
            {
                FormEventArgs e = new FormEventArgs(this, myStockTransfer);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });
                myStockTransfer.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });

                CYDETOR.TelroNex.Stock.StockTransfer.FormEventArgs e2 = new CYDETOR.TelroNex.Stock.StockTransfer.FormEventArgs(myStockTransfer, panelHeader, myGridControl, tabControl1);
                myStockTransfer.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });
            }
        }

        private void DeleteSelectedRows()
        {
            GridViewUtils.DeleteSelectedRows(gridViewStockDetail);
        }

        /// <summary>
        /// Deleting, moving up and moving down all run through ExecuteWithPauseUndo rather than
        /// calling the grid helpers directly.
        /// </summary>
        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));
        }

        private void MoveUp()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewStockDetail);
        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(this.MoveUp));
        }

        private void MoveDown()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridViewStockDetail);
        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveDown));
        }

        /// <summary>
        /// Needs STK_XFER_DELETE, and STK_XFER_PRINTED_DELETE as well for a printed document when
        /// the policy is on. It then asks for confirmation showing the document number.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DELETE", this))
                return;

            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockTransfer.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeletePrintedDocWarning)))
                return;

            if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockTransferStringId.ConfirmMessage_DeleteStockTransfer, myStockTransfer.DocNo)))
            {
                DisableAutoSave();

                try
                {
                    CYDETOR.Data.Convert.ToInt64(myStockTransfer.DataTableMaster.Rows[0]["DocKey"]);
                    // After a successful delete, the form reports success and closes, which runs
                    // the Closing handler. The finally block re-enables auto-save only after Close
                    // has returned.
                    myStockTransfer.Delete();

                    AppMessage.ShowMessage(this, Localizer.GetString(StockTransferStringId.ShowMessage_DeleteSuccessfully));
                    Close();
                }
                catch (DBConcurrencyException)
                {
                    // A concurrency conflict during delete uses the delete-specific helper, which
                    // takes no document key, and the form stays open.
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
        /// The save prompt is skipped in View mode, while the form is hidden, or when mySaveInKIV
        /// is set. In those cases the close goes straight to the hooks and Cleanup.
        /// </summary>
        private void FormStockTransferEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myStockTransfer == null)
                return;

            if (myStockTransfer.Action != StockTransferAction.View && Visible && !mySaveInKIV)
            {
                if (!EndDocumentEdit())
                {
                    e.Cancel = true;
                    return;
                }

                // Yes saves and cancels the close if Save returns false. No closes without saving.
                // Any other answer, such as Cancel, keeps the form open.
                if (myStockTransfer.IsModified())
                {
                    Activate();
                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                    if (result == DialogResult.Yes)
                    {
                        e.Cancel = !Save(SaveDocumentAction.No);
                    }
                    else
                        e.Cancel = (result != DialogResult.No);
                }
            }

            // The OnFormClosed hooks and Cleanup run only when the close will proceed, so a
            // cancelled close keeps the document and its resources alive.
            if (!e.Cancel)
            {
                // Closed
                FormClosedEventArgs evtArgsClosed = new FormClosedEventArgs(this, myStockTransfer);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { evtArgsClosed.GetType() }, new object[] { evtArgsClosed });
                myStockTransfer.ScriptObject.RunMethod("OnFormClosed", new Type[] { evtArgsClosed.GetType() }, new object[] { evtArgsClosed });

                CYDETOR.TelroNex.Stock.StockTransfer.FormClosedEventArgs e2 = new CYDETOR.TelroNex.Stock.StockTransfer.FormClosedEventArgs(myStockTransfer, panelHeader, myGridControl, tabControl1);
                myStockTransfer.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });
                Cleanup();
            }
        }

        /// <summary>
        /// The timers are stopped first. Local settings are saved and the temp document removed
        /// only while the form is visible, and the temp document is left in place when mySaveInKIV
        /// is set or the document is in View mode.
        /// </summary>
        private void Cleanup()
        {
            timer1.Enabled = false;
            timer2.Enabled = false;

            if (Visible)
            {
                SaveLocalSetting();

                if (!mySaveInKIV && myStockTransfer.Action != StockTransferAction.View)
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
            }

            if (myStockTransfer != null)
            {
                // The document's delegates are unlinked and the document is prepared for disposal
                // before the field is cleared. The grid data source and the control bindings are
                // then detached from it.
                UnlinkDelegate();
                myStockTransfer.PrepareForDispose();
                myStockTransfer = null;
            }
            myGridControl.DataSource = null;
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(Controls);
            if (myMasterRecordUndo != null)
            {
                // Each undo object's CanUndoChanged handler is detached before the object is
                // disposed, and the field is set to null.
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
            if (timer1 != null)
                timer1.Dispose();
            if (timer2 != null)
                timer2.Dispose();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        private void chkedtNextRecord_CheckedChanged(object sender, System.EventArgs e)
        {
            SaveLocalSetting();
        }

        /// <summary>
        /// Ctrl+1 and the Ctrl+Shift tab shortcuts are checked before the document mode, so they
        /// work in both View and edit modes. Edit mode handles the entry keys. View mode maps F2,
        /// F8, F7 and Delete to Edit, Preview, Print and Delete, each only while its button is
        /// enabled.
        /// </summary>
        private void FormStockTransferEntry_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (myStockTransfer == null)
                return;

            if (e.Control && e.KeyCode == Keys.D1 && sbtnShowInstantInfo.Visible && sbtnShowInstantInfo.Enabled)
            {
                sbtnShowInstantInfo.PerformClick();
                e.Handled = true;
            }
            else if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageMain)
                        this.tabControl1.SelectedTabPage = this.tabPageMain;
                    myGridControl.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.H)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageMoreHeader)
                        this.tabControl1.SelectedTabPage = this.tabPageMoreHeader;
                    this.mruEdtRemark1.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.E)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageExternalLink)
                        this.tabControl1.SelectedTabPage = this.tabPageExternalLink;
                    this.externalLinkBox1.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageNote)
                        this.tabControl1.SelectedTabPage = this.tabPageNote;
                    this.memoEdtNote.Focus();
                    e.Handled = true;
                }
            }
            else if (myStockTransfer.Action != StockTransferAction.View)
            {
                // In edit mode, the plain function keys fire their buttons with PerformClick, so
                // each button's own click logic runs. F9 and F12 act only while their buttons are
                // enabled.
                if (e.KeyCode == Keys.Insert && !e.Shift && !e.Control && !e.Alt)
                {
                    this.AddNewDetail();
                    this.myGridControl.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F3 && !e.Shift && !e.Control && !e.Alt)
                {
                    this.sbtnSave.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F8 && !e.Shift && !e.Control && !e.Alt)
                {
                    this.sbtnSavePreview.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F7 && !e.Shift && !e.Control && !e.Alt)
                {
                    this.sbtnSavePrint.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F9 && !e.Shift && !e.Control && !e.Alt && sbtnItemSearch.Enabled)
                {
                    sbtnItemSearch.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F12 && !e.Shift && !e.Control && !e.Alt && sbtnRangeSet.Enabled)
                {
                    sbtnRangeSet.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F6 && !e.Shift && !e.Control && !e.Alt)
                {
                    Control c = this.ActiveControl;
                    while (c != null && !(c is DevExpress.XtraTab.XtraTabPage))
                    {
                        c = c.Parent;
                    }
                    if (c == null)
                    {
                        if (this.tabControl1.SelectedTabPage == this.tabPageMain)
                        {
                            if (myGridControl.CanFocus)
                                myGridControl.Focus();
                        }
                        else if (this.tabControl1.SelectedTabPage == this.tabPageMoreHeader)
                        {
                            if (mruEdtRemark1.CanFocus)
                                mruEdtRemark1.Focus();
                        }
                        else if (this.tabControl1.SelectedTabPage == this.tabPageExternalLink)
                        {
                            if (externalLinkBox1.CanFocus)
                                externalLinkBox1.Focus();
                        }
                        else if (memoEdtNote.CanFocus)
                            memoEdtNote.Focus();
                    }
                    else if (mruEdtDescription.CanFocus)
                        this.mruEdtDescription.Focus();
                }
                else if (e.Control && e.Alt)
                {
                    if (e.KeyCode == Keys.A)
                    {
                        gridViewStockDetail.SelectAll();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        if (this.sbtnUp.Enabled)
                        {
                            sbtnUp.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (this.sbtnDown.Enabled)
                        {
                            sbtnDown.PerformClick();
                            e.Handled = true;
                        }
                    }
                }
                else if (e.Control)
                {
                    if (e.KeyCode == Keys.Delete && sbtnDeleteDTL.Enabled)
                    {
                        sbtnDeleteDTL.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Insert)
                    {
                        InsertDetailBefore();
                        this.myGridControl.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Z && sbtnUndo.Enabled)
                    {
                        sbtnUndo.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F)
                    {
                        // Ctrl+F opens the further-description editor by calling its button
                        // handler directly, with null event arguments.
                        repositoryItemButtonEditFurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                    }
                }
            }
            else
            {
                if (e.KeyCode == Keys.F2 && this.sbtnEdit.Enabled)
                {
                    sbtnEdit.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F8 && btnPreview.Enabled)
                {
                    btnPreview.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F7 && btnPrint.Enabled)
                {
                    btnPrint.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Delete && sbtnDelete.Enabled)
                {
                    sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Skipped while mySkipExecuteFormActivated is set. After an earlier deactivation the
        /// lookup editors are refreshed; otherwise the first control is focused.
        /// </summary>
        private void FormStockTransferEntry_Activated(object sender, System.EventArgs e)
        {
            if (mySkipExecuteFormActivated)
                return;

            SetUseLookupEditToInputItemCode();
            if (myHasDeactivated)
                RefreshLookupEdit();
            else
                FocusFirstControl();
        }

        /// <summary>
        /// For the five listed columns, the cell shows the row's stored value as a string rather
        /// than the editor's formatted text. For example, the ItemCode cell shows the code itself,
        /// and a DBNull value shows as empty text.
        /// </summary>
        private void gridViewStockDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow row = gridViewStockDetail.GetDataRow(e.RowHandle);
            if (row != null)
            {
                foreach (string colName in new string[] { "ItemCode", "UOM", "ProjNo", "DeptNo", "BatchNo" })
                {
                    if (e.Column.FieldName == colName)
                    {
                        e.DisplayText = row[colName].ToString();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A single button both cancels and uncancels. The confirmation text depends on the current
        /// Cancelled state. STK_XFER_CANCEL is required in both directions, and
        /// STK_XFER_PRINTED_CANCEL as well for a printed document when the policy is on.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_CANCEL", this))
                return;

            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockTransfer.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.CancelPrintedDocWarning)))
                return;

            string message;
            if (myStockTransfer.Cancelled)
                message = Localizer.GetString(StockTransferStringId.ConfirmMessage_UncancelStockTransferAction, myStockTransfer.DocNo);
            else
                message = Localizer.GetString(StockTransferStringId.ConfirmMessage_CancelStockTransferAction, myStockTransfer.DocNo);

            if (AppMessage.ShowConfirmMessage(message))
            {
                DisableAutoSave();
                try
                {
                    // Cancelled is read again after confirmation to pick the action. Each action
                    // is logged to the activity stream with the login user and the document
                    // number, and SetControlState then refreshes the form.
                    if (myStockTransfer.Cancelled)
                    {
                        myStockTransfer.UncancelDocument(myUserAuthentication.LoginUserID);
                        TelroNex.ActivityStream.Activity.Log(myDBSetting, "ST", myStockTransfer.DocKey, 0, Localizer.GetString(StockTransferString.UncancelStockTransfer, myUserAuthentication.LoginUserID, myStockTransfer.DocNo));
                    }
                    else
                    {
                        myStockTransfer.CancelDocument(myUserAuthentication.LoginUserID);
                        TelroNex.ActivityStream.Activity.Log(myDBSetting, "ST", myStockTransfer.DocKey, 0, Localizer.GetString(StockTransferString.CancelStockTransfer, myUserAuthentication.LoginUserID, myStockTransfer.DocNo));
                    }
                    SetControlState();
                }
                catch (DBConcurrencyException)
                {
                    // A concurrency conflict on cancel or uncancel is handled the same way as in
                    // Save, and auto-save is re-enabled in finally.
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "XFER", myStockTransfer.DocKey);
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
    }
}
