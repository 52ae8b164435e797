/*
 * Saves, prints, edits, deletes, cancels and closes a stock adjustment document in its entry form,
 * and handles the form's keyboard shortcuts, grid display and item search. Save runs script
 * BeforeSave hooks, then validates the detail rows only when the document is modified, then stores
 * it and can hand off to PrintPreviewAfterSave, which calls CheckPrintedDocument. The edit, delete
 * and cancel buttons all check a base access right first, then a second "printed" right when the
 * document has been printed and the system option asks for it. Save, delete and cancel wrap their
 * work in DisableAutoSave and EnableAutoSave. Closing may call Save and then runs Cleanup, which
 * releases the document, undo trackers, timers and search form, so nothing in the form should
 * touch myStockAdjustment after Cleanup.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;

using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Stock.Location;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using CYDETOR.TelroNex.Inquiry;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    public partial class FormStockAdjustmentEntry : XtraForm
    {
        /// <summary>
        /// Returns true only when the document was stored. It returns false when there is no
        /// document, when it is in View mode, when auto-save is disabled, when the pending edit
        /// cannot be ended, when a validation fails or the user declines, or when a concurrency or
        /// application error is caught and reported. Exceptions of other types still run the
        /// finally block and then propagate to the caller.
        /// </summary>
        private bool Save(SaveDocumentAction saveAction)
        {
            if (myStockAdjustment == null)
            {
                return false;
            }

            if (myStockAdjustment.Action == StockAdjustmentAction.View)
            {
                return false;
            }

            if (IsAutoSaveDisabled())
            {
                return false;
            }

            if (!EndDocumentEdit())
            {
                return false;
            }
            // Lets pending UI messages run before timing and saving start, so edits just committed
            // by EndDocumentEdit are reflected in the grid.
            System.Windows.Forms.Application.DoEvents();
            myProfiler.Start();
            bool result = false;
            // Auto-save stays off for the whole save. The finally block turns it back on on every
            // path, including the early returns inside the try.
            DisableAutoSave();

            // While myIsBeforeStartDate is set, the serial-number mismatch prompt is detached for
            // this save and re-attached in the finally block. Both places read the same flag, so
            // each detach is paired with an attach.
            if (myIsBeforeStartDate)
            {
                myStockAdjustment.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            }

            try
            {
                // The same event args object goes first to the form's script and then to the
                // document's script, so both can see and change the same values before anything is
                // validated.
                FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, myStockAdjustment);
                myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                myStockAdjustment.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

                // The detail checks below run only for modified documents. An unmodified document
                // goes straight to Save, so the print or preview step can still follow.
                if (myStockAdjustment.IsModified())
                {
                    if (gridViewStockDetail.RowCount > 0)
                    {
                        // Only the last grid row is checked. A row with no item code, an empty
                        // description and a zero subtotal is dropped, so a blank row left at the
                        // end of the grid is not saved or validated. Blank rows higher up are
                        // kept.
                        DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.RowCount - 1);
                        if (dr != null)
                        {
                            if (dr["ItemCode"] == DBNull.Value
                                && dr["Description"].ToString().Length == 0
                                && CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]) == 0)
                            {
                                dr.Delete();
                            }
                        }
                    }

                    // Checks the user-defined fields that are marked required, on both the master
                    // and the valid detail rows. The tab control and grid view are passed in,
                    // presumably so a failing field can be located for the user.
                    if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myStockAdjustment.DataTableMaster, myStockAdjustment.DataTableDetail, "ADJ", "ADJDTL",
                        tabControl1, myStockAdjustment.GetValidDetailRows(), gridViewStockDetail))
                    {
                        return false;
                    }

                    // An adjustment with no detail rows is allowed, but only after the user
                    // confirms it. For example, after the blank last row above is deleted and
                    // nothing else remains, RowCount is 0 and this prompt appears.
                    if (gridViewStockDetail.RowCount == 0)
                    {
                        if (!AppMessage.ShowConfirmMessage(this,
                            Localizer.GetString(StockAdjustmentStringId.Code_Confirm),
                            Localizer.GetString(StockAdjustmentStringId.ConfirmMessage_NoDetailItemWasSpecified)))
                        {
                            return false;
                        }
                    }

                    // Batch and backorder quantity checks run last. A false result from either
                    // stops the save with nothing stored.
                    if (!ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, myStockAdjustment.DataTableDetail))
                    {
                        return false;
                    }

                    if (!ItemController.Create(myDBSetting).ValidateBackorderQuantityInStockAdjustmentItems(myStockAdjustment.DataTableMaster, myStockAdjustment.DataTableDetail, "SA"))
                    {
                        return false;
                    }
                }

                // The MRU lists are updated only after a successful store, so values typed into a
                // failed save are not remembered.
                myStockAdjustment.Save();
                SaveMRUHelper();

                // None means save only. Preview and Print open the report for the document that
                // was just stored, using its new DocKey and DocNo.
                if (saveAction != SaveDocumentAction.None)
                {
                    PrintPreviewAfterSave(saveAction);
                }

                result = true;
            }
            catch (System.Data.DBConcurrencyException)
            {
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "ADJ", myStockAdjustment.DocKey);
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
            finally
            {
                if (myIsBeforeStartDate)
                {
                    myStockAdjustment.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
                }

                EnableAutoSave();
                myProfiler.Stop(Localizer.GetString(StockAdjustmentStringId.ShowMessage_SaveDocument));
            }

            return result;
        }

        /// <summary>
        /// Builds the report descriptor for the saved document, then previews or prints it. Any
        /// action other than Preview or Print does nothing here. In both branches the base report
        /// right is checked first, and the &amp;&amp; stops before CheckPrintedDocument, so the
        /// printed-document prompt only appears when the base right passes.
        /// </summary>
        private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAdjustmentString.StockAdjustment,
                myStockAdjustment.DocNo), "STK_ADJ_DOC_REPORT_PRINT", "STK_ADJ_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "SA";
            reportInfo.DocKey = myStockAdjustment.DocKey;
            reportInfo.UpdatePrintCountTableName = "ADJ";
            // Email and fax details are looked up by DocKey, so they reflect the row that was just
            // saved.
            reportInfo.EmailAndFaxInfo = StockAdjustmentCommand.GetEmailAndFaxInfo(myStockAdjustment.DocKey, myDBSetting);

            if (saveAction == SaveDocumentAction.Preview)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_DOC_REPORT_PREVIEW", this) && CheckPrintedDocument(saveAction))
                {
                    // The print and export checks are attached to the report info so that printing
                    // or exporting from inside the preview window goes through the same checks.
                    reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                    reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

                    BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                    // The before-preview hooks run in the form script and then in the document
                    // script. Either can clear AllowPreview to stop the preview. The args object
                    // is kept in Tag so it travels with the report info.
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                    myStockAdjustment.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                    reportInfo.Tag = eventArgs;

                    if (eventArgs.AllowPreview)
                    {
                        ReportTool.PreviewReport("Stock Adjustment Document", myStockAdjustment.Command.GetReportDataSource(myStockAdjustment.DocKey),
                                                    myDBSetting, true, true, myStockAdjustment.Command.ReportOption, reportInfo);
                    }
                }
            }
            else if (saveAction == SaveDocumentAction.Print)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_DOC_REPORT_PRINT", this) && CheckPrintedDocument(saveAction))
                {
                    ReportTool.PrintReport("Stock Adjustment Document", myStockAdjustment.Command.GetReportDataSource(myStockAdjustment.DocKey),
                                                myDBSetting, true, myStockAdjustment.Command.ReportOption, reportInfo);
                }
            }
        }

        /// <summary>
        /// Returns true unless three things all hold: the printed-document access right option is
        /// on, the document has been printed at least once, and the user is refused the printed
        /// print or preview right. Print asks for the print right with a print reason. Every other
        /// action falls into the preview branch. For example, PrintCount 0 always gives true
        /// without any prompt.
        /// </summary>
        private bool CheckPrintedDocument(SaveDocumentAction saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockAdjustment.PrintCount > 0)
                {
                    if (saveAction == SaveDocumentAction.Print)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintReason)))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PreviewReason)))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The edit must be ended before closing. Close then raises the Closing handler, which
        /// still decides whether unsaved changes get saved.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!EndDocumentEdit())
            {
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Puts a viewed document into edit mode after the same two-level right check used by
        /// delete and cancel. If Edit throws, the error is shown and the method returns before
        /// SetControlState, so the form stays in its view-mode state and nothing is logged.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_EDIT", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockAdjustment.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.EditReason)))
                    {
                        return;
                    }
                }
            }

            try
            {
                myStockAdjustment.Edit();
                // The activity entry is written only after Edit succeeds, under the document type
                // and DocKey, with the login user and DocNo in the message.
                Activity.Log(myDBSetting, "SA", myStockAdjustment.DocKey, 0, Localizer.GetString(StockAdjustmentString.EditedStockAdjustment,
                    myUserAuthentication.LoginUserID, myStockAdjustment.DocNo.ToString()), "");
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
                return;
            }
            SetControlState();
            SwitchToEditMode();
        }

        /// <summary>
        /// Raises OnSwitchToEditMode three times: in the form script, in the document script with
        /// the shared form args, and in the document script again through the overload that takes a
        /// sender and args carrying the header panel, grid and tab control.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myStockAdjustment != null)
            {
                FormEventArgs e = new FormEventArgs(this, myStockAdjustment);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });
                myStockAdjustment.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });
                CYDETOR.TelroNex.Stock.StockAdjustment.FormEventArgs eNew = new CYDETOR.TelroNex.Stock.StockAdjustment.FormEventArgs(myStockAdjustment, panelHeader, myGridControl, tabControl1);
                myStockAdjustment.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), eNew.GetType() }, new object[] { this, eNew });
            }
        }

        private void DeleteSelectedRows()
        {
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewStockDetail);
        }

        /// <summary>
        /// Grid changes made by the buttons go through ExecuteWithPauseUndo with the matching
        /// action, the same as the item search.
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
        /// Deletes the document after the base delete right, the printed-document delete right when
        /// needed, and a confirmation that names the DocNo. On success the form closes itself.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_DELETE", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockAdjustment.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeleteReason)))
                    {
                        return;
                    }
                }
            }

            if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.ConfirmMessage_DeleteDocument,
                       Localizer.GetString(BaseStringId.FormText_StockAdjustment), myStockAdjustment.DocNo)))
            {
                // Auto-save is turned off while the delete runs. Concurrency and application
                // errors are reported, the form stays open, and auto-save is turned back on in
                // every case.
                DisableAutoSave();
                try
                {
                    CYDETOR.Data.Convert.ToInt64(myStockAdjustment.DataTableMaster.Rows[0]["DocKey"]);
                    myStockAdjustment.Delete();
                    AppMessage.ShowMessage(this, Localizer.GetString(StockAdjustmentStringId.ShowMessage_DeleteSuccessfully));
                    this.Close();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
                catch (AppException exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                }
                finally
                {
                    EnableAutoSave();
                }
            }
        }

        /// <summary>
        /// Runs on every close request. The save prompt appears only for a visible form in edit
        /// mode when mySaveInKIV is not set and the document has changes. The script hooks and
        /// Cleanup run only when the close goes ahead.
        /// </summary>
        private void FormStockAdjustmentEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myStockAdjustment == null)
            {
                return;
            }
            if (myStockAdjustment.Action != StockAdjustmentAction.View && this.Visible && !mySaveInKIV)
            {
                // If the pending edit cannot be ended, the close is cancelled so the form stays
                // open with its document and undo state.
                if (!EndDocumentEdit())
                {
                    e.Cancel = true;
                    return;
                }
                if (myStockAdjustment.IsModified())
                {
                    this.Activate();
                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                    // Yes saves, and the close is cancelled if Save returns false. No closes
                    // without saving. Any other answer, such as Cancel, keeps the form open.
                    if (result == DialogResult.Yes)
                    {
                        e.Cancel = !Save(SaveDocumentAction.None);
                    }
                    else
                    {
                        e.Cancel = !(result == DialogResult.No);
                    }
                }
            }

            // This also honours a Cancel set by an earlier handler, so teardown never runs on a
            // form that stays open.
            if (!e.Cancel)
            {
                // OnFormClosed goes to the form script, then the document script, then the
                // document script again with the sender and the panel, grid and tab args. All
                // three run before Cleanup clears the document.
                FormClosedEventArgs eNew = new FormClosedEventArgs(this, myStockAdjustment);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { eNew.GetType() }, new object[] { eNew });
                myStockAdjustment.ScriptObject.RunMethod("OnFormClosed", new Type[] { eNew.GetType() }, new object[] { eNew });
                CYDETOR.TelroNex.Stock.StockAdjustment.FormClosedEventArgs e2 = new CYDETOR.TelroNex.Stock.StockAdjustment.FormClosedEventArgs(myStockAdjustment, panelHeader, myGridControl, tabControl1);
                myStockAdjustment.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });
                Cleanup();
            }
        }

        /// <summary>
        /// Releases everything the form holds, in an order that matters. Timers stop first so their
        /// ticks cannot run during teardown. Settings are saved and the temp document is deleted
        /// only while the form is visible. Delegates are unlinked before the document is prepared
        /// for disposal, and undo handlers are detached before the undo objects are disposed.
        /// </summary>
        private void Cleanup()
        {
            timer1.Enabled = false;
            timer2.Enabled = false;

            if (this.Visible)
            {
                SaveLocalSetting();

                if (!mySaveInKIV && myStockAdjustment.Action != StockAdjustmentAction.View)
                {
                    // A failure to delete the temp document is only logged, so the rest of the
                    // cleanup still runs and the close is not blocked.
                    try
                    {
                        DeleteTempDocument();
                    }
                    catch (Exception exception)
                    {
                        StandardExceptionHandler.WriteExceptionToErrorLog(exception);
                    }
                }
            }

            myFilterOption.Document = null;

            if (myStockAdjustment != null)
            {
                UnlinkDelegate();

                myStockAdjustment.PrepareForDispose();
                myStockAdjustment = null;
            }

            // Clearing the grid data source and all control bindings stops the controls from
            // reading the released document tables.
            myGridControl.DataSource = null;
            ControlsHelper.ClearAllDataBinding(this.Controls);

            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.CanUndoChanged -= myMasterRecordUndo_CanUndoChanged;
                myMasterRecordUndo.Dispose();
                myMasterRecordUndo = null;
            }

            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.CanUndoChanged -= myDetailRecordUndo_CanUndoChanged;
                myDetailRecordUndo.Dispose();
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

        private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
        {
            SaveLocalSetting();
        }

        /// <summary>
        /// Keyboard shortcuts are checked in a fixed order. Ctrl+1 and the Ctrl+Shift tab keys work
        /// in any mode. The edit keys apply only when the document is not in View mode, and View
        /// mode has its own F2, F8 and Delete keys. Each branch sets Handled only when it acts.
        /// </summary>
        private void FormStockAdjustmentEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (myStockAdjustment == null)
            {
                return;
            }
            if (e.Control && e.KeyCode == Keys.D1 && sbtnShowInstantInfo.Visible && sbtnShowInstantInfo.Enabled)
            {
                sbtnShowInstantInfo.PerformClick();
                e.Handled = true;
                return;
            }

            // Ctrl+Shift with M, H, E or N switches to the Main, More Header, External Link or
            // Note tab and focuses its first input. Because this branch comes first, Ctrl+Shift
            // combinations never reach the edit-mode keys below.
            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageMain)
                    {
                        this.tabControl1.SelectedTabPage = this.tabPageMain;
                    }
                    myGridControl.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.H)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageMoreHeader)
                    {
                        this.tabControl1.SelectedTabPage = this.tabPageMoreHeader;
                    }
                    this.mruEdtRemark1.Focus();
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
            else if (myStockAdjustment.Action != StockAdjustmentAction.View)
            {
                // These are the unmodified keys. F3, F8 and F7 click the save, save-and-preview
                // and save-and-print buttons. F9 and F12 act only while their buttons are enabled.
                if ((!e.Shift) && (!e.Control) && (!e.Alt))
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        AddNewDetail();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        sbtnSave.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F8)
                    {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F7)
                    {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F9 && sbtnItemSearch.Enabled)
                    {
                        sbtnItemSearch.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F12 && sbtnRangeSet.Enabled)
                    {
                        sbtnRangeSet.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // F6 swaps focus between the header and the tabs. It climbs the parent
                        // chain from the active control. If no tab page is found, focus is in the
                        // header, so it moves into the selected tab's first input. Otherwise it
                        // moves back to the header description.
                        Control control = this.ActiveControl;
                        while (control != null && !(control is XtraTabPage))
                        {
                            control = control.Parent;
                        }

                        if (control == null)
                        {
                            if (this.tabControl1.SelectedTabPage == this.tabPageMain)
                            {
                                if (myGridControl.CanFocus)
                                {
                                    myGridControl.Focus();
                                }
                            }
                            else if (this.tabControl1.SelectedTabPage == this.tabPageMoreHeader)
                            {
                                if (this.mruEdtRemark1.CanFocus)
                                {
                                    this.mruEdtRemark1.Focus();
                                }
                            }
                            else if (this.tabControl1.SelectedTabPage == this.tabPageExternalLink)
                            {
                                if (this.externalLinkBox1.CanFocus)
                                {
                                    this.externalLinkBox1.Focus();
                                }
                            }
                            else if (this.memoEdtNote.CanFocus)
                            {
                                this.memoEdtNote.Focus();
                            }
                        }
                        else if (this.mruEdtDescription.CanFocus)
                        {
                            this.mruEdtDescription.Focus();
                        }
                    }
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
                else if (e.Alt && e.Shift) //Moving Item up down
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        if (sbtnUp.Enabled)
                        {
                            sbtnUp.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (sbtnDown.Enabled)
                        {
                            sbtnDown.PerformClick();
                            e.Handled = true;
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
                        }
                    }
                    else if (e.KeyCode == Keys.Insert)
                    {
                        InsertDetailBefore();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Z && sbtnUndo.Enabled)
                    {
                        sbtnUndo.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F)
                    {
                        // Ctrl+F opens the further description editor by calling its button
                        // handler directly with null event args.
                        repositoryItemButtonEditFurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                    }
                }
            }
            else
            {
                // In View mode the modifier keys are not checked, so for example Shift+Delete also
                // clicks the delete button when it is enabled.
                if ((e.KeyCode == Keys.F2) && (sbtnEdit.Enabled))
                {
                    sbtnEdit.PerformClick();
                    e.Handled = true;
                }

                else if ((e.KeyCode == Keys.F8) && (btnPreview.Enabled))
                {
                    btnPreview.PerformClick();
                    e.Handled = true;
                }

                else if ((e.KeyCode == Keys.Delete) && (sbtnDelete.Enabled))
                {
                    sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Skipped while mySkipExecuteFormActivated is set. On the first activation it focuses the
        /// first control. On later activations, after the form has been deactivated, it refreshes
        /// the lookup edits instead, so data changed elsewhere shows up without moving the user's
        /// focus.
        /// </summary>
        private void FormStockAdjustmentEntry_Activated(object sender, EventArgs e)
        {
            if (mySkipExecuteFormActivated)
                return;

            SetUseLookupEditToInputItemCode();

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
        /// For the six code columns, the cell shows the raw value stored in the data row, not the
        /// text the column's editor would produce. A DBNull value shows as an empty string. Every
        /// other column is drawn unchanged.
        /// </summary>
        private void gridViewStockDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow row = gridViewStockDetail.GetDataRow(e.RowHandle);

            if (row != null)
            {
                foreach (string columnName in new string[] { "ItemCode", "UOM", "Location", "ProjNo", "DeptNo", "BatchNo" })
                {
                    if (e.Column.FieldName == columnName)
                    {
                        e.DisplayText = row[columnName].ToString();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the cancelled state. An already cancelled document is uncancelled, and any other
        /// document is cancelled, after the two-level right check and a confirmation worded for the
        /// direction taken.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_CANCEL", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockAdjustment.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.CancelReason)))
                    {
                        return;
                    }
                }
            }

            string message = string.Empty;

            if (myStockAdjustment.Cancelled)
            {
                message = Localizer.GetString(StockAdjustmentStringId.ConfirmMessage_UncancelStockAdjustmentAction, myStockAdjustment.DocNo);
            }
            else
            {
                message = Localizer.GetString(StockAdjustmentStringId.ConfirmMessage_CancelStockAdjustmentAction, myStockAdjustment.DocNo);
            }

            if (AppMessage.ShowConfirmMessage(message))
            {
                DisableAutoSave();
                try
                {
                    // The Cancelled flag is read again here, after the confirmation, to choose the
                    // call. Each direction logs its own activity entry under the document type and
                    // DocKey. SetControlState runs only after success.
                    if (myStockAdjustment.Cancelled)
                    {
                        myStockAdjustment.UncancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, "SA", myStockAdjustment.DocKey, 0, Localizer.GetString(StockAdjustmentString.UncancelStockAdjustment,
                            myUserAuthentication.LoginUserID, myStockAdjustment.DocNo.ToString()), "");
                    }
                    else
                    {
                        myStockAdjustment.CancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, "SA", myStockAdjustment.DocKey, 0, Localizer.GetString(StockAdjustmentString.CancelStockAdjustment,
                            myUserAuthentication.LoginUserID, myStockAdjustment.DocNo.ToString()), "");
                    }
                    this.SetControlState();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "ADJ", myStockAdjustment.DocKey);
                }
                catch (AppException exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                }
                finally
                {
                    EnableAutoSave();
                }
            }
        }

        /// <summary>
        /// Adds one detail row for each item chosen in the modal search form. timer2 is stopped
        /// while the dialog is open and started again afterwards. The search form is created once,
        /// reused on later calls, and disposed in Cleanup.
        /// </summary>
        private void ItemSearch()
        {
            timer2.Stop();
            if (myFormItemSearch == null)
                myFormItemSearch = new FormItemSearch(myDBSetting, Item.Action.Find);

            myFormItemSearch.ShowDialog(this);
            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                int lastNewRow = -1;
                // Grid updates and detail loading are suspended while the rows are added. The
                // finally block resumes both, even if a row fails part way through.
                gridViewStockDetail.BeginUpdate();
                myStockAdjustment.BeginLoadDetailData();
                try
                {
                    foreach (StockItemListElement item in myFormItemSearch.ResultList)
                    {
                        StockAdjustmentDetail detail = myStockAdjustment.AddDetail();
                        detail.ItemCode = item.ItemCode;
                        detail.UOM = item.UOM;
                        // Description, further description and cost are copied only when not
                        // DBNull, so the new row keeps its defaults for missing values. Location
                        // always comes from the user's main location.
                        if (!(item.Description is DBNull))
                            detail.Description = (DBString)item.Description.ToString();
                        if (!(item.FurtherDescription is DBNull))
                            detail.FurtherDescription = (DBString)item.FurtherDescription.ToString();
                        if (!(item.Cost is DBNull))
                            detail.UnitCost = item.Cost;
                        detail.Location = (DBString)myUserAuthentication.MainLocation;
                        // Each new row is passed to the document script's OnRecalculateDetail
                        // hook, so scripted recalculation sees the row after its fields are set.
                        StockAdjustmentRecalculateDetailEventArgs e = new StockAdjustmentRecalculateDetailEventArgs(myDBSetting, detail.Row);
                        myStockAdjustment.ScriptObject.RunMethod("OnRecalculateDetail", new Type[] { e.GetType() }, new object[] { e });
                        lastNewRow = detail.Seq;
                    }
                }
                finally
                {
                    myStockAdjustment.EndLoadDetailData();
                    gridViewStockDetail.EndUpdate();
                }
                // lastNewRow holds the Seq of the last row added. If the result list was empty it
                // stays -1 and the selection is left as it was.
                if (lastNewRow > -1)
                {
                    CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gridViewStockDetail, lastNewRow);
                }
            }
            timer2.Start();
        }

        private void sbtnItemSearch_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));
        }

    }
}
