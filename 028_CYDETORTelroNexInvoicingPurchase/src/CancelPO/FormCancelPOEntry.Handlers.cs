/*
 * Event handlers for the cancel purchase order entry window. They cover the window's load,
 * activation, close and visibility, the save, delete, edit and cancel buttons, document
 * navigation, printing and preview, the header editors, the rounding menu and the detail and
 * package grids. Shared flags steer their order: myInFormLoading mutes focused-row work during
 * load, myIsFinishLoadForm gates the discount menu item, and myHasDeactivated and myHasClosed
 * decide what Activated refreshes. Every action that changes the document pauses auto-save and
 * resumes it in a finally block, so the timer tick cannot save halfway through. The detail grid's
 * custom summaries add up per-field totals in private fields across the Start, Calculate and
 * Finalize phases.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Action = CYDETOR.TelroNex.Invoicing.Action;
using DelphiConstants = System.Windows.Forms.DialogResult;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    // The handlers the designer wires, modelled on the purchase order entry's
    // (PurchaseOrder/FormPurchaseOrderEntry.GridAndButtonHandlers.cs and .Handlers.cs) and the cancel sales order
    // entry's (019 CancelSO/FormCancelSOEntry.ButtonHandlers.cs), over this entry's own methods.
    public partial class FormCancelPOEntry
    {
        #region Window events
        private void FormCancelPurchaseOrder_Load(object sender, EventArgs e)
        {
            // Focus and row events raised while the document and controls are set up skip their
            // work; the focused-row handler runs once at the end instead.
            myInFormLoading = true;
            // Auto-save stays paused for the whole setup and resumes in the finally block even if
            // a setup step throws.
            DisableAutoSave();
            try
            {
                // The passed-in document is bound first because the later setup steps read it; the
                // pass-in field is then set to null.
                SetCancelPO(myPassInCancelPO);
                myPassInCancelPO = null;

                LoadLocalSetting();
                InitFormControls();
                SetupRemark();
                myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
                // The visible indexes of the location, project and department columns are stored
                // at this point, after the controls are initialised and the detail layout object
                // is created.
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                myPackageGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPackageDetail);

                // Access rights are applied now and again whenever the module controller or the
                // user's access rights change, through the two listeners registered below with
                // this form.
                SetModuleFeatureAndControlAccessRight(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                // When the form filters by location, users cannot edit the location column.
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(SetModuleFeatureAndControlAccessRight), this);
                myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);
                // Set only when every setup step above has completed without throwing.
                myIsFinishLoadForm = true;
            }
            finally
            {
                EnableAutoSave();
                myInFormLoading = false;
                // During load the focused-row handler returned early. It is run once here for the
                // current row, with the same handle as old and new, provided a row is focused.
                if (gvDetail.FocusedRowHandle >= 0)
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
        }

        private void FormCancelPurchaseOrder_Activated(object sender, EventArgs e)
        {
            // Set while the grid's validation dialogs are open, so their re-activation does not
            // refresh lookups or move focus mid-edit.
            if (mySkipExecuteFormActivated)
                return;
            // Re-read from the registry on every activation that is not skipped.
            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());
            // Nothing here resets myHasDeactivated. Once the window has lost focus, every later
            // activation refreshes the lookups instead of focusing the first control.
            if (myHasDeactivated)
                RefreshLookupEdit();
            else
                FocusFirstControl();
            // A hidden form shown again rebuilds tax type and footer.
            if (myHasClosed)
            {
                InitTaxType();
                FooterAdjustment();
                myHasClosed = false;
            }
            // Creditor code editability is recomputed on every activation that is not skipped.
            SetCreditorCodeEditable();
        }

        private void FormCancelPurchaseOrder_Deactivate(object sender, EventArgs e)
        {
            myHasDeactivated = true;
        }

        private void FormCancelPurchaseOrder_Closing(object sender, CancelEventArgs e)
        {
            // With no document bound, the close goes ahead with no prompt, no script calls and no
            // Cleanup.
            if (myCancelPO == null)
                return;

            // Asks to save only for a visible form that is not a delete nor just saved to K.I.V.;
            // a failed save or Cancel keeps the window open, No discards the changes.
            if (myCancelPO.Action != Action.Delete && Visible && !mySaveInKIV)
            {
                // Commits the grid's pending row edit so that IsModified also sees changes still
                // open in the grid.
                gridControlDetail.MainView.UpdateCurrentRow();
                if (myCancelPO.IsModified())
                {
                    // Brings the window to the front before the save-changes question is shown
                    // over it.
                    Activate();
                    DelphiConstants r = AppMessage.ShowConfirmSaveChangesMessage(this);
                    if (r == DelphiConstants.Yes)
                    {
                        if (!Save(SaveDocumentAction.Save))
                            e.Cancel = true;
                    }
                    else if (r == DelphiConstants.No)
                        e.Cancel = false;
                    else
                        e.Cancel = true;
                }
            }

            // Only when the close goes ahead do the scripts get OnFormClosed: first the form's
            // script object, then the document's script object twice, with two different argument
            // shapes. Cleanup runs last, after the scripts have seen the controls.
            if (!e.Cancel)
            {
                FormClosedEventArgs args = new FormClosedEventArgs(this, myCancelPO);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
                myCancelPO.ScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });

                // This argument object carries the header panel, detail grid and tab control, and
                // is passed with the form itself as the sender.
                CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.FormClosedEventArgs argsForForm =
                    new CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.FormClosedEventArgs(myCancelPO, panelHeader, gridControlDetail, tabControl1);
                myCancelPO.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), argsForForm.GetType() }, new object[] { this, argsForForm });

                Cleanup();
            }
        }

        private void FormCancelPurchaseOrder_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Centred on the primary screen's working area only in Normal state. For example,
                // a 1000×700 form on a 1920×1040 working area is placed at ((1920-1000)/2,
                // (1040-700)/2) = (460, 170).
                if (WindowState == FormWindowState.Normal)
                {
                    Location = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2,
                        (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
                }
                // The layout adjustments run on every show, before the OnFormShow scripts, so the
                // scripts see the adjusted layout.
                ToTaxCurrencyRateAdjustment();
                AdjustBottomButtons();
                FooterHeightAdjustment();

                FormShowEventArgs args = new FormShowEventArgs(this, myCancelPO);
                // The form's script object runs OnFormShow first, then the document's.
                myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
                myCancelPO.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
            }
            else
            {
                // The next Activated rebuilds tax type and footer.
                myHasClosed = true;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-save skips hidden forms, deletions and a paused auto-save; errors are only
            // logged so a tick never interrupts the user.
            if (Visible && myCancelPO != null && myCancelPO.Action != Action.Delete
                && TempDocumentSetting.Default.EnableAutoSave && !IsAutoSaveDisabled())
            {
                try
                {
                    // SaveTempDocument is given "Auto-save" as its argument.
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    // The exception is written to the error log; nothing here stops the timer, so
                    // later ticks try again.
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Only the page named "tabPageMain" recalculates the footer height when selected.
            // Other pages, or a null page, do nothing.
            if (e.Page != null && e.Page.Name == "tabPageMain")
                FooterHeightAdjustment();
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Resetting DialogResult to None keeps a modal form from closing when the button carries
        /// its own dialog result.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A failed save keeps the dialog open with the user's edits.
            if (Save(SaveDocumentAction.Save))
                CheckContinueToNewDocument();
            else
                DialogResult = DialogResult.None;
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            // Same flow as btnOK_Click; only the action passed to Save differs (Preview here,
            // DirectPrint in the print handler).
            if (Save(SaveDocumentAction.Preview))
                CheckContinueToNewDocument();
            else
                DialogResult = DialogResult.None;
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.DirectPrint))
                CheckContinueToNewDocument();
            else
                DialogResult = DialogResult.None;
        }

        /// <summary>
        /// With "keep after save" on, the window starts a new document after a save; otherwise it
        /// closes (the dialog result of the save button).
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (chkedtSaveNew.Checked)
            {
                // The new document from AddNew replaces the saved one in the same window, and
                // focus returns to the first control.
                SetCancelPO(myCancelPOCommand.AddNew());
                FocusFirstControl();
            }
            else
            {
                // DialogResult is set to OK before Close, so a caller that showed the form as a
                // dialog sees OK.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deleting needs the delete right. When printed-document control is on and the
            // document has been printed at least once, a second right is needed as well, and that
            // check carries the "has been printed" message.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_DELETE", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCancelPO.PrintCount > 0
                && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeleteHasBeenPrintedDocument)))
                return;
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(CancelPOStringId.ConfirmMessage_DeleteCancelPO, myCancelPO.DocNo)))
            {
                // Auto-save is paused during the delete; the window closes only on success.
                DisableAutoSave();
                try
                {
                    // A concurrency conflict goes to the shared delete helper and an AppException
                    // shows its message; both return and the window stays open. Auto-save resumes
                    // in finally in every case.
                    myCancelPO.Delete();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                    return;
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                finally
                {
                    EnableAutoSave();
                }
                // Reached only when Delete did not throw.
                Close();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Same two-step rights check as delete, using the edit and printed-edit rights.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_EDIT", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCancelPO.PrintCount > 0
                && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.ModifyHasBeenPrintedDocument)))
                return;
            // The window switches to edit mode only if the document's Edit succeeds.
            try
            {
                // If Edit throws, none of the following steps run and the window keeps its current
                // mode. Otherwise caption, buttons, creditor editability and edit-mode controls
                // follow, and the activity is logged.
                myCancelPO.Edit();
                WindowCaptionAdjustment();
                ButtonAdjustment();
                SetCreditorCodeEditable();
                SwitchToEditMode();
                // The focused-row handler works out its read-only state from the document's
                // Action, so running it again after Edit recomputes the row buttons' enabled
                // state.
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "XP", myCancelPO.DocKey, 0,
                    Localizer.GetString(CancelPOString.EditedCancelPO, myUserAuthentication.LoginUserID, myCancelPO.DocNo.ToString()), string.Empty);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            // The same button toggles the state: a cancelled document is uncancelled, any other
            // is cancelled, after the user confirms.
            string message = myCancelPO.Cancelled
                ? Localizer.GetString(CancelPOStringId.ConfirmMessage_UncanceledCancelPO, myCancelPO.DocNo)
                : Localizer.GetString(CancelPOStringId.ConfirmMessage_CancelCancelPO, myCancelPO.DocNo);
            if (!AppMessage.ShowConfirmMessage(this, message))
                return;
            try
            {
                // Auto-save is paused inside the outer try, so a throw from the cancel or uncancel
                // still resumes it before the catch handlers below run.
                DisableAutoSave();
                try
                {
                    if (myCancelPO.Cancelled)
                    {
                        // The activity is logged only after the state change itself has not
                        // thrown.
                        myCancelPO.UncancelDocument(myUserAuthentication.LoginUserID);
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "XP", myCancelPO.DocKey, 0,
                            Localizer.GetString(CancelPOString.UncancelCancelPO, myUserAuthentication.LoginUserID, myCancelPO.DocNo.ToString()), string.Empty);
                    }
                    else
                    {
                        myCancelPO.CancelDocument(myUserAuthentication.LoginUserID);
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "XP", myCancelPO.DocKey, 0,
                            Localizer.GetString(CancelPOString.CancelCancelPO, myUserAuthentication.LoginUserID, myCancelPO.DocNo.ToString()), string.Empty);
                    }
                }
                finally
                {
                    EnableAutoSave();
                }
                // Undo history is cleared only after a successful change.
                myMasterRecordUndo.Reset();
                myDetailRecordUndo.Reset();
                myPackageDetailRecordUndo.Reset();
            }
            catch (DBConcurrencyException)
            {
                // Unlike the delete path, the concurrency helper here receives the database
                // setting, the "XP" type and the document key. The return skips the footer, button
                // and caption refresh.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "XP", myCancelPO.DocKey);
                return;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            // Reached only after a successful change; footer, buttons and caption are refreshed to
            // show the new cancelled state.
            FooterAdjustment();
            ButtonAdjustment();
            WindowCaptionAdjustment();
        }

        private void sbtnFindCreditor_Click(object sender, EventArgs e)
        {
            string creditorCode = CYDETOR.TelroNex.ARAP.Creditor.FormFindCreditor.ShowFindCreditorDialog(myDBSetting);
            // A null, empty or whitespace-only result leaves the current creditor code unchanged.
            if (creditorCode != null && creditorCode.Trim().Length > 0)
                lookUpEditCreditorCode.EditValue = creditorCode;
        }

        private void navigator1_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            CancelPO resultDoc = null;
            // First and Last need no position; Prev and Next look up from the current DocNo. Any
            // other button type leaves resultDoc null.
            if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
                resultDoc = myCancelPOCommand.ViewFirst();
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
                resultDoc = myCancelPOCommand.ViewPrev((string)myCancelPO.DocNo);
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                resultDoc = myCancelPOCommand.ViewNext((string)myCancelPO.DocNo);
            else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
                resultDoc = myCancelPOCommand.ViewLast();
            // No document in that direction: the current one stays.
            if (resultDoc != null)
                SetCancelPO(resultDoc);
        }

        private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The window closes only when SaveToKIVFolder returns true.
            if (SaveToKIVFolder("K.I.V."))
                Close();
        }

        private ReportInfo NewDocumentReportInfo()
        {
            // Shared by print and preview. It holds the document-number title, the print and
            // export right IDs, the "XP" document type and key, and the table whose print count is
            // updated.
            ReportInfo info = new ReportInfo(Localizer.GetString(CancelPOString.CancelPO, myCancelPO.DocNo),
                "INV_PURCHASE_XP_DOC_REPORT_PRINT", "INV_PURCHASE_XP_DOC_REPORT_EXPORT", string.Empty);
            info.DocType = "XP";
            info.DocKey = myCancelPO.DocKey;
            info.UpdatePrintCountTableName = "XP";
            return info;
        }

        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_DOC_REPORT_PRINT", this))
                return;
            // Printing needs the print right and must pass CheckPrintedDocument for DirectPrint.
            // The report data source is loaded for this one document key.
            if (!CheckPrintedDocument(SaveDocumentAction.DirectPrint))
                return;
            ReportTool.PrintReport(btnPrint.ReportType, myCancelPOListingReport.GetReportDataSource(myCancelPO.DocKey),
                myDBSetting, e.DefaultReport, ((InvoicingCommonCommand)myCancelPOCommand).ReportOption, NewDocumentReportInfo());
        }

        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_DOC_REPORT_PREVIEW", this))
                return;
            if (!CheckPrintedDocument(SaveDocumentAction.PreviewPrint))
                return;
            // Preview adds email and fax details and before-print and before-export checks to the
            // report info. Both script objects then get BeforePreviewDocument, and the argument
            // object is kept in info.Tag.
            ReportInfo info = NewDocumentReportInfo();
            info.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCancelPO.DocKey, "XP", false, myDBSetting);
            info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            BeforePreviewDocumentEventArgs previewArgs = new BeforePreviewDocumentEventArgs(info.EmailAndFaxInfo, info.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { previewArgs.GetType() }, new object[] { previewArgs });
            myCancelPO.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { previewArgs.GetType() }, new object[] { previewArgs });
            info.Tag = previewArgs;
            // The preview opens only when AllowPreview is true after the scripts have run.
            if (previewArgs.AllowPreview)
            {
                ReportTool.PreviewReport(btnPreview.ReportType, myCancelPOListingReport.GetReportDataSource(myCancelPO.DocKey),
                    myDBSetting, e.DefaultReport, true, ((InvoicingCommonCommand)myCancelPOCommand).ReportOption, info);
            }
        }
        #endregion

        #region Header editors
        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the doc number format list when that list is shown.
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();
                    // Marked handled so the key does not reach the document number editor itself.
                    e.Handled = true;
                }
            }
        }

        private void textEditInvAddr1_Validated(object sender, EventArgs e)
        {
            // Any validated edit of the first invoice address line sets the manual-edit flag;
            // nothing in this file clears it.
            if (myCancelPO != null)
                myCancelPO.IsInvoiceAddressEditedManually = true;
        }

        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling inclusive tax ends the document edit at once.
            EndDocumentEdit();
        }

        private void lookUpEditCurrency_EditValueChanged(object sender, EventArgs e)
        {
            // DoValidate runs the currency editor's validation immediately, before the document
            // edit is ended.
            lookUpEditCurrency.DoValidate();
            // Deferred so the document edit ends after the currency change is processed.
            BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));
        }
        #endregion

        #region Rounding and calculation menu
        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            // Each time the menu opens, the check mark is synced from the document, so it shows
            // the current setting.
            bChkItmCalcDiscountOnUnitPrice.Checked = myCancelPO.CalcDiscountOnUnitPrice;
        }

        private void bChkItmCalcDiscountOnUnitPrice_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Changes raised while loading are ignored, so the loaded setting is kept.
            if (myIsFinishLoadForm)
                myCancelPO.CalcDiscountOnUnitPrice = bChkItmCalcDiscountOnUnitPrice.Checked;
        }

        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
        {
            // Each item is checked exactly when it equals the document's method, so at most one
            // item shows a check.
            barChkItmWholeDocument_Ver1.Checked = myCancelPO.RoundingMethod == DocumentRoundingMethod.WholeDocumentRounding_Ver1;
            barChkItmWholeDocument_Ver2.Checked = myCancelPO.RoundingMethod == DocumentRoundingMethod.WholeDocumentRounding_Ver2;
            barChkItmWholeDocument_Ver3.Checked = myCancelPO.RoundingMethod == DocumentRoundingMethod.WholeDocumentRounding_Ver3;
            barChkItmLineByLine_Ver1.Checked = myCancelPO.RoundingMethod == DocumentRoundingMethod.LineByLineRounding_Ver1;
            barChkItmLineByLine_Ver2.Checked = myCancelPO.RoundingMethod == DocumentRoundingMethod.LineByLineRounding_Ver2;
        }

        private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarCheckItem item = e.Item as BarCheckItem;
            // Only a newly checked item switches the method, when the registry allows it, the
            // document is not only viewed and the user confirms; the menu is set back from the
            // document afterwards either way.
            if (item == null || !item.Checked || myCancelPO == null)
                return;
            // An item that is not one of the first four maps to LineByLineRounding_Ver2.
            DocumentRoundingMethod method =
                item == barChkItmWholeDocument_Ver1 ? DocumentRoundingMethod.WholeDocumentRounding_Ver1 :
                item == barChkItmWholeDocument_Ver2 ? DocumentRoundingMethod.WholeDocumentRounding_Ver2 :
                item == barChkItmWholeDocument_Ver3 ? DocumentRoundingMethod.WholeDocumentRounding_Ver3 :
                item == barChkItmLineByLine_Ver1 ? DocumentRoundingMethod.LineByLineRounding_Ver1 :
                DocumentRoundingMethod.LineByLineRounding_Ver2;
            // A new registry object is created to read the permission on each click. A document
            // opened only for viewing never allows the change.
            bool allow = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod()) && myCancelPO.Action != Action.View;
            if (allow && myCancelPO.RoundingMethod != method
                && AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.RoundingMethodChangedInfo)))
            {
                myCancelPO.RoundingMethod = method;
            }
            // Syncing from the document undoes a refused choice. For example, if the user declines
            // the confirmation, the menu shows the old method checked again.
            barSubItemRoundingMethod_Popup(sender, EventArgs.Empty);
        }
        #endregion

        #region Detail grid
        private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (myInFormLoading || myCancelPO == null)
                return;
            // If the pending cell edit cannot be ended, the row-dependent state is left as is.
            if (!EndGridEdit())
                return;
            // Batch and UOM filtering is reapplied for the newly focused row.
            FilterItemBatchAndUOM(gvDetail);
            // When tax type may not run, both tax type columns are made non-editable again on
            // every focus move.
            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                colDetailTaxType.OptionsColumn.AllowEdit = false;
            }
            // A document opened for deletion is read-only; row buttons also need a row.
            bool nonEdit = myCancelPO.Action == Action.Delete || myCancelPO.Action == Action.View;
            // With no rows, the row buttons are disabled even in edit mode.
            bool hasRow = gvDetail.RowCount > 0;
            sbtnDeleteDTL.Enabled = hasRow && !nonEdit;
            sbtnLeftIndent.Enabled = hasRow && !nonEdit;
            sbtnRightIndent.Enabled = hasRow && !nonEdit;
            sbtnFontStyle.Enabled = hasRow && !nonEdit;
        }

        private void gvDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            // Same filtering and tax-type rule as the focused-row handler, but with no load or
            // null-document guard.
            FilterItemBatchAndUOM(gvDetail);
            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                colDetailTaxType.OptionsColumn.AllowEdit = false;
            }
        }

        private void gvDetail_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            // An empty detail grid draws the localized cancel purchase order code as its
            // background text.
            GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(CancelPOStringId.Code_CancelPO));
        }

        private void gvDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView gridView = sender as GridView;
            // A null or DBNull value, or no focused column, leaves the edit valid without checks.
            if (gridView == null || gridView.FocusedColumn == null || e.Value == null || e.Value == DBNull.Value)
                return;
            // Only the discount text is checked here: a text that does not parse becomes the
            // cell's error.
            if (gridView.FocusedColumn.FieldName == "Discount")
            {
                try
                {
                    // The parser is called with a base of 0 only to test the text. The result is
                    // discarded; only a thrown AppException matters, and its message becomes the
                    // cell error.
                    CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
                }
                catch (AppException ex)
                {
                    e.ErrorText = ex.Message;
                    e.Valid = false;
                }
            }
        }

        private void gvDetail_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            GridSummaryItem item = e.Item as GridSummaryItem;
            GridView view = sender as GridView;
            if (item == null || view == null)
                return;
            // Start resets the field's total to 0, Calculate adds each counted row's value, and
            // Finalize returns the sum. For example, item rows with Qty 2 and 3 plus an "S" row
            // with Qty 5 give a total of 5.
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
            {
                SetDetailTotal(item.FieldName, 0, false);
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
            {
                // Subtotal lines (DtlType "S") are skipped so their amounts are not counted twice.
                DataRow row = view.GetDataRow(e.RowHandle);
                // A summary field missing from the row's table is skipped, as are rows whose
                // DtlType text is "S".
                if (row != null && row.Table.Columns.Contains(item.FieldName) && row["DtlType"].ToString() != "S")
                    SetDetailTotal(item.FieldName, CYDETOR.Data.Convert.ToDecimal(row[item.FieldName]), true);
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {
                e.TotalValue = GetDetailTotal(item.FieldName);
            }
        }

        private decimal GetDetailTotal(string fieldName)
        {
            // Any field not listed here returns 0, so a summary on another field shows 0.
            switch (fieldName)
            {
                case "Tax": return myTotalOfTax;
                case "LocalTax": return myTotalOfLocalTax;
                case "SubTotalExTax": return myTotalOfSubTotalExTax;
                case "SubTotalWithTax": return myTotalOfSubTotalWithTax;
                case "Qty": return myTotalOfQty;
                case "FOCQty": return myTotalOfFOCQty;
                case "SmallestQty": return myTotalOfSmallestQty;
                case "TaxableAmt": return myTotalOfTaxableAmt;
                case "SubTotal": return myTotalOfSubTotal;
                case "LocalSubTotal": return myTotalOfLocalSubTotal;
                case "LocalTotalCost": return myTotalOfLocalTotalCost;
                case "DiscountAmt": return myTotalOfDiscountAmt;
                default: return 0;
            }
        }

        private void SetDetailTotal(string fieldName, decimal value, bool add)
        {
            // With add false the total becomes value; with add true value is added to the stored
            // total. A field not listed below is dropped.
            decimal total = (add ? GetDetailTotal(fieldName) : 0) + value;
            switch (fieldName)
            {
                case "Tax": myTotalOfTax = total; break;
                case "LocalTax": myTotalOfLocalTax = total; break;
                case "SubTotalExTax": myTotalOfSubTotalExTax = total; break;
                case "SubTotalWithTax": myTotalOfSubTotalWithTax = total; break;
                case "Qty": myTotalOfQty = total; break;
                case "FOCQty": myTotalOfFOCQty = total; break;
                case "SmallestQty": myTotalOfSmallestQty = total; break;
                case "TaxableAmt": myTotalOfTaxableAmt = total; break;
                case "SubTotal": myTotalOfSubTotal = total; break;
                case "LocalSubTotal": myTotalOfLocalSubTotal = total; break;
                case "LocalTotalCost": myTotalOfLocalTotalCost = total; break;
                case "DiscountAmt": myTotalOfDiscountAmt = total; break;
            }
        }
        #endregion

        #region Package grid
        private void gridViewPackage_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView gridView = sender as GridView;
            // Unlike the detail grid, there is no load guard here; only a null document or a
            // non-grid sender stops the handler.
            if (myCancelPO == null || gridView == null)
                return;
            FilterItemBatchAndUOM(gridView);
            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                // The package view's own TaxType column is locked only if that column exists.
                if (gridView.Columns["TaxType"] != null)
                    gridView.Columns["TaxType"].OptionsColumn.AllowEdit = false;
            }
            // Indent and font actions are off while a package row is focused.
            sbtnLeftIndent.Enabled = false;
            sbtnRightIndent.Enabled = false;
            sbtnFontStyle.Enabled = false;
        }

        private void gridViewPackage_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView != null)
                FilterItemBatchAndUOM(gridView);
        }

        private void gridViewPackage_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null)
                return;
            // Columns listed in myDisplayColumnsHashTable show the row's raw value.
            DataRow row = gridView.GetDataRow(e.RowHandle);
            if (row != null && myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName))
                e.DisplayText = row[e.Column.FieldName].ToString();
        }
        #endregion
    }
}
