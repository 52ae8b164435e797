/*
 * Handles the journal entry form's events and the helpers they share, all working on the current
 * document in myJournalEntry. A document date change refreshes the tax-date label, the window
 * caption and the bank-buy currency rates. The handlers also cover save buttons, temp-document
 * saves (K.I.V. and timer auto-save), record navigation, report preview and print, currency-rate
 * editors, the tax-type lookup and the posting-details and source-document views. Some fields
 * carry state between calls: myLastDocDate, myAccNoFromPopup, myInProcessTempDocument and
 * myLastSupplyPurchase. In two places the order of calls matters: CloseUp must set the popup flag
 * before EditValueChanged reads it, and a currency-code change validates first and then queues
 * EndCurrentEdit.
 */
using System;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;

using DataTable = System.Data.DataTable;
using DataRow = System.Data.DataRow;
using Enum = System.Enum;
using Exception = System.Exception;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    #region FormJournalEntry
    public partial class FormJournalEntry
    {
        /// <summary>
        /// Runs after the date editor validates. The handler goes on only when DocDate differs from
        /// the last date it handled, so tabbing through an unchanged date does not reload currency
        /// rates over a rate typed by hand.
        /// </summary>
        private void dateEdtDate_Validated(object sender, EventArgs e)
        {
            if (myJournalEntry == null) return;
            if (myLastDocDate == (DateTime)myJournalEntry.DocDate) return;

            myLastDocDate = (DateTime)myJournalEntry.DocDate;

            #region Tax Date

            if (myJournalEntry != null)
            {
                // The tax type column is editable only when the document allows tax types and the
                // user also holds the change-tax-date right.
                bool isAccessible = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CanChangeTaxDate.ToString());
                colTaxType.OptionsColumn.AllowEdit = myJournalEntry.IsAllowRunTaxType && isAccessible;

                string taxTypeName = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                lblTaxDateDisplay.Visible = myJournalEntry.TaxDate.HasValue;
                if (myJournalEntry.TaxDate.HasValue)
                {
                    // The tax date uses a fixed day/month/four-digit-year pattern with the
                    // invariant culture, so the label text does not depend on the user's regional
                    // settings.
                    lblTaxDateDisplay.Text = Localizer.GetString(JournalEntryStringId.Code_TaxDateDisplay, taxTypeName, ((DateTime)myJournalEntry.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            #endregion

            #region Update Doc Numbering Format

            // The window caption is rebuilt after every handled date change.
            SetWindowCaption();

            #endregion

            #region Update Rate From Latest Bank Buy Date Currency rate

            // A rate is looked up only for a foreign document currency. A returned rate of zero or
            // less is ignored, so the current CurrencyRate is kept when no bank-buy rate exists
            // for that date.
            if ((string)myJournalEntry.CurrencyCode != myGeneralSetting.LocalCurrencyCode)
            {
                decimal dBankBuyRate = Common.Currency.Create(myDBSetting).GetBankBuyRate((string)myJournalEntry.CurrencyCode, (DateTime)myJournalEntry.DocDate);
                if (dBankBuyRate > 0)
                    myJournalEntry.CurrencyRate = dBankBuyRate;
            }

            // Converts from the document currency to the tax base currency at the new date. As
            // above, a non-positive lookup result leaves ToTaxCurrencyRate unchanged.
            if (myJournalEntry.Command.myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
            {
                decimal dBankBuyRate = Common.Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency((string)myJournalEntry.CurrencyCode, myJournalEntry.Command.myTaxBaseCurrencyCode, (DateTime)myJournalEntry.DocDate);
                if (dBankBuyRate > 0)
                    myJournalEntry.ToTaxCurrencyRate = dBankBuyRate;
            }

            #endregion
        }

        /// <summary>
        /// myAccNoFromPopup is set only by the CloseUp handler when the popup value is accepted.
        /// Here the value is pushed into the grid's data at once and the flag is cleared, so later
        /// edits typed into the cell do not trigger this.
        /// </summary>
        private void repositoryItemLookUpEditAccNo_EditValueChanged(object sender, EventArgs e)
        {
            if (myAccNoFromPopup) //From AutoUpdate Popup Window
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewJournalEntryDetail);
                myAccNoFromPopup = false;
            }
        }

        /// <summary>
        /// The format name is stored only when a document is loaded, but the caption is refreshed
        /// either way.
        /// </summary>
        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (myJournalEntry != null)
                myJournalEntry.DocNoFormatName = luEdtDocNoFormat.Text;

            SetWindowCaption();
        }

        /// <summary>
        /// When the popup is cancelled (AcceptValue false), the flag is left as it is.
        /// </summary>
        private void repositoryItemLookUpEditAccNo_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (e.AcceptValue)
                myAccNoFromPopup = true;
        }


        /// <summary>
        /// Puts the document's tab-delimited export on the clipboard and then tells the user to
        /// paste it into Excel.
        /// </summary>
        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WinForms.ClipboardHelper.SetDataObject(myJournalEntry.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(Localizer.GetString(JournalEntryStringId.InfoMessage_SwitchToExcelToPaste));
        }


        /// <summary>
        /// Runs the delegate with undo capture paused on both the master and the detail recorder,
        /// so its changes are not captured one by one. An AppException is shown as an error. Other
        /// exceptions propagate, but the finally block still resumes capture and restores the
        /// cursor.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            myMasterRecordUndo.PauseCapture();
            myDetailRecordUndo.PauseCapture();
            try
            {
                sDelegate();
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);
            }
            finally
            {
                myMasterRecordUndo.ResumeCapture();
                // A snapshot is taken only if capture is no longer paused after resuming. An outer
                // pause that is still active therefore suppresses the save.
                if (!myMasterRecordUndo.IsPauseCapture())
                    myMasterRecordUndo.SaveState();

                myDetailRecordUndo.ResumeCapture();
                if (!myDetailRecordUndo.IsPauseCapture())
                    myDetailRecordUndo.SaveState();

                Cursor.Current = cursor;
            }
        }

        private void FormJournalEntry_Deactivate(object sender, EventArgs e)
        {
            myHasDeactivated = true;
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            // On a failed save, DialogResult is reset to None so the form stays open even if the
            // button carries its own dialog result.
            if (Save(SaveDocumentAction.Save))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.SaveAndPreview))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.SaveAndPrint))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;
        }


        /// <summary>
        /// A new document replaces the current one only when the next-record box is both visible
        /// and checked and AddNew returns a document. In every other case the form closes.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (chkedtNextRecord.Visible && chkedtNextRecord.Checked)
            {
                JournalEntry journalEntry = myJournalEntry.Command.AddNew();
                if (journalEntry != null)
                {
                    SetJournalEntry(journalEntry);
                    FocusFirstControl();
                    return;
                }
            }
            this.Close();
        }

        private void gridViewJournalEntryDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(JournalEntryStringId.Code_JournalEntry));
        }

        /// <summary>
        /// Returns false without saving while another temp save or delete is running (counter above
        /// zero), for example when an auto-save tick arrives during a K.I.V. save. An exception
        /// from SaveToTempDocument reaches the caller after the counter has been decremented.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
                return false;

            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myJournalEntry.SaveToTempDocument(saveReason);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
                return true;
            }
        }

        /// <summary>
        /// The delete raises the same counter, so a temp save that starts meanwhile is skipped.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    TelroNex.Common.TempDocument.Delete(myDBSetting, myJournalEntry.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }

        /// <summary>
        /// Pending editor input is committed first so the temp copy includes it. The form is marked
        /// as saved in K.I.V. and closed only when the save actually ran. If it was skipped because
        /// another save was in progress, the form stays open with no message.
        /// </summary>
        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AcceptEdit();
            try
            {
                if (SaveTempDocument("K.I.V."))
                {
                    mySaveInKIV = true;
                    this.Close();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Auto-saves only while the form is visible, not in view mode, and with auto-save enabled.
        /// Any exception is written to the error log instead of being shown, so a failed tick does
        /// not interrupt the user.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Visible && (myJournalEntry.Action != JournalEntryAction.View))
            {
                if (Settings.TempDocumentSetting.Default.EnableAutoSave)
                {
                    try
                    {
                        SaveTempDocument("Auto-save");
                    }
                    catch (Exception ex)
                    {
                        Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Prev and Next move relative to the current DocNo. On an AppException, or when the
        /// command returns null, the current document stays loaded.
        /// </summary>
        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            JournalEntry journalEntry = null;
            try
            {
                if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
                    journalEntry = myJournalEntry.Command.ViewFirst();
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
                    journalEntry = myJournalEntry.Command.ViewPrev((string)myJournalEntry.DocNo);
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                    journalEntry = myJournalEntry.Command.ViewNext((string)myJournalEntry.DocNo);
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
                    journalEntry = myJournalEntry.Command.ViewLast();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            if (journalEntry != null)
                SetJournalEntry(journalEntry);
        }

        private void previewButton_Preview(object sender, Controls.PrintEventArgs e)
        {
            // Preview needs the preview right. When printed-document rights are enabled and the
            // document has been printed at least once, a second right is also required.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PREVIEW", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myJournalEntry.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PrintPreviewDoc)))
                    return;
            }

            JournalEntryReportCommand journalEntryReportCommand = JournalEntryReportCommand.Create(myDBSetting);

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(JournalEntryString.JournalEntry, myJournalEntry.DocNo.ToString()), "GL_JE_DOC_REPORT_PRINT", "GL_JE_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "JE";
            reportInfo.DocKey = myJournalEntry.DocKey;
            reportInfo.UpdatePrintCountTableName = "JE";
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            reportInfo.EmailAndFaxInfo = JournalEntryReportCommand.GetEmailAndFaxInfo(myJournalEntry.DocKey, myDBSetting);

            BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            // Both scripts receive the same args object: first the form's script, then the
            // document's. The args are then kept in reportInfo.Tag.
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
            myJournalEntry.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
            reportInfo.Tag = args;

            ReportTool.PreviewReport("Journal Entry Document", journalEntryReportCommand.GetReportDataSource(myJournalEntry.DocKey), myDBSetting, e.DefaultReport, false,
                BasicReportOption.Load("JournalEntryReportOption.setting"),
                reportInfo);
        }

        /// <summary>
        /// Print applies the same two-level access check as preview. It does not run the
        /// BeforePreviewDocument scripts or hook the check-before events.
        /// </summary>
        private void printButton_Print(object sender, Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PRINT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myJournalEntry.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintDoc)))
                    return;
            }

            JournalEntryReportCommand journalEntryReportCommand = JournalEntryReportCommand.Create(myDBSetting);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(JournalEntryString.JournalEntry, myJournalEntry.DocNo.ToString()), "GL_JE_DOC_REPORT_PRINT", "GL_JE_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "JE";
            reportInfo.DocKey = myJournalEntry.DocKey;
            reportInfo.UpdatePrintCountTableName = "JE";
            reportInfo.EmailAndFaxInfo = JournalEntryReportCommand.GetEmailAndFaxInfo(myJournalEntry.DocKey, myDBSetting);

            ReportTool.PrintReport("Journal Entry Document", journalEntryReportCommand.GetReportDataSource(myJournalEntry.DocKey), myDBSetting, e.DefaultReport,
                BasicReportOption.Load("JournalEntryReportOption.setting"),
                reportInfo);
        }



        /// <summary>
        /// Returns early when the currency code is DBNull. The rate lookup is shown only for a
        /// foreign currency outside view mode.
        /// </summary>
        private void ControlCurrencyRateLookupEdit()
        {
            if (myJournalEntry == null || myJournalEntry.CurrencyCode == DBNull.Value)
                return;

            luEdtCurrencyRate.Visible = (((string)myJournalEntry.CurrencyCode) != myGeneralSetting.LocalCurrencyCode) && !(myJournalEntry.Action == JournalEntryAction.View);

            if (mySalesCurrencyLookupEditBuilder != null)
                mySalesCurrencyLookupEditBuilder.FilterCurrency((string)myJournalEntry.CurrencyCode);
        }

        /// <summary>
        /// The read-only states are set before the rate lookup is shown or hidden and its currency
        /// filter applied.
        /// </summary>
        private void lookUpEdtCurrencyCode_Validated(object sender, EventArgs e)
        {
            if (myJournalEntry == null) return;


            SetCurrencyRateReadControl();
            ControlCurrencyRateLookupEdit();
        }

        /// <summary>
        /// Reads the editor text rather than the data row. The rate box is read-only when the local
        /// currency is selected, and the to-tax rate box is read-only when the selected currency
        /// equals the tax base currency.
        /// </summary>
        private void SetCurrencyRateReadControl()
        {
            if (lookUpEdtCurrencyCode == null)
                return;

            textEdtCurrencyRate.Properties.ReadOnly = lookUpEdtCurrencyCode.Text == myGeneralSetting.LocalCurrencyCode;
            textEdtToTaxCurrencyRate.Properties.ReadOnly = lookUpEdtCurrencyCode.Text == myJournalEntry.Command.myTaxBaseCurrencyCode;
        }

        /// <summary>
        /// The picked rate goes through the decimal setting's rounding before it is stored. Nothing
        /// is written for the local currency.
        /// </summary>
        private void luEdtCurrencyRate_EditValueChanged(object sender, EventArgs e)
        {
            if (luEdtCurrencyRate.EditValue != null && (string)myJournalEntry.CurrencyCode != myGeneralSetting.LocalCurrencyCode)
                myJournalEntry.CurrencyRate = myDecimalSetting.RoundCurrencyRate(luEdtCurrencyRate.EditValue);
        }

        /// <summary>
        /// Ctrl+B in a detail description cell copies the header description into that cell. It
        /// does nothing in view mode and marks the key as handled.
        /// </summary>
        private void repositoryItemMRUEditDescription_KeyDown(object sender, KeyEventArgs e)
        {
            if (myJournalEntry != null && myJournalEntry.Action != JournalEntryAction.View && e.Control && e.KeyCode == Keys.B)
            {
                DevExpress.XtraEditors.MRUEdit mruEdit = (DevExpress.XtraEditors.MRUEdit)sender;
                if (mruEdit != null)
                    mruEdit.EditValue = mruEdtDescription.EditValue;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Pending edits are committed first. In view mode the posting is read by document type and
        /// key, redirected to the source document when the entry came from a source other than
        /// "GI". Otherwise the GL transactions are computed from the in-memory data set.
        /// </summary>
        private void barBtnViewPostingDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AcceptEdit();

            string statementTitle = Localizer.GetString(JournalEntryStringId.Code_JournalVoucher) + (string)myJournalEntry.DocNo;
            string docType = "JE";
            long docKey = myJournalEntry.DocKey;

            AccountBalanceInquiry.FormTransactionDetails formTransactionDetails;
            if (myJournalEntry.Action == JournalEntryAction.View)
            {
                //View from Other Document
                if (myJournalEntry.SourceType.HasValue && (string)myJournalEntry.SourceType != "GI")
                {
                    docType = (string)myJournalEntry.SourceType;
                    docKey = myJournalEntry.SourceKey;
                }
                formTransactionDetails = new AccountBalanceInquiry.FormTransactionDetails(myDBSetting, statementTitle, docType, docKey);
            }
            else
            {
                formTransactionDetails = new AccountBalanceInquiry.FormTransactionDetails(myDBSetting, statementTitle, myJournalEntry.Command.GetGLTrans(myJournalEntry.JournalEntryDataSet, myDBSetting));
            }

            try
            {
                formTransactionDetails.ShowDialog(this);
            }
            finally
            {
                // The dialog is disposed in finally, even if ShowDialog throws.
                formTransactionDetails.Dispose();
            }
        }

        private void lookUpEdtCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            //Force the current Record Pointer EndCurrentEdit to call the Column Events
            lookUpEdtCurrencyCode.DoValidate();
            // BeginInvoke queues EndCurrentEdit to run after this event finishes, so the binding
            // commits once the editor has settled on its new value.
            this.BeginInvoke(new MethodInvoker(EndCurrentEdit));
        }

        /// <summary>
        /// Commits the pending edit on the master row's binding and refreshes bound controls.
        /// Column change events then fire.
        /// </summary>
        private void EndCurrentEdit()
        {
            if (myJournalEntry == null)
                return;

            CurrencyManager currencyManager = (CurrencyManager)this.BindingContext[myJournalEntry.DataTableMaster];
            if (currencyManager != null)
            {
                currencyManager.EndCurrentEdit();
                currencyManager.Refresh();
            }
        }

        private void txtEdtDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the numbering-format popup, but only when that editor is
            // visible.
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (luEdtDocNoFormat.Visible)
                {
                    this.luEdtDocNoFormat.ShowPopup();
                    this.luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        private void gridViewJournalEntryDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            ChangeTaxTypeLookupEdit();
        }

        /// <summary>
        /// Rebuilds the tax type editor from the supply or purchase list to match the focused row's
        /// SupplyPurchase value. The previous builder is unlinked first, and an empty previous
        /// value counts as supply. For example, with last "S" and row "P": unlink supply, build
        /// purchase, then store "P". Any value other than "S" builds the purchase list.
        /// </summary>
        private void ChangeTaxTypeLookupEdit()
        {
            DataRow dr = gridViewJournalEntryDetail.GetDataRow(gridViewJournalEntryDetail.FocusedRowHandle);
            if (dr == null) return;

            string currentSupplyPurchase = dr["SupplyPurchase"].ToString();
            // An unchanged value skips the rebuild, so moving between columns of the same kind of
            // row costs nothing.
            if (currentSupplyPurchase == myLastSupplyPurchase) return;

            if (myLastSupplyPurchase == "" || myLastSupplyPurchase == "S")
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);
            else if (myLastSupplyPurchase == "P")
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);

            if (currentSupplyPurchase == "S")
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
            else
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

            myLastSupplyPurchase = currentSupplyPurchase;
        }

        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            // Commits the master row at once so dependent calculations see the new inclusive-tax
            // flag.
            EndCurrentEdit();
        }

        private void barBtnShowTaxSummary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Tax.FormTaxSummary.ShowTaxSummary(this, myDBSetting, myJournalEntry.DataTableMaster, myJournalEntry.DataTableDetail, null);
        }

        #region viewSourceButton_Click

        /// <summary>
        /// A "GI" source opens through the general dispatcher. Otherwise the POS posting opens only
        /// when its key is positive, and nothing happens if neither applies.
        /// </summary>
        private void viewSourceButton_Click(object sender, EventArgs e)
        {
            if (((string)myJournalEntry.SourceType) == "GI")
            {
                DocumentDispatcher.Open(myDBSetting, "GI", myJournalEntry.SourceKey);
                return;
            }

            if (myPosPostingDocKey > 0)
            {
                AccountingDocumentDispatcher.Open(myDBSetting, "PosPosting", myPosPostingDocKey, true);
            }
        }
        #endregion

        private void iSetTaxDate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetTaxDateForm();
        }

        /// <summary>
        /// Returns true only when the dialog is confirmed. The tax date is then stored, and the
        /// column edit state and label are refreshed the same way as after a date change.
        /// </summary>
        private bool SetTaxDateForm()
        {
            using (CommonForms.FormSetTaxDate form = new CommonForms.FormSetTaxDate(myDBSetting, ((DateTime)myJournalEntry.DocDate)))
            {
                form.TaxDate = myJournalEntry.TaxDate;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    myJournalEntry.TaxDate = form.TaxDate;

                    #region Tax Date

                    bool isAccessible = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CanChangeTaxDate.ToString());
                    colTaxType.OptionsColumn.AllowEdit = myJournalEntry.IsAllowRunTaxType && isAccessible;

                    string taxTypeName = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                    lblTaxDateDisplay.Visible = myJournalEntry.TaxDate.HasValue;
                    if (myJournalEntry.TaxDate.HasValue)
                    {
                        lblTaxDateDisplay.Text = Localizer.GetString(JournalEntryStringId.Code_TaxDateDisplay, taxTypeName, ((DateTime)myJournalEntry.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    }

                    #endregion

                    return true;
                }
            }

            return false;
        }
    }
    #endregion
}
