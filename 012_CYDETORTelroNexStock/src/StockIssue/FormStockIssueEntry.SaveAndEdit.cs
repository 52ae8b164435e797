/*
 * Runs the save, print, edit, delete, cancel and close flows of a stock issue entry form, plus its
 * keyboard shortcuts and item search. Save validates and writes the document, then hands off to
 * PrintPreviewAfterSave. That method uses CheckPrintedDocument, as do the edit, delete and cancel
 * handlers, to ask for an extra right when a document has already been printed. Every flow works
 * on the shared myStockIssue and turns auto-save off around database writes. At fixed points each
 * flow calls the same hook names on the form script and the document script. Closing may call
 * Save, runs the closed hooks and then Cleanup, which releases the document and sets myStockIssue
 * to null; handlers that may run afterwards check for null first.
 */
#region Using Directives

using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock.ItemGroup;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Stock.StockUOMConversion;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.WinForms;
using Convert = CYDETOR.Data.Convert;

#endregion

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    /// <summary>
    /// FormStockIssueEntry
    /// </summary>
    public partial class FormStockIssueEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Private Functions

        /// <summary>
        /// Returns true only when the try block finishes without an exception; returns false when
        /// there is no document, it is in View mode, IsAutoSaveDisabled reports true, the pending
        /// edit cannot be ended, a validation step rejects it, or a concurrency or application
        /// error is caught.
        /// </summary>
        private bool Save(SaveDocumentAction saveAction)
        {
            if (myStockIssue == null) return false;
            if (myStockIssue.Action == StockIssueAction.View) return false;
            if (IsAutoSaveDisabled()) return false;
            if (!EndDocumentEdit()) return false;
            // Lets queued window messages run after the edit is committed and before any
            // validation reads the data.
            System.Windows.Forms.Application.DoEvents();
            Boolean result = false;

            // Auto-save stays off for the whole save; the finally block turns it back on, and that
            // includes the early returns inside the try block.
            DisableAutoSave();
            // While myIsBeforeStartDate is set, the serial-number mismatch handler is detached for
            // this save, so FormSerialNumberNotMatch is not called if the document raises that
            // event. The finally block attaches it again.
            if (myIsBeforeStartDate)
            {
                myStockIssue.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(
                    FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            }
            try
            {
                // The same args instance goes first to the form script and then to the document
                // script, so the document script sees any change the form script made.
                FormBeforeSaveEventArgs args = new FormBeforeSaveEventArgs(this, myStockIssue);
                myScriptObject.RunMethod("BeforeSave", new Type[] {args.GetType()}, new object[] {args});
                myStockIssue.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
                // Validation and the database write happen only for a modified document; an
                // unmodified one goes straight to the print step and still returns true.
                if (myStockIssue.IsModified())
                {
                    // Remove the last empty row
                    if (gridViewStockDetail.RowCount > 0)
                    {
                        // Takes the last row handle in the grid; a row with no item code, an empty
                        // description and a zero SubTotal counts as the blank entry row and is
                        // deleted so it is not saved. For example, a row with ItemCode null,
                        // Description "" and SubTotal 0 is removed, while the same row with
                        // Description "Note" is kept.
                        DataRow lastRow = gridViewStockDetail.GetDataRow(gridViewStockDetail.RowCount - 1);
                        if ((lastRow != null) && (lastRow["ItemCode"] == DBNull.Value) &&
                             (lastRow["Description"].ToString().Length == 0) &&
                             (Convert.ToDecimal(lastRow["SubTotal"]) == 0m))
                        {
                            lastRow.Delete();
                        }
                    }


                    // Checks required user-defined fields on the master table ("ISS") and the
                    // detail table ("ISSDTL") against the valid detail rows only; on failure it
                    // returns false without saving.
                    if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myStockIssue.DataTableMaster, myStockIssue.DataTableDetail, "ISS", "ISSDTL", tabControl1, myStockIssue.GetValidDetailRows(), gridViewStockDetail)) return false;  // Custom UDF checking 24-May-2013

                    // Counted after the blank row is removed, so a document holding only that row
                    // comes here as empty, and the user must confirm saving it with no items.
                    if (gridViewStockDetail.RowCount == 0)
                    {
                        if (!AppMessage.ShowConfirmMessage(
                            this,
                            Localizer.GetString(StockIssueStringId.Code_Confirm),
                            Localizer.GetString(StockIssueStringId.ConfirmMessage_NoDetailItemWasSpecified)))
                            return false;
                    }

                    // Stops the save when the batch check on the detail table fails.
                    if (!ItemBatchHelper.CheckEmptyItemBatch(
                        myDBSetting,
                        myStockIssue.DataTableDetail))
                        return false;

                    // Runs before the backorder check and the save, so both work on detail rows
                    // that have already been converted.
                    CheckAndPerformUOMConversion();

                    // Check for backorder
                    ItemController itController = ItemController.Create(myDBSetting);
                    // A document script handling OnValidateItemQty can set Handled to skip the
                    // built-in backorder check below.
                    StockIssueValidateItemQtyEventArgs itemQtyArgs = new StockIssueValidateItemQtyEventArgs(myStockIssue);
                    myStockIssue.ScriptObject.RunMethod("OnValidateItemQty",
                        new Type[] { itemQtyArgs.GetType() },
                        new object[] { itemQtyArgs });

                    // The built-in check gets the master and detail tables and the document type
                    // "SI"; a false result stops the save.
                    if ((!itemQtyArgs.Handled) && (!itController.ValidateBackorderQuantity(myStockIssue.DataTableMaster, myStockIssue.DataTableDetail, "SI")))
                        return false;

                    myStockIssue.Save(); // Save the document before printing otherwise DocNo will be empty
                    // Reached only after a successful save, so the MRU lists are updated only for
                    // data that was stored.
                    SaveMRUHelper();
                }

                // Runs for unmodified documents too, so Save with a preview or print action also
                // prints a document that has no changes.
                if (saveAction != SaveDocumentAction.NoPreviewOrPrint)
                {
                    PrintPreviewAfterSave(saveAction);
                }

                result = true;
            }
            catch (DBConcurrencyException)
            {
                // Passes the table name "ISS" and the document key to the shared concurrency
                // handler; result stays false.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "ISS", myStockIssue.DocKey);
            }
            catch (AppException appEx)
            {
                // Shows the application error to the user; result stays false and the form stays
                // open for correction.
                AppMessage.ShowErrorMessage(this, appEx.Message);
            }
            finally
            {
                if (myIsBeforeStartDate)
                {
                    myStockIssue.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(
                        FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
                }
                EnableAutoSave();
            }

            return result;
        }

        /// <summary>
        /// Builds one ReportInfo with the localized title holding the DocNo, the print and export
        /// right codes, document type "SI", the print-count table "ISS" and the email/fax data.
        /// PreviewOnly and Print each check rights before reaching ReportTool. Any other action
        /// does nothing.
        /// </summary>
        private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockIssueString.StockIssue,
                    myStockIssue.DocNo), "STK_ISS_DOC_REPORT_PRINT", "STK_ISS_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "SI";
            reportInfo.DocKey = myStockIssue.DocKey;
            reportInfo.UpdatePrintCountTableName = "ISS";
            reportInfo.EmailAndFaxInfo = StockIssueCommand.GetEmailAndFaxInfo(myStockIssue.DocKey, myDBSetting);
            if (saveAction == SaveDocumentAction.PreviewOnly)
            {
                // The && short-circuits, so CheckPrintedDocument and any prompt it shows run only
                // after the user has the base preview right.
                if (myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PREVIEW", this) &&
                    this.CheckPrintedDocument(saveAction))
                {
                    // These handlers are attached only on the preview path; the direct print call
                    // below gets the same reportInfo without them.
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                    BeforePreviewDocumentEventArgs args =
                        new BeforePreviewDocumentEventArgs(
                        reportInfo.EmailAndFaxInfo,
                        reportInfo.DocKey,

                        myDBSetting);
                    // Form script first, then document script, on the same args; either can clear
                    // AllowPreview to stop the preview.
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    myStockIssue.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    // Keeps the hook args on the report info so they go with it into ReportTool.
                    reportInfo.Tag = args;
                    if (args.AllowPreview)
                    {
                        ReportTool.PreviewReport("Stock Issue Document", myStockIssue.Command.GetReportDataSource(myStockIssue.DocKey), myDBSetting, true, true, myStockIssue.Command.ReportOption, reportInfo);
                    }
                }
            }
            else if (saveAction == SaveDocumentAction.Print)
            {
                // Printing skips the BeforePreviewDocument hooks and needs the print right plus
                // the printed-document check.
                if (myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PRINT", this) &&
                    this.CheckPrintedDocument(saveAction))
                {
                    ReportTool.PrintReport("Stock Issue Document", myStockIssue.Command.GetReportDataSource(myStockIssue.DocKey), myDBSetting, true, myStockIssue.Command.ReportOption, reportInfo);
                }
            }
        }

        /// <summary>
        /// Returns true unless the printed-document option is on, PrintCount is above zero and the
        /// user lacks the matching right. PreviewOnly checks the printed-preview right and any
        /// other action checks the printed-print right. For example, PrintCount 0 returns true with
        /// no check at all.
        /// </summary>
        private bool CheckPrintedDocument(SaveDocumentAction saveAction)
        {
            // Check if this document has been printed before
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myStockIssue.PrintCount > 0)
            {
                if (saveAction == SaveDocumentAction.PreviewOnly)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PREVIEW", this,
                        Localizer.GetString(BaseStringId.PreviewDocumentThatHasBeenPrinted)))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PRINT", this,
                        Localizer.GetString(BaseStringId.PrintDocumentThatHasBeenPrinted)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Runs only when the advanced multi-UOM module is enabled and the detail table has rows,
        /// counting rows marked deleted. The helper is built from document type "SI", the number
        /// format text and the document date.
        /// </summary>
        private void CheckAndPerformUOMConversion()
        {
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable)
            {
                if (myStockIssue.DataTableDetail.Rows.Count > 0)
                {
                    UOMConversionHelper helper = UOMConversionHelper.Create(myDBSetting, "SI", (string)luEdtDocNoFormat.Text, (DateTime)myStockIssue.DocDate);
                    // Works on a copy, so adding the Rate column leaves the document's own detail
                    // table unchanged.
                    DataTable detailTable = myStockIssue.DataTableDetail.Copy();

                    detailTable.Columns.Add("Rate", typeof(Decimal));

                    StockHelper stockHelper = StockHelper.Create(myDBSetting);
                    foreach (DataRow detail in detailTable.Rows)
                    {
                        // Rows marked deleted are skipped, because reading the current values of a
                        // deleted DataRow throws.
                        if( detail.RowState != DataRowState.Deleted){ 
                            // Each row gets the conversion rate for its item code and UOM before
                            // the copied table goes to ApplyUOMConversion with the document key
                            // and number.
                            detail["Rate"] = stockHelper.GetItemUOMRate(
                                detail["ItemCode"].ToString(),
                                detail["UOM"].ToString());
                        }
                    }
                    helper.ApplyUOMConversion(
                        detailTable,
                        myStockIssue.DocKey, (string)myStockIssue.DocNo);
                }
            }
        }

        /// <summary>
        /// Closes only when the pending edit can be ended; the Closing handler then decides whether
        /// to ask about unsaved changes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!EndDocumentEdit())
                return;

            Close();
        }

        /// <summary>
        /// Needs the edit right, and also the printed-edit right when the printed-document option
        /// is on and PrintCount is above zero. Edit mode starts and is logged in the activity
        /// stream; on an application error the message is shown and the form's controls keep their
        /// current state.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_EDIT", this)) return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myStockIssue.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_EDIT", this,
                    Localizer.GetString(BaseStringId.EditDocumentThatHasBeenPrinted))) return;
            }

            try
            {
                myStockIssue.Edit();
                ActivityStream.Activity.Log(myDBSetting, "SI", myStockIssue.DocKey, 0, Localizer.GetString(StockIssueString.EditedStockIssue, myUserAuthentication.LoginUserID, myStockIssue.DocNo.ToString()), "");
            }
            catch (AppException appEx)
            {
                AppMessage.ShowErrorMessage(this, appEx.Message);
                return;
            }

            // Control state is refreshed before the edit-mode hooks run, so scripts see the
            // controls as they are in edit mode.
            SetControlState();
            SwitchToEditMode();

        }

        /// <summary>
        /// Calls OnSwitchToEditMode three times: on the form script and the document script with
        /// (form, document) args, then on the document script again with an (object, args)
        /// signature whose args also carry the header panel, grid and tab control.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myStockIssue != null)
            {
                FormEventArgs args = new FormEventArgs(this, myStockIssue);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { args.GetType() }, new object[] { args });
                myStockIssue.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { args.GetType() }, new object[] { args });

                Stock.StockIssue.FormEventArgs redefinedArgs =
                    new CYDETOR.TelroNex.Stock.StockIssue.FormEventArgs(myStockIssue, panelHeader, myGridControl, tabControl1);
                myStockIssue.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), 
                    redefinedArgs.GetType() }, new object[] { this, redefinedArgs });
            }
        }

        private void DeleteSelectedRows()
        {
            // The delete, move-up and move-down actions each wrap one grid helper call; their
            // buttons run them through ExecuteWithPauseUndo as a MethodInvoker.
            GridViewUtils.DeleteSelectedRows(gridViewStockDetail);
        }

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
            ExecuteWithPauseUndo(new MethodInvoker(MoveUp));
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
        /// Needs the delete right, and also the printed-delete right when the option is on and the
        /// document has been printed. The user must confirm before auto-save is turned off and the
        /// delete runs.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DELETE", this)) return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myStockIssue.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_DELETE", this,
                    Localizer.GetString(BaseStringId.DeleteDocumentThatHasBeenPrinted))) return;
            }

            if (AppMessage.ShowConfirmMessage(
                Localizer.GetString(StockIssueStringId.ConfirmMessage_DeleteStockIssue, myStockIssue.DocNo)))
            {
                DisableAutoSave();
                try
                {
                    Convert.ToInt64(myStockIssue.DataTableMaster.Rows[0]["DocKey"]);
                    myStockIssue.Delete();
                    AppMessage.ShowMessage(this,
                        Localizer.GetString(StockIssueStringId.ShowMessage_DeleteSuccessfully));
                    // Closing happens inside the try block, so the Closing handler and Cleanup run
                    // before the finally block turns auto-save back on.
                    Close();
                }
                catch (DBConcurrencyException)
                {
                    // The delete-specific concurrency handler takes no table or key, unlike the
                    // one used by save and cancel.
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
                catch (AppException appEx)
                {
                    AppMessage.ShowErrorMessage(this, appEx.Message);
                }
                finally
                {
                    EnableAutoSave();
                }
            }
        }

        /// <summary>
        /// Asks about unsaved changes only when the document is not in View mode, the form is
        /// visible and mySaveInKIV is not set; the closed hooks and Cleanup run only if the close
        /// is not cancelled.
        /// </summary>
        private void FormStockIssueEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myStockIssue == null) return;

            if ((myStockIssue.Action != StockIssueAction.View) && (this.Visible) && (!mySaveInKIV))
            {
                // When the pending cell edit cannot end, the close is cancelled and the form stays
                // open.
                if (!EndDocumentEdit())
                {
                    e.Cancel = true;
                    return;
                }
                if (myStockIssue.IsModified())
                {
                    // Brings this form to the front before the save prompt appears.
                    this.Activate();
                    DialogResult confirmResult = AppMessage.ShowConfirmSaveChangesMessage();
                    if (confirmResult == DialogResult.Yes)
                    {
                        // Yes saves without preview or print; a failed save cancels the close, so
                        // the user keeps the unsaved data.
                        e.Cancel = !Save(SaveDocumentAction.NoPreviewOrPrint);
                    }
                    else
                    {
                        // No closes without saving; any other answer, such as Cancel, keeps the
                        // form open.
                        e.Cancel = (confirmResult != DialogResult.No);
                    }
                }
            }
            if (!e.Cancel)
            {
                FormClosedEventArgs args = new FormClosedEventArgs(this, myStockIssue);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
                myStockIssue.ScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });

                // Same three-call hook pattern as in SwitchToEditMode, with the closed-event args
                // types.
                Stock.StockIssue.FormClosedEventArgs redefinedArgs =
                    new CYDETOR.TelroNex.Stock.StockIssue.FormClosedEventArgs(myStockIssue, panelHeader, myGridControl, tabControl1);
                myStockIssue.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), 
                    redefinedArgs.GetType() }, new object[] { this, redefinedArgs });
                Cleanup();
            }
        }

        /// <summary>
        /// Stops both timers before myStockIssue is released. When the form is visible it saves
        /// local settings and reads myStockIssue.Action, so it needs a non-null document then; the
        /// Closing handler checks this before calling it.
        /// </summary>
        private void Cleanup()
        {
            timer1.Enabled = false;
            timer2.Enabled = false;

            if (Visible)
            {
                SaveLocalSetting();

                if ((!mySaveInKIV) && (myStockIssue.Action != StockIssueAction.View))
                {
                    try
                    {
                        // Deletes the temporary copy unless the document was kept in KIV or only
                        // viewed; a failure here is only logged, so the rest of the cleanup still
                        // runs.
                        DeleteTempDocument();
                    }
                    catch (Exception ex)
                    {
                        StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                    }
                }
            }

            if (myStockIssue != null)
            {
                // The delegates are unlinked before PrepareForDispose, and the field is then set
                // to null, which the null checks in other handlers rely on.
                UnlinkDelegate();
                myStockIssue.PrepareForDispose();
                myStockIssue = null;
            }

            // Removes the grid data source and all control bindings so nothing stays bound to the
            // released document's tables.
            myGridControl.DataSource = null;
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);

            if (myMasterRecordUndo != null)
            {
                // Each undo object is unsubscribed before it is disposed, and the field is set to
                // null so a second Cleanup skips it.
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
            {
                // The timers are disposed but their fields are not cleared; they were already
                // disabled at the start of this method.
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

        private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the next-record choice as soon as it changes, not only when the form closes.
            SaveLocalSetting();
        }

        #endregion

        #region Keyboard shortcuts

        /// <summary>
        /// Ctrl+1 and the Ctrl+Shift tab jumps work in any mode. Other keys depend on the document
        /// action: edit keys apply when it is not View, and F2, F7, F8 and Delete apply in View
        /// mode. Any Ctrl+Shift combination goes to the first branch only, so in edit mode
        /// Ctrl+Shift plus another key does nothing.
        /// </summary>
        private void FormStockIssueEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (myStockIssue == null) return;

            // Clicks the instant-info button only when it is visible and enabled; otherwise the
            // key falls through to the checks below.
            if (e.Control && e.KeyCode == Keys.D1)
            {
                if (sbtnShowInstantInfo.Visible && sbtnShowInstantInfo.Enabled)
                {
                    sbtnShowInstantInfo.PerformClick();
                    e.Handled = true;
                    return;
                }
            }

            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M) // Ctrl+shift+M
                {
                    // Each Ctrl+Shift key selects its tab page when it is not already selected and
                    // puts focus on that page's main control.
                    if (tabControl1.SelectedTabPage != tabPageMain)
                        tabControl1.SelectedTabPage = tabPageMain;
                    myGridControl.Focus();
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.H) // Ctrl+shift+H
                {
                    if (tabControl1.SelectedTabPage != tabPageMoreHeader)
                        tabControl1.SelectedTabPage = tabPageMoreHeader;
                    mruEdtRemark1.Focus();
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.E) // Ctrl+shift+E
                {
                    if (tabControl1.SelectedTabPage != tabPageExternalLink)
                        tabControl1.SelectedTabPage = tabPageExternalLink;
                    externalLinkBox1.Focus();
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.N) // Ctrl+shift+N
                {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                        tabControl1.SelectedTabPage = tabPageNote;
                    memoEdtNote.Focus();
                    e.Handled = true;
                    return;
                }
            }
            else if (myStockIssue.Action != StockIssueAction.View)
            {
                // These shortcuts need no modifier at all; the same keys with Shift, Ctrl or Alt
                // reach the branches further down.
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        AddNewDetail();
                        myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F3)
                    {
                        // F3, F8 and F7 click the Save, Save-and-Preview and Save-and-Print
                        // buttons, so they take the same paths as mouse clicks.
                        sbtnSave.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F8)
                    {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F7)
                    {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F9)
                    {
                        if (sbtnItemSearch.Enabled)
                        {
                            sbtnItemSearch.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    if (e.KeyCode == Keys.F12)
                    {
                        if (sbtnRangeSet.Enabled)
                        {
                            sbtnRangeSet.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    if (e.KeyCode == Keys.F6)
                    {
                        // Walks up from the focused control to the nearest XtraTabPage to find out
                        // whether focus is inside a tab page.
                        Control parentTabPage = ActiveControl;
                        while ((parentTabPage != null) && !(parentTabPage is XtraTabPage))
                        {
                            parentTabPage = parentTabPage.Parent;
                        }
                        // When focus is outside every tab page, F6 moves it into the selected
                        // page: the grid on the main page, remark 1 on the more-header page, the
                        // link box on the external-link page, and the note memo on any other page.
                        // From inside a page, F6 moves focus to the description field. F6 never
                        // sets Handled.
                        if (parentTabPage == null)
                        {
                            if (tabControl1.SelectedTabPage == tabPageMain)
                            {
                                if (myGridControl.CanFocus)
                                {  
                                    myGridControl.Focus();  
                                    return;   
                                }
                            }
                            else if (tabControl1.SelectedTabPage == tabPageMoreHeader)
                            {
                                if (mruEdtRemark1.CanFocus)
                                {
                                    mruEdtRemark1.Focus();
                                    return;
                                }
                            }
                            else if( tabControl1.SelectedTabPage == tabPageExternalLink)
                            {
                                if (externalLinkBox1.CanFocus)
                                {
                                    externalLinkBox1.Focus();
                                    return;
                                }
                            }
                            else if (memoEdtNote.CanFocus)
                            {
                                memoEdtNote.Focus();
                                return;
                            }                               
                            }
                        else
                        {
                            if (mruEdtDescription.CanFocus)
                            {
                                mruEdtDescription.Focus();
                                return;
                            }
                        }
                    }
                }
                else if (e.Control && e.Alt)
                {
                    if (e.KeyCode == Keys.A)
                    {
                        // Selects every detail row and focuses the grid so the next keys act on
                        // the selection.
                        gridViewStockDetail.SelectAll();
                        myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                }
                else if( e.Alt && e.Shift )
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        if (sbtnUp.Enabled)
                        {
                            sbtnUp.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (sbtnDown.Enabled)
                        {
                            sbtnDown.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else if (e.Control)
                {
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (sbtnDeleteDTL.Enabled)
                        {
                            sbtnDeleteDTL.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Insert)
                    {
                        InsertDetailBefore();
                        myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.Z)
                    {
                        if (sbtnUndo.Enabled)
                        {
                            sbtnUndo.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.F)
                    {
                        // Reuses the further-description button handler directly, with null event
                        // args.
                        repositoryItemButtonEditFurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                        return;
                    }
                }
            }
            else if (myStockIssue.Action == StockIssueAction.View)
            {
                if (e.KeyCode == Keys.F2)
                {
                    if (sbtnEdit.Enabled)
                    {
                        sbtnEdit.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
                if (e.KeyCode == Keys.F8)
                {
                    if (btnPreview.Enabled)
                    {
                        btnPreview.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
                if (e.KeyCode == Keys.F7)
                {
                    if (btnPrint.Enabled)
                    {
                        btnPrint.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
                if (e.KeyCode == Keys.Delete)
                {
                    if (sbtnDelete.Enabled)
                    {
                        sbtnDelete.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        #endregion

        private void FormStockIssueEntry_Activated(object sender, EventArgs e)
        {
            // When mySkipExecuteFormActivated is set, activation does nothing at all.
            if (mySkipExecuteFormActivated)
                return;

            SetUseLookupEditToInputItemCode();

            // After the form has been deactivated once, activation refreshes the lookup editors;
            // before that it only focuses the first control.
            if (myHasDeactivated)
            {
                RefreshLookupEdit();
            }
            else
            {
                FocusFirstControl();
            }
        }

        /// <summary>
        /// For the six code columns, the cell shows the stored value as text in place of the
        /// editor's display text. For example, an ItemCode of "A100" is drawn as "A100", and a null
        /// code is drawn as empty. Rows with no DataRow and all other columns are left unchanged.
        /// </summary>
        private void gridViewStockDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow dataRow = gridViewStockDetail.GetDataRow(e.RowHandle);
            if (dataRow != null)
            {
                foreach (string fieldName in new string[] { 
                "ItemCode", "UOM", "Location", "ProjNo", "DeptNo",
                "BatchNo" 
            })
                {
                    if (e.Column.FieldName == fieldName)
                    {
                        e.DisplayText = (dataRow[fieldName].ToString());
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles between cancelled and uncancelled. It needs the cancel right, plus the
        /// printed-cancel right when the option is on and PrintCount is above zero. The
        /// confirmation text matches the direction of the toggle.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_CANCEL", this)) return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myStockIssue.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_CANCEL", this,
                    Localizer.GetString(BaseStringId.CancelDocumentThatHasBeenPrinted))) return;
            }

            string confirmMessage;

            if (myStockIssue.Cancelled)
            {
                confirmMessage = Localizer.GetString(StockIssueStringId.ConfirmMessage_UncancelStockIssueAction, myStockIssue.DocNo);
            }
            else
            {
                confirmMessage = Localizer.GetString(StockIssueStringId.ConfirmMessage_CancelStockIssueAction, myStockIssue.DocNo);
            }

            if (AppMessage.ShowConfirmMessage(confirmMessage))
            {
                DisableAutoSave();
                try
                {
                    // The Cancelled flag is read again after confirmation to choose the call and
                    // the activity log entry; SetControlState runs only when that call succeeds.
                    if (myStockIssue.Cancelled)
                    {
                        myStockIssue.UncancelDocument(myUserAuthentication.LoginUserID);
                        ActivityStream.Activity.Log(myDBSetting, "SI", myStockIssue.DocKey, 0, Localizer.GetString(StockIssueString.UncancelStockIssue, myUserAuthentication.LoginUserID, myStockIssue.DocNo.ToString()), "");
                    }
                    else
                    {
                        myStockIssue.CancelDocument(myUserAuthentication.LoginUserID);
                        ActivityStream.Activity.Log(myDBSetting, "SI", myStockIssue.DocKey, 0, Localizer.GetString(StockIssueString.CancelStockIssue, myUserAuthentication.LoginUserID, myStockIssue.DocNo.ToString()), "");
                    }
                    SetControlState();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "ISS", myStockIssue.DocKey);
                }
                catch (AppException appEx)
                {
                    AppMessage.ShowErrorMessage(this, appEx.Message);
                }
                finally
                {
                    EnableAutoSave();
                }
            }
        }

        /// <summary>
        /// Stops timer2 while the search dialog is open and restarts it afterwards, whatever the
        /// dialog result. The search form is created once, reused on later calls and disposed in
        /// Cleanup.
        /// </summary>
        private void ItemSearch()
        {
            timer2.Stop();

            if (myFormItemSearch == null)
            {
                myFormItemSearch = new FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.Find);
            }

            myFormItemSearch.ShowDialog(this);
            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                // Keeps the Seq of the last added row; -1 means the result list was empty, and
                // then no row is selected.
                int seq = -1;
                gridViewStockDetail.BeginUpdate();
                // The grid update and detail loading are ended in the finally block, so an
                // exception while adding rows does not leave either one open.
                myStockIssue.BeginLoadDetailData();
                try
                {
                    foreach (StockItemListElement itemListElement in myFormItemSearch.ResultList)
                    {
                        StockIssueDetail detail = myStockIssue.AddDetail();
                        detail.ItemCode = Convert.ToDBString(itemListElement.ItemCode);
                        detail.UOM = Convert.ToDBString(itemListElement.UOM);
                        // Description, further description and cost are copied only when the
                        // search result is not DBNull, so the new detail keeps its defaults
                        // otherwise.
                        if (itemListElement.Description != DBNull.Value)
                            detail.Description = (DBString)itemListElement.Description.ToString();
                        if (itemListElement.FurtherDescription != DBNull.Value)
                            detail.FurtherDescription = (DBString)itemListElement.FurtherDescription.ToString();
                        if( itemListElement.Cost != DBNull.Value)
                            detail.UnitCost=itemListElement.Cost;
                        // Every added row gets the logged-in user's main location.
                        detail.Location = myUserAuthentication.MainLocation;

                        StockIssueRecalculateDetailEventArgs redefinedArgs =
                            new StockIssueRecalculateDetailEventArgs(myDBSetting, detail.Row);
                        // Runs the document script's OnRecalculateDetail for each new row, because
                        // these rows are added in code rather than typed into the grid.
                        myStockIssue.ScriptObject.RunMethod("OnRecalculateDetail",
                            new Type[] { redefinedArgs.GetType() },
                            new object[] { redefinedArgs });
                        seq = detail.Seq;
                    }
                }
                finally
                {
                    myStockIssue.EndLoadDetailData();
                    gridViewStockDetail.EndUpdate();
                }

                if (seq > -1)
                {
                    GridViewUtils.SelectRowBySeq(gridViewStockDetail, seq);
                }
            }
            timer2.Start();
        }
    }
}
