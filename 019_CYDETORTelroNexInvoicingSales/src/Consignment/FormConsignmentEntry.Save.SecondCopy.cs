/*
 * Holds the consignment entry form's actions for editing detail rows, saving, keeping temporary
 * (K.I.V. and auto-save) copies, printing after a save, navigating between documents, keyboard
 * shortcuts and cancelling. Save is the main path: it commits pending edits and runs the
 * "BeforeSave" script on the form's script object and then on the document's. If the document is
 * modified, it validates and saves it. It then hands off to PrintPreviewAfterSave, which wires
 * CheckBeforePrint and CheckBeforeExport onto a ReportInfo whose Tag carries the script arguments.
 * SaveTempDocument, DeleteTempDocument and the auto-save timer share the myInProcessTempDocument
 * counter, so a temporary save is skipped while another temporary operation is running.
 */
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SerialNumber2;

using DevExpress.XtraGrid.Columns;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.WinForms;
using System.ComponentModel.Design;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
	public partial class FormConsignmentEntry : XtraForm
	{
        #region »·¾³ÉèÖÃ

        #region ִÐÐÉ趨·¶Î§

        /// <summary>
        /// Applies a range-set to the selected detail rows, then brings each row's subtotal and
        /// in/out quantities back in line with its Qty. All changes sit between BeginLoadDetailData
        /// and EndLoadDetailData, and totals are refreshed once by UpdateSubTotal after the loop.
        /// </summary>
        private void RangeSet()
        {
            myConsignment.BeginLoadDetailData();
            // The selection is read before the range-set runs, so the rows fixed up afterwards are
            // exactly those selected when the command started.
            int[] selectedRows = gvDetail.GetSelectedRows();
            // The form's CalcSubTotal is passed as the per-row callback used while the range-set
            // fills values into the grid rows.
            FormConsignmentRangeSet.RangeSet(this, gvDetail, myDBSetting, new FillRowValueDelegate(CalcSubTotal));

            foreach (int rowHandle in selectedRows)
            {
                DataRow row = gvDetail.GetDataRow(rowHandle);
                myConsignment.CalcSubTotal(row);

                // A positive Qty goes to OutQty and a negative one, sign removed, goes to InQty,
                // with the other column cleared. For example, Qty 5 gives OutQty 5 and a null
                // InQty, and Qty -3 gives InQty 3 and a null OutQty. A Qty of 0 leaves both
                // columns as they were.
                if (CYDETOR.Data.Convert.ToDecimal(row["Qty"]) > 0)
                {
                    row["OutQty"] = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                    row["InQty"] = DBNull.Value;
                }
                else if (CYDETOR.Data.Convert.ToDecimal(row["Qty"]) < 0)
                {
                    row["InQty"] = -CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                    row["OutQty"] = DBNull.Value;
                }
            }

            myConsignment.UpdateSubTotal();
            myConsignment.EndLoadDetailData();
        }

        #endregion

        #region ÁÙʱ´æ´¢¹¦ÄÜ
        /// <summary>
        /// Stores the current document as a temporary copy with the given reason, and marks the
        /// form as saved to K.I.V. only when that store succeeds. It returns false without any
        /// message when pending edits cannot be committed or when another temporary operation is in
        /// progress. It also returns false after showing the message of an AppException.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason)
        {
            if (!EndDocumentEdit())
                return false;

            try
            {
                bool success = SaveTempDocument(saveReason);
                if (success)
                    mySaveInKIV = true;

                return success;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the document to temporary storage unless another temporary save or delete is
        /// already running, in which case it returns false and does nothing. The counter is raised
        /// for the duration of the call and lowered in finally, so an exception from
        /// SaveToTempDocument propagates to the caller without leaving the counter stuck. The
        /// result is true only when SaveToTempDocument returned normally.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
                return false;

            // The counter is checked before taking the lock. A call that gets past the check while
            // another holds the lock waits for it and then saves anyway.
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myConsignment.SaveToTempDocument(saveReason);
                }
                finally
                {
                    // The decrement is guarded so the counter never drops below zero.
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the document's temporary copy by its DocKey. Unlike SaveTempDocument it does not
        /// check the counter first, but it raises the counter while deleting so that any
        /// SaveTempDocument call made meanwhile is skipped. Any exception from the delete is
        /// swallowed, so a failed delete is silent.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    CYDETOR.TelroNex.Common.TempDocument.Delete(myDBSetting, myConsignment.DocKey);
                }
                catch
                {
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }
        #endregion

        #region ÏÔʾ½çÃæ

        /// <summary>
        /// Runs the delegate with a wait cursor and with both undo recorders paused, so its changes
        /// are not captured step by step. Afterwards the recorders resume and take one snapshot
        /// each. An AppException is shown to the user; other exceptions propagate after the finally
        /// block has resumed capture and restored the cursor.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor myCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            myMasterRecordUndo.PauseCapture();
            myDetailRecordUndo.PauseCapture();

            try
            {
                sDelegate();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                myMasterRecordUndo.ResumeCapture();
                // Capture can still report as paused after ResumeCapture. The snapshot is taken
                // only when it does not, and the same check is made for the detail recorder.
                if (!myMasterRecordUndo.IsPauseCapture()) myMasterRecordUndo.SaveState();
                myDetailRecordUndo.ResumeCapture();
                if (!myDetailRecordUndo.IsPauseCapture()) myDetailRecordUndo.SaveState();

                Cursor.Current = myCursor;
            }
        }
        #endregion

        #region ¼ì²é

        /// <summary>
        /// Handler for ReportInfo.CheckBeforePrintEvent, wired up in PrintPreviewAfterSave. It
        /// expects reportInfo.Tag to hold the BeforePreviewDocumentEventArgs set there. Printing is
        /// refused if the scripts cleared AllowPrint. When the printed-document access option is on
        /// and the stored print count for this DocKey is above zero, printing also needs the
        /// printed-document print right.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CSGN", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintedDocument_Print)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint. It reads AllowExport from the same Tag and, for
        /// an already printed document, requires the printed-document export right instead.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CSGN", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.PrintedDocument_Export)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Gate used before previewing or printing after a save. It uses the loaded document's
        /// PrintCount rather than a database lookup. When the option is on and the document has
        /// been printed, ShowPrintPreview needs the printed-preview right and every other action
        /// needs the printed-print right. It returns true when the option is off or the document
        /// has never been printed.
        /// </summary>
        private bool CheckPrintedDocument(SaveDocumentAction saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myConsignment.PrintCount > 0)
                {
                    if (saveAction == SaveDocumentAction.ShowPrintPreview)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PrintedDocument_Preview)))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintedDocument_Print)))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        #endregion

        #region Ö÷ÒªµÄ²¿·Ö

        /// <summary>
        /// Commits any grid edit, switches to the first tab and lets the form script, then the
        /// document script, see the same FormBeforeAddDetailEventArgs. Either script can set
        /// Cancel. Only if neither does is a detail added and selected by its Seq.
        /// </summary>
        private void AddNewDetail()
        {
            if (!EndGridEdit())
                return;

            if (tabControl1.SelectedTabPageIndex != 0)
                tabControl1.SelectedTabPageIndex = 0;

            FormBeforeAddDetailEventArgs e = new FormBeforeAddDetailEventArgs(this, myConsignment);

            myScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });
            myConsignment.ScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });

            if (!e.Cancel)
            {
                ConsignmentDetail detailItem = myConsignment.AddDetail();
                GridViewUtils.SelectRowBySeq(gvDetail, detailItem.Seq);
            }
        }

        /// <summary>
        /// Inserts a new detail at the focused row position; nothing happens when no data row is
        /// focused (negative handle).
        /// </summary>
        private void InsertDetailBefore()
        {
            if (!EndGridEdit())
                return;

            int rowHandle = gvDetail.FocusedRowHandle;
            if (rowHandle >= 0)
            {
                myConsignment.InsertDetailBefore(rowHandle);

                // After the insert the same handle refers to the new row, so it is re-focused and
                // made the only selected row. The first visible column is then focused so typing
                // starts there.
                gvDetail.FocusedRowHandle = rowHandle;
                gvDetail.ClearSelection();
                gvDetail.SelectRow(rowHandle);

                if (gvDetail.VisibleColumns.Count > 0)
                    gvDetail.FocusedColumn = gvDetail.VisibleColumns[0];
            }
        }

        /// <summary>
        /// Stores the document description in the database registry under the consignment
        /// last-description id, so it can be read back later.
        /// </summary>
        private void SaveLastDescription()
        {
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            BaseRegistryID id = new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.ConsignmentDescriptionID();
            id.NewValue = myConsignment.Description.ToString();
            reg.SetValue(id);
        }

        /// <summary>
        /// Saves the document and optionally previews or prints it, returning true only when the
        /// whole sequence completes. It returns false at once for a missing document or view mode,
        /// or when pending edits cannot be committed. An unmodified document is not saved again but
        /// still goes to preview or print. Concurrency conflicts go to the shared handler, and
        /// AppException messages are shown; both leave the result false.
        /// </summary>
        private bool Save(SaveDocumentAction saveAction)
        {
            if (myConsignment == null)
                return false;

            if (myConsignment.Action == ConsignmentAction.View)
                return false;

            if (!EndDocumentEdit())
                return false;

            bool result = false;

            // Pending window messages are processed before the save begins.
            System.Windows.Forms.Application.DoEvents();

            // For a document flagged as before the start date, the serial-number quantity mismatch
            // handler is unhooked for the save. The finally block hooks it back, which also covers
            // the early returns inside the try.
            if (myIsBeforeStartDate)
            {
                myConsignment.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            }

            FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, myConsignment);

            myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
            myConsignment.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

            try
            {
                if (myConsignment.IsModified())
                {
                    // A trailing blank row is dropped before validation so that it does not count
                    // as a detail or fail required-field checks.
                    CheckToDeleteLastEmptyItem();

                    if (!CheckFormFields())
                        return false;

                    if (!CheckNoDetailItem())
                        return false;

                    // The save is stamped with the logged-in user id. MRU lists and the last
                    // description are stored only after the document itself saved without
                    // throwing.
                    myConsignment.Save(myUserAuthentication.LoginUserID);
                    SaveMRUHelper();
                    SaveLastDescription();
                }

                if (saveAction != SaveDocumentAction.JustSave)
                {
                    PrintPreviewAfterSave(saveAction);
                }

                result = true;
            }
            catch (DBConcurrencyException)
            {
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "CSGN", myConsignment.DocKey);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                if (myIsBeforeStartDate)
                {
                    myConsignment.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the last valid detail row when it is blank: no item code, an empty description
        /// and a Qty of 0. For example, a row added by Insert and left untouched is removed, while
        /// a row with Qty 0 but a description is kept.
        /// </summary>
        private void CheckToDeleteLastEmptyItem()
        {
            if (myConsignment.DetailCount > 0)
            {
                DataRow row = myConsignment.GetValidDetailRows()[myConsignment.DetailCount - 1];
                if (row != null
                    && row["ItemCode"] == DBNull.Value
                    && row["Description"].ToString().Length == 0
                    && CYDETOR.Data.Convert.ToDecimal(row["Qty"]) == 0)
                    row.Delete();
            }
        }

        /// <summary>
        /// Requires a debtor, meaning the lookup has a non-null value and non-empty text; otherwise
        /// it informs the user and focuses the lookup. It then validates required user-defined
        /// fields across the master table and the valid detail rows.
        /// </summary>
        private bool CheckFormFields()
        {
            if (lookUpEditDebtorCode.EditValue == DBNull.Value || lookUpEditDebtorCode.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(ConsignmentStringId.InfoMessage_DebtorCode));
                lookUpEditDebtorCode.Focus();
                return false;
            }

            if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myConsignment.DataTableMaster,
                myConsignment.DataTableDetail, "CSGN",
                "CSGNDTL", tabControl1, myConsignment.GetValidDetailRows(), gvDetail))
                return false;

            return true;
        }

        /// <summary>
        /// A document with no detail rows can still be saved, but only after the user confirms it.
        /// </summary>
        private bool CheckNoDetailItem()
        {
            if (myConsignment.DetailCount < 1)
            {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ConsignmentStringId.Code_Confirm),
                    Localizer.GetString(ConsignmentStringId.ConfirmMessage_DetailItemDoesNotSpecified)))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the report description for this document, using "CG" as the document type and
        /// "CSGN" as the table whose print count is updated. It then previews or prints according
        /// to the action. Preview needs the report preview right plus CheckPrintedDocument, and
        /// runs the BeforePreviewDocument scripts. Print needs the report print right plus
        /// CheckPrintedDocument and goes straight to PrintReport, without the scripts or the
        /// CheckBefore handlers.
        /// </summary>
        private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ConsignmentString.Consignment, myConsignment.DocNo),
                            "INV_SALES_CSGN_DOC_REPORT_PRINT", "INV_SALES_CSGN_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "CG";
            reportInfo.DocKey = myConsignment.DocKey;
            reportInfo.UpdatePrintCountTableName = "CSGN";

            if (saveAction == SaveDocumentAction.ShowPrintPreview)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PREVIEW", this)
                    && CheckPrintedDocument(saveAction))
                {
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                    myConsignment.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                    // The script arguments are stored in Tag before previewing, because
                    // CheckBeforePrint and CheckBeforeExport cast Tag back to this type when the
                    // user prints or exports from the preview.
                    reportInfo.Tag = e;

                    // The preview is opened only when neither script cleared AllowPreview.
                    if (e.AllowPreview)
                    {
                        CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Consignment Document", myConsignmentListingReport.GetReportDataSource(myConsignment.DocKey), myDBSetting, true, true, myConsignmentListingReport.ReportOption, reportInfo);
                    }
                }
            }
            else if (saveAction == SaveDocumentAction.Print)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PRINT", this)
                    && CheckPrintedDocument(saveAction))
                {
                    CYDETOR.TelroNex.Report.ReportTool.PrintReport("Consignment Document", myConsignmentListingReport.GetReportDataSource(myConsignment.DocKey), myDBSetting, true, myConsignmentListingReport.ReportOption, reportInfo);
                }
            }
        }
        #endregion

        /// <summary>
        /// Saves a temporary copy with the reason "K.I.V." and closes the form only when that save
        /// reports success.
        /// </summary>
        private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (SaveToKIVFolder("K.I.V."))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Auto-save: while the form is visible, the document is editable and auto-save is enabled,
        /// a temporary copy is written on each tick. A skipped save (another temporary operation
        /// running) and any exception are both ignored, so the timer never interrupts the user.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible && myConsignment.Action != ConsignmentAction.View)
            {
                if (TempDocumentSetting.Default.EnableAutoSave)
                {
                    try
                    {
                        SaveTempDocument("Auto-save");
                    }
                    catch
                    {
                    }
                }
            }

        }

        #endregion

        /// <summary>
        /// Loads the first, previous, next or last document, with previous and next taken relative
        /// to the current DocNo. Other button types, a null result or an AppException (whose
        /// message is shown) leave the current document in place.
        /// </summary>
        private void navigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            Consignment consignment = null;

            try
            {
                if (e.ButtonType == NavigatorButtonType.First)
                {
                    consignment = myConsignment.Command.ViewFirst();
                }
                else if (e.ButtonType == NavigatorButtonType.Previous)
                {
                    consignment = myConsignment.Command.ViewPrev(myConsignment.DocNo);
                }
                else if (e.ButtonType == NavigatorButtonType.Next)
                {
                    consignment = myConsignment.Command.ViewNext(myConsignment.DocNo);
                }
                else if (e.ButtonType == NavigatorButtonType.Last)
                {
                    consignment = myConsignment.Command.ViewLast();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            if (consignment != null)
                SetConsignment(consignment);
        }

        /// <summary>
        /// Opens serial number entry for the focused detail row; nothing happens when no data row
        /// is focused.
        /// </summary>
        private void sbtnSerialNo_Click(object sender, EventArgs e)
        {
            if (gvDetail.FocusedRowHandle < 0)
                return;

            DataRow row = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (row == null)
                return;

            ShowSerialNumberEntryForm(row);
        }

        /// <summary>
        /// The master undo command is enabled exactly when the master recorder can undo; the detail
        /// undo button follows the detail recorder the same way.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// Grid shortcuts available only while editing. Ctrl+Delete deletes the detail via its
        /// button and Ctrl+Insert inserts a row before the focused one. Alt+Shift+Up or Down moves
        /// the row when the matching button is enabled. Marking the key handled stops it from being
        /// processed further.
        /// </summary>
        private void myGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (myConsignment == null)
                return;

            if (e.KeyCode == Keys.Delete
                && e.Control
                && myConsignment.Action != ConsignmentAction.View)
            {
                sbtnDeleteDTL.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Insert
                    && e.Control
                    && myConsignment.Action != ConsignmentAction.View)
            {
                InsertDetailBefore();
                myGridControl.Focus();
                e.Handled = true;
            }
            else if (e.Alt && e.Shift
                    && myConsignment.Action != ConsignmentAction.View)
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
        }
        /// <summary>
        /// Form-wide shortcuts. Ctrl+0 and the Ctrl+Shift tab jumps (M main, E external link, N
        /// note, H more header) work in any mode. The later branches split by mode: editing keys
        /// when the document is editable, otherwise F2 edit, F8 preview, F7 print and Delete.
        /// Because every Ctrl+Shift combination is caught by the tab-jump branch first,
        /// combinations such as Ctrl+Shift+Z never reach the Ctrl branch below.
        /// </summary>
        private void FormConsignmentEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (myConsignment == null)
                return;

            if (e.Control && e.KeyCode == Keys.D0)
            {
                sbtnShowInstantInfo.PerformClick();
                e.Handled = true;
            }
            else if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M)
                {
                    if (tabControl1.SelectedTabPage != tabPageMain)
                        tabControl1.SelectedTabPage = tabPageMain;

                    myGridControl.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.E)
                {
                    if (tabControl1.SelectedTabPage != tabPageExternalLink)
                        tabControl1.SelectedTabPage = tabPageExternalLink;

                    externalLinkBox1.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                        tabControl1.SelectedTabPage = tabPageNote;

                    memoEdtNote.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.H)
                {
                    if (tabControl1.SelectedTabPage != tabPageMoreHeader)
                        tabControl1.SelectedTabPage = tabPageMoreHeader;

                    mruEditDescription.Focus();
                    e.Handled = true;
                }
            }
            else if (myConsignment.Action != ConsignmentAction.View)
            {
                // With no modifier keys: Insert adds a detail, F3 saves, F8 saves and previews, F7
                // saves and prints, F9 searches items, F12 runs range-set and F6 moves focus.
                if (!e.Shift && !e.Control && !e.Alt)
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
                    else if (e.KeyCode == Keys.F9)
                    {
                        if (sbtnItemSearch.Enabled)
                        {
                            sbtnItemSearch.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.F12)
                    {
                        if (sbtnRangeSet.Enabled)
                        {
                            sbtnRangeSet.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // F6 walks up from the active control looking for an enclosing tab page.
                        // If focus is inside a tab page, it jumps to the debtor lookup. Otherwise
                        // it focuses the main control of the selected tab, with the note editor as
                        // the fallback for any remaining page.
                        Control focusedControl = ActiveControl;
                        while (focusedControl != null && (!(focusedControl is XtraTabPage)))
                        {
                            focusedControl = focusedControl.Parent;
                        }
                        if (focusedControl != null)
                        {
                            if (lookUpEditDebtorCode.CanFocus)
                            {
                                lookUpEditDebtorCode.Focus();
                            }
                        }
                        else if (tabControl1.SelectedTabPage == tabPageMain)
                        {
                            if (myGridControl.CanFocus)
                            {
                                myGridControl.Focus();
                            }
                        }
                        else if (tabControl1.SelectedTabPage == tabPageExternalLink)
                        {
                            if (externalLinkBox1.CanFocus)
                            {
                                externalLinkBox1.Focus();
                            }
                        }
                        else if (tabControl1.SelectedTabPage == tabPageMoreHeader)
                        {
                            if (mruEditDescription.CanFocus)
                            {
                                mruEditDescription.Focus();
                            }
                        }
                        else
                        {
                            if (memoEdtNote.CanFocus)
                            {
                                memoEdtNote.Focus();
                            }
                        }
                    }
                }
                else if (e.Control && e.Alt)
                {
                    if (e.KeyCode == Keys.A)
                    {
                        gvDetail.SelectAll();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                }
                else if (e.Alt && e.Shift)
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
                    else if (e.KeyCode == Keys.Z)
                    {
                        if (sbtnUndo.Enabled)
                        {
                            sbtnUndo.PerformClick();
                            e.Handled = true;
                        }
                    }

                    else if (e.KeyCode == Keys.F)
                    {
                        // Ctrl+F calls the further-description button handler directly, passing
                        // null event arguments.
                        repositoryItemButtonEditFurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                    }

                    else if (e.KeyCode == Keys.F9)
                    {
                        if (sbtnFindDebtor.Enabled)
                        {
                            sbtnFindDebtor.PerformClick();
                            e.Handled = true;
                        }
                    }
                }
            }
            else
            {
                // In view mode the modifier keys are not checked, so for example Shift+F2 also
                // triggers edit.
                if (e.KeyCode == Keys.F2)
                {
                    if (sbtnEdit.Enabled)
                    {
                        sbtnEdit.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.F8)
                {
                    if (btnPreview.Enabled)
                    {
                        btnPreview.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.F7)
                {
                    if (btnPrint.Enabled)
                    {
                        btnPrint.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    if (sbtnDelete.Enabled)
                    {
                        sbtnDelete.PerformClick();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Before the UOM dropdown opens, the shared UOM lookup builder is filtered to the focused
        /// row's item code, so the list shows that item's units.
        /// </summary>
        private void repositoryItemLookUpEditItemUOM_QueryPopUp(object sender, CancelEventArgs e)
        {
            DataRow detailRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (detailRow != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(detailRow["ItemCode"].ToString());
        }

        /// <summary>
        /// On activation, outside design mode and unless the skip flag is set, the item-code input
        /// mode is reapplied. Lookup lists are refreshed when the form is coming back after a
        /// deactivation; otherwise the first control is focused.
        /// </summary>
        private void FormConsignmentEntry_Activated(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            if (mySkipExecuteFormActivated)
                return;

            SetUseLookupEditToInputItemCode();

            if (myHasDeactivate)
            {
                RefreshLookupEdit();
            }
            else
            {
                FocusFirstControl();
            }
        }

        /// <summary>
        /// For the six code columns listed, the cell shows the raw stored value instead of the
        /// editor's display text; the loop stops at the first matching column.
        /// </summary>
        private void gridViewDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow row = gvDetail.GetDataRow(e.RowHandle);
            if (row != null)
            {
                foreach (string columnName in new string[] { "ItemCode", "UOM", "Location", "ProjNo", "DeptNo", "BatchNo" })
                {
                    if (e.Column.FieldName == columnName)
                    {
                        e.DisplayText = row[columnName].ToString();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the document between cancelled and not cancelled. It needs the cancel right and,
        /// when the printed-document option is on and the document has been printed, the
        /// printed-cancel right as well. The user confirms with a message matching the direction.
        /// Each change is logged to the activity stream under "CG" and followed by a refresh of the
        /// control state.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_CANCEL", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myConsignment.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.PrintedDocument_Cancel)))
                    {
                        return;
                    }
                }
            }

            string message;
            if (myConsignment.Cancelled)
                message = Localizer.GetString(ConsignmentStringId.ConfirmMessage_UncanceledConsignment, myConsignment.DocNo);
            else
                message = Localizer.GetString(ConsignmentStringId.ConfirmMessage_CancelConsignment, myConsignment.DocNo);

            if (AppMessage.ShowConfirmMessage(message))
            {
                try
                {
                    if (myConsignment.Cancelled)
                    {
                        myConsignment.UncancelDocument(myUserAuthentication.LoginUserID);

                        ActivityStream.Activity.Log(myDBSetting, "CG", myConsignment.DocKey, 0L,
                            Localizer.GetString(ConsignmentString.UncancelConsignment, myUserAuthentication.LoginUserID, myConsignment.DocNo.ToString()), "");
                    }
                    else
                    {
                        myConsignment.CancelDocument(myUserAuthentication.LoginUserID);

                        ActivityStream.Activity.Log(myDBSetting, "CG", myConsignment.DocKey, 0L,
                            Localizer.GetString(ConsignmentString.CancelConsignment, myUserAuthentication.LoginUserID, myConsignment.DocNo.ToString()), "");
                    }

                    SetControlState();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "CSGN", myConsignment.DocKey);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        private void sbtnInsertBefore_Click(object sender, EventArgs e)
        {
            // The insert runs with undo capture paused, so it is recorded as a single undo
            // snapshot.
            ExecuteWithPauseUndo(delegate { InsertDetailBefore(); });
        }
    }
}
