/*
 * Event handlers and helpers for the journal entry form: they react to grid, editor, toolbar and
 * timer events by updating the bound JournalEntry in myJournalEntry and the enabled, visible and
 * read-only state of the controls bound to it. Changes to the document date or currency pull bank
 * buy rates from Currency and refresh the tax date label. Save buttons go through Save and then
 * either load a fresh entry from the command's AddNew or close the form. K.I.V. saves, timer
 * auto-saves and temp deletes share the myInProcessTempDocument counter, so an auto-save is
 * skipped while another temp operation is running. Print and preview check access rights before
 * building a ReportInfo for ReportTool.
 */
namespace CYDETOR.TelroNex.GL.JournalEntry
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using CYDETOR.TelroNex;

    using DevExpress.XtraEditors;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Data;
    using DevExpress.XtraEditors.Repository;
    using System.Globalization;
    using CYDETOR.Application;
    using CYDETOR.Localization;
    using CYDETOR.Controls;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.TelroNex.RegistryID;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.Controller;
    using Settings;
    using Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Controls;
    using Report;
    using System.Data;

    #endregion

    public partial class FormJournalEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Private Methods

        /// <summary>
        /// Hands the detail grid view to the range-set dialog, so the dialog works on the rows
        /// selected in the grid. The SelectionChanged handler below enables this button only when
        /// rows are selected and the entry is editable.
        /// </summary>
        private void sbtnRangeSet_Click(object sender, System.EventArgs e)
        {
            FormJournalEntryRangeSet.RangeSet(this, gridViewJournalEntryDetail, myDBSetting, myJournalEntry.IsAllowRunTaxType);
        }

        private void gridViewJournalEntryDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (myJournalEntry == null)
            {
                return;
            }

            // View mode disables the button even with rows selected. For example, three selected
            // rows in View mode still give Enabled = false, while one selected row in edit mode
            // gives true.
            bool vReadOnly = myJournalEntry.Action == JournalEntryAction.View;
            sbtnRangeSet.Enabled = !vReadOnly && gridViewJournalEntryDetail.SelectedRowsCount > 0;
        }

        private void iEditMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        private void iEditGridDescriptionMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myGridDescriptionMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// The caption is rebuilt only after the document number passes validation, so a value that
        /// fails validation never reaches the title.
        /// </summary>
        private void txtEdtDocNo_Validated(object sender, System.EventArgs e)
        {
            if (myJournalEntry == null)
            {
                return;
            }

            SetWindowCaption();
        }

        private void dateEdtDate_Validated(object sender, System.EventArgs e)
        {
            if (myJournalEntry == null)
            {
                return;
            }

            // myLastDocDate caches the last date handled here, so validating the same date again
            // skips the rate and tax-label refresh. DocDate must hold a DateTime at this point,
            // because the cast does not accept DBNull.
            if ((DateTime)myJournalEntry.DocDate == myLastDocDate)
            {
                return;
            }

            myLastDocDate = (DateTime)myJournalEntry.DocDate;
            if (myJournalEntry != null)
            {
                // The tax type column is editable only when the entry allows running tax type and
                // the user holds the CreateTaxEntry right. SetTaxDateForm applies the same rule
                // after a tax date is chosen.
                bool vCreateTaxEntryAccessible = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CreateTaxEntry.ToString());
                this.colTaxType.OptionsColumn.AllowEdit = myJournalEntry.IsAllowRunTaxType && vCreateTaxEntryAccessible;
                string vTaxTypeDisplayName = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                // The label is shown only when a tax date is set. Its date is formatted with the
                // invariant culture as two-digit day, two-digit month and four-digit year,
                // whatever the user's regional settings are.
                lblTaxDateDisplay.Visible = myJournalEntry.TaxDate != null;
                if (myJournalEntry.TaxDate != null)
                {
                    lblTaxDateDisplay.Text = Localizer.GetString(JournalEntryStringId.Code_TaxDateDisplay, vTaxTypeDisplayName, ((DateTime)myJournalEntry.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                }
            }

            SetWindowCaption();

            //Currency Rate must re-calc. when Currency Date change (unless currency is local currency)
            if ((string)myJournalEntry.CurrencyCode != myGeneralSetting.LocalCurrencyCode)
            {
                // The buy rate for the document currency is looked up on the new DocDate. A result
                // of zero or less is treated as "not found".
                decimal vBankBuyRate = Currency.Create(myDBSetting).GetBankBuyRate((string)myJournalEntry.CurrencyCode, (DateTime)myJournalEntry.DocDate);
                if (vBankBuyRate > 0)//leave the value unchanged when no value found
                {
                    myJournalEntry.CurrencyRate = vBankBuyRate;
                }
            }

            // This check is separate from the one above. It compares the tax base currency, not
            // the document currency, with the local currency, so ToTaxCurrencyRate can be
            // refreshed even when the document itself is in local currency. The rate converts the
            // document currency into the tax base currency on DocDate.
            if (myJournalEntry.Command.myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
            {
                decimal vBankBuyRate = Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency((string)myJournalEntry.CurrencyCode, myJournalEntry.Command.myTaxBaseCurrencyCode, (DateTime)myJournalEntry.DocDate);
                if (vBankBuyRate > 0)//leave the value unchanged when no value found
                {
                    myJournalEntry.ToTaxCurrencyRate = vBankBuyRate;
                }
            }
        }

        private void repositoryItemLookUpEditAccNo_EditValueChanged(object sender, System.EventArgs e)
        {
            // myAccNoFromPopup is set by the CloseUp handler below when the user accepts a popup
            // value. Only such a pick pushes the editor value straight into the grid row. The flag
            // is then cleared, so later typed changes do not force an update.
            if (myAccNoFromPopup)
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewJournalEntryDetail);
                myAccNoFromPopup = false;
            }
        }

        private void luEdtDocNoFormat_EditValueChanged(object sender, System.EventArgs e)
        {
            if (myJournalEntry != null)
            {
                // The format name is taken from the lookup's displayed Text, not its EditValue.
                myJournalEntry.DocNoFormatName = this.luEdtDocNoFormat.Text;
            }

            SetWindowCaption();
        }

        private void repositoryItemLookUpEditAccNo_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue)
            {
                myAccNoFromPopup = true;
            }
        }

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The exported text goes to the clipboard first. The message then tells the user to
            // paste it in Excel.
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myJournalEntry.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(Localizer.GetString(JournalEntryStringId.InfoMessage_SwitchToExcelToPaste));
        }

        /// <summary>
        /// Runs sDelegate with a wait cursor while undo capture is paused on both the master and
        /// the detail records, so the delegate's edits are not captured step by step. An
        /// AppException is shown as an error message. Any other exception propagates, but the
        /// finally block still resumes capture and restores the cursor. If capture is still paused
        /// after ResumeCapture, no state is saved for that record here.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor vCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            this.myMasterRecordUndo.PauseCapture();
            this.myDetailRecordUndo.PauseCapture();
            try
            {
                sDelegate();
            }
            catch (AppException vException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, vException.Message);
            }
            finally
            {
                this.myMasterRecordUndo.ResumeCapture();
                if (!this.myMasterRecordUndo.IsPauseCapture())
                {
                    this.myMasterRecordUndo.SaveState();
                }

                this.myDetailRecordUndo.ResumeCapture();
                if (!this.myDetailRecordUndo.IsPauseCapture())
                {
                    this.myDetailRecordUndo.SaveState();
                }
                Cursor.Current = vCursor;
            }
        }

        private void FormJournalEntry_Deactivate(object sender, System.EventArgs e)
        {
            // Records that the form has lost activation at least once. Nothing in these handlers
            // clears the flag.
            this.myHasDeactivated = true;
        }

        private void sbtnSave_Click(object sender, System.EventArgs e)
        {
            // On a failed save, DialogResult is reset to None so the form stays open even when the
            // button carries a dialog result.
            if (Save(CYDETOR.TelroNex.Document.SaveDocumentAction.None))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePreview_Click(object sender, System.EventArgs e)
        {
            // Same flow as sbtnSave_Click, but the save also requests a preview.
            if (Save(CYDETOR.TelroNex.Document.SaveDocumentAction.Preview))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePrint_Click(object sender, System.EventArgs e)
        {
            // Same flow as sbtnSave_Click, but the save also requests printing.
            if (Save(CYDETOR.TelroNex.Document.SaveDocumentAction.Print))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void CheckContinueToNewDocument()
        {
            if (myJournalEntry == null)
            {
                return;
            }

            // Continuing needs the "next record" box to be both visible and checked. If AddNew
            // returns null, the form closes just as it does when the box is off.
            if (chkedtNextRecord.Visible && chkedtNextRecord.Checked)
            {
                JournalEntry vNewJournalEntry = (JournalEntry)myJournalEntry.Command.AddNew();
                if (vNewJournalEntry != null)
                {
                    SetJournalEntry(vNewJournalEntry);
                    FocusFirstControl();
                    return;
                }
            }

            this.Close();
        }

        private void gridViewJournalEntryDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // When the detail grid has no rows, it draws the localized journal entry caption as
            // placeholder text.
            GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(JournalEntryStringId.Code_JournalEntry));
        }

        private bool SaveTempDocument(String saveReason)
        {
            // Returns false without saving while another temp save or delete is in progress, so
            // the auto-save timer and K.I.V. do not overlap. True means SaveToTempDocument ran
            // without throwing. Exceptions propagate to the caller after the counter has been
            // decremented in finally.
            if (myInProcessTempDocument > 0)
            {
                return false;
            }

            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myJournalEntry.SaveToTempDocument(saveReason);
                }
                finally
                {
                    // The counter is only decremented while it is positive, so it never goes below
                    // zero.
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }

            return true;
        }

        private void DeleteTempDocument()
        {
            lock (this)
            {
                // The counter is raised during the delete so that an auto-save tick arriving
                // meanwhile is skipped. Any error from TempDocument.Delete is swallowed.
                myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(myDBSetting, myJournalEntry.DocKey);
                }
                catch
                {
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

        private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e)
        {
            // AcceptEdit commits pending editor input so the temp document contains it. If
            // SaveTempDocument returns false because another temp operation is running, nothing
            // happens and the form stays open. mySaveInKIV is set before Close, so it is already
            // true while the form closes.
            this.AcceptEdit();
            try
            {
                if (this.SaveTempDocument("K.I.V."))
                {
                    mySaveInKIV = true;
                    this.Close();
                }
            }
            catch (AppException vException)
            {
                AppMessage.ShowErrorMessage(vException.Message);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-save runs only while the form is visible, the entry is editable, and auto-save
            // is enabled in TempDocumentSetting. Any error is discarded so the timer keeps firing.
            if (Visible && myJournalEntry.Action != JournalEntryAction.View && TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch
                {
                    //supress error
                }
            }
        }

        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            JournalEntry vJournalEntry = null;
            try
            {
                // Prev and Next move relative to the current DocNo; First and Last do not need it.
                // Any other button type leaves vJournalEntry null.
                switch (e.ButtonType)
                {
                    case CYDETOR.Controls.NavigatorButtonType.First:
                        vJournalEntry = (JournalEntry)myJournalEntry.Command.ViewFirst();
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Prev:
                        vJournalEntry = (JournalEntry)myJournalEntry.Command.ViewPrev((String)myJournalEntry.DocNo);
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Next:
                        vJournalEntry = (JournalEntry)myJournalEntry.Command.ViewNext((String)myJournalEntry.DocNo);
                        break;
                    case CYDETOR.Controls.NavigatorButtonType.Last:
                        vJournalEntry = (JournalEntry)myJournalEntry.Command.ViewLast();
                        break;
                }

            }
            catch (AppException vException)
            {
                // On an AppException the current entry stays loaded.
                AppMessage.ShowErrorMessage(vException.Message);
                return;
            }

            // A null result, such as when no record exists in that direction, leaves the form
            // unchanged.
            if (vJournalEntry != null)
            {
                SetJournalEntry(vJournalEntry);
            }
        }

        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // Access is checked in two stages. The preview right is always required. When
            // printed-document access rights are enabled and the entry has already been printed
            // (PrintCount > 0), the separate printed-preview right is also required. For example,
            // with PrintCount 0 only the first check applies.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PREVIEW", this))
            {
                return;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myJournalEntry.PrintCount > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.AccessMessagePrintedPreview))
                )
            {//re-print
                return;
            }
            JournalEntryReportCommand vReportCmd = JournalEntryReportCommand.Create(myDBSetting);
            ReportInfo vReportInfo = new ReportInfo(Localizer.GetString(JournalEntryString.JournalEntry, myJournalEntry.DocNo.ToString()), "GL_JE_DOC_REPORT_PRINT", "GL_JE_DOC_REPORT_EXPORT", "");
            vReportInfo.DocType = "JE";
            vReportInfo.DocKey = myJournalEntry.DocKey;
            vReportInfo.UpdatePrintCountTableName = "JE";
            // The before-print and before-export checks are attached to the ReportInfo, so
            // printing or exporting from the preview window runs CheckBeforePrint and
            // CheckBeforeExport first.
            vReportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            vReportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            vReportInfo.EmailAndFaxInfo = JournalEntryReportCommand.GetEmailAndFaxInfo(myJournalEntry.DocKey, myDBSetting);

            BeforePreviewDocumentEventArgs vEventArgs = new BeforePreviewDocumentEventArgs(vReportInfo.EmailAndFaxInfo, vReportInfo.DocKey, myDBSetting);
            // The same BeforePreviewDocument event args go first to the form's script object and
            // then to the entry's script object. They are then stored in Tag and travel with the
            // report.
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { vEventArgs.GetType() }, new object[] { vEventArgs });
            myJournalEntry.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { vEventArgs.GetType() }, new object[] { vEventArgs });
            vReportInfo.Tag = vEventArgs;

            ReportTool.PreviewReport("Journal Entry Document", vReportCmd.GetReportDataSource((long)myJournalEntry.DocKey),
                myDBSetting, e.DefaultReport, false, BasicReportOption.Load("JournalEntryReportOption.setting"), vReportInfo);
        }

        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // The gate matches the preview handler, but uses the print right and the printed-again
            // right. Unlike preview, no script hooks or before-print or before-export handlers are
            // attached.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PRINT", this))
            {
                return;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myJournalEntry.PrintCount > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessMessagePrintedAgain))
                )
            {//re-print
                return;
            }
            JournalEntryReportCommand vReportCmd = JournalEntryReportCommand.Create(myDBSetting);
            ReportInfo vReportInfo = new ReportInfo(Localizer.GetString(JournalEntryString.JournalEntry, myJournalEntry.DocNo.ToString()), "GL_JE_DOC_REPORT_PRINT", "GL_JE_DOC_REPORT_EXPORT", "");
            vReportInfo.DocType = "JE";
            vReportInfo.DocKey = myJournalEntry.DocKey;
            vReportInfo.UpdatePrintCountTableName = "JE";
            vReportInfo.EmailAndFaxInfo = JournalEntryReportCommand.GetEmailAndFaxInfo(myJournalEntry.DocKey, myDBSetting);

            ReportTool.PrintReport("Journal Entry Document", vReportCmd.GetReportDataSource((long)myJournalEntry.DocKey),
                myDBSetting, e.DefaultReport, BasicReportOption.Load("JournalEntryReportOption.setting"), vReportInfo);
        }

        private void ControlCurrencyRateLookupEdit()
        {
            // Nothing changes while no currency is set.
            if (myJournalEntry == null || myJournalEntry.CurrencyCode == DBNull.Value)
            {
                return;
            }

            // The rate lookup is shown only for a foreign currency while editing. Its list is then
            // filtered to the entry's currency.
            luEdtCurrencyRate.Visible = (string)myJournalEntry.CurrencyCode != myGeneralSetting.LocalCurrencyCode
                && !(myJournalEntry.Action == JournalEntryAction.View);

            if (mySalesCurrencyLookupEditBuilder != null)
            {
                mySalesCurrencyLookupEditBuilder.FilterCurrency((String)myJournalEntry.CurrencyCode);
            }
        }

        private void lookUpEdtCurrencyCode_Validated(object sender, EventArgs e)
        {
            if (myJournalEntry == null)
            {
                return;
            }

            // Read-only flags are set before the lookup's visibility and filter, both from the
            // currency just validated.
            SetCurrencyRateReadControl();
            ControlCurrencyRateLookupEdit();
        }

        private void SetCurrencyRateReadControl()
        {
            if (lookUpEdtCurrencyCode == null)
            {
                return;
            }

            // The comparison uses the lookup's displayed Text. The rate box is read-only when the
            // selected currency is the local currency. The tax rate box is read-only when the
            // selected currency equals the tax base currency.
            textEdtCurrencyRate.Properties.ReadOnly = lookUpEdtCurrencyCode.Text == myGeneralSetting.LocalCurrencyCode;
            textEdtToTaxCurrencyRate.Properties.ReadOnly = lookUpEdtCurrencyCode.Text == myJournalEntry.Command.myTaxBaseCurrencyCode;
        }

        private void luEdtCurrencyRate_EditValueChanged(object sender, EventArgs e)
        {
            // A picked rate is rounded by the decimal setting before it is stored. Picks are
            // ignored when the entry is in local currency.
            if (luEdtCurrencyRate.EditValue != null && (string)myJournalEntry.CurrencyCode != myGeneralSetting.LocalCurrencyCode)
            {
                myJournalEntry.CurrencyRate = this.myDecimalSetting.RoundCurrencyRate(luEdtCurrencyRate.EditValue);
            }
        }

        private void repositoryItemMRUEditDescription_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.myJournalEntry != null)
            {
                // Ctrl+B in a grid description cell copies the header description from
                // mruEdtDescription into the cell. e.Handled stops the key from being processed
                // further. Nothing happens in View mode.
                if (this.myJournalEntry.Action != JournalEntryAction.View
&& e.Control
&& e.KeyCode == Keys.B)
                {
                    DevExpress.XtraEditors.MRUEdit vMRUEdit = (DevExpress.XtraEditors.MRUEdit)sender;
                    if (vMRUEdit != null)
                    {
                        vMRUEdit.EditValue = this.mruEdtDescription.EditValue;
                    }
                    e.Handled = true;
                }
            }
        }

        private void barBtnViewPostingDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pending edits are committed first so the posting built below reflects them.
            AcceptEdit();

            string vVoucherNo = Localizer.GetString(JournalEntryStringId.Code_JournalVoucher) + (string)myJournalEntry.DocNo;
            string vDocType = "JE";
            long vDocKey = myJournalEntry.DocKey;
            TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails vFormTransactionDetails;
            if (myJournalEntry.Action == JournalEntryAction.View)
            {
                // In View mode, stored postings are shown by document type and key. For a source
                // type other than "GI", the source document's type and key are used instead of the
                // entry's own "JE" key.
                if (myJournalEntry.SourceType.HasValue && (string)myJournalEntry.SourceType != "GI")
                {
                    vDocType = (string)myJournalEntry.SourceType;
                    vDocKey = myJournalEntry.SourceKey;
                }

                vFormTransactionDetails = new TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails(
                myDBSetting, vVoucherNo, vDocType, vDocKey);
            }
            else
            {
                // While editing, GL transactions are built from the in-memory dataset rather than
                // read by document key.
                vFormTransactionDetails = new TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails(
                    myDBSetting, vVoucherNo, myJournalEntry.Command.GetGLTrans(myJournalEntry.JournalEntryDataSet, myDBSetting));
            }

            try
            {
                vFormTransactionDetails.ShowDialog(this);
            }
            finally
            {
                // The dialog is disposed even if ShowDialog throws.
                vFormTransactionDetails.Dispose();
            }
        }

        private void lookUpEdtCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            // Validation is forced as soon as the value changes. EndCurrentEdit is posted with
            // BeginInvoke, so it runs after the current event handling has finished.
            lookUpEdtCurrencyCode.DoValidate();
            this.BeginInvoke(new MethodInvoker(EndCurrentEdit));
        }

        private void EndCurrentEdit()
        {
            if (myJournalEntry == null)
            {
                return;
            }

            // Commits the pending edit on the master row's binding and refreshes the bound
            // controls so they re-read its values.
            CurrencyManager vCurrencyManager = (CurrencyManager)this.BindingContext[myJournalEntry.DataTableMaster];
            if (vCurrencyManager != null)
            {
                vCurrencyManager.EndCurrentEdit();
                vCurrencyManager.Refresh();
            }
        }

        private void txtEdtDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the document number format dropdown, but only when that lookup
            // is visible. Otherwise the key passes through.
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        private void gridViewJournalEntryDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            // Moving to another column rebuilds the tax type lookup for the focused row, so its
            // list matches that row's SupplyPurchase value.
            ChangeTaxTypeLookupEdit();
        }

        /// <summary>
        /// To change TaxType lookupedit based on the selected supplypurchase
        /// </summary>
        private void ChangeTaxTypeLookupEdit()
        {
            // vDataRow is null when no data row is focused, and nothing changes in that case.
            DataRow vDataRow = gridViewJournalEntryDetail.GetDataRow(gridViewJournalEntryDetail.FocusedRowHandle);
            if (vDataRow == null)
            {
                return;
            }

            string vSupplyPurchase = vDataRow["SupplyPurchase"].ToString();
            // Rebuilding happens only when SupplyPurchase differs from the cached value. Handlers
            // of the builder used last are unlinked first: supply for "" or "S", purchase for "P".
            // The editor is then rebuilt with the supply builder for "S" and the purchase builder
            // for any other value. For example, a cached "S" and a row with "P" unlink supply and
            // build purchase.
            if (vSupplyPurchase == myLastSupplyPurchase)
            {
                return;
            }

            //unlink evnets
            if (myLastSupplyPurchase == "" || myLastSupplyPurchase == "S")
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);
            else if (myLastSupplyPurchase == "P")
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);

            //rebuild build
            if (vSupplyPurchase == "S")
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
            else
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

            // Caching the value lets later focus changes on rows of the same type skip the
            // rebuild.
            myLastSupplyPurchase = vSupplyPurchase;
        }

        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling inclusive tax commits the master row edit straight away rather than waiting
            // for focus to leave the box.
            EndCurrentEdit();
        }

        private void barBtnShowTaxSummary_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passes the live master and detail tables, so the summary includes unsaved changes.
            TelroNex.Tax.FormTaxSummary.ShowTaxSummary(this, myDBSetting, myJournalEntry.DataTableMaster, myJournalEntry.DataTableDetail, null, TaxSummaryCallerType.InvokeFromTransactionForm);
        }

        private void viewSourceButton_Click(object sender, EventArgs e)
        {
            // "GI" sources open the source document by SourceKey. Otherwise a POS posting opens
            // only when myPosPostingDocKey is positive, and else nothing happens.
            if ((string)myJournalEntry.SourceType == "GI")
            {
                DocumentDispatcher.Open(myDBSetting, "GI", (long)myJournalEntry.SourceKey);
            }
            else if (myPosPostingDocKey > 0)
            {
                AccountingDocumentDispatcher.Open(myDBSetting, "PosPosting", myPosPostingDocKey, true);
            }
        }

        private void iSetTaxDate_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetTaxDateForm();
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK. After OK it re-applies the same tax
        /// column and tax date label rules as the date handler. The dialog receives DocDate, which
        /// must therefore hold a DateTime.
        /// </summary>
        private bool SetTaxDateForm()
        {
            using (FormSetTaxDate vFormSetTaxDate = new FormSetTaxDate(myDBSetting, (DateTime)myJournalEntry.DocDate))
            {
                vFormSetTaxDate.TaxDate = myJournalEntry.TaxDate;
                if (vFormSetTaxDate.ShowDialog(this) == DialogResult.OK)
                {
                    myJournalEntry.TaxDate = vFormSetTaxDate.TaxDate;

                    bool vCreateTaxEntryAccessible = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CreateTaxEntry.ToString());
                    this.colTaxType.OptionsColumn.AllowEdit = myJournalEntry.IsAllowRunTaxType && vCreateTaxEntryAccessible;
                    string vTaxTypeDisplayName = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                    lblTaxDateDisplay.Visible = myJournalEntry.TaxDate != null;
                    if (myJournalEntry.TaxDate != null)
                    {
                        lblTaxDateDisplay.Text = Localizer.GetString(JournalEntryStringId.Code_TaxDateDisplay, vTaxTypeDisplayName, ((DateTime)myJournalEntry.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    }
                    return true;
                }
            }
            return false;
        }
        #endregion

    }
}
